using System;
using System.Drawing;
using System.Windows.Forms;

namespace _UbloxConf
{
    /// <summary>
    /// The u-blox receiver's settings dialog, as the settings screens open it: modal, closed
    /// with its key. What it set in the receiver is not in the repository, so it holds no setting
    /// and sends nothing.
    /// </summary>
    public class UbloxConf : Form
    {
        public UbloxConf()
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 300);

            Button close = new Button();
            close.BackColor = Color.White;
            close.ForeColor = Color.Navy;
            close.Font = new Font("Arial", 22f, FontStyle.Bold);
            close.Text = "X";
            close.Name = "KeyClose";
            close.Size = new Size(90, 70);
            close.Location = new Point(this.ClientSize.Width - 93, this.ClientSize.Height - 73);
            close.Click += new EventHandler(KeyClose_Click);
            this.Controls.Add(close);
        }

        void KeyClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
