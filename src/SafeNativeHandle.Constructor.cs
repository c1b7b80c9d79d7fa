/*
 * The constructor of SafeNativeHandle (SafeNativeHandle.cs holds the rest of this class).
 */
internal sealed partial class SafeNativeHandle
{
    private SafeNativeHandle(bool ownsHandle)
        : base(ownsHandle)
    {
    }
}
