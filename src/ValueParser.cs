/*
 * Converts user-entered text into a boxed value of a requested kind and returns a success flag and
 * the value, plus an error message from the matching parser. Numeric kinds go to NumberParser with
 * the type's full range as bounds. Text-like kinds pass through unchanged, and byte patterns are
 * only validated.
 */
using System;

internal static class ValueParser
{
	public enum ValueKind
	{
		Bool,
		Byte,
		Int16,
		Int32,
		Int64,
		Float,
		Double,
		String,
		ByteArray,
		WildcardByteArray,
		ModuleName,
		Address
	}

	public static Tuple<bool, object> TryParseValue(string text, ValueKind kind, out string error)
	{
		error = null;
		switch (kind)
		{
		case ValueKind.Bool:
		{
			bool value = NumberParser.igu(text, out error);
			// Success depends only on whether the parser set error, so a failed parse still
			// returns whatever value the parser produced.
			return Tuple.Create(error == null, (object)value);
		}
		case ValueKind.Byte:
		{
			byte value = NumberParser.ihb(text, 0, 255, out error);
			return Tuple.Create(error == null, (object)value);
		}
		case ValueKind.Int16:
		{
			short value = NumberParser.ihk(text, -32768, 32767, out error);
			return Tuple.Create(error == null, (object)value);
		}
		case ValueKind.Int32:
		{
			int value = NumberParser.ihm(text, int.MinValue, int.MaxValue, out error);
			return Tuple.Create(error == null, (object)value);
		}
		case ValueKind.Int64:
		{
			long value = NumberParser.iho(text, long.MinValue, long.MaxValue, out error);
			return Tuple.Create(error == null, (object)value);
		}
		case ValueKind.Float:
		{
			float value = NumberParser.igp(text, out error);
			return Tuple.Create(error == null, (object)value);
		}
		case ValueKind.Double:
		{
			double value = NumberParser.Double(text, out error);
			return Tuple.Create(error == null, (object)value);
		}
		case ValueKind.String:
		case ValueKind.ModuleName:
		case ValueKind.Address:
			// These kinds are accepted as given with no check, even when the text is empty.
			return Tuple.Create(true, (object)text);
		case ValueKind.ByteArray:
			error = ByteFormatter2.GetHexParseError(text);
			// The hex text is checked but returned unparsed, so callers receive a string, not
			// bytes.
			return Tuple.Create(error == null, (object)text);
		case ValueKind.WildcardByteArray:
			error = ByteFormatter2.GetWildcardParseError(text);
			return Tuple.Create(error == null, (object)text);
		default:
			throw new ArgumentOutOfRangeException(StringTable2.net(-1980145410), kind, null);
		}
	}
}
