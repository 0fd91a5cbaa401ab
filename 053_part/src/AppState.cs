/// <summary>
/// The main window's working state: its folders, the open job, the GPS and heading inputs in use,
/// the doses and the requests that the timer handler serves.
/// </summary>
internal static class AppState
{
    // Folders; they derive from the program's folder.
    public static string AppDirectory;
    public static string WorkDirectory;
    // Configuration texts, simulator files and application maps.
    public static string DataDirectory;

    // Set while a job is open (new or loaded) and cleared when the session is reset.
    public static bool IsJobOpen;
    // Set while an application map is loaded.
    public static bool MyMapProjectIsValid;
    public static bool FLAG_OPEN_WORK;
    public static bool AutoLoadMapApp;

    public static _BackInfoPilot.BackInfoPilot.ModeReadInfoGps ReadInfoGpsMode;
    public static _BackInfoPilot.BackInfoPilot.SourceHeading HeadingSource;
    public static bool IsNewFirmware;
    public static bool SendToUbloxRtkMainEx;
    public static bool UsePilotDistance;
    // Set once a guide pattern is complete: the light bar shows the guidance from then on.
    public static bool IsGuideActive;

    // Doses: the target set point, the dose read from the module and its running average.
    public static float TargetDose;
    public static float CurrentDose;
    public static float AverageDose;
    public static float DoseSum;
    public static float DoseCount;

    public static bool PanelPressed;
    public static bool AuxPressed;

    // Requests raised by handlers and served by the timer handler.
    public static bool SaveRequested;
    public static bool RefreshIndicators;
    public static bool PlayStartRequested;
    public static bool ModeRefreshRequested;
    public static bool SectionsModeRequested;
    public static bool PortsResumeRequested;

    public static bool IsStarting = true;
    public static bool IsConfigured;
    public static bool IsSettingPattern;
    public static bool UWaitShowMsgConf;
    public static bool vn;
    public static bool HookRulesEnabled;
    public static bool PlaybackStopped;
    public static bool AllPortsClosed;
}
