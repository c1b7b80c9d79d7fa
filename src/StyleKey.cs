/*
 * Wraps a Register2 value in an immutable, equatable struct. The constructor throws
 * ArgumentException for any value the InstructionTable range check refuses. Equality and the ==
 * and != operators compare only Key, and an implicit conversion returns the raw value.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;


[EditorBrowsable(EditorBrowsableState.Never)]
public readonly struct StyleKey : IEquatable<StyleKey>
{
    public readonly Register2 Key;
    
    internal StyleKey(Register2 value)
    {
        if (!InstructionTable.IsInRange181To184(value))
            throw new ArgumentException($"Value {value} is not a defined value of {nameof(Register2)}", nameof(value));
        Key = value;
    }

    public static implicit operator Register2(StyleKey value) => value.Key;

    public bool Equals(StyleKey other) => Key == other.Key;

    /// <summary>
    /// The hash is Key's numeric value, so values that are equal always hash alike.
    /// </summary>
    public override int GetHashCode() => (int)Key;

    public override bool Equals(object obj)
    {
        if (obj is not StyleKey) return false;
        return Equals((StyleKey)obj);
    }
    public static bool operator ==(StyleKey left, StyleKey right) => left.Equals(right);
    public static bool operator !=(StyleKey left, StyleKey right) => !left.Equals(right);
}
