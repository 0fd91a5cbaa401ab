/*
 * Unit tests for the base libraries: line and plane geometry, GNSS coordinate conversions,
 * shapefile headers, byte and text file helpers, the language text table, registry export and
 * import, and NMEA checksums. Each test builds its own inputs and checks the results against
 * values that can be worked out by hand from those inputs. The tests that touch disk or the
 * registry take a fresh name from a GUID, so runs do not collide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using TypesPoint;
using Xunit;
using _CanonicLine;
using _FileFuntions;
using _FuncionesRS232;
using _GeometryGuaja;
using _GnssUtils;
using _RegistryHelper;
using _ShpSupport;

namespace FieldTerminal.Tests
{
    public class CanonicLineTests
    {
        [Fact]
        public void LineThroughTwoPointsAndDistance()
        {
            // Slope (5 - 1) / (2 - 0) = 2 and intercept 1 are read back through SimpleForm after
            // the canonic form is built from the two points.
            var line = CanonicLine.GetLineFromTwoPoints(new CPointF(0, 1), new CPointF(2, 5));
            var simple = new CanonicLine.SimpleForm(line);
            Assert.Equal(2f, simple.Slope, 4);
            Assert.Equal(1f, simple.Intercept, 4);
            // (0, 6) lies above y = 2x + 1, at 5 / sqrt(5) from it.
            Assert.Equal(-Math.Sqrt(5), CanonicLine.GetDistanceToRect(new CPointF(0, 6), line), 4);
            // (2, 0) lies below the line at |2·2 - 0 + 1| / sqrt(5) = sqrt(5), and the distance is
            // positive, so the sign tells which side of the line a point is on.
            Assert.Equal(Math.Sqrt(5), CanonicLine.GetDistanceToRect(new CPointF(2, 0), line), 4);
        }
    }

    public class GnssUtilsTests
    {
        [Fact]
        public void LatLonAltToLocalAndBack()
        {
            var reference = new GnssUtils.LLApointD(-34.6, -58.4, 0);
            var point = new GnssUtils.LLApointD(-34.599, -58.401, 25);
            // The round trip through earth-centred coordinates must return the same point to six
            // decimals of a degree and to centimetres of altitude.
            var ecef = GnssUtils.LLAtoECEF(point);
            var back = GnssUtils.ECEFtoLLA(ecef);
            Assert.Equal(point.Latitude, back.Latitude, 6);
            Assert.Equal(point.Longitude, back.Longitude, 6);
            Assert.Equal(point.Altitude, back.Altitude, 2);

            // The result's x is north and its y is east of the reference; the point lies west of
            // it, so y is negative.
            var ned = GnssUtils.LLAtoNED_LLAref(point, reference);
            // 0.001 degree of latitude is about 111 m north; of longitude about 91.7 m west here.
            Assert.InRange(ned.x, 110, 112);
            Assert.InRange(ned.y, -93, -90);

            var ecefRef = new GnssUtils.pointD();
            var rot = GnssUtils.InitializeMatrix();
            var inv = GnssUtils.InitializeMatrix();
            // calculateEcefReferenceAndRotationMatrices fills ecefRef and both matrices through
            // ref. It must run before NEDtoLLA_ref, which uses the inverse matrix and the
            // reference to undo the conversion above.
            Assert.True(GnssUtils.calculateEcefReferenceAndRotationMatrices(reference, ref ecefRef, ref rot, ref inv));
            var lla = GnssUtils.NEDtoLLA_ref(ned, inv, ecefRef);
            Assert.Equal(point.Latitude, lla.Latitude, 6);
            Assert.Equal(point.Longitude, lla.Longitude, 6);
        }
    }

    public class ShpSupportTests
    {
        [Fact]
        public void MainHeaderReadsBackAndMissingFileIsAnError()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".shp");
            // SaveMainFileHeader writes into a file that must already exist, as the
            // nonexistent-path case below shows, so a zero-filled file is made first.
            File.WriteAllBytes(file, new byte[120]);
            var header = new MainFileHeader
            {
                iFileCode = 9994, TypeFile = TypeFile.ShpApp, iFileLength = 60, iVerssion = 1000, iShapeType = 5,
                BoundingBoxXmin = 10, BoundingBoxYmin = -5, BoundingBoxXmax = 30, BoundingBoxYmax = 15
            };
            header.SaveMainFileHeader(file);
            byte[] raw = File.ReadAllBytes(file);
            // The file code 9994 is 0x270A, stored big-endian in the first four bytes.
            Assert.Equal(new byte[] { 0, 0, 0x27, 0x0A }, new[] { raw[0], raw[1], raw[2], raw[3] });
            // The shape type at offset 32 is stored little-endian.
            Assert.Equal(5, BitConverter.ToInt32(raw, 32));

            var read = new MainFileHeader();
            Assert.Equal(TypeFile.ShpApp, read.LoadMainFileHeader(file));
            Assert.Equal(5, read.iShapeType);
            Assert.Equal(60, read.iFileLength);
            // PointCentral is the centre of the bounding box: (10 + 30) / 2 = 20 and (-5 + 15) / 2
            // = 5.
            Assert.Equal(20, read.PointCentral.X);
            Assert.Equal(5, read.PointCentral.Y);
            // Loading a path that does not exist is reported through the return value, not through
            // an exception.
            Assert.Equal(TypeFile.ErrorFile, new MainFileHeader().LoadMainFileHeader(file + ".missing"));
            // A header that cannot be saved is an error to the caller.
            Assert.Throws<FileNotFoundException>(() => header.SaveMainFileHeader(file + ".missing"));

            // The job map's header reader takes the same box as it is, signs and all.
            var job = new _MapJobJr.CMainFileHeader();
            job.GetMainFileHeader(file);
            Assert.Equal(-5, job.BoundingBoxYmin);
            Assert.Equal(5, job.PointCentral.Y);
            File.Delete(file);
        }
    }

    public class FileFuntionsTests
    {
        [Fact]
        public void BytesSavedReadBackAndHelpers()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string file = Path.Combine(dir, "data.bin");
            // The directory is a new GUID path that this test does not create, so the test relies
            // on SaveBytesToFile creating it.
            FileFuntions.SaveBytesToFile(new byte[] { 1, 2, 3, 4, 5 }, file);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, FileFuntions.GetBytesFromFile(file));

            // EditBytesInFile overwrites from offset 3 without changing the file's length, so
            // bytes 3 and 4 become 9, 9.
            Assert.True(FileFuntions.EditBytesInFile(new byte[] { 9, 9 }, 3, file));
            Assert.Equal(new byte[] { 1, 2, 3, 9, 9 }, FileFuntions.GetBytesFromFile(file));

            string list = Path.Combine(dir, "list.txt");
            File.WriteAllLines(list, new[] { "1\tuno\tone", "2\tdos" });
            // Column 2 is asked for, and the second line has only two tab fields, so only "one"
            // comes back.
            Assert.Equal(new[] { "one" }, FileFuntions.GetListStringFromFile(list, 2));
            var texts = new List<string>();
            // The ref overload called with 0 fills the list with the second tab field of each
            // line, one entry per line.
            FileFuntions.GetListStringFromFile(ref texts, 0, list);
            Assert.Equal(new[] { "uno", "dos" }, texts);
            Directory.Delete(dir, true);
        }
    }

    public class GetStringIdiomaJrTests
    {
        // The table is tests/Textos.txt, copied beside the program: 043 loads it once a process.
        [Fact]
        public void TextByLanguageFromTextosFile()
        {
            // The expected strings come from the Textos.txt table, so editing entries 12 to 14
            // there changes these results.
            Assert.Equal("Hello", _GetStringIdiomaJr.GetStringIdiomaJr.GetString(1, 12));
            Assert.Equal("Si", _GetStringIdiomaJr.GetStringIdiomaJr.GetString(0, 13));
            Assert.Equal("Falta numText", _GetStringIdiomaJr.GetStringIdiomaJr.GetString(0, 14));
        }
    }

    public class RegistryHelperTests
    {
        [Fact]
        public void ReadsKeyAndExportsImports()
        {
            // A unique key name under HKEY_USERS keeps runs apart, and the export folder is named
            // after the same key.
            string key = "FieldTerminalTest" + Guid.NewGuid().ToString("N");
            string file = Path.Combine(Path.GetTempPath(), key, "export.txt");
            // An absent key exports an empty file.
            RegistryHelper.SaveRegistryToFile(file, key);
            Assert.Equal("", File.ReadAllText(file));

            using (var k = Registry.Users.CreateSubKey(key))
            {
                k.SetValue("Port", "COM3");
                k.SetValue("Baud", 9600, RegistryValueKind.DWord);
            }
            Assert.Equal("COM3", RegistryHelper.GetInfoOfKey(Registry.Users, key, "Port"));

            // A DWORD is exported as its number and comes back as text.
            RegistryHelper.SaveRegistryToFile(file, key);
            // The key is removed before the import, so the values read next can only come from the
            // file.
            Registry.Users.DeleteSubKeyTree(key);
            RegistryHelper.SaveFileToRegistry(file, key);
            Assert.Equal("COM3", RegistryHelper.GetInfoOfKey(Registry.Users, key, "Port"));
            Assert.Equal("9600", RegistryHelper.GetInfoOfKey(Registry.Users, key, "Baud"));
            Registry.Users.DeleteSubKeyTree(key);
        }
    }

    public class CFuncionesRS232Tests
    {
        [Fact]
        public void NmeaChecksum()
        {
            const string gga = "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47";
            // The checksum is the XOR of the characters between '$' and '*', written as '*'
            // followed by two hex digits.
            Assert.Equal("*47", CFuncionesRS232.ChecksumNMEAGenerar(gga));
            // Extract parses the two hex digits after '*' into a number.
            Assert.Equal(0x47, CFuncionesRS232.ChecksumNMEAExtract(gga));
        }
    }

    public class GeometryGuaTests
    {
        [Fact]
        public void BearingsAndNewPoints()
        {
            var origin = new CPointF(10, 10);
            // Angles are in radians, clockwise from north: π/2 moves 5 east, from (10, 10) to (15,
            // 10).
            var east = GeometryGua.GetNewPointOrgRadLong(origin, Math.PI / 2, 5);
            Assert.Equal(15, east.X, 4);
            Assert.Equal(10, east.Y, 4);
            Assert.Equal(90, GeometryGua.GetGradesFromTwoPoint(origin, east), 3);
            // (5, 5) lies south-west of (10, 10), so the bearing is 225 degrees.
            Assert.Equal(225, GeometryGua.GetGradesFromTwoPoint(origin, new CPointF(5, 5)), 3);
            // The inverse of bearing 0 moves 3 south, taking y from 10 to 7.
            var back = GeometryGua.GetNewPointOrgAngleInvLong(origin, 0, 3);
            Assert.Equal(7, back.Y, 4);
            // The point is carried 50 past the second point along the line from the first, so its
            // y is 100 + 50 = 150.
            var extended = GeometryGua.GetNewPointToExtend(new CPointF(0, 0), new CPointF(0, 100), 50);
            Assert.Equal(150, extended.Y, 3);
            // The delta crosses north: going from 355 to 5 is 10 degrees, not 350.
            Assert.Equal(10, GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(355, 5), 3);
            // The mean of 350 and 10 degrees is north, not 180.
            Assert.Equal(0, GeometryGua.Angle.AverageGrade360(new float[] { 10, 0, 0 }, 2, 350) % 360, 3);
        }

        [Fact]
        public void DistancesToSegmentAndLine()
        {
            CPointF a = new CPointF(0, 0), b = new CPointF(0, 10);
            // Left of the northward line is west: positive; right is negative.
            Assert.Equal(3, GeometryGua.GetDistanceToRect(new CPointF(-3, 20), a, b), 4);
            Assert.Equal(-3, GeometryGua.GetDistanceToRect(new CPointF(3, 5), a, b), 4);
            Assert.Equal(3, GeometryGua.GetDistanceAbsToRect(new CPointF(3, 20), a, b), 4);
            // Beyond the end (0, 10), the segment distance is measured to that end: sqrt(3² + 4²)
            // = 5.
            Assert.Equal(5, GeometryGua.GetDistanceAbsToSegment(new CPointF(3, 14), a, b), 4);
            // The horizontal line y = 5 meets the vertical line x = 0 at (0, 5).
            var cross = GeometryGua.FindIntersection(new CPointF(-1, 5), new CPointF(1, 5), a, b);
            Assert.Equal(5, cross.Y, 4);
            // The parallel lines x = 0 and x = 1 give a point with NaN coordinates.
            Assert.True(float.IsNaN(GeometryGua.FindIntersection(a, b, new CPointF(1, 0), new CPointF(1, 10)).X));
            Assert.True(GeometryGua.SegmentIntersection.doIntersect(new CPointF(-1, 5), new CPointF(1, 5), a, b));
            // The line y = 11 passes above the segment's end at y = 10, so the two segments do not
            // meet.
            Assert.False(GeometryGua.SegmentIntersection.doIntersect(new CPointF(-1, 11), new CPointF(1, 11), a, b));
        }

        [Fact]
        public void PolygonsAndAreas()
        {
            var square = new[] { new CPointF(0, 0), new CPointF(100, 0), new CPointF(100, 100), new CPointF(0, 100) };
            Assert.True(GeometryGua.IsPointInPolygonV1(new CPointF(50, 50), square));
            Assert.False(GeometryGua.IsPointInPolygonV1(new CPointF(150, 50), square));
            // The square is 100 × 100, so its area is 10000.
            Assert.Equal(10000, GeometryGua.PolygonArea(square), 1);
            // A strip of left/right edge pairs, 100 m wide and 100 m long.
            var strip = new[] { new CPointF(0, 0), new CPointF(100, 0), new CPointF(0, 50), new CPointF(100, 50), new CPointF(0, 100), new CPointF(100, 100) };
            // Consecutive triples of points make four triangles of 2500 each:
            // (0,0),(100,0),(0,50), then (100,0),(0,50),(100,50), and so on, summing to 10000.
            Assert.Equal(10000, GeometryGua.PolygonAreaByTriangule(strip), 1);
        }
    }
}
