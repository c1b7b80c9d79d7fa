/*
 * A WPF text block that rebuilds its inline content whenever the source text or the query string
 * changes. The query string is split on spaces into distinct terms, and every case-insensitive
 * occurrence of each term becomes a half-open character range. Ranges are sorted and merged, and
 * the merged list is cut into alternating plain and marked segments that become Runs. Marked runs
 * bind their background to HighlightBrush, so a brush change recolours existing marks without a
 * rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

public sealed class HighlightTextBlock : TextBlock
{
    public static readonly DependencyProperty SourceTextProperty =
        DependencyProperty.Register(nameof(SourceText), typeof(string), typeof(HighlightTextBlock),
            new PropertyMetadata(null, OnTextRelatedPropertyChanged));

    public static readonly DependencyProperty QueriesTextProperty =
        DependencyProperty.Register(nameof(QueriesText), typeof(string), typeof(HighlightTextBlock),
            new PropertyMetadata(null, OnTextRelatedPropertyChanged));

    public static readonly DependencyProperty HighlightBrushProperty =
        DependencyProperty.Register(nameof(HighlightBrush), typeof(Brush), typeof(HighlightTextBlock),
            new PropertyMetadata(Brushes.Yellow));

    /// <summary>
    /// Shared by both text properties: any change to either one throws away all inlines and
    /// regenerates them from scratch.
    /// </summary>
    private static void OnTextRelatedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((HighlightTextBlock)d).ProduceHighlightInlines();
    }

    public string SourceText
    {
        get { return (string)GetValue(SourceTextProperty); }
        set { SetValue(SourceTextProperty, value); }
    }

    public string QueriesText
    {
        get { return (string)GetValue(QueriesTextProperty); }
        set { SetValue(QueriesTextProperty, value); }
    }

    public Brush HighlightBrush
    {
        get { return (Brush)GetValue(HighlightBrushProperty); }
        set { SetValue(HighlightBrushProperty, value); }
    }

    private void ProduceHighlightInlines()
    {
        // Clearing first means an empty source leaves the block empty rather than showing runs
        // from the previous text.
        Inlines.Clear();
        if (string.IsNullOrEmpty(SourceText))
        {
            // No SourceText, do nothing.
            return;
        }
        if (string.IsNullOrEmpty(QueriesText))
        {
            // No QueriesText, meaning not highlighting anything.
            Inlines.Add(SourceText);
            return;
        }
        string source = SourceText;
        // Distinct drops repeated terms, but it compares exactly, so "cat Cat" keeps both; their
        // identical ranges are collapsed later by MergeRanges.
        var queries = QueriesText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Distinct();

        // Ranges arrive grouped by term, not by position, and may overlap across terms: in "abc",
        // "ab" and "bc" give [0,2) and [1,3).
        var ranges = queries.SelectMany(query => FindOccurranceRanges(source, query)).ToList();
        ranges = MergeRanges(ranges);
        var runs = ProduceRuns(source, ranges);
        Inlines.AddRange(ProduceInlines(runs));
    }

    private struct Segment
    {
        private string _text;
        private bool _isHighlighted;

        public string Text
        {
            readonly get => _text;
            set => _text = value;
        }

        public readonly bool IsHighlighted() => _isHighlighted;
        public void SetHighlighted(bool isHighlighted) => _isHighlighted = isHighlighted;
    }

    private IEnumerable<Segment> ProduceRuns(string source, List<TextRange> ranges)
    {
        int sourcePos = 0;
        int length = source.Length;

        // This relies on ranges being sorted and disjoint, as MergeRanges returns them, so that
        // sourcePos only moves forward.
        foreach (var range in ranges) // end not inclusive
        {
            int start = range.GetStart();
            int end = range.GetEnd();
            if (sourcePos < start)
            {
                string normalText = source[sourcePos..start];
                yield return new Segment() { Text = normalText };
            }
            // Highlighted segment
            string highlightedText = source[start..end];
            var highlighted = new Segment() { Text = highlightedText };
            highlighted.SetHighlighted(true);
            yield return highlighted;
            sourcePos = end;
        }

        // Emits any plain text after the last mark, or the whole source when there are no ranges.
        if (sourcePos < length)
        {
            yield return new Segment() { Text = source[sourcePos..] };
        }
    }

    private List<TextRange> MergeRanges(List<TextRange> ranges)
    {
        if (ranges == null || !ranges.Any())
        {
            return new List<TextRange>();
        }
        // Orders by start, then by end, so the merge pass only has to look at the current open
        // range.
        ranges.Sort((a, b) => a.GetStart() == b.GetStart() ? a.GetEnd() - b.GetEnd() : a.GetStart() - b.GetStart());
        int start = ranges[0].GetStart(), end = ranges[0].GetEnd();
        List<TextRange> result = new List<TextRange>();
        foreach (var range in ranges.Skip(1)) // end not inclusive
        {
            int currStart = range.GetStart();
            int currEnd = range.GetEnd();
            // Using <= also joins ranges that only touch: [0,2) then [2,4) merge into [0,4), and
            // [0,2) then [1,3) merge into [0,3).
            if (currStart <= end)
            {
                if (end < currEnd) { end = currEnd; }
            }
            else
            {
                var merged = new TextRange();
                merged.SetStart(start);
                merged.SetEnd(end);
                result.Add(merged);
                start = currStart;
                end = currEnd;
            }
        }
        // The range still open after the loop is flushed here; the earlier empty check guarantees
        // there is at least one.
        var last = new TextRange();
        last.SetStart(start);
        last.SetEnd(end);
        result.Add(last);
        return result;
    }

    private struct TextRange
    {
        private int _start;
        private int _end;

        public readonly int GetStart() => _start;
        public void SetStart(int start) => _start = start;

        public readonly int GetEnd() => _end;
        public void SetEnd(int end) => _end = end;
    }

    private static IEnumerable<TextRange> FindOccurranceRanges(string source, string query)
    {
        if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(query))
        {
            yield break;
        }
        int pos = 0;
        while (pos < source.Length)
        {
            // The search resumes after the previous match, so matches of a single term never
            // overlap: "aa" in "aaa" yields only [0,2).
            int index = source.IndexOf(query, pos, StringComparison.CurrentCultureIgnoreCase);
            if (index == -1)
            {
                yield break;
            }
            // The query is known to be non-empty here, so pos always advances and the loop ends.
            pos = index + query.Length;
            var range = new TextRange();
            range.SetStart(index);
            range.SetEnd(pos);
            yield return range;
        }
    }

    private Run ProduceRun(Segment info)
    {
        if (info.IsHighlighted())
        {
            return ProduceHighlightedRun(info.Text);
        }
        return new Run(info.Text);
    }

    private IEnumerable ProduceInlines(IEnumerable<Segment> runInfos)
    {
        // Select is lazy, so ProduceRuns only executes when Inlines.AddRange enumerates the
        // result.
        return runInfos.Select(ProduceRun);
    }

    private Run ProduceHighlightedRun(string text)
    {
        var runs = new Run(text);
        // The binding uses this control as its source, so every marked run follows later
        // HighlightBrush changes.
        runs.SetBinding(Run.BackgroundProperty, new Binding()
        {
            Source = this,
            Path = new PropertyPath(nameof(HighlightBrush)),
            Mode = BindingMode.OneWay
        });
        return runs;
    }
}
