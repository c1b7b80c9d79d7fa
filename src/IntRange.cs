internal struct IntRange
{
    public int Start;
    public int End;
}
