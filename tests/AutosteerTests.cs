using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using _GuruCom;
using _MensajesPro;
using TypesPoint;
using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The main window's guidance and autosteer jobs, tried behind the licence gate: the window is
    /// built, its gate refuses (no key), and the test then sets what the start sets after the gate.
    /// The steering controller is played on the CAN socket.
    /// </summary>
    public class AutosteerTests
    {
        // The main window with its controls, past a refusing gate; the work folder is a fresh one.
        static MainForm BehindGate()
        {
            CanPeer.Bus.Drain();
            _RenderingEngine.RenderingEngine.InitializeRenderingEngine();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if ((form is CMensajeOK || form is CMensajeOnOff) && form.Visible)
                    {
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            MainForm main = new MainForm();
            timer.Dispose();
            // The tests run the main timer's steps themselves.
            IdleMainTimer(main);
            AppState.WorkDirectory = Path.Combine(Path.GetTempPath(), "autosteer" + System.Diagnostics.Process.GetCurrentProcess().Id) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(AppState.WorkDirectory + StringTable.Get(1550428136u));
            return main;
        }

        [Fact]
        public void AbLineSetWithAReloadedPatternSendsTheLineFileToTheController()
        {
            MainForm main = BehindGate();
            ModeFlags.PilotEnabled = true;
            _BackInfoPilot.BackInfoPilot.FileToJob = "ab";
            _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 = _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1;
            _LinePatron.LinePatron.Status.IsProcessLine = false;
            var frames = new List<CanPeer.Frame>();
            var controller = new Thread(() =>
            {
                while (frames.Count == 0 || frames.Count % 11 != 0 || CanPeer.Bus.Inbox.Available > 0)
                    frames.AddRange(CanPeer.Bus.Received(100));
                CanPeer.Bus.Send(0xFFF8, 0xE6, 30, 0, (byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PATTERNAB_RECEIVED_OK, 0, 0, 0, 0, 0);
            });
            controller.IsBackground = true;
            controller.Start();

            CurveData.CurrentPoint = new CPointF(0, 0);
            Notifier.Pending.Clear();
            Invoke(main, "RunLineGuidance");
            // A reloaded pattern: the A press only tells the operator. The A press passes
            // PointA, which LinePatron.ProcessTypePoint does not handle, so the line in progress
            // is set here.
            Assert.Single(Notifier.Pending);
            Assert.True(AppState.IsSettingPattern);
            _LinePatron.LinePatron.Status.IsProcessLine = true;
            CurveData.CurrentPoint = new CPointF(0, 100);
            Invoke(main, "RunLineGuidance");

            string file = AppState.WorkDirectory + StringTable.Get(1550428136u) + "ab" + StringTable.Get(1550427070u);
            byte[] data = File.ReadAllBytes(file);
            Assert.NotEmpty(data);
            Assert.True(controller.Join(5000));
            Assert.Equal(0xECFFu, frames[0].Pgn);
            var sent = new List<byte>();
            for (int r = 0; r < frames.Count / 11; r++)
                sent.AddRange(frames.Skip(r * 11 + 1).Take(10).SelectMany(f => f.Data.Skip(1)).Take(69));
            Assert.Equal(data, sent.Take(data.Length));
            Assert.False(AppState.IsSettingPattern);
            CanPeer.Bus.Drain();
        }

        [Fact]
        public void CancelKeyTellsTheControllerAndItsEngageStateIsShown()
        {
            MainForm main = BehindGate();
            GuruCom can = Field<GuruCom>(main, "CanBus");
            can.OpenPort(1, 128, "test");
            CanPeer.Bus.Drain();
            ModeFlags.PilotEnabled = true;

            // The cancel key during a pattern load: command 22 on the autoguide command page.
            typeof(_OpenGLControl.OpenGLControl).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Field<object>(main, "KeySimpleGl26"), new object[] { System.EventArgs.Empty });
            CanPeer.Frame cancel = CanPeer.Bus.Received().Single();
            Assert.Equal(0xFFF8u, cancel.Pgn);
            Assert.Equal(new byte[] { 30, 22, 255, 255, 255, 255, 255, 255 }, cancel.Data);

            // The controller's engage switch, on then off.
            GuruCom.TimerEventAgsFFF6P00 = true;
            CanPeer.Bus.Send(0xFFF6, 0xE6, 0, (byte)GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.BUTTON_STATE_SWITCH_IS_ON, 0, 0, 0, 0, 0, 0);
            can.UpdateEvent();
            Assert.True(GuruCom.Status.Enganched);
            Assert.Equal(DisplayMode.Engage, SharedState.CurrentMode);
            GuruCom.TimerEventAgsFFF6P00 = true;
            CanPeer.Bus.Send(0xFFF6, 0xE6, 0, (byte)GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.BUTTON_STATE_SWITCH_IS_OFF, 0, 0, 0, 0, 0, 0);
            can.UpdateEvent();
            Assert.False(GuruCom.Status.Enganched);
            Assert.Equal(DisplayMode.Disengaged, SharedState.CurrentMode);
            can.ClosePort(1);
            CanPeer.Bus.Drain();
        }
    }
}
