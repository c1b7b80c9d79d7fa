/*
 * Code-behind for PageView that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace App
{
    public sealed partial class PageView : UserControl
    {
        public PageView()
        {
            InitializeComponent();
        }
    }
}
