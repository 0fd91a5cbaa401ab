/*
 * Turns NMEA text arriving on a serial port into shared static position, time and fix-quality
 * fields, then copies those fields into NMEA 2000 message structures. The DataReceived handler
 * appends incoming bytes to Rs232.FrameBack, splits out complete lines, checks each line's
 * checksum, and keeps the latest GGA and RMC sentence strings with their New flags set.
 * ProcessMsnRMC and ProcessMsnGGA parse those stored strings into the RMC and GGA fields and
 * LlaCurrent, so they only give results after a matching sentence has arrived.
 * TimeByItem.UpdateInfo and the UpdateMsn2K methods read the parsed fields, so they must run after
 * the process methods. Sim separately holds a reader over a .lvv file and reports how far through
 * it the reader is.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.IO.Ports;
using _FuncionesRS232;
using System.IO;
using _GnssUtils;
using _Nmea2KSoport;
using System.Drawing;

namespace _NmeaUbloxComSms
{
    [ToolboxBitmap(@"D:\Projects\Mapeador\SITEMA NUEVO\LIBRERIAS TERMINADAS\NmeaUbloxComSms\NmeaUbloxComV02\Antena5.bmp")]
    public partial class NmeaUbloxComSms : Component
    {
        
        /// <summary>
        /// Created in InitializeComponent with serialPort1_DataReceived attached;
        /// SendCommandAsciiAbbre writes to it only while it is open.
        /// </summary>
        public SerialPort serialPort1;
        //variables Globales
        #region Estruturas del Manejo de Mensajes NMEA
        #region Structuras
        public static GnssUtils.LLApointD LlaCurrent;
        /// <summary>
        /// Static fields give a single shared copy: Lat and Long are signed decimal degrees, Speed
        /// is km/h, Cog is degrees as received, and Time and Date stay as the raw hhmmss.sss and
        /// ddmmyy strings.
        /// </summary>
        public struct RMC
        {
            public static string Time;
            public static float TimeSeg;
            public static StatusData Status1;
            public static double Lat;
            public static double Long;
            public static float Speed;
            public static float Cog;
            public static string Date;
        }
        /// <summary>
        /// Filled by ProcessMsnGGA; TimeSeg is seconds since midnight and Lat/Long are signed
        /// decimal degrees held as float, while Quality1Letter reads "A" until a GGA sentence is
        /// parsed.
        /// </summary>
        public struct GGA
        {
            public static float TimeSeg;
            public static float Lat;
            public static float Long;
            public static Quality Quality1;
            public static string Quality1Letter = "A";
            public static byte NumSV;
            public static float HDOP;
            public static float alt;
            public static float sep;
        }
        /// <summary>
        /// Shared between the serial handler and the processing methods; the handler sets the New
        /// flags to true, and nothing in this class sets them back to false.
        /// </summary>
        public struct Rs232
        {
            /// <summary>
            /// Incremented once for each complete line whose checksum does not match.
            /// </summary>
            public static int CountErroresChecksum;
            /// <summary>
            /// Incremented once per exception in the handler, for example a failed read or a line
            /// too short to hold a sentence type.
            /// </summary>
            public static int CountErroresRs232;
            public static int CuentaFirstMessage = 3;
            public static bool FirstMessage = true;
            public static string FrameGGAString;
            public static bool FrameGGANew = false;
            public static string FrameRMCString;
            public static bool FrameRMCNew = false;
            public static string FrameGSAString;
            public static bool FrameGSANew = false;
            /// <summary>
            /// Set back to 0 by every line that passes its checksum, whatever its sentence type.
            /// </summary>
            public static int CheckComunication = 0;
            /// <summary>
            /// Becomes true the first time a read yields at least one newline.
            /// </summary>
            public static bool ThereIsComunication = false;
            /// <summary>
            /// Holds the text after the last newline seen, which is the start of a sentence still
            /// being received.
            /// </summary>
            public static string FrameBack = string.Empty;
        }
        /*
         * Estructura del TimeByItem
         */
        public struct TimeByItem
        {
            public static int Anio;
            public static int Month;
            public static int Day;
            public static int Hora;
            public static int Min;
            public static int Second;
            /// <summary>
            /// Example: Time "123519.00" and Date "230394" give Hora 12, Min 35, Second 19,
            /// RMC.TimeSeg 45319, Anio 2094, Month 3, Day 23; the year is always 20xx, and an
            /// exception, such as a null Time or Date before any RMC, is swallowed, possibly after
            /// the time fields were already set.
            /// </summary>
            public static void UpdateInfo()
            {
                try
                {
                    float HoraTmp = Convert.ToSingle(RMC.Time.Substring(0, 2));
                    float MinTmp = Convert.ToSingle(RMC.Time.Substring(2, 2));
                    float SegTmp = Convert.ToSingle(RMC.Time.Substring(4));

                    // The cast truncates fractional seconds, so 19.75 becomes 19.
                    Hora = (ushort)(HoraTmp);
                    Min = (ushort)(MinTmp);
                    Second = (ushort)(SegTmp);
                    RMC.TimeSeg = (HoraTmp * 60 * 60) + (MinTmp * 60) + SegTmp;

					string AnioTmp = "20" + (RMC.Date.Substring(4, 2)).ToString();
                    string MesTmp = RMC.Date.Substring(2, 2);
                    string DiaTmp = RMC.Date.Substring(0, 2);

                    Anio = Convert.ToUInt16(AnioTmp);
                    Month = Convert.ToUInt16(MesTmp);
                    Day = Convert.ToUInt16(DiaTmp);
                }
                catch { }
            }//fin del update
        }
        public static class Setup
        {
            /// <summary>
            /// Folder for simulator files; names are joined to it with a backslash and the ".lvv"
            /// extension.
            /// </summary>
            public static string PathWorks;
        }
        #endregion
        #region Simulator
        public static class Sim
        {
            public static bool Enable = false;
            public static bool AutoRef;
            static bool _EventEndFile = false;
            public static bool EventEndFile
            {
                get { return _EventEndFile; }
                set { _EventEndFile = value; }
            }
            public static int MsnCount = 0;
            public static StreamReader StreamReaderVar;
            static bool FlagAutomaticReferencia = false;
            public static string fileName=string.Empty;
            /// <summary>
            /// Reset the posicion of the Simulator file
            /// </summary>
            public static void Reset()
            {
                try
                {
                    StreamReaderVar.BaseStream.Position = 0;
                    MsnCount = 0;
                }
                catch { }
            }
            /// <summary>
            /// If ToForce is true then stream reader is reloaded
            /// </summary>
            /// <param name="FileName"></param>
            /// <param name="ToForce"></param>
            /// <returns></returns>
            public static bool LoadFileForSimulator(string FileName, bool ToForce)
            {
                bool Result = false;
                if (ToForce) //To Force
                {
                    fileName = FileName;
                    Result = File.Exists(Setup.PathWorks + @"\" + fileName + ".lvv");
                    if (Result)
                        {
                        StreamReaderVar = new StreamReader(Setup.PathWorks + @"\" + fileName + ".lvv");
                        MsnCount = 0;
                        Enable = true;
                    }
                }
                else//Optimized
                {
                    if (StreamReaderVar == null) //Load the first time
                    {
						fileName = FileName;
                        Result = File.Exists(Setup.PathWorks + @"\" + fileName + ".lvv");
                        if (Result)
                        {
                            StreamReaderVar = new StreamReader(Setup.PathWorks + @"\" + fileName + ".lvv");
                            MsnCount = 0;
                            Enable = true;
                        }
                    }
                    else //Only review if already it is loaded
                    {
                        // Once a reader exists, any FileName returns true without a check, and
                        // fileName keeps the earlier name.
                        Result = true;
                    }
                }
                //
                return Result;
            }
            /// <summary>
            /// Return Position and Length of Stream
            /// </summary>
            /// <param name="Position"></param>
            /// <param name="Length"></param>
            public static void GetInfoStream(out long Position, out long Length)
            {
                try
                {
                    Position = StreamReaderVar.BaseStream.Position;
                    Length = StreamReaderVar.BaseStream.Length;
                }
                catch { Position = 0; Length = 1; }
            }// fin del getinfoStream
            //
            public static int GetInfoStreamPorcent()
            {
                try
                {
                    // Example: Position 2500 of Length 10000 gives 25; with no reader loaded the
                    // result is -1.
                    return (int)(100.0f * ((float)StreamReaderVar.BaseStream.Position / (float)StreamReaderVar.BaseStream.Length));
                }
                catch { return -1;}
            }// fin de GetInfoStreamPorcent

        }// fin de la classe Sim
        #endregion //fin del Simulator
        #region Status
        
        public static class Status
        {
            /// <summary>
            /// Set by ProcessMsnGGA: true for fix qualities 1, 2, 4, 5 and 9, false otherwise.
            /// </summary>
            public static bool SignAvailable;
            public static bool ReferenceActive;
            public static void Update()
            {

            }
        }
        #endregion
        #region StatusData
        /// <summary>
        /// Chosen by ProcessMsnRMC from the status field and the time.
        /// </summary>
        public enum StatusData : byte {NavigationsReceverWarning, DataValid}
        #endregion
        #region Quality
        /// <summary>
        /// The numeric values follow the GGA fix-quality field; 3 has no member, so it reaches the
        /// default case in ProcessMsnGGA.
        /// </summary>
        public enum Quality: byte
        {
            No_Fix_Invalid=0,
            StandardGPS_2D_3D,
            DifferentialGPS,
            RTKfixedSolution=4,
            RTKfloatSolution,
            DeadReckoningMode,
            ManualImputMode,
            SimulatorMode,
            Waas
        }
        #endregion
        #endregion
        
        public NmeaUbloxComSms()
        {
            InitializeComponent();
        }

        public NmeaUbloxComSms(IContainer container)
        {
            // Registering with the container lets the container dispose this component.
            container.Add(this);

            InitializeComponent();
        }
        //
        public static void ProcessMsnRMC()
        {
            // Parses Rs232.FrameRMCString; any failure, including a null string or an empty field,
            // aborts the parse and leaves the fields set so far updated and the rest unchanged.
            try
            {
                string RMCString = NmeaUbloxComSms.Rs232.FrameRMCString;
                string[] RMCPar=RMCString.Split(',');
                //
                RMC.Time = RMCPar[1];
                // A status field other than A (valid), or a time of exactly 235959.000, is a
                // receiver warning; otherwise the data is valid.
                if (RMCPar[1]=="235959.000" || RMCPar[2] != "A") 
                {
                    RMC.Status1 = NmeaUbloxComSms.StatusData.NavigationsReceverWarning; 
                }
                else { RMC.Status1 = NmeaUbloxComSms.StatusData.DataValid; }
                //
                double LatD = Convert.ToDouble(RMCPar[3].Substring(0, 2));
                double LatM = Convert.ToDouble(RMCPar[3].Substring(2));
                // Example: "4807.038" gives 48 + 7.038/60 = 48.1173 degrees; "S" makes it
                // negative.
                RMC.Lat = LatD + (LatM / 60.0);
                if (RMCPar[4] == "S") { RMC.Lat *= -1; }
                LlaCurrent.Latitude = RMC.Lat;
                string[] LongTmp=RMCPar[5].Split('.');
                // Five integer digits mean three-digit degrees: "01131.000" gives 11 + 31/60 =
                // 11.5167, while shorter forms use two degree digits.
                if (LongTmp[0].Length == 5)
                {
                    LatD = Convert.ToDouble(RMCPar[5].Substring(0, 3));
                    LatM = Convert.ToDouble(RMCPar[5].Substring(3));
                }
                else
                {
                    LatD = Convert.ToDouble(RMCPar[5].Substring(0, 2));
                    LatM = Convert.ToDouble(RMCPar[5].Substring(2));
                }
                RMC.Long = LatD + (LatM / 60.0);
                if (RMCPar[6] == "W") { RMC.Long *= -1; }
                LlaCurrent.Longitude = RMC.Long;
                LlaCurrent.Altitude = 0;
                // Knots to km/h: 22.4 knots becomes 41.48 km/h.
                RMC.Speed =Convert.ToSingle(RMCPar[7])*1.852f;
                RMC.Cog =Convert.ToSingle(RMCPar[8]);
                // Stored raw as ddmmyy for TimeByItem.UpdateInfo and UpdateMsn2KGPD.
                RMC.Date = RMCPar[9];
                
            }
            catch { }
        }//
        public void SendCommandAsciiAbbre(string command)
        {
            if(serialPort1.IsOpen)
            {
                // The command gets a CR LF line ending; when the port is closed nothing is sent
                // and nothing is reported.
                serialPort1.Write(command + "\r\n");
            }
        }//fin de SendCommandAsciiAbbre
        //
        public void UpdateMsn2KGCSGF()
        {
            // Degrees to radians scaled by 10000: 84.4 degrees is 1.47305 rad, stored as 14730;
            // speed in km/h times 1000/36 is m/s times 100, so 41.48 km/h becomes 1152.
            N2K_GPS_COURSE_SPEED_GROUND_FAST_T1.CourseOverGround = (UInt16)(NmeaUbloxComSms.RMC.Cog * Math.PI / 180.0 * 10000.0);
            N2K_GPS_COURSE_SPEED_GROUND_FAST_T1.SpeedOverGround=(UInt16)(NmeaUbloxComSms.RMC.Speed * 1000.0f/36.0f);
        }//
        //
        public static void ProcessMsnGSA()
        {

        }
        
        public void UpdateMsn2KGPF()
        {
            // Degrees scaled by 1e7: 48.1173 becomes 481173000, and south or west values stay
            // negative.
            N2K_GPS_POSITION_FAST_T1.Latitude = (int)(NmeaUbloxComSms.RMC.Lat * 10000000.0);
            N2K_GPS_POSITION_FAST_T1.Longitude = (int)(NmeaUbloxComSms.RMC.Long * 10000000.0);
        }
        public Nmea2KSoport.N2K_GPS_POSITION_FAST_T N2K_GPS_POSITION_FAST_T1;
        public Nmea2KSoport.N2K_GPS_POSITION_DATA_T  N2K_GPS_POSITION_DATA_T1=new Nmea2KSoport.N2K_GPS_POSITION_DATA_T();
        public Nmea2KSoport.N2K_GPS_COURSE_SPEED_GROUND_FAST_T N2K_GPS_COURSE_SPEED_GROUND_FAST_T1;
        //
        public void UpdateMsn2KGPD()
        {
            // Fills the position-data message from both RMC (date) and GGA (time, position,
            // quality); any exception is swallowed, leaving later fields unchanged.
            try
            {
                N2K_GPS_POSITION_DATA_T1.SID = 0;
                // With no RMC parsed yet, PosDate keeps its previous value.
                if (NmeaUbloxComSms.RMC.Date != null)
                {
                    DateTime Date2 = new DateTime(2000 +Convert.ToInt32(NmeaUbloxComSms.RMC.Date.Substring(4, 2)),
                                          Convert.ToInt32(NmeaUbloxComSms.RMC.Date.Substring(2, 2)), 
                                          Convert.ToInt32(NmeaUbloxComSms.RMC.Date.Substring(0, 2)));
                    DateTime Epoch = new DateTime(1970, 1, 1);

                    TimeSpan Dia = Date2 - Epoch;
                    // Days since 1970-01-01: Date "010124" becomes 2024-01-01, which is 19723
                    // days.
                    N2K_GPS_POSITION_DATA_T1.PosDate = (UInt16)Dia.Days;
                }
                // Seconds times 10000: 45319 s becomes 453190000.
                N2K_GPS_POSITION_DATA_T1.PosTime=(UInt32)(NmeaUbloxComSms.GGA.TimeSeg*10000);
                // Degrees times 1e16 as a 64-bit value, split into its low 32 bits here and its
                // high 32 bits on the next line.
                N2K_GPS_POSITION_DATA_T1.LatitudeLow=(UInt32)(Int64)(NmeaUbloxComSms.GGA.Lat*1e+16);
                N2K_GPS_POSITION_DATA_T1.LatitudeHigh=(Int32)((Int64)(NmeaUbloxComSms.GGA.Lat*1e+16)>>32);
                N2K_GPS_POSITION_DATA_T1.LongitudeLow=(UInt32)(Int64)(NmeaUbloxComSms.GGA.Long*1e+16);
                N2K_GPS_POSITION_DATA_T1.LongitudeHigh=(Int32)((Int64)(NmeaUbloxComSms.GGA.Long*1e+16)>>32);
                N2K_GPS_POSITION_DATA_T1.AltitudeLow=(UInt32)(NmeaUbloxComSms.GGA.alt*1e+6);
                // 4294.97 is close to 2^32 / 1e6, so this approximates the upper 32 bits of
                // altitude times 1e6.
                N2K_GPS_POSITION_DATA_T1.AltitudeHigh=(Int32)(NmeaUbloxComSms.GGA.alt/4294.97);
                // Fix quality goes in the upper four bits: RTK fixed (4) becomes 0x40.
                N2K_GPS_POSITION_DATA_T1.TypeOfSystem_GNSSMethod=(byte)((byte)NmeaUbloxComSms.GGA.Quality1 << 4);
                N2K_GPS_POSITION_DATA_T1.GNSSIntegrity_Rvd=Nmea2KSoport.GNSS_INTEGRITY_E.SAFE;
                N2K_GPS_POSITION_DATA_T1.NumberOfSVs=NmeaUbloxComSms.GGA.NumSV;
                // HDOP 0.9 becomes 90; GeoidalSeparation below uses the same scale of 100.
                N2K_GPS_POSITION_DATA_T1.HDOP=(Int16)(NmeaUbloxComSms.GGA.HDOP*100);
                N2K_GPS_POSITION_DATA_T1.PDOP =0;
                N2K_GPS_POSITION_DATA_T1.GeoidalSeparation=(Int32)(NmeaUbloxComSms.GGA.sep*100);
                N2K_GPS_POSITION_DATA_T1.NumberOfReferenceStations= 0;
                N2K_GPS_POSITION_DATA_T1.ReferenceStationType1_ReferenceStationID1=0;
                N2K_GPS_POSITION_DATA_T1.AgeOfDGNSSCorrections1 = 0;
                N2K_GPS_POSITION_DATA_T1.ReferenceStationTypeN_ReferenceStationIDN = 0;
                N2K_GPS_POSITION_DATA_T1.AgeOfDGNSSCorrectionsN = 0;
            }
            catch { }
        }//fin del UpdateMsn2KGPD
        //
        void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string TmpString = string.Empty;
            byte [] Buffer;
            #region Read the serial Port and stream to string
            string BackMsn = String.Empty;
            // Reads only the bytes already buffered when the event fires; the rest arrives in
            // later events.
            int CuantyBytesRead = serialPort1.BytesToRead;
            Buffer = new byte[CuantyBytesRead];
            try
            {
                serialPort1.Read(Buffer, 0, CuantyBytesRead);
                BackMsn = System.Text.Encoding.UTF8.GetString(Buffer, 0, Buffer.Length);
                // Earlier incomplete text is kept in front so a sentence split across two events
                // is joined.
                Rs232.FrameBack += BackMsn;
                #region original 
                // The last element is whatever follows the final newline (empty if the data ended
                // with one) and is kept for the next event; each earlier element is a complete
                // line.
                string[] TmpFrameLine = Rs232.FrameBack.Split('\n');
                if (TmpFrameLine.Length > 1)
                {
                    NmeaUbloxComSms.Rs232.ThereIsComunication = true;
                    NmeaUbloxComSms.Rs232.FrameBack = TmpFrameLine[TmpFrameLine.Length - 1];
                    for (int j = 0; j < TmpFrameLine.Length - 1; j++)
                    {
                        // The extracted checksum is compared with a recomputed one, whose returned
                        // string is parsed as hex after dropping its first character.
                        byte Checksum = CFuncionesRS232.ChecksumNMEAExtract(TmpFrameLine[j]);
                        if (Checksum == byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(TmpFrameLine[j]).Substring(1), System.Globalization.NumberStyles.HexNumber))
                        {
                            NmeaUbloxComSms.Rs232.CheckComunication = 0;
                            string[] TmpStg = TmpFrameLine[j].Split(',');
                            // Characters 3 to 5 of the first field give the sentence type, so
                            // "$GPGGA" and "$GNGGA" both yield "GGA"; other types pass the
                            // checksum but are not stored.
                            TmpString = TmpStg[0].Substring(3, 3);
                            if (TmpString == "GGA")
                            {
                                NmeaUbloxComSms.Rs232.FrameGGAString = TmpFrameLine[j];
                                NmeaUbloxComSms.Rs232.FrameGGANew = true;
                            }
                            if (TmpString == "RMC")
                            {
                                NmeaUbloxComSms.Rs232.FrameRMCString = TmpFrameLine[j];
                                NmeaUbloxComSms.Rs232.FrameRMCNew = true;
                            }
                        }
                        else
                        {
                            NmeaUbloxComSms.Rs232.CountErroresChecksum++;
                        }
                    }//end for
                }//fin del if del new Family 
                #endregion
            }
            catch { NmeaUbloxComSms.Rs232.CountErroresRs232++; }
            #endregion
        }//fin del delegate DataReceived
        //
        public static void ProcessMsnGGA()
        {
            // Parses Rs232.FrameGGAString; as with RMC, a failure part way through leaves earlier
            // fields updated and later ones unchanged.
            try
            {
                string GGAString = NmeaUbloxComSms.Rs232.FrameGGAString;
                string[] GGAPar=GGAString.Split(',');
                //
                float TimeH = Convert.ToSingle(GGAPar[1].Substring(0, 2));
                float TimeM = Convert.ToSingle(GGAPar[1].Substring(2, 2));
                float TimeS = Convert.ToSingle(GGAPar[1].Substring(4));
                // Example: "123519.00" gives 12*3600 + 35*60 + 19 = 45319 seconds.
                GGA.TimeSeg = (TimeH * 60 * 60) + (TimeM * 60) + TimeS;
                //
                float LatD = Convert.ToSingle(GGAPar[2].Substring(0,2));
                float LatM = Convert.ToSingle(GGAPar[2].Substring(2));
                GGA.Lat= LatD + (LatM / 60.0f);
                if (GGAPar[3] == "S") { GGA.Lat *= -1; }
                //
                LatD = Convert.ToSingle(GGAPar[4].Substring(0, 3));
                LatM = Convert.ToSingle(GGAPar[4].Substring(3));
                GGA.Long = LatD + (LatM / 60.0f);
                if (GGAPar[5] == "W") { GGA.Long *= -1; }
                //
                GGA.Quality1=(Quality)Convert.ToByte(GGAPar[6]);
                switch (GGA.Quality1)
                {
                    case Quality.No_Fix_Invalid:
                        NmeaUbloxComSms.Status.SignAvailable = false;
                        GGA.Quality1Letter = "A";
                        break;
                    case Quality.StandardGPS_2D_3D:
                        NmeaUbloxComSms.Status.SignAvailable = true;
                        GGA.Quality1Letter = "G";
                        break;
                    case Quality.DifferentialGPS:
                        NmeaUbloxComSms.Status.SignAvailable = true;
                        GGA.Quality1Letter = "D";
                        break;
                    case Quality.RTKfixedSolution:
                        NmeaUbloxComSms.Status.SignAvailable = true;
                        GGA.Quality1Letter = "R";
                        break;
                    case Quality.RTKfloatSolution:
                        NmeaUbloxComSms.Status.SignAvailable = true;
                        GGA.Quality1Letter = "F";
                        break;
                    case Quality.DeadReckoningMode:
                        NmeaUbloxComSms.Status.SignAvailable = false;
                        GGA.Quality1Letter = "E";
                        break;
                    case Quality.ManualImputMode:
                        NmeaUbloxComSms.Status.SignAvailable = false;
                        GGA.Quality1Letter = "M";
                        break;
                    case Quality.SimulatorMode:
                        NmeaUbloxComSms.Status.SignAvailable = false;
                        GGA.Quality1Letter = "S";
                        break;
                    case Quality.Waas:
                        NmeaUbloxComSms.Status.SignAvailable = true;
                        GGA.Quality1Letter = "W";
                        break;
                    default: 
                        NmeaUbloxComSms.Status.SignAvailable = false;
                        GGA.Quality1Letter = "A";
                        break;
                }
                if (!NmeaUbloxComSms.Status.SignAvailable) { GGA.NumSV = 0; }
                //
                GGA.NumSV=Convert.ToByte(GGAPar[7]);
                GGA.HDOP = Convert.ToSingle(GGAPar[8]);
                GGA.alt = Convert.ToSingle(GGAPar[9]);
                // Replaces the 0 that ProcessMsnRMC writes to LlaCurrent.Altitude.
                LlaCurrent.Altitude = GGA.alt;
                // Field 11 is used because in a GGA sentence field 10 holds the altitude unit.
                GGA.sep = Convert.ToSingle(GGAPar[11]);
                
            }
            catch { }
        }//fin del UpdateGGA

    }//fin de la clase nmea
}//fin del namesapace
