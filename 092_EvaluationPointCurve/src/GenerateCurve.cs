using System;
using System.Collections.Generic;
using TypesPoint;
using _GeometryGuaja;

namespace EvaluationPointCurve
{
    /// <summary>
    /// Captures a path from the positions it is given. The last point follows the vehicle; a new
    /// point is fixed when the vehicle leaves the line of the current segment, turns from it or
    /// drives too far along it.
    /// </summary>
    public class GenerateCurve
    {
        public List<CPointF> ListPoints = new List<CPointF>();

        public float WidthWork = 20;

        public TypeReferToGenerateCurve ReferToGenerateCurve = TypeReferToGenerateCurve.None;

        /// <summary>
        /// Sideways distance from the segment's line that fixes a new point.
        /// </summary>
        public double UmbralDistanceToRect = 0.4;

        /// <summary>
        /// Steps no longer than this from the segment's end fix nothing.
        /// </summary>
        public double UmbralDistanceToPointMin = 0;

        /// <summary>
        /// Length along the segment that fixes a new point.
        /// </summary>
        public double UmbralDistanceToPointMax = 40;

        /// <summary>
        /// Turn, in degrees, from the segment's heading that fixes a new point.
        /// </summary>
        public double UmbralGradesToRect = 5;

        CPointF pointCurrent;

        /// <summary>
        /// The segment being driven: from the last fixed point to where the moving point was
        /// fixed.
        /// </summary>
        CPointF segmentStart;
        CPointF segmentEnd;

        public void ResetList()
        {
            ListPoints.Clear();
        }

        public CPointF PointCurrent
        {
            get { return pointCurrent; }
            set
            {
                pointCurrent = value;
                if (ListPoints.Count == 0)
                {
                    ListPoints.Add(value);
                    return;
                }
                if (ListPoints.Count == 1)
                {
                    // The second point must lie apart from the first, so the segment has a
                    // direction.
                    if (GeometryGua.GetDistanceTwoAbsPointF(ListPoints[0], value) > UmbralDistanceToPointMin)
                    {
                        segmentStart = ListPoints[0];
                        segmentEnd = value;
                        ListPoints.Add(value);
                    }
                    return;
                }
                float step = GeometryGua.GetDistanceTwoAbsPointF(segmentEnd, value);
                if (step > UmbralDistanceToPointMin)
                {
                    float turn = GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(GeometryGua.GetGradesFromTwoPoint(segmentStart, segmentEnd), GeometryGua.GetGradesFromTwoPoint(segmentEnd, value));
                    if (step > UmbralDistanceToPointMax || GeometryGua.GetDistanceAbsToRect(value, segmentStart, segmentEnd) > UmbralDistanceToRect || turn > UmbralGradesToRect)
                    {
                        // The moving point stays where it is and a new moving point starts.
                        segmentStart = ListPoints[ListPoints.Count - 1];
                        segmentEnd = value;
                        ListPoints.Add(value);
                    }
                }
                ListPoints[ListPoints.Count - 1] = value;
            }
        }
    }
}
