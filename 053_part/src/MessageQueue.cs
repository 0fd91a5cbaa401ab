using System.Collections.Generic;

/// <summary>
/// Steering controller message codes kept for the report the notification key opens.
/// </summary>
internal static class MessageQueue
{
    public static readonly List<int> Items = new List<int>();
    public static bool RefreshPending;

    public static void Add(int code)
    {
        lock (Items)
        {
            Items.Add(code);
        }
    }
}
