// Replacement for the imaging SDK's TIFF decoder: frames, size, resolution, pixel format and palette
// of a TIFF directory, read through LibTiff.NET.
using System.Drawing;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace Atalasoft.Imaging.Codec
{
	public sealed class TiffDecoder : ImageDecoder
	{
		static TiffDecoder()
		{
			// LibTiff.NET otherwise writes warnings about unknown tags and the like to the console.
			Tiff.SetErrorHandler(new QuietHandler());
		}

		protected override bool HasSignature(byte[] header, int length)
		{
			return StartsWith(header, length, 0x49, 0x49, 0x2A, 0x00) || StartsWith(header, length, 0x4D, 0x4D, 0x00, 0x2A);
		}

		protected override ImageInfo Describe(Stream stream, int frameIndex, out Palette palette)
		{
			using (Tiff tiff = Tiff.ClientOpen(NameOf(stream), "r", stream, new UnclosedStream()))
			{
				if (tiff == null)
				{
					throw new InvalidDataException("'" + NameOf(stream) + "' could not be read as a TIFF file.");
				}
				int frameCount = tiff.NumberOfDirectories();
				if (frameIndex < 0 || frameIndex >= frameCount || !tiff.SetDirectory((short)frameIndex))
				{
					throw NoSuchFrame(frameIndex, frameCount);
				}
				Size size = new Size(GetInt(tiff, TiffTag.IMAGEWIDTH, 0), GetInt(tiff, TiffTag.IMAGELENGTH, 0));
				PixelFormat pixelFormat = ReadPixelFormat(tiff, out palette);
				return new ImageInfo(frameCount, size, ReadResolution(tiff), pixelFormat);
			}
		}

		/// <summary>XRESOLUTION / YRESOLUTION in dots per inch (centimetres turned into inches); 0 where missing.</summary>
		private static Dpi ReadResolution(Tiff tiff)
		{
			double x = GetDouble(tiff, TiffTag.XRESOLUTION);
			double y = GetDouble(tiff, TiffTag.YRESOLUTION);
			if (GetInt(tiff, TiffTag.RESOLUTIONUNIT, (int)ResUnit.INCH) == (int)ResUnit.CENTIMETER)
			{
				x *= 2.54;
				y *= 2.54;
			}
			return new Dpi(x, y);
		}

		private static PixelFormat ReadPixelFormat(Tiff tiff, out Palette palette)
		{
			palette = null;
			int bits = GetInt(tiff, TiffTag.BITSPERSAMPLE, 1);
			int samples = GetInt(tiff, TiffTag.SAMPLESPERPIXEL, 1);
			Photometric photometric = (Photometric)GetInt(tiff, TiffTag.PHOTOMETRIC, (int)Photometric.MINISWHITE);
			bool inverted = photometric == Photometric.MINISWHITE;
			switch (photometric)
			{
				case Photometric.PALETTE:
					palette = ReadColormap(tiff, bits) ?? Palette.GrayRamp(System.Math.Min(bits, 8), false);
					if (bits == 1)
					{
						return PixelFormat.Pixel1bppIndexed;
					}
					return bits <= 4 ? PixelFormat.Pixel4bppIndexed : PixelFormat.Pixel8bppIndexed;
				case Photometric.MINISBLACK:
				case Photometric.MINISWHITE:
					if (bits == 1)
					{
						palette = Palette.GrayRamp(1, inverted);
						return PixelFormat.Pixel1bppIndexed;
					}
					if (bits <= 4)
					{
						palette = Palette.GrayRamp(bits, inverted);
						return PixelFormat.Pixel4bppIndexed;
					}
					if (bits == 8)
					{
						return samples >= 2 ? PixelFormat.Pixel16bppGrayscaleAlpha : PixelFormat.Pixel8bppGrayscale;
					}
					return PixelFormat.Pixel16bppGrayscale;
				case Photometric.RGB:
					if (bits == 1)
					{
						return PixelFormat.Pixel1bppIndexed;
					}
					if (bits == 16)
					{
						return samples >= 4 ? PixelFormat.Pixel64bppBgra : PixelFormat.Pixel48bppBgr;
					}
					return samples >= 4 ? PixelFormat.Pixel32bppBgra : PixelFormat.Pixel24bppBgr;
				case Photometric.SEPARATED:
					return PixelFormat.Pixel32bppCmyk;
				default:
					// YCbCr, CIELab and the rest are colour images.
					return bits == 1 && samples == 1 ? PixelFormat.Pixel1bppIndexed : PixelFormat.Pixel24bppBgr;
			}
		}

		/// <summary>The COLORMAP tag as a palette of 2^bits entries; its 16-bit values are scaled to 8 bits.</summary>
		private static Palette ReadColormap(Tiff tiff, int bits)
		{
			FieldValue[] map = tiff.GetField(TiffTag.COLORMAP);
			if (map == null)
			{
				return null;
			}
			ushort[] red = map[0].ToUShortArray();
			ushort[] green = map[1].ToUShortArray();
			ushort[] blue = map[2].ToUShortArray();
			int count = System.Math.Min(1 << bits, red.Length);
			Color[] entries = new Color[count];
			for (int i = 0; i < count; i++)
			{
				entries[i] = Color.FromArgb(red[i] >> 8, green[i] >> 8, blue[i] >> 8);
			}
			return new Palette(entries);
		}

		private static int GetInt(Tiff tiff, TiffTag tag, int missing)
		{
			FieldValue[] value = tiff.GetField(tag);
			return value != null && value.Length > 0 ? value[0].ToInt() : missing;
		}

		private static double GetDouble(Tiff tiff, TiffTag tag)
		{
			FieldValue[] value = tiff.GetField(tag);
			return value != null && value.Length > 0 ? value[0].ToDouble() : 0.0;
		}

		/// <summary>Reads the caller's stream (LibTiff.NET's default behaviour) but never closes it.</summary>
		private sealed class UnclosedStream : TiffStream
		{
			public override void Close(object clientData)
			{
			}
		}

		private sealed class QuietHandler : TiffErrorHandler
		{
			public override void ErrorHandler(Tiff tif, string method, string format, params object[] args)
			{
			}

			public override void WarningHandler(Tiff tif, string method, string format, params object[] args)
			{
			}
		}
	}
}
