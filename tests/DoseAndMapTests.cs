using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using _MensajesPro;
using _CargarNum;
using TypesPoint;
using BackInfo = _BackInfoPilot.BackInfoPilot;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// Closing a job, the dose keys, the tank and the flow master, and the prescription map, run
    /// through the main window's own handlers behind the licence gate (the window is built on a
    /// machine without a key, then set up as its constructor does after the gate).
    /// </summary>
    public class DoseAndMapTests
    {
        // The settings applied to the window, as its constructor does behind the gate.
        internal static void Configure(MainForm main)
        {
            try
            {
                Ui.Invoke(main, "ApplyConfiguration");
            }
            catch (TargetInvocationException)
            {
            }
        }

        static _SeriInfoPilot.SeriInfo Summary(MainForm main)
        {
            return Ui.Field<_SeriInfoPilot.SeriInfo>(main, "seriInfo");
        }

        // A new job under a name the jobs folder does not hold.
        static string NewJob(MainForm main)
        {
            string name = "j" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Ui.Invoke(main, "StartNewWork", name);
            return name;
        }

        // The job manager's list (ListJobs or ListApps) is given the item and its open key
        // (ButtOpenJob or ButtOpenApp) is pressed.
        internal static void OpenFromJobManager(MainForm main, string list, string item, string key)
        {
            using (Ui.WhenShown<_GestionMapPilot.GestionMapPilot>(f =>
            {
                Ui.Field<ListBox>(f, list).SelectedItem = item;
                Ui.Field<Button>(f, key).PerformClick();
            }))
                Ui.Invoke(main, "OnGestionMapClick", null, EventArgs.Empty);
        }

        [Fact]
        public void CloseJobSavesItsSummaryAndOpenReadsItBack()
        {
            MainForm main = WorkJobTests.BehindTheGate();
            string name = NewJob(main);
            Summary(main).MainInfoCompu.LoteMap.DosisManual = 7.5f;
            Summary(main).MainInfoCompu.LoteMap.Hectareas = 3.25f;

            // The job manager's close-job key (its seventh control).
            using (Ui.Answer(true))
            using (Ui.WhenShown<_GestionMapPilot.GestionMapPilot>(f => ((Button)f.Controls[6]).PerformClick()))
                Ui.Invoke(main, "OnGestionMapClick", null, EventArgs.Empty);
            Assert.False(AppState.IsJobOpen);
            Assert.True(File.Exists(Path.Combine(AppState.WorkDirectory, name + ".inf")));

            // Opened again through the job manager; the job's folder holds a line's and a curve's
            // guidance files, so the main timer asks which to use.
            File.WriteAllText(AppState.WorkDirectory + "\\" + name + "\\_saved.mat", "");
            File.WriteAllText(AppState.WorkDirectory + "\\" + name + "\\_load.mat", "");
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
            Summary(main).MainInfoCompu.LoteMap.DosisManual = 0f;
            OpenFromJobManager(main, "ListJobs", name, "ButtOpenJob");
            Assert.True(AppState.IsJobOpen);
            Assert.Equal(7.5f, Summary(main).MainInfoCompu.LoteMap.DosisManual);
            Assert.Equal(3.25f, Summary(main).MainInfoCompu.LoteMap.Hectareas);
            bool asked = false;
            using (Ui.WhenShown<ModeDialog>(d => { asked = true; d.Close(); }))
                for (int i = 0; i < 5; i++)
                    Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
            Assert.True(asked);

            // Save and exit (declined) saves the open job's summary too.
            Summary(main).MainInfoCompu.LoteMap.DosisManual = 9f;
            using (Ui.Answer(false))
                Ui.Invoke(main, "OnSaveAndExit", null, EventArgs.Empty);
            Summary(main).MainInfoCompu.LoteMap.DosisManual = 0f;
            Summary(main).GetFromFile(name);
            Assert.Equal(9f, Summary(main).MainInfoCompu.LoteMap.DosisManual);
            AppState.IsJobOpen = false;
        }

        [Fact]
        public void DosePresetsManualDoseAndSetpointMode()
        {
            MainForm main = WorkJobTests.BehindTheGate();
            string name = NewJob(main);
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
            _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
            var key1 = Ui.Field<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>(main, "KeySimpleGl41");
            var key2 = Ui.Field<_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl>(main, "KeySimpleGl40");
            try
            {
                // Holding preset 2 edits it: the pad's value becomes the preset and the job's dose,
                // only that key is lit, and the presets are saved.
                using (Ui.WhenShown<CargarNum>(pad => Ui.Tap(pad, "1", "5", "OK")))
                    Ui.Invoke(main, "OnDosisKeyClick", key2, EventArgs.Empty);
                Assert.Equal(15f, BackInfo.VariDosisManual2);
                Assert.Equal(15f, Summary(main).MainInfoCompu.LoteMap.DosisManual);
                Assert.Equal(2, (int)BackInfo.VariDosisManualKeySelected);
                Assert.True(key2.KeyActive);
                Assert.False(key1.KeyActive);

                // A tap on preset 1 takes the dose its key shows.
                key1.TextKey = (6.5f).ToString("0.00");
                Ui.Invoke(main, "OnDosisKeyMouseDown", key1, null);
                Assert.Equal(6.5f, Summary(main).MainInfoCompu.LoteMap.DosisManual);
                Assert.Equal(1, (int)BackInfo.VariDosisManualKeySelected);
                Assert.True(key1.KeyActive);
                Assert.False(key2.KeyActive);

                // The manual dose key: the pad's value is the job's dose, saved with the job, and
                // the set point is the operator's.
                using (Ui.WhenShown<CargarNum>(pad => Ui.Tap(pad, "2", "2", ".", "5", "OK")))
                    Ui.Invoke(main, "OnDosisManualClick", null, EventArgs.Empty);
                Assert.Equal(22.5f, Summary(main).MainInfoCompu.LoteMap.DosisManual);
                Assert.Equal(_BackInfoPilot.ModeConsigna.Manual, BackInfo.VariModeConsigna);
                Summary(main).GetFromFile(name);
                Assert.Equal(22.5f, Summary(main).MainInfoCompu.LoteMap.DosisManual);

                // The map setpoint needs a prescription map; back in manual, the target is the
                // manual dose.
                AppState.MyMapProjectIsValid = false;
                using (Ui.Answer(true))
                    Ui.Invoke(main, "OnModeConsignaMouseDown", null, null);
                Assert.Equal(_BackInfoPilot.ModeConsigna.Manual, BackInfo.VariModeConsigna);
                AppState.MyMapProjectIsValid = true;
                Ui.Invoke(main, "OnModeConsignaMouseDown", null, null);
                Assert.Equal(_BackInfoPilot.ModeConsigna.Map, BackInfo.VariModeConsigna);
                Ui.Invoke(main, "OnModeConsignaMouseDown", null, null);
                Assert.Equal(_BackInfoPilot.ModeConsigna.Manual, BackInfo.VariModeConsigna);
                Assert.Equal(22.5f, AppState.TargetDose);
                Assert.Equal((22.5).ToString("0.00"), Ui.Field<_LabelGl.LabelGl>(main, "GlLabel8").Text);
            }
            finally
            {
                AppState.MyMapProjectIsValid = false;
                AppState.IsJobOpen = false;
                _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = false;
                _GpsHelperComun.GpsHelperComun.Status.SignAvailable = false;
            }
        }

        [Fact]
        public void ModuleFramesCarryTheOperatorsDoseAndTheRegulatorKeys()
        {
            using (var module = new PtyCable())
            using (var box = new PtyCable())
            {
                MainForm main = WorkJobTests.BehindTheGate();
                string port = BackInfo.PortModuleNumber, boxPort = BackInfo.PortModuleSwicheraNumber;
                var boxMode = BackInfo.ModuleSwichera1;
                Action<int> tick = n => { for (int i = 0; i < n; i++) Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty); };
                _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
                try
                {
                    // A job, then manual sections on the section module and the switch box, each
                    // on its port.
                    NewJob(main);
                    BackInfo.PortModuleNumber = module.ProgramPort;
                    BackInfo.PortModuleSwicheraNumber = box.ProgramPort;
                    BackInfo.ModuleSwichera1 = _BackInfoPilot.ModuleSwichera.Active;
                    BackInfo.ModesWorkSystem.PulveCorteSections = true;
                    Ui.EditSectionSync(main, (ref _BackInfoSectSyncro.BackInfoSectSyncro sync) => sync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.MANUAL);
                    Ui.Invoke(main, "SetPortsState", false, false, false);
                    Configure(main);
                    Ui.Invoke(main, "ApplyWorkModes");
                    Ui.Invoke(main, "SetPortsState", true, true, true);

                    // The manual dose key's 22.5, then preset 2 typed as 30: each is the set point
                    // the module's frame carries.
                    using (Ui.WhenShown<CargarNum>(pad => Ui.Tap(pad, "2", "2", ".", "5", "OK")))
                        Ui.Invoke(main, "OnDosisManualClick", null, EventArgs.Empty);
                    tick(3);
                    Assert.Contains(",22.5,", module.ReadUntil(",22.5,"));
                    using (Ui.WhenShown<CargarNum>(pad => Ui.Tap(pad, "3", "0", "OK")))
                        Ui.Invoke(main, "OnDosisKeyClick", Ui.Field<object>(main, "KeySimpleGl40"), EventArgs.Empty);
                    tick(3);
                    Assert.Contains(",30.0,", module.ReadUntil(",30.0,"));

                    // Holding the regulator's up key, then the switch box's plus, set the up bit of
                    // the frame's keys.
                    Ui.Invoke(main, "OnPanelPressed", null, null);
                    tick(3);
                    Assert.Contains("$PSCG,02,02,", module.ReadUntil("$PSCG,02,02,"));
                    Ui.Invoke(main, "OnPanelReleased", null, null);
                    tick(3);
                    Assert.Contains("$PSCG,02,00,", module.ReadUntil("$PSCG,02,00,"));
                    _SwicherRs232Com.SwicherRs232Com.Rs232.Frame_28_01_New = false;
                    box.Write(SerialDeviceTests.Nmea("PSCG,01,28,04,0000,"));
                    PtyCable.Wait(() => _SwicherRs232Com.SwicherRs232Com.Rs232.Frame_28_01_New);
                    tick(3);
                    Assert.Contains("$PSCG,02,02,", module.ReadUntil("$PSCG,02,02,"));
                }
                finally
                {
                    Ui.Invoke(main, "SetPortsState", false, false, false);
                    BackInfo.PortModuleNumber = port;
                    BackInfo.PortModuleSwicheraNumber = boxPort;
                    BackInfo.ModuleSwichera1 = boxMode;
                    BackInfo.ModesWorkSystem.PulveCorteSections = false;
                    Ui.Invoke(main, "ApplyWorkModes");
                    Configure(main);
                    AppState.IsJobOpen = false;
                    _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = false;
                }
            }
        }

        [Fact]
        public void AfterANewerFirmwareAnswerTheModuleGetsTheNewerSettingsImage()
        {
            using (var module = new PtyCable())
            {
                MainForm main = WorkJobTests.BehindTheGate();
                string port = BackInfo.PortModuleNumber;
                int delay = BackInfo.DelayStartToSyncGeneral;
                try
                {
                    // The section module on its port in manual sections, no wait before serving.
                    BackInfo.PortModuleNumber = module.ProgramPort;
                    BackInfo.ModesWorkSystem.PulveCorteSections = true;
                    BackInfo.DelayStartToSyncGeneral = 0;
                    Ui.EditSectionSync(main, (ref _BackInfoSectSyncro.BackInfoSectSyncro sync) => sync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.MANUAL);
                    Configure(main);
                    Ui.Invoke(main, "ApplyWorkModes");

                    // The customer menu asked for the version and the sync; the module answers
                    // firmware 251, a newer one: the image sent is the newer, 41 bytes.
                    SectionFlags.VersionRequested = SectionFlags.SyncRequested = true;
                    var device = new System.Threading.Thread(() =>
                    {
                        module.ReadUntil("\r\n");
                        module.Write(SerialDeviceTests.Nmea("PSCG,50,02,FB,"));
                    });
                    device.Start();
                    Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
                    Assert.True(device.Join(3000));
                    Assert.True(AppState.IsNewFirmware);
                    Assert.StartsWith("$PSCG,40,0029,0000,", module.ReadUntil("\r\n"));
                }
                finally
                {
                    Ui.Invoke(main, "SetPortsState", false, false, false);
                    BackInfo.PortModuleNumber = port;
                    BackInfo.DelayStartToSyncGeneral = delay;
                    BackInfo.ModesWorkSystem.PulveCorteSections = false;
                    Ui.WithoutUnlocks(main);
                }
            }
        }

        [Fact]
        public void FlowMasterFramesTankLevelAndLowTankAlarm()
        {
            using (var cable = new PtyCable())
            {
                MainForm main = WorkJobTests.BehindTheGate();
                var mode = BackInfo.ModuleMFRMode1;
                string port = BackInfo.PortModuleMFRNumber;
                short minimum = BackInfo.RegLevelMinimumTank;
                var master = Ui.Field<_MasterFlowRs232Com.MasterFlowRs232Com>(main, "masterFlowPort");
                try
                {
                    // The flow master on its port, a tank minimum of 1200 l, and no section
                    // module, which would take the job's messages (nor a failure one of an
                    // earlier test reported).
                    Ui.WithoutUnlocks(main);
                    _PanelSectCorteGl.PanelSectCorteGl.Fail.SomeFail = false;
                    BackInfo.ModuleMFRMode1 = _BackInfoPilot.ModuleMFRMode.OnlyFlow;
                    BackInfo.PortModuleMFRNumber = cable.ProgramPort;
                    BackInfo.RegLevelMinimumTank = 1200;
                    Configure(main);
                    using (Ui.Answer(true))
                        Ui.Invoke(main, "SetPortsState", false, false, true);
                    Assert.True(master.serialPort1.IsOpen);

                    // A new job from the job manager resets the flow master's applied quantity.
                    // The manager holds the ports closed: the frame goes out with the next cycle's.
                    _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
                    string job = "j" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    using (Ui.Answer(true))
                    using (Ui.WhenShown<_GestionMapPilot.GestionMapPilot>(f =>
                    {
                        Ui.WhenShown<_CargarText.CargarText>(t => { t.ResuText.Text = job; Ui.Tap(t, "OK"); });
                        Ui.Field<Button>(f, "ButtNewJob").PerformClick();
                    }))
                        Ui.Invoke(main, "OnGestionMapClick", null, EventArgs.Empty);
                    Assert.True(AppState.IsJobOpen);
                    Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
                    Assert.Contains("$PSCG,04,", cable.ReadUntil("$PSCG,04,"));

                    // The tank level key: the level typed goes out to the flow master.
                    using (Ui.WhenShown<CargarNum>(pad => Ui.Tap(pad, "1", "5", "0", "0", "OK")))
                        Ui.Invoke(main, "OnSetTankLevelClick", null, EventArgs.Empty);
                    string expected = SerialDeviceTests.Nmea("PSCG,01,05DC,");
                    Assert.Contains(expected, cable.ReadUntil(expected));
                    Assert.True(ModuleEnableFlags.LowTankWarningPending);

                    // Opened again from the job manager, the job gives back the quantity applied,
                    // then the tank level.
                    using (Ui.Answer(true))
                        OpenFromJobManager(main, "ListJobs", job, "ButtOpenJob");
                    Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
                    Assert.Contains("$PSCG,03,", cable.ReadUntil(expected));

                    // The flow master reports master on, 95.5 l/ha and 900 l in the tank: the main
                    // timer takes the frames, and while working the level under the minimum
                    // raises the low-tank alarm and its message once.
                    _MasterFlowRs232Com.MasterFlowRs232Com.Status.Master = false;
                    _MasterFlowRs232Com.MasterFlowRs232Com.Rs232.Frame_27_02_New = false;
                    cable.Write(SerialDeviceTests.Nmea("PSCG,01,27,01,"));
                    cable.Write(SerialDeviceTests.Nmea("PSCG,02,27,12.5,95.5,0384,"));
                    PtyCable.Wait(() => _MasterFlowRs232Com.MasterFlowRs232Com.Rs232.Frame_27_02_New);
                    AutoPlayState.IsWorking = true;
                    using (Ui.Answer(true))
                        for (int i = 0; i < 40; i++)
                            Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
                    Assert.True(_MasterFlowRs232Com.MasterFlowRs232Com.Status.Master);
                    Assert.Equal(95.5f, _MasterFlowRs232Com.MasterFlowRs232Com.Status.LxHa);
                    Assert.Equal(900, _MasterFlowRs232Com.MasterFlowRs232Com.Status.LevelTank);
                    Assert.True(ModuleEnableFlags.LowTank);
                    Assert.False(ModuleEnableFlags.LowTankWarningPending);
                    Assert.EndsWith("I00023" + _GetStringIdiomaLight.GetStringIdiomaLight.GetString(721), Ui.Field<_LabelGl.LabelGl>(main, "GlLabel1").Text);
                }
                finally
                {
                    AutoPlayState.IsWorking = false;
                    AppState.IsJobOpen = false;
                    _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = false;
                    master.serialPort1.Close();
                    BackInfo.ModuleMFRMode1 = mode;
                    BackInfo.PortModuleMFRNumber = port;
                    BackInfo.RegLevelMinimumTank = minimum;
                    // The job manager saved the settings with the flow master on.
                    BackInfo.SaveToRegistry(StringTable.Get(1550427150u));
                    Configure(main);
                }
            }
        }

        [Fact]
        public void ToolMonitorOpensThePortItsSettingNames()
        {
            using (var cable = new PtyCable())
            {
                MainForm main = WorkJobTests.BehindTheGate();
                string port = BackInfo.ToolMonitorPortName;
                bool enable = BackInfo.ToolMonitorRunAppEnable;
                try
                {
                    // The port and the switch as the other-settings dialog saves them.
                    BackInfo.ToolMonitorPortName = cable.ProgramPort;
                    BackInfo.ToolMonitorRunAppEnable = true;
                    Configure(main);
                    Ui.Invoke(main, "SetPortsState", false, false, true);
                    Assert.StartsWith("-7889879481-788987968", cable.ReadUntil("-7889879481-788987968", 3500));
                }
                finally
                {
                    Ui.Invoke(main, "SetPortsState", false, false, false);
                    BackInfo.ToolMonitorPortName = port;
                    BackInfo.ToolMonitorRunAppEnable = enable;
                    Configure(main);
                }
            }
        }

        [Fact]
        public void TheCameraKeyOpensTheCameraProgramBesideTheProgram()
        {
            MainForm main = WorkJobTests.BehindTheGate();
            string camera = AppState.AppDirectory + StringTable.ee(1550419883);
            File.WriteAllText(camera, "");
            try
            {
                Ui.Invoke(main, "OnOpenCameraClick", null, EventArgs.Empty);
                Assert.True(Ui.Field<CWinceSpecial.CTalkBar>(main, "TalkBar").IsCamaraVisible());
            }
            finally
            {
                File.Delete(camera);
            }
        }

        // An application map: one square polygon (corners clockwise) per dose, side by side.
        internal static void WriteMap(string dir, string name, double lon, double lat, double dx, double dy, float[] doses)
        {
            var rings = new CPointD[doses.Length][];
            for (int k = 0; k < doses.Length; k++)
            {
                double x0 = lon + k * dx;
                rings[k] = new[] { new CPointD(x0, lat), new CPointD(x0, lat + dy), new CPointD(x0 + dx, lat + dy), new CPointD(x0 + dx, lat), new CPointD(x0, lat) };
            }
            GuidanceTests.WriteShapefile(dir, name, rings, doses);
        }

        [Fact]
        public void PrescriptionMapFollowsTheMachine()
        {
            MainForm main = WorkJobTests.BehindTheGate();
            var miniMap = Ui.Field<_MiniMapGl.MiniMapGl>(main, "miniMap");
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
            _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
            var setpoint = BackInfo.VariModeConsigna;
            try
            {
                // Three squares of about 100 m, doses 60, 90 and 150, in the maps folder.
                double lon = -91.75, lat = 41.5;
                string map = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
                WriteMap(_ShpAppJr.ShpAppJr.PathWorks, map, lon, lat, 0.0012, 0.0009, new float[] { 60, 90, 150 });
                NewJob(main);

                // The job manager opens the map; the mini map's key refers it to GPS.
                using (Ui.Answer(true))
                    OpenFromJobManager(main, "ListApps", map, "ButtOpenApp");
                Assert.True(AppState.MyMapProjectIsValid);
                Assert.Equal(map, BackInfo.MapAppFile);
                _GpsHelperComun.GpsHelperComun.Setup.SetPointReference(lat, lon, 0d);
                Ui.Invoke(main, "OnReferenceToGpsClick", null, EventArgs.Empty);
                Assert.True(miniMap.ToReferenceToGps);
                miniMap.Visible = true;

                // Map setpoint: the main timer hands the machine's place and heading to the mini
                // map, and the dose the renderer gives under it (drawn around the machine) is the
                // target: 90 in the middle square, 0 outside every square.
                BackInfo.VariModeConsigna = _BackInfoPilot.ModeConsigna.Map;
                using (new GlWindow())
                    foreach (var (x, dose) in new[] { (150f, 90f), (400f, 0f) })
                    {
                        CurveData.PointCurrentAverage = new CPointF(x, 50);
                        CurveData.HeadingCurrentAverage = x / 10;
                        for (int i = 0; i < 3; i++)
                            Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
                        Ui.Invoke(main, "DrawFrame");
                        Ui.Invoke(main, "DrawFrame");
                        Assert.Equal(x / 10, miniMap.Angle);
                        Assert.Equal(dose, AppState.TargetDose);
                    }
            }
            finally
            {
                miniMap.Visible = false;
                miniMap.ToReferenceToGps = false;
                BackInfo.VariModeConsigna = setpoint;
                AppState.MyMapProjectIsValid = false;
                AppState.IsJobOpen = false;
                _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = false;
                _GpsHelperComun.GpsHelperComun.Status.SignAvailable = false;
            }
        }
    }
}
