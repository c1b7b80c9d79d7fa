/*
 * Deserializes JSON bytes with the given options; one variant returns the type's default on
 * malformed JSON, the other lets errors propagate.
 */
using System.Text.Json;

internal static partial class AppHelpers
{
    // 反序列化，出异常返回null，不抛出异常
    public static T DeserializeOrDefault<T>(byte[] data, JsonSerializerOptions options)
    {
        // Only JsonException is caught; other exceptions escape.
        try
        {
            return JsonSerializer.Deserialize<T>(data, options)!;
        }
        catch (JsonException)
        {
        }
        return default!;
    }

    // 反序列化，出异常时抛出异常
    public static T Deserialize<T>(byte[] data, JsonSerializerOptions options)
    {
        return JsonSerializer.Deserialize<T>(data, options)!;
    }
}
