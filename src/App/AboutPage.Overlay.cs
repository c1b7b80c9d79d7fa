/*
 * The popup of the trainer page's cheat overlay (AboutPage.xaml.cs holds the rest of this class).
 */
using System.Windows.Controls.Primitives;

namespace App
{
    public sealed partial class AboutPage
    {
        public Popup OverlayPopup => (Popup)FindName(nameof(OverlayPopup));
    }
}
