/// <summary>
/// Records a string's UTF-16 byte length, that plus a two-byte terminator, and an offset narrowed
/// to int.
/// </summary>
internal struct RelativeUnicodeString {
    internal readonly short ByteLength;
    private readonly short MaximumByteLength;
    internal readonly int Offset;

    internal RelativeUnicodeString(string value, nint offset) {
        // Two bytes per UTF-16 char: "abc" gives 6, so the maximum becomes 8.
        ByteLength = (short)(value.Length * 2);
        MaximumByteLength = (short)(ByteLength + 2);
        Offset = (int)offset;
    }
}
