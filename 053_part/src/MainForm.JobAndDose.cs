/*
 * Creates and reopens job files and handles the dose, speed and setpoint controls on the main
 * form. Starting or loading a job passes one file path to the map, line pattern, flag and CSV
 * stores and to seriInfo's saved record, and can push that record to the section module through a
 * modal sync dialog. CheckOperationAllowed is the shared gate the handlers call before acting: it
 * shows a message for each condition that fails and returns false. The dose keys, setpoint mode
 * and manual speed toggles write into the shared settings object and seriInfo's lot record, and
 * RefreshModeDisplay turns those settings into panel visibility. The static busyDepth counter goes
 * up when StartNewWork, RunModuleSync and the two dose-entry handlers begin and comes down on
 * their exits.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Starts an empty job on fileToJob. The GPS reference point has to be set before the map store
    /// is created, because that store takes the point as its origin. If map creation fails, the
    /// method returns before the other stores, seriInfo and IsJobOpen are touched, so the previous
    /// open state is left as it was.
    /// </summary>
    private void StartNewWork(string fileToJob)
    {
        // Paired with the decrements at the early return and at the end, so the counter goes back
        // to its starting value on both exits.
        MainForm.busyDepth++;
        Thread.Sleep(200);
        // Clears the map's area count before the new file is created, so area from the previous
        // job does not carry over.
        _MapJobJr.MapJobJr.Hectareas = 0f;
        _BackInfoPilot.BackInfoPilot.FileToJob = fileToJob;
        // The no-argument overload fixes the reference from the current GPS state, and
        // GetPointRefCPoint below reads that same point.
        _GpsHelperComun.GpsHelperComun.Setup.SetPointReference();
        _VirtualAntenna.VirtualAntenna.ResetVirtualAntenna();
        // Stops here on failure, after FileToJob has already been set to the new path and the
        // virtual antenna has already been reset.
        if (!_MapJobJr.MapJobJr.CreateNewWork(_BackInfoPilot.BackInfoPilot.FileToJob, _GpsHelperComun.GpsHelperComun.Setup.GetPointRefCPoint()))
        {
            MainForm.busyDepth--;
            return;
        }
        // The line pattern, flags and CSV store are all created on the same path that the map
        // store accepted.
        _LinePatron.LinePatron.CreateNewWork(_BackInfoPilot.BackInfoPilot.FileToJob);
        _FlagGl.FlagGl.CreateNewWork(_BackInfoPilot.BackInfoPilot.FileToJob);
        _MapCsv.MapCsv.CreateNewWork(_BackInfoPilot.BackInfoPilot.FileToJob);
        // These two lines are the first lines written to the new CSV file.
        _MapCsv.MapCsv.AddLine(StringTable.GetFromLang(1550419739));
        _MapCsv.MapCsv.AddLine(StringTable.GetFromLang(1550419791));
        // Both info blocks are reset and then saved at once, so the job file starts with zeroed
        // info rather than the previous job's values.
        this.seriInfo.ResetInfoMap();
        this.seriInfo.ResetInfoCompu();
        this.seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);
        // When the module is enabled, the reset record is sent through the modal sync. Otherwise,
        // when a flow module is enabled, that module is told to reset its applied totals.
        if (this.sectionCutPanel.UEnableModulo != false)
        {
            this.RunModuleSync();
            // All three preset keys are switched off first, so at most one is active after the
            // switch.
            this.KeySimpleGl41.KeyActive = false;
            this.KeySimpleGl40.KeyActive = false;
            this.KeySimpleGl39.KeyActive = false;
            // Restores the preset that was selected last. Its value is shown on the key and copied
            // into the lot's manual dose. Any value other than 1 to 3 leaves every key inactive.
            // This runs after Save and RunModuleSync, so the dose set here reaches the file or
            // module only on a later save or sync.
            switch (_BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected)
            {
                case 1: // //
                    this.KeySimpleGl41.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual1.ToString(StringTable.GetFromLang(1550428125));
                    this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual1;
                    this.KeySimpleGl41.KeyActive = true;
                    break;

                case 2: // //
                    this.KeySimpleGl40.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual2.ToString(StringTable.GetFromLang(1550428125));
                    this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual2;
                    this.KeySimpleGl40.KeyActive = true;
                    break;

                case 3: // //
                    this.KeySimpleGl39.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual3.ToString(StringTable.GetFromLang(1550428125));
                    this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual3;
                    this.KeySimpleGl39.KeyActive = true;
                    break;
            }
        }
        else if (ModeFlags.FlowModuleEnabled == true)
        {
            // The flow-module reset happens only when the section module is disabled, so the two
            // outputs never both receive the reset here.
            this.masterFlowPort.UpdateResetApllied();
        }

        // Marked open only after every store has been created on the new path. The simulator
        // position is reset and the display redrawn last, against the new job.
        AppState.IsJobOpen = true;
        _SimuGPSsms.SimuGPSsms.ResetPosition();
        AutoSteerControl.RedrawAll();
        AppState.UWaitShowMsgConf = false;
        MainForm.busyDepth--;
    }

    /// <summary>
    /// Reopens an existing job from fileToJob. The GPS reference is taken from the point stored in
    /// the file. typeIsValid chooses which side wins for the guide type, and enableToSendToModule
    /// can suppress the module sync even when the module is enabled. Unlike StartNewWork, this does
    /// not change busyDepth.
    /// </summary>
    private void LoadWorkFromFile(string fileToJob, bool typeIsValid, bool enableToSendToModule)
    {
        JobSession.Instance.Wait();
        _BackInfoPilot.BackInfoPilot.FileToJob = fileToJob;
        // The result of loading the lists is kept in JobListsLoaded, and the rest of the load runs
        // whatever that result is.
        this.JobListsLoaded = _MapJobJr.MapJobJr.LoadListsFromFileV1(_BackInfoPilot.BackInfoPilot.FileToJob);
        // The stored point is passed Y first, then X, with 0 as the third argument, to the
        // three-value overload.
        _GpsHelperComun.GpsHelperComun.Setup.SetPointReference(_MapJobJr.MapJobJr.PointReference.Y, _MapJobJr.MapJobJr.PointReference.X, 0d);
        _VirtualAntenna.VirtualAntenna.ResetVirtualAntenna();
        this.seriInfo.GetFromFile(_BackInfoPilot.BackInfoPilot.FileToJob);
        // True writes the application's current guide type into the loaded file header. False
        // makes the application adopt the header's stored type.
        if (typeIsValid != false)
        {
            _MapJobJr.MapJobJr.MainFileHeader.TypeGuie = (int)_BackInfoPilot.BackInfoPilot.TypeOfGuie;
        }
        else
        {
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = (TypesPoint.TypeCuves)_MapJobJr.MapJobJr.MainFileHeader.TypeGuie;
        }

        _LinePatron.LinePatron.LoadPatronFromFile(_BackInfoPilot.BackInfoPilot.FileToJob);
        // If the module is enabled but enableToSendToModule is false, this falls to the
        // flow-module branch. The flow module then receives the lot's fertilizer info and the tank
        // level instead of a reset.
        if (this.sectionCutPanel.UEnableModulo && (enableToSendToModule != false))
        {
            this.RunModuleSync();
        }
        else if (ModeFlags.FlowModuleEnabled == true)
        {
            this.masterFlowPort.UpdateInfoApllied(this.seriInfo.MainInfoCompu.LoteMap.Fertilizante);
            this.masterFlowPort.UpdateLevelTank((uint)this.sectionSync.LevelTank);
        }

        // Multiplies the stored figure by 10000 before passing it on. For example, 2.5 in the lot
        // record becomes 25000.
        _MapJobJr.MapJobJr.SetHectares(this.seriInfo.MainInfoCompu.LoteMap.Hectareas * 10000f);
        _FlagGl.FlagGl.LoadFromFile1(_BackInfoPilot.BackInfoPilot.FileToJob);
        _MapCsv.MapCsv.OpenFile(_BackInfoPilot.BackInfoPilot.FileToJob);
        AppState.IsJobOpen = true;
        // Advances the simulator to the offset saved in the file header. This only happens when
        // that mode flag is set.
        if (ModeFlags.WorkOffsetWithSimulator == true)
        {
            this.ReadSimulatorRmcUntil(_MapJobJr.MapJobJr.MainFileHeader.OffsetSimulator);
        }

        _MapJobJr.MapJobJr.UpdateDiscriminate();
        GuideFlags.Redraw = true;
        // The map's head-point list is replaced with a copy of the line pattern's list. ToArray
        // makes a separate array, so later changes to the pattern's list do not reach the map's
        // list.
        _MapJobJr.MapJobJr.ListPointsHead.Clear();
        _MapJobJr.MapJobJr.ListPointsHead.AddRange(_LinePatron.LinePatron.ListPointsHead.ToArray());
        AutoSteerControl.RedrawAll();
    }

    /// <summary>
    /// Sends seriInfo's module array to the section module through a modal dialog. The dialog gets
    /// the port number and speed from settings and two text strings from the table.
    /// </summary>
    private void RunModuleSync()
    {
        MainForm.busyDepth++;
        Thread.Sleep(200);
        // The lot record is copied into the compu info before GetArrayCompuModule builds the
        // array, so the module receives the current lot values.
        this.seriInfo.CopyLoteMapToInfoCompu();
        // The open state is recorded so that after the dialog the port is reopened only if it was
        // open before. A port that was closed stays closed.
        bool tempIsOpen = this.sectionCutPanel.IsPortOpen();
        if (tempIsOpen)
        {
            this.sectionCutPanel.ClosePort();
        }
        _SyncArrayToModule.SyncArrayToModule tempSyncArrayToModule;
        tempSyncArrayToModule = new _SyncArrayToModule.SyncArrayToModule(
            _BackInfoPilot.BackInfoPilot.PortModuleNumber,
              _BackInfoPilot.BackInfoPilot.PortModuleSpeed, _BackInfoPilot.BackInfoPilot.Idioma,
              StringTable.GetFromLang(1550419815), StringTable.GetFromLang(1550419822),
              this.seriInfo.GetArrayCompuModule());
        // ShowDialog blocks until the user closes the dialog, so the port stays closed for the
        // whole sync.
        tempSyncArrayToModule.ShowDialog();
        tempSyncArrayToModule.Close();
        if (tempIsOpen)
        {
            this.sectionCutPanel.OpenPort();
        }

        MainForm.busyDepth--;
    }

    /// <summary>
    /// Returns true only if every check that is not skipped passes, and shows one message for each
    /// failure. The capacity check always runs and cannot be skipped. After it come two else-if
    /// chains: GPS link, GPS signal and open job first, then serial fault, virtual antenna, map
    /// project, pilot link and guide pattern. The second chain runs only when the first finds
    /// nothing. This means a call shows at most two messages: the capacity one and the first chain
    /// failure.
    /// </summary>
    private bool CheckOperationAllowed(bool skipGpsComm, bool skipGpsSignal, bool skipJobReady, bool skipRs232Fail, bool skipVirtualAntenna, bool skipMapProject, bool skipPilotComm, bool skipGuideCheck)
    {
        bool tempOk = true;
        string tempText;
        string tempText2;
        // In this mode the serial fault flag is cleared before the checks, so the serial check
        // below cannot fail during this call.
        if (AppState.SendToUbloxRtkMainEx)
        {
            this.sectionCutPanel.StatusRs232.Fail = false;
        }

        // trabajo...
        if (_MapJobJr.MapJobJr.LimitCapacityReached)
        {
            // There is no skip flag here, so reaching the map capacity limit blocks every caller,
            // including those that skip everything else.
            tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(20);
            tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(132);
            // Every failure uses the same MessageShow call. Only the two GetString ids, joined
            // with a table separator in the last argument, differ between checks.
            this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
            tempOk = false;
        }

        // A missing GPS link hides the signal and job checks, so only one of these three messages
        // can appear.
        if ((_GpsHelperComun.GpsHelperComun.Status.ThereIsComm == false) && (skipGpsComm == false))
        {
            tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(20);
            tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(21);
            this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
            tempOk = false;
        }
        else if (!_GpsHelperComun.GpsHelperComun.Status.SignAvailable && (!skipGpsSignal))
        {
            tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(20);
            tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(22);
            this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
            tempOk = false;
        }
        else if (!AppState.IsJobOpen && (!skipJobReady))
        {
            tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(16);
            tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(63);
            this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
            tempOk = false;
        }
        else
        {
            // The serial check can also be turned off by the CommDisableMsnFail setting,
            // independently of skipRs232Fail.
            if ((this.sectionCutPanel.StatusRs232.Fail && (!skipRs232Fail) && (!_BackInfoPilot.BackInfoPilot.CommDisableMsnFail)))
            {
                // fallo Com.
                tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(217);
                tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(218);
                this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
                tempOk = false;
            }
            else if (!_VirtualAntenna.VirtualAntenna.Status.IsValid && (!skipVirtualAntenna))
            {
                tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(16);
                tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(223);
                this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
                tempOk = false;
            }
            else if (!AppState.MyMapProjectIsValid && (!skipMapProject))
            {
                tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(16);
                tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(228);
                this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
                tempOk = false;
            }
            else if (!_GuruCom.GuruCom.Status.ThereIsCommPilot && (!skipPilotComm))
            {
                tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(407);
                tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(218);
                this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
                tempOk = false;
            }
            else if (!skipGuideCheck)
            {
                // Only the Lines and Curve guide types are checked. Any other guide type passes
                // this step.
                switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie)
                {
                    case TypesPoint.TypeCuves.Lines: // //
                        if (!_LinePatron.LinePatron.Status.IsLineABLoad())
                        {
                            tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(198);
                            tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(199);
                            this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
                            tempOk = false;
                        }

                        break;

                    case TypesPoint.TypeCuves.Curve: // //
                        if (!_CurvesMat.CurvesMat.Status.ThereIsCurve)
                        {
                            tempText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(198);
                            tempText2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(199);
                            this.MessageBox.MessageShow(StringTable.GetFromLang(1550427324), StringTable.GetFromLang(1550427346), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), tempText + StringTable.GetFromLang(1550427391) + tempText2);
                            tempOk = false;
                        }

                        break;
                }
            }
        }

        // tempOk starts true and is only ever set to false, so any single failure makes the result
        // false.
        return tempOk;
    }

    private void OnRotateClick(object sender, EventArgs e)
    {
        // The display is refreshed with true right after the rotation, so the new item is shown at
        // once.
        this.KeyInfoGl11.RotateItem();
        this.UpdateDisplay(true);
    }

    private void OnDosisManualClick(object sender, EventArgs e)
    {
        // The first three skip flags follow SpeedManualMode. In manual speed mode the GPS and job
        // checks are skipped, and every later check is always skipped, so only the capacity limit
        // can block the dialog. Outside that mode, GPS link, GPS signal and an open job are also
        // required.
        if (this.CheckOperationAllowed(_BackInfoPilot.BackInfoPilot.SpeedManualMode, _BackInfoPilot.BackInfoPilot.SpeedManualMode, _BackInfoPilot.BackInfoPilot.SpeedManualMode, true, true, true, true, true))
        {
            _CargarNum.CargarNum tempCargarNum;
            string tempInfo;
            tempInfo = StringTable.GetFromLang(1550419829);
            // The entry dialog is filled in with the lot's current manual dose as text.
            tempCargarNum = new _CargarNum.CargarNum(tempInfo, this.seriInfo.MainInfoCompu.LoteMap.DosisManual.ToString());
            MainForm.busyDepth++;
            Thread.Sleep(200);
            tempCargarNum.ShowDialog();
            // Resu is true when the user confirmed the entry. Otherwise nothing changes and the
            // dialog is closed.
            if (tempCargarNum.Resu)
            {
                try
                {
                    // The setpoint mode is switched to Manual before the text is converted, so it
                    // stays Manual even when the conversion throws and the error message is shown.
                    _BackInfoPilot.BackInfoPilot.VariModeConsigna = _BackInfoPilot.ModeConsigna.Manual;
                    this.seriInfo.MainInfoCompu.LoteMap.DosisManual = Convert.ToSingle(tempCargarNum.ResuValue);
                    // In manual speed mode the new dose is kept in memory only. Otherwise it is
                    // saved to the job file at once.
                    if (_BackInfoPilot.BackInfoPilot.SpeedManualMode != true)
                    {
                        this.seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);
                    }
                }
                catch
                {
                    // mensaje...
                    this.ShowErrorMessageById(6, 7);
                }
            }

            // Close and the busyDepth decrement run only on the path where the check passed,
            // matching the increment inside this block.
            tempCargarNum.Close();
            MainForm.busyDepth--;
        }
    }

    private void OnModeToggleClick(object sender, EventArgs e)
    {
        // With the manual speed function enabled and active, the index alternates between 1 and 2.
        // Otherwise it alternates between 0 and 2, and any index other than 0 goes to 0. For
        // example, index 1 outside manual mode becomes 0.
        if ((_BackInfoPilot.BackInfoPilot.SpeedManualEnableFuntion && _BackInfoPilot.BackInfoPilot.SpeedManualMode))
        {
            if (this.KeyInfoGl5.ItemIndex == 1)
            {
                this.KeyInfoGl5.ItemIndex = 2;
            }
            else
            {
                this.KeyInfoGl5.ItemIndex = 1;
            }
        }
        else if (this.KeyInfoGl5.ItemIndex == 0)
        {
            this.KeyInfoGl5.ItemIndex = 2;
        }
        else
        {
            this.KeyInfoGl5.ItemIndex = 0;
        }

        this.UpdateDisplay(true);
    }

    private void OnSpeedManualClick(object sender, EventArgs e)
    {
        // While the index is 2, this handler does nothing and the manual speed state is left as it
        // is.
        if (this.KeyInfoGl5.ItemIndex == 2)
        {
            // no hacer...
            return;
        }

        // When the function is enabled, each click flips the mode, shows the matching message, and
        // sets the two speed keys' visibility and the index to match: off gives index 0, on gives
        // index 1. When the function is disabled, manual speed is always forced off.
        if (_BackInfoPilot.BackInfoPilot.SpeedManualEnableFuntion)
        {
            if (_BackInfoPilot.BackInfoPilot.SpeedManualMode)
            {
                this.ShowErrorMessageById(58, 221);
                _BackInfoPilot.BackInfoPilot.SpeedManualMode = false;
                // apagar info speed...
                this.KeySimpleGl28.Visible = false;
                this.KeySimpleGl29.Visible = false;
                this.KeyInfoGl5.ItemIndex = 0;
            }
            else
            {
                this.ShowErrorMessageById(58, 222);
                _BackInfoPilot.BackInfoPilot.SpeedManualMode = true;
                // encender info speed...
                this.KeySimpleGl28.Visible = true;
                this.KeySimpleGl29.Visible = true;
                this.KeyInfoGl5.ItemIndex = 1;
            }
        }
        else
        {
            _BackInfoPilot.BackInfoPilot.SpeedManualMode = false;
            // apagar info speed...
            this.KeySimpleGl28.Visible = false;
            this.KeySimpleGl29.Visible = false;
            this.KeyInfoGl5.ItemIndex = 0;
        }
    }

    private void OnSpeedIncreaseClick(object sender, EventArgs e)
    {
        // There is no upper bound. Each click adds 0.5, for example 3.0 becomes 3.5.
        _BackInfoPilot.BackInfoPilot.SpeedManualValue = _BackInfoPilot.BackInfoPilot.SpeedManualValue + 0.5f;
        this.UpdateDisplay(true);
    }

    private void OnSpeedDecreaseClick(object sender, EventArgs e)
    {
        // The guard stops a step below zero. For example, 0.5 becomes 0, but 0.3 stays 0.3 because
        // 0.3 minus 0.5 would be negative.
        if (_BackInfoPilot.BackInfoPilot.SpeedManualValue >= 0.5f)
        {
            _BackInfoPilot.BackInfoPilot.SpeedManualValue = _BackInfoPilot.BackInfoPilot.SpeedManualValue - 0.5f;
            this.UpdateDisplay(true);
        }
    }

    private void OnMiniMapToggleClick(object sender, EventArgs e)
    {
        // Needs the GPS link, the GPS signal and a valid map project, but not an open job. When
        // the check fails, visibility does not change.
        if (this.CheckOperationAllowed(false, false, true, true, true, false, true, true))
        {
            this.miniMap.Visible = !this.miniMap.Visible;
            this.miniMap.BringToFront();
        }
    }

    private void OnMiniMapHideClick(object sender, EventArgs e)
    {
        this.miniMap.Visible = false;
    }

    private void OnReferenceToGpsClick(object sender, EventArgs e)
    {
        // While this flag is set, toggling is refused and only a message is shown.
        if (!AutoPlayState.MapAppSetImageFlyNow)
        {
            // Turning the GPS reference off needs no checks. The map file is reloaded with false
            // and the current reference point.
            if (this.miniMap.ToReferenceToGps)
            {
                this.miniMap.ToReferenceToGps = false;
                _ShpAppJr.ShpAppJr.LoadListsFromFile(_BackInfoPilot.BackInfoPilot.MapAppFile, false, _GpsHelperComun.GpsHelperComun.Setup.GetPointRefCPoint());
            }
            else
            {
                // Turning it on also requires an open job, and the map file is reloaded with true.
                if (this.CheckOperationAllowed(false, false, false, true, true, false, true, true))
                {
                    this.miniMap.ToReferenceToGps = true;
                    _ShpAppJr.ShpAppJr.LoadListsFromFile(_BackInfoPilot.BackInfoPilot.MapAppFile, true, _GpsHelperComun.GpsHelperComun.Setup.GetPointRefCPoint());
                }
            }

            // Set on every path outside the busy case, including when the check refused the
            // change.
            AppState.RefreshIndicators = true;
        }
        else
        {
            // en procesamiento...
            this.ShowErrorMessageById(225, 227);
        }
    }

    private void OnMapZoomInClick(object sender, EventArgs e)
    {
        // Zoom changes only while GPS reference is on. Each click multiplies the zoom by 1.3, for
        // example 10 becomes 13, and the zoom-out handler divides it back, so 13 returns to about
        // 10.
        if (this.miniMap.ToReferenceToGps)
        {
            _BackInfoPilot.BackInfoPilot.MapAppZoomGrf *= 1.3f;
            this.miniMap.ZoomGrf = _BackInfoPilot.BackInfoPilot.MapAppZoomGrf;
        }
    }

    private void OnMapZoomOutClick(object sender, EventArgs e)
    {
        if (this.miniMap.ToReferenceToGps)
        {
            _BackInfoPilot.BackInfoPilot.MapAppZoomGrf /= 1.3f;
            this.miniMap.ZoomGrf = _BackInfoPilot.BackInfoPilot.MapAppZoomGrf;
        }
    }

    /// <summary>
    /// Edits the preset dose on the key that raised the event. Tag 1, 2 and 3 map to KeySimpleGl41,
    /// 40 and 39 and to VariDosisManual1, 2 and 3. On success, the value becomes the lot's dose and
    /// the selected preset. Settings are saved to the registry on every exit, whatever the outcome.
    /// </summary>
    private void OnDosisKeyClick(object sender, EventArgs e)
    {
        MainForm.busyDepth++;
        Thread.Sleep(200);
        _CargarNum.CargarNum tempCargarNum;
        string tempInfo = string.Empty;
        tempInfo = StringTable.GetFromLang(1550419829);
        // All three keys go inactive first. If the user cancels or the value fails to convert, no
        // key is active afterward, while VariDosisManualKeySelected keeps its old value.
        this.KeySimpleGl41.KeyActive = false;
        this.KeySimpleGl40.KeyActive = false;
        this.KeySimpleGl39.KeyActive = false;
        // Convert.ToInt32 of a null Tag gives 0, and a 0 matches no case, so no dialog opens. The
        // registry save below still runs.
        switch (Convert.ToInt32(((_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl)sender).Tag))
        {
            case 1: // //
                tempCargarNum = new _CargarNum.CargarNum(tempInfo, _BackInfoPilot.BackInfoPilot.VariDosisManual1.ToString());
                tempCargarNum.ShowDialog();
                if (tempCargarNum.Resu)
                {
                    try
                    {
                        _BackInfoPilot.BackInfoPilot.VariDosisManual1 = Convert.ToSingle(tempCargarNum.ResuValue);
                        this.KeySimpleGl41.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual1.ToString(StringTable.GetFromLang(1550428125));
                        this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual1;
                        _BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected = 1;
                        this.KeySimpleGl41.KeyActive = true;
                    }
                    catch
                    {
                        // mensaje...
                        this.ShowErrorMessageById(6, 7);
                    }
                }

                tempCargarNum.Close();
                break;

            case 2: // //
                tempCargarNum = new _CargarNum.CargarNum(tempInfo, _BackInfoPilot.BackInfoPilot.VariDosisManual2.ToString());
                tempCargarNum.ShowDialog();
                if (tempCargarNum.Resu)
                {
                    try
                    {
                        _BackInfoPilot.BackInfoPilot.VariDosisManual2 = Convert.ToSingle(tempCargarNum.ResuValue);
                        this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual2;
                        this.KeySimpleGl40.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual2.ToString(StringTable.GetFromLang(1550428125));
                        _BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected = 2;
                        this.KeySimpleGl40.KeyActive = true;
                    }
                    catch
                    {
                        // mensaje...
                        this.ShowErrorMessageById(6, 7);
                    }
                }

                tempCargarNum.Close();
                break;

            case 3: // //
                tempCargarNum = new _CargarNum.CargarNum(tempInfo, _BackInfoPilot.BackInfoPilot.VariDosisManual3.ToString());
                tempCargarNum.ShowDialog();
                if (tempCargarNum.Resu)
                {
                    try
                    {
                        _BackInfoPilot.BackInfoPilot.VariDosisManual3 = Convert.ToSingle(tempCargarNum.ResuValue);
                        this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual3;
                        this.KeySimpleGl39.TextKey = _BackInfoPilot.BackInfoPilot.VariDosisManual3.ToString(StringTable.GetFromLang(1550428125));
                        _BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected = 3;
                        this.KeySimpleGl39.KeyActive = true;
                    }
                    catch
                    {
                        // mensaje...
                        this.ShowErrorMessageById(6, 7);
                    }
                }

                tempCargarNum.Close();
                break;
        }

        // This runs after any case, including a cancelled entry or a failed conversion.
        _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.GetFromLang(1550427150));
        MainForm.busyDepth--;
    }

    /// <summary>
    /// Selects a preset without opening a dialog. The value is read back from the key's displayed
    /// text, so any rounding done when that text was formatted carries into the stored preset and
    /// the lot dose.
    /// </summary>
    private void OnDosisKeyMouseDown(object sender, MouseEventArgs e)
    {
        this.KeySimpleGl41.KeyActive = false;
        this.KeySimpleGl40.KeyActive = false;
        this.KeySimpleGl39.KeyActive = false;
        int tempTag = Convert.ToInt32(((_KeyMultiInfoSimpleGl.KeyMultiInfoSimpleGl)sender).Tag);
        switch (tempTag)
        {
            case 1: // //
                this.KeySimpleGl41.KeyActive = true;
                _BackInfoPilot.BackInfoPilot.VariDosisManual1 = Convert.ToSingle(this.KeySimpleGl41.TextKey);
                this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual1;
                _BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected = 1;
                break;

            case 2: // //
                this.KeySimpleGl40.KeyActive = true;
                _BackInfoPilot.BackInfoPilot.VariDosisManual2 = Convert.ToSingle(this.KeySimpleGl40.TextKey);
                this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual2;
                _BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected = 2;
                break;

            case 3: // //
                this.KeySimpleGl39.KeyActive = true;
                _BackInfoPilot.BackInfoPilot.VariDosisManual3 = Convert.ToSingle(this.KeySimpleGl39.TextKey);
                this.seriInfo.MainInfoCompu.LoteMap.DosisManual = _BackInfoPilot.BackInfoPilot.VariDosisManual3;
                _BackInfoPilot.BackInfoPilot.VariDosisManualKeySelected = 3;
                break;
        }

        // CheckOperationAllowed is called first and may show its messages even in manual speed
        // mode, where the save itself is always skipped. In that mode only the capacity limit can
        // trigger a message, because the other checks are skipped.
        if (this.CheckOperationAllowed(_BackInfoPilot.BackInfoPilot.SpeedManualMode, _BackInfoPilot.BackInfoPilot.SpeedManualMode, _BackInfoPilot.BackInfoPilot.SpeedManualMode, true, true, true, true, true) && (_BackInfoPilot.BackInfoPilot.SpeedManualMode != true))
        {
            this.seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);
        }
    }

    /// <summary>
    /// Packs one of two section-settings structs into a byte array. AppState.IsNewFirmware picks
    /// which one. Both structs are loaded from the registry first, so only the chosen one matters.
    /// The array length always equals Marshal.SizeOf of the chosen struct.
    /// </summary>
    public byte[] GetSectionBytes()
    {
        int size;
        IntPtr buffer;
        byte[] byteArray;
        _BackInfoSectSyncro.BackInfoSectSyncro tempSectSyncro;
        tempSectSyncro = default(_BackInfoSectSyncro.BackInfoSectSyncro);
        _BackInfoSectSyncro1024.BackInfoSectSyncro tempSectSyncro1024;
        tempSectSyncro1024 = default(_BackInfoSectSyncro1024.BackInfoSectSyncro);

        tempSectSyncro.GetInfoFromRegistry();
        tempSectSyncro1024.GetInfoFromRegistry();

        if (AppState.IsNewFirmware)
        {
            size = Marshal.SizeOf(tempSectSyncro);
        }
        else
        {
            size = Marshal.SizeOf(tempSectSyncro1024);
        }

        byteArray = new byte[size];

        // The unmanaged buffer is exactly the size of the chosen struct, which is also the length
        // of the returned array.
        buffer = Marshal.AllocHGlobal(size);
        try
        {
            if (AppState.IsNewFirmware)
            {
                // false is passed because the buffer is freshly allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(tempSectSyncro, buffer, false);
            }
            else
            {
                Marshal.StructureToPtr(tempSectSyncro1024, buffer, false);
            }

            Marshal.Copy(buffer, byteArray, 0, size);
            return byteArray;
        }
        finally
        {
            // Runs after the return inside try and also if marshalling throws, so the buffer is
            // released on every path.
            Marshal.FreeHGlobal(buffer);
        }
    }

    private void OnPanelPressed(object sender, MouseEventArgs e)
    {
        // The flag stays true between mouse down and mouse up on the panel. The aux pair below
        // works the same way with its own flag.
        AppState.PanelPressed = true;
    }

    private void OnPanelReleased(object sender, MouseEventArgs e)
    {
        AppState.PanelPressed = false;
    }

    private void OnAuxPressed(object sender, MouseEventArgs e)
    {
        AppState.AuxPressed = true;
    }

    private void OnAuxReleased(object sender, MouseEventArgs e)
    {
        AppState.AuxPressed = false;
    }

    private void OnPlayStartClick(object sender, EventArgs e)
    {
        // A start request is raised only when not already recording and the external play and stop
        // buttons are enabled. Otherwise the click is ignored.
        if (!AutoPlayState.IsRecording)
        {
            if (_BackInfoPilot.BackInfoPilot.PlayStopExternEnable)
            {
                AppState.PlayStartRequested = true;
            }
        }
    }

    private void OnPlayStopClick(object sender, EventArgs e)
    {
        // Stop works only while recording, and it also needs the same enable setting as start.
        if (AutoPlayState.IsRecording)
        {
            if (_BackInfoPilot.BackInfoPilot.PlayStopExternEnable)
            {
                this.StopManualSpeed();
            }
        }
    }

    /// <summary>
    /// Going from the manual to the map setpoint requires GPS, a loaded job and a valid project.
    /// Returning to manual is always allowed. The display refresh runs either way.
    /// </summary>
    private void OnModeConsignaMouseDown(object sender, MouseEventArgs e)
    {
        if (_BackInfoPilot.BackInfoPilot.VariModeConsigna == _BackInfoPilot.ModeConsigna.Manual)
        {
            // Because the capacity check cannot be skipped, reaching the map limit also blocks the
            // switch to Map, and the mode then stays Manual.
            if (this.CheckOperationAllowed(false, false, false, true, true, false, true, true))
            {
                // cambio a modo mapa...
                _BackInfoPilot.BackInfoPilot.VariModeConsigna = _BackInfoPilot.ModeConsigna.Map;
            }
        }
        else
        {
            _BackInfoPilot.BackInfoPilot.VariModeConsigna = _BackInfoPilot.ModeConsigna.Manual;
        }

        // Both key displays and the indicator flag are refreshed whether or not the mode actually
        // changed.
        this.RefreshModeDisplay();
        this.UpdateInfoAppliedInGeneralKeys();
        AppState.RefreshIndicators = true;
    }

    private void OnResetMouseDown(object sender, MouseEventArgs e)
    {
        // Only a Yes answer resets anything. Both info blocks are zeroed and saved to the current
        // job file, then sent on as in StartNewWork: to the module if it is enabled, otherwise as
        // a flow reset if a flow module is enabled.
        if (this.ConfirmYesNoWithCode(_BackInfoPilot.BackInfoPilot.Idioma, 25, 210))
        {
            this.seriInfo.ResetInfoMap();
            this.seriInfo.ResetInfoCompu();
            this.seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);

            if (this.sectionCutPanel.UEnableModulo)
            {
                this.RunModuleSync();
            }
            else
            {
                if (ModeFlags.FlowModuleEnabled == true)
                {
                    this.masterFlowPort.UpdateResetApllied();
                }
            }
        }
    }

    private void OnActionOneClick(object sender, EventArgs e)
    {
        // These two handlers only raise request flags and do nothing else here.
        AppState.ModeRefreshRequested = true;
    }

    private void OnActionTwoClick(object sender, EventArgs e)
    {
        AppState.SectionsModeRequested = true;
    }

    /// <summary>
    /// Sets which dose panel is visible from the work system, the setpoint mode and the valve
    /// regulation mode. In the automatic valve case the inner switch always sees Manual here, because
    /// the outer case is Manual, so the mini map is hidden.
    /// </summary>
    private void RefreshModeDisplay()
    {
        // Each path that sets them shows exactly one of KeyInfoGl12, GlControl3 and GlControl4. If
        // the valve mode is not one of the three listed, none of the panels change.
        if (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveControlFlow)
        {
            switch (_BackInfoPilot.BackInfoPilot.VariModeConsigna)
            {
                case _BackInfoPilot.ModeConsigna.Manual: // //
                    switch (this.sectionSync.ValvuleRegModeWork1)
                    {
                        case _SectClassAux.ValvuleRegModeWork.approximate:
                            // In the approximate mode the mini map visibility is left as it was,
                            // unlike the manual valve mode below, which hides it.
                            this.KeySimpleGl31.BkgndImgName = StringTable.GetFromLang(1550419093);
                            this.KeySimpleGl31.SubItemIndex = 5;
                            this.KeySimpleGl31.ContentDownLineTxt = StringTable.GetFromLang(1550419124);
                            this.KeyInfoGl12.Visible = true;
                            this.GlControl3.Visible = false;
                            this.GlControl4.Visible = false;
                            break;

                        case _SectClassAux.ValvuleRegModeWork.ValvRegManual:
                            this.KeySimpleGl31.BkgndImgName = StringTable.GetFromLang(1550419093);
                            this.KeySimpleGl31.SubItemIndex = 3;
                            this.KeySimpleGl31.ContentDownLineTxt = StringTable.GetFromLang(1550419132);
                            this.KeyInfoGl12.Visible = false;
                            this.GlControl3.Visible = false;
                            this.GlControl4.Visible = true;
                            this.miniMap.Visible = false;
                            break;

                        case _SectClassAux.ValvuleRegModeWork.ValvRegAuto:
                            this.KeySimpleGl31.SubItemIndex = 1;
                            this.KeySimpleGl31.ContentDownLineTxt = StringTable.GetFromLang(1550419140);
                            // The module's automatic regulator decides between GlControl3 and the
                            // recording-dependent choice below. Without it, a different background
                            // image is used and the mini map is hidden.
                            if (this.sectionCutPanel.InfoModule.ReguladoraAuto)
                            {
                                this.KeySimpleGl31.BkgndImgName = StringTable.GetFromLang(1550419093);
                                this.KeyInfoGl12.Visible = false;
                                this.GlControl3.Visible = true;
                                this.GlControl4.Visible = false;
                            }
                            else
                            {
                                this.KeySimpleGl31.BkgndImgName = StringTable.GetFromLang(1550419148);
                                this.miniMap.Visible = false;

                                if (AutoPlayState.IsRecording)
                                {
                                    this.KeyInfoGl12.Visible = false;
                                    this.GlControl3.Visible = false;
                                    this.GlControl4.Visible = true;
                                }
                                else
                                {
                                    this.KeyInfoGl12.Visible = false;
                                    this.GlControl3.Visible = true;
                                    this.GlControl4.Visible = false;
                                }
                            }

                            switch (_BackInfoPilot.BackInfoPilot.VariModeConsigna)
                            {
                                case _BackInfoPilot.ModeConsigna.Manual: // //
                                    this.miniMap.Visible = false;
                                    break;

                                case _BackInfoPilot.ModeConsigna.Map: // //
                                    if (AppState.MyMapProjectIsValid && (AppState.IsJobOpen))
                                    {
                                        this.miniMap.Visible = true;
                                    }

                                    break;
                            }

                            break;
                    }

                    break;

                // The background image name is not set in this case, so the key keeps the image
                // from its last state.
                case _BackInfoPilot.ModeConsigna.Map: // //
                    this.KeySimpleGl31.SubItemIndex = 1;
                    this.KeySimpleGl31.ContentDownLineTxt = StringTable.GetFromLang(1550419140);
                    this.KeyInfoGl12.Visible = true;
                    this.GlControl3.Visible = false;
                    this.GlControl4.Visible = false;
                    break;
            }
        }
        else
        {
            // Without flow control by spraying, only the flow module setting matters: with it,
            // GlControl3 is shown, and without it, KeyInfoGl12.
            if (ModeFlags.FlowModuleEnabled == true)
            {
                this.KeySimpleGl31.SubItemIndex = 5;
                this.KeySimpleGl31.ContentDownLineTxt = StringTable.GetFromLang(1550419124);
                this.KeyInfoGl12.Visible = false;
                this.GlControl3.Visible = true;
                this.GlControl4.Visible = false;
            }
            else
            {
                this.KeySimpleGl31.SubItemIndex = 5;
                this.KeySimpleGl31.ContentDownLineTxt = StringTable.GetFromLang(1550419124);
                this.KeyInfoGl12.Visible = true;
                this.GlControl3.Visible = false;
                this.GlControl4.Visible = false;
            }
        }
    }
}
