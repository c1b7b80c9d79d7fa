/*
 * The root view model's part for the settings panel: opening the panel over the main window, and
 * the offline key that the panel asks for.
 */
namespace App
{
    internal sealed partial class MainViewModel
    {
        /// <summary>
        /// Opens the settings panel; once it is closed, its thanks-list filter is unhooked.
        /// </summary>
        public RelayCommand OpenSettingsCommand => new RelayCommand(_ =>
        {
            SpecialThanksViewModel settings = new SpecialThanksViewModel();
            DialogService2.ShowDialog(settings, "Settings", new SettingsView());
            settings.DetachSpecialThanksFilter();
        }, null);

        /// <summary>
        /// The server call that hands out the user's offline key is not in the source, so this
        /// answers as the program does when the server cannot be reached.
        /// </summary>
        public void DownloadOfflineKeyCommand()
        {
            Dialogs.ShowMessage("The offline key could not be downloaded.", string.Empty);
        }
    }
}
