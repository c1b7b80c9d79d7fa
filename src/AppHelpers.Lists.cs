/*
 * Moves an item by removing its first occurrence, then inserting it at an index counted after that
 * removal.
 */
using System.Collections.Generic;

internal static partial class AppHelpers
{
    /// <summary>
    /// 移动元素
    /// </summary>
    /// <param name="item">需要移动的元素</param>
    /// <param name="index">目标索引</param>
    public static void MoveItem<T>(this List<T> list, T item, int index)
    {
        list.Remove(item);
        list.Insert(index, item);
    }
}
