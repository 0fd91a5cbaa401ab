using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using _FuncionesRS232;

namespace _SwicherRs232Com
{
    /// <summary>
    /// The switch box on its serial port: "$PSCG,01,28,PP,SSSS," with an NMEA checksum. Bits of
    /// PP: 0 master, 1 sections mode, 2 pressure plus, 3 pressure minus; SSSS: one bit a section.
    /// </summary>
    public class SwicherRs232Com : Component
    {
        public event EventHandler ChangeMaster;
        public event EventHandler ChangeSection;
        public event EventHandler ChangePressure;
        public event EventHandler ChangeModeSection;

        protected virtual void OnChange(EventHandler Handler)
        {
            if (Handler != null)
                Handler(this, EventArgs.Empty);
        }

        private IContainer components;
        public SerialPort serialPort1;

        public static bool EnableModulo;

        public SwicherRs232Com()
        {
            InitializeComponent();
        }
        public SwicherRs232Com(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public struct Rs232
        {
            public static int CountErroresChecksum;
            public static int CountErroresRs232;
            public static string Frame_28_01_String;
            public static bool Frame_28_01_New = false;
            public static string FrameBack = string.Empty;
        }

        public static class Status
        {
            public static bool Master;
            public static bool ModeSect;
            public static bool Plus;
            public static bool Minus;
            public static ushort Sections;
        }

        /// <summary>Reads the switches and raises an event for each group that changed.</summary>
        public void ProcessMsn28_01()
        {
            try
            {
                string[] DataSplit = Rs232.Frame_28_01_String.Split(',');
                byte Param = Convert.ToByte(DataSplit[3], 16);
                ushort Sections = Convert.ToUInt16(DataSplit[4], 16);

                bool Master = CFuncionesRS232.IsBitSet(Param, 0);
                bool ModeSect = CFuncionesRS232.IsBitSet(Param, 1);
                bool Plus = CFuncionesRS232.IsBitSet(Param, 2);
                bool Minus = CFuncionesRS232.IsBitSet(Param, 3);

                if (Master != Status.Master)
                {
                    Status.Master = Master;
                    OnChange(ChangeMaster);
                }
                if (ModeSect != Status.ModeSect)
                {
                    Status.ModeSect = ModeSect;
                    OnChange(ChangeModeSection);
                }
                if (Plus != Status.Plus || Minus != Status.Minus)
                {
                    Status.Plus = Plus;
                    Status.Minus = Minus;
                    OnChange(ChangePressure);
                }
                if (Sections != Status.Sections)
                {
                    Status.Sections = Sections;
                    OnChange(ChangeSection);
                }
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

        private void InitializeComponent()
        {
            components = new Container();
            serialPort1 = new SerialPort(components);
            serialPort1.BaudRate = 19200;
            serialPort1.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
            _SerialPoller.SerialPoller.Watch(serialPort1, serialPort1_DataReceived);
        }

        /// <summary>
        /// Runs on the port's thread: stores each 28_01 frame whose checksum matches and raises
        /// its New flag; ProcessMsn28_01 parses it on the caller's thread.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int bytesToRead = serialPort1.BytesToRead;
            byte[] buffer = new byte[bytesToRead];
            try
            {
                serialPort1.Read(buffer, 0, bytesToRead);
                Rs232.FrameBack += Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                string[] lines = Rs232.FrameBack.Split('\n');
                if (lines.Length > 1)
                {
                    Rs232.FrameBack = lines[lines.Length - 1];
                    for (int i = 0; i < lines.Length - 1; i++)
                    {
                        byte checksum = CFuncionesRS232.ChecksumNMEAExtract(lines[i]);
                        if (checksum == byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(lines[i]).Substring(1), NumberStyles.HexNumber))
                        {
                            string[] fields = lines[i].Split(',');
                            if (fields[2] == "28" && fields[1] == "01")
                            {
                                Rs232.Frame_28_01_String = lines[i];
                                Rs232.Frame_28_01_New = true;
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
                Rs232.CountErroresRs232++;
            }
        }
    }
}
