/*
 * Keeps one shared set of steering and vehicle configuration values in static fields and stores
 * them as strings under a subkey of the HKEY_USERS registry hive. GetInfoFromRegistry fills every
 * field from that subkey. If any step throws, it can show a message, then resets the fields with
 * ValoresFabrica and writes them straight back with SaveToRegistry. SaveToRegistry writes the
 * fields under the same value names the loader reads, paired one to one. Other code changes the
 * fields and then calls SaveToRegistry to keep the change.
 */
using static _GuruCom.GuruCom;
using static _GuruCom.GuruCom.AGC;
using static _GuruCom.GuruCom.CC;
using _MensajesPro;
using Microsoft.Win32;
using System;

namespace _BackInfoCanSteer
{
	/// <summary>
	/// Every member is static, so all code in the process sees one configuration, and a load or
	/// factory reset replaces it for every reader at once.
	/// </summary>
	public static class BackInfoCanSteer
	{
		/// <summary>
		/// These four values are loaded, saved and reset together with the outer fields, in the
		/// same registry subkey rather than a separate one.
		/// </summary>
		public static class AGC_P55
		{
			public static byte HeadlandTurn_Aggressiveness_s;

			public static ushort HeadlandSpeed_mps;

			public static ushort ActuatorSpeed;

			public static ushort ActuatorDelay;
		}

		/// <summary>
		/// Like AGC_P55, these values share the outer class's subkey and are handled by the same
		/// three methods as the other fields.
		/// </summary>
		public static class P56
		{
			public static byte bfSymmetricalHLPattern;

			public static ushort MinimumRadiusRight;

			public static ushort MinimumRadiusLeft;

			public static ushort ExitAppertureOffset;
		}

		public static ushort WheelPerimeter;

		public static ushort LaborWidth;

		public static byte LaborWidthPercent;

		public static ushort PulsesPerWheel;

		public static ushort AntennaToPivot;

		public static ushort PivotToImplement;

		public static ushort DistanceBetweenAxes;

		public static ushort AntennaToAxes;

		public static ushort AntennaHeight;

		public static ushort AntennaOffsetFromCenter;

		public static CC_VEHICLE_STEER_TYPES VehicleSteerType;

		public static ushort ImplementOffsetFromCenter;

		public static ushort PivotToImplementAxes;

		public static ushort OverlapDistance;

		public static byte UserSensitivity;

		public static AGC_VEHICLE_STEER_ACTUATOR_TYPES SteeringActuatorType;

		public static AUTOGUIDE_TERRAIN_COMPENSATIONS TerrainCompensation;

		public static byte CFG_ApproachAggressiveness;

		public static byte CFG_OnLineAggressivenessLowSpeed;

		public static byte CFG_OnLineAggressivenessHighSpeed;

		/// <summary>
		/// ValoresFabrica never assigns this field. After a failed load it keeps whatever the
		/// loader read before the failure, or 0 if nothing was read. The following SaveToRegistry
		/// then stores that value.
		/// </summary>
		public static byte WheelPotentiometerUsage;

		public static AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS MotorDisengageSensitivity;

		public static ushort MaxEngageDistance;

		public static ushort MaxEngageAngle;

		public static ushort MaxEngageSpeed;

		public static ushort CFG_SpeedValue0;

		public static ushort CFG_CabinFilterConst0;

		public static ushort CFG_HeadingFilterConst0;

		public static ushort CFG_SpeedValue1;

		public static ushort CFG_CabinFilterConst1;

		public static ushort CFG_HeadingFilterConst1;

		public static byte DemoMode;

		/// <summary>
		/// Saved as the text Convert.ToString(bool) produces, "True" or "False", which
		/// Convert.ToBoolean parses back ignoring case. Other text, such as "1", throws and sends
		/// the loader into its factory-reset path.
		/// </summary>
		public static bool bfLowSpeedEngage;

		public static bool bfBackwardsGuidance;

		public static bool bfSpeedSignSync;

		public static AUTOGUIDE_MOUNTING_POSITIONS MountingPosition;

		public static ushort RollMountingBiasAngle;

		public static AUTOGUIDE_HEADING_COMPENSATION_MODES HeadingCompMode;

		public static ushort PitchMountingBiasAngle;

		public static ushort CWFreePlayAngle;

		public static ushort CCWFreePlayAngle;

		public static ushort SteerMotorCurrent;

		public static ushort SteerMotorRiseTime;

		public static ushort SteerMotorDelayTime;

		public static ushort MaxSteerMotorSpeed;

		public static ushort CFG_MotorSpeedLow;

		public static ushort CFG_MotorSpeedHigh;

		public static ushort DD_PropLoopPosGain;

		public static ushort DD_PropLoopSpeedGain;

		public static ushort DD_PropErrorSaturation;

		/// <summary>
		/// This is the only field with an initializer. It is the first value saved and loaded, and
		/// ValoresFabrica also sets it back to 0.
		/// </summary>
		public static int ConfCanSteerPage = 0;

		/// <summary>
		/// All reads run in one try block, so the first failure skips every read after it, and the
		/// factory reset then overwrites the fields already read. TriggerMsn only decides whether
		/// the user sees a message first; the reset and the rewrite happen either way.
		/// </summary>
		public static void GetInfoFromRegistry(bool TriggerMsn)
		{
			try
			{
				// Registry.Users is the HKEY_USERS root. OpenSubKey with one argument opens the
				// subkey read-only, so writes go through SaveToRegistry, which opens it again for
				// writing.
				RegistryKey key = Registry.Users;
				// If the subkey does not exist, OpenSubKey returns null and the first GetValue
				// call throws NullReferenceException. The catch then runs the reset and the save,
				// and that save creates the subkey.
				key = key.OpenSubKey(ResourceStrings.GetString(654149067));
				// Each value must be a registry string, because a value of another type makes this
				// cast throw InvalidCastException. A missing value comes back as null, and
				// Convert.ToInt32 on a null string returns 0 without throwing. So one missing
				// entry loads as 0 instead of falling back to factory values.
				string value = (string)key.GetValue(ResourceStrings.GetString(654149077));
				ConfCanSteerPage = Convert.ToInt32(value);
				string value2 = (string)key.GetValue(ResourceStrings.GetString(654149118));
				// ushort fields accept text from 0 to 65535. Text such as "65536" or "-1" throws
				// OverflowException, while the factory value 65535 used for WheelPerimeter and
				// PulsesPerWheel reloads without error.
				WheelPerimeter = Convert.ToUInt16(value2);
				string value3 = (string)key.GetValue(ResourceStrings.GetString(654149001));
				LaborWidth = Convert.ToUInt16(value3);
				string value4 = (string)key.GetValue(ResourceStrings.GetString(654149016));
				LaborWidthPercent = Convert.ToByte(value4);
				string value5 = (string)key.GetValue(ResourceStrings.GetString(654149024));
				PulsesPerWheel = Convert.ToUInt16(value5);
				string value6 = (string)key.GetValue(ResourceStrings.GetString(654148939));
				AntennaToPivot = Convert.ToUInt16(value6);
				string value7 = (string)key.GetValue(ResourceStrings.GetString(654148950));
				PivotToImplement = Convert.ToUInt16(value7);
				string value8 = (string)key.GetValue(ResourceStrings.GetString(654148991));
				DistanceBetweenAxes = Convert.ToUInt16(value8);
				string value9 = (string)key.GetValue(ResourceStrings.GetString(654148869));
				AntennaToAxes = Convert.ToUInt16(value9);
				string value10 = (string)key.GetValue(ResourceStrings.GetString(654148881));
				AntennaHeight = Convert.ToUInt16(value10);
				string value11 = (string)key.GetValue(ResourceStrings.GetString(654148925));
				AntennaOffsetFromCenter = Convert.ToUInt16(value11);
				string value12 = (string)key.GetValue(ResourceStrings.GetString(654148831));
				// Enums are stored as their numeric value and the byte is cast straight to the
				// enum type. A number that matches no named member is therefore accepted without
				// error.
				VehicleSteerType = (CC_VEHICLE_STEER_TYPES)Convert.ToByte(value12);
				string value13 = (string)key.GetValue(ResourceStrings.GetString(654148840));
				ImplementOffsetFromCenter = Convert.ToUInt16(value13);
				string value14 = (string)key.GetValue(ResourceStrings.GetString(654148744));
				PivotToImplementAxes = Convert.ToUInt16(value14);
				string value15 = (string)key.GetValue(ResourceStrings.GetString(654148781));
				OverlapDistance = Convert.ToUInt16(value15);
				string value16 = (string)key.GetValue(ResourceStrings.GetString(654148791));
				// Byte fields go through Convert.ToByte, so stored text such as "256" throws
				// OverflowException. Like any unparseable text, that sends the whole load into the
				// catch block.
				UserSensitivity = Convert.ToByte(value16);
				string value17 = (string)key.GetValue(ResourceStrings.GetString(654148673));
				SteeringActuatorType = (AGC_VEHICLE_STEER_ACTUATOR_TYPES)Convert.ToByte(value17);
				string value18 = (string)key.GetValue(ResourceStrings.GetString(654148710));
				TerrainCompensation = (AUTOGUIDE_TERRAIN_COMPENSATIONS)Convert.ToByte(value18);
				string value19 = (string)key.GetValue(ResourceStrings.GetString(654148620));
				CFG_ApproachAggressiveness = Convert.ToByte(value19);
				// A stored "0" or a missing value gives 0 here and becomes 35, while a stored "24"
				// stays 24. A saved 0 therefore never survives a reload.
				if (CFG_ApproachAggressiveness == 0)
				{
					CFG_ApproachAggressiveness = 35;
				}
				string value20 = (string)key.GetValue(ResourceStrings.GetString(654148651));
				CFG_OnLineAggressivenessLowSpeed = Convert.ToByte(value20);
				string value21 = (string)key.GetValue(ResourceStrings.GetString(654149572));
				CFG_OnLineAggressivenessHighSpeed = Convert.ToByte(value21);
				string value22 = (string)key.GetValue(ResourceStrings.GetString(654149628));
				WheelPotentiometerUsage = Convert.ToByte(value22);
				string value23 = (string)key.GetValue(ResourceStrings.GetString(654149534));
				MotorDisengageSensitivity = (AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS)Convert.ToByte(value23);
				string value24 = (string)key.GetValue(ResourceStrings.GetString(654149566));
				MaxEngageDistance = Convert.ToUInt16(value24);
				string value25 = (string)key.GetValue(ResourceStrings.GetString(654149446));
				MaxEngageAngle = Convert.ToUInt16(value25);
				string value26 = (string)key.GetValue(ResourceStrings.GetString(654149457));
				MaxEngageSpeed = Convert.ToUInt16(value26);
				string value27 = (string)key.GetValue(ResourceStrings.GetString(654149500));
				CFG_SpeedValue0 = Convert.ToUInt16(value27);
				string value28 = (string)key.GetValue(ResourceStrings.GetString(654149382));
				CFG_CabinFilterConst0 = Convert.ToUInt16(value28);
				string value29 = (string)key.GetValue(ResourceStrings.GetString(654149418));
				CFG_HeadingFilterConst0 = Convert.ToUInt16(value29);
				string value30 = (string)key.GetValue(ResourceStrings.GetString(654149324));
				CFG_SpeedValue1 = Convert.ToUInt16(value30);
				string value31 = (string)key.GetValue(ResourceStrings.GetString(654149334));
				CFG_CabinFilterConst1 = Convert.ToUInt16(value31);
				string value32 = (string)key.GetValue(ResourceStrings.GetString(654149370));
				CFG_HeadingFilterConst1 = Convert.ToUInt16(value32);
				string value33 = (string)key.GetValue(ResourceStrings.GetString(654149276));
				DemoMode = Convert.ToByte(value33);
				string value34 = (string)key.GetValue(ResourceStrings.GetString(654149293));
				bfLowSpeedEngage = Convert.ToBoolean(value34);
				string value35 = (string)key.GetValue(ResourceStrings.GetString(654149302));
				bfBackwardsGuidance = Convert.ToBoolean(value35);
				string value36 = (string)key.GetValue(ResourceStrings.GetString(654149212));
				bfSpeedSignSync = Convert.ToBoolean(value36);
				string value37 = (string)key.GetValue(ResourceStrings.GetString(654149222));
				MountingPosition = (AUTOGUIDE_MOUNTING_POSITIONS)Convert.ToByte(value37);
				string value38 = (string)key.GetValue(ResourceStrings.GetString(654149135));
				RollMountingBiasAngle = Convert.ToUInt16(value38);
				string value39 = (string)key.GetValue(ResourceStrings.GetString(654149139));
				HeadingCompMode = (AUTOGUIDE_HEADING_COMPENSATION_MODES)Convert.ToByte(value39);
				string value40 = (string)key.GetValue(ResourceStrings.GetString(654149181));
				PitchMountingBiasAngle = Convert.ToUInt16(value40);
				string value41 = (string)key.GetValue(ResourceStrings.GetString(654148032));
				CWFreePlayAngle = Convert.ToUInt16(value41);
				string value42 = (string)key.GetValue(ResourceStrings.GetString(654148074));
				CCWFreePlayAngle = Convert.ToUInt16(value42);
				string value43 = (string)key.GetValue(ResourceStrings.GetString(654148083));
				SteerMotorCurrent = Convert.ToUInt16(value43);
				string value44 = (string)key.GetValue(ResourceStrings.GetString(654147995));
				SteerMotorRiseTime = Convert.ToUInt16(value44);
				string value45 = (string)key.GetValue(ResourceStrings.GetString(654148002));
				SteerMotorDelayTime = Convert.ToUInt16(value45);
				string value46 = (string)key.GetValue(ResourceStrings.GetString(654147912));
				MaxSteerMotorSpeed = Convert.ToUInt16(value46);
				string value47 = (string)key.GetValue(ResourceStrings.GetString(654147951));
				CFG_MotorSpeedLow = Convert.ToUInt16(value47);
				string value48 = (string)key.GetValue(ResourceStrings.GetString(654147959));
				CFG_MotorSpeedHigh = Convert.ToUInt16(value48);
				string value49 = (string)key.GetValue(ResourceStrings.GetString(654147870));
				// The nested-group fields are read from the same subkey, after the outer motor
				// fields and before the DD_ gains. This matches the order in SaveToRegistry.
				AGC_P55.HeadlandTurn_Aggressiveness_s = Convert.ToByte(value49);
				string value50 = (string)key.GetValue(ResourceStrings.GetString(654147890));
				AGC_P55.HeadlandSpeed_mps = Convert.ToUInt16(value50);
				string value51 = (string)key.GetValue(ResourceStrings.GetString(654147794));
				AGC_P55.ActuatorSpeed = Convert.ToUInt16(value51);
				string value52 = (string)key.GetValue(ResourceStrings.GetString(654147830));
				AGC_P55.ActuatorDelay = Convert.ToUInt16(value52);
				string value53 = (string)key.GetValue(ResourceStrings.GetString(654147738));
				P56.bfSymmetricalHLPattern = Convert.ToByte(value53);
				string value54 = (string)key.GetValue(ResourceStrings.GetString(654147769));
				P56.MinimumRadiusRight = Convert.ToUInt16(value54);
				string value55 = (string)key.GetValue(ResourceStrings.GetString(654147676));
				P56.MinimumRadiusLeft = Convert.ToUInt16(value55);
				string value56 = (string)key.GetValue(ResourceStrings.GetString(654147680));
				P56.ExitAppertureOffset = Convert.ToUInt16(value56);
				string value57 = (string)key.GetValue(ResourceStrings.GetString(654147586));
				DD_PropLoopPosGain = Convert.ToUInt16(value57);
				string value58 = (string)key.GetValue(ResourceStrings.GetString(654147625));
				DD_PropLoopSpeedGain = Convert.ToUInt16(value58);
				string value59 = (string)key.GetValue(ResourceStrings.GetString(654148558));
				DD_PropErrorSaturation = Convert.ToUInt16(value59);
				key.Close();
			}
			catch
			{
				// When TriggerMsn is false the failure is handled silently. When it is true, a
				// modal message blocks until the user closes it and is then disposed, before any
				// field is reset.
				if (TriggerMsn)
				{
					CMensajeOK cMensajeOK = new CMensajeOK(ResourceStrings.GetString(654148561), ResourceStrings.GetString(654148593));
					cMensajeOK.ShowDialog();
					cMensajeOK.Dispose();
				}
				// The reset must come before the save, because SaveToRegistry writes whatever the
				// fields hold. Saving first would store the partly loaded values.
				ValoresFabrica();
				// This overwrites every stored value, including the readable ones, so a single bad
				// entry resets the whole stored configuration. If this save also fails,
				// SaveToRegistry shows its own message whatever TriggerMsn is.
				SaveToRegistry();
			}
		}

		/// <summary>
		/// Writes every field as a string, in the same order and under the same value names the
		/// loader uses. A name paired with a different field here than in GetInfoFromRegistry would
		/// make a saved value reload into the wrong field.
		/// </summary>
		public static void SaveToRegistry()
		{
			try
			{
				RegistryKey key = Registry.Users;
				// CreateSubKey opens the subkey for writing and creates it if it is absent. This
				// is what builds the subkey the first time, after the loader's failure path.
				key = key.CreateSubKey(ResourceStrings.GetString(654149067));
				// Passing a string to SetValue stores a registry string value, the type the
				// loader's string casts need.
				key.SetValue(ResourceStrings.GetString(654149077), Convert.ToString(ConfCanSteerPage));
				key.SetValue(ResourceStrings.GetString(654149118), Convert.ToString(WheelPerimeter));
				key.SetValue(ResourceStrings.GetString(654149001), Convert.ToString(LaborWidth));
				key.SetValue(ResourceStrings.GetString(654149016), Convert.ToString(LaborWidthPercent));
				key.SetValue(ResourceStrings.GetString(654149024), Convert.ToString(PulsesPerWheel));
				key.SetValue(ResourceStrings.GetString(654148939), Convert.ToString(AntennaToPivot));
				key.SetValue(ResourceStrings.GetString(654148950), Convert.ToString(PivotToImplement));
				key.SetValue(ResourceStrings.GetString(654148991), Convert.ToString(DistanceBetweenAxes));
				key.SetValue(ResourceStrings.GetString(654148869), Convert.ToString(AntennaToAxes));
				key.SetValue(ResourceStrings.GetString(654148881), Convert.ToString(AntennaHeight));
				key.SetValue(ResourceStrings.GetString(654148925), Convert.ToString(AntennaOffsetFromCenter));
				// Enum fields are written as their byte value, which matches the Convert.ToByte
				// and cast in the loader.
				key.SetValue(ResourceStrings.GetString(654148831), Convert.ToString((byte)VehicleSteerType));
				key.SetValue(ResourceStrings.GetString(654148840), Convert.ToString(ImplementOffsetFromCenter));
				key.SetValue(ResourceStrings.GetString(654148744), Convert.ToString(PivotToImplementAxes));
				key.SetValue(ResourceStrings.GetString(654148781), Convert.ToString(OverlapDistance));
				key.SetValue(ResourceStrings.GetString(654148791), Convert.ToString(UserSensitivity));
				key.SetValue(ResourceStrings.GetString(654148673), Convert.ToString((byte)SteeringActuatorType));
				key.SetValue(ResourceStrings.GetString(654148710), Convert.ToString((byte)TerrainCompensation));
				key.SetValue(ResourceStrings.GetString(654148620), Convert.ToString(CFG_ApproachAggressiveness));
				key.SetValue(ResourceStrings.GetString(654148651), Convert.ToString(CFG_OnLineAggressivenessLowSpeed));
				key.SetValue(ResourceStrings.GetString(654149572), Convert.ToString(CFG_OnLineAggressivenessHighSpeed));
				key.SetValue(ResourceStrings.GetString(654149628), Convert.ToString(WheelPotentiometerUsage));
				key.SetValue(ResourceStrings.GetString(654149534), Convert.ToString((byte)MotorDisengageSensitivity));
				key.SetValue(ResourceStrings.GetString(654149566), Convert.ToString(MaxEngageDistance));
				key.SetValue(ResourceStrings.GetString(654149446), Convert.ToString(MaxEngageAngle));
				key.SetValue(ResourceStrings.GetString(654149457), Convert.ToString(MaxEngageSpeed));
				key.SetValue(ResourceStrings.GetString(654149500), Convert.ToString(CFG_SpeedValue0));
				key.SetValue(ResourceStrings.GetString(654149382), Convert.ToString(CFG_CabinFilterConst0));
				key.SetValue(ResourceStrings.GetString(654149418), Convert.ToString(CFG_HeadingFilterConst0));
				key.SetValue(ResourceStrings.GetString(654149324), Convert.ToString(CFG_SpeedValue1));
				key.SetValue(ResourceStrings.GetString(654149334), Convert.ToString(CFG_CabinFilterConst1));
				key.SetValue(ResourceStrings.GetString(654149370), Convert.ToString(CFG_HeadingFilterConst1));
				key.SetValue(ResourceStrings.GetString(654149276), Convert.ToString(DemoMode));
				// Convert.ToString(bool) writes "True" or "False", the form Convert.ToBoolean
				// reads back.
				key.SetValue(ResourceStrings.GetString(654149293), Convert.ToString(bfLowSpeedEngage));
				key.SetValue(ResourceStrings.GetString(654149302), Convert.ToString(bfBackwardsGuidance));
				key.SetValue(ResourceStrings.GetString(654149212), Convert.ToString(bfSpeedSignSync));
				key.SetValue(ResourceStrings.GetString(654149222), Convert.ToString((byte)MountingPosition));
				key.SetValue(ResourceStrings.GetString(654149135), Convert.ToString(RollMountingBiasAngle));
				key.SetValue(ResourceStrings.GetString(654149139), Convert.ToString((byte)HeadingCompMode));
				key.SetValue(ResourceStrings.GetString(654149181), Convert.ToString(PitchMountingBiasAngle));
				key.SetValue(ResourceStrings.GetString(654148032), Convert.ToString(CWFreePlayAngle));
				key.SetValue(ResourceStrings.GetString(654148074), Convert.ToString(CCWFreePlayAngle));
				key.SetValue(ResourceStrings.GetString(654148083), Convert.ToString(SteerMotorCurrent));
				key.SetValue(ResourceStrings.GetString(654147995), Convert.ToString(SteerMotorRiseTime));
				key.SetValue(ResourceStrings.GetString(654148002), Convert.ToString(SteerMotorDelayTime));
				key.SetValue(ResourceStrings.GetString(654147912), Convert.ToString(MaxSteerMotorSpeed));
				key.SetValue(ResourceStrings.GetString(654147951), Convert.ToString(CFG_MotorSpeedLow));
				key.SetValue(ResourceStrings.GetString(654147959), Convert.ToString(CFG_MotorSpeedHigh));
				key.SetValue(ResourceStrings.GetString(654147870), Convert.ToString(AGC_P55.HeadlandTurn_Aggressiveness_s));
				key.SetValue(ResourceStrings.GetString(654147890), Convert.ToString(AGC_P55.HeadlandSpeed_mps));
				key.SetValue(ResourceStrings.GetString(654147794), Convert.ToString(AGC_P55.ActuatorSpeed));
				key.SetValue(ResourceStrings.GetString(654147830), Convert.ToString(AGC_P55.ActuatorDelay));
				key.SetValue(ResourceStrings.GetString(654147738), Convert.ToString(P56.bfSymmetricalHLPattern));
				key.SetValue(ResourceStrings.GetString(654147769), Convert.ToString(P56.MinimumRadiusRight));
				key.SetValue(ResourceStrings.GetString(654147676), Convert.ToString(P56.MinimumRadiusLeft));
				key.SetValue(ResourceStrings.GetString(654147680), Convert.ToString(P56.ExitAppertureOffset));
				key.SetValue(ResourceStrings.GetString(654147586), Convert.ToString(DD_PropLoopPosGain));
				key.SetValue(ResourceStrings.GetString(654147625), Convert.ToString(DD_PropLoopSpeedGain));
				key.SetValue(ResourceStrings.GetString(654148558), Convert.ToString(DD_PropErrorSaturation));
				key.Close();
			}
			catch
			{
				// Any exception while opening the subkey or writing a value ends up here, and this
				// message is shown every time. Values written before the failure stay in the
				// registry, the fields are not changed, and nothing is retried.
				CMensajeOK cMensajeOK = new CMensajeOK(ResourceStrings.GetString(654148561), ResourceStrings.GetString(654148521));
				cMensajeOK.ShowDialog();
				cMensajeOK.Dispose();
			}
		}

		/// <summary>
		/// Assigns built-in defaults to the fields in memory only and stores nothing. A caller that
		/// wants them kept must call SaveToRegistry afterwards, as the loader's failure path does.
		/// </summary>
		public static void ValoresFabrica()
		{
			ConfCanSteerPage = 0;
			WheelPerimeter = 65535;
			LaborWidth = 8000;
			LaborWidthPercent = 255;
			PulsesPerWheel = 65535;
			AntennaToPivot = 32000;
			PivotToImplement = 0;
			DistanceBetweenAxes = 2300;
			AntennaToAxes = 33000;
			AntennaHeight = 3000;
			AntennaOffsetFromCenter = 32000;
			// Enum defaults are given as numbers cast to the enum types, so they are saved and
			// reloaded as those same bytes.
			VehicleSteerType = (CC_VEHICLE_STEER_TYPES)0;
			ImplementOffsetFromCenter = 32000;
			PivotToImplementAxes = 32000;
			OverlapDistance = 32000;
			UserSensitivity = 100;
			SteeringActuatorType = (AGC_VEHICLE_STEER_ACTUATOR_TYPES)2;
			TerrainCompensation = (AUTOGUIDE_TERRAIN_COMPENSATIONS)3;
			// This 24 differs from the 35 the loader puts in place of 0. A factory reset followed
			// by a reload keeps 24, because only a 0 is replaced.
			CFG_ApproachAggressiveness = 24;
			CFG_OnLineAggressivenessLowSpeed = 20;
			CFG_OnLineAggressivenessHighSpeed = 22;
			MotorDisengageSensitivity = (AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS)1;
			MaxEngageDistance = 3000;
			MaxEngageAngle = 5760;
			MaxEngageSpeed = 6944;
			CFG_SpeedValue0 = 1111;
			CFG_CabinFilterConst0 = 32967;
			CFG_HeadingFilterConst0 = 39767;
			CFG_SpeedValue1 = 3333;
			CFG_CabinFilterConst1 = 32967;
			CFG_HeadingFilterConst1 = 40767;
			DemoMode = 0;
			bfLowSpeedEngage = false;
			bfBackwardsGuidance = false;
			bfSpeedSignSync = false;
			MountingPosition = (AUTOGUIDE_MOUNTING_POSITIONS)1;
			RollMountingBiasAngle = 32000;
			HeadingCompMode = (AUTOGUIDE_HEADING_COMPENSATION_MODES)1;
			PitchMountingBiasAngle = 65535;
			CWFreePlayAngle = 384;
			CCWFreePlayAngle = 384;
			SteerMotorCurrent = 0;
			SteerMotorRiseTime = 0;
			SteerMotorDelayTime = 0;
			MaxSteerMotorSpeed = 0;
			CFG_MotorSpeedLow = 1760;
			CFG_MotorSpeedHigh = 2240;
			AGC_P55.HeadlandTurn_Aggressiveness_s = 30;
			AGC_P55.HeadlandSpeed_mps = 3000;
			AGC_P55.ActuatorSpeed = 250;
			AGC_P55.ActuatorDelay = 20;
			// This byte default of 253 is saved and loaded through Convert.ToByte like the other
			// byte fields.
			P56.bfSymmetricalHLPattern = 253;
			P56.MinimumRadiusRight = 1000;
			P56.MinimumRadiusLeft = 1000;
			P56.ExitAppertureOffset = 32000;
			DD_PropLoopPosGain = 650;
			DD_PropLoopSpeedGain = 2700;
			DD_PropErrorSaturation = 7200;
		}
	}
}
