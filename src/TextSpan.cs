/*
 * Holds a text range with start, end and length, plus changeable text, replacement, index and
 * state flags; IsEnabled starts true.
 */
#nullable enable
using System.Text;

internal sealed class TextSpan
{
    public readonly long StartOffset;
    public readonly long EndOffset;
    public readonly int Length;
    public string? Text;
    public string? Replacement;
    public int? Index;
    public bool IsProcessed;
    public bool IsSkipped;
    public bool IsEnabled = true;

    public TextSpan(long startOffset, long endOffset, int length)
    {
        StartOffset = startOffset;
        Length = length;
        // An end of -1 means derive it: start 10 with length 5 gives 15.
        EndOffset = endOffset == -1L ? StartOffset + Length : endOffset;
    }

    public void CreateBuilder(out StringBuilder builder)
    {
        builder = new StringBuilder();
    }
}
