/// <summary>
/// Encoding rule for opcode 8. When assembler.jjz accepts the index, the opcode and
/// writer.uow(index), it sets jjg to phase 2 and stores writer.uqe() in jiv; otherwise it changes
/// nothing.
/// </summary>
internal sealed class EnableRule : EncodingRule
{
    private const Opcode EnableOpcode = (Opcode)8;

    public override void Encode(Assembler assembler, in CodeWriter writer, int index)
    {
        if (!assembler.jjz(index, EnableOpcode, writer.uow(index)))
        {
            return;
        }

        assembler.jjg = (ExecutionPhase2)2;
        assembler.jiv = writer.uqe();
    }

    public override Opcode GetOperandSize()
    {
        return EnableOpcode;
    }
}
