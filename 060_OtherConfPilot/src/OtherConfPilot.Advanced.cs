/*
 * Click handlers for the OtherConfPilot form that edit settings held as static members of
 * BackInfoPilot and its nested classes (Timer, Rendering, Pilot, MyThreads, CurvesCreate,
 * CurvesMat, PanelsEnable). Numeric settings go through a modal CargarNum prompt: the handler
 * prefills it, reads Resu and ResuValue only after ShowDialog returns, converts the text with
 * Convert, and assigns the setting. Boolean settings are flipped in place, and the three curve
 * actions step around a fixed ring of enum values. After a change, the handler calls a
 * label-update method of the form, except the last two handlers, which set their button's text
 * themselves. The form keeps none of this state; every value lives in BackInfoPilot, so a change
 * here is seen wherever that class is read.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using _CargarNum;
using _MensajesPro;
using _BackInfoPilot;

namespace _OtherConfPilot
    {
    public partial class OtherConfPilot : Form
        {

		#region Main
        #region Nmea2k
        /// <summary>
        /// Sets Timer.SendMsnNmea2KFastMs from a typed number. This is the numeric pattern used
        /// throughout: open the prompt, accept only a confirmed non-empty entry, convert it, and
        /// keep the old value if conversion throws. The prompt's starting text comes from
        /// ActionButton89's Tag, not from the setting itself.
        /// </summary>
        private void OnNmeaFastMsClick(object sender, EventArgs e)
            {
            // Every prompt in this form uses the same Labels.au key for its caption, so only the
            // prefilled text tells the prompts apart.
            CargarNum cn = new CargarNum(Labels.au(-2057177031), ActionButton89.Tag.ToString());
            // ShowDialog blocks until the prompt is closed, so Resu and ResuValue are final when
            // they are read below.
            cn.ShowDialog();
            // A cancelled prompt (Resu not true) or an empty entry skips both the assignment and
            // the label update, leaving the setting unchanged.
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    // Convert.ToInt32 parses with the current culture. "250" gives 250. "2.5" or
                    // "abc" throws FormatException, and "3000000000" throws OverflowException. In
                    // each failing case the assignment never happens, so the previous value stays.
                    BackInfoPilot.Timer.SendMsnNmea2KFastMs = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    // Messages 151 and 152 are shown in the language selected by
                    // BackInfoPilot.Idioma. The catch does not return, so UpdateTimerLabels below
                    // still runs after a failed conversion.
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                // Reached for every accepted, non-empty entry, whether it converted or not.
                UpdateTimerLabels();
                }
            cn.Close();
            }
        
        /// <summary>
        /// Same flow as the FastMs handler, for Timer.SendMsnNmea2KGpdMs, with the prompt prefilled
        /// from ActionButton90's Tag.
        /// </summary>
        private void OnNmeaGpdMsClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), ActionButton90.Tag.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.Timer.SendMsnNmea2KGpdMs = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateTimerLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Flips GradeEnableWithSpeed on each click; two clicks restore the original value.
        /// </summary>
        private void OnGradeEnableWithSpeedClick(object sender, EventArgs e)
            {
            BackInfoPilot.GradeEnableWithSpeed = !BackInfoPilot.GradeEnableWithSpeed;
            UpdateSettingsLabels();
            }
        
        /// <summary>
        /// Edits GradeSpeedMin as a float, prefilled from ActionButton91's Tag. Unlike the timer
        /// handlers, UpdateSettingsLabels is called after the final Close, so it runs even when the
        /// prompt is cancelled.
        /// </summary>
        private void OnGradeSpeedMinClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), ActionButton91.Tag.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    // Convert.ToSingle follows the current culture's decimal and group separators.
                    // Under a culture whose decimal mark is a comma, "1,5" gives 1.5, while "1.5"
                    // is read with '.' as a group separator and gives 15.
                    BackInfoPilot.GradeSpeedMin = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                }
            cn.Close();
            UpdateSettingsLabels();
            }

        /// <summary>
        /// Flips ToUse3DigitForLong and redraws the settings labels.
        /// </summary>
        private void OnUse3DigitForLongClick(object sender, EventArgs e)
            {
            BackInfoPilot.ToUse3DigitForLong = !BackInfoPilot.ToUse3DigitForLong;
            UpdateSettingsLabels();
            }
        #endregion
        
        #region Rendering    
        /// <summary>
        /// Edits ExtendRectaAB as a float. The prompt is prefilled from the stored value itself
        /// through the fully qualified BackInfoPilot name, which is the same static class used on
        /// the assignment line.
        /// </summary>
        private void OnExtendRectaABClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.ExtendRectaAB.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.ExtendRectaAB = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                }
            cn.Close();
            // Called whether or not the entry was accepted, so these labels refresh even after a
            // cancel.
            UpdateGuideLineLabels();
            }

        /// <summary>
        /// Edits DelayStartToSyncGeneral as an integer. Text with a fraction such as "1.5" is
        /// rejected by Convert.ToInt32 and the old delay is kept.
        /// </summary>
        private void OnDelayStartToSyncClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.DelayStartToSyncGeneral.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.DelayStartToSyncGeneral = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateTimerLabels();
                }
            cn.Close();
            }


        /// <summary>
        /// The prompt shows Rendering.CameraVertAngleConst with six fixed decimals, so 0.25 is
        /// shown as "0.250000". The entry is stored as a float and UpdateRenderingLabels runs only
        /// for an accepted entry.
        /// </summary>
        private void OnCameraVertAngleClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst.ToString("0.000000"));
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.Rendering.CameraVertAngleConst = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateRenderingLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits Rendering.ZocaloMain1FontSize, shown with six decimals and stored as a float from
        /// the typed text.
        /// </summary>
        private void OnZocaloMain1FontSizeClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.Rendering.ZocaloMain1FontSize.ToString("0.000000"));
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.Rendering.ZocaloMain1FontSize = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateRenderingLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Same as the Main1 font-size handler, for Rendering.ZocaloMain2FontSize.
        /// </summary>
        private void OnZocaloMain2FontSizeClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.Rendering.ZocaloMain2FontSize.ToString("0.000000"));
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.Rendering.ZocaloMain2FontSize = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateRenderingLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits Timer.MsnWithoutOkTimeCountMsMax as an integer, prefilled from its current value.
        /// A failed parse keeps the previous maximum.
        /// </summary>
        private void OnMsnWithoutOkTimeMaxClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.Timer.MsnWithoutOkTimeCountMsMax.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.Timer.MsnWithoutOkTimeCountMsMax = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateTimerLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits Timer.SimUpdate as an integer, following the same accept, convert and
        /// keep-on-failure rule.
        /// </summary>
        private void OnSimUpdateClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.Timer.SimUpdate.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.Timer.SimUpdate = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateTimerLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Flips CuToUsedGradeGpsAlways; the name is used as it stands.
        /// </summary>
        private void OnCuToUsedGradeGpsAlwaysClick(object sender, EventArgs e)
            {
            BackInfoPilot.CuToUsedGradeGpsAlways = !BackInfoPilot.CuToUsedGradeGpsAlways;
            UpdateSettingsLabels();
            }
        #endregion
        
        #region Pilot
        /// <summary>
        /// Flips Pilot.EnableInfoFactory and redraws the settings labels.
        /// </summary>
        private void OnEnableInfoFactoryClick(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableInfoFactory = !BackInfoPilot.Pilot.EnableInfoFactory;
            UpdateSettingsLabels();
            }

        /// <summary>
        /// Flips ToolMonitorRunAppEnable. The port it pairs with is chosen separately in
        /// OnToolMonitorPortClick.
        /// </summary>
        private void OnToolMonitorRunAppClick(object sender, EventArgs e)
            {
            BackInfoPilot.ToolMonitorRunAppEnable = !BackInfoPilot.ToolMonitorRunAppEnable;
            UpdateSettingsLabels();
            }

        /// <summary>
        /// Flips EnableInfoThread. Unlike the other Pilot toggles, it calls
        /// RefreshPanelToggleLabels, the same method the DebugSteering panel toggles use.
        /// </summary>
        private void OnEnableInfoThreadClick(object sender, EventArgs e)
            {
            BackInfoPilot.EnableInfoThread = !BackInfoPilot.EnableInfoThread;
            RefreshPanelToggleLabels();
            }

        /// <summary>
        /// EnableCode1 through EnableCode5 are independent flags on Pilot. Each handler flips only
        /// its own flag.
        /// </summary>
        private void OnEnableCode1Click(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableCode1 = !BackInfoPilot.Pilot.EnableCode1;
            UpdateSettingsLabels();
            }

        private void OnEnableCode2Click(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableCode2 = !BackInfoPilot.Pilot.EnableCode2;
            UpdateSettingsLabels();
            }

        private void OnEnableCode3Click(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableCode3 = !BackInfoPilot.Pilot.EnableCode3;
            UpdateSettingsLabels();
            }
        
        /// <summary>
        /// Edits MyThreads.RenderSleep1 as an integer. Only an accepted entry reaches
        /// UpdateThreadLabels, even if its conversion failed.
        /// </summary>
        private void OnRenderSleep1Click(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.RenderSleep1.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.RenderSleep1 = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Same as RenderSleep1, for MyThreads.RenderSleep2.
        /// </summary>
        private void OnRenderSleep2Click(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.RenderSleep2.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.RenderSleep2 = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Same as RenderSleep1, for MyThreads.RenderSleep3.
        /// </summary>
        private void OnRenderSleep3Click(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.RenderSleep3.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.RenderSleep3 = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits MyThreads.AuxSleep1 as an integer, prefilled from its current value.
        /// </summary>
        private void OnAuxSleep1Click(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep1.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.AuxSleep1 = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Same as AuxSleep1, for MyThreads.AuxSleep2.
        /// </summary>
        private void OnAuxSleep2Click(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep2.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.AuxSleep2 = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Same as AuxSleep1, for MyThreads.AuxSleep3.
        /// </summary>
        private void OnAuxSleep3Click(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.AuxSleep3.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.AuxSleep3 = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits MyThreads.RenderCoresNumber as a byte.
        /// </summary>
        private void OnRenderCoresNumberClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.RenderCoresNumber.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    // Convert.ToByte accepts only whole numbers from 0 to 255. "4" gives 4, while
                    // "-1" or "300" throws OverflowException and shows the error message, leaving
                    // the count unchanged.
                    BackInfoPilot.MyThreads.RenderCoresNumber = Convert.ToByte(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits MyThreads.AuxCoresNumber with the same 0–255 byte range as RenderCoresNumber.
        /// </summary>
        private void OnAuxCoresNumberClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.AuxCoresNumber.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.AuxCoresNumber = Convert.ToByte(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits MyThreads.ProcessCoresNumber with the same 0–255 byte range as the other core
        /// counts.
        /// </summary>
        private void OnProcessCoresNumberClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.MyThreads.ProcessCoresNumber.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.MyThreads.ProcessCoresNumber = Convert.ToByte(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                UpdateThreadLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Flips MyThreads.MultiCoreEnable. It is redrawn with the thread labels, not the settings
        /// labels, matching the sleep and core-count handlers.
        /// </summary>
        private void OnMultiCoreEnableClick(object sender, EventArgs e)
            {
            BackInfoPilot.MyThreads.MultiCoreEnable = !BackInfoPilot.MyThreads.MultiCoreEnable;
            UpdateThreadLabels();
            }

        private void OnEnableCode4Click(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableCode4 = !BackInfoPilot.Pilot.EnableCode4;
            UpdateSettingsLabels();
            }
            
        private void OnEnableCode5Click(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableCode5 = !BackInfoPilot.Pilot.EnableCode5;
            UpdateSettingsLabels();
            }

        /// <summary>
        /// Flips Pilot.EnableLogMsnFFF8P30, which is the flag behind the log-message button.
        /// </summary>
        private void OnEnableLogMsnClick(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableLogMsnFFF8P30 = !BackInfoPilot.Pilot.EnableLogMsnFFF8P30;
            UpdateSettingsLabels();
            }

        /// <summary>
        /// Flips Pilot.EnableInfoDriftLine and redraws the settings labels.
        /// </summary>
        private void OnEnableInfoDriftLineClick(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableInfoDriftLine = !BackInfoPilot.Pilot.EnableInfoDriftLine;
            UpdateSettingsLabels();
            }
        #endregion

        #region CurvesCreate
        private void OnActionFirstClick(object sender, EventArgs e)
            {
            // Each click advances ActionFirst one step around a fixed four-state ring:
            // RoundVertex, Interpolate, CleanUnnecessaryPoints, None, then back to RoundVertex.
            // Four clicks return it to where it started. A value outside these four cases matches
            // no branch and stays as it is, though the labels still refresh.
            switch (BackInfoPilot.CurvesCreate.ActionFirst)
                {
                case BackInfoPilot.CurvesCreate.Actions.RoundVertex:
                    {
                    BackInfoPilot.CurvesCreate.ActionFirst = BackInfoPilot.CurvesCreate.Actions.Interpolate;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.Interpolate:
                    {
                    BackInfoPilot.CurvesCreate.ActionFirst = BackInfoPilot.CurvesCreate.Actions.CleanUnnecessaryPoints;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.CleanUnnecessaryPoints:
                    {
                    BackInfoPilot.CurvesCreate.ActionFirst = BackInfoPilot.CurvesCreate.Actions.None;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.None:
                    {
                    BackInfoPilot.CurvesCreate.ActionFirst = BackInfoPilot.CurvesCreate.Actions.RoundVertex;
                    break;
                    }
                }//swith
            RefreshCurvesCreateLabels();
            }
        
        /// <summary>
        /// Steps ActionSecond around the same four-value ring as ActionFirst. The three actions are
        /// separate settings, so cycling one never changes the others.
        /// </summary>
        private void OnActionSecondClick(object sender, EventArgs e)
            {
            switch (BackInfoPilot.CurvesCreate.ActionSecond)
                {
                case BackInfoPilot.CurvesCreate.Actions.RoundVertex:
                    {
                    BackInfoPilot.CurvesCreate.ActionSecond = BackInfoPilot.CurvesCreate.Actions.Interpolate;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.Interpolate:
                    {
                    BackInfoPilot.CurvesCreate.ActionSecond = BackInfoPilot.CurvesCreate.Actions.CleanUnnecessaryPoints;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.CleanUnnecessaryPoints:
                    {
                    BackInfoPilot.CurvesCreate.ActionSecond = BackInfoPilot.CurvesCreate.Actions.None;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.None:
                    {
                    BackInfoPilot.CurvesCreate.ActionSecond = BackInfoPilot.CurvesCreate.Actions.RoundVertex;
                    break;
                    }
                }//swith
            RefreshCurvesCreateLabels();

            }
        
        /// <summary>
        /// Steps ActionThird around the same ring. For example, starting from Interpolate, two
        /// clicks reach None and a third reaches RoundVertex.
        /// </summary>
        private void OnActionThirdClick(object sender, EventArgs e)
            {
            switch (BackInfoPilot.CurvesCreate.ActionThird)
                {
                case BackInfoPilot.CurvesCreate.Actions.RoundVertex:
                    {
                    BackInfoPilot.CurvesCreate.ActionThird = BackInfoPilot.CurvesCreate.Actions.Interpolate;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.Interpolate:
                    {
                    BackInfoPilot.CurvesCreate.ActionThird = BackInfoPilot.CurvesCreate.Actions.CleanUnnecessaryPoints;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.CleanUnnecessaryPoints:
                    {
                    BackInfoPilot.CurvesCreate.ActionThird = BackInfoPilot.CurvesCreate.Actions.None;
                    break;
                    }
                case BackInfoPilot.CurvesCreate.Actions.None:
                    {
                    BackInfoPilot.CurvesCreate.ActionThird = BackInfoPilot.CurvesCreate.Actions.RoundVertex;
                    break;
                    }
                }//swith
            RefreshCurvesCreateLabels();
            }
        
        /// <summary>
        /// Edits CurvesMat.TwoPointMaxDistance as a float. UpdateCurvesMatLabels runs after the
        /// final Close, so the labels redraw even when the entry is cancelled.
        /// </summary>
        private void OnTwoPointMaxDistanceClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.CurvesMat.TwoPointMaxDistance.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.CurvesMat.TwoPointMaxDistance = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                }
            cn.Close();
            UpdateCurvesMatLabels();
            }
        
        /// <summary>
        /// Edits CurvesMat.LinePointMaxDistance as a float, with the same unconditional label
        /// update as TwoPointMaxDistance.
        /// </summary>
        private void OnLinePointMaxDistanceClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.CurvesMat.LinePointMaxDistance.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.CurvesMat.LinePointMaxDistance = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                }
            cn.Close();
            UpdateCurvesMatLabels() ;
            }

        /// <summary>
        /// Edits CurvesCreate.EdgeRoundingMinAngle. Unlike the other numeric handlers, the typed
        /// number is transformed before it is stored, and the prompt is prefilled with the stored
        /// value as it stands.
        /// </summary>
        private void OnEdgeRoundingMinAngleClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.CurvesCreate.EdgeRoundingMinAngle.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    // The float parsed from the text is passed to GeometryGua.ConvertGradesToRad,
                    // and its result is cast to float. If the text fails to parse, the exception
                    // occurs before the conversion call and nothing is stored.
                    float num=(float)_GeometryGuaja.GeometryGua.ConvertGradesToRad(Convert.ToSingle(cn.ResuValue));
                    _BackInfoPilot.BackInfoPilot.CurvesCreate.EdgeRoundingMinAngle = num;
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                }
            cn.Close();
            RefreshCurvesCreateLabels();
            }
        
        /// <summary>
        /// Edits CurvesCreate.EdgeRoundingRadius as a float. RefreshCurvesCreateLabels runs
        /// whatever the outcome of the prompt.
        /// </summary>
        private void OnEdgeRoundingRadiusClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.CurvesCreate.EdgeRoundingRadius.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.CurvesCreate.EdgeRoundingRadius = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                }
            cn.Close();
            RefreshCurvesCreateLabels();
            }

        /// <summary>
        /// Edits CurvesCreate.PassCountMax as an integer. Fractional text is rejected and the old
        /// count kept.
        /// </summary>
        private void OnPassCountMaxClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.CurvesCreate.PassCountMax.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.CurvesCreate.PassCountMax = Convert.ToInt32(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                }
            cn.Close();
            RefreshCurvesCreateLabels();
            }

        /// <summary>
        /// Flips CurvesMat.panelCruveMat and redraws the CurvesMat labels.
        /// </summary>
        private void OnPanelCruveMatClick(object sender, EventArgs e)
            {
            BackInfoPilot.CurvesMat.panelCruveMat = !BackInfoPilot.CurvesMat.panelCruveMat;
            UpdateCurvesMatLabels();
            }


        #endregion

        #region Panels

        /// <summary>
        /// Edits ZoomMulti as a float. RefreshZoomAndJobLabels runs only for an accepted, non-empty
        /// entry.
        /// </summary>
        private void OnZoomMultiClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.ZoomMulti.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.ZoomMulti = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                RefreshZoomAndJobLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits ZoomMax as a float. Nothing here compares it with ZoomMin, so each limit is stored
        /// as typed.
        /// </summary>
        private void OnZoomMaxClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.ZoomMax.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.ZoomMax = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                RefreshZoomAndJobLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Edits ZoomMin as a float, following the same pattern as ZoomMax.
        /// </summary>
        private void OnZoomMinClick(object sender, EventArgs e)
            {
            CargarNum cn = new CargarNum(Labels.au(-2057177031), _BackInfoPilot.BackInfoPilot.ZoomMin.ToString());
            cn.ShowDialog();
            if (cn.Resu == true && cn.ResuValue != string.Empty)
                {//entrada correcta
                try
                    {
                    BackInfoPilot.ZoomMin = Convert.ToSingle(cn.ResuValue);
                    }
                catch
                    {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    cn.Close();
                    }
                RefreshZoomAndJobLabels();
                }
            cn.Close();
            }

        /// <summary>
        /// Flips Pilot.EnableNumberInMsn and redraws the settings labels.
        /// </summary>
        private void OnEnableNumberInMsnClick(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableNumberInMsn = !BackInfoPilot.Pilot.EnableNumberInMsn;
            UpdateSettingsLabels();
            }

        #endregion

        #region Others
        /// <summary>
        /// Flips Rendering.VirtualAntennaCameraGradeGps and redraws the rendering labels.
        /// </summary>
        private void OnVirtualAntennaGradeGpsClick(object sender, EventArgs e)
            {
            BackInfoPilot.Rendering.VirtualAntennaCameraGradeGps = !BackInfoPilot.Rendering.VirtualAntennaCameraGradeGps;
            UpdateRenderingLabels();
            }

        private void OnToolMonitorPortClick(object sender, EventArgs e)
            {
            // PortFP is opened with the current port name and the number 38400 as its two
            // arguments.
            _CPorts.PortFP puertos = new _CPorts.PortFP(_BackInfoPilot.BackInfoPilot.ToolMonitorPortName, 38400);
            puertos.ShowDialog();
            // ResuPort is copied back however the dialog was closed, because no result flag is
            // checked, so whatever the dialog leaves in ResuPort becomes the new port name.
            _BackInfoPilot.BackInfoPilot.ToolMonitorPortName = puertos.ResuPort;
            puertos.Close();
            }

        #endregion
        #endregion
        
        #region DebugSteering
        /// <summary>
        /// Flips PanelsEnable.ControlGuie. The three DebugSteering toggles share
        /// RefreshPanelToggleLabels.
        /// </summary>
        private void OnControlGuieClick(object sender, EventArgs e)
            {
            BackInfoPilot.PanelsEnable.ControlGuie = !BackInfoPilot.PanelsEnable.ControlGuie;
            RefreshPanelToggleLabels();
            }
        
        /// <summary>
        /// Flips PanelsEnable.LogTest and redraws the panel toggles.
        /// </summary>
        private void OnLogTestClick(object sender, EventArgs e)
            {
            BackInfoPilot.PanelsEnable.LogTest = !BackInfoPilot.PanelsEnable.LogTest;
            RefreshPanelToggleLabels();
            }

        /// <summary>
        /// Flips PanelsEnable.SimulatorSteer and redraws the panel toggles.
        /// </summary>
        private void OnSimulatorSteerClick(object sender, EventArgs e)
            {
            BackInfoPilot.PanelsEnable.SimulatorSteer = !BackInfoPilot.PanelsEnable.SimulatorSteer;
            RefreshPanelToggleLabels();
            }
        #endregion

        #region zocalo
        /// <summary>
        /// Flips ShowBigMsnEnable. It is redrawn with RefreshZoomAndJobLabels rather than the
        /// settings labels.
        /// </summary>
        private void OnShowBigMsnClick(object sender, EventArgs e)
            {
            BackInfoPilot.ShowBigMsnEnable = !BackInfoPilot.ShowBigMsnEnable;
            RefreshZoomAndJobLabels();
            }
        #endregion

        #region Discriminacion
        /// <summary>
        /// Flips DiscriminationEnable and writes the button's caption directly instead of calling a
        /// label-update method. The caption is set after the flip, so it shows the new state.
        /// </summary>
        private void OnDiscriminationClick(object sender, EventArgs e)
            {
            BackInfoPilot.DiscriminationEnable = !BackInfoPilot.DiscriminationEnable;
            if (BackInfoPilot.DiscriminationEnable == true)
                {
                ActionButton142.Text = "On";
                }
            else
                {
                ActionButton142.Text = "Off";
                }
            }
        #endregion

        #region bGetPatronGuideFromModule
        /// <summary>
        /// Flips Pilot.EnableGetPatronGuideFromModule and sets ActionButton143's caption to "On" or
        /// "Off" to match the new value, without calling any label-update method.
        /// </summary>
        private void OnPatronGuideClick(object sender, EventArgs e)
            {
            BackInfoPilot.Pilot.EnableGetPatronGuideFromModule = !BackInfoPilot.Pilot.EnableGetPatronGuideFromModule;
            if (BackInfoPilot.Pilot.EnableGetPatronGuideFromModule == true)
                {
                ActionButton143.Text = "On";
                }
            else
                {
                ActionButton143.Text = "Off";
                }
            }
        #endregion
        
        
        }//class
    }//namespace
