/*
 * Returns a new array without leading and trailing occurrences of value.
 */
using System;

internal static partial class AppHelpers
{
    // 去除首尾的指定字节
    public static byte[] TrimBytes(this byte[] data, byte value)
    {
        return data.AsSpan().Trim(value).ToArray();
    }
}
