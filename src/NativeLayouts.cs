using System;
using System.Collections.Concurrent;
using System.Text;
using static NativeLayouts;
using System.Runtime.InteropServices;
using System.Security;
using System.Diagnostics.CodeAnalysis;

public static partial class NativeLayouts
{
    [VersionAttribute(1)]
    public struct RecordHeader
    {
        public FourCharCode Tag;
        public uint Size;
        public byte Flags;
        public byte Version;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        private byte[] label;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] serial;
        public uint Timestamp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private byte[] code;
        public uint Checksum;

        public string ReadTagText() => Encoding.ASCII.GetString(BitConverter.GetBytes((int)this.Tag)) ?? string.Empty;
        public string ReadLabel() => Encoding.ASCII.GetString(this.label) ?? string.Empty;
        public string ReadSerial() => Encoding.ASCII.GetString(this.serial) ?? string.Empty;
        public string ReadCode() => Encoding.ASCII.GetString(this.code) ?? string.Empty;
    }
}

internal sealed class NativeSafeHandle : Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid
{
    [SecurityCritical]
    internal NativeSafeHandle(IntPtr preexistingHandle)
        : base(false)
    {
        SetHandle(preexistingHandle);
    }

    public override bool IsInvalid
    {
        [SecuritySafeCritical]
        [SecurityCritical]
        get => handle == IntPtr.Zero;
    }

    [SecurityCritical]
    [SecuritySafeCritical]
    protected override bool ReleaseHandle() => CloseNativeHandle(new HandleRef(null, handle));

    [SecurityCritical]
    public static bool CloseNativeHandle(HandleRef hWnd) => NativeMethods3.CloseHandle(hWnd);
}
