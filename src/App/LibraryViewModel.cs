/*
 * Backs a library screen with two filtered, sorted views, one over game requests and one over a
 * trainer queue. LoadQueuesAsync fills both from session calls, once at construction and again
 * after a successful boost. Each view is a CollectionViewSource whose Filter handler reads the
 * current search words and filter index. A new filter index refreshes its view at once, while
 * typed search text applies only when the matching search command calls Refresh. Sort indexes
 * replace the view's single SortDescription inside DeferRefresh. The boost command asks for
 * confirmation, calls the session and turns the returned HTTP status into a message.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;

namespace App
{
  public sealed class LibraryViewModel : NotifyingBase
  {
    /// <summary>
    /// Read only by IsCosmosVideoPlaying, so it must be assigned before that property is set to
    /// true, or the setter throws a NullReferenceException.
    /// </summary>
    internal LibraryView view;

    private readonly CollectionViewSource requestsSource;
    private readonly CollectionViewSource trainerQueueSource;

    private ObservableCollection<FundingGame> requests = new();
    private ObservableCollection<TrainerEntry4> trainerQueue = new();

    /// <summary>
    /// Null until the matching search text is first set. The filters test the text for emptiness
    /// before reading these arrays, so they are never read while null.
    /// </summary>
    private string[] searchWords;
    private string[] trainerQueueSearchWords;

    private string searchText = string.Empty;
    private string searchTrainerQueueText = string.Empty;

    /// <summary>
    /// Zero, or any value without a case in the filters, means no filter; the setters below refresh
    /// the view on change.
    /// </summary>
    private int filterByDistribution;
    private int filterTrainerQueueIndex;
    private int sortByIndex;
    private int sortTrainerQueueByIndex;
    private bool isCosmosVideoPlaying;

    public LibraryViewModel()
    {
      requestsSource = new CollectionViewSource
      {
        Source = Requests
      };
      // Starts newest first, matching SortByIndex 0, the field's default value.
      RequestsSource().SortDescriptions.Add(new SortDescription(nameof(FundingGame.Date), ListSortDirection.Descending));
      RequestsSource().Filter += FilterRequests;

      trainerQueueSource = new CollectionViewSource
      {
        Source = TrainerQueue
      };
      TrainerQueueSource().SortDescriptions.Add(new SortDescription(nameof(TrainerEntry4.Status), ListSortDirection.Ascending));
      TrainerQueueSource().Filter += FilterTrainerQueue;

      // Not awaited, so the constructor returns before any data arrives and the collections fill
      // in later.
      LoadQueuesAsync();
    }

    private CollectionViewSource RequestsSource() => requestsSource;
    public ICollectionView RequestsView => RequestsSource().View;
    private CollectionViewSource TrainerQueueSource() => trainerQueueSource;
    public ICollectionView TrainerQueueView => TrainerQueueSource().View;
    public ObservableCollection<FundingGame> Requests
    {
      get => requests;
      private set => requests = value;
    }
    public ObservableCollection<TrainerEntry4> TrainerQueue
    {
      get => trainerQueue;
      private set => trainerQueue = value;
    }
    /// <summary>
    /// After this the sources no longer call back into this object, and on the next refresh both
    /// views show every item.
    /// </summary>
    internal void DetachFilters()
    {
      RequestsSource().Filter -= FilterRequests;
      TrainerQueueSource().Filter -= FilterTrainerQueue;
    }
    public string SearchText
    {
      get => searchText;
      set
      {
        if (value == searchText) return;
        searchText = value;
        // With both split options, "  dark   souls " gives ["dark", "souls"], and text of only
        // spaces gives an empty array, which the filter treats as no constraint. The view is not
        // refreshed here; StartSearchCommand does that.
        searchWords = value.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        OnPropertyChanged(nameof(SearchText));
      }
    }

    public string SearchTrainerQueueText
    {
      get => searchTrainerQueueText;
      set
      {
        if (value == searchTrainerQueueText) return;
        searchTrainerQueueText = value;
        trainerQueueSearchWords = value.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        OnPropertyChanged(nameof(SearchTrainerQueueText));
      }
    }

    /// <summary>
    /// Every search word must appear in Name, ignoring case, before the store filter is checked.
    /// For example, "dark sou" accepts "Dark Souls III" but rejects "Dark Forest".
    /// </summary>
    private void FilterRequests(object sender, FilterEventArgs args)
    {
      FundingGame request = (FundingGame)args.Item;

      if (!string.IsNullOrEmpty(SearchText))
      {
        foreach (string word in searchWords)
        {
          if (!request.Name.Contains(word, StringComparison.OrdinalIgnoreCase))
          {
            args.Accepted = false;
            return;
          }
        }
      }

      // Each index from 1 to 11 checks one store flag on the request, and index 10 accepts either
      // of two flags. Any other index, including 0, accepts everything that passed the search.
      switch (FilterByDistribution)
      {
        case 1:
          args.Accepted = request.IsBethesda;
          break;
        case 2:
          args.Accepted = request.IsCHChoice;
          break;
        case 3:
          args.Accepted = request.IsEaPlay;
          break;
        case 4:
          args.Accepted = request.IsEpic;
          break;
        case 5:
          args.Accepted = request.IsGamePass;
          break;
        case 6:
          args.Accepted = request.IsGog;
          break;
        case 7:
          args.Accepted = request.IsRetail;
          break;
        case 8:
          args.Accepted = request.IsRockstarLauncher;
          break;
        case 9:
          args.Accepted = request.IsSteam;
          break;
        case 10:
          args.Accepted = request.IsUbisoft || request.IsUbisoftPlus;
          break;
        case 11:
          args.Accepted = request.IsWindowsStore;
          break;
        default:
          args.Accepted = true;
          break;
      }
    }

    /// <summary>
    /// Applies the same all-words rule to the entry's Name, then filters on boost state or status.
    /// </summary>
    private void FilterTrainerQueue(object sender, FilterEventArgs args)
    {
      TrainerEntry4 item = (TrainerEntry4)args.Item;

      if (!string.IsNullOrEmpty(SearchTrainerQueueText))
      {
        foreach (string text in trainerQueueSearchWords)
        {
          if (!item.Name.Contains(text, StringComparison.OrdinalIgnoreCase))
          {
            args.Accepted = false;
            return;
          }
        }
      }

      switch (FilterTrainerQueueIndex)
      {
        case 1:
          args.Accepted = item.IsBoosted;
          break;
        case 2:
          args.Accepted = !item.IsBoosted;
          break;
        case 3:
          // Cases 3 and 4 match only when Status equals the resource string exactly, because this
          // is plain string equality.
          args.Accepted = item.Status == StringResources.Get(-1980167211);
          break;
        case 4:
          args.Accepted = item.Status == StringResources.Get(-1980167201);
          break;
        default:
          args.Accepted = true;
          break;
      }
    }

    public int FilterByDistribution
    {
      get => filterByDistribution;
      set
      {
        if (value == filterByDistribution) return;
        filterByDistribution = value;
        // The refresh comes before the notification, so controls bound to the index see the view
        // already filtered.
        RequestsView.Refresh();
        OnPropertyChanged(nameof(FilterByDistribution));
      }
    }

    public int FilterTrainerQueueIndex
    {
      get => filterTrainerQueueIndex;
      set
      {
        if (value == filterTrainerQueueIndex) return;
        filterTrainerQueueIndex = value;
        TrainerQueueView.Refresh();
        OnPropertyChanged(nameof(FilterTrainerQueueIndex));
      }
    }

    public int SortByIndex
    {
      get => sortByIndex;
      set
      {
        if (value == sortByIndex)
        {
          return;
        }
        sortByIndex = value;
        // Each case clears and adds inside DeferRefresh, so the view re-sorts once instead of
        // twice. A value outside 0–5 is still stored and notified, but the current sort stays in
        // place.
        switch (value)
        {
          case 0:
            using (RequestsSource().DeferRefresh())
            {
              RequestsSource().SortDescriptions.Clear();
              RequestsSource().SortDescriptions.Add(new SortDescription(nameof(FundingGame.Date), ListSortDirection.Descending));
            }
            break;
          case 1:
            using (RequestsSource().DeferRefresh())
            {
              RequestsSource().SortDescriptions.Clear();
              RequestsSource().SortDescriptions.Add(new SortDescription(nameof(FundingGame.Date), ListSortDirection.Ascending));
            }
            break;
          case 2:
            using (RequestsSource().DeferRefresh())
            {
              RequestsSource().SortDescriptions.Clear();
              RequestsSource().SortDescriptions.Add(new SortDescription(nameof(FundingGame.Name), ListSortDirection.Descending));
            }
            break;
          case 3:
            using (RequestsSource().DeferRefresh())
            {
              RequestsSource().SortDescriptions.Clear();
              RequestsSource().SortDescriptions.Add(new SortDescription(nameof(FundingGame.Name), ListSortDirection.Ascending));
            }
            break;
          case 4:
            using (RequestsSource().DeferRefresh())
            {
              RequestsSource().SortDescriptions.Clear();
              RequestsSource().SortDescriptions.Add(new SortDescription(nameof(TrainerEntry4.Status), ListSortDirection.Ascending));
            }
            break;
          case 5:
            using (RequestsSource().DeferRefresh())
            {
              RequestsSource().SortDescriptions.Clear();
              RequestsSource().SortDescriptions.Add(new SortDescription(nameof(TrainerEntry4.Status), ListSortDirection.Descending));
            }
            break;
        }
        OnPropertyChanged(nameof(SortByIndex));
      }
    }

    public int SortTrainerQueueByIndex
    {
      get => sortTrainerQueueByIndex;
      set
      {
        if (value == sortTrainerQueueByIndex)
        {
          return;
        }
        sortTrainerQueueByIndex = value;
        // Only 0 and 1 change the sort. Other values are stored but leave the existing order
        // unchanged.
        switch (value)
        {
          case 0:
            using (TrainerQueueSource().DeferRefresh())
            {
              TrainerQueueSource().SortDescriptions.Clear();
              TrainerQueueSource().SortDescriptions.Add(new SortDescription(nameof(TrainerEntry4.Status), ListSortDirection.Ascending));
            }
            break;
          case 1:
            using (TrainerQueueSource().DeferRefresh())
            {
              TrainerQueueSource().SortDescriptions.Clear();
              TrainerQueueSource().SortDescriptions.Add(new SortDescription(nameof(TrainerEntry4.Status), ListSortDirection.Descending));
            }
            break;
        }
        OnPropertyChanged(nameof(SortTrainerQueueByIndex));
      }
    }

    /// <summary>
    /// Each getter builds a new command. The two search commands apply the latest search words by
    /// re-running the filter over the view.
    /// </summary>
    public RelayCommand StartSearchCommand => new(_ => RequestsSource().View.Refresh(), null);
    public RelayCommand StartTrainerQueueSearchCommand => new(_ => TrainerQueueSource().View.Refresh(), null);
    public RelayCommand NewGameRequestCommand => new(_ => FrameworkContent.Navigate<SettingsPage>(string.Empty), null);
    /// <summary>
    /// Opens the page through shell execution, so the system's default handler starts. A failure to
    /// start is shown as a message instead of propagating.
    /// </summary>
    public RelayCommand DownloadCosmosCommand => new(_ =>
    {
      try
      {
        _ = Process.Start(new ProcessStartInfo("https://vendor.example/plugins/requestpatrol/rphelper") { UseShellExecute = true });
      }
      catch (Exception exception)
      {
        Dialogs.ShowMessage(exception.Message, string.Empty);
      }
    }, null);
    public RelayCommand4<TrainerEntry4> BoostTrainerCommand => new(BoostTrainer, null);

    /// <summary>
    /// A null entry is ignored. Only a Yes answer to the confirmation reaches the session call.
    /// </summary>
    private async void BoostTrainer(TrainerEntry4 request)
    {
      if (request != null)
      {
        if (await DialogService2.ConfirmAsync($"Do you want to boost {request.Name} to the #1 spot in the trainer queue? Boost amount is {request.BoostRC} RC total.", ConfirmChoice.Cancel | ConfirmChoice.Yes, null) == ConfirmChoice.Yes)
        {
          // The session's Invoke returns an object that is cast to a task of HttpStatusCode. The
          // entry's Titleidref is the only argument.
          HttpStatusCode statusCode = await (Task<HttpStatusCode>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetContext(), "7Roj4Va<X7", new object[] { request.Titleidref });
          // 402 means too few coins, 401 an authentication failure, 306 (Unused) that boosting is
          // off for this entry, and 200 success. Any other code is reported with its value.
          switch (statusCode)
          {
            case HttpStatusCode.PaymentRequired:
              Dialogs.ShowMessage("Not enough Resurrection Coins to boost " + request.Name, string.Empty);
              break;
            case HttpStatusCode.Unauthorized:
              Dialogs.ShowMessage("Authentication error: Can't access Resurrection Coins for " + request.Name + " boost. Try logging out and back into the Request Patrol!", string.Empty);
              break;
            case HttpStatusCode.Unused:
              Dialogs.ShowMessage("Error: Boosting is not enabled for " + request.Name, string.Empty);
              break;
            case HttpStatusCode.OK:
              // The reload is not awaited, so the success dialog can appear before the queue shows
              // the new order.
              LoadQueuesAsync();
              Dialogs.ShowSuccess("Boosted " + request.Name, string.Empty);
              break;
            default:
              {
                Dialogs.ShowMessage($"Authentication error: Can't access Resurrection Coins for {request.Name} boost. Unexpected HTTP Status Code during Request Patrol Boost: {statusCode}", string.Empty);
                break;
              }
          }
        }
      }
    }

    internal async void LoadQueuesAsync()
    {
      // A null or empty response shows an error and returns before either collection is touched.
      // The old requests stay on screen and the trainer queue is not fetched at all.
      RecordDetail response = await (Task<RecordDetail>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetContext(), "7Rok%d6^)a", null);
      if (response == null || response.Requests.Count == 0)
      {
        Dialogs.ShowMessage("Patrol Error: Boost Wallet Request List Unreachable.", string.Empty);
        return;
      }
      // Clear runs outside the deferral and refreshes once. The adds inside DeferRefresh produce a
      // single re-filter and re-sort when the block ends.
      Requests.Clear();
      using (RequestsSource().DeferRefresh())
      {
        foreach (FundingGame request in response.Requests)
        {
          Requests.Add(request);
        }
      }
      // The result is a tuple of the queue data and a status code. The queue is cleared before the
      // status is checked, so a failed fetch leaves it empty.
      var request2 = await (Task<(RecordInfo, HttpStatusCode)>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetContext(), "7Roj_KL.pi", null);
      RecordInfo queue = request2.Item1;
      HttpStatusCode utilityStatusCode = request2.Item2;
      TrainerQueue.Clear();
      if (utilityStatusCode != HttpStatusCode.OK)
      {
        Dialogs.ShowMessage("Couldn't grab the trainer queue from the Request Patrol", "It's likely that the Request Patrol is temporarily offline for maintenance. Please check back soon.");
        return;
      }
      if (queue != null)
      {
        using (TrainerQueueSource().DeferRefresh())
        {
          // Boosted entries are added first and marked IsBoosted, which filter cases 1 and 2 rely
          // on. Eligible entries keep whatever IsBoosted value they arrive with.
          foreach (TrainerEntry4 item2 in queue.Boosted)
          {
            item2.IsBoosted = true;
            TrainerQueue.Add(item2);
          }
          foreach (TrainerEntry4 item in queue.EligibleForBoost)
          {
            TrainerQueue.Add(item);
          }
        }
      }
    }

    public bool IsCosmosVideoPlaying
    {
      get => isCosmosVideoPlaying;
      set
      {
        if (value == isCosmosVideoPlaying)
        {
          return;
        }
        // Setting true collapses the poster image. Setting false leaves its visibility as it is,
        // so the poster stays hidden once a video has played.
        if (value)
        {
          view.posterImage.Visibility = Visibility.Collapsed;
        }
        isCosmosVideoPlaying = value;
        OnPropertyChanged(nameof(IsCosmosVideoPlaying));
      }
    }
  }
}
