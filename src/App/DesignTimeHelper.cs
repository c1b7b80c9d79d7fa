/*
 * Tells whether the code runs inside a XAML designer rather than in the running program.
 */
using System.ComponentModel;
using System.Windows;

namespace App
{
    internal static class DesignTimeHelper
    {
        public static bool IsInDesignMode()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }
    }
}
