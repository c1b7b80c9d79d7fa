/// <summary>
/// Emits string instruction whose memory operand depends on address size.
/// </summary>
internal sealed class FlagSelectEmitter : InstructionEmitter
{
    private readonly OpCode m_code;
    private readonly Register2 m_register;

    public FlagSelectEmitter(OpCode code, Register2 register)
    {
        this.m_code = code;
        this.m_register = register;
    }

    /// <inheritdoc/>
    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.SetOpCode(this.m_code);
        if (state.AddressSize == OperandKind.Size64)
        {
            writer.SetOperand0Kind(Opcode.MemoryESRDI);
        }
        else if (state.AddressSize == OperandKind.Size32)
        {
            writer.SetOperand0Kind(Opcode.MemoryESEDI);
        }
        else
        {
            writer.SetOperand0Kind(Opcode.MemoryESDI);
        }

        writer.SetOperand1Register(this.m_register);
    }
}
