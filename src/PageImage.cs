/*
 * Pairs a decoded AtalaImage with a flag marking PDF-rendered output and an optional PDF Page;
 * PageScanner reads these to choose how it measures a page and reports its DPI.
 */
using System;
using System.Diagnostics;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec.Pdf;

public sealed class PageImage : IDisposable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private AtalaImage image;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isFromPdf;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Page pdfPage;

	public AtalaImage Image()
	{
		return image;
	}

	private void Image(AtalaImage value)
	{
		image = value;
	}

	public bool IsFromPdf()
	{
		return isFromPdf;
	}

	private void IsFromPdf(bool value)
	{
		isFromPdf = value;
	}

	public Page PdfPage()
	{
		return pdfPage;
	}

	private void PdfPage(Page value)
	{
		pdfPage = value;
	}

	public PageImage(AtalaImage image, bool isFromPdf)
	{
		this.Image(image);
		this.IsFromPdf(isFromPdf);
	}

	public PageImage(AtalaImage image, Page page, bool isFromPdf)
		: this(image, isFromPdf)
	{
		// A null page throws only after the image and flag are stored, because the chained
		// constructor runs first.
		bool pageMissing = page == null;
		if (pageMissing)
		{
			throw new ArgumentNullException(StringLookup.Get(267078069));
		}
		this.PdfPage(page);
	}

	/// <summary>
	/// Releases only the image, never the PDF Page; clearing the field makes a second call do
	/// nothing.
	/// </summary>
	public void Dispose()
	{
		bool hasImage = this.Image() != null;
		if (hasImage)
		{
			this.Image().Dispose();
			this.Image(null);
		}
	}
}
