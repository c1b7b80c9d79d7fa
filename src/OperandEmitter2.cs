/// <summary>
/// Emits register and immediate operands sized by the operand size.
/// </summary>
internal sealed class OperandEmitter2 : InstructionEmitter
{
    private readonly int m_registerIndex;

    public OperandEmitter2(int registerIndex)
    {
        this.m_registerIndex = registerIndex;
    }

    /// <inheritdoc/>
    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (state.OperandSize == OperandKind.Size32)
        {
            writer.SetOpCode(OpCode.Mov_r32_imm32);
            writer.SetOperand0Register((Register2)(this.m_registerIndex + (int)state.OpCodeRegister + 37));
            writer.SetOperand1Kind(Opcode.Immediate32);
            writer.SetImmediate32(context.ReadUInt32());
            return;
        }

        if (state.OperandSize == OperandKind.Size64)
        {
            writer.SetOpCode(OpCode.Mov_r64_imm64);
            writer.SetOperand0Register((Register2)(this.m_registerIndex + (int)state.OpCodeRegister + 53));
            writer.SetOperand1Kind(Opcode.Immediate64);
            writer.SetImmediate64Low(context.ReadUInt32());
            writer.SetImmediate64High(context.ReadUInt32());
            return;
        }

        writer.SetOpCode(OpCode.Mov_r16_imm16);
        writer.SetOperand0Register((Register2)(this.m_registerIndex + (int)state.OpCodeRegister + 21));
        writer.SetOperand1Kind(Opcode.Immediate16);
        writer.SetImmediate16(context.ReadUInt16());
    }
}
