/*
 * Builds six page rows: four Letter pages (two black and white, one grayscale, one full colour)
 * and two Tabloid pages (one full colour, one black and white). It then checks the counts and
 * areas that PageCounting gives by US size and that SectionFormatter gives by ISO size. It also
 * checks that each size's area matches the sum of its colour areas.
 */
using System.Collections.Generic;
using System.Linq;
using Eldevo_Page_Counter;
using Xunit;

/// <summary>
/// The figures that the two tabs read after a count, taken from the good rows as the window takes
/// them.
/// </summary>
public class TotalsTests
{
	private readonly List<CounterDataSet.PCDataRow> rows;

	public TotalsTests()
	{
		CounterDataSet dataSet = new CounterDataSet();
		TestFiles.AddPage(dataSet, "letter.tif", 1, 11.0, 8.5, ColorScheme.BlackAndWhite);
		TestFiles.AddPage(dataSet, "letter.tif", 2, 11.0, 8.5, ColorScheme.BlackAndWhite);
		TestFiles.AddPage(dataSet, "letter.tif", 3, 11.0, 8.5, ColorScheme.Grayscale);
		TestFiles.AddPage(dataSet, "letter.tif", 4, 11.0, 8.5, ColorScheme.FullColor);
		TestFiles.AddPage(dataSet, "tabloid.tif", 1, 17.0, 11.0, ColorScheme.FullColor);
		TestFiles.AddPage(dataSet, "tabloid.tif", 2, 17.0, 11.0, ColorScheme.BlackAndWhite);
		// Keeps the rows whose isBadImage is false; all six are kept here, as the total of 6 below
		// requires.
		rows = dataSet.pCData.ToList().Where(row => row.isBadImage == false).ToList();
	}

	[Fact]
	public void UsTabCountsAndAreasBySizeAndColour()
	{
		Assert.Equal(6, SectionFormatter.PageCount(rows));
		Assert.Equal(3, PageCounting.CountByColorSchemeOnly(rows, ColorScheme.BlackAndWhite));
		Assert.Equal(1, PageCounting.CountByColorSchemeOnly(rows, ColorScheme.Grayscale));
		Assert.Equal(2, PageCounting.CountByColorSchemeOnly(rows, ColorScheme.FullColor));
		Assert.Equal(4, PageCounting.CountBySize(rows, PageRangeKind.Letter));
		Assert.Equal(2, PageCounting.CountBySize(rows, PageRangeKind.Tabloid));
		Assert.Equal(0, PageCounting.CountBySize(rows, PageRangeKind.Legal));
		Assert.Equal(2, PageCounting.CountBySizeAndColor(rows, PageRangeKind.Letter, ColorScheme.BlackAndWhite));
		Assert.Equal(1, PageCounting.CountBySizeAndColor(rows, PageRangeKind.Letter, ColorScheme.Grayscale));
		Assert.Equal(1, PageCounting.CountBySizeAndColor(rows, PageRangeKind.Tabloid, ColorScheme.FullColor));
		// Two black-and-white Letter pages give 46.57, twice the 23.28 of one page; all four
		// Letter pages give 93.13, and a size with no pages gives "0".
		Assert.Equal("46.57", PageCounting.TotalAreaBySizeAndColor(rows, PageRangeKind.Letter, ColorScheme.BlackAndWhite));
		Assert.Equal("93.13", PageCounting.TotalAreaBySize(rows, PageRangeKind.Letter));
		Assert.Equal("0", PageCounting.TotalAreaBySize(rows, PageRangeKind.Legal));
	}

	[Fact]
	public void IsoTabCountsAndAreasBySizeAndColour()
	{
		// 11 inches is 279.4 mm, in the A4 band, and 17 inches is 431.8 mm, in the A3 band, so the
		// ISO figures repeat the Letter and Tabloid ones.
		Assert.Equal(4, SectionFormatter.PageCount(rows, PageSizeKind.A4));
		Assert.Equal(2, SectionFormatter.PageCount(rows, PageSizeKind.A3));
		Assert.Equal(0, SectionFormatter.PageCount(rows, PageSizeKind.A5));
		Assert.Equal(2, SectionFormatter.PageCount(rows, PageSizeKind.A4, ColorScheme.BlackAndWhite));
		Assert.Equal(1, SectionFormatter.PageCount(rows, PageSizeKind.A4, ColorScheme.Grayscale));
		Assert.Equal(1, SectionFormatter.PageCount(rows, PageSizeKind.A3, ColorScheme.FullColor));
		Assert.Equal("46.57", SectionFormatter.PageArea(rows, PageSizeKind.A4, ColorScheme.BlackAndWhite));
		Assert.Equal("93.13", SectionFormatter.PageArea(rows, PageSizeKind.A4));
	}

	[Fact]
	public void SizeAreaIsTheSumOfItsColourAreas()
	{
		ColorScheme[] schemes = { ColorScheme.BlackAndWhite, ColorScheme.Grayscale, ColorScheme.FullColor };
		foreach (PageRangeKind size in new[] { PageRangeKind.Letter, PageRangeKind.Tabloid })
		{
			double colours = schemes.Sum(scheme => double.Parse(PageCounting.TotalAreaBySizeAndColor(rows, size, scheme)));
			// Each colour area is rounded to two places separately, so their sum can differ from
			// the size total by a few hundredths, which the 0.02 tolerance allows; here 46.57 +
			// 23.28 + 23.28 = 93.13.
			Assert.Equal(double.Parse(PageCounting.TotalAreaBySize(rows, size)), colours, 0.02);
		}
		foreach (PageSizeKind size in new[] { PageSizeKind.A4, PageSizeKind.A3 })
		{
			double colours = schemes.Sum(scheme => double.Parse(SectionFormatter.PageArea(rows, size, scheme)));
			Assert.Equal(double.Parse(SectionFormatter.PageArea(rows, size)), colours, 0.02);
		}
	}
}
