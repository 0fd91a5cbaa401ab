using System;
using System.Windows.Forms;

namespace _PilotSendTpFromBuff
{
    /// <summary>
    /// Sends a guide buffer to the steering controller, one 69-byte record per transport message,
    /// then waits for the controller's pattern-received message (page 30 of the autoguide group).
    /// </summary>
    public class PilotSendTpFromBuff : Form
    {
        /// <summary>
        /// False only when every record went out and the controller acknowledged them; set at
        /// close.
        /// </summary>
        public bool ResuError = true;
        private uint iPgn;
        private byte[] iBuff;
        private int iRecords;
        private int iSent = 0;
        private System.ComponentModel.IContainer components = null;
        private _TeclaFPSimple.TeclaFPSimple teclaFPSimple1;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.Timer timerSend;
        private System.Windows.Forms.Timer timerWait;
        private System.Windows.Forms.ProgressBar progressBar;
        private _GuruCom.GuruCom guruCom;

        public PilotSendTpFromBuff(int Caption, int Idioma, uint pgn, byte[] Buff, string FileFilter)
        {
            InitializeComponent();
            Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, Caption);
            iPgn = pgn;
            iBuff = Buff;
            // A trailing partial record is not sent.
            iRecords = Buff.Length / (int)_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA;
            // The bar fills with the records sent, then with the wait ticks.
            progressBar.Maximum = iRecords + 40;
            guruCom.OpenPort(1, 128, FileFilter);
            _GuruCom.GuruCom.Setup.AdaptToSms = false;
            timerSend.Enabled = true;
            timerUpdate.Enabled = true;
        }

        /// <summary>
        /// User cancel: ends as an error.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            EndWork(true);
        }

        void EndWork(bool fError)
        {
            timerUpdate.Enabled = false;
            timerSend.Enabled = false;
            timerWait.Enabled = false;
            guruCom.ClosePort(1);
            ResuError = fError;
            Close();
        }

        private void TimerUpdate_Tick(object sender, EventArgs e)
        {
            guruCom.UpdateEvent();
        }

        /// <summary>
        /// One record per tick, each as its own broadcast transport message; after the last the
        /// wait for the acknowledgement begins.
        /// </summary>
        private void TimerSend_Tick(object sender, EventArgs e)
        {
            if (iSent < iRecords)
            {
                int size = (int)_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA;
                byte[] record = new byte[size];
                Array.Copy(iBuff, iSent * size, record, 0, size);
                guruCom.TpSend(iPgn, 0xFF, record);
                iSent++;
                progressBar.Value++;
            }
            if (iSent >= iRecords)
            {
                timerSend.Enabled = false;
                timerWait.Enabled = true;
            }
        }

        /// <summary>
        /// Without an acknowledgement within 40 ticks (20 s) the send ends as an error.
        /// </summary>
        private void TimerWait_Tick(object sender, EventArgs e)
        {
            progressBar.Value++;
            if (progressBar.Value == progressBar.Maximum)
                EndWork(true);
        }

        /// <summary>
        /// Only the pattern-received message ends the send, and only once every record is out.
        /// </summary>
        private void Guru_Message(object sender, _GuruCom.GuruCom.MyEventArgs e)
        {
            if ((iSent >= iRecords) && (e.AGC_MESSAGES_E1 == _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PATTERNAB_RECEIVED_OK))
                EndWork(false);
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
            this.components = new System.ComponentModel.Container();
            this.teclaFPSimple1 = new _TeclaFPSimple.TeclaFPSimple();
            this.timerUpdate = new System.Windows.Forms.Timer();
            this.timerSend = new System.Windows.Forms.Timer();
            this.timerWait = new System.Windows.Forms.Timer();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.guruCom = new _GuruCom.GuruCom(this.components);
            this.SuspendLayout();
            // 
            // teclaFPSimple1
            // 
            this.teclaFPSimple1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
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
            // timerSend
            // 
            this.timerSend.Interval = 15;
            this.timerSend.Tick += new System.EventHandler(this.TimerSend_Tick);
            // 
            // timerWait
            // 
            this.timerWait.Interval = 500;
            this.timerWait.Tick += new System.EventHandler(this.TimerWait_Tick);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(287, 69);
            // 
            // guruCom
            // 
            this.guruCom.EventAgcFFF8P30 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs>(this.Guru_Message);
            // 
            // PilotSendTpFromBuff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(372, 77);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.teclaFPSimple1);
            this.Name = "PilotSendTpFromBuff";
            this.Text = "PilotSendTpFromBuff";
            this.ResumeLayout(false);
        }
    }
}
