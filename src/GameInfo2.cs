/*
 * Describes one game as an ID, its process names and a display name, and maps these to JSON keys.
 * Equality looks at the ID alone.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

public sealed class GameInfo2 : IEquatable<GameInfo2>
{
    private readonly int _gameId;
    private readonly string[] _processNames;
    private readonly string _gameName;

    /// <summary>
    /// Assigns through the init accessors, so a constructor call and an object initializer both
    /// fill the same fields.
    /// </summary>
    public GameInfo2(int gameId, string[] processNames, string gameName)
    {
        ProcessNames = processNames;
        GameId = gameId;
        GameName = gameName;
    }

    /// <summary>
    /// The JSON key is "GameID", which differs in case from the property name.
    /// </summary>
    [JsonPropertyName("GameID")]
    public int GameId
    {
        get => _gameId;
        init => _gameId = value;
    }

    [JsonPropertyName("ProcessNames")]
    public string[] ProcessNames
    {
        get => _processNames;
        init => _processNames = value;
    }

    [JsonPropertyName("GameName")]
    public string GameName
    {
        get => _gameName;
        init => _gameName = value;
    }

    public int GetGameId([DisallowNull] GameInfo2 obj)
    {
        return GameId;
    }

    /// <summary>
    /// Only GameId is compared, so two entries with the same ID but different names or process
    /// lists count as equal.
    /// </summary>
    public bool Equals(GameInfo2? other)
    {
        return other is not null && other.GameId == GameId;
    }
}
