/*
 * Picks one of two instruction emitters by whether the operand state carries the Wide flag. The
 * emitter it picks then writes the instruction into the shared writer.
 */
using System;

internal sealed class FlagDispatcher : EmitterBase {
  private readonly InstructionEmitter defaultEmitter;
  private readonly InstructionEmitter wideEmitter;

  /// <summary>
  /// Both emitters are required, so a null argument throws at once rather than failing later inside
  /// Visit.
  /// </summary>
  public FlagDispatcher(InstructionEmitter defaultEmitter, InstructionEmitter wideEmitter) {
    if (defaultEmitter == null) {
      throw new ArgumentNullException(StringTable2.Get(-1980227627));
    }
    this.defaultEmitter = defaultEmitter;
    if (wideEmitter == null) {
      throw new ArgumentNullException(StringTable2.Get(-1980227624));
    }
    this.wideEmitter = wideEmitter;
  }

  public override void Visit(EmitContext2 context, ref CodeWriter writer) {
    InstructionEmitter emitter;
    // Any Wide bit sends the work to wideEmitter; with no flag set, defaultEmitter runs.
    if ((context.State.Flags & OperandFlags.Wide) != 0) {
      emitter = wideEmitter;
    } else {
      emitter = defaultEmitter;
    }
    emitter.Emit(context, ref writer);
  }
}
