internal sealed class ConditionalOperandEmitter : EmitterBase
{
    private readonly OpCode code16;
    private readonly OpCode code32;
    private readonly OpCode code64;

    public ConditionalOperandEmitter(OpCode code16, OpCode code32, OpCode code64)
    {
        this.code16 = code16;
        this.code32 = code32;
        this.code64 = code64;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        if (state.OperandSize == OperandKind.Size32)
        {
            writer.SetOpCode(code32);
            writer.SetOp0Register(Register2.EAX + (int)(state.Reg + state.ExtraRegister));
        }
        else if (state.OperandSize == OperandKind.Size64)
        {
            writer.SetOpCode(code64);
            writer.SetOp0Register(Register2.RAX + (int)(state.Reg + state.ExtraRegister));
        }
        else
        {
            writer.SetOpCode(code16);
            writer.SetOp0Register(Register2.AX + (int)(state.Reg + state.ExtraRegister));
        }

        if (state.Mod == 3u)
        {
            uint index = state.Rm + state.ExtraBaseRegister;
            if (state.OperandSize == OperandKind.Size32)
            {
                writer.SetOp1Register(Register2.EAX + (int)index);
                return;
            }
            if (state.OperandSize == OperandKind.Size64)
            {
                writer.SetOp1Register(Register2.RAX + (int)index);
                return;
            }
            writer.SetOp1Register(Register2.AX + (int)index);
            return;
        }

        writer.SetOp1Kind(Opcode.Memory);
        context.ReadMemoryOperand(ref writer);
    }
}
