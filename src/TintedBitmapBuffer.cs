using System;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using HandyControl.Tools.Interop;

internal sealed class TintedBitmapBuffer : DisposableBase
{
    private readonly InteropValues.BitmapInfo bitmapInfo;
    private readonly nint pixelPointer;
    private readonly nint bitmapHandle;

    internal unsafe TintedBitmapBuffer(nint deviceContext, int width, int height)
    {
        bitmapInfo.Size = sizeof(InteropValues.BitmapInfoHeader);
        bitmapInfo.Planes = 1;
        bitmapInfo.BitCount = 32;
        bitmapInfo.Compression = 0;
        bitmapInfo.XPelsPerMeter = 0;
        bitmapInfo.YPelsPerMeter = 0;
        bitmapInfo.ClrUsed = 0;
        bitmapInfo.Width = width;
        bitmapInfo.Height = -height;
        bitmapHandle = NativeMethods3.CreateDibSection(deviceContext, ref bitmapInfo, 0u, out pixelPointer, IntPtr.Zero, 0u);
    }

    private static readonly PixelBuffer[] PixelCache = new PixelBuffer[16];

    internal nint GetBitmapHandle()
    {
        return bitmapHandle;
    }

    internal nint GetPixelPointer()
    {
        return pixelPointer;
    }

    internal int GetWidth()
    {
        return bitmapInfo.Width;
    }

    internal int GetHeight()
    {
        return -bitmapInfo.Height;
    }

    protected override void ReleaseUnmanaged()
    {
        NativeMethods3.DeleteObject(GetBitmapHandle());
    }

    private static byte PremultiplyAlpha(byte channel, byte alpha)
    {
        return (byte)(channel * alpha / 255d);
    }

    internal static TintedBitmapBuffer CreateTintedBitmap(NativeHookSession session, BitmapPart part, Color color)
    {
        PixelBuffer source = GetPixelBuffer(part);
        TintedBitmapBuffer bitmap = new TintedBitmapBuffer(session.GetSessionHandle(), source.width, source.height);
        for (int i = 0; i < source.pixels.Length; i += 4)
        {
            byte alpha = source.pixels[i + 3];
            byte red = PremultiplyAlpha(color.R, alpha);
            byte green = PremultiplyAlpha(color.G, alpha);
            byte blue = PremultiplyAlpha(color.B, alpha);
            Marshal.WriteByte(bitmap.GetPixelPointer(), i, blue);
            Marshal.WriteByte(bitmap.GetPixelPointer(), i + 1, green);
            Marshal.WriteByte(bitmap.GetPixelPointer(), i + 2, red);
            Marshal.WriteByte(bitmap.GetPixelPointer(), i + 3, alpha);
        }

        return bitmap;
    }

    private static PixelBuffer GetPixelBuffer(BitmapPart part)
    {
        if (PixelCache[(int)part] == null)
        {
            BitmapImage image = new BitmapImage(new Uri($"{StringTable2.GetString(-1980177558)}{part}{StringTable2.GetString(-1980177717)}", UriKind.Absolute));
            byte[] pixels = new byte[4 * image.PixelWidth * image.PixelHeight];
            int stride = 4 * image.PixelWidth;
            image.CopyPixels(pixels, stride, 0);
            image.Freeze();
            PixelCache[(int)part] = new PixelBuffer(pixels, image.PixelWidth, image.PixelHeight);
        }

        return PixelCache[(int)part];
    }

    private sealed class PixelBuffer
    {
        internal readonly byte[] pixels;
        internal readonly int height;
        internal readonly int width;

        internal PixelBuffer(byte[] pixels, int width, int height)
        {
            this.width = width;
            this.height = height;
            this.pixels = pixels;
        }
    }
}
