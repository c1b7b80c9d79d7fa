/*
 * The base of the program's view models and data records: raises PropertyChanged for a property
 * name, the caller's own name when none is given. It holds no state of its own, so records that
 * derive from it serialise as before.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

public abstract class ViewModelBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
