/*
 * View model for one trainer file on disk; the constructor fills in its game name, trainer id and
 * flags from whichever source fits the file. Vendor-signed files give their details through
 * version info. Other non-offline files are read whole and searched for a stub marker followed by
 * fixed-width text fields. Files ending in .offline take their id from the file name and their
 * name from the offline index in UserSettings. The cover loads in the background on first access,
 * favourites live in UserSettings and are saved on each change, and deletion holds
 * TrainerFolderWatcher.gate while it edits the game group list.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Media.Imaging;
using App;

public sealed class TrainerInfo : ViewModelBase
{
    internal string FilePath;
    internal bool IsVerified;
    internal bool IsUnrecognized;
    internal bool IsOfflineFile;
    private readonly string gameName;
    internal string RawTitle;
    internal string FileName;
    internal string TrainerId;
    private BitmapSource gameCover;

    public TrainerInfo(FileInfo file)
    {
        FilePath = file.FullName;
        // The extension check is case-sensitive, so a name ending in ".OFFLINE" takes the
        // file-reading path.
        IsOfflineFile = file.FullName.EndsWith(".offline");
        FileName = file.Name;

        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(file.FullName);
        // CompanyName may be null; the ?? false treats a file with no company as not
        // vendor-signed.
        if (versionInfo.CompanyName?.Equals("Trainer Vendor", StringComparison.OrdinalIgnoreCase) ?? false)
        {
            if (int.TryParse(versionInfo.ProductVersion, out int id))
            {
                TrainerId = id.ToString();
            }
            if (!string.IsNullOrEmpty(versionInfo.ProductName))
            {
                // Removes every " Trainer" in the product name, so "Foo Trainer" becomes "Foo".
                GameName = versionInfo.ProductName.Replace(" Trainer", string.Empty);
            }
        }
        else if (!IsOfflineFile)
        {
            ReadOnlySpan<byte> content = null;
            bool read = false;
            // Retries every 50 ms until the read succeeds, so a file that stays locked holds the
            // constructor here; a missing or inaccessible file ends the loop early.
            while (!read)
            {
                try
                {
                    content = File.ReadAllBytes(FilePath).AsSpan();
                    read = true;
                }
                catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException || e is UnauthorizedAccessException)
                {
                    // Returning here skips the "Unknown Game" default at the end, so GameName
                    // stays null.
                    return;
                }
                catch
                {
                    Thread.Sleep(50);
                }
            }

            ReadOnlySpan<byte> stubName = GlobalState.StubNameBytes;
            // LastIndexOf takes the final occurrence of the marker, so earlier copies in the file
            // are ignored.
            int index = content.LastIndexOf(stubName);
            if (index != -1)
            {
                // The fields start 39 bytes after the end of the marker; a zero first byte means
                // no details follow.
                ReadOnlySpan<byte> data = content.Slice(index + stubName.Length + 39);
                if (data[0] != 0)
                {
                    // Three fields sit 64 bytes apart, each decoded from its first 63 bytes and
                    // trimmed of zero padding and whitespace: the game name, a verified flag that counts only when
                    // it reads exactly "1", and the trainer id. For example, a 10-byte marker at
                    // index 1000 puts the name at 1049, the flag at 1113 and the id at 1177.
                    GameName = Encoding.UTF8.GetString(data.Slice(0, 63)).TrimEnd('\0').Trim();
                    data = data.Slice(64);
                    IsVerified = Encoding.UTF8.GetString(data.Slice(0, 63)).TrimEnd('\0').Trim() == "1";
                    data = data.Slice(64);
                    TrainerId = Encoding.UTF8.GetString(data.Slice(0, 63)).TrimEnd('\0').Trim();
                }
            }
            else
            {
                // Set only when the marker is absent; a marker followed by a zero byte leaves this
                // flag and the details unset.
                IsUnrecognized = true;
            }
        }
        else
        {
            // The id is the part of the name before the first underscore, so "1234_foo.offline"
            // gives "1234"; a name with no underscore is used whole.
            string name = Path.GetFileNameWithoutExtension(file.FullName);
            if (name.Contains('_'))
            {
                TrainerId = name.Split('_', StringSplitOptions.None)[0];
            }
            else
            {
                TrainerId = name;
            }

            // Falls back to the file name when the id is not in the offline index; both cases get
            // the " (Offline)" suffix.
            if (UserSettings.Instance.OfflineTrainersIndex.ContainsKey(TrainerId))
            {
                GameName = UserSettings.Instance.OfflineTrainersIndex[TrainerId] + " (Offline)";
            }
            else
            {
                GameName = name + " (Offline)";
            }
        }

        // Covers vendor files with no product name, and read files whose marker is absent,
        // followed by a zero byte, or whose name field trims to empty.
        if (string.IsNullOrEmpty(GameName))
        {
            GameName = "Unknown Game";
        }
    }

    public string GameName
    {
        get { return gameName; }
        init { gameName = value; }
    }

    public string DisplayName
    {
        get
        {
            if (!string.IsNullOrEmpty(GameName))
            {
                return GameName;
            }
            // RawTitle is used only when GameName is null or empty.
            if (!string.IsNullOrEmpty(RawTitle))
            {
                return RawTitle;
            }
            return "Unknown Game";
        }
    }

    public BitmapSource GameCover
    {
        get
        {
            // Until a cover has loaded, every read starts another LoadCover and returns the shared
            // logo image.
            if (gameCover != null)
            {
                return gameCover;
            }
            LoadCover();
            return GlobalState.logoImage;
        }
        private set
        {
            gameCover = value;
        }
    }

    private async void LoadCover()
    {
        // Needs a numeric TrainerId; files without one keep showing the logo.
        if (!int.TryParse(TrainerId, out int id))
        {
            return;
        }

        BitmapSource cover = await ImageService.GetImageAsync(id);
        if (cover != null)
        {
            GameCover = cover;
            // Raising the change makes bindings read GameCover again, which now returns the stored
            // cover instead of the logo.
            OnPropertyChanged(nameof(GameCover));
        }
    }

    public bool TrainerIsFavorite
    {
        get
        {
            if (!int.TryParse(TrainerId, out int id))
            {
                id = -1;
            }
            // A non-numeric id maps to -1. The probe entry carries an empty name while Add stores
            // DisplayName, so Contains and Remove match a stored entry only if TrainerEntry2
            // equality ignores the name.
            return UserSettings.Instance.FavoriteTrainers.Contains(new TrainerEntry2(id, Array.Empty<DistributionPlatform2>(), string.Empty, true, FilePath, -1));
        }
        set
        {
            if (!int.TryParse(TrainerId, out int id))
            {
                id = -1;
            }
            // Setting the current value returns early, so no change event is raised and nothing is
            // saved.
            if (value == TrainerIsFavorite)
            {
                return;
            }

            if (value)
            {
                UserSettings.Instance.FavoriteTrainers.Add(new TrainerEntry2(id, Array.Empty<DistributionPlatform2>(), DisplayName, true, FilePath, -1));
            }
            else
            {
                UserSettings.Instance.FavoriteTrainers.Remove(new TrainerEntry2(id, Array.Empty<DistributionPlatform2>(), string.Empty, true, FilePath, -1));
            }

            OnPropertyChanged(nameof(TrainerIsFavorite));
            UserSettings.Save();
        }
    }

    public bool CanSetAsFavorite
    {
        // Offline files are not offered as favourites.
        get { return !IsOfflineFile; }
    }

    public RelayCommand DeleteOfflineTrainerFromDiskCommand
    {
        // A new command is built on each read, with no can-execute check.
        get { return new RelayCommand(new Action<object>(DeleteFromDisk), null); }
    }

    private async void DeleteFromDisk(object parameter)
    {
        // Holds the gate for the whole deletion; each path below releases it exactly once, either
        // before the early return or at the end.
        await TrainerFolderWatcher.gate.WaitAsync();
        // The entry leaves the group list first and is added back on any failure, so it stays gone
        // only when the delete succeeds.
        GlobalState.GetGameGroups().Remove(this);
        try
        {
            // A locked file is reported to the user and put back without trying the delete.
            if (GlobalState.IsFileLocked(FilePath))
            {
                GlobalState.GetGameGroups().Add(this);
                Dialogs.ShowMessage("The trainer file is in use and cannot be deleted.", string.Empty);
                TrainerFolderWatcher.gate.Release();
                return;
            }
            File.Delete(FilePath);
        }
        catch (Exception ex)
        {
            GlobalState.GetGameGroups().Add(this);
            Dialogs.ShowMessage(ex.Message, string.Empty);
            // The failure is both shown to the user and logged with the full exception.
            GlobalState.WriteLog($"Failed to delete the trainer file {FilePath}: {ex}");
        }
        TrainerFolderWatcher.gate.Release();
    }
}
