/// <summary>
/// A tree node filled only by Create. Create sets its document, index and kind, then reads a status
/// code, a 32-bit length, a payload type and a native string from the source, in that order.
/// </summary>
public sealed class MessageHeader : TreeNode
{
    private StatusCode header;
    private uint length;
    private PayloadType payload;
    public NativeString Extension;

    public static readonly Kind[] DefaultTags = { Kind.MessageHeader };

    public StatusCode GetHeader()
    {
        return this.header;
    }

    private void SetHeader(StatusCode value)
    {
        this.header = value;
    }

    public uint GetLength()
    {
        return this.length;
    }

    private void SetLength(uint value)
    {
        this.length = value;
    }

    public PayloadType GetPayload()
    {
        return this.payload;
    }

    private void SetPayload(PayloadType value)
    {
        this.payload = value;
    }

    /// <summary>
    /// Reads are sequential, so their order must match the source layout. Header, length and
    /// payload have private setters, so they stay fixed after creation.
    /// </summary>
    public static MessageHeader Create(Source source, RecordIndex document, int index, Kind kind)
    {
        var header = new MessageHeader();
        header.SetDocument(document);
        header.SetIndex(index);
        header.SetKind(kind);
        header.SetHeader(StatusCode.Read(source));
        header.SetLength(source.ReadUInt32());
        header.SetPayload((PayloadType)source.ReadPayloadType());
        header.Extension = source.ReadNativeString();
        return header;
    }
}
