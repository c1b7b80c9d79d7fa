/// <summary>
/// Implementations return one byte per ReadByte call; no end-of-data signal is declared here.
/// </summary>
internal abstract class ByteSource
{
    public abstract byte ReadByte();
}
