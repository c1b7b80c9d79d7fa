/*
 * What an OffsetCursor holds an offset into; nothing in the code shows its members.
 */
public interface IChangeSink
{
}
