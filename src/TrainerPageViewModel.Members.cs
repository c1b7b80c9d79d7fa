/*
 * The trainer page's other half (TrainerPageViewModel.cs holds the command handlers and the unload
 * and shutdown steps): the open trainer and its settings, the page's state and commands, the link
 * to the trainer engine, the keyboard and controller hotkeys, and five timers: one refreshes the
 * page's commands, one saves the cheats' state, one polls the controller, one the engine and one
 * the game's process.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using App;

public sealed partial class TrainerPageViewModel : ViewModelBase
{
    private readonly TrainerEngine engine;

    /// <summary>
    /// The trainer's settings file, the same path that LaunchExternalTool hands the external tool.
    /// </summary>
    private readonly string settingsPath;

    private TrainerPage selectedTrainerPage;

    private Cheat selectedCheat;

    private bool hotkeysMuted;

    private bool hasAttachmentsOrSpecialInstructions;

    private bool trainerIsActivated;

    private bool trainerIsActivating;

    private ControllerButton heldControllerButtons;

    /// <summary>
    /// The trainer's own keyboard hook, for a trainer that has one.
    /// </summary>
    private readonly KeyboardHook trainerUpdater;

    private readonly DispatcherTimer uiRefreshTimer;

    private readonly Timer SaveTimer;

    private readonly Timer controllerPollTimer;

    private readonly Timer trainerPollTimer;

    private readonly Timer processTimer;

    internal TrainerPageViewModel(Trainer trainer, TrainerEngine engine)
    {
        Trainer = trainer;
        this.engine = engine;
        settingsPath = string.Concat(UserSettings.logDirectory, trainer.GetTitleId(), trainer.GetBuildId(), StringTable2.Get(-1980165698));
        TrainerSettings = TrainerSettings.Load(settingsPath);
        foreach (Cheat cheat in Trainer.Cheats)
        {
            cheat.SavedHotkey = TrainerSettings.Hotkeys.GetValueOrDefault(cheat.Name);
            cheat.IsActive = TrainerSettings.ActiveCheats.Contains(cheat.Name);
        }
        AssignDefaultHotkeys(null);
        hotkeysMuted = UserSettings.Instance.HotkeysMutedAtStart;
        hasAttachmentsOrSpecialInstructions = !string.IsNullOrEmpty(trainer.TrainerNotes);
        TrainerSession.Instance.gameHost = this;

        if (Trainer.HasLocalHotkeyHook())
        {
            trainerUpdater = new KeyboardHook();
            trainerUpdater.KeyPressed += OnKeyboardHookEvent;
            trainerUpdater.Start();
        }
        else
        {
            ViewContextLocator.GetRootDataContext().KeyboardHook.KeyPressed += OnKeyboardHookEvent;
        }

        uiRefreshTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        uiRefreshTimer.Tick += OnUiTick;
        SaveTimer = new Timer(TimeSpan.FromMinutes(1));
        SaveTimer.Elapsed += OnSaveTimerElapsed;
        controllerPollTimer = new Timer(TimeSpan.FromMilliseconds(100));
        controllerPollTimer.Elapsed += OnControllerInputPolled;
        trainerPollTimer = new Timer(TimeSpan.FromSeconds(1));
        trainerPollTimer.Elapsed += OnUpdateTick;
        processTimer = new Timer(TimeSpan.FromSeconds(2));
        processTimer.Elapsed += OnUpdateTimerElapsed;
        uiRefreshTimer.Start();
        SaveTimer.Start();
        controllerPollTimer.Start();
        trainerPollTimer.Start();
        processTimer.Start();

        InitializeTrainerSupportCommunications();
    }

    public Trainer Trainer { get; }

    public TrainerSettings TrainerSettings { get; }

    /// <summary>
    /// The latest threads of the game's forum.
    /// </summary>
    public ObservableCollection<ForumThread> LatestBoardPosts { get; } = new ObservableCollection<ForumThread>();

    /// <summary>
    /// The page that shows this view model, with the popup of the cheat overlay.
    /// </summary>
    public AboutPage Overlay { get; set; }

    /// <summary>
    /// The cheat the overlay shows.
    /// </summary>
    public Cheat SelectedCheat => selectedCheat;

    /// <summary>
    /// The page of the trainer page that is shown.
    /// </summary>
    public TrainerPage SelectedTrainerPage
    {
        get => selectedTrainerPage;
        set
        {
            selectedTrainerPage = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// While muted, only the mute hotkey is heard.
    /// </summary>
    public bool HotkeysMuted
    {
        get => hotkeysMuted;
        set
        {
            if (value == hotkeysMuted)
            {
                return;
            }
            hotkeysMuted = value;
            OnPropertyChanged();
            SoundPlayer.PlayNotification(value ? SoundPlayer.Notification.HotkeysMuted : SoundPlayer.Notification.HotkeysUnmuted, false);
        }
    }

    /// <summary>
    /// Whether the trainer's notes and attachments are shown.
    /// </summary>
    public bool HasAttachmentsOrSpecialInstructions
    {
        get => hasAttachmentsOrSpecialInstructions;
        set
        {
            hasAttachmentsOrSpecialInstructions = value;
            OnPropertyChanged();
        }
    }

    public bool TrainerIsActivated
    {
        get => trainerIsActivated;
        private set
        {
            trainerIsActivated = value;
            OnPropertyChanged();
        }
    }

    public bool TrainerIsActivating
    {
        get => trainerIsActivating;
        private set
        {
            trainerIsActivating = value;
            OnPropertyChanged();
        }
    }

    public RelayCommand LaunchGameCommand => new RelayCommand(LaunchGame, null);

    public RelayCommand ActivateTrainerCommand => new RelayCommand(_ => ActivateTrainerAsync(), CanActivateTrainer);

    public RelayCommand4<Cheat> ToggleCheatCommand => new RelayCommand4<Cheat>(cheat => ActivateHotkeyAsync((uint)Trainer.Cheats.IndexOf(cheat) + 1), null);

    public RelayCommand4<Cheat> ShowCheatOverlayCommand => new RelayCommand4<Cheat>(cheat =>
    {
        ShowCheatOverlay(cheat);
        MuteHotkeysForOverlay();
    }, null);

    public RelayCommand4<TrainerPage> ShowTrainerPageCommand => new RelayCommand4<TrainerPage>(page => SelectedTrainerPage = page, null);

    public RelayCommand ShowReadmeCommand => new RelayCommand(ShowReadme, null);

    public RelayCommand OpenSupportPageCommand => new RelayCommand(OpenSupportPage, null);

    public RelayCommand OpenForumPageCommand => new RelayCommand(OpenForumPage, null);

    public RelayCommand OpenTrainerNotesCommand => new RelayCommand(OpenTrainerNotes, null);

    public RelayCommand4<ForumThread> OpenPostCommand => new RelayCommand4<ForumThread>(StartTrainerWithCount, null);

    public RelayCommand AssignDefaultHotkeysCommand => new RelayCommand(AssignDefaultHotkeys, null);

    public RelayCommand ToggleAttachmentsCommand => new RelayCommand(ToggleAttachments, null);

    public RelayCommand LaunchExternalToolCommand => new RelayCommand(LaunchExternalTool, null);

    public RelayCommand RefreshTrainerCommand => new RelayCommand(RefreshTrainer, null);

    public RelayCommand ReloadTrainerCommand => new RelayCommand(_ => ReloadTrainer(), null);

    /// <summary>
    /// Attaches the engine to the game, then sends it the state of the cheats.
    /// </summary>
    private async void ActivateTrainerAsync()
    {
        TrainerIsActivating = true;
        SoundPlayer.PlayNotification(SoundPlayer.Notification.PleaseWait, false);
        bool attached = await engine.AttachAsync();
        TrainerIsActivating = false;
        TrainerIsActivated = attached;
        SoundPlayer.PlayNotification(attached ? SoundPlayer.Notification.TrainerActivated : SoundPlayer.Notification.TrainerCannotFindGame, false);
        if (TrainerSession.Instance.Connected)
        {
            TrainerSession.Instance.SendConnectionEvent(attached);
        }
        if (attached)
        {
            ReloadTrainer();
        }
    }

    /// <summary>
    /// Hotkey 0 sends the state of every cheat to the engine again; hotkey n switches the n-th
    /// cheat. Nothing happens while the trainer is not activated.
    /// </summary>
    private async Task ActivateHotkeyAsync(uint hotkey)
    {
        if (!TrainerIsActivated)
        {
            return;
        }
        if (hotkey == 0)
        {
            await ReactivateTrainerAsync();
            return;
        }
        int index = (int)hotkey - 1;
        Cheat cheat = Trainer.Cheats[index];
        cheat.IsActive = !cheat.IsActive;
        await engine.SetCheatAsync(index, cheat.IsActive);
        SoundPlayer.PlayNotification(cheat.IsActive ? SoundPlayer.Notification.Activated : SoundPlayer.Notification.Deactivated, false);
        if (UserSettings.Instance.KeyboardRGB)
        {
            ManufacturerDispatcher.ApplyBinding(cheat);
        }
        if (TrainerSession.Instance.Connected)
        {
            TrainerSession.Instance.SendDiagnosticEvent(cheat.Name, cheat.IsActive);
        }
    }

    /// <summary>
    /// Sends the state of every cheat to the engine.
    /// </summary>
    private async Task ReactivateTrainerAsync()
    {
        for (int i = 0; i < Trainer.Cheats.Count; i++)
        {
            await engine.SetCheatAsync(i, Trainer.Cheats[i].IsActive);
        }
    }

    /// <summary>
    /// Takes the state of the cheats from the engine.
    /// </summary>
    private async Task RunRefreshAsync()
    {
        bool[] states = await engine.GetCheatStatesAsync();
        for (int i = 0; i < states.Length && i < Trainer.Cheats.Count; i++)
        {
            Trainer.Cheats[i].IsActive = states[i];
        }
    }

    private void ResetTrainerState()
    {
        TrainerIsActivated = false;
        TrainerIsActivating = false;
    }

    private void ClosePipesAndSave()
    {
        engine.Close();
        SaveCheatState();
    }

    /// <summary>
    /// Keeps the cheats' hotkeys and which cheats are on in the trainer's settings file.
    /// </summary>
    private void SaveCheatState()
    {
        TrainerSettings.Hotkeys = Trainer.Cheats.Where(cheat => cheat.SavedHotkey != null).ToDictionary(cheat => cheat.Name, cheat => cheat.SavedHotkey);
        TrainerSettings.ActiveCheats = Trainer.Cheats.Where(cheat => cheat.IsActive).Select(cheat => cheat.Name).ToList();
        SaveTrainerSettings();
    }

    private void SaveTrainerSettings()
    {
        TrainerSettings.Save(settingsPath);
    }

    /// <summary>
    /// Takes the game's path from the installed game of the same name, if there is one.
    /// </summary>
    private bool TryResolveGamePath()
    {
        GameViewModel game;
        lock (AppCatalog.SyncRoot)
        {
            game = AppCatalog.InstalledGames.FirstOrDefault(installed => string.Equals(installed.GameName, Trainer.GameTitle, StringComparison.OrdinalIgnoreCase));
        }
        if (game == null)
        {
            return false;
        }
        TrainerSettings.GamePath = game.LaunchUri;
        SaveTrainerSettings();
        return true;
    }

    /// <summary>
    /// The trainer and its cheats as JSON, for the companion app.
    /// </summary>
    internal string SerializeToJson()
    {
        return JsonSerializer.Serialize(new
        {
            Trainer.GameTitle,
            Cheats = Trainer.Cheats.Select(cheat => new { cheat.Name, cheat.IsActive, Hotkey = cheat.Hotkey?.ToString() }),
        });
    }

    /// <summary>
    /// The mute hotkey switches muting; while not muted, the activate hotkey activates the trainer
    /// and a cheat's hotkey switches that cheat.
    /// </summary>
    private void OnKeyboardHookEvent(object sender, KeyboardHookEventArgs e)
    {
        HotKey pressed = new HotKey(e.Key, e.Modifiers);
        if (pressed.Equals(UserSettings.Instance.MuteTrainerHotkey))
        {
            HotkeysMuted = !HotkeysMuted;
            return;
        }
        if (HotkeysMuted)
        {
            return;
        }
        if (pressed.Equals(UserSettings.Instance.ActivateTrainerHotkey))
        {
            if (CanActivateTrainer(null))
            {
                ActivateTrainerAsync();
            }
            return;
        }
        Cheat cheat = Trainer.Cheats.FirstOrDefault(candidate => pressed.Equals(candidate.Hotkey));
        if (cheat != null)
        {
            _ = ActivateHotkeyAsync((uint)Trainer.Cheats.IndexOf(cheat) + 1);
        }
    }

    /// <summary>
    /// Asks the commands to check again whether they can run, as the trainer's state changes
    /// without any input.
    /// </summary>
    private void OnUiTick(object sender, EventArgs e)
    {
        CommandManager.InvalidateRequerySuggested();
    }

    private void OnSaveTimerElapsed(object sender, ElapsedEventArgs e)
    {
        SaveCheatState();
    }

    /// <summary>
    /// While the controller's toggle button is held, a cheat's controller button switches it.
    /// </summary>
    private void OnControllerInputPolled(object sender, ElapsedEventArgs e)
    {
        ControllerButton held = ControllerState.GetPressedButtons();
        ControllerButton pressed = held & ~heldControllerButtons;
        heldControllerButtons = held;
        if (HotkeysMuted || !held.HasFlag(UserSettings.Instance.ControllerToggleKey))
        {
            return;
        }
        foreach (Cheat cheat in Trainer.Cheats.Where(cheat => cheat.ControllerHotkey != ControllerButton.None && pressed.HasFlag(cheat.ControllerHotkey)).ToList())
        {
            Application.Current.Dispatcher.BeginInvoke(() => ActivateHotkeyAsync((uint)Trainer.Cheats.IndexOf(cheat) + 1));
        }
    }

    private void OnUpdateTick(object sender, ElapsedEventArgs e)
    {
        if (TrainerIsActivated)
        {
            _ = RunRefreshAsync();
        }
    }

    /// <summary>
    /// Watches the game's process: the trainer is reset when the game ends, and activated when it
    /// starts if the settings watch for games and this one is not ignored.
    /// </summary>
    private void OnUpdateTimerElapsed(object sender, ElapsedEventArgs e)
    {
        string process = Path.GetFileNameWithoutExtension(TrainerSettings.GamePath);
        if (string.IsNullOrEmpty(process))
        {
            return;
        }
        bool running = Process.GetProcessesByName(process).Length > 0;
        if (TrainerIsActivated && !running)
        {
            Application.Current.Dispatcher.BeginInvoke(ResetTrainerState);
        }
        else if (running && CanActivateTrainer(null) && UserSettings.Instance.UseProcessWatcher && !UserSettings.Instance.ProcessWatcherIgnoreList.Contains(Trainer.GetTitleId()))
        {
            Application.Current.Dispatcher.BeginInvoke(ActivateTrainerAsync);
        }
    }
}
