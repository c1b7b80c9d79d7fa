public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// The load family is the template for the rest of the class. A vector destination chooses
    /// between a pair of codes, and a register destination uses the pair one higher. A constant
    /// destination has a single fixed code. PreferVex() picks the first code of a pair when it
    /// returns true and the second when it returns false. For example, PreferVex() true gives 2863
    /// here, and false gives 2865.
    /// </summary>
    public void EmitLoad(VectorOperand dst, EmitContext src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2863 : 2865);
        // The memory operand is built from src with the bitness that GetBitness() reports at the
        // moment of the call. If the bitness changes between calls, the same context can produce a
        // different OperandSpec.
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        // The OperandSpec is passed by read-only reference into CodeWriter.Create. The recorded
        // instruction carries dst's flags.
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// This mirrors the vector load, but with the register pair 2864/2866, one above the vector
    /// pair. Swapping the operand kind therefore moves the code by one in either encoding.
    /// </summary>
    public void EmitLoad(RegisterOperand dst, EmitContext src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2864 : 2866);
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// A constant destination has only code 2867. PreferVex() is never read, so the emitted
    /// instruction is the same whatever the preference.
    /// </summary>
    public void EmitLoad(ConstantOperand dst, EmitContext src)
    {
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2867, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// Both operands are cast to Register2 and passed with dst first. Reversing the argument order
    /// would change the instruction that is recorded, not just its flags.
    /// </summary>
    public void EmitBinaryOp2(VectorOperand dst, VectorOperand src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2908 : 2910);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src), dst.Flags);
    }

    /// <summary>
    /// This overload is named EmitBinaryOp, not EmitBinaryOp2, yet it uses the same codes 2909/2911
    /// as EmitBinaryOp2(RegisterOperand, EmitContext). A caller that switches between a register
    /// source and a memory source must therefore switch method names as well.
    /// </summary>
    public void EmitBinaryOp(RegisterOperand dst, VectorOperand src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2909 : 2911);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src), dst.Flags);
    }

    /// <summary>
    /// The constant form takes a RegisterOperand as its source and always emits 2912.
    /// </summary>
    public void EmitBinaryOp(ConstantOperand dst, RegisterOperand src)
    {
        AddInstruction(CodeWriter.Create((OpCode)2912, (Register2)dst, (Register2)src), dst.Flags);
    }

    /// <summary>
    /// This is the memory-source twin of the vector register form. It keeps codes 2908/2910, and
    /// only the second operand changes into an OperandSpec.
    /// </summary>
    public void EmitBinaryOp2(VectorOperand dst, EmitContext src)
    {
        // The memory source has no broadcast check, so PreferVex() alone decides the code even
        // when src describes a broadcast.
        OpCode opCode = (OpCode)(PreferVex() ? 2908 : 2910);
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    public void EmitBinaryOp2(RegisterOperand dst, EmitContext src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2909 : 2911);
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// There is one code, 2912, for constant destinations, whether the source is a register or
    /// memory.
    /// </summary>
    public void EmitBinaryOp2(ConstantOperand dst, EmitContext src)
    {
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2912, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// The shift family follows the same layout. Vector uses 2890/2892, register uses 2891/2893,
    /// and constant uses 2894.
    /// </summary>
    public void EmitShiftOp(VectorOperand dst, VectorOperand src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2890 : 2892);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src), dst.Flags);
    }

    public void EmitShiftOp(RegisterOperand dst, VectorOperand src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2891 : 2893);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src), dst.Flags);
    }

    /// <summary>
    /// As in the binary family, the constant shift takes a RegisterOperand as its source rather
    /// than a ConstantOperand.
    /// </summary>
    public void EmitShiftOp(ConstantOperand dst, RegisterOperand src)
    {
        AddInstruction(CodeWriter.Create((OpCode)2894, (Register2)dst, (Register2)src), dst.Flags);
    }

    public void EmitShiftOp(VectorOperand dst, EmitContext src)
    {
        // PreferVex() true gives 2890 and false gives 2892, the same pair as the register-source
        // overload above.
        OpCode opCode = (OpCode)(PreferVex() ? 2890 : 2892);
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    public void EmitShiftOp(RegisterOperand dst, EmitContext src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2891 : 2893);
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// The constant shift from memory always uses 2894 and records only dst's flags.
    /// </summary>
    public void EmitShiftOp(ConstantOperand dst, EmitContext src)
    {
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2894, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// The compare family uses 2899/2901 for vectors, 2900/2902 for registers and 2903 for
    /// constants.
    /// </summary>
    public void EmitCompareOp(VectorOperand dst, VectorOperand src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2899 : 2901);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src), dst.Flags);
    }

    public void EmitCompareOp(RegisterOperand dst, VectorOperand src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2900 : 2902);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src), dst.Flags);
    }

    /// <summary>
    /// Unlike the constant binary and shift forms, the constant compare takes a VectorOperand as
    /// its source, and it still emits the fixed code 2903.
    /// </summary>
    public void EmitCompareOp(ConstantOperand dst, VectorOperand src)
    {
        AddInstruction(CodeWriter.Create((OpCode)2903, (Register2)dst, (Register2)src), dst.Flags);
    }

    public void EmitCompareOp(VectorOperand dst, EmitContext src)
    {
        // The memory compare shares its pair with the register compare at 101, so the source kind
        // does not affect the code.
        OpCode opCode = (OpCode)(PreferVex() ? 2899 : 2901);
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    public void EmitCompareOp(RegisterOperand dst, EmitContext src)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2900 : 2902);
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, in memory), dst.Flags);
    }

    public void EmitCompareOp(ConstantOperand dst, EmitContext src)
    {
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2903, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// The three-operand forms pass dst, src1 and src2 to CodeWriter.Create in that order. Only dst
    /// contributes flags when every operand is a register.
    /// </summary>
    public void EmitTernaryOp2(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2808 : 2810);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitTernaryOp(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2809 : 2811);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// All three operands are ConstantOperand, and the single code 2812 applies.
    /// </summary>
    public void EmitTernaryOp(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)2812, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// A broadcast memory source overrides the preference. When src2.IsBroadcast() is true, the
    /// code is always the second of the pair. For example, with PreferVex() true, a plain memory
    /// operand yields 2808 but a broadcast one yields 2810.
    /// </summary>
    public void EmitTernaryOp2(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OpCode opCode;
        // IsBroadcast() is checked before PreferVex(), so a broadcast operand never reaches the
        // preference test.
        if (src2.IsBroadcast())
        {
            opCode = (OpCode)2810;
        }
        else
        {
            opCode = (OpCode)(PreferVex() ? 2808 : 2810);
        }
        // The OperandSpec is built only after the code is chosen, so the broadcast test reads src2
        // itself, not the converted operand.
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        // src2.Flags is ORed into dst.Flags, so any flag set on the memory context, including
        // whatever marks a broadcast, travels with the instruction.
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// This is the register-sized counterpart of 155. A broadcast source forces 2811. Otherwise
    /// PreferVex() gives 2809 when true or 2811 when false.
    /// </summary>
    public void EmitTernaryOp(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OpCode opCode;
        if (src2.IsBroadcast())
        {
            opCode = (OpCode)2811;
        }
        else
        {
            opCode = (OpCode)(PreferVex() ? 2809 : 2811);
        }
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// There is one constant code, 2812, so no broadcast test is needed. The memory flags are still
    /// merged with dst's flags.
    /// </summary>
    public void EmitTernaryOp(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2812, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The indexed load family uses 2614/2616 for vectors, 2615/2617 for registers and 2618 for
    /// constants.
    /// </summary>
    public void EmitIndexedLoad(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2614 : 2616);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitIndexedLoad(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2615 : 2617);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitIndexedLoad(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)2618, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// The memory form of the indexed load tests no broadcast and records only dst.Flags.
    /// PreferVex() alone chooses between 2614 and 2616.
    /// </summary>
    public void EmitIndexedLoad(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2614 : 2616);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    public void EmitIndexedLoad(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2615 : 2617);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// A constant destination with a memory src2 always emits 2618.
    /// </summary>
    public void EmitIndexedLoad(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2618, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// The call family uses 2360/2362 for vectors, 2361/2363 for registers and 2364 for constants,
    /// selected the same way as the other pairs.
    /// </summary>
    public void EmitCall(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2360 : 2362);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitCall(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2361 : 2363);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitCall(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)2364, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// The memory form chooses by PreferVex() only, with no broadcast test, and records only dst's
    /// flags.
    /// </summary>
    public void EmitCall(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2360 : 2362);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    public void EmitCall(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2361 : 2363);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// The constant call from memory always emits 2364.
    /// </summary>
    public void EmitCall(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2364, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// The convert family uses 2367/2369 for vectors, 2368/2370 for registers and 2371 for
    /// constants.
    /// </summary>
    public void EmitConvert(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2367 : 2369);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitConvert(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2368 : 2370);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitConvert(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)2371, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// PreferVex() true gives 2367 and false gives 2369. src2 becomes a memory operand for the
    /// current bitness.
    /// </summary>
    public void EmitConvert(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2367 : 2369);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    public void EmitConvert(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2368 : 2370);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// The constant form from memory always emits 2371 with dst's flags.
    /// </summary>
    public void EmitConvert(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2371, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// The select family uses 3003/3005 for vectors, 3004/3006 for registers and 3007 for
    /// constants.
    /// </summary>
    public void EmitSelect(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 3003 : 3005);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitSelect(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 3004 : 3006);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitSelect(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)3007, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// This follows the same broadcast rule as the ternary forms. A broadcast src2 fixes the code
    /// at 3005. Otherwise PreferVex() true gives 3003 and false gives 3005.
    /// </summary>
    public void EmitSelect(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OpCode opCode;
        if (src2.IsBroadcast())
        {
            opCode = (OpCode)3005;
        }
        else
        {
            opCode = (OpCode)(PreferVex() ? 3003 : 3005);
        }
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        // The merged flags let the recorded instruction carry whatever src2 marks in addition to
        // dst's flags.
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// For registers a broadcast source forces 3006. Otherwise PreferVex() chooses 3004 or 3006.
    /// </summary>
    public void EmitSelect(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OpCode opCode;
        if (src2.IsBroadcast())
        {
            opCode = (OpCode)3006;
        }
        else
        {
            opCode = (OpCode)(PreferVex() ? 3004 : 3006);
        }
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The constant select from memory uses 3007 and merges src2.Flags, like the other
    /// broadcast-aware families.
    /// </summary>
    public void EmitSelect(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3007, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The indexed store uses one fixed code per operand kind: 3008 for vectors, 3009 for registers
    /// and 3010 for constants. PreferVex() is never consulted, so the output does not depend on the
    /// preference.
    /// </summary>
    public void EmitIndexedStore(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)3008, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitIndexedStore(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)3009, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitIndexedStore(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)3010, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// The memory forms of the indexed store do not test for broadcast, but they do OR src2.Flags
    /// into the recorded flags.
    /// </summary>
    public void EmitIndexedStore(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3008, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    public void EmitIndexedStore(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3009, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The constant indexed store from memory always emits 3010 with the merged flags.
    /// </summary>
    public void EmitIndexedStore(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3010, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The new-object family uses 2247/2249 for vectors, 2248/2250 for registers and 2251 for
    /// constants.
    /// </summary>
    public void EmitNewObject(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2247 : 2249);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitNewObject(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2248 : 2250);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitNewObject(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)2251, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// PreferVex() alone decides the code, and only dst's flags are recorded for the memory form.
    /// </summary>
    public void EmitNewObject(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2247 : 2249);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    public void EmitNewObject(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2248 : 2250);
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// The constant destination from memory always emits 2251.
    /// </summary>
    public void EmitNewObject(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2251, (Register2)dst, (Register2)src1, in memory), dst.Flags);
    }

    /// <summary>
    /// The cast family uses fixed codes like the indexed store: 3244 for vectors, 3245 for
    /// registers and 3246 for constants. The preference is never read.
    /// </summary>
    public void EmitCast(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)3244, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitCast(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)3245, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitCast(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)3246, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// The memory form keeps 3244 and merges src2.Flags into the recorded flags.
    /// </summary>
    public void EmitCast(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3244, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    public void EmitCast(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3245, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The constant cast from memory emits 3246 with dst.Flags | src2.Flags.
    /// </summary>
    public void EmitCast(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3246, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The range-check family uses 2488/2490 for vectors, 2489/2491 for registers and 2492 for
    /// constants.
    /// </summary>
    public void EmitRangeCheck(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2488 : 2490);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitRangeCheck(RegisterOperand dst, RegisterOperand src1, RegisterOperand src2)
    {
        OpCode opCode = (OpCode)(PreferVex() ? 2489 : 2491);
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    public void EmitRangeCheck(ConstantOperand dst, ConstantOperand src1, ConstantOperand src2)
    {
        AddInstruction(CodeWriter.Create((OpCode)2492, (Register2)dst, (Register2)src1, (Register2)src2), dst.Flags);
    }

    /// <summary>
    /// A broadcast src2 forces 2490. Otherwise PreferVex() true gives 2488 and false gives 2490.
    /// src2.Flags is merged into the recorded flags.
    /// </summary>
    public void EmitRangeCheck(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
        OpCode opCode;
        if (src2.IsBroadcast())
        {
            opCode = (OpCode)2490;
        }
        else
        {
            opCode = (OpCode)(PreferVex() ? 2488 : 2490);
        }
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// For registers a broadcast forces 2491. Otherwise PreferVex() yields 2489 or 2491.
    /// </summary>
    public void EmitRangeCheck(RegisterOperand dst, RegisterOperand src1, EmitContext src2)
    {
        OpCode opCode;
        if (src2.IsBroadcast())
        {
            opCode = (OpCode)2491;
        }
        else
        {
            opCode = (OpCode)(PreferVex() ? 2489 : 2491);
        }
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The single constant code 2492 needs no broadcast test. The memory flags are still merged.
    /// </summary>
    public void EmitRangeCheck(ConstantOperand dst, ConstantOperand src1, EmitContext src2)
    {
        OperandSpec memory = src2.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)2492, (Register2)dst, (Register2)src1, in memory), dst.Flags | src2.Flags);
    }

    /// <summary>
    /// The store overloads are two-operand and use fixed codes: 3088 for vectors, 3089 for
    /// registers and 3090 for constants. None of them reads PreferVex().
    /// </summary>
    public void EmitStore(VectorOperand dst, VectorOperand src)
    {
        AddInstruction(CodeWriter.Create((OpCode)3088, (Register2)dst, (Register2)src), dst.Flags);
    }

    public void EmitStore(RegisterOperand dst, RegisterOperand src)
    {
        AddInstruction(CodeWriter.Create((OpCode)3089, (Register2)dst, (Register2)src), dst.Flags);
    }

    public void EmitStore(ConstantOperand dst, ConstantOperand src)
    {
        AddInstruction(CodeWriter.Create((OpCode)3090, (Register2)dst, (Register2)src), dst.Flags);
    }

    /// <summary>
    /// The memory store reuses 3088 with the OperandSpec as the second operand and records only
    /// dst.Flags.
    /// </summary>
    public void EmitStore(VectorOperand dst, EmitContext src)
    {
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3088, (Register2)dst, in memory), dst.Flags);
    }

    /// <summary>
    /// The register store from memory uses 3089. The bitness is read at call time, as in every
    /// memory overload.
    /// </summary>
    public void EmitStore(RegisterOperand dst, EmitContext src)
    {
        OperandSpec memory = src.ToMemoryOperand(GetBitness());
        AddInstruction(CodeWriter.Create((OpCode)3089, (Register2)dst, in memory), dst.Flags);
    }
}
