/// <summary>
/// State of the open job's guidance: the guide segment, the save request and the drift offsets
/// (east and north, in metres) applied to the guide lines.
/// </summary>
internal static class JobSession
{
    public static class Requests
    {
        public static bool SaveGuide;
    }

    public static class Guide
    {
        public static int CurrentSegment;
        public static bool ResendPending;
    }

    public static class Drift
    {
        public static float Easting;
        public static float Northing;
        public static bool SetByController;

        /// <summary>
        /// Closing the job drops its drift offsets.
        /// </summary>
        public static void Reset()
        {
            Easting = 0f;
            Northing = 0f;
            SetByController = false;
        }
    }

    /// <summary>
    /// Clear while the frame loop draws a frame; loading a job waits for the frame to end.
    /// </summary>
    public static readonly System.Threading.ManualResetEventSlim Instance = new System.Threading.ManualResetEventSlim(true);

    public static class SpeedPanel
    {
        /// <summary>
        /// A guidance set up anew: the next frame recomputes what it draws.
        /// </summary>
        public static void ComputedSpeedCurveGuidance()
        {
            GuideFlags.Redraw = true;
        }
    }
}
