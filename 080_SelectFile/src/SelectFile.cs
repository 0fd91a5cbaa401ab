using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace _SelectFile
{
    public enum SelectFileStates
    {
        Cancel,
        FileSelected
    }

    /// <summary>
    /// Lists the files of one folder that match Filter, one key each with the file image. A tap
    /// marks a file; OK returns it (ResuItemSelected is the name without extension,
    /// ResuItemSelectedExtension the extension with its dot) and sets ResuSelectFileStates to
    /// FileSelected. The cancel key, or OK with nothing marked, leaves it Cancel.
    /// </summary>
    public class SelectFile : Form
    {
        public SelectFileStates ResuSelectFileStates = SelectFileStates.Cancel;
        public string ResuItemSelected = string.Empty;
        public string ResuItemSelectedExtension = string.Empty;

        private string Marked = null;
        private List<Button> FileKeys = new List<Button>();

        public SelectFile(string PathDir, string Filter, Image ImageFile, int Idioma, int ButtonWidth, string Caption, bool ShowExtension)
        {
            this.BackColor = Color.Navy;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.AutoScroll = true;
            this.Text = Caption;

            string[] files = new string[0];
            if (Directory.Exists(PathDir))
            {
                files = Directory.GetFiles(PathDir, Filter);
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            }

            // Three keys to a row.
            for (int i = 0; i < files.Length; i++)
            {
                Button key = new Button();
                key.Size = new Size(ButtonWidth, 60);
                key.BackColor = Color.White;
                key.ForeColor = Color.Navy;
                key.Font = new Font("Arial", 12f, FontStyle.Bold);
                key.Image = ImageFile;
                key.ImageAlign = ContentAlignment.MiddleLeft;
                key.TextAlign = ContentAlignment.MiddleRight;
                key.Text = ShowExtension ? Path.GetFileName(files[i]) : Path.GetFileNameWithoutExtension(files[i]);
                key.Tag = Path.GetFileName(files[i]);
                key.Location = new Point(3 + (i % 3) * (ButtonWidth + 3), 3 + (i / 3) * 63);
                key.Click += new EventHandler(KeyFile_Click);
                FileKeys.Add(key);
                this.Controls.Add(key);
            }

            int rows = Math.Max(1, (files.Length + 2) / 3);
            Button ok = AddKey("OK", new Point(3 + 2 * (ButtonWidth + 3), 6 + rows * 63), ButtonWidth);
            ok.Click += new EventHandler(KeyOk_Click);
            Button cancel = AddKey("X", new Point(3 + (ButtonWidth + 3), ok.Top), ButtonWidth);
            cancel.Click += new EventHandler(KeyCancel_Click);

            this.ClientSize = new Size(3 * (ButtonWidth + 3) + 3, Math.Min(ok.Bottom + 3, Screen.PrimaryScreen.Bounds.Height - 40));
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
        }

        private Button AddKey(string Text, Point Location, int Width)
        {
            Button key = new Button();
            key.Size = new Size(Width, 60);
            key.BackColor = Color.White;
            key.ForeColor = Color.Navy;
            key.Font = new Font("Arial", 18f, FontStyle.Bold);
            key.Text = Text;
            key.Name = "Key" + Text;
            key.Location = Location;
            this.Controls.Add(key);
            return key;
        }

        void KeyFile_Click(object sender, EventArgs e)
        {
            foreach (Button key in FileKeys)
            {
                key.ForeColor = (key == sender) ? Color.Green : Color.Navy;
            }
            Marked = (string)((Button)sender).Tag;
        }

        void KeyOk_Click(object sender, EventArgs e)
        {
            if (Marked != null)
            {
                ResuItemSelected = Path.GetFileNameWithoutExtension(Marked);
                ResuItemSelectedExtension = Path.GetExtension(Marked);
                ResuSelectFileStates = SelectFileStates.FileSelected;
            }
            Close();
        }

        void KeyCancel_Click(object sender, EventArgs e)
        {
            ResuSelectFileStates = SelectFileStates.Cancel;
            Close();
        }
    }
}
