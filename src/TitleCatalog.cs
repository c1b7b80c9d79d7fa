using System.Collections.Generic;
using System.Text.Json.Serialization;

public sealed class TitleCatalog
{
	private List<GameTitle2> titles;

	[JsonPropertyName("Titles")]
	public List<GameTitle2> Titles
	{
		get
		{
			return titles;
		}
		set
		{
			titles = value;
		}
	}
}
