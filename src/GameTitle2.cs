/*
 * Holds one catalogued title as read by System.Text.Json, with each JsonPropertyName attribute
 * mapping a JSON key to a plain backing field, and adds read-only properties for WPF binding.
 * Covers load lazily: the first read of GameCover or BigGameCover returns the shared logo image
 * and starts an asynchronous load that caches the result and asks the view to read the property
 * again. Date strings, the download count and the platform list are rebuilt on every read. Three
 * commands toggle tracking through a shared session call, write a desktop entry through
 * ReadmeExporter, and remove the title from the user's recent games.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using App;

/// <summary>
/// This class handles all game related data features.
/// </summary>
public sealed class GameTitle2 : ViewModelBase
{
    /// <summary>
    /// Backing fields for the JSON-mapped properties. Their setters only assign and raise no change
    /// notification, so a binding sees a new value only after an explicit OnPropertyChanged
    /// call.
    /// </summary>
    private int _titleid;
    private string? _name;
    private DateTime _addedDate;
    private int? _steamId;
    private int? _gogId;
    /// <summary>
    /// Backs ActiveStatus. The status properties compare it against 0, 1 and 2, so a null or any
    /// other value makes all three of them false.
    /// </summary>
    private int? _motdActive;
    private int? _ubisoftId;
    private string? _xboxGamePassId;
    private string? _epicId;
    private DateTime? _datetimeCreated;
    private DateTime? _datetimeModified;
    private bool? _distRockstar;
    private bool? _distUplayPlus;
    private bool? _distGamepass;
    private int? _distEpic;
    private bool? _distBethesda;
    private bool? _distWindows;
    private bool? _distUplay;
    private bool? _distSteam;
    private bool? _distOrigin;
    private bool? _distOculus;
    private bool? _distGog;
    private bool? _distDigital;
    private bool? _isFree;
    private bool? _isNotPurchaseAble;
    private bool? _isBought;
    private bool? _vrsupport;
    private int _totalHits;
    private bool? _isTracked;

    [JsonPropertyName("titleid")]
    public int Titleid
    {
        get => _titleid;
        set => _titleid = value;
    }

    [JsonPropertyName("name")]
    public string? Name
    {
        get => _name;
        set => _name = value;
    }

    /// <summary>
    /// Non-nullable, so a JSON object without this key leaves it at DateTime.MinValue, which
    /// LastAddedString then measures from.
    /// </summary>
    [JsonPropertyName("addedDate")]
    public DateTime AddedDate
    {
        get => _addedDate;
        set => _addedDate = value;
    }

    [JsonPropertyName("steamID")]
    public int? SteamID
    {
        get => _steamId;
        set => _steamId = value;
    }

    [JsonPropertyName("gogID")]
    public int? GogID
    {
        get => _gogId;
        set => _gogId = value;
    }

    [JsonPropertyName("activestatus")]
    public int? ActiveStatus
    {
        get => _motdActive;
        set => _motdActive = value;
    }

    [JsonPropertyName("ubisoftid")]
    public int? Ubisoftid
    {
        get => _ubisoftId;
        set => _ubisoftId = value;
    }

    [JsonPropertyName("gamepassID")]
    public string? GamepassID
    {
        get => _xboxGamePassId;
        set => _xboxGamePassId = value;
    }

    [JsonPropertyName("eaplayid")]
    public string? Eaplayid { get; set; }

    [JsonPropertyName("epicid")]
    public string? Epicid
    {
        get => _epicId;
        set => _epicId = value;
    }

    [JsonPropertyName("datetime_created")]
    public DateTime? DatetimeCreated
    {
        get => _datetimeCreated;
        set => _datetimeCreated = value;
    }

    /// <summary>
    /// Fallback source for LastModified when DatetimeModified is null, and the value exposed as
    /// LastUpdated.
    /// </summary>
    [JsonPropertyName("theDate")]
    public DateTime TheDate { get; set; }

    [JsonPropertyName("datetime_modified")]
    public DateTime? DatetimeModified
    {
        get => _datetimeModified;
        set => _datetimeModified = value;
    }

    [JsonPropertyName("distRockstar")]
    public bool? DistRockstar
    {
        get => _distRockstar;
        set => _distRockstar = value;
    }

    [JsonPropertyName("distUplayPlus")]
    public bool? DistUplayPlus
    {
        get => _distUplayPlus;
        set => _distUplayPlus = value;
    }

    [JsonPropertyName("distGamepass")]
    public bool? DistGamepass
    {
        get => _distGamepass;
        set => _distGamepass = value;
    }

    /// <summary>
    /// Unlike the other distribution flags this is an integer, and Distributions counts it only
    /// when it is above zero.
    /// </summary>
    [JsonPropertyName("distEpic")]
    public int? DistEpic
    {
        get => _distEpic;
        set => _distEpic = value;
    }

    [JsonPropertyName("distBethesda")]
    public bool? DistBethesda
    {
        get => _distBethesda;
        set => _distBethesda = value;
    }

    [JsonPropertyName("distWindows")]
    public bool? DistWindows
    {
        get => _distWindows;
        set => _distWindows = value;
    }

    [JsonPropertyName("distUplay")]
    public bool? DistUplay
    {
        get => _distUplay;
        set => _distUplay = value;
    }

    [JsonPropertyName("distSteam")]
    public bool? DistSteam
    {
        get => _distSteam;
        set => _distSteam = value;
    }

    [JsonPropertyName("distOrigin")]
    public bool? DistOrigin
    {
        get => _distOrigin;
        set => _distOrigin = value;
    }

    [JsonPropertyName("distOculus")]
    public bool? DistOculus
    {
        get => _distOculus;
        set => _distOculus = value;
    }

    [JsonPropertyName("distGog")]
    public bool? DistGog
    {
        get => _distGog;
        set => _distGog = value;
    }

    [JsonPropertyName("distDigital")]
    public bool? DistDigital
    {
        get => _distDigital;
        set => _distDigital = value;
    }

    [JsonPropertyName("free_title")]
    public bool? IsFree
    {
        get => _isFree;
        set => _isFree = value;
    }

    [JsonPropertyName("isNotPurchaseAble")]
    public bool? IsNotPurchaseAble
    {
        get => _isNotPurchaseAble;
        set => _isNotPurchaseAble = value;
    }

    [JsonPropertyName("isBought")]
    public bool? IsBought
    {
        get => _isBought;
        set => _isBought = value;
    }

    [JsonPropertyName("vrsupport")]
    public bool? Vrsupport
    {
        get => _vrsupport;
        set => _vrsupport = value;
    }

    /// <summary>
    /// The JSON key keeps its capital letters, unlike most keys here. DownloadCount formats this
    /// value.
    /// </summary>
    [JsonPropertyName("TotalHits")]
    public int TotalHits
    {
        get => _totalHits;
        set => _totalHits = value;
    }

    [JsonPropertyName("isTracked")]
    public bool? IsTracked
    {
        get => _isTracked;
        set => _isTracked = value;
    }

    private BitmapSource? _gameCover;
    private BitmapSource? _bigGameCover;

    /// <summary>
    /// The cached game cover.
    /// </summary>
    [JsonIgnore]
    public BitmapSource? GameCover
    {
        // While the cache is empty, every read starts another load and returns the logo. A load
        // that finds no image leaves the cache empty, so the next read tries again.
        get
        {
            if (_gameCover is not null) return _gameCover;
            GetGameCover(false);
            return GlobalState.logoImage;
        }

        private set => _gameCover = value;
    }

    /// <summary>
    /// The cached big game cover.
    /// </summary>
    [JsonIgnore]
    public BitmapSource? BigGameCover
    {
        get
        {
            // Same lazy pattern as GameCover, but GetGameCover(true) tries the Steam thumbnail
            // first.
            if (_bigGameCover is not null) return _bigGameCover;
            GetGameCover(true);
            return GlobalState.logoImage;
        }

        private set => _bigGameCover = value;
    }

    /// <summary>
    /// Whether this title is tracked.
    /// </summary>
    public bool IsTrackedBindable => IsTracked == true;

    /// <summary>
    /// Whether this title is put on hold.
    /// </summary>
    public bool IsStatusOnHold => ActiveStatus == 2;

    /// <summary>
    /// Whether this title is retired.
    /// </summary>
    public bool IsStatusRetired => ActiveStatus == 0;

    /// <summary>
    /// Whether this title is active.
    /// </summary>
    public bool IsStatusActive => ActiveStatus == 1;

    /// <summary>
    /// This command marks or unmarks the title as a tracked title.
    /// </summary>
    public RelayCommand ChangeTrackTitle => new(TrackedChanged, null);

    /// <summary>
    /// Adjusts if the title should be tracked.
    /// </summary>
    /// <param name="obj"></param>
    private async void TrackedChanged(object? obj)
    {
        // The shared call must complete with a Task<bool>. Tracking changes only when it reports
        // true, so a refused call leaves the title and every view untouched.
        if (!await (Task<bool>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetContext(), "7Roj@gd47l", new object[] { Titleid })) return;
        IsTracked = IsTracked != true;

        // IsTracked has a plain setter, so the computed IsTrackedBindable is refreshed by name to
        // update its bindings.
        OnPropertyChanged(nameof(IsTrackedBindable));
        // Each CollectionView.Refresh re-applies its filter and sort, so the title moves into or
        // out of the tracked list without reloading. Nothing is refreshed when no child context
        // exists.
        ViewContextLocator.GetFirstChildContext()?.TrackedCollectionView.Refresh();
        ViewContextLocator.GetFirstChildContext()?.AllCollectionView.Refresh();
        ViewContextLocator.GetFirstChildContext()?.RecentCollectionView.Refresh();
        ViewContextLocator.GetFirstChildContext()?.PurchasedCollectionView.Refresh();
    }

    /// <summary>
    /// Downloads the game cover. You can set either the main or big cover. 
    /// </summary>
    /// <param name="big">True if cover should be the big game cover, false if it is the main one.</param>
    private async void GetGameCover(bool big)
    {
        BitmapSource? img = null;
        // Only the big cover tries the Steam thumbnail, and only for a positive SteamID. A null or
        // zero id skips this step.
        if (big) if (SteamID is > 0) img = await ImageService.GetThumbnailAsync((int) SteamID);

        // Falls back to the image looked up by title id when the Steam step was skipped or
        // returned null.
        img ??= await ImageService.GetImageAsync(Titleid);

        // On a failed load nothing is cached or refreshed, and the getter keeps returning the
        // logo.
        if (img is null) return;
        if (big) BigGameCover = img;
        else GameCover = img;
        // The private setter only stores the image. This call makes the binding read the getter
        // again, which now returns the cached image instead of the logo.
        OnPropertyChanged(big ? "BigGameCover" : "GameCover");
    }

    /// <summary>
    /// Returns the date the title was last updated.
    /// </summary>
    [JsonIgnore]
    public DateTime LastUpdated => TheDate;

    /// <summary>
    /// Returns the date the title was first added.
    /// </summary>
    [JsonIgnore]
    public DateTime AddedOn => AddedDate;


    /// <summary>
    /// Returns when the title was added as a string.
    /// </summary>
    [JsonIgnore]
    public string LastAddedString
    {
        get
        {
            // The elapsed span becomes a DateTime counted from year 1 so that whole elapsed years
            // can be read from its Year. For example, 400 days gives year 2 and the text "1 years
            // ago". 3 days gives year 1 and "3 days ago". Under one day gives "Today".
            var ts = DateTime.Now.Subtract(AddedDate);
            if (ts < TimeSpan.Zero) ts = TimeSpan.Zero;
            var dt = new DateTime(ts.Ticks, DateTimeKind.Local);
            ts = TimeSpan.FromTicks(dt.Ticks);
            return dt.Year > 1 ? $"{dt.Year - 1} years ago" : ts.Days != 0 ? $"{ts.Days} days ago" : "Today";
        }
    }

    /// <summary>
    /// Returns when the title was last modified.
    /// </summary>
    [JsonIgnore]
    public string LastModified
    {
        get
        {
            // Prefers DatetimeModified, then TheDate. When TheDate also holds its default value it
            // measures from now, so the result is "Today".
            var com = DatetimeModified ?? (TheDate == default ? DateTime.Now : TheDate);
            var ts = DateTime.Now.Subtract(com);
            if (ts < TimeSpan.Zero) ts = TimeSpan.Zero;
            var dt = new DateTime(ts.Ticks, DateTimeKind.Local);
            ts = TimeSpan.FromTicks(dt.Ticks);
            // Uses the same year-from-ticks conversion as LastAddedString. For example, 800 days
            // gives year 3 and the text "2 years ago".
            return dt.Year > 1 ? $"{dt.Year - 1} years ago" : ts.Days != 0 ? $"{ts.Days} days ago" : "Today";
        }
    }

    /// <summary>
    /// Returns a string representation of the latest download count.
    /// </summary>
    [JsonIgnore]
    public string DownloadCount => TotalHits.ToString("N0") ?? "N/A";

    /// <summary>
    /// An array of the distributions of this title.
    /// </summary>
    [JsonIgnore]
    public DistributionPlatform2[] Distributions
    {
        get
        {
            // Platforms are added in a fixed order, which is the order the array returns. A title
            // with no flags set gets an empty array.
            List<DistributionPlatform2> distributions = new();

            if (DistSteam == true) distributions.Add(DistributionPlatform2.Steam);
            if (DistUplay == true) distributions.Add(DistributionPlatform2.UbisoftConnect);
            if (DistUplayPlus == true) distributions.Add(DistributionPlatform2.UbisoftPlus);
            // DistEpic is an integer, so this test uses "greater than zero" where the other flags
            // test for true.
            if (DistEpic is > 0) distributions.Add(DistributionPlatform2.Epic);
            if (DistGog == true) distributions.Add(DistributionPlatform2.GOG);
            if (DistRockstar == true) distributions.Add(DistributionPlatform2.RockstarLauncher);
            if (DistBethesda == true) distributions.Add(DistributionPlatform2.Bethesda);
            if (DistWindows == true) distributions.Add(DistributionPlatform2.WindowsStore);
            if (DistGamepass == true) distributions.Add(DistributionPlatform2.XboxGamePass);
            if (DistOculus == true) distributions.Add(DistributionPlatform2.Oculus);

            return distributions.ToArray();
        }
    }

    /// <summary>
    /// Command for creating a desktop shortcut to this game.
    /// </summary>
    [JsonIgnore]
    public RelayCommand CreateDesktopShortcutCommand => new(CreateDesktopShortcut, null);


    /// <summary>
    /// Command to remove this game from the recently added game platform
    /// </summary>
    [JsonIgnore]
    public RelayCommand RemoveFromRecentTrainerListCommand => new(RemoveFromListRecent, null);

    /// <summary>
    /// The position of this game in its parent collection
    /// </summary>
    [JsonIgnore]
    public int Position { get; internal set; }

    /// <summary>
    /// Writes the desktop shortcut entry for the current game
    /// </summary>
    private void CreateDesktopShortcut(object? obj)
    {
        var name = Name;
        // The title id follows a fixed prefix, and this string and Name are passed to
        // ReadmeExporter.WriteReadme. Name may be null.
        var titleId = $"<shortcut-prefix>{Titleid}";

        ReadmeExporter.WriteReadme(name, titleId);
    }

    private void RemoveFromListRecent(object? obj)
    {
        // SingleOrDefault throws when more than one recent entry has this title's id. When no
        // entry matches, the list is left unchanged.
        var result = UserSettings.Instance.RecentGames.SingleOrDefault(a => a.GameId == Titleid);
        if (result != null)
            UserSettings.Instance.RecentGames.Remove(result);
    }
}
