using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace _GetInfoAntennaMat
{
    /// <summary>
    /// Asks the GNSS receiver on the antenna port for its information. The request is written as
    /// one line; the first line the receiver answers within two seconds is its information, a
    /// comma-separated list numbered from 1 (the header field and the "*HH" checksum are dropped).
    /// The checks are "n:v" pairs: field n must read v. With CheckAndCorrect each field that reads
    /// otherwise is set again by writing its pair as a line. The result is left in the static Resu.
    /// </summary>
    public class GetInfoAntennaMat : Form
    {
        public enum ActionOnMsns
        {
            CheckAndCorrect
        }

        public static class Resu
        {
            public static bool InfoOK;
            public static string InfoRequested = string.Empty;
        }

        const int TimeOutMs = 2000;
        readonly string portName;
        readonly int speed;
        readonly string request;
        readonly bool showInfo;
        readonly string checks;
        readonly bool autoClose;
        readonly ActionOnMsns action;
        Label labelInfo;
        Button buttonClose;

        public GetInfoAntennaMat(string PortName, int Speed, string Request, bool ShowInfo, string Checks, bool AutoClose, ActionOnMsns Action)
        {
            portName = PortName;
            speed = Speed;
            request = Request;
            showInfo = ShowInfo;
            checks = Checks;
            autoClose = AutoClose;
            action = Action;

            labelInfo = new Label();
            labelInfo.Font = new Font("Arial", 14F, FontStyle.Bold);
            labelInfo.ForeColor = Color.White;
            labelInfo.TextAlign = ContentAlignment.MiddleCenter;
            labelInfo.Location = new Point(3, 3);
            labelInfo.Size = new Size(494, 120);
            labelInfo.Text = "GNSS " + PortName + " ...";
            buttonClose = new Button();
            buttonClose.BackColor = Color.White;
            buttonClose.ForeColor = Color.Navy;
            buttonClose.Font = new Font("Arial", 20F, FontStyle.Bold);
            buttonClose.Text = "X";
            buttonClose.Size = new Size(60, 60);
            buttonClose.Location = new Point(437, 127);
            buttonClose.Click += new EventHandler(buttonClose_Click);
            this.Controls.Add(labelInfo);
            this.Controls.Add(buttonClose);
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new Size(500, 190);
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            Resu.InfoOK = false;
            Resu.InfoRequested = string.Empty;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Refresh();
            Ask();
            if (showInfo) labelInfo.Text = Resu.InfoOK ? Resu.InfoRequested : "---";
            if (autoClose) Close();
        }

        void Ask()
        {
            SerialPort port = new SerialPort(portName, speed);
            port.ReadTimeout = TimeOutMs;
            port.NewLine = "\n";
            try
            {
                port.Open();
                port.DiscardInBuffer();
                port.Write(request + "\r\n");
                string line = port.ReadLine().Trim();
                int star = line.IndexOf('*');
                if (star >= 0) line = line.Substring(0, star);
                int comma = line.IndexOf(',');
                Resu.InfoRequested = (comma >= 0) ? line.Substring(comma + 1).TrimEnd(',') : line;
                Resu.InfoOK = true;

                if (action == ActionOnMsns.CheckAndCorrect)
                {
                    string[] fields = Resu.InfoRequested.Split(',');
                    foreach (string check in checks.Split(','))
                    {
                        string[] pair = check.Split(':');
                        int n = Convert.ToInt32(pair[0]);
                        if (n > fields.Length || fields[n - 1] != pair[1])
                        {
                            port.Write(check + "\r\n");
                        }
                    }
                }
            }
            catch
            {
                // No port, no answer in time: InfoOK stays false.
            }
            finally
            {
                if (port.IsOpen) port.Close();
            }
        }

        void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
