/*
 * Event handlers for a settings form that edits values held as static properties of BackInfoPilot.
 * A numeric or colour button reads the value currently shown after the colon in its own caption
 * and uses it to prefill a modal CargarNum or SelectColor dialog. If the user accepts, the handler
 * converts the result, writes it to the matching BackInfoPilot property and refreshes a label
 * group. Boolean switches flip their property directly and refresh. The close handler writes the
 * settings to the registry and then closes the form, and the factory reset restores defaults after
 * a yes/no confirmation and refreshes every label group.
 */
namespace _OtherConfPilot
{
    using _BackInfoPilot;
    using _CargarNum;
    using _MensajesPro;
    using _SelectColor;
    using System;
    using System.Windows.Forms;

    public partial class OtherConfPilot : Form
    {
        /// <summary>
        /// Saves the settings under the key named by this form's BackInfoName, then closes the
        /// form. The save runs first, while the form is still open. No other handler in this file
        /// calls SaveToRegistry, so this click is where the edits made here get written out.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(this.BackInfoName);
            base.Close();
        }

        /// <summary>
        /// Asks for confirmation through MostrarSiNo, using the current language and message ids 50
        /// and 0x33, and resets only when that call returns true. After ValoresFabrica, the refresh
        /// calls cover the guide line, guidance, timer, settings, rendering, zoom/job, thread,
        /// curves and panel label groups, because a reset can change values shown on any tab.
        /// </summary>
        private void FactoryResetButton_Click(object sender, EventArgs e)
        {
            if (this.Messages.MostrarSiNo(BackInfoPilot.Idioma, 50, 0x33))
            {
                BackInfoPilot.ValoresFabrica();
                this.UpdateGuideLineLabels();
                this.UpdateGuidanceLabels();
                this.UpdateTimerLabels();
                this.UpdateSettingsLabels();
                this.UpdateRenderingLabels();
                this.UpdateTimerLabels();
                this.RefreshZoomAndJobLabels();
                this.UpdateThreadLabels();
                this.UpdateCurvesMatLabels();
                this.RefreshCurvesCreateLabels();
                this.UpdateAddPointButton();
                this.RefreshPanelToggleLabels();
                // After the refreshes the form returns to the first tab page, so the user sees the
                // reset settings from the start of the tab control.
                this.MainTabControl.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Edits GuiaHeadAnchoLinea as a float, starting from the value in ActionButton01's
        /// caption. Most numeric handlers below follow these same steps: read the caption, prefill
        /// CargarNum, convert an accepted entry, store it, refresh labels, close the dialog.
        /// </summary>
        private void HeadLineWidthButton_Click(object sender, EventArgs e)
        {
            // The caption is expected in the form "label:value". Splitting on ':' puts the value
            // text at index 1, so a caption "Width:3" gives ["Width", "3"] and "3" prefills the
            // dialog.
            string buttonText = this.ActionButton01.Text;
            char[] separators = new char[] { ':' };
            // If the caption has no colon, the array has one element and parts[1] throws
            // IndexOutOfRangeException before any dialog opens. A second colon cuts the value at
            // that colon.
            string[] parts = buttonText.Split(separators);
            // Labels.au(-2057177031) supplies the prompt text shown by the dialog. The second
            // argument is the current value taken from the caption, including any space that
            // follows the colon.
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            // ShowDialog blocks until the user closes the dialog, so Resu and ResuValue are final
            // when they are read on the next line.
            numberDialog.ShowDialog();
            // A cancelled dialog (Resu false) or an empty entry skips both the assignment and the
            // label refresh, leaving the setting as it was.
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    // Convert.ToSingle parses with the current culture, so whether "2,5" or "2.5"
                    // is accepted depends on the regional settings. Text that is not a number
                    // throws FormatException.
                    BackInfoPilot.GuiaHeadAnchoLinea = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    // The catch takes any conversion failure and shows message ids 0x97 and 0x98
                    // in the current language. The exception is raised before the assignment, so
                    // the property keeps its previous value.
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                // The label refresh runs after a failed conversion too, so the labels are rebuilt
                // with the unchanged setting.
                this.UpdateGuidanceLabels();
            }
            // The dialog is closed here after both accepted and cancelled edits.
            numberDialog.Close();
        }

        /// <summary>
        /// Same steps as the head line width handler, reading ActionButton06's caption and storing
        /// the accepted value in GuiaCurvaAnchoLinea as a float.
        /// </summary>
        private void CurveLineWidthButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton06.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuiaCurvaAnchoLinea = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuiaLineaAnchoLinea as a float from ActionButton09's caption. This handler
        /// refreshes the guide line labels rather than the guidance labels.
        /// </summary>
        private void GuideLineWidthButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton09.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuiaLineaAnchoLinea = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                // Only the three guide line handlers here (width, zoom info and colour) call
                // UpdateGuideLineLabels. Every other edit handler calls UpdateGuidanceLabels.
                this.UpdateGuideLineLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuiaHeadZoomInfo as a float, prefilled from the text after the colon in
        /// ActionButton03's caption.
        /// </summary>
        private void HeadZoomInfoButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton03.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuiaHeadZoomInfo = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuiaCurvaZoomInfo as a float, prefilled from ActionButton04's caption.
        /// </summary>
        private void CurveZoomInfoButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton04.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuiaCurvaZoomInfo = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuiaLineaZoomInfo as a float from ActionButton07's caption, then refreshes the
        /// guide line labels.
        /// </summary>
        private void GuideLineZoomInfoButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton07.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuiaLineaZoomInfo = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuideLineLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuiaHeadColorLinea through SelectColor. The text after the colon in
        /// ActionButton02's caption is the dialog's starting colour, and the stored value is the
        /// dialog's string form of the chosen colour. No number conversion happens, so this handler
        /// has no error message.
        /// </summary>
        private void HeadColorButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton02.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            // parts[1] is handed over unchanged. Whatever follows the colon, including a leading
            // space, becomes the initial colour text, and SelectColor decides how to read it.
            SelectColor colorDialog = new SelectColor(parts[1]);
            colorDialog.ShowDialog();
            // ResuIsOk false leaves the stored colour unchanged. Unlike the numeric handlers, the
            // label refresh after this block runs on cancel as well.
            if (colorDialog.ResuIsOk)
            {
                BackInfoPilot.GuiaHeadColorLinea = colorDialog.ResuStringColor;
            }
            this.UpdateGuidanceLabels();
            colorDialog.Close();
        }

        /// <summary>
        /// Same colour flow for GuiaCurvaColorLinea, starting from ActionButton05's caption.
        /// </summary>
        private void CurveColorButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton05.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            SelectColor colorDialog = new SelectColor(parts[1]);
            colorDialog.ShowDialog();
            if (colorDialog.ResuIsOk)
            {
                BackInfoPilot.GuiaCurvaColorLinea = colorDialog.ResuStringColor;
            }
            this.UpdateGuidanceLabels();
            colorDialog.Close();
        }

        /// <summary>
        /// Same colour flow for GuiaLineaColorLinea, starting from ActionButton08's caption,
        /// followed by a guide line label refresh.
        /// </summary>
        private void GuideLineColorButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton08.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            SelectColor colorDialog = new SelectColor(parts[1]);
            colorDialog.ShowDialog();
            if (colorDialog.ResuIsOk)
            {
                BackInfoPilot.GuiaLineaColorLinea = colorDialog.ResuStringColor;
            }
            this.UpdateGuideLineLabels();
            colorDialog.Close();
        }

        /// <summary>
        /// Edits UmbralCurveDistanceToRect as a float from ActionButton11's caption. The text after
        /// the colon is split again to isolate the number.
        /// </summary>
        private void CurveDistanceToRectButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton11.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            // The text after the colon is split on single spaces and index 1 is taken. For a
            // caption "Dist: 1.5 m", parts[1] is " 1.5 m", which splits to ["", "1.5", "m"], so
            // "1.5" prefills the dialog.
            char[] spaceSeparators = new char[] { ' ' };
            // This needs exactly one space right after the colon. "Dist:1.5" splits to ["1.5"],
            // and valueParts[1] throws. "Dist:1.5 m" gives "m". Two spaces after the colon give an
            // empty string at index 1.
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralCurveDistanceToRect = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuiaParallelAnchoLinea as a float from ActionButton14's caption, using the colon
        /// split only.
        /// </summary>
        private void ParallelLineWidthButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton14.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuiaParallelAnchoLinea = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Colour flow for GuiaParallelColorLinea, starting from ActionButton13's caption. The
        /// guidance labels refresh whether or not the user picked a colour.
        /// </summary>
        private void ParallelColorButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton13.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            SelectColor colorDialog = new SelectColor(parts[1]);
            colorDialog.ShowDialog();
            if (colorDialog.ResuIsOk)
            {
                BackInfoPilot.GuiaParallelColorLinea = colorDialog.ResuStringColor;
            }
            this.UpdateGuidanceLabels();
            colorDialog.Close();
        }

        /// <summary>
        /// Edits GuiaParallelZoomInfo as a float from ActionButton12's caption.
        /// </summary>
        private void ParallelZoomInfoButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton12.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuiaParallelZoomInfo = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits UmbralCurveDistanceToPointMin as a float. It uses the colon-then-space split on
        /// ActionButton15's caption, so the caption must have one space after the colon and the
        /// number at index 1.
        /// </summary>
        private void CurveDistanceToPointMinButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton15.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralCurveDistanceToPointMin = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits UmbralCurveGradesToRect as a float from ActionButton16's caption. This handler
        /// splits on the colon only, so any space after the colon is kept in the prefilled text.
        /// </summary>
        private void CurveGradesToRectButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton16.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralCurveGradesToRect = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Flips GuieCorrectionA on each click with no dialog, then refreshes the guidance labels.
        /// Two clicks restore the original value.
        /// </summary>
        private void CorrectionAButton_Click(object sender, EventArgs e)
        {
            BackInfoPilot.GuieCorrectionA = !BackInfoPilot.GuieCorrectionA;
            this.UpdateGuidanceLabels();
        }

        /// <summary>
        /// Flips GuieCorrectionB the same way. It is independent of GuieCorrectionA, so both can be
        /// set at once as far as this code is concerned.
        /// </summary>
        private void CorrectionBButton_Click(object sender, EventArgs e)
        {
            BackInfoPilot.GuieCorrectionB = !BackInfoPilot.GuieCorrectionB;
            this.UpdateGuidanceLabels();
        }

        /// <summary>
        /// Edits UmbralHeadDistanceToPointMin as a float, using the colon-then-space split on
        /// ActionButton21's caption.
        /// </summary>
        private void HeadDistanceToPointMinButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton21.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralHeadDistanceToPointMin = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits UmbralCurveDistanceToPointMax as a float, using the colon-then-space split on
        /// ActionButton19's caption. The value is stored without being compared to
        /// UmbralCurveDistanceToPointMin.
        /// </summary>
        private void CurveDistanceToPointMaxButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton19.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralCurveDistanceToPointMax = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits UmbralHeadDistanceToPointMax as a float, using the colon-then-space split on
        /// ActionButton20's caption. It is stored independently of the matching Min setting.
        /// </summary>
        private void HeadDistanceToPointMaxButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton20.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralHeadDistanceToPointMax = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits UmbralHeadGradesToRect as a float from ActionButton22's caption, using the colon
        /// split only.
        /// </summary>
        private void HeadGradesToRectButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton22.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralHeadGradesToRect = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits UmbralHeadDistanceToRect as a float, using the colon-then-space split on
        /// ActionButton23's caption.
        /// </summary>
        private void HeadDistanceToRectButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton23.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.UmbralHeadDistanceToRect = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Flips GuieModoA and refreshes the guidance labels. The three mode switches are toggled
        /// separately here and none of them clears the others.
        /// </summary>
        private void ModeAButton_Click(object sender, EventArgs e)
        {
            BackInfoPilot.GuieModoA = !BackInfoPilot.GuieModoA;
            this.UpdateGuidanceLabels();
        }

        /// <summary>
        /// Flips GuieModoB on each click, independently of modes A and C.
        /// </summary>
        private void ModeBButton_Click(object sender, EventArgs e)
        {
            BackInfoPilot.GuieModoB = !BackInfoPilot.GuieModoB;
            this.UpdateGuidanceLabels();
        }

        /// <summary>
        /// Flips GuieModoC on each click, independently of modes A and B.
        /// </summary>
        private void ModeCButton_Click(object sender, EventArgs e)
        {
            BackInfoPilot.GuieModoC = !BackInfoPilot.GuieModoC;
            this.UpdateGuidanceLabels();
        }

        /// <summary>
        /// Edits GuieControlDoubleA as a float from ActionButton27's caption, using the colon split
        /// only.
        /// </summary>
        private void ControlDoubleAButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton27.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuieControlDoubleA = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuieControlDoubleB as a float. It reads ActionButton29, while the C setting below
        /// reads ActionButton28, so button numbers do not follow the letter order.
        /// </summary>
        private void ControlDoubleBButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton29.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuieControlDoubleB = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits GuieControlDoubleC as a float from ActionButton28's caption.
        /// </summary>
        private void ControlDoubleCButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton28.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.GuieControlDoubleC = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits DistanceOutReference as a float, using the colon-then-space split on
        /// ActionButton31's caption.
        /// </summary>
        private void DistanceOutReferenceButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton31.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.DistanceOutReference = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        private void IgnoredEvent1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Edits CenterRotationImagesPorcentY as an integer, using the colon-then-space split on
        /// ActionButton30's caption.
        /// </summary>
        private void CenterRotationButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton30.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    // Convert.ToInt32 accepts only whole numbers. An entry such as "12.5" throws
                    // FormatException and reaches the error message below, leaving the setting
                    // unchanged.
                    BackInfoPilot.CenterRotationImagesPorcentY = Convert.ToInt32(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits FactorPositionMachine as an integer, using the colon-then-space split on
        /// ActionButton32's caption. A decimal entry is rejected by the conversion and shows the
        /// error message.
        /// </summary>
        private void FactorPositionMachineButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton32.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.FactorPositionMachine = Convert.ToInt32(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits DistanceMinimumTwoPoint as a float, using the colon-then-space split on
        /// ActionButton33's caption.
        /// </summary>
        private void DistanceMinimumTwoPointButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton33.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            char[] spaceSeparators = new char[] { ' ' };
            string[] valueParts = parts[1].Split(spaceSeparators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), valueParts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.DistanceMinimumTwoPoint = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits FactorAjusteDiscriminacion as a float from ActionButton34's caption, using the
        /// colon split only.
        /// </summary>
        private void DiscriminationFactorButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton34.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177031), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.FactorAjusteDiscriminacion = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits MapShpAlfa as a float from ActionButton35's caption. This handler and the four
        /// after it pass the prompt key -2057177052 to Labels.au, where the earlier numeric
        /// handlers pass -2057177031.
        /// </summary>
        private void MapShpAlphaButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton35.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177052), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.MapShpAlfa = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits PercentageScreenAlfaH as an integer from ActionButton37's caption. This handler
        /// applies no range check, so any integer that parses is stored as typed.
        /// </summary>
        private void ScreenAlphaHorizontalButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton37.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177052), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.PercentageScreenAlfaH = Convert.ToInt32(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits PercentageScreenAlfaV as an integer from ActionButton38's caption. This handler
        /// applies no range check.
        /// </summary>
        private void ScreenAlphaVerticalButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton38.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177052), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.PercentageScreenAlfaV = Convert.ToInt32(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits AlfaPositionY as an integer from ActionButton39's caption. Decimal entries fail
        /// the conversion and show the error message.
        /// </summary>
        private void AlphaPositionYButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton39.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177052), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.AlfaPositionY = Convert.ToInt32(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        /// <summary>
        /// Edits DesAngular as a float from ActionButton40's caption. Convert.ToSingle accepts a
        /// leading sign, so negative entries are stored as typed.
        /// </summary>
        private void AngularOffsetButton_Click(object sender, EventArgs e)
        {
            string buttonText = this.ActionButton40.Text;
            char[] separators = new char[] { ':' };
            string[] parts = buttonText.Split(separators);
            CargarNum numberDialog = new CargarNum(Labels.au(-2057177052), parts[1]);
            numberDialog.ShowDialog();
            if (numberDialog.Resu && (numberDialog.ResuValue != string.Empty))
            {
                try
                {
                    BackInfoPilot.DesAngular = Convert.ToSingle(numberDialog.ResuValue);
                }
                catch
                {
                    this.Messages.MostrarOK(BackInfoPilot.Idioma, 0x97, 0x98);
                    numberDialog.Close();
                }
                this.UpdateGuidanceLabels();
            }
            numberDialog.Close();
        }

        private void IgnoredEvent2(object sender, EventArgs e)
        {
        }

        private void IgnoredEvent3(object sender, EventArgs e)
        {
        }
    }
}
