/*
 * The main window: a header with the user's colours, image and avatar over the page area.
 * ContentPanel holds the page that is shown, RetryArea covers it while a page loads, and
 * BackgroundArea lies behind it. It carries out CommandHub.DefaultCommand.
 */
using System.Windows;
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
            MainViewModel viewModel = (MainViewModel)DataContext;
            viewModel.ShowPage(viewModel.SelectedPage);
        }
    }
}
