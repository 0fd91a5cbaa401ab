using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using _MensajesPro;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The jobs an operator runs from the main screen, tried behind the licence gate: the main
    /// window is built on a machine without a key (the gate refuses, as it must), and the test
    /// then sets up what the constructor sets up after the gate (the job manager, the settings
    /// applied) and runs the main window's own job code.
    /// </summary>
    public class WorkJobTests
    {
        internal static MainForm BehindTheGate()
        {
            MainForm main = Ui.BuildMainWindow();
            typeof(MainForm).GetField("MapManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new _GestionMapPilot.GestionMapPilot(StringTable.Get(1550427150u)));
            DoseAndMapTests.Configure(main);
            _MapCsv.MapCsv.PathWorks = AppState.WorkDirectory;
            _MapJobJr.MapJobJr.PathWorks = AppState.WorkDirectory;
            _FlagGl.FlagGl.PathWorks = AppState.WorkDirectory;
            _LinePatron.LinePatron.Setup.PathWorks = AppState.WorkDirectory;
            return main;
        }

        static string NextFree(MainForm main)
        {
            return (string)typeof(MainForm).GetMethod("NextFreeFileName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
        }

        [Fact]
        public void NewJobOpenAgainAndExportToUsb()
        {
            MainForm main = BehindTheGate();
            string name = NextFree(main);
            Ui.Invoke(main, "StartNewWork", name);
            Assert.True(AppState.IsJobOpen);
            Assert.Equal(name, _BackInfoPilot.BackInfoPilot.FileToJob);
            // Once the job's file stands in the jobs folder, the next free name is another.
            File.WriteAllText(AppState.WorkDirectory + StringTable.ee(1550428136) + name + StringTable.ee(1550419707), "");
            Assert.NotEqual(name, NextFree(main));

            // The summary is saved with the job and read back when the job is opened.
            _SeriInfoPilot.SeriInfo info = Ui.Field<_SeriInfoPilot.SeriInfo>(main, "seriInfo");
            info.MainInfoCompu.LoteMap.DosisManual = 12.5f;
            info.SetNameRange("R7");
            info.Save(name);
            info.ResetInfoMap();
            info.SetNameRange("");
            AppState.IsJobOpen = false;
            Ui.Invoke(main, "LoadWorkFromFile", name, true, false);
            Assert.True(AppState.IsJobOpen);
            Assert.Equal(12.5f, info.MainInfoCompu.LoteMap.DosisManual);
            Assert.Equal("R7", info.MainInfoCompu.Varios.NameRange);

            // Export to the USB folder copies the job's files into the job's folder there (the
            // separator and the file pattern are hidden strings: their tokens stand in).
            string usb = Path.Combine(Path.GetTempPath(), "usb17");
            if (Directory.Exists(usb))
                Directory.Delete(usb, true);
            Directory.CreateDirectory(usb + "/d");
            _BackInfoPilot.BackInfoPilot.DriveUSB = usb + "/d";
            string sep = StringTable.ee(1550428136);
            string file = name + StringTable.ee(1550419964);
            File.WriteAllText(Path.Combine(AppState.WorkDirectory, file), "job");
            using (Ui.Answer(true))
                Ui.Invoke(main, "OnExportToUsbClick", null, EventArgs.Empty);
            Assert.Equal("job", File.ReadAllText(usb + "/d" + sep + name + sep + file));
            AppState.IsJobOpen = false;
        }

        [Fact]
        public void AHeadlandDrivenAroundTheFieldIsClosedWithItsAreaAndSaved()
        {
            MainForm main = BehindTheGate();
            Ui.Invoke(main, "StartNewWork", NextFree(main));
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
            // The headland key offers the references; the first starts the headland here.
            AutosteerTests.Key(main, "KeySimpleGl8");
            TypesPoint.CPointF p = new TypesPoint.CPointF(0, 0);
            CurveData.PointCurrentAverage = _LinePatron.LinePatron.PointCurrentRelative = p;
            AutosteerTests.Key(main, "KeySimpleGl10");
            // Round a 100 m square, as the navigation update leaves each position.
            foreach (var step in new[] { new TypesPoint.CPointF(0, 10), new TypesPoint.CPointF(10, 0), new TypesPoint.CPointF(0, -10), new TypesPoint.CPointF(-10, 0) })
                for (int i = 0; i < 10; i++)
                {
                    p = new TypesPoint.CPointF(p.X + step.X, p.Y + step.Y);
                    CurveData.PointCurrentAverage = _LinePatron.LinePatron.PointCurrentRelative = p;
                }
            string[] lines = null;
            Ui.WhenShown<CreatePatronGuieOrHeadForm>(f => { lines = f.Controls.OfType<Label>().Select(l => l.Text).ToArray(); f.Close(); });
            AutosteerTests.Key(main, "KeySimpleGl8");
            Assert.EndsWith("1.00" + _BackInfoPilot.BackInfoPilot.Language.L_Cabec_Ha, lines[1]);
            Assert.EndsWith("400.00" + _BackInfoPilot.BackInfoPilot.Language.L_Cabec_M, lines[2]);
            Assert.True(File.Exists(_LinePatron.LinePatron.Setup.PathWorksFile + "\\" + "P_Head.tco"));
            AppState.IsJobOpen = false;
        }

        [Fact]
        public void TheLightBarShowsTheDistanceToTheLinesPassAndTheShiftKeyMovesThePasses()
        {
            MainForm main = BehindTheGate();
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
            Ui.WithoutUnlocks(main);
            // A new job from the job manager, under the name it offers.
            using (Ui.WhenShown<_GestionMapPilot.GestionMapPilot>(f =>
            {
                Ui.WhenShown<_CargarText.CargarText>(t => Ui.Tap(t, "OK"));
                Ui.Field<Button>(f, "ButtNewJob").PerformClick();
            }))
                Ui.Invoke(main, "OnGestionMapClick", null, EventArgs.Empty);
            // An AB line north along x = 5, A and B pressed where the navigation update leaves
            // the machine.
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Lines;
            CurveData.PointCurrentAverage = _LinePatron.LinePatron.PointCurrentRelative = new TypesPoint.CPointF(5, 0);
            Ui.Invoke(main, "RunLineGuidance");
            _LinePatron.LinePatron.PointCurrentRelative = new TypesPoint.CPointF(5, 100);
            Ui.Invoke(main, "RunLineGuidance");

            // 1.5 m east of it: the frame gives the light bar the pass the machine is on, and the
            // timer shows the distance.
            CurveData.PointCurrent = CurveData.PointCurrentAverage = _LinePatron.LinePatron.PointCurrentRelative = new TypesPoint.CPointF(6.5f, 50);
            using (new GlWindow())
                Ui.Invoke(main, "DrawFrame");
            for (int i = 0; i < 20; i++)
                Ui.Invoke(main, "OnMainTimerTick", null, EventArgs.Empty);
            Assert.Equal(1.5, Math.Abs(Ui.Field<double>(Ui.Field<object>(main, "CentreGuideGl"), "_distance")), 3);

            // The shift key, with the receiver still sending its fixes, moves the passes by that distance, onto
            // the machine.
            _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
            AutosteerTests.Key(main, "KeySimpleGl16");
            Assert.Equal(6.5f, _LinePatron.LinePatron.GetPointAFromCurrent().X, 3);
            AppState.IsJobOpen = false;
        }
    }
}
