/// <summary>
/// Emits a branch in two steps, reading the shared state in context.toz. When tqy is 3 it calls
/// context.tqg; otherwise it writes opcode 25 and lets context.tqo write into writer. It then
/// writes flaggedOpCode if bit 128 of trg is set, else defaultOpCode. A register follows, computed
/// as tqz + trc plus 53 or 37; for tqz 1 and trc 2 that gives 56 or 40.
/// </summary>
internal sealed class BranchEmitter6 : EmitterBase
{
    private readonly OpCode defaultOpCode;

    private readonly OpCode flaggedOpCode;

    public BranchEmitter6(OpCode defaultOpCode, OpCode flaggedOpCode)
    {
        this.defaultOpCode = defaultOpCode;
        this.flaggedOpCode = flaggedOpCode;
    }

    public override void EmitBranch(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState reference = ref context.toz;
        if (reference.tqy == 3)
        {
            context.tqg();
        }
        else
        {
            writer.uoj((Opcode)25);
            context.tqo(ref writer);
        }
        if ((reference.trg & (OperandFlags)128) != 0)
        {
            writer.unb(flaggedOpCode);
            writer.urw((Register2)(reference.tqz + reference.trc + 53));
        }
        else
        {
            writer.unb(defaultOpCode);
            writer.urw((Register2)(reference.tqz + reference.trc + 37));
        }
    }
}
