#nullable enable
internal sealed class PrefixEncoder : EmitterBase
{
    private readonly OpCode code16;
    private readonly OpCode code32;
    private readonly OpCode code64;

    public PrefixEncoder(
      OpCode code16,
      OpCode code32,
      OpCode code64)
    {
        this.code16 = code16;
        this.code32 = code32;
        this.code64 = code64;
    }

    public override void Encode(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        switch (state.OperandSize)
        {
            case OperandKind.Size32:
                writer.SetCode(this.code32);
                break;
            case OperandKind.Size64:
                writer.SetCode(this.code64);
                break;
            default:
                writer.SetCode(this.code16);
                break;
        }
        Register2 segment = context.ReadSegmentRegister();
        if (context.InvalidCheckMask != 0U && segment == Register2.CS)
            context.SetInvalidInstruction();
        writer.SetOperand0Register(segment);
        if (state.Mod == 3U)
        {
            uint index = state.Rm + state.ExtraBaseRegisterBase;
            switch (state.OperandSize)
            {
                case OperandKind.Size32:
                    writer.SetOperand1Register((Register2) (index + 37U));
                    break;
                case OperandKind.Size64:
                    writer.SetOperand1Register((Register2) (index + 53U));
                    break;
                default:
                    writer.SetOperand1Register((Register2) (index + 21U));
                    break;
            }
        }
        else
        {
            writer.SetOperand1Kind(Opcode.Memory);
            context.ReadMemory(ref writer);
        }
    }
}
