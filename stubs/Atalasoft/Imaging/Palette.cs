// Replacement for the imaging SDK's Palette: only IsGray, which PageScanner calls on indexed
// images; the entries come from the file (a TIFF colormap, or the ramp a gray TIFF implies).
using System.Drawing;

namespace Atalasoft.Imaging
{
	public sealed class Palette
	{
		private readonly Color[] entries;

		internal Palette(Color[] entries)
		{
			this.entries = entries;
		}

		/// <summary>True when every entry has R = G = B.</summary>
		public bool IsGray()
		{
			foreach (Color entry in entries)
			{
				if (entry.R != entry.G || entry.G != entry.B)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>A ramp of 2^bits gray levels, black first (or white first when inverted).</summary>
		internal static Palette GrayRamp(int bits, bool inverted)
		{
			int count = 1 << bits;
			Color[] ramp = new Color[count];
			for (int i = 0; i < count; i++)
			{
				int level = i * 255 / (count - 1);
				if (inverted)
				{
					level = 255 - level;
				}
				ramp[i] = Color.FromArgb(level, level, level);
			}
			return new Palette(ramp);
		}
	}
}
