using System;
using TypesPoint;

namespace _PilotHelper
{
    /// <summary>
    /// Guide data for the steering controller. A guide file is a run of 69-byte records, each
    /// sent as one transport message: a 5-byte head (kind, index and count of the records) and
    /// up to eight values of 8 bytes from offset 5. Record 0 holds the origin: latitude,
    /// longitude and altitude at 7, 11 and 15 and two int16 drift values at 21 and 23.
    /// </summary>
    public static class PilotHelper
    {
        const int RecordSize = 69;

        /// <summary>
        /// One parametric cubic segment, t from 0 to 1: x = Ae·t³ + Be·t² + Ce·t + De (east) and
        /// y = An·t³ + Bn·t² + Cn·t + Dn (north), in local metres.
        /// </summary>
        public struct CubicCoeficients
        {
            public double Ae;
            public double Be;
            public double Ce;
            public double De;
            public double An;
            public double Bn;
            public double Cn;
            public double Dn;
        }

        public static class PatronGuide
        {
            const byte KindOrigin = 0;
            const byte KindLine = 1;
            const byte KindCubic = 2;

            /// <summary>
            /// The divisor of the fraction word, as the main window decodes it.
            /// </summary>
            const double FractionScale = 4.211081216e+09;

            /// <summary>
            /// Origin record and one cubic record per segment.
            /// </summary>
            public static byte[] GetBezier3erCansteer(double lat, double lon, CubicCoeficients[] segments)
            {
                byte[] data = NewGuide(lat, lon, segments.Length);
                for (int i = 0; i < segments.Length; i++)
                {
                    int record = (i + 1) * RecordSize;
                    WriteHead(data, record, KindCubic, i + 1, segments.Length + 1);
                    WriteValue(data, record + 5, segments[i].Ae);
                    WriteValue(data, record + 13, segments[i].Be);
                    WriteValue(data, record + 21, segments[i].Ce);
                    WriteValue(data, record + 29, segments[i].De);
                    WriteValue(data, record + 37, segments[i].An);
                    WriteValue(data, record + 45, segments[i].Bn);
                    WriteValue(data, record + 53, segments[i].Cn);
                    WriteValue(data, record + 61, segments[i].Dn);
                }
                return data;
            }

            /// <summary>
            /// Origin record and one line record: A·x + B·y + C = 0 through a and b, with A and B
            /// of unit length (x east, y north).
            /// </summary>
            public static byte[] GetFullLineCanSteer(double lat, double lon, CPointF a, CPointF b)
            {
                double dx = (double)b.X - a.X;
                double dy = (double)b.Y - a.Y;
                double length = Math.Sqrt(dx * dx + dy * dy);
                double A = dy / length;
                double B = -dx / length;
                double C = -(A * a.X + B * a.Y);
                byte[] data = NewGuide(lat, lon, 1);
                WriteHead(data, RecordSize, KindLine, 1, 2);
                WriteValue(data, RecordSize + 5, A);
                WriteValue(data, RecordSize + 13, B);
                WriteValue(data, RecordSize + 21, C);
                return data;
            }

            static byte[] NewGuide(double lat, double lon, int records)
            {
                byte[] data = new byte[(records + 1) * RecordSize];
                WriteHead(data, 0, KindOrigin, 0, records + 1);
                // Offset-binary words: latitude + 90 and longitude + 180 in 1e-7 degrees, altitude
                // (0 here) + 2e6 in millimetres.
                BitConverter.GetBytes((uint)Math.Round((lat + 90d) * 1e+07)).CopyTo(data, 7);
                BitConverter.GetBytes((uint)Math.Round((lon + 180d) * 1e+07)).CopyTo(data, 11);
                BitConverter.GetBytes((uint)(2e+06 * 1000d)).CopyTo(data, 15);
                BitConverter.GetBytes((short)0).CopyTo(data, 21);
                BitConverter.GetBytes((short)0).CopyTo(data, 23);
                return data;
            }

            static void WriteHead(byte[] data, int offset, byte kind, int index, int count)
            {
                data[offset] = kind;
                BitConverter.GetBytes((ushort)index).CopyTo(data, offset + 1);
                BitConverter.GetBytes((ushort)count).CopyTo(data, offset + 3);
            }

            /// <summary>
            /// First word: the whole part shifted left by 2, its low bits 1 for a positive value
            /// and 0 for a negative one. Second word: the fraction times FractionScale.
            /// </summary>
            static void WriteValue(byte[] data, int offset, double value)
            {
                double magnitude = Math.Abs(value);
                double whole = Math.Floor(magnitude);
                uint first = ((uint)whole << 2) | (value < 0 ? 0u : 1u);
                uint second = (uint)((magnitude - whole) * FractionScale);
                BitConverter.GetBytes(first).CopyTo(data, offset);
                BitConverter.GetBytes(second).CopyTo(data, offset + 4);
            }
        }
    }
}
