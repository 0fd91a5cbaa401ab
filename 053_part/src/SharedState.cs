/// <summary>
/// Holds process-wide static flags for debug mode and sound, plus the current display mode.
/// </summary>
internal struct SharedState
{
    public static bool IsDebugMode;
    public static bool IsSoundEnabled;
    public static DisplayMode CurrentMode = default(DisplayMode);
}
