/*
 * A controller button being edited: the button the editor starts from, and the button it answers
 * with.
 */
using System;
using App;

public sealed class ControllerEventArgs : EventArgs
{
    public ControllerButton Result { get; set; }

    public ControllerButton CurrentButton { get; set; }
}
