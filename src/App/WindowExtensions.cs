/*
 * Window helpers over the desktop window manager.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace App
{
    internal static class WindowExtensions
    {
        private const int DWMWA_USE_IMMERSIVE_DARK_MODE = 20;
        private const int DWMWA_SYSTEMBACKDROP_TYPE = 38;
        private const int DWMSBT_MAINWINDOW = 2;

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);

        /// <summary>
        /// Gives the window the Mica backdrop, with a dark frame in dark mode.
        /// </summary>
        public static void ApplyDwmAttributes(Window window)
        {
            IntPtr handle = new WindowInteropHelper(window).Handle;
            int darkMode = UserSettings.Instance.UseDarkMode ? 1 : 0;
            int backdrop = DWMSBT_MAINWINDOW;
            DwmSetWindowAttribute(handle, DWMWA_USE_IMMERSIVE_DARK_MODE, ref darkMode, sizeof(int));
            DwmSetWindowAttribute(handle, DWMWA_SYSTEMBACKDROP_TYPE, ref backdrop, sizeof(int));
        }
    }
}
