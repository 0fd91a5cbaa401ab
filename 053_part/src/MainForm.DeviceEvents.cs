/*
 * Handles the main form's clicks, timer ticks and steering-controller events. These cover section
 * and regulator-valve modes, tank level entry, the configuration dialog, switch-box and
 * master-input polling, guidance drift offsets, controller messages and engage states, and NMEA
 * replay from a simulator file. Most handlers read or write shared static state such as
 * sectionSync, sectionCutPanel, _BackInfoPilot.BackInfoPilot, AppState and JobSession.Drift, then
 * either send the change to a module or refresh the KeySimpleGl37 key through ControlHighContrast.
 * Modal steps raise busyDepth, sleep 200 ms and lower busyDepth afterwards; the configuration and
 * drift dialogs also close the ports before showing and reopen them after. A section mode change
 * runs OnSectionsToggleClick, then ApplySectionsMode, then ControlHighContrast, and finally
 * SendMsnSetModesWorkSections, in that order, while drift offsets build up in JobSession.Drift and
 * are pushed into the guide patterns under global drift.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using _CargarNum;
using _FuncionesRS232;
using _LicenseMax10Dll;
using _PilotSetDriftLine;

    public sealed partial class MainForm : Form
    {

        /// <summary>
        /// Sets the KeySimpleGl37 sub-item, its lower text and, in AUTOREAL only, its background
        /// image from the current section mode. Sub-item 5 is the fallback shared by section
        /// cutting off, Fert, Liquid and unrecognised modes. OnSectionsToggleClick treats 5 as
        /// "toggle not allowed", so the two methods must agree on that value. Callers run this
        /// after changing SectionsModeWork1 or InfoModule.SectionsAuto.
        /// </summary>
        private void ControlHighContrast()
        {
            // Without the section-cutting work mode the key is forced to index 5, whatever
            // sectionSync holds.
            if (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveCorteSections)
            {
                switch (sectionSync.SectionsModeWork1)
                {
                    // Fert and Liquid get the same index and text as the default branch, so
                    // section toggle clicks are ignored in these modes.
                    case _SectClassAux.SectionsModeWork.Fert:
                        KeySimpleGl37.SubItemIndex = 5;
                        KeySimpleGl37.ContentDownLineTxt = StringTable.ee(1550419124);
                        break;

                    case _SectClassAux.SectionsModeWork.Liquid:
                        KeySimpleGl37.SubItemIndex = 5;
                        KeySimpleGl37.ContentDownLineTxt = StringTable.ee(1550419124);
                        break;

                    case _SectClassAux.SectionsModeWork.MANUAL:
                        KeySimpleGl37.SubItemIndex = 3;
                        KeySimpleGl37.ContentDownLineTxt = StringTable.ee(1550419132);
                        break;

                    // AUTOREAL uses index 1 and chooses between two background images by the
                    // module's SectionsAuto flag.
                    case _SectClassAux.SectionsModeWork.AUTOREAL:
                        KeySimpleGl37.SubItemIndex = 1;
                        KeySimpleGl37.ContentDownLineTxt = StringTable.ee(1550419140);
                        // ApplySectionsMode sets SectionsAuto just before calling here, so the
                        // image follows the mode it applied. OnSwicherSectionsTick does not set
                        // the flag, so on that path the image reflects the last mode that
                        // ApplySectionsMode applied.
                        if (sectionCutPanel.InfoModule.SectionsAuto == true)
                        {
                            KeySimpleGl37.BkgndImgName = StringTable.ee(1550419093);
                        }
                        else
                        {
                            KeySimpleGl37.BkgndImgName = StringTable.ee(1550419148);
                        }
                        break;

                    default:
                        KeySimpleGl37.SubItemIndex = 5;
                        KeySimpleGl37.ContentDownLineTxt = StringTable.ee(1550419124);
                        break;
                }
            }
            else
            {
                KeySimpleGl37.SubItemIndex = 5;
                KeySimpleGl37.ContentDownLineTxt = StringTable.ee(1550419124);
            }
        }


        /// <summary>
        /// Toggles the regulator valve between ValvRegManual and ValvRegAuto, refreshes the mode
        /// display and then sends the new mode to the module. Which message is sent depends on the
        /// firmware flag.
        /// </summary>
        private void OnValvuleModeClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // With the section module disabled the click does nothing.
            if (sectionCutPanel.UEnableModulo == true)
            {
                // In Map setpoint mode the regulator mode is left to the map and the click is
                // ignored.
                if (_BackInfoPilot.BackInfoPilot.VariModeConsigna != _BackInfoPilot.ModeConsigna.Map)
                {
                    // Any regulator mode other than manual or auto passes through unchanged, and
                    // no message is sent.
                    if ((sectionSync.ValvuleRegModeWork1 == _SectClassAux.ValvuleRegModeWork.ValvRegManual) || (sectionSync.ValvuleRegModeWork1 == _SectClassAux.ValvuleRegModeWork.ValvRegAuto))
                    {
                        if (sectionSync.ValvuleRegModeWork1 == _SectClassAux.ValvuleRegModeWork.ValvRegManual)
                        {
                            sectionSync.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.ValvRegAuto;
                        }
                        else
                        {
                            sectionSync.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.ValvRegManual;
                        }
                        // The display is refreshed before the message goes out, so it shows the
                        // new mode even though the module has not yet received it.
                        RefreshModeDisplay();
                        // One of the two messages is sent depending on IsNewFirmware; the second
                        // also carries the section mode.
                        if (AppState.IsNewFirmware == true)
                        {

                            sectionCutPanel.SendMsnSetModesWorkRegulator(sectionSync.ValvuleRegModeWork1);
                        }
                        else
                        {

                            sectionCutPanel.SendMsnSetModesWork(sectionSync.ValvuleRegModeWork1, sectionSync.SectionsModeWork1);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Ends whichever automatic manoeuvre applies by marking it completed and forcing its
        /// DisableMaster step. That is the headland sequence when the line pattern reports a
        /// headland in process, and otherwise the heading inversion. It then calls
        /// ForceDriveForward on the virtual antenna and hides the KeySimpleGl38 key.
        /// </summary>
        private void OnForwardClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only one of the two state machines is closed per click; the other keeps its current
            // state.
            if (_LinePatron.LinePatron.Status.IsProcessHead == true)
            {
                AutoSteerControl.HeadlandState.Completed = true;
                AutoSteerControl.HeadlandState.ForcedStep = AutoSteerControl.HeadlandState.HeadlandStep.DisableMaster;
            }
            else
            {
                AutoSteerControl.InvertHeadingState.Completed = true;
                AutoSteerControl.InvertHeadingState.ForcedStep = AutoSteerControl.InvertHeadingState.InvertHeadingStep.DisableMaster;
            }

            // The forward drive is forced after the manoeuvre state is closed, whichever branch
            // ran.
            _VirtualAntenna.VirtualAntenna.ForceDriveForward();
            KeySimpleGl38.Visible = false;
        }


        /// <summary>
        /// Flips the section mode between AUTOREAL and MANUAL; any other mode becomes AUTOREAL.
        /// </summary>
        private void OnSectionsToggleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Index 5 is set by ControlHighContrast when section cutting is off or the mode is
            // Fert, Liquid or unrecognised, so the toggle is blocked in those cases.
            if (KeySimpleGl37.SubItemIndex == 5)
                return;

            // The map job's ModeAuto, ModeFlags.AutoSectionsEnabled and the section rule flag are
            // all set to match the new mode in both branches.
            if (sectionSync.SectionsModeWork1 == _SectClassAux.SectionsModeWork.AUTOREAL)
            {
                sectionSync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.MANUAL;
                _MapJobJr.MapJobJr.ProcessSects.ModeAuto = false;
                ModeFlags.AutoSectionsEnabled = false;
                AutoPlayState.SectionRuleEnabled = false;
            }
            else
            {
                sectionSync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.AUTOREAL;
                _MapJobJr.MapJobJr.ProcessSects.ModeAuto = true;
                ModeFlags.AutoSectionsEnabled = true;
                AutoPlayState.SectionRuleEnabled = true;
            }

            // Even after switching to AUTOREAL the section rule is forced off when play/stop auto
            // is disabled in the settings, so this check must follow the assignments above.
            if (_BackInfoPilot.BackInfoPilot.PlayStopAutoEnable == false)
            {
                AutoPlayState.SectionRuleEnabled = false;
            }

            // The guide is reset before the new mode is applied to the panel and sent to the
            // module.
            AutoSteerControl.ResetGuide();
            ApplySectionsMode(sectionSync.SectionsModeWork1);
        }



        /// <summary>
        /// Pushes a section mode to the panel and the module. It stores the mode as UModeWork and
        /// sets InfoModule.SectionsAuto true only for AUTOREAL. It then refreshes the key and sends
        /// SendMsnSetModesWorkSections last.
        /// </summary>
        private void ApplySectionsMode(_SectClassAux.SectionsModeWork argSectionsModeWork)
        {
            sectionCutPanel.UModeWork = argSectionsModeWork;

            if (argSectionsModeWork == _SectClassAux.SectionsModeWork.AUTOREAL)
            {
                sectionCutPanel.InfoModule.SectionsAuto = true;
            }
            else
            {
                sectionCutPanel.InfoModule.SectionsAuto = false;
            }
            // Must follow the SectionsAuto assignment, because ControlHighContrast picks the
            // AUTOREAL background image from that flag.
            ControlHighContrast();

            sectionCutPanel.SendMsnSetModesWorkSections(argSectionsModeWork);
        }


        /// <summary>
        /// Asks for a tank level in a numeric dialog seeded with the configured tank capacity and
        /// stores it in sectionSync.LevelTank. The value is sent to the section module when the
        /// dosing module is enabled, and to the master flow port otherwise. With neither the
        /// section module nor the flow module enabled, only an error message is shown.
        /// </summary>
        private void OnSetTankLevelClick(object sender, EventArgs e)
        {
            if ((sectionCutPanel.UEnableModulo == true) || (ModeFlags.FlowModuleEnabled == true))
            {
                // busyDepth stays raised while the modal dialog is open and is lowered once the
                // low-tank flags are re-armed.
                busyDepth++;
                System.Threading.Thread.Sleep(200);
                CargarNum form0 = new CargarNum(StringTable.ee(1550419188), _BackInfoPilot.BackInfoPilot.RegCapacityTank.ToString());
                form0.ShowDialog();
                if (form0.Resu == true)
                {
                    try
                    {
                        // Convert.ToUInt16 throws for text that is not a whole number in 0 to
                        // 65535, such as "70000" or "-1". The exception skips the assignment, so
                        // LevelTank keeps its previous value and the catch shows an error.
                        sectionSync.LevelTank = Convert.ToUInt16(form0.ResuValue);
                        if (ModeFlags.DosingModuleEnabled == true)
                        {
                            sectionCutPanel.SendMsnSetLevelTank(sectionSync.LevelTank);
                        }
                        else
                        {
                            // The flow port takes a uint, so the 16-bit level is widened before
                            // sending.
                            masterFlowPort.UpdateLevelTank((uint)sectionSync.LevelTank);
                        }
                    }
                    catch
                    {
                        ShowErrorMessageById(25, 152);
                    }
                }
                // Both low-tank flags are re-armed whenever the dialog closes, whether or not a
                // value was accepted or sent.
                ModuleEnableFlags.LowTankSoundEnabled = true;
                ModuleEnableFlags.LowTankWarningPending = true;

                busyDepth--;
            }
            else
            {
                ShowErrorMessageById(25, 362);
            }
        }


        /// <summary>
        /// Runs the configuration dialog and reapplies everything it can change. It closes the
        /// ports, resets the session, shows the client dialog, reloads settings from the registry,
        /// optionally runs the licence dialog, reapplies work modes and configuration, restores the
        /// open job and reopens the ports. When ToRunGpsCar is set it also saves settings, joins
        /// the worker threads and closes the form. Any exception after the ports close reopens them
        /// in the catch.
        /// </summary>
        private void OnConfigClick(object sender, EventArgs e)
        {
            try
            {
                // Both early returns happen before busyDepth is raised and the ports are closed,
                // so nothing needs undoing. They also skip the Counter1500Ms reset at the end of
                // the method.
                if (AutoPlayState.IsRecording == true)
                {
                    ShowErrorMessageById(16, 59);
                    return;
                }

                if (AppState.vn == true)
                {
                    ShowErrorMessageById(43, 810);
                    return;
                }

                busyDepth++;

                Thread.Sleep(200);
                // The open-job flag is captured before the session reset and written back after
                // the configuration is applied, so a job that was open before the dialog is
                // reopened from file.
                bool TempWorkActive = AppState.IsJobOpen;
                SetPortsState(false, false, false);
                ResetSession();
                PreviousAntennaType = _BackInfoPilot.BackInfoPilot.TypeAntena;
                // The dialog receives the three unlock flags and the firmware flag. Its answers
                // are read back through _Max10SectConfMain.Cliente.Resu once ShowDialog returns.
                Client.ClienteUpdate(StringTable.ee(1550427150), FileWatchState.Unlock.TestRs232, FileWatchState.Unlock.TestCanBus, FileWatchState.Unlock.TestSectionManager, AppState.IsNewFirmware);
                Client.ShowDialog();
                JobActions.ClearAll();

                if (_Max10SectConfMain.Cliente.Resu.SyncroModPulve == true)
                {
                    SectionFlags.SyncRequested = true;
                }


                // The licence request is copied to a local right after the dialog, and the licence
                // dialog itself runs only after settings are reloaded from the registry.
                bool TempToCreateLicense = _Max10SectConfMain.Cliente.Resu.CreateLicense;
                SectionFlags.VersionRequested = _Max10SectConfMain.Cliente.Resu.GetVersion;

                // Settings written by the dialog are reloaded into both settings objects before
                // anything below reapplies them.
                _BackInfoPilot.BackInfoPilot.GetInfoFromRegistry(StringTable.ee(1550427150), true);
                sectionSync.GetInfoFromRegistry();

                if (TempToCreateLicense == true)
                {
                    // The licence dialog is built from the language setting and the licence path,
                    // key and type held by FileWatchState.License.
                    LicenseMax objLicenseLoadSpecial = new LicenseMax(_BackInfoPilot.BackInfoPilot.Idioma, FileWatchState.License.PathFile, FileWatchState.License.Key, -1, FileWatchState.License.Type);
                    objLicenseLoadSpecial.ShowDialog();
                    objLicenseLoadSpecial.Close();

                    // The unlock flags are only refreshed when the licence dialog
                    // produced a valid ID.
                    if (_GetID.GetID.CheckIDValided(FileWatchState.License.Type) == true)
                    {
                        FileWatchState.Unlock.TestRs232 = FileWatchState.CheckFunctionsUnlockRs232();
                        FileWatchState.Unlock.TestCanBus = FileWatchState.CheckFunctionCanBus();
                        FileWatchState.Unlock.TestSectionManager = FileWatchState.CheckFunctionSectManager();
                    }
                }

                // ApplyWorkModes and ApplyConfiguration run after the registry reload and the
                // licence step, so they see the reloaded values and any refreshed unlock flags.
                ApplyWorkModes();
                ApplyConfiguration();

                AppState.IsJobOpen = TempWorkActive;
                if (AppState.IsJobOpen == true)
                {
                    // The job is reopened from the configured job file, and GuideFlags.JobReloaded
                    // is raised after loading.
                    LoadWorkFromFile(_BackInfoPilot.BackInfoPilot.FileToJob, true, false);
                    GuideFlags.JobReloaded = true;
                }
                else
                {
                    ClearAllLists();
                }

                AppState.RefreshIndicators = true;
                RefreshModeDisplay();
                ControlHighContrast();

                // ToRunGpsCar is cleared before saving so it is stored as false. Both settings
                // objects are saved, and the form waits for UpdateThread, sets IsBusy, waits for
                // ProcessingThread and calls Close. Execution continues after Close returns, so
                // the pilot step and port reopening below still run.
                if (_BackInfoPilot.BackInfoPilot.ToRunGpsCar == true)
                {
                    _BackInfoPilot.BackInfoPilot.ToRunGpsCar = false;
                    _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
                    sectionSync.SaveToRegistry();
                    IsFirstStart = false;
                    IsAutoMode = true;
                    UpdateThread.Join();
                    IsBusy = true;
                    ProcessingThread.Join();
                    base.Close();
                }


                if (ModeFlags.PilotEnabled == true)
                {
                    // Only the CanSteer and SteerSms pilots need a follow-up; other pilot types
                    // pass through.
                    switch (_BackInfoPilot.BackInfoPilot.Pilot.TypePilot1)
                    {
                        case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.CanSteer:
                            GuideFlags.CanSteerConfigChanged = true;
                            break;
                        case _BackInfoPilot.BackInfoPilot.Pilot.TypePilot.SteerSms:
                            _BackInfoSteerSms.BackInfoSteerSms.GetInfoFromRegistry(false);
                            // The working width is converted to a 16-bit value in hundredths. For
                            // example, AnchoLabor 6.125 gives 612.5, which Math.Round takes to the
                            // even neighbour 612, and that becomes Width_ui16.
                            float Temp = _BackInfoPilot.BackInfoPilot.AnchoLabor * 100;

                            Temp = (float)Math.Round(Temp);
                            _BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.Width_ui16 = (UInt16)Temp;
                            _BackInfoSteerSms.BackInfoSteerSms.SaveToRegistry();

                            GuideFlags.SteerSmsConfigChanged = true;
                            // The SteerSms settings are reloaded first, so only the width is
                            // changed before they are saved back.
                            JobActions.ClearAll();

                            break;
                        default:
                            break;
                    }
                }

                // On the normal path the ports reopen and busyDepth drops here, mirroring the
                // catch below.
                SetPortsState(true, true, true);
                busyDepth--;
            }
            catch
            {
                // A failure after the ports were closed reopens them and lowers busyDepth, as the
                // end of the run does.
                SetPortsState(true, true, true);
                busyDepth--;
            }
            // Reached after both the normal path and the catch, but not after the two early
            // returns.
            Counter1500Ms = 0;
        }

        /// <summary>
        /// Raises PlayStartRequested while the master input is on and auto-play is not running;
        /// when the master input drops during auto-play, manual speed is stopped.
        /// </summary>
        private void OnMasterStatusTick(object sender, EventArgs e)
        {
            if (_MasterFlowRs232Com.MasterFlowRs232Com.Status.Master == true)
            {
                if (AutoPlayState.IsRecording == false)
                {
                    // Both the start request and the stop need EnableUseMaster. With it off, the
                    // master input is ignored in both directions.
                    if (masterFlowPort.EnableUseMaster == true)
                    {
                        AppState.PlayStartRequested = true;
                    }
                }
            }
            else
            {
                if ((AutoPlayState.IsRecording == true) && (masterFlowPort.EnableUseMaster == true))
                {
                    StopManualSpeed();
                }
            }
        }

        /// <summary>
        /// Polls the switch box master input. When it is on and nothing is recording,
        /// PlayStartRequested is raised; when it is off during recording, manual speed is stopped.
        /// Unlike OnMasterStatusTick, there is no enable check.
        /// </summary>
        private void OnSwicherTick(object sender, EventArgs e)
        {
            if (_SwicherRs232Com.SwicherRs232Com.Status.Master == true)
            {
                if (AutoPlayState.IsRecording == false)
                {
                    AppState.PlayStartRequested = true;
                }
            }
            else
            {
                if (AutoPlayState.IsRecording == true)
                {
                    StopManualSpeed();
                }
            }
        }


        /// <summary>
        /// Follows the switch box sections selector, mapping it to AUTOREAL or MANUAL, without
        /// sending the mode to the module.
        /// </summary>
        private void OnSwicherSectionsTick(object sender, System.EventArgs e)
        {
            // Sets UModeWork and SectionsModeWork1 directly instead of going through
            // ApplySectionsMode. As a result, InfoModule.SectionsAuto, the map job flag, ModeFlags
            // and AutoPlayState are not updated here.
            if (sectionCutPanel.UEnableModulo == true)
            {
                if (_SwicherRs232Com.SwicherRs232Com.Status.ModeSect == true)
                {
                    sectionCutPanel.UModeWork = _SectClassAux.SectionsModeWork.AUTOREAL;
                    sectionSync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.AUTOREAL;

                }
                else
                {
                    sectionCutPanel.UModeWork = _SectClassAux.SectionsModeWork.MANUAL;
                    sectionSync.SectionsModeWork1 = _SectClassAux.SectionsModeWork.MANUAL;
                }

                // The key refresh reads SectionsAuto, which this path leaves as it was.
                ControlHighContrast();

            }
        }

        /// <summary>
        /// Mirrors the switch box plus and minus buttons into AppState.PanelPressed and
        /// AppState.AuxPressed on every tick.
        /// </summary>
        private void OnSwicherPlasTick(object sender, System.EventArgs e)
        {
            AppState.PanelPressed = _SwicherRs232Com.SwicherRs232Com.Status.Plus;
            AppState.AuxPressed = _SwicherRs232Com.SwicherRs232Com.Status.Minus;

        }

        /// <summary>
        /// Copies the switch box Sections bit mask into each section's manual state, with bit i
        /// mapped to section i. For example, Sections = 5 (binary 101) switches sections 0 and 2 on
        /// and section 1 off.
        /// </summary>
        private void UpdateSectionStates(object sender, System.EventArgs e)
        {
            for (int i = 0; i < sectionCutPanel.ListSections.Count; i++)
            {
                sectionCutPanel.ListSections[i].UStateSimpleManual = CFuncionesRS232.IsBitSet((int)_SwicherRs232Com.SwicherRs232Com.Status.Sections, i);
            }


        }



        /// <summary>
        /// Shows the message through the MessageBox member with six table strings. The empty
        /// do-while then spins on the calling thread until MessageBox.Visible turns false.
        /// </summary>
        private void OnMessageClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MessageBox.MessageShow(StringTable.ee(1550427324), StringTable.ee(1550418973), StringTable.ee(1550419003), StringTable.ee(1550427346), StringTable.ee(1550419019), StringTable.ee(1550419036));
            do
            {
            } while (MessageBox.Visible == true);
        }


        /// <summary>
        /// Shifts the guidance sideways by DistTemp. It takes the reference bearing plus π/2 as the
        /// perpendicular direction, adds the resulting offset to JobSession.Drift and, under global
        /// drift, rebuilds the shifted pattern. It saves the job file afterwards in every case.
        /// Under local drift only JobSession.Drift changes. Guide types other than Lines, Heading
        /// and Curve still cause the save but leave the offsets unchanged.
        /// </summary>
        private void MoveGuidance(float DistTemp)
        {
            busyDepth++;
            System.Threading.Thread.Sleep(200);
            System.Double TempAngle;
            TypesPoint.TypeCuves Temp = _BackInfoPilot.BackInfoPilot.TypeOfGuie;
            // Guide types other than Lines, Heading and Curve leave the offsets untouched.
            switch (Temp)
            {
                case TypesPoint.TypeCuves.Lines:
                case TypesPoint.TypeCuves.Heading:


                    // For straight and heading guides the bearing comes from points A and B of the
                    // line pattern, taken relative to its origin.
                    TempAngle = _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(_LinePatron.LinePatron.GetPointAFromOrg(), _LinePatron.LinePatron.GetPointBFromOrg()) + (System.Math.PI / 2);
                    // Sin goes to Easting and Cos to Northing, which fits an angle measured from the north
                    // axis; with the line heading 0 rad and DistTemp 2, Easting grows by 2 and Northing by 0.
                    JobSession.Drift.Easting += (float)(DistTemp * System.Math.Sin(TempAngle));
                    JobSession.Drift.Northing += (float)(DistTemp * System.Math.Cos(TempAngle));

                    switch (_BackInfoPilot.BackInfoPilot.DrifType1)
                    {
                        case _BackInfoPilot.BackInfoPilot.DrifType.GlobalDrift:
                            // This passes false to UpdateDrift; SendDriftCorrection passes true
                            // for the same offsets.
                            _LinePatron.LinePatron.UpdateDrift(false, JobSession.Drift.Easting, JobSession.Drift.Northing);
                            break;

                        case _BackInfoPilot.BackInfoPilot.DrifType.LocalDrift:
                            break;
                    }
                    break;

                case TypesPoint.TypeCuves.Curve:


                    // For curves the bearing of the current guide segment from GuiePointA to
                    // GuiePointB is used, so the shift is perpendicular to that segment only.
                    TempAngle = _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(_PatronGuieLine.PatronGuieLine.GuiePointA, _PatronGuieLine.PatronGuieLine.GuiePointB) + (System.Math.PI / 2);
                    JobSession.Drift.Easting += (float)(DistTemp * System.Math.Sin(TempAngle));
                    JobSession.Drift.Northing += (float)(DistTemp * System.Math.Cos(TempAngle));

                    switch (_BackInfoPilot.BackInfoPilot.DrifType1)
                    {
                        case _BackInfoPilot.BackInfoPilot.DrifType.GlobalDrift:
                            // All parallels are updated first, then the guide line is reloaded
                            // from the updated ThreePassWork points and trajectories; reversing
                            // the two would load the old geometry.
                            _CurvesMat.CurvesMat.UpdateDriftToAllParalell(true, JobSession.Drift.Easting, JobSession.Drift.Northing);
                            _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);
                            break;

                        case _BackInfoPilot.BackInfoPilot.DrifType.LocalDrift:
                            break;
                    }
                    break;
            }

            // The job file is saved for every guide type, even when the switch above changed
            // nothing.
            seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);
            busyDepth--;
        }


        /// <summary>
        /// Reapplies the accumulated JobSession.Drift without changing it. Lines and headings go
        /// through UpdateDrift with true, and curves update all parallels and reload the guide
        /// line. Nothing is applied under local drift. Unlike MoveGuidance, the job file is not
        /// saved here.
        /// </summary>
        private void SendDriftCorrection()
        {
            busyDepth++;
            System.Threading.Thread.Sleep(200);

            switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie)
            {
                case TypesPoint.TypeCuves.Lines:
                case TypesPoint.TypeCuves.Heading:

                    switch (_BackInfoPilot.BackInfoPilot.DrifType1)
                    {
                        case _BackInfoPilot.BackInfoPilot.DrifType.GlobalDrift:
                            _LinePatron.LinePatron.UpdateDrift(true, JobSession.Drift.Easting, JobSession.Drift.Northing);
                            break;

                        case _BackInfoPilot.BackInfoPilot.DrifType.LocalDrift:
                            break;
                    }
                    break;

                case TypesPoint.TypeCuves.Curve:

                    switch (_BackInfoPilot.BackInfoPilot.DrifType1)
                    {
                        case _BackInfoPilot.BackInfoPilot.DrifType.GlobalDrift:
                            _CurvesMat.CurvesMat.UpdateDriftToAllParalell(true, JobSession.Drift.Easting, JobSession.Drift.Northing);
                            _PatronGuieLine.PatronGuieLine.LoadNewRect(_CurvesMat.CurvesMat.ThreePassWork.PointA, _CurvesMat.CurvesMat.ThreePassWork.PointB, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryG, _CurvesMat.CurvesMat.ThreePassWork.TrajectoryR);
                            break;

                        case _BackInfoPilot.BackInfoPilot.DrifType.LocalDrift:
                            break;
                    }
                    break;
            }
            busyDepth--;
        }





        /// <summary>
        /// Turns a steering controller message into UI output. A steering message goes to the
        /// status label, restarts the status-message timer, is queued while a refresh is pending
        /// and is optionally shown large. Other messages either update guide state and show a large
        /// notification, or fall through to the status label.
        /// </summary>
        private void OnAgcMessage(Object sender, _GuruCom.GuruCom.MyEventArgs e)
        {
            string Temp;
            Boolean DisplayBigMessage = false;
            if (e.AGC_MESSAGES_E1 == _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_MESSAGE)
            {
                // The steering enum value indexes ListSTEERING_MESSAGE_E directly, so that list's
                // order must match the enum.
                Temp = _GuruCom.GuruCom.AGC.ListSTEERING_MESSAGE_E[(int)e.AGC_MESSAGE_STEERING_MESSAGE_E1];

                if (_BackInfoPilot.BackInfoPilot.Pilot.EnableNumberInMsn == true)
                {
                    // With message numbers enabled, the label shows the enum number, a table
                    // separator and then the text.
                    statusLabel.Text = ((int)e.AGC_MESSAGE_STEERING_MESSAGE_E1).ToString() + StringTable.ee(1550419362);
                    statusLabel.Text = statusLabel.Text + Temp;
                }
                else
                {
                    statusLabel.Text = Temp;
                }

                // Resetting Ticks and setting IsShown restarts the display period of the status
                // message.
                StatusMessage.Ticks = 0;
                StatusMessage.IsShown = true;

                // Message numbers are added to MessageQueue only while its refresh is pending.
                if (MessageQueue.RefreshPending == true)
                {
                    MessageQueue.Add((int)e.AGC_MESSAGE_STEERING_MESSAGE_E1);
                }

                if (_BackInfoPilot.BackInfoPilot.ShowBigMsnEnable == true)
                {
                    Notifier.ShowMessage(StringTable.ee(1550427051), Temp);
                }
            }
            else
            {
                DisplayBigMessage = false;

                switch (e.AGC_MESSAGES_E1)
                {
                    case _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_GUIDE_LEFT_EVT:
                        // Guide left and right events switch ProcessState.Mode and are shown as a
                        // large notification.
                        ProcessState.Mode = ProcessMode.GuideLeft;
                        DisplayBigMessage = true;
                        break;

                    case _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_GUIDE_RIGTH_EVT:
                        ProcessState.Mode = ProcessMode.GuideRight;
                        DisplayBigMessage = true;
                        break;

                    case _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_AUTOGUIDE_SET_REF:
                        DisplayBigMessage = true;
                        // Setting the reference asks elsewhere for the guide pattern to be taken
                        // from the module.
                        GuideFlags.PatternFromModuleRequested = true;
                        break;

                    case _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_AUTOGUIDE_CENTER_ON_REF:
                        // esto sucede cuando el steering esta sobre el punto de referecia
                        DisplayBigMessage = true;

                        float TempX;
                        float TempY;

                        // LongParam packs two 16-bit fields, each scaled by 0.005 and shifted by
                        // -160. For example, a half of 32000 gives 32000 × 0.005 − 160 = 0, and
                        // 0xFFFF gives 167.675, so the results range from -160 to 167.675.
                        UInt32 TempTrX = (e.LongParam >> 16) & 0xffff;
                        UInt32 TempTrY = (e.LongParam >> 0) & 0xffff;

                        // TempX (Easting) comes from the low half and TempY (Northing) from the
                        // high half.
                        TempX = ((float)TempTrY * 0.005f) - 160;
                        TempY = ((float)TempTrX * 0.005f) - 160;

                        JobSession.Drift.Easting = TempX;
                        JobSession.Drift.Northing = TempY;
                        // The offsets replace the accumulated drift rather than adding to it,
                        // unlike MoveGuidance.
                        JobSession.Drift.SetByController = true;
                        break;

                    // Engage-off and unlisted messages leave DisplayBigMessage false, so they go
                    // to the status label instead.
                    case _GuruCom.GuruCom.AGC.AGC_MESSAGES_E.AGC_GUIDE_ENGAGE_OFF_EVT:
                        break;

                    default:
                        break;
                }


                if (DisplayBigMessage == true)
                {
                    string Temp2;
                    // Non-steering messages index ListMESSAGES_E by their enum value on both
                    // branches.
                    Temp2 = _GuruCom.GuruCom.AGC.ListMESSAGES_E[(int)e.AGC_MESSAGES_E1];
                    Notifier.ShowMessage(StringTable.ee(1550427051), Temp2);
                }
                else
                {
                    string Temp3;
                    Temp3 = _GuruCom.GuruCom.AGC.ListMESSAGES_E[(int)e.AGC_MESSAGES_E1];
                    if (_BackInfoPilot.BackInfoPilot.Pilot.EnableNumberInMsn == true)
                    {
                        statusLabel.Text = ((int)e.AGC_MESSAGES_E1).ToString() + StringTable.ee(1550419362);
                        statusLabel.Text = statusLabel.Text + Temp3;
                    }
                    else
                    {
                        statusLabel.Text = Temp3;
                    }


                    StatusMessage.Ticks = 0;
                    StatusMessage.IsShown = true;

                }
            }
        }



        /// <summary>
        /// Maps steering engage states to the display mode; both disengage states raise Disengaged only
        /// when the steering was engaged before.
        /// </summary>
        private void OnSteeringEngageState(Object sender, _GuruCom.GuruCom.MyEventArgs_FFF6_P00 e)
        {
            switch (e.MESSAGES)
            {
                default:
                    break;
                // Hardware disable and switch-off differ only in the display mode they set. Both
                // test Enganched before clearing it, so a repeated disengage message raises
                // Disengaged only on the first one after an engage.
                case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.DISABLE_HARDWARE:
                    if (_GuruCom.GuruCom.Status.Enganched == true)
                    {
                        SteeringEngageFlags.Disengaged = true;

                    }
                    _GuruCom.GuruCom.Status.Enganched = false;

                    if (SteeringEngageFlags.eq == true)
                    {
                        SteeringEngageFlags.eq = false;
                    }

                    SharedState.CurrentMode = DisplayMode.EngageToDisable;

                    break;
                case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.BUTTON_STATE_SWITCH_IS_OFF:

                    if (_GuruCom.GuruCom.Status.Enganched == true)
                    {
                        SteeringEngageFlags.Disengaged = true;

                    }
                    _GuruCom.GuruCom.Status.Enganched = false;

                    if (SteeringEngageFlags.eq == true)
                    {
                        SteeringEngageFlags.eq = false;
                    }

                    SharedState.CurrentMode = DisplayMode.Disengaged;

                    break;
                case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.BUTTON_STATE_SWITCH_IS_ON:
                    // Switch-on and ready-to-engage both mark the steering engaged and clear
                    // IsSoundEnabled; they differ only in the display mode.
                    _GuruCom.GuruCom.Status.Enganched = true;

                    if (SharedState.IsSoundEnabled == true)
                    {
                        SharedState.IsSoundEnabled = false;
                    }

                    SharedState.CurrentMode = DisplayMode.Engage;

                    break;

                case _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.READY_TO_ENG:
                    _GuruCom.GuruCom.Status.Enganched = true;

                    if (SharedState.IsSoundEnabled == true)
                    {
                        SharedState.IsSoundEnabled = false;
                    }

                    SharedState.CurrentMode = DisplayMode.EngageToStart;

                    break;
            }
        }


        /// <summary>
        /// Rewinds the simulator with Sim.Reset and replays lines until MsnCount reaches Position
        /// or the file ends. Only non-empty lines with a matching checksum and the tag stored as
        /// FrameRMCString are processed and counted; others are skipped without counting.
        /// </summary>
        private void ReadSimulatorRmcUntil(int Position)
        {
            if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar != null)
            {
                _NmeaUbloxComSms.NmeaUbloxComSms.Sim.Reset();
                string sText = string.Empty;
                string Temp = string.Empty;

                // ReadLine returns null at end of file, which ends the loop even if Position was
                // never reached.
                while ((sText != null) && (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount < Position))
                {
                    sText = _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.ReadLine();
                    if ((sText != string.Empty) && (sText != null))
                    {

                        byte ChecksumRece;
                        ChecksumRece = CFuncionesRS232.ChecksumNMEAExtract(sText);
                        // The checksum carried in the sentence is compared with one generated from
                        // its content; the generated text's first character is dropped and the
                        // rest parsed as hex.
                        if (ChecksumRece == (byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(sText).Substring(1), System.Globalization.NumberStyles.HexNumber)))
                        {
                            // Substring(3, 3) takes the three characters at index 3 to 5, which in
                            // an NMEA sentence follow the start character and the two-letter
                            // talker ID.
                            Temp = sText.Substring(3, 3);
                            if (Temp == StringTable.ee(1550419370))
                            {
                                _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = sText;
                                _NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnRMC();
                                _NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount++;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reads forward from the current stream position, with no rewind, until the first valid
        /// line carrying the FrameRMCString tag. It processes that line and sets the GPS reference
        /// point from it. MsnCount is not changed here.
        /// </summary>
        private void ReadSimulatorToReference()
        {
            if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar != null)
            {

                string sText = string.Empty;
                string Temp = string.Empty;



                // Temp starts empty, so the loop runs at least once. It ends when a valid line
                // sets Temp to the tag or when the file ends.
                while ((sText != null) && (Temp != StringTable.ee(1550419370)))
                {
                    sText = _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.ReadLine();
                    if ((sText != string.Empty) && (sText != null))
                    {

                        byte ChecksumRece;
                        ChecksumRece = CFuncionesRS232.ChecksumNMEAExtract(sText);
                        if (ChecksumRece == (byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(sText).Substring(1), System.Globalization.NumberStyles.HexNumber)))
                        {
                            Temp = sText.Substring(3, 3);
                            if (Temp == StringTable.ee(1550419370))
                            {
                                _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = sText;
                                _NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnRMC();
                                _GpsHelperComun.GpsHelperComun.Setup.SetPointReference();
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reads one epoch from the simulator file, up to and including the next valid line with
        /// the FrameRMCString tag. Lines with the FrameGGAString and FrameRMCString tags are only
        /// stored, while those with the FrameGSAString tag are stored and processed at once.
        /// MsnCount counts the stored RMC-tag lines.
        /// </summary>
        private void ReadSimulatorFrames()
        {
            if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar != null)
            {

                string sText = string.Empty;
                string Temp = string.Empty;
                while ((sText != null) && (Temp != StringTable.ee(1550419370)))
                {
                    sText = _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.ReadLine();
                    if ((sText != string.Empty) && (sText != null))
                    {

                        byte ChecksumRece;
                        ChecksumRece = CFuncionesRS232.ChecksumNMEAExtract(sText);
                        if (ChecksumRece == (byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(sText).Substring(1), System.Globalization.NumberStyles.HexNumber)))
                        {
                            Temp = sText.Substring(3, 3);

                            // The three tag checks are independent ifs, and a later line of the
                            // same tag overwrites the stored frame.
                            if (Temp == StringTable.ee(1550419376))
                            {
                                _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGGAString = sText;
                            }
                            if (Temp == StringTable.ee(1550419370))
                            {
                                _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameRMCString = sText;
                                _NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount++;
                            }

                            if (Temp == StringTable.ee(1550419398))
                            {
                                _NmeaUbloxComSms.NmeaUbloxComSms.Rs232.FrameGSAString = sText;

                                _NmeaUbloxComSms.NmeaUbloxComSms.ProcessMsnGSA();
                            }

                        }
                    }
                }

                // At end of file with SimulatorContinue set, EventEndFile is raised, the stream
                // rewound to position 0 and MsnCount cleared so replay restarts. Without that
                // setting the stream stays at its end.
                if (sText == null)
                {
                    if (_BackInfoPilot.BackInfoPilot.SimulatorContinue == true)
                    {
                        _NmeaUbloxComSms.NmeaUbloxComSms.Sim.EventEndFile = true;
                        _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.BaseStream.Position = 0;
                        _NmeaUbloxComSms.NmeaUbloxComSms.Sim.MsnCount = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Each of the three check boxes writes straight into the matching EnableCode flag of the
        /// pilot settings; nothing is saved to the registry here.
        /// </summary>
        private void OnCode1Changed(object sender, EventArgs e)
        {
            _BackInfoPilot.BackInfoPilot.Pilot.EnableCode1 = CheckBox3.Checked;
        }

        private void OnCode2Changed(object sender, EventArgs e)
        {
            _BackInfoPilot.BackInfoPilot.Pilot.EnableCode2 = CheckBox4.Checked;
        }

        private void OnCode3Changed(object sender, EventArgs e)
        {
            _BackInfoPilot.BackInfoPilot.Pilot.EnableCode3 = CheckBox5.Checked;
        }

        /// <summary>
        /// Empties the message-number queue that OnAgcMessage fills while a refresh is pending.
        /// </summary>
        private void ClearMessages(object sender, EventArgs e)
        {
            MessageQueue.Items.Clear();
        }


        /// <summary>
        /// Forces busyDepth back to zero, whatever nesting the increments and decrements left.
        /// </summary>
        private void ResetBusyCounter(object sender, System.EventArgs e)
        {
            busyDepth = 0;
        }

        /// <summary>
        /// Shows the drift-line dialog with the ports closed and busyDepth raised. On OK it writes
        /// the returned east and north drift into PublicLabel19 and PublicLabel20 with a table
        /// format string. The values are only displayed, not applied to JobSession.Drift. The ports
        /// reopen last, after busyDepth is lowered.
        /// </summary>
        private void OnSetDriftClick(object sender, System.EventArgs e)
        {
            SetPortsState(false, false, false);

            busyDepth++;
            System.Threading.Thread.Sleep(200);
            PilotSetDriftLine objDriftk = new PilotSetDriftLine(419, _BackInfoPilot.BackInfoPilot.Idioma, 20000u, StringTable.ee(1550419404));
            objDriftk.ShowDialog();
            if (objDriftk.ResuOk == true)
            {
                PublicLabel19.Text = objDriftk.ResufDrift_East.ToString(StringTable.ee(1550419423));
                PublicLabel20.Text = objDriftk.ResufDrift_North.ToString(StringTable.ee(1550419423));
            }

            objDriftk.Close();

            busyDepth--;
            SetPortsState(true, true, true);
        }

        private void OnTestDriftMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The press point is stored in panel coordinates and used as the anchor for each later
            // move.
            TestDriftDragStart = new Point(e.X, e.Y);
        }

        private void OnTestDriftMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The panel moves by the pointer's offset from the anchor; for example, a press at
            // (10,10) and a move to (15,12) shift it 5 right and 2 down. Once moved, the pointer
            // is back at the anchor in panel coordinates, so each move adds only the new offset.
            Panel7.Left = e.X + Panel7.Left - TestDriftDragStart.X;
            Panel7.Top = e.Y + Panel7.Top - TestDriftDragStart.Y;
            // This panel and Panel2 write their new position into the menu settings; Panel5,
            // Panel6 and Panel8 move without storing it.
            _BackInfoPilot.BackInfoPilot.Menu.panelTestDriftLine_Left = Panel7.Left;
            _BackInfoPilot.BackInfoPilot.Menu.panelTestDriftLine_Top = Panel7.Top;
        }

        /// <summary>
        /// Reads two 16-bit values at byte offsets 2 and 6 with BitConverter, which uses the
        /// machine's byte order. ToUInt16 throws if the buffer is shorter than 8 bytes.
        /// </summary>
        private void OnAgcBuffer(object sender, _GuruCom.GuruCom.MyEventArgsBuffer e)
        {
            CanSteerInfo.Raw.DistanceError = BitConverter.ToUInt16(e.Buffer, 2);
            CanSteerInfo.Raw.AuxValue = BitConverter.ToUInt16(e.Buffer, 6);
        }


        private void OnSupportMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            SupportDragStart = new Point(e.X, e.Y);
        }

        private void OnSupportMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same drag rule as the test drift panel, applied to Panel6.
            Panel6.Left = e.X + Panel6.Left - SupportDragStart.X;
            Panel6.Top = e.Y + Panel6.Top - SupportDragStart.Y;
        }

        private void OnDriveMouseDown(object sender, MouseEventArgs e)
        {
            DriveDragStart = new Point(e.X, e.Y);
        }

        private void OnDriveMouseMove(object sender, MouseEventArgs e)
        {
            // Same drag rule, applied to Panel5.
            Panel5.Left = e.X + Panel5.Left - DriveDragStart.X;
            Panel5.Top = e.Y + Panel5.Top - DriveDragStart.Y;
        }


        private void OnInfoMouseDown(object sender, MouseEventArgs e)
        {
            InfoDragStart = new Point(e.X, e.Y);
        }


        private void OnInfoMouseMove(object sender, MouseEventArgs e)
        {
            // Same drag rule as the test drift panel, with the position also stored in the menu
            // settings.
            Panel2.Left = e.X + Panel2.Left - InfoDragStart.X;
            Panel2.Top = e.Y + Panel2.Top - InfoDragStart.Y;
            _BackInfoPilot.BackInfoPilot.Menu.panelInfoFabricante_Left = Panel2.Left;
            _BackInfoPilot.BackInfoPilot.Menu.panelInfoFabricante_Top = Panel2.Top;
        }

        private void OnDistanceTick(object sender, System.EventArgs e)
        {
            // Each tick shifts the guidance by DistanciaBar, narrowed to float, and through
            // MoveGuidance also saves the job file.
            MoveGuidance((float)_PatronGuieLine.PatronGuieLine.DistanciaBar);
        }

        private void OnIdleTick(object sender, System.EventArgs e)
        {
        }

        private void OnSpareTick(object sender, System.EventArgs e)
        {
        }

        private void OnSearchMouseDown(object sender, MouseEventArgs e)
        {
            SearchDragStart = new Point(e.X, e.Y);
        }

        private void OnSearchMouseMove(object sender, MouseEventArgs e)
        {
            // Same drag rule, applied to Panel8.
            Panel8.Left = e.X + Panel8.Left - SearchDragStart.X;
            Panel8.Top = e.Y + Panel8.Top - SearchDragStart.Y;
        }

        /// <summary>
        /// Searches for the pass nearest the averaged current position, then updates two labels. It
        /// shows the pattern texts if the pattern itself is active, else the right pass index if a
        /// right pass is active, and otherwise the left pass index. The checks run in that order
        /// and the first match returns.
        /// </summary>
        private void UpdateSearchStatus(object sender, EventArgs e)
        {
            _CurvesMat.CurvesMat.SearchSegmentToGuie.GetPassProximity(CurveData.PointCurrentAverage);
            if (_CurvesMat.CurvesMat.SearchSegmentToGuie.StatusSearch.PatternActive == true)
            {
                PublicLabel29.Text = StringTable.ee(1550419427);
                PublicLabel30.Text = StringTable.ee(1550419441);
                return;
            }

            if (_CurvesMat.CurvesMat.SearchSegmentToGuie.StatusSearch.RightActive == true)
            {
                PublicLabel29.Text = StringTable.ee(1550419200);
                PublicLabel30.Text = StringTable.ee(1550419229) + _CurvesMat.CurvesMat.SearchSegmentToGuie.StatusSearch.RightIndex.ToString();
                return;
            }

            PublicLabel29.Text = StringTable.ee(1550419232);
            PublicLabel30.Text = StringTable.ee(1550419229) + _CurvesMat.CurvesMat.SearchSegmentToGuie.StatusSearch.LeftIndex.ToString();
        }

        private void OnCanFrameStop(object sender, EventArgs e)
        {
            // Writes a PGN_ABGC_DATA frame carrying the single byte 0xFF.
            CanBus.flexCAN.WriteFrame(_GuruCom.GuruCom.ABGC.PGN_ABGC_DATA, (byte)0xff);
        }

        private void OnSpareMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            SpareDragStart = new Point(e.X, e.Y);
        }

        private void OnAutoguideStart(object sender, EventArgs e)
        {
            // The autoguide start and stop frames differ only in the first byte, 1 here and 2 for
            // stop; the remaining 0xFF bytes and uint.MaxValue are the same.
            CanBus.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)1, (byte)0xff, (byte)0xff, uint.MaxValue);
        }

        private void OnAutoguideStop(object sender, EventArgs e)
        {
            CanBus.flexCAN.WriteFrame(_GuruCom.GuruCom.AGC.PGN_AUTOGUIDE_COMMAND, (byte)2, (byte)0xff, (byte)0xff, uint.MaxValue);
        }
    }
