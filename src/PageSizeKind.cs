/// <summary>
/// ISO size classes as stored in size_MM. ClassN names the same values as the ISO tab's rows;
/// All and Other are the summary sections for Larger and Smaller.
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
	Larger = 19,

	Class0 = A0,
	Class1 = A1,
	Class2 = A2,
	Class3 = A3,
	Class4 = A4,
	Class5 = A5,
	Class18 = Smaller,
	Class19 = Larger,

	All = Larger,
	Other = Smaller
}
