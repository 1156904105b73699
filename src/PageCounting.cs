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
	/// The selectors are filled lazily on first use and reused on later calls, so each is created
	/// only once.
	/// </summary>
	[Serializable]
	private sealed class CachedSelectors
	{
		public static readonly CachedSelectors Instance = new CachedSelectors();

		public static Func<CounterDataSet.PCDataRow, double> cachedCountSelector;

		public static Func<CounterDataSet.PCDataRow, double> cachedAreaSelector;

		internal double GetHeight(CounterDataSet.PCDataRow row)
		{
			return row.Page_HeightM;
		}

		internal double GetWidth(CounterDataSet.PCDataRow row)
		{
			return row.Page_WidthM;
		}
	}

	/// <summary>
	/// Each filter captures the size or scheme for one LINQ pass. Rows are matched by comparing the
	/// stored int columns with the enum's numeric value.
	/// </summary>
	private sealed class ColorCountFilter
	{
		public ColorScheme scheme;

		internal bool Matches(CounterDataSet.PCDataRow row)
		{
			return row.Color_Scheme == (int)scheme;
		}
	}

	/// <summary>
	/// Only size_US is compared, so these counts group pages by US size, never by ISO size.
	/// </summary>
	private sealed class SizeCountFilter
	{
		public PageRangeKind size;

		internal bool Matches(CounterDataSet.PCDataRow row)
		{
			return row.size_US == (int)size;
		}
	}

	private sealed class ColorSchemeCountFilter
	{
		public ColorScheme scheme;

		internal bool Matches(CounterDataSet.PCDataRow row)
		{
			return row.Color_Scheme == (int)scheme;
		}
	}

	private sealed class SizeAndColorCountFilter
	{
		public PageRangeKind size;

		public ColorScheme scheme;

		internal bool Matches(CounterDataSet.PCDataRow row)
		{
			if (row.size_US == (int)size)
			{
				return row.Color_Scheme == (int)scheme;
			}
			return false;
		}
	}

	private sealed class SizeAreaFilter
	{
		public PageRangeKind size;

		internal bool Matches(CounterDataSet.PCDataRow row)
		{
			return row.size_US == (int)size;
		}
	}

	private sealed class SizeColorAreaFilter
	{
		public PageRangeKind size;

		public ColorScheme scheme;

		internal bool Matches(CounterDataSet.PCDataRow row)
		{
			if (row.size_US == (int)size)
			{
				return row.Color_Scheme == (int)scheme;
			}
			return false;
		}
	}

	/// <summary>
	/// An empty list yields 0, and the same holds for every count below.
	/// </summary>
	public static int CountByColorScheme(this List<CounterDataSet.PCDataRow> rows, ColorScheme scheme)
	{
		ColorCountFilter filter = new ColorCountFilter();
		filter.scheme = scheme;
		return rows.Count(filter.Matches);
	}

	public static int CountBySize(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size)
	{
		SizeCountFilter filter = new SizeCountFilter();
		filter.size = size;
		return rows.Count(filter.Matches);
	}

	public static int CountBySizeAndColor(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size, ColorScheme scheme)
	{
		SizeAndColorCountFilter filter = new SizeAndColorCountFilter();
		filter.size = size;
		filter.scheme = scheme;
		return rows.Count(filter.Matches);
	}

	public static int CountByColorSchemeOnly(this List<CounterDataSet.PCDataRow> rows, ColorScheme scheme)
	{
		ColorSchemeCountFilter filter = new ColorSchemeCountFilter();
		filter.scheme = scheme;
		return rows.Count(filter.Matches);
	}

	/// <summary>
	/// The selected column is summed over matching rows, divided by 12 and rounded to two places
	/// away from zero. For example, a sum of 25 gives 2.08. An empty match gives 0.
	/// </summary>
	private static double AreaBySize(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size)
	{
		SizeAreaFilter filter = new SizeAreaFilter();
		filter.size = size;
		return Math.Round(rows.Where(filter.Matches).Sum(CachedSelectors.cachedCountSelector ?? (CachedSelectors.cachedCountSelector = CachedSelectors.Instance.GetHeight)) / 12.0, 2, MidpointRounding.AwayFromZero);
	}

	private static double AreaBySizeAndColor(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size, ColorScheme scheme)
	{
		SizeColorAreaFilter filter = new SizeColorAreaFilter();
		filter.size = size;
		filter.scheme = scheme;
		return Math.Round(rows.Where(filter.Matches).Sum(CachedSelectors.cachedAreaSelector ?? (CachedSelectors.cachedAreaSelector = CachedSelectors.Instance.GetHeight)) / 12.0, 2, MidpointRounding.AwayFromZero);
	}

	/// <summary>
	/// The number is turned into text in the current culture, followed by a fixed suffix.
	/// </summary>
	public static string TotalAreaBySize(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size)
	{
		string text = rows.AreaBySize(size) + ReportStrings.LocalizedTextHu();
		return text;
	}

	public static string TotalAreaBySizeAndColor(this List<CounterDataSet.PCDataRow> rows, PageRangeKind size, ColorScheme scheme)
	{
		string text = rows.AreaBySizeAndColor(size, scheme) + ReportStrings.LocalizedTextHu();
		return text;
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
