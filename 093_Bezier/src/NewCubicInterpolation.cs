using System;
using MathNet.Numerics.Interpolation;

namespace _Bezier
{
    public static class NewCubicInterpolation
    {
        /// <summary>
        /// Fits natural cubic splines x(t) and y(t) through the points, t being the length along
        /// the polyline, and samples them at count evenly spaced t from the first point to the
        /// last.
        /// </summary>
        public static void FitParametric(float[] x, float[] y, int count, out float[] fittedX, out float[] fittedY)
        {
            double[] t = new double[x.Length];
            double[] xd = new double[x.Length];
            double[] yd = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                xd[i] = x[i];
                yd[i] = y[i];
                if (i > 0)
                {
                    t[i] = t[i - 1] + Math.Sqrt((xd[i] - xd[i - 1]) * (xd[i] - xd[i - 1]) + (yd[i] - yd[i - 1]) * (yd[i] - yd[i - 1]));
                }
            }
            CubicSpline splineX = CubicSpline.InterpolateNaturalSorted(t, xd);
            CubicSpline splineY = CubicSpline.InterpolateNaturalSorted(t, yd);
            fittedX = new float[count];
            fittedY = new float[count];
            double step = t[t.Length - 1] / (count - 1);
            for (int i = 0; i < count; i++)
            {
                fittedX[i] = (float)splineX.Interpolate(i * step);
                fittedY[i] = (float)splineY.Interpolate(i * step);
            }
        }
    }
}
