using System;

internal static class ArrayHelpers
{
    /// <summary>
    /// Throws when either array is null, returns true at once for the same instance, and returns
    /// false on a length mismatch or at the first differing byte.
    /// </summary>
    internal static bool ArraysEqual(byte[] arr1, byte[] arr2)
    {
        if (arr1 == null || arr2 == null)
        {
            throw new ArgumentNullException();
        }

        if (arr1 == arr2)
        {
            return true;
        }

        if (arr1.Length != arr2.Length)
        {
            return false;
        }

        for (var i = 0; i < arr1.Length; i++)
        {
            if (arr1[i] != arr2[i])
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Unlike the LINQ method, a null array throws instead of being treated as empty, and an empty
    /// array yields default(T).
    /// </summary>
    internal static T? FirstOrDefault<T>(T[] array)
    {
        if (array == null)
        {
            throw new ArgumentNullException();
        }

        return array.Length == 0 ? default : array[0];
    }
}
