/// <summary>
/// The steering state the main window shows and acts on (SharedState.CurrentMode), as the
/// controller's engage message reports it. Each reader names the same four states its own way:
/// the key colour, play/stop's hook rules (engaged or not; 0 counts as disengaged) and the
/// engage key (engage when not engaged, disengage when engaged).
/// </summary>
internal enum DisplayMode : byte
{
    // Hardware disabled, or nothing reported yet.
    NoActive = 0,
    EngageToDisable = 0,
    SimuGps = 0,
    // Switch off: disengaged.
    ActiveNoSteer = 1,
    Disengaged = 1,
    Manual = 1,
    TwoPilotSms = 1,
    // Ready to engage.
    ActiveSteerOff = 2,
    EngageToStart = 2,
    Automatic = 2,
    Pilot = 2,
    // Switch on: engaged.
    ActiveSteerOn = 3,
    Engage = 3,
    Hook = 3,
    ShapeApp = 3
}
