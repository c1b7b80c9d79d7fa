internal struct LongRectangle
{
    public long Left;
    public long Top;
    public long Right;
    public long Bottom;
}
