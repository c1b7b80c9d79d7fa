/*
 * Holds the trainer page's command handlers and lifecycle steps, working through the shared
 * `Trainer`, `TrainerSettings` and `UserSettings.Instance` state. The launch, support, forum,
 * notes and post handlers build a path or URL from string-table text plus the title id and open it
 * through the shell; any exception is shown in a dialog. Hotkey assignment first clears every
 * cheat's binding, then restores saved ones, then fills the rest in sequence. News loading waits
 * for a title id before asking the session host for posts. Unload and shutdown await an async step
 * first, then save state and detach connections, hooks and timers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using App;

public sealed partial class TrainerPageViewModel : ViewModelBase
{
        /// <summary>
        /// Declared `async void`, so callers cannot await it or observe its exceptions; it polls
        /// every 100 ms, with no limit, until the title id is nonzero.
        /// </summary>
        async void InitializeTrainerSupportCommunications()
        {
            while (Trainer.GetTitleId() == 0) await Task.Delay(100);

            // The session host returns an untyped result that is cast to the posts task and
            // awaited; the title id is its only argument.
            var LatestNews = await (Task<List<ForumThread>>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetSessionToken(), "7RokjqEdG5", new object[] { Trainer.GetTitleId() });
            // A null result shows an error and leaves the current posts untouched.
            if (LatestNews == null)
            {
                Dialogs.ShowMessage(StringTable2.Get(-1980107986), StringTable2.Get(-1980132606));
                return;
            }
            // Only the first post is flagged as new, and the count check keeps an empty list from
            // indexing out of range.
            if (LatestNews.Count > 0)
                LatestNews[0].IsNew = true;

            // The collection is cleared and refilled, so each load replaces the posts instead of
            // appending to them.
            LatestBoardPosts.Clear();
            foreach (var item in LatestNews)
                LatestBoardPosts.Add(item);
        }

        /// <summary>
        /// The setup sequence when it comes to game detection and launching
        /// </summary>
        void LaunchGame(object sender)
        {
            // check if game path is loaded
            if (string.IsNullOrEmpty(TrainerSettings.GamePath))
            {
                // relaunch if the game path could be resolved
                if (TryResolveGamePath())
                {
                    // Hands off to the launch command and returns, so this call never starts the
                    // game a second time.
                    LaunchGameCommand.Execute(null);
                    return;
                }

                // ask the user to set up the game path if none is configured
                if (Trainer.GetLaunchId() > 0)
                {
                    // On OK the path becomes a string-table prefix plus the launch id (id 123
                    // gives prefix + "123"), and execution falls through to the launch below.
                    if (MessageBox.Show(
                        StringTable2.Get(-1980165927),
                        StringTable2.Get(-1980165958),
                        MessageBoxButton.OKCancel,
                        MessageBoxImage.Question) == MessageBoxResult.OK)
                            TrainerSettings.GamePath = StringTable2.Get(-1980133349) + Trainer.GetLaunchId().ToString();
                            else
                            {
                                // Cancel sends the user to the settings page without launching.
                                SelectedTrainerPage = TrainerPage.Settings;
                                return;
                            }
                }
                else
                {
                    // With no path and no launch id there is nothing to start, so an error is
                    // shown and the method stops.
                    Dialogs.ShowMessage(StringTable2.Get(-1980166063), StringTable2.Get(-1980132606));
                    return;
                }
            }

            // Launch Settings
            static void StartProcess(string fileName, string arguments, string workingDirectory)
            {
                // `UseShellExecute` lets the shell open targets that are not executables, using
                // their associated handler.
                Process.Start(new ProcessStartInfo()
                {
                    FileName = fileName,
                    Arguments = arguments,
                    WorkingDirectory = workingDirectory,
                    UseShellExecute = true,
                });
            }

            // launch the game
            try
            {
                // A rooted path such as C:\Games\game.exe parses as an absolute file URI and takes
                // this branch; a string the constructor cannot parse throws into the catch below.
                if (new System.Uri(TrainerSettings.GamePath).IsAbsoluteUri)
                {
                    // The game starts in its own folder; `GetDirectoryName` returns null for a
                    // root path, hence the empty-string fallback.
                    StartProcess(
                        TrainerSettings.GamePath,
                        TrainerSettings.GameArguments,
                        Path.GetDirectoryName(TrainerSettings.GamePath) ?? string.Empty);
                }
                else
                {
                    // Start with args
                    Process.Start(TrainerSettings.GamePath, TrainerSettings.GameArguments);
                }

                // The counter only increases after a start call returns without throwing.
                ++UsageData.Instance.GamesLaunched;
            }
            catch (Exception e)
            {
                // Any start failure shows the exception message and skips the launch count.
                Dialogs.ShowMessage(e.Message, StringTable2.Get(-1980132606));
            }
        }

        void OpenSupportPage(object parameter)
        {
            try
            {
                // The URL is a string-table prefix with the title id appended, e.g. id 7 gives
                // prefix + "7".
                var Url = $"{StringTable2.Get(-1980166448)}{Trainer.GetTitleId()}";
                Process.Start(new ProcessStartInfo(Url)
                { UseShellExecute = true, });
            }
            catch (Exception e)
            {
                // Failures are shown to the user, not rethrown, so the command never crashes the
                // page.
                var message = e.Message;
                string title = StringTable2.Get(-1980132606);

                Dialogs.ShowMessage(message, title);
            }
        }

        void OpenForumPage(object parameter)
        {
            try
            {
                // Same pattern as the support page, with a different prefix.
                var Url = $"{StringTable2.Get(-1980166384)}{Trainer.GetTitleId()}";
                Process.Start(new ProcessStartInfo(Url)
                { UseShellExecute = true, });
            }
            catch (Exception e)
            {
                var message = e.Message;
                string title = StringTable2.Get(-1980132606);

                Dialogs.ShowMessage(message, title);
            }
        }

        void OpenTrainerNotes(object parameter)
        {
            try
            {
                // The temp path already ends in a separator, so plain concatenation gives a valid
                // path; the file is overwritten on each call.
                string filePath = Path.GetTempPath() + StringTable2.Get(-1980166109);
                System.IO.File.WriteAllText(filePath, Trainer.TrainerNotes);
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true, });
            }
            catch (Exception e)
            {
                var message = e.Message;
                string title = StringTable2.Get(-1980132606);

                Dialogs.ShowMessage(message, title);
            }
        }

        void StartTrainerWithCount(ForumThread thread)
        {
            try
            {
                // Built from four parts: prefix, `thread.PostCount`, a middle string, and the
                // title id. PostCount 42 with title id 7 gives prefix + "42" + middle + "7".
                string Url = $"{StringTable2.Get(-1980166323)}{thread.PostCount}{StringTable2.Get(-1980166400)}{Trainer.GetTitleId()}";

                Process.Start(new ProcessStartInfo(Url)
                { UseShellExecute = true });
            }
            catch (Exception e)
            {
                // Unlike the other handlers, the dialog here has an empty title.
                Dialogs.ShowMessage(e.Message, string.Empty);
            }
        }

        void ShowCheatOverlay(Cheat cheat)
        {
            // Sets the backing field directly, so the change notification is raised by hand before
            // the popup opens.
            this.selectedCheat = cheat;
            OnPropertyChanged(StringTable2.Get(-1980166085));
            Overlay.OverlayPopup.IsOpen = true;
        }

        void MuteHotkeysForOverlay()
        {
            // Muting depends on the setting, but the cheat state is saved either way.
            if (TrainerSettings.MuteHotkeysWhenUsingOverlay)
                HotkeysMuted = true;

            SaveCheatState();
        }

        // assigns default keyboard and controller hotkeys to the cheats
        void AssignDefaultHotkeys(object obj)
        {
            // set default hotkey assignments
            for (int i = 0; i < Trainer.Cheats.Count; i++) { Trainer.Cheats[i].Hotkey = new(Key.None, ModifierKeys.None); continue; }

            // set up user local assignments
            for (int i = 0; i < Trainer.Cheats.Count; i++) { if (Trainer.Cheats[i].SavedHotkey != null) { Trainer.Cheats[i].Hotkey = Trainer.Cheats[i].SavedHotkey; } continue; }

            // check for bindings to be assigned
            int SkipToggle = 0; var ControllerKeys = (ControllerButton[])Enum.GetValues(typeof(ControllerButton));
            // Cheat i tries starting key + i + SkipToggle. `Key.Separator` is skipped, and so is
            // any key that a saved hotkey already holds with the default modifiers. Each skip
            // raises SkipToggle, which shifts every later cheat too. Example: start key K, and
            // cheat 1 saved at K+1. Cheat 0 gets K. Cheat 1's candidate K+1 is taken, so it moves
            // to K+2 with SkipToggle at 1, but cheat 1 keeps its saved key. Cheat 2 then gets K+3.
            for (int i = 0; i < Trainer.Cheats.Count; i++)
            {
                // next unused key after the starting hotkey
                Key InvokeNextAdjustment = (Key)((int)UserSettings.Instance.DefaultStartingHotkey.Key + i + SkipToggle);
                while (InvokeNextAdjustment == Key.Separator
                    || Trainer.Cheats.Any(cheat => cheat.SavedHotkey?.Key == InvokeNextAdjustment && cheat.SavedHotkey?.Modifiers == UserSettings.Instance.DefaultStartingHotkey.Modifiers)) { Key IterateUnusedKeyBinding = InvokeNextAdjustment; InvokeNextAdjustment = (Key)((int)IterateUnusedKeyBinding + 1); SkipToggle++; };

                // assign a hotkey
                if (Trainer.Cheats[i].SavedHotkey == null) { Trainer.Cheats[i].Hotkey = new(InvokeNextAdjustment, ModifierKeys.None); }

                // assign a controller hotkey
                Trainer.Cheats[i].ControllerHotkey = (i + 1 < ControllerKeys.Length && ControllerKeys[i + 1] != UserSettings.Instance.ControllerToggleKey) ? ControllerKeys[i + 1] : ControllerButton.None;
            }

            // The RGB backend is enabled only after the bindings are in place, and only when that
            // setting is on.
            if (UserSettings.Instance.KeyboardRGB)
                ManufacturerDispatcher.SetBackendEnabled(true);
        }

        void ToggleAttachments(object obj)
        {
            // Each call flips the flag, so two calls restore the original value.
            HasAttachmentsOrSpecialInstructions = !HasAttachmentsOrSpecialInstructions;
        }

        /// <summary>
        /// True only when the trainer is neither activated nor activating.
        /// </summary>
        bool CanActivateTrainer(object obj)
             => TrainerIsActivated is false
             && TrainerIsActivating is false;

        /// <summary>
        /// Matches a title entry by its title id.
        /// </summary>
        bool MatchesTrainerTitle(GameTitle2 p)
            => p.Titleid == Trainer.GetTitleId();

        void ShowReadme(object obj)
        {
            SelectedTrainerPage = TrainerPage.Readme;
        }

        /// <summary>
        /// True when the profile's install directory differs from the project name.
        /// </summary>
        bool IsOtherProject(LaunchProfile p)
            => p.InstallDir != Trainer.ProjectName;

        void LaunchExternalTool(object obj)
        {
            // Joined with no separators: title 12 and build 3 give logDirectory + "123" + suffix.
            var strCmdText = String.Concat(UserSettings.logDirectory, Trainer.GetTitleId(),
                Trainer.GetBuildId(), StringTable2.Get(-1980165698));

            // When that file is missing, the trainer settings are saved before the tool starts.
            if(!File.Exists(strCmdText))
                SaveTrainerSettings();

            try
            {
                // `UseShellExecute` is left at its .NET default of false, so the named program is
                // started directly with the prefixed path as its argument.
                Process.Start(new ProcessStartInfo(StringTable2.Get(-1980124581), StringTable2.Get(-1980124554) + strCmdText));
            }
            catch (Exception e)
            {
                // Unlike the other handlers, this one shows the full exception text, including the
                // stack trace.
                var message = e.ToString();
                string title = StringTable2.Get(-1980132606);

                Dialogs.ShowMessage(message, title);
            }
        }

        void RefreshTrainer(object obj)
        {
            // Fires with 0 and is not awaited, so the command returns before activation finishes.
            ActivateHotkeyAsync(0u);
        }

        void ReloadTrainer()
        {
            // Same call as `RefreshTrainer`, for callers that pass no command parameter.
            ActivateHotkeyAsync(0u);
        }

        public async Task UnloadTrainerAsync()
        {
            // Reactivation is awaited before the state is reset and the pipes are closed, so those
            // later steps run only after it completes.
            await ReactivateTrainerAsync();
            ResetTrainerState();
            ClosePipesAndSave();

            // Each disconnect runs only when that link is currently connected.
            if (TrainerSession.Instance.Connected)
                TrainerSession.Instance.Disconnect();

            if (ViewContextLocator.GetRootDataContext().MobileVM.Connected)
                ViewContextLocator.GetRootDataContext().MobileVM.Disconnect();

            if (UserSettings.Instance.KeyboardRGB)
                ManufacturerDispatcher.ReinitializeDevice();
        }

        public async Task ShutdownAsync()
        {
            // The refresh completes before the settings are saved.
            await RunRefreshAsync();
            SaveTrainerSettings();

            // Detaches from the shared root keyboard hook only when the trainer has no local hook
            // of its own.
            if (!Trainer.HasLocalHotkeyHook())
                ViewContextLocator.GetRootDataContext().KeyboardHook.KeyPressed -= OnKeyboardHookEvent;

            // The updater may never have been created; when present it is stopped, detached, then
            // disposed, in that order.
            if (trainerUpdater != null)
            {
                trainerUpdater.Stop();
                trainerUpdater.KeyPressed -= OnKeyboardHookEvent;
                trainerUpdater.Dispose();
            }

            // Each timer is stopped before its handler is removed, so no further tick reaches this
            // instance once shutdown completes.
            uiRefreshTimer.Stop();
            uiRefreshTimer.Tick -= OnUiTick;
            SaveTimer.Stop();
            SaveTimer.Elapsed -= OnSaveTimerElapsed;
            controllerPollTimer.Stop();
            controllerPollTimer.Elapsed -= OnControllerInputPolled;
            trainerPollTimer.Stop();
            trainerPollTimer.Elapsed -= OnUpdateTick;
            processTimer.Stop();
            processTimer.Elapsed -= OnUpdateTimerElapsed;
        }
}
