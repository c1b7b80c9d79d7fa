/*
 * Plain data holders with public fields and no behaviour. They cover byte blocks with offset,
 * length and timestamp, weak links with a SessionState, int and long ranges and rectangles, name
 * and title pairs, a version number and a 4x4 grid of int fields.
 */
using System;

/// <summary>
/// Implementations return one byte per ReadByte call; no end-of-data signal is declared here.
/// </summary>
internal abstract class ByteSource
{
    public abstract byte ReadByte();
}

internal sealed class CacheBlock
{
    public byte[] Data;
    public int Offset;
    public int Length;
    public DateTime Timestamp;
}

internal sealed class WeakLink
{
    /// <summary>
    /// Both ends are held through WeakReference, so either may be collected while the link still
    /// exists and must be checked before use.
    /// </summary>
    public WeakReference Target;
    public WeakReference Owner;
    public SessionState Context;
}

internal struct IntRange
{
    public int Start;
    public int End;
}

internal sealed class LinkHolder
{
    public WeakLink Link;
}

internal struct Rectangle2
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}

public sealed class Dimensions
{
    public int Width;
    public int Height;
    public int Depth;
}

internal sealed class NameValue
{
    public string Name;
    public string Value;
}

internal struct LongRectangle
{
    public long Left;
    public long Top;
    public long Right;
    public long Bottom;
}

public struct VersionNumber
{
    public int Major;
    public int Minor;
}

public sealed class UIntRange
{
    public uint Start;
    public uint End;
}

internal sealed class TitlePair
{
    public string Title;
    public string Description;
}

internal sealed class Matrix4x4
{
    public int M11;
    public int M12;
    public int M13;
    public int M14;
    public int M21;
    public int M22;
    public int M23;
    public int M24;
    public int M31;
    public int M32;
    public int M33;
    public int M34;
    public int M41;
    public int M42;
    public int M43;
    public int M44;
}
