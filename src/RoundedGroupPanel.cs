/*
 * Lays out child controls as one joined group with rounded outer corners and overlapping inner
 * edges. Every change to the children reassigns corner radii by position and orientation and sets
 * a one-pixel negative margin on each child after the first. Focus handlers raise the focused
 * child above its neighbours.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

public sealed class RoundedGroupPanel : App.StackPanelBase
{
	private enum ChildPosition
	{
		Single,
		First,
		PartOfMany,
		Last
	}

	private static readonly Dictionary<Orientation, Dictionary<ChildPosition, CornerRadius>> CornerRadii;

	protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
	{
		base.OnVisualChildrenChanged(visualAdded, visualRemoved);
		if (visualAdded is UIElement added)
		{
			// Handlers are attached per child and detached on removal, so a removed control no
			// longer changes its z-order.
			added.GotFocus += new RoutedEventHandler(OnChildGotFocus);
			added.LostFocus += new RoutedEventHandler(OnChildLostFocus);
		}
		if (visualRemoved is UIElement removed)
		{
			removed.GotFocus -= new RoutedEventHandler(OnChildGotFocus);
			removed.LostFocus -= new RoutedEventHandler(OnChildLostFocus);
		}
		int count = base.InternalChildren.Count;
		if (count == 0)
		{
			return;
		}
		Orientation key = base.Orientation;
		if (count == 1)
		{
			ApplyCornerRadius(base.InternalChildren[0], CornerRadii[key][ChildPosition.Single]);
			return;
		}
		ApplyCornerRadius(base.InternalChildren[0], CornerRadii[key][ChildPosition.First]);
		// The -1 margin on the leading edge overlaps each child with the previous one, so
		// neighbouring borders share a single line.
		Thickness thickness = ((key != Orientation.Horizontal) ? new Thickness(0.0, -1.0, 0.0, 0.0) : new Thickness(-1.0, 0.0, 0.0, 0.0));
		// Each later child first gets the middle radius and the last is overwritten below, so
		// three children end up as First, PartOfMany and Last.
		for (int i = 1; i < count; i++)
		{
			DependencyObject dependencyObject = base.InternalChildren[i];
			// SetCurrentValue changes the effective value without replacing bindings on the
			// property.
			dependencyObject.SetCurrentValue(FrameworkElement.MarginProperty, thickness);
			ApplyCornerRadius(dependencyObject, CornerRadii[key][ChildPosition.PartOfMany]);
		}
		DependencyObject dependencyObject2 = base.InternalChildren[count - 1];
		dependencyObject2.SetCurrentValue(FrameworkElement.MarginProperty, thickness);
		ApplyCornerRadius(dependencyObject2, CornerRadii[key][ChildPosition.Last]);
	}

	private static void ApplyCornerRadius(DependencyObject element, CornerRadius radius)
	{
		if (element is Border border)
		{
			border.SetCurrentValue(Border.CornerRadiusProperty, radius);
		}
		else
		{
			App.ControlHelper.SetCornerRadius(element, radius);
		}
	}

	private void OnChildLostFocus(object sender, RoutedEventArgs e)
	{
		if (sender is UIElement element)
		{
			Panel.SetZIndex(element, 0);
		}
	}

	private void OnChildGotFocus(object sender, RoutedEventArgs e)
	{
		if (sender is UIElement element)
		{
			// The highest z-index draws the focused child over its neighbours' overlapping edges;
			// losing focus puts it back at 0.
			Panel.SetZIndex(element, int.MaxValue);
		}
	}
}
