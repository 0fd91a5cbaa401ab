/*
 * Waits for one reply page from the CAN bus. Once ShowDialog runs the message loop, timerGet sends
 * the request for iPgn every 500 ms, and timerUpdate calls guruCom1.UpdateEvent every 1 ms. The
 * page handler copies a matching reply into ResuBuff, and EndWork stops both timers, closes port 1
 * and closes the form with ResuRedy true. The exit key takes the same stopping steps and leaves
 * ResuRedy false, but first shows a one-line report naming the PGN and page.
 */
using System;
using System.Windows.Forms;

namespace _PilotGetBufferSms
{
    /// <summary>
    /// PilotGetBuffer for the pages of the SMS steering controller: requests the group until the
    /// page asked for comes back. The caller hooks the page's event of guruCom1 to
    /// pilotCom1_EventCcFFC0P00 before ShowDialog, and reads ResuBuff only when ResuRedy is set.
    /// </summary>
    public class PilotGetBufferSms : Form
    {
        public bool ResuRedy = false;
        /// <summary>
        /// Sized for one 8-byte CAN frame; the accepted reply is copied into it from index 0.
        /// </summary>
        public byte[] ResuBuff = new byte[8];
        private uint iPgn;
        private byte iPage;
        private System.ComponentModel.IContainer components = null;
        private _TeclaFPSimple.TeclaFPSimple teclaFPSimple1;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer timerGet;
        public _GuruCom.GuruCom guruCom1;
        public PilotGetBufferSms(uint pgn, byte page, string FileFilter)
        {
            InitializeComponent();
            Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            iPgn = pgn;
            iPage = page;
            guruCom1.OpenPort(1, 128, FileFilter);
            // The SMS pages run up to 17: the whole first byte is the page.
            _GuruCom.GuruCom.Setup.AdaptToSms = true;
            // The timers tick only once the message loop runs, so the caller's handler hook, added
            // after construction, is in place before any reply can arrive.
            timerGet.Enabled = true;
            timerUpdate.Enabled = true;
        }
        private void Button_Click(object sender, EventArgs e)
        {
            timerUpdate.Enabled = false;
            timerGet.Enabled = false;
            // Timers and port stop before the report opens, so no request goes out while the user
            // reads it.
            guruCom1.ClosePort(1);
            ResuRedy = false;
            Resultado();
            Close();
        }
        void Resultado()
        {
            _ReportInfoMax7.ReportInfoMax7 formMsg = new _ReportInfoMax7.ReportInfoMax7();
            formMsg.ListReport.Items.Clear();
            string txt = "ERROR RECIBO PGN=";
            txt += String.Format("0x{0:X4}", iPgn) + " Buffer=";
            txt += iPage.ToString();
            formMsg.ListReport.Items.Add(txt);
            formMsg.ShowDialog();
            formMsg.Close();
        }
        /// <summary>
        /// The form closes, but ResuRedy and ResuBuff stay set on the object for the caller to read
        /// after ShowDialog returns.
        /// </summary>
        void EndWork(bool fValor)
        {
            timerUpdate.Enabled = false;
            timerGet.Enabled = false;
            guruCom1.ClosePort(1);
            ResuRedy = fValor;
            Close();
        }
        private void TimerUpdate_Tick(object sender, EventArgs e)
        {
            guruCom1.UpdateEvent();
        }
        /// <summary>
        /// Repeats the request of the group every 500 ms until the page comes back or the user
        /// cancels; the request does not carry the page.
        /// </summary>
        private void TimerGet_Tick(object sender, EventArgs e)
        {
            guruCom1.flexCAN.WriteFrame(iPgn, 0XFF);
        }
        /// <summary>
        /// Takes the reply only when its first byte is the page asked for.
        /// </summary>
        public void pilotCom1_EventCcFFC0P00(object sender, _GuruCom.GuruCom.MyEventArgsBuffer e)
        {
            // With iPage 3, a reply starting 0x03 is taken; one starting 0x05 is ignored and the
            // requests go on.
            if (iPage == e.Buffer[0])
            {
                e.Buffer.CopyTo(ResuBuff, 0);
                EndWork(true);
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
            this.components = new System.ComponentModel.Container();
            this.teclaFPSimple1 = new _TeclaFPSimple.TeclaFPSimple();
            this.timerUpdate = new System.Windows.Forms.Timer();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.timerGet = new System.Windows.Forms.Timer();
            this.guruCom1 = new _GuruCom.GuruCom(this.components);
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
            // PilotGetBufferSms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(372, 77);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.teclaFPSimple1);
            this.Name = "PilotGetBufferSms";
            this.Text = "PilotGetBufferSms";
            this.ResumeLayout(false);
        }
    }
}
