/*
 * Builds six filtered, sorted views over the game catalogue for the library screen: all games,
 * recent games, offline trainers, tracked, purchased and installed. Each view is a
 * CollectionViewSource whose Filter handler reads the shared searchTerms and platformFilter state,
 * so one search box and one set of store toggles drive every list. Store toggles refilter at once
 * through StartSearchCommand, while new search text only takes effect when that command runs.
 * SortByIndex rewrites the sort descriptions of the views together. DetachFilters must be called
 * when the screen is discarded to remove every handler the constructor added. Trainer launches go
 * either to the root view model or to a new process, and failures are logged and shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;

namespace App
{
    internal sealed partial class LibraryViewModel2 : ViewModelBase
    {
        /// <summary>
        /// The all, tracked and purchased sources wrap the same GlobalState.AllGamesList and differ
        /// only in the filter handler the constructor attaches, so each has its own independent
        /// view over one list.
        /// </summary>
        private readonly CollectionViewSource allGamesSource;

        private readonly CollectionViewSource recentGamesSource;

        private readonly CollectionViewSource offlineSource;

        private readonly CollectionViewSource trackedSource;

        private readonly CollectionViewSource purchasedSource;

        /// <summary>
        /// A snapshot of AppCatalog.InstalledGames taken in the constructor; the
        /// ObservableCollection constructor copies the items, so this list does not follow later
        /// changes to the catalogue.
        /// </summary>
        private ObservableCollection<GameViewModel> installedGames;

        private readonly CollectionViewSource installedSource;

        /// <summary>
        /// Bit set of the selected stores, where None means no store restriction; it is toggled
        /// through PlatformFilterValue.
        /// </summary>
        private LibraryViewModel2.PlatformFlags platformFilter;

        /// <summary>
        /// Words of SearchText split on spaces. It stays null until SearchText is first set, and
        /// every filter checks SearchText for empty before enumerating it, so the null is never
        /// read.
        /// </summary>
        private string[] searchTerms;

        private bool useAddedDate;

        /// <summary>
        /// Starts at 0, so the constructor's assignment of 3 passes the equality check in
        /// SortByIndex and applies the initial sort.
        /// </summary>
        private int sortByIndex;

        /// <summary>
        /// Holds resolved catalogue titles matching UserSettings.Instance.RecentGames, kept in step
        /// by OnRecentGamesChanged.
        /// </summary>
        private ObservableCollection<GameTitle2> recentGames = new ObservableCollection<GameTitle2>();

        private string searchText = string.Empty;

        public LibraryViewModel2()
        {
            this.allGamesSource = new CollectionViewSource
            {
                Source = GlobalState.AllGamesList
            };
            // A Filter handler runs once per item each time its view refreshes; e.Accepted decides
            // whether that item is shown.
            this.GetAllGamesSource().Filter += this.FilterGame;
            // Resolves each saved recent entry by Titleid against the full catalogue, keeping the
            // saved order. SingleOrDefault throws if two catalogue entries share a Titleid, and
            // entries with no catalogue match are dropped.
            foreach (GameInfo2 recentGame in UserSettings.Instance.RecentGames)
            {
                GameTitle2 game = GlobalState.AllGamesList.SingleOrDefault((GameTitle2 dg) => dg.Titleid == recentGame.GameId);
                if (game != null)
                {
                    this.recentGames.Add(game);
                }
            }
            this.recentGamesSource = new CollectionViewSource
            {
                Source = this.recentGames
            };
            this.GetRecentGamesSource().Filter += this.FilterGame;
            // This subscription keeps later additions and removals mirrored, and the settings
            // collection holds a reference to this view model until DetachFilters removes it.
            UserSettings.Instance.RecentGames.CollectionChanged += this.OnRecentGamesChanged;
            this.offlineSource = new CollectionViewSource
            {
                Source = GlobalState.GetGameGroups()
            };
            // Offline trainers use their own filter, which checks only the display name and
            // ignores the store toggles.
            this.GetOfflineSource().Filter += this.FilterOfflineTrainer;
            TrainerFolderWatcher.StartWatching();
            this.trackedSource = new CollectionViewSource
            {
                Source = GlobalState.AllGamesList
            };
            this.GetTrackedSource().Filter += this.FilterTrackedGame;
            this.purchasedSource = new CollectionViewSource
            {
                Source = GlobalState.AllGamesList
            };
            this.GetPurchasedSource().Filter += this.FilterPurchasedGame;
            // Locking AppCatalog.SyncRoot keeps the copy from being taken while other code holding
            // the same lock is changing the installed list.
            lock (AppCatalog.SyncRoot)
            {
                this.installedGames = new ObservableCollection<GameViewModel>(AppCatalog.InstalledGames);
            }
            this.installedSource = new CollectionViewSource
            {
                Source = this.installedGames
            };
            this.GetInstalledSource().Filter += this.FilterInstalledGame;
            // Applies the default sort, option 3, to the four catalogue views before the screen is
            // first shown.
            this.SortByIndex = 3;
        }

        private CollectionViewSource GetAllGamesSource()
        {
            return this.allGamesSource;
        }

        public ICollectionView AllCollectionView
        {
            get
            {
                return this.GetAllGamesSource().View;
            }
        }

        private CollectionViewSource GetRecentGamesSource()
        {
            return this.recentGamesSource;
        }

        public ICollectionView RecentCollectionView
        {
            get
            {
                return this.GetRecentGamesSource().View;
            }
        }

        private CollectionViewSource GetOfflineSource()
        {
            return this.offlineSource;
        }

        public ICollectionView OfflineCollectionView
        {
            get
            {
                return this.GetOfflineSource().View;
            }
        }

        private CollectionViewSource GetTrackedSource()
        {
            return this.trackedSource;
        }

        public ICollectionView TrackedCollectionView
        {
            get
            {
                return this.GetTrackedSource().View;
            }
        }

        private CollectionViewSource GetPurchasedSource()
        {
            return this.purchasedSource;
        }

        public ICollectionView PurchasedCollectionView
        {
            get
            {
                return this.GetPurchasedSource().View;
            }
        }

        private CollectionViewSource GetInstalledSource()
        {
            return this.installedSource;
        }

        public ICollectionView InstalledCollectionView
        {
            get
            {
                return this.GetInstalledSource().View;
            }
        }

        /// <summary>
        /// Removes exactly the handlers the constructor attached. The settings event matters most,
        /// since until it is removed that collection keeps a reference to this object and keeps
        /// calling it.
        /// </summary>
        internal void DetachFilters()
        {
            this.GetAllGamesSource().Filter -= this.FilterGame;
            this.GetRecentGamesSource().Filter -= this.FilterGame;
            UserSettings.Instance.RecentGames.CollectionChanged -= this.OnRecentGamesChanged;
            this.GetOfflineSource().Filter -= this.FilterOfflineTrainer;
            this.GetTrackedSource().Filter -= this.FilterTrackedGame;
            this.GetPurchasedSource().Filter -= this.FilterPurchasedGame;
            this.GetInstalledSource().Filter -= this.FilterInstalledGame;
        }

        /// <summary>
        /// Accepts an installed game only when its name contains every search term, ignoring case
        /// and word order, and its Distribution passes the store filter. Games with an empty or
        /// missing name are rejected whenever a search is active. Example: the text "dark souls"
        /// gives the terms "dark" and "souls", so "Dark Souls III" passes but "Dark Forest" fails
        /// on "souls".
        /// </summary>
        private void FilterInstalledGame(object sender, FilterEventArgs e)
        {
            GameViewModel game = (GameViewModel)e.Item;
            if (!string.IsNullOrEmpty(this.SearchText))
            {
                foreach (string term in this.searchTerms)
                {
                    if (string.IsNullOrEmpty(game.GameName) || !game.GameName.Contains(term, StringComparison.OrdinalIgnoreCase))
                    {
                        e.Accepted = false;
                        return;
                    }
                }
            }
            e.Accepted = MatchesPlatform(this.PlatformFilterValue, game);
        }

        /// <summary>
        /// A null IsBought is treated like false, so titles with an unknown purchase state never
        /// appear in the purchased view.
        /// </summary>
        private void FilterPurchasedGame(object sender, FilterEventArgs e)
        {
            GameTitle2 game = (GameTitle2)e.Item;
            if (game.IsBought != true)
            {
                e.Accepted = false;
                return;
            }
            if (!string.IsNullOrEmpty(this.SearchText))
            {
                foreach (string term in this.searchTerms)
                {
                    if (!game.Name.Contains(term, StringComparison.OrdinalIgnoreCase))
                    {
                        e.Accepted = false;
                        return;
                    }
                }
            }
            e.Accepted = MatchesPlatform(this.PlatformFilterValue, game);
        }

        private void FilterTrackedGame(object sender, FilterEventArgs e)
        {
            GameTitle2 game = (GameTitle2)e.Item;
            // A null IsTracked is treated like false, so only titles explicitly marked as tracked
            // reach the search and store checks.
            if (game.IsTracked != true)
            {
                e.Accepted = false;
                return;
            }
            if (!string.IsNullOrEmpty(this.SearchText))
            {
                foreach (string term in this.searchTerms)
                {
                    if (!game.Name.Contains(term, StringComparison.OrdinalIgnoreCase))
                    {
                        e.Accepted = false;
                        return;
                    }
                }
            }
            e.Accepted = MatchesPlatform(this.PlatformFilterValue, game);
        }

        /// <summary>
        /// Uses any-match rules. With no flags set every game passes; otherwise a game passes when
        /// its single Distribution value equals any selected store. Example: with Steam and Epic
        /// selected, a game whose Distribution is EPIC is accepted and one on GOG is rejected.
        /// </summary>
        private static bool MatchesPlatform(LibraryViewModel2.PlatformFlags flags, GameViewModel game)
        {
            if (flags == LibraryViewModel2.PlatformFlags.None)
            {
                return true;
            }
            if ((flags & LibraryViewModel2.PlatformFlags.Steam) == LibraryViewModel2.PlatformFlags.Steam && game.Distribution == DistributionPlatform.Steam)
            {
                return true;
            }
            if ((flags & LibraryViewModel2.PlatformFlags.Gog) == LibraryViewModel2.PlatformFlags.Gog && game.Distribution == DistributionPlatform.GOG)
            {
                return true;
            }
            if ((flags & LibraryViewModel2.PlatformFlags.Epic) == LibraryViewModel2.PlatformFlags.Epic && game.Distribution == DistributionPlatform.EPIC)
            {
                return true;
            }
            if ((flags & LibraryViewModel2.PlatformFlags.Gamepass) == LibraryViewModel2.PlatformFlags.Gamepass && game.Distribution == DistributionPlatform.GamePass)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses all-match rules for catalogue titles. Every selected flag must be satisfied, so
        /// selecting two stores keeps only titles offered on both, and with None selected no check
        /// runs and every title passes. Example: Steam plus Gog requires DistSteam and DistGog both
        /// to be true, and a null flag counts as false.
        /// </summary>
        private static bool MatchesPlatform(LibraryViewModel2.PlatformFlags flags, GameTitle2 game)
        {
            if ((flags & LibraryViewModel2.PlatformFlags.Steam) == LibraryViewModel2.PlatformFlags.Steam && game.DistSteam != true)
            {
                return false;
            }
            if ((flags & LibraryViewModel2.PlatformFlags.Gog) == LibraryViewModel2.PlatformFlags.Gog && game.DistGog != true)
            {
                return false;
            }
            // DistEpic is a nullable number, not a bool, and only a value above zero counts as
            // available.
            if ((flags & LibraryViewModel2.PlatformFlags.Epic) == LibraryViewModel2.PlatformFlags.Epic && (!game.DistEpic.HasValue || game.DistEpic.Value <= 0))
            {
                return false;
            }
            if ((flags & LibraryViewModel2.PlatformFlags.Gamepass) == LibraryViewModel2.PlatformFlags.Gamepass && game.DistGamepass != true)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches the whole SearchText as a single substring of DisplayName rather than as
        /// separate terms, so "dark souls" needs that exact phrase, apart from letter case.
        /// </summary>
        private void FilterOfflineTrainer(object sender, FilterEventArgs e)
        {
            bool accepted = string.IsNullOrEmpty(this.SearchText) || ((TrainerInfo)e.Item).DisplayName.Contains(this.SearchText, StringComparison.OrdinalIgnoreCase);
            e.Accepted = accepted;
        }

        /// <summary>
        /// Added entries are inserted at the front so the newest comes first. Removals look up the
        /// same catalogue title and remove it, and Reset empties the list. Replace and Move
        /// notifications change nothing.
        /// </summary>
        private void OnRecentGamesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // When one event carries several items, each is inserted at index 0 in turn,
                    // so they end up in the reverse of their NewItems order.
                    foreach (GameInfo2 added in e.NewItems)
                    {
                        GameTitle2 game = GlobalState.AllGamesList.SingleOrDefault((GameTitle2 dg) => dg.Titleid == added.GameId);
                        if (game != null)
                        {
                            this.recentGames.Insert(0, game);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (GameInfo2 removed in e.OldItems)
                    {
                        GameTitle2 game = GlobalState.AllGamesList.SingleOrDefault((GameTitle2 dg) => dg.Titleid == removed.GameId);
                        if (game != null)
                        {
                            this.recentGames.Remove(game);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    this.recentGames.Clear();
                    break;
            }
        }

        /// <summary>
        /// The setter ignores the bound value and toggles the Steam bit through
        /// PlatformFilterValue, so each assignment flips the flag whether true or false is sent.
        /// </summary>
        public bool IsPlatformFilterSteam
        {
            get
            {
                return (this.PlatformFilterValue & LibraryViewModel2.PlatformFlags.Steam) == LibraryViewModel2.PlatformFlags.Steam;
            }
            set
            {
                this.PlatformFilterValue = LibraryViewModel2.PlatformFlags.Steam;
            }
        }

        /// <summary>
        /// The setter toggles the Gog bit in the same way as IsPlatformFilterSteam, ignoring the
        /// value passed in.
        /// </summary>
        public bool IsPlatformFilterGog
        {
            get
            {
                return (this.PlatformFilterValue & LibraryViewModel2.PlatformFlags.Gog) == LibraryViewModel2.PlatformFlags.Gog;
            }
            set
            {
                this.PlatformFilterValue = LibraryViewModel2.PlatformFlags.Gog;
            }
        }

        /// <summary>
        /// The setter toggles the Epic bit in the same way, ignoring the value passed in.
        /// </summary>
        public bool IsPlatformFilterEpic
        {
            get
            {
                return (this.PlatformFilterValue & LibraryViewModel2.PlatformFlags.Epic) == LibraryViewModel2.PlatformFlags.Epic;
            }
            set
            {
                this.PlatformFilterValue = LibraryViewModel2.PlatformFlags.Epic;
            }
        }

        /// <summary>
        /// The setter toggles the Gamepass bit in the same way, ignoring the value passed in.
        /// </summary>
        public bool IsPlatformFilterGamepass
        {
            get
            {
                return (this.PlatformFilterValue & LibraryViewModel2.PlatformFlags.Gamepass) == LibraryViewModel2.PlatformFlags.Gamepass;
            }
            set
            {
                this.PlatformFilterValue = LibraryViewModel2.PlatformFlags.Gamepass;
            }
        }

        public LibraryViewModel2.PlatformFlags PlatformFilterValue
        {
            get
            {
                return this.platformFilter;
            }
            set
            {
                // Toggles the given bits: if any of them is missing they are all ORed in,
                // otherwise they are cleared. Example: with the filter at Steam, setting Gog gives
                // Steam plus Gog, and setting Steam afterwards leaves only Gog.
                if ((this.platformFilter & value) != value)
                {
                    this.platformFilter |= value;
                }
                else
                {
                    this.platformFilter &= ~value;
                }
                this.OnPropertyChanged(StringTable2.Get(-1980165152));
                // Refreshes all six views so the new store selection applies immediately.
                this.StartSearchCommand.Execute(null);
            }
        }

        /// <summary>
        /// Shared by the all-games and recent views; it uses the same term matching as the other
        /// filters, then the all-match store check for catalogue titles.
        /// </summary>
        private void FilterGame(object sender, FilterEventArgs e)
        {
            GameTitle2 game = (GameTitle2)e.Item;
            if (!string.IsNullOrEmpty(this.SearchText))
            {
                foreach (string term in this.searchTerms)
                {
                    if (!game.Name.Contains(term, StringComparison.OrdinalIgnoreCase))
                    {
                        e.Accepted = false;
                        return;
                    }
                }
            }
            e.Accepted = MatchesPlatform(this.PlatformFilterValue, game);
        }

        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            set
            {
                if (value == this.searchText)
                {
                    return;
                }
                this.searchText = value;
                // Blank pieces are dropped and the rest trimmed, so "  a   b " gives "a" and "b".
                // The value must not be null, because Split is called on it. The views are not
                // refreshed here; they apply the new terms when StartSearchCommand runs.
                this.searchTerms = value.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                this.OnPropertyChanged(StringTable2.Get(-1980168153));
            }
        }

        public bool UseAddedDate
        {
            get
            {
                return this.useAddedDate;
            }
            // Set by SortByIndex, and true only for option 4.
            private set
            {
                if (value == this.useAddedDate)
                {
                    return;
                }
                this.useAddedDate = value;
                this.OnPropertyChanged(StringTable2.Get(-1980165126));
            }
        }

        public int SortByIndex
        {
            get
            {
                return this.sortByIndex;
            }
            set
            {
                if (value == this.sortByIndex)
                {
                    return;
                }
                this.sortByIndex = value;
                // Options 1 and 2 sort the catalogue views and the local views on two separate
                // keys, ascending or descending. Options 3 and 4 sort only the four catalogue
                // views, descending, so the offline and installed views keep whatever sort they
                // had before. Any value outside 0 to 4 is stored and announced without changing a
                // sort.
                switch (value)
                {
                    case 0:
                        // Option 0 removes every sort, so each view falls back to the order of its
                        // source collection.
                        this.GetAllGamesSource().SortDescriptions.Clear();
                        this.GetRecentGamesSource().SortDescriptions.Clear();
                        this.GetTrackedSource().SortDescriptions.Clear();
                        this.GetOfflineSource().SortDescriptions.Clear();
                        this.GetPurchasedSource().SortDescriptions.Clear();
                        this.GetInstalledSource().SortDescriptions.Clear();
                        this.UseAddedDate = false;
                        break;
                    case 1:
                        this.SortGameViews(StringTable2.Get(-1980117604), ListSortDirection.Ascending);
                        this.SortLocalViews(StringTable2.Get(-1980107533), ListSortDirection.Ascending);
                        this.UseAddedDate = false;
                        break;
                    case 2:
                        this.SortGameViews(StringTable2.Get(-1980117604), ListSortDirection.Descending);
                        this.SortLocalViews(StringTable2.Get(-1980107533), ListSortDirection.Descending);
                        this.UseAddedDate = false;
                        break;
                    case 3:
                        this.SortGameViews(StringTable2.Get(-1980165227), ListSortDirection.Descending);
                        this.UseAddedDate = false;
                        break;
                    case 4:
                        this.SortGameViews(StringTable2.Get(-1980165209), ListSortDirection.Descending);
                        this.UseAddedDate = true;
                        break;
                }
                this.OnPropertyChanged(StringTable2.Get(-1980167236));
            }
        }

        /// <summary>
        /// Sorts the four views over catalogue titles, which all share one property name.
        /// </summary>
        private void SortGameViews(string propertyName, ListSortDirection direction)
        {
            ApplySort(this.GetAllGamesSource(), this.GetAllGamesSource().DeferRefresh(), propertyName, direction);
            ApplySort(this.GetRecentGamesSource(), this.GetRecentGamesSource().DeferRefresh(), propertyName, direction);
            ApplySort(this.GetTrackedSource(), this.TrackedCollectionView.DeferRefresh(), propertyName, direction);
            ApplySort(this.GetPurchasedSource(), this.PurchasedCollectionView.DeferRefresh(), propertyName, direction);
        }

        /// <summary>
        /// The offline and installed views hold other item types, so they are sorted by a key of
        /// their own.
        /// </summary>
        private void SortLocalViews(string propertyName, ListSortDirection direction)
        {
            ApplySort(this.GetOfflineSource(), this.GetOfflineSource().DeferRefresh(), propertyName, direction);
            ApplySort(this.GetInstalledSource(), this.GetInstalledSource().DeferRefresh(), propertyName, direction);
        }

        /// <summary>
        /// The caller opens the deferral before this runs, so clearing and adding the sort
        /// description cause one refresh when it is disposed rather than two. The using block also
        /// ends the deferral if Add throws.
        /// </summary>
        private static void ApplySort(CollectionViewSource source, IDisposable deferral, string propertyName, ListSortDirection direction)
        {
            using (deferral)
            {
                source.SortDescriptions.Clear();
                source.SortDescriptions.Add(new SortDescription(propertyName, direction));
            }
        }

        public RelayCommand StartSearchCommand
        {
            get
            {
                // Each read builds a new command that calls RefreshViews.
                return new RelayCommand(this.RefreshViews, null);
            }
        }

        public RelayCommand4<GameTitle2> ShowTrainersForGameCommand
        {
            get
            {
                // Forwards the chosen title's Name to the root view model's trainer search
                // command.
                return new RelayCommand4<GameTitle2>(game => ViewContextLocator.GetRootDataContext().SearchForTrainerByNameCommand.Execute(game.Name), null);
            }
        }

        public RelayCommand4<TrainerInfo> RunOfflineTrainerForGameCommand
        {
            get
            {
                return new RelayCommand4<TrainerInfo>(LaunchTrainer, null);
            }
        }

        public RelayCommand ClearRecentTrainerListCommand
        {
            get
            {
                // Clears the saved recent list; the resulting notification reaches
                // OnRecentGamesChanged, which updates recentGames to match.
                return new RelayCommand(parameter => UserSettings.Instance.RecentGames.Clear(), null);
            }
        }

        /// <summary>
        /// Refresh reruns every filter handler and sort for each view, which is how new search text
        /// and store toggles take effect.
        /// </summary>
        private void RefreshViews(object parameter)
        {
            this.GetAllGamesSource().View.Refresh();
            this.GetRecentGamesSource().View.Refresh();
            this.GetOfflineSource().View.Refresh();
            this.GetTrackedSource().View.Refresh();
            this.GetPurchasedSource().View.Refresh();
            this.GetInstalledSource().View.Refresh();
        }

        private static void LaunchTrainer(TrainerInfo trainer)
        {
            // Offline files are handed to the root view model's RunOfflineTrainer and are never
            // started as a process here.
            if (trainer.IsOfflineFile)
            {
                ViewContextLocator.GetRootDataContext().RunOfflineTrainer(trainer.FilePath);
                return;
            }
            try
            {
                // The working directory is set to the trainer's own folder, so files it opens by
                // relative path resolve next to it.
                Process.Start(new ProcessStartInfo(trainer.FilePath)
                {
                    WorkingDirectory = Path.GetDirectoryName(trainer.FilePath)
                });
            }
            catch (Exception ex)
            {
                // Any failure to start is logged with the path and the full exception text, and
                // the user is then shown only the exception message.
                GlobalState.WriteLog(StringTable2.Get(-1980108168) + trainer.FilePath + StringTable2.Get(-1980108271) + ex);
                Dialogs.ShowMessage(StringTable2.Get(-1980108241) + ex.Message, StringTable2.Get(-1980132606));
            }
        }
    }
}
