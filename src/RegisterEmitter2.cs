internal sealed class RegisterEmitter2 : EmitterBase
{
    private readonly OpCode code;
    private readonly OpCode wideCode;
    private readonly ExtraFlags extraFlags;
    private readonly ExtraFlags wideExtraFlags;

    public RegisterEmitter2(OpCode code, OpCode wideCode)
    {
        this.code = code;
        this.wideCode = wideCode;
    }

    public RegisterEmitter2(OpCode code, OpCode wideCode, ExtraFlags extraFlags, ExtraFlags wideExtraFlags)
    {
        this.code = code;
        this.wideCode = wideCode;
        this.extraFlags = extraFlags;
        this.wideExtraFlags = wideExtraFlags;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if ((state.Flags & OperandFlags.Wide) != 0)
        {
            writer.SetOpCode(wideCode);
        }
        else
        {
            writer.SetOpCode(code);
        }

        if (state.Mod == 3u)
        {
            context.SetInvalidInstruction();
            return;
        }

        writer.SetOp0Kind(Opcode.Memory);
        ExtraFlags extra;
        if ((state.Flags & OperandFlags.Wide) != 0)
        {
            extra = wideExtraFlags;
        }
        else
        {
            extra = extraFlags;
        }
        context.ReadMemoryOperand(ref writer);
        if ((extra & ExtraFlags.ImmediateMask) != 0)
        {
            context.ApplyExtraFlags(ref writer, extra);
        }
        if ((extra & ExtraFlags.AllowLock) != 0)
        {
            state.Flags |= OperandFlags.AllowLock;
        }
    }
}
