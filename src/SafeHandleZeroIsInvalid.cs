/*
 * A SafeHandle whose zero handle value is invalid.
 */
using System;
using System.Runtime.InteropServices;

internal abstract class SafeHandleZeroIsInvalid : SafeHandle
{
    protected SafeHandleZeroIsInvalid(bool ownsHandle)
        : base(IntPtr.Zero, ownsHandle)
    {
    }

    public override bool IsInvalid => handle == IntPtr.Zero;
}
