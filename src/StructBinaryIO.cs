using System.IO;
using System.Runtime.InteropServices;

internal static class StructBinaryIO<T> where T : unmanaged
{
    private static readonly int Size = Marshal.SizeOf<T>();

    public static unsafe T ReadStruct(BinaryReader reader)
    {
        T result;
        byte* pointer = (byte*)(&result);
        uint num = 0u;
        while (num < Size)
        {
            *pointer = reader.ReadByte();
            num++;
            pointer++;
        }
        return result;
    }

    public static unsafe void WriteStruct(T value, BinaryWriter writer)
    {
        byte* pointer = (byte*)(&value);
        uint num = 0u;
        while (num < Size)
        {
            writer.Write(*pointer);
            num++;
            pointer++;
        }
    }
}
