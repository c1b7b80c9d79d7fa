/// <summary>
///     Emits a string instruction on ES:DI with DX as second operand, picking one of two opcodes.
/// </summary>
internal sealed class BranchEmitter5 : InstructionEmitter
{
	/// <summary>
	///     The opcode used when the state's flag is clear.
	/// </summary>
	private readonly OpCode posz;
	/// <summary>
	///     The opcode used when the state's flag is set.
	/// </summary>
	private readonly OpCode neg;

	public BranchEmitter5(OpCode positive, OpCode negative)
	{
		posz = positive;
		neg = negative;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter machine)
	{
		ref EmitContext2.EmitState valueUnion = ref context.toz;
		if (valueUnion.trp == OperandKind.Bits64)
		{
			machine.uoj(Opcode.MemoryESRDI);
		}
		else if (valueUnion.trp == OperandKind.Bits32)
		{
			machine.uoj(Opcode.MemoryESEDI);
		}
		else
		{
			machine.uoj(Opcode.MemoryESDI);
		}

		if (valueUnion.tro != 0)
		{
			machine.unb(neg);
			machine.urw(Register2.DX);
			return;
		}

		machine.unb(posz);
		machine.urw(Register2.DX);
	}
}
