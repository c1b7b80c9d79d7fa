/// <summary>
/// Stateless singleton emitter whose Emit only calls context.tqg() and ignores the writer.
/// </summary>
internal sealed class ResetVisitor : InstructionEmitter
{
    public static readonly ResetVisitor Instance = new ResetVisitor();

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        context.tqg();
    }
}
