/*
 * Attached properties let markup store a visibility, a placement direction and a format string on
 * any element, and code reads and writes each of them through its static Get/Set pair.
 */
using System.Windows;

namespace App.Trainers;

public sealed class PlacementProperties
{
    /// <summary>
    /// The default is Hidden, so an element that never sets this property reports Hidden rather
    /// than Visible.
    /// </summary>
    public static readonly DependencyProperty VisibilityProperty =
        DependencyProperty.RegisterAttached(ResourceLookup.GetString(1410848401), typeof(Visibility), typeof(PlacementProperties), new PropertyMetadata(Visibility.Hidden));
    
    /// <summary>
    /// An element that never sets a placement reads Direction.LeftTop.
    /// </summary>
    public static readonly DependencyProperty PlacementProperty =
        DependencyProperty.RegisterAttached(ResourceLookup.GetString(1410848386), typeof(Direction), typeof(PlacementProperties), new PropertyMetadata(Direction.LeftTop));

    /// <summary>
    /// The default value comes from the resource lookup, so an element that never sets a format
    /// gets that looked-up string.
    /// </summary>
    public static readonly DependencyProperty StringFormatProperty =
        DependencyProperty.RegisterAttached(ResourceLookup.GetString(1410848434), typeof(string), typeof(PlacementProperties), new PropertyMetadata(ResourceLookup.GetString(1410848421)));

    /// <summary>
    /// These accessors follow the Get/Set naming pattern for attached properties, which XAML uses
    /// to find the property by name.
    /// </summary>
    public static void SetVisibility(DependencyObject element, Visibility value)
    {
        element.SetValue(VisibilityProperty, value);
    }

    public static Visibility GetVisibility(DependencyObject element)
    {
        return (Visibility)element.GetValue(VisibilityProperty);
    }

    public static void SetPlacement(DependencyObject element, Direction value)
    {
        element.SetValue(PlacementProperty, value);
    }

    public static Direction GetPlacement(DependencyObject element)
    {
        return (Direction)element.GetValue(PlacementProperty);
    }

    public static void SetStringFormat(DependencyObject element, string value)
    {
        element.SetValue(StringFormatProperty, value);
    }

    public static string GetStringFormat(DependencyObject element)
    {
        return (string)element.GetValue(StringFormatProperty);
    }
}
