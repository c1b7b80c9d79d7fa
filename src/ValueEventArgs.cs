/*
 * Event data that carries one value, such as the text of a search box.
 */
using System;

public sealed class ValueEventArgs<T> : EventArgs
{
    public ValueEventArgs(T value)
    {
        Value = value;
    }

    public T Value { get; }
}
