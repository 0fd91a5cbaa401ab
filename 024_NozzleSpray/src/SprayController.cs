/*
 * Lays out points across a row of sections, moves them with a position and heading, and switches
 * each section on or off from flags on those points. UpdateLists must run first: it builds
 * Sections and SectionActive and gives each point a distance and side from the row's center. Each
 * cycle, UpdatePoints places every point and its two lead points, PointOn and Poff. The
 * InPoligonePon and InPoligonePoff flags must then be set before UpdateSectionsActive reads them.
 * UpdateSectionsActive applies hysteresis and rebuilds SectionBits and SectionsAnyActive.
 */
using System;
using System.Collections.Generic;
using TypesPoint;
using _GeometryGuaja;
using _FuncionesRS232;

namespace NozzleSpray
{
    public static class SprayController
    {
        /// <summary>
        /// Center is given 3 explicitly, so the value 2 is not a named member.
        /// </summary>
        public enum FromCenter : byte
        {
            Right,
            Left,
            Center = 3
        }

        public static class Setup
        {
            /// <summary>
            /// Set by UpdateLists to half the summed section lengths, the center's position
            /// measured from the start of the first section.
            /// </summary>
            static internal float OffsetFromCenter;
            static internal float[] sectionLengths;
            public static float DistanceBetweenNozzle = 0.5f;
            /// <summary>
            /// The overlap left at each end of a section is DistanceBetweenNozzle times this
            /// factor, 0.25 with the defaults.
            /// </summary>
            public static float FactoOverlapNozzle = 0.5f;
            public static bool EnableAngularComponent = true;

            /// <summary>
            /// Write-only; converts milliseconds to the seconds used in UpdatePoints, so 1500
            /// stores 1.5.
            /// </summary>
            public static float AnticipoOnTimerMs { set { AnticipoOnSeconds = value / 1000f; }}
            public static float AnticipoOffTimerMs { set { AnticipoOffSeconds = value / 1000f; } }
                        
            /// <summary>
            /// Multiplied by a point's speed in UpdatePoints to get how far ahead PointOn and Poff
            /// sit.
            /// </summary>
            static internal float AnticipoOnSeconds = 2;
            static internal float AnticipoOffSeconds = 2;

        }

        public static float SpeedLineal = 0;
        public static float SpeedAngular = 0;
        static bool[] sectionactive;
        /// <summary>
        /// Bit i is set when section i is active; cleared and rebuilt on every UpdateSectionsActive
        /// call.
        /// </summary>
        public static int SectionBits = 0;
        public static bool SectionsAnyActive;
        
        /// <summary>
        /// Allocated by UpdateLists with one entry per section; UpdateSectionsActive indexes it
        /// alongside Sections, so their counts must match.
        /// </summary>
        public static bool[] SectionActive { get { return sectionactive; } set { sectionactive = value; } }

        public static List<TSection> Sections = new List<TSection>();
  
        public class TPointEspecial
        {
            public CPointF Point;
            public CPointF PointOn;
            public CPointF Poff;
            /// <summary>
            /// Always stored as a non-negative distance; PointIsToRight carries the side.
            /// </summary>
            public float LenghtFromCentro;
            public bool InPoligoneP = false;
            public bool InPoligonePon = false;
            public bool InPoligonePoff = false;
            public bool PointIsToRight;
        }
        
        public class TSection
        {
            public bool Active = false;
            public List<TPointEspecial> PointEspecials = new List<TPointEspecial>();

        }

        /// <summary>
        /// Rad is the heading in radians. Points on the right side are offset at Rad plus a quarter
        /// turn and left points at Rad minus a quarter turn, each by LenghtFromCentro from
        /// PCurrent. PointOn and Poff are then offset from that point along Rad itself.
        /// </summary>
        public static void UpdatePoints(CPointF PCurrent, float Rad )
        {
            int p, i;
            float Speed;

            float Rad_Minus_90 = Rad - (float)Math.PI / 2; //-90 deg
            float Rad_Plus_90 = Rad + (float)Math.PI / 2; //+90 deg

            for (p = 0; p < Sections.Count; p++)
            {
                for (i = 0; i < Sections[p].PointEspecials.Count; i++)
                {
                    if (Sections[p].PointEspecials[i].PointIsToRight)
                    {
                        Sections[p].PointEspecials[i].Point = GeometryGua.GetNewPointOrgRadLong(PCurrent, Rad_Plus_90, Sections[p].PointEspecials[i].LenghtFromCentro);
                    }else
                    {
                        Sections[p].PointEspecials[i].Point = GeometryGua.GetNewPointOrgRadLong(PCurrent, Rad_Minus_90, Sections[p].PointEspecials[i].LenghtFromCentro);
                    }
                    // A point's speed differs from the center's when turning, so the lead distance
                    // is worked out separately for each point.
                    Speed = GetSpeedLineaToPoint(Sections[p].PointEspecials[i].PointIsToRight, Sections[p].PointEspecials[i].LenghtFromCentro);
                    float Tpon, Tpoff;
                    Tpon = Speed * Setup.AnticipoOnSeconds;
                    Tpoff = Speed * Setup.AnticipoOffSeconds;
                    // Example: at 2.28 m/s and AnticipoOnSeconds 2, PointOn lies 4.56 along the
                    // heading from Point.
                    Sections[p].PointEspecials[i].PointOn = GeometryGua.GetNewPointOrgRadLong(Sections[p].PointEspecials[i].Point, Rad, Tpon);
                    Sections[p].PointEspecials[i].Poff = GeometryGua.GetNewPointOrgRadLong(Sections[p].PointEspecials[i].Point, Rad, Tpoff);
                }
            }
        }

        static float GetSpeedLineaToPoint(bool PointIsToRight, float LenghtFromCentro)
        {
            float rr = 0;
            // Example: SpeedLineal 10 gives 2.78. With SpeedAngular 0.1 and a point 5 from center,
            // speedAx is 0.5, so a right point gets 2.28 and a left point 3.28.
            float speedlxkm = (SpeedLineal / 3.6f); //kmh to m/s
            float speedAx = LenghtFromCentro * SpeedAngular;

            if (!Setup.EnableAngularComponent)
            {
                speedAx = 0;
            }

            if (PointIsToRight)
            {
                rr = speedlxkm - speedAx;
            }
            else
            {
                rr = speedlxkm + speedAx;
            }

            return rr;
        }

        public static void UpdateSectionsActive() 
        {
            int i,j;

            // Reset first so a section that turned off leaves no stale bit or flag.
            SectionBits = 0;
            SectionsAnyActive = false;

            //update active
            for (i = 0; i < Sections.Count; i++)
            {
                // Hysteresis: a section turns on when any Pon is outside, but turns off only when
                // every Pon and Poff is inside. A section with no points turns off and never turns
                // back on.
                if(Sections[i].Active == true)
                {
                    //turn off when every Pon and Poff is in poligone
                    bool ToOff = true;
                    for ( j = 0; j < Sections[i].PointEspecials.Count; j++)
                    {
                        if (!Sections[i].PointEspecials[j].InPoligonePoff || !Sections[i].PointEspecials[j].InPoligonePon)
                        {
                            ToOff = false;
                            break;
                        }
                    }
                    if (ToOff == true)
                    {
                        Sections[i].Active = false;
                    }
                }else
                {
                    //check if a Pon is out of poligone
                    bool ToOn= false;
                    for ( j = 0; j < Sections[i].PointEspecials.Count; j++)
                    {
                        if (!Sections[i].PointEspecials[j].InPoligonePon)
                        {
                            ToOn = true;
                            break;
                        }
                    }
                    if (ToOn == true)
                    {
                        Sections[i].Active = true;
                    }
                }
                // Mirrors the section state into the public array even when it did not change.
                SectionActive[i] = Sections[i].Active;

                if (SectionActive[i])
                {
                    SectionsAnyActive = true;
                    // Index i selects the bit, so section order in Sections fixes the bit order in
                    // SectionBits.
                    _FuncionesRS232.CFuncionesRS232.BitSet(ref SectionBits, i);
                }
            }
        }

        /// <summary>
        /// Discards all existing sections and points and rebuilds them from SectionsLength, which
        /// must hold at least CountSect entries.
        /// </summary>
        public static void UpdateLists(int CountSect, float[] SectionsLength)
        {
            SectionActive = new bool[CountSect];

            //load global variables
            Setup.sectionLengths = new float[CountSect];
            Sections.Clear();

            //create sections
            int i, j;
            float TotalLength =0 ;
            for ( j = 0; j < CountSect; j++)
            {
                Setup.sectionLengths[j] = SectionsLength[j];
                TotalLength = TotalLength + Setup.sectionLengths[j];

                TSection newSection = new TSection();

                float triodenozzlepersection = (Setup.sectionLengths[j] / Setup.DistanceBetweenNozzle);
                int TriosNozzleCount = (int)Math.Round(triodenozzlepersection);
                // Example: length 2 and spacing 0.5 gives round(4) + 1 = 5 points.
                TriosNozzleCount++;

                //Add point especial
                newSection.PointEspecials.Clear();
                for ( i = 0; i < TriosNozzleCount; i++)
                {
                    newSection.PointEspecials.Add(new TPointEspecial());
                }

                Sections.Add(newSection);
            }

            Setup.OffsetFromCenter = TotalLength/2;

            // The first and last point of each section sit this far inside the section's ends.
            float OverlapLength = Setup.DistanceBetweenNozzle * Setup.FactoOverlapNozzle;
            float ultimolenght=0 ;
            float nn=0;

            for ( j = 0; j < CountSect; j++)
            {
                float TotalNozzleLength = Setup.sectionLengths[j] - (OverlapLength * 2);
                // Spacing between neighbouring points. For length 2 with 5 points and overlap
                // 0.25, the span 1.5 divided by 4 gives 0.375.
                float anglenozzle = (TotalNozzleLength / (Sections[j].PointEspecials.Count-1));

                // ultimolenght is the running position along the whole row, starting at the
                // current section's start.
                ultimolenght += OverlapLength;

                for ( i = 0; i < Sections[j].PointEspecials.Count; i++)
                {
                    nn = ultimolenght + (i * anglenozzle);

                    // Positive means the point lies before the center. Example: a single section
                    // of 2 has offset 1, and points at 0.25, 0.625, 1.0, 1.375 and 1.75 give 0.75,
                    // 0.375, 0, -0.375 and -0.75.
                    float length =  Setup.OffsetFromCenter - nn;
                    float lengthabs = Math.Abs(length);
                    Sections[j].PointEspecials[i].LenghtFromCentro = lengthabs;

                    // A point exactly at the center (length 0) falls to the else branch and counts
                    // as right.
                    if (length > 0)
                    {
                        Sections[j].PointEspecials[i].PointIsToRight = false;
                    }
                    else
                    {
                        Sections[j].PointEspecials[i].PointIsToRight = true;
                    }
                }
                // The last point plus one overlap equals this section's end, so the next section
                // starts where this one stops.
                ultimolenght = nn + OverlapLength;
            }
        }
    }
}
