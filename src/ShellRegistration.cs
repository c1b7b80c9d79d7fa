using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

#nullable disable

internal static class ShellRegistration
{
    public static void RegisterContextMenu()
    {
        string executablePath;
        RegistryKey key = default, iconKey = default;
        try
        {
            executablePath = Process.GetCurrentProcess().MainModule.FileName;
            RegistryKey existingKey = Registry.ClassesRoot.OpenSubKey(StringTable2.net(-1980114966), true);
            if (existingKey != null)
                key = existingKey;
            else
            {
                key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980114966));
            }

            key.SetValue(string.Empty, StringTable2.net(-1980114951));
            key.SetValue(StringTable2.net(-1980115040), string.Empty);
            RegistryKey existingIconKey = key.OpenSubKey(StringTable2.net(-1980115021), true);
            if (existingIconKey != null)
                iconKey = existingIconKey;
            else
            {
                iconKey = Registry.LocalMachine.CreateSubKey(StringTable2.net(-1980115123), true);
            }

            iconKey.SetValue(string.Empty, Path.GetFileName(executablePath));
            iconKey.Close();
            key = key.OpenSubKey(StringTable2.net(-1980115076), true);
            if (key == null)
                key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980115179));
            key.SetValue(string.Empty, executablePath + StringTable2.net(-1980115145));
            Version minimumVersion = new Version(6, 2, 9200, 0);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                if (Environment.OSVersion.Version >= minimumVersion)
                {
                    key = Registry.LocalMachine.OpenSubKey(StringTable2.net(-1980115143), true);
                    if (key == null)
                        key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980114966));
                    key.SetValue(string.Empty, StringTable2.net(-1980114951));
                    key.SetValue(StringTable2.net(-1980115040), string.Empty);
                    iconKey = key.OpenSubKey(StringTable2.net(-1980115021), true);
                    if (iconKey == null)
                        iconKey = Registry.LocalMachine.CreateSubKey(StringTable2.net(-1980115123));
                    iconKey.SetValue(string.Empty, Path.GetFileName(executablePath));
                    iconKey.Close();
                    key = key.OpenSubKey(StringTable2.net(-1980115076), true);
                    if (key == null)
                        key = Registry.ClassesRoot.CreateSubKey(StringTable2.net(-1980115179));
                    key.SetValue(string.Empty, Process.GetCurrentProcess().MainModule.FileName + StringTable2.net(-1980115145));
                }
            }
        }
        catch (Exception ex)
        {
            GlobalState.WriteLog($"{StringTable2.net(-1980115239)}{ex}");
        }
    }
}
