/// <summary>
/// Texts the main window takes from the language table when it applies the configuration.
/// </summary>
internal sealed partial class LocalizedStrings
{
    internal static string Text400;
    internal static string Text401;
    internal static string Text420;
    internal static string Text721;
}
