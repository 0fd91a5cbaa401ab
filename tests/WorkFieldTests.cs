using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        static MainForm BehindTheGate()
        {
            MainForm main = Ui.BuildMainWindow();
            AppState.WorkDirectory = Path.Combine(Path.GetTempPath(), "work17" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AppState.WorkDirectory);
            Ui.Invoke(main, "ApplyConfiguration");
            return main;
        }

        // Settings changed by a test are read back from the store and applied; the work state is
        // cleared.
        static void Restore(MainForm main)
        {
            Ui.Invoke(main, "SetPortsState", false, false, false);
            BackInfo.GetInfoFromRegistry(StringTable.Get(1550427150u), true);
            Ui.Invoke(main, "ApplyWorkModes");
            AutoPlayState.IsRecording = AutoPlayState.IsWorking = false;
            Map.PlayMapeo = false;
            AppState.IsJobOpen = false;
            GuidanceTests.MapAtRest();
        }

        // One fix from the receiver, east and north metres from the first, then the timer's ticks.
        static void Fix(MainForm main, PtyCable gps, double east, double north, double cog, int ticks = 1)
        {
            double lat = (Lat0 + north / 111195.0) * 60, lon = (Lon0 + east / (111195.0 * Math.Cos(Lat0 * Math.PI / 180))) * 60;
            string t = "12" + (10 + second / 60 % 50) + (second % 60).ToString("00") + ".00";
            second++;
            string pos = ((int)(lat / 60)).ToString("00") + (lat % 60).ToString("00.000000", System.Globalization.CultureInfo.InvariantCulture) + ",N,"
                + ((int)(lon / 60)).ToString("000") + (lon % 60).ToString("00.000000", System.Globalization.CultureInfo.InvariantCulture) + ",E,";
            gps.Write(SerialDeviceTests.Nmea("GPGGA," + t + "," + pos + "2,08,0.9,545.4,M,46.9,M,,"));
            gps.Write(SerialDeviceTests.Nmea("GPRMC," + t + ",A," + pos + "10.0," + cog.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",230323,003.1,W"));
            PtyCable.Wait(() => _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew);
            Tick(main, ticks);
        }

        // As after the settings dialog: ports closed, settings applied, ports open.
        static void Apply(MainForm main, PtyCable gps)
        {
            Ui.Invoke(main, "SetPortsState", false, false, false);
            BackInfo.PortAntenaNumber = gps.ProgramPort;
            Ui.Invoke(main, "ApplyConfiguration");
            Ui.Invoke(main, "ApplyWorkModes");
            Ui.Invoke(main, "SetPortsState", true, true, true);
        }

        // A tap or a press on one of the main window's GL keys.
        static void Key(MainForm main, string key, string handler, EventArgs args)
        {
            typeof(_OpenGLControl.OpenGLControl).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ui.Field<object>(main, key), new object[] { args });
        }

        static void Tick(MainForm main, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Thread.Sleep(3);
                Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
            }
        }

        // The receiver on its pty: the first fix's GGA gives the signal (its RMC comes too early and
        // is dropped), the second places the machine, and a new job takes its origin there.
        static PtyCable Receiver(MainForm main)
        {
            var gps = new PtyCable();
            // The port is shared by every window: one an earlier test left open closes first.
            Ui.Invoke(main, "SetPortsState", false, false, false);
            Ui.Field<_NmeaUbloxComSms.NmeaUbloxComSms>(main, "NmeaMessages").serialPort1.PortName = gps.ProgramPort;
            Ui.Invoke(main, "SetPortsState", true, true, true);
            Fix(main, gps, 0, 0, 0, 12);
            Fix(main, gps, 0, 0, 0);
            Assert.True(Gps.Status.SignAvailable);
            Ui.Invoke(main, "StartNewWork", "field" + Environment.TickCount);
            return gps;
        }

        [Fact]
        public void GpsMovesTheMachine()
        {
            MainForm main = BehindTheGate();
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    // 10 knots heading north-east: the machine 40 m north and 40 m east on the map.
                    for (int step = 1; step <= 10; step++)
                        Fix(main, gps, 4 * step, 4 * step, 45);
                    Assert.Equal(18.52f, Gps.Speed.Value, 2);
                    Assert.Equal(40f, Map.PointCurrentRelative.X, 0);
                    Assert.Equal(40f, Map.PointCurrentRelative.Y, 0);
                    Assert.Equal(Map.PointCurrentRelative.X, CurveData.PointCurrentAverage.X);
                    Assert.Equal(45f, CurveData.HeadingCurrentAverage, 0);
                    // The fix quality and the date and hour of the last GGA and RMC.
                    Assert.Equal(Gps.Quality.DifferentialGPS, Gps.Status.Quality1);
                    Assert.Equal(8, Gps.Status.NumSV);
                    Assert.Equal(new[] { 23, 3, 12 }, new[] { Gps.TimeByItem.Dia, Gps.TimeByItem.Mes, Gps.TimeByItem.Hora });
                }
            }
            finally
            {
                Restore(main);
            }
        }

        [Fact]
        public void TheDemoOnAMapAtTheEquatorMovesTheMachineByTheDistanceDriven()
        {
            MainForm main = WorkJobTests.BehindTheGate();
            var demo = _BackInfoCanSteer.BackInfoCanSteer.DemoMode;
            try
            {
                // The steering controller's demo: its speed drives the simulator's fixes, with no
                // receiver.
                _BackInfoCanSteer.BackInfoCanSteer.DemoMode = 1;
                Ui.Invoke(main, "ApplyWorkModes");
                Assert.True(ModeFlags.ReplayActive);
                _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_Speed_kph = 36f;
                _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg = 5f;
                Tick(main, 2);

                // An application map on the equator at 0.62 E, opened by the job manager once the
                // fixes come: the simulator starts at its centre, where degrees and minutes need
                // their leading zeros.
                string map = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
                DoseAndMapTests.WriteMap(_ShpAppJr.ShpAppJr.PathWorks, map, 0.62, 0, 0.0012, 0.0009, new float[] { 60 });
                using (Ui.Answer(true))
                    DoseAndMapTests.OpenFromJobManager(main, "ListApps", map, "ButtOpenApp");
                Assert.True(AppState.MyMapProjectIsValid);
                Tick(main, 2);
                Ui.Invoke(main, "StartNewWork", "demo" + Environment.TickCount);
                Tick(main, 1);
                var start = Map.PointCurrentRelative;
                float cog = _NmeaUbloxComSms.NmeaUbloxComSms.RMC.Cog;
                // A fix each tick, 0.05 s of driving at 10 m/s.
                Tick(main, 20);
                double moved = Math.Sqrt(Math.Pow(Map.PointCurrentRelative.X - start.X, 2) + Math.Pow(Map.PointCurrentRelative.Y - start.Y, 2));
                Assert.InRange(moved, 9.4, 10);
                // 5 degrees of wheel on the 5 m wheelbase turn the heading about 1 degree a metre.
                Assert.InRange(Math.Abs((_NmeaUbloxComSms.NmeaUbloxComSms.RMC.Cog - cog + 540) % 360 - 180) / moved, 0.9, 1.1);
                Assert.Equal(36f, Gps.Speed.Value, 0);
            }
            finally
            {
                _BackInfoCanSteer.BackInfoCanSteer.DemoMode = demo;
                _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_Speed_kph = _GuruCom.GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg = 0;
                AppState.MyMapProjectIsValid = false;
                Restore(main);
            }
        }

        [Fact]
        public void RecordingPaintsCoverageAndTheModuleCutsTheSections()
        {
            MainForm main = BehindTheGate();
            var panel = Ui.Field<_PanelSectCorteGl.PanelSectCorteGl>(main, "sectionCutPanel");
            try
            {
                using (PtyCable gps = Receiver(main))
                using (var module = new PtyCable())
                {
                    // Three 2 m sections cut automatically by the section module.
                    BackInfo.SectionsCount = 3;
                    BackInfo.SectionsLength[0] = BackInfo.SectionsLength[1] = BackInfo.SectionsLength[2] = 2;
                    BackInfo.ModesWorkSystem.PulveCorteSections = true;
                    BackInfo.PortModuleNumber = module.ProgramPort;
                    BackInfo.PlayStopExternEnable = true;
                    Ui.EditSectionSync(main, (ref _BackInfoSectSyncro.BackInfoSectSyncro sync) =>
                    {
                        sync.SectionsModeWork1 = SectionsModeWork.AUTOREAL;
                        sync.ModesJob = 0;
                    });
                    Apply(main, gps);
                    module.Write(SerialDeviceTests.Nmea("PSCG,00,02,00,0.0,0.0,0000"));
                    Fix(main, gps, 0, 0, 0, 3);

                    // The play key starts the work; 60 m north the strip is painted 6 m wide and
                    // the module is told play and three sections on.
                    Key(main, "KeyMultiInfoPanel", "OnClick", EventArgs.Empty);
                    Assert.True(AutoPlayState.IsRecording);
                    Assert.True(Map.PlayMapeo);
                    for (int y = 2; y <= 60; y += 2)
                    {
                        module.Write(SerialDeviceTests.Nmea("PSCG,00,02,00,0.0,0.0,0000"));
                        Fix(main, gps, 0, y, 0, 2);
                    }
                    Assert.Contains(",8007,", module.ReadUntil(",8007,"));
                    // The area is counted every 5 s (50 ticks).
                    Tick(main, 50);
                    Assert.InRange(Map.Hectareas, 6 * 50, 6 * 60);
                    Assert.Equal(Map.Hectareas / 10000f, Ui.Field<_SeriInfoPilot.SeriInfo>(main, "seriInfo").MainInfoCompu.LoteMap.Hectareas);

                    // Back over the strip: the overlap switches every section off.
                    for (int y = 58; y >= 20; y -= 2)
                    {
                        module.Write(SerialDeviceTests.Nmea("PSCG,00,02,00,0.0,0.0,0000"));
                        Fix(main, gps, 0, y, 180, 2);
                    }
                    Assert.Contains(",8000,", module.ReadUntil(",8000,"));

                    // The module's play key stops and starts the work; its sections key sets auto
                    // then manual.
                    foreach (string param in new[] { "01", "00", "01", "05", "01" })
                    {
                        module.Write(SerialDeviceTests.Nmea("PSCG,00,02," + param + ",0.0,0.0,0000"));
                        PtyCable.Wait(() => panel.StatusRs232.NewMsn);
                        Tick(main, 3);
                        if (param == "00")
                            Assert.False(AutoPlayState.IsRecording || Map.PlayMapeo);
                        if (param == "05")
                            Assert.Equal(SectionsModeWork.AUTOREAL, panel.UModeWork);
                    }
                    Assert.True(AutoPlayState.IsRecording && Map.PlayMapeo);
                    Assert.Equal(SectionsModeWork.MANUAL, panel.UModeWork);

                    // The key toggles the sections to manual and tells the module.
                    Key(main, "KeySimpleGl37", "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Assert.Equal(SectionsModeWork.MANUAL, Ui.Field<_BackInfoSectSyncro.BackInfoSectSyncro>(main, "sectionSync").SectionsModeWork1);
                    Assert.False(Map.ProcessSects.ModeAuto);
                    Assert.Contains("$PSCG,13,", module.ReadUntil("$PSCG,13,"));
                }
            }
            finally
            {
                Restore(main);
            }
        }

        [Fact]
        public void AFlagAtThePositionIsSavedWithTheJob()
        {
            MainForm main = BehindTheGate();
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    string job = BackInfo.FileToJob;
                    string file = Path.Combine(AppState.WorkDirectory, job + ".Flags");
                    Fix(main, gps, 3, 4, 0);
                    Key(main, "KeySimpleGl21", "OnClick", EventArgs.Empty);
                    byte[] flags = File.ReadAllBytes(file);
                    Assert.Equal(8, flags.Length);
                    Assert.Equal(3f, BitConverter.ToSingle(flags, 0), 1);
                    Assert.Equal(4f, BitConverter.ToSingle(flags, 4), 1);

                    // The job opened again brings its flag back: the next one is saved beside it.
                    AppState.IsJobOpen = false;
                    Ui.Invoke(main, "LoadWorkFromFile", job, true, false);
                    Fix(main, gps, 6, 8, 0);
                    Key(main, "KeySimpleGl21", "OnClick", EventArgs.Empty);
                    flags = File.ReadAllBytes(file);
                    Assert.Equal(16, flags.Length);
                    Assert.Equal(3f, BitConverter.ToSingle(flags, 0), 1);
                    Assert.Equal(8f, BitConverter.ToSingle(flags, 12), 1);
                }
            }
            finally
            {
                Restore(main);
            }
        }

        [Fact]
        public void TheLightBarShowsTheDistanceToTheLinesPassAndTheShiftKeyMovesThePasses()
        {
            MainForm main = BehindTheGate();
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    Ui.WithoutUnlocks(main);
                    Apply(main, gps);
                    // An AB line north along x = 5, A and B pressed where the receiver puts the
                    // machine.
                    BackInfo.TypeOfGuie = TypesPoint.TypeCuves.Lines;
                    Fix(main, gps, 5, 0, 0);
                    Ui.Invoke(main, "RunLineGuidance");
                    Fix(main, gps, 5, 100, 0);
                    Ui.Invoke(main, "RunLineGuidance");

                    // 1.5 m east of it: the frame gives the light bar the pass the machine is on,
                    // and the timer shows the distance.
                    Fix(main, gps, 6.5, 50, 0);
                    using (new GlWindow())
                        Ui.Invoke(main, "DrawFrame");
                    for (int i = 0; i < 4; i++)
                        Fix(main, gps, 6.5, 50, 0, 5);
                    Assert.Equal(1.5, Math.Abs(Ui.Field<double>(Ui.Field<object>(main, "CentreGuideGl"), "_distance")), 1);

                    // The shift key moves the passes by that distance, onto the machine.
                    Key(main, "KeySimpleGl16", "OnClick", EventArgs.Empty);
                    Assert.Equal(CurveData.PointCurrentAverage.X, _LinePatron.LinePatron.GetPointAFromCurrent().X, 1);
                }
            }
            finally
            {
                Restore(main);
            }
        }

        [Fact]
        public void TheWorkIsLoggedInTheJobsCsv()
        {
            MainForm main = BehindTheGate();
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    // One 6 m section and no section module: the whole width is worked.
                    Ui.WithoutUnlocks(main);
                    BackInfo.SectionsCount = 1;
                    BackInfo.SectionsLength[0] = 6;
                    BackInfo.AnchoLabor = 6;
                    Apply(main, gps);
                    Key(main, "KeyMultiInfoPanel", "OnClick", EventArgs.Empty);
                    for (int y = 2; y <= 30; y += 2)
                        Fix(main, gps, 0, y, 0, 2);

                    // Each second with new coverage adds a line: the position, the GPS time,
                    // the speed, the worked width and the dose.
                    string[] lines = File.ReadAllLines(Path.Combine(AppState.WorkDirectory, BackInfo.FileToJob + ".csv"));
                    Assert.True(lines.Length > 3);
                    string[] last = lines[lines.Length - 1].Split(';');
                    Assert.True(double.Parse(last[0]) > double.Parse(lines[2].Split(';')[0]));
                    Assert.Equal(Gps.LlaCurrent.Longitude.ToString(), last[1]);
                    Assert.Equal(new DateTime(2023, 3, 23, 12, 10, 0).AddHours(BackInfo.HoraAjusteGPS).Date, DateTime.Parse(last[2]).Date);
                    Assert.Equal(new[] { "18.520", "6.000", "0.0000" }, new[] { last[3], last[4], last[5] });
                }
            }
            finally
            {
                Restore(main);
            }
        }

        [Fact]
        public void ANewJobUnderAnExistingJobsNameLeavesThatJob()
        {
            MainForm main = WorkJobTests.BehindTheGate();
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    string name = BackInfo.FileToJob, inf = Path.Combine(AppState.WorkDirectory, name + ".inf");
                    Ui.Field<_SeriInfoPilot.SeriInfo>(main, "seriInfo").MainInfoCompu.LoteMap.Hectareas = 3.25f;
                    byte[] saved = null;
                    // The job manager closes the open job; its new-job key is given the same name.
                    using (Ui.Answer(true))
                    using (Ui.WhenShown<_GestionMapPilot.GestionMapPilot>(f =>
                    {
                        saved = File.ReadAllBytes(inf);
                        Ui.WhenShown<_CargarText.CargarText>(t => { t.ResuText.Text = name; Ui.Tap(t, "OK"); });
                        ((Button)f.Controls[4]).PerformClick();
                    }))
                        Ui.Invoke(main, "OnGestionMapClick", null, EventArgs.Empty);
                    Assert.False(AppState.IsJobOpen);
                    Assert.Equal(saved, File.ReadAllBytes(inf));
                }
            }
            finally
            {
                Restore(main);
            }
        }

        [Fact]
        public void AReverseShowsTheForwardKeyAndAfterItTheNextReverseAgain()
        {
            MainForm main = BehindTheGate();
            var forward = Ui.Field<_OpenGLControl.OpenGLControl>(main, "KeySimpleGl38");
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    // The work point 1 m behind the antenna; a reverse inverts the heading.
                    BackInfo.OffsetAntenaY = 1;
                    BackInfo.MarchaR.EnableInvertHeading = true;
                    BackInfo.MarchaR.MarchaRModeNormal1 = BackInfo.MarchaRModeNormal.Automatic;
                    Apply(main, gps);
                    Fix(main, gps, 0, 2, 0, 5);
                    Fix(main, gps, 0, 4, 0, 5);
                    Fix(main, gps, 0, 2, 180, 5);
                    Assert.True(forward.Visible);
                    Key(main, "KeySimpleGl38", "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Assert.False(forward.Visible);
                    // Facing south now: going north again is the next reverse.
                    Fix(main, gps, 0, 0, 180, 10);
                    Fix(main, gps, 0, 2, 0, 5);
                    Assert.True(forward.Visible);
                    // The stored settings applied again: no virtual antenna for the next tests.
                    Restore(main);
                    Apply(main, gps);
                }
            }
            finally
            {
                Restore(main);
            }
        }

        [Fact]
        public void TheSteeringControllerIsSentThePositionReceived()
        {
            MainForm main = BehindTheGate();
            try
            {
                using (PtyCable gps = Receiver(main))
                {
                    // With the pilot on, the CAN port opens and the worker loop sends the
                    // position as NMEA 2000 (129029); the controller's side reads it back with
                    // the program's own reader.
                    BackInfo.ModesWorkSystem.Pilot = true;
                    BackInfo.Pilot.EnableCode1 = BackInfo.Pilot.EnableCode2 = BackInfo.Pilot.EnableCode3 = true;
                    Apply(main, gps);
                    Fix(main, gps, 0, 0, 0);
                    var worker = new Thread((System.Threading.ThreadStart)Delegate.CreateDelegate(typeof(System.Threading.ThreadStart), main, "RunWorkerLoop"));
                    worker.Start();
                    var gpd = new List<CanPeer.Frame>();
                    // Two sets: the reader starts counting a set's frames at a change of sequence.
                    for (int i = 0; i < 100 && gpd.Count < 16; i++)
                        gpd.AddRange(CanPeer.Bus.Received().Where(f => f.Pgn == 0xF805));
                    main.IsBusy = true;
                    worker.Join();
                    _GuruCom.GuruCom.Nmea2Read.Enable = true;
                    foreach (var f in gpd.Take(16))
                        CanPeer.Bus.Send(0x1F805, 0xE6, f.Data);
                    Ui.Field<_GuruCom.GuruCom>(main, "CanBus").UpdateEvent();
                    Assert.Equal(Lat0, _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.Latitude, 1e-5);
                    Assert.Equal(Lon0, _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.Longitude, 1e-5);
                }
            }
            finally
            {
                _GuruCom.GuruCom.Nmea2Read.Enable = false;
                Restore(main);
                CanPeer.Bus.Drain();
            }
        }
    }
}
