/*
 * Keeps the vehicle on a straight guide line A–B. LoadNewRect stores the endpoints and heading,
 * then PrepareInfoRectaAB derives the line length and a heading window of ±Apertura degrees.
 * UpdateDistanceToRectAB1 turns a position into the nearest pass number and a signed offset from
 * that pass. GetSignDirection decides whether the heading is inside the window, which flips that
 * sign. All state lives in shared static fields, so a line must be loaded before the other calls
 * run.
 */
using System;
using TypesPoint;

namespace _PatronGuieLine
{
    public static class PatronGuieLine
    {
        public static bool SignBar = false;
        public static double DistanciaBar = 0;
        public static int Pasada = 0;
        static float startAngle,endAngle,startAngle1,endAngle1;
        static bool FlagDirGuide=false;
        private static double AB;

        public static TypesPoint.CPointF GuiePointB;
        public static TypesPoint.CPointF GuiePointA;
        public static float GuieTrajectoryG;
        public static float GuieTrajectoryR;
        public static int Apertura = 45;
        public static float AnchoLabor = 25.3f;
        static double B;
        static double DistB;
        
        public static void PrepareInfoRectaAB()
        {

            // The length of AB is the divisor in the perpendicular-distance formula used on each
            // update.
            AB = Math.Sqrt(Math.Pow(GuiePointB.X - GuiePointA.X, 2) + Math.Pow(GuiePointB.Y - GuiePointA.Y, 2));
            float A;
            float C;
            A = GuieTrajectoryG - Apertura;
            C = GuieTrajectoryG + Apertura;

            if (A < 0)
            {
                A = A + 360;
            }
            A = A % 360;
            C = C % 360;
            // A window crossing north is split in two, e.g. heading 10: A=325, C=55, giving
            // 325–360 and 0–55.
            if(C<A)
            {
                startAngle = A;
                endAngle = 360;
                startAngle1 = 0;
                endAngle1 = C;
            }
            else
            {
                startAngle = A;
                endAngle = C;
                startAngle1 = A;
                endAngle1 = C;
            }
        }
        public static void GetSignDirection(float Grados)
        {
            FlagDirGuide = false;
            if(Grados >= startAngle && Grados <=  endAngle || Grados >= startAngle1 && Grados <= endAngle1) 
             FlagDirGuide = true;
        }

        
        public static void CorregirRectaAB()
        {
        }



        public static void UpdateDistanceToRectAB1(TypesPoint.CPointF PointCurrente)
        {            
            // The cross product divided by the length gives the signed perpendicular distance,
            // whose sign tells which side of A→B the point is on.
            double DistA = (((double)GuiePointB.X - GuiePointA.X) * ((double)GuiePointA.Y - PointCurrente.Y) - ((double)GuiePointA.X - PointCurrente.X) * ((double)GuiePointB.Y - GuiePointA.Y)) / AB;
            // Rounds to the nearest pass, e.g. DistA=-40: (40+12.65)/25.3 → 2, negated to -2, so
            // B=-40+50.6=10.6.
            Pasada = (int)((Math.Abs(DistA) + AnchoLabor / 2) / AnchoLabor);
            if (DistA < 0)
                Pasada *= -1;
            B = DistA - (((double)Pasada) * ((double)AnchoLabor));
            DistanciaBar = DistB =B;
            if (DistB < 0)
            {
                SignBar = false;
            }
            else
            {
                SignBar = true;
            }          

            // A heading outside the window means travel against A→B, so the side is mirrored.
            if (FlagDirGuide == false)
            {
                
                SignBar = !SignBar;
            }
            
        }

        
        public static void LoadNewRect(TypesPoint.CPointF A, TypesPoint.CPointF B, float TrayectoriaG, float TrayectoriaR)
        {
            GuiePointA = A;
            GuiePointB = B;
            GuieTrajectoryG = TrayectoriaG;
            GuieTrajectoryR = TrayectoriaR;
            
            PrepareInfoRectaAB();
        }
    }
}
