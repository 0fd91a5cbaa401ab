/*
 * Requests one buffer of a parameter group over CAN and waits for the reply. The constructor opens
 * port 1 through guruCom and starts two timers. timerGet resends the request every 500 ms and
 * advances the progress bar; timerUpdate calls guruCom.UpdateEvent on every 1 ms tick. Replies
 * arrive through the guruCom events wired in InitializeComponent, and a handler that accepts one
 * copies it into ResuBuff and calls EndWork(true). Cancelling, or filling the bar, stops both
 * timers, closes the port, leaves ResuRedy false and shows an error report before closing.
 */
using System;
using System.Windows.Forms;

namespace _PilotGetBuffer
{
    public class PilotGetBuffer : Form
    {
        /// <summary>
        /// True only after a handler has copied an accepted reply into ResuBuff; cancelling or
        /// timing out leaves it false.
        /// </summary>
        public bool ResuRedy = false;
        /// <summary>
        /// Replies are copied in starting at index 0, so each accepted buffer must fit in these
        /// eight bytes.
        /// </summary>
        public byte[] ResuBuff = new byte[8];
        private uint iPgn;
        private byte iPage;
        private byte iPageEx;
        /// <summary>
        /// Only the four-argument constructor sets this, and then reply byte 1 must also equal
        /// iPageEx.
        /// </summary>
        private bool IsExtend = false;
        private System.ComponentModel.IContainer components = null;
        private _TeclaFPSimple.TeclaFPSimple teclaFPSimple1;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer timerGet;
        private System.Windows.Forms.Button btnTest;
        private _GuruCom.GuruCom guruCom;
        public PilotGetBuffer(uint pgn, string FileFilter)
        {
            InitializeComponent();
            // Centres the form on the primary screen; a form 372 wide on an 800-pixel screen gets
            // x = (800 - 372) / 2 = 214.
            Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            iPgn = pgn;
            guruCom.OpenPort(1, 128, FileFilter);
            _GuruCom.GuruCom.Setup.AdaptToSms = false;
            timerGet.Enabled = true;
            timerUpdate.Enabled = true;
        }
        public PilotGetBuffer(uint pgn, byte page, string FileFilter)
        {
            InitializeComponent();
            Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            iPgn = pgn;
            iPage = page;
            guruCom.OpenPort(1, 128, FileFilter);
            _GuruCom.GuruCom.Setup.AdaptToSms = false;
            timerGet.Enabled = true;
            timerUpdate.Enabled = true;
        }
        public PilotGetBuffer(uint pgn, byte page, byte pageEx, string FileFilter)
        {
            InitializeComponent();
            Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            iPgn = pgn;
            iPage = page;
            iPageEx = pageEx; IsExtend = true;
            guruCom.OpenPort(1, 128, FileFilter);
            timerGet.Enabled = true;
            timerUpdate.Enabled = true;

        }
        /// <summary>
        /// Timers stop before the port closes, so no later tick sends a request or polls a closed
        /// port.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            timerUpdate.Enabled = false;
            timerGet.Enabled = false;
            guruCom.ClosePort(1);
            ResuRedy = false;
            Resultado();
            Close();
        }
        /// <summary>
        /// With iPgn = 255 and iPage = 2 the line reads "ERROR RECIBO PGN=0x00FF Buffer=2"; X4 pads
        /// the hex to at least four digits.
        /// </summary>
        void Resultado()
        {
            _ReportInfoMax7.ReportInfoMax7 formMsg = new _ReportInfoMax7.ReportInfoMax7();
            formMsg.ListReport.Items.Clear();
            string txt = "ERROR RECIBO PGN=";
            string txtbuff =String.Format("0x{0:X4}",iPgn);
            txt += txtbuff + " Buffer=";
            txt += iPage.ToString();

            formMsg.ListReport.Items.Add(txt);
            formMsg.ShowDialog();
            formMsg.Close();
        }
        /// <summary>
        /// Same shutdown order as the cancel path, but it reports success or failure through
        /// ResuRedy and shows no dialog.
        /// </summary>
        void EndWork(bool fValor)
        {
            timerUpdate.Enabled = false;
            timerGet.Enabled = false;
            guruCom.ClosePort(1);
            ResuRedy = fValor;
            Close();
        }
        private void TimerUpdate_Tick(object sender, EventArgs e)
        {
            guruCom.UpdateEvent();            
        }
        /// <summary>
        /// Repeats the request every 500 ms until a matching reply arrives, the user cancels or
        /// the bar is full (40 requests, 20 s), which ends as a cancel does; the request carries
        /// only the group, never the page.
        /// </summary>
        private void TimerGet_Tick(object sender, EventArgs e)
        {
            if (!IsExtend)
                guruCom.flexCAN.WriteFrame(iPgn, 0XFF);
            else
                guruCom.flexCAN.WriteFrame(iPgn, 0XFF);            
            progressBar.Value++;
            if (progressBar.Value == progressBar.Maximum)
                Button_Click(sender, e);
        }
        private void BtnTest_Click(object sender, EventArgs e)
        {
            if (!IsExtend)
                guruCom.flexCAN.WriteFrame(iPgn, 0XFF);
            else
                guruCom.flexCAN.WriteFrame(iPgn, 0XFF);
        }
        /// <summary>
        /// Accepts a reply only when the requested group is the configure command and byte 0 equals
        /// iPage; anything else is ignored, so the timer keeps resending.
        /// </summary>
        private void Guru_Get0Frame8(object sender, _GuruCom.GuruCom.MyEventArgsBuffer e)
        {
            if (iPgn == _GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND)
                if (iPage == e.Buffer[0])
                {
                    e.Buffer.CopyTo(ResuBuff, 0);
                    EndWork(true);
                }                
        }
        /// <summary>
        /// With iPage = 3 and iPageEx = 7, a reply starting 3, 5 is accepted in normal mode but
        /// rejected in extended mode because byte 1 differs.
        /// </summary>
        private void Guru_Get1Frame8(object sender, _GuruCom.GuruCom.MyEventArgsBuffer e)
        {
            bool fRedy = false;
            if (iPgn == _GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND)                
                if (iPage == e.Buffer[0])
                    fRedy = true;
            if (fRedy)
            {
                if (IsExtend)
                {
                    if (iPageEx == e.Buffer[1])
                        fRedy = true;
                    else
                        fRedy = false;
                }
            }
            if (fRedy)
            { 
                e.Buffer.CopyTo(ResuBuff, 0);
                EndWork(true);
            }
        }
        /// <summary>
        /// Accepts any buffer from its event, with no check of group or page.
        /// </summary>
        private void Guru_Get1FrameM(object sender, _GuruCom.GuruCom.MyEventArgsBuffer e)
        {
            e.Buffer.CopyTo(ResuBuff, 0);
            EndWork(true);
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
        /// Many events share the two frame handlers, so they match replies to the request by iPgn
        /// and page and not by which event fired.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PilotGetBuffer));
            this.teclaFPSimple1 = new _TeclaFPSimple.TeclaFPSimple();
            this.timerUpdate = new System.Windows.Forms.Timer();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.timerGet = new System.Windows.Forms.Timer();
            this.btnTest = new System.Windows.Forms.Button();
            this.guruCom = new _GuruCom.GuruCom(this.components);
            this.SuspendLayout();
            // 
            // teclaFPSimple1
            // 
            this.teclaFPSimple1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.teclaFPSimple1.ImageBack0 = (System.Drawing.Image)resources.GetObject("teclaFPSimple1.ImageBack0");
            this.teclaFPSimple1.ImageBack1 = (System.Drawing.Image)resources.GetObject("teclaFPSimple1.ImageBack1");
            this.teclaFPSimple1.Location = new System.Drawing.Point(296, 3);
            this.teclaFPSimple1.Name = "teclaFPSimple1";
            this.teclaFPSimple1.Size = new System.Drawing.Size(70, 70);
            this.teclaFPSimple1.TabIndex = 112;
            this.teclaFPSimple1.Click += new System.EventHandler(this.Button_Click);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 1;
            this.timerUpdate.Tick += new System.EventHandler(this.TimerUpdate_Tick);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 3);
            this.progressBar.Maximum = 40;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(287, 69);
            // 
            // timerGet
            // 
            this.timerGet.Interval = 500;
            this.timerGet.Tick += new System.EventHandler(this.TimerGet_Tick);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(185, 3);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(72, 69);
            this.btnTest.TabIndex = 113;
            this.btnTest.Text = "btnTest";
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.BtnTest_Click);
            // 
            // guruCom
            // 
            this.guruCom.EventAgcFFF8P45 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventCcFFC0P02 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get0Frame8);
            this.guruCom.EventHsiFF05 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1FrameM);
            this.guruCom.EventAgcFFF8P33T1 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventAgcFFF8P55 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventCcFFC0P01 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get0Frame8);
            this.guruCom.EventCcFFC0P05 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get0Frame8);
            this.guruCom.EventAgcFFF8P64 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventAgcFFF8P32 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventAgcFFF8P41 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventAgcFFF8P31 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventCcFFC0P00 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get0Frame8);
            this.guruCom.EventCcFFC0P04 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get0Frame8);
            this.guruCom.EventAgcFFF8P35 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventAgcFFF8P34 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventAgcFFF8P56 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventCcFFC0P03 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get0Frame8);
            this.guruCom.EventAgcFFF8P46 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            this.guruCom.EventAgcFFF8P33T0 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.Guru_Get1Frame8);
            // 
            // PilotGetBuffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(372, 77);
            this.ControlBox = false;
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.teclaFPSimple1);
            this.Name = "PilotGetBuffer";
            this.Text = "PilotGetBuffer";
            this.ResumeLayout(false);
        }
    }
}
