/*
 * Static helpers for 2D straight lines held either as A·x + B·y + C = 0 (CanonicalForm) or as y =
 * m·x + b (SimpleForm). The two structs convert into each other through SimpleToCanonical and
 * CanonicalToSimple. Distance, slope, intersection, perpendicular and two-point routines all read
 * or produce the (A, B, C) triple, and every line they build from a slope has B = -1.
 * IsPointBetweenTwoLines combines the signed distance and slope helpers. CanonicalDespl moves a
 * line's constant by an offset between two geodetic references obtained from GnssUtils.
 */
using System;

namespace _CanonicLine
{
    public static class CanonicLine
    {
        public struct CanonicalForm
        {
            public float CoefficientA;
            public float CoefficientB;
            public float Constant;

            public CanonicalForm(float A, float B, float C)
            {
                this.CoefficientA = A;
                this.CoefficientB = B;
                this.Constant = C;
            }

            /// <summary>
            /// Every field is zeroed first because a struct constructor must assign all fields
            /// before it can pass them by ref. For example, m = 2 and b = 3 become A = 2, B = -1, C
            /// = 3, that is 2x − y + 3 = 0.
            /// </summary>
            public CanonicalForm(SimpleForm line)
            {
                CoefficientA = 0;
                CoefficientB = 0;
                Constant = 0;
                CanonicLine.SimpleToCanonical(line.Slope, line.Intercept, ref this.CoefficientA, ref this.CoefficientB, ref this.Constant);
            }
        }

        public struct SimpleForm
        {
            public float Slope;
            public float Intercept;

            public SimpleForm(float m, float b)
            {
                this.Slope = m;
                this.Intercept = b;
            }

            /// <summary>
            /// Both results divide by B, so a vertical line (B = 0) yields infinite or NaN values.
            /// For example, 2x − y + 3 = 0 gives m = 2 and b = 3.
            /// </summary>
            public SimpleForm(CanonicalForm line)
            {
                Intercept = 0;
                Slope = 0;
                CanonicLine.CanonicalToSimple(line.CoefficientA, line.CoefficientB, line.Constant, ref Slope, ref Intercept);
            }
        }

        public static float GetDistanceToRect(TypesPoint.CPointF P, float A, float B, float C)
        {
            // The result is signed, so its sign shows which side of the line P lies on. For
            // example, P = (0,0) against 2x − y + 3 = 0 gives 3/√5 ≈ 1.342.
            var D = (A * P.X + B * P.Y + C) / Math.Sqrt(Math.Pow(A, 2) + Math.Pow(B, 2));
            return (float)D;
        }

        public static float GetDistanceToRect(TypesPoint.CPointF P, CanonicalForm L)
        {
            var D = (L.CoefficientA * P.X + L.CoefficientB * P.Y + L.Constant) / Math.Sqrt(Math.Pow(L.CoefficientA, 2) + Math.Pow(L.CoefficientB, 2));
            return (float)D;
        }

        public static float GetDistanceToRect(CanonicalForm L)
        {
            // With no point given, this is the signed distance from the origin, since A·0 + B·0
            // vanishes.
            var D = (L.Constant) / Math.Sqrt(Math.Pow(L.CoefficientA, 2) + Math.Pow(L.CoefficientB, 2));
            return (float)D;
        }

        public static float GetDistanceAbsToRect(TypesPoint.CPointF P, float A, float B, float C)
        {
            // Math.Abs drops the side information, leaving only the magnitude.
            var D = Math.Abs(A * P.X + B * P.Y + C) / Math.Sqrt(Math.Pow(A, 2) + Math.Pow(B, 2));
            return (float)D;
        }

        public static float GetDistanceAbsToRect(TypesPoint.CPointF P, double A, double B, double C)
        {
            // This overload computes in double and narrows to float only on return.
            var D = Math.Abs(A * P.X + B * P.Y + C) / Math.Sqrt(Math.Pow(A, 2) + Math.Pow(B, 2));
            return (float)D;
        }

        public static void SimpleToCanonical(float m, float b, ref float A, ref float B, ref float C)
        {
            // y = m·x + b is rewritten as m·x − y + b = 0.
            A = m;
            B = -1;
            C = b;
        }

        public static void CanonicalToSimple(float A, float B, float C, ref float m, ref float b)
        {
            m = -A / B;
            b = -C / B;
        }

        public static TypesPoint.CPointF FindIntersection(float A1, float B1, float C1, float A2, float B2, float C2)
        {
            // The denominator A1·B2 − A2·B1 is zero for parallel lines. For example, x − y = 0 and
            // x + y − 2 = 0 give y = (1·0 − 1·(−2)) / (1·1 − 1·(−1)) = 2/2 = 1.
            float Y_Intersection = ((A2 * C1) - (A1 * C2)) / ((A1 * B2) - (A2 * B1));
            TypesPoint.CPointF P = new TypesPoint.CPointF();
            P.Y = Y_Intersection;

            // An infinite y means the determinant was zero, so a NaN point signals that there is
            // no single intersection.
            if (float.IsInfinity(P.Y))
            {
                return new TypesPoint.CPointF(float.NaN, float.NaN);
            }


            // x is solved from the first line and divides by A1. In the example, x = (−1·1 + 0) /
            // −1 = 1, giving (1,1).
            P.X = ((B1 * P.Y) + C1) / -A1;
            return P;
        }

        public static float IntersectTwoLines(float A1, float B1, float C1, float A2, float B2, float C2)
        {
            // This returns only the determinant used by FindIntersection; zero means the lines are
            // parallel or coincident.
            float Y_Intersection = ((A1 * B2) - (A2 * B1));
            return Y_Intersection;
        }

        public static float GetSlope(float A, float B, float C)
        {
            return -A / B;
        }

        public static float GetSlope(CanonicalForm L)
        {
            return -L.CoefficientA / L.CoefficientB;
        }

        public static float GetSlopeTwoPoints(TypesPoint.CPointF PA, TypesPoint.CPointF PB)
        {
            // Two points with the same X divide by zero and give an infinite or NaN slope.
            return (PB.Y - PA.Y) / (PB.X - PA.X);
        }

        public static void CanonicalDespl(_GnssUtils.GnssUtils.LLApointD ActualRef, _GnssUtils.GnssUtils.LLApointD NewRef, double A, double B, double C, ref double newA, ref double newB, ref double newC)
        {
            var DislLLA = _GnssUtils.GnssUtils.LLAtoNED_LLAref(NewRef, ActualRef);

            newA = A;
            newB = B;
            // A and B are kept, so the direction is unchanged. Only C is shifted, with the
            // offset's y weighted by A and its x by B.
            newC = A * DislLLA.y + B * DislLLA.x + C;

        }

        /// <summary>
        /// For each end, the line is cut with x = ±Length and with y = ±Length, and the cut nearer
        /// the origin is kept. For example, x − y = 0 with Length 10 gives (10,10) and (−10,−10).
        /// </summary>
        public static void CanonicalTo2Points(double A, double B, double C, double Length, ref TypesPoint.CPointF PointA, ref TypesPoint.CPointF PointB)
        {
            TypesPoint.CPointD P1;
            TypesPoint.CPointD P2;

 

            P1.X = Length;
            P1.Y = (-A * Length - C) / B;
            P2.X = (-B * Length - C) / A;
            P2.Y = Length;


            // On equal distances the x-based point P1 wins.
            if (Math.Sqrt(Math.Pow(P1.X, 2) + Math.Pow(P1.Y, 2)) > Math.Sqrt(Math.Pow(P2.X, 2) + Math.Pow(P2.Y, 2)))
            {
                PointA.X = (float)P2.X;
                PointA.Y = (float)P2.Y;

            }
            else
            {
                PointA.X = (float)P1.X;
                PointA.Y = (float)P1.Y;

            }


            P1.X = -Length;
            P1.Y = (A * Length - C) / B;
            P2.X = (B * Length - C) / A;
            P2.Y = -Length;


            if (Math.Sqrt(Math.Pow(P1.X, 2) + Math.Pow(P1.Y, 2)) > Math.Sqrt(Math.Pow(P2.X, 2) + Math.Pow(P2.Y, 2)))
            {
                PointB.X = (float)P2.X;
                PointB.Y = (float)P2.Y;
            }
            else
            {
                PointB.X = (float)P1.X;
                PointB.Y = (float)P1.Y;
            }

        }


        /// <summary>
        /// D1·D2 is negative when P is on opposite sides of the two lines. When the slopes have
        /// opposite signs, the mean absolute angle is compared with 0.785 rad and the test is
        /// inverted. For example, y = 0.5x and y = −0.5x have a mean angle of 0.464; P = (1,0)
        /// gives D1 &gt; 0 and D2 &lt; 0, so the result is true.
        /// </summary>
        public static bool IsPointBetweenTwoLines(TypesPoint.CPointF P, CanonicalForm L1, CanonicalForm L2)
        {
            float D1, D2, S1, S2, T1, Ten;

            D1 = GetDistanceToRect(P, L1);
            S1 = GetSlope(L1);
            D2 = GetDistanceToRect(P, L2);
            S2 = GetSlope(L2);
            Ten = S2 * S1;
            T1 = D1 * D2;
            if (Ten < 0)
            {
                var A1 = Math.Abs((float)Math.Atan(S1));
                var A2 = Math.Abs((float)Math.Atan(S2));
                var Avg = (A1 + A2) / 2;
                if (Avg < 0.785)
                {

                    if (T1 < 0)
                        return true;
                    else
                        return false;
                    

                }
                else
                {
                    if (T1 < 0)
                        return false;
                    else
                        return true;
                }
            }
            else
            {

                if (T1 < 0)
                    return true;
                else
                    return false;
            }
        }

        public static void GetLinePerpendicular(float A1, float B1, float C1, TypesPoint.CPointF Point, ref float A2, ref float B2, ref float C2)
        {
            // B1/A1 is the negative reciprocal of the slope −A1/B1; A1 = 0 divides by zero. For
            // example, for 2x − y + 3 = 0 through (2,1): m1 = −0.5, b2 = 1 + 1 = 2, giving −0.5x −
            // y + 2 = 0.
            var m1 = B1 / A1;
            var b2 = Point.Y - (m1 * Point.X);
            A2 = m1;
            B2 = -1;
            C2 = b2;
        }

        public static CanonicalForm GetLinePerpendicular(float A1, float B1, float C1, TypesPoint.CPointF Point)
        {
            var m1 = B1 / A1;
            var b2 = Point.Y - (m1 * Point.X);

            CanonicalForm Answer;
            Answer.CoefficientA = m1;
            Answer.CoefficientB = -1;
            Answer.Constant = b2;
            return Answer;
        }

        public static CanonicalForm GetLinePerpendicular(CanonicalForm Line, TypesPoint.CPointF Point)
        {
            var m1 = Line.CoefficientB / Line.CoefficientA;
            var b2 = Point.Y - (m1 * Point.X);

            CanonicalForm Answer;
            Answer.CoefficientA = m1;
            Answer.CoefficientB = -1;
            Answer.Constant = b2;
            return Answer;
        }

        public static CanonicalForm GetLinePerpendicular(TypesPoint.CPointF P1, TypesPoint.CPointF P2, TypesPoint.CPointF P)
        {
            // The line through P1 and P2 is built first, then the same perpendicular step as the
            // other overloads runs through P.
            CanonicalForm Line = GetLineFromTwoPoints(P1, P2);

            var m1 = Line.CoefficientB / Line.CoefficientA;
            var b2 = P.Y - (m1 * P.X);

            CanonicalForm Answer;
            Answer.CoefficientA = m1;
            Answer.CoefficientB = -1;
            Answer.Constant = b2;
            return Answer;
        }

        public static void GetLineFromTwoPoints(TypesPoint.CPointF PA, TypesPoint.CPointF PB, ref float A, ref float B, ref float C)
        {
            var m = GetSlopeTwoPoints(PA, PB);
            A = m;
            B = -1;
            // C is picked so that PA satisfies the equation; with B = -1 this is −m·PA.X + PA.Y.
            // For example, (1,2) and (3,6) give m = 2 and C = 0, that is 2x − y = 0.
            C = -A * PA.X - B * PA.Y;
        }

        public static void GetLineFromTwoPoints(TypesPoint.CPointD PA, TypesPoint.CPointD PB, ref double A, ref double B, ref double C)
        {
            // This double overload repeats the float logic without narrowing.
            var m = ((PB.Y - PA.Y) / (PB.X - PA.X));
            A = m;
            B = -1;
            C = -A * PA.X - B * PA.Y;
        }

        public static CanonicalForm GetLineFromTwoPoints(TypesPoint.CPointF PA, TypesPoint.CPointF PB)
        {
            CanonicalForm Answer;

            var m = ((PB.Y - PA.Y) / (PB.X - PA.X));
            Answer.CoefficientA = m;
            Answer.CoefficientB = -1;
            Answer.Constant = -Answer.CoefficientA * PA.X - Answer.CoefficientB * PA.Y;
            return Answer;
        }
    }
}
