/*
 * Builds one instruction per call from typed operands and hands it to yyr. Each method converts
 * its operands to Register2, picks an OpCode, has CodeWriter.ujc build the instruction, and passes
 * the result to yyr, usually with flags read from the destination operand. The three-register
 * overloads name every operand as a register. The masked overloads name two registers and take the
 * last operand as an OperandSpec from context.jwd(yye()), so yye() is read before ujc runs. Many
 * opcodes are chosen at call time by yyf(); a few masked forms also consult context.jvu() and OR
 * context.jvt into the flags.
 */
using System;

#nullable disable
[ByteData((byte) 0)]
[Version((byte) 1)]
public sealed partial class InstructionEmitter2
{
  /// <summary>
  /// Builds a two-register instruction under the fixed opcode 2499, with an OperandSpec from the
  /// context as its last operand. It is the only one of the opening methods that passes flags to
  /// yyr: the destination's yxg.
  /// </summary>
  public void EmitMaskedMemoryPair(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    // context.jwd receives whatever yye() returns at this moment. ujc takes the resulting
    // OperandSpec through in, by read-only reference, so it cannot reassign this local.
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2499, register1, register2, in operandSpec);
    yyr(instruction, destination.yxg);
  }

  /// <summary>
  /// In this overload the OperandSpec comes first in the ujc call and the two vector registers
  /// follow it. The destination-first overload places them the other way round and uses 3271, not
  /// 3281. yyr gets no flags here, so no operand flag field reaches the output.
  /// </summary>
  public void EmitMaskedCompare(EmitContext context, VectorOperand left, VectorOperand right)
  {
    OperandSpec operandSpec = context.jwd(yye());
    // The ujc overload is picked by argument shape: here the OperandSpec leads, while the
    // destination-first methods pass the registers before it.
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3281, in operandSpec, (Register2) left, (Register2) right);
    yyr(instruction);
  }

  /// <summary>
  /// Register counterpart of the context-first vector form. Its opcode, 3282, is one above the
  /// vector form's 3281, and it likewise passes no flags.
  /// </summary>
  public void EmitMaskedCompare(EmitContext context, RegisterOperand left, RegisterOperand right)
  {
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3282, in operandSpec, (Register2) left, (Register2) right);
    yyr(instruction);
  }

  /// <summary>
  /// Because the EmitContext parameter comes last, the registers precede the OperandSpec in the ujc
  /// call and the opcode is 3271. The position of the context parameter alone separates this
  /// overload from the one at 3281.
  /// </summary>
  public void EmitMaskedCompare(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3271, register1, register2, in operandSpec);
    yyr(instruction);
  }

  /// <summary>
  /// Register variant of the destination-first compare, fixed at 3272. Like every EmitMaskedCompare
  /// overload, it calls yyr without flags.
  /// </summary>
  public void EmitMaskedCompare(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3272, register1, register2, in operandSpec);
    yyr(instruction);
  }

  /// <summary>
  /// Mirrors the context-first EmitMaskedCompare with every opcode raised by two. The vector forms
  /// use 3281 and 3283, the register forms 3282 and 3284. No flags are passed.
  /// </summary>
  public void EmitMaskedCompareSwap(EmitContext context, VectorOperand left, VectorOperand right)
  {
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3283, in operandSpec, (Register2) left, (Register2) right);
    yyr(instruction);
  }

  /// <summary>
  /// Context-first register form at 3284, two above EmitMaskedCompare's 3282. The OperandSpec leads
  /// the two registers in the ujc call.
  /// </summary>
  public void EmitMaskedCompareSwap(EmitContext context, RegisterOperand left, RegisterOperand right)
  {
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3284, in operandSpec, (Register2) left, (Register2) right);
    yyr(instruction);
  }

  /// <summary>
  /// Destination-first vector form at 3273, two above EmitMaskedCompare's 3271. yyr receives the
  /// instruction alone.
  /// </summary>
  public void EmitMaskedCompareSwap(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3273, register1, register2, in operandSpec);
    yyr(instruction);
  }

  /// <summary>
  /// Destination-first register form at 3274. This completes the 3271–3274 and 3281–3284 ranges
  /// that the compare and compare-swap overloads share.
  /// </summary>
  public void EmitMaskedCompareSwap(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3274, register1, register2, in operandSpec);
    yyr(instruction);
  }

  /// <summary>
  /// Three-register blend for vector operands. yyf() chooses the opcode, and the destination's hlm
  /// flags go with the instruction. The register and constant overloads use the next numbers up, so
  /// vector, register and constant stay in that order within the family.
  /// </summary>
  public void EmitBlendWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    // The test is negated, so the false result is listed first. When yyf() returns false the
    // opcode is 2975; when it returns true it is 2973.
    OpCode opCode = !yyf() ? (OpCode) 2975 : (OpCode) 2973;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register form of the blend: 2976 when yyf() is false and 2974 when it is true. Flags come from
  /// the destination's Flags property, not from hlm.
  /// </summary>
  public void EmitBlendWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2976 : (OpCode) 2974;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// The constant form always uses 2977 and never consults yyf(). Its flags are the destination's
  /// yxg.
  /// </summary>
  public void EmitBlendWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2977, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Picks the same opcode as the three-register vector blend, but the third operand is the
  /// OperandSpec from the context. The flags are hlm alone; context.jvt is not merged in, unlike in
  /// EmitMaskedShift.
  /// </summary>
  public void EmitMaskedBlend(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    // The opcode choice follows the OperandSpec lookup, so yye() runs before yyf(). With yyf()
    // true this yields 2973, otherwise 2975.
    OpCode opCode = !yyf() ? (OpCode) 2975 : (OpCode) 2973;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register blend: 2974 when yyf() is true, else 2976. The destination's Flags go to yyr
  /// unchanged.
  /// </summary>
  public void EmitMaskedBlend(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2976 : (OpCode) 2974;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant blend with the fixed opcode 2977. The destination's yxg flags are passed
  /// without anything from the context.
  /// </summary>
  public void EmitMaskedBlendWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2977, register1, register2, in operandSpec);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector shift: 2979 when yyf() is true, 2981 when it is false. The destination's
  /// hlm flags are attached.
  /// </summary>
  public void EmitShiftWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2981 : (OpCode) 2979;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register shift: 2980 when yyf() is true, 2982 otherwise. Flags come from destination.Flags.
  /// </summary>
  public void EmitShiftWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2982 : (OpCode) 2980;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant shift at the fixed opcode 2983, with the destination's yxg flags.
  /// </summary>
  public void EmitShiftWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2983, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector shift. The opcode depends on the context as well as on yyf(), and the context's
  /// jvt flags are merged into the destination's.
  /// </summary>
  public void EmitMaskedShift(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    // context.jvu() is evaluated first. If it is true the opcode is 2981 and yyf() is never
    // called. If it is false, yyf() true gives 2979 and yyf() false gives 2981. So 2979 is
    // produced only when jvu() is false and yyf() is true.
    OpCode opCode = context.jvu() ? (OpCode) 2981 : (!yyf() ? (OpCode) 2981 : (OpCode) 2979);
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    // Bitwise OR of the two flag sets, done as int and cast back. For example, a destination with
    // bit 1 set and a context jvt with bit 4 set give 5, and a bit set on both sides appears once.
    EmitFlags flags = (EmitFlags) ((int) destination.hlm | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register counterpart of the masked shift. jvu() true forces 2982; otherwise yyf() true gives
  /// 2980 and yyf() false gives 2982. Flags are destination.Flags ORed with context.jvt.
  /// </summary>
  public void EmitMaskedShift(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    // The outer condition takes priority, so a true jvu() decides the opcode even when yyf() would
    // have given 2980.
    OpCode opCode = context.jvu() ? (OpCode) 2982 : (!yyf() ? (OpCode) 2982 : (OpCode) 2980);
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.Flags | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant shift at 2983, which is the same fixed opcode as the three-register constant
  /// form. Its flags are yxg ORed with context.jvt.
  /// </summary>
  public void EmitMaskedShiftWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2983, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.yxg | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// The pack family uses fixed opcodes and never calls yyf(). This vector form is always 2984 and
  /// carries the hlm flags.
  /// </summary>
  public void EmitPackWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2984, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register pack, always 2985, with the destination's Flags.
  /// </summary>
  public void EmitPackWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2985, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant pack, always 2986, with the destination's yxg flags.
  /// </summary>
  public void EmitPackWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2986, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector pack at 2984. The context's jvt is ORed into the destination's hlm flags.
  /// </summary>
  public void EmitMaskedPack(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2984, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.hlm | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register pack at 2985. Flags are destination.Flags ORed with context.jvt.
  /// </summary>
  public void EmitMaskedPack(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2985, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.Flags | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant pack at 2986. Flags are yxg ORed with context.jvt.
  /// </summary>
  public void EmitMaskedPackWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2986, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.yxg | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector unpack: 2447 when yyf() is true, 2449 when it is false. The
  /// destination's hlm flags are passed.
  /// </summary>
  public void EmitUnpackWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2449 : (OpCode) 2447;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register unpack: 2448 for yyf() true and 2450 for false, with destination.Flags.
  /// </summary>
  public void EmitUnpackWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2450 : (OpCode) 2448;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant unpack at the fixed opcode 2451, with yxg flags.
  /// </summary>
  public void EmitUnpackWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2451, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector unpack. It chooses between 2447 and 2449 exactly as the three-register form
  /// does. Only the destination's hlm flags are passed; jvt is not merged in.
  /// </summary>
  public void EmitMaskedUnpack(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2449 : (OpCode) 2447;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register unpack: 2448 or 2450 by yyf(). Flags come from the destination alone.
  /// </summary>
  public void EmitMaskedUnpack(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2450 : (OpCode) 2448;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant unpack at 2451, passing yxg unchanged.
  /// </summary>
  public void EmitMaskedUnpackWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2451, register1, register2, in operandSpec);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector add: 2312 when yyf() is true, else 2314. The hlm flags are attached.
  /// </summary>
  public void EmitAddWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2314 : (OpCode) 2312;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register add: 2313 when yyf() is true, else 2315. Flags come from destination.Flags.
  /// </summary>
  public void EmitAddWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2315 : (OpCode) 2313;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant add at 2316, with no yyf() choice.
  /// </summary>
  public void EmitAddWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2316, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector add, choosing 2312 or 2314 by yyf(). It never consults jvu() and passes only
  /// hlm, so the context contributes just the OperandSpec.
  /// </summary>
  public void EmitMaskedAdd(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2314 : (OpCode) 2312;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register add, choosing 2313 or 2315. The destination's Flags are passed unchanged.
  /// </summary>
  public void EmitMaskedAdd(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2315 : (OpCode) 2313;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant add at 2316, with yxg flags only.
  /// </summary>
  public void EmitMaskedAddWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2316, register1, register2, in operandSpec);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector subtract: 2994 when yyf() is true, 2996 when it is false.
  /// </summary>
  public void EmitSubtractWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2996 : (OpCode) 2994;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register subtract: 2995 when yyf() is true, 2997 when it is false. Flags come from
  /// destination.Flags.
  /// </summary>
  public void EmitSubtractWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2997 : (OpCode) 2995;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant subtract at the fixed opcode 2998.
  /// </summary>
  public void EmitSubtractWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2998, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector subtract, using the same two-level choice as EmitMaskedShift. jvu() true gives
  /// 2996; otherwise yyf() true gives 2994 and false gives 2996. The flags are hlm ORed with jvt.
  /// </summary>
  public void EmitMaskedSubtract(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    // Short-circuit order matters here: yyf() runs only when jvu() returns false, so when jvu() is
    // true yyf() is not called.
    OpCode opCode = context.jvu() ? (OpCode) 2996 : (!yyf() ? (OpCode) 2996 : (OpCode) 2994);
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.hlm | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register form: jvu() true yields 2997; otherwise yyf() picks 2995 when true and 2997 when
  /// false. Flags are Flags ORed with jvt.
  /// </summary>
  public void EmitMaskedSubtract(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    OpCode opCode = context.jvu() ? (OpCode) 2997 : (!yyf() ? (OpCode) 2997 : (OpCode) 2995);
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.Flags | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant subtract at 2998. The context's jvt is merged into the yxg flags.
  /// </summary>
  public void EmitMaskedSubtractWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2998, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.yxg | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// The multiply family has fixed opcodes, like pack. This vector form is always 2999, with hlm
  /// flags.
  /// </summary>
  public void EmitMultiplyWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2999, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register multiply, always 3000, with destination.Flags.
  /// </summary>
  public void EmitMultiplyWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3000, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant multiply, always 3001, with yxg flags.
  /// </summary>
  public void EmitMultiplyWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3001, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector multiply at 2999. Flags are hlm ORed with context.jvt.
  /// </summary>
  public void EmitMaskedMultiply(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2999, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.hlm | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register multiply at 3000. Flags are Flags ORed with context.jvt.
  /// </summary>
  public void EmitMaskedMultiply(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3000, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.Flags | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant multiply at 3001. Flags are yxg ORed with context.jvt.
  /// </summary>
  public void EmitMaskedMultiplyWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 3001, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.yxg | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector and: 2988 when yyf() is true, else 2990. The hlm flags are attached.
  /// </summary>
  public void EmitAndWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2990 : (OpCode) 2988;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register and: 2989 when yyf() is true, else 2991.
  /// </summary>
  public void EmitAndWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2991 : (OpCode) 2989;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant and at 2992, with no yyf() choice.
  /// </summary>
  public void EmitAndWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2992, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector and, choosing 2988 or 2990 by yyf(). It passes hlm only, without jvt.
  /// </summary>
  public void EmitMaskedAnd(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2990 : (OpCode) 2988;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register and, choosing 2989 or 2991. The destination's Flags are passed unchanged.
  /// </summary>
  public void EmitMaskedAnd(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2991 : (OpCode) 2989;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant and at 2992, with yxg flags.
  /// </summary>
  public void EmitMaskedAndWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2992, register1, register2, in operandSpec);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector or: 2928 when yyf() is true, else 2930.
  /// </summary>
  public void EmitOrWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2930 : (OpCode) 2928;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register or: 2929 when yyf() is true, else 2931. Flags come from destination.Flags.
  /// </summary>
  public void EmitOrWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2931 : (OpCode) 2929;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant or at the fixed opcode 2932.
  /// </summary>
  public void EmitOrWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2932, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector or, choosing 2928 or 2930. Only hlm flags are passed.
  /// </summary>
  public void EmitMaskedOr(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2930 : (OpCode) 2928;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register or, choosing 2929 or 2931. The destination's Flags are passed.
  /// </summary>
  public void EmitMaskedOr(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2931 : (OpCode) 2929;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant or at 2932, with yxg flags.
  /// </summary>
  public void EmitMaskedOrWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2932, register1, register2, in operandSpec);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector xor: 2940 when yyf() is true, else 2942.
  /// </summary>
  public void EmitXorWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2942 : (OpCode) 2940;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register xor: 2941 when yyf() is true, else 2943.
  /// </summary>
  public void EmitXorWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2943 : (OpCode) 2941;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant xor at the fixed opcode 2944.
  /// </summary>
  public void EmitXorWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2944, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector xor, using the jvu()-first choice. jvu() true gives 2942; otherwise yyf() true
  /// gives 2940 and false gives 2942. The flags are hlm ORed with jvt.
  /// </summary>
  public void EmitMaskedXor(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    OpCode opCode = context.jvu() ? (OpCode) 2942 : (!yyf() ? (OpCode) 2942 : (OpCode) 2940);
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.hlm | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register form of the masked xor: jvu() true forces 2943, otherwise yyf() picks 2941 or 2943.
  /// Flags are destination.Flags ORed with jvt.
  /// </summary>
  public void EmitMaskedXor(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    OpCode opCode = context.jvu() ? (OpCode) 2943 : (!yyf() ? (OpCode) 2943 : (OpCode) 2941);
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.Flags | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant xor at 2944. Flags are yxg ORed with jvt.
  /// </summary>
  public void EmitMaskedXorWide(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2944, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.yxg | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// The compare family uses fixed opcodes. This vector form is always 2945 and carries the hlm
  /// flags.
  /// </summary>
  public void EmitCompareWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2945, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register compare, always 2946, with destination.Flags.
  /// </summary>
  public void EmitCompareWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2946, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant compare, always 2947, with yxg flags.
  /// </summary>
  public void EmitCompareWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2947, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector compare at 2945. Flags are hlm ORed with context.jvt.
  /// </summary>
  public void EmitMaskedCompareWide(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2945, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.hlm | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked register compare at 2946. Flags are Flags ORed with context.jvt.
  /// </summary>
  public void EmitMaskedCompareWide(RegisterOperand destination, RegisterOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2946, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.Flags | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked constant compare at 2947. Flags are yxg ORed with context.jvt.
  /// </summary>
  public void EmitMaskedCompareWideZ(ConstantOperand destination, ConstantOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2947, register1, register2, in operandSpec);
    EmitFlags flags = (EmitFlags) ((int) destination.yxg | (int) context.jvt);
    yyr(instruction, flags);
  }

  /// <summary>
  /// Three-register vector convert: 2416 when yyf() is true, else 2418. The hlm flags are attached.
  /// </summary>
  public void EmitConvertWide(VectorOperand destination, VectorOperand left, VectorOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2418 : (OpCode) 2416;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Register convert: 2417 when yyf() is true, else 2419.
  /// </summary>
  public void EmitConvertWide(RegisterOperand destination, RegisterOperand left, RegisterOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    OpCode opCode = !yyf() ? (OpCode) 2419 : (OpCode) 2417;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, register3);
    EmitFlags flags = destination.Flags;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Constant convert at the fixed opcode 2420, with yxg flags.
  /// </summary>
  public void EmitConvertWide(ConstantOperand destination, ConstantOperand left, ConstantOperand right)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) left;
    Register2 register3 = (Register2) right;
    CodeWriter instruction = CodeWriter.ujc((OpCode) 2420, register1, register2, register3);
    EmitFlags flags = destination.yxg;
    yyr(instruction, flags);
  }

  /// <summary>
  /// Masked vector convert, choosing 2416 or 2418 by yyf() as the three-register form does. It
  /// passes the destination's hlm flags without the context's jvt.
  /// </summary>
  public void EmitMaskedConvert(VectorOperand destination, VectorOperand source, EmitContext context)
  {
    Register2 register1 = (Register2) destination;
    Register2 register2 = (Register2) source;
    OperandSpec operandSpec = context.jwd(yye());
    OpCode opCode = !yyf() ? (OpCode) 2418 : (OpCode) 2416;
    CodeWriter instruction = CodeWriter.ujc(opCode, register1, register2, in operandSpec);
    EmitFlags flags = destination.hlm;
    yyr(instruction, flags);
  }
}
