/*
 * Immutable record of an index plus selected and hidden flags, all set once by the constructor.
 */
using System;

public readonly struct ScanResult
{
    public readonly int Index;
    public readonly bool IsSelected;
    public readonly bool IsHidden;

    public ScanResult(int index, bool isSelected, bool isHidden)
    {
        Index = index;
        IsSelected = isSelected;
        IsHidden = isHidden;
    }
}
