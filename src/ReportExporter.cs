/*
 * Writes comma-separated report files from a CounterDataSet holding a per-page table and a
 * per-document table. Each Write method looks up its tables by key, builds the whole text in a
 * StringBuilder, then writes it in one call with Encoding.Default, replacing any existing file.
 * Text fields pass through Quote so that commas, quotes and line breaks in names stay inside one
 * field. The summary and section reports leave out rows flagged as bad images and delegate the
 * per-size sections to helper classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Eldevo_Page_Counter;

internal sealed class ReportExporter
{
    /// <summary>
    /// Set once in the constructor and only read afterwards.
    /// </summary>
    private readonly CounterDataSet counterData;

    public ReportExporter(CounterDataSet result)
    {
        if (result == null)
            throw new ArgumentNullException();

        counterData = result;
    }

    /// <summary>
    /// Quote also checks against this, so changing it keeps quoting consistent with the field
    /// splits.
    /// </summary>
    private static readonly string Separator = ",";

    public void WritePageList(string path)
    {
        CounterDataSet.PcDataTable data = counterData.Tables[StringLookup.fu(267078964)] as CounterDataSet.PcDataTable;

        var sb = new StringBuilder();
        var str = new StringBuilder();

        // The nine header columns match the nine fields appended per row below, in the same order.
        sb.AppendLine("Document,Page_Number,Page_Height(inch),Page_Width(inch),Color_Scheme,Page_Height(mm),Page_Width(mm),DPI,Comments");

        foreach (CounterDataSet.PCDataRow row in data.Rows)
        {
            // A single builder is reused for every row; setting Length to zero empties it before
            // each row.
            str.Length = 0;
            str.Append(Quote(row.Document));
            str.Append(Separator);
            // The separator is written even when a column is null, so columns stay aligned: a row
            // with only a document name and page 3 becomes "doc,3,,,,,,,".
            if (!row.IsPage_NumberNull())
                str.Append(row.Page_Number);

            str.Append(Separator);
            if (!row.IsPage_HeightNull())
                str.Append(row.Page_Height);

            str.Append(Separator);
            if (!row.IsPage_WidthNull())
                str.Append(row.Page_Width);

            str.Append(Separator);
            // The stored colour code is written as its localized label rather than as a number.
            if (!row.IsColor_SchemeNull())
                str.Append(getColorScheme(row));

            str.Append(Separator);
            if (!row.IsPage_HeightMNull())
                str.Append(row.Page_HeightM);

            str.Append(Separator);
            if (!row.IsPage_WidthMNull())
                str.Append(row.Page_WidthM);

            str.Append(Separator);
            if (!row.IsDPINull())
                str.Append(row.DPI);

            str.Append(Separator);
            if (!row.IsCommentsNull())
                str.Append(Quote(row.Comments));

            sb.AppendLine(str.ToString());
        }
        // The whole file is written at once, so nothing reaches disk if a row throws part way
        // through.
        File.WriteAllText(path, sb.ToString(), Encoding.Default);
    }

    public void WriteDocumentList(string path)
    {
        CounterDataSet.DocumentInfoTable data = counterData.Tables[StringLookup.fu(267078348)] as CounterDataSet.DocumentInfoTable;
        // The header text comes from the lookup, and the following AppendLine ends that header
        // line.
        StringBuilder buffer = new StringBuilder(StringLookup.fu(267076087));

        buffer.AppendLine();
        foreach (CounterDataSet.DocumentInfoRow dataRow in data.Rows)
        {
            // One line per document: the quoted name, then its page count.
            buffer.AppendLine(Quote(dataRow.Document) + Separator + dataRow.NumberOfPages);
        }
        File.WriteAllText(path, buffer.ToString(), Encoding.Default);
    }

    public void WriteSummaryReport(string path)
    {
        CounterDataSet.PcDataTable data = counterData.Tables[StringLookup.fu(267078964)] as CounterDataSet.PcDataTable;
        CounterDataSet.DocumentInfoTable documents = counterData.Tables[StringLookup.fu(267078348)] as CounterDataSet.DocumentInfoTable;

        // The summary counts only pages that were read; the error count below takes the rest.
        List<CounterDataSet.PCDataRow> rows = data.ToList()
            .Where(row => !row.isBadImage)
            .ToList();

        StringBuilder buffer = new StringBuilder();
        buffer.AppendLine(ReportStrings.ReportTitle());
        buffer.AppendLine(string.Empty);
        // Total pages comes from the document table, not from the filtered page rows.
        buffer.AppendLine(ReportStrings.TotalPagesLabel() + Separator + documents.TotalPages());
        buffer.AppendLine(ReportStrings.TotalDocumentsLabel() + Separator + rows.LongCount());
        // Each of the three colour counts runs over the same filtered rows.
        buffer.AppendLine(ReportStrings.BlackAndWhiteLabel() + Separator + PageCounting.CountByColorSchemeOnly(rows, ColorScheme.BlackAndWhite));
        buffer.AppendLine(ReportStrings.GrayscaleLabel() + Separator + PageCounting.CountByColorSchemeOnly(rows, ColorScheme.Grayscale));
        buffer.AppendLine(ReportStrings.FullColorLabel() + Separator + PageCounting.CountByColorSchemeOnly(rows, ColorScheme.FullColor));
        // This count runs over the whole page table, not over the summary rows picked above.
        buffer.AppendLine(ReportStrings.LocalizedTextHo() + Separator + data.ToList()
            .Count(row => row.isBadImage));
        buffer.AppendLine(string.Empty);
        // Sections are written in a fixed order, largest first and Smaller last, with a blank line
        // between sections, which gives the report its layout.
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.Larger));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.Extended));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.B4Sheet));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.Ledger));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.Tabloid));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.Legal));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.Letter));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(PageCounting.PageCountReport(rows, PageRangeKind.Smaller));
        File.WriteAllText(path, buffer.ToString(), Encoding.Default);
    }

    public void WriteSectionReport(string path)
    {
        CounterDataSet.PcDataTable data = counterData.Tables[StringLookup.fu(267078964)] as CounterDataSet.PcDataTable;
        CounterDataSet.DocumentInfoTable documents = counterData.Tables[StringLookup.fu(267078348)] as CounterDataSet.DocumentInfoTable;

        StringBuilder buffer = new StringBuilder();
        // The first line pairs the title with the document table's total page count.
        buffer.AppendLine(ReportStrings.SummaryTitle() + Separator + documents.TotalPages());
        // Bad-image rows are left out here, as in the summary report.
        List<CounterDataSet.PCDataRow> rows = data.ToList()
            .Where(row => !row.isBadImage)
            .ToList();

        // Sections run from Larger through A0 to A5, then Smaller, each followed by a blank line,
        // including the last one.
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.Larger));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.A0));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.A1));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.A2));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.A3));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.A4));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.A5));
        buffer.AppendLine(string.Empty);
        buffer.AppendLine(SectionFormatter.PageCountReport(rows, PageSizeKind.Smaller));
        buffer.AppendLine(string.Empty);
        File.WriteAllText(path, buffer.ToString(), Encoding.Default);
    }

    /// <summary>
    /// A value holding the separator, a quote or a line break is written in quotes, with its own
    /// quotes doubled, so that it stays one field.
    /// </summary>
    private static string Quote(string value)
    {
        // A value with no special characters is returned unchanged; a"b becomes "a""b" and x,y
        // becomes "x,y".
        if (!value.Contains(Separator) && value.IndexOfAny(new[] { '"', '\r', '\n' }) < 0)
            return value;
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// Codes 0, 1 and 2 map to the black-and-white, grayscale and full-colour labels; any other
    /// code gives an empty field. It is called only when the row's colour scheme is not null.
    /// </summary>
    private static string getColorScheme(CounterDataSet.PCDataRow dataRow)
    {
        string returnValue = string.Empty;
        if (dataRow.Color_Scheme == 0)
        {
            returnValue = ReportStrings.BlackAndWhiteLabel();
        }
        else if (dataRow.Color_Scheme == 1)
        {
            returnValue = ReportStrings.GrayscaleLabel();
        }
        else if (dataRow.Color_Scheme == 2)
        {
            returnValue = ReportStrings.FullColorLabel();
        }
        return returnValue;
    }
}
