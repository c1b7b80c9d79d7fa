/*
 * The program's message boxes: each shows a MessageDialog with an OK button.
 */
namespace App
{
    internal static class Dialogs
    {
        public static void ShowMessage(string message, string title)
        {
            DialogService2.ShowDialog(new MessageDialog(message, ConfirmChoice.Ok), title);
        }

        public static void ShowSuccess(string message, string title)
        {
            ShowMessage(message, title);
        }

        public static void ShowInformation(string message, string title)
        {
            ShowMessage(message, title);
        }

        /// <summary>
        /// Tells the user of something new, such as an unread message.
        /// </summary>
        public static void Notify(string message, string title)
        {
            ShowMessage(message, title);
        }
    }
}
