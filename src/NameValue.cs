internal sealed class NameValue
{
    public string Name;
    public string Value;
}
