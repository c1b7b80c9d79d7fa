/// <summary>
/// Writes the word, dword or qword opcode chosen by the state kind. Next comes the register
/// operand, or a memory operand when Mod is not 3, then an immediate byte of 1. Finally it sets the
/// immediate flag in the shared state.
/// </summary>
internal sealed class OperandEmitter4 : EmitterBase
{
	private readonly OpCode wordOpCode;
	private readonly OpCode dwordOpCode;
	private readonly OpCode qwordOpCode;

	public OperandEmitter4(OpCode wordOpCode, OpCode dwordOpCode, OpCode qwordOpCode)
	{
		this.wordOpCode = wordOpCode;
		this.dwordOpCode = dwordOpCode;
		this.qwordOpCode = qwordOpCode;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState state = ref context.State;
		if (state.Kind == OperandKind.Dword)
			writer.WriteOpCode(dwordOpCode);
		else if (state.Kind == OperandKind.Qword)
			writer.WriteOpCode(qwordOpCode);
		else
			writer.WriteOpCode(wordOpCode);

		if (state.Mod == 3u)
		{
			// Register form: the index is offset from the base register of the chosen size. For
			// example, Rm 1 plus RmExtension 8 selects the base plus 9.
			uint index = state.Rm + state.RmExtension;
			if (state.Kind == OperandKind.Dword)
				writer.WriteReg(Register2.EAX + (int)index);
			else if (state.Kind == OperandKind.Qword)
				writer.WriteReg(Register2.RAX + (int)index);
			else
				writer.WriteReg(Register2.AX + (int)index);
		}
		else
		{
			writer.BeginOperand(Opcode.Memory);
			context.EmitMemoryOperand(ref writer);
		}

		writer.WriteOperand(Opcode.ImmediateByte);
		writer.WriteImmediate(1u);
		// The flag is set through the ref to the context's state, so later stages see it.
		state.Flags |= OperandFlags.Immediate;
	}
}
