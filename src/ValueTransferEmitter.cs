internal sealed class ValueTransferEmitter : EmitterBase
{
	private readonly Register2 register;

	private readonly OpCode opCode;

	private readonly OperandSize operandSize;

	public ValueTransferEmitter(Register2 register, OpCode opCode, OperandSize operandSize)
	{
		this.register = register;
		this.opCode = opCode;
		this.operandSize = operandSize;
	}

	public override void EmitCode(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState reference = ref context.toz;
		if (((((uint)reference.trg & 0x10u) | reference.trj) & context.tpc) != 0)
		{
			context.tqg();
		}
		writer.unb(opCode);
		writer.urt((Register2)(reference.tqz + reference.trc + reference.trl + (uint)register));
		if (reference.tqy == 3)
		{
			context.tqg();
			return;
		}
		writer.uon((Opcode)25);
		context.tqo(ref writer, operandSize);
	}
}
