/// <summary>
/// Represents one schema column whose only constructor path is Create, which attaches the owning
/// document, index and kind, then reads the column's fields from the source in a fixed sequence.
/// Because every setter is private, a column's values are fixed once Create returns.
/// </summary>
[ByteData(0)]
[Version(1)]
public sealed class SchemaColumn : TreeNode
{
    private uint sortOrder;
    private ushort width;
    private DataType2 dataType;
    private NativeString name;
    public static readonly Kind[] Kinds = new Kind[1]
    {
      Kind.SchemaColumn
    };

    public uint GetSortOrder()
    {
        return this.sortOrder;
    }

    private void SetSortOrder(uint v) => this.sortOrder = v;

    public ushort GetWidth()
    {
        return this.width;
    }

    private void SetWidth(ushort v) => this.width = v;

    public DataType2 GetDataType()
    {
        return this.dataType;
    }

    private void SetDataType(DataType2 v) => this.dataType = v;

    public NativeString Name
    {
        get => this.name;
        private set => this.name = value;
    }

    public static SchemaColumn Create(Source source, RecordIndex document, int index, Kind kind)
    {
        SchemaColumn column = new SchemaColumn();
        column.SetDocument(document);
        column.SetIndex(index);
        column.SetKind(kind);
        // These reads must stay in this order: a uint32 sort order, a uint16 width, one byte cast
        // to DataType2 without any range check, then a native string; reordering them would
        // misalign every later field.
        column.SetSortOrder(source.ReadUInt32());
        column.SetWidth(source.ReadUInt16());
        column.SetDataType((DataType2) source.ReadByte());
        column.Name = source.ReadNativeString();
        return column;
    }
}
