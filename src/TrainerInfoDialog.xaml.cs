/*
 * Builds the state behind one game's trainer listing: it keeps the game's trainer entries, works
 * out which store editions they cover, and fills Trainers only for the edition that is picked. The
 * constructor tries three things in order, each routed through PickDistributionCommand: a choice
 * remembered in UserSettings, a single edition shared by all entries, and a game offered on
 * exactly one store. If none applies, it leaves the choice to the user or flags that nothing
 * matches. The Has* properties are recomputed from the trainer list on every read and drive both
 * the automatic pick and the filters. The cover loads asynchronously after construction, and the
 * remaining commands open forum or request pages in the default browser.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using App;
using static ApiRoutes;

public sealed class TrainerListViewModel : ViewModelBase
{
    /// <summary>
    /// Stored by reference; every Has* property and the distribution filters query this list
    /// directly.
    /// </summary>
    private readonly List<GameInfo> _flingTrainers;
    /// <summary>
    /// Built as a new collection from the list passed in, so later changes to the caller's list do
    /// not appear here.
    /// </summary>
    private readonly ObservableCollection<ForumThread> _latestBoardPosts;

    private readonly int _titleId;
    private readonly bool _titleIsFree;
    /// <summary>
    /// Starts empty and only receives entries when PickDistributionCommand runs for a chosen
    /// edition.
    /// </summary>
    private readonly ObservableCollection<TrainerEntry> _trainers = new();

    private readonly string gameTitle;
    
    private readonly bool isStatusOnHold;
    private readonly bool isStatusRetired;
    private readonly bool isStatusActive;

    /// <summary>
    /// Shows the shared logo until FetchGameCover replaces it with the real cover.
    /// </summary>
    private BitmapSource gameCover = GlobalState.logoImage;

    private bool selectedDistribution;

    private bool rememberChoice;

    private bool _noCompatibleTrainer;
    
    public TrainerListViewModel(List<GameInfo> flingTrainers, List<ForumThread> latestBoardPosts, GameTitle2 trainerInfo)
    {
        _flingTrainers = flingTrainers;
        // Takes the title from the first entry, so the constructor requires a non-empty list and
        // throws otherwise.
        gameTitle = flingTrainers[0].Title;
        isStatusOnHold = trainerInfo.IsStatusOnHold;
        isStatusRetired = trainerInfo.IsStatusRetired;
        isStatusActive = trainerInfo.IsStatusActive;
        _titleId = trainerInfo.Titleid;
        // The checkbox starts ticked when a choice for this title is already stored, so picking
        // again keeps the entry rather than removing it.
        RememberChoice = UserSettings.Instance.TrainerListDistributionChoice.ContainsKey(_titleId);
        _titleIsFree = trainerInfo.IsFree ?? false;
        _latestBoardPosts = new ObservableCollection<ForumThread>(latestBoardPosts);
        // Not awaited: the constructor continues while the cover loads, and the cover appears
        // later through a property-change notification.
        FetchGameCover(trainerInfo.Titleid);

        // Holding left Ctrl while the listing opens skips both the stored choice and the
        // single-edition shortcut, so the user can choose again.
        if (!Keyboard.IsKeyDown(Key.LeftCtrl) && UserSettings.Instance.TrainerListDistributionChoice.TryGetValue(_titleId, out DistributionPlatform2 storedDist))
        {
            PickDistributionCommand.Execute(storedDist);
            return;
        }

        // A result of None can come from a single entry with no store flag set; it falls through
        // to the checks below instead of selecting nothing.
        if (!Keyboard.IsKeyDown(Key.LeftCtrl) && IsSingleDistribution(out DistributionPlatform2 singleDist) && singleDist is not DistributionPlatform2.None)
        {
            PickDistributionCommand.Execute(singleDist);
            return;
        }

        // The checks from here on do not look at the Ctrl key. Each one fires only when exactly
        // one platform is available across all entries, and selects that platform.
        if (HasSteam && !HasBethesda && !HasEAPlay && !HasEpic && !HasGamepass && !HasGOG && !HasRockstar && !HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.Steam);
            return;
        }

        if (!HasSteam && HasBethesda && !HasEAPlay && !HasEpic && !HasGamepass && !HasGOG && !HasRockstar && !HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.Bethesda);
            return;
        }

        if (!HasSteam && !HasBethesda && HasEAPlay && !HasEpic && !HasGamepass && !HasGOG && !HasRockstar && !HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.EAPlay);
            return;
        }

        if (!HasSteam && !HasBethesda && !HasEAPlay && HasEpic && !HasGamepass && !HasGOG && !HasRockstar && !HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.Epic);
            return;
        }

        if (!HasSteam && !HasBethesda && !HasEAPlay && !HasEpic && HasGamepass && !HasGOG && !HasRockstar && !HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.XboxGamePass);
            return;
        }

        if (!HasSteam && !HasBethesda && !HasEAPlay && !HasEpic && !HasGamepass && HasGOG && !HasRockstar && !HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.GOG);
            return;
        }

        if (!HasSteam && !HasBethesda && !HasEAPlay && !HasEpic && !HasGamepass && !HasGOG && HasRockstar && !HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.RockstarLauncher);
            return;
        }

        if (!HasSteam && !HasBethesda && !HasEAPlay && !HasEpic && !HasGamepass && !HasGOG && !HasRockstar && HasUplay && !HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.UbisoftConnect);
            return;
        }

        if (!HasSteam && !HasBethesda && !HasEAPlay && !HasEpic && !HasGamepass && !HasGOG && !HasRockstar && !HasUplay && HasRetail)
        {
            PickDistributionCommand.Execute(DistributionPlatform2.Retail);
            return;
        }

        // Reached when no platform flag is set on any entry. When two or more platforms exist,
        // nothing is selected and DistributionSelected stays false, so the user must pick.
        if (!HasSteam && !HasBethesda && !HasEAPlay && !HasEpic && !HasGamepass && !HasGOG && !HasRockstar && !HasUplay && !HasRetail)
        {
            NoCompatibleTrainer = true;
        }
    }
    
    /// <summary>
    /// Read-only reference; PickDistributionCommand adds to this same collection, so bound views
    /// update as entries arrive.
    /// </summary>
    public ObservableCollection<TrainerEntry> Trainers => _trainers;

    public ObservableCollection<ForumThread> LatestBoardPosts => _latestBoardPosts;

    /// <summary>
    /// Returns true when every entry offers the same set of stores, and reports one platform for
    /// them through dist, which starts as None.
    /// </summary>
    private bool IsSingleDistribution(out DistributionPlatform2 dist)
    {
        dist = DistributionPlatform2.None;
        //It is single distribution if = 1 trainer item
        if (_flingTrainers.Count == 1)
        {
            // With one entry, the first available platform in this order wins. Example: an entry
            // with Epic and GOG both set yields Epic, because Epic is checked before GOG.
            if (HasSteam)
                dist = DistributionPlatform2.Steam;
            else if (HasBethesda)
                dist = DistributionPlatform2.Bethesda;
            else if (HasEAPlay)
                dist = DistributionPlatform2.EAPlay;
            else if (HasEpic)
                dist = DistributionPlatform2.Epic;
            else if (HasGamepass)
                dist = DistributionPlatform2.XboxGamePass;
            else if (HasGOG)
                dist = DistributionPlatform2.GOG;
            else if (HasRockstar)
                dist = DistributionPlatform2.RockstarLauncher;
            else if (HasUplay)
                dist = DistributionPlatform2.UbisoftConnect;
            else if (HasRetail)
                dist = DistributionPlatform2.Retail;
            return true;
        }

        // With several entries, each one is compared flag by flag against the first, and any
        // difference returns false at once.
        GameInfo first = _flingTrainers[0];

        //All trainers are same distribution
        for (int x = 1; x < _flingTrainers.Count; x++)
        {
            if (first.DistSteam != _flingTrainers[x].DistSteam)
                return false;
            // Each set flag overwrites dist, so the last matching check wins. Example: two entries
            // both offering Steam and GOG yield GOG, not Steam, unlike the single-entry order
            // above.
            if (first.DistSteam == true)
                dist = DistributionPlatform2.Steam;

            if (first.DistEpic != _flingTrainers[x].DistEpic)
                return false;

            if (first.DistEpic > 0)
                dist = DistributionPlatform2.Epic;

            if (first.DistUplay != _flingTrainers[x].DistUplay)
                return false;

            // The plain Uplay flag maps to UbisoftPlus here, while HasUplay in the single-entry
            // branch maps to UbisoftConnect. PickDistributionCommand treats both values the same
            // way.
            if (first.DistUplay == true)
                dist = DistributionPlatform2.UbisoftPlus;

            if (first.DistUplayPlus != _flingTrainers[x].DistUplayPlus)
                return false;

            if (first.DistUplayPlus == true)
                dist = DistributionPlatform2.UbisoftPlus;

            if (first.DistGamepass != _flingTrainers[x].DistGamepass)
                return false;

            if (first.DistGamepass == true)
                dist = DistributionPlatform2.XboxGamePass;

            if (first.DistGog != _flingTrainers[x].DistGog)
                return false;

            if (first.DistGog == true)
                dist = DistributionPlatform2.GOG;

            if (first.DistOrigin != _flingTrainers[x].DistOrigin)
                return false;

            if (first.DistOrigin == true)
                dist = DistributionPlatform2.EAPlay;

            if (first.DistBethesda != _flingTrainers[x].DistBethesda)
                return false;

            if (first.DistBethesda == true)
                dist = DistributionPlatform2.Bethesda;

            if (first.DistRockstar != _flingTrainers[x].DistRockstar)
                return false;

            if (first.DistRockstar == true)
                dist = DistributionPlatform2.RockstarLauncher;

            if (first.DistDigital != _flingTrainers[x].DistDigital)
                return false;

            if (first.DistDigital == true)
                dist = DistributionPlatform2.Retail;
        }

        // Also reached with dist still None when all entries agree but none has a flag set.
        return true;
    }

    /// <summary>
    /// Each read of this property creates a new command instance, as with the other command
    /// properties here.
    /// </summary>
    public RelayCommand4<ForumThread> OpenThreadInBrowserCommand => new(trainer =>
    {
        try
        {
            // Opens one thread by its ThreadId, with the title id appended as a query parameter; a
            // failure to launch is shown in a message box with an empty caption.
            Process.Start(new ProcessStartInfo($"{auroraForum_BaseUrl}/forums/t.{trainer.ThreadId}/?titelid={_titleId}") { UseShellExecute = true });
        }
        catch (Exception e)
        {
            Dialogs.ShowMessage(e.Message, string.Empty);
        }
    }, null);
    /// <summary>
    /// Appends the entries matching the given platform to Trainers, using the same predicates as
    /// the Has* properties, then marks the choice as made.
    /// </summary>
    public RelayCommand4<DistributionPlatform2> PickDistributionCommand => new(mode =>
    {
        switch (mode)
        {
            case DistributionPlatform2.Steam:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistSteam == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            case DistributionPlatform2.Epic:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistEpic > 0))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            // Both Ubisoft values share one filter that accepts either Uplay flag.
            case DistributionPlatform2.UbisoftConnect or DistributionPlatform2.UbisoftPlus:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistUplay == true || x.DistUplayPlus == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            case DistributionPlatform2.XboxGamePass:
                // Entries flagged for Windows are listed under Game Pass too, matching
                // HasGamepass.
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistGamepass == true || x.DistWindows == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            case DistributionPlatform2.GOG:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistGog == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            case DistributionPlatform2.EAPlay:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistOrigin == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            case DistributionPlatform2.Bethesda:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistBethesda == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            case DistributionPlatform2.RockstarLauncher:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistRockstar == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                break;
            case DistributionPlatform2.Retail:
                foreach (GameInfo trainer in _flingTrainers.Where(x => x.DistDigital == true))
                    Trainers.Add(new TrainerEntry(trainer, _titleId, _titleIsFree));
                // A value with no case here, such as None, adds nothing but still sets
                // DistributionSelected and may be remembered below.
                break;
        }

        DistributionSelected = true;

        //Add single choice if remember is activated
        if (RememberChoice)
        {
            // Assigning by key replaces any existing entry for this title, so the latest pick is
            // the one stored.
            UserSettings.Instance.TrainerListDistributionChoice[_titleId] = mode;
        }
        else if (UserSettings.Instance.TrainerListDistributionChoice.ContainsKey(_titleId))
            UserSettings.Instance.TrainerListDistributionChoice.Remove(_titleId);
    }, null);

    private async void FetchGameCover(int titleId)
    {
        // A null result keeps the logo that was set at construction.
        BitmapSource cover = await ImageService.GetImageAsync(titleId);
        if (cover != null)
        {
            GameCover = cover;
            // Needed because the private setter of GameCover raises no change notification itself.
            OnPropertyChanged(nameof(GameCover));
        }
    }

    #region Properties

    public BitmapSource GameCover
    {
        get => gameCover;
        // Plain assignment with no notification; callers that change it must raise PropertyChanged
        // themselves.
        private set => gameCover = value;
    }

    public string GameTitle => gameTitle;

    public bool IsStatusOnHold => isStatusOnHold;

    public bool IsStatusRetired => isStatusRetired;

    public bool IsStatusActive => isStatusActive;

    /// <summary>
    /// Set to true by PickDistributionCommand; the equality check avoids raising a notification
    /// when the value is unchanged.
    /// </summary>
    public bool DistributionSelected
    {
        get => selectedDistribution;
        set
        {
            if (value == selectedDistribution) return;
            selectedDistribution = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Read by PickDistributionCommand at the moment of picking, so it must be set before the pick
    /// to have any effect.
    /// </summary>
    public bool RememberChoice
    {
        get => rememberChoice;
        set
        {
            if (value == rememberChoice) return;
            rememberChoice = value;
            OnPropertyChanged();
        }
    }

    public bool NoCompatibleTrainer
    {
        get => _noCompatibleTrainer;
        set
        {
            if (value == _noCompatibleTrainer) return;
            _noCompatibleTrainer = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A store flag counts only when it is exactly true. Epic is the one exception: its field is
    /// numeric, and any value above zero counts.
    /// </summary>
    public bool HasSteam => _flingTrainers.Any(x => x.DistSteam == true);
    public bool HasEpic => _flingTrainers.Any(x => x.DistEpic > 0);
    public bool HasUplay => _flingTrainers.Any(x => x.DistUplay == true || x.DistUplayPlus == true);
    /// <summary>
    /// Windows-flagged entries count as Game Pass availability.
    /// </summary>
    public bool HasGamepass => _flingTrainers.Any(x => x.DistGamepass == true || x.DistWindows == true);
    public bool HasGOG => _flingTrainers.Any(x => x.DistGog == true);

    public bool HasEAPlay => _flingTrainers.Any(x => x.DistOrigin == true);
    public bool HasBethesda => _flingTrainers.Any(x => x.DistBethesda == true);
    public bool HasRockstar => _flingTrainers.Any(x => x.DistRockstar == true);
    public bool HasRetail => _flingTrainers.Any(x => x.DistDigital == true);

    /// <summary>
    /// Opens the public platform-request page on the API domain; the title id is not passed.
    /// </summary>
    public RelayCommand RequestNewPlatformCommand => new(_ =>
    {
        try
        {
            Process.Start(new ProcessStartInfo($"https://{auroraApi_Domain}/Aurora/RequestPlatform") { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            Dialogs.ShowMessage(exception.Message, string.Empty);
        }
    }, null);
    
    public RelayCommand RequestMoreOptionsCommand => new((_) =>
    {
        try
        {
            // Opens a forum listing filtered by fixed prefix and product ids plus this title id.
            Process.Start(new ProcessStartInfo($"{auroraForum_BaseUrl}/forums/4?filter-prefix_id=11&filter-products=3&titelid={_titleId}") { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            Dialogs.ShowMessage(exception.Message, string.Empty);
        }
    }, null);
    
    
    public RelayCommand RequestTrainerUpdateCommand => new((_) =>
    {
        try
        {
            // Opens the trainer bounty list filtered to this title.
            Process.Start(new ProcessStartInfo($"{auroraForum_BaseUrl}/trainer-bounties?filter-titelId={_titleId}") { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            Dialogs.ShowMessage(exception.Message, string.Empty);
        }
    }, null);
    
    public RelayCommand BoostPriorityCommand => new((_) =>
    {
        // Navigates inside the app instead of opening a browser, by changing the page selected on
        // the root data context.
        ViewContextLocator.GetRootDataContext().SelectedPage = AppPage.Requests;  
    }, null);

    public RelayCommand ShowMoreThreadsInBrowserCommand => new((_) =>
    {
        try
        {
            Process.Start(new ProcessStartInfo($"{auroraForum_BaseUrl}/forums/t?titelid={_titleId}") { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            Dialogs.ShowMessage(exception.Message, string.Empty);
        }
    }, null);
    
    public RelayCommand OpenGameInWebsiteCommand => new(_ =>
    {
        try
        {
            // Opens the same title-filtered thread list as ShowMoreThreadsInBrowserCommand.
            Process.Start(new ProcessStartInfo($"{auroraForum_BaseUrl}/forums/t?titelid={_titleId}") { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            Dialogs.ShowMessage(exception.Message, string.Empty);
        }
    }, null);

    #endregion
}
