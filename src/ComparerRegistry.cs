using System;
using System.Collections.Generic;

#nullable disable

public sealed partial class ComparerRegistry
{
    private static readonly Dictionary<Type, ComparerKind> comparerKinds = new()
    {
        [typeof(TimeSpan2)] = default,
    };

    /// <summary>Returns a <see cref="IComparer{T}" /> implementation, if possible, for the provided type argument.</summary>
    /// <typeparam name="T">A type to get an <see cref="IComparer{T}" /> for.</typeparam>
    public static IComparer<T> GetComparer<T>()
    {
        if (comparerKinds.TryGetValue(typeof(T), out var value))
        {
            if (value == default(ComparerKind))
                return (IComparer<T>)(object)new RangeComparer();
            return null;
        }

        return null;
    }
}
