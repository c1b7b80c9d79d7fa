using System;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Points the program's per-user folders at a folder of the test run's own, and gives the run an
/// opener of its own that opens nothing, for the web pages the program hands to the desktop.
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
        if (OperatingSystem.IsLinux())
        {
            string bin = Directory.CreateDirectory(Path.Combine(Home, "bin")).FullName;
            string opener = Path.Combine(bin, "xdg-open");
            File.WriteAllText(opener, "#!/bin/sh\n");
            File.SetUnixFileMode(opener, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }
    }
}
