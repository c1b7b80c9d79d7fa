/*
 * Holds one window's process, text, process name, tag and a GDI+ thumbnail. It turns the thumbnail
 * into a WPF image for display. It owns the thumbnail and the process handle, and releases both on
 * Dispose.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;

public sealed class WindowInfo : IDisposable {
  private readonly Process process;
  private readonly int id;
  private readonly string windowText;
  private readonly string processName;
  private readonly string tag;
  public Bitmap Thumbnail;

  public WindowInfo(Process process, int id, string windowText, string processName, string tag, Bitmap thumbnail) {
    this.process = process;
    this.id = id;
    this.windowText = windowText;
    this.processName = processName;
    // Null tag and thumbnail are replaced here, so BuildLabel and IconSource never meet null.
    this.tag = tag ?? string.Empty;
    Thumbnail = thumbnail ?? new Bitmap(1, 1);
  }

  [DllImport("gdi32.dll")]
  [return: MarshalAs(UnmanagedType.Bool)]
  private static extern bool DeleteObject(IntPtr handle);

  public Process GetProcess() => process;

  public int Id => id;

  public string WindowText => windowText;

  public string ProcessName => processName;

  public string GetTag() => tag;

  public BitmapSource IconSource {
    get {
      // Every read creates a new GDI bitmap handle. The finally block deletes it even if the
      // conversion throws, and every call returns a fresh BitmapSource.
      IntPtr handle = Thumbnail.GetHbitmap();
      try {
        return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty,
          BitmapSizeOptions.FromWidthAndHeight(Thumbnail.Width, Thumbnail.Height));
      } finally {
        DeleteObject(handle);
      }
    }
  }

  /// <summary>
  /// Joins the parts with no separators, so "Doc", "app" and an empty tag give "Docapp".
  /// </summary>
  public string BuildLabel() => WindowText + ProcessName + GetTag();

  public void Dispose() {
    // This also disposes any bitmap assigned to the public Thumbnail field, so a caller must not
    // share that bitmap.
    Thumbnail?.Dispose();
    GetProcess()?.Dispose();
  }
}
