using System.Globalization;

/// <summary>
/// Hidden-string lookup. Its data is not in the repository: it gives back the number it is asked
/// for, as invariant decimal text.
/// </summary>
internal static class ResourceStrings
{
	public static string GetString(int id)
	{
		return id.ToString(CultureInfo.InvariantCulture);
	}
}
