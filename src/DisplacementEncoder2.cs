#nullable enable
internal sealed class DisplacementEncoder2 : EmitterBase
{
    private readonly Register2 baseRegister;
    private readonly OpCode code;

    public DisplacementEncoder2(Register2 baseRegister, OpCode code)
    {
        this.baseRegister = baseRegister;
        this.code = code;
    }

    public override void Encode(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.SetCode(this.code);
        writer.SetOperand0Register((Register2) (state.Reg + state.ExtraRegisterBase + (uint) this.baseRegister));
        writer.SetOperand1Register((Register2) (state.Vvvv + (uint) this.baseRegister));
        if (state.Mod == 3U)
        {
            writer.SetOperand2Register((Register2) (state.Rm + state.ExtraBaseRegisterBase + (uint) this.baseRegister));
        }
        else
        {
            writer.SetOperand2Kind(Opcode.Memory);
            context.ReadMemory(ref writer);
        }
        uint value = context.ReadByte();
        writer.SetOperand3Register((Register2) ((value >> 4 & context.RegisterMask) + (uint) this.baseRegister));
        writer.SetImmediate8(value & 15U);
    }
}
