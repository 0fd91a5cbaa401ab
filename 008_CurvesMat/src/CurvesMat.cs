using System;
using System.Collections.Generic;
using OpenGLES;

using System.Drawing;
using System.Diagnostics;
using System.IO;
using TypesPoint;
using _OpenGL;
using _GeometryGuaja;
using _CurvesMat;


namespace _CurvesMat
{
    public static class CurvesMat
    {

        // High level variables
        internal static CPointF CenterPoint = new CPointF();    // central point


        private static string pathWorks = "\\Curves\\"; // Path to directory default


        #region -------------------------------------------------------- Outside-Inside -----------------------

        // High-level procedures, for call from the outside of the module, some of them also use code from the side.

        /// <summary>
        /// It updates new cordinates to Main curve, only to actual curve, called by System cordinate change
        /// </summary>
        /// <param name="ToApplyObsolute">No in uses  </param>
        /// <param name="Easting">Cordinate. </param>
        /// <param name="Norting">Cordinate. </param>
        public static void UpdateDriftToAllParalell(bool ToApplyObsolute, float Easting, float Norting)
        {

            // To verify list counts are the same
            if (CurvesMat.Curves.Org.Pattern.Count != CurvesMat.Curves.Job.Pattern.Count) { return; }
            if (CurvesMat.Curves.Org.RightPoints.Count != CurvesMat.Curves.Job.RightPoints.Count) { return; }
            if (CurvesMat.Curves.Org.LeftPoints.Count != CurvesMat.Curves.Job.LeftPoints.Count) { return; }


            CurvesMat.Curves.Job.ClearLists();


            for (int i = 0; i < CurvesMat.Curves.Org.Pattern.Count; i++)
            {
                CurvesMat.Curves.Job.Pattern.Add(new CPointF(CurvesMat.Curves.Org.Pattern[i].X + Easting, CurvesMat.Curves.Org.Pattern[i].Y + Norting));
            }
            for (int i = 0; i < CurvesMat.Curves.Org.LeftPoints.Count; i++)
            {
                CurvesMat.Curves.Job.LeftPoints.Add(new CPointF(CurvesMat.Curves.Org.LeftPoints[i].X + Easting, CurvesMat.Curves.Org.LeftPoints[i].Y + Norting));
            }
            for (int i = 0; i < CurvesMat.Curves.Org.RightPoints.Count; i++)
            {
                CurvesMat.Curves.Job.RightPoints.Add(new CPointF(CurvesMat.Curves.Org.RightPoints[i].X + Easting, CurvesMat.Curves.Org.RightPoints[i].Y + Norting));
            }

            // After the shift, the active pass and its neighbours must be looked up again from the
            // new coordinates.
            UpdateSegmentToGuie(); // it reload three curves to open gl

        }


        /// <summary>
        /// It updates new cordinates from a file
        /// </summary>
        /// <param name="file">Name need it with path and extention.</param>
        /// <param name="Easting">Cordinate. </param>
        /// <param name="Norting">Cordinate. </param>
        public static void UpdateDriftToCurFromFile(string file, float Easting, float Norting)
        {
            CurvesMat.ProccessFile.LoadListsFromFileCur(file);
            // An empty or missing file leaves Job unshifted and skips the save.
            if (CurvesMat.Curves.Org.Pattern.Count == 0) { return; }

            for (int i = 0; i < CurvesMat.Curves.Org.Pattern.Count; i++)
            {
                CurvesMat.Curves.Job.Pattern[i] = (new CPointF(CurvesMat.Curves.Job.Pattern[i].X + Easting, CurvesMat.Curves.Job.Pattern[i].Y + Norting));
            }

            CurvesMat.ProccessFile.SaveListsOrgToFileCur(file);
        }

        /// <summary>
        /// Call it when you need to deliver a new center.
        /// </summary>
        public static CPointF PointCurrent
        {
            // Runs GetIndexFromPassCentral before GetTwoPointsPassCentral because the segment
            // choice reads the nearest index. Passing false keeps ChangeSegment down while the
            // vehicle stays on the same segment.
            set
            {
                CenterPoint = value;
                CurvesMat.ThreePassWork.GetIndexFromPassCentral();    // Process is to update index to curve parallel
                CurvesMat.ThreePassWork.GetTwoPointsPassCentral(false);  // It computes two points that form a segment to trajectory

            }
        }

        /// <summary>
        /// It clears all system
        /// </summary>
        public static void ClearSystem()
        {
            CurvesMat.Status.IsFileOpenOk = false;
            CurvesMat.Status.ThereIsCurve = false;
            CurvesMat.Curves.ClearLists();
            CurvesMat.ThreePassWork.ClearAllLists();
        }

        /// <summary>
        /// Indicates the path in which they are going to search and to store the curves of labor
        /// each time the properties change it and if the directory doesnt exist it is created
        /// Note: ends with slash
        /// </summary>
        public static string PathWorks
        {
            get { return pathWorks; }
            // Creates the directory on assignment. File names are built as this path plus a
            // backslash, the name and a suffix.
            set
            {
                pathWorks = value;
                if (!Directory.Exists(pathWorks)) { Directory.CreateDirectory(pathWorks); }

            }
        }


        /// <summary>
        /// Take the guidance from three passes to display information in OpenGL, the three are take into account,
        /// one for work segment and other for both segment neighbours
        /// also update the active points for the working segment.
        /// </summary>
        public static void UpdateSegmentToGuie()
        {

            CurvesMat.SearchSegmentToGuie.GetPassProximity(CurvesMat.CenterPoint);  // Im using the last point of current position
            CurvesMat.SearchSegmentToGuie.LoadThreePassToWork();   // to get information
            CurvesMat.ThreePassWork.GetIndexFromPassCentral();   // call for update index
            CurvesMat.ThreePassWork.GetTwoPointsPassCentral(true);     // call for update two points force it


        }

        /// <summary>
        /// super level functant
        /// </summary>
        public static void CloseWork()
        {
            CurvesMat.ClearSystem();
        }


        /// <summary>
        /// update local list with main list
        /// Note: ther is not point inside group lists! 
        /// </summary>
        public static void UpdateListJobFromOrg()
        {

            CurvesMat.Curves.Job.ClearLists();

            for (int i = 0; i < CurvesMat.Curves.Org.Pattern.Count; i++)
            {
                CurvesMat.Curves.Job.Pattern.Add(new CPointF(CurvesMat.Curves.Org.Pattern[i].X, CurvesMat.Curves.Org.Pattern[i].Y));

            }
            for (int i = 0; i < CurvesMat.Curves.Org.LeftPoints.Count; i++)
            {
                CurvesMat.Curves.Job.LeftPoints.Add(new CPointF(CurvesMat.Curves.Org.LeftPoints[i].X, CurvesMat.Curves.Org.LeftPoints[i].Y));

            }
            for (int i = 0; i < CurvesMat.Curves.Org.RightPoints.Count; i++)
            {
                CurvesMat.Curves.Job.RightPoints.Add(new CPointF(CurvesMat.Curves.Org.RightPoints[i].X, CurvesMat.Curves.Org.RightPoints[i].Y));

            }

        }
        #endregion


        #region ----------------------------------------------------------------- Send to open gl ---------------



        /// <summary>
        /// Draws the curve being recorded from Org.Pattern while recording is on. PushMatrix and
        /// PopMatrix stay paired because the catch swallows drawing errors before the pop runs.
        /// </summary>
        public static void DrawCurveInProcess()
        {
            OpenGLES.gl.PushMatrix();
            _OpenGL.OpenGl.Set2DTo3DMatrix();
            try
            {


                if (CurvesMat.Status.IsProcessCurve)
                {
                    _OpenGL.OpenGl.DrawLineAsPolygone(CurvesMat.Curves.Org.Pattern.ToArray(), CurvesMat.Setup.AspectPatron.Color1, CurvesMat.Setup.AnchoLine, 1f);
                }

            }
            catch { }
            OpenGLES.gl.PopMatrix();
        }





        /// <summary>
        /// Draws only the three working passes around the vehicle: the left and right neighbours
        /// and the central pass being driven.
        /// </summary>
        public static void DrawCurveParallel()
        {
            if (CurvesMat.Status.ThereIsCurve)
            {
                OpenGLES.gl.PushMatrix();
                _OpenGL.OpenGl.Set2DTo3DMatrix();
                try
                {

                    _OpenGL.OpenGl.DrawLineAsPolygone(CurvesMat.ThreePassWork.PassWorkLeft.ToArray(), CurvesMat.Setup.AspectParalell.Color1, CurvesMat.Setup.AnchoLine, 1f);
                    _OpenGL.OpenGl.DrawLineAsPolygone(CurvesMat.ThreePassWork.PassWorkCentral.ToArray(), CurvesMat.Setup.AspectParalell.Color1, CurvesMat.Setup.AnchoLine, 1f);
                    _OpenGL.OpenGl.DrawLineAsPolygone(CurvesMat.ThreePassWork.PassWorkRight.ToArray(), CurvesMat.Setup.AspectParalell.Color1, CurvesMat.Setup.AnchoLine, 1f);
                }
                catch { }
                OpenGLES.gl.PopMatrix();
            }
        }


        /// <summary>
        /// Draws the reference pattern and every parallel pass. Each pass is the slice of
        /// RightPoints or LeftPoints given by its CurveIndex Offset and Count.
        /// </summary>
        public static void DrawAllParallel()
        {
            if (CurvesMat.Status.ThereIsCurve)
            {
                OpenGLES.gl.PushMatrix();
                _OpenGL.OpenGl.Set2DTo3DMatrix();
                _OpenGL.OpenGl.DrawLineAsPolygone(CurvesMat.Curves.Job.Pattern.ToArray(), CurvesMat.Setup.AspectPatron.Color1, CurvesMat.Setup.AnchoLine, 1f);

                for (int i = 0; i < CurvesMat.Curves.IndexsRight.Count; i++)
                {
                    CPointF[] new1 = CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[i].Offset, CurvesMat.Curves.IndexsRight[i].Count).ToArray();
                    _OpenGL.OpenGl.DrawLineAsPolygone(new1, CurvesMat.Setup.AspectParalell.Color1, CurvesMat.Setup.AnchoLine, 1f);
                }
                for (int i = 0; i < CurvesMat.Curves.IndexsLeft.Count; i++)
                {
                    // A left index with Count zero ends the drawing loop, so later left passes are
                    // not drawn.
                    if (CurvesMat.Curves.IndexsLeft[i].Count == 0) { break; }
                    CPointF[] new1 = CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[i].Offset, CurvesMat.Curves.IndexsLeft[i].Count).ToArray();
                    _OpenGL.OpenGl.DrawLineAsPolygone(new1, CurvesMat.Setup.AspectParalell.Color1, CurvesMat.Setup.AnchoLine, 1f);
                }


                OpenGLES.gl.PopMatrix();
            }
        }




        #endregion


        #region ----------------------------------------------------------------- Significant  Structures and Classes -------------------------

        /// <summary>
        /// Maintein the offset and the count for List with all actual cordinate curves
        /// </summary>
        public struct Curves
        {
            public static List<CurveIndex> IndexsLeft = new List<CurveIndex>();
            public static List<CurveIndex> IndexsRight = new List<CurveIndex>();


            public static void ClearLists()
            {
                CurvesMat.Curves.IndexsLeft.Clear();
                CurvesMat.Curves.IndexsRight.Clear();

                CurvesMat.Curves.Org.ClearLists();
                CurvesMat.Curves.Job.ClearLists();

            }


            /// <summary>
            /// Maintein offset and count of all three lists for each curve
            /// </summary>
            public struct CurveIndex
            {
                public int Offset;
                public Int32 Count;

                public CurveIndex(int Offset, Int32 Count)
                {
                    this.Offset = Offset;
                    this.Count = Count;
                }

                public CurveIndex(CurvesMat.Curves.CurveIndex index)
                {
                    this.Offset = index.Offset;
                    this.Count = index.Count;

                }
            };

            /// <summary>
            /// Working coordinates: Org shifted by the current offset. These are what searches and
            /// drawing use.
            /// </summary>
            public struct Job
            {
                public static List<CPointF> Pattern = new List<CPointF>();
                public static List<CPointF> RightPoints = new List<CPointF>();
                public static List<CPointF> LeftPoints = new List<CPointF>();

                public static void ClearLists()
                {
                    CurvesMat.Curves.Job.Pattern.Clear();
                    CurvesMat.Curves.Job.RightPoints.Clear();
                    CurvesMat.Curves.Job.LeftPoints.Clear();
                }




            }


            /// <summary>
            /// Curve as loaded or recorded, before any offset.
            /// </summary>
            public struct Org
            {
                public static List<CPointF> Pattern = new List<CPointF>();
                public static List<CPointF> RightPoints = new List<CPointF>();
                public static List<CPointF> LeftPoints = new List<CPointF>();


                public static void ClearLists()
                {
                    CurvesMat.Curves.Org.Pattern.Clear();
                    CurvesMat.Curves.Org.RightPoints.Clear();
                    CurvesMat.Curves.Org.LeftPoints.Clear();
                }

            }

        }
        #endregion




        #region ----------------------------------------------------------------- Operations --------------------------


        /// <summary>
        /// Main use: Evalueate change of pass in the long of labor, also  keep it seach Points active for the working segment.
        /// </summary>
        public static class EvalueChangePass
        {
            /// <summary>
            /// Represent the threshold for change to a new segment framing five probable, that it can occur ahead or behind, 
            /// lateral to your position near the center. It can be space in meters or it can be indicated invirtiendo 
            /// the property SetPorcent that calculates it based on the working amplitude.
            /// </summary>
            public static float DistanceThreshold=15;

            /// <summary>
            /// It indicates when is possible work update.
            /// </summary>
            public static bool UpdateEnable = false;


            /// <summary>
            /// It calculates the threshold based on Porcent from working amplitude  
            /// </summary>
            public static float Porcent
            {
                set
                {
                    // Threshold as a share of the work width. For example, a width of 40 at 25
                    // gives 10.
                    DistanceThreshold = CurvesMat.Setup.WorkWidth * value / 100;
                }
            }
        }

        /// <summary>
        /// Manages file from and to disk.
        /// </summary>
        public static class ProccessFile
        {
            /// <summary>
            /// Save files: Pattern, Right, left and Indexs files with an especific prefix that commente the 
            /// folder and the title.
            /// </summary>
            /// <param name="Org">Destination is original otherelse curve in work</param>
            /// <param name="file">Only name whitout path</param>
            public static void SaveListsParalellToFile(bool Org, string file)
            {

                if (Org) { return; }
                if (CurvesMat.Curves.Job.Pattern == null) { return; }
                if (CurvesMat.Curves.Job.Pattern.Count < 4) { return; }

                string str1 = CurvesMat.pathWorks + "\\" + file + "_Patten.pnt";
                using (BinaryWriter writer = new BinaryWriter(new FileStream(str1, FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < CurvesMat.Curves.Job.Pattern.Count; i++)
                    {
                        writer.Write(CurvesMat.Curves.Job.Pattern[i].X);
                        writer.Write(CurvesMat.Curves.Job.Pattern[i].Y);
                    }
                }

                str1 = CurvesMat.pathWorks + "\\" + file + "_Left.pnt";
                using (BinaryWriter writer = new BinaryWriter(new FileStream(str1, FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < CurvesMat.Curves.Job.LeftPoints.Count; i++)
                    {
                        writer.Write(CurvesMat.Curves.Job.LeftPoints[i].X);
                        writer.Write(CurvesMat.Curves.Job.LeftPoints[i].Y);
                    }
                }

                str1 = CurvesMat.pathWorks + "\\" + file + "_Right.pnt";
                using (BinaryWriter writer = new BinaryWriter(new FileStream(str1, FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < CurvesMat.Curves.Job.RightPoints.Count; i++)
                    {
                        writer.Write(CurvesMat.Curves.Job.RightPoints[i].X);
                        writer.Write(CurvesMat.Curves.Job.RightPoints[i].Y);
                    }
                }

                str1 = CurvesMat.pathWorks + "\\" + file + "_IndeLeft.pnt";
                using (BinaryWriter writer = new BinaryWriter(new FileStream(str1, FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < CurvesMat.Curves.IndexsLeft.Count; i++)
                    {
                        writer.Write(CurvesMat.Curves.IndexsLeft[i].Offset);
                        writer.Write(CurvesMat.Curves.IndexsLeft[i].Count);
                    }
                }

                str1 = CurvesMat.pathWorks + "\\" + file + "_IndeRight.pnt";
                using (BinaryWriter writer = new BinaryWriter(new FileStream(str1, FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < CurvesMat.Curves.IndexsRight.Count; i++)
                    {
                        writer.Write(CurvesMat.Curves.IndexsRight[i].Offset);
                        writer.Write(CurvesMat.Curves.IndexsRight[i].Count);
                    }
                }

            }

            /// <summary>
            /// Save main list only, the one that is needed for compute 
            /// </summary>
            /// <param name="file">Name of file with path and extention</param>
            public static void SaveListsOrgToFileCur(string file)
            {
                try
                {
                    string str1 = CurvesMat.pathWorks + "\\" + file + "_Org.pnt";
                    using (BinaryWriter writer = new BinaryWriter(new FileStream(str1, FileMode.Create, FileAccess.Write)))
                    {
                        for (int i = 0; i < CurvesMat.Curves.Org.Pattern.Count; i++)
                        {
                            writer.Write(CurvesMat.Curves.Org.Pattern[i].X);
                            writer.Write(CurvesMat.Curves.Org.Pattern[i].Y);
                        }
                        writer.Close();
                    }
                }
                catch
                {
                    CurvesMat.Status.IsFileOpenOk = false;
                }
            }

            /// <summary>
            /// Load files for compute segments lines for work: Pasttern, Right, Left and Indexs 
            /// </summary>
            /// <param name="file">Name only whitout path</param>
            public static void LoadListsFromFileParalell(string file)
            {
                string str1 = string.Empty;

                CurvesMat.ClearSystem();  // To clear all and put System more secure
                CurvesMat.ThreePassWork.ClearAllLists();
                BinaryReader reader;



                // Patterns
                bool IsPatternOk = true;
                str1 = CurvesMat.pathWorks + "\\" + file + "_Patten.pnt";
                if (File.Exists(str1))
                {
                    try
                    {
                        reader = new BinaryReader(File.OpenRead(str1));
                        using (reader)
                        {
                            // Each record is two 4-byte values. The loop stops once fewer than two
                            // bytes remain, and a partial record at the end throws and marks that
                            // file as failed.
                            while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                            {
                                CPointF new1 = new CPointF();
                                new1.X = reader.ReadSingle();
                                new1.Y = reader.ReadSingle();
                                CurvesMat.Curves.Org.Pattern.Add(new1);
                            }
                            reader.Close();
                            if (CurvesMat.Curves.Org.Pattern.Count == 0) { IsPatternOk = false; }
                        }
                    }
                    catch { IsPatternOk = false; }
                }
                else { IsPatternOk = false; }



                // Left
                bool IsLeftOk = true;

                str1 = CurvesMat.pathWorks + "\\" + file + "_Left.pnt";
                if (File.Exists(str1))
                {
                    try
                    {
                        reader = new BinaryReader(File.OpenRead(str1));
                        using (reader)
                        {
                            while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                            {
                                CPointF new1 = new CPointF();
                                new1.X = reader.ReadSingle();
                                new1.Y = reader.ReadSingle();
                                CurvesMat.Curves.Org.LeftPoints.Add(new1);
                            }
                        }

                    }
                    catch { IsLeftOk = false; }
                }
                else { IsLeftOk = false; }


                // Right
                bool IsRightOk = true;

                str1 = CurvesMat.pathWorks + "\\" + file + "_Right.pnt";
                if (File.Exists(str1))
                {
                    try
                    {
                        reader = new BinaryReader(File.OpenRead(str1));
                        using (reader)
                        {
                            while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                            {
                                CPointF new1 = new CPointF();
                                new1.X = reader.ReadSingle();
                                new1.Y = reader.ReadSingle();
                                CurvesMat.Curves.Org.RightPoints.Add(new1);
                            }
                        }

                    }
                    catch { IsRightOk = false; }
                }
                else { IsRightOk = false; }



                // indeRight
                bool IsIndeRightOk = true;

                str1 = CurvesMat.pathWorks + "\\" + file + "_IndeRight.pnt";
                if (File.Exists(str1))
                {
                    try
                    {
                        reader = new BinaryReader(File.OpenRead(str1));
                        using (reader)
                        {
                            while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                            {
                                CurvesMat.Curves.CurveIndex new1 = new CurvesMat.Curves.CurveIndex();
                                new1.Offset = reader.ReadInt32();
                                new1.Count = reader.ReadInt32();
                                CurvesMat.Curves.IndexsRight.Add(new1);
                            }
                        }

                    }
                    catch { IsIndeRightOk = false; }
                }
                else { IsIndeRightOk = false; }




                // indexLeft
                bool IsIndexLeftOk = true;

                str1 = CurvesMat.pathWorks + "\\" + file + "_IndeLeft.pnt";
                if (File.Exists(str1))
                {
                    try
                    {
                        reader = new BinaryReader(File.OpenRead(str1));
                        using (reader)
                        {
                            while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                            {
                                CurvesMat.Curves.CurveIndex new1 = new CurvesMat.Curves.CurveIndex();
                                new1.Offset = reader.ReadInt32();
                                new1.Count = reader.ReadInt32();
                                CurvesMat.Curves.IndexsLeft.Add(new1);
                            }
                        }
                    }
                    catch { IsIndexLeftOk = false; }
                }
                else { IsIndexLeftOk = false; }


                // The job lists are filled first, so the pattern below is loaded from them.
                CurvesMat.UpdateListJobFromOrg();

                // all files exits and have information indicate that is possible to work grids
                if (IsPatternOk)
                {
                    if (IsIndexLeftOk)
                    {
                        if (IsLeftOk)
                        {
                            if (IsRightOk)
                            {
                                if (IsIndeRightOk)
                                {
                                    // Starts on the pattern as the active pass, since no position
                                    // has been searched yet.
                                    CurvesMat.SearchSegmentToGuie.StatusSearch.ForceToPatron();
                                    CurvesMat.SearchSegmentToGuie.LoadThreePassToWork();
                                    CurvesMat.Status.ThereIsCurve = true;
                                    CurvesMat.Status.IsFileOpenOk = true;

                                }
                            }
                        }
                    }
                }

                CurvesMat.UpdateSegmentToGuie();

            }

            /// <summary>
            /// Leave the list in the main list for compute operations only it can bee located and move
            /// in work position with Org it is obtained the job list.
            /// </summary>
            /// <param name="file">Name only of file with extention </param>
            /// <returns></returns>
            public static bool LoadListsFromFileCur(string file)
            {
                bool Out = true;


                string str1 = string.Empty;

                CurvesMat.ClearSystem();  // To clear all and put System more secure
                str1 = CurvesMat.pathWorks + "\\" + file + "_Org.pnt";   // only the main line 
                if (File.Exists(str1) == false) { return false; }

                try
                {
                    BinaryReader reader = new BinaryReader(File.OpenRead(str1));
                    using (reader)
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                        {
                            CPointF new1 = new CPointF();
                            new1.X = reader.ReadSingle();
                            new1.Y = reader.ReadSingle();
                            CurvesMat.Curves.Org.Pattern.Add(new1);
                        }
                        reader.Close();
                        if (CurvesMat.Curves.Org.Pattern.Count == 0) { Out = false; }

                    }
                }
                catch { Out = false; }


                CurvesMat.UpdateListJobFromOrg();  // Update Job list.


                return Out;
            }




        }


        /// <summary>
        /// Main use: For clean and prepare to process the list of the curve that is been drawn.
        /// </summary>
        public static class ProcessLoadPatron
        {
            /// <summary>
            /// State of the recording: delta1 means the next fix is the first point, and delta2
            /// means the second distinct point is still awaited.
            /// </summary>
            static bool delta1 = true;    // in this operation deltas are well, because sixteen bits condition
            static bool delta2 = true;





            /// <summary>
            /// Invoke for enable the process of curve taking.
            /// </summary>
            public static void SetPointA()
            {
                delta1 = true;
                delta2 = true;
                CurvesMat.Status.IsProcessCurve = true;
                CurvesMat.ClearSystem();
            }

            /// <summary>
            /// Invoke for finish the process.
            /// </summary>
            public static void SetPointB()
            {
                CurvesMat.Status.IsProcessCurve = false;
                CurvesMat.SearchSegmentToGuie.StatusSearch.ForceToPatron();
                CurvesMat.SearchSegmentToGuie.LoadThreePassToWork();
                CurvesMat.Status.ThereIsCurve = true;
            }

            /// <summary>
            /// Call it to cancel the work.
            /// </summary>
            public static void SetCancel()
            {
                CurvesMat.Status.IsProcessCurve = false;    // to finish current job 
                CurvesMat.Status.ThereIsCurve = false;      // delete current work in program...
            }

            /// <summary>
            /// Compute a new point when it takes this module selection.
            /// </summary>
            /// <param name="point">Current antenna cordinate</param>
            public static void UpdatePoint(CPointF point)
            {
                if (delta1)
                {
                    CurvesMat.Curves.Org.Pattern.Add(point);
                    delta1 = false;
                    delta2 = true;
                    CurvesMat.Status.DistanceCurve = 0;

                    return;
                }

                if (delta2)
                {
                    // The second point must differ from the first, otherwise the segment would
                    // have zero length and the distance-to-line test would have no direction.
                    if ((CurvesMat.Curves.Org.Pattern[0].X != point.X) || (CurvesMat.Curves.Org.Pattern[0].Y != point.Y)) // the same point no is good
                    {
                        SegmentPoints.Start = CurvesMat.Curves.Org.Pattern[0];
                        SegmentPoints.End = point;


                        // Only first cicle
                        delta2 = false;


                        CurvesMat.Curves.Org.Pattern.Add(point);
                        CurvesMat.Status.DistanceCurve = GeometryGua.GetDistanceTwoAbsPointF(CurvesMat.Curves.Org.Pattern[CurvesMat.Curves.Org.Pattern.Count - 1], CurvesMat.Curves.Org.Pattern[CurvesMat.Curves.Org.Pattern.Count - 2]);

                        return;
                    }
                }
                else
                {
                    // Tests against the segment from the last fixed vertex to the previous fix,
                    // before the last point is overwritten below.
                    if ((GeometryGua.GetDistanceTwoAbsPointF(point, SegmentPoints.End) > CurvesMat.Setup.TwoPointMaxDistance) || GeometryGua.GetDistanceAbsToRect(point, SegmentPoints.Start, SegmentPoints.End) > CurvesMat.Setup.LinePointMaxDistance)
                    {
                        // The new segment starts at the point being replaced. Only after this is
                        // the fix appended, so that vertex becomes fixed and the new last point is
                        // the moving end.
                        SegmentPoints.Start = CurvesMat.Curves.Org.Pattern[CurvesMat.Curves.Org.Pattern.Count - 1];
                        SegmentPoints.End = point;                      // without rest point

                        CurvesMat.Curves.Org.Pattern.Add(point);
                        // DistanceCurve accumulates only the lengths of kept segments and is reset
                        // to zero by the first point.
                        CurvesMat.Status.DistanceCurve += GeometryGua.GetDistanceTwoAbsPointF(CurvesMat.Curves.Org.Pattern[CurvesMat.Curves.Org.Pattern.Count - 1], CurvesMat.Curves.Org.Pattern[CurvesMat.Curves.Org.Pattern.Count - 2]);
                    }
                    // Always runs, so the last vertex follows the antenna between kept vertices.
                    // Right after an append it rewrites the same value.
                    CurvesMat.Curves.Org.Pattern[CurvesMat.Curves.Org.Pattern.Count - 1] = point;

                }
            }

            // Two points of the segment being taken, only for local use
            internal static class SegmentPoints
            {
                public static CPointF Start = new CPointF();
                public static CPointF End = new CPointF();

            }

        }

        /// <summary>
        /// Significant class to able to obtain grouped lines segments in order to trace the work in OpenGL .
        /// </summary>
        public static class SearchSegmentToGuie
        {
            
            /// <summary>
            /// It determines which is the active pass for drawing the work. 
            /// </summary>
            /// <param name="P">Point center to operate non absolute point</param>
            public static void GetPassProximity(CPointF P)
            {
                CurvesMat.SearchSegmentToGuie.StatusSearch.Reset();


                bool IsProx = IsPointProximyToCurve(P, CurvesMat.Curves.Job.Pattern.ToArray());
                if (IsProx)
                {
                    CurvesMat.SearchSegmentToGuie.StatusSearch.PatternActive = true;
                    return;
                }

                for (int i = 0; i < CurvesMat.Curves.IndexsRight.Count; i++)
                {
                    if (CurvesMat.Curves.IndexsRight[i].Count == 0) { break; }
                    CPointF[] new1 = CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[i].Offset, CurvesMat.Curves.IndexsRight[i].Count).ToArray();


                    IsProx = IsPointProximyToCurve(P, new1);
                    if (IsProx)
                    {
                        CurvesMat.SearchSegmentToGuie.StatusSearch.RightActive = true;
                        CurvesMat.SearchSegmentToGuie.StatusSearch.RightIndex = i;
                        return;
                    }
                }

                for (int i = 0; i < CurvesMat.Curves.IndexsLeft.Count; i++)
                {
                    if (CurvesMat.Curves.IndexsLeft[i].Count == 0) { return; }
                    CPointF[] new1 = CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[i].Offset, CurvesMat.Curves.IndexsLeft[i].Count).ToArray();

                    IsProx = IsPointProximyToCurve(P, new1);
                    if (IsProx)
                    {
                        CurvesMat.SearchSegmentToGuie.StatusSearch.LeftActive = true;
                        CurvesMat.SearchSegmentToGuie.StatusSearch.LeftIndex = i;
                        return;
                    }
                }

            }

            /// <summary>
            /// Used locally
            /// </summary>
            /// <param name="P"></param>
            /// <param name="Buff"></param>
            /// <returns></returns>
            public static bool IsPointProximyToCurve(CPointF P, CPointF[] Buff)
            {
                if (!CurvesMat.Status.IsFileOpenOk) { return false; }
                if (Buff == null) { return false; }

                if (Buff.Length < 2) { return false; }

                for (int i = 0; i < Buff.Length - 1; i++)
                {
                    float Disttan = GeometryGua.GetDistanceAbsToSegment(P, Buff[i], Buff[i + 1]);
                    if (Disttan < CurvesMat.Setup.HalfWorkWidth) { return true; }
                }
                return false;
            }


            /// <summary>
            /// To build three work lines.
            /// </summary>
            public static void LoadThreePassToWork()
            {
                if (CurvesMat.SearchSegmentToGuie.StatusSearch.PatternActive)
                {
                    CurvesMat.Status.Pass = 0;
                    Replace();
                    return;
                }
                if (CurvesMat.SearchSegmentToGuie.StatusSearch.RightActive)
                {
                    CurvesMat.Status.Pass = CurvesMat.SearchSegmentToGuie.StatusSearch.RightIndex + 1;
                    if (CurvesMat.SearchSegmentToGuie.StatusSearch.RightIndex < CurvesMat.Curves.IndexsRight.Count)
                    {
                        Replace();
                        return;
                    }
                }
                else if (CurvesMat.SearchSegmentToGuie.StatusSearch.LeftActive)
                {
                    CurvesMat.Status.Pass = -(CurvesMat.SearchSegmentToGuie.StatusSearch.LeftIndex + 1);
                    if (CurvesMat.SearchSegmentToGuie.StatusSearch.LeftIndex < CurvesMat.Curves.IndexsLeft.Count)
                    {
                        Replace();
                    }
                }

            }


            /// <summary>
            /// To delta change to shift left or  right the lines
            /// </summary>
            /// <param name="Delta"></param>
            public static void LoadThreePassToWork(int Delta)
            {
                CurvesMat.Status.Pass += Delta;
                Replace();
                CurvesMat.Status.SendCurve.ToSend = true; // special condition is needed.
            }


            /// <summary>
            /// Locally used to replace the old groups
            /// </summary>
            static void Replace()
            {
                // Any empty list leaves the working passes as they were.
                if (CurvesMat.Curves.Job.LeftPoints.Count == 0) { return; }
                if (CurvesMat.Curves.Job.RightPoints.Count == 0) { return; }
                if (CurvesMat.Curves.Job.Pattern.Count == 0) { return; }


                // work segment is main
                if (CurvesMat.Status.Pass == 0)
                {

                    if (CurvesMat.Curves.IndexsLeft.Count>0)
                    {
                        CurvesMat.ThreePassWork.PassWorkLeft.Clear();
                        CurvesMat.ThreePassWork.PassWorkLeft.AddRange(CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[0].Offset, CurvesMat.Curves.IndexsLeft[0].Count));
                    }

                    CurvesMat.ThreePassWork.PassWorkCentral.Clear();
                    CurvesMat.ThreePassWork.PassWorkCentral.AddRange(CurvesMat.Curves.Job.Pattern);

                    if (CurvesMat.Curves.IndexsRight.Count > 0)
                    {
                        CurvesMat.ThreePassWork.PassWorkRight.Clear();
                        CurvesMat.ThreePassWork.PassWorkRight = CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[0].Offset, CurvesMat.Curves.IndexsRight[0].Count);
                    }



                    return;
                }

                // work segment is right segment
                if (CurvesMat.Status.Pass == 1)
                {

                    CurvesMat.ThreePassWork.PassWorkLeft.Clear();
                    CurvesMat.ThreePassWork.PassWorkLeft.AddRange(CurvesMat.Curves.Job.Pattern);

                    if (CurvesMat.Curves.IndexsRight.Count > 0)
                    {
                        CurvesMat.ThreePassWork.PassWorkCentral.Clear();
                        CurvesMat.ThreePassWork.PassWorkCentral.AddRange(CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[0].Offset, CurvesMat.Curves.IndexsRight[0].Count));
                    }

                    if (CurvesMat.Curves.IndexsRight.Count > 1)
                    {
                        CurvesMat.ThreePassWork.PassWorkRight.Clear();
                        CurvesMat.ThreePassWork.PassWorkRight.AddRange(CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[1].Offset, CurvesMat.Curves.IndexsRight[1].Count));
                    }
                    else { CurvesMat.ThreePassWork.PassWorkRight.Clear(); }

                    return;
                }

                // work segment is left segment
                if (CurvesMat.Status.Pass == -1)
                {

                    if (CurvesMat.Curves.IndexsLeft.Count>1)
                    {
                        CurvesMat.ThreePassWork.PassWorkLeft.Clear();
                        CurvesMat.ThreePassWork.PassWorkLeft.AddRange(CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[1].Offset, CurvesMat.Curves.IndexsLeft[1].Count));
                    }
                    else { CurvesMat.ThreePassWork.PassWorkLeft.Clear(); }


                    if (CurvesMat.Curves.IndexsLeft.Count > 0)
                    {
                        CurvesMat.ThreePassWork.PassWorkCentral.Clear();
                        CurvesMat.ThreePassWork.PassWorkCentral.AddRange(CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[0].Offset, CurvesMat.Curves.IndexsLeft[0].Count));
                    }

                    CurvesMat.ThreePassWork.PassWorkRight.Clear();
                    CurvesMat.ThreePassWork.PassWorkRight.AddRange(CurvesMat.Curves.Job.Pattern);

                    return;
                }


                // work Right in-out condition 
                if (CurvesMat.Status.Pass > 1)
                {
                    // Pass numbering: 0 is the pattern, +n is right pass IndexsRight[n-1], and -n
                    // is left pass IndexsLeft[n-1].
                    int p = CurvesMat.Status.Pass;

                    // For Pass 3: the left slot gets IndexsRight[1] (pass 2), the central slot
                    // gets IndexsRight[2] (pass 3) and the right slot gets IndexsRight[3] (pass
                    // 4).
                    int w1 = CurvesMat.Status.Pass - 2;
                    int w2 = CurvesMat.Status.Pass - 1;
                    int w3 = CurvesMat.Status.Pass;



                    // It fires a new segment of passes only when it is detected outside active reach
                    // This compensates the restrictions of being able to evaluate only within the range


                    #region --------------Left

                    // Check for change passes left
                    if (w1 < CurvesMat.Curves.IndexsRight.Count)
                    {
                        CurvesMat.ThreePassWork.PassWorkLeft.Clear();
                        CurvesMat.ThreePassWork.PassWorkLeft.AddRange(CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[w1].Offset, CurvesMat.Curves.IndexsRight[w1].Count));
                    }
                    else { CurvesMat.Status.Pass = p; }
                    #endregion
                    #region -------------Central
                    // Check for change passes central
                    if (w2 < CurvesMat.Curves.IndexsRight.Count)
                    {
                        CurvesMat.ThreePassWork.PassWorkCentral.Clear();
                        CurvesMat.ThreePassWork.PassWorkCentral.AddRange(CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[w2].Offset, CurvesMat.Curves.IndexsRight[w2].Count));
                    }
                    else { CurvesMat.Status.Pass = p; }
                    #endregion
                    #region --------------Right
                    // Check for change passes right
                    if (w3 < CurvesMat.Curves.IndexsRight.Count)
                    {
                        CurvesMat.ThreePassWork.PassWorkRight.Clear();
                        CurvesMat.ThreePassWork.PassWorkRight.AddRange(CurvesMat.Curves.Job.RightPoints.GetRange(CurvesMat.Curves.IndexsRight[w3].Offset, CurvesMat.Curves.IndexsRight[w3].Count));
                    }
                    else { CurvesMat.ThreePassWork.PassWorkRight.Clear(); }

                    #endregion

                    return;
                }


                // work Left in-out condition  
                int C = CurvesMat.Status.Pass;
                // Pass is negative here, so negating it gives the left pass number. For Pass -3,
                // li1 = 3, li2b = 2 and li3 = 1.
                int li2 = -CurvesMat.Status.Pass;

                // On the left side the order is mirrored. The farther-out pass IndexsLeft[li1]
                // goes into the left slot, IndexsLeft[li2b] (the active pass) into the central
                // slot, and IndexsLeft[li3] (the pass nearer the pattern) into the right slot.
                int li1 = li2;
                int li2b = li2 - 1;
                int li3 = li2 - 2;




                // It fires a new segment of passes only when it is detected outside active reach
                // This compensates the restrictions of being able to evaluate only within the range


                #region --------------Right

                // Check for change passes left
                if (li1 < CurvesMat.Curves.IndexsLeft.Count)
                {
                
                    CurvesMat.ThreePassWork.PassWorkLeft.Clear();
                    CurvesMat.ThreePassWork.PassWorkLeft.AddRange(CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[li1].Offset, CurvesMat.Curves.IndexsLeft[li1].Count));
                }
                else 
                    
                { CurvesMat.ThreePassWork.PassWorkLeft.Clear(); }
                #endregion
                
                #region -------------Central
                // Check for change passes central
                if (li2b < CurvesMat.Curves.IndexsLeft.Count)
                {
                    CurvesMat.ThreePassWork.PassWorkCentral.Clear();
                    CurvesMat.ThreePassWork.PassWorkCentral.AddRange(CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[li2b].Offset, CurvesMat.Curves.IndexsLeft[li2b].Count));
                }
                else { CurvesMat.Status.Pass = C; }
                #endregion

                #region --------------Left
                // Check for change passes right
                if (li3 < CurvesMat.Curves.IndexsLeft.Count)
                {
                    CurvesMat.ThreePassWork.PassWorkRight.Clear();
                    CurvesMat.ThreePassWork.PassWorkRight.AddRange(CurvesMat.Curves.Job.LeftPoints.GetRange(CurvesMat.Curves.IndexsLeft[li3].Offset, CurvesMat.Curves.IndexsLeft[li3].Count));
                }
                else { CurvesMat.Status.Pass = C; }

                #endregion




            }

            /// <summary>
            /// Result of GetPassProximity: at most one of the three flags is set, and RightIndex or
            /// LeftIndex is the zero-based index into IndexsRight or IndexsLeft.
            /// </summary>
            public static class StatusSearch
            {

                public static bool PatternActive = false;
                public static bool RightActive = false;
                public static bool LeftActive =false;

                public static int LeftIndex = 0;
                public static int RightIndex = 0;


                public static void Reset()
                {
                    PatternActive = false;
                    RightActive = false;
                    LeftActive = false;

                    LeftIndex = 0;
                    RightIndex = 0;
                }


                /// <summary>
                /// To load three curves in a row forcing only by current position
                /// </summary>
                public static void ForceToPatron()
                {
                    PatternActive = true;
                    RightActive = false;
                    LeftActive = false;
                    LeftIndex = 0;
                    RightIndex = 0;
                }
            }
        }

        /// <summary>
        /// Maintein all information required for works. Also contain single initialization of all lists.
        /// </summary>
        public static class Setup
        {
            // Public properties

            public static float AnchoLine = 0.4f;                 // Width in meters to draw the line in OpenGL
            public static float LinePointMaxDistance = 0.4f;      // (0.1)  To collect points when it takes the curve in an especific job
            public static float TwoPointMaxDistance = 40;    //  (100)
            internal static float WorkWidth=40;
            internal static float HalfWorkWidth=20;

            /// <summary>
            /// Indicate the passes width in labor in order to compute parameters required for many operations
            /// If the value change it needs to call and inicialize again the active group of lines to work operatios.
            /// </summary>
            public static float AnchoLabor
            {
                // Keeps HalfWorkWidth equal to half of WorkWidth. The proximity test uses the half
                // width, so a value of 6 gives strips 3 each side.
                set
                {                    
                    HalfWorkWidth = value / 2;
                    WorkWidth = value;
                }
            }



            /// <summary>
            /// Represents the visualization of the pass that is marching. When the change this behavior is suppresed because 
            /// he antenna is supposed that it is in the labor or it goes to initiate one.
            /// </summary>
            public static class AspectParalell
            {
                public static Color Color1 = Color.FromArgb(7857585);   // Default is blue color
                public static float ZoomInfo = 1;
            }

            /// <summary>
            /// Represents the patron work that was took it by part of the operator in x time. 
            /// </summary>
            public static class AspectPatron
            {
                private static Pen pen1 = new Pen(Color.FromArgb(7857585));
                private static Color col1 = Color.FromArgb(7857585);

                // For Patron color
                public static Color Color1
                {
                    get { return col1; }
                    set
                    {
                        col1 = value;
                        pen1.Color = col1;
                    }
                }


            }

            public static class SendCurve
            {
                internal static float Threshold = 2;

                /// <summary>
                /// It computes the porcentage of theshold based on work amplitude, the theshold it is applied when it is detected
                /// a change of curve. This value can be changed without taking into account any condition.
                /// </summary>
                /// <param name="threshold"></param>
                public static void SetThreshold(float threshold)
                {
                    // Percent of the half width. With a half width of 20, a value of 10 gives 2.
                    Threshold = HalfWorkWidth * threshold / 100;
                }
            }
        }

        /// <summary>
        /// Represents all status of the process.
        /// </summary>
        public static class Status
        {
            public static float DistanceCurve=0;   // it contain current distance in curve draw in work  
            public static bool IsProcessCurve = false;
            public static bool ThereIsCurve = false;
            public static bool ChangePass = false;
            public static bool ChangeSegment = false;
            public static bool OverPorcent = false;      // To evalue when pass is valid yet.
            public static int Pass = 0;
            public static bool IsFileOpenOk = false;


            /// <summary>
            /// It contain information about data available to send, it is bee sending at certain speed.
            /// </summary>
            public static class SendCurve
            {
                public static bool ToSend = false;   //TRUE when data is available to send

            }

        }

        /// <summary>
        /// Maintein all information of work, about by passs for work.
        /// </summary>
        public static class ThreePassWork
        {
            // They are all the segments computed detecting the current center.

            /// <summary>
            /// List of three passes each one is a segment line for work
            /// </summary>
            public static List<CPointF> PassWorkLeft = new List<CPointF>();
            /// <summary>
            /// List of three passes each one is a segment line for work
            /// </summary>
            public static List<CPointF> PassWorkCentral = new List<CPointF>();
            /// <summary>
            /// List of three passes each one is a segment line for work
            /// </summary>
            public static List<CPointF> PassWorkRight = new List<CPointF>();



            /// <summary>
            /// Index1 is the nearest central vertex. IndexPrev and Index2 hold the last segment
            /// reported, so an unchanged segment is not reported again.
            /// </summary>
            static int Index1 = -1;
            static int Index2 = -1;
            static int IndexPrev = -1;

            /// <summary>
            /// When system detect a change of segments this anoter point is formed with the current center obtained from evaluation 
            /// of the process using the right dinamic segment.
            /// It can be used to compute a target.
            /// </summary>
            public static CPointF PointA = new CPointF();

            /// <summary>
            /// When system detect a change of segments this anoter point is formed with the current center obtained from evaluation 
            /// of the process using the right dinamic segment.
            /// </summary>
            public static CPointF PointB = new CPointF();


            /// <summary>
            /// To determine the distances where the antenna is with respect to th evolve segment. It happen when the work end
            /// in this extrems there is not more segment right or left.
            /// </summary>
            public static float DistanceMinRight=0;
            /// <summary>
            /// To determine the distances where the antenna is with respect to th evolve segment. It happen when the work end
            /// in this extrems there is not more segment right or left.
            /// </summary>
            public static float DistanceMinLeft=0;



            public static float TrajectoryG=0;
            public static float TrajectoryR=0;



            /// <summary>
            /// It clear to call the process of work again
            /// </summary>
            public static void ClearAllLists()
            {
                CurvesMat.ThreePassWork.PassWorkLeft.Clear();
                CurvesMat.ThreePassWork.PassWorkCentral.Clear();
                CurvesMat.ThreePassWork.PassWorkRight.Clear();
            }


            /// <summary>
            /// The passes that are in three group what is assigned given the proximity 
            /// the point with the doblado in that point in the list it transforms this
            /// first list in the center of prolonged segment and the list to the right 
            /// and left they mobilize.
            /// </summary>
            public static void GetIndexFromPassCentral()
            {
                if (!CurvesMat.Status.IsFileOpenOk) { return; }
                Single dist;
                Single Dist1 = 0;
                Single Dist3 = 0;

                for (int i = 0; i < PassWorkCentral.Count; i++)
                {
                    dist = GeometryGua.GetDistanceTwoAbsPointF(PassWorkCentral[i], CurvesMat.CenterPoint);

                    // The first vertex seeds both the minimum and the maximum, so a one-point list
                    // gives Index1 = 0.
                    if (i == 0)
                    {
                        Dist1 = dist;
                        Dist3 = dist;
                        Index1 = i;

                        continue;
                    }

                    if (dist < Dist1)
                    {
                        Dist1 = dist;
                        Index1 = i;

                    }
                    if (dist > Dist3) { Dist3 = dist; }

                }

                if (Dist3 > EvalueChangePass.DistanceThreshold)
                {
                    CurvesMat.Status.OverPorcent = true;
                }
                else { CurvesMat.Status.OverPorcent = false; }

            }


            /// <summary>
            /// When we have two more segment, besides the center it computes two points in order to define the direction to follow. It kind of detects segments
            /// in a coordinate system of axes.
            /// </summary>
            public static void GetTwoPointsPassCentral(bool Force)
            {
                int ind1 = 0;
                int ind2 = 0;

                if (!CurvesMat.Status.IsFileOpenOk) { return; }
                if (PassWorkCentral.Count < 2) { return; }


                // The index is in one of the limits
                if (Index1 == 0)
                {
                    ind1 = 0;
                    ind2 = 1;

                    if ((ind1 != IndexPrev) || (ind2 != Index2) || Force)
                    {
                        PointA = PassWorkCentral[0];
                        PointB = PassWorkCentral[1];
                        CurvesMat.Status.ChangeSegment = true;

                        IndexPrev = ind1;
                        Index2 = ind2;

                        TrajectoryG = GeometryGua.GetGradesFromTwoPoint(PointA, PointB);
                        TrajectoryR = GeometryGua.GetRadianFromTwoPoint(PointA, PointB);
                    }
                    return;
                }



                // At the last vertex, the only segment is the final one, Count-2 to Count-1.
                if (Index1 == (PassWorkCentral.Count - 1))
                {
                    ind1 = PassWorkCentral.Count - 2;
                    ind2 = PassWorkCentral.Count - 1;

                    if ((ind1 != IndexPrev) || (ind2 != Index2) || Force)
                    {
                        PointA = PassWorkCentral[ind1];
                        PointB = PassWorkCentral[ind2];
                        CurvesMat.Status.ChangeSegment = true;

                        IndexPrev = ind1;
                        Index2 = ind2;


                        TrajectoryG = GeometryGua.GetGradesFromTwoPoint(PointA, PointB);
                        TrajectoryR = GeometryGua.GetRadianFromTwoPoint(PointA, PointB);
                    }
                    return;
                }


                // The index is arround in a middle of the points
                #region --
                Single Dist1 = GeometryGua.GetDistanceAbsToSegment(CurvesMat.CenterPoint, PassWorkCentral[Index1 - 1], PassWorkCentral[Index1]);
                Single Dist2 = GeometryGua.GetDistanceAbsToSegment(CurvesMat.CenterPoint, PassWorkCentral[Index1], PassWorkCentral[Index1 + 1]);
                #endregion

                if (Dist1 < Dist2)    // Verify more near segment in two opctions
                {
                    ind1 = Index1 - 1;
                    ind2 = Index1;

                    if ((ind1 != IndexPrev) || (ind2 != Index2) || Force)
                    {
                        PointA = PassWorkCentral[ind1];
                        PointB = PassWorkCentral[ind2];
                        CurvesMat.Status.ChangeSegment = true;

                        IndexPrev = ind1;
                        Index2 = ind2;

                        TrajectoryG = GeometryGua.GetGradesFromTwoPoint(PointA, PointB);
                        TrajectoryR = GeometryGua.GetRadianFromTwoPoint(PointA, PointB);

                    }
                    return;
                }

                ind1 = Index1;
                ind2 = Index1 + 1;


                if ((ind1 != IndexPrev) || (ind2 != Index2) || Force)
                {
                    PointA = PassWorkCentral[ind1];
                    PointB = PassWorkCentral[ind2];
                    CurvesMat.Status.ChangeSegment = true;

                    IndexPrev = ind1;
                    Index2 = ind2;

                    TrajectoryG = GeometryGua.GetGradesFromTwoPoint(PointA, PointB);
                    TrajectoryR = GeometryGua.GetRadianFromTwoPoint(PointA, PointB);
                }



            }




            /// <summary>
            /// To detect and extract active segment passes when current center is near the left or right segment.
            /// </summary>
            public static void CheckChangeOfPass()
            {
                bool flag = CurvesMat.SearchSegmentToGuie.IsPointProximyToCurve(CurvesMat.CenterPoint, PassWorkLeft.ToArray());

                if (flag)
                {
                    CurvesMat.SearchSegmentToGuie.LoadThreePassToWork(-1);
                    return;
                }
                flag = CurvesMat.SearchSegmentToGuie.IsPointProximyToCurve(CurvesMat.CenterPoint, PassWorkRight.ToArray());
                if (flag) { CurvesMat.SearchSegmentToGuie.LoadThreePassToWork(1); }
            }

        }

        #endregion








    }
}
