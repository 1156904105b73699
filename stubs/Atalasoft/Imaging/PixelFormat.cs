// Replacement for the imaging SDK's PixelFormat enum and ProgressEventHandler delegate: only the
// names that PageScanner switches on, and the handler type it passes (always null) to a decoder.
using System;

namespace Atalasoft.Imaging
{
	public enum PixelFormat
	{
		Pixel1bppIndexed,
		Pixel4bppIndexed,
		Pixel8bppIndexed,
		Pixel8bppGrayscale,
		Pixel16bppGrayscale,
		Pixel16bppGrayscaleAlpha,
		Pixel24bppBgr,
		Pixel32bppBgr,
		Pixel32bppBgra,
		Pixel32bppCmyk,
		Pixel48bppBgr,
		Pixel64bppBgra
	}

	/// <summary>Progress callback of a decoder's Read; the replacement decoders never raise it.</summary>
	public delegate void ProgressEventHandler(object sender, EventArgs e);
}
