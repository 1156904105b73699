// Replacement for the imaging SDK's decoder base class: the signature check, GetImageInfo and Read
// that RegisteredDecoders, AtalaImage and PageScanner use. A caller's stream is never closed; each
// call reads it from position 0.
using System;
using System.IO;

namespace Atalasoft.Imaging.Codec
{
	public abstract class ImageDecoder
	{
		/// <summary>Bytes of the file start that IsValidFormat looks at.</summary>
		private const int HeaderLength = 4;

		internal ImageDecoder()
		{
		}

		/// <summary>True when the stream starts with this decoder's signature. Leaves the stream at 0.</summary>
		public bool IsValidFormat(Stream stream)
		{
			byte[] header = new byte[HeaderLength];
			Rewind(stream);
			int length = 0;
			int read;
			while (length < header.Length && (read = stream.Read(header, length, header.Length - length)) > 0)
			{
				length += read;
			}
			Rewind(stream);
			return HasSignature(header, length);
		}

		/// <summary>The first frame's figures, with the file's frame count.</summary>
		public ImageInfo GetImageInfo(Stream stream)
		{
			return GetImageInfo(stream, 0);
		}

		/// <summary>One frame's figures (zero-based frameIndex), with the file's frame count.</summary>
		public ImageInfo GetImageInfo(Stream stream, int frameIndex)
		{
			Palette palette;
			return Describe(Rewind(stream), frameIndex, out palette);
		}

		/// <summary>One frame (zero-based) as an image carrying size, format, resolution and palette.</summary>
		public AtalaImage Read(Stream stream, int frameIndex, ProgressEventHandler progress)
		{
			Palette palette;
			ImageInfo info = Describe(Rewind(stream), frameIndex, out palette);
			return new AtalaImage(info.Size.Width, info.Size.Height, info.PixelFormat, info.Resolution, palette);
		}

		protected abstract bool HasSignature(byte[] header, int length);

		/// <summary>Reads one frame's figures from a stream at position 0; palette is null where there is none.</summary>
		protected abstract ImageInfo Describe(Stream stream, int frameIndex, out Palette palette);

		internal static bool StartsWith(byte[] header, int length, params byte[] signature)
		{
			if (length < signature.Length)
			{
				return false;
			}
			for (int i = 0; i < signature.Length; i++)
			{
				if (header[i] != signature[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The file name behind a stream, for messages.</summary>
		internal static string NameOf(Stream stream)
		{
			FileStream fileStream = stream as FileStream;
			return fileStream != null ? Path.GetFileName(fileStream.Name) : "the stream";
		}

		internal static ArgumentOutOfRangeException NoSuchFrame(int frameIndex, int frameCount)
		{
			return new ArgumentOutOfRangeException("frameIndex", frameIndex, "Frame " + frameIndex + " does not exist; the file has " + frameCount + " frame(s).");
		}

		private static Stream Rewind(Stream stream)
		{
			stream.Seek(0, SeekOrigin.Begin);
			return stream;
		}
	}
}
