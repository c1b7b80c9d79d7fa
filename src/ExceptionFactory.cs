using System.IO;

public static class ExceptionFactory
{
	public static IOException CreateException(ProviderBase inv, string reason)
	{
		return new ModuleLoadException(inv, reason);
	}

	public static IOException CreateException(ProviderBase inv, string reason, int errorCode)
	{
		return new ModuleLoadException(inv, reason, errorCode);
	}
}
