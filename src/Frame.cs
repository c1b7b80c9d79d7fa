/// <summary>
/// A record of five fields read from a Source in a fixed order: status header, body extent, footer,
/// 16-bit count, then status trailer. The setters are private, so only Create fills them. Create
/// must match the stream layout exactly, because each read advances the source. The explicit casts
/// fail if ReadValue returns a value of another type. DefaultCodes holds the single kind
/// RecordKind.Frame.
/// </summary>
public sealed class Frame : OwnedScope {
  private StatusCode header;
  private Extent body;
  private Header2 footer;
  private ushort count;
  private StatusCode trailer;

  public static readonly RecordKind[] DefaultCodes = new RecordKind[] { RecordKind.Frame };

  public StatusCode GetHeader() => header;

  private void SetHeader(StatusCode value) {
    header = value;
  }

  public Extent GetBody() => body;

  private void SetBody(Extent value) {
    body = value;
  }

  public Header2 GetFooter() => footer;

  private void SetFooter(Header2 value) {
    footer = value;
  }

  public ushort GetCount() => count;

  private void SetCount(ushort value) {
    count = value;
  }

  public StatusCode GetTrailer() => trailer;

  private void SetTrailer(StatusCode value) {
    trailer = value;
  }

  public static Frame Create(Source source, RecordKind kind) {
    Frame frame = new Frame();
    frame.SetOwner(kind);
    frame.SetHeader(StatusCode.Read(source));
    frame.SetBody((Extent)source.ReadValue());
    frame.SetFooter((Header2)source.ReadValue());
    frame.SetCount(source.ReadUInt16());
    frame.SetTrailer(StatusCode.Read(source));
    return frame;
  }
}
