using System;
using System.Windows;
using System.Windows.Media;

internal static class DpiScaling
{
    [ThreadStatic]
    private static System.Windows.Media.Matrix scratchMatrix;

    private static readonly MatrixTransform deviceTransform;

    private static readonly MatrixTransform logicalTransform;

    private static readonly double dpiX;

    private static readonly double dpiY;

    public static MatrixTransform GetDeviceTransform()
    {
        return deviceTransform;
    }

    public static MatrixTransform GetLogicalTransform()
    {
        return logicalTransform;
    }

    public static double GetDpiX()
    {
        return dpiX;
    }

    public static double GetDpiY()
    {
        return dpiY;
    }

    public static double GetLogicalScaleX()
    {
        return GetLogicalTransform().Matrix.M11;
    }

    public static double GetLogicalScaleY()
    {
        return GetLogicalTransform().Matrix.M22;
    }

    public static System.Windows.Point ScalePoint(System.Windows.Point point, double scaleX, double scaleY)
    {
        scratchMatrix = System.Windows.Media.Matrix.Identity;
        scratchMatrix.Scale(1.0 / scaleX, 1.0 / scaleY);
        return scratchMatrix.Transform(point);
    }

    public static System.Windows.Size ScaleSize(System.Windows.Size size, double scaleX, double scaleY)
    {
        System.Windows.Point point = ScalePoint(new System.Windows.Point(size.Width, size.Height), scaleX, scaleY);
        return new System.Windows.Size(point.X, point.Y);
    }

    public static Rect ToLogical(this Rect rect)
    {
        Rect result = rect;
        result.Transform(GetLogicalTransform().Matrix);
        return result;
    }

    public static Rect ToDevice(this Rect rect)
    {
        Rect result = rect;
        result.Transform(GetDeviceTransform().Matrix);
        return result;
    }

    public static double RoundToPixel(double value, double scale)
    {
        if (!FloatMath.AreClose(scale, 1.0))
        {
            double num = Math.Round(value * scale) / scale;
            if (double.IsNaN(num) || double.IsInfinity(num) || FloatMath.AreClose(num, double.MaxValue))
            {
                num = value;
            }
            return num;
        }
        return Math.Round(value);
    }
}
