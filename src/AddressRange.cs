/// <summary>
/// Provides range of addresses.
/// </summary>
public readonly struct AddressRange
{
    public readonly ulong Length;
    public readonly AddressRef Start;

    public AddressRange(AddressRef start, ulong length)
    {
        this.Start = start;
        this.Length = length;
    }
}
