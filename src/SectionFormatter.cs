using System.Collections.Generic;
using System.Linq;
using System.Text;
using Eldevo_Page_Counter;

/// <summary>
/// The ISO twin of PageCounting: the same counts, area figures and report section, grouped by
/// size_MM instead of size_US.
/// </summary>
public static class SectionFormatter
{
	private static readonly string separator = StringLookup.Get(267075941);

	public static int PageCount(this List<CounterDataSet.PCDataRow> rows, PageSizeKind kind)
	{
		return rows.Count(row => row.size_MM == (int)kind);
	}

	public static int PageCount(this List<CounterDataSet.PCDataRow> rows, PageSizeKind kind, ColorScheme scheme)
	{
		return rows.Count(row => row.size_MM == (int)kind && row.Color_Scheme == (int)scheme);
	}

	public static int PageCount(this List<CounterDataSet.PCDataRow> rows)
	{
		return rows.Count;
	}

	/// <summary>
	/// The area of one size and colour, worked out and written as PageCounting does.
	/// </summary>
	public static string PageArea(this List<CounterDataSet.PCDataRow> rows, PageSizeKind kind, ColorScheme scheme)
	{
		return PageCounting.Area(rows.Where(row => row.size_MM == (int)kind && row.Color_Scheme == (int)scheme)) + ReportStrings.LocalizedTextHu();
	}

	public static string PageArea(this List<CounterDataSet.PCDataRow> rows, PageSizeKind kind)
	{
		return PageCounting.Area(rows.Where(row => row.size_MM == (int)kind)) + ReportStrings.LocalizedTextHu();
	}

	/// <summary>
	/// The same eight lines as PageCounting.PageCountReport, for one ISO size.
	/// </summary>
	public static string PageCountReport(this List<CounterDataSet.PCDataRow> rows, PageSizeKind kind)
	{
		StringBuilder report = new StringBuilder();
		report.AppendLine(kind.ToDisplayText() + separator + rows.PageCount(kind));
		report.AppendLine(ReportStrings.BlackAndWhiteLabel() + separator + rows.PageCount(kind, ColorScheme.BlackAndWhite));
		report.AppendLine(ReportStrings.GrayscaleLabel() + separator + rows.PageCount(kind, ColorScheme.Grayscale));
		report.AppendLine(ReportStrings.FullColorLabel() + separator + rows.PageCount(kind, ColorScheme.FullColor));
		report.AppendLine(ReportStrings.LocalizedTextGu() + separator + rows.PageArea(kind, ColorScheme.BlackAndWhite));
		report.AppendLine(ReportStrings.LocalizedTextHz() + separator + rows.PageArea(kind, ColorScheme.Grayscale));
		report.AppendLine(ReportStrings.LocalizedTextGz() + separator + rows.PageArea(kind, ColorScheme.FullColor));
		report.AppendLine(ReportStrings.LocalizedTextJu() + separator + rows.PageArea(kind));
		return report.ToString();
	}
}
