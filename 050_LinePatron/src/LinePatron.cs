/*
 * Holds a two-point AB guide line and a head polygon as shared static state, derives offset passes
 * around the line, stores both shapes as binary files in a per-work folder, and draws them with
 * OpenGL or GDI+. Capture runs through ProcessTypePoint: a Start case arms one of two
 * GenerateCurve builders, PointCurrentRelative feeds it positions, and the matching End case
 * copies its points into the stored lists and saves them. The original line lives in
 * _ListPointsAB_Org. UpdateListsFromOrg or UpdateDrift copy or shift it into _ListPointsAB_Current
 * and recompute its angles in Status.PatronInfo. UpdateThreeParalell then picks the pass nearest
 * the current point and builds that pass and its two neighbours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvaluationPointCurve;
using OpenGLES;
using TypesPoint;
using _MensajesPro;
using _OpenGL;

namespace _LinePatron
{
    public static class LinePatron
    {
        #region Fields

        /// <summary>
        /// Head polygon vertices in capture order, filled from the head builder on EndHead or from
        /// P_Head.tco. It feeds area, perimeter and drawing. Because the list is public, edits made
        /// from outside are not saved unless SaveHeadToFile is called.
        /// </summary>
        public static List<CPointF> ListPointsHead = new List<CPointF>();

        /// <summary>
        /// Stored AB line as captured or loaded, normally already extended at both ends.
        /// IsLineABLoad and the save methods expect exactly two points, and drift corrections never
        /// change it.
        /// </summary>
        private static List<CPointF> _ListPointsAB_Org = new List<CPointF>();
        /// <summary>
        /// Working copy of the AB line: equal to the original after UpdateListsFromOrg, or shifted
        /// by UpdateDrift. Angles and passes are computed from this list, not from the original.
        /// </summary>
        private static List<CPointF> _ListPointsAB_Current = new List<CPointF>();
        /// <summary>
        /// Neighbour pass one WorkWidth to the left of the active pass, rebuilt by
        /// BuildParalell_Left.
        /// </summary>
        private static List<CPointF> _ListPointsLeftParalell = new List<CPointF>();
        /// <summary>
        /// Neighbour pass one WorkWidth to the right of the active pass, rebuilt by
        /// BuildParalell_Right.
        /// </summary>
        private static List<CPointF> _ListPointsRightParalell = new List<CPointF>();
        /// <summary>
        /// Active pass: the current line shifted by Pass times WorkWidth. GetPointA/BFromCurrent
        /// return its ends, and it is the middle of the three drawn lines.
        /// </summary>
        private static List<CPointF> _ListPointsPaseTemporal = new List<CPointF>();

        /// <summary>
        /// Builder for the line being captured; its ListPoints is only read while
        /// Status.IsProcessLine is set, and it is reset on end or cancel.
        /// </summary>
        private static GenerateCurve _LoadLine = new GenerateCurve();
        /// <summary>
        /// Builder for the head being captured. The Head threshold properties write into it, and
        /// PointCurrentRelative feeds it while Status.IsProcessHead is set.
        /// </summary>
        private static GenerateCurve _LoadHead = new GenerateCurve();

        /// <summary>
        /// Backing field of PointCurrentRelative; it is also the reference position
        /// UpdateThreeParalell measures against the line.
        /// </summary>
        private static CPointF _PointCurrentRelative;

        /// <summary>
        /// Area and perimeter results written by CalculatePerimeterArea; both are reset to zero at
        /// the start of each run.
        /// </summary>
        private static float _Hectareas = 0;
        private static double _Perimetro = 0;


        #endregion

        #region Properties

        /// <summary>
        /// Settings for the work: file location, guide extension, work width, colours and
        /// thresholds. Several setters write straight into the two curve builders.
        /// </summary>
        public static class Setup
        {
            public static string FileName;

            /// <summary>
            /// Root folder under which each work gets its own folder named after FileName.
            /// </summary>
            internal static string PathWorksRoot = Application.StartupPath;

            internal static float GuideExtension = 50;
            internal static float WorkWidth = 20;

            /// <summary>
            /// The setter creates the root folder if needed and rebuilds PathWorksFile from the
            /// current FileName. If FileName is still null, string concatenation treats it as
            /// empty, giving the root plus a trailing backslash.
            /// </summary>
            public static string PathWorks
            {
                get { return PathWorksRoot; }
                set
                {
                    PathWorksRoot = value;
                    if (!Directory.Exists(PathWorksRoot))
                    {
                        Directory.CreateDirectory(PathWorksRoot);
                    }

                    PathWorksFile = PathWorksRoot + "\\" + FileName;


                }

            }

            /// <summary>
            /// Folder of the open work; both .tco files are read from and written to this folder.
            /// It starts as the startup folder until CreateNewWork or LoadPatronFromFile sets it.
            /// </summary>
            public static string PathWorksFile = Application.StartupPath;

                public static bool EnbleClearBackground = false;

                #region DistanceToPoint

                /// <summary>
                /// Shares its backing value with Head.DistanceToPointMax: both read and write
                /// _LoadHead.UmbralDistanceToPointMax.
                /// </summary>
                public static double DistanceToPointMax
                {
                    set { _LoadHead.UmbralDistanceToPointMax = value; }
                    get { return _LoadHead.UmbralDistanceToPointMax; }
                }

                #endregion

                #region Extend Guie

                /// <summary>
                /// A new value takes effect only the next time the original line is extended
                /// (EndLine, or LoadPatronFromTwoPoint with Extend true). The forced refresh only
                /// rebuilds passes from the current line and does not re-extend it.
                /// </summary>
                public static float ExtendGuie
                {
                    get { return GuideExtension; }
                    set
                    {
                        GuideExtension = value;
                        UpdateThreeParalell(true);
                    }
                }

                #endregion

                #region Ancho Labor
                /// <summary>
                /// Pushes the width to both builders. The stored passes keep their old spacing
                /// until the next UpdateThreeParalell call recomputes them with the new WorkWidth.
                /// </summary>
                public static float AnchoLabor
                {

                    get { return WorkWidth; }
                    set
                    {
                        WorkWidth = value;
                        _LoadLine.WidthWork = WorkWidth;
                        _LoadHead.WidthWork = WorkWidth;
                    }
                }
                #endregion

                /// <summary>
                /// Head appearance. The Color1 setter keeps HeadPen and HeadColor in step, so
                /// assigning HeadColor directly would leave the GDI+ pen on the old colour.
                /// </summary>
                public static class AspectHead
                {
                    #region Color1

                    internal static Pen HeadPen = new Pen(Color.FromArgb(255, 0x77, 0xE5, 0xB1));
                    internal static Color HeadColor = Color.FromArgb(255, 0x77, 0xE5, 0xB1);

                    public static Color Color1
                    {
                        get { return HeadColor; }
                        set
                        {
                            HeadColor = value;
                            HeadPen.Color = HeadColor;
                        }
                    }

                    #endregion

                    #region Widht

                    /// <summary>
                    /// Line width passed to DrawLineAsPolygone for the head, both while it is
                    /// captured and once it is stored.
                    /// </summary>
                    public static float Widht = .6f;
                    #endregion

                    #region Zoom

                    public static float ZoomInfo = 1;
                    #endregion
            }

            /// <summary>
            /// Guide line appearance. LinePen is used by the GDI+ draw and LineColor by the OpenGL
            /// draws; the Color1 setter updates both.
            /// </summary>
            public static class AspectLine
            {
                #region Color1

                internal static Pen LinePen = new Pen(Color.FromArgb(255, 0x77, 0xE5, 0xB1));
                internal static Color LineColor = Color.FromArgb(255, 0x77, 0xE5, 0xB1);

                public static Color Color1
                {
                    get { return LineColor; }
                    set
                    {
                        LineColor = value;
                        LinePen.Color = LineColor;
                    }
                }

                #endregion

                #region Widht

                public static float Widht = .3f;
                #endregion

                #region Zoom

                public static float ZoomInfo = 1;
                #endregion
            }

            /// <summary>
            /// Colour and width shared by all three pass lines in DrawThreeParalell.
            /// </summary>
            public static class AspectParalell
            {
                #region Color1

                public static Color Color1 = Color.FromArgb(255, 0x77, 0xE5, 0xB1);
                #endregion

                #region Widht

                public static float Widht = .4f;
                #endregion

                #region Zoom

                public static float ZoomInfo = 1;
                #endregion
            }

            #region Head

               /// <summary>
               /// Head capture thresholds, each forwarded to _LoadHead; the getters narrow the
               /// stored values to float.
               /// </summary>
               public static class Head
               {

                   #region DistanceToRect

               
                       public static float DistanceToRect
                    {
                        set { _LoadHead.UmbralDistanceToRect = value; }
                        get { return (float)_LoadHead.UmbralDistanceToRect; }

                    }


                    #endregion

                    #region DistanceToPoint

                    public static float DistanceToPointMin
                    {
                        set { _LoadHead.UmbralDistanceToPointMin = value; }
                        get { return (float)_LoadHead.UmbralDistanceToPointMin; }
                    }

                    public static float DistanceToPointMax
                    {
                        set { _LoadHead.UmbralDistanceToPointMax = value; }
                        get { return (float)_LoadHead.UmbralDistanceToPointMax; }
                    }

                    #endregion

                    #region GradesToRect


                    /// <summary>
                    /// Kept as double, unlike the other Head thresholds, matching
                    /// _LoadHead.UmbralGradesToRect.
                    /// </summary>
                    public static double GradesToRect
                    {
                        set { _LoadHead.UmbralGradesToRect = value; }
                        get { return _LoadHead.UmbralGradesToRect; }
                    }
                    #endregion

               }

                #endregion

                #region Search

                public static class Search
                {
                    public static float PercentageSwitchPass = 20;
                }

                #endregion
            }

        /// <summary>
        /// Shared flags read by callers and set by the capture, load and pass methods.
        /// </summary>
        public static class Status
        {
            /// <summary>
            /// True while either a line or a head capture is running.
            /// </summary>
            public static bool IsProcessEntity = false;

            /// <summary>
            /// Set true by UpdateThreeParalell each time it rebuilds the passes; no method in this
            /// class sets it back to false.
            /// </summary>
            public static bool IsChangePass = true;

            /// <summary>
            /// Set true at the start of LoadPatronFromFile and false when reading or
            /// SavePatronToFile throws.
            /// </summary>
            public static bool IsFileOpenOk = false;
            public static bool IsProcessHead = false;

            public static bool IsProcessLine = false;

            /// <summary>
            /// True once a complete line is stored (EndLine or LoadPatronFromTwoPoint). It is false
            /// during line capture and after ClearAllList.
            /// </summary>
            public static bool IsPointBLoad = false;

            /// <summary>
            /// Requires exactly two points, so an empty list or a list with any other count gives
            /// false.
            /// </summary>
            public static bool IsLineABLoad()
            {
                if (_ListPointsAB_Org.Count == 2)
                    return true;
                else
                    return false;
            }

            public static bool IsThereHead
            {

                get
                {
                    if (ListPointsHead.Count == 0)
                        return false;
                    else
                        return true;
                }
            }

            /// <summary>
            /// Signed pass index chosen by UpdateThreeParalell: 0 is the current line itself,
            /// positive values are offset toward SlopeAbLeftRad, negative values toward
            /// SlopeAbRightRad.
            /// </summary>
            public static int Pass = 0;

            /// <summary>
            /// Angles of the current line, written by UpdatePatronInfo. Left and right are the line
            /// angle minus and plus a quarter turn.
            /// </summary>
            public static class PatronInfo
            {
                public static float SlopeAbGrades;

                public static float SlopeAbRad;
                public static float SlopeAbLeftRad;
                public static float SlopeAbRightRad;
            }
        }

        #endregion

        #region LoadPatron

        /// <summary>
        /// Stores Pa and Pb as the original line, optionally stretches both ends by GuideExtension,
        /// then refreshes the current line, angles and passes. Nothing is written to disk here.
        /// </summary>
        public static void LoadPatronFromTwoPoint(bool Extend, CPointF Pa, CPointF Pb)
        {
            _ListPointsAB_Org.Clear();
            _ListPointsAB_Org.Add(Pa);
            _ListPointsAB_Org.Add(Pb);
            if (Extend == true)
            {
                ExtendThreePatronOrg();
            }
            UpdateListsFromOrg();
            Status.IsPointBLoad = true;
        }

        /// <summary>
        /// Points the work folder at PathWorks\file, creating it if absent, which is a no-op for an
        /// existing folder. It stops any capture and empties every list before reading P_Head.tco
        /// and P_ABOrg.tco. Either file may be missing without counting as a failure; the return
        /// value is false only when an exception is caught.
        /// </summary>
        public static bool LoadPatronFromFile(string file)
        {
            Setup.FileName = file;
            Setup.PathWorksFile = Setup.PathWorks + "\\" + Setup.FileName;
            Directory.CreateDirectory(Setup.PathWorksFile);
            CancelAllProcessOfLoad();
            ClearAllList();
            Status.IsFileOpenOk = true;
            try
            {
                if (File.Exists(Setup.PathWorksFile + "\\" + "P_Head.tco") == true)
                {
                    using (BinaryReader _Reader = new BinaryReader(File.OpenRead(Setup.PathWorksFile + "\\" + "P_Head.tco")))
                    {

                        ListPointsHead.Clear();
                        CPointF P = new CPointF();
                        // Each record is two doubles (16 bytes), narrowed to float. Reading stops
                        // once fewer than one byte remains before the end, so a file whose length
                        // is a multiple of 16 yields one point per record.
                        while (_Reader.BaseStream.Position < _Reader.BaseStream.Length - 1)
                        {
                            P.X = (float)_Reader.ReadDouble();
                            P.Y = (float)_Reader.ReadDouble();
                            ListPointsHead.Add(P);
                        }
                        _Reader.Close();
                    }

                    // Refreshes the cached Perimetro, which its getter does not recompute.
                    CalculatePerimeterArea();
                }

                if (File.Exists(Setup.PathWorksFile + "\\" + "P_ABOrg.tco") == true)
                {
                    using (BinaryReader _Reader = new BinaryReader(File.OpenRead(Setup.PathWorksFile + "\\" + "P_ABOrg.tco")))
                    {
                        _ListPointsAB_Org.Clear();
                        CPointF P = new CPointF();
                        while (_Reader.BaseStream.Position < _Reader.BaseStream.Length - 1)
                        {
                            P.X = (float)_Reader.ReadDouble();
                            P.Y = (float)_Reader.ReadDouble();
                            _ListPointsAB_Org.Add(P);
                        }
                        _Reader.Close();
                    }
                    // Copies the loaded line into the current list and rebuilds angles and passes.
                    // The loaded points are not extended again because they were saved already
                    // extended.
                    UpdateListsFromOrg();
                }
            }
            catch
            {
                // Lists were cleared before reading, so after a failure they may hold part of a
                // file.
                Status.IsFileOpenOk = false;
            }
            return Status.IsFileOpenOk;
        }

        /// <summary>
        /// Overwrites P_Head.tco with the head vertices as X,Y double pairs. An empty head writes
        /// nothing and leaves any older file in place. Exceptions are not caught here.
        /// </summary>
        public static void SaveHeadToFile()
        {
            if (ListPointsHead.Count > 0)
            {
                using (
                    BinaryWriter B = new BinaryWriter(new FileStream(Setup.PathWorksFile + "\\" + "P_Head.tco", FileMode.Create,
                                                                     FileAccess.Write)))
                {
                    for (int I = 0; I < ListPointsHead.Count; I++)
                    {
                        B.Write((double)ListPointsHead[I].X);
                        B.Write((double)ListPointsHead[I].Y);
                    }

                    B.Close();
                }
            }
        }

        /// <summary>
        /// Writes either the drifted current line (true) or the original line (false) to the same
        /// P_ABOrg.tco, and only when that list holds exactly two points. Saving the current line
        /// makes the drift part of the stored line on the next load.
        /// </summary>
        public static void SavePatronToFile(bool SaveListCurrent)
        {
            try
            {
                if (SaveListCurrent == true)
                {
                    if (_ListPointsAB_Current.Count == 2)
                    {
                        using (
                            BinaryWriter _Writer = new BinaryWriter(new FileStream(Setup.PathWorksFile + "\\" + "P_ABOrg.tco",
                                                                                  FileMode.Create,
                                                                                  FileAccess.Write)))
                        {
                            for (int I = 0; I < _ListPointsAB_Current.Count; I++)
                            {
                                _Writer.Write((double)_ListPointsAB_Current[I].X);
                                _Writer.Write((double)_ListPointsAB_Current[I].Y);
                            }

                            _Writer.Close();
                        }
                    }
                }
                else
                {
                    if (_ListPointsAB_Org.Count == 2)
                    {
                        using (
                            BinaryWriter _Writer = new BinaryWriter(new FileStream(Setup.PathWorksFile + "\\" + "P_ABOrg.tco",
                                                                                  FileMode.Create,
                                                                                  FileAccess.Write)))
                        {
                            for (int I = 0; I < _ListPointsAB_Org.Count; I++)
                            {
                                _Writer.Write((double)_ListPointsAB_Org[I].X);
                                _Writer.Write((double)_ListPointsAB_Org[I].Y);
                            }

                            _Writer.Close();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // A failed save also clears IsFileOpenOk and reports the exception text through
                // Mensaje.MostrarOK with the file name.
                Status.IsFileOpenOk = false;
                new Mensaje().MostrarOK(Setup.FileName, ex.Message);
            }
        }

        /// <summary>
        /// Discards any drift by copying the original line. Angles must be computed before the
        /// passes, because UpdateThreeParalell offsets along SlopeAbLeftRad and SlopeAbRightRad.
        /// </summary>
        public static void UpdateListsFromOrg()
        {
            _ListPointsAB_Current.Clear();
            _ListPointsAB_Current.AddRange(_ListPointsAB_Org);

            UpdatePatronInfo();
            UpdateThreeParalell(true);

        }
        #endregion

        #region Utilities

        #region Paralells

// ReSharper disable InconsistentNaming
        private static void BuildParalell_Right()
// ReSharper restore InconsistentNaming
        {
            // Offsets both ends of the active pass by one WorkWidth along the right angle. It
            // needs _ListPointsPaseTemporal to hold at least two points, which UpdateThreeParalell
            // provides before calling.
            _ListPointsRightParalell.Clear();
            CPointF PRight_A = new CPointF();
            CPointF PRight_B = new CPointF();

            PRight_A = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsPaseTemporal[0], Status.PatronInfo.SlopeAbRightRad, Setup.WorkWidth);
            PRight_B = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsPaseTemporal[1], Status.PatronInfo.SlopeAbRightRad, Setup.WorkWidth);
            _ListPointsRightParalell.Add(PRight_A);
            _ListPointsRightParalell.Add(PRight_B);
        }
// ReSharper disable InconsistentNaming
        private static void BuildParalell_Left()
// ReSharper restore InconsistentNaming
        {
            // Mirror of BuildParalell_Right, offsetting along SlopeAbLeftRad.
            _ListPointsLeftParalell.Clear();
            CPointF PLeft_A = new CPointF();
            CPointF PLeft_B = new CPointF();
            PLeft_A = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsPaseTemporal[0], Status.PatronInfo.SlopeAbLeftRad, Setup.WorkWidth);
            PLeft_B = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsPaseTemporal[1], Status.PatronInfo.SlopeAbLeftRad, Setup.WorkWidth);
            _ListPointsLeftParalell.Add(PLeft_A);
            _ListPointsLeftParalell.Add(PLeft_B);
        }

        /// <summary>
        /// Chooses which pass the current point is on and rebuilds it with its neighbours. Without
        /// Force, it returns early when the pass number is unchanged, so per-position calls stay
        /// cheap.
        /// </summary>
        public static void UpdateThreeParalell(bool Force)
        {
            float _Distace;
            CPointF PLeft_A;
            CPointF PLeft_B;
            float DistanciaToRect = 0;

            // Both lists need two points; before a line exists this leaves passes and Status.Pass
            // untouched.
            if (_ListPointsAB_Org.Count < 2)
                return;
            if (_ListPointsAB_Current.Count < 2)
                return;

            DistanciaToRect = _GeometryGuaja.GeometryGua.GetDistanceToRect(PointCurrentRelative, _ListPointsAB_Current[0],
                                                                       _ListPointsAB_Current[1]);


            int NroPase;
            // Example: distance 47 with WorkWidth 20 gives 2.35, rounding to pass 2 and an offset
            // of 40. Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            float Division = DistanciaToRect / Setup.WorkWidth;
            NroPase = (int)Math.Round(Division);
            // A changed pass or a forced call both mark IsChangePass and go on to rebuild; only an
            // unchanged, unforced call stops here.
            if (Status.Pass != NroPase)
                Status.IsChangePass = true;
            else if (Force == false)
                return;
            else
                Status.IsChangePass = true;
            Status.Pass = NroPase;
            PLeft_A = new CPointF();
            PLeft_B = new CPointF();



            // The sign of Pass only picks the side below, so the distance itself is made positive.
            _Distace = (float)Math.Abs(Status.Pass * Setup.WorkWidth);

            _ListPointsPaseTemporal.Clear();
            if (Status.Pass == 0)
            {
                // Pass 0 reuses the current line's points unchanged.
                _ListPointsPaseTemporal.AddRange(_ListPointsAB_Current);
            }
            else if (Status.Pass > 0)
            {
                PLeft_A = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsAB_Current[0], Status.PatronInfo.SlopeAbLeftRad, _Distace);
                PLeft_B = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsAB_Current[1], Status.PatronInfo.SlopeAbLeftRad, _Distace);
                _ListPointsPaseTemporal.Add(PLeft_A);
                _ListPointsPaseTemporal.Add(PLeft_B);
            }
            else if (Status.Pass < 0)
            {
                PLeft_A = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsAB_Current[0], Status.PatronInfo.SlopeAbRightRad, _Distace);
                PLeft_B = _GeometryGuaja.GeometryGua.GetNewPointOrgRadLong(_ListPointsAB_Current[1], Status.PatronInfo.SlopeAbRightRad, _Distace);
                _ListPointsPaseTemporal.Add(PLeft_A);
                _ListPointsPaseTemporal.Add(PLeft_B);
            }
            // Neighbours are built after the active pass because they are offset from it.
            BuildParalell_Left();
            BuildParalell_Right();
        }

        #endregion




        #region UpdatePatrotInfo

// ReSharper disable InconsistentNaming
        private static void UpdatePatronInfo()
// ReSharper restore InconsistentNaming
        {
            // Without two points the previous angles stay in PatronInfo.
            if (_ListPointsAB_Current.Count < 2)
                return;


            Status.PatronInfo.SlopeAbGrades = _GeometryGuaja.GeometryGua.GetGradesFromTwoPoint(_ListPointsAB_Current[0], _ListPointsAB_Current[1]);
            Status.PatronInfo.SlopeAbRad = _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(_ListPointsAB_Current[0], _ListPointsAB_Current[1]);
            // A quarter turn each way gives the perpendicular directions used for passes and drift
            // corrections.
            Status.PatronInfo.SlopeAbRightRad = Status.PatronInfo.SlopeAbRad + (float)(Math.PI / 2);
            Status.PatronInfo.SlopeAbLeftRad = Status.PatronInfo.SlopeAbRad - (float)(Math.PI / 2);

        }

        /// <summary>
        /// Sets up and creates the folder for a new work and empties all state, the same way
        /// LoadPatronFromFile does before reading. No file is written until a line or head is
        /// ended.
        /// </summary>
        public static void CreateNewWork(string file)
        {
            Setup.FileName = file;
            Setup.PathWorksFile = Setup.PathWorks + "\\" + Setup.FileName;
            Directory.CreateDirectory(Setup.PathWorksFile);
            CancelAllProcessOfLoad();
            ClearAllList();


        }




        #endregion
        #endregion

        #region Outputs

        #region LoadEntity

        /// <summary>
        /// The setter does not recompute passes; callers that need the pass to follow the position
        /// call UpdateThreeParalell themselves.
        /// </summary>
        public static CPointF PointCurrentRelative
        {

            get { return _PointCurrentRelative; }
            set
            {
                _PointCurrentRelative = value;
                if (Status.IsProcessLine == true)
                    _LoadLine.ListPoints[_LoadLine.ListPoints.Count - 1] = _PointCurrentRelative;
                if (Status.IsProcessHead == true)
                    _LoadHead.PointCurrent = _PointCurrentRelative;
            }
        }

        /// <summary>
        /// Drives capture. The Start cases arm a builder and set the flags; the End cases copy the
        /// built points into the stored lists and save them to the work folder.
        /// </summary>
        public static void ProcessTypePoint(CPointF Point, TypePointCuves Type, TypeReferToGenerateCurve ReferToGenerateCurve)
        {
            switch (Type)
            {
                case TypePointCuves.StartLine:
                    _LoadLine.ReferToGenerateCurve = ReferToGenerateCurve;
                    Status.IsProcessLine = true;
                    Status.IsProcessEntity = true;
                    _LoadLine.ResetList();
                    // The start point is added twice so the second copy can be moved as the live B
                    // end by PointCurrentRelative.
                    _LoadLine.ListPoints.Add(Point);
                    _LoadLine.ListPoints.Add(Point);
                    Status.IsPointBLoad = false;
                    break;
                case TypePointCuves.EndLine:
                    Status.IsProcessLine = false;
                    Status.IsProcessEntity = false;
                    // Order matters: the captured points are extended before the refresh and the
                    // save, so the stored and saved line already include GuideExtension at both
                    // ends.
                    _ListPointsAB_Org.Clear();
                    _ListPointsAB_Org.AddRange(_LoadLine.ListPoints);
                    ExtendThreePatronOrg();
                    UpdateListsFromOrg();
                    SavePatronToFile(false);
                    _LoadLine.ResetList();
                    Status.IsPointBLoad = true;
                    break;
                case TypePointCuves.StartHead:
                    _LoadHead.ReferToGenerateCurve = ReferToGenerateCurve;
                    Status.IsProcessHead = true;
                    Status.IsProcessEntity = true;
                    _LoadHead.ResetList();
                    _LoadHead.PointCurrent = Point;
                    break;
                case TypePointCuves.EndHead:
                    Status.IsProcessHead = false;
                    // Replaces the head with the builder's points and overwrites P_Head.tco;
                    // Perimetro is only refreshed by the next Hectareas read.
                    ListPointsHead.Clear();
                    ListPointsHead.AddRange(_LoadHead.ListPoints);
                    SaveHeadToFile();
                    _LoadHead.ResetList();
                    break;
                // ClosePLoop has no effect here.
                case TypePointCuves.ClosePLoop:
                    break;

            }

        }

        /// <summary>
        /// Stops both captures and empties their builders but keeps the stored line, head and
        /// passes.
        /// </summary>
        public static void CancelAllProcessOfLoad()
        {
            Status.IsProcessHead = false;
            Status.IsProcessLine = false;
            Status.IsProcessEntity = false;
            _LoadLine.ResetList();
            _LoadHead.ResetList();
        }

        /// <summary>
        /// Empties every stored and built list and resets Pass and IsPointBLoad. The capture flags
        /// are left alone, which is why load and new work call CancelAllProcessOfLoad first.
        /// </summary>
        public static void ClearAllList()
        {
            _LoadLine.ResetList();
            _LoadHead.ResetList();
            ListPointsHead.Clear();
            _ListPointsAB_Current.Clear();
            _ListPointsAB_Org.Clear();
            _ListPointsLeftParalell.Clear();
            _ListPointsRightParalell.Clear();
            _ListPointsPaseTemporal.Clear();
            _ListPointsAB_Org.Clear();
            Status.Pass = 0;
            Status.IsPointBLoad = false;
        }

        /// <summary>
        /// Stops only the head capture; IsProcessEntity is cleared only when no line capture is
        /// still running.
        /// </summary>
        public static void CancelProcessLoadHead()
        {
            Status.IsProcessHead = false;
            if (Status.IsProcessLine == false && Status.IsProcessHead == false)
                Status.IsProcessEntity = false;
            _LoadHead.ResetList();
        }
        #endregion

        #region Points

        /// <summary>
        /// Returns a new default CPointF instead of throwing when no pass has been built yet; the
        /// other three getters follow the same rule.
        /// </summary>
        public static CPointF GetPointAFromCurrent()
        {
            if (_ListPointsPaseTemporal.Count < 2)
                return new CPointF();
            return _ListPointsPaseTemporal[0];
        }

        public static CPointF GetPointBFromCurrent()
        {
            if (_ListPointsPaseTemporal.Count < 2)
                return new CPointF();
            return _ListPointsPaseTemporal[1];
        }

        public static CPointF GetPointAFromOrg()
        {
            if (_ListPointsAB_Org.Count < 2)
                return new CPointF();
            return _ListPointsAB_Org[0];
        }

        public static CPointF GetPointBFromOrg()
        {
            if (_ListPointsAB_Org.Count < 2)
                return new CPointF();
            return _ListPointsAB_Org[1];
        }

        #endregion

        #region Use

        /// <summary>
        /// Replaces the current line with both ends shifted by (Easting, Norting). With true, the
        /// shift is taken from the original line (absolute); with false, it is added to the current
        /// line (cumulative). The chosen list must hold two points.
        /// </summary>
        public static void UpdateDrift(bool ToApplyObsolute, float Easting, float Norting)
        {
            CPointF P1;
            CPointF P2;
            if (ToApplyObsolute == true)
            {
               P1 = new CPointF(_ListPointsAB_Org[0].X+Easting, _ListPointsAB_Org[0].Y+Norting);
                P2 = new CPointF(_ListPointsAB_Org[1].X + Easting, _ListPointsAB_Org[1].Y + Norting);
            }
            else
            {
                P1 = new CPointF(_ListPointsAB_Current[0].X + Easting, _ListPointsAB_Current[0].Y + Norting);
                P2 = new CPointF(_ListPointsAB_Current[1].X + Easting, _ListPointsAB_Current[1].Y + Norting);
            }
            _ListPointsAB_Current.Clear();
            _ListPointsAB_Current.Add(P1);
            _ListPointsAB_Current.Add(P2);
            // Angles and passes follow the shifted line in the same order as UpdateListsFromOrg.
            UpdatePatronInfo();
            UpdateThreeParalell(true);
        }

        /// <summary>
        /// Turns a single correction along the line's right perpendicular into east and north
        /// parts, using sin for X and cos for Y. For example, with SlopeAbRightRad equal to half
        /// pi, Easting equals Correction and Norting is about 0; a negative Correction shifts the
        /// line the other way.
        /// </summary>
        public static void UpdateDrift(bool ToApplyObsolute, float Correction)
        {
            // Only the original line's count is checked before the correction is applied.
            if (_ListPointsAB_Org.Count < 2)
                return;
            float Easting = (float)(Correction * Math.Sin(Status.PatronInfo.SlopeAbRightRad));
            float Norting = (float)(Correction * Math.Cos(Status.PatronInfo.SlopeAbRightRad));
            UpdateDrift(ToApplyObsolute, Easting, Norting);
        }

        /// <summary>
        /// Stretches the original line outward at both ends by Extend. Both new ends are computed
        /// before either is written, so if the geometry call throws, the list is left unchanged. It
        /// does not refresh the current line or passes; call UpdateListsFromOrg afterwards.
        /// </summary>
        public static void ExtendPatronOrg(float Extend)
        {
            CPointF P1 = new CPointF();
            CPointF P2 = new CPointF();
            if (_ListPointsAB_Org.Count > 1)
            {
                try
                {
                    P1 = _GeometryGuaja.GeometryGua.GetNewPointToExtend(_ListPointsAB_Org[_ListPointsAB_Org.Count - 1], _ListPointsAB_Org[0],
                                                        Extend);
                        P2 = _GeometryGuaja.GeometryGua.GetNewPointToExtend(_ListPointsAB_Org[0], _ListPointsAB_Org[_ListPointsAB_Org.Count - 1],
                                                        Extend);
                    _ListPointsAB_Org[0] = P1;
                    _ListPointsAB_Org[_ListPointsAB_Org.Count - 1] = P2;
                }
                    catch (Exception)
                {

                }
            }
        }


        /// <summary>
        /// Same stretch as ExtendPatronOrg but by Setup.GuideExtension, used when a line is ended
        /// or loaded from two points.
        /// </summary>
        private static void ExtendThreePatronOrg()
        {
            CPointF P1 = new CPointF();
            CPointF P2 = new CPointF();
            if (_ListPointsAB_Org.Count > 1)
            {
                try
                {
                    P1 = _GeometryGuaja.GeometryGua.GetNewPointToExtend(_ListPointsAB_Org[_ListPointsAB_Org.Count - 1], _ListPointsAB_Org[0],
                                                        Setup.GuideExtension);
                    P2 = _GeometryGuaja.GeometryGua.GetNewPointToExtend(_ListPointsAB_Org[0], _ListPointsAB_Org[_ListPointsAB_Org.Count - 1],
                                                        Setup.GuideExtension);
                    _ListPointsAB_Org[0] = P1;
                    _ListPointsAB_Org[_ListPointsAB_Org.Count - 1] = P2;
                }
                catch (Exception)
                {

                }
            }
        }

        #endregion

        #region Calculation

        /// <summary>
        /// Recomputes on every read, which also refreshes Perimetro as a side effect.
        /// </summary>
        public static float Hectareas
        {
            get
            {
                CalculatePerimeterArea();
                return _Hectareas;
            }
        }

        /// <summary>
        /// Returns the cached value from the last CalculatePerimeterArea run (a file load or a
        /// Hectareas read), not a fresh calculation.
        /// </summary>
        public static double Perimetro
        {
            get { return _Perimetro; }
        }


        /// <summary>
        /// Shoelace formula over the head polygon. Example: (0,0),(100,0),(100,100),(0,100) gives
        /// cross sums 0+10000+10000+0, halved to 10000, then divided by 10000 to give 1. With two
        /// or fewer points both results stay 0.
        /// </summary>
        private static void CalculatePerimeterArea()
        {
            _Hectareas = 0;
            _Perimetro = 0;
            if (ListPointsHead.Count > 2)
            {
                for (int I = 0; I < ListPointsHead.Count; I++)
                {
                    // Wrapping J to 0 closes the polygon for the area sum.
                    int J = (I + 1) % ListPointsHead.Count;
                    _Hectareas += ListPointsHead[I].X * ListPointsHead[J].Y;
                    _Hectareas -= ListPointsHead[I].Y * ListPointsHead[J].X;

                    // The perimeter skips the closing edge, so it is the length of the open path:
                    // 300 in the square example, not 400.
                    if (I < ListPointsHead.Count - 1)
                        _Perimetro += _GeometryGuaja.GeometryGua.GetDistanceTwoAbsPointF(ListPointsHead[I], ListPointsHead[I + 1]);
                }
                _Hectareas /= 2;

                _Hectareas = Math.Abs(_Hectareas);
                // Divides by the number of square metres in a hectare, so coordinates in metres
                // give hectares.
                _Hectareas /= 10000;
            }
        }

        #endregion

        #region Draw

        #region OpenGL


        /// <summary>
        /// Draws the left neighbour, the active pass and the right neighbour in one colour, wrapped
        /// in a push/pop so the 2D-to-3D matrix does not leak to later drawing.
        /// </summary>
        public static void DrawThreeParalell()
        {
                OpenGLES.gl.PushMatrix();
                OpenGl.Set2DTo3DMatrix();
                OpenGl.DrawLineAsPolygone(_ListPointsLeftParalell.ToArray(), Setup.AspectParalell.Color1,Setup.AspectParalell.Widht, 1);
                OpenGl.DrawLineAsPolygone(_ListPointsPaseTemporal.ToArray(), Setup.AspectParalell.Color1,Setup.AspectParalell.Widht, 1);
                OpenGl.DrawLineAsPolygone(_ListPointsRightParalell.ToArray(), Setup.AspectParalell.Color1,Setup.AspectParalell.Widht, 1);
                OpenGLES.gl.PopMatrix();
        }

        public static void DrawGuieHead()
        {
                OpenGLES.gl.PushMatrix();
                OpenGl.Set2DTo3DMatrix();
                OpenGl.DrawLineAsPolygone(ListPointsHead.ToArray(), Setup.AspectHead.Color1, Setup.AspectHead.Widht,1);
                OpenGLES.gl.PopMatrix();
        }

        /// <summary>
        /// The try/catch keeps PopMatrix reachable if drawing a builder's list throws, so the
        /// matrix stack stays balanced.
        /// </summary>
        public static void DrawCurveInProcess()
        {
                OpenGLES.gl.PushMatrix();
                OpenGl.Set2DTo3DMatrix();


                try
                {

                    if (Status.IsProcessLine == true)
                        OpenGl.DrawLineAsPolygone(_LoadLine.ListPoints.ToArray(), Setup.AspectLine.LineColor,
                                                   Setup.AspectLine.Widht,1);


                    if (Status.IsProcessHead == true)
                        OpenGl.DrawLineAsPolygone(_LoadHead.ListPoints.ToArray(), Setup.AspectHead.HeadColor, Setup.AspectHead.Widht,
                                                   1);
                }
                catch
                {
                    
                }

                OpenGLES.gl.PopMatrix();
        }

        /// <summary>
        /// Draws the original line, not the drifted current line.
        /// </summary>
        public static void DrawGuieLine()
        {

                OpenGLES.gl.PushMatrix();
                OpenGl.Set2DTo3DMatrix();
                OpenGl.DrawLineAsPolygone(_ListPointsAB_Org.ToArray(), Setup.AspectLine.LineColor,Setup.AspectLine.Widht, 1);
                OpenGLES.gl.PopMatrix();
        }



        #endregion

        #region GDI

        /// <summary>
        /// Draws the original line with GDI+ around PCurrent at the centre of an area of size S.
        /// GDI+ DrawLines needs at least two points, hence the count check.
        /// </summary>
        public static void DrawGuieLineGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {

            Size M = new Size(S.Width/2, S.Height/2);
            List<Point> ListPointsGdiTemporal = new List<Point>();
            ListPointsGdiTemporal.Clear();
            if (_ListPointsAB_Org.Count > 1)
            {
                for (int I = 0; I < _ListPointsAB_Org.Count; I++)
                {
                    // Screen X is the east offset scaled by 0.259512 times Zoom, truncated and
                    // shifted to the centre. For example, 100 units east at Zoom 1 gives 25.95,
                    // truncated to 25 pixels right of centre.
                    int X = (int)((_ListPointsAB_Org[I].X - PCurrent.X) * .259512f * Zoom) + M.Width;
                    // Y is subtracted the other way because screen Y grows downward while northing
                    // grows upward.
                    int Y = (int)((PCurrent.Y - _ListPointsAB_Org[I].Y) * .259512f * Zoom) + M.Height;
                    ListPointsGdiTemporal.Add(new Point(X, Y));
                }

                // Sets the width on the shared pen, so it stays 3 for later GDI+ draws too.
                Setup.AspectLine.LinePen.Width = 3;
                G.DrawLines(Setup.AspectLine.LinePen, ListPointsGdiTemporal.ToArray());
            }
        }

        /// <summary>
        /// Same projection as DrawGuieLineGrf, applied to the head vertices with HeadPen; the shape
        /// is drawn open, without a closing segment.
        /// </summary>
        public static void DrawGuieHeadGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {

            Size M = new Size(S.Width/2, S.Height/2);
            List<Point> ListPointsGdiTemporal = new List<Point>();
            ListPointsGdiTemporal.Clear();
            if (ListPointsHead.Count > 1)
            {
                for (int I = 0; I < ListPointsHead.Count; I++)
                {
                    int X = (int)((ListPointsHead[I].X - PCurrent.X) * .259512f * Zoom) + M.Width;
                    int Y = (int)((PCurrent.Y - ListPointsHead[I].Y) * .259512f * Zoom) + M.Height;
                    ListPointsGdiTemporal.Add(new Point(X, Y));
                }
                Setup.AspectHead.HeadPen.Width = 3;
                G.DrawLines(Setup.AspectHead.HeadPen, ListPointsGdiTemporal.ToArray());
            }
        }

        #endregion
        #endregion



        #endregion

    }

}
