/// <summary>
/// Picks the opcode from the mode and operand size and reads a one-byte immediate. In 64-bit mode,
/// any size except 16 gives code64 with the byte widened to 64 bits. Outside 64-bit mode, a 32-bit
/// size gives code32. Every other case gives code16 with the byte widened to 16 bits.
/// </summary>
internal sealed class ModeBranchEmitter : InstructionEmitter
{
	private readonly OpCode code16;
	private readonly OpCode code32;
	private readonly OpCode code64;

	public ModeBranchEmitter(OpCode code16, OpCode code32, OpCode code64)
	{
		this.code16 = code16;
		this.code32 = code32;
		this.code64 = code64;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState state = ref context.State;

		if (context.Is64BitMode)
		{
			if (state.OperandSize != OperandKind.Size16)
			{
				writer.SetCode(code64);
				writer.SetOp0Kind(Opcode.Immediate8to64);
				writer.SetImmediate8(context.ReadByte());
				return;
			}

			writer.SetCode(code16);
			writer.SetOp0Kind(Opcode.Immediate8to16);
			writer.SetImmediate8(context.ReadByte());
			return;
		}

		if (state.OperandSize == OperandKind.Size32)
		{
			writer.SetCode(code32);
			writer.SetOp0Kind(Opcode.Immediate8to32);
			writer.SetImmediate8(context.ReadByte());
			return;
		}

		writer.SetCode(code16);
		writer.SetOp0Kind(Opcode.Immediate8to16);
		writer.SetImmediate8(context.ReadByte());
	}
}
