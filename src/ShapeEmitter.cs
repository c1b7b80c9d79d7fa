/// <summary>
/// Emits a register-based instruction whose opcode depends on the current emit state.
/// </summary>
internal sealed class ShapeEmitter : EmitterBase
{
    private readonly Register2 sourceRegister;
    private readonly Register2 targetRegister;
    private readonly OpCode opCode;
    private readonly OpCode alternateOpCode;

    /// <summary>
    /// Creates a new emitter that uses the same register and opcode in every case.
    /// </summary>
    public ShapeEmitter(Register2 register, OpCode opCode)
    {
        sourceRegister = register;
        targetRegister = register;
        this.opCode = opCode;
        // With a single opcode the alternate equals the main one, so the option check below cannot
        // change the output.
        alternateOpCode = opCode;
    }

    /// <summary>
    /// Creates a new emitter with an alternate opcode.
    /// </summary>
    public ShapeEmitter(Register2 register, OpCode opCode, OpCode alternateOpCode)
    {
        sourceRegister = register;
        targetRegister = register;
        this.opCode = opCode;
        this.alternateOpCode = alternateOpCode;
    }

    public override void Render(EmitContext2 context, ref CodeWriter builder)
    {
        ref EmitContext2.EmitState state = ref context.State;

        // Any flag in FlushMask forces a flush before this instruction's opcode is written.
        if ((state.Flags & context.FlushMask) != 0u)
            context.Flush();

        if (((uint)state.Options & context.AlternateMask) != 0u)
            builder.WriteOpCode(alternateOpCode);
        else
            builder.WriteOpCode(opCode);

        // The register is the sum of base, offset and this emitter's register; for example, base
        // 8, offset 2 and register 1 give register 11.
        builder.WriteRegister((Register2)(state.BaseRegister + state.RegisterOffset + (uint)sourceRegister));

        // Mode 3 writes a second register built the same way from the target fields; other modes
        // write an operand prefix and the context's operand instead.
        if (state.Mode == 3u)
        {
            builder.WriteSecondRegister((Register2)(state.TargetBase + state.TargetOffset + (uint)targetRegister));
        }
        else
        {
            builder.WritePrefix(Opcode.Operand);
            context.WriteOperand(ref builder);
        }

        // Every path ends with the terminator and a label from context.NextLabel.
        builder.WriteSuffix(Opcode.Terminator);
        builder.WriteLabel(context.NextLabel());
    }
}
