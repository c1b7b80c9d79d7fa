/*
 * The top bit of Bits marks a stored value. When it is set, TryGetValue returns the low 32 bits;
 * otherwise it returns zero and false.
 */
using System.Windows;

using System.Runtime.CompilerServices;

public struct PackedValue
{
    public bool IsZero() => Bits == 0;
    public bool TryGetValue(out uint value)
    {
        if ((Bits & 0x8000000000000000UL) != 0)
        {
            value = (uint)Bits;
            return true;
        }

        value = 0;
        return false;
    }
    public ulong Bits;
}
