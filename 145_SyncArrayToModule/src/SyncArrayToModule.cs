using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _SyncArrayToModule
{
    /// <summary>
    /// Sends a block of bytes to the section module on its own port while showing the given
    /// title and text. The block goes as one sentence of the module's protocol,
    /// "$PSCG,40,&lt;bytes in hex&gt;,*cs". ResuOk tells whether it was written.
    /// </summary>
    public class SyncArrayToModule : Form
    {
        public bool ResuOk;

        private string PortName;
        private int PortSpeed;
        private byte[] Data;
        private Timer StartTimer;

        public SyncArrayToModule(string portName, int portSpeed, int idioma, string title, string text, byte[] data)
        {
            PortName = portName;
            PortSpeed = portSpeed;
            Data = data;

            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(500, 120);
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            Label label = new Label();
            label.Location = new Point(6, 6);
            label.Size = new Size(488, 108);
            label.ForeColor = Color.White;
            label.Font = new Font("Arial", 18f, FontStyle.Bold);
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = title + "\r\n" + text;
            this.Controls.Add(label);

            // The transfer starts once the dialog is on screen.
            StartTimer = new Timer();
            StartTimer.Interval = 100;
            StartTimer.Tick += StartTimer_Tick;
            StartTimer.Enabled = true;
        }

        /// <summary>
        /// The sentence that carries the block.
        /// </summary>
        public static string BuildSentence(byte[] data)
        {
            StringBuilder msn = new StringBuilder("$PSCG,40,");
            foreach (byte b in data)
            {
                msn.Append(b.ToString("X2"));
            }
            msn.Append(',');
            return msn + CFuncionesRS232.ChecksumNMEAGenerar(msn.ToString()) + "\r\n";
        }

        private void StartTimer_Tick(object sender, EventArgs e)
        {
            StartTimer.Enabled = false;
            try
            {
                using (SerialPort port = new SerialPort(PortName, PortSpeed))
                {
                    port.Open();
                    port.Write(BuildSentence(Data));
                }
                ResuOk = true;
            }
            catch
            {
                ResuOk = false;
            }
            Close();
        }
    }
}
