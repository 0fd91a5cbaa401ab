/*
 * Records the ground covered by a boom of sections as polygons, and stores, draws and measures
 * them. Each position set on PointCurrentRelative either extends the open Track polygons, one per
 * run of adjacent active sections, by an up/down pair of boom-edge points, or, with no section
 * active, only places the boom so SprayController can test it against covered ground.
 * UpdateSectionsPaint, driven by a section bitmask, flushes open tracks into flat fixed-size
 * arrays (all points back to back plus a start and count per polygon) and opens new ones. Those
 * arrays feed the area totals, the distance-based choice of polygons to draw with OpenGL or GDI+
 * and to test for coverage, and the .shp/.shx files under PathWorks, whose header M range holds
 * the reference point. All state is static and shared by every method, with no locking.
 */
using TypesPoint;
using _MensajesPro;
using _OpenGL;
using OpenGLES;
using _FuncionesRS232;
using System;
using System.Collections.Generic;
using System.IO;
using _GeometryGuaja;
using System.Drawing;
using NozzleSpray;

namespace _MapJobJr
{
    public static class MapJobJr
    {
        #region variables locales
        /// <summary>
        /// Full path of the current map without extension; every file access appends ".shp", ".shx"
        /// or ".dbf". CreateNewWork, LoadListsFromFileV1 and the PathWorks setter rebuild it from
        /// strPathWorksDefault and Setup.FileName.
        /// </summary>
        static string strPathFileMap;
        static string strPathWorksDefault;
        static public bool EnableDrawFlags = false;
        /// <summary>
        /// History buffer handed to GeometryGua.AverageStdFloat together with SpAnAverageCount when
        /// UpdateSpeeds smooths the angular speed it derives from successive headings.
        /// </summary>
        static float[] VelocidadesFiltradas = new float[6];
        static float[] TrayectoriasFiltradas = new float[6];
        public static int TrajectoryAverageCount = 3;
        public static int SpAnAverageCount = 3;

        /// <summary>
        /// Origin that all stored and in-process coordinates are relative to.
        /// GetPointCentroAbsolute adds it back, CalculoSizeDefinitivo and CalculoSizeAccesorio
        /// write it into BoundingBoxMMin/MMax, and LoadListsFromFileV1 restores it from those two
        /// header fields.
        /// </summary>
        static CPointD Referencia = new CPointD(0, 0);
        /// <summary>
        /// True only after CreateNewWork or LoadListsFromFileV1 succeeds. SaveListsToFileV0 and
        /// DeleteFiles do nothing on disk while it is false, and an exception while drawing clears
        /// it.
        /// </summary>
        static bool FileOpenOk = false;
        public static ErrorsMap Errors;

        //variables generales
        static float UltimoTiempoGetVelocidadFromMap;
        /// <summary>
        /// Current heading in radians, used to place boom points in CalculateLinesOffSectionNew and
        /// in HeadingExtern mode; UpdateSpeeds sets it, converting from degrees unless the virtual
        /// antenna is used.
        /// </summary>
        static float UltimoAngulo = 0;
        /// <summary>
        /// Heading and tick count of the previous UpdateSpeeds call, so the next call can turn the
        /// heading change into an angular speed.
        /// </summary>
        static float UltimoAnguloGetVelocidadFromMap = 0;
        public static float SpeedAngularFromMap;
        public static bool EnableCorrectionSalapado = true;
        public static bool SectionsEnablePaint = false;
        public static bool EnableSaveToFile = true;

        //lista de muestras
        public static List<CPointF> ListPointsHead = new List<CPointF>();

        //Muestras almacenadas ok
        static float[] fArrayXLeft = new float[130000];
        /// <summary>
        /// With fArrayXLeft just above, holds the points of every stored polygon back to back,
        /// polygon after polygon; capacity is 130000 points, and LimitCapacityReached is raised
        /// once more than 130000 − 144 are used.
        /// </summary>
        static float[] fArrayYLeft = new float[130000];
        static int[] iArrayAux = new int[937];
        /// <summary>
        /// Start index of each stored polygon in the point arrays. Adding polygon i writes entry i
        /// + 1 as the running point total, so for counts 4 and 6 the entries are 0, 4 and 10.
        /// </summary>
        static int[] iArrayIndexPgInicio = new int[30000];
        /// <summary>
        /// The first PoligonosActivos entries list the polygon indices that ProccessDiscrinate
        /// selected, newest first; iArrayNumPointPgTemp is its scratch list while selecting.
        /// </summary>
        static int[] iArrayNumPointPgOK = new int[30000];
        static int[] iArrayNumPointPgTemp = new int[30000];

        /// <summary>
        /// Per stored polygon, the corners and center of its axis-aligned box: MenorLeft is (min X,
        /// min Y), MayorLeft (max X, min Y), MayorRigth (max X, max Y), MenorRigth (min X, max Y),
        /// as ProcessFileLoad fills them. ProccessDiscrinate measures distances to all five, and
        /// TrayectoriaOcupada uses MenorLeft and MayorRigth as the box.
        /// </summary>
        static CPointF[] PointMenorLeft = new CPointF[30000];
        static CPointF[] PointMayorLeft = new CPointF[30000];
        static CPointF[] PointMayorRigth = new CPointF[30000];
        static CPointF[] PointMenorRigth = new CPointF[30000];
        static CPointF[] PointCentro = new CPointF[30000];
        /// <summary>
        /// Count of stored polygons and of stored points; they are also the next free slot in the
        /// polygon arrays and the point arrays.
        /// </summary>
        static int NumPolyMain = 0;
        static int NumPointsAccum = 0;

        static List<CPointF> listTrayectoriaPartial = new List<CPointF>(); 
        static float[] PointOffXLeft = new float[130000];
        static float[] PointOffYLeft = new float[130000];
        /// <summary>
        /// Number of points of each stored polygon, read with iArrayIndexPgInicio to find its slice
        /// of the point arrays.
        /// </summary>
        static int[] iArrayNumPointOff = new int[30000];

        /// <summary>
        /// Point_001_tPunto2 is the last committed position and Point_001_t_Mnosa1 the one
        /// committed before it; UpdateAreaNew shifts both forward each time it commits a step, and
        /// their line is the reference for CorrectAngle.
        /// </summary>
        static CPointF Point_001_tPunto2;
        static CPointF Point_001_t_Mnosa1;
        /// <summary>
        /// Distance from Point_001_tPunto2 to the current point, written by
        /// DistancePoints2SegmenteOk and read back by DistancePoitns1ToPoints2Ok.
        /// </summary>
        static float bWidthWork = 0;
        static Rectangle RectangleMachine;
        static List<string> strListas = new List<string>();

        /// <summary>
        /// Larger of the X and Y extents of the map box, set by CalculateZoomAllScreen.
        /// </summary>
        public static float MaximExtensionField;
        #endregion

        #region variables y metodos del proceso del mapeo
        /// <summary>
        /// One boom section: its width, and its on state from the last bitmask given to
        /// UpdateSectionsPaint.
        /// </summary>
        public class Sects
        {
            public bool EventOn;
            public bool EventOff;
            public bool On;
            public float LengthSection;
            public Sects(float length)
            {
                LengthSection = length;
            }
        }

        /// <summary>
        /// A polygon being painted for one contiguous run of active sections. InPoUp and InPoDown
        /// index ProcessSects.PointSect at the run's two outer edges, and Points grows by one (up,
        /// down) pair per step, so even indices trace one edge and odd indices the other.
        /// </summary>
        public class Track
        {
            public int InPoUp;
            public int InPoDown;
            public List<CPointF> Points = new List<CPointF>();
            public Track(int inPoUp, int inPoDown)
            {
                InPoUp = inPoUp;
                InPoDown = inPoDown;
            }
        }

        /// <summary>
        /// Chooses where DrawUpdate takes the heading: HeadingExtern uses UltimoAngulo,
        /// HeadingForPoints derives it from the recorded positions.
        /// </summary>
        public enum ModeAddPoint : byte
        {
            HeadingExtern,
            HeadingForPoints
        }

        public static class ProcessSects
        {
            /// <summary>
            /// Offset of each section boundary from the left end of the boom, a running sum of
            /// section lengths with one more entry than there are sections.
            /// </summary>
            public static float[] PtLengthLeftToRight;
            /// <summary>
            /// Set by DrawUpdate after a turn so that the next UpdateSectionsPaint closes and
            /// restarts the tracks even when no section bit changed; cleared there after the
            /// rebuild.
            /// </summary>
            internal static bool forceTrackUpdate = false;
            public static List<Sects> Sections = new List<Sects>();
            public static List<CPointF> PointSect = new List<CPointF>();
            public static List<Track> TrackUse = new List<Track>();
            /// <summary>
            /// Bitmask from the previous UpdateSectionsPaint call and the XOR of it with the
            /// current one; a nonzero change triggers the track rebuild.
            /// </summary>
            public static int SectionsBitsLast = 0;
            public static int SectionsBitsChange = 0;
            public static bool ThereIsSomeActive = false;
            public static bool ThereIsChange = false;
            /// <summary>
            /// State of UpdateAreaNew: Have1Point once the first position is anchored, Have2Points
            /// once the first two pairs are in the tracks.
            /// </summary>
            public static bool Have2Points = false;
            public static bool Have1Point = false;
            /// <summary>
            /// When true, DrawUpdate also feeds each committed or moving position to
            /// SprayController and refreshes the coverage flags.
            /// </summary>
            public static bool ModeAuto = false;

            /// <summary>
            /// Applies a section bitmask, bit i for section i, and turns changes into track
            /// boundaries. On a change or a forced update, the open tracks are flushed into the
            /// stored polygons while mapping, then rebuilt from the runs of on sections.
            /// PointCurrentRelative only paints while ThereIsSomeActive is set, so this call
            /// decides whether later positions extend tracks.
            /// </summary>
            public static void UpdateSectionsPaint(int Sections)
            {
                // While mapping is stopped, every section counts as off, so no track is built and
                // ThereIsSomeActive stays false.
                if (!_PlayMapeo)
                {
                    Sections = 0;
                }
                for (int i = 0; i < ProcessSects.Sections.Count; i++)
                {
                    bool BitOn = CFuncionesRS232.IsBitSet(Sections, i);
                    if (BitOn && !ProcessSects.Sections[i].On)
                    {
                        ProcessSects.Sections[i].EventOff = true;
                    }
                    else if (!BitOn && ProcessSects.Sections[i].On)
                    {
                        ProcessSects.Sections[i].EventOn = true;
                    }
                    ProcessSects.Sections[i].On = BitOn;
                }
                // Bits that flipped since the last call; for example, last 0b0110 and new 0b0111
                // give 0b0001.
                SectionsBitsChange = SectionsBitsLast ^ Sections;
                SectionsBitsLast = Sections;
                ThereIsSomeActive = false;
                if (SectionsBitsLast != 0)
                {
                    ThereIsSomeActive = true;
                }
                if (SectionsBitsChange != 0 || forceTrackUpdate)
                {
                    ThereIsChange = true;
                    // Each open track is moved into the stored polygons with ForOverFlow true,
                    // which also re-anchors UpdateAreaNew at the current point so the next tracks
                    // start there.
                    if (_PlayMapeo)
                    {
                        for (int i = 0; i < TrackUse.Count; i++)
                        {
                            LoadPolygoneInPorccessToMain(true, i);
                        }
                    }
                    // Tracks are rebuilt from scratch even when only one bit changed; with no bit
                    // set the list stays empty.
                    TrackUse.Clear();
                    if (SectionsBitsLast != 0)
                    {
                        // Each run of adjacent on sections becomes one track, with InPoUp at the
                        // run's first section and InPoDown at the boundary after its last. With
                        // five sections on as 0,1,1,0,1 the tracks are (1,3) and (4,5): section 3
                        // being off closes the first, and the last section being on closes the
                        // second at Count.
                        for (int i = 0; i < ProcessSects.Sections.Count; i++)
                        {
                            if (i == 0)
                            {
                                if (ProcessSects.Sections[0].On)
                                {
                                    // With a single section its far boundary is 1; otherwise
                                    // InPoDown is left at 0 here and set when the run ends.
                                    TrackUse.Add(new Track(0, ProcessSects.Sections.Count == 1 ? 1 : 0));
                                }
                            }
                            else
                            {
                                if (ProcessSects.Sections[i].On && !ProcessSects.Sections[i - 1].On)
                                {
                                    TrackUse.Add(new Track(i, 0));
                                }
                                else if (!ProcessSects.Sections[i].On && ProcessSects.Sections[i - 1].On)
                                {
                                    TrackUse[TrackUse.Count - 1].InPoDown = i;
                                }
                                if (i == ProcessSects.Sections.Count - 1 && ProcessSects.Sections[ProcessSects.Sections.Count - 1].On)
                                {
                                    TrackUse[TrackUse.Count - 1].InPoDown = i + 1;
                                }
                            }
                        }
                        // Except on the first rebuild after mapping starts, each new track is
                        // seeded with its current boundary points, so its polygon joins the one
                        // just flushed. Without sections, only a forced update seeds track 0, from
                        // the two boom ends.
                        if (!StartMessage)
                        {
                            if (Setup.SectionsToUse)
                            {
                                for (int i = 0; i < TrackUse.Count; i++)
                                {
                                    TrackUse[i].Points.Add(PointSect[TrackUse[i].InPoUp]);
                                    TrackUse[i].Points.Add(PointSect[TrackUse[i].InPoDown]);
                                }
                            }
                            else if (forceTrackUpdate)
                            {
                                TrackUse[0].Points.Add(PointSect[0]);
                                TrackUse[0].Points.Add(PointSect[1]);
                            }
                        }
                        // Cleared only when some section is on, so after a start the seed keeps
                        // being skipped until a run actually begins.
                        StartMessage = false;
                    }
                    forceTrackUpdate = false;
                }
            }
        }

        /// <summary>
        /// Settings of the mapping; most properties pass straight through to SprayController.Setup,
        /// so both share one value.
        /// </summary>
        public static class Setup
        {
            static public bool ToUseVirtualAntenna;
            internal static string fileName;
            static public bool SectionsToUse = true;
            static public ModeAddPoint ModeAddPoint1 = ModeAddPoint.HeadingForPoints;
            /// <summary>
            /// Local copies of the anticipation times; their properties write both the copy and
            /// SprayController.Setup.
            /// </summary>
            internal static float anticipoOnTimerMs = 200;
            internal static float anticipoOffTimerMs = 200;
            internal static bool paintBackEnabled = true;

            static public float DistanceBetweenNozzle
            {
                get { return SprayController.Setup.DistanceBetweenNozzle; }
                set { SprayController.Setup.DistanceBetweenNozzle = value; }
            }
            static public float FactoOverlapNozzle
            {
                get { return SprayController.Setup.FactoOverlapNozzle; }
                set { SprayController.Setup.FactoOverlapNozzle = value; }
            }

            static public float AnticipoOnTimerMs { 
                get { return anticipoOnTimerMs; }
                set 
                { 
                    anticipoOnTimerMs = value;
                    SprayController.Setup.AnticipoOnTimerMs = anticipoOnTimerMs;
                } 
            }

            static public float AnticipoOffTimerMs {
                get { return anticipoOffTimerMs; }
                set { 
                    anticipoOffTimerMs = value;
                    SprayController.Setup.AnticipoOffTimerMs = anticipoOffTimerMs;
                }
            }

            static public bool EnabledPaintBack
            {
                get { return paintBackEnabled; }
                set
                {
                    paintBackEnabled = value;
                }
            }

            /// <summary>
            /// Read-only from outside; CreateNewWork and LoadListsFromFileV1 set it through
            /// fileName.
            /// </summary>
            static public string FileName
            {
                get { return fileName;  }
            }
            static public bool EnableAngularComponent
            {
                get { return SprayController.Setup.EnableAngularComponent; }
                set { SprayController.Setup.EnableAngularComponent = value; }
            }
        }
        /// <summary>
        /// Thresholds for committing a new step in UpdateAreaNew: DesDistanceRectToPoint is the
        /// sideways deviation from the last line, and DistanceMinimumTwoPoint and
        /// DistanceMaximumTwoPoint bound the step length, all in the units of the relative
        /// coordinates. DesAngular is in degrees.
        /// </summary>
        public static float DesDistanceRectToPoint = 0.4f;
        public static float DistanceMinimumTwoPoint = 1;
        public static float DistanceMaximumTwoPoint = 1;
        public static float DesAngular = 5.0f;
        static float _ZoomAllScreen = 1;

        /// <summary>
        /// Once set, DrawUpdate neither adds nor moves points; ClearAllLists resets it.
        /// </summary>
        public static bool LimitCapacityReached = false;
        static public int ExceptionCounter = 0;
        static public string ExceptionString;

        /// <summary>
        /// Multiplier in CalculateFactorDiscrimina; larger values keep more distant polygons
        /// selected for drawing and coverage tests.
        /// </summary>
        static public float factorAjusteDiscriminacion = 3.0f;
        /// <summary>
        /// Size of the drawing target; CalculateZoomAllScreen fits the map to it, and SizeImage
        /// centers PositionMachineOther in it.
        /// </summary>
        static Size sizeImgAux = new Size(200, 200);
        static int PoligonosActivos = 0;

        /// <summary>
        /// Working width, with AnchoMTS = width × overlap; for 20 and 1.2 that is 24. AnchoMTS is
        /// only recomputed by the WidthWork and FactorOverlap setters, so it is 0 until one of them
        /// runs.
        /// </summary>
        static float AnchoPasada = 20.0f;
        static float factorOverlap = 1.2f;
        static float AnchoMTS;
        static float factorDiscrimina;
        static float factorVisualPolygone;
        /// <summary>
        /// Center of the map box in relative coordinates, refreshed by CalculateExteVs,
        /// LoadListsFromFileV1 and both header builders; GetPointCentroAbsolute and the drawing
        /// code use it.
        /// </summary>
        static public CPointF PointCentralUtmShape;
        static Color _ColorFondo = Color.FromArgb(0, 64, 0);
        static Color ColorOverlap = Color.FromArgb(4227136);
        static Color _ColorPolygonInProcess = Color.FromArgb(7857585);

        #endregion

        /// <summary>
        /// Transparency passed to OpenGl.DibujarPoligono for the painted polygons.
        /// </summary>
        static float _Alfa = 0.6f;
        static bool _EnableAllScreen = false;
        static bool _ToReferenceToGps = false;
        static Point _PositionMachine;
        static Point _PositionMachineOther;
        static float dZoomGeneral = 1f;
        static bool bView3D = false;  // Este parámetro dice si el mapa es visto en 3 dimenciones o no.
        static float dZoomAllScreenStd = 1;
        static SolidBrush PinturaOK;
        static SolidBrush PinturaProcess;
        static Font LetraCotaHuecos = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
        static SolidBrush PinturaRojaPuntos = new SolidBrush(Color.Gray);
        public static bool MapJobEnableMarkAnticipo = false;
        /// <summary>
        /// Angle given to the last DrawAllPolygones call, in degrees, which RotateArrayYaw converts
        /// to radians.
        /// </summary>
        static float dAngleMachin;
        #region variables y metodos de los datos del MapJob
        /// <summary>
        /// Header fields kept between save and load; its bounding box is also the map extent used
        /// for the zoom.
        /// </summary>
        public static CMainFileHeader MainFileHeader = new CMainFileHeader();

        static CPointF _PointCurrentRelative;
        /// <summary>
        /// Main entry for each new position. While any section is active, the position extends the
        /// tracks through UpdateAreaNew; otherwise, with sections in use, it only recomputes the
        /// boom points so SprayController can check them. The drawing methods assign the backing
        /// field directly, which skips this logic.
        /// </summary>
        static public CPointF PointCurrentRelative
        {
            get { return _PointCurrentRelative; }
            set { _PointCurrentRelative = value;
                if (ProcessSects.ThereIsSomeActive)
                {
                    UpdateAreaNew();
                }
                else
                {
                    if (MapJobJr.Setup.SectionsToUse)
                    {
                        CalculateLinesOffSectionNew();
                    }
                }
            }
        }
        /// <summary>
        /// Decides whether the new position commits a new step or only moves the last one. The
        /// first position just anchors both previous points, and a position equal to the last
        /// committed one is ignored.
        /// </summary>
        static void UpdateAreaNew()
        {
            if (!ProcessSects.Have1Point)
            {
                Point_001_t_Mnosa1 = PointCurrentRelative;
                Point_001_tPunto2  = PointCurrentRelative;
                ProcessSects.Have1Point = true;
            }
            else
            {
                if (MoversePlano())
                {
                if (ProcessSects.Have2Points)
                {
                    // A step is committed when it is longer than DistanceMinimumTwoPoint and
                    // leaves the last line by more than DesDistanceRectToPoint, or when it is
                    // longer than DistanceMaximumTwoPoint alone; with both at 1, a straight step
                    // of 1.5 commits through the second rule. DistancePoints2SegmenteOk must run
                    // before DistancePoitns1ToPoints2Ok, since the latter reads the bWidthWork it
                    // stores.
                    bool BoolDrawPolygone1 = DistancePoints2SegmenteOk();
                    bool BoolDrawPolygone1_1 = CorrectAngle();
                    bool BoolDrawPolygone2 = DistancePoitns1ToPoints2Ok();
                    if (( BoolDrawPolygone1_1 && BoolDrawPolygone1 )|| BoolDrawPolygone2)
                    {
                        DrawUpdate(true, false);
                        Point_001_t_Mnosa1 = Point_001_tPunto2;
                        Point_001_tPunto2 = PointCurrentRelative;
                    }
                    else
                    {
                        // No commit: the last pair of every track is moved to the current position
                        // instead of a new pair being added.
                        DrawUpdate(false, false);
                    }
                }
                else
                {
                    // Second position: a pair is added at the previous point and another at the
                    // current one, so each track gets its first two pairs.
                    DrawUpdate(true, true);
                    DrawUpdate(true, false);
                    ProcessSects.Have2Points =  true;
                    Point_001_t_Mnosa1 = Point_001_tPunto2;
                    Point_001_tPunto2 = PointCurrentRelative;
                }
                }
            }
        }
        /// <summary>
        /// Rebuilds the section list and the boundary offsets, after passing the same lengths to
        /// SprayController. Lengths 3, 3 and 4 give offsets 0, 3, 6 and 10 and four PointSect
        /// slots, one per boundary. SectionsLength must hold at least Count entries.
        /// </summary>
        public static void UpdateSectionsLists(int Count, float[] SectionsLength)
        {

                SprayController.UpdateLists(Count, SectionsLength);
            
            ProcessSects.Sections.Clear();
            ProcessSects.PointSect.Clear();
            for (int i = 0; i < Count; i++)
            {
                ProcessSects.Sections.Add(new Sects(SectionsLength[i]));
            }
            ProcessSects.PtLengthLeftToRight = new float[Count + 1];
            for (int i = 0; i < ProcessSects.PtLengthLeftToRight.Length; i++)
            {
                ProcessSects.PointSect.Add(new CPointF());
                if (i == 0)
                {
                    ProcessSects.PtLengthLeftToRight[0] = 0;
                }
                else
                {
                    ProcessSects.PtLengthLeftToRight[i] = ProcessSects.PtLengthLeftToRight[i - 1] + ProcessSects.Sections[i - 1].LengthSection;
                }
            }
        }

        /// <summary>
        /// Stores the distance from the last committed point to the current one in bWidthWork and
        /// reports whether it exceeds DistanceMinimumTwoPoint.
        /// </summary>
        static bool DistancePoints2SegmenteOk()
        {
            bWidthWork = (float)Math.Sqrt(Math.Pow((double)(Point_001_tPunto2.Y - PointCurrentRelative.Y), 2) + Math.Pow((double)(Point_001_tPunto2.X - PointCurrentRelative.X), 2));
            bWidthWork = Math.Abs(bWidthWork);
            if(bWidthWork > DistanceMinimumTwoPoint)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Compares bWidthWork, as last set by DistancePoints2SegmenteOk, against
        /// DistanceMaximumTwoPoint, so it must be called after that method.
        /// </summary>
        static bool DistancePoitns1ToPoints2Ok()
        {
            float distan = (float)Math.Sqrt(Math.Pow((double)(Point_001_tPunto2.Y - PointCurrentRelative.Y), 2) + Math.Pow((double)(Point_001_tPunto2.X - PointCurrentRelative.X), 2));
            distan = (float)Math.Abs(bWidthWork); 
            if(distan > DistanceMaximumTwoPoint)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Euclidean distance between two integer points divided by 10; (0,0) to (30,40) gives 5.
        /// </summary>
        static float GetDistancePoints(CPointSInt16 P1,CPointSInt16 P2)
        {
            float distan = (float)Math.Sqrt(Math.Pow((double)(P1.Y - P2.Y), 2) + Math.Pow((double)(P1.X - P2.X), 2));
            distan = (float)Math.Abs(distan)/10;
            return distan;
        }


        /// <summary>
        /// Perpendicular distance from the current point to the line through the two previous
        /// committed points: the 2-D cross product of (tPunto2 − Mnosa1) and (Mnosa1 − current),
        /// divided by the segment length. With Mnosa1 (0,0), tPunto2 (10,0) and current (20,1) it
        /// is |−10| / 10 = 1, above the 0.4 default. When the two previous points coincide, the
        /// division by zero gives infinity (true) or NaN (false).
        /// </summary>
        static bool CorrectAngle()
        {
            double Alfa = ((Point_001_tPunto2.X - Point_001_t_Mnosa1.X) * (Point_001_t_Mnosa1.Y - PointCurrentRelative.Y) - (Point_001_t_Mnosa1.X - PointCurrentRelative.X) * (Point_001_tPunto2.Y - Point_001_t_Mnosa1.Y));
            Alfa = Alfa / Math.Sqrt(Math.Pow((double)(Point_001_tPunto2.X - Point_001_t_Mnosa1.X), 2) + Math.Pow((double)(Point_001_tPunto2.Y - Point_001_t_Mnosa1.Y), 2));
            Alfa = Math.Abs(Alfa);
            if (Alfa > DesDistanceRectToPoint)
            {
                return true;
            }
            return false; 
        }

        /// <summary>
        /// Heading change in degrees between segment Pp→Pprevio and segment Pprevio→Pn, taken from
        /// Math.Atan of each slope and scaled by 57.2957 degrees per radian; true above DesAngular.
        /// Atan of a slope spans only ±90°, so opposite directions give the same angle.
        /// </summary>
        static bool CorrectAngle(CPointF Pp, CPointF Pprevio, CPointF Pn)
        {

            double e = Math.Atan((double)((Pprevio.Y - Pp.Y) / (Pprevio.X - Pp.X)));
            double ee = Math.Atan((double)((Pn.Y - Pprevio.Y) / (Pn.X - Pprevio.X)));
            double d = Math.Abs((ee - e) * 57.2957);

            if (d > DesAngular)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the current point differs from the last committed one in X or Y; the
        /// comparison is exact, so any change counts.
        /// </summary>
        static bool MoversePlano()
        {
            if ((PointCurrentRelative.X != Point_001_tPunto2.X) || (PointCurrentRelative.Y != Point_001_tPunto2.Y))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Center of the bounding box of one track's points, or (0,0) when it has none; TypeCalc is
        /// the track index.
        /// </summary>
        static void CalculateConPointActivePointF(out CPointF P1Point, int TypeCalc)
        {
            int i;
            

            float MinorX = 0;
            float MinorY= 0;
            float MayorX = 0;
            float MayorY= 0;
            if (ProcessSects.TrackUse[TypeCalc].Points.Count > 0)
            {
                MinorX = ProcessSects.TrackUse[TypeCalc].Points[0].X;
                MinorY = ProcessSects.TrackUse[TypeCalc].Points[0].Y;

                MayorX = ProcessSects.TrackUse[TypeCalc].Points[0].X;
                MayorY = ProcessSects.TrackUse[TypeCalc].Points[0].Y;


                for (i = 0; i < ProcessSects.TrackUse[TypeCalc].Points.Count; i++)
                {
                    if (ProcessSects.TrackUse[TypeCalc].Points[i].X < MinorX)
                    {
                        MinorX = ProcessSects.TrackUse[TypeCalc].Points[i].X;
                    }
                    if (ProcessSects.TrackUse[TypeCalc].Points[i].Y < MinorY)
                    {
                        MinorY = ProcessSects.TrackUse[TypeCalc].Points[i].Y;
                    }
                    if (ProcessSects.TrackUse[TypeCalc].Points[i].X > MayorX)
                    {
                        MayorX = ProcessSects.TrackUse[TypeCalc].Points[i].X;
                    }
                    if (ProcessSects.TrackUse[TypeCalc].Points[i].Y > MayorY)
                    {
                        MayorY = ProcessSects.TrackUse[TypeCalc].Points[i].Y;
                    }
                }

            }          
            P1Point = new CPointF((MinorX + MayorX) / 2, (MinorY + MayorY) / 2);

        }

        /// <summary>
        /// Grows the header bounding box to include one track's points and recenters
        /// PointCentralUtmShape; it starts from the current box, so the box only ever expands here.
        /// </summary>
        static void CalculateExteVs(int IndexTrack)
        {
            CPointD PointMin = new CPointD(MainFileHeader.BoundingBoxXmin, MainFileHeader.BoundingBoxYmin);
            CPointD PointMax = new CPointD(MainFileHeader.BoundingBoxXmax, MainFileHeader.BoundingBoxYmax);

            if (ProcessSects.TrackUse[IndexTrack].Points.Count > 0)
            {
                for (int i = 0; i < ProcessSects.TrackUse[IndexTrack].Points.Count; i++)
                {
                    if (ProcessSects.TrackUse[IndexTrack].Points[i].X < PointMin.X)
                    {
                        PointMin.X = ProcessSects.TrackUse[IndexTrack].Points[i].X;
                    }
                    if (ProcessSects.TrackUse[IndexTrack].Points[i].Y < PointMin.Y)
                    {
                        PointMin.Y = ProcessSects.TrackUse[IndexTrack].Points[i].Y;
                    }
                    if (ProcessSects.TrackUse[IndexTrack].Points[i].X > PointMax.X)
                    {
                        PointMax.X = ProcessSects.TrackUse[IndexTrack].Points[i].X;
                    }
                    if (ProcessSects.TrackUse[IndexTrack].Points[i].Y > PointMax.Y)
                    {
                        PointMax.Y = ProcessSects.TrackUse[IndexTrack].Points[i].Y;
                    }
                }
                MainFileHeader.BoundingBoxXmax = PointMax.X;
                MainFileHeader.BoundingBoxYmax = PointMax.Y;
                MainFileHeader.BoundingBoxXmin = PointMin.X;
                MainFileHeader.BoundingBoxYmin = PointMin.Y;
                PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
                PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);
            }
        }

        /// <summary>
        /// Recomputes the selection radius and then reselects the polygons; the width, zoom and
        /// adjustment-factor setters call it.
        /// </summary>
        public static void UpdateDiscriminate()
        {
            CalculateFactorDiscrimina();
            ProccessDiscrinate();
        }

        /// <summary>
        /// Selects which stored polygons to draw and test, walking from the newest. The ten newest
        /// are always taken; each older one is taken when its center or any box corner lies within
        /// factorDiscrimina of the current point, or when EnableAllScreen is on. With 15 polygons,
        /// 14 down to 5 are kept without a test and 4 down to 0 are tested.
        /// </summary>
        public static void ProccessDiscrinate()
        {
            int i;
            int j = 0;
            int k;
            for (i = 0; i < NumPolyMain; i++)
            {
                if (j < 10)
                {
                    iArrayNumPointPgTemp[j] = NumPolyMain - 1 - i;
                    j++;
                }
                else
                {
                    float distancia = GeometryGua.GetDistanceTwoAbsPointF(PointCurrentRelative, PointMenorLeft[NumPolyMain - 1 - i]);
                    float distancia1 = GeometryGua.GetDistanceTwoAbsPointF(PointCurrentRelative, PointMayorLeft[NumPolyMain - 1 - i]);
                    float distancia2 = GeometryGua.GetDistanceTwoAbsPointF(PointCurrentRelative, PointMayorRigth[NumPolyMain - 1 - i]);
                    float distancia3 = GeometryGua.GetDistanceTwoAbsPointF(PointCurrentRelative, PointMenorRigth[NumPolyMain - 1 - i]);
                    float distancia4 = GeometryGua.GetDistanceTwoAbsPointF(PointCurrentRelative, PointCentro[NumPolyMain - 1 - i]);
                    // A NaN radius, as CalculateFactorDiscrimina gives while AnchoMTS is 0, makes
                    // every comparison false.
                    bool FlagUse = (distancia < factorDiscrimina) || (distancia1 < factorDiscrimina) || (distancia2 < factorDiscrimina) || (distancia3 < factorDiscrimina) || (distancia4 < factorDiscrimina);
                    if (FlagUse || EnableAllScreen)
                    {
                        iArrayNumPointPgTemp[j] = NumPolyMain - 1 - i;
                        j++;
                    }
                }
            }
            // The selection is built in the scratch array and only then copied, so
            // PoligonosActivos and the OK list change together.
            PoligonosActivos = j;
            for (k = 0; k < PoligonosActivos; k++)
            {
                iArrayNumPointPgOK[k] = iArrayNumPointPgTemp[k];
            }


        }

        /// <summary>
        /// Draws the stored polygons first and the open tracks over them, then the section on/off
        /// marks if MapJobEnableMarkAnticipo is set; the angle is kept for RotateArrayYaw.
        /// </summary>
        public static void DrawAllPolygones(float x, float y, float angulo)
        {
            dAngleMachin = angulo;
            DrawPolygoneFor1Cpu(x, y, angulo);
            DrawPolygoneTruksFor1Cpu(x, y, angulo);
            if (MapJobEnableMarkAnticipo)
            {
                DrawPointsSections(x, y, angulo);
            }
        }

        static Point _PositionMachineReal;

        /// <summary>
        /// Rotates _PositionMachineReal by dAngleMachin degrees with the standard 2-D rotation,
        /// truncating to whole pixels; at 90° the point (x, y) becomes (y, −x).
        /// </summary>
        static void RotateArrayYaw()
        {
            float alpha = (float)(dAngleMachin * Math.PI / 180);
            Point AuxTemp = new Point();
            AuxTemp.X = (int)(_PositionMachineReal.X * Math.Cos((double)alpha) + _PositionMachineReal.Y * Math.Sin((double)alpha));
            AuxTemp.Y = (int)(-_PositionMachineReal.X * Math.Sin((double)alpha) + _PositionMachineReal.Y * Math.Cos((double)alpha));
            _PositionMachineReal = AuxTemp;
        }

        /// <summary>
        /// Empties memory and, when a map is open, deletes its three files and calls CreateNewWork
        /// with the same name and reference, so that name is set up again as a new, empty work.
        /// </summary>
        public static void DeleteFiles()
        {
            ClearAllLists();
            if (FileOpenOk)
            {
                if (File.Exists(strPathFileMap + ".shp")) File.Delete(strPathFileMap + ".shp");
                if (File.Exists(strPathFileMap + ".shx")) File.Delete(strPathFileMap + ".shx");
                if (File.Exists(strPathFileMap + ".dbf")) File.Delete(strPathFileMap + ".dbf");
                CreateNewWork(MapJobJr.Setup.FileName, Referencia);
            }

        }
        /// <summary>
        /// Resets all stored and in-process data: point arrays, per-polygon counts, starts and box
        /// corners, tracks, counters, the capacity flag, the UpdateAreaNew anchors, ListPointsHead
        /// and the area totals. The header and the file path are left as they are.
        /// </summary>
        public static void ClearAllLists()
        {
            strListas.Clear();
            listTrayectoriaPartial.Clear();
            for (int i = 0; i < 130000; i++)
            {
                fArrayXLeft[i] = 0;
                fArrayYLeft[i] = 0;
            }

            for (int i = 0; i < 30000; i++)
            {
                iArrayNumPointOff[i] = 0;
                iArrayIndexPgInicio[i] = 0;
                PointMenorLeft[i].X = 0;
                PointMenorLeft[i].Y = 0;
                PointMayorLeft[i].X = 0;
                PointMayorLeft[i].Y = 0;
                PointMenorRigth[i].X = 0;
                PointMenorRigth[i].Y = 0;
                PointMayorRigth[i].X = 0;
                PointMayorRigth[i].Y = 0;
            }
            ProcessSects.TrackUse.Clear();
            NumPointsAccum = 0;
            NumPolyMain = 0;
            LimitCapacityReached = false;
            ProcessSects.Have2Points = false;
            ProcessSects.Have1Point = false;
            ListPointsHead.Clear();
            ClearHectares();

        }

        /// <summary>
        /// Prepares a new work named file under PathWorks, with PRef as reference. If its .shp
        /// already exists, a dialog is shown and false returned, leaving the current name and path
        /// unchanged; otherwise stale .shx and .dbf files of that name are deleted and memory is
        /// cleared. Referencia is set in both cases.
        /// </summary>
        public static bool CreateNewWork(string file, CPointD PRef)
        {
            FileOpenOk = false;
                Referencia = PRef;
            if (File.Exists(strPathWorksDefault + "\\" + file + ".shp"))
            {
                CMensajeOK frm = new CMensajeOK("CREACIÓN DE UN MAPA", "El mapa solicitado ya existe");
                frm.ShowDialog();
                frm.Close();
            }
            else
            {
                try
                {
                    MapJobJr.Setup.fileName = file;
                    strPathFileMap = strPathWorksDefault + "\\" + MapJobJr.Setup.FileName;
                    if (File.Exists(strPathFileMap + ".shx")) File.Delete(strPathFileMap + ".shx");
                    if (File.Exists(strPathFileMap + ".dbf")) File.Delete(strPathFileMap + ".dbf");
                    ClearAllLists();
                    FileOpenOk = true;
                }
                catch
                {
                    // Any I/O error while deleting leaves FileOpenOk false and records
                    // ErrorAlCrearArchivos.
                    FileOpenOk = false;
                    Errors = ErrorsMap.ErrorAlCrearArchivos;
                }
            }
            return FileOpenOk;
        }



        /// <summary>
        /// Extends the header box with the open tracks, then picks dZoomAllScreenStd so the whole
        /// box fits sizeImgAux: each axis gives size / (0.259512 × extent), and the smaller factor
        /// wins. For a 200×200 image and extents of 100 by 50, X gives about 7.71 and Y about
        /// 15.41, so 7.71 is used. A zero extent gives an infinite factor on that axis, leaving the
        /// other axis to decide.
        /// </summary>
        static void CalculateZoomAllScreen()
        {
            int i;
            for (i = 0; i < ProcessSects.TrackUse.Count; i++)
            {
                CalculateExteVs(i);
            }

            float EXTENS_X = (float)Math.Abs(MainFileHeader.BoundingBoxXmin - MainFileHeader.BoundingBoxXmax);
            float EXTENS_Y = (float)Math.Abs(MainFileHeader.BoundingBoxYmin - MainFileHeader.BoundingBoxYmax);

            MaximExtensionField = EXTENS_X;
            if (EXTENS_Y > MaximExtensionField)
            {
                MaximExtensionField = EXTENS_Y;
            }
            float FactorX = sizeImgAux.Width / (0.259512f * EXTENS_X);
            float FactorY = sizeImgAux.Height / (0.259512f * EXTENS_Y);
            if (FactorX < FactorY)
            {
                dZoomAllScreenStd = FactorX;
            }
            else
            {
                dZoomAllScreenStd = FactorY;

            }

        }

        /// <summary>
        /// This writes a different layout from SaveListsToFileV0: the .shp holds the header fields
        /// in order followed by raw point pairs, and the .shx holds only one point count per
        /// polygon. LoadListsFromFileV1 reads this layout back. A failure while writing either file
        /// is shown in a message, as the settings' saves show theirs.
        /// </summary>
        public static void SaveListsToFileV1(bool FileHeader)
        {
            int i, j;

            try
            {
                // With FileHeader true, the header box and reference fields are refreshed from the
                // stored points before they are written.
                if (FileHeader) CalculoSizeAccesorio();
                using (BinaryWriter bWriter = new BinaryWriter(new FileStream(strPathFileMap + ".shp", FileMode.Create, FileAccess.Write)))
                {
                    // The loader reads this back as nine int32 fields followed by eight doubles,
                    // 100 bytes in all, so the field types and order here must stay as they are.
                    bWriter.Write(MainFileHeader.iFileCode);
                    bWriter.Write(MainFileHeader.TypeGuie);
                    bWriter.Write(MainFileHeader.OffsetSimulator);
                    bWriter.Write(MainFileHeader.iNoUsado2);
                    bWriter.Write(MainFileHeader.iNoUsado3);
                    bWriter.Write(MainFileHeader.TypeFile);
                    bWriter.Write(MainFileHeader.iFileLength);
                    bWriter.Write(MainFileHeader.iVerssion);
                    bWriter.Write(MainFileHeader.iShapeType);
                    bWriter.Write(MainFileHeader.BoundingBoxXmin);
                    bWriter.Write(MainFileHeader.BoundingBoxYmin);
                    bWriter.Write(MainFileHeader.BoundingBoxXmax);
                    bWriter.Write(MainFileHeader.BoundingBoxYmax);
                    bWriter.Write(MainFileHeader.BoundingBoxZMin);
                    bWriter.Write(MainFileHeader.BoundingBoxZMax);
                    bWriter.Write(MainFileHeader.BoundingBoxMMin);
                    bWriter.Write(MainFileHeader.BoundingBoxMMax);
                    // Points are written as doubles, polygon by polygon, with no separators; the
                    // .shx written next is what splits them back into polygons.
                    for (i = 0; i < NumPolyMain; i++)
                    {
                        for (j = 0; j < iArrayNumPointOff[i]; j++)
                        {
                            int pp = iArrayIndexPgInicio[i] + j;
                            bWriter.Write((double)fArrayXLeft[pp]);
                            bWriter.Write((double)fArrayYLeft[pp]);
                        }
                    }
                    bWriter.Close();
                }
            }
            catch (Exception ex)
            {
                new Mensaje().MostrarOK(MapJobJr.Setup.FileName, ex.Message);
            }

            try
            {
                // One int32 point count per polygon, in the same order as the points above.
                using (BinaryWriter bWriter2 = new BinaryWriter(new FileStream(strPathFileMap + ".shx", FileMode.Create, FileAccess.Write)))
                {
                    for (i = 0; i < NumPolyMain; i++)
                    {
                        bWriter2.Write(iArrayNumPointOff[i]);
                    }
                    bWriter2.Close();
                }
            }
            catch (Exception ex)
            {
                new Mensaje().MostrarOK(MapJobJr.Setup.FileName, ex.Message);
            }
        }

        /// <summary>
        /// Opens the map named file from PathWorks when both its .shp and .shx exist, rebuilding
        /// the point arrays, per-polygon counts and starts, box corners, zoom and capacity flag.
        /// Returns true only when the .shx was read without an exception; read errors are
        /// swallowed.
        /// </summary>
        static public bool LoadListsFromFileV1(string file)
        {
            FileOpenOk = false;
            MapJobJr.Setup.fileName = file;
            strPathFileMap = strPathWorksDefault + "\\" + MapJobJr.Setup.FileName;

            if (File.Exists(strPathFileMap + ".shp") && File.Exists(strPathFileMap + ".shx"))
            {
                try
                {

                    using (BinaryReader br = new BinaryReader(File.OpenRead(strPathFileMap + ".shp")))
                    {
                        // A file shorter than 100 bytes is read without a header, as point pairs
                        // from its first byte.
                        if (br.BaseStream.Length >= 100)
                        {
                            MainFileHeader.iFileCode = br.ReadInt32();
                            MainFileHeader.TypeGuie = br.ReadInt32();
                            MainFileHeader.OffsetSimulator = br.ReadInt32();
                            MainFileHeader.iNoUsado2 = br.ReadInt32();
                            MainFileHeader.iNoUsado3 = br.ReadInt32();
                            MainFileHeader.TypeFile = br.ReadInt32();
                            MainFileHeader.iFileLength = br.ReadInt32();
                            MainFileHeader.iVerssion = br.ReadInt32();
                            MainFileHeader.iShapeType = br.ReadInt32();
                            MainFileHeader.BoundingBoxXmin = br.ReadDouble();
                            MainFileHeader.BoundingBoxYmin = br.ReadDouble();
                            MainFileHeader.BoundingBoxXmax = br.ReadDouble();
                            MainFileHeader.BoundingBoxYmax = br.ReadDouble();
                            MainFileHeader.BoundingBoxZMin = br.ReadDouble();
                            MainFileHeader.BoundingBoxZMax = br.ReadDouble();
                            MainFileHeader.BoundingBoxMMin = br.ReadDouble();
                            // The two M-range fields carry the reference point, matching how the
                            // header builders store it.
                            Referencia.X = MainFileHeader.BoundingBoxMMin;
                            MainFileHeader.BoundingBoxMMax = br.ReadDouble();
                            Referencia.Y = MainFileHeader.BoundingBoxMMax;

                            PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
                            PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);
                        }
                        // Clearing comes after the header read, so the header values survive and
                        // only the data arrays are reset.
                        ClearAllLists();
                        NumPointsAccum = 0;
                        while (br.BaseStream.Position< br.BaseStream.Length)
                        {
                            fArrayXLeft[NumPointsAccum] = (float)br.ReadDouble();
                            // A NaN or infinite coordinate is replaced by the previous point's
                            // value; at the first point it is kept. An incomplete final pair ends
                            // reading through the empty catch, keeping the points counted so far.
                            if(float.IsNaN(fArrayXLeft[NumPointsAccum]) || float.IsInfinity(fArrayXLeft[NumPointsAccum]))
                            {
                                if (NumPointsAccum > 0)
                                {
                                    fArrayXLeft[NumPointsAccum] = fArrayXLeft[NumPointsAccum - 1];
                                }
                                  
                            }

                            fArrayYLeft[NumPointsAccum] = (float)br.ReadDouble();
                            if (float.IsNaN(fArrayYLeft[NumPointsAccum]) || float.IsInfinity(fArrayYLeft[NumPointsAccum]))
                            {
                                if (NumPointsAccum > 0)
                                {
                                    fArrayYLeft[NumPointsAccum] = fArrayYLeft[NumPointsAccum - 1];
                                }

                            }
                            NumPointsAccum++;
                        }
                        br.Close();
                    }
                }
                catch
                {
                }
                try
                {
                    using (BinaryReader br = new BinaryReader(File.OpenRead(strPathFileMap + ".shx")))
                    {
                        int cn = 0;
                        // Each int32 is one polygon's point count, and starts are the running sum:
                        // counts 4 and 6 give starts 0, 4 and 10.
                        iArrayIndexPgInicio[0] = 0;
                        while (br.BaseStream.Position < br.BaseStream.Length)
                        {
                            iArrayNumPointOff[cn] = br.ReadInt32();
                            iArrayIndexPgInicio[cn + 1] = iArrayIndexPgInicio[cn] + iArrayNumPointOff[cn];
                            cn++;
                        }
                        NumPolyMain = cn;
                        br.Close();
                    }
                    FileOpenOk = true;
                }
                catch
                {
                }
                // Box corners and zoom are recomputed whenever both files exist, even after a read
                // error, from whatever was read.
                ProcessFileLoad();
                CalculateZoomAllScreen();
                // Same capacity limits as LoadPolygoneInPorccessToMain, so a nearly full file
                // stops further painting.
                if (NumPolyMain >= 29997) LimitCapacityReached = true;
                if (NumPointsAccum > (130000 - 144)) LimitCapacityReached = true;
            }
            return FileOpenOk;
        }

        /// <summary>
        /// Computes each stored polygon's axis-aligned box from its points and fills the center and
        /// four corner arrays; a polygon with zero points gets the box of the point at its start
        /// index.
        /// </summary>
        static void ProcessFileLoad()
        {
            int i, j;
            float MenorX = 0, MenorY = 0;
            float MayorX = 0, MayorY = 0;

            for (i = 0; i < NumPolyMain; i++)
            {
                MenorX = fArrayXLeft[iArrayIndexPgInicio[i]];
                MenorY = fArrayYLeft[iArrayIndexPgInicio[i]];

                MayorX = fArrayXLeft[iArrayIndexPgInicio[i]];
                MayorY = fArrayYLeft[iArrayIndexPgInicio[i]];

                for (j = 0; j < iArrayNumPointOff[i]; j++)
                {
                    int pp = iArrayIndexPgInicio[i] + j;
                    if (fArrayXLeft[pp] < MenorX)
                    {
                        MenorX = fArrayXLeft[pp];
                    }
                    if (fArrayYLeft[pp] < MenorY)
                    {
                        MenorY = fArrayYLeft[pp];
                    }
                    if (fArrayXLeft[pp] > MayorX)
                    {
                        MayorX = fArrayXLeft[pp];
                    }
                    if (fArrayYLeft[pp] > MayorY)
                    {
                        MayorY = fArrayYLeft[pp];
                    }
                }
                PointCentro[i].X = (MenorX + MayorX) / 2;
                PointCentro[i].Y = (MenorY + MayorY) / 2;
                PointMenorLeft[i].X = MenorX;
                PointMenorLeft[i].Y = MenorY;

                PointMayorLeft[i].X = MayorX;
                PointMayorLeft[i].Y = MenorY;

                PointMayorRigth[i].X = MayorX;
                PointMayorRigth[i].Y = MayorY;

                PointMenorRigth[i].X = MenorX;
                PointMenorRigth[i].Y = MayorY;
            }
        }

        static void FileCalculareExtLimits()
        {
            int i, j;
            float MenorX = 0;
            float MenorY = 0;
            float MayorX = 0;
            float MayorY = 0;

            for (i = 0; i < NumPolyMain; i++)
            {
                MenorX = fArrayXLeft[iArrayIndexPgInicio[i]];
                MenorY = fArrayYLeft[iArrayIndexPgInicio[i]];

                MayorX = fArrayXLeft[iArrayIndexPgInicio[i]];
                MayorY = fArrayYLeft[iArrayIndexPgInicio[i]];

                for (j = 0; j < iArrayNumPointOff[i]; j++)
                {
                    int pp = iArrayIndexPgInicio[i] + j;
                    if (fArrayXLeft[pp] < MenorX)
                    {
                        MenorX = fArrayXLeft[pp];
                    }
                    if (fArrayYLeft[pp] < MenorY)
                    {
                        MenorY = fArrayYLeft[pp];
                    }
                    if (fArrayXLeft[pp] > MayorX)
                    {
                        MayorX = fArrayXLeft[pp];
                    }
                    if (fArrayYLeft[pp] > MayorY)
                    {
                        MayorY = fArrayYLeft[pp];
                    }
                }
            }
        }

        /// <summary>
        /// Reads the .shx as a shapefile index: Longitud is the number of 8-byte records after the
        /// 100-byte header, and NumBytes is the offset of the last record in 16-bit words. A
        /// 124-byte index gives 3 records; an index with no records gives 50, the offset of the
        /// first record. A negative count becomes -1.
        /// </summary>
        static void ArchivoExtension(out int Longitud, out int NumBytes)
        {
            Longitud = -1;
            Stream stream = null;
            stream = File.OpenRead(strPathFileMap + ".shx");
            Longitud = ((int)stream.Length - 100) / 8;

            if (Longitud < 0) Longitud = -1;

            if (Longitud == 0) NumBytes = 50;
            else
            {
                // The last record's first four bytes hold its offset, read through
                // ByteOrderConverter.ReadInt32 with true, as the other big-endian shapefile
                // integers in this code are.
                stream.Seek(-8, SeekOrigin.End);
                byte[] numPointBytes = new byte[4];
                stream.Read(numPointBytes, 0, 4);
                NumBytes = ByteOrderConverter.ReadInt32(numPointBytes, 0, true);
            }

            stream.Close();
        }


        /// <summary>
        /// Appends to the .shp and .shx, as shapefile polygon records, the stored polygons that the
        /// index does not yet hold, then rewrites both headers. Nothing happens unless a map is
        /// open and EnableSaveToFile is set, and the .shx must already exist, since
        /// ArchivoExtension opens it first.
        /// </summary>
        static public void SaveListsToFileV0()
        {

            if (FileOpenOk && EnableSaveToFile)
            {
                BinaryWriter bWriter;
                BinaryWriter bWriter2;
                int j;
                int TempC;
                FileStream TempS;
                FileStream TempS2;
                int NumBytes;
                int Longitud;
                int DataNum;




                ArchivoExtension(out Longitud, out NumBytes);


                // Only polygons not yet present in the .shx, from index Longitud up to NumPolyMain
                // − 1, are appended to the end of both files. When the file already holds at least
                // as many polygons as memory, or the index is shorter than its 100-byte header,
                // nothing is written.
                if (Longitud >= 0 && NumPolyMain > Longitud)
                {
                    TempS = new FileStream(strPathFileMap + ".shp", FileMode.OpenOrCreate, FileAccess.Write);
                    bWriter = new BinaryWriter(TempS);
                    TempS2 = new FileStream(strPathFileMap + ".shx", FileMode.OpenOrCreate, FileAccess.Write);
                    bWriter2 = new BinaryWriter(TempS2);

                    bWriter.Seek(0, SeekOrigin.End);
                    bWriter2.Seek(0, SeekOrigin.End);
                    // Longitud doubles as the index of the next polygon to append and is advanced
                    // until it reaches NumPolyMain.
                    for (; NumPolyMain > Longitud; Longitud++)
                    {
                        // Record header: the 1-based record number and the content length, both
                        // passed through ByteOrderConverter like the other big-endian integers.
                        // The content then follows as shape type 5, four 5.0 values in the box
                        // slots, one part, the point count, the part's start index 0 and the XY
                        // doubles.
                        bWriter.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(Longitud + 1), 0, true));
                        TempC = (48 + iArrayNumPointOff[Longitud] * 8) / 2;
                        bWriter.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(TempC), 0, true));
                        bWriter.Write(5);
                        bWriter.Write(5.0);
                        bWriter.Write(5.0);
                        bWriter.Write(5.0);
                        bWriter.Write(5.0);
                        bWriter.Write(1);
                        bWriter.Write(iArrayNumPointOff[Longitud]);
                        bWriter.Write(0);


                        for (j = 0; j < iArrayNumPointOff[Longitud]; j++)
                        {
                            bWriter.Write((double)fArrayXLeft[iArrayIndexPgInicio[Longitud] + j]);
                            bWriter.Write((double)fArrayYLeft[iArrayIndexPgInicio[Longitud] + j]);

                        }
                        // Index offset in 16-bit words: 50 for the first record after the 100-byte
                        // header, otherwise the previous offset plus the previous record's 8-byte
                        // header, 48-byte fixed content and 16 bytes per point, halved. After an
                        // offset of 50 and a 4-point polygon, the next is 50 + (56 + 64) / 2 =
                        // 110.
                        DataNum = 50;
                        if (Longitud > 0)
                        {
                            DataNum = NumBytes + (56 + iArrayNumPointOff[Longitud - 1] * 16) / 2;
                        }
                        bWriter2.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(DataNum), 0, true));
                        NumBytes = DataNum;
                        bWriter2.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(TempC), 0, true));
                    }
                    bWriter.Close();
                    bWriter2.Close();
                        // The headers are rewritten only after both writers are closed, since
                        // CalculoSizeDefinitivo reopens the same files.
                        CalculoSizeDefinitivo();
                }

            }
        }

        /// <summary>
        /// Rewrites the header of both files in place from the current record count and all stored
        /// points: file code 9994, version 1000, shape type 5, the XY box, the Z range, and the
        /// reference point in the M range. Only the first 100 bytes are touched, so the records
        /// after them stay.
        /// </summary>
        static void CalculoSizeDefinitivo()
        {
            BinaryWriter bWriter;
            FileStream TempS;
            int NumBytes;
            int Longitud;

            ArchivoExtension(out Longitud, out NumBytes);
            MainFileHeader.iFileLength = (100 + Longitud * 28) / 2;
            MainFileHeader.iFileCode = 9994;
            MainFileHeader.TypeFile = 12;
            MainFileHeader.iShapeType = 5;
            MainFileHeader.iVerssion = 1000;




            CPointD PointMin = new CPointD();
            CPointD PointMax = new CPointD();

            // With no stored points the box stays at (0,0)–(0,0).
            if (NumPointsAccum > 0)
            {
                PointMin.X = fArrayXLeft[0];
                PointMin.Y = fArrayYLeft[0];
                PointMax = PointMin;
            }
            for (int t = 0; t < NumPointsAccum; t++)
            {
                CPointF PP;
                PP.X = fArrayXLeft[t];
                PP.Y = fArrayYLeft[t];

                if (PP.X < PointMin.X)
                {
                    PointMin.X = PP.X;
                }
                if (PP.Y < PointMin.Y)
                {
                    PointMin.Y = PP.Y;
                }
                if (PP.X > PointMax.X)
                {
                    PointMax.X = PP.X;
                }
                if (PP.Y > PointMax.Y)
                {
                    PointMax.Y = PP.Y;
                }
            }


            MainFileHeader.BoundingBoxXmax = PointMax.X;
            MainFileHeader.BoundingBoxYmax = PointMax.Y;
            MainFileHeader.BoundingBoxXmin = PointMin.X;
            MainFileHeader.BoundingBoxYmin = PointMin.Y;

            PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
            PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);

            MainFileHeader.BoundingBoxMMin = Referencia.X;
            MainFileHeader.BoundingBoxMMax = Referencia.Y;


            TempS = new FileStream(strPathFileMap + ".shp", FileMode.OpenOrCreate, FileAccess.Write);
            bWriter = new BinaryWriter(TempS);
            // Bytes 0–3 take the file code and bytes 4–7 the TypeFile value; the writer then jumps
            // to byte 24 for the file length, so bytes 8–23 are left as they are.
            TempS.Seek(0, SeekOrigin.Begin);
            bWriter.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(MainFileHeader.iFileCode), 0, true));
            bWriter.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(MainFileHeader.TypeFile), 0, true));
            bWriter.Seek(24, SeekOrigin.Begin);
            bWriter.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(MainFileHeader.iFileLength), 0, true));
            bWriter.Write(MainFileHeader.iVerssion);
            bWriter.Write(MainFileHeader.iShapeType);
            bWriter.Write(MainFileHeader.BoundingBoxXmin);
            bWriter.Write(MainFileHeader.BoundingBoxYmin);
            bWriter.Write(MainFileHeader.BoundingBoxXmax);
            bWriter.Write(MainFileHeader.BoundingBoxYmax);
            bWriter.Write(MainFileHeader.BoundingBoxZMin);
            bWriter.Write(MainFileHeader.BoundingBoxZMax);
            bWriter.Write(MainFileHeader.BoundingBoxMMin);
            bWriter.Write(MainFileHeader.BoundingBoxMMax);
            TempS.Close();

            // The index header repeats the same fields except TypeFile, which is not written
            // there.
            TempS = new FileStream(strPathFileMap + ".shx", FileMode.OpenOrCreate, FileAccess.Write);
            bWriter = new BinaryWriter(TempS);
            bWriter.Seek(0, SeekOrigin.Begin);
            bWriter.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(MainFileHeader.iFileCode), 0, true));
            bWriter.Seek(24, SeekOrigin.Begin);
            bWriter.Write(ByteOrderConverter.ReadInt32(BitConverter.GetBytes(MainFileHeader.iFileLength), 0, true));
            bWriter.Write(MainFileHeader.iVerssion);
            bWriter.Write(MainFileHeader.iShapeType);
            bWriter.Write(MainFileHeader.BoundingBoxXmin);
            bWriter.Write(MainFileHeader.BoundingBoxYmin);
            bWriter.Write(MainFileHeader.BoundingBoxXmax);
            bWriter.Write(MainFileHeader.BoundingBoxYmax);
            bWriter.Write(MainFileHeader.BoundingBoxZMin);
            bWriter.Write(MainFileHeader.BoundingBoxZMax);
            bWriter.Write(MainFileHeader.BoundingBoxMMin);
            bWriter.Write(MainFileHeader.BoundingBoxMMax);
            bWriter.Close();
        }

        /// <summary>
        /// Same box, center and reference update as CalculoSizeDefinitivo, applied to
        /// MainFileHeader only; SaveListsToFileV1 uses it before writing.
        /// </summary>
        static void CalculoSizeAccesorio()
        {
            MainFileHeader.TypeFile = 12;
            MainFileHeader.iShapeType = 5;

            CPointD PointMin = new CPointD();
            CPointD PointMax = new CPointD();

            if (NumPointsAccum > 0)
            {
                PointMin.X = fArrayXLeft[0];
                PointMin.Y = fArrayYLeft[0];
                PointMax = PointMin;
            }
            for (int t = 0; t < NumPointsAccum; t++)
            {
                CPointF PP;
                PP.X = fArrayXLeft[t];
                PP.Y = fArrayYLeft[t];

                if (PP.X < PointMin.X)
                {
                    PointMin.X = PP.X;
                }
                if (PP.Y < PointMin.Y)
                {
                    PointMin.Y = PP.Y;
                }
                if (PP.X > PointMax.X)
                {
                    PointMax.X = PP.X;
                }
                if (PP.Y > PointMax.Y)
                {
                    PointMax.Y = PP.Y;
                }
            }


            MainFileHeader.BoundingBoxXmax = PointMax.X;
            MainFileHeader.BoundingBoxYmax = PointMax.Y;
            MainFileHeader.BoundingBoxXmin = PointMin.X;
            MainFileHeader.BoundingBoxYmin = PointMin.Y;

            PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
            PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);

            MainFileHeader.BoundingBoxMMin = Referencia.X;
            MainFileHeader.BoundingBoxMMax = Referencia.Y;
        }

        static void CreateListForTool()
        {
        }



        /// <summary>
        /// Stored points plus the points of every open track.
        /// </summary>
        static public int CountPointMap()
        {
            int i;
            int Num = 0;
            for (i = 0; i < ProcessSects.TrackUse.Count; i++)
            {
                Num += ProcessSects.TrackUse[i].Points.Count;

            }
            return NumPointsAccum + Num;
        }

        static void CreateListForMiniMap()
        {
        }

        public static void ConvertToBmp()
        {
            Image bmp = new Bitmap(200, 200);
            Graphics G = Graphics.FromImage(bmp);

        }


        static float _HectareasAccum;
        static float _HectareasActual;
        public static float Hectareas;

        /// <summary>
        /// Map center in absolute coordinates, Referencia plus the relative center; (1000, 2000) +
        /// (5, −3) gives (1005, 1997).
        /// </summary>
        static public CPointD GetPointCentroAbsolute()
        {
            CPointD PP=new CPointD();
            PP.X = Referencia.X + PointCentralUtmShape.X;
            PP.Y = Referencia.Y + PointCentralUtmShape.Y;
            return PP;
        }

        /// <summary>
        /// Rectangle Ancho pixels wide, centered on the machine's X and reaching from its Y down to
        /// the bottom of the image. At (100, 150) in a 200-high image with Ancho 20, it spans X
        /// 90–110 and is 50 high.
        /// </summary>
        static void CalculateRectangleMachine(float Ancho)
        {
            RectangleMachine.X = _PositionMachine.X - (int)(Ancho / 2);
            RectangleMachine.Y = _PositionMachine.Y;
            RectangleMachine.Width = (int)Ancho;
            RectangleMachine.Height = sizeImgAux.Height - _PositionMachine.Y;
        }

        /// <summary>
        /// Radius for ProccessDiscrinate. AnchoMTS cancels out, so the radius is 800 × zoom ×
        /// adjustment / 412, about 5.83 at zoom 1 and adjustment 3; while AnchoMTS is 0 the result
        /// is NaN.
        /// </summary>
        static void CalculateFactorDiscrimina()
        {
            factorVisualPolygone = 412f * AnchoMTS / dZoomGeneral;
            float FactorEscala = 800f / factorVisualPolygone;
            factorDiscrimina = AnchoMTS * FactorEscala * factorAjusteDiscriminacion;
        }

        /// <summary>
        /// Moves one open track into the stored polygons when it has at least two points: box
        /// corners and center go to slot NumPolyMain, its area is added to _HectareasAccum, its
        /// points are appended and the next start index is written. ForOverFlow re-anchors
        /// UpdateAreaNew at the current point for continued painting; otherwise the anchors are
        /// dropped and the track's points cleared. Polygons are then reselected, and any exception
        /// is swallowed.
        /// </summary>
        static public void LoadPolygoneInPorccessToMain(bool ForOverFlow, int IndexTrack) //recibe los poligonos temporales y calcula los datos del shape
        {
            try
            {
                if (ProcessSects.TrackUse.Count < IndexTrack)
                {
                    return;
                }
                // A one-point track is not stored, but the anchor handling below still runs.
                if (ProcessSects.TrackUse[IndexTrack].Points.Count > 1)
                {
                    GeometryGua.GetFourPointBoundAndCenterFromArray(ProcessSects.TrackUse[IndexTrack].Points.ToArray(),
              ref PointMenorLeft[NumPolyMain], ref PointMayorLeft[NumPolyMain], ref PointMayorRigth[NumPolyMain], ref PointMenorRigth[NumPolyMain], ref PointCentro[NumPolyMain]);
                    _HectareasAccum += GeometryGua.PolygonAreaByTriangule(ProcessSects.TrackUse[IndexTrack].Points.ToArray());
                    for (int i = 0; i < ProcessSects.TrackUse[IndexTrack].Points.Count; i++)
                    {

                        fArrayXLeft[NumPointsAccum] = ProcessSects.TrackUse[IndexTrack].Points[i].X;
                        fArrayYLeft[NumPointsAccum] = ProcessSects.TrackUse[IndexTrack].Points[i].Y;
                        NumPointsAccum++;
                    }
                    iArrayNumPointOff[NumPolyMain] = ProcessSects.TrackUse[IndexTrack].Points.Count;
                    iArrayIndexPgInicio[NumPolyMain + 1] = NumPointsAccum;
                    NumPolyMain++;
                    // 29997 polygons and 130000 − 144 points are the stopping thresholds;
                    // DrawUpdate checks this flag before adding points.
                    if (NumPolyMain >= 29997) LimitCapacityReached = true;
                    if (NumPointsAccum > (130000 - 144)) LimitCapacityReached = true;
                }

                // Here the track's points are left in place; UpdateSectionsPaint clears the whole
                // track list right after flushing.
                if (ForOverFlow)
                {


                    ProcessSects.Have1Point = true;
                    ProcessSects.Have2Points = false;
                    Point_001_tPunto2 = PointCurrentRelative;
                    Point_001_t_Mnosa1 = PointCurrentRelative;

                    listTrayectoriaPartial.Clear();
                }
                else
                {
                    ProcessSects.Have2Points = false;
                    ProcessSects.Have1Point = false;
                    ProcessSects.TrackUse[IndexTrack].Points.Clear();
                }
                CalculateFactorDiscrimina();
                ProccessDiscrinate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Live total: the stored area plus the area of each open track, recomputed from scratch on
        /// every call.
        /// </summary>
        static public void UpdateHectares()
        {
            int i;
            _HectareasActual = 0;

            for (i = 0; i < ProcessSects.TrackUse.Count; i++)
            {
                _HectareasActual += GeometryGua.PolygonAreaByTriangule(ProcessSects.TrackUse[i].Points.ToArray());
            }
            Hectareas = _HectareasAccum + _HectareasActual;
        }

        /// <summary>
        /// Recomputes the total from the stored polygons alone with GeometryGua.PolygonArea,
        /// counting NaN or infinite results as 0. It sets Hectareas but leaves _HectareasAccum, so
        /// the next UpdateHectares overwrites it.
        /// </summary>
        public static float UpdateHectaresRecalcule()
        {
            int i, j;
            List<CPointF> Polygone = new List<CPointF>();
            float temp;
            Hectareas = 0;
            for (i = 0; i < NumPolyMain; i++)
            {
                Polygone.Clear();
                int Start = iArrayIndexPgInicio[i];
                int Num = iArrayNumPointOff[i];
                for (j = 0; j < Num; j++)
                {
                    Polygone.Add(new CPointF(fArrayXLeft[Start + j], fArrayYLeft[Start + j]));
                }

                temp = GeometryGua.PolygonArea(Polygone.ToArray());
                if(float.IsNaN(temp) || float.IsInfinity(temp))
                {
                    temp = 0;
                }
                Hectareas += temp;

            }
            return Hectareas;
        }

        static public void ClearHectares()
        {
            Hectareas = 0;
            _HectareasAccum = 0;
        }
        /// <summary>
        /// Replaces the stored-area part of the total; UpdateHectares adds the open tracks to it.
        /// </summary>
        static public void SetHectares(float Hect)
        {
            _HectareasAccum = Hect;
        }

        /// <summary>
        /// Draws each selected stored polygon with the overlap color inside its own matrix push and
        /// pop. Unless ToReferenceToGps is set, the backing field of PointCurrentRelative is set to
        /// the map center, skipping the setter's painting logic, so later selection measures from
        /// the center. An exception clears FileOpenOk.
        /// </summary>
        private static void DrawPolygoneFor1Cpu( float Xp, float Yp, float angulo)
        {
            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();
            try
            {
                int i, j;
                List<CPointF> ListPointsTemp = new List<CPointF>();
                if (!ToReferenceToGps)
                {
                    _PointCurrentRelative = PointCentralUtmShape;
                }
                for (i = 0; i < PoligonosActivos; i++)
                {
                    ListPointsTemp.Clear();
                    // Start and count come from the selection list, so only PoligonosActivos
                    // polygons are drawn.
                    int Start = iArrayIndexPgInicio[iArrayNumPointPgOK[i]];
                    int Num = iArrayNumPointOff[iArrayNumPointPgOK[i]];
                    for (j = 0; j < Num; j++)
                    {
                         ListPointsTemp.Add(new CPointF(fArrayXLeft[Start+j],fArrayYLeft[Start+j]));
                    }

                    OpenGl.DibujarPoligono(ListPointsTemp.ToArray(), ColorOverlap, Alfa);
                }


            }
            catch
            {
                FileOpenOk = false;
            }
            gl.PopMatrix();
        }

        /// <summary>
        /// Draws the open tracks over the stored ones; a track needs more than two points to form
        /// an area.
        /// </summary>
        private static void DrawPolygoneTruksFor1Cpu(float Xp, float Yp, float angulo)
        {
            int i;

            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();
            if (!ToReferenceToGps)
            {
                _PointCurrentRelative = PointCentralUtmShape;
            }
            for (i = 0; i < ProcessSects.TrackUse.Count; i++)
            {
                if (ProcessSects.TrackUse[i].Points.Count > 2)
                {
                    OpenGl.DibujarPoligono(ProcessSects.TrackUse[i].Points.ToArray(), ColorOverlap, Alfa);
                }
            }

            gl.PopMatrix();
        }

        private static CPointF[] PointsTemp = new CPointF[3];
        /// <summary>
        /// Marks each section's special points with small 0.5-unit triangles, red at PointOn and
        /// yellow at Poff; the shared three-point array is refilled for each triangle.
        /// </summary>
        private static void DrawPointsSections(float Xp, float Yp, float angulo)
        {

            int i;

            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();

            for (i = 0; i < SprayController.Sections.Count; i++)
            {
                for (int j = 0; j < SprayController.Sections[i].PointEspecials.Count; j++)
                {
                    PointsTemp[0] = new CPointF(SprayController.Sections[i].PointEspecials[j].PointOn.X, SprayController.Sections[i].PointEspecials[j].PointOn.Y);
                    PointsTemp[1] = new CPointF(PointsTemp[0].X, PointsTemp[0].Y + 0.5f);
                    PointsTemp[2] = new CPointF(PointsTemp[0].X + 0.5f, PointsTemp[0].Y);
                    OpenGl.DibujarPoligono(PointsTemp, Color.Red, 1.0f);
                    PointsTemp[0] = new CPointF(SprayController.Sections[i].PointEspecials[j].Poff.X, SprayController.Sections[i].PointEspecials[j].Poff.Y);
                    PointsTemp[1] = new CPointF(PointsTemp[0].X, PointsTemp[0].Y + 0.5f);
                    PointsTemp[2] = new CPointF(PointsTemp[0].X + 0.5f, PointsTemp[0].Y);
                    OpenGl.DibujarPoligono(PointsTemp, Color.Yellow, 1.0f);
                }
            }
          
            gl.PopMatrix();
        }

        /// <summary>
        /// GDI+ version of the stored-polygon drawing on G, which is cleared to white first.
        /// Coordinates are shifted by the map center, scaled by 0.259512 × dZoomAllScreenStd and
        /// placed around PositionMachineOther, with Y negated because screen Y grows downward.
        /// PinturaOK is only created by the ColorNoOverlap setter, and any exception here clears
        /// FileOpenOk.
        /// </summary>
        public static void DrawAllPolygonesGrf(Graphics G)
        {
            try
            {
                int i, j;
                List<Point> ListPointsTemp;
                int IndexTemp;

                Point[] TrianguleTemp = new Point[3];
                ListPointsTemp = new List<Point>();

                G.Clear(Color.White);
                for (i = 0; i < PoligonosActivos; i++)
                {
                    ListPointsTemp.Clear();
                    int Start = iArrayIndexPgInicio[iArrayNumPointPgOK[i]];
                    int Num = iArrayNumPointOff[iArrayNumPointPgOK[i]];
                    for (j = 0; j < Num; j++)
                    {

                        float X = (fArrayXLeft[Start + j] - PointCentralUtmShape.X) * 0.259512f * dZoomAllScreenStd + PositionMachineOther.X;
                        float Y = (PointCentralUtmShape.Y - fArrayYLeft[Start + j]) * 0.259512f * dZoomAllScreenStd + PositionMachineOther.Y;
                        ListPointsTemp.Add(new Point((int)X, (int)Y));
                    }

                    // Points come in up/down pairs, so each run of three consecutive points is one
                    // triangle of the strip; six points give four triangles.
                    for (IndexTemp = 0; IndexTemp < ListPointsTemp.Count - 2; IndexTemp++)
                    {
                        ListPointsTemp.CopyTo(IndexTemp, TrianguleTemp, 0, 3);

                        G.FillPolygon(PinturaOK, TrianguleTemp);
                    }

                }
            }
            catch
            {
                FileOpenOk = false;
            }
        }

        public static bool SectionsAnyActive
        {
            get { return SprayController.SectionsAnyActive; }
        }

        /// <summary>
        /// Tells whether a point counts as already covered. A point outside ListPointsHead, when
        /// that list has more than four points, counts as covered. Otherwise the point is tested
        /// against each selected stored polygon whose box contains it, and against each open track
        /// of more than eight points, by rebuilding the outline from the up/down pairs.
        /// </summary>
        private static bool TrayectoriaOcupada(CPointF PP)
        {
            int i, j;
            List<CPointF> P1 = new List<CPointF>();
            List<CPointF> P2 = new List<CPointF>();

            if (ListPointsHead.Count > 4)
            {
                if (!GeometryGua.IsPointInPolygonV1(PP, ListPointsHead.ToArray()))
                {
                    return true;
                }
            }
            int IndexTemp;
            for (i = 0; i < PoligonosActivos; i++)
            {
                IndexTemp = iArrayNumPointPgOK[i];
                int Start = iArrayIndexPgInicio[IndexTemp];
                int Num = iArrayNumPointOff[IndexTemp];

                if (!((PP.X < PointMenorLeft[IndexTemp].X) || (PP.X > PointMayorRigth[IndexTemp].X) || (PP.Y < PointMenorLeft[IndexTemp].Y) || (PP.Y > PointMayorRigth[IndexTemp].Y)))
                {
                    P1.Clear();
                    P2.Clear();
                    // Odd indices ascending give one edge and even indices descending the other,
                    // so six points yield the ring 1, 3, 5, 4, 2, 0.
                    for (j = 0; j < Num; j += 2)
                    {
                        P1.Add(new CPointF(fArrayXLeft[Start + Num - 2 - j], fArrayYLeft[Start + Num - 2 - j]));
                        P2.Add(new CPointF(fArrayXLeft[Start + j + 1], fArrayYLeft[Start + j + 1]));
                    }
                    P2.AddRange(P1);
                    if (GeometryGua.IsPointInPolygonV1(PP, P2.ToArray()))
                    {
                        return true;
                    }
                }
            }
            for (i = 0; i < ProcessSects.TrackUse.Count; i++)
            {
                if (ProcessSects.TrackUse[i].Points.Count > 8)
                {
                    P1.Clear();
                    P2.Clear();
                    // Same ring, leaving out the newest pair; a ten-point track gives 1, 3, 5, 7,
                    // 6, 4, 2, 0, without points 8 and 9.
                    int fin = ProcessSects.TrackUse[i].Points.Count - 2;
                    for (j = 0; j < fin; j += 2)
                    {
                        P1.Add(ProcessSects.TrackUse[i].Points[fin  - 2 - j]);
                        P2.Add(ProcessSects.TrackUse[i].Points[j + 1]);
                    }
                    P2.AddRange(P1);
                    if (GeometryGua.IsPointInPolygonV1(PP, P2.ToArray()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Stores, for each special point of each spray section, whether its on and off points fall
        /// on covered ground according to TrayectoriaOcupada.
        /// </summary>
        private static void CalculateInPolygoneCon()
        {
            for (int i = 0; i < SprayController.Sections.Count; i++)
            {
                for (int j = 0; j < SprayController.Sections[i].PointEspecials.Count; j++)
                {

                    SprayController.Sections[i].PointEspecials[j].InPoligonePon = TrayectoriaOcupada(SprayController.Sections[i].PointEspecials[j].PointOn);
                    SprayController.Sections[i].PointEspecials[j].InPoligonePoff = TrayectoriaOcupada(SprayController.Sections[i].PointEspecials[j].Poff);
                }
            }

        }


        /// <summary>
        /// Asks SprayController to refresh its active flags, then returns its array.
        /// </summary>
        public static bool[] GetSectionsActiveV0()
        {
            SprayController.UpdateSectionsActive();
       
            return SprayController.SectionActive;
        }
        public static int GetSectionsBitsActive()
        {
            return SprayController.SectionBits;
        }



        /// <summary>
        /// Used while no section is active: on movement it shifts the anchors and lays out the boom
        /// across the heading UltimoAngulo. The left end lies half the width away at heading − 90°,
        /// and each boundary i lies PtLengthLeftToRight[i] from it at heading + 90°; with width 20
        /// the left end is 10 away. SprayController then gets the position, and the coverage flags
        /// are refreshed.
        /// </summary>
        private static void CalculateLinesOffSectionNew()
        {
            if (MoversePlano())
            {
                Point_001_t_Mnosa1 = Point_001_tPunto2;
                Point_001_tPunto2 = PointCurrentRelative;
                float DifAngle = UltimoAngulo + (float)Math.PI / 2;
                CPointF PointRelativeVentFixed = GeometryGua.GetNewPointOrgRadLong(_PointCurrentRelative, UltimoAngulo - (float)Math.PI / 2, AnchoPasada / 2);
                ProcessSects.PointSect[0] = PointRelativeVentFixed;
                for (int i = 1; i < ProcessSects.PointSect.Count; i++)
                {
                    ProcessSects.PointSect[i] = GeometryGua.GetNewPointOrgRadLong(PointRelativeVentFixed, DifAngle, ProcessSects.PtLengthLeftToRight[i]);
                }

                SprayController.UpdatePoints(_PointCurrentRelative, UltimoAngulo);
                CalculateInPolygoneCon();
            }
        }

        static bool firstLoopInSection = false;

        /// <summary>
        /// Passes speeds to SprayController. With the virtual antenna, Angle and speedAngular are
        /// taken as given. Otherwise Angle is converted from degrees, and the angular speed is the
        /// heading change over the time since the last call, averaged and scaled by
        /// FactorAjustmentSpeedAngular: 0.1 rad in 0.5 s is 0.2 rad/s, which becomes 0.148 after
        /// the 0.74 scale if averaging leaves it unchanged.
        /// </summary>
        public static void UpdateSpeeds(float speedLineal, float speedAngular, float Angle)
        {
            SprayController.SpeedLineal = speedLineal;
            
            if (MapJobJr.Setup.ToUseVirtualAntenna)
            {
                SprayController.SpeedAngular = speedAngular;
                UltimoAngulo = Angle;
            }
            else
            {
                UltimoAngulo = GeometryGua.ConvertGradesToRadFull(Angle);

                float _Delta = GeometryGua.GetDeltaRadFromTwoAngle(UltimoAngulo, UltimoAnguloGetVelocidadFromMap);
                UltimoAnguloGetVelocidadFromMap = UltimoAngulo;
                // Environment.TickCount is in milliseconds; on the first call the previous tick is
                // 0, so the interval is the whole uptime.
                float _Time = (Environment.TickCount - UltimoTiempoGetVelocidadFromMap) / 1000.0f;
                UltimoTiempoGetVelocidadFromMap = Environment.TickCount;

                SpeedAngularFromMap = _Delta / _Time;
                SpeedAngularFromMap = GeometryGua.AverageStdFloat(VelocidadesFiltradas, SpAnAverageCount, SpeedAngularFromMap);
                SpeedAngularFromMap = SpeedAngularFromMap * FactorAjustmentSpeedAngular;
                SprayController.SpeedAngular = SpeedAngularFromMap;
            }


        }
        public static float FactorAjustmentSpeedAngular = 0.74f;
        public static bool NewDataWasAdded = false;
        public static bool EnableTextsInfo = true;

        /// <summary>
        /// Stops mapping first so the open tracks are flushed into the stored polygons, then writes
        /// the V1 files with a fresh header before clearing memory.
        /// </summary>
        public static void CloseMap()
        {

            if (_PlayMapeo) PlayMapeo = false;
            SaveListsToFileV1(true);
            ClearAllLists();
            _PlayMapeo = false;
            FileOpenOk = false;
        }
        static bool StartMessage = false;
        static bool _PlayMapeo = false;
        /// <summary>
        /// Starting sets StartMessage, so the first track rebuild does not seed points; stopping
        /// flushes every open track with ForOverFlow false, which also clears their points and the
        /// anchors.
        /// </summary>
        static public bool PlayMapeo
        {
            get { return _PlayMapeo; }
            set
            {
                _PlayMapeo = value;
                if (_PlayMapeo)
                {
                    StartMessage = true;
                }
                else
                {
                    for (int i = 0; i < ProcessSects.TrackUse.Count; i++)
                    {
                        LoadPolygoneInPorccessToMain(false, i);
                    }
                    ProcessSects.ThereIsSomeActive = false;
                }
            }
        }

        public static CPointD PointReference
        {
            get { return Referencia; }
            set { Referencia = value; }
        }

        public static bool IsFileOpenOk
        {
            get { return FileOpenOk; }
        }

        /// <summary>
        /// Setting it creates the folder when missing and rebuilds the map path with the current
        /// file name.
        /// </summary>
        public static string PathWorks
        {
            get { return strPathWorksDefault; }
            set
            {
                strPathWorksDefault = value;
                if (!Directory.Exists(strPathWorksDefault))
                {
                    Directory.CreateDirectory(strPathWorksDefault);
                }
                strPathFileMap = strPathWorksDefault + "\\" + MapJobJr.Setup.FileName;
            }
        }

        static bool _EnabledRefresh = true;
        public static bool EnabledRefresh
        {
            get { return _EnabledRefresh; }
            set { _EnabledRefresh = value; }
        }

        public static float ZoomAllScreen
        {
            get { return _ZoomAllScreen; }
        }

        /// <summary>
        /// Also centers PositionMachineOther, the GDI+ drawing origin, in the new size.
        /// </summary>
        public static Size SizeImage
        {
            get { return sizeImgAux; }
            set
            {
                sizeImgAux = value;
                PositionMachineOther = new Point(sizeImgAux.Width / 2, sizeImgAux.Height / 2);
            }
        }

        public static int DiscrPolygonActives
        {
            get
            {
                return PoligonosActivos;
            }
        }

        public static int DiscrPolygonAll
        {
            get
            {
                return NumPolyMain;
            }
        }

        public static bool CreateMiniMapBmp(int Ancho, int ALto)
        {
            return true;
        }


        static public float FactorAjusteDiscriminacion //Para cambiar el radio de visualización de los poligonos
        {
            get { return factorAjusteDiscriminacion; }
            set
            {
                factorAjusteDiscriminacion = value;
                UpdateDiscriminate();
            }
        }

        static int _TypeOfZolapamiento = 0;
        public static int TypeOfZolapamiento
        {
            get { return _TypeOfZolapamiento; }
            set
            {
                _TypeOfZolapamiento = value;
            }
        }

        public static float Alfa
        {
            get { return _Alfa; }
            set
            {
                _Alfa = value;
            }
        }

        public static bool EnableAllScreen
        {
            get { return _EnableAllScreen; }
            set { _EnableAllScreen = value; }
        }

        public static bool ToReferenceToGps
        {
            get { return _ToReferenceToGps; }
            set { _ToReferenceToGps = value; }
        }
        public static Point PositionMachine
        {
            get { return _PositionMachine; }
            set { _PositionMachine = value; }
        }
        public static Point PositionMachineOther
        {
            get { return _PositionMachineOther; }
            set { _PositionMachineOther = value; }
        }

        /// <summary>
        /// Updates AnchoMTS but does not reselect polygons; the radius does not depend on AnchoMTS
        /// unless it was 0.
        /// </summary>
        public static float FactorOverlap
        {
            get { return factorOverlap; }
            set
            {
                factorOverlap = value;
                AnchoMTS = AnchoPasada * factorOverlap;
            }
        }
        /// <summary>
        /// Updates AnchoMTS and reselects polygons for the new width.
        /// </summary>
        public static float WidthWork
        {
            get { return AnchoPasada; }
            set
            {
                AnchoPasada = value;
                AnchoMTS = AnchoPasada * factorOverlap;
                UpdateDiscriminate();
            }
        }

        public static Color ColorFondo
        {
            get { return _ColorFondo; }
            set { _ColorFondo = value; }
        }
        /// <summary>
        /// Also replaces the GDI+ brush used by DrawAllPolygonesGrf.
        /// </summary>
        public static Color ColorNoOverlap
        {
            get { return ColorOverlap; }
            set
            {
                ColorOverlap = value;
                PinturaOK = new SolidBrush(ColorOverlap);
            }
        }
        public static Color ColorPolygonInProcess
        {
            get { return _ColorPolygonInProcess; }
            set
            {
                _ColorPolygonInProcess = value;
                PinturaProcess = new SolidBrush(_ColorPolygonInProcess);
            }
        }

        /// <summary>
        /// Changing the zoom changes the selection radius, so polygons are reselected.
        /// </summary>
        static public float ZoomGeneral
        {
            get { return dZoomGeneral; }
            set { dZoomGeneral = value;
                UpdateDiscriminate();
            }
        }

        static public bool View3D
        {
            get { return bView3D; }
            set { bView3D = value; }
        }

        public static float ZoomAllScreenStd
        {
            get { return dZoomAllScreenStd; }
        }

        /// <summary>
        /// Tidies the two newest pairs of a track when their cross lines intersect, as in a sharp
        /// turn. Whichever end moved less (up ends compared between t−4 and t−2, down ends between
        /// t−3 and t−1) is pinned to its previous position, so the last quad becomes a triangle.
        /// Tracks with three or fewer points, and out-of-range indices, are left alone.
        /// </summary>
        static void ClearPolygonTemporalInProccess(int PolyToDelet)
        {
            if (PolyToDelet >= ProcessSects.TrackUse.Count) return;
            int t = ProcessSects.TrackUse[PolyToDelet].Points.Count;

            if (t > 3)
            {
                if (GeometryGua.SegmentIntersection.doIntersect(ProcessSects.TrackUse[PolyToDelet].Points[t - 4], ProcessSects.TrackUse[PolyToDelet].Points[t - 3], ProcessSects.TrackUse[PolyToDelet].Points[t - 2], ProcessSects.TrackUse[PolyToDelet].Points[t - 1]))
                {
                    //se cruza
                    float rr = GeometryGua.GetDistanceTwoAbsPointF(ProcessSects.TrackUse[PolyToDelet].Points[t - 4], ProcessSects.TrackUse[PolyToDelet].Points[t - 2]);
                    float rr1 = GeometryGua.GetDistanceTwoAbsPointF(ProcessSects.TrackUse[PolyToDelet].Points[t - 3], ProcessSects.TrackUse[PolyToDelet].Points[t - 1]);
                    if (rr < rr1)
                    {
                        ProcessSects.TrackUse[PolyToDelet].Points[t - 2] = ProcessSects.TrackUse[PolyToDelet].Points[t - 4];
                    }
                    else
                    {
                        ProcessSects.TrackUse[PolyToDelet].Points[t - 1] = ProcessSects.TrackUse[PolyToDelet].Points[t - 3];
                    }
                    
                }
            }
        }

        /// <summary>
        /// Places the boom at a position and updates the open tracks. NewPoint adds a new pair to
        /// each track; otherwise the last pair is moved. PointTwo uses the previous committed point
        /// instead of the current one. Nothing happens once LimitCapacityReached is set.
        /// </summary>
        private static void DrawUpdate(bool NewPoint, bool PointTwo)
        {
            int i;
            float AngleRad;
            CPointF RelativePoint;
            if (!LimitCapacityReached)
            {
                if (PointTwo)
                {
                    RelativePoint = Point_001_tPunto2;
                }
                else
                {
                    RelativePoint = PointCurrentRelative;
                }
                AngleRad = 0;
                switch (MapJobJr.Setup.ModeAddPoint1)
                {
                    case MapJobJr.ModeAddPoint.HeadingExtern:
                        AngleRad = UltimoAngulo;
                        break;
                    // From points, the heading runs from the point before the last to the current
                    // one when committing, and from the last committed point otherwise.
                    case MapJobJr.ModeAddPoint.HeadingForPoints:
                        if (NewPoint)
                        {
                            AngleRad = GeometryGua.GetRadianFromTwoPoint(Point_001_t_Mnosa1, PointCurrentRelative);
                        }
                        else
                        {
                            AngleRad = GeometryGua.GetRadianFromTwoPoint(Point_001_tPunto2, PointCurrentRelative);
                        }
                        break;
                    default:
                        break;
                }

                // Same boom layout as CalculateLinesOffSectionNew, but with this heading; without
                // sections only the two ends are placed, the full width apart.
                float DifAngle = AngleRad + (float)Math.PI / 2;
                CPointF PointRelativeVentFixed = GeometryGua.GetNewPointOrgRadLong(RelativePoint, AngleRad - (float)Math.PI / 2, AnchoPasada / 2);

                if (MapJobJr.Setup.SectionsToUse)
                {
                    // In ModeAuto the spray controller and coverage flags follow the painting
                    // position, as CalculateLinesOffSectionNew makes them do when nothing is
                    // active.
                    if (ProcessSects.ModeAuto)
                    {
                        SprayController.UpdatePoints(RelativePoint, UltimoAngulo);
                        CalculateInPolygoneCon();
                    }
                    if (ProcessSects.PointSect.Count > 0)
                    {
                        ProcessSects.PointSect[0] = PointRelativeVentFixed;
                        for (i = 1; i < ProcessSects.PointSect.Count; i++)
                        {
                         
                            ProcessSects.PointSect[i] = GeometryGua.GetNewPointOrgRadLong(PointRelativeVentFixed, DifAngle, ProcessSects.PtLengthLeftToRight[i]);
                        }
                    }
                }
                else
                {
                    if (ProcessSects.PointSect.Count > 1)
                    {
                        ProcessSects.PointSect[0] = PointRelativeVentFixed;
                        ProcessSects.PointSect[1] = GeometryGua.GetNewPointOrgRadLong(PointRelativeVentFixed, DifAngle, AnchoPasada);
                    }
                }

                // Committing also records the position in listTrayectoriaPartial, which the turn
                // check below and the distance check further down read.
                if (NewPoint)
                {
                    NewDataWasAdded = true;
                    listTrayectoriaPartial.Add(RelativePoint);
                    if (MapJobJr.Setup.SectionsToUse)
                    {
                        for (i = 0; i < ProcessSects.TrackUse.Count; i++)
                        {
                            // Each track takes the boundary points at its own run's edges.
                            ProcessSects.TrackUse[i].Points.Add(ProcessSects.PointSect[ProcessSects.TrackUse[i].InPoUp]);
                            ProcessSects.TrackUse[i].Points.Add(ProcessSects.PointSect[ProcessSects.TrackUse[i].InPoDown]);
                        }
                    }
                    else if (ProcessSects.TrackUse.Count > 0)
                    {
                        ProcessSects.TrackUse[0].Points.Add(ProcessSects.PointSect[0]);
                        ProcessSects.TrackUse[0].Points.Add(ProcessSects.PointSect[1]);
                    }

                    if (MapJobJr.Setup.SectionsToUse)
                    {
                        for (i = 0; i < ProcessSects.TrackUse.Count; i++)
                        {
                            ClearPolygonTemporalInProccess(i);
                        }
                    }
                    else
                    {
                        ClearPolygonTemporalInProccess(0);
                    }

                    // Once the partial path bends by more than DesAngular, the track is marked to
                    // be split after moving on.
                    if (GeometryGua.GetChangeGradeformArrayV1(listTrayectoriaPartial.ToArray(), DesAngular))
                    {
                        firstLoopInSection = true;
                    }
                }
                else
                {
                    // Moving without committing: the last pair follows the boom, so the open
                    // polygon's front edge keeps up with the machine between commits.
                    if (MapJobJr.Setup.SectionsToUse)
                    {
                        for (i = 0; i < ProcessSects.TrackUse.Count; i++)
                        {
                            if (ProcessSects.TrackUse[i].Points.Count > 1)
                            {
                                ProcessSects.TrackUse[i].Points[ProcessSects.TrackUse[i].Points.Count - 2] = ProcessSects.PointSect[ProcessSects.TrackUse[i].InPoUp];
                                ProcessSects.TrackUse[i].Points[ProcessSects.TrackUse[i].Points.Count - 1] = ProcessSects.PointSect[ProcessSects.TrackUse[i].InPoDown];
                            }
                        }
                    }
                    else
                    {
                        if(ProcessSects.TrackUse.Count>0 && ProcessSects.TrackUse[0].Points.Count>1)
                        {
                            ProcessSects.TrackUse[0].Points[ProcessSects.TrackUse[0].Points.Count-2] = ProcessSects.PointSect[0];
                            ProcessSects.TrackUse[0].Points[ProcessSects.TrackUse[0].Points.Count-1] = ProcessSects.PointSect[1];
                        }
                    }

                    // After a turn, once the position is more than 10 units from the last
                    // committed path point, forceTrackUpdate makes the next UpdateSectionsPaint
                    // flush and restart the tracks, splitting the polygon there. The loop sets the
                    // same flag once per track.
                    if (firstLoopInSection)
                    {
                        float RR = GeometryGua.GetDistanceTwoAbsPointF(listTrayectoriaPartial[listTrayectoriaPartial.Count - 1], PointCurrentRelative);
                        if (RR > 10.0f)
                        {
                            firstLoopInSection = false;
                            for (i = 0; i < ProcessSects.TrackUse.Count; i++)
                            {
                                ProcessSects.forceTrackUpdate = true;
                            }

                        }
                    }
                }
            }
        }
        #endregion
    }
}
