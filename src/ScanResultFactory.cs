/// <summary>
/// Produces InstructionOperands for a named SymbolRef. It takes the stored BlockFlags and adds
/// BlockFlags.Extended whenever the CodeWriter passed to CreateResult reports IsExtended; the
/// stored flags themselves never change.
/// </summary>
internal sealed class ScanResultFactory : ByteFilterBase
{
    private readonly SymbolRef symbol;

    private readonly BlockFlags flags;

    public ScanResultFactory(string name, BlockFlags blockFlags)
    {
        symbol = new SymbolRef(name);
        flags = blockFlags;
    }

    public override void CreateResult(ScanContext context, in CodeWriter writer, out InstructionOperands operands)
    {
        BlockFlags blockFlags = flags;
        if (writer.IsExtended())
        {
            blockFlags |= BlockFlags.Extended;
        }

        operands = new InstructionOperands(symbol, in writer, blockFlags);
    }
}
