public sealed class ErrorReport
{
    private string dateTime;
    private LogLevel innerError;
    private string message;

    public string DateTime
    {
        get
        {
            return dateTime;
        }
        set
        {
            dateTime = value;
        }
    }

    public LogLevel GetInnerError()
    {
        return innerError;
    }

    public void SetInnerError(LogLevel value)
    {
        innerError = value;
    }

    public string Message
    {
        get
        {
            return message;
        }
        set
        {
            message = value;
        }
    }
}
