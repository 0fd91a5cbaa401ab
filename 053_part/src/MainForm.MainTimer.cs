/*
 * Runs the form's periodic work from one UI timer. That work covers GPS speed flags, panel
 * read-outs, the reverse-gear state machines for headland and normal driving, curve guidance,
 * section-module messages, alarms and sounds, job saving, CSV logging, GPS clock sync and checks
 * for required files. Each divider block runs at its own rate, and the blocks after them run on
 * every tick, acting on request flags that earlier blocks, dialogs or other code have raised.
 * Heavy steps run on the UI thread between a busyDepth increment and decrement, often after a
 * short sleep. Serial ports are closed before modal module dialogs and reopened once afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using _BackInfoCanSteer;
using _BackInfoPilot;
using _CurvesMat;
using _FuncionesRS232;
using _GetStringIdiomaLight;
using _GetVersionModuleGeneral;
using _GpsHelperComun;
using _GuruCom;
using _LinePatron;
using _MapCsv;
using _MapJobJr;
using _MasterFlowRs232Com;
using _MicroSoport;
using _NmeaUbloxComSms;
using _PanelSectCorteGl;
using _PatronGuieLine;
using _RenderingEngine;
using _SectClassAux;
using _ShpAppJr;
using _SwicherRs232Com;
using _SyncDeviceToModuloEE;
using _VirtualAntenna;
using TypesPoint;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Main UI timer handler. Each block below is a divider: a counter such as Counter300Ms is incremented
	/// every tick and the block runs only when it reaches its paired limit (Interval300Ms), then resets to 0. A
	/// limit of 1 runs the block on every tick; a limit of 5 runs it on every fifth tick. Blocks
	/// run in source order within one tick, so flags set in an earlier block are seen by later
	/// blocks in the same tick.
	/// </summary>
	private void OnMainTimerTick(object sender, EventArgs e)
	{
		this.Counter300Ms++;
		if (this.Counter300Ms >= this.Interval300Ms)
		{
			this.Counter300Ms = 0;
			// Both speed flags are recomputed on each pass, so readers see values up to one pass
			// old. For example, a Speed.Value of 1.0 leaves both IsLowerTo0_35Km and IsUpperTo2Km
			// false, because it is neither below 0.35 nor above 2.
			if (GpsHelperComun.Speed.Value < 0.35f)
			{
				GpsHelperComun.Speed.IsLowerTo0_35Km = true;
			}
			else
			{
				GpsHelperComun.Speed.IsLowerTo0_35Km = false;
			}
			if (GpsHelperComun.Speed.Value > 2f)
			{
				GpsHelperComun.Speed.IsUpperTo2Km = true;
			}
			else
			{
				GpsHelperComun.Speed.IsUpperTo2Km = false;
			}
			// This works as a hysteresis band. ReverseSpeedActive turns on above SpeedToActive and
			// turns off only below SpeedToNoActive, and between the two thresholds it keeps its
			// last value. With thresholds of 3 and 1, a speed of 2 leaves it unchanged.
			if (GpsHelperComun.Speed.Value > BackInfoPilot.MarchaR.SpeedToActive)
			{
				AutoSteerControl.ReverseSpeedActive = true;
			}
			else if (GpsHelperComun.Speed.Value < BackInfoPilot.MarchaR.SpeedToNoActive)
			{
				AutoSteerControl.ReverseSpeedActive = false;
			}
			if (this.ControlPanelInfo1.Visible)
			{
				// The second argument of UpdateDato picks the row. Rows 0 and 1 show the
				// simulator's speed and wheel angle with two decimals.
				this.ControlPanelInfo1.UpdateDato(GuruCom.AGS.SimulatorSteer.Demo_Speed_kph.ToString("0.00"), 0);
				this.ControlPanelInfo1.UpdateDato(GuruCom.AGS.SimulatorSteer.Demo_WheelAngle_deg.ToString("0.00"), 1);
			}
			if (this.ControlPanelInfo2.Visible)
			{
				// The AGS status fields are integers scaled by 100, so dividing by 100f gives the
				// real value. For example, an Inclination_i16 of 1234 shows as "12.34", and -250
				// shows as "-2.50".
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.AntennaStatus1Var.Inclination_i16 / 100f).ToString("0.00"), 0);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.AntennaStatus1Var.Offset_i16 / 100f).ToString("0.00"), 1);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.AntennaStatus1Var.Displacement_i16 / 100f).ToString("0.00"), 2);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.GyroStatus1Var.AngularVelocity_i16 / 100f).ToString("0.00"), 3);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.GyroStatus1Var.LimitAngularVelocity_i16 / 100f).ToString("0.00"), 4);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.GyroStatus1Var.AngularVelocitySetPoint_i16 / 100f).ToString("0.00"), 5);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.GyroStatus2Var.AngularVelocityError_i16 / 100f).ToString("0.00"), 6);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.PilotStatus1Var.HeadingSetPoint_ui16 / 100f).ToString("0.00"), 7);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.PilotStatus1Var.CurrentHeading_ui16 / 100f).ToString("0.00"), 8);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.PilotStatus1Var.HeadingError_i16 / 100f).ToString("0.00"), 9);
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.PilotStatus2Var.MotorSetPointRPM_i16 / 100f).ToString("0.00"), 10);
				// DistanceError is scaled by 1000 rather than 100, so it is shown with three
				// decimals. A raw value of -1500 shows as "-1.500".
				this.ControlPanelInfo2.UpdateDato(((float)GuruCom.AGS.PilotStatus2Var.DistanceError_i16 / 1000f).ToString("0.000"), 11);
			}
			// PlayBeep is a one-shot request. Clearing it after playing means each request sounds
			// once, and requests raised within the same pass merge into one beep.
			if (AlertState.PlayBeep)
			{
				this.SoundFourth.Play();
				AlertState.PlayBeep = false;
			}
			if (ModeFlags.UseVirtualAntenna)
			{
				// When the virtual antenna status is not valid, the angular speed is forced to 0
				// rather than left at its last value. The test label in the 500 ms block therefore
				// shows zero.
				if (VirtualAntenna.Status.IsValid)
				{
					VirtualAntenna.UpdateSpeedAngular();
				}
				else
				{
					VirtualAntenna.SpeedAngular = 0f;
				}
			}
			this.UpdateDisplay(false);
			// The flag is cleared before the save steps, so a request raised while they run is
			// kept for the next pass. The steps run in order: drift correction, guide header, then
			// the job file at FileToJob.
			if (JobSession.Requests.SaveGuide)
			{
				JobSession.Requests.SaveGuide = false;
				this.SendDriftCorrection();
				this.WriteGuideHeader();
				this.seriInfo.Save(BackInfoPilot.FileToJob);
			}
			MessagePump.Process(this.MessageBox);
			// While either condition holds, IsDebugMode flips on every pass, so KeySimpleGl32
			// alternates between a colour and black and completes one blink every two passes.
			if (SharedState.IsSoundEnabled)
			{
				SharedState.IsDebugMode = !SharedState.IsDebugMode;
				if (SharedState.IsDebugMode)
				{
					this.KeySimpleGl32.NormalImgColor0 = VertGradientColor.Green1;
				}
				else
				{
					this.KeySimpleGl32.NormalImgColor0 = SolidColor.Black;
				}
			}
			if (AlertState.BlinkError)
			{
				SharedState.IsDebugMode = !SharedState.IsDebugMode;
				if (SharedState.IsDebugMode)
				{
					this.KeySimpleGl32.NormalImgColor0 = VertGradientColor.Red2;
				}
				else
				{
					this.KeySimpleGl32.NormalImgColor0 = SolidColor.Black;
				}
			}
			// In Manual setpoint mode the target dose is the fixed manual dose stored with the
			// lot. Otherwise it is read from the prescription map, so the mini map position and
			// angle must be set before GetMiniMapCenterDosis is called.
			if (BackInfoPilot.VariModeConsigna == ModeConsigna.Manual)
			{
				AppState.TargetDose = this.seriInfo.MainInfoCompu.LoteMap.DosisManual;
			}
			else
			{
				// The mini map is drawn around the machine; the renderer gives the dose under it.
				this.miniMap.GpsX = CurveData.PointCurrentAverage.X;
				this.miniMap.GpsY = CurveData.PointCurrentAverage.Y;
				this.miniMap.Angle = CurveData.HeadingCurrentAverage;
				RenderingEngine.GetMiniMapCenterDosis(out AppState.TargetDose);
			}
			// While the mini map is tied to the GPS reference, GlControl5 changes visibility on
			// every pass, which makes it blink. When it is not tied, GlControl5 is kept hidden.
			if (this.miniMap.ToReferenceToGps)
			{
				this.GlControl5.Visible = !this.GlControl5.Visible;
			}
			else
			{
				this.GlControl5.Visible = false;
			}
			// The section panel's last received message is processed only when its NewMsn flag is
			// set.
			if (this.sectionCutPanel.StatusRs232.NewMsn)
			{
				this.sectionCutPanel.ProccesMsnReceived();
			}
		}
		this.Counter500Ms++;
		if (this.Counter500Ms >= this.Interval500Ms)
		{
			this.Counter500Ms = 0;
			// Flips on every 500 ms pass, which gives a square wave with a one-second period.
			this.HalfSecondToggle = !this.HalfSecondToggle;
			// A curve is sent to the steering controller on a new thread only when piloting is
			// enabled, the guide process is Reload2, a send is pending and CurveSender is not
			// already sending. ToSend is cleared first, so the next pass does not start a second
			// thread.
			if (ModeFlags.PilotEnabled && BackInfoPilot.Pilot.PatronGuie.TypeProcess1 == BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2 && CurvesMat.Status.SendCurve.ToSend && !CurveSender.IsSending)
			{
				CurvesMat.Status.SendCurve.ToSend = false;
				ThreadStart threadStart = new ThreadStart(this.SendCurveToSteer);
				Thread thread = new Thread(threadStart);
				thread.Start();
			}
			if (ModeFlags.UseVirtualAntenna && VirtualAntenna.Status.IsValid)
			{
				// Headland state machine, advancing at most one step per 500 ms pass. Waiting
				// moves to Reversing on a reverse event. Reversing moves to ManualDelay or Reset
				// once the turn is completed and IsUpperTo0_5Km is set. ManualDelay counts passes,
				// and Reset clears the flags and returns to Waiting.
				if (LinePatron.Status.IsProcessHead)
				{
					if (BackInfoPilot.MarchaR.MarchaRModeHeadland1 == BackInfoPilot.MarchaRModeHeadland.Automatic)
					{
						switch (AutoSteerControl.HeadlandState.Step)
						{
						case AutoSteerControl.HeadlandState.HeadlandStep.Waiting:
							if (VirtualAntenna.Status.EventMarchaR)
							{
								this.KeySimpleGl38.Visible = true;
								AutoSteerControl.HeadlandState.Step = AutoSteerControl.HeadlandState.HeadlandStep.Reversing;
								AutoSteerControl.ReverseInProgress = true;
							}
							break;
						case AutoSteerControl.HeadlandState.HeadlandStep.Reversing:
							if (AutoSteerControl.HeadlandState.Completed && GpsHelperComun.Speed.IsUpperTo0_5Km)
							{
								AutoSteerControl.ReverseInProgress = false;
								this.KeySimpleGl38.Visible = false;
								if (this.sectionSync.SectionsModeWork1 == SectionsModeWork.AUTOREAL)
								{
									AutoSteerControl.HeadlandState.Counter = 0;
									// The counter advances once per 500 ms pass, which is two per
									// second, hence TimeModeManual * 2. With TimeModeManual 3 the
									// limit is 6, and because the test is "greater than", AUTOREAL
									// is restored on the seventh pass.
									AutoSteerControl.HeadlandState.CounterLimit = BackInfoPilot.MarchaR.TimeModeManual * 2;
									// Sections drop to MANUAL only when they were in AUTOREAL.
									// Otherwise the machine goes straight to Reset and the section
									// mode is left as it was.
									this.ApplySectionsMode(SectionsModeWork.MANUAL);
									AutoSteerControl.HeadlandState.Step = AutoSteerControl.HeadlandState.HeadlandStep.ManualDelay;
								}
								else
								{
									AutoSteerControl.HeadlandState.Step = AutoSteerControl.HeadlandState.HeadlandStep.Reset;
								}
							}
							break;
						case AutoSteerControl.HeadlandState.HeadlandStep.ManualDelay:
							// Each ManualDelay pass adds one to Counter, which was set to 0 on
							// entry. The same pass that exceeds the limit also moves to Reset.
							AutoSteerControl.HeadlandState.Counter++;
							if (AutoSteerControl.HeadlandState.Counter > AutoSteerControl.HeadlandState.CounterLimit)
							{
								this.ApplySectionsMode(SectionsModeWork.AUTOREAL);
								AutoSteerControl.HeadlandState.Step = AutoSteerControl.HeadlandState.HeadlandStep.Reset;
							}
							break;
						case AutoSteerControl.HeadlandState.HeadlandStep.Reset:
							AutoSteerControl.HeadlandState.Completed = false;
							VirtualAntenna.Status.EventMarchaR = false;
							AutoSteerControl.HeadlandState.Step = AutoSteerControl.HeadlandState.HeadlandStep.Waiting;
							break;
						}
					}
				}
				else if (BackInfoPilot.MarchaR.MarchaRModeNormal1 == BackInfoPilot.MarchaRModeNormal.Automatic)
				{
					switch (AutoSteerControl.InvertHeadingState.Step)
					{
					case AutoSteerControl.InvertHeadingState.InvertHeadingStep.None:
						if (BackInfoPilot.MarchaR.EnableInvertHeading && VirtualAntenna.Status.EventMarchaR)
						{
							this.KeySimpleGl38.Visible = true;
							AutoSteerControl.InvertHeadingState.Step = AutoSteerControl.InvertHeadingState.InvertHeadingStep.Reversing;
							AutoSteerControl.ReverseInProgress = true;
						}
						break;
					case AutoSteerControl.InvertHeadingState.InvertHeadingStep.Reversing:
						if (AutoSteerControl.InvertHeadingState.Completed)
						{
							AutoSteerControl.ReverseInProgress = false;
							this.KeySimpleGl38.Visible = false;
							AutoSteerControl.InvertHeadingState.Step = AutoSteerControl.InvertHeadingState.InvertHeadingStep.Reset;
							if (this.sectionSync.SectionsModeWork1 == SectionsModeWork.AUTOREAL)
							{
								this.ApplySectionsMode(SectionsModeWork.AUTOREAL);
							}
						}
						break;
					case AutoSteerControl.InvertHeadingState.InvertHeadingStep.Reset:
						AutoSteerControl.InvertHeadingState.Completed = false;
						VirtualAntenna.Status.EventMarchaR = false;
						AutoSteerControl.InvertHeadingState.Step = AutoSteerControl.InvertHeadingState.InvertHeadingStep.None;
						break;
					}
				}
			}
			if (GuideFlags.RefreshRequested)
			{
				GuideFlags.RefreshRequested = false;
				// busyDepth counts heavy steps in progress, and the 1000 ms block shows it as
				// "Tasks Thread". Every increment in this handler is matched by a decrement at the
				// end of its step.
				busyDepth++;
				Thread.Sleep(100);
				// ClearGuidance is a one-shot choice. When set, the guidance is refreshed with
				// false and the flag is cleared; otherwise it is refreshed with true. Either way
				// the guide type selection is then synced.
				if (GuideFlags.ClearGuidance)
				{
					this.RefreshGuidanceState(false);
					GuideFlags.ClearGuidance = false;
				}
				else
				{
					this.RefreshGuidanceState(true);
				}
				this.SyncGuideTypeSelection();
				busyDepth--;
			}
			if (BackInfoPilot.TypeOfGuie == TypeCuves.Curve && CurvesMat.Status.ThereIsCurve)
			{
				busyDepth++;
				Thread.Sleep(30);
				// Below the 2 km/h flag, which the 300 ms block sets, the nearest pass is searched
				// again and the three working passes are reloaded. At higher speed only a change
				// to a neighbouring pass is checked.
				if (!GpsHelperComun.Speed.IsUpperTo2Km)
				{
					CurvesMat.SearchSegmentToGuie.GetPassProximity(CurveData.PointCurrentAverage);
					CurvesMat.SearchSegmentToGuie.LoadThreePassToWork();
				}
				else
				{
					CurvesMat.ThreePassWork.CheckChangeOfPass();
				}
				busyDepth--;
			}
			if (this.Panel8.Visible)
			{
				// Pattern takes precedence over Right, and Left is shown whenever neither of those
				// is active.
				if (CurvesMat.SearchSegmentToGuie.StatusSearch.PatternActive)
				{
					this.PublicLabel29.Text = "Pattern";
					this.PublicLabel30.Text = "Init: ";
				}
				else if (CurvesMat.SearchSegmentToGuie.StatusSearch.RightActive)
				{
					this.PublicLabel29.Text = "Right";
					this.PublicLabel30.Text = "Rebase: " + CurvesMat.SearchSegmentToGuie.StatusSearch.RightIndex.ToString();
				}
				else
				{
					this.PublicLabel29.Text = "Left";
					this.PublicLabel30.Text = "Rebase: " + CurvesMat.SearchSegmentToGuie.StatusSearch.LeftIndex.ToString();
				}
			}
			// SendCount is incremented before the test, so the engage frame goes out on counts 1
			// to 5, which is five frames. The sixth pass clears Pending. SendCount is not reset in
			// this block.
			if (AutoGuideRequest.Pending)
			{
				AutoGuideRequest.SendCount++;
				if (AutoGuideRequest.SendCount < 6)
				{
					this.CanBus.flexCAN.WriteFrame(GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)GuruCom.AGC.AGC_COMMAND_E.AGC_COMMAND_ENGAGE_EVENT_STEER, byte.MaxValue, byte.MaxValue, uint.MaxValue);
				}
				else
				{
					AutoGuideRequest.Pending = false;
				}
			}
			if (BackInfoPilot.EnableKeyOtherConf)
			{
				// Tag remembers the last colour, so the logo alternates between red and yellow.
				// Any Tag other than "S", null included, leads to yellow.
				if ((string)this.LogoPictureBox.Tag == "S")
				{
					this.LogoPictureBox.BackColor = Color.Red;
					this.LogoPictureBox.Tag = "R";
				}
				else
				{
					this.LogoPictureBox.BackColor = Color.Yellow;
					this.LogoPictureBox.Tag = "S";
				}
			}
			// The counter goes 1, 2, 3, 4, so StartupElapsed becomes true on the fourth pass of
			// this block.
			if (!this.StartupElapsed)
			{
				this.StartupCounter++;
				if (this.StartupCounter > 3)
				{
					this.StartupElapsed = true;
				}
			}
			// While the map is hidden, RetryCount counts down once per pass. When it drops below
			// zero it is clamped to 0 and the map is shown. Starting from 2, the map appears on
			// the third pass.
			if (!this.IsMapVisible)
			{
				this.RetryCount--;
				if (this.RetryCount < 0)
				{
					this.RetryCount = 0;
					this.IsMapVisible = true;
				}
			}
			if (BackInfoPilot.EnableInfoFabricante)
			{
				// These read-outs are refreshed only while the manufacturer info flag is set.
				// Headings are shown with four decimals and local coordinates with two.
				this.InfoLabel1.Text = "Heading GPS A1 (deg): " + GpsHelperComun.Heading.ValueMapDegreeAv.ToString("0.0000");
				this.InfoLabel15.Text = "Heading Inclin (deg): " + GuruCom.AGS.AuxPage3.YawAngleDegree.ToString("0.0000");
				this.InfoLabel18.Text = "Azimut Calc A1A2 (deg): " + VirtualAntenna.ResuAzimutGrade.ToString("0.0000");
				this.InfoLabel17.Text = "Heading Calc CxCy (deg): " + CurveData.HeadingCxCy.ToString("0.0000");
				this.InfoLabel16.Text = "Heading Calc CyCx (deg): " + CurveData.HeadingCyCx.ToString("0.0000");
				this.InfoLabel2.Text = "Calc-Point-LocalY (m): " + CurveData.PointCurrentAverage.Y.ToString("0.00");
				this.InfoLabel3.Text = "Calc-Point-LocalX (m): " + CurveData.PointCurrentAverage.X.ToString("0.00");
				this.InfoLabel19.Text = "Nta1-Point-LocalY (m): " + CurveData.PointCurrent.Y.ToString("0.00");
				this.InfoLabel20.Text = "Nta1-Point-LocalX (m): " + CurveData.PointCurrent.X.ToString("0.00");
				this.InfoLabel4.Text = "Count in Area: " + MapJobJr.DiscrPolygonActives.ToString() + "/" + MapJobJr.DiscrPolygonAll.ToString();
				this.InfoLabel5.Text = "Point of Map: " + MapJobJr.CountPointMap().ToString();
				this.InfoLabel7.Text = "Zoom Pixel/Meter: " + BackInfoPilot.Zoom.ToString("0.00");
				this.InfoLabel9.Text = "Count CheckSum Err: " + NmeaUbloxComSms.Rs232.CountErroresChecksum.ToString();
				this.InfoLabel8.Text = "Count Retry Rs232: " + NmeaUbloxComSms.Rs232.CountErroresRs232.ToString();
			}
			// These widgets get the current Environment.TickCount on every 500 ms pass, whatever
			// the other flags are.
			this.KeyInfoGl11.TimerCurrent = Environment.TickCount;
			this.KeyInfoGl5.TimerCurrent = Environment.TickCount;
			this.KeyInfoGl6.TimerCurrent = Environment.TickCount;
			this.KeyInfoGl8.TimerCurrent = Environment.TickCount;
			this.WaterTankGl.TimerCurrent = Environment.TickCount;
			this.KeySimpleGl22.TimerCurrent = Environment.TickCount;
			this.KeySimpleGl41.TimerCurrent = Environment.TickCount;
			this.KeySimpleGl40.TimerCurrent = Environment.TickCount;
			this.KeySimpleGl39.TimerCurrent = Environment.TickCount;
			this.KeyInfoGl3.TimerCurrent = Environment.TickCount;
			if (BackInfoPilot.EnablePanelCorteVirtualInfoTest)
			{
				// The test label shows the virtual antenna's angular speed when that antenna is in
				// use, and the map-derived angular speed otherwise.
				if (ModeFlags.UseVirtualAntenna)
				{
					this.InfoLabel14.Text = VirtualAntenna.SpeedAngular.ToString("0.000");
				}
				else
				{
					this.InfoLabel14.Text = MapJobJr.SpeedAngularFromMap.ToString("0.000");
				}
			}
		}
		this.Counter1000Ms++;
		if (this.Counter1000Ms >= this.Interval1000Ms)
		{
			this.Counter1000Ms = 0;
			// Row 2 of ControlPanelInfo3 shows the curve distance, but only while a curve is being
			// processed.
			if (this.ControlPanelInfo3.Visible && CurvesMat.Status.IsProcessCurve)
			{
				this.ControlPanelInfo3.UpdateDato(CurvesMat.Status.DistanceCurve.ToString("0.0000"), 2);
			}
			// Rs232Nmea mode polls a GGA frame, and ISOBus2NmeaGPS counts communication timeouts.
			// Any other mode does neither, and UpdateGpsQuality runs in every case.
			switch (AppState.ReadInfoGpsMode)
			{
			case BackInfoPilot.ModeReadInfoGps.Rs232Nmea:
				this.PollGgaFrame();
				break;
			case BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS:
				this.CountCommTimeout();
				break;
			}
			this.UpdateGpsQuality();
			if (ModeFlags.FlowModuleEnabled)
			{
				this.masterFlowPort.UpdateSpeed(GpsHelperComun.Speed.Value);
				this.masterFlowPort.UpdateFailComm();
			}
			// The zoom is applied on two consecutive passes. ApplyZoom sets ApplyZoomAgain, and
			// the next pass applies the zoom again and clears that flag.
			if (MapZoomState.ApplyZoom)
			{
				MapZoomState.ApplyZoom = false;
				MapZoomState.ApplyZoomAgain = true;
				this.miniMap.ZoomGrf = BackInfoPilot.MapAppZoomGrf;
			}
			else if (MapZoomState.ApplyZoomAgain)
			{
				MapZoomState.ApplyZoomAgain = false;
				this.miniMap.ZoomGrf = BackInfoPilot.MapAppZoomGrf;
			}
			// While not sent, Ticks counts passes. On the eleventh pass the GXVER command goes out
			// if GPS communication exists; otherwise Ticks restarts from 0 and waits another
			// eleven passes. Sent is never cleared here, so the query is sent once.
			if (!GnssVersionQuery.Sent)
			{
				GnssVersionQuery.Ticks++;
				if (GnssVersionQuery.Ticks > 10)
				{
					if (GpsHelperComun.Status.ThereIsComm)
					{
						GnssVersionQuery.Sent = true;
						this.NmeaMessages.SendCommandAsciiAbbre("GXVER");
					}
					else
					{
						GnssVersionQuery.Ticks = 0;
					}
				}
			}
			this.PublicLabel7.Text = "Tasks (number): " + this.BusyCount.ToString();
			this.PublicLabel8.Text = "Tasks Thread (number): " + busyDepth.ToString();
			// Once a status message is shown, the label is cleared after Ticks exceeds 3.
			if (StatusMessage.IsShown)
			{
				StatusMessage.Ticks++;
				if (StatusMessage.Ticks > 3)
				{
					this.statusLabel.Text = string.Empty;
					StatusMessage.IsShown = false;
				}
			}
			// Both flags are raised on every 1000 ms pass and are never cleared in this handler.
			GuruCom.TimerEventAgsFFF6P00 = true;
			GuruCom.TimerEventAgsFFF6P01 = true;
			if (this.Panel7.Visible)
			{
				// The raw CAN values are offset around 32767. A raw value of 32767 shows 0, 32867
				// shows 100 and 32667 shows -100.
				float distanceError = CanSteerInfo.Raw.DistanceError - 32767;
				this.PublicLabel21.Text = distanceError.ToString();
				float auxValue = CanSteerInfo.Raw.AuxValue - 32767;
				this.PublicLabel22.Text = auxValue.ToString();
				this.PublicLabel27.Text = GuruCom.AGS.AuxPage3.RollAngleDegree.ToString("0.00");
			}
			// The save runs only while a job is open; otherwise the request is left pending. In
			// simulator mode the simulator's message count is stored as OffsetSimulator before the
			// map lists and job info are written.
			if (AppState.SaveRequested && AppState.IsJobOpen)
			{
				busyDepth++;
				Thread.Sleep(200);
				AppState.SaveRequested = false;
				if (ModeFlags.SimulatorEnabled)
				{
					MapJobJr.MainFileHeader.OffsetSimulator = NmeaUbloxComSms.Sim.MsnCount;
				}
				MapJobJr.SaveListsToFileV1(true);
				this.seriInfo.Save(BackInfoPilot.FileToJob);
				busyDepth--;
			}
			if (this.CameraMoveRequested)
			{
				this.TalkBar.CamaraMoveWindow(0, 0, 800, 442);
				this.CameraMoveRequested = false;
			}
			if (ModeFlags.SimulatorEnabled)
			{
				this.statusLabel.Text = "Simulator (%): " + NmeaUbloxComSms.Sim.GetInfoStreamPorcent().ToString() + "%";
				// When the simulator file ends and SimulatorContinue is set, the job is restarted.
				// An engage request is raised, the reference is reread, the map is closed, the
				// fertiliser and time totals and the hectares are zeroed, manual speed stops, and
				// a refresh and a simulator restart are flagged.
				if (BackInfoPilot.SimulatorContinue && NmeaUbloxComSms.Sim.EventEndFile)
				{
					busyDepth++;
					Thread.Sleep(200);
					NmeaUbloxComSms.Sim.EventEndFile = false;
					// EngageState.Requested is consumed by the 5000 ms block, which then calls
					// EngageAutoGuide.
					EngageState.Requested = true;
					this.ReadSimulatorToReference();
					MapJobJr.CloseMap();
					this.seriInfo.MainInfoCompu.LoteMap.Fertilizante = 0f;
					this.seriInfo.MainInfoCompu.LoteMap.Tiempo = 0f;
					MapJobJr.ClearHectares();
					this.StopManualSpeed();
					AppState.RefreshIndicators = true;
					SimulatorState.Restart = true;
					busyDepth--;
				}
			}
			// SpeedMaxima keeps the highest speed seen while working, sampled once per second.
			if (AutoPlayState.IsWorking && GpsHelperComun.Speed.Value > this.seriInfo.MainInfoCompu.LoteMap.SpeedMaxima)
			{
				this.seriInfo.MainInfoCompu.LoteMap.SpeedMaxima = GpsHelperComun.Speed.Value;
			}
			if (AppState.IsJobOpen && MapJobJr.NewDataWasAdded)
			{
				// The flag is cleared first, so each batch of new map data yields at most one CSV
				// line per second.
				MapJobJr.NewDataWasAdded = false;
				// The CSV coordinate fields are the latitude and longitude of the current position.
				string latitude = GpsHelperComun.LlaCurrent.Latitude.ToString();
				string longitude = GpsHelperComun.LlaCurrent.Longitude.ToString();
				float workedWidth;
				// With active width, the lengths of the sections whose bit is set in ActiveBits
				// are summed. With bits 0 and 2 set and lengths 2, 3 and 2, the width is 4.
				// Without active width, the full work width AnchoLabor is used.
				if (SectionFlags.UseActiveWidth)
				{
					workedWidth = 0f;
					for (int i = 0; i < BackInfoPilot.SectionsCount; i++)
					{
						if (CFuncionesRS232.IsBitSet(SectionFlags.ActiveBits, i))
						{
							workedWidth += BackInfoPilot.SectionsLength[i];
						}
					}
				}
				else
				{
					workedWidth = BackInfoPilot.AnchoLabor;
				}
				// Fields are joined with ";" in this order: latitude, longitude, LastUpdateTime,
				// speed, worked width and current dose. LastUpdateTime comes from the 3000 ms
				// block, so it can be up to three seconds old.
				string[] array = new string[]
				{
					latitude,
					";",
					longitude,
					";",
					this.LastUpdateTime.ToString(),
					";",
					GpsHelperComun.Speed.Value.ToString("0.000"),
					";",
					workedWidth.ToString("0.000"),
					";",
					AppState.CurrentDose.ToString("0.0000")
				};
				MapCsv.AddLine(string.Concat(array));
			}
			// A section failure replaces every other message. Otherwise, flow communication
			// failure and dose out of range each overwrite the text, with dose winning when both
			// hold, and low tank is appended. DoseOutOfRange and LowTank come from the 3000 ms
			// block.
			if (ModeFlags.DosingModuleEnabled || ModeFlags.FlowModuleEnabled)
			{
				this.GlLabel1.Text = string.Empty;
				if (PanelSectCorteGl.Fail.SomeFail)
				{
					this.GlLabel1.Text = LocalizedStrings.Text400;
				}
				else
				{
					if (this.masterFlowPort.EnableModulo && MasterFlowRs232Com.Status.FailComm)
					{
						this.GlLabel1.Text = "I00023" + LocalizedStrings.Text401;
					}
					if (DoseToleranceState.DoseOutOfRange)
					{
						this.GlLabel1.Text = "I00023" + LocalizedStrings.Text420;
					}
					if (ModuleEnableFlags.LowTank)
					{
						this.GlLabel1.Text = this.GlLabel1.Text + "I00023" + LocalizedStrings.Text721;
					}
				}
			}
			else if (ModeFlags.PilotEnabled)
			{
				// In pilot mode the label shows the steering engage state when the pilot is
				// communicating, and localized string 552 when it is not.
				if (GuruCom.Status.ThereIsCommPilot)
				{
					this.GlLabel1.Text = GuruCom.AGS.GetStringSTEERING_ENGAGE_STATE_E(GuruCom.Status.AGS_STEERING_ENGAGE_STATE);
				}
				else
				{
					this.GlLabel1.Text = GetStringIdiomaLight.GetString(552);
				}
			}
			else
			{
				this.GlLabel1.Text = string.Empty;
			}
		}
		this.Counter1500Ms++;
		if (this.Counter1500Ms >= this.Interval1500Ms)
		{
			this.Counter1500Ms = 0;
			this.NotificationButtonGl.Text = MessageQueue.Items.Count.ToString();
			// A module reset raises SyncRequested and clears pending job actions. The sync itself
			// runs in the per-tick module block once JobActions.CanSync allows it.
			if (this.sectionCutPanel.StatusRs232.ResetModuloActive)
			{
				this.sectionCutPanel.StatusRs232.ResetModuloActive = false;
				SectionFlags.SyncRequested = true;
				JobActions.ClearAll();
			}
			// ThereIsCommPilotAux is copied into ThereIsCommPilot and then cleared, so
			// ThereIsCommPilot is true only if Aux was set again since the previous pass. A change
			// from no communication to communication with pilot enabled raises ConfigRequested.
			if (!GuruCom.Status.ThereIsCommPilot && GuruCom.Status.ThereIsCommPilotAux && ModeFlags.PilotEnabled)
			{
				GuideFlags.ConfigRequested = true;
			}
			GuruCom.Status.ThereIsCommPilot = GuruCom.Status.ThereIsCommPilotAux;
			GuruCom.Status.ThereIsCommPilotAux = false;
			// The steer button colour follows the display mode while the pilot communicates. It is
			// gray when there is no communication or the pilot is disabled.
			if (GuruCom.Status.ThereIsCommPilot && ModeFlags.PilotEnabled)
			{
				switch (SharedState.CurrentMode)
				{
				case DisplayMode.NoActive:
					this.KeySimpleGl32.NormalImgColor0 = VertGradientColor.Red2;
					break;
				case DisplayMode.ActiveNoSteer:
					this.KeySimpleGl32.NormalImgColor0 = SolidColor.Orange;
					break;
				case DisplayMode.ActiveSteerOff:
					this.KeySimpleGl32.NormalImgColor0 = SolidColor.Blue;
					break;
				case DisplayMode.ActiveSteerOn:
					this.KeySimpleGl32.NormalImgColor0 = VertGradientColor.Green1;
					break;
				}
			}
			else
			{
				this.KeySimpleGl32.NormalImgColor0 = VertGradientColor.Gray2;
			}
			if (AppState.IsJobOpen)
			{
				PatronGuieLine.GetSignDirection(GpsHelperComun.Heading.ValueMapDegreeAv);
			}
			// ToReferenceToGps is set before loading, so the condition fails on later passes and
			// the map app loads once. The load is relative to the GPS reference point, and
			// ApplyZoom starts the two-pass zoom in the 1000 ms block.
			if (AppState.AutoLoadMapApp && AutoPlayState.IsWorking && AppState.IsJobOpen && !this.miniMap.ToReferenceToGps)
			{
				this.miniMap.ToReferenceToGps = true;
				AppState.RefreshIndicators = true;
				ShpAppJr.LoadListsFromFile(BackInfoPilot.MapAppFile, true, GpsHelperComun.Setup.GetPointRefCPoint());
				MapZoomState.ApplyZoom = true;
				MapZoomState.ApplyZoomAgain = false;
			}
		}
		this.Counter3000Ms++;
		if (this.Counter3000Ms >= this.Interval3000Ms)
		{
			this.Counter3000Ms = 0;
			// PilotConnected is consumed here. With pilot enabled it requests the configuration
			// step, and actuator type 0 also sets SkipResume, which the per-tick code clears right
			// after that step.
			if (GuideFlags.PilotConnected)
			{
				GuideFlags.PilotConnected = false;
				if (ModeFlags.PilotEnabled)
				{
					GuideFlags.ConfigRequested = true;
					if (BackInfoCanSteer.SteeringActuatorType == 0)
					{
						GuideFlags.SkipResume = true;
					}
				}
			}
			if (GpsHelperComun.Status.SignAvailable)
			{
				try
				{
					// An Anio of 0 skips the update. The DateTime constructor throws on
					// out-of-range fields, and the empty catch then leaves LastUpdateTime
					// unchanged before the HoraAjusteGPS hour offset is applied.
					if (GpsHelperComun.TimeByItem.Anio != 0)
					{
						this.LastUpdateTime = new DateTime(GpsHelperComun.TimeByItem.Anio, GpsHelperComun.TimeByItem.Mes, GpsHelperComun.TimeByItem.Dia, GpsHelperComun.TimeByItem.Hora, GpsHelperComun.TimeByItem.Min, GpsHelperComun.TimeByItem.Seg);
						this.LastUpdateTime = this.LastUpdateTime.AddHours((double)BackInfoPilot.HoraAjusteGPS);
					}
				}
				catch
				{
				}
				// The date is shown as day/month/year without padding, and the time as two-digit
				// hours, minutes and seconds.
				this.GlLabel3.Text = this.LastUpdateTime.Day.ToString() + "/" + this.LastUpdateTime.Month.ToString() + "/" + this.LastUpdateTime.Year.ToString();
				this.GlLabel4.Text = this.LastUpdateTime.Hour.ToString("00") + ":" + this.LastUpdateTime.Minute.ToString("00") + ":" + this.LastUpdateTime.Second.ToString("00");
			}
			else
			{
				this.GlLabel3.Text = "Date";
				this.GlLabel4.Text = "Hour";
			}
			if (AppState.IsJobOpen && AutoPlayState.IsRecording)
			{
				MapJobJr.UpdateDiscriminate();
			}
			// The system clock is set from GPS once per session after the first signal, tracked by
			// SystemTimeSet. It is set again whenever HoraToUpdateDevice is raised. The device uses its
			// own hour offset, HoraAjusteDevice.
			if ((!this.SystemTimeSet && GpsHelperComun.Status.SignAvailable) || BackInfoPilot.HoraToUpdateDevice)
			{
				BackInfoPilot.HoraToUpdateDevice = false;
				// GetSystemTime fills the struct before the date and time fields are overwritten,
				// so any other fields keep the values read. SystemTimeSet is set only after
				// SetSystemTime is called, so a skipped or failed attempt is retried on the next
				// pass.
				MainForm.SystemTime systemTime = default(MainForm.SystemTime);
				try
				{
					if (GpsHelperComun.TimeByItem.Anio != 0)
					{
						this.LastSyncTime = new DateTime(GpsHelperComun.TimeByItem.Anio, GpsHelperComun.TimeByItem.Mes, GpsHelperComun.TimeByItem.Dia, GpsHelperComun.TimeByItem.Hora, GpsHelperComun.TimeByItem.Min, GpsHelperComun.TimeByItem.Seg);
						this.LastSyncTime = this.LastSyncTime.AddHours((double)BackInfoPilot.HoraAjusteDevice);
						GetSystemTime(ref systemTime);
						systemTime.Year = Convert.ToUInt16(this.LastSyncTime.Year);
						systemTime.Month = Convert.ToUInt16(this.LastSyncTime.Month);
						systemTime.Day = Convert.ToUInt16(this.LastSyncTime.Day);
						systemTime.Hour = Convert.ToUInt16(this.LastSyncTime.Hour);
						systemTime.Minute = Convert.ToUInt16(this.LastSyncTime.Minute);
						systemTime.Second = Convert.ToUInt16(this.LastSyncTime.Second);
						systemTime.Milliseconds = 0;
						SetSystemTime(ref systemTime);
						this.SystemTimeSet = true;
					}
				}
				catch
				{
				}
			}
			// The three alarm flags are cleared on every pass and recomputed only while working
			// with a dosing or flow module. They therefore drop to false as soon as work stops.
			DoseToleranceState.DoseOutOfRange = false;
			ModuleEnableFlags.LowTank = false;
			ModuleEnableFlags.EmptyTank = false;
			if (AutoPlayState.IsWorking)
			{
				if (ModeFlags.DosingModuleEnabled || ModeFlags.FlowModuleEnabled)
				{
					if (DoseToleranceState.ToleranceCheckEnabled && GpsHelperComun.Speed.IsUpperTo2Km && this.sectionSync.ValvuleRegModeWork1 == ValvuleRegModeWork.ControlWithCargaPV)
					{
						// The deviation is a percentage of the target. With target 100 and current
						// 88 the deviation is 12%, which exceeds a tolerance of 10 and sets
						// DoseOutOfRange. The check runs only above 2 km/h and in
						// ControlWithCargaPV valve mode.
						float doseDeviationPercent = Math.Abs(AppState.TargetDose - AppState.CurrentDose);
						doseDeviationPercent = doseDeviationPercent / AppState.TargetDose * 100f;
						if (doseDeviationPercent > BackInfoPilot.RegPorcentToleranceOK)
						{
							DoseToleranceState.DoseOutOfRange = true;
						}
					}
					ushort tankLevel;
					// When both modules are enabled, the dosing module's tank level is used.
					if (ModeFlags.DosingModuleEnabled)
					{
						tankLevel = this.sectionCutPanel.InfoModule.LevelTank;
					}
					else
					{
						tankLevel = MasterFlowRs232Com.Status.LevelTank;
					}
					if (ModuleEnableFlags.TankLevelCheckEnabled)
					{
						// LowTank compares against the configured minimum, and EmptyTank against a
						// fixed 10. With a minimum of 30, a level of 8 sets both flags.
						if (tankLevel < BackInfoPilot.RegLevelMinimumTank)
						{
							ModuleEnableFlags.LowTank = true;
						}
						if (tankLevel < 10)
						{
							ModuleEnableFlags.EmptyTank = true;
						}
					}
					// The low-tank warning appears once per pending request, and showing it also
					// turns off the low-tank sound.
					if (ModuleEnableFlags.LowTankWarningPending && ModuleEnableFlags.LowTank)
					{
						ModuleEnableFlags.LowTankWarningPending = false;
						this.ShowErrorMessageById(488, 399);
						ModuleEnableFlags.LowTankSoundEnabled = false;
					}
				}
			}
			// At most one sound plays per pass, and the first matching condition wins. SoundFirst
			// covers a module failure while working, a flow communication failure and an empty
			// tank. SoundSecond covers a low tank with its sound enabled, and SoundThird covers
			// dose out of range.
			if (ModeFlags.DosingModuleEnabled && PanelSectCorteGl.Fail.SomeFail && AutoPlayState.IsWorking)
			{
				this.SoundFirst.Play();
			}
			else if (this.masterFlowPort.EnableModulo && MasterFlowRs232Com.Status.FailComm)
			{
				this.SoundFirst.Play();
			}
			else if (ModuleEnableFlags.EmptyTank)
			{
				this.SoundFirst.Play();
			}
			else if (ModuleEnableFlags.LowTank && ModuleEnableFlags.LowTankSoundEnabled)
			{
				this.SoundSecond.Play();
			}
			else if (DoseToleranceState.DoseOutOfRange)
			{
				this.SoundThird.Play();
			}
			// GlLabel5 is hidden only when none of the three alarms holds, and this handler never
			// shows it.
			if (!DoseToleranceState.DoseOutOfRange && !ModuleEnableFlags.LowTank && !PanelSectCorteGl.Fail.SomeFail)
			{
				this.GlLabel5.Visible = false;
			}
		}
		this.Counter5000Ms++;
		if (this.Counter5000Ms >= this.Interval5000Ms)
		{
			this.Counter5000Ms = 0;
			// An engage request is served at most once per 5000 ms pass.
			if (EngageState.Requested)
			{
				EngageState.Requested = false;
				this.EngageAutoGuide();
			}
			// SendDemoRequested is consumed later in the same tick by SendAutoGuideDemoCommand,
			// but only while the pilot is enabled.
			GuideFlags.SendDemoRequested = true;
			// When the map reaches its capacity, work and recording stop, a save is requested, and
			// the message is shown. CapacityMessageShown keeps this from repeating.
			if (AppState.IsJobOpen && AutoPlayState.IsRecording && MapJobJr.LimitCapacityReached && !this.CapacityMessageShown)
			{
				AutoPlayState.IsWorking = false;
				AutoPlayState.IsRecording = false;
				AppState.SaveRequested = true;
				MapJobJr.PlayMapeo = false;
				this.ShowErrorMessageById(20, 132);
				this.CapacityMessageShown = true;
			}
			// The file checks run only when the vehicle is not above 2 km/h. A found file resets
			// its counter, and each miss adds one. On the fourth consecutive miss the timer stops,
			// a message shows, ports close, the worker threads are joined, the session resets and
			// the form closes.
			if (!GpsHelperComun.Speed.IsUpperTo2Km)
			{
				bool flag = File.Exists(MainForm.FileWatchState.Paths.BaseFolder + "FFASSCMAR.dll");
				if (!flag)
				{
					MainForm.FileWatchState.MissingCountMain++;
					if (MainForm.FileWatchState.MissingCountMain > 3)
					{
						this.RefreshTimer.Enabled = false;
						this.ShowErrorMessage("I00026", "I00001");
						Thread.Sleep(3500);
						this.SetPortsState(false, false, false);
						IsAutoMode = true;
						UpdateThread.Join();
						this.IsBusy = true;
						this.ProcessingThread.Join();
						this.ResetSession();
						base.Close();
					}
				}
				else
				{
					MainForm.FileWatchState.MissingCountMain = 0;
				}
				if (BackInfoPilot.ModesWorkSystem.PulveCorteSections)
				{
					flag = File.Exists(MainForm.FileWatchState.Paths.BaseFolder + "JEIOFFMND.dll");
					if (!flag)
					{
						MainForm.FileWatchState.MissingCountSections++;
						if (MainForm.FileWatchState.MissingCountSections > 3)
						{
							this.RefreshTimer.Enabled = false;
							this.ShowErrorMessageById(58, 383);
							Thread.Sleep(3500);
							this.SetPortsState(false, false, false);
							IsAutoMode = true;
							UpdateThread.Join();
							this.IsBusy = true;
							this.ProcessingThread.Join();
							this.ResetSession();
							base.Close();
						}
					}
					else
					{
						MainForm.FileWatchState.MissingCountSections = 0;
					}
				}
				if (BackInfoPilot.ModesWorkSystem.PulveControlFlow)
				{
					flag = File.Exists(MainForm.FileWatchState.Paths.BaseFolder + "FEFUISBNDD.dll");
					if (!flag)
					{
						MainForm.FileWatchState.MissingCountFlow++;
						if (MainForm.FileWatchState.MissingCountFlow > 3)
						{
							this.RefreshTimer.Enabled = false;
							this.ShowErrorMessageById(58, 384);
							Thread.Sleep(3500);
							this.SetPortsState(false, false, false);
							IsAutoMode = true;
							UpdateThread.Join();
							this.IsBusy = true;
							this.ProcessingThread.Join();
							this.ResetSession();
							base.Close();
						}
					}
					else
					{
						MainForm.FileWatchState.MissingCountFlow = 0;
					}
				}
				// A missing pilot file does not close the form. Pilot support is turned off in
				// three places and the panels are updated. The counter stays above 3, so the
				// message repeats on each pass while the file is missing.
				if (BackInfoPilot.ModesWorkSystem.Pilot)
				{
					flag = File.Exists(MainForm.FileWatchState.Paths.BaseFolder + "DCVPRTNDIZ.dll");
					if (!flag)
					{
						MainForm.FileWatchState.MissingCountPilot++;
						if (MainForm.FileWatchState.MissingCountPilot > 3)
						{
							this.ShowErrorMessageById(58, 543);
							MainForm.FileWatchState.Modules.PilotEnabled = false;
							BackInfoPilot.ModesWorkSystem.Pilot = false;
							ModeFlags.PilotEnabled = false;
							this.UpdateAuxPanelVisibility();
						}
					}
					else
					{
						MainForm.FileWatchState.MissingCountPilot = 0;
					}
				}
			}
			if (GpsHelperComun.Status.SignAvailable && AutoPlayState.IsWorking && AppState.IsJobOpen)
			{
				// Milliseconds divided by 3,600,000 give hours, so a 5000 ms gap adds about
				// 0.00139 h to Tiempo.
				float elapsedMs = (float)(Environment.TickCount - this.LastActionTick);
				this.LastActionTick = Environment.TickCount;
				this.seriInfo.MainInfoCompu.LoteMap.Tiempo = this.seriInfo.MainInfoCompu.LoteMap.Tiempo + elapsedMs / 3600000f;
				if (!BackInfoPilot.ModesWorkSystem.PulveControlFlow)
				{
					// Without flow control the fertiliser total is derived from area and the
					// manual dose. A Hectareas of 20000 with a dose of 150 gives 2 × 150 = 300,
					// which is stored as 0.3.
					float appliedAmount = MapJobJr.Hectareas / 10000f * BackInfoPilot.VariDosisManual;
					this.seriInfo.MainInfoCompu.LoteMap.Fertilizante = appliedAmount / 1000f;
				}
			}
			// Hectares are recomputed after a 100 ms sleep, and UpdateAreaSpeed runs after
			// busyDepth is restored.
			busyDepth++;
			Thread.Sleep(100);
			MapJobJr.UpdateHectares();
			busyDepth--;
			this.UpdateAreaSpeed();
		}
		this.GpsFrameCounter++;
		if (this.GpsFrameCounter >= this.GpsFrameInterval)
		{
			this.GpsFrameCounter = 0;
			// Replay takes priority over the simulator, and live navigation points are updated
			// only when neither is active.
			if (ModeFlags.ReplayActive)
			{
				this.FeedGpsFrames();
			}
			else if (ModeFlags.SimulatorEnabled)
			{
				this.OnGpsFrameTick();
			}
			else
			{
				this.UpdateNavigationPoints();
			}
			if (BackInfoPilot.Pilot.EnableCode2)
			{
				// lockTaken ensures SendLock is released only if it was acquired. The three
				// message updates then run as a unit with respect to other holders of SendLock.
				bool lockTaken = false;
				try
				{
					Monitor.Enter(SendLock, ref lockTaken);
					this.NmeaMessages.UpdateMsn2KGCSGF();
					this.NmeaMessages.UpdateMsn2KGPF();
					this.NmeaMessages.UpdateMsn2KGPD();
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(SendLock);
					}
				}
			}
		}
		// portsOpen makes sure the ports are closed only once before the configuration dialogs open.
		// AppState.PortsResumeRequested controls reopening them later.
		bool portsOpen = true;
		// ConfigRequested waits until JobActions.CanConfigure. SendConfigRequested is raised here
		// so SendSteerConfig runs after the ports are reopened further down in this same tick.
		if (GuideFlags.ConfigRequested && JobActions.CanConfigure)
		{
			GuideFlags.ConfigRequested = false;
			JobActions.ClearAll();
			busyDepth++;
			Thread.Sleep(200);
			GuideFlags.SendConfigRequested = true;
			if (portsOpen)
			{
				this.SetPortsState(false, false, false);
				portsOpen = false;
				AppState.PortsResumeRequested = true;
			}
			// The dialog opens only if CheckOperationAllowed passes. CanSteer opens
			// ShowConfigureDialog, SteerSms opens ShowSteerConfigDialog, and other pilot types
			// open nothing.
			if (this.CheckOperationAllowed(true, true, true, true, true, true, false, true))
			{
				BackInfoPilot.Pilot.TypePilot typePilot = BackInfoPilot.Pilot.TypePilot1;
				if (typePilot != BackInfoPilot.Pilot.TypePilot.CanSteer)
				{
					if (typePilot == BackInfoPilot.Pilot.TypePilot.SteerSms)
					{
						this.ShowSteerConfigDialog();
					}
				}
				else
				{
					this.ShowConfigureDialog();
				}
			}
			busyDepth--;
		}
		if (GuideFlags.SkipResume)
		{
			GuideFlags.SkipResume = false;
		}
		// The ports are reopened before SendSteerConfig, so the steering configuration is sent
		// with the ports open.
		if (AppState.PortsResumeRequested)
		{
			AppState.PortsResumeRequested = false;
			this.SetPortsState(true, true, true);
		}
		if (GuideFlags.SendConfigRequested)
		{
			GuideFlags.SendConfigRequested = false;
			this.SendSteerConfig();
		}
		if (GuideFlags.SendDemoRequested && ModeFlags.PilotEnabled)
		{
			GuideFlags.SendDemoRequested = false;
			this.SendAutoGuideDemoCommand();
		}
		this.AutoSaveCounter++;
		// The auto-save divider only raises SaveRequested. The write itself happens in the 1000 ms
		// block while a job is open.
		if (this.AutoSaveCounter >= this.AutoSaveInterval)
		{
			this.AutoSaveCounter = 0;
			if (AppState.IsJobOpen)
			{
				AppState.SaveRequested = true;
			}
		}
		this.LightBarCounter++;
		if (this.LightBarCounter >= this.LightBarInterval)
		{
			this.LightBarCounter = 0;
			// BarLightWithAntReal chooses the averaged point, and otherwise the raw current point
			// is used. NaN or infinity is reset to 0, so the bar always gets a finite distance.
			if (BackInfoPilot.BarLightWithAntReal)
			{
				PatronGuieLine.UpdateDistanceToRectAB1(CurveData.PointCurrentAverage);
			}
			else
			{
				PatronGuieLine.UpdateDistanceToRectAB1(CurveData.PointCurrent);
			}
			if (double.IsNaN(PatronGuieLine.DistanciaBar) || double.IsInfinity(PatronGuieLine.DistanciaBar))
			{
				PatronGuieLine.DistanciaBar = 0.0;
			}
			float distance = 0f;
			bool sign = false;
			// CanSteer distance is raw minus 32767 in millimetres, so a raw value of 33267 gives
			// 0.5 m with sign true. SteerSms uses the signed value divided by 1000. Sign is true
			// only for strictly positive distances, and other pilot types keep 0 and false.
			if (AppState.UsePilotDistance)
			{
				switch (BackInfoPilot.Pilot.TypePilot1)
				{
				case BackInfoPilot.Pilot.TypePilot.CanSteer:
					distance = CanSteerInfo.Raw.DistanceError - 32767;
					distance /= 1000f;
					sign = false;
					if (distance > 0f)
					{
						sign = true;
					}
					break;
				case BackInfoPilot.Pilot.TypePilot.SteerSms:
					distance = (float)GuruCom.AGS.PilotStatus2Var.DistanceError_i16 / 1000f;
					sign = false;
					if (distance > 0f)
					{
						sign = true;
					}
					break;
				}
			}
			else
			{
				distance = (float)PatronGuieLine.DistanciaBar;
				sign = PatronGuieLine.SignBar;
			}
			// With guidance inactive the distance is zeroed, and drawing as active also requires
			// GPS communication.
			if (!AppState.IsGuideActive)
			{
				distance = 0f;
			}
			this.CentreGuideGl.UpdateDrawInfo(AppState.IsGuideActive && GpsHelperComun.Status.ThereIsComm, GpsHelperComun.Status.SignAvailable, (double)distance, sign);
		}
		this.SectionsUpdateCounter++;
		if (this.SectionsUpdateCounter >= this.SectionsUpdateInterval)
		{
			this.SectionsUpdateCounter = 0;
			if (AutoPlayState.IsRecording)
			{
				this.UpdatePlayState();
			}
			// MANUAL reads the panel's section states into ActiveBits before sending. AUTOREAL and
			// AUTOVIRTUAL send the map's active sections and then copy the map bits into
			// ActiveBits. The test modes truncate speed to a byte, so 12.7 becomes 12.
			if (this.sectionCutPanel.UEnableModulo)
			{
				switch (this.sectionSync.SectionsModeWork1)
				{
				case SectionsModeWork.ControlCheckSerial:
					if (BackInfoPilot.ModesWorkSystem.PulveControlFlow)
					{
						this.sectionCutPanel.SendMsnToSyncroManual(AutoPlayState.IsWorking, AppState.PanelPressed, AppState.AuxPressed, GpsHelperComun.Speed.Value, AppState.TargetDose);
					}
					break;
				case SectionsModeWork.MANUAL:
					SectionFlags.ActiveBits = this.sectionCutPanel.UpdateGetSectionsManual();
					this.sectionCutPanel.SendMsnToSyncroManual(AutoPlayState.IsWorking, AppState.PanelPressed, AppState.AuxPressed, GpsHelperComun.Speed.Value, AppState.TargetDose);
					break;
				case SectionsModeWork.AUTOREAL:
					this.sectionCutPanel.SendMsnToSyncroAuto(AutoPlayState.IsWorking, AppState.PanelPressed, AppState.AuxPressed, GpsHelperComun.Speed.Value, AppState.TargetDose, MapJobJr.GetSectionsActiveV0());
					SectionFlags.ActiveBits = MapJobJr.GetSectionsBitsActive();
					break;
				case SectionsModeWork.Testing:
					this.sectionCutPanel.SendMsnTest(AutoPlayState.IsWorking, AppState.PanelPressed, AppState.PanelPressed, false, (int)((byte)GpsHelperComun.Speed.Value), (int)((short)AppState.TargetDose), 100);
					break;
				case SectionsModeWork.TestWithBucles:
					this.sectionCutPanel.SendMsnTest(AutoPlayState.IsWorking, AppState.PanelPressed, AppState.PanelPressed, false, (int)((byte)GpsHelperComun.Speed.Value), (int)((short)AppState.TargetDose), 100);
					break;
				case SectionsModeWork.AUTOVIRTUAL:
					this.sectionCutPanel.SendMsnToSyncroAuto(AutoPlayState.IsWorking, AppState.PanelPressed, AppState.AuxPressed, GpsHelperComun.Speed.Value, AppState.TargetDose, MapJobJr.GetSectionsActiveV0());
					SectionFlags.ActiveBits = MapJobJr.GetSectionsBitsActive();
					break;
				}
			}
			else if (this.sectionCutPanel.UModeWork == SectionsModeWork.AUTOVIRTUAL)
			{
				this.sectionCutPanel.UpdateSetSectionsVirtual(AutoPlayState.IsWorking, MapJobJr.GetSectionsActiveV0());
				SectionFlags.ActiveBits = MapJobJr.GetSectionsBitsActive();
			}
			// The map paints the sections at work: the active ones where sections are used, else
			// the whole width (every bit). It paints nothing while mapping is stopped.
			MapJobJr.ProcessSects.UpdateSectionsPaint(SectionFlags.UseActiveWidth ? SectionFlags.ActiveBits : -1);
		}
		this.ExecutionRateCounter++;
		if (this.ExecutionRateCounter >= this.ExecutionRateInterval)
		{
			this.ExecutionRateCounter = 0;
			if (BackInfoPilot.EnableInfoFabricante)
			{
				// The rate is the inverse of the milliseconds between passes. A 400 ms gap gives
				// 1000 / 400 = 2.5.
				double intervalMs = (double)(Environment.TickCount - this.StateTime);
				this.StateTime = Environment.TickCount;
				this.InfoLabel6.Text = "Time Execute (ms): " + Math.Round(1000.0 / intervalMs, 2).ToString() + "Hz";
			}
		}
		if (AppState.RefreshIndicators)
		{
			AppState.RefreshIndicators = false;
			this.RefreshStatusIndicators();
		}
		if (this.sectionCutPanel.UEnableModulo)
		{
			// portsClosed records whether the ports were closed for a module dialog. This way they are
			// closed only once and reopened only once, even when the version read and the sync
			// both run in the same tick.
			bool portsClosed = false;
			if (SectionFlags.VersionRequested && JobActions.CanReadVersion)
			{
				JobActions.ClearAll();
				SectionFlags.VersionRequested = false;
				busyDepth++;
				Thread.Sleep(200);
				portsClosed = true;
				this.SetPortsState(false, false, false);
				GetVersionModuleGeneral getVersionModuleGeneral = new GetVersionModuleGeneral(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, false, GetVersionModuleGeneral.TypeModule.ModuleLm12);
				getVersionModuleGeneral.ShowDialog();
				MicroSoport.Version resuVersion = getVersionModuleGeneral.ResuVersion;
				getVersionModuleGeneral.Close();
				BackInfoPilot.VersionFirmwareModuleSect = (ushort)resuVersion.Code;
				// The firmware code is stored as a ushort. Codes up to 250 mark older firmware, so
				// 250 gives false and 251 gives true.
				if (resuVersion.Code <= 250)
				{
					AppState.IsNewFirmware = false;
				}
				else
				{
					AppState.IsNewFirmware = true;
				}
				busyDepth--;
			}
			if (SectionFlags.SyncRequested && JobActions.CanSync)
			{
				JobActions.ClearAll();
				busyDepth++;
				Thread.Sleep(200);
				SectionFlags.SyncRequested = false;
				if (!portsClosed)
				{
					portsClosed = true;
					this.SetPortsState(false, false, false);
				}
				// The sync dialog is modal and gets the section bytes. A false ResuOk shows
				// message 149/197.
				SyncDeviceToModuleEE syncDeviceToModuleEE = new SyncDeviceToModuleEE(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, this.GetSectionBytes());
				syncDeviceToModuleEE.ShowDialog();
				bool resuOk = syncDeviceToModuleEE.ResuOk;
				syncDeviceToModuleEE.Close();
				if (!resuOk)
				{
					this.ShowErrorMessageById(149, 197);
				}
				busyDepth--;
			}
			// The ports are reopened once, after whichever module dialogs ran in this tick.
			if (portsClosed)
			{
				this.SetPortsState(true, true, true);
			}
		}
		if (AppState.PlayStartRequested)
		{
			AppState.PlayStartRequested = false;
			this.EngageAutoGuide();
		}
		if (AppState.ModeRefreshRequested && BackInfoPilot.ModesWorkSystem.PulveControlFlow)
		{
			AppState.ModeRefreshRequested = false;
			this.RefreshModeDisplay();
		}
		// The section panel's work mode follows the module's SectionsAuto flag, and
		// ControlHighContrast then runs.
		if (AppState.SectionsModeRequested)
		{
			AppState.SectionsModeRequested = false;
			if (this.sectionCutPanel.InfoModule.SectionsAuto)
			{
				this.sectionCutPanel.UModeWork = SectionsModeWork.AUTOREAL;
			}
			else
			{
				this.sectionCutPanel.UModeWork = SectionsModeWork.MANUAL;
			}
			this.ControlHighContrast();
		}
		if (this.masterFlowPort.EnableModulo)
		{
			// Each new-frame flag is cleared before its frame is processed. TramaVccBoard runs on
			// every tick while the flow module is enabled.
			if (MasterFlowRs232Com.Rs232.Frame_27_01_New)
			{
				MasterFlowRs232Com.Rs232.Frame_27_01_New = false;
				this.masterFlowPort.ProcessMsn27_01();
			}
			if (MasterFlowRs232Com.Rs232.Frame_27_02_New)
			{
				MasterFlowRs232Com.Rs232.Frame_27_02_New = false;
				this.masterFlowPort.ProcessMsn27_02();
			}
			this.masterFlowPort.TramaVccBoard();
		}
		// The switcher frame is processed only when the module is enabled and a new 28_01 frame
		// has arrived.
		if (SwicherRs232Com.EnableModulo && SwicherRs232Com.Rs232.Frame_28_01_New)
		{
			SwicherRs232Com.Rs232.Frame_28_01_New = false;
			this.SwitcherComPort.ProcessMsn28_01();
		}
	}
}
