/// <summary>
/// The tank alarms: the level check, the low and empty tank conditions, and the low-tank message
/// and sound, which setting the tank level arms again.
/// </summary>
internal static class ModuleEnableFlags
{
    public static bool TankLevelCheckEnabled;
    public static bool LowTank;
    public static bool EmptyTank;
    public static bool LowTankWarningPending;
    public static bool LowTankSoundEnabled;
    public static bool SetColorBackgroundByLevel;
    public static bool ChangeValuePorcOfLevel;
}
