/*
 * Sends one text command to a serial device and closes once the device answers. The constructor
 * opens the port, writes three fixed reset lines and starts timerGpz, which resends the command
 * every 500 ms and advances the progress bar. _NovatelUART_DataReceived splits incoming text into
 * lines and posts the latest one through the static SharedState fields. timer1_Tick polls those
 * fields every 10 ms and, on a reply carrying OK, resends the reset lines and sets Finish. Once
 * Finish is set, by a reply or by the button, timer1 closes the port and the form a few ticks
 * later. The class also has standalone checksum helpers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Threading;

namespace _NovatelSendCommand
{
    public class NovatelSendCommand : System.Windows.Forms.Form
    {

        string dirpath = string.Empty;
        string _Command = string.Empty; 
        
        /// <summary>
        /// Static fields are shared by every instance of this form. The constructor clears the
        /// line state, so no line left from an earlier dialog is taken as an answer.
        /// </summary>
        private struct SharedState
        {
            public static int errorCount;
            public static int receiveErrors;
            /// <summary>
            /// Written on the serial event thread and read by timer1_Tick; only the most recent
            /// complete line is kept, with any trailing '\r' still attached because lines are split
            /// on '\n' alone.
            /// </summary>
            public static string lastLine;
            public static int retryLimit = 3;
            public static bool enabled = true;
            /// <summary>
            /// Set by the receive handler and cleared by timer1_Tick when it consumes the line, so
            /// each line is checked at most once.
            /// </summary>
            public static bool lineReady = false;
            public static int lineIndex = 0;
            public static bool busy = false;
            /// <summary>
            /// Holds the text after the last '\n' seen, so a line split across two reads is joined
            /// before it is reported.
            /// </summary>
            public static string pendingText = String.Empty;
        }      
        bool FirstRead = true;
        /// <summary>
        /// Once true, timer1 stops timerGpz and counts _ShowBar ticks until it closes the port and
        /// the form.
        /// </summary>
        bool Finish = false;
        int _ShowBar = 0;
        int _ErrorComm = 0;
        bool _Configure = false;
        /// <summary>
        /// Set on the first resend, so an OK that arrives before the command has been written is
        /// not taken as its answer.
        /// </summary>
        bool _CommandSent = false;

        _MensajesPro.Mensaje _mensajeFuntional = new _MensajesPro.Mensaje();
        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort _NovatelUART;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ProgressBar prgbFile;
        private _TeclaFPSimple.TeclaFPSimple teclaFPSimple2;
        private System.Windows.Forms.Timer timerGpz;

                
        /// <summary>
        /// Takes the port settings and the command text, opens the port and, only if it opened,
        /// sends the reset lines and starts the resend timer; if opening fails, only the message is
        /// shown and the dialog waits for the button.
        /// </summary>
        public NovatelSendCommand(int Idioma, string PortName, int BaudRate, string command)
        {

            this.InitializeComponent();

            // Centers the form on the primary screen, e.g. an 800-pixel-wide screen and a
            // 325-pixel-wide form give x = (800 - 325) / 2 = 237.
            this.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);  

            this._NovatelUART.PortName = PortName;
            this._NovatelUART.BaudRate =  BaudRate;
            this._Command              = command;

            SharedState.lineReady   = false;
            SharedState.lastLine    = null;
            SharedState.pendingText = String.Empty;

            try
            {
                if (!this._NovatelUART.IsOpen)
                {
                    this._NovatelUART.Open();
                    // Drops anything already buffered, so stale device output cannot be read as
                    // the reply.
                    this._NovatelUART.DiscardInBuffer();
                
                }
            }
            catch
            {
                MessageBox.Show("Error opening the serial port.");	
            }

            
            if (_NovatelUART.IsOpen)
            {          
                 // Each write is followed by a 200 ms sleep on the UI thread, so construction
                 // blocks for about 600 ms.
                 this._NovatelUART.Write("unlog\r\n");
                 System.Threading.Thread.Sleep(200);
                 this._NovatelUART.Write("interfacemode novatel none\r\n");
                 System.Threading.Thread.Sleep(200);
                 this._NovatelUART.Write("unlog com1\r\n");
                 System.Threading.Thread.Sleep(200);

                 // timerGpz writes to the port, so it is started only when the port is open.
                 this.timerGpz.Enabled = true; 
            }

            this.dirpath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);

        }

       
        /// <summary>
        /// Runs every 10 ms from the designer setup and handles two jobs: the closing countdown
        /// after Finish, and checking the latest received line for the reply.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (Finish)
            {
                this.timerGpz.Enabled = false;

                // _ShowBar counts ticks after Finish: it goes 0, 1, 2, 3, 4 on the first five
                // ticks, and the form closes on the fifth, when the value 4 first exceeds 3.
                if (this._ShowBar > 3) //3 Ciclos
                {
                    this.timer1.Enabled = false;
                    if (this._NovatelUART.IsOpen)
                    {
                        this._NovatelUART.DiscardInBuffer();
                        this._NovatelUART.Close();
                    }
                    this.Close();
                }

                this._ShowBar += 1;
            }


            if (this.FirstRead)
            {
                this.FirstRead = false;
            }

            try
            {
                if (SharedState.lineReady)
                {
                    SharedState.lineReady = false;
                    // The length test comes first so Substring cannot throw; a line such as "<OK"
                    // matches because characters 1 and 2 are "OK", while a line starting with "OK"
                    // does not.
                    if (this._CommandSent && (SharedState.lastLine.Length >= 3) && (SharedState.lastLine.Substring(1, 2) == "OK"))
                    {
                        this._Configure = true;
                        // Calls the parameterless overload, which resends the reset lines with
                        // blocking pauses before the countdown starts.
                        timer1_Tick();
                        this.Finish = true;
                    }
                }
               
            }
            catch
            {
            }


        }

        private void DownloadClick(object sender, System.EventArgs e)
        {
            if (_NovatelUART.IsOpen)
            {
                timer1_Tick();
            }
            this.Finish = true;       
        }


        /// <summary>
        /// Runs on the serial port's worker thread, not the UI thread, and hands data to the timer
        /// only through SharedState.
        /// </summary>
        private void _NovatelUART_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                string Frame = string.Empty;

                int Numbytes = this._NovatelUART.BytesToRead;
                byte[] inputBuffer = new byte[Numbytes];
                                
                this._NovatelUART.Read(inputBuffer, 0, Numbytes);                   

                
                Frame = System.Text.Encoding.UTF8.GetString(inputBuffer,0,inputBuffer.Length);               
                SharedState.pendingText += Frame;

                // Example: pending "" plus "AB\nCD" splits into "AB" and "CD"; "AB" becomes
                // lastLine and "CD" stays pending. Input ending in '\n' leaves an empty pending
                // string.
                string[] words = SharedState.pendingText.Split('\n');
                if (words.Length > 1)
                {
                    SharedState.pendingText = words[words.Length - 1];
                
                    // When several lines arrive in one read, each overwrites lastLine, so only the
                    // last complete line reaches timer1_Tick.
                    for (int i = 0; i < words.Length - 1; i++)
                    {                                                                       
                        SharedState.lastLine = words[i].ToString();

                        if (SharedState.lastLine != null)
                        {
                            SharedState.lineReady = true;
                        }                        
                    }                       
                  }               
            }
            catch
            {
                // Read or decode failures are only counted; the partial line in pendingText is
                // kept.
                SharedState.receiveErrors ++;
            }
        }

        /// <summary>
        /// Wired to the button's Click: resends the reset lines if the port is open, then sets
        /// Finish so timer1 closes the dialog.
        /// </summary>
        private void BulkErase(object sender, EventArgs e)
        {
            if (_NovatelUART.IsOpen)
            {          
                this._NovatelUART.Write("unlog\r\n");
                 System.Threading.Thread.Sleep(200);
                 this._NovatelUART.Write("interfacemode novatel none\r\n");
                 System.Threading.Thread.Sleep(200);
                 this._NovatelUART.Write("unlog com1\r\n");
                 System.Threading.Thread.Sleep(200);
            }

           
            this.Finish = true;
        }

        /// <summary>
        /// Each tick fills the eight-step bar by one (full after about 4 s), but the command keeps
        /// being resent every tick until Finish stops this timer.
        /// </summary>
        private void timerGpz_Tick(object sender, EventArgs e)
        {
            
            if (prgbFile.Value < prgbFile.Maximum)
            {
                prgbFile.Value += 1;
            }

            if (_NovatelUART.IsOpen)
            {            
                this._NovatelUART.Write(_Command + "\r\n");
                this._CommandSent = true;
            }
       

        }

         /// <summary>
         /// Writes without checking IsOpen; the caller in timer1_Tick runs inside a try block, so a
         /// closed port's exception is swallowed there.
         /// </summary>
         private void timer1_Tick()
         {
                   
                 this._NovatelUART.Write("unlog\r\n");
                 System.Threading.Thread.Sleep(200);
                 this._NovatelUART.Write("interfacemode novatel none\r\n");
                 System.Threading.Thread.Sleep(200);
                 this._NovatelUART.Write("unlog com1\r\n");
                 System.Threading.Thread.Sleep(200);
             
            }
        


         #region FuncionesUsadasParaActualizar


        /// <summary>
        /// Returns the two hex digits after the first '*' as a byte, e.g. "$ABC*4F" gives 0x4F;
        /// input without a '*' or with fewer than two following characters throws.
        /// </summary>
        private byte HexStringToByteArray(string strhex)
        {
 

            string[] Linea;
            string linea = strhex;

            char[] delimiterChars1 = {'*'};

            Linea = linea.Split(delimiterChars1);
            Byte ByteBuffer = Byte.Parse(Linea[1].Substring(0,2), System.Globalization.NumberStyles.HexNumber); 


            return ByteBuffer;

        }       

        #endregion


        /// <summary>
        /// Sums bytes from index 2 up to BufferGpsOut[4] + 6 with two wrapping 8-bit running sums
        /// and returns CKA in the high byte and CKB in the low byte.
        /// </summary>
        public static short SetCheckSumUBX(byte [] BufferGpsOut)
        {
            int LengthTotal = BufferGpsOut[4] + 6;
            int Index;
            byte CKB = 0x00;
            byte CKA = 0x00;

            // Example with BufferGpsOut[4] = 0 and bytes 2..5 = 1, 2, 0, 0: CKB runs 1, 3, 3, 3
            // and CKA runs 1, 4, 7, 10, giving 0x0A03. The buffer must hold at least that many
            // bytes.
            for (Index = 2 ; Index < LengthTotal; Index++)
            {
                CKB = (byte)(CKB + BufferGpsOut[Index]);
                CKA = (byte)(CKA + CKB);
            }

            short Checksum = (short)((CKA << 8 | CKB));

          return Checksum;
        }

        /// <summary>
        /// Same computation as SetCheckSumUBX, but as an instance method.
        /// </summary>
        public short GetCheckSumUBX(byte[] BufferGpsOut)
        {
            int LengthTotal = BufferGpsOut[4] + 6;
            int Index;
            byte CKB = 0x00;
            byte CKA = 0x00;

            for (Index = 2; Index < LengthTotal; Index++)
            {
                CKB = (byte)(CKB + BufferGpsOut[Index]);
                CKA = (byte)(CKA + CKB);
            }

            short Checksum = (short)((CKA << 8 | CKB));

            return Checksum;
        }

        /// <summary>
        /// XORs every character from index 1 up to the first '*', e.g. "$AB*" gives 0x41 ^ 0x42 =
        /// 0x03, returned as "03"; a string without '*' runs past its end and throws.
        /// </summary>
        public string ChecksumNMEAGenerar(string Buffer)
        {
            byte Checksum;
            int i=1;
            string Resultado = string.Empty;
            Checksum = 0x00;
            

            while (Buffer[i] != '*')
            {
                Checksum = (byte)(Checksum ^ Buffer[i]);
                i++;
            }
            i++;
            // {0:X2} pads to two digits, so a checksum of 0x0A comes out as "0A".
            Resultado = String.Format("{0:X2}", Checksum);
            return Resultado;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NovatelSendCommand));
            this._NovatelUART = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer();
            this.prgbFile = new System.Windows.Forms.ProgressBar();
            this.teclaFPSimple2 = new _TeclaFPSimple.TeclaFPSimple();
            this.timerGpz = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // _NovatelUART
            // 
            this._NovatelUART.BaudRate = 19200;
            this._NovatelUART.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this._NovatelUART_DataReceived);
            _SerialPoller.SerialPoller.Watch(this._NovatelUART, this._NovatelUART_DataReceived);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // prgbFile
            // 
            this.prgbFile.Location = new System.Drawing.Point(3, 3);
            this.prgbFile.Maximum = 8;
            this.prgbFile.Name = "prgbFile";
            this.prgbFile.Size = new System.Drawing.Size(238, 69);
            // 
            // teclaFPSimple2
            // 
            this.teclaFPSimple2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaFPSimple2.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimple2.ImageBack0")));
            this.teclaFPSimple2.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimple2.ImageBack1")));
            this.teclaFPSimple2.Location = new System.Drawing.Point(247, 3);
            this.teclaFPSimple2.Name = "teclaFPSimple2";
            this.teclaFPSimple2.Size = new System.Drawing.Size(70, 70);
            this.teclaFPSimple2.TabIndex = 113;
            this.teclaFPSimple2.Click += new System.EventHandler(this.BulkErase);
            // 
            // timerGpz
            // 
            this.timerGpz.Interval = 500;
            this.timerGpz.Tick += new System.EventHandler(this.timerGpz_Tick);
            // 
            // NovatelSendCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(325, 77);
            this.ControlBox = false;
            this.Controls.Add(this.teclaFPSimple2);
            this.Controls.Add(this.prgbFile);
            this.Name = "NovatelSendCommand";
            this.Text = "Send Command via UART";
            this.ResumeLayout(false);

        }
        #endregion

   }
}
