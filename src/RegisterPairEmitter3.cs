internal sealed class RegisterPairEmitter3 : InstructionEmitter
{
    private readonly OpCode opCode;

    public RegisterPairEmitter3(OpCode opCode)
    {
        this.opCode = opCode;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        writer.SetOpCode(opCode);
        writer.SetOp0Register(Register2.DX);
        writer.SetOp1Register(Register2.AL);
    }
}
