public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// Chooses one of three load-immediate encodings from the current bit width, then encodes it
    /// with the immediate. The full 64-bit value is passed on whichever width is chosen, and this
    /// method does no range check, so a value wider than a 16- or 32-bit encoding still reaches
    /// CodeWriter.CreateImmediate unchanged.
    /// </summary>
    public void EmitLoadImmediate(ulong immediate)
    {
        OpCode opCode;
        // Only an exact 64 selects the 64-bit opcode. Any other width of 32 or more, such as 48 or
        // 128, falls to the 32-bit opcode, and anything below 32, such as 16, 8 or 0, takes the
        // 16-bit opcode. GetBitness is called again in the else branch rather than being stored.
        if (GetBitness() == 64)
        {
            opCode = OpCode.LoadImmediate64;
        }
        else
        {
            opCode = GetBitness() >= 32 ? OpCode.LoadImmediate32 : OpCode.LoadImmediate16;
        }
        // This is the only method here that uses CreateImmediate, so the value is carried with the
        // opcode. Every other method goes through Create with operands or with none.
        Encode(CodeWriter.CreateImmediate(opCode, immediate));
    }

    /// <summary>
    /// Emits a fixed opcode with no operands. The bit width is not read, so 16-, 32- and 64-bit
    /// modes make the same encoding request.
    /// </summary>
    public void EmitReturn()
    {
        Encode(CodeWriter.Create(OpCode.Return));
    }

    /// <summary>
    /// Uses the same three-way width ladder as EmitLoadImmediate. For example, width 64 gives
    /// LoadRegister64, 32 gives LoadRegister32, and 16 gives LoadRegister16. No register argument
    /// is taken, so the call picks only the encoding width.
    /// </summary>
    public void EmitLoadRegister()
    {
        OpCode opCode;
        if (GetBitness() == 64)
        {
            opCode = OpCode.LoadRegister64;
        }
        else
        {
            opCode = GetBitness() >= 32 ? OpCode.LoadRegister32 : OpCode.LoadRegister16;
        }
        Encode(CodeWriter.Create(opCode));
    }

    /// <summary>
    /// Mirrors EmitLoadRegister with the store opcodes. Each width-selecting method repeats its own
    /// copy of the comparison, so a change to the width rules has to be made in all four ladders to
    /// keep loads, stores and status reads consistent.
    /// </summary>
    public void EmitStoreRegister()
    {
        OpCode opCode;
        if (GetBitness() == 64)
        {
            opCode = OpCode.StoreRegister64;
        }
        else
        {
            opCode = GetBitness() >= 32 ? OpCode.StoreRegister32 : OpCode.StoreRegister16;
        }
        Encode(CodeWriter.Create(opCode));
    }

    /// <summary>
    /// Push, Pop, Call, Jump and the two conditional jumps all emit a bare opcode, with no operands
    /// and no width selection.
    /// </summary>
    public void EmitPush()
    {
        Encode(CodeWriter.Create(OpCode.Push));
    }

    /// <summary>
    /// Emitted on its own, apart from EmitPush. Nothing in this class counts pushes against pops,
    /// so keeping the stack balanced is the caller's job.
    /// </summary>
    public void EmitPop()
    {
        Encode(CodeWriter.Create(OpCode.Pop));
    }

    /// <summary>
    /// Takes no target argument; only the opcode is encoded.
    /// </summary>
    public void EmitCall()
    {
        Encode(CodeWriter.Create(OpCode.Call));
    }

    /// <summary>
    /// Unconditional jump with no operand. Like Call, it gets no destination from this method.
    /// </summary>
    public void EmitJump()
    {
        Encode(CodeWriter.Create(OpCode.Jump));
    }

    /// <summary>
    /// The conditional jumps carry no condition operand. The only link between them and the compare
    /// or flag instructions is the order in which the caller emits them into the buffer.
    /// </summary>
    public void EmitJumpIfZero()
    {
        Encode(CodeWriter.Create(OpCode.JumpIfZero));
    }

    /// <summary>
    /// Same form as EmitJumpIfZero, with only the opcode changed. Swapping the two reverses the
    /// branch sense.
    /// </summary>
    public void EmitJumpIfNotZero()
    {
        Encode(CodeWriter.Create(OpCode.JumpIfNotZero));
    }

    /// <summary>
    /// The memory description is turned into an operand by ToOperandSpec with the width read at
    /// this call, not when the EmitContext was built. Reusing one EmitContext after the width
    /// changes passes the new width.
    /// </summary>
    public void EmitLoadMemory(EmitContext memory)
    {
        Encode(CodeWriter.Create(OpCode.LoadMemory, memory.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Converts the memory operand the same way as EmitLoadMemory; only the opcode differs.
    /// </summary>
    public void EmitStoreMemory(EmitContext memory)
    {
        Encode(CodeWriter.Create(OpCode.StoreMemory, memory.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Another memory-operand form using the same conversion at the current width.
    /// </summary>
    public void EmitLeaMemory(EmitContext memory)
    {
        Encode(CodeWriter.Create(OpCode.LeaMemory, memory.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// CompareFlags and SetFlags take no operands and ignore the width.
    /// </summary>
    public void EmitCompareFlags()
    {
        Encode(CodeWriter.Create(OpCode.CompareFlags));
    }

    public void EmitSetFlags()
    {
        Encode(CodeWriter.Create(OpCode.SetFlags));
    }

    /// <summary>
    /// Memory-operand arithmetic that converts the EmitContext at the current width. EmitSubMemory
    /// below has the same shape with a different opcode.
    /// </summary>
    public void EmitAddMemory(EmitContext memory)
    {
        Encode(CodeWriter.Create(OpCode.AddMemory, memory.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Bare opcode with no operands or width choice.
    /// </summary>
    public void EmitNegate()
    {
        Encode(CodeWriter.Create(OpCode.Negate));
    }

    /// <summary>
    /// Bare opcode. It is encoded like any other, with no extra ordering done here.
    /// </summary>
    public void EmitBarrier()
    {
        Encode(CodeWriter.Create(OpCode.Barrier));
    }

    /// <summary>
    /// Subtract counterpart of EmitAddMemory, converting the memory operand the same way.
    /// </summary>
    public void EmitSubMemory(EmitContext memory)
    {
        Encode(CodeWriter.Create(OpCode.SubMemory, memory.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// The third width-selected single opcode, on the same ladder. For example, width 64 gives
    /// LoadStatus64, 40 gives LoadStatus32, and 8 gives LoadStatus16.
    /// </summary>
    public void EmitLoadStatus()
    {
        OpCode opCode;
        if (GetBitness() == 64)
        {
            opCode = OpCode.LoadStatus64;
        }
        else
        {
            opCode = GetBitness() >= 32 ? OpCode.LoadStatus32 : OpCode.LoadStatus16;
        }
        Encode(CodeWriter.Create(opCode));
    }

    /// <summary>
    /// Bare opcode with no operands, emitted in the same form in every width.
    /// </summary>
    public void EmitExchange()
    {
        Encode(CodeWriter.Create(OpCode.Exchange));
    }

    /// <summary>
    /// Each packed operation below has six overloads over three operand kinds: CellAddress,
    /// ImmediateOperand and KeyBinding2. The opcode suffix follows the destination's kind. Because
    /// the choice is made by C# overload resolution on the static argument types, mixing two
    /// different kinds in the register-to-register form does not compile.
    /// </summary>
    public void EmitAddPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.AddPacked_Cell, destination, source));
    }

    /// <summary>
    /// The ImmediateOperand pair maps to the _Immediate opcode, and the type is used for both
    /// destination and source.
    /// </summary>
    public void EmitAddPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.AddPacked_Immediate, destination, source));
    }

    /// <summary>
    /// The KeyBinding2 pair maps to the _Key opcode, with the destination passed first, as in all
    /// these methods.
    /// </summary>
    public void EmitAddPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.AddPacked_Key, destination, source));
    }

    /// <summary>
    /// The memory-source form reuses the same opcode as the CellAddress pair, AddPacked_Cell. The
    /// two calls differ only in the second operand, which is built by ToOperandSpec at the current
    /// width.
    /// </summary>
    public void EmitAddPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AddPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Memory source for the ImmediateOperand kind, sharing AddPacked_Immediate with the register
    /// pair above.
    /// </summary>
    public void EmitAddPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AddPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Memory source for the KeyBinding2 kind, sharing AddPacked_Key.
    /// </summary>
    public void EmitAddPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AddPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Subtraction follows the addition layout exactly. Arguments go to CodeWriter.Create in the
    /// order destination then source, so swapping them at a call site changes which operand is
    /// written, not just the operand order.
    /// </summary>
    public void EmitSubPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.SubPacked_Cell, destination, source));
    }

    public void EmitSubPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.SubPacked_Immediate, destination, source));
    }

    public void EmitSubPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.SubPacked_Key, destination, source));
    }

    /// <summary>
    /// As with addition, the memory form shares SubPacked_Cell with the register form.
    /// </summary>
    public void EmitSubPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.SubPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitSubPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.SubPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitSubPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.SubPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Multiplication has the same six overloads. Only the opcode family name changes from the
    /// blocks above.
    /// </summary>
    public void EmitMulPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.MulPacked_Cell, destination, source));
    }

    public void EmitMulPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.MulPacked_Immediate, destination, source));
    }

    public void EmitMulPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.MulPacked_Key, destination, source));
    }

    /// <summary>
    /// The memory source is converted at emission time, like every EmitContext argument in this
    /// class.
    /// </summary>
    public void EmitMulPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MulPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitMulPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MulPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitMulPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MulPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Division uses the same pattern. Operand order matters here, because the destination is
    /// passed first and the source second.
    /// </summary>
    public void EmitDivPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.DivPacked_Cell, destination, source));
    }

    public void EmitDivPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.DivPacked_Immediate, destination, source));
    }

    public void EmitDivPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.DivPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source division shares DivPacked_Cell with the register pair.
    /// </summary>
    public void EmitDivPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.DivPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitDivPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.DivPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitDivPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.DivPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Minimum uses the six-overload layout with the MinPacked opcodes.
    /// </summary>
    public void EmitMinPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.MinPacked_Cell, destination, source));
    }

    public void EmitMinPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.MinPacked_Immediate, destination, source));
    }

    public void EmitMinPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.MinPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory source for the CellAddress kind, converted with the current width.
    /// </summary>
    public void EmitMinPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MinPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitMinPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MinPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitMinPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MinPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Maximum mirrors the minimum block. Pasting one block into another means changing all six
    /// opcode names together.
    /// </summary>
    public void EmitMaxPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.MaxPacked_Cell, destination, source));
    }

    public void EmitMaxPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.MaxPacked_Immediate, destination, source));
    }

    public void EmitMaxPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.MaxPacked_Key, destination, source));
    }

    /// <summary>
    /// Shares MaxPacked_Cell with the register pair.
    /// </summary>
    public void EmitMaxPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MaxPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitMaxPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MaxPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitMaxPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.MaxPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Bitwise AND over the same three operand kinds.
    /// </summary>
    public void EmitAndPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.AndPacked_Cell, destination, source));
    }

    public void EmitAndPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.AndPacked_Immediate, destination, source));
    }

    public void EmitAndPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.AndPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source AND reuses AndPacked_Cell.
    /// </summary>
    public void EmitAndPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AndPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitAndPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AndPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitAndPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AndPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Bitwise OR with the identical layout.
    /// </summary>
    public void EmitOrPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.OrPacked_Cell, destination, source));
    }

    public void EmitOrPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.OrPacked_Immediate, destination, source));
    }

    public void EmitOrPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.OrPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source OR for the CellAddress kind.
    /// </summary>
    public void EmitOrPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.OrPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitOrPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.OrPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitOrPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.OrPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Bitwise XOR follows the same layout. Passing one operand as both destination and source is
    /// accepted here, because no argument check is made.
    /// </summary>
    public void EmitXorPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.XorPacked_Cell, destination, source));
    }

    public void EmitXorPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.XorPacked_Immediate, destination, source));
    }

    public void EmitXorPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.XorPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source XOR shares XorPacked_Cell.
    /// </summary>
    public void EmitXorPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.XorPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitXorPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.XorPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitXorPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.XorPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// AND-NOT has the same shape. Unlike AND, its two operands play different roles, so
    /// destination and source are not interchangeable.
    /// </summary>
    public void EmitAndNotPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.AndNotPacked_Cell, destination, source));
    }

    public void EmitAndNotPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.AndNotPacked_Immediate, destination, source));
    }

    public void EmitAndNotPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.AndNotPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory source for AND-NOT, converted at the current width.
    /// </summary>
    public void EmitAndNotPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AndNotPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitAndNotPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AndNotPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitAndNotPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.AndNotPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// The shift amount is given only as a second operand of the same kind or as memory; no
    /// overload takes a plain integer count.
    /// </summary>
    public void EmitShiftLeftPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftLeftPacked_Cell, destination, source));
    }

    public void EmitShiftLeftPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftLeftPacked_Immediate, destination, source));
    }

    public void EmitShiftLeftPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftLeftPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source left shift, sharing ShiftLeftPacked_Cell.
    /// </summary>
    public void EmitShiftLeftPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftLeftPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitShiftLeftPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftLeftPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitShiftLeftPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftLeftPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Right-shift counterpart with the same six overloads.
    /// </summary>
    public void EmitShiftRightPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftRightPacked_Cell, destination, source));
    }

    public void EmitShiftRightPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftRightPacked_Immediate, destination, source));
    }

    public void EmitShiftRightPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftRightPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source right shift for the CellAddress kind.
    /// </summary>
    public void EmitShiftRightPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftRightPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitShiftRightPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftRightPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitShiftRightPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.ShiftRightPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// The equality compare passes the destination first, so its result operand is the first
    /// argument, just as in the arithmetic blocks.
    /// </summary>
    public void EmitCompareEqualPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.CompareEqualPacked_Cell, destination, source));
    }

    public void EmitCompareEqualPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.CompareEqualPacked_Immediate, destination, source));
    }

    public void EmitCompareEqualPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.CompareEqualPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source equality compare, sharing CompareEqualPacked_Cell.
    /// </summary>
    public void EmitCompareEqualPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.CompareEqualPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitCompareEqualPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.CompareEqualPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitCompareEqualPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.CompareEqualPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// The greater-than compare has the same shape. Swapping destination and source reverses the
    /// comparison, which does not happen for equality.
    /// </summary>
    public void EmitCompareGreaterPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.CompareGreaterPacked_Cell, destination, source));
    }

    public void EmitCompareGreaterPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.CompareGreaterPacked_Immediate, destination, source));
    }

    public void EmitCompareGreaterPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.CompareGreaterPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source greater-than compare for the CellAddress kind.
    /// </summary>
    public void EmitCompareGreaterPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.CompareGreaterPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitCompareGreaterPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.CompareGreaterPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitCompareGreaterPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.CompareGreaterPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Unpack-low uses the same six-overload layout and depends on argument order.
    /// </summary>
    public void EmitUnpackLowPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackLowPacked_Cell, destination, source));
    }

    public void EmitUnpackLowPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackLowPacked_Immediate, destination, source));
    }

    public void EmitUnpackLowPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackLowPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source unpack-low, converted with the current width.
    /// </summary>
    public void EmitUnpackLowPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackLowPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitUnpackLowPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackLowPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitUnpackLowPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackLowPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Unpack-high mirrors unpack-low with its own opcodes.
    /// </summary>
    public void EmitUnpackHighPacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackHighPacked_Cell, destination, source));
    }

    public void EmitUnpackHighPacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackHighPacked_Immediate, destination, source));
    }

    public void EmitUnpackHighPacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackHighPacked_Key, destination, source));
    }

    /// <summary>
    /// Memory-source unpack-high shares UnpackHighPacked_Cell.
    /// </summary>
    public void EmitUnpackHighPacked(CellAddress destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackHighPacked_Cell, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitUnpackHighPacked(ImmediateOperand destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackHighPacked_Immediate, destination, source.ToOperandSpec(GetBitness())));
    }

    public void EmitUnpackHighPacked(KeyBinding2 destination, EmitContext source)
    {
        Encode(CodeWriter.Create(OpCode.UnpackHighPacked_Key, destination, source.ToOperandSpec(GetBitness())));
    }

    /// <summary>
    /// Scalar moves take only FpuRegister operands. They use a single opcode, MoveScalar, for both
    /// overloads.
    /// </summary>
    public void EmitMoveScalar(FpuRegister destination, FpuRegister source)
    {
        Encode(CodeWriter.Create(OpCode.MoveScalar, destination, source));
    }

    /// <summary>
    /// The EmitContext is the first operand here, so it is converted at the current width and
    /// passed in the destination position, ahead of the register source.
    /// </summary>
    public void EmitMoveScalar(EmitContext destination, FpuRegister source)
    {
        Encode(CodeWriter.Create(OpCode.MoveScalar, destination.ToOperandSpec(GetBitness()), source));
    }

    /// <summary>
    /// The packed moves reverse the layout used by arithmetic. Their EmitContext overloads take
    /// memory as the destination and a register of the matching kind as the source.
    /// </summary>
    public void EmitMovePacked(CellAddress destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.MovePacked_Cell, destination, source));
    }

    /// <summary>
    /// The memory destination is converted before the CellAddress source and shares the
    /// MovePacked_Cell opcode with the register pair.
    /// </summary>
    public void EmitMovePacked(EmitContext destination, CellAddress source)
    {
        Encode(CodeWriter.Create(OpCode.MovePacked_Cell, destination.ToOperandSpec(GetBitness()), source));
    }

    public void EmitMovePacked(ImmediateOperand destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.MovePacked_Immediate, destination, source));
    }

    /// <summary>
    /// Memory destination with an ImmediateOperand source, using MovePacked_Immediate.
    /// </summary>
    public void EmitMovePacked(EmitContext destination, ImmediateOperand source)
    {
        Encode(CodeWriter.Create(OpCode.MovePacked_Immediate, destination.ToOperandSpec(GetBitness()), source));
    }

    public void EmitMovePacked(KeyBinding2 destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.MovePacked_Key, destination, source));
    }

    /// <summary>
    /// Memory destination with a KeyBinding2 source, using MovePacked_Key. As elsewhere, the width
    /// is read when this call is made.
    /// </summary>
    public void EmitMovePacked(EmitContext destination, KeyBinding2 source)
    {
        Encode(CodeWriter.Create(OpCode.MovePacked_Key, destination.ToOperandSpec(GetBitness()), source));
    }
}
