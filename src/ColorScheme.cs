/// <summary>
/// The colour of a page as stored in Color_Scheme; error rows store 3, which has no name.
/// </summary>
public enum ColorScheme
{
	BlackAndWhite = 0,
	Grayscale = 1,
	FullColor = 2
}
