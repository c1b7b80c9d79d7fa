/*
 * Keeps WPF windows visible and in front. KeepWindowOnScreen converts the screen's working area
 * from device pixels to WPF units and tries stronger corrections until the window lies wholly
 * inside it. The private helpers compute work areas and centered positions for a monitor handle.
 */
using HandyControl.Tools.Interop;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;

internal static partial class AppHelpers
{
    private const int MonitorDefaultToNearest = 2;

    // 确保窗口处于屏幕工作区内
    public static void KeepWindowOnScreen(this Window window)
    {
        Matrix transform = PresentationSource.FromVisual(window).CompositionTarget.TransformToDevice;
        // M11, the horizontal device scale, divides both axes; at 1.5 a 1920-pixel-wide working
        // area becomes 1280 units, the units of Window.Left and Width.
        var dpiScale = transform.M11;
        var screen = Screen.FromHandle(new WindowInteropHelper(window).Handle);
        var workingArea = screen.WorkingArea;
        var screenRect = new Rect(workingArea.Left / dpiScale, workingArea.Top / dpiScale,
            workingArea.Width / dpiScale, workingArea.Height / dpiScale);
        var windowRect = new Rect(window.Left, window.Top, window.Width, window.Height);
        var intersection = Rect.Intersect(windowRect, screenRect);
        // The window is contained only when the intersection has the window's full size.
        if (intersection.Width >= windowRect.Width && intersection.Height >= windowRect.Height)
            return;

        lum(window);
        // The rectangle is rebuilt because lum(window) may have changed the window's position or
        // size.
        windowRect = new Rect(window.Left, window.Top, window.Width, window.Height);
        intersection = Rect.Intersect(windowRect, screenRect);
        if (intersection.Width >= windowRect.Width && intersection.Height >= windowRect.Height)
            return;

        // Third attempt shrinks the window to its minimum size before calling lum(window) again.
        window.Height = window.MinHeight;
        window.Width = window.MinWidth;
        lum(window);
        windowRect = new Rect(window.Left, window.Top, window.Width, window.Height);
        intersection = Rect.Intersect(windowRect, screenRect);
        if (intersection.Width >= windowRect.Width && intersection.Height >= windowRect.Height)
            return;

        // 若还不行，则显示在屏幕左上角
        window.Left = screenRect.Left;
        window.Top = screenRect.Top;
    }

    // 显示窗口
    public static void BringWindowToFront(this Window window)
    {
        if (window.WindowState == WindowState.Minimized || window.Visibility != Visibility.Visible)
        {
            // Show runs first so a hidden window appears; setting Normal then restores a minimized
            // one.
            window.Show();
            window.WindowState = WindowState.Normal;
        }
        window.Activate();
        // Toggling Topmost on and off raises the window without leaving it pinned above others.
        window.Topmost = true;
        window.Topmost = false;
        window.Focus();
    }

    /// <summary>
    /// 获取鼠标所在的显示器
    /// </summary>
    static IntPtr GetCursorMonitor()
    {
        var point = new InteropValues.CursorPoint();
        // If the call returns false, both point fields are zeroed before the monitor lookup.
        if (NativeMethods3.dje_z54DYJB7N2LKXB4Z_ejd(ref point) == false)
        {
            point.dje_zB3GFV2U5_ejd = 0;
            point.dje_z5BU9TPHZ_ejd = 0;
        }

        var monitor = NativeMethods3.dje_zHMZMUP77DGWTWVZ_ejd(point, MonitorDefaultToNearest);
        return monitor;
    }

    static InteropValues.RECT GetMonitorWorkArea(IntPtr monitor)
    {
        var info = new InteropValues.dje_zSPUMD9CE7WYUZA24FWTRQ_ejd();
        // The size field must hold the struct's marshalled size before the call that fills it.
        info.dje_zAFHTAPDA_ejd = (uint)Marshal.SizeOf(typeof(InteropValues.dje_zSPUMD9CE7WYUZA24FWTRQ_ejd));
        NativeMethods3.dje_z5LTQNZGFV328BFQ_ejd(monitor, ref info);
        return info.dje_zADMEZZ2X7DRZNC2_ejd;
    }

    static void GetCenteredPosition(IntPtr monitor, Size size, ref double left, ref double top)
    {
        var area = GetMonitorWorkArea(monitor);
        double areaWidth = area.Right - area.Left, areaHeight = area.Bottom - area.Top;
        // Splits the leftover space evenly; a 1920-wide area at left 0 with a 1280-wide size gives
        // left 320.
        left = area.Left + (areaWidth - size.Width) / 2;
        top = area.Top + (areaHeight - size.Height) / 2;
    }
}
