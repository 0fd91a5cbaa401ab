/*
 * Form that reads steering-actuator calibration constants over CAN and shows them in one of two
 * tile panels, picked from BackInfoCanSteer.SteeringActuatorType. The constructor loads stored
 * values from the registry, shows the matching panel, opens the flexCAN port and only then starts
 * three timers. Timer50ms (5 ms interval) pumps flexCAN.UpdateEvent, which is what raises the CAN
 * event handlers. Those handlers copy received values into BackInfoCanSteer's static fields and
 * redraw the tiles. Timer250ms sends a fixed command frame a few times, and Timer_Exit_Always
 * watches for pilot traffic. Exit stops every timer before closing the port and saving to the
 * registry.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;


using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

using System.Runtime.InteropServices;

using _MensajesPro;
using _TeclaConfIbTd;
using _TeclaFPSimple;
using _GuruCom;
using _BackInfoCanSteer;


namespace _PilotCalibStdElec
{
	public partial class PilotCalibStdElec : System.Windows.Forms.Form
	{
		#region ATRIBUTOS
		// MENSAJES.
		Mensaje MensajeProPruebas;

		// Private.
		private string dirPath;
		private string dirLicPath;
		private int Idioma;

		
		// Flags.
		private static Boolean LowBatt;	
		/// <summary>
		/// Counts Timer250ms ticks for Calibration_StdElectric_Start. Nothing in this file resets
		/// it, so the frame is sent only in the form's first four ticks.
		/// </summary>
		private int SalirTimerCount;
		/// <summary>
		/// Set false on fault messages and when standard electric constants arrive. Set true on a
		/// steering-ready message.
		/// </summary>
		private Boolean Bucle_Error_Falta_Sensor;
		/// <summary>
		/// Despite its name, this counts Timer_Exit_Always ticks (500 ms each). The watchdog in
		/// EventoReloj750ms runs every second tick.
		/// </summary>
		private int Timer250ms_Count;
		/// <summary>
		/// Set by the standard electric constants handler. It is cleared, together with
		/// MensajeDatosPwm, in EventoReloj750ms.
		/// </summary>
		private Boolean Leer_Sensor_PWM;
		private Boolean MensajeDatosPwm;
		#endregion
		
		
		/// <summary>
		/// Owns flexCAN. It is disposed by Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private _TeclaFPSimple.TeclaFPSimple teclaSalir;
		private System.Windows.Forms.Timer Timer_Exit_Always;
		private System.Windows.Forms.Label MensajeCan;
		private System.Windows.Forms.Timer Timer50ms;
		private System.Windows.Forms.Button btnStop;
		private _TeclaConfIbTd.TeclaConfIbTd SteerMotorDelayTime;
		private _TeclaConfIbTd.TeclaConfIbTd SteerMotorRiseTime;
		private _TeclaConfIbTd.TeclaConfIbTd SteerMotorCurrent;
		private _TeclaConfIbTd.TeclaConfIbTd MaxSpeedMultiBridge;
		private System.Windows.Forms.Timer Timer250ms;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Timer Timer_Bt_StartStop;
		private System.Windows.Forms.Button btnNoSteerDataConnection;
		private System.Windows.Forms.Panel Panel_CalData;
		private System.Windows.Forms.Panel Panel_AACalData;
		private _TeclaConfIbTd.TeclaConfIbTd PropLoopPosGain;
		private _TeclaConfIbTd.TeclaConfIbTd PropErrorSaturation;
		private _TeclaConfIbTd.TeclaConfIbTd PropLoopSpeedGain;
		private _GuruCom.GuruCom flexCAN;


		#region CONSTRUCTOR.
		/// <summary>
		/// idioma is kept as the display language. FileFilter is passed unchanged to
		/// flexCAN.OpenPort.
		/// </summary>
		public PilotCalibStdElec(int idioma, string FileFilter)
		{	
			// Mensaje de ventana principal.
			MensajeProPruebas = new Mensaje();
			
			// Se inicializa configurando los componentes.
			InitializeComponent();
			
			// Read registry values.
			BackInfoCanSteer.GetInfoFromRegistry(true);
			
			// Depending on the actuator type a different panel is shown with the correct calibration constants.
			switch( BackInfoCanSteer.SteeringActuatorType )
			{
				// Fault and ready handling in Calibration_AutoSteerMagnet_GmsCanError uses the
				// same two actuator types. The switch has no default, so for any other type both
				// panels keep Visible = false from InitializeComponent.
				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_STANDARD_ELECTRIC:
				{
					// Show standard electric calibration panel.
					Panel_CalData.BringToFront();
					// btnNoSteerDataConnection is shown only for the standard electric type. Its
					// click handler still covers both types.
					Panel_CalData.Visible =	true;
					btnNoSteerDataConnection.Visible = true;
					break;
				}
					
				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_AUTOMATIC_STEER_MAGNET:
				{
					// Show Auto steer magnet calibration panel.
					Panel_AACalData.BringToFront();
					Panel_AACalData.Visible =	true;
					btnNoSteerDataConnection.Visible = false;
					break;
				}
			}
			
			// Display central.
			Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
						
			// Idioma.
			Idioma = idioma;
			
						
			// Path.
			dirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
			
			// Directory where licences are.
			dirLicPath = dirPath + "\\lic";
			
			// Caption.
			Text = "PC-Calibration";
			
			// Actualiza los textos al idioma actual.
			recargaIdioma();
			
			// This runs whatever the actuator type is, so the magnet tiles hold registry values
			// even while their panel is hidden.
			UpdateAutoAngleData();
						
			// The port is opened before the timers are enabled, so no tick can call UpdateEvent or
			// WriteFrame on an unopened port.
			flexCAN.OpenPort( 1, 128, FileFilter);
			
			Timer50ms.Enabled = true;
			Timer250ms.Enabled = true;
			// Timer_Bt_StartStop is not started here.
			Timer_Exit_Always.Enabled = true;
		}
		#endregion
		
		
		#region METODOS
		void recargaIdioma()
		{
			// Actualiza textos a nuevo idioma.
			foreach(Control control in this.Controls) if(control is TeclaConfIbTd) ((TeclaConfIbTd)control).Idioma = Idioma;
			
			// The calibration tiles are redrawn from the BackInfoCanSteer values after each
			// language reload.
			UpdateCalData();
			
		}
		
		/// <summary>
		/// Raw integers are converted to display units. For example, current 2500 × 0.001 gives
		/// "2.50" Amps, rise time 150 × 0.01 gives "1.50" seconds, and max speed 800 × 0.125 gives
		/// "100.00" %.
		/// </summary>
		void UpdateCalData()
		{
			float Value = BackInfoCanSteer.SteerMotorCurrent * 0.001f;
			SteerMotorCurrent.Dato = Value.ToString("F2");
			Value = BackInfoCanSteer.SteerMotorRiseTime * 0.01f;
			SteerMotorRiseTime.Dato = Value.ToString("F2");
			Value = BackInfoCanSteer.SteerMotorDelayTime * 0.01f;
			SteerMotorDelayTime.Dato = Value.ToString("F2");
		
			Value = BackInfoCanSteer.MaxSteerMotorSpeed * 0.125f;
			MaxSpeedMultiBridge.Dato = Value.ToString("F2");
					
		}
		
		/// <summary>
		/// The two gains are shown as plain integers, since "D" prints digits with no decimals.
		/// Error saturation is scaled by 0.05, so a raw 40 shows "2.00" %.
		/// </summary>
		void UpdateAutoAngleData()
		{
			PropLoopPosGain.Dato = BackInfoCanSteer.DD_PropLoopPosGain.ToString("D");
			PropLoopSpeedGain.Dato = BackInfoCanSteer.DD_PropLoopSpeedGain.ToString("D");
			float Value = BackInfoCanSteer.DD_PropErrorSaturation * 0.05f;
			PropErrorSaturation.Dato = Value.ToString("F2");
		}
		
		void ActualizaColoresTeclaConfIbTd()
		{
			foreach(Control control in this.Controls)
			{
				if(control is TeclaConfIbTd) ((TeclaConfIbTd)control).DatoColor = Color.Red;
			}
			foreach(Control control in this.Controls)
			{
				if(control is TeclaConfIbTd) ((TeclaConfIbTd)control).DatoColor = Color.Red;
			}
		}
		
		/// <summary>
		/// Only direct children of the form are affected, which include both panels.
		/// </summary>
		void oculta_botones(Boolean valor)
		{
			foreach(Control control in this.Controls)
			{
				control.Visible = valor;
			}
		}
		
		void controleA_H(string texto)
		{
		}
		#endregion
		
		
		/// <summary>
		/// The loop has no exit condition of its own. It ends only when UpdateTpRequest throws; the
		/// exception is swallowed and the method returns.
		/// </summary>
		public void WorkThreadFunction()
		{
			try{
				bool EXIT = true;
				while ( EXIT == true ) 
				{
					//Refresh everytime it is called
					flexCAN.UpdateTpRequest();
				} // fin while exit.
				
			}// fin try.
			
			catch (Exception) 
			{
				//we don't need to clasify exceptions otherwise we would need to be triggered here only during Thread exceptions
			}//fin catch.
			
			
		}
		
		// EVENTO: Procesador de eventos de 5ms.
		void Calibration_AutoSteerMagnet_on50ms(object sender, EventArgs e)
		{
						
			//Update the CAN driver this needs to be performed periodically.
			flexCAN.UpdateEvent();
			
		}
		
		// Salir.
		void TeclaSalirClick(object sender, System.EventArgs e)
		{
			// Salir de programa.
			Timer250ms.Enabled = false;
			// All timers stop before ClosePort, so no tick can write to or poll the port once it
			// is closed.
			Timer50ms.Enabled = false;
			Timer_Exit_Always.Enabled = false; 
			Timer_Bt_StartStop.Enabled = false;
			flexCAN.ClosePort(1);
			
			// Values received during the session are saved before the form closes. Only the
			// auto-angle handler saves them any earlier.
			BackInfoCanSteer.SaveToRegistry();
			Close();
		}
		
		/// <summary>
		/// Runs every 500 ms. With SalirTimerCount at 0 to 3, the eight-byte frame is sent, four
		/// sends in all. On the tick where the count is 4, the timer disables itself instead. The
		/// count still rises to 5, so even a re-enabled timer would send nothing more.
		/// </summary>
		void Calibration_StdElectric_Start(object sender, System.EventArgs e)
		{
			if(SalirTimerCount < 4)
			{
				byte[] BufferCAN = new byte[8];
				BufferCAN[0] =  31;
				BufferCAN[1] =  255;
				BufferCAN[2] =  2;
				BufferCAN[3] =  255;
				BufferCAN[4] =  255;
				BufferCAN[5] =  255;
				BufferCAN[6] =  255;
				BufferCAN[7] =  255;
				flexCAN.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 8, BufferCAN);					
			}
			else Timer250ms.Enabled = false;
			
			SalirTimerCount = SalirTimerCount + 1;
		}
		
		void Calibration_StdElectric_Stop(object sender, System.EventArgs e)
		{
			// The last argument, 4294967295, is 0xFFFFFFFF, with all 32 bits set. The two 255
			// bytes fill the rest of the frame.
			flexCAN.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_CANCEL_CALIBRATIONS, 255, 255, 4294967295);					
							
		}
		
		void Calibration_StdElectric_Idle(object sender, System.EventArgs e)
		{
			// Sends the same command byte, 3, that StopSteering_StdElectric_Click sends for the
			// standard electric type.
			flexCAN.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 3 , 255, 255, 4294967295);					
						
		}
		

		void Calibration_AutoSteerMagnet_GmsEventosCan1(object sender, GuruCom.MyEventArgs_FFF6_P00 e)
		{
			// The status line is replaced with the enum name of each message received.
			MensajeCan.Text = e.MESSAGES.ToString();
		}

        void Calibration_AutoSteerMagnet_SteeringCalibrationConstants(object sender, GuruCom.MyEventArgsBuffer e)
		{
			// Only bytes 2–3 of the payload are read, in host byte order. The value is not saved
			// here but at exit.
			BackInfoCanSteer.MaxSteerMotorSpeed = BitConverter.ToUInt16(e.Buffer, 2);
			UpdateCalData();
		}
			
		void Calibration_AutoSteerMagnet_StdElectricCalibrationConstants(object sender, GuruCom.MyEventArgsBuffer e)
		{
			// The payload holds three 16-bit values at offsets 2, 4 and 6, so the buffer must have
			// at least 8 bytes.
			BackInfoCanSteer.SteerMotorCurrent              = BitConverter.ToUInt16(e.Buffer, 2);
			BackInfoCanSteer.SteerMotorRiseTime             = BitConverter.ToUInt16(e.Buffer, 4);
			BackInfoCanSteer.SteerMotorDelayTime            = BitConverter.ToUInt16(e.Buffer, 6);
			
			Bucle_Error_Falta_Sensor = false;
			Leer_Sensor_PWM    = true;
			UpdateCalData();
		}
		
		/// <summary>
		/// Unlike the other constant handlers, this one saves to the registry as soon as the values
		/// arrive.
		/// </summary>
		void Calibration_AutoSteerMagnet_AutoAngleCalibrationConstants(object sender, GuruCom.MyEventArgsBuffer e)
		{
			BackInfoCanSteer.DD_PropLoopPosGain             = BitConverter.ToUInt16(e.Buffer, 2);
			BackInfoCanSteer.DD_PropLoopSpeedGain           = BitConverter.ToUInt16(e.Buffer, 4);
			BackInfoCanSteer.DD_PropErrorSaturation         = BitConverter.ToUInt16(e.Buffer, 6);
			
			UpdateAutoAngleData();
			BackInfoCanSteer.SaveToRegistry();
		}
		

		void Calibration_AutoSteerMagnet_GmsCanError(object sender, GuruCom.MyEventArgs e)
		{
			String tempString;
			
			// Steering messages are shown and the handler returns early, so they never change
			// Bucle_Error_Falta_Sensor.
			if(e.AGC_MESSAGES_E1 == GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_MESSAGE)
			{
				tempString = e.AGC_MESSAGE_STEERING_MESSAGE_E1.ToString();
				tempString = tempString.Replace('_', ' ');
				MensajeProPruebas.MostrarOK("Symetia Communications", tempString);
				return;
			}
			
			switch(BackInfoCanSteer.SteeringActuatorType)
			{
				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_STANDARD_ELECTRIC:
				{
				   	// The enum is compared as a byte. Codes that are neither in the fault list nor
				   	// the ready case leave the flag unchanged.
				   	switch((byte)e.AGC_MESSAGES_E1)
				    {
				        // ¡¡ERRORES!!
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_BUS_VOLTAGE_LOW):
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_BUS_VOLTAGE_HIGH):
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_MOTOR_STAND_STILL_CURRENT_LIMIT):
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_MOTOR_CURRENT_HIGH_LIMIT):
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_MOTOR_CURRENT_LOW_LIMIT):
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_MOTOR_CURRENT_SENSOR_MALFUNCTION):
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_MOTOR_MOVEMENT_DELAY):
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_MOTOR_CONTROL_SATURATION):
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_MOTOR_SHORT_CIRCUIT_CURRENT):
				        {
				            Bucle_Error_Falta_Sensor = false;
				            break;
				        }
				        
				        // Start OK:
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_READY):
				        {
							Bucle_Error_Falta_Sensor = true;
				        	break;
				        }
				    }
					break;
				}
				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_AUTOMATIC_STEER_MAGNET:
				{
				   	switch((byte)e.AGC_MESSAGES_E1)
				    {
				        // ¡¡ERRORES!!
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_SENSOR_MALFUNT):
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_BUS_VOLTAGE_LOW):
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_CALIBRATION_ERROR):
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_BUS_VOLTAGE_HIGH):
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_VEHICLE_RIGHT_LIMIT):
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_VEHICLE_LEFT_LIMIT):
						case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_CABLE_DETACHED):
						{
				            Bucle_Error_Falta_Sensor = false;
				            break;
				        }
				        
				        // Start OK:
				        case ((byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PWM_STEERING_READY):
				        {
							Bucle_Error_Falta_Sensor = true;
				        	break;
				        }
				    }
					break;
				}
			}
			// Every non-steering code reaches this box, including ready messages. Underscores
			// become spaces, so AGC_MESSAGE_BUS_VOLTAGE_LOW is shown as "AGC MESSAGE BUS VOLTAGE
			// LOW".
			tempString = e.AGC_MESSAGES_E1.ToString();
			tempString = tempString.Replace('_', ' ');
			MensajeProPruebas.MostrarOK("Symetia Communications", tempString);
					
		}


		// EVENTO: Procesador de eventos de 500ms.
		void EventoReloj750ms(object sender, System.EventArgs e)
		{
            // This shared GuruCom flag is set on every 500 ms tick.
            GuruCom.TimerEventAgsFFF6P00 = true;
            
			// Timer_Bt_StartStop is stopped and both flags are cleared only when both flags are
			// set together.
			if(Leer_Sensor_PWM == true && MensajeDatosPwm == true)
			{
				Timer_Bt_StartStop.Enabled = false;
				Leer_Sensor_PWM = false;
				MensajeDatosPwm = false;
				
			}
			
			
			Timer250ms_Count = Timer250ms_Count + 1;
			// Trace: the first tick makes the count 1, and the second makes it 2, which resets it
			// to 0 and runs the check. This gives a one-second window.
			if(Timer250ms_Count >= 2)
            {
				Timer250ms_Count = 0;
					// Si no ha funcionado nada de comunicaciones.
				if(!GuruCom.Status.ThereIsCommPilot)
				{
					// Avisamos de falta de comunicaciones
					MensajeCan.Text = "AUTOPILOT HAS GONE SILENT...";
				}
				// The flag is cleared after each check. It must be set true again within the next
				// second, or the silence text is shown.
				GuruCom.Status.ThereIsCommPilot = false;
                    
            } //fin de 2x500ms.
			
		}
		
		
		// Obtener informacion .
		void GetInformation_StdElectric_Click(object sender, System.EventArgs e)
		{
			switch(BackInfoCanSteer.SteeringActuatorType)
			{
				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_STANDARD_ELECTRIC:
				{
					// For the standard electric type, the only call is controleA_H, which does
					// nothing.
					controleA_H("dasd");
					break;
				}

				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_AUTOMATIC_STEER_MAGNET:
				{
					// The tiles show "---" until the auto-angle constants handler writes the new
					// values.
					PropLoopPosGain.Dato = "---";
					PropLoopSpeedGain.Dato = "---";
					PropErrorSaturation.Dato = "---";
					REINICIA_PWM30();
					break;
				}
				default:
				{
					break;
				}
			}
		}

		
		void Forzar_Bloqueo_StdElecticSteering(object sender, System.EventArgs e)
		{
			// Runs every 500 ms while Timer_Bt_StartStop is enabled, which this file never does.
			// EventoReloj750ms can disable it.
			flexCAN.flexCAN.WriteFrame( GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 255);					
						
		}
				
		void StopSteering_StdElectric_Click(object sender, System.EventArgs e)
		{
			switch(BackInfoCanSteer.SteeringActuatorType)
			{
				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_STANDARD_ELECTRIC:
				{
					// Command byte 3 is for standard electric, and 21 is for the magnet. The
					// padding is the same as in the other command frames.
					flexCAN.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 3, 255, 255, 4294967295);					
						break;
				}
				case GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.AGC_VEHICLE_STEER_ACTUATOR_TYPE_AUTOMATIC_STEER_MAGNET:
				{
					flexCAN.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 21, 255, 255, 4294967295);					
						break;
				}
				default:
				{
					break;
				}
			}
		}		
	
		/// <summary>
		/// Sends the same frame as the magnet branch of StopSteering_StdElectric_Click.
		/// </summary>
		void REINICIA_PWM30()
		{
			flexCAN.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 21, 255, 255, 4294967295);					
						
		}
	}
}
