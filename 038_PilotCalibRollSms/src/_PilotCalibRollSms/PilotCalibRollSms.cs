/*
 * Runs a roll and pitch offset calibration over the guruCom link and shows the offsets it reads
 * back. The constructor opens port 1 and starts TimerStart, whose ticks poll guruCom so that the
 * AGC, FFF6 and FFC0 handlers can run. Each button writes an autoguide command frame. The start
 * buttons also show the progress panel and start TimerCancelar. guruCom_EventCcFFC0P0D stores the
 * received offsets in Resu and raises a flag. TimerCancel_Tick then copies them into the labels,
 * and an AGC steering OK or ERROR message closes the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _TeclaConfIbTd;


namespace _PilotCalibRollSms
{
	public partial class PilotCalibRollSms : System.Windows.Forms.Form
	{
		/// <summary>
		/// The fields are static, so every instance shares them, and they keep the last received
		/// values after the form closes.
		/// </summary>
		public struct Resu
		{
			public static byte TypeMounting_i8;
			public static bool ThereIsNewCalibration = false;
			/// <summary>
			/// Holds hundredths: a raw 1234 is shown as "12.34" by TimerCancel_Tick.
			/// </summary>
			public static Int16 RollOffset_i16= 0;
			public static Int16 PitchOffset_i16 = 0;
		}

		int		IdiomaActual;
		string	FileDirectory;
		/// <summary>
		/// Counts TimerCancelar ticks for the communication check and goes back to zero every
		/// second tick.
		/// </summary>
		int		CountTimeOut;
		bool	NewCalibrationRoll_B;

		public PilotCalibRollSms(int Idioma, string FileFilter)
		{
			InitializeComponent();
			Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2,(Screen.PrimaryScreen.Bounds.Height - Height) / 2);
			IdiomaActual = Idioma;
			FileDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
			mSms = new _MensajesPro.Mensaje();
			Text = "Calibración del Roll y Pitch...";
			Botones_Idioma();
			// The port is opened before TimerStart begins calling guruCom.UpdateEvent.
			guruCom.OpenPort(1, 128, FileFilter);
			TimerStart.Enabled = true;
			pane.BringToFront();
			LaRoll.ForeColor = Color.Red;
			
		}


		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void Botones_Idioma()
		{
			// Only direct children of the form are visited, so controls nested in pane and panel2
			// are not reached.
			foreach( Control set in Controls)
			{
				if(set is _TeclaConfIbTd.TeclaConfIbTd)( (_TeclaConfIbTd.TeclaConfIbTd)set).Idioma = IdiomaActual;
			}
		}

		private void Botones_Color()
		{
			foreach( Control set in this.Controls)
			{
				if(set is _TeclaConfIbTd.TeclaConfIbTd)( (_TeclaConfIbTd.TeclaConfIbTd)set).DatoColor = Color.Red;
			}
			foreach( Control set in this.Controls)
			{
				if(set is _TeclaConfIbTd.TeclaConfIbTd)( (_TeclaConfIbTd.TeclaConfIbTd)set).DatoColor = Color.Red;
			}
		}
		

		private void ShowControl(bool vi)
		{
			foreach( Control set in this.Controls)
			{
				set.Visible = vi; 
			}
		}

		private void TimerStart_Tick(object sender, System.EventArgs e)
		{
			guruCom.UpdateEvent();
		}

		
		private void guruCom_EventAgcFFF8P30(object Obj, _GuruCom.GuruCom.MyEventArgs MyMsg)
		{
			string msg;
			// Steering messages show their sub-code. Other messages show their own enum name with
			// underscores turned into spaces, so AGC_MESSAGE_STEERING_OK is shown as "AGC MESSAGE
			// STEERING OK".
			if(MyMsg.AGC_MESSAGES_E1==_GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_MESSAGE)
			{
				msg = MyMsg.AGC_MESSAGE_STEERING_MESSAGE_E1.ToString();
				msg = msg.Replace('_', ' ');
				mSms.MostrarOK("MENSAJES PROTOCOLOS AGC",  msg);
			}
			else
			{
				string str = MyMsg.AGC_MESSAGES_E1.ToString();
				str = str.Replace('_', ' ');
				mSms.MostrarOK("MENSAJES PROTOCOLOS AGC",  str);

				// Either of these two results ends the wait: the bar is reset, the panel is hidden
				// and the timer stops.
				if( MyMsg.AGC_MESSAGES_E1==_GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_OK ||
					MyMsg.AGC_MESSAGES_E1==_GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_ERROR
					)
				{
					progressBar1.Value = 0;
					pane.Visible = false;
					TimerCancelar.Enabled = false;
				}
			}
		}

		private void guruCom_FFF6P00(object Obj, _GuruCom.GuruCom.MyEventArgs_FFF6_P00 MyMsg)
		{
			LaAtencion.Text = MyMsg.MESSAGES.ToString();
		}

		//***********************************************************************
		// Funciones de salida y cancelación,									*
		//***********************************************************************
		private void btExit_Click(object sender, System.EventArgs e)
		{
			TimerStart.Enabled = false;
			TimerCancelar.Enabled = false;
			// The port is closed only when the static status says it is open.
			if(_GuruCom.GuruCom.Status.PortOpend == true)guruCom.ClosePort(1);
			this.Close();
		}
		//***********************************************************************
		// Monitorizado por botones on form										*
		//***********************************************************************
		private void btStart_Click(object sender, System.EventArgs e)
		{
			// Clearing the result and turning the roll label red means a green label can only come
			// from data received after this start.
			Resu.ThereIsNewCalibration = false;
			NewCalibrationRoll_B = false;
			LaRoll.ForeColor = Color.Red;
			// The three buttons differ only in the second argument: 4 here, 5 for INICIO VEHICLE
			// and 6 for ERROR.
			guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 4, 0xff,  0xff,  0xffffffff);
			progressBar1.Value = 0;
			pane.Visible = true;
			TimerCancelar.Enabled = true;
		}

		private void btIdentified_Click(object sender, System.EventArgs e)
		{
			guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 5, 0xff,  0xff,  0xffffffff);
			progressBar1.Value = 0;
			pane.Visible = true;
			TimerCancelar.Enabled = true;
		}


		private void Button3_Click(object sender, System.EventArgs e) 
		{
			LaRoll.ForeColor = Color.Red;
			Resu.ThereIsNewCalibration = false;
			// Unlike the start buttons, this does not show the panel or start TimerCancelar, so
			// the labels are not refreshed by this click.
			guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 6, 0xff,  0xff,  0xffffffff);
		}

		private void btCancel_Click(object sender, System.EventArgs e)
		{
			progressBar1.Value = 0;
			pane.Visible = false;
			TimerCancelar.Enabled = false;
		}

		//***********************************************************************
		// Timer																*
		//***********************************************************************
		private void TimerCancel_Tick(object sender, System.EventArgs e)
		{
			CountTimeOut++;
			// On every second 500 ms tick, the warning appears if ThereIsCommPilot is still false.
			// The flag is then cleared, so the warning shows again unless the flag is set true
			// within the next two ticks.
			if(CountTimeOut >= 2)
			{
				CountTimeOut = 0;
				if(_GuruCom.GuruCom.Status.ThereIsCommPilot == false) LaAtencion.Text = "¡ NO HAY COMUNICACIÓN !";
				_GuruCom.GuruCom.Status.ThereIsCommPilot = false;
			}

			// With Maximum 20 and 500 ms ticks, the bar fills in about 10 s and then stays full.
			// Reaching the end does not cancel anything.
			if(progressBar1.Value < progressBar1.Maximum) progressBar1.Value += 1;
			LaRoll.Text = (Resu.RollOffset_i16/100F).ToString("0.00");
			LaPitch.Text = (Resu.PitchOffset_i16/100F).ToString("0.00");
			if(NewCalibrationRoll_B)
			{
				NewCalibrationRoll_B = false;
				LaRoll.ForeColor = Color.Green;
			}
		}

		private void guruCom_EventCcFFC0P0D(object Obj, _GuruCom.GuruCom.MyEventArgsBuffer MyMsg)
		{
			// Reads byte 1 as the mounting type, bytes 2–3 as roll and bytes 6–7 as pitch.
			// BitConverter uses the machine's byte order, and the buffer must hold at least 8
			// bytes.
			Resu.TypeMounting_i8	= MyMsg.Buffer[1];
			Resu.RollOffset_i16		= BitConverter.ToInt16(MyMsg.Buffer, 2);
			Resu.PitchOffset_i16	= BitConverter.ToInt16(MyMsg.Buffer, 6);
			// Only sets a flag; the colour change happens on the next TimerCancelar tick, so a
			// result that arrives while the timer is stopped stays red, and starting a new
			// calibration discards it.
			NewCalibrationRoll_B = true;
			Resu.ThereIsNewCalibration = true;
		}
	}
}
