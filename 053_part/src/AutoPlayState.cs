/// <summary>
/// Work state: IsRecording follows the operator's play key (work enabled), IsWorking whether the
/// map is being painted; the rule flags hold the automatic play rules in force.
/// </summary>
internal static class AutoPlayState
{
    public static bool IsRecording;
    public static bool IsWorking;
    public static bool SectionRuleEnabled;
    public static bool SpeedRuleEnabled;
    public static bool AutoRuleActive;
    public static bool MapAppSetImageFlyNow;
    // The settings store the main window reads and saves.
    public static readonly string RegFile = StringTable.Get(1550427150u);
}
