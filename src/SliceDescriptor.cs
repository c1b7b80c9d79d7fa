/*
 * Holds indices and counts into a loaded table. Name and Elements resolve through
 * ModuleLoader.Table and return null when no table is loaded.
 */
using System.Linq;

public sealed class SliceDescriptor
{
	public int nameIndex;
	public int typeIndex;
	public int firstElement;
	public uint elementCount;
	public int firstChild;
	public uint childCount;
	public int firstMember;
	public uint memberCount;
	[Layout(MinVersion = 24.1f)]
	public int firstExtra;
	[Layout(MinVersion = 24.1f)]
	public uint extraCount;

	public string Name
	{
		get
		{
			if (ModuleLoader.Table != null)
				return ModuleLoader.Table.GetCachedString(nameIndex);
			return null;
		}
	}

	public Label[] Elements
	{
		get
		{
			if (ModuleLoader.Table != null)
				return ModuleLoader.Table.Sections.Skip(firstElement).Take((int)elementCount).ToArray();
			return null;
		}
	}
}
