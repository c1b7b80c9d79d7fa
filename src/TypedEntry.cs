/// <summary>
///     A record entry kept together with the entry it was created from.
/// </summary>
public sealed class TypedEntry : GameRecord2
{
	/// <summary>
	///     The entry this record was created from.
	/// </summary>
	private readonly RecordEntry towers;

	internal TypedEntry(EntryList3 @event, StatusCode name, RecordEntry tile, AccessFlags townTrait)
		: base(@event, name, tile, townTrait, tile.GetKeyValue())
	{
		towers = tile;
	}

	public RecordEntry GetOwner()
	{
		return towers;
	}

	public override string ToString()
	{
		return
			$"{StringTable2.net(-1980217600)}{Name}{StringTable2.net(-1980163441)}{GetToken()}{StringTable2.net(-1980134362)}";
	}
}
