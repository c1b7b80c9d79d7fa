/*
 * The base of the program's view models whose input the view checks: the view models' change
 * notice, and each property's error, which a derived form gives through GetPropertyError and the
 * view reads through INotifyDataErrorInfo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

public abstract class NotifyingBase : ViewModelBase, INotifyDataErrorInfo
{
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    /// <summary>
    /// Whether any of the form's input has an error; a form with checks overrides it.
    /// </summary>
    public virtual bool HasError => false;

    bool INotifyDataErrorInfo.HasErrors => HasError;

    /// <summary>
    /// The property's error key, if it has one.
    /// </summary>
    public IEnumerable GetErrors(string propertyName)
    {
        string error = GetPropertyError(propertyName);
        return string.IsNullOrEmpty(error) ? Array.Empty<string>() : new[] { error };
    }

    /// <summary>
    /// The error key of the property's current value, or an empty string when it has none.
    /// </summary>
    protected virtual string GetPropertyError(string propertyName) => string.Empty;

    /// <summary>
    /// Tells the view to read the property's error again.
    /// </summary>
    protected void RaiseErrorsChanged([CallerMemberName] string propertyName = null)
    {
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }
}
