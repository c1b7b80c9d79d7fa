/*
 * Wraps a producer-consumer collection and passes every call on to it; a subclass decides through
 * the protected TryAdd and TryTake which of the two directions it lets through.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

public abstract class ProducerConsumerCollectionSecure<T> : IProducerConsumerCollection<T>
{
    private readonly IProducerConsumerCollection<T> collection;

    protected ProducerConsumerCollectionSecure(IProducerConsumerCollection<T> collection)
    {
        this.collection = collection ?? throw new ArgumentNullException(nameof(collection));
    }

    protected virtual bool TryAdd(T item) => collection.TryAdd(item);

    protected virtual bool TryTake(out T item) => collection.TryTake(out item);

    bool IProducerConsumerCollection<T>.TryAdd(T item) => TryAdd(item);

    bool IProducerConsumerCollection<T>.TryTake(out T item) => TryTake(out item);

    public int Count => collection.Count;

    bool ICollection.IsSynchronized => collection.IsSynchronized;

    object ICollection.SyncRoot => collection.SyncRoot;

    public void CopyTo(T[] array, int index) => collection.CopyTo(array, index);

    void ICollection.CopyTo(Array array, int index) => collection.CopyTo(array, index);

    public T[] ToArray() => collection.ToArray();

    public IEnumerator<T> GetEnumerator() => collection.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
