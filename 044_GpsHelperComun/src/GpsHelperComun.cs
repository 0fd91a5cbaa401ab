/*
 * Keeps shared GNSS positioning state in static fields. UpdatePoint converts each
 * latitude/longitude/altitude fix into a planar base point, and Setup supplies the reference
 * passed to GnssUtils.UpdateLLAref and the offset settings. Heading.Update smooths the heading.
 * The Offset classes then turn that heading into correction vectors, which the Points getters add
 * to or subtract from the base. Heading.Update has to run before the antenna, implement and roll
 * Update methods, because those read the averaged map heading in radians. Status and TimeByItem
 * hold the fix quality and the fix time for display.
 */
using System;
using _GnssUtils;
using _GeometryGuaja; 
using TypesPoint; 



namespace _GpsHelperComun
{
    public static class GpsHelperComun
    {
         
        /// <summary>
        /// Last fix given to UpdatePoint; the parameterless Setup.SetPointReference copies it as
        /// the new reference.
        /// </summary>
        public static GnssUtils.LLApointD LlaCurrent;
        
        public static void UpdatePoint(GnssUtils.LLApointD llaCurrent)
        {
            LlaCurrent = llaCurrent;

            // The X and Y of Base are filled crosswise from the pointD result: X takes its y and Y
            // takes its x.
            GnssUtils.pointD NextXY = GnssUtils.LLAtoNED(llaCurrent);

            Points.Base.X = (float)NextXY.y;
            Points.Base.Y = (float)NextXY.x;
        }


        public static class Heading
        {
            public static float ValueDegree; 
            public static float ValueMapDegreeAv; 
            public static float ValueMapRadianAv;

            public static float ValuePilotDegreeAv; 

            

            /// <summary>
            /// When SpeedActive is false nothing changes, so every heading value keeps the last one
            /// accepted.
            /// </summary>
            public static void Update(float heading, bool SpeedActive)
            {
                if (!SpeedActive)
                    return;

                ValueDegree = heading;

                // The map and pilot averages each use their own array and count in Setup.Degree,
                // so each can be smoothed over a different number of samples.
                ValueMapDegreeAv = GeometryGua.Angle.AverageGrade360(Setup.Degree.ArrayMap, Setup.Degree.AverageCountMap, heading);
                // Converts the averaged degrees to radians for the offset and roll maths; for
                // example, 90 degrees becomes about 1.571.
                ValueMapRadianAv = (float)(ValueMapDegreeAv * Math.PI) / (float)180;
                ValuePilotDegreeAv = GeometryGua.Angle.AverageGrade360(Setup.Degree.ArrayPilot, Setup.Degree.AverageCountPilot, heading);
                
                } 
        
            
        }

        /// <summary>
        /// Turns a signed lateral antenna offset into a displacement vector perpendicular to the
        /// averaged heading, stored in Points.Antenna.
        /// </summary>
        public class OffsetAnntena
        {
            public OffsetAnntena()
            {
            }

            static bool Offsetantenadirect; 

            static bool enableOffsetAntenna = false;

           static float OffsetAntennaValueMeter = 0;

            static float OffsetAntennaValueAbs = 0; 

            internal static void SetOffset(float Offset)
            {
                OffsetAntennaValueMeter = Offset;

                
                // This assignment stores the absolute value and tests it in one step. Offsets
                // under 1 mm disable the correction entirely and clear Antenna, so no earlier
                // displacement is kept.
                if ((OffsetAntennaValueAbs = Math.Abs(OffsetAntennaValueMeter)) < 0.001)
                {
                    Points.Antenna.X = 0f;
                    Points.Antenna.Y = 0f;
                    enableOffsetAntenna = false; 
                    return; 
                }

                enableOffsetAntenna = true;

                // The sign only picks the side; zero never gets here, because it is handled as
                // disabled above.
                if (OffsetAntennaValueMeter > 0)
                    Offsetantenadirect = true;
                else
                    Offsetantenadirect = false; 
            }

            
            

            public static void Update()
            {
                if (!enableOffsetAntenna)
                    return;



                // A negative offset turns the heading by +π/2 and a positive one by −π/2; the
                // distance is always the absolute value. Starting from (0,0) makes the result a
                // pure displacement that the getters add to Base. Example: heading 0 rad and
                // offset 1.5 give angle −π/2 and length 1.5.
                if (!Offsetantenadirect)
                {
                    Points.Antenna = GeometryGua.GetNewPointOrgRadLong(new CPointF(0, 0), Heading.ValueMapRadianAv  + (float)(Math.PI / 2),
                                OffsetAntennaValueAbs);
                }
                else
                {
                    Points.Antenna = GeometryGua.GetNewPointOrgRadLong(new CPointF(0, 0), Heading.ValueMapRadianAv - (float)(Math.PI / 2),
                                OffsetAntennaValueAbs);
                }  
            }
        }


        /// <summary>
        /// Drift is stored as given and subtracted in the Full getters; Reset brings it back to no
        /// correction.
        /// </summary>
        public class OffsetDrift
        {
            public OffsetDrift()
            {

            }


            public static void Update(float DeltaEasting, float DeltaNorting)
            {
                Points.Drift.X = DeltaEasting; 
                Points.Drift.Y = DeltaNorting;
            }

            public static void Reset()
            {
                Points.Drift.X = 0f;
                Points.Drift.Y = 0f;
            }
        }
        

        public class OffsetImplement
        {
            public OffsetImplement()
            {

            }
            

            static float OffsetImplementValue = 0;
            static float OffsetImplementValueAbs = 0;
            static bool OffsetImplementSignDirect; 

            static bool enableOffsetImplement = false;

            /// <summary>
            /// Same scheme as the antenna offset, but kept separately in Points.Implement.
            /// </summary>
            internal static void SetOffset(float Offset)
            {
                OffsetImplementValue = Offset;


                // Below 1 mm the implement correction is switched off, and Implement is
                // cleared to no displacement.
                if ((OffsetImplementValueAbs = Math.Abs(OffsetImplementValue)) < 0.001)
                {
                    Points.Implement.X = 0f;
                    Points.Implement.Y = 0f;
                    enableOffsetImplement = false;
                    return;
                }

                enableOffsetImplement = true;

                if (OffsetImplementValue > 0)
                    OffsetImplementSignDirect = true;
                else
                    OffsetImplementSignDirect = false; 
            }

            public static void Update()
            {
                if (!enableOffsetImplement)
                    return; 

                // For the same sign, the implement turns the opposite way from the antenna:
                // negative uses −π/2 here.
                if (!OffsetImplementSignDirect)
                {
                    Points.Implement = GeometryGua.GetNewPointOrgRadLong(new CPointF(0, 0), Heading.ValueMapRadianAv - (float)(Math.PI / 2),
                                OffsetImplementValueAbs);
                }
                else
                {
                    Points.Implement = GeometryGua.GetNewPointOrgRadLong(new CPointF(0, 0), Heading.ValueMapRadianAv + (float)(Math.PI / 2),
                                OffsetImplementValueAbs);
                }
            }
        }

        /// <summary>
        /// Integral replaces the antenna, implement and roll terms in the AutoDrive getters only.
        /// </summary>
        public class OffsetIntegral
        {
            public OffsetIntegral()
            {

            }

            
            public static void Update(float DeltaEasting, float DeltaNorting)
            { 
                Points.Integral.X = DeltaEasting; 
                Points.Integral.Y = DeltaNorting;
            }

        }

        public static class OffsetRoll
        {
            internal static bool Enabled;

            /// <summary>
            /// Clearing Roll on disable stops the DirectDrive getters from adding a stale tilt
            /// correction, since Update returns early from then on.
            /// </summary>
            public static void SetEnable(bool Enable)
            {
                Enabled = Enable;
                if (!Enable)
                {
                    Points.Roll.X = 0f;
                    Points.Roll.Y = 0f;
                }
            }

            public static void Update(float RollRad)
            {
                if (!Enabled)
                    return;

                // Lateral shift of the ground point under a tilted antenna: height times
                // sin(roll). Example: height 3 and roll 0.1 rad give about 0.30.
                float calcRoll = Setup.AntennaHight * (float)Math.Sin(RollRad);

                // The shift is split across the axes using the averaged map heading. At heading 0
                // and a shift of 0.30, X gets −0.30 and Y gets 0.
                float offEnX = -(calcRoll * (float)Math.Cos(Heading.ValueMapRadianAv));
                float offEnY = (calcRoll) * (float)(Math.Sin(Heading.ValueMapRadianAv)) ;
                
                Points.Roll.X = offEnX;
                Points.Roll.Y = offEnY;
            }

        }

        /// <summary>
        /// Only storage: the speed values and threshold flags are written by callers outside this
        /// class.
        /// </summary>
        public static class Speed
        {
            public static float Value;
            


            public static class Average
            {
                public static float Value;
            }



            public static bool IsUpperTo2Km;
            public static bool IsUpperTo0_5Km;
            public static bool IsLowerTo0_35Km;
        }

        public static class Status
        {
            public static bool ThereIsComm = false;
            public static int ThereIsCommCount = 0; 

            
            public static bool ReferenceActive = false;
            public static bool SignAvailable = false;

            public static Quality Quality1 = Quality.No_Fix_Invalid;
            public static String QualityLetter = "NO";
            public static int NumSV = 0 ;
            public static float HDOP = 0; 

            public static void QualityUpdate(byte quality)
            {
                // Any byte without a named member, such as 3 or 10 and above, still casts and
                // falls to the default branch.
                Quality1 = (GpsHelperComun.Quality)quality;

                switch (Quality1)
                {
                    case GpsHelperComun.Quality.No_Fix_Invalid:
                        // Only standard, differential, both RTK modes and Waas count as a usable
                        // signal. Dead reckoning, manual and simulator modes do not.
                        SignAvailable = false;
                        QualityLetter = "NO";
                        break;
                    case GpsHelperComun.Quality.StandardGPS_2D_3D:
                        SignAvailable = true;
                        QualityLetter = "PR";
                        break;
                    case GpsHelperComun.Quality.DifferentialGPS:
                        SignAvailable = true;
                        QualityLetter = "DG";
                        break;
                    case GpsHelperComun.Quality.RTKfixedSolution:
                        SignAvailable = true;
                        QualityLetter = "RF";
                        break;
                    case GpsHelperComun.Quality.RTKfloatSolution:
                        SignAvailable = true;
                        QualityLetter = "RT";
                        break;
                    case GpsHelperComun.Quality.DeadReckoningMode:
                        SignAvailable = false;
                        QualityLetter = "DR";
                        break;
                    case GpsHelperComun.Quality.ManualImputMode:
                        SignAvailable = false;
                        QualityLetter = "MI";
                        break;
                    case GpsHelperComun.Quality.SimulatorMode:
                        SignAvailable = false;
                        QualityLetter = "SI";
                        break;
                    case GpsHelperComun.Quality.Waas:
                        SignAvailable = true;
                        QualityLetter = "WA";
                        break;
                    default:
                        SignAvailable = false;
                        QualityLetter = "Un";
                        break;
                }

                // Satellite count is zeroed whenever the fix is not usable, so displays do not
                // show a count for a rejected fix.
                if (!SignAvailable)
                    NumSV = 0; 
            }
        }

        public static class TimeByItem
        {
            public static Int32 Anio;
            public static Int32 Mes;
            public static Int32 Dia;
            public static Int32 Hora;
            public static Int32 Min;
            public static Int32 Seg;


            /// <summary>
            /// PositionDate counts days from the fixed epoch built first, and PositionTime counts
            /// ten-thousandths of a second. Example: date 1 and time 36,000,000 give one day plus
            /// 3600 s, so Hora 1, Min 0, Seg 0. Fractions of a second are dropped by Second.
            /// </summary>
            public static void UpdateInfo(UInt16 PositionDate, UInt32 PositionTime)
            {
                DateTime tim = new DateTime(1970, 1, 1);
                tim = tim.AddDays(PositionDate);
                tim = tim.AddSeconds(PositionTime / 10000.0);

                Anio = tim.Year;
                Mes = tim.Month;
                Dia = tim.Day;

                Hora = tim.Hour;
                Min = tim.Minute;
                Seg = tim.Second;
            }


            /// <summary>
            /// Overload for sources that already give separate calendar fields; they are stored
            /// without any check.
            /// </summary>
            public static void UpdateInfo(Int32 anio, Int32 mes, Int32 dia, Int32 hora, Int32 min, Int32 seg)
            {
                Anio = anio ;
                Mes = mes ;
                Dia = dia ;

                Hora = hora ; 
                Min = min ;
                Seg = seg ;
            }
        }

        /// <summary>
        /// Byte values 0 to 9 with no member for 3; QualityUpdate casts raw bytes straight to this
        /// type.
        /// </summary>
        public enum Quality : byte
        {
            No_Fix_Invalid = 0, 
            StandardGPS_2D_3D = 1,
            DifferentialGPS = 2,
            RTKfixedSolution = 4,
            RTKfloatSolution = 5,
            DeadReckoningMode = 6,
            ManualImputMode = 7,
            SimulatorMode = 8,
            Waas = 9
        };

        

        /// <summary>
        /// Base comes from UpdatePoint, and the other points are correction vectors. The getters
        /// write their sums into the shared Aux and End fields, so each call overwrites what the
        /// previous getter put there.
        /// </summary>
        public static class Points
        {
            public static CPointF Aux = new CPointF();

            internal static CPointF Base = new CPointF(); 
            public static CPointF End = new CPointF();

            public static CPointF Drift = new CPointF();

            public static CPointF Fsz = new CPointF();

            internal static CPointF Antenna = new CPointF(); 
            internal static CPointF Implement = new CPointF();
            internal static CPointF Roll = new CPointF();
            internal static CPointF Spare = new CPointF();
            internal static CPointF Integral = new CPointF();
            

            /// <summary>
            /// Full variants subtract Drift from the antenna-corrected point; GetPoint returns the
            /// value before drift.
            /// </summary>
            public static CPointF GetPointFull()
            {
                Aux.X = Base.X + Antenna.X;
                Aux.Y = Base.Y + Antenna.Y;

                End.X = Aux.X - Drift.X;
                End.Y = Aux.Y - Drift.Y; 

                return End;
            }

            public static CPointF GetPoint()
            {
                Aux.X = Base.X + Antenna.X;
                Aux.Y = Base.Y + Antenna.Y;

                return Aux;
            }

            public static CPointF GetPointDirectDriveFull()
            {
                // Every correction is added except Fsz, which is subtracted.
                Aux.X = Base.X + Antenna.X + Implement.X - Fsz.X + Roll.X + Spare.X; 

                Aux.Y = Base.Y + Antenna.Y + Implement.Y - Fsz.Y + Roll.Y + Spare.Y;

                End.X = Aux.X - Drift.X;
                End.Y = Aux.Y - Drift.Y;

                return End;
            }

            

            public static CPointF GetPointDirectDrive()
            {
                Aux.X = Base.X + Antenna.X + Implement.X - Fsz.X + Roll.X + Spare.X;

                Aux.Y = Base.Y + Antenna.Y + Implement.Y - Fsz.Y + Roll.Y + Spare.Y;

                return Aux;
            }
            

            /// <summary>
            /// Auto-drive position is Base plus Integral only; the antenna, implement, roll and Fsz
            /// terms are left out.
            /// </summary>
            public static CPointF GetPointAutoDriveFull()
            {
                Aux.X = Base.X + Integral.X;
                Aux.Y = Base.Y + Integral.Y;

                End.X = Aux.X - Drift.X;
                End.Y = Aux.Y - Drift.Y;

                return End;
            }

            public static CPointF GetPointAutoDrive()
            {
                Aux.X = Base.X + Integral.X;
                Aux.Y = Base.Y + Integral.Y;

                return Aux;
            }

        }

        public static class Setup
        {
            /// <summary>
            /// Reference fix pushed into GnssUtils.UpdateLLAref whenever it is set.
            /// </summary>
            public static GnssUtils.LLApointD LLAref = new GnssUtils.LLApointD(); 
            
            
            /// <summary>
            /// Multiplied by sin(roll) in OffsetRoll.Update, so the roll correction comes out in
            /// the same unit as this height.
            /// </summary>
            public static Single AntennaHight = 0;

            

            public static void SetRollEnable(bool Enable)
            {
                GpsHelperComun.OffsetRoll.SetEnable(Enable);
            }


            public static void SetOffsetAntena(float Offset)
            {
                GpsHelperComun.OffsetAnntena.SetOffset(Offset);
            }

            public static void SetOffsetImplement(float Offset)
            {
                GpsHelperComun.OffsetImplement.SetOffset(Offset);
            }


            /// <summary>
            /// Longitude goes to the first coordinate and latitude to the second.
            /// </summary>
            public static CPointD GetPointRefCPoint()
            {
                return (new CPointD(Setup.LLAref.Longitude, Setup.LLAref.Latitude));
            }


            /// <summary>
            /// ReferenceActive is raised before the reference is handed to GnssUtils, in all three
            /// overloads.
            /// </summary>
            public static void SetPointReference(Double Lat, Double Long, Double Alt)
            {
                Setup.LLAref.Latitude = Lat;
                Setup.LLAref.Longitude = Long;
                Setup.LLAref.Altitude = Alt;

                GpsHelperComun.Status.ReferenceActive = true;
            
                GnssUtils.UpdateLLAref(GpsHelperComun.Setup.LLAref);
                
            }

            /// <summary>
            /// Replaces the whole LLAref field with the passed value instead of copying its fields
            /// one by one.
            /// </summary>
            public static void SetPointReference(GnssUtils.LLApointD lLAref)
            {
                Setup.LLAref = lLAref;

                GpsHelperComun.Status.ReferenceActive = true;

                GnssUtils.UpdateLLAref(GpsHelperComun.Setup.LLAref);
            }


            /// <summary>
            /// Uses whatever LlaCurrent holds, so the result depends on UpdatePoint having been
            /// called first.
            /// </summary>
            public static void SetPointReference()
            {
                Setup.LLAref = GpsHelperComun.LlaCurrent;

                GpsHelperComun.Status.ReferenceActive = true;

                GnssUtils.UpdateLLAref(GpsHelperComun.Setup.LLAref);
            }

            /// <summary>
            /// Heading smoothing settings: the sample counts and backing arrays that Heading.Update
            /// passes to AverageGrade360.
            /// </summary>
            public static class Degree
            {
                public static bool EnableWithSpeed = true; 
                public static float SpeedMin = 2; 

                public static int AverageCountMap = 5;

                public static float[] ArrayMap = new float[50];

                public static int AverageCountPilot = 5;
                public static float[] ArrayPilot = new float[50]; 
            }
        }
    }
}
