/// <summary>
/// Represents result of an operation.
/// </summary>
public sealed class OperationResult<T0> : ErrorBase
{
    /// <summary>
    /// Provides operation status.
    /// </summary>
    private ErrorCode m_status;

    /// <summary>
    /// Provides operation result.
    /// </summary>
    private T0 m_result;

    /// <summary>
    /// Provides status message.
    /// </summary>
    private string? m_errorMessage;

    /// <summary>
    /// Gets value that reflects operation status.
    /// </summary>
    public ErrorCode GetErrorCode()
    {
        OperationResult<T0> @this = this;

        ErrorCode status = @this.m_status;

        return status;
    }

    /// <summary>
    /// Sets value that reflects operation status.
    /// </summary>
    public void SetErrorCode(ErrorCode statusValue)
    {
        this.m_status = statusValue;
    }

    /// <summary>
    /// Gets result of operation.
    /// </summary>
    public T0 GetValue()
    {
        OperationResult<T0> @this = this;

        T0 result = @this.m_result;

        return result;
    }

    /// <summary>
    /// Sets result of operation.
    /// </summary>
    public void SetValue(T0 result)
    {
        this.m_result = result;
    }

    /// <summary>
    /// Gets or sets informational message about resulting state of operation.
    /// </summary>
    public string? Message
    {
        get
        {
            OperationResult<T0> @this = this;

            string? message = @this.m_errorMessage;

            return message;
        }

        set
        {
            this.m_errorMessage = value;
        }
    }
}
