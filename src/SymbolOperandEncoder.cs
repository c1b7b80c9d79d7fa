using System;

internal sealed class SymbolOperandEncoder : ByteFilterBase
{
    private readonly SymbolRef symbol;
    private readonly SymbolRef alternateSymbol;

    public SymbolOperandEncoder(string symbolName, string alternateSymbolName)
    {
        symbol = new SymbolRef(symbolName);
        alternateSymbol = new SymbolRef(alternateSymbolName);
    }

    public override void Resolve(ScanContext context, in CodeWriter writer, out InstructionOperands operands)
    {
        Opcode expected;
        switch (writer.GetCaseKind())
        {
            case CaseKind.Default:
                expected = writer.GetOp0Kind();
                break;
            case CaseKind.Code16:
                expected = Opcode.MemoryESDI;
                break;
            case CaseKind.Code32:
                expected = Opcode.MemoryESEDI;
                break;
            case CaseKind.Code64:
                expected = Opcode.MemoryESRDI;
                break;
            default:
                throw new InvalidOperationException();
        }

        if (writer.GetOp0Kind() != expected)
        {
            operands = default(InstructionOperands);
            operands.Handler = BlockFlags.Symbol;
            operands.Context = symbol;
            operands.OperandCount = 1;
            operands.FirstRegister = (ByteOperand)writer.GetOp0Kind();
            return;
        }

        operands = default(InstructionOperands);
        operands.Handler = BlockFlags.Symbol;
        operands.Context = alternateSymbol;
    }
}
