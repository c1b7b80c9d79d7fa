/// <summary>
/// Writes its opcode, then a source register or an immediate marker followed by the operand, then
/// the target register.
/// </summary>
internal sealed class FieldLoadEmitter2 : EmitterBase
{
    private readonly OpCode opCode;

    public FieldLoadEmitter2(OpCode opCode)
    {
        this.opCode = opCode;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.WriteOpCode(this.opCode);

        // Mode 3 means a register source; register values are indexes offset by 225, so index 2
        // gives 227.
        if (state.OperandMode == 3u)
            writer.WriteRegisterOperand((Register2)(state.SourceIndex + 225u));
        else
        {
            writer.WriteOpcode(Opcode.Immediate);
            context.EmitOperand(ref writer);
        }

        writer.WriteRegisterTarget((Register2)(state.TargetIndex + 225u));
    }
}
