/// <summary>
/// Emits instruction with a far pointer operand.
/// </summary>
internal sealed class PointerFlagEmitter : InstructionEmitter
{
    private readonly OpCode m_code16;
    private readonly OpCode m_code32;

    public PointerFlagEmitter(OpCode code16, OpCode code32)
    {
        this.m_code16 = code16;
        this.m_code32 = code32;
    }

    /// <inheritdoc/>
    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (state.OperandSize != OperandKind.Size16)
        {
            writer.SetOpCode(this.m_code32);
        }
        else
        {
            writer.SetOpCode(this.m_code16);
        }

        if (state.OperandSize != OperandKind.Size16)
        {
            writer.SetOperand0Kind(Opcode.FarBranch32);
            writer.SetFarBranch32(context.ReadUInt32());
        }
        else
        {
            writer.SetOperand0Kind(Opcode.FarBranch16);
            writer.SetFarBranch16(context.ReadUInt16());
        }

        writer.SetFarBranchSelector(context.ReadUInt16());
    }
}
