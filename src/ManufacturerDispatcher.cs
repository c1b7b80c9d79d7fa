using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using App;

internal static class ManufacturerDispatcher
{
  public static bool IsManufacturerSupported()
  {
    switch (UserSettings.Instance.KeyboardRGBManufacturer)
    {
      case UserSettings.KeyboardManufacturer.Corsair:
        return CorsairBackend.TryInitialize();
      case UserSettings.KeyboardManufacturer.Logitech:
        return LogitechBackend.TryInitialize();
      case UserSettings.KeyboardManufacturer.Razer:
        return CheatHotkeys.TryInitialize();
      case UserSettings.KeyboardManufacturer.Roccat:
        return RoccatBackend.TryInitialize();
      case UserSettings.KeyboardManufacturer.SteelSeries:
        return SteelSeriesBackend.GetInstance().TryInitialize();
      case UserSettings.KeyboardManufacturer.Asus:
        return CheatHooks.TryInitialize();
      default:
        return false;
    }
  }

  public static void SetBackendEnabled(bool reset)
  {
    if (reset)
      ManufacturerDispatcher.ResetDevice();
    switch (UserSettings.Instance.KeyboardRGBManufacturer)
    {
      case UserSettings.KeyboardManufacturer.Corsair:
        CorsairBackend.Refresh();
        break;
      case UserSettings.KeyboardManufacturer.Logitech:
        LogitechBackend.Refresh();
        break;
      case UserSettings.KeyboardManufacturer.Razer:
        CheatHotkeys.RunOnUiThreadAsync();
        break;
      case UserSettings.KeyboardManufacturer.Roccat:
        RoccatBackend.Refresh();
        break;
      case UserSettings.KeyboardManufacturer.SteelSeries:
        SteelSeriesBackend.GetInstance().Refresh();
        break;
      case UserSettings.KeyboardManufacturer.Asus:
        CheatHooks.ScheduleRefresh();
        break;
    }
  }

  public static void ApplyBinding(Cheat cheat)
  {
    switch (UserSettings.Instance.KeyboardRGBManufacturer)
    {
      case UserSettings.KeyboardManufacturer.Corsair:
        CorsairBackend.ApplyCheat(cheat, true);
        break;
      case UserSettings.KeyboardManufacturer.Logitech:
        LogitechBackend.ApplyCheat(cheat, true);
        break;
      case UserSettings.KeyboardManufacturer.Razer:
        CheatHotkeys.ApplyCheatOnUi(cheat);
        break;
      case UserSettings.KeyboardManufacturer.Roccat:
        RoccatBackend.ApplyCheat(cheat);
        break;
      case UserSettings.KeyboardManufacturer.SteelSeries:
        SteelSeriesBackend.GetInstance().ApplyCheat(cheat);
        break;
      case UserSettings.KeyboardManufacturer.Asus:
        CheatHooks.ApplyCheat(cheat);
        break;
    }
  }

  public static void ResetDevice()
  {
    if (UserSettings.Instance.KeyboardRGBManufacturer == UserSettings.KeyboardManufacturer.Logitech)
      LogitechBackend.RestoreLighting();
    else
      ManufacturerDispatcher.ResetBackend();
  }

  public static void ReinitializeDevice()
  {
    ManufacturerDispatcher.ResetBackend();
    if (UserSettings.Instance.KeyboardRGBManufacturer != UserSettings.KeyboardManufacturer.Razer)
      return;
    CheatHotkeys.ResetSession();
  }

  public static void ResetBackend()
  {
    switch (UserSettings.Instance.KeyboardRGBManufacturer)
    {
      case UserSettings.KeyboardManufacturer.Corsair:
        CorsairBackend.Shutdown();
        break;
      case UserSettings.KeyboardManufacturer.Logitech:
        LogitechBackend.Shutdown();
        break;
      case UserSettings.KeyboardManufacturer.Razer:
        CheatHotkeys.ShutdownEngine();
        break;
      case UserSettings.KeyboardManufacturer.Roccat:
        RoccatBackend.Shutdown();
        break;
      case UserSettings.KeyboardManufacturer.SteelSeries:
        SteelSeriesBackend.GetInstance().Shutdown();
        break;
    }
  }

  public static bool IsButtonVisible(Cheat cheat)
  {
    if (cheat.Hotkey == null || cheat.Hotkey.Key == Key.None || cheat.Hotkey.Modifiers != ModifierKeys.None)
      return true;
    return cheat.ActivateButtonVisible;
  }

  public static async void ShowDelayedMessage(string message)
  {
    while (Application.Current.MainWindow == null)
      await Task.Delay(2000);
    MessageBox.Show(message, StringTable2.Get(-1980126725), MessageBoxButton.OK, MessageBoxImage.Hand);
  }
}
