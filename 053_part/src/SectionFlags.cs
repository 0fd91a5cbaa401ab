/// <summary>
/// Section state: the sections in use and their active bits, and the module requests (settings
/// sync, firmware version) the main timer serves.
/// </summary>
internal static class SectionFlags
{
    // Set when the work modes use sections: the worked width is then the active sections' width.
    public static bool UseActiveWidth;
    public static int ActiveBits;
    public static bool SyncRequested;
    public static bool VersionRequested;
}
