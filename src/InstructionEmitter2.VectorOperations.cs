public sealed partial class InstructionEmitter2
{
	/// <summary>
	/// Emits OpCode.Predicated with the destination as the register operand and the context as the
	/// second operand. The explicit conversion to Register2 and the call to ToOperandSpec with the
	/// current GetBitness() result are the same two steps that every context overload below
	/// repeats. Only the writer is handed to AddInstruction, so no operand or context flags are
	/// attached.
	/// </summary>
	public void EmitPredicated(VectorOperand destination, EmitContext context)
	{
		Register2 register = (Register2)destination;
		// The spec is built from the bitness GetBitness() returns at this moment, so calling this
		// before and after a bitness change can give different specs. It is passed to
		// CodeWriter.Create with the in modifier as a read-only reference.
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.Predicated, register, in spec));
	}

	/// <summary>
	/// Takes no operands: the instruction consists of OpCode.Constant alone and carries no flags.
	/// </summary>
	public void EmitConstant()
	{
		AddInstruction(CodeWriter.Create(OpCode.Constant));
	}

	/// <summary>
	/// The three two-operand EmitLogical overloads differ only in parameter type. Overload
	/// resolution on CellAddress, ImmediateOperand or KeyBinding2 picks LogicalCell,
	/// LogicalImmediate or LogicalKey, so both operands must be of the same kind.
	/// </summary>
	public void EmitLogical(CellAddress first, CellAddress second)
	{
		AddInstruction(CodeWriter.Create(OpCode.LogicalCell, (Register2)first, (Register2)second));
	}

	public void EmitLogical(ImmediateOperand first, ImmediateOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.LogicalImmediate, (Register2)first, (Register2)second));
	}

	public void EmitLogical(KeyBinding2 first, KeyBinding2 second)
	{
		AddInstruction(CodeWriter.Create(OpCode.LogicalKey, (Register2)first, (Register2)second));
	}

	/// <summary>
	/// The context forms keep the opcode of the matching two-operand form. Only the second operand
	/// changes: it comes from the context as an OperandSpec instead of a converted register.
	/// </summary>
	public void EmitLogical(CellAddress first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.LogicalCell, register, in spec));
	}

	/// <summary>
	/// Same as the cell form, except that the ImmediateOperand type selects LogicalImmediate.
	/// </summary>
	public void EmitLogical(ImmediateOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.LogicalImmediate, register, in spec));
	}

	/// <summary>
	/// Same as the cell form, except that the KeyBinding2 type selects LogicalKey.
	/// </summary>
	public void EmitLogical(KeyBinding2 first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.LogicalKey, register, in spec));
	}

	/// <summary>
	/// Shift mirrors the logical family exactly: the operand type chooses ShiftCell, ShiftImmediate
	/// or ShiftKey, and no flags are attached.
	/// </summary>
	public void EmitShift(CellAddress first, CellAddress second)
	{
		AddInstruction(CodeWriter.Create(OpCode.ShiftCell, (Register2)first, (Register2)second));
	}

	public void EmitShift(ImmediateOperand first, ImmediateOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.ShiftImmediate, (Register2)first, (Register2)second));
	}

	public void EmitShift(KeyBinding2 first, KeyBinding2 second)
	{
		AddInstruction(CodeWriter.Create(OpCode.ShiftKey, (Register2)first, (Register2)second));
	}

	/// <summary>
	/// These context shift forms follow the same rule as the logical ones: the first operand is a
	/// register, the second a spec, and the opcode depends on the type of the first.
	/// </summary>
	public void EmitShift(CellAddress first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.ShiftCell, register, in spec));
	}

	public void EmitShift(ImmediateOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.ShiftImmediate, register, in spec));
	}

	public void EmitShift(KeyBinding2 first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.ShiftKey, register, in spec));
	}

	/// <summary>
	/// Takes no operands and attaches no flags; OpCode.Zero is the whole instruction.
	/// </summary>
	public void EmitZero()
	{
		AddInstruction(CodeWriter.Create(OpCode.Zero));
	}

	/// <summary>
	/// Takes no operands and attaches no flags; OpCode.One is the whole instruction.
	/// </summary>
	public void EmitOne()
	{
		AddInstruction(CodeWriter.Create(OpCode.One));
	}

	/// <summary>
	/// Abs takes one operand, and its type selects AbsCell, AbsImmediate or AbsKey. No context form
	/// exists in this group.
	/// </summary>
	public void EmitAbs(CellAddress operand)
	{
		AddInstruction(CodeWriter.Create(OpCode.AbsCell, (Register2)operand));
	}

	public void EmitAbs(ImmediateOperand operand)
	{
		AddInstruction(CodeWriter.Create(OpCode.AbsImmediate, (Register2)operand));
	}

	public void EmitAbs(KeyBinding2 operand)
	{
		AddInstruction(CodeWriter.Create(OpCode.AbsKey, (Register2)operand));
	}

	/// <summary>
	/// EmitAdd has three operand kinds (FpuRegister, CellAddress, ImmediateOperand), each in three
	/// shapes: two registers, context first, and context second. The two-register and context-first
	/// shapes share one opcode per kind, such as AddFpu.
	/// </summary>
	public void EmitAdd(FpuRegister first, FpuRegister second)
	{
		AddInstruction(CodeWriter.Create(OpCode.AddFpu, (Register2)first, (Register2)second));
	}

	/// <summary>
	/// Argument order matters here. With the context first, the spec becomes the first operand of
	/// plain AddFpu. EmitAdd(FpuRegister, EmitContext) emits the separate AddFpuContext opcode
	/// instead, so swapping the arguments changes the opcode and not just the operand order.
	/// </summary>
	public void EmitAdd(EmitContext context, FpuRegister second)
	{
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.AddFpu, in spec, (Register2)second));
	}

	public void EmitAdd(CellAddress first, CellAddress second)
	{
		AddInstruction(CodeWriter.Create(OpCode.AddCell, (Register2)first, (Register2)second));
	}

	/// <summary>
	/// Same context-first rule for cells: the spec leads and the opcode stays AddCell.
	/// </summary>
	public void EmitAdd(EmitContext context, CellAddress second)
	{
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.AddCell, in spec, (Register2)second));
	}

	public void EmitAdd(ImmediateOperand first, ImmediateOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.AddImmediate, (Register2)first, (Register2)second));
	}

	/// <summary>
	/// Same context-first rule for immediates: the spec leads and the opcode stays AddImmediate.
	/// </summary>
	public void EmitAdd(EmitContext context, ImmediateOperand second)
	{
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.AddImmediate, in spec, (Register2)second));
	}

	/// <summary>
	/// Context-second shape: the register leads and the spec follows. The opcode comes from the
	/// *Context set, here AddFpuContext, unlike every other family in this class, where the context
	/// form reuses the plain opcode.
	/// </summary>
	public void EmitAdd(FpuRegister first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.AddFpuContext, register, in spec));
	}

	/// <summary>
	/// Emits AddCellContext. Compare EmitAdd(EmitContext, CellAddress), which emits AddCell with
	/// the operands the other way round.
	/// </summary>
	public void EmitAdd(CellAddress first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.AddCellContext, register, in spec));
	}

	/// <summary>
	/// Emits AddImmediateContext. Compare EmitAdd(EmitContext, ImmediateOperand), which emits
	/// AddImmediate.
	/// </summary>
	public void EmitAdd(ImmediateOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.AddImmediateContext, register, in spec));
	}

	/// <summary>
	/// The operand type selects NegateImmediate or NegateKey; one register operand, no flags.
	/// </summary>
	public void EmitNegate(ImmediateOperand operand)
	{
		AddInstruction(CodeWriter.Create(OpCode.NegateImmediate, (Register2)operand));
	}

	public void EmitNegate(KeyBinding2 operand)
	{
		AddInstruction(CodeWriter.Create(OpCode.NegateKey, (Register2)operand));
	}

	/// <summary>
	/// Subtract, Multiply, Divide and Minimum each use a single opcode for both shapes. The second
	/// operand is either another VectorOperand register or the context spec, and no flags are
	/// attached in either case.
	/// </summary>
	public void EmitSubtract(VectorOperand first, VectorOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.Subtract, (Register2)first, (Register2)second));
	}

	public void EmitSubtract(VectorOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.Subtract, register, in spec));
	}

	/// <summary>
	/// Same shape as subtract: one opcode, register or spec as the second operand, no flags.
	/// </summary>
	public void EmitMultiply(VectorOperand first, VectorOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.Multiply, (Register2)first, (Register2)second));
	}

	public void EmitMultiply(VectorOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.Multiply, register, in spec));
	}

	/// <summary>
	/// Same shape as subtract, using OpCode.Divide for both overloads.
	/// </summary>
	public void EmitDivide(VectorOperand first, VectorOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.Divide, (Register2)first, (Register2)second));
	}

	public void EmitDivide(VectorOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.Divide, register, in spec));
	}

	/// <summary>
	/// Minimum exists only for VectorOperand, with one opcode and no flags. EmitMaximum, by
	/// contrast, has constant and vector opcodes and carries flags.
	/// </summary>
	public void EmitMinimum(VectorOperand first, VectorOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.Minimum, (Register2)first, (Register2)second));
	}

	public void EmitMinimum(VectorOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.Minimum, register, in spec));
	}

	/// <summary>
	/// Three-operand shape in which the context spec is the third operand after two converted
	/// registers. Only the first operand's flags reach AddInstruction; context.Flags is not merged
	/// here, unlike the fused multiply forms.
	/// </summary>
	public void EmitDotProduct(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(OpCode.DotProduct, firstRegister, secondRegister, in spec);
		// The flags are read from the original ConstantOperand, not from the converted register,
		// because Register2 is what goes into the writer while Flags belongs to the operand type.
		EmitFlags flags = first.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Same construction as EmitDotProduct, but for VectorOperand with OpCode.MultiplyAdd. Only
	/// first.Flags is attached, and it never consults PreferCompactEncoding.
	/// </summary>
	public void EmitMultiplyAdd(VectorOperand first, VectorOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(OpCode.MultiplyAdd, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// For Maximum, the operand type chooses between MaximumConstant and MaximumVector. Both take
	/// the context spec as the third operand and attach only the first operand's flags.
	/// </summary>
	public void EmitMaximum(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(OpCode.MaximumConstant, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags;
		AddInstruction(writer, flags);
	}

	public void EmitMaximum(VectorOperand first, VectorOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(OpCode.MaximumVector, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Three-register fused multiply-add. PreferCompactEncoding() picks the compact or extended
	/// vector opcode, and only first.Flags is attached.
	/// </summary>
	public void EmitFusedMultiplyAdd(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		// For example, when PreferCompactEncoding() returns true this emits
		// FusedMultiplyAddVectorCompact; when it returns false it emits
		// FusedMultiplyAddVectorExtended. The operands are the same in both cases.
		OpCode opCode = PreferCompactEncoding() ? OpCode.FusedMultiplyAddVectorCompact : OpCode.FusedMultiplyAddVectorExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third), first.Flags);
	}

	/// <summary>
	/// Register variant of the same rule, choosing between the RegisterCompact and RegisterExtended
	/// opcodes.
	/// </summary>
	public void EmitFusedMultiplyAdd(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.FusedMultiplyAddRegisterCompact : OpCode.FusedMultiplyAddRegisterExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third), first.Flags);
	}

	/// <summary>
	/// The constant form has one fixed opcode, so no encoding choice is made. Its flags are the OR
	/// of the first and third operands; the second operand's flags are not included.
	/// </summary>
	public void EmitFusedMultiplyAdd(ConstantOperand first, ConstantOperand second, ConstantOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.FusedMultiplyAddConstant, (Register2)first, (Register2)second, (Register2)third), first.Flags | third.Flags);
	}

	/// <summary>
	/// Context form. A broadcast context always forces the extended opcode, and the compact one is
	/// used only when the context is not broadcast and PreferCompactEncoding() is true. IsBroadcast
	/// is tested first, so PreferCompactEncoding is not called at all when broadcasting.
	/// </summary>
	public void EmitFusedMultiplyAdd(VectorOperand first, VectorOperand second, EmitContext context)
	{
		// Trace: IsBroadcast true gives VectorExtended; false with preference true gives
		// VectorCompact; false with preference false gives VectorExtended.
		OpCode opCode = context.IsBroadcast() ? OpCode.FusedMultiplyAddVectorExtended : (PreferCompactEncoding() ? OpCode.FusedMultiplyAddVectorCompact : OpCode.FusedMultiplyAddVectorExtended);
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(opCode, firstRegister, secondRegister, in spec);
		// context.Flags is converted to EmitFlags and OR-ed with the operand's flags, so a bit set
		// on either side survives. For example, 0x1 from the operand and 0x4 from the context give
		// 0x5.
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Register variant: the same broadcast-first choice between the RegisterExtended and
	/// RegisterCompact opcodes, and the same merge of operand and context flags.
	/// </summary>
	public void EmitFusedMultiplyAdd(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		OpCode opCode = context.IsBroadcast() ? OpCode.FusedMultiplyAddRegisterExtended : (PreferCompactEncoding() ? OpCode.FusedMultiplyAddRegisterCompact : OpCode.FusedMultiplyAddRegisterExtended);
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(opCode, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// The constant context form skips both the broadcast check and the encoding preference, using
	/// FusedMultiplyAddConstant. It still merges first.Flags with the converted context.Flags.
	/// </summary>
	public void EmitFusedMultiplyAdd(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(OpCode.FusedMultiplyAddConstant, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Fused multiply-subtract mirrors fused multiply-add overload for overload: the same encoding
	/// choice and flag rules, with the subtract opcodes.
	/// </summary>
	public void EmitFusedMultiplySubtract(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.FusedMultiplySubtractVectorCompact : OpCode.FusedMultiplySubtractVectorExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third), first.Flags);
	}

	public void EmitFusedMultiplySubtract(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.FusedMultiplySubtractRegisterCompact : OpCode.FusedMultiplySubtractRegisterExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third), first.Flags);
	}

	/// <summary>
	/// As with the add version, the constant form is fixed and attaches the flags of the first and
	/// third operands OR-ed together.
	/// </summary>
	public void EmitFusedMultiplySubtract(ConstantOperand first, ConstantOperand second, ConstantOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.FusedMultiplySubtractConstant, (Register2)first, (Register2)second, (Register2)third), first.Flags | third.Flags);
	}

	/// <summary>
	/// Same broadcast-first rule as the add context form: broadcast always yields
	/// FusedMultiplySubtractVectorExtended.
	/// </summary>
	public void EmitFusedMultiplySubtract(VectorOperand first, VectorOperand second, EmitContext context)
	{
		OpCode opCode = context.IsBroadcast() ? OpCode.FusedMultiplySubtractVectorExtended : (PreferCompactEncoding() ? OpCode.FusedMultiplySubtractVectorCompact : OpCode.FusedMultiplySubtractVectorExtended);
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(opCode, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Register variant of the broadcast-first rule, merging operand and context flags.
	/// </summary>
	public void EmitFusedMultiplySubtract(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		OpCode opCode = context.IsBroadcast() ? OpCode.FusedMultiplySubtractRegisterExtended : (PreferCompactEncoding() ? OpCode.FusedMultiplySubtractRegisterCompact : OpCode.FusedMultiplySubtractRegisterExtended);
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(opCode, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Fixed constant opcode with no broadcast or encoding check; the context flags are still
	/// merged in.
	/// </summary>
	public void EmitFusedMultiplySubtract(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(OpCode.FusedMultiplySubtractConstant, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Sum of products picks compact or extended by preference and attaches first.Flags OR
	/// third.Flags. The second operand's flags are not included.
	/// </summary>
	public void EmitSumOfProducts(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.SumOfProductsCompact : OpCode.SumOfProductsExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third), first.Flags | third.Flags);
	}

	/// <summary>
	/// Unlike the fused context forms, there is no IsBroadcast check here, so a broadcast context
	/// still gets SumOfProductsCompact whenever PreferCompactEncoding() is true. The flags merge
	/// first.Flags with context.Flags.
	/// </summary>
	public void EmitSumOfProducts(VectorOperand first, VectorOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.SumOfProductsCompact : OpCode.SumOfProductsExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(opCode, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Wide variant with the same rules as EmitSumOfProducts, using the SumOfProductsWide opcodes.
	/// </summary>
	public void EmitSumOfProductsWide(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.SumOfProductsWideCompact : OpCode.SumOfProductsWideExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third), first.Flags | third.Flags);
	}

	/// <summary>
	/// As in the narrow context form, only the preference decides the encoding; the flags combine
	/// the first operand and the context.
	/// </summary>
	public void EmitSumOfProductsWide(VectorOperand first, VectorOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.SumOfProductsWideCompact : OpCode.SumOfProductsWideExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		CodeWriter writer = CodeWriter.Create(opCode, firstRegister, secondRegister, in spec);
		EmitFlags flags = first.Flags | (EmitFlags)context.Flags;
		AddInstruction(writer, flags);
	}

	/// <summary>
	/// Blend never chooses an encoding and never attaches flags. The operand type selects
	/// BlendVector or BlendRegister, and the third operand is either a register or the context
	/// spec.
	/// </summary>
	public void EmitBlend(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.BlendVector, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitBlend(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.BlendRegister, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitBlend(VectorOperand first, VectorOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.BlendVector, firstRegister, secondRegister, in spec));
	}

	public void EmitBlend(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.BlendRegister, firstRegister, secondRegister, in spec));
	}

	/// <summary>
	/// Blend-variable has the same shape as blend, with its own opcodes; still no encoding choice
	/// and no flags.
	/// </summary>
	public void EmitBlendVariable(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.BlendVariableVector, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitBlendVariable(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.BlendVariableRegister, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitBlendVariable(VectorOperand first, VectorOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.BlendVariableVector, firstRegister, secondRegister, in spec));
	}

	public void EmitBlendVariable(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.BlendVariableRegister, firstRegister, secondRegister, in spec));
	}

	/// <summary>
	/// Permute, shuffle, insert and extract share one pattern. The vector and register forms pick
	/// compact or extended by preference, the constant form uses one fixed opcode, and no form
	/// attaches any flags.
	/// </summary>
	public void EmitPermute(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.PermuteVectorCompact : OpCode.PermuteVectorExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitPermute(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.PermuteRegisterCompact : OpCode.PermuteRegisterExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitPermute(ConstantOperand first, ConstantOperand second, ConstantOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.PermuteConstant, (Register2)first, (Register2)second, (Register2)third));
	}

	/// <summary>
	/// The context forms of this pattern apply the preference without any broadcast check, unlike
	/// the fused multiply forms.
	/// </summary>
	public void EmitPermute(VectorOperand first, VectorOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.PermuteVectorCompact : OpCode.PermuteVectorExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	public void EmitPermute(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.PermuteRegisterCompact : OpCode.PermuteRegisterExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	/// <summary>
	/// The constant context form ignores the encoding preference and always emits PermuteConstant.
	/// </summary>
	public void EmitPermute(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.PermuteConstant, firstRegister, secondRegister, in spec));
	}

	/// <summary>
	/// Shuffle follows the permute pattern with the Shuffle opcodes.
	/// </summary>
	public void EmitShuffle(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ShuffleVectorCompact : OpCode.ShuffleVectorExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitShuffle(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ShuffleRegisterCompact : OpCode.ShuffleRegisterExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitShuffle(ConstantOperand first, ConstantOperand second, ConstantOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.ShuffleConstant, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitShuffle(VectorOperand first, VectorOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ShuffleVectorCompact : OpCode.ShuffleVectorExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	public void EmitShuffle(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ShuffleRegisterCompact : OpCode.ShuffleRegisterExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	public void EmitShuffle(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.ShuffleConstant, firstRegister, secondRegister, in spec));
	}

	/// <summary>
	/// Insert follows the permute pattern with the Insert opcodes.
	/// </summary>
	public void EmitInsert(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.InsertVectorCompact : OpCode.InsertVectorExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitInsert(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.InsertRegisterCompact : OpCode.InsertRegisterExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitInsert(ConstantOperand first, ConstantOperand second, ConstantOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.InsertConstant, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitInsert(VectorOperand first, VectorOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.InsertVectorCompact : OpCode.InsertVectorExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	public void EmitInsert(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.InsertRegisterCompact : OpCode.InsertRegisterExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	public void EmitInsert(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.InsertConstant, firstRegister, secondRegister, in spec));
	}

	/// <summary>
	/// Extract follows the permute pattern with the Extract opcodes.
	/// </summary>
	public void EmitExtract(VectorOperand first, VectorOperand second, VectorOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ExtractVectorCompact : OpCode.ExtractVectorExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitExtract(RegisterOperand first, RegisterOperand second, RegisterOperand third)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ExtractRegisterCompact : OpCode.ExtractRegisterExtended;
		AddInstruction(CodeWriter.Create(opCode, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitExtract(ConstantOperand first, ConstantOperand second, ConstantOperand third)
	{
		AddInstruction(CodeWriter.Create(OpCode.ExtractConstant, (Register2)first, (Register2)second, (Register2)third));
	}

	public void EmitExtract(VectorOperand first, VectorOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ExtractVectorCompact : OpCode.ExtractVectorExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	public void EmitExtract(RegisterOperand first, RegisterOperand second, EmitContext context)
	{
		OpCode opCode = PreferCompactEncoding() ? OpCode.ExtractRegisterCompact : OpCode.ExtractRegisterExtended;
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(opCode, firstRegister, secondRegister, in spec));
	}

	public void EmitExtract(ConstantOperand first, ConstantOperand second, EmitContext context)
	{
		Register2 firstRegister = (Register2)first;
		Register2 secondRegister = (Register2)second;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.ExtractConstant, firstRegister, secondRegister, in spec));
	}

	/// <summary>
	/// CompareEqual uses one opcode for both shapes and attaches no flags.
	/// </summary>
	public void EmitCompareEqual(VectorOperand first, VectorOperand second)
	{
		AddInstruction(CodeWriter.Create(OpCode.CompareEqual, (Register2)first, (Register2)second));
	}

	public void EmitCompareEqual(VectorOperand first, EmitContext context)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.CompareEqual, register, in spec));
	}

	/// <summary>
	/// The sbyte is sign-extended to int before encoding. For example, -1 becomes int -1 with all
	/// 32 bits set, and -128 stays -128. The int argument selects which CodeWriter.Create overload
	/// takes the immediate.
	/// </summary>
	public void EmitSignedImmediate(VectorOperand first, VectorOperand second, sbyte value)
	{
		AddInstruction(CodeWriter.Create(OpCode.Immediate, (Register2)first, (Register2)second, (int)value));
	}

	/// <summary>
	/// Context form of the signed immediate: the register comes first, then the spec, then the
	/// sign-extended value.
	/// </summary>
	public void EmitSignedImmediate(VectorOperand first, EmitContext context, sbyte value)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.Immediate, register, in spec, (int)value));
	}

	/// <summary>
	/// The byte is zero-extended to uint, so 255 stays 255 (0x000000FF), whereas a signed -1
	/// becomes 0xFFFFFFFF. Both methods use OpCode.Immediate; only the int or uint argument type
	/// tells them apart.
	/// </summary>
	public void EmitUnsignedImmediate(VectorOperand first, VectorOperand second, byte value)
	{
		AddInstruction(CodeWriter.Create(OpCode.Immediate, (Register2)first, (Register2)second, (uint)value));
	}

	/// <summary>
	/// Context form of the unsigned immediate: the register comes first, then the spec, then the
	/// zero-extended value.
	/// </summary>
	public void EmitUnsignedImmediate(VectorOperand first, EmitContext context, byte value)
	{
		Register2 register = (Register2)first;
		OperandSpec spec = context.ToOperandSpec(GetBitness());
		AddInstruction(CodeWriter.Create(OpCode.Immediate, register, in spec, (uint)value));
	}
}
