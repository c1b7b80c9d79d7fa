/*
 * Where the program's code finds the main window, the root view model, and the view model of the
 * page the main window shows.
 */
using System.Windows;
using App;

internal static class ViewContextLocator
{
    private static MainViewModel rootDataContext;

    /// <summary>
    /// The main window, or null until it has been created.
    /// </summary>
    public static MainWindow RootView => Application.Current?.MainWindow as MainWindow;

    public static MainViewModel GetRootDataContext()
    {
        return rootDataContext ??= new MainViewModel();
    }

    /// <summary>
    /// The library's view model while the library is the page shown, otherwise null.
    /// </summary>
    public static LibraryViewModel2 GetFirstChildContext()
    {
        if (RootView == null || RootView.ContentPanel.Children.Count == 0)
        {
            return null;
        }
        return (RootView.ContentPanel.Children[0] as FrameworkElement)?.DataContext as LibraryViewModel2;
    }
}
