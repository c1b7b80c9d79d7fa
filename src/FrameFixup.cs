/// <summary>
/// Fills a CodeWriter with a fixed opcode, three register operands and an 8-bit immediate read last
/// from the context. Each register is the constructor's register plus offsets taken from the shared
/// EmitContext2 state. When EncodingKind is 3, the third operand is a register. Otherwise it
/// becomes a fixed operand kind and the operand size is applied.
/// </summary>
internal sealed class FrameFixup : EmitterBase
{
    private readonly Register2 _firstRegister;
    private readonly Register2 _secondRegister;
    private readonly Register2 _thirdRegister;
    private readonly OpCode _opCode;
    private readonly OperandSize _operandSize;
    private readonly bool _useAlternateForm;

    /// <summary>
    /// All three register fields start as the same register; only the state offsets added in Apply
    /// make the operands differ.
    /// </summary>
    public FrameFixup(Register2 register, OpCode opCode, OperandSize operandSize, bool useAlternateForm)
    {
        _firstRegister = register;
        _secondRegister = register;
        _thirdRegister = register;
        _opCode = opCode;
        _operandSize = operandSize;
        _useAlternateForm = useAlternateForm;
    }

    public override void Apply(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.SetCode(_opCode);
        writer.SetOp0Register((Register2)(state.RegisterOffset + state.RegisterExtension + state.RegisterExtensionHigh + (uint)_firstRegister));
        writer.SetOp1Register((Register2)(state.IndexExtension + (uint)_secondRegister));
        if (state.EncodingKind == 3u)
        {
            writer.SetOp2Register((Register2)(state.VectorOffset + state.VectorExtensionHigh + (uint)_thirdRegister));
            if ((state.Flags & (OperandFlags)16u) != 0)
            {
                writer.SetSuppressFlag();
            }
        }
        else
        {
            writer.SetOp2Kind((Opcode)25);
            // When flag value 16 is set, the alternate form sets its flag; otherwise a pending
            // prefix is reported as invalid. When the flag is clear, neither happens.
            if ((state.Flags & (OperandFlags)16u) != 0)
            {
                if (_useAlternateForm)
                {
                    writer.SetAlternateFlag();
                }
                else if (context.PendingPrefix != 0u)
                {
                    context.ReportInvalidPrefix();
                }
            }
            context.ApplyOperandSize(ref writer, _operandSize);
        }
        writer.SetOp3Kind((Opcode)6);
        writer.SetImmediate8(context.ReadImmediate());
    }
}
