/// <summary>
/// Holds one key's lighting binding: a game name, an event name, a key code and red, green and blue
/// colour bytes. The constructor sets all of them, and plain properties change them afterwards
/// without any validation.
/// </summary>
sealed class KeyColorBinding
{
    string game;
    string eventName;

    byte key;
    byte red;
    byte green;
    byte blue;

    public KeyColorBinding(string game, string eventName, byte key, byte red, byte green, byte blue)
    {
        EventName = eventName;
        Game = game;
        Key = key;
        Red = red;
        Green = green;
        Blue = blue;
    }

    public string Game
    {
        get { return game; }
        set { game = value; }
    }

    public string EventName
    {
        get { return eventName; }
        set { eventName = value; }
    }

    public byte Key
    {
        get { return key; }
        set { key = value; }
    }

    public byte Red
    {
        get { return red; }
        set { red = value; }
    }

    public byte Green
    {
        get { return green; }
        set { green = value; }
    }

    public byte Blue
    {
        get { return blue; }
        set { blue = value; }
    }
}
