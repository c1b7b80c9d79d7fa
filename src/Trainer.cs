/*
 * The trainer that the trainer page has open, as the trainer engine describes it: the game it is
 * for, the ids the page's links and files are built from, its notes and its cheats.
 */
using System.Collections.ObjectModel;

public sealed class Trainer
{
    private readonly int titleId;
    private readonly int launchId;
    private readonly int gameId;
    private readonly string buildId;
    private readonly bool localHotkeyHook;

    public Trainer(int titleId, int launchId, int gameId, string buildId, string gameTitle, string projectName, string trainerNotes, bool localHotkeyHook)
    {
        this.titleId = titleId;
        this.launchId = launchId;
        this.gameId = gameId;
        this.buildId = buildId;
        this.localHotkeyHook = localHotkeyHook;
        GameTitle = gameTitle;
        ProjectName = projectName;
        TrainerNotes = trainerNotes;
    }

    public string GameTitle { get; }

    /// <summary>
    /// The name of the game's installation folder.
    /// </summary>
    public string ProjectName { get; }

    public string TrainerNotes { get; }

    public ObservableCollection<Cheat> Cheats { get; } = new ObservableCollection<Cheat>();

    /// <summary>
    /// The catalogue title of the game; 0 while it is not known.
    /// </summary>
    public int GetTitleId() => titleId;

    /// <summary>
    /// The id the game's store starts it by; 0 when there is none.
    /// </summary>
    public int GetLaunchId() => launchId;

    /// <summary>
    /// The id of the trainer's record.
    /// </summary>
    public int GetGameId() => gameId;

    /// <summary>
    /// The build of the game the trainer is made for.
    /// </summary>
    public string GetBuildId() => buildId;

    /// <summary>
    /// Whether the trainer listens to the keyboard through a hook of its own, rather than the
    /// program's shared one.
    /// </summary>
    public bool HasLocalHotkeyHook() => localHotkeyHook;
}
