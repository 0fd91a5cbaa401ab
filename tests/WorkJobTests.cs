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
    }
}
