/// <summary>
/// Writes the opcode and a reg operand offset from the base register. It then writes either an rm
/// register from the same base or a memory operand of the given size. Pending prefixes are flushed
/// first when any prefix or segment bits meet the context mask.
/// </summary>
internal sealed class TargetEmitter : EmitterBase
{
	private readonly Register2 regBase;
	private readonly Register2 rmBase;
	private readonly OpCode opCode;
	private readonly OperandSize operandSize;

	public TargetEmitter(Register2 baseRegister, OpCode opCode, OperandSize operandSize)
	{
		regBase = baseRegister;
		rmBase = baseRegister;
		this.opCode = opCode;
		this.operandSize = operandSize;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState state = ref context.State;
		if ((((int)(state.Flags & (OperandFlags.Prefix | OperandFlags.Segment)) | (int)state.RegPrefix | (int)state.RmPrefix) & (int)context.PrefixMask) != 0)
			context.FlushPrefixes();

		writer.WriteOpCode(opCode);
		// The reg index adds all three extensions. The rm index below adds Rm and RmHighExtension
		// only.
		writer.WriteReg(regBase + (int)(state.Reg + state.RegExtension + state.RegHighExtension));

		if (state.Mod == 3u)
		{
			writer.WriteRm(rmBase + (int)(state.Rm + state.RmHighExtension));
			// In the register form, prefixes are flushed again after the rm when the Prefix flag
			// meets the mask.
			if (((int)(state.Flags & OperandFlags.Prefix) & (int)context.PrefixMask) != 0)
				context.FlushPrefixes();
		}
		else
		{
			writer.WriteOperand(Opcode.Memory);
			context.EmitMemoryOperand(ref writer, operandSize);
		}
	}
}
