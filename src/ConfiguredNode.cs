public sealed class ConfiguredNode : TreeNode
{
	public static ConfiguredNode Create(Source reader, RecordIndex document, int count, Kind cursor) {
		ConfiguredNode node = new ConfiguredNode();
		node.SetDocument(document);
		node.SetIndex(count);
		node.SetKind(cursor);
		return node;
	}
	public static readonly Kind[] Defaults = new Kind[2]
	{
		Kind.Setting,
		Kind.SettingDefault
	};
}
