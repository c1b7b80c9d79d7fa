using System.Windows;

public sealed class TextResolver2 : ValueHolder<RenderState> {
	public string GetTitle() {
		string text = ResolveString(GetValue().TitleId);
		return text ?? string.Empty;
	}

	public string GetSubtitle() {
		string text = ResolveString(GetValue().SubtitleId);
		return text ?? string.Empty;
	}

	public string GetDescription() {
		string text = ResolveString(GetValue().DescriptionId);
		return text ?? string.Empty;
	}

	public string GetFormattedText() {
		string text2 = StringTable2.Get(-1980110569);
		string text4 = string.Format(text2, GetValue().GetFirstArgument(), GetValue().GetSecondArgument());
		return text4 ?? string.Empty;
	}
}
