/*
 * Declares two attached brush properties for hover and pressed backgrounds that styles and
 * templates can read. Both default to a transparent brush and inherit down the element tree, so a
 * value set on a container reaches every descendant that sets none of its own.
 */
using System.Windows;
using System.Windows.Media;

namespace App
{
    public sealed class BrushBehavior
    {
        public static readonly DependencyProperty MouseHoverBackgroundProperty = DependencyProperty.RegisterAttached(
            StringResources.net(-1980189116), typeof(Brush), typeof(BrushBehavior),
            new FrameworkPropertyMetadata
                (Brushes.Transparent, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty MouseDownBackgroundProperty = DependencyProperty.RegisterAttached(
            StringResources.net(-1980189089), typeof(Brush), typeof(BrushBehavior),
            new FrameworkPropertyMetadata
                (Brushes.Transparent, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// With inheritance, reading the hover brush from a button inside a panel whose value is
        /// Red returns Red unless the button sets its own.
        /// </summary>
        public static void SetMouseHoverBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(MouseHoverBackgroundProperty, value);
        }

        public static Brush GetMouseHoverBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(MouseHoverBackgroundProperty);
        }

        public static void SetMouseDownBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(MouseDownBackgroundProperty, value);
        }

        public static Brush GetMouseDownBackground(DependencyObject obj)
        {
            return (Brush)obj.GetValue(MouseDownBackgroundProperty);
        }
    }

}
