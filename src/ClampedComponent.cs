/*
 * A base for gradient components that keeps keyframes and an enabled flag. Subclasses turn a
 * position into a brush with CreateValue. ClampValue keeps an input inside the range spanned by
 * the keyframe values, which the subclass can use before sampling.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public abstract class ClampedComponent : GradientStops
{
    private bool _enabled;

    public abstract Brush2 CreateValue(float position);

    private readonly IList<Keyframe> _items = new List<Keyframe>();

    /// <summary>
    /// Leaves the component disabled, since _enabled keeps its default of false; keys are added in
    /// the order given.
    /// </summary>
    protected ClampedComponent(params Keyframe[] keys)
    {
        foreach (var key in keys)
        {
            GetItems().Add(key);
        }
    }

    protected ClampedComponent(bool isEnabled, params Keyframe[] keys)
    {
        SetEnabled(isEnabled);
        foreach (var key in keys)
        {
            GetItems().Add(key);
        }
    }

    public IList<Keyframe> GetItems()
    {
        return _items;
    }

    public bool IsEnabled()
    {
        return _enabled;
    }

    public void SetEnabled(bool value)
    {
        _enabled = value;
    }

    /// <summary>
    /// Clamps to the minimum and maximum keyframe values. For example, with keyframes valued 0.2
    /// and 0.8, 1.0 gives 0.8, 0.1 gives 0.2, and 0.5 is returned as is. With no keyframes, LINQ
    /// Max throws InvalidOperationException.
    /// </summary>
    protected float ClampValue(float value)
    {
        Func<Keyframe, float> topKeyFrameLambda = x => x.Value();
        Func<Keyframe, float> bottomKeyFrameLambda = x => x.Value();

        var topKeyFrame = GetItems().Max(topKeyFrameLambda);
        if (value > topKeyFrame)
        {
            return topKeyFrame;
        }

        // The minimum is computed only when the value was not above the maximum.
        var bottomKeyFrame = GetItems().Min(bottomKeyFrameLambda);
        return value < bottomKeyFrame ? bottomKeyFrame : value;
    }
}
