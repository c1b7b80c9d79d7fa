/// <summary>
/// Emits instruction with a register taken from the r/m field.
/// </summary>
internal sealed class ConstantEmitter : EmitterBase
{
    private readonly OpCode m_code;

    public ConstantEmitter(OpCode code)
    {
        this.m_code = code;
    }

    /// <inheritdoc/>
    public override void EmitConstant(EmitContext2 context, ref CodeWriter writer)
    {
        writer.SetOpCode(this.m_code);
        writer.SetOperand0Register((Register2)(int)(217u + context.State.Rm));
    }
}
