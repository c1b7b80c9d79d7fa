/*
 * The other half of the settings panel's view model: its hotkey and controller editors. Each
 * editor starts from the stored value, waits for the user's input and stores the answer. A hotkey
 * is the next key the panel sees pressed, with the modifiers held; a controller button is the
 * first button pressed on the controller. Escape, another editor starting, or the panel closing
 * ends the wait and keeps the stored value.
 */
using System.Threading.Tasks;
using App;

public sealed partial class SpecialThanksViewModel
{
    /// <summary>
    /// How often, in milliseconds, the controller is read while a button is awaited.
    /// </summary>
    private const int ControllerPollInterval = 50;

    /// <summary>
    /// Completed when the wait for input ends: with the hotkey pressed, or with null. Null while
    /// no editor waits.
    /// </summary>
    private TaskCompletionSource<HotKey> _input;

    private bool _isWaitingForInput;

    /// <summary>
    /// True while an editor waits for a key press or a controller button.
    /// </summary>
    public bool IsWaitingForInput
    {
        get => _isWaitingForInput;
        private set
        {
            _isWaitingForInput = value;
            OnPropertyChanged(nameof(IsWaitingForInput));
        }
    }

    private async void EditMuteTrainerHotkeyAsync(object args)
    {
        HotkeyEventArgs e = new HotkeyEventArgs();
        SetMuteTrainerHotkeyResult(e);
        await EditHotkeyAsync(e);
        UserSettings.Instance.MuteTrainerHotkey = e.Result;
    }

    private async void EditActivateTrainerHotkeyAsync(object args)
    {
        HotkeyEventArgs e = new HotkeyEventArgs();
        SetActivateTrainerHotkeyResult(e);
        await EditHotkeyAsync(e);
        UserSettings.Instance.ActivateTrainerHotkey = e.Result;
    }

    private async void EditDefaultStartingHotkeyAsync(object args)
    {
        HotkeyEventArgs e = new HotkeyEventArgs();
        SetDefaultStartingHotkeyResult(e);
        await EditHotkeyAsync(e);
        UserSettings.Instance.DefaultStartingHotkey = e.Result;
    }

    private async void EditControllerTriggerAsync(object args)
    {
        ControllerEventArgs e = new ControllerEventArgs();
        SetControllerToggleResult(e);
        Task<HotKey> ended = WaitForInput();
        ControllerButton pressed = ControllerButton.None;
        while (pressed == ControllerButton.None && !ended.IsCompleted)
        {
            await Task.Delay(ControllerPollInterval);
            pressed = ControllerState.GetPressedButtons();
        }
        // A wait that is still open is this editor's own, ended here by the button.
        if (!ended.IsCompleted)
        {
            EndWaitingForInput(null);
        }
        e.Result = pressed != ControllerButton.None ? pressed : e.CurrentButton;
        UserSettings.Instance.ControllerToggleKey = e.Result;
    }

    /// <summary>
    /// Answers with the hotkey pressed, or with the hotkey being edited when the wait ends without
    /// one.
    /// </summary>
    private async Task EditHotkeyAsync(HotkeyEventArgs e)
    {
        e.Result = await WaitForInput() ?? e.CurrentHotkey;
    }

    /// <summary>
    /// Starts a wait for input; a wait still open for another editor ends first, without input.
    /// </summary>
    private Task<HotKey> WaitForInput()
    {
        EndWaitingForInput(null);
        _input = new TaskCompletionSource<HotKey>();
        IsWaitingForInput = true;
        return _input.Task;
    }

    /// <summary>
    /// Ends the open wait for input, if there is one: with the hotkey the panel saw pressed, or
    /// with null for Escape and when the panel closes.
    /// </summary>
    internal void EndWaitingForInput(HotKey pressed)
    {
        TaskCompletionSource<HotKey> input = _input;
        if (input == null)
        {
            return;
        }
        _input = null;
        IsWaitingForInput = false;
        input.SetResult(pressed);
    }
}
