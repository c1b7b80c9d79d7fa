/*
 * Reads the next value of a BinaryReader with its bytes in reverse order, for EndianAwareReader on
 * a host whose byte order differs from the data's.
 */
using System;
using System.IO;

internal static class ByteSwappedReads
{
	public static short ReadInt16(BinaryReader reader) => BitConverter.ToInt16(ReadReversed(reader, sizeof(short)));

	public static int ReadInt32(BinaryReader reader) => BitConverter.ToInt32(ReadReversed(reader, sizeof(int)));

	public static long ReadInt64(BinaryReader reader) => BitConverter.ToInt64(ReadReversed(reader, sizeof(long)));

	public static ushort ReadUInt16(BinaryReader reader) => BitConverter.ToUInt16(ReadReversed(reader, sizeof(ushort)));

	public static uint ReadUInt32(BinaryReader reader) => BitConverter.ToUInt32(ReadReversed(reader, sizeof(uint)));

	public static ulong ReadUInt64(BinaryReader reader) => BitConverter.ToUInt64(ReadReversed(reader, sizeof(ulong)));

	public static float ReadSingle(BinaryReader reader) => BitConverter.ToSingle(ReadReversed(reader, sizeof(float)));

	public static double ReadDouble(BinaryReader reader) => BitConverter.ToDouble(ReadReversed(reader, sizeof(double)));

	/// <summary>
	/// Reads the bytes themselves, not through the reader's typed reads, which EndianAwareReader
	/// overrides with these.
	/// </summary>
	private static byte[] ReadReversed(BinaryReader reader, int count)
	{
		byte[] bytes = reader.ReadBytes(count);
		if (bytes.Length < count)
		{
			throw new EndOfStreamException();
		}
		Array.Reverse(bytes);
		return bytes;
	}
}
