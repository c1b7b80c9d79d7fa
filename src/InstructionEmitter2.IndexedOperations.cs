public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// Builds one instruction from opcode 1525, the accumulator register and an operand that
    /// context.jwd returns for the value of yye(), then passes the finished writer to yyr. The
    /// vector overload below takes the same steps with opcode 1526, so the type of left alone
    /// decides between the two numbers.
    /// </summary>
    public void EmitDeferredLeftOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 1525;
        Register2 register = (Register2)left;
        // yye() is evaluated first, and its result is the only input jwd receives. The operand has
        // to exist before ujc is called, so if jwd throws, no writer is built and yyr is never
        // reached.
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        // Every two-operand context method in this class uses this ujc overload: register first,
        // resolved operand second. Only the opcode number changes between them.
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        // Each Emit method ends in exactly one yyr call. One call of any method therefore hands
        // exactly one writer to yyr, in the order the methods are called.
        yyr(writer);
    }

    /// <summary>
    /// Same steps as the accumulator overload above, with 1526 in place of 1525; keep the two
    /// numbers adjacent if either is changed.
    /// </summary>
    public void EmitDeferredLeftOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 1526;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// The register form and the context form of this operation both emit opcode 2921 with a vector
    /// in the first position.
    /// </summary>
    public void EmitBinaryOperation(VectorOperand left, VectorOperand right)
    {
        // left and right are passed to ujc in that order, so exchanging the arguments exchanges
        // the two operands of the emitted instruction.
        yyr(CodeWriter.ujc((OpCode)2921, (Register2)left, (Register2)right));
    }

    /// <summary>
    /// The left vector keeps the first position and the resolved operand takes the second, the same
    /// order as the register form above.
    /// </summary>
    public void EmitBinaryOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2921;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Accumulator operands use opcode 1518 and vector operands 1519, in both the register and the
    /// context variants. A change to one number has to be matched in its other variant.
    /// </summary>
    public void EmitSubtractOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)1518, (Register2)left, (Register2)right));
    }

    public void EmitSubtractOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)1519, (Register2)left, (Register2)right));
    }

    public void EmitSubtractOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 1518;
        Register2 register = (Register2)left;
        // The operand is resolved here rather than by the caller, so each call of this method
        // calls yye() and jwd once more.
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Vector counterpart of the context form above; it differs from it only in the opcode 1519 and
    /// the cast from VectorOperand.
    /// </summary>
    public void EmitSubtractOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 1519;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// The sbyte and byte overloads of this operation share opcode 3981 and differ only in how slot
    /// is widened. sbyte becomes int, so -1 stays -1; byte becomes uint, so 255 stays 255. The
    /// caller's declared slot type therefore picks between the int and uint ujc overloads.
    /// </summary>
    public void EmitScaledOperation(VectorOperand left, VectorOperand right, sbyte slot)
    {
        // The cast to int keeps the sign: an sbyte of -128 reaches ujc as int -128, and 127 as
        // 127.
        yyr(CodeWriter.ujc((OpCode)3981, (Register2)left, (Register2)right, (int)slot));
    }

    /// <summary>
    /// The resolved operand takes the place of the right vector in the second position, and slot
    /// still comes last as a signed int.
    /// </summary>
    public void EmitScaledOperation(VectorOperand left, EmitContext context, sbyte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3981;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        // Argument order is register, operand, slot. The opcode and slot match the register form
        // exactly, so only the source of the second operand differs.
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity, (int)slot);
        yyr(writer);
    }

    /// <summary>
    /// Unsigned variant: byte widens to uint, so every value from 0 through 255 passes through
    /// unchanged and none can become negative.
    /// </summary>
    public void EmitScaledOperation(VectorOperand left, VectorOperand right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3981, (Register2)left, (Register2)right, (uint)slot));
    }

    /// <summary>
    /// Same as the unsigned register form above, except that the second operand comes from
    /// context.jwd(yye()).
    /// </summary>
    public void EmitScaledOperation(VectorOperand left, EmitContext context, byte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3981;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity, (uint)slot);
        yyr(writer);
    }

    /// <summary>
    /// Mirrors EmitScaledOperation with opcode 3979 in place of 3981. It has the same four
    /// overloads: register or context operand, each with a signed or an unsigned slot.
    /// </summary>
    public void EmitScaledDifferenceOperation(VectorOperand left, VectorOperand right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3979, (Register2)left, (Register2)right, (int)slot));
    }

    public void EmitScaledDifferenceOperation(VectorOperand left, EmitContext context, sbyte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3979;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        // slot travels as int here. A value above 127 does not fit an sbyte, so such a value can
        // only be given through the byte overload.
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity, (int)slot);
        yyr(writer);
    }

    public void EmitScaledDifferenceOperation(VectorOperand left, VectorOperand right, byte slot)
    {
        // For example, a byte slot of 200 reaches ujc as 200u.
        yyr(CodeWriter.ujc((OpCode)3979, (Register2)left, (Register2)right, (uint)slot));
    }

    public void EmitScaledDifferenceOperation(VectorOperand left, EmitContext context, byte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3979;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity, (uint)slot);
        yyr(writer);
    }

    /// <summary>
    /// Takes no operands. The zero-argument ujc overload builds the instruction from opcode 2069
    /// alone.
    /// </summary>
    public void EmitLoadConstantOperation()
    {
        yyr(CodeWriter.ujc((OpCode)2069));
    }

    /// <summary>
    /// Also operand-free, with opcode 817. The two methods differ only in that number.
    /// </summary>
    public void EmitLoadZeroOperation()
    {
        yyr(CodeWriter.ujc((OpCode)817));
    }

    /// <summary>
    /// ImmediateOperand triples use opcode 3685 and KeyBinding2 triples use 3686. In each overload
    /// all three parameters share one type.
    /// </summary>
    public void EmitTernaryOperation(ImmediateOperand first, ImmediateOperand second, ImmediateOperand third)
    {
        // Each operand is cast to Register2 and passed in the order first, second, third, so the
        // parameter order is the operand order of the instruction.
        yyr(CodeWriter.ujc((OpCode)3685, (Register2)first, (Register2)second, (Register2)third));
    }

    public void EmitTernaryOperation(KeyBinding2 first, KeyBinding2 second, KeyBinding2 third)
    {
        yyr(CodeWriter.ujc((OpCode)3686, (Register2)first, (Register2)second, (Register2)third));
    }

    /// <summary>
    /// The first two operands stay registers, and the third position is filled by the operand from
    /// context.jwd(yye()), through the ujc overload that takes two registers followed by an
    /// OperandSpec.
    /// </summary>
    public void EmitTernaryOperation(ImmediateOperand first, ImmediateOperand second, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 3685;
        Register2 register = (Register2)first;
        Register2 secondRegister = (Register2)second;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        // The resolved operand goes last here, unlike the indexed context forms further down,
        // where it goes first.
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, secondRegister, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Same layout with KeyBinding2 operands and opcode 3686. The type of first and second still
    /// picks the opcode even when the third operand comes from the context.
    /// </summary>
    public void EmitTernaryOperation(KeyBinding2 first, KeyBinding2 second, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 3686;
        Register2 register = (Register2)first;
        Register2 secondRegister = (Register2)second;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, secondRegister, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Emits opcode 4258 with the accumulator first and the resolved operand second, the same steps
    /// as the other accumulator context forms.
    /// </summary>
    public void EmitDeferredStoreOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4258;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Same layout as EmitTernaryOperation, with 3683 for ImmediateOperand and 3684 for
    /// KeyBinding2. Only the numbers separate this family from that one, so the values must stay
    /// distinct between the two methods.
    /// </summary>
    public void EmitFusedMultiplyAddOperation(ImmediateOperand first, ImmediateOperand second, ImmediateOperand third)
    {
        yyr(CodeWriter.ujc((OpCode)3683, (Register2)first, (Register2)second, (Register2)third));
    }

    public void EmitFusedMultiplyAddOperation(KeyBinding2 first, KeyBinding2 second, KeyBinding2 third)
    {
        yyr(CodeWriter.ujc((OpCode)3684, (Register2)first, (Register2)second, (Register2)third));
    }

    /// <summary>
    /// first and second are cast to Register2 before jwd runs, and the resolved operand goes in the
    /// third position, as in the ternary context forms.
    /// </summary>
    public void EmitFusedMultiplyAddOperation(ImmediateOperand first, ImmediateOperand second, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 3683;
        Register2 register = (Register2)first;
        Register2 secondRegister = (Register2)second;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, secondRegister, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// KeyBinding2 counterpart of the context form above, with opcode 3684.
    /// </summary>
    public void EmitFusedMultiplyAddOperation(KeyBinding2 first, KeyBinding2 second, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 3684;
        Register2 register = (Register2)first;
        Register2 secondRegister = (Register2)second;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, secondRegister, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// An ImmediateOperand left uses 3773 and a KeyBinding2 left uses 3774. right is always a
    /// vector, and slot comes last.
    /// </summary>
    public void EmitIndexedOperation(ImmediateOperand left, VectorOperand right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3773, (Register2)left, (Register2)right, (int)slot));
    }

    public void EmitIndexedOperation(KeyBinding2 left, VectorOperand right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3774, (Register2)left, (Register2)right, (int)slot));
    }

    /// <summary>
    /// The context operand takes the left position, ahead of the vector, through the ujc overload
    /// that begins with an OperandSpec. It reuses 3773, the ImmediateOperand number, not 3774.
    /// </summary>
    public void EmitIndexedOperation(EmitContext context, VectorOperand right, sbyte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3773;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        // Argument order is operand, register, slot, the reverse of the register-first order used
        // by the two-operand context forms.
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (int)slot);
        yyr(writer);
    }

    /// <summary>
    /// Unsigned-slot twin of the sbyte overload. For example, a byte of 200 arrives at ujc as 200u.
    /// </summary>
    public void EmitIndexedOperation(ImmediateOperand left, VectorOperand right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3773, (Register2)left, (Register2)right, (uint)slot));
    }

    public void EmitIndexedOperation(KeyBinding2 left, VectorOperand right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3774, (Register2)left, (Register2)right, (uint)slot));
    }

    /// <summary>
    /// Same as the signed context form above, with slot widened to uint.
    /// </summary>
    public void EmitIndexedOperation(EmitContext context, VectorOperand right, byte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3773;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (uint)slot);
        yyr(writer);
    }

    /// <summary>
    /// Emits 3785 with an ImmediateOperand left. The context form below uses the same number.
    /// </summary>
    public void EmitIndexedStoreOperation(ImmediateOperand left, VectorOperand right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3785, (Register2)left, (Register2)right, (int)slot));
    }

    /// <summary>
    /// The resolved operand goes first, the vector second and the signed slot last.
    /// </summary>
    public void EmitIndexedStoreOperation(EmitContext context, VectorOperand right, sbyte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3785;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (int)slot);
        yyr(writer);
    }

    /// <summary>
    /// A byte slot widens to uint; the opcode and the operand order stay the same as in the sbyte
    /// version.
    /// </summary>
    public void EmitIndexedStoreOperation(ImmediateOperand left, VectorOperand right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3785, (Register2)left, (Register2)right, (uint)slot));
    }

    public void EmitIndexedStoreOperation(EmitContext context, VectorOperand right, byte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3785;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (uint)slot);
        yyr(writer);
    }

    /// <summary>
    /// Emits 3786 with a KeyBinding2 left. The context forms of this group also use 3786, whereas
    /// the indexed group's context forms take the ImmediateOperand number.
    /// </summary>
    public void EmitIndexedLoadOperation(KeyBinding2 left, VectorOperand right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3786, (Register2)left, (Register2)right, (int)slot));
    }

    /// <summary>
    /// The context operand fills the left position, and opcode 3786 is kept.
    /// </summary>
    public void EmitIndexedLoadOperation(EmitContext context, VectorOperand right, sbyte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3786;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (int)slot);
        yyr(writer);
    }

    public void EmitIndexedLoadOperation(KeyBinding2 left, VectorOperand right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)3786, (Register2)left, (Register2)right, (uint)slot));
    }

    /// <summary>
    /// Unsigned-slot context form. It differs from the sbyte form only in the uint widening.
    /// </summary>
    public void EmitIndexedLoadOperation(EmitContext context, VectorOperand right, byte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3786;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (uint)slot);
        yyr(writer);
    }

    /// <summary>
    /// The opcode depends on both operand types: ImmediateOperand with accumulator gives 2168,
    /// KeyBinding2 with accumulator 2169, ImmediateOperand with vector 2170, and KeyBinding2 with
    /// vector 2171. For example, a KeyBinding2 left with a VectorOperand right emits 2171.
    /// </summary>
    public void EmitMixedIndexedOperation(ImmediateOperand left, AccumulatorRegister right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2168, (Register2)left, (Register2)right, (int)slot));
    }

    public void EmitMixedIndexedOperation(KeyBinding2 left, AccumulatorRegister right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2169, (Register2)left, (Register2)right, (int)slot));
    }

    public void EmitMixedIndexedOperation(ImmediateOperand left, VectorOperand right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2170, (Register2)left, (Register2)right, (int)slot));
    }

    public void EmitMixedIndexedOperation(KeyBinding2 left, VectorOperand right, sbyte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2171, (Register2)left, (Register2)right, (int)slot));
    }

    /// <summary>
    /// The context form uses 3779, outside the 2168 to 2171 range of the register forms, and its
    /// right parameter is a vector.
    /// </summary>
    public void EmitMixedIndexedOperation(EmitContext context, VectorOperand right, sbyte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3779;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        // The resolved operand goes first, ahead of the vector and the signed slot.
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (int)slot);
        yyr(writer);
    }

    /// <summary>
    /// The unsigned-slot overloads follow the same four-way opcode table as the sbyte overloads
    /// above, starting at 2168.
    /// </summary>
    public void EmitMixedIndexedOperation(ImmediateOperand left, AccumulatorRegister right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2168, (Register2)left, (Register2)right, (uint)slot));
    }

    public void EmitMixedIndexedOperation(KeyBinding2 left, AccumulatorRegister right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2169, (Register2)left, (Register2)right, (uint)slot));
    }

    public void EmitMixedIndexedOperation(ImmediateOperand left, VectorOperand right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2170, (Register2)left, (Register2)right, (uint)slot));
    }

    public void EmitMixedIndexedOperation(KeyBinding2 left, VectorOperand right, byte slot)
    {
        yyr(CodeWriter.ujc((OpCode)2171, (Register2)left, (Register2)right, (uint)slot));
    }

    /// <summary>
    /// Same as the signed context form: opcode 3779, with slot widened to uint.
    /// </summary>
    public void EmitMixedIndexedOperation(EmitContext context, VectorOperand right, byte slot)
    {
        OperandSpec quantity = default;
        int opCode = 3779;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, in quantity, (Register2)right, (uint)slot);
        yyr(writer);
    }

    /// <summary>
    /// The methods from here to EmitSquareRootOperation use opcodes from 4179 to 4199. Each has a
    /// register-register form and a context form that share one number, and every one takes an
    /// accumulator as left.
    /// </summary>
    public void EmitMinimumOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4180, (Register2)left, (Register2)right));
    }

    /// <summary>
    /// Left register first, resolved operand second, as in every two-operand context method.
    /// </summary>
    public void EmitMinimumOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4180;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// The register and context forms both emit 4179.
    /// </summary>
    public void EmitMaximumOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4179, (Register2)left, (Register2)right));
    }

    public void EmitMaximumOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4179;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4196. The numbers in this group do not follow the order of the methods.
    /// </summary>
    public void EmitDifferenceOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4196, (Register2)left, (Register2)right));
    }

    public void EmitDifferenceOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4196;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4190.
    /// </summary>
    public void EmitSumOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4190, (Register2)left, (Register2)right));
    }

    public void EmitSumOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4190;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4197.
    /// </summary>
    public void EmitProductOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4197, (Register2)left, (Register2)right));
    }

    public void EmitProductOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4197;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4185.
    /// </summary>
    public void EmitQuotientOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4185, (Register2)left, (Register2)right));
    }

    public void EmitQuotientOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4185;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4191.
    /// </summary>
    public void EmitRemainderOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4191, (Register2)left, (Register2)right));
    }

    public void EmitRemainderOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4191;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4192.
    /// </summary>
    public void EmitConjunctionOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4192, (Register2)left, (Register2)right));
    }

    public void EmitConjunctionOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4192;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4186.
    /// </summary>
    public void EmitDisjunctionOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4186, (Register2)left, (Register2)right));
    }

    public void EmitDisjunctionOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4186;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4198.
    /// </summary>
    public void EmitExclusionOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4198, (Register2)left, (Register2)right));
    }

    public void EmitExclusionOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4198;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4183.
    /// </summary>
    public void EmitEqualityOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4183, (Register2)left, (Register2)right));
    }

    public void EmitEqualityOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4183;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4184.
    /// </summary>
    public void EmitInequalityOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4184, (Register2)left, (Register2)right));
    }

    public void EmitInequalityOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4184;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4187.
    /// </summary>
    public void EmitLessThanOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4187, (Register2)left, (Register2)right));
    }

    public void EmitLessThanOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4187;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4193.
    /// </summary>
    public void EmitGreaterThanOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4193, (Register2)left, (Register2)right));
    }

    public void EmitGreaterThanOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4193;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4199, the highest number in this group.
    /// </summary>
    public void EmitLessOrEqualOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4199, (Register2)left, (Register2)right));
    }

    public void EmitLessOrEqualOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4199;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4181.
    /// </summary>
    public void EmitGreaterOrEqualOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4181, (Register2)left, (Register2)right));
    }

    public void EmitGreaterOrEqualOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4181;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4194. The second operand is a register here, or the resolved operand in the
    /// context form.
    /// </summary>
    public void EmitShiftLeftOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4194, (Register2)left, (Register2)right));
    }

    public void EmitShiftLeftOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4194;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both forms emit 4188.
    /// </summary>
    public void EmitShiftRightOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4188, (Register2)left, (Register2)right));
    }

    public void EmitShiftRightOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4188;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Forwards both registers to ujc, left first, just like the binary methods above. Opcode 4182
    /// is the only thing that separates it from them.
    /// </summary>
    public void EmitNegateOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4182, (Register2)left, (Register2)right));
    }

    public void EmitNegateOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4182;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Same two-register shape with opcode 4189, in both the register and the context forms.
    /// </summary>
    public void EmitAbsoluteOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4189, (Register2)left, (Register2)right));
    }

    public void EmitAbsoluteOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4189;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Same two-register shape with opcode 4195, in both the register and the context forms.
    /// </summary>
    public void EmitSquareRootOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)4195, (Register2)left, (Register2)right));
    }

    public void EmitSquareRootOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 4195;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// From here, each operation pairs an accumulator opcode with the vector opcode one above it,
    /// for example 2573 and 2574. Each context form reuses the number of the register form that has
    /// the same left type.
    /// </summary>
    public void EmitReciprocalOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)2573, (Register2)left, (Register2)right));
    }

    public void EmitReciprocalOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)2574, (Register2)left, (Register2)right));
    }

    /// <summary>
    /// Accumulator context form with 2573; the vector context form below uses 2574.
    /// </summary>
    public void EmitReciprocalOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2573;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    public void EmitReciprocalOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2574;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Accumulator forms use 2577 and vector forms 2578.
    /// </summary>
    public void EmitWrapOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)2577, (Register2)left, (Register2)right));
    }

    public void EmitWrapOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)2578, (Register2)left, (Register2)right));
    }

    public void EmitWrapOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2577;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    public void EmitWrapOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2578;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Accumulator forms use 2569 and vector forms 2570.
    /// </summary>
    public void EmitSwapOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)2569, (Register2)left, (Register2)right));
    }

    public void EmitSwapOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)2570, (Register2)left, (Register2)right));
    }

    public void EmitSwapOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2569;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    public void EmitSwapOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2570;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Both overloads here take a vector left and emit 3011, outside the paired numbering of the
    /// neighbouring methods.
    /// </summary>
    public void EmitRoundOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)3011, (Register2)left, (Register2)right));
    }

    public void EmitRoundOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 3011;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Accumulator forms use 2592 and vector forms 2593.
    /// </summary>
    public void EmitFloorOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)2592, (Register2)left, (Register2)right));
    }

    public void EmitFloorOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)2593, (Register2)left, (Register2)right));
    }

    public void EmitFloorOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2592;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    public void EmitFloorOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2593;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Accumulator forms use 2596 and vector forms 2597.
    /// </summary>
    public void EmitCeilingOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)2596, (Register2)left, (Register2)right));
    }

    public void EmitCeilingOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)2597, (Register2)left, (Register2)right));
    }

    public void EmitCeilingOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2596;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    public void EmitCeilingOperation(VectorOperand left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2597;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }

    /// <summary>
    /// Accumulator forms use 2588 and the vector register form uses 2589, keeping the pattern of
    /// one step between the two.
    /// </summary>
    public void EmitClampOperation(AccumulatorRegister left, AccumulatorRegister right)
    {
        yyr(CodeWriter.ujc((OpCode)2588, (Register2)left, (Register2)right));
    }

    public void EmitClampOperation(VectorOperand left, VectorOperand right)
    {
        yyr(CodeWriter.ujc((OpCode)2589, (Register2)left, (Register2)right));
    }

    /// <summary>
    /// Accumulator context form with 2588. It resolves the operand and calls yyr the same way as
    /// every other context method.
    /// </summary>
    public void EmitClampOperation(AccumulatorRegister left, EmitContext context)
    {
        OperandSpec quantity = default;
        int opCode = 2588;
        Register2 register = (Register2)left;
        OperandSpec operand = context.jwd(yye());
        quantity = operand;
        CodeWriter writer = CodeWriter.ujc((OpCode)opCode, register, in quantity);
        yyr(writer);
    }
}
