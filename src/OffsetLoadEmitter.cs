internal sealed class OffsetLoadEmitter : EmitterBase
{
    private readonly Register2 baseRegister;
    private readonly OpCode code;

    public OffsetLoadEmitter(Register2 baseRegister, OpCode code)
    {
        this.baseRegister = baseRegister;
        this.code = code;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.SetCode(code);
        if (state.Mod == 3u)
        {
            writer.SetOp0Register((Register2)(state.Rm + state.ExtraBaseRegisterBase + (uint)baseRegister));
        }
        else
        {
            writer.SetOp0Kind(Opcode.Memory);
            context.ReadMemoryOperand(ref writer);
        }

        writer.SetOp1Register((Register2)(state.Reg + state.ExtraRegisterBase + (uint)baseRegister));
    }
}
