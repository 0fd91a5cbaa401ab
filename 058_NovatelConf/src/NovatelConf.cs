/*
 * A Windows Forms console for a GPS receiver on a serial port. The constructor opens the port and
 * fills the command combo from Param.txt beside the executable. Incoming bytes reach
 * serialPort_DataReceived, which assembles newline-terminated lines into the static SharedState
 * fields. A 10 ms timer on the UI thread then picks up the latest line and shows it in logList in
 * 80-character slices. Buttons write fixed logging commands or the combo text to the port, Guardar
 * writes the combo items back to Param.txt, and Salir sends commands and then sets a flag that the
 * timer counts down before closing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using _MensajesPro;
using _CargarText;

namespace _NovatelConf
{

    public class NovatelConf : Form
    {
        /// <summary>
        /// Static fields carry data from the serial receive handler to the UI timer; lineReady is
        /// set after lastLine is written and cleared by the timer before it reads lastLine.
        /// </summary>
        private struct SharedState
        {
            public static int readCount;
            public static int errorCount;
            public static int maxCloseAttempts = 3;
            public static bool enabled = true;
            public static bool lineReady = false;
            public static String lastLine;
            public static int sequence = 0;
            public static bool busy = false;
            /// <summary>
            /// Holds text received after the last '\n' until later bytes complete it.
            /// </summary>
            public static String partialLine=String.Empty;
        }

        Mensaje messages = new Mensaje();
        
        private string appDirectory = string.Empty;
        private bool firstTick = true;
        private int pendingCount;

        /// <summary>
        /// Ticks counted since closeRequested was set; timer1_tick compares it with its threshold.
        /// </summary>
        private int closeAttempts;
        private bool closeRequested = false;

        private IContainer components;
        private SerialPort serialPort;
        private System.Windows.Forms.Timer pollTimer;
        private Button startButton;
        private ListBox logList;
        private Button clearButton;
        private ComboBox portCombo;
        private Button selectPortButton;
        private Button commandButton;
        private Button resetButton;
        private Panel buttonPanel;
        private Button addItemButton;
        private Button saveButton;

        /// <summary>
        /// PortName and BaudRate replace the designer's port settings before Open; if Open throws,
        /// a message box appears and the form still loads with the port closed. appDirectory must
        /// be set before LeeListado, which builds its path from it.
        /// </summary>
        public NovatelConf(int Idioma, String PortName,int BaudRate)
        {

            InitializeComponent();
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            this.serialPort.PortName = PortName;
            this.serialPort.BaudRate = BaudRate ;

            try
            {
                if (!(serialPort.IsOpen))
                {
                    this.serialPort.Open();
                    // Discards anything already waiting in the receive buffer, so line assembly
                    // starts from fresh data.
                    this.serialPort.DiscardInBuffer();
                }


            }
            catch
            {
                MessageBox.Show("No se pudo conectar por el puerto serie para COM8");
            }

            
            // CodeBase is a file URI; Uri.LocalPath turns it into a filesystem path whose
            // directory holds Param.txt.
            appDirectory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);


            LeeListado();

        }

        



        /// <summary>
        /// Returns the two hex digits after the first '*' as a byte, e.g. "...*4F" gives 0x4F (79);
        /// a buffer without '*' or with fewer than two characters after it throws.
        /// </summary>
        private byte Upd_CheckSum(string Buffer)
        {
            String[] NmeaArray;
            char[] NmeaSeparator = new char[] { '*' };
            NmeaArray = Buffer.Split(NmeaSeparator);

            return byte.Parse(NmeaArray[1].Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Computes the 8-bit Fletcher checksum of a UBX frame over class, id, both length bytes
        /// and the payload (indexes 2 to BufferGpsOut[4]+5), packed with CK_B high and CK_A low.
        /// Only the low length byte is read. Example: payload length 4 gives Recordsize 10, summing
        /// bytes 2 through 9.
        /// </summary>
        public static short SetCheckSumUBX(byte[] BufferGpsOut)
        {
            int Recordsize = BufferGpsOut[4] + 6;
            int i;
            byte CK_A, CK_B;

            CK_A = 0;
            CK_B = 0;

            for (i = 0x02; i < Recordsize; i++)
            {
                // Byte additions wrap modulo 256, which the checksum relies on.
                CK_A += BufferGpsOut[i];
                CK_B += (CK_A);
            }
            short word = (short)(((int)CK_B << 8) | (int)(CK_A));

            return word;

        }
        /// <summary>
        /// Same computation as SetCheckSumUBX, as an instance method.
        /// </summary>
        public short GetCheckSumUBX(byte[] BufferGpsOut)
        {
            int Recordsize = BufferGpsOut[4] + 6;
            int i;
            byte CK_A, CK_B;

            CK_A = 0;
            CK_B = 0;

            for (i = 0x02; i < Recordsize; i++)
            {
                CK_A += BufferGpsOut[i];
                CK_B += (CK_A);
            }
            short word = (short)(((int)CK_B << 8) | (int)(CK_A));

            return word;

        }
        /// <summary>
        /// XORs each character from index 1, skipping the leading '$', up to the first '*', and
        /// returns "*XX" in uppercase hex; "$A*" gives "*41". A buffer with no '*' runs past its
        /// end and throws.
        /// </summary>
        public string ChecksumNMEAGenerar(string Buffer)
        {
            byte Upd_Checksum = 0;
            int i = 1;
            string BufferIn = string.Empty;
                    
            Upd_Checksum = 0;
            while (Buffer[i] != '*')
            {
                Upd_Checksum = (byte)(Upd_Checksum ^ ((byte)Buffer[i]));
                i++;
            }

            // Buffer[i]='*' en este caso
            i++;

            BufferIn = String.Format("*{0:X2}", Upd_Checksum);

            return BufferIn;
        }


        /// <summary>
        /// Adds each line of Param.txt to the command combo and selects the first; a missing file
        /// throws from the StreamReader constructor, out of the form's constructor.
        /// </summary>
        private void LeeListado()
        {

            String FileName;

            FileName = appDirectory + @"\Param.txt";



            using (StreamReader readtext = new StreamReader(FileName))
            {

                string line;

                while ((line = readtext.ReadLine()) != null)
                {
                    this.portCombo.Items.Add(line);
                }


            }

            if (this.portCombo.Items.Count > 0)
            {
                this.portCombo.SelectedIndex = 0;
            }
        }


        private void timer1_tick(object sender, EventArgs e)
        {
            if (firstTick)
            {
                firstTick = false;
            }
            // The check precedes the increment and closeAttempts starts at 0, so the port and form
            // close on the fifth tick after the request, about 50 ms at the 10 ms interval.
            if (closeRequested)
            {
                if (closeAttempts > 3)
                {
                    // Stops further ticks before the form closes.
                    this.pollTimer.Enabled = false;
                    if (serialPort.IsOpen == true)
                    {
                        serialPort.DiscardInBuffer();
                        serialPort.Close();
                    }
                    this.Close();

                }
                closeAttempts++;
            }

            try
            {
                if (NovatelConf.SharedState.lineReady)
                {
                    NovatelConf.SharedState.lineReady = false;
                    String Str;
                    int i, SizeStr, jj, j;

                    j = 0;
                    // Lines longer than 80 characters become consecutive 80-character items plus a
                    // remainder: 170 characters gives SizeStr 2 and jj 10, so items of 80, 80 and
                    // 10. A line of exactly 80 is added whole.
                    SizeStr = NovatelConf.SharedState.lastLine.Length / 80;
                    jj = NovatelConf.SharedState.lastLine.Length % 80;

                    if (NovatelConf.SharedState.lastLine.Length > 80)
                    {
                        Str = String.Empty;

                        for (i = 0; i < SizeStr; i++)
                        {
                            Str = NovatelConf.SharedState.lastLine.Substring(j, 80);
                            j += 80;
                            this.logList.Items.Add(Str);
                        }
                        if (jj > 0)
                        {
                            Str = NovatelConf.SharedState.lastLine.Substring(j, jj);
                            this.logList.Items.Add(Str);
                        }
                    }
                    else
                    {
                        this.logList.Items.Add(NovatelConf.SharedState.lastLine);
                    }

                    // Caps the list by clearing it entirely once it passes 100 items.
                    if (this.logList.Items.Count > 100)
                        this.logList.Items.Clear();
                }
            }
            catch
            {
            }

            return;

        }

        /// <summary>
        /// Sends unlog, then enables GGA and GSA output once per second, pausing 200 ms between
        /// writes on the UI thread, and then requests the delayed close; with the port closed it
        /// skips the writes but still closes.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write("unlog\r\n");
                Thread.Sleep(200);
                serialPort.Write("log gpgga ontime 1\r\n");
                Thread.Sleep(200);
                serialPort.Write("log gpgsa ontime 1\r\n");
                Thread.Sleep(200);
            }
            closeRequested = true;
        }

        private void btClearListBoxOut_Click(object sender, EventArgs e)
        {
            this.logList.Items.Clear();
        }

        /// <summary>
        /// Raised by SerialPort on a secondary thread. Reads the available bytes, decodes them as
        /// UTF-8, appends them to partialLine and splits on '\n': every element but the last is a
        /// finished line, and the last becomes the new partial. Example: partial "AB" plus "C\nDE"
        /// yields lastLine "ABC" and partial "DE". Each finished line overwrites lastLine, so the
        /// timer sees only the newest; a trailing '\r' stays on it.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                String[] StrGpsInSep;
                char[] AsciiSep = new char[] { '\n' };
                int SizeStr,i;
                String StrRx = String.Empty;

                SizeStr = this.serialPort.BytesToRead;
                byte[] InBuffer = new byte[SizeStr];

                this.serialPort.Read(InBuffer, 0, SizeStr);
                StrRx = System.Text.Encoding.UTF8.GetString(InBuffer, 0, InBuffer.Length);

                NovatelConf.SharedState.partialLine += StrRx;
                StrGpsInSep = NovatelConf.SharedState.partialLine.Split(AsciiSep);

                if (StrGpsInSep.Length > 1)
                {
                    NovatelConf.SharedState.partialLine = StrGpsInSep[StrGpsInSep.Length-1];
                    for (i = 0; i < (StrGpsInSep.Length-1); i++)
                    {
                        NovatelConf.SharedState.lastLine = StrGpsInSep[i].ToString();
                        if (NovatelConf.SharedState.lastLine != null)
                        {
                            NovatelConf.SharedState.lineReady = true;
                        }
                    }

                }
            }
            catch
            {
                // Failures are only counted in errorCount.
                NovatelConf.SharedState.errorCount += 1;

            }

        }
        
        

        /// <summary>
        /// Writes whatever text the combo shows, typed or selected, followed by CRLF.
        /// </summary>
        private void btSend_Click(object sender, EventArgs e)
        {
            logList.Items.Add("--------------------");
            logList.Items.Add("# Sending " + portCombo.Text);
            serialPort.Write(this.portCombo.Text + "\r\n");
        }

        /// <summary>
        /// Replaces current logging with RMC and ZDA messages once per second.
        /// </summary>
        private void pbDGNZ_Click(object sender, EventArgs e)
        {
            serialPort.Write("unlog\r\n");
            Thread.Sleep(200);
            serialPort.Write("log gprmc ontime 1\r\n");
            Thread.Sleep(200);
            serialPort.Write("log gpzda ontime 1\r\n");
        }

        /// <summary>
        /// Same GGA and GSA sequence that Salir sends, but leaves the form open.
        /// </summary>
        private void pbDGNA_Click(object sender, EventArgs e)
        {
            serialPort.Write("unlog\r\n");
            Thread.Sleep(200);
            serialPort.Write("log gpgga ontime 1\r\n");
            Thread.Sleep(200);
            serialPort.Write("log gpgsa ontime 1\r\n");
        }



        private void btSaveListBox_Click(object sender, EventArgs e)
        {
            SaveListBox();
        }

        /// <summary>
        /// Overwrites Param.txt with the combo items in order, so LeeListado reloads them next
        /// start; items added with Agregar persist only after this runs.
        /// </summary>
        private void SaveListBox()
        {
            String FileName;

            FileName = appDirectory + @"\Param.txt";



            using (StreamWriter readtext = new StreamWriter(FileName,false))
            {
                int i;

                for (i = 0; i < portCombo.Items.Count; i++)
                {
                    readtext.WriteLine(portCombo.Items[i].ToString());
                }

            }
        }

        /// <summary>
        /// Shows the CargarText dialog modally, then adds the text from its ResuText box to the
        /// combo list.
        /// </summary>
        private void btCargarText_Click(object sender, EventArgs e)
        {
            String StrIn;

            CargarText Cmd = new CargarText("Ingreser comando", "");
            Cmd.ShowDialog();


            bool resu = Cmd.Resu;
            StrIn = Cmd.ResuText.Text;
            Cmd.Close();

            portCombo.Items.Add(StrIn);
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
        /// Builds the controls and wires their handlers; the timer starts enabled at 10 ms, and the
        /// 19200 baud set here is replaced by the constructor's BaudRate.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.serialPort = new SerialPort(this.components);
            this.pollTimer = new System.Windows.Forms.Timer();
            this.startButton = new Button();
            this.logList = new ListBox();
            this.clearButton = new Button();
            this.portCombo = new ComboBox();
            this.selectPortButton = new Button();
            this.commandButton = new Button();
            this.resetButton = new Button();
            this.buttonPanel = new Panel();
            this.saveButton = new Button();
            this.addItemButton = new Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 19200;
            this.serialPort.DataReceived += new SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            _SerialPoller.SerialPoller.Watch(this.serialPort, this.serialPort_DataReceived);
            // 
            // pollTimer
            // 
            this.pollTimer.Enabled = true;
            this.pollTimer.Interval = 10;
            this.pollTimer.Tick += new EventHandler(this.timer1_tick);
            // 
            // startButton
            // 
            this.startButton.Font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.startButton.Location = new Point(675, 405);
            this.startButton.Name = "startButton";
            this.startButton.Size = new Size(120, 50);
            this.startButton.TabIndex = 13;
            this.startButton.Text = "Salir";
            this.startButton.Click += new EventHandler(this.startButton_Click);
            // 
            // logList
            // 
            this.logList.Location = new Point(3, 0);
            this.logList.Name = "logList";
            this.logList.Size = new Size(578, 386);
            this.logList.TabIndex = 14;
            // 
            // clearButton
            // 
            this.clearButton.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.clearButton.Location = new Point(3, 405);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new Size(208, 50);
            this.clearButton.TabIndex = 15;
            this.clearButton.Text = "Borrar";
            this.clearButton.Click += new EventHandler(this.btClearListBoxOut_Click);
            // 
            // portCombo
            // 
            this.portCombo.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.portCombo.Location = new Point(3, 3);
            this.portCombo.Name = "portCombo";
            this.portCombo.Size = new Size(202, 26);
            this.portCombo.TabIndex = 17;
            // 
            // selectPortButton
            // 
            this.selectPortButton.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.selectPortButton.Location = new Point(3, 35);
            this.selectPortButton.Name = "selectPortButton";
            this.selectPortButton.Size = new Size(202, 50);
            this.selectPortButton.TabIndex = 15;
            this.selectPortButton.Text = "Enviar";
            this.selectPortButton.Click += new EventHandler(this.btSend_Click);
            // 
            // commandButton
            // 
            this.commandButton.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.commandButton.Location = new Point(587, 0);
            this.commandButton.Name = "commandButton";
            this.commandButton.Size = new Size(208, 50);
            this.commandButton.TabIndex = 15;
            this.commandButton.Text = "DGNZ";
            this.commandButton.Click += new EventHandler(this.pbDGNZ_Click);
            // 
            // resetButton
            // 
            this.resetButton.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.resetButton.Location = new Point(587, 56);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new Size(208, 50);
            this.resetButton.TabIndex = 15;
            this.resetButton.Text = "DGNA";
            this.resetButton.Click += new EventHandler(this.pbDGNA_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = SystemColors.AppWorkspace;
            this.buttonPanel.Controls.Add(this.saveButton);
            this.buttonPanel.Controls.Add(this.addItemButton);
            this.buttonPanel.Controls.Add(this.portCombo);
            this.buttonPanel.Controls.Add(this.selectPortButton);
            this.buttonPanel.Location = new Point(587, 111);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new Size(208, 148);
            // 
            // saveButton
            // 
            this.saveButton.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.saveButton.Location = new Point(105, 91);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(100, 50);
            this.saveButton.TabIndex = 18;
            this.saveButton.Text = "Guardar";
            this.saveButton.Click += new EventHandler(this.btSaveListBox_Click);
            // 
            // addItemButton
            // 
            this.addItemButton.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.addItemButton.Location = new Point(3, 91);
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.Size = new Size(100, 50);
            this.addItemButton.TabIndex = 18;
            this.addItemButton.Text = "Agregar";
            this.addItemButton.Click += new EventHandler(this.btCargarText_Click);
            // 
            // NovatelConf
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.Navy;
            this.ClientSize = new Size(798, 455);
            this.ControlBox = false;
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.commandButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.logList);
            this.Controls.Add(this.startButton);
            this.Name = "NovatelConf";
            this.Text = "NovatelConf";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
