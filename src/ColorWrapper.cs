using System.Drawing;

/// <summary>
/// A layer that always paints with a single brush.
/// </summary>
public sealed class ColorWrapper : GeometryLayer
{
    private Brush2 brush;

    public ColorWrapper(Brush2 brush) : base(1f, 1f)
    {
        SetValue(brush);
    }

    public Brush2 Unwrap()
    {
        return brush;
    }

    public void SetValue(Brush2 value)
    {
        brush = value;
    }

    protected override Brush2 BuildVertex(RectangleF bounds, LayoutSlot slot)
    {
        return Unwrap();
    }

    public static explicit operator ColorWrapper(Color color)
    {
        return new ColorWrapper((Brush2)color);
    }

    public static implicit operator Color(ColorWrapper wrapper)
    {
        return (Color)wrapper.Unwrap();
    }

    public static explicit operator ColorWrapper(Brush2 brush)
    {
        return new ColorWrapper(brush);
    }

    public static implicit operator Brush2(ColorWrapper wrapper)
    {
        return wrapper.Unwrap();
    }
}
