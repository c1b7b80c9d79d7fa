/*
 * Builds one machine instruction per call: each method picks an opcode, has CodeWriter.Create
 * assemble it from the two operands, and passes the result to Emit together with the destination's
 * Flags. Overloads of one name differ only in operand kinds. An EmitContext operand is first
 * turned into an OperandSpec sized by GetOperandSize and then passed to Create by in reference.
 * Many groups ask UseFirstEncoding on every call and choose between two opcodes that sit two
 * numbers apart, so identical calls can produce different encodings if that answer changes between
 * them. The methods keep no state of their own; everything shared sits behind UseFirstEncoding,
 * GetOperandSize and Emit.
 */
using System;

public sealed partial class InstructionEmitter2
{
    /// <summary>
    /// Vector destination and general-register source with a single fixed opcode, so the encoding
    /// preference is never consulted here; the vector's Flags go to Emit unchanged.
    /// </summary>
    public void EmitOp2736(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2736, destination, source), destination.Flags);
    }

    /// <summary>
    /// EmitContext destination: the context cannot go to Create directly, so it is first converted
    /// to an OperandSpec whose size comes from GetOperandSize at the moment of this call.
    /// </summary>
    public void EmitOp2736(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        // The spec is a local so it can be passed by in reference; the Flags handed to Emit still
        // come from the context itself, not from the spec.
        Emit(CodeWriter.Create(OpCode.Op2736, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Register destination with a constant source, again one fixed opcode; the Flags passed on
    /// belong to the register destination, never to the constant.
    /// </summary>
    public void EmitOp2737(RegisterOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2737, destination, source), destination.Flags);
    }

    /// <summary>
    /// Same instruction as the register form above but aimed at an EmitContext destination, which
    /// goes through the usual sized OperandSpec conversion before Create sees it.
    /// </summary>
    public void EmitOp2737(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2737, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Vector-to-vector form whose opcode depends on UseFirstEncoding, read afresh on each call.
    /// Trace: if it returns true, Op2739 is written; if false, Op2741, two numbers higher.
    /// </summary>
    public void EmitOp2739(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2739 : OpCode.Op2741;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination pairs Op2740 with Op2742, each one above its vector counterpart, so
    /// within this group the destination kind shifts the opcode by one and the encoding preference
    /// shifts it by two.
    /// </summary>
    public void EmitOp2739(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2740 : OpCode.Op2742;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Constant destination has only one opcode, Op2743, so no preference check happens and the
    /// call always writes the same encoding whatever UseFirstEncoding would report.
    /// </summary>
    public void EmitOp2743(ConstantOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2743, destination, source), destination.Flags);
    }

    /// <summary>
    /// Source given as an EmitContext: the opcode is settled first, then the source is sized with
    /// GetOperandSize and handed over by in reference, while Flags still come from the vector
    /// destination.
    /// </summary>
    public void EmitOp2739(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2739 : OpCode.Op2741;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Same selection as the register overload above (Op2740 or Op2742), with the EmitContext
    /// source turned into a sized OperandSpec before Create is called.
    /// </summary>
    public void EmitOp2739(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2740 : OpCode.Op2742;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Fixed Op2743 with an EmitContext source; the constant destination supplies the Flags, so
    /// nothing carried by the context influences them.
    /// </summary>
    public void EmitOp2743(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2743, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Another two-way group: Op2748 when UseFirstEncoding is true, Op2750 otherwise. It has the
    /// same shape as the Op2739 group, with the register forms taking the odd neighbours.
    /// </summary>
    public void EmitOp2748(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2748 : OpCode.Op2750;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination chooses Op2749 or Op2751; mixing these up with the vector pair would
    /// encode the wrong destination kind.
    /// </summary>
    public void EmitOp2748(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2749 : OpCode.Op2751;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Constant destination form with a single opcode and no preference query.
    /// </summary>
    public void EmitOp2752(ConstantOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2752, destination, source), destination.Flags);
    }

    /// <summary>
    /// EmitContext source version of the vector form; the opcode choice is identical to the plain
    /// vector overload, only the source conversion differs.
    /// </summary>
    public void EmitOp2748(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2748 : OpCode.Op2750;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// EmitContext source version of the register form, choosing Op2749 or Op2751.
    /// </summary>
    public void EmitOp2748(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2749 : OpCode.Op2751;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Constant destination with an EmitContext source, fixed to Op2752.
    /// </summary>
    public void EmitOp2752(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2752, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Two-way group Op2730/Op2732 for a vector destination and vector source, decided by
    /// UseFirstEncoding at each call.
    /// </summary>
    public void EmitOp2730(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2730 : OpCode.Op2732;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination in the same group picks Op2731 or Op2733.
    /// </summary>
    public void EmitOp2730(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2731 : OpCode.Op2733;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Unlike the other two-way groups, the fixed-opcode member here takes a general-register
    /// source rather than a vector; Op2734 is written with no preference check.
    /// </summary>
    public void EmitOp2734(ConstantOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2734, destination, source), destination.Flags);
    }

    /// <summary>
    /// Vector destination with an EmitContext source; the spec is built after the opcode is chosen,
    /// and both are ready before Create runs.
    /// </summary>
    public void EmitOp2730(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2730 : OpCode.Op2732;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Register destination with an EmitContext source; same Op2731/Op2733 choice as the register
    /// overload.
    /// </summary>
    public void EmitOp2730(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2731 : OpCode.Op2733;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Constant destination with an EmitContext source, fixed Op2734.
    /// </summary>
    public void EmitOp2734(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2734, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Group Op2775/Op2777 for vector operands, resolved per call; for example a true preference
    /// gives Op2775 and a false one Op2777.
    /// </summary>
    public void EmitOp2775(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2775 : OpCode.Op2777;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination picks Op2776 or Op2778.
    /// </summary>
    public void EmitOp2775(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2776 : OpCode.Op2778;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Fixed-opcode member with a general-register source; Op2779 always, whatever the preference.
    /// </summary>
    public void EmitOp2779(ConstantOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2779, destination, source), destination.Flags);
    }

    /// <summary>
    /// EmitContext source counterpart of the vector form.
    /// </summary>
    public void EmitOp2775(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2775 : OpCode.Op2777;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// EmitContext source counterpart of the register form.
    /// </summary>
    public void EmitOp2775(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2776 : OpCode.Op2778;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// EmitContext source with constant destination, fixed Op2779.
    /// </summary>
    public void EmitOp2779(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2779, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Group Op2757/Op2759 following the same vector-then-register pattern as the groups above.
    /// </summary>
    public void EmitOp2757(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2757 : OpCode.Op2759;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination picks Op2758 or Op2760.
    /// </summary>
    public void EmitOp2757(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2758 : OpCode.Op2760;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Fixed Op2761 with a constant destination and general-register source.
    /// </summary>
    public void EmitOp2761(ConstantOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2761, destination, source), destination.Flags);
    }

    /// <summary>
    /// EmitContext source version of the vector overload.
    /// </summary>
    public void EmitOp2757(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2757 : OpCode.Op2759;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// EmitContext source version of the register overload.
    /// </summary>
    public void EmitOp2757(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2758 : OpCode.Op2760;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// EmitContext source version of the fixed Op2761 form.
    /// </summary>
    public void EmitOp2761(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2761, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Group Op2766/Op2768; this group's fixed member takes a vector source, like the Op2739 and
    /// Op2748 groups.
    /// </summary>
    public void EmitOp2766(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2766 : OpCode.Op2768;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination picks Op2767 or Op2769.
    /// </summary>
    public void EmitOp2766(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2767 : OpCode.Op2769;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Constant destination with vector source, fixed Op2770.
    /// </summary>
    public void EmitOp2770(ConstantOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2770, destination, source), destination.Flags);
    }

    /// <summary>
    /// Vector destination with an EmitContext source, Op2766 or Op2768.
    /// </summary>
    public void EmitOp2766(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2766 : OpCode.Op2768;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Register destination with an EmitContext source, Op2767 or Op2769.
    /// </summary>
    public void EmitOp2766(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2767 : OpCode.Op2769;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Constant destination with an EmitContext source, fixed Op2770.
    /// </summary>
    public void EmitOp2770(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2770, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// From here the sets vary the destination rather than the source: each opcode takes either a
    /// vector or an EmitContext destination, and none of them asks UseFirstEncoding.
    /// </summary>
    public void EmitOp2643(VectorOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2643, destination, source), destination.Flags);
    }

    /// <summary>
    /// The memory destination becomes a sized OperandSpec, and its Flags still come from the
    /// EmitContext.
    /// </summary>
    public void EmitOp2643(EmitContext destination, VectorOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2643, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Same layout with a general-register source, fixed Op2644.
    /// </summary>
    public void EmitOp2644(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2644, destination, source), destination.Flags);
    }

    public void EmitOp2644(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2644, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Constant source into a vector destination, fixed Op2645.
    /// </summary>
    public void EmitOp2645(VectorOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2645, destination, source), destination.Flags);
    }

    public void EmitOp2645(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2645, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Op2657 set mirrors the Op2643 set: vector or EmitContext destination, one opcode each.
    /// </summary>
    public void EmitOp2657(VectorOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2657, destination, source), destination.Flags);
    }

    public void EmitOp2657(EmitContext destination, VectorOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2657, in operand, source), destination.Flags);
    }

    public void EmitOp2658(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2658, destination, source), destination.Flags);
    }

    public void EmitOp2658(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2658, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Here the constant-source member takes a general-register destination rather than a vector,
    /// so its Flags come from that register.
    /// </summary>
    public void EmitOp2659(RegisterOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2659, destination, source), destination.Flags);
    }

    public void EmitOp2659(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2659, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Op2649 set with the same three source kinds, vector, register and constant, each with a
    /// vector and an EmitContext destination.
    /// </summary>
    public void EmitOp2649(VectorOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2649, destination, source), destination.Flags);
    }

    public void EmitOp2649(EmitContext destination, VectorOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2649, in operand, source), destination.Flags);
    }

    public void EmitOp2650(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2650, destination, source), destination.Flags);
    }

    public void EmitOp2650(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2650, in operand, source), destination.Flags);
    }

    public void EmitOp2651(VectorOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2651, destination, source), destination.Flags);
    }

    public void EmitOp2651(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2651, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Op2677 set; as with Op2659, its constant-source member writes to a general register.
    /// </summary>
    public void EmitOp2677(VectorOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2677, destination, source), destination.Flags);
    }

    public void EmitOp2677(EmitContext destination, VectorOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2677, in operand, source), destination.Flags);
    }

    public void EmitOp2678(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2678, destination, source), destination.Flags);
    }

    public void EmitOp2678(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2678, in operand, source), destination.Flags);
    }

    public void EmitOp2679(RegisterOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2679, destination, source), destination.Flags);
    }

    public void EmitOp2679(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2679, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Op2667 set, with the constant source going to a vector destination.
    /// </summary>
    public void EmitOp2667(VectorOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2667, destination, source), destination.Flags);
    }

    public void EmitOp2667(EmitContext destination, VectorOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2667, in operand, source), destination.Flags);
    }

    public void EmitOp2668(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2668, destination, source), destination.Flags);
    }

    public void EmitOp2668(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2668, in operand, source), destination.Flags);
    }

    public void EmitOp2669(VectorOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2669, destination, source), destination.Flags);
    }

    public void EmitOp2669(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2669, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Op2637 set; its constant-source member again writes to a general register.
    /// </summary>
    public void EmitOp2637(VectorOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2637, destination, source), destination.Flags);
    }

    public void EmitOp2637(EmitContext destination, VectorOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2637, in operand, source), destination.Flags);
    }

    public void EmitOp2638(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2638, destination, source), destination.Flags);
    }

    public void EmitOp2638(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2638, in operand, source), destination.Flags);
    }

    public void EmitOp2639(RegisterOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2639, destination, source), destination.Flags);
    }

    public void EmitOp2639(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2639, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Immediate destination forms call the Emit overload without Flags, since ImmediateOperand2
    /// supplies none here; each source kind has its own fixed opcode, from Op2828 through Op2830.
    /// </summary>
    public void EmitOp2828(ImmediateOperand2 destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2828, destination, source));
    }

    public void EmitOp2829(ImmediateOperand2 destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2829, destination, source));
    }

    public void EmitOp2830(ImmediateOperand2 destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2830, destination, source));
    }

    /// <summary>
    /// Op2868 set, built like the destination-varying sets above; its constant source goes to a
    /// general register.
    /// </summary>
    public void EmitOp2868(VectorOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2868, destination, source), destination.Flags);
    }

    public void EmitOp2868(EmitContext destination, VectorOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2868, in operand, source), destination.Flags);
    }

    public void EmitOp2869(VectorOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2869, destination, source), destination.Flags);
    }

    public void EmitOp2869(EmitContext destination, RegisterOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2869, in operand, source), destination.Flags);
    }

    public void EmitOp2870(RegisterOperand destination, ConstantOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2870, destination, source), destination.Flags);
    }

    public void EmitOp2870(EmitContext destination, ConstantOperand source)
    {
        OperandSpec operand = destination.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2870, in operand, source), destination.Flags);
    }

    /// <summary>
    /// Back to preference-driven groups: Op2872 when UseFirstEncoding is true, Op2874 otherwise.
    /// </summary>
    public void EmitOp2872(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2872 : OpCode.Op2874;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination picks Op2873 or Op2875.
    /// </summary>
    public void EmitOp2872(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2873 : OpCode.Op2875;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Constant destination with vector source, fixed Op2876.
    /// </summary>
    public void EmitOp2876(ConstantOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2876, destination, source), destination.Flags);
    }

    /// <summary>
    /// EmitContext source: the opcode choice matches the vector overload, and the source is sized
    /// at call time.
    /// </summary>
    public void EmitOp2872(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2872 : OpCode.Op2874;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    public void EmitOp2872(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2873 : OpCode.Op2875;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    public void EmitOp2876(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2876, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Group Op2881/Op2883, with the register forms using Op2882/Op2884.
    /// </summary>
    public void EmitOp2881(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2881 : OpCode.Op2883;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    public void EmitOp2881(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2882 : OpCode.Op2884;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Constant destination with vector source, fixed Op2885.
    /// </summary>
    public void EmitOp2885(ConstantOperand destination, VectorOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2885, destination, source), destination.Flags);
    }

    /// <summary>
    /// EmitContext source for the vector destination.
    /// </summary>
    public void EmitOp2881(VectorOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2881 : OpCode.Op2883;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// EmitContext source for the register destination.
    /// </summary>
    public void EmitOp2881(RegisterOperand destination, EmitContext source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2882 : OpCode.Op2884;
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(opCode, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// EmitContext source for the constant destination, fixed Op2885.
    /// </summary>
    public void EmitOp2885(ConstantOperand destination, EmitContext source)
    {
        OperandSpec operand = source.ToOperandSpec(GetOperandSize());
        Emit(CodeWriter.Create(OpCode.Op2885, destination, in operand), destination.Flags);
    }

    /// <summary>
    /// Last two-way group: Op2863 when the preference holds, Op2865 otherwise.
    /// </summary>
    public void EmitOp2863(VectorOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2863 : OpCode.Op2865;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Register destination picks Op2864 or Op2866.
    /// </summary>
    public void EmitOp2863(RegisterOperand destination, VectorOperand source)
    {
        OpCode opCode = UseFirstEncoding() ? OpCode.Op2864 : OpCode.Op2866;
        Emit(CodeWriter.Create(opCode, destination, source), destination.Flags);
    }

    /// <summary>
    /// Fixed Op2867 with a general-register source; there is no EmitContext overload for this
    /// opcode, unlike its neighbours.
    /// </summary>
    public void EmitOp2867(ConstantOperand destination, RegisterOperand source)
    {
        Emit(CodeWriter.Create(OpCode.Op2867, destination, source), destination.Flags);
    }
}
