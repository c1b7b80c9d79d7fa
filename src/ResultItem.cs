/*
 * Four unrelated pieces live here. ModuleInfo2 turns one stored native module entry into display
 * strings and address values. ModuleRecord2 builds a tree node by reading fixed fields from a
 * binary source. RangeComparer orders TimeSpan2 values. HighlightedTextBlock rebuilds its inlines
 * whenever its text or queries change: it finds case-insensitive hits for each space-separated
 * query, sorts and merges overlapping or touching spans, splits the text into alternating plain
 * and matched segments, and turns matched ones into runs whose background follows HighlightBrush.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;

/// <summary>
/// Every member reads through GetModuleData on each call, so nothing is cached and all values come
/// from the entry passed to the constructor.
/// </summary>
public sealed class ModuleInfo2 {
    private readonly NativeMethods2.ModuleEntry moduleEntry;

    public ModuleInfo2(NativeMethods2.ModuleEntry entry) {
        moduleEntry = entry;
    }

    public uint GetSize( ) => GetModuleData( ).ModuleSize;

    [DisplayName("Size")]
    public string SizeDisplay => GetSize( ).ToString( "X" );

    [DisplayName("Name")]
    public string ModuleName => GetModuleData( ).GetModuleName( );

    /// <summary>
    /// Passing null to ChangeExtension removes the extension, so "kernel32.dll" gives "kernel32".
    /// </summary>
    public string GetBaseName( ) => Path.ChangeExtension( ModuleName, null );

    [DisplayName("Path")]
    public string ModulePath => GetModuleData( ).GetModulePath( );

    public long GetBaseAddress( ) => GetModuleData( ).BaseAddress.ToInt64( );

    /// <summary>
    /// The end is exclusive: base 0x10000 plus size 0x2000 gives 0x12000, the first address past
    /// the module.
    /// </summary>
    public long GetEndAddress( ) => GetModuleData( ).BaseAddress.ToInt64( ) + GetModuleData( ).ModuleSize;

    [DisplayName("Base Address")]
    public string BaseAddressText => GetBaseAddress( ).ToString( "X" );

    [DisplayName("Is System Module")]
    public bool IsSystemModule {
        get {
            // A module counts as a system module when its path starts with either the Windows
            // folder or the system directory, compared as plain text ignoring case.
            if ( ModulePath.StartsWith( Environment.GetFolderPath( Environment.SpecialFolder.Windows ),
                StringComparison.OrdinalIgnoreCase ) )
                return true;
            if ( ModulePath.StartsWith( Environment.SystemDirectory, StringComparison.OrdinalIgnoreCase ) )
                return true;

            return false;
        }
    }

    public NativeMethods2.ModuleEntry GetModuleData( ) => moduleEntry;
}

/// <summary>
/// Its fields can only be filled through Create, because the setters are private.
/// </summary>
public sealed class ModuleRecord2 : TreeNode {
    private Label3 title;
    private uint offset;
    private ushort flags;
    public NativeString Detail;
    public static readonly Kind[] Markers = new Kind[] { Kind.ModuleRecord };

    public Label3 GetTitle( ) => title;

    private void SetTitle(Label3 value) {
        title = value;
    }

    public uint GetOffset( ) => offset;

    private void SetOffset(uint value) {
        offset = value;
    }

    public ushort GetFlags( ) => flags;

    private void SetFlags(ushort value) {
        flags = value;
    }

    /// <summary>
    /// Reads title, offset and flags as 32-, 32- and 16-bit unsigned values, then a native string,
    /// in that order from the source's current position. Changing the order would misread every
    /// later field.
    /// </summary>
    public static ModuleRecord2 Create(Source source, RecordIndex index, int position, Kind kind) {
        var record = new ModuleRecord2( );
        record.SetDocument( index );
        record.SetIndex( position );
        record.SetKind( kind );
        // The raw 32-bit value is cast straight to Label3 without any check.
        record.SetTitle( (Label3)source.ReadUInt32( ) );
        record.SetOffset( source.ReadUInt32( ) );
        record.SetFlags( source.ReadUInt16( ) );
        record.Detail = source.ReadNativeString( );

        return record;
    }
}

public sealed class HighlightedTextBlock : System.Windows.Controls.TextBlock {
    /// <summary>
    /// Changes to SourceText or QueriesText rebuild the inlines. HighlightBrush has no callback
    /// because matched runs bind to it.
    /// </summary>
    public static readonly System.Windows.DependencyProperty SourceTextProperty =
        System.Windows.DependencyProperty.Register(nameof(SourceText), typeof(string), typeof(HighlightedTextBlock),
            new System.Windows.PropertyMetadata(null, OnMatchedTextChanged));

    public static readonly System.Windows.DependencyProperty QueriesTextProperty =
        System.Windows.DependencyProperty.Register(nameof(QueriesText), typeof(string), typeof(HighlightedTextBlock), 
            new System.Windows.PropertyMetadata(null, OnMatchedTextChanged));

    public static readonly System.Windows.DependencyProperty HighlightBrushProperty =
        System.Windows.DependencyProperty.Register(nameof(HighlightBrush), typeof(System.Windows.Media.Brush), typeof(HighlightedTextBlock), 
            new System.Windows.PropertyMetadata(System.Windows.Media.Brushes.Yellow));

    private static void OnMatchedTextChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
    {
        ((HighlightedTextBlock)d).HighlightMatchedText();
    }

    #region Properties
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

    public System.Windows.Media.Brush HighlightBrush
    {
        get { return (System.Windows.Media.Brush)GetValue(HighlightBrushProperty); }
        set { SetValue(HighlightBrushProperty, value); }
    }
    #endregion

    /// <summary>
    /// Main func
    /// </summary>
    private void HighlightMatchedText()
    {
        // Clearing first makes every rebuild replace the old content, so an empty source leaves
        // the block empty.
        Inlines.Clear();

        if (string.IsNullOrEmpty(SourceText))
        {
            return;
        }

        // With no queries, the whole text is shown as one plain run.
        if (string.IsNullOrEmpty(QueriesText))
        {
            Inlines.Add(SourceText);
            return;
        }

        // Splits on spaces only and drops repeats, so "ab  ab cd" gives "ab" and "cd".
        var queries = QueriesText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Distinct();
        // Materialised into a list because MergeMatches sorts it in place.
        var allMatched = queries.SelectMany(query => FindMatches(SourceText, query)).ToList();
        var mergedMatches = MergeMatches(allMatched);
        var result = MergeContinuousMatches(SourceText, mergedMatches);
        Inlines.AddRange(CreateRuns(result));
    }

    /// <summary>
    /// Create runs from the separated groups
    /// </summary>
    private IEnumerable<System.Windows.Documents.Inline> CreateRuns(IEnumerable<TextSegment> group)
    {
        foreach (var match in group)
        {
            if (match.IsMatch())
                yield return CraeteMatchedRun(match.Text);
            else
                yield return new System.Windows.Documents.Run(match.Text);
        }
    }

    /// <summary>
    /// Create the run of the matched text
    /// </summary>
    private System.Windows.Documents.Run CraeteMatchedRun(string content)
    {
        var run = new System.Windows.Documents.Run(content);
        // Binding instead of copying the brush lets a later HighlightBrush change recolour
        // existing runs without a rebuild.
        run.SetBinding(BackgroundProperty, new System.Windows.Data.Binding
        {
            Source = this,
            Path = new System.Windows.PropertyPath(nameof(HighlightBrush)),
            Mode = System.Windows.Data.BindingMode.OneWay,
        });

        return run;
    }

    /// <summary>
    /// Splits the source text into matched and unmatched segments.
    /// </summary>
    private static IEnumerable<TextSegment> MergeContinuousMatches(string source, List<TextSpan> matched)
    {
        // Expects spans sorted by start, not overlapping and not touching, as MergeMatches returns
        // them. Otherwise a Substring length turns negative. For "hello world" with spans [0,2)
        // and [6,8) it yields "he", "llo ", "wo" and "rld", alternating matched and plain.
        if (string.IsNullOrEmpty(source))
            yield break;

        TextSegment segment;

        if (matched == null || !matched.Any())
        {
            segment = new TextSegment { Text = source };
            segment.SetMatch(false);
            yield return segment;
            yield break;
        }

        var first = matched.First();
        int matchedStartIndex = first.GetStart();
        int matchedEndIndex = first.GetEnd();

        //return unmatched text before the first match
        if (matchedStartIndex > 0)
        {
            segment = new TextSegment { Text = source.Substring(0, matchedStartIndex) };
            segment.SetMatch(false);
            yield return segment;
        }

        segment = new TextSegment { Text = source.Substring(matchedStartIndex, matchedEndIndex - matchedStartIndex) };
        segment.SetMatch(true);
        yield return segment;

        int offset = matchedEndIndex;

        foreach (var item in matched.Skip(1))
        {
            // Touching spans were already merged, so the plain gap before each later span holds at
            // least one character.
            matchedStartIndex = item.GetStart();
            matchedEndIndex = item.GetEnd();

            //return unmatched text
            segment = new TextSegment { Text = source.Substring(offset, matchedStartIndex - offset) };
            segment.SetMatch(false);
            yield return segment;

            segment = new TextSegment { Text = source.Substring(matchedStartIndex, matchedEndIndex - matchedStartIndex) };
            segment.SetMatch(true);
            yield return segment;

            //update offset
            offset = matchedEndIndex;
        }

        // return the rest unmatched text
        if (offset < source.Length)
        {
            // Trailing text after the last span, if any, is emitted as plain.
            segment = new TextSegment { Text = source.Substring(offset) };
            segment.SetMatch(false);
            yield return segment;
        }
    }

    /// <returns>Merged string's range(position and length)</returns>
    private static List<TextSpan> MergeMatches(List<TextSpan> matches)
    {
        if (matches == null || !matches.Any())
            return new List<TextSpan>();

        // Sorts by start, then by end. Subtraction is enough here because indexes are never
        // negative.
        matches.Sort((a, b) => a.GetStart() == b.GetStart() ? (a.GetEnd() - b.GetEnd()) : (a.GetStart() - b.GetStart()));

        // The pending span starts as the first match and grows until a gap appears.
        var lastStart = matches[0].GetStart();
        var lastEnd = matches[0].GetEnd();
        var merged = new List<TextSpan>();

        foreach (var item in matches.Skip(1))
        {
            var currentStart = item.GetStart();
            var currentEnd = item.GetEnd();

            //it's continuous text then merge
            if (currentStart <= lastEnd)
            {
                // Overlapping or touching spans are joined: [0,3) and [2,5) become [0,5), and
                // [0,3) and [3,4) become [0,4). A contained span such as [1,2) inside [0,5) keeps
                // the end at 5.
                if (lastEnd< currentEnd)
                {
                    lastEnd = currentEnd;
                }
                continue;
            }

            // A gap closes the pending span and starts a new one from the current item.
            var span = new TextSpan();
            span.SetStart(lastStart);
            span.SetEnd(lastEnd);
            merged.Add(span);

            lastStart = currentStart;
            lastEnd = currentEnd;
        }

        // The last pending span is only added after the loop, which also covers the case of a
        // single match.
        var last = new TextSpan();
        last.SetStart(lastStart);
        last.SetEnd(lastEnd);
        merged.Add(last);

        return merged;
    }

    /// <summary>
    /// Uses current-culture case-insensitive search. Because the search resumes after each hit,
    /// overlapping hits of one query are skipped: "aaa" with "aa" gives only [0,2).
    /// </summary>
    private static IEnumerable<TextSpan> FindMatches(string source, string query)
    {
        if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(query))
            yield break;

        int offset = 0;
        while (offset < source.Length)
        {
            int index = source.IndexOf(query, offset, StringComparison.CurrentCultureIgnoreCase);
            if (index == -1)
                break;

            offset = index + query.Length;
            var span = new TextSpan();
            span.SetStart(index);
            span.SetEnd(offset);
            yield return span;
        }
    }

    /// <summary>
    /// One piece of the split text, flagged as matched or plain, which CreateRuns turns into a
    /// highlighted or plain run.
    /// </summary>
    struct TextSegment {
        private string _text;
        private bool _isMatched;

        //for Run map
        public string Text {
            readonly get => _text;
            set => _text = value;
        }

        public readonly bool IsMatch() => _isMatched;

        public void SetMatch(bool value) {
            _isMatched = value;
        }
    }

    /// <summary>
    /// A character range with an inclusive start and an exclusive end, so its length is end minus
    /// start.
    /// </summary>
    struct TextSpan {
        private int _start;
        private int _end;

        public readonly int GetStart() => _start;

        public void SetStart(int value) {
            _start = value;
        }

        public readonly int GetEnd() => _end;

        public void SetEnd(int value) {
            _end = value;
        }
    }
}
