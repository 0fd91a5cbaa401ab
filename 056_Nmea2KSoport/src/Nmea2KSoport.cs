/*
 * Holds constants and sequential-layout types for three NMEA 2000 GPS messages: position data,
 * fast course and speed over ground, and fast position. Each message has a parameter group number
 * and a byte-size constant next to its layout type. The position data type is a class and is
 * passed by reference, while the other two are structs and are copied on assignment. Its one
 * method packs two of the enums below into a single byte field.
 */
using System;
using System.Runtime.InteropServices;

namespace _Nmea2KSoport
{
    public static class Nmea2KSoport
    {

        public const uint PGN_N2K_GPS_POSITION_DATA = 129029;
        public const byte SIZE_N2K_GPS_POSITION_DATA = 51;

        /// <summary>
        /// Sequential layout with default packing puts the fields at the offsets in the trailing
        /// comments: SID at 0, PosDate at 2 after one padding byte, PosTime at 4 and LatitudeLow at
        /// 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class N2K_GPS_POSITION_DATA_T
        {
            public N2K_GPS_POSITION_DATA_T()
            {
            }

            public byte SID; // 0
            public UInt16 PosDate;
            public UInt32 PosTime;
            public UInt32 LatitudeLow; // 8
            public Int32 LatitudeHigh;
            public UInt32 LongitudeLow; // 16
            public Int32 LongitudeHigh;
            public UInt32 AltitudeLow; // 24
            public Int32 AltitudeHigh;
            public byte TypeOfSystem_GNSSMethod; // 32
            public GNSS_INTEGRITY_E GNSSIntegrity_Rvd;
            public byte NumberOfSVs;
            public Int16 HDOP;
            public Int16 PDOP;
            public Int32 GeoidalSeparation;
            public byte NumberOfReferenceStations;
            public UInt16 ReferenceStationType1_ReferenceStationID1;
            public UInt16 AgeOfDGNSSCorrections1;
            public UInt16 ReferenceStationTypeN_ReferenceStationIDN;
            public UInt16 AgeOfDGNSSCorrectionsN;



            public void UpdateTypeOfSystem_GNSSMethod(TYPE_OF_SYSTEM_E TypeOfSystem, GNSS_METHOD_E GnssMethod)
            {
                TypeOfSystem_GNSSMethod = 0;
                // Puts the system type in the low four bits and the method in the high four, with
                // no masking. For example, GPS_SBAS (3) with DGNSS_FIX (2) gives 3 | (2 << 4) =
                // 0x23.
                TypeOfSystem_GNSSMethod = (byte)((byte)TypeOfSystem | ((byte)GnssMethod << 4));
            }
        }

        /// <summary>
        /// The implicit values run from 0 for GPS to 4 for GPS_SBAS_GLONASS, so each one fits in
        /// the low nibble used by UpdateTypeOfSystem_GNSSMethod.
        /// </summary>
        public enum TYPE_OF_SYSTEM_E : byte
        {
            GPS = 0,             // GPS sytem only
            GLONASS,             // GLONASS only
            GPS_GLONASS,         // GPS and GLONASS
            GPS_SBAS,            // GPS and SBAS/WAAS
            GPS_SBAS_GLONASS     // GPS, SBAS/WAAS and GLONASS
        }

        /// <summary>
        /// Type of GNSS sensor types for PGN 129029
        /// </summary>
        public enum GNSS_METHOD_E : byte
        {
            NO_GPS,             // No GPS 
            GNSS_FIX,           // GNSS Fix
            DGNSS_FIX,          // DGNSS Fix
            PRECISE_GNSS,       // Precise GNSS
            RTK_FIXED_INTEGER,  // RTK Fixed Integer
            RTK_FLOAT,          // RTK float
            DR_MODE,            // Estimated(DR) mode
            MANUAL_INPUT,       // Manual Input
            SIMULATE_MODE       // Simulate mode
        }

        public enum GNSS_INTEGRITY_E : byte
        {
            NO_INTEGRITY_CHECKING,  // no integrity checking 
            SAFE,                   // safe
            CAUTION,                // caution 
            UNSAFE                  // unsafe

        }

        public const uint PGN_N2K_GPS_COURSE_SPEED_GROUND_FAST = 129026;
        public const byte SIZE_N2K_GPS_COURSE_SPEED_GROUND_FAST = 8;

        public const byte TRUE_COG = 0;
        public const byte MAGNETIC_COG = 1; 
        public const byte ERROR_COG = 2;

        /// <summary>
        /// These byte and 16-bit fields need no padding, so they sit at offsets 0, 1, 2, 4 and 6,
        /// for a total of 8 bytes. That matches SIZE_N2K_GPS_COURSE_SPEED_GROUND_FAST.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct N2K_GPS_COURSE_SPEED_GROUND_FAST_T
        {
            public byte SID;                // 0 
            public byte COGReference_Rvd;
            public UInt16 CourseOverGround;
            public UInt16 SpeedOverGround;
            public UInt16 Rvd2;
        }

        /// <summary>
        /// Additional defines for Fast GPS functions
        /// </summary>
        public const uint PGN_N2K_GPS_POSITION_FAST = 129025;
        public const byte SIZE_N2K_GPS_POSITION_FAST = 8;

        /// <summary>
        /// Two 32-bit integers at offsets 0 and 4 fill the 8 bytes given by
        /// SIZE_N2K_GPS_POSITION_FAST.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct N2K_GPS_POSITION_FAST_T
        {
            public int Latitude; // 0
            public int Longitude;// 4
        }

    }
}
