/*
 * A search box: a text box whose TextChanged event carries the new text.
 */
using System;
using System.Windows.Controls;

public sealed class SearchTextBox : TextBox
{
    public new event EventHandler<ValueEventArgs<string>> TextChanged;

    protected override void OnTextChanged(TextChangedEventArgs e)
    {
        base.OnTextChanged(e);
        TextChanged?.Invoke(this, new ValueEventArgs<string>(Text));
    }
}
