/*
 * The start of an AddressRange; nothing in the source shows what it holds.
 */
public sealed class AddressRef
{
}
