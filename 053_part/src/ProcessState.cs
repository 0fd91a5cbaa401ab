/// <summary>
/// The guidance pattern's process stage, as the pattern keys and the steering controller's
/// messages set it.
/// </summary>
internal static class ProcessState
{
    public static ProcessMode Mode;
}

internal enum ProcessMode
{
    ProcessingPointB,
    GuideLeft,
    GuideRight
}

/// <summary>
/// The dose tolerance check and its alarm.
/// </summary>
internal static class DoseToleranceState
{
    public static bool ToleranceCheckEnabled;
    public static bool DoseOutOfRange;
}
