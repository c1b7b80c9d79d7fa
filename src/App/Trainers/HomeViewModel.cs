/*
 * Backs the home screen. The constructor fills the updates list with five placeholders and starts
 * a load without waiting for it. The load waits for the main page, shows the loading panel and
 * fetches one dashboard response. It spreads that response over the statistics, top games,
 * updates, downloads, cover image and messages. When offline, the fetch is skipped. Afterwards the
 * content panel is shown again and a one-time welcome dialog may appear. The commands hand work to
 * the main view model or open external targets.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using bbo;

namespace App.Trainers;

public sealed class HomeViewModel : ViewModelBase
{
    private readonly ObservableCollection<TopGame> topFiveGames = new();
    private readonly ObservableCollection<DownloadItem> topDownloads = new();
    private readonly ObservableCollection<RecentGame> latestUpdatedGames = new();
    private ImageList? coverImage;
    private double requestedTrainersPercentage;
    private double boostedTrainersPercentage;
    private double fundedRequestsPercentage;
    private bool isOffline;

    public HomeViewModel()
    {
        // Five empty placeholders give the updates list a fixed length. The load later pushes each
        // real entry in at the front and drops one entry from the end.
        LatestUpdatedGames.Add(new RecentGame());
        LatestUpdatedGames.Add(new RecentGame());
        LatestUpdatedGames.Add(new RecentGame());
        LatestUpdatedGames.Add(new RecentGame());
        LatestUpdatedGames.Add(new RecentGame());
        // This call is not awaited, so the constructor returns at the load's first await.
        LoadDashboard();
    }

    public ObservableCollection<TopGame> TopFiveGames => topFiveGames;

    public ObservableCollection<DownloadItem> TopDownloads => topDownloads;

    public ObservableCollection<RecentGame> LatestUpdatedGames => latestUpdatedGames;

    /// <summary>
    /// Like the other private setters, this one only stores the field, so the load raises the
    /// change notification itself.
    /// </summary>
    public ImageList? CoverImage
    {
        get => coverImage;
        private set => coverImage = value;
    }

    public double RequestedTrainersPercentage
    {
        get => requestedTrainersPercentage;
        private set => requestedTrainersPercentage = value;
    }

    public double BoostedTrainersPercentage
    {
        get => boostedTrainersPercentage;
        private set => boostedTrainersPercentage = value;
    }

    public double FundedRequestsPercentage
    {
        get => fundedRequestsPercentage;
        private set => fundedRequestsPercentage = value;
    }

    public bool IsOffline
    {
        get => isOffline;
        private set => isOffline = value;
    }

    private async void LoadDashboard()
    {
        // Polls every 100 ms until the main page and both of its panels exist, because this view
        // model can be built before them.
        while (AppShell.CurrentMainPage?.ContentPanel == null || AppShell.CurrentMainPage?.LoadingPanel == null)
        {
            await Task.Delay(100);
        }

        AppShell.CurrentMainPage.ContentPanel.Visibility = Visibility.Hidden;
        AppShell.CurrentMainPage.LoadingPanel.Visibility = Visibility.Visible;

        // When offline, only IsOffline is set and the lists keep their constructor state.
        if (DeviceInfo.IsOffline())
        {
            IsOffline = true;
        }
        else
        {
            await AppContext.RunOneTimeSetupAsync();

            // Req Boost Funded
            var mbr = await (Task<DashboardResponse>)ApiClient.GetInstance().SendRequest(ApiClient.GetEndpoint(), "?=-r%Ufpl'", null);

            // Statistics are applied only when exactly one record arrives; otherwise the three
            // percentages stay at 0.
            if (mbr?.Statistics != null && mbr.Statistics.Count == 1)
            {
                RequestedTrainersPercentage = mbr.Statistics[0].RequestedPercentage;
                BoostedTrainersPercentage = mbr.Statistics[0].BoostedPercentage;
                FundedRequestsPercentage = mbr.Statistics[0].FundedPercentage;

                RaisePropertyChanged(nameof(RequestedTrainersPercentage));
                RaisePropertyChanged(nameof(BoostedTrainersPercentage));
                RaisePropertyChanged(nameof(FundedRequestsPercentage));
            }
            
            if (mbr?.TopGames != null)
            {
                // Up to three recent trainers go first, and each is marked as recently tested.
                if (mbr.RecentTrainers?.Count > 0)
                {
                    for (var i = 0; i < Math.Min(3, mbr.RecentTrainers.Count); i++)
                    {
                        mbr.RecentTrainers[i].SetRecentlyTested(true);
                        TopFiveGames.Add(mbr.RecentTrainers[i]);
                    }
                }

                // Top games fill the list up to three entries. With one recent trainer, remaining
                // is 2, so TopGames[0] and TopGames[1] are added; with three or more recent
                // trainers, none are added.
                var remaining = TopFiveGames.Count < 3 ? 3 - TopFiveGames.Count : 0;
                for (var i = 0; i < remaining && i < mbr.TopGames.Count; i++)
                {
                    TopFiveGames.Add(mbr.TopGames[i]);
                }
            }

            if (mbr?.LatestUpdates != null)
            {
                // Each update is inserted at index 0 and the last entry is removed, so the list
                // stays at five items. The reverse call sets the order in which the updates reach
                // the front.
                mbr.LatestUpdates.Reverse();
                foreach (var t in mbr.LatestUpdates)
                {
                    LatestUpdatedGames.Insert(0, t);
                    LatestUpdatedGames.RemoveAt(LatestUpdatedGames.Count - 1);
                }
            }

            if (mbr?.TopDownloads != null)
            {
                for (var i = 0; i < mbr.TopDownloads.Count; i++)
                {
                    var item = mbr.TopDownloads[i];
                    // Position is a 1-based rank, so the first download gets 1.
                    item.Position = i + 1;
                    TopDownloads.Add(item);
                }
            }

            // Only the first cover image is used.
            if (mbr?.CoverImage != null && mbr.CoverImage.Count > 0)
            {
                CoverImage = mbr.CoverImage[0];
                RaisePropertyChanged(nameof(CoverImage));
            }
            
            // Messages
            if (mbr?.Messages?.Count > 0 && mbr.Messages[0].Id != UserSessionHost.UserSession.LastReadMessage)
            {
                // Only the first message is compared with the last read id. A different id stores
                // the message on the main view model, marks it unread and shows an info box.
                AppShell.GetMainViewModel().LatestMessage = mbr.Messages[0];
                UserSessionHost.UserSession.HasUnreadMessage = true;
                MessageBoxHelper.ShowInfo(ResourceLookup.GetString(1410792712), string.Empty);
            }
        }

        // This runs on both the offline and online paths and brings back the content panel.
        AppShell.CurrentMainPage.LoadingPanel.Visibility = Visibility.Hidden;
        AppShell.CurrentMainPage.ContentPanel.Visibility = Visibility.Visible;
        
        await Task.Delay(500); // delay for smooth transition
        
        // The welcome is shown only once, because the flag is cleared right after the dialog call.
        // The short variant removes one looked-up substring from the same text.
        if (UserSessionHost.UserSession.IsNewUser)
        {
            Dialogs2.Show(AppContext.GetInstance().UseShortWelcome() ? ResourceLookup.GetString(1410792741).Replace(ResourceLookup.GetString(1410791854), string.Empty) : ResourceLookup.GetString(1410792741), DialogButtons.Ok, null);
            UserSessionHost.UserSession.IsNewUser = false;
        }
    }
    
    /// <summary>
    /// Each read of these command properties builds a new command instance. This one passes its
    /// string parameter on to the main view model's search command.
    /// </summary>
    public ParameterCommand<string> OpenRecentTrainerListCommand => new(_ => AppShell.GetMainViewModel().SearchForTrainerByNameCommand.Execute(_), null);

    /// <summary>
    /// Ignores its parameter and switches the main page to the Trainers section.
    /// </summary>
    public ParameterCommand<string> OpenLatestTrainerUpdatesCommand => new(_ => { AppShell.GetMainViewModel().SelectedPage = NavigationPage.Trainers; }, null);
    
    public ParameterlessCommand ViewAllTrainerUpdatesCommand => new(_ =>
    {
        try
        {
            // Shell execution passes the looked-up target to the system's default handler. Any
            // failure to start it is shown as an error message.
            Process.Start(new ProcessStartInfo{FileName = ResourceLookup.GetString(1410785869), UseShellExecute = true});
        }
        catch (Exception e)
        {
            MessageBoxHelper.ShowError(e.Message, string.Empty);
        }
    }, null);
    
    public ParameterlessCommand DownloadCosmosCommand => new(_ =>
    {
        try
        {
            // Follows the same pattern as the command above, with a different looked-up target.
            Process.Start(new ProcessStartInfo{FileName = ResourceLookup.GetString(1410785896), UseShellExecute = true});
        }
        catch (Exception e)
        {
            MessageBoxHelper.ShowError(e.Message, string.Empty);
        }
    }, null);
}
