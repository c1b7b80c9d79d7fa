internal sealed class TitlePair
{
    public string Title;
    public string Description;
}
