/// <summary>
///     Emits an instruction with a memory operand sized to the current state and a register operand.
/// </summary>
internal sealed class CallEmitter2 : InstructionEmitter
{
	/// <summary>
	///     The opcode to emit.
	/// </summary>
	private readonly OpCode code;
	/// <summary>
	///     The register operand.
	/// </summary>
	private readonly Register2 register;

	public CallEmitter2(OpCode code, Register2 register)
	{
		this.code = code;
		this.register = register;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState state = ref context.toz;
		writer.unb(code);
		context.tpa = state.trb;
		if (state.trp == OperandKind.Bits64)
		{
			writer.upf(4u);
			state.trg |= OperandFlags.IpRelative;
			writer.upu(context.tpv());
			writer.upv(context.tpv());
			writer.uoj(Opcode.Memory);
		}
		else if (state.trp == OperandKind.Bits32)
		{
			writer.upf(3u);
			writer.upu(context.tpv());
			writer.uoj(Opcode.Memory);
		}
		else
		{
			writer.upf(2u);
			writer.upu(context.tpu());
			writer.uoj(Opcode.Memory);
		}

		writer.urw(register);
	}
}
