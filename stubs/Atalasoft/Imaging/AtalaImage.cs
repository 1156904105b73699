// Replacement for the imaging SDK's AtalaImage: only the members that PageScanner and PageImage
// call. It holds size, pixel format, resolution and palette as a decoder found them in the file;
// no caller needs pixel data, so none is decoded.
using System;
using System.IO;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
	public sealed class AtalaImage : IDisposable
	{
		/// <summary>Used where a file states no resolution, so that callers never divide by zero.</summary>
		private const double DefaultDpi = 96.0;

		private readonly int width;
		private readonly int height;
		private readonly PixelFormat pixelFormat;
		private readonly Dpi resolution;
		private readonly Palette palette;

		/// <summary>One frame (zero-based) of the file, read by the first registered decoder that knows its signature.</summary>
		public AtalaImage(string path, int frame, ProgressEventHandler progress)
		{
			AtalaImage image;
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				image = RegisteredDecoders.FindDecoder(stream, path).Read(stream, frame, progress);
			}
			width = image.width;
			height = image.height;
			pixelFormat = image.pixelFormat;
			resolution = image.resolution;
			palette = image.palette;
		}

		internal AtalaImage(int width, int height, PixelFormat pixelFormat, Dpi resolution, Palette palette)
		{
			this.width = width;
			this.height = height;
			this.pixelFormat = pixelFormat;
			this.palette = palette;
			double x = resolution.X > 0 ? resolution.X : resolution.Y;
			double y = resolution.Y > 0 ? resolution.Y : resolution.X;
			this.resolution = x > 0 ? new Dpi(x, y) : new Dpi(DefaultDpi, DefaultDpi);
		}

		/// <summary>Width in pixels.</summary>
		public int Width
		{
			get { return width; }
		}

		/// <summary>Height in pixels.</summary>
		public int Height
		{
			get { return height; }
		}

		public PixelFormat PixelFormat
		{
			get { return pixelFormat; }
		}

		/// <summary>The file's resolution; 96 x 96 where the file states none.</summary>
		public Dpi Resolution
		{
			get { return resolution; }
		}

		/// <summary>The colour table of an indexed image; null where the image has none.</summary>
		public Palette Palette
		{
			get { return palette; }
		}

		/// <summary>Nothing is held beyond managed fields; safe to call more than once.</summary>
		public void Dispose()
		{
		}
	}
}
