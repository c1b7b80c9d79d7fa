using System;
using System.ComponentModel;

/// <summary>
/// Identifies the key of a <see cref="ValueHandle"/> that is associated with an instance of <see cref="Register2"/>.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public readonly struct ValueHandle : IEquatable<ValueHandle>
{
    public readonly Register2 Raw;

    /// <summary>
    /// Initializes a new instance of the <see cref="ValueHandle"/> type.
    /// </summary>
    /// <param name="id">The unique identifier.</param>
    /// <exception cref="ArgumentException">Throws when the specified identifier is not valid.</exception>
    internal ValueHandle(Register2 id)
    {
        if (!InstructionTable.IsInRange71To76(id))
        {
            throw new ArgumentException($"Invalid unit identifier: {id}.", nameof(id));
        }

        this.Raw = id;
    }

    /// <summary>
    /// Returns the underlying value from <see cref="ValueHandle"/>.
    /// </summary>
    /// <param name="value">The handle to convert.</param>
    public static implicit operator Register2(ValueHandle value)
    {
        var @this = value;
        var number = @this.Raw;

        return number;
    }

    /// <inheritdoc/>
    public bool Equals(ValueHandle other)
    {
        ref readonly var @this = ref this;

        return @this.Raw == other.Raw;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        ref readonly var @this = ref this;

        var hashCode = (int)@this.Raw;

        return hashCode;
    }

    /// <inheritdoc/>
    public override bool Equals(object? obj)
    {
        return obj is ValueHandle unit && this.Equals(unit);
    }
    /// <summary>
    /// Determines whether the left instance of <see cref="ValueHandle"/> equals the right one.
    /// </summary>
    /// <param name="left">The left instance.</param>
    /// <param name="right">The right instance.</param>
    /// <returns>Value indicating whether two instance of <see cref="ValueHandle"/> have the same value.</returns>
    public static bool operator ==(ValueHandle left, ValueHandle right)
    {
        var eqLeft = left;
        var eqRight = right;
        var eq = eqLeft.Equals(eqRight);

        return eq;
    }

    /// <summary>
    /// Determines whether the left instance of <see cref="ValueHandle"/> does not equal the right one.
    /// </summary>
    /// <param name="left">The left instance.</param>
    /// <param name="right">The right instance.</param>
    /// <returns>Value indicating whether two instance of <see cref="ValueHandle"/> have different values.</returns>
    public static bool operator !=(ValueHandle left, ValueHandle right)
    {
        var eqLeft = left;
        var eqRight = right;
        var eq = !eqLeft.Equals(eqRight);

        return eq;
    }
}
