/// <summary>
/// Chooses one of three opcodes fixed at construction and writes it, based on the context's
/// conditional flag, the short-branch attribute and the operand kind.
/// </summary>
internal sealed class BranchEmitter4 : InstructionEmitter
{
    private readonly OpCode defaultOpCode;
    private readonly OpCode registerOpCode;
    private readonly OpCode fallbackOpCode;

    public BranchEmitter4(OpCode defaultOpCode, OpCode registerOpCode, OpCode fallbackOpCode)
    {
        this.defaultOpCode = defaultOpCode;
        this.registerOpCode = registerOpCode;
        this.fallbackOpCode = fallbackOpCode;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        if (context.IsConditional)
        {
            // A conditional branch uses the fallback unless ShortBranch is set and there is no
            // operand; for example, ShortBranch with a register operand still writes the fallback.
            if ((context.Flags & AttributeFlags.ShortBranch) == 0 || context.State.OperandKind != OperandKind.None)
            {
                writer.WriteOpCode(this.fallbackOpCode);
                return;
            }

            writer.WriteOpCode(this.defaultOpCode);
            return;
        }

        if (context.State.OperandKind == OperandKind.Register)
        {
            writer.WriteOpCode(this.registerOpCode);
            return;
        }

        writer.WriteOpCode(this.defaultOpCode);
    }
}
