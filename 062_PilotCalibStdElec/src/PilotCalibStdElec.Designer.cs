using System;
using System.IO.Ports;
using System.Threading;


using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;


using _MensajesPro;
using _TeclaConfIbTd;
using _TeclaFPSimple;
using _GuruCom;
using _BackInfoCanSteer;

namespace _PilotCalibStdElec
{
	public partial class PilotCalibStdElec : System.Windows.Forms.Form
	{
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			
			// Create resource manager.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PilotCalibStdElec));
			
			// Main panel.
   			this.teclaSalir = new _TeclaFPSimple.TeclaFPSimple();
            this.Timer_Exit_Always = new System.Windows.Forms.Timer();
            this.MensajeCan = new System.Windows.Forms.Label();
            this.Timer50ms = new System.Windows.Forms.Timer();
			this.btnStart = new System.Windows.Forms.Button();
            this.Timer250ms = new System.Windows.Forms.Timer();
			this.btnStop = new System.Windows.Forms.Button();
			this.SteerMotorCurrent = new _TeclaConfIbTd.TeclaConfIbTd();
            this.SteerMotorRiseTime = new _TeclaConfIbTd.TeclaConfIbTd();
            this.SteerMotorDelayTime = new _TeclaConfIbTd.TeclaConfIbTd();
            this.MaxSpeedMultiBridge = new _TeclaConfIbTd.TeclaConfIbTd();
            this.Timer_Bt_StartStop = new System.Windows.Forms.Timer();
            this.btnNoSteerDataConnection = new System.Windows.Forms.Button();
            
            this.Panel_CalData = new System.Windows.Forms.Panel();
            this.Panel_AACalData = new System.Windows.Forms.Panel();
            this.PropLoopPosGain = new _TeclaConfIbTd.TeclaConfIbTd();
            this.PropErrorSaturation = new _TeclaConfIbTd.TeclaConfIbTd();
            this.PropLoopSpeedGain = new _TeclaConfIbTd.TeclaConfIbTd();

            this.flexCAN = new _GuruCom.GuruCom(this.components);
			
			this.Panel_CalData.SuspendLayout();
			this.Panel_AACalData.SuspendLayout();
			this.SuspendLayout();
			
			// Main Panel.
			
			//Configurar tecla salir (normal)

			this.teclaSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.teclaSalir.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0")));
			this.teclaSalir.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack1")));
			this.teclaSalir.Location = new System.Drawing.Point(725, 380);
			this.teclaSalir.Name = "Boton_salir";
			this.teclaSalir.Size = new System.Drawing.Size(70, 70);
			this.teclaSalir.TabIndex = 112;
			this.teclaSalir.Click += new System.EventHandler(this.TeclaSalirClick);
			
			
			
			// Configurar reloj 5ms.
			this.Timer50ms.Interval = 5;
			this.Timer50ms.Tick += new System.EventHandler(this.Calibration_AutoSteerMagnet_on50ms);
				
			// Mensaje en la linea del CAN.
			this.MensajeCan.BackColor = System.Drawing.Color.White;
			this.MensajeCan.Font = new System.Drawing.Font("GOTHICB.TTF", 10F, System.Drawing.FontStyle.Bold);
			this.MensajeCan.ForeColor = System.Drawing.Color.Navy;
			this.MensajeCan.Location = new System.Drawing.Point(3, 426);
			this.MensajeCan.Name = "MensajeCan";
			this.MensajeCan.Size = new System.Drawing.Size(687, 26);
			
			this.Timer250ms.Interval = 500;
			this.Timer250ms.Tick += new System.EventHandler(this.Calibration_StdElectric_Start);
				
			
			// Calibration Std Elec Panel
			this.btnStart.BackColor = System.Drawing.Color.White;
			this.btnStart.Font = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.btnStart.ForeColor = System.Drawing.Color.Navy;
			this.btnStart.Location = new System.Drawing.Point(559, 351);
			this.btnStart.Name = "BtnStart";
			this.btnStart.Size = new System.Drawing.Size(131, 72);
			this.btnStart.TabIndex = 115;
			this.btnStart.Text = "START";
			this.btnStart.Click += new System.EventHandler(this.GetInformation_StdElectric_Click);
			
			this.SteerMotorCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.SteerMotorCurrent.Dato = "-";
			this.SteerMotorCurrent.DatoColor = System.Drawing.Color.Red;
			this.SteerMotorCurrent.DatoFont = new System.Drawing.Font("GOTHICB.TTF", 28F, System.Drawing.FontStyle.Bold);
			this.SteerMotorCurrent.DatoY = 55;
			this.SteerMotorCurrent.Idioma = -1;
			this.SteerMotorCurrent.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0_2")));
			this.SteerMotorCurrent.Location = new System.Drawing.Point(10, 8);
			this.SteerMotorCurrent.MargenDatoUnit = ((Byte)(5));
			this.SteerMotorCurrent.Name = "SteerMotorCurrent";
			this.SteerMotorCurrent.Size = new System.Drawing.Size(190, 116);
			this.SteerMotorCurrent.TabIndex = 137;
			this.SteerMotorCurrent.Title0Color = System.Drawing.Color.White;
			this.SteerMotorCurrent.Title0Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.SteerMotorCurrent.Title0Num = -1;
			this.SteerMotorCurrent.Title0Text = "---------";
			this.SteerMotorCurrent.Title0Y = 5;
			this.SteerMotorCurrent.Title1Color = System.Drawing.Color.White;
			this.SteerMotorCurrent.Title1Enabled = true;
			this.SteerMotorCurrent.Title1Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.SteerMotorCurrent.Title1Num = -1;
			this.SteerMotorCurrent.Title1Text = "CURRENT LIMIT";
			this.SteerMotorCurrent.Title1Y = 25;
			this.SteerMotorCurrent.UnitColor = System.Drawing.Color.Black;
			this.SteerMotorCurrent.UnitFont = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.SteerMotorCurrent.UnitNum = -1;
			this.SteerMotorCurrent.UnitText = "Amps";
			this.SteerMotorCurrent.UnitY = 72;
			
			this.SteerMotorRiseTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.SteerMotorRiseTime.Dato = "-";
			this.SteerMotorRiseTime.DatoColor = System.Drawing.Color.Red;
			this.SteerMotorRiseTime.DatoFont = new System.Drawing.Font("GOTHICB.TTF", 28F, System.Drawing.FontStyle.Bold);
			this.SteerMotorRiseTime.DatoY = 55;
			this.SteerMotorRiseTime.Idioma = -1;
			this.SteerMotorRiseTime.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0_3")));
			this.SteerMotorRiseTime.Location = new System.Drawing.Point(206, 8);
			this.SteerMotorRiseTime.MargenDatoUnit = ((Byte)(5));
			this.SteerMotorRiseTime.Name = "SteerMotorRiseTime";
			this.SteerMotorRiseTime.Size = new System.Drawing.Size(190, 116);
			this.SteerMotorRiseTime.TabIndex = 136;
			this.SteerMotorRiseTime.Title0Color = System.Drawing.Color.White;
			this.SteerMotorRiseTime.Title0Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.SteerMotorRiseTime.Title0Num = -1;
			this.SteerMotorRiseTime.Title0Text = "---------";
			this.SteerMotorRiseTime.Title0Y = 5;
			this.SteerMotorRiseTime.Title1Color = System.Drawing.Color.White;
			this.SteerMotorRiseTime.Title1Enabled = true;
			this.SteerMotorRiseTime.Title1Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.SteerMotorRiseTime.Title1Num = -1;
			this.SteerMotorRiseTime.Title1Text = "RISE TIME(sec)";
			this.SteerMotorRiseTime.Title1Y = 25;
			this.SteerMotorRiseTime.UnitColor = System.Drawing.Color.Black;
			this.SteerMotorRiseTime.UnitFont = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.SteerMotorRiseTime.UnitNum = -1;
			this.SteerMotorRiseTime.UnitText = "Seconds";
			this.SteerMotorRiseTime.UnitY = 72;
			
			this.SteerMotorDelayTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.SteerMotorDelayTime.Dato = "-";
			this.SteerMotorDelayTime.DatoColor = System.Drawing.Color.Red;
			this.SteerMotorDelayTime.DatoFont = new System.Drawing.Font("GOTHICB.TTF", 28F, System.Drawing.FontStyle.Bold);
			this.SteerMotorDelayTime.DatoY = 55;
			this.SteerMotorDelayTime.Idioma = -1;
			this.SteerMotorDelayTime.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0_4")));
			this.SteerMotorDelayTime.Location = new System.Drawing.Point(402, 8);
			this.SteerMotorDelayTime.MargenDatoUnit = ((Byte)(5));
			this.SteerMotorDelayTime.Name = "SteerMotorDelayTime";
			this.SteerMotorDelayTime.Size = new System.Drawing.Size(190, 116);
			this.SteerMotorDelayTime.TabIndex = 138;
			this.SteerMotorDelayTime.Title0Color = System.Drawing.Color.White;
			this.SteerMotorDelayTime.Title0Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.SteerMotorDelayTime.Title0Num = -1;
			this.SteerMotorDelayTime.Title0Text = "---------";
			this.SteerMotorDelayTime.Title0Y = 5;
			this.SteerMotorDelayTime.Title1Color = System.Drawing.Color.White;
			this.SteerMotorDelayTime.Title1Enabled = true;
			this.SteerMotorDelayTime.Title1Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.SteerMotorDelayTime.Title1Num = -1;
			this.SteerMotorDelayTime.Title1Text = "DELAY TIME(sec)";
			this.SteerMotorDelayTime.Title1Y = 25;
			this.SteerMotorDelayTime.UnitColor = System.Drawing.Color.Black;
			this.SteerMotorDelayTime.UnitFont = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.SteerMotorDelayTime.UnitNum = -1;
			this.SteerMotorDelayTime.UnitText = "Seconds";
			this.SteerMotorDelayTime.UnitY = 72;
			
			this.MaxSpeedMultiBridge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.MaxSpeedMultiBridge.Dato = "-";
			this.MaxSpeedMultiBridge.DatoColor = System.Drawing.Color.Red;
			this.MaxSpeedMultiBridge.DatoFont = new System.Drawing.Font("GOTHICB.TTF", 28F, System.Drawing.FontStyle.Bold);
			this.MaxSpeedMultiBridge.DatoY = 55;
			this.MaxSpeedMultiBridge.Idioma = -1;
			this.MaxSpeedMultiBridge.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0_5")));
			this.MaxSpeedMultiBridge.Location = new System.Drawing.Point(598, 8);
			this.MaxSpeedMultiBridge.MargenDatoUnit = ((Byte)(5));
			this.MaxSpeedMultiBridge.Name = "MaxSpeedMultiBridge";
			this.MaxSpeedMultiBridge.Size = new System.Drawing.Size(190, 116);
			this.MaxSpeedMultiBridge.TabIndex = 139;
			this.MaxSpeedMultiBridge.Title0Color = System.Drawing.Color.White;
			this.MaxSpeedMultiBridge.Title0Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.MaxSpeedMultiBridge.Title0Num = -1;
			this.MaxSpeedMultiBridge.Title0Text = "---------";
			this.MaxSpeedMultiBridge.Title0Y = 5;
			this.MaxSpeedMultiBridge.Title1Color = System.Drawing.Color.White;
			this.MaxSpeedMultiBridge.Title1Enabled = true;
			this.MaxSpeedMultiBridge.Title1Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.MaxSpeedMultiBridge.Title1Num = -1;
			this.MaxSpeedMultiBridge.Title1Text = "MAX STEER %";
			this.MaxSpeedMultiBridge.Title1Y = 25;
			this.MaxSpeedMultiBridge.UnitColor = System.Drawing.Color.Black;
			this.MaxSpeedMultiBridge.UnitFont = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.MaxSpeedMultiBridge.UnitNum = -1;
			this.MaxSpeedMultiBridge.UnitText = "%";
			this.MaxSpeedMultiBridge.UnitY = 72;
			
			// Reloj de 500ms: comunicaciones con el piloto.
			this.Timer_Exit_Always.Interval = 500;
			this.Timer_Exit_Always.Tick += new System.EventHandler(this.EventoReloj750ms);
			
			// botón de parada.
			this.btnStop.BackColor = System.Drawing.Color.White;
			this.btnStop.Font = new System.Drawing.Font("GOTHICB.TTF", 30F, System.Drawing.FontStyle.Bold);
			this.btnStop.ForeColor = System.Drawing.Color.Navy;
			this.btnStop.Location = new System.Drawing.Point(3, 351);
			this.btnStop.Name = "BtnStop";
			this.btnStop.Size = new System.Drawing.Size(316, 72);
			this.btnStop.TabIndex = 113;
			this.btnStop.Text = "STOP";
			this.btnStop.Click += new System.EventHandler(this.Calibration_StdElectric_Stop);
			
			// Reloj de bloqueo de la dirección.
			this.Timer_Bt_StartStop.Interval = 500;
			this.Timer_Bt_StartStop.Tick += new System.EventHandler(this.Forzar_Bloqueo_StdElecticSteering);
			
			this.btnNoSteerDataConnection.BackColor = System.Drawing.Color.White;
			this.btnNoSteerDataConnection.Font = new System.Drawing.Font("GOTHICB.TTF", 30F, System.Drawing.FontStyle.Bold);
			this.btnNoSteerDataConnection.ForeColor = System.Drawing.Color.Navy;
			this.btnNoSteerDataConnection.Location = new System.Drawing.Point(325, 351);
			this.btnNoSteerDataConnection.Name = "BtNoSteerDataConnection";
			this.btnNoSteerDataConnection.Size = new System.Drawing.Size(228, 72);
			this.btnNoSteerDataConnection.TabIndex = 113;
			this.btnNoSteerDataConnection.Text = "I";
			this.btnNoSteerDataConnection.Visible = false;
			this.btnNoSteerDataConnection.Click += new System.EventHandler(this.StopSteering_StdElectric_Click);
			
			// Standard electric actuator calibration panel.
			this.Panel_CalData.BackColor = System.Drawing.Color.Navy;
			this.Panel_CalData.Controls.Add(this.SteerMotorCurrent);
			this.Panel_CalData.Controls.Add(this.MaxSpeedMultiBridge);
			this.Panel_CalData.Controls.Add(this.SteerMotorDelayTime);
			this.Panel_CalData.Controls.Add(this.SteerMotorRiseTime);
			this.Panel_CalData.Location = new System.Drawing.Point(0, 0);
			this.Panel_CalData.Name = "Panel_CalData";
			this.Panel_CalData.Size = new System.Drawing.Size(798, 345);
			this.Panel_CalData.Visible = false;
			
			// Calibration AA Panel **************************
			this.Panel_AACalData.BackColor = System.Drawing.Color.Navy;
			this.Panel_AACalData.Controls.Add(this.PropLoopPosGain);
			this.Panel_AACalData.Controls.Add(this.PropErrorSaturation);
			this.Panel_AACalData.Controls.Add(this.PropLoopSpeedGain);
			this.Panel_AACalData.Location = new System.Drawing.Point(0, 0);
			this.Panel_AACalData.Name = "Panel_AACalData";
			this.Panel_AACalData.Size = new System.Drawing.Size(798, 345);
			this.Panel_AACalData.Visible = false;
			
			this.PropLoopPosGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.PropLoopPosGain.Dato = "-";
			this.PropLoopPosGain.DatoColor = System.Drawing.Color.Black;
			this.PropLoopPosGain.DatoFont = new System.Drawing.Font("GOTHICB.TTF", 28F, System.Drawing.FontStyle.Bold);
			this.PropLoopPosGain.DatoY = 55;
			this.PropLoopPosGain.Idioma = -1;
			this.PropLoopPosGain.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0_6")));
			this.PropLoopPosGain.Location = new System.Drawing.Point(10, 8);
			this.PropLoopPosGain.MargenDatoUnit = ((Byte)(5));
			this.PropLoopPosGain.Name = "PropLoopPosGain";
			this.PropLoopPosGain.Size = new System.Drawing.Size(190, 116);
			this.PropLoopPosGain.TabIndex = 137;
			this.PropLoopPosGain.Title0Color = System.Drawing.Color.White;
			this.PropLoopPosGain.Title0Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.PropLoopPosGain.Title0Num = -1;
			this.PropLoopPosGain.Title0Text = "POSITION LOOP";
			this.PropLoopPosGain.Title0Y = 5;
			this.PropLoopPosGain.Title1Color = System.Drawing.Color.White;
			this.PropLoopPosGain.Title1Enabled = true;
			this.PropLoopPosGain.Title1Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.PropLoopPosGain.Title1Num = -1;
			this.PropLoopPosGain.Title1Text = "POSITION GAIN";
			this.PropLoopPosGain.Title1Y = 25;
			this.PropLoopPosGain.UnitColor = System.Drawing.Color.Black;
			this.PropLoopPosGain.UnitFont = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.PropLoopPosGain.UnitNum = -1;
			this.PropLoopPosGain.UnitText = string.Empty;
			this.PropLoopPosGain.UnitY = 72;
			
			this.PropErrorSaturation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.PropErrorSaturation.Dato = "-";
			this.PropErrorSaturation.DatoColor = System.Drawing.Color.Black;
			this.PropErrorSaturation.DatoFont = new System.Drawing.Font("GOTHICB.TTF", 28F, System.Drawing.FontStyle.Bold);
			this.PropErrorSaturation.DatoY = 55;
			this.PropErrorSaturation.Idioma = -1;
			this.PropErrorSaturation.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0_7")));
			this.PropErrorSaturation.Location = new System.Drawing.Point(402, 8);
			this.PropErrorSaturation.MargenDatoUnit = ((Byte)(5));
			this.PropErrorSaturation.Name = "PropErrorSaturation";
			this.PropErrorSaturation.Size = new System.Drawing.Size(190, 116);
			this.PropErrorSaturation.TabIndex = 138;
			this.PropErrorSaturation.Title0Color = System.Drawing.Color.White;
			this.PropErrorSaturation.Title0Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.PropErrorSaturation.Title0Num = -1;
			this.PropErrorSaturation.Title0Text = "PROPORTIONAL";
			this.PropErrorSaturation.Title0Y = 5;
			this.PropErrorSaturation.Title1Color = System.Drawing.Color.White;
			this.PropErrorSaturation.Title1Enabled = true;
			this.PropErrorSaturation.Title1Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.PropErrorSaturation.Title1Num = -1;
			this.PropErrorSaturation.Title1Text = "ERROR SATURATION";
			this.PropErrorSaturation.Title1Y = 25;
			this.PropErrorSaturation.UnitColor = System.Drawing.Color.Black;
			this.PropErrorSaturation.UnitFont = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.PropErrorSaturation.UnitNum = -1;
			this.PropErrorSaturation.UnitText = "%";
			this.PropErrorSaturation.UnitY = 72;
			
			this.PropLoopSpeedGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.PropLoopSpeedGain.Dato = "-";
			this.PropLoopSpeedGain.DatoColor = System.Drawing.Color.Black;
			this.PropLoopSpeedGain.DatoFont = new System.Drawing.Font("GOTHICB.TTF", 28F, System.Drawing.FontStyle.Bold);
			this.PropLoopSpeedGain.DatoY = 55;
			this.PropLoopSpeedGain.Idioma = -1;
			this.PropLoopSpeedGain.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("$this.ImageBack0_8")));
			this.PropLoopSpeedGain.Location = new System.Drawing.Point(206, 8);
			this.PropLoopSpeedGain.MargenDatoUnit = ((Byte)(5));
			this.PropLoopSpeedGain.Name = "PropLoopSpeedGain";
			this.PropLoopSpeedGain.Size = new System.Drawing.Size(190, 116);
			this.PropLoopSpeedGain.TabIndex = 136;
			this.PropLoopSpeedGain.Title0Color = System.Drawing.Color.White;
			this.PropLoopSpeedGain.Title0Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.PropLoopSpeedGain.Title0Num = -1;
			this.PropLoopSpeedGain.Title0Text = "PROPORTIONAL";
			this.PropLoopSpeedGain.Title0Y = 5;
			this.PropLoopSpeedGain.Title1Color = System.Drawing.Color.White;
			this.PropLoopSpeedGain.Title1Enabled = true;
			this.PropLoopSpeedGain.Title1Font = new System.Drawing.Font("GOTHICB.TTF", 12F, System.Drawing.FontStyle.Bold);
			this.PropLoopSpeedGain.Title1Num = -1;
			this.PropLoopSpeedGain.Title1Text = "SPEED GAIN";
			this.PropLoopSpeedGain.Title1Y = 25;
			this.PropLoopSpeedGain.UnitColor = System.Drawing.Color.Black;
			this.PropLoopSpeedGain.UnitFont = new System.Drawing.Font("GOTHICB.TTF", 14F, System.Drawing.FontStyle.Bold);
			this.PropLoopSpeedGain.UnitNum = -1;
			this.PropLoopSpeedGain.UnitText = string.Empty;
			this.PropLoopSpeedGain.UnitY = 72;
			
			// 
			// Calibration_AutoSteerMagnet
			// 
			this.flexCAN.EventAgcFFF8P45 += new System.EventHandler<GuruCom.MyEventArgsBuffer>(Calibration_AutoSteerMagnet_StdElectricCalibrationConstants);
			this.flexCAN.EventAgsFFF6P00 += new System.EventHandler<GuruCom.MyEventArgs_FFF6_P00>(Calibration_AutoSteerMagnet_GmsEventosCan1);
			this.flexCAN.EventAgcFFF8P64 += new System.EventHandler<GuruCom.MyEventArgsBuffer>(Calibration_AutoSteerMagnet_AutoAngleCalibrationConstants);
			this.flexCAN.EventAgcFFF8P30 += new System.EventHandler<GuruCom.MyEventArgs>(Calibration_AutoSteerMagnet_GmsCanError);
			this.flexCAN.EventAgcFFF8P46 += new System.EventHandler<GuruCom.MyEventArgsBuffer>(Calibration_AutoSteerMagnet_SteeringCalibrationConstants);
			
			
			//================================================== Main Panel. =================================================.
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(798, 455);
			this.ControlBox = false;
			this.Controls.Add(btnStart);
			this.Controls.Add(btnNoSteerDataConnection);
			this.Controls.Add(btnStop);
			this.Controls.Add(MensajeCan);
			this.Controls.Add(teclaSalir);
			this.Controls.Add(Panel_AACalData);
			this.Controls.Add(Panel_CalData);
			
			this.Name = "AUTO GUIDE CAN EXECUTIVE TEST";
			this.Text = "PC-Calibration";
			
			Panel_CalData.ResumeLayout(false);
			Panel_AACalData.ResumeLayout(false);
			this.ResumeLayout(false);
			
			
		}
	}
}
