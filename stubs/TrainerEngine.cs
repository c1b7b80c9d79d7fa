/*
 * Stand-in for the trainer engine: the separate program that loads a trainer into the game and
 * that the trainer page drives through its pipes. The engine is not here, so this stand-in keeps,
 * in memory, the state the page sends it: it lists the trainer's options as its cheats (from the
 * online record's feature list; a trainer file's own options cannot be read without the engine,
 * so a file has none), answers that it has attached to the game, and remembers which cheats are
 * on. Nothing touches a game.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

internal sealed class TrainerEngine
{
    private bool[] states;

    private bool open = true;

    private TrainerEngine(string[] cheatNames)
    {
        CheatNames = cheatNames;
        states = new bool[cheatNames.Length];
    }

    public string[] CheatNames { get; }

    /// <summary>
    /// The engine's trainers take their hotkeys from the program's shared keyboard hook.
    /// </summary>
    public bool HasLocalHotkeyHook => false;

    /// <summary>
    /// Starts the engine with an online trainer's record, or with a trainer file, to attach to
    /// the given game process (-1: the game's own).
    /// </summary>
    public static TrainerEngine Start(GameInfo record, string trainerFile, int processId)
    {
        string features = record?.Features ?? string.Empty;
        string[] names = features.Split(new[] { ',', '\n' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        return new TrainerEngine(names);
    }

    public Task<bool> AttachAsync()
    {
        return Task.FromResult(open);
    }

    public Task SetCheatAsync(int index, bool on)
    {
        if (open)
        {
            states[index] = on;
        }
        return Task.CompletedTask;
    }

    public Task<bool[]> GetCheatStatesAsync()
    {
        return Task.FromResult(states.ToArray());
    }

    public void Close()
    {
        open = false;
    }
}
