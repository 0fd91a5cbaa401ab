/// <summary>
/// The steering state the main window shows and acts on (SharedState.CurrentMode). Value 0 is
/// taken as disengaged.
/// </summary>
internal enum DisplayMode : byte
{
    NoActive,
    ActiveNoSteer,
    ActiveSteerOff,
    ActiveSteerOn,
    Disengaged,
    EngageToDisable,
    EngageToStart,
    Engage,
    Manual,
    Automatic,
    Hook,
    Pilot,
    TwoPilotSms,
    ShapeApp,
    SimuGps
}
