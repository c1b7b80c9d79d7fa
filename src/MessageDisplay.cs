/*
 * Hands the text of the log's copy and export commands to the user by putting it on the clipboard.
 */
using System.Windows;

internal static class MessageDisplay
{
    public static void CopyToClipboard(string text)
    {
        Clipboard.SetText(text);
    }
}
