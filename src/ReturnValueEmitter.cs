internal sealed class ReturnValueEmitter : InstructionEmitter
{
	private readonly OpCode opCode16;

	private readonly OpCode opCode32;

	public ReturnValueEmitter(OpCode opCode16, OpCode opCode32)
	{
		this.opCode16 = opCode16;
		this.opCode32 = opCode32;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState reference = ref context.toz;
		writer.uoj((Opcode)6);
		uint value = context.tpt();
		writer.uqa(value);
		if ((byte)reference.tro != 0)
		{
			writer.unb(opCode32);
			writer.urw(Register2.EAX);
		}
		else
		{
			writer.unb(opCode16);
			writer.urw(Register2.AX);
		}
	}
}
