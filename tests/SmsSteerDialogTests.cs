/*
 * Tests the steering dialog's pages against a simulated controller on the CAN bus. SmsController
 * answers on a background thread: a request gets all 17 pages, and each page written to it is
 * echoed back. Each test presses the dialog's keys and answers its pop-ups through the Ui helpers.
 * It then checks the frames on the bus and the values in BackInfoSteerSms. The constructor sets
 * the invariant culture and factory values, so every test starts from the same store. One test
 * also saves the store to the registry and reads it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using _BackInfoSteerSms;
using _CargarNum;
using _ConfCanSteerSms;
using _EnterDatoTitle;
using _MensajesPro;
using _PilotCalibRollSms;
using _PilotGetBufferSms;
using _ReportInfoMax7;
using _TeclaConfIbTd;
using _TeclaFPSimple;

using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The SMS steering controller on the CAN socket: a request of group 0xFFC0 gets all its pages,
    /// a page written to it is kept and echoed (the first SpoiltEchoes echoes with a wrong byte).
    /// </summary>
    sealed class SmsController : IDisposable
    {
        /// <summary>
        /// Indexed by page number, 1 to 17, so index 0 stays unused; byte 0 of each page is its
        /// number.
        /// </summary>
        public readonly byte[][] Pages = new byte[18][];
        /// <summary>
        /// Every page frame received, in order; locked because the test thread reads it.
        /// </summary>
        public readonly List<byte[]> Writes = new List<byte[]>();
        /// <summary>
        /// While this is above zero, each echo has a flipped bit and the page is not stored.
        /// </summary>
        public int SpoiltEchoes;
        readonly Thread thread;
        volatile bool stop;

        public SmsController()
        {
            // A page with its number and seven zero bytes.
            for (byte p = 1; p <= 17; p++) Pages[p] = new byte[] { p, 0, 0, 0, 0, 0, 0, 0 };
            // Drops frames left over from earlier tests, so old requests are not answered.
            CanPeer.Bus.Drain();
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        void Run()
        {
            while (!stop)
            {
                foreach (CanPeer.Frame f in CanPeer.Bus.Received(50))
                {
                    // A request whose first two data bytes are C0 and FF, the low and high bytes
                    // of 0xFFC0.
                    if (f.Pgn == 0xEAFF && f.Data[0] == 0xC0 && f.Data[1] == 0xFF)
                    {
                        for (int p = 1; p <= 17; p++) CanPeer.Bus.Send(0xFFC0, 0xE8, Pages[p]);
                    }
                    else if (f.Pgn == 0xFFC0)
                    {
                        lock (Writes) Writes.Add(f.Data);
                        byte[] echo = (byte[])f.Data.Clone();
                        // Flips bit 0 of byte 7, so the echo no longer matches what was written.
                        if (SpoiltEchoes > 0) { SpoiltEchoes--; echo[7] ^= 1; }
                        else Pages[f.Data[0]] = f.Data;
                        // The echo is sent even when it has been spoilt, so the writer sees the
                        // mismatch.
                        CanPeer.Bus.Send(0xFFC0, 0xE8, echo);
                    }
                }
            }
        }

        public void Dispose()
        {
            // The thread sees the flag after its current pass; Join waits for it to end.
            stop = true;
            thread.Join();
        }
    }

    public class SmsSteerDialogTests
    {
        public SmsSteerDialogTests()
        {
            // The setters parse with the machine's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Resets the store to factory values.
            BackInfoSteerSms.ValoresFabrica();
        }

        static ConfCanSteerSms Open()
        {
            ConfCanSteerSms conf = new ConfCanSteerSms();
            conf.ConfCanSteerSmsUpdate(0);
            return conf;
        }

        [Fact]
        public void ConfCanSteerSmsReadsEveryPageEditsSendsUntilEchoedAndSaves()
        {
            // The false argument leaves a missing key without an exception.
            Registry.Users.DeleteSubKeyTree(BackInfoSteerSms.RegistryName, false);
            using (SmsController sms = new SmsController())
            {
                // Values are little-endian: 0x2C,0x01 is 300, 0xF4,0x01 is 500, 0xDC,0x05 is 1500,
                // and 0x6A,0xFF read as signed is -150.
                sms.Pages[1] = new byte[] { 1, 30, 2, 25, 0x2C, 0x01, 8, 4 };
                sms.Pages[5] = new byte[] { 5, 255, 0xF4, 0x01, 255, 255, 255, 255 };
                sms.Pages[6] = new byte[] { 6, 3, 20, 1, 0xDC, 0x05, 255, 1 };
                sms.Pages[13] = new byte[] { 13, 2, 0x2C, 0x01, 1, 255, 0x6A, 0xFF };
                sms.Pages[16] = new byte[] { 16, 2, 40, 255, 255, 255, 255, 255 };
                sms.Pages[17] = new byte[] { 17, 1, 45, 255, 255, 255, 255, 255 };
                ConfCanSteerSms conf = Open();

                // The main tab's scan key reads every page.
                Click(Field<Button>(conf, "buttonScanVehicle"));
                Assert.Equal(300, BackInfoSteerSms.EngageConfig1.MaxDistance_ui16);
                Assert.Equal(500, BackInfoSteerSms.EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16);
                Assert.Equal(1500, BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16);
                Assert.Equal(300, BackInfoSteerSms.MountingConfig1.RollOffset_i16);
                Assert.Equal(-150, BackInfoSteerSms.MountingConfig1.PitchOffset_i16);
                Assert.Equal(2, BackInfoSteerSms.MotorConfig1.MotorType_ui8);
                Assert.Equal(45, BackInfoSteerSms.IMUconfig1.TemperatureSetPoint_ui8);
                Assert.Equal("1.500", Field<EnterDatoTitle>(conf, "enterDatoTitleMotorMountingGain").DataText);
                Assert.Equal("Ligado", Field<EnterDatoTitle>(conf, "enterDatoTitleTemperatureControl").DataText);

                // An entry in metres is kept in hundredths; the american tab's forward key sends
                // pages 6 and 2 until the controller echoes them.
                WhenShown<CargarNum>(pad => Tap(pad, "2", ".", "5", "OK"));
                // 2.5 m is stored in hundredths, so page 2 carries 250 in bytes 6 and 7.
                Click(Field<EnterDatoTitle>(conf, "enterDatoTitleEngagedDistanceLowVel"));
                Click(Field<Button>(conf, "buttonNextAmerican"));
                Assert.Equal(new byte[] { 2, 0, 0, 0, 0, 0, 250, 0 }, sms.Pages[2]);
                // Page 6 comes back with the values scanned earlier, unchanged.
                Assert.Equal(new byte[] { 6, 3, 20, 1, 0xDC, 0x05, 255, 1 }, sms.Pages[6]);

                Click(Field<Button>(conf, "buttonSaveAll"));
            }
            // Factory values first, so that the asserts prove the values were read back from the
            // registry.
            BackInfoSteerSms.ValoresFabrica();
            BackInfoSteerSms.GetInfoFromRegistry(false);
            Assert.Equal(250, BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16);
            Assert.Equal(1500, BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16);
            Registry.Users.DeleteSubKeyTree(BackInfoSteerSms.RegistryName);
        }

        [Fact]
        public void CalibrationSendsItsCommandsAndTakesTheOffsetsOfPage13()
        {
            ConfCanSteerSms conf = Open();
            CanPeer bus = CanPeer.Bus;
            List<CanPeer.Frame> commands = null;
            string roll = null, pitch = null;
            WhenShown<PilotCalibRollSms>(calib =>
            {
                // Drained so only the three buttons' frames are collected.
                bus.Drain();
                Click(Field<Button>(calib, "Button1"));
                Click(Field<Button>(calib, "Button2"));
                Click(Field<Button>(calib, "Button3"));
                commands = bus.Received();
                bus.Send(0xFFC0, 0xE8, 13, 2, 0x2C, 0x01, 1, 255, 0x6A, 0xFF);
                Label laRoll = Field<Label>(calib, "LaRoll");
                // Waits for the label to turn green before reading both offsets.
                When<PilotCalibRollSms>(c => laRoll.ForeColor == Color.Green, c =>
                {
                    roll = laRoll.Text;
                    pitch = Field<Label>(calib, "LaPitch").Text;
                    Click(Field<TeclaFPSimple>(calib, "btExit"));
                });
            });
            // The calibration tab's scan key opens the calibration.
            Click(Field<Button>(conf, "buttonScanCalibration"));

            // Each button sends its own code in byte 1, with 30 and then 255s in the other bytes.
            Assert.Equal(new[] { 4, 5, 6 }, commands.Select(f => (int)f.Data[1]));
            Assert.All(commands, f => Assert.Equal(0x18FFF880u, f.Id));
            Assert.All(commands, f => Assert.Equal(new byte[] { 30, 255, 255, 255, 255, 255, 255 }, f.Data.Where((b, i) => i != 1)));
            // Offsets are in hundredths: 300 shows as 3.00 and -150 as -1.50.
            Assert.Equal("3.00", roll);
            Assert.Equal("-1.50", pitch);
            Assert.Equal(300, BackInfoSteerSms.MountingConfig1.RollOffset_i16);
            Assert.Equal(-150, BackInfoSteerSms.MountingConfig1.PitchOffset_i16);
            Assert.Equal("-1.50", Field<TeclaConfIbTd>(conf, "teclaConfIbTdPitchOffset").Dato);
        }

        [Fact]
        public void KeysOfTheGasolineCalibrationAndSensorsTabsEditTheirSettings()
        {
            ConfCanSteerSms conf = Open();
            void Enter(string key, Action<Control> tap, string number)
            {
                WhenShown<CargarNum>(pad => Tap(pad, number.Select(c => c.ToString()).Concat(new[] { "OK" }).ToArray()));
                tap(Field<Control>(conf, key));
            }
            // Calls the protected OnMouseMove with the left button reported down, as a drag over
            // the key would.
            Action<Control> move = c => typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 5, 5, 0) });
            Enter("teclaConfIbTdPulse1", Press, "1.5");
            Enter("teclaConfIbTdPulseGasoline1", Press, "20");
            Enter("teclaConfIbTdCalib1", Press, "12");
            Enter("teclaConfIbTdStandByZero", Press, "-0.5");
            Enter("teclaConfIbTdCalibration2", Click, "2");
            Enter("teclaConfIbTdSensor2Message", Press, "6");
            Enter("teclaConfIbTdSensor4Gain", Click, "-0.25");
            Enter("teclaConfIbTdMotorVoltage1", move, "1.25");
            Enter("teclaConfIbTdMotorVoltage2", move, "2.5");
            // The last six entries, scaled: -0.5 becomes -50, 2 stays 2, 6 becomes 600, -0.25
            // becomes -250, 1.25 becomes 1250 and 2.5 becomes 2500.
            Assert.Equal(new[] { -50, 2, 600, -250, 1250, 2500 }, new int[] { BackInfoSteerSms.MountingConfig1.RollOffset_i16, BackInfoSteerSms.MountingConfig1.TypeIMUcompensation_ui8,
                BackInfoSteerSms.ToolConfig1.Width_ui16, BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16, BackInfoSteerSms.ToolConfig1.AntennaDistanceToAxisFix_ui16, BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16 });
            // The gasoline tab's forward key sends page 1 with its keys' values.
            using (SmsController sms = new SmsController())
            {
                // Set before the send: the controller's answers to its requests stay queued on the bus.
                sms.Pages[10] = new byte[] { 10, 0, 0xE8, 0x03, 0, 0, 0, 0 };
                Click(Field<Button>(conf, "buttonNextGasoline"));
                // 20 and 12 as entered, and 1.5 as 150 hundredths.
                Assert.Equal(new byte[] { 1, 20, 0, 12, 150, 0, 0, 0 }, sms.Pages[1]);

                // The pointer moving over the sensors tab's read and scan keys reads nothing; a
                // press on the read key reads the tool page.
                foreach (string key in new[] { "teclaConfIbTdSensor50", "teclaConfIbTdMotorVoltage3" })
                    move(Field<Control>(conf, key));
                Assert.Equal(600, BackInfoSteerSms.ToolConfig1.Width_ui16);
                Press(Field<Control>(conf, "teclaConfIbTdSensor50"));
                // Page 10's bytes 0xE8,0x03 are 1000, which shows the press read the page.
                Assert.Equal(1000, BackInfoSteerSms.ToolConfig1.Width_ui16);
            }
        }

        [Fact]
        public void APageIsSentAgainUntilItsEchoMatches()
        {
            BackInfoSteerSms.EngageConfig3.EngagedMaxAngularVelocity_ui8 = 12;
            using (SmsController sms = new SmsController { SpoiltEchoes = 2 })
            {
                Invoke(Open(), "ShowEngageConfig3Page");
                // Two spoilt echoes mean at least three writes of page 3 before an echo matches.
                lock (sms.Writes) Assert.True(sms.Writes.Count(w => w[0] == 3) >= 3);
                Assert.Equal(new byte[] { 3, 12, 255, 255, 255, 255, 255, 255 }, sms.Pages[3]);
            }
        }

        [Fact]
        public void UnansweredReadAndRejectedEntryLeaveTheStoreAsItWas()
        {
            BackInfoSteerSms.MountingConfig1.PitchOffset_i16 = -150;
            BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = 250;
            ConfCanSteerSms conf = Open();
            string report = null;
            // With no controller running, the read of page 13 gets no answer and the error report
            // is shown.
            WhenShown<PilotGetBufferSms>(get =>
            {
                WhenShown<ReportInfoMax7>(r => { report = (string)r.ListReport.Items[0]; r.Close(); });
                Click(Field<TeclaFPSimple>(get, "teclaFPSimple1"));
            });
            Click(Field<Button>(conf, "buttonBackCalibration"));
            Assert.Equal("ERROR RECIBO PGN=0xFFC0 Buffer=13", report);
            Assert.Equal(-150, BackInfoSteerSms.MountingConfig1.PitchOffset_i16);

            EnterDatoTitle lowVel = Field<EnterDatoTitle>(conf, "enterDatoTitleEngagedDistanceLowVel");
            // A comma under the invariant culture is rejected; the value stays 250 and the text is
            // shown again from the stored value as 2.50.
            lowVel.DataText = "2,5m";
            WhenShown<CMensajeOK>(m => m.Close());
            Invoke(conf, "SetEngagedDistanceLowVel", lowVel, EventArgs.Empty);
            Assert.Equal(250, BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16);
            Assert.Equal("2.50", lowVel.DataText);
        }
    }
}
