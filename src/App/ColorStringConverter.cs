/*
 * Turns a solid brush into a hex colour code and parses a code back into a new brush, giving a
 * default-colour brush for anything unparsable.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace App;

public sealed class ColorStringConverter : IValueConverter
{
    public object Convert(object? value, System.Type targetType, object? parameter, CultureInfo culture)
    {
        // Alpha is written only when not opaque: opaque red gives #FF0000, red with alpha 128
        // gives #80FF0000.
        if (((value as SolidColorBrush) is {Color: var color} scb)) return color.A is not 255 ? @$"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}" : @$"#{color.R:X2}{color.G:X2}{color.B:X2}";
        return string.Empty;
    }

    public object ConvertBack(object? value, System.Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is string svalue)
            try
            {
                if (ColorConverter.ConvertFromString(svalue) is Color color) return new SolidColorBrush(color);
            }
            catch
            {
                return new SolidColorBrush(default(Color));
            }

        return new SolidColorBrush(default(Color));
    }
}
