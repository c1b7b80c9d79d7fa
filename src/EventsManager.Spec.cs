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

