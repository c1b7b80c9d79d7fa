internal struct Rectangle2
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}
