/*
 * Keeps the steering controller's settings in static fields grouped in nested classes and moves
 * them between memory and the registry. GetInfoFromRegistry parses 51 string entries into the
 * fields, SaveToRegistry writes all 51 back as decimal text, and ValoresFabrica sets all 51 to 0.
 * A read that fails on any entry resets every field and saves, showing the error first if asked.
 * The three methods walk the fields in the same order, group by group. Each registry value is
 * named "Group.Field", so the nested classes act as name prefixes in the store and as namespaces
 * in code.
 */
using _MensajesPro;
using Microsoft.Win32;
using System;

namespace _BackInfoSteerSms
{
    /// <summary>
    /// Settings of the SMS steering controller, grouped as the configuration frames it takes. All
    /// members are static, so the whole process shares one copy. They are stored under RegistryName,
    /// one string value per field. The suffix tells the frame's field size; the _i8 fields travel as
    /// plain bytes.
    /// </summary>
    public static class BackInfoSteerSms
    {
        /// <summary>
        /// Key name under HKEY_USERS that holds the 51 values; SaveToRegistry creates it when it is
        /// missing.
        /// </summary>
        public const string RegistryName = "BackInfoSteerSms";

        /// <summary>
        /// Six fields stored as EngageConfig1.*. All are bytes (0 to 255) except MaxDistance_ui16,
        /// a ushort (0 to 65535).
        /// </summary>
        public static class EngageConfig1
        {
            public static byte InterpolationHighVel_ui8;
            public static byte InterpolationLowVel_ui8;
            /// <summary>
            /// Declared byte despite the _i8 suffix, so its stored text must be 0 to 255. "200"
            /// round-trips, while "-5" makes Convert.ToByte throw and the whole read resets.
            /// </summary>
            public static byte MaxAngle_i8;
            public static ushort MaxDistance_ui16;
            public static byte MaxVelocity_ui8;
            public static byte MinVelocity_ui8;
        }

        /// <summary>
        /// Four fields stored as EngageConfig2.*: three ushort distances and one byte angle.
        /// </summary>
        public static class EngageConfig2
        {
            public static ushort EngagedDistanceGoalPointHighVel_ui16;
            public static ushort EngagedDistanceGoalPointLowVel_ui16;
            public static byte EngagedMaxAngle_ui8;
            public static ushort EngagedMaxDistance_ui16;
        }

        /// <summary>
        /// A group with a single byte field, still saved under its own prefix as
        /// EngageConfig3.EngagedMaxAngularVelocity_ui8.
        /// </summary>
        public static class EngageConfig3
        {
            public static byte EngagedMaxAngularVelocity_ui8;
        }

        /// <summary>
        /// Three ushorts. The fourth on-approach distance sits alone in EngageConfig5, so the four
        /// are saved under two prefixes.
        /// </summary>
        public static class EngageConfig4
        {
            public static ushort OnApproachDistanceGoalPointMaxHighVel_ui16;
            public static ushort OnApproachDistanceGoalPointMinHighVel_ui16;
            public static ushort OnApproachDistanceGoalPointMinLowVel_ui16;
        }

        public static class EngageConfig5
        {
            public static ushort OnApproachDistanceGoalPointMaxLowVel_ui16;
        }

        /// <summary>
        /// Five fields stored as SteeringConfig1.*: MotorMountingGain_ui16 is a ushort and the rest
        /// are bytes.
        /// </summary>
        public static class SteeringConfig1
        {
            /// <summary>
            /// Both _i8 fields here are byte typed, read with Convert.ToByte, and limited to 0 to
            /// 255 like the _ui8 ones.
            /// </summary>
            public static byte MaxCurrent_i8;
            public static byte MinVelocity_i8;
            public static ushort MotorMountingGain_ui16;
            /// <summary>
            /// The type fields hold plain numbers. Nothing here maps them to named choices, so any
            /// byte read from the store is kept.
            /// </summary>
            public static byte TypeOnApproachControl_ui8;
            public static byte TypeSteerControl_ui8;
        }

        /// <summary>
        /// Three fields: one byte and two ushort limits.
        /// </summary>
        public static class SteeringConfig2
        {
            public static byte CoordinatesPosition_ui8;
            /// <summary>
            /// A ushort, so a negative limit cannot be held; "-1" in the store makes the read reset
            /// every field.
            /// </summary>
            public static ushort HeadingLimitDegree_ui16;
            public static ushort MotorLimitDegree_ui16;
        }

        /// <summary>
        /// Three ushorts stored as FilterConfig1.*.
        /// </summary>
        public static class FilterConfig1
        {
            public static ushort AlphaHeading_ui16;
            public static ushort AlphaSpeed_ui16;
            public static ushort MinDistanceToGetHeading_ui16;
        }

        /// <summary>
        /// One ushort, stored as PatternConfig1.MinDistanceAB_ui16.
        /// </summary>
        public static class PatternConfig1
        {
            public static ushort MinDistanceAB_ui16;
        }

        /// <summary>
        /// Three ushorts stored as ToolConfig1.*.
        /// </summary>
        public static class ToolConfig1
        {
            public static ushort AntennaDistanceToAxisFix_ui16;
            public static ushort AntennaHeight_ui16;
            public static ushort Width_ui16;
        }

        /// <summary>
        /// The only group that mixes signed and unsigned 16-bit fields, so some of its stored text
        /// may start with a minus sign.
        /// </summary>
        public static class ToolConfig2
        {
            /// <summary>
            /// A short, so it holds -32768 to 32767: -120 is written as "-120" and Convert.ToInt16
            /// reads it back unchanged.
            /// </summary>
            public static short AntennaOffsetLeftRight_i16;
            /// <summary>
            /// The registry name repeats the field's spelling exactly; changing the string makes
            /// entries already stored read as 0.
            /// </summary>
            public static ushort DistanceBetweeenAxis_ui16;
            public static short ImplementOffsetLeftRight_i16;
            /// <summary>
            /// Another byte field with an _i8 suffix, limited to 0 to 255.
            /// </summary>
            public static byte TypeVehicule_i8;
        }

        /// <summary>
        /// Two bytes stored as ToolConfig3.*.
        /// </summary>
        public static class ToolConfig3
        {
            public static byte MaxSteerAngle_ui8;
            public static byte SteeringPlay_ui8;
        }

        /// <summary>
        /// Two signed 16-bit offsets and two byte type selectors, stored as MountingConfig1.*.
        /// </summary>
        public static class MountingConfig1
        {
            /// <summary>
            /// Signed like the tool offsets, so negative values survive the save and the read.
            /// </summary>
            public static short PitchOffset_i16;
            public static short RollOffset_i16;
            public static byte TypeIMUcompensation_ui8;
            public static byte TypeMounting_ui8;
        }

        /// <summary>
        /// Three ushort gains stored as StanleyConfig1.*.
        /// </summary>
        public static class StanleyConfig1
        {
            /// <summary>
            /// Shares its name with CorrHeading2.DistanceErrorGain_ui16, as HeadingErrorGain_ui16
            /// does with its twin. Only the group prefix in the value name keeps the two entries
            /// apart, so both prefixes must stay.
            /// </summary>
            public static ushort DistanceErrorGain_ui16;
            public static ushort HeadingErrorGain_ui16;
            public static ushort IntegralGainAB_ui16;
        }

        /// <summary>
        /// Three ushort gains and one byte limit, stored as CorrHeading2.*.
        /// </summary>
        public static class CorrHeading2
        {
            public static ushort DistanceErrorGain_ui16;
            public static ushort GainMotor_ui16;
            public static ushort HeadingErrorGain_ui16;
            public static byte YawRateLimit_ui8;
        }

        /// <summary>
        /// Two bytes stored as MotorConfig1.*.
        /// </summary>
        public static class MotorConfig1
        {
            public static byte MinPwmOut_ui8;
            public static byte MotorType_ui8;
        }

        /// <summary>
        /// Two bytes stored as IMUconfig1.*; the prefix keeps the lower-case "config" of the class
        /// name.
        /// </summary>
        public static class IMUconfig1
        {
            /// <summary>
            /// Stored as a byte, so any value from 0 to 255 loads; nothing here limits it to 0 or
            /// 1.
            /// </summary>
            public static byte EnableTemperatureControl_ui8;
            public static byte TemperatureSetPoint_ui8;
        }

        /// <summary>
        /// TriggerMsn only decides whether the read failure is shown. A missing key, or an entry that
        /// does not convert, resets every setting to its factory value and saves them. A missing entry
        /// reads as 0.
        /// </summary>
        public static void GetInfoFromRegistry(bool TriggerMsn)
        {
            // All 51 reads share one try block. A failure on any one, such as the 40th, discards
            // the 39 already read, because the catch overwrites every field with 0.
            try
            {
                // OpenSubKey returns null when the key is missing, so the first GetValue throws
                // and the catch handles a first run like any other failure.
                RegistryKey key = Registry.Users.OpenSubKey(RegistryName);
                // Only text that fails to parse or to fit reaches the catch: "300" for this byte
                // overflows, and "12a" is a format error.
                EngageConfig1.InterpolationHighVel_ui8 = Convert.ToByte((string)key.GetValue("EngageConfig1.InterpolationHighVel_ui8"));
                EngageConfig1.InterpolationLowVel_ui8 = Convert.ToByte((string)key.GetValue("EngageConfig1.InterpolationLowVel_ui8"));
                EngageConfig1.MaxAngle_i8 = Convert.ToByte((string)key.GetValue("EngageConfig1.MaxAngle_i8"));
                EngageConfig1.MaxDistance_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig1.MaxDistance_ui16"));
                EngageConfig1.MaxVelocity_ui8 = Convert.ToByte((string)key.GetValue("EngageConfig1.MaxVelocity_ui8"));
                EngageConfig1.MinVelocity_ui8 = Convert.ToByte((string)key.GetValue("EngageConfig1.MinVelocity_ui8"));
                EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig2.EngagedDistanceGoalPointHighVel_ui16"));
                EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig2.EngagedDistanceGoalPointLowVel_ui16"));
                EngageConfig2.EngagedMaxAngle_ui8 = Convert.ToByte((string)key.GetValue("EngageConfig2.EngagedMaxAngle_ui8"));
                EngageConfig2.EngagedMaxDistance_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig2.EngagedMaxDistance_ui16"));
                EngageConfig3.EngagedMaxAngularVelocity_ui8 = Convert.ToByte((string)key.GetValue("EngageConfig3.EngagedMaxAngularVelocity_ui8"));
                EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16"));
                EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16"));
                EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16"));
                EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 = Convert.ToUInt16((string)key.GetValue("EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16"));
                SteeringConfig1.MaxCurrent_i8 = Convert.ToByte((string)key.GetValue("SteeringConfig1.MaxCurrent_i8"));
                SteeringConfig1.MinVelocity_i8 = Convert.ToByte((string)key.GetValue("SteeringConfig1.MinVelocity_i8"));
                SteeringConfig1.MotorMountingGain_ui16 = Convert.ToUInt16((string)key.GetValue("SteeringConfig1.MotorMountingGain_ui16"));
                SteeringConfig1.TypeOnApproachControl_ui8 = Convert.ToByte((string)key.GetValue("SteeringConfig1.TypeOnApproachControl_ui8"));
                SteeringConfig1.TypeSteerControl_ui8 = Convert.ToByte((string)key.GetValue("SteeringConfig1.TypeSteerControl_ui8"));
                SteeringConfig2.CoordinatesPosition_ui8 = Convert.ToByte((string)key.GetValue("SteeringConfig2.CoordinatesPosition_ui8"));
                SteeringConfig2.HeadingLimitDegree_ui16 = Convert.ToUInt16((string)key.GetValue("SteeringConfig2.HeadingLimitDegree_ui16"));
                SteeringConfig2.MotorLimitDegree_ui16 = Convert.ToUInt16((string)key.GetValue("SteeringConfig2.MotorLimitDegree_ui16"));
                FilterConfig1.AlphaHeading_ui16 = Convert.ToUInt16((string)key.GetValue("FilterConfig1.AlphaHeading_ui16"));
                FilterConfig1.AlphaSpeed_ui16 = Convert.ToUInt16((string)key.GetValue("FilterConfig1.AlphaSpeed_ui16"));
                FilterConfig1.MinDistanceToGetHeading_ui16 = Convert.ToUInt16((string)key.GetValue("FilterConfig1.MinDistanceToGetHeading_ui16"));
                PatternConfig1.MinDistanceAB_ui16 = Convert.ToUInt16((string)key.GetValue("PatternConfig1.MinDistanceAB_ui16"));
                ToolConfig1.AntennaDistanceToAxisFix_ui16 = Convert.ToUInt16((string)key.GetValue("ToolConfig1.AntennaDistanceToAxisFix_ui16"));
                ToolConfig1.AntennaHeight_ui16 = Convert.ToUInt16((string)key.GetValue("ToolConfig1.AntennaHeight_ui16"));
                ToolConfig1.Width_ui16 = Convert.ToUInt16((string)key.GetValue("ToolConfig1.Width_ui16"));
                ToolConfig2.AntennaOffsetLeftRight_i16 = Convert.ToInt16((string)key.GetValue("ToolConfig2.AntennaOffsetLeftRight_i16"));
                ToolConfig2.DistanceBetweeenAxis_ui16 = Convert.ToUInt16((string)key.GetValue("ToolConfig2.DistanceBetweeenAxis_ui16"));
                ToolConfig2.ImplementOffsetLeftRight_i16 = Convert.ToInt16((string)key.GetValue("ToolConfig2.ImplementOffsetLeftRight_i16"));
                ToolConfig2.TypeVehicule_i8 = Convert.ToByte((string)key.GetValue("ToolConfig2.TypeVehicule_i8"));
                ToolConfig3.MaxSteerAngle_ui8 = Convert.ToByte((string)key.GetValue("ToolConfig3.MaxSteerAngle_ui8"));
                ToolConfig3.SteeringPlay_ui8 = Convert.ToByte((string)key.GetValue("ToolConfig3.SteeringPlay_ui8"));
                MountingConfig1.PitchOffset_i16 = Convert.ToInt16((string)key.GetValue("MountingConfig1.PitchOffset_i16"));
                MountingConfig1.RollOffset_i16 = Convert.ToInt16((string)key.GetValue("MountingConfig1.RollOffset_i16"));
                MountingConfig1.TypeIMUcompensation_ui8 = Convert.ToByte((string)key.GetValue("MountingConfig1.TypeIMUcompensation_ui8"));
                MountingConfig1.TypeMounting_ui8 = Convert.ToByte((string)key.GetValue("MountingConfig1.TypeMounting_ui8"));
                StanleyConfig1.DistanceErrorGain_ui16 = Convert.ToUInt16((string)key.GetValue("StanleyConfig1.DistanceErrorGain_ui16"));
                StanleyConfig1.HeadingErrorGain_ui16 = Convert.ToUInt16((string)key.GetValue("StanleyConfig1.HeadingErrorGain_ui16"));
                StanleyConfig1.IntegralGainAB_ui16 = Convert.ToUInt16((string)key.GetValue("StanleyConfig1.IntegralGainAB_ui16"));
                CorrHeading2.DistanceErrorGain_ui16 = Convert.ToUInt16((string)key.GetValue("CorrHeading2.DistanceErrorGain_ui16"));
                CorrHeading2.GainMotor_ui16 = Convert.ToUInt16((string)key.GetValue("CorrHeading2.GainMotor_ui16"));
                CorrHeading2.HeadingErrorGain_ui16 = Convert.ToUInt16((string)key.GetValue("CorrHeading2.HeadingErrorGain_ui16"));
                CorrHeading2.YawRateLimit_ui8 = Convert.ToByte((string)key.GetValue("CorrHeading2.YawRateLimit_ui8"));
                MotorConfig1.MinPwmOut_ui8 = Convert.ToByte((string)key.GetValue("MotorConfig1.MinPwmOut_ui8"));
                MotorConfig1.MotorType_ui8 = Convert.ToByte((string)key.GetValue("MotorConfig1.MotorType_ui8"));
                IMUconfig1.EnableTemperatureControl_ui8 = Convert.ToByte((string)key.GetValue("IMUconfig1.EnableTemperatureControl_ui8"));
                IMUconfig1.TemperatureSetPoint_ui8 = Convert.ToByte((string)key.GetValue("IMUconfig1.TemperatureSetPoint_ui8"));
                key.Close();
            }
            catch (Exception ex)
            {
                // With TriggerMsn false the reset is silent, and the caller gets no sign that the
                // values are now zeros.
                if (TriggerMsn)
                {
                    // The dialog shows the key name and the exception text, and blocks until it is
                    // closed.
                    CMensajeOK cMensajeOK = new CMensajeOK(RegistryName, ex.Message);
                    cMensajeOK.ShowDialog();
                    cMensajeOK.Dispose();
                }
                // Zeroes before saving so the store gets the same values memory now holds; the
                // next read then finds every entry and succeeds.
                ValoresFabrica();
                // If this save also fails, SaveToRegistry shows its own dialog, so with TriggerMsn
                // true a broken store can give two dialogs in a row.
                SaveToRegistry();
            }
        }

        public static void SaveToRegistry()
        {
            // Writes all 51 values in the read order, each as decimal text, over whatever is
            // stored; entries not in this list are left as they are.
            try
            {
                // CreateSubKey opens the key for writing and creates it if needed.
                RegistryKey key = Registry.Users.CreateSubKey(RegistryName);
                // Bytes and ushorts are written as plain digits, and shorts get a leading minus
                // when negative; GetInfoFromRegistry parses the same forms.
                key.SetValue("EngageConfig1.InterpolationHighVel_ui8", Convert.ToString(EngageConfig1.InterpolationHighVel_ui8));
                key.SetValue("EngageConfig1.InterpolationLowVel_ui8", Convert.ToString(EngageConfig1.InterpolationLowVel_ui8));
                key.SetValue("EngageConfig1.MaxAngle_i8", Convert.ToString(EngageConfig1.MaxAngle_i8));
                key.SetValue("EngageConfig1.MaxDistance_ui16", Convert.ToString(EngageConfig1.MaxDistance_ui16));
                key.SetValue("EngageConfig1.MaxVelocity_ui8", Convert.ToString(EngageConfig1.MaxVelocity_ui8));
                key.SetValue("EngageConfig1.MinVelocity_ui8", Convert.ToString(EngageConfig1.MinVelocity_ui8));
                key.SetValue("EngageConfig2.EngagedDistanceGoalPointHighVel_ui16", Convert.ToString(EngageConfig2.EngagedDistanceGoalPointHighVel_ui16));
                key.SetValue("EngageConfig2.EngagedDistanceGoalPointLowVel_ui16", Convert.ToString(EngageConfig2.EngagedDistanceGoalPointLowVel_ui16));
                key.SetValue("EngageConfig2.EngagedMaxAngle_ui8", Convert.ToString(EngageConfig2.EngagedMaxAngle_ui8));
                key.SetValue("EngageConfig2.EngagedMaxDistance_ui16", Convert.ToString(EngageConfig2.EngagedMaxDistance_ui16));
                key.SetValue("EngageConfig3.EngagedMaxAngularVelocity_ui8", Convert.ToString(EngageConfig3.EngagedMaxAngularVelocity_ui8));
                key.SetValue("EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16", Convert.ToString(EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16));
                key.SetValue("EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16", Convert.ToString(EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16));
                key.SetValue("EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16", Convert.ToString(EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16));
                key.SetValue("EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16", Convert.ToString(EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16));
                key.SetValue("SteeringConfig1.MaxCurrent_i8", Convert.ToString(SteeringConfig1.MaxCurrent_i8));
                key.SetValue("SteeringConfig1.MinVelocity_i8", Convert.ToString(SteeringConfig1.MinVelocity_i8));
                key.SetValue("SteeringConfig1.MotorMountingGain_ui16", Convert.ToString(SteeringConfig1.MotorMountingGain_ui16));
                key.SetValue("SteeringConfig1.TypeOnApproachControl_ui8", Convert.ToString(SteeringConfig1.TypeOnApproachControl_ui8));
                key.SetValue("SteeringConfig1.TypeSteerControl_ui8", Convert.ToString(SteeringConfig1.TypeSteerControl_ui8));
                key.SetValue("SteeringConfig2.CoordinatesPosition_ui8", Convert.ToString(SteeringConfig2.CoordinatesPosition_ui8));
                key.SetValue("SteeringConfig2.HeadingLimitDegree_ui16", Convert.ToString(SteeringConfig2.HeadingLimitDegree_ui16));
                key.SetValue("SteeringConfig2.MotorLimitDegree_ui16", Convert.ToString(SteeringConfig2.MotorLimitDegree_ui16));
                key.SetValue("FilterConfig1.AlphaHeading_ui16", Convert.ToString(FilterConfig1.AlphaHeading_ui16));
                key.SetValue("FilterConfig1.AlphaSpeed_ui16", Convert.ToString(FilterConfig1.AlphaSpeed_ui16));
                key.SetValue("FilterConfig1.MinDistanceToGetHeading_ui16", Convert.ToString(FilterConfig1.MinDistanceToGetHeading_ui16));
                key.SetValue("PatternConfig1.MinDistanceAB_ui16", Convert.ToString(PatternConfig1.MinDistanceAB_ui16));
                key.SetValue("ToolConfig1.AntennaDistanceToAxisFix_ui16", Convert.ToString(ToolConfig1.AntennaDistanceToAxisFix_ui16));
                key.SetValue("ToolConfig1.AntennaHeight_ui16", Convert.ToString(ToolConfig1.AntennaHeight_ui16));
                key.SetValue("ToolConfig1.Width_ui16", Convert.ToString(ToolConfig1.Width_ui16));
                key.SetValue("ToolConfig2.AntennaOffsetLeftRight_i16", Convert.ToString(ToolConfig2.AntennaOffsetLeftRight_i16));
                key.SetValue("ToolConfig2.DistanceBetweeenAxis_ui16", Convert.ToString(ToolConfig2.DistanceBetweeenAxis_ui16));
                key.SetValue("ToolConfig2.ImplementOffsetLeftRight_i16", Convert.ToString(ToolConfig2.ImplementOffsetLeftRight_i16));
                key.SetValue("ToolConfig2.TypeVehicule_i8", Convert.ToString(ToolConfig2.TypeVehicule_i8));
                key.SetValue("ToolConfig3.MaxSteerAngle_ui8", Convert.ToString(ToolConfig3.MaxSteerAngle_ui8));
                key.SetValue("ToolConfig3.SteeringPlay_ui8", Convert.ToString(ToolConfig3.SteeringPlay_ui8));
                key.SetValue("MountingConfig1.PitchOffset_i16", Convert.ToString(MountingConfig1.PitchOffset_i16));
                key.SetValue("MountingConfig1.RollOffset_i16", Convert.ToString(MountingConfig1.RollOffset_i16));
                key.SetValue("MountingConfig1.TypeIMUcompensation_ui8", Convert.ToString(MountingConfig1.TypeIMUcompensation_ui8));
                key.SetValue("MountingConfig1.TypeMounting_ui8", Convert.ToString(MountingConfig1.TypeMounting_ui8));
                key.SetValue("StanleyConfig1.DistanceErrorGain_ui16", Convert.ToString(StanleyConfig1.DistanceErrorGain_ui16));
                key.SetValue("StanleyConfig1.HeadingErrorGain_ui16", Convert.ToString(StanleyConfig1.HeadingErrorGain_ui16));
                key.SetValue("StanleyConfig1.IntegralGainAB_ui16", Convert.ToString(StanleyConfig1.IntegralGainAB_ui16));
                key.SetValue("CorrHeading2.DistanceErrorGain_ui16", Convert.ToString(CorrHeading2.DistanceErrorGain_ui16));
                key.SetValue("CorrHeading2.GainMotor_ui16", Convert.ToString(CorrHeading2.GainMotor_ui16));
                key.SetValue("CorrHeading2.HeadingErrorGain_ui16", Convert.ToString(CorrHeading2.HeadingErrorGain_ui16));
                key.SetValue("CorrHeading2.YawRateLimit_ui8", Convert.ToString(CorrHeading2.YawRateLimit_ui8));
                key.SetValue("MotorConfig1.MinPwmOut_ui8", Convert.ToString(MotorConfig1.MinPwmOut_ui8));
                key.SetValue("MotorConfig1.MotorType_ui8", Convert.ToString(MotorConfig1.MotorType_ui8));
                key.SetValue("IMUconfig1.EnableTemperatureControl_ui8", Convert.ToString(IMUconfig1.EnableTemperatureControl_ui8));
                key.SetValue("IMUconfig1.TemperatureSetPoint_ui8", Convert.ToString(IMUconfig1.TemperatureSetPoint_ui8));
                key.Close();
            }
            catch (Exception ex)
            {
                // A failure partway through is only reported. Entries already written keep their
                // new values, the rest keep their old ones, and memory is unchanged.
                CMensajeOK cMensajeOK = new CMensajeOK(RegistryName, ex.Message);
                cMensajeOK.ShowDialog();
                cMensajeOK.Dispose();
            }
        }

        /// <summary>
        /// Sets the in-memory values only. The code gives no starting values for these settings, so
        /// every field starts at 0.
        /// </summary>
        public static void ValoresFabrica()
        {
            // Static fields also start at 0 before any read, so this matters only after values
            // were loaded or changed. A new setting must be added here, in both registry lists and
            // as a field, with its value name as Group.Field.
            EngageConfig1.InterpolationHighVel_ui8 = 0;
            EngageConfig1.InterpolationLowVel_ui8 = 0;
            EngageConfig1.MaxAngle_i8 = 0;
            EngageConfig1.MaxDistance_ui16 = 0;
            EngageConfig1.MaxVelocity_ui8 = 0;
            EngageConfig1.MinVelocity_ui8 = 0;
            EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 = 0;
            EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = 0;
            EngageConfig2.EngagedMaxAngle_ui8 = 0;
            EngageConfig2.EngagedMaxDistance_ui16 = 0;
            EngageConfig3.EngagedMaxAngularVelocity_ui8 = 0;
            EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 = 0;
            EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 = 0;
            EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 = 0;
            EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 = 0;
            SteeringConfig1.MaxCurrent_i8 = 0;
            SteeringConfig1.MinVelocity_i8 = 0;
            SteeringConfig1.MotorMountingGain_ui16 = 0;
            SteeringConfig1.TypeOnApproachControl_ui8 = 0;
            SteeringConfig1.TypeSteerControl_ui8 = 0;
            SteeringConfig2.CoordinatesPosition_ui8 = 0;
            SteeringConfig2.HeadingLimitDegree_ui16 = 0;
            SteeringConfig2.MotorLimitDegree_ui16 = 0;
            FilterConfig1.AlphaHeading_ui16 = 0;
            FilterConfig1.AlphaSpeed_ui16 = 0;
            FilterConfig1.MinDistanceToGetHeading_ui16 = 0;
            PatternConfig1.MinDistanceAB_ui16 = 0;
            ToolConfig1.AntennaDistanceToAxisFix_ui16 = 0;
            ToolConfig1.AntennaHeight_ui16 = 0;
            ToolConfig1.Width_ui16 = 0;
            ToolConfig2.AntennaOffsetLeftRight_i16 = 0;
            ToolConfig2.DistanceBetweeenAxis_ui16 = 0;
            ToolConfig2.ImplementOffsetLeftRight_i16 = 0;
            ToolConfig2.TypeVehicule_i8 = 0;
            ToolConfig3.MaxSteerAngle_ui8 = 0;
            ToolConfig3.SteeringPlay_ui8 = 0;
            MountingConfig1.PitchOffset_i16 = 0;
            MountingConfig1.RollOffset_i16 = 0;
            MountingConfig1.TypeIMUcompensation_ui8 = 0;
            MountingConfig1.TypeMounting_ui8 = 0;
            StanleyConfig1.DistanceErrorGain_ui16 = 0;
            StanleyConfig1.HeadingErrorGain_ui16 = 0;
            StanleyConfig1.IntegralGainAB_ui16 = 0;
            CorrHeading2.DistanceErrorGain_ui16 = 0;
            CorrHeading2.GainMotor_ui16 = 0;
            CorrHeading2.HeadingErrorGain_ui16 = 0;
            CorrHeading2.YawRateLimit_ui8 = 0;
            MotorConfig1.MinPwmOut_ui8 = 0;
            MotorConfig1.MotorType_ui8 = 0;
            IMUconfig1.EnableTemperatureControl_ui8 = 0;
            IMUconfig1.TemperatureSetPoint_ui8 = 0;
        }
    }
}
