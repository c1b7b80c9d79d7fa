/*
 * Finds a usable size for a WPF element whose explicit size may be unset or whose layout has not
 * run yet. It falls back from the set size to the rendered size, then to the measured size.
 */
using System.Windows;

public static class ElementSizeExtensions {
  public static double GetEffectiveWidth(this FrameworkElement element) {
    // A set Width wins, but a set Width of 0 returns 0 without trying the layout values. A NaN
    // Width means Auto, so the layout values are tried instead.
    if (!double.IsNaN(element.Width)) {
      if (element.Width > 0d) {
        return element.Width;
      }
    } else {
      if (element.ActualWidth > 0d) {
        return element.ActualWidth;
      }
      // Before layout ActualWidth is 0, so an element measured at 120 still yields 120.
      if (element.DesiredSize.Width > 0d) {
        return element.DesiredSize.Width;
      }
    }
    return 0d;
  }

  public static double GetEffectiveHeight(this FrameworkElement element) {
    if (!double.IsNaN(element.Height)) {
      if (element.Height > 0d) {
        return element.Height;
      }
    } else {
      if (element.ActualHeight > 0d) {
        return element.ActualHeight;
      }
      if (element.DesiredSize.Height > 0d) {
        return element.DesiredSize.Height;
      }
    }
    return 0d;
  }
}
