using System;
using System.IO;

public class EndianAwareReader : System.IO.BinaryReader
{
	public bool DecodeEnabled;

	protected bool SwapBytes;

	public EndianAwareReader(Stream input)
		: base(input)
	{
		SwapBytes = !BitConverter.IsLittleEndian;
	}

	public override short ReadInt16()
	{
		return (!SwapBytes) ? base.ReadInt16() : vs.inn(this);
	}

	public override int ReadInt32()
	{
		return (!SwapBytes) ? base.ReadInt32() : vs.inp(this);
	}

	public override long ReadInt64()
	{
		return (!SwapBytes) ? base.ReadInt64() : vs.inr(this);
	}

	public override ushort ReadUInt16()
	{
		return (!SwapBytes) ? base.ReadUInt16() : vs.inm(this);
	}

	public override uint ReadUInt32()
	{
		return (!SwapBytes) ? base.ReadUInt32() : vs.ino(this);
	}

	public override ulong ReadUInt64()
	{
		return (!SwapBytes) ? base.ReadUInt64() : vs.inq(this);
	}

	public override float ReadSingle()
	{
		return (!SwapBytes) ? base.ReadSingle() : vs.ins(this);
	}

	public override double ReadDouble()
	{
		return (!SwapBytes) ? base.ReadDouble() : vs.inu(this);
	}
}
