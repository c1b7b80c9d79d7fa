/// <summary>
/// RecordKind3 is byte-sized with values 8 to 12; ScopeKind and ColorTheme are int-sized and start
/// at 0.
/// </summary>
public enum RecordKind3 : byte
{
    Input = 8,
    Output = 9,
    Collection = 10,
    Feature = 11,
    EndCollection = 12,
}

public enum ScopeKind : int
{
    Element = 0,
    DataContext = 1,
}

public enum ColorTheme : int
{
    Default = 0,
    Dark = 1,
    Violet = 2,
    Light = 3,
}
