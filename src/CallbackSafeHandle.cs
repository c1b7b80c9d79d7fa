/*
 * Wraps a native handle so that SafeHandle lifetime management frees it through a caller-supplied
 * function. Handle values 0 and -1 count as invalid. The protected constructor leaves the callback
 * unset, so a subclass can provide one by overriding GetReleaseCallback.
 */
using System;
using System.Diagnostics;
using System.Security;
using Microsoft.Win32.SafeHandles;

public class CallbackSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private readonly Func<nint, bool> _releaseCallback;

    protected CallbackSafeHandle(nint handle, bool ownsHandle)
        : base(ownsHandle)
    {
        SetHandle(handle);
    }

    public CallbackSafeHandle(nint userHandle, Func<nint, bool> freeHandle, bool ownsHandle = true)
        : base(ownsHandle)
    {
        SetHandle(userHandle);
        // A null release function throws at construction.
        _releaseCallback = freeHandle ?? throw new ArgumentNullException(StringTable2.net(-1980157666));
    }

    protected virtual Func<nint, bool> GetReleaseCallback()
    {
        return _releaseCallback;
    }

    public static implicit operator nint(CallbackSafeHandle safeHandle)
    {
        // Returns the raw value without adding a reference, so the handle can be released while
        // the caller still holds it.
        return safeHandle.DangerousGetHandle();
    }

    [SecurityCritical]
    protected override bool ReleaseHandle()
    {
        if (IsInvalid)
        {
            return true;
        }

        try
        {
            Func<nint, bool> func = GetReleaseCallback();
            // A missing callback counts as a successful release.
            bool result = func == null ? true : func(handle);
            SetHandle(IntPtr.Zero);
            return result;
        }
        catch (Exception ex)
        {
            // A throwing callback is logged and reported as success, and the handle field is left
            // as it was.
            Trace.TraceError(ex.Message);
        }

        return true;
    }
}
