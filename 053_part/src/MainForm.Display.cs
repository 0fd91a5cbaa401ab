/*
 * Refreshes the main form's on-screen keys and indicators from shared status objects: the GPS
 * helper, pilot settings, curve and line guidance, the section cut panel, the flow module and the
 * lot map. UpdateDisplay copies GPS quality, pass count, speed, area, tank level, time or
 * fertilizer, dose readings and unit images into the key controls, and for most keys the key's own
 * ItemIndex picks which value is shown. RefreshStatusIndicators updates the job, mini-map
 * reference and setpoint-mode indicators, and in Map mode shows or hides the mini map.
 * UpdateAuxPanelVisibility shows or hides the pilot keys. HandleMouseMove lets the map control
 * consume gestures first and otherwise records a drag offset. Besides the controls, UpdateDisplay
 * writes sectionSync.LevelTank and the lot map's Fertilizante.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;                      //Para Thread

public sealed partial class MainForm : System.Windows.Forms.Form
{

    #region NotiftyOpenGlBtnGl

    private void UpdateDisplay(bool userAction)
    {

        //Estado Gps QualityLetter-----------------
        KeyInfoGl1.UpdateDato_teclaFPGps(_GpsHelperComun.GpsHelperComun.Status.ThereIsComm, _GpsHelperComun.GpsHelperComun.Status.SignAvailable, _GpsHelperComun.GpsHelperComun.Status.QualityLetter.ToString(), (_GpsHelperComun.GpsHelperComun.Status.NumSV).ToString());

        //Estado Gps HDOP--------------------------
        KeyInfoGl2.UpdateDato_teclaFPDop(_GpsHelperComun.GpsHelperComun.Status.ThereIsComm, _GpsHelperComun.GpsHelperComun.Status.SignAvailable, _GpsHelperComun.GpsHelperComun.Status.HDOP.ToString());

        //Estado descarto PassConsiderate
        switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie)
        {
            // Curve guidance reads its pass count from CurvesMat. Any guide type not listed here
            // leaves GlControl.Text as it was.
            case TypesPoint.TypeCuves.Curve:
                GlControl.Text = _CurvesMat.CurvesMat.Status.Pass.ToString();
                break;
            case TypesPoint.TypeCuves.Lines:
            // Heading guidance shares the LinePatron pass counter.
            case TypesPoint.TypeCuves.Heading:
                GlControl.Text = _LinePatron.LinePatron.Status.Pass.ToString();
                break;
        }// switch (_BackInfoPilot.BackInfoPilot.TypeOfGuie)


        //------------------------------------------
        if (_BackInfoPilot.BackInfoPilot.SpeedManualEnableFuntion == true && _BackInfoPilot.BackInfoPilot.SpeedManualMode == true)
        {
            // Only indices 0 and 1 are switched to follow manual speed mode, so a key set to index
            // 2 (average speed) keeps that choice in both states.
            if (KeyInfoGl5.ItemIndex == 0)
            {
                KeyInfoGl5.ItemIndex = 1;
            }
        }
        else
        {
            if (KeyInfoGl5.ItemIndex == 1)
            {
                KeyInfoGl5.ItemIndex = 0;
            }
        }//if (_BackInfoPilot.BackInfoPilot.SpeedManualEnableFuntion == true &&......



        // Indices 0 and 1 both show the instantaneous speed with one decimal. Any index not listed
        // leaves the text unchanged.
        switch (KeyInfoGl5.ItemIndex)
        {
            case 0:
            case 1:
                KeyInfoGl5.Text = _GpsHelperComun.GpsHelperComun.Speed.Value.ToString(TypesPoint.NumberFormats.OneDecimal);
                break;
            case 2:
                KeyInfoGl5.Text = _GpsHelperComun.GpsHelperComun.Speed.Average.Value.ToString(TypesPoint.NumberFormats.OneDecimal);
                break;
        }
        //-------------------------------
        //---Tipo de area--------------
        if (KeyInfoGl6.ItemIndex == 0)
        {
            // Index 0 shows the lot's hectares. Every other index shows AreaData.AreaRate.
            KeyInfoGl6.Text = seriInfo.MainInfoCompu.LoteMap.Hectareas.ToString(TypesPoint.NumberFormats.OneDecimal);
        }
        else
        {
            KeyInfoGl6.Text = AreaData.AreaRate.ToString(TypesPoint.NumberFormats.OneDecimal);
        }//if (KeyInfoGl6.ItemIndex == 0)

        //-------------------------------

        //--------------------------------

        if (ModeFlags.DosingModuleEnabled)
        {
            // When both flags are set, the flow module branch runs last, so the MasterFlow tank
            // level wins.
            sectionSync.LevelTank = sectionCutPanel.InfoModule.LevelTank;
        }//if (ModeFlags.DosingModuleEnabled)

        if (ModeFlags.FlowModuleEnabled)
        {
            sectionSync.LevelTank = _MasterFlowRs232Com.MasterFlowRs232Com.Status.LevelTank;
        }//if (ModeFlags.FlowModuleEnabled)

        // The tank gauge is marked active when either flag is set, matching the two level
        // sources above.
        WaterTankGl.Update((ModeFlags.DosingModuleEnabled || ModeFlags.FlowModuleEnabled),
                    ModuleEnableFlags.TankLevelCheckEnabled,
                    (float)sectionSync.LevelTank, (float)_BackInfoPilot.BackInfoPilot.RegCapacityTank,
                    _BackInfoPilot.BackInfoPilot.WaterSupplyPorcentToleranceOK, _BackInfoPilot.BackInfoPilot.WaterSupplyPorcentToleranceMax);

        //------------------------------------------------

        //-----------------------------
        //-------------Tiempo------------------
        int wholeHours;
        // auron holds the fractional part of the hours value, then the minutes. Example: Tiempo
        // 2.75 gives wholeHours 2, auron 0.75 × 60 = 45 and the text "2:45".
        Single auron;

        switch (KeyInfoGl7.ItemIndex)
        {
            case 0:
                wholeHours = (int)(seriInfo.MainInfoCompu.LoteMap.Tiempo);
                auron = seriInfo.MainInfoCompu.LoteMap.Tiempo;
                auron = auron - wholeHours;
                auron = 60 * auron;
                KeyInfoGl7.Text = wholeHours.ToString() + ":" + auron.ToString("00");
                break;
            case 1:
                //Tn Fertilizante----------------------
                if (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveControlFlow)
                {
                    // Only with PulveControlFlow set, the section panel's Tn is copied into the
                    // lot map's Fertilizante, which the dose key's case 0 reads later in this
                    // method. The key then shows Tn × 1000; for example, 0.0125 shows "12.5".
                    // Without the flag the text is not touched.
                    seriInfo.MainInfoCompu.LoteMap.Fertilizante = sectionCutPanel.InfoMain.Tn;
                    //Gramos
                    auron = sectionCutPanel.InfoMain.Tn;
                    auron *= 1000;
                    KeyInfoGl7.Text = auron.ToString("F1");
                }//if (_BackInfoPilot.BackInfoPilot.ModesWorkSystem.PulveControlFlow)
                break;
        }//switch (KeyInfoGl7.ItemIndex)
        //------------------------------------
        //--------------------------------------

        UpdateAreaRate();

        // Index 0 shows the current dose. Any other index shows the target dose.
        switch (KeyInfoGl11.ItemIndex)
        {
            case 0:
                KeyInfoGl11.Text = AppState.CurrentDose.ToString("F1");
                break;
            default:
                KeyInfoGl11.Text = AppState.TargetDose.ToString("F1");
                break;
        }//switch (KeyInfoGl11.ItemIndex)

        // Gives the dose key the module-active state, the tolerance-check flag, the section
        // panel's RS232 failure flag, the current and target doses and the OK and max tolerance
        // percentages, before its text is chosen below.
        KeyInfoGl8.UpdateIndexColor_teclaFPModule((ModeFlags.DosingModuleEnabled || ModeFlags.FlowModuleEnabled),
                                            DoseToleranceState.ToleranceCheckEnabled, sectionCutPanel.StatusRs232.Fail,
                                            AppState.CurrentDose, AppState.TargetDose,
                                            _BackInfoPilot.BackInfoPilot.RegPorcentToleranceOK, _BackInfoPilot.BackInfoPilot.RegPorcentToleranceMax);

        switch (KeyInfoGl8.ItemIndex)
        {
            case 0:
                // Shows the lot map's Fertilizante × 1000; for example, 0.5 shows "500.0".
                KeyInfoGl8.Text = (seriInfo.MainInfoCompu.LoteMap.Fertilizante * 1000).ToString("F1");
                break;
            case 1:
                KeyInfoGl8.Text = AppState.CurrentDose.ToString("F1");
                break;
            case 2:
                // With neither flag set, the text is left as it was.
                if (ModeFlags.DosingModuleEnabled)
                {
                    // Here the dosing module takes precedence when both flags are set. This is the
                    // opposite of the tank level, where the flow module's value wins.
                    KeyInfoGl8.Text = sectionCutPanel.InfoModule.LxM.ToString("F1");
                }
                else if (ModeFlags.FlowModuleEnabled)
                {
                    KeyInfoGl8.Text = _MasterFlowRs232Com.MasterFlowRs232Com.Status.LxM.ToString("F1");
                }
                break;
            case 3:
                KeyInfoGl8.Text = AppState.AverageDose.ToString("F1");
                break;
        }//switch (KeyInfoGl8.ItemIndex)

        // Selects the unit image for the dose key. A unit other than Metric or Imperial keeps the
        // previous image.
        switch (seriInfo.MainInfoCompu.Varios.UnitToUseVar)
        {
            case _BackInfoPilot.BackInfoPilot.UnitToUse.Metric:
                KeyInfoGl8.ContentRightImgName0 = "C_L_H_M";
                break;
            case _BackInfoPilot.BackInfoPilot.UnitToUse.Imperial:
                KeyInfoGl8.ContentRightImgName0 = "C_Gal_H_A";
                break;
        }//switch (seriInfo.MainInfoCompu.Varios.UnitToUseVar)

        // teclaFPDispayLigth

        if (_BackInfoPilot.BackInfoPilot.ModeLightingMap == _BackInfoPilot.ModeLighting.Day)
        {
            // Day lighting selects item 0. Every other lighting mode selects item 1.
            KeySimpleGl7.ItemIndex = 0;
        }//if (_BackInfoPilot.BackInfoPilot.ModeLightingMap == _BackInfoPilot.ModeLighting.Day)
        else
        {
            KeySimpleGl7.ItemIndex = 1;
        }
    }//private void UpdateDisplay(bool userAction)

    #endregion NotiftyOpenGlBtnGl

    #region MouseFunctions


    //Eventos Mouse-------------------
    private void HandleMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //By pass por control de gestos
        if (MapControl.ProcessMouseMove(e, true))
        {
            // A move that the map control handles as a gesture does not change the drag offset.
            return;
        }//if (MapControl.ProcessMouseMove(e, true) == true)


        // -9999 in mouseDownX marks that no press point is stored. The offset is only tracked
        // while a button is held and KeySimpleGl5 is at index 0. It is measured from the press
        // point: a press at (100,50) and a move to (130,40) give OffsetX 30 and OffsetY -10.
        if ((e.Button != System.Windows.Forms.MouseButtons.None) && (mouseDownX != -9999) && (KeySimpleGl5.ItemIndex == 0))
        {
            OffsetX = e.X - mouseDownX;
            OffsetY = e.Y - mouseDownY;
        }//if 

    }//private void HandleMouseMove(............

    #endregion MouseFunctions
    #region NavegationWorkJob



    /// <summary>
    /// Updates the indicator keys that follow job, map and setpoint state.
    /// </summary>
    private void RefreshStatusIndicators()
    {
        UpdateKeyItemState();

        // The job key receives the open-job flag together with the job file from the pilot
        // settings.
        KeyInfoGl3.UpdateDato_teclaFP1_1teclaFPGestionMapas(AppState.IsJobOpen, _BackInfoPilot.BackInfoPilot.FileToJob);


        if (miniMap.ToReferenceToGps == true)
        {
            // The mini-map key is green while the mini map is referenced to the GPS and white
            // otherwise.
            KeySimpleGl44.NormalImgColor0 = _RenderingEngine.VertGradientColor.Green1;
        }
        else
        {
            KeySimpleGl44.NormalImgColor0 = _RenderingEngine.SolidColor.White;
        }//if (miniMap.ToReferenceToGps == true)


        //teclaFPCentro-----------------------------
        if (_BackInfoPilot.BackInfoPilot.VariModeConsigna == _BackInfoPilot.ModeConsigna.Manual)
        {
            // Manual setpoint mode shows "N" with sub-item 0. Every other mode shows "S" with
            // sub-item 1.
            KeyInfoGl10.Text = "N";
            KeyInfoGl10.SubItemIndex = 0;
        }
        else
        {
            KeyInfoGl10.Text = "S";
            KeyInfoGl10.SubItemIndex = 1;
        }//if (_BackInfoPilot.BackInfoPilot.VariModeConsigna == _BackInfoPilot.ModeConsigna.Manual)


        switch (_BackInfoPilot.BackInfoPilot.VariModeConsigna)
        {
            // In Manual mode only the button color changes; the mini map's visibility is left as
            // it is.
            case _BackInfoPilot.ModeConsigna.Manual:
                if (AppState.MyMapProjectIsValid == true)
                {
                    // A valid map project turns the map key white in Manual mode. An invalid one
                    // turns it gray.
                    KeyInfoGl9.NormalImgColor0 = _RenderingEngine.SolidColor.White;
                }
                else
                {
                    KeyInfoGl9.NormalImgColor0 = _RenderingEngine.VertGradientColor.Gray1;
                }//if (AppState.MyMapProjectIsValid == true)
                break;
            case _BackInfoPilot.ModeConsigna.Map:
                // In Map mode, a valid project shows the mini map and brings it to the front so no
                // other control covers it, and the map key turns green.
                if (AppState.MyMapProjectIsValid == true)
                {

                    //Pase esta proyecto de si de arriba
                    miniMap.Visible = true;
                    miniMap.BringToFront();

                    KeyInfoGl9.NormalImgColor0 = _RenderingEngine.VertGradientColor.Green1;
                }
                else
                {
                    // Hidden here only in Map mode; other modes keep whatever visibility was
                    // last set.
                    miniMap.Visible = false;
                    KeyInfoGl9.NormalImgColor0 = _RenderingEngine.VertGradientColor.Gray1;
                }//if (AppState.MyMapProjectIsValid == true)
                break;
            // Setpoint modes other than Manual and Map change neither the map key color nor the
            // mini map.
            default:
                break;
        }//switch (_BackInfoPilot.BackInfoPilot.VariModeConsigna)


    }//private void RefreshStatusIndicators()


    private void UpdateAuxPanelVisibility()
    {
        // With the pilot enabled, only KeySimpleGl33 is made visible and KeySimpleGl32 is enabled.
        // KeySimpleGl34 and KeySimpleGl35 are hidden when the pilot is disabled but are not shown
        // again here.
        if (ModeFlags.PilotEnabled == true)
        {
            KeySimpleGl33.Visible = true;
            KeySimpleGl32.Enabled = true;
        }
        else
        {
            KeySimpleGl33.Visible = false;
            KeySimpleGl34.Visible = false;
            KeySimpleGl35.Visible = false;

            KeySimpleGl32.Enabled = false;
        }//if (ModeFlags.PilotEnabled == true)


    }//private void UpdateAuxPanelVisibility()
    #endregion NavegationWorkJob

}//public sealed partial class MainForm : System.Windows.Forms.Form
