/*
 * Counts generated TIFF, JPEG and PDF files through PageScanner into a fresh CounterDataSet and
 * checks the page rows and document rows it fills. Pixel sizes are chosen so that pixels over dpi
 * give known inches. The checks cover colour and dpi per TIFF frame, the JPEG density fallback,
 * ISO grading of PDF pages, and the error row that an unreadable file leaves.
 */
using System.IO;
using System.Linq;
using Eldevo_Page_Counter;
using UglyToad.PdfPig.Content;
using Xunit;

/// <summary>
/// Files counted one by one through one scanner, as the count button runs them.
/// </summary>
public class PageScannerTests
{
	/// <summary>
	/// One scanner and one data set serve every path, so each file's rows follow those of the files
	/// before it, in the order given.
	/// </summary>
	private static CounterDataSet.PCDataRow[] Count(params string[] paths)
	{
		CounterDataSet dataSet = new CounterDataSet();
		PageScanner scanner = new PageScanner(dataSet);
		foreach (string path in paths)
		{
			scanner.ProcessFile(path);
		}
		return dataSet.pCData.ToArray();
	}

	[Fact]
	public void MultiPageTiffGivesOneRowAPage()
	{
		using (TestFiles files = new TestFiles())
		{
			// 2550 by 3300 pixels at 300 dpi is 8.5 by 11 inches, and 11 × 25.4 gives the 279.4 mm
			// height; 11 inches falls in the Letter band and 279.4 mm in the A4 band.
			string path = files.Tiff("letter.tif", 2550, 3300, 1, 3, 300f);
			CounterDataSet dataSet = new CounterDataSet();
			new PageScanner(dataSet).ProcessFile(path);

			Assert.Equal(new[] { 1, 2, 3 }, dataSet.pCData.Select(row => row.Page_Number));
			foreach (CounterDataSet.PCDataRow row in dataSet.pCData)
			{
				Assert.Equal(11.0, row.Page_Height);
				Assert.Equal(8.5, row.Page_Width);
				Assert.Equal(279.4, row.Page_HeightM);
				Assert.Equal((int)ColorScheme.BlackAndWhite, row.Color_Scheme);
				Assert.Equal((int)PageRangeKind.Letter, row.size_US);
				Assert.Equal((int)PageSizeKind.A4, row.size_MM);
				Assert.Equal("300", row.DPI);
				Assert.False(row.isBadImage);
			}
			CounterDataSet.DocumentInfoRow document = dataSet.DocumentInfo().Single();
			Assert.Equal("3", document.NumberOfPages);
			Assert.Equal("300", document.DPI);
			Assert.Equal(3, dataSet.DocumentInfo().TotalPages());
		}
	}

	[Theory]
	[InlineData(true, ColorScheme.Grayscale)]
	[InlineData(false, ColorScheme.FullColor)]
	public void PaletteDecidesTheColourOfIndexedTiffs(bool grayPalette, ColorScheme expected)
	{
		using (TestFiles files = new TestFiles())
		{
			CounterDataSet.PCDataRow row = Count(files.Tiff("palette.tif", 85, 110, 8, 1, 10f, TestFiles.Colormap(grayPalette))).Single();

			Assert.Equal((int)expected, row.Color_Scheme);
			Assert.Equal(1, row.Page_Number);
		}
	}

	[Fact]
	public void EachTiffFrameIsReadForItsOwnColourAndDpi()
	{
		using (TestFiles files = new TestFiles())
		{
			files.Tiff("mixed.tif", 2550, 3300, 1, 1, 300f);
			// Mode "a" appends an 8-bit palette frame of 850 by 1100 pixels at 100 dpi after the
			// 1-bit frame written above; both come to 11 inches tall, so only colour and dpi tell
			// the two rows apart.
			string path = files.Tiff("mixed.tif", 850, 1100, 8, 1, 100f, TestFiles.Colormap(false), "a");

			CounterDataSet.PCDataRow[] rows = Count(path);

			Assert.Equal(new[] { (int)ColorScheme.BlackAndWhite, (int)ColorScheme.FullColor }, rows.Select(row => row.Color_Scheme));
			Assert.Equal(new[] { "300", "100" }, rows.Select(row => row.DPI));
			Assert.Equal(new[] { 11.0, 11.0 }, rows.Select(row => row.Page_Height));
		}
	}

	/// <summary>
	/// A JPEG's size comes from its density, or from 96 dpi where it has none; the longer side is
	/// always stored as the height.
	/// </summary>
	[Fact]
	public void JpegSizeComesFromItsDensity()
	{
		using (TestFiles files = new TestFiles())
		{
			// The gray image states no density, so 96 dpi applies: 1056 / 96 = 11 and 816 / 96 =
			// 8.5, and although it is wider than tall, the 11 lands in Page_Height.
			CounterDataSet.PCDataRow[] rows = Count(files.Jpeg("colour.jpg", 1275, 1650, 3, 150), files.Jpeg("gray.jpg", 1056, 816, 1, 0));

			Assert.Equal((int)ColorScheme.FullColor, rows[0].Color_Scheme);
			Assert.Equal(new[] { 11.0, 8.5 }, new[] { rows[0].Page_Height, rows[0].Page_Width });
			Assert.Equal("150", rows[0].DPI);
			Assert.Equal((int)ColorScheme.Grayscale, rows[1].Color_Scheme);
			Assert.Equal(new[] { 11.0, 8.5 }, new[] { rows[1].Page_Height, rows[1].Page_Width });
			Assert.Equal("96", rows[1].DPI);
		}
	}

	[Fact]
	public void PdfPagesAreGradedBySize()
	{
		using (TestFiles files = new TestFiles())
		{
			CounterDataSet.PCDataRow[] rows = Count(files.Pdf("mixed.pdf", PageSize.A4, PageSize.A3));

			Assert.Equal(new[] { 1, 2 }, rows.Select(row => row.Page_Number));
			Assert.Equal(new[] { (int)PageSizeKind.A4, (int)PageSizeKind.A3 }, rows.Select(row => row.size_MM));
		}
	}

	[Fact]
	public void UnreadableFileGivesAnErrorRowAndLeavesTheOthers()
	{
		using (TestFiles files = new TestFiles())
		{
			string unreadable = files.PathOf("notes.tif");
			File.WriteAllText(unreadable, "not an image");
			string good = files.Tiff("good.tif", 85, 110, 1, 1, 10f);

			// The good file goes first: its row must come through whole after the unreadable file
			// fails, and the failure still adds a row of its own.
			CounterDataSet.PCDataRow[] rows = Count(good, unreadable);

			Assert.Equal(2, rows.Length);
			Assert.False(rows[0].isBadImage);
			Assert.Equal(11.0, rows[0].Page_Height);
			Assert.True(rows[1].isBadImage);
			Assert.Equal(unreadable, rows[1].Document);
			Assert.Equal(3, rows[1].Color_Scheme);
			Assert.True(rows[1].IsPage_NumberNull() && rows[1].IsPage_HeightNull());
			Assert.False(string.IsNullOrEmpty(rows[1].Comments));
		}
	}
}
