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
		return (!SwapBytes) ? base.ReadInt16() : ByteSwappedReads.ReadInt16(this);
	}

	public override int ReadInt32()
	{
		return (!SwapBytes) ? base.ReadInt32() : ByteSwappedReads.ReadInt32(this);
	}

	public override long ReadInt64()
	{
		return (!SwapBytes) ? base.ReadInt64() : ByteSwappedReads.ReadInt64(this);
	}

	public override ushort ReadUInt16()
	{
		return (!SwapBytes) ? base.ReadUInt16() : ByteSwappedReads.ReadUInt16(this);
	}

	public override uint ReadUInt32()
	{
		return (!SwapBytes) ? base.ReadUInt32() : ByteSwappedReads.ReadUInt32(this);
	}

	public override ulong ReadUInt64()
	{
		return (!SwapBytes) ? base.ReadUInt64() : ByteSwappedReads.ReadUInt64(this);
	}

	public override float ReadSingle()
	{
		return (!SwapBytes) ? base.ReadSingle() : ByteSwappedReads.ReadSingle(this);
	}

	public override double ReadDouble()
	{
		return (!SwapBytes) ? base.ReadDouble() : ByteSwappedReads.ReadDouble(this);
	}
}
