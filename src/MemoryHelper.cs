/*
 * Reads and writes typed values in the process exposed by ProcessScanner.Instance. Reads go
 * through ReadBytes, and the bytes are either reinterpreted in place or decoded as ASCII. Writes
 * turn a value into bytes with ByteConverter, unless it already is a byte array, and hand them to
 * TryWriteBytes. WriteValueVerified wraps a write in a page-protection change and a restore.
 * ModifyValue is the text-driven entry point: it parses user input for a DataType, optionally
 * combines it with the current value, and calls the matching typed WriteValue.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using App;

public static partial class MemoryHelper
{
    /// <summary>
    /// Returns byte arrays raw and decodes strings. For any other T it reinterprets the start of
    /// the read buffer as T, so asciiArrayLen must be at least the size of T, because Unsafe.As
    /// does no length check.
    /// </summary>
    public unsafe static T ReadValue<T>(long addr, int asciiArrayLen) {

        var type = typeof(T);

        if (type == typeof(byte[])) {
            return (T)(object)ReadBytes(addr, asciiArrayLen);
        }

        try {
            if (type == typeof(string)) {
                // Zero bytes are trimmed from both ends, then the rest is cut at the first inner
                // zero, so 00 41 42 00 43 00 becomes 41 42 and decodes to "AB".
                Span<byte> bytes = ReadBytes(addr, asciiArrayLen).AsSpan().Trim((byte)0);
                var nullChar = bytes.IndexOf((byte)0);
                if (nullChar != -1)
                    bytes = bytes[0..nullChar];
                return (T)(object)Encoding.ASCII.GetString(bytes);
            }

            return Unsafe.As<byte, T>(ref MemoryMarshal.GetReference(ReadBytes(addr, asciiArrayLen).AsSpan()));
        }
        catch {
            throw new NotImplementedException(type.FullName);
        }
    }

    /// <summary>
    /// Interprets the leading bytes as an address sized for the target process and passes it to
    /// ReadPointer with a second argument of 0. A default span, or too few bytes for the target's
    /// pointer size, yields 0.
    /// </summary>
    public static long ReadPointerChain(ReadOnlySpan<byte> bytes) {
        if (bytes == null) {
            return 0;
        }

        // A 32-bit target needs 4 bytes, read through ReadUInt32 and widened to long; otherwise 8
        // bytes are read as a 64-bit value.
        if (ProcessScanner.Instance.TargetProcess.Is32Bit) {
            if (bytes.Length < 4) {
                return 0;
            }

            return ReadPointer((long)ByteFormatter2.ReadUInt32(bytes), 0);
        }
        else {
            if (bytes.Length < 8) {
                return 0;
            }

            return ReadPointer(ByteFormatter2.ReadInt64(bytes), 0);
        }
    }

    /// <summary>
    /// Pins the array and writes all of it at addr through the target process handle. An empty
    /// array throws on &amp;bytes[0] before any native call is made.
    /// </summary>
    public static unsafe void WriteBytes(long addr, byte[] bytes) {
        fixed (void* ptr = &bytes[0])
            NativeMethods2.WriteProcessMemory(ProcessScanner.Instance.GetTargetProcessHandle, (void*)(nuint)addr, ptr, new IntPtr(bytes.Length), out _);
    }


    /// <summary>
    /// Temporarily switches the target range to execute-read-write before writing, then restores
    /// the previous protection. Returns false if the first protection change or the write fails;
    /// otherwise it returns the result of the restoring call.
    /// </summary>
    public static bool WriteValueVerified<T>(long addr, T value) {
        byte[] bytes;
        var type = typeof(T);
        
        if (typeof(T) == typeof(byte[])) {
            bytes = (byte[])(object)value;
        }
        else {
            // Conversion errors from ByteConverter are rethrown as a NotImplementedException
            // naming T.
            try {
                bytes = ByteConverter.WriteValue(value);
            }
            catch {
                throw new NotImplementedException(type.FullName);
            }
        }

        if (!NativeMethods2.VirtualProtectEx((nint)(CallbackSafeHandle)ProcessScanner.Instance.TargetProcess.ProcessHandle, new IntPtr(addr), new IntPtr(bytes.Length), NativeMethods2.MemoryProtection.ExecuteReadWrite, out var flOldProtect)) {
            return false;
        }

        if (!TryWriteBytes(addr, bytes)) {
            return false;
        }

        // flOldProtect from the first call puts back the protection the range had before.
        return NativeMethods2.VirtualProtectEx((nint)(CallbackSafeHandle)ProcessScanner.Instance.TargetProcess.ProcessHandle, new IntPtr(addr), new IntPtr(bytes.Length), flOldProtect, out _);
    }


    /// <summary>
    /// Writes without touching page protection. Any exception thrown by TryWriteBytes inside the
    /// try is also converted to a NotImplementedException.
    /// </summary>
    public static bool WriteValue<T>(long addr, T value) {
        var type = typeof(T);
        if (typeof(T) == typeof(byte[])) {
            return TryWriteBytes(addr, (byte[])(object)value);
        }

        try {
            return TryWriteBytes(addr, ByteConverter.WriteValue(value));
        }
        catch {
            throw new NotImplementedException(type.FullName);
        }        
    }

    /// <summary>
    /// Marshals the struct to its unmanaged layout in a temporary HGlobal buffer and copies that
    /// into a managed array of Marshal.SizeOf bytes. It then frees the buffer and writes the array;
    /// the write result is discarded.
    /// </summary>
    public static void WriteStruct<T>(nint addr, T value) where T : struct {
        var len = Marshal.SizeOf(value);
        byte[] arr = new byte[len];
        
        var ptrObj = Marshal.AllocHGlobal(len);
        // fDeleteOld is false because the freshly allocated block holds no earlier structure to
        // release.
        Marshal.StructureToPtr(value, ptrObj, false);
        Marshal.Copy(ptrObj, arr, 0, len);
        Marshal.FreeHGlobal(ptrObj);
        
        TryWriteBytes(new IntPtr(addr), arr);
    }

    /// <summary>
    /// Parses value as dataType and writes it at address. When mode is nonzero, currentValue is
    /// parsed too, and the written result is current plus new for EditMode.Add, or current minus
    /// new for any other nonzero mode.
    /// </summary>
    public static void ModifyValue(DataType dataType, long address, string currentValue, string? value, EditMode mode) {
        object? obj = null;

        // Null or empty input leaves memory unchanged.
        if (string.IsNullOrEmpty(value)) {
            return;
        }

        // A non-null result from NumberParser.Parse ends the edit without writing.
        // Short-circuiting means currentValue is parsed only when mode is nonzero, so obj stays
        // null when mode is 0.
        if (NumberParser.Parse(dataType, value, out var obj2) != null || (mode != 0 && NumberParser.Parse(dataType, currentValue, out obj) != null)) {
            return;
        }

        try {
            switch (dataType) {
                // DataType values without a case of their own return without writing.
                default:
                    return;
                // Hex and decimal variants share a case and write the same width.
                case DataType.ByteHex:
                case DataType.Byte:
                    object value3;
                    if (mode != 0) {
                        var obj10 = (byte)obj2!;
                        // The arithmetic runs in int and is narrowed back. In the default
                        // unchecked context, byte 250 plus 10 gives 260, which is stored as 4.
                        int num3 = mode == EditMode.Add ? ((byte)obj! + obj10) : ((byte)obj! - obj10);
                        value3 = (byte)num3;
                    }
                    else {
                        value3 = obj2;
                    }

                    if (WriteValue(address, (byte)value3)) {
                        break;
                    }

                    return;
                case DataType.SByte:
                    if (mode != 0) {
                        var obj8 = (sbyte)obj2!;
                        int num2 = mode == EditMode.Add ? ((sbyte)obj! + obj8) : ((sbyte)obj! - obj8);
                        obj2 = (sbyte)num2;
                    }

                    if (WriteValue(address, (sbyte)obj2)) {
                        break;
                    }

                    return;
                case DataType.Int16Hex:
                case DataType.Int16:
                    if (mode != 0) {
                        var obj9 = (short)obj2!;
                        int num = mode == EditMode.Add ? ((short)obj! + obj9) : ((short)obj! - obj9);
                        obj2 = (short)num;
                    }

                    if (WriteValue(address, (short)obj2)) {
                        break;
                    }

                    return;
                case DataType.UInt16:
                    if (mode != 0) {
                        var obj7 = (ushort)obj2!;
                        int num4 = mode == EditMode.Add ? ((ushort)obj! + obj7) : ((ushort)obj! - obj7);
                        obj2 = (ushort)num4;
                    }

                    if (WriteValue(address, (ushort)obj2)) {
                        break;
                    }

                    return;
                case DataType.Int32Hex:
                case DataType.Int32:
                    if (mode != 0) {
                        var obj6 = (int)obj2!;
                        int num5 = mode == EditMode.Add ? ((int)obj! + obj6) : ((int)obj! - obj6);
                        obj2 = num5;
                    }

                    if (WriteValue(address, (int)obj2)) {
                        break;
                    }

                    return;
                case DataType.UInt32:
                    if (mode != 0) {
                        var obj5 = (uint)obj2!;
                        // uint subtraction wraps as well: current 3 minus 5 yields 4294967294 when
                        // unchecked.
                        uint num6 = mode == EditMode.Add ? ((uint)obj! + obj5) : ((uint)obj! - obj5);
                        obj2 = num6;
                    }

                    if (WriteValue(address, (uint)obj2)) {
                        break;
                    }

                    return;
                case DataType.Int64Hex:
                case DataType.Int64:
                    if (mode != 0) {
                        var obj4 = (long)obj2!;
                        long num7 = mode == EditMode.Add ? ((long)obj! + obj4) : ((long)obj! - obj4);
                        obj2 = num7;
                    }

                    if (WriteValue(address, (long)obj2)) {
                        break;
                    }

                    return;
                case DataType.UInt64:
                    if (mode != 0) {
                        var obj3 = (ulong)obj2!;
                        ulong num8 = mode == EditMode.Add ? ((ulong)obj! + obj3) : ((ulong)obj! - obj3);
                        obj2 = num8;
                    }

                    if (WriteValue(address, (ulong)obj2)) {
                        break;
                    }

                    return;
                case DataType.Float:
                    if (mode != 0) {
                        // Floating-point results do not wrap; overflow yields infinity.
                        obj2 = mode == EditMode.Add ? ((float)obj! + (float)obj2) : ((float)obj! - (float)obj2);
                    }

                    if (WriteValue(address, (float)obj2)) {
                        break;
                    }

                    return;
                case DataType.Double:
                    if (mode != 0) {
                        obj2 = mode == EditMode.Add ? ((double)obj! + (double)obj2) : ((double)obj! - (double)obj2);
                    }

                    if (WriteValue(address, (double)obj2)) {
                        break;
                    }

                    return;
                case DataType.Bits:
                    if (mode != 0) {
                        // Bits values are handled as a 32-bit int, the same width as Int32.
                        var bits = (int)obj2!;
                        int num = mode == EditMode.Add ? ((int)obj! + bits) : ((int)obj! - bits);
                        obj2 = num;
                    }

                    if (WriteValue(address, (int)obj2)) {
                        break;
                    }

                    return;
                case DataType.ByteArray:
                    if (!WriteValue(address, (byte[])obj2!)) {
                        break;
                    }

                    return;
                case DataType.String:
                    if (!WriteValue(address, (string)obj2!)) {
                        break;
                    }

                    return;
                case DataType.UnicodeString:
                    {
                        // UnicodeEncoding defaults to UTF-16 little-endian, and GetBytes adds no
                        // byte-order mark, so "AB" becomes 41 00 42 00.
                        var bytes = new UnicodeEncoding().GetBytes((string)obj2!);
                        WriteValue(address, bytes);
                        break;
                    }
            }
        }
        catch (Exception ex) {
            // Exceptions from casts or writes inside the switch are logged by message only and are
            // not rethrown.
            LogCommands.LogError(ex.Message);
        }
    }
}
