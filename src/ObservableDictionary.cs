/*
 * Wraps a ConcurrentDictionary so that each successful add, remove, indexer set or explicit
 * ICollection Clear raises a Reset collection change and Count, Values and Keys property changes
 * for WPF bindings. Subscribing and unsubscribing use lock-free compare-and-swap loops. A change
 * takes a snapshot of the handlers on the writing thread, posts it to the synchronization context
 * captured at construction, and from there queues it onto the application dispatcher. Reads pass
 * straight through without notifying. The posted callback reads Application.Current, so changes
 * are expected while a WPF application is running.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.Windows;

public sealed class ObservableDictionary<T0, T1> : ICollection<KeyValuePair<T0, T1>>,
    IEnumerable<KeyValuePair<T0, T1>>, INotifyCollectionChanged, IDictionary<T0, T1>, IEnumerable, INotifyPropertyChanged
{
    /// <summary>
    /// Captured once in the constructor, so the thread that builds the dictionary decides where
    /// notifications are first posted.
    /// </summary>
    private readonly SynchronizationContext _synchronizationContext;

    /// <summary>
    /// All storage lives here; this class adds only notification on top of it.
    /// </summary>
    private readonly ConcurrentDictionary<T0, T1> _dictionaryImplementation;

    /// <summary>
    /// Backing delegate for CollectionChanged, only replaced through Interlocked.CompareExchange in
    /// the event accessors.
    /// </summary>
    private NotifyCollectionChangedEventHandler _collectionChanged;

    private PropertyChangedEventHandler _propertyChanged;

    public ObservableDictionary(IEqualityComparer<T0> comparer = null)
    {
        // AsyncOperationManager gives the current context, or a plain SynchronizationContext that
        // posts to the thread pool when the constructing thread has none.
        _synchronizationContext = AsyncOperationManager.SynchronizationContext;
        // A null comparer falls back to the key type's default equality.
        _dictionaryImplementation = ((comparer == null) ? new ConcurrentDictionary<T0, T1>() : new ConcurrentDictionary<T0, T1>(comparer));
    }

    public event NotifyCollectionChangedEventHandler CollectionChanged
    {
        add
        {
            // Optimistic loop: build the combined delegate from a snapshot and swap it in only if
            // the field still holds that snapshot. If another thread subscribed meanwhile,
            // CompareExchange returns that newer value and the loop retries, so no subscription is
            // lost.
            NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = _collectionChanged;
            NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler2;
            do
            {
                notifyCollectionChangedEventHandler2 = notifyCollectionChangedEventHandler;
                NotifyCollectionChangedEventHandler value2 = (NotifyCollectionChangedEventHandler)Delegate.Combine(notifyCollectionChangedEventHandler2, value);
                notifyCollectionChangedEventHandler = Interlocked.CompareExchange(ref _collectionChanged, value2, notifyCollectionChangedEventHandler2);
            }
            while (notifyCollectionChangedEventHandler != notifyCollectionChangedEventHandler2);
        }
        remove
        {
            // Same loop as add. Delegate.Remove leaves the list unchanged when the handler was
            // never subscribed, so the loop still ends after one pass.
            NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = _collectionChanged;
            NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler2;
            do
            {
                notifyCollectionChangedEventHandler2 = notifyCollectionChangedEventHandler;
                NotifyCollectionChangedEventHandler value2 = (NotifyCollectionChangedEventHandler)Delegate.Remove(notifyCollectionChangedEventHandler2, value);
                notifyCollectionChangedEventHandler = Interlocked.CompareExchange(ref _collectionChanged, value2, notifyCollectionChangedEventHandler2);
            }
            while (notifyCollectionChangedEventHandler != notifyCollectionChangedEventHandler2);
        }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // Same compare-and-swap pattern as CollectionChanged, applied to the property-change
            // delegate.
            PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
            PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
            }
            while (propertyChangedEventHandler != propertyChangedEventHandler2);
        }
        remove
        {
            PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
            PropertyChangedEventHandler propertyChangedEventHandler2;
            do
            {
                propertyChangedEventHandler2 = propertyChangedEventHandler;
                PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
            }
            while (propertyChangedEventHandler != propertyChangedEventHandler2);
        }
    }

    private void CollectionChangedNotification()
    {
        // Handlers are read once here, so the queued callback uses the subscribers present at the
        // moment of the change, even if others unsubscribe before it runs.
        NotifyCollectionChangedEventHandler handler = _collectionChanged;
        PropertyChangedEventHandler propertyHandler = _propertyChanged;
        // With no subscribers nothing is posted, which keeps writes cheap when nothing is bound.
        if (handler == null && propertyHandler == null)
        {
            return;
        }
        // Two hops: Post to the captured context, then BeginInvoke onto the WPF dispatcher, so
        // handlers always run asynchronously on the UI thread and never inside the writer's call.
        _synchronizationContext.Post(delegate
        {
            Application.Current.Dispatcher!.BeginInvoke(new Action(delegate
            {
                NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = handler;
                if (notifyCollectionChangedEventHandler != null)
                {
                    // Every change is reported as Reset rather than Add or Remove, so listeners
                    // re-read the whole collection.
                    notifyCollectionChangedEventHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
                PropertyChangedEventHandler propertyChangedEventHandler = propertyHandler;
                if (propertyChangedEventHandler != null)
                {
                    // These names must match the public Count, Values and Keys members that
                    // bindings observe.
                    propertyChangedEventHandler(this, new PropertyChangedEventArgs("Count"));
                    propertyChangedEventHandler(this, new PropertyChangedEventArgs("Values"));
                    propertyChangedEventHandler(this, new PropertyChangedEventArgs("Keys"));
                }
            }));
        }, null);
    }

    private bool TryAdd(KeyValuePair<T0, T1> pair)
    {
        return TryAdd(pair.Key, pair.Value);
    }

    /// <summary>
    /// Notifies only when the key was new; a duplicate key returns false and raises nothing.
    /// </summary>
    private bool TryAdd(T0 key, T1 value)
    {
        bool flag = _dictionaryImplementation.TryAdd(key, value);
        if (flag)
        {
            CollectionChangedNotification();
        }
        return flag;
    }

    private bool TryRemove(T0 key, out T1 value)
    {
        bool flag = _dictionaryImplementation.TryRemove(key, out value);
        if (flag)
        {
            CollectionChangedNotification();
        }
        return flag;
    }

    /// <summary>
    /// Inserts or overwrites and always notifies, even when the stored value is unchanged.
    /// </summary>
    private void TrySet(T0 key, T1 value)
    {
        _dictionaryImplementation[key] = value;
        CollectionChangedNotification();
    }

    void ICollection<KeyValuePair<T0, T1>>.Add(KeyValuePair<T0, T1> item)
    {
        TryAdd(item);
    }

    void ICollection<KeyValuePair<T0, T1>>.Clear()
    {
        ((ICollection<KeyValuePair<T0, T1>>)_dictionaryImplementation).Clear();
        // Notifies even when the dictionary was already empty.
        CollectionChangedNotification();
    }

    bool ICollection<KeyValuePair<T0, T1>>.Contains(KeyValuePair<T0, T1> item)
    {
        return ((ICollection<KeyValuePair<T0, T1>>)_dictionaryImplementation).Contains(item);
    }

    void ICollection<KeyValuePair<T0, T1>>.CopyTo(KeyValuePair<T0, T1>[] array, int arrayIndex)
    {
        ((ICollection<KeyValuePair<T0, T1>>)_dictionaryImplementation).CopyTo(array, arrayIndex);
    }

    int ICollection<KeyValuePair<T0, T1>>.Count => ((ICollection<KeyValuePair<T0, T1>>)_dictionaryImplementation).Count;

    bool ICollection<KeyValuePair<T0, T1>>.IsReadOnly => ((ICollection<KeyValuePair<T0, T1>>)_dictionaryImplementation).IsReadOnly;

    bool ICollection<KeyValuePair<T0, T1>>.Remove(KeyValuePair<T0, T1> item)
    {
        // Matches on both key and value, so removing (k, 5) leaves a stored (k, 7).
        bool flag = ((ICollection<KeyValuePair<T0, T1>>)_dictionaryImplementation).Remove(item);
        if (flag)
        {
            CollectionChangedNotification();
        }
        return flag;
    }

    IEnumerator<KeyValuePair<T0, T1>> IEnumerable<KeyValuePair<T0, T1>>.GetEnumerator()
    {
        return ((IEnumerable<KeyValuePair<T0, T1>>)_dictionaryImplementation).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable<KeyValuePair<T0, T1>>)_dictionaryImplementation).GetEnumerator();
    }

    public void Add(T0 key, T1 value)
    {
        // Goes through TryAdd, so a duplicate key is ignored without error.
        TryAdd(key, value);
    }

    public bool ContainsKey(T0 key)
    {
        return _dictionaryImplementation.ContainsKey(key);
    }

    public ICollection<T0> Keys => _dictionaryImplementation.Keys;

    public bool Remove(T0 key)
    {
        return TryRemove(key, out _);
    }

    public void ClearItems()
    {
        // Clears the store without posting any notification; the explicit ICollection Clear is the
        // notifying path.
        _dictionaryImplementation.Clear();
    }

    public bool TryGetValue(T0 key, out T1 value)
    {
        return _dictionaryImplementation.TryGetValue(key, out value);
    }

    public ICollection<T1> Values => _dictionaryImplementation.Values;

    public T1 this[T0 key]
    {
        set
        {
            TrySet(key, value);
        }
        get
        {
            // Throws KeyNotFoundException for a missing key; use TryGetValue to probe.
            T1 result = _dictionaryImplementation[key];
            return result;
        }
    }
}
