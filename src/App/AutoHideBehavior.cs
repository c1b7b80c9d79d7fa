/*
 * Defines an attached boolean AutoHide that any element can carry, with static SetAutoHide and
 * GetAutoHide accessors for code and XAML. The property is registered with the Inherits option, so
 * a value set on a container passes to its descendants in the element tree unless one of them sets
 * its own. Its default comes from Defaults.BoxedFalse, and the class holds no state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;


namespace App;

/// <summary>
/// Provides a namespace for adding collapsible boolean functionality
/// without writing churn.
/// </summary>
public sealed class AutoHideBehavior
{
    /// <summary>
    /// XAML finds the Get and Set accessors by the name "AutoHide", and the default must be a boxed
    /// bool to match the registered type.
    /// </summary>
    public static readonly DependencyProperty AutoHideProperty
        = DependencyProperty.RegisterAttached("AutoHide",
                                             typeof(bool),
                                             typeof(AutoHideBehavior),
                                             new FrameworkPropertyMetadata(Defaults.BoxedFalse,
                                                 FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// Sets the given boolean to the given <see cref="DependencyObject"/>.
    /// </summary>
    /// <param name="dependencyObject">
    /// Object that will have its boolean set.
    /// </param>
    /// <param name="hide">Boolean value of the object.</param>
    public static void SetAutoHide(DependencyObject dependencyObject, bool hide)
        => dependencyObject.SetValue(AutoHideProperty, hide);

    /// <summary>
    /// Gets the boolean value of the given <see cref="DependencyObject"/>.
    /// </summary>
    /// <param name="dependencyObject">
    /// Object that will have its boolean value fetched if found.
    /// </param>
    public static bool GetAutoHide(DependencyObject dependencyObject)
        => (bool)dependencyObject.GetValue(AutoHideProperty);
}
