/*
 * The settings panel, bound to a SpecialThanksViewModel. While one of the panel's editors waits
 * for input, the panel hands it the key pressed with the modifiers held, or nothing for Escape;
 * and it ends the wait when it closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App
{
    public sealed partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            SpecialThanksViewModel viewModel = (SpecialThanksViewModel)DataContext;
            // With Alt held the key arrives as Key.System, and the key itself in SystemKey.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            // A modifier alone is not a hotkey: the wait goes on for the key it is held with.
            if (!viewModel.IsWaitingForInput || key is Key.LeftCtrl or Key.RightCtrl or Key.LeftAlt or Key.RightAlt or Key.LeftShift or Key.RightShift or Key.LWin or Key.RWin)
            {
                return;
            }
            e.Handled = true;
            viewModel.EndWaitingForInput(key == Key.Escape ? null : new HotKey(key, Keyboard.Modifiers));
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ((SpecialThanksViewModel)DataContext).EndWaitingForInput(null);
        }
    }
}
