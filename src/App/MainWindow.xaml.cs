/*
 * The main window: a header with the user's colours, image and avatar over the page area.
 * ContentPanel holds the page that is shown, RetryArea covers it while a page loads, and
 * BackgroundArea lies behind it.
 */
using System.Windows;

namespace App
{
    public sealed partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
