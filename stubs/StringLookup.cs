// Stand-in for the string table that the shipped program keeps hidden: it decodes nothing and
// gives every id back as "{id}", so hidden names, labels and keys stay hidden.
public static class StringLookup
{
	public static string Get(int id)
	{
		return "{" + id + "}";
	}

	public static string fu(int id)
	{
		return Get(id);
	}
}
