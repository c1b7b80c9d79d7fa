[Version((byte) 1)]
[ByteData((byte) 0)]
public sealed partial class InstructionEmitter2
{
  /// <summary>
  /// Turns each call into exactly one instruction. It picks an opcode for the operation and the
  /// operand kind, builds the instruction with CodeWriter.Create from operands cast to Register2,
  /// and passes it to Append, usually with flags taken from an operand. For vector and register
  /// arithmetic and logic, UsesAlternateForm chooses between two opcodes, while constant-operand
  /// overloads always use a single opcode. Overloads taking an EmitContext turn it into an operand
  /// through ToOperand, sized by GetOperandWidth, so the width and mode in effect at each call
  /// decide the result. In this Add overload the alternate form gives opcode 2417 and the normal
  /// form 2419, with the context as the third operand.
  /// </summary>
  public void EmitAdd(RegisterOperand first, RegisterOperand second, EmitContext context)
  {
    CodeWriter instruction = CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2419 : (OpCode) 2417, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // Only the first operand's flags reach Append; any flags carried by the context are not merged
    // here, unlike the And and Or context overloads.
    this.Append(instruction, first.Flags);
  }

  /// <summary>
  /// The constant form never consults UsesAlternateForm, so it emits opcode 2420 in every mode,
  /// with the context operand third as in the register form.
  /// </summary>
  public void EmitAdd(ConstantOperand first, ConstantOperand second, EmitContext context)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2420, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    this.Append(instruction, first.Flags);
  }

  /// <summary>
  /// The three-operand forms take all operands directly, with no EmitContext. The mode picks the
  /// opcode: alternate gives 2281, otherwise 2283. Flags come from the first operand only.
  /// </summary>
  public void EmitSub(VectorOperand first, VectorOperand second, VectorOperand third) => this.Append(CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2283 : (OpCode) 2281, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  /// <summary>
  /// The register form follows the same pattern one opcode higher: 2282 in alternate form,
  /// otherwise 2284.
  /// </summary>
  public void EmitSub(RegisterOperand first, RegisterOperand second, RegisterOperand third) => this.Append(CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2284 : (OpCode) 2282, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  /// <summary>
  /// The constant subtract has a single opcode, 2285, whatever UsesAlternateForm returns.
  /// </summary>
  public void EmitSub(ConstantOperand first, ConstantOperand second, ConstantOperand third) => this.Append(CodeWriter.Create((OpCode) 2285, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  /// <summary>
  /// Uses the same opcode pair as the three-operand vector form, so the two overloads differ only
  /// in where the third operand comes from.
  /// </summary>
  public void EmitSub(VectorOperand first, VectorOperand second, EmitContext context)
  {
    // The context operand takes the third slot, and its width is read from GetOperandWidth at this
    // moment, so a later change of width does not affect instructions already appended.
    CodeWriter instruction = CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2283 : (OpCode) 2281, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // Flags come from first alone; the context's flags are dropped, as in the Add and Xor context
    // overloads.
    this.Append(instruction, first.Flags);
  }

  public void EmitSub(RegisterOperand first, RegisterOperand second, EmitContext context)
  {
    CodeWriter instruction = CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2284 : (OpCode) 2282, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    this.Append(instruction, first.Flags);
  }

  /// <summary>
  /// A constant operand with a context still uses the fixed opcode 2285, so mode never changes this
  /// instruction.
  /// </summary>
  public void EmitSub(ConstantOperand first, ConstantOperand second, EmitContext context)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2285, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    this.Append(instruction, first.Flags);
  }

  /// <summary>
  /// In alternate form the vector And uses 2964, otherwise 2966; the register and constant forms
  /// below follow as 2965/2967 and 2968.
  /// </summary>
  public void EmitAnd(VectorOperand first, VectorOperand second, VectorOperand third) => this.Append(CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2966 : (OpCode) 2964, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitAnd(RegisterOperand first, RegisterOperand second, RegisterOperand third) => this.Append(CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2967 : (OpCode) 2965, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitAnd(ConstantOperand first, ConstantOperand second, ConstantOperand third) => this.Append(CodeWriter.Create((OpCode) 2968, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitAnd(VectorOperand first, VectorOperand second, EmitContext context)
  {
    // Broadcast overrides the mode. For a broadcast context the opcode is always 2966. For a
    // non-broadcast context, alternate form gives 2964 and normal form gives 2966. So a broadcast
    // context under alternate form still emits 2966.
    CodeWriter instruction = CodeWriter.Create((OpCode) (!context.IsBroadcast() ? (!this.UsesAlternateForm() ? 2966 : 2964) : 2966), (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // Both sets of flags are combined with a bitwise OR, so a flag set on either the vector
    // operand or the context reaches Append.
    this.Append(instruction, first.Flags | context.Flags);
  }

  public void EmitAnd(RegisterOperand first, RegisterOperand second, EmitContext context)
  {
    // Same broadcast rule as the vector overload: a broadcast context always yields 2967,
    // otherwise the mode picks 2965 or 2967.
    CodeWriter instruction = CodeWriter.Create((OpCode) (!context.IsBroadcast() ? (!this.UsesAlternateForm() ? 2967 : 2965) : 2967), (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // Flags are merged from operand and context, matching the vector And overload.
    this.Append(instruction, first.Flags | context.Flags);
  }

  public void EmitAnd(ConstantOperand first, ConstantOperand second, EmitContext context)
  {
    // The constant And has no broadcast or mode check; it always emits 2968 but still merges the
    // context flags.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2968, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    this.Append(instruction, first.Flags | context.Flags);
  }

  /// <summary>
  /// Or never consults UsesAlternateForm. Each operand kind has one opcode, 2969 to 2971, in every
  /// mode.
  /// </summary>
  public void EmitOr(VectorOperand first, VectorOperand second, VectorOperand third) => this.Append(CodeWriter.Create((OpCode) 2969, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitOr(RegisterOperand first, RegisterOperand second, RegisterOperand third) => this.Append(CodeWriter.Create((OpCode) 2970, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitOr(ConstantOperand first, ConstantOperand second, ConstantOperand third) => this.Append(CodeWriter.Create((OpCode) 2971, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitOr(VectorOperand first, VectorOperand second, EmitContext context)
  {
    // No broadcast test here, unlike And; the vector Or with a context always emits 2969.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2969, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // Or with a context merges first.Flags and context.Flags, as And does.
    this.Append(instruction, first.Flags | context.Flags);
  }

  public void EmitOr(RegisterOperand first, RegisterOperand second, EmitContext context)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2970, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // Same merge of operand and context flags for the register Or.
    this.Append(instruction, first.Flags | context.Flags);
  }

  public void EmitOr(ConstantOperand first, ConstantOperand second, EmitContext context)
  {
    // The constant Or also merges context flags, which the constant Xor and Sub overloads do not.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2971, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    this.Append(instruction, first.Flags | context.Flags);
  }

  /// <summary>
  /// Xor follows the mode-dependent pattern of Sub: 2955 in alternate form, otherwise 2957, with
  /// register 2956/2958 and constant 2959.
  /// </summary>
  public void EmitXor(VectorOperand first, VectorOperand second, VectorOperand third) => this.Append(CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2957 : (OpCode) 2955, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitXor(RegisterOperand first, RegisterOperand second, RegisterOperand third) => this.Append(CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2958 : (OpCode) 2956, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitXor(ConstantOperand first, ConstantOperand second, ConstantOperand third) => this.Append(CodeWriter.Create((OpCode) 2959, (Register2) first, (Register2) second, (Register2) third), first.Flags);

  public void EmitXor(VectorOperand first, VectorOperand second, EmitContext context)
  {
    // No broadcast check is made, so the opcode depends only on UsesAlternateForm.
    CodeWriter instruction = CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2957 : (OpCode) 2955, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // Only the vector operand's flags are passed on; the context's flags are not merged.
    this.Append(instruction, first.Flags);
  }

  public void EmitXor(RegisterOperand first, RegisterOperand second, EmitContext context)
  {
    CodeWriter instruction = CodeWriter.Create(!this.UsesAlternateForm() ? (OpCode) 2958 : (OpCode) 2956, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    // As in the vector overload, the context's flags are dropped for the register Xor.
    this.Append(instruction, first.Flags);
  }

  public void EmitXor(ConstantOperand first, ConstantOperand second, EmitContext context)
  {
    // The constant Xor keeps the single opcode 2959 in every mode.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2959, (Register2) first, (Register2) second, context.ToOperand(this.GetOperandWidth()));
    this.Append(instruction, first.Flags);
  }

  /// <summary>
  /// Loads put the immediate first and the target second, and call Append without flags; the opcode
  /// alone (2825 to 2827) tells the operand kind.
  /// </summary>
  public void EmitLoad(ImmediateOperand2 immediate, VectorOperand target) => this.Append(CodeWriter.Create((OpCode) 2825, (Register2) immediate, (Register2) target));

  public void EmitLoad(ImmediateOperand2 immediate, RegisterOperand target) => this.Append(CodeWriter.Create((OpCode) 2826, (Register2) immediate, (Register2) target));

  public void EmitLoad(ImmediateOperand2 immediate, ConstantOperand target) => this.Append(CodeWriter.Create((OpCode) 2827, (Register2) immediate, (Register2) target));

  /// <summary>
  /// Stores mirror loads, with the immediate first and the source second, using opcodes 2948 to
  /// 2950 and no flags.
  /// </summary>
  public void EmitStore(ImmediateOperand2 immediate, VectorOperand source) => this.Append(CodeWriter.Create((OpCode) 2948, (Register2) immediate, (Register2) source));

  public void EmitStore(ImmediateOperand2 immediate, RegisterOperand source) => this.Append(CodeWriter.Create((OpCode) 2949, (Register2) immediate, (Register2) source));

  public void EmitStore(ImmediateOperand2 immediate, ConstantOperand source) => this.Append(CodeWriter.Create((OpCode) 2950, (Register2) immediate, (Register2) source));

  /// <summary>
  /// Compares take two operands and no mode check. Flags come from the first operand, which for all
  /// three opcodes 2877 to 2879 is a vector.
  /// </summary>
  public void EmitCompare(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2877, (Register2) first, (Register2) second), first.Flags);

  public void EmitCompare(EmitContext context, VectorOperand second)
  {
    // Here the context becomes the first operand, unlike the arithmetic and logic overloads where
    // it fills the last slot.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2877, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    // Only the context's flags are kept; the second operand contributes none, since it is not
    // first.
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitCompare(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2878, (Register2) first, (Register2) second), first.Flags);

  public void EmitCompare(EmitContext context, RegisterOperand second)
  {
    // Same opcode as the vector/register compare, with the context standing in for the vector
    // operand.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2878, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitCompare(VectorOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2879, (Register2) first, (Register2) second), first.Flags);

  public void EmitCompare(EmitContext context, ConstantOperand second)
  {
    // The constant compare with a context keeps opcode 2879 and the context-first order.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2879, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Test follows the compare layout with opcodes 2895 to 2897, flags from the first operand.
  /// </summary>
  public void EmitTest(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2895, (Register2) first, (Register2) second), first.Flags);

  public void EmitTest(EmitContext context, VectorOperand second)
  {
    // The context is the first operand, and only its flags are passed on.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2895, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitTest(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2896, (Register2) first, (Register2) second), first.Flags);

  public void EmitTest(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2896, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// In this overload the first operand is a RegisterOperand rather than a vector, so the flags
  /// come from that register operand.
  /// </summary>
  public void EmitTest(RegisterOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2897, (Register2) first, (Register2) second), first.Flags);

  public void EmitTest(EmitContext context, ConstantOperand second)
  {
    // Shares opcode 2897 with the register/constant form, with the context in the first slot.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2897, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Lea puts the target before the immediate, the reverse of Load, and passes no flags; opcodes
  /// run 2813 to 2815 by target kind.
  /// </summary>
  public void EmitLea(VectorOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2813, (Register2) target, (Register2) immediate));

  public void EmitLea(RegisterOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2814, (Register2) target, (Register2) immediate));

  public void EmitLea(ConstantOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2815, (Register2) target, (Register2) immediate));

  /// <summary>
  /// The source comes first and the immediate second, with opcodes 2933 to 2935 and no flags.
  /// </summary>
  public void EmitMoveToMemory(VectorOperand source, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2933, (Register2) source, (Register2) immediate));

  public void EmitMoveToMemory(RegisterOperand source, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2934, (Register2) source, (Register2) immediate));

  public void EmitMoveToMemory(ConstantOperand source, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2935, (Register2) source, (Register2) immediate));

  /// <summary>
  /// Same operand order as the move-to-memory overloads, using 2936 to 2938; no flags are passed.
  /// </summary>
  public void EmitMoveFromMemory(VectorOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2936, (Register2) target, (Register2) immediate));

  public void EmitMoveFromMemory(RegisterOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2937, (Register2) target, (Register2) immediate));

  public void EmitMoveFromMemory(ConstantOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2938, (Register2) target, (Register2) immediate));

  /// <summary>
  /// Exchange uses the target-then-immediate order, with opcodes 2816 to 2818 and no flags.
  /// </summary>
  public void EmitExchange(VectorOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2816, (Register2) target, (Register2) immediate));

  public void EmitExchange(RegisterOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2817, (Register2) target, (Register2) immediate));

  public void EmitExchange(ConstantOperand target, ImmediateOperand2 immediate) => this.Append(CodeWriter.Create((OpCode) 2818, (Register2) target, (Register2) immediate));

  /// <summary>
  /// The four convert opcodes are split by source kind and target kind. An ImmediateOperand source
  /// gives 2261 for a vector target and 2263 for a register target. A KeyBinding2 source gives 2262
  /// and 2264.
  /// </summary>
  public void EmitConvert(ImmediateOperand source, VectorOperand target) => this.Append(CodeWriter.Create((OpCode) 2261, (Register2) source, (Register2) target));

  /// <summary>
  /// The KeyBinding2 argument is cast to Register2 like every other operand before the instruction
  /// is built.
  /// </summary>
  public void EmitConvert(KeyBinding2 binding, VectorOperand target) => this.Append(CodeWriter.Create((OpCode) 2262, (Register2) binding, (Register2) target));

  public void EmitConvert(ImmediateOperand source, RegisterOperand target) => this.Append(CodeWriter.Create((OpCode) 2263, (Register2) source, (Register2) target));

  public void EmitConvert(KeyBinding2 binding, RegisterOperand target) => this.Append(CodeWriter.Create((OpCode) 2264, (Register2) binding, (Register2) target));

  /// <summary>
  /// Push uses the immediate-first order of Store, with opcodes 2951 to 2953 and no flags.
  /// </summary>
  public void EmitPush(ImmediateOperand2 immediate, VectorOperand source) => this.Append(CodeWriter.Create((OpCode) 2951, (Register2) immediate, (Register2) source));

  public void EmitPush(ImmediateOperand2 immediate, RegisterOperand source) => this.Append(CodeWriter.Create((OpCode) 2952, (Register2) immediate, (Register2) source));

  public void EmitPush(ImmediateOperand2 immediate, ConstantOperand source) => this.Append(CodeWriter.Create((OpCode) 2953, (Register2) immediate, (Register2) source));

  /// <summary>
  /// The two-vector multiply shares opcode 2886 with the context overload below; only the source of
  /// the first operand and of the flags differs.
  /// </summary>
  public void EmitMultiply2(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2886, (Register2) first, (Register2) second), first.Flags);

  public void EmitMultiply(EmitContext context, VectorOperand second)
  {
    // The context is the first operand, sized by the current GetOperandWidth.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2886, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    // Flags come only from the context; the second operand's flags are not used.
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Register and constant multiplies use 2887 and 2888, each with flags from the vector first
  /// operand.
  /// </summary>
  public void EmitMultiply(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2887, (Register2) first, (Register2) second), first.Flags);

  public void EmitMultiply(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2887, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitMultiply(VectorOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2888, (Register2) first, (Register2) second), first.Flags);

  public void EmitMultiply(EmitContext context, ConstantOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2888, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Divide uses 2913 to 2915. The two-vector form and its context twin share 2913.
  /// </summary>
  public void EmitDivide2(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2913, (Register2) first, (Register2) second), first.Flags);

  public void EmitDivide(EmitContext context, VectorOperand second)
  {
    // The context is the first operand, so its flags are the ones forwarded.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2913, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitDivide(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2914, (Register2) first, (Register2) second), first.Flags);

  public void EmitDivide(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2914, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Here the first operand is a RegisterOperand, and its flags are forwarded.
  /// </summary>
  public void EmitDivide(RegisterOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2915, (Register2) first, (Register2) second), first.Flags);

  public void EmitDivide(EmitContext context, ConstantOperand second)
  {
    // Shares 2915 with the register/constant form, with the context first and only its flags kept.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2915, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Modulo uses 2904 to 2906 by second-operand kind, with flags from the vector first operand in
  /// the direct forms.
  /// </summary>
  public void EmitModulo(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2904, (Register2) first, (Register2) second), first.Flags);

  public void EmitModulo(EmitContext context, VectorOperand second)
  {
    // The context overloads keep the same opcode as the direct forms and forward only the
    // context's flags.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2904, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitModulo(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2905, (Register2) first, (Register2) second), first.Flags);

  public void EmitModulo(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2905, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitModulo(VectorOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2906, (Register2) first, (Register2) second), first.Flags);

  public void EmitModulo(EmitContext context, ConstantOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2906, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Shift left uses 2744 to 2746. The direct forms forward the first operand's flags, and the
  /// context forms forward the context's.
  /// </summary>
  public void EmitShiftLeft(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2744, (Register2) first, (Register2) second), first.Flags);

  public void EmitShiftLeft(EmitContext context, VectorOperand second)
  {
    // The context is the first operand and fixes the width through GetOperandWidth.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2744, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitShiftLeft(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2745, (Register2) first, (Register2) second), first.Flags);

  public void EmitShiftLeft(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2745, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitShiftLeft(VectorOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2746, (Register2) first, (Register2) second), first.Flags);

  public void EmitShiftLeft(EmitContext context, ConstantOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2746, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Shift right uses 2762 to 2764 and follows the same operand and flag pattern as shift left.
  /// </summary>
  public void EmitShiftRight(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2762, (Register2) first, (Register2) second), first.Flags);

  public void EmitShiftRight(EmitContext context, VectorOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2762, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitShiftRight(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2763, (Register2) first, (Register2) second), first.Flags);

  public void EmitShiftRight(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2763, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// This overload's first operand is a RegisterOperand, whose flags are forwarded.
  /// </summary>
  public void EmitShiftRight(RegisterOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2764, (Register2) first, (Register2) second), first.Flags);

  public void EmitShiftRight(EmitContext context, ConstantOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2764, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Rotate left uses 2753 to 2755, with flags from whichever value fills the first slot.
  /// </summary>
  public void EmitRotateLeft(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2753, (Register2) first, (Register2) second), first.Flags);

  public void EmitRotateLeft(EmitContext context, VectorOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2753, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitRotateLeft(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2754, (Register2) first, (Register2) second), first.Flags);

  public void EmitRotateLeft(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2754, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitRotateLeft(VectorOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2755, (Register2) first, (Register2) second), first.Flags);

  public void EmitRotateLeft(EmitContext context, ConstantOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2755, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Rotate right uses 2780 to 2782 and keeps the same pattern of direct and context overloads.
  /// </summary>
  public void EmitRotateRight(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2780, (Register2) first, (Register2) second), first.Flags);

  public void EmitRotateRight(EmitContext context, VectorOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2780, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitRotateRight(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2781, (Register2) first, (Register2) second), first.Flags);

  public void EmitRotateRight(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2781, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// The first operand is a RegisterOperand here, and its flags go to Append.
  /// </summary>
  public void EmitRotateRight(RegisterOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2782, (Register2) first, (Register2) second), first.Flags);

  public void EmitRotateRight(EmitContext context, ConstantOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2782, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Minimum uses 2771 to 2773. The two-vector form shares 2771 with its context overload.
  /// </summary>
  public void EmitMinimum2(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2771, (Register2) first, (Register2) second), first.Flags);

  public void EmitMinimum(EmitContext context, VectorOperand second)
  {
    // The context fills the first slot, and only its flags are passed on.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2771, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitMinimum(VectorOperand first, RegisterOperand second) => this.Append(CodeWriter.Create((OpCode) 2772, (Register2) first, (Register2) second), first.Flags);

  public void EmitMinimum(EmitContext context, RegisterOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2772, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  public void EmitMinimum(VectorOperand first, ConstantOperand second) => this.Append(CodeWriter.Create((OpCode) 2773, (Register2) first, (Register2) second), first.Flags);

  public void EmitMinimum(EmitContext context, ConstantOperand second)
  {
    CodeWriter instruction = CodeWriter.Create((OpCode) 2773, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }

  /// <summary>
  /// Maximum has one opcode, 2735, used by both the two-vector form and the context form below.
  /// </summary>
  public void EmitMaximum(VectorOperand first, VectorOperand second) => this.Append(CodeWriter.Create((OpCode) 2735, (Register2) first, (Register2) second), first.Flags);

  public void EmitMaximum(EmitContext context, VectorOperand second)
  {
    // As with the other context overloads, the context is the first operand, and Append gets only
    // context.Flags.
    CodeWriter instruction = CodeWriter.Create((OpCode) 2735, context.ToOperand(this.GetOperandWidth()), (Register2) second);
    EmitFlags flags = context.Flags;
    this.Append(instruction, flags);
  }
}
