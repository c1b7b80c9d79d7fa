/// <summary>
/// Decodes a two-operand MM instruction. The reg field picks the first MM register. When mod is 3,
/// rm picks the second. Otherwise the second operand is read as a memory operand. No extra register
/// base is added.
/// </summary>
internal sealed class BlockEmitter : EmitterBase
{
	private readonly OpCode code;

	public BlockEmitter(OpCode code)
	{
		this.code = code;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState state = ref context.State;

		writer.SetCode(code);
		writer.SetOp0Register((Register2)(state.Reg + (uint)Register2.MM0));

		if (state.Mod == 3)
		{
			writer.SetOp1Register((Register2)(state.Rm + (uint)Register2.MM0));
			return;
		}

		writer.SetOp1Kind(Opcode.Memory);
		context.ReadMemoryOperand(ref writer);
	}
}
