using System;
using System.Runtime.InteropServices;

/// <summary>
/// Declares a COM interface by its GUID that extends IShellLinkBase, so its own methods occupy the
/// vtable slots after the base interface's. Members must keep their declared order, because calls
/// are dispatched by position rather than by name. Strings are marshalled as LPWStr and object
/// arguments as COM interfaces.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("42f85136-db7e-439c-85f1-e4075d135fc8")]
internal interface IPropertyStoreCore : IShellLinkBase
{
    /// <summary>
    /// Attach is the only PreserveSig member and returns its status as an int. For every other
    /// method, interop turns a failing HRESULT into an exception.
    /// </summary>
    [PreserveSig]
    int Attach([In] nint parent);
    void SetValue([In] uint count, [In] ref ShellItemNative.StringPair pair);
    void Remove([In] uint index);
    void GetSize(out uint size);
    /// <summary>
    /// The cookie comes back as a uint, the same type that RemoveAt takes.
    /// </summary>
    void Add([In, MarshalAs(UnmanagedType.Interface)] ShellFolderHandle handle, out uint cookie);
    void RemoveAt([In] uint cookie);
    void SetItem([In] ShellItemNative.PropVariantValue value);
    void GetItem(out ShellItemNative.PropVariantValue value);
    void Insert([In, MarshalAs(UnmanagedType.Interface)] ShellLinkTarget target);
    void Append([In, MarshalAs(UnmanagedType.Interface)] ShellLinkTarget target);
    void GetFolder([MarshalAs(UnmanagedType.Interface)] out ShellLinkTarget target);
    void GetPrevious([MarshalAs(UnmanagedType.Interface)] out ShellLinkTarget target);
    void SetPath([In, MarshalAs(UnmanagedType.LPWStr)] string path);
    void GetFileName([MarshalAs(UnmanagedType.LPWStr)] out string name);
    void SetName([In, MarshalAs(UnmanagedType.LPWStr)] string name);
    void SetDescription([In, MarshalAs(UnmanagedType.LPWStr)] string description);
    void SetArguments([In, MarshalAs(UnmanagedType.LPWStr)] string arguments);
    void GetResult([MarshalAs(UnmanagedType.Interface)] out ShellLinkTarget target);
    void SetTarget([In, MarshalAs(UnmanagedType.Interface)] ShellLinkTarget target, ShellItemNative.PropertyFlags flags);
    void SetDefaultExtension([In, MarshalAs(UnmanagedType.LPWStr)] string extension);
    /// <summary>
    /// UnmanagedType.Error marshals the int as an HRESULT.
    /// </summary>
    void SetError([MarshalAs(UnmanagedType.Error)] int error);
    void SetId([In] ref Guid id);
    void Update();
    void SetHandle([MarshalAs(UnmanagedType.Interface)] nint handle);
}
