using System;
using System.Reflection;
using System.Windows.Forms;
using _MensajesPro;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// Drives the program's forms in a test as a user would: waits for a form to show, then taps
    /// its keys. Controls the designers keep private are reached by name.
    /// </summary>
    static class Ui
    {
        /// <summary>Runs act once on the first visible T that is ready, polled on the UI thread.</summary>
        public static Timer When<T>(Func<T, bool> ready, Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible && ready((T)form))
                    {
                        timer.Stop();
                        timer.Dispose();
                        act((T)form);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static Timer WhenShown<T>(Action<T> act) where T : Form
        {
            return When<T>(f => true, act);
        }

        /// <summary>Presses the keys named Key&lt;key&gt; of a key pad, in order.</summary>
        public static void Tap(Form form, params string[] keys)
        {
            foreach (string key in keys)
                ((Button)form.Controls.Find("Key" + key, true)[0]).PerformClick();
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>A tap on a control: raises its Click as the mouse would.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The main window's timer starts before the licence gate and keeps running after the gate
        /// closes the window (it is not in the window's components): in a test process it would
        /// fire into later tests, so it is swapped for an idle one. The steering link's watchdog
        /// starts quiet, as at power-on: a link or request left by an earlier test would open the
        /// configuration dialog on the test's first tick, and a module request the module's
        /// dialogs.
        /// </summary>
        public static void IdleMainTimer(MainForm main)
        {
            Field<Timer>(main, "RefreshTimer").Dispose();
            typeof(MainForm).GetField("RefreshTimer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new Timer());
            _GuruCom.GuruCom.Status.ThereIsCommPilot = _GuruCom.GuruCom.Status.ThereIsCommPilotAux = false;
            GuideFlags.PilotConnected = GuideFlags.ConfigRequested = false;
            SectionFlags.SyncRequested = SectionFlags.VersionRequested = false;
        }

        /// <summary>
        /// The main window as this machine builds it: its licence gate refuses (the messages are
        /// answered) and its timer is idle, so a test runs the timer's steps itself.
        /// </summary>
        public static MainForm BuildMainWindow()
        {
            MainForm main;
            using (Answer(false))
                main = new MainForm();
            IdleMainTimer(main);
            return main;
        }

        public delegate void SectionSyncEdit(ref _BackInfoSectSyncro.BackInfoSectSyncro sync);

        /// <summary>
        /// Changes the section module's settings the main window holds, as the dealer menu would
        /// (the store is a struct: a copy is edited and put back).
        /// </summary>
        public static void EditSectionSync(MainForm main, SectionSyncEdit edit)
        {
            var sync = Field<_BackInfoSectSyncro.BackInfoSectSyncro>(main, "sectionSync");
            edit(ref sync);
            typeof(MainForm).GetField("sectionSync", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, sync);
        }

        /// <summary>
        /// What the constructor does behind the gate when no licence file unlocks a function (none
        /// does here): the modules' modes and the work modes they need are off, whatever earlier
        /// tests stored. The work modes are applied then.
        /// </summary>
        public static void WithoutUnlocks(MainForm main)
        {
            EditSectionSync(main, (ref _BackInfoSectSyncro.BackInfoSectSyncro sync) =>
            {
                sync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.NoUse;
                sync.CorteGeneralModeWork1 = _SectClassAux.CorteGeneralModeWork.NoUse;
                sync.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.NoUse;
                sync.CaudalimetroModeWork1 = _SectClassAux.CaudalimetroModeWork.NoUse;
            });
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveCorteSections = false;
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveControlFlow = false;
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot = false;
            Invoke(main, "ApplyWorkModes");
        }

        /// <summary>
        /// Answers the program's message boxes while it runs: OK boxes close, yes/no boxes get the
        /// answer given.
        /// </summary>
        public static Timer Answer(bool yes)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is CMensajeOK && form.Visible) { form.Close(); return; }
                    if (form is CMensajeOnOff && form.Visible) { ((CMensajeOnOff)form).Resu = yes; form.Close(); return; }
                }
            };
            timer.Start();
            return timer;
        }

        public static void Press(Control control)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }
    }
}
