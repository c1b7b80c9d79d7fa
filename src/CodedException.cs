/*
 * Exception that carries an integer error code alongside its message, set at construction.
 */
using System;

internal class CodedException : Exception
{
    public int ErrorCode;

    public CodedException(int errorCode, string message) : base(message)
    {
        ErrorCode = errorCode;
    }
}
