using System;

public sealed partial class PageScanner
{
	/// <summary>
	/// One page's sides in inches, the longer one as height; the metric sides follow from them.
	/// </summary>
	private sealed partial class ImageSize
	{
		public double Height()
		{
			return this.height;
		}

		public void Height(double value)
		{
			this.height = value;
		}

		public double Width()
		{
			return this.width;
		}

		public void Width(double value)
		{
			this.width = value;
		}

		public double MetricHeight()
		{
			return Math.Round(this.height * 25.4, 2);
		}

		public double MetricWidth()
		{
			return Math.Round(this.width * 25.4, 2);
		}
	}
}
