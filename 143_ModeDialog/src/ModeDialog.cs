using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks which guidance a job that holds both a line and a curve is opened with: XGuie is true for
/// the line and false for the curve. The texts are the pattern menu's (ModoOrientacion).
/// </summary>
public class ModeDialog : Form
{
    public bool XGuie;

    public ModeDialog()
    {
        this.BackColor = Color.Navy;
        this.ControlBox = false;
        this.MinimizeBox = false;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.StartPosition = FormStartPosition.Manual;
        this.ClientSize = new Size(404, 128);
        this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        AddKey(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(130), new Point(6, 6), true);
        AddKey(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(76), new Point(206, 6), false);
    }

    private void AddKey(string text, Point location, bool line)
    {
        Button key = new Button();
        key.Location = location;
        key.Size = new Size(192, 116);
        key.BackColor = Color.White;
        key.ForeColor = Color.Navy;
        key.Font = new Font("Arial", 16f, FontStyle.Bold);
        key.Text = text;
        key.Click += delegate (object sender, EventArgs e)
        {
            XGuie = line;
            Close();
        };
        this.Controls.Add(key);
    }
}
