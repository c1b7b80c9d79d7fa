/*
 * An item of an OptionsModel's list; nothing in the source shows what it holds.
 */
internal sealed class ScriptSymbol
{
}
