/*
 * An item of the sequence an ItemsChangedEventArgs carries; nothing in the source shows what it
 * holds.
 */
public sealed class CollectionItem
{
}
