/// <summary>
/// Immutable pair of a label and an OpCode2 payload, set once.
/// </summary>
public readonly struct NamedTypeRef
{
    public readonly string Label;

    public readonly OpCode2 Payload;

    public NamedTypeRef(string label, OpCode2 payload)
    {
        Label = label;
        Payload = payload;
    }
}
