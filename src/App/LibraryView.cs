/*
 * Drives a library view whose background video loads from the application's origin folder and is
 * paused near its start until clicked. Each click toggles playback and a view-model flag together,
 * and search events run view-model commands only when allowed. Checking the preview channel shows
 * a notice, and unloading detaches the view model's filters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App;

public sealed partial class LibraryView : UserControl
{
    /// <summary>
    /// Keeps the pause-and-seek setup in OnLoaded to a single run when the control is loaded again.
    /// </summary>
    private bool _isInitialized;

    public LibraryView()
    {
        InitializeComponent();
        Cosmos.Source = new Uri("pack://siteoforigin:,,,/Resources/cosmos.mp4", UriKind.Absolute);
        ((LibraryViewModel) DataContext).view = this;
    }

    private void OnSearchRequested(object sender, ValueEventArgs<string> e)
    {
        var viewModel = (LibraryViewModel) DataContext;
        // The command runs only if enabled; the event's string is ignored and null is passed.
        if (viewModel.StartSearchCommand.CanExecute(null))
            viewModel.StartSearchCommand.Execute(null);
    }

    private void OnTrainerQueueSearchRequested(object sender, ValueEventArgs<string> e)
    {
        var viewModel = (LibraryViewModel) DataContext;
        if (viewModel.StartTrainerQueueSearchCommand.CanExecute(null))
            viewModel.StartTrainerQueueSearchCommand.Execute(null);
    }

    private void OnCosmosPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        var viewModel = (LibraryViewModel) DataContext;
        if (viewModel.IsCosmosVideoPlaying)
            Cosmos.Pause();
        else
            Cosmos.Play();

        viewModel.IsCosmosVideoPlaying = !viewModel.IsCosmosVideoPlaying;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (_isInitialized)
            return;
        _isInitialized = true;
        Cosmos.ScrubbingEnabled = true;
        Cosmos.Pause();
        // With scrubbing on, seeking one tick lets the paused element show a frame rather than
        // stay blank.
        Cosmos.Position = TimeSpan.FromTicks(1L);
    }

    private void OnCosmosMediaOpened(object sender, RoutedEventArgs e)
    {
        // The overlay stays collapsed until the video opens.
        overlayGrid.Visibility = Visibility.Visible;
    }

    private async void OnChannelPreviewChecked(object sender, RoutedEventArgs e)
    {
        await DialogService2.ShowAsync(GuidConstants.SecondaryGuid, "PreviewChannelNotice", ConfirmChoice.Ok, null);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        ((LibraryViewModel) DataContext).DetachFilters();
    }
}
