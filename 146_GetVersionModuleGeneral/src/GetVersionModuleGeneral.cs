/*
 * Asks a module for its firmware version when the dialog is shown, blocking the UI thread for up
 * to two seconds. OnShown paints the label and calls ReadCode. ReadCode writes the question, polls
 * the port and splits what arrives into lines, handing each line to TryParseAnswer until one
 * parses. The code then goes into ResuVersion and the label. The module choice only names the
 * label; the port and speed pick the device.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _GetVersionModuleGeneral
{
    /// <summary>
    /// Asks a module on its own port for its firmware version and puts the answer in ResuVersion.
    /// The question is "$PSCG,50,*cs"; the module answers "$PSCG,50,02,&lt;code in hex&gt;,*cs". No
    /// answer within two seconds leaves the code at 0. With showResult the code read stays on
    /// screen until the key closes the dialog; otherwise the dialog closes at once.
    /// </summary>
    public class GetVersionModuleGeneral : Form
    {
        public enum TypeModule
        {
            ModuleLm12
        }

        /// <summary>
        /// Only Code is filled in here, from ReadCode; it is 0 when no valid answer came back.
        /// </summary>
        public _MicroSoport.MicroSoport.Version ResuVersion = new _MicroSoport.MicroSoport.Version();

        private const int AnswerTimeoutMs = 2000;
        private string PortName;
        private int PortSpeed;
        private bool ShowResult;
        private TypeModule Module;
        private Label LabelInfo;

        public GetVersionModuleGeneral(string portName, int portSpeed, int idioma, bool showResult, TypeModule module)
        {
            PortName = portName;
            PortSpeed = portSpeed;
            ShowResult = showResult;
            Module = module;

            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(400, 200);
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            LabelInfo = new Label();
            LabelInfo.Location = new Point(6, 6);
            LabelInfo.Size = new Size(388, 100);
            LabelInfo.ForeColor = Color.White;
            LabelInfo.Font = new Font("Arial", 20f, FontStyle.Bold);
            LabelInfo.TextAlign = ContentAlignment.MiddleCenter;
            LabelInfo.Text = module.ToString();
            this.Controls.Add(LabelInfo);
            Button close = new Button();
            close.Location = new Point(138, 112);
            close.Size = new Size(124, 82);
            close.BackColor = Color.White;
            close.ForeColor = Color.Navy;
            close.Font = new Font("Arial", 28f, FontStyle.Bold);
            close.Text = "OK";
            close.Click += delegate (object sender, EventArgs e)
            {
                Close();
            };
            this.Controls.Add(close);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Paints the module name before the blocking read, which keeps the window from
            // repainting until the read ends.
            Refresh();
            ResuVersion.Code = ReadCode();
            LabelInfo.Text = Module.ToString() + ": " + ResuVersion.Code.ToString();
            if (!ShowResult)
            {
                Close();
            }
        }

        private int ReadCode()
        {
            try
            {
                // Disposing the port closes it on the early return as well as on errors.
                using (SerialPort port = new SerialPort(PortName, PortSpeed))
                {
                    port.Open();
                    // Drops bytes already waiting, so an older answer is not taken for this one.
                    port.DiscardInBuffer();
                    string question = "$PSCG,50,";
                    port.Write(question + CFuncionesRS232.ChecksumNMEAGenerar(question) + "\r\n");
                    string received = string.Empty;
                    int start = Environment.TickCount;
                    // The difference stays right when TickCount wraps, because int subtraction is
                    // unchecked by default.
                    while (Environment.TickCount - start < AnswerTimeoutMs)
                    {
                        if (port.BytesToRead > 0)
                        {
                            // ReadExisting can return part of a line; the rest stays in received
                            // until its newline arrives.
                            received += port.ReadExisting();
                            int end;
                            while ((end = received.IndexOf('\n')) >= 0)
                            {
                                int code;
                                // Trim removes the "\r" before the newline. Lines from other
                                // sentences fail the parse and are dropped.
                                if (TryParseAnswer(received.Substring(0, end).Trim(), out code))
                                {
                                    return code;
                                }
                                received = received.Substring(end + 1);
                            }
                        }
                        // Gives about 100 polls in the two seconds without spinning the CPU.
                        System.Threading.Thread.Sleep(20);
                    }
                }
            }
            catch
            {
            }
            // Reached on timeout and on any port error.
            return 0;
        }

        /// <summary>
        /// Takes the code from a version answer with a good checksum.
        /// </summary>
        public static bool TryParseAnswer(string line, out int code)
        {
            // Code stays 0 on every false return.
            code = 0;
            string[] fields = line.Split(',');
            // For "$PSCG,50,02,1A,*cs" the split gives five fields, and the fourth holds the code.
            if (fields.Length < 4 || fields[0] != "$PSCG" || fields[1] != "50" || fields[2] != "02")
            {
                return false;
            }
            // The generated checksum text loses its first character and is read as a hex byte,
            // then compared with the value ChecksumNMEAExtract takes from the line.
            if (CFuncionesRS232.ChecksumNMEAExtract(line) != Convert.ToByte(CFuncionesRS232.ChecksumNMEAGenerar(line).Substring(1), 16))
            {
                return false;
            }
            try
            {
                // The code is read as hex, so "1A" gives 26. Text that is not hex throws and
                // counts as no answer.
                code = Convert.ToInt32(fields[3], 16);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
