/// <summary>
/// Guidance and steering-controller requests that the main timer serves.
/// </summary>
internal static class GuideFlags
{
    /// <summary>
    /// None of these fields has an initializer, so all start false; being public and static, any
    /// code can set or clear them, and nothing in this class resets them.
    /// </summary>
    public static bool ConfigRequested;
    public static bool SendConfigRequested;
    public static bool SendDemoRequested;
    public static bool DemoModeRequested;
    public static bool ConfigChanged;
    public static bool PilotConnected;
    public static bool SkipResume;
    public static bool RefreshRequested;
    public static bool ClearGuidance;
    public static bool Redraw;
    public static bool SteerSmsConfigChanged;
    public static bool JobReloaded;
    public static bool PatternFromModuleRequested;
    public static bool CanSteerConfigChanged;
}
