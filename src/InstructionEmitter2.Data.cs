/*
 * Appends instructions to this emitter through AddInstruction, each one built by a single
 * CodeWriter factory call. Some methods emit a fixed opcode. Some pick one of three opcodes from
 * the value of Bitness(). Two first read a memory operand from an EmitContext, sized to Bitness().
 * The rest wrap raw data: each EmitBytes, EmitWords, EmitDwords or EmitQwords overload emits one
 * data instruction that holds all its arguments in order, with signed and floating-point values
 * turned into their unsigned bit patterns first. EmitNopSequence uses EmitBytes to build padding
 * of an exact byte length, and its encodings change below 32-bit mode.
 */
using System;

public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// Reads the memory operand with the emitter's current Bitness(), so the same context can yield
    /// differently sized operands when the mode changes; the operand then goes into one instruction
    /// with fixed opcode 2194.
    /// </summary>
    public void EmitFirstOperandOp(EmitContext context)
    {
        OperandSpec operand = context.GetMemoryOperand(Bitness());
        AddInstruction(CodeWriter.Create((OpCode)2194, in operand));
    }

    /// <summary>
    /// Same steps as EmitFirstOperandOp, but the instruction uses opcode 2195.
    /// </summary>
    public void EmitSecondOperandOp(EmitContext context)
    {
        OperandSpec operand = context.GetMemoryOperand(Bitness());
        AddInstruction(CodeWriter.Create((OpCode)2195, in operand));
    }

    /// <summary>
    /// Emits an operand-free instruction whose opcode never depends on Bitness(); EmitOpcode4210
    /// and EmitOpcode829 have the same form.
    /// </summary>
    public void EmitOpcode826()
    {
        AddInstruction(CodeWriter.Create((OpCode)826));
    }

    /// <summary>
    /// Picks the opcode by mode. Exactly 64 takes 1963, any other value of at least 32 takes 1962,
    /// and anything below 32 takes 1961. For example, a 16-bit emitter gets 1961 and a 32-bit one
    /// gets 1962.
    /// </summary>
    public void EmitModeOpcodeOne()
    {
        OpCode opCode;
        // The equality test comes first, so 64 never reaches the >= 32 branch and never gets the
        // 32-bit opcode.
        if (Bitness() == 64)
            opCode = (OpCode)1963;
        else
            opCode = Bitness() >= 32 ? (OpCode)1962 : (OpCode)1961;
        // Whichever branch runs, exactly one instruction is added.
        AddInstruction(CodeWriter.Create(opCode));
    }

    /// <summary>
    /// Same three-way choice as EmitModeOpcodeOne, using 1966, 1965 and 1964 for 64, 32-and-up and
    /// below-32 modes.
    /// </summary>
    public void EmitModeOpcodeTwo()
    {
        OpCode opCode;
        if (Bitness() == 64)
            opCode = (OpCode)1966;
        else
            opCode = Bitness() >= 32 ? (OpCode)1965 : (OpCode)1964;
        AddInstruction(CodeWriter.Create(opCode));
    }

    /// <summary>
    /// Same three-way choice again, using 1971, 1970 and 1969.
    /// </summary>
    public void EmitModeOpcodeThree()
    {
        OpCode opCode;
        if (Bitness() == 64)
            opCode = (OpCode)1971;
        else
            opCode = Bitness() >= 32 ? (OpCode)1970 : (OpCode)1969;
        AddInstruction(CodeWriter.Create(opCode));
    }

    public void EmitOpcode4210()
    {
        AddInstruction(CodeWriter.Create((OpCode)4210));
    }

    public void EmitOpcode829()
    {
        AddInstruction(CodeWriter.Create((OpCode)829));
    }

    /// <summary>
    /// Each byte overload passes all its arguments to one CreateDeclareByte call. So
    /// EmitBytes(0x90, 0x90) adds a single two-byte data instruction, not two instructions, and the
    /// bytes keep argument order.
    /// </summary>
    public void EmitBytes(byte b0)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0));
    }

    public void EmitBytes(byte b0, byte b1)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1));
    }

    public void EmitBytes(byte b0, byte b1, byte b2)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8, b9));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9, byte b10)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9, byte b10, byte b11)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9, byte b10, byte b11, byte b12)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9, byte b10, byte b11, byte b12, byte b13)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13));
    }

    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9, byte b10, byte b11, byte b12, byte b13, byte b14)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13, b14));
    }

    /// <summary>
    /// Sixteen bytes is the largest count offered; longer data takes several calls, each adding its
    /// own instruction.
    /// </summary>
    public void EmitBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9, byte b10, byte b11, byte b12, byte b13, byte b14, byte b15)
    {
        AddInstruction(CodeWriter.CreateDeclareByte(b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13, b14, b15));
    }

    /// <summary>
    /// The signed overloads cast each value to byte, keeping its two's-complement bits, so -1 is
    /// emitted as 0xFF and -128 as 0x80.
    /// </summary>
    public void EmitBytes(sbyte b0)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0));
    }

    public void EmitBytes(sbyte b0, sbyte b1)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8, sbyte b9)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8, (byte)b9));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8, sbyte b9, sbyte b10)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8, (byte)b9, (byte)b10));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8, sbyte b9, sbyte b10, sbyte b11)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8, (byte)b9, (byte)b10, (byte)b11));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8, sbyte b9, sbyte b10, sbyte b11, sbyte b12)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8, (byte)b9, (byte)b10, (byte)b11, (byte)b12));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8, sbyte b9, sbyte b10, sbyte b11, sbyte b12, sbyte b13)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8, (byte)b9, (byte)b10, (byte)b11, (byte)b12, (byte)b13));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8, sbyte b9, sbyte b10, sbyte b11, sbyte b12, sbyte b13, sbyte b14)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8, (byte)b9, (byte)b10, (byte)b11, (byte)b12, (byte)b13, (byte)b14));
    }

    public void EmitBytes(sbyte b0, sbyte b1, sbyte b2, sbyte b3, sbyte b4, sbyte b5, sbyte b6, sbyte b7, sbyte b8, sbyte b9, sbyte b10, sbyte b11, sbyte b12, sbyte b13, sbyte b14, sbyte b15)
    {
        AddInstruction(CodeWriter.CreateDeclareByte((byte)b0, (byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6, (byte)b7, (byte)b8, (byte)b9, (byte)b10, (byte)b11, (byte)b12, (byte)b13, (byte)b14, (byte)b15));
    }

    /// <summary>
    /// Word overloads take up to eight values, sixteen bytes in all, which matches the byte
    /// overloads' limit; each call still makes one instruction.
    /// </summary>
    public void EmitWords(ushort w0)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0));
    }

    public void EmitWords(ushort w0, ushort w1)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0, w1));
    }

    public void EmitWords(ushort w0, ushort w1, ushort w2)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0, w1, w2));
    }

    public void EmitWords(ushort w0, ushort w1, ushort w2, ushort w3)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0, w1, w2, w3));
    }

    public void EmitWords(ushort w0, ushort w1, ushort w2, ushort w3, ushort w4)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0, w1, w2, w3, w4));
    }

    public void EmitWords(ushort w0, ushort w1, ushort w2, ushort w3, ushort w4, ushort w5)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0, w1, w2, w3, w4, w5));
    }

    public void EmitWords(ushort w0, ushort w1, ushort w2, ushort w3, ushort w4, ushort w5, ushort w6)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0, w1, w2, w3, w4, w5, w6));
    }

    public void EmitWords(ushort w0, ushort w1, ushort w2, ushort w3, ushort w4, ushort w5, ushort w6, ushort w7)
    {
        AddInstruction(CodeWriter.CreateDeclareWord(w0, w1, w2, w3, w4, w5, w6, w7));
    }

    /// <summary>
    /// Signed words are cast to ushort with their bits kept, so -2 becomes 0xFFFE.
    /// </summary>
    public void EmitWords(short w0)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0));
    }

    public void EmitWords(short w0, short w1)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0, (ushort)w1));
    }

    public void EmitWords(short w0, short w1, short w2)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0, (ushort)w1, (ushort)w2));
    }

    public void EmitWords(short w0, short w1, short w2, short w3)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0, (ushort)w1, (ushort)w2, (ushort)w3));
    }

    public void EmitWords(short w0, short w1, short w2, short w3, short w4)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0, (ushort)w1, (ushort)w2, (ushort)w3, (ushort)w4));
    }

    public void EmitWords(short w0, short w1, short w2, short w3, short w4, short w5)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0, (ushort)w1, (ushort)w2, (ushort)w3, (ushort)w4, (ushort)w5));
    }

    public void EmitWords(short w0, short w1, short w2, short w3, short w4, short w5, short w6)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0, (ushort)w1, (ushort)w2, (ushort)w3, (ushort)w4, (ushort)w5, (ushort)w6));
    }

    public void EmitWords(short w0, short w1, short w2, short w3, short w4, short w5, short w6, short w7)
    {
        AddInstruction(CodeWriter.CreateDeclareWord((ushort)w0, (ushort)w1, (ushort)w2, (ushort)w3, (ushort)w4, (ushort)w5, (ushort)w6, (ushort)w7));
    }

    /// <summary>
    /// Dword overloads stop at four values, again sixteen bytes per instruction.
    /// </summary>
    public void EmitDwords(uint d0)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(d0));
    }

    public void EmitDwords(uint d0, uint d1)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(d0, d1));
    }

    public void EmitDwords(uint d0, uint d1, uint d2)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(d0, d1, d2));
    }

    public void EmitDwords(uint d0, uint d1, uint d2, uint d3)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(d0, d1, d2, d3));
    }

    /// <summary>
    /// Signed dwords keep their bits in the cast, so -1 becomes 0xFFFFFFFF.
    /// </summary>
    public void EmitDwords(int d0)
    {
        AddInstruction(CodeWriter.CreateDeclareDword((uint)d0));
    }

    public void EmitDwords(int d0, int d1)
    {
        AddInstruction(CodeWriter.CreateDeclareDword((uint)d0, (uint)d1));
    }

    public void EmitDwords(int d0, int d1, int d2)
    {
        AddInstruction(CodeWriter.CreateDeclareDword((uint)d0, (uint)d1, (uint)d2));
    }

    public void EmitDwords(int d0, int d1, int d2, int d3)
    {
        AddInstruction(CodeWriter.CreateDeclareDword((uint)d0, (uint)d1, (uint)d2, (uint)d3));
    }

    /// <summary>
    /// Floats are stored as their IEEE 754 single-precision bits from FloatBits, so 1.0f is emitted
    /// as the dword 0x3F800000, not as the integer 1.
    /// </summary>
    public void EmitDwords(float d0)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(FloatBits(d0)));
    }

    public void EmitDwords(float d0, float d1)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(FloatBits(d0), FloatBits(d1)));
    }

    public void EmitDwords(float d0, float d1, float d2)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(FloatBits(d0), FloatBits(d1), FloatBits(d2)));
    }

    public void EmitDwords(float d0, float d1, float d2, float d3)
    {
        AddInstruction(CodeWriter.CreateDeclareDword(FloatBits(d0), FloatBits(d1), FloatBits(d2), FloatBits(d3)));
    }

    /// <summary>
    /// Qword overloads take at most two values, the same sixteen-byte limit.
    /// </summary>
    public void EmitQwords(ulong q0)
    {
        AddInstruction(CodeWriter.CreateDeclareQword(q0));
    }

    public void EmitQwords(ulong q0, ulong q1)
    {
        AddInstruction(CodeWriter.CreateDeclareQword(q0, q1));
    }

    /// <summary>
    /// Signed qwords keep their bits, so -1 becomes 0xFFFFFFFFFFFFFFFF.
    /// </summary>
    public void EmitQwords(long q0)
    {
        AddInstruction(CodeWriter.CreateDeclareQword((ulong)q0));
    }

    public void EmitQwords(long q0, long q1)
    {
        AddInstruction(CodeWriter.CreateDeclareQword((ulong)q0, (ulong)q1));
    }

    /// <summary>
    /// Doubles go through DoubleBits, so 1.0 is emitted as 0x3FF0000000000000.
    /// </summary>
    public void EmitQwords(double q0)
    {
        AddInstruction(CodeWriter.CreateDeclareQword(DoubleBits(q0)));
    }

    public void EmitQwords(double q0, double q1)
    {
        AddInstruction(CodeWriter.CreateDeclareQword(DoubleBits(q0), DoubleBits(q1)));
    }

    /// <summary>
    /// Reinterprets the float's bits as an int with no numeric conversion, then casts to uint.
    /// Negative zero therefore becomes 0x80000000 rather than 0.
    /// </summary>
    private static uint FloatBits(float value) => (uint)BitConverter.SingleToInt32Bits(value);

    /// <summary>
    /// Same reinterpretation for doubles: -0.0 gives 0x8000000000000000.
    /// </summary>
    private static ulong DoubleBits(double value) => (ulong)BitConverter.DoubleToInt64Bits(value);

    /// <summary>
    /// Emits a single no-op instruction of the given length in bytes (1 to 9), using the
    /// encoding that suits the current bitness.
    /// </summary>
    private void EmitNopSequence(int length)
    {
        // Every case emits exactly length bytes in one EmitBytes call, so the padding is always a
        // single instruction, never several short ones.
        switch (length)
        {
            case 1:
                EmitBytes((byte)0x90);
                return;
            case 2:
                EmitBytes((byte)0x66, (byte)0x90);
                return;
            case 3:
                EmitBytes((byte)0x0F, (byte)0x1F, (byte)0x00);
                return;
            case 4:
                EmitBytes((byte)0x0F, (byte)0x1F, (byte)0x40, (byte)0x00);
                return;
            // From length 5 up, the encoding depends on mode: 32-bit and 64-bit share one form,
            // and below 32 uses a different form of the same length.
            case 5:
                if (Bitness() >= 32)
                {
                    EmitBytes((byte)0x0F, (byte)0x1F, (byte)0x44, (byte)0x00, (byte)0x00);
                    return;
                }
                // The form below 32 bits differs only in its third byte, so the total stays at
                // five.
                EmitBytes((byte)0x0F, (byte)0x1F, (byte)0x80, (byte)0x00, (byte)0x00);
                return;
            case 6:
                if (Bitness() >= 32)
                {
                    EmitBytes((byte)0x66, (byte)0x0F, (byte)0x1F, (byte)0x44, (byte)0x00, (byte)0x00);
                    return;
                }
                EmitBytes((byte)0x66, (byte)0x0F, (byte)0x1F, (byte)0x80, (byte)0x00, (byte)0x00);
                return;
            case 7:
                if (Bitness() >= 32)
                {
                    EmitBytes((byte)0x0F, (byte)0x1F, (byte)0x80, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00);
                    return;
                }
                // Below 32 bits, the seven-byte form is 0x67 followed by the six bytes that wider
                // modes use for length 6.
                EmitBytes((byte)0x67, (byte)0x66, (byte)0x0F, (byte)0x1F, (byte)0x44, (byte)0x00, (byte)0x00);
                return;
            case 8:
                if (Bitness() >= 32)
                {
                    EmitBytes((byte)0x0F, (byte)0x1F, (byte)0x84, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00);
                    return;
                }
                // Below 32 bits, this is 0x67 followed by the seven bytes that wider modes use for
                // length 7.
                EmitBytes((byte)0x67, (byte)0x0F, (byte)0x1F, (byte)0x80, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00);
                return;
            case 9:
                if (Bitness() >= 32)
                {
                    // In wider modes, length 9 is 0x66 followed by the eight bytes used for length
                    // 8.
                    EmitBytes((byte)0x66, (byte)0x0F, (byte)0x1F, (byte)0x84, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00);
                    return;
                }
                // Below 32 bits, this is 0x67 followed by the eight bytes that wider modes use for
                // length 8.
                EmitBytes((byte)0x67, (byte)0x0F, (byte)0x1F, (byte)0x84, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00);
                return;
            // Zero, negative lengths and lengths above 9 emit nothing and raise no error, so the
            // caller gets no padding at all.
            default:
                return;
        }
    }
}
