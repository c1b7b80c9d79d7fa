/// <summary>
/// An immutable pair of a register key and an operand value, whose ToString joins the two texts as
/// "key..value".
/// </summary>
public readonly struct TaggedValue
{
	private readonly Register2 _key;
	private readonly OperandValue _value;

	public TaggedValue(Register2 key, OperandValue value)
	{
		_key = key;
		_value = value;
	}

	public Register2 GetKey()
	{
		return _key;
	}

	public OperandValue GetValue()
	{
		return _value;
	}

	public override string ToString()
	{
		return GetKey().ToString() + ".." + GetValue().ToString();
	}
}
