/*
 * One of the three caches that GlobalState restores from the program's data stream when it starts;
 * nothing in the program reads them.
 */
internal sealed class ImageCache
{
}
