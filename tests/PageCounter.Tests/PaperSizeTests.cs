/*
 * Checks the band edges of both paper-size graders with heights one hundredth apart on either side
 * of each edge; the very large width shows that only the height picks the band.
 */
using Xunit;

public class PaperSizeTests
{
	/// <summary>
	/// Each band ends at its own height plus 20 mm; width plays no part.
	/// </summary>
	[Theory]
	[InlineData(190.0, PageSizeKind.Smaller)]
	[InlineData(190.01, PageSizeKind.A5)]
	[InlineData(230.0, PageSizeKind.A5)]
	[InlineData(230.01, PageSizeKind.A4)]
	[InlineData(317.0, PageSizeKind.A4)]
	[InlineData(317.01, PageSizeKind.A3)]
	[InlineData(440.0, PageSizeKind.A3)]
	[InlineData(440.01, PageSizeKind.A2)]
	[InlineData(614.0, PageSizeKind.A2)]
	[InlineData(614.01, PageSizeKind.A1)]
	[InlineData(861.0, PageSizeKind.A1)]
	[InlineData(861.01, PageSizeKind.A0)]
	[InlineData(1209.0, PageSizeKind.A0)]
	[InlineData(1209.01, PageSizeKind.Larger)]
	public void IsoBandsEndTwentyMillimetresPastEachSize(double height, PageSizeKind expected)
	{
		// Heights in millimetres: A4 is 297 mm tall, so its band runs up to 297 + 20 = 317, and a
		// height exactly on an edge stays in the smaller band.
		Assert.Equal(expected, IsoPaperSize.ToPaperKind(5000.0, height));
	}

	[Theory]
	[InlineData(10.21, PageRangeKind.Smaller)]
	[InlineData(10.22, PageRangeKind.Letter)]
	[InlineData(11.78, PageRangeKind.Letter)]
	[InlineData(11.79, PageRangeKind.Legal)]
	[InlineData(14.78, PageRangeKind.Legal)]
	[InlineData(14.79, PageRangeKind.Tabloid)]
	[InlineData(17.78, PageRangeKind.Tabloid)]
	[InlineData(17.79, PageRangeKind.Ledger)]
	[InlineData(22.78, PageRangeKind.Ledger)]
	[InlineData(22.79, PageRangeKind.B4Sheet)]
	[InlineData(34.78, PageRangeKind.B4Sheet)]
	[InlineData(34.79, PageRangeKind.Extended)]
	[InlineData(44.78, PageRangeKind.Extended)]
	[InlineData(44.79, PageRangeKind.Larger)]
	public void UsBandsEndTwentyMillimetresPastEachSize(double height, PageRangeKind expected)
	{
		// Heights in inches: 20 mm is about 0.79 inch, so Letter at 11 inches ends between 11.78
		// and 11.79, and its lower edge falls between 10.21 and 10.22.
		Assert.Equal(expected, UsPaperSize.ToPageSize(500.0, height));
	}
}
