/// <summary>
/// Tree node holding three raw values read from a Source. Create sets the document, index and kind,
/// then reads two 32-bit values and one 16-bit value in that fixed order, so the source must be
/// positioned at their start. The setters are private, so Create is the only way to fill these
/// values; DefaultValues lists the single kind ValueDescriptor.
/// </summary>
public sealed class ValueDescriptor : TreeNode
{
    private uint firstValue;
    private uint secondValue;
    private ushort shortValue;

    public static readonly Kind[] DefaultValues = new Kind[] { Kind.ValueDescriptor };

    public uint GetFirstValue()
    {
        return firstValue;
    }

    private void SetFirstValue(uint value)
    {
        firstValue = value;
    }

    public uint GetSecondValue()
    {
        return secondValue;
    }

    private void SetSecondValue(uint value)
    {
        secondValue = value;
    }

    public ushort GetShortValue()
    {
        return shortValue;
    }

    private void SetShortValue(ushort value)
    {
        shortValue = value;
    }

    public static ValueDescriptor Create(Source source, RecordIndex document, int index, Kind kind)
    {
        ValueDescriptor descriptor = new ValueDescriptor();
        descriptor.SetDocument(document);
        descriptor.SetIndex(index);
        descriptor.SetKind(kind);
        descriptor.SetFirstValue(source.ReadUInt32());
        descriptor.SetSecondValue(source.ReadUInt32());
        descriptor.SetShortValue(source.ReadUInt16());
        return descriptor;
    }
}
