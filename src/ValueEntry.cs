/// <summary>
/// Identifies the key of a <see cref="ValueEntry"/> that is associated with an instance of <see cref="Setting"/>.
/// </summary>
public sealed class ValueEntry : SettingBase
{
    /// <summary>
    /// Provides dictionary entry.
    /// </summary>
    private readonly GameProfile m_entry;

    /// <summary>
    /// Provides field.
    /// </summary>
    private readonly Setting m_field;

    /// <summary>
    /// Initializes new instance of value entry.
    /// </summary>
    /// <param name="entry">The entry from the dictionary.</param>
    /// <param name="field">Instance of the field.</param>
    internal ValueEntry(GameProfile entry, Setting field)
    {
        this.m_entry = entry;
        this.m_field = field;
    }

    /// <summary>
    /// Gets dictionary entry.
    /// </summary>
    public GameProfile GetOwner()
    {
        ValueEntry @this = this;

        GameProfile entry = @this.m_entry;

        return entry;
    }

    /// <summary>
    /// Gets the field.
    /// </summary>
    public Setting GetSetting()
    {
        ValueEntry @this = this;

        Setting convertedValue = @this.m_field;

        return convertedValue;
    }

    /// <inheritdoc/>
    public string Name
    {
        get
        {
            var @this = this;

            var result = @this.GetSetting().Name.Text();

            return result;
        }
    }

    /// <inheritdoc/>
    public object Value
    {
        get
        {
            var @this = this;

            object value = @this.GetSetting().Value;

            return value;
        }
    }
}
