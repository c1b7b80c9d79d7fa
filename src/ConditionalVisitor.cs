/// <summary>
/// Sets the opcode and first register from the Wide flag, adding ExtraRegisterBase and a fixed
/// offset to Reg. The second register comes from Rm, but only when Mod is 3. Any other Mod marks
/// the context invalid after the opcode and first register are already written.
/// </summary>
internal sealed class ConditionalVisitor : EmitterBase {
  private readonly OpCode code;
  private readonly OpCode wideCode;

  public ConditionalVisitor(OpCode code, OpCode wideCode) {
    this.code = code;
    this.wideCode = wideCode;
  }

  public override void Visit(EmitContext2 context, ref CodeWriter writer) {
    ref EmitContext2.EmitState state = ref context.State;
    if ((state.Flags & OperandFlags.Wide) != 0) {
      writer.SetOpCode(wideCode);
    } else {
      writer.SetOpCode(code);
    }
    if ((state.Flags & OperandFlags.Wide) != 0) {
      writer.SetOp0Register((Register2)(int)(state.Reg + state.ExtraRegisterBase + 53u));
    } else {
      writer.SetOp0Register((Register2)(int)(state.Reg + state.ExtraRegisterBase + 37u));
    }
    if (state.Mod == 3u) {
      writer.SetOp1Register((Register2)(int)(state.Rm + 225u));
      return;
    }
    context.SetInvalid();
  }
}
