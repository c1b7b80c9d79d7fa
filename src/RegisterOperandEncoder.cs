#nullable enable
internal sealed class RegisterOperandEncoder : InstructionEmitter
{
    private readonly OpCode code16;
    private readonly OpCode code16Address32;
    private readonly OpCode code16Address64;
    private readonly OpCode code32Address16;
    private readonly OpCode code32;
    private readonly OpCode code64Address32;
    private readonly OpCode code64;

    public RegisterOperandEncoder(
      OpCode code16,
      OpCode code16Address32,
      OpCode code16Address64,
      OpCode code32Address16,
      OpCode code32,
      OpCode code64Address32,
      OpCode code64)
    {
        this.code16 = code16;
        this.code16Address32 = code16Address32;
        this.code16Address64 = code16Address64;
        this.code32Address16 = code32Address16;
        this.code32 = code32;
        this.code64Address32 = code64Address32;
        this.code64 = code64;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        state.Flags |= OperandFlags.BranchImm8;
        if (context.Is64BitMode)
        {
            if ((context.Options & AttributeFlags.AmdBranches) == 0 || state.OperandSize != OperandKind.Size16)
            {
                if (state.AddressSize == OperandKind.Size64)
                    writer.SetCode(this.code64);
                else
                    writer.SetCode(this.code64Address32);
                writer.SetOperand0Kind(Opcode.NearBranch64);
                writer.SetNearBranch64((ulong) (sbyte) context.ReadByte() + context.CurrentIp64());
            }
            else
            {
                if (state.AddressSize == OperandKind.Size64)
                    writer.SetCode(this.code16Address64);
                else
                    writer.SetCode(this.code16Address32);
                writer.SetOperand0Kind(Opcode.NearBranch16);
                writer.SetNearBranch16((ushort) ((sbyte) context.ReadByte() + (int) context.CurrentIp32()));
            }
        }
        else if (state.OperandSize == OperandKind.Size32)
        {
            if (state.AddressSize == OperandKind.Size32)
                writer.SetCode(this.code32);
            else
                writer.SetCode(this.code32Address16);
            writer.SetOperand0Kind(Opcode.NearBranch32);
            writer.SetNearBranch32((uint) (sbyte) context.ReadByte() + context.CurrentIp32());
        }
        else
        {
            if (state.AddressSize == OperandKind.Size32)
                writer.SetCode(this.code16Address32);
            else
                writer.SetCode(this.code16);
            writer.SetOperand0Kind(Opcode.NearBranch16);
            writer.SetNearBranch16((ushort) ((sbyte) context.ReadByte() + (int) context.CurrentIp32()));
        }
    }
}
