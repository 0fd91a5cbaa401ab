/*
 * Shows a small progress form that asks a device over a port for a drift line and waits for the
 * reply. About 250 ms after opening it sends one command frame carrying variabletoSend. Timer2
 * then polls GuruCom1 every tick; the event handler decodes the reply into public fields and sets
 * ResuOk, which makes the next Timer2 tick stop every timer, close the port and close the form. If
 * no reply comes, Timer5 fills the progress bar, shows a message and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using _MensajesPro;

namespace _PilotSetDriftLine
{
public class PilotSetDriftLine : Form
{
	private IContainer components;

	private _TeclaFPSimple.TeclaFPSimple SalirFP1;

	private Timer Timer2;

	private Timer Timer3;

	private ProgressBar ProgressBar1;

	private Timer Timer5;

	private Button ResufiltoButton;

	private _GuruCom.GuruCom GuruCom1;

	private _GuruCom.GuruCom.CC.CONFIGURE_COMMAND_NONSPEC_P0_T StructLW;

	private Mensaje CMensaje1;

	private int Idioma;

	private uint variabletoSend;

	public float ResufDrift_East;

	public float ResufDrift_North;

	public bool ResuOk;

	public PilotSetDriftLine(int Caption, int Idioma, uint variableToSend, string FileFilter)
	{
		StructLW = default(_GuruCom.GuruCom.CC.CONFIGURE_COMMAND_NONSPEC_P0_T);
		InitializeComponent();
		// Centers the form on the primary screen, not on its owner.
		base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
		this.Idioma = Idioma;
		variabletoSend = variableToSend;
		Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, Caption);
		CMensaje1 = new Mensaje();
		GuruCom1.OpenPort(1u, 128, FileFilter);
		Timer3.Enabled = true;
		Timer2.Enabled = true;
		Timer5.Enabled = true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PilotSetDriftLine));
		this.SalirFP1 = new _TeclaFPSimple.TeclaFPSimple();
		this.Timer2 = new System.Windows.Forms.Timer();
		this.Timer3 = new System.Windows.Forms.Timer();
		this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
		this.Timer5 = new System.Windows.Forms.Timer();
		this.ResufiltoButton = new System.Windows.Forms.Button();
		this.GuruCom1 = new _GuruCom.GuruCom(this.components);
		this.SuspendLayout();
		this.SalirFP1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
		this.SalirFP1.ImageBack0 = (Image)resources.GetObject("SalirFP1.ImageBack0");
		this.SalirFP1.ImageBack1 = (Image)resources.GetObject("SalirFP1.ImageBack1");
		this.SalirFP1.Location = new System.Drawing.Point(247, 4);
		this.SalirFP1.Name = "SalirFP1";
		this.SalirFP1.Size = new System.Drawing.Size(70, 70);
		this.SalirFP1.TabIndex = 112;
		this.SalirFP1.Click += new System.EventHandler(SalirFP1_Click);
		this.Timer2.Interval = 1;
		this.Timer2.Tick += new System.EventHandler(Timer2_Tick);
		this.Timer3.Interval = 250;
		this.Timer3.Tick += new System.EventHandler(Timer3_Tick);
		this.ProgressBar1.Location = new System.Drawing.Point(3, 3);
		this.ProgressBar1.Maximum = 10;
		this.ProgressBar1.Name = "ProgressBar1";
		this.ProgressBar1.Size = new System.Drawing.Size(238, 69);
		this.Timer5.Interval = 200;
		this.Timer5.Tick += new System.EventHandler(Timer5_Tick);
		this.ResufiltoButton.Location = new System.Drawing.Point(162, 4);
		this.ResufiltoButton.Name = "ResufiltoButton";
		this.ResufiltoButton.Size = new System.Drawing.Size(79, 68);
		this.ResufiltoButton.TabIndex = 113;
		this.ResufiltoButton.Text = "Resultados";
		this.ResufiltoButton.Visible = false;
		this.ResufiltoButton.Click += new System.EventHandler(ResufiltoButton_Click);
		this.GuruCom1.EventAgcFFF8P30 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs>(GuruCom1_EventAgcFFF8P30);
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.AutoScroll = true;
		this.BackColor = System.Drawing.Color.Navy;
		base.ClientSize = new Size(325, 77);
		base.ControlBox = false;
		base.Controls.Add(this.ResufiltoButton);
		base.Controls.Add(this.ProgressBar1);
		base.Controls.Add(this.SalirFP1);
		base.Name = "PilotSetDriftLine";
		Text = "Ajuste Track(cm) Unincimiento";
		base.ResumeLayout(false);
	}

	private void SetLaborWidth(byte[] data)
	{
		// Needs at least five bytes, since it reads the two bytes at offsets 3 and 4 in the
		// machine's byte order.
		StructLW.LaborWidth = BitConverter.ToUInt16(data, 3);
	}

	private void ShowControls(bool visible)
	{
		foreach (Control control in base.Controls)
		{
			control.Visible = visible;
		}
	}

	private void Timer2_Tick(object sender, EventArgs e)
	{
		GuruCom1.UpdateEvent();
		// ResuOk is set by the event handler, which can run during UpdateEvent.
		if (ResuOk)
		{
			Timer2.Enabled = false;
			Timer3.Enabled = false;
			Timer5.Enabled = false;
			GuruCom1.ClosePort(1u);
			Close();
		}
	}

	private void GuruCom1_EventAgcFFF8P30(object sender, _GuruCom.GuruCom.MyEventArgs e)
	{
		// Steering messages are only shown to the user and do not end the wait.
		if (e.AGC_MESSAGES_E1 == _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_MESSAGE)
		{
			string mensaje = e.AGC_MESSAGE_STEERING_MESSAGE_E1.ToString();
			mensaje = mensaje.Replace('_', ' ');
			CMensaje1.MostrarOK("Aviso", mensaje);
			return;
		}
		if (e.AGC_MESSAGES_E1 != _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_SET_DRIFT_LINE)
		{
			return;
		}
		// Upper 16 bits hold north and lower 16 bits hold east, each mapped as raw*0.005-160: raw
		// 32000 gives 0, raw 0 gives -160, raw 65535 gives 167.675.
		float north = (float)(e.LongParam >> 16 & 65535u);
		float east = (float)(e.LongParam & 65535u);
		ResufDrift_East = east * 0.005f - 160f;
		ResufDrift_North = north * 0.005f - 160f;
		ResuOk = true;
	}

	private void SalirFP1_Click(object sender, EventArgs e)
	{
		Salir();
	}

	private void Salir()
	{
		Timer3.Enabled = false;
		Timer2.Enabled = false;
		Timer5.Enabled = false;
		GuruCom1.ClosePort(1u);
		Close();
	}

	private void Timer5_Tick(object sender, EventArgs e)
	{
		// Without a reply the wait times out after 10 ticks of 200 ms, about 2 seconds.
		ProgressBar1.Value += 1;
		if (ProgressBar1.Value == ProgressBar1.Maximum)
		{
			Timer3.Enabled = false;
			Timer2.Enabled = false;
			Timer5.Enabled = false;
			CMensaje1.MostrarOK(Idioma, 407, 197);
			Salir();
		}
	}

	private void Timer3_Tick(object sender, EventArgs e)
	{
		// Disabled first so the command is sent only once.
		Timer3.Enabled = false;
		GuruCom1.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 26, 255, 255, variabletoSend);
	}

	private void ResufiltoButton_Click(object sender, EventArgs e)
	{
		// Sends the fixed value 20000 instead of variabletoSend.
		GuruCom1.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 26, 255, 255, 20000u);
	}
}
}
