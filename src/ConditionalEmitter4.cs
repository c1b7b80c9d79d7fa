internal sealed class ConditionalEmitter4 : EmitterBase
{
    private readonly OpCode code16;
    private readonly OpCode code32;
    private readonly OpCode code64;

    public ConditionalEmitter4(OpCode code16, OpCode code32, OpCode code64)
    {
        this.code16 = code16;
        this.code32 = code32;
        this.code64 = code64;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (context.Is64BitMode)
        {
            if (state.OperandSize != OperandKind.Size16)
            {
                writer.SetOpCode(code64);
            }
            else
            {
                writer.SetOpCode(code16);
            }
        }
        else if (state.OperandSize == OperandKind.Size32)
        {
            writer.SetOpCode(code32);
        }
        else
        {
            writer.SetOpCode(code16);
        }

        if (state.Mod == 3u)
        {
            uint index = state.Rm + state.ExtraBaseRegister;
            if (context.Is64BitMode)
            {
                if (state.OperandSize != OperandKind.Size16)
                {
                    writer.SetOp0Register(Register2.RAX + (int)index);
                    return;
                }
                writer.SetOp0Register(Register2.AX + (int)index);
                return;
            }
            if (state.OperandSize == OperandKind.Size32)
            {
                writer.SetOp0Register(Register2.EAX + (int)index);
                return;
            }
            writer.SetOp0Register(Register2.AX + (int)index);
            return;
        }

        writer.SetOp0Kind(Opcode.Memory);
        context.ReadMemoryOperand(ref writer);
    }
}
