/*
 * Puts a page into the main window's ContentPanel in place of the page shown before.
 */
using System.Windows;

namespace App
{
    internal static class FrameworkContent
    {
        /// <summary>
        /// Shows a new page of the given type and returns it.
        /// </summary>
        public static TView Navigate<TView>(string title) where TView : UIElement, new()
        {
            return Show(new TView(), title);
        }

        /// <summary>
        /// Shows the page, with its title as the main window's title.
        /// </summary>
        public static TView Show<TView>(TView page, string title) where TView : UIElement
        {
            MainWindow window = ViewContextLocator.RootView;
            window.Title = title;
            window.ContentPanel.Children.Clear();
            window.ContentPanel.Children.Add(page);
            return page;
        }
    }
}
