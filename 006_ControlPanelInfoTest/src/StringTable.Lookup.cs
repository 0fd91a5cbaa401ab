using System.Globalization;

/// <summary>
/// Options of the hidden string table.
/// </summary>
[System.Flags]
internal enum i
{
	None = 0
}

/// <summary>
/// The lookups of the hidden string table. Its data is not in the repository: each lookup gives
/// back the number it is asked for, as invariant decimal text.
/// </summary>
internal static partial class StringTable
{
	public static string Get(int id)
	{
		return id.ToString(CultureInfo.InvariantCulture);
	}

	public static string Get(uint id)
	{
		return id.ToString(CultureInfo.InvariantCulture);
	}

	public static string GetString(int id)
	{
		return Get(id);
	}

	public static string ee(int id)
	{
		return Get(id);
	}

	public static string au(int id)
	{
		return Get(id);
	}

	public static string bb(int id)
	{
		return Get(id);
	}

	public static string GetFromLang(int id)
	{
		return Get(id);
	}
}
