public struct VersionNumber
{
    public int Major;
    public int Minor;
}
