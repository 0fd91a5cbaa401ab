/*
 * Event handlers for the map screen's on-screen keys and mouse, plus the helpers they share. They
 * cover dose and area readouts, the view camera, guidance-pattern and headland creation, pilot
 * configuration and guide-line offset commands sent over CAN. Most handlers read and write static
 * state holders such as AppState, AreaData, ModeFlags and BackInfoPilot, and do not hold data of
 * their own. The periodic updaters (UpdateAreaSpeed, UpdateAreaRate) accumulate only while
 * AutoPlayState.IsRecording is set. Modal dialogs are wrapped in busyDepth increments and
 * decrements, with a 200 ms pause before they open.
 */
using _BackInfoPilot;
using BackInfoCanSteer = _BackInfoCanSteer;
using BackInfoPilot = _BackInfoPilot;
using BackInfoSteerSms = _BackInfoSteerSms;
using CargarNum = _CargarNum;
using CurvesMat = _CurvesMat;
using GetStringIdiomaLight = _GetStringIdiomaLight;
using GpsHelperComun = _GpsHelperComun;
using GuruCom = _GuruCom;
using LinePatron = _LinePatron;
using MapJobJr = _MapJobJr;
using MasterFlowRs232Com = _MasterFlowRs232Com;
using PatronGuieLine = _PatronGuieLine;
using RenderingEngine = _RenderingEngine;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TypesPoint;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Formats with "dd/MM/yyyy"; in .NET the "/" in a custom format becomes the current culture's
	/// date separator.
	/// </summary>
	protected string FormatDateUpper(DateTime oN)
	{
		return oN.ToString("dd/MM/yyyy").ToUpper();
	}

	/// <summary>
	/// Hour is not padded but minutes are always two digits, so 9:05 comes out as "9:05" and 14:30
	/// as "14:30".
	/// </summary>
	protected string FormatDateTimeParts(DateTime oN)
	{
		return oN.Hour.ToString() + ":" + oN.Minute.ToString("00");
	}

	private void OnFieldModeChanged(object sender, EventArgs e)
	{
		// Only selecting item 1 starts a new measurement; changing to any other item leaves the
		// current area figures as they are.
		if (this.KeyInfoGl6.ItemIndex == 1)
		{
			this.StartAreaMeasure();
		}
	}

	/// <summary>
	/// Starts a new area-rate measurement. It clears the rate and elapsed time and records the
	/// current worked hectares as the baseline that UpdateAreaSpeed subtracts from.
	/// </summary>
	private void StartAreaMeasure()
	{
		AreaData.AreaRate = 0f;
		AreaData.ElapsedMs = 0;
		AreaData.StartHectares = seriInfo.MainInfoCompu.LoteMap.Hectareas;
		// Setting LastTick here keeps time that passed before the start out of the first
		// elapsed-time increment.
		AreaData.LastTick = Environment.TickCount;
		this.ShowErrorMessageById(58, 482);
	}

	/// <summary>
	/// Refreshes the lot's hectares from the map's accumulated area, which is divided by 10000.
	/// While recording, it also turns the area gained since StartAreaMeasure into an hourly rate.
	/// </summary>
	private void UpdateAreaSpeed()
	{
		seriInfo.MainInfoCompu.LoteMap.Hectareas = MapJobJr.MapJobJr.Hectareas / 10000f;
		if (AutoPlayState.IsRecording)
		{
			AreaData.AreaDelta = seriInfo.MainInfoCompu.LoteMap.Hectareas - AreaData.StartHectares;
			// Adds only the ticks since the last call, so paused periods are excluded from
			// ElapsedMs.
			AreaData.ElapsedMs += Environment.TickCount - AreaData.LastTick;
			AreaData.LastTick = Environment.TickCount;
			// Milliseconds to hours: 1,800,000 ms gives 0.5 h, and an area delta of 2 then gives a
			// rate of 4 per hour. If ElapsedMs is still 0, the float division yields infinity or
			// NaN instead of throwing.
			float oR = AreaData.ElapsedMs / 3600000f;
			AreaData.AreaRate = AreaData.AreaDelta / oR;
			return;
		}
		// When not recording, the tick baseline still moves forward so that time spent paused is
		// not counted when recording resumes.
		AreaData.LastTick = Environment.TickCount;
	}

	private void OnManualDoseClick(object sender, EventArgs e)
	{
		// busyDepth stays raised for the whole handler, including the modal numeric dialog, and is
		// lowered before the key colour is refreshed.
		busyDepth++;
		Thread.Sleep(200);
		// With a dosing or flow module, the key only cycles its display: 0 or 1 goes to 2, 2 goes
		// to 3, and anything else goes back to 1. Without a module, it opens manual dose entry
		// instead.
		if (ModeFlags.DosingModuleEnabled || ModeFlags.FlowModuleEnabled)
		{
			if (this.KeyInfoGl8.ItemIndex == 0 || this.KeyInfoGl8.ItemIndex == 1)
			{
				this.KeyInfoGl8.ItemIndex = 2;
			}
			else if (this.KeyInfoGl8.ItemIndex == 2)
			{
				this.KeyInfoGl8.ItemIndex = 3;
			}
			else
			{
				this.KeyInfoGl8.ItemIndex = 1;
			}
		}
		else
		{
			this.KeyInfoGl8.ItemIndex = 0;
			string letOfUnit = string.Empty;
			// The unit suffix for the dialog follows the unit chosen with OnSelectUnitMetric or
			// OnSelectUnitImperial. Any other unit value leaves the suffix empty.
			switch (seriInfo.MainInfoCompu.Varios.UnitToUseVar)
			{
			case BackInfoPilot.BackInfoPilot.UnitToUse.Metric:
				letOfUnit = BackInfoPilot.BackInfoPilot.Language.GetLetOfUnit(BackInfoPilot.BackInfoPilot.UnitToUse.Metric);
				break;
			case BackInfoPilot.BackInfoPilot.UnitToUse.Imperial:
				letOfUnit = BackInfoPilot.BackInfoPilot.Language.GetLetOfUnit(BackInfoPilot.BackInfoPilot.UnitToUse.Imperial);
				break;
			}
			CargarNum.CargarNum cargarNum = new CargarNum.CargarNum(letOfUnit, BackInfoPilot.BackInfoPilot.VariDosisManual.ToString());
			cargarNum.ShowDialog();
			if (cargarNum.Resu)
			{
				try
				{
					// Text that does not parse as a float throws, and the catch shows a message
					// while keeping the previous manual dose.
					BackInfoPilot.BackInfoPilot.VariDosisManual = Convert.ToSingle(cargarNum.ResuValue);
				}
				catch
				{
					this.ShowErrorMessageById(6, 7);
				}
			}
			cargarNum.Close();
			// Saving runs whether or not the user accepted the dialog, so an unchanged value is
			// written again.
			BackInfoPilot.BackInfoPilot.SaveToRegistry(AutoPlayState.RegFile);
			this.GlControl8.Visible = false;
		}
		busyDepth--;
		// Recolours the key using the current dose, the target dose and the OK and maximum
		// tolerance percentages, together with the serial failure status.
		this.KeyInfoGl8.UpdateIndexColor_teclaFPModule(ModeFlags.DosingModuleEnabled || ModeFlags.FlowModuleEnabled, DoseToleranceState.ToleranceCheckEnabled, sectionCutPanel.StatusRs232.Fail, AppState.CurrentDose, AppState.TargetDose, BackInfoPilot.BackInfoPilot.RegPorcentToleranceOK, BackInfoPilot.BackInfoPilot.RegPorcentToleranceMax);
	}

	/// <summary>
	/// With a module active, the key acts only on display item 3 and ignores the other items.
	/// Without a module, it shows or hides the GlControl8 panel.
	/// </summary>
	private void OnToggleTankPanel(object sender, EventArgs e)
	{
		if (ModeFlags.FlowModuleEnabled || ModeFlags.DosingModuleEnabled)
		{
			// Index 3 is the averaging view; the accumulators are reset only when the user
			// confirms.
			if (this.KeyInfoGl8.ItemIndex == 3)
			{
				if (ConfirmYesNo(GetStringIdiomaLight.GetStringIdiomaLight.GetString(25), GetStringIdiomaLight.GetStringIdiomaLight.GetString(210)))
				{
					this.ResetAreaAccumulators();
				}
				return;
			}
		}
		else
		{
			if (this.GlControl8.Visible)
			{
				this.GlControl8.Visible = false;
				return;
			}
			this.GlControl8.Visible = true;
		}
	}

	/// <summary>
	/// Clears the running sum, the sample count and the average that UpdateAreaRate builds up, so
	/// the next recorded sample starts a new average.
	/// </summary>
	private void ResetAreaAccumulators()
	{
		AppState.AverageDose = 0f;
		AppState.DoseSum = 0f;
		AppState.DoseCount = 0f;
	}

	/// <summary>
	/// Computes the current dose and, while recording, folds it into a running average. At or below
	/// the 0.5 km speed check the current dose is 0.
	/// </summary>
	private void UpdateAreaRate()
	{
		AppState.CurrentDose = 0f;
		if (GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km)
		{
			// The dosing module takes priority; the flow controller's reading is used only when
			// dosing is disabled.
			if (ModeFlags.DosingModuleEnabled)
			{
				AppState.CurrentDose = sectionCutPanel.InfoModule.LxHa;
			}
			else if (ModeFlags.FlowModuleEnabled)
			{
				AppState.CurrentDose = MasterFlowRs232Com.MasterFlowRs232Com.Status.LxHa;
			}
		}
		// Outside recording, only CurrentDose is refreshed and the average is left untouched.
		if (!AutoPlayState.IsRecording)
		{
			return;
		}
		// Every call while recording adds one sample, including zero samples taken at low speed.
		// For example, samples of 100 and 120 give a sum of 220, a count of 2 and an average of
		// 110.
		AppState.DoseSum += AppState.CurrentDose;
		AppState.DoseCount += 1f;
		AppState.AverageDose = AppState.DoseSum / AppState.DoseCount;
	}

	/// <summary>
	/// Edits the minimum tank level. It only runs when a flow or dosing module is enabled;
	/// otherwise it shows an error message.
	/// </summary>
	private void OnMinimumTankLevelClick(object sender, EventArgs e)
	{
		if (ModeFlags.FlowModuleEnabled || ModeFlags.DosingModuleEnabled)
		{
			busyDepth++;
			Thread.Sleep(200);
			CargarNum.CargarNum cargarNum = new CargarNum.CargarNum(GetStringIdiomaLight.GetStringIdiomaLight.GetString(483), BackInfoPilot.BackInfoPilot.RegLevelMinimumTank.ToString());
			cargarNum.ShowDialog();
			if (cargarNum.Resu)
			{
				try
				{
					// Convert.ToInt16 throws on text that is not numeric or is outside
					// -32768..32767, and the catch keeps the old level.
					BackInfoPilot.BackInfoPilot.RegLevelMinimumTank = Convert.ToInt16(cargarNum.ResuValue);
				}
				catch
				{
					string @string = GetStringIdiomaLight.GetStringIdiomaLight.GetString(75);
					string string2 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(7);
					MessageBox.MessageShow(BackInfoPilot.BackInfoPilot.ControlPanelInfo.ComMappingSection, BackInfoPilot.BackInfoPilot.ControlPanelInfo.ProjectName, GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), @string + " " + string2);
				}
			}
			// These flags are raised after the dialog whether the value changed or not.
			ModuleEnableFlags.SetColorBackgroundByLevel = true;
			ModuleEnableFlags.ChangeValuePorcOfLevel = true;
			busyDepth--;
			return;
		}
		this.ShowErrorMessageById(25, 362);
	}

	private void OnSendAutoguideCommandClick(object sender, EventArgs e)
	{
		// The eight flags are passed as they stand to CheckOperationAllowed, and a false result
		// stops the command here.
		if (!this.CheckOperationAllowed(false, false, false, !sectionCutPanel.UEnableModulo, !ModeFlags.UseVirtualAntenna, true, !ModeFlags.PilotEnabled, false))
		{
			return;
		}
		// Pilot and TwoPilotSms modes send the engage command, and ShapeApp and SimuGps send the
		// disengage command. Any other mode sends nothing.
		switch (SharedState.CurrentMode)
		{
		case DisplayMode.Pilot:
		case DisplayMode.TwoPilotSms:
			CanBus.flexCAN.WriteFrame(GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_ENGAGE_EVENT_STEER, 0xFF, 0xFF, 4294967295u);
			break;
		case DisplayMode.ShapeApp:
		case DisplayMode.SimuGps:
			CanBus.flexCAN.WriteFrame(GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_DISENGAGE_EVENT_STEER, 0xFF, 0xFF, 4294967295u);
			break;
		}
	}

	/// <summary>
	/// Steps KeySimpleGl5 to its next view item and resets the camera offsets that mouse drags
	/// change in OnMapMouseUp.
	/// </summary>
	private void OnRotateViewClick(object sender, EventArgs e)
	{
		this.KeySimpleGl6.Visible = false;
		this.KeySimpleGl5.RotateItem();
		// Only item 0 uses the configured vertical camera angle as its default; the other items
		// reset both offsets to 0.
		if (this.KeySimpleGl5.ItemIndex == 0)
		{
			SpeedValue = 0f;
			MinimumHeading = BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst;
			return;
		}
		SpeedValue = 0f;
		MinimumHeading = 0f;
	}

	private void OnResetViewClick(object sender, EventArgs e)
	{
		SpeedValue = 0f;
		MinimumHeading = BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst;
		// The reset key (KeySimpleGl6) hides itself, because the view is back at its default.
		this.KeySimpleGl6.Visible = false;
	}

	private void OnLightingModeClick(object sender, EventArgs e)
	{
		this.KeySimpleGl7.RotateItem();
		// Item 0 selects day lighting, and any other item selects night lighting.
		if (this.KeySimpleGl7.ItemIndex == 0)
		{
			BackInfoPilot.BackInfoPilot.ModeLightingMap = ModeLighting.Day;
			return;
		}
		BackInfoPilot.BackInfoPilot.ModeLightingMap = ModeLighting.Night;
	}

	private void OnPlaceholderClick(object sender, EventArgs e)
	{
	}

	private void OnPaintUpdateLabels(object sender, PaintEventArgs e)
	{
		// In manual mode the target dose is not taken from the map centre and keeps its last
		// value.
		if (BackInfoPilot.BackInfoPilot.VariModeConsigna != ModeConsigna.Manual)
		{
			// Fills AppState.TargetDose from the dose at the mini-map centre. That value is also
			// the target used when recolouring the dose key.
			RenderingEngine.RenderingEngine.GetMiniMapCenterDosis(out AppState.TargetDose);
		}
		// The same target is shown with two decimals on the label and with one decimal on the key.
		this.GlLabel8.Text = AppState.TargetDose.ToString("0.00");
		this.KeyInfoGl11.Text = AppState.TargetDose.ToString("0.0");
	}

	private void OnMapMouseUp(object sender, MouseEventArgs e)
	{
		// MapControl gets the event first; if it handles it, no view drag is applied.
		if (MapControl.ProcessMouseUp(e, true))
		{
			return;
		}
		// A mouseDownX of -9999 means no drag start has been recorded, and drags only move the
		// camera while view item 0 is selected.
		if (mouseDownX != -9999 && this.KeySimpleGl5.ItemIndex == 0)
		{
			OffsetX = (OffsetY = 0f);
			// Adds the drag distance to the offsets. For example, a press at (100,200) and a
			// release at (130,190) add 30 to SpeedValue and -10 to MinimumHeading.
			SpeedValue += e.X - mouseDownX;
			MinimumHeading += e.Y - mouseDownY;
			// Setting the start back to the sentinel stops a later mouse-up from applying the same
			// drag twice.
			mouseDownX = (mouseDownY = -9999);
			// The reset key is shown only while the view differs from its default offset and
			// angle.
			this.KeySimpleGl6.Visible = (SpeedValue != 0f || MinimumHeading != BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst);
		}
	}

	private void OnMapClick(object sender, EventArgs e)
	{
		MapControl.ProcessClick(e, true);
	}

	private void OnMapDoubleClick(object sender, EventArgs e)
	{
		MapControl.ProcessDoubleClick(e, true);
	}

	/// <summary>
	/// Shows a message box whose body is the two texts joined by a single space. The title comes
	/// from string 490.
	/// </summary>
	private void ShowErrorMessage(string str1, string str2)
	{
		MessageBox.MessageShow(BackInfoPilot.BackInfoPilot.ControlPanelInfo.ComMappingSection, BackInfoPilot.BackInfoPilot.ControlPanelInfo.ProjectName, GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), str1 + " " + str2);
	}

	/// <summary>
	/// Same as ShowErrorMessage, but both body parts are first looked up by string id.
	/// </summary>
	private void ShowErrorMessageById(int st, int sq)
	{
		string @string = GetStringIdiomaLight.GetStringIdiomaLight.GetString(st);
		string string2 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(sq);
		MessageBox.MessageShow(BackInfoPilot.BackInfoPilot.ControlPanelInfo.ComMappingSection, BackInfoPilot.BackInfoPilot.ControlPanelInfo.ProjectName, GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), @string + " " + string2);
	}

	/// <summary>
	/// Shows a yes/no dialog and keeps busyDepth raised while it is open. The 200 ms pause runs on
	/// the calling thread before the dialog appears.
	/// </summary>
	private bool ConfirmYesNo(string titleTxt, string contentTxt)
	{
		busyDepth++;
		Thread.Sleep(200);
		bool result = MessageDialogs.MostrarSiNo(titleTxt, contentTxt);
		busyDepth--;
		return result;
	}

	/// <summary>
	/// Same as ConfirmYesNo, except the title, content and button texts are given as string ids.
	/// </summary>
	private bool ConfirmYesNoWithCode(int titleTxt, int contentTxt, int yesNoTxt)
	{
		busyDepth++;
		Thread.Sleep(200);
		bool result = MessageDialogs.MostrarSiNo(titleTxt, contentTxt, yesNoTxt);
		busyDepth--;
		return result;
	}

	/// <summary>
	/// Maps the current guide type to KeySimpleGl22's items 0–2. Any other type leaves the
	/// selection unchanged, including item 3, which OnSaveLinePatronClick sets.
	/// </summary>
	private void SyncGuideTypeSelection()
	{
		switch (BackInfoPilot.BackInfoPilot.TypeOfGuie)
		{
		case TypeCuves.Heading:
			this.KeySimpleGl22.ItemIndex = 0;
			break;
		case TypeCuves.Lines:
			this.KeySimpleGl22.ItemIndex = 1;
			break;
		case TypeCuves.Curve:
			this.KeySimpleGl22.ItemIndex = 2;
			break;
		}
	}

	/// <summary>
	/// Reads every key and panel title from GetStringIdiomaLight each time it is called.
	/// </summary>
	private void ApplyTitleTexts()
	{
		this.GlControl.TitleTxt0 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(484);
		this.KeyInfoGl5.TitleTxt2 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(247);
		this.KeyInfoGl6.TitleTxt0 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(485);
		this.KeyInfoGl6.TitleTxt1 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(247);
		this.KeyInfoGl7.TitleTxt0 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(251);
		this.KeyInfoGl7.TitleTxt1 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(460);
		this.KeyInfoGl8.TitleTxt0 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(486);
		this.KeyInfoGl8.TitleTxt1 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(486);
		this.KeyInfoGl8.TitleTxt2 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(487);
		this.KeyInfoGl8.TitleTxt3 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(247);
		this.WaterTankGl.TitleTxt0 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(488);
		this.KeyInfoGl10.TitleTxt0 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(489);
	}

	/// <summary>
	/// Selects item 3 and shows the three guide-type keys (KeySimpleGl23, 24 and 25), which the
	/// OnSelectCurveType handlers hide again. The pattern file is then saved.
	/// </summary>
	private void OnSaveLinePatronClick(object sender, EventArgs e)
	{
		this.KeySimpleGl22.ItemIndex = 3;
		this.KeySimpleGl22.NormalImgName3 = "IB67";
		this.KeySimpleGl24.Visible = true;
		this.KeySimpleGl25.Visible = true;
		this.KeySimpleGl23.Visible = true;
		LinePatron.LinePatron.SavePatronToFile(true);
	}

	/// <summary>
	/// Sets the Heading guide type if the operation is allowed. The type keys are hidden and the
	/// selection is resynced even when the change is refused, so the selector always matches the
	/// real type.
	/// </summary>
	private void OnSelectCurveType6Click(object sender, EventArgs e)
	{
		if (this.CheckOperationAllowed(false, false, false, true, true, true, true, true))
		{
			BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Heading;
			busyDepth++;
			Thread.Sleep(200);
			this.RefreshGuidanceState(false);
			busyDepth--;
		}
		this.KeySimpleGl24.Visible = false;
		this.KeySimpleGl25.Visible = false;
		this.KeySimpleGl23.Visible = false;
		this.SyncGuideTypeSelection();
	}

	/// <summary>
	/// Same flow as the Heading handler, but it selects the Lines guide type.
	/// </summary>
	private void OnSelectCurveType2Click(object sender, EventArgs e)
	{
		if (this.CheckOperationAllowed(false, false, false, true, true, true, true, true))
		{
			BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Lines;
			busyDepth++;
			Thread.Sleep(200);
			this.RefreshGuidanceState(false);
			busyDepth--;
		}
		this.KeySimpleGl24.Visible = false;
		this.KeySimpleGl25.Visible = false;
		this.KeySimpleGl23.Visible = false;
		this.SyncGuideTypeSelection();
	}

	/// <summary>
	/// Same flow as the Heading handler, but it selects the Curve guide type.
	/// </summary>
	private void OnSelectCurveType1Click(object sender, EventArgs e)
	{
		if (this.CheckOperationAllowed(false, false, false, true, true, true, true, true))
		{
			BackInfoPilot.BackInfoPilot.TypeOfGuie = TypeCuves.Curve;
			busyDepth++;
			Thread.Sleep(200);
			this.RefreshGuidanceState(false);
			busyDepth--;
		}
		this.KeySimpleGl24.Visible = false;
		this.KeySimpleGl25.Visible = false;
		this.KeySimpleGl23.Visible = false;
		this.SyncGuideTypeSelection();
	}

	/// <summary>
	/// Aborts an in-progress pattern load. Curve loads are cancelled through CurvesMat, and Lines
	/// or Heading loads through LinePatron.
	/// </summary>
	private void OnCancelLoadClick(object sender, EventArgs e)
	{
		this.KeySimpleGl26.Visible = false;
		switch (BackInfoPilot.BackInfoPilot.TypeOfGuie)
		{
		case TypeCuves.Curve:
			CurvesMat.CurvesMat.ProcessLoadPatron.SetCancel();
			break;
		case TypeCuves.Lines:
		case TypeCuves.Heading:
			LinePatron.LinePatron.CancelAllProcessOfLoad();
			break;
		}
		// When the pilot is enabled, the pilot is also told to cancel its A/B point capture.
		if (ModeFlags.PilotEnabled)
		{
			CanBus.flexCAN.WriteFrame(GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_CANCEL_POINTAB, 0xFF, 0xFF, 4294967295u);
		}
		this.SyncGuideTypeSelection();
		// Clearing IsSettingPattern comes last, after every cancel call has run.
		AppState.IsSettingPattern = false;
	}

	/// <summary>
	/// Works in two steps. The first press shows the reference-choice keys (KeySimpleGl9–11) and
	/// GlControl2. After an OnRefer handler has started the headland, the next press ends it using
	/// the stored ReferType.
	/// </summary>
	private void OnLoadHeadClick(object sender, EventArgs e)
	{
		if (!this.CheckOperationAllowed(false, false, false, !sectionCutPanel.UEnableModulo, !ModeFlags.UseVirtualAntenna, true, !ModeFlags.PilotEnabled, true))
		{
			return;
		}
		if (!LinePatron.LinePatron.Status.IsProcessHead)
		{
			// Puts the stop key at the first-step position; the OnRefer handlers later move it to
			// x = 799.
			this.KeySimpleGl12.Location = new Point(583, 469);
			this.KeySimpleGl12.Visible = true;
			this.KeySimpleGl11.Visible = true;
			this.KeySimpleGl10.Visible = true;
			this.KeySimpleGl9.Visible = true;
			this.GlControl2.Visible = true;
			this.KeySimpleGl8.ItemIndex = 1;
			return;
		}
		busyDepth++;
		Thread.Sleep(200);
		this.KeySimpleGl12.Visible = false;
		// Closes the headland at the current averaged position, using the same reference type the
		// OnRefer handler used to start it.
		LinePatron.LinePatron.ProcessTypePoint(CurveData.PointCurrentAverage, TypePointCuves.EndHead, HeadState.ReferType);
		string format = string.Empty;
		string text = string.Empty;
		string text2 = string.Empty;
		// Languages 0–3 choose the summary texts; any other value leaves all three strings empty.
		// Case 3 uses acre and foot suffixes instead of hectare and metre.
		switch (BackInfoPilot.BackInfoPilot.Idioma)
		{
		case 0:
			format = BackInfoPilot.BackInfoPilot.Language.L_Cabec_A;
			text = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Hect + LinePatron.LinePatron.Hectareas.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_Ha;
			text2 = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Perim + LinePatron.LinePatron.Perimetro.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_M;
			break;
		case 1:
			format = BackInfoPilot.BackInfoPilot.Language.L_Cabec_A_ES;
			text = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Hect_ES + LinePatron.LinePatron.Hectareas.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_Ha;
			text2 = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Perim_ES + LinePatron.LinePatron.Perimetro.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_M;
			break;
		case 2:
			format = BackInfoPilot.BackInfoPilot.Language.L_Cabec_A_PO;
			text = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Hect_ES + LinePatron.LinePatron.Hectareas.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_Ha;
			text2 = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Perim_PO + LinePatron.LinePatron.Perimetro.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_M;
			break;
		case 3:
			format = BackInfoPilot.BackInfoPilot.Language.L_Cabec_A_BR;
			text = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Hect_BR + LinePatron.LinePatron.Hectareas.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_Acres;
			text2 = BackInfoPilot.BackInfoPilot.Language.L_Cabec_Perim_BR + LinePatron.LinePatron.Perimetro.ToString("0.00") + BackInfoPilot.BackInfoPilot.Language.L_Cabec_Ft;
			break;
		}
		CreatePatronGuieOrHeadForm createPatronGuieOrHeadForm = new CreatePatronGuieOrHeadForm(format, text, text2);
		createPatronGuieOrHeadForm.ShowDialog();
		createPatronGuieOrHeadForm.Close();
		this.KeySimpleGl8.ItemIndex = 0;
		// Replaces the map's headland points with a copy of LinePatron's list, so points from an
		// earlier headland are not kept.
		MapJobJr.MapJobJr.ListPointsHead.Clear();
		MapJobJr.MapJobJr.ListPointsHead.AddRange(LinePatron.LinePatron.ListPointsHead.ToArray());
		busyDepth--;
	}

	/// <summary>
	/// Cancels the headland being captured, hides the reference and stop keys, and sets the
	/// headland key back to its idle item.
	/// </summary>
	private void OnCancelHeadLoadClick(object sender, EventArgs e)
	{
		LinePatron.LinePatron.CancelProcessLoadHead();
		this.KeySimpleGl12.Visible = false;
		this.KeySimpleGl11.Visible = false;
		this.KeySimpleGl10.Visible = false;
		this.KeySimpleGl9.Visible = false;
		this.GlControl2.Visible = false;
		this.KeySimpleGl8.ItemIndex = 0;
	}

	/// <summary>
	/// Does exactly what OnCancelHeadLoadClick does.
	/// </summary>
	private void OnStopHeadLoadClick(object sender, EventArgs e)
	{
		LinePatron.LinePatron.CancelProcessLoadHead();
		this.KeySimpleGl12.Visible = false;
		this.KeySimpleGl11.Visible = false;
		this.KeySimpleGl10.Visible = false;
		this.KeySimpleGl9.Visible = false;
		this.GlControl2.Visible = false;
		this.KeySimpleGl8.ItemIndex = 0;
	}

	/// <summary>
	/// Starts the headland with the From_1_a_2 reference at the current averaged point. It stores
	/// that reference in HeadState so OnLoadHeadClick can end the headland with the same value.
	/// </summary>
	private void OnReferTwoClick(object sender, EventArgs e)
	{
		this.KeySimpleGl11.Visible = false;
		this.KeySimpleGl10.Visible = false;
		this.KeySimpleGl9.Visible = false;
		this.GlControl2.Visible = false;
		HeadState.ReferType = TypeReferToGenerateCurve.From_1_a_2;
		LinePatron.LinePatron.ProcessTypePoint(CurveData.PointCurrentAverage, TypePointCuves.StartHead, TypeReferToGenerateCurve.From_1_a_2);
		this.KeySimpleGl12.Location = new Point(799, 469);
		this.KeySimpleGl8.ItemIndex = 2;
		// Resets the guide and clears the displayed headland points while the new headland is
		// being captured.
		AutoSteerControl.ResetGuide();
		MapJobJr.MapJobJr.ListPointsHead.Clear();
	}

	/// <summary>
	/// Same as OnReferTwoClick, but with the From_1_a_3 reference.
	/// </summary>
	private void OnReferOneClick(object sender, EventArgs e)
	{
		this.KeySimpleGl11.Visible = false;
		this.KeySimpleGl10.Visible = false;
		this.KeySimpleGl9.Visible = false;
		this.GlControl2.Visible = false;
		HeadState.ReferType = TypeReferToGenerateCurve.From_1_a_3;
		LinePatron.LinePatron.ProcessTypePoint(CurveData.PointCurrentAverage, TypePointCuves.StartHead, TypeReferToGenerateCurve.From_1_a_3);
		this.KeySimpleGl12.Location = new Point(799, 469);
		this.KeySimpleGl8.ItemIndex = 2;
		AutoSteerControl.ResetGuide();
		MapJobJr.MapJobJr.ListPointsHead.Clear();
	}

	/// <summary>
	/// Same as OnReferTwoClick, but with the FromNearPointToNearTank reference.
	/// </summary>
	private void OnReferZeroClick(object sender, EventArgs e)
	{
		this.KeySimpleGl11.Visible = false;
		this.KeySimpleGl10.Visible = false;
		this.KeySimpleGl9.Visible = false;
		this.GlControl2.Visible = false;
		HeadState.ReferType = TypeReferToGenerateCurve.FromNearPointToNearTank;
		LinePatron.LinePatron.ProcessTypePoint(CurveData.PointCurrentAverage, TypePointCuves.StartHead, TypeReferToGenerateCurve.FromNearPointToNearTank);
		this.KeySimpleGl12.Location = new Point(799, 469);
		this.KeySimpleGl8.ItemIndex = 2;
		AutoSteerControl.ResetGuide();
		MapJobJr.MapJobJr.ListPointsHead.Clear();
	}

	/// <summary>
	/// Shows or hides KeySimpleGl34 and 35 together, and switches KeySimpleGl33's background to
	/// match.
	/// </summary>
	private void OnToggleImagePanel(object sender, EventArgs e)
	{
		if (this.KeySimpleGl34.Visible)
		{
			this.KeySimpleGl34.Visible = false;
			this.KeySimpleGl35.Visible = false;
			this.KeySimpleGl33.BkgndImgName = "IB14";
		}
		else
		{
			this.KeySimpleGl34.Visible = true;
			this.KeySimpleGl35.Visible = true;
			this.KeySimpleGl33.BkgndImgName = "IB49";
		}
	}

	private void OnConfirmPanelClick(object sender, EventArgs e)
	{
		// Only when the check passes does it mark the configuration as changed and close the
		// panel; otherwise the panel stays open.
		if (this.CheckOperationAllowed(true, true, true, true, true, true, false, true))
		{
			GuideFlags.ConfigChanged = true;
			this.KeySimpleGl34.Visible = false;
			this.KeySimpleGl35.Visible = false;
			this.KeySimpleGl33.BkgndImgName = "IB14";
		}
	}

	/// <summary>
	/// Opens the pilot configuration dialog that matches the pilot type. It is refused while
	/// recording.
	/// </summary>
	private void OnConfigurePilotClick(object sender, EventArgs e)
	{
		if (AutoPlayState.IsRecording)
		{
			this.ShowErrorMessageById(16, 59);
			return;
		}
		busyDepth++;
		Thread.Sleep(200);
		// Ports are turned off before the dialog and turned back on after the settings are
		// reloaded.
		this.SetPortsState(false, false, false);
		switch (BackInfoPilot.BackInfoPilot.Pilot.TypePilot1)
		{
		case BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer:
			PilotCanSteerConfig.PilotConfCanSteerUpdate(BackInfoPilot.BackInfoPilot.Idioma);
			PilotCanSteerConfig.ShowDialog();
			if (ModeFlags.PilotEnabled)
			{
				// The CanSteer antenna height is divided by 1000 before the GPS setup uses it, so
				// 2500 becomes 2.5.
				GpsHelperComun.GpsHelperComun.Setup.AntennaHight = BackInfoCanSteer.BackInfoCanSteer.AntennaHeight / 1000f;
			}
			break;
		case BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SteerSms:
			CanSteerSmsConfig.ConfCanSteerSmsUpdate(BackInfoPilot.BackInfoPilot.Idioma);
			CanSteerSmsConfig.ShowDialog();
			break;
		}
		// The demo request is read from the CanSteer dialog whatever the pilot type is.
		GuideFlags.DemoModeRequested = PilotCanSteerConfig.ResuDemoMode;
		BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry(true);
		BackInfoSteerSms.BackInfoSteerSms.GetInfoFromRegistry(true);
		GuideFlags.ConfigChanged = true;
		this.SetPortsState(true, true, true);
		// The demo command is sent only after the ports have been turned back on, and the flag is
		// cleared first so the command goes out once.
		if (GuideFlags.DemoModeRequested)
		{
			GuideFlags.DemoModeRequested = false;
			this.SendAutoGuideDemoCommand();
		}
		this.KeySimpleGl34.Visible = false;
		this.KeySimpleGl35.Visible = false;
		this.KeySimpleGl33.BkgndImgName = "IB14";
		JobActions.ClearAll();
		Counter1500Ms = 0;
		// Counter1500Ms is reset and both pilot-communication flags are set to present after the
		// dialog closes.
		GuruCom.GuruCom.Status.ThereIsCommPilot = (GuruCom.GuruCom.Status.ThereIsCommPilotAux = true);
		busyDepth--;
	}

	/// <summary>
	/// With a pilot, the key shows or hides the guide-offset controls (KeySimpleGl15–20 and
	/// GlLabel6). Without a pilot, it moves the guidance line by DistanciaBar and shows a help
	/// message.
	/// </summary>
	private void OnToggleGuideLayers(object sender, EventArgs e)
	{
		if (ModeFlags.PilotEnabled)
		{
			if (this.KeySimpleGl15.Visible)
			{
				this.KeySimpleGl15.Visible = false;
				this.KeySimpleGl16.Visible = false;
				this.KeySimpleGl17.Visible = false;
				this.GlLabel6.Visible = false;
				this.KeySimpleGl18.Visible = false;
				this.KeySimpleGl19.Visible = false;
				this.KeySimpleGl20.Visible = false;
				this.KeySimpleGl14.BkgndImgName = "IB37";
				return;
			}
			this.KeySimpleGl15.Visible = true;
			this.KeySimpleGl16.Visible = true;
			this.KeySimpleGl17.Visible = true;
			this.GlLabel6.Visible = true;
			this.KeySimpleGl18.Visible = true;
			this.KeySimpleGl19.Visible = true;
			this.KeySimpleGl20.Visible = true;
			this.KeySimpleGl14.BkgndImgName = "IB68";
			return;
		}
		if (this.CheckOperationAllowed(false, false, false, !sectionCutPanel.UEnableModulo, !ModeFlags.UseVirtualAntenna, true, !ModeFlags.PilotEnabled, false))
		{
			this.MoveGuidance((float)PatronGuieLine.PatronGuieLine.DistanciaBar);
			string format = GetStringIdiomaLight.GetStringIdiomaLight.GetString(492);
			string text = GetStringIdiomaLight.GetStringIdiomaLight.GetString(493);
			Notifier.ShowMessage("MENSAJES DE AYUDA", format + " " + text + " Permite alejar la linea de guiado desplazando los ejes de las pasadas a izquierda o derecha");
		}
	}

	private void OnAdjustLineUpClick(object sender, EventArgs e)
	{
		if (!this.CheckOperationAllowed(false, false, false, !sectionCutPanel.UEnableModulo, !ModeFlags.UseVirtualAntenna, true, !ModeFlags.PilotEnabled, false))
		{
			return;
		}
		// The offset is encoded as (adjust + 100) / 0.005, so 100 maps to 20000. An adjust of 0.5
		// gives 20100.
		uint data_u = (uint)((BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia + 100f) / 0.005);
		CanBus.flexCAN.WriteFrame(GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_DRIFT_MODIFY, 0xFF, 0xFF, data_u);
	}

	private void OnShiftRightClick(object sender, EventArgs e)
	{
		if (!this.CheckOperationAllowed(false, false, false, !sectionCutPanel.UEnableModulo, !ModeFlags.UseVirtualAntenna, true, !ModeFlags.PilotEnabled, false))
		{
			return;
		}
		// With a pilot, a drift-adjust command is sent; otherwise the line is moved locally by
		// DistanciaBar.
		if (ModeFlags.PilotEnabled)
		{
			CanBus.flexCAN.WriteFrame(GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_DRIFTAJUST, 0xFF, 0xFF, 4294967295u);
			return;
		}
		this.MoveGuidance((float)PatronGuieLine.PatronGuieLine.DistanciaBar);
		string format = GetStringIdiomaLight.GetStringIdiomaLight.GetString(492);
		string text = GetStringIdiomaLight.GetStringIdiomaLight.GetString(493);
		Notifier.ShowMessage("MENSAJES DE AYUDA", format + " " + text + " Permite alejar la linea de guiado desplazando los ejes de las pasadas a izquierda o derecha");
	}

	private void OnShiftLeftClick(object sender, EventArgs e)
	{
		if (!this.CheckOperationAllowed(false, false, false, !sectionCutPanel.UEnableModulo, !ModeFlags.UseVirtualAntenna, true, !ModeFlags.PilotEnabled, false))
		{
			return;
		}
		// Same encoding with the sign flipped: an adjust of 0.5 gives (−0.5 + 100) / 0.005 =
		// 19900.
		uint data_u = (uint)((-1f * BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia + 100f) / 0.005);
		CanBus.flexCAN.WriteFrame(GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_DRIFT_MODIFY, 0xFF, 0xFF, data_u);
	}

	/// <summary>
	/// Lets the user type the guide-line adjustment. A value that does not parse leaves the
	/// adjustment, label and registry unchanged and shows a message.
	/// </summary>
	private void OnEditLineAdjustClick(object sender, EventArgs e)
	{
		busyDepth++;
		Thread.Sleep(200);
		CargarNum.CargarNum cargarNum = new CargarNum.CargarNum("Ajuste G", BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString("0.00"));
		cargarNum.ShowDialog();
		if (cargarNum.Resu)
		{
			try
			{
				BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia = Convert.ToSingle(cargarNum.ResuValue);
				this.GlLabel6.Text = BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString("0.00");
				BackInfoPilot.BackInfoPilot.SaveToRegistry(AutoPlayState.RegFile);
			}
			catch
			{
				string @string = GetStringIdiomaLight.GetStringIdiomaLight.GetString(6);
				string string2 = GetStringIdiomaLight.GetStringIdiomaLight.GetString(7);
				MessageBox.MessageShow(BackInfoPilot.BackInfoPilot.ControlPanelInfo.ComMappingSection, BackInfoPilot.BackInfoPilot.ControlPanelInfo.ProjectName, GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), @string + " " + string2);
			}
		}
		cargarNum.Close();
		busyDepth--;
	}

	private void OnDecreaseLineAdjustClick(object sender, EventArgs e)
	{
		// Steps down by 0.05 only while the value is above 0.1; for example, 0.12 becomes 0.07 and
		// then stops. Typed values below that are still possible.
		if (BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia > 0.1f)
		{
			BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia -= 0.05f;
			this.GlLabel6.Text = BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString("0.00");
			BackInfoPilot.BackInfoPilot.SaveToRegistry(AutoPlayState.RegFile);
		}
	}

	/// <summary>
	/// Steps up by 0.05 with no upper limit, then updates the label and saves to the registry.
	/// </summary>
	private void OnIncreaseLineAdjustClick(object sender, EventArgs e)
	{
		BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia += 0.05f;
		this.GlLabel6.Text = BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString("0.00");
		BackInfoPilot.BackInfoPilot.SaveToRegistry(AutoPlayState.RegFile);
	}

	/// <summary>
	/// Does the same as the hide branch of OnToggleGuideLayers, for any pilot state.
	/// </summary>
	private void OnHideGuideLayers(object sender, EventArgs e)
	{
		this.KeySimpleGl15.Visible = false;
		this.KeySimpleGl16.Visible = false;
		this.KeySimpleGl17.Visible = false;
		this.GlLabel6.Visible = false;
		this.KeySimpleGl18.Visible = false;
		this.KeySimpleGl19.Visible = false;
		this.KeySimpleGl20.Visible = false;
		this.KeySimpleGl14.BkgndImgName = "IB37";
	}

	/// <summary>
	/// Sets the unit that OnManualDoseClick uses for its dialog suffix, updates the dose key's icon
	/// and closes the unit panel.
	/// </summary>
	private void OnSelectUnitMetric(object sender, EventArgs e)
	{
		seriInfo.MainInfoCompu.Varios.UnitToUseVar = BackInfoPilot.BackInfoPilot.UnitToUse.Metric;
		this.KeyInfoGl8.ContentRightImgName0 = "IB27";
		this.GlControl8.Visible = false;
	}

	/// <summary>
	/// Imperial version of OnSelectUnitMetric, with its own icon.
	/// </summary>
	private void OnSelectUnitImperial(object sender, EventArgs e)
	{
		seriInfo.MainInfoCompu.Varios.UnitToUseVar = BackInfoPilot.BackInfoPilot.UnitToUse.Imperial;
		this.KeyInfoGl8.ContentRightImgName0 = "IB40";
		this.GlControl8.Visible = false;
	}
}
