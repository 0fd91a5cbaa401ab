/*
 * Lets the user pick one of sixteen named colours from a 4 x 4 grid, with a sample strip and
 * cancel and OK keys in the row below. Chosen holds the pending pick and only OK copies it into
 * ResuStringColor. The sample starts with the incoming colour when its name is a known colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SelectColor
{
    /// <summary>
    /// Colour palette. A tap on a colour shows it in the sample; OK returns its name in
    /// ResuStringColor with ResuIsOk true, the cancel key leaves ResuIsOk false and the colour as
    /// it came in. Colours are named as Color.Name gives them, so Color.FromName reads them back.
    /// </summary>
    public class SelectColor : Form
    {
        public bool ResuIsOk = false;
        public string ResuStringColor;

        /// <summary>
        /// Sixteen entries fill the 4 x 4 grid; index i goes to row i / 4, column i % 4.
        /// </summary>
        private static readonly Color[] Palette = new Color[]
        {
            Color.Red, Color.Orange, Color.Yellow, Color.Lime,
            Color.Green, Color.DarkGreen, Color.Cyan, Color.Blue,
            Color.Navy, Color.Magenta, Color.Purple, Color.Brown,
            Color.White, Color.Silver, Color.Gray, Color.Black
        };

        private Label Sample;
        private string Chosen;

        public SelectColor(string StringColor)
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = StringColor;

            ResuStringColor = StringColor;
            Chosen = StringColor;

            for (int i = 0; i < Palette.Length; i++)
            {
                Button key = new Button();
                key.Size = new Size(70, 60);
                key.FlatStyle = FlatStyle.Flat;
                key.BackColor = Palette[i];
                key.Name = Palette[i].Name;
                // Cells are 73 wide and 63 tall; i = 6 (Cyan) lands in column 2, row 1, at (149,
                // 66).
                key.Location = new Point(3 + (i % 4) * 73, 3 + (i / 4) * 63);
                key.Click += new EventHandler(KeyColor_Click);
                this.Controls.Add(key);
            }

            Sample = new Label();
            Sample.BorderStyle = BorderStyle.FixedSingle;
            // Below the four palette rows, at y 255.
            Sample.Location = new Point(3, 3 + 4 * 63);
            // 143 = 70 + 3 + 70, so the sample covers columns 0 and 1.
            Sample.Size = new Size(143, 60);
            // Color.FromName gives a colour with IsKnownColor false for an unrecognised name, so
            // the sample then keeps its default back colour.
            Color start = Color.FromName(StringColor.Trim());
            if (start.IsKnownColor)
            {
                Sample.BackColor = start;
            }
            this.Controls.Add(Sample);

            Button ok = new Button();
            ok.Size = new Size(70, 60);
            ok.BackColor = Color.White;
            ok.ForeColor = Color.Navy;
            ok.Font = new Font("Arial", 18f, FontStyle.Bold);
            ok.Text = "OK";
            ok.Name = "KeyOK";
            // OK takes column 3 and cancel column 2, on the sample's row.
            ok.Location = new Point(3 + 3 * 73, Sample.Top);
            ok.Click += new EventHandler(KeyOk_Click);
            this.Controls.Add(ok);

            Button cancel = new Button();
            cancel.Size = ok.Size;
            cancel.BackColor = Color.White;
            cancel.ForeColor = Color.Navy;
            cancel.Font = ok.Font;
            cancel.Text = "X";
            cancel.Name = "KeyX";
            cancel.Location = new Point(3 + 2 * 73, Sample.Top);
            cancel.Click += new EventHandler(KeyCancel_Click);
            this.Controls.Add(cancel);

            // Four 73-pixel cells plus a 3-pixel right margin, 295 in all.
            this.ClientSize = new Size(4 * 73 + 3, ok.Bottom + 3);
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        }

        void KeyColor_Click(object sender, EventArgs e)
        {
            Sample.BackColor = ((Button)sender).BackColor;
            // Read back from the sample right after setting it, so Chosen names the tapped palette
            // colour.
            Chosen = Sample.BackColor.Name;
        }

        void KeyOk_Click(object sender, EventArgs e)
        {
            ResuIsOk = true;
            // If no colour was tapped, Chosen is still the incoming string, untrimmed.
            ResuStringColor = Chosen;
            Close();
        }

        void KeyCancel_Click(object sender, EventArgs e)
        {
            // ResuStringColor is not touched, so it still holds the incoming string.
            ResuIsOk = false;
            Close();
        }
    }
}
