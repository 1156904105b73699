// Replacement for the imaging SDK's RegisteredDecoders: only Decoders (to which PageScanner adds a
// PdfDecoder) and GetImageInfo by path. A TIFF and a JPEG decoder are there from the start.
using System;
using System.Collections.Generic;
using System.IO;

namespace Atalasoft.Imaging.Codec
{
	public static class RegisteredDecoders
	{
		private static readonly List<ImageDecoder> decoders = new List<ImageDecoder> { new TiffDecoder(), new JpegDecoder() };

		/// <summary>Asked in order; the first whose signature matches a file reads it.</summary>
		public static IList<ImageDecoder> Decoders
		{
			get { return decoders; }
		}

		/// <summary>The first frame's figures, with the file's frame count.</summary>
		public static ImageInfo GetImageInfo(string path)
		{
			return GetImageInfo(path, 0);
		}

		/// <summary>One frame's figures (zero-based frame), with the file's frame count.</summary>
		public static ImageInfo GetImageInfo(string path, int frame)
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return FindDecoder(stream, path).GetImageInfo(stream, frame);
			}
		}

		/// <summary>The first registered decoder that knows the stream's signature; throws where none does.</summary>
		internal static ImageDecoder FindDecoder(Stream stream, string path)
		{
			foreach (ImageDecoder decoder in decoders.ToArray())
			{
				if (decoder != null && decoder.IsValidFormat(stream))
				{
					return decoder;
				}
			}
			throw new NotSupportedException("'" + Path.GetFileName(path) + "' is not in a supported image format: no registered decoder recognises its content.");
		}
	}
}
