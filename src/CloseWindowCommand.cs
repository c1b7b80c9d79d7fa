using System;
using System.Windows;
using System.Windows.Input;

public sealed class CloseWindowCommand : ICommand
{
    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter)
    {
        DependencyObject window = parameter as DependencyObject;
        if (window is not null)
        {
            Window w = Window.GetWindow(window);
            if (w is not null)
            {
                w.Close();
            }
        }
    }

    public event EventHandler CanExecuteChanged;
}
