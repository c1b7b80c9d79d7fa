/*
 * A hotkey being edited: the hotkey the editor starts from, and the hotkey it answers with.
 */
using System;

public sealed class HotkeyEventArgs : EventArgs
{
    public HotKey Result { get; set; }

    public HotKey CurrentHotkey { get; set; }
}
