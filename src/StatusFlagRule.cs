/// <summary>
///     Adds the index of an x87 stack register operand to the opcode being encoded.
/// </summary>
internal sealed class StatusFlagRule : EncodingRule
{
	public override void Encode(Assembler assembler, in CodeWriter writer, int operand)
	{
		if (!assembler.jjz(operand, Opcode.Register, writer.uow(operand)))
		{
			return;
		}

		Register2 register = writer.usf(operand);
		if (!assembler.jjz(operand, register, Register2.ST0, Register2.ST7))
		{
			return;
		}

		assembler.jjd |= (uint)register - 217u;
	}
}
