/*
 * A command that relays its functionality to a delegate taking a parameter of type T, with an
 * optional guard; like RelayCommand, its requery notices come from CommandManager.
 */
using System;
using System.Windows.Input;

public sealed class RelayCommand4<T> : ICommand
{
    private readonly Action<T> method;
    private readonly Predicate<T> canExecute;

    public RelayCommand4(Action<T> execute, Predicate<T> canExecute = null)
    {
        method = execute ?? throw new ArgumentNullException(nameof(execute));
        this.canExecute = canExecute;
    }

    public bool CanExecute(object parameter)
    {
        return canExecute == null || canExecute((T)parameter);
    }

    event EventHandler ICommand.CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public void Execute(object parameter)
    {
        method((T)parameter);
    }
}
