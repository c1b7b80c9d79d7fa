/// <summary>
/// Emits instruction whose code depends on mode and operand size.
/// </summary>
internal sealed class BlockSelectEmitter : EmitterBase
{
    private readonly OpCode m_code16;
    private readonly OpCode m_code32;
    private readonly OpCode m_code64;

    public BlockSelectEmitter(OpCode code16, OpCode code32, OpCode code64)
    {
        this.m_code16 = code16;
        this.m_code32 = code32;
        this.m_code64 = code64;
    }

    /// <inheritdoc/>
    public override void EmitSelectBlock(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (context.Is64BitMode)
        {
            writer.SetOpCode(this.m_code64);
        }
        else if (state.OperandSize == OperandKind.Size32)
        {
            writer.SetOpCode(this.m_code32);
        }
        else
        {
            writer.SetOpCode(this.m_code16);
        }

        writer.SetOperand0Kind(Opcode.Memory);
        context.ReadMemoryOperand(ref writer);
    }
}
