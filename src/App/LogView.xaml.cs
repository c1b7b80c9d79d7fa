/*
 * Passes the view's events to its DataContext, which must be a LibraryViewModel2 or the casts
 * throw. Editing the search box runs StartSearchCommand when it can execute, loading moves
 * keyboard focus to the search box, and unloading calls DetachFilters.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace App;

/// <summary>
/// Interaction logic for LogView.xaml
/// </summary>
public sealed partial class LogView : UserControl
{
	public LogView()
	{
		InitializeComponent();
	}

    private void SearchTextBox_TextChanged(object sender, ValueEventArgs<string> e)
    {
        if (((LibraryViewModel2)DataContext).StartSearchCommand.CanExecute(null))
        {
            ((LibraryViewModel2)DataContext).StartSearchCommand.Execute(null);
        }
    }

    private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
        Keyboard.Focus(SearchBox);
    }

    private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
    {
        ((LibraryViewModel2)DataContext).DetachFilters();
    }
}
