/*
 * Loads a polygon shapefile and its tab-separated dose table from a working folder. Each polygon
 * record becomes rings of local points coloured by dose, which are drawn with GDI+ either fitted
 * to the image or centred and rotated around a reference point. Loading runs in a fixed order: the
 * header and dose table set the dose range and fit zoom, the .shx index then locates each .shp
 * record, and the flattened geometry is finally sent to the rendering engine's mini map. All state
 * is static and shared between Map, InfoMap and the private fields. Load errors are not thrown to
 * callers but recorded in InfoMap.ErrorsShp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using TypesPoint;
using _ShpSupport;
using _GeometryGuaja;
using _RenderingEngine;
using System.Runtime.InteropServices;
using System.Globalization;

namespace _ShpAppJr
{

    public static class ShpAppJr
    {
        #region Variables

        #region Graphics

        /// <summary>
        /// Factor applied to every map coordinate before zoom. In the fitted views it cancels out
        /// against _zoom_min, which divides by it; in the centred view it scales directly with
        /// _zoom_grf.
        /// </summary>
        private const float StdScreenScale = 0.259512f;

        /// <summary>
        /// Target surface for every draw method; the caller must assign it before any drawing runs.
        /// </summary>
        public static Graphics Canvas;
        /// <summary>
        /// Fonts for the zoom label and the dose label drawn by the centred DrawPolygonsGrfLight
        /// overload.
        /// </summary>
        private static Font fnt = new Font("Arial", 18, FontStyle.Bold);
        private static Font fnt1 = new Font("Arial", 18, FontStyle.Bold);
        /// <summary>
        /// Header of the last loaded .shp file; LoadListsFromFile reads the bounding box, central
        /// point, shape type and dose column from it.
        /// </summary>
        public static MainFileHeader MainFileHeader1 = new MainFileHeader();

        #endregion

        #region Locales

        /// <summary>
        /// Brush for the text labels; fillBrush is recoloured before each ring is filled.
        /// </summary>
        private static SolidBrush solidBrush = new SolidBrush(Color.Black);
        private static SolidBrush fillBrush = new SolidBrush(Color.Blue);
        /// <summary>
        /// Folder holding the .shp, .shx, .dbf and .dat files; every path is built as PathWork +
        /// "//" + name + extension.
        /// </summary>
        private static string PathWork = "C://ShpApp//";
        private static bool _show_info = false;
        /// <summary>
        /// Pixel offset added to every drawn point; in the centred view it is where the reference
        /// point lands and where the machine marker is drawn.
        /// </summary>
        private static Point _position_machine;

        #endregion

        #region Globales

        /// <summary>
        /// Used both to clear the canvas and, in GetDosisFromColorV2, as the colour meaning no
        /// polygon; only its RGB part is compared there.
        /// </summary>
        public static Color ColorBackToClear = Color.LightGray;
        /// <summary>
        /// Reference point remembered when loading relative to GPS; in that mode all ring points
        /// are stored relative to it.
        /// </summary>
        private static CPointD _point_reference = new CPointD(0, 0);
        /// <summary>
        /// The ToReferenceToGps and ToReferenceToCentro setters keep these two modes from both
        /// being on.
        /// </summary>
        private static bool _on_reference_to_gps = false;
        private static bool _on_reference_to_map = false;
        private static float _alfa = 0.6f;
        /// <summary>
        /// Zero-based column of the dose value in each tab-separated table line; overwritten from
        /// the file header on every load.
        /// </summary>
        private static int ColDosis = 1;
        /// <summary>
        /// Doses in table row order; entry p is given to the p-th shape record, and after a failed
        /// table read it holds only the fallback value 50.
        /// </summary>
        public static List<float> ListDosis = new List<float>();
        /// <summary>
        /// Fit zoom computed by _UpdateScaleInit and used by the fitted drawing methods.
        /// </summary>
        private static float _zoom_min = 1;
        /// <summary>
        /// Image size in pixels for the fit zoom and label placement; set it before
        /// LoadListsFromFile so the fit zoom reflects it.
        /// </summary>
        private static Size _size_image = new Size(200, 200);
        /// <summary>
        /// User zoom, used only by the centred, rotated view.
        /// </summary>
        private static float _zoom_grf = 1;

        //Vartiables de manejo de colores y dosis.
        private static float DoseA;

        //********************************************************************

        public static bool MaquinaShow = false;
        /// <summary>
        /// Value returned by GetDosisFromColorV2 for a background-coloured pixel.
        /// </summary>
        public static float DosisNoColor = 0;
        /// <summary>
        /// Distance from the reference point, in ring point units, beyond which the centred view
        /// skips a ring.
        /// </summary>
        public static float MaxDistanceToDraw = 200;

        #endregion

        #endregion

        #region Funciones Internas de Operaciones

        /// <summary>
        /// Maps a dose onto an opaque red-yellow-green ramp with no blue. From DoseMin to the
        /// midpoint, red stays 255 while green rises; from the midpoint to DoseMax, green stays 255
        /// while red falls. With DoseMin 0 and DoseMax 100, dose 25 gives 0xFFFF7F00 and dose 75
        /// gives 0xFF7FFF00.
        /// </summary>
        static unsafe uint GetColor(float dose)
        {
            unsafe
            {
                //************* Variables  *********************************

                uint Color = 0xFF000000,
                     Red = 0x00000000,
                     Green = 0x00000000;

                float cDose, cRange;
                float VhyA_B, VhyA;

                //***************** Elje de Algoritmo ***********************************        

                VhyA_B = ShpAppJr.InfoMap.DoseMax - ShpAppJr.InfoMap.DoseMin;
                // Half the dose range is the length of each of the two ramp segments.
                VhyA = VhyA_B / 2;
                cRange = VhyA;
                // Dose as an offset from DoseMin, so the first segment runs from 0 to cRange.
                cDose = dose - ShpAppJr.InfoMap.DoseMin;

                if (cDose <= cRange)
                {
                    Red = 255;
                    Green = (uint)(cDose / cRange * 255);
                }
                else
                {
                    // Rebase to the start of the second segment so the red fraction falls from 1
                    // to 0 across it.
                    cDose -= cRange;
                    Red = (uint)((1 - cDose / cRange) * 255);
                    Green = 255;
                }

                // Red goes into bits 16-23 and green into bits 8-15 on top of the 0xFF alpha, the
                // ARGB layout Color.FromArgb reads when the ring is filled.
                Color |= Red << 16 | Green << 8;

                return Color;
            }
        }

        /// <summary>
        ///     Getts the dosis from the color.
        /// </summary>
        /// <param name="C"></param>
        /// <returns></returns>
        public static float GetDosisFromColorV2(int C)
        {
            //************* Variables  *********************************

            float Result = 0;
            float VhyA_B, VhyA;
            byte B, C1;

            //***************** Algoritmo Para la conversion ***********************************

            VhyA_B = ShpAppJr.InfoMap.DoseMax - ShpAppJr.InfoMap.DoseMin;
            VhyA = VhyA_B / 2;
            B = 0;
            C1 = 0;

            // Bits 16-23 are red and bits 8-15 green, the same layout GetColor writes, so this
            // inverts that ramp.
            B = (byte)(C >> 16); // B - valor del amarillo a rojo
            C1 = (byte)(C >> 8);

            // Background pixels carry no dose and return DosisNoColor; alpha is masked off so only
            // RGB is compared.
            if ((C & 0xffffff) != (ColorBackToClear.ToArgb() & 0xffffff))
            {
                // Full red marks the first ramp segment, where green encodes the fraction: with
                // DoseMin 0 and DoseMax 100, green 127 gives 127/255*50, about 24.9.
                if (B == 255)
                {
                    Result = C1 / 255.0f * VhyA;
                }
                else
                {
                    // Second segment, where red encodes how far it has fallen: red 127 gives
                    // (1-127/255)*50+50, about 75.1. The small offsets come from GetColor
                    // truncating to whole bytes.
                    Result = (1 - B / 255.0f) * VhyA;
                    Result += VhyA;
                }
                // The result is also kept in DoseA, which the centred drawing method prints as its
                // dose label.
                DoseA = ShpAppJr.InfoMap.DoseMin + Result;
            }
            else
                DoseA = DosisNoColor;
            return DoseA;
        }

        //********************************************************************
        private static void _UpdateInfoMiniMap()
        {
            // Counts only clockwise rings and their points, the same rings the draw methods fill;
            // the counters restart from zero on every call.
            ShpAppJr.Map.CountPolygonClockwise = 0;
            ShpAppJr.Map.CountAllPointsClockwise = 0;
            for (int ip = 0; ip < ShpAppJr.Map.Polygons.Count; ip++)
            {
                for (int ir = 0; ir < ShpAppJr.Map.Polygons[ip].Rings.Count; ir++)
                {
                    if (ShpAppJr.Map.Polygons[ip].Rings[ir].Clockwise)
                    {
                        ShpAppJr.Map.CountPolygonClockwise++;
                        ShpAppJr.Map.CountAllPointsClockwise += ShpAppJr.Map.Polygons[ip].Rings[ir].Count;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the current dose range to the mini map; it must run after DoseMin and DoseMax
        /// change, as _LoadDosisValues does.
        /// </summary>
        public static void OnUpdateColorRange()
        {
            RenderingEngine.SetMiniMapColorInfo(InfoMap.DoseMax, InfoMap.DoseMin);
        }

        //********************************************************************
        public static unsafe void JinRiUpdateMiniMap()
        {
            // Refreshes the clockwise counts and tells the engine how many polygons to expect
            // before any per-polygon call. MarkAsMiniMapGeomDataLoaded comes only after all
            // SetMiniMapGeometryData calls.
            _UpdateInfoMiniMap();
            RenderingEngine.InitMiniMapGeomData(ShpAppJr.Map.Polygons.Count);

            int iPolygon;
            // Buffers reused across polygons and only ever grown. rc holds the starting point
            // index of each ring, and pointsArray holds the points as interleaved X,Y floats.
            var rc = new int[1000];
            var pointsArray = new float[1000];
            for (iPolygon = 0; iPolygon < ShpAppJr.Map.Polygons.Count; iPolygon++)
            {
                int Cnt;
                // Counters restart per polygon, so each polygon's buffers are filled from index 0.
                var rcCounter = 0;
                var pointOffset = 0;
                var pointsCounter = 0;
                for (var iRing = 0; iRing < ShpAppJr.Map.Polygons[iPolygon].Rings.Count; iRing++)
                {
                    //*** Buffer Resize

                    if (rc.Length < ShpAppJr.Map.Polygons[iPolygon].Rings.Count)
                    {
                        rc = new int[ShpAppJr.Map.Polygons[iPolygon].Rings.Count];
                    }

                    // Sized by the whole polygon's ring count and CountAllPoints, so after the
                    // check on the first ring the buffers fit every ring of that polygon.
                    if (pointsArray.Length < ShpAppJr.Map.Polygons[iPolygon].CountAllPoints * 2)
                    {
                        pointsArray = new float[ShpAppJr.Map.Polygons[iPolygon].CountAllPoints * 2];
                    }

                    //***

                    rc[rcCounter] = pointOffset;
                    // The next ring starts where this one ends: for rings of 4 and 3 points, rc
                    // becomes [0, 4] and pointsArray gets 14 floats.
                    pointOffset += ShpAppJr.Map.Polygons[iPolygon].Rings[iRing].Count;
                    rcCounter++;
                    for (Cnt = 0; Cnt < ShpAppJr.Map.Polygons[iPolygon].Rings[iRing].Count; Cnt++)
                    {
                        // Point n goes into slots 2n and 2n+1.
                        pointsArray[pointsCounter << 1] = ShpAppJr.Map.Polygons[iPolygon].Rings[iRing].Points[Cnt].X;
                        pointsArray[(pointsCounter << 1) + 1] = ShpAppJr.Map.Polygons[iPolygon].Rings[iRing].Points[Cnt].Y;
                        pointsCounter++;
                    }
                }
                // The pointers are valid only inside these fixed blocks, and the arrays are
                // overwritten for the next polygon.
                fixed (int* ptr1 = rc)
                {
                    fixed (float* ptr0 = pointsArray)
                    {
                        // Passes the ring count and the header's CountAllPoints, which match the
                        // entries written when the ring sizes add up to the header total.
                        RenderingEngine.SetMiniMapGeometryData(iPolygon, ptr1, ShpAppJr.Map.Polygons[iPolygon].Rings.Count, ptr0, ShpAppJr.Map.Polygons[iPolygon].CountAllPoints);
                    }
                }
            }
            RenderingEngine.MarkAsMiniMapGeomDataLoaded();
        }

        /// <summary>
        /// Processes the given Referenced to GPS.
        /// 
        /// </summary>
        /// <param name="file"></param>
        /// <param name="ReferenceToGps"></param>
        /// <param name="ReferenceGrade"></param>
        public static void LoadListsFromFile(string file, bool ReferenceToGps, CPointD ReferenceGrade)
        {
            // Stays 0 if loading fails before the index is read, and the final dose-count check
            // compares against it.
            var polygonsCount = 0;
            try
            {
                // Old polygons and the error are cleared first, so any error left afterwards
                // belongs to this load.
                ShpAppJr.Map.Polygons.Clear();
                InfoMap.ErrorsShp = ErrorsShpApp.OK;
                // The header comes before the dose table because it supplies ColDosis. The table
                // comes before the records because GetColor needs the dose range.
                MainFileHeader1.LoadMainFileHeader(PathWork + "//" + file + ".shp");
                ColDosis = MainFileHeader1.ColDosis;
                _LoadDosisValues(file);
                CPointD BBmax, BBmin, BBmaxUTM, BBminWidth;

                BBmax = new CPointD(MainFileHeader1.BoundingBoxXmax, MainFileHeader1.BoundingBoxYmax);
                BBmin = new CPointD(MainFileHeader1.BoundingBoxXmin, MainFileHeader1.BoundingBoxYmin);
                // Bounding-box corners are converted to absolute UTM so the extents used by
                // _UpdateScaleInit are planar distances.
                BBmaxUTM = _ShpSupport.ShpSupport.ConvertGradeToUTMAbsolute(BBmax);
                BBminWidth = _ShpSupport.ShpSupport.ConvertGradeToUTMAbsolute(BBmin);

                InfoMap.WidthUtmMaxX = (float)Math.Abs(BBmaxUTM.X - BBminWidth.X);
                InfoMap.WidthUtmMaxY = (float)Math.Abs(BBmaxUTM.Y - BBminWidth.Y);

                // Computes the fit zoom from these extents and the current SizeImage.
                _UpdateScaleInit();
                using (FileStream stream = File.OpenRead(PathWork + "//" + file + ".shp"))
                using (FileStream streamIndex = File.OpenRead(PathWork + "//" + file + ".shx"))
                {
                    // Both files are read whole into memory, each array sized from the stream
                    // length.
                    var bufferMsg = new byte[stream.Length];
                    var indexData = new byte[streamIndex.Length];

                    stream.Read(bufferMsg, 0, (int)stream.Length);
                    streamIndex.Read(indexData, 0, (int)streamIndex.Length);

                    // The index has a 100-byte header followed by one 8-byte entry per record, so
                    // a 180-byte index holds 10 records.
                    polygonsCount = (indexData.Length - 100) / 8;

                    InfoMap.PointCentralGrade = MainFileHeader1.PointCentral;
                    InfoMap.PointCentralUtmAboluto = _ShpSupport.ShpSupport.ConvertGradeToUTMAbsolute(InfoMap.PointCentralGrade);
                    CPointD pointReference;
                    // With ReferenceToGps, the given point becomes the origin of all ring points
                    // and is kept in _point_reference; otherwise the file's central point is the
                    // origin.
                    if (ReferenceToGps)
                    {
                        _point_reference = ReferenceGrade;
                        pointReference = _point_reference;
                        _on_reference_to_gps = true;
                    }
                    else
                    {
                        _on_reference_to_gps = false;
                        pointReference = InfoMap.PointCentralGrade;
                    }
                    // Type 5 is the shapefile Polygon type; any other type leaves Map empty and
                    // sets NoMatchTypeShape.
                    if (MainFileHeader1.iShapeType == 5)
                    {
                        try
                        {
                            for (var p = 0; p < polygonsCount; p++)
                            {
                                //    Nuevo poligono para procesar
                                ShpAppJr.Map.Polygons.Add(new ShpAppJr.Polygon());

                                // Polygons past the end of the dose table keep the default dose 0.
                                if (p < ShpAppJr.ListDosis.Count)
                                {
                                    ShpAppJr.Map.Polygons[p].Dose = ShpAppJr.ListDosis[p];
                                }

                                // The index entry gives the record offset in 16-bit words, hence
                                // the doubling. Adding 8 skips the record number and content
                                // length in front of the record content.
                                var offset = _ShpSupport.ShpSupport.ExtractInt32(indexData, 100 + p * 8, true) * 2;
                                offset += 8;
                                // Checks that the fixed 44 bytes (type, bounding box, part count,
                                // point count) lie inside the file before reading them; a failure
                                // ends the load through the catch below.
                                if (offset < 8 || (long)offset + 44 > bufferMsg.Length)
                                {
                                    throw new InvalidDataException();
                                }
                                var type = _ShpSupport.ShpSupport.ExtractInt32(bufferMsg, offset, false);
                                var _xMin = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offset + 4, false);
                                var _yMin = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offset + 12, false);
                                var _xMax = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offset + 20, false);
                                var _yMax = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offset + 28, false);
                                // Bounding-box area of the record in file coordinates, used only
                                // for ordering by GetOrderForCountArea.
                                ShpAppJr.Map.Polygons[p].AreaRec = (float)(Math.Abs(_xMax - _xMin) * Math.Abs(_yMax - _yMin));
                                var numberOfParts = _ShpSupport.ShpSupport.ExtractInt32(bufferMsg, offset + 36, false);
                                var countX = _ShpSupport.ShpSupport.ExtractInt32(bufferMsg, (offset + 40), false);
                                // Also checks that the parts array (4 bytes each) and the point
                                // array (16 bytes each) fit, computing in long so large counts
                                // cannot wrap.
                                if (numberOfParts < 0 || countX < 0 ||
                                    (long)offset + 44 + (long)numberOfParts * 4 + (long)countX * 16 > bufferMsg.Length)
                                {
                                    throw new InvalidDataException();
                                }

                                // Header point total; the multipart path below never lets ring
                                // sizes add up past it.
                                ShpAppJr.Map.Polygons[p].CountAllPoints = countX;

                                // One scratch point reused for every coordinate read.
                                var pX = new CPointD();

                                // Each part entry is the index of a ring's first point, and the
                                // ring runs to the next part's start or, for the last part, to
                                // countX. With parts [0, 5, 9] and countX 12, the rings have 5, 4
                                // and 3 points.
                                if (numberOfParts > 1)
                                {
                                    long totalRingPoints = 0;
                                    //********************************************************************
                                    for (var vPart = 0; vPart < numberOfParts; vPart++)
                                    {
                                        //********************************************************************

                                        var positionPointsInParts = offset + 44 + vPart * 4;
                                        var aRing = new ShpAppJr.Ring();
                                        // The polygon dose set above is used, so a polygon
                                        // without a dose row is coloured as dose 0.
                                        aRing.Color = GetColor(ShpAppJr.Map.Polygons[p].Dose);
                                        int nx = 0;

                                        // The first part is taken to start at point 0, so only the
                                        // next part's start is read.
                                        if (vPart == 0)
                                        {
                                            var cntTo = _ShpSupport.ShpSupport.ExtractInt32(bufferMsg, positionPointsInParts + 4, false);
                                            aRing.Count = cntTo - nx;
                                        }
                                        else if (vPart == numberOfParts - 1)
                                        {
                                            nx = _ShpSupport.ShpSupport.ExtractInt32(bufferMsg, positionPointsInParts, false);
                                            aRing.Count = countX - nx;
                                        }
                                        else
                                        {
                                            nx = _ShpSupport.ShpSupport.ExtractInt32(bufferMsg, positionPointsInParts, false);
                                            var cntTo = _ShpSupport.ShpSupport.ExtractInt32(bufferMsg, positionPointsInParts + 4, false);
                                            aRing.Count = cntTo - nx;
                                        }

                                        totalRingPoints += aRing.Count;
                                        // Rejects negative part starts, negative ring sizes and
                                        // rings reaching past the point array.
                                        if (nx < 0 || aRing.Count < 0 || (long)nx + aRing.Count > countX || totalRingPoints > countX)
                                        {
                                            throw new InvalidDataException();
                                        }

                                        for (var q = 0; q < aRing.Count; q++)
                                        {
                                            // Points start after the parts array; ring point q
                                            // sits at index nx+q, 16 bytes each, X then Y.
                                            var offsetLine = offset + 44 + numberOfParts * 4 + (nx + q) * 16;

                                            pX.X = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offsetLine, false);
                                            pX.Y = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offsetLine + 8, false);
                                            // Converted into a CPointF relative to the reference
                                            // point chosen above.
                                            CPointF pF1 = _ShpSupport.ShpSupport.ConvertGradeToUtmV0(pointReference, pX);
                                            aRing.Points.Add(pF1);
                                        }
                                        // Orientation controls drawing and area sign:
                                        // counterclockwise rings are coloured black, and only
                                        // clockwise rings are filled by the draw methods.
                                        aRing.Clockwise = IsPolygonClockwise(aRing.Points);
                                        if (!aRing.Clockwise)
                                        {
                                            aRing.Color = (uint)Color.Black.ToArgb();
                                        }
                                        ShpAppJr.Map.Polygons[p].Rings.Add(aRing);
                                    }
                                }
                                else
                                {
                                    //****
                                    var aRing = new ShpAppJr.Ring();
                                    // With zero or one part, all countX points form a single ring
                                    // read from just after the parts array.
                                    aRing.Color = GetColor(ShpAppJr.Map.Polygons[p].Dose);
                                    aRing.Count = countX;
                                    for (var q = 0; q < aRing.Count; q++)
                                    {
                                        var offsetLine = offset + 44 + numberOfParts * 4 + q * 16;

                                        pX.X = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offsetLine, false);
                                        pX.Y = _ShpSupport.ShpSupport.ExtractDouble(bufferMsg, offsetLine + 8, false);
                                        CPointF pF1 = _ShpSupport.ShpSupport.ConvertGradeToUtmV0(pointReference, pX);
                                        aRing.Points.Add(pF1);
                                    }
                                    //***
                                    aRing.Clockwise = IsPolygonClockwise(aRing.Points);
                                    if (!aRing.Clockwise)
                                    {
                                        aRing.Color = (uint)Color.Black.ToArgb();
                                    }
                                    ShpAppJr.Map.Polygons[p].Rings.Add(aRing);
                                }
                            }
                            // Geometry reaches the mini map only when every record loaded; a
                            // failure in the loop skips this and keeps the polygons read so far.
                            JinRiUpdateMiniMap();
                        }
                        catch
                        {
                            InfoMap.ErrorsShp = ErrorsShpApp.FalloCargaPoligonos;
                        }

                    }
                    else
                    {
                        InfoMap.ErrorsShp = ErrorsShpApp.NoMatchTypeShape;
                    }
                }
            }
            catch
            {
                InfoMap.ErrorsShp = ErrorsShpApp.FalloCargaPoligonos;
            }

            // Runs after any error and overrides it, so a dose row count differing from the record
            // count is reported even when the geometry loaded. After a failed table read the
            // fallback list has one entry, so this also fires unless the file has exactly one
            // record.
            if (ListDosis.Count != polygonsCount)
            {
                InfoMap.ErrorsShp = ErrorsShpApp.ProblemTableDosisVsTablePolygone;
            }
        }

        //********************************************************************

        public static void DrawLinesGrfLight(bool ClearScreen, CPointF[] Line)
        {
            // Uses the same fitted transform as the parameterless DrawPolygonsGrfLight, so the
            // line overlays that view; Y is negated because screen Y grows downward.
            var pp = new Point[Line.Length];

            if (ClearScreen)
            {
                Canvas.Clear(ColorBackToClear); //Color.LightGray
            }

            for (var i = 0; i < Line.Length; i++)
            {
                pp[i].X = (int)(Line[i].X * StdScreenScale * _zoom_min + _position_machine.X);
                pp[i].Y = (int)(-Line[i].Y * StdScreenScale * _zoom_min + _position_machine.Y);
            }

            Canvas.DrawLines(new Pen(Color.Black, 2), pp);
        }

        private static void _UpdateScaleInit()
        {
            // Computes the zoom that fits the width and the zoom that fits the height, and keeps
            // the smaller so the whole bounding box fits. For a 200x200 image and extents 1000 by
            // 500, the width ratio is half the height ratio, so the width decides.
            float w = _size_image.Width / (StdScreenScale * InfoMap.WidthUtmMaxX);
            float h = _size_image.Height / (StdScreenScale * InfoMap.WidthUtmMaxY);
            if (w < h)
            {
                _zoom_min = w;
            }
            else
            {
                _zoom_min = h;
            }

        }

        //***********************************************
        private static unsafe void _LoadDosisValues(string File)
        {
            string[] array;
            float Vf;
            
            try
            {
                // The list is rebuilt from scratch, and the first line of the file is skipped as a
                // header.
                ListDosis.Clear();
                using (StreamReader sr = new StreamReader(PathWork + "//" + File + ".dbf"))
                {
                    var esFirst = true;
                    sr.ReadLine();
                    string lin;
                    while ((lin = sr.ReadLine()) != null)
                    {
                        string Val;
                        array = lin.Split('\t');
                        // Lines without the dose column add no entry, and the count check in
                        // LoadListsFromFile then reports the mismatch.
                        if (array.Length > ColDosis)
                        {

                            // Transforma la , en un punto.

                            var arr = array[ColDosis].Split(',');
                            // A comma decimal is rebuilt with a point, so "12,5" becomes "12.5";
                            // only the text around the first comma is kept.
                            if (arr.Length > 1)
                            {
                                Val = arr[0] + "." + arr[1];
                            }
                            else
                            {
                                Val = arr[0];
                            }

                            // Convert.ToSingle uses the invariant culture, so the point separator is
                            // always parsed as decimal.
                            Vf = Convert.ToSingle(Val, CultureInfo.InvariantCulture);

                            // The first value seeds both bounds, so the range is the actual
                            // minimum and maximum of the table.
                            if (esFirst)
                            {
                                esFirst = false;
                                InfoMap.DoseMax = Vf;
                                InfoMap.DoseMin = Vf;
                            }
                            else
                            {
                                if (Vf > InfoMap.DoseMax)
                                {
                                    InfoMap.DoseMax = Vf;
                                }

                                if (Vf < InfoMap.DoseMin)
                                {
                                    InfoMap.DoseMin = Vf;
                                }
                            }
                            ListDosis.Add(Vf);
                        }
                    }
                }
            }
            catch
            {
                InfoMap.ErrorsShp = ErrorsShpApp.ProblemTablaDosis;
            }

            // ErrorsShp was reset just before this call, so this tests only the table read. On
            // failure the range falls back to 0 to 100 with a single dose of 50.
            if (InfoMap.ErrorsShp == ErrorsShpApp.ProblemTablaDosis)
            {                
                InfoMap.DoseMax = 100;
                InfoMap.DoseMin = 0;
                ListDosis.Clear();
                ListDosis.Add(50);                
            }

            // The range is sent to the engine before the doses. The list is copied to an array so
            // it can be pinned for SetMiniMapDosis.
            OnUpdateColorRange();
            var listArray = new float[ListDosis.Count];
            ListDosis.CopyTo(listArray);
            fixed (float* pArray = listArray)
            {
                RenderingEngine.SetMiniMapDosis(pArray, ListDosis.Count);
            }
        }

        /// <summary>
        /// Setting the folder creates it when missing; the new path applies to later loads and
        /// saves.
        /// </summary>
        public static string PathWorks
        {
            get => PathWork;
            set
            {
                PathWork = value;
                if (!Directory.Exists(PathWork))
                {
                    Directory.CreateDirectory(PathWork);
                }
            }
        }
        public static bool ShowText
        {
            set => _show_info = value;
        }
        public static CPointD PointReference { get => _point_reference; set => _point_reference = value; }
        /// <summary>
        /// Turning the GPS reference on turns map centring off; turning it off leaves map centring
        /// as it was.
        /// </summary>
        public static bool ToReferenceToGps
        {
            get => _on_reference_to_gps;
            set
            {
                _on_reference_to_gps = value;
                if (_on_reference_to_gps)
                {
                    _on_reference_to_map = false;
                }
            }
        }
        /// <summary>
        /// Any assignment clears the GPS flag, even assigning false.
        /// </summary>
        public static bool ToReferenceToCentro
        {
            get => _on_reference_to_map;
            set
            {
                _on_reference_to_map = value;
                _on_reference_to_gps = false;
            }
        }


        public static Point PositionMachine { get => _position_machine; set => _position_machine = value; }

        public static float Alfa { get => _alfa; set => _alfa = value; }
        public static int DosisCol { get => ColDosis; set => ColDosis = value; }
        /// <summary>
        /// Read-only here; it changes only when LoadListsFromFile runs _UpdateScaleInit.
        /// </summary>
        public static float ZoomAllScreenStd { get => _zoom_min; }
        /// <summary>
        /// With map centring on, a new size also moves the machine position to the image centre;
        /// the fit zoom is not recomputed here.
        /// </summary>
        public static Size SizeImage
        {
            get => _size_image;
            set
            {
                _size_image = value;
                if (_on_reference_to_map)
                {
                    _position_machine = new Point(_size_image.Width / 2, _size_image.Height / 2);
                }
            }
        }

        public static float ZoomGrf { get => _zoom_grf; set => _zoom_grf = value; }

        /// <summary>
        ///  Draws the clockwise rings of all polygons in the Canvas, scaled to fit the image
        ///  and offset by the machine position.
        /// </summary>
        public static void DrawPolygonsGrfLight()
        {
            //************* Variables  *********************************
            var polygons = new List<Point>();

            // Clearing first makes this view replace whatever was drawn; every clockwise ring is
            // filled with no distance cut-off.
            Canvas.Clear(ColorBackToClear); //Color.LightGray

            for (var ip = 0; ip < ShpAppJr.Map.Polygons.Count; ip++)
            {
                // Dibujamos solo los poligonos a contornear
                for (var ir = 0; ir < ShpAppJr.Map.Polygons[ip].Rings.Count; ir++)
                {
                    if (ShpAppJr.Map.Polygons[ip].Rings[ir].Clockwise)
                    {
                        polygons.Clear();

                        for (var ic = 0; ic < ShpAppJr.Map.Polygons[ip].Rings[ir].Points.Count; ic++)
                        {
                            // Scales by StdScreenScale times the fit zoom, flips Y, then shifts by
                            // the machine position, the same as DrawLinesGrfLight and
                            // DrawPolygonsGrfOne.
                            float zx = ShpAppJr.Map.Polygons[ip].Rings[ir].Points[ic].X * StdScreenScale * _zoom_min + _position_machine.X;
                            float zy = -ShpAppJr.Map.Polygons[ip].Rings[ir].Points[ic].Y * StdScreenScale * _zoom_min + _position_machine.Y;
                            polygons.Add(new Point((int)zx, (int)zy));
                        }

                        // Ring colours are ARGB values from GetColor; the black counterclockwise
                        // rings are never reached by this loop.
                        fillBrush.Color = Color.FromArgb((int)ShpAppJr.Map.Polygons[ip].Rings[ir].Color);

                        Canvas.FillPolygon(fillBrush, polygons.ToArray());
                    }
                }
            }
        }

        /// <summary>
        ///  Draws the polygons in the Canvas. Moves the desired referenced point to grf middle point. 
        ///  Rotates the polygons given degrees. Only draws polygons in the specified range.
        /// </summary>
        /// <param name="Pc"></param>
        /// <param name="G"></param>
        public static void DrawPolygonsGrfLight(CPointF Pc, float G)
        {
            // Pc must be in the same local coordinates as the ring points, relative to the
            // reference chosen at load time.
            var polygons = new List<Point>();
            Point p;
            p = new Point();

            Canvas.Clear(ColorBackToClear); //Color.LightGray

            for (var ip = 0; ip < ShpAppJr.Map.Polygons.Count; ip++)
            {
                // Dibujamos solo los poligonos a contornear
                for (var ir = 0; ir < ShpAppJr.Map.Polygons[ip].Rings.Count; ir++)
                {
                    if (ShpAppJr.Map.Polygons[ip].Rings[ir].Clockwise)
                    {
                        // Obtiene la distancia, desde el punto actual al punto de referencia Pc
                        var distanceToReferenceReal = GeometryGua.GetDistanceTwoAbsPointF(Pc, ShpAppJr.Map.Polygons[ip].Rings[ir].Points[0]);
                        // A ring is kept or skipped as a whole, judged by the distance of its
                        // first point from Pc.
                        if (distanceToReferenceReal < MaxDistanceToDraw)
                        {
                            polygons.Clear();

                            for (var ic = 0; ic < ShpAppJr.Map.Polygons[ip].Rings[ir].Points.Count; ic++)
                            {
                                // Offsets from Pc with Y flipped, scaled by the user zoom, so Pc
                                // itself maps to (0,0) before rotation.
                                var screenX = (ShpAppJr.Map.Polygons[ip].Rings[ir].Points[ic].X - Pc.X) * StdScreenScale * _zoom_grf;
                                var screenY = (Pc.Y - ShpAppJr.Map.Polygons[ip].Rings[ir].Points[ic].Y) * StdScreenScale * _zoom_grf;

                                // Rotation happens around Pc, and the result is then shifted so Pc
                                // lands on the machine position.
                                p = GeometryGua.RotatePoint(screenX, screenY, G);

                                p.X = p.X + _position_machine.X;
                                p.Y = p.Y + _position_machine.Y;
                                polygons.Add(p);
                            }
                            fillBrush.Color = Color.FromArgb((int)ShpAppJr.Map.Polygons[ip].Rings[ir].Color);
                            Canvas.FillPolygon(fillBrush, polygons.ToArray());
                        }
                    }
                }
            }

            // The machine marker is two concentric circles around the machine position, black with
            // radius 10 and yellow with radius 6.
            if (MaquinaShow)
            {

                var p1 = new Pen(Color.Black, 3);
                Canvas.DrawEllipse(p1, _position_machine.X - 10, _position_machine.Y - 10, 20, 20);
                p1.Color = Color.Yellow;
                Canvas.DrawEllipse(p1, _position_machine.X - 6, _position_machine.Y - 6, 12, 12);
                p1.Dispose();
            }
            string texto;
            // The zoom label goes in the bottom-right corner of SizeImage. The dose label, the
            // last value from GetDosisFromColorV2, goes in the bottom-left.
            texto = "Zoom: " + (_zoom_grf).ToString("#0.00") + " X";

            var lp = Canvas.MeasureString(texto, fnt);

            Canvas.DrawString(texto, fnt, solidBrush, _size_image.Width - lp.Width, _size_image.Height - lp.Height);
            texto = "Dosis: " + (DoseA).ToString("#0.00");
            lp = Canvas.MeasureString(texto, fnt1);
            Canvas.DrawString(texto, fnt1, solidBrush, 0, _size_image.Height - lp.Height);
        }

        //********************************************************************
        public static void DrawPolygonsGrfOne(bool clear, CPointF[] polygon, uint ColorGet)
        {
            //************* Variables  *********************************
            var polygons = new List<Point>();
            // Draws one polygon with the fitted transform and the given ARGB colour; pass clear as
            // false to draw over an existing view.
            if (clear)
            {
                Canvas.Clear(ColorBackToClear); //Color.LightGray
            }

            {
                polygons.Clear();

                for (var ic = 0; ic < polygon.Length; ic++)
                {
                    float zx = polygon[ic].X * StdScreenScale * _zoom_min + _position_machine.X;
                    float zy = -polygon[ic].Y * StdScreenScale * _zoom_min + _position_machine.Y;
                    polygons.Add(new Point((int)zx, (int)zy));
                }

                fillBrush.Color = Color.FromArgb((int)ColorGet);
                Canvas.FillPolygon(fillBrush, polygons.ToArray());
            }
        }

        #endregion

        /// <summary>
        /// Load results held in static fields, so every reader sees the values of the most recent
        /// load.
        /// </summary>
        public struct InfoMap
        {
            public static CPointD PointCentralGrade;
            public static CPointD PointCentralUtmAboluto;
            /// <summary>
            /// Outcome of the last LoadListsFromFile; later checks in that method overwrite earlier
            /// errors.
            /// </summary>
            public static ErrorsShpApp ErrorsShp;
            /// <summary>
            /// Bounding-box extents after conversion to UTM, used for the fit zoom.
            /// </summary>
            public static float WidthUtmMaxX, WidthUtmMaxY;
            public static int CountDosisMap;
            /// <summary>
            /// Dose range from the table, or 0 to 100 after a failed read; GetColor and
            /// GetDosisFromColorV2 both depend on it.
            /// </summary>
            public static float DoseMax;
            public static float DoseMin;

        }

        /// <summary>
        /// Stores three totals as the raw in-memory bytes of TInfo, so a .dat file reads back
        /// correctly only into the same field layout.
        /// </summary>
        public static class InfoMapSave
        {
            public struct TInfo
            {
                public float AreaTotal;
                public float FertilizanteTotal;
                public float DosisPromedio;
            }

            public static TInfo Info = new TInfo();

            public static void SaveToFile(string nameFile)
            {
                // The struct is marshalled into unmanaged memory and copied out as bytes; the
                // finally block frees that memory even if the file write fails.
                var arrayOfBytes = new byte[Marshal.SizeOf(Info)];
                var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(Info));

                try
                {
                    Marshal.StructureToPtr(Info, ptr, false);
                    Marshal.Copy(ptr, arrayOfBytes, 0, Marshal.SizeOf(Info));
                    FileStream EscribirB = new FileStream(PathWork + "//" + nameFile + ".dat", FileMode.Create, FileAccess.Write);
                    EscribirB.Seek(0, SeekOrigin.Begin);
                    EscribirB.Write(arrayOfBytes, 0, arrayOfBytes.Length);
                    EscribirB.Close();
                }
                finally
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
            public static void GetFromFile(string nameFile)
            {
                // A missing file leaves Info unchanged; otherwise the bytes are copied into
                // unmanaged memory and marshalled back into TInfo.
                if (File.Exists(PathWork + "//" + nameFile + ".dat"))
                {
                    var arrayOfBytes = new byte[Marshal.SizeOf(Info)];

                    var ptr = Marshal.AllocHGlobal(arrayOfBytes.Length);

                    try
                    {
                        FileStream Leer = new FileStream(PathWork + "//" + nameFile + ".dat", FileMode.Open, FileAccess.Read);
                        Leer.Seek(0, SeekOrigin.Begin);
                        Leer.Read(arrayOfBytes, 0, arrayOfBytes.Length);
                        Leer.Close();

                        Marshal.Copy(arrayOfBytes, 0, ptr, arrayOfBytes.Length);

                        Info = (TInfo)Marshal.PtrToStructure(ptr, typeof(TInfo));
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ptr);
                    }
                }
            }
            /// <summary>
            /// Zeroes the totals in memory only; the file keeps its values until SaveToFile runs.
            /// </summary>
            public static void Reset()
            {
                Info.AreaTotal = 0;
                Info.FertilizanteTotal = 0;
                Info.DosisPromedio = 0;
            }
        }

        /// <summary>
        /// Static polygon store filled by LoadListsFromFile and read by all the drawing code.
        /// </summary>
        public static class Map
        {

            /// <summary>
            /// Set by _UpdateInfoMiniMap from the clockwise rings and their points.
            /// </summary>
            public static int CountPolygonClockwise;
            public static int CountAllPointsClockwise;
            public static List<Polygon> Polygons = new List<Polygon>();
            /// <summary>
            /// Totals recomputed by UpdateInfoExtra.
            /// </summary>
            public static float AreaRealha = 0;
            public static float ProductApply = 0;


            /// <summary>
            /// Bubble sort that puts polygons with more rings first, always making Count-1 full
            /// passes. Reordering changes polygon indexes, so mini map data already sent by index
            /// still reflects the earlier order.
            /// </summary>
            public static void GetOrderForCountRing()
            {
                int j, k;
                Polygon t = new Polygon();
                var count = 0;
                for (j = 0; j < Polygons.Count - 1; j++)
                {
                    for (k = 1; k < Polygons.Count; k++)
                    {
                        if (Polygons[k].Rings.Count > Polygons[k - 1].Rings.Count)
                        {
                            t = Polygons[k];
                            Polygons[k] = Polygons[k - 1];
                            Polygons[k - 1] = t;
                            count += 1;
                        }
                    }
                }
            }

            /// <summary>
            /// Same sort keyed on AreaRec, the bounding-box area, largest first.
            /// </summary>
            public static void GetOrderForCountArea()
            {
                int j, k;
                Polygon t = new Polygon();
                var count = 0;
                for (j = 0; j < Polygons.Count - 1; j++)
                {
                    for (k = 1; k < Polygons.Count; k++)
                    {
                        if (Polygons[k].AreaRec > Polygons[k - 1].AreaRec)
                        {
                            t = Polygons[k];
                            Polygons[k] = Polygons[k - 1];
                            Polygons[k - 1] = t;
                            count += 1;
                        }
                    }
                }
            }

            /// <summary>
            /// Sums each polygon's ring areas with the sign flipped, so clockwise rings (negative
            /// shoelace area) add and counterclockwise rings subtract. Dividing by 10000 turns
            /// square metres into hectares when points are in metres: a clockwise 100 by 100 square
            /// gives 1 ha, and with dose 50 a product of 50.
            /// </summary>
            public static void UpdateInfoExtra()
            {
                AreaRealha = 0;
                ProductApply = 0;
                for (int i = 0; i < Polygons.Count; i++)
                {
                    Polygons[i].AreaRealha = 0;
                    for (int j = 0; j < Polygons[i].Rings.Count; j++)
                    {
                        var k = ShpAppJr.PolygonArea(Polygons[i].Rings[j].Points);
                        Polygons[i].AreaRealha += -k;
                    }
                    Polygons[i].AreaRealha = Polygons[i].AreaRealha / 10000;
                    Polygons[i].ProductApply = Polygons[i].AreaRealha * Polygons[i].Dose;

                    AreaRealha += Polygons[i].AreaRealha;
                    ProductApply += Polygons[i].ProductApply;
                }
            }
        }

        /// <summary>
        /// One shape record: its rings, the header point total, and the dose and area values set at
        /// load or by UpdateInfoExtra.
        /// </summary>
        public class Polygon
        {
            public int CountAllPoints;
            public float AreaRec;
            public float AreaRealha;
            public float ProductApply;
            public float Dose;

            public List<Ring> Rings = new List<Ring>();

            public void ClearInfo()
            {
                Rings.Clear();
            }

            /// <summary>
            /// An index past the last ring is clamped to the last ring.
            /// </summary>
            public CPointF[] GetPolygon(int ring)
            {
                if (ring >= Rings.Count)
                {
                    ring = Rings.Count - 1;
                }

                return Rings[ring].Points.ToArray();
            }
        }

        /// <summary>
        /// Count is the record's point count, set before Points is filled; Color holds an ARGB
        /// value.
        /// </summary>
        public class Ring
        {

            public List<CPointF> Points = new List<CPointF>();
            public int Count;
            public uint Color;
            public bool Clockwise;
        }

        /// <summary>
        /// Determines if a polygon is clockwise. Calculates the area of a polygon, where if the area is negative
        /// the polygon is clockwise otherwise counter clockwise.
        /// </summary>
        /// <param name="Polygon"></param>
        /// <returns></returns>
        public static bool IsPolygonClockwise(List<CPointF> Polygon)
        {
            // A negative shoelace area means clockwise with Y pointing up; a zero area, as in a
            // degenerate ring, counts as counterclockwise.
            var a = PolygonArea(Polygon);

            if (a < 0)
            {
                return true;
            }

            return false;
        }

        //********************************************************************
        public static float PolygonArea(List<CPointF> Polygon)
        {
            //******** Variables **************************

            float area = 0;
            // Shoelace sum over consecutive point pairs with no closing edge from last to first,
            // which still gives the full area when the ring repeats its first point at the end, as
            // shapefile rings do. The unit square (0,0),(0,1),(1,1),(1,0),(0,0) sums to -2, so the
            // area is -1 and the ring is clockwise.
            CPointF i1 = Polygon[0];

            for (var j = 1; j < Polygon.Count; j++)
            {
                var j1 = Polygon[j];

                //***
                area += (i1.X * j1.Y - j1.X * i1.Y);
                //***
                i1 = j1;
            }

            return (area / 2);
        }
    }
}
