/*
 * These tests run the steering-controller dialogs modally while a background thread plays the
 * controller on the CAN socket. Each Controller drains the bus, records every frame the program
 * sends and passes it to a per-test answer, which may reply from source 0xE6 through Reply. The
 * answer rules decide which pages get echoed, which replies carry data, and which requests go
 * unanswered, so each test drives the dialog down a chosen path: confirmation by echo, resending,
 * reading values back, or timing out. After the dialog closes, the test checks the recorded pages
 * with Written. Several tests also reload BackInfoCanSteer from the registry to show the values
 * were saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using _BackInfoCanSteer;
using _CargarNum;
using _GetStringIdiomaLight;
using _GuruCom;
using _MensajesPro;
using _PilotCalibRoll;
using _PilotCalibStdElec;
using _PilotConfCanSteer;
using _PilotGetBuffer;
using _PilotSetDriftLine;
using _PilotSetParameter;
using _PilotSyncroInfo;
using _ReportInfoMax7;
using _SelectItemFromList;
using _TeclaConfIbTd;
using _TeclaConfIbTdLight;
using Timer = System.Windows.Forms.Timer;

using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The steering controller is played on the CAN socket by a thread; the dialogs run modally
    /// and a timer in the modal loop taps their keys, as in DialogTests.
    /// </summary>
    public class CanSteerDialogTests
    {
        /// <summary>
        /// 0xFFC0 is the configure PGN named in the GetBuffer error report. 0xFFF8 carries the 30
        /// command pages and the numbered parameter pages.
        /// </summary>
        const uint CC = 0xFFC0, AGC = 0xFFF8;

        /// <summary>Hands every frame the program sends to answer, on a thread, until disposed.</summary>
        sealed class Controller : IDisposable
        {
            /// <summary>
            /// Written on the controller thread and read from the test thread, so every access
            /// takes the lock.
            /// </summary>
            readonly List<CanPeer.Frame> seen = new List<CanPeer.Frame>();
            readonly Thread thread;
            /// <summary>
            /// Volatile so that the loop on the other thread sees Dispose's write.
            /// </summary>
            volatile bool stop;

            public Controller(Action<CanPeer.Frame> answer)
            {
                // The drain runs before the thread starts, so frames left from earlier tests never
                // reach answer or seen.
                CanPeer.Bus.Drain();
                thread = new Thread(() =>
                {
                    while (!stop)
                    {
                        // Each call returns after 50 ms without a frame, so the loop checks stop
                        // at least that often even on a quiet bus.
                        foreach (var frame in CanPeer.Bus.Received(50))
                        {
                            lock (seen) seen.Add(frame);
                            // The answer runs on this thread, so any reply it sends goes out while
                            // the dialog is still waiting in its modal loop.
                            answer(frame);
                        }
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }

            // The pages written on pgn (8-byte frames), in order, once the last has come in.
            public List<byte[]> Written(uint pgn)
            {
                // 150 ms is three times the 50 ms quiet window, so frames still in flight are
                // recorded before the list is read. The 8-byte filter leaves out 3-byte requests.
                Thread.Sleep(150);
                lock (seen) return seen.Where(f => f.Pgn == pgn && f.Data.Length == 8).Select(f => f.Data).ToList();
            }

            public void Dispose()
            {
                stop = true;
                // Join waits for the current Received window to end. That makes the recorded list
                // final once the using block exits.
                thread.Join();
            }
        }

        static void Reply(uint pgn, params byte[] data)
        {
            // Every reply comes from source 0xE6, a source whose frames the program turns into
            // events.
            CanPeer.Bus.Send(pgn, 0xE6, data);
        }

        static bool IsRequestFor(CanPeer.Frame f, uint pgn)
        {
            // A request to the global address has Pgn 0xEAFF. Its first two data bytes are the low
            // and middle bytes of the requested PGN, so 0xFF05 is 0x05, 0xFF.
            return f.Pgn == 0xEAFF && f.Data[0] == (byte)pgn && f.Data[1] == (byte)(pgn >> 8);
        }

        static PilotConfCanSteer OpenConf()
        {
            PilotConfCanSteer conf = new PilotConfCanSteer();
            conf.PilotConfCanSteerUpdate(0);
            return conf;
        }

        [Fact]
        public void ConfCanSteerShowsStoredValuesSendsTheChangedPagesUntilEchoedAndSaves()
        {
            BackInfoCanSteer.ValoresFabrica();
            BackInfoCanSteer.ImplementOffsetFromCenter = 31850;
            BackInfoCanSteer.SaveToRegistry();
            PilotConfCanSteer conf = OpenConf();
            Assert.Equal("3000", Field<TeclaConfIbTdLight>(conf, "antennaHeightBox").Dato);
            // The stored 31850 is shown as -150, and the 200 typed later is saved as 32200. Both
            // fit an offset of 32000 between stored and shown values.
            Assert.Equal("-150", Field<TeclaConfIbTdLight>(conf, "implementOffsetBox").Dato);

            // The controller echoes each page written, page 5 only from its second writing.
            int page5 = 0;
            using (var controller = new Controller(f =>
            {
                // Requests and other short frames are not echoed. The counter is read only for
                // page 245, because && stops first, so just the first 245 page goes unanswered.
                if (f.Data.Length != 8 || (f.Data[0] == 245 && page5++ == 0)) return;
                Reply(f.Pgn, f.Data);
            }))
            {
                WhenShown<PilotConfCanSteer>(f =>
                {
                    WhenShown<CargarNum>(pad => Tap(pad, "2", "0", "0", "OK"));
                    Click(Field<TeclaConfIbTdLight>(f, "implementOffsetBox"));
                    Click(Field<Button>(f, "antennaOkButton"));
                });
                conf.ShowDialog();

                // Only the antenna pages went out: CC 2, 3 and 5, the offset with its bias.
                var written = controller.Written(CC);
                Assert.Equal(new byte[] { 242, 243, 245 }, written.Select(d => d[0]).Distinct().OrderBy(b => b));
                // The unanswered first 245 page must be written again before the dialog can close.
                Assert.True(written.Count(d => d[0] == 245) >= 2);
                // Bytes 1 and 2 hold 32200 in little-endian order: 0x7DC8.
                Assert.Equal(new byte[] { 245, 0xC8, 0x7D, 255, 255, 255, 255, 255 }, written.First(d => d[0] == 245));
                Assert.Empty(controller.Written(AGC));
            }
            Assert.False(conf.Visible);
            // Zeroing the field before the reload shows the 32200 comes from the registry and not
            // from memory.
            BackInfoCanSteer.ImplementOffsetFromCenter = 0;
            BackInfoCanSteer.GetInfoFromRegistry(false);
            Assert.Equal(32200, BackInfoCanSteer.ImplementOffsetFromCenter);
        }

        [Fact]
        public void ConfCanSteerSendsTheWorkWidthPercentOnOk()
        {
            BackInfoCanSteer.ValoresFabrica();
            PilotConfCanSteer conf = OpenConf();
            using (var controller = new Controller(f => { if (f.Data.Length == 8) Reply(f.Pgn, f.Data); }))
            {
                WhenShown<PilotConfCanSteer>(f =>
                {
                    WhenShown<CargarNum>(pad => Tap(pad, "6", "0", "OK"));
                    Press(Field<TeclaConfIbTdLight>(f, "laborWidthPercentBox"));
                    Click(Field<Button>(f, "mainOkButton"));
                });
                conf.ShowDialog();
                // 60 % in steps of 0.4.
                Assert.Equal(150, controller.Written(CC).First(d => d[0] == 240)[5]);
            }
        }

        [Fact]
        public void ConfCanSteerHardwareInfoShowsTheVersionsOfFF05()
        {
            BackInfoCanSteer.ValoresFabrica();
            PilotConfCanSteer conf = OpenConf();
            string[] lines = null;
            using (new Controller(f =>
            {
                // Any request for FF05 gets this page. Its first two bytes, 0x34 and 0x12, read
                // little-endian, give the 4660 of the first line.
                if (IsRequestFor(f, 0xFF05)) Reply(0xFF05, 0x34, 0x12, 0xA3, 7, 0x35, 0x46, 0x21, 9);
            }))
            {
                WhenShown<PilotConfCanSteer>(f =>
                {
                    WhenShown<SelectItemFromList>(list =>
                    {
                        // The button titled X is left out, so only the information lines are
                        // compared.
                        lines = list.Controls.OfType<Button>().Where(b => b.Text != "X").Select(b => b.Text).ToArray();
                        list.Close();
                    });
                    Click(Field<TeclaConfIbTdLight>(f, "hardwareInfoBox"));
                    f.Close();
                });
                conf.ShowDialog();
            }
            Func<int, string> text = GetStringIdiomaLight.GetString;
            string dot = text(757);
            Assert.Equal(new[]
            {
                text(703) + "4660",
                text(623) + "10",
                text(656) + "7",
                text(700) + "1" + dot + "3" + dot + "5",
                text(693) + "2" + dot + "4" + dot + "6" + text(534) + "9",
            }, lines);
        }

        [Fact]
        public void SyncroInfoConfirmsAPageByItsOwnEchoAndSkipsFillerBytes()
        {
            PilotSyncroInfo syncro = new PilotSyncroInfo(414, 0, "");
            syncro.ListRequest.Add(new PilotSyncroInfo.ItemRequest(AGC));
            // The same array is added, then changed, then added again. This checks that each item
            // keeps the bytes it had when it was added.
            byte[] data = { 33, 0, 1, 2, 255, 255, 5, 6 };
            syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(AGC, 33, 0, data));
            data[1] = 1;
            data[2] = 9;
            syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(AGC, 33, 1, data));
            int sub1 = 0;
            using (var controller = new Controller(f =>
            {
                if (f.Pgn != AGC || f.Data.Length != 8) return;
                byte[] echo = (byte[])f.Data.Clone();
                // The controller keeps its own values where 255 was sent; the first echo of the
                // second set carries a wrong byte.
                echo[4] = 7;
                echo[5] = 7;
                // sub1 counts the writes of sub-index 1. Only its first echo is spoiled, so the
                // dialog must resend that set before it can confirm it.
                if (echo[1] == 1 && sub1++ == 0) echo[6] = 0;
                Reply(AGC, echo);
            }))
            {
                syncro.ShowDialog();
                Assert.True(syncro.ResuOk);
                Assert.True(sub1 >= 2);
                // Each page keeps the bytes it was given, though the caller reused its buffer.
                Assert.All(controller.Written(AGC).Where(d => d[1] == 0), d => Assert.Equal(1, d[2]));
            }
        }

        [Fact]
        public void GetBufferReturnsTheRequestedPageOrTimesOut()
        {
            using (var controller = new Controller(f =>
            {
                if (!IsRequestFor(f, AGC)) return;
                // Page 31 is sent ahead of the requested page 32, so the dialog must skip a page
                // it did not ask for.
                Reply(AGC, 31, 1, 1, 1, 1, 1, 1, 1);
                Reply(AGC, 32, 2, 0xB8, 0x0B, 0, 3, 0x20, 0x1B);
            }))
            {
                PilotGetBuffer get = new PilotGetBuffer(AGC, 32, "");
                get.ShowDialog();
                Assert.True(get.ResuRedy);
                Assert.Equal(new byte[] { 32, 2, 0xB8, 0x0B, 0, 3, 0x20, 0x1B }, get.ResuBuff);

                // Nobody answers page 3 of the configure PGN: after 40 requests the error report.
                get = new PilotGetBuffer(CC, 3, "");
                // A 10 ms timer lets the 40 unanswered requests finish in well under a second.
                Field<Timer>(get, "timerGet").Interval = 10;
                string report = null;
                WhenShown<ReportInfoMax7>(r => { report = (string)r.ListReport.Items[0]; r.Close(); });
                get.ShowDialog();
                Assert.False(get.ResuRedy);
                Assert.Equal("ERROR RECIBO PGN=0xFFC0 Buffer=3", report);
            }
        }

        [Fact]
        public void CalibRollButtonsSendTheirCommandsAndTheMountingReadBackIsKept()
        {
            BackInfoCanSteer.ValoresFabrica();
            PilotConfCanSteer conf = OpenConf();
            // Bytes 2 and 3 hold 0x8000, which is 32768 little-endian and is the bias angle
            // checked at the end.
            byte[] page35 = { 35, 2, 0x00, 0x80, 3, 255, 255, 255 };
            string angle = null;
            using (var controller = new Controller(f =>
            {
                // Any AGC frame starting with 31 gets page 35 back. This covers the mounting
                // request and the page written back.
                if (f.Pgn == AGC && f.Data[0] == 31) Reply(AGC, page35);
            }))
            {
                WhenShown<PilotConfCanSteer>(f =>
                {
                    // Waiting for a non-empty angle label makes sure page 35 has been read before
                    // the buttons are pressed.
                    When<PilotCalibRoll>(c => Field<Label>(c, "angleLabel").Text != "", c =>
                    {
                        angle = Field<Label>(c, "angleLabel").Text;
                        Click(Field<Button>(c, "calibrateButton"));
                        Click(Field<Button>(c, "resetCalibrationButton"));
                        Click(Field<Button>(c, "writeAntennaButton"));
                        Click(Field<Control>(c, "exitKey"));
                    });
                    Click(Field<Button>(f, "mountingResetButton"));
                    f.Close();
                });
                conf.ShowDialog();

                // The mounting request, the page written back, then calibrate, reset, write
                // antenna and, as a calibration was running, the cancel on exit.
                var written = controller.Written(AGC);
                Assert.Equal(new byte[] { 31, 255, 2, 255, 255, 255, 255, 255 }, written[0]);
                Assert.Contains(written, d => d.SequenceEqual(page35));
                Assert.Equal(new byte[] { 4, 5, 6, 6 }, written.Where(d => d[0] == 30).Select(d => d[1]));
                Assert.All(written.Where(d => d[0] == 30), d => Assert.Equal(new byte[] { 255, 255, 255, 255, 255, 255 }, d.Skip(2)));
            }
            Assert.Equal("3.000", angle);
            Assert.Equal(32768, BackInfoCanSteer.RollMountingBiasAngle);
            Assert.Equal(GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS.AUTOGUIDE_MOUNTING_VERTICAL_UP, BackInfoCanSteer.MountingPosition);
            Assert.Equal("3.00", Field<TeclaConfIbTdLight>(conf, "rollBiasBox").Dato);
        }

        [Fact]
        public void CalibStdElecButtonsSendTheirCommandsAndTheConstantsReadBackAreSaved()
        {
            BackInfoCanSteer.ValoresFabrica();
            BackInfoCanSteer.SteeringActuatorType = GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_AUTOMATIC_STEER_MAGNET;
            BackInfoCanSteer.SaveToRegistry();
            PilotConfCanSteer conf = OpenConf();
            string current = null, saturation = null, afterStart = null;
            using (var controller = new Controller(f =>
            {
                if (f.Pgn != AGC || f.Data[0] != 31) return;
                // Page 45: 0x30D4 is 12500, shown as 12.50; 150 in bytes 4 and 5; 20 in bytes 6
                // and 7, shown as 20.00.
                Reply(AGC, 45, 255, 0xD4, 0x30, 150, 0, 20, 0);
                // Page 64: 0x02BC is 700, 0x09C4 is 2500 and 0x0190 is 400, little-endian.
                Reply(AGC, 64, 255, 0xBC, 0x02, 0xC4, 0x09, 0x90, 0x01);
            }))
            {
                WhenShown<PilotConfCanSteer>(f =>
                {
                    // The gain shows 700 only once page 64 has come in, so the dialog is driven
                    // only after both replies are read.
                    When<PilotCalibStdElec>(c => Field<TeclaConfIbTd>(c, "PropLoopPosGain").Dato == "700", c =>
                    {
                        current = Field<TeclaConfIbTd>(c, "SteerMotorCurrent").Dato;
                        saturation = Field<TeclaConfIbTd>(c, "PropErrorSaturation").Dato;
                        Click(Field<Button>(c, "btnStart"));
                        afterStart = Field<TeclaConfIbTd>(c, "PropLoopPosGain").Dato;
                        Click(Field<Button>(c, "btnStop"));
                        Click(Field<Control>(c, "teclaSalir"));
                    });
                    Click(Field<Button>(f, "steerResetButton"));
                    f.Close();
                });
                conf.ShowDialog();

                // START on a magnet actuator restarts its calibration (21), STOP cancels (6).
                Assert.Equal(new byte[] { 21, 6 }, controller.Written(AGC).Where(d => d[0] == 30).Select(d => d[1]));
            }
            Assert.Equal("12.50", current);
            Assert.Equal("20.00", saturation);
            Assert.Equal("---", afterStart);
            Assert.Equal("700", Field<TeclaConfIbTdLight>(conf, "loopPosGainBox").Dato);
            // Zeroing the field before the reload shows the 2500 comes from the saved registry
            // values.
            BackInfoCanSteer.DD_PropLoopSpeedGain = 0;
            BackInfoCanSteer.GetInfoFromRegistry(false);
            Assert.Equal(2500, BackInfoCanSteer.DD_PropLoopSpeedGain);
            Assert.Equal(150, BackInfoCanSteer.SteerMotorRiseTime);

            // A standard electric actuator has its own key that stops the steering (3).
            BackInfoCanSteer.SteeringActuatorType = GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_STANDARD_ELECTRIC;
            BackInfoCanSteer.SaveToRegistry();
            // No replies are needed here; the controller only records what the key sends.
            using (var controller = new Controller(f => { }))
            {
                WhenShown<PilotCalibStdElec>(c =>
                {
                    Click(Field<Button>(c, "btnNoSteerDataConnection"));
                    Click(Field<Control>(c, "teclaSalir"));
                });
                new PilotCalibStdElec(0, "").ShowDialog();
                Assert.Equal(new byte[] { 3 }, controller.Written(AGC).Where(d => d[0] == 30).Select(d => d[1]));
            }
        }

        [Fact]
        public void SetDriftLineSendsTheDriftCommandAndReturnsTheDrift()
        {
            byte message = (byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_SET_DRIFT_LINE;
            PilotSetDriftLine drift;
            using (var controller = new Controller(f =>
            {
                // North 31800 in the high half, east 32200 in the low half.
                if (f.Pgn == AGC && f.Data[0] == 30 && f.Data[1] == 26) Reply(AGC, 30, 0, message, 0, 0xC8, 0x7D, 0x38, 0x7C);
            }))
            {
                drift = new PilotSetDriftLine(419, 0, 20000u, "");
                drift.ShowDialog();
                // The uint 20000 given to the constructor is carried as 0x4E20 in bytes 4 to 7,
                // little-endian.
                Assert.Equal(new byte[] { 30, 26, 255, 255, 0x20, 0x4E, 0, 0 }, controller.Written(AGC)[0]);
            }
            Assert.True(drift.ResuOk);
            // 32200 comes back as 1.0 east and 31800 as -1.0 north.
            Assert.Equal(1.0f, drift.ResufDrift_East, 3);
            Assert.Equal(-1.0f, drift.ResufDrift_North, 3);

            // Without a reply the wait ends after about two seconds with its message.
            bool shown = false;
            WhenShown<CMensajeOK>(m => { shown = true; m.Close(); });
            // No controller runs here, so nothing answers the command.
            drift = new PilotSetDriftLine(419, 0, 20000u, "");
            drift.ShowDialog();
            Assert.True(shown);
            Assert.False(drift.ResuOk);
        }

        [Fact]
        public void SetParameterSendsTheWorkWidthUntilEchoed()
        {
            BackInfoCanSteer.ValoresFabrica();
            // As the SMS sync dialog leaves it.
            GuruCom.Setup.AdaptToSms = true;
            PilotConfCanSteer conf = OpenConf();
            int writes = 0;
            bool timedOut = false;
            // The timer is kept so it can be disposed after the dialog. That stops it catching a
            // message box shown by a later test.
            Timer message = WhenShown<CMensajeOK>(m => { timedOut = true; m.Close(); });
            using (var controller = new Controller(f =>
            {
                // The first CC write goes unanswered, so an echo only comes for a resend. That
                // makes at least two writes necessary.
                if (f.Pgn == CC && f.Data.Length == 8 && writes++ > 0) Reply(CC, f.Data);
            }))
            {
                WhenShown<PilotConfCanSteer>(f =>
                {
                    WhenShown<CargarNum>(pad => Tap(pad, "2", ".", "5", "OK"));
                    Press(Field<TeclaConfIbTdLight>(f, "laborWidthBox"));
                    f.Close();
                });
                conf.ShowDialog();
                // 2.5 is written as 2500, 0x09C4, in bytes 3 and 4; the 255 bytes leave the other
                // fields unchanged.
                Assert.Equal(new byte[] { 0xF0, 255, 255, 0xC4, 0x09, 255, 255, 255 }, controller.Written(CC)[0]);
            }
            message.Dispose();
            Assert.False(timedOut);
            Assert.True(writes >= 2);
            // 2.5 as entered on the pad is stored as 2500.
            Assert.Equal(2500, BackInfoCanSteer.LaborWidth);
        }

        [Fact]
        public void SetParameterShowsItsMessageWhenNeverEchoed()
        {
            bool shown = false;
            WhenShown<CMensajeOK>(m => { shown = true; m.Close(); });
            using (var controller = new Controller(f => { }))
            {
                PilotSetParameter set = new PilotSetParameter(65, 0, 2.5f, "");
                set.ShowDialog();
                Assert.True(shown);
                // With no echo, the page is sent exactly 10 times before the message appears.
                Assert.Equal(10, controller.Written(CC).Count);
            }
        }
    }
}
