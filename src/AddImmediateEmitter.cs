/// <summary>
/// Emits instruction with a register and a register or memory operand.
/// </summary>
internal sealed class AddImmediateEmitter : EmitterBase
{
    private readonly Register2 m_baseRegister;
    private readonly OpCode m_code;

    public AddImmediateEmitter(Register2 baseRegister, OpCode code)
    {
        this.m_baseRegister = baseRegister;
        this.m_code = code;
    }

    /// <inheritdoc/>
    public override void EmitAddImmediate(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.SetOpCode(this.m_code);
        writer.SetOperand0Register((Register2)(int)(state.Reg + state.RegisterExtension + (uint)(int)this.m_baseRegister));
        if (state.Mod == 3u)
        {
            writer.SetOperand1Register((Register2)(int)(state.Rm + 225u));
            return;
        }

        writer.SetOperand1Kind(Opcode.Memory);
        context.ReadMemoryOperand(ref writer);
    }
}
