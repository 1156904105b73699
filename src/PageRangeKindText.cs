/// <summary>
/// Maps each PageRangeKind to its localized label from ReportStrings for report headers such as
/// PageCountReport's; a value outside the listed cases keeps the starting text, which is the Letter
/// label.
/// </summary>
public static class PageRangeKindText
{
	public static string ToDisplayText(this PageRangeKind kind)
	{
		string text = ReportStrings.LocalizedTextIk();
		switch (kind)
		{
		case PageRangeKind.Letter:
			text = ReportStrings.LocalizedTextIk();
			break;
		case PageRangeKind.Legal:
			text = ReportStrings.LocalizedTextIj();
			break;
		case PageRangeKind.Tabloid:
			text = ReportStrings.LocalizedTextGt();
			break;
		case PageRangeKind.Ledger:
			text = ReportStrings.LocalizedTextHf();
			break;
		case PageRangeKind.B4Sheet:
			text = ReportStrings.LocalizedTextHm();
			break;
		case PageRangeKind.Extended:
			text = ReportStrings.LocalizedTextHp();
			break;
		case PageRangeKind.Larger:
			text = ReportStrings.LocalizedTextIi();
			break;
		case PageRangeKind.Smaller:
			text = ReportStrings.LocalizedTextJp();
			break;
		}
		string result = text;
		return result;
	}
}
