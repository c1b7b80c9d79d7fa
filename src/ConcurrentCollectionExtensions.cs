/*
 * Extension helpers that remove items from or add items to producer-consumer collections, plus a
 * wrapper that makes a collection either add-only or take-only.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

public static class ConcurrentCollectionExtensions
{
    public static void Drain<T>(this IProducerConsumerCollection<T> collection)
    {
        // Takes items until TryTake fails, discarding each one; items added during the loop may
        // also be removed.
        while (collection.TryTake(out _))
        {
        }
    }

    /// <summary>
    /// Runs lazily, so items are removed only as the caller enumerates, and stopping early leaves
    /// the rest in the collection.
    /// </summary>
    public static IEnumerable<T> TakeAll<T>(this IProducerConsumerCollection<T> collection)
    {
        while (collection.TryTake(out var value))
        {
            yield return value;
        }
    }

    /// <summary>
    /// The result of TryAdd is ignored, so any item the collection rejects is dropped without
    /// notice.
    /// </summary>
    public static void AddRange<T>(this IProducerConsumerCollection<T> collection, IEnumerable<T> enumerable)
    {
        foreach (var value in enumerable)
        {
            collection.TryAdd(value);
        }
    }

    public static void AddItem<T>(this IProducerConsumerCollection<T> collection, T value)
    {
        collection.TryAdd(value);
    }

    /// <summary>
    /// Only one direction is allowed: with allowWriting true, adds pass through and takes throw;
    /// with false, takes pass through and adds throw.
    /// </summary>
    private sealed class RestrictedCollection<T> : ProducerConsumerCollectionSecure<T>
    {
        private readonly bool _allowWriting;

        public RestrictedCollection(IProducerConsumerCollection<T> collection, bool allowWriting)
            : base(collection)
        {
            _allowWriting = allowWriting;
        }

        protected override bool TryAdd(T val)
        {
            if (!_allowWriting)
            {
                throw new NotSupportedException();
            }

            return base.TryAdd(val);
        }

        protected override bool TryTake(out T val)
        {
            if (_allowWriting)
            {
                throw new NotSupportedException();
            }

            return base.TryTake(out val);
        }
    }
}
