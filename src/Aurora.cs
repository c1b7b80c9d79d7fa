using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Input;

public sealed class StringLookup
{
    private ValueCache<uint, string> cachedStrings;
    private LazyValue<Dictionary<uint, string>> textMap;
    private readonly uint BOMLength;
    private readonly uint OffsetsSize;
    private readonly uint StringsSize;
    private readonly Source Reader;
    private readonly int Count;
    private readonly uint[] Offsets;

    public uint GetHeaderOffset() => BOMLength;
    public uint GetCountOffset() => OffsetsSize;
    public uint GetDataOffset() => StringsSize;
    public Source GetStream() => Reader;
    public int GetCount() => Count;
    public uint[] GetOffsets() => Offsets;
    public Dictionary<uint, string> GetTextMap() => textMap.Value;

    public string this[int i] => cachedStrings[GetOffsets()[i]];

    public string GetText(uint offset) => cachedStrings[offset];

    private string GetString(uint position)
    {
        Reader.Position = position;
        return Reader.__n9a9256948ef56815bb1eb13a().sgb();
    }

    private Dictionary<uint, string> CacheStrings()
    {
        Dictionary<uint, string> strings = new();
        foreach (uint offset in Offsets)
        {
            strings[offset] = cachedStrings[offset];
        }
        return strings;
    }
}
