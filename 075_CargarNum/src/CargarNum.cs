using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace _CargarNum
{
    /// <summary>
    /// Number pad: shows Title and the starting value; OK returns the text in ResuValue with Resu
    /// true, the cancel key leaves Resu false. The first key pressed replaces the starting value.
    /// With PasswordEnabled the box starts empty, hides what is typed, and Resu is true only when
    /// the text typed equals the value given; the pad then offers the characters it needs.
    /// </summary>
    public class CargarNum : Form
    {
        public bool Resu = false;
        public string ResuValue = string.Empty;

        protected TextBox TextValue;
        protected int KeyWidth = 90;
        protected int KeyHeight = 70;

        string _Password;
        bool _PasswordEnabled;
        bool FirstKey = true;
        int KeyCount = 0;

        public CargarNum(string Title, string Value)
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = Title;

            TextValue = new TextBox();
            TextValue.Font = new Font("Arial", 28f, FontStyle.Bold);
            TextValue.ForeColor = Color.Navy;
            TextValue.Location = new Point(3, 3);
            TextValue.Width = (KeyWidth + 3) * 4 - 3;
            TextValue.Text = Value;
            // Keys typed on a keyboard go to the box as well.
            TextValue.KeyPress += new KeyPressEventHandler(TextValue_KeyPress);
            this.Controls.Add(TextValue);

            // Digits three to a row, the edit keys down the right.
            AddKeys("789");
            AddKey("<", new EventHandler(KeyBack_Click));
            AddKeys("456");
            AddKey("C", new EventHandler(KeyClear_Click));
            AddKeys("123");
            AddKey("X", new EventHandler(KeyCancel_Click));
            // A first argument made only of the pad's characters and holding the ten digits (060's
            // "0123456789", "0123456789.", "0123456789.-") is the set offered: "." and "-" only
            // where it holds them. Any other is the title, and all keys are offered. The decimal
            // key types the current culture's separator, the one the callers parse with.
            bool keySet = Title.Trim("0123456789.-".ToCharArray()).Length == 0 && "0123456789".All(c => Title.IndexOf(c) >= 0);
            AddKeys(new string("0.-".Where(c => !keySet || Title.IndexOf(c) >= 0).ToArray()).Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            AddKey("OK", new EventHandler(KeyOk_Click));
        }

        /// <summary>
        /// On a password pad the value given is the text to match; it is not shown.
        /// </summary>
        public bool PasswordEnabled
        {
            get { return _PasswordEnabled; }
            set
            {
                if (value && !_PasswordEnabled)
                {
                    _Password = TextValue.Text;
                    TextValue.Text = string.Empty;
                    // The characters the password needs that the pad lacks (049's hold A-F) get keys.
                    AddKeys(new string(_Password.Except("0123456789.-").OrderBy(c => c).ToArray()));
                }
                _PasswordEnabled = value;
                TextValue.PasswordChar = value ? '*' : '\0';
            }
        }

        /// <summary>
        /// Adds one key per character, four to a row.
        /// </summary>
        protected void AddKeys(string Chars)
        {
            foreach (char c in Chars)
            {
                AddKey(c.ToString(), new EventHandler(KeyChar_Click));
            }
        }

        protected Button AddKey(string Text, EventHandler Handler)
        {
            Button key = new Button();
            key.Width = KeyWidth;
            key.Height = KeyHeight;
            key.BackColor = Color.White;
            key.ForeColor = Color.Navy;
            key.Font = new Font("Arial", 22f, FontStyle.Bold);
            key.Text = Text;
            key.Name = "Key" + Text;
            key.Location = new Point(3 + (KeyCount % 4) * (KeyWidth + 3), TextValue.Bottom + 6 + (KeyCount / 4) * (KeyHeight + 3));
            key.Click += Handler;
            this.Controls.Add(key);
            KeyCount++;
            // The form grows with the keys and stays centred on the screen.
            this.ClientSize = new Size((KeyWidth + 3) * 4 + 3, key.Bottom + 3);
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            return key;
        }

        void Type(string Chars)
        {
            if (FirstKey && !_PasswordEnabled)
            {
                TextValue.Text = string.Empty;
            }
            FirstKey = false;
            TextValue.Text += Chars;
        }

        void KeyChar_Click(object sender, EventArgs e)
        {
            Type(((Button)sender).Text);
        }

        void TextValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                KeyOk_Click(sender, e);
            }
            else if (e.KeyChar == (char)27)
            {
                KeyCancel_Click(sender, e);
            }
            else if (e.KeyChar == '\b')
            {
                KeyBack_Click(sender, e);
            }
            else if (!char.IsControl(e.KeyChar))
            {
                Type(e.KeyChar.ToString());
            }
            e.Handled = true;
        }

        void KeyBack_Click(object sender, EventArgs e)
        {
            FirstKey = false;
            if (TextValue.Text.Length > 0)
            {
                TextValue.Text = TextValue.Text.Substring(0, TextValue.Text.Length - 1);
            }
        }

        void KeyClear_Click(object sender, EventArgs e)
        {
            FirstKey = false;
            TextValue.Text = string.Empty;
        }

        void KeyCancel_Click(object sender, EventArgs e)
        {
            Resu = false;
            Close();
        }

        void KeyOk_Click(object sender, EventArgs e)
        {
            if (_PasswordEnabled)
            {
                Resu = TextValue.Text == _Password;
            }
            else
            {
                Resu = true;
                ResuValue = TextValue.Text;
            }
            Close();
        }
    }
}
