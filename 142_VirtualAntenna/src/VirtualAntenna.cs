using System;
using TypesPoint;
using _GeometryGuaja;

namespace _VirtualAntenna
{
    /// <summary>
    /// The virtual antenna: the point of work OffsetVertical metres behind the GPS antenna, along
    /// the direction the machine faces. That direction is taken from the positions driven, once
    /// the machine has moved DistanceToGetDirection metres, averaged over the last
    /// ResuAzimutRadAverageCount directions. With reverse detection on, a direction that turns
    /// against the facing one is driving in reverse (EventMarchaR): the facing direction is kept
    /// until MaxDistanceAllowedInReverse metres have been driven that way, after which the new
    /// direction counts as forward again.
    /// </summary>
    public static class VirtualAntenna
    {
        public static class Setup
        {
            public static bool EnableReverseDetection;
            public static float OffsetVertical;
            public static int SpeedAngularAverageCount = 3;
            public static float FactorAjustmentSpeedAngular = 1f;
            public static int ResuAzimutRadAverageCount = 3;
            public static int MaxDistanceAllowedInReverse;
            public static float DistanceToGetDirection;
            public static int FilterLockAlgorithm;
        }

        public static class Status
        {
            // Set once a facing direction is known.
            public static bool IsValid;
            // Raised when reverse driving starts; the reader clears it.
            public static bool EventMarchaR;
            public static bool InReverse;
        }

        public static CPointF ResuPoint;
        public static float ResuAzimutGrade;
        // Radians per second, averaged and scaled by FactorAjustmentSpeedAngular.
        public static float SpeedAngular;

        private const int HistoryLength = 32;
        private static float[] HistorySin = new float[HistoryLength];
        private static float[] HistoryCos = new float[HistoryLength];
        private static float[] HistorySpeedAngular = new float[HistoryLength];
        private static bool HasLastPoint;
        private static CPointF LastPoint;
        private static float AzimutRad;
        private static float TravelRad;
        private static float ReverseDistance;
        private static float LastAzimutRad;
        private static int LastTick;

        public static void ResetVirtualAntenna()
        {
            HasLastPoint = false;
            Status.IsValid = false;
            Status.EventMarchaR = false;
            Status.InReverse = false;
            ReverseDistance = 0f;
            SpeedAngular = 0f;
            Array.Clear(HistorySin, 0, HistoryLength);
            Array.Clear(HistoryCos, 0, HistoryLength);
            Array.Clear(HistorySpeedAngular, 0, HistoryLength);
            LastTick = Environment.TickCount;
        }

        /// <summary>
        /// Takes the antenna's new point; speedKmByH is the ground speed it was driven at.
        /// </summary>
        public static void UpdatePoint(CPointF point, float speedKmByH)
        {
            if (!HasLastPoint)
            {
                HasLastPoint = true;
                LastPoint = point;
                return;
            }
            float distance = GeometryGua.GetDistanceTwoAbsPointF(LastPoint, point);
            if (distance >= Setup.DistanceToGetDirection && distance > 0f)
            {
                TravelRad = GeometryGua.GetRadianFromTwoPoint(LastPoint, point);
                LastPoint = point;
                bool against = Status.IsValid && Math.Abs(GeometryGua.GetDeltaRadFromTwoAngle(TravelRad, AzimutRad)) > Math.PI / 2;
                if (Setup.EnableReverseDetection && against)
                {
                    if (!Status.InReverse)
                    {
                        Status.InReverse = true;
                        Status.EventMarchaR = true;
                        ReverseDistance = 0f;
                    }
                    ReverseDistance += distance;
                    if (ReverseDistance > Setup.MaxDistanceAllowedInReverse)
                    {
                        ForceDriveForward();
                    }
                }
                else
                {
                    Status.InReverse = false;
                    TakeDirection(TravelRad);
                }
            }
            if (Status.IsValid)
            {
                ResuPoint = GeometryGua.GetNewPointOrgRadLong(point, AzimutRad + Math.PI, Setup.OffsetVertical);
            }
        }

        /// <summary>
        /// The operator says the machine drives forward: the direction last driven becomes the
        /// facing one.
        /// </summary>
        public static void ForceDriveForward()
        {
            Status.InReverse = false;
            ReverseDistance = 0f;
            if (!HasLastPoint)
            {
                return;
            }
            Array.Clear(HistorySin, 0, HistoryLength);
            Array.Clear(HistoryCos, 0, HistoryLength);
            TakeDirection(TravelRad);
        }

        /// <summary>
        /// The turning speed from the change of the facing direction since the last call.
        /// </summary>
        public static void UpdateSpeedAngular()
        {
            int now = Environment.TickCount;
            float seconds = (now - LastTick) / 1000f;
            if (seconds <= 0f)
            {
                return;
            }
            float delta = GeometryGua.GetDeltaRadFromTwoAngle(AzimutRad, LastAzimutRad);
            LastAzimutRad = AzimutRad;
            LastTick = now;
            float average = GeometryGua.AverageStdFloat(HistorySpeedAngular, Setup.SpeedAngularAverageCount, delta / seconds);
            SpeedAngular = average * Setup.FactorAjustmentSpeedAngular;
        }

        private static void TakeDirection(float radians)
        {
            // The directions are averaged as unit vectors, so 359 and 1 degree average to 0.
            float sin = GeometryGua.AverageStdFloat(HistorySin, Setup.ResuAzimutRadAverageCount, (float)Math.Sin(radians));
            float cos = GeometryGua.AverageStdFloat(HistoryCos, Setup.ResuAzimutRadAverageCount, (float)Math.Cos(radians));
            double azimut = Math.Atan2(sin, cos);
            AzimutRad = (float)(azimut < 0 ? azimut + 2 * Math.PI : azimut);
            ResuAzimutGrade = GeometryGua.ConvertRadToGrades(AzimutRad);
            if (!Status.IsValid)
            {
                Status.IsValid = true;
                LastAzimutRad = AzimutRad;
            }
        }
    }
}
