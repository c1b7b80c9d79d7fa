internal sealed class LabelEmitter : EmitterBase
{
    private readonly OpCode opCode;

    public LabelEmitter(OpCode opCode)
    {
        this.opCode = opCode;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.SetOpCode(opCode);
        if (state.Mod == 3u)
        {
            context.SetInvalidInstruction();
        }
        else
        {
            writer.SetOp0Kind(Opcode.Memory);
            context.ReadMemoryOperand(ref writer);
        }
        writer.SetOp1Register(context.ReadSegmentRegister());
    }
}
