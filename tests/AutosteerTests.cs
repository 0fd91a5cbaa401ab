/*
 * Each test builds the main window through BehindGate, puts static flags and helpers into the
 * state the start would leave, and drives the window by reflection (Invoke, Field, Key) or by
 * running its timer handlers by hand. It then reads what went out on the in-process CAN peer. Most
 * state touched here is static and shared between tests, so each test puts settings back, clears
 * flags, closes ports and drains the bus at its end; a test that leaves something set can change
 * the next one's outcome. Where the controller must answer, a background thread plays it and the
 * test joins it with a 5-second limit.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using _GuruCom;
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
            // Frames left by an earlier test are dropped first, so each test's Received() sees
            // only its own traffic.
            CanPeer.Bus.Drain();
            _RenderingEngine.RenderingEngine.InitializeRenderingEngine();
            MainForm main = Ui.BuildMainWindow();
            // The name carries the process id, so separate runs get separate folders while tests
            // in one run share it; the trailing separator lets later paths be built by plain
            // concatenation.
            AppState.WorkDirectory = Path.Combine(Path.GetTempPath(), "autosteer" + System.Diagnostics.Process.GetCurrentProcess().Id) + Path.DirectorySeparatorChar;
            // This subfolder is the one the line file is read from below, so it must exist before
            // the window writes there.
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
            // The job's line store, as a new job makes it: the line is saved in its folder.
            _LinePatron.LinePatron.Setup.PathWorks = AppState.WorkDirectory;
            _LinePatron.LinePatron.CreateNewWork("ab");
            // Filled only by the controller thread and read by the test after Join, so the two
            // never touch it at once.
            var frames = new List<CanPeer.Frame>();
            var controller = new Thread(() =>
            {
                // The loop reads until it holds a non-zero multiple of 11 frames and the inbox is
                // empty, because the checks below take each record as 11 frames: one that is
                // skipped, then ten whose bytes after the first make up the 69-byte record.
                while (frames.Count == 0 || frames.Count % 11 != 0 || CanPeer.Bus.Inbox.Available > 0)
                    frames.AddRange(CanPeer.Bus.Received(100));
                // Once all records are in, the reply is the pattern-received message on page 30,
                // the same one PilotSendTpFromBuff ends its send on; without it that send ends as
                // an error after its wait.
                CanPeer.Bus.Send(0xFFF8, 0xE6, 30, 0, (byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PATTERNAB_RECEIVED_OK, 0, 0, 0, 0, 0);
            });
            // Background so a controller loop that never finishes cannot keep the test process
            // alive; the Join below bounds the wait to 5 s.
            controller.IsBackground = true;
            controller.Start();

            // A is pressed at the start of the pass, B after driving up the line.
            CurveData.PointCurrentAverage = new CPointF(0, 0);
            // Cleared so that the single notice asserted next is the one raised by the A press.
            Notifier.Pending.Clear();
            Invoke(main, "RunLineGuidance");
            // A reloaded pattern: the A press only tells the operator.
            Assert.Single(Notifier.Pending);
            Assert.True(AppState.IsSettingPattern);
            // B is 100 units north of A at the origin; the second run reads this position.
            _LinePatron.LinePatron.PointCurrentRelative = new CPointF(0, 100);
            Invoke(main, "RunLineGuidance");

            // The path is built from the same table entries the line store uses, so the bytes
            // compared below are the ones on disk.
            string file = AppState.WorkDirectory + StringTable.Get(1550428136u) + "ab" + StringTable.Get(1550427070u);
            byte[] data = File.ReadAllBytes(file);
            Assert.NotEmpty(data);
            // Joined only after the file is read; a false Join means the controller never saw a
            // whole number of records.
            Assert.True(controller.Join(5000));
            Assert.Equal(0xECFFu, frames[0].Pgn);
            var sent = new List<byte>();
            for (int r = 0; r < frames.Count / 11; r++)
                sent.AddRange(frames.Skip(r * 11 + 1).Take(10).SelectMany(f => f.Data.Skip(1)).Take(69));
            // Only as many sent bytes as the file holds are compared, so filler after the file's
            // end in the last 69-byte record does not count.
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
            Key(main, "KeySimpleGl26");
            // Single() fails if the key sent anything besides the cancel, which is why the bus was
            // drained after opening the port.
            CanPeer.Frame cancel = CanPeer.Bus.Received().Single();
            Assert.Equal(0xFFF8u, cancel.Pgn);
            // Byte 0 is page 30, byte 1 command 22, and each unused byte is 255.
            Assert.Equal(new byte[] { 30, 22, 255, 255, 255, 255, 255, 255 }, cancel.Data);

            // The controller's engage switch, on then off.
            GuruCom.TimerEventAgsFFF6P00 = true;
            CanPeer.Bus.Send(0xFFF6, 0xE6, 0, (byte)GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.BUTTON_STATE_SWITCH_IS_ON, 0, 0, 0, 0, 0, 0);
            // The frame takes effect only when UpdateEvent runs, which the test calls directly
            // instead of waiting for a timer, so the state can be asserted at once.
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

        // GPS, an open job and the controller's link: the main window's checks let the keys act.
        static GuruCom Driving(MainForm main)
        {
            // Together these flags pass the checks the keys make before acting; New1 marks the
            // pattern as new, unlike the first test's Reload1.
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
            _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
            AppState.IsJobOpen = true;
            GuruCom.Status.ThereIsCommPilot = true;
            ModeFlags.PilotEnabled = true;
            _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 = _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1;
            GuruCom can = Field<GuruCom>(main, "CanBus");
            can.OpenPort(1, 128, "test");
            // Drained after opening so the next Received().Single() sees only the frame the key
            // sends.
            CanPeer.Bus.Drain();
            return can;
        }

        static void Parked(GuruCom can)
        {
            // Every flag Driving set is cleared and the port closed, since these statics outlive
            // the test.
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = false;
            _GpsHelperComun.GpsHelperComun.Status.SignAvailable = false;
            AppState.IsJobOpen = false;
            GuruCom.Status.ThereIsCommPilot = false;
            ModeFlags.PilotEnabled = false;
            can.ClosePort(1);
            CanPeer.Bus.Drain();
        }

        // The autoguide command page: command, two bytes, then a 32-bit value.
        static byte[] Command(byte command, byte b2, byte b3, uint value)
        {
            // Example: Command(26, 255, 255, 20050) gives 30, 26, 255, 255 followed by 20050 as
            // four bytes in BitConverter's order, eight bytes in all, the length one frame's data
            // is compared at.
            return new byte[] { 30, command, b2, b3 }.Concat(System.BitConverter.GetBytes(value)).ToArray();
        }

        // A tap on one of the main window's GL keys.
        internal static void Key(MainForm main, string name)
        {
            // OnClick is non-public on the GL control, so it is found by reflection on that type
            // and invoked on the control read from the window's field.
            typeof(_OpenGLControl.OpenGLControl).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Field<object>(main, name), new object[] { System.EventArgs.Empty });
        }

        static string GlText(MainForm main, string name)
        {
            return Field<_OpenGLControl.OpenGLControl>(main, name).Text;
        }

        static void AdvanceKey(MainForm main)
        {
            // The advance-guide handler is called directly with a null sender, as the keys' tests
            // do not need its source.
            Invoke(main, "OnAdvanceGuideClick", null, System.EventArgs.Empty);
        }

        [Fact]
        public void AbLineSetWhileDrivingKeepsTheLineFromAToBAndTellsTheControllerEachPoint()
        {
            MainForm main = BehindGate();
            GuruCom can = Driving(main);
            _LinePatron.LinePatron.Setup.PathWorks = AppState.WorkDirectory;
            _LinePatron.LinePatron.CreateNewWork("ab");
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Lines;

            // A is at x 5 and B will be at (5, 100), so the line runs due north and both stored
            // ends must keep x at 5.
            CurveData.PointCurrentAverage = new CPointF(5, 0);
            AdvanceKey(main);
            Assert.True(_LinePatron.LinePatron.Status.IsProcessLine);
            // Command 0 starts a pattern and command 1 ends it; byte 3 is 0 for a line, 1 for a
            // curve and 48 for a heading, as the tests below show.
            Assert.Equal(Command(0, 255, 0, uint.MaxValue), CanPeer.Bus.Received().Single().Data);
            // Driving north: the navigation update moves the line's end.
            _LinePatron.LinePatron.PointCurrentRelative = new CPointF(5, 100);
            AdvanceKey(main);
            Assert.Equal(Command(1, 255, 0, uint.MaxValue), CanPeer.Bus.Received().Single().Data);
            Assert.False(AppState.IsSettingPattern);
            Assert.True(_LinePatron.LinePatron.Status.IsLineABLoad());
            CPointF a = _LinePatron.LinePatron.GetPointAFromOrg(), b = _LinePatron.LinePatron.GetPointBFromOrg();
            Assert.Equal(5f, a.X, 3);
            Assert.Equal(5f, b.X, 3);
            // The stored ends may reach beyond A and B along the line, so only which side of each
            // pressed point they lie on is checked.
            Assert.True(a.Y <= 0 && b.Y >= 100);

            // With the setting on, the light bar shows the controller's distance to the line
            // (page 1 of FFF6, offset-binary millimetres: 33017 is 0.25 m).
            bool pilotMode = _BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot, bar = _BackInfoPilot.BackInfoPilot.Menu.ShowBarLightErrorModulePilot;
            // The settings changed here are saved just above and put back at the end, so later
            // tests see their own values.
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot = _BackInfoPilot.BackInfoPilot.Menu.ShowBarLightErrorModulePilot = true;
            var pilotType = _BackInfoPilot.BackInfoPilot.Pilot.TypePilot1;
            _BackInfoPilot.BackInfoPilot.Pilot.TypePilot1 = _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer;
            Invoke(main, "ApplyConfiguration");
            Invoke(main, "ApplyWorkModes");
            GuruCom.TimerEventAgsFFF6P01 = true;
            // 0xF9, 0x80 read low byte first is 0x80F9 = 33017; less 32767 that is 250 mm, which
            // the assert below takes as 0.25 to three places.
            CanPeer.Bus.Send(0xFFF6, 0xE6, 1, 0, 0xF9, 0x80, 0, 0, 0, 0);
            can.UpdateEvent();
            // The main timer's handler is run twenty times by hand instead of waiting on the real
            // timer, so its periodic work has come round.
            for (int i = 0; i < 20; i++)
                Invoke(main, "OnMainTimerTick", null, System.EventArgs.Empty);
            // _distance is a private field of the centre guide, read by reflection through two
            // levels.
            Assert.Equal(0.25, Field<double>(Field<object>(main, "CentreGuideGl"), "_distance"), 3);
            _BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot = pilotMode;
            _BackInfoPilot.BackInfoPilot.Menu.ShowBarLightErrorModulePilot = bar;
            _BackInfoPilot.BackInfoPilot.Pilot.TypePilot1 = pilotType;
            Parked(can);
        }

        [Fact]
        public void CurveAndHeadingPatternsAreSetAndAnnouncedToTheController()
        {
            MainForm main = BehindGate();
            GuruCom can = Driving(main);
            _CurvesMat.CurvesMat.PathWorks = AppState.WorkDirectory;
            _CurvesMat.CurvesMat.ProcessLoadPatron.SetCancel();
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Curve;
            _BackInfoPilot.BackInfoPilot.FileToJob = "curve";

            AdvanceKey(main);
            Assert.Equal(Command(0, 255, 1, uint.MaxValue), CanPeer.Bus.Received().Single().Data);
            // The navigation update records the curve while driving.
            for (int i = 0; i < 5; i++)
                _CurvesMat.CurvesMat.ProcessLoadPatron.UpdatePoint(new CPointF(i * i, i * 20));
            AdvanceKey(main);
            Assert.Equal(Command(1, 255, 1, uint.MaxValue), CanPeer.Bus.Received().Single().Data);
            Assert.True(_CurvesMat.CurvesMat.Status.ThereIsCurve);
            // At least 16 bytes in the origin point file shows the curve was written to the work
            // folder.
            Assert.True(new FileInfo(AppState.WorkDirectory + "\\curve_Org.pnt").Length >= 16);

            // A heading takes one press and is sent in thousandths of a degree.
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Heading;
            _GpsHelperComun.GpsHelperComun.Heading.ValueMapDegreeAv = 87.5f;
            AdvanceKey(main);
            // 87.5 degrees × 1000 = 87500, the 32-bit value in the last four bytes.
            Assert.Equal(Command(0, 255, 48, 87500), CanPeer.Bus.Received().Single().Data);
            Assert.True(AppState.IsGuideActive);
            Parked(can);
        }

        [Fact]
        public void ShiftAndAdjustKeysMoveTheLineOnTheController()
        {
            MainForm main = BehindGate();
            GuruCom can = Driving(main);
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Heading;
            _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia = 0.25f;

            // The adjust goes with 100 added, in 0.005 steps: right +0.25, left -0.25.
            Key(main, "KeySimpleGl15");
            Key(main, "KeySimpleGl17");
            Key(main, "KeySimpleGl16");
            var sent = CanPeer.Bus.Received().Select(f => f.Data).ToList();
            // With AjusteLineaGuia 0.25: (100 + 0.25) / 0.005 = 20050 and (100 − 0.25) / 0.005 =
            // 19950; Gl15 sends the first, Gl17 the second, and Gl16 sends command 2 with the
            // empty value.
            Assert.Equal(new[] { Command(26, 255, 255, 20050), Command(26, 255, 255, 19950), Command(2, 255, 255, uint.MaxValue) }, sent);

            // The adjust's own keys step it by 0.05 and show it; it stops stepping down at 0.1.
            Key(main, "KeySimpleGl19");
            // 0.25 + 0.05 is compared as text with two decimals, so float rounding of the sum
            // cannot fail the check.
            Assert.Equal(0.30f.ToString("0.00"), GlText(main, "GlLabel6"));
            _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia = 0.1f;
            Key(main, "KeySimpleGl18");
            // At the 0.1 floor the down key leaves the value exactly where it was.
            Assert.Equal(0.1f, _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia);
            Parked(can);
        }

        [Fact]
        public void DriftKeyShowsTheDriftTheControllerSets()
        {
            MainForm main = BehindGate();
            byte message = (byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_SET_DRIFT_LINE;
            var controller = new Thread(() =>
            {
                // The controller answers only after it sees command 26 on page 30, the request the
                // button sends, so its reply cannot arrive before the window asks.
                while (!CanPeer.Bus.Received(100).Any(f => f.Data.Length == 8 && f.Data[0] == 30 && f.Data[1] == 26)) { }
                // North 31800 in the high half, east 32200 in the low half.
                CanPeer.Bus.Send(0xFFF8, 0xE6, 30, 0, message, 0, 0xC8, 0x7D, 0x38, 0x7C);
            });
            controller.IsBackground = true;
            controller.Start();
            Click(Field<Control>(main, "Button5"));
            Assert.True(controller.Join(5000));
            // Both labels are compared as strings formatted with the same table format, so the
            // test checks the shown text, not a float.
            Assert.Equal(1.0f.ToString(StringTable.ee(1550419423)), Field<Control>(main, "PublicLabel19").Text);
            Assert.Equal((-1.0f).ToString(StringTable.ee(1550419423)), Field<Control>(main, "PublicLabel20").Text);
            // Closing the ports leaves the link closed for the next test, as BehindGate does not
            // do so.
            Invoke(main, "SetPortsState", false, false, false);
            CanPeer.Bus.Drain();
        }

        [Fact]
        public void ControllerConfigurationOnARegainedLinkReopensThePortsAndTheTimer()
        {
            MainForm main = BehindGate();
            var gps = Field<_NmeaUbloxComSms.NmeaUbloxComSms>(main, "NmeaMessages");
            int delay = _BackInfoPilot.BackInfoPilot.DelayStartToSyncGeneral;
            using (var cable = new PtyCable())
            {
                // A serial port's name can be changed only while it is closed, so the ports are
                // shut before the GPS reader is pointed at the pseudo-terminal.
                Invoke(main, "SetPortsState", false, false, false);
                gps.serialPort1.PortName = cable.ProgramPort;
                Invoke(main, "SetPortsState", true, true, true);
                // With no start delay the single tick below is enough to act on the request; the
                // old delay is put back after the cable is gone.
                _BackInfoPilot.BackInfoPilot.DelayStartToSyncGeneral = 0;
                ModeFlags.PilotEnabled = true;
                // What the link watchdog asks when the controller answers again.
                GuideFlags.ConfigRequested = true;
                Invoke(main, "OnMainTimerTick", null, System.EventArgs.Empty);
                // The flag cleared shows the tick handled the request; the open port and the
                // running RefreshTimer are what it brings back.
                Assert.False(GuideFlags.ConfigRequested);
                Assert.True(gps.serialPort1.IsOpen);
                Assert.True(Field<System.Windows.Forms.Timer>(main, "RefreshTimer").Enabled);
                Invoke(main, "SetPortsState", false, false, false);
            }
            _BackInfoPilot.BackInfoPilot.DelayStartToSyncGeneral = delay;
            CanPeer.Bus.Drain();
        }

        // The controller's engage state, as it reports it on page 0 of FFF6; with ticks, through
        // the main timer's runs up to its key colour's (every 1.5 s).
        static void EngageState(MainForm main, GuruCom can, GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E state, int ticks = 0)
        {
            // ticks + 1 reports are sent and the timer runs after every one but the first, so
            // ticks 0 sends one report and runs no timer, and 15 gives fifteen runs.
            for (int i = 0; i <= ticks; i++)
            {
                GuruCom.TimerEventAgsFFF6P00 = true;
                CanPeer.Bus.Send(0xFFF6, 0xE6, 0, (byte)state, 0, 0, 0, 0, 0, 0);
                can.UpdateEvent();
                if (i > 0)
                    Invoke(main, "OnMainTimerTick", null, System.EventArgs.Empty);
            }
        }

        [Fact]
        public void EngageKeyEngagesWhenReadyAndDisengagesWhenEngagedAndItsColourFollows()
        {
            MainForm main = BehindGate();
            GuruCom can = Driving(main);
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Heading;
            EngageState(main, can, GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.READY_TO_ENG);
            Key(main, "KeySimpleGl32");
            EngageState(main, can, GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.BUTTON_STATE_SWITCH_IS_ON);
            Key(main, "KeySimpleGl32");
            var sent = CanPeer.Bus.Received().Select(f => f.Data).ToList();
            // The same key sends command 19 when the reported state is ready and command 20 when
            // engaged; only the report between the presses decides which.
            Assert.Equal(new[] { Command(19, 255, 255, uint.MaxValue), Command(20, 255, 255, uint.MaxValue) }, sent);

            // The key's colour: blue when ready, green when engaged.
            var key = Field<_OpenGLControl.OpenGLControl>(main, "KeySimpleGl32");
            Invoke(main, "ApplyConfiguration");
            EngageState(main, can, GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.READY_TO_ENG, 15);
            Assert.Equal((object)_RenderingEngine.SolidColor.Blue, Field<object>(key, "NormalImgColor0"));
            EngageState(main, can, GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.BUTTON_STATE_SWITCH_IS_ON, 15);
            Assert.Equal((object)_RenderingEngine.VertGradientColor.Green1, Field<object>(key, "NormalImgColor0"));
            Parked(can);
        }

        [Fact]
        public void SteeringMessagesAreShownQueuedAndListedInTheReport()
        {
            MainForm main = BehindGate();
            GuruCom can = Driving(main);
            // As the start leaves them: the message texts read from the program's files and
            // queueing on.
            Invoke(main, "ApplyConfiguration");
            // Queue emptied so the one item asserted below is this message; numbers off so the
            // status text is the bare enum name.
            MessageQueue.RefreshPending = true;
            MessageQueue.Items.Clear();
            _BackInfoPilot.BackInfoPilot.Pilot.EnableNumberInMsn = false;

            byte speed = (byte)GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E.AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_SPEED_TOO_FAST;
            CanPeer.Bus.Send(0xFFF8, 0xE6, 30, 0, (byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_MESSAGE, speed, 0, 0, 0, 0);
            can.UpdateEvent();
            Assert.Equal(GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E.AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_SPEED_TOO_FAST.ToString(), GlText(main, "statusLabel"));
            Assert.Equal(new[] { (int)speed }, MessageQueue.Items);

            string line = null;
            // The report dialog is caught when shown, its first line kept and the dialog closed,
            // so the Key call returns.
            WhenShown<_ReportInfoMax7.ReportInfoMax7>(r => { line = (string)r.ListReport.Items[0]; r.Close(); });
            Key(main, "NotificationButtonGl");
            string sep = StringTable.ee(1550419897);
            // The line must end with the code between two copies of one table string, then the
            // enum name's words after its common prefix, each after the separator.
            Assert.EndsWith(StringTable.ee(1550419905) + speed + StringTable.ee(1550419905) + sep + "ENGAGE" + sep + "ERROR" + sep + "DESCRIPTION" + sep + "SPEED" + sep + "TOO" + sep + "FAST", line);
            MessageQueue.Items.Clear();
            Parked(can);
        }

        [Fact]
        public void WorkerLoopSendsTheGpsToTheControllerAsNmea2000()
        {
            MainForm main = BehindGate();
            GuruCom can = Driving(main);
            ModeFlags.UseCanBus = true;
            var pilot = _BackInfoPilot.BackInfoPilot.Pilot.EnableCode1;
            _BackInfoPilot.BackInfoPilot.Pilot.EnableCode1 = _BackInfoPilot.BackInfoPilot.Pilot.EnableCode2 = _BackInfoPilot.BackInfoPilot.Pilot.EnableCode3 = true;
            var gps = Field<_NmeaUbloxComSms.NmeaUbloxComSms>(main, "NmeaMessages");
            gps.N2K_GPS_POSITION_FAST_T1.Latitude = -346000000;
            // BusyCount 0 and IsBusy false let the worker loop run; setting IsBusy true later is
            // what makes it return, which the Join checks.
            main.BusyCount = 0;
            main.IsBusy = false;

            int sleep = _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1;
            // A 20 ms sleep lets the loop go round several times in the 300 ms the test waits; the
            // old value is put back after.
            _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1 = 20;

            var worker = new Thread((ThreadStart)System.Delegate.CreateDelegate(typeof(ThreadStart), main, "RunWorkerLoop"));
            worker.Start();
            Thread.Sleep(300);
            main.IsBusy = true;
            Assert.True(worker.Join(5000));
            _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1 = sleep;
            var frames = CanPeer.Bus.Received();
            // The PGN is taken as bits 8 to 24 of the 29-bit identifier: (Id >> 8) & 0x1FFFF.
            uint[] pgns = frames.Select(f => (f.Id >> 8) & 0x1FFFF).Distinct().ToArray();
            Assert.Contains(0x1F801u, pgns);
            Assert.Contains(0x1F802u, pgns);
            Assert.Contains(0x1F805u, pgns);
            // The first four data bytes of the 0x1F801 frame must be the latitude as set, so
            // -346000000 arrives unscaled in BitConverter's order.
            Assert.Equal(System.BitConverter.GetBytes(-346000000), frames.First(f => ((f.Id >> 8) & 0x1FFFF) == 0x1F801).Data.Take(4));
            ModeFlags.UseCanBus = false;
            _BackInfoPilot.BackInfoPilot.Pilot.EnableCode1 = pilot;
            Parked(can);
        }

        [Fact]
        public void PilotKeyOpensTheDialogOfThePilotTypeAndTheConfigurationKeyOpensCliente()
        {
            MainForm main = BehindGate();
            // The three dialogs are put into the window's private fields by reflection so the keys
            // have an instance to show.
            typeof(MainForm).GetField("PilotCanSteerConfig", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, new _PilotConfCanSteer.PilotConfCanSteer());
            typeof(MainForm).GetField("CanSteerSmsConfig", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, new _ConfCanSteerSms.ConfCanSteerSms());
            typeof(MainForm).GetField("Client", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, new _Max10SectConfMain.Cliente());
            var pilot = _BackInfoPilot.BackInfoPilot.Pilot.TypePilot1;
            var shown = new List<string>();
            // The pointer off the dialogs: a key of ConfCanSteerSms scans the bus on mouse-move.
            Cursor.Position = new System.Drawing.Point(1000, 700);

            // The same key, Gl35, opens a different dialog by TypePilot1; the list's order proves
            // which one appeared on each press.
            _BackInfoPilot.BackInfoPilot.Pilot.TypePilot1 = _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer;
            WhenShown<_PilotConfCanSteer.PilotConfCanSteer>(f => { shown.Add("can"); f.Close(); });
            Key(main, "KeySimpleGl35");
            _BackInfoPilot.BackInfoPilot.Pilot.TypePilot1 = _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SteerSms;
            WhenShown<_ConfCanSteerSms.ConfCanSteerSms>(f => { shown.Add("sms"); f.Close(); });
            Key(main, "KeySimpleGl35");
            WhenShown<_Max10SectConfMain.Cliente>(f => { shown.Add("cliente"); f.Close(); });
            Key(main, "KeySimpleGl3");
            Assert.Equal(new[] { "can", "sms", "cliente" }, shown);
            // The pilot type is restored and the ports closed so later tests start from the saved
            // type and a closed link.
            _BackInfoPilot.BackInfoPilot.Pilot.TypePilot1 = pilot;
            Invoke(main, "SetPortsState", false, false, false);
            CanPeer.Bus.Drain();
        }
    }
}
