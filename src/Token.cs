/// <summary>
/// Pairs a handle with a labelled choice, body flags and a size kind. The Marked flag is derived,
/// never taken from the caller. Constructors given a SizeKind always set Marked. Those given only
/// BodyFlags clear it, so passing Marked there has no effect. Overloads without a SizeKind leave
/// Kind as Unknown. String overloads wrap the text in a Choice, defaulting its kind to
/// OpCode2.Label. As a result, IsMarked is true exactly when a SizeKind was supplied.
/// </summary>
public readonly struct Token {
  public readonly ulong Handle;
  public readonly Choice Label;
  public readonly BodyFlags Flags;
  public readonly SizeKind Kind;

  public Token(ulong handle, string text) {
    Handle = handle;
    Label = new Choice(text, OpCode2.Label);
    Flags = BodyFlags.None;
    Kind = SizeKind.Unknown;
  }

  public Token(ulong handle, string text, SizeKind kind) {
    Handle = handle;
    Label = new Choice(text, OpCode2.Label);
    Flags = BodyFlags.Marked;
    Kind = kind;
  }

  public Token(ulong handle, string text, OpCode2 textKind) {
    Handle = handle;
    Label = new Choice(text, textKind);
    Flags = BodyFlags.None;
    Kind = SizeKind.Unknown;
  }

  public Token(ulong handle, string text, OpCode2 textKind, BodyFlags flags) {
    Handle = handle;
    Label = new Choice(text, textKind);
    Flags = flags & ~BodyFlags.Marked;
    Kind = SizeKind.Unknown;
  }

  public Token(ulong handle, Choice label) {
    Handle = handle;
    Label = label;
    Flags = BodyFlags.None;
    Kind = SizeKind.Unknown;
  }

  public Token(ulong handle, Choice label, SizeKind kind) {
    Handle = handle;
    Label = label;
    Flags = BodyFlags.Marked;
    Kind = kind;
  }

  public Token(ulong handle, Choice label, BodyFlags flags) {
    Handle = handle;
    Label = label;
    Flags = flags & ~BodyFlags.Marked;
    Kind = SizeKind.Unknown;
  }

  public Token(ulong handle, Choice label, BodyFlags flags, SizeKind kind) {
    Handle = handle;
    Label = label;
    Flags = flags | BodyFlags.Marked;
    Kind = kind;
  }

  public bool IsMarked() => (Flags & BodyFlags.Marked) != 0;
}
