/*
 * A trainer's own settings, kept as JSON in a file of its own: how its game is started, whether
 * the overlay mutes the hotkeys, and the state of its cheats (their hotkeys and which are on).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public sealed class TrainerSettings
{
    public string GamePath { get; set; } = string.Empty;

    public string GameArguments { get; set; } = string.Empty;

    public bool MuteHotkeysWhenUsingOverlay { get; set; }

    /// <summary>
    /// The hotkey of each cheat, by the cheat's name.
    /// </summary>
    public Dictionary<string, HotKey> Hotkeys { get; set; } = new Dictionary<string, HotKey>();

    /// <summary>
    /// The names of the cheats that are on.
    /// </summary>
    public List<string> ActiveCheats { get; set; } = new List<string>();

    /// <summary>
    /// Reads the settings from the file, or gives new settings when it is missing or unreadable.
    /// </summary>
    public static TrainerSettings Load(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                return JsonSerializer.Deserialize<TrainerSettings>(File.ReadAllBytes(path)) ?? new TrainerSettings();
            }
        }
        catch (Exception ex)
        {
            GlobalState.WriteLog("Error loading trainer settings: " + ex.Message);
        }
        return new TrainerSettings();
    }

    public void Save(string path)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, JsonSerializer.SerializeToUtf8Bytes(this, new JsonSerializerOptions { WriteIndented = true }));
        }
        catch (Exception ex)
        {
            GlobalState.WriteLog("Error saving trainer settings: " + ex.Message);
        }
    }
}
