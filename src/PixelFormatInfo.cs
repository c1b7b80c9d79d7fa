/// <summary>
/// Adds no members and behaves exactly as its VariantTrainer base.
/// </summary>
public sealed class PixelFormatInfo : VariantTrainer
{
}
