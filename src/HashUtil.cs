/*
 * Checks that the program's code shares. LogWarning keeps a value outside the range its caller
 * expects in the log as a warning.
 */
using System.Globalization;
using App;

internal static class HashUtil
{
    public static void LogWarning(int value)
    {
        LogCommands.LogWarning("Unexpected value: " + value.ToString(CultureInfo.InvariantCulture));
    }
}
