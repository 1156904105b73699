/// <summary>
/// ISO size classes as stored in size_MM, in the ISO tab's order.
/// </summary>
public enum PageSizeKind
{
	A0 = 0,
	A1 = 1,
	A2 = 2,
	A3 = 3,
	A4 = 4,
	A5 = 5,
	Smaller = 18,
	Larger = 19
}
