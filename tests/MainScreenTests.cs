using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using _MensajesPro;
using BackInfo = _BackInfoPilot.BackInfoPilot;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The main screen behind the licence gate. The main window is built as the program builds it;
    /// with no key its gate refuses (the operator declines to load a file) and the constructor
    /// returns with the control tree and the settings in place. The test then does what the
    /// constructor does behind the gate (the configuration, the modes, the threads), never the
    /// gate itself, and draws and presses keys on that window's own tree and methods.
    /// </summary>
    public class MainScreenTests
    {
        static readonly FieldInfo[] Statics = typeof(MainForm).GetFields(BindingFlags.Static | BindingFlags.NonPublic);

        static MainForm Build()
        {
            MainForm main = Ui.BuildMainWindow();
            // What the constructor sets up behind the gate, short of the configuration (it would
            // set the parts' statics other tests rely on), the threads and the ports.
            Call(main, "UpdateInfoPanels");
            BackInfo.ModeLightingMap = _BackInfoPilot.ModeLighting.Day;
            return main;
        }

        static object Call(MainForm main, string name, params object[] args)
        {
            MethodInfo m = typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            return m.Invoke(main, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args);
        }

        static object Get(object main, string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(main);
        }

        static void Set(string name, object value)
        {
            typeof(MainForm).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        // One frame of the main window, as the screen shows it.
        static Bitmap Frame(MainForm main)
        {
            Call(main, "DrawFrame");
            Application.DoEvents();
            System.Diagnostics.Process.Start("import", "-window root /tmp/mainscreen.png").WaitForExit();
            using (var file = new Bitmap("/tmp/mainscreen.png"))
                return new Bitmap(file);
        }

        // Whether the colour is drawn anywhere on the screen.
        static bool Shows(Bitmap bmp, Color color)
        {
            for (int y = 0; y < bmp.Height; y += 2)
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    if (Math.Abs(c.R - color.R) + Math.Abs(c.G - color.G) + Math.Abs(c.B - color.B) < 8)
                        return true;
                }
            return false;
        }

        [Fact]
        public void OneFrameDrawsTheFieldAndTheKeys()
        {
            MainForm main = Build();
            // A strip covered 6 m wide up to the machine, an AB line beside it and the machine's bar.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            System.IO.Directory.CreateDirectory(dir);
            // The parts as the factory settings configure them, whatever earlier tests stored.
            BackInfo.ValoresFabrica();
            Call(main, "ApplyConfiguration");
            GuidanceTests.MapAtRest();
            CurveData.PointCurrentAverage = new TypesPoint.CPointF(0, 0);
            CurveData.HeadingCurrentAverage = 0;
            _MapJobJr.MapJobJr.PathWorks = dir;
            _MapJobJr.MapJobJr.CreateNewWork("job", new TypesPoint.CPointD(-91.75, 41.5));
            _MapJobJr.MapJobJr.WidthWork = 6;
            _MapJobJr.MapJobJr.UpdateSectionsLists(3, new float[] { 2, 2, 2 });
            _MapJobJr.MapJobJr.ProcessSects.ModeAuto = false;
            _MapJobJr.MapJobJr.PlayMapeo = true;
            _MapJobJr.MapJobJr.ProcessSects.UpdateSectionsPaint(7);
            for (int y = -100; y <= 0; y += 2)
                _MapJobJr.MapJobJr.PointCurrentRelative = new TypesPoint.CPointF(0, y);
            _MapJobJr.MapJobJr.ProcessSects.UpdateSectionsPaint(0);
            _MapJobJr.MapJobJr.PlayMapeo = false;
            _MapJobJr.MapJobJr.Alfa = 1;
            _MapJobJr.MapJobJr.ColorNoOverlap = Color.Green;
            _MapJobJr.MapJobJr.ToReferenceToGps = true;
            _LinePatron.LinePatron.Setup.AnchoLabor = 6;
            _LinePatron.LinePatron.Setup.AspectLine.Color1 = Color.Red;
            _LinePatron.LinePatron.Setup.AspectParalell.Color1 = Color.Blue;
            _LinePatron.LinePatron.Status.IsProcessLine = false;
            _LinePatron.LinePatron.Status.IsProcessHead = false;
            _LinePatron.LinePatron.PointCurrentRelative = new TypesPoint.CPointF(0, 0);
            _LinePatron.LinePatron.LoadPatronFromTwoPoint(false, new TypesPoint.CPointF(-9, -100), new TypesPoint.CPointF(-9, 100));
            BackInfo.TypeOfGuie = TypesPoint.TypeCuves.Lines;
            _MachineGl.MachineGl.AnchoLabor = 6;
            _MachineGl.MachineGl.SectionsUpdateLists(3, new float[] { 2, 2, 2 });
            _MachineGl.MachineGl.ColorBarA = Color.Orange;
            _MachineGl.MachineGl.AlfaBar = 1;
            Set("MinimumHeading", BackInfo.Rendering.CameraVertAngleConst);
            using (new GlWindow())
            {
                // At the widest zoom and, after the zoom-in key, at the closest: the coverage, the
                // line and its pass, the machine's bar, the day field and the keys.
                BackInfo.Zoom = BackInfo.ZoomMax;
                for (int press = 0; press < 2; press++)
                {
                    using (Bitmap bmp = Frame(main))
                    {
                        foreach (var color in new[] { Color.Green, Color.Red, Color.Blue, Color.Orange })
                            Assert.True(Shows(bmp, color), color.Name + " at zoom " + BackInfo.Zoom);
                        Assert.True(bmp.GetPixel(900, 300).GetBrightness() > 0.95f);
                        Assert.True(bmp.GetPixel(200, 10).GetBrightness() < 0.2f);
                        Assert.True(bmp.GetPixel(50, 510).GetBrightness() < 0.2f);
                    }
                    for (int i = 0; i < 20; i++)
                        Call(main, "OnZoomInClick");
                }
                Assert.Equal(BackInfo.ZoomMin, (float)BackInfo.Zoom);
                // The passes follow the machine: 30 m beside the line it is on the fifth pass.
                _LinePatron.LinePatron.PointCurrentRelative = new TypesPoint.CPointF(21, 0);
                Frame(main).Dispose();
                Assert.Equal(5, Math.Abs(_LinePatron.LinePatron.Status.Pass));

                // A curve recorded north from the machine, loaded as the main window loads it: 6.5 m
                // east the passes move to the first on the right and the light bar takes its segment.
                _CurvesMat.CurvesMat.PathWorks = dir;
                _CurvesMat.CurvesMat.Setup.AnchoLabor = 6;
                _CurvesCreate.CurvesCreate.Setup.AnchoLabor = 6;
                _CurvesMat.CurvesMat.ProcessLoadPatron.SetPointA();
                for (int y = 0; y <= 100; y += 5)
                    _CurvesMat.CurvesMat.ProcessLoadPatron.UpdatePoint(new TypesPoint.CPointF(0, y));
                _CurvesMat.CurvesMat.ProcessLoadPatron.SetPointB();
                _CurvesCreate.CurvesCreate.SetPatternCurve(_CurvesMat.CurvesMat.Curves.Org.Pattern.ToArray(), dir + "\\curve");
                _CurvesMat.CurvesMat.ProccessFile.LoadListsFromFileParalell("curve");
                BackInfo.TypeOfGuie = TypesPoint.TypeCuves.Curve;
                CurveData.PointCurrentAverage = new TypesPoint.CPointF(0, 50);
                _CurvesMat.CurvesMat.UpdateSegmentToGuie();
                Frame(main).Dispose();
                Assert.Equal(0, _CurvesMat.CurvesMat.Status.Pass);
                CurveData.PointCurrentAverage = new TypesPoint.CPointF(6.5f, 50);
                Frame(main).Dispose();
                Assert.Equal(1, _CurvesMat.CurvesMat.Status.Pass);
                Assert.InRange(_PatronGuieLine.PatronGuieLine.GuiePointA.X, 5.5f, 6.5f);
                BackInfo.TypeOfGuie = TypesPoint.TypeCuves.Lines;
                CurveData.PointCurrentAverage = new TypesPoint.CPointF(0, 0);
                BackInfo.Zoom = 20.1f;
            }
        }

        [Fact]
        public void KeysZoomRotateLightMiniMapAndPanels()
        {
            MainForm main = Build();
            using (new GlWindow())
            {
                // The key with the plus icon (as the speed and mini-map plus keys) zooms in by
                // ZoomMulti; the one with the minus icon zooms back out.
                BackInfo.Zoom = 40f;
                AutosteerTests.Key(main, "KeySimpleGl1");
                Assert.Equal(40f * BackInfo.ZoomMulti, (float)BackInfo.Zoom, 3);
                AutosteerTests.Key(main, "KeySimpleGl2");
                Assert.Equal(40f, (float)BackInfo.Zoom, 3);
                BackInfo.Zoom = 20.1f;

                // Rotate: the top view; reset: the kept camera angle.
                Call(main, "OnRotateViewClick");
                Assert.Equal(0f, (float)Get(null, "MinimumHeading"));
                Call(main, "OnResetViewClick");
                Assert.Equal(BackInfo.Rendering.CameraVertAngleConst, (float)Get(null, "MinimumHeading"));

                // Night: the field goes black.
                Call(main, "OnLightingModeClick");
                Assert.Equal(_BackInfoPilot.ModeLighting.Night, BackInfo.ModeLightingMap);
                Assert.Equal(Color.Black.ToArgb(), Frame(main).GetPixel(512, 300).ToArgb());
                Call(main, "OnLightingModeClick");
                Assert.True(Frame(main).GetPixel(512, 300).GetBrightness() > 0.95f);

                // Mini map shown and hidden again.
                var miniMap = (_MiniMapGl.MiniMapGl)Get(main, "miniMap");
                _GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
                _GpsHelperComun.GpsHelperComun.Status.SignAvailable = true;
                // With no map project the key refuses: the map stays hidden.
                Call(main, "OnMiniMapToggleClick");
                Assert.False(miniMap.Visible);
                miniMap.Visible = true;
                Call(main, "OnMiniMapHideClick");
                Assert.False(miniMap.Visible);

                // The mini map zooms only in GPS reference.
                BackInfo.MapAppZoomGrf = 2f;
                miniMap.ToReferenceToGps = false;
                Call(main, "OnMapZoomInClick");
                Assert.Equal(2f, BackInfo.MapAppZoomGrf);
                miniMap.ToReferenceToGps = true;
                Call(main, "OnMapZoomInClick");
                Assert.Equal(2.6f, miniMap.ZoomGrf, 3);
                Call(main, "OnMapZoomOutClick");
                Assert.Equal(2f, BackInfo.MapAppZoomGrf, 3);
                miniMap.ToReferenceToGps = false;

                // The info panels go to their stored places.
                BackInfo.Menu.PanelPatronGuideCurve_Left = 123;
                BackInfo.Menu.PanelPatronGuideCurve_Top = 45;
                BackInfo.Menu.PanelInfoMatu_Left = 300;
                BackInfo.Menu.PanelInfoMatu_Top = 60;
                Call(main, "UpdatePanelsLayout");
                Assert.Equal(new Point(123, 45), ((Control)Get(main, "ControlPanelInfo3")).Location);
                Assert.Equal(new Point(300, 60), ((Control)Get(main, "ControlPanelInfo2")).Location);

                // Back to the manual setpoint from the map is always allowed; in manual the keys
                // show the job's manual dose.
                var job = (_SeriInfoPilot.SeriInfo)Get(main, "seriInfo");
                job.MainInfoCompu.LoteMap.DosisManual = 12.5f;
                BackInfo.VariModeConsigna = _BackInfoPilot.ModeConsigna.Map;
                Call(main, "OnModeConsignaMouseDown", null, null);
                Assert.Equal(_BackInfoPilot.ModeConsigna.Manual, BackInfo.VariModeConsigna);
                Assert.Equal((12.5).ToString("0.00"), ((_LabelGl.LabelGl)Get(main, "GlLabel8")).Text);
            }
        }
    
        [Fact]
        public void SaveAndExitSavesTheSettingsAndEndsTheThreads()
        {
            MainForm main = Build();
            using (new GlWindow())
            {
                // The constructor's last steps behind the gate: both threads, then the busy depth.
                var update = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), main, "MainLoop"));
                var work = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), main, "RunWorkerLoop"));
                Set("UpdateThread", update);
                main.ProcessingThread = work;
                Set("IsAutoMode", false);
                main.IsBusy = false;
                update.Start();
                work.Start();
                Set("busyDepth", 0);
                Thread.Sleep(300);

                BackInfo.Zoom = 77f;
                using (Ui.Answer(true))
                    Call(main, "OnSaveAndExit");

                Assert.False(update.IsAlive);
                Assert.False(work.IsAlive);
                Assert.True(main.IsBusy);
                BackInfo.Zoom = 1f;
                BackInfo.GetInfoFromRegistry(StringTable.Get(1550427150u), true);
                Assert.Equal(77f, (float)BackInfo.Zoom);
                Set("UpdateThread", null);
            }
        }
    }
}
