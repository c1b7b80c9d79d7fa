/*
 * The event data a ProgressEventHandler receives; nothing in the source shows what it holds.
 */
using System;

public sealed class ValueChangedEventArgs : EventArgs
{
}
