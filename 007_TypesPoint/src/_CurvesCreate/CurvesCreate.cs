/*
 * Turns a pattern polyline into two families of parallel guidance paths and can write them to
 * binary files. SetPatternCurve fits the pattern with cubic segments plus straight lead lines in
 * BuildCubicCoeficients, samples and thins the fit into __patternPoints, and CreateAllCurve then
 * builds path after path on the Positive and Negative sides through CreateCurve1. CreateCurve1
 * offsets the base (CreateCurve), cuts out folded loops (FindIntersection), drops clustered sharp
 * vertices and then runs the three actions chosen in Setup. Each side's paths are concatenated
 * into one point list indexed by a parallel SegmentRange list, and this static state is cleared
 * and rebuilt on every new pattern. Helpers for slopes, smoothing, least-squares cubic fitting,
 * matrix inversion, inflection splitting and cubic evaluation sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using _Bezier;
using _PilotHelper;
using _GeometryGuaja;
using TypesPoint;
using Actions = _BackInfoPilot.BackInfoPilot.CurvesCreate.Actions;

namespace _CurvesCreate
{
    public static partial class CurvesCreate
    {
        /// <summary>
        /// Tuning values read by CreateAllCurve, CreateCurve1 and the steps it calls. Stored paths
        /// are not rebuilt when a value changes, so a change only affects paths built by a later
        /// SetPatternCurve call.
        /// </summary>
        public static class Setup
        {
            /// <summary>
            /// Width between adjacent paths. The setter keeps AnchorHalfWidth at half of
            /// AnchorWidth, so setting 30 stores 30 and 15. Writing the internal fields directly
            /// skips that pairing.
            /// </summary>
            public static float AnchoLabor
            {
                get { return AnchorWidth; }
                set
                {
                    AnchorHalfWidth = value / 2;
                    AnchorWidth = value;
                }
            }

            /// <summary>
            /// Offset step used by CreateAllCurve: path i on each side is asked for at
            /// AnchorWidth·i from the pattern, or at AnchorWidth from path i-1 when
            /// UsePrevAsPattern is set. The defaults 40 and 20 already keep the half-width pairing
            /// of AnchoLabor.
            /// </summary>
            internal static float AnchorWidth = 40;
            internal static float AnchorHalfWidth = 20;
            /// <summary>
            /// 5° is about 0.0873 rad. RoundVertices fillets a vertex only when the turn between
            /// its incoming and outgoing directions exceeds this angle.
            /// </summary>
            public static float EdgeRoundingMinAngle = (float)(5 * Math.PI / 180.0);// minimal angle to add rounding
            /// <summary>
            /// Fillet radius for RoundVertices. It also sets the tangent length there, e.g. 20 for
            /// a 90° turn.
            /// </summary>
            public static float EdgeRoundingRadius = 20;// rounding radius
            /// <summary>
            /// Used by CleanUnnecessaryPoints: an interior point that strays more than this from
            /// the line through the last two kept points is kept.
            /// </summary>
            public static float LinePointMaxDistance = (float)(0.35);// max distance from point to line
            /// <summary>
            /// 15 units. CleanUnnecessaryPoints keeps a point once it is farther than this from the
            /// last kept one. InterpolateCurve also densifies its straight ends with this limit,
            /// leaving every gap shorter than 15.
            /// </summary>
            public static float TwoPointMaxDistance = (float)(5 * 3);// max distance between points
            /// <summary>
            /// When true, path i (i ≥ 2) is offset by one AnchorWidth from path i-1 of the same
            /// side, so each path takes its shape from the previous, already trimmed and rounded
            /// path. When false, each path is offset from the pattern by AnchorWidth·i.
            /// </summary>
            public static bool UsePrevAsPattern = true;// repeat shape
            /// <summary>
            /// The three actions that CreateCurve1 applies, in this order, after offsetting and
            /// trimming. Each slot may name any action, including None, and one action may fill
            /// several slots.
            /// </summary>
            public static Actions ActionFirst = Actions.RoundVertex;
            public static Actions ActionSecond = Actions.Interpolate;
            public static Actions ActionThird = Actions.CleanUnnecessaryPoints;
            /// <summary>
            /// Upper bound on paths per side. CreateAllCurve stops a side earlier when CreateCurve1
            /// returns null.
            /// </summary>
            public static int CountCurvesMax = 100;// max count of curves
        }

        /// <summary>
        /// Used to rotate angles by a quarter turn and to wrap them modulo a full turn, keeping
        /// them in [0, 2π).
        /// </summary>
        const float HalfPi = (float)(Math.PI / 2);
        const float TwoPi = (float)(2 * Math.PI);

        /// <summary>
        /// __patternPoints holds the thinned pattern points that all paths are offset from.
        /// </summary>
        static List<CPointF> __patternPoints = new List<CPointF>();
        /// <summary>
        /// All Positive-side paths, concatenated in build order. __negativePoints and
        /// __negativeRanges hold the Negative side in the same layout.
        /// </summary>
        static List<CPointF> __positivePoints = new List<CPointF>();
        /// <summary>
        /// One entry per path: path k occupies __positivePoints[StartIndex .. StartIndex + Count -
        /// 1]. Ranges start at 0 and are contiguous, so range order matches point order.
        /// </summary>
        static List<SegmentRange> __positiveRanges = new List<SegmentRange>();
        static List<CPointF> __negativePoints = new List<CPointF>();
        static List<SegmentRange> __negativeRanges = new List<SegmentRange>();
        /// <summary>
        /// Cubic segments of the last pattern given to SetPatternCurve, with the lead-in and
        /// lead-out lines included. It becomes null when that pattern had fewer than 3 points.
        /// </summary>
        static List<PilotHelper.CubicCoeficients> __patternCurveCubic = new List<PilotHelper.CubicCoeficients>();
        /// <summary>
        /// The job's folder, a separator and its name. The suffixes of the pass files are joined
        /// to it directly.
        /// </summary>
        static string __jobPathPrefix = string.Empty;

        /// <summary>
        /// Converts element by element with ToCPointF into a new array of the same length. An empty
        /// input gives an empty array.
        /// </summary>
        public static CPointF[] toCPointFarray(CPointD[] array)
        {
            CPointF[] outputArray = new CPointF[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                outputArray[i] = array[i].ToCPointF();
            }

            return outputArray;
        }

        /// <summary>
        /// Rebuilds every guidance path from the pattern in __patternPoints. Paths on the Positive side go
        /// into __positivePoints and are indexed by __positiveRanges. Paths on the Negative side go into __negativePoints and are
        /// indexed by __negativeRanges. Each side holds at most Setup.CountCurvesMax paths. A side stops at
        /// the first path that comes back null, which happens when the offset leaves too few
        /// points.
        /// </summary>
        static void CreateAllCurve()
        {
            // Both sides are rebuilt from scratch. Clearing first keeps paths of an older pattern
            // from mixing with the new ones and keeps the ranges starting at 0.
            __positivePoints.Clear();
            __positiveRanges.Clear();
            __negativePoints.Clear();
            __negativeRanges.Clear();
            // Running start index of the next Positive path in __positivePoints. It advances by
            // each path's length, so paths of 50 and 48 points get ranges (0, 50) and (50, 48).
            int indexPoint = 0;
            // i numbers the path, 1 being the one next to the pattern. It scales the offset
            // distance only when UsePrevAsPattern is false.
            for (int i = 1; i <= Setup.CountCurvesMax; i++)
            {

                CPointF[] cp1 = new CPointF[0];
                if (Setup.UsePrevAsPattern)
                {
                    if (i == 1)
                    {
                        // Path 1 is offset from the pattern itself by one AnchorWidth in both
                        // modes.
                        cp1 = CreateCurve1(__patternPoints.ToArray(), Setup.AnchorWidth * i, Direction.Positive);
                    }
                    else
                    {
                        //ultimo de los anteriormente calculados
                        List<CPointF> cc = new List<CPointF>();
                        List<SegmentRange> cci = new List<SegmentRange>();
                        // Returns references to the live __positivePoints and __positiveRanges lists, not copies. The
                        // last range therefore always points at the path added by the previous
                        // iteration.
                        CreateUpperCurve(ref cc, ref cci);
                        // GetRange builds a new list, so the path used as the base is not affected
                        // when __positivePoints grows further below.
                        var cpc = cc.GetRange(cci[cci.Count - 1].StartIndex, cci[cci.Count - 1].Count);
                        // Offset by a single AnchorWidth from the previous path. Each step
                        // therefore adds one width outward, and bends come from the previous path
                        // as CreateCurve1 left it.
                        cp1 = CreateCurve1(cpc.ToArray(), Setup.AnchorWidth, Direction.Positive);
                    }
                }
                else
                {
                    // Every path is offset straight from the pattern. With AnchorWidth 40, path 3
                    // is asked for at distance 120.
                    cp1 = CreateCurve1(__patternPoints.ToArray(), Setup.AnchorWidth * i, Direction.Positive);
                }
                // A null path ends this side. No range is added and later i values are not tried,
                // so a side can hold fewer than CountCurvesMax paths, or none.
                if (cp1 == null) break;
                SegmentRange sr = new SegmentRange(indexPoint, cp1.Length);
                __positiveRanges.Add(sr);
                indexPoint += cp1.Length;
                // The range is recorded before its points are appended. Range and points must stay
                // in step, both for the previous-path lookup on the next iteration and for
                // ToCacheAllPoints.
                for (int j = 0; j < cp1.Length; j++)
                {
                    __positivePoints.Add(cp1[j]);
                }
            }

            // Same role as indexPoint, for __negativePoints.
            int ikop = 0;
            // Negative side: the same steps as the Positive loop, with the offset mirrored to the
            // other side.
            for (int i = 1; i <= Setup.CountCurvesMax; i++)
            {

                CPointF[] cp1 = new CPointF[0];
                if (Setup.UsePrevAsPattern)
                {
                    if (i == 1)
                    {
                        cp1 = CreateCurve1(__patternPoints.ToArray(), Setup.AnchorWidth * i, Direction.Negative);
                    }
                    else
                    {
                        //ultimo de los anteriormente calculados
                        List<CPointF> cc = new List<CPointF>();
                        List<SegmentRange> cci = new List<SegmentRange>();
                        // getAllPointsOut returns the live Negative lists, so the last range is
                        // the path added by the previous iteration.
                        getAllPointsOut(ref cc, ref cci);
                        var cpc = cc.GetRange(cci[cci.Count - 1].StartIndex, cci[cci.Count - 1].Count);
                        cp1 = CreateCurve1(cpc.ToArray(), Setup.AnchorWidth, Direction.Negative);
                    }
                }
                else
                {
                    cp1 = CreateCurve1(__patternPoints.ToArray(), Setup.AnchorWidth * i, Direction.Negative);
                }
                // As on the Positive side, the first null path ends the Negative side.
                if (cp1 == null) break;
                SegmentRange sr = new SegmentRange(ikop, cp1.Length);
                __negativeRanges.Add(sr);
                ikop += cp1.Length;
                for (int j = 0; j < cp1.Length; j++)
                {
                    __negativePoints.Add(cp1[j]);
                }
            }

        }

        /// <summary>
        /// Offsets a polyline sideways by dist and returns one point per input point: the shifted
        /// first point, the meeting point of each pair of neighbouring shifted segments, and the
        /// shifted last point. A null input, or one with fewer than 2 points, gives null. A 2-point
        /// input gives only the shifted first point, because the end point is added only from the
        /// second segment on. t is only read.
        /// </summary>
        static CPointF[] CreateCurve(ref CPointF[] t, double dist, Direction direction)
        {
            // The sign flip combined with the -90° angle below makes Positive shift to the left of
            // travel, with angles measured counter-clockwise from +X. A segment heading along +X
            // with dist 40 moves by (0, 40) for Positive and by (0, -40) for Negative.
            dist = dist * -1;
            if (t == null || t.Length < 2)
                return null;

            // Output buffer that EnsureCapacity grows 100 entries at a time; it is cut to size at
            // the end.
            CPointF[] t1 = new CPointF[100];
            int j = 0;
            for (int i = 1; i < t.Length; i++)
            {
                float angleSegment = (float)Math.Atan2(t[i].Y - t[i - 1].Y, t[i].X - t[i - 1].X);
                float angleOffset = angleSegment - (float)(Math.PI / 2);
                float deltaX, deltaY;

                if (direction == Direction.Negative)
                {
                    deltaX = (float)(-dist * Math.Cos(angleOffset));
                    deltaY = (float)(-dist * Math.Sin(angleOffset));
                }
                else
                {
                    deltaX = (float)(dist * Math.Cos(angleOffset));
                    deltaY = (float)(dist * Math.Sin(angleOffset));
                }
                // The first segment only fixes the shifted start point, because a meeting point
                // needs the previous segment as well.
                if (i == 1)
                {
                    t1[0].X = t[0].X + deltaX;
                    t1[0].Y = t[0].Y + deltaY;
                }
                else
                {
                    // The previous segment's offset is recomputed here, so that pt1–pt2 is that
                    // segment shifted and pt3–pt4 is the current segment shifted.
                    float anglePrevSegment = (float)Math.Atan2(t[i - 1].Y - t[i - 2].Y, t[i - 1].X - t[i - 2].X);
                    float angleOffsetPrev = anglePrevSegment - (float)(Math.PI / 2);
                    float deltaXPrev, deltaYPrev;

                    if (direction == Direction.Negative)
                    {
                        deltaXPrev = (float)(-dist * Math.Cos(angleOffsetPrev));
                        deltaYPrev = (float)(-dist * Math.Sin(angleOffsetPrev));
                    }
                    else
                    {
                        deltaXPrev = (float)(dist * Math.Cos(angleOffsetPrev));
                        deltaYPrev = (float)(dist * Math.Sin(angleOffsetPrev));
                    }
                    CPointF pt1 = new CPointF(t[i - 2].X + deltaXPrev, t[i - 2].Y + deltaYPrev);
                    CPointF pt2 = new CPointF(t[i - 1].X + deltaXPrev, t[i - 1].Y + deltaYPrev);
                    CPointF pt3 = new CPointF(t[i - 1].X + deltaX, t[i - 1].Y + deltaY);
                    CPointF pt4 = new CPointF(t[i - 0].X + deltaX, t[i - 0].Y + deltaY);
                    CPointF pto;
                    // When two segments turn by more than 1°, their shifted lines meet at an
                    // intersection point that keeps both lines at distance dist. For nearly
                    // straight runs the lines are close to parallel, so the midpoint of the outer
                    // ends pt1 and pt4 is used instead. The angles come from Atan2 in (-π, π], and
                    // their difference is taken without wrapping.
                    if (Math.Abs(anglePrevSegment - angleSegment) > 1 * Math.PI / 180.0)
                    {
                        pto = _GeometryGuaja.GeometryGua.FindIntersection(pt1, pt2, pt3, pt4);
                    }
                    else
                    {
                        pto = _GeometryGuaja.GeometryGua.FindMidpoint(pt1, pt4);
                    }

                    j++;
                    EnsureCapacity(ref t1, j, 100);
                    t1[j] = pto;
                    // The last segment also adds its own shifted end point. For 3 or more input
                    // points, this gives the output as many points as the input.
                    if (i == t.Length - 1)
                    {
                        pto = pt4;
                        j++;
                        EnsureCapacity(ref t1, j, 100);
                        t1[j] = pto;

                    }
                }
            }
            // j is the last written index, so the array is cut to j + 1 entries.
            Array.Resize(ref t1, j + 1);
            return t1;
        }

        /// <summary>
        /// Direction from one point to another in radians, mapped from Atan2's (-π, π] to [0, 2π).
        /// A step straight down, from (0, 0) to (0, -1), gives 3π/2.
        /// </summary>
        static float GetAngle(CPointF from, CPointF to)
        {
            float angle = (float)Math.Atan2(to.Y - from.Y, to.X - from.X);
            if (angle < 0f)
                angle += TwoPi;
            return angle;
        }

        /// <summary>
        /// Prepares two [0, 2π) angles for a difference. When either is under 90°, both turn by 90°
        /// mod 2π, so a pair straddling 0 is compared across the wrap: 350° and 10° become 80° and
        /// 100°, a difference of 20° instead of 340°. Both arguments are changed in place.
        /// </summary>
        static void ShiftQuarterIfLow(ref float angle1, ref float angle2)
        {
            if (angle1 < HalfPi || angle2 < HalfPi)
            {
                angle1 = (angle1 + HalfPi) % TwoPi;
                angle2 = (angle2 + HalfPi) % TwoPi;
            }
        }

        /// <summary>
        /// Like ShiftQuarterIfLow, except that only baseAngle decides. When it is under 45° or over
        /// 180°, both angles turn by 90°; adding 2π before the modulo keeps the result in [0, 2π).
        /// Base 350° with other 10° becomes 80° and 100°.
        /// </summary>
        static void ShiftBaseAngles(ref float baseAngle, ref float otherAngle)
        {
            if (baseAngle < Math.PI / 4 || baseAngle > Math.PI)
            {
                baseAngle = (baseAngle + HalfPi + TwoPi) % TwoPi;
                otherAngle = (otherAngle + HalfPi + TwoPi) % TwoPi;
            }
        }

        /// <summary>
        /// Distance from a corner to where a fillet of the given radius touches each leg: r /
        /// tan((π − turn) / 2), with the turn taken as |angle1 − angle2|. A 90° turn with radius 20
        /// gives 20 / tan(45°) = 20, and a 10° turn gives about 1.75. A turn of 180° makes the
        /// tangent length infinite.
        /// </summary>
        static float GetTangentLength(float radius, float angle1, float angle2)
        {
            return (float)Math.Abs(radius / Math.Tan((Math.PI - Math.Abs(angle1 - angle2)) / 2d));
        }

        /// <summary>
        /// Trims an offset polyline (in_List1) against the base it was offset from (in_List2),
        /// cutting out the loops an offset forms at tight bends. Point k of in_List1 must come from
        /// vertex k of in_List2, as CreateCurve produces, because segments are paired by index and
        /// in_List2 must be at least as long. AnchoCS is the offset distance and scales every
        /// distance threshold. A null in_List1, or one with fewer than 2 points, gives null.
        /// </summary>
        static CPointF[] FindIntersection(ref CPointF[] in_List1, ref CPointF[] in_List2, float AnchoCS)
        {
            if (in_List1 == null || in_List1.Length < 2)
                return null;
            int keptCount;

            CPointF[] keptPoints;

            keptPoints = new CPointF[100];

            keptCount = 0;
            int lowerLimit = 0;
            // Walks the offset segments. A segment whose direction stays within 90° of its base
            // segment is kept as it is. A segment that turned around shows that the offset has
            // folded into a loop.
            for (int i2 = 1; i2 < in_List1.Length; i2 += 1)
            {
                float ang0 = GetAngle(in_List2[i2 - 1], in_List2[i2]);
                float ang1 = GetAngle(in_List1[i2 - 1], in_List1[i2]);
                ShiftBaseAngles(ref ang0, ref ang1);
                if (Math.Abs(ang0 - ang1) < Math.PI / 2)
                {
                    // The first kept segment also brings its start point.
                    if (i2 == 1)
                    {
                        keptPoints[keptCount].X = in_List1[0].X;
                        keptPoints[keptCount].Y = in_List1[0].Y;
                        keptCount++;
                    }
                    keptPoints[keptCount].X = in_List1[i2].X;
                    keptPoints[keptCount].Y = in_List1[i2].Y;
                    keptCount++;

                    // Only one write happens between checks, except for the first segment's two
                    // writes, which fit in the initial 100 entries.
                    EnsureCapacity(ref keptPoints, keptCount, 100);
                    continue;
                }

                // For a folded segment, the search pairs segment (startIndex2 - 1, startIndex2),
                // with startIndex2 walking back from i2 to lowerLimit + 1, against segment
                // (endIndex1 - 1, endIndex1), with endIndex1 running from i2 to the end, and looks
                // for two that cross.
                int startIndex2 = i2;
                int indexList1End = 0;
                int indexList2End = 0;
                bool needAdd = false;
                CPointF point1 = new CPointF(float.NaN, float.NaN);

                do
                {
                    int endIndex1 = i2;
                    do
                    {
                        CPointD lst1 = new CPointD(in_List1[startIndex2].X, in_List1[startIndex2].Y);
                        CPointD lst2 = new CPointD(in_List1[startIndex2 - 1].X, in_List1[startIndex2 - 1].Y);
                        CPointD ls1 = new CPointD(in_List1[endIndex1 - 1].X, in_List1[endIndex1 - 1].Y);
                        CPointD ls2 = new CPointD(in_List1[endIndex1].X, in_List1[endIndex1].Y);
                        if (_GeometryGuaja.GeometryGua.SegmentIntersection.doIntersect(lst1, lst2, ls1, ls2))
                        {
                            float angle1 = GetAngle(in_List2[startIndex2 - 1], in_List2[startIndex2]);
                            float angle2 = GetAngle(in_List1[startIndex2 - 1], in_List1[startIndex2]);
                            ShiftBaseAngles(ref angle1, ref angle2);

                            float angulo1dist = GetAngle(in_List2[endIndex1 - 1], in_List2[endIndex1]);
                            float angulo2dist = GetAngle(in_List1[endIndex1 - 1], in_List1[endIndex1]);
                            ShiftBaseAngles(ref angulo1dist, ref angulo2dist);

                            // A crossing counts only when both segments still run the same way as
                            // their base segments, so the splice joins two unfolded parts.
                            if (Math.Abs(angle1 - angle2) < Math.PI / 2
                                && Math.Abs(angulo1dist - angulo2dist) < Math.PI / 2)
                            {
                                point1 = _GeometryGuaja.GeometryGua.FindIntersection(in_List1[startIndex2], in_List1[startIndex2 - 1], in_List1[endIndex1 - 1], in_List1[endIndex1]);

                                // Nearest distance from the crossing to any base vertex.
                                float distr = float.MaxValue;
                                for (int imesage = 0; imesage < in_List2.Length; imesage++)
                                {
                                    float distance = (float)_GeometryGuaja.GeometryGua.DistanceTwoPointF(point1, in_List2[imesage]);
                                    if (distance < distr) distr = distance;
                                }
                                // A crossing that comes within 0.99·AnchoCS of a base vertex is
                                // skipped; with AnchoCS 40 it must stay at least 39.6 away. Each
                                // later qualifying pair overwrites the two indices, so the last
                                // pair found in search order is the one used.
                                if (distr > 0.99 * AnchoCS)
                                {
                                    needAdd = true;

                                    indexList1End = startIndex2;
                                    indexList2End = endIndex1;
                                }
                            }
                        }

                        endIndex1++;
                    }
                    while (endIndex1 < in_List1.Length);
                    startIndex2--;
                }
                while (startIndex2 > lowerLimit);

                // Splice: drop the kept points that came after indexList1End, append the crossing
                // point and in_List1[indexList2End], and resume the walk after indexList2End.
                // lowerLimit stops later searches from reaching back before this splice.
                if (needAdd)
                {
                    // Rolls keptCount back by i2 - indexList1End entries, clamped at 0. At i2 = 12
                    // with indexList1End = 9, the last three kept points go.
                    keptCount = keptCount - (i2 - indexList1End);
                    if (keptCount < 0) keptCount = 0;
                    // Resizes to exactly the two entries written next. EnsureCapacity afterwards
                    // makes room for the following writes.
                    Array.Resize(ref keptPoints, keptCount + 2);
                    keptPoints[keptCount] = point1;
                    keptCount++;
                    keptPoints[keptCount] = in_List1[indexList2End];
                    keptCount++;

                    EnsureCapacity(ref keptPoints, keptCount, 100);
                    // The for loop's i2 += 1 then continues with the segment after indexList2End.
                    i2 = indexList2End;
                    lowerLimit = indexList1End;
                }
            }

            Array.Resize(ref keptPoints, keptCount);

            CPointF[] previousPoints;
            previousPoints = keptPoints;
            // keptPoints starts as one default entry. When every point is dropped it stays that
            // way, and the single entry falls into the null branch below.
            keptPoints = new CPointF[1];
            int finalCount = 1;
            int indDel = 0;
            // Leading trim: indDel ends one past the last point lying within 0.98·AnchoCS of the
            // base start, and everything up to it is dropped. With AnchoCS 40 the limit is 39.2,
            // so if points 0 and 3 lie within it, points 0 to 3 go.
            for (int i = 0; i < previousPoints.Length; i++)
            {
                float distance = (float)_GeometryGuaja.GeometryGua.DistanceTwoPointF(in_List2[0], previousPoints[i]);

                if (distance < 0.98 * AnchoCS)
                {
                    indDel = i + 1;
                }
            }
            // Copies the surviving tail, growing the array by one entry per point.
            for (int i = indDel; i < previousPoints.Length; i++)
            {
                Array.Resize(ref keptPoints, i - indDel + 1);
                keptPoints[i - indDel] = previousPoints[i];
            }

            previousPoints = keptPoints;
            // Array.Resize copies previousPoints into the first entries, so index 0 is kept
            // without a distance check.
            Array.Resize(ref keptPoints, 100);
            // Trailing trim: from index 1 on, points are kept up to the first one that lies within
            // 0.98·AnchoCS of the base end. That point and all points after it are dropped.
            if (previousPoints.Length > 2)
            {
                finalCount = 1;
                do
                {
                    float distanceLast = (float)_GeometryGuaja.GeometryGua.DistanceTwoPointF(in_List2[in_List2.Length - 1], previousPoints[finalCount]);
                    if (!(distanceLast > 0.98 * AnchoCS))
                    {
                        break;
                    }
                    keptPoints[finalCount] = previousPoints[finalCount];
                    finalCount++;
                    EnsureCapacity(ref keptPoints, finalCount, 100);
                }
                while (finalCount < previousPoints.Length);
            }
            else
            {
                // With two or fewer survivors, the Array.Resize below turns this null into a new
                // one-element array holding a default point. RemoveSharpVertices in CreateCurve1
                // then maps that array to null.
                keptPoints = null;
            }

            Array.Resize(ref keptPoints, finalCount);
            return keptPoints;
        }

        /// <summary>
        /// Polyline length as the sum of GetDistanceTwoAbsPointF over consecutive points. Fewer
        /// than 2 points give 0.
        /// </summary>
        static float CalculateCurveLength(ref CPointF[] t)
        {
            float t1 = 0;
            for (int i = 1; i < t.Length; i++)
            {
                t1 += _GeometryGuaja.GeometryGua.GetDistanceTwoAbsPointF(t[i - 1], t[i]);
            }
            return t1;
        }

        /// <summary>
        /// Same sum for a list.
        /// </summary>
        static float CalculateCurveLength(ref List<CPointF> t)
        {
            float t1 = 0;
            for (int i = 1; i < t.Count; i++)
            {
                t1 += _GeometryGuaja.GeometryGua.GetDistanceTwoAbsPointF(t[i - 1], t[i]);
            }
            return t1;
        }

        /// <summary>
        /// Array form: null, or fewer than 2 points, gives null. The list overload overwrites the
        /// list it receives, so a copy is passed and the caller's array stays as it was.
        /// </summary>
        static CPointF[] RoundVertices(CPointF[] t, float maxAngle, float roundRadius)
        {
            if (t == null || t.Length < 2)
                return null;

            return RoundVertices(t.ToList<CPointF>(), maxAngle, roundRadius).ToArray();
        }

        /// <summary>
        /// Replaces sharp vertices with fillet arcs, one corner per pass. Each pass picks the
        /// vertex with the largest turn above maxAngle, moves the corner outward until a tangent of
        /// roundRadius fits on both legs, and splices in the points from
        /// CircleGeometry.FilletArcPoints. Passes repeat until no sharp turn is left or a pass
        /// cannot fillet, and t itself is overwritten with each pass's result.
        /// </summary>
        static List<CPointF> RoundVertices(List<CPointF> t, float maxAngle, float roundRadius)
        {
            if (t.Count < 2)
                return new List<CPointF>();

            List<CPointF> result = new List<CPointF>();
            // Counts sharp turns over all passes. Once the count exceeds twice the current point
            // count, the next sharp corner is left as it is and the passes end, which bounds their
            // number.
            int totalSharpCount = 0;
            bool hasSharp;
            do
            {
                float maxDifference = 0f;
                int sharpIndex = 0;
                hasSharp = false;
                result.Clear();
                // prevAngle holds the unshifted direction of segment i-2 → i-1, so each turn is
                // measured at vertex i-1.
                float prevAngle = GetAngle(t[0], t[1]);
                bool shifted = false;
                for (int i = 2; i < t.Count; i++)
                {
                    float angle = GetAngle(t[i - 1], t[i]);
                    // Quarter-turn shift, so directions on both sides of 0 are compared across the
                    // wrap.
                    if (angle < HalfPi || prevAngle < HalfPi)
                    {
                        angle = (angle + HalfPi) % TwoPi;
                        prevAngle = (prevAngle + HalfPi) % TwoPi;
                        shifted = true;
                    }
                    float difference = Math.Abs(angle - prevAngle);
                    if (difference > maxAngle)
                    {
                        hasSharp = true;
                        totalSharpCount++;
                        if (difference > maxDifference)
                        {
                            // sharpIndex names the end of the outgoing segment; the corner itself
                            // is t[sharpIndex - 1].
                            sharpIndex = i;
                            maxDifference = difference;
                        }
                    }
                    // Undoes the shift: adding 3π/2 is −π/2 mod 2π, so prevAngle for the next
                    // vertex is the plain angle again.
                    if (shifted)
                    {
                        angle = (angle + (float)(3 * Math.PI / 2)) % TwoPi;
                        shifted = false;
                    }
                    prevAngle = angle;
                }

                if (hasSharp)
                {
                    // Copies the points before the corner. The splice below trims this list back
                    // to arcStart.
                    for (int i = 0; i < sharpIndex - 1; i++)
                    {
                        result.Add(t[i]);
                    }
                    float angleIn = (float)Math.Atan2(t[sharpIndex - 1].Y - t[sharpIndex - 2].Y, t[sharpIndex - 1].X - t[sharpIndex - 2].X);
                    float angleOut = (float)Math.Atan2(t[sharpIndex].Y - t[sharpIndex - 1].Y, t[sharpIndex].X - t[sharpIndex - 1].X);
                    // Initial tangent length, from the raw Atan2 directions into and out of the
                    // corner.
                    float tangentLength = GetTangentLength(roundRadius, angleOut, angleIn);
                    CPointF corner = t[sharpIndex - 1];
                    int back = sharpIndex - 2;
                    // The fillet needs room behind the corner. back starts at the point before the
                    // corner and must be at least 2, so only corners at index 3 or later are
                    // filleted.
                    if (back >= 2 && back <= t.Count - 2 && totalSharpCount <= 2 * t.Count)
                    {
                        int arcStart = 0;
                        int forward = sharpIndex;
                        int arcEnd = 0;
                        bool backFound = false;
                        bool forwardFound = false;
                        // Grows outward from the corner. The nearer of t[back] and t[forward] is
                        // tested against the tangent length. If it is closer than that, the
                        // tangent point cannot sit on its segment, so the corner moves and the
                        // test repeats. If it is far enough, that side is accepted, and because
                        // the other point lies farther still, the next round accepts that side
                        // too.
                        do
                        {
                            float backDistance = GeometryGua.GetDistanceTwoAbsPointF(corner, t[back]);
                            float forwardDistance = GeometryGua.GetDistanceTwoAbsPointF(corner, t[forward]);
                            if (backDistance < forwardDistance)
                            {
                                if (backDistance < tangentLength)
                                {
                                    backFound = false;
                                    forwardFound = false;
                                    CPointF oldCorner = corner;
                                    // The new corner is where the line through t[back - 1],
                                    // t[back] meets the line from t[forward] through the old
                                    // corner, so the corner slides along the outgoing leg.
                                    corner = GeometryGua.FindIntersection(t[back - 1], t[back], t[forward], corner);
                                    forward--;
                                    float newAngle, oldAngle;
                                    do
                                    {
                                        // Skips outgoing points that now lie behind the new
                                        // corner, seen as a direction from the new corner that
                                        // differs by more than 90° from the direction from the old
                                        // corner.
                                        forward++;
                                        newAngle = GetAngle(corner, t[forward]);
                                        oldAngle = GetAngle(oldCorner, t[forward]);
                                        ShiftQuarterIfLow(ref oldAngle, ref newAngle);
                                    }
                                    while (forward < t.Count - 1 && Math.Abs(oldAngle - newAngle) > HalfPi);
                                    back--;
                                    // Tangent length recomputed for the new corner's two legs.
                                    tangentLength = GetTangentLength(roundRadius, GetAngle(corner, t[forward]), GetAngle(t[back], corner));
                                }
                                else if (backFound)
                                {
                                    forwardFound = true;
                                    arcEnd = forward;
                                }
                                else
                                {
                                    backFound = true;
                                    arcStart = back;
                                }
                            }
                            else if (forwardDistance < tangentLength)
                            {
                                backFound = false;
                                forwardFound = false;
                                CPointF oldCorner = corner;
                                // Mirror case: the corner slides along the incoming leg to meet
                                // the line through t[forward + 1], t[forward], and incoming points
                                // now behind it are skipped.
                                corner = GeometryGua.FindIntersection(t[forward + 1], t[forward], corner, t[back]);
                                back++;
                                float newAngle, oldAngle;
                                do
                                {
                                    back--;
                                    newAngle = GetAngle(corner, t[back]);
                                    oldAngle = GetAngle(oldCorner, t[back]);
                                    ShiftQuarterIfLow(ref oldAngle, ref newAngle);
                                }
                                while (back > 0 && Math.Abs(oldAngle - newAngle) > HalfPi);
                                forward++;
                                tangentLength = GetTangentLength(roundRadius, GetAngle(corner, t[forward]), GetAngle(t[back], corner));
                            }
                            else if (forwardFound)
                            {
                                backFound = true;
                                arcStart = back;
                            }
                            else
                            {
                                forwardFound = true;
                                arcEnd = forward;
                            }
                            if (backFound && forwardFound)
                            {
                                break;
                            }
                        }
                        while (back > 0 && forward < t.Count - 1);

                        // When no pair was accepted, no fillet is made; this pass and the whole
                        // method end with the points unchanged.
                        if (arcStart == 0 || arcEnd == 0)
                        {
                            result.Clear();
                            result.AddRange(t);
                            break;
                        }
                        // Arc points from t[arcStart] to t[arcEnd] around the moved corner, using
                        // roundRadius.
                        List<CPointF> arc = CircleGeometry.FilletArcPoints(t[arcStart], corner, t[arcEnd], roundRadius, 3).ToList();
                        // result still holds t[0 .. sharpIndex - 2], and arcStart is at most
                        // sharpIndex - 2. This keeps t[0 .. arcStart], and the arc goes right
                        // after it.
                        result.RemoveRange(arcStart + 1, result.Count - arcStart - 1);
                        for (int i = 0; i < arc.Count; i++)
                        {
                            result.Insert(arcStart + 1 + i, arc[i]);
                        }
                        // The points from arcEnd on follow unchanged, so the corner and t[arcStart
                        // + 1 .. arcEnd - 1] are replaced by the arc.
                        for (int i = arcEnd; i < t.Count; i++)
                        {
                            result.Add(t[i]);
                        }
                    }
                    else
                    {
                        // A corner at the second vertex, or past the cap, is left as it is, and
                        // the pass ends with the points unchanged.
                        result.Clear();
                        result.AddRange(t);
                        break;
                    }
                }
                else
                {
                    result.Clear();
                    result.AddRange(t);
                }
                // The next pass works on the filleted points.
                t.Clear();
                t.AddRange(result);
            }
            while (hasSharp && t.Count >= 2);

            // For 2 or more points, result and t hold the same points, so either could be
            // returned.
            if (t.Count < 2)
                return new List<CPointF>();
            return result;
        }

        /// <summary>
        /// Grows t by step entries when index is at or past its end: length 100 with index 100
        /// gives 200. It grows only once per call, so callers advance index by at most step between
        /// calls; the callers here advance it by one.
        /// </summary>
        static void EnsureCapacity(ref CPointF[] t, int index, int step)
        {
            if (index >= t.Length)
            {
                Array.Resize(ref t, t.Length + step);
            }
        }

        /// <summary>
        /// Thins a polyline. The first and last points always stay. An interior point is kept only
        /// when it strays more than maxLineDistance from the line through the last two kept points,
        /// or lies more than maxPointDistance from the last kept point. With the defaults, a
        /// straight run sampled every 2 units keeps every 8th point, the first one more than 15
        /// away. Null, or fewer than 2 points, gives null.
        /// </summary>
        static CPointF[] CleanUnnecessaryPoints(CPointF[] t, float maxLineDistance, float maxPointDistance)
        {
            if (t == null || t.Length < 2)
                return null;

            CPointF[] t1 = new CPointF[100];
            int j = 0;
            CPointF[] line = new CPointF[2];
            for (int i = 0; i < t.Length; i++)
            {
                if (i == 0)
                {
                    t1[0] = t[0];
                    // The first reference line runs from t[0] to t[1], even though t[1] is not
                    // kept yet.
                    line[0] = t[0];
                    line[1] = t[1];
                    j++;
                }
                else if (i == t.Length - 1)
                {
                    t1[j] = t[i];
                    j++;
                    EnsureCapacity(ref t1, j, 100);
                }
                else
                {
                    float lineDistance = GeometryGua.GetDistanceAbsToRect(t[i], line[0], line[1]);
                    float pointDistance = GeometryGua.GetDistanceTwoAbsPointF(t1[j - 1], t[i]);
                    // Keeping a point moves the reference line to the last two kept points, so
                    // drift is measured against the newest direction.
                    if (lineDistance > maxLineDistance || pointDistance > maxPointDistance)
                    {
                        t1[j] = t[i];
                        line[0] = t1[j - 1];
                        line[1] = t1[j];
                        j++;
                        EnsureCapacity(ref t1, j, 100);
                    }
                }
            }
            Array.Resize(ref t1, j);
            return t1;
        }

        /// <summary>
        /// Replaces the bent middle of a polyline with a parametric cubic fit and keeps its
        /// straight start and end. The bend runs from startIndex, the first vertex turning more
        /// than 1°, to endIndex, the last bent vertex that is followed by three straight turns (or
        /// the last point if none is). The straight ends are densified, three points from each join
        /// the bend's points as control points, and the fitted points are spliced between the
        /// original ends. Null, or fewer than 2 points, gives null.
        /// </summary>
        static CPointF[] InterpolateCurve(CPointF[] t)
        {
            if (t == null || t.Length < 2)
                return null;

            float prevAngle = GetAngle(t[0], t[1]);
            bool searchingStart = true;
            bool endFound = false;
            List<CPointF> controlPoints = new List<CPointF>();
            int startIndex = 0;
            int endIndex = t.Length - 1;
            int straightCount = 0;
            for (int i = 2; i < t.Length; i++)
            {
                float angle = GetAngle(t[i - 1], t[i]);
                float compared = angle;
                if (compared < Math.PI / 2 || prevAngle < Math.PI / 2)
                {
                    compared += HalfPi;
                    compared %= TwoPi;
                    prevAngle += HalfPi;
                    prevAngle %= TwoPi;
                }
                // 0.017453292 rad is 1°; smaller turns count as straight.
                if (Math.Abs(compared - prevAngle) > 0.017453292f)
                {
                    straightCount = 0;
                    endFound = false;
                    if (searchingStart)
                    {
                        searchingStart = false;
                        startIndex = i - 1;
                    }
                }
                else if (!searchingStart)
                {
                    straightCount++;
                    if (straightCount > 2 && !endFound)
                    {
                        endFound = true;
                        // Three straight turns after a bend mark its end. The bent vertex just
                        // before them lies four back from i.
                        endIndex = i - 4;
                        if (endIndex < startIndex)
                            endIndex = startIndex;
                    }
                }
                prevAngle = angle;
            }

            // head is the straight lead t[0 .. startIndex] and tail the straight end t[endIndex
            // ..]. Both are densified to gaps under TwoPointMaxDistance before control points are
            // taken from them.
            List<CPointF> head = new List<CPointF>();
            List<CPointF> tail = new List<CPointF>();
            for (int i = 0; i <= startIndex; i++)
            {
                head.Add(t[i]);
            }
            for (int i = endIndex; i < t.Length; i++)
            {
                tail.Add(t[i]);
            }
            head = InsertIntermediatePoints(head.ToArray(), Setup.TwoPointMaxDistance).ToList();
            tail = InsertIntermediatePoints(tail.ToArray(), Setup.TwoPointMaxDistance).ToList();
            // Takes head[Count - 4 .. Count - 2], the three points just before t[startIndex].
            if (head.Count > 3)
            {
                for (int k = 4; k > 1; k--)
                {
                    controlPoints.Add(head[head.Count - k]);
                }
            }
            else
            {
                // All but the last, t[startIndex], which the next loop adds.
                controlPoints.AddRange(head.GetRange(0, head.Count - 1));
            }
            // The bend's own points, from startIndex up to but not including endIndex. t[endIndex]
            // itself (tail[0]) is not added; tail[1 .. 3] follow, and only when the tail has more
            // than 3 points.
            for (int i = startIndex; i < endIndex; i++)
            {
                controlPoints.Add(t[i]);
            }
            if (tail.Count > 3)
            {
                for (int k = 0; k < 3; k++)
                {
                    controlPoints.Add(tail[k + 1]);
                }
            }

            float[] xs = new float[controlPoints.Count];
            float[] ys = new float[controlPoints.Count];
            for (int i = 0; i < controlPoints.Count; i++)
            {
                xs[i] = controlPoints[i].X;
                ys[i] = controlPoints[i].Y;
            }
            float[] fittedX, fittedY;
            // The fitted X and Y arrays replace the bend; the loops below splice them back between
            // the original ends.
            NewCubicInterpolation.FitParametric(xs, ys, controlPoints.Count * 4, out fittedX, out fittedY);

            List<CPointF> result = new List<CPointF>();
            int index = 0;
            CPointF fittedStart = new CPointF(fittedX[0], fittedY[0]);
            float fitAngle = GetAngle(fittedStart, new CPointF(fittedX[1], fittedY[1]));
            float pointAngle, referenceAngle;
            // Copies t[0], then each next point whose index is below startIndex and from which the
            // step to the fitted start runs within 90° of the fit's first direction. The copy
            // stops at the first point that lies beyond the fitted start.
            do
            {
                result.Add(t[index]);
                index++;
                pointAngle = GetAngle(t[index], fittedStart);
                referenceAngle = fitAngle;
                ShiftQuarterIfLow(ref pointAngle, ref referenceAngle);
            }
            while (index < startIndex && Math.Abs(pointAngle - referenceAngle) < Math.PI / 2);

            for (int i = 0; i < fittedX.Length; i++)
            {
                result.Add(new CPointF(fittedX[i], fittedY[i]));
            }

            CPointF fittedEnd = new CPointF(fittedX.Last(), fittedY.Last());
            fitAngle = GetAngle(new CPointF(fittedX[fittedX.Length - 2], fittedY[fittedY.Length - 2]), fittedEnd);
            // Skips points after endIndex that still lie behind the fitted end, meaning their
            // direction from the fitted end differs from the fit's last direction by more than
            // 90°. resumeIndex ends at the first point ahead, and the points after it are
            // appended; when no point is ahead, nothing is appended.
            index = endIndex + 1;
            int resumeIndex;
            do
            {
                resumeIndex = index;
                if (index >= t.Length)
                    break;
                pointAngle = GetAngle(fittedEnd, t[index]);
                referenceAngle = fitAngle;
                ShiftQuarterIfLow(ref pointAngle, ref referenceAngle);
                index++;
            }
            while (Math.Abs(pointAngle - referenceAngle) > Math.PI / 2);

            for (int i = resumeIndex + 1; i < t.Length; i++)
            {
                result.Add(t[i]);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Builds one path: offset the base by dist, trim the loops against the base, drop vertices
        /// where turns over 90° pile up, then apply Setup's three actions in order. Every step
        /// passes a null on as null, so a path that trims down to fewer than 2 points comes back
        /// null, and that ends its side in CreateAllCurve.
        /// </summary>
        static CPointF[] CreateCurve1(CPointF[] t, float dist, Direction direction)
        {
            // t is a parameter copy, so passing it by ref cannot change the caller's array.
            CPointF[] offset = CreateCurve(ref t, (double)dist, direction);
            // dist is also the AnchoCS that scales the trimming thresholds.
            CPointF[] result = FindIntersection(ref offset, ref t, dist);
            // HalfPi as maxAngle: turns over 90° count as sharp.
            result = RemoveSharpVertices(ref result, HalfPi);
            for (int step = 0; step < 3; step++)
            {
                Actions action = Actions.None;
                switch (step)
                {
                    case 0:
                        action = Setup.ActionFirst;
                        break;
                    case 1:
                        action = Setup.ActionSecond;
                        break;
                    case 2:
                        action = Setup.ActionThird;
                        break;
                }
                if (action == Actions.RoundVertex)
                {
                    result = RoundVertices(result, Setup.EdgeRoundingMinAngle, Setup.EdgeRoundingRadius);
                    // The fillet output passes through the same 90° filter before the next action.
                    result = RemoveSharpVertices(ref result, HalfPi);
                }
                else if (action == Actions.Interpolate)
                {
                    result = InterpolateCurve(result);
                }
                else if (action == Actions.CleanUnnecessaryPoints)
                {
                    result = CleanUnnecessaryPoints(result, Setup.LinePointMaxDistance, Setup.TwoPointMaxDistance);
                }
            }
            return result;
        }

        /// <summary>
        /// Drops vertices inside clusters of sharp turns. A running count rises by one for each
        /// turn over maxAngle and falls by one, never below 0, for each other turn; vertex i-1 is
        /// kept while the count is under 2. Turns ok, sharp, sharp, ok, ok on 7 points give counts
        /// 0, 1, 2, 1, 0 and keep every point except t[3]. The last point is added together with
        /// the one before it, but when the final count is 1 or more, both are left out. A 2-point
        /// input gives only t[0]; null or shorter input gives null.
        /// </summary>
        static CPointF[] RemoveSharpVertices(ref CPointF[] t, float maxAngle)
        {
            if (t == null || t.Length < 2)
                return null;

            int sharpCount = 0;
            float prevAngle = GetAngle(t[0], t[1]);
            List<CPointF> result = new List<CPointF>();
            result.Add(t[0]);
            for (int i = 2; i < t.Length; i++)
            {
                float angle = GetAngle(t[i - 1], t[i]);
                float compared = angle;
                // prevAngle may be shifted here; it is reset to the plain angle at the end of the
                // iteration.
                ShiftQuarterIfLow(ref compared, ref prevAngle);
                if (Math.Abs(compared - prevAngle) > maxAngle)
                {
                    sharpCount++;
                }
                else
                {
                    sharpCount--;
                    if (sharpCount < 0)
                        sharpCount = 0;
                }
                if (sharpCount < 2)
                {
                    if (i != t.Length - 1 || sharpCount != 1)
                    {
                        result.Add(t[i - 1]);
                        if (i == t.Length - 1)
                        {
                            result.Add(t[i]);
                        }
                    }
                }
                prevAngle = angle;
            }
            return result.ToArray();
        }

        /// <summary>
        /// Densifies a polyline so that no gap reaches maxDistance. A segment of length L ≥
        /// maxDistance gets floor(L / maxDistance) evenly spaced points: with maxDistance 15, a
        /// 40-long segment gets 2 points about 13.3 apart, and a segment exactly 15 long gets its
        /// midpoint. All original points stay, and t needs at least one point.
        /// </summary>
        static CPointF[] InsertIntermediatePoints(CPointF[] t, float maxDistance)
        {
            CPointF[] t1 = new CPointF[1];
            int j = 1;
            t1[0] = t[0];
            for (int i = 1; i < t.Length; i++)
            {
                float distance = GeometryGua.GetDistanceTwoAbsPointF(t[i - 1], t[i]);
                if (distance >= maxDistance)
                {
                    int count = (int)Math.Abs(distance / maxDistance);
                    CPointF[] inserted = SplitSegment(t[i - 1], t[i], count);
                    // Grows the array to hold the inserted points plus the segment's end point.
                    Array.Resize(ref t1, j + 1 + count);
                    for (int k = 0; k < count; k++)
                    {
                        t1[j] = inserted[k];
                        j++;
                    }
                }
                Array.Resize(ref t1, j + 1);
                t1[j] = t[i];
                j++;
            }
            return t1;
        }

        /// <summary>
        /// Returns count points strictly between start and end, spaced length / (count + 1) apart
        /// along the start-to-end direction; the two ends are not included.
        /// </summary>
        static CPointF[] SplitSegment(CPointF start, CPointF end, int count)
        {
            float step = GeometryGua.GetDistanceTwoAbsPointF(start, end) / (count + 1);
            float angle = (float)Math.Atan2(end.Y - start.Y, end.X - start.X);
            float deltaX = step * (float)Math.Cos(angle);
            float deltaY = step * (float)Math.Sin(angle);
            CPointF[] points = new CPointF[count];
            for (int i = 0; i < count; i++)
            {
                points[i].X = start.X + (i + 1) * deltaX;
                points[i].Y = start.Y + (i + 1) * deltaY;
            }
            return points;
        }

        /// <summary>
        /// Hands out references to the live Negative lists, not copies, so changes made through
        /// them change the stored paths.
        /// </summary>
        static void getAllPointsOut(ref List<CPointF> pt, ref List<SegmentRange> sr)
        {
            pt = __negativePoints;
            sr = __negativeRanges;
        }

        /// <summary>
        /// Same for the live Positive lists.
        /// </summary>
        static void CreateUpperCurve(ref List<CPointF> pt, ref List<SegmentRange> sr)
        {
            pt = __positivePoints;
            sr = __positiveRanges;
        }

        /// <summary>
        /// Writes the five pass files CurvesMat loads (ProccessFile.LoadListsFromFileParalell),
        /// named by the prefix plus a suffix. _Patten holds the pattern points, _Right the
        /// Negative-side path points, _Left the Positive-side path points, _IndeRight the
        /// Negative-side ranges and _IndeLeft the Positive-side ranges. Each point is written as X
        /// then Y. Each range is written as StartIndex then Count. Existing files are overwritten.
        /// </summary>
        static void ToCacheAllPoints()
        {
            // Raw little-endian 4-byte floats, X then Y, with no header or count. A reader gets
            // the point count from the file length divided by 8.
            string filename = __jobPathPrefix + "_Patten.pnt";
            using (BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write)))
            {
                for (int i = 0; i < __patternPoints.Count; i++)
                {
                    bw.Write(__patternPoints[i].X);
                    bw.Write(__patternPoints[i].Y);
                }
            }
            // Points are written range by range. Because the ranges start at 0 and are contiguous,
            // this equals the flat list order, and the matching index file is needed to split the
            // points into paths.
            filename = __jobPathPrefix + "_Right.pnt";
            using (BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write)))
            {
                for (int j = 0; j < __negativeRanges.Count; j++)
                {
                    for (int i = 0; i < __negativeRanges[j].Count; i++)
                    {
                        bw.Write(__negativePoints[__negativeRanges[j].StartIndex + i].X);
                        bw.Write(__negativePoints[__negativeRanges[j].StartIndex + i].Y);
                    }
                }
            }
            filename = __jobPathPrefix + "_Left.pnt";
            using (BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write)))
            {
                for (int j = 0; j < __positiveRanges.Count; j++)
                {
                    for (int i = 0; i < __positiveRanges[j].Count; i++)
                    {
                        bw.Write(__positivePoints[__positiveRanges[j].StartIndex + i].X);
                        bw.Write(__positivePoints[__positiveRanges[j].StartIndex + i].Y);
                    }
                }
            }
            // Two 4-byte integers per range.
            filename = __jobPathPrefix + "_IndeRight.pnt";
            using (BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write)))
            {
                for (int i = 0; i < __negativeRanges.Count; i++)
                {
                    bw.Write(__negativeRanges[i].StartIndex);
                    bw.Write(__negativeRanges[i].Count);
                }
            }
            filename = __jobPathPrefix + "_IndeLeft.pnt";
            using (BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write)))
            {
                for (int i = 0; i < __positiveRanges.Count; i++)
                {
                    bw.Write(__positiveRanges[i].StartIndex);
                    bw.Write(__positiveRanges[i].Count);
                }
            }
        }

        /// <summary>
        /// Sets the job prefix first, so that this run's files are named after it, then rebuilds
        /// and writes. A pattern rejected for having fewer than 3 points still leads to a write,
        /// and the files then hold the previous pattern and paths.
        /// </summary>
        static public void SetPatternCurve(CPointF[] Curve, string fileNameFull)
        {
            __jobPathPrefix = fileNameFull;
            SetPatternCurve(Curve);
            ToCacheAllPoints();
        }

        /// <summary>
        /// Replaces the pattern and rebuilds all paths. The pattern is fitted with cubic segments,
        /// each segment is sampled at 20 points, the result is thinned, and then every path is
        /// offset from it. A pattern with fewer than 3 points is rejected, and __patternPoints and the stored
        /// paths are then left unchanged.
        /// </summary>
        static public void SetPatternCurve(CPointF[] Curve)
        {

            // The fit is stored before the null check, so a rejected pattern leaves
            // __patternCurveCubic null while the points stay as they were.
            __patternCurveCubic = ToCubicCoeficients(Curve.ToList<CPointF>());
            if (__patternCurveCubic == null) return;
            List<CPointF> cub = new List<CPointF>();
            for (int i = 0; i < __patternCurveCubic.Count; i++)
            {
                PilotHelper.CubicCoeficients cubData = __patternCurveCubic[i];
                bool FirstPortion = false;
                if (i == 0)
                    FirstPortion = true;
                // 20 samples per segment. Segments after the first drop their t = 0 sample, which
                // repeats the previous segment's end. The first segment is the 10000-long lead-in
                // line, so its samples are about 526 apart, and the pattern runs about 10000 units
                // past each end of the given points.
                cub.AddRange(GetPointsFromDataSegment(cubData, 20, FirstPortion));
            }
            // Thinned with the same limits that the CleanUnnecessaryPoints action applies to the
            // paths.
            Curve = CleanUnnecessaryPoints(cub.ToArray(), Setup.LinePointMaxDistance, Setup.TwoPointMaxDistance);
            __patternPoints = Curve.ToList();

            // The paths depend on __patternPoints, so they are rebuilt only after it has been
            // replaced.
            CreateAllCurve();
        }

        /// <summary>
        /// Returns the stored list itself, not a copy. It is null after a rejected pattern.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> GetPatterCurveCubic()
        {
            return __patternCurveCubic;
        }

        /// <summary>
        /// Array form: null, or fewer than 2 points, gives null.
        /// </summary>
        static public CPointF[] ExtendSegments(CPointF[] Curve, float Length, int points)
        {
            if (Curve == null || Curve.Length < 2)
                return null;

            return ExtendSegments(Curve.ToList<CPointF>(), Length, points).ToArray();
        }

        /// <summary>
        /// Extends a polyline by d at each end, along its end segments, with `points` evenly spaced
        /// points at each end. With d 10, points 5 and a first segment along +X from (0, 0), the
        /// points (-10, 0), (-8, 0), (-6, 0), (-4, 0) and (-2, 0) come first; at the end, five
        /// points follow at 2, 4, 6, 8 and 10 past the last point. With points 0, only the far
        /// start point is added and nothing is added at the end.
        /// </summary>
        static List<CPointF> ExtendSegments(List<CPointF> t, float d, int points)
        {


            if (t.Count < 2)
                return new List<CPointF>();

            List<CPointF> tr = new List<CPointF>();
            float angulo = (float)Math.Atan2(t[1].Y - t[0].Y, t[1].X - t[0].X);
            float deltaX = d * (float)Math.Cos(angulo), deltaY = d * (float)Math.Sin(angulo);
            tr.Add(new CPointF(t[0].X - deltaX, t[0].Y - deltaY));
            for (int i = 1; i < points; i++)
            {
                tr.Add(new CPointF(tr[0].X + deltaX / points * i, tr[0].Y + deltaY / points * i));
            }
            tr.AddRange(t);
            angulo = (float)Math.Atan2(t[t.Count - 1].Y - t[t.Count - 2].Y, t[t.Count - 1].X - t[t.Count - 2].X);
            deltaX = d * (float)Math.Cos(angulo); deltaY = d * (float)Math.Sin(angulo);
            for (int i = 1; i <= points; i++)
            {
                tr.Add(new CPointF(t[t.Count - 1].X + deltaX / points * i, t[t.Count - 1].Y + deltaY / points * i));
            }

            return tr;
        }

        /// <summary>
        /// Mean gap between consecutive points. With fewer than 2 points the list stays empty, and
        /// Average then throws InvalidOperationException.
        /// </summary>
        static double GetAverageDistanceBetweenPoints(List<CPointD> t)
        {
            List<double> Points = new List<double>();
            for (int i = 0; i < t.Count - 1; i++)
            {
                double flen = GeometryGua.GetDistanceTwoAbsPointF(t[i].ToCPointF(), t[i + 1].ToCPointF());
                Points.Add(flen);
            }
            return Points.Average();
        }

        /// <summary>
        /// Centered moving average. Each output point averages the inputs from i - windowSize/2 to
        /// i + windowSize/2 that exist, so windowSize 4 averages up to 5 points and fewer near the
        /// ends. The output has as many points as the input; X values 0, 1, 2, 10 with window 4
        /// start with (0 + 1 + 2) / 3 = 1.
        /// </summary>
        static public List<CPointD> Smooth(List<CPointD> points, int windowSize)
        {
            List<CPointD> smoothedPoints = new List<CPointD>();
            for (int i = 0; i < points.Count; i++)
            {
                double sumX = 0, sumY = 0;
                int count = 0;
                for (int j = i - windowSize / 2; j <= i + windowSize / 2; j++)
                {
                    if (j >= 0 && j < points.Count)
                    {
                        sumX += points[j].X;
                        sumY += points[j].Y;
                        count++;
                    }
                }
                double averageX = sumX / count;
                double averageY = sumY / count;
                smoothedPoints.Add(new CPointD(averageX, averageY));
            }
            return smoothedPoints;
        }

        /// <summary>
        /// Float version of the same average.
        /// </summary>
        static public List<CPointF> Smooth(List<CPointF> points, int windowSize)
        {
            List<CPointF> smoothedPoints = new List<CPointF>();
            for (int i = 0; i < points.Count; i++)
            {
                float sumX = 0, sumY = 0;
                int count = 0;
                for (int j = i - windowSize / 2; j <= i + windowSize / 2; j++)
                {
                    if (j >= 0 && j < points.Count)
                    {
                        sumX += points[j].X;
                        sumY += points[j].Y;
                        count++;
                    }
                }
                float averageX = sumX / count;
                float averageY = sumY / count;
                smoothedPoints.Add(new CPointF(averageX, averageY));
            }
            return smoothedPoints;
        }

        /// <summary>
        /// Float version: mean gap, with the same exception when there are fewer than 2 points.
        /// </summary>
        static float GetAverageDistanceBetweenPoints(List<CPointF> t)
        {
            List<float> Points = new List<float>();
            for (int i = 0; i < t.Count - 1; i++)
            {
                float flen = GeometryGua.GetDistanceTwoAbsPointF(t[i], t[i + 1]);
                Points.Add(flen);
            }
            return Points.Average();
        }

        /// <summary>
        /// Path length from index start to index end along consecutive points. start equal to end
        /// gives 0; a start or end past the last index, or a start after end, gives NaN.
        /// </summary>
        static double CalculateSegmentLength(List<CPointD> t, int start, int end)
        {
            if (start > t.Count - 1 || end > t.Count - 1 || start > end)
                return double.NaN;

            double length = 0;
            for (int i = start; i < end; i++)
            {
                length += GeometryGua.GetDistanceTwoAbsPointF(t[i].ToCPointF(), t[i + 1].ToCPointF());
            }
            return length;
        }

        /// <summary>
        /// Float version of the same length.
        /// </summary>
        static float CalculateSegmentLength(List<CPointF> t, int start, int end)
        {
            if (start > t.Count - 1 || end > t.Count - 1 || start > end)
                return float.NaN;

            float length = 0;
            for (int i = start; i < end; i++)
            {
                length += GeometryGua.GetDistanceTwoAbsPointF(t[i], t[i + 1]);
            }
            return length;
        }

        /// <summary>
        /// Moves distance along a line of the given slope. The X step is distance / √(1 + slope²),
        /// so the move is exactly distance long. For a positive distance, Positive heads toward +X
        /// and Negative is the mirror; a negative distance goes backwards. Slope 0.75 with distance
        /// 10 moves by (8, 6).
        /// </summary>
        static CPointD CalculatePointOnSlope(CPointD p, double slope, Direction direction, double distance)
        {
            double dx = distance / Math.Sqrt(1d + slope * slope);
            double dy = slope * dx;
            if (direction == Direction.Negative)
            {
                dx = -dx;
                dy = -dy;
            }
            return new CPointD(p.X + dx, p.Y + dy);
        }

        /// <summary>
        /// Float version, which also handles a vertical slope.
        /// </summary>
        static CPointF CalculatePointOnSlope(CPointF p, float slope, Direction direction, float distance)
        {
            float dx = distance / (float)Math.Sqrt(1f + slope * slope);
            // A vertical tangent (slope ±∞, as GetSlope gives for a north or south step) runs
            // along Y only.
            float dy = float.IsInfinity(slope) ? Math.Sign(slope) * distance : slope * dx;
            if (direction == Direction.Negative)
            {
                dx = -dx;
                dy = -dy;
            }
            return new CPointF(p.X + dx, p.Y + dy);
        }

        /// <summary>
        /// Array form of the list overload.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficientsWithoutSmooth(CPointF[] points)
        {
            return ToCubicCoeficientsWithoutSmooth(points.ToList<CPointF>());
        }

        /// <summary>
        /// Fit with a curvature tolerance of 0.01 and no smoothing. ToCubicCoeficients, and through
        /// it SetPatternCurve, use this fit.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficientsWithoutSmooth(List<CPointF> points)
        {
            return BuildCubicCoeficients(points, 0.01f, false);
        }

        /// <summary>
        /// Converts CPointD to CPointF first, so the fit runs in float.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficients(CPointD[] points)
        {
            return ToCubicCoeficients(toCPointFarray(points).ToList<CPointF>());
        }

        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficients(CPointF[] points)
        {
            return ToCubicCoeficients(points.ToList<CPointF>());
        }

        /// <summary>
        /// Same fit as ToCubicCoeficientsWithoutSmooth.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficients(List<CPointF> points)
        {
            return ToCubicCoeficientsWithoutSmooth(points);
        }

        /// <summary>
        /// Variant with a 1e-6 curvature tolerance and a moving average of window 4 before
        /// splitting.
        /// </summary>
        public static List<PilotHelper.CubicCoeficients> ToCubicCoeficientsOLD(List<CPointF> points)
        {
            return BuildCubicCoeficients(points, 1e-06f, true);
        }

        /// <summary>
        /// Fits a chain of cubic segments, each with parameter t from 0 to 1, plus a straight
        /// lead-in line and lead-out line. Returns null for fewer than 3 points.
        /// </summary>
        static List<PilotHelper.CubicCoeficients> BuildCubicCoeficients(List<CPointF> points, float curvatureTolerance, bool smooth)
        {
            if (points.Count < 3)
                return null;

            // Gaps over 50 at either end are left out of the fit and only set the end tangent.
            float farDistance = 50f;
            int firstIndex = 0;
            int lastIndex = points.Count - 1;
            bool startIsFar = false;
            bool endIsFar = false;
            float startSlope = 0f;
            float endSlope = 0f;
            // Skips the leading run of gaps over 50. Points (0, 0), (100, 0), (101, 0)… give
            // firstIndex 1, and the start tangent becomes the slope from (0, 0) to (100, 0), which
            // is 0.
            for (int i = 0; i < points.Count - 1; i++)
            {
                if (!(GeometryGua.GetDistanceTwoAbsPointF(points[i], points[i + 1]) > farDistance))
                    break;
                firstIndex = i + 1;
                startIsFar = true;
            }
            // Same from the end; lastIndex is the last point kept.
            for (int i = points.Count - 1; i > 0; i--)
            {
                if (!(GeometryGua.GetDistanceTwoAbsPointF(points[i], points[i - 1]) > farDistance))
                    break;
                lastIndex = i - 1;
                endIsFar = true;
            }
            if (startIsFar)
                startSlope = GetSlope(points[0], points[firstIndex]);
            if (endIsFar)
                endSlope = GetSlope(points[lastIndex], points.Last());

            List<CPointF> t = new List<CPointF>();
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                t.Add(points[i]);
            }
            // Average gap of the kept points, used as the tangent length at a far end.
            float averageDistance = GetAverageDistanceBetweenPoints(t);
            if (smooth)
                t = Smooth(t, 4);

            // split the curve where the sign of the curvature changes
            List<int> inflections = new List<int>();
            inflections.Add(0);
            float previousCurvature = 0f;
            // Curvature at each interior point from finite differences: first differences dx, dy
            // and second differences ddx, ddy. Values under curvatureTolerance, or NaN from a zero
            // step, count as 0.
            for (int i = 2; i < t.Count - 2; i++)
            {
                float dx = t[i].X - t[i - 1].X;
                float dy = t[i].Y - t[i - 1].Y;
                float ddx = ((t[i + 1].X - t[i].X) / 2f - dx) / 2f;
                float ddy = ((t[i + 1].Y - t[i].Y) / 2f - dy) / 2f;
                float curvature = (dx * ddy - dy * ddx) / (float)Math.Pow(dx * dx + dy * dy, 1.5);
                if (i == 2)
                    previousCurvature = curvature;
                if (Math.Abs(curvature) < curvatureTolerance)
                    curvature = 0f;
                if (float.IsNaN(curvature))
                    curvature = 0f;
                // A split falls at i - 1 when the curvature changes sign or crosses the tolerance,
                // but only when i is more than 2 past the last split.
                if (float.IsNaN(previousCurvature) || Math.Sign(previousCurvature) != Math.Sign(curvature)
                    || (Math.Abs(previousCurvature) < curvatureTolerance && Math.Abs(curvature) > curvatureTolerance
                    || Math.Abs(previousCurvature) > curvatureTolerance && Math.Abs(curvature) < curvatureTolerance))
                {
                    if (i - inflections.Last() > 2)
                        inflections.Add(i - 1);
                }
                previousCurvature = curvature;
            }
            inflections.Add(t.Count - 1);

            // Knots refine each span between splits. A span longer than 3 indices gets extra knots
            // about every 50 units of path, or only its midpoint when it is shorter than 50. A
            // span 130 long gets knotStep 130 / ceil(2.6) ≈ 43.3, and a knot wherever the distance
            // since the last knot reaches that step.
            List<int> knots = new List<int>();
            for (int k = 0; k < inflections.Count - 1; k++)
            {
                knots.Add(inflections[k]);
                if (inflections[k + 1] - inflections[k] > 3)
                {
                    float segmentLength = CalculateSegmentLength(t, inflections[k], inflections[k + 1]);
                    float maxKnotDistance = 50f;
                    if (segmentLength > maxKnotDistance)
                    {
                        float knotStep = segmentLength / (float)Math.Ceiling(segmentLength / maxKnotDistance);
                        float accumulated = 0f;
                        for (int i = inflections[k] + 1; i < inflections[k + 1]; i++)
                        {
                            accumulated += GeometryGua.GetDistanceTwoAbsPointF(t[i - 1], t[i]);
                            // A knot directly after the previous knot is skipped.
                            if (accumulated >= knotStep && knots.Last() != i - 1)
                            {
                                knots.Add(i);
                                accumulated = 0f;
                            }
                        }
                    }
                    else
                    {
                        knots.Add((inflections[k] + inflections[k + 1]) / 2);
                    }
                }
            }
            knots.Add(inflections.Last());

            float startTangentSlope = 0f;
            float endTangentSlope = 0f;
            Direction startDirection = Direction.Positive;
            Direction endDirection = Direction.Negative;
            List<PilotHelper.CubicCoeficients> result = new List<PilotHelper.CubicCoeficients>();
            for (int k = 0; k < knots.Count - 1; k++)
            {
                int start = knots[k];
                int end = knots[k + 1];
                // Each segment maps its knot span to t in 0..1, so one index step equals step in
                // t, and dividing a per-index difference by step gives the derivative in t. Over a
                // 5-index span moving 2 units per index, startDx = 2 / 0.2 = 10, the segment's
                // full X travel.
                float step = 1f / (knots[k + 1] - knots[k]);
                float startDx, startDy, endDx, endDy;
                if (k == 0)
                {
                    // A far start uses startSlope with a length of averageDistance per index,
                    // signed by the X direction from points[0] to points[1]. startDirection
                    // records that sign for the lead-in.
                    if (startIsFar)
                    {
                        float dxs = averageDistance / (float)Math.Sqrt(1d + Math.Pow(startSlope, 2d));
                        if (points[1].X - points[0].X < 0f)
                        {
                            dxs = -dxs;
                            startDirection = Direction.Negative;
                        }
                        else
                        {
                            startDirection = Direction.Positive;
                        }
                        float dys = startSlope * dxs;
                        startDx = dxs / step;
                        startDy = dys / step;
                        startTangentSlope = startSlope;
                    }
                    else
                    {
                        startDx = (t[1].X - t[0].X) / step;
                        startDy = (t[1].Y - t[0].Y) / step;
                        startTangentSlope = startDy / startDx;
                        if (t[1].X - t[0].X < 0f)
                            startDirection = Direction.Negative;
                        else
                            startDirection = Direction.Positive;
                    }
                }
                else
                {
                    // Interior knots average the backward and forward differences, each scaled by
                    // its own span, so neighbouring segments share the tangent at their common
                    // knot.
                    float prevStep = 1f / (knots[k] - knots[k - 1]);
                    startDx = ((t[start].X - t[start - 1].X) / prevStep + (t[start + 1].X - t[start].X) / step) / 2f;
                    startDy = ((t[start].Y - t[start - 1].Y) / prevStep + (t[start + 1].Y - t[start].Y) / step) / 2f;
                }

                // The last segment mirrors the first: a far end uses endSlope, otherwise the final
                // difference.
                if (k == knots.Count - 2)
                {
                    if (endIsFar)
                    {
                        float dxe = averageDistance / (float)Math.Sqrt(1d + Math.Pow(endSlope, 2d));
                        if (points[points.Count - 1].X - points[points.Count - 2].X < 0f)
                        {
                            dxe = -dxe;
                            endDirection = Direction.Negative;
                        }
                        else
                        {
                            endDirection = Direction.Positive;
                        }
                        float dye = endSlope * dxe;
                        endDx = dxe / step;
                        endDy = dye / step;
                        endTangentSlope = endSlope;
                    }
                    else
                    {
                        endDx = (t[end].X - t[end - 1].X) / step;
                        endDy = (t[end].Y - t[end - 1].Y) / step;
                        endTangentSlope = endDy / endDx;
                        if (t[end].X - t[end - 1].X < 0f)
                            endDirection = Direction.Negative;
                        else
                            endDirection = Direction.Positive;
                    }
                }
                else
                {
                    float nextStep = 1f / (knots[k + 2] - knots[k + 1]);
                    endDx = ((t[end].X - t[end - 1].X) / step + (t[end + 1].X - t[end].X) / nextStep) / 2f;
                    endDy = ((t[end].Y - t[end - 1].Y) / step + (t[end + 1].Y - t[end].Y) / nextStep) / 2f;
                }

                PilotHelper.CubicCoeficients segment = default(PilotHelper.CubicCoeficients);
                float x0 = t[start].X;
                float y0 = t[start].Y;
                float x1 = t[end].X;
                float y1 = t[end].Y;
                // Cubic Hermite coefficients: x(t) = Ae·t³ + Be·t² + Ce·t + De meets x0 at t = 0
                // and x1 at t = 1, with slopes startDx and endDx. The N fields do the same for Y.
                segment.De = x0;
                segment.Ce = startDx;
                segment.Be = 3f * x1 - 3f * x0 - 2f * startDx - endDx;
                segment.Ae = 2f * x0 - 2f * x1 + endDx + startDx;
                segment.Dn = y0;
                segment.Cn = startDy;
                segment.Bn = 3f * y1 - 3f * y0 - 2f * startDy - endDy;
                segment.An = 2f * y0 - 2f * y1 + endDy + startDy;
                result.Add(segment);
            }

            // straight lead-in and lead-out lines
            float extensionLength = 10000f;
            // A point 10000 units back along the start tangent; startDirection keeps it behind the
            // first point. The result becomes lead-in line, cubic segments, lead-out line.
            CPointF leadIn = CalculatePointOnSlope(t.First(), startTangentSlope, startDirection, -extensionLength);
            // A and B at zero make the segment linear: x(t) = De + Ce·t runs from leadIn at t = 0
            // to the first point at t = 1.
            PilotHelper.CubicCoeficients line = default(PilotHelper.CubicCoeficients);
            line.Ae = 0d;
            line.Be = 0d;
            line.An = 0d;
            line.Bn = 0d;
            line.De = leadIn.X;
            line.Ce = t.First().X - line.De;
            line.Dn = leadIn.Y;
            line.Cn = t.First().Y - line.Dn;
            result.Insert(0, line);
            CPointF leadOut = CalculatePointOnSlope(t.Last(), endTangentSlope, endDirection, extensionLength);
            // The same line value is reused for the lead-out. Only C and D change, and A and B
            // stay 0.
            line.De = t.Last().X;
            line.Ce = leadOut.X - line.De;
            line.Dn = t.Last().Y;
            line.Cn = leadOut.Y - line.Dn;
            result.Add(line);
            return result;
        }

        /// <summary>
        /// dy/dx = k;
        /// </summary>
        static double GetSlope(CPointD pt1, CPointD pt2)
        {
            double dx = pt2.X - pt1.X;
            double dy = pt2.Y - pt1.Y;
            // A zero dx returns an infinity instead of dividing.
            if (Math.Abs(dx) < double.Epsilon)
            {
                if (dx < 0) return double.NegativeInfinity;
                return double.PositiveInfinity;
            }
            double k = dy / dx;
            return k;
        }

        /// <summary>
        /// Float version: dy/dx, with an infinity for a zero dx.
        /// </summary>
        static float GetSlope(CPointF pt1, CPointF pt2)
        {
            float dx = pt2.X - pt1.X;
            float dy = pt2.Y - pt1.Y;
            if (Math.Abs(dx) < float.Epsilon)
            {
                if (dx < 0) return float.NegativeInfinity;
                return float.PositiveInfinity;
            }
            float k = dy / dx;
            return k;

        }

        /// <summary>
        /// True when every segment's slope is within 0.001 of the first segment's slope. Slopes 2,
        /// 2.0005 and 1.9998 pass; 2 and 2.01 do not. Needs at least 2 points.
        /// </summary>
        static bool SlopeTest(CPointF[] curvePoints)
        {
            float tolerance = 0.001f;

            float initialSlope = GetSlope(curvePoints[0], curvePoints[1]);
            for (int i = 1; i < curvePoints.Length - 1; i++)
            {
                float slope = GetSlope(curvePoints[i], curvePoints[i + 1]);
                if (Math.Abs(slope - initialSlope) > tolerance)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Least-squares cubic y = a·x³ + b·x² + c·x + d through the sample pairs, solved with the
        /// normal equations (AᵀA)⁻¹·Aᵀ·y, returning {a, b, c, d}. xa and yo need the same length,
        /// and AᵀA is invertible only with at least 4 distinct x values.
        /// </summary>
        static double[] PolynomialRegression(double[] xa, double[] yo)
        {
            int iCount = xa.Length;

            // Construir la matriz A
            double[,] A = new double[iCount, 4];
            for (int i = 0; i < iCount; i++)
            {
                A[i, 0] = xa[i] * xa[i] * xa[i]; // x^3
                A[i, 1] = xa[i] * xa[i]; // x^2
                A[i, 2] = xa[i]; // x
                A[i, 3] = 1;
            }

            // Calcular la transpuesta de la matriz A
            double[,] ATranspose = TransposeArray(A);
            // Multiplicar ATranspose por A
            double[,] ATransposeA = MultiplyArrays(ATranspose, A);

            // Calcular la inversa de ATranspose * A
            double[,] ATransposeAInverse = InverseMatrix(ATransposeA);

            // Aᵀy, the right-hand side of the normal equations.
            double[] ATransposeY = MultiplyMatrixByArray(ATranspose, yo);
            double[] coefficients = MultiplyMatrixByArray(ATransposeAInverse, ATransposeY);
            double a = coefficients[0];
            double b = coefficients[1];
            double c = coefficients[2];
            double d = coefficients[3];

            double[] z = new double[4];
            z[0] = a;
            z[1] = b;
            z[2] = c;
            z[3] = d;
            return z;
        }

        /// <summary>
        /// Left pseudo-inverse (AᵀA)⁻¹Aᵀ; for a square invertible matrix it equals the ordinary
        /// inverse. InverseMatrix overwrites the product it receives, which is a fresh array here.
        /// </summary>
        static double[,] Inverse(double[,] matrix)
        {
            double[,] transposed = TransposeArray(matrix);
            double[,] product = MultiplyArrays(transposed, matrix);
            double[,] productInverse = InverseMatrix(product);
            return MultiplyArrays(productInverse, transposed);
        }

        /// <summary>
        /// New cols × rows array, with element [i, j] taken from [j, i].
        /// </summary>
        static double[,] TransposeArray(double[,] matrix)
        {
            int rows = matrix.GetLength(0);
            int cols = matrix.GetLength(1);
            double[,] transposedMatrix = new double[cols, rows];

            for (int i = 0; i < cols; i++)
            {
                for (int j = 0; j < rows; j++)
                {
                    transposedMatrix[i, j] = matrix[j, i];
                }
            }

            return transposedMatrix;
        }

        /// <summary>
        /// Matrix times column vector. The vector needs at least as many entries as the matrix has
        /// columns.
        /// </summary>
        static double[] MultiplyMatrixByArray(double[,] matrix, double[] vector)
        {
            int rows = matrix.GetLength(0);
            int cols = matrix.GetLength(1);

            double[] result = new double[rows];

            for (int i = 0; i < rows; i++)
            {
                result[i] = 0;
                for (int j = 0; j < cols; j++)
                {
                    result[i] += matrix[i, j] * vector[j];
                }
            }

            return result;
        }

        /// <summary>
        /// Standard matrix product; matrix2 needs as many rows as matrix1 has columns. A 2×3 times
        /// a 3×4 gives a 2×4.
        /// </summary>
        static double[,] MultiplyArrays(double[,] matrix1, double[,] matrix2)
        {
            int rows1 = matrix1.GetLength(0);
            int cols1 = matrix1.GetLength(1);
            int cols2 = matrix2.GetLength(1);

            double[,] result = new double[rows1, cols2];

            for (int i = 0; i < rows1; i++)
            {
                for (int j = 0; j < cols2; j++)
                {
                    result[i, j] = 0;
                    for (int k = 0; k < cols1; k++)
                    {
                        result[i, j] += matrix1[i, k] * matrix2[k, j];
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Gauss-Jordan inversion with partial pivoting. Row operations turn the input into the
        /// identity, while the same operations turn the identity into the inverse, so the input is
        /// overwritten. A zero pivot divides by zero, which for doubles gives infinities or NaN
        /// instead of an exception.
        /// </summary>
        static double[,] InverseMatrix(double[,] matrix)
        {
            int n = matrix.GetLength(0);
            double[,] identityMatrix = new double[n, n];

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    if (i == j)
                        identityMatrix[i, j] = 1;
                    else
                        identityMatrix[i, j] = 0;
                }
            }

            for (int k = 0; k < n; k++)
            {
                // The row with the largest absolute value in column k becomes the pivot row.
                int maxIndex = k;
                for (int i = k + 1; i < n; i++)
                {
                    if (Math.Abs(matrix[i, k]) > Math.Abs(matrix[maxIndex, k]))
                        maxIndex = i;
                }

                if (maxIndex != k)
                {
                    for (int j = 0; j < n; j++)
                    {
                        double temp = matrix[k, j];
                        matrix[k, j] = matrix[maxIndex, j];
                        matrix[maxIndex, j] = temp;

                        temp = identityMatrix[k, j];
                        identityMatrix[k, j] = identityMatrix[maxIndex, j];
                        identityMatrix[maxIndex, j] = temp;
                    }
                }

                double pivot = matrix[k, k];
                for (int j = 0; j < n; j++)
                {
                    matrix[k, j] /= pivot;
                    identityMatrix[k, j] /= pivot;
                }

                // Clears column k in every other row.
                for (int i = 0; i < n; i++)
                {
                    if (i != k)
                    {
                        double factor = matrix[i, k];
                        for (int j = 0; j < n; j++)
                        {
                            matrix[i, j] -= factor * matrix[k, j];
                            identityMatrix[i, j] -= factor * identityMatrix[k, j];
                        }
                    }
                }
            }

            return identityMatrix;
        }

        /// <summary>
        /// Solves A·x = b by Gauss-Jordan elimination without row swaps, over the first n rows and
        /// columns. A and b are overwritten, and x ends up as the same array as b. A zero on the
        /// diagonal during elimination gives infinities or NaN.
        /// </summary>
        static void MatrixSolve(double[,] A, double[] b, int n, ref double[] x)
        {
            for (int i = 0; i < n; ++i)
            {
                int p, j, k;
                double pivot = A[i, i];
                for (k = 0; k < n; ++k)
                {
                    A[i, k] /= pivot;
                }
                b[i] /= pivot;
                for (p = 0; p < n; ++p)
                {
                    if (i != p)
                    {
                        double fact = A[p, i];
                        for (j = 0; j < n; ++j)
                        {
                            A[p, j] -= fact * A[i, j];
                        }
                        b[p] -= fact * b[i];
                    }
                }
            }
            x = b;
        }

        /// <summary>
        /// First point of each curvature segment plus the last point of the final segment.
        /// Neighbouring segments share their boundary point, so these are the boundaries and the
        /// two ends. Needs at least 2 points.
        /// </summary>
        public static CPointF[] getInflectionPoints(CPointF[] points)
        {
            CPointF[][] segments = getSegmentsBetweenInflextionPoints(points);

            int k = segments.Length;
            CPointF[] flexPoints = new CPointF[k + 1];

            for (int i = 0; i < k; i++)
            {
                flexPoints[i] = segments[i][0];
            }

            flexPoints[k] = segments[k - 1][segments[k - 1].Length - 1];

            return flexPoints;
        }

        /// <summary>
        /// Splits a polyline where the curvature changes sign or crosses 1e-6. The curvature at
        /// point i comes from finite differences over points i-1, i and i+1. A new segment starts
        /// with points[i-1], so neighbouring segments share that point. With fewer than five points
        /// the loop does not run, and the single segment is points 0, 1, n-2 and n-1.
        /// </summary>
        public static CPointF[][] getSegmentsBetweenInflextionPoints(CPointF[] points)
        {
            float del = (float)(1e-6);
            List<CPointF> segment = new List<CPointF>();
            float K_old, K_new;
            List<List<CPointF>> segments = new List<List<CPointF>>();
            //  инициализируем нулевой сегмент линии из первых двух точек
            segment.Add(points[0]);
            segment.Add(points[1]);
            // K_old starts at 0, so a first curvature above 1e-6 already opens a new segment after
            // the first two points.
            K_old = 0;
            // в цикле, начинающимся с третьей точки, вычисляем кривизну кривой (по формуле http://www.wikipedia.org/wiki/Curvature#Local_expressions)

            for (int i = 2; i < points.Length - 2; i++)
            {
                float x1 = points[i - 1].X, y1 = points[i - 1].Y;
                float x = points[i].X, y = points[i].Y;
                float x3 = points[i + 1].X, y3 = points[i + 1].Y;
                float xp, yp, xpp, ypp, xppp, yppp;
                xp = x - x1;
                yp = y - y1;
                xpp = (x3 - x) / 2;
                ypp = (y3 - y) / 2;
                xppp = (xpp - xp) / 2;
                yppp = (ypp - yp) / 2;
                K_new = (float)((xp * yppp - yp * xppp) / Math.Pow((xp * xp + yp * yp), 1.5));
                // Tiny values count as straight.
                if (Math.Abs(K_new) < del) K_new = 0;
                if (float.IsNaN(K_old) || Math.Sign(K_old) != Math.Sign(K_new)
                    || (K_old < del && K_new > del) || (K_old > del && K_new < del))
                {
                    segments.Add(segment);
                    segment = new List<CPointF>();
                    segment.Add(points[i - 1]);
                }
                segment.Add(points[i]);
                K_old = K_new;
            }
            // The loop never reaches points n-2 and n-1; they close the last segment here.
            segment.Add(points[points.Length - 2]);
            segment.Add(points[points.Length - 1]);
            segments.Add(segment);
            return segments.Select(p => p.ToArray()).ToArray();
        }

        /// <summary>
        /// Samples a cubic segment at t values spaced 1/(Points - 1) from 0 to 1, i.e. steps of
        /// 1/19 for Points 20. Float steps can add up past 1 and lose the last sample; the exact
        /// end at t = 1 is then added as a + b + c + d. With FirstPortion false, the t = 0 sample
        /// is removed, because it repeats the previous segment's end.
        /// </summary>
        public static List<CPointF> GetPointsFromDataSegment(
            _PilotHelper.PilotHelper.CubicCoeficients Segment, int Points, bool FirstPortion)
        {
            float a = (float)Segment.Ae;
            float b = (float)Segment.Be;
            float c = (float)Segment.Ce;
            float d = (float)Segment.De;
            float a_ = (float)Segment.An;
            float b_ = (float)Segment.Bn;
            float c_ = (float)Segment.Cn;
            float d_ = (float)Segment.Dn;
            List<CPointF> tf = new List<CPointF>();
            tf.Clear();
            for (float t = 0; t <= 1; t += 1f / (Points - 1))
            {
                //x and y are evaluated following the 
                //cubic form x(t) = at^3 + bt^2 + ct + d general form
                float tx = a * (float)Math.Pow(t, 3) +
                                                b * (float)Math.Pow(t, 2) +
                                                c * t +
                                                d;
                float ty = a_ * (float)Math.Pow(t, 3) +
                                                b_ * (float)Math.Pow(t, 2) +
                                                c_ * t +
                                                d_;
                tf.Add(new CPointF(tx, ty));
            }
            // Restores the t = 1 end when rounding ended the loop early.
            if (tf.Count < Points)
            {
                tf.Add(new CPointF(a + b + c + d,
                                                a_ + b_ + c_ + d_));
            }

            if (!FirstPortion)
            {
                tf.RemoveAt(0);
            }

            return tf;
        }

        /// <summary>
        /// Evaluates the segment at one t in double precision. A t outside 0..1 extends the cubic
        /// beyond its ends.
        /// </summary>
        public static CPointD GetPointFromDataSegment(
    _PilotHelper.PilotHelper.CubicCoeficients Segment, double t)
        {
            double a = Segment.Ae;
            double b = Segment.Be;
            double c = Segment.Ce;
            double d = Segment.De;
            double a_ = Segment.An;
            double b_ = Segment.Bn;
            double c_ = Segment.Cn;
            double d_ = Segment.Dn;

            double tx = a * Math.Pow(t, 3) +
                                            b * Math.Pow(t, 2) +
                                            c * t +
                                            d;
            double ty = a_ * Math.Pow(t, 3) +
                                            b_ * Math.Pow(t, 2) +
                                            c_ * t +
                                            d_;
            return new CPointD(tx, ty);
        }

        /// <summary>
        /// Float version of the same evaluation.
        /// </summary>
        public static CPointF GetPointFromDataSegment(
    _PilotHelper.PilotHelper.CubicCoeficients Segment, float t)
        {
            float a = (float)Segment.Ae;
            float b = (float)Segment.Be;
            float c = (float)Segment.Ce;
            float d = (float)Segment.De;
            float a_ = (float)Segment.An;
            float b_ = (float)Segment.Bn;
            float c_ = (float)Segment.Cn;
            float d_ = (float)Segment.Dn;

            float tx = a * (float)Math.Pow(t, 3) +
                                            b * (float)Math.Pow(t, 2) +
                                            c * t +
                                            d;
            float ty = a_ * (float)Math.Pow(t, 3) +
                                            b_ * (float)Math.Pow(t, 2) +
                                            c_ * t +
                                            d_;
            return new CPointF(tx, ty);
        }


        /// <summary>
        /// A slice of a flat point list, given by StartIndex and Count.
        /// </summary>
        private struct SegmentRange
        {
            public int StartIndex;
            public int Count;
            public SegmentRange(int bg, int cl)
            {
                StartIndex = bg;
                Count = cl;
            }
            /// <summary>
            /// Copy constructor; a plain assignment of the struct copies the same two fields.
            /// </summary>
            public SegmentRange(SegmentRange si)
            {
                StartIndex = si.StartIndex;
                Count = si.Count;
            }
        }


    }

}
