/*
 * Opens modal dialogs that request a configuration buffer over GuruCom and copy two bytes of the
 * result into the shared BackInfoSteerSms settings. Each editor builds a PilotGetBufferSms with
 * the configure PGN and a sub-code, wires the matching GuruCom buffer event to the dialog's
 * handler, shows it, then reads ResuBuff only if ResuRedy is set.
 */
using System;
using System.Windows.Forms;
using _ConfCanSteerSms;
using _MensajesPro;
using _GuruCom;
using _PilotSyncroInfoSms;
using _SelectItemFromList;
using _EnterDatoTitle;
using _BackInfoSteerSms;
using _PilotGetBufferSms;

namespace _ConfCanSteerSms {
    public partial class ConfCanSteerSms : Form {
        private void EditMotorConfig() {
            PilotGetBufferSms SMotor = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 0x10, StringTable.au(-1630808265));
            // Subscribing before ShowDialog lets buffer events that arrive while the dialog is
            // open reach its handler.
            SMotor.guruCom1.EventCcFFC0P10 += new EventHandler<GuruCom.MyEventArgsBuffer>
                (SMotor.pilotCom1_EventCcFFC0P00);
            SMotor.ShowDialog();
            // Without a ready result the stored motor settings stay unchanged; byte 0 of ResuBuff
            // is never copied.
            if (SMotor.ResuRedy) {
                BackInfoSteerSms.MotorConfig1.MotorType_ui8 = SMotor.ResuBuff[1];
                BackInfoSteerSms.MotorConfig1.MinPwmOut_ui8 = SMotor.ResuBuff[2];
            }

            SMotor.Close();
        }

        private void EditImuConfig()
        {
            // Same flow as the motor editor, using sub-code 0x11 and the P11 event.
            PilotGetBufferSms SIMU = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 0x11, StringTable.au(-1630808265));

            SIMU.guruCom1.EventCcFFC0P11 += new EventHandler<GuruCom.MyEventArgsBuffer>(SIMU.pilotCom1_EventCcFFC0P00);
            SIMU.ShowDialog();
            if (SIMU.ResuRedy)
            {
                BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8 = SIMU.ResuBuff[1];
                BackInfoSteerSms.IMUconfig1.TemperatureSetPoint_ui8 = SIMU.ResuBuff[2];
            }

            SIMU.Close();

        }

#pragma warning disable IDE0051
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#pragma warning restore IDE0051
    }
}
