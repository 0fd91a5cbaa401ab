/*
 * Reads NMEA-style sentences from a serial port at 38400 baud, joins partial reads into
 * newline-terminated lines, checks each line's checksum, and stores the sentence whose type field
 * matches a looked-up value in shared static fields. A Windows Forms timer, started and stopped
 * through EnableModule, writes a counter-bearing string to the port once a second while the port
 * is open. The nested static types hold the shared state: the receive handler fills Rs232,
 * Status.Update samples and clears its communication flag, and TimeByItem.UpdateInfo parses
 * RMC.Date. All instances share these fields because they are static.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Timers;
using _FuncionesRS232;
using System.Windows.Forms;





namespace _ToolMonitorRunApp
{
    [ToolboxBitmapAttribute("D:\\Lormelix\\Privator\\Mapeador\\SITEMA NUEVO\\LIBRERIAS TERMINADAS\\ToolMonitorRunApp\\NmeaUbloxComV02\\Antena5.bmp")]
    public class ToolMonitorRunApp : Component
    {
        public string PathWorks;
        private bool _EnableModule = false;
        private IContainer components;
        public SerialPort serialPort1;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Incremented before each write, so the first message sent carries 1.
        /// </summary>
        private int ContSirv = 0;

        public ToolMonitorRunApp()
        {
            InitializeComponent();
        }
        public ToolMonitorRunApp(IContainer container)
        {
            // Adding to the container first lets the container dispose this component with its
            // other members.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Setting true starts the one-second timer and false stops it; the serial port is neither
        /// opened nor closed here.
        /// </summary>
        public Boolean EnableModule
        {
            get
            {
                return _EnableModule;

            }
            set
            {
                _EnableModule = value;
                timer1.Enabled = _EnableModule;
            }
        }

        public static void ProcessMsnRMC()
        {
            try
            {
                string[] _FramekRMCspl = Rs232.FrameRMCString.Split(',');
            }
            catch
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The same handler is subscribed to DataReceived and also passed to SerialPoller.Watch; no
        /// port name is set and the port is not opened, so callers must configure and open the
        /// public serialPort1.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            serialPort1 = new SerialPort(components);
            timer1 = new System.Windows.Forms.Timer();
            serialPort1.BaudRate = 38400;
            serialPort1.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
            _SerialPoller.SerialPoller.Watch(serialPort1, serialPort1_DataReceived);
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
        }

        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string frameType = string.Empty;
            string received = string.Empty;
            // BytesToRead is sampled once, so bytes that arrive after this wait for the next call.
            int bytesToRead = serialPort1.BytesToRead;
            byte[] buffer = new byte[bytesToRead];
            try
            {
                serialPort1.Read(buffer, 0, bytesToRead);
                received = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                Rs232.FrameBack += received;
                // Example: FrameBack "$AB" plus received "CD*1F\n$XY" splits into two pieces; the
                // first is checked and "$XY" is kept.
                string[] lines = Rs232.FrameBack.Split('\n');
                // With no newline yet, the whole text stays in FrameBack and ThereIsComunication
                // is left unchanged.
                if (lines.Length > 1)
                {
                    Rs232.ThereIsComunication = true;
                    // the last piece is an incomplete sentence kept for the next read
                    Rs232.FrameBack = lines[lines.Length - 1];
                    for (int i = 0; i < lines.Length - 1; i++)
                    {
                        byte checksum = CFuncionesRS232.ChecksumNMEAExtract(lines[i]);
                        // The generated checksum string loses its first character and is parsed as
                        // hex; a parse failure throws and is counted below.
                        byte expected = byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(lines[i]).Substring(1), NumberStyles.HexNumber);
                        if (checksum == expected)
                        {
                            Rs232.CheckComunication = 0;
                            string[] fields = lines[i].Split(',');
                            // Takes characters 3 to 5 of the first field, e.g. "$ABXYZ" gives
                            // "XYZ"; a first field shorter than six characters throws.
                            frameType = fields[0].Substring(3, 3);
                            if (frameType == LookupCache.GetString(-788987938))
                            {
                                // Only the latest matching sentence is kept; FrameRMCNew is set
                                // here but not cleared in this code, so the reader must reset it.
                                Rs232.FrameRMCString = lines[i];
                                Rs232.FrameRMCNew = true;
                            }
                        }
                        else
                        {
                            Rs232.CountErroresChecksum++;
                        }
                    }
                }
            }
            catch
            {
                // An exception from any line stops the rest of this batch, and those sentences are
                // not retried.
                Rs232.CountErroresRs232++;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The counter advances even while the port is closed, so the numbers sent can skip
            // values.
            ContSirv++;
            if (serialPort1.IsOpen)
            {
                serialPort1.Write(LookupCache.GetString(-788987948) + ContSirv.ToString() + LookupCache.GetString(-788987968));
            }
        }

        public struct  Rs232

        {
            public static int CountErroresChecksum;
            public static int CountErroresRs232;
            public static string FrameGGAString;
            public static string FrameRMCString;
            public static string FrameGSAString;
            public static int CuentaFirstMessage = 3;
            public static bool FirstMessage = true;
            public static bool FrameGGANew = false;
            public static bool FrameRMCNew = false;
            public static bool FrameGSANew = false;
            public static int CheckComunication = 0;
            public static bool ThereIsComunication = false;
            /// <summary>
            /// Holds the unfinished tail of the stream between reads.
            /// </summary>
            public static string FrameBack = "";
        }

        public static class Status
        {
            public static bool SignAvailable;
            public static bool ThereIsComm;
            public static bool PortCanNotOpened;
            /// <summary>
            /// Copies the flag and then clears it, so ThereIsComm is true only if a complete line
            /// arrived since the previous call; SignAvailable is only ever cleared here.
            /// </summary>
            public static void  Update()
            {
                ThereIsComm = Rs232.ThereIsComunication;
                if (!ThereIsComm) SignAvailable = false;
                Rs232.ThereIsComunication = false;
            }
        }

        public struct TimeByItem
        {
            public static UInt16 Anio;
            public static UInt16 Mes;
            public static UInt16 Dia;
            public static UInt16 Hora;
            public static UInt16 Min;
            public static UInt16 Seg;
            /// <summary>
            /// Expects RMC.Date as six digits ddmmyy, e.g. "010203" gives Dia 1, Mes 2, Anio 3; a
            /// null or shorter string throws, and Hora, Min and Seg are not set here.
            /// </summary>
            public static void UpdateInfo()
            {
                string an = RMC.Date.Substring(4, 2).ToString();
                string me = RMC.Date.Substring(2, 2);
                string ds = RMC.Date.Substring(0, 2);
                Anio = Convert.ToUInt16(an);
                Mes = Convert.ToUInt16(me);
                Dia = Convert.ToUInt16(ds);
            }

        }

        public struct RMC
        {
            public static string Time;
            public static float TimeSeg;
            public static StatusData Status1;
            public static double Lat;
            public static double Long;
            public static float Speed;
            public static float Cog;
            public static float CogRad;
            public static  string Date;
        }

        /// <summary>
        /// Backed by byte: NavigationsReceverWarning is 0 and DataValid is 1.
        /// </summary>
        public enum StatusData : byte
        {
            NavigationsReceverWarning,
            DataValid
           }
    }
}
