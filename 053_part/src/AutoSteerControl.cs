/// <summary>
/// The reverse-driving sequences the main timer runs with the virtual antenna: one while a
/// headland is being processed, one for the heading inversion outside it.
/// </summary>
internal static class AutoSteerControl
{
    public static bool ReverseInProgress;
    public static bool ReverseSpeedActive;

    public static class HeadlandState
    {
        public enum HeadlandStep
        {
            Waiting,
            Reversing,
            ManualDelay,
            Reset,
            DisableMaster
        }

        public static HeadlandStep Step;
        public static bool Completed;
        public static int Counter;
        public static int CounterLimit;
        public static HeadlandStep ForcedStep;
    }

    public static class InvertHeadingState
    {
        public enum InvertHeadingStep
        {
            None,
            Reversing,
            Reset,
            DisableMaster
        }

        public static InvertHeadingStep Step;
        public static bool Completed;
        public static InvertHeadingStep ForcedStep;
    }

    /// <summary>
    /// A new guide reference, engaging or a new work mode starts both sequences again from their
    /// first step.
    /// </summary>
    public static void ResetGuide()
    {
        HeadlandState.Step = HeadlandState.HeadlandStep.Waiting;
        HeadlandState.Completed = false;
        HeadlandState.Counter = 0;
        InvertHeadingState.Step = InvertHeadingState.InvertHeadingStep.None;
        InvertHeadingState.Completed = false;
        ReverseInProgress = false;
    }

    /// <summary>
    /// A job was created or loaded: the frame loop recomputes the coverage it draws.
    /// </summary>
    public static void RedrawAll()
    {
        GuideFlags.Redraw = true;
    }
}
