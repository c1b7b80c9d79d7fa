/*
 * Wraps an execute delegate and an optional guard as a WPF command whose requery notices come from
 * CommandManager.RequerySuggested rather than from this class.
 */
using System;
using System.Windows.Input;

#nullable enable

/// <summary>
/// A command that relays its functionality to other objects by invoking delegates.
/// </summary>
public sealed class RelayCommand : ICommand
{
    private readonly Action<object> method;
    private readonly Predicate<object>? 
        canExecute;

    public RelayCommand(Action<object>? execute, Predicate<object>? canExecute = null)
    {
        method = execute ?? throw new ArgumentNullException(nameof(execute));
        this.canExecute = canExecute;
    }

    public bool CanExecute(Object? parameter)
    {
        // With no guard supplied, the command can always execute.
        if (canExecute == null)
            return true;

        return canExecute(parameter!);
    }

    event EventHandler? ICommand.CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value; 
        remove => CommandManager.RequerySuggested -= value; 
    }

    public void Execute(Object? parameter)
    {
        // A null parameter is passed to the delegate unchanged; the ! only silences the nullable
        // warning.
        method(parameter!);
    }
}
