/// <summary>
/// Builds a tree node that holds a document, an index, a kind and a code read once from its source
/// at creation. Afterwards the code can only be read.
/// </summary>
public sealed class ConfiguredItem : TreeNode
{
	public static ConfiguredItem Create(Source source, RecordIndex document, int generatorIndex, Kind kind)
	{
		ConfiguredItem item = new ConfiguredItem();
		item.SetDocument(document);
		item.SetIndex(generatorIndex);
		item.SetKind(kind);
		item.SetSourceCode(source.GetCode());
		return item;
	}

	public uint GetSourceCode()
	{
		uint result = this.sourceCode;
		return result;
	}

	private void SetSourceCode(uint code)
	{
		this.sourceCode = code;
	}

	private uint sourceCode;

	public static readonly Kind[] DefaultCodes = new Kind[]
	{
		(Kind)4420
	};
}
