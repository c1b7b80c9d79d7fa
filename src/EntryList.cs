/*
 * The thread-safe list of ErrorReport entries that LogCommands keeps: a first-in, first-out queue
 * that any thread can add to, drained by the clear command.
 */
using System.Collections.Concurrent;

public sealed class EntryList<T> : ConcurrentQueue<T>
{
}
