/*
 * The descriptor an IndexedEntry pairs with its index; nothing in the source shows what it holds.
 */
internal sealed class SlotInfo
{
}
