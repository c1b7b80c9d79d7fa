/// <summary>
/// Immutable pairing of a short index with its SlotInfo descriptor.
/// </summary>
internal sealed class IndexedEntry
{
    internal readonly short Index;

    internal readonly SlotInfo Descriptor;

    internal IndexedEntry(short index, SlotInfo descriptor)
    {
        Index = index;
        Descriptor = descriptor;
    }
}
