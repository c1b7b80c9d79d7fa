[ByteData(0)]
[Version(1)]
public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// Emits the Vcvtpd2udq form for a VectorOperand destination and a memory source, choosing
    /// between the _Ymm and _Xmm opcodes. The size of the memory operand decides, not the
    /// destination type, so a Ymmword source and an Xmmword source both land in the same kind of
    /// destination register.
    /// </summary>
    public void EmitConvertPdToUdq(VectorOperand destination, EmitContext memory)
    {
        OpCode opCode;
        // A broadcast takes the _Ymm opcode before memory.Kind is looked at, so the Kind checks
        // below apply only to plain memory. Any other non-broadcast Kind reaches the throw. For
        // example, Qword throws NoOpCodeFound with the operator and both operands.
        if (memory.IsBroadcast()) { opCode = OpCode.Vcvtpd2udq_Ymm; }
        else if (memory.Kind == OperandKind2.Ymmword) { opCode = OpCode.Vcvtpd2udq_Ymm; }
        else if (memory.Kind == OperandKind2.Xmmword) { opCode = OpCode.Vcvtpd2udq_Xmm; }
        else { throw NoOpCodeFound(BinaryOperator.Vcvtpd2udq, new object[] { destination, memory }); }
        // The opcode is settled, or an exception thrown, before the register cast and the
        // ToOperand call. A rejected size therefore leaves nothing appended by AddInstruction.
        Register2 register = (Register2)destination;
        OperandSpec operand = memory.ToOperand(GetBitness());
        // The flags of destination and memory are OR-ed, so a flag set on either operand travels
        // with the appended instruction.
        AddInstruction(CodeWriter.Create(opCode, register, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The RegisterOperand overload always emits the _Zmm form. memory.Kind and broadcast are not
    /// inspected here, so any memory size is accepted.
    /// </summary>
    public void EmitConvertPdToUdq(RegisterOperand destination, EmitContext memory)
    {
        // GetBitness is read on each call, so the memory operand is built for whatever bitness the
        // emitter reports at the moment of emission.
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.Vcvtpd2udq_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// Always emits the Vcvtpd2udq _Xmm opcode. It checks neither memory.Kind nor broadcast, so the
    /// caller is responsible for passing a memory operand of matching size.
    /// </summary>
    public void EmitMaskedPackedOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.Vcvtpd2udq_Xmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// Same as the method above, but fixed to the _Ymm opcode, again without any size or broadcast
    /// check on memory.
    /// </summary>
    public void EmitMaskedPackedOpZeroing(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.Vcvtpd2udq_Ymm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// In the EmitBinaryOp overloads, the destination type alone picks the width: VectorOperand
    /// gives _Xmm, RegisterOperand gives _Ymm, ConstantOperand gives _Zmm. Both register operands
    /// pass through the Register2 conversion.
    /// </summary>
    public void EmitBinaryOp(VectorOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.BinaryOp_Xmm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitBinaryOp(RegisterOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.BinaryOp_Ymm, (Register2)destination, (Register2)source), destination.Flags);
    }

    /// <summary>
    /// The _Zmm register form combines the flags of both operands, whereas the _Xmm and _Ymm
    /// register forms above pass only destination.Flags.
    /// </summary>
    public void EmitBinaryOp(ConstantOperand destination, ConstantOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.BinaryOp_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// The memory overloads reuse the destination-type-to-width mapping of the register forms. The
    /// memory operand's Kind is never compared, so the opcode width comes from the destination
    /// alone.
    /// </summary>
    public void EmitBinaryOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.BinaryOp_Xmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitBinaryOp(RegisterOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.BinaryOp_Ymm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitBinaryOp(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.BinaryOp_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// EmitMaskedBinaryOp lets PreferVex pick between the Vex and Evex opcode of the same width. It
    /// is consulted on every call, so a change in its result affects only instructions emitted
    /// afterwards.
    /// </summary>
    public void EmitMaskedBinaryOp(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedBinaryOp_Vex_Xmm : OpCode.MaskedBinaryOp_Evex_Xmm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitMaskedBinaryOp(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedBinaryOp_Vex_Ymm : OpCode.MaskedBinaryOp_Evex_Ymm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), destination.Flags);
    }

    /// <summary>
    /// The _Zmm width exists here only as an Evex opcode, so PreferVex is not consulted. Under the
    /// x86 encoding rules, 512-bit registers can be encoded only with EVEX.
    /// </summary>
    public void EmitMaskedBinaryOp(ConstantOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.MaskedBinaryOp_Evex_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// This memory form asks PreferVex without checking memory.IsBroadcast, unlike the
    /// EmitMaskedBinaryOpAlt and EmitMaskedPairOp memory forms below.
    /// </summary>
    public void EmitMaskedBinaryOp(VectorOperand destination, EmitContext memory)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedBinaryOp_Vex_Xmm : OpCode.MaskedBinaryOp_Evex_Xmm;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, operand), destination.Flags);
    }

    public void EmitMaskedBinaryOp(RegisterOperand destination, EmitContext memory)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedBinaryOp_Vex_Ymm : OpCode.MaskedBinaryOp_Evex_Ymm;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, operand), destination.Flags);
    }

    /// <summary>
    /// The _Zmm memory form always uses the Evex opcode and combines destination and memory flags.
    /// </summary>
    public void EmitMaskedBinaryOp(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.MaskedBinaryOp_Evex_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// EmitMaskedBinaryOpAlt follows the same width mapping as EmitBinaryOp (Vector→Xmm,
    /// Register→Ymm, Constant→Zmm), with a Vex/Evex choice for the two narrower widths.
    /// </summary>
    public void EmitMaskedBinaryOpAlt(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedBinaryOpAlt_Vex_Xmm : OpCode.MaskedBinaryOpAlt_Evex_Xmm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitMaskedBinaryOpAlt(RegisterOperand destination, RegisterOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedBinaryOpAlt_Vex_Ymm : OpCode.MaskedBinaryOpAlt_Evex_Ymm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitMaskedBinaryOpAlt(ConstantOperand destination, ConstantOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.MaskedBinaryOpAlt_Evex_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// When the memory source may be a broadcast, the Evex/Vex decision has to look at the operand
    /// as well as at the preference.
    /// </summary>
    public void EmitMaskedBinaryOpAlt(VectorOperand destination, EmitContext memory)
    {
        OpCode opCode;
        // Embedded broadcast can be encoded only with EVEX under the x86 encoding rules. A
        // broadcast therefore forces the Evex opcode even when PreferVex returns true. Only a
        // plain memory operand honours the preference.
        if (memory.IsBroadcast()) { opCode = OpCode.MaskedBinaryOpAlt_Evex_Xmm; }
        else { opCode = PreferVex() ? OpCode.MaskedBinaryOpAlt_Vex_Xmm : OpCode.MaskedBinaryOpAlt_Evex_Xmm; }
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitMaskedBinaryOpAlt(RegisterOperand destination, EmitContext memory)
    {
        OpCode opCode;
        // Same rule at Ymm width: broadcast → MaskedBinaryOpAlt_Evex_Ymm. Otherwise, PreferVex
        // true → _Vex_Ymm and false → _Evex_Ymm.
        if (memory.IsBroadcast()) { opCode = OpCode.MaskedBinaryOpAlt_Evex_Ymm; }
        else { opCode = PreferVex() ? OpCode.MaskedBinaryOpAlt_Vex_Ymm : OpCode.MaskedBinaryOpAlt_Evex_Ymm; }
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// No broadcast check is needed at Zmm width, because the only opcode here is already Evex.
    /// </summary>
    public void EmitMaskedBinaryOpAlt(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.MaskedBinaryOpAlt_Evex_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// EmitMaskedPairOp mirrors EmitMaskedBinaryOp. Register forms ask only PreferVex, and the Zmm
    /// form is Evex-only.
    /// </summary>
    public void EmitMaskedPairOp(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedPairOp_Vex_Xmm : OpCode.MaskedPairOp_Evex_Xmm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitMaskedPairOp(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MaskedPairOp_Vex_Ymm : OpCode.MaskedPairOp_Evex_Ymm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitMaskedPairOp(ConstantOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.MaskedPairOp_Evex_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// Like EmitMaskedBinaryOpAlt, the memory forms send a broadcast to the Evex opcode before
    /// PreferVex is consulted.
    /// </summary>
    public void EmitMaskedPairOp(VectorOperand destination, EmitContext memory)
    {
        OpCode opCode;
        if (memory.IsBroadcast()) { opCode = OpCode.MaskedPairOp_Evex_Xmm; }
        else { opCode = PreferVex() ? OpCode.MaskedPairOp_Vex_Xmm : OpCode.MaskedPairOp_Evex_Xmm; }
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitMaskedPairOp(RegisterOperand destination, EmitContext memory)
    {
        OpCode opCode;
        // Trace for the Ymm form: broadcast memory with PreferVex true still yields
        // MaskedPairOp_Evex_Ymm, while plain memory with PreferVex true yields
        // MaskedPairOp_Vex_Ymm.
        if (memory.IsBroadcast()) { opCode = OpCode.MaskedPairOp_Evex_Ymm; }
        else { opCode = PreferVex() ? OpCode.MaskedPairOp_Vex_Ymm : OpCode.MaskedPairOp_Evex_Ymm; }
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitMaskedPairOp(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.MaskedPairOp_Evex_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The sbyte overloads pass the immediate as int, so its sign is kept. For example, -1 becomes
    /// int -1, whose low eight bits are the same as those of byte 255.
    /// </summary>
    public void EmitImmediateOp(VectorOperand destination, VectorOperand source, sbyte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Xmm : OpCode.ImmediateOp_Evex_Xmm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source, (int)immediate), destination.Flags);
    }

    /// <summary>
    /// Here memory is the first, destination, operand, so only memory.Flags is passed. The vector
    /// source's flags are not included.
    /// </summary>
    public void EmitImmediateOp(EmitContext memory, VectorOperand source, sbyte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Xmm : OpCode.ImmediateOp_Evex_Xmm;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, operand, (Register2)source, (int)immediate), memory.Flags);
    }

    /// <summary>
    /// A RegisterOperand source selects the _Ymm opcode even though the destination is a
    /// VectorOperand. Width follows the source in the ImmediateOp overloads.
    /// </summary>
    public void EmitImmediateOp(VectorOperand destination, RegisterOperand source, sbyte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Ymm : OpCode.ImmediateOp_Evex_Ymm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source, (int)immediate), destination.Flags);
    }

    public void EmitImmediateOp(EmitContext memory, RegisterOperand source, sbyte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Ymm : OpCode.ImmediateOp_Evex_Ymm;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, operand, (Register2)source, (int)immediate), memory.Flags);
    }

    /// <summary>
    /// A ConstantOperand source selects the Evex-only _Zmm opcode, and the flags of destination and
    /// source are combined.
    /// </summary>
    public void EmitImmediateOp(RegisterOperand destination, ConstantOperand source, sbyte immediate)
    {
        AddInstruction(CodeWriter.Create(OpCode.ImmediateOp_Evex_Zmm, (Register2)destination, (Register2)source, (int)immediate), destination.Flags | source.Flags);
    }

    /// <summary>
    /// The memory-destination _Zmm form combines memory and source flags, unlike the narrower
    /// memory-destination forms, which pass memory.Flags alone.
    /// </summary>
    public void EmitImmediateOp(EmitContext memory, ConstantOperand source, sbyte immediate)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ImmediateOp_Evex_Zmm, operand, (Register2)source, (int)immediate), memory.Flags | source.Flags);
    }

    /// <summary>
    /// The byte overloads mirror the sbyte set but widen through uint, so no sign extension occurs.
    /// For example, 200 stays 200u rather than becoming -56.
    /// </summary>
    public void EmitImmediateOp(VectorOperand destination, VectorOperand source, byte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Xmm : OpCode.ImmediateOp_Evex_Xmm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source, (uint)immediate), destination.Flags);
    }

    /// <summary>
    /// The memory operand is again the destination, and the immediate is passed zero-extended.
    /// </summary>
    public void EmitImmediateOp(EmitContext memory, VectorOperand source, byte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Xmm : OpCode.ImmediateOp_Evex_Xmm;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, operand, (Register2)source, (uint)immediate), memory.Flags);
    }

    public void EmitImmediateOp(VectorOperand destination, RegisterOperand source, byte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Ymm : OpCode.ImmediateOp_Evex_Ymm;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source, (uint)immediate), destination.Flags);
    }

    /// <summary>
    /// PreferVex still decides between Vex and Evex when a memory destination is paired with a
    /// RegisterOperand source.
    /// </summary>
    public void EmitImmediateOp(EmitContext memory, RegisterOperand source, byte immediate)
    {
        OpCode opCode = PreferVex() ? OpCode.ImmediateOp_Vex_Ymm : OpCode.ImmediateOp_Evex_Ymm;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, operand, (Register2)source, (uint)immediate), memory.Flags);
    }

    public void EmitImmediateOp(RegisterOperand destination, ConstantOperand source, byte immediate)
    {
        AddInstruction(CodeWriter.Create(OpCode.ImmediateOp_Evex_Zmm, (Register2)destination, (Register2)source, (uint)immediate), destination.Flags | source.Flags);
    }

    /// <summary>
    /// The Zmm memory-destination form with an unsigned immediate always uses the Evex opcode.
    /// </summary>
    public void EmitImmediateOp(EmitContext memory, ConstantOperand source, byte immediate)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ImmediateOp_Evex_Zmm, operand, (Register2)source, (uint)immediate), memory.Flags | source.Flags);
    }

    /// <summary>
    /// EmitScalarOp takes its width from the destination type, like EmitBinaryOp. Its register
    /// overloads pair Vector/Vector, Register/Vector and Constant/Register.
    /// </summary>
    public void EmitScalarOp(VectorOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.ScalarOp_Xmm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitScalarOp(RegisterOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.ScalarOp_Ymm, (Register2)destination, (Register2)source), destination.Flags);
    }

    /// <summary>
    /// Only this _Zmm register form combines source flags with destination flags.
    /// </summary>
    public void EmitScalarOp(ConstantOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.ScalarOp_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// The memory forms need no size or broadcast check, because the opcode depends only on the
    /// destination type.
    /// </summary>
    public void EmitScalarOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ScalarOp_Xmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitScalarOp(RegisterOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ScalarOp_Ymm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitScalarOp(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ScalarOp_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// EmitPackedOp uses the same destination-driven width mapping, with each register overload
    /// taking a source of the same operand type.
    /// </summary>
    public void EmitPackedOp(VectorOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.PackedOp_Xmm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitPackedOp(RegisterOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.PackedOp_Ymm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitPackedOp(ConstantOperand destination, ConstantOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.PackedOp_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// The memory overloads combine destination and memory flags. The memory Kind is not inspected.
    /// </summary>
    public void EmitPackedOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.PackedOp_Xmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitPackedOp(RegisterOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.PackedOp_Ymm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitPackedOp(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.PackedOp_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// EmitShuffleOp follows the mixed source pairing used by EmitScalarOp: Vector/Vector,
    /// Register/Vector, Constant/Register.
    /// </summary>
    public void EmitShuffleOp(VectorOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.ShuffleOp_Xmm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitShuffleOp(RegisterOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.ShuffleOp_Ymm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitShuffleOp(ConstantOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.ShuffleOp_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// Shuffle memory forms pick the width from the destination, not from the memory operand.
    /// </summary>
    public void EmitShuffleOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ShuffleOp_Xmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitShuffleOp(RegisterOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ShuffleOp_Ymm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitShuffleOp(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.ShuffleOp_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// EmitFusedOp pairs same-type operands, as EmitPackedOp does, with one fixed opcode per width
    /// and no Vex/Evex choice.
    /// </summary>
    public void EmitFusedOp(VectorOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.FusedOp_Xmm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitFusedOp(RegisterOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.FusedOp_Ymm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitFusedOp(ConstantOperand destination, ConstantOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.FusedOp_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// Fused memory forms always combine destination and memory flags.
    /// </summary>
    public void EmitFusedOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.FusedOp_Xmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitFusedOp(RegisterOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.FusedOp_Ymm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    public void EmitFusedOp(ConstantOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.FusedOp_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// In the register forms of EmitConvertOp, the source type picks the Vcvtqq2ps width
    /// (Vector→Xmm, Register→Ymm, Constant→Zmm). The destination is one operand type narrower than
    /// the source in the wider forms.
    /// </summary>
    public void EmitConvertOp(VectorOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.Vcvtqq2ps_Xmm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitConvertOp(VectorOperand destination, RegisterOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.Vcvtqq2ps_Ymm, (Register2)destination, (Register2)source), destination.Flags);
    }

    public void EmitConvertOp(RegisterOperand destination, ConstantOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.Vcvtqq2ps_Zmm, (Register2)destination, (Register2)source), destination.Flags | source.Flags);
    }

    /// <summary>
    /// For a VectorOperand destination with memory, the memory size chooses the form. Ymmword or
    /// broadcast gives _Ymm, Xmmword gives _Xmm, and anything else throws before any instruction is
    /// appended.
    /// </summary>
    public void EmitConvertOp(VectorOperand destination, EmitContext memory)
    {
        OpCode opCode;
        // Broadcast wins over Kind. For example, a broadcast memory operand whose Kind is Xmmword
        // still selects Vcvtqq2ps_Ymm.
        if (memory.IsBroadcast()) { opCode = OpCode.Vcvtqq2ps_Ymm; }
        else if (memory.Kind == OperandKind2.Ymmword) { opCode = OpCode.Vcvtqq2ps_Ymm; }
        else if (memory.Kind == OperandKind2.Xmmword) { opCode = OpCode.Vcvtqq2ps_Xmm; }
        else { throw NoOpCodeFound(BinaryOperator.Vcvtqq2ps, new object[] { destination, memory }); }
        Register2 register = (Register2)destination;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, register, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The RegisterOperand destination always takes the _Zmm form with no check on memory size.
    /// </summary>
    public void EmitConvertOp(RegisterOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.Vcvtqq2ps_Zmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// This method is pinned to Vcvtqq2ps_Xmm regardless of the memory operand's Kind or broadcast
    /// state.
    /// </summary>
    public void EmitMaskedUnaryOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.Vcvtqq2ps_Xmm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// This method is pinned to Vcvtqq2ps_Ymm and likewise does not inspect the memory operand.
    /// </summary>
    public void EmitUnaryOp(VectorOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.Vcvtqq2ps_Ymm, (Register2)destination, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// In EmitMovOp, the destination type picks the width: ImmediateOperand gives _R32 and
    /// KeyBinding2 gives _R64. PreferVex chooses between the Vex and Evex opcode.
    /// </summary>
    public void EmitMovOp(ImmediateOperand destination, VectorOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MovOp_Vex_R32 : OpCode.MovOp_Evex_R32;
        // The flags come from the vector source, not from the destination.
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), source.Flags);
    }

    public void EmitMovOp(KeyBinding2 destination, VectorOperand source)
    {
        OpCode opCode = PreferVex() ? OpCode.MovOp_Vex_R64 : OpCode.MovOp_Evex_R64;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source), source.Flags);
    }

    /// <summary>
    /// In the memory forms, the opcode width still comes from the destination type, and only
    /// memory.Flags is passed.
    /// </summary>
    public void EmitMovOp(ImmediateOperand destination, EmitContext memory)
    {
        OpCode opCode = PreferVex() ? OpCode.MovOp_Vex_R32 : OpCode.MovOp_Evex_R32;
        Register2 register = (Register2)destination;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, register, operand), memory.Flags);
    }

    public void EmitMovOp(KeyBinding2 destination, EmitContext memory)
    {
        OpCode opCode = PreferVex() ? OpCode.MovOp_Vex_R64 : OpCode.MovOp_Evex_R64;
        Register2 register = (Register2)destination;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, register, operand), memory.Flags);
    }

    /// <summary>
    /// EmitTernaryOp has a single width and lets PreferVex choose between TernaryOp_Vex and
    /// TernaryOp_Evex. The three registers are passed in destination, source1, source2 order.
    /// </summary>
    public void EmitTernaryOp(VectorOperand destination, VectorOperand source1, VectorOperand source2)
    {
        OpCode opCode = PreferVex() ? OpCode.TernaryOp_Vex : OpCode.TernaryOp_Evex;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source1, (Register2)source2), destination.Flags | source2.Flags);
    }

    /// <summary>
    /// In the memory form, the memory operand takes the third position, after the two converted
    /// registers.
    /// </summary>
    public void EmitTernaryOp(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode opCode = PreferVex() ? OpCode.TernaryOp_Vex : OpCode.TernaryOp_Evex;
        Register2 first = (Register2)destination;
        Register2 second = (Register2)source;
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(opCode, first, second, operand), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// EmitMoveScalarOp uses the same ImmediateOperand→_R32, KeyBinding2→_R64 mapping as EmitMovOp,
    /// but with fixed opcodes and no PreferVex choice.
    /// </summary>
    public void EmitMoveScalarOp(ImmediateOperand destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.MoveScalarOp_R32, (Register2)destination, (Register2)source), source.Flags);
    }

    public void EmitMoveScalarOp(KeyBinding2 destination, VectorOperand source)
    {
        AddInstruction(CodeWriter.Create(OpCode.MoveScalarOp_R64, (Register2)destination, (Register2)source), source.Flags);
    }

    /// <summary>
    /// The memory forms pass memory.Flags alone, and the destination type sets the width.
    /// </summary>
    public void EmitMoveScalarOp(ImmediateOperand destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.MoveScalarOp_R32, (Register2)destination, operand), memory.Flags);
    }

    public void EmitMoveScalarOp(KeyBinding2 destination, EmitContext memory)
    {
        OperandSpec operand = memory.ToOperand(GetBitness());
        AddInstruction(CodeWriter.Create(OpCode.MoveScalarOp_R64, (Register2)destination, operand), memory.Flags);
    }

    /// <summary>
    /// In EmitConvertWithBroadcast, the type of the third operand picks the Vcvtsi2sd width:
    /// ImmediateOperand gives _R32 and KeyBinding2 gives _R64. PreferVex picks Vex or Evex.
    /// </summary>
    public void EmitConvertWithBroadcast(VectorOperand destination, VectorOperand source1, ImmediateOperand source2)
    {
        OpCode opCode = PreferVex() ? OpCode.Vcvtsi2sd_Vex_R32 : OpCode.Vcvtsi2sd_Evex_R32;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source1, (Register2)source2), source2.Flags);
    }

    public void EmitConvertWithBroadcast(VectorOperand destination, VectorOperand source1, KeyBinding2 source2)
    {
        OpCode opCode = PreferVex() ? OpCode.Vcvtsi2sd_Vex_R64 : OpCode.Vcvtsi2sd_Evex_R64;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source1, (Register2)source2), source2.Modifiers);
    }

    /// <summary>
    /// With a memory third operand there is no register to carry a width, so memory.Kind decides it
    /// instead.
    /// </summary>
    public void EmitConvertWithBroadcast(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode opCode;
        // Qword selects the _R64 opcodes and Dword the _R32 opcodes. For example, a Word operand
        // matches neither and throws NoOpCodeFound with all three operands, before anything is
        // appended.
        if (memory.Kind == OperandKind2.Qword) { opCode = PreferVex() ? OpCode.Vcvtsi2sd_Vex_R64 : OpCode.Vcvtsi2sd_Evex_R64; }
        else if (memory.Kind == OperandKind2.Dword) { opCode = PreferVex() ? OpCode.Vcvtsi2sd_Vex_R32 : OpCode.Vcvtsi2sd_Evex_R32; }
        else { throw NoOpCodeFound(BinaryOperator.Vcvtsi2sd, new object[] { destination, source, memory }); }
        Register2 first = (Register2)destination;
        Register2 second = (Register2)source;
        OperandSpec operand = memory.ToOperand(GetBitness());
        // Only memory.Flags is attached to the appended instruction.
        AddInstruction(CodeWriter.Create(opCode, first, second, operand), memory.Flags);
    }

    /// <summary>
    /// EmitConvertWithRounding follows the same third-operand width rule as
    /// EmitConvertWithBroadcast (ImmediateOperand → _R32, KeyBinding2 → _R64), with a Vex/Evex
    /// choice via PreferVex.
    /// </summary>
    public void EmitConvertWithRounding(VectorOperand destination, VectorOperand source1, ImmediateOperand source2)
    {
        OpCode opCode = PreferVex() ? OpCode.ConvertWithRounding_Vex_R32 : OpCode.ConvertWithRounding_Evex_R32;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source1, (Register2)source2), source2.Flags);
    }

    public void EmitConvertWithRounding(VectorOperand destination, VectorOperand source1, KeyBinding2 source2)
    {
        OpCode opCode = PreferVex() ? OpCode.ConvertWithRounding_Vex_R64 : OpCode.ConvertWithRounding_Evex_R64;
        AddInstruction(CodeWriter.Create(opCode, (Register2)destination, (Register2)source1, (Register2)source2), source2.Modifiers);
    }
}
