/*
 * Shows modal message dialogs in Windows Forms, scaled to the primary screen. Mensaje is the entry
 * point. It takes a caption and text either directly or by looking up a line number and language
 * column in a tab-separated file beside the assembly. It then opens a CMensajeOK, which closes on
 * a click or optionally after a timer, or a CMensajeOnOff, which reports which half of its picture
 * was clicked. Both forms scale their designed layout by the screen size relative to 800 by 480
 * and then centre themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
namespace _MensajesPro
{
	/// <summary>
	/// One-button message form; a mouse-down anywhere on the picture closes it.
	/// </summary>
	public class CMensajeOK : Form
	{
		private IContainer components;

		public Label label1;

		private PictureBox pictureBox1;

		public Timer timer1;

		/// <summary>
		/// Horizontal and vertical multipliers, computed in the constructor before ScaleToScreen
		/// reads them.
		/// </summary>
		private SizeF scaleFactor;

		/// <summary>
		/// InitializeComponent must run first because ScaleToScreen multiplies the designed sizes.
		/// Centring comes after scaling so that it uses the scaled size.
		/// </summary>
		public CMensajeOK(string Caption, string Text)
		{
			this.scaleFactor = default(SizeF);
			this.InitializeComponent();
			// A 1600 by 960 screen gives factors of 2 and 2, so the 420 by 236 form becomes 840 by
			// 472.
			this.scaleFactor.Height = Screen.PrimaryScreen.Bounds.Height / 480f;
			this.scaleFactor.Width = Screen.PrimaryScreen.Bounds.Width / 800f;
			this.ScaleToScreen();
			checked
			{
				// With 1600 - 840 = 760, the form is placed at x = 380.
				base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
				this.Text = Caption;
				this.label1.Text = Text;
				this.label1.TextAlign = ContentAlignment.TopCenter;
				this.label1.Refresh();
			}
		}

		public CMensajeOK(string Caption, string Text, float SizeFont)
		{
			this.scaleFactor = default(SizeF);
			this.InitializeComponent();
			// The font is set before ScaleToScreen, so the caller's size is also multiplied by the
			// width factor.
			this.label1.Font = new Font(StringTable.GetString(-1029591057), SizeFont, FontStyle.Bold);
			this.scaleFactor.Height = Screen.PrimaryScreen.Bounds.Height / 480f;
			this.scaleFactor.Width = Screen.PrimaryScreen.Bounds.Width / 800f;
			this.ScaleToScreen();
			checked
			{
				base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
				this.Text = Caption;
				this.label1.Text = Text;
				this.label1.TextAlign = ContentAlignment.TopCenter;
				this.label1.Refresh();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// label1 is added before pictureBox1, so it sits in front of the picture, which fills the
		/// whole 420 by 236 client area. timer1 gets a 3000 ms interval but is left disabled.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CMensajeOK));
			this.label1 = new Label();
			this.pictureBox1 = new PictureBox();
			this.timer1 = new Timer();
			base.SuspendLayout();
			this.label1.BackColor = Color.White;
			this.label1.Font = new Font(StringTable.GetString(-1029591057), 16f, FontStyle.Bold);
			this.label1.ForeColor = Color.Navy;
			this.label1.Location = new Point(45, 29);
			this.label1.Name = StringTable.GetString(-1029591043);
			this.label1.Size = new Size(343, 136);
			this.label1.Text = StringTable.GetString(-1029591096);
			this.label1.TextAlign = ContentAlignment.TopCenter;
			this.pictureBox1.Image = (Image)resources.GetObject(StringTable.GetString(-1029591132));
			this.pictureBox1.Location = new Point(0, 0);
			this.pictureBox1.Name = StringTable.GetString(-1029591156);
			this.pictureBox1.Size = new Size(420, 236);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.MouseDown += new MouseEventHandler(this.PictureBox1_MouseDown);
			this.timer1.Interval = 3000;
			this.timer1.Tick += new EventHandler(this.Timer1_Tick);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = SystemColors.ActiveCaption;
			base.ClientSize = new Size(420, 236);
			base.ControlBox = false;
			base.Controls.Add(this.label1);
			base.Controls.Add(this.pictureBox1);
			this.Font = new Font(StringTable.GetString(-1029591150), 8f, FontStyle.Regular);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.GetString(-1029591186);
			this.Text = StringTable.GetString(-1029591171);
			base.ResumeLayout(false);
		}

		private void ScaleToScreen()
		{
			// The float products are truncated to int, so 1.5 * 236 = 354 exactly, while 1.33 *
			// 236 = 313.88 becomes 313.
			base.Width = checked((int)(unchecked(this.scaleFactor.Width * base.Width)));
			base.Height = checked((int)(unchecked(this.scaleFactor.Height * base.Height)));
			foreach (Control control in base.Controls)
			{
				control.Scale(this.scaleFactor);
				// Every label gets a new bold font sized from label1's current size times the
				// width factor. For example, 16 * 2 gives 32.
				if (control is Label)
				{
					unchecked
					{
						((Label)control).Font = new Font(StringTable.GetString(-1029591219), this.label1.Font.Size * this.scaleFactor.Width, FontStyle.Bold);
					}
				}
			}
		}

		private void PictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			base.Close();
		}

		private void Timer1_Tick(object sender, EventArgs e)
		{
			// The timer is stopped before Close so that no further Tick reaches the closing form.
			this.timer1.Enabled = false;
			base.Close();
		}
	}
	/// <summary>
	/// Yes/no form whose answer is left in Resu when a click on the picture closes it.
	/// </summary>
	public class CMensajeOnOff : Form
	{
		private IContainer components;

		public Label label1;

		private PictureBox pictureBox1;

		/// <summary>
		/// Stays false unless the right half of the picture is clicked.
		/// </summary>
		public bool Resu;

		private SizeF scaleFactor;

		public CMensajeOnOff(string Title, string Msn)
		{
			this.scaleFactor = default(SizeF);
			this.InitializeComponent();
			this.scaleFactor.Height = Screen.PrimaryScreen.Bounds.Height / 480f;
			this.scaleFactor.Width = Screen.PrimaryScreen.Bounds.Width / 800f;
			this.ScaleToScreen();
			checked
			{
				base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
				this.Text = Title;
				this.label1.Text = Msn;
				this.label1.TextAlign = ContentAlignment.TopCenter;
				this.label1.Refresh();
			}
		}

		public CMensajeOnOff(string Title, string Msn, float SizeFont)
		{
			this.scaleFactor = default(SizeF);
			this.InitializeComponent();
			this.label1.Font = new Font(StringTable.GetString(-1029591057), SizeFont, FontStyle.Bold);
			this.scaleFactor.Height = Screen.PrimaryScreen.Bounds.Height / 480f;
			this.scaleFactor.Width = Screen.PrimaryScreen.Bounds.Width / 800f;
			this.ScaleToScreen();
			checked
			{
				base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
				this.Text = Title;
				this.label1.Text = Msn;
				this.label1.TextAlign = ContentAlignment.TopCenter;
				this.label1.Refresh();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Size, location and font come from the form's resources instead of being set in code.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CMensajeOnOff));
			this.label1 = new Label();
			this.pictureBox1 = new PictureBox();
			base.SuspendLayout();
			this.label1.BackColor = Color.White;
			resources.ApplyResources(this.label1, StringTable.GetString(-1029591043));
			this.label1.ForeColor = Color.Navy;
			this.label1.Name = StringTable.GetString(-1029591043);
			resources.ApplyResources(this.pictureBox1, StringTable.GetString(-1029591156));
			this.pictureBox1.Name = StringTable.GetString(-1029591156);
			this.pictureBox1.MouseDown += new MouseEventHandler(this.PictureBox1_MouseDown);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = SystemColors.ActiveCaption;
			resources.ApplyResources(this, StringTable.GetString(-1029591254));
			base.ControlBox = false;
			base.Controls.Add(this.label1);
			base.Controls.Add(this.pictureBox1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.GetString(-1029591258);
			base.ResumeLayout(false);
		}

		private void ScaleToScreen()
		{
			base.Width = checked((int)(unchecked(this.scaleFactor.Width * base.Width)));
			base.Height = checked((int)(unchecked(this.scaleFactor.Height * base.Height)));
			foreach (Control control in base.Controls)
			{
				control.Scale(this.scaleFactor);
				if (control is Label)
				{
					unchecked
					{
						((Label)control).Font = new Font(StringTable.GetString(-1029591286), this.label1.Font.Size * this.scaleFactor.Width, FontStyle.Bold);
					}
				}
			}
		}

		private void PictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			checked
			{
				// The half is found by integer division. With a width of 840, x = 500 gives true
				// and x = 100 gives false. At exactly x = 420 neither branch runs, so the form
				// stays open.
				if (e.X > this.pictureBox1.Width / 2)
				{
					this.Resu = true;
					base.Close();
				}
				if (e.X < this.pictureBox1.Width / 2)
				{
					this.Resu = false;
					base.Close();
				}
			}
		}
	}
	/// <summary>
	/// Finds dialog texts by row and language in a tab-separated file and shows them modally.
	/// </summary>
	public class Mensaje
	{
		private StreamReader reader;

		/// <summary>
		/// Set once by the constructor. If File.Exists throws, the flag stays false and every
		/// lookup uses the fallback string.
		/// </summary>
		private bool fileExists;

		private string filePath;

		public Mensaje()
		{
			// CodeBase is a URI; the folder is taken from its local path.
			string directory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			checked
			{
				this.filePath = directory + StringTable.GetString(-1029591289);
				try
				{
					if (File.Exists(this.filePath))
					{
						this.fileExists = true;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Reads the file from the start on every call, counting lines from zero. Language column
		/// Idioma + 1 is taken, so Idioma 0 reads column 1.
		/// </summary>
		public void MostrarOK(int Idioma, int CaptionNum, int TextNum)
		{
			string caption = string.Empty;
			string text = string.Empty;
			int lineIndex = 0;
			bool captionFound = false;
			bool textFound = false;
			string[] columns;
			checked
			{
				CMensajeOK form;
				if (this.fileExists)
				{
					lineIndex = 0;
					this.reader = new StreamReader(this.filePath);
					string line;
					while ((line = this.reader.ReadLine()) != null)
					{
						// The array is rebuilt on every line.
						char[] separators = new char[1];
						separators[0] = '\t';
						columns = line.Split(separators);
						if (lineIndex == CaptionNum)
						{
							try
							{
								// A line with too few columns throws IndexOutOfRangeException,
								// which is caught and replaced with the fallback string.
								caption = columns[Idioma + 1];
							}
							catch (Exception)
							{
								caption = StringTable.GetString(-1029591321);
							}
							captionFound = true;
						}
						// This is not an else branch, so when CaptionNum equals TextNum both
						// values come from the same line.
						if (lineIndex == TextNum)
						{
							try
							{
								text = columns[Idioma + 1];
							}
							catch (Exception)
							{
								text = StringTable.GetString(-1029591321);
							}
							textFound = true;
						}
						lineIndex++;
						// Reading stops once both rows are found. If a row number lies past the
						// end of the file, its value stays empty rather than the fallback.
						if (captionFound && textFound)
						{
							break;
						}
					}
					// The reader is closed on the normal path only.
					this.reader.Dispose();
				}
				else
				{
					caption = StringTable.GetString(-1029591321);
					text = StringTable.GetString(-1029591321);
				}
				form = new CMensajeOK(caption, text);
				form.ShowDialog();
				// ShowDialog returns once the form has closed itself, so this Close comes after
				// the dialog has ended.
				form.Close();
			}
		}

		public void MostrarOK(string Caption, string Text)
		{
			CMensajeOK form = new CMensajeOK(Caption, Text);
			form.ShowDialog();
			form.Close();
		}

		/// <summary>
		/// Same lookup as the three-argument overload. When ToUseTimer is true, the dialog also
		/// closes itself after 3000 ms.
		/// </summary>
		public void MostrarOK(int Idioma, int CaptionNum, int TextNum, bool ToUseTimer)
		{
			string caption = string.Empty;
			string text = string.Empty;
			CMensajeOK form;
			bool captionFound = false;
			bool textFound = false;
			checked
			{
				int lineIndex;
				if (this.fileExists)
				{
					lineIndex = 0;
					this.reader = new StreamReader(this.filePath);
					string line;
					while ((line = this.reader.ReadLine()) != null)
					{
						char[] separators = new char[1];
						separators[0] = '\t';
						string[] columns = line.Split(separators);
						if (lineIndex == CaptionNum)
						{
							try
							{
								caption = columns[Idioma + 1];
							}
							catch (Exception)
							{
								caption = StringTable.GetString(-1029591321);
							}
							captionFound = true;
						}
						if (lineIndex == TextNum)
						{
							try
							{
								text = columns[Idioma + 1];
							}
							catch (Exception)
							{
								text = StringTable.GetString(-1029591321);
							}
							textFound = true;
						}
						lineIndex++;
						if (captionFound && textFound)
						{
							break;
						}
					}
					this.reader.Dispose();
				}
				else
				{
					caption = StringTable.GetString(-1029591321);
					text = StringTable.GetString(-1029591321);
				}
				form = new CMensajeOK(caption, text);
				if (ToUseTimer)
				{
					// The timer is enabled before ShowDialog so that it starts ticking as soon as
					// the modal loop runs.
					form.timer1.Enabled = true;
				}
				form.ShowDialog();
				form.Close();
			}
		}

		public void MostrarOK(string Caption, string Text, float SizeFont)
		{
			CMensajeOK form = new CMensajeOK(Caption, Text, SizeFont);
			form.ShowDialog();
			form.Close();
		}

		/// <summary>
		/// Returns the form's Resu: true for a right-half click and false for a left-half click.
		/// </summary>
		public bool MostrarSiNo(int Idioma, int CaptionNum, int TextNum)
		{
			string caption = string.Empty;
			string text = string.Empty;
			int lineIndex = 0;
			CMensajeOnOff form;
			bool captionFound = false;
			bool textFound = false;
			string[] columns;
			checked
			{
				if (this.fileExists)
				{
					lineIndex = 0;
					this.reader = new StreamReader(this.filePath);
					string line;
					while ((line = this.reader.ReadLine()) != null)
					{
						char[] separators = new char[1];
						separators[0] = '\t';
						columns = line.Split(separators);
						if (lineIndex == CaptionNum)
						{
							try
							{
								caption = columns[Idioma + 1];
							}
							catch (Exception)
							{
								caption = StringTable.GetString(-1029591321);
							}
							captionFound = true;
						}
						if (lineIndex == TextNum)
						{
							try
							{
								text = columns[Idioma + 1];
							}
							catch (Exception)
							{
								text = StringTable.GetString(-1029591321);
							}
							textFound = true;
						}
						lineIndex++;
						if (captionFound && textFound)
						{
							break;
						}
					}
					this.reader.Dispose();
				}
				else
				{
					caption = StringTable.GetString(-1029591321);
					text = StringTable.GetString(-1029591321);
				}
				form = new CMensajeOnOff(caption, text);
				form.ShowDialog();
				// Resu is read after the modal loop ends and before Close.
				bool result = form.Resu;
				form.Close();
				return result;
			}
		}

		public bool MostrarSiNo(string Caption, string Text)
		{
			checked
			{
				CMensajeOnOff form = new CMensajeOnOff(Caption, Text);
				form.ShowDialog();
				bool resu = form.Resu;
				form.Close();
				return resu;
			}
		}

		public bool MostrarSiNo(string Caption, string Text, float SizeFont)
		{
			checked
			{
				CMensajeOnOff form = new CMensajeOnOff(Caption, Text, SizeFont);
				form.ShowDialog();
				bool resu = form.Resu;
				form.Close();
				return resu;
			}
		}
	}
}
