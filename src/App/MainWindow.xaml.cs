/*
 * The main window: a header with the user's colours, image and avatar over the page area.
 * ContentPanel holds the page that is shown, RetryArea covers it while a page loads, and
 * BackgroundArea lies behind it. It carries out CommandHub.DefaultCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App
{
    public sealed partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A form opened over the selected page is done: shows that page anew.
        /// </summary>
        private void OnDefaultCommand(object sender, ExecutedRoutedEventArgs e)
        {
            ShowSelectedPage();
        }

        /// <summary>
        /// Choosing the page that is already selected shows it anew, where a trainer list or a
        /// trainer page has taken its place; choosing another one shows it through the selection.
        /// </summary>
        private void OnPageChosen(object sender, MouseButtonEventArgs e)
        {
            if (((ListBoxItem)sender).IsSelected)
            {
                ShowSelectedPage();
            }
        }

        private void ShowSelectedPage()
        {
            MainViewModel viewModel = (MainViewModel)DataContext;
            viewModel.ShowPage(viewModel.SelectedPage);
        }
    }
}
