/*
 * Command handlers and mode setup for the main form. ApplyWorkModes turns the loaded configuration
 * into runtime flags for the simulator, the GPS input type, CAN use, flow control, section cutting
 * and the heading source. SetPortsState then opens or closes the refresh timer and each port,
 * depending on those flags. So ApplyWorkModes has to run before the ports are reopened. Handlers
 * that show dialogs or touch files raise busyDepth and sleep 200 ms first, then lower it when
 * done. Settings and map management close the ports and call ResetSession, which saves the
 * configuration and any open job. They then reload, re-derive the modes and reopen the ports.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using _BackInfoPilot;
using _SectClassAux;
using _GestionMapPilot;
using _ReportInfoMax7;

public sealed partial class MainForm:Form
{
    /// <summary>
    ///  configura los parametros en base a la configuracion cargada
    /// </summary>
    private void ApplyWorkModes()
    {
        //configurando los modulos

        sectionCutPanel.UEnableModulo = false;
        // Auto play starts disabled. Only the AUTOREAL and fixgen section modes turn it back on,
        // and PlayStopAutoEnable can still force it off at the end.
        AutoPlayState.SectionRuleEnabled = false;

        // Every flag that the branches below can raise is reset here first. The branches only ever
        // set flags, so a mode turned off in the configuration keeps no flag left over from an
        // earlier call.
        miniMap.Visible = false;
        sectionCutPanel.UCountSections = 0;
        SectionFlags.UseActiveWidth = false;
        _MapJobJr.MapJobJr.Setup.SectionsToUse = false;
        _MachineGl.MachineGl.SectionsToUse = false;
        _MapJobJr.MapJobJr.ProcessSects.ModeAuto = false;
        ModeFlags.AutoSectionsEnabled = false;
        // The panel's work mode starts as the configured section mode. Only the AUTOREAL branch
        // below can replace it, possibly with MANUAL.
        sectionCutPanel.UModeWork = sectionSync.SectionsModeWork1;
        ModeFlags.DosingModuleEnabled = false;
        ModeFlags.SectionCuttingEnabled = false;
        ModeFlags.ControlModuleInUse = false;
        // ModeFlags.PilotEnabled follows the Pilot work mode. It starts true and is cleared when Pilot is
        // off, and the heading source and the pilot error bar read it further down.
        ModeFlags.PilotEnabled = true;
        ModeFlags.UseCanBus = false;
        if (!_BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot)
        {
            ModeFlags.PilotEnabled = false;
        }
        //calculando si se usa el simulador
        ModeFlags.SimulatorEnabled = false;

        int antennaType;
        antennaType = _BackInfoPilot.BackInfoPilot.TypeAntena;
        // Antenna types above 4 select the simulator. The number used in the simulator file name
        // is the type minus 4, so type 6 loads the file with suffix 2.
        if (antennaType > 4)
        {
            //se selecciona un archivo soporte para el simulador

            bool changed;
            changed = false;
            // The simulator file is told it changed only when the antenna type differs from
            // PreviousAntennaType.
            if (PreviousAntennaType != antennaType)
            {
                changed = true;
            }

            //reviso el estado de autoref y continuar
            _NmeaUbloxComSms.NmeaUbloxComSms.Sim.AutoRef = _BackInfoPilot.BackInfoPilot.SimulatorAutoRef;
            // The two check boxes mirror the stored simulator continue and auto-reference
            // settings, so the UI shows what was loaded.
            CheckBox1.Checked = _BackInfoPilot.BackInfoPilot.SimulatorContinue;
            CheckBox2.Checked = _BackInfoPilot.BackInfoPilot.SimulatorAutoRef;

            //cargando el archivo para usar el simulador
            antennaType = antennaType - 4;
            // The simulator file name is a table string followed by the reduced antenna number.
            string simFile = StringTable.ee(1550419658) + antennaType.ToString();
            // The simulator counts as active only if its file loads. On failure the user is told
            // and ModeFlags.SimulatorEnabled stays false.
            if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.LoadFileForSimulator(simFile, changed))
            {
                ModeFlags.SimulatorEnabled = true;
                // The simulator reference is read only after the file has loaded.
                ReadSimulatorToReference();
            }
            else
            {
                string firstPart = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(15);
                string secondPart = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(169);

                // The error text joins two localized strings with a table string between them.
                MessageBox.MessageShow(StringTable.ee(1550427324),
                                   StringTable.ee(1550427346),
                                   _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490),
                                   firstPart + StringTable.ee(1550427391) + secondPart);
                ModeFlags.SimulatorEnabled = false;
            }
        }
        else
        {
            ModeFlags.SimulatorEnabled = false;
            // Without a simulator, the status text is cleared and any simulator stream reader
            // still held is disposed.
            statusLabel.Text = string.Empty;
            if (_NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar != null)
            {
                _NmeaUbloxComSms.NmeaUbloxComSms.Sim.StreamReaderVar.Dispose();
            }
        }
        // The simulator feed is enabled for a loaded simulator file or for CAN steer demo mode.
        // Demo mode sets Enable even when ModeFlags.SimulatorEnabled is false.
        _NmeaUbloxComSms.NmeaUbloxComSms.Sim.Enable = false;
        if (ModeFlags.SimulatorEnabled)
        {
            _NmeaUbloxComSms.NmeaUbloxComSms.Sim.Enable = true;
        }
        ModeFlags.ReplayActive = false;
        // DemoMode 1 sets ReplayActive. Further down, that forces the NMEA RS232 input and keeps
        // the heading source on GPS.
        if (_BackInfoCanSteer.BackInfoCanSteer.DemoMode == 1)
        {
            ModeFlags.ReplayActive = true;
            _NmeaUbloxComSms.NmeaUbloxComSms.Sim.Enable = true;
        }

        //Tipo de informacion de entrada
        AppState.ReadInfoGpsMode = _BackInfoPilot.BackInfoPilot.ModeReadInfoGps1;
        // Replay or a simulator overrides the configured input. For example, a configured
        // ISOBus2NmeaGPS input with the simulator on becomes Rs232Nmea, and the CAN bus is then
        // needed only if Pilot is on.
        if (ModeFlags.ReplayActive || ModeFlags.SimulatorEnabled)
        {
            AppState.ReadInfoGpsMode = BackInfoPilot.ModeReadInfoGps.Rs232Nmea;
        }
        // ModeFlags.UseCanBus later opens the CAN port in SetPortsState. It is needed for the NMEA 2000
        // GPS input or for the pilot.
        if ((AppState.ReadInfoGpsMode == BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS) || (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.Pilot))
        {
            ModeFlags.UseCanBus = true;
        }


        // Flow regulation uses the control module. Both proportional modes raise ModeFlags.DosingModuleEnabled and
        // ModeFlags.ControlModuleInUse, and only proportional2 with the Map set point can show the mini map.
        if (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveControlFlow)
        {
            // NoUse leaves the dosing and control flags false. The module is still enabled below,
            // because PulveControlFlow is on.
            switch (sectionSync.ValvuleRegModeWork1)
            {
                case ValvuleRegModeWork.proporcional:
                    ModeFlags.DosingModuleEnabled = true;
                    ModeFlags.ControlModuleInUse = true;
                    break;
                case ValvuleRegModeWork.proporcional2:
                    ModeFlags.DosingModuleEnabled = true;
                    ModeFlags.ControlModuleInUse = true;
                    switch (_BackInfoPilot.BackInfoPilot.VariModeConsigna)
                    {
                        case ModeConsigna.Map:
                            // The mini map is shown only when both AppState.MyMapProjectIsValid and AppState.IsJobOpen are
                            // true.
                            if (AppState.MyMapProjectIsValid && AppState.IsJobOpen)
                            {
                                miniMap.Visible = true;
                            }
                            break;
                    }
                    break;
                case ValvuleRegModeWork.NoUse:
                    break;
            }
            sectionCutPanel.UEnableModulo = true;
        }

        // Section cutting also uses the control module. MANUAL and AUTOREAL set up the
        // section count, the manual mask and the map's section use, while AUTOVIRTUAL and
        // MANUALVIRTUAL only set the count.
        if (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveCorteSections)
        {
            // Like flow control, any section mode reached here, NoUse included, still enables the
            // module after the switch.
            switch (sectionSync.SectionsModeWork1)
            {
                case SectionsModeWork.MANUAL:
                    ModeFlags.SectionCuttingEnabled = true;
                    ModeFlags.ControlModuleInUse = true;
                    sectionCutPanel.UCountSections = _BackInfoPilot.BackInfoPilot.SectionsCount;
                    sectionCutPanel.UpdateSetSectionsManual(_BackInfoPilot.BackInfoPilot.SectionsManualBackU16);

                    SectionFlags.UseActiveWidth = true;
                    _MachineGl.MachineGl.SectionsToUse = true;
                    _MapJobJr.MapJobJr.Setup.SectionsToUse = true;
                    break;
                case SectionsModeWork.AUTOREAL:
                    ModeFlags.SectionCuttingEnabled = true;
                    ModeFlags.ControlModuleInUse = true;

                    // When bit 3 of ModesJob is clear and bit 2 is set, the module's SectionsAuto
                    // decides between AUTOREAL and MANUAL. Any other combination forces AUTOREAL.
                    // For example, ModesJob 4 with SectionsAuto false gives MANUAL and leaves
                    // AutoSectionsEnabled false.
                    if ((_FuncionesRS232.CFuncionesRS232.IsBitSet((int)sectionSync.ModesJob, 3) == false) && (_FuncionesRS232.CFuncionesRS232.IsBitSet((int)sectionSync.ModesJob, 2) == true))
                    {
                        if (sectionCutPanel.InfoModule.SectionsAuto)
                        {
                            sectionCutPanel.UModeWork = SectionsModeWork.AUTOREAL;
                            ModeFlags.AutoSectionsEnabled = true;
                        }
                        else
                        {
                            sectionCutPanel.UModeWork = SectionsModeWork.MANUAL;
                        }
                    }
                    else
                    {
                        sectionCutPanel.UModeWork = SectionsModeWork.AUTOREAL;
                        ModeFlags.AutoSectionsEnabled = true;
                    }

                    sectionCutPanel.UCountSections = _BackInfoPilot.BackInfoPilot.SectionsCount;
                    sectionCutPanel.UpdateSetSectionsManual(_BackInfoPilot.BackInfoPilot.SectionsManualBackU16);
                    // The auto play section rule is turned on for this mode whichever UModeWork
                    // was chosen above.
                    AutoPlayState.SectionRuleEnabled = true;


                    SectionFlags.UseActiveWidth = true;
                    _MapJobJr.MapJobJr.Setup.SectionsToUse = true;
                    _MapJobJr.MapJobJr.ProcessSects.ModeAuto = true;
                    _MachineGl.MachineGl.SectionsToUse = true;


                    break;
                case SectionsModeWork.AUTOVIRTUAL:
                    sectionCutPanel.UCountSections = _BackInfoPilot.BackInfoPilot.SectionsCount;

                    break;
                case SectionsModeWork.MANUALVIRTUAL:
                    sectionCutPanel.UCountSections = _BackInfoPilot.BackInfoPilot.SectionsCount;

                    break;
                case SectionsModeWork.NoUse:
                    break;
            }
            sectionCutPanel.UEnableModulo = true;
        }


        // fixgen is checked outside the PulveCorteSections test, so it applies even when section
        // cutting is off. It does not enable the module or set ControlModuleInUse.
        if (sectionSync.SectionsModeWork1 == SectionsModeWork.fixgen)
        {
            sectionCutPanel.UCountSections = _BackInfoPilot.BackInfoPilot.SectionsCount;
            AutoPlayState.SectionRuleEnabled = true;
            SectionFlags.UseActiveWidth = true;

            _MapJobJr.MapJobJr.Setup.SectionsToUse = true;
            _MachineGl.MachineGl.SectionsToUse = true;
            _MapJobJr.MapJobJr.ProcessSects.ModeAuto = true;
        }

        // The module port is configured only when a flow or section mode enabled the module.
        // SetPortsState opens it later under the same condition.
        if (sectionCutPanel.UEnableModulo)
        {
            sectionCutPanel.PortConfig(_BackInfoPilot.BackInfoPilot.PortModuleNumber, _BackInfoPilot.BackInfoPilot.PortModuleSpeed);
        }

        if (!_BackInfoPilot.BackInfoPilot.PlayStopAutoEnable)
        {
            AutoPlayState.SectionRuleEnabled = false;
        }



        // Only the Gps and Pilot sources are handled. Any other value leaves the previous
        // AppState.HeadingSource in place. Pilot falls back to Gps when the pilot is off, or when
        // replay or the simulator is feeding positions.
        switch (_BackInfoPilot.BackInfoPilot.SourceHeading1)
        {
            case _BackInfoPilot.BackInfoPilot.SourceHeading.Gps:
                AppState.HeadingSource = _BackInfoPilot.BackInfoPilot.SourceHeading.Gps;

                break;
            case _BackInfoPilot.BackInfoPilot.SourceHeading.Pilot:
                AppState.HeadingSource = _BackInfoPilot.BackInfoPilot.SourceHeading.Pilot;
                if (ModeFlags.PilotEnabled == false || ModeFlags.ReplayActive == true || ModeFlags.SimulatorEnabled == true)
                {
                    AppState.HeadingSource = _BackInfoPilot.BackInfoPilot.SourceHeading.Gps;
                }
                break;
        }

        // The pilot distance is used only when both the pilot mode and the menu's pilot error bar
        // option are on.
        AppState.UsePilotDistance = false;
        if (ModeFlags.PilotEnabled && _BackInfoPilot.BackInfoPilot.Menu.ShowBarLightErrorModulePilot)
        {
            AppState.UsePilotDistance = true;
        }

        MinimumHeading = _BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst;
    }

    /// <summary>
    /// Copies the 16 configured section lengths into sectionSync as whole hundredths, then may
    /// rebuild AnchoLabor from them. SectionsLength must hold at least 16 entries.
    /// </summary>
    private void UpdateSectionWidths()
    {
        bool sumWidths = false;

        // Multiplying by 100 and casting to ushort truncates: 1.5 becomes 150 and 0.456 becomes
        // 45.
        sectionSync.AnchoLaborSect0 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[0] * 100.0f);
        sectionSync.AnchoLaborSect1 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[1] * 100.0f);
        sectionSync.AnchoLaborSect2 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[2] * 100.0f);
        sectionSync.AnchoLaborSect3 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[3] * 100.0f);
        sectionSync.AnchoLaborSect4 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[4] * 100.0f);
        sectionSync.AnchoLaborSect5 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[5] * 100.0f);
        sectionSync.AnchoLaborSect6 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[6] * 100.0f);
        sectionSync.AnchoLaborSect7 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[7] * 100.0f);
        sectionSync.AnchoLaborSect8 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[8] * 100.0f);
        sectionSync.AnchoLaborSect9 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[9] * 100.0f);
        sectionSync.AnchoLaborSect10 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[10] * 100.0f);
        sectionSync.AnchoLaborSect11 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[11] * 100.0f);
        sectionSync.AnchoLaborSect12 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[12] * 100.0f);
        sectionSync.AnchoLaborSect13 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[13] * 100.0f);
        sectionSync.AnchoLaborSect14 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[14] * 100.0f);
        sectionSync.AnchoLaborSect15 = (ushort)(_BackInfoPilot.BackInfoPilot.SectionsLength[15] * 100.0f);


        // Only fixgen and AUTOREAL rebuild the total working width. Every other mode keeps the
        // stored AnchoLabor.
        switch (sectionSync.SectionsModeWork1)
        {
            case _SectClassAux.SectionsModeWork.fixgen:
                sumWidths = true;
                break;
            case _SectClassAux.SectionsModeWork.AUTOREAL:
                sumWidths = true;
                break;
            case _SectClassAux.SectionsModeWork.NoUse:
                break;
            case _SectClassAux.SectionsModeWork.MANUAL:
                break;
        }
        if (sumWidths)
        {
            _BackInfoPilot.BackInfoPilot.AnchoLabor = 0;
            // Only the first SectionsCount lengths are summed, so SectionsCount must not exceed
            // the array length. For example, a count of 3 with lengths 1.5, 2.0 and 1.5 gives an
            // AnchoLabor of 5.0, and a count of 0 gives 0.
            for (int i = 0; i < _BackInfoPilot.BackInfoPilot.SectionsCount; i++)
            {
                _BackInfoPilot.BackInfoPilot.AnchoLabor += _BackInfoPilot.BackInfoPilot.SectionsLength[i];
            }
        }
    }

    private void HandleUnusedClick(object sender, EventArgs e)
    {
    }

    private void OnRotateItemClick(object sender, EventArgs e)
    {
        // The display is redrawn right after the item rotates, so the new item shows at once.
        KeyInfoGl6.RotateItem();
        UpdateDisplay(true);
    }

    private void OnToggleModeItemClick(object sender,
                  EventArgs e)
    {
        // The index moves to 1 only from 0 and only while the module is enabled. Any other case,
        // including an index already at 1, sets it back to 0.
        if (sectionCutPanel.UEnableModulo && KeyInfoGl7.ItemIndex == 0)
        {
            KeyInfoGl7.ItemIndex = 1;
        }
        else
        {
            KeyInfoGl7.ItemIndex = 0;
        }
        UpdateDisplay(true);
    }

    /// <summary>
    /// Empties the four stores a job uses: the map job lists, the line patterns, the flags and the
    /// curves.
    /// </summary>
    private void ClearAllLists()
    {
        _MapJobJr.MapJobJr.ClearAllLists();
        _LinePatron.LinePatron.ClearAllList();
        _FlagGl.FlagGl.ClearListBanderas();
        _CurvesMat.CurvesMat.ClearSystem();
    }

    /// <summary>
    /// Counts up from 0 and returns the first name whose job file is not yet in WorkDirectory. The
    /// name is a table prefix plus the index in a table format. The loop has no upper bound and
    /// exits only through the break.
    /// </summary>
    private string NextFreeFileName()
    {
        //buscando el nombre por defecto para grabar la labor
        string name = StringTable.ee(1550419679);
        bool searching = true;
        int index = 0;
        while (searching)
        {
            name = StringTable.ee(1550419685) + index.ToString(StringTable.ee(1550419701));
            string path = AppState.WorkDirectory + StringTable.ee(1550428136) + name + StringTable.ee(1550419707);
            if (!System.IO.File.Exists(path))
            {
                break;
            }
            index = index + 1;
        }

        return name;
    }

    private void OnToggleReferenceToGps(object sender, EventArgs e)
    {
        // The stored setting is flipped first and then copied to the map, so the two always agree
        // after this handler.
        _BackInfoPilot.BackInfoPilot.ShpJobToReferenceToGps = !_BackInfoPilot.BackInfoPilot.ShpJobToReferenceToGps;
        _MapJobJr.MapJobJr.ToReferenceToGps = _BackInfoPilot.BackInfoPilot.ShpJobToReferenceToGps;
    }

    private void OnSaveAndExit(object sender, EventArgs e)
    {
        // busyDepth counts nested busy sections. Here it is raised with a 200 ms pause before the
        // work and lowered at the end. ResetSession, called below, raises and lowers it again
        // inside this section.
        busyDepth = busyDepth + 1;
        Thread.Sleep(200);

        if (AppState.IsJobOpen)
        {
            // An open job is saved before the question is asked, so its lists and the seriInfo
            // data are written even if the user cancels the exit.
            _MapJobJr.MapJobJr.SaveListsToFileV1(true);
            seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);
        }
        _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
        sectionSync.SaveToRegistry();
        _BackInfoShpApp.BackInfoShpApp.SaveToRegistry();
        // The configuration has already been saved by this point, whether or not the user
        // confirms.
        if (ConfirmYesNoWithCode(_BackInfoPilot.BackInfoPilot.Idioma, 58, 8))
        {
            SetPortsState(false, false, false);
            IsAutoMode = true;
            // IsAutoMode is set before UpdateThread is joined, and IsBusy before ProcessingThread
            // is joined. Each Join blocks the UI thread until that thread ends, and only then is
            // the session reset and the form closed.
            UpdateThread.Join();
            this.IsBusy = true;
            this.ProcessingThread.Join();
            ResetSession();
            base.Close();
        }
        busyDepth = busyDepth - 1;
    }

    private void OnSaveFlagsClick(object sender, EventArgs e)
    {
        // A flag is added at CurveData.PointCurrentAverage and the whole flag list is written to the job file at
        // once.
        if (CheckOperationAllowed(false, false, false, true, !ModeFlags.UseVirtualAntenna, true, true, true))
        {
            // The flag is added before the save, so the written list includes it.
            _FlagGl.FlagGl.SumarBandera(CurveData.PointCurrentAverage);
            _FlagGl.FlagGl.SaveToFile1(_BackInfoPilot.BackInfoPilot.FileToJob);
        }
    }

    private void OnEmptyClick(object sender, EventArgs e)
    {
    }

    private void OnOpenCameraClick(object sender, EventArgs e)
    {
        //si se puede hacer la puesta de ref del pilot 
        if (_BackInfoPilot.BackInfoPilot.Pilot.EnableGetPatronGuideFromModule)
        {
            // When the pilot module can supply the guide pattern, this button handles that
            // pattern. Otherwise it launches the external camera program from the application
            // directory.
            busyDepth = busyDepth + 1;
            Thread.Sleep(200);

            // Each branch lowers busyDepth itself.
            switch (_BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
            {
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                    {
                        string question = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(419);
                        // A yes answer only marks the module pattern as requested and clears the
                        // pending job actions. A no changes nothing.
                        if (MessageDialogs.MostrarSiNo(question, StringTable.ee(1550419456)))
                        {
                            GuideFlags.PatternFromModuleRequested = true;
                            JobActions.ClearAll();
                        }
                        busyDepth = busyDepth - 1;
                    }
                    break;
                case _BackInfoPilot.BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                    // The Bezier path is sent only for curve guidance, and only with the ports
                    // closed around the transfer by SetBusyState.
                    if (MessageDialogs.MostrarSiNo(StringTable.ee(1550419539), StringTable.ee(1550419560)) && _BackInfoPilot.BackInfoPilot.TypeOfGuie == TypesPoint.TypeCuves.Curve)
                    {
                        SetBusyState(false, true);
                        SendBezierPath(411);
                        SetBusyState(true, true);
                    }
                    busyDepth = busyDepth - 1;
                    break;
                default:
                    busyDepth = busyDepth - 1;
                    break;
            }
        }
        else
        {
            // Any exception while launching the camera program is caught and shows a localized
            // error. A missing program file shows a different message.
            try
            {
                //se comprueba si exite el camara.exe y se ejecuta 
                if (System.IO.File.Exists(AppState.AppDirectory + StringTable.ee(1550419883)))
                {
                    TalkBar.CamaraOpen(AppState.AppDirectory + StringTable.ee(1550419883));
                    // After launching, the form asks for the camera to be moved and shows Panel1.
                    // OnCloseCamera hides it again.
                    this.CameraMoveRequested = true;
                    this.Panel1.Visible = true;
                }
                else
                {
                    ShowErrorMessageById(60, 54);
                }
            }
            catch
            {
                ShowErrorMessageById(60, 70);
            }
        }
    }

    private void OnAdvanceGuideClick(object sender, EventArgs e)
    {
        bool allowed = false;
        // The module restriction is passed as the negation of UEnableModulo and the pilot
        // restriction as the negation of ModeFlags.PilotEnabled, so these checks depend on the current
        // modes.
        if (CheckOperationAllowed(false, false, false, !sectionCutPanel.UEnableModulo, !ModeFlags.UseVirtualAntenna, true, !ModeFlags.PilotEnabled, true))
        {
            allowed = true;
        }

        if (allowed)
        {
            // The configured guide type picks the runner. Any other type does nothing.
            switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie)
            {
                case TypesPoint.TypeCuves.Lines:
                    RunLineGuidance();
                    break;
                case TypesPoint.TypeCuves.Curve:
                    RunCurveGuidance();
                    break;
                case TypesPoint.TypeCuves.Heading:
                    RunHeadingGuidance();
                    break;
            }
        }
        // AppState.RefreshIndicators is raised even when the action was refused.
        AppState.RefreshIndicators = true;
    }

    private void OnZoomOutClick(object sender, EventArgs e)
    {
        // Zoom is divided by ZoomMulti, and ZoomMax acts as the lower limit. With Zoom 10,
        // ZoomMulti 2 and ZoomMax 4, one click gives 5. The next click gives 2.5, which is raised
        // to 4.
        _BackInfoPilot.BackInfoPilot.Zoom = _BackInfoPilot.BackInfoPilot.Zoom / _BackInfoPilot.BackInfoPilot.ZoomMulti;
        if (_BackInfoPilot.BackInfoPilot.Zoom < _BackInfoPilot.BackInfoPilot.ZoomMax)
        {
            _BackInfoPilot.BackInfoPilot.Zoom = _BackInfoPilot.BackInfoPilot.ZoomMax;
        }
        // StateRatio and the map's general zoom follow the clamped value.
        StateRatio = _BackInfoPilot.BackInfoPilot.Zoom;
        _MapJobJr.MapJobJr.ZoomGeneral = StateRatio;
    }

    private void OnZoomInClick(object sender, EventArgs e)
    {
        // Zoom is multiplied by ZoomMulti, and ZoomMin acts as the upper limit. With Zoom 10,
        // ZoomMulti 2 and ZoomMin 30, two clicks give 20 and then 30 instead of 40.
        _BackInfoPilot.BackInfoPilot.Zoom = _BackInfoPilot.BackInfoPilot.Zoom * _BackInfoPilot.BackInfoPilot.ZoomMulti;
        if (_BackInfoPilot.BackInfoPilot.Zoom > _BackInfoPilot.BackInfoPilot.ZoomMin)
        {
            _BackInfoPilot.BackInfoPilot.Zoom = _BackInfoPilot.BackInfoPilot.ZoomMin;
        }
        StateRatio = _BackInfoPilot.BackInfoPilot.Zoom;
        _MapJobJr.MapJobJr.ZoomGeneral = StateRatio;
    }

    private void OnShowReportClick(object sender, EventArgs e)
    {
        // BusyCount is raised for the dialog and lowered after it. SetPortsState also writes
        // BusyCount: 0 when the CAN port opens and 1 when it closes.
        BusyCount++;
        busyDepth = busyDepth + 1;
        Thread.Sleep(200);

        ReportInfoMax7 report = new ReportInfoMax7();
        report.ListReport.Items.Clear();
        for (int i = 0; i < MessageQueue.Items.Count; i++)
        {
            string line = string.Empty;
            _GuruCom.GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E message;
            // Each queue item must be a boxed byte for this cast. It is then read as a steering
            // message enum value.
            message = (_GuruCom.GuruCom.AGC.AGC_MESSAGE_STEERING_MESSAGE_E)((byte)MessageQueue.Items[i]);
            string text = message.ToString();
            char[] separators = { '_' };
            string[] parts = text.Split(separators);
            for (int j = 0; j < parts.Length; j++)
            {
                // Only the parts after the fourth are kept, each preceded by a table separator. A
                // name A_B_C_D_E_F keeps E and F. A byte with no named enum member turns into its
                // number, giving one part and an empty suffix.
                if (j > 3)
                {
                    line = line + StringTable.ee(1550419897) + parts[j];
                }
            }
            // Each report line is the GlLabel4 text, the raw queue value and the kept name parts,
            // joined by a table separator.
            string[] pieces = { GlLabel4.Text, StringTable.ee(1550419905), MessageQueue.Items[i].ToString(), StringTable.ee(1550419905), line };
            line = string.Concat(pieces);
            report.ListReport.Items.Add(line);
        }

        report.ShowDialog();
        if (report.ResuRemoveItems)
        {
            // The queue is cleared only when the dialog reports that items should be removed.
            MessageQueue.Items.Clear();
        }
        report.Close();
        BusyCount--;
        busyDepth = busyDepth - 1;
    }

    private void OnOpenSettingsClick(object sender, EventArgs e)
    {
        // Settings cannot be opened while AutoPlayState.IsRecording is set.
        if (AutoPlayState.IsRecording == false)
        {
            busyDepth = busyDepth + 1;
            Thread.Sleep(200);

            // Ports close before the session is reset and the settings dialog opens. They reopen
            // only after the new configuration has been re-derived, so the port step sees fresh
            // module and CAN flags.
            SetPortsState(false, false, false);
            bool jobOpen = AppState.IsJobOpen;
            ResetSession();
            // The configuration is saved under the same key string that the settings dialog is
            // given, and it is read back from that key after the dialog.
            _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
            sectionSync.SaveToRegistry();
            _OtherConfPilot.OtherConfPilot settingsForm;
            settingsForm = new _OtherConfPilot.OtherConfPilot(StringTable.ee(1550427150));
            settingsForm.ShowDialog();
            settingsForm.Close();
            _BackInfoPilot.BackInfoPilot.GetInfoFromRegistry(StringTable.ee(1550427150), true);
            sectionSync.GetInfoFromRegistry();
            // ApplyWorkModes runs before ApplyConfiguration and before the ports reopen.
            ApplyWorkModes();
            ApplyConfiguration();
            RefreshModeDisplay();
            UpdatePanelsLayout();
            // ResetSession clears AppState.IsJobOpen, so the earlier value is restored here in order to
            // reload the job.
            AppState.IsJobOpen = jobOpen;
            if (AppState.IsJobOpen)
            {
                LoadWorkFromFile(_BackInfoPilot.BackInfoPilot.FileToJob, true, false);
            }
            else
            {
                ClearAllLists();
            }
            SetPortsState(true, true, true);
            busyDepth = busyDepth - 1;
        }
        else
        {
            ShowErrorMessageById(16, 59);
        }
    }

    /// <summary>
    /// Brackets a transfer. Calling it with open false raises busyDepth, pauses 200 ms and closes
    /// everything. Calling it with open true reopens everything and lowers busyDepth. Callers pair
    /// the two calls with the same countBusy, and a false countBusy leaves busyDepth alone.
    /// </summary>
    private void SetBusyState(bool open, bool countBusy)
    {
        if (open)
        {
            SetPortsState(true, true, true);
            if (countBusy)
            {
                busyDepth = busyDepth - 1;
            }
        }
        else
        {
            if (countBusy)
            {
                busyDepth = busyDepth + 1;
                Thread.Sleep(200);
            }
            SetPortsState(false, false, false);
        }
    }

    private void SetAllPorts(bool open)
    {
        SetPortsState(open, open, open);
    }

    private void SetPortsState(bool timerOn, bool gpsPortOn, bool modulePortsOn)
    {
        // The timer is stopped before any port changes and is started again only after every port
        // has been handled.
        if (!timerOn)
        {
            RefreshTimer.Enabled = false;
        }

        //el puerto del NmeaUbloxComSms
        if (gpsPortOn)
        {
            try
            {
                // The GPS port is opened only if it is not already open. Its input buffer is then
                // discarded, so earlier bytes are dropped.
                if (!NmeaMessages.serialPort1.IsOpen)
                {
                    NmeaMessages.serialPort1.Open();
                    NmeaMessages.serialPort1.DiscardInBuffer();
                }
            }
            catch
            {
                ShowErrorMessageById(36, 37);
            }
        }
        else
        {
            try
            {
                if (NmeaMessages.serialPort1.IsOpen)
                {
                    // Pending input is discarded before the port closes.
                    NmeaMessages.serialPort1.DiscardInBuffer();
                    NmeaMessages.serialPort1.Close();
                }
            }
            catch
            {
                ShowErrorMessageById(36, 150);
            }
        }

        //puerto del modulo de control
        if (sectionCutPanel.UEnableModulo && modulePortsOn)
        {
            try
            {
                sectionCutPanel.OpenPort();
            }
            catch
            {
                ShowErrorMessageById(149, 37);
            }
        }
        else
        {
            try
            {
                sectionCutPanel.ClosePort();
            }
            catch
            {
                ShowErrorMessageById(149, 37);
            }
        }

        //el puerto del modulo para el pilot             
        if (ModeFlags.UseCanBus && modulePortsOn)
        {
            try
            {
                // The CAN port is opened with the arguments 1 and 128 and a table string.
                // BusyCount becomes 0 only after the open succeeds.
                CanBus.OpenPort(1, 128, StringTable.ee(1550419927));
                BusyCount = 0;
            }
            catch
            {
                ShowErrorMessageById(149, 37);
            }
        }
        else
        {
            try
            {
                // BusyCount is set to 1 before ClosePort, so it changes even if the close throws.
                BusyCount = 1;
                CanBus.ClosePort(1);
            }
            catch
            {
                ShowErrorMessageById(149, 37);
            }
        }

        //puerto del flometro maestro
        if (masterFlowPort.EnableModulo && modulePortsOn)
        {
            try
            {
                // The master flow meter and the section switcher ports follow the same pattern:
                // open when enabled and requested, otherwise close.
                masterFlowPort.serialPort1.Open();
            }
            catch
            {
                ShowErrorMessageById(409, 37);
            }
        }
        else
        {
            try
            {
                masterFlowPort.serialPort1.Close();
            }
            catch
            {
                ShowErrorMessageById(409, 37);
            }
        }


        //puerto del interruptor de secciones
        if (_SwicherRs232Com.SwicherRs232Com.EnableModulo && modulePortsOn)
        {
            try
            {
                SwitcherComPort.serialPort1.Open();
            }
            catch
            {
                ShowErrorMessageById(408, 37);
            }
        }
        else
        {
            try
            {
                SwitcherComPort.serialPort1.Close();
            }
            catch
            {
                ShowErrorMessageById(408, 37);
            }
        }

        // Herramienta para controlar run app
        if (ToolMonitor.EnableModule)
        {
            if (modulePortsOn)
            {
                try
                {
                    ToolMonitor.serialPort1.Open();
                }
                catch
                {
                    ShowErrorMessageById(408, 37);
                }
            }
            else
            {
                try
                {
                    ToolMonitor.serialPort1.Close();
                }
                catch
                {
                    ShowErrorMessageById(408, 37);
                }
            }
        }

        if (timerOn)
        {
            RefreshTimer.Enabled = true;
        }
        // AppState.AllPortsClosed is true only when the timer, the GPS port and the module ports were all
        // asked to close.
        AppState.AllPortsClosed = true;
        if (timerOn || gpsPortOn || modulePortsOn)
        {
            AppState.AllPortsClosed = false;
        }
    }

    private void OnSendAsciiCommand(object sender, EventArgs e)
    {
        // Sends one fixed abbreviated ASCII command from the string table through the NMEA link.
        NmeaMessages.SendCommandAsciiAbbre(StringTable.ee(1550419943));
    }

    private void OnShowCamera(object sender, EventArgs e)
    {
        TalkBar.CamaraShow();
    }

    private void OnToggleCamera(object sender, EventArgs e)
    {
        // The camera is hidden only when it is visible. When it is not visible, an error message
        // is shown instead.
        if (TalkBar.IsCamaraVisible())
        {
            TalkBar.CamaraHide();
        }
        else
        {
            ShowErrorMessageById(69, 73);
        }
    }

    private void OnCloseCamera(object sender, EventArgs e)
    {
        TalkBar.CamaraClose();
        // Panel1, shown when the camera was launched, is hidden along with it.
        this.Panel1.Visible = false;
    }

    private void OnResetClick(object sender, EventArgs e)
    {
        ResetSession();
    }

    private void OnLoadListsClick(object sender, EventArgs e)
    {
        this.JobListsLoaded = _MapJobJr.MapJobJr.LoadListsFromFileV1(_BackInfoPilot.BackInfoPilot.FileToJob);
    }

    /// <summary>
    /// Saves the configuration, then closes and saves an open job with its guide patterns and any
    /// curves before clearing the lists. AppState.IsJobOpen is cleared first.
    /// </summary>
    private void ResetSession()
    {
        busyDepth = busyDepth + 1;
        Thread.Sleep(200);
        // Working and recording stop first, so the settings handler is no longer blocked by
        // IsRecording after a reset.
        AutoPlayState.IsWorking = false;
        AutoPlayState.IsRecording = false;
        _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
        sectionSync.SaveToRegistry();

        if (AppState.IsJobOpen)
        {
            // The job is marked closed and the GPS reference turned off before anything is
            // written. The map is then closed and the seriInfo data, the line pattern and the
            // heading pattern are saved to the job.
            AppState.IsJobOpen = false;
            _GpsHelperComun.GpsHelperComun.Status.ReferenceActive = false;
            _MapJobJr.MapJobJr.CloseMap();
            seriInfo.Save(_BackInfoPilot.BackInfoPilot.FileToJob);

            _LinePatron.LinePatron.SavePatronToFile(true);
            _LinePatron.LinePatron.SaveHeadToFile();

            // Parallel curve lists and the Bezier pattern are saved only when a curve exists.
            if (_CurvesMat.CurvesMat.Status.ThereIsCurve)
            {
                _CurvesMat.CurvesMat.ProccessFile.SaveListsParalellToFile(false, _BackInfoPilot.BackInfoPilot.FileToJob);
                SaveBezierPattern();
            }
        }
        // The lists are cleared and the drift reset even when no job was open.
        ClearAllLists();
        JobSession.Drift.Reset();
        AppState.RefreshIndicators = true;
        busyDepth = busyDepth - 1;
    }

    /// <summary>
    /// Leaving this override empty skips the base background painting, so the form's background is
    /// not erased before painting.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    private void OnMaximizeClick(object sender, EventArgs e)
    {
        base.WindowState = FormWindowState.Maximized;
        TalkBar.Show();
    }

    private void OnMapMouseDown(object sender, MouseEventArgs e)
    {
        // The map control gets the press first. If it handles it, nothing else happens.
        if (MapControl.ProcessMouseDown(e, true))
        {
            return;
        }
        if (e.Button != MouseButtons.None)
        {
            // With any button pressed and KeySimpleGl5 at index 0, the press position is recorded
            // and OffsetX and OffsetY are zeroed.
            if (KeySimpleGl5.ItemIndex == 0)
            {
                mouseDownX = e.X;
                mouseDownY = e.Y;
                OffsetX = 0;
                OffsetY = 0;
            }
        }
    }

    private void OnExportToUsbClick(object sender, EventArgs e)
    {
        busyDepth = busyDepth + 1;
        Thread.Sleep(200);

        // Each refusal below shows its message and lowers busyDepth before returning, so the
        // counter stays balanced on these paths.
        if (AppState.IsJobOpen == false)
        {
            MessageDialogs.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 25, 63);
            busyDepth = busyDepth - 1;
            return;
        }
        if (ConfirmYesNoWithCode(_BackInfoPilot.BackInfoPilot.Idioma, 25, 765) == false)
        {
            busyDepth = busyDepth - 1;
            return;
        }

        if (!System.IO.Directory.Exists(_BackInfoPilot.BackInfoPilot.DriveUSB))
        {
            MessageDialogs.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 25, 133);
            busyDepth = busyDepth - 1;
            return;
        }

        string targetDir = _BackInfoPilot.BackInfoPilot.DriveUSB + StringTable.ee(1550428136) + _BackInfoPilot.BackInfoPilot.FileToJob;
        // An existing folder on the USB drive is reused only after the user agrees.
        // CreateDirectory does nothing to a folder that already exists.
        if (System.IO.Directory.Exists(targetDir))
        {
            if (MessageDialogs.MostrarSiNo(_BackInfoPilot.BackInfoPilot.Idioma, 25, 708) == false)
            {
                busyDepth = busyDepth - 1;
                return;
            }
        }
        System.IO.Directory.CreateDirectory(targetDir);

        // Every file in WorkDirectory matching the job name plus a table pattern is copied,
        // overwriting files of the same name.
        string[] files = System.IO.Directory.GetFiles(AppState.WorkDirectory, _BackInfoPilot.BackInfoPilot.FileToJob + StringTable.ee(1550419964));
        foreach (string file in files)
        {
            string fileName = System.IO.Path.GetFileName(file);
            string source = file;
            string destination = targetDir + StringTable.ee(1550428136) + fileName;
            System.IO.File.Copy(source, destination, true);
        }
        busyDepth = busyDepth - 1;
    }

    private void OnGestionMapClick(object sender, EventArgs e)
    {
        if (AutoPlayState.IsRecording)
        {
            ShowErrorMessageById(16, 59);
        }
        else if (_LinePatron.LinePatron.Status.IsProcessLine || _LinePatron.LinePatron.Status.IsProcessHead)
        {
            ShowErrorMessageById(25, 495);
        }
        else
        {
            busyDepth = busyDepth + 1;
            Thread.Sleep(200);

            bool jobOpen = AppState.IsJobOpen;
            bool appLoaded = AppState.MyMapProjectIsValid;
            IsMapVisible = false;
            // Before the dialog, the map view is hidden, RetryCount set to 2 and all ports closed.
            // The job and app map states are kept so they can be restored afterwards.
            RetryCount = 2;
            SetPortsState(false, false, false);

            // The GPS reference from before the dialog is stored here and written back only when a
            // new job is created.
            TypesPoint.CPointD savedRef = new TypesPoint.CPointD(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude,
            _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude);

            ResetSession();
            MapManager.GestionMapPilotUpdate(StringTable.ee(1550419715), StringTable.ee(1550419733), jobOpen, false);
            MapManager.ShowDialog();

            GestionMapStates jobState = MapManager.ResuKeyGestionJob;
            GestionMapStates appState = MapManager.ResuKeyGestionApp;
            GestionMapStates rangeState = MapManager.ResuKeyGestionRange;
            string jobItem = MapManager.ResuItemSelectedJob;
            string appItem = MapManager.ResuItemSelectedApp;
            string rangeItem = MapManager.ResuItemSelectedRange;

            ApplyConfiguration();

            // Whole-screen drawing is on exactly when discrimination is off.
            _MapJobJr.MapJobJr.EnableAllScreen = !_BackInfoPilot.BackInfoPilot.DiscriminationEnable;

            _MapJobJr.MapJobJr.ZoomGeneral = StateRatio;

            switch (jobState)
            {
                // Every job choice, including a new job, has to pass the same operation check
                // first. A refused check leaves the lists as ResetSession left them.
                case GestionMapStates.New:
                    if (CheckOperationAllowed(false, false, true, true, true, true, true, true))
                    {
                        _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude = savedRef.X;
                        _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude = savedRef.Y;
                        StartNewWork(jobItem);
                    }
                    break;
                case GestionMapStates.Open:
                    if (CheckOperationAllowed(false, false, true, true, true, true, true, true))
                    {
                        LoadWorkFromFile(jobItem, true, true);
                        // The main timer then sets up the job's guidance, asking line or curve
                        // when the job holds both.
                        GuideFlags.RefreshRequested = true;
                    }
                    break;
                case GestionMapStates.Inerte:
                    // With no job chosen, a job that was open before the dialog is reloaded. If
                    // none was open, the lists are cleared.
                    if (jobOpen)
                    {
                        if (CheckOperationAllowed(false, false, true, true, true, true, true, true))
                        {
                            LoadWorkFromFile(_BackInfoPilot.BackInfoPilot.FileToJob, true, false);
                        }
                    }
                    else
                    {
                        ClearAllLists();
                    }
                    break;
            }

            // Only an opened range changes anything. Its name goes to seriInfo.
            switch (rangeState)
            {
                case GestionMapStates.Open:
                    seriInfo.SetNameRange(rangeItem);
                    break;
            }

            miniMap.ToReferenceToGps = false;

            // With no app map chosen, the previous app map file is reloaded, but only if one was
            // valid before the dialog. An opened map replaces MapAppFile first. Both loads use the
            // current GPS reference point.
            switch (appState)
            {
                case GestionMapStates.Inerte:
                    if (appLoaded)
                    {
                        if (CheckOperationAllowed(false, false, true, true, true, true, true, true))
                        {
                            _ShpAppJr.ShpAppJr.LoadListsFromFile(_BackInfoPilot.BackInfoPilot.MapAppFile,
                                                              false,
                                                              _GpsHelperComun.GpsHelperComun.Setup.GetPointRefCPoint());
                            AppState.MyMapProjectIsValid = true;
                        }
                    }
                    break;

                case GestionMapStates.Open:
                    if (CheckOperationAllowed(false, false, true, true, true, true, true, true))
                    {
                        _BackInfoPilot.BackInfoPilot.MapAppFile = appItem;
                        _ShpAppJr.ShpAppJr.LoadListsFromFile(_BackInfoPilot.BackInfoPilot.MapAppFile,
                                                        false,
                                                        _GpsHelperComun.GpsHelperComun.Setup.GetPointRefCPoint());
                        AppState.MyMapProjectIsValid = true;
                    }
                    break;
            }
            _BackInfoShpApp.BackInfoShpApp.GetInfoFromRegistry();
            AppState.RefreshIndicators = true;

            // ApplyWorkModes runs after the loads, so the mini map check sees the new
            // AppState.IsJobOpen and AppState.MyMapProjectIsValid.
            ApplyWorkModes();
            JobActions.ClearAll();

            busyDepth = busyDepth - 1;
            // busyDepth is lowered before the ports reopen.
            SetPortsState(true, true, true);
        }

        // This runs on every path, including the refused ones. Whenever an app map is valid, the
        // simulator reference is loaded from the map's central point, passed as Y, then X, with
        // altitude 0.
        if (AppState.MyMapProjectIsValid)
        {
            _SimuGPSsms.SimuGPSsms.LoadRef(new _GnssUtils.GnssUtils.LLApointD(_ShpAppJr.ShpAppJr.InfoMap.PointCentralGrade.Y,
                                                                           _ShpAppJr.ShpAppJr.InfoMap.PointCentralGrade.X,
                                                                           0));
        }
        // The counter is reset on every path through this handler.
        Counter1500Ms = 0;
    }
}
