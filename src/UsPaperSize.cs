/*
 * Holds fixed US reference sizes and sorts a page into a PageRangeKind by its height alone, in
 * inches that PageScanner derives from PDF points or pixels per inch. ToPageSize checks bands from
 * the smallest reference upward, each widened by Tolerance. FromPageSize returns the matching
 * shared instance. Width is taken but never compared.
 */
using System.Diagnostics;

public sealed class UsPaperSize
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double height;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double width;

	public static readonly UsPaperSize Letter = new UsPaperSize(8.5, 11.0);

	public static readonly UsPaperSize Legal = new UsPaperSize(8.5, 14.0);

	public static readonly UsPaperSize Tabloid = new UsPaperSize(11.0, 17.0);

	public static readonly UsPaperSize Ledger = new UsPaperSize(17.0, 22.0);

	public static readonly UsPaperSize B4Sheet = new UsPaperSize(22.0, 34.0);

	public static readonly UsPaperSize Extended = new UsPaperSize(34.0, 44.0);

	/// <summary>
	/// Added above each reference height to close its band; the lowest band also starts this far
	/// below Letter.
	/// </summary>
	private static readonly double Tolerance = 0.787402;

	public double Height()
	{
		return height;
	}

	private void Height(double value)
	{
		height = value;
	}

	public double Width()
	{
		return width;
	}

	private void Width(double value)
	{
		width = value;
	}

	/// <summary>
	/// Width comes first, so Legal's (8.5, 14.0) gives Width 8.5 and Height 14.
	/// </summary>
	public UsPaperSize(double width, double height)
	{
		this.Height(height);
		Width(width);
	}

	/// <summary>
	/// Returns the shared public instance, not a copy; Larger, Smaller and any unlisted value give
	/// null.
	/// </summary>
	public static UsPaperSize FromPageSize(PageRangeKind kind)
	{
		UsPaperSize result = null;
		switch (kind)
		{
		case PageRangeKind.Letter:
			result = Letter;
			break;
		case PageRangeKind.Legal:
			result = Legal;
			break;
		case PageRangeKind.Tabloid:
			result = Tabloid;
			break;
		case PageRangeKind.Ledger:
			result = Ledger;
			break;
		case PageRangeKind.B4Sheet:
			result = B4Sheet;
			break;
		case PageRangeKind.Extended:
			result = Extended;
			break;
		case PageRangeKind.Larger:
		case PageRangeKind.Smaller:
			result = null;
			break;
		default:
			result = null;
			break;
		}
		return result;
	}

	/// <summary>
	/// Heights up to 10.212598 are Smaller; above that, Letter runs to 11.787402, Legal to
	/// 14.787402, Tabloid to 17.787402, Ledger to 22.787402, B4Sheet to 34.787402, Extended to
	/// 44.787402, and anything higher is Larger. For example, a page 11.69 high is above 10.21 but
	/// not above 11.79, so it is Letter. NaN matches no band and becomes Larger.
	/// </summary>
	public static PageRangeKind ToPageSize(double width, double height)
	{
		bool isSmaller = height <= Letter.Height() - Tolerance;
		PageRangeKind result;
		if (isSmaller)
		{
			result = PageRangeKind.Smaller;
		}
		else
		{
			bool isLetter = height > Letter.Height() - Tolerance && height <= Letter.Height() + Tolerance;
			if (isLetter)
			{
				result = PageRangeKind.Letter;
			}
			else
			{
				bool isLegal = height > Letter.Height() + Tolerance && height <= Legal.Height() + Tolerance;
				if (isLegal)
				{
					result = PageRangeKind.Legal;
				}
				else
				{
					bool isTabloid = height > Legal.Height() + Tolerance && height <= Tabloid.Height() + Tolerance;
					if (isTabloid)
					{
						result = PageRangeKind.Tabloid;
					}
					else
					{
						bool isLedger = height > Tabloid.Height() + Tolerance && height <= Ledger.Height() + Tolerance;
						if (isLedger)
						{
							result = PageRangeKind.Ledger;
						}
						else
						{
							bool isB4Sheet = height > Ledger.Height() + Tolerance && height <= B4Sheet.Height() + Tolerance;
							if (isB4Sheet)
							{
								result = PageRangeKind.B4Sheet;
							}
							else
							{
								bool isExtended = height > B4Sheet.Height() + Tolerance && height <= Extended.Height() + Tolerance;
								if (isExtended)
								{
									result = PageRangeKind.Extended;
								}
								else
								{
									result = PageRangeKind.Larger;
								}
							}
						}
					}
				}
			}
		}
		return result;
	}
}
