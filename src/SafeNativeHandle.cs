/*
 * Wraps a native handle so it is released through NativeMethods.CloseHandle. FromHandle adopts an
 * existing raw value, and ownsHandle decides whether the wrapper releases it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal sealed partial class SafeNativeHandle : SafeHandleZeroIsInvalid
{
    [SecurityCritical]
    internal HandleRef GetHandleRef(object wrapper)
    {
        return new HandleRef(wrapper, handle);
    }

    [SecurityCritical]
    protected override bool ReleaseHandle()
    {
        return NativeMethods.CloseHandle(handle);
    }

    [SecurityCritical]
    internal static SafeNativeHandle FromHandle(IntPtr handle, bool ownsHandle)
    {
        SafeNativeHandle safeHandle = new SafeNativeHandle(ownsHandle);
        safeHandle.handle = handle;
        return safeHandle;
    }
}
