/*
 * A fixed-size navy dialog, centred by hand on the primary screen, stacks three caller-supplied
 * texts as centred labels and closes on its one key. It hands nothing back, so the caller learns
 * only that it was dismissed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows the headland just closed: a title line, then its area and its perimeter, as the main
/// window words them in the chosen language; the key closes it.
/// </summary>
public class CreatePatronGuieOrHeadForm : Form
{
    public CreatePatronGuieOrHeadForm(string title, string areaText, string perimeterText)
    {
        this.BackColor = Color.Navy;
        this.ControlBox = false;
        this.MinimizeBox = false;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.StartPosition = FormStartPosition.Manual;
        this.ClientSize = new Size(500, 250);
        // Centring uses Width and Height, the outer size once ClientSize is set, so the frame is
        // included; StartPosition Manual is what lets this Location stand.
        this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        // Labels are 44 high at tops 6, 56 and 106, leaving 6-pixel gaps; the key starts at 162,
        // below the last label's bottom at 150.
        AddLine(title, 6);
        AddLine(areaText, 56);
        AddLine(perimeterText, 106);
        Button ok = new Button();
        // 188 + 124 = 312 leaves 188 on each side of the 500-wide client area, so the key sits
        // centred.
        ok.Location = new Point(188, 162);
        ok.Size = new Size(124, 82);
        ok.BackColor = Color.White;
        ok.ForeColor = Color.Navy;
        ok.Font = new Font("Arial", 28f, FontStyle.Bold);
        ok.Text = "OK";
        ok.Click += delegate (object sender, EventArgs e)
        {
            Close();
        };
        this.Controls.Add(ok);
    }

    private void AddLine(string text, int top)
    {
        Label line = new Label();
        line.Location = new Point(6, top);
        line.Size = new Size(488, 44);
        line.ForeColor = Color.White;
        line.Font = new Font("Arial", 18f, FontStyle.Bold);
        line.TextAlign = ContentAlignment.MiddleCenter;
        line.Text = text;
        this.Controls.Add(line);
    }
}
