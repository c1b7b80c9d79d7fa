/// <summary>
/// Holds a source and a mutable offset into it, so one cursor can be moved by SetOffset without
/// replacing the source reference.
/// </summary>
public sealed class OffsetCursor
{
    private readonly IChangeSink _source;
    private long _offset;

    public OffsetCursor(IChangeSink source, long offset)
    {
        _source = source;
        SetOffset(offset);
    }

    public IChangeSink GetSource()
    {
        return _source;
    }

    public long GetOffset()
    {
        return _offset;
    }

    public void SetOffset(long offset)
    {
        _offset = offset;
    }
}
