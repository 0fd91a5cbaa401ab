using System.Globalization;

/// <summary>
/// The hidden lookups of the settings dialog's texts. Their data is not in the repository: each
/// lookup gives back the number it is asked for, as invariant decimal text.
/// </summary>
internal static class Labels
{
    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    public static string au(int id)
    {
        return Get(id);
    }
}
