using System;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Points the program's per-user folders at a folder of the test run's own.
/// </summary>
internal static class TestEnvironment
{
    internal static readonly string Home = Path.Combine(Path.GetTempPath(), "app-tests-" + Environment.ProcessId);

    [ModuleInitializer]
    internal static void Initialize()
    {
        Directory.CreateDirectory(Path.Combine(Home, ".config"));
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
    }
}
