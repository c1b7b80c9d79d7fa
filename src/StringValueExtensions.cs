/*
 * Converts strings to typed values through TypeDescriptor converters for the target type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

public static class StringValueExtensions
{
    public static T Value<T>(this string value)
    {
        try
        {
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(value);
        }
        catch
        {
            return default(T);
        }
    }
    public static object Value(this string value, Type type)
    {
        try
        {
            return TypeDescriptor.GetConverter(type).ConvertFromString(value);
        }
        catch
        {
            return null;
        }
    }
}
