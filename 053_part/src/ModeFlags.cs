/// <summary>
/// The work modes the main window derives from the settings when it applies them.
/// </summary>
internal static class ModeFlags
{
    // Autosteer in use (the Pilot work mode).
    public static bool PilotEnabled;
    // The section module regulates the dose and reports it.
    public static bool DosingModuleEnabled;
    // The flow master reports the dose.
    public static bool FlowModuleEnabled;
    // The GPS input is replayed from a simulator file.
    public static bool SimulatorEnabled;
    // The virtual antenna corrects the position (the antenna offset is large enough).
    public static bool UseVirtualAntenna;
    public static bool FlowControlEnabled;
    public static bool IsMultiGnssDuo;
    public static bool PatternGuideEnabled;
    // The steering controller's demo mode: the GPS comes from the demo simulator.
    public static bool ReplayActive;
    public static bool WorkOffsetWithSimulator;
    public static bool ControlModuleInUse;
    public static bool SectionCuttingEnabled;
    public static bool AutoSectionsEnabled;
    public static bool UseCanBus;
}
