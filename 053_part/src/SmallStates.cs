using System;

/// <summary>
/// The mini map's zoom, applied on two consecutive timer runs.
/// </summary>
internal static class MapZoomState
{
    public static bool ApplyZoom;
    public static bool ApplyZoomAgain;
}

/// <summary>
/// The receiver's version query, sent once per session.
/// </summary>
internal static class GnssVersionQuery
{
    public static bool Sent;
    public static int Ticks;
}

/// <summary>
/// A steering message in the status label; the timer clears it after a few runs.
/// </summary>
internal static class StatusMessage
{
    public static bool IsShown;
    public static int Ticks;
}

internal static class EngageState
{
    public static bool Requested;
}

/// <summary>
/// The autoguide command the timer repeats on a few runs.
/// </summary>
internal static class AutoGuideRequest
{
    public static bool Pending;
    public static int SendCount;
}

/// <summary>
/// Set while a curve is being sent to the steering controller.
/// </summary>
internal static class CurveSender
{
    public static bool IsSending;
}

/// <summary>
/// Raw values from the steering controller's buffer message, offset-binary around 32767.
/// </summary>
internal static class CanSteerInfo
{
    public static class Raw
    {
        public static ushort DistanceError;
        public static ushort AuxValue;
    }
}

/// <summary>
/// Alarm texts shown in the top status label.
/// </summary>
internal static class AlertState
{
    public static bool PlayBeep;
    public static bool BlinkError;
}

/// <summary>
/// The reference chosen for the headland being built.
/// </summary>
internal static class HeadState
{
    public static TypesPoint.TypeReferToGenerateCurve ReferType;
}

internal static class SimulatorState
{
    public static bool Restart;
}

/// <summary>
/// Steering engage flags the engage-state message sets.
/// </summary>
internal static class SteeringEngageFlags
{
    public static bool Disengaged;
    public static bool eq;
}

/// <summary>
/// The wait before the timer serves a module or steering-controller action (configure, version
/// read, sync): DelayStartToSyncGeneral seconds from the last action served, the last settings
/// dialog or the pilot's restart.
/// </summary>
internal static class JobActions
{
    private static int startTick = Environment.TickCount;

    private static bool Ready
    {
        get { return unchecked(Environment.TickCount - startTick) >= _BackInfoPilot.BackInfoPilot.DelayStartToSyncGeneral * 1000; }
    }

    public static bool CanConfigure { get { return Ready; } }
    public static bool CanReadVersion { get { return Ready; } }
    public static bool CanSync { get { return Ready; } }

    public static void ClearAll()
    {
        startTick = Environment.TickCount;
    }
}
