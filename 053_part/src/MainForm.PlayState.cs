/*
 * Runs MainForm's play/stop logic for field work, a background loop that sends GPS data over the
 * CAN bus, the transfer of a guidance curve to the steering unit, the building of a steering
 * configuration dialog, and the intake of GPS frames into shared speed, heading and position
 * state. UpdatePlayState derives start and stop decisions from the section, speed and hook rules
 * and acts through StartPlayback and StopPlayback, while the play/pause key goes through
 * EngageAutoGuide or StopManualSpeed. These methods share state through the static AutoPlayState,
 * AppState, ModeFlags and the GPS helper classes. ProcessRmcFrame resets a communication counter
 * that PollGgaFrame and CountCommTimeout increment, so communication is counted as lost when no
 * new RMC frame arrives for three of those calls. Blocking operations raise busyDepth before they
 * start and lower it when they finish.
 */
using _ControlPanelInfoTest;
using _GetStringIdiomaLight;
using _GpsHelperComun;
using _GuruCom;
using _Nmea2KSoport;
using _RenderingEngine;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
#pragma warning disable RCS1110, RCS1036, RCS1057, RCS1138, RCS1046, RCS1055, RCS1146, RCS1213, RCS1001, RCS1018, RCS1130, RCS1102, RCS1077, RCS1169, IDE0044, IDE0060, IDE0057, IDE0028, IDE0016, IDE0059, IDE0031, IDE0054, IDE0052, IDE0066, IDE0017, IDE0046, IDE0022, IDE0018, IDE0040, IDE0057, RCS1179, IDE0007, RCS1068, IDE0019, IDE0038, RCS1219, IDE1006, RCS1084



public sealed partial class MainForm : Form
{
	/// <summary>
	/// Only the two listed values are handled; if Setup.ModeAddPoint1 holds any other value,
	/// neither the mode nor Button13's label changes.
	/// </summary>
	private void OnToggleModeClick(object sender, EventArgs e)
	{
		// The key swaps between the heading taken from the points and the external heading.
		switch (_MapJobJr.MapJobJr.Setup.ModeAddPoint1)
		{
		case _MapJobJr.MapJobJr.ModeAddPoint.HeadingForPoints:
			_MapJobJr.MapJobJr.Setup.ModeAddPoint1 = _MapJobJr.MapJobJr.ModeAddPoint.HeadingExtern;
			this.Button13.Text = StringTable.ee(1550419262);
			break;
		case _MapJobJr.MapJobJr.ModeAddPoint.HeadingExtern:
			_MapJobJr.MapJobJr.Setup.ModeAddPoint1 = _MapJobJr.MapJobJr.ModeAddPoint.HeadingForPoints;
			this.Button13.Text = StringTable.ee(1550419283);
			break;
		}
	}

	/// <summary>
	/// Acts only when the pilot is enabled and the guide pattern's process type is Reload2; in
	/// every other state the click does nothing.
	/// </summary>
	private void OnSendCurvesClick(object sender, EventArgs e)
	{
		if (ModeFlags.PilotEnabled)
		{
			if (_BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1 == _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2)
			{
				// busyDepth is raised for the whole send and lowered afterwards, and
				// SetBusyState(false, true) and SetBusyState(true, true) bracket SendCurvePoints,
				// so the increment and decrement must stay paired.
				busyDepth++;
				Thread.Sleep(30);
				this.SetBusyState(false, true);
				this.SendCurvePoints(411, _CurvesMat.CurvesMat.ThreePassWork.PassWorkCentral.ToArray());
				this.SetBusyState(true, true);
				busyDepth--;
			}
		}
	}

	/// <summary>
	/// Copies the panel's current Left and Top into the menu settings each time this mouse handler
	/// runs; the event arguments are not read.
	/// </summary>
	private void SaveMatuPanelPosition(object sender, MouseEventArgs e)
	{
		_BackInfoPilot.BackInfoPilot.Menu.PanelInfoMatu_Left = this.ControlPanelInfo2.Left;
		_BackInfoPilot.BackInfoPilot.Menu.PanelInfoMatu_Top = this.ControlPanelInfo2.Top;
	}

	/// <summary>
	/// Same as the handler above, but for ControlPanelInfo3 and the guide-curve panel settings.
	/// </summary>
	private void SaveCurvePanelPosition(object sender, MouseEventArgs e)
	{
		_BackInfoPilot.BackInfoPilot.Menu.PanelPatronGuideCurve_Left = this.ControlPanelInfo3.Left;
		_BackInfoPilot.BackInfoPilot.Menu.PanelPatronGuideCurve_Top = this.ControlPanelInfo3.Top;
	}

	/// <summary>
	/// Loops until IsBusy becomes true. On each pass it either does the CAN work and then sleeps
	/// for AuxSleep1, or skips the work and sleeps for AuxSleep2.
	/// </summary>
	private void RunWorkerLoop()
	{
		// Thread affinity is set once, before the loop starts, and only when multi-core mode is
		// enabled.
		if (_BackInfoPilot.BackInfoPilot.MyThreads.MultiCoreEnable)
		{
			_Utility.UtilityJr.CeSetThreadAffinity(_Utility.UtilityJr.GetCurrentThread(), (uint)_BackInfoPilot.BackInfoPilot.MyThreads.AuxCoresNumber);
		}
		while (!this.IsBusy)
		{
			// A positive BusyCount pauses the CAN work but does not end the loop, so work resumes
			// once the count drops back to zero.
			if (this.BusyCount <= 0)
			{
				if (ModeFlags.UseCanBus)
				{
					if (_BackInfoPilot.BackInfoPilot.Pilot.EnableCode1)
					{
						// UpdateEvent runs on every active pass, and the fast GPS frames go out
						// only on every GpsSendInterval-th pass. For example, with an interval of
						// 5 the counter climbs 1 to 5, resets to 0 at 5, and the frames are sent
						// on every fifth pass. The counter keeps advancing even when there is no
						// signal.
						this.CanBus.UpdateEvent();
						this.GpsSendCounter++;
						if (this.GpsSendCounter >= this.GpsSendInterval)
						{
							this.GpsSendCounter = 0;
							if (_GpsHelperComun.GpsHelperComun.Status.SignAvailable)
							{
								if (_BackInfoPilot.BackInfoPilot.Pilot.EnableCode2)
								{
									// Both fast frames are sent while holding SendLock, so they go
									// out as a pair with respect to any other holder of that lock.
									lock (SendLock)
									{
										this.CanBus.SendGpsPositionFast_GPF(ref this.NmeaMessages.N2K_GPS_POSITION_FAST_T1);
										this.CanBus.SendGpsCourseSpeedGroudFast_GCSGF(ref this.NmeaMessages.N2K_GPS_COURSE_SPEED_GROUND_FAST_T1);
									}
								}
							}
						}
						this.PositionSendCounter++;
						// This check uses > where the check above uses >=, so with an interval of
						// N the block runs every N+1 passes. For example, N = 10 means the counter
						// reaches 11 and the block runs on every eleventh pass.
						if (this.PositionSendCounter > this.PositionSendInterval)
						{
							this.PositionSendCounter = 0;
							if (ModeFlags.PilotEnabled)
							{
								if (_GpsHelperComun.GpsHelperComun.Status.SignAvailable)
								{
									if (_BackInfoPilot.BackInfoPilot.Pilot.EnableCode3)
									{
										_Nmea2KSoport.Nmea2KSoport.N2K_GPS_POSITION_DATA_T pos = this.NmeaMessages.N2K_GPS_POSITION_DATA_T1;
										GuruCom.FastPacket.UpdateGpd(ref pos);
										this.CanBus.UpdateNmea2KGpdSend();
									}
								}
							}
						}
						Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1);
					}
					else
					{
						Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep2);
					}
				}
				else
				{
					Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep2);
				}
			}
			else
			{
				Thread.Sleep(_BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep2);
			}
		}
	}

	/// <summary>
	/// Resets both tick stamps and sets the working, mapping and refresh flags. It does not check
	/// whether playback is already running.
	/// </summary>
	private void StartPlayback()
	{
		this.LastActionTick = Environment.TickCount;
		this.StartTick = Environment.TickCount;
		AutoPlayState.IsWorking = true;
		_MapJobJr.MapJobJr.PlayMapeo = true;
		AppState.RefreshIndicators = true;
	}

	private void StopPlayback()
	{
		// PlaybackStopped is only raised when playback was actually running.
		if (AutoPlayState.IsWorking)
		{
			AutoPlayState.IsWorking = false;
			AppState.PlaybackStopped = true;
		}
		// PlayMapeo and RefreshIndicators are set on every call, so a stop while already stopped
		// still forces an indicator refresh.
		_MapJobJr.MapJobJr.PlayMapeo = false;
		AppState.RefreshIndicators = true;
	}

	/// <summary>
	/// Unlike StopPlayback, this clears recording as well as working and raises PlaybackStopped
	/// even when nothing was running. It then stores the manual section state read back from
	/// sectionCutPanel.
	/// </summary>
	private void StopManualSpeed()
	{
		this.LastActionTick = Environment.TickCount;
		AutoPlayState.IsWorking = false;
		AutoPlayState.IsRecording = false;
		_MapJobJr.MapJobJr.PlayMapeo = false;
		AppState.PlaybackStopped = true;
		AppState.RefreshIndicators = true;
		_BackInfoPilot.BackInfoPilot.SectionsManualBackU16 = this.sectionCutPanel.UpdateGetSectionsManual();
	}

	private void EngageAutoGuide()
	{
		// In manual speed mode none of the engage steps run; only RefreshIndicators is set below.
		if (!_BackInfoPilot.BackInfoPilot.SpeedManualMode)
		{
			this.LastActionTick = Environment.TickCount;
			// The result decides whether work may start. A refused check leaves IsRecording false,
			// and the play state below follows it.
			AutoPlayState.IsRecording = this.CheckOperationAllowed(false, false, true, !this.sectionCutPanel.UEnableModulo, true, true, !ModeFlags.PilotEnabled, true);
			if (AutoPlayState.IsRecording)
			{
				// With no job open, the user is asked to confirm. Yes starts new work under the
				// next free file name and resets the start tick and the hook and capacity flags.
				// No cancels recording.
				if (!AppState.IsJobOpen)
				{
					if (this.ConfirmYesNoWithCode(_BackInfoPilot.BackInfoPilot.Idioma, 16, 24))
					{
						this.StartNewWork(this.NextFreeFileName());
						this.StartTick = Environment.TickCount;
						this.HookPending = false;
						this.CapacityMessageShown = false;
					}
					else
					{
						AutoPlayState.IsRecording = false;
					}
				}
			}
			// When an automatic rule is active, working and mapping are left for UpdatePlayState
			// to switch. Otherwise they follow IsRecording directly, so a refused check also stops
			// them.
			if (!AutoPlayState.AutoRuleActive)
			{
				AutoPlayState.IsWorking = AutoPlayState.IsRecording;
				_MapJobJr.MapJobJr.PlayMapeo = AutoPlayState.IsRecording;
			}
			// The refresh timer is enabled whether or not recording was allowed.
			this.RefreshTimer.Enabled = true;
		}
		// RefreshIndicators is set even in manual speed mode, where nothing else changes.
		AppState.RefreshIndicators = true;
	}

	/// <summary>
	/// When recording, the key stops work; otherwise it engages. ResetGuide runs after
	/// EngageAutoGuide even when the engage was refused, and the mode display is refreshed on both
	/// paths.
	/// </summary>
	private void OnPlayPauseClick(object sender, EventArgs e)
	{
		if (AutoPlayState.IsRecording)
		{
			this.StopManualSpeed();
		}
		else
		{
			this.EngageAutoGuide();
			AutoSteerControl.ResetGuide();
		}
		this.RefreshModeDisplay();
	}

	/// <summary>
	/// Chooses KeyMultiInfoPanel item 1 or 0 from the manual-speed, job and rule state. The colour
	/// is set only on some branches; the others keep whatever colour was set before.
	/// </summary>
	private void UpdateKeyItemState()
	{
		if (_BackInfoPilot.BackInfoPilot.SpeedManualMode)
		{
			if (AutoPlayState.IsRecording)
			{
				this.KeyMultiInfoPanel.ItemIndex = 1;
			}
			else
			{
				this.KeyMultiInfoPanel.ItemIndex = 0;
			}
		}
		else
		{
			// With no job open, item 0 is shown regardless of the recording and working flags.
			if (!AppState.IsJobOpen)
			{
				this.KeyMultiInfoPanel.ItemIndex = 0;
			}
			else
			{
				// Under an automatic rule, recording shows item 1, green while working and red
				// while waiting. For example, recording but stopped because speed is 0 shows item
				// 1 in red.
				if (AutoPlayState.AutoRuleActive)
				{
					if (AutoPlayState.IsRecording)
					{
						if (AutoPlayState.IsWorking)
						{
							this.KeyMultiInfoPanel.ItemIndex = 1;
							this.KeyMultiInfoPanel.NormalImgColor1 = _RenderingEngine.VertGradientColor.Green1;
						}
						else
						{
							this.KeyMultiInfoPanel.ItemIndex = 1;
							this.KeyMultiInfoPanel.NormalImgColor1 = _RenderingEngine.VertGradientColor.Red1;
						}
					}
					else
					{
						this.KeyMultiInfoPanel.ItemIndex = 0;
					}
				}
				else
				{
					// Without an automatic rule, IsWorking alone decides, and only the working
					// case touches the colour.
					if (AutoPlayState.IsWorking)
					{
						this.KeyMultiInfoPanel.ItemIndex = 1;
						this.KeyMultiInfoPanel.NormalImgColor1 = _RenderingEngine.VertGradientColor.Green1;
					}
					else
					{
						this.KeyMultiInfoPanel.ItemIndex = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Each enabled rule group (section, speed, hook engage, hook disengage) sets AutoRuleActive
	/// and some local triggers. The decision block then starts playback if stopped or stops it if
	/// running. When no rule is active, nothing changes.
	/// </summary>
	private void UpdatePlayState()
	{
		// AutoRuleActive is cleared on every call, so it reflects only the rules enabled during
		// this pass.
		AutoPlayState.AutoRuleActive = false;
		bool buttonToMove = false;
		bool noSectionsActive = false;
		if (AutoPlayState.SectionRuleEnabled)
		{
			AutoPlayState.AutoRuleActive = true;
			if (_MapJobJr.MapJobJr.SectionsAnyActive)
			{
				buttonToMove = true;
			}
			else
			{
				noSectionsActive = true;
			}
		}
		bool automationIsRunning = false;
		bool gpsSpeedActiveOn = false;
		AutoPlayState.SpeedRuleEnabled = false;
		// ToZeroWarning makes the speed rule depend on a mode flag. ToZero always turns it on, and
		// any other value leaves it off.
		switch (_BackInfoPilot.BackInfoPilot.ModesPlayStop.SpeedToZero)
		{
		case _BackInfoPilot.BackInfoPilot.ModesPlayStopSpeedZero.ToZeroWarning:
			if (ModeFlags.AutoSectionsEnabled)
			{
				AutoPlayState.SpeedRuleEnabled = true;
			}
			break;
		case _BackInfoPilot.BackInfoPilot.ModesPlayStopSpeedZero.ToZero:
			AutoPlayState.SpeedRuleEnabled = true;
			break;
		}
		// speedStopOn is true when the speed rule is on and IsUpperTo0_5Km is false.
		// ProcessRmcFrame sets that flag only when the speed exceeds 0.5, so a speed of exactly
		// 0.5 counts as stopped.
		bool speedStopOn = false;
		if (AutoPlayState.SpeedRuleEnabled)
		{
			AutoPlayState.AutoRuleActive = true;
			if (_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km)
			{
				automationIsRunning = true;
			}
			else
			{
				speedStopOn = true;
			}
		}
		// Reverse sets its trigger regardless of which rules are enabled, but it only matters when
		// some rule made AutoRuleActive true.
		if (AutoSteerControl.ReverseInProgress)
		{
			gpsSpeedActiveOn = true;
		}
		bool buttonToPush = false;
		bool autoSteerStopOn = false;
		if (ModeFlags.PilotEnabled)
		{
			if (_BackInfoPilot.BackInfoPilot.ModesPlayStop.WithHookPilot && AppState.HookRulesEnabled)
			{
				AutoPlayState.AutoRuleActive = true;
				if (SharedState.CurrentMode == DisplayMode.Automatic || SharedState.CurrentMode == DisplayMode.Hook)
				{
					buttonToPush = true;
				}
			}
			if (_BackInfoPilot.BackInfoPilot.ModesPlayStop.WithDisHookPilot && AppState.HookRulesEnabled)
			{
				AutoPlayState.AutoRuleActive = true;
				// A mode value of 0 is treated the same as Manual when testing for a disengaged
				// steering unit.
				if (SharedState.CurrentMode == DisplayMode.Manual || (byte)SharedState.CurrentMode == 0)
				{
					autoSteerStopOn = true;
				}
			}
		}

		if (AutoPlayState.AutoRuleActive)
		{
			if (AutoPlayState.IsWorking)
			{
				bool stopWorking = false;
				// Any one of these triggers stops work. For example, with the section and speed
				// rules on, sections active and speed 0.3, speedStopOn is true and StopPlayback
				// runs.
				if (noSectionsActive || speedStopOn || gpsSpeedActiveOn)
				{
					stopWorking = true;
				}
				// A disengaged steering unit stops work only when the vehicle is neither moving
				// above the threshold nor has active sections. For example, disengaging while
				// driving at 3 km/h under the speed rule keeps work running.
				if (!automationIsRunning && !buttonToMove)
				{
					if (autoSteerStopOn)
					{
						stopWorking = true;
					}
				}
				if (stopWorking)
				{
					this.StopPlayback();
				}
			}
			else
			{
				bool startWorking = false;
				// Under the speed rule, work starts only while moving. It starts when sections are
				// active, when the hook is engaged and the section rule is off or sections are
				// active, or when the section rule is off and no hook rule is in force.
				if (AutoPlayState.SpeedRuleEnabled)
				{
					if (automationIsRunning)
					{
						if (buttonToMove)
						{
							startWorking = true;
						}
					}
					if (automationIsRunning)
					{
						if (buttonToPush)
						{
							if (!AutoPlayState.SectionRuleEnabled || buttonToMove)
							{
								startWorking = true;
							}
						}
					}
					if (!AutoPlayState.SectionRuleEnabled)
					{
						if (!_BackInfoPilot.BackInfoPilot.ModesPlayStop.WithHookPilot || !AppState.HookRulesEnabled)
						{
							if (automationIsRunning)
							{
								startWorking = true;
							}
						}
					}
				}
				else
				{
					// Without the speed rule, active sections or an engaged hook (counted only
					// when hook rules are enabled) start work.
					bool valueAuxPlay = !AppState.HookRulesEnabled ? false : buttonToPush;
					if (buttonToMove || valueAuxPlay)
					{
						startWorking = true;
					}
				}
				if (startWorking)
				{
					this.StartPlayback();
				}
			}
		}
	}

	/// <summary>
	/// IsSending stays true for the whole transfer and is cleared on every exit. A null pass or a
	/// pass with fewer than 3 points sends nothing.
	/// </summary>
	private void SendCurveToSteer()
	{
		CurveSender.IsSending = true;
		if (_CurvesMat.CurvesMat.ThreePassWork.PassWorkCentral == null)
		{
			CurveSender.IsSending = false;
		}
		else
		{
			if (_CurvesMat.CurvesMat.ThreePassWork.PassWorkCentral.Count < 3)
			{
				CurveSender.IsSending = false;
			}
			else
			{
				int index;
				// The central pass is turned into cubic coefficients without smoothing and encoded
				// relative to the LLAref origin into a single byte buffer, which is then sent in
				// fixed-size chunks.
				List<_PilotHelper.PilotHelper.CubicCoeficients> coeficientes = _CurvesCreate.CurvesCreate.ToCubicCoeficientsWithoutSmooth(_CurvesMat.CurvesMat.ThreePassWork.PassWorkCentral);
				byte[] msg2 = _PilotHelper.PilotHelper.PatronGuide.GetBezier3erCansteer(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, coeficientes.ToArray());
				bool enviando = true;
				int totalFrames = 0;
				index = 0;
				// Integer division counts only whole chunks, so any bytes left after the last full
				// SIZE_ABGC_DATA chunk are not sent.
				totalFrames = msg2.Length / (int)_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA;
				// The GL control is drawn in orange while the frames go out and returns to white
				// afterwards.
				this.GlControl.ForeColor = _RenderingEngine.SolidColor.Orange;
				while (enviando)
				{
					// The 15 ms sleep comes before each check, so N frames take N+1 sleeps; for
					// example, 4 frames mean 5 sleeps, about 75 ms.
					Thread.Sleep(15);
					if (index < totalFrames)
					{
						byte[] aux = new byte[_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA];
						Array.Copy(msg2, index * (int)_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA, aux, 0, (int)_GuruCom.GuruCom.ABGC.SIZE_ABGC_DATA);
						// Each chunk is sent through TpSend on PGN_ABGC_DATA with byte.MaxValue as
						// the second argument.
						this.CanBus.TpSend(_GuruCom.GuruCom.ABGC.PGN_ABGC_DATA, byte.MaxValue, aux);
						index++;
					}
					else
					{
						enviando = false;
					}
				}
				this.GlControl.ForeColor = _RenderingEngine.SolidColor.White;
				CurveSender.IsSending = false;
			}
		}
	}

	/// <summary>
	/// A DemoMode of 1 sends the demo steer command and sets ReplayActive. Any other value clears
	/// ReplayActive and sends the normal steer command, except in the simulator, where no frame is
	/// sent.
	/// </summary>
	private void SendAutoGuideDemoCommand()
	{
		if (_BackInfoCanSteer.BackInfoCanSteer.DemoMode == 1)
		{
			ModeFlags.ReplayActive = true;
			this.CanBus.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)_GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_DEMO_MODE_STEER, 255, 255, uint.MaxValue);
		}
		else
		{
			ModeFlags.ReplayActive = false;
			if (!ModeFlags.SimulatorEnabled)
			{
				this.CanBus.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)_GuruCom.GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_NORMAL_MODE_STEER, 255, 255, uint.MaxValue);
			}
		}
	}

	/// <summary>
	/// Fills the dialog with two request entries and a list of 8-byte parameter items taken from
	/// BackInfoCanSteer, then shows it modally.
	/// </summary>
	private void ShowConfigureDialog()
	{
		_PilotSyncroInfo.PilotSyncroInfo pso = new _PilotSyncroInfo.PilotSyncroInfo(414, _BackInfoPilot.BackInfoPilot.Idioma, StringTable.ee(1550427119));

		pso.ListItems.Clear();
		pso.ListRequest.Clear();
		// One 8-byte buffer is refilled for each item. Byte 0 carries the item's selector, and
		// positions that hold no value are set to 255.
		byte[] dataAux = new byte[8];

		pso.ListRequest.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemRequest(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
		pso.ListRequest.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemRequest(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND));

		float auxFloat;

		// The labor width is scaled by 1000 and rounded before it is narrowed to ushort; for
		// example, 6.25 becomes 6250. Only products up to 65535 fit.
		auxFloat = _BackInfoPilot.BackInfoPilot.AnchoLabor * 1000.0f;

		auxFloat = (float)Math.Round((double)auxFloat);

		_BackInfoCanSteer.BackInfoCanSteer.LaborWidth = (ushort)auxFloat;

		dataAux[0] = 240;
		dataAux[1] = 255;
		dataAux[2] = 255;

		// BitConverter writes the ushort in machine byte order into bytes 3 and 4.
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.LaborWidth).CopyTo(dataAux, 3);

		dataAux[5] = 255;
		dataAux[6] = 255;
		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND, 0, dataAux));

		dataAux[0] = 242;
		dataAux[1] = 255;
		dataAux[2] = 255;
		dataAux[3] = 255;
		dataAux[4] = 255;
		dataAux[5] = 255;

		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DistanceBetweenAxes).CopyTo(dataAux, 6);

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND, 2, dataAux));

		dataAux[0] = 243;

		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.AntennaToAxes).CopyTo(dataAux, 1);

		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.AntennaHeight).CopyTo(dataAux, 3);

		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.AntennaOffsetFromCenter).CopyTo(dataAux, 5);

		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND, 3, dataAux));

		dataAux[0] = 245;

		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.ImplementOffsetFromCenter).CopyTo(dataAux, 1);
		dataAux[3] = 255;
		dataAux[4] = 255;
		dataAux[5] = 255;
		dataAux[6] = 255;
		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND, 5, dataAux));

		dataAux[0] = 244;
		dataAux[1] = (byte)_BackInfoCanSteer.BackInfoCanSteer.VehicleSteerType;
		dataAux[2] = 255;
		dataAux[3] = 255;
		dataAux[4] = 255;
		dataAux[5] = 255;
		dataAux[6] = 255;
		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND, 4, dataAux));

		// The three DD gain values are added as an item only when the actuator type is DDmControl.
		if (_BackInfoCanSteer.BackInfoCanSteer.SteeringActuatorType == _GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.DDmControl)
		{
			dataAux[0] = 64;
			dataAux[1] = 255;
			BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopPosGain).CopyTo(dataAux, 2);
			BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DD_PropLoopSpeedGain).CopyTo(dataAux, 4);
			BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.DD_PropErrorSaturation).CopyTo(dataAux, 6);

			pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 64, dataAux));
		}

		dataAux[0] = 31;
		dataAux[1] = _BackInfoCanSteer.BackInfoCanSteer.UserSensitivity;
		dataAux[2] = (byte)_BackInfoCanSteer.BackInfoCanSteer.SteeringActuatorType;
		dataAux[3] = (byte)_BackInfoCanSteer.BackInfoCanSteer.TerrainCompensation;
		dataAux[4] = _BackInfoCanSteer.BackInfoCanSteer.CFG_ApproachAggressiveness;
		dataAux[5] = _BackInfoCanSteer.BackInfoCanSteer.CFG_OnLineAggressivenessLowSpeed;
		dataAux[6] = _BackInfoCanSteer.BackInfoCanSteer.CFG_OnLineAggressivenessHighSpeed;
		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 31, dataAux));

		dataAux[0] = 32;
		dataAux[1] = (byte)_BackInfoCanSteer.BackInfoCanSteer.MotorDisengageSensitivity;
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.MaxEngageDistance).CopyTo(dataAux, 2);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.MaxEngageAngle).CopyTo(dataAux, 4);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.MaxEngageSpeed).CopyTo(dataAux, 6);

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 32, dataAux));

		dataAux[0] = 33;
		dataAux[1] = 0;
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_SpeedValue0).CopyTo(dataAux, 2);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_CabinFilterConst0).CopyTo(dataAux, 4);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_HeadingFilterConst0).CopyTo(dataAux, 6);

		// Both selector-33 entries use the four-argument constructor. The extra argument matches
		// byte 1 (0, then 1), and each carries its own speed and filter set.
		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 33, 0, dataAux));

		dataAux[0] = 33;
		dataAux[1] = 1;
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_SpeedValue1).CopyTo(dataAux, 2);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_CabinFilterConst1).CopyTo(dataAux, 4);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_HeadingFilterConst1).CopyTo(dataAux, 6);

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 33, 1, dataAux));

		dataAux[0] = 34;
		dataAux[1] = _BackInfoCanSteer.BackInfoCanSteer.DemoMode;
		dataAux[2] = 255;
		dataAux[3] = 255;
		dataAux[4] = 255;
		dataAux[5] = 255;
		dataAux[6] = 255;
		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 34, dataAux));

		dataAux[0] = 46;
		dataAux[1] = 255;
		dataAux[2] = 255;
		dataAux[3] = 255;
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_MotorSpeedLow).CopyTo(dataAux, 4);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CFG_MotorSpeedHigh).CopyTo(dataAux, 6);

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 46, dataAux));

		dataAux[0] = 35;
		dataAux[1] = (byte)_BackInfoCanSteer.BackInfoCanSteer.MountingPosition;
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.RollMountingBiasAngle).CopyTo(dataAux, 2);
		dataAux[4] = (byte)_BackInfoCanSteer.BackInfoCanSteer.HeadingCompMode;
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.PitchMountingBiasAngle).CopyTo(dataAux, 5);
		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 35, dataAux));

		dataAux[0] = 41;
		dataAux[1] = 255;
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CWFreePlayAngle).CopyTo(dataAux, 2);
		BitConverter.GetBytes(_BackInfoCanSteer.BackInfoCanSteer.CCWFreePlayAngle).CopyTo(dataAux, 4);
		dataAux[6] = 255;
		dataAux[7] = 255;

		pso.ListItems.Add(new _PilotSyncroInfo.PilotSyncroInfo.ItemParameter(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, 41, dataAux));

		// The 200 ms sleep and the modal dialog both run with busyDepth raised, and busyDepth is
		// lowered only after the dialog closes.
		busyDepth += 1;
		Thread.Sleep(200);
		pso.ShowDialog();
		bool resu = pso.ResuOk;
		pso.Close();
		busyDepth -= 1;
	}

	/// <summary>
	/// Writes numero as plain decimal text to slot 0 and iPanel to slot 1, using a format string
	/// taken from the string table.
	/// </summary>
	private void ShowDisplayValues(int numero, int iPanel)
	{
		this.ControlPanelInfo3.UpdateDato(numero.ToString(), 0);

		this.ControlPanelInfo3.UpdateDato((iPanel).ToString(StringTable.ee(1550426659)), 1);
	}

	/// <summary>
	/// Returns true only when a new RMC frame was pending and a signal is available. Receiving the
	/// frame marks communication as alive and resets the counter that PollGgaFrame and
	/// CountCommTimeout increment.
	/// </summary>
	public bool ProcessRmcFrame()
	{
		if (_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew)
		{
			_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCNew = false;
			_GpsHelperComun.GpsHelperComun.Status.ThereIsComm = true;
			_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount = 0;
			if (_GpsHelperComun.GpsHelperComun.Status.SignAvailable)
			{
				_NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnRMC();
				// Manual speed mode overrides the GPS speed. The result decides IsUpperTo0_5Km,
				// which gates the heading update below and the speed rule in UpdatePlayState.
				if (_BackInfoPilot.BackInfoPilot.SpeedManualMode)
				{
					_GpsHelperComun.GpsHelperComun.Speed.Value = _BackInfoPilot.BackInfoPilot.SpeedManualValue;
				}
				else
				{
					_GpsHelperComun.GpsHelperComun.Speed.Value = _NmeaUbloxComSms.NmeaUbloxComSms.RMC.Speed;
				}
				if (_GpsHelperComun.GpsHelperComun.Speed.Value > 0.5f)
				{
					_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km = true;
				}
				else
				{
					_GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km = false;
				}
				// The GPS source uses the RMC course. The Pilot source uses the yaw angle for
				// CanSteer or the filtered heading in hundredths for SteerSms, so 12345 becomes
				// 123.45. Any other pilot type leaves the heading unchanged.
				switch (AppState.HeadingSource)
				{
				case _BackInfoPilot.BackInfoPilot.SourceHeading.Gps:
					_GpsHelperComun.GpsHelperComun.Heading.Update(_NmeaUbloxComSms.NmeaUbloxComSms.RMC.Cog, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
					break;
				case _BackInfoPilot.BackInfoPilot.SourceHeading.Pilot:
					switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1)
					{
					case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer:
						_GpsHelperComun.GpsHelperComun.Heading.Update(_GuruCom.GuruCom.AGS.AuxPage3.YawAngleDegree, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
						break;
					case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SteerSms:
						_GpsHelperComun.GpsHelperComun.Heading.Update(_GuruCom.GuruCom.AGS.AntennaStatus2Var.FilteredHeading_ui16 / 100.0f, _GpsHelperComun.GpsHelperComun.Speed.IsUpperTo0_5Km);
						break;
					}
					break;
				}
				// With the pilot enabled, CanSteer applies the antenna and roll offsets, while
				// SteerSms applies the X/Y corrections given in hundredths; both then compute the
				// auto-drive point. Without a pilot, only the antenna offset is applied before
				// GetPointFull.
				if (ModeFlags.PilotEnabled)
				{
					switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1)
					{
					case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer:
						_GpsHelperComun.GpsHelperComun.UpdatePoint(_NmeaUbloxComSms.NmeaUbloxComSms.LlaCurrent);
						_GpsHelperComun.GpsHelperComun.OffsetAnntena.Update();
						_GpsHelperComun.GpsHelperComun.OffsetRoll.Update(_GuruCom.GuruCom.AGS.AuxPage3.RollAngleRadian);
						_GpsHelperComun.GpsHelperComun.Points.GetPointAutoDriveFull();
						break;
					case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SteerSms:
						_GpsHelperComun.GpsHelperComun.UpdatePoint(_NmeaUbloxComSms.NmeaUbloxComSms.LlaCurrent);
						_GpsHelperComun.GpsHelperComun.OffsetIntegral.Update(_GuruCom.GuruCom.AGS.AntennaStatus2Var.CorrectionX_i16 / 100.0f, _GuruCom.GuruCom.AGS.AntennaStatus2Var.CorrectionY_i16 / 100.0f);
						_GpsHelperComun.GpsHelperComun.Points.GetPointAutoDriveFull();
						break;
					}
				}
				else
				{
					_GpsHelperComun.GpsHelperComun.UpdatePoint(_NmeaUbloxComSms.NmeaUbloxComSms.LlaCurrent);
					_GpsHelperComun.GpsHelperComun.OffsetAnntena.Update();
					_GpsHelperComun.GpsHelperComun.Points.GetPointFull();
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Takes the fix quality, satellite count, HDOP and time either from the RS232 GGA data or from
	/// the ISOBus GNSS position data, depending on the read mode.
	/// </summary>
	public void UpdateGpsQuality()
	{
		switch (AppState.ReadInfoGpsMode)
		{
		case _BackInfoPilot.BackInfoPilot.ModeReadInfoGps.Rs232Nmea:
			_GpsHelperComun.GpsHelperComun.Status.QualityUpdate((byte)_NmeaUbloxComSms.NmeaUbloxComSms.GGA.Quality1);
			_GpsHelperComun.GpsHelperComun.Status.NumSV = _NmeaUbloxComSms.NmeaUbloxComSms.GGA.NumSV;
			_GpsHelperComun.GpsHelperComun.Status.HDOP = _NmeaUbloxComSms.NmeaUbloxComSms.GGA.HDOP;
			_NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.UpdateInfo();
			_GpsHelperComun.GpsHelperComun.TimeByItem.UpdateInfo(_NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Anio, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Month, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Day, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Hora, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Min, _NmeaUbloxComSms.NmeaUbloxComSms.TimeByItem.Second);
			break;
		case _BackInfoPilot.BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS:
			_GpsHelperComun.GpsHelperComun.Status.QualityUpdate(_GuruCom.GuruCom.Nmea2Read.GNSSPositionData.GNSSMethod);
			_GpsHelperComun.GpsHelperComun.Status.NumSV = _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.NumberOfSVs;
			_GpsHelperComun.GpsHelperComun.Status.HDOP = _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.HDOP;
			_GpsHelperComun.GpsHelperComun.TimeByItem.UpdateInfo(_GuruCom.GuruCom.Nmea2Read.GNSSPositionData.PosDate, _GuruCom.GuruCom.Nmea2Read.GNSSPositionData.PosTime);
			break;
		}
		// When communication is lost, the quality is forced to 0 after the source update,
		// overriding whatever that update wrote.
		if (!_GpsHelperComun.GpsHelperComun.Status.ThereIsComm)
		{
			_GpsHelperComun.GpsHelperComun.Status.QualityUpdate(0);
		}
	}

	/// <summary>
	/// Processes a pending GGA frame and then counts one communication tick. Starting from 0 after
	/// an RMC frame, the count reaches 3 on the third call without a new RMC frame, and ThereIsComm
	/// is cleared because 3 &gt; 2.
	/// </summary>
	public void PollGgaFrame()
	{
		if (_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew)
		{
			_NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGANew = false;
			_NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnGGA();
		}
		_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount++;
		if (_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount > 2)
		{
			_GpsHelperComun.GpsHelperComun.Status.ThereIsComm = false;
		}
	}

	/// <summary>
	/// Counts the same communication tick as PollGgaFrame, but without reading a GGA frame.
	/// </summary>
	public void CountCommTimeout()
	{
		_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount++;
		if (_GpsHelperComun.GpsHelperComun.Status.ThereIsCommCount > 2)
		{
			_GpsHelperComun.GpsHelperComun.Status.ThereIsComm = false;
		}
	}
}
