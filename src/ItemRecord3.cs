/// <summary>
/// Plain holder for a name and a length, with the length reached through get and set methods rather
/// than a property.
/// </summary>
public sealed class ItemRecord3
{
    private long length;
    private string name;

    public long GetLength()
    {
        return length;
    }

    public void SetLength(long value)
    {
        length = value;
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
}
