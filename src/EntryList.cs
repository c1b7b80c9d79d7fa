/*
 * The thread-safe list of ErrorReport entries that LogCommands keeps: a first-in, first-out queue
 * that any thread can add to, drained by the clear command. Each add and take tells the list's
 * views that it changed, on the thread each view listens from (the UI thread, for a binding).
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;

public sealed class EntryList<T> : ConcurrentQueue<T>, IProducerConsumerCollection<T>, INotifyCollectionChanged
{
    private readonly List<(NotifyCollectionChangedEventHandler Handler, SynchronizationContext Context)> listeners = new();

    public event NotifyCollectionChangedEventHandler CollectionChanged
    {
        add
        {
            lock (listeners)
                listeners.Add((value, SynchronizationContext.Current));
        }
        remove
        {
            lock (listeners)
                listeners.Remove(listeners.Find(listener => listener.Handler == value));
        }
    }

    bool IProducerConsumerCollection<T>.TryAdd(T item)
    {
        Enqueue(item);
        OnCollectionChanged();
        return true;
    }

    bool IProducerConsumerCollection<T>.TryTake(out T item)
    {
        bool taken = TryDequeue(out item);
        if (taken)
            OnCollectionChanged();
        return taken;
    }

    /// <summary>
    /// Entries are added and taken from any thread, so a view is told to read the list anew.
    /// </summary>
    private void OnCollectionChanged()
    {
        NotifyCollectionChangedEventArgs reset = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
        (NotifyCollectionChangedEventHandler Handler, SynchronizationContext Context)[] current;
        lock (listeners)
            current = listeners.ToArray();
        foreach ((NotifyCollectionChangedEventHandler handler, SynchronizationContext context) in current)
        {
            if (context == null)
                handler(this, reset);
            else
                context.Post(_ => handler(this, reset), null);
        }
    }
}
