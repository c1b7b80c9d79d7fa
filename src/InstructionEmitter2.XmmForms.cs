public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// Memory form of the 64-bit Cvtss2si encoding. Destination is cast to Register2 and fills the
    /// r64 slot, and source gives the 32-bit scalar location. Like every memory overload here, the
    /// operand comes from ToMemoryOperand with GetBitness() as read at call time, so one
    /// EmitContext can give different memory operands when the emitter targets another bitness.
    /// </summary>
    public void EmitXmmMemory(KeyBinding2 destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvtss2si_r64_xmmm32, (Register2)destination, in memory));
    }

    /// <summary>
    /// Register-to-register Cvttpd2dq. Both VectorOperand arguments are cast to Register2 as given
    /// and the opcode is fixed, so this method makes no bitness or size check.
    /// </summary>
    public void EmitRegisterPair(VectorOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttpd2dq_xmm_xmmm128, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory twin of EmitRegisterPair, using the same Cvttpd2dq_xmm_xmmm128 opcode. Source's Size
    /// is never inspected, so whatever size it carries is passed on with the memory operand.
    /// </summary>
    public void EmitRegisterMemory(VectorOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttpd2dq_xmm_xmmm128, (Register2)destination, in memory));
    }

    /// <summary>
    /// Cvttpd2pi writes an MMX-style destination. The AccumulatorRegister is cast to Register2 for
    /// the mm slot, and source supplies the 128-bit xmm operand.
    /// </summary>
    public void EmitAccumulatorRegister(AccumulatorRegister destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttpd2pi_mm_xmmm128, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory overload of EmitAccumulatorRegister with the same Cvttpd2pi_mm_xmmm128 opcode. Only
    /// the source may be memory; the destination always stays a register.
    /// </summary>
    public void EmitAccumulatorMemory(AccumulatorRegister destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttpd2pi_mm_xmmm128, (Register2)destination, in memory));
    }

    /// <summary>
    /// Register form of Cvttps2dq. It pairs with EmitRegisterMemoryAlt, which reads the packed
    /// singles from memory instead.
    /// </summary>
    public void EmitRegisterPairAlt(VectorOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttps2dq_xmm_xmmm128, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory form of Cvttps2dq. As with the other conversions, the memory operand is built before
    /// the single AddInst call.
    /// </summary>
    public void EmitRegisterMemoryAlt(VectorOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttps2dq_xmm_xmmm128, (Register2)destination, in memory));
    }

    /// <summary>
    /// Cvttps2pi uses the xmmm64 form, unlike the xmmm128 Cvttpd2pi pair above. So its memory
    /// overload below describes a 64-bit location.
    /// </summary>
    public void EmitAccumulatorRegisterAlt(AccumulatorRegister destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttps2pi_mm_xmmm64, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory overload for Cvttps2pi. Source fills the m64 half of the xmmm64 slot.
    /// </summary>
    public void EmitAccumulatorMemoryAlt(AccumulatorRegister destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttps2pi_mm_xmmm64, (Register2)destination, in memory));
    }

    /// <summary>
    /// Truncating scalar-double conversion to a 32-bit register. Destination (ImmediateOperand) is
    /// cast to Register2 for the r32 slot. The r64 variant is chosen by the KeyBinding2 overload
    /// below, so the C# type of the destination alone decides the result width; no runtime test is
    /// made.
    /// </summary>
    public void EmitVectorRegister(ImmediateOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttsd2si_r32_xmmm64, (Register2)destination, (Register2)source));

    /// <summary>
    /// Cvttsd2si with a KeyBinding2 destination, which selects the r64 opcode.
    /// </summary>
    public void EmitXmmRegister(KeyBinding2 destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttsd2si_r64_xmmm64, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory source for the r32 Cvttsd2si. The opcode is the same as in EmitVectorRegister; only
    /// the source kind differs.
    /// </summary>
    public void EmitVectorMemory(ImmediateOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttsd2si_r32_xmmm64, (Register2)destination, in memory));
    }

    /// <summary>
    /// Memory source for the r64 Cvttsd2si, chosen by the KeyBinding2 destination type.
    /// </summary>
    public void EmitXmmMemoryAlt(KeyBinding2 destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttsd2si_r64_xmmm64, (Register2)destination, in memory));
    }

    /// <summary>
    /// Truncating scalar-single conversion to a 32-bit register. It mirrors the Cvttsd2si group but
    /// with the xmmm32 source slot.
    /// </summary>
    public void EmitVectorRegisterWide(ImmediateOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttss2si_r32_xmmm32, (Register2)destination, (Register2)source));

    /// <summary>
    /// Cvttss2si with a KeyBinding2 destination uses the r64 form.
    /// </summary>
    public void EmitXmmRegisterWide(KeyBinding2 destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Cvttss2si_r64_xmmm32, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory source for the r32 Cvttss2si.
    /// </summary>
    public void EmitVectorMemoryWide(ImmediateOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttss2si_r32_xmmm32, (Register2)destination, in memory));
    }

    /// <summary>
    /// Memory source for the r64 Cvttss2si.
    /// </summary>
    public void EmitXmmMemoryWide(KeyBinding2 destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Cvttss2si_r64_xmmm32, (Register2)destination, in memory));
    }

    /// <summary>
    /// Cwd, Cwde, Daa and Das take no operands. Each call appends exactly one instruction with its
    /// fixed opcode.
    /// </summary>
    public void EmitNoOperandA() => AddInst(CodeWriter.Create(OpCode.Cwd));

    public void EmitNoOperandB() => AddInst(CodeWriter.Create(OpCode.Cwde));

    public void EmitNoOperandC() => AddInst(CodeWriter.Create(OpCode.Daa));

    public void EmitNoOperandD() => AddInst(CodeWriter.Create(OpCode.Das));

    /// <summary>
    /// An 8-bit decrement always uses the ModRM rm8 encoding. There is no one-byte register form
    /// for byte registers, so bitness is not consulted.
    /// </summary>
    public void EmitFpuSingle(FpuRegister operand) =>
        AddInst(CodeWriter.Create(OpCode.Dec_rm8, (Register2)operand));

    /// <summary>
    /// A 16-bit decrement chooses between the short register encoding and the ModRM encoding by
    /// target bitness.
    /// </summary>
    public void EmitMmSingle(CellAddress operand)
    {
        // In 64-bit mode the one-byte dec-register opcodes act as REX prefixes, so Dec_rm16 is
        // required there. Other bitnesses get the shorter Dec_r16. For example, GetBitness() of 32
        // gives Dec_r16, while 64 gives Dec_rm16.
        var code = GetBitness() == 64 ? OpCode.Dec_rm16 : OpCode.Dec_r16;
        AddInst(CodeWriter.Create(code, (Register2)operand));
    }

    public void EmitVectorSingle(ImmediateOperand operand)
    {
        // Same rule for 32-bit registers: bitness 64 gives Dec_rm32, and 16 or 32 gives Dec_r32.
        var code = GetBitness() == 64 ? OpCode.Dec_rm32 : OpCode.Dec_r32;
        AddInst(CodeWriter.Create(code, (Register2)operand));
    }

    /// <summary>
    /// A 64-bit register operand takes only the rm64 form, so no bitness test is made.
    /// </summary>
    public void EmitXmmSingle(KeyBinding2 operand) =>
        AddInst(CodeWriter.Create(OpCode.Dec_rm64, (Register2)operand));

    /// <summary>
    /// A memory decrement takes its opcode width from operand.Size, because a memory location
    /// carries no width of its own.
    /// </summary>
    public void EmitOperandSingle(EmitContext operand)
    {
        OpCode code;
        // Sizes are tested from widest to narrowest: Qword gives Dec_rm64, Dword gives Dec_rm32,
        // Word gives Dec_rm16, and Byte gives Dec_rm8. Any other Size value throws from
        // CreateInvalidOperandException, tagged BinaryOperator.Dec and carrying the operand.
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Dec_rm64;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Dec_rm32;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Dec_rm16;
        else if (operand.Size == OperandKind2.Byte)
            code = OpCode.Dec_rm8;
        else
            throw CreateInvalidOperandException(BinaryOperator.Dec, new object[] { operand });

        // The memory operand is built only after a valid opcode was found. So when the size is
        // rejected, this method adds nothing.
        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Div register forms map straight to the rm encoding of the matching width. Unlike Dec there
    /// is no short register form, so bitness is never read.
    /// </summary>
    public void EmitFpuSingleAlt(FpuRegister operand) =>
        AddInst(CodeWriter.Create(OpCode.Div_rm8, (Register2)operand));

    /// <summary>
    /// The 16-bit Div register form uses Div_rm16 at every bitness.
    /// </summary>
    public void EmitMmSingleAlt(CellAddress operand) =>
        AddInst(CodeWriter.Create(OpCode.Div_rm16, (Register2)operand));

    public void EmitVectorSingleAlt(ImmediateOperand operand) =>
        AddInst(CodeWriter.Create(OpCode.Div_rm32, (Register2)operand));

    public void EmitXmmSingleAlt(KeyBinding2 operand) =>
        AddInst(CodeWriter.Create(OpCode.Div_rm64, (Register2)operand));

    /// <summary>
    /// Same size dispatch as EmitOperandSingle, but with Div opcodes and BinaryOperator.Div in the
    /// exception. A Byte operand yields Div_rm8, and anything outside the four sizes throws before
    /// ToMemoryOperand is called.
    /// </summary>
    public void EmitOperandSingleAlt(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Div_rm64;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Div_rm32;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Div_rm16;
        else if (operand.Size == OperandKind2.Byte)
            code = OpCode.Div_rm8;
        else
            throw CreateInvalidOperandException(BinaryOperator.Div, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Packed-double divide between two registers, using the fixed Divpd_xmm_xmmm128 opcode.
    /// </summary>
    public void EmitRegisterPairB(VectorOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Divpd_xmm_xmmm128, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory source for Divpd; only the second operand may be memory.
    /// </summary>
    public void EmitRegisterMemoryB(VectorOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Divpd_xmm_xmmm128, (Register2)destination, in memory));
    }

    /// <summary>
    /// Packed-single divide, register form.
    /// </summary>
    public void EmitRegisterPairC(VectorOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Divps_xmm_xmmm128, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory source for Divps.
    /// </summary>
    public void EmitRegisterMemoryC(VectorOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Divps_xmm_xmmm128, (Register2)destination, in memory));
    }

    /// <summary>
    /// Scalar-double divide uses the xmmm64 slot, so its memory overload describes a 64-bit
    /// location.
    /// </summary>
    public void EmitRegisterPairD(VectorOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Divsd_xmm_xmmm64, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory source for Divsd.
    /// </summary>
    public void EmitRegisterMemoryD(VectorOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Divsd_xmm_xmmm64, (Register2)destination, in memory));
    }

    /// <summary>
    /// Scalar-single divide uses the xmmm32 slot.
    /// </summary>
    public void EmitRegisterPairE(VectorOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Divss_xmm_xmmm32, (Register2)destination, (Register2)source));

    /// <summary>
    /// Memory source for Divss.
    /// </summary>
    public void EmitRegisterMemoryE(VectorOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Divss_xmm_xmmm32, (Register2)destination, in memory));
    }

    /// <summary>
    /// Dmint takes no operands.
    /// </summary>
    public void EmitNoOperandE() => AddInst(CodeWriter.Create(OpCode.Dmint));

    /// <summary>
    /// Dppd with a signed imm8: the sbyte is widened to int, so -1 reaches CodeWriter.Create as int
    /// -1.
    /// </summary>
    public void EmitRegisterImmediateSigned(VectorOperand destination, VectorOperand source, sbyte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Dppd_xmm_xmmm128_imm8, (Register2)destination, (Register2)source, (int)immediate));

    /// <summary>
    /// Memory-source Dppd with a signed immediate. The memory operand is passed by in reference,
    /// followed by the widened immediate.
    /// </summary>
    public void EmitMemoryImmediateSigned(VectorOperand destination, EmitContext source, sbyte immediate)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Dppd_xmm_xmmm128_imm8, (Register2)destination, in memory, (int)immediate));
    }

    /// <summary>
    /// The byte overload widens to uint instead, so 255 arrives as uint 255. It shares the low byte
    /// 0xFF with the signed -1 case above.
    /// </summary>
    public void EmitRegisterImmediateUnsigned(VectorOperand destination, VectorOperand source, byte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Dppd_xmm_xmmm128_imm8, (Register2)destination, (Register2)source, (uint)immediate));

    /// <summary>
    /// Memory-source Dppd with an unsigned immediate.
    /// </summary>
    public void EmitMemoryImmediateUnsigned(VectorOperand destination, EmitContext source, byte immediate)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Dppd_xmm_xmmm128_imm8, (Register2)destination, in memory, (uint)immediate));
    }

    /// <summary>
    /// Dpps mirrors the four Dppd overloads: register or memory source, each with an sbyte or byte
    /// immediate.
    /// </summary>
    public void EmitRegisterImmediateSignedAlt(VectorOperand destination, VectorOperand source, sbyte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Dpps_xmm_xmmm128_imm8, (Register2)destination, (Register2)source, (int)immediate));

    /// <summary>
    /// Memory-source Dpps with a signed immediate widened to int.
    /// </summary>
    public void EmitMemoryImmediateSignedAlt(VectorOperand destination, EmitContext source, sbyte immediate)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Dpps_xmm_xmmm128_imm8, (Register2)destination, in memory, (int)immediate));
    }

    /// <summary>
    /// Register-source Dpps with a byte immediate widened to uint.
    /// </summary>
    public void EmitRegisterImmediateUnsignedAlt(VectorOperand destination, VectorOperand source, byte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Dpps_xmm_xmmm128_imm8, (Register2)destination, (Register2)source, (uint)immediate));

    /// <summary>
    /// Memory-source Dpps with an unsigned immediate.
    /// </summary>
    public void EmitMemoryImmediateUnsignedAlt(VectorOperand destination, EmitContext source, byte immediate)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Dpps_xmm_xmmm128_imm8, (Register2)destination, in memory, (uint)immediate));
    }

    /// <summary>
    /// Emms takes no operands.
    /// </summary>
    public void EmitNoOperandF() => AddInst(CodeWriter.Create(OpCode.Emms));

    /// <summary>
    /// Encls, Enclu and Enclv take no explicit operands; each call appends its fixed opcode.
    /// </summary>
    public void EmitNoOperandG() => AddInst(CodeWriter.Create(OpCode.Encls));

    public void EmitNoOperandH() => AddInst(CodeWriter.Create(OpCode.Enclu));

    public void EmitNoOperandI() => AddInst(CodeWriter.Create(OpCode.Enclv));

    /// <summary>
    /// Encodekey128 takes two 32-bit registers, both ImmediateOperand values cast to Register2.
    /// </summary>
    public void EmitVectorPair(ImmediateOperand destination, ImmediateOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Encodekey128_r32_r32, (Register2)destination, (Register2)source));

    /// <summary>
    /// Encodekey256 uses the same r32,r32 operand shape as Encodekey128.
    /// </summary>
    public void EmitVectorPairAlt(ImmediateOperand destination, ImmediateOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Encodekey256_r32_r32, (Register2)destination, (Register2)source));

    /// <summary>
    /// Endbr32 and Endbr64 are appended as requested whatever GetBitness() returns; these methods
    /// make no mode check.
    /// </summary>
    public void EmitNoOperandJ() => AddInst(CodeWriter.Create(OpCode.Endbr32));

    public void EmitNoOperandK() => AddInst(CodeWriter.Create(OpCode.Endbr64));

    /// <summary>
    /// Enqcmd with a 16-bit register. Across these overloads, the destination type picks the width:
    /// CellAddress gives r16/m16, ImmediateOperand gives r32/m32, and KeyBinding2 gives r64/m64.
    /// </summary>
    public void EmitMmMemory(CellAddress destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Enqcmd_r16_m16, (Register2)destination, in memory));
    }

    /// <summary>
    /// Enqcmd r32/m32 form.
    /// </summary>
    public void EmitVectorMemoryB(ImmediateOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Enqcmd_r32_m32, (Register2)destination, in memory));
    }

    /// <summary>
    /// Enqcmd r64/m64 form.
    /// </summary>
    public void EmitXmmMemoryB(KeyBinding2 destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Enqcmd_r64_m64, (Register2)destination, in memory));
    }

    /// <summary>
    /// Enqcmds follows the same three-way width choice by destination type as Enqcmd.
    /// </summary>
    public void EmitMmMemoryAlt(CellAddress destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Enqcmds_r16_m16, (Register2)destination, in memory));
    }

    /// <summary>
    /// Enqcmds r32/m32 form.
    /// </summary>
    public void EmitVectorMemoryC(ImmediateOperand destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Enqcmds_r32_m32, (Register2)destination, in memory));
    }

    /// <summary>
    /// Enqcmds r64/m64 form.
    /// </summary>
    public void EmitXmmMemoryC(KeyBinding2 destination, EmitContext source)
    {
        var memory = source.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Enqcmds_r64_m64, (Register2)destination, in memory));
    }

    /// <summary>
    /// Enter with signed arguments: frameSize fills the imm16 and nestingLevel the imm8.
    /// </summary>
    public void EmitShortImmediate(short frameSize, sbyte nestingLevel)
    {
        OpCode code;
        // The opcode follows the target width: 64 gives Enterq, 32 gives Enterd, and anything
        // lower gives Enterw. For example, bitness 16 yields Enterw_imm16_imm8.
        if (GetBitness() == 64)
            code = OpCode.Enterq_imm16_imm8;
        else
            code = GetBitness() >= 32 ? OpCode.Enterd_imm16_imm8 : OpCode.Enterw_imm16_imm8;
        // Both values are sign-extended, so a frameSize of -1 arrives as int -1.
        AddInst(CodeWriter.Create(code, (int)frameSize, (int)nestingLevel));
    }

    /// <summary>
    /// Unsigned overload of Enter, choosing the opcode the same way. A ushort 65535 arrives as uint
    /// 65535 and a byte 255 as uint 255.
    /// </summary>
    public void EmitUnsignedShortImmediate(ushort frameSize, byte nestingLevel)
    {
        OpCode code;
        if (GetBitness() == 64)
            code = OpCode.Enterq_imm16_imm8;
        else
            code = GetBitness() >= 32 ? OpCode.Enterd_imm16_imm8 : OpCode.Enterw_imm16_imm8;
        AddInst(CodeWriter.Create(code, (uint)frameSize, (uint)nestingLevel));
    }

    /// <summary>
    /// Extractps into a 32-bit register uses the rm32 form.
    /// </summary>
    public void EmitVectorRegisterImmediate(ImmediateOperand destination, VectorOperand source, sbyte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Extractps_rm32_xmm_imm8, (Register2)destination, (Register2)source, (int)immediate));

    /// <summary>
    /// A KeyBinding2 destination selects the r64m32 form instead.
    /// </summary>
    public void EmitXmmRegisterImmediate(KeyBinding2 destination, VectorOperand source, sbyte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Extractps_r64m32_xmm_imm8, (Register2)destination, (Register2)source, (int)immediate));

    /// <summary>
    /// Here destination, not source, becomes the memory operand. It always uses the rm32 form
    /// because one 32-bit element is stored.
    /// </summary>
    public void EmitOperandRegisterImmediate(EmitContext destination, VectorOperand source, sbyte immediate)
    {
        var memory = destination.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Extractps_rm32_xmm_imm8, in memory, (Register2)source, (int)immediate));
    }

    /// <summary>
    /// Byte-immediate variant of EmitVectorRegisterImmediate, widened to uint.
    /// </summary>
    public void EmitVectorRegisterImmediateUnsigned(ImmediateOperand destination, VectorOperand source, byte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Extractps_rm32_xmm_imm8, (Register2)destination, (Register2)source, (uint)immediate));

    /// <summary>
    /// Byte-immediate variant of the r64m32 form.
    /// </summary>
    public void EmitXmmRegisterImmediateUnsigned(KeyBinding2 destination, VectorOperand source, byte immediate) =>
        AddInst(CodeWriter.Create(OpCode.Extractps_r64m32_xmm_imm8, (Register2)destination, (Register2)source, (uint)immediate));

    /// <summary>
    /// Byte-immediate variant of the memory-destination form.
    /// </summary>
    public void EmitOperandRegisterImmediateUnsigned(EmitContext destination, VectorOperand source, byte immediate)
    {
        var memory = destination.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Extractps_rm32_xmm_imm8, in memory, (Register2)source, (uint)immediate));
    }

    /// <summary>
    /// Register form of Extrq: the second register supplies the field controls that the immediate
    /// overloads take as imm8 values.
    /// </summary>
    public void EmitRegisterPairF(VectorOperand destination, VectorOperand source) =>
        AddInst(CodeWriter.Create(OpCode.Extrq_xmm_xmm, (Register2)destination, (Register2)source));

    /// <summary>
    /// Immediate form of Extrq: length and index are passed in that order as two imm8 values,
    /// widened to int.
    /// </summary>
    public void EmitRegisterByteImmediatePair(VectorOperand destination, sbyte length, sbyte index) =>
        AddInst(CodeWriter.Create(OpCode.Extrq_xmm_imm8_imm8, (Register2)destination, (int)length, (int)index));

    /// <summary>
    /// Unsigned version of the two-immediate Extrq, widened to uint.
    /// </summary>
    public void EmitRegisterUnsignedByteImmediatePair(VectorOperand destination, byte length, byte index) =>
        AddInst(CodeWriter.Create(OpCode.Extrq_xmm_imm8_imm8, (Register2)destination, (uint)length, (uint)index));

    /// <summary>
    /// F2xm1 and Fabs act on the x87 stack top and take no operands.
    /// </summary>
    public void EmitNoOperandL() => AddInst(CodeWriter.Create(OpCode.F2xm1));

    public void EmitNoOperandM() => AddInst(CodeWriter.Create(OpCode.Fabs));

    /// <summary>
    /// Fadd from memory: Qword gives Fadd_m64fp and Dword gives Fadd_m32fp. Every other size, Tbyte
    /// included, throws, since only these two widths are mapped.
    /// </summary>
    public void EmitStackMemoryStore(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fadd_m64fp;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fadd_m32fp;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fadd, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fadd between stack registers: the choice depends only on the destination.
    /// </summary>
    public void EmitStackPair(ValueKey destination, ValueKey source)
    {
        // Destination ST0 gives Fadd_st0_sti, as in ST0,ST2. Any other destination gives
        // Fadd_sti_st0, as in ST3,ST0. Source is not examined.
        var code = (Register2)destination == Register2.ST0 ? OpCode.Fadd_st0_sti : OpCode.Fadd_sti_st0;
        AddInst(CodeWriter.Create(code, (Register2)destination, (Register2)source));
    }

    /// <summary>
    /// Faddp always uses the sti,st0 form.
    /// </summary>
    public void EmitStackPairAlt(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Faddp_sti_st0, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fbld always reads an 80-bit BCD operand, so operand.Size is not checked.
    /// </summary>
    public void EmitMemoryOperandPlain(EmitContext operand)
    {
        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Fbld_m80bcd, in memory));
    }

    /// <summary>
    /// Fbstp stores to a fixed 80-bit BCD location and likewise ignores Size.
    /// </summary>
    public void EmitMemoryOperandPlainAlt(EmitContext operand)
    {
        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Fbstp_m80bcd, in memory));
    }

    /// <summary>
    /// Fchs and Fclex take no operands.
    /// </summary>
    public void EmitNoOperandN() => AddInst(CodeWriter.Create(OpCode.Fchs));

    public void EmitNoOperandO() => AddInst(CodeWriter.Create(OpCode.Fclex));

    /// <summary>
    /// The Fcmov family each map to a fixed st0_sti opcode. Destination and source are cast and
    /// passed in order with no check on which registers they name.
    /// </summary>
    public void EmitStackPairSubtractA(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmovb_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcmovbe, same st0_sti shape.
    /// </summary>
    public void EmitStackPairSubtractB(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmovbe_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcmove, same st0_sti shape.
    /// </summary>
    public void EmitStackPairSubtractC(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmove_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcmovnb, same st0_sti shape.
    /// </summary>
    public void EmitStackPairSubtractD(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmovnb_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcmovnbe, same st0_sti shape.
    /// </summary>
    public void EmitStackPairSubtractE(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmovnbe_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcmovne, same st0_sti shape.
    /// </summary>
    public void EmitStackPairSubtractF(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmovne_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcmovnu, same st0_sti shape.
    /// </summary>
    public void EmitStackPairSubtractG(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmovnu_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcmovu, same st0_sti shape.
    /// </summary>
    public void EmitStackPairSubtractH(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcmovu_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcom from memory accepts only Qword or Dword, as with Fadd. Other sizes throw tagged
    /// BinaryOperator.Fcom.
    /// </summary>
    public void EmitStackMemoryCompare(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fcom_m64fp;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fcom_m32fp;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fcom, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Unlike Fadd, the Fcom register form has only the st0_sti opcode, so there is no ST0 test.
    /// </summary>
    public void EmitStackPairCompare(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcom_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcomi register compare, fixed st0_sti opcode.
    /// </summary>
    public void EmitStackPairMultiply(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcomi_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcomip, the popping variant of Fcomi, with the same fixed opcode shape.
    /// </summary>
    public void EmitStackPairDivide(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcomip_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcomp memory dispatch matches Fcom, tagged BinaryOperator.Fcomp.
    /// </summary>
    public void EmitStackMemoryCompareAlt(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fcomp_m64fp;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fcomp_m32fp;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fcomp, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Register form of Fcomp.
    /// </summary>
    public void EmitStackPairCompareAlt(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fcomp_st0_sti, (Register2)destination, (Register2)source));

    /// <summary>
    /// Fcompp, Fcos, Fdecstp and Fdisi take no operands.
    /// </summary>
    public void EmitNoOperandP() => AddInst(CodeWriter.Create(OpCode.Fcompp));

    public void EmitNoOperandQ() => AddInst(CodeWriter.Create(OpCode.Fcos));

    public void EmitNoOperandR() => AddInst(CodeWriter.Create(OpCode.Fdecstp));

    public void EmitNoOperandS() => AddInst(CodeWriter.Create(OpCode.Fdisi));

    /// <summary>
    /// Fdiv from memory: Qword gives m64fp, Dword gives m32fp, and any other size throws.
    /// </summary>
    public void EmitStackMemoryDivide(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fdiv_m64fp;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fdiv_m32fp;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fdiv, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fdiv between stack registers uses the same ST0 rule as Fadd. Destination ST0 picks
    /// Fdiv_st0_sti; otherwise Fdiv_sti_st0 is used.
    /// </summary>
    public void EmitStackPairDivideAlt(ValueKey destination, ValueKey source)
    {
        var code = (Register2)destination == Register2.ST0 ? OpCode.Fdiv_st0_sti : OpCode.Fdiv_sti_st0;
        AddInst(CodeWriter.Create(code, (Register2)destination, (Register2)source));
    }

    /// <summary>
    /// Fdivp always uses sti,st0.
    /// </summary>
    public void EmitStackPairDivideB(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fdivp_sti_st0, (Register2)destination, (Register2)source));

    /// <summary>
    /// Reversed divide from memory, same two sizes as Fdiv.
    /// </summary>
    public void EmitStackMemoryDivideReversed(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fdivr_m64fp;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fdivr_m32fp;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fdivr, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fdivr register pair: destination ST0 picks Fdivr_st0_sti, and any other destination picks
    /// Fdivr_sti_st0.
    /// </summary>
    public void EmitStackPairDivideReversed(ValueKey destination, ValueKey source)
    {
        var code = (Register2)destination == Register2.ST0 ? OpCode.Fdivr_st0_sti : OpCode.Fdivr_sti_st0;
        AddInst(CodeWriter.Create(code, (Register2)destination, (Register2)source));
    }

    /// <summary>
    /// Fdivrp always uses sti,st0.
    /// </summary>
    public void EmitStackPairDivideReversedAlt(ValueKey destination, ValueKey source) =>
        AddInst(CodeWriter.Create(OpCode.Fdivrp_sti_st0, (Register2)destination, (Register2)source));

    /// <summary>
    /// Femms and Feni take no operands.
    /// </summary>
    public void EmitNoOperandT() => AddInst(CodeWriter.Create(OpCode.Femms));

    public void EmitNoOperandU() => AddInst(CodeWriter.Create(OpCode.Feni));

    /// <summary>
    /// Ffree marks one stack register, passed as the only operand.
    /// </summary>
    public void EmitStackSingleA(ValueKey operand) =>
        AddInst(CodeWriter.Create(OpCode.Ffree_sti, (Register2)operand));

    /// <summary>
    /// Ffreep takes the same single stack register.
    /// </summary>
    public void EmitStackSingleB(ValueKey operand) =>
        AddInst(CodeWriter.Create(OpCode.Ffreep_sti, (Register2)operand));

    /// <summary>
    /// Integer add from memory accepts only Dword (m32int) or Word (m16int). Qword throws, since
    /// there is no 64-bit mapping here.
    /// </summary>
    public void EmitStackMemoryAddInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fiadd_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fiadd_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fiadd, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Ficom uses the same Dword/Word-only dispatch.
    /// </summary>
    public void EmitStackMemoryCompareInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Ficom_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Ficom_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Ficom, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Ficomp, the popping compare, uses the same two sizes.
    /// </summary>
    public void EmitStackMemoryComparePopInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Ficomp_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Ficomp_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Ficomp, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fidiv: Dword or Word only.
    /// </summary>
    public void EmitStackMemoryDivideInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fidiv_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fidiv_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fidiv, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fidivr: Dword or Word only.
    /// </summary>
    public void EmitStackMemoryDivideReversedInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fidivr_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fidivr_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fidivr, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fild, unlike the arithmetic integer forms, also accepts Qword, mapped to Fild_m64int.
    /// </summary>
    public void EmitStackMemoryLoadInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fild_m64int;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fild_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fild_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fild, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fimul: Dword or Word only.
    /// </summary>
    public void EmitStackMemoryMultiplyInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fimul_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fimul_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fimul, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fincstp and Finit take no operands.
    /// </summary>
    public void EmitNoOperandV() => AddInst(CodeWriter.Create(OpCode.Fincstp));

    public void EmitNoOperandW() => AddInst(CodeWriter.Create(OpCode.Finit));

    /// <summary>
    /// Fist has no 64-bit mapping, so a Qword operand throws. Use EmitStackMemoryStorePopInteger
    /// for a 64-bit store.
    /// </summary>
    public void EmitStackMemoryStoreInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fist_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fist_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fist, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fistp accepts Qword, Dword and Word, mirroring Fild.
    /// </summary>
    public void EmitStackMemoryStorePopInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fistp_m64int;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fistp_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fistp_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fistp, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fisttp stores with truncation and accepts the same three sizes as Fistp.
    /// </summary>
    public void EmitStackMemoryStoreTruncatedInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fisttp_m64int;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fisttp_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fisttp_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fisttp, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fisub: Dword or Word only.
    /// </summary>
    public void EmitStackMemorySubtractInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fisub_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fisub_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fisub, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fisubr: Dword or Word only.
    /// </summary>
    public void EmitStackMemorySubtractReversedInteger(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fisubr_m32int;
        else if (operand.Size == OperandKind2.Word)
            code = OpCode.Fisubr_m16int;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fisubr, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fld from a stack register pushes a copy of the given register.
    /// </summary>
    public void EmitStackSingleC(ValueKey operand) =>
        AddInst(CodeWriter.Create(OpCode.Fld_sti, (Register2)operand));

    /// <summary>
    /// Fld from memory is the only mapping here that accepts Tbyte, giving Fld_m80fp. Qword gives
    /// m64fp, Dword gives m32fp, and other sizes throw.
    /// </summary>
    public void EmitStackMemoryLoadDouble(EmitContext operand)
    {
        OpCode code;
        if (operand.Size == OperandKind2.Tbyte)
            code = OpCode.Fld_m80fp;
        else if (operand.Size == OperandKind2.Qword)
            code = OpCode.Fld_m64fp;
        else if (operand.Size == OperandKind2.Dword)
            code = OpCode.Fld_m32fp;
        else
            throw CreateInvalidOperandException(BinaryOperator.Fld, new object[] { operand });

        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }

    /// <summary>
    /// Fld1 takes no operands.
    /// </summary>
    public void EmitNoOperandX() => AddInst(CodeWriter.Create(OpCode.Fld1));

    /// <summary>
    /// Fldcw always reads a 2-byte control word, so Size is not checked.
    /// </summary>
    public void EmitMemoryOperandWide(EmitContext operand)
    {
        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(OpCode.Fldcw_m2byte, in memory));
    }

    /// <summary>
    /// Fldenv reads an environment image whose size follows the target width.
    /// </summary>
    public void EmitMemoryOperandConverted(EmitContext operand)
    {
        // Bitness of 32 or more, which includes 64, selects the 28-byte form, and 16 selects the
        // 14-byte form. For example, GetBitness() of 16 yields Fldenv_m14byte.
        var code = GetBitness() >= 32 ? OpCode.Fldenv_m28byte : OpCode.Fldenv_m14byte;
        var memory = operand.ToMemoryOperand(GetBitness());
        AddInst(CodeWriter.Create(code, in memory));
    }
}
