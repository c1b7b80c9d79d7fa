using System;

internal interface IByteBuffer : IDisposable
{
    int GetLength();
    void Peek(int index, out byte value);
    /// <summary>
    /// Poke takes the byte by ref, while Peek returns it through out.
    /// </summary>
    void Poke(int index, ref byte value);
    void Clear();
    IByteBuffer Slice();
}
