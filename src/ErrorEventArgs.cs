using System;

#nullable disable

public sealed class ErrorEventArgs : EventArgs
{
    private readonly Exception exception;

    public ErrorEventArgs(Exception ex)
    {
        this.exception = ex;
    }

    public Exception GetException()
    {
        return exception;
    }
}
