/// <summary>
/// US size classes as stored in size_US. Group0 to Group7 name the same values in the US tab's
/// order; All to Other name them in the summary report's order, largest first.
/// </summary>
public enum PageRangeKind
{
	Letter = 0,
	Legal = 1,
	Tabloid = 2,
	Ledger = 3,
	B4Sheet = 4,
	Extended = 5,
	Larger = 6,
	Smaller = 7,

	Group0 = Letter,
	Group1 = Legal,
	Group2 = Tabloid,
	Group3 = Ledger,
	Group4 = B4Sheet,
	Group5 = Extended,
	Group6 = Larger,
	Group7 = Smaller,

	All = Larger,
	A0 = Extended,
	A1 = B4Sheet,
	A2 = Ledger,
	A3 = Tabloid,
	A4 = Legal,
	A5 = Letter,
	Other = Smaller
}
