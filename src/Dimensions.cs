public sealed class Dimensions
{
    public int Width;
    public int Height;
    public int Depth;
}
