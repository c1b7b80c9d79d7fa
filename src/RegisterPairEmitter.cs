/// <summary>
/// Emits instruction with three mask registers.
/// </summary>
internal sealed class RegisterPairEmitter : EmitterBase
{
    private readonly OpCode m_code;

    public RegisterPairEmitter(OpCode code)
    {
        this.m_code = code;
    }

    /// <inheritdoc/>
    public override void EmitRegisterPair(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (context.InvalidCheckMask != 0u)
        {
            if (state.VectorRegister > 7u || state.RegisterExtension != 0u)
            {
                context.SetInvalidInstruction();
            }
        }

        writer.SetOpCode(this.m_code);
        writer.SetOperand0Register((Register2)(int)(state.Reg + 173u));
        writer.SetOperand1Register((Register2)(int)((state.VectorRegister & 7u) + 173u));
        if (state.Mod == 3u)
        {
            writer.SetOperand2Register((Register2)(int)(state.Rm + 173u));
            return;
        }

        context.SetInvalidInstruction();
    }
}
