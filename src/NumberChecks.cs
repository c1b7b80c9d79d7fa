/// <summary>
/// Predicates that unbox an object and test its sign. The double checks treat NaN and both
/// infinities as failing every test, so IsPositive(double.NaN) and
/// IsNonPositive(double.PositiveInfinity) are both false, while the int checks have no such case.
/// Each cast is an unboxing, so the boxed value must be exactly the type the method expects: a
/// boxed int passed to a double check throws InvalidCastException, and null throws as well.
/// </summary>
public sealed class NumberChecks
{
    public static bool IsFinite(object value)
    {
        double num = (double) value;
        return (!double.IsNaN(num) && !double.IsInfinity(num));
    }

    public static bool IsPositive(object value)
    {
        double num = (double) value;
        if (double.IsNaN(num) || double.IsInfinity(num))
        {
            return false;
        }
        return (num > 0.0);
    }

    public static bool IsNonNegative(object value)
    {
        double num = (double) value;
        return (!double.IsNaN(num) && (!double.IsInfinity(num) && (num >= 0.0)));
    }

    public static bool IsNegative(object value)
    {
        double num = (double) value;
        if (double.IsNaN(num) || double.IsInfinity(num))
        {
            return false;
        }
        return (num < 0.0);
    }

    public static bool IsNonPositive(object value)
    {
        double num = (double) value;
        return (!double.IsNaN(num) && (!double.IsInfinity(num) && (num <= 0.0)));
    }

    public static bool IsIntPositive(object value)
    {
        return (((int) value) > 0);
    }

    public static bool IsIntNonNegative(object value)
    {
        return (((int) value) >= 0);
    }

    public static bool IsIntNegative(object value)
    {
        return (((int) value) < 0);
    }

    public static bool IsIntNonPositive(object value)
    {
        return (((int) value) <= 0);
    }
}
