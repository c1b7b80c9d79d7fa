/*
 * Stores settings as a tree in which each node has named string values and named child nodes.
 * Lookups search a node before its descendants, depth first. ToString renders the whole tree as
 * tab-indented text, with each child block wrapped in opening and closing lines.
 */
#nullable enable
using System.Collections.Generic;
using System.Text;

internal sealed class ConfigNode
{
	private readonly Dictionary<string, ConfigNode> children;

	private readonly Dictionary<string, string> values;

	public ConfigNode()
	{
		this.children = new Dictionary<string, ConfigNode>();
		this.values = new Dictionary<string, string>();
	}

	public Dictionary<string, ConfigNode> GetChildren()
	{
		// Returns the live dictionary, so callers build and edit the tree through it directly.
		return this.children;
	}

	public Dictionary<string, string> GetValues()
	{
		return this.values;
	}

	public string? FindValue(string key)
	{
		if (this.GetValues().ContainsKey(key))
		{
			return this.GetValues()[key];
		}
		// Children are searched in dictionary enumeration order, depth first, so a deep match
		// under an earlier child beats a direct match in a later one.
		foreach (KeyValuePair<string, ConfigNode> item in this.GetChildren())
		{
			string? value = item.Value.FindValue(key);
			if (value != null)
			{
				return value;
			}
		}
		return null;
	}

	public ConfigNode? FindNode(string key)
	{
		// Only child keys are matched; the node itself is never returned.
		if (this.GetChildren().ContainsKey(key))
		{
			return this.GetChildren()[key];
		}
		foreach (KeyValuePair<string, ConfigNode> item in this.GetChildren())
		{
			ConfigNode? node = item.Value.FindNode(key);
			if (node != null)
			{
				return node;
			}
		}
		return null;
	}

	public override string ToString()
	{
		return this.Format(0);
	}

	private string Format(int depth)
	{
		StringBuilder stringBuilder = new StringBuilder();
		foreach (KeyValuePair<string, string> item in this.GetValues())
		{
			// Each line gets depth tabs in front, so values two levels down (depth 2) get two
			// tabs.
			stringBuilder.Append('\t', depth);
			stringBuilder.AppendFormat(StringTable2.net(-1980131331), item.Key, item.Value);
		}
		foreach (KeyValuePair<string, ConfigNode> item2 in this.GetChildren())
		{
			stringBuilder.Append('\t', depth);
			stringBuilder.AppendFormat(StringTable2.net(-1980131446), item2.Key);
			stringBuilder.Append('\t', depth);
			stringBuilder.AppendLine(StringTable2.net(-1980131425));
			stringBuilder.Append(item2.Value.Format(depth + 1));
			stringBuilder.Append('\t', depth);
			stringBuilder.AppendLine(StringTable2.net(-1980131417));
		}
		return stringBuilder.ToString();
	}
}
