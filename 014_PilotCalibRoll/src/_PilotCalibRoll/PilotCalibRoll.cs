/*
 * A Windows Forms dialog sends calibrate, reset and write commands as CAN frames through GuruCom,
 * and shows the angle and messages that come back. The constructor opens port 1 and starts a 1 ms
 * timer that calls GuruCom.UpdateEvent; GuruCom's FFF8 P30, FFF8 P35 and FFF6 P00 events are wired
 * to this form's handlers. Incoming messages are queued in pendingMessages and shown one at a time
 * by a message timer. Exit starts a close timer, which stops the timers and closes the port only
 * once that queue is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using _GuruCom;
using _MensajesPro;
using _TeclaConfIbTd;
using _TeclaFPSimple;


namespace _PilotCalibRoll
{
	public class PilotCalibRoll : Form
	{
		private sealed class MessageEntry
		{
			public string caption = string.Empty;

			public string detail = string.Empty;

			public MessageEntry(string caption, string detail)
			{
				this.caption = caption;
				this.detail = detail;
			}
		}

		/// <summary>
		/// Used as a stack: MessageTimer_Tick shows and removes the last entry, so the newest
		/// message appears first. CloseTimer_Tick will not close the form until this list is empty.
		/// </summary>
		private List<MessageEntry> pendingMessages;

		private string messageTitle;

		private Mensaje messageBox;

		private int language;

		private string applicationPath;

		public GuruCom.AGC.AUTOGUIDE_COMMAND_P35_T AUTOGUIDE_COMMAND_P35_T1;

		/// <summary>
		/// Set by the calibrate and reset buttons and cleared by message codes 13 and 14. While
		/// either flag is true, ExitKey_Click sends command 6 before closing.
		/// </summary>
		private bool calibrating;

		private bool resettingCalibration;

		/// <summary>
		/// Frames go out on ticks 0 to 3, and the fifth tick disables the request timer.
		/// </summary>
		private int requestCount;

		private bool configurationReceived;

		/// <summary>
		/// Lets the link check run on every fourth progress tick, which is about every 2 s.
		/// </summary>
		private int commCheckCounter;

		private IContainer components;

		private TeclaFPSimple exitKey;
		private System.Windows.Forms.Timer updateTimer;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Button calibrateButton;
		private System.Windows.Forms.Button resetCalibrationButton;
		private System.Windows.Forms.Timer requestTimer;
		private System.Windows.Forms.Button writeAntennaButton;
		private System.Windows.Forms.Label angleCaptionLabel;
		private System.Windows.Forms.Label angleLabel;
		private System.Windows.Forms.Panel progressPanel;
		private System.Windows.Forms.Panel progressInnerPanel;
		private System.Windows.Forms.Label progressLabel;
		private TeclaFPSimple cancelProgressKey;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Timer progressTimer;
		private GuruCom guruCom;
		private System.Windows.Forms.Timer closeTimer;
		private System.Windows.Forms.Timer messageTimer;

		/// <summary>
		/// Centring needs the size set by InitializeComponent, so that call must come first. The
		/// port is then opened with the given filter, and the update and request timers are
		/// started.
		/// </summary>
		public PilotCalibRoll(int Idioma, string FileFilter)
		{
			this.pendingMessages = new List<MessageEntry>();
			this.messageTitle = "FFF6";
			this.InitializeComponent();
			base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
			this.language = Idioma;
			this.applicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			this.messageBox = new Mensaje();
			this.Text = "V5.5a";
			this.ApplyLanguage();
			this.guruCom.OpenPort(1u, (byte)128, FileFilter);
			this.updateTimer.Enabled = true;
			this.requestTimer.Enabled = true;
			this.progressPanel.BringToFront();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void ApplyLanguage()
		{
			foreach (Control control in base.Controls)
			{
				if (control is TeclaConfIbTd)
				{
					((TeclaConfIbTd)control).Idioma = this.language;
				}
			}
		}

		private void SetDataColorsRed()
		{
			foreach (Control control in base.Controls)
			{
				if (control is TeclaConfIbTd)
				{
					((TeclaConfIbTd)control).DatoColor = Color.Red;
				}
			}
			foreach (Control control2 in base.Controls)
			{
				if (control2 is TeclaConfIbTd)
				{
					((TeclaConfIbTd)control2).DatoColor = Color.Red;
				}
			}
		}

		private void SetControlsVisible(bool visible)
		{
			foreach (Control control in base.Controls)
			{
				control.Visible = visible;
			}
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			this.guruCom.UpdateEvent();
		}

		private void GuruCom_EventAgcFFF8P30(object sender, GuruCom.MyEventArgs e)
		{
			// Code 78 carries its text in the steering-message field instead. In both cases the
			// enum name is shown with underscores turned into spaces, so A_B becomes "A B".
			if ((int)e.AGC_MESSAGES_E1 == 78)
			{
				string message = e.AGC_MESSAGE_STEERING_MESSAGE_E1.ToString();
				message = message.Replace('_', ' ');
				this.pendingMessages.Add(new MessageEntry("FFF6", message));
			}
			else
			{
				string message = e.AGC_MESSAGES_E1.ToString();
				message = message.Replace('_', ' ');
				this.pendingMessages.Add(new MessageEntry("FFF6", message));
				// Besides queuing the text, codes 13 and 14 end the calibrate and reset operations
				// and reset and hide the progress panel.
				switch ((int)e.AGC_MESSAGES_E1)
				{
				case 13:
				{
					this.calibrating = false;
					this.progressBar.Value = 0;
					this.progressPanel.Visible = false;
					this.progressTimer.Enabled = false;
					break;
				}
				case 14:
				{
					this.progressBar.Value = 0;
					this.progressPanel.Visible = false;
					this.progressTimer.Enabled = false;
					this.resettingCalibration = false;
					break;
				}
				}
			}
		}

		private void GuruCom_EventAgsFFF6P00(object sender, GuruCom.MyEventArgs_FFF6_P00 e)
		{
			this.statusLabel.Text = e.MESSAGES.ToString();
		}

		private void CalibrateButton_Click(object sender, EventArgs e)
		{
			this.calibrating = true;
			// Command byte 4, with every other field all-ones. The progress bar fills in about 10
			// s (20 steps at 500 ms) unless message 13 closes it first.
			this.guruCom.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)4, byte.MaxValue, byte.MaxValue, 4294967295u);
			this.progressBar.Value = 0;
			this.progressPanel.Visible = true;
			this.progressTimer.Enabled = true;
		}

		private void ResetCalibrationButton_Click(object sender, EventArgs e)
		{
			this.resettingCalibration = true;
			// Same frame as calibrate, but with command byte 5; message 14 closes the panel.
			this.guruCom.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)5, byte.MaxValue, byte.MaxValue, 4294967295u);
			this.progressBar.Value = 0;
			this.progressPanel.Visible = true;
			this.progressTimer.Enabled = true;
		}

		private void RequestTimer_Tick(object sender, EventArgs e)
		{
			// Only bytes 0 and 2 carry values; the other six are 0xFF.
			if (this.requestCount < 4)
			{
				byte[] array = new byte[8];
				array[0] = 31;
				array[1] = 255;
				array[2] = 2;
				array[3] = 255;
				array[4] = 255;
				array[5] = 255;
				array[6] = 255;
				array[7] = 255;
				byte[] buffer = array;
				this.guruCom.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, GuruCom.AGC.SIZE_AUTOGUIDE_COMMAND, buffer);
			}
			else
			{
				this.requestTimer.Enabled = false;
			}
			this.requestCount++;
		}

		private void WriteAntennaButton_Click(object sender, EventArgs e)
		{
			this.guruCom.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)6, byte.MaxValue, byte.MaxValue, 4294967295u);
		}

		private void GuruCom_EventAgcFFF8P35(object sender, GuruCom.MyEventArgsBuffer e)
		{
			// Stores the page, shows its angle, then writes the same buffer back out unchanged as
			// a command frame.
			this.configurationReceived = true;
			this.ParsePage35(e.Buffer);
			this.ShowRollAngle();
			this.guruCom.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, GuruCom.AGC.SIZE_AUTOGUIDE_COMMAND, e.Buffer);
		}

		private void CancelProgressKey_Click(object sender, EventArgs e)
		{
			this.progressBar.Value = 0;
			this.progressPanel.Visible = false;
			this.progressTimer.Enabled = false;
		}

		/// <summary>
		/// Inverse of ParsePage35: byte 0 holds 35, byte 1 the mounting position, bytes 2-3 the
		/// bias angle in BitConverter's native byte order, byte 4 the heading mode, and bytes 5-7
		/// hold 0xFF.
		/// </summary>
		private byte[] BuildPage35Buffer()
		{
			byte[] array = new byte[8];
			array[0] = 35;
			array[1] = AUTOGUIDE_COMMAND_P35_T1.MountingPosition;
			BitConverter.GetBytes(AUTOGUIDE_COMMAND_P35_T1.RollMountingBiasAngle).CopyTo(array, 2);
			array[4] = AUTOGUIDE_COMMAND_P35_T1.HeadingCompMode;
			array[5] = byte.MaxValue;
			array[6] = byte.MaxValue;
			array[7] = byte.MaxValue;
			return array;
		}

		/// <summary>
		/// The buffer must hold at least five bytes. The reserved fields are filled with all-ones
		/// rather than read from it.
		/// </summary>
		private void ParsePage35(byte[] buffer)
		{
			this.AUTOGUIDE_COMMAND_P35_T1.Page = (byte)35;
			this.AUTOGUIDE_COMMAND_P35_T1.MountingPosition = buffer[1];
			this.AUTOGUIDE_COMMAND_P35_T1.RollMountingBiasAngle = BitConverter.ToUInt16(buffer, 2);
			this.AUTOGUIDE_COMMAND_P35_T1.HeadingCompMode = buffer[4];
			this.AUTOGUIDE_COMMAND_P35_T1.Rvd1 = byte.MaxValue;
			this.AUTOGUIDE_COMMAND_P35_T1.Rvd2 = ushort.MaxValue;
		}

		private void ShowRollAngle()
		{
			// The raw value is in 1/256 steps offset by 125: for example, 32128 / 256 = 125.5, and
			// minus 125 gives "0.500". The full 0 to 65535 range spans -125 to about 131.
			float angle = (float)this.AUTOGUIDE_COMMAND_P35_T1.RollMountingBiasAngle / 256f - 125f;
			this.angleLabel.Text = angle.ToString("N3");
		}

		private void ProgressTimer_Tick(object sender, EventArgs e)
		{
			GuruCom.TimerEventAgsFFF6P00 = true;
			this.commCheckCounter++;
			// On every fourth tick, if no pilot communication was flagged since the last check,
			// the status shows "0". The flag is then cleared so the next check starts fresh.
			if (this.commCheckCounter > 3)
			{
				this.commCheckCounter = 0;
				if (!GuruCom.Status.ThereIsCommPilot)
				{
					this.statusLabel.Text = "0";
				}
				GuruCom.Status.ThereIsCommPilot = false;
			}
			// Stops at Maximum (20) so the value stays within the bar's range.
			if (this.progressBar.Value < this.progressBar.Maximum)
			{
				this.progressBar.Value++;
			}
		}

		private void ExitKey_Click(object sender, EventArgs e)
		{
			if (this.calibrating || this.resettingCalibration)
			{
				this.guruCom.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)6, byte.MaxValue, byte.MaxValue, 4294967295u);
			}
			this.closeTimer.Enabled = true;
		}

		private void CloseTimer_Tick(object sender, EventArgs e)
		{
			// Checked each second, so queued messages are all shown before closing. All five
			// timers are then stopped before the port is closed.
			if (this.pendingMessages.Count == 0)
			{
				this.requestTimer.Enabled = false;
				this.updateTimer.Enabled = false;
				this.closeTimer.Enabled = false;
				this.progressTimer.Enabled = false;
				this.messageTimer.Enabled = false;
				this.guruCom.ClosePort(1u);
				this.Close();
			}
		}

		private void MessageTimer_Tick(object sender, EventArgs e)
		{
			if (this.pendingMessages.Count > 0)
			{
				// Turned off until MostrarOK returns, so no other tick handles the list in the
				// meantime.
				this.messageTimer.Enabled = false;
				this.messageBox.MostrarOK(this.pendingMessages[this.pendingMessages.Count - 1].caption, this.pendingMessages[this.pendingMessages.Count - 1].detail);
				this.pendingMessages.RemoveAt(this.pendingMessages.Count - 1);
				this.messageTimer.Enabled = true;
			}
		}

		/// <summary>
		/// The update timer ticks every 1 ms; the request, progress and message timers every 500
		/// ms; and the close timer every 1000 ms. Only the message timer starts enabled here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PilotCalibRoll));
			this.exitKey = new TeclaFPSimple();
			this.updateTimer = new System.Windows.Forms.Timer();
			this.statusLabel = new System.Windows.Forms.Label();
			this.calibrateButton = new System.Windows.Forms.Button();
			this.resetCalibrationButton = new System.Windows.Forms.Button();
			this.requestTimer = new System.Windows.Forms.Timer();
			this.writeAntennaButton = new System.Windows.Forms.Button();
			this.angleCaptionLabel = new System.Windows.Forms.Label();
			this.angleLabel = new System.Windows.Forms.Label();
			this.progressPanel = new System.Windows.Forms.Panel();
			this.progressInnerPanel = new System.Windows.Forms.Panel();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.progressLabel = new System.Windows.Forms.Label();
			this.cancelProgressKey = new TeclaFPSimple();
			this.progressTimer = new System.Windows.Forms.Timer();
			this.guruCom = new GuruCom(this.components);
			this.closeTimer = new System.Windows.Forms.Timer();
			this.messageTimer = new System.Windows.Forms.Timer();
			this.progressPanel.SuspendLayout();
			this.progressInnerPanel.SuspendLayout();
			this.SuspendLayout();
			this.exitKey.BackColor = Color.FromArgb(255, 255, 192);
			this.exitKey.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaFPSimple1.ImageBack0");
			this.exitKey.ImageBack1 = (Image)componentResourceManager.GetObject("TeclaFPSimple1.ImageBack1");
			this.exitKey.Location = new Point(462, 183);
			this.exitKey.Name = "TeclaFPSimple1";
			this.exitKey.Size = new Size(70, 70);
			this.exitKey.TabIndex = 112;
			this.exitKey.Click += new EventHandler(this.ExitKey_Click);
			this.updateTimer.Interval = 1;
			this.updateTimer.Tick += new EventHandler(this.UpdateTimer_Tick);
			this.statusLabel.BackColor = Color.White;
			this.statusLabel.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
			this.statusLabel.ForeColor = Color.Navy;
			this.statusLabel.Location = new Point(3, 231);
			this.statusLabel.Name = "Label1";
			this.statusLabel.Size = new Size(450, 26);
			this.calibrateButton.BackColor = Color.White;
			this.calibrateButton.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold);
			this.calibrateButton.ForeColor = Color.Navy;
			this.calibrateButton.Location = new Point(3, 1);
			this.calibrateButton.Name = "Button1";
			this.calibrateButton.Size = new Size(535, 52);
			this.calibrateButton.TabIndex = 113;
			this.calibrateButton.Text = "CALIBRAR SENSOR";
			this.calibrateButton.Click += new EventHandler(this.CalibrateButton_Click);
			this.resetCalibrationButton.BackColor = Color.White;
			this.resetCalibrationButton.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold);
			this.resetCalibrationButton.ForeColor = Color.Navy;
			this.resetCalibrationButton.Location = new Point(3, 58);
			this.resetCalibrationButton.Name = "Button2";
			this.resetCalibrationButton.Size = new Size(535, 52);
			this.resetCalibrationButton.TabIndex = 113;
			this.resetCalibrationButton.Text = "LLEVAR CALIBRACION A CEROS";
			this.resetCalibrationButton.Click += new EventHandler(this.ResetCalibrationButton_Click);
			this.requestTimer.Interval = 500;
			this.requestTimer.Tick += new EventHandler(this.RequestTimer_Tick);
			this.writeAntennaButton.BackColor = Color.White;
			this.writeAntennaButton.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold);
			this.writeAntennaButton.ForeColor = Color.Navy;
			this.writeAntennaButton.Location = new Point(3, 115);
			this.writeAntennaButton.Name = "Button3";
			this.writeAntennaButton.Size = new Size(534, 52);
			this.writeAntennaButton.TabIndex = 115;
			this.writeAntennaButton.Text = "ESCRIBIR POSICIONAMIENTO DE ANTENA";
			this.writeAntennaButton.Click += new EventHandler(this.WriteAntennaButton_Click);
			this.angleCaptionLabel.BackColor = Color.White;
			this.angleCaptionLabel.Font = new Font("Microsoft Sans Serif", 21f, FontStyle.Bold);
			this.angleCaptionLabel.ForeColor = Color.Navy;
			this.angleCaptionLabel.Location = new Point(3, 175);
			this.angleCaptionLabel.Name = "Label4";
			this.angleCaptionLabel.Size = new Size(250, 47);
			this.angleCaptionLabel.Text = "ANGULO : ";
			this.angleLabel.BackColor = Color.White;
			this.angleLabel.Font = new Font("Microsoft Sans Serif", 21f, FontStyle.Bold);
			this.angleLabel.ForeColor = Color.Navy;
			this.angleLabel.Location = new Point(256, 175);
			this.angleLabel.Name = "Label5";
			this.angleLabel.Size = new Size(197, 47);
			this.angleLabel.TextAlign = ContentAlignment.TopCenter;
			this.progressPanel.BackColor = Color.Black;
			this.progressPanel.Controls.Add(this.progressInnerPanel);
			this.progressPanel.Location = new Point(43, 66);
			this.progressPanel.Name = "Panel1";
			this.progressPanel.Size = new Size(450, 90);
			this.progressPanel.Visible = false;
			this.progressInnerPanel.BackColor = Color.Navy;
			this.progressInnerPanel.Controls.Add(this.progressBar);
			this.progressInnerPanel.Controls.Add(this.progressLabel);
			this.progressInnerPanel.Controls.Add(this.cancelProgressKey);
			this.progressInnerPanel.Location = new Point(5, 5);
			this.progressInnerPanel.Name = "Panel2";
			this.progressInnerPanel.Size = new Size(440, 80);
			this.progressBar.Location = new Point(3, 27);
			this.progressBar.Maximum = 20;
			this.progressBar.Name = "ProgressBar1";
			this.progressBar.Size = new Size(373, 50);
			this.progressLabel.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold);
			this.progressLabel.ForeColor = Color.White;
			this.progressLabel.Location = new Point(3, 4);
			this.progressLabel.Name = "Label6";
			this.progressLabel.Size = new Size(291, 20);
			this.progressLabel.Text = "Enviando comando...";
			this.cancelProgressKey.BackColor = Color.FromArgb(255, 255, 192);
			this.cancelProgressKey.ImageBack0 = (Image)componentResourceManager.GetObject("TeclaFPSimple2.ImageBack0");
			this.cancelProgressKey.ImageBack1 = (Image)componentResourceManager.GetObject("TeclaFPSimple2.ImageBack1");
			this.cancelProgressKey.Location = new Point(382, 22);
			this.cancelProgressKey.Name = "TeclaFPSimple2";
			this.cancelProgressKey.Size = new Size(55, 55);
			this.cancelProgressKey.TabIndex = 113;
			this.cancelProgressKey.Click += new EventHandler(this.CancelProgressKey_Click);
			this.progressTimer.Interval = 500;
			this.progressTimer.Tick += new EventHandler(this.ProgressTimer_Tick);
			this.guruCom.EventAgsFFF6P00 += new EventHandler<GuruCom.MyEventArgs_FFF6_P00>(this.GuruCom_EventAgsFFF6P00);
			this.guruCom.EventAgcFFF8P35 += new EventHandler<GuruCom.MyEventArgsBuffer>(this.GuruCom_EventAgcFFF8P35);
			this.guruCom.EventAgcFFF8P30 += new EventHandler<GuruCom.MyEventArgs>(this.GuruCom_EventAgcFFF8P30);
			this.closeTimer.Interval = 1000;
			this.closeTimer.Tick += new EventHandler(this.CloseTimer_Tick);
			this.messageTimer.Enabled = true;
			this.messageTimer.Interval = 500;
			this.messageTimer.Tick += new EventHandler(this.MessageTimer_Tick);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.AutoScroll = true;
			this.BackColor = Color.Navy;
			base.ClientSize = new Size(540, 266);
			base.ControlBox = false;
			base.Controls.Add(this.progressPanel);
			base.Controls.Add(this.angleLabel);
			base.Controls.Add(this.angleCaptionLabel);
			base.Controls.Add(this.writeAntennaButton);
			base.Controls.Add(this.resetCalibrationButton);
			base.Controls.Add(this.calibrateButton);
			base.Controls.Add(this.statusLabel);
			base.Controls.Add(this.exitKey);
			base.Name = "PilotCalibRoll";
			this.Text = "V5.5a";
			this.progressPanel.ResumeLayout(false);
			this.progressInnerPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
