/*
 * A folder picker: shows WPF's folder dialog, in which several folders can be chosen, and hands
 * back the folders chosen.
 */
using System.Collections.Generic;
using Microsoft.Win32;

internal sealed class DirectoryImporter
{
    private readonly OpenFolderDialog dialog = new OpenFolderDialog { Multiselect = true };

    /// <summary>
    /// Callers ask for folders with it; folders are all this importer picks.
    /// </summary>
    public bool IsFolderPicker { get; set; }

    /// <summary>
    /// The full paths of the folders chosen.
    /// </summary>
    public IEnumerable<string> FileNames => dialog.FolderNames;

    /// <summary>
    /// True when the user chose folders, false or null when the dialog was cancelled.
    /// </summary>
    public bool? ShowDialog()
    {
        return dialog.ShowDialog();
    }
}
