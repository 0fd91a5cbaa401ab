/*
 * Shows a form of tiles for play/stop settings held as static values on BackInfoPilot, each
 * showing yes/no or a speed-zero mode, plus a close tile. The constructor centres the form, loads
 * the settings from the registry, fetches the localized yes and no words, retitles the tiles and
 * fills in their values. Each tile click changes one setting and redraws. Settings reach the
 * registry only when the close tile saves them under the same key used for loading.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using _BackInfoPilot;
using _GetStringIdiomaLight;
using _TeclaConfIbTdLight;
using _TeclaFPSimple;

namespace _Max10SectConfMain
{
    public partial class PlayStop : Form
    {
        public PlayStop()
        {
            this.InitializeComponent();
            // Centres on the primary screen: an 800-pixel-wide screen and a 600-pixel-wide form
            // give x = (800 - 600) / 2 = 100.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            // Must run before ShowDatos, which reads the flags this loads.
            BackInfoPilot.GetInfoFromRegistry(StringTable.ee(1550427150), true);
            // SI and NO are set before ShowDatos, so that the tile values never show the empty
            // initial strings.
            IdiomaStrings.SI = GetStringIdiomaLight.GetString(701);
            IdiomaStrings.NO = GetStringIdiomaLight.GetString(702);
            this.SetIdioma();
            this.ShowDatos();
        }

        /// <summary>
        /// Only TeclaConfIbTdLight tiles are retitled, so the close tile is skipped; a number of -1
        /// keeps the designer text, which leaves every unit text empty.
        /// </summary>
        private void SetIdioma()
        {
            foreach (Control c in this.Controls)
            {
                if (c is TeclaConfIbTdLight)
                {
                    TeclaConfIbTdLight tc = (TeclaConfIbTdLight)c;

                    if (tc.Title0Num != -1)
                        tc.Title0Text = GetStringIdiomaLight.GetString(tc.Title0Num);
                    if (tc.Title1Num != -1)
                        tc.Title1Text = GetStringIdiomaLight.GetString(tc.Title1Num);
                    if (tc.UnitNum != -1)
                        tc.UnitText = GetStringIdiomaLight.GetString(tc.UnitNum);
                }
            }
        }

        /// <summary>
        /// Shared static holder for the localized yes/no words that every tile value uses.
        /// </summary>
        public class IdiomaStrings
        {
            static public string SI = string.Empty;
            static public string NO = string.Empty;
        }

        /// <summary>
        /// Rewrites every tile from the current settings, so the toggle handlers can call it for a
        /// full redraw.
        /// </summary>
        private void ShowDatos()
        {
            if (BackInfoPilot.EnableSecctionOffWithPlayModeManual)
                tcStopPlayOnManual.Dato = IdiomaStrings.SI;
            else
                tcStopPlayOnManual.Dato = IdiomaStrings.NO;

            if (BackInfoPilot.PlayStopAutoEnable)
                tcPlayStopAuto.Dato = IdiomaStrings.SI;
            else
                tcPlayStopAuto.Dato = IdiomaStrings.NO;


            // Also sets EnableMasterToOffWhitSpeedZero from the speed-zero mode, so each ShowDatos
            // call rewrites that flag.
            this.ShowDetailsPlayStop();

            if (BackInfoPilot.ModesPlayStop.WithHookPilot)
                tcWithHookPilot.Dato = IdiomaStrings.SI;
            else
                tcWithHookPilot.Dato = IdiomaStrings.NO;

            if (BackInfoPilot.ModesPlayStop.WithDisHookPilot)
                tcWithDisHookPilot.Dato = IdiomaStrings.SI;
            else
                tcWithDisHookPilot.Dato = IdiomaStrings.NO;
        }
        
        /// <summary>
        /// Updates only its own tile rather than calling ShowDatos.
        /// </summary>
        private void tcStopPlayOnManual_Click(object sender, EventArgs e)
        {
            BackInfoPilot.EnableSecctionOffWithPlayModeManual = !BackInfoPilot.EnableSecctionOffWithPlayModeManual;

            if (BackInfoPilot.EnableSecctionOffWithPlayModeManual)
                tcStopPlayOnManual.Dato = IdiomaStrings.SI;
            else
                tcStopPlayOnManual.Dato = IdiomaStrings.NO;
        }

        private void tfpsClose_Click(object sender, EventArgs e)
        {
            // Changes are written to the registry only here, before the form closes.
            BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
            this.Close();
        }

        private void tcPlayStopAuto_Click(object sender, EventArgs e)
        {
            BackInfoPilot.PlayStopAutoEnable = !BackInfoPilot.PlayStopAutoEnable;
            ShowDatos();
        }

        /// <summary>
        /// Cycles Disable, ToZeroWarning, ToZero, then back to Disable; any other value falls to
        /// default and resets to Disable.
        /// </summary>
        private void tcPlayStSpeedZero_Click(object sender, EventArgs e)
        {
            switch (BackInfoPilot.ModesPlayStop.SpeedToZero)
            {
                case BackInfoPilot.ModesPlayStopSpeedZero.Disable:
                    BackInfoPilot.ModesPlayStop.SpeedToZero = BackInfoPilot.ModesPlayStopSpeedZero.ToZeroWarning;
                    break;
                case BackInfoPilot.ModesPlayStopSpeedZero.ToZeroWarning:
                    BackInfoPilot.ModesPlayStop.SpeedToZero = BackInfoPilot.ModesPlayStopSpeedZero.ToZero;
                    break;
                default:
                    BackInfoPilot.ModesPlayStop.SpeedToZero = BackInfoPilot.ModesPlayStopSpeedZero.Disable;
                    break;
            }
            ShowDetailsPlayStop();
        }

        /// <summary>
        /// EnableMasterToOffWhitSpeedZero is false only for Disable and true for both other modes;
        /// a value outside the three cases leaves the tile text and the flag unchanged.
        /// </summary>
        private void ShowDetailsPlayStop()
        {
            switch (BackInfoPilot.ModesPlayStop.SpeedToZero)
            {
                case BackInfoPilot.ModesPlayStopSpeedZero.Disable:
                    tcPlayStSpeedZero.Dato = GetStringIdiomaLight.GetString(416);
                    BackInfoPilot.EnableMasterToOffWhitSpeedZero = false;
                    
                    break;
                case BackInfoPilot.ModesPlayStopSpeedZero.ToZeroWarning:
                    tcPlayStSpeedZero.Dato = GetStringIdiomaLight.GetString(721);
                    BackInfoPilot.EnableMasterToOffWhitSpeedZero = true;
                    break;
                case BackInfoPilot.ModesPlayStopSpeedZero.ToZero:
                    tcPlayStSpeedZero.Dato = GetStringIdiomaLight.GetString(722);
                    BackInfoPilot.EnableMasterToOffWhitSpeedZero = true;
                    break;
            }
        }

        /// <summary>
        /// Flips the flag and redraws all tiles through ShowDatos.
        /// </summary>
        private void tcWithHookPilot_Click(object sender, EventArgs e)
        {
            BackInfoPilot.ModesPlayStop.WithHookPilot = !BackInfoPilot.ModesPlayStop.WithHookPilot;
            ShowDatos();
        }

        /// <summary>
        /// Same pattern as the engaged-pilot toggle, for the disengaged-pilot flag.
        /// </summary>
        private void tcWithDisHookPilot_Click(object sender, EventArgs e)
        {
            BackInfoPilot.ModesPlayStop.WithDisHookPilot = !BackInfoPilot.ModesPlayStop.WithDisHookPilot;
            ShowDatos();
        }
    }
}
