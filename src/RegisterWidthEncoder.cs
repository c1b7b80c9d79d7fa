/// <summary>
/// Emits an accumulator-with-immediate instruction in the width given by the operand kind, choosing
/// among three caller-supplied opcodes and writing the matching accumulator register,
/// immediate-format flag and immediate bytes.
/// </summary>
internal sealed class RegisterWidthEncoder : InstructionEmitter
{
	private readonly OpCode word_opcode;
	private readonly OpCode dword_opcode;
	private readonly OpCode qword_opcode;
	public RegisterWidthEncoder(OpCode word_opcode, OpCode dword_opcode, OpCode qword_opcode)
	{
		this.word_opcode = word_opcode;
		this.dword_opcode = dword_opcode;
		this.qword_opcode = qword_opcode;
	}

	public override void Emit(EmitContext2 instruction, ref CodeWriter bytes)
	{
		ref EmitContext2.EmitState state = ref instruction.State;
		if (state.Kind == OperandKind.Dword)
		{
			bytes.UpdateCode(dword_opcode);
			bytes.UpdateReg(Register2.EAX);
			bytes.SwitchOnPrefixY(Opcode.Imm32);
			bytes.WriteImm32(instruction.ReadImm32());
		}
		else if (state.Kind == OperandKind.Qword)
		{
			bytes.UpdateCode(qword_opcode);
			bytes.UpdateReg(Register2.RAX);
			bytes.SwitchOnPrefixY(Opcode.Imm32To64);
			bytes.WriteImm32(instruction.ReadImm32());
		}
		else
		{
			bytes.UpdateCode(word_opcode);
			bytes.UpdateReg(Register2.AX);
			bytes.SwitchOnPrefixY(Opcode.Imm16);
			bytes.WriteImm16(instruction.ReadImm16());
		}
	}
}
