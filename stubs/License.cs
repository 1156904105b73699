// Stand-in for the licence library: no key is stored and every check refuses, so the program
// always starts unlicensed.
public sealed class LicenseValidator
{
	public LicenseStatusSource License { get; } = new LicenseStatusSource();

	public bool Validate(string key, ref bool needsActivation, ref string message)
	{
		needsActivation = false;
		message = "No valid licence was found.";
		return false;
	}

	public bool HasStatus(int status, int flag)
	{
		return (status & flag) == flag;
	}

	public LicenseDetails LicenseInfo()
	{
		return new LicenseDetails();
	}
}

public sealed class LicenseStatusSource
{
	/// <summary>
	/// 1 stands for "not valid"; no other flag is ever set.
	/// </summary>
	public int GetStatus()
	{
		return 1;
	}
}

public sealed class LicenseDetails
{
	public int Features { get; } = 0;
}

public static class LicenseKeyStore
{
	public static string ReadKey()
	{
		return string.Empty;
	}
}
