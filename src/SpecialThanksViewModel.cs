/*
 * Backs a settings panel whose commands read and write the shared UserSettings.Instance:
 * standalone trainer folders, hotkey and controller defaults, avatar and header images, header
 * colour themes and clearing leftover trainer files. A CollectionViewSource over an internal name
 * list is filtered by SearchSpecialThanksText, but the filter only runs again when
 * StartSearchCommand refreshes the view. Folder edits wait on TrainerFolderWatcher.gate so that
 * they don't overlap with other holders of that gate. Theme import deserializes a ThemeDefinition
 * with System.Text.Json and copies its brushes, colour strings, image and light/dark choice into
 * the settings; export writes the current settings back out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using App;

public sealed partial class SpecialThanksViewModel : ViewModelBase, IDialogResult<bool>
{
    /// <summary>
    /// Wraps _specialThanks so the view can filter without changing the underlying list; created
    /// once in the constructor and never replaced.
    /// </summary>
    private readonly CollectionViewSource _specialThanksSource;
    private bool _result;
    private Action _closeAction;
    private string _searchSpecialThanksText;
    private bool _showAvatars;
    /// <summary>
    /// Re-entrancy flag for AddStandaloneDirectoryCommand; it is an instance field, so it holds
    /// across the fresh command objects built on each property read.
    /// </summary>
    private bool _isAddingDirectories;
    /// <summary>
    /// Filled only through AddSpecialThanks; the view shown to the UI is SpecialThanksListView, not
    /// this collection.
    /// </summary>
    private readonly ObservableCollection<string> _specialThanks = new ObservableCollection<string>();

    public SpecialThanksViewModel()
    {
        _specialThanksSource = new CollectionViewSource { Source = _specialThanks };
        // The source holds this handler, and with it this view model, until
        // DetachSpecialThanksFilter removes it.
        SpecialThanksSource.Filter += specialThanksFilter;
    }

    private CollectionViewSource SpecialThanksSource { get => _specialThanksSource; }
    public ICollectionView SpecialThanksListView => SpecialThanksSource.View;
    public bool Result { get => _result; set => _result = value; }

    public Action CloseAction { get => _closeAction; set => _closeAction = value; }

    /// <summary>
    /// Like every command property here, each read builds a new command object; it only calls
    /// CloseAction if one was assigned.
    /// </summary>
    public RelayCommand CloseCmd => new(args => CloseAction?.Invoke(), null);

    public ObservableCollection<BitmapSource> AvatarImages { get; private set; } = new ObservableCollection<BitmapSource>();

    /// <summary>
    /// Unhooks the filter subscribed in the constructor; after this, refreshing the view no longer
    /// filters and every name is shown.
    /// </summary>
    internal void DetachSpecialThanksFilter()
    {
        SpecialThanksSource.Filter -= specialThanksFilter;
    }

    /// <summary>
    /// Case-insensitive substring match on each name, e.g. search "fall" accepts "Nightfall"; a
    /// null or empty search accepts every item.
    /// </summary>
    private void specialThanksFilter(object sender, FilterEventArgs e)
    {
        if (!string.IsNullOrEmpty(SearchSpecialThanksText))
            e.Accepted = ((string)e.Item).Contains(SearchSpecialThanksText, StringComparison.OrdinalIgnoreCase);
        else
            e.Accepted = true;
    }

    /// <summary>
    /// async void, so a failure in ImageService.GetImagesAsync is not returned to the caller; on
    /// success the collection is replaced whole and a change notice is raised so bindings pick up
    /// the new instance.
    /// </summary>
    private async void LoadAvatarsList()
    {
        AvatarImages = await ImageService.GetImagesAsync();
        OnPropertyChanged(nameof(AvatarImages));
    }

    public string SearchSpecialThanksText
    {
        get => _searchSpecialThanksText;
        set
        {
            // Skipping unchanged values avoids extra notifications; setting the text alone does
            // not re-filter, because StartSearchCommand has to call Refresh.
            if (value == _searchSpecialThanksText) return;
            _searchSpecialThanksText = value;
            OnPropertyChanged(nameof(SearchSpecialThanksText));
        }
    }

    public bool ShowAvatars
    {
        get => _showAvatars;
        set
        {
            if (value == _showAvatars) return;
            _showAvatars = value;
            // Images reload every time the flag turns true and are not cached; loading is started
            // without being awaited, so ShowAvatars is usually announced before the images arrive.
            if (value) LoadAvatarsList();
            OnPropertyChanged(nameof(ShowAvatars));
        }
    }

    /// <summary>
    /// Opens a folder picker and adds every chosen path to the standalone trainer directories while
    /// holding the watcher gate.
    /// </summary>
    public RelayCommand AddStandaloneDirectoryCommand => new(async args =>
    {
        // Returns early while a previous add is still in progress, so a double click can't open
        // two pickers.
        if (_isAddingDirectories) return;
        _isAddingDirectories = true;
        DirectoryImporter directoryImporter = new()
        {
            IsFolderPicker = true
        };
        // A cancelled picker must reset the flag, or every later add would return early.
        if (directoryImporter.ShowDialog() != true)
        {
            _isAddingDirectories = false;
            return;
        }

        // Waits asynchronously on the gate, so the UI thread is not blocked while another holder
        // finishes.
        await TrainerFolderWatcher.gate.WaitAsync();
        // The picker can return several folders; each is added as it stands, with no duplicate
        // check in this code.
        foreach (string dir in directoryImporter.FileNames)
            UserSettings.Instance.StandaloneTrainerDirectories.Add(dir);
        TrainerFolderWatcher.gate.Release();
        _isAddingDirectories = false;
    }, null);

    /// <summary>
    /// Removes the given folders from the settings list while holding the watcher gate.
    /// </summary>
    public RelayCommand4<IList> RemoveStandaloneDirectoryCommand => new(async directories =>
    {
        await TrainerFolderWatcher.gate.WaitAsync();
        // The removal runs on the UI dispatcher, and awaiting the dispatcher operation keeps the
        // gate held until every removal is done.
        await Application.Current.Dispatcher.BeginInvoke(new Action(() =>
        {
            // OfType skips null and non-string entries, and ToList takes a snapshot first so that
            // removals which change the passed list can't break the loop.
            foreach (string dir in directories.OfType<string>().ToList())
                UserSettings.Instance.StandaloneTrainerDirectories.Remove(dir);
        }));
        TrainerFolderWatcher.gate.Release();
    }, null);

    /// <summary>
    /// Hands off to the root data context's DownloadOfflineKeyCommand.
    /// </summary>
    public RelayCommand DownloadOfflineKeyCommand => new(args => ViewContextLocator.GetRootDataContext().DownloadOfflineKeyCommand(), null);

    /// <summary>
    /// Each hotkey command runs its matching Edit…Async handler; the static Set…Result helpers
    /// below fill event args from the stored settings.
    /// </summary>
    public RelayCommand ChangeMuteTrainerHotkey => new(EditMuteTrainerHotkeyAsync, null);

    public RelayCommand ChangeActivateTrainerHotkey => new(EditActivateTrainerHotkeyAsync, null);

    public RelayCommand ChangeDefaultStartingHotkey => new(EditDefaultStartingHotkeyAsync, null);

    public RelayCommand ChangeControllerTrigger => new(EditControllerTriggerAsync, null);

    /// <summary>
    /// Sets both Result and CurrentHotkey to the stored mute hotkey, so the args start out with the
    /// saved value as the answer and the value being edited.
    /// </summary>
    private static void SetMuteTrainerHotkeyResult(HotkeyEventArgs e)
    {
        e.Result = UserSettings.Instance.MuteTrainerHotkey;
        e.CurrentHotkey = UserSettings.Instance.MuteTrainerHotkey;
    }

    private static void SetActivateTrainerHotkeyResult(HotkeyEventArgs e)
    {
        e.Result = UserSettings.Instance.ActivateTrainerHotkey;
        e.CurrentHotkey = UserSettings.Instance.ActivateTrainerHotkey;
    }

    private static void SetDefaultStartingHotkeyResult(HotkeyEventArgs e)
    {
        e.Result = UserSettings.Instance.DefaultStartingHotkey;
        e.CurrentHotkey = UserSettings.Instance.DefaultStartingHotkey;
    }

    /// <summary>
    /// Same pattern as the hotkey helpers, filling the controller args from ControllerToggleKey.
    /// </summary>
    private static void SetControllerToggleResult(ControllerEventArgs e)
    {
        e.Result = UserSettings.Instance.ControllerToggleKey;
        e.CurrentButton = UserSettings.Instance.ControllerToggleKey;
    }

    /// <summary>
    /// Stores the chosen image's raw file bytes as the avatar, with no decoding or resizing here;
    /// cancelling the dialog leaves the avatar unchanged.
    /// </summary>
    public RelayCommand PickAvatarFromFileCommand => new((args) =>
    {
        OpenFileDialog openFileDialog = new()
        {
            Filter = "Common Image Files (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp",
            CheckFileExists = true
        };

        if (openFileDialog.ShowDialog() != true) return;
        UserSettings.Instance.AvatarImage = File.ReadAllBytes(openFileDialog.FileName);
    }, null);

    /// <summary>
    /// Deletes top-level files (not subfolders) in four fixed folders under the user and machine
    /// data paths, then reports success.
    /// </summary>
    public RelayCommand CleanLegacyTrainersTempFolderCommand => new((args) =>
    {
        // processDirectory always names the folder being worked on, so the error message and log
        // point at the folder that failed.
        string processDirectory = string.Empty;
        string folderPath;
        try
        {
            folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ".trainerDependencies");
            processDirectory = folderPath;
            if (Directory.Exists(folderPath))
            {
                string[] files = Directory.GetFiles(folderPath);
                for (int i = 0; i < files.Length; i++)
                {
                    string fileName = files[i];
                    // In these first two folders a file that can't be deleted, for example because
                    // it is locked, is skipped silently and the loop goes on.
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch { }
                }
            }
            folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ".trainerDependencies");
            processDirectory = folderPath;
            if (Directory.Exists(folderPath))
            {
                string[] files = Directory.GetFiles(folderPath);
                for (int i = 0; i < files.Length; i++)
                {
                    string fileName = files[i];
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch { }
                }
            }
            // The last two folders have no per-file catch, so the first failed delete jumps to the
            // outer catch, skips any remaining folder and suppresses the success message.
            folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LogiLED\\Scripts");
            processDirectory = folderPath;
            if (Directory.Exists(folderPath))
            {
                string[] files = Directory.GetFiles(folderPath);
                for (int i = 0; i < files.Length; i++)
                    File.Delete(files[i]);
            }
            folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ntcache");
            processDirectory = folderPath;
            if (Directory.Exists(folderPath))
            {
                string[] files = Directory.GetFiles(folderPath);
                for (int i = 0; i < files.Length; i++)
                    File.Delete(files[i]);
            }
            // Reached only after all four folders are processed; it is still shown when files in
            // the first two folders were skipped.
            Dialogs.ShowInformation("Old Trainer Files Cleared", string.Empty);
        }
        catch (Exception ex)
        {
            // Only the folder path is shown to the user; the exception message goes to the log.
            Dialogs.ShowMessage($"Error while trying to clear {processDirectory}", string.Empty);
            GlobalState.WriteLog($"Cleaning {processDirectory} Error: {ex.Message}");
        }
    }, null);

    /// <summary>
    /// Same as the avatar picker, but the raw bytes become the header background image.
    /// </summary>
    public RelayCommand ImportImageCommand => new((args) =>
    {
        OpenFileDialog openFileDialog = new()
        {
            Filter = "Common Image Files (*.png;*.jpg;*.jpeg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp",
            CheckFileExists = true
        };

        if (openFileDialog.ShowDialog() != true) return;
        UserSettings.Instance.HeaderBackgroundImage = File.ReadAllBytes(openFileDialog.FileName);
    }, null);

    /// <summary>
    /// Setting null removes the header image; theme import uses the same null for an empty image.
    /// </summary>
    public RelayCommand ClearImageCommand => new((args) =>
    {
        UserSettings.Instance.HeaderBackgroundImage = null;
    }, null);

    /// <summary>
    /// An empty string clears a colour; theme import only overwrites these strings when the theme
    /// has a matching brush.
    /// </summary>
    public RelayCommand ClearBackgroundColorCommand => new((args) =>
    {
        UserSettings.Instance.HeaderBackgroundColor = string.Empty;
    }, null);

    public RelayCommand ClearForegroundColorWhiteCommand => new((args) =>
    {
        UserSettings.Instance.HeaderForegroundColorWhite = string.Empty;
    }, null);

    public RelayCommand ClearForegroundColorOrangeCommand => new((args) =>
    {
        UserSettings.Instance.HeaderForegroundColorOrange = string.Empty;
    }, null);

    public RelayCommand ClearForegroundColorCommand => new((args) =>
    {
        UserSettings.Instance.HeaderForegroundColor = string.Empty;
    }, null);

    /// <summary>
    /// Reads a JSON ThemeDefinition and applies it to the header settings; any exception is logged
    /// in full and its message is shown.
    /// </summary>
    public RelayCommand ImportThemeFileCommand => new(args =>
    {
        OpenFileDialog? openFileDialog = new OpenFileDialog()
        {
            Filter = "Theme Files (*.json)|*.json",
            CheckFileExists = true,
            InitialDirectory = Path.Combine(GlobalState.ExecutableDirectory, "Themes")
        };
        if (openFileDialog.ShowDialog() != true) return;

        try
        {
            string s = File.ReadAllText(openFileDialog.FileName);
            // The null check below also covers a file whose JSON is the literal null.
            ThemeDefinition? headerExportData = JsonSerializer.Deserialize<ThemeDefinition>(s);
            if (headerExportData == null)
                throw new NullReferenceException("Couldn't deserialize (NULL) theme file, the theme file is likely invalid.");

            // Each Internal brush is assigned even when it is null, but the matching colour string
            // is only updated when a brush exists, so a missing brush keeps the previous string.
            UserSettings.Instance.HeaderBackgroundBrushInternal = headerExportData.BackgroundSolidBrush;
            // Color.ToString gives WPF's #AARRGGBB form, e.g. opaque red becomes "#FFFF0000".
            if (headerExportData.BackgroundSolidBrush != null)
            {
                UserSettings.Instance.HeaderBackgroundColor = headerExportData.BackgroundSolidBrush.Color.ToString();
            }

            UserSettings.Instance.HeaderForegroundBrushInternal = headerExportData.ForegroundSolidBrush;
            if (headerExportData.ForegroundSolidBrush != null)
            {
                UserSettings.Instance.HeaderForegroundColor = headerExportData.ForegroundSolidBrush.Color.ToString();
            }

            UserSettings.Instance.HeaderForegroundOrangeBrushInternal = headerExportData.SecondaryForegroundSolidBrush;
            if (headerExportData.SecondaryForegroundSolidBrush != null)
            {
                UserSettings.Instance.HeaderForegroundColorOrange = headerExportData.SecondaryForegroundSolidBrush.Color.ToString();
            }

            UserSettings.Instance.HeaderForegroundWhiteBrushInternal = headerExportData.TertiaryForegroundSolidBrush;
            if (headerExportData.TertiaryForegroundSolidBrush != null)
            {
                UserSettings.Instance.HeaderForegroundColorWhite = headerExportData.TertiaryForegroundSolidBrush.Color.ToString();
            }

            // A null or zero-length image both clear the header image instead of storing an empty
            // array.
            if (headerExportData.BackgroundImage != null && headerExportData.BackgroundImage.Length > 0)
            {
                UserSettings.Instance.HeaderBackgroundImage = headerExportData.BackgroundImage;
            }
            else
            {
                UserSettings.Instance.HeaderBackgroundImage = null;
            }

            // Only themes that set ForceLightOrDarkMode change the mode; other themes leave the
            // user's choice alone.
            if (headerExportData.ForceLightOrDarkMode)
            {
                if (headerExportData.RequiresDarkMode)
                {
                    // The restart prompt appears only when the mode actually changes; Yes
                    // restarts, while No or Cancel keep the new setting for the next start.
                    if (UserSettings.Instance.UseDarkMode == false)
                    {
                        UserSettings.Instance.UseDarkMode = true;
                        MessageDialog? modernMessage = new("Would you like to restart now?", ConfirmChoice.Yes | ConfirmChoice.No | ConfirmChoice.Cancel);

                        if (DialogService2.ShowDialog(modernMessage, "For Dark Mode you need to restart Aurora..") == ConfirmChoice.Yes)
                        {
                            GlobalState.Restart(true);
                        }
                    }
                    // Repeats the assignment so the mode is dark whether or not the branch above
                    // ran.
                    UserSettings.Instance.UseDarkMode = true;
                }
                else
                {
                    // Mirror of the dark-mode branch: switches to light and offers the same
                    // restart prompt only when dark mode was on.
                    if (UserSettings.Instance.UseDarkMode)
                    {
                        UserSettings.Instance.UseDarkMode = false;
                        MessageDialog? modernMessage = new("Would you like to restart now?", ConfirmChoice.Yes | ConfirmChoice.No | ConfirmChoice.Cancel);

                        if (DialogService2.ShowDialog(modernMessage, "For Dark Mode you need to restart Aurora..") == ConfirmChoice.Yes)
                        {
                            GlobalState.Restart(true);
                        }
                    }
                    UserSettings.Instance.UseDarkMode = false;
                }
            }

            // Runs last so that the refresh sees every brush, colour and image set above.
            UserSettings.Instance.RefreshHeaderColors();
        }
        catch (Exception ex)
        {
            GlobalState.WriteLog($"Error while importing the theme file: {ex}");
            Dialogs.ShowMessage(ex.Message, string.Empty);
        }
    }, null);

    /// <summary>
    /// Writes the current header colours, image and optionally the light/dark choice as UTF-8 JSON
    /// to a chosen file.
    /// </summary>
    public RelayCommand ExportThemeFileCommand => new((args) =>
    {
        bool metroColorMode = false;
        MessageDialog? modernMessage = new("(Sharing your light/dark mode along with a custom background with this theme may be disabled in the future... Choose yes will keep that as your switch for dark/light for this theme, no will not include it and keep that option left to the user to try one or the other.)", ConfirmChoice.Yes | ConfirmChoice.No);
        // The question comes before the save dialog; if the save dialog is then cancelled, the
        // answer is discarded.
        if (DialogService2.ShowDialog(modernMessage, "Would you like to share your Custom Color Mode and Background with this theme? You can always change this later inside SettingsView.") == ConfirmChoice.Yes)
        {
            metroColorMode = true;
        }

        SaveFileDialog saveFileDialog = new()
        {
            Filter = "Theme Files (*.json)|*.json",
            AddExtension = true,
            DefaultExt = ".json",
            InitialDirectory = Path.Combine(GlobalState.ExecutableDirectory, "Themes")
        };
        // A cancelled save writes nothing; a chosen existing file is overwritten by WriteAllBytes.
        if (saveFileDialog.ShowDialog() != true) return;

        try
        {
            // Colours are exported as the stored strings, not as brushes; an empty string stays
            // empty, and the image bytes are included as stored.
            ThemeDefinition exportData = new()
            {
                BackgroundColor = UserSettings.Instance.HeaderBackgroundColor,
                ForegroundColor = UserSettings.Instance.HeaderForegroundColor,
                SecondaryForegroundColor = UserSettings.Instance.HeaderForegroundColorOrange,
                TertiaryForegroundColor = UserSettings.Instance.HeaderForegroundColorWhite,
                BackgroundImage = UserSettings.Instance.HeaderBackgroundImage,
            };
            // Without a Yes, both mode flags keep ThemeDefinition's defaults, so importing the
            // file leaves the light/dark mode to the importing user.
            if (metroColorMode)
            {
                exportData.ForceLightOrDarkMode = true;
                exportData.RequiresDarkMode = UserSettings.Instance.UseDarkMode;
            }

            // Errors while serializing or writing are only shown to the user, not logged as the
            // import errors are.
            byte[] resultSerialized = JsonSerializer.SerializeToUtf8Bytes(exportData);
            File.WriteAllBytes(saveFileDialog.FileName, resultSerialized);
        }
        catch (Exception ex)
        {
            Dialogs.ShowMessage(ex.Message, string.Empty);
        }
    }, null);

    /// <summary>
    /// Adds names in order with no duplicate check; the filtered view is updated through the
    /// collection's change notifications.
    /// </summary>
    internal void AddSpecialThanks(ObservableCollection<string> names)
    {
        foreach (string name in names)
            _specialThanks.Add(name);
    }

    /// <summary>
    /// Re-runs specialThanksFilter over every name using the current search text.
    /// </summary>
    public RelayCommand StartSearchCommand => new(args => SpecialThanksSource.View.Refresh(), null);
}
