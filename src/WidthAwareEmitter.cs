internal sealed class WidthAwareEmitter : EmitterBase
{
    private readonly OpCode code32;
    private readonly OpCode code64;

    public WidthAwareEmitter(OpCode code32, OpCode code64)
    {
        this.code32 = code32;
        this.code64 = code64;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if ((state.CheckBits & context.InvalidCheckMask) != 0u)
        {
            context.SetInvalid();
        }

        Register2 baseRegister;
        if (((uint)state.Flags & context.Is64BitModeAndW) != 0u)
        {
            writer.SetCode(code64);
            baseRegister = Register2.RAX;
        }
        else
        {
            writer.SetCode(code32);
            baseRegister = Register2.EAX;
        }

        writer.SetOp0Register((Register2)(state.Reg + state.ExtraRegisterBase + (uint)baseRegister));
        if (state.Mod == 3u)
        {
            writer.SetOp1Register((Register2)(state.Rm + state.ExtraBaseRegisterBase + (uint)baseRegister));
        }
        else
        {
            writer.SetOp1Kind(Opcode.Memory);
            context.ReadMemoryOperand(ref writer);
        }

        writer.SetOp2Kind(Opcode.Immediate32);
        writer.SetImmediate32(context.ReadUInt32());
    }
}
