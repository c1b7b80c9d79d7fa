using System;

[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
public readonly struct RegisterOperand : IEquatable<RegisterOperand>
{
	public readonly Register2 Register;

	internal readonly EmitFlags Flags;

	internal RegisterOperand(Register2 register)
	{
		if (!InstructionTable.IsInRange109To140(register))
		{
			throw new ArgumentException($"{register} is not a base register", StringTable2.net(-1980234071));
		}
		Register = register;
		Flags = EmitFlags.None;
	}

	internal RegisterOperand(Register2 register, EmitFlags flags)
	{
		Register = register;
		Flags = flags;
	}

	public RegisterOperand WithSizeCode1()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.SizeCodeMask) | EmitFlags.SizeCode1);
	}

	public RegisterOperand WithSizeCode2()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.SizeCodeMask) | EmitFlags.SizeCode2);
	}

	public RegisterOperand WithSizeCode3()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.SizeCodeMask) | EmitFlags.SizeCode3);
	}

	public RegisterOperand WithSizeCode4()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.SizeCodeMask) | EmitFlags.SizeCode4);
	}

	public RegisterOperand WithSizeCode5()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.SizeCodeMask) | EmitFlags.SizeCode5);
	}

	public RegisterOperand WithSizeCode6()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.SizeCodeMask) | EmitFlags.SizeCode6);
	}

	public RegisterOperand WithSizeCode7()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.SizeCodeMask) | EmitFlags.SizeCode7);
	}

	public RegisterOperand WithFlagBit1()
	{
		return new RegisterOperand(Register, Flags | EmitFlags.FlagBit1);
	}

	public RegisterOperand WithFlagBit2()
	{
		return new RegisterOperand(Register, Flags | EmitFlags.FlagBit2);
	}

	public RegisterOperand WithModeCode1()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.ModeCodeMask) | EmitFlags.ModeCode1);
	}

	public RegisterOperand WithModeCode2()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.ModeCodeMask) | EmitFlags.ModeCode2);
	}

	public RegisterOperand WithModeCode3()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.ModeCodeMask) | EmitFlags.ModeCode3);
	}

	public RegisterOperand WithModeCode4()
	{
		return new RegisterOperand(Register, (Flags & ~EmitFlags.ModeCodeMask) | EmitFlags.ModeCode4);
	}

	public static implicit operator Register2(RegisterOperand operand)
	{
		return operand.Register;
	}

	public static EmitContext operator +(RegisterOperand operand, int displacement)
	{
		return new EmitContext(OperandKind2.None, Register2.None, (Register2)operand, Register2.None, 1, displacement, EmitFlags.None);
	}

	public static EmitContext operator -(RegisterOperand operand, int displacement)
	{
		return new EmitContext(OperandKind2.None, Register2.None, (Register2)operand, Register2.None, 1, -displacement, EmitFlags.None);
	}

	public static EmitContext operator *(RegisterOperand operand, int scale)
	{
		return new EmitContext(OperandKind2.None, Register2.None, Register2.None, (Register2)operand, scale, 0L, EmitFlags.None);
	}

	public bool Equals(RegisterOperand other)
	{
		if (Register == other.Register)
		{
			return Flags == other.Flags;
		}
		return false;
	}

	public override int GetHashCode()
	{
		return (int)Register * 397 ^ (int)Flags;
	}

	public override bool Equals(object? obj)
	{
		if (obj is RegisterOperand)
		{
			RegisterOperand other = (RegisterOperand)obj;
			return Equals(other);
		}
		return false;
	}

	public static bool operator ==(RegisterOperand left, RegisterOperand right)
	{
		return left.Equals(right);
	}

	public static bool operator !=(RegisterOperand left, RegisterOperand right)
	{
		return !left.Equals(right);
	}
}
