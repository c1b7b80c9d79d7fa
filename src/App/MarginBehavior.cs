/*
 * Lets a panel declare one margin as an attached property and copies it onto its child elements
 * once the panel has loaded. Setting the value on a framework element subscribes a shared, lazily
 * created Loaded handler, which reads the stored margin back from that element and assigns it to
 * each child FrameworkElement present at that moment.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace App
{
    internal sealed class MarginBehavior
    {
        public static readonly DependencyProperty MarginProperty = DependencyProperty.RegisterAttached(
            StringResources.net(-1980114798), typeof(Thickness), typeof(MarginBehavior),
            new UIPropertyMetadata(new Thickness(), OnMarginChanged));

        public static Thickness GetMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(MarginProperty);
        }

        public static void SetMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(MarginProperty, value);
        }

        /// <summary>
        /// Runs on each change of the attached value; non-FrameworkElements are ignored, and the
        /// margin is not applied here but deferred until Loaded fires.
        /// </summary>
        public static void OnMarginChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var element = sender as FrameworkElement;
            if (element == null)
                return;

            //Apply margin to children
            if (HandlerCache.LoadedHandler == null)
                HandlerCache.LoadedHandler = OnPanelLoaded;
            element.Loaded += HandlerCache.LoadedHandler;
        }

        /// <summary>
        /// Uses the sender's own stored margin, so a panel set to 5 gives every child a Thickness
        /// of 5; children added after loading keep their own margins.
        /// </summary>
        private static void OnPanelLoaded(object sender, EventArgs e)
        {
            var panel = sender as Panel;
            if (panel != null)
            {
                //Set margin for all items added *before* the panel was loaded
                var children = panel.Children.OfType<FrameworkElement>();
                foreach (var child in children)
                    child.Margin = GetMargin(panel);
            }

            var grid = sender as Grid;
            if (grid != null)
            {
                foreach (var child in grid.Children.OfType<FrameworkElement>())
                    child.Margin = GetMargin(grid);
            }
        }

        private static class HandlerCache
        {
            public static RoutedEventHandler LoadedHandler;
        }

    }
}
