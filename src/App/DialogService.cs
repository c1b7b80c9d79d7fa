/*
 * The program's system message boxes.
 */
using System.Windows;

namespace App
{
    internal static class DialogService
    {
        public static MessageBoxResult Show(Window owner, string text, string caption, MessageBoxButton buttons, MessageBoxImage image, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(owner, text, caption, buttons, image, defaultResult);
        }
    }
}
