// Replacement for the imaging SDK's PDF Document: only the Stream constructor, Pages and Dispose,
// which PageScanner uses. The PDF is read through PdfPig from a copy of the stream, so the caller's
// stream stays open and usable by a PdfDecoder meanwhile.
using System;
using System.Collections.Generic;
using System.IO;
using UglyToad.PdfPig;

namespace Atalasoft.Imaging.Codec.Pdf
{
	public sealed class Document : IDisposable
	{
		private PdfDocument pdf;

		/// <summary>Reads the whole stream from position 0; the stream is neither closed nor disposed.</summary>
		public Document(Stream stream)
		{
			pdf = PdfDecoder.Open(stream);
		}

		/// <summary>The pages in order; each is read from the file when the enumeration reaches it.</summary>
		public IEnumerable<Page> Pages
		{
			get { return EnumeratePages(pdf); }
		}

		/// <summary>Releases the PDF that this Document opened (a copy), never the caller's stream.</summary>
		public void Dispose()
		{
			if (pdf != null)
			{
				pdf.Dispose();
				pdf = null;
			}
		}

		private static IEnumerable<Page> EnumeratePages(PdfDocument pdf)
		{
			int count = pdf.NumberOfPages;
			for (int number = 1; number <= count; number++)
			{
				yield return new Page(pdf.GetPage(number));
			}
		}
	}
}
