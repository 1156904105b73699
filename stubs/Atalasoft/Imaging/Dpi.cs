// Replacement for the imaging SDK's Dpi: only the members that PageScanner calls (X, Y and a
// ToString that starts with X and a comma, e.g. "300, 300").
using System.Globalization;

namespace Atalasoft.Imaging
{
	public struct Dpi
	{
		private readonly double x;
		private readonly double y;

		public Dpi(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Horizontal dots per inch; 0 where a file states none.</summary>
		public double X
		{
			get { return x; }
		}

		/// <summary>Vertical dots per inch; 0 where a file states none.</summary>
		public double Y
		{
			get { return y; }
		}

		/// <summary>"X, Y" in the invariant culture, so that Split(',')[0] is always the X value.</summary>
		public override string ToString()
		{
			return x.ToString(CultureInfo.InvariantCulture) + ", " + y.ToString(CultureInfo.InvariantCulture);
		}
	}
}
