/*
 * A key pressed anywhere in the system, with the modifier keys held at the time.
 */
using System;
using System.Windows.Input;

public sealed class KeyboardHookEventArgs : EventArgs
{
    public KeyboardHookEventArgs(Key key, ModifierKeys modifiers)
    {
        Key = key;
        Modifiers = modifiers;
    }

    public Key Key { get; }

    public ModifierKeys Modifiers { get; }
}
