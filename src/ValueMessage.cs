using System.Runtime.CompilerServices;

#nullable disable

public sealed class ValueMessage
{
    private string id;
    private string text;
    private bool isFrozen;

    public string ID
    {
        get { return this.id; }
        set { this.id = value; }
    }

    public string Value
    {
        get { return this.text; }
        set { this.text = value; }
    }

    public bool IsFrozen
    {
        get { return this.isFrozen; }
        set { this.isFrozen = value; }
    }

    public override string ToString()
    {
        DefaultInterpolatedStringHandler defaultInterpolatedStringHandler = new(27, 3);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980210966));
        defaultInterpolatedStringHandler.AppendFormatted(ID);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980210946));
        defaultInterpolatedStringHandler.AppendFormatted(Value);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980211058));
        defaultInterpolatedStringHandler.AppendFormatted(IsFrozen);
        defaultInterpolatedStringHandler.AppendLiteral(StringTable2.net(-1980134362));
        return defaultInterpolatedStringHandler.ToStringAndClear();
    }
}
