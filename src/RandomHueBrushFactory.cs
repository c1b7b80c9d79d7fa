using System;
using System.Drawing;

#nullable enable
public sealed class RandomHueBrushFactory : GeometryLayer
{
    private Random random = new Random();

    public RandomHueBrushFactory()
        : base(1f, 1f)
    {
    }

    protected override Brush2 BuildVertex(RectangleF bounds, LayoutSlot slot)
    {
        return ColorConverter2.FromHsv((float) this.random.NextDouble() * 360f, 1f, 1f, (byte) 255);
    }
}
