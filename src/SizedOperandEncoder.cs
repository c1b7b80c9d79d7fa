/// <summary>
/// Turns the writer's operand size into a mask. A zero mask, or one that shares a bit with
/// sizeMask, gives SizeMatches, and otherwise SizeMismatch. The flag is returned along with the
/// symbol and writer.
/// </summary>
internal sealed class SizedOperandEncoder : ByteFilterBase
{
	private readonly int sizeMask;
	private readonly SymbolRef symbol;

	public SizedOperandEncoder(int sizeMask, string symbolName)
	{
		this.sizeMask = sizeMask;
		symbol = new SymbolRef(symbolName);
	}

	public override void Encode(ScanContext context, in CodeWriter writer, out InstructionOperands operands)
	{
		int size = ByteFilterBase.GetSizeMask(writer.GetOperandSize());
		BlockFlags flags = size == 0 || (size & sizeMask) != 0 ? BlockFlags.SizeMatches : BlockFlags.SizeMismatch;
		operands = new InstructionOperands(symbol, in writer, flags);
	}
}
