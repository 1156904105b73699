/// <summary>
/// US size classes as stored in size_US, in the US tab's order.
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
	Smaller = 7
}
