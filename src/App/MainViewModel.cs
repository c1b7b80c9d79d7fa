/*
 * The root view model: the main window's data context, which ViewContextLocator hands to the rest
 * of the program. It switches the main window's pages, opens a game's trainer list and a
 * trainer's page, and downloads trainers into the library.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace App
{
    internal sealed partial class MainViewModel : ViewModelBase
    {
        private AppPage selectedPage;

        private TrainerPageViewModel trainerView;

        public MainViewModel()
        {
            KeyboardHook.Start();
        }

        /// <summary>
        /// The program's keyboard hook, which the trainer page hears its hotkeys through.
        /// </summary>
        public KeyboardHook KeyboardHook { get; } = new KeyboardHook();

        /// <summary>
        /// The link to the companion app.
        /// </summary>
        public TrainerSession MobileVM => TrainerSession.Instance;

        /// <summary>
        /// Uploads the open trainer to the companion app and opens the channel it syncs over.
        /// </summary>
        public RelayCommand SyncMobileAppCommand => new RelayCommand(async _ => await MobileVM.SyncDataAsync(), null);

        public RelayCommand DisconnectMobileAppCommand => new RelayCommand(_ => MobileVM.Disconnect(), null);

        /// <summary>
        /// The page the main window shows; setting it shows that page anew.
        /// </summary>
        public AppPage SelectedPage
        {
            get => selectedPage;
            set
            {
                selectedPage = value;
                OnPropertyChanged();
                ShowPage(value);
            }
        }

        /// <summary>
        /// The newest message for the user that has not been read yet.
        /// </summary>
        public LauncherMessage FirstLaunchMessage { get; set; }

        /// <summary>
        /// The open trainer page, or null while none is open.
        /// </summary>
        public TrainerPageViewModel TrainerView
        {
            get => trainerView;
            set
            {
                trainerView = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Opens the trainer list of the catalogue's title with this id.
        /// </summary>
        public RelayCommand4<int> SearchForTrainerByIdCommand => new RelayCommand4<int>(titleId => OpenTrainerList(GlobalState.AllGamesList.FirstOrDefault(title => title.Titleid == titleId)), null);

        /// <summary>
        /// Opens the trainer list of the catalogue's title with this name.
        /// </summary>
        public RelayCommand4<string> SearchForTrainerByNameCommand => new RelayCommand4<string>(name => OpenTrainerList(GlobalState.AllGamesList.FirstOrDefault(title => title.Name == name)), null);

        internal void ShowPage(AppPage page)
        {
            switch (page)
            {
                case AppPage.Home:
                    FrameworkContent.Navigate<HomeView>(string.Empty).DataContext = new HomeViewModel();
                    break;
                case AppPage.Trainers:
                    FrameworkContent.Navigate<LogView>(string.Empty).DataContext = new LibraryViewModel2();
                    break;
                case AppPage.Requests:
                    FrameworkContent.Navigate<LibraryView>(string.Empty);
                    break;
            }
        }

        /// <summary>
        /// Asks the server for the title's trainers and forum threads and shows them.
        /// </summary>
        private async void OpenTrainerList(GameTitle2 title)
        {
            if (title == null)
            {
                Dialogs.ShowMessage("This game is not in the catalogue.", string.Empty);
                return;
            }
            Tuple<ResultInfo, HttpStatusCode> answer = await ImageService.GetWithStatusAsync(title.Titleid);
            ResultInfo result = answer?.Item1;
            if (answer?.Item2 != HttpStatusCode.OK || result?.Trainers == null || result.Trainers.Count == 0)
            {
                Dialogs.ShowMessage("No trainers could be found for " + title.Name + ".", string.Empty);
                return;
            }
            TrainerListViewModel list = new TrainerListViewModel(result.Trainers, result.LatestBoardPosts ?? new(), title);
            FrameworkContent.Show(new ModerationPage(list), title.Name);
        }

        /// <summary>
        /// Closes the open trainer page, and opens the trainer page for an online trainer's
        /// record, or for a trainer file, with the trainer engine attaching to the given game
        /// process (-1: the engine finds the game). The trainer counts as launched, and its game
        /// becomes the first of the recent games.
        /// </summary>
        public async void LaunchTrainer(int processId, GameInfo trainer, string trainerFile, bool isOffline)
        {
            await CloseTrainerAsync();
            TrainerEngine engine = TrainerEngine.Start(trainer, trainerFile, processId);
            Trainer model;
            GameTitle2 title = null;
            if (isOffline)
            {
                TrainerInfo file = new TrainerInfo(new FileInfo(trainerFile));
                int.TryParse(file.TrainerId, out int trainerId);
                int.TryParse(Path.GetFileNameWithoutExtension(trainerFile).Split('_').ElementAtOrDefault(1), out int titleId);
                model = new Trainer(titleId, 0, trainerId, file.TrainerId, file.DisplayName, file.DisplayName, string.Empty, engine.HasLocalHotkeyHook);
            }
            else
            {
                title = GlobalState.AllGamesList.FirstOrDefault(game => game.Titleid == trainer.TitleID);
                model = new Trainer(trainer.TitleID, title?.SteamID ?? 0, trainer.ID, trainer.GameVersion, trainer.Title, trainer.Title, trainer.Instructions, engine.HasLocalHotkeyHook);
            }
            foreach (string cheat in engine.CheatNames)
            {
                model.Cheats.Add(new Cheat(cheat));
            }
            TrainerView = new TrainerPageViewModel(model, engine);
            UsageData.Instance.TrainersLaunched++;
            if (title != null && !UserSettings.Instance.RecentGames.Any(game => game.GameId == title.Titleid))
            {
                UserSettings.Instance.RecentGames.Insert(0, new GameInfo2(title.Titleid, Array.Empty<string>(), title.Name));
            }
            FrameworkContent.Show(new AboutPage(TrainerView), model.GameTitle);
        }

        /// <summary>
        /// Closes the open trainer page and shows the library.
        /// </summary>
        public RelayCommand CloseTrainerCommand => new RelayCommand(async _ =>
        {
            await CloseTrainerAsync();
            SelectedPage = AppPage.Trainers;
        }, null);

        /// <summary>
        /// Unloads the open trainer and shuts its page down.
        /// </summary>
        internal async Task CloseTrainerAsync()
        {
            TrainerPageViewModel trainer = TrainerView;
            if (trainer == null)
            {
                return;
            }
            TrainerView = null;
            await trainer.UnloadTrainerAsync();
            await trainer.ShutdownAsync();
        }

        /// <summary>
        /// Opens the trainer page for a trainer file of the library.
        /// </summary>
        public void RunOfflineTrainer(string path)
        {
            LaunchTrainer(-1, null, path, true);
        }

        /// <summary>
        /// Downloads an online trainer into the first trainer folder as an offline trainer file,
        /// named by the trainer's id, and notes the game's name for it.
        /// </summary>
        public async void DownloadTrainerFromDb(string title, int trainerId, int titleId, string trainerName)
        {
            string folder = UserSettings.Instance.StandaloneTrainerDirectories.FirstOrDefault();
            if (folder == null)
            {
                Dialogs.ShowMessage("Add a trainer folder in the settings first.", string.Empty);
                return;
            }
            byte[] file = await ImageService.GetBytesAsync(TrainerDownloadUrl + trainerId);
            if (file == null)
            {
                Dialogs.ShowMessage("The trainer for " + title + " could not be downloaded.", string.Empty);
                return;
            }
            UserSettings.Instance.OfflineTrainersIndex[trainerId.ToString()] = trainerName ?? title;
            await File.WriteAllBytesAsync(Path.Combine(folder, trainerId + "_" + titleId + ".offline"), file);
            UserSettings.Save();
        }

        /// <summary>
        /// Where the server hands out a trainer's file, by the trainer's id.
        /// </summary>
        internal const string TrainerDownloadUrl = "https://trainers.example/trainer_download/";
    }
}
