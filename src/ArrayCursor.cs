using System;

internal struct ArrayCursor<T>
{
    public T[] items;
    public int position;

    public ArrayCursor(T[] items)
    {
        this.items = items;
        position = 0;
    }

    public static readonly ArrayCursor<T> EmptyCursor = new ArrayCursor<T>(Array.Empty<T>());
}
