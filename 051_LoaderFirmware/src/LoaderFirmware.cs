/*
 * Windows Forms dialog that sends a firmware file to a device, either over a serial port or over a
 * CAN channel, and that can also hand the serial port to the FirmwareUpdater library for a second
 * kind of firmware. The UI thread loads the chosen file into the static UpdateSession state. An
 * update button then starts a worker thread (UpdateEthernet for serial, UpdateCAN for CAN), while
 * the UI thread polls the static updateStatus and Percentage every 100 ms. Each worker reads the
 * device's product code and compares it with the one from the file, asks the device to enter
 * update mode, and sends every line starting with ':' until each is acknowledged. The worker ends
 * by writing its outcome to updateStatus and errorStatus. Serial traffic goes through the static
 * serialPortA, which must be set before the thread starts; CAN messages are split by Link_Send and
 * reassembled by ProcessPackage, and EventFF5300 fills the one-slot mailboxes that the Link_Get
 * methods empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;

using _MensajesPro;
using _GuruCanComm;
using _GetStringIdiomaLight;
using _SelectFileEx;
using Privator.Firmware.Valdetix;
using _TeclaFPSimple;

namespace _LoaderFirmware
{
    public partial class LoaderFirmware : Form
    {
        private IContainer components;

        /// <summary>
        /// CAN link. InitializeComponent subscribes EventFF5300 to its EventFF53 event, and the
        /// Link_ methods write frames through its flexCAN member and pump incoming events with
        /// UpdateEvent.
        /// </summary>
        private GuruCanComm guruCanComm;

        private TabPage tabPageDesincU;
        private Panel panelSelectFirmware;
        private ComboBox comboBoxRate;
        private Label labelRate;
        private Label labelPorts;
        private ComboBox comboBoxPorts;
        private TeclaFPSimple teclaFPSimpleSelectType;
        private Panel panelProgress1;
        private Label labelLecture;
        private ProgressBar progressBar;
        private Button buttonUpdate;
        private Button buttonSelectFile;
        private TabControl tabControlDescU;

        //Variables para el puerto serie
        private static Thread threadSerialPort;
        /// <summary>
        /// Port used by the serial worker thread. Every read and write in the UpdateEthernet_ and
        /// WriteFF05 methods goes through it, so Update(SerialPort) assigns it before starting the
        /// thread.
        /// </summary>
        private static SerialPort serialPortA;

        /// <summary>
        /// Resolved once in the type initializer. COMM_PORTS_FILE_NAME is the port list file read
        /// from the application folder. PortOpenIndex picks one of the two KEY values, and
        /// InitComboPortFromList looks for that value in the last field of each line.
        /// </summary>
        private static readonly string COMM_PORTS_FILE_NAME = StringTable.bb(1685404483);
        private static readonly string COMM_PORTS_FILE_NAME_KEY_SERIAL = StringTable.bb(1685404453);
        private static readonly string COMM_PORTS_FILE_NAME_KEY_CAN = StringTable.bb(1685404465);
        /// <summary>
        /// Matched exactly against the first field of each port list line to choose the PortType,
        /// and matched as a prefix of the selected entry's text in buttonUpdate_Click.
        /// </summary>
        private static readonly string PORT_TYPE_NAME_SERIAL = StringTable.bb(1685404434);
        private static readonly string PORT_TYPE_NAME_CAN = StringTable.bb(1685404424);
        /// <summary>
        /// LoadHexFile uses PRODUCT_LINE_PREFIX to find the line holding the product code, and
        /// PRODUCT_CODE_PATTERN as the regular expression that extracts its decimal value.
        /// </summary>
        private static readonly string PRODUCT_LINE_PREFIX = StringTable.bb(1685404414);
        private static readonly string PRODUCT_CODE_PATTERN = StringTable.bb(1685404402);
        /// <summary>
        /// Written as text to serialPortDev by WriteFF06 and WriteFF07, around every
        /// FirmwareUpdater exchange.
        /// </summary>
        private static readonly string PASSTHROUGH_OPEN = StringTable.bb(1685404292);
        private static readonly string PASSTHROUGH_CLOSE = StringTable.bb(1685404271);
        /// <summary>
        /// Prepended to the selected entry's port name to form the name passed to
        /// guruCanComm.OpenPort.
        /// </summary>
        private static readonly string CAN_PORT_PREFIX = StringTable.bb(1685404241);

        /// <summary>
        /// Copied from UpdateSession.filePathValue when UpdateEthernet or UpdateCAN starts, and
        /// opened by the matching SendCommand method.
        /// </summary>
        private string firmwareFilePath = string.Empty;
        /// <summary>
        /// Filled from the device's reply by UpdateEthernet_ReadParameterProductType, which first
        /// points it at defaultProductType.
        /// </summary>
        private DeviceId readProductType;
        private DeviceId defaultProductType = new DeviceId(255, 255, 255, 255);
        /// <summary>
        /// Message sequence number placed in the high nibble of byte 0 of each CAN message.
        /// Link_Send and Link_SendCode add 2 and wrap to 0 at 15 or more, so it cycles 2, 4, ...,
        /// 14, 0. The shifted value therefore stays within a byte (14 &lt;&lt; 4 = 224).
        /// </summary>
        private int _sendingCounter;
        /// <summary>
        /// Source address written into byte 3 of every outgoing CAN first frame. Selecting a CAN
        /// port replaces it with the port name parsed as hex.
        /// </summary>
        private byte src_addr = 230;
        /// <summary>
        /// Address that a first response frame must carry in byte 3; ProcessPackage drops messages
        /// addressed to any other value.
        /// </summary>
        private byte _src_addr = 128;
        /// <summary>
        /// available and responseCode form a one-slot mailbox. EventFF5300 fills them when a
        /// command-2 response completes, and Link_GetResponseQueue empties them, returning 255 when
        /// nothing is waiting.
        /// </summary>
        private bool available;
        private byte responseCode = 255;
        /// <summary>
        /// productTypeAvailable and receivedProductType form the same kind of mailbox for command-3
        /// responses. The single DeviceId instance is overwritten by each such response.
        /// </summary>
        private bool productTypeAvailable;
        private DeviceId receivedProductType = new DeviceId();
        /// <summary>
        /// Keeps the reassembly state between calls to ProcessPackage. A frame with a new sequence
        /// number discards any partly received message.
        /// </summary>
        private FrameParser responseParser = new FrameParser();
        private Mensaje cMgs = new Mensaje();

        /// <summary>
        /// Serial port opened by OpenPort from the combo selections. It is the port handed both to
        /// Update(SerialPort) and to FirmwareUpdater.
        /// </summary>
        private SerialPort serialPortDev;

        /// <summary>
        /// selectPath is the folder of the running assembly, and path2 is its Firmwares subfolder,
        /// which the file dialog lists.
        /// </summary>
        private string selectPath;
        private string path2;
        /// <summary>
        /// Language value passed through to the SelectFile dialog.
        /// </summary>
        private int idioma;
        /// <summary>
        /// When the port list is loaded, 0 selects the serial key and any other value the CAN key.
        /// The four-argument constructor forces values outside 0..1 to 1.
        /// </summary>
        private int PortOpenIndex;

        #region Estructura
        
        /// <summary>
        /// Result of the last update run, read by the UI once updateStatus leaves InProgress.
        /// UnknownError is set when a run starts, and the workers replace it before they return
        /// normally.
        /// </summary>
        public enum UpdateErrorStatus
        {
            Sucess,
            PortDoesNotExist,
            PortNotOpen,
            ProductTypeDontMatch,
            CommuncationLost,
            DeviceDoesNotRespond,
            FileNotFound,
            UnknownError,
            UserCancel
        }

        /// <summary>
        /// Lifecycle of a run: Idle at type load, InProgress while a worker thread runs, then Done
        /// or Error. The UI polling loops keep waiting while the value is InProgress.
        /// </summary>
        public enum UpdateStatus
        {
            Idle,
            InProgress,
            Error,
            Done
        }

        /// <summary>
        /// Kind of link that a port list entry refers to. It decides whether selecting the entry
        /// opens a serial port or a CAN channel.
        /// </summary>
        public enum PortType
        {
            PORT_TYPE_RS232,
            PORT_TYPE_CAN
        }

        private partial struct PortEntry
        {
            /// <summary>
            /// One entry of the port list file, stored directly as a comboBoxPorts item.
            /// </summary>
            private PortType portType;
            private string portName;
            private string portSpeedList;

            /// <summary>
            /// buttonUpdate_Click tests this text with StartsWith to choose between the serial and
            /// CAN paths, so what GetStringSpeedList returns drives that choice.
            /// </summary>
            public override string ToString()
            {
                return GetStringSpeedList();
            }
        }

        /// <summary>
        /// Four-byte product code with value equality, so the code read from the device can be
        /// compared with the one parsed from the firmware file.
        /// </summary>
        private sealed class DeviceId
        {
            public byte Byte1;
            public byte Byte2;
            public byte Byte3;
            public byte Byte4;

            public DeviceId(byte byte1, byte byte2, byte byte3, byte byte4)
            {
                this.Byte1 = byte1;
                this.Byte2 = byte2;
                this.Byte3 = byte3;
                this.Byte4 = byte4;
            }

            public DeviceId()
            {
            }

            public override bool Equals(Object obj)
            {
                //Check for null and compare run-time types.
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    DeviceId p = (DeviceId)obj;
                    return (Byte1 == p.Byte1) && (Byte2 == p.Byte2) &&
                            (Byte3 == p.Byte3) && (Byte4 == p.Byte4);
                }
            }

            /// <summary>
            /// Combines the four bytes with the usual multiply-by-23-and-add scheme, so codes that
            /// are Equal also hash the same.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = 17;
                hash = hash * 23 + Byte1.GetHashCode();
                hash = hash * 23 + Byte2.GetHashCode();
                hash = hash * 23 + Byte3.GetHashCode();
                hash = hash * 23 + Byte4.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// One reassembled CAN response. Command, Length and Address come from the first frame, and
        /// Payload is 43 bytes long, the same limit Link_Send applies to outgoing text.
        /// </summary>
        private sealed class ResponseFrame
        {
            public UInt16 Command;
            public UInt16 Length;
            public byte Address;
            public byte[] Payload = new byte[7 * 6 + 1];
        }

        /// <summary>
        /// State that ProcessPackage keeps between frames: the sequence and index decoded from byte
        /// 0, the frames seen and expected for the current message, and the ResponseFrame being
        /// filled.
        /// </summary>
        private sealed class FrameParser
        {
            public UInt16 Reserved1;
            public UInt16 ExpectedLength;
            public Int32 ExpectedFrames;
            public UInt16 FrameCount;
            public ResponseFrame Record;
            public UInt16 CurrentSequence;
            public UInt16 FrameIndex;
            public UInt16 Reserved2;
            /// <summary>
            /// 0xff can never equal a 4-bit sequence number, so after a reset the next frame always
            /// starts a new message.
            /// </summary>
            public UInt16 LastSequence = 0xff;
            public ResponseFrame Response = new ResponseFrame();
        }

        private sealed partial class UpdateSession
        {
            /// <summary>
            /// Static state for the selected firmware. The file loaders write it on the UI thread,
            /// and the worker threads and UI polling loops read it. hasFile marks a line-based hex
            /// file and usingFirmwareUpdater a file accepted by FirmwareUpdater; a packed file sets
            /// both.
            /// </summary>
            public static bool hasFile;
            public static string filePathValue;
            public static bool tempFilesCreated;
            public static bool usingFirmwareUpdater;
            public static bool deleteDecodedFile;
            public static string canFilePath;
            public static bool canFileOpened;
            /// <summary>
            /// Divisor for the progress percentage. LoadHexFile starts it at 1 and adds one for
            /// each line beginning with ':'.
            /// </summary>
            public static int totalLines;
            public static bool hasProductInfo;
            /// <summary>
            /// Product code parsed from the hex file; it holds a value from the file only when
            /// hasProductInfo is true.
            /// </summary>
            public static DeviceId productCode;
            public static PortType activePortType;
            /// <summary>
            /// Survives between update attempts, so repeated runs against the same device add up
            /// toward the forced-update threshold in the two EnterUpdateMode methods.
            /// </summary>
            public static int mismatchCount;
        }
        
        /// <summary>
        /// Localized strings loaded by InitLoaderFirmware. They are static, so the last form
        /// initialized sets them for every instance.
        /// </summary>
        private struct UiTexts
        {
            public static string AppTitle;
            public static string DeviceNotRespondingMessage;
            public static string ProgressLabelText;
            public static string ProgressLabelFormat;
            public static string UpdateButtonText;
            public static string OpenFileButtonText;
            public static string TabTitleText;
            public static string PortErrorCaption;
            public static string ClosePortErrorMessage;
            public static string ClosePortErrorCaption;
            public static string FileNotFoundMessage;
            public static string SuccessMessage;
            public static string ProgressStatusText;
            public static string CommunicationLostMessage;
            public static string ProductMismatchMessage;
            public static string ConfirmQuestionCaption;
            public static string ConfirmQuestionPrefix;
            public static string ConfirmQuestionSuffix;
            public static string LeftLabelText;
            public static string RightLabelText;
            public static string AlreadyOpenMessage;
            public static string NoFileSelectedMessage;
            public static string ErrorMessage;
            public static string FinalStatusText;
        }

        #endregion

        /// <summary>
        /// Static state starts as an idle, successful run with zero progress, and every instance of
        /// the form shares it.
        /// </summary>
        static LoaderFirmware()
        {
            updateStatus = UpdateStatus.Idle;
            errorStatus = UpdateErrorStatus.Sucess;
            Percentage = 0;
        }

        /// <summary>
        /// Leaves PortOpenIndex at 0, so the port list is filtered with the serial key.
        /// </summary>
        public LoaderFirmware(int LanguageToUse, string PortModuleNumber, int PortModuleSpeed)
        {
            this.PortOpenIndex = 0;

            //Idioma seleccionado por defecto
            this.idioma = LanguageToUse;

            //Inicializo el formulario
            this.InitLoaderFirmware(PortModuleNumber, PortModuleSpeed);
        }

        public LoaderFirmware(int LanguageToUse, string PortModuleNumber, int PortModuleSpeed, int DeviceToUse)
        {
            //Sirve para asignar el dispositivo a cargar
            this.PortOpenIndex = DeviceToUse;

            // Out-of-range values fall back to 1, the CAN key; for example, both -3 and 7 become
            // 1.
            if (this.PortOpenIndex > 1 || this.PortOpenIndex < 0)
            {
                this.PortOpenIndex = 1;
            }

            //Idioma seleccionado por defecto
            this.idioma = LanguageToUse;

            //Inicializo el formulario
            this.InitLoaderFirmware(PortModuleNumber, PortModuleSpeed);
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
        /// Builds the controls and wires their events. EventFF5300 is attached to guruCanComm here,
        /// so CAN responses are handled from the moment the form exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoaderFirmware));

            this.tabPageDesincU = new TabPage();
            this.panelSelectFirmware = new Panel();
            this.comboBoxRate = new ComboBox();
            this.labelRate = new Label();
            this.labelPorts = new Label();
            this.comboBoxPorts = new ComboBox();
            this.teclaFPSimpleSelectType = new _TeclaFPSimple.TeclaFPSimple();
            this.panelProgress1 = new Panel();
            this.labelLecture = new Label();
            this.progressBar = new ProgressBar();
            this.buttonUpdate = new Button();
            this.buttonSelectFile = new Button();
            this.tabControlDescU = new TabControl();
            this.guruCanComm = new GuruCanComm(this.components);

            this.tabPageDesincU.SuspendLayout();
            this.panelSelectFirmware.SuspendLayout();
            this.panelProgress1.SuspendLayout();
            this.tabControlDescU.SuspendLayout();
            this.SuspendLayout();

            this.tabPageDesincU.BackColor = System.Drawing.Color.White;
            this.tabPageDesincU.Controls.Add(this.panelSelectFirmware);
            this.tabPageDesincU.Controls.Add(this.teclaFPSimpleSelectType);
            this.tabPageDesincU.Controls.Add(this.panelProgress1);
            this.tabPageDesincU.Controls.Add(this.buttonUpdate);
            this.tabPageDesincU.Controls.Add(this.buttonSelectFile);
            this.tabPageDesincU.Location = new System.Drawing.Point(4, 36);
            this.tabPageDesincU.Name = "tabPageDesincU";
            this.tabPageDesincU.Size = new System.Drawing.Size(784, 412);
            this.tabPageDesincU.Text = "Updater";

            this.panelSelectFirmware.BackColor = System.Drawing.Color.Navy;
            this.panelSelectFirmware.Controls.Add(this.comboBoxRate);
            this.panelSelectFirmware.Controls.Add(this.labelRate);
            this.panelSelectFirmware.Controls.Add(this.labelPorts);
            this.panelSelectFirmware.Controls.Add(this.comboBoxPorts);
            this.panelSelectFirmware.Location = new System.Drawing.Point(3, 85);
            this.panelSelectFirmware.Name = "panelSelectFirmware";
            this.panelSelectFirmware.Size = new System.Drawing.Size(775, 88);

            this.comboBoxRate.BackColor = System.Drawing.Color.White;
            this.comboBoxRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, FontStyle.Bold);
            this.comboBoxRate.Items.Add("2400");
            this.comboBoxRate.Items.Add("4800");
            this.comboBoxRate.Items.Add("9600");
            this.comboBoxRate.Items.Add("19200");
            this.comboBoxRate.Items.Add("38400");
            this.comboBoxRate.Location = new System.Drawing.Point(394, 31);
            this.comboBoxRate.Name = "comboBoxRate";
            this.comboBoxRate.Size = new System.Drawing.Size(377, 48);
            this.comboBoxRate.TabIndex = 12;
            this.comboBoxRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxRate_SelectedIndexChanged);

            this.labelRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, FontStyle.Regular);
            this.labelRate.ForeColor = System.Drawing.Color.White;
            this.labelRate.Location = new System.Drawing.Point(482, -1);
            this.labelRate.Name = "labelRate";
            this.labelRate.Size = new System.Drawing.Size(200, 29);
            this.labelRate.Text = "Speed";
            this.labelRate.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.labelPorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, FontStyle.Regular);
            this.labelPorts.ForeColor = System.Drawing.Color.White;
            this.labelPorts.Location = new System.Drawing.Point(91, -1);
            this.labelPorts.Name = "labelPorts";
            this.labelPorts.Size = new System.Drawing.Size(200, 29);
            this.labelPorts.Text = "Ports";
            this.labelPorts.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.comboBoxPorts.BackColor = System.Drawing.Color.White;
            this.comboBoxPorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, FontStyle.Bold);
            this.comboBoxPorts.Location = new System.Drawing.Point(3, 31);
            this.comboBoxPorts.Name = "comboBoxPorts";
            this.comboBoxPorts.Size = new System.Drawing.Size(377, 48);
            this.comboBoxPorts.TabIndex = 13;
            this.comboBoxPorts.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);

            this.teclaFPSimpleSelectType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaFPSimpleSelectType.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimpleSelectType.ImageBack0")));
            this.teclaFPSimpleSelectType.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimpleSelectType.ImageBack1")));
            this.teclaFPSimpleSelectType.Location = new System.Drawing.Point(709, 340);
            this.teclaFPSimpleSelectType.Name = "teclaFPSimpleSelectType";
            this.teclaFPSimpleSelectType.Size = new System.Drawing.Size(70, 70);
            this.teclaFPSimpleSelectType.TabIndex = 6;
            this.teclaFPSimpleSelectType.Click += new System.EventHandler(this.teclaFPSimpleStart_Click);

            this.panelProgress1.BackColor = System.Drawing.Color.Navy;
            this.panelProgress1.Controls.Add(this.labelLecture);
            this.panelProgress1.Controls.Add(this.progressBar);
            this.panelProgress1.Location = new System.Drawing.Point(3, 342);
            this.panelProgress1.Name = "panelProgress1";
            this.panelProgress1.Size = new System.Drawing.Size(702, 68);

            this.labelLecture.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.labelLecture.ForeColor = System.Drawing.Color.White;
            this.labelLecture.Location = new System.Drawing.Point(3, 1);
            this.labelLecture.Name = "labelLecture";
            this.labelLecture.Size = new System.Drawing.Size(696, 26);
            this.labelLecture.Text = "Reading";

            this.progressBar.Location = new System.Drawing.Point(3, 29);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(696, 35);

            this.buttonUpdate.BackColor = System.Drawing.Color.Navy;
            this.buttonUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, FontStyle.Bold);
            this.buttonUpdate.ForeColor = System.Drawing.Color.White;
            this.buttonUpdate.Location = new System.Drawing.Point(3, 3);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(775, 76);
            this.buttonUpdate.TabIndex = 8;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);

            this.buttonSelectFile.BackColor = System.Drawing.Color.Navy;
            this.buttonSelectFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, FontStyle.Bold);
            this.buttonSelectFile.ForeColor = System.Drawing.Color.White;
            this.buttonSelectFile.Location = new System.Drawing.Point(3, 179);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(771, 76);
            this.buttonSelectFile.TabIndex = 8;
            this.buttonSelectFile.Text = "Select File";
            this.buttonSelectFile.Click += new EventHandler(this.buttonSelectFile_Click);

            this.tabControlDescU.Controls.Add(this.tabPageDesincU);
            this.tabControlDescU.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            this.tabControlDescU.Location = new System.Drawing.Point(3, 0);
            this.tabControlDescU.Name = "tabControlDescU";
            this.tabControlDescU.SelectedIndex = 0;
            this.tabControlDescU.Size = new System.Drawing.Size(792, 452);
            this.tabControlDescU.TabIndex = 11;

            this.guruCanComm.EventFF53 += this.EventFF5300;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.ControlBox = false;
            this.Controls.Add(this.tabControlDescU);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Name = "LoaderFirmware";
            this.Text = "Loader Firmware";

            this.tabPageDesincU.ResumeLayout(false);
            this.panelSelectFirmware.ResumeLayout(false);
            this.panelProgress1.ResumeLayout(false);
            this.tabControlDescU.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        //Variables
        public static _LoaderFirmware.LoaderFirmware.UpdateStatus updateStatus { get; private set; }
        /// <summary>
        /// errorStatus and Percentage, like updateStatus, are static. The worker thread writes them
        /// while the UI thread polls them, and only this class can set them.
        /// </summary>
        public static _LoaderFirmware.LoaderFirmware.UpdateErrorStatus errorStatus { get; private set; }
        public static int Percentage { get; private set; }

        /// <summary>
        /// Asks the operator to confirm an update despite a product mismatch. When called from the
        /// worker thread, it marshals itself to the UI thread with Invoke and returns the answer.
        /// The UI polling loops call Application.DoEvents, which lets that marshalled call run
        /// while the worker blocks.
        /// </summary>
        private bool SiNo()
        {
            if (this.InvokeRequired)
                return (bool)(this.Invoke(new Func<bool>(SiNo)));
            else
            {
                bool result = cMgs.MostrarSiNo(UiTexts.ConfirmQuestionCaption, UiTexts.ConfirmQuestionPrefix + "\r\n" + UiTexts.ConfirmQuestionSuffix);
                Application.DoEvents();
                return result;
            }
        }

        /// <summary>
        /// Starts a serial update on a worker thread. A missing or closed port fails at once with
        /// PortDoesNotExist, and a call made while a run is InProgress is ignored and leaves the
        /// running state untouched.
        /// </summary>
        private void Update(SerialPort serialPort)
        {
            if (serialPort == null || !serialPort.IsOpen)
            {
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.PortDoesNotExist;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                return;
            }

            if (_LoaderFirmware.LoaderFirmware.updateStatus == UpdateStatus.InProgress)
            {
                return;
            }

            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.InProgress;
            _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.UnknownError;
            // The worker reads only the static serialPortA, so it must be assigned before Start.
            serialPortA = serialPort;
            _LoaderFirmware.LoaderFirmware.Percentage = 0;

            threadSerialPort = new Thread(new ThreadStart(OpenSerialPort));

            threadSerialPort.Start();
        }

        /// <summary>
        /// Worker-thread body of a serial update over serialPortA. It checks the file, enters
        /// update mode and streams the lines, then maps the outcome onto the static status fields.
        /// </summary>
        private void UpdateEthernet()
        {
            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.InProgress;

            // Short timeouts keep single reads and writes from blocking for long.
            // UpdateEthernet_SendLine raises ReadTimeout to 500 ms for its own reads and then
            // restores it.
            serialPortA.WriteTimeout = 100;
            serialPortA.ReadTimeout = 100;

            this.firmwareFilePath = UpdateSession.filePathValue;

            // The file is checked before any traffic, so a missing file fails without ever putting
            // the device into update mode.
            if (!UpdateSession.hasFile || !File.Exists(this.firmwareFilePath))
            {
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.FileNotFound;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                return;
            }

            if (!this.UpdateEthernet_EnterUpdateMode())
            {
                return;
            }

            if (this.UpdateEthernet_SendCommand())
            {
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.Sucess;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Done;
                return;
            }

            _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.CommuncationLost;
            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
        }

        /// <summary>
        /// Returns the comma-separated fields between the leading '$' and the first '*'. It returns
        /// an empty array when the text is shorter than 4 characters, does not start with '$', or
        /// has no '*' at index 2 or later. For example, $46,44,03*hh gives the fields 46, 44 and
        /// 03.
        /// </summary>
        private string[] HexStringToBytes(string command)
        {
            if (String.IsNullOrEmpty(command) || command.Length < 4 || !command.StartsWith("$"))
            {
                return (new string[0]);
            }

            int starIndex = command.IndexOf('*');
            if (starIndex == -1 || starIndex < 2)
            {
                return (new string[0]);
            }

            string msg = command.Substring(1, starIndex - 1);
            return (msg.Split(','));
        }

        /// <summary>
        /// Sends one command as an ASCII line and collects replies for a fixed 100 ms. The line is
        /// '$', then the fields 00,46,command,data in two-digit hex, then '*', the XOR of those
        /// fields and CRLF; command 2 with data 26 gives $00,46,02,1A*5C. It returns the first
        /// complete line that starts with $46 and whose checksum holds, or an empty string.
        /// </summary>
        private string UpdateEthernet_GetCommandResponse(byte command, byte data)
        {
            string response = string.Empty;
            string hexmsg = "00,46," + command.ToString("X2") + "," + data.ToString("X2");
            string command2Send = "$" + hexmsg + "*" + CalcXOR(hexmsg).ToString("X2") + "\r\n";

            UpdateEthernet_SendString(command2Send);

            string buffer = string.Empty;
            DateTime dt = DateTime.Now;
            // The loop always runs the full 100 ms rather than stopping at the first reply, so
            // every call takes at least that long.
            while ((DateTime.Now - dt).TotalMilliseconds < 100)
            {
                int i = serialPortA.BytesToRead;
                if (i > 0)
                {
                    byte[] data2 = new byte[i];

                    serialPortA.Read(data2, 0, i);
                    buffer += Encoding.ASCII.GetString(data2, 0, data2.Length);
                }
                else
                {
                    Thread.Sleep(10);
                }
            }

            // The first pass starts at the first '$', and later passes start right after the
            // previous CRLF. Lines are therefore split on CRLF, and a trailing fragment with no
            // CRLF is dropped.
            int startIndex = buffer.IndexOf('$');

            while (startIndex != -1 && startIndex < buffer.Length)
            {
                int starIndex = buffer.IndexOf("\r\n", startIndex);
                if (starIndex == -1)
                {
                    break;
                }

                String line = buffer.Substring(startIndex, starIndex - startIndex);
                startIndex = starIndex + 2;

                //Las respuestas son identificadas por el '$46'.
                //Devuelve la respuesta tal cual se recibe para chequear luego su contenido
                if (line.StartsWith("$46") && ChequearCheckSum(line))
                {
                    response = line;
                    break;
                }
            }

            return response;
        }

        /// <summary>
        /// Asks for the product code with command 2 and data 26, trying twice with a 100 ms pause
        /// after each failed try. A valid reply has six fields with EE second, and fields 3 to 6
        /// are the code bytes in hex. For example, $46,EE,00,01,02,03*hh gives the bytes 0, 1, 2
        /// and 3.
        /// </summary>
        private Boolean UpdateEthernet_ReadParameterProductType()
        {
            this.readProductType = this.defaultProductType;

            //Retorno del método
            bool boolReturn = false;

            int t = 0;
            while (t < 2)
            {
                string command_response = this.UpdateEthernet_GetCommandResponse(2, 26);

                //Verifica que se reciba la respuesta esperada
                string[] responses = this.HexStringToBytes(command_response);

                if (responses.Length == 6 && responses[1] == "EE")
                {
                    this.readProductType.Byte1 = byte.Parse(responses[2], NumberStyles.HexNumber);
                    this.readProductType.Byte2 = byte.Parse(responses[3], NumberStyles.HexNumber);
                    this.readProductType.Byte3 = byte.Parse(responses[4], NumberStyles.HexNumber);
                    this.readProductType.Byte4 = byte.Parse(responses[5], NumberStyles.HexNumber);

                    //Retorno del método
                    boolReturn = true;
                    break;
                }

                t++;

                //Una espera extra de 100ms
                Thread.Sleep(100);
            }
            return boolReturn;
        }

        /// <summary>
        /// Brings the device into its loader state over serial. If a product code was read, it
        /// applies the mismatch rule and then polls command 2 with data 2 for up to 1 s; otherwise
        /// it asks the operator and falls back to single raw bytes. It returns true only when the
        /// device reports 3, without touching the status fields. Every false return sets them.
        /// </summary>
        private bool UpdateEthernet_EnterUpdateMode()
        {
            byte[] buffer;

            //Lee el tipo de producto
            if (this.UpdateEthernet_ReadParameterProductType())
            {
                //Verifica el tipo de producto
                if (!UpdateSession.productCode.Equals(this.readProductType) || !UpdateSession.hasProductInfo)
                {
                    // Mismatches are counted across attempts. On the fifth counted mismatch the
                    // counter resets and the update goes on. The operator is asked to confirm only
                    // when Byte3 of the two codes differs.
                    UpdateSession.mismatchCount++;
                    // A file without product info is handled as a mismatch even when the codes are
                    // equal. With such a file the first four attempts fail with
                    // ProductTypeDontMatch, and the fifth reaches the Byte3 check.
                    if (UpdateSession.mismatchCount >= 5)
                    {
                        UpdateSession.mismatchCount = 0;

                        if (UpdateSession.productCode.Byte3 != this.readProductType.Byte3)
                        {
                            if (!SiNo())
                            {
                                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.UserCancel;
                                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                                return false;
                            }
                        }
                    }
                    else
                    {
                        _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.ProductTypeDontMatch;
                        _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                        return false;
                    }
                }

                //toma el tiempo actual
                DateTime dt2 = DateTime.Now;

                //Envía un mensaje petición de actualización y espera la respuesta del dispositivo.
                //Repite esta forma máximo 1 segundo
                while ((DateTime.Now - dt2).TotalMilliseconds < 1000)
                {
                    // A well-formed reply has the fields 46, 44 and a status. A status of 4 is
                    // answered with command 2 and data 7, a 500 ms pause and a fresh 1 s window,
                    // so a device that keeps answering 4 keeps the loop going. Replies of any
                    // other shape simply lead to another request.
                    string response = this.UpdateEthernet_GetCommandResponse(2, 2);
                    string[] responses = this.HexStringToBytes(response);

                    //Verifica que este bien formada la respuesta
                    if (responses.Length == 3 && responses[1] == "44")
                    {
                        byte respeusta = byte.Parse(responses[2], NumberStyles.HexNumber);
                        if (respeusta == 4)
                        {
                            this.UpdateEthernet_GetCommandResponse(2, 7);
                            Thread.Sleep(500);
                            dt2 = DateTime.Now;
                        }
                        else if (respeusta == 3) //Está listo para cargar el Firmware
                        {
                            Thread.Sleep(500);
                            return true;
                        }
                    }
                }

                //Si llegado acá no ha respondido el dispositivo o no recibió una respuesta válida, entonces informamos el error
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.CommuncationLost;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                return false;
            }

            // Reached when no product code came back. The operator must confirm before the
            // raw-byte fallback runs.
            if (!SiNo())
            {
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.UserCancel;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                return false;
            }

            // Unlike the loop above, this timer is never restarted. The fallback therefore ends
            // with DeviceDoesNotRespond about 1 s after it starts, even if the device keeps
            // answering 4.
            DateTime dt = DateTime.Now;

            while (true)
            {
                double ts = (DateTime.Now - dt).TotalMilliseconds;
                if (ts > 1000)
                {
                    _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                    _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.DeviceDoesNotRespond;
                    return false;
                }

                // WriteFF05 clears both buffers before writing, so only bytes that arrive during
                // the 100 ms sleep are examined. A 0x04 anywhere in them gets a 7 in reply, a 0x03
                // means ready, and 0x04 wins when both appear.
                this.WriteFF05(2);
                Thread.Sleep(100);

                buffer = new byte[serialPortA.BytesToRead];
                serialPortA.Read(buffer, 0, buffer.Length);

                if (Array.IndexOf(buffer, (byte)0x04) != -1)
                {
                    this.WriteFF05(7);
                    Thread.Sleep(500);
                }
                else if (Array.IndexOf(buffer, (byte)0x03) != -1)
                {
                    Thread.Sleep(500);
                    return true;
                }

                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Sends a single raw byte through the array overload.
        /// </summary>
        private void WriteFF05(byte command)
        {
            byte[] buffer = new byte[1];
            buffer[0] = command;

            this.WriteFF05(buffer);
        }

        /// <summary>
        /// Every serial send first discards pending input and output, so a reply left in the input
        /// buffer from an earlier exchange is lost. Callers read only after writing.
        /// </summary>
        private void WriteFF05(byte[] buffer)
        {
            serialPortA.DiscardInBuffer();
            serialPortA.DiscardOutBuffer();
            serialPortA.Write(buffer, 0, buffer.Length);
        }

        private void UpdateEthernet_SendString(string command)
        {
            byte[] buffer = Encoding.ASCII.GetBytes(command);
            this.WriteFF05(buffer);
        }

        /// <summary>
        /// Sends one file line plus CRLF and waits for an ACK byte (0x06), making up to three
        /// attempts. In each attempt ReadByte blocks up to the 500 ms ReadTimeout set here, and a
        /// timeout leaves b at 0, so the elapsed-time check ends the attempt after about 500 ms.
        /// The previous ReadTimeout is restored before returning.
        /// </summary>
        private Boolean UpdateEthernet_SendLine(string command)
        {
            byte b;
            int retry;

            byte[] bufferCommand = Encoding.ASCII.GetBytes(command + "\r\n");

            retry = 0;
            int oldReadTimeout = serialPortA.ReadTimeout;
            serialPortA.ReadTimeout = 500;
            bool result = false;
            while (retry < 3)
            {
                DateTime dt2 = DateTime.Now;

                //Envio el comando
                this.WriteFF05(bufferCommand);

                //Luego de enviado el comando, espero 500ms y verifico si recibo alguna respuesta.
                while (true)
                {
                    b = 0;
                    try
                    {
                        b = (byte)serialPortA.ReadByte();
                    }
                    catch (TimeoutException)
                    {
                    }

                    //Si el dispositivo me respondio XOFF sigue esperando
                    if (b == 0x13)
                    {
                        // XON and XOFF skip the elapsed-time check, so a device that keeps sending
                        // them keeps the attempt open past 500 ms.
                        continue;
                    }

                    if (b == 0x11) //Si el dispositivo me respondio XON sigue esperando
                    {
                        continue;
                    }

                    if (b == 0x06) //Recibe ACK del dispositivo, se ejecuta bien el comando
                    {
                        result = true;
                        break;
                    }

                    //Si superó el tiempo de espera.
                    if ((DateTime.Now - dt2).TotalMilliseconds > 500)
                    {
                        break;
                    }
                }

                retry++;

                //Si recibió ACK
                if (result)
                {
                    break;
                }
            }

            serialPortA.ReadTimeout = oldReadTimeout;

            return result;
        }

        /// <summary>
        /// Streams the hex file line by line, skipping lines that do not start with ':'. The first
        /// line that gets no ACK aborts the transfer with false. Percentage is lineCount * 100 /
        /// totalLines, and totalLines is one more than the count of ':' lines, so 99 data lines end
        /// at 99 percent.
        /// </summary>
        private Boolean UpdateEthernet_SendCommand()
        {
            int lineCount = 0;

            //Abro un archivo para leer por líneas. El acceso a los archivos seriales es secuencial así que no importa la forma de lectura. 
            //La clase que leerá los datos será el StreamReader
            StreamReader streamReader = new StreamReader(this.firmwareFilePath);

            try
            {
                //Leer todas las líneas del archivo
                while (!streamReader.EndOfStream)
                {
                    string line = streamReader.ReadLine();

                    //Si la línea comienza con el (:), envia la línea del archivo, sino salta a la próxima línea
                    if (line.StartsWith(":"))
                    {
                        //Si la línea es rechazada, aborta el proceso de envío de archivo
                        if (!this.UpdateEthernet_SendLine(line))
                        {
                            return false;
                        }

                        //Uno más enviado con éxito
                        lineCount++;

                        //Muestro el progreso real
                        int percentage = (lineCount * 100) / UpdateSession.totalLines;
                        _LoaderFirmware.LoaderFirmware.Percentage = percentage;
                    }
                }
            }
            finally
            {
                streamReader.Dispose();
            }

            // After the last line, a single raw byte 17 is written without waiting for a reply,
            // and the transfer is then reported as successful.
            this.WriteFF05(17);

            return true;
        }

        /// <summary>
        /// XOR of the low byte of every character; for example, AB gives 0x41 ^ 0x42 = 0x03. It
        /// builds outgoing checksums and checks incoming ones.
        /// </summary>
        private byte CalcXOR(string buffer)
        {
            byte iRetVal = 0;
            foreach (char c in buffer)
            {
                iRetVal ^= (byte)c;
            }

            return iRetVal;
        }

        /// <summary>
        /// Valid only when two hex digits follow '*' and equal the XOR of the text between the
        /// leading character and '*'. Non-hex digits make the line invalid.
        /// </summary>
        private bool ChequearCheckSum(string line)
        {
            int index = line.IndexOf('*');

            if (index == -1)
            {
                return false;
            }

            if (index + 3 > line.Length)
            {
                return false;
            }

            string checksum = line.Substring(index + 1, 2);
            byte lineChecksum;
            if (!byte.TryParse(checksum, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out lineChecksum))
            {
                return false;
            }

            // The checksum covers the text from index 1 up to '*', leaving out the leading '$'
            // just as UpdateEthernet_GetCommandResponse does when building it. Any text after the
            // two checksum digits is ignored.
            string msg = line.Substring(1, index - 1);
            byte checksumCalculated = CalcXOR(msg);

            return (checksumCalculated == lineChecksum);
        }

        #region CAN BUS - Funciones de control y manejo del LINK

        /// <summary>
        /// Sets the address written into byte 3 of outgoing first frames; it is called when a CAN
        /// port is selected.
        /// </summary>
        private void Link_SetSourceAddress(byte sourceAddress)
        {
            src_addr = sourceAddress;
        }

        /// <summary>
        /// Splits an ASCII text into 8-byte CAN frames sent to id 0xff53. The first frame holds the
        /// sequence number with index 0, the length, 0x01, src_addr and the first 4 characters.
        /// Each later frame holds the sequence number plus an index in byte 0, followed by the next
        /// 7 characters, padded with 0xff. For example, 20 characters give 4 frames carrying 4, 7,
        /// 7 and 2 characters, with bytes 3 to 7 of the last frame padded.
        /// </summary>
        private void Link_Send(string buffer)
        {
            int size = buffer.Length;
            byte[] msgBuffer;
            UInt32 i = 0;
            // Longer text is cut to 43 characters. Since 43 = 4 + 5 * 7 + 4, at most six
            // continuation frames follow, and their index fits in the low nibble.
            if (size > 43)
                size = 43;

            int j, k;
            byte[] tempBuff = Encoding.ASCII.GetBytes(buffer);
            UInt32 destid = 0xff53;
            msgBuffer = new byte[8];
            _sendingCounter += 2;
            if (_sendingCounter >= 15)
                _sendingCounter = 0;
            msgBuffer[0] = System.Convert.ToByte(_sendingCounter << 4);
            msgBuffer[1] = System.Convert.ToByte(size);
            msgBuffer[2] = 0x01;
            msgBuffer[3] = src_addr;
            Array.Copy(tempBuff, 0, msgBuffer, 4, 4);
            size -= 4;

            if (size < 0)
            {
                size = -size;
                for (j = 8 - size; j < 8; j++)
                    msgBuffer[j] = 0xff;
                size = 0;
            }

            this.guruCanComm.flexCAN.WriteFrame(destid, 8, msgBuffer);

            for (; size > 0; size -= 7)
            {
                i += 1;
                msgBuffer[0] = System.Convert.ToByte((_sendingCounter << 4) + i);
                // Continuation frame i starts at text offset 4 + 7 * (i - 1), written here as i *
                // 7 - 3; frame 1 starts at 4 and frame 2 at 11.
                int offset = ((int)(i) * 7) - 3;
                if (size > 7)
                    Array.Copy(tempBuff, offset, msgBuffer, 1, 7);
                else
                {
                    Array.Copy(tempBuff, offset, msgBuffer, 1, size);
                    for (k = size + 1; k < 8; k++)
                        msgBuffer[k] = 0xff;
                }

                this.guruCanComm.flexCAN.WriteFrame(destid, 8, msgBuffer);
            }
        }

        /// <summary>
        /// Sends a one-byte code in a single frame: length 1, then 0x02 in byte 2 where Link_Send
        /// puts 0x01, then src_addr, the code, and 0xff padding. It advances the shared
        /// _sendingCounter, so each code gets a new sequence number.
        /// </summary>
        private void Link_SendCode(byte code)
        {
            UInt32 destid = 0xff53;
            byte[] msgBuffer = new byte[8];
            _sendingCounter += 2;

            if (_sendingCounter >= 15)
                _sendingCounter = 0;

            msgBuffer[0] = System.Convert.ToByte((_sendingCounter << 4));
            msgBuffer[1] = 0x01;
            msgBuffer[2] = 0x02;
            msgBuffer[3] = src_addr;
            msgBuffer[4] = code;
            msgBuffer[5] = 0xff;
            msgBuffer[6] = 0xff;
            msgBuffer[7] = 0xff;

            this.guruCanComm.flexCAN.WriteFrame(destid, 8, msgBuffer);
        }

        /// <summary>
        /// Returns and clears the last command-2 response code, or 255 when none is pending. When
        /// the CAN port reports open it first calls UpdateEvent, and EventFF5300 is what sets the
        /// pending flag. Callers poll this method in tight loops.
        /// </summary>
        private byte Link_GetResponseQueue()
        {
            if (_GuruCanComm.GuruCanComm.Status.PortOpend)
            {
                this.guruCanComm.UpdateEvent();
            }

            if (!available)
            {
                return (255);
            }
            else
            {
                available = false;
                return responseCode;
            }
        }

        /// <summary>
        /// Returns the last product code reply, or null. The flag is cleared before UpdateEvent
        /// runs, so a reply flagged before this call is discarded. The returned object is the
        /// shared receivedProductType, which later replies overwrite.
        /// </summary>
        private DeviceId Link_GetProductTypeResponse()
        {
            productTypeAvailable = false;

            if (_GuruCanComm.GuruCanComm.Status.PortOpend)
            {
                this.guruCanComm.UpdateEvent();
            }

            if (!productTypeAvailable)
            {
                return (null);
            }
            else
            {
                productTypeAvailable = false;
                return (receivedProductType);
            }
        }

        /// <summary>
        /// Handles CAN frames from guruCanComm. Each frame goes to ProcessPackage, and once a
        /// message is complete its Command picks the mailbox: command 2 stores the first payload
        /// byte and command 3 the first four. Other commands are ignored.
        /// </summary>
        private void EventFF5300(object sender, GuruCanComm.MyEventArgsBuffer e)
        {
            byte[] data = e.Buffer;
            if (ProcessPackage(data))
            {
                ResponseFrame response_data = GetCANResponse();
                if (response_data.Command == 2)
                {
                    available = true;
                    responseCode = response_data.Payload[0];
                }
                else if (response_data.Command == 3) //Parameter
                {
                    productTypeAvailable = true;
                    receivedProductType.Byte1 = response_data.Payload[0];
                    receivedProductType.Byte2 = response_data.Payload[1];
                    receivedProductType.Byte3 = response_data.Payload[2];
                    receivedProductType.Byte4 = response_data.Payload[3];
                }
            }
        }

        /// <summary>
        /// Reassembles one message from 8-byte frames. Byte 0 carries the sequence number in its
        /// high nibble and the frame index in its low nibble, and a changed sequence number
        /// restarts the count. Returns true on the frame that makes FrameCount equal
        /// ExpectedFrames.
        /// </summary>
        private bool ProcessPackage(byte[] buffer)
        {
            responseParser.FrameIndex = System.Convert.ToUInt16(buffer[0] & 0x0f);
            responseParser.CurrentSequence = System.Convert.ToUInt16((buffer[0] & 0xf0) >> 4);
            if (responseParser.CurrentSequence != responseParser.LastSequence)
            {
                responseParser.FrameCount = 0;
                responseParser.ExpectedFrames = 0xff;
                responseParser.LastSequence = responseParser.CurrentSequence;
            }

            responseParser.FrameCount++;

            if (responseParser.FrameIndex == 0) // First frame
            {
                // In a first frame, byte 1 is the total payload length, byte 2 the command and
                // byte 3 the address; bytes 4 to 7 hold up to the first 4 payload bytes.
                responseParser.Response.Length = responseParser.ExpectedLength = buffer[1];
                responseParser.Response.Command = buffer[2];
                responseParser.Response.Address = buffer[3];
                // A message for another address is dropped, and LastSequence is reset so that its
                // later frames start a new count.
                if (responseParser.Response.Address != _src_addr)
                {
                    responseParser.LastSequence = 0xff;
                    return (false);
                }
                if (responseParser.ExpectedLength > 4)
                {
                    // Frames needed are 1 plus the ceiling of (length - 4) / 7. For length 10 that
                    // is 1 + 0 + 1 = 2, and for length 18 it is 1 + 2 = 3.
                    responseParser.ExpectedFrames = 1 + ((responseParser.ExpectedLength - 4) / 7);
                    if ((responseParser.ExpectedLength - 4) % 7 != 0)
                        responseParser.ExpectedFrames++;
                    Array.Copy(buffer, 4, responseParser.Response.Payload, 0, 4);
                }
                else
                {
                    // A short message completes in one frame. LastSequence is reset so a later
                    // frame with the same sequence number starts a new message.
                    responseParser.ExpectedFrames = 1;
                    Array.Copy(buffer, 4, responseParser.Response.Payload, 0, responseParser.ExpectedLength);
                    responseParser.LastSequence = 0xff;
                }
            }
            else if (responseParser.FrameIndex < 7)
            {
                // Continuation frame n lands at payload offset 4 + 7 * (n - 1) and copies at most
                // the bytes still expected. For length 10, frame 1 copies 6 bytes to offset 4.
                int pos = (7 * (responseParser.FrameIndex - 1)) + 4;
                int len = (responseParser.ExpectedLength - pos);

                if (len > 7) len = 7;
                if (len < 0) len = 0;

                Array.Copy(buffer, 1, responseParser.Response.Payload, pos, len);
            }
            else
                responseParser.FrameCount--; // Frame errado, descartar

            // Completion is judged by the number of frames counted, not by which indices arrived.
            if (responseParser.FrameCount == responseParser.ExpectedFrames)
                return (true);

            return (false);
        }

        private ResponseFrame GetCANResponse()
        {
            return (responseParser.Response);
        }

        #endregion

        #region UPDATE - Actualización del firmware
        
        /// <summary>
        /// Starts a CAN update on a worker thread and ignores the call while a run is InProgress.
        /// Unlike the serial overload, it checks no port before starting.
        /// </summary>
        private void Update()
        {
            if (_LoaderFirmware.LoaderFirmware.updateStatus == UpdateStatus.InProgress)
            {
                return;
            }

            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.InProgress;
            _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.UnknownError;
            _LoaderFirmware.LoaderFirmware.Percentage = 0;

            // The CAN worker thread is kept in the same static field as the serial one.
            threadSerialPort = new Thread(new ThreadStart(OpenCAN));

            threadSerialPort.Start();
        }

        /// <summary>
        /// Worker-thread body of a CAN update, shaped like the serial one: file check,
        /// EnterUpdateMode, SendCommand, then Done with Sucess or Error with CommuncationLost.
        /// </summary>
        private void UpdateCAN()
        {
            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.InProgress;

            this.firmwareFilePath = UpdateSession.filePathValue;

            if (!UpdateSession.hasFile || !File.Exists(this.firmwareFilePath))
            {
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.FileNotFound;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                return;
            }

            if (!this.UpdateCAN_EnterUpdateMode())
            {
                return;
            }

            if (this.UpdateCAN_SendCommand())
            {
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.Sucess;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Done;
                return;
            }

            _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.CommuncationLost;
            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
        }

        /// <summary>
        /// Uses the same line filter and progress formula as the serial sender. Each line goes
        /// through UpdateCAN_SendLine, and code 17 sent with Link_SendCode marks the end.
        /// </summary>
        private bool UpdateCAN_SendCommand()
        {
            int linesCount = 0;
            StreamReader streamReader = new StreamReader(this.firmwareFilePath);

            try
            {
                //Leer todas las líneas del archivo
                while (!streamReader.EndOfStream)
                {
                    string line = streamReader.ReadLine();

                    //Si la línea comienza con el (:), envia la línea del archivo, sino salta a la próxima línea
                    if (line.StartsWith(":"))
                    {
                        //Si la línea es rechazada, aborta el proceso de envío de archivo
                        if (!this.UpdateCAN_SendLine(line))
                        {
                            return false;
                        }

                        //Uno más enviado con éxito
                        linesCount++;

                        //Muestro el progreso real
                        int percentage = (linesCount * 100) / UpdateSession.totalLines;
                        _LoaderFirmware.LoaderFirmware.Percentage = percentage;
                    }
                }
            }
            finally
            {
                streamReader.Dispose();
            }

            /*Finaliza la actualización*/
            this.Link_SendCode(17);
            return true;
        }

        /// <summary>
        /// Resends the whole line until an ACK (0x06) arrives or 1.5 s pass. After each send it
        /// polls for up to 500 ms. A NAK (0x15) ends that wait early and triggers an immediate
        /// resend, while silence triggers a resend after 500 ms, giving about three tries.
        /// </summary>
        private bool UpdateCAN_SendLine(string line)
        {
            DateTime dtss = DateTime.Now;

            //Se envía el paquete, y que el programa no exceda 1,5 segundos intentando mandar el paquete
            while ((DateTime.Now - dtss).TotalMilliseconds < 1500)
            {
                //Envia la línea
                this.Link_Send(line);
                byte receivedCommand = 0xff;
                DateTime dt2 = DateTime.Now;

                //Según la comunicación, el dispositivo debe responderme en máximo 500ms (puede ser ACK o NACK del comando enviado)
                do
                {
                    receivedCommand = this.Link_GetResponseQueue();
                }
                while ((DateTime.Now - dt2).TotalMilliseconds < 500 && receivedCommand != 0x06 && receivedCommand != 0x15);

                //Verifica si el paquete es OK para avanzar a la próxima línea
                if (receivedCommand == 0x06) //ACK
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Brings the device into its loader state over CAN. Unlike the serial path, it requires
        /// product info from the file and offers no operator fallback when the device stays silent;
        /// no product reply within 1 s fails with DeviceDoesNotRespond.
        /// </summary>
        private Boolean UpdateCAN_EnterUpdateMode()
        {
            //Sin el producto del archivo no se puede validar el dispositivo
            if (!UpdateSession.hasProductInfo)
            {
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.ProductTypeDontMatch;
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                return false;
            }

            //Le envía al dispositivo que solicita cuál es el producto
            this.Link_SendCode(26);

            //Chequea que en una ventana no mayor a 1000ms se haya recibido la respuesta del producto que informa el dispositivo
            DateTime dtPRODUCTO = DateTime.Now;
            // Stays null unless a product reply arrives within the 1 s window. The loop polls
            // without sleeping.
            DeviceId ucltima_respuesta_test = null;
            while (true)
            {
                double ts = (DateTime.Now - dtPRODUCTO).TotalMilliseconds;
                if (ts >= 1000)
                {
                    break;
                }

                //Chequea el último paquete recibido, el cual contiene la respuesta con el producto
                DeviceId lastresponse = this.Link_GetProductTypeResponse();
                if (lastresponse != null)
                {
                    ucltima_respuesta_test = lastresponse;
                    break;
                }
            }

            //Si la variable [ucltima_respuesta_test] está en null no se recibió respuesta por parte del dispositivo y aborta la actualización.
            if (ucltima_respuesta_test == null)
            {
                _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.DeviceDoesNotRespond;
                return false;
            }

            //Recibió la respuesta con el producto del dispositivo, entonces valida si es la correcta
            if (!UpdateSession.productCode.Equals(ucltima_respuesta_test))
            {
                //Este contador permite forzar una actualización del firmware luego de varios intentos
                UpdateSession.mismatchCount++;
                if (UpdateSession.mismatchCount >= 5)
                {
                    UpdateSession.mismatchCount = 0;

                    // Same forced-update rule as the serial path: the fifth counted mismatch
                    // resets the counter and goes on, and a confirmation is asked for only when
                    // Byte3 differs.
                    if (UpdateSession.productCode.Byte3 != ucltima_respuesta_test.Byte3)
                    {
                        if (!SiNo())
                        {
                            _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.UserCancel;
                            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                            return false;
                        }
                    }
                }
                else
                {
                    _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.ProductTypeDontMatch;
                    _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
                    return false;
                }
            }

            /*Mensaje petición de actualización*/
            DateTime dt2 = DateTime.Now;

            //Hasta que haga timeout de 2500ms
            while ((DateTime.Now - dt2).TotalMilliseconds < 2500)
            {
                //Envía comando para actualización
                this.Link_SendCode(2);
                // Each 100 ms window either sees 3 and returns, or sees 4 or times out and sends
                // code 2 again. Unlike the serial path, no code 7 follows a 4, and the 2.5 s
                // deadline is never restarted.
                byte rta_test = 0xff;
                DateTime dt_rta_test = DateTime.Now;

                //Espera en una ventana de 100ms una respuesta
                //1- en caso del 4 indica que se encuentra en modo [Bootload]
                //2- en caso del 3 indica que está apto para cargar el nuevo firmware
                while ((DateTime.Now - dt_rta_test).TotalMilliseconds < 100 && rta_test != 4 && rta_test != 3)
                {
                    rta_test = this.Link_GetResponseQueue();
                }

                if (rta_test == 3) //Puedo cargar el Firmware
                {
                    return true;
                }
            }

            _LoaderFirmware.LoaderFirmware.errorStatus = UpdateErrorStatus.CommuncationLost;
            _LoaderFirmware.LoaderFirmware.updateStatus = UpdateStatus.Error;
            return false;
        }

        /// <summary>
        /// Builds the form and connects it to the device: controls, centring, folders, localized
        /// texts, the port list, the combo selections, and finally the serial port. The combo
        /// handlers are detached while the initial selections are made, so those selections open
        /// nothing. The single OpenPort call afterwards uses the caller's port and speed.
        /// </summary>
        public void InitLoaderFirmware(string PortModuleNumber, int PortModuleSpeed)
        {
            //Inicializo el formulario
            this.InitializeComponent();

            //Centrar App
            this.Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
            (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            //Carpeta de la aplicación y carpeta donde leo los archivos de firmware.
            this.selectPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            // CreateFolderFirmware creates this folder when it is missing, and the file dialog
            // lists it.
            this.path2 = this.selectPath + @"\Firmwares";

            //Aviso en caso de que algun elemento no esté bien cargado
            try
            {
                // Any failure in this block, including in UpdateSession.Clean, skips the rest of
                // the block and shows a fixed English notice. Controls not yet reached keep their
                // designer texts.
                UiTexts.AppTitle = GetStringIdiomaLight.GetString(431);
                UiTexts.DeviceNotRespondingMessage = GetStringIdiomaLight.GetString(432);
                UiTexts.ProgressLabelText = GetStringIdiomaLight.GetString(438);
                UiTexts.ProgressLabelFormat = GetStringIdiomaLight.GetString(439);
                UiTexts.UpdateButtonText = GetStringIdiomaLight.GetString(436);
                UiTexts.OpenFileButtonText = GetStringIdiomaLight.GetString(437);
                UiTexts.TabTitleText = GetStringIdiomaLight.GetString(442);
                UiTexts.PortErrorCaption = GetStringIdiomaLight.GetString(149);
                UiTexts.ClosePortErrorCaption = GetStringIdiomaLight.GetString(37);
                UiTexts.ClosePortErrorMessage = GetStringIdiomaLight.GetString(823);
                UiTexts.FileNotFoundMessage = GetStringIdiomaLight.GetString(366);
                UiTexts.SuccessMessage = GetStringIdiomaLight.GetString(550);
                UiTexts.ProgressStatusText = GetStringIdiomaLight.GetString(439);
                UiTexts.CommunicationLostMessage = GetStringIdiomaLight.GetString(433);
                UiTexts.ProductMismatchMessage = GetStringIdiomaLight.GetString(824);
                UiTexts.ConfirmQuestionCaption = GetStringIdiomaLight.GetString(25);
                UiTexts.ConfirmQuestionPrefix = GetStringIdiomaLight.GetString(825);
                UiTexts.ConfirmQuestionSuffix = GetStringIdiomaLight.GetString(826);
                UiTexts.LeftLabelText = GetStringIdiomaLight.GetString(827);
                UiTexts.RightLabelText = GetStringIdiomaLight.GetString(828);
                UiTexts.AlreadyOpenMessage = GetStringIdiomaLight.GetString(829);
                UiTexts.NoFileSelectedMessage = GetStringIdiomaLight.GetString(830);
                UiTexts.ErrorMessage = GetStringIdiomaLight.GetString(831);
                UiTexts.FinalStatusText = GetStringIdiomaLight.GetString(832);

                //Nombres de las pantallas
                Text = UiTexts.AppTitle;
                labelLecture.Text = UiTexts.ProgressLabelText;
                buttonUpdate.Text = UiTexts.UpdateButtonText;
                buttonSelectFile.Text = UiTexts.OpenFileButtonText;
                tabPageDesincU.Text = "- " + UiTexts.TabTitleText + "- ";
                labelPorts.Text = UiTexts.LeftLabelText;
                labelRate.Text = UiTexts.RightLabelText;

                UpdateSession.Clean();
            }
            catch
            {
                //Si ocurre me salgo con el texto en INGLÉS el cual actúa como DEFAULT
                cMgs.MostrarOK("Programation", "Please see the Demomodule DLL");
            }

            //Crear carpeta de firmwares si no existe
            this.CreateFolderFirmware();

            //Cargar archivo con la lista de puertos.
            this.InitComboPortFromList(Path.Combine(selectPath, COMM_PORTS_FILE_NAME), (this.PortOpenIndex == 0) ? COMM_PORTS_FILE_NAME_KEY_SERIAL : COMM_PORTS_FILE_NAME_KEY_CAN);
            comboBoxPorts.SelectedIndexChanged -= new System.EventHandler(comboBoxPort_SelectedIndexChanged);
            comboBoxRate.SelectedIndexChanged -= new System.EventHandler(comboBoxRate_SelectedIndexChanged);
            this.SetPortModuleToCombo(PortModuleNumber);
            this.SetPortTypeToCombo(PortModuleSpeed);
            comboBoxPorts.SelectedIndexChanged += new System.EventHandler(comboBoxPort_SelectedIndexChanged);
            comboBoxRate.SelectedIndexChanged += new System.EventHandler(comboBoxRate_SelectedIndexChanged);

            //Abre conexión con la placa
            this.OpenPort(PortModuleNumber, PortModuleSpeed);
        }

        /// <summary>
        /// Selects the entry whose GetPortNameString equals the given name, falling back to the
        /// first entry; an empty list leaves nothing selected.
        /// </summary>
        private void SetPortModuleToCombo(string pPortModuleNumber)
        {
            for (int i = 0; i < comboBoxPorts.Items.Count; i++)
            {
                if (((PortEntry)comboBoxPorts.Items[i]).GetPortNameString() == pPortModuleNumber)    //Seteo la posición del módulo por coincidencia del nombre del puerto
                {
                    comboBoxPorts.SelectedIndex = i;
                    return;
                }
            }

            //Si no lo encuentra, posiciono el valor default
            if (comboBoxPorts.Items.Count > 0)
            {
                comboBoxPorts.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Selects the speed item equal to the given rate, skipping items that are not integers and
        /// otherwise falling back to the first item. For example, 9600 selects the third item, and
        /// 115200 falls back to 2400.
        /// </summary>
        private void SetPortTypeToCombo(int speedPort)
        {
            for (int i = 0; i < comboBoxRate.Items.Count; i++)
            {
                int porttype;

                try
                {
                    porttype = Int32.Parse(comboBoxRate.Items[i].ToString());
                }
                catch
                {
                    continue;
                }

                if (porttype == speedPort)
                {
                    comboBoxRate.SelectedIndex = i;
                    return;
                }
            }

            //Si no lo encuentra, posiciono el valor default
            if (comboBoxRate.Items.Count > 0)
            {
                comboBoxRate.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills comboBoxPorts from lines of the form description|name|friendly name|comma list.
        /// Blank lines, lines starting with '#' and lines without exactly four fields are skipped.
        /// A line is kept only when its comma list contains portType and its description exactly
        /// equals the serial or CAN type name. The list items are not trimmed, so A, B does not
        /// match B. A missing file returns before the list is cleared.
        /// </summary>
        private void InitComboPortFromList(string path2, string portType)
        {
            if (!File.Exists(path2))
            {
                return;
            }

            comboBoxPorts.Items.Clear();

            using (StreamReader streamReader = new StreamReader(path2))
            {
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    //Valido que no esté en blanco y que no sea comentario
                    if (!string.IsNullOrEmpty(line.Trim()) && !line.StartsWith("#"))
                    {
                        PortEntry portItem;
                        string[] stringLine = line.Split('|');

                        if (stringLine.Length == 4)
                        {
                            string portDescription = stringLine[0].Trim();
                            string portName = stringLine[1].Trim();
                            string portFriendName = stringLine[2].Trim();
                            string portSpeedList = stringLine[3].Trim();

                            if (!string.IsNullOrEmpty(portSpeedList))
                            {
                                if (portSpeedList.Split(',').Contains(portType))
                                {
                                    PortType portTypeToAdd;

                                    if(string.Equals(portDescription, PORT_TYPE_NAME_SERIAL))
                                    {
                                        portTypeToAdd = PortType.PORT_TYPE_RS232;
                                    }
                                    else if(string.Equals(portDescription, PORT_TYPE_NAME_CAN))
                                    {
                                        portTypeToAdd = PortType.PORT_TYPE_CAN;
                                    }
                                    else
                                    {
                                        continue;
                                    }

                                    portItem = new PortEntry();
                                    portItem.AddPortType(portTypeToAdd);
                                    portItem.AddPortName(portName);
                                    portItem.SetPortNameString(portFriendName);
                                    comboBoxPorts.Items.Add(portItem);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates path2 when it does not exist; Directory.CreateDirectory also creates any missing
        /// parent folders.
        /// </summary>
        private void CreateFolderFirmware()
        {
            if (!System.IO.Directory.Exists(this.path2))
            {
                System.IO.Directory.CreateDirectory(this.path2);
            }
        }

        #endregion

        #region Handle click for buttons

        /// <summary>
        /// Closes the form without the port and temporary-file cleanup that
        /// teclaFPSimpleStart_Click performs.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exit path, refused while either this loader or FirmwareUpdater is InProgress. Otherwise
        /// it closes the serial port and CAN channel 1, reporting a CAN close error without
        /// stopping, deletes the temporary files and closes the form.
        /// </summary>
        private void teclaFPSimpleStart_Click(object sender, EventArgs e)
        {
            if (_LoaderFirmware.LoaderFirmware.updateStatus == UpdateStatus.InProgress || FirmwareUpdater.updateStatus == FirmwareUpdater.UpdateStatus.InProgress)
            {
                return;
            }

            this.serialPortDev.Close();

            try
            {
                this.guruCanComm.ClosePort(1u);
            }
            catch
            {
                cMgs.MostrarOK(UiTexts.ClosePortErrorMessage, UiTexts.ClosePortErrorCaption);
            }

            this.CleanOK();
            this.Close();
        }

        //Borro los archivos temporales creados por el programa.
        private void CleanOK()
        {
            // Deletes canFilePath and filePathValue only when their flags mark them as temporary.
            // LoadPackedFile sets both flags for the files it writes.
            if (UpdateSession.deleteDecodedFile && File.Exists(UpdateSession.canFilePath))
            {
                File.Delete(UpdateSession.canFilePath);
            }

            if (UpdateSession.tempFilesCreated && File.Exists(UpdateSession.filePathValue))
            {
                File.Delete(UpdateSession.filePathValue);
            }
        }

        //Carga el archivo hexadecimal, cuenta sus líneas y lee el producto al que pertenece
        private void LoadHexFile(string path)
        {
            // Records the path and counts the lines starting with ':' into totalLines, starting
            // from 1. It also reads the product code from the line that has PRODUCT_LINE_PREFIX.
            // If no such line exists, hasProductInfo stays false, which blocks a CAN update and
            // sends the serial path into the mismatch rule.
            UpdateSession.filePathValue = path;
            UpdateSession.hasFile = true;
            UpdateSession.hasProductInfo = false;
            int productValue;

            StreamReader streamReader = new StreamReader(UpdateSession.filePathValue);

            try
            {
                int lineCount = 1;
                while (streamReader.Peek() != -1)
                {
                    string line = streamReader.ReadLine();
                    if (line.StartsWith(":"))
                    {
                        lineCount++;
                    }
                    else if (line.StartsWith(PRODUCT_LINE_PREFIX))
                    {
                        // The matched text is parsed as a decimal int and split big-endian into
                        // the four bytes; for example, 16909060 is 0x01020304 and gives 1, 2, 3
                        // and 4. An empty or out-of-range match throws out of this method.
                        string value = Regex.Match(line, PRODUCT_CODE_PATTERN).Value;
                        productValue = int.Parse(value);
                        UpdateSession.productCode.Byte1 = (byte)(productValue >> 24);
                        UpdateSession.productCode.Byte2 = (byte)(productValue >> 16);
                        UpdateSession.productCode.Byte3 = (byte)(productValue >> 8);
                        UpdateSession.productCode.Byte4 = (byte)productValue;
                        UpdateSession.hasProductInfo = true;
                    }
                }
                UpdateSession.totalLines = lineCount;
            }
            finally
            {
                streamReader.Dispose();
            }
        }

        //Carga el archivo para el actualizador de firmware
        private void LoadValdetixFile(string path)
        {
            // FirmwareUpdater.OpenFile decides whether the file is usable, and its result sets
            // both usingFirmwareUpdater and canFileOpened.
            UpdateSession.canFilePath = path;
            UpdateSession.usingFirmwareUpdater = Privator.Firmware.Valdetix.FirmwareUpdater.OpenFile(UpdateSession.canFilePath);
            UpdateSession.canFileOpened = UpdateSession.usingFirmwareUpdater;
        }

        //Decodifica un archivo que contiene ambos firmwares y los separa en archivos temporales
        private void LoadPackedFile(string path)
        {
            // Unpacks a combined file. After every byte is XORed with 128, the data holds a 4-byte
            // little-endian length, that many bytes of hex file, then another length and that many
            // bytes for FirmwareUpdater. Each part is written to a new temporary file, which is
            // then loaded as if picked directly.
            byte[] fileData;
            byte key = 128;

            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                fileData = new byte[fileStream.Length];
                fileStream.Read(fileData, 0, fileData.Length);
            }

            // XOR with 128 flips only the top bit of each byte, so 0x3A becomes 0xBA.
            byte[] decodedData = this.XorBuffer(fileData, key);

            using (MemoryStream memoryStream = new MemoryStream(decodedData))
            using (BinaryReader binaryReader = new BinaryReader(memoryStream))
            {
                int hexLength = binaryReader.ReadInt32();
                byte[] hexData = binaryReader.ReadBytes(hexLength);
                int updaterLength = binaryReader.ReadInt32();
                byte[] updaterData = binaryReader.ReadBytes(updaterLength);

                string hexPath = Path.GetTempFileName();
                string updaterPath = Path.GetTempFileName();

                using (FileStream hexStream = new FileStream(hexPath, FileMode.Create, FileAccess.Write))
                using (BinaryWriter hexWriter = new BinaryWriter(hexStream))
                {
                    hexWriter.Write(hexData);
                }

                using (FileStream updaterStream = new FileStream(updaterPath, FileMode.Create, FileAccess.Write))
                using (BinaryWriter updaterWriter = new BinaryWriter(updaterStream))
                {
                    updaterWriter.Write(updaterData);
                }

                UpdateSession.tempFilesCreated = true;
                UpdateSession.deleteDecodedFile = true;
                this.LoadHexFile(hexPath);
                this.LoadValdetixFile(updaterPath);
            }
        }

        /// <summary>
        /// Returns a new array and leaves data unchanged; applying the same key twice gives back
        /// the input.
        /// </summary>
        private byte[] XorBuffer(byte[] data, byte key)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(data[i] ^ key);
            }
            return result;
        }

        //Función de evento que limpia y muestra la selección del archivo.
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            //Borro los archivos temporales creados por el programa.
            this.CleanOK();
            // Selection starts from a clean state. Temporary files from a previous packed file are
            // deleted and the session cleared before the dialog opens, so cancelling leaves the
            // session as Clean left it.
            this.Text = UiTexts.AppTitle;

            //Resetea la variable global 
            UpdateSession.Clean();

            this.showProgress(string.Empty, 0);

            SelectFile formSelectFile;

            //Muestro el formulario para que el cliente seleccione el archivo
            formSelectFile = new SelectFile(this.path2, "*", _LoaderFirmware.Properties.Resources.FileHexa, this.idioma, 226, "Select Firmware");
            formSelectFile.ShowDialog();

            //Si la selección es correcta cargo el archivo
            if (formSelectFile.ResuSelectFileStates == SelectFileStates.OKAccept)
            {
                // The extension's dot is trimmed and the rest matched case-sensitively: SREC loads
                // a hex file, EHEX a FirmwareUpdater file and PIC a packed file. Any other
                // extension leaves the session as cleared.
                string nameworldData = this.path2 + @"\" + formSelectFile.ResuItemSelected + formSelectFile.ResuItemSelectedExtension;

                this.Text = UiTexts.AppTitle + " - " + nameworldData + " - ";

                switch(formSelectFile.ResuItemSelectedExtension.TrimStart('.'))
                {
                    case "SREC":
                        this.LoadHexFile(nameworldData);
                        break;

                    case "EHEX":
                        this.LoadValdetixFile(nameworldData);
                        break;

                    case "PIC":
                        this.LoadPackedFile(nameworldData);
                        break;

                    default:
                        break;
                }

            }
            formSelectFile.Close();
        }

        /// <summary>
        /// Each passthrough string is followed by a 50 ms pause before the next use of the serial
        /// port.
        /// </summary>
        private void WriteFF06()
        {
            this.serialPortDev.Write(PASSTHROUGH_OPEN);
            Thread.Sleep(50);
        }

        private void WriteFF07()
        {
            this.serialPortDev.Write(PASSTHROUGH_CLOSE);
            Thread.Sleep(50);
        }

        // Actualización por el puerto serie
        private void UpdateSerialPort()
        {
            // Chooses what to run from the kind of file loaded. With only an updater file,
            // FirmwareUpdater always runs over 0 to 100 percent; with only a hex file, this loader
            // runs over 0 to 100. With both, from a packed file, this loader takes 0 to 10 when a
            // firmware update is needed and 0 to 100 otherwise, then FirmwareUpdater takes 10 to
            // 100 if still needed. With neither, the result stays false.
            bool result = false;

            if (!UpdateSession.hasFile && UpdateSession.usingFirmwareUpdater)
            {
                this.DisplayProgress(0, 100, true);
                this.DisplayProgress(FirmwareUpdater.updateStatus, FirmwareUpdater.errorStatus);
                result = FirmwareUpdater.updateStatus == FirmwareUpdater.UpdateStatus.Done;
            }

            if (UpdateSession.hasFile && !UpdateSession.usingFirmwareUpdater)
            {
                this.DisplayProgress(0, 100);
                this.DisplayProgress(updateStatus, errorStatus);
                result = updateStatus == UpdateStatus.Done;
            }

            if (UpdateSession.hasFile && UpdateSession.usingFirmwareUpdater)
            {
                bool needUpdate = this.NeedsFirmwareUpdate();
                this.DisplayProgress(0, needUpdate ? 10 : 100);

                // A failed first stage stops before FirmwareUpdater runs. DisplayProgress(10, 100,
                // false) checks needUpdate again on its own.
                if (updateStatus == UpdateStatus.Error)
                {
                    this.DisplayProgress(updateStatus, errorStatus);
                    result = updateStatus == UpdateStatus.Done;
                }
                else
                {
                    result = true;
                    if (needUpdate)
                    {
                        this.DisplayProgress(10, 100, false);
                        this.DisplayProgress(FirmwareUpdater.updateStatus, FirmwareUpdater.errorStatus);
                        result = FirmwareUpdater.updateStatus == FirmwareUpdater.UpdateStatus.Done;
                    }
                    else
                    {
                        this.DisplayProgress(updateStatus, errorStatus);
                    }
                }
            }

            this.showProgress(result ? UiTexts.SuccessMessage : UiTexts.FinalStatusText, 0);
        }

        //Lanza la actualización por el puerto serie y muestra el porcentaje entre start y end
        private void DisplayProgress(int start, int end)
        {
            // Blocks the UI thread, polling every 100 ms and mapping Percentage into start..end.
            // DoEvents keeps the form responsive and lets the worker's SiNo calls be serviced.
            this.Update(this.serialPortDev);

            while (updateStatus == UpdateStatus.InProgress)
            {
                Thread.Sleep(100);
                this.showProgress(UiTexts.ProgressStatusText, this.DisplayProgress(Percentage, start, end));
                Application.DoEvents();
            }
        }

        //Lanza la actualización por CAN y muestra el porcentaje
        private void StartUpdateCAN()
        {
            // Polls the same way as DisplayProgress(int, int), but shows Percentage unscaled.
            this.Update();

            //Espera a que se complete la actualización
            while (updateStatus == UpdateStatus.InProgress)
            {
                Thread.Sleep(100);
                this.showProgress(UiTexts.ProgressStatusText, Percentage);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Maps a 0..100 value into start..end with integer arithmetic; 50 in 10..100 gives 10 + 50
        /// * 90 / 100 = 55.
        /// </summary>
        private int DisplayProgress(int percentage, int start, int end)
        {
            return start + ((percentage * (end - start)) / 100);
        }

        //Función que muestra si se pudo actualizar o no
        private void DisplayProgress(Privator.Firmware.Valdetix.FirmwareUpdater.UpdateStatus updateStatus, Privator.Firmware.Valdetix.FirmwareUpdater.UpdateErrorStatus errorStatus)
        {
            // Any status other than Error is reported as success.
            if (updateStatus == FirmwareUpdater.UpdateStatus.Error)
            {
                cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.ErrorMessage);
                return;
            }
            cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.SuccessMessage);
        }

        /// <summary>
        /// Success requires both Done and Sucess. On Error, four codes have their own message, and
        /// the rest, such as UserCancel or PortDoesNotExist, show nothing. The last branch covers
        /// any other pair that is neither Done nor Sucess, such as InProgress with UnknownError.
        /// </summary>
        private void DisplayProgress(_LoaderFirmware.LoaderFirmware.UpdateStatus updateStatus, _LoaderFirmware.LoaderFirmware.UpdateErrorStatus errorStatus)
        {
            if (updateStatus == UpdateStatus.Done && errorStatus == UpdateErrorStatus.Sucess)
            {
                cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.SuccessMessage);
                return;
            }

            if (updateStatus == UpdateStatus.Error)
            {
                switch (errorStatus)
                {
                    case LoaderFirmware.UpdateErrorStatus.ProductTypeDontMatch:
                        cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.ProductMismatchMessage);
                        return;
                    case LoaderFirmware.UpdateErrorStatus.CommuncationLost:
                        cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.CommunicationLostMessage);
                        return;
                    case LoaderFirmware.UpdateErrorStatus.DeviceDoesNotRespond:
                        cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.DeviceNotRespondingMessage);
                        return;
                    case LoaderFirmware.UpdateErrorStatus.FileNotFound:
                        cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.FileNotFoundMessage);
                        return;
                    default:
                        return;
                }
            }
            if (updateStatus != UpdateStatus.Done && errorStatus != UpdateErrorStatus.Sucess)
            {
                cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.ErrorMessage);
                this.showProgress(UiTexts.FinalStatusText, 0);
            }
        }

        //Lanza el actualizador de firmware si hace falta y muestra el porcentaje entre start y end
        private void DisplayProgress(int start, int end, bool isPIC)
        {
            // Runs FirmwareUpdater over serialPortDev between the two passthrough strings. isPIC
            // forces the run; otherwise NeedsFirmwareUpdate decides. The loop polls every 100 ms
            // without DoEvents, and WriteFF07 is sent even when nothing ran.
            bool needUpdate = false;
            if (isPIC)
            {
                needUpdate = true;
            }
            else
            {
                needUpdate = this.NeedsFirmwareUpdate();
            }

            if (needUpdate)
            {
                this.WriteFF06();
                Privator.Firmware.Valdetix.FirmwareUpdater.StartUpdate(this.serialPortDev);
            }

            while (Privator.Firmware.Valdetix.FirmwareUpdater.updateStatus == FirmwareUpdater.UpdateStatus.InProgress)
            {
                Thread.Sleep(100);
                this.showProgress(UiTexts.ProgressStatusText, DisplayProgress(Privator.Firmware.Valdetix.FirmwareUpdater.Percentage, start, end));
            }

            this.WriteFF07();
        }

        // Actualización por CAN
        private void UpdateCANPort()
        {
            // A loaded FirmwareUpdater file blocks the CAN path with a message. Otherwise the CAN
            // worker runs and its outcome is shown.
            if (UpdateSession.usingFirmwareUpdater)
            {
                cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.AlreadyOpenMessage);
                return;
            }

            bool result = false;
            this.StartUpdateCAN();
            this.DisplayProgress(updateStatus, errorStatus);
            result = updateStatus == UpdateStatus.Done;
            this.showProgress(result ? UiTexts.SuccessMessage : UiTexts.FinalStatusText, 0);
        }

        //Compara la versión del dispositivo con la del archivo para saber si hay que actualizar
        private bool NeedsFirmwareUpdate()
        {
            // Returns true unless a valid updater file is loaded and the device reports the same
            // version as the file header. A null version also yields true.
            bool result = true;

            if (UpdateSession.usingFirmwareUpdater && Privator.Firmware.Valdetix.FirmwareUpdater.isValidFile)
            {
                this.WriteFF06();
                string version = Privator.Firmware.Valdetix.FirmwareUpdater.getFwVersion(this.serialPortDev);
                if (version != null && version.Equals(Privator.Firmware.Valdetix.FirmwareUpdater.header.FirmwareVersion))
                {
                    result = false;
                }
                this.WriteFF07();
            }

            return result;
        }

        /// <summary>
        /// ProgressBar.Value must lie between the bar's Minimum and Maximum, 0 and 100 by default.
        /// The label is refreshed at once because the callers block the UI thread.
        /// </summary>
        private void showProgress(string text, int value)
        {
            this.progressBar.Value = value;
            this.labelLecture.Text = UiTexts.ProgressLabelText + " " + text;
            this.labelLecture.Refresh();
        }

        //Inicia la actualización según el tipo de puerto seleccionado
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Requires a loaded file of either kind. The selected entry's text decides the path:
            // starting with the serial type name runs UpdateSerialPort, starting with the CAN type
            // name runs UpdateCANPort, and anything else does nothing.
            if (!UpdateSession.hasFile && !UpdateSession.usingFirmwareUpdater)
            {
                cMgs.MostrarOK(UiTexts.AppTitle, UiTexts.NoFileSelectedMessage);
                return;
            }

            string portText = comboBoxPorts.Items[comboBoxPorts.SelectedIndex].ToString();
            if (portText.StartsWith(PORT_TYPE_NAME_SERIAL))
            {
                this.UpdateSerialPort();
                return;
            }

            if (portText.StartsWith(PORT_TYPE_NAME_CAN))
            {
                this.UpdateCANPort();
            }
        }

        /// <summary>
        /// Reads the first two characters as uppercase hex digits; for example, 1A gives 16 * 1 +
        /// 10 = 26.
        /// </summary>
        private int HexToInt(string text)
        {
            int value = 0;
            for (int i = 0; i < 2; i++)
            {
                if (text[i] >= 'A')
                {
                    value = 16 * value + text[i] - 65 + 10;
                }
                else
                {
                    value = 16 * value + text[i] - 48;
                }
            }
            return value;
        }

        /// <summary>
        /// A new speed reopens the serial port only when the selected entry is serial; CAN entries
        /// ignore the speed.
        /// </summary>
        private void comboBoxRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxPorts.SelectedItem != null && comboBoxPorts.SelectedItem is PortEntry)
            {
                PortEntry portItem = (PortEntry)comboBoxPorts.SelectedItem;
                if (portItem.GetPortType() == PortType.PORT_TYPE_RS232)
                {
                    int speed = Convert.ToInt32(comboBoxRate.Items[comboBoxRate.SelectedIndex].ToString());
                    this.OpenPort(portItem.GetPortNameString(), speed);
                }
            }
        }

        /// <summary>
        /// A serial entry enables the speed box, reopens the port and records the serial type. A
        /// CAN entry opens CAN channel 1 on CAN_PORT_PREFIX plus the port name, and uses that name
        /// parsed as hex as the source address; E6, for example, gives 230. A failure there is
        /// shown as a message, and the speed box is disabled either way.
        /// </summary>
        private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            object selectedItem = comboBoxPorts.SelectedItem;
            if (selectedItem != null && selectedItem is PortEntry)
            {
                PortEntry portItem = (PortEntry)selectedItem;
                if (portItem.GetPortType() == PortType.PORT_TYPE_RS232)
                {
                    comboBoxRate.Enabled = true;
                    // With no speed chosen, the port opens when one is chosen.
                    if (comboBoxRate.SelectedItem != null)
                    {
                        int speed = Convert.ToInt32(comboBoxRate.SelectedItem.ToString());
                        this.OpenPort(portItem.GetPortNameString(), speed);
                    }
                    UpdateSession.activePortType = PortType.PORT_TYPE_RS232;
                    return;
                }

                if (portItem.GetPortType() == PortType.PORT_TYPE_CAN)
                {
                    try
                    {
                        string portName = portItem.GetPortNameString();
                        string canPortName = CAN_PORT_PREFIX + portName;
                        this.guruCanComm.OpenPort(1u, 128, canPortName);
                        this.Link_SetSourceAddress(Convert.ToByte(portName, 16));
                    }
                    catch
                    {
                        cMgs.MostrarOK(UiTexts.PortErrorCaption, UiTexts.ClosePortErrorCaption);
                    }
                    comboBoxRate.Enabled = false;
                }
            }
        }

        //Abre el puerto serie con la placa si no está abierto con los mismos parámetros
        private void OpenPort(string portName, int baudRate)
        {
            // Reuses serialPortDev and reopens it only when it is closed or its name or speed
            // changed, discarding stale data after opening. Errors are shown rather than thrown,
            // so the caller cannot tell whether the port ended up open.
            try
            {
                if (serialPortDev == null)
                {
                    serialPortDev = new SerialPort();
                }

                if (!serialPortDev.IsOpen || serialPortDev.PortName != portName || serialPortDev.BaudRate != baudRate)
                {
                    if (serialPortDev.IsOpen)
                    {
                        serialPortDev.Close();
                    }

                    serialPortDev.PortName = portName;
                    serialPortDev.BaudRate = baudRate;
                    serialPortDev.Open();
                    serialPortDev.DiscardInBuffer();
                    serialPortDev.DiscardOutBuffer();
                }
            }
            catch
            {
                cMgs.MostrarOK(UiTexts.PortErrorCaption, UiTexts.ClosePortErrorCaption);
            }
        }

        /// <summary>
        /// Thread entry point started by Update(SerialPort).
        /// </summary>
        private void OpenSerialPort()
        {
            this.UpdateEthernet();
        }

        /// <summary>
        /// Thread entry point started by Update().
        /// </summary>
        private void OpenCAN()
        {
            this.UpdateCAN();
        }

        #endregion
    }

}
