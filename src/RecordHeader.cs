public struct RecordHeader
{
    private uint mStart;
    private ushort mLength;
    private ushort mEnd;

    public readonly uint GetOffset()
    {
        ref readonly var @this = ref this;

        var value = @this.mStart;

        return value;
    }

    private void SetOffset(uint value)
    {
        this.mStart = value;
    }

    public readonly ushort GetKind()
    {
        ref readonly var @this = ref this;

        var value = @this.mLength;

        return value;
    }

    private void SetKind(ushort value)
    {
        this.mLength = value;
    }

    public readonly ushort GetFlags()
    {
        ref readonly var @this = ref this;

        var value = @this.mEnd;

        return value;
    }

    private void SetFlags(ushort value)
    {
        this.mEnd = value;
    }

    public static RecordHeader Read(Source source)
    {
        var header = new RecordHeader();
        header.SetOffset(source.ReadUInt32());
        header.SetKind(source.ReadUInt16());
        header.SetFlags(source.ReadUInt16());
        return header;
    }
}
