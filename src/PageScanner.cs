/*
 * Reads image and PDF files into the CounterDataSet, writing one DocumentInfo row per file and one
 * PCData row per page or frame. ProcessFile picks a path by extension. The PDF path loads each
 * page through LoadPdfPage and the image path decodes each frame; both end in AddPageRow, which
 * combines MeasurePage, GetDpiText and DetectColorScheme and classifies the page with IsoPaperSize
 * and UsPaperSize. Any exception that reaches ProcessFile adds one error row, and rows already
 * written for that file stay in the tables.
 */
using System;
using System.Diagnostics;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.Codec.Pdf;
using Eldevo_Page_Counter;

public sealed partial class PageScanner
{
	private sealed partial class ImageSize
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double height;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double width;
	}

	private PdfDecoder pdfDecoder;

	private CounterDataSet dataSet;

	/// <summary>
	/// Runs once, before first use, and adds a PdfDecoder with Resolution 13 to the process-wide
	/// RegisteredDecoders list; each instance renders with its own decoder in pdfDecoder instead.
	/// </summary>
	static PageScanner()
	{
		PdfDecoder decoder = new PdfDecoder();
		decoder.Resolution = 13;
		RegisteredDecoders.Decoders.Add(decoder);
	}

	public PageScanner(CounterDataSet dataSet)
	{
		this.dataSet = dataSet;
		pdfDecoder = new PdfDecoder();
	}

	/// <summary>
	/// A page with a single image uses that embedded image with the page attached, so MeasurePage
	/// can use the page's own size; other pages are rendered. Any exception, including one from the
	/// first render, leads to one more render, and a second failure goes up to ProcessFile.
	/// </summary>
	private PageImage LoadPdfPage(Stream stream, Page page, int pageIndex)
	{
		try
		{
			if (page.SingleImageOnly)
			{
				return new PageImage(page.ExtractImages()[0].Image, page, isFromPdf: false);
			}
			return RenderPdfPage(stream, page, pageIndex);
		}
		catch
		{
			return RenderPdfPage(stream, page, pageIndex);
		}
	}

	/// <summary>
	/// The result has no PdfPage, so MeasurePage falls back to pixel size and resolution, and
	/// GetDpiText returns its looked-up marker.
	/// </summary>
	private PageImage RenderPdfPage(Stream stream, Page page, int pageIndex)
	{
		this.pdfDecoder.GetImageInfo(stream);
		this.pdfDecoder.GetImageInfo(stream, pageIndex);
		AtalaImage image = this.pdfDecoder.Read(stream, pageIndex, (ProgressEventHandler)null);
		return new PageImage(image, isFromPdf: true);
	}

	public void ProcessFile(string path)
	{
		try
		{
			// Upper-cases the extension and strips a looked-up substring before comparing it with
			// looked-up values; an extension that matches none of them also goes down the image
			// path.
			string extension = Path.GetExtension(path).ToUpperInvariant().Replace(StringLookup.Get(267078210), string.Empty);
			if (extension == StringLookup.Get(267076119))
			{
				ProcessPdfFile(path);
			}
			else
			{
				if (extension == StringLookup.Get(267076109) || extension == StringLookup.Get(267076098))
				{
					ProcessImageFile(path);
				}
				else
				{
					ProcessOtherFile(path);
				}
			}
		}
		catch (Exception ex)
		{
			// Records the failure as a row with null height, width and page number, the exception
			// message in Comments, and isBadImage set.
			CounterDataSet.PCDataRow row = this.dataSet.PCData().NewPCDataRow();
			row.Document = path;
			row.SetPage_HeightNull();
			row.SetPage_NumberNull();
			row.SetPage_WidthNull();
			row.Color_Scheme = 3;
			row.Comments = ex.Message;
			row.isBadImage = true;
			this.dataSet.PCData().Rows.Add(row);
		}
	}

	private void ProcessOtherFile(string path)
	{
		ProcessImageFile(path);
	}

	private void ProcessImageFile(string path)
	{
		ImageInfo imageInfo = RegisteredDecoders.GetImageInfo(path);
		this.AddDocumentInfo(imageInfo, path);
		int pageNumber = 1;
		// A multi-frame file reads info for each frame and numbers pages from 1. A single-frame
		// file uses FrameCount as its page number, so a FrameCount of 0 gives page 0.
		if (imageInfo.FrameCount > 1)
		{
			for (int frame = 0; frame < imageInfo.FrameCount; frame++)
			{
				ImageInfo frameInfo = RegisteredDecoders.GetImageInfo(path, frame);
				this.AddImagePageRow(frameInfo, path, pageNumber, frame);
				pageNumber++;
			}
		}
		else
		{
			pageNumber = imageInfo.FrameCount;
			this.AddImagePageRow(imageInfo, path, pageNumber);
		}
	}

	private void ProcessPdfFile(string path)
	{
		// The document row is written before any page is read, so a page that fails leaves it in
		// place.
		ImageInfo imageInfo = RegisteredDecoders.GetImageInfo(path);
		this.AddDocumentInfo(imageInfo, path);
		using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
		{
			using (Document document = new Document(fileStream))
			{
				int pageIndex = 0;
				foreach (Page page in document.Pages)
				{
					ImageInfo pageInfo = RegisteredDecoders.GetImageInfo(path, pageIndex);
					using (PageImage pageImage = this.LoadPdfPage(fileStream, page, pageIndex))
					{
						this.AddPageRow(pageInfo, pageImage, path, pageIndex + 1);
						pageIndex++;
					}
				}
			}
		}
	}

	private CounterDataSet.DocumentInfoRow AddDocumentInfo(ImageInfo imageInfo, string path)
	{
		CounterDataSet.DocumentInfoRow documentInfoRow = this.dataSet.DocumentInfo().NewDocumentInfoRow();
		documentInfoRow.Document = path;
		documentInfoRow.NumberOfPages = imageInfo.FrameCount.ToString();
		// Keeps the resolution text up to its first comma. Height and width are pixels divided by
		// resolution, so 3300 pixels at 300 give 11.
		documentInfoRow.DPI = imageInfo.Resolution.ToString().Split(',')[0];
		System.Drawing.Size size = imageInfo.Size;
		int height = size.Height;
		int width = size.Width;
		documentInfoRow.Height = Math.Round(height / imageInfo.Resolution.Y, 2, MidpointRounding.AwayFromZero).ToString();
		documentInfoRow.Width = Math.Round(width / imageInfo.Resolution.X, 2, MidpointRounding.AwayFromZero).ToString();
		this.dataSet.DocumentInfo().Rows.Add(documentInfoRow);
		return documentInfoRow;
	}

	private ImageSize MeasurePage(ImageInfo imageInfo, PageImage pageImage, string extension)
	{
		ImageSize size = new ImageSize();
		double width = 0.0;
		double height = 0.0;
		// PDF page sizes are in points, 72 to the inch. Otherwise the pixel size is divided by the
		// info's resolution, or by the decoded image's resolution when either info axis is zero.
		if (pageImage.PdfPage() != null)
		{
			width = pageImage.PdfPage().Width / 72.0;
			height = pageImage.PdfPage().Height / 72.0;
		}
		else
		{
			AtalaImage image = pageImage.Image();
			System.Drawing.Size pixelSize = imageInfo.Size;
			int pixelHeight = pixelSize.Height;
			int pixelWidth = pixelSize.Width;
			Dpi dpi = ((!(imageInfo.Resolution.X == 0.0) && !(imageInfo.Resolution.Y == 0.0)) ? imageInfo.Resolution : image.Resolution);
			double dpiY = dpi.Y;
			double dpiX = dpi.X;
			height = Math.Round(pixelHeight / dpiY, 2, MidpointRounding.AwayFromZero);
			width = Math.Round(pixelWidth / dpiX, 2, MidpointRounding.AwayFromZero);
		}
		// Makes height the longer side, so an 11 by 8.5 landscape page becomes height 11 and width
		// 8.5; both classifiers look only at height.
		if (height < width)
		{
			size.Height(width);
			size.Width(height);
		}
		else
		{
			size.Height(height);
			size.Width(width);
		}
		return size;
	}

	private string GetDpiText(PageImage pageImage)
	{
		string dpiText;
		if (pageImage.PdfPage() != null)
		{
			// The DPI is the decoded pixel height over the page height in inches, so 2200 pixels
			// on a 792-point page gives 200.
			double pageHeightInches = pageImage.PdfPage().Height / 72.0;
			dpiText = Math.Round(pageImage.Image().Height / pageHeightInches).ToString();
		}
		else
		{
			dpiText = (pageImage.IsFromPdf() ? StringLookup.Get(267076152) : pageImage.Image().Resolution.X.ToString());
		}
		return dpiText;
	}

	private CounterDataSet.PCDataRow AddPageRow(ImageInfo imageInfo, PageImage pageImage, string path, int pageNumber)
	{
		ImageSize size = this.MeasurePage(imageInfo, pageImage, Path.GetExtension(path));
		string dpiText = this.GetDpiText(pageImage);
		ColorScheme colorScheme = DetectColorScheme(imageInfo, pageImage.Image(), Path.GetExtension(path));
		CounterDataSet.PCDataRow row = dataSet.PCData().NewPCDataRow();
		row.Document = path;
		row.Page_Number = pageNumber;
		row.Page_Height = Math.Round(size.Height(), 2);
		row.Page_Width = Math.Round(size.Width(), 2);
		row.Color_Scheme = (int)colorScheme;
		// A marker DPI from GetDpiText becomes a looked-up comment; any other value leaves
		// Comments empty.
		row.Comments = ((dpiText == StringLookup.Get(267076152)) ? StringLookup.Get(267076143) : string.Empty);
		row.Page_HeightM = size.MetricHeight();
		row.Page_WidthM = size.MetricWidth();
		row.DPI = dpiText;
		dataSet.PCData().Rows.Add(row);
		// The ISO classification uses the metric values from ImageSize, and the US classification
		// uses the inch-based ones.
		row.size_MM = (int)IsoPaperSize.ToPaperKind(size.MetricWidth(), size.MetricHeight());
		row.size_US = (int)UsPaperSize.ToPageSize(size.Width(), size.Height());
		return row;
	}

	private static ColorScheme DetectColorScheme(ImageInfo imageInfo, AtalaImage image, string extension)
	{
		// The pixel format comes from the decoded image when the extension contains a looked-up
		// string, and from the file info otherwise; indexed formats always check the decoded
		// image's palette.
		PixelFormat pixelFormat = ((!extension.ToUpper().Contains(StringLookup.Get(267076119))) ? imageInfo.PixelFormat : image.PixelFormat);
		ColorScheme result;
		switch (pixelFormat)
		{
		case PixelFormat.Pixel1bppIndexed:
			result = ColorScheme.BlackAndWhite;
			break;
		case PixelFormat.Pixel4bppIndexed:
		case PixelFormat.Pixel8bppIndexed:
			result = (image.Palette.IsGray() ? ColorScheme.Grayscale : ColorScheme.FullColor);
			break;
		case PixelFormat.Pixel24bppBgr:
		case PixelFormat.Pixel32bppBgr:
		case PixelFormat.Pixel48bppBgr:
		case PixelFormat.Pixel32bppBgra:
		case PixelFormat.Pixel64bppBgra:
		case PixelFormat.Pixel32bppCmyk:
			result = ColorScheme.FullColor;
			break;
		case PixelFormat.Pixel8bppGrayscale:
		case PixelFormat.Pixel16bppGrayscaleAlpha:
		case PixelFormat.Pixel16bppGrayscale:
			result = ColorScheme.Grayscale;
			break;
		// Any format not listed counts as black and white.
		default:
			result = ColorScheme.BlackAndWhite;
			break;
		}
		return result;
	}

	private CounterDataSet.PCDataRow AddImagePageRow(ImageInfo imageInfo, string path, int pageNumber, int frame = 0)
	{
		// Every call decodes its frame anew and disposes the image after its row is written.
		using (PageImage pageImage = new PageImage(new AtalaImage(path, frame, null), isFromPdf: false))
		{
			return AddPageRow(imageInfo, pageImage, path, pageNumber);
		}
	}
}
