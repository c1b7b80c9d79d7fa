/*
 * Event payload that stores a sequence of CollectionItem values and returns it unchanged from
 * GetItems.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public sealed class ItemsChangedEventArgs : EventArgs
{
    private readonly IEnumerable<CollectionItem> items;
    public ItemsChangedEventArgs(IEnumerable<CollectionItem> items) => this.items = items;
    public IEnumerable<CollectionItem> GetItems() => items;
}
