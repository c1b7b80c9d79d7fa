/*
 * The root view model's part for the settings panel: the offline key that the panel asks for.
 */
namespace App
{
    internal sealed partial class MainViewModel
    {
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
