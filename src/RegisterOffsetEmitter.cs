/// <summary>
/// Decodes a register-or-memory, register, imm8 instruction. W chooses code64 with RAX-based
/// registers, and otherwise code32 with EAX-based ones. The first operand is Rm plus
/// ExtraBaseRegisterBase, or memory when mod is not 3. The second is Reg plus ExtraRegisterBase,
/// counted from baseRegister. The immediate byte is read last, after any memory operand bytes.
/// </summary>
internal sealed class RegisterOffsetEmitter : EmitterBase
{
	private readonly Register2 baseRegister;
	private readonly OpCode code32;
	private readonly OpCode code64;

	public RegisterOffsetEmitter(Register2 baseRegister, OpCode code32, OpCode code64)
	{
		this.baseRegister = baseRegister;
		this.code32 = code32;
		this.code64 = code64;
	}

	public override void Emit(EmitContext2 context, ref CodeWriter writer)
	{
		ref EmitContext2.EmitState state = ref context.State;
		Register2 register;

		if ((state.Flags & OperandFlags.W) != 0)
		{
			writer.SetCode(code64);
			register = Register2.RAX;
		}
		else
		{
			writer.SetCode(code32);
			register = Register2.EAX;
		}

		if (state.Mod == 3)
		{
			writer.SetOp0Register((Register2)(state.Rm + state.ExtraBaseRegisterBase + (uint)register));
		}
		else
		{
			writer.SetOp0Kind(Opcode.Memory);
			context.ReadMemoryOperand(ref writer);
		}

		writer.SetOp1Register((Register2)(state.Reg + state.ExtraRegisterBase + (uint)baseRegister));
		writer.SetOp2Kind(Opcode.Immediate8);
		writer.SetImmediate8(context.ReadByte());
	}
}
