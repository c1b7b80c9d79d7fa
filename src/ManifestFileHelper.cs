/*
 * Scans the current user's GamingServices package repository in the registry and keeps only
 * packages whose root folder holds a MicrosoftGame.config, either at the top or under Content. For
 * each one it builds a GameEntry if a display name can be found. The package full name is turned
 * into a family name through kernel32. The family name is then parsed as a shell:AppsFolder item
 * so the shell can supply the name, and AppxManifest.xml is read only when the shell gives none.
 * The shell parsing string becomes the entry's launch path.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using App.Trainers;

internal static class ManifestFileHelper
{
    [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
    public static extern IntPtr PackageFamilyNameFromFullName(string packageFullName, ref uint bufferLength, StringBuilder packageFamilyName);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern int SHCreateItemFromParsingName(
    [MarshalAs(UnmanagedType.LPWStr)] string path,
    IntPtr pbc,
    [In] ref Guid riid,
    [MarshalAs(UnmanagedType.Interface)] out IShellItemInterop shellItem);

    /// <summary>
    /// Returns an empty list when the repository key is absent. A package that lacks a Current or
    /// PackageRoot string, a config file, a family name or a display name is left out without being
    /// reported.
    /// </summary>
    public static List<GameEntry> ConvertGamePassGamesToAuroraApps()
    {
        RegistryKey? packageKeyValue = null;
        List<GameEntry> _games = new();
        var subKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\GamingServices\PackageRepository\Package");
        if (subKey != null)
        {
            foreach (string packageKey in subKey.GetSubKeyNames())
            {
                packageKeyValue = subKey.OpenSubKey(packageKey);
                // some of the packge keys are directories and have no values.
                var packageFullName = packageKeyValue?.GetValue("Current");
                // PackageRoot is read only when Current exists, so both values must be strings for
                // the package to count.
                var packagePath = packageFullName != null ? packageKeyValue?.GetValue("PackageRoot") : null;
                if (packageFullName is string fullName && packagePath is string path &&
                    (System.IO.File.Exists(System.IO.Path.Combine(path, "MicrosoftGame.config")) || System.IO.File.Exists(System.IO.Path.Combine(path, @"Content\MicrosoftGame.config"))))
                {
                    // The interface id passed to the shell comes from a resource lookup and is
                    // rebuilt for every package.
                    Guid shellItemId = new Guid(ResourceLookup.GetString(1410765266));
                    uint bufferLength = 0;
                    StringBuilder packageFamilyName = new();
                    // The first call uses a zero-length buffer, and only a result of 122 goes on
                    // to allocate bufferLength characters and call again. Any other first result
                    // drops the package.
                    IntPtr result = PackageFamilyNameFromFullName(fullName, ref bufferLength, packageFamilyName);
                    if (result.ToInt32() == 122)
                    {
                        packageFamilyName = new StringBuilder((int)bufferLength);
                        result = PackageFamilyNameFromFullName(fullName, ref bufferLength, packageFamilyName);
                        // The second call must return 0 for the family name to be used; otherwise
                        // the package is skipped.
                        if (result.ToInt32() == 0)
                        {
                            // The first attempt addresses the package's App entry. If the shell
                            // returns no item, a second parsing string with a suffix from a
                            // resource lookup is tried.
                            string applicationUserModelID = $"shell:AppsFolder\\{packageFamilyName}!App";
                            SHCreateItemFromParsingName(applicationUserModelID, IntPtr.Zero, ref shellItemId, out IShellItemInterop shellItem);
                            if (shellItem == null)
                            {
                                applicationUserModelID = $"shell:AppsFolder\\{packageFamilyName}" + ResourceLookup.GetString(1410764800);
                                SHCreateItemFromParsingName(applicationUserModelID, IntPtr.Zero, ref shellItemId, out shellItem);
                            }

                            // This stays zero when neither parsing string produced a shell item,
                            // which sends control to the manifest fallback.
                            IntPtr displayNamePtr = IntPtr.Zero;
                            if (shellItem != null)
                            {
                                shellItem.GetDisplayName(0, out displayNamePtr);
                            }

                            string? displayName = string.Empty;
                            if (displayNamePtr == IntPtr.Zero)
                            {
                                string manifestFile = System.IO.Path.Combine(path, "AppxManifest.xml");
                                // Without a manifest there is no other source for the name, so the
                                // loop moves on to the next package key.
                                if (!System.IO.File.Exists(manifestFile))
                                {
                                    continue;
                                }
                                try
                                {
                                    var manifest = new XmlDocument();
                                    manifest.Load(manifestFile);
                                    var nm = manifest.GetElementsByTagName("DisplayName");
                                    // Only the first DisplayName element is read. A value starting
                                    // with ms-resource: leaves displayName empty, so the package
                                    // is dropped below.
                                    if (nm.Count > 0 && !nm[0].InnerText.StartsWith("ms-resource:"))
                                        displayName = nm[0].InnerText;
                                }
                                catch (Exception ex)
                                {
                                    // A manifest that fails to load is logged and leaves the name
                                    // empty, so one bad file skips only that package instead of
                                    // ending the scan.
                                    AppContext.LogError("Xml read error on: " + manifestFile + " .Message: " + ex.Message);
                                }
                            }
                            else
                            {
                                displayName = Marshal.PtrToStringUni(displayNamePtr);
                            }

                            // A null name from the shell and an empty manifest name both end here
                            // without adding an entry.
                            if (!string.IsNullOrEmpty(displayName))
                            {
                                GameEntry game = new()
                                {
                                    GameName = displayName,
                                    AppId = packageFamilyName.ToString(),
                                    Distribution = StorePlatform.GamePass
                                };
                                // The path is the last parsing string tried, which may be the
                                // suffixed form, even when the name came from the manifest.
                                game.SetPath(applicationUserModelID);
                                _games.Add(game);
                            }
                        }
                    }
                }
            }
        }
        subKey?.Close();
        packageKeyValue?.Close();
        return _games;
    }

    /// <summary>
    /// COM view of a shell item. Members must stay in this order because COM dispatches calls by
    /// slot position. PreserveSig members return the raw HRESULT instead of throwing, and only
    /// GetDisplayName is called here.
    /// </summary>
    [ComImport]
    [Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IShellItemInterop
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        IntPtr BindToHandler([In] IntPtr pbc, [In] ref Guid bhid, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetParent([MarshalAs(UnmanagedType.Interface)] out IShellItemInterop ppsi);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        IntPtr GetDisplayName([In] int sigdnName, out IntPtr ppszName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAttributes([In] int sfgaoMask, out int psfgaoAttribs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        IntPtr Compare([In][MarshalAs(UnmanagedType.Interface)] IShellItemInterop psi, [In] int hint, out int piOrder);
    }
}
