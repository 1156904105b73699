/*
 * Holds fixed A0–A5 reference sizes and sorts a page into a PageSizeKind by its height alone.
 * PageScanner passes each page's metric width and height to ToPaperKind, which checks bands built
 * from the reference heights widened by Tolerance. FromPaperKind goes the other way and returns
 * the matching shared reference instance. Width is taken but never compared.
 */
using System.Diagnostics;

public sealed class IsoPaperSize
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double height;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double width;

	private static readonly IsoPaperSize A5 = new IsoPaperSize(148.0, 210.0);

	private static readonly IsoPaperSize A4 = new IsoPaperSize(210.0, 297.0);

	private static readonly IsoPaperSize A3 = new IsoPaperSize(297.0, 420.0);

	private static readonly IsoPaperSize A2 = new IsoPaperSize(420.0, 594.0);

	private static readonly IsoPaperSize A1 = new IsoPaperSize(594.0, 841.0);

	private static readonly IsoPaperSize A0 = new IsoPaperSize(841.0, 1189.0);

	/// <summary>
	/// Widens each band, so a height up to 20 above a reference height still counts as that size;
	/// the lowest band also reaches 20 below A5.
	/// </summary>
	private static readonly double Tolerance = 20.0;

	public double Height()
	{
		return this.height;
	}

	private void Height(double value)
	{
		this.height = value;
	}

	public double Width()
	{
		return this.width;
	}

	private void Width(double value)
	{
		this.width = value;
	}

	/// <summary>
	/// Width comes first, so A4's (210.0, 297.0) gives Width 210 and Height 297.
	/// </summary>
	public IsoPaperSize(double width, double height)
	{
		this.Height(height);
		this.Width(width);
	}

	/// <summary>
	/// Returns the shared static instance, not a new object; Smaller, Larger and any unlisted value
	/// give null, so callers must check for it.
	/// </summary>
	public static IsoPaperSize FromPaperKind(PageSizeKind kind)
	{
		IsoPaperSize result;
		switch (kind)
		{
		case PageSizeKind.A0:
			result = A0;
			break;
		case PageSizeKind.A1:
			result = A1;
			break;
		case PageSizeKind.A2:
			result = A2;
			break;
		case PageSizeKind.A3:
			result = A3;
			break;
		case PageSizeKind.A4:
			result = A4;
			break;
		case PageSizeKind.A5:
			result = A5;
			break;
		case PageSizeKind.Smaller:
		case PageSizeKind.Larger:
			result = null;
			break;
		default:
			result = null;
			break;
		}
		return result;
	}

	/// <summary>
	/// Heights up to 190 are Smaller; above that, A5 runs to 230, A4 to 317, A3 to 440, A2 to 614,
	/// A1 to 861, A0 to 1209, and anything higher is Larger. For example, 297 is above 230 but not
	/// above 317, so it is A4. NaN fails every comparison and ends as Larger.
	/// </summary>
	public static PageSizeKind ToPaperKind(double width, double height)
	{
		bool isSmaller = height <= A5.Height() - Tolerance;
		PageSizeKind kind;
		if (isSmaller)
		{
			kind = PageSizeKind.Smaller;
		}
		else
		{
			bool isA5 = height > A5.Height() - Tolerance && height <= A5.Height() + Tolerance;
			if (isA5)
			{
				kind = PageSizeKind.A5;
			}
			else
			{
				bool isA4 = height > A5.Height() + Tolerance && height <= A4.Height() + Tolerance;
				if (isA4)
				{
					kind = PageSizeKind.A4;
				}
				else
				{
					bool isA3 = height > A4.Height() + Tolerance && height <= A3.Height() + Tolerance;
					if (isA3)
					{
						kind = PageSizeKind.A3;
					}
					else
					{
						bool isA2 = height > A3.Height() + Tolerance && height <= A2.Height() + Tolerance;
						if (isA2)
						{
							kind = PageSizeKind.A2;
						}
						else
						{
							bool isA1 = height > A2.Height() + Tolerance && height <= A1.Height() + Tolerance;
							if (isA1)
							{
								kind = PageSizeKind.A1;
							}
							else
							{
								bool isA0 = height > A1.Height() + Tolerance && height <= A0.Height() + Tolerance;
								if (isA0)
								{
									kind = PageSizeKind.A0;
								}
								else
								{
									kind = PageSizeKind.Larger;
								}
							}
						}
					}
				}
			}
		}
		return kind;
	}
}
