public struct PackedFlags
{
	public enum FlagBits : uint
	{
		None,
		Locked,
		Visible = 2u
	}

	private uint value;

	internal PackedFlags(FlagBits bits)
	{
		value = (uint)bits;
	}

	internal PackedFlags(hp kind)
	{
		value = (uint)(int)kind << 30;
	}

	public readonly bool IsNotLocked()
	{
		return (value & 1) == 0;
	}

	public void SetNotLocked(bool notLocked)
	{
		if (notLocked)
		{
			value &= 4294967294u;
		}
		else
		{
			value |= 1u;
		}
	}

	public readonly bool IsVisible()
	{
		return (value & 2) != 0;
	}

	public void SetVisible(bool visible)
	{
		if (visible)
		{
			value |= 2u;
		}
		else
		{
			value &= 4294967293u;
		}
	}

	public readonly hp GetKind()
	{
		return (hp)(value >> 30);
	}

	public void SetKind(hp kind)
	{
		value = (value & 0x3FFFFFFFu) | ((uint)(int)kind << 30);
	}
}
