// Replacement for the imaging SDK's PDF decoder: only Resolution, GetImageInfo and Read, which
// PageScanner calls. Frames are pages and their size is the page size read through PdfPig; Read is
// a plain stand-in for a renderer: it gives an image of the page's size at Resolution with no pixels.
using System;
using System.Drawing;
using System.IO;
using UglyToad.PdfPig;

namespace Atalasoft.Imaging.Codec.Pdf
{
	public sealed class PdfDecoder : ImageDecoder
	{
		private static readonly byte[] Signature = { 0x25, 0x50, 0x44, 0x46 }; // "%PDF"

		private readonly object gate = new object();
		private int resolution = 96;

		// The last file read, so that asking for every page of one file parses it once, not once a page.
		private string cachedKey;
		private PdfDocument cachedDocument;

		/// <summary>Dots per inch at which a page's size in points becomes pixels; 96 by default.</summary>
		public int Resolution
		{
			get { return resolution; }
			set { resolution = value; }
		}

		protected override bool HasSignature(byte[] header, int length)
		{
			return StartsWith(header, length, Signature);
		}

		/// <summary>Page frameIndex + 1: its size in points x Resolution / 72, rounded; 24-bit colour.</summary>
		protected override ImageInfo Describe(Stream stream, int frameIndex, out Palette palette)
		{
			palette = null;
			int pageCount;
			SizeF points = PageSize(stream, frameIndex, out pageCount);
			int dpi = resolution;
			Size size = new Size((int)Math.Round(points.Width * dpi / 72.0, MidpointRounding.AwayFromZero), (int)Math.Round(points.Height * dpi / 72.0, MidpointRounding.AwayFromZero));
			return new ImageInfo(pageCount, size, new Dpi(dpi, dpi), PixelFormat.Pixel24bppBgr);
		}

		private SizeF PageSize(Stream stream, int frameIndex, out int pageCount)
		{
			// A count that is cleared and started again may still be reading with this decoder.
			lock (gate)
			{
				string key = KeyOf(stream);
				if (key == null || key != cachedKey)
				{
					if (cachedDocument != null)
					{
						cachedDocument.Dispose();
					}
					cachedDocument = Open(stream);
					cachedKey = key;
				}
				pageCount = cachedDocument.NumberOfPages;
				if (frameIndex < 0 || frameIndex >= pageCount)
				{
					throw NoSuchFrame(frameIndex, pageCount);
				}
				UglyToad.PdfPig.Content.Page page = cachedDocument.GetPage(frameIndex + 1);
				return new SizeF((float)page.Width, (float)page.Height);
			}
		}

		/// <summary>Opens a PDF from a copy of the stream, which stays open and usable.</summary>
		internal static PdfDocument Open(Stream stream)
		{
			stream.Seek(0, SeekOrigin.Begin);
			MemoryStream copy = new MemoryStream();
			stream.CopyTo(copy);
			stream.Seek(0, SeekOrigin.Begin);
			return PdfDocument.Open(copy.ToArray(), new ParsingOptions { UseLenientParsing = true, SkipMissingFonts = true });
		}

		/// <summary>Names a file's current content (path, length, time written); null for other streams, which are not cached.</summary>
		private static string KeyOf(Stream stream)
		{
			FileStream fileStream = stream as FileStream;
			if (fileStream == null)
			{
				return null;
			}
			return fileStream.Name + "|" + fileStream.Length + "|" + File.GetLastWriteTimeUtc(fileStream.Name).Ticks;
		}
	}
}
