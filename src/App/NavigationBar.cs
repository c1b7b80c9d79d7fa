/*
 * A bar of the trainer page that lays its items out side by side.
 */
using System.Windows.Controls;

namespace App
{
    public sealed class NavigationBar : StackPanel
    {
        public NavigationBar()
        {
            Orientation = Orientation.Horizontal;
        }
    }
}
