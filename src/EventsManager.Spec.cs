/*
 * Builds tree nodes for scan sessions and provides small byte-array and array helpers.
 * ScanSession.Create sets the inherited document, index and kind, then takes both the wrapper
 * status and the Context string from the same source, in that order. The wrapper can only be set
 * through Create, so callers can read it but never replace it.
 */
using System;

public sealed class ScanSession : TreeNode
{
    private StatusCode _wrapper;

    public NativeString Context;

    public static readonly Kind[] Codes = { (Kind)4360, (Kind)4361 };

    public StatusCode GetWrapper()
    {
        return _wrapper;
    }

    private void SetWrapper(StatusCode wrapper)
    {
        _wrapper = wrapper;
    }

    public static ScanSession Create(Source source, RecordIndex document, int index, Kind kind)
    {
        var session = new ScanSession();
        session.SetDocument(document);
        session.SetIndex(index);
        session.SetKind(kind);
        session.SetWrapper(StatusCode.Read(source));
        session.Context = source.GetNativeString();
        return session;
    }
}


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
