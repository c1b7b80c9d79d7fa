/// <summary>
/// Event handler signatures with a sender and an argument object, plus callbacks that compute a
/// ulong from a Register2, build a byte array from a source, or test a ProviderBase.
/// </summary>
public delegate ulong ComputeFunc(Register2 register, int first, int second);

public delegate bool Matcher(ProviderBase provider);
