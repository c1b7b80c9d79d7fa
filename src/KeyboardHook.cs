/*
 * A global low-level keyboard hook: while started, it raises KeyPressed for every key pressed in
 * the system, whichever window has the focus, so that trainer hotkeys work inside the game. It must
 * be started on a thread that pumps messages, such as the UI thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Input;

public sealed class KeyboardHook : IDisposable
{
    private const int WH_KEYBOARD_LL = 13;
    private const int WM_KEYDOWN = 0x0100;
    private const int WM_SYSKEYDOWN = 0x0104;

    private delegate IntPtr HookProc(int code, IntPtr message, IntPtr data);

    [DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr SetWindowsHookEx(int hookId, HookProc callback, IntPtr module, uint threadId);

    [DllImport("user32.dll")]
    private static extern bool UnhookWindowsHookEx(IntPtr hook);

    [DllImport("user32.dll")]
    private static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr message, IntPtr data);

    [DllImport("user32.dll")]
    private static extern short GetAsyncKeyState(int virtualKey);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr GetModuleHandle(string moduleName);

    /// <summary>
    /// Kept in a field, so the delegate the system calls back is not collected while hooked.
    /// </summary>
    private readonly HookProc callback;

    private IntPtr hook;

    public event EventHandler<KeyboardHookEventArgs> KeyPressed;

    public KeyboardHook()
    {
        callback = OnKeyboardEvent;
    }

    public void Start()
    {
        if (hook == IntPtr.Zero)
        {
            hook = SetWindowsHookEx(WH_KEYBOARD_LL, callback, GetModuleHandle(null), 0);
        }
    }

    public void Stop()
    {
        if (hook != IntPtr.Zero)
        {
            UnhookWindowsHookEx(hook);
            hook = IntPtr.Zero;
        }
    }

    public void Dispose()
    {
        Stop();
    }

    private IntPtr OnKeyboardEvent(int code, IntPtr message, IntPtr data)
    {
        if (code >= 0 && (message == WM_KEYDOWN || message == WM_SYSKEYDOWN))
        {
            // The hook data starts with the virtual-key code of the key.
            Key key = KeyInterop.KeyFromVirtualKey(Marshal.ReadInt32(data));
            KeyPressed?.Invoke(this, new KeyboardHookEventArgs(key, GetModifiers()));
        }
        return CallNextHookEx(hook, code, message, data);
    }

    private static ModifierKeys GetModifiers()
    {
        ModifierKeys modifiers = ModifierKeys.None;
        if (IsHeld(KeyInterop.VirtualKeyFromKey(Key.LeftAlt)) || IsHeld(KeyInterop.VirtualKeyFromKey(Key.RightAlt)))
        {
            modifiers |= ModifierKeys.Alt;
        }
        if (IsHeld(KeyInterop.VirtualKeyFromKey(Key.LeftCtrl)) || IsHeld(KeyInterop.VirtualKeyFromKey(Key.RightCtrl)))
        {
            modifiers |= ModifierKeys.Control;
        }
        if (IsHeld(KeyInterop.VirtualKeyFromKey(Key.LeftShift)) || IsHeld(KeyInterop.VirtualKeyFromKey(Key.RightShift)))
        {
            modifiers |= ModifierKeys.Shift;
        }
        if (IsHeld(KeyInterop.VirtualKeyFromKey(Key.LWin)) || IsHeld(KeyInterop.VirtualKeyFromKey(Key.RWin)))
        {
            modifiers |= ModifierKeys.Windows;
        }
        return modifiers;
    }

    private static bool IsHeld(int virtualKey)
    {
        return (GetAsyncKeyState(virtualKey) & 0x8000) != 0;
    }
}
