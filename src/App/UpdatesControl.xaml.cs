/*
 * Feeds the home screen. The constructor seeds five placeholder entries and starts a load that is
 * not awaited. That load polls every 100 ms until the root view's two areas exist and shows the
 * retry area. It then either marks the model offline or requests home data once and copies the
 * result into the bound collections and properties. Afterwards the background area returns and,
 * half a second later, new users get a one-time welcome dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace App;

public sealed class HomeViewModel : ViewModelBase
{
    public HomeViewModel()
    {
        // Five placeholders give the recent-updates list a fixed length. The load later inserts
        // each real entry at the front and drops the last item, so the count stays at five.
        LatestUpdatedGames.Add(new GameInfo());
        LatestUpdatedGames.Add(new GameInfo());
        LatestUpdatedGames.Add(new GameInfo());
        LatestUpdatedGames.Add(new GameInfo());
        LatestUpdatedGames.Add(new GameInfo());


        // This call is not awaited, so the constructor returns at once and the rest of the load
        // runs on later continuations.
        ConnectToServer();

    }

    public ObservableCollection<CoverArt> TopFiveGames
    {
        get => _topFiveGames;
    }

    private readonly ObservableCollection<CoverArt> _topFiveGames = new();


    public ObservableCollection<GameTitle2> TopDownloads
    {
        get => _topDownloads;
    }

    private readonly ObservableCollection<GameTitle2> _topDownloads = new();


    public ObservableCollection<GameInfo> LatestUpdatedGames
    {
        get => _latestUpdatedGames;
    }

    private readonly ObservableCollection<GameInfo> _latestUpdatedGames = new();
    
    public TitleImage CoverImage { get; private set; }

    public double RequestedTrainersPercentage { get; private set; }
    public double BoostedTrainersPercentage { get; private set; }
    public double FundedRequestsPercentage { get; private set; }

    public bool IsOffline { get; private set; }

    private async void ConnectToServer()
    {
        //Wait until the main window's areas have been created
        while (ViewContextLocator.RootView?.BackgroundArea == null || ViewContextLocator.RootView?.RetryArea == null)
            await Task.Delay(100);

        // The retry area stays visible while the offline check and server work run; both areas are
        // swapped back once that work finishes.
        ViewContextLocator.RootView.BackgroundArea.Visibility = Visibility.Collapsed;
        ViewContextLocator.RootView.RetryArea.Visibility = Visibility.Visible;

        //Check if the client is online first and if it's not online there is no point is trying to check the connection
        if (ConnectionMonitor.Instance.IsOffline())
        {
            IsOffline = true;
            OnPropertyChanged(nameof(IsOffline));
            Log("Offline");
        }
        else
        {
            // This call is not awaited either, so the catalog load runs alongside the home-data
            // request below.
            LoadGames();

            var serverResult =
                await (Task<HomeDataResponse>)SessionHost.GetSharedInstance().RequestAsync(SessionHost.GetEndpoint(), "7Rok>K0hgh", null);
            // The stats are read only when exactly one trainers entry comes back; zero or several
            // entries leave the three percentages at their defaults.
            if (serverResult is {Trainers: {Count: 1}})
            {
                //Trainers page data
                RequestedTrainersPercentage = serverResult.Trainers[0].Requested;
                BoostedTrainersPercentage = serverResult.Trainers[0].Boosted;
                FundedRequestsPercentage = serverResult.Trainers[0].Funded;
                OnPropertyChanged(nameof(RequestedTrainersPercentage));
                OnPropertyChanged(nameof(BoostedTrainersPercentage));
                OnPropertyChanged(nameof(FundedRequestsPercentage));

                Log("Connected");
                Log("TrainersCount");
                Log("BoostedCount");
                Log("FundedCount");
            }
            if (serverResult?.TopGames is not null)
            {
                if (serverResult.TopSixGames?.Count > 0)
                {
                    // At most three flagged entries from TopSixGames go in first; for example,
                    // with five entries, indices 0 to 2 are flagged and added.
                    var topSixCount = serverResult.TopSixGames.Count > 3 ? 3 : serverResult.TopSixGames.Count;
                    for (var i = 0; i < topSixCount; i++)
                    {
                        serverResult.TopSixGames[i].SetFlagged(true);
                        TopFiveGames.Add(serverResult.TopSixGames[i]);
                    }
                }

                // This tops the list up to three from TopGames; with one flagged game, gamesToAdd
                // is 2 and TopGames[0] and TopGames[1] are appended after it.
                var gamesToAdd = TopFiveGames.Count < 3 ? 3 - TopFiveGames.Count : 0;
                for (var i = 0; i < gamesToAdd && i < serverResult.TopGames.Count; i++)
                    TopFiveGames.Add(serverResult.TopGames[i]);
            }

            //Latest updated games
            if (serverResult?.LatestUpdatedGames is not null)
            {
                serverResult.LatestUpdatedGames.Reverse();
                foreach (var gamesModel in serverResult.LatestUpdatedGames)
                {
                    // Each insert at index 0 is paired with removing the last item, so real
                    // entries push placeholders out one at a time and the list never grows past
                    // five.
                    LatestUpdatedGames.Insert(0, gamesModel);
                    LatestUpdatedGames.RemoveAt(LatestUpdatedGames.Count - 1);
                }
            }
            
            //Top cosmos downloads
            if (serverResult?.TopDownloads is not null)
                for (var i = 0; i < serverResult.TopDownloads.Count; i++)
                {
                    var clientDownloadsModel = serverResult.TopDownloads[i];
                    // Positions are one-based and follow the server's order, so the first entry
                    // gets 1.
                    clientDownloadsModel.Position = i + 1;
                    TopDownloads.Add(clientDownloadsModel);
                }


            //Cover image
            if (serverResult?.CoverImage is not null && serverResult.CoverImage.Count > 0) { 
                // Only the first cover image is kept; any others are ignored.
                CoverImage = serverResult.CoverImage[0];
                OnPropertyChanged(nameof(CoverImage));
                Log("CoverImageGrabbed");
            }
            
            //Check for unread messages
            if (serverResult?.FirstLaunchMessages?.Count > 0 && 
                serverResult.FirstLaunchMessages[0].Id != UserSettings.Instance.LastReadMessage)
            {
                // Only the first message is compared with the last-read id in settings; a match
                // means it was already seen, so no notice is raised.
                ViewContextLocator.GetRootDataContext().FirstLaunchMessage = serverResult.FirstLaunchMessages[0];
                UserSettings.Instance.HasUnreadMessage = true;
                Dialogs.Notify("HasUnreadMessage", string.Empty);
            }
        }

        ViewContextLocator.RootView.RetryArea.Visibility = Visibility.Collapsed;
        ViewContextLocator.RootView.BackgroundArea.Visibility = Visibility.Visible;
        // This half-second pause follows the background area's return and comes before the
        // new-user check.
        await Task.Delay(500);
        
        if(!UserSettings.Instance.IsNewUser)
            return;
        // Entitled sessions get the welcome text with the username placeholder replaced by an
        // empty string; other sessions get the text unchanged.
        DialogService2.Show(ImageService.GetSession().IsEntitled() ? Messages.NewUser1.Replace("{USERNAME}", string.Empty) : Messages.NewUser1, ConfirmChoice.Ok, null);
        // The flag is cleared after the dialog call, so the welcome appears only while the setting
        // is still true.
        UserSettings.Instance.IsNewUser = false;
    }


    /// <summary>
    /// Writes a step of the home page's load to the program's log.
    /// </summary>
    private static void Log(string message)
    {
        GlobalState.WriteLog(message);
    }

    private async void LoadGames()
    {
        await GlobalState.LoadAllGamesAsync();
    }

    public RelayCommand4<int> OpenRecentTrainerListCommand
    {
        get
        {
            // Each get builds a new command object, which passes the id on to the root context's
            // search command.
            return new RelayCommand4<int>(s =>
            {
                ViewContextLocator.GetRootDataContext().SearchForTrainerByIdCommand.Execute(s);
            }, null);
        }
    }

    public RelayCommand4<string> OpenLatestTrainerUpdatesCommand
    {
        get
        {
            return new RelayCommand4<string>(s =>
            {
                // The string argument is ignored; every invocation switches to the trainers page.
                ViewContextLocator.GetRootDataContext().SelectedPage = AppPage.Trainers;
            }, null);
        }
    }

    public RelayCommand ViewAllTrainerUpdatesCommand
    {
        get
        {
            return new RelayCommand(s =>
            {
                try
                {
                    // UseShellExecute lets the shell open the link in its default handler; a
                    // failed start is shown in a message dialog instead of propagating.
                    Process.Start(new ProcessStartInfo(Scripts.Links.TrainerUpdates) {UseShellExecute = true});
                }
                catch (Exception e)
                {
                    Dialogs.ShowMessage(e.Message, string.Empty);
                }
            }, null);
        }
    }

    /// <summary>
    /// Opens the download page for Cosmos
    /// </summary>
    public RelayCommand DownloadCosmosCommand
    {
        get
        {
            return new RelayCommand(s =>
            {
                try
                {
                    // This follows the same pattern as the updates link but opens the release
                    // link.
                    Process.Start(new ProcessStartInfo(Scripts.Links.ReleaseFn) {UseShellExecute = true});
                }
                catch (Exception e)
                {
                    Dialogs.ShowMessage(e.Message, string.Empty);
                }
            }, null);
        }
    }
}
