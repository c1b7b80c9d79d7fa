using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;


public abstract class SamplerShaderEffect : ShaderEffect
{

    public static readonly DependencyProperty InputProperty
        = ShaderEffect.RegisterPixelShaderSamplerProperty("Input",
            typeof(SamplerShaderEffect), default(int));

    public Brush GetInput()
    {
        Brush result = (Brush)GetValue(InputProperty);
        return result;
    }

    public void SetInput(Brush value)
    {
        SetValue(InputProperty, value);
    }
}
