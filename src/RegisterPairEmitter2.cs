internal sealed class RegisterPairEmitter2 : EncodingRule
{
	private readonly Register2 first;
	private readonly Register2 second;

	public RegisterPairEmitter2(Register2 first, Register2 second)
	{
		this.first = first;
		this.second = second;
	}

	public override void Encode(Assembler x, in CodeWriter physicalMapping, int address)
	{
		x.jkg(in physicalMapping, address, first, second);
		x.jje |= EncodeFlags.RegisterPair;
	}

}
