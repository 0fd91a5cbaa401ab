/*
 * Event handlers for a settings form that edit machine colours, guidance factors, timer periods
 * and feature flags held on the shared static BackInfoPilot object. The numeric and colour
 * handlers share one shape. Each reads the current value from the button that raised the event,
 * either from its Text after the colon or from its Tag. It then opens a modal picker pre-filled
 * with that value and, when the picker is accepted, converts the result and stores it into
 * BackInfoPilot. Boolean handlers flip a flag in place. Every handler that changes a setting then
 * calls the refresh routine for that setting's group, and parse failures are reported with message
 * ids 151 and 152 while the stored setting stays as it was.
 */
using System;
using System.Windows.Forms;

using System.Threading;

using System.Collections;                   //---- ArrayList
using System.Runtime.InteropServices;   //---     DLLImport

using _BackInfoPilot;

using _MensajesPro;

namespace _OtherConfPilot
{
    public partial class OtherConfPilot : Form
    {
        /// <summary>
        /// The caption is expected in "&lt;label&gt;:&lt;colour&gt;" form, and only the piece
        /// between the first and second colon pre-fills the picker. A caption with no colon throws
        /// IndexOutOfRangeException here, before any dialog opens, because this line is outside any
        /// try block.
        /// </summary>
        void PickMachineColorTractor(object sender, EventArgs e)
        {
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(ActionButton48.Text.Split(':')[1]);
            SC.ShowDialog();
            // The setting is stored only when the picker reports acceptance. Cancelling leaves
            // MachineColorTractor untouched, but the guidance refresh below still runs in both
            // cases.
            if (SC.ResuIsOk)
            {
                BackInfoPilot.MachineColorTractor = SC.ResuStringColor;
            }
            UpdateGuidanceLabels();
            // The picker's result properties are read before this Close, which runs only after
            // ShowDialog has returned.
            SC.Close();
        }
        /// <summary>
        /// Same flow as the tractor colour, but it reads its pre-fill from ActionButton46 and
        /// writes MachineColorTriangle.
        /// </summary>
        void PickMachineColorTriangle(object sender, EventArgs e)
        {
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(ActionButton46.Text.Split(':')[1]);
            SC.ShowDialog();
            if (SC.ResuIsOk)
            {
                BackInfoPilot.MachineColorTriangle = SC.ResuStringColor;
            }
            UpdateGuidanceLabels();
            SC.Close();
        }
        /// <summary>
        /// Same flow as the tractor colour, reading ActionButton44 and writing MachineColorBar.
        /// </summary>
        void PickMachineColorBar(object sender, EventArgs e)
        {
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(ActionButton44.Text.Split(':')[1]);
            SC.ShowDialog();
            if (SC.ResuIsOk)
            {
                BackInfoPilot.MachineColorBar = SC.ResuStringColor;
            }
            UpdateGuidanceLabels();
            SC.Close();
        }
        /// <summary>
        /// The numeric dialog is pre-filled with the caption text after the colon and is given
        /// digits, point and minus as its character set. For example, "Alfa:1.5" opens the dialog
        /// on "1.5".
        /// </summary>
        void EditAlfaTractor(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton47.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.-", _CadItem[1]);
            CN.ShowDialog();
            // Both checks are needed. An accepted dialog that returns an empty string would make
            // the conversion throw FormatException, so in that case the handler skips both the
            // store and the refresh.
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    // Convert.ToSingle parses with the current culture. Text such as "1-2" throws
                    // FormatException, jumps to the catch and leaves MachineAlfaTractor at its
                    // previous value.
                    BackInfoPilot.MachineAlfaTractor = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    // Every numeric handler in this file reports conversion errors with the same
                    // pair of message ids, passed together with the current language setting.
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                // This runs after a successful store and also after the error message, so an
                // accepted dialog always refreshes the guidance labels.
                UpdateGuidanceLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Same float edit as the tractor alfa, reading ActionButton45 and writing
        /// MachineAlfaTriangle.
        /// </summary>
        void EditAlfaTriangle(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton45.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.-", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.MachineAlfaTriangle = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateGuidanceLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Same float edit, reading ActionButton43 and writing MachineAlfaBar.
        /// </summary>
        void EditAlfaBar(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton43.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.-", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.MachineAlfaBar = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateGuidanceLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// The timer fields take whole numbers, so only digits are passed as the character set. A
        /// digit string above 2147483647, such as "3000000000", throws OverflowException inside
        /// Convert.ToInt32, and the same catch handles it.
        /// </summary>
        void EditTimerPatron(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton53.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.Timer.Patron = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                // Timer fields are refreshed through UpdateTimerLabels rather than the guidance
                // routine the colour and alfa handlers use.
                UpdateTimerLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit of Timer.ShpJobMs, pre-filled from ActionButton51.
        /// </summary>
        void EditShpJobMs(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton51.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.Timer.ShpJobMs = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateTimerLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit of Timer.RMCandVTG, pre-filled from ActionButton52.
        /// </summary>
        void EditRmcAndVtg(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton52.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.Timer.RMCandVTG = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateTimerLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit of Timer.BarMs, pre-filled from ActionButton50.
        /// </summary>
        void EditBarMs(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton50.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.Timer.BarMs = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateTimerLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit of Timer.SaveMapJobSeg, pre-filled from ActionButton49.
        /// </summary>
        void EditSaveMapJobSeg(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton49.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.Timer.SaveMapJobSeg = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateTimerLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Float edit that allows a minus sign and stores SoftTurnFactor. It refreshes through the
        /// guidance group even though the field is not a colour.
        /// </summary>
        void EditSoftTurnFactor(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton54.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.-", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.SoftTurnFactor = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateGuidanceLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit of SoftTurnCount. No range is applied here, so any value that Int32 can
        /// hold is stored.
        /// </summary>
        void EditSoftTurnCount(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton55.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.SoftTurnCount = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateGuidanceLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Opens the configuration form modally and closes it once it returns. Nothing is read back
        /// from it in this handler.
        /// </summary>
        void OpenUbloxConfForm(object sender, EventArgs e)
        {
            _UbloxConf.UbloxConf a = new _UbloxConf.UbloxConf();
            a.ShowDialog();
            a.Close();
        }
        /// <summary>
        /// This caption carries a unit, so the value is taken with two splits. "Dist: 12.5 m" gives
        /// " 12.5 m" after the colon, which splits on spaces into "", "12.5" and "m", and index 1
        /// is "12.5". Without a space after the colon, as in "Dist:12.5 m", index 1 would be "m".
        /// </summary>
        void EditDistanceMaximumTwoPoint(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton57.Text.Split(':');
            string[] _CadItem2 = _CadItem[1].Split(' ');
            // Point but no minus is passed here, unlike the alfa edits.
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.", _CadItem2[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.DistanceMaximumTwoPoint = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateGuidanceLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Same two-step caption split and unsigned float edit, reading ActionButton36 and writing
        /// DesDistanceRectToPoint.
        /// </summary>
        void EditDesDistanceRectToPoint(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton36.Text.Split(':');
            string[] _CadItem2 = _CadItem[1].Split(' ');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.", _CadItem2[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.DesDistanceRectToPoint = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateGuidanceLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Each toggle inverts its flag, so two presses restore the original state, and then it
        /// refreshes the group that displays that flag.
        /// </summary>
        void ToggleSectionsToUse(object sender, EventArgs e)
        {
            BackInfoPilot.SectionsToUse = !BackInfoPilot.SectionsToUse;
            UpdateSettingsLabels();
        }
        void ToggleSectionsEnablePaint(object sender, EventArgs e)
        {
            BackInfoPilot.SectionsEnablePaint = !BackInfoPilot.SectionsEnablePaint;
            UpdateSettingsLabels();
        }
        /// <summary>
        /// Empty handler: any control wired to it does nothing when the event fires.
        /// </summary>
        void DoNothing(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Panel-visibility flags such as this one refresh through RefreshPanelToggleLabels instead
        /// of the settings routine.
        /// </summary>
        void ToggleEnableInfoFabricante(object sender, EventArgs e)
        {
            BackInfoPilot.EnableInfoFabricante = !BackInfoPilot.EnableInfoFabricante;
            RefreshPanelToggleLabels();
        }


        void ToggleEnableKeyOtherConf(object sender, EventArgs e)
        {
            BackInfoPilot.EnableKeyOtherConf = !BackInfoPilot.EnableKeyOtherConf;
            RefreshPanelToggleLabels();
        }

        void ToggleEnableInfoSaveFile(object sender, EventArgs e)
        {
            BackInfoPilot.EnableInfoSaveFile = !BackInfoPilot.EnableInfoSaveFile;
            RefreshPanelToggleLabels();
        }

        /// <summary>
        /// Uses the two-step caption split like the distance edits, but the character set includes
        /// minus, so a negative offset can be typed.
        /// </summary>
        void EditHoraAjusteGps(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton63.Text.Split(':');
            string[] _CadItem2 = _CadItem[1].Split(' ');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.-", _CadItem2[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.HoraAjusteGPS = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }

        /// <summary>
        /// Same signed two-step edit as the GPS offset, writing HoraAjusteDevice.
        /// </summary>
        void EditHoraAjusteDevice(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton64.Text.Split(':');
            string[] _CadItem2 = _CadItem[1].Split(' ');
            // The flag is raised before the dialog opens. It therefore stays true even if the user
            // cancels or the entry fails to parse.
            BackInfoPilot.HoraToUpdateDevice = true;
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.-", _CadItem2[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.HoraAjusteDevice = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }

        /// <summary>
        /// Flag flip that refreshes the settings group.
        /// </summary>
        void ToggleFilterSpeedZeroEnable(object sender, EventArgs e)
        {
            BackInfoPilot.FilterSpeedZeroEnable = !BackInfoPilot.FilterSpeedZeroEnable;
            UpdateSettingsLabels();
        }

        /// <summary>
        /// Unsigned float with the two-step caption split, pre-filled from ActionButton66.
        /// </summary>
        void EditSpeedUmbralMin(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton66.Text.Split(':');
            string[] _CadItem2 = _CadItem[1].Split(' ');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.", _CadItem2[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.SpeedUmbralMin = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Opens the second configuration form modally and closes it on return, with no result read
        /// back.
        /// </summary>
        void OpenUbloxConfGnssForm(object sender, EventArgs e)
        {
            _UbloxConfGnss.UbloxConfGnss a = new _UbloxConfGnss.UbloxConfGnss();
            a.ShowDialog();
            a.Close();
        }
        /// <summary>
        /// Panel flag that refreshes through RefreshPanelToggleLabels.
        /// </summary>
        void ToggleEnableKeyTestSensor(object sender, EventArgs e)
        {
            BackInfoPilot.EnableKeyTestSensor = !BackInfoPilot.EnableKeyTestSensor;
            RefreshPanelToggleLabels();
        }
        void ToggleVariPanelConsignaManualEnable(object sender, EventArgs e)
        {
            BackInfoPilot.VariPanelConsignaManualEnable = !BackInfoPilot.VariPanelConsignaManualEnable;
            UpdateSettingsLabels();
        }
        /// <summary>
        /// A timer field that refreshes through UpdateTimerLabels.
        /// </summary>
        void EditUpdateCorteAllMs(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton70.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.Timer.UpdateCorteAllMs = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateTimerLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit with no bounds applied here. A value such as 250 is stored as-is.
        /// </summary>
        void EditSectionsOverPorcentMin(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton71.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.SectionsOverPorcentMin = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Unsigned float with the two-step caption split, pre-filled from ActionButton72.
        /// </summary>
        void EditCuMaDistanceToAdd(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton72.Text.Split(':');
            string[] _CadItem2 = _CadItem[1].Split(' ');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.", _CadItem2[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.CuMaDistanceToAdd = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// The virtual-cut flags refresh through UpdateCorVirLabels.
        /// </summary>
        void ToggleCorVirProEnableAngularComponent(object sender, EventArgs e)
        {
            BackInfoPilot.CorVirProEnableAngularComponent = !BackInfoPilot.CorVirProEnableAngularComponent;
            UpdateCorVirLabels();
        }
        void ToggleMapJobEnableMarkAnticipo(object sender, EventArgs e)
        {
            BackInfoPilot.MapJobEnableMarkAnticipo = !BackInfoPilot.MapJobEnableMarkAnticipo;
            UpdateCorVirLabels();
        }
        /// <summary>
        /// Integer edit of CuMaSpAnOffsetIndex with no bounds applied here.
        /// </summary>
        void EditCuMaSpAnOffsetIndex(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton75.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.CuMaSpAnOffsetIndex = Convert.ToInt32(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit capped at 6.
        /// </summary>
        void EditCuMaTrayectoryAverageCount(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton77.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.CuMaTrayectoryAverageCount = Convert.ToInt32(CN.ResuValue);
                    // The cap is applied after the raw value has been stored, so for an entry of 9
                    // the field briefly holds 9 before being reduced to 6. There is no lower
                    // bound, so 0 is kept.
                    if (BackInfoPilot.CuMaTrayectoryAverageCount > 6)
                        BackInfoPilot.CuMaTrayectoryAverageCount = 6;
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Integer edit capped at 6, reading ActionButton76.
        /// </summary>
        void EditCuMaSpAnAverageCount(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton76.Text.Split(':');
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", _CadItem[1]);
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.CuMaSpAnAverageCount = Convert.ToInt32(CN.ResuValue);
                    // The same upper-only cap as the trajectory count: 8 becomes 6, while 3 stays
                    // 3.
                    if (BackInfoPilot.CuMaSpAnAverageCount > 6)
                        BackInfoPilot.CuMaSpAnAverageCount = 6;
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateSettingsLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Panel flag that refreshes through RefreshPanelToggleLabels.
        /// </summary>
        void ToggleEnablePanelCorteVirtualInfoTest(object sender, EventArgs e)
        {
            BackInfoPilot.EnablePanelCorteVirtualInfoTest = !BackInfoPilot.EnablePanelCorteVirtualInfoTest;
            RefreshPanelToggleLabels();
        }
        /// <summary>
        /// The pre-fill comes from the button's Tag rather than its caption. A null Tag throws
        /// NullReferenceException here, outside any try block.
        /// </summary>
        void PickMachineColorBarB(object sender, EventArgs e)
        {
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(ActionButton79.Tag.ToString());
            SC.ShowDialog();
            if (SC.ResuIsOk)
            {
                BackInfoPilot.MachineColorBarB = SC.ResuStringColor;
                // The Tag is written back only on acceptance, so the next time the picker opens it
                // starts on the colour just chosen.
                ActionButton79.Tag = BackInfoPilot.MachineColorBarB;
            }
            UpdateGuidanceLabels();
            SC.Close();
        }
        /// <summary>
        /// Virtual-cut group flag that refreshes through UpdateCorVirLabels.
        /// </summary>
        private void ToggleEnableSecctionOffWithPlayModeManual(object sender, EventArgs e)
        {
            BackInfoPilot.EnableSecctionOffWithPlayModeManual = !BackInfoPilot.EnableSecctionOffWithPlayModeManual;
            UpdateCorVirLabels();
        }
        /// <summary>
        /// Caption-based colour pick, the same as the tractor colour but with the split done into a
        /// local array first.
        /// </summary>
        void PickColorNoZolapado(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton81.Text.Split(':');
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(_CadItem[1]);
            SC.ShowDialog();
            if (SC.ResuIsOk)
            {
                BackInfoPilot.ColorNoZolapado = SC.ResuStringColor;
            }
            UpdateGuidanceLabels();
            SC.Close();
        }

        /// <summary>
        /// Caption-based colour pick that writes ColorPalygonInProcess.
        /// </summary>
        void PickColorPalygonInProcess(object sender, EventArgs e)
        {
            string[] _CadItem = ActionButton82.Text.Split(':');
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(_CadItem[1]);
            SC.ShowDialog();
            if (SC.ResuIsOk)
            {
                BackInfoPilot.ColorPalygonInProcess = SC.ResuStringColor;
            }
            UpdateGuidanceLabels();
            SC.Close();
        }

        /// <summary>
        /// Tag-based colour pick. As with the BarB colour, the Tag is kept in step with the stored
        /// value so it can pre-fill the next pick.
        /// </summary>
        void PickColorBackgroundDay(object sender, EventArgs e)
        {
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(ActionButton84.Tag.ToString());
            SC.ShowDialog();
            if (SC.ResuIsOk)
            {
                BackInfoPilot.ColorBackgroundDay = SC.ResuStringColor;
                ActionButton84.Tag = BackInfoPilot.ColorBackgroundDay;
            }
            UpdateGuidanceLabels();
            SC.Close();
        }

        /// <summary>
        /// Tag-based colour pick for the night background, using ActionButton83.
        /// </summary>
        void PickColorBackgroundNight(object sender, EventArgs e)
        {
            _SelectColor.SelectColor SC = new _SelectColor.SelectColor(ActionButton83.Tag.ToString());
            SC.ShowDialog();
            if (SC.ResuIsOk)
            {
                BackInfoPilot.ColorBackgroundNight = SC.ResuStringColor;
                ActionButton83.Tag = BackInfoPilot.ColorBackgroundNight;
            }
            UpdateGuidanceLabels();
            SC.Close();
        }

        /// <summary>
        /// Integer edit pre-filled from the Tag and clamped to the range 4 through 10.
        /// </summary>
        void EditCorVirCountDivisionSeccion(object sender, EventArgs e)
        {
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789", ActionButton85.Tag.ToString());
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.CorVirCountDivisionSeccion = Convert.ToInt32(CN.ResuValue);
                    // Worked values: 15 becomes 10, 2 becomes 4, and 7 is kept. The value is
                    // stored before clamping, and because the two bounds do not overlap, the order
                    // of the checks does not change the result.
                    if (BackInfoPilot.CorVirCountDivisionSeccion > 10) BackInfoPilot.CorVirCountDivisionSeccion = 10;
                    if (BackInfoPilot.CorVirCountDivisionSeccion < 4) BackInfoPilot.CorVirCountDivisionSeccion = 4;
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateCorVirLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Unsigned float pre-filled from the Tag, so no caption parsing is involved.
        /// </summary>
        void EditMapJobFactorAjustmentSpeedAngular(object sender, EventArgs e)
        {
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.", ActionButton87.Tag.ToString());
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.MapJobFactorAjustmentSpeedAngular = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateCorVirLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// Unsigned float pre-filled from ActionButton86's Tag, with the same flow as the MapJob
        /// factor.
        /// </summary>
        void EditCuMaFactorAjustmentSpeedAngular(object sender, EventArgs e)
        {
            _CargarNum.CargarNum CN = new _CargarNum.CargarNum("0123456789.", ActionButton86.Tag.ToString());
            CN.ShowDialog();
            if (CN.Resu == true && CN.ResuValue != string.Empty)
            {
                try
                {
                    BackInfoPilot.CuMaFactorAjustmentSpeedAngular = Convert.ToSingle(CN.ResuValue);
                }
                catch
                {
                    Messages.MostrarOK(BackInfoPilot.Idioma, 151, 152);
                    CN.Close();
                }
                UpdateCorVirLabels();
            }
            CN.Close();
        }
        /// <summary>
        /// This handler sets the caption directly instead of calling a refresh routine, keeping the
        /// "label:value" form the other handlers parse.
        /// </summary>
        void ToggleCustomInterfazJob(object sender, EventArgs e)
        {
            // Two-state toggle: any value other than Standard switches back to
            // Standard.
            if (BackInfoPilot.Menu.CustomInterfazJob == BackInfoPilot.CustomInterfaz.Standard)
            {
                BackInfoPilot.Menu.CustomInterfazJob = BackInfoPilot.CustomInterfaz.Custom;
                // The caption ends in the enum member's name, giving "CustomInterfaz:Custom".
                ActionButton88.Text = "CustomInterfaz:" + BackInfoPilot.CustomInterfaz.Custom.ToString();
            }
            else
            {
                BackInfoPilot.Menu.CustomInterfazJob = BackInfoPilot.CustomInterfaz.Standard;
                ActionButton88.Text = "CustomInterfaz:" + BackInfoPilot.CustomInterfaz.Standard.ToString();
            }
        }
    }
}
