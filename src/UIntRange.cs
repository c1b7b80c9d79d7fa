public sealed class UIntRange
{
    public uint Start;
    public uint End;
}
