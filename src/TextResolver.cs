using App;

/// <summary>
/// Resolves text of a resource.
/// </summary>
public sealed class TextResolver : ValueHolder<ResourceSource>
{
    /// <summary>
    /// Gets text of the resource or empty string when not found.
    /// </summary>
    public string ResolveText()
    {
        string? text = ResolveString(this.GetValue().StringIndex);
        if (text != null)
        {
            return text;
        }

        return string.Empty;
    }
}
