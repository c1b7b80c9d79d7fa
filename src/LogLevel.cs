/*
 * The level an ErrorReport is kept under in LogCommands' entry list.
 */
public enum LogLevel
{
    Info,
    Warning,
    Error,
}
