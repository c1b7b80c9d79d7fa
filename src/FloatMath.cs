/*
 * Floating-point comparisons that treat differences below a fixed absolute tolerance as equal,
 * plus small helpers for interpolation, clamping and guarded division.
 */
using System;

internal static class FloatMath
{
    /// <summary>
    /// Exact equality is tested first so that equal infinities count as close, because their
    /// difference is NaN; for example, 1.0000005 and 1.0 are close.
    /// </summary>
    public static bool AreClose(double a, double b) { return (a == b) || IsZero(a - b); }
    public static double Lerp(double a, double b, double s) { return a * (1 - s) + b * s; }
    public static bool IsZero(double a) { return Math.Abs(a) < 1e-06; }
    public static bool IsEpsilonZero(double a) { return Math.Abs(a) < 2.220446049250313e-15; }
    public static bool IsFinite(double a) { return !double.IsInfinity(a) && !double.IsNaN(a); }
    public static double ScaleByPowerOfTwo(double f, int e) { return f * Math.Pow(2.0, e); }

    public static bool IsGreaterThan(double a, double b) { return (a > b) && !AreClose(a, b); }
    public static bool IsGreaterThanOrEqual(double a, double b) { return (a > b) || AreClose(a, b); }

    public static bool IsLessThan(double a, double b) { return (a < b) && !AreClose(a, b); }
    public static bool IsLessThanOrEqual(double a, double b) { return (a < b) || AreClose(a, b); }

    public static double Magnitude(double a, double b) { return Math.Sqrt(a * a + b * b); }

    /// <summary>
    /// Null bounds are skipped; if a exceeds b, values below a return a and all others return b.
    /// </summary>
    public static double Clamp(double value, double? a, double? b)
    {
        if (a.HasValue && value < a.Value)
        {
            return a.Value;
        }

        if (b.HasValue && value > b.Value)
        {
            return b.Value;
        }

        return value;
    }

    /// <summary>
    /// Because it uses the same tolerance, a divisor of 5e-07 already yields fallback.
    /// </summary>
    public static double SafeDivide(double a, double b, double fallback)
    {
        return IsZero(b) ? fallback : a / b;
    }
}
