/*
 * The program's start: loads the settings and the usage data, shows the main window with the root
 * view model and its first page, starts the keyboard lighting, and saves both when the program
 * exits. It stands in a namespace of its own, so that its name does not hide the namespace App
 * from code that names the program's classes as App.X.
 */
using System;
using System.Windows;

namespace App.Start
{
    public sealed class App : Application
    {
        [STAThread]
        public static void Main()
        {
            App app = new App();
            // The settings' header colours are read from the theme, so it is loaded first.
            UserSettings.UpdateThemeBrushes(ColorTheme.Dark);
            UserSettings.Load();
            UsageData.Load();
            UsageData.Instance.sessionStart = DateTime.UtcNow;
            app.Exit += (sender, e) =>
            {
                _ = ViewContextLocator.GetRootDataContext().CloseTrainerAsync();
                UserSettings.Save();
                UsageData.Save();
            };
            MainWindow window = new MainWindow { DataContext = ViewContextLocator.GetRootDataContext() };
            // Once the message loop runs, so that the first page's work comes back to this thread.
            window.Loaded += (sender, e) =>
            {
                ViewContextLocator.GetRootDataContext().SelectedPage = AppPage.Home;
                if (UserSettings.Instance.KeyboardRGB && !ManufacturerDispatcher.IsManufacturerSupported())
                {
                    ManufacturerDispatcher.ShowDelayedMessage("The keyboard lighting (" + UserSettings.Instance.KeyboardRGBManufacturer + ") could not be started.");
                }
            };
            app.Run(window);
        }
    }
}
