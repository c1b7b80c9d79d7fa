using System;
using System.Runtime.InteropServices;

public struct HResult : IEquatable<HResult>
{
    private int _Code;

    public HResult(int code)
    {
        _Code = code;
    }

    public HResult(uint code)
    {
        _Code = (int)code;
    }

    public int GetRawValue()
    {
        return _Code;
    }

    public bool IsNonNegative()
    {
        return GetRawValue() >= 0;
    }

    public bool IsNegative()
    {
        return GetRawValue() < 0;
    }

    public static explicit operator int(HResult value)
    {
        return value.GetRawValue();
    }

    public static explicit operator uint(HResult value)
    {
        return (uint)value.GetRawValue();
    }

    public static implicit operator HResult(int code)
    {
        return new HResult(code);
    }

    public static implicit operator HResult(uint code)
    {
        return new HResult(code);
    }

    public bool Equals(HResult other)
    {
        return GetRawValue() == other.GetRawValue();
    }

    public override bool Equals(object obj)
    {
        if (!(obj is HResult))
        {
            return false;
        }
        return Equals((HResult)obj);
    }

    public override int GetHashCode()
    {
        return GetRawValue();
    }

    public static bool operator ==(HResult a, HResult b)
    {
        return a.GetRawValue() == b.GetRawValue();
    }

    public static bool operator !=(HResult a, HResult b)
    {
        return a.GetRawValue() != b.GetRawValue();
    }

    public void ThrowIfNegative()
    {
        if (_Code < 0)
        {
            throw new Exception(_Code.ToString());
        }
    }

    public static HResult FromException(Exception e)
    {
        return new HResult(Marshal.GetHRForException(e));
    }
}
