/*
 * Converts a Thickness into a copy that keeps only chosen sides, picked by a four-part
 * comma-separated parameter in Left, Top, Right, Bottom order; converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;


namespace App
{
    public sealed class ThicknessConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object param, System.Globalization.CultureInfo culture)
        {
            if (value is Thickness thickness)
            {
                var paramString = param as string;
                if (paramString != null)
                {
                    var parameters = paramString.Split(',');
                    // A part that is exactly "c" keeps that side, and anything else sets it to 0.
                    // Parts are not trimmed, so " c" counts as 0. With "c,0,c,0", a margin of
                    // 1,2,3,4 becomes 1,0,3,0.
                    if (parameters.Length == 4)
                    {
                        return new Thickness(
                            parameters[0].Equals("c") ? thickness.Left : 0,
                            parameters[1].Equals("c") ? thickness.Top : 0,
                            parameters[2].Equals("c") ? thickness.Right : 0,
                            parameters[3].Equals("c") ? thickness.Bottom : 0);
                    }
                }
            }

            // A value that is not a Thickness, a parameter that is missing or not a string, or a
            // part count other than four returns the input unchanged.
            return value;
        }

        public object ConvertBack(object value, Type type, object param, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException(); ;
        }
    }
}
