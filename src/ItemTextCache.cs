/*
 * Builds the display strings for one NativeMethods2.AddressTable entry once and hands them out
 * through read-only accessors. The constructor reads the target process's word size from the
 * shared App.ProcessScanner instance to pick the format for the width-dependent values. It writes
 * six values in hexadecimal, keeps the flags word whole, and splits six of its bits into one of
 * two StringTable2 entries each. Everything is computed up front, so the texts are a snapshot of
 * the table at construction and never change afterwards.
 */
using System.Collections;

/// <summary>
/// Each of the 36 readonly fields holds one finished text. The field numbers match the table's
/// ValueNN members, except 07 to 13, which all come from Flags.
/// </summary>
public sealed class ItemTextCache
{
    private readonly string _itemText01;
    private readonly string _itemText02;
    private readonly string _itemText03;
    private readonly string _itemText04;
    private readonly string _itemText05;
    private readonly string _itemText06;
    private readonly string _itemText07;
    private readonly string _itemText08;
    private readonly string _itemText09;
    private readonly string _itemText10;
    private readonly string _itemText11;
    private readonly string _itemText12;
    private readonly string _itemText13;
    private readonly string _itemText14;
    private readonly string _itemText15;
    private readonly string _itemText16;
    private readonly string _itemText17;
    private readonly string _itemText18;
    private readonly string _itemText19;
    private readonly string _itemText20;
    private readonly string _itemText21;
    private readonly string _itemText22;
    private readonly string _itemText23;
    private readonly string _itemText24;
    private readonly string _itemText25;
    private readonly string _itemText26;
    private readonly string _itemText27;
    private readonly string _itemText28;
    private readonly string _itemText29;
    private readonly string _itemText30;
    private readonly string _itemText31;
    private readonly string _itemText32;
    private readonly string _itemText33;
    private readonly string _itemText34;
    private readonly string _itemText35;
    private readonly string _itemText36;

    /// <summary>
    /// App.ProcessScanner.Instance.TargetProcess must be set before this runs, since its Is32Bit is
    /// read here. The fields are readonly, so building a new cache is the only way to pick up a
    /// changed table or target.
    /// </summary>
    public ItemTextCache(NativeMethods2.AddressTable table)
    {
        // "X8" is used for a 32-bit target and "X16" otherwise. This one string formats fields 14 to
        // 36, so those texts follow the target's width while 01 to 07 do not.
        var start = App.ProcessScanner.Instance.TargetProcess.Is32Bit ? "X8" : "X16";
        _itemText20 = table.Value20.ToString(start);
        _itemText21 = table.Value21.ToString(start);
        _itemText22 = table.Value22.ToString(start);
        _itemText23 = table.Value23.ToString(start);
        _itemText24 = table.Value24.ToString(start);
        _itemText25 = table.Value25.ToString(start);
        _itemText26 = table.Value26.ToString(start);
        _itemText27 = table.Value27.ToString(start);
        _itemText28 = table.Value28.ToString(start);
        _itemText29 = table.Value29.ToString(start);
        _itemText30 = table.Value30.ToString(start);
        _itemText31 = table.Value31.ToString(start);
        _itemText32 = table.Value32.ToString(start);
        _itemText33 = table.Value33.ToString(start);
        _itemText34 = table.Value34.ToString(start);
        _itemText35 = table.Value35.ToString(start);
        _itemText36 = table.Value36.ToString(start);
        // Values 01 to 06 always use uppercase hexadecimal, whatever the target's width.
        _itemText01 = table.Value01.ToString("X");
        _itemText02 = table.Value02.ToString("X");
        _itemText03 = table.Value03.ToString("X");
        _itemText04 = table.Value04.ToString("X");
        _itemText05 = table.Value05.ToString("X");
        _itemText06 = table.Value06.ToString("X");
        _itemText07 = table.Flags.ToString();
        // Bits are read from the int produced by the cast, and a BitArray built from an int array
        // numbers bits from the least significant, so Get(0) is the 0x1 bit and Get(10) the 0x400
        // bit. For example Flags = 0x41 sets bits 0 and 6, so _itemText13 and _itemText10 get the
        // first string and the other four get the second.
        var bits = new BitArray(new int[] { (int)table.Flags });
        // The bits are taken in the order 10, 7, 6, 4, 2, 0, so the field numbers follow that list
        // rather than bit position. The same pair of StringTable2 entries is used for every bit.
        _itemText08 = bits.Get(10) ? StringTable2.Get(-1980158407) : StringTable2.Get(-1980131661);
        _itemText09 = bits.Get(7) ? StringTable2.Get(-1980158407) : StringTable2.Get(-1980131661);
        _itemText10 = bits.Get(6) ? StringTable2.Get(-1980158407) : StringTable2.Get(-1980131661);
        _itemText11 = bits.Get(4) ? StringTable2.Get(-1980158407) : StringTable2.Get(-1980131661);
        _itemText12 = bits.Get(2) ? StringTable2.Get(-1980158407) : StringTable2.Get(-1980131661);
        _itemText13 = bits.Get(0) ? StringTable2.Get(-1980158407) : StringTable2.Get(-1980131661);
        // Fields 14 to 19 are set last but use the same width-dependent format as fields 20 to 36.
        _itemText14 = table.Value14.ToString(start);
        _itemText15 = table.Value15.ToString(start);
        _itemText16 = table.Value16.ToString(start);
        _itemText17 = table.Value17.ToString(start);
        _itemText18 = table.Value18.ToString(start);
        _itemText19 = table.Value19.ToString(start);
    }
    /// <summary>
    /// Each ItemTextNN accessor returns its cached field without recomputing it, so repeated calls
    /// always return the same string instance.
    /// </summary>
    public string ItemText01()
    {
        var ret = _itemText01;
        return ret;
    }
    public string ItemText02()
    {
        var ret = _itemText02;
        return ret;
    }
    public string ItemText03()
    {
        var ret = _itemText03;
        return ret;
    }
    public string ItemText04()
    {
        var ret = _itemText04;
        return ret;
    }
    public string ItemText05()
    {
        var ret = _itemText05;
        return ret;
    }
    public string ItemText06()
    {
        var ret = _itemText06;
        return ret;
    }
    public string ItemText07()
    {
        var ret = _itemText07;
        return ret;
    }
    public string ItemText08()
    {
        var ret = _itemText08;
        return ret;
    }
    public string ItemText09()
    {
        var ret = _itemText09;
        return ret;
    }
    public string ItemText10()
    {
        var ret = _itemText10;
        return ret;
    }
    public string ItemText11()
    {
        var ret = _itemText11;
        return ret;
    }
    public string ItemText12()
    {
        var ret = _itemText12;
        return ret;
    }
    public string ItemText13()
    {
        var ret = _itemText13;
        return ret;
    }
    public string ItemText14()
    {
        var ret = _itemText14;
        return ret;
    }
    public string ItemText15()
    {
        var ret = _itemText15;
        return ret;
    }
    public string ItemText16()
    {
        var ret = _itemText16;
        return ret;
    }
    public string ItemText17()
    {
        var ret = _itemText17;
        return ret;
    }
    public string ItemText18()
    {
        var ret = _itemText18;
        return ret;
    }
    public string ItemText19()
    {
        var ret = _itemText19;
        return ret;
    }
    public string ItemText20()
    {
        var ret = _itemText20;
        return ret;
    }
    public string ItemText21()
    {
        var ret = _itemText21;
        return ret;
    }
    public string ItemText22()
    {
        var ret = _itemText22;
        return ret;
    }
    public string ItemText23()
    {
        var ret = _itemText23;
        return ret;
    }
    public string ItemText24()
    {
        var ret = _itemText24;
        return ret;
    }
    public string ItemText25()
    {
        var ret = _itemText25;
        return ret;
    }
    public string ItemText26()
    {
        var ret = _itemText26;
        return ret;
    }
    public string ItemText27()
    {
        var ret = _itemText27;
        return ret;
    }
    public string ItemText28()
    {
        var ret = _itemText28;
        return ret;
    }
    public string ItemText29()
    {
        var ret = _itemText29;
        return ret;
    }
    public string ItemText30()
    {
        var ret = _itemText30;
        return ret;
    }
    public string ItemText31()
    {
        var ret = _itemText31;
        return ret;
    }
    public string ItemText32()
    {
        var ret = _itemText32;
        return ret;
    }
    public string ItemText33()
    {
        var ret = _itemText33;
        return ret;
    }
    public string ItemText34()
    {
        var ret = _itemText34;
        return ret;
    }
    public string ItemText35()
    {
        var ret = _itemText35;
        return ret;
    }
    /// <summary>
    /// ItemText36 returns the text of Value36, formatted with the width-dependent string just like
    /// fields 14 to 35.
    /// </summary>
    public string ItemText36()
    {
        var ret = _itemText36;
        return ret;
    }
}
