/*
 * The types a value in a game's memory is read, shown and searched as: integers of each width,
 * signed, unsigned or shown in hex, floating-point numbers, bit fields, byte arrays, strings and
 * pointers.
 */
public enum DataType
{
    ByteHex,
    Byte,
    SByte,
    Int16Hex,
    Int16,
    UInt16,
    Int32Hex,
    Int32,
    UInt32,
    Int64Hex,
    Int64,
    UInt64,
    Float,
    Double,
    Bits,
    ByteArray,
    String,
    UnicodeString,
    Pointer,
}
