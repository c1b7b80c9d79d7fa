/*
 * A managed snapshot of a native memory-watcher record, copying its device type, base-register
 * value and optional ANSI name at construction.
 */
using System.Runtime.InteropServices;

public class NativeModule : AuroraConfigEvent
{
    private readonly BaseRegister _descriptor;
    private readonly string? _name;
    private readonly ExtDeviceType _deviceType;

    internal NativeModule(MemoryWatcherUnsafe watcherUnsafe)
    {
        _deviceType = watcherUnsafe.DeviceType;
        // A zero pointer gives a null name. Otherwise the ANSI text is copied into a managed
        // string, so later reads never touch the native pointer.
        _name = (watcherUnsafe.BaseRegisterStringPtr == nint.Zero)
            ? null
            : Marshal.PtrToStringAnsi(watcherUnsafe.BaseRegisterStringPtr);
        _descriptor = (BaseRegister)watcherUnsafe.BaseRegister;
    }

    public ExtDeviceType GetDeviceType()
    {
        return _deviceType;
    }

    public string? GetName()
    {
        return _name;
    }

    public BaseRegister GetDescriptor()
    {
        return _descriptor;
    }
}
