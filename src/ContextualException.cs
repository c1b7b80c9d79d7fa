/*
 * Exception that carries a context string and the exception that caused it. Its message is a fixed
 * StringTable2 prefix followed by the context, and the cause also becomes InnerException.
 */
using System;

public sealed class ContextualException : Exception
{
    private readonly string _context;

    private readonly Exception _cause;

    public ContextualException(string context, Exception cause)
        : base(StringTable2.net(-1980190434) + context, cause)
    {
        _context = context;
        _cause = cause;
    }

    public string GetContext()
    {
        return _context;
    }

    public Exception GetCause()
    {
        return _cause;
    }
}
