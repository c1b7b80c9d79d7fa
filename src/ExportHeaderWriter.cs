internal sealed class ExportHeaderWriter : ByteFilterBase
{
	private readonly SymbolRef symbol;

	public ExportHeaderWriter(string name)
	{
		symbol = new SymbolRef(name);
	}

	public override void WriteHeader(ScanContext context, in CodeWriter writer, out InstructionOperands operands)
	{
		operands = default(InstructionOperands);
		operands.Context = symbol;
		operands.OperandCount = 3;
		operands.FirstRegister = (ByteOperand)writer.uoh();
		operands.Size0 = (byte)writer.urr();
		operands.SecondRegister = (ByteOperand)writer.uol();
		operands.Index1 = 1;
		operands.Size1 = (byte)writer.uru();
		operands.ThirdRegister = ByteOperand.None;
		operands.Size2 = 77;
		operands.Index2 = -3;
	}
}
