using System;
using System.IO;
using System.Reflection;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using Xunit;
using _MensajesPro;
using _SectClassAux;
using BackInfo = _BackInfoPilot.BackInfoPilot;
using Gps = _GpsHelperComun.GpsHelperComun;
using Map = _MapJobJr.MapJobJr;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The work in the field, behind the licence gate: the main window is built on a machine
    /// without a key (the gate refuses), the test applies the settings as the constructor does
    /// behind the gate, then the devices speak on their ptys and the main timer's handler runs
    /// as the window's timer would run it.
    /// </summary>
    public class WorkFieldTests
    {
        static readonly double Lat0 = 48 + 7.038 / 60, Lon0 = 11 + 31.0 / 60;
        static int second;

        static Timer Answer(bool yes)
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

        static MainForm BehindTheGate()
        {
            MainForm main;
            using (Answer(false))
                main = new MainForm();
            Ui.IdleMainTimer(main);
            AppState.WorkDirectory = Path.Combine(Path.GetTempPath(), "work17" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AppState.WorkDirectory);
            Ui.Invoke(main, "ApplyConfiguration");
            return main;
        }

        // Settings changed by a test are read back from the store; the work state is cleared.
        static void Restore(MainForm main)
        {
            Ui.Invoke(main, "SetPortsState", false, false, false);
            BackInfo.GetInfoFromRegistry(StringTable.Get(1550427150u), true);
            AutoPlayState.IsRecording = AutoPlayState.IsWorking = false;
            Map.PlayMapeo = false;
            AppState.IsJobOpen = false;
            _MachineGl.MachineGl.SectionsToUse = true;
        }

        static string Nmea(string body)
        {
            byte sum = 0;
            foreach (char c in body)
                sum ^= (byte)c;
            return "$" + body + "*" + sum.ToString("X2") + "\r\n";
        }

        // One fix from the receiver, east and north metres from the first, then one timer tick.
        static void Fix(MainForm main, PtyCable gps, double east, double north, double cog, int ticks = 1)
        {
            double lat = (Lat0 + north / 111195.0) * 60, lon = (Lon0 + east / (111195.0 * Math.Cos(Lat0 * Math.PI / 180))) * 60;
            string t = "12" + (10 + second / 60 % 50) + (second % 60).ToString("00") + ".00";
            second++;
            string pos = ((int)(lat / 60)).ToString("00") + (lat % 60).ToString("00.000000", System.Globalization.CultureInfo.InvariantCulture) + ",N,"
                + ((int)(lon / 60)).ToString("000") + (lon % 60).ToString("00.000000", System.Globalization.CultureInfo.InvariantCulture) + ",E,";
            gps.Write(Nmea("GPGGA," + t + "," + pos + "2,08,0.9,545.4,M,46.9,M,,"));
            gps.Write(Nmea("GPRMC," + t + ",A," + pos + "10.0," + cog.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",230323,003.1,W"));
            PtyCable.Wait(() => _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew);
            Tick(main, ticks);
        }

        static void Tick(MainForm main, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Thread.Sleep(3);
                Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
            }
        }

        // The receiver on its pty: the first fixes give the signal, and a new job takes its origin
        // there.
        static PtyCable Receiver(MainForm main)
        {
            var gps = new PtyCable();
            Ui.Field<_NmeaUbloxComSms.NmeaUbloxComSms>(main, "NmeaMessages").serialPort1.PortName = gps.ProgramPort;
            Ui.Invoke(main, "SetPortsState", true, true, true);
            Fix(main, gps, 0, 0, 0, 12);
            Fix(main, gps, 0, 0, 0);
            Assert.True(Gps.Status.SignAvailable);
            Ui.Invoke(main, "StartNewWork", "field" + Environment.TickCount);
            return gps;
        }

        [Fact]
        public void GpsMovesTheMachineAndTheDemoDrivesItWithoutReceiver()
        {
            MainForm main = BehindTheGate();
            var demo = _BackInfoCanSteer.BackInfoCanSteer.DemoMode;
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    // 10 knots heading north-east: the machine 30 m north and 40 m east on the map.
                    for (int step = 1; step <= 10; step++)
                        Fix(main, gps, 4 * step, 3 * step, 45);
                    Assert.Equal(18.52f, Gps.Speed.Value, 2);
                    Assert.Equal(40f, Map.PointCurrentRelative.X, 0);
                    Assert.Equal(30f, Map.PointCurrentRelative.Y, 0);
                    Assert.Equal(Map.PointCurrentRelative.X, CurveData.PointCurrentAverage.X);
                    Assert.Equal(45f, CurveData.HeadingCurrentAverage, 0);
                }

                // The steering controller's demo: its speed drives the simulator's fixes, with no
                // receiver on the port.
                _BackInfoCanSteer.BackInfoCanSteer.DemoMode = 1;
                Ui.Invoke(main, "ApplyWorkModes");
                Assert.True(ModeFlags.ReplayActive);
                _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_Speed_kph = 36f;
                Tick(main, 2);
                Ui.Invoke(main, "StartNewWork", "demo" + Environment.TickCount);
                Tick(main, 1);
                var start = Map.PointCurrentRelative;
                // A fix each tick, 0.05 s of driving at 10 m/s.
                Tick(main, 20);
                double moved = Math.Sqrt(Math.Pow(Map.PointCurrentRelative.X - start.X, 2) + Math.Pow(Map.PointCurrentRelative.Y - start.Y, 2));
                Assert.InRange(moved, 9.4, 10);
                Assert.Equal(36f, Gps.Speed.Value, 0);
            }
            finally
            {
                _BackInfoCanSteer.BackInfoCanSteer.DemoMode = demo;
                _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_Speed_kph = 0;
                Ui.Invoke(main, "ApplyWorkModes");
                Restore(main);
            }
        }
    }
}
