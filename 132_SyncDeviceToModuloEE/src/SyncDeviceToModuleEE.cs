using System;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _SyncDeviceToModuloEE
{
    /// <summary>
    /// Writes the section settings' byte image into the section module's memory over its serial
    /// port, then closes by itself. The image goes in frames of the module's protocol, 16 bytes
    /// each: "$PSCG,40,LLLL,OOOO,HH..HH,*CS" with the image length, the offset of the first byte
    /// and the bytes, all in hex. ResuOk tells whether every frame went out.
    /// </summary>
    public class SyncDeviceToModuleEE : Form
    {
        public bool ResuOk;

        const int BytesPerFrame = 16;
        readonly string portName;
        readonly int speed;
        readonly byte[] info;
        readonly string sentence;

        public SyncDeviceToModuleEE(string PortName, int Speed, int Idioma, byte[] Info)
            : this(PortName, Speed, "MODULE " + PortName + " ...", "40", Info)
        {
        }

        /// <summary>Sends another block of bytes the same way under its own sentence number.</summary>
        protected SyncDeviceToModuleEE(string PortName, int Speed, string Text, string Sentence, byte[] Info)
        {
            portName = PortName;
            speed = Speed;
            info = Info;
            sentence = Sentence;

            Label labelInfo = new Label();
            labelInfo.Dock = DockStyle.Fill;
            labelInfo.Font = new Font("Arial", 16F, FontStyle.Bold);
            labelInfo.ForeColor = Color.White;
            labelInfo.TextAlign = ContentAlignment.MiddleCenter;
            labelInfo.Text = Text;
            this.Controls.Add(labelInfo);
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(400, 120);
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Refresh();
            ResuOk = Send();
            Close();
        }

        /// <summary>
        /// A port that cannot be opened or written gives false.
        /// </summary>
        bool Send()
        {
            SerialPort port = new SerialPort(portName, speed);
            try
            {
                port.Open();
                for (int offset = 0; offset < info.Length; offset += BytesPerFrame)
                {
                    StringBuilder msn = new StringBuilder("$PSCG," + sentence + ",");
                    msn.Append(info.Length.ToString("X4")).Append(',');
                    msn.Append(offset.ToString("X4")).Append(',');
                    for (int i = offset; i < info.Length && i < offset + BytesPerFrame; i++)
                    {
                        msn.Append(info[i].ToString("X2"));
                    }
                    msn.Append(',');
                    string frame = msn.ToString();
                    port.Write(frame + CFuncionesRS232.ChecksumNMEAGenerar(frame) + "\r\n");
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (port.IsOpen) port.Close();
            }
        }
    }
}
