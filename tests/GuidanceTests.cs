using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TypesPoint;
using Xunit;
using _CurvesCreate;
using _CurvesMat;
using _FlagGl;
using _GeometryGuaja;
using _LinePatron;
using _MachineGl;
using _MensajesPro;
using _MapJobJr;
using _OpenGLControl;
using _PatronGuieLine;
using _PilotHelper;
using _RenderingEngine;
using _ShpAppJr;
using _ShpSupport;
using NozzleSpray;

namespace FieldTerminal.Tests
{
    public class GuidanceTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A value of a guide record, decoded as the main window does (MainForm.GuideUpload).</summary>
        static double GuideValue(byte[] data, int offset)
        {
            uint first = BitConverter.ToUInt32(data, offset);
            double value = (first >> 2) + BitConverter.ToUInt32(data, offset + 4) / 4.211081216e+09;
            return (first & 3u) == 0 ? -value : value;
        }

        static void Near(CPointF expected, CPointF actual, double tolerance)
        {
            Assert.InRange(GeometryGua.DistanceTwoPointF(expected, actual), 0, tolerance);
        }

        [Fact]
        public void AbLineGivesPassesAndOffsetFromNearestPass()
        {
            string dir = NewDir();
            LinePatron.Setup.PathWorks = dir;
            LinePatron.CreateNewWork("ab");
            LinePatron.Setup.AnchoLabor = 20;
            var a = new CPointF(0, 0);
            var b = new CPointF(0, 100);
            LinePatron.PointCurrentRelative = a;
            LinePatron.ProcessTypePoint(a, TypePointCuves.StartLine, TypeReferToGenerateCurve.None);
            LinePatron.PointCurrentRelative = new CPointF(0, 50);
            LinePatron.PointCurrentRelative = b;
            LinePatron.ProcessTypePoint(b, TypePointCuves.EndLine, TypeReferToGenerateCurve.None);

            // The guide line runs north, extended 50 m at each end, and is saved with the job.
            Assert.True(LinePatron.Status.IsLineABLoad());
            Near(new CPointF(0, -50), LinePatron.GetPointAFromOrg(), 1e-3);
            Near(new CPointF(0, 150), LinePatron.GetPointBFromOrg(), 1e-3);
            Assert.Equal(0f, LinePatron.Status.PatronInfo.SlopeAbGrades, 3);

            // 43 m east is nearest to the pass two widths to the right, 3 m right of it.
            var p = new CPointF(43, 60);
            LinePatron.PointCurrentRelative = p;
            LinePatron.UpdateThreeParalell(false);
            Assert.Equal(-2, LinePatron.Status.Pass);
            Near(new CPointF(40, -50), LinePatron.GetPointAFromCurrent(), 1e-3);
            Near(new CPointF(40, 150), LinePatron.GetPointBFromCurrent(), 1e-3);

            // A job loaded while a line is being captured ends the capture.
            LinePatron.ProcessTypePoint(p, TypePointCuves.StartLine, TypeReferToGenerateCurve.None);
            LinePatron.ClearAllList();
            Assert.True(LinePatron.LoadPatronFromFile("ab"));
            LinePatron.PointCurrentRelative = p;
            Assert.False(LinePatron.Status.IsProcessLine);
            Near(new CPointF(0, 150), LinePatron.GetPointBFromOrg(), 1e-3);

            // The guide file for the steering controller: origin record and the line A·x + B·y + C = 0.
            byte[] guide = PilotHelper.PatronGuide.GetFullLineCanSteer(41.5, -91.75, LinePatron.GetPointAFromOrg(), LinePatron.GetPointBFromOrg());
            Assert.Equal(2 * 69, guide.Length);
            Assert.Equal(41.5, BitConverter.ToUInt32(guide, 7) / 1e+07 - 90d, 6);
            Assert.Equal(-91.75, BitConverter.ToUInt32(guide, 11) / 1e+07 - 180d, 6);
            double la = GuideValue(guide, 74), lb = GuideValue(guide, 82), lc = GuideValue(guide, 90);
            foreach (var q in new[] { new CPointF(0, -50), new CPointF(0, 150), new CPointF(0, 7) })
                Assert.Equal(0, la * q.X + lb * q.Y + lc, 4);
            // Positive to the right of A to B.
            Assert.Equal(40, la * 40 + lb * 7 + lc, 4);

            // A line whose file cannot be written (a folder holds its name) shows why.
            string file = LinePatron.Setup.PathWorksFile + "\\" + "P_ABOrg.tco";
            File.Delete(file);
            Directory.CreateDirectory(file);
            string shown = null;
            Ui.WhenShown<CMensajeOK>(m => { shown = m.label1.Text; m.Close(); });
            LinePatron.ProcessTypePoint(p, TypePointCuves.StartLine, TypeReferToGenerateCurve.None);
            LinePatron.ProcessTypePoint(b, TypePointCuves.EndLine, TypeReferToGenerateCurve.None);
            Assert.Contains("P_ABOrg.tco", shown);
        }

        static List<CPointF> RecordCurve()
        {
            // 60 m north, then a quarter turn to the right on a 150 m radius, in 1 m steps.
            CurvesMat.ProcessLoadPatron.SetPointA();
            for (int y = 0; y <= 60; y++)
                CurvesMat.ProcessLoadPatron.UpdatePoint(new CPointF(0, y));
            for (int s = 1; s <= 235; s++)
            {
                double th = s / 150.0;
                CurvesMat.ProcessLoadPatron.UpdatePoint(new CPointF((float)(150 - 150 * Math.Cos(th)), (float)(60 + 150 * Math.Sin(th))));
            }
            CurvesMat.ProcessLoadPatron.SetPointB();
            return CurvesMat.Curves.Org.Pattern;
        }

        static float DistanceToPath(CPointF p, IList<CPointF> path)
        {
            float best = float.MaxValue;
            for (int i = 1; i < path.Count; i++)
                best = Math.Min(best, GeometryGua.GetDistanceAbsToSegment(p, path[i - 1], path[i]));
            return best;
        }

        [Fact]
        public void RecordedCurveGivesParallelPassesAndOffset()
        {
            string dir = NewDir();
            CurvesMat.PathWorks = dir;
            CurvesMat.Setup.AnchoLabor = 20;
            CurvesCreate.Setup.AnchoLabor = 20;
            CurvesCreate.Setup.CountCurvesMax = 3;
            var pattern = RecordCurve();
            Assert.InRange(pattern.Count, 10, 60);

            // As the main window does: the passes are generated from the pattern, written under the
            // job's name and loaded for guidance.
            CurvesCreate.SetPatternCurve(pattern.ToArray(), dir + "\\" + "curve");
            // Loaded far from every pass, the work starts on the pattern.
            CurvesMat.PointCurrent = new CPointF(500, 500);
            CurvesMat.ProccessFile.LoadListsFromFileParalell("curve");
            Assert.True(CurvesMat.Status.ThereIsCurve);
            Assert.Equal(0, CurvesMat.Status.Pass);
            Assert.Equal(CurvesMat.Curves.Job.Pattern.Count, CurvesMat.ThreePassWork.PassWorkCentral.Count);
            Assert.Equal(3, CurvesMat.Curves.IndexsRight.Count);
            Assert.Equal(3, CurvesMat.Curves.IndexsLeft.Count);
            var org = CurvesMat.Curves.Job.Pattern;
            for (int k = 0; k < 3; k++)
            {
                var right = CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[k].Offset, CurvesMat.Curves.IndexsRight[k].Count);
                var left = CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[k].Offset, CurvesMat.Curves.IndexsLeft[k].Count);
                foreach (var q in right.Concat(left))
                    Assert.InRange(DistanceToPath(q, org), 20 * (k + 1) - 0.5, 20 * (k + 1) + 0.5);
                // Right passes lie east of the northward start, left ones west.
                Assert.True(right[1].X > 0 && left[1].X < 0);
            }

            // 23 m east of the start: on the first pass to the right, 3 m right of it.
            var p = new CPointF(23, 30);
            CurvesMat.PointCurrent = p;
            CurvesMat.UpdateSegmentToGuie();
            Assert.Equal(1, CurvesMat.Status.Pass);

            // Driving on east at speed, only the neighbouring passes are checked: on the outermost
            // right pass, 63 m east, the pass stays the third, never one past it.
            foreach (float x in new[] { 43f, 63f, 63f, 63f })
            {
                CurvesMat.PointCurrent = new CPointF(x, 30);
                CurvesMat.ThreePassWork.CheckChangeOfPass();
                Assert.InRange(CurvesMat.Status.Pass, 2, 3);
            }
            Assert.Equal(3, CurvesMat.Status.Pass);

            // The curve as the steering controller receives it: one record per cubic segment.
            var cubic = CurvesCreate.GetPatterCurveCubic();
            byte[] guide = PilotHelper.PatronGuide.GetBezier3erCansteer(41.5, -91.75, cubic.ToArray());
            Assert.Equal((cubic.Count + 1) * 69, guide.Length);
            Assert.Equal(cubic[1].De, GuideValue(guide, 2 * 69 + 29), 6);
            Assert.Equal(cubic[1].Dn, GuideValue(guide, 2 * 69 + 61), 6);
        }

        [Fact]
        public void ShortStraightPatternFitsAndGivesPasses()
        {
            // The callers send patterns from three points on.
            var three = new[] { new CPointF(0, 0), new CPointF(0, 10), new CPointF(5, 20) };
            var segments = CurvesCreate.ToCubicCoeficientsWithoutSmooth(three);
            Assert.NotNull(segments);
            var end = CurvesCreate.GetPointFromDataSegment(segments[segments.Count - 2], 1f);
            Near(three[2], end, 1e-3);
            Assert.Equal(segments.Count * 69 + 69, PilotHelper.PatronGuide.GetBezier3erCansteer(0, 0, segments.ToArray()).Length);
            Assert.Null(CurvesCreate.ToCubicCoeficientsWithoutSmooth(new[] { new CPointF(0, 0), new CPointF(0, 10) }));

            // A short straight pattern heading north gives straight passes a work width away.
            string dir = NewDir();
            CurvesCreate.Setup.AnchoLabor = 10;
            CurvesCreate.Setup.CountCurvesMax = 1;
            CurvesCreate.SetPatternCurve(new[] { new CPointF(0, 0), new CPointF(0, 10), new CPointF(0, 20), new CPointF(0, 30) }, dir + "\\" + "line");
            CurvesMat.PathWorks = dir;
            CurvesMat.Setup.AnchoLabor = 10;
            CurvesMat.ProccessFile.LoadListsFromFileParalell("line");
            Assert.NotEmpty(CurvesMat.Curves.Job.RightPoints);
            Assert.All(CurvesMat.Curves.Job.RightPoints, q => Assert.Equal(10, q.X, 2));
            Assert.All(CurvesMat.Curves.Job.LeftPoints, q => Assert.Equal(-10, q.X, 2));

            // A pass's corner that cannot be rounded leaves the pass whole: one at the second
            // vertex, and one whose moved corner lies past the last point.
            var round = typeof(CurvesCreate).GetMethod("RoundVertices", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, new[] { typeof(List<CPointF>), typeof(float), typeof(float) }, null);
            foreach (var pass in new[] {
                new List<CPointF> { new CPointF(0, 0), new CPointF(10, 0), new CPointF(10, 10), new CPointF(10, 20), new CPointF(10, 30) },
                new List<CPointF> { new CPointF(-22, -200), new CPointF(-12, -100), new CPointF(-2, 0), new CPointF(0, 0), new CPointF(0, 5), new CPointF(0, 10) } })
            {
                var whole = pass.ToList();
                Assert.Equal(whole, (List<CPointF>)round.Invoke(null, new object[] { pass, (float)(5 * Math.PI / 180), 20f }));
            }
        }

        [Fact]
        public void HeadingWindowAndCircleGeometry()
        {
            // A line heading 350°: headings within 45° of it, across north, drive along it.
            var a = new CPointF(0, 0);
            var b = GeometryGua.GetNewPointOrgAngleLong(a, 350, 100);
            PatronGuieLine.AnchoLabor = 20;
            PatronGuieLine.Apertura = 45;
            PatronGuieLine.LoadNewRect(a, b, 350, GeometryGua.GetRadianFromTwoPoint(a, b));
            var right = GeometryGua.GetNewPointOrgAngleLong(a, 80, 5);
            PatronGuieLine.GetSignDirection(20);
            PatronGuieLine.UpdateDistanceToRectAB1(right);
            Assert.Equal(5, PatronGuieLine.DistanciaBar, 3);
            Assert.True(PatronGuieLine.SignBar);
            PatronGuieLine.GetSignDirection(40);
            PatronGuieLine.UpdateDistanceToRectAB1(right);
            Assert.False(PatronGuieLine.SignBar);

            // A 20 m fillet in a right-angle corner touches both legs 20 m from the corner.
            var arc = CircleGeometry.FilletArcPoints(new CPointF(0, -100), new CPointF(0, 0), new CPointF(100, 0), 20, 3);
            Assert.Equal(5, arc.Length);
            Near(new CPointF(0, -20), arc[0], 1e-3);
            Near(new CPointF(20, 0), arc[4], 1e-3);
            foreach (var q in arc)
                Assert.Equal(20, GeometryGua.DistanceTwoPointF(new CPointF(20, -20), q), 3);

            // The circle through three points, with the first on x = 0.
            var c = CircleGeometry.CircleFromThreePoints(new CPointF(0, 40), new CPointF(30, 10), new CPointF(-30, 10));
            Assert.Equal(0, -c.CoefficientD / 2, 3);
            Assert.Equal(10, -c.CoefficientE / 2, 3);
            Assert.Equal(30, Math.Sqrt(c.CoefficientD * c.CoefficientD / 4 + c.CoefficientE * c.CoefficientE / 4 - c.CoefficientF), 3);
            Near(new CPointF(-10, 0), CircleGeometry.CircleLineIntersection(new CPointF(0, 0), 10, new CPointF(-20, 0), new CPointF(20, 0)), 1e-4);
            Assert.True(float.IsNaN(CircleGeometry.CircleLineIntersection(new CPointF(0, 0), 10, new CPointF(-20, 15), new CPointF(20, 15)).X));
        }

        /// <summary>
        /// A new job driven 100 m north at 2 m a step with three 2 m sections: all on for the first
        /// 50 m, the middle one off for the rest.
        /// </summary>
        /// <summary>
        /// The map as a new one: its sections in use and its heading north, as a map that never
        /// moved (the main window's configuration and navigation set both).
        /// </summary>
        internal static void MapAtRest()
        {
            MapJobJr.Setup.SectionsToUse = true;
            MachineGl.SectionsToUse = true;
            bool virtualAntenna = MapJobJr.Setup.ToUseVirtualAntenna;
            MapJobJr.Setup.ToUseVirtualAntenna = true;
            MapJobJr.UpdateSpeeds(0, 0, 0);
            MapJobJr.Setup.ToUseVirtualAntenna = virtualAntenna;
        }

        static string DriveStrip(string dir)
        {
            MapAtRest();
            MapJobJr.PathWorks = dir;
            Assert.True(MapJobJr.CreateNewWork("job", new CPointD(-91.75, 41.5)));
            MapJobJr.WidthWork = 6;
            MapJobJr.UpdateSectionsLists(3, new float[] { 2, 2, 2 });
            MapJobJr.ProcessSects.ModeAuto = false;
            MapJobJr.PlayMapeo = true;
            MapJobJr.ProcessSects.UpdateSectionsPaint(7);
            for (int y = 0; y <= 100; y += 2)
            {
                if (y == 52)
                    MapJobJr.ProcessSects.UpdateSectionsPaint(5);
                MapJobJr.PointCurrentRelative = new CPointF(0, y);
            }
            MapJobJr.ProcessSects.UpdateSectionsPaint(0);
            return dir + "\\" + "job";
        }

        [Fact]
        public void CoverageRecordsPolygonsAndAreaAndTheJobLoadsBack()
        {
            string dir = NewDir();
            string job = DriveStrip(dir);
            MapJobJr.PlayMapeo = false;
            MapJobJr.UpdateHectares();
            // 6 m × 50 m, then two 2 m strips × 50 m: 500 m².
            Assert.Equal(500, MapJobJr.Hectareas, 1);
            Assert.Equal(3, MapJobJr.DiscrPolygonAll);
            int points = MapJobJr.CountPointMap();

            MapJobJr.SaveListsToFileV1(true);
            byte[] shp = File.ReadAllBytes(job + ".shp");
            byte[] shx = File.ReadAllBytes(job + ".shx");
            MapJobJr.ClearAllLists();
            Assert.Equal(0, MapJobJr.DiscrPolygonAll);
            MapJobJr.PointReference = new CPointD(0, 0);

            Assert.True(MapJobJr.LoadListsFromFileV1("job"));
            Assert.Equal(3, MapJobJr.DiscrPolygonAll);
            Assert.Equal(points, MapJobJr.CountPointMap());
            Assert.Equal(-91.75, MapJobJr.PointReference.X);
            Assert.Equal(41.5, MapJobJr.PointReference.Y);
            MapJobJr.SaveListsToFileV1(true);
            Assert.Equal(shp, File.ReadAllBytes(job + ".shp"));
            Assert.Equal(shx, File.ReadAllBytes(job + ".shx"));

            // Closed with a .shp that cannot be written (a folder holds its name): the reason shows.
            File.Delete(job + ".shp");
            Directory.CreateDirectory(job + ".shp");
            string shown = null;
            Ui.WhenShown<CMensajeOK>(m => { shown = m.label1.Text; m.Close(); });
            MapJobJr.CloseMap();
            Assert.Contains("job.shp", shown);
        }

        [Fact]
        public void OneSectionCoversItsWidthAndClosingWhileMappingKeepsTheOpenPass()
        {
            MapAtRest();
            MapJobJr.PathWorks = NewDir();
            Assert.True(MapJobJr.CreateNewWork("one", new CPointD(-91.75, 41.5)));
            MapJobJr.WidthWork = 6;
            MapJobJr.UpdateSectionsLists(1, new float[] { 6 });
            MapJobJr.ProcessSects.ModeAuto = false;
            MapJobJr.PlayMapeo = true;
            MapJobJr.ProcessSects.UpdateSectionsPaint(1);
            for (int y = 0; y <= 20; y += 2)
                MapJobJr.PointCurrentRelative = new CPointF(0, y);
            // The section's full width: 6 m × 20 m.
            MapJobJr.UpdateHectares();
            Assert.Equal(120, MapJobJr.Hectareas, 1);
            // Closed with the section still on: the open pass is stored and saved.
            MapJobJr.CloseMap();
            Assert.True(MapJobJr.LoadListsFromFileV1("one"));
            Assert.Equal(1, MapJobJr.DiscrPolygonAll);
        }

        static bool[] SectionsAt(float x, float y)
        {
            MapJobJr.PointCurrentRelative = new CPointF(x, y);
            return (bool[])MapJobJr.GetSectionsActiveV0().Clone();
        }

        [Fact]
        public void SectionsFollowTheCoverageUnderTheirNozzles()
        {
            DriveStrip(NewDir());
            // Automatic sections, heading north at 7.2 km/h, each nozzle looking 1 s (2 m) ahead.
            MapJobJr.ProcessSects.ModeAuto = true;
            MapJobJr.Setup.ToUseVirtualAntenna = true;
            MapJobJr.Setup.AnticipoOnTimerMs = 1000;
            MapJobJr.Setup.AnticipoOffTimerMs = 1000;
            MapJobJr.UpdateSpeeds(7.2f, 0, 0);

            // 4 m east: the left section is over the covered strip, the others beside it.
            Assert.Equal(new[] { false, true, true }, SectionsAt(4, 30));
            Assert.Equal(6, MapJobJr.GetSectionsBitsActive());
            Assert.True(MapJobJr.SectionsAnyActive);
            // Back over the strip: every nozzle covered, all off.
            Assert.Equal(new[] { false, false, false }, SectionsAt(0, 30));
            Assert.Equal(new[] { false, false, false }, SectionsAt(0, 46));
            // Still on covered ground, but the middle nozzles see the gap left 2 m ahead.
            Assert.Equal(new[] { false, true, false }, SectionsAt(0, 49));
            Assert.Equal(new[] { true, true, true }, SectionsAt(20, 30));
        }

        internal static void WriteShapefile(string dir, string name, CPointD[][] rings, float[] doses)
        {
            var records = new List<byte[]>();
            foreach (var ring in rings)
            {
                var rec = new byte[44 + 4 + ring.Length * 16];
                BitConverter.GetBytes(5).CopyTo(rec, 0);
                BitConverter.GetBytes(1).CopyTo(rec, 36);
                BitConverter.GetBytes(ring.Length).CopyTo(rec, 40);
                for (int i = 0; i < ring.Length; i++)
                {
                    BitConverter.GetBytes(ring[i].X).CopyTo(rec, 48 + i * 16);
                    BitConverter.GetBytes(ring[i].Y).CopyTo(rec, 56 + i * 16);
                }
                records.Add(rec);
            }
            var all = rings.SelectMany(r => r).ToArray();
            var header = new byte[100];
            ShpSupport.InsertInt32ToArray(9994, ref header, 0, true);
            ShpSupport.InsertInt32ToArray(1, ref header, 16, true);
            ShpSupport.InsertInt32ToArray((int)TypeFile.ShpApp, ref header, 20, true);
            ShpSupport.InsertInt32ToArray(1000, ref header, 28, false);
            ShpSupport.InsertInt32ToArray(5, ref header, 32, false);
            ShpSupport.InsertDoubleToArray(all.Min(p => p.X), ref header, 36, false);
            ShpSupport.InsertDoubleToArray(all.Min(p => p.Y), ref header, 44, false);
            ShpSupport.InsertDoubleToArray(all.Max(p => p.X), ref header, 52, false);
            ShpSupport.InsertDoubleToArray(all.Max(p => p.Y), ref header, 60, false);
            using (var shp = new BinaryWriter(File.Create(Path.Combine(dir, name + ".shp"))))
            using (var shx = new BinaryWriter(File.Create(Path.Combine(dir, name + ".shx"))))
            {
                shp.Write(header);
                shx.Write(header);
                int offset = 100;
                for (int i = 0; i < records.Count; i++)
                {
                    var head = new byte[8];
                    ShpSupport.InsertInt32ToArray(i + 1, ref head, 0, true);
                    ShpSupport.InsertInt32ToArray(records[i].Length / 2, ref head, 4, true);
                    shp.Write(head);
                    shp.Write(records[i]);
                    var index = new byte[8];
                    ShpSupport.InsertInt32ToArray(offset / 2, ref index, 0, true);
                    ShpSupport.InsertInt32ToArray(records[i].Length / 2, ref index, 4, true);
                    shx.Write(index);
                    offset += 8 + records[i].Length;
                }
            }
            File.WriteAllLines(Path.Combine(dir, name + ".dbf"), new[] { "ID\tDOSIS" }.Concat(doses.Select((d, i) => (i + 1) + "\t" + d)));
        }

        [Fact]
        public void PrescriptionGivesTheDoseInsideItsPolygon()
        {
            string dir = NewDir();
            // Three squares of about 100 m side by side, clockwise, with doses 10, 50 and 90.
            double lon = -91.75, lat = 41.5, dx = 0.0012, dy = 0.0009;
            var rings = new CPointD[3][];
            for (int k = 0; k < 3; k++)
            {
                double x0 = lon + k * dx;
                rings[k] = new[] { new CPointD(x0, lat), new CPointD(x0, lat + dy), new CPointD(x0 + dx, lat + dy), new CPointD(x0 + dx, lat), new CPointD(x0, lat) };
            }
            WriteShapefile(dir, "rx", rings, new float[] { 10, 50, 90 });

            ShpAppJr.PathWorks = dir;
            ShpAppJr.LoadListsFromFile("rx", true, new CPointD(lon, lat));
            Assert.Equal(new[] { 10f, 50f, 90f }, ShpAppJr.ListDosis);
            Assert.Equal(ErrorsShpApp.OK, ShpAppJr.InfoMap.ErrorsShp);
            Assert.Equal(3, ShpAppJr.Map.Polygons.Count);
            Assert.Equal(new[] { 10f, 50f, 90f }, ShpAppJr.Map.Polygons.Select(q => q.Dose));

            // The map drawn around a point gives back, from the colour under it, the dose there.
            using (var bmp = new Bitmap(200, 200))
            using (var g = Graphics.FromImage(bmp))
            {
                ShpAppJr.Canvas = g;
                ShpAppJr.SizeImage = bmp.Size;
                ShpAppJr.PositionMachine = new Point(100, 100);
                foreach (var (x, dose) in new[] { (50f, 10f), (150f, 50f), (250f, 90f), (-50f, 0f) })
                {
                    var at = ShpAppJr.Map.Polygons[0].Rings[0].Points[0];
                    ShpAppJr.DrawPolygonsGrfLight(new CPointF(at.X + x, at.Y + 50), 0);
                    Assert.Equal(dose, ShpAppJr.GetDosisFromColorV2(bmp.GetPixel(100, 100).ToArgb()), 1);
                }
            }

            // A dose table a row short: every polygon still loads, the one without a row at dose
            // 0, and the load reports the mismatch.
            WriteShapefile(dir, "short", rings, new float[] { 10, 50 });
            ShpAppJr.LoadListsFromFile("short", true, new CPointD(lon, lat));
            Assert.Equal(ErrorsShpApp.ProblemTableDosisVsTablePolygone, ShpAppJr.InfoMap.ErrorsShp);
            Assert.All(ShpAppJr.Map.Polygons, q => Assert.Single(q.Rings));
            Assert.Equal(new[] { 10f, 50f, 0f }, ShpAppJr.Map.Polygons.Select(q => q.Dose));
        }

        [Fact]
        public void FlagsSaveToTheJobAndLoadBack()
        {
            string dir = NewDir();
            FlagGl.PathWorks = dir;
            FlagGl.CreateNewWork("job");
            FlagGl.SumarBandera(new CPointF(10.5f, -3));
            FlagGl.SumarBandera(new CPointF(-7, 42.25f));
            FlagGl.SaveToFile1("job");
            string file = dir + "\\" + "job.Flags";
            Assert.True(File.Exists(file));
            byte[] saved = File.ReadAllBytes(file);
            Assert.Equal(16, saved.Length);
            Assert.Equal(42.25f, BitConverter.ToSingle(saved, 12));

            FlagGl.ClearListBanderas();
            FlagGl.LoadFromFile1("job");
            FlagGl.SaveToFile1("copy");
            Assert.Equal(saved, File.ReadAllBytes(dir + "\\" + "copy.Flags"));
        }

        [Fact]
        public void PartsDrawTheirFrameThroughTheGlLayer()
        {
            // Coverage 6 m wide from the origin north, an AB line 8 m west with its passes 2 m
            // apart, the recorded curve moved 8 m east, a flag and the machine at the origin.
            string dir = NewDir();
            DriveStrip(dir);
            MapJobJr.PlayMapeo = false;
            MapJobJr.ColorNoOverlap = Color.Green;
            MapJobJr.Alfa = 1;
            MapJobJr.ToReferenceToGps = true;
            LinePatron.Setup.AnchoLabor = 2;
            LinePatron.Setup.AspectLine.Color1 = Color.Red;
            LinePatron.Setup.AspectParalell.Color1 = Color.Blue;
            LinePatron.PointCurrentRelative = new CPointF(-8, 0);
            LinePatron.LoadPatronFromTwoPoint(false, new CPointF(-8, -100), new CPointF(-8, 100));
            CurvesMat.PathWorks = dir;
            CurvesMat.Setup.AnchoLabor = 2;
            CurvesCreate.Setup.AnchoLabor = 2;
            CurvesCreate.Setup.CountCurvesMax = 1;
            CurvesCreate.SetPatternCurve(RecordCurve().ToArray(), dir + "\\" + "curve");
            CurvesMat.ProccessFile.LoadListsFromFileParalell("curve");
            CurvesMat.UpdateDriftToAllParalell(true, 8, -40);
            CurvesMat.Setup.AspectPatron.Color1 = Color.Cyan;
            CurvesMat.Setup.AspectParalell.Color1 = Color.Navy;
            FlagGl.FactorScale = 0.03f;
            FlagGl.ColorBanderin = Color.Magenta;
            FlagGl.AlfaBanderin = 1;
            FlagGl.CreateNewWork("job");
            FlagGl.SumarBandera(new CPointF(4, 8));
            MachineGl.AnchoLabor = 6;
            MachineGl.SectionsUpdateLists(3, new float[] { 2, 2, 2 });
            MachineGl.ColorBarA = Color.Orange;
            MachineGl.ColorBarB = Color.Purple;

            var root = new OpenGLControl { Size = new Size(1026, 793) };
            root.Paint += (s, e) =>
            {
                MapJobJr.DrawAllPolygones(0, 0, 0);
                LinePatron.DrawThreeParalell();
                LinePatron.DrawGuieLine();
                CurvesMat.DrawAllParallel();
                FlagGl.DrawFlag(0);
                MachineGl.DrawMachine(0, 0, 0, 0);
            };
            // A row across the passes, columns through two sections of the machine's bar and one
            // through the flag.
            var points = Enumerable.Range(0, 1026).Select(x => new Point(x, 300))
                .Concat(Enumerable.Range(600, 190).SelectMany(y => new[] { new Point(460, y), new Point(512, y) }))
                .Concat(Enumerable.Range(500, 100).Select(y => new Point(660, y))).ToArray();
            using (var window = new GlWindow())
            {
                var seen = window.RenderAndRead(root, points);
                foreach (var color in new[] { Color.White, Color.Green, Color.Blue, Color.Red, Color.Cyan, Color.Navy, Color.Magenta, Color.Orange, Color.Purple })
                    Assert.True(seen.Any(c => Math.Abs(c.R - color.R) < 3 && Math.Abs(c.G - color.G) < 3 && Math.Abs(c.B - color.B) < 3), color.Name);
            }
        }
    }
}
