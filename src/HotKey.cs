/*
 * Holds one keyboard shortcut as a WPF key plus modifier flags, stored with System.Text.Json under
 * fixed property names. Every write to Key, including the one in the constructor, also recomputes
 * the public VirtualKeyCode field through KeyInterop. Equality and hashing depend on Key and
 * Modifiers only, and ToString prints the set modifiers in a fixed Alt, Ctrl, Shift, WinKey order
 * before the key.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using System.Windows.Input;

/// <summary>
/// Class for configuring a hotkey.
/// </summary>
public sealed class HotKey : IEquatable<HotKey>
{
    Key _key;

    /// <summary>
    /// Excluded from JSON and derived from Key, so a direct write is overwritten by the next Key
    /// assignment.
    /// </summary>
    [JsonIgnore]
    public int VirtualKeyCode;

    /// <summary>
    /// The parameters are named after the properties, so System.Text.Json reads a saved hotkey
    /// back through this constructor.
    /// </summary>
    public HotKey(Key key, ModifierKeys modifiers = ModifierKeys.None)
    {
        Key = key;
        Modifiers = modifiers;
    }

    /// <summary>
    /// Returns true if a key or a modifier is specified, false otherwise.
    /// </summary>
    public bool IsDefined()
    {
        return Key != Key.None || Modifiers != ModifierKeys.None;
    }

    [JsonPropertyName(",;,;.;;..,,,;;;,;.;;.,;;.,;..,")]
    public Key Key
    {
        get { return _key; }
        set
        {
            _key = value;
            VirtualKeyCode = KeyInterop.VirtualKeyFromKey(_key);
        }
    }

    [JsonPropertyName("..,;;,;;;.;.;,..;..;;,;;..;,;.")]
    public ModifierKeys Modifiers { get; set; }

    // Overrides from System.Object:

    public override bool Equals(object obj)
    {
        HotKey other = obj as HotKey;
        if (other != null)
            return Equals(other);
        return false;
    }

    public override int GetHashCode()
    {
        // Example: a key value of 44 with Control (2) gives 44 * 397 = 17468, and 17468 XOR 2 =
        // 17470.
        return (((int)Key * 397) ^ (int)Modifiers);
    }

    public bool Equals(HotKey b)
    {
        HotKey other = b;
        if (other != null)
            return ((Key == other.Key) && (Modifiers == b.Modifiers));
        return false;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        if ((Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
        {
            sb.Append("Alt+");
        }

        if ((Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
        {
            sb.Append("Ctrl+");
        }

        if ((Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
        {
            sb.Append("Shift+");
        }

        if ((Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows)
        {
            sb.Append("WinKey+");
        }

        // The key prints by its enum name, so Shift with Key.S gives "Shift+S".
        sb.Append(Key);
        string returnString = sb.ToString();
        return returnString;
    }
}
