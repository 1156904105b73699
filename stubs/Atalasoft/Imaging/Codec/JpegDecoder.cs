// Replacement for the imaging SDK's JPEG decoder: size, density and pixel format from a JPEG header,
// read through LibJpeg.NET's classic API.
using System.Drawing;
using System.IO;
using BitMiracle.LibJpeg.Classic;

namespace Atalasoft.Imaging.Codec
{
	public sealed class JpegDecoder : ImageDecoder
	{
		protected override bool HasSignature(byte[] header, int length)
		{
			return StartsWith(header, length, 0xFF, 0xD8, 0xFF);
		}

		protected override ImageInfo Describe(Stream stream, int frameIndex, out Palette palette)
		{
			palette = null;
			if (frameIndex != 0)
			{
				throw NoSuchFrame(frameIndex, 1);
			}
			jpeg_decompress_struct jpeg = new jpeg_decompress_struct(new QuietErrors());
			try
			{
				jpeg.jpeg_stdio_src(stream);
				jpeg.jpeg_read_header(true);
				Size size = new Size(jpeg.Image_width, jpeg.Image_height);
				return new ImageInfo(1, size, ReadDensity(jpeg), ReadPixelFormat(jpeg.Num_components));
			}
			finally
			{
				jpeg.jpeg_destroy();
			}
		}

		/// <summary>The JFIF density in dots per inch (per centimetre x 2.54); 0 where the unit is unknown or there is no JFIF header.</summary>
		private static Dpi ReadDensity(jpeg_decompress_struct jpeg)
		{
			double factor;
			switch (jpeg.Density_unit)
			{
				case DensityUnit.DotsInch:
					factor = 1.0;
					break;
				case DensityUnit.DotsCm:
					factor = 2.54;
					break;
				default:
					return new Dpi(0, 0);
			}
			return new Dpi(jpeg.X_density * factor, jpeg.Y_density * factor);
		}

		private static PixelFormat ReadPixelFormat(int components)
		{
			switch (components)
			{
				case 1:
					return PixelFormat.Pixel8bppGrayscale;
				case 4:
					return PixelFormat.Pixel32bppCmyk;
				default:
					return PixelFormat.Pixel24bppBgr;
			}
		}

		/// <summary>Errors still throw; warnings are not written anywhere.</summary>
		private sealed class QuietErrors : jpeg_error_mgr
		{
			public override void output_message()
			{
			}
		}
	}
}
