/*
 * The text log that LogCommands.LogAsync appends lines to; Count is the length of the text, so the
 * clear and copy commands are enabled while it holds anything.
 */
using System.Text;

public sealed class TextBuffer : ViewModelBase
{
    private readonly StringBuilder text = new StringBuilder();

    public int Count => text.Length;

    public string Text => text.ToString();

    public void AppendLine(string line)
    {
        text.AppendLine(line);
        OnPropertyChanged(nameof(Text));
    }

    public void ClearText()
    {
        text.Clear();
        OnPropertyChanged(nameof(Text));
    }
}
