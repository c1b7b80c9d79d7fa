using System.Windows;
using System.Windows.Media.Effects;


internal sealed class StyleEmitter : InstructionEmitter
{

    private readonly OpCode code16;

    private readonly OpCode code32;

    private readonly OpCode code64;

    public StyleEmitter(OpCode code16, OpCode code32, OpCode code64)
    {
        this.code16 = code16;
        this.code32 = code32;
        this.code64 = code64;
    }

    public override void Emit(EmitContext2 self, ref CodeWriter encoder)
    {
        ref EmitContext2.EmitState k = ref self.state;
        if (k.addressSize == OperandKind.Size64)
        {
            encoder.SetOp0Kind(Opcode.MemorySegRSI);
            encoder.SetOp1Kind(Opcode.MemoryESRDI);
        }
        else if (k.addressSize == OperandKind.Size32)
        {
            encoder.SetOp0Kind(Opcode.MemorySegESI);
            encoder.SetOp1Kind(Opcode.MemoryESEDI);
        }
        else
        {
            encoder.SetOp0Kind(Opcode.MemorySegSI);
            encoder.SetOp1Kind(Opcode.MemoryESDI);
        }
        if (k.operandSize == OperandKind.Size32)
        {
            encoder.SetCode(code32);
        }
        else if (k.operandSize == OperandKind.Size64)
        {
            encoder.SetCode(code64);
        }
        else
        {
            encoder.SetCode(code16);
        }
    }
}
