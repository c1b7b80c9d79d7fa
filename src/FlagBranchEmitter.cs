/// <summary>
/// Decodes a one-operand instruction. The W operand flag chooses codeW over code. Constructor bit 0
/// allows the register form and bit 1 allows the memory form. When a form is not allowed, it is
/// marked invalid if InvalidCheckMask has any bit set. Bit 2 together with the Has66 flag is marked
/// invalid when the masked result equals 0x8004. A register operand is Rm plus
/// ExtraBaseRegisterBase, counted from RAX under W and from EAX otherwise.
/// </summary>
internal sealed class FlagBranchEmitter : EmitterBase
{
	private readonly OpCode code;
	private readonly OpCode codeW;
	private readonly uint flags;
	private readonly uint registerInvalidMask;
	private readonly uint memoryInvalidMask;

	public FlagBranchEmitter(OpCode code, OpCode codeW, uint flags)
	{
		this.code = code;
		this.codeW = codeW;
		this.flags = flags;
		registerInvalidMask = (flags & 1u) != 0 ? 0u : uint.MaxValue;
		memoryInvalidMask = (flags & 2u) != 0 ? 0u : uint.MaxValue;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState state = ref context.State;

		if ((state.Flags & OperandFlags.W) != 0)
			writer.SetCode(codeW);
		else
			writer.SetCode(code);

		if ((((flags & 4u) | (uint)(state.Flags & OperandFlags.Has66)) & context.InvalidCheckMask) == 0x8004u)
			context.SetInvalidInstruction();

		if (state.Mod == 3)
		{
			if ((state.Flags & OperandFlags.W) != 0)
				writer.SetOp0Register((Register2)(state.Rm + state.ExtraBaseRegisterBase + (uint)Register2.RAX));
			else
				writer.SetOp0Register((Register2)(state.Rm + state.ExtraBaseRegisterBase + (uint)Register2.EAX));

			if ((registerInvalidMask & context.InvalidCheckMask) != 0)
				context.SetInvalidInstruction();
		}
		else
		{
			writer.SetOp0Kind(Opcode.Memory);
			context.ReadMemoryOperand(ref writer);

			if ((memoryInvalidMask & context.InvalidCheckMask) != 0)
				context.SetInvalidInstruction();
		}
	}
}
