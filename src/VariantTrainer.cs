/// <summary>
/// A ResourceDescriptor built from another entry in the same EntryList3. The base entry is looked
/// up by baseIndex, and its name plus " (Variant)" becomes this one's name. The base entry is kept
/// for GetBaseTrainer, together with the primary and alternate flags.
/// </summary>
public class VariantTrainer : ResourceDescriptor
{
    private readonly ResourceDescriptor baseTrainer;
    private readonly bool isPrimary;
    private readonly bool isAlternate;

    internal VariantTrainer(EntryList3 entries, StatusCode status, AccessFlags flags, StatusCode baseIndex, ulong value, bool isPrimary, bool isAlternate)
        : base(entries, status, flags, string.Concat(entries[baseIndex].Name, " (Variant)"), value)
    {
        baseTrainer = entries[baseIndex];
        this.isPrimary = isPrimary;
        this.isAlternate = isAlternate;
    }

    public ResourceDescriptor GetBaseTrainer()
    {
        return baseTrainer;
    }

    public bool GetIsPrimary()
    {
        return isPrimary;
    }

    public bool GetIsAlternate()
    {
        return isAlternate;
    }
}
