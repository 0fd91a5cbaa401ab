using System.Globalization;

/// <summary>
/// Hidden-string lookups. Their data is not in the repository: each gives back the number it is
/// asked for, as invariant decimal text.
/// </summary>
internal static class StringResolver
{
    public static string Resolve(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    public static string bc(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
