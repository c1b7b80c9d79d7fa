using System.Windows;

/// <summary>
///     Supplies the resource dictionary of this skin.
/// </summary>
public sealed class ResourceDictionaryProvider : SkinDictionary
{
	public override ResourceDictionary CreateResourceDictionary()
	{
		return ThemeDictionaries.gtl();
	}
}
