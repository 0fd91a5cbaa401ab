/*
 * Edits the CAN steering settings held in the static BackInfoCanSteer record, from a tabbed
 * settings form that is split across partial class files. Most handlers open an in-place numeric
 * editor on a box with EditNumber, convert the confirmed text into the raw integer encoding the
 * record stores, and then raise one of the ResuPage* flags for the page that was touched. The
 * Load*Page methods go the other way: they read raw values, scale them back to display units, and
 * fill captions and boxes with localized texts from GetStringIdiomaLight. Each scale or bias
 * applied in a handler must mirror the one used by the matching Load method, or edited values will
 * show wrongly on reload. ShowHardwareSoftwareInfo requests a buffer and unpacks its bytes into a
 * read-only list dialog.
 */
using System;
using System.Windows.Forms;

namespace _PilotConfCanSteer {
	public partial class PilotConfCanSteer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stores the labor width percentage in steps of 0.4, so an entry of 20 is kept as 50.
		/// LoadMainPage multiplies by 0.4 to show it again. The cast truncates, so 10.3 becomes 25
		/// and reloads as 10.00.
		/// </summary>
		private void OnLaborWidthPercentClick(System.Object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			// EditNumber returns true only when the user confirms an entry. On cancel the stored
			// value is left as it was.
			if(laborWidthPercentBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), laborWidthPercentBox.Dato)) {
				try {
					float value = Convert.ToSingle(laborWidthPercentBox.Dato);
					_BackInfoCanSteer.BackInfoCanSteer.LaborWidthPercent = (Byte)(value / 0.4);
				} catch {
					// Text that cannot be parsed as a number lands here. The message is shown and
					// the record keeps its old value.
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			// The flag is raised even when the edit was cancelled or the conversion failed.
			ResuPageOtras = true;
		}


		/// <summary>
		/// Asks the device for its hardware/software info message and, if a reply arrives, shows
		/// the decoded fields in a list dialog.
		/// </summary>
		private void ShowHardwareSoftwareInfo(System.Object sender, System.EventArgs e) 
		{
			// The request dialog is modal, so ShowDialog blocks until it finishes. ResuRedy then
			// tells whether ResuBuff holds a reply.
			_PilotGetBuffer.PilotGetBuffer bufferRequest = new _PilotGetBuffer.PilotGetBuffer(_GuruCom.GuruCom.HSI.PGN_HARDWARE_SOFTWARE_INFO, "");
			bufferRequest.ShowDialog();
			if(bufferRequest.ResuRedy) {
				// Bytes 0 and 1 form a little-endian 16-bit number: 0x34 and 0x12 give 0x1234,
				// shown as 4660.
				string word0Text = Convert.ToUInt16(bufferRequest.ResuBuff[0] + (bufferRequest.ResuBuff[1] * 0x100)).ToString();
				// Only the upper four bits of byte 2 are shown. Its lower four bits are not used
				// here.
				Byte highNibble = (Byte) (bufferRequest.ResuBuff[2] >> 4);
				highNibble = (Byte) (highNibble & 0x0F);
				string nibbleText = highNibble.ToString();
				string byte3Text = bufferRequest.ResuBuff[3].ToString();
				// Bytes 4 and 5 each pack the middle and low parts of one version, with one nibble
				// each. Byte 6 packs the high parts of both versions, the first in its low nibble
				// and the second in its high nibble. For example, byte 6 = 0x21 with byte 4 = 0x53
				// gives a first version of 1, 5, 3.
				Byte firstVersionMiddle = (Byte) ((bufferRequest.ResuBuff[4] >> 4) & 0x0F);
				Byte firstVersionLow = (Byte) (bufferRequest.ResuBuff[4] & 0x0F);
				Byte secondVersionMiddle = (Byte) ((bufferRequest.ResuBuff[5] >> 4) & 0x0F);
				Byte secondVersionLow = (Byte) (bufferRequest.ResuBuff[5] & 0x0F);
				Byte firstVersionHigh = (Byte) (bufferRequest.ResuBuff[6] & 0x0F);
				Byte secondVersionHigh = (Byte) (bufferRequest.ResuBuff[6] >> 4);
				secondVersionHigh = (Byte) (secondVersionHigh & 0x0F);
				// Byte 7 is appended as-is after the second version.
				Byte lastByte = bufferRequest.ResuBuff[7];
				// The list holds five lines, each made of a localized label followed by its value.
				// Both version lines join their three parts with text 757 as the separator.
				_SelectItemFromList.SelectItemFromList infoList = new _SelectItemFromList.SelectItemFromList(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(630), new string[5] {_GetStringIdiomaLight.GetStringIdiomaLight.GetString(703) + word0Text, _GetStringIdiomaLight.GetStringIdiomaLight.GetString(623) + nibbleText, _GetStringIdiomaLight.GetStringIdiomaLight.GetString(656) + byte3Text, _GetStringIdiomaLight.GetStringIdiomaLight.GetString(700) + firstVersionHigh.ToString() + _GetStringIdiomaLight.GetStringIdiomaLight.GetString(757) + firstVersionMiddle.ToString() + _GetStringIdiomaLight.GetStringIdiomaLight.GetString(757) + firstVersionLow.ToString(), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(693) + secondVersionHigh.ToString() + _GetStringIdiomaLight.GetStringIdiomaLight.GetString(757) + secondVersionMiddle.ToString() + _GetStringIdiomaLight.GetStringIdiomaLight.GetString(757) + secondVersionLow.ToString() + _GetStringIdiomaLight.GetStringIdiomaLight.GetString(534) + lastByte.ToString()}, 0, 477, 55 ,20);
				infoList.ShowDialog();
				// Closed right after the modal dialog returns, since the list is only for display.
				infoList.Close();
			}

			// The request dialog is closed whether or not a reply arrived.
			bufferRequest.Close();
		}
		
		/// <summary>
		/// The position gain is stored unscaled. Convert.ToUInt16 on a string throws on decimals
		/// and negative numbers, which the catch reports.
		/// </summary>
		private void OnLoopPosGainChanged(System.Object sender, System.EventArgs e) 
		{
			if(loopPosGainBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), loopPosGainBox.Dato)) {
				try {
					_BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopPosGain = Convert.ToUInt16(loopPosGainBox.Dato);
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageVehiculo = true;
		}


		/// <summary>
		/// Same flow as the position gain, with the entered integer stored directly as the speed
		/// gain.
		/// </summary>
		private void OnLoopSpeedGainChanged(System.Object sender, System.EventArgs e) 
		{
			if(loopSpeedGainBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), loopSpeedGainBox.Dato)) {
				try {
					_BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopSpeedGain = Convert.ToUInt16(loopSpeedGainBox.Dato);
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageVehiculo = true;
		}


		/// <summary>
		/// The error saturation is stored in steps of 0.05, so 1.00 is kept as 20. The cast
		/// truncates any fraction of a step.
		/// </summary>
		private void OnErrorSaturationChanged(System.Object sender, System.EventArgs e) 
		{
			if(errorSaturationBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), errorSaturationBox.Dato)) {
				try {
					ushort saturation = (ushort) (Convert.ToSingle(errorSaturationBox.Dato) / 0.05);
					_BackInfoCanSteer.BackInfoCanSteer.DD_PropErrorSaturation = saturation;
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageVehiculo = true;
		}


		/// <summary>
		/// Fills the three control-loop boxes from the record. Each entry must use the same scale
		/// as its handler above.
		/// </summary>
		private void LoadGainFields() 
		{
			loopPosGainBox.Dato = _BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopPosGain.ToString("0");
			loopSpeedGainBox.Dato = _BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopSpeedGain.ToString("0");
			int saturation = _BackInfoCanSteer.BackInfoCanSteer.DD_PropErrorSaturation;
			// Reverses the 0.05 step used in OnErrorSaturationChanged: 20 is shown as "1.00".
			float resu = (float) saturation * 0.05f;
			errorSaturationBox.Dato = resu.ToString("0.00");
		}
		

		/// <summary>
		/// Implement offset from center is a signed value stored with a bias of 32000.
		/// </summary>
		private void OnImplementOffsetChanged(System.Object sender, System.EventArgs e) 
		{
			if (implementOffsetBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(495), implementOffsetBox.Dato)) {
				try {
					// For example, -150 is stored as 31850. LoadAntennaPage subtracts 32000 to
					// show -150 again.
					Int32 offset = Convert.ToInt32(implementOffsetBox.Dato) + 32000;
					_BackInfoCanSteer.BackInfoCanSteer.ImplementOffsetFromCenter = (ushort) offset;
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageDimension = true;
		}


		/// <summary>
		/// Approach aggressiveness is stored in tenths, so 3.0 becomes 30. LoadEngagementPage
		/// multiplies by 0.1 when reading it back.
		/// </summary>
		private void OnApproachAggressivenessChanged(System.Object sender, System.EventArgs e) 
		{
			if(approachAggressivenessBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), approachAggressivenessBox.Dato)) {
				try {
					float value = Convert.ToSingle(approachAggressivenessBox.Dato);
					_BackInfoCanSteer.BackInfoCanSteer.CFG_ApproachAggressiveness = (Byte) (value / 0.1f);
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageEnganche = true;
		}


		/// <summary>
		/// Flips the flag first and only then relabels the box, so the text always reflects the new
		/// state. Texts 751 and 754 are the same pair LoadMainPage uses for this flag.
		/// </summary>
		private void ToggleLowSpeedEngage(System.Object sender, System.EventArgs e) 
		{
 			_BackInfoCanSteer.BackInfoCanSteer.bfLowSpeedEngage = ! _BackInfoCanSteer.BackInfoCanSteer.bfLowSpeedEngage;
			if (_BackInfoCanSteer.BackInfoCanSteer.bfLowSpeedEngage) {
				lowSpeedEngageBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(751);
			}
			else {
				lowSpeedEngageBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(754);
			}
			ResuPageOtras = true;
		}




		/// <summary>
		/// Same flip-and-relabel pattern as ToggleLowSpeedEngage, applied to the backwards guidance
		/// flag.
		/// </summary>
		private void ToggleBackwardsGuidance(System.Object sender, System.EventArgs e) 
		{
 			_BackInfoCanSteer.BackInfoCanSteer.bfBackwardsGuidance = ! _BackInfoCanSteer.BackInfoCanSteer.bfBackwardsGuidance;
			if (_BackInfoCanSteer.BackInfoCanSteer.bfBackwardsGuidance) {
				backwardsGuidanceBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(751);
			}
			else {
				backwardsGuidanceBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(754);
			}
			ResuPageOtras = true;
		}
		

		/// <summary>
		/// Same flip-and-relabel pattern, applied to the speed sign sync flag.
		/// </summary>
		private void ToggleSpeedSignSync(System.Object sender, System.EventArgs e) 
		{
			_BackInfoCanSteer.BackInfoCanSteer.bfSpeedSignSync = ! _BackInfoCanSteer.BackInfoCanSteer.bfSpeedSignSync;
			if (_BackInfoCanSteer.BackInfoCanSteer.bfSpeedSignSync) {
				speedSignSyncBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(751);
			}
			else {
				speedSignSyncBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(754);
			}
			ResuPageOtras = true;
		}
		

		/// <summary>
		/// Picks the terrain compensation from a list whose position equals the enum value, opened
		/// with the current value preselected.
		/// </summary>
		private void SelectTerrainCompensation(System.Object sender, System.EventArgs e) 
		{
			// The four texts are in the same order as the cases 0 to 3 of the terrain switch in
			// LoadMountingPage. Reordering one without the other would mislabel the stored value.
			_SelectItemFromList.SelectItemFromList terrainList = new _SelectItemFromList.SelectItemFromList(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(787), new string[4] {_GetStringIdiomaLight.GetStringIdiomaLight.GetString(642), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(625), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(780), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(709)}, (int)_BackInfoCanSteer.BackInfoCanSteer.TerrainCompensation, 477, 55,28);
			terrainList.ShowDialog();
			// Whatever index the dialog reports is written back without a check for cancel, and is
			// cast through byte to the enum.
			_BackInfoCanSteer.BackInfoCanSteer.TerrainCompensation = (_GuruCom.GuruCom.AGC.AUTOGUIDE_TERRAIN_COMPENSATIONS) (byte) terrainList.ResuSelected;
			terrainList.Close();
			// Reloading the mounting page refreshes terrainCompensationBox with the new selection.
			LoadMountingPage();
			ResuPageMontaje = true;
		}

		/// <summary>
		/// The minimum right turn radius is stored in thousandths of the entered unit, so 5.5
		/// becomes 5500. LoadFreePlayPage divides by 1000 to show it.
		/// </summary>
		private void OnMinRadiusRightChanged(System.Object sender, System.EventArgs e) 
		{
			if (minRadiusRightBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), minRadiusRightBox.Dato)) {
				try {
					float value = Convert.ToSingle(minRadiusRightBox.Dato) * 1000.0f;
					_BackInfoCanSteer.BackInfoCanSteer.P56.MinimumRadiusRight = (ushort) value;
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageDireccion = true;
		}
		

		/// <summary>
		/// Same scaling as the right radius: the entry is multiplied by 1000 before storing.
		/// </summary>
		private void OnMinRadiusLeftChanged(System.Object sender, System.EventArgs e) 
		{
			if (minRadiusLeftBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), minRadiusLeftBox.Dato)) {
				try {
					float value = Convert.ToSingle(minRadiusLeftBox.Dato) * 1000.0f;
					_BackInfoCanSteer.BackInfoCanSteer.P56.MinimumRadiusLeft = (ushort) value;
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageDireccion = true;
		}
		

		/// <summary>
		/// Pitch bias is stored with an offset of 125 and a resolution of 1/256. LoadMountingPage
		/// reverses both steps.
		/// </summary>
		private void OnPitchBiasChanged(System.Object sender, System.EventArgs e) 
		{
			if(pitchBiasBox.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(469), pitchBiasBox.Dato)) {
				try {
					float value = Convert.ToSingle(pitchBiasBox.Dato);
					// For example, 0 is stored as 32000 and -1.5 as 31616.
					_BackInfoCanSteer.BackInfoCanSteer.PitchMountingBiasAngle = (ushort) ((value + 125.0f) * 256.0f);
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
			ResuPageMontaje = true;
		}

		/// <summary>
		/// Sets the antenna tab texts and shows its distances. Three of them are stored with a bias
		/// of 32000, which is removed here before display.
		/// </summary>
		private void LoadAntennaPage() 
		{
			this.antennaTab.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(777);
			this.antennaOkButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(526);
			this.antennaCancelButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(527);
			this.antennaHeightBox.Dato = _BackInfoCanSteer.BackInfoCanSteer.AntennaHeight.ToString();
			// An int is used so the result can go negative: a stored 31850 is shown as -150.
			int offset = _BackInfoCanSteer.BackInfoCanSteer.AntennaToAxes - 32000;
			this.antennaToAxesBox.Dato = offset.ToString();
			offset = _BackInfoCanSteer.BackInfoCanSteer.AntennaOffsetFromCenter - 32000;
			this.antennaOffsetBox.Dato = offset.ToString();
			this.axesDistanceBox.Dato = _BackInfoCanSteer.BackInfoCanSteer.DistanceBetweenAxes.ToString();
			offset = _BackInfoCanSteer.BackInfoCanSteer.ImplementOffsetFromCenter - 32000;
			this.implementOffsetBox.Dato = offset.ToString();
		}

		/// <summary>
		/// Shows the mounting tab. The enum switches map known raw values to localized names and
		/// fall back to text 855 for anything else.
		/// </summary>
		private void LoadMountingPage() 
		{
			this.mountingTab.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(778);
			this.mountingOkButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(526);
			this.mountingCancelButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(527);
			this.mountingResetButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(528);
			switch (_BackInfoCanSteer.BackInfoCanSteer.MountingPosition) {
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS) 0:
					this.mountingPositionBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(777);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS) 1:
					this.mountingPositionBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(853);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS) 2:
					this.mountingPositionBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(840);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS) 3:
					this.mountingPositionBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(844);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS) 4:
					this.mountingPositionBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(631);
					break;
				default:
					this.mountingPositionBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(855);
					break;
			}
			// Roll bias uses the same encoding as pitch bias, so 32000 is shown as "0.00".
			float value = _BackInfoCanSteer.BackInfoCanSteer.RollMountingBiasAngle / 256f - 125f;
			this.rollBiasBox.Dato = value.ToString("0.00");
			switch (_BackInfoCanSteer.BackInfoCanSteer.HeadingCompMode) {
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_HEADING_COMPENSATION_MODES) 0:
					this.headingModeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(642);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_HEADING_COMPENSATION_MODES) 1:
					this.headingModeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(625);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_HEADING_COMPENSATION_MODES) 2:
					this.headingModeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(638);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_HEADING_COMPENSATION_MODES) 3:
					this.headingModeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(635);
					break;
				default:
					this.headingModeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(855);
					break;
			}
			value = _BackInfoCanSteer.BackInfoCanSteer.PitchMountingBiasAngle / 256f - 125f;
			this.pitchBiasBox.Dato = value.ToString("0.00");
			// The string ids and their order must match the list built in
			// SelectTerrainCompensation.
			switch (_BackInfoCanSteer.BackInfoCanSteer.TerrainCompensation) {
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_TERRAIN_COMPENSATIONS) 0:
					this.terrainCompensationBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(642);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_TERRAIN_COMPENSATIONS) 1:
					this.terrainCompensationBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(625);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_TERRAIN_COMPENSATIONS) 2:
					this.terrainCompensationBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(780);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_TERRAIN_COMPENSATIONS) 3:
					this.terrainCompensationBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(709);
					break;
				default:
					this.terrainCompensationBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(855);
					break;
			}
		}

		/// <summary>
		/// Fills the engagement tab, turning fixed-point raw values into two-decimal text.
		/// </summary>
		private void LoadEngagementPage() {
			this.engagementTab.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(779);
			this.engagementOkButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(526);
			this.engagementCancelButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(527);
			// This switch has no default case, so an unlisted value leaves the box with whatever
			// text it already had.
			switch (_BackInfoCanSteer.BackInfoCanSteer.MotorDisengageSensitivity) {

				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS) 0:
					disengageSensitivityBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(742);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS) 1:
					disengageSensitivityBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(721);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS) 2:
					disengageSensitivityBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(736);
					break;
				case (_GuruCom.GuruCom.AGC.AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS) 3:
					disengageSensitivityBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(745);
					break;
			}
			// The distance is stored in thousandths, so 2500 is shown as "2.50".
			float value = _BackInfoCanSteer.BackInfoCanSteer.MaxEngageDistance / 1000.0f;
			maxEngageDistanceBox.Dato = value.ToString("0.00");
			// The angle is stored in 1/128 steps, so 640 is shown as "5.00".
			value = _BackInfoCanSteer.BackInfoCanSteer.MaxEngageAngle / 128.0f;
			maxEngageAngleBox.Dato = value.ToString("0.00");
			// The speed is scaled by 0.0036, so 1000 is shown as "3.60".
			value = _BackInfoCanSteer.BackInfoCanSteer.MaxEngageSpeed * 0.0036f;
			maxEngageSpeedBox.Dato = value.ToString("0.00");
			// Reverses the tenths encoding of OnApproachAggressivenessChanged: 30 is shown as
			// "3.00".
			value = _BackInfoCanSteer.BackInfoCanSteer.CFG_ApproachAggressiveness * 0.1f;
			approachAggressivenessBox.Dato = value.ToString("0.00");
		}
		

		/// <summary>
		/// Fills the speed tab. Each button keeps the bare formatted number in Tag, while its Text
		/// adds a unit suffix where one applies.
		/// </summary>
		private void LoadSpeedPage() {
			this.speedTab.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(780);
			this.speedOkButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(526);
			this.speedCancelButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(527);
			this.speedLabel3.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(513);
			this.speedLabel4.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(514);
			// Each label joins a localized prefix with the same fixed suffix.
			speedLabel0.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(202) + " 0 (º/m):";
			speedLabel1.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(515) + " 0 (º/m):";
			speedLabel2.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(516) + " 0 (º/m):";
			speedLabel5.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(517) + " 0 (º/m):";
			speedLabel6.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(518) + " 0 (º/m):";
			float value = _BackInfoCanSteer.BackInfoCanSteer.CFG_SpeedValue0 * 0.0036f;
			speedValue0Button.Tag = (value).ToString("0.00");
			speedValue0Button.Text = (string)speedValue0Button.Tag + " m/s";
			value = _BackInfoCanSteer.BackInfoCanSteer.CFG_SpeedValue1 * 0.0036f;
			speedValue1Button.Tag = (value).ToString("0.00");
			speedValue1Button.Text = (string)speedValue1Button.Tag + " m/s";
			value = _BackInfoCanSteer.BackInfoCanSteer.CFG_OnLineAggressivenessLowSpeed * 0.1f;
			onLineAggressivenessLowButton.Tag = (value).ToString("0.00");
			onLineAggressivenessLowButton.Text = (string)onLineAggressivenessLowButton.Tag;
			value = _BackInfoCanSteer.BackInfoCanSteer.CFG_OnLineAggressivenessHighSpeed * 0.1f;
			onLineAggressivenessHighButton.Tag = (value).ToString("0.00");
			onLineAggressivenessHighButton.Text = (string)onLineAggressivenessHighButton.Tag;
			// Motor speed is stored in 1/8 steps, so 8000 is shown as "1000 rpm".
			value = _BackInfoCanSteer.BackInfoCanSteer.CFG_MotorSpeedLow * 0.125f;
			motorSpeedLowButton.Tag = (value).ToString("0");
			motorSpeedLowButton.Text = (string)motorSpeedLowButton.Tag + " rpm";
			value = _BackInfoCanSteer.BackInfoCanSteer.CFG_MotorSpeedHigh * 0.125f;
			motorSpeedHighButton.Tag = (value).ToString("0");
			motorSpeedHighButton.Text = (string)motorSpeedHighButton.Tag + " rpm";
			// The filter constants are signed values biased by 32767 and stored in thousandths:
			// 33767 is shown as "1.00" and 32767 as "0.00".
			value = (_BackInfoCanSteer.BackInfoCanSteer.CFG_CabinFilterConst0 - 32767.0f)/1000.0f;
			cabinFilter0Button.Tag = (value).ToString("0.00");
			cabinFilter0Button.Text = (string)cabinFilter0Button.Tag;
			value = (_BackInfoCanSteer.BackInfoCanSteer.CFG_CabinFilterConst1 - 32767.0f)/1000.0f;
			cabinFilter1Button.Tag = (value).ToString("0.00");
			cabinFilter1Button.Text = (string)cabinFilter1Button.Tag;
			value = (_BackInfoCanSteer.BackInfoCanSteer.CFG_HeadingFilterConst0 - 32767.0f)/1000.0f;
			headingFilter0Button.Tag = (value).ToString("0.00");
			headingFilter0Button.Text = (string)headingFilter0Button.Tag;
			value = (_BackInfoCanSteer.BackInfoCanSteer.CFG_HeadingFilterConst1 - 32767.0f)/1000.0f;
			headingFilter1Button.Tag = (value).ToString("0.00");
			headingFilter1Button.Text = (string)headingFilter1Button.Tag;
		}
		
		/// <summary>
		/// Fills the steering tab, mapping the steer type and actuator enums to localized names.
		/// </summary>
		private void LoadSteerPage() 
		{
			this.steeringTab.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(781);
			this.steerOkButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(526);
			this.steerCancelButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(527);
			this.steerResetButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(528);
			// There is no default case, so a value outside 0 to 3 leaves the box unchanged.
			switch (_BackInfoCanSteer.BackInfoCanSteer.VehicleSteerType) {
				case (_GuruCom.GuruCom.CC.CC_VEHICLE_STEER_TYPES) 0:
					this.steerTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(751);
					break;
				case (_GuruCom.GuruCom.CC.CC_VEHICLE_STEER_TYPES) 1:
					this.steerTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(736);
					break;
				case (_GuruCom.GuruCom.CC.CC_VEHICLE_STEER_TYPES) 2:
					this.steerTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(721);
					break;
				case (_GuruCom.GuruCom.CC.CC_VEHICLE_STEER_TYPES) 3:
					this.steerTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(851);
					break;
			}
			// Actuator codes are sparse (0 to 4, 100 to 102, 240 and 250). Any other code leaves
			// the box with its previous text.
			switch (_BackInfoCanSteer.BackInfoCanSteer.SteeringActuatorType) {
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 0:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(633);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 1:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(640);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 2:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(774);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 3:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(748);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 4:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(746);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 100:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(692);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 101:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(678);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 102:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(691);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 240:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(611);
					break;
				case (_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES) 250:
					actuatorTypeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(594);
					break;
			}
			// User sensitivity is shown raw, with no scaling.
			userSensitivityBox.Dato = _BackInfoCanSteer.BackInfoCanSteer.UserSensitivity.ToString();
		}
		
		/// <summary>
		/// Fills the free play tab, covering both free play angles and both minimum turn radii.
		/// </summary>
		private void LoadFreePlayPage() 
		{
			this.freePlayTab.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(782);
			this.freePlayOkButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(526);
			this.freePlayCancelButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(527);
			// Free play angles use 1/128 steps, so 256 is shown as "2.00".
			float value = _BackInfoCanSteer.BackInfoCanSteer.CWFreePlayAngle / 128f;
			this.cwFreePlayBox.Dato = value.ToString("0.00");
			value = _BackInfoCanSteer.BackInfoCanSteer.CCWFreePlayAngle / 128f;
			this.ccwFreePlayBox.Dato = value.ToString("0.00");
			// Divides by 1000 to reverse the scaling done in OnMinRadiusRightChanged and
			// OnMinRadiusLeftChanged.
			value = _BackInfoCanSteer.BackInfoCanSteer.P56.MinimumRadiusRight / 1000.0f;
			this.minRadiusRightBox.Dato = value.ToString("0.00");
			value = _BackInfoCanSteer.BackInfoCanSteer.P56.MinimumRadiusLeft / 1000.0f;
			this.minRadiusLeftBox.Dato = value.ToString("0.00");
		}
		
		/// <summary>
		/// Fills the main tab: the demo mode label, wheel and labor settings, and the three on/off
		/// flags that the toggle handlers flip.
		/// </summary>
		private void LoadMainPage() 
		{
			this.settingsTabs.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(783);
			this.mainOkButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(526);
			this.mainCancelButton.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(527);
			// Zero picks one label, and any nonzero value picks the other.
			if (_BackInfoCanSteer.BackInfoCanSteer.DemoMode == 0) {
				demoModeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(763);
			}
			else {
				demoModeBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(873);
			}
			wheelPerimeterBox.Dato = _BackInfoCanSteer.BackInfoCanSteer.WheelPerimeter.ToString();
			// Labor width is stored in thousandths and shown with one decimal, so 6000 is shown as
			// "6.0".
			laborWidthBox.Dato = (_BackInfoCanSteer.BackInfoCanSteer.LaborWidth / 1000.0f).ToString("0.0");
			// Reverses the 0.4 step of OnLaborWidthPercentClick: 50 is shown as "20.00".
			laborWidthPercentBox.Dato = ((float) _BackInfoCanSteer.BackInfoCanSteer.LaborWidthPercent * 0.4).ToString("0.00");
			pulsesPerWheelBox.Dato = _BackInfoCanSteer.BackInfoCanSteer.PulsesPerWheel.ToString();
			if (_BackInfoCanSteer.BackInfoCanSteer.bfLowSpeedEngage) {
				lowSpeedEngageBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(751);
			}
			else {
				lowSpeedEngageBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(754);
			}
			if (_BackInfoCanSteer.BackInfoCanSteer.bfBackwardsGuidance) {
				backwardsGuidanceBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(751);
			}
			else {
				backwardsGuidanceBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(754);
			}
			if (_BackInfoCanSteer.BackInfoCanSteer.bfSpeedSignSync) {
				speedSignSyncBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(751);
			}
			else {
				speedSignSyncBox.Dato = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(754);
			}
		}


		
		/// <summary>
		/// Standard form disposal: the designer components container is disposed only when called
		/// with disposing set to true, and the base form is always disposed afterwards.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
