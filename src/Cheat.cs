/*
 * One cheat of the open trainer: its name, whether it is on, and the keyboard and controller
 * hotkeys that switch it. SavedHotkey is the hotkey the trainer's settings keep for it, if any.
 */
using App;

public sealed class Cheat : ViewModelBase
{
    private bool isActive;
    private HotKey hotkey;
    private ControllerButton controllerHotkey;

    public Cheat(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public bool IsActive
    {
        get => isActive;
        set
        {
            isActive = value;
            OnPropertyChanged();
        }
    }

    public HotKey Hotkey
    {
        get => hotkey;
        set
        {
            hotkey = value;
            OnPropertyChanged();
        }
    }

    public HotKey SavedHotkey { get; set; }

    public ControllerButton ControllerHotkey
    {
        get => controllerHotkey;
        set
        {
            controllerHotkey = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Whether the cheat is switched with a button, besides its hotkey.
    /// </summary>
    public bool ActivateButtonVisible { get; set; }
}
