/// <summary>
/// Callbacks that compute a ulong from a Register2 or test a ProviderBase. The event handler
/// signatures and the byte-array factory that stood here have files of their own.
/// </summary>
public delegate ulong ComputeFunc(Register2 register, int first, int second);

public delegate bool Matcher(ProviderBase provider);
