/// <summary>
/// Encodes a reg field plus a register or memory r/m operand after the given opcode.
/// </summary>
internal sealed class DisplacementEncoder : EmitterBase
{
	private readonly OpCode opcode;
	public DisplacementEncoder(OpCode opcode)
	{
		this.opcode = opcode;
	}

	public override void Encode(EmitContext2 instruction, ref CodeWriter bytes)
	{
		ref EmitContext2.EmitState state = ref instruction.State;
		bytes.UpdateCode(opcode);
		uint index = state.RegIndex + state.RegExtension;
		// HighByte shifts indices of 4 and above up by 4 before the +1 enum offset, so index 4
		// becomes Register2 value 9.
		if ((state.Flags & OperandFlags.HighByte) != 0 && index >= 4u)
		{
			index += 4u;
		}
		bytes.UpdateReg((Register2)(int)(index + 1u));
		// Mod 3 means register-direct.
		if (state.Mod == 3u)
		{
			index = state.RmIndex + state.RmExtension;
			if ((state.Flags & OperandFlags.HighByte) != 0 && index >= 4u)
			{
				index += 4u;
			}
			bytes.UpdateRmReg((Register2)(int)(index + 1u));
			return;
		}
		bytes.SwitchOnPrefixY(Opcode.ModRm);
		instruction.EncodeMemoryOperand(ref bytes);
	}
}
