/*
 * Converts primitive values and ASCII text to and from raw bytes by reinterpreting memory in the
 * machine's byte order, choosing the path from the generic type at run time. ReadValue reads the
 * leading bytes of an array as the requested type. WriteValue boxes the value, unboxes it to its
 * exact type and hands it to a width-specific FromValue overload or to the ASCII encoder.
 */
using System.Runtime.InteropServices;
using System.Text;

public static partial class ByteConverter
{
    /// <summary>
    /// Pinning bytes[0] throws on an empty array before any branch runs, so even a string cannot be
    /// read from zero bytes; the array must hold at least as many bytes as T occupies.
    /// </summary>
    public unsafe static T ReadValue<T>(byte[] bytes)
    {
        fixed (byte* ptr = &bytes[0])
        {
            if (typeof(T) == typeof(byte))
            {
                return (T)(object)(*ptr);
            }
            else if (typeof(T) == typeof(short))
            {
                return (T)(object)(*(short*)ptr);
            }
            else if (typeof(T) == typeof(ushort))
            {
                return (T)(object)(*(ushort*)ptr);
            }
            else if (typeof(T) == typeof(int))
            {
                return (T)(object)(*(int*)ptr);
            }
            else if (typeof(T) == typeof(uint))
            {
                return (T)(object)(*(uint*)ptr);
            }
            else if (typeof(T) == typeof(long))
            {
                return (T)(object)(*(long*)ptr);
            }
            else if (typeof(T) == typeof(ulong))
            {
                return (T)(object)(*(ulong*)ptr);
            }
            else if (typeof(T) == typeof(float))
            {
                return (T)(object)(*(float*)ptr);
            }
            else if (typeof(T) == typeof(double))
            {
                return (T)(object)(*(double*)ptr);
            }
            else if (typeof(T) == typeof(bool))
            {
                return (T)(object)(*ptr != 0);
            }
            else if (typeof(T) == typeof(char))
            {
                // char is read as its 16-bit code unit, so bytes 0x41 0x00 give 'A' on a
                // little-endian machine.
                return (T)(object)(char)(*(ushort*)ptr);
            }
            else if (typeof(T) == typeof(sbyte))
            {
                return (T)(object)(*(sbyte*)ptr);
            }
            else if (typeof(T) == typeof(string))
            {
                return (T)(object)Encoding.ASCII.GetString(bytes);
            }
            else if (typeof(T) == typeof(nint))
            {
                return (T)(object)(*(nint*)ptr);
            }
        }
        // This is reached for any type not listed above, and reference types then receive null.
        return (T)(object)null;
    }

    public static byte[] WriteValue<T>(T value)
    {
        if (typeof(T) == typeof(byte))
        {
            byte[] array = new byte[1];
            array[0] = (byte)(object)value;
            return array;
        }
        if (typeof(T) == typeof(sbyte))
        {
            byte[] array = new byte[1];
            array[0] = (byte)(sbyte)(object)value;
            return array;
        }
        // char is converted through short, which keeps all 16 bits, so it shares the short
        // encoding.
        if (typeof(T) == typeof(short) || typeof(T) == typeof(char))
        {
            return FromValue(typeof(T) == typeof(char) ? (short)(char)(object)value : (short)(object)value);
        }
        // ushort and uint are reinterpreted as the signed type of the same width, keeping their
        // bit pattern and byte count; for example, 0xFFFFFFFFu is passed as -1.
        if (typeof(T) == typeof(ushort))
        {
            return FromValue(unchecked((short)(ushort)(object)value));
        }
        if (typeof(T) == typeof(int))
        {
            return FromValue((int)(object)value);
        }
        if (typeof(T) == typeof(uint))
        {
            return FromValue(unchecked((int)(uint)(object)value));
        }
        if (typeof(T) == typeof(long))
        {
            return FromValue((long)(object)value);
        }
        if (typeof(T) == typeof(ulong))
        {
            return FromValue((ulong)(object)value);
        }
        if (typeof(T) == typeof(float))
        {
            return FromValue((float)(object)value);
        }
        if (typeof(T) == typeof(double))
        {
            return FromValue((double)(object)value);
        }
        if (typeof(T) == typeof(bool))
        {
            return FromValue((bool)(object)value);
        }
        if (typeof(T) == typeof(nint))
        {
            return FromValue((nint)(object)value);
        }
        if (typeof(T) == typeof(string))
        {
            // The ASCII encoding replaces characters outside ASCII with '?'.
            return Encoding.ASCII.GetBytes((string)(object)value);
        }
        return null;
    }

    private unsafe static byte[] FromValue(nint value)
    {
        // The width follows the process: eight bytes in a 64-bit process and four in a 32-bit one.
        int num = Marshal.SizeOf<nint>();
        byte[] array = new byte[num];
        fixed (byte* ptr = array)
        {
            *(nint*)ptr = value;
        }
        return array;
    }

    private unsafe static byte[] FromValue(float value)
    {
        // Passes the float's bit pattern rather than its numeric value, so 1.0f becomes
        // 0x3F800000; the double overload does the same through long.
        return FromValue(*(int*)(&value));
    }

    private unsafe static byte[] FromValue(double value)
    {
        return FromValue(*(long*)(&value));
    }

    private static byte[] FromValue(bool value)
    {
        byte[] array = new byte[1];
        array[0] = (byte)(value ? 1 : 0);
        return array;
    }
}
