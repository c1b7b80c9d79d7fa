/// <summary>
/// Writes only the fixed opcode given at construction, ignoring all context state.
/// </summary>
internal sealed class BlockVisitor : InstructionEmitter {
  private readonly OpCode code;

  public BlockVisitor(OpCode code) {
    this.code = code;
  }

  public override void Emit(EmitContext2 context, ref CodeWriter writer) {
    writer.SetOpCode(code);
  }
}
