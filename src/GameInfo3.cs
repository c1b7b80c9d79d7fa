using System.ComponentModel;
using System.Text.Json.Serialization;

internal sealed class GameInfo3
{
	private string name;
	private string displayName;
	private int iconColorId = 7;

	[JsonPropertyName("game")]
	public string Name
	{
		get => name;
		set => name = value;
	}

	[JsonPropertyName("game_display_name")]
	public string DisplayName
	{
		get => displayName;
		set => displayName = value;
	}

	[JsonPropertyName("icon_color_id")]
	public int IconColorId
	{
		get => iconColorId;
		set => iconColorId = value;
	}

	public GameInfo3()
	{
	}

	public GameInfo3(string name, string displayName)
	{
		Name = name;
		DisplayName = displayName;
	}
}
