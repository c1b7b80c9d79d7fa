/// <summary>
/// Writes the target register, then a source register or an immediate operand, then an opcode
/// chosen by indexing a 256-entry table with the context's opcode byte. Bytes without an entry map
/// to the enum's default value. Op86 and Op87 can be replaced by None, and writing None is followed
/// by the context's fallback emission.
/// </summary>
internal sealed class OpcodeTableEmitter : EmitterBase
{
    private readonly OpCode[] opCodes = OpcodeTable;

    /// <summary>
    /// A single static table built once; each instance's opCodes field refers to this same array.
    /// </summary>
    internal static readonly OpCode[] OpcodeTable = BuildOpcodeTable();

    private static OpCode[] BuildOpcodeTable()
    {
        var table = new OpCode[256];
        table[191] = OpCode.OpBF;
        table[187] = OpCode.OpBB;
        table[183] = OpCode.OpB7;
        table[182] = OpCode.OpB6;
        table[180] = OpCode.OpB4;
        table[176] = OpCode.OpB0;
        table[174] = OpCode.OpAE;
        table[170] = OpCode.OpAA;
        table[167] = OpCode.OpA7;
        table[166] = OpCode.OpA6;
        table[164] = OpCode.OpA4;
        table[160] = OpCode.OpA0;
        table[158] = OpCode.Op9E;
        table[154] = OpCode.Op9A;
        table[151] = OpCode.Op97;
        table[150] = OpCode.Op96;
        table[148] = OpCode.Op94;
        table[144] = OpCode.Op90;
        table[142] = OpCode.Op8E;
        table[138] = OpCode.Op8A;
        table[135] = OpCode.Op87;
        table[134] = OpCode.Op86;
        table[29] = OpCode.Op1D;
        table[28] = OpCode.Op1C;
        table[13] = OpCode.Op0D;
        table[12] = OpCode.Op0C;
        return table;
    }

    public override void Emit(EmitContext2 context, ref CodeWriter writer)
    {
        ref EmitContext2.EmitState state = ref context.State;
        writer.WriteRegisterOperand((Register2)(state.TargetIndex + 225u));

        if (state.OperandMode == 3u)
            writer.WriteRegisterTarget((Register2)(state.SourceIndex + 225u));
        else
        {
            writer.WritePrefixedOpcode(Opcode.Immediate);
            context.EmitOperand(ref writer);
        }

        OpCode opCode = this.opCodes[(int)context.GetOpcodeByte()];
        // Op86 and Op87 survive only with the Extended attribute and an operand size other than
        // 64; for example, Extended with size 32 keeps the opcode, while size 64 turns it into
        // None.
        if (opCode == OpCode.Op86 || opCode == OpCode.Op87)
        {
            if ((context.Flags & AttributeFlags.Extended) == 0 || context.GetOperandSize() == 64)
                opCode = OpCode.None;
        }

        writer.WriteOpCode(opCode);
        // None is still written before the fallback is emitted.
        if (opCode == OpCode.None)
            context.EmitFallback();
    }
}
