internal sealed class OperandWriter : InstructionEmitter
{
    private readonly OpCode code16;
    private readonly OpCode code32;
    private readonly OpCode code64;

    public OperandWriter(OpCode code16, OpCode code32, OpCode code64)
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
            if ((context.Options & AttributeFlags.Amd) == 0 || state.OperandSize != OperandKind.Size16)
            {
                writer.SetOpCode(code64);
                writer.SetOp0Kind(Opcode.NearBranch64);
                writer.SetNearBranch64((ulong)(int)context.ReadUInt32() + context.GetNextIp64());
                return;
            }
            writer.SetOpCode(code16);
            writer.SetOp0Kind(Opcode.NearBranch16);
            writer.SetNearBranch16((ushort)(context.ReadUInt16() + context.GetNextIp32()));
            return;
        }

        if (state.OperandSize != OperandKind.Size16)
        {
            writer.SetOpCode(code32);
            writer.SetOp0Kind(Opcode.NearBranch32);
            writer.SetNearBranch32(context.ReadUInt32() + context.GetNextIp32());
            return;
        }

        writer.SetOpCode(code16);
        writer.SetOp0Kind(Opcode.NearBranch16);
        writer.SetNearBranch16((ushort)(context.ReadUInt16() + context.GetNextIp32()));
    }
}
