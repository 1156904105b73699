// Replacement for the imaging SDK's PDF Page and extracted-image item: only Width, Height,
// SingleImageOnly and ExtractImages, which PageScanner and PageImage use. The figures come from the
// page and its embedded images through PdfPig; images carry size, format and resolution, no pixels.
using System.Collections.Generic;
using System.Linq;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Graphics.Colors;
using PdfPigPage = UglyToad.PdfPig.Content.Page;

namespace Atalasoft.Imaging.Codec.Pdf
{
	public sealed class Page
	{
		private readonly PdfPigPage page;
		private readonly double width;
		private readonly double height;
		private IPdfImage[] images;

		internal Page(PdfPigPage page)
		{
			this.page = page;
			width = page.Width;
			height = page.Height;
		}

		/// <summary>Width in points (1/72 inch).</summary>
		public double Width
		{
			get { return width; }
		}

		/// <summary>Height in points (1/72 inch).</summary>
		public double Height
		{
			get { return height; }
		}

		/// <summary>True when the page holds exactly one image and no text.</summary>
		public bool SingleImageOnly
		{
			get { return Images().Length == 1 && page.Letters.Count == 0; }
		}

		/// <summary>The page's embedded images, in the order the page draws them; each call gives new images.</summary>
		public IList<ExtractedImage> ExtractImages()
		{
			IPdfImage[] found = Images();
			ExtractedImage[] result = new ExtractedImage[found.Length];
			for (int i = 0; i < found.Length; i++)
			{
				result[i] = new ExtractedImage(ToAtalaImage(found[i]));
			}
			return result;
		}

		/// <summary>The embedded images, read once when first asked for (a failure reaches the caller there).</summary>
		private IPdfImage[] Images()
		{
			if (images == null)
			{
				images = page.GetImages().ToArray();
			}
			return images;
		}

		/// <summary>Size in samples, format from bits per component and colour space, resolution = pixels / page inches.</summary>
		private AtalaImage ToAtalaImage(IPdfImage image)
		{
			int pixelWidth = image.WidthInSamples;
			int pixelHeight = image.HeightInSamples;
			double dpiX = width > 0 ? pixelWidth / (width / 72.0) : 0.0;
			double dpiY = height > 0 ? pixelHeight / (height / 72.0) : 0.0;
			return new AtalaImage(pixelWidth, pixelHeight, PixelFormatOf(image), new Dpi(dpiX, dpiY), null);
		}

		private static PixelFormat PixelFormatOf(IPdfImage image)
		{
			if (image.IsImageMask || image.BitsPerComponent == 1)
			{
				return PixelFormat.Pixel1bppIndexed;
			}
			ColorSpaceDetails colorSpace = image.ColorSpaceDetails;
			if (colorSpace == null)
			{
				return PixelFormat.Pixel24bppBgr;
			}
			switch (colorSpace.Type)
			{
				case ColorSpace.DeviceGray:
				case ColorSpace.CalGray:
					return PixelFormat.Pixel8bppGrayscale;
				case ColorSpace.DeviceCMYK:
					return PixelFormat.Pixel32bppCmyk;
				case ColorSpace.ICCBased:
					// An ICC profile's component count tells gray, RGB or CMYK.
					if (colorSpace.NumberOfColorComponents == 1)
					{
						return PixelFormat.Pixel8bppGrayscale;
					}
					return colorSpace.NumberOfColorComponents == 4 ? PixelFormat.Pixel32bppCmyk : PixelFormat.Pixel24bppBgr;
				default:
					return PixelFormat.Pixel24bppBgr;
			}
		}
	}

	/// <summary>One image taken from a page.</summary>
	public sealed class ExtractedImage
	{
		private readonly AtalaImage image;

		internal ExtractedImage(AtalaImage image)
		{
			this.image = image;
		}

		public AtalaImage Image
		{
			get { return image; }
		}
	}
}
