#nullable enable
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

internal static class StringHelpers
{
	public static string RandomLetters(int length)
	{
		return new string(Enumerable.Repeat(StringTable2.net(-1980200616), length).Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]).ToArray());
	}

	public static string RandomDigits(int length)
	{
		return new string(Enumerable.Repeat(StringTable2.net(-1980200583), length).Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]).ToArray());
	}

	public static bool IsPlainWord(string? password)
	{
		if (password == null)
			return false;
		if (password.Length < 3)
			return false;
		if (password.Count(char.IsLetter) < 3)
			return false;
		if (Encoding.UTF8.GetByteCount(password) != password.Length)
			return false;
		return true;
	}

	public static string Truncate(string str, int length)
	{
		if (str.Length <= length)
			return str;
		return str.Substring(0, length) + StringTable2.net(-1980200695);
	}

	public static string TruncateStart(string str, int length)
	{
		if (str.Length <= length)
			return str;
		return StringTable2.net(-1980200695) + str.Substring(str.Length - length);
	}

	public static string FormatMessage(string code)
	{
		if (App.ProcessScanner.ParseAddress(code) != 0L)
			return string.Empty;
		return string.Format(Messages.rce(), code);
	}

	public static string FormatNumber(this int value, bool upperCase)
	{
		var str = StringTable2.net(-1980200685);
		string text = upperCase ? StringTable2.net(-1980155352) + value.ToString(StringTable2.net(-1980125914)) : value.ToString(StringTable2.net(-1980125914));
		return str + text;
	}

	public static string FormatNumber(this long value, string hexFormat, bool upperCase)
	{
		var str = StringTable2.net(-1980200685);
		string text = upperCase ? StringTable2.net(-1980155352) + value.ToString(hexFormat) : value.ToString(hexFormat);
		return str + text;
	}

	public static string SliceText(this string str, int from, int to) { return str.AsSpan().Slice(from, to - from).ToString(); }

	public static ReadOnlySpan<char> StripHexOffset(this ReadOnlySpan<char> str, out int offset)
	{
		offset = 0;
		if (str.IndexOf('+') != -1) {
			if (int.TryParse(str.Slice(str.LastIndexOf('+') + 1), NumberStyles.HexNumber, null, out offset))
				str = str.Slice(0, str.LastIndexOf('+'));
			while (str.IndexOf('+') != -1) {
				if (!int.TryParse(str.Slice(str.LastIndexOf('+') + 1), NumberStyles.HexNumber, null, out var value))
					break;
				str = str.Slice(0, str.LastIndexOf('+'));
				offset += value;
			}
		}
		else if (str.IndexOf('-') != -1) {
			if (int.TryParse(str.Slice(str.LastIndexOf('-') + 1), NumberStyles.HexNumber, null, out offset))
				str = str.Slice(0, str.LastIndexOf('-'));
			while (str.IndexOf('+') != -1) {
				if (!int.TryParse(str.Slice(str.LastIndexOf('-') + 1), NumberStyles.HexNumber, null, out var value))
					break;
				str = str.Slice(0, str.LastIndexOf('-'));
				offset += value;
			}
		}
		return str;
	}
}
