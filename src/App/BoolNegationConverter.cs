/*
 * Negates booleans in both directions for WPF bindings; non-bool values, including null, pass
 * through unchanged.
 */
using System.Globalization;
using System.Windows.Data;

namespace App;

public sealed class BoolNegationConverter : IValueConverter
{
    public object? Convert(object? value, System.Type targetType, object? parameter, CultureInfo culture)
    {
        // false.Equals is true only for a false input, so this negates.
        if (value is bool bvalue)
            return false.Equals(bvalue);

        return value;
    }

    public object? ConvertBack(object? value, System.Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is bool bvalue) return !bvalue;
        return value;
    }
}
