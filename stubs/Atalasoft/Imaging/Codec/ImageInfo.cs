// Replacement for the imaging SDK's ImageInfo: only the members that PageScanner reads, as a
// decoder found them in the file.
using System.Drawing;

namespace Atalasoft.Imaging.Codec
{
	public sealed class ImageInfo
	{
		private readonly int frameCount;
		private readonly Size size;
		private readonly Dpi resolution;
		private readonly PixelFormat pixelFormat;

		internal ImageInfo(int frameCount, Size size, Dpi resolution, PixelFormat pixelFormat)
		{
			this.frameCount = frameCount;
			this.size = size;
			this.resolution = resolution;
			this.pixelFormat = pixelFormat;
		}

		/// <summary>Frames (TIFF directories, PDF pages) in the whole file, whichever frame was asked for.</summary>
		public int FrameCount
		{
			get { return frameCount; }
		}

		/// <summary>Size of the frame in pixels.</summary>
		public Size Size
		{
			get { return size; }
		}

		/// <summary>What the file states, in dots per inch; 0 on an axis where it states nothing.</summary>
		public Dpi Resolution
		{
			get { return resolution; }
		}

		public PixelFormat PixelFormat
		{
			get { return pixelFormat; }
		}
	}
}
