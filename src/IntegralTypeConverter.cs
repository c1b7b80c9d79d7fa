/*
 * Converts any built-in integer type to text with the current culture, and leaves every other
 * value or target type to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

public sealed class IntegralTypeConverter : TypeConverter
{
    /// <summary>
    /// Reports only the source types the base TypeConverter accepts; no string parsing is done in this class.
    /// </summary>
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        return base.CanConvertFrom(context, sourceType);
    }

    // Overrides the ConvertTo method of TypeConverter.
    public override object ConvertTo(
       ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            // Values are matched by runtime type, so a boxed long 1234567 becomes "1234567" with
            // no group separators; the culture only affects signs such as the minus of a negative
            // value.
            return value switch
            {
                byte @byte => @byte.ToString(CultureInfo.CurrentCulture),
                sbyte @ssbyte => @ssbyte.ToString(CultureInfo.CurrentCulture),
                short @short => @short.ToString(CultureInfo.CurrentCulture),
                ushort @ushort => @ushort.ToString(CultureInfo.CurrentCulture),
                int i32 => i32.ToString(CultureInfo.CurrentCulture),
                uint u32 => u32.ToString(CultureInfo.CurrentCulture),
                long @long => @long.ToString(CultureInfo.CurrentCulture),
                ulong @ulong => @ulong.ToString(CultureInfo.CurrentCulture),
                _ => base.ConvertTo(context, culture, value, destinationType),
            };
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }
}
