/*
 * Writes a width value to a device over the CAN link and waits for the device to send it back. The
 * constructor scales the width to thousandths, opens port 1 and starts four timers. One pumps the
 * GuruCom update loop, one sends the eight-byte configure frame every 300 ms and advances the
 * progress bar, one sends a one-byte 0xFF configure frame every 500 ms, and one counts ticks.
 * Incoming configure-command frames are decoded into Setting. When their width equals the value
 * sent, the form stops its timers, closes the port and closes itself; after ten unanswered sends
 * it shows a message and does the same.
 */
using _GuruCom;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace _PilotSetParameter
{
    public class PilotSetParameter : System.Windows.Forms.Form
    {
        #region Declaraciones
        /// <summary>
        /// Holds the width decoded from the latest configure-command reply; it is compared with
        /// ValorEscribir to see whether the write took effect.
        /// </summary>
        GuruCom.CC.CONFIGURE_COMMAND_NONSPEC_P0_T Setting = new GuruCom.CC.CONFIGURE_COMMAND_NONSPEC_P0_T();

        _MensajesPro.Mensaje MessageBox;

        int Language;
        string Carpeta;
        /// <summary>
        /// Width in thousandths, sent in bytes 3 and 4 of every write frame.
        /// </summary>
        UInt16 ValorEscribir;
        /// <summary>
        /// Number of timerEcho ticks so far.
        /// </summary>
        int Cuenta;

        private System.Windows.Forms.Timer timerMostrarMando;
        private System.Windows.Forms.Timer timerEcho;
        private System.Windows.Forms.Timer timerCancelSteering;
        private _TeclaFPSimple.TeclaFPSimple btnCancel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer timerSetParameter;
        private System.ComponentModel.IContainer components;

        private GuruCom MyGuruCom;
        #endregion Declaraciones

        public PilotSetParameter(int Caption, int Idioma, float ancho, string FileFilter)
        {
            InitializeComponent();
            // Establece la ubicación del progNC en medio de la pantalla principal:
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                                      (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            Language = Idioma;
            // The cast truncates toward zero, so ancho 2.5 gives 2500 and 2.4996 gives 2499; ancho
            // must stay between 0 and 65.535 for the result to fit a UInt16.
            ValorEscribir = (UInt16)(ancho * 1000);
            this.Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, Caption);
            Carpeta = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            MessageBox = new _MensajesPro.Mensaje();

            // The port is opened before the timers start so that their first ticks send on an open
            // port.
            MyGuruCom.OpenPort(1, 128, FileFilter);
            // The echo of page 0 is found by the low nibble of its first byte.
            GuruCom.Setup.AdaptToSms = false;
            // timerMostrarMando runs MyGuruCom_UpdateEvent.
            timerSetParameter.Enabled = true;
            timerCancelSteering.Enabled = true;
            timerMostrarMando.Enabled = true;
            timerEcho.Enabled = true;
        }
        private void FlexCanRxBuffer(byte[] Buffer)
        {
            // Reads bytes 3 and 4 in the same positions and byte order that DatosEscribir writes
            // them, so a frame that repeats the write yields exactly ValorEscribir.
            Setting.LaborWidth = BitConverter.ToUInt16(Buffer, 3);
        }
        private void SetControls(bool Visible)
        {
            foreach (Control ctr in this.Controls)
                ctr.Visible = Visible;
        }
        private void MyGuruCom_UpdateEvent(object sender, EventArgs e)
        {
            MyGuruCom.UpdateEvent();
        }
        private void MyGuruCom_EventAgs(object sender, GuruCom.MyEventArgs e)
        {
            // For an invalid steering setting, the detail enum is shown instead of the general
            // message; either enum name is shown with its underscores turned into spaces.
            if (e.AGC_MESSAGES_E1 == GuruCom.AGC.AGC_MESSAGES_E.INVALID_STEERING_SETTING)
            {
                string strSteeringMessage = e.AGC_MESSAGE_STEERING_MESSAGE_E1.ToString();
                strSteeringMessage = strSteeringMessage.Replace('_', ' ');
                MessageBox.MostrarOK(_GetStringIdioma.GetStringIdioma.TextoMaquina, strSteeringMessage);
            }
            else
            {
                string strAGC_MESSAGES_E = e.AGC_MESSAGES_E1.ToString();
                strAGC_MESSAGES_E = strAGC_MESSAGES_E.Replace('_', ' ');
                MessageBox.MostrarOK(_GetStringIdioma.GetStringIdioma.TextoMaquina, strAGC_MESSAGES_E);
            }
        }
        private void MyGuruCom_EventAgsFFF6P00(object sender, GuruCom.MyEventArgs_FFF6_P00 e)
        {
        }
        private void BtnCancelClick(object sender, EventArgs e)
        {
            // The timers are stopped before the port is closed so that no tick writes to a closed
            // port.
            timerEcho.Enabled = false;
            timerCancelSteering.Enabled = false;
            timerSetParameter.Enabled = false;
            timerMostrarMando.Enabled = false;
            MyGuruCom.ClosePort(1);
            this.Close();
        }
        private void TimerEchoTick(object sender, EventArgs e)
        {
            // The timer disables itself on the tick where Cuenta is already 4, so it fires five
            // times and leaves Cuenta at 5.
            if (Cuenta >= 4)
                timerEcho.Enabled = false;
            Cuenta++;
        }

        private byte[] DatosEscribir()
        {
            // Byte 0 is 0xF0, bytes 3 and 4 carry ValorEscribir and every other byte is 0xFF; on a
            // little-endian machine, 2500 (0x09C4) gives F0 FF FF C4 09 FF FF FF.
            byte[] DatosEscribir = new byte[8];
            DatosEscribir[0] = 0xF0;
            DatosEscribir[1] = 0xFF;
            DatosEscribir[2] = 0xFF;
            BitConverter.GetBytes(ValorEscribir).CopyTo(DatosEscribir, 3);
            DatosEscribir[5] = 0xFF;
            DatosEscribir[6] = 0xFF;
            DatosEscribir[7] = 0xFF;
            return DatosEscribir;
        }

        private void FlexCAN_ConfigureCommandFFC0P00(object sender, GuruCom.MyEventArgsBuffer e)
        {
            FlexCanRxBuffer(e.Buffer);

            // This is the success path: the reply carries the width that was just written.
            if (ValorEscribir == Setting.LaborWidth)
                Finalizar();
        }
        private void TimerSetParameterTick(object sender, EventArgs e)
        {
            GuruCom.TimerEventAgsFFF6P00 = true;
            MyGuruCom.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, GuruCom.CC.SIZE_CONFIGURE_COMMAND, DatosEscribir());
            // With Maximum 10 and a 300 ms interval, the write gives up after ten sends, about
            // three seconds. Stopping the timer at Maximum also keeps Value from passing the
            // limit, which ProgressBar rejects with an exception.
            progressBar.Value += 1;
            if (progressBar.Value == progressBar.Maximum)
            {
                timerSetParameter.Enabled = false;
                timerCancelSteering.Enabled = false;
                timerMostrarMando.Enabled = false;
                timerEcho.Enabled = false;
                // This message is shown only on timeout; the two numbers are language-indexed text
                // ids.
                MessageBox.MostrarOK(Language, 407, 197);
                Finalizar();
            }
        }
        private void TimerRefreshTick(object sender, EventArgs e)
        {
            MyGuruCom.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, GuruCom.CC.SIZE_CONFIGURE_COMMAND, DatosEscribir());
        }
        private void TimerCancelSteeringTick(object sender, EventArgs e)
        {
            // Sends a one-byte 0xFF configure frame every 500 ms, alongside the full write frame.
            MyGuruCom.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, (byte)0xFF);
        }
        private void TimerMostrarMandoTick(object sender, EventArgs e)
        {
            MyGuruCom.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, (byte)0xFF);
        }
        private void Finalizar()
        {
            // Both the reply path and the timeout path end here, with the same teardown order as
            // the cancel button.
            timerSetParameter.Enabled = false;
            timerCancelSteering.Enabled = false;
            timerMostrarMando.Enabled = false;
            timerEcho.Enabled = false;
            MyGuruCom.ClosePort(1);
            this.Close();
        }

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container also owns MyGuruCom, because InitializeComponent creates it with
                // this.components.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PilotSetParameter));
            this.btnCancel = new _TeclaFPSimple.TeclaFPSimple();
            this.timerMostrarMando = new System.Windows.Forms.Timer();
            this.timerEcho = new System.Windows.Forms.Timer();
            this.timerCancelSteering = new System.Windows.Forms.Timer();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.timerSetParameter = new System.Windows.Forms.Timer();
            this.MyGuruCom = new _GuruCom.GuruCom(this.components);
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnCancel.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btnCancel.ImageBack0")));
            this.btnCancel.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("btnCancel.ImageBack1")));
            this.btnCancel.Location = new System.Drawing.Point(247, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 70);
            this.btnCancel.TabIndex = 112;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // timerMostrarMando
            // 
            this.timerMostrarMando.Interval = 1;
            this.timerMostrarMando.Tick += new System.EventHandler(this.MyGuruCom_UpdateEvent);
            // 
            // timerEcho
            // 
            this.timerEcho.Interval = 500;
            this.timerEcho.Tick += new System.EventHandler(this.TimerEchoTick);
            // 
            // timerCancelSteering
            // 
            this.timerCancelSteering.Interval = 500;
            this.timerCancelSteering.Tick += new System.EventHandler(this.TimerCancelSteeringTick);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 3);
            this.progressBar.Maximum = 10;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(238, 69);
            // 
            // timerSetParameter
            // 
            this.timerSetParameter.Interval = 300;
            this.timerSetParameter.Tick += new System.EventHandler(this.TimerSetParameterTick);
            // 
            // MyGuruCom
            // 
            this.MyGuruCom.EventAgsFFF6P00 += new System.EventHandler<GuruCom.MyEventArgs_FFF6_P00>(this.MyGuruCom_EventAgsFFF6P00);
            this.MyGuruCom.EventCcFFC0P00 += new System.EventHandler<GuruCom.MyEventArgsBuffer>(this.FlexCAN_ConfigureCommandFFC0P00);
            this.MyGuruCom.EventAgcFFF8P30 += new System.EventHandler<GuruCom.MyEventArgs>(this.MyGuruCom_EventAgs);
            // 
            // PilotSetParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(325, 77);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnCancel);
            this.Name = "PilotSetParameter";
            this.Text = "PilotSetParameter";
            this.ResumeLayout(false);

        }
    }
}
