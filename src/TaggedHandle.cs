/*
 * Exposes the two lowest bits of a handle value as flags, and Empty returns one shared instance
 * that wraps the zero handle.
 */
using System;

public sealed partial class TaggedHandle : SafeHandleBase
{
    private static readonly TaggedHandle _empty = new TaggedHandle(IntPtr.Zero, true);

    public static TaggedHandle Empty()
    {
        return _empty;
    }

    public bool IsFlagOneSet()
    {
        return (handle.ToInt64() & 1L) != 0L;
    }

    public bool IsFlagTwoSet()
    {
        return (handle.ToInt64() & 2L) != 0L;
    }

    public bool HasLowBits()
    {
        return (handle.ToInt64() & 3L) != 0L;
    }
}
