public sealed partial class InstructionEmitter2
{
    #region Convert

    /// <summary>
    /// Convert is offered only with a memory operand; the destination, the source and the memory
    /// operand's spec go to CodeWriter.Create, and the instruction is queued with the destination's
    /// flags alone.
    /// </summary>
    public void EmitConvert(ImmediateOperand2 destination, VectorOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.ConvertVector, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    /// <summary>
    /// The only difference from the vector overload is the register opcode. The memory spec is
    /// built from the bitness that GetBitness reports at the moment of this call.
    /// </summary>
    public void EmitConvert(ImmediateOperand2 destination, RegisterOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.ConvertRegister, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    /// <summary>
    /// The constant source picks OpCode.ConvertConstant. As with the other Convert forms,
    /// memory.Flags are not merged into the flags passed to AddInstruction.
    /// </summary>
    public void EmitConvert(ImmediateOperand2 destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.ConvertConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    #endregion

    #region Add

    /// <summary>
    /// For the three-operand Add forms, the opcode is fixed by the operand kind: vector, register
    /// or constant. No compact or extended choice is made for Add, so PreferCompactEncoding has no
    /// effect here.
    /// </summary>
    public void EmitAdd(ImmediateOperand2 destination, VectorOperand source, VectorOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.AddVector, destination, source, operand), destination.Flags);

    /// <summary>
    /// Same shape as the vector overload, with register operands mapped to OpCode.AddRegister. All
    /// three operands are passed to CodeWriter.Create in destination, source, operand order.
    /// </summary>
    public void EmitAdd(ImmediateOperand2 destination, RegisterOperand source, RegisterOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.AddRegister, destination, source, operand), destination.Flags);

    /// <summary>
    /// Constant operands use OpCode.AddConstant. Only the destination's flags travel with the
    /// queued instruction.
    /// </summary>
    public void EmitAdd(ImmediateOperand2 destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.AddConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The memory forms reuse the same opcode as the matching all-operand forms. The memory operand
    /// is first turned into an operand spec for the current bitness, and that spec takes the third
    /// operand slot.
    /// </summary>
    public void EmitAdd(ImmediateOperand2 destination, VectorOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.AddVector, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    /// <summary>
    /// The register source with a memory operand still uses OpCode.AddRegister. The queued flags
    /// are destination.Flags only; memory.Flags are not combined in the Add family.
    /// </summary>
    public void EmitAdd(ImmediateOperand2 destination, RegisterOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.AddRegister, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    /// <summary>
    /// The constant-source memory form mirrors the two above, with OpCode.AddConstant.
    /// </summary>
    public void EmitAdd(ImmediateOperand2 destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.AddConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    #endregion

    #region Or

    /// <summary>
    /// The Or opcodes follow the Add pattern: one opcode per operand kind and no encoding
    /// preference. In the three-operand forms only the destination supplies flags.
    /// </summary>
    public void EmitOr(ImmediateOperand2 destination, VectorOperand source, VectorOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.OrVector, destination, source, operand), destination.Flags);

    public void EmitOr(ImmediateOperand2 destination, RegisterOperand source, RegisterOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.OrRegister, destination, source, operand), destination.Flags);

    public void EmitOr(ImmediateOperand2 destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.OrConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// Unlike Add, the Or memory forms OR the destination's flags with the memory operand's flags.
    /// A flag set on either one is therefore carried by the queued instruction.
    /// </summary>
    public void EmitOr(ImmediateOperand2 destination, VectorOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.OrVector, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    /// <summary>
    /// The register-source memory form combines the flags the same way, so anything memory.Flags
    /// sets reaches AddInstruction alongside the destination's flags.
    /// </summary>
    public void EmitOr(ImmediateOperand2 destination, RegisterOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.OrRegister, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    /// <summary>
    /// The constant-source memory form also merges memory.Flags into the queued flags.
    /// </summary>
    public void EmitOr(ImmediateOperand2 destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.OrConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    #endregion

    #region And

    /// <summary>
    /// And mirrors Or exactly: fixed opcodes per operand kind, and destination flags only for the
    /// three-operand forms.
    /// </summary>
    public void EmitAnd(ImmediateOperand2 destination, VectorOperand source, VectorOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.AndVector, destination, source, operand), destination.Flags);

    public void EmitAnd(ImmediateOperand2 destination, RegisterOperand source, RegisterOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.AndRegister, destination, source, operand), destination.Flags);

    public void EmitAnd(ImmediateOperand2 destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.AndConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The And memory forms combine destination.Flags with memory.Flags, as Or does. This differs
    /// from Add, Xor, Divide, Remainder and CompareEqual, which pass only the destination's flags.
    /// </summary>
    public void EmitAnd(ImmediateOperand2 destination, VectorOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.AndVector, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    public void EmitAnd(ImmediateOperand2 destination, RegisterOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.AndRegister, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    public void EmitAnd(ImmediateOperand2 destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.AndConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    #endregion

    #region Xor

    /// <summary>
    /// Xor uses the same fixed-opcode shape as Or and And for its three-operand forms.
    /// </summary>
    public void EmitXor(ImmediateOperand2 destination, VectorOperand source, VectorOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.XorVector, destination, source, operand), destination.Flags);

    public void EmitXor(ImmediateOperand2 destination, RegisterOperand source, RegisterOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.XorRegister, destination, source, operand), destination.Flags);

    public void EmitXor(ImmediateOperand2 destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.XorConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The Xor memory forms pass destination.Flags alone, so any flags carried by the memory
    /// operand are not included in what AddInstruction receives. This holds for all three of them.
    /// </summary>
    public void EmitXor(ImmediateOperand2 destination, VectorOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.XorVector, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    public void EmitXor(ImmediateOperand2 destination, RegisterOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.XorRegister, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    public void EmitXor(ImmediateOperand2 destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.XorConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    #endregion

    #region Shift Left

    /// <summary>
    /// The vector shift-left takes VectorOperand for all three slots, so the destination's own
    /// Flags are what get queued. The name ends in 3, while the register and constant shifts end in
    /// 2.
    /// </summary>
    public void EmitShiftLeft3(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        // PreferCompactEncoding is read fresh on each call. If it returns true, the Compact opcode
        // is chosen; otherwise the Extended one is. The choice is fixed into the instruction when
        // it is queued.
        OpCode code = PreferCompactEncoding() ? OpCode.ShiftLeftVectorCompact : OpCode.ShiftLeftVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// Register shifts choose between the register Compact and Extended opcodes, using the same
    /// preference test as the vector form.
    /// </summary>
    public void EmitShiftLeft2(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.ShiftLeftRegisterCompact : OpCode.ShiftLeftRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// Constant shifts have a single opcode, so no preference check is made before queuing.
    /// </summary>
    public void EmitShiftLeft2(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.ShiftLeftConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// In the vector memory form, the compact choice does not depend on the memory operand. Unlike
    /// ShiftRight, this form makes no broadcast test.
    /// </summary>
    public void EmitShiftLeft3(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        // If the preference is true, the Compact opcode is chosen even when the memory operand is
        // a broadcast. The flags queued are the destination's only.
        OpCode code = PreferCompactEncoding() ? OpCode.ShiftLeftVectorCompact : OpCode.ShiftLeftVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    /// <summary>
    /// The register memory form behaves the same way as the vector memory form: a preference-based
    /// opcode, destination flags only, and no broadcast test.
    /// </summary>
    public void EmitShiftLeft2(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.ShiftLeftRegisterCompact : OpCode.ShiftLeftRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    /// <summary>
    /// The constant memory form uses one fixed opcode. It neither checks the preference nor merges
    /// memory.Flags.
    /// </summary>
    public void EmitShiftLeft2(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.ShiftLeftConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    #endregion

    #region Shift Right

    /// <summary>
    /// The three-operand shift-right forms choose their opcode only by preference, just as
    /// ShiftLeft does.
    /// </summary>
    public void EmitShiftRight3(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.ShiftRightVectorCompact : OpCode.ShiftRightVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitShiftRight2(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.ShiftRightRegisterCompact : OpCode.ShiftRightRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// The constant shift-right has a single opcode, so no encoding choice is made.
    /// </summary>
    public void EmitShiftRight2(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.ShiftRightConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The memory forms of shift-right add a broadcast rule on top of the usual preference. They
    /// also merge memory.Flags into the queued flags.
    /// </summary>
    public void EmitShiftRight3(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode code;
        // The broadcast test runs before the preference test. For example, with a broadcast memory
        // operand and PreferCompactEncoding true, the result is still ShiftRightVectorExtended.
        if (memory.IsBroadcast())
        {
            // On the broadcast path, PreferCompactEncoding is never called.
            code = OpCode.ShiftRightVectorExtended;
        }
        else
        {
            // For a non-broadcast memory operand the rule is the usual one: a true preference
            // gives ShiftRightVectorCompact, and a false one gives ShiftRightVectorExtended.
            code = PreferCompactEncoding() ? OpCode.ShiftRightVectorCompact : OpCode.ShiftRightVectorExtended;
        }
        // The operand spec is built after the opcode is chosen. The flags passed are the bitwise
        // OR of the destination's and the memory operand's flags.
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The register variant follows the same two-step choice: a broadcast forces the Extended
    /// opcode, and otherwise the preference decides.
    /// </summary>
    public void EmitShiftRight2(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code;
        // A broadcast memory operand selects ShiftRightRegisterExtended whatever the preference
        // says.
        if (memory.IsBroadcast())
        {
            code = OpCode.ShiftRightRegisterExtended;
        }
        else
        {
            code = PreferCompactEncoding() ? OpCode.ShiftRightRegisterCompact : OpCode.ShiftRightRegisterExtended;
        }
        // The destination's and memory's flags are merged here, as in the vector form.
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The constant memory form has one opcode and makes no broadcast test, but it does merge
    /// memory.Flags, unlike the constant memory form of ShiftLeft.
    /// </summary>
    public void EmitShiftRight2(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.ShiftRightConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    #endregion

    #region Multiply

    /// <summary>
    /// Multiply's three-operand forms choose between Compact and Extended purely by
    /// PreferCompactEncoding.
    /// </summary>
    public void EmitMultiply(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.MultiplyVectorCompact : OpCode.MultiplyVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitMultiply(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.MultiplyRegisterCompact : OpCode.MultiplyRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// Constant multiply uses one fixed opcode with no preference check.
    /// </summary>
    public void EmitMultiply(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.MultiplyConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The Multiply memory forms use the same broadcast-then-preference order as ShiftRight and
    /// merge memory.Flags.
    /// </summary>
    public void EmitMultiply(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode code;
        // A broadcast memory operand gives MultiplyVectorExtended. Only a non-broadcast operand
        // lets the preference choose Compact.
        if (memory.IsBroadcast())
        {
            code = OpCode.MultiplyVectorExtended;
        }
        else
        {
            code = PreferCompactEncoding() ? OpCode.MultiplyVectorCompact : OpCode.MultiplyVectorExtended;
        }
        // The queued flags are destination.Flags | memory.Flags, so a flag from either operand is
        // kept.
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The register memory multiply repeats the same rule: a broadcast forces Extended, and
    /// otherwise the preference decides.
    /// </summary>
    public void EmitMultiply(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code;
        if (memory.IsBroadcast())
        {
            code = OpCode.MultiplyRegisterExtended;
        }
        else
        {
            code = PreferCompactEncoding() ? OpCode.MultiplyRegisterCompact : OpCode.MultiplyRegisterExtended;
        }
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The constant memory multiply makes no broadcast or preference test, but it still merges
    /// memory.Flags.
    /// </summary>
    public void EmitMultiply(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.MultiplyConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    #endregion

    #region Divide

    /// <summary>
    /// Divide's three-operand forms choose their opcode by preference only.
    /// </summary>
    public void EmitDivide(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.DivideVectorCompact : OpCode.DivideVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitDivide(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.DivideRegisterCompact : OpCode.DivideRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// Constant divide has a single opcode.
    /// </summary>
    public void EmitDivide(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.DivideConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The Divide memory forms make no broadcast test. A broadcast operand with a true preference
    /// still gets DivideVectorCompact, and only destination.Flags are queued.
    /// </summary>
    public void EmitDivide(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.DivideVectorCompact : OpCode.DivideVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    public void EmitDivide(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.DivideRegisterCompact : OpCode.DivideRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    /// <summary>
    /// The constant memory divide uses a fixed opcode and destination flags only.
    /// </summary>
    public void EmitDivide(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.DivideConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    #endregion

    #region Remainder

    /// <summary>
    /// Remainder follows Divide's pattern in full: preference-only choice and destination flags
    /// only, with a 2 suffix on every overload, vector forms included.
    /// </summary>
    public void EmitRemainder2(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.RemainderVectorCompact : OpCode.RemainderVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitRemainder2(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.RemainderRegisterCompact : OpCode.RemainderRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// Constant remainder uses one opcode with no preference check.
    /// </summary>
    public void EmitRemainder2(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.RemainderConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The Remainder memory forms make no broadcast check and do not merge memory.Flags.
    /// </summary>
    public void EmitRemainder2(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.RemainderVectorCompact : OpCode.RemainderVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    public void EmitRemainder2(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.RemainderRegisterCompact : OpCode.RemainderRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    /// <summary>
    /// The constant memory remainder uses a fixed opcode and destination flags.
    /// </summary>
    public void EmitRemainder2(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.RemainderConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    #endregion

    #region Subtract

    /// <summary>
    /// Subtract's three-operand forms choose by preference alone, like Multiply.
    /// </summary>
    public void EmitSubtract(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.SubtractVectorCompact : OpCode.SubtractVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitSubtract(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.SubtractRegisterCompact : OpCode.SubtractRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// Constant subtract has a single opcode.
    /// </summary>
    public void EmitSubtract(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.SubtractConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The Subtract memory forms match Multiply: a broadcast test first, then the preference, and
    /// memory.Flags merged into the queued flags.
    /// </summary>
    public void EmitSubtract(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode code;
        // When IsBroadcast is true, the Extended opcode is chosen and PreferCompactEncoding is not
        // consulted.
        if (memory.IsBroadcast())
        {
            code = OpCode.SubtractVectorExtended;
        }
        else
        {
            code = PreferCompactEncoding() ? OpCode.SubtractVectorCompact : OpCode.SubtractVectorExtended;
        }
        // The merged flags carry any bits set on the memory operand through to AddInstruction.
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The register memory subtract uses the same broadcast-first choice and merged flags.
    /// </summary>
    public void EmitSubtract(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code;
        if (memory.IsBroadcast())
        {
            code = OpCode.SubtractRegisterExtended;
        }
        else
        {
            code = PreferCompactEncoding() ? OpCode.SubtractRegisterCompact : OpCode.SubtractRegisterExtended;
        }
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The constant memory subtract uses a fixed opcode but still merges memory.Flags.
    /// </summary>
    public void EmitSubtract(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.SubtractConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    #endregion

    #region Compare Less

    /// <summary>
    /// CompareLess's three-operand forms choose Compact or Extended by preference alone.
    /// </summary>
    public void EmitCompareLess(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.CompareLessVectorCompact : OpCode.CompareLessVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitCompareLess(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.CompareLessRegisterCompact : OpCode.CompareLessRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    /// <summary>
    /// Constant compare-less has a single opcode.
    /// </summary>
    public void EmitCompareLess(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.CompareLessConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// The CompareLess memory forms apply the broadcast rule and merge memory.Flags, like Subtract.
    /// </summary>
    public void EmitCompareLess(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode code;
        // With a broadcast operand, the result is CompareLessVectorExtended; without one, a true
        // preference gives CompareLessVectorCompact.
        if (memory.IsBroadcast())
        {
            code = OpCode.CompareLessVectorExtended;
        }
        else
        {
            code = PreferCompactEncoding() ? OpCode.CompareLessVectorCompact : OpCode.CompareLessVectorExtended;
        }
        // The queued flags combine the destination's and memory's flags.
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The register memory compare-less uses the same broadcast-first choice.
    /// </summary>
    public void EmitCompareLess(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code;
        if (memory.IsBroadcast())
        {
            code = OpCode.CompareLessRegisterExtended;
        }
        else
        {
            code = PreferCompactEncoding() ? OpCode.CompareLessRegisterCompact : OpCode.CompareLessRegisterExtended;
        }
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);
    }

    /// <summary>
    /// The constant memory compare-less has no encoding choice but merges memory.Flags.
    /// </summary>
    public void EmitCompareLess(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.CompareLessConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags | memory.Flags);

    #endregion

    #region Compare Equal

    /// <summary>
    /// CompareEqual's three-operand forms choose by preference, the same as CompareLess.
    /// </summary>
    public void EmitCompareEqual(VectorOperand destination, VectorOperand source, VectorOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.CompareEqualVectorCompact : OpCode.CompareEqualVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitCompareEqual(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.CompareEqualRegisterCompact : OpCode.CompareEqualRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, operand), destination.Flags);
    }

    public void EmitCompareEqual(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.CompareEqualConstant, destination, source, operand), destination.Flags);

    /// <summary>
    /// Unlike CompareLess, the CompareEqual memory forms make no broadcast test and queue only
    /// destination.Flags. A broadcast operand with a true preference therefore gets the Compact
    /// opcode.
    /// </summary>
    public void EmitCompareEqual(VectorOperand destination, VectorOperand source, EmitContext memory)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.CompareEqualVectorCompact : OpCode.CompareEqualVectorExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    public void EmitCompareEqual(RegisterOperand destination, RegisterOperand source, EmitContext memory)
    {
        OpCode code = PreferCompactEncoding() ? OpCode.CompareEqualRegisterCompact : OpCode.CompareEqualRegisterExtended;
        AddInstruction(CodeWriter.Create(code, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);
    }

    /// <summary>
    /// The constant memory compare-equal uses a fixed opcode and destination flags.
    /// </summary>
    public void EmitCompareEqual(ConstantOperand destination, ConstantOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.CompareEqualConstant, destination, source, memory.ToOperandSpec(GetBitness())), destination.Flags);

    #endregion

    #region Discard

    /// <summary>
    /// Discard calls the AddInstruction overload that takes no flags, so neither the destination's
    /// nor any memory flags are passed. There is no constant form.
    /// </summary>
    public void EmitDiscard(VectorOperand destination, VectorOperand source, VectorOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.DiscardVector, destination, source, operand));

    public void EmitDiscard(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.DiscardRegister, destination, source, operand));

    /// <summary>
    /// The memory Discard forms still build the operand spec from the current bitness. They use the
    /// same vector or register opcode as the register-only forms.
    /// </summary>
    public void EmitDiscard(VectorOperand destination, VectorOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.DiscardVector, destination, source, memory.ToOperandSpec(GetBitness())));

    public void EmitDiscard(RegisterOperand destination, RegisterOperand source, EmitContext memory)
        => AddInstruction(CodeWriter.Create(OpCode.DiscardRegister, destination, source, memory.ToOperandSpec(GetBitness())));

    #endregion

    #region Not

    /// <summary>
    /// Not is offered only with three plain operands: vector, register or constant. It has no
    /// memory-operand overloads, and each form queues the destination's flags.
    /// </summary>
    public void EmitNot(VectorOperand destination, VectorOperand source, VectorOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.NotVector, destination, source, operand), destination.Flags);

    public void EmitNot(RegisterOperand destination, RegisterOperand source, RegisterOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.NotRegister, destination, source, operand), destination.Flags);

    /// <summary>
    /// Constant Not uses OpCode.NotConstant with no preference check.
    /// </summary>
    public void EmitNot(ConstantOperand destination, ConstantOperand source, ConstantOperand operand)
        => AddInstruction(CodeWriter.Create(OpCode.NotConstant, destination, source, operand), destination.Flags);

    #endregion
}
