/*
 * Holds one symbol record read from a Source. Create sets the owner from kind, then fills address,
 * range, size and DebugInfo from source in that order.
 */
using System;

public sealed class SymbolEntry2 : OwnedScope
{
	private PackedAttributes address;

	private StatusCode range;

	private ulong size;

	public NativeString DebugInfo;

	public static readonly RecordKind[] Markers = new RecordKind[1] { (RecordKind)5389 };

	public PackedAttributes GetAddress()
	{
		return this.address;
	}

	private void SetAddress(PackedAttributes value)
	{
		this.address = value;
	}

	public StatusCode GetRange()
	{
		return this.range;
	}

	private void SetRange(StatusCode value)
	{
		this.range = value;
	}

	public ulong GetSize()
	{
		return this.size;
	}

	private void SetSize(ulong value)
	{
		this.size = value;
	}

	/// <summary>
	/// The setters are private, so Create is the only way these fields get values. Size goes
	/// through Convert.ToUInt64, which throws for negative or out-of-range values.
	/// </summary>
	public static SymbolEntry2 Create(Source source, RecordKind kind)
	{
		SymbolEntry2 result = new SymbolEntry2();
		result.SetOwner(kind);
		result.SetAddress(PackedAttributes.FromRaw(source));
		result.SetRange(StatusCode.Read(source));
		result.SetSize(Convert.ToUInt64(StreamExtensions.ReadValue(source)));
		result.DebugInfo = source.__n9a9256948ef56815bb1eb13a();
		return result;
	}
}
