using System.Runtime.InteropServices;

public sealed partial class MainForm
{
    /// <summary>
    /// The system clock as GetSystemTime and SetSystemTime take it (Win32 SYSTEMTIME).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SystemTime
    {
        public ushort Year;
        public ushort Month;
        public ushort DayOfWeek;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public ushort Milliseconds;
    }

    /// <summary>
    /// The longest time, in milliseconds, a message may stay on screen without being confirmed
    /// (0: no limit).
    /// </summary>
    internal static class MessageTimeout
    {
        public static int MaxWithoutOkMs;
    }
}
