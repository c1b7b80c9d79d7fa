internal sealed class DualOffsetEmitter : EmitterBase
{
	private readonly Register2 register;

	private readonly OpCode opCode;

	public DualOffsetEmitter(Register2 register, OpCode opCode)
	{
		this.register = register;
		this.opCode = opCode;
	}

	public override void EmitCode(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState reference = ref context.toz;
		writer.unb(opCode);
		if (reference.tqy == 3)
		{
			context.tqg();
		}
		else
		{
			writer.uoj((Opcode)25);
			context.tqo(ref writer);
		}
		writer.urw((Register2)(reference.tri + (uint)register));
		writer.urz((Register2)(reference.tqz + reference.trc + (uint)register));
	}
}
