using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using _MensajesPro;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The program's start on a machine without a licence key, run in the test's process: the
    /// settings load, the renderer starts, the main window is built and its licence gate refuses;
    /// the program then ends. The gate's messages are answered as an operator would.
    /// </summary>
    public class MainWindowStartTests
    {
        // Runs the program's Main, answering every message box of the start: OK boxes are closed,
        // and the yes/no question (load a licence file by hand?) gets the next answer from the
        // list, then No. Gives back the answers in order.
        static List<string> RunProgram(params bool[] answers)
        {
            List<string> seen = new List<string>();
            int next = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Visible)
                        continue;
                    if (form is CMensajeOK)
                    {
                        seen.Add("ok");
                        form.Close();
                        return;
                    }
                    if (form is CMensajeOnOff)
                    {
                        bool yes = next < answers.Length && answers[next];
                        next++;
                        seen.Add(yes ? "yes" : "no");
                        ((CMensajeOnOff)form).Resu = yes;
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                typeof(NativeFontLoader).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            }
            finally
            {
                timer.Dispose();
            }
            return seen;
        }

        static object UpdateThread()
        {
            return typeof(MainForm).GetField("UpdateThread", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void StartWithoutKeyShowsTheLicenceMessagesAndEnds()
        {
            AppState.AppDirectory = null;
            List<string> seen = RunProgram();

            // The key is asked for, the operator declines to load a file, and Main returns. (On a
            // first start the settings stores report their empty keys before that.)
            Assert.EndsWith("ok,no", string.Join(",", seen));
            Assert.DoesNotContain("yes", seen);
            // The settings were read and stamped with the program's version before the gate.
            Assert.Equal(50590U, _BackInfoPilot.BackInfoPilot.VersionAppMain);
            Assert.EndsWith("net48", AppState.AppDirectory);
            // Nothing behind the gate ran: no worker threads, the start never finished.
            Assert.Null(UpdateThread());
            Assert.True(AppState.IsStarting);
            foreach (Form form in Application.OpenForms)
                Assert.IsNotType<MainForm>(form);
        }

        [Fact]
        public void LoadingALicenceByHandWithoutAKeyAsksForTheKeyAgain()
        {
            List<string> seen = RunProgram(true);

            // Yes with no key plugged in: the key is asked for again, then No ends the program.
            Assert.EndsWith("ok,yes,ok,no", string.Join(",", seen));
            Assert.Null(UpdateThread());
        }
    }
}
