/*
 * A search box: a text box whose TextChanged event carries the new text. Text is bound two-way by
 * default, and focusing the search box focuses its text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

public sealed class SearchTextBox : UserControl
{
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
        nameof(Text), typeof(string), typeof(SearchTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    private readonly TextBox textBox = new TextBox();

    public SearchTextBox()
    {
        Content = textBox;
        Focusable = true;
        textBox.SetBinding(TextBox.TextProperty, new Binding(nameof(Text)) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
        textBox.TextChanged += (sender, e) => TextChanged?.Invoke(this, new ValueEventArgs<string>(textBox.Text));
        GotKeyboardFocus += (sender, e) =>
        {
            if (e.NewFocus == this)
            {
                textBox.Focus();
            }
        };
    }

    public event EventHandler<ValueEventArgs<string>> TextChanged;

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
}
