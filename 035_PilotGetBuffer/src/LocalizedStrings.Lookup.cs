using System.Globalization;

/// <summary>
/// The hidden lookups of the localized strings. Their data is not in the repository: each lookup
/// gives back the number it is asked for, as invariant decimal text.
/// </summary>
internal sealed partial class LocalizedStrings
{
    internal static string au(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
