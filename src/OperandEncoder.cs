using System;

internal sealed class OperandEncoder : ByteFilterBase
{
    private readonly SymbolRef symbol;
    private readonly BlockFlags flags;

    public OperandEncoder(string name, BlockFlags flags)
    {
        symbol = new SymbolRef(name);
        this.flags = flags;
    }

    public override void Encode(ScanContext context, in CodeWriter instruction, out InstructionOperands operands)
    {
        Opcode expectedKind;
        switch (instruction.GetCodeSize())
        {
            case CaseKind.Unknown:
                expectedKind = instruction.GetOperandKind();
                break;
            case CaseKind.Size16:
                expectedKind = Opcode.MemorySegDI;
                break;
            case CaseKind.Size32:
                expectedKind = Opcode.MemorySegEDI;
                break;
            case CaseKind.Size64:
                expectedKind = Opcode.MemorySegRDI;
                break;
            default:
                throw new InvalidOperationException();
        }

        if (instruction.GetOperandKind() != expectedKind
            || (instruction.GetSegmentPrefix() != Register2.None && TokenClassifier.RequiresSpace(Register2.DS, in instruction, context)))
        {
            operands = new InstructionOperands(symbol, in instruction, flags);
            return;
        }

        operands = default;
        operands.Handler = flags;
        operands.Context = symbol;
        operands.OperandCount = 2;
        operands.FirstRegister = (ByteOperand)instruction.GetOp0Kind();
        operands.Index0 = 1;
        operands.Size0 = (byte)instruction.GetOp0Register();
        operands.SecondRegister = (ByteOperand)instruction.GetOp1Kind();
        operands.Index1 = 2;
        operands.Size1 = (byte)instruction.GetOp1Register();
    }
}
