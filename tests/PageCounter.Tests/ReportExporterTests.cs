/*
 * Fills one data set with two good page rows, their document rows and the error row of an
 * unreadable file, then writes the four CSV reports through ReportExporter and reads them back
 * line by line. A second test checks that names and comments holding commas or quotes are written
 * as single quoted fields.
 */
using System.IO;
using System.Linq;
using Eldevo_Page_Counter;
using Xunit;

/// <summary>
/// The four reports, written from one count as the save button writes them.
/// </summary>
public class ReportExporterTests
{
	/// <summary>
	/// Lines that start with this string belong to the size sections; the checks strip it and
	/// compare what follows.
	/// </summary>
	private static readonly string Separator = StringLookup.Get(267075941);

	[Fact]
	public void SaveWritesPageListSummarySectionsAndDocuments()
	{
		using (TestFiles files = new TestFiles())
		{
			CounterDataSet dataSet = new CounterDataSet();
			TestFiles.AddPage(dataSet, "letter.tif", 1, 11.0, 8.5, ColorScheme.BlackAndWhite);
			TestFiles.AddPage(dataSet, "tabloid.tif", 1, 17.0, 11.0, ColorScheme.FullColor);
			TestFiles.AddDocument(dataSet, "letter.tif", 1);
			TestFiles.AddDocument(dataSet, "tabloid.tif", 1);
			string unreadable = files.PathOf("broken.tif");
			File.WriteAllText(unreadable, "not an image");
			new PageScanner(dataSet).ProcessFile(unreadable);

			ReportExporter exporter = new ReportExporter(dataSet);
			exporter.WritePageList(files.PathOf("run.csv"));
			exporter.WriteSummaryReport(files.PathOf("run_ColorSchemaReport.csv"));
			exporter.WriteSectionReport(files.PathOf("run_ComplexColorSchemaReport.csv"));
			exporter.WriteDocumentList(files.PathOf("run_ErrorDocumentReport.csv"));

			string[] pages = File.ReadAllLines(files.PathOf("run.csv"));
			// A header line, the two good pages and the error row.
			Assert.Equal(4, pages.Length);
			string[] header = pages[0].Split(',');
			string[] letter = pages[1].Split(',');
			Assert.Equal("11", letter[System.Array.IndexOf(header, "Page_Height(inch)")]);
			Assert.Equal("8.5", letter[System.Array.IndexOf(header, "Page_Width(inch)")]);
			Assert.Equal("279.4", letter[System.Array.IndexOf(header, "Page_Height(mm)")]);
			Assert.Equal("215.9", letter[System.Array.IndexOf(header, "Page_Width(mm)")]);
			Assert.Equal("letter.tif,1,11,8.5,,279.4,215.9,300,", pages[1]);
			// The error row has only its document path before eight empty fields, then more text
			// in the last field, where the comment goes.
			Assert.StartsWith(unreadable + ",,,,,,,,", pages[3]);
			Assert.True(pages[3].Length > unreadable.Length + 8);

			string[] summary = File.ReadAllLines(files.PathOf("run_ColorSchemaReport.csv"));
			Assert.Equal(new[] { ",2", ",2", ",1", ",0", ",1", ",1" }, summary.Skip(2).Take(6));
			string[] usSections = summary.Where(line => line.StartsWith(Separator)).ToArray();
			// Eight sizes with eight lines each; the first line of each section is read as that
			// size's page count.
			Assert.Equal(64, usSections.Length);
			// Largest first: Larger, Extended, B4Sheet, Ledger, Tabloid, Legal, Letter, Smaller.
			Assert.Equal(new[] { "0", "0", "0", "0", "1", "0", "1", "0" }, Enumerable.Range(0, 8).Select(i => usSections[i * 8].Substring(Separator.Length)));
			Assert.Equal(new[] { "1", "0", "0", "23.28", "0", "0", "23.28" }, usSections.Skip(49).Take(7).Select(line => line.Substring(Separator.Length)));

			string[] sections = File.ReadAllLines(files.PathOf("run_ComplexColorSchemaReport.csv"));
			Assert.Equal(",2", sections[0]);
			string[] isoSections = sections.Where(line => line.StartsWith(Separator)).ToArray();
			Assert.Equal(64, isoSections.Length);
			// Larger, A0 to A5, Smaller.
			Assert.Equal(new[] { "0", "0", "0", "0", "1", "1", "0", "0" }, Enumerable.Range(0, 8).Select(i => isoSections[i * 8].Substring(Separator.Length)));
			// The same seven lines for A3, which holds the 17-inch (431.8 mm) Tabloid page; being
			// full colour, it fills the third slot of each triple.
			Assert.Equal(new[] { "0", "0", "1", "0", "0", "35.98", "35.98" }, isoSections.Skip(33).Take(7).Select(line => line.Substring(Separator.Length)));

			// Only the header and the two added document rows appear; the unreadable file has no
			// line here.
			Assert.Equal(new[] { StringLookup.fu(267076087), "letter.tif,1", "tabloid.tif,1" }, File.ReadAllLines(files.PathOf("run_ErrorDocumentReport.csv")));
		}
	}

	[Fact]
	public void NamesWithCommasOrQuotesStayOneField()
	{
		using (TestFiles files = new TestFiles())
		{
			CounterDataSet dataSet = new CounterDataSet();
			TestFiles.AddPage(dataSet, "scan, part \"1\".tif", 1, 11.0, 8.5, ColorScheme.BlackAndWhite).Comments = "dpi guessed, not read";
			TestFiles.AddDocument(dataSet, "scan, part \"1\".tif", 1);

			ReportExporter exporter = new ReportExporter(dataSet);
			exporter.WritePageList(files.PathOf("run.csv"));
			exporter.WriteDocumentList(files.PathOf("run_ErrorDocumentReport.csv"));

			// A field with a comma or a quote is wrapped in quotes, and each quote inside it is
			// doubled, as in standard CSV.
			Assert.Equal("\"scan, part \"\"1\"\".tif\",1,11,8.5,,279.4,215.9,300,\"dpi guessed, not read\"", File.ReadAllLines(files.PathOf("run.csv"))[1]);
			Assert.Equal("\"scan, part \"\"1\"\".tif\",1", File.ReadAllLines(files.PathOf("run_ErrorDocumentReport.csv"))[1]);
		}
	}
}
