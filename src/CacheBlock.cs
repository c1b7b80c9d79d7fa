using System;

internal sealed class CacheBlock
{
    public byte[] Data;
    public int Offset;
    public int Length;
    public DateTime Timestamp;
}
