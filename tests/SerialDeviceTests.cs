/*
 * Tests the program's serial-device classes over a pseudo-terminal pair. PtyCable starts socat
 * with two linked ptys in a fresh temp directory. The class under test opens one end, and the test
 * plays the device on the other, writing frames and reading what the program sends. Nmea builds
 * well-formed sentences, and hand-written ones ending in *00 serve as frames with a wrong
 * checksum. While they wait, both waits pump the Windows Forms message loop, so timers and
 * handlers on the test thread keep running. The devices keep their received state in members
 * reached through the type names, so each test resets those flags or reads a baseline count before
 * it writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using _GnssUtils;
using _MasterFlowRs232Com;
using _NovatelConf;
using _NovatelSendCommand;
using _PanelSectCorteGl;
using _SectClassAux;
using _BarSectGl;
using _NmeaUbloxComSms;
using _SimuGPSsms;
using _SwicherRs232Com;
using _ToolMonitorRunApp;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// A pty pair (socat) standing in for a serial cable: the program opens ProgramPort, the test
    /// plays the device on the other end.
    /// </summary>
    public sealed class PtyCable : IDisposable
    {
        /// <summary>
        /// Kept so that Dispose can stop the relay before the links are removed.
        /// </summary>
        readonly Process socat;
        /// <summary>The device side of the cable.</summary>
        public readonly FileStream Device;
        /// <summary>
        /// Path of the link the program opens; its directory also holds the device link, and
        /// Dispose deletes the whole directory.
        /// </summary>
        public readonly string ProgramPort;

        public PtyCable()
        {
            // A new directory for each cable keeps the link names of separate cables apart.
            string dir = Path.Combine(Path.GetTempPath(), "pty" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ProgramPort = Path.Combine(dir, "program");
            string devicePort = Path.Combine(dir, "device");
            // Both ends are raw with echo off, so bytes pass through unchanged and nothing written
            // comes back to its writer; link= makes socat create the symlinks at these paths.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + ProgramPort + " pty,raw,echo=0,link=" + devicePort) { UseShellExecute = false });
            // Polls up to 100 times at 20 ms, about 2 s, for both links; if they never appear, the
            // loop simply ends and the open below fails.
            for (int i = 0; i < 100 && !(File.Exists(ProgramPort) && File.Exists(devicePort)); i++)
                Thread.Sleep(20);
            // A buffer size of 1 turns off FileStream's own buffering, so reads return what the
            // pty holds and writes are not held back.
            Device = new FileStream(devicePort, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        public void Write(string text)
        {
            // Characters outside ASCII become '?'; the test frames are plain ASCII.
            byte[] b = Encoding.ASCII.GetBytes(text);
            Device.Write(b, 0, b.Length);
            Device.Flush();
        }

        /// <summary>What the program wrote, waiting until it holds the expected text or time runs out.</summary>
        public string ReadUntil(string expected, int timeoutMs = 3000)
        {
            var text = new StringBuilder();
            var buffer = new byte[256];
            var watch = Stopwatch.StartNew();
            // Returns whatever arrived, even when the expected text never came, so callers assert
            // on the returned text and a failure shows what was actually sent.
            while (!text.ToString().Contains(expected) && watch.ElapsedMilliseconds < timeoutMs)
            {
                // Each pass starts one read of up to 256 bytes and pumps messages while it is
                // pending, so program code on this thread, such as form timers, can write
                // meanwhile.
                var read = Device.ReadAsync(buffer, 0, buffer.Length);
                while (!read.IsCompleted && watch.ElapsedMilliseconds < timeoutMs)
                    Application.DoEvents();
                // Only a completed read adds its bytes; read.Result is the byte count.
                if (read.IsCompleted)
                    text.Append(Encoding.ASCII.GetString(buffer, 0, read.Result));
            }
            return text.ToString();
        }

        /// <summary>
        /// Polls done every 10 ms while pumping messages and returns silently on timeout, so each
        /// caller asserts afterwards.
        /// </summary>
        public static void Wait(Func<bool> done, int timeoutMs = 3000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // A killed socat leaves its links behind, and the pty they name goes to a later cable:
        // a port name kept in the settings would open that cable. The links go with the cable.
        public void Dispose()
        {
            // Kills the relay only while it is still running; WaitForExit then makes sure it has
            // ended before its links are removed.
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit();
            string dir = Path.GetDirectoryName(ProgramPort);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }
    }

    public class SerialDeviceTests
    {
        internal static string Nmea(string body)
        {
            // Checksum is the XOR of every character between $ and *, written as two upper-case
            // hex digits; for example, body "A" gives "$A*41\r\n".
            byte sum = 0;
            foreach (char c in body)
                sum ^= (byte)c;
            return "$" + body + "*" + sum.ToString("X2") + "\r\n";
        }

        [Fact]
        public void GpsSentencesOnThePortAreParsedAndBadChecksumsCounted()
        {
            using (var cable = new PtyCable())
            using (var gps = new NmeaUbloxComSms())
            {
                // The program opens its end before anything is written, so no frame is lost.
                gps.serialPort1.PortName = cable.ProgramPort;
                gps.serialPort1.Open();
                // Cleared so the asserts below only see frames from this test.
                NmeaUbloxComSms.Rs232.FrameGGANew = NmeaUbloxComSms.Rs232.FrameRMCNew = false;
                // The count is shared and keeps growing across tests, so the check is against this
                // baseline.
                int errors = NmeaUbloxComSms.Rs232.CountErroresChecksum;
                cable.Write(Nmea("GPGGA,123519.00,4807.0380,N,01131.0000,E,2,08,0.9,545.4,M,46.9,M,,"));
                cable.Write(Nmea("GPRMC,123519.00,A,4807.0380,N,01131.0000,E,10.0,84.4,230323,003.1,W"));
                // The test relies on *00 being a wrong checksum for this body; since this frame is
                // written last, once it has been counted the two good frames have been read too.
                cable.Write("$GPRMC,123520.00,A,4807.0380,N,01131.0000,E,10.0,84.4,230323,003.1,W*00\r\n");
                PtyCable.Wait(() => NmeaUbloxComSms.Rs232.CountErroresChecksum > errors);
                Assert.True(NmeaUbloxComSms.Rs232.FrameGGANew);
                Assert.True(NmeaUbloxComSms.Rs232.FrameRMCNew);
                Assert.Equal(errors + 1, NmeaUbloxComSms.Rs232.CountErroresChecksum);

                // Parses the stored frames into the GGA, RMC and time fields that the asserts
                // read.
                NmeaUbloxComSms.ProcessMsnGGA();
                NmeaUbloxComSms.ProcessMsnRMC();
                NmeaUbloxComSms.TimeByItem.UpdateInfo();
                // Latitude 4807.0380 is degrees and minutes: 48 + 7.038 / 60 = 48.1173; longitude
                // 01131.0000 gives 11 + 31 / 60 = 11.516667.
                Assert.Equal(48.1173, NmeaUbloxComSms.RMC.Lat, 4);
                Assert.Equal(11.516667, NmeaUbloxComSms.RMC.Long, 5);
                // Speed 10.0 knots times 1.852 is 18.52.
                Assert.Equal(18.52f, NmeaUbloxComSms.RMC.Speed, 3);
                Assert.Equal(84.4f, NmeaUbloxComSms.RMC.Cog, 3);
                // Quality field 2 maps to DifferentialGPS, and the satellite field 08 gives 8.
                Assert.Equal(NmeaUbloxComSms.Quality.DifferentialGPS, NmeaUbloxComSms.GGA.Quality1);
                Assert.True(NmeaUbloxComSms.Status.SignAvailable);
                Assert.Equal(8, NmeaUbloxComSms.GGA.NumSV);
                // Time 123519 as seconds of the day: 12·3600 + 35·60 + 19 = 45319.
                Assert.Equal(45319f, NmeaUbloxComSms.GGA.TimeSeg, 2);
                // Date field 230323 is day, month and year: 2023-03-23.
                Assert.Equal(new[] { 2023, 3, 23, 12, 35, 19 }, new[] { NmeaUbloxComSms.TimeByItem.Anio, NmeaUbloxComSms.TimeByItem.Month, NmeaUbloxComSms.TimeByItem.Day, NmeaUbloxComSms.TimeByItem.Hora, NmeaUbloxComSms.TimeByItem.Min, NmeaUbloxComSms.TimeByItem.Second });
                Assert.Equal(NmeaUbloxComSms.StatusData.DataValid, NmeaUbloxComSms.RMC.Status1);
                // A receiver that reports its data void (status V) gives a warning.
                NmeaUbloxComSms.Rs232.FrameRMCString = "$GPRMC,123521.00,V,4807.0380,N,01131.0000,E,10.0,84.4,230323,003.1,W*00";
                // The frame goes straight into the stored string, without passing through the
                // port.
                NmeaUbloxComSms.ProcessMsnRMC();
                Assert.Equal(NmeaUbloxComSms.StatusData.NavigationsReceverWarning, NmeaUbloxComSms.RMC.Status1);

                // The command comes out on the device side followed by CRLF.
                gps.SendCommandAsciiAbbre("GXVER");
                Assert.Contains("GXVER\r\n", cable.ReadUntil("GXVER\r\n"));
                // Closed before the cable is disposed, so the port is not held open on a removed
                // pty.
                gps.serialPort1.Close();
            }
        }

        [Fact]
        public void SimulatorDrivesPositionsTheParserAccepts()
        {
            // Reset restarts the walk; the distance check at the end measures from this reference.
            SimuGPSsms.LoadRef(new GnssUtils.LLApointD(-34.6, -58.4, 0));
            SimuGPSsms.ResetPosition();
            double lastLat = double.NaN;
            for (int i = 0; i < 40; i++)
            {
                // The parser must give back 36 as the speed; 36 km/h is the 10 m/s of the distance
                // check below.
                string rmc = SimuGPSsms.GetRMCfromSimulator(36, 0);
                // Checks the checksum written in the sentence against one computed from it; the
                // first character of the generated text is dropped before its hex digits are
                // parsed.
                Assert.Equal(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(rmc), Convert.ToByte(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(rmc).Substring(1), 16));
                NmeaUbloxComSms.Rs232.FrameRMCString = rmc;
                // Zeroed so the assert proves the speed came from this sentence.
                NmeaUbloxComSms.RMC.Speed = 0;
                NmeaUbloxComSms.ProcessMsnRMC();
                Assert.Equal(36f, NmeaUbloxComSms.RMC.Speed, 1);
                Assert.Equal(NmeaUbloxComSms.StatusData.DataValid, NmeaUbloxComSms.RMC.Status1);
                lastLat = NmeaUbloxComSms.RMC.Lat;
            }
            // 40 steps of 0.05 s at 10 m/s: 20 m from the reference.
            var ned = GnssUtils.LLAtoNED_LLAref(new GnssUtils.LLApointD(NmeaUbloxComSms.RMC.Lat, NmeaUbloxComSms.RMC.Long, 0), new GnssUtils.LLApointD(-34.6, -58.4, 0));
            // Precision 0 compares whole metres: 40 · 0.05 s · 10 m/s = 20 m.
            Assert.Equal(20, Math.Sqrt(ned.x * ned.x + ned.y * ned.y), 0);
        }

        [Fact]
        public void FlowMasterFramesBecomeStatusAndItsUpdatesGoOut()
        {
            using (var cable = new PtyCable())
            using (var master = new MasterFlowRs232Com())
            {
                master.serialPort1.PortName = cable.ProgramPort;
                master.serialPort1.Open();
                // Starts with Master off so that the first frame with it on counts as a change.
                MasterFlowRs232Com.Status.Master = false;
                int changes = 0;
                // Six updates with no frame received mark the link as failed; frames arriving
                // later clear it.
                master.ChangeMaster += (s, e) => changes++;
                for (int i = 0; i < 6; i++)
                    master.UpdateFailComm();
                Assert.True(MasterFlowRs232Com.Status.FailComm);

                cable.Write(Nmea("PSCG,01,27,01,"));
                // 03E8 is hex for a tank level of 1000.
                cable.Write(Nmea("PSCG,02,27,12.5,80.0,03E8,"));
                // Waits on the second frame, which is written last; the first is then already
                // flagged.
                PtyCable.Wait(() => MasterFlowRs232Com.Rs232.Frame_27_02_New);
                Assert.True(MasterFlowRs232Com.Rs232.Frame_27_01_New);
                Assert.False(MasterFlowRs232Com.Status.FailComm);
                master.ProcessMsn27_01();
                master.ProcessMsn27_02();
                // Processing the same frame a second time raises nothing, so ChangeMaster fires
                // only when the state changes.
                master.ProcessMsn27_01();
                Assert.Equal(1, changes);
                Assert.True(MasterFlowRs232Com.Status.Master);
                Assert.Equal(12.5f, MasterFlowRs232Com.Status.LxM);
                Assert.Equal(80f, MasterFlowRs232Com.Status.LxHa);
                Assert.Equal(1000, MasterFlowRs232Com.Status.LevelTank);

                master.AnchoLabor = 9.5f;
                master.Resolution = 600;
                // 500 goes out as hex 01F4; the speed is cut to one decimal (12.3), the width to
                // two (9.50), and the resolution is written as is.
                master.UpdateLevelTank(500);
                master.UpdateSpeed(12.34f);
                string expected = Nmea("PSCG,01,01F4,") + Nmea("PSCG,02,12.3,9.50,600,");
                // Exact equality requires that these two frames, in this order, are all the
                // program wrote.
                Assert.Equal(expected, cable.ReadUntil(expected));
                master.serialPort1.Close();
            }
        }

        [Fact]
        public void SwitchBoxFramesBecomeStatusAndEvents()
        {
            using (var cable = new PtyCable())
            using (var box = new SwicherRs232Com())
            {
                box.serialPort1.PortName = cable.ProgramPort;
                box.serialPort1.Open();
                // Each event appends its letter, so the string records both which events were
                // raised and their order.
                string raised = "";
                box.ChangeMaster += (s, e) => raised += "M";
                box.ChangeModeSection += (s, e) => raised += "A";
                box.ChangePressure += (s, e) => raised += "P";
                box.ChangeSection += (s, e) => raised += "S";
                SwicherRs232Com.Rs232.Frame_28_01_New = false;
                // One frame sets master, mode and pressure keys at once, and 0005 gives 5
                // sections; the events arrive in the order M, A, P, S.
                cable.Write(Nmea("PSCG,01,28,0B,0005,"));
                PtyCable.Wait(() => SwicherRs232Com.Rs232.Frame_28_01_New);
                box.ProcessMsn28_01();
                Assert.Equal("MAPS", raised);
                Assert.True(SwicherRs232Com.Status.Master && SwicherRs232Com.Status.ModeSect && SwicherRs232Com.Status.Minus);
                Assert.False(SwicherRs232Com.Status.Plus);
                Assert.Equal(5, SwicherRs232Com.Status.Sections);

                // Only the sections changed; a frame with a wrong checksum is dropped.
                SwicherRs232Com.Rs232.Frame_28_01_New = false;
                // The bad frame carries all zeros; if it were taken, master and mode would change
                // and M or A would appear. The good frame that follows changes only the sections,
                // from 5 to 1.
                cable.Write("$PSCG,01,28,00,0000,*00\r\n" + Nmea("PSCG,01,28,0B,0001,"));
                PtyCable.Wait(() => SwicherRs232Com.Rs232.Frame_28_01_New);
                box.ProcessMsn28_01();
                Assert.Equal("MAPSS", raised);
                Assert.Equal(1, SwicherRs232Com.Status.Sections);
                box.serialPort1.Close();
            }
        }

        [Fact]
        public void NovatelConsoleSendsTypedCommandsAndPresetsAndShowsReplies()
        {
            // Param.txt next to the assembly holds one line, "unlog"; both presets below send that
            // line before their own commands.
            string list = Path.Combine(Path.GetDirectoryName(typeof(NovatelConf).Assembly.Location), "Param.txt");
            File.WriteAllText(list, "unlog\r\n");
            using (var cable = new PtyCable())
            using (var console = new NovatelConf(0, cable.ProgramPort, 19200))
            {
                console.Show();
                // Searches child controls at every depth and takes the first match; no match
                // throws.
                Control Find(Form f, string name) => f.Controls.Find(name, true)[0];
                // "Agregar" opens the text pad: type the command there, then send it.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // Started before the click, so it handles the pad whenever the pad becomes
                // visible; it disposes itself first, so it types only once.
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f is _CargarText.CargarText && f.Visible)
                        {
                            timer.Dispose();
                            // Each character, the space included, is a key button named "Key" plus
                            // that character.
                            foreach (char c in "LOG VERSION")
                                ((Button)Find(f, "Key" + c)).PerformClick();
                            ((Button)Find(f, "KeyOK")).PerformClick();
                            return;
                        }
                };
                timer.Start();
                ((Button)Find(console, "addItemButton")).PerformClick();
                var combo = (ComboBox)Find(console, "portCombo");
                // The added command is the last item of the combo; selecting it and pressing the
                // select key sends it with CRLF.
                combo.SelectedIndex = combo.Items.Count - 1;
                ((Button)Find(console, "selectPortButton")).PerformClick();
                Assert.Equal("LOG VERSION\r\n", cable.ReadUntil("\r\n"));

                var log = (ListBox)Find(console, "logList");
                cable.Write("<OK\r\n");
                // The reply is shown split at the line feed, keeping the carriage return.
                PtyCable.Wait(() => log.Items.Contains("<OK\r"));
                Assert.Contains("<OK\r", log.Items.Cast<object>());

                ((Button)Find(console, "commandButton")).PerformClick();
                // The preset sends the file's line and then its two log commands.
                Assert.Equal("unlog\r\nlog gprmc ontime 1\r\nlog gpzda ontime 1\r\n", cable.ReadUntil("gpzda ontime 1\r\n"));
                ((Button)Find(console, "resetButton")).PerformClick();
                Assert.Equal("unlog\r\nlog gpgga ontime 1\r\nlog gpgsa ontime 1\r\n", cable.ReadUntil("gpgsa ontime 1\r\n"));
            }
            File.Delete(list);
        }

        [Fact]
        public void NovatelSendCommandResendsUntilOk()
        {
            using (var cable = new PtyCable())
            {
                // Show starts the sequence: a three-line prefix, then the command repeated until
                // "<OK" is answered.
                var sender = new NovatelSendCommand(0, cable.ProgramPort, 19200, "log gpgga ontime 1");
                sender.Show();
                Assert.Equal("unlog\r\ninterfacemode novatel none\r\nunlog com1\r\n", cable.ReadUntil("unlog com1\r\n"));
                // Receiving two copies shows that the command is sent again while it stays
                // unanswered.
                string sent = cable.ReadUntil("ontime 1\r\nlog gpgga ontime 1\r\n");
                Assert.Equal("log gpgga ontime 1\r\nlog gpgga ontime 1\r\n", sent);
                cable.Write("<OK\r\n");
                // After "<OK" the prefix is sent again; EndsWith allows for further copies of the
                // command before it.
                Assert.EndsWith("unlog\r\ninterfacemode novatel none\r\nunlog com1\r\n", cable.ReadUntil("unlog com1\r\n"));
                PtyCable.Wait(() => sender.IsDisposed);
                Assert.True(sender.IsDisposed);
                // Once the form has closed, nothing at all arrives for 1.2 s, so the result is
                // empty.
                Assert.Equal("", cable.ReadUntil("log", 1200));
            }
        }

        /// <summary>Runs act under a culture whose decimal separator is a comma.</summary>
        static void InSpanish(Action act)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // es-ES writes decimals with a comma; the finally block restores the previous culture
            // even when act throws.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            try { act(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void SectionModuleGetsTheSectionStatesInItsFrames()
        {
            using (var cable = new PtyCable())
            {
                var panel = new PanelSectCorteGl();
                // True when the port opened.
                Assert.True(panel.PortConfAndOpen(cable.ProgramPort, 19200));
                panel.UEnableModulo = true;

                // Map mode: the computed valves, play (bit 15) and the keys (play, up). A culture
                // with a decimal comma still writes a point.
                InSpanish(() => panel.SendMsnToSyncroAuto(true, true, false, 12.5f, 80f, new[] { true, false, true }));
                Assert.True(panel.ListSections[0].UPlay && panel.ListSections[2].UStateSimpleAuto);
                string auto = Nmea("PSCG,02,03,12.5,80.0,8005,");
                Assert.Equal(auto, cable.ReadUntil(auto));

                // Manual: the switches the module reported, bit b for section b.
                panel.UModeWork = SectionsModeWork.MANUAL;
                // 0x0002 is bit 1, so only section 1 is on, and the manual frame carries 0002.
                panel.UpdateSetSectionsManual(0x0002);
                panel.SendMsnToSyncroManual(false, false, true, 0f, 0f);
                string manual = Nmea("PSCG,02,04,0.0,0.0,0002,");
                Assert.Equal(manual, cable.ReadUntil(manual));

                // Button mode: one field a bar, 0 off, 1 on left, 2 on right.
                panel.UModeWork = SectionsModeWork.MANUALBUTTON;
                panel.ListSections[0].UStateFull = SectionState.OnLeft;
                panel.ListSections[2].UStateFull = SectionState.OnRight;
                panel.SendMsnTest(false, false, false, false, 0, 0, 0x10);
                // Bars 0, 1 and 2 give 1, 0 and 2; the 0x10 argument appears as the field "10".
                string buttons = Nmea("PSCG,37,10,00,1,0,2,,");
                Assert.Equal(buttons, cable.ReadUntil(buttons));

                panel.SendMsnSetLevelTank(1000);
                // 1000 goes out as hex 03E8.
                string level = Nmea("PSCG,01,03E8,");
                Assert.Equal(level, cable.ReadUntil(level));
                // Disposed inside the cable's scope, so the port is let go before the ptys are
                // removed.
                panel.Dispose();
            }
        }

        [Fact]
        public void SectionModuleFramesRaisePlayStopAndModeEvents()
        {
            using (var cable = new PtyCable())
            {
                var panel = new PanelSectCorteGl();
                panel.PortConfAndOpen(cable.ProgramPort, 19200);
                panel.UEnableModulo = true;
                string raised = "";
                panel.PlayTrigger += (s, e) => raised += "P";
                panel.StopTrigger += (s, e) => raised += "S";
                panel.ChangeModeRegulator += (s, e) => raised += "R";
                panel.ChangeModeSections += (s, e) => raised += "M";
                // Clears the flag, writes the frame, waits until it is received, processes it and
                // returns whether the link is failed.
                Func<string, bool> receive = frame =>
                {
                    panel.StatusRs232.NewMsn = false;
                    cable.Write(frame);
                    PtyCable.Wait(() => panel.StatusRs232.NewMsn);
                    panel.ProccesMsnReceived();
                    return panel.StatusRs232.Fail;
                };

                // Under a comma culture, 12.5 and 80.0 are still read with a point, as the values
                // below show.
                InSpanish(() => Assert.False(receive(Nmea("PSCG,00,02,07,12.5,80.0,03E8,"))));
                Assert.Equal("PRM", raised);
                Assert.Equal(12.5f, panel.InfoModule.LxM);
                Assert.Equal(80f, panel.InfoModule.LxHa);
                Assert.Equal(1000, panel.InfoModule.LevelTank);
                // Going from 07 to 04 raises stop and a regulator change, but no sections-mode
                // change.
                receive(Nmea("PSCG,00,02,04,0.0,0.0,03E8,"));
                Assert.Equal("PRMSR", raised);

                // This fault frame flags the sections only, not the regulator.
                receive(Nmea("PSCG,02,02,00,04,00,00,"));
                Assert.True(PanelSectCorteGl.Fail.SomeFail && PanelSectCorteGl.Fail.FlagSection);
                Assert.False(PanelSectCorteGl.Fail.FlagRegulator);

                // Six sends without an answer mark the link as failed.
                for (int i = 0; i < 6; i++)
                    panel.SendMsnSetLevelTank(100);
                Assert.True(panel.StatusRs232.Fail);
                panel.Dispose();
            }
        }

        [Fact]
        public void ToolMonitorSendsItsHeartbeatEverySecondAndChecksTheSentencesIn()
        {
            using (var cable = new PtyCable())
            using (var monitor = new ToolMonitorRunApp())
            {
                monitor.serialPort1.PortName = cable.ProgramPort;
                monitor.serialPort1.Open();
                monitor.EnableModule = true;
                // The two heartbeats differ only in one digit, 1 then 2; reading up to the second
                // one within 3.5 s and checking the first shows that the heartbeat repeats.
                string sent = cable.ReadUntil("-7889879482-788987968", 3500);
                Assert.StartsWith("-7889879481-788987968", sent);

                // Sentences in: a good checksum clears the silence count, a wrong one is counted.
                ToolMonitorRunApp.Rs232.CheckComunication = 3;
                int errors = ToolMonitorRunApp.Rs232.CountErroresChecksum;
                // A valid sentence followed by a short one with a wrong checksum.
                cable.Write(Nmea("GPRMC,123519.00,A,4807.0380,N,01131.0000,E,10.0,84.4,230323,003.1,W") + "$GPRMC,123520.00,A*00\r\n");
                PtyCable.Wait(() => ToolMonitorRunApp.Rs232.CountErroresChecksum > errors);
                Assert.Equal(errors + 1, ToolMonitorRunApp.Rs232.CountErroresChecksum);
                Assert.Equal(0, ToolMonitorRunApp.Rs232.CheckComunication);
                // Disabled before closing, so no heartbeat is written to a closed port.
                monitor.EnableModule = false;
                monitor.serialPort1.Close();
            }
        }
    }
}
