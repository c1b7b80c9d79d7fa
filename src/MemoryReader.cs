/// <summary>
/// Provides sequential reading of values from a block of memory.
/// </summary>
public class MemoryReader : Source
{
    /// <summary>
    /// Provides start of the block.
    /// </summary>
    private readonly unsafe byte* m_start;

    /// <summary>
    /// Provides current read position.
    /// </summary>
    private unsafe byte* m_current;

    /// <summary>
    /// Provides length of the block.
    /// </summary>
    private readonly long m_length;

    /// <summary>
    /// Initializes new instance of <see cref="MemoryReader"/>.
    /// </summary>
    /// <param name="start">Start of the block.</param>
    /// <param name="length">Length of the block.</param>
    public unsafe MemoryReader(byte* start, long length)
    {
        this.m_start = start;
        this.m_current = start;
        this.m_length = length;
    }

    /// <summary>
    /// Gets length of the block.
    /// </summary>
    public long GetLength()
    {
        return this.m_length;
    }

    /// <summary>
    /// Gets or sets read position relative to the start of the block.
    /// </summary>
    public unsafe long Position
    {
        get => this.m_current - this.m_start;
        set => this.m_current = this.m_start + value;
    }

    /// <summary>
    /// Gets count of bytes left to read.
    /// </summary>
    public long GetRemaining()
    {
        return this.GetLength() - this.Position;
    }

    /// <summary>
    /// Creates new reader over the same block at the current position.
    /// </summary>
    public virtual unsafe Source CloneAtPosition()
    {
        var reader = new MemoryReader(this.m_start, this.GetLength());
        reader.Position = this.Position;
        return reader;
    }

    public unsafe byte ReadByte()
    {
        byte value = *this.m_current;
        this.m_current += 1;
        return value;
    }

    public unsafe short ReadInt16()
    {
        short value = *(short*)this.m_current;
        this.m_current += 2;
        return value;
    }

    public unsafe ushort ReadUInt16()
    {
        ushort value = *(ushort*)this.m_current;
        this.m_current += 2;
        return value;
    }

    public unsafe int ReadInt32()
    {
        int value = *(int*)this.m_current;
        this.m_current += 4;
        return value;
    }

    public unsafe uint ReadUInt32()
    {
        uint value = *(uint*)this.m_current;
        this.m_current += 4;
        return value;
    }

    public unsafe long ReadInt64()
    {
        long value = *(long*)this.m_current;
        this.m_current += 8;
        return value;
    }

    public unsafe ulong ReadUInt64()
    {
        ulong value = *(ulong*)this.m_current;
        this.m_current += 8;
        return value;
    }

    /// <summary>
    /// Reads zero terminated single-byte string.
    /// </summary>
    public unsafe NativeString ReadAsciiString()
    {
        byte* start = this.m_current;
        byte* end = start;
        while (*end != 0)
        {
            end++;
        }

        this.m_current = end + 1;
        return new NativeString(new MemoryBuffer(start, (int)(end - start)), NativeString.ObjectKind.Ascii);
    }

    /// <summary>
    /// Reads zero terminated UTF-16 string.
    /// </summary>
    public unsafe NativeString ReadUtf16String()
    {
        ushort* start = (ushort*)this.m_current;
        ushort* end = start;
        while (*end != 0)
        {
            end++;
        }

        this.m_current = (byte*)(end + 1);
        return new NativeString(new MemoryBuffer((byte*)start, (int)((byte*)end - (byte*)start)), NativeString.ObjectKind.Utf16);
    }

    /// <summary>
    /// Copies bytes from the current position to the destination.
    /// </summary>
    public unsafe void CopyTo(byte* destination, uint count)
    {
        MemoryBuffer.CopyDelegate(destination, this.m_current, count);
        this.m_current += count;
    }

    /// <summary>
    /// Skips specified count of bytes.
    /// </summary>
    public unsafe void Skip(uint count)
    {
        this.m_current += count;
    }

    /// <summary>
    /// Reads specified count of bytes as a buffer.
    /// </summary>
    public unsafe MemoryBuffer ReadSpan(uint count)
    {
        var buffer = new MemoryBuffer(this.m_current, (int)count);
        this.m_current += count;
        return buffer;
    }
}
