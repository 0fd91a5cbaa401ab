/*
 * Edits a steering controller's configuration, held in the shared
 * _BackInfoSteerSms.BackInfoSteerSms object. Each Read*Buffer method fetches one numbered
 * configure page through a modal PilotGetBufferSms dialog. Only when the dialog reports a ready
 * result does it unpack the page bytes into that object's fields. The Set*, Edit*, Cycle*, Toggle*
 * and Choose* handlers go the other way: they turn operator input into the fixed-point integer
 * each field stores and write it to the same object, reporting parse failures through
 * mensajes.MostrarOK. Most handlers then call a Refresh*Pages method so the display follows the
 * stored value, and SaveAllConfigs persists the object with SaveToRegistry.
 */
using System;
using System.Windows.Forms;

using _GuruCom;
using _PilotGetBufferSms;
using _SelectItemFromList;

namespace _ConfCanSteerSms
{
    public partial class ConfCanSteerSms : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads page 6 and then page 2, and refreshes the approach pages last so the display
        /// reflects both reads. Each read blocks in ShowDialog, so the second request starts only
        /// after the first dialog closes. If a read does not complete, that page's fields keep
        /// their old values.
        /// </summary>
        private void ReadConfigsFromController(object sender, EventArgs e)
        {
            ReadSteeringConfig1Buffer();
            ReadEngageConfig2Buffer();
            RefreshApproachPages();
        }

        /// <summary>
        /// Only redisplays the steering page 1 and engage page 2 views. It writes no field itself.
        /// </summary>
        private void ApplyEngageInterpolation(object sender, EventArgs e)
        {
            ShowSteeringConfig1Page();
            ShowEngageConfig2Page();
        }

        /// <summary>
        /// Parses the entry as a float and casts it to a byte, so the fraction is dropped toward
        /// zero (12.7 becomes 12). In the default unchecked context the cast does not throw on
        /// out-of-range numbers, so the catch is reached by text that cannot be parsed. The filter
        /// pages are refreshed on both paths.
        /// </summary>
        private void SetInterpolationLowVel(object sender, EventArgs e)//Engage config 1 InterpolationLowVel_ui8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.InterpolationLowVel_ui8 = (byte)Convert.ToSingle(enterDatoTitleInterpolationLowVel.DataText);
            }
            catch
            {
                // On failure the field keeps its previous value, and the refresh below still runs.
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshFilterPages();
        }

        /// <summary>
        /// Same float-to-byte truncation as the low-velocity setter, applied to the high-velocity
        /// field: 200.9 is stored as 200.
        /// </summary>
        private void SetInterpolationHighVel(object sender, EventArgs e)//Engage config 1 InterpolationHighVel_ui8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.InterpolationHighVel_ui8 = (byte)Convert.ToSingle(enterDatoTitleInterpolationHighVel.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshFilterPages();
        }

        /// <summary>
        /// Stores the distance in hundredths. The entered float is multiplied by 100 and truncated
        /// into a ushort, so 2.5 becomes 250, and the largest value that fits is 655.35.
        /// </summary>
        private void SetEngagedDistanceLowVel(object sender, EventArgs e)//Engage config 2 EngagedDistanceGoalPointLowVel_ui16
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleEngagedDistanceLowVel.DataText);
                // The multiplication is done in float before the cast, so 1.234 becomes 123.4 and
                // is stored as 123.
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = (ushort)(Dado * 100);                
            }
            catch
            {
                // Reports the failure with a different message pair from the interpolation
                // setters. The field is left unchanged.
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshEngagePages();            
        }

        /// <summary>
        /// Opens a modal two-entry list preselected at the current TypeSteerControl_ui8 and stores
        /// the chosen index. Index 0 is the first string and index 1 the second, so reordering the
        /// array changes which number each name stores.
        /// </summary>
        private void ChooseSteerControlType(object sender, EventArgs e)//Steering settings 1 TypeSteerControl_ui8
        {
            SelectItemFromList _SelectItemFromList;
            string TituloTela = "TIPO DE PILOTO";
            _SelectItemFromList = new SelectItemFromList(TituloTela, new string[] { "Unisteer nano", "FieldRobot Mk3" }, _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeSteerControl_ui8 , 477, 55, 28);
            _SelectItemFromList.ShowDialog(); // Aqui é que a mágica acontece
            // Read only after ShowDialog returns, because the modal call blocks until the list
            // closes. The index is cast to byte without a range check.
            _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeSteerControl_ui8 = (byte)_SelectItemFromList.ResuSelected;
            _SelectItemFromList.Close();
            RefreshEngagePages();
        }

        /// <summary>
        /// High-velocity counterpart of SetEngagedDistanceLowVel with the same hundredths scaling:
        /// 3 is stored as 300. ReadEngageConfig2Buffer fills this field from bytes 4 and 5 of page
        /// 2.
        /// </summary>
        private void SetEngagedDistanceHighVel(object sender, EventArgs e)//Engage config 2 EngagedDistanceGoalPointHighVel_ui16
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleEngagedDistanceHighVel.DataText);
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 = (ushort)(Dado * 100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshEngagePages();          
        }

        /// <summary>
        /// Approach distances use the same ×100 scaling into EngageConfig4: 0.75 is stored as 75.
        /// ReadEngageConfig4Buffer fills this field from bytes 6 and 7.
        /// </summary>
        private void SetApproachDistanceMinLowVel(object sender, EventArgs e)//Engage config 4 OnApproachDistanceGoalPointMinLowVel_ui16
        {
            try
            {
                // A negative entry gives a negative product. In the default unchecked context,
                // converting it to ushort does not throw, so it is not caught here.
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 = (ushort) (Convert.ToSingle(enterDatoTitleApproachDistanceMinLowVel.DataText) * 100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshApproachPages();
        }

        /// <summary>
        /// This maximum goes to EngageConfig5, not EngageConfig4. ReadEngageConfig5Buffer fills it
        /// from bytes 2 and 3 of page 5. Scaling is ×100, so 1.2 becomes 120.
        /// </summary>
        private void SetApproachDistanceMaxLowVel(object sender, EventArgs e)//Engage config 5 OnApproachDistanceGoalPointMaxLowVel_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 = (ushort)( Convert.ToSingle(enterDatoTitleApproachDistanceMaxLowVel.DataText) * 100);  
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshApproachPages();
        }

        /// <summary>
        /// Same two-entry list as ChooseSteerControlType, bound to TypeOnApproachControl_ui8.
        /// ReadSteeringConfig1Buffer fills that field from byte 7 of page 6, and the approach pages
        /// are refreshed afterwards.
        /// </summary>
        private void ChooseOnApproachControlType(object sender, EventArgs e) // Steering settings 1 TypeOnApproachControl_ui8
        {
            SelectItemFromList _SelectItemFromList;
            string TituloTela = "TIPO DE PILOTO";
            _SelectItemFromList = new SelectItemFromList(TituloTela, new string[] { "Unisteer nano", "FieldRobot Mk3" }, _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeOnApproachControl_ui8, 477, 55, 28);
            _SelectItemFromList.ShowDialog(); // Aqui é que a mágica acontece
            _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeOnApproachControl_ui8 = (byte)_SelectItemFromList.ResuSelected;
            _SelectItemFromList.Close();
            RefreshApproachPages();
        }

        /// <summary>
        /// Stored ×100 in EngageConfig4. ReadEngageConfig4Buffer fills this field from bytes 2 and
        /// 3: 4.5 is stored as 450.
        /// </summary>
        private void SetApproachDistanceMinHighVel(object sender, EventArgs e) //Engage config 4 OnApproachDistanceGoalPointMinHighVel_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleApproachDistanceMinHighVel.DataText) * 100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshApproachPages();            
        }

        /// <summary>
        /// Writes the high-velocity maximum into EngageConfig4. ReadEngageConfig4Buffer fills it
        /// from bytes 4 and 5.
        /// </summary>
        private void SetApproachDistanceMaxHighVel(object sender, EventArgs e) //Engage config 4 OnApproachDistanceGoalPointMaxHighVel_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleApproachDistanceMaxHighVel.DataText) * 100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshApproachPages();           
        }

        /// <summary>
        /// Maximum engaged distance in hundredths: 12.34 becomes 1234. It shares page 2 with the
        /// goal-point distances, at bytes 2 and 3, and the engage limit pages are refreshed after.
        /// </summary>
        private void SetEngagedMaxDistance(object sender, EventArgs e) //Engage config 2 EngagedMaxDistance_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedMaxDistance_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleEngagedMaxDistance.DataText) * 100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshEngageLimitPages();
        }

        /// <summary>
        /// Whole-byte value truncated from the float, so only 0 to 255 can be represented.
        /// ReadEngageConfig3Buffer fills it from byte 1 of page 3.
        /// </summary>
        private void SetEngagedMaxAngularVelocity(object sender, EventArgs e) //Engage config 3 EngagedMaxAngularVelocity_ui8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig3.EngagedMaxAngularVelocity_ui8 = (byte)Convert.ToSingle(enterDatoTitleEngagedMaxAngularVelocity.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshEngageLimitPages();
        }

        /// <summary>
        /// Stored as a whole byte in EngageConfig2, which ReadEngageConfig2Buffer fills from byte
        /// 1. The engage limit pages are refreshed on both paths.
        /// </summary>
        private void SetEngagedMaxAngle(object sender, EventArgs e)//Engage config 2 EngagedMaxAngle_ui8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedMaxAngle_ui8 = (byte)Convert.ToSingle(enterDatoTitleEngagedMaxAngle.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshEngageLimitPages();          
        }

        /// <summary>
        /// Stanley gains are kept ×100: 1.5 is stored as 150. This one maps to bytes 2 and 3 of
        /// page 14.
        /// </summary>
        private void SetStanleyDistanceErrorGain(object sender, EventArgs e) // Stanley gains DistanceErrorGain_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleStanleyDistanceErrorGain.DataText) *100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshStanleyPages();
        }

        /// <summary>
        /// Integral gain, also ×100 (0.05 becomes 5), mapped to bytes 6 and 7 of page 14.
        /// </summary>
        private void SetStanleyIntegralGain(object sender, EventArgs e) //Stanley gains IntegralGainAB_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.IntegralGainAB_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleStanleyIntegralGain.DataText)*100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshStanleyPages();
        }

        /// <summary>
        /// Heading gain, also ×100, mapped to bytes 4 and 5 of page 14. Values above 655.35 do not
        /// fit the ushort.
        /// </summary>
        private void SetStanleyHeadingErrorGain(object sender, EventArgs e) // Stanley gains HeadingErrorGain_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleStanleyHeadingErrorGain.DataText)*100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshStanleyPages();
        }

        /// <summary>
        /// Writes a whole-byte angle into ToolConfig3, which ReadToolConfig3Buffer fills from byte
        /// 1 of page 12. The Stanley pages are the ones refreshed here.
        /// </summary>
        private void SetToolMaxSteerAngle(object sender, EventArgs e) //Steer tool 3 MaxSteerAngle_ui8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig3.MaxSteerAngle_ui8 = (byte)Convert.ToSingle(enterDatoTitleToolMaxSteerAngle.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshStanleyPages();
        }

        /// <summary>
        /// Stored in hundredths: 0.5 becomes 50. ReadFilterConfig1Buffer fills this field from
        /// bytes 6 and 7 of page 8.
        /// </summary>
        private void SetMinDistanceToGetHeading(object sender, EventArgs e) // Filter MinDistanceToGetHeading_ui16
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleMinDistanceToGetHeading.DataText);
                _BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.MinDistanceToGetHeading_ui16 = (ushort)(Dado * 100);                
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshFilterPages();
        }

        /// <summary>
        /// Filter coefficients are kept to four decimal places. The float is multiplied by 10000,
        /// so 0.125 becomes 1250, and anything above 6.5535 does not fit the ushort.
        /// </summary>
        private void SetAlphaHeading(object sender, EventArgs e) // Filter AlphaHeading_ui16
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleAlphaHeading.DataText);
                _BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.AlphaHeading_ui16 = (ushort)(Dado * 10000);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshFilterPages();
        }

        /// <summary>
        /// Same ×10000 scaling as AlphaHeading: 0.3 is stored as 3000. ReadFilterConfig1Buffer
        /// fills it from bytes 2 and 3 of page 8.
        /// </summary>
        private void SetAlphaSpeed(object sender, EventArgs e) // Filter AlphaSpeed_ui16
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleAlphaSpeed.DataText);
                _BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.AlphaSpeed_ui16 = (ushort)(Dado * 10000);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshFilterPages();
        }

        /// <summary>
        /// Pattern distance in hundredths: 10 becomes 1000. It is the only field of page 9, and the
        /// filter pages are refreshed after.
        /// </summary>
        private void SetMinDistancePatternAB(object sender, EventArgs e) // Pattern MinDistanceAB_ui16
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleMinDistancePatternAB.DataText);
                _BackInfoSteerSms.BackInfoSteerSms.PatternConfig1.MinDistanceAB_ui16 = (ushort)(Dado * 100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshFilterPages();          
        }

        /// <summary>
        /// Steps through 0, 1 and 2 and wraps. From 2 the increment gives 3, which is reset to 0.
        /// </summary>
        private void CycleCoordinatesPosition(object sender, EventArgs e) // Steering settings 2 CoordinatesPosition_ui8
        {
            _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8++;
            // A value above 2 loaded from the controller is also reset to 0 on the next press,
            // since the test catches anything greater than 2.
            if (_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8 > 2) _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8 = 0;
            RefreshFilterPages();          
        }

        /// <summary>
        /// Convert.ToByte is stricter than the float-cast setters: "12.5", negative numbers and
        /// anything above 255 throw, and the field stays unchanged.
        /// </summary>
        private void SetSteeringMaxCurrent(object sender, EventArgs e) // Steering settings 1 MaxCurrent_i8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MaxCurrent_i8 = Convert.ToByte(enterDatoTitleSteeringMaxCurrent.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshSteeringPages();
        }

        /// <summary>
        /// Stored in thousandths rather than hundredths: 1.25 becomes 1250, and the ushort caps the
        /// entry at 65.535. ReadSteeringConfig1Buffer fills it from bytes 4 and 5.
        /// </summary>
        private void SetMotorMountingGain(object sender, EventArgs e) // Steering settings 1 MotorMountingGain_ui16
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleMotorMountingGain.DataText);
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16 = (ushort)(Dado * 1000);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshSteeringPages();            
        }

        /// <summary>
        /// Stored in hundredths: 30 becomes 3000. ReadSteeringConfig2Buffer fills it from bytes 4
        /// and 5 of page 7.
        /// </summary>
        private void SetHeadingLimitDegree(object sender, EventArgs e) //Steering settings 2 HeadingLimitDegree_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.HeadingLimitDegree_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleHeadingLimitDegree.DataText) *100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshSteeringPages();           
        }

        /// <summary>
        /// Same hundredths scaling, mapped to bytes 2 and 3 of page 7.
        /// </summary>
        private void SetMotorLimitDegree(object sender, EventArgs e) //Steering settings 2 MotorLimitDegree_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.MotorLimitDegree_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleMotorLimitDegree.DataText) * 100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshSteeringPages();           
        }

         /// <summary>
         /// Truncated to a whole byte. ReadCorrHeading2Buffer fills it from byte 1 of page 15.
         /// </summary>
         private void SetCorrHeadingYawRateLimit(object sender, EventArgs e) // Correction heading YawRateLimit_ui8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.YawRateLimit_ui8 = (byte)Convert.ToSingle(enterDatoTitleCorrHeadingYawRateLimit.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshSteeringPages();            
        }

        /// <summary>
        /// Stored ×100, mapped to bytes 2 and 3 of page 15.
        /// </summary>
        private void SetCorrHeadingErrorGain(object sender, EventArgs e) // Correction heading HeadingErrorGain_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleCorrHeadingErrorGain.DataText) *100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshSteeringPages();            
        }

        /// <summary>
        /// Stored ×100, mapped to bytes 4 and 5 of page 15: 0.8 becomes 80.
        /// </summary>
        private void SetCorrHeadingDistanceGain(object sender, EventArgs e) // Correction heading DistanceErrorGain_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleCorrHeadingDistanceGain.DataText) *100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshSteeringPages();            
        }

        /// <summary>
        /// Stored ×100, mapped to bytes 6 and 7 of page 15.
        /// </summary>
        private void SetCorrHeadingGainMotor(object sender, EventArgs e) // Correction heading GainMotor_ui16
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.GainMotor_ui16 = (ushort)(Convert.ToSingle(enterDatoTitleCorrHeadingGainMotor.DataText) *100);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
            RefreshSteeringPages();            
        }

        /// <summary>
        /// Cycles through 0 to 3 (for example 3 goes to 4 and is reset to 0) and sets the label
        /// directly instead of calling a Refresh method.
        /// </summary>
        private void CycleMotorType(object sender, EventArgs e) // Motor conf 1 MotorType_ui8
        {
            _BackInfoSteerSms.BackInfoSteerSms.MotorConfig1.MotorType_ui8++;
            if (_BackInfoSteerSms.BackInfoSteerSms.MotorConfig1.MotorType_ui8 > 3) _BackInfoSteerSms.BackInfoSteerSms.MotorConfig1.MotorType_ui8 = 0;
            // After the wrap the value is always between 0 and 3. Each of those has a case, so the
            // label is updated on every press.
            switch (_BackInfoSteerSms.BackInfoSteerSms.MotorConfig1.MotorType_ui8)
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

        /// <summary>
        /// Truncated to a whole byte. No page refresh is called here, so the display is not redrawn
        /// by this handler.
        /// </summary>
        private void SetMinPwmOut(object sender, EventArgs e) // Motor conf 1 MinPwmOut_ui8
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.MotorConfig1.MinPwmOut_ui8 = (byte)Convert.ToSingle(enterDatoTitleMinPwmOut.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 151, 152);
            }
        }

        /// <summary>
        /// Only 0 switches to 1. Any other value, including one loaded from elsewhere, switches to
        /// 0, and the label then follows the stored value.
        /// </summary>
        private void ToggleTemperatureControl(object sender, EventArgs e) // IMU conf 1 EnableTemperatureControl_ui8
        {
            if (_BackInfoSteerSms.BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8 == 0)
            {
                _BackInfoSteerSms.BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8 = 1;
            }
            else
            {
                _BackInfoSteerSms.BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8 = 0;
            }
            if (_BackInfoSteerSms.BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8 == 1) enterDatoTitleTemperatureControl.DataText = "Ligado";
            else enterDatoTitleTemperatureControl.DataText = "Desligado";
        }

        /// <summary>
        /// Parses a float and truncates it to a byte: 45.8 is stored as 45. No refresh is called
        /// afterwards.
        /// </summary>
        private void SetTemperatureSetPoint(object sender, EventArgs e) // IMU conf 1 TemperatureSetPoint_ui8
        {
            try
            {
                float Dado;
                Dado = Convert.ToSingle(enterDatoTitleTemperatureSetPoint.DataText);
                _BackInfoSteerSms.BackInfoSteerSms.IMUconfig1.TemperatureSetPoint_ui8 = (byte)Dado;
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }            
        }

        /// <summary>
        /// Cycles through 0, 1 and 2 like CycleCoordinatesPosition. ReadToolConfig2Buffer fills
        /// this field from byte 1 of page 11.
        /// </summary>
        private void CycleVehicleType(object sender, EventArgs e)//Steer tool 2 TypeVehicule_i8
        {
            _BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.TypeVehicule_i8++;
            if (_BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.TypeVehicule_i8 > 2) _BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.TypeVehicule_i8 = 0;
            RefreshToolPages();           
        }

        /// <summary>
        /// Persists the shared object first, then redisplays the tool page 2 and page 3 views.
        /// </summary>
        private void SaveAllConfigs(object sender, EventArgs e)
        {
            _BackInfoSteerSms.BackInfoSteerSms.SaveToRegistry();
            ShowToolConfig2Page();
            ShowToolConfig3Page();
        }

        /// <summary>
        /// Reads page 11 and then page 12, each through its own modal dialog. It then refreshes the
        /// filter and tool pages from whatever was stored.
        /// </summary>
        private void ReadToolAndMountingConfigs(object sender, EventArgs e)//Read Button
        {
            ReadToolConfig2Buffer();
            ReadToolConfig3Buffer();
            RefreshFilterPages();
            RefreshToolPages();
        }

        /// <summary>
        /// The field changes only when EditNumber returns true. Dato is then parsed with
        /// Convert.ToByte, which rejects fractions and values outside 0 to 255.
        /// </summary>
        private void EditMinVelocity(object sender, EventArgs e)//Engage config 1 MinVelocity_ui8
        {
            if (teclaConfIbTdMinVelocity.EditNumber(StringTable.Get(-1630808286), teclaConfIbTdMinVelocity.Dato) == true)
            {
                try
                {
                    _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MinVelocity_ui8 = Convert.ToByte(teclaConfIbTdMinVelocity.Dato);
                }
                catch
                {
                    mensajes.MostrarOK(sourceAddress, 75, 7);
                }
            }
        }

        /// <summary>
        /// Signed offset in hundredths: -1.5 becomes -150. The short covers -327.68 to 327.67.
        /// Nothing is stored unless EditNumber returns true.
        /// </summary>
        private void EditPitchOffset(object sender, EventArgs e) //Mounting 1 PitchOffset_i16
        {
            if (teclaConfIbTdPitchOffset.EditNumber(StringTable.Get(-1630808286), teclaConfIbTdPitchOffset.Dato) == true)
            {
                try
                {
                    float Dado;
                    Dado = Convert.ToSingle(teclaConfIbTdPitchOffset.Dato);
                    _BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.PitchOffset_i16 = (short)(Dado * 100);
                }
                catch
                {
                    mensajes.MostrarOK(sourceAddress, 75, 7);
                }
            }
        }

        /// <summary>
        /// Uses the strict Convert.ToByte, so fractional or out-of-range text is reported instead
        /// of truncated. ReadToolConfig3Buffer fills this field from byte 2 of page 12.
        /// </summary>
        private void SetSteeringPlay(object sender, EventArgs e) // Steer tool 3 SteeringPlay_ui8 
        {
            try
            {
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig3.SteeringPlay_ui8 = Convert.ToByte(enterDatoTitleSteeringPlay.DataText);
            }
            catch
            {
                mensajes.MostrarOK(sourceAddress, 75, 7);
            }
            RefreshToolPages();
        }

        /// <summary>
        /// Page 1 layout: byte 0 is not read, bytes 1 to 3 are single-byte fields, bytes 4 and 5
        /// form a ushort, and bytes 6 and 7 are single bytes.
        /// </summary>
        private void ReadEngageConfig1Buffer() // Engage config 1 MaxAngle_i8,MinVelocity_ui8,MaxVelocity_ui8,MaxDistance_ui16,InterpolationHighVel_ui8,InterpolationLowVel_ui8
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 1, StringTable.Get(-1630808265));
            // The dialog's shared handler is attached to the page-1 event before ShowDialog. The
            // modal call blocks, so the reply has to be handled while the dialog is open.
            getBuffer.guruCom1.EventCcFFC0P01 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            // When ResuRedy is false nothing is copied, and every field keeps its previous value.
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxAngle_i8 = getBuffer.ResuBuff[1];
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MinVelocity_ui8 = getBuffer.ResuBuff[2];
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxVelocity_ui8 = getBuffer.ResuBuff[3];
                // BitConverter reads the two bytes in the platform's byte order. On a
                // little-endian machine, 0x2C at index 4 and 0x01 at index 5 give 300.
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxDistance_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.InterpolationHighVel_ui8 = getBuffer.ResuBuff[6];
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.InterpolationLowVel_ui8 = getBuffer.ResuBuff[7];
            }
            // Runs whether or not data arrived, so the dialog is closed on both paths.
            getBuffer.Close();
        }

        /// <summary>
        /// Page 2 layout: a byte at 1, then three ushorts at bytes 2-3, 4-5 and 6-7.
        /// </summary>
        private void ReadEngageConfig2Buffer() // Engage config 2 EngagedMaxAngle_ui8,EngagedMaxDistance_ui16,EngagedDistanceGoalPointHighVel_ui16,EngagedDistanceGoalPointLowVel_ui16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 2, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P02 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedMaxAngle_ui8 = getBuffer.ResuBuff[1];
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedMaxDistance_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 3 carries a single field at byte 1.
        /// </summary>
        private void ReadEngageConfig3Buffer() // Engage config 3 EngagedMaxAngularVelocity_ui8
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 3, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P03 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig3.EngagedMaxAngularVelocity_ui8 = getBuffer.ResuBuff[1];
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 4 layout: bytes 0 and 1 are not read, and three ushorts sit at 2, 4 and 6. The
        /// event name ends in 04 to match the page number.
        /// </summary>
        private void ReadEngageConfig4Buffer() // Engage config 4 OnApproachDistanceGoalPointMinHighVel_ui16,OnApproachDistanceGoalPointMaxHighVel_ui16,OnApproachDistanceGoalPointMinLowVel_ui16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 4, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P04 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 5 carries one ushort at bytes 2 and 3.
        /// </summary>
        private void ReadEngageConfig5Buffer() // Engage config 5 OnApproachDistanceGoalPointMaxLowVel_ui16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 5, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P05 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 6 layout: single bytes at 1 to 3, a ushort at 4 and 5, byte 6 not read, and a
        /// single byte at 7.
        /// </summary>
        private void ReadSteeringConfig1Buffer() // Steering settings 1 MinVelocity_i8,MaxCurrent_i8,TypeSteerControl_ui8,MotorMountingGain_ui16,TypeOnApproachControl_ui8
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 6, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P06 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MinVelocity_i8 = getBuffer.ResuBuff[1];
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MaxCurrent_i8 = getBuffer.ResuBuff[2];
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeSteerControl_ui8 = getBuffer.ResuBuff[3];
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeOnApproachControl_ui8 = getBuffer.ResuBuff[7];
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 7 layout: two ushorts at 2 and 4, then a single byte at 6.
        /// </summary>
        private void ReadSteeringConfig2Buffer() // Steering settings 2 MotorLimitDegree_ui16,HeadingLimitDegree_ui16,CoordinatesPosition_ui8
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 7, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P07 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.MotorLimitDegree_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.HeadingLimitDegree_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8 = getBuffer.ResuBuff[6];
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 8 holds the three filter values as ushorts at 2, 4 and 6, in the scaled units the
        /// filter setters write.
        /// </summary>
        private void ReadFilterConfig1Buffer() // Filter AlphaSpeed_ui16,AlphaHeading_ui16,MinDistanceToGetHeading_ui16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 8, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P08 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.AlphaSpeed_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.AlphaHeading_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.MinDistanceToGetHeading_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 9 carries one ushort at bytes 2 and 3.
        /// </summary>
        private void ReadPatternConfig1Buffer() // Pattern MinDistanceAB_ui16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 9, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P09 += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.PatternConfig1.MinDistanceAB_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 10, whose event suffix is 0A, uses a different StringTable key from most readers.
        /// It holds three ushorts at 2, 4 and 6.
        /// </summary>
        private void ReadToolConfig1Buffer() // Steer tool 1 Width_ui16,AntennaHeight_ui16,AntennaDistanceToAxisFix_ui16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 10, StringTable.Get(-1630808544));
            getBuffer.guruCom1.EventCcFFC0P0A += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.Width_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.AntennaDistanceToAxisFix_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 11 mixes a single byte at 1 with signed and unsigned 16-bit values. ToInt16 turns
        /// bytes 0xFF 0xFF into -1.
        /// </summary>
        private void ReadToolConfig2Buffer() // Steer tool 2 TypeVehicule_i8,AntennaOffsetLeftRight_i16,DistanceBetweeenAxis_ui16,ImplementOffsetLeftRight_i16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 11, StringTable.Get(-1630808544));
            getBuffer.guruCom1.EventCcFFC0P0B += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.TypeVehicule_i8 = getBuffer.ResuBuff[1];
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16 = BitConverter.ToInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.DistanceBetweeenAxis_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16 = BitConverter.ToInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 12 holds two single-byte fields at 1 and 2.
        /// </summary>
        private void ReadToolConfig3Buffer() // Steer tool 3 MaxSteerAngle_ui8,SteeringPlay_ui8
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 12, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P0C += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig3.MaxSteerAngle_ui8 = getBuffer.ResuBuff[1];
                _BackInfoSteerSms.BackInfoSteerSms.ToolConfig3.SteeringPlay_ui8 = getBuffer.ResuBuff[2];
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 13 layout: a byte at 1, a signed 16-bit value at 2 and 3, a byte at 4, byte 5 not
        /// read, and a signed value at 6 and 7.
        /// </summary>
        private void ReadMountingConfig1Buffer() // Mounting 1 TypeMounting_ui8,RollOffset_i16,TypeIMUcompensation_ui8,PitchOffset_i16
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 13, StringTable.Get(-1630808366));
            getBuffer.guruCom1.EventCcFFC0P0D += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.TypeMounting_ui8 = getBuffer.ResuBuff[1];
                _BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.RollOffset_i16 = BitConverter.ToInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.TypeIMUcompensation_ui8 = getBuffer.ResuBuff[4];
                _BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.PitchOffset_i16 = BitConverter.ToInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 14 holds three ushort gains at 2, 4 and 6, in the ×100 units the Stanley setters
        /// write.
        /// </summary>
        private void ReadStanleyConfig1Buffer() // Stanley gains
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 14, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P0E += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.IntegralGainAB_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }

        /// <summary>
        /// Page 15 layout: a byte at 1, then three ushorts at 2, 4 and 6. This is the last page
        /// index used by these readers.
        /// </summary>
        private void ReadCorrHeading2Buffer() // Correction heading 2
        {
            PilotGetBufferSms getBuffer = new PilotGetBufferSms(GuruCom.CC.PGN_CONFIGURE_COMMAND, 15, StringTable.Get(-1630808265));
            getBuffer.guruCom1.EventCcFFC0P0F += new EventHandler<GuruCom.MyEventArgsBuffer>(getBuffer.pilotCom1_EventCcFFC0P00);
            getBuffer.ShowDialog();
            if (getBuffer.ResuRedy)
            {
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.YawRateLimit_ui8 = getBuffer.ResuBuff[1];
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 2);
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 4);
                _BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.GainMotor_ui16 = BitConverter.ToUInt16(getBuffer.ResuBuff, 6);
            }
            getBuffer.Close();
        }
    }
}
