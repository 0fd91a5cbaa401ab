using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoSteerSms;

namespace _ConfCanSteerSms
{
    public partial class ConfCanSteerSms : System.Windows.Forms.Form
    {
        // The language index: the messages and the page dialogs take it.
        private int sourceAddress;
        private _MensajesPro.Mensaje mensajes;

        public ConfCanSteerSms()
        {
            InitializeComponent();
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            mensajes = new _MensajesPro.Mensaje();
        }

        /// <summary>
        /// Called by the main window before each ShowDialog: takes the language and shows the
        /// stored values on every tab.
        /// </summary>
        public void ConfCanSteerSmsUpdate(int Idioma)
        {
            sourceAddress = Idioma;
            RefreshFilterPages();
            RefreshSteeringPages();
            RefreshEngagePages();
            RefreshApproachPages();
            RefreshEngageLimitPages();
            RefreshStanleyPages();
            RefreshToolPages();
        }

        // Values are shown in the units the setters take: the stored hundredths, thousandths and
        // ten-thousandths are divided back.
        private void RefreshFilterPages() // Engage config 1, Steering settings 2, Filter, Pattern, IMU conf 1
        {
            enterDatoTitleInterpolationLowVel.DataText = BackInfoSteerSms.EngageConfig1.InterpolationLowVel_ui8.ToString();
            enterDatoTitleInterpolationHighVel.DataText = BackInfoSteerSms.EngageConfig1.InterpolationHighVel_ui8.ToString();
            teclaConfIbTdMinVelocity.Dato = BackInfoSteerSms.EngageConfig1.MinVelocity_ui8.ToString();
            enterDatoTitleMinDistanceToGetHeading.DataText = (BackInfoSteerSms.FilterConfig1.MinDistanceToGetHeading_ui16 / 100f).ToString("0.00");
            enterDatoTitleAlphaHeading.DataText = (BackInfoSteerSms.FilterConfig1.AlphaHeading_ui16 / 10000f).ToString("0.0000");
            enterDatoTitleAlphaSpeed.DataText = (BackInfoSteerSms.FilterConfig1.AlphaSpeed_ui16 / 10000f).ToString("0.0000");
            enterDatoTitleMinDistancePatternAB.DataText = (BackInfoSteerSms.PatternConfig1.MinDistanceAB_ui16 / 100f).ToString("0.00");
            enterDatoTitleCoordinatesPosition.DataText = BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8.ToString();
            enterDatoTitleTemperatureSetPoint.DataText = BackInfoSteerSms.IMUconfig1.TemperatureSetPoint_ui8.ToString();
            if (BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8 == 1) enterDatoTitleTemperatureControl.DataText = "Ligado";
            else enterDatoTitleTemperatureControl.DataText = "Desligado";
        }

        private void RefreshSteeringPages() // Steering settings 1 and 2, Correction heading, Motor conf 1
        {
            enterDatoTitleSteeringMaxCurrent.DataText = BackInfoSteerSms.SteeringConfig1.MaxCurrent_i8.ToString();
            enterDatoTitleMotorMountingGain.DataText = (BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16 / 1000f).ToString("0.000");
            enterDatoTitleHeadingLimitDegree.DataText = (BackInfoSteerSms.SteeringConfig2.HeadingLimitDegree_ui16 / 100f).ToString("0.00");
            enterDatoTitleMotorLimitDegree.DataText = (BackInfoSteerSms.SteeringConfig2.MotorLimitDegree_ui16 / 100f).ToString("0.00");
            enterDatoTitleCorrHeadingYawRateLimit.DataText = BackInfoSteerSms.CorrHeading2.YawRateLimit_ui8.ToString();
            enterDatoTitleCorrHeadingErrorGain.DataText = (BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16 / 100f).ToString("0.00");
            enterDatoTitleCorrHeadingDistanceGain.DataText = (BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16 / 100f).ToString("0.00");
            enterDatoTitleCorrHeadingGainMotor.DataText = (BackInfoSteerSms.CorrHeading2.GainMotor_ui16 / 100f).ToString("0.00");
            enterDatoTitleMinPwmOut.DataText = BackInfoSteerSms.MotorConfig1.MinPwmOut_ui8.ToString();
            // The names CycleMotorType shows.
            switch (BackInfoSteerSms.MotorConfig1.MotorType_ui8)
            {
                case 0:
                    enterDatoTitleMotorType.DataText = "Accionador DC";
                    break;
                case 1:
                    enterDatoTitleMotorType.DataText = "Brushless BL-G3 125_260";
                    break;
                case 2:
                    enterDatoTitleMotorType.DataText = "Brushless BL-G3 125_130";
                    break;
                case 3:
                    enterDatoTitleMotorType.DataText = "Brushless BL75";
                    break;
            }
        }

        private void RefreshEngagePages() // Engage config 2 distances, Steering settings 1 TypeSteerControl_ui8
        {
            enterDatoTitleSteerControlType.DataText = BackInfoSteerSms.SteeringConfig1.TypeSteerControl_ui8.ToString();
            enterDatoTitleEngagedDistanceHighVel.DataText = (BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 / 100f).ToString("0.00");
            enterDatoTitleEngagedDistanceLowVel.DataText = (BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 / 100f).ToString("0.00");
        }

        private void RefreshApproachPages() // Engage config 4 and 5, Steering settings 1 TypeOnApproachControl_ui8
        {
            enterDatoTitleOnApproachControlType.DataText = BackInfoSteerSms.SteeringConfig1.TypeOnApproachControl_ui8.ToString();
            enterDatoTitleApproachDistanceMinLowVel.DataText = (BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 / 100f).ToString("0.00");
            enterDatoTitleApproachDistanceMaxLowVel.DataText = (BackInfoSteerSms.EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 / 100f).ToString("0.00");
            enterDatoTitleApproachDistanceMinHighVel.DataText = (BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 / 100f).ToString("0.00");
            enterDatoTitleApproachDistanceMaxHighVel.DataText = (BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 / 100f).ToString("0.00");
        }

        private void RefreshEngageLimitPages() // Engage config 2 limits, Engage config 3
        {
            enterDatoTitleEngagedMaxDistance.DataText = (BackInfoSteerSms.EngageConfig2.EngagedMaxDistance_ui16 / 100f).ToString("0.00");
            enterDatoTitleEngagedMaxAngle.DataText = BackInfoSteerSms.EngageConfig2.EngagedMaxAngle_ui8.ToString();
            enterDatoTitleEngagedMaxAngularVelocity.DataText = BackInfoSteerSms.EngageConfig3.EngagedMaxAngularVelocity_ui8.ToString();
        }

        private void RefreshStanleyPages() // Stanley gains, Steer tool 3 MaxSteerAngle_ui8
        {
            enterDatoTitleStanleyDistanceErrorGain.DataText = (BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16 / 100f).ToString("0.00");
            enterDatoTitleStanleyHeadingErrorGain.DataText = (BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16 / 100f).ToString("0.00");
            enterDatoTitleStanleyIntegralGain.DataText = (BackInfoSteerSms.StanleyConfig1.IntegralGainAB_ui16 / 100f).ToString("0.00");
            enterDatoTitleToolMaxSteerAngle.DataText = BackInfoSteerSms.ToolConfig3.MaxSteerAngle_ui8.ToString();
        }

        private void RefreshToolPages() // Steer tool 2 and 3, Mounting 1 PitchOffset_i16
        {
            enterDatoTitleVehicleType.DataText = BackInfoSteerSms.ToolConfig2.TypeVehicule_i8.ToString();
            enterDatoTitleSteeringPlay.DataText = BackInfoSteerSms.ToolConfig3.SteeringPlay_ui8.ToString();
            teclaConfIbTdPitchOffset.Dato = (BackInfoSteerSms.MountingConfig1.PitchOffset_i16 / 100f).ToString("0.00");
        }

        private void CloseConfig(object sender, EventArgs e)
        {
            Close();
        }

        // On each tab the forward key sends the tab's pages to the controller and the back key
        // reads them, as the vehicle tab's and the american tab's keys do.
        private void GoNextMotor(object sender, EventArgs e)
        {
            ShowSteeringConfig1Page();
            ShowSteeringConfig2Page();
            ShowCorrHeading2Page();
            ShowMotorConfig1Page();
        }

        private void GoBackMotor(object sender, EventArgs e)
        {
            ReadSteeringConfig1Buffer();
            ReadSteeringConfig2Buffer();
            ReadCorrHeading2Buffer();
            EditMotorConfig();
            RefreshSteeringPages();
        }

        private void GoNextGeneral(object sender, EventArgs e)
        {
            ShowEngageConfig1Page();
            ShowSteeringConfig2Page();
            ShowFilterConfig1Page();
            ShowPatternConfig1Page();
            ShowImuConfig1Page();
        }

        private void GoBackGeneral(object sender, EventArgs e)
        {
            ReadEngageConfig1Buffer();
            ReadSteeringConfig2Buffer();
            ReadFilterConfig1Buffer();
            ReadPatternConfig1Buffer();
            EditImuConfig();
            RefreshFilterPages();
        }

        private void GoNextMessages(object sender, EventArgs e)
        {
            ShowStanleyConfig1Page();
            ShowToolConfig3Page();
        }

        private void GoBackMessages(object sender, EventArgs e)
        {
            ReadStanleyConfig1Buffer();
            ReadToolConfig3Buffer();
            RefreshStanleyPages();
        }

        // The american tab's keys send and read pages 6 and 2, this tab's values; these send and
        // read the approach pages 4 and 5 the american tab shows.
        private void GoNextReturnTime(object sender, EventArgs e)
        {
            ShowEngageConfig4Page();
            ShowEngageConfig5Page();
        }

        private void GoBackReturnTime(object sender, EventArgs e)
        {
            ReadEngageConfig4Buffer();
            ReadEngageConfig5Buffer();
            RefreshApproachPages();
        }

        private void GoNextMeasure50(object sender, EventArgs e)
        {
            ShowEngageConfig2Page();
            ShowEngageConfig3Page();
        }

        private void GoBackMeasure50(object sender, EventArgs e)
        {
            ReadEngageConfig2Buffer();
            ReadEngageConfig3Buffer();
            RefreshEngageLimitPages();
        }

        private void GoNextGasoline(object sender, EventArgs e)
        {
            ShowEngageConfig1Page();
        }

        private void GoBackGasoline(object sender, EventArgs e)
        {
            ReadEngageConfig1Buffer();
            RefreshFilterPages();
        }

        private void GoNextCalibration(object sender, EventArgs e)
        {
            ShowMountingConfig1Page();
        }

        private void GoBackCalibration(object sender, EventArgs e)
        {
            ReadMountingConfig1Buffer();
            RefreshToolPages();
        }

        // Steer tool 1 is the one page no tab shows; the sensors tab is the one tab with no page.
        private void GoNextSensors(object sender, EventArgs e)
        {
            ShowToolConfig1Page();
        }

        private void GoBackSensors(object sender, EventArgs e)
        {
            ReadToolConfig1Buffer();
        }

        /// <summary>
        /// Reads every configuration page from the controller, then shows them all.
        /// </summary>
        private void ScanDevices(object sender, EventArgs e)
        {
            ReadEngageConfig1Buffer();
            ReadEngageConfig2Buffer();
            ReadEngageConfig3Buffer();
            ReadEngageConfig4Buffer();
            ReadEngageConfig5Buffer();
            ReadSteeringConfig1Buffer();
            ReadSteeringConfig2Buffer();
            ReadFilterConfig1Buffer();
            ReadPatternConfig1Buffer();
            ReadToolConfig1Buffer();
            ReadToolConfig2Buffer();
            ReadToolConfig3Buffer();
            ReadMountingConfig1Buffer();
            ReadStanleyConfig1Buffer();
            ReadCorrHeading2Buffer();
            EditMotorConfig();
            EditImuConfig();
            ConfCanSteerSmsUpdate(sourceAddress);
        }

        /// <summary>
        /// Runs the roll and pitch calibration. A calibration the controller reported (page 13)
        /// replaces the stored mounting values, so sending page 13 later keeps it.
        /// </summary>
        private void ScanCalibration(object sender, EventArgs e)
        {
            _PilotCalibRollSms.PilotCalibRollSms calibRoll = new _PilotCalibRollSms.PilotCalibRollSms(sourceAddress, StringTable.Get(-1630808366));
            calibRoll.ShowDialog();
            calibRoll.Close();
            if (_PilotCalibRollSms.PilotCalibRollSms.Resu.ThereIsNewCalibration)
            {
                BackInfoSteerSms.MountingConfig1.TypeMounting_ui8 = _PilotCalibRollSms.PilotCalibRollSms.Resu.TypeMounting_i8;
                BackInfoSteerSms.MountingConfig1.RollOffset_i16 = _PilotCalibRollSms.PilotCalibRollSms.Resu.RollOffset_i16;
                BackInfoSteerSms.MountingConfig1.PitchOffset_i16 = _PilotCalibRollSms.PilotCalibRollSms.Resu.PitchOffset_i16;
            }
            RefreshToolPages();
        }

        /// <summary>
        /// The pad opened on a key of a page, as EditMinVelocity does: what was entered is stored,
        /// or a number that does not convert shows the message and the setting is kept.
        /// </summary>
        private void EditKey(_TeclaConfIbTd.TeclaConfIbTd key, Action<string> store)
        {
            if (key.EditNumber(StringTable.Get(-1630808286), key.Dato) == true)
            {
                try
                {
                    store(key.Dato);
                }
                catch
                {
                    mensajes.MostrarOK(sourceAddress, 75, 7);
                }
            }
        }

        // These keys carry the labels of 002's keys for the same settings. Distances are entered
        // in metres and kept in hundredths, or in millimetres where the main window reads them so.
        private void EditCalib1(object sender, EventArgs e) // Engage config 1 MaxVelocity_ui8
        {
            EditKey(teclaConfIbTdCalib1, dato => BackInfoSteerSms.EngageConfig1.MaxVelocity_ui8 = Convert.ToByte(dato));
        }

        private void EditCalibration2(object sender, EventArgs e) // Mounting 1 TypeIMUcompensation_ui8
        {
            EditKey(teclaConfIbTdCalibration2, dato => BackInfoSteerSms.MountingConfig1.TypeIMUcompensation_ui8 = Convert.ToByte(dato));
        }

        private void EditPulse1(object sender, EventArgs e) // Engage config 1 MaxDistance_ui16
        {
            EditKey(teclaConfIbTdPulse1, dato => BackInfoSteerSms.EngageConfig1.MaxDistance_ui16 = (ushort)(Convert.ToSingle(dato) * 100));
        }

        private void EditPulseGasoline(object sender, EventArgs e) // Engage config 1 MaxAngle_i8
        {
            EditKey(teclaConfIbTdPulseGasoline1, dato => BackInfoSteerSms.EngageConfig1.MaxAngle_i8 = Convert.ToByte(dato));
        }

        // 002's key of this label shows the controller's hardware information: no setting stands
        // behind it, so a tap changes nothing.
        private void EditSensor1Measure50(object sender, EventArgs e)
        {
        }

        private void EditSensor2Message(object sender, EventArgs e) // Steer tool 1 Width_ui16
        {
            EditKey(teclaConfIbTdSensor2Message, dato => BackInfoSteerSms.ToolConfig1.Width_ui16 = (ushort)(Convert.ToSingle(dato) * 100));
        }

        private void EditSensor4Gain(object sender, EventArgs e) // Steer tool 2 ImplementOffsetLeftRight_i16, sent by the vehicle tab's save key
        {
            EditKey(teclaConfIbTdSensor4Gain, dato => BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16 = (short)(Convert.ToSingle(dato) * 1000));
        }

        private void EditStandByZero(object sender, EventArgs e) // Mounting 1 RollOffset_i16
        {
            EditKey(teclaConfIbTdStandByZero, dato => BackInfoSteerSms.MountingConfig1.RollOffset_i16 = (short)(Convert.ToSingle(dato) * 100));
        }

        // Wired to the keys' mouse-move, as 002's antenna-to-axes key is: a move with the finger
        // down edits.
        private void UpdateMotorVoltage1(object sender, MouseEventArgs e) // Steer tool 1 AntennaDistanceToAxisFix_ui16
        {
            if (e.Button == MouseButtons.Left)
            {
                EditKey(teclaConfIbTdMotorVoltage1, dato => BackInfoSteerSms.ToolConfig1.AntennaDistanceToAxisFix_ui16 = (ushort)(Convert.ToSingle(dato) * 1000));
            }
        }

        private void UpdateMotorVoltage2(object sender, MouseEventArgs e) // Steer tool 1 AntennaHeight_ui16
        {
            if (e.Button == MouseButtons.Left)
            {
                EditKey(teclaConfIbTdMotorVoltage2, dato => BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16 = (ushort)(Convert.ToSingle(dato) * 1000));
            }
        }
    }
}
