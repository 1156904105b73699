using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Eldevo_Page_Counter;

public static class PageCounting
{
	/// <summary>
	/// The same separator sits between every label and its value in the reports.
	/// </summary>
	private static readonly string separator = StringLookup.Get(267075941);

	/// <summary>
	/// An empty list yields 0, and the same holds for every count below. Only size_US is compared,
	/// so these counts group pages by US size, never by ISO size.
	/// </summary>
	public static int CountBySize(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size)
	{
		return rows.Count(row => row.size_US == (int)size);
	}

	public static int CountBySizeAndColor(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size, ColorScheme scheme)
	{
		return rows.Count(row => row.size_US == (int)size && row.Color_Scheme == (int)scheme);
	}

	public static int CountByColorSchemeOnly(this List<CounterDataSet.PCDataRow> rows, ColorScheme scheme)
	{
		return rows.Count(row => row.Color_Scheme == (int)scheme);
	}

	/// <summary>
	/// The page heights are summed over the rows, divided by 12 and rounded to two places away
	/// from zero. For example, a sum of 25 gives 2.08. No rows give 0. SectionFormatter uses it too.
	/// </summary>
	internal static double Area(IEnumerable<CounterDataSet.PCDataRow> rows)
	{
		return Math.Round(rows.Sum(row => row.Page_HeightM) / 12.0, 2, MidpointRounding.AwayFromZero);
	}

	private static double AreaBySize(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size)
	{
		return Area(rows.Where(row => row.size_US == (int)size));
	}

	private static double AreaBySizeAndColor(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size, ColorScheme scheme)
	{
		return Area(rows.Where(row => row.size_US == (int)size && row.Color_Scheme == (int)scheme));
	}

	/// <summary>
	/// The number is turned into text in the current culture, followed by a fixed suffix.
	/// </summary>
	public static string TotalAreaBySize(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size)
	{
		return rows.AreaBySize(size) + ReportStrings.LocalizedTextHu();
	}

	public static string TotalAreaBySizeAndColor(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size, ColorScheme scheme)
	{
		return rows.AreaBySizeAndColor(size, scheme) + ReportStrings.LocalizedTextHu();
	}

	/// <summary>
	/// The report has eight lines in a fixed order: the size heading with its total count, three
	/// per-colour counts, three per-colour totals, and the overall total.
	/// </summary>
	public static string PageCountReport(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size)
	{
		string header = size.ToDisplayText() + separator + rows.CountBySize(size);
		StringBuilder report = new StringBuilder();
		report.AppendLine(header);
		report.AppendLine(ReportStrings.BlackAndWhiteLabel() + separator + rows.CountBySizeAndColor(size, ColorScheme.BlackAndWhite));
		report.AppendLine(ReportStrings.GrayscaleLabel() + separator + rows.CountBySizeAndColor(size, ColorScheme.Grayscale));
		report.AppendLine(ReportStrings.FullColorLabel() + separator + rows.CountBySizeAndColor(size, ColorScheme.FullColor));
		report.AppendLine(ReportStrings.LocalizedTextGu() + separator + rows.TotalAreaBySizeAndColor(size, ColorScheme.BlackAndWhite));
		report.AppendLine(ReportStrings.LocalizedTextHz() + separator + rows.TotalAreaBySizeAndColor(size, ColorScheme.Grayscale));
		report.AppendLine(ReportStrings.LocalizedTextGz() + separator + rows.TotalAreaBySizeAndColor(size, ColorScheme.FullColor));
		report.AppendLine(ReportStrings.LocalizedTextJu() + separator + rows.TotalAreaBySize(size));
		return report.ToString();
	}
}
