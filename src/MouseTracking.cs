/*
 * Tells clicks from drags on any UIElement by storing an InputInfo on the element through an
 * attached property. Mouse down records the start point and starts tracking. A move past the
 * threshold while tracking fires the drag handlers once and stops tracking, and a mouse up near
 * the start fires the click handlers. Lost capture cancels tracking. The element's mouse events
 * stay attached until no click or drag handler remains.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
#nullable enable

public static class MouseTracking
{
	private static readonly DependencyProperty InputInfoProperty = DependencyProperty.RegisterAttached(StringTable2.GetString(-1980233659), typeof(InputInfo), typeof(MouseTracking), new PropertyMetadata(null));

	private static void SetInputInfo(DependencyObject element, InputInfo value)
	{
		element.SetValue(InputInfoProperty, value);
	}

	private static InputInfo? GetInputInfo(DependencyObject element)
	{
		return (InputInfo?)element.GetValue(InputInfoProperty);
	}

	public static void HookMouseEvents(UIElement element, EventHandler? onClick, EventHandler? onDrag)
	{
		InputInfo inputInfo = GetOrCreateInputInfo(element);
		inputInfo.AddClick(onClick);
		inputInfo.AddDrag(onDrag);
		// Removing before adding keeps one subscription per event, even when HookMouseEvents is
		// called several times on the same element.
		element.MouseDown -= OnMouseDown;
		element.MouseDown += OnMouseDown;
		element.MouseMove -= OnMouseMove;
		element.MouseMove += OnMouseMove;
		element.MouseUp -= OnMouseUp;
		element.MouseUp += OnMouseUp;
		element.LostMouseCapture -= OnLostMouseCapture;
		element.LostMouseCapture += OnLostMouseCapture;
	}

	public static void UnhookMouseEvents(UIElement element, EventHandler? onClick, EventHandler? onDrag)
	{
		InputInfo? inputInfo = GetInputInfo(element);
		if (inputInfo == null)
		{
			return;
		}
		// Removing a handler that was never added leaves the list unchanged, and a handler added
		// twice needs two removals.
		inputInfo.RemoveClick(onClick);
		inputInfo.RemoveDrag(onDrag);
		// Other callers may still hold handlers on this element, so the shared events stay
		// attached until both lists are empty.
		if (!inputInfo.HasNoHandlers())
		{
			return;
		}
		element.ClearValue(InputInfoProperty);
		element.MouseDown -= OnMouseDown;
		element.MouseMove -= OnMouseMove;
		element.MouseUp -= OnMouseUp;
		element.LostMouseCapture -= OnLostMouseCapture;
	}

	private static void OnLostMouseCapture(object sender, MouseEventArgs e)
	{
		// Clears tracking, so a later mouse up with no fresh mouse down raises nothing.
		GetInputInfo((UIElement)sender)?.CancelTracking();
	}

	private static void OnMouseUp(object sender, MouseButtonEventArgs e)
	{
		UIElement uIElement = (UIElement)sender;
		GetInputInfo(uIElement)?.EndTracking(e.GetPosition(uIElement));
	}

	private static void OnMouseMove(object sender, MouseEventArgs e)
	{
		UIElement uIElement = (UIElement)sender;
		GetInputInfo(uIElement)?.CheckDragStart(e.GetPosition(uIElement));
	}

	private static void OnMouseDown(object sender, MouseButtonEventArgs e)
	{
		UIElement uIElement = (UIElement)sender;
		GetInputInfo(uIElement)?.SetStartPoint(e.GetPosition(uIElement));
	}

	private static InputInfo GetOrCreateInputInfo(UIElement element)
	{
		InputInfo? inputInfo = GetInputInfo(element);
		if (inputInfo == null)
		{
			inputInfo = new InputInfo();
			SetInputInfo(element, inputInfo);
		}
		return inputInfo;
	}

	private sealed class InputInfo
	{
		private Point _startPoint;

		private bool _isTracking;

		private EventHandler? _click;

		private EventHandler? _drag;

		public void AddClick(EventHandler? handler)
		{
			// Lock-free update: combines the handler onto a snapshot and publishes it with
			// CompareExchange, retrying if another thread changed _click in between. A null
			// handler leaves the list as it was.
			EventHandler? eventHandler = _click;
			EventHandler? eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler? value = (EventHandler?)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref _click, value, eventHandler2);
			}
			while ((object?)eventHandler != eventHandler2);
		}

		public void RemoveClick(EventHandler? handler)
		{
			EventHandler? eventHandler = _click;
			EventHandler? eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler? value = (EventHandler?)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref _click, value, eventHandler2);
			}
			while ((object?)eventHandler != eventHandler2);
		}

		public void AddDrag(EventHandler? handler)
		{
			EventHandler? eventHandler = _drag;
			EventHandler? eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler? value = (EventHandler?)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref _drag, value, eventHandler2);
			}
			while ((object?)eventHandler != eventHandler2);
		}

		public void RemoveDrag(EventHandler? handler)
		{
			EventHandler? eventHandler = _drag;
			EventHandler? eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler? value = (EventHandler?)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref _drag, value, eventHandler2);
			}
			while ((object?)eventHandler != eventHandler2);
		}

		public void SetStartPoint(Point point)
		{
			_startPoint = point;
			_isTracking = true;
		}

		public void CheckDragStart(Point point)
		{
			if (!_isTracking)
			{
				return;
			}
			// The threshold applies to squared distance, so 0.01 means a move of more than 0.1
			// units. Example: a move of (0.1, 0.05) gives 0.0125 and starts a drag, while (0.05,
			// 0.05) gives 0.005 and does not.
			if ((point - _startPoint).LengthSquared > 0.01)
			{
				_isTracking = false;
				// Handlers receive a null sender and empty arguments.
				_drag?.Invoke(null, EventArgs.Empty);
			}
		}

		public void EndTracking(Point point)
		{
			// Tracking is already false once a drag has fired, so the release that ends a drag
			// never counts as a click. A release farther than the threshold from the start also
			// drops the click.
			_isTracking = _isTracking && (point - _startPoint).LengthSquared <= 0.01;
			if (!_isTracking)
			{
				return;
			}
			_click?.Invoke(null, EventArgs.Empty);
			_isTracking = false;
		}

		public void CancelTracking()
		{
			_isTracking = false;
		}

		public bool HasNoHandlers()
		{
			return _click == null && _drag == null;
		}
	}
}
