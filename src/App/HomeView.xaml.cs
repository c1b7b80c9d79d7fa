/*
 * The home page, bound to a HomeViewModel.
 */
using System.Windows.Controls;

namespace App
{
    public sealed partial class HomeView : UserControl
    {
        public HomeView()
        {
            InitializeComponent();
        }
    }
}
