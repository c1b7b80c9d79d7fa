/// <summary>
/// Gives the byte count of a scanned value. Fixed-width types take 1, 2, 4 or 8 bytes. Bits,
/// ByteArray and String take length + 1. UnicodeString takes two bytes per unit plus one, so length
/// 5 gives 11. Unknown types take 1.
/// </summary>
internal static class DataTypeSizes
{
	public static int GetDataSize(DataType type, int length) =>
		type switch {
			DataType.ByteHex => 1,
			DataType.Byte => 1,
			DataType.SByte => 1,
			DataType.Int16Hex => 2,
			DataType.Int16 => 2,
			DataType.UInt16 => 2,
			DataType.Int32Hex => 4,
			DataType.Int32 => 4,
			DataType.UInt32 => 4,
			DataType.Float => 4,
			DataType.Int64Hex => 8,
			DataType.Int64 => 8,
			DataType.UInt64 => 8,
			DataType.Double => 8,
			DataType.Bits => length + 1,
			DataType.ByteArray => length + 1,
			DataType.String => length + 1,
			DataType.UnicodeString => length * 2 + 1,
			_ => 1
		};
}
