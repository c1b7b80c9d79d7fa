public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// Every EmitAssignPair form builds one instruction with CodeWriter.Create and hands it to
    /// AddInstruction along with the flags of dst only. The flags of src are never passed to
    /// AddInstruction, so only the destination operand decides which flags go with the instruction.
    /// </summary>
    public void EmitAssignPair(RegisterOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1601, dst, src), dst.Flags);
    }
    /// <summary>
    /// When the memory reference is the destination, the opcode is 1843 rather than the 1601 used
    /// when a register is the destination. GetBitness() is called on every emit and its result goes
    /// into ToOperandSpec, so the spec is built with the bitness current at the time of the call.
    /// </summary>
    public void EmitAssignPair(EmitContext dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1843, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    /// <summary>
    /// The constant-to-constant form has one fixed opcode, 1602, which the constant-destination,
    /// memory-source overload below also uses.
    /// </summary>
    public void EmitAssignPair(ConstantOperand dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1602, dst, src), dst.Flags);
    }
    /// <summary>
    /// With a memory destination and a constant source the opcode is 1844. The flags come from the
    /// EmitContext, because it is dst here.
    /// </summary>
    public void EmitAssignPair(EmitContext dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1844, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    /// <summary>
    /// In the memory-source forms the destination's kind picks the opcode: vector 1600, register
    /// 1601, constant 1602. The register and constant codes match the register-pair and
    /// constant-pair forms above, so the operand kinds given to CodeWriter.Create are what tell the
    /// two shapes apart.
    /// </summary>
    public void EmitAssignPair(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1600, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    /// <summary>
    /// This form shares opcode 1601 with the register-pair overload. Only the second operand
    /// changes, from a register to the spec built from src with the current bitness.
    /// </summary>
    public void EmitAssignPair(RegisterOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1601, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitAssignPair(ConstantOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1602, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    /// <summary>
    /// The compare group follows the same layout as the assign group. Register-style destinations
    /// use 1603, 1604 and 1605 for vector, register and constant operands. Memory destinations use
    /// 1845, 1846 and 1847 in the same order, and flags always come from dst.
    /// </summary>
    public void EmitCompareRegisters(VectorOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1603, dst, src), dst.Flags);
    }
    /// <summary>
    /// With a memory destination and a vector source, flags are read from the EmitContext, and its
    /// spec is built before Create is called.
    /// </summary>
    public void EmitCompareRegisters(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1845, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    public void EmitCompareRegisters(RegisterOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1604, dst, src), dst.Flags);
    }
    public void EmitCompareRegisters(EmitContext dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1846, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    /// <summary>
    /// The constant pair uses opcode 1605, the same as the constant-destination, memory-source
    /// compare below.
    /// </summary>
    public void EmitCompareRegisters(ConstantOperand dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1605, dst, src), dst.Flags);
    }
    public void EmitCompareRegisters(EmitContext dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1847, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    /// <summary>
    /// A memory source reuses the opcode of the matching register-style pair: 1603 here, then 1604
    /// and 1605 for register and constant destinations.
    /// </summary>
    public void EmitCompareRegisters(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1603, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitCompareRegisters(RegisterOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1604, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitCompareRegisters(ConstantOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1605, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    /// <summary>
    /// The branch group repeats the compare layout, one step higher: 1606 to 1608 for vector,
    /// register and constant destinations, and 1848 to 1850 when the memory reference is the
    /// destination.
    /// </summary>
    public void EmitBranchPair(VectorOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1606, dst, src), dst.Flags);
    }
    public void EmitBranchPair(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1848, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    public void EmitBranchPair(RegisterOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1607, dst, src), dst.Flags);
    }
    /// <summary>
    /// With a memory destination and a register source, the opcode is 1849 and the flags are those
    /// of the EmitContext.
    /// </summary>
    public void EmitBranchPair(EmitContext dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1849, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    public void EmitBranchPair(ConstantOperand dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1608, dst, src), dst.Flags);
    }
    public void EmitBranchPair(EmitContext dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1850, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    /// <summary>
    /// A memory source shares opcodes 1606, 1607 and 1608 with the pair forms, and dst supplies the
    /// flags.
    /// </summary>
    public void EmitBranchPair(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1606, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitBranchPair(RegisterOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1607, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitBranchPair(ConstantOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1608, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    /// <summary>
    /// The three-operand vector form picks its opcode on each call: 939 when PreferVex() returns
    /// true and 941 when it returns false. Unlike the pair groups above, it calls AddInstruction
    /// without any flags, so no operand flags reach the instruction.
    /// </summary>
    public void EmitTripleOperation(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 939 : 941), dst, src1, src2));
    }
    /// <summary>
    /// A memory destination with a vector source selects 1007 or 1008 by PreferVex(). Neither
    /// operand's flags are passed on.
    /// </summary>
    public void EmitTernaryFirstOperand(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1007 : 1008), dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// The memory reference is the third operand here, after two vector operands. PreferVex() picks
    /// 995 when true and 996 when false.
    /// </summary>
    public void EmitTernaryFirstOperand(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 995 : 996), dst, src1, src2.ToOperandSpec(GetBitness())));
    }
    /// <summary>
    /// Same shape as EmitTernaryFirstOperand, with the pair 1004/1005. PreferVex() is read again on
    /// each call rather than being cached.
    /// </summary>
    public void EmitTernarySecondOperand(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1004 : 1005), dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// A three-operand form with the memory reference last, choosing 992 or 993. No flags are
    /// passed to AddInstruction.
    /// </summary>
    public void EmitTernarySecondOperand(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 992 : 993), dst, src1, src2.ToOperandSpec(GetBitness())));
    }
    /// <summary>
    /// All three operands are vectors, and the opcode is 989 or 990 depending on PreferVex(). Like
    /// the other three-operand forms, no flags are passed.
    /// </summary>
    public void EmitTripleOperationAlt(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 989 : 990), dst, src1, src2));
    }
    /// <summary>
    /// A memory destination with a vector source selects 962 or 963. The operand spec is built with
    /// the bitness current at the call.
    /// </summary>
    public void EmitPairWithTarget(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 962 : 963), dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// The three-operand variant with a memory source selects 944 when PreferVex() is true and 945
    /// otherwise.
    /// </summary>
    public void EmitPairWithTarget(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 944 : 945), dst, src1, src2.ToOperandSpec(GetBitness())));
    }
    /// <summary>
    /// The memory-destination pair uses 959 and 960, which sit right next to the 962 and 963 of
    /// EmitPairWithTarget.
    /// </summary>
    public void EmitPairWithTargetAlt(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 959 : 960), dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// With the memory reference last, PreferVex() true gives 940 and false gives 942, skipping
    /// 941.
    /// </summary>
    public void EmitPairWithTargetAlt(VectorOperand dst, VectorOperand src1, EmitContext src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 940 : 942), dst, src1, src2.ToOperandSpec(GetBitness())));
    }
    /// <summary>
    /// The call-operand forms never consult PreferVex() and never pass flags. Each of the four
    /// fixed opcodes, 1256 to 1259, is chosen only by whether dst is an ImmediateOperand or a
    /// KeyBinding2 and whether src is a vector or a register.
    /// </summary>
    public void EmitCallOperands(ImmediateOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1256, dst, src));
    }
    public void EmitCallOperands(KeyBinding2 dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1257, dst, src));
    }
    public void EmitCallOperands(ImmediateOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1258, dst, src));
    }
    public void EmitCallOperands(KeyBinding2 dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1259, dst, src));
    }
    /// <summary>
    /// The Alt group uses the same four-way layout with opcodes 1250 to 1253: immediate with
    /// vector, KeyBinding2 with vector, immediate with register, KeyBinding2 with register.
    /// </summary>
    public void EmitCallOperandsAlt(ImmediateOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1250, dst, src));
    }
    public void EmitCallOperandsAlt(KeyBinding2 dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1251, dst, src));
    }
    public void EmitCallOperandsAlt(ImmediateOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1252, dst, src));
    }
    public void EmitCallOperandsAlt(KeyBinding2 dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1253, dst, src));
    }
    /// <summary>
    /// EmitFieldAccess writes to a memory destination. Vector and register sources choose one of
    /// two opcodes through PreferVex(), while a constant source always uses 2399 whatever that
    /// setting returns.
    /// </summary>
    public void EmitFieldAccess(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 2395 : 2397), dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// The register source gives 2396 or 2398, which interleave with the vector source's 2395 or
    /// 2397.
    /// </summary>
    public void EmitFieldAccess(EmitContext dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 2396 : 2398), dst.ToOperandSpec(GetBitness()), src));
    }
    public void EmitFieldAccess(EmitContext dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)2399, dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// EmitIndexedAccess mirrors EmitFieldAccess with the memory reference as the source. Vector
    /// and register destinations use the pairs 2832/2834 and 2833/2835, and constant destinations
    /// use the fixed 2836.
    /// </summary>
    public void EmitIndexedAccess(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 2832 : 2834), dst, src.ToOperandSpec(GetBitness())));
    }
    public void EmitIndexedAccess(RegisterOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 2833 : 2835), dst, src.ToOperandSpec(GetBitness())));
    }
    public void EmitIndexedAccess(ConstantOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)2836, dst, src.ToOperandSpec(GetBitness())));
    }
    /// <summary>
    /// Array stores put the memory reference first. Vector and register sources use the pairs
    /// 1114/1116 and 1115/1117, a constant source always uses 1118, and no flags are passed.
    /// </summary>
    public void EmitArrayStore(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1114 : 1116), dst.ToOperandSpec(GetBitness()), src));
    }
    public void EmitArrayStore(EmitContext dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1115 : 1117), dst.ToOperandSpec(GetBitness()), src));
    }
    public void EmitArrayStore(EmitContext dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1118, dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// Array loads have the same operand order as array stores, with opcodes 1108/1110, 1109/1111
    /// and a fixed 1112 for a constant source.
    /// </summary>
    public void EmitArrayLoad(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1108 : 1110), dst.ToOperandSpec(GetBitness()), src));
    }
    public void EmitArrayLoad(EmitContext dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1109 : 1111), dst.ToOperandSpec(GetBitness()), src));
    }
    public void EmitArrayLoad(EmitContext dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1112, dst.ToOperandSpec(GetBitness()), src));
    }
    /// <summary>
    /// Conversion between vectors and KeyBinding2 has a separate opcode pair for each direction.
    /// This KeyBinding2-to-vector direction gives 1584 when PreferVex() is true and 1586 otherwise.
    /// </summary>
    public void EmitConvertOperation(VectorOperand dst, KeyBinding2 src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1584 : 1586), dst, src));
    }
    public void EmitConvertOperation(KeyBinding2 dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1823 : 1825), dst, src));
    }
    /// <summary>
    /// The vector-to-vector form and the memory-source form below share the pair 1827/1828, so the
    /// source's operand kind is what separates them.
    /// </summary>
    public void EmitConvertOperation(VectorOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1827 : 1828), dst, src));
    }
    /// <summary>
    /// The only conversion that writes to memory, choosing 2253 or 2254 and carrying no flags.
    /// </summary>
    public void EmitConvertOperation(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 2253 : 2254), dst.ToOperandSpec(GetBitness()), src));
    }
    public void EmitConvertOperation(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 1827 : 1828), dst, src.ToOperandSpec(GetBitness())));
    }
    /// <summary>
    /// From here on, the arithmetic groups pass dst.Flags to AddInstruction again. With a memory
    /// destination, the flags come from the EmitContext, and the opcode is 934 or 936.
    /// </summary>
    public void EmitAddWithOverflow(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 934 : 936), dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    public void EmitAddWithOverflow(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 912 : 914), dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    /// <summary>
    /// In the three-operand form only dst's flags are used; src1 and src2 add none. For example,
    /// PreferVex() true gives 911.
    /// </summary>
    public void EmitAddWithOverflow(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 911 : 913), dst, src1, src2), dst.Flags);
    }
    /// <summary>
    /// Multiply follows the register-style layout: vector 998/1000, register 999/1001, and a fixed
    /// 1002 for constants. A memory source reuses the code of the matching destination kind.
    /// </summary>
    public void EmitMultiplyOperation(VectorOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 998 : 1000), dst, src), dst.Flags);
    }
    public void EmitMultiplyOperation(RegisterOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 999 : 1001), dst, src), dst.Flags);
    }
    /// <summary>
    /// The constant form ignores PreferVex() and always uses 1002.
    /// </summary>
    public void EmitMultiplyOperation(ConstantOperand dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1002, dst, src), dst.Flags);
    }
    public void EmitMultiplyOperation(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 998 : 1000), dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitMultiplyOperation(RegisterOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 999 : 1001), dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitMultiplyOperation(ConstantOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)1002, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    /// <summary>
    /// Divide has the same layout with 947/949, 948/950 and a fixed 951. Flags always come from
    /// dst.
    /// </summary>
    public void EmitDivideOperation(VectorOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 947 : 949), dst, src), dst.Flags);
    }
    public void EmitDivideOperation(RegisterOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 948 : 950), dst, src), dst.Flags);
    }
    public void EmitDivideOperation(ConstantOperand dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)951, dst, src), dst.Flags);
    }
    public void EmitDivideOperation(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 947 : 949), dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitDivideOperation(RegisterOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 948 : 950), dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitDivideOperation(ConstantOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)951, dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    /// <summary>
    /// Remainder has the same three shapes as EmitAddWithOverflow: a memory destination with
    /// 929/931, a memory source with 907/909, and three vectors with 906/908.
    /// </summary>
    public void EmitRemainderOperation(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 929 : 931), dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    public void EmitRemainderOperation(VectorOperand dst, EmitContext src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 907 : 909), dst, src.ToOperandSpec(GetBitness())), dst.Flags);
    }
    public void EmitRemainderOperation(VectorOperand dst, VectorOperand src1, VectorOperand src2)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 906 : 908), dst, src1, src2), dst.Flags);
    }
    /// <summary>
    /// Shift covers register-style and memory destinations for vector, register and constant
    /// sources. Register-style destinations use 900/902 and 901/903, and memory destinations use
    /// 922/924 and 923/925.
    /// </summary>
    public void EmitShiftOperation(VectorOperand dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 900 : 902), dst, src), dst.Flags);
    }
    public void EmitShiftOperation(EmitContext dst, VectorOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 922 : 924), dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    public void EmitShiftOperation(RegisterOperand dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 901 : 903), dst, src), dst.Flags);
    }
    public void EmitShiftOperation(EmitContext dst, RegisterOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)(PreferVex() ? 923 : 925), dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
    /// <summary>
    /// Both constant shift forms skip PreferVex(): 904 for a constant destination and 926 for a
    /// memory destination. Each still carries dst's flags.
    /// </summary>
    public void EmitShiftOperation(ConstantOperand dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)904, dst, src), dst.Flags);
    }
    public void EmitShiftOperation(EmitContext dst, ConstantOperand src)
    {
       AddInstruction(CodeWriter.Create((OpCode)926, dst.ToOperandSpec(GetBitness()), src), dst.Flags);
    }
}
