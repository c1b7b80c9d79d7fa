/*
 * Holds one catalogue entry as System.Text.Json fills it. Each public property maps to a JSON key
 * through JsonPropertyName and simply stores into its backing field, so the key spelling decides
 * what gets read, not the C# name. The one computed member is GameCover, which hands out a shared
 * placeholder image until a cover fetched by TitleID has been stored, then returns that cover; OnPropertyChanged
 * is called once the cover is stored. Reading GameCover is what starts the fetch, so nothing loads
 * until a binding or caller asks for it.
 */
using System;
using System.Text.Json.Serialization;
using System.Windows.Media.Imaging;

public sealed class GameInfo : ViewModelBase {
    private int titleId;

    private int id;

    private string title;

    private string platform;

    private string description;

    private string gameVersion;

    private string features;

    private string instructions;

    private int totalHits;

    private bool isLifetime;

    private int weeklyHits;

    private string submittedBy;

    private double authorRating;

    private double userRatings;

    private int authorVotes;

    private DateTime theDate;

    private DateTime? addedDate;

    /// <summary>
    /// Typed as object, so System.Text.Json fills it with a JsonElement rather than with a number
    /// or bool.
    /// </summary>
    private object vrSupport;

    private bool? distDigital;

    private bool? distGog;

    private bool? distOculus;

    private bool? distOrigin;

    private bool? distSteam;

    private bool? distUplay;

    private bool? distWindows;

    private bool? tmCompatible;

    private string versionFileName;

    private bool? distBethesda;

    private bool? tmException;

    private int? optionCount;

    /// <summary>
    /// Unlike the other dist flags this is an int?, so its JSON value must be a number or null; a
    /// true or false there makes deserialization throw.
    /// </summary>
    private int? distEpic;

    private bool? distGamepass;

    private bool? distUplayPlus;

    private bool? distRockstar;

    private bool? distLinux;

    private bool? rgb;

    private bool? mobile;

    private DateTime? datetimeModified;

    private string? aioFileName;

    /// <summary>
    /// Stays null until LoadCover receives a non-null image; the GameCover getter takes null to
    /// mean that no cover has arrived yet.
    /// </summary>
    private BitmapSource? gameCover;

    /// <summary>
    /// If the titleid key is missing, this stays at 0, which LoadCover treats as having no cover to
    /// fetch.
    /// </summary>
    [JsonPropertyName("titleid")]
    public int TitleID {
        get => this.titleId;
        set => this.titleId = value;
    }

    [JsonPropertyName("ID")]
    public int ID {
        get => this.id;
        set => this.id = value;
    }

    [JsonPropertyName("Title")]
    public string Title {
        get => this.title;
        set => this.title = value;
    }

    [JsonPropertyName("Platform")]
    public string Platform {
        get => this.platform;
        set => this.platform = value;
    }

    [JsonPropertyName("Description")]
    public string Description {
        get => this.description;
        set => this.description = value;
    }

    [JsonPropertyName("gameVersion")]
    public string GameVersion {
        get => this.gameVersion;
        set => this.gameVersion = value;
    }

    [JsonPropertyName("Features")]
    public string Features {
        get => this.features;
        set => this.features = value;
    }

    [JsonPropertyName("Instructions")]
    public string Instructions {
        get => this.instructions;
        set => this.instructions = value;
    }

    [JsonPropertyName("TotalHits")]
    public int TotalHits {
        get => this.totalHits;
        set => this.totalHits = value;
    }

    /// <summary>
    /// The key is matched with the capital T as spelled here, because System.Text.Json compares
    /// names case-sensitively unless its options say otherwise.
    /// </summary>
    [JsonPropertyName("isLifeTime")]
    public bool IsLifetime {
        get => this.isLifetime;
        set => this.isLifetime = value;
    }

    [JsonPropertyName("WeeklyHits")]
    public int WeeklyHits {
        get => this.weeklyHits;
        set => this.weeklyHits = value;
    }

    [JsonPropertyName("SubmittedBy")]
    public string SubmittedBy {
        get => this.submittedBy;
        set => this.submittedBy = value;
    }

    [JsonPropertyName("authorrating")]
    public double Authorrating {
        get => this.authorRating;
        set => this.authorRating = value;
    }

    [JsonPropertyName("userratings")]
    public double Userratings {
        get => this.userRatings;
        set => this.userRatings = value;
    }

    [JsonPropertyName("authorvotes")]
    public int Authorvotes {
        get => this.authorVotes;
        set => this.authorVotes = value;
    }

    /// <summary>
    /// This is not nullable, so a JSON null for theDate makes deserialization throw, while
    /// addedDate below accepts null.
    /// </summary>
    [JsonPropertyName("theDate")]
    public DateTime TheDate {
        get => this.theDate;
        set => this.theDate = value;
    }

    [JsonPropertyName("addedDate")]
    public DateTime? AddedDate {
        get => this.addedDate;
        set => this.addedDate = value;
    }

    [JsonPropertyName("vrsupport")]
    public object Vrsupport {
        get => this.vrSupport;
        set => this.vrSupport = value;
    }

    [JsonPropertyName("distDigital")]
    public bool? DistDigital {
        get => this.distDigital;
        set => this.distDigital = value;
    }

    [JsonPropertyName("distGog")]
    public bool? DistGog {
        get => this.distGog;
        set => this.distGog = value;
    }

    [JsonPropertyName("distOculus")]
    public bool? DistOculus {
        get => this.distOculus;
        set => this.distOculus = value;
    }

    [JsonPropertyName("distOrigin")]
    public bool? DistOrigin {
        get => this.distOrigin;
        set => this.distOrigin = value;
    }

    [JsonPropertyName("distSteam")]
    public bool? DistSteam {
        get => this.distSteam;
        set => this.distSteam = value;
    }

    [JsonPropertyName("distUplay")]
    public bool? DistUplay {
        get => this.distUplay;
        set => this.distUplay = value;
    }

    [JsonPropertyName("distWindows")]
    public bool? DistWindows {
        get => this.distWindows;
        set => this.distWindows = value;
    }

    [JsonPropertyName("tmCompatible")]
    public bool? TmCompatible {
        get => this.tmCompatible;
        set => this.tmCompatible = value;
    }

    [JsonPropertyName("versionFileName")]
    public string VersionFileName {
        get => this.versionFileName;
        set => this.versionFileName = value;
    }

    [JsonPropertyName("distBethesda")]
    public bool? DistBethesda {
        get => this.distBethesda;
        set => this.distBethesda = value;
    }

    [JsonPropertyName("tmException")]
    public bool? TmException {
        get => this.tmException;
        set => this.tmException = value;
    }

    [JsonPropertyName("optionCount")]
    public int? OptionCount {
        get => this.optionCount;
        set => this.optionCount = value;
    }

    [JsonPropertyName("distEpic")]
    public int? DistEpic {
        get => this.distEpic;
        set => this.distEpic = value;
    }

    [JsonPropertyName("distGamepass")]
    public bool? DistGamepass {
        get => this.distGamepass;
        set => this.distGamepass = value;
    }

    [JsonPropertyName("distUplayPlus")]
    public bool? DistUplayPlus {
        get => this.distUplayPlus;
        set => this.distUplayPlus = value;
    }

    [JsonPropertyName("distRockstar")]
    public bool? DistRockstar {
        get => this.distRockstar;
        set => this.distRockstar = value;
    }

    [JsonPropertyName("distLinux")]
    public bool? DistLinux {
        get => this.distLinux;
        set => this.distLinux = value;
    }

    [JsonPropertyName("rgb")]
    public bool? Rgb {
        get => this.rgb;
        set => this.rgb = value;
    }

    [JsonPropertyName("mobile")]
    public bool? Mobile {
        get => this.mobile;
        set => this.mobile = value;
    }

    /// <summary>
    /// The key uses an underscore, so it would not bind through the property name alone.
    /// </summary>
    [JsonPropertyName("datetime_modified")]
    public DateTime? DatetimeModified {
        get => this.datetimeModified;
        set => this.datetimeModified = value;
    }

    [JsonPropertyName("aioFileName")]
    public string? AioFileName {
        get => this.aioFileName;
        set => this.aioFileName = value;
    }

    /// <summary>
    /// Ignored so that serializing an entry neither writes the image nor runs the getter, which
    /// would start a fetch.
    /// </summary>
    [JsonIgnore]
    public BitmapSource GameCover {
        get {
            // Until a cover is stored, every read calls LoadCover again; with TitleID 0, or with a
            // fetch that returns null, every read gets the placeholder.
            if (this.gameCover != null) {
                return this.gameCover;
            }

            // LoadCover is async void and is not awaited, so this read returns
            // GlobalState.logoImage even if the fetch finishes at once; later reads get the stored
            // cover.
            this.LoadCover();
            return GlobalState.logoImage;
        }
        // Private so that only LoadCover can replace the cover; setting it does not call OnPropertyChanged by
        // itself.
        private set => this.gameCover = value;
    }

    /// <summary>
    /// Fetches the cover for this TitleID, stores it and then calls OnPropertyChanged; a null result stores
    /// nothing and calls nothing, so the next read tries again.
    /// </summary>
    private async void LoadCover() {
        if (this.TitleID == 0) {
            return;
        }

        // If the task is not yet complete, control returns to the getter here, and the rest of
        // this method runs when the task completes.
        BitmapSource cover = await ImageService.GetImageAsync(this.TitleID);
        if (cover != null) {
            this.GameCover = cover;
            // Runs only after the cover is stored, so any read of GameCover from this point
            // returns the cover rather than the placeholder.
            this.OnPropertyChanged(StringTable2.net(-1980130153));
        }
    }
}
