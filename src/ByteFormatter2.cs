/*
 * Converts between raw bytes and the text and numbers a memory inspection view shows. Instruction
 * bytes from a CodeWriter go through FormatValue. Based on flow control, opcode and operand range,
 * it either prints every byte as hex or replaces address-dependent bytes with ?? wildcards.
 * Signature text is parsed back by ParseHexBytes, where every digit pair must be a byte, or by
 * ParseWildcardBytes, where wildcard tokens become null entries; the Get...ParseError wrappers
 * turn failure into a message. The other extensions reinterpret buffers as typed values and back
 * in the machine's byte order, pick bit ranges out of an int, and turn a WPF key into its typed
 * character. No method keeps state between calls.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Input;
using App;

/// <summary>
/// Provides number handling extensions for <see cref="byte"/> and <see cref="byte"/> arrays.
/// </summary>
internal static partial class ByteFormatter2
{
    /// <summary>
    /// Sends the byte[] path into the span overload so both entry points share one formatter; a
    /// null array becomes an empty span through AsSpan.
    /// </summary>
    public static string FormatBytes(byte[] bytes, bool flag)
    {
        return FormatBytes((ReadOnlySpan<byte>)bytes.AsSpan(), flag);
    }

    /// <summary>
    /// Writes each instruction byte as unpadded uppercase hex separated by single spaces, except
    /// the inclusive index range start..start+length, which becomes ??. For example, with start 2
    /// and length 4 on an eight-byte instruction, indexes 2 through 6 are wildcards and only
    /// indexes 0, 1 and 7 keep their hex, so a byte 0x05 prints as 5.
    /// </summary>
    private static string FormatWithPlaceholders(CodeWriter code, byte start, byte length)
    {
        // Two characters per byte is only the starting capacity; the builder grows to hold the
        // separating spaces and the wildcard tokens.
        var builder = new StringBuilder(code.GetBytes().Length * 2);
        for (var index = 0; index < code.GetBytes().Length; index++)
        {
            // The range test is inclusive at both ends, and the index == 0 choice drops the
            // separating space only before the first token, so the output never begins with a
            // space.
            if (index >= start && index <= start + length)
                builder.Append(index == 0 ? "??" : " ??");
            else
                builder.Append(index == 0 ? $"{code.GetBytes()[index]:X}" : $" {code.GetBytes()[index]:X}");
        }

        return builder.ToString();
    }

    /// <summary>
    /// Dumps this instruction as a Cheat Engine compatible AOB string.
    /// </summary>
    /// <param name="code">The instruction.</param>
    /// <returns>The AOB string.</returns>
    public static string FormatValue(CodeWriter code)
    {
        // An Eof flow-control instruction of exactly five bytes becomes a single ? rather than a
        // per-byte pattern; the checks below run in order and the first match decides the result.
        if (code.GetFlowControl() == ModuleType.Eof && code.GetLength() == 5)
            return "?";

        // Check best case first.
        if (code.IsIpRelativeMemoryOperand() && code.GetIpRelativeMemoryAddress() <= 65536ul)
            return FormatBytes(code.GetBytes(), false);

        // The hex text of the whole instruction is the base that the later branch cases edit with
        // string Replace.
        string text = code.GetHexString();

        // A displacement that is negative when read as signed, or at least 65536 unsigned, is
        // wildcarded through FormatWithPlaceholders using the offset and size from code.Offsets;
        // smaller non-negative displacements fall through to the later checks.
        if (code.Offsets.HasDisplacement())
        {
            // Casting to long turns a displacement with the top bit set into a negative number, so
            // 0xFFFFFFFFFFFFFFF8 reads as -8 and takes this branch.
            if ((long)code.GetMemoryDisplacement() < 0)
                return FormatWithPlaceholders(code, code.Offsets.DisplacementOffset, code.Offsets.DisplacementSize);

            if (code.GetMemoryDisplacement() >= 65536ul)
                return FormatWithPlaceholders(code, code.Offsets.DisplacementOffset, code.Offsets.DisplacementSize);
        }

        // For Sections flow control, instructions of five bytes or fewer print in full, while
        // longer ones have their final four bytes swapped for wildcards inside the hex text.
        if (code.GetFlowControl() == ModuleType.Sections)
        {
            if (code.GetLength() <= 5)
                return FormatBytes(code.GetBytes(), false);

            // The last sizeof(int) bytes are formatted separately so that Replace can find them in
            // text; string Replace changes every occurrence of that substring, not only the
            // trailing one.
            var tail = code.GetBytes().AsSpan(code.GetLength() - sizeof(int));
            byte[] target = tail.ToArray();
            string hex = FormatBytes(target, false);
            string wildcards = JoinPlaceholders(target);
            text = text.Replace(hex, wildcards);
            return text;
        }

        // With Headers flow control and a first byte of 0xE9, every byte becomes ??, so a
        // five-byte instruction yields ?? ?? ?? ?? ??.
        if (code.GetFlowControl() == ModuleType.Headers && code.GetBytes()[0] == 0xE9)
            return "??" + string.Concat(Enumerable.Repeat(" ??", code.GetLength() - 1));

        // Because && binds tighter than ||, the 65536 target threshold applies only to JCC_rel32;
        // CALL_rel32 and JMP_rel32 always take this branch and get their last four bytes
        // wildcarded.
        if (code.GetCode() == OpCode.CALL_rel32 || code.GetCode() == OpCode.JMP_rel32 || code.GetCode() == OpCode.JCC_rel32 && code.GetNearBranchTarget() >= 65536ul)
        {
            var tail = code.GetBytes().AsSpan(code.GetLength() - sizeof(int));
            byte[] target = tail.ToArray();
            string hex = FormatBytes(target, false);
            string wildcards = JoinPlaceholders(target);
            text = text.Replace(hex, wildcards);
            return text;
        }

        // For JCC_rel8 the trailing sizeof(long) bytes are the ones formatted and replaced in the
        // hex text.
        if (code.GetCode() == OpCode.JCC_rel8)
        {
            var tail = code.GetBytes().AsSpan(code.GetLength() - sizeof(long));
            byte[] operand = tail.ToArray();
            string hex = FormatBytes(operand, false);
            string wildcards = JoinPlaceholders(operand);
            text = text.Replace(hex, wildcards);
            return text;
        }

        // Instructions that match none of the cases above print every byte as plain hex.
        return FormatBytes(code.GetBytes(), false);
    }

    /// <summary>
    /// Produces two ? characters per input byte with nothing between them, so four bytes give ????;
    /// null or empty input gives an empty string.
    /// </summary>
    public static string JoinPlaceholders(byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
            return string.Empty;

        var builder = new StringBuilder();
        foreach (byte value in bytes)
            builder.Append("??");

        return builder.ToString().Trim(' ');
    }

    /// <summary>
    /// Turns a pattern back into text: known bytes as unpadded uppercase hex and null entries as
    /// ??, joined by single spaces. For example, {0x48, null, 0x0F} becomes 48 ?? F; null or empty
    /// input gives an empty string.
    /// </summary>
    public static string JoinNullableBytes(byte?[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
            return string.Empty;

        var builder = new StringBuilder(bytes.Length * 2);
        for (var index = 0; index < bytes.Length; index++)
            builder.Append(index == 0 ? FormatNullableByte(bytes[index]) : " " + FormatNullableByte(bytes[index]));

        return builder.ToString();
    }

    /// <summary>
    /// The null-conditional yields null for a missing value, which the ?? operator then turns into
    /// the wildcard text.
    /// </summary>
    private static string FormatNullableByte(byte? value)
    {
        return value?.ToString("X", null) ?? "??";
    }

    /// <summary>
    /// Strict parse: the result has one byte per two non-space characters, and a bad digit or an
    /// unpaired digit returns null instead of throwing. For example, 4A 0F gives {0x4A, 0x0F},
    /// while 4A 0 returns null. ParseHexDigit accepts ? as 0, so ?? parses as 0x00.
    /// </summary>
    public static byte[] ParseHexBytes(string text)
    {
        if (text == null || text.Length == 0)
            return null;

        int position, index;

        var digitCount = 0;
        for (index = 0; index < text.Length; index++)
            if (text[index] != ' ')
                digitCount++;

        // digitCount / 2 rounds down, so with an odd count the last digit has no partner and the
        // loop below returns null.
        var result = new byte[digitCount / 2];
        var written = 0;
        for (position = 0; position < text.Length;)
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
            if (position >= text.Length) break;

            int high = ParseHexDigit(text[position++]);
            if (high < 0) return null;

            // Whitespace may sit between the two digits of a pair, so 4 A parses the same as 4A.
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
            if (position >= text.Length) return null;

            int low = ParseHexDigit(text[position++]);
            if (low < 0) return null;

            // Both digits are 0..15, so high << 4 | low always lies in 0..255 and fits the byte.
            result[written++] = unchecked((byte)(high << 4 | low));
        }

        // Compares the bytes written against the size computed from the character count, so any
        // disagreement between the two passes yields null.
        return written == result.Length ? result : null;
    }

    /// <summary>
    /// Returns null for text that parses and the invalid-input message otherwise, so null or empty
    /// text also reports an error.
    /// </summary>
    public static string GetHexParseError(string text)
    {
        return ParseHexBytes(text) == null ? Messages.GetInvalidInputMessage() : null;
    }

    /// <summary>
    /// Splits signature text into bytes and wildcards. Each pair of adjacent non-space characters
    /// is one entry, and a lone character is one entry; for example, 48 ?? 8B gives {0x48, null,
    /// 0x8B}. A ? in a pair, a non-hex character in a pair, or a lone character makes that entry
    /// null instead of failing the whole parse. Null text, or text shorter than two characters,
    /// returns null.
    /// </summary>
    public static byte?[] ParseWildcardBytes(string text)
    {
        if (text == null || text.Length < 2)
            return null;

        ReadOnlySpan<char> trimmed = text.Trim();

        int position, index, written, count;

        // The counting pass steps over pairs exactly as the filling pass below does, so 488B
        // counts as two entries, 48 and 8B, and the array length always equals the number of
        // writes.
        for (count = 0, index = 0; index < trimmed.Length; index++)
            if (trimmed[index] != ' ')
                if (index + 1 < trimmed.Length && trimmed[index + 1] != ' ')
                {
                    count++;
                    index++;
                }
                else count++;

        var result = new byte?[count];
        for (position = 0, written = 0; position < trimmed.Length; position++)
            if (trimmed[position] != ' ')
            {
                // The ? test comes first because ParseHexDigit would return 0 for it; mapping it
                // to -1 makes the whole pair a wildcard.
                int high = trimmed[position] == '?' ? -1 : ParseHexDigit(trimmed[position]);

                if (position + 1 < trimmed.Length && trimmed[position + 1] != ' ')
                {
                    int low = trimmed[position + 1] == '?' ? -1 : ParseHexDigit(trimmed[position + 1]);
                    if (high < 0 || low < 0)
                    {
                        result[written++] = null;
                    }
                    else
                    {
                        result[written++] = unchecked((byte)(high << 4 | low));
                    }

                    position++;
                }
                else result[written++] = null;
            }

        return result;
    }

    public static string GetWildcardParseError(string text)
    {
        return ParseWildcardBytes(text) == null ? Messages.GetInvalidInputMessage() : null;
    }

    /// <summary>
    /// Packs the BitArray into one int with index 0 as the lowest bit; arrays of more than 32 bits
    /// give 0 instead of throwing.
    /// </summary>
    public static int BitArrayToInt32(BitArray bits)
    {
        if (bits.Length > sizeof(int) * 8)
            return 0;

        var buffer = new int[1];
        var target = buffer;
        bits.CopyTo(target, 0);
        var value = target[0];
        return value;
    }

    /// <summary>
    /// Writes bits length-1 down to 0 of the byte array, most significant first, so {0x05, 0x02}
    /// with length 10 gives 1000000101; bits past the array's end are not read.
    /// </summary>
    public static string ToBinaryString(byte[] bytes, int length)
    {
        if (bytes == null || bytes.Length == 0)
            return string.Empty;

        var bits = new BitArray(bytes);

        var builder = new StringBuilder(length);

        for (var index = Math.Min(length, bits.Length) - 1; index >= 0; index--)
            builder.Append(!bits.Get(index) ? "0" : "1");

        return builder.ToString();
    }

    /// <summary>
    /// Maps 0-9, A-F and a-f to 0..15, treats ? as 0, and returns -1 for any other character so
    /// callers can reject it.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int ParseHexDigit(char digit)
    {
        if ('0' <= digit && digit <= '9')
            return digit - '0';

        return 'A' <= digit && digit <= 'F' ? digit - 'A' + 10 : 'a' <= digit && digit <= 'f' ? digit - 'a' + 10 : '?' == digit ? 0 : -1;
    }

    /// <summary>
    /// Reads the value from the supplied array starting at the given offset.
    /// </summary>
    /// <param name="bytes">The slice.</param>
    /// <param name="type">The format.</param>
    /// <param name="skip">The skip.</param>
    /// <returns>The value.</returns>
    public static object ReadValue(byte[] bytes, DataType type, int skip)
    {
        // A null array returns an empty string rather than a boxed number. The slice starts at
        // skip, and each cast view covers only whole elements, so a slice shorter than the chosen
        // type leaves that view empty and indexing it throws IndexOutOfRangeException.
        if (bytes == null)
            return string.Empty;
        var slice = bytes.AsSpan().Slice(skip);
        var sbytes = MemoryMarshal.Cast<byte, sbyte>(slice);
        var shorts = MemoryMarshal.Cast<byte, short>(slice);
        var ushorts = MemoryMarshal.Cast<byte, ushort>(slice);
        var ints = MemoryMarshal.Cast<byte, int>(slice);
        var uints = MemoryMarshal.Cast<byte, uint>(slice);
        var longs = MemoryMarshal.Cast<byte, long>(slice);
        var ulongs = MemoryMarshal.Cast<byte, ulong>(slice);
        var floats = MemoryMarshal.Cast<byte, float>(slice);
        var doubles = MemoryMarshal.Cast<byte, double>(slice);

        // ByteHex, Byte, String, UnicodeString and Pointer read from the start of the whole array,
        // while the other numeric cases and ByteArray use the slice after skip. The Hex cases
        // format the signed value with X, so a short of -1 prints FFFF. Pointer picks four or
        // eight bytes from the target process's Is32Bit flag and returns a boxed 0 when the array
        // is shorter than that.
        return type switch
        {
            DataType.ByteHex => bytes[0].ToString("X"),
            DataType.SByte => sbytes[0],
            DataType.Byte => bytes[0],
            DataType.Int16Hex => shorts[0].ToString("X"),
            DataType.Int16 => shorts[0],
            DataType.UInt16 => ushorts[0],
            DataType.Int32Hex => ints[0].ToString("X"),
            DataType.Int32 => ints[0],
            DataType.UInt32 => uints[0],
            DataType.Int64Hex => longs[0].ToString("X"),
            DataType.Int64 => longs[0],
            DataType.UInt64 => ulongs[0],
            DataType.Float => floats[0],
            DataType.Double => doubles[0],
            DataType.String => Encoding.UTF8.GetString(bytes),
            DataType.UnicodeString => Encoding.Unicode.GetString(bytes),
            DataType.ByteArray => FormatBytes((ReadOnlySpan<byte>)slice, false),
            DataType.Pointer => ProcessScanner.Instance.TargetProcess.Is32Bit
                ? bytes.Length < sizeof(int) ? (object)0 : StringHelpers.FormatNumber((int)ReadValue(bytes, DataType.Int32, 0), true)
                : bytes.Length < sizeof(long) ? (object)0 : StringHelpers.FormatNumber((long)ReadValue(bytes, DataType.Int64, 0), "X", true),
            DataType.Bits => null,
            _ => null
        };
    }

    /// <summary>
    /// Converts the WPF key to a virtual key and a scan code, then translates it with the keyboard
    /// state just read, so the translation sees the current key states. Any count other than -1 or
    /// 0 takes the first character written, and those two counts give a space.
    /// </summary>
    public static char KeyToChar(Key key)
    {
        const uint flags = 0;

        var virtualKey = (uint)KeyInterop.VirtualKeyFromKey(key);
        var keyboardState = new byte[256];

        NativeInput.GetKeyboardState(keyboardState);

        var scanCode = NativeInput.MapVirtualKey(virtualKey, NativeInput.MapVirtualKeyType.VirtualKeyToScanCode);

        // The buffer's capacity of 2 is passed as its size, so at most two UTF-16 units come back
        // and only the first is used.
        var buffer = new StringBuilder(2);

        int count = NativeInput.ToUnicode(virtualKey, scanCode, keyboardState, buffer, buffer.Capacity, flags);

        char result = ' ';
        if (count is not (-1 or 0))
            result = buffer[0];
        return result;
    }

    /// <summary>
    /// Copies bits start through start+length-1 of value into the low bits of the result. For 0xD6
    /// (binary 11010110) with start 1 and length 3, the bits read are 1, 1 and 0, and the result is
    /// 3. Indexes past 31 make BitArray.Get throw ArgumentOutOfRangeException.
    /// </summary>
    public static int ExtractBits(int value, int start, int length)
    {
        var bits = new BitArray(new[]
        {
            value
        });
        var result = 0;
        var shift = 0;
        for (int index = start; index < start + length; index++)
        {
            if (bits.Get(index)) result |= 1 << shift;
            shift++;
        }

        return result;
    }

    /// <summary>
    /// Overwrites bits start through start+length-1 of value with the low length bits of
    /// bitsToInsert and leaves the other bits untouched. For value 0, bitsToInsert 5, start 4 and
    /// length 3, bits 4 and 6 are set and the result is 80. As with ExtractBits, the range must
    /// stay within 32 bits or the indexer throws.
    /// </summary>
    public static int InsertBits(int value, int bitsToInsert, int start, int length)
    {
        int index;

        var targetBits = new BitArray(new[] { value });
        int source;

        var sourceBits = new BitArray(new[] { bitsToInsert });

        source = 0;
        for (index = start; index < start + length; index++)
            targetBits[index] = sourceBits[source++];

        var result = new int[1];
        targetBits.CopyTo(result, 0);

        return result[0];
    }

    /// <summary>
    /// Span overloads with an offset read the value unaligned, in the machine's byte order,
    /// starting at bytes[offset]; the indexer throws if offset lies outside the span.
    /// </summary>
    public static short ReadInt16(this Span<byte> bytes, int offset)
    {
        int index = offset;
        return Unsafe.ReadUnaligned<short>(ref bytes[index]);
    }

    /// <summary>
    /// Overloads without an offset read from the span's first byte through
    /// MemoryMarshal.GetReference; pass a slice to read elsewhere.
    /// </summary>
    public static short ReadInt16(this ReadOnlySpan<byte> bytes)
    {
        var source = bytes;
        return Unsafe.ReadUnaligned<short>(ref MemoryMarshal.GetReference(source));
    }

    public static int ReadInt32(this Span<byte> bytes, int offset)
    {
        int index = offset;
        return Unsafe.ReadUnaligned<int>(ref bytes[index]);
    }

    public static int ReadInt32(this ReadOnlySpan<byte> bytes)
    {
        var source = bytes;
        return Unsafe.ReadUnaligned<int>(ref MemoryMarshal.GetReference(source));
    }

    public static uint ReadUInt32(this ReadOnlySpan<byte> bytes)
    {
        var source = bytes;
        return Unsafe.ReadUnaligned<uint>(ref MemoryMarshal.GetReference(source));
    }

    public static long ReadInt64(this Span<byte> bytes, int offset)
    {
        int index = offset;
        return Unsafe.ReadUnaligned<long>(ref bytes[index]);
    }

    public static long ReadInt64(this ReadOnlySpan<byte> bytes)
    {
        var source = bytes;
        return Unsafe.ReadUnaligned<long>(ref MemoryMarshal.GetReference(source));
    }

    public static float ReadSingle(this Span<byte> bytes, int offset)
    {
        int index = offset;
        return Unsafe.ReadUnaligned<float>(ref bytes[index]);
    }

    public static float ReadSingle(this ReadOnlySpan<byte> bytes)
    {
        var source = bytes;
        return Unsafe.ReadUnaligned<float>(ref MemoryMarshal.GetReference(source));
    }

    public static double ReadDouble(this Span<byte> bytes, int offset)
    {
        int index = offset;
        return Unsafe.ReadUnaligned<double>(ref bytes[index]);
    }

    public static double ReadDouble(this ReadOnlySpan<byte> bytes)
    {
        var source = bytes;
        return Unsafe.ReadUnaligned<double>(ref MemoryMarshal.GetReference(source));
    }

    /// <summary>
    /// Gets the string given the start position and the desired length.
    /// No length returns the rest of the input.
    /// </summary>
    /// <param name="bytes">The input.</param>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    /// <returns>The string value.</returns>
    public static string ReadUtf8String(this ReadOnlySpan<byte> bytes, int start, int length)
    {
        var encoding = Encoding.UTF8;
        // A length of zero or less means the rest of the input, so start 2 on ten bytes decodes
        // eight; a positive length past the end makes Slice throw ArgumentOutOfRangeException.
        ReadOnlySpan<byte> slice = length > 0 ? bytes.Slice(start, length) : bytes[start..];
        return encoding.GetString(slice);
    }

    /// <summary>
    /// Gets the string given the start position and the desired length.
    /// No length returns the rest of the input.
    /// </summary>
    /// <param name="bytes">The input.</param>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    /// <returns>The string value.</returns>
    public static string ReadUtf8String(this Span<byte> bytes, int start, int length)
    {
        var encoding = Encoding.UTF8;
        Span<byte> slice = length > 0 ? bytes.Slice(start, length) : bytes[start..];
        return encoding.GetString(slice);
    }

    /// <summary>
    /// Gets the string given the start position and the desired length.
    /// No length returns the rest of the input.
    /// </summary>
    /// <param name="bytes">The input.</param>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    /// <returns>The string value.</returns>
    public static string ReadUnicodeString(this ReadOnlySpan<byte> bytes, int start, int length)
    {
        var encoding = Encoding.Unicode;
        // Encoding.Unicode decodes two bytes per UTF-16 unit, so the length should be even for a
        // whole number of characters.
        ReadOnlySpan<byte> slice = length > 0 ? bytes.Slice(start, length) : bytes[start..];
        return encoding.GetString(slice);
    }

    /// <summary>
    /// Gets the string given the start position and the desired length.
    /// No length returns the rest of the input.
    /// </summary>
    /// <param name="bytes">The input.</param>
    /// <param name="start">The start.</param>
    /// <param name="length">The length.</param>
    /// <returns>The string value.</returns>
    public static string ReadUnicodeString(this Span<byte> bytes, int start, int length)
    {
        var encoding = Encoding.Unicode;
        Span<byte> slice = length > 0 ? bytes.Slice(start, length) : bytes[start..];
        return encoding.GetString(slice);
    }

    /// <summary>
    /// Array.ConvertAll returns a new array of the same length, and a null array throws
    /// ArgumentNullException.
    /// </summary>
    public static byte?[] ToNullableBytes(this byte[] bytes)
    {
        return Array.ConvertAll(bytes, value => (byte?)value);
    }

    /// <summary>
    /// Array overloads read unaligned, in the machine's byte order, from bytes[offset]; the indexer
    /// throws IndexOutOfRangeException when offset is outside the array.
    /// </summary>
    public static sbyte ReadSByte(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<sbyte>(ref bytes[offset]);
    }

    public static short ReadInt16(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<short>(ref bytes[offset]);
    }

    public static ushort ReadUInt16(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<ushort>(ref bytes[offset]);
    }

    public static int ReadInt32(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<int>(ref bytes[offset]);
    }

    public static uint ReadUInt32(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<uint>(ref bytes[offset]);
    }

    public static long ReadInt64(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<long>(ref bytes[offset]);
    }

    public static ulong ReadUInt64(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<ulong>(ref bytes[offset]);
    }

    public static float ReadSingle(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<float>(ref bytes[offset]);
    }

    public static double ReadDouble(this byte[] bytes, int offset)
    {
        return Unsafe.ReadUnaligned<double>(ref bytes[offset]);
    }

    public static string ReadUtf8String(this byte[] bytes, int start, int length)
    {
        var encoding = Encoding.UTF8;
        byte[] source = bytes;
        int index = start;
        // A length of zero or less decodes from start to the end of the array, so start 4 on a
        // ten-byte array decodes six bytes.
        int count = length > 0 ? length : bytes.Length - start;
        return encoding.GetString(source, index, count);
    }

    public static string ReadUnicodeString(this byte[] bytes, int start, int length)
    {
        var encoding = Encoding.Unicode;
        byte[] source = bytes;
        int index = start;
        int count = length > 0 ? length : bytes.Length - start;
        return encoding.GetString(source, index, count);
    }

    /// <summary>
    /// The sbyte cast keeps the bit pattern, so -1 becomes 0xFF.
    /// </summary>
    public static byte[] ToBytes(this sbyte value)
    {
        var bytes = new byte[sizeof(sbyte)];
        var target = bytes;
        var index = 0;
        sbyte source = value;
        target[index] = (byte)source;
        return bytes;
    }

    public static byte[] ToBytes(this byte value)
    {
        var bytes = new byte[sizeof(byte)];
        var target = bytes;
        var index = 0;
        byte source = value;
        target[index] = source;
        return bytes;
    }

    /// <summary>
    /// Multi-byte ToBytes overloads write the value through a reference laid over the new array,
    /// which gives the machine's byte order; on little-endian hardware 0x1234 becomes {0x34, 0x12}.
    /// </summary>
    public static byte[] ToBytes(this short value)
    {
        var bytes = new byte[sizeof(short)];
        ref var target = ref Unsafe.As<byte, short>(ref bytes[0]);
        short source = value;
        target = source;
        return bytes;
    }

    public static byte[] ToBytes(this ushort value)
    {
        var bytes = new byte[sizeof(ushort)];
        ref var target = ref Unsafe.As<byte, ushort>(ref bytes[0]);
        ushort source = value;
        target = source;
        return bytes;
    }

    /// <summary>
    /// Reinterprets the 16 bits without conversion, so 0xFFFF becomes -1 and 0x8000 becomes -32768.
    /// </summary>
    public static short ToInt16Bits(this ushort value)
    {
        return Unsafe.As<ushort, short>(ref value);
    }

    public static byte[] ToBytes(this int value)
    {
        var bytes = new byte[sizeof(int)];
        ref var target = ref Unsafe.As<byte, int>(ref bytes[0]);
        int source = value;
        target = source;
        return bytes;
    }

    public static byte[] ToBytes(this uint value)
    {
        var bytes = new byte[sizeof(uint)];
        ref var target = ref Unsafe.As<byte, uint>(ref bytes[0]);
        uint source = value;
        target = source;
        return bytes;
    }

    /// <summary>
    /// Passes the long through an eight-byte stack buffer to keep its bit pattern, so -1 becomes
    /// 18446744073709551615.
    /// </summary>
    public static unsafe ulong BitsToUInt64(this long value)
    {
        byte* buffer = stackalloc byte[sizeof(long)];
        byte* target = buffer;
        long source = value;
        *(long*)target = source;
        return (ulong)*(long*)buffer;
    }

    /// <summary>
    /// Stores all eight bytes but reads only the first four as a float; on little-endian hardware
    /// those are the low 32 bits, so 0x3F800000 gives 1.0.
    /// </summary>
    public static unsafe float BitsToSingle(this long value)
    {
        byte* buffer = stackalloc byte[sizeof(long)];
        byte* target = buffer;
        long source = value;
        *(long*)target = source;
        return *(float*)buffer;
    }

    /// <summary>
    /// Reinterprets all 64 bits as a double, so 0x3FF0000000000000 gives 1.0.
    /// </summary>
    public static unsafe double BitsToDouble(this long value)
    {
        byte* buffer = stackalloc byte[sizeof(long)];
        byte* target = buffer;
        long source = value;
        *(long*)target = source;
        return *(double*)buffer;
    }

    public static byte[] ToBytes(this long value)
    {
        var bytes = new byte[sizeof(long)];
        ref var target = ref Unsafe.As<byte, long>(ref bytes[0]);
        long source = value;
        target = source;
        return bytes;
    }

    public static byte[] ToBytes(this ulong value)
    {
        var bytes = new byte[sizeof(ulong)];
        ref var target = ref Unsafe.As<byte, ulong>(ref bytes[0]);
        ulong source = value;
        target = source;
        return bytes;
    }

    public static byte[] ToBytes(this float value)
    {
        var bytes = new byte[sizeof(float)];
        ref var target = ref Unsafe.As<byte, float>(ref bytes[0]);
        float source = value;
        target = source;
        return bytes;
    }

    /// <summary>
    /// Does the reverse of BitsToDouble: 1.0 gives 0x3FF0000000000000, and -0.0 gives
    /// long.MinValue, keeping the sign bit that a numeric cast would lose.
    /// </summary>
    public static unsafe long DoubleToInt64Bits(this double value)
    {
        byte* buffer = stackalloc byte[sizeof(long)];
        byte* target = buffer;
        double source = value;
        *(double*)target = source;
        return *(long*)buffer;
    }

    /// <summary>
    /// Performs the same bit copy as DoubleToInt64Bits but returns it unsigned, so -0.0 gives
    /// 9223372036854775808.
    /// </summary>
    public static unsafe ulong DoubleToUInt64Bits(this double value)
    {
        byte* buffer = stackalloc byte[sizeof(long)];
        byte* target = buffer;
        double source = value;
        *(double*)target = source;
        return (ulong)*(long*)buffer;
    }

    /// <summary>
    /// Writes in the same native order as the other ToBytes overloads, so 1.0 produces the eight
    /// bytes of 0x3FF0000000000000 in machine order.
    /// </summary>
    public static byte[] ToBytes(this double value)
    {
        var bytes = new byte[sizeof(double)];
        ref var target = ref Unsafe.As<byte, double>(ref bytes[0]);
        double source = value;
        target = source;
        return bytes;
    }
}
