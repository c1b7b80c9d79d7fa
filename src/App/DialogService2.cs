/*
 * Shows dialog content (a MessageDialog, a LinkDialog) in a modal window over the main window and
 * answers with the content's Result once the content closes it.
 */
using System.Windows;

namespace App
{
    internal static class DialogService2
    {
        public static ConfirmChoice Show(string message, ConfirmChoice buttons, string caption)
        {
            return ShowDialog(new MessageDialog(message, buttons), caption);
        }

        public static T ShowDialog<T>(IDialogResult<T> content, string caption)
        {
            Window window = new Window
            {
                Content = content,
                Title = caption,
                Owner = ViewContextLocator.RootView,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            content.CloseAction = window.Close;
            window.ShowDialog();
            return content.Result;
        }
    }
}
