/*
 * The kind an OptionsModel keeps; nothing in the source shows what it holds.
 */
public sealed class TemplateModel
{
}
