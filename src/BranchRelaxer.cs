/*
 * Encodes a branch whose displacement size depends on where its target lands, moving toward
 * shorter forms as addresses settle. The constructor measures the short and near encodings, or one
 * fixed size when sink.pbz() is false, and Position holds the size currently reserved. Encode and
 * CanEncode rerun TryRelax against the target's current value. TryResolve then writes the chosen
 * form. When nothing fits, it writes a branch to Offset + 8 followed by a relative reference to an
 * allocated table slot that holds the target.
 */
#nullable enable
using System;

internal sealed class BranchRelaxer : InstructionEncoder3
{
	private enum RelaxState
	{
		Fixed,
		Short,
		Near,
		Long,
		Unresolved
	}

	private readonly int bitness;

	private CodeWriter instruction;

	private OwnedValue target;

	private vp? indirectSlot;

	private RelaxState state;

	private readonly uint shortSize;

	private readonly uint nearSize;

	public BranchRelaxer(EncodeSink sink, EncodingTable table, in CodeWriter instruction)
		: base(table, instruction.umn())
	{
		bitness = sink.pby();
		this.instruction = instruction;
		state = RelaxState.Unresolved;
		if (!sink.pbz())
		{
			state = RelaxState.Fixed;
			CodeWriter copy = instruction;
			// Sizes are measured with a zero target because only the encoded length matters here.
			copy.urb(0uL);
			Position = sink.pcg(in copy, 0uL);
			return;
		}
		CodeWriter copy2 = instruction;
		copy2.unc(bgr.ria(instruction.umz()));
		copy2.urb(0uL);
		shortSize = sink.pcg(in copy2, 0uL);
		copy2 = instruction;
		copy2.unc(bgr.rib(instruction.umz()));
		copy2.urb(0uL);
		nearSize = sink.pcg(in copy2, 0uL);
		if (sink.pby() == 64)
		{
			// On 64-bit at least 8 bytes are reserved, which leaves room for the long form if the
			// target turns out to be out of range.
			Position = Math.Max(nearSize, 8u);
		}
		else
		{
			Position = nearSize;
		}
	}

	public override void Encode(EncodeSink sink)
	{
		target = sink.pcf(instruction.urc());
		TryRelax();
	}

	public override bool CanEncode()
	{
		return TryRelax();
	}

	private bool TryRelax()
	{
		// Short is never revisited, while Near can still shrink to Short on a later pass.
		if (state == RelaxState.Fixed || state == RelaxState.Short)
		{
			return false;
		}
		ulong num = target.GetValue();
		ulong next = Offset + shortSize;
		// The displacement is measured from the end of the short form. For Offset 0x100, shortSize
		// 2 and target 0x150 it is 0x4E, which fits in a signed byte.
		ulong num2 = num - next;
		long num3 = (long)num2;
		if (-128 <= num3 && num3 <= 127)
		{
			if (indirectSlot != null)
			{
				indirectSlot.imy = false;
			}
			state = RelaxState.Short;
			Position = shortSize;
			return true;
		}
		int num4;
		// Outside 64-bit, or when the target matches Table, the near form is taken without a range
		// check.
		if (bitness != 64 || target.Matches(Table))
		{
			num4 = 1;
		}
		else
		{
			ulong num5 = target.GetValue();
			next = Offset + nearSize;
			num3 = (long)(num5 - next);
			num4 = ((-2147483648L <= num3 && num3 <= 2147483647L) ? 1 : 0);
		}
		if (num4 != 0)
		{
			if (indirectSlot != null)
			{
				indirectSlot.imy = false;
			}
			state = RelaxState.Near;
			Position = nearSize;
			return true;
		}
		if (indirectSlot == null)
		{
			indirectSlot = Table.admg();
		}
		state = RelaxState.Long;
		// Position keeps the size reserved earlier.
		return false;
	}

	public override string? TryResolve(Assembler assembler, out ToggleFlags flags, out bool isFinal)
	{
		RelaxState current = this.state;
		switch (current)
		{
		default:
			throw new InvalidOperationException();
		case RelaxState.Fixed:
		case RelaxState.Short:
		case RelaxState.Near:
		{
			isFinal = true;
			if (state != RelaxState.Fixed)
			{
				if (state == RelaxState.Short)
				{
					instruction.unc(bgr.ria(instruction.umz()));
				}
				else
				{
					instruction.unc(bgr.rib(instruction.umz()));
				}
			}
			instruction.urb(target.GetValue());
			if (!assembler.jjx(in instruction, Offset, out var _, out var error))
			{
				flags = default(ToggleFlags);
				return InstructionEncoder3.FormatMessage(error, in instruction);
			}
			flags = assembler.jkt();
			return null;
		}
		case RelaxState.Long:
		{
			isFinal = false;
			flags = default(ToggleFlags);
			// The slot holds the absolute target, and the remaining Position - size bytes encode a
			// relative reference to that slot.
			indirectSlot!.imz = target.GetValue();
			CodeWriter inverted = default(CodeWriter);
			inverted.unc(SelectOpCode(bgr.ria(bgr.rhz(instruction.umz())), assembler.jjt()));
			inverted.uoi((Opcode)3);
			inverted.urb(Offset + 8);
			if (!assembler.jjx(in inverted, Offset, out var size, out var error))
			{
				return InstructionEncoder3.FormatMessage(error, in instruction);
			}
			error = EncodeRelative(assembler, false, Offset + size, indirectSlot, out var _, Position - size);
			if (error != null)
			{
				return InstructionEncoder3.FormatMessage(error, in instruction);
			}
			return null;
		}
		}
	}

	private static OpCode SelectOpCode(OpCode opCode, int bitness)
	{
		int value = (int)opCode;
		if (value < 159 || value > 206)
		{
			throw new ArgumentOutOfRangeException(StringTable2.net(-1980228865));
		}
		// Opcodes 159 to 206 come in groups of three. For example, 170 rounds down to 168, and
		// bitness 32 then picks 169.
		int first = 159 + (value - 159) / 3 * 3;
		switch (bitness)
		{
		case 16:
			return (OpCode)first;
		case 32:
			return (OpCode)(first + 1);
		case 64:
			return (OpCode)(first + 2);
		default:
			throw new ArgumentOutOfRangeException(StringTable2.net(-1980228990));
		}
	}
}
