/*
 * Finds the current user's packaged games by walking the per-user package repository in the
 * registry. It keeps only packages whose root folder holds MicrosoftGame.config or
 * AppxManifest.xml. Each full package name is turned into a family name through kernel32, and that
 * family name forms a shell:AppsFolder address. The shell item for that address supplies the
 * display name; when none is available, the DisplayName element of AppxManifest.xml is used
 * instead. Each named package becomes a GameViewModel tagged as GamePass, with the family name as
 * its id and the address as its launch target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using Microsoft.Win32;

internal static class GamePassScanner
{
    /// <summary>
    /// The result is read through ToInt32 as a status code. The length is passed in and comes back
    /// out, so a caller can first probe with zero and then size the buffer.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
    public static extern IntPtr PackageFamilyNameFromFullName(string appUserModelID, ref uint packageFamilyNameLength, StringBuilder packageFamilyName);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern int SHCreateItemFromParsingName([MarshalAs(UnmanagedType.LPWStr)] string pszPath, IntPtr pbc, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out IShellItemHandle ppv);

    /// <summary>
    /// Members are declared in native vtable order, because calls are dispatched by position.
    /// Inserting, removing or reordering them would make calls land in the wrong slot. PreserveSig
    /// members hand back the raw status instead of throwing.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE")]
    internal interface IShellItemHandle
    {
        [PreserveSig]
        IntPtr BindToHandler(
            [In] IntPtr pbc,
            [In] ref Guid bhid,
            [In] ref Guid riid,
            [MarshalAs(UnmanagedType.Interface)] out object ppv
        );
        void GetParent([MarshalAs(UnmanagedType.Interface)] out IShellItemHandle ppsi);

        [PreserveSig]
        IntPtr GetDisplayName([In] int sigdnName, out IntPtr ppszName);
        void GetAttributes([In] int sfgaoMask, out int psfgaoAttribs);
        [PreserveSig]
        IntPtr Compare([In, MarshalAs(UnmanagedType.Interface)] IShellItemHandle psi, [In] int hint, out int piOrder);
    }

    /// <summary>
    /// Returns an empty list, never null, when the repository key is missing or no package
    /// qualifies. A package that fails any check is skipped and gets no entry.
    /// </summary>
    public static List<GameViewModel> GetInstalledGames()
    {
        RegistryKey key, key1;
        List<GameViewModel> xgs = new List<GameViewModel>();

        key = Registry.CurrentUser.OpenSubKey("Software\\Classes\\Local Settings\\Software\\Microsoft\\Windows\\CurrentVersion\\AppModel\\Repository\\Packages");
        key1 = null;
        if (key != null)
            foreach (string keyname in key.GetSubKeyNames())
            {
                key1 = key.OpenSubKey(keyname);
                // Both PackageID and PackageRootFolder must be present. The casts to string below
                // assume both are string values.
                object o = key1?.GetValue("PackageID");
                if (o == null)
                    continue;
                object o2 = key1?.GetValue("PackageRootFolder");
                if (o2 == null)
                    continue;
                // Either file is enough to pass here, but the manifest fallback further down needs
                // AppxManifest.xml specifically.
                if (!File.Exists(Path.Combine((string)o2, "MicrosoftGame.config")) && !File.Exists(Path.Combine((string)o2, "AppxManifest.xml")))
                    continue;

                Guid BHID_SFObject = typeof(IShellItemHandle).GUID;

                // The first call passes a zero length and an empty builder, which fills in
                // packageFamilyNameLength. Only a result of 122 leads to the second call, made
                // with a builder of that capacity. Any other result skips the package.
                uint packageFamilyNameLength = 0;
                StringBuilder packageFamilyName = new StringBuilder();
                var result = PackageFamilyNameFromFullName((string)o, ref packageFamilyNameLength, packageFamilyName);

                if (result.ToInt32() == 122)
                {
                    packageFamilyName = new StringBuilder((int)packageFamilyNameLength);
                    result = PackageFamilyNameFromFullName((string)o, ref packageFamilyNameLength, packageFamilyName);

                    // if succeeded
                    if (result.ToInt32() == 0)
                    {
                        // The app id !App is tried first, and !Minecraft is tried only if no shell
                        // item comes back. sexyName keeps whichever address was tried last, and
                        // that address becomes LaunchUri.
                        var sexyName = "shell:AppsFolder\\" + packageFamilyName + "!App";
                        IShellItemHandle shellitem;
                        nint ptrDisplayName;

                        // The returned status is not checked; a null shellitem is what signals
                        // failure.
                        SHCreateItemFromParsingName(sexyName, IntPtr.Zero, ref BHID_SFObject, out shellitem);

                        if (shellitem == null)
                        {
                            sexyName = "shell:AppsFolder\\" + packageFamilyName + "!Minecraft";
                            SHCreateItemFromParsingName(sexyName, IntPtr.Zero, ref BHID_SFObject, out shellitem);
                        }

                        ptrDisplayName = IntPtr.Zero;

                        if (shellitem != null)
                            shellitem.GetDisplayName(0, out ptrDisplayName); // SIGDN_NORMALDISPLAY

                        string GameName = string.Empty;
                        // A zero pointer means there was no shell item or no display name, so the
                        // name is taken from the manifest.
                        if (ptrDisplayName == IntPtr.Zero)
                        {
                            var f = Path.Combine((string)o2, "AppxManifest.xml");
                            if (!File.Exists(f))
                                continue;

                            try
                            {
                                XmlDocument x = new XmlDocument();

                                x.Load(f);
                                var xn = x.GetElementsByTagName("DisplayName");
                                if (xn.Count <= 0)
                                    continue;
                                // A DisplayName value starting with ms-resource is not used, so
                                // that package gets no entry.
                                if (xn[0].InnerText.StartsWith(@"ms-resource"))
                                    continue;

                                GameName = xn[0].InnerText;
                            }
                            catch (Exception ex)
                            {
                                GlobalState.WriteLog("An error occurred while parsing " + f + ": " + ex.Message);
                            }
                        }
                        else
                        {
                            GameName = Marshal.PtrToStringUni(ptrDisplayName);
                        }

                        if (!String.IsNullOrEmpty(GameName))
                        {
                            xgs.Add(new GameViewModel()
                            {
                                GameName = GameName,
                                GameId = packageFamilyName.ToString(),
                                Distribution = App.DistributionPlatform.GamePass,
                                LaunchUri = sexyName
                            });
                        }
                    }
                }
            }
        key?.Close();
        key1?.Close();

        return xgs;
    }
}
