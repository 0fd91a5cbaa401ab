using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace _CPorts
{
    /// <summary>
    /// Serial port and speed picker. ResuPort and ResuSpeed start as given; OK returns the port and
    /// speed tapped, the cancel key keeps the ones given. The ports listed are the one given and
    /// those the machine has.
    /// </summary>
    public class PortFP : Form
    {
        public string ResuPort;
        public int ResuSpeed;

        private static readonly int[] Speeds = new int[] { 4800, 9600, 19200, 38400, 57600, 115200 };

        private Label LabelPort;
        private Label LabelSpeed;
        private List<Button> PortKeys = new List<Button>();
        private List<Button> SpeedKeys = new List<Button>();
        private string MarkedPort;
        private int MarkedSpeed;

        public PortFP(string Port, int Speed)
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Port";

            ResuPort = Port;
            ResuSpeed = Speed;
            MarkedPort = Port;
            MarkedSpeed = Speed;

            List<string> ports = new List<string>();
            if (!string.IsNullOrEmpty(Port))
            {
                ports.Add(Port);
            }
            foreach (string name in SerialPort.GetPortNames())
            {
                if (!ports.Contains(name))
                {
                    ports.Add(name);
                }
            }

            LabelPort = NewLabel("Port", 3);
            int y = LabelPort.Bottom + 3;
            for (int i = 0; i < ports.Count; i++)
            {
                Button key = NewKey(ports[i], new Point(3 + (i % 4) * 153, y + (i / 4) * 53));
                key.Tag = ports[i];
                key.Click += new EventHandler(KeyPort_Click);
                PortKeys.Add(key);
            }
            y += ((ports.Count + 3) / 4) * 53 + 6;

            LabelSpeed = NewLabel("Speed", y);
            y = LabelSpeed.Bottom + 3;
            for (int i = 0; i < Speeds.Length; i++)
            {
                Button key = NewKey(Speeds[i].ToString(), new Point(3 + (i % 4) * 153, y + (i / 4) * 53));
                key.Tag = Speeds[i];
                key.Click += new EventHandler(KeySpeed_Click);
                SpeedKeys.Add(key);
            }
            y += ((Speeds.Length + 3) / 4) * 53 + 6;

            Button ok = NewKey("OK", new Point(3 + 3 * 153, y));
            ok.Click += new EventHandler(KeyOk_Click);
            Button cancel = NewKey("X", new Point(3 + 2 * 153, y));
            cancel.Click += new EventHandler(KeyCancel_Click);

            UpdateKeys();
            this.ClientSize = new Size(4 * 153 + 3, ok.Bottom + 3);
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        }

        /// <summary>
        /// Sets the caption and the two headings in the language in use.
        /// </summary>
        public void UpdateIdioma(string Title, string TextPort, string TextSpeed)
        {
            this.Text = Title;
            LabelPort.Text = TextPort;
            LabelSpeed.Text = TextSpeed;
        }

        private Label NewLabel(string Text, int Y)
        {
            Label label = new Label();
            label.ForeColor = Color.White;
            label.Font = new Font("Arial", 14f, FontStyle.Bold);
            label.Text = Text;
            label.Location = new Point(3, Y);
            label.Size = new Size(4 * 153, 28);
            this.Controls.Add(label);
            return label;
        }

        private Button NewKey(string Text, Point Location)
        {
            Button key = new Button();
            key.Size = new Size(150, 50);
            key.BackColor = Color.White;
            key.ForeColor = Color.Navy;
            key.Font = new Font("Arial", 14f, FontStyle.Bold);
            key.Text = Text;
            key.Name = "Key" + Text;
            key.Location = Location;
            this.Controls.Add(key);
            return key;
        }

        private void UpdateKeys()
        {
            foreach (Button key in PortKeys)
            {
                key.ForeColor = ((string)key.Tag == MarkedPort) ? Color.Green : Color.Navy;
            }
            foreach (Button key in SpeedKeys)
            {
                key.ForeColor = ((int)key.Tag == MarkedSpeed) ? Color.Green : Color.Navy;
            }
        }

        void KeyPort_Click(object sender, EventArgs e)
        {
            MarkedPort = (string)((Button)sender).Tag;
            UpdateKeys();
        }

        void KeySpeed_Click(object sender, EventArgs e)
        {
            MarkedSpeed = (int)((Button)sender).Tag;
            UpdateKeys();
        }

        void KeyOk_Click(object sender, EventArgs e)
        {
            ResuPort = MarkedPort;
            ResuSpeed = MarkedSpeed;
            Close();
        }

        void KeyCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
