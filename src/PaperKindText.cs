/// <summary>
/// Maps each PageSizeKind to its localized label from ReportStrings; a value outside the listed
/// cases keeps the starting text, which is the A0 label.
/// </summary>
public static class PaperKindText
{
	public static string ToDisplayText(this PageSizeKind kind)
	{
		string text = ReportStrings.LocalizedTextJj();
		switch (kind)
		{
		case PageSizeKind.A0:
			text = ReportStrings.LocalizedTextJj();
			break;
		case PageSizeKind.A1:
			text = ReportStrings.LocalizedTextJk();
			break;
		case PageSizeKind.A2:
			text = ReportStrings.LocalizedTextJl();
			break;
		case PageSizeKind.A3:
			text = ReportStrings.LocalizedTextJm();
			break;
		case PageSizeKind.A4:
			text = ReportStrings.LocalizedTextJn();
			break;
		case PageSizeKind.A5:
			text = ReportStrings.LocalizedTextJo();
			break;
		case PageSizeKind.Smaller:
			text = ReportStrings.LocalizedTextJq();
			break;
		case PageSizeKind.Larger:
			text = ReportStrings.LocalizedTextIm();
			break;
		}
		string result = text;
		return result;
	}
}
