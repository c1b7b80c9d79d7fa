/*
 * Packs small values into a compact byte stream and back. Each value starts with one byte whose
 * low two bits give the data length (0, 1, 2, or 3 meaning 4), the next two bits a format and the
 * top four bits a header code; the data bytes follow, least significant first. ReadFrom decodes
 * one value and reports the bytes it consumed, SplitValues repeats that across a buffer, and
 * WriteTo and WriteAll re-encode with the same layout. Only values that are not extended and hold
 * 0, 1, 2 or 4 data bytes count as well formed; the readers and writers return 0 or skip the
 * others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// This class is used to convert the packets into a byte stream
/// </summary>
public sealed class EncodedValue
{
    /// <summary>
    /// Data bytes, least significant first; replaced only through SetBytes, and cleared and
    /// refilled in place by Reset, ReadFrom and the Write methods.
    /// </summary>
    private IList<byte> bytes;
    public IList<byte> GetBytes() => bytes;
    private void SetBytes(IList<byte> value)
    {
        bytes = value;
    }

    public EncodedValue()
    {
        SetBytes(new List<byte>());
    }

    public override string ToString()
    {
        // The header nibble is shown as the enum that matches the format; any other format prints
        // just the raw nibble.
        switch (GetFormat())
        {
            default:
                return GetHeader().ToString();
            case RecordFormat.Kind1:
                return string.Format("[{0}|V:{1}]", GetBbwHeader(), ReadUInt());
            case RecordFormat.Kind2:
                return string.Format("[{0}|V:{1}]", GetAwfHeader(), ReadUInt());
            case RecordFormat.Kind3:
                return string.Format("[{0}|V:{1}]", GetNzHeader(), ReadUInt());
        }
    }

    /// <summary>
    /// Empties the data and sets header 0 and format Kind3; ReadFrom calls this first so nothing
    /// from a previous value survives.
    /// </summary>
    public void Reset()
    {
        GetBytes()
    .Clear();
        SetHeader(0x0);
        SetFormat(RecordFormat.Kind3);
    }

    private byte ByteAt(int index)
    {
        // Out-of-range indexes read as 0, so ReadUInt can combine fewer than four bytes without
        // further checks.
        if (index < 0 || index >= GetBytes().Count) return 0;
        return GetBytes()[index];
    }

    private static byte ReadNext(IList<byte> source, ref int offset, ref int count)
    {
        // The count is spent even when offset is past the end, so a short buffer yields zero bytes
        // that still count as consumed.
        if (count <= 0) return 0;
        --count;
        if (offset < 0 || offset >= source.Count) return 0;
        return source[offset++];
    }

    /// <summary>
    /// Initializes from binary stream of unspecified length.
    /// </summary>
    /// <param name="slice"></param>
    /// <param name="offset"></param>
    /// <param name="count"></param>
    /// <returns>Number of characters parsed from the buffer</returns>
    public int ReadFrom(IList<byte> slice, int offset, int count)
    {
        Guards.RequireRange(Checker.Instance(), slice, offset, count);

        int response = count;

        Reset();

        // Example: header 0x27 has length bits 3 (read as four data bytes), format bits 1 and
        // header nibble 2.
        byte header = ReadNext(slice, ref offset, ref count);
        var slc = (header & 0x3);
        
        // Length code 3 stands for four bytes, because a three-byte value is never written.
        if (slc==3) slc++;
        SetFormat((RecordFormat)((header >> 2) & 0x3));
        SetHeader((byte)(header >> 4));

        for (int i = 0; i < slc; i++)
        {
            GetBytes().Add(ReadNext(slice, ref offset, ref count));
        }

        // Bytes taken from count, header included, so at most 5.
        return response - count;
    }

    /// <summary>
    /// Converts to byte string from enumerable of commands
    /// </summary>
    /// <param name="slice"></param>
    /// <param name="offset"></param>
    /// <param name="count">Number of characters in buffer to use</param>
    /// <returns></returns>
    public static IEnumerable<EncodedValue> SplitValues(IList<byte> slice, int offset, int count)
    {
        Guards.RequireRange(Checker.Instance(), slice, offset, count);

        // Each ReadFrom call consumes at least the header byte while count is positive, so the
        // loop always ends. Because this is an iterator, the range guard runs on first
        // enumeration, not at the call.
        while (count > 0)
        {
            var ki = new EncodedValue();
            int used = ki.ReadFrom(slice, offset, count);

            // +used == only chars that were interpreted. Interpretation can stop mid-buffer
            offset += used;
            count -= used;
            yield return ki;
        }
    }

    public void WriteTo(IList<byte> output)
    {
        Guards.RequireNotNull(Checker.Instance(), output, nameof(output));
        if (output == null) throw new ArgumentNullException(nameof(bytes));
        // Values that are extended or hold three data bytes are skipped without writing anything.
        if (!IsWellFormed()) return;

        int j = GetLength();

        // Example: two data bytes, format bits 1 and header 5 give 2 | 4 | 0x50 = 0x56; a length
        // of 4 is written as code 3, matching ReadFrom.
        output.Add((byte)(((j == 4 ? 3 : j) | ((byte)GetFormat() << 2) | (GetHeader() << 4))));

        foreach (var i in bytes)
            output.Add(i);
    }

    public static void WriteAll(IEnumerable<EncodedValue> values, IList<byte> output)
    {
        Guards.RequireNotNull(Guards.RequireNotNull(Checker.Instance(), output, nameof(output)), values, nameof(values));

        foreach (var ba in values)
            ba.WriteTo(output);
    }

    /// <summary>
    /// Returns the argument data
    /// </summary>
    /// <returns></returns>
    public int GetLength()
    {
        // Ill-formed values report 0 instead of their stored byte count.
        if (!IsWellFormed()) return 0;

        return  GetBytes()
        .Count;
    }

    /// <summary>
    /// Handle numeric arguments
    /// </summary>
    /// <returns></returns>
    public uint ReadUInt()
    {
        if (!IsWellFormed()) return 0;

        byte ac = ByteAt(0);

        // Little-endian: bytes 34 12 give 0x1234, and absent bytes count as 0.
        return (uint)(ac | (ByteAt(1) << 8) | (ByteAt(2) << 16) | (ByteAt(3) << 24));
    }

    /// <summary>
    /// Handle numeric arguments
    /// </summary>
    public void WriteUInt(uint ac)
    {
        // Uses the fewest of 1, 2 or 4 bytes: 0x1234 becomes 34 12 and 0x12345 becomes 45 23 01
        // 00; zero still writes one byte.
        GetBytes().Clear();

        GetBytes().Add((byte)ac);
        if (ac > 0xFF) GetBytes().Add((byte)(ac >> 8));
        if (ac > 0xFFFF)
        {
            GetBytes().Add((byte)(ac >> 16));
            GetBytes().Add((byte)(ac >> 24));
        }
    }

    /// <summary>
    /// Reads the data as a signed integer of 1, 2 or 4 bytes
    /// </summary>
    /// <returns></returns>
    public int ReadInt()
    {
        if (!IsWellFormed()) return 0;
        // Sign-extends from the stored width, so one byte FF reads -1 and two bytes FF 7F read
        // 32767; any other count gives 0.
        switch (GetBytes().Count)
        {
            case 4:
                return (int)ReadUInt();
            case 2:
                return (Int16)ReadUInt();
            case 1:
                return (sbyte)ReadUInt();
            default:
                return 0;
        }
    }

    /// <summary>
    /// Set an integer
    /// </summary>
    /// <param name="i"></param>
    public void WriteInt(int i)
    {
        // Zero is stored as a single 00 byte.
        if (i == 0)
        {
            WriteUInt((uint)i);
            return;
        }
        else if (i >= -128 && i <= 127)
        {
            WriteUInt((byte)i);
        }
        else if (i >= -32768 && i <= 32767)
        {
            WriteUInt((ushort)i);
            if (GetBytes().Count < 2) GetBytes().Add(0);
        }
        else
        {
            WriteUInt((uint)i);
            while (GetBytes().Count < 4) GetBytes().Add(0);
        }
    }

    private byte headerByte;
    /// <summary>
    /// Gets the header nibble
    /// </summary>
    /// <returns></returns>
    public byte GetHeader()
    {
        return headerByte;
    }
    public void SetHeader(byte value) => headerByte = value;

    #region Conversion
    public RecordKind1 GetBbwHeader()
    {
        return (RecordKind1)GetHeader();
    }
    public void SetBbwHeader(RecordKind1 value) => SetHeader((byte)value);
    public RecordKind2 GetAwfHeader()
    {
        return (RecordKind2)GetHeader();
    }
    public void SetAwfHeader(RecordKind2 value) => SetHeader((byte)value);
    public RecordKind3 GetNzHeader()
    {
        return (RecordKind3)GetHeader();
    }
    public void SetNzHeader(RecordKind3 value) => SetHeader((byte)value);
    #endregion

    private RecordFormat format;
    public RecordFormat GetFormat() => format;
    public void SetFormat(RecordFormat value) => format = value;

    /// <summary>
    /// Returns whether the packet is valid
    /// </summary>
    /// <returns></returns>
    public bool IsWellFormed()
    {
        // Extended values are never well formed, and three data bytes cannot be expressed by the
        // length code, so only 0, 1, 2 and 4 pass.
        if (IsExtended()) return false;
        if (GetBytes().Count == 0) return true;
        if (GetBytes().Count == 1) return true;
        if (GetBytes().Count == 2) return true;
        return GetBytes().Count == 4;
    }

    /// <summary>
    /// Returns whether this is a special packet
    /// </summary>
    /// <returns></returns>
    public bool IsExtended()
    {
        // All three must hold: header 0xF, Extended format and at least two data bytes.
        if (GetHeader() != 0xF) return false;
        if (GetFormat() != RecordFormat.Extended) return false;

        return GetBytes().Count >= 2;
    }
}
