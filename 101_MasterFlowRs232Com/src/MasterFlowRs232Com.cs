using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using _FuncionesRS232;

namespace _MasterFlowRs232Com
{
    /// <summary>
    /// The flow master module on its serial port: "$PSCG" frames with an NMEA checksum, as the
    /// section module uses. In: "$PSCG,01,27,PP," (bit 0 of PP: master switch on) and
    /// "$PSCG,02,27,LxM,LxHa,LLLL," (flow, dose and tank level in hex). Out: the tank level, the
    /// speed, the applied quantity and its reset, and the board frame.
    /// </summary>
    public class MasterFlowRs232Com : Component
    {
        //---Evento cambia el estado del maestro
        public event EventHandler ChangeMaster;

        protected virtual void OnChangeMaster(EventArgs e)
        {
            if (ChangeMaster != null)
                ChangeMaster(this, e);
        }

        private IContainer components;
        public SerialPort serialPort1;

        public bool EnableModulo;
        public bool EnableUseMaster;
        public bool EnableUseFlow;
        /// <summary>Working width in metres, sent with the speed.</summary>
        public float AnchoLabor;
        /// <summary>Flowmeter pulses per litre, sent with the speed.</summary>
        public int Resolution;

        public MasterFlowRs232Com()
        {
            InitializeComponent();
        }
        public MasterFlowRs232Com(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// All members are static, so every instance shares one set of frames and counters.
        /// </summary>
        public struct Rs232
        {
            public static int CountErroresChecksum;
            public static int CountErroresRs232;
            public static string Frame_27_01_String;
            public static bool Frame_27_01_New = false;
            public static string Frame_27_02_String;
            public static bool Frame_27_02_New = false;
            public static int CheckComunication = 0;
            public static string FrameBack = string.Empty;
        }

        public static class Status
        {
            public static bool Master;
            public static bool FailComm;
            public static ushort LevelTank;
            public static float LxM;
            public static float LxHa;
        }

        /// <summary>Sends the tank level, four hex digits: 1000 gives "03E8".</summary>
        public void UpdateLevelTank(uint Level)
        {
            Status.LevelTank = (ushort)Level;
            Send("$PSCG,01," + string.Format("{0:X4}", Level) + ",");
        }

        /// <summary>Sends the speed (km/h) with the working width and the flowmeter resolution.</summary>
        public void UpdateSpeed(float Speed)
        {
            Send("$PSCG,02," + Speed.ToString("F1", CultureInfo.InvariantCulture) + "," + AnchoLabor.ToString("F2", CultureInfo.InvariantCulture) + "," + Resolution.ToString(CultureInfo.InvariantCulture) + ",");
        }

        /// <summary>Sends the quantity already applied in the job, so the module goes on from it.</summary>
        public void UpdateInfoApllied(float Applied)
        {
            Send("$PSCG,03," + Applied.ToString("F1", CultureInfo.InvariantCulture) + ",");
        }

        public void UpdateResetApllied()
        {
            Send("$PSCG,04,");
        }

        /// <summary>
        /// Sent every cycle: keeps the board's outputs powered for the functions in use (bit 0
        /// master, bit 1 flow).
        /// </summary>
        public void TramaVccBoard()
        {
            byte Use = 0;
            if (EnableUseMaster) { CFuncionesRS232.BitSet(ref Use, 0); }
            if (EnableUseFlow) { CFuncionesRS232.BitSet(ref Use, 1); }
            Send("$PSCG,05," + string.Format("{0:X2}", Use) + ",");
        }

        /// <summary>
        /// Called once a cycle: after more than 5 cycles without a valid frame the link counts as
        /// failed. A valid frame clears it.
        /// </summary>
        public void UpdateFailComm()
        {
            Rs232.CheckComunication++;
            if (Rs232.CheckComunication > 5)
            {
                Status.FailComm = true;
            }
        }

        /// <summary>
        /// Frames given while the port is closed and the module enabled (a job opened or started
        /// while the dialogs hold the ports closed); they go out, in order, before the next frame.
        /// </summary>
        private string pending = string.Empty;

        private void Send(string msn)
        {
            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";
            if (serialPort1.IsOpen) { serialPort1.Write(pending + msn); pending = string.Empty; }
            else if (EnableModulo) { pending += msn; }
        }

        /// <summary>Master frame: raises ChangeMaster when the master switch turns on or off.</summary>
        public void ProcessMsn27_01()
        {
            try
            {
                string[] DataSplit = Rs232.Frame_27_01_String.Split(',');
                bool Master = CFuncionesRS232.IsBitSet(Convert.ToByte(DataSplit[3], 16), 0);
                if (Master != Status.Master)
                {
                    Status.Master = Master;
                    OnChangeMaster(EventArgs.Empty);
                }
            }
            catch
            {
            }
        }

        /// <summary>Flow frame: litres a minute, litres a hectare and the tank level.</summary>
        public void ProcessMsn27_02()
        {
            try
            {
                string[] DataSplit = Rs232.Frame_27_02_String.Split(',');
                Status.LxM = Convert.ToSingle(DataSplit[3], CultureInfo.InvariantCulture);
                Status.LxHa = Convert.ToSingle(DataSplit[4], CultureInfo.InvariantCulture);
                Status.LevelTank = Convert.ToUInt16(DataSplit[5], 16);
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
        /// Runs on the port's thread: keeps whole lines whose checksum matches, stores frames 27_01
        /// and 27_02 and raises their New flag; Process* parse them on the caller's thread.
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
                            Rs232.CheckComunication = 0;
                            Status.FailComm = false;
                            string[] fields = lines[i].Split(',');
                            if (fields[2] == "27" && fields[1] == "01")
                            {
                                Rs232.Frame_27_01_String = lines[i];
                                Rs232.Frame_27_01_New = true;
                            }
                            else if (fields[2] == "27" && fields[1] == "02")
                            {
                                Rs232.Frame_27_02_String = lines[i];
                                Rs232.Frame_27_02_New = true;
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
