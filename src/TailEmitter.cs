/// <summary>
/// Emits instruction with a register and a memory operand.
/// </summary>
internal sealed class TailEmitter : EmitterBase
{
    private readonly OpCode m_code;

    public TailEmitter(OpCode code)
    {
        this.m_code = code;
    }

    /// <inheritdoc/>
    public override void EmitOffset(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (((state.BaseRegisterExtension | state.RegisterExtension) & context.InvalidCheckMask) != 0u)
        {
            context.SetInvalidInstruction();
        }

        writer.SetOpCode(this.m_code);
        writer.SetOperand0Register((Register2)(int)(state.Reg + 241u));
        if (state.Mod == 3u)
        {
            context.SetInvalidInstruction();
            return;
        }

        writer.SetOperand1Kind(Opcode.Memory);
        context.ReadMemoryOperandEx(ref writer);
    }
}
