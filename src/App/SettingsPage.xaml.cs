/*
 * The page for requesting a new game: the game's name, checked as it is typed, and the store it
 * is sold in, sent for verification. It makes its GameSubmitViewModel itself.
 */
using System.Windows.Controls;

namespace App
{
    public sealed partial class SettingsPage : UserControl
    {
        public SettingsPage()
        {
            InitializeComponent();
        }
    }
}
