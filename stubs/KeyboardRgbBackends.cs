/*
 * Stand-ins for the six keyboard RGB backends that ManufacturerDispatcher drives, each a wrapper
 * around its vendor's lighting SDK: Corsair, Logitech, Razer (CheatHotkeys), Roccat, SteelSeries
 * and Asus (CheatHooks). The SDKs and the keyboards are not here, so no backend initialises and
 * every other call leaves the lighting as it is.
 */
internal static class CorsairBackend
{
    public static bool TryInitialize() => false;

    public static void Refresh()
    {
    }

    public static void ApplyCheat(Cheat cheat, bool refresh)
    {
    }

    public static void Shutdown()
    {
    }
}

internal static class LogitechBackend
{
    public static bool TryInitialize() => false;

    public static void Refresh()
    {
    }

    public static void ApplyCheat(Cheat cheat, bool refresh)
    {
    }

    public static void RestoreLighting()
    {
    }

    public static void Shutdown()
    {
    }
}

/// <summary>
/// The Razer backend.
/// </summary>
internal static class CheatHotkeys
{
    public static bool TryInitialize() => false;

    public static void RunOnUiThreadAsync()
    {
    }

    public static void ApplyCheatOnUi(Cheat cheat)
    {
    }

    public static void ResetSession()
    {
    }

    public static void ShutdownEngine()
    {
    }
}

internal static class RoccatBackend
{
    public static bool TryInitialize() => false;

    public static void Refresh()
    {
    }

    public static void ApplyCheat(Cheat cheat)
    {
    }

    public static void Shutdown()
    {
    }
}

internal sealed class SteelSeriesBackend
{
    private static readonly SteelSeriesBackend instance = new SteelSeriesBackend();

    public static SteelSeriesBackend GetInstance() => instance;

    public bool TryInitialize() => false;

    public void Refresh()
    {
    }

    public void ApplyCheat(Cheat cheat)
    {
    }

    public void Shutdown()
    {
    }
}

/// <summary>
/// The Asus backend.
/// </summary>
internal static class CheatHooks
{
    public static bool TryInitialize() => false;

    public static void ScheduleRefresh()
    {
    }

    public static void ApplyCheat(Cheat cheat)
    {
    }
}
