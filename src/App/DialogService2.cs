/*
 * Shows dialog content (a MessageDialog, a LinkDialog, or a view model in its view) in a modal
 * window over the main window and answers with the content's Result once the content closes it.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

namespace App
{
    internal static class DialogService2
    {
        public static ConfirmChoice Show(string message, ConfirmChoice buttons, string caption)
        {
            return ShowDialog(new MessageDialog(message, buttons), caption);
        }

        public static Task<ConfirmChoice> ConfirmAsync(string message, ConfirmChoice buttons, string caption)
        {
            return Task.FromResult(Show(message, buttons, caption));
        }

        /// <summary>
        /// Shows a notice once: the settings remember its id, and a notice already shown answers
        /// None without showing again.
        /// </summary>
        public static Task<ConfirmChoice> ShowAsync(Guid id, string message, ConfirmChoice buttons, string caption)
        {
            if (!UserSettings.Instance.IgnoredMessages.Add(id))
            {
                return Task.FromResult(ConfirmChoice.None);
            }
            return ConfirmAsync(message, buttons, caption);
        }

        /// <summary>
        /// Content that is no view, such as a view model, is shown in the view given for it.
        /// </summary>
        public static T ShowDialog<T>(IDialogResult<T> content, string caption, FrameworkElement view = null)
        {
            if (view != null)
            {
                view.DataContext = content;
            }
            Window window = new Window
            {
                Content = (object)view ?? content,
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
