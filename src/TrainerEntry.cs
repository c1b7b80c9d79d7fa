/*
 * Turns one trainer record into display values for a card. The constructor shortens the feature
 * text to at most eight option lines, joins the store labels into one string and seeds the user
 * rating, while the other properties read the record on every get. Three commands act on the
 * record: launch it, download it into the library, or open its standalone download page. Launching and
 * offline download need an AIO file name, and standalone download needs it to be empty, so a card
 * offers only one of the two paths.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows;
using App;

public sealed class TrainerEntry : ViewModelBase
{
    private readonly GameInfo _onlineTrainer;
    /// <summary>
    /// The id of the game's title, handed on unchanged to the offline download.
    /// </summary>
    private readonly int _titleId;
    /// <summary>
    /// Whether the game's title is free.
    /// </summary>
    private readonly bool _isFree;
    /// <summary>
    /// Stays false until the first rating assignment, so the stored rating set by the constructor
    /// is not sent back to the service.
    /// </summary>
    private bool _ratingLoaded;
    /// <summary>
    /// -1 means no rating has been assigned yet.
    /// </summary>
    private double _userRating = -1d;

    public TrainerEntry(GameInfo onlineTrainer, int titleId, bool isFree)
    {
        _titleId = titleId;
        _onlineTrainer = onlineTrainer;
        _isFree = isFree;

        // Only the text before the first period is kept. Newlines and one table string are
        // removed, and the rest is split on commas. Trim applies to the whole text, not to each
        // item, so items can keep leading spaces. Empty text yields a single empty option.
        ReadOnlySpan<char> features = _onlineTrainer.Features.AsSpan();
        if (features.Contains('.'))
            features = features.Slice(0, features.IndexOf('.'));
        TrainerOptions.AddRange(features.ToString().Replace(Environment.NewLine, string.Empty).Replace(StringTable2.Get(-1980112541), string.Empty).Trim().Split(','));

        // With 10 options, RemoveRange(6, 3) drops indices 6 to 8 and keeps the first six and the
        // last. A summary line built around 10 - 7 = 3 is then appended, giving eight lines.
        if (TrainerOptions.Count > 7)
        {
            int total = TrainerOptions.Count;
            TrainerOptions.RemoveRange(6, TrainerOptions.Count - 7);
            TrainerOptions.Add($"{StringTable2.Get(-1980117843)}{total - 7}{StringTable2.Get(-1980169749)}");
        }

        var distribution = new StringBuilder();
        if (_onlineTrainer.DistSteam == true)
            distribution.Append(StringTable2.Get(-1980169734));
        if (_onlineTrainer.DistUplay == true || _onlineTrainer.DistUplayPlus == true)
            distribution.Append(StringTable2.Get(-1980169848));
        // Epic is compared as a number greater than zero, while the other stores are compared with
        // true.
        if (_onlineTrainer.DistEpic > 0)
            distribution.Append(StringTable2.Get(-1980169826));
        if (_onlineTrainer.DistOrigin == true)
            distribution.Append(StringTable2.Get(-1980169821));
        if (_onlineTrainer.DistRockstar == true)
            distribution.Append(StringTable2.Get(-1980169806));
        if (_onlineTrainer.DistBethesda == true)
            distribution.Append(StringTable2.Get(-1980169917));
        if (_onlineTrainer.DistGog == true)
            distribution.Append(StringTable2.Get(-1980169892));
        if (_onlineTrainer.DistWindows == true || _onlineTrainer.DistGamepass == true)
            distribution.Append(StringTable2.Get(-1980169888));

        // The trim drops any separator left after the last appended label, and yields an empty
        // string when no store matches.
        Distribution = distribution.ToString().TrimEnd(' ', ',');
        Userratings = _onlineTrainer.Userratings;
    }

    public List<string> TrainerOptions { get; } = new List<string>();

    public string Title => _onlineTrainer.Title + StringTable2.Get(-1980169871) + _onlineTrainer.GameVersion;

    public string Tooltip => _onlineTrainer.Title + StringTable2.Get(-1980135907) + _onlineTrainer.Description;

    public bool TrainerManagerCompatible => _onlineTrainer.TmCompatible == true;

    public bool RgbCompatible => _onlineTrainer.Rgb == true;

    public bool MobileCompatible => _onlineTrainer.Mobile == true;

    public string RatingCounts => $"{StringTable2.Get(-1980169981)}{_onlineTrainer.Authorvotes}{StringTable2.Get(-1980134362)}";

    public string Updated => _onlineTrainer.TheDate.ToString(StringTable2.Get(-1980169966), CultureInfo.InvariantCulture) ?? StringTable2.Get(-1980130212);

    public string Distribution { get; init; }

    public string Author => _onlineTrainer.SubmittedBy;

    public string Downloaded => $"{_onlineTrainer.TotalHits}{StringTable2.Get(-1980169958)}";

    public bool IsLifetime => _onlineTrainer.IsLifetime;

    /// <summary>
    /// The average is the rating total divided by the vote count, clamped to 0 to 5. For example,
    /// 18 over 4 votes gives 4.5. RatingValue returns the same number unformatted.
    /// </summary>
    public string Rating => Math.Clamp(_onlineTrainer.Authorvotes == 0 ? 0d : _onlineTrainer.Authorrating / _onlineTrainer.Authorvotes, 0d, 5d).ToString(StringTable2.Get(-1980169937));

    public double RatingValue => Math.Clamp(_onlineTrainer.Authorvotes == 0 ? 0d : _onlineTrainer.Authorrating / _onlineTrainer.Authorvotes, 0d, 5d);

    public double Userratings
    {
        get => _userRating;
        set
        {
            if (value == _userRating)
                return;

            _userRating = value;
            // Only assignments after the first one reach the service, sending the trainer ID
            // together with the new value.
            if (_ratingLoaded)
                SessionHost.GetSharedInstance().Invoke(SessionHost.GetConnection(), "7Roj10gS&j", new object[] { _onlineTrainer.ID, value });

            _ratingLoaded = true;
            OnPropertyChanged(StringTable2.Get(-1980169936));
        }
    }

    /// <summary>
    /// Each get creates a new command object.
    /// </summary>
    public RelayCommand UseTrainerCommand => new RelayCommand(OnUseTrainer, CanUseTrainer);
    public RelayCommand DownloadOfflineTrainerCommand => new RelayCommand(OnDownloadTrainer, CanDownloadOfflineTrainer);
    public RelayCommand DownloadTrainerCommand => new RelayCommand(OnDownloadStandaloneTrainer, CanDownloadStandaloneTrainer);

    private void OnUseTrainer(object p)
    {
        // For a title that is not free, sessions with premium active show a notice instead of
        // launching.
        if (!_isFree && ImageService.GetSession().IsPremiumActive())
        {
            FrameworkContent.Show(new PremiumActiveNotice(), string.Empty);
            return;
        }
        ViewContextLocator.GetRootDataContext().LaunchTrainer(-1, _onlineTrainer, null, false);
    }

    private bool CanUseTrainer(object p)
    {
        return !string.IsNullOrEmpty(_onlineTrainer.AioFileName);
    }

    private void OnDownloadTrainer(object p)
    {
        ViewContextLocator.GetRootDataContext().DownloadTrainerFromDb(_onlineTrainer.Title, _onlineTrainer.ID, _titleId, trainerName: null);
    }

    private bool CanDownloadOfflineTrainer(object p)
    {
        return !string.IsNullOrEmpty(_onlineTrainer.AioFileName);
    }

    private void OnDownloadStandaloneTrainer(object p)
    {
        // The prompt appears only when no standalone directories are set and it has not been
        // dismissed before. Cancel aborts the download.
        if (UserSettings.Instance.StandaloneTrainerDirectories.Count == 0 && !UserSettings.Instance.IgnoredMessages.Contains(PackageIds.PackageGuid))
        {
            if (DialogService.Show(ViewContextLocator.RootView, LanguageManager.CurrentLanguage.StandaloneTrainersNotConfiguredShort,
                    LanguageManager.CurrentLanguage.AError, MessageBoxButton.OKCancel,
                    MessageBoxImage.Information, MessageBoxResult.None) != MessageBoxResult.OK)
                return;

            // Storing the ID keeps this prompt from appearing again after OK.
            UserSettings.Instance.IgnoredMessages.Add(PackageIds.PackageGuid);
        }

        try
        {
            // Shell execute hands the trainer's ID-specific page to the default handler. Any
            // failure to start is shown as a message instead of being thrown.
            Process.Start(new ProcessStartInfo($"{@"https://trainers.example/trainer_download/"}{_onlineTrainer.ID}") {UseShellExecute = true});
        }
        catch (Exception e)
        {
            Dialogs.ShowMessage(e.Message, string.Empty);
        }
    }

    private bool CanDownloadStandaloneTrainer(object p)
    {
        return string.IsNullOrEmpty(_onlineTrainer.AioFileName);
    }
}
