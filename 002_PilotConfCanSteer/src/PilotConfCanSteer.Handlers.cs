/*
 * Runs the steering controller's settings dialog. Each edit writes the static BackInfoCanSteer
 * value at once and sets the page flag of its tab. OK sends only the flagged controller pages
 * through a PilotSyncroInfo dialog, then saves to the registry. The main window calls
 * PilotConfCanSteerUpdate before each showing to translate titles, load every tab and clear the
 * flags. Cancel or a corner key rereads the registry and so drops the edits. Values are held in
 * controller units (thousandths, 1/128 steps, biases of 32000 or 32767), which the handlers
 * convert to and the Load methods convert back from. The work width alone is sent as soon as it is
 * entered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoCanSteer;
using _CargarNum;
using _GetStringIdiomaLight;
using _GuruCom;
using _MensajesPro;
using _PilotCalibRoll;
using _PilotCalibStdElec;
using _PilotSetParameter;
using _PilotSyncroInfo;
using _SelectItemFromList;
using _TeclaConfIbTdLight;
using _TeclaFPSimple;

namespace _PilotConfCanSteer
{
	public partial class PilotConfCanSteer : Form
	{
		private IContainer components = null;

		/// <summary>
		/// Shows the OK and yes/no messages; it is created once in the constructor and reused for
		/// every message.
		/// </summary>
		private Mensaje messagePresenter;

		/// <summary>
		/// The language of the texts and messages.
		/// </summary>
		private int messageParentId;

		/// <summary>
		/// Set when the demo mode was switched in this showing, so the main window sends the demo
		/// command afterwards.
		/// </summary>
		public bool ResuDemoMode;

		// A page flag marks a changed tab; OK sends the controller pages holding its values:
		// Dimension the antenna tab (CC 2, 3, 5), Montaje the mounting tab (AGC 31, 35), Enganche
		// the engagement tab (AGC 31, 32), Direccion the speed and free play tabs (AGC 31, 33, 41,
		// 46, 56), Vehiculo the steering tab (CC 4, AGC 31, 64), Otras the main tab (CC 0, AGC 34).
		public bool ResuPageVehiculo;
		public bool ResuPageDimension;
		public bool ResuPageEnganche;
		public bool ResuPageOtras;
		public bool ResuPageMontaje;
		public bool ResuPageDireccion;

		private TeclaFPSimple antennaCornerButton;
		private TeclaConfIbTdLight antennaHeightBox;
		private TabControl settingsTabs;
		private TabPage antennaTab;
		private TeclaConfIbTdLight implementOffsetBox;
		private TeclaConfIbTdLight hardwareInfoBox;
		private Button antennaOkButton;
		private Button antennaCancelButton;
		private TeclaConfIbTdLight antennaSettingBox;
		private TeclaConfIbTdLight antennaOffsetBox;
		private TeclaConfIbTdLight axesDistanceBox;
		private TeclaConfIbTdLight antennaToAxesBox;
		private TabPage mountingTab;
		private TeclaConfIbTdLight pitchBiasBox;
		private TeclaConfIbTdLight terrainCompensationBox;
		private Button mountingOkButton;
		private Button mountingCancelButton;
		private Button mountingResetButton;
		private TeclaConfIbTdLight headingModeBox;
		private TeclaConfIbTdLight mountingPositionBox;
		private TeclaConfIbTdLight rollBiasBox;
		private TeclaFPSimple mountingCornerButton;
		private TabPage engagementTab;
		private TeclaConfIbTdLight approachAggressivenessBox;
		private Button engagementOkButton;
		private Button engagementCancelButton;
		private TeclaConfIbTdLight maxEngageAngleBox;
		private TeclaConfIbTdLight maxEngageSpeedBox;
		private TeclaConfIbTdLight maxEngageDistanceBox;
		private TeclaConfIbTdLight disengageSensitivityBox;
		private TeclaFPSimple engagementCornerButton;
		private TabPage speedTab;
		private Button speedOkButton;
		private Button speedCancelButton;
		private Button headingFilter1Button;
		private Button headingFilter0Button;
		private Button cabinFilter1Button;
		private Button cabinFilter0Button;
		private Button motorSpeedHighButton;
		private Button motorSpeedLowButton;
		private Button onLineAggressivenessHighButton;
		private Button onLineAggressivenessLowButton;
		private Button speedValue1Button;
		private Button speedValue0Button;
		private Label speedLabel6;
		private Label speedLabel5;
		private Label speedLabel4;
		private Label speedLabel3;
		private Label speedLabel2;
		private Label speedLabel1;
		private Label speedLabel0;
		private TeclaFPSimple speedCornerButton;
		private TabPage steeringTab;
		private TeclaConfIbTdLight loopPosGainBox;
		private TeclaConfIbTdLight errorSaturationBox;
		private TeclaConfIbTdLight loopSpeedGainBox;
		private TeclaConfIbTdLight userSensitivityBox;
		private Button steerOkButton;
		private Button steerCancelButton;
		private TeclaFPSimple steerCornerButton;
		private Button steerResetButton;
		private TeclaConfIbTdLight actuatorTypeBox;
		private TeclaConfIbTdLight steerTypeBox;
		private TabPage freePlayTab;
		private TeclaConfIbTdLight minRadiusLeftBox;
		private TeclaConfIbTdLight minRadiusRightBox;
		private TeclaConfIbTdLight ccwFreePlayBox;
		private TeclaConfIbTdLight cwFreePlayBox;
		private Button freePlayOkButton;
		private Button freePlayCancelButton;
		private TeclaFPSimple freePlayCornerButton;
		private TabPage mainTab;
		private TeclaConfIbTdLight speedSignSyncBox;
		private TeclaConfIbTdLight backwardsGuidanceBox;
		private TeclaConfIbTdLight lowSpeedEngageBox;
		private TeclaConfIbTdLight wheelPerimeterBox;
		private TeclaConfIbTdLight pulsesPerWheelBox;
		private TeclaConfIbTdLight laborWidthPercentBox;
		private TeclaConfIbTdLight laborWidthBox;
		private TeclaConfIbTdLight demoModeBox;
		private Button mainOkButton;
		private Button mainCancelButton;
		private TeclaFPSimple mainCornerButton;

		public PilotConfCanSteer()
		{
			InitializeComponent();
			// Centres the form on the primary screen with integer division. For example, an
			// 800-pixel-wide screen and a 640-pixel-wide form give x = 80.
			Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
			messagePresenter = new Mensaje();
		}

		/// <summary>
		/// Called by the main window before each showing: texts in the language Idioma, the stored
		/// values on every page, no page marked changed, and the page shown last.
		/// </summary>
		public void PilotConfCanSteerUpdate(int Idioma)
		{
			// Kept because every later message and sub-dialog takes the language as an argument.
			messageParentId = Idioma;
			// Must run before the GetString calls below, so that they return texts in the new
			// language.
			GetStringIdiomaLight.UpdateList(Idioma);
			// Only controls placed directly on a tab page are visited; a box inside another
			// container would keep its old titles.
			foreach (TabPage page in settingsTabs.TabPages) {
				foreach (Control control in page.Controls) {
					TeclaConfIbTdLight box = control as TeclaConfIbTdLight;
					if (box == null) {
						continue;
					}
					// A number of -1 means the box has no such text, and its current text stays as
					// it is.
					if (box.Title0Num != -1) box.Title0Text = GetStringIdiomaLight.GetString(box.Title0Num);
					if (box.Title1Num != -1) box.Title1Text = GetStringIdiomaLight.GetString(box.Title1Num);
					if (box.UnitNum != -1) box.UnitText = GetStringIdiomaLight.GetString(box.UnitNum);
				}
			}
			// The tabs are filled from the stored values first; clearing the flags afterwards
			// means a new showing starts with nothing to send.
			LoadAllPages();
			ClearPageFlags();
			ResuDemoMode = false;
			// A stored index outside 0 to TabCount-1, such as -1, leaves the tab control on its
			// current page.
			if (BackInfoCanSteer.ConfCanSteerPage >= 0 && BackInfoCanSteer.ConfCanSteerPage < settingsTabs.TabCount) {
				settingsTabs.SelectedIndex = BackInfoCanSteer.ConfCanSteerPage;
			}
		}

		/// <summary>
		/// Refills every tab from BackInfoCanSteer. It is used at each showing, after the factory
		/// values are applied and after the actuator calibration, so that every box shows the
		/// stored settings.
		/// </summary>
		private void LoadAllPages()
		{
			LoadAntennaPage();
			LoadMountingPage();
			LoadEngagementPage();
			LoadSpeedPage();
			LoadSteerPage();
			LoadGainFields();
			LoadFreePlayPage();
			LoadMainPage();
		}

		/// <summary>
		/// Resets all six page flags. It runs at each showing, after a save and after a discard, so
		/// the next OK sends nothing unless a value changes again.
		/// </summary>
		private void ClearPageFlags()
		{
			ResuPageVehiculo = false;
			ResuPageDimension = false;
			ResuPageEnganche = false;
			ResuPageOtras = false;
			ResuPageMontaje = false;
			ResuPageDireccion = false;
		}

		/// <summary>
		/// OK on any page: the changed pages are sent until the controller has echoed them, then
		/// the values are saved and the dialog closes. If the sending is stopped the dialog stays
		/// open with the changes.
		/// </summary>
		private void AcceptChanges()
		{
			// With no page flagged, nothing is sent and OK only saves and closes.
			if (ResuPageVehiculo || ResuPageDimension || ResuPageEnganche || ResuPageOtras || ResuPageMontaje || ResuPageDireccion) {
				PilotSyncroInfo syncro = new PilotSyncroInfo(414, messageParentId, "");
				AddChangedPages(syncro);
				// Blocks until the sync dialog ends; its ResuOk then tells whether the exchange
				// completed.
				syncro.ShowDialog();
				bool resu = syncro.ResuOk;
				syncro.Close();
				// On failure the flags stay set, so pressing OK again sends the same pages again.
				if (!resu) {
					return;
				}
			}
			// The open tab is remembered so that the next PilotConfCanSteerUpdate opens on it.
			BackInfoCanSteer.ConfCanSteerPage = settingsTabs.SelectedIndex;
			// Saving happens only when nothing was flagged or after the sending reported success.
			BackInfoCanSteer.SaveToRegistry();
			ClearPageFlags();
			Close();
		}

		/// <summary>
		/// Cancel or the corner key: the changes are dropped by reading the stored values back.
		/// </summary>
		private void DiscardChanges()
		{
			// Reading the stored values back overwrites every setting edited in this showing,
			// including a demo mode toggle.
			BackInfoCanSteer.GetInfoFromRegistry(true);
			ClearPageFlags();
			// Clearing ResuDemoMode keeps the main window from sending a demo command for a toggle
			// that was just undone.
			ResuDemoMode = false;
			Close();
		}

		/// <summary>
		/// The pages are built as the main window builds them for the controller: the first byte
		/// selects the page, unused bytes are 255.
		/// </summary>
		private void AddChangedPages(PilotSyncroInfo syncro)
		{
			// One buffer serves every page below, so each page writes all eight bytes. A page that
			// left a byte unset would carry over that byte from the page built before it.
			byte[] data = new byte[8];
			uint cc = GuruCom.CC.PGN_CONFIGURE_COMMAND;
			uint agc = GuruCom.AGC.PGN_AUTOGUIDE_COMMAND;
			// A request is added for a command only when some flagged page belongs to it.
			// Configure command pages come from the main, antenna and steering tabs; autoguide
			// pages come from every tab except the antenna tab.
			if (ResuPageOtras || ResuPageDimension || ResuPageVehiculo) {
				syncro.ListRequest.Add(new PilotSyncroInfo.ItemRequest(cc));
			}
			if (ResuPageOtras || ResuPageMontaje || ResuPageEnganche || ResuPageVehiculo || ResuPageDireccion) {
				syncro.ListRequest.Add(new PilotSyncroInfo.ItemRequest(agc));
			}
			if (ResuPageOtras) {
				// A configure command page carries 240 plus its page number in byte 0 (240 for
				// page 0, up to 245 for page 5). An autoguide page carries its own page number
				// there, such as 34 below.
				data[0] = 240;
				// The 16-bit values are written in the machine's byte order. WheelPerimeter at
				// bytes 1-2, LaborWidth at 3-4, the percent at 5 and PulsesPerWheel at 6-7 fill
				// the whole page.
				BitConverter.GetBytes(BackInfoCanSteer.WheelPerimeter).CopyTo(data, 1);
				BitConverter.GetBytes(BackInfoCanSteer.LaborWidth).CopyTo(data, 3);
				data[5] = BackInfoCanSteer.LaborWidthPercent;
				BitConverter.GetBytes(BackInfoCanSteer.PulsesPerWheel).CopyTo(data, 6);
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(cc, 0, data));

				data[0] = 34;
				data[1] = BackInfoCanSteer.DemoMode;
				data[2] = 255;
				data[3] = 255;
				data[4] = 255;
				data[5] = 255;
				data[6] = 255;
				data[7] = 255;
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 34, data));
			}
			if (ResuPageDimension) {
				// Page 2 carries only DistanceBetweenAxes, at bytes 6-7; bytes 1 to 5 are set to
				// 255.
				data[0] = 242;
				data[1] = 255;
				data[2] = 255;
				data[3] = 255;
				data[4] = 255;
				data[5] = 255;
				BitConverter.GetBytes(BackInfoCanSteer.DistanceBetweenAxes).CopyTo(data, 6);
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(cc, 2, data));

				data[0] = 243;
				// Page 3: AntennaToAxes at 1-2, AntennaHeight at 3-4 and AntennaOffsetFromCenter
				// at 5-6. The two offsets go out with the +32000 bias their handlers add.
				BitConverter.GetBytes(BackInfoCanSteer.AntennaToAxes).CopyTo(data, 1);
				BitConverter.GetBytes(BackInfoCanSteer.AntennaHeight).CopyTo(data, 3);
				BitConverter.GetBytes(BackInfoCanSteer.AntennaOffsetFromCenter).CopyTo(data, 5);
				data[7] = 255;
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(cc, 3, data));

				data[0] = 245;
				BitConverter.GetBytes(BackInfoCanSteer.ImplementOffsetFromCenter).CopyTo(data, 1);
				data[3] = 255;
				data[4] = 255;
				data[5] = 255;
				data[6] = 255;
				data[7] = 255;
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(cc, 5, data));
			}
			if (ResuPageVehiculo) {
				data[0] = 244;
				// The enum goes out as its byte value, which is the list position chosen in
				// OnSteerTypeClick.
				data[1] = (byte)BackInfoCanSteer.VehicleSteerType;
				data[2] = 255;
				data[3] = 255;
				data[4] = 255;
				data[5] = 255;
				data[6] = 255;
				data[7] = 255;
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(cc, 4, data));

				// The loop gains are only sent for this actuator type.
				if (BackInfoCanSteer.SteeringActuatorType == GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.DDmControl) {
					data[0] = 64;
					data[1] = 255;
					BitConverter.GetBytes(BackInfoCanSteer.DD_PropLoopPosGain).CopyTo(data, 2);
					BitConverter.GetBytes(BackInfoCanSteer.DD_PropLoopSpeedGain).CopyTo(data, 4);
					BitConverter.GetBytes(BackInfoCanSteer.DD_PropErrorSaturation).CopyTo(data, 6);
					syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 64, data));
				}
			}
			// Page 31 holds fields edited on the steering, mounting, engagement and speed tabs, so
			// a change on any of those tabs sends it.
			if (ResuPageVehiculo || ResuPageMontaje || ResuPageEnganche || ResuPageDireccion) {
				data[0] = 31;
				data[1] = BackInfoCanSteer.UserSensitivity;
				data[2] = (byte)BackInfoCanSteer.SteeringActuatorType;
				data[3] = (byte)BackInfoCanSteer.TerrainCompensation;
				data[4] = BackInfoCanSteer.CFG_ApproachAggressiveness;
				data[5] = BackInfoCanSteer.CFG_OnLineAggressivenessLowSpeed;
				data[6] = BackInfoCanSteer.CFG_OnLineAggressivenessHighSpeed;
				data[7] = 255;
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 31, data));
			}
			if (ResuPageEnganche) {
				data[0] = 32;
				// Page 32: the sensitivity as a byte, then MaxEngageDistance, MaxEngageAngle and
				// MaxEngageSpeed in their stored units at bytes 2-3, 4-5 and 6-7.
				data[1] = (byte)BackInfoCanSteer.MotorDisengageSensitivity;
				BitConverter.GetBytes(BackInfoCanSteer.MaxEngageDistance).CopyTo(data, 2);
				BitConverter.GetBytes(BackInfoCanSteer.MaxEngageAngle).CopyTo(data, 4);
				BitConverter.GetBytes(BackInfoCanSteer.MaxEngageSpeed).CopyTo(data, 6);
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 32, data));
			}
			if (ResuPageDireccion) {
				// Page 33 is added twice. Byte 1 and the third ItemParameter argument are 0 the
				// first time and 1 the second. Each copy holds the speed value, cabin filter
				// constant and heading filter constant of that set.
				data[0] = 33;
				data[1] = 0;
				BitConverter.GetBytes(BackInfoCanSteer.CFG_SpeedValue0).CopyTo(data, 2);
				BitConverter.GetBytes(BackInfoCanSteer.CFG_CabinFilterConst0).CopyTo(data, 4);
				BitConverter.GetBytes(BackInfoCanSteer.CFG_HeadingFilterConst0).CopyTo(data, 6);
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 33, 0, data));

				data[0] = 33;
				data[1] = 1;
				BitConverter.GetBytes(BackInfoCanSteer.CFG_SpeedValue1).CopyTo(data, 2);
				BitConverter.GetBytes(BackInfoCanSteer.CFG_CabinFilterConst1).CopyTo(data, 4);
				BitConverter.GetBytes(BackInfoCanSteer.CFG_HeadingFilterConst1).CopyTo(data, 6);
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 33, 1, data));

				// Page 46 uses only bytes 4-7, for the low and high motor speeds; bytes 1 to 3 are
				// 255.
				data[0] = 46;
				data[1] = 255;
				data[2] = 255;
				data[3] = 255;
				BitConverter.GetBytes(BackInfoCanSteer.CFG_MotorSpeedLow).CopyTo(data, 4);
				BitConverter.GetBytes(BackInfoCanSteer.CFG_MotorSpeedHigh).CopyTo(data, 6);
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 46, data));

				// Page 41: the clockwise and counter-clockwise free play angles, in 1/128 units,
				// at bytes 2-3 and 4-5.
				data[0] = 41;
				data[1] = 255;
				BitConverter.GetBytes(BackInfoCanSteer.CWFreePlayAngle).CopyTo(data, 2);
				BitConverter.GetBytes(BackInfoCanSteer.CCWFreePlayAngle).CopyTo(data, 4);
				data[6] = 255;
				data[7] = 255;
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 41, data));

				// Page 56 in the layout of AUTOGUIDE_COMMAND_P56_T, for the minimum radii.
				data[0] = 56;
				data[1] = BackInfoCanSteer.P56.bfSymmetricalHLPattern;
				BitConverter.GetBytes(BackInfoCanSteer.P56.MinimumRadiusRight).CopyTo(data, 2);
				BitConverter.GetBytes(BackInfoCanSteer.P56.MinimumRadiusLeft).CopyTo(data, 4);
				BitConverter.GetBytes(BackInfoCanSteer.P56.ExitAppertureOffset).CopyTo(data, 6);
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 56, data));
			}
			if (ResuPageMontaje) {
				// Page 35: position at byte 1, roll bias at 2-3, heading mode at 4 and pitch bias
				// at 5-6, leaving only byte 7 as 255.
				data[0] = 35;
				data[1] = (byte)BackInfoCanSteer.MountingPosition;
				BitConverter.GetBytes(BackInfoCanSteer.RollMountingBiasAngle).CopyTo(data, 2);
				data[4] = (byte)BackInfoCanSteer.HeadingCompMode;
				BitConverter.GetBytes(BackInfoCanSteer.PitchMountingBiasAngle).CopyTo(data, 5);
				data[7] = 255;
				syncro.ListItems.Add(new PilotSyncroInfo.ItemParameter(agc, 35, data));
			}
		}

		/// <summary>
		/// Stores what the operator entered (when entered is true) through store; text that does
		/// not convert shows message 75 and leaves the setting as it was.
		/// </summary>
		private void StoreEntered(bool entered, Action store)
		{
			// A false entered means the pad was closed without a value, so nothing is stored; the
			// caller still reloads its page afterwards.
			if (entered) {
				// Every exception is caught here. Text that is not a number, or a Convert result
				// out of range (70000 for Convert.ToUInt16), shows message 75 and leaves the
				// setting unchanged. A float cast to ushort or byte in the lambdas raises no
				// exception, so only Convert's own failures reach this catch.
				try {
					store();
				} catch {
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
			}
		}

		/// <summary>
		/// Opens the number pad for a key of the speed page; its Tag holds the number shown. The
		/// title is the label of the key's row.
		/// </summary>
		private bool EditSpeedButton(Button button, Label label)
		{
			// The pad opens with the key's Tag text and uses the row label as its title.
			CargarNum pad = new CargarNum(label.Text, (string)button.Tag);
			pad.ShowDialog();
			// An accepted but empty entry counts as not entered.
			bool resu = pad.Resu && pad.ResuValue != string.Empty;
			if (resu) {
				// Tag is updated before the caller's store lambda runs, because those lambdas read
				// the new number from Tag.
				button.Tag = pad.ResuValue;
			}
			pad.Close();
			return resu;
		}

		/// <summary>
		/// Shows the list of texts (the values are the positions, or values when given) and returns
		/// the one chosen; closed without a choice, the current value.
		/// </summary>
		private int SelectFromList(int title, int[] texts, int[] values, int current)
		{
			// The texts are looked up in the current language, keeping their order so that they
			// line up with values.
			string[] items = new string[texts.Length];
			for (int index = 0; index < texts.Length; index++) {
				items[index] = GetStringIdiomaLight.GetString(texts[index]);
			}
			SelectItemFromList list = new SelectItemFromList(GetStringIdiomaLight.GetString(title), items, values, current, 477, 55, 28);
			list.ShowDialog();
			int resu = list.ResuSelected;
			list.Close();
			return resu;
		}

		/// <summary>
		/// The corner key of every tab discards the changes, just as Cancel does.
		/// </summary>
		private void OnCornerButtonClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		/// <summary>
		/// Every tab has its own OK and Cancel keys, but each acts on the whole dialog: OK sends
		/// and saves every flagged page, not only this tab's pages.
		/// </summary>
		private void OnAntennaOkClick(object sender, EventArgs e)
		{
			AcceptChanges();
		}

		private void OnAntennaCancelClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		private void OnMountingOkClick(object sender, EventArgs e)
		{
			AcceptChanges();
		}

		private void OnMountingCancelClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		private void OnEngagementOkClick(object sender, EventArgs e)
		{
			AcceptChanges();
		}

		private void OnEngagementCancelClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		private void OnSpeedOkClick(object sender, EventArgs e)
		{
			AcceptChanges();
		}

		private void OnSpeedCancelClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		private void OnSteerOkClick(object sender, EventArgs e)
		{
			AcceptChanges();
		}

		private void OnSteerCancelClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		private void OnFreePlayOkClick(object sender, EventArgs e)
		{
			AcceptChanges();
		}

		private void OnFreePlayCancelClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		private void OnMainOkClick(object sender, EventArgs e)
		{
			AcceptChanges();
		}

		private void OnMainCancelClick(object sender, EventArgs e)
		{
			DiscardChanges();
		}

		// A touch screen raises MouseMove only while the stylus is down; a mouse also raises it
		// when it only passes over the key, which does not edit.
		private void OnAntennaHeightMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) {
				return;
			}
			// The tab is reloaded and the flag set even when nothing was entered or the text did
			// not convert. OK then resends the antenna pages with unchanged values.
			StoreEntered(antennaHeightBox.EditNumber(GetStringIdiomaLight.GetString(469), antennaHeightBox.Dato), () => BackInfoCanSteer.AntennaHeight = Convert.ToUInt16(antennaHeightBox.Dato));
			LoadAntennaPage();
			ResuPageDimension = true;
		}

		private void OnAntennaToAxesMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) {
				return;
			}
			StoreEntered(antennaToAxesBox.EditNumber(GetStringIdiomaLight.GetString(495), antennaToAxesBox.Dato), () => {
				// Stored with the +32000 bias of the offsets.
				Int32 offset = Convert.ToInt32(antennaToAxesBox.Dato) + 32000;
				BackInfoCanSteer.AntennaToAxes = (ushort)offset;
			});
			LoadAntennaPage();
			ResuPageDimension = true;
		}

		private void OnAntennaOffsetMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) {
				return;
			}
			StoreEntered(antennaOffsetBox.EditNumber(GetStringIdiomaLight.GetString(495), antennaOffsetBox.Dato), () => {
				Int32 offset = Convert.ToInt32(antennaOffsetBox.Dato) + 32000;
				BackInfoCanSteer.AntennaOffsetFromCenter = (ushort)offset;
			});
			LoadAntennaPage();
			ResuPageDimension = true;
		}

		private void OnAxesDistanceMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) {
				return;
			}
			StoreEntered(axesDistanceBox.EditNumber(GetStringIdiomaLight.GetString(469), axesDistanceBox.Dato), () => BackInfoCanSteer.DistanceBetweenAxes = Convert.ToUInt16(axesDistanceBox.Dato));
			LoadAntennaPage();
			ResuPageDimension = true;
		}

		/// <summary>
		/// The factory values key: after a yes, every value takes its factory value and every
		/// page is marked changed.
		/// </summary>
		private void OnAntennaSettingClick(object sender, MouseEventArgs e)
		{
			// Answering no leaves every value and every flag as it was.
			if (messagePresenter.MostrarSiNo(messageParentId, 25, 770) == false) {
				return;
			}
			BackInfoCanSteer.ValoresFabrica();
			// Every tab is reloaded because the factory values cover all of them. All six flags
			// are then set so that OK sends every page.
			LoadAllPages();
			ResuPageVehiculo = true;
			ResuPageDimension = true;
			ResuPageEnganche = true;
			ResuPageOtras = true;
			ResuPageMontaje = true;
			ResuPageDireccion = true;
		}

		private void OnMountingPositionClick(object sender, MouseEventArgs e)
		{
			// The texts in the order LoadMountingPage maps the positions 0 to 4.
			BackInfoCanSteer.MountingPosition = (GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS)(byte)SelectFromList(504, new int[] { 777, 853, 840, 844, 631 }, null, (int)BackInfoCanSteer.MountingPosition);
			// The flag is set even when the list closed without a choice, since SelectFromList
			// then returns the current value.
			LoadMountingPage();
			ResuPageMontaje = true;
		}

		private void OnRollBiasClick(object sender, MouseEventArgs e)
		{
			StoreEntered(rollBiasBox.EditNumber(GetStringIdiomaLight.GetString(469), rollBiasBox.Dato), () => {
				// For example, 2.5 degrees gives (2.5 + 125) * 256 = 32640; the cast drops any
				// fraction of a 1/256 step.
				float value = Convert.ToSingle(rollBiasBox.Dato);
				// The same (degrees + 125) * 256 encoding as the pitch bias.
				BackInfoCanSteer.RollMountingBiasAngle = (ushort)((value + 125.0f) * 256.0f);
			});
			LoadMountingPage();
			ResuPageMontaje = true;
		}

		private void OnHeadingModeClick(object sender, MouseEventArgs e)
		{
			// The four texts map to the modes 0 to 3 by position.
			BackInfoCanSteer.HeadingCompMode = (GuruCom.AGC.AUTOGUIDE_HEADING_COMPENSATION_MODES)(byte)SelectFromList(507, new int[] { 642, 625, 638, 635 }, null, (int)BackInfoCanSteer.HeadingCompMode);
			LoadMountingPage();
			ResuPageMontaje = true;
		}

		/// <summary>
		/// Roll sensor calibration. The mounting page it read from the controller replaces the
		/// stored mounting values.
		/// </summary>
		private void OnMountingResetClick(object sender, EventArgs e)
		{
			PilotCalibRoll calibRoll = new PilotCalibRoll(messageParentId, "");
			calibRoll.ShowDialog();
			// Page 35 in the calibration result shows that the mounting page was read. Any other
			// value leaves the stored mounting values as they were.
			if (calibRoll.AUTOGUIDE_COMMAND_P35_T1.Page == 35) {
				BackInfoCanSteer.MountingPosition = (GuruCom.AGC.AUTOGUIDE_MOUNTING_POSITIONS)calibRoll.AUTOGUIDE_COMMAND_P35_T1.MountingPosition;
				BackInfoCanSteer.RollMountingBiasAngle = calibRoll.AUTOGUIDE_COMMAND_P35_T1.RollMountingBiasAngle;
				BackInfoCanSteer.HeadingCompMode = (GuruCom.AGC.AUTOGUIDE_HEADING_COMPENSATION_MODES)calibRoll.AUTOGUIDE_COMMAND_P35_T1.HeadingCompMode;
			}
			calibRoll.Close();
			// No page flag is set here, so these values reach the controller on OK only if another
			// edit flags the mounting tab.
			LoadMountingPage();
		}

		private void OnDisengageSensitivityClick(object sender, MouseEventArgs e)
		{
			// The four texts map to the sensitivities 0 to 3 by position.
			BackInfoCanSteer.MotorDisengageSensitivity = (GuruCom.AGC.AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS)(byte)SelectFromList(508, new int[] { 742, 721, 736, 745 }, null, (int)BackInfoCanSteer.MotorDisengageSensitivity);
			LoadEngagementPage();
			ResuPageEnganche = true;
		}

		private void OnMaxEngageDistanceClick(object sender, MouseEventArgs e)
		{
			// Stored in thousandths, as LoadEngagementPage shows it.
			StoreEntered(maxEngageDistanceBox.EditNumber(GetStringIdiomaLight.GetString(469), maxEngageDistanceBox.Dato), () => BackInfoCanSteer.MaxEngageDistance = (ushort)(Convert.ToSingle(maxEngageDistanceBox.Dato) * 1000.0f));
			LoadEngagementPage();
			ResuPageEnganche = true;
		}

		private void OnMaxEngageAngleClick(object sender, MouseEventArgs e)
		{
			// Angles are stored in 1/128 units.
			StoreEntered(maxEngageAngleBox.EditNumber(GetStringIdiomaLight.GetString(469), maxEngageAngleBox.Dato), () => BackInfoCanSteer.MaxEngageAngle = (ushort)(Convert.ToSingle(maxEngageAngleBox.Dato) * 128.0f));
			LoadEngagementPage();
			ResuPageEnganche = true;
		}

		private void OnMaxEngageSpeedClick(object sender, MouseEventArgs e)
		{
			// The reverse of the 0.0036 scale LoadEngagementPage shows.
			StoreEntered(maxEngageSpeedBox.EditNumber(GetStringIdiomaLight.GetString(469), maxEngageSpeedBox.Dato), () => BackInfoCanSteer.MaxEngageSpeed = (ushort)(Convert.ToSingle(maxEngageSpeedBox.Dato) / 0.0036f));
			LoadEngagementPage();
			ResuPageEnganche = true;
		}

		// The speed page keys reverse the scales LoadSpeedPage shows them with.
		private void OnSpeedValue0Click(object sender, EventArgs e)
		{
			// EditSpeedButton runs first and sets the Tag that the lambda converts. This key and
			// the next share the row label speedLabel0.
			StoreEntered(EditSpeedButton(speedValue0Button, speedLabel0), () => BackInfoCanSteer.CFG_SpeedValue0 = (ushort)(Convert.ToSingle(speedValue0Button.Tag) / 0.0036f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnSpeedValue1Click(object sender, EventArgs e)
		{
			StoreEntered(EditSpeedButton(speedValue1Button, speedLabel0), () => BackInfoCanSteer.CFG_SpeedValue1 = (ushort)(Convert.ToSingle(speedValue1Button.Tag) / 0.0036f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnOnLineAggressivenessLowClick(object sender, EventArgs e)
		{
			// The value is stored in tenths in a single byte, which holds 0 to 255, so entries run
			// up to 25.5.
			StoreEntered(EditSpeedButton(onLineAggressivenessLowButton, speedLabel1), () => BackInfoCanSteer.CFG_OnLineAggressivenessLowSpeed = (byte)(Convert.ToSingle(onLineAggressivenessLowButton.Tag) / 0.1f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnOnLineAggressivenessHighClick(object sender, EventArgs e)
		{
			StoreEntered(EditSpeedButton(onLineAggressivenessHighButton, speedLabel1), () => BackInfoCanSteer.CFG_OnLineAggressivenessHighSpeed = (byte)(Convert.ToSingle(onLineAggressivenessHighButton.Tag) / 0.1f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnMotorSpeedLowClick(object sender, EventArgs e)
		{
			// The value is stored in eighths; for example, 12.5 is stored as 100.
			StoreEntered(EditSpeedButton(motorSpeedLowButton, speedLabel2), () => BackInfoCanSteer.CFG_MotorSpeedLow = (ushort)(Convert.ToSingle(motorSpeedLowButton.Tag) / 0.125f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnMotorSpeedHighClick(object sender, EventArgs e)
		{
			StoreEntered(EditSpeedButton(motorSpeedHighButton, speedLabel2), () => BackInfoCanSteer.CFG_MotorSpeedHigh = (ushort)(Convert.ToSingle(motorSpeedHighButton.Tag) / 0.125f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		// Filter constants carry the 32767 bias and the scale of 1000.
		private void OnCabinFilter0Click(object sender, EventArgs e)
		{
			// For example, 0.5 becomes 500 + 32767 = 33267 and -0.2 becomes 32567; the bias keeps
			// negative constants inside an unsigned 16-bit value.
			StoreEntered(EditSpeedButton(cabinFilter0Button, speedLabel5), () => BackInfoCanSteer.CFG_CabinFilterConst0 = (ushort)(Convert.ToSingle(cabinFilter0Button.Tag) * 1000.0f + 32767.0f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnCabinFilter1Click(object sender, EventArgs e)
		{
			StoreEntered(EditSpeedButton(cabinFilter1Button, speedLabel5), () => BackInfoCanSteer.CFG_CabinFilterConst1 = (ushort)(Convert.ToSingle(cabinFilter1Button.Tag) * 1000.0f + 32767.0f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnHeadingFilter0Click(object sender, EventArgs e)
		{
			StoreEntered(EditSpeedButton(headingFilter0Button, speedLabel6), () => BackInfoCanSteer.CFG_HeadingFilterConst0 = (ushort)(Convert.ToSingle(headingFilter0Button.Tag) * 1000.0f + 32767.0f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnHeadingFilter1Click(object sender, EventArgs e)
		{
			StoreEntered(EditSpeedButton(headingFilter1Button, speedLabel6), () => BackInfoCanSteer.CFG_HeadingFilterConst1 = (ushort)(Convert.ToSingle(headingFilter1Button.Tag) * 1000.0f + 32767.0f));
			LoadSpeedPage();
			ResuPageDireccion = true;
		}

		private void OnSteerTypeClick(object sender, MouseEventArgs e)
		{
			// The four texts map to the steer types 0 to 3 by position.
			BackInfoCanSteer.VehicleSteerType = (GuruCom.CC.CC_VEHICLE_STEER_TYPES)(byte)SelectFromList(239, new int[] { 751, 736, 721, 851 }, null, (int)BackInfoCanSteer.VehicleSteerType);
			LoadSteerPage();
			ResuPageVehiculo = true;
		}

		private void OnActuatorTypeClick(object sender, MouseEventArgs e)
		{
			// The types and texts LoadSteerPage knows.
			BackInfoCanSteer.SteeringActuatorType = (GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES)(byte)SelectFromList(239, new int[] { 633, 640, 774, 748, 746, 692, 678, 691, 611, 594 }, new int[] { 0, 1, 2, 3, 4, 100, 101, 102, 240, 250 }, (int)BackInfoCanSteer.SteeringActuatorType);
			LoadSteerPage();
			ResuPageVehiculo = true;
		}

		private void OnUserSensitivityClick(object sender, MouseEventArgs e)
		{
			// Convert.ToByte rejects text such as 256 or 2.5, which then shows message 75.
			StoreEntered(userSensitivityBox.EditNumber(GetStringIdiomaLight.GetString(469), userSensitivityBox.Dato), () => BackInfoCanSteer.UserSensitivity = Convert.ToByte(userSensitivityBox.Dato));
			LoadSteerPage();
			ResuPageVehiculo = true;
		}

		/// <summary>
		/// Steering actuator calibration. It reads the stored values afresh and saves what the
		/// controller reports, so every page is shown again afterwards.
		/// </summary>
		private void OnSteerResetClick(object sender, EventArgs e)
		{
			PilotCalibStdElec calibStdElec = new PilotCalibStdElec(messageParentId, "");
			calibStdElec.ShowDialog();
			calibStdElec.Close();
			// No page flag is set after the calibration; LoadAllPages only shows the values as
			// they are stored now.
			LoadAllPages();
		}

		private void OnCwFreePlayClick(object sender, MouseEventArgs e)
		{
			// For example, 5 degrees of play is stored as 640.
			StoreEntered(cwFreePlayBox.EditNumber(GetStringIdiomaLight.GetString(469), cwFreePlayBox.Dato), () => BackInfoCanSteer.CWFreePlayAngle = (ushort)(Convert.ToSingle(cwFreePlayBox.Dato) * 128.0f));
			LoadFreePlayPage();
			ResuPageDireccion = true;
		}

		private void OnCcwFreePlayClick(object sender, MouseEventArgs e)
		{
			StoreEntered(ccwFreePlayBox.EditNumber(GetStringIdiomaLight.GetString(469), ccwFreePlayBox.Dato), () => BackInfoCanSteer.CCWFreePlayAngle = (ushort)(Convert.ToSingle(ccwFreePlayBox.Dato) * 128.0f));
			LoadFreePlayPage();
			ResuPageDireccion = true;
		}

		private void OnDemoModeClick(object sender, EventArgs e)
		{
			// Any nonzero value toggles to 0.
			if (BackInfoCanSteer.DemoMode == 0) {
				BackInfoCanSteer.DemoMode = 1;
			} else {
				BackInfoCanSteer.DemoMode = 0;
			}
			// ResuDemoMode makes the main window send the demo command after the dialog. A second
			// click toggles the mode back but leaves ResuDemoMode set.
			ResuDemoMode = true;
			LoadMainPage();
			ResuPageOtras = true;
		}

		private void OnWheelPerimeterClick(object sender, MouseEventArgs e)
		{
			// Only whole numbers are accepted: Convert.ToUInt16 rejects a fraction or a value
			// above 65535.
			StoreEntered(wheelPerimeterBox.EditNumber(GetStringIdiomaLight.GetString(469), wheelPerimeterBox.Dato), () => BackInfoCanSteer.WheelPerimeter = Convert.ToUInt16(wheelPerimeterBox.Dato));
			LoadMainPage();
			ResuPageOtras = true;
		}

		private void OnPulsesPerWheelClick(object sender, MouseEventArgs e)
		{
			StoreEntered(pulsesPerWheelBox.EditNumber(GetStringIdiomaLight.GetString(469), pulsesPerWheelBox.Dato), () => BackInfoCanSteer.PulsesPerWheel = Convert.ToUInt16(pulsesPerWheelBox.Dato));
			LoadMainPage();
			ResuPageOtras = true;
		}

		/// <summary>
		/// The work width goes to the controller at once: PilotSetParameter sends it until it is
		/// echoed. It is stored in thousandths, as the dialog sends it.
		/// </summary>
		private void OnLaborWidthClick(object sender, MouseEventArgs e)
		{
			// The edit returns false when the pad was closed without a value; then only the tab is
			// reloaded.
			if (laborWidthBox.EditNumber(GetStringIdiomaLight.GetString(469), laborWidthBox.Dato)) {
				bool isNumber = true;
				float width = 0;
				// The text is converted here rather than through StoreEntered, because the number
				// is needed before it is sent.
				try {
					width = Convert.ToSingle(laborWidthBox.Dato);
				} catch {
					isNumber = false;
					messagePresenter.MostrarOK(messageParentId, 75, 7);
				}
				if (isNumber) {
					PilotSetParameter setParameter = new PilotSetParameter(65, messageParentId, width, "");
					setParameter.ShowDialog();
					setParameter.Close();
					// LaborWidth is stored once the sending dialog has closed; for example, 6
					// entered is stored as 6000.
					BackInfoCanSteer.LaborWidth = (ushort)(width * 1000);
				}
			}
			// No page flag is set for this edit. The width still goes out in configure page 0
			// whenever another change flags the main tab.
			LoadMainPage();
		}
	}
}
