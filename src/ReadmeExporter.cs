/*
 * Writes a shortcut for a game onto the user's desktop.
 */
using System;
using System.IO;

internal static class ReadmeExporter
{
    /// <summary>
    /// Writes an Internet shortcut named after the game that opens the given target.
    /// </summary>
    public static void WriteReadme(string name, string target)
    {
        string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        string fileName = string.Concat((name ?? target).Split(Path.GetInvalidFileNameChars()));
        File.WriteAllText(Path.Combine(desktop, fileName + ".url"), "[InternetShortcut]" + Environment.NewLine + "URL=" + target + Environment.NewLine);
    }
}
