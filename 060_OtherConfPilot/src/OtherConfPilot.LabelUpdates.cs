/*
 * Handlers and caption refreshers for a settings form whose buttons each show and edit one value
 * held in BackInfoPilot members. The Edit handlers open a CargarNum dialog seeded with the current
 * value as text, parse the returned text, write the result back into BackInfoPilot, and then call
 * a refresh method. The Toggle handlers flip a flag or a 0/1 mode the same way. The Update and
 * Refresh methods only read BackInfoPilot and write button Text, ForeColor or Tag, so each edit
 * must be followed by the matching refresh for the captions to show the new value.
 */
using _BackInfoPilot;
using _CargarNum;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace _OtherConfPilot
{
    public partial class OtherConfPilot : Form
    {
        /// <summary>
        /// Lets the user edit SpeedUmbralFsz through a numeric-entry dialog, then refreshes the
        /// settings captions, where ActionButton144 shows this value.
        /// </summary>
        private void EditSpeedThreshold(object sender, EventArgs e)
        {
            // The dialog is seeded with the value rounded to one decimal by the "0.0" format, so
            // 12.34 is offered as "12.3".
            CargarNum f = new CargarNum("Velocidad Umbral Velocímetro (Km/h)", BackInfoPilot.SpeedUmbralFsz.ToString("0.0"));
            f.ShowDialog();
            // The stored value changes only when the dialog reports a result in Resu; otherwise
            // the method just closes the dialog and refreshes.
            if (f.Resu)
            {
                // Empty text is skipped without a message; without this check Convert.ToSingle
                // would throw on "" and the error message would be shown.
                if (f.ResuValue != string.Empty)
                {
                    // Convert.ToSingle parses with the current culture, so the decimal separator
                    // the user types must match it; text it cannot parse throws, and the stored
                    // value stays as it was.
                    try {BackInfoPilot.SpeedUmbralFsz = Convert.ToSingle(f.ResuValue);}
                    catch
                    {
                        // On a parse failure the message identified by 151 and 152 is shown in the
                        // current language, and no retry is offered.
                        Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                        f.Close();
                    }
                }
            }
            f.Close();
            // The refresh runs on every path, including cancel and failure, so ActionButton144
            // always ends up showing whatever value is now stored.
            UpdateSettingsLabels();
        }
        //CONFIGURAR Create curve
        private void ToggleAddPointMode(object sender, EventArgs e)
        {
            // Flips MapShp.ModeAddPoint between 0 and 1 and sets the caption here directly; any
            // other mode value matches no case and is left unchanged, along with the caption.
            switch (BackInfoPilot.MapShp.ModeAddPoint)
            {
                case 0:
                    BackInfoPilot.MapShp.ModeAddPoint = 1;
                    ActionButton145.Text = "Map Image ON";
                    break;
                case 1:
                    BackInfoPilot.MapShp.ModeAddPoint = 0;
                    ActionButton145.Text = "Map Image OFF";
                    break;
            }

        }
        /// <summary>
        /// Flips UsePrevAsRef on CurvesCreate and then redraws the curve-creation captions so the
        /// button shows the new state.
        /// </summary>
        private void ToggleUsePrevAsRef(object sender, EventArgs e)
        {
            BackInfoPilot.CurvesCreate.UsePrevAsRef = !BackInfoPilot.CurvesCreate.UsePrevAsRef;
            RefreshCurvesCreateLabels();
        }

        /// <summary>
        /// Same dialog, parse and refresh sequence as EditSpeedThreshold, but for the integer
        /// Bezier segment count on CurvesMat.
        /// </summary>
        private void EditBezierSegmentCount(object sender, EventArgs e)
        {
            // The seed uses default ToString formatting, so the current integer is offered
            // unchanged.
            CargarNum f = new CargarNum("Numero de Segmento", BackInfoPilot.CurvesMat.BezierCountSegment.ToString());
            f.ShowDialog();
            if (f.Resu)
            {
                if (f.ResuValue != string.Empty)
                {
                    // Convert.ToInt32 accepts only whole numbers: "20" stores 20, while "20.5"
                    // throws and leads to the error message.
                    try {BackInfoPilot.CurvesMat.BezierCountSegment = Convert.ToInt32(f.ResuValue);}
                    catch
                    {
                        Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                        f.Close();
                    }
                }
            }
            f.Close();
            // UpdateCurvesMatLabels is the refresh that shows BezierCountSegment, on
            // ActionButton148.
            UpdateCurvesMatLabels();

        }
        /// <summary>
        /// Edits TwoPointMaxDistance on CurvesCreate. This is a different member from
        /// CurvesMat.TwoPointMaxDistance shown by UpdateCurvesMatLabels, so the curve-creation
        /// refresh follows instead.
        /// </summary>
        private void EditTwoPointMaxDistance(object sender, EventArgs e)
        {
            CargarNum f = new CargarNum("Two Point maximu Distance", BackInfoPilot.CurvesCreate.TwoPointMaxDistance.ToString());
            f.ShowDialog();
            if (f.Resu)
            {
                if (f.ResuValue != string.Empty)
                {
                    // A float such as "1.5" parses under a culture that uses a dot as the decimal
                    // separator; under a comma culture the same text is read differently or fails,
                    // depending on the culture's group separator.
                    try {BackInfoPilot.CurvesCreate.TwoPointMaxDistance = Convert.ToSingle(f.ResuValue);}
                    catch
                    {
                        Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                        f.Close();
                    }
                }
            }
            f.Close();
            // Called after the dialog closes, whether or not a value was stored.
            RefreshCurvesCreateLabels();
        }

        /// <summary>
        /// Edits LinePointMaxDistance on CurvesCreate with the same accept, empty-check, parse and
        /// refresh steps as the other Edit handlers.
        /// </summary>
        private void EditLinePointMaxDistance(object sender, EventArgs e)
        {
            CargarNum f = new CargarNum("Line Point maximu Distance", BackInfoPilot.CurvesCreate.LinePointMaxDistance.ToString());
            f.ShowDialog();
            if (f.Resu)
            {
                if (f.ResuValue != string.Empty)
                {
                    // A failed parse leaves LinePointMaxDistance unchanged and falls through to
                    // the catch below.
                    try { BackInfoPilot.CurvesCreate.LinePointMaxDistance = Convert.ToSingle(f.ResuValue);}
                    catch
                    {
                        Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                        f.Close();
                    }
                }
            }
            f.Close();
            // Redraws the curve-creation captions so the new distance is displayed.
            RefreshCurvesCreateLabels();

        }
        /// <summary>
        /// Flips the PatronGuiadoCurves panel-enable flag, then redraws the panel-toggle captions.
        /// </summary>
        private void ToggleCurvesGuidedPattern(object sender, EventArgs e)
        {
            BackInfoPilot.PanelsEnable.PatronGuiadoCurves = !BackInfoPilot.PanelsEnable.PatronGuiadoCurves;
            RefreshPanelToggleLabels();
        }
        /// <summary>
        /// Rewrites the guidance, threshold, machine-drawing and color captions from BackInfoPilot.
        /// Each caption is a fixed prefix joined to the value's ToString, so numbers without an
        /// explicit format use the current culture's default text.
        /// </summary>
        private void UpdateGuidanceLabels()
        {
            ActionButton01.Text = "Ancho Linea Tangente:" + BackInfoPilot.GuiaHeadAnchoLinea.ToString();
            ActionButton02.Text = "Color Linea Tangente:" + BackInfoPilot.GuiaHeadColorLinea.ToString();
            ActionButton03.Text = "Zoom Info Tangente:" + BackInfoPilot.GuiaHeadZoomInfo.ToString();
            ActionButton06.Text = "Ancho Linea Curvatura:" + BackInfoPilot.GuiaCurvaAnchoLinea.ToString();
            ActionButton05.Text = "Color Linea Curvatura:" + BackInfoPilot.GuiaCurvaColorLinea.ToString();
            ActionButton04.Text = "Zoom Info Curvatura:" + BackInfoPilot.GuiaCurvaZoomInfo.ToString();
            ActionButton14.Text = "Ancho Linea Paralela:" + BackInfoPilot.GuiaParallelAnchoLinea.ToString();
            ActionButton13.Text = "Color Linea Paralela:" + BackInfoPilot.GuiaParallelColorLinea.ToString();
            ActionButton12.Text = "Zoom Info Paralela:" + BackInfoPilot.GuiaParallelZoomInfo.ToString();
            // The distance captions append " m" after the value, so a threshold of 2.5 reads "Umbr
            // Dist P Min: 2.5 m".
            ActionButton15.Text = "Umbr Dist P Min: " + BackInfoPilot.UmbralCurveDistanceToPointMin.ToString() + " m";
            ActionButton19.Text = "Umbr Dist P Max: " + BackInfoPilot.UmbralCurveDistanceToPointMax.ToString() + " m";
            ActionButton11.Text = "Umbr Dist 2 Min: " + BackInfoPilot.UmbralCurveDistanceToRect.ToString() + " m";
            ActionButton16.Text = "Umbr Corr Grado:" + BackInfoPilot.UmbralCurveGradesToRect.ToString();
            ActionButton23.Text = "Umbr Dist 4 Min: " + BackInfoPilot.UmbralHeadDistanceToRect.ToString() + " m";
            ActionButton21.Text = "Umbr Dist P Min: " + BackInfoPilot.UmbralHeadDistanceToPointMin.ToString() + " m";
            ActionButton20.Text = "Umbr Dist P Max: " + BackInfoPilot.UmbralHeadDistanceToPointMax.ToString() + " m";
            ActionButton22.Text = "Umbr Corr Grado:" + BackInfoPilot.UmbralHeadGradesToRect.ToString();
            ActionButton33.Text = "Dis Mim Det 2 val: " + BackInfoPilot.DistanceMinimumTwoPoint.ToString() + " m";
            ActionButton57.Text = "Dis Max Det 2 val: " + BackInfoPilot.DistanceMaximumTwoPoint.ToString() + " m";
            ActionButton36.Text = "Dis Mim Det Act Par: " + BackInfoPilot.DesDistanceRectToPoint.ToString() + " m";
            // Each of the five flags checked here colors its button green when true and red when
            // false; these buttons show state only through ForeColor, not text.
            if (BackInfoPilot.GuieCorrectionA){ActionButton17.ForeColor = Color.Green;}
            else { ActionButton17.ForeColor = Color.Red; }
            if (BackInfoPilot.GuieCorrectionB){ActionButton18.ForeColor = Color.Green;}
            else { ActionButton18.ForeColor = Color.Red; }
            if (BackInfoPilot.GuieModoA) {ActionButton26.ForeColor = Color.Green;}
            else {ActionButton26.ForeColor = Color.Red; }
            if (BackInfoPilot.GuieModoB) {ActionButton25.ForeColor = Color.Green;}
            else {ActionButton25.ForeColor = Color.Red; }
            if (BackInfoPilot.GuieModoC) {ActionButton24.ForeColor = Color.Green;}
            else {ActionButton24.ForeColor = Color.Red; }
            // The three GuieControlDouble values are shown with default formatting and no unit.
            ActionButton27.Text = "Umbr Dbl D M:" + BackInfoPilot.GuieControlDoubleA.ToString();
            ActionButton29.Text = "Umbr Dbl P M:" + BackInfoPilot.GuieControlDoubleB.ToString();
            ActionButton28.Text = "Umbr Dbl Ant M:" + BackInfoPilot.GuieControlDoubleC.ToString();
            ActionButton31.Text = "Difer gir antnen-ref: " + BackInfoPilot.DistanceOutReference.ToString() + " m";
            ActionButton32.Text = "Fact Pos dif real-pilot: " + BackInfoPilot.FactorPositionMachine.ToString() + " m";
            ActionButton30.Text = "Sect 3D Center %Y: " + BackInfoPilot.CenterRotationImagesPorcentY.ToString() + " m";
            // "0.000###" keeps at least three and at most six decimals: 0.5 shows as "0.500", and
            // 0.1234567 rounds to "0.123457".
            ActionButton34.Text = "Fact Min Ang ND:" + BackInfoPilot.FactorAjusteDiscriminacion.ToString("0.000###");
            // "0.00##" keeps two to four decimals, so an alpha of 1 shows as "1.00" and 0.12345 as
            // "0.1235".
            ActionButton35.Text = "Map Alpha Color:" + BackInfoPilot.MapShpAlfa.ToString("0.00##");
            ActionButton82.Text = "Color Pol In Process:" + BackInfoPilot.ColorPalygonInProcess.ToString();
            ActionButton37.Text = "Porcent R H:" + BackInfoPilot.PercentageScreenAlfaH.ToString();
            ActionButton38.Text = "Porcent R V:" + BackInfoPilot.PercentageScreenAlfaV.ToString();
            ActionButton39.Text = "Alfa NoZolapa Y:" + BackInfoPilot.AlfaPositionY.ToString();
            ActionButton81.Text = "Color NoZolapado:" + BackInfoPilot.ColorNoZolapado.ToString();
            ActionButton40.Text = "Ancho PF Extra Des Depend:" + BackInfoPilot.DesAngular.ToString();
            // The three machine alpha values share the "0.00##" format used for the map alpha
            // above.
            ActionButton47.Text = "Ali T:" + BackInfoPilot.MachineAlfaTractor.ToString("0.00##");
            ActionButton43.Text = "Ali B:" + BackInfoPilot.MachineAlfaBar.ToString("0.00##");
            ActionButton45.Text = "Ali TR:" + BackInfoPilot.MachineAlfaTriangle.ToString("0.00##");
            ActionButton44.Text = "Col B:" + BackInfoPilot.MachineColorBar.ToString();
            ActionButton79.Text = "Col Bb " + BackInfoPilot.MachineColorBarB.ToString();
            // The Tag keeps the value itself, not its text, so code that reads ActionButton79.Tag
            // gets MachineColorBarB's own type.
            ActionButton79.Tag = BackInfoPilot.MachineColorBarB;
            ActionButton48.Text = "Col T:" + BackInfoPilot.MachineColorTractor.ToString();
            ActionButton46.Text = "Col Tr:" + BackInfoPilot.MachineColorTriangle.ToString();
            ActionButton54.Text = "SWA Factor:" + BackInfoPilot.SoftTurnFactor.ToString();
            ActionButton55.Text = "SWA Muestras:" + BackInfoPilot.SoftTurnCount.ToString();
            ActionButton84.Text = "Col Brillante " + BackInfoPilot.ColorBackgroundDay.ToString();
            // Unlike ActionButton79, the day and night background buttons store the value's string
            // in Tag, so these Tags hold text.
            ActionButton84.Tag = BackInfoPilot.ColorBackgroundDay.ToString();
            ActionButton83.Text = "Col Noche " + BackInfoPilot.ColorBackgroundNight.ToString();
            ActionButton83.Tag = BackInfoPilot.ColorBackgroundNight.ToString();
            // The discrimination flag is shown as ON or OFF text rather than by color.
            if (BackInfoPilot.DiscriminationEnable){ ActionButton142.Text = "Discrimin ON";}
            else{ActionButton142.Text = "Discrimin OFF"; }
        }
        /// <summary>
        /// Refreshes the virtual-cut captions: three flags become text, and three numeric settings
        /// are shown in the caption and also kept in Tag as the value itself.
        /// </summary>
        private void UpdateCorVirLabels()
        {
            if (BackInfoPilot.MapJobEnableMarkAnticipo) { ActionButton73.Text = "Use MarkAnticipo";}
            else{ ActionButton73.Text = "Not MarkAnticip";}
            if (BackInfoPilot.EnableSecctionOffWithPlayModeManual){ ActionButton80.Text = "Turn ON in Manual";}
            else {ActionButton80.Text = "Not ON in Manual";}
            if (BackInfoPilot.CorVirProEnableAngularComponent){ ActionButton74.Text = "Use Angle Comp";}
            else {ActionButton74.Text = "Not Angle Comp";}
            ActionButton85.Text = "Div Corr. Virtual " + BackInfoPilot.CorVirCountDivisionSeccion.ToString();
            // Tag keeps the section-division count so it can be read back from the button without
            // parsing the caption.
            ActionButton85.Tag = BackInfoPilot.CorVirCountDivisionSeccion;
            ActionButton87.Text = "Factor AdjunstAng DEreal " + BackInfoPilot.MapJobFactorAjustmentSpeedAngular.ToString();
            // The two angular-speed adjustment factors, one from MapJob and one from CuMa, are
            // each shown and mirrored in Tag the same way.
            ActionButton87.Tag = BackInfoPilot.MapJobFactorAjustmentSpeedAngular;
            ActionButton86.Text = "Factor AdjunstAng Misur " + BackInfoPilot.CuMaFactorAjustmentSpeedAngular.ToString();
            ActionButton86.Tag = BackInfoPilot.CuMaFactorAjustmentSpeedAngular;
        }
        /// <summary>
        /// Refreshes the general settings captions, turning each boolean into a pair of alternative
        /// texts and each number into a prefix plus value.
        /// </summary>
        private void UpdateSettingsLabels()
        {
            if (BackInfoPilot.SectionsToUse)
            {
                ActionButton58.Text = "Sect Used  ON";
            }
            else
            {
                ActionButton58.Text = "Sect Used  OFF";
            }
            if (BackInfoPilot.SectionsEnablePaint)
            {
                ActionButton59.Text = "Sect Renderice";
            }
            else
            {
                ActionButton59.Text = "Sect Not Render.";
            }
            // The GPS and device time adjustments are shown with a " min" suffix and default
            // formatting.
            ActionButton63.Text = "Issue Time GPS: " + BackInfoPilot.HoraAjusteGPS.ToString() + " min";
            ActionButton64.Text = "Issue Time Pilot: " + BackInfoPilot.HoraAjusteDevice.ToString() + " min";
            if (BackInfoPilot.FilterSpeedZeroEnable){ ActionButton65.Text = "Enable In Speed=Zero";}
            else { ActionButton65.Text = "Not In Speed=Zero";}
            // This caption shows SpeedUmbralMin; the value edited by EditSpeedThreshold,
            // SpeedUmbralFsz, appears on ActionButton144 further down.
            ActionButton66.Text = "Velocidad Umbral k/h: " + BackInfoPilot.SpeedUmbralMin.ToString("0.0") + " Km";
            if (BackInfoPilot.VariPanelConsignaManualEnable){ ActionButton69.Text = "ConsManual habilit";}
            else {ActionButton69.Text = "ConsManual deshabilit";}
            ActionButton71.Text = "Sections OverPorcentMin:" + BackInfoPilot.SectionsOverPorcentMin.ToString();
            ActionButton72.Text = "Dist trama Vehicle: " + BackInfoPilot.CuMaDistanceToAdd.ToString() + "m ";
            ActionButton75.Text = "Sp An OffsetIndex:" + BackInfoPilot.CuMaSpAnOffsetIndex.ToString();
            ActionButton76.Text = "Sp An SampleCount:" + BackInfoPilot.CuMaSpAnAverageCount.ToString();
            ActionButton77.Text = "Sp Trayectory SampleCount:" + BackInfoPilot.CuMaTrayectoryAverageCount.ToString();
            // SpeedUmbralFsz is shown with one decimal, matching the format used to seed its edit
            // dialog.
            ActionButton144.Text = "Level Speed12" + BackInfoPilot.SpeedUmbralFsz.ToString("0.0") + " Km";
            if (BackInfoPilot.GradeEnableWithSpeed){        ActionButton92.Text = "Use GradeWithSpeed";}
            else {        ActionButton92.Text = "Not GradeWithSpeed";}
            // The formatted text is stored in Tag first and the caption is built from that Tag, so
            // both always carry the same text; a GradeSpeedMin of 3 gives "3.00" and "Grade Speed
            // Over 3.00 Km". Swapping these two lines would show the previous Tag.
            ActionButton91.Tag = BackInfoPilot.GradeSpeedMin.ToString("0.00##");
            ActionButton91.Text = "Grade Speed Over " + ActionButton91.Tag + " Km";
            if (BackInfoPilot.ToUse3DigitForLong){ActionButton93.Text = "Use 3 Digit long ";}
            else {ActionButton93.Text = "Not 3 Digit long ";}
            // The remaining flags each select one of two fixed captions; the Pilot flags cover
            // factory and drift-line message sending, the five codes, message numbering, logging
            // and the guide-pattern source.
            if (BackInfoPilot.CuToUsedGradeGpsAlways) {  ActionButton104.Text = "use Grade COG-GPS Always";}
            else { ActionButton104.Text = "Not use Grade COG-GPS Always"; }
            //B B Enable MSN FC
            if (BackInfoPilot.Pilot.EnableInfoFactory){ ActionButton105.Text = "Send FC = Factory";}
            else { ActionButton105.Text = "Not Send FC = Factory"; }
            //B B Show or not msn FC
            if (BackInfoPilot.Pilot.EnableInfoDriftLine){ ActionButton121.Text = "Send FC = LineaDesplazada";}
            else { ActionButton121.Text = "Not Send FC = LineaDesplazada"; }
            if (BackInfoPilot.ToolMonitorRunAppEnable) { ActionButton106.Text = "ON Tool RunApp";}
            else { ActionButton106.Text = "OFF Tool RunApp"; }
            // String concatenation turns a null port name into empty text, so the caption is then
            // just "Name ".
            ActionButton137.Text = "Name " + BackInfoPilot.ToolMonitorPortName;
            if (BackInfoPilot.Pilot.EnableCode1){ ActionButton109.Text = "ON Code1";}
            else { ActionButton109.Text = "OFF Code1"; }
            if (BackInfoPilot.Pilot.EnableCode2){ ActionButton108.Text = "ON Code2";}
            else { ActionButton108.Text = "OFF Code2"; }
            if (BackInfoPilot.Pilot.EnableCode3){ ActionButton110.Text = "ON Code3";}
            else { ActionButton110.Text = "OFF Code3"; }
            if (BackInfoPilot.Pilot.EnableCode4){ ActionButton119.Text = "ON Code4";}
            else { ActionButton119.Text = "OFF Code4"; }
            if (BackInfoPilot.Pilot.EnableCode5){ ActionButton118.Text = "ON Code5";}
            else { ActionButton118.Text = "OFF Code5"; }
            if (BackInfoPilot.Pilot.EnableNumberInMsn){ ActionButton135.Text = "UseNumberInMsn";}
            else {  ActionButton135.Text = "NotUseNumberInMsn";}
            if (BackInfoPilot.Pilot.EnableLogMsnFFF8P30){ ActionButton120.Text = "Log Start";}
            else { ActionButton120.Text = "Log Stop";}
            // The caption tells whether the guide pattern is taken from the module or from CPilot.
            if (BackInfoPilot.Pilot.EnableGetPatronGuideFromModule){ ActionButton143.Text = "PatronGuideSource=Mod";}
            else { ActionButton143.Text = "PatronGuideSource=CPilot"; }
        }
        /// <summary>
        /// Shows each timer setting from BackInfoPilot.Timer with default formatting; only the fast
        /// send interval is also kept in Tag.
        /// </summary>
        private void UpdateTimerLabels()
        {
            ActionButton53.Text = "Timer Patton:" + BackInfoPilot.Timer.Patron.ToString();
            ActionButton51.Text = "PinterestJobMsc:" + BackInfoPilot.Timer.ShpJobMs.ToString();
            ActionButton52.Text = "Rmc Vtg FromMS:" + BackInfoPilot.Timer.RMCandVTG.ToString();
            ActionButton50.Text = "BarTimerLoopMsc:" + BackInfoPilot.Timer.BarMs.ToString();
            ActionButton49.Text = "SaveGuideJobSegm:" + BackInfoPilot.Timer.SaveMapJobSeg.ToString();
            ActionButton70.Text = "TimerUpdteCorteMs:" + BackInfoPilot.Timer.UpdateCorteAllMs.ToString();
            ActionButton89.Text = "Tim SendMsn FC Fast " + BackInfoPilot.Timer.SendMsnNmea2KFastMs.ToString();
            ActionButton89.Tag = BackInfoPilot.Timer.SendMsnNmea2KFastMs;
            ActionButton90.Text = "Tim SendMsn FC Gdp " + BackInfoPilot.Timer.SendMsnNmea2KGpdMs.ToString();
            // DelayStartToSyncGeneral is read directly from BackInfoPilot, not from the Timer
            // group, though it is listed with the timers.
            ActionButton95.Text = "Time Start Sncq Gner " + BackInfoPilot.DelayStartToSyncGeneral.ToString();
            ActionButton102.Text = "MsnNotOkTimeCountMsMax " + BackInfoPilot.Timer.MsnWithoutOkTimeCountMsMax.ToString();
            ActionButton103.Text = "Time Simulator " + BackInfoPilot.Timer.SimUpdate.ToString();
        }
        /// <summary>
        /// Refreshes the straight guide-line captions; the AB extension is shown with one to three
        /// decimals and " m", so 2 becomes "Ext AB 2.0 m".
        /// </summary>
        private void UpdateGuideLineLabels()
        {
            ActionButton09.Text = "Ancho Linea Guia Recta:" + BackInfoPilot.GuiaLineaAnchoLinea.ToString();
            ActionButton08.Text = "Color Linea Guia Recta:" + BackInfoPilot.GuiaLineaColorLinea.ToString();
            ActionButton07.Text = "Info Zoom Guia Recta:" + BackInfoPilot.GuiaLineaZoomInfo.ToString();
            ActionButton94.Text = "Ext AB " + BackInfoPilot.ExtendRectaAB.ToString("0.0##") + " m";
        }
        /// <summary>
        /// Refreshes the rendering captions; the camera angle and both font sizes use "0.0##", so
        /// 12 shows as "12.0".
        /// </summary>
        private void UpdateRenderingLabels()
        {
            ActionButton96.Text = "CameraVertAngle " + BackInfoPilot.Rendering.CameraVertAngleConst.ToString("0.0##");
            ActionButton98.Text = "Zocal Font Size 1 " + BackInfoPilot.Rendering.ZocaloMain1FontSize.ToString("0.0##");
            ActionButton97.Text = "Zocal Font Size 2 " + BackInfoPilot.Rendering.ZocaloMain2FontSize.ToString("0.0##");
            if (BackInfoPilot.Rendering.VirtualAntennaCameraGradeGps){ ActionButton136.Text = "Use COG-GPS Camera";}
            else {ActionButton136.Text = "Not use COG-GPS Camera";}
        }
        /// <summary>
        /// Refreshes the thread sleep and core-count captions, all formatted with "0.0##", so a
        /// core count of 4 appears as "4.0".
        /// </summary>
        private void UpdateThreadLabels()
        {
            ActionButton101.Text = "RenderSlepp1 " + BackInfoPilot.MyThreads.RenderSleep1.ToString("0.0##");
            ActionButton100.Text = "RenderSlepp2 " + BackInfoPilot.MyThreads.RenderSleep2.ToString("0.0##");
            ActionButton99.Text = "RenderSlepp3 " + BackInfoPilot.MyThreads.RenderSleep3.ToString("0.0##");
            ActionButton113.Text = "AuxSlepp1 " + BackInfoPilot.MyThreads.AuxSleep1.ToString("0.0##");
            ActionButton112.Text = "AuxSlepp2 " + BackInfoPilot.MyThreads.AuxSleep2.ToString("0.0##");
            ActionButton111.Text = "AuxSlepp3 " + BackInfoPilot.MyThreads.AuxSleep3.ToString("0.0##");
            ActionButton116.Text = "Render Cores Number " + BackInfoPilot.MyThreads.RenderCoresNumber.ToString("0.0##");
            ActionButton115.Text = "Aux Cores Number " + BackInfoPilot.MyThreads.AuxCoresNumber.ToString("0.0##");
            ActionButton114.Text = "Proc Cores Number " + BackInfoPilot.MyThreads.ProcessCoresNumber.ToString("0.0##");
            // The multi-core flag picks between two fixed captions.
            if (BackInfoPilot.MyThreads.MultiCoreEnable) { ActionButton117.Text = "MultiThreads Actived";}
            else { ActionButton117.Text = "MultiThreads not actived";}
        }
        /// <summary>
        /// Sets the add-point caption from MapShp.ModeAddPoint using the same 0/1 mapping as
        /// ToggleAddPointMode, but with different wording; any other mode leaves the caption
        /// untouched.
        /// </summary>
        private void UpdateAddPointButton()
        {
            switch (BackInfoPilot.MapShp.ModeAddPoint)
            {
                case 0: ActionButton145.Text = "OFF Add Map"; break;
                case 1: ActionButton145.Text = "ON Add Map"; break;
            }
        }
        /// <summary>
        /// Refreshes the mathematical-curve captions from CurvesMat, including the segment count
        /// edited by EditBezierSegmentCount.
        /// </summary>
        private void UpdateCurvesMatLabels()
        {
            ActionButton126.Text = "Max Disc Point " + BackInfoPilot.CurvesMat.TwoPointMaxDistance.ToString();
            ActionButton127.Text = "Max Disc Line " + BackInfoPilot.CurvesMat.LinePointMaxDistance.ToString();
            ActionButton148.Text = "N Segm Curv " + BackInfoPilot.CurvesMat.BezierCountSegment.ToString();
            // The panelCruveMat flag picks between the ON and OFF captions.
            if (BackInfoPilot.CurvesMat.panelCruveMat){ActionButton131.Text = "Matemátical ON";}
            else { ActionButton131.Text = "Matemátical OFF"; }
        }
    }
}
