/*
 * A bindable record of one watched memory address whose hit count raises change notifications on
 * the WPF dispatcher.
 */
using System.ComponentModel;
using System.Windows;
using Iced.Intel;

public sealed class MemoryAddressEntry : NotifyingModel
{
    /// <summary>
    /// Starts at 1 rather than 0.
    /// </summary>
    private int _hits = 1;

    public MemoryAddressEntry(long baseAddress, long address, Register baseRegister)
    {
        BaseAddress = baseAddress;
        Address = address;
        BaseRegister = baseRegister;
    }

    [DisplayName("Base Address")]
    [TypeConverter(typeof(IntegralTypeConverter))]
    public long BaseAddress { get; }

    [TypeConverter(typeof(IntegralTypeConverter))]
    [DisplayName("Address")]
    public long Address { get; }

    [DisplayName("Base Register")]
    public Register BaseRegister { get; }

    [DisplayName("Hits")]
    public int Hits
    {
        get => _hits;
        // An unchanged value returns early and raises no notification. The field is set at once,
        // but the notification is posted asynchronously to the UI dispatcher; when there is no
        // current Application, the value still changes but no notification is sent.
        set
        {
            if (value == _hits)
            {
                return;
            }

            _hits = value;
            Application.Current?.Dispatcher.BeginInvoke(() => OnPropertyChanged(nameof(Hits)));
        }
    }
}
