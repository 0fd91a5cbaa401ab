using System;
using System.Collections.Generic;

/// <summary>
/// Messages for the operator. Any thread may queue one; the main timer shows them one at a time
/// in the main window's message box (MessagePump).
/// </summary>
internal static class Notifier
{
    internal static readonly Queue<string[]> Pending = new Queue<string[]>();

    public static void ShowMessage(string title, string text)
    {
        lock (Pending)
        {
            Pending.Enqueue(new string[] { title, text });
        }
    }
}

/// <summary>
/// Shows the next queued message once the box is free, and closes a message left unconfirmed
/// longer than MessageTimeout allows (0: no limit).
/// </summary>
internal static class MessagePump
{
    static bool Showing;
    static int ShownTick;

    public static void Process(_MessageBoxGl.MessageBoxGl box)
    {
        if (box.Visible)
        {
            // A box opened elsewhere is timed from the first time it is seen here.
            if (!Showing)
            {
                Showing = true;
                ShownTick = Environment.TickCount;
            }
            if (MainForm.MessageTimeout.MaxWithoutOkMs > 0 && Environment.TickCount - ShownTick > MainForm.MessageTimeout.MaxWithoutOkMs)
            {
                box.Visible = false;
                Showing = false;
            }
            return;
        }
        Showing = false;
        string[] message;
        lock (Notifier.Pending)
        {
            if (Notifier.Pending.Count == 0)
            {
                return;
            }
            message = Notifier.Pending.Dequeue();
        }
        box.MessageShow(message[0], _BackInfoPilot.BackInfoPilot.ControlPanelInfo.ProjectName, _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), message[1]);
        Showing = true;
        ShownTick = Environment.TickCount;
    }
}
