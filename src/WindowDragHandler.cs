/*
 * Moves a window by the cursor's motion while a drag lasts. Once attached, each preview mouse move
 * reads the screen cursor position and captures the mouse on the first move. It then shifts the
 * window by the change since the previous move. Releasing a mouse button or losing capture removes
 * all three handlers, which ends the drag.
 */
using System;
using System.Windows;
using System.Windows.Input;
using HandyControl.Tools.Interop;

internal sealed class WindowDragHandler
{
    private readonly Window _window;
    private InteropValues.CursorPoint? _lastCursorPosition;

    public WindowDragHandler(Window window)
    {
        _window = window;
    }

    public void Attach()
    {
        _window.PreviewMouseMove += OnPreviewMouseMove;
        _window.PreviewMouseUp += OnPreviewMouseUp;
        _window.LostMouseCapture += OnCaptureChanged;
    }

    public void Detach()
    {
        _window.PreviewMouseMove -= OnPreviewMouseMove;
        _window.PreviewMouseUp -= OnPreviewMouseUp;
        _window.LostMouseCapture -= OnCaptureChanged;
    }

    private void OnCaptureChanged(object sender, MouseEventArgs args)
    {
        Detach();
    }

    private void OnPreviewMouseUp(object sender, MouseButtonEventArgs args)
    {
        Detach();
        _window.ReleaseMouseCapture();
    }

    private void OnPreviewMouseMove(object sender, MouseEventArgs args)
    {
        NativeMethods3.GetCursorPos(out InteropValues.CursorPoint cursor);
        if (!_lastCursorPosition.HasValue)
        {
            // The first move sets the start point to the cursor, so dx and dy are zero and the
            // window does not jump; capture keeps move events arriving after the cursor leaves the
            // window.
            _lastCursorPosition = cursor;
            _window.CaptureMouse();
        }

        int dx = cursor.X - _lastCursorPosition.Value.X;
        int dy = cursor.Y - _lastCursorPosition.Value.Y;

        // A step of 60 or more on either axis is not applied, but the stored position still
        // updates. A step of 5 and -3 moves the window 5 right and 3 up.
        if (Math.Abs(dx) < 60 && Math.Abs(dy) < 60)
        {
            var windowHandle = new System.Windows.Interop.WindowInteropHelper(_window).Handle;
            NativeMethods3.GetWindowRect(windowHandle, out InteropValues.RECT rect);
            // Flag value 5 combines SWP_NOSIZE and SWP_NOZORDER, so the zero size and null
            // insert-after handle are ignored and only the position changes.
            NativeMethods3.SetWindowPos(windowHandle, IntPtr.Zero, rect.Left + dx, rect.Top + dy, 0, 0, 5);
        }

        _lastCursorPosition = cursor;
    }
}
