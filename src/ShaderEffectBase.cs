/*
 * Binds two sampler inputs to shader sampler registers 0 and 1, and a double Progress to shader
 * constant register 0, so WPF passes their values to the pixel shader. The constructor pushes all
 * three once. After that, changes flow through the registered callbacks. CreateEffectInstance is
 * left to derived classes.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

/// <summary>
/// Base for pixel shader effects with two sampler inputs and a progress value.
/// </summary>
public abstract class ShaderEffectBase : ShaderEffect
{
    #region DependencyProperties & Statics

    /// <summary>
    /// NearestNeighbor sampling reads source pixels without filtering between them.
    /// </summary>
    public static readonly DependencyProperty InputProperty =
        RegisterPixelShaderSamplerProperty("Input", typeof(ShaderEffectBase), 0, SamplingMode.NearestNeighbor);

    /// <summary>
    /// GetInput2 and SetInput2 read and write this property; no property named Input2 exists.
    /// </summary>
    public static readonly DependencyProperty InputColorProperty =
        RegisterPixelShaderSamplerProperty("InputColor", typeof(ShaderEffectBase), 1, SamplingMode.NearestNeighbor);

    /// <summary>
    /// PixelShaderConstantCallback(0) copies each change to constant register 0; the default of 0.0
    /// reaches the shader only through the constructor's update.
    /// </summary>
    public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register(
        "Progress", typeof(double), typeof(ShaderEffectBase),
        new PropertyMetadata(0.0, PixelShaderConstantCallback(0)));

    #endregion DependencyProperties & Statics

    protected ShaderEffectBase()
    {
        // "Update" each DependencyProperty that's registered with a shader register. This
        // is needed to ensure the shader gets sent the proper default value.
        UpdateShaderValue(InputProperty);
        UpdateShaderValue(InputColorProperty);
        UpdateShaderValue(ProgressProperty);
    }

    public Brush GetInput()
    {
        return (Brush)GetValue(InputProperty);
    }

    public void SetInput(Brush value)
    {
        SetValue(InputProperty, value);
    }

    public Brush GetInput2()
    {
        return (Brush)GetValue(InputColorProperty);
    }

    public void SetInput2(Brush value)
    {
        SetValue(InputColorProperty, value);
    }

    public double Progress
    {
        get => (double)GetValue(ProgressProperty);
        set => SetValue(ProgressProperty, value);
    }

    /// <summary>
    /// CloneCurrentValue gives a new instance of the same runtime type, so the cast holds, and it
    /// copies current values rather than animations.
    /// </summary>
    public ShaderEffectBase CopyEffect()
    {
        return (ShaderEffectBase)CloneCurrentValue();
    }

    protected abstract ShaderEffectBase CreateEffectInstance();
}
