using System.Windows;

public sealed class FreezableDoubleCollection : GeometryKeyFrame
{
    protected override Freezable CreateInstanceCore()
    {
        return new FreezableDoubleCollection();
    }

    protected override double[] InterpolateCore(double[] baseValue, double keyFrameProgress)
    {
        if (FloatMath.IsZero(keyFrameProgress))
        {
            return baseValue;
        }

        if (FloatMath.AreClose(keyFrameProgress, 1d))
        {
            return flatPoints;
        }

        return AnimationFactory.InterpolateValues(baseValue, flatPoints, keyFrameProgress);
    }
}
