/*
 * Builds a borderless, transparent popup window. Its content is an inertia-scrolling viewer with a
 * hidden scrollbar, wrapping a top-aligned stack panel that callers reach through GetContentPanel.
 * DockToWorkArea places it along the work area's right edge, and the native handle is configured
 * once the window source exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;

#nullable disable
namespace App
{
  public sealed class ScrollablePopupWindow : PopupBase
  {
    private Panel contentPanel;

    internal ScrollablePopupWindow()
    {
      this.WindowStyle = WindowStyle.None;
      this.AllowsTransparency = true;
      // The panel has to be stored before the viewer is built, because the viewer reads it through
      // GetContentPanel.
      this.SetContentPanel(new StackPanel()
      {
        VerticalAlignment = VerticalAlignment.Top
      });
      this.Content = new SmoothScrollViewer()
      {
        VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
        IsInertiaEnabled = true,
        Content = this.GetContentPanel()
      };
    }

    internal Panel GetContentPanel() => this.contentPanel;

    internal void SetContentPanel(Panel panel) => this.contentPanel = panel;

    internal void DockToWorkArea()
    {
      Rect workArea = SystemParameters.WorkArea;
      this.Height = workArea.Height;
      // Width must already be set. For example, a work area whose Right is 1920 and a Width of 300
      // give Left 1620.
      this.Left = workArea.Right - this.Width;
      this.Top = 0.0;
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
      NativeMethods3.ConfigureWindow(WindowExtensions.GetHwndSource(this).CreateHandleRef());
    }
  }
}
