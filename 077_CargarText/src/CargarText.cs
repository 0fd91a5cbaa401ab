/*
 * Builds a fixed dialog with a text box over a grid of 44 on-screen keys, ten per row, which the
 * caller shows and then reads through Resu and ResuText. AddKey places each key from the running
 * KeyCount, so the order of the AddKey calls decides where every key lands. Character keys append
 * their caption, the back key drops the last character, and X or OK set Resu and close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _CargarText
{
    /// <summary>
    /// Text entry with an on-screen keyboard: OK sets Resu true, the cancel key leaves it false.
    /// The text is read from ResuText after the dialog closes.
    /// </summary>
    public class CargarText : Form
    {
        public bool Resu = false;
        public TextBox ResuText;

        const int KeyWidth = 60;
        const int KeyHeight = 55;
        int KeyCount = 0;

        public CargarText(string Title, string Text)
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = Title;

            ResuText = new TextBox();
            ResuText.Font = new Font("Arial", 22f, FontStyle.Bold);
            ResuText.ForeColor = Color.Navy;
            ResuText.Location = new Point(3, 3);
            // Spans exactly ten keys and their nine 3-pixel gaps: 63 * 10 - 3 = 627, so the box
            // runs from x 3 to x 630.
            ResuText.Width = (KeyWidth + 3) * 10 - 3;
            ResuText.Text = Text;
            this.Controls.Add(ResuText);

            // Forty characters fill the first four rows; space, back, cancel and OK start a fifth
            // row.
            foreach (char c in "1234567890QWERTYUIOPASDFGHJKL_ZXCVBNM.-/")
            {
                AddKey(c.ToString(), new EventHandler(KeyChar_Click));
            }
            AddKey(" ", new EventHandler(KeyChar_Click));
            AddKey("<", new EventHandler(KeyBack_Click));
            AddKey("X", new EventHandler(KeyCancel_Click));
            AddKey("OK", new EventHandler(KeyOk_Click));
        }

        Button AddKey(string Text, EventHandler Handler)
        {
            Button key = new Button();
            key.Width = KeyWidth;
            key.Height = KeyHeight;
            key.BackColor = Color.White;
            key.ForeColor = Color.Navy;
            key.Font = new Font("Arial", 16f, FontStyle.Bold);
            key.Text = Text;
            key.Name = "Key" + Text;
            // Column is KeyCount % 10 and row is KeyCount / 10; for example key 12 sits in column
            // 2, row 1, at x 3 + 2 * 63 = 129 and y ResuText.Bottom + 64.
            key.Location = new Point(3 + (KeyCount % 10) * (KeyWidth + 3), ResuText.Bottom + 6 + (KeyCount / 10) * (KeyHeight + 3));
            key.Click += Handler;
            this.Controls.Add(key);
            KeyCount++;
            // Recomputed after every key so the final size fits the last row added, with a 3-pixel
            // margin below it.
            this.ClientSize = new Size((KeyWidth + 3) * 10 + 3, key.Bottom + 3);
            // StartPosition is Manual, so this centring on the primary screen is what places the
            // form.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            return key;
        }

        void KeyChar_Click(object sender, EventArgs e)
        {
            // The caption is the typed text, so the space key appends a space.
            ResuText.Text += ((Button)sender).Text;
        }

        void KeyBack_Click(object sender, EventArgs e)
        {
            // Substring with length -1 would throw on an empty box.
            if (ResuText.Text.Length > 0)
            {
                ResuText.Text = ResuText.Text.Substring(0, ResuText.Text.Length - 1);
            }
        }

        void KeyCancel_Click(object sender, EventArgs e)
        {
            Resu = false;
            Close();
        }

        void KeyOk_Click(object sender, EventArgs e)
        {
            Resu = true;
            Close();
        }
    }
}
