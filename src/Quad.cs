public struct Quad
{
	public readonly uint GetPart0()
	{
		return part0;
	}

	private void SetPart0(uint value)
	{
		part0 = value;
	}

	public readonly uint GetPart1()
	{
		return part1;
	}

	private void SetPart1(uint value)
	{
		part1 = value;
	}

	public readonly uint GetPart2()
	{
		return part2;
	}

	private void SetPart2(uint value)
	{
		part2 = value;
	}

	public readonly uint GetPart3()
	{
		return part3;
	}

	private void SetPart3(uint value)
	{
		part3 = value;
	}

	public static Quad ReadFrom(Source reader)
	{
		var obj3 = default(Quad);
		obj3.SetPart0(reader.__n07bf95b700a0c00cadc4d028());
		obj3.SetPart1(reader.__n07bf95b700a0c00cadc4d028());
		obj3.SetPart2(reader.__n07bf95b700a0c00cadc4d028());
		obj3.SetPart3(reader.__n07bf95b700a0c00cadc4d028());
		return obj3;
	}


	private uint part0;
	private uint part1;
	private uint part2;
	private uint part3;
}
