// From 033_EVTADORRevolutionrev820v314/src/Scale/ScalesControl.Configuration.cs, namespace renamed; the 720 has no analog-input scales, so their sample-rate setting and the Analog Input tab's handlers are left out; its clipboard tests are Clipboard.ContainsText, which Mono answers for an empty clipboard too.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.rev720.Calibration;


namespace EVTADOR.Revolution.rev720.Scale
{
    /// <summary>
    /// The scale properties view control.
    /// </summary>
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        #region Event Handler - ConfigurationGeneral User Interface
        /// <summary>
        /// Stores the chosen sample rate on the current scale, then checks the total across every
        /// scale in m_scales against ScaleDataCollection.MAX_SCALE_SAMPLES. A rate that pushes the
        /// total over the limit is still stored; the list is only marked yellow and given an error
        /// message until a later choice brings the total back within range.
        /// </summary>
        private void sampleRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // m_isLoading is checked so that filling the controls from the scale does not write
            // the same values back into it.
            if (m_isLoading || m_currentScale == null)
                return;
            ListBox listBox = sender as ListBox;
            if (listBox == null)
                return;
            m_currentScale["SC.SMPRAT"].Value = listBox.Text;
            // The total is read after the new rate is stored, so it already includes this scale's
            // new setting.
            if (m_scales.TotalScaleSamples > ScaleDataCollection.MAX_SCALE_SAMPLES)
            {
                listBox.BackColor = Color.Yellow;
                ErrorProvider1.SetError(listBox, string.Format("The total number of samples exceeds the indicator maximum of {0}.", ScaleDataCollection.MAX_SCALE_SAMPLES));
                return;
            }
            // Reaching here means the total is within the limit, so any earlier warning colour and
            // error text are cleared.
            listBox.BackColor = SystemColors.Window;
            ErrorProvider1.SetError(listBox, "");
        }

        /// <summary>
        /// Maps the check box onto the scale's SC.RATLTRAP command list: checked stores the list's
        /// readable form of "ON", unchecked the readable form of "OFF".
        /// </summary>
        private void rattleTrapEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;
            CheckBox cB1 = sender as CheckBox;
            if (cB1 == null)
                return;
            var ratlTrapList = (SerialCommandList)m_currentScale["SC.RATLTRAP"];
            if (cB1.Checked)
                ratlTrapList.Value = ratlTrapList.ParameterList.GetHumanReadable("ON");
            else
                ratlTrapList.Value = ratlTrapList.ParameterList.GetHumanReadable("OFF");
        }
        #endregion

        #region Event Handler - ConfigurationCalibration User Interface
        /// <summary>
        /// Each key press tries to store the box's text on SC.LC.CD as an integer. Non-numeric or
        /// empty text (FormatException) and numbers outside Int32 range (OverflowException) are
        /// both caught and shown as "Value out of range", and the scale keeps its last valid value.
        /// </summary>
        private void wZero_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.LC.CD"].Value = Convert.ToInt32(textBox.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(textBox, "");
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// When focus leaves, the box is rewritten from the scale's stored value, so text that
        /// failed to parse is replaced by the last accepted value. For example, typing "12" and
        /// then "12x" leaves 12 stored, and the box shows 12 again on leaving.
        /// </summary>
        private void wZero_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                // Setting Text raises TextChanged again, which parses this value and stores it
                // unchanged on the scale.
                textBox.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(textBox, "");
            }
        }

        /// <summary>
        /// Same parse-and-store pattern as the SC.LC.CD box, but for SC.LC.CW.
        /// </summary>
        private void wSpan_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.LC.CW"].Value = Convert.ToInt32(textBox.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(textBox, "");
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the SC.LC.CW box from the scale, discarding any text that failed to parse.
        /// </summary>
        private void wSpan_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(textBox, "");
            }
        }

        /// <summary>
        /// Parsed as a double rather than an integer, so decimal text in the current culture's
        /// format is accepted for SC.WVAL. For example, "2,5" is read as 2.5 under a culture that
        /// uses a comma as its decimal separator.
        /// </summary>
        private void wVal_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.WVAL"].Value = Convert.ToDouble(textBox.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(textBox, "");
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the SC.WVAL box from the scale's stored value, formatted in the current
        /// culture.
        /// </summary>
        private void wVal_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(textBox, "");
            }
        }

        /// <summary>
        /// Same integer parse-and-store pattern as the other calibration boxes, here for SC.LC.CZ.
        /// </summary>
        private void zeroReference_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.LC.CZ"].Value = Convert.ToInt32(textBox.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(textBox, "");
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the SC.LC.CZ box from the scale, discarding any text that failed to parse.
        /// </summary>
        private void zeroReference_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(textBox, "");
            }
        }

        /// <summary>
        /// Integer parse-and-store for SC.WMTTHRH; text that fails to parse leaves the stored
        /// threshold unchanged.
        /// </summary>
        private void weighmentThreshold_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                try
                {
                    m_currentScale["SC.WMTTHRH"].Value = Convert.ToInt32(textBox.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(textBox, "");
                }
                catch
                {
                    ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the SC.WMTTHRH box from the scale, discarding any text that failed to parse.
        /// </summary>
        private void weighmentThreshold_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                textBox.Text = m_currentScale["SC.WMTTHRH"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(textBox, "");
            }
        }
        #endregion


        #region Event Handler - ConfigurationFiltering User Interface
        /// <summary>
        /// Copies the selected peak-hold text onto the current scale; unlike the other handlers, it
        /// does not check m_isLoading.
        /// </summary>
        private void peakHoldList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;
            m_currentScale["SC.PEAKHOLD"].Value = peakHoldList.Text;
        }
        #endregion

        #region IScaleWizard Implementation
        /// <summary>
        /// Opening the wizard through the interface runs the same handler as the wizard button,
        /// passing this control as the sender.
        /// </summary>
        void IScaleWizard.Show()
        {
            btnWizard_Click(this, new System.EventArgs());
        }
        #endregion

        #region IChildView Implementation
        /// <summary>
        /// Swaps the tabbed editor for a read-only text view and back. SuspendLayout and
        /// ResumeLayout(true) batch the control changes into a single layout pass.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // The text view is removed and disposed rather than hidden, so each time the text
                // view is shown again it is rebuilt with current data.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                // The text view is built only if none exists, so switching between two
                // non-graphics views keeps the text from the first switch.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    tabPanel.Controls.Add(m_rtfTextView);
                    // The text comes from the whole scale collection, not only the current scale.
                    string text = m_scales.GetTextViewData();
                    m_rtfTextView.Text = text;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }
        #endregion

        #region IReloadDefaults Implementation
        /// <summary>
        /// Resets the current scale to its defaults, then LoadData refreshes the controls so they
        /// show the reset values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_currentScale).ReloadDefaults();
            LoadData();
        }
        #endregion

        #region IChildPrint Implementation
        /// <summary>
        /// Returns an empty string unless the current scale's runtime type implements IChildPrint;
        /// the interface lookup by name ignores case.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string theData = "";
            if (m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
            {
                theData = ((IChildPrint)m_currentScale).GetPrintData(pc);
            }
            return theData;
        }
        #endregion

        #region IChildSync Implementation
        /// <summary>
        /// Sends the current scale to the indicator and returns the scale's own result; errors
        /// during the download are reported through DownloadScreenErrHandler.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_currentScale.SendToIndicator(indicatorComm, errHandler);
        }
        /// <summary>
        /// Reads the current scale from the indicator, then reloads the controls so they show the
        /// values just read. It reports success whatever the read returned.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_currentScale.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }
        #endregion

        #region IClipboard Implementation
        /// <summary>
        /// Cut and Copy act only on a text control that has focus and a non-empty selection; with
        /// nothing selected they do nothing.
        /// </summary>
        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)ActiveControl;
                if (textBox.SelectionLength > 0)
                    textBox.Cut();
            }
        }

        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)ActiveControl;
                if (textBox.SelectionLength > 0)
                    textBox.Copy();
            }
        }

        /// <summary>
        /// Pastes only when the focused control is a text control and the clipboard holds text.
        /// </summary>
        void IClipboard.Paste()
        {
            if (ActiveControl is TextBoxBase && Clipboard.ContainsText())
                ((TextBoxBase)ActiveControl).Paste();
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)ActiveControl;
                if (textBox.CanUndo)
                    textBox.Undo();
            }
        }

        /// <summary>
        /// Each Can property below mirrors the test its action makes, so menu state matches what
        /// the action would do.
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
            }
        }

        /// <summary>
        /// Unlike Paste, this checks only the clipboard, so it can report true while the focused
        /// control is not a text box.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;
            }
        }
        #endregion


        #region ICalibration Implementation
        /// <summary>
        ///  Display the calibration dialogs.
        /// </summary>
        public void Show(IIndicatorComm indicatorComm)
        {
            // Only cyleDex and load cell scales can be calibrated; for any other type, or when no
            // scale is selected, nothing happens.
            if (m_currentScale != null && (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex
                || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell))
            {
                // The wizard is shown modally and disposed by the using block once it closes.
                using (CalibrationWizardForm objForm1 = new CalibrationWizardForm(indicatorComm, m_currentScale))
                {
                    objForm1.ShowDialog(this);
                }
                // Runs after the dialog closes so the calibration controls show any values the
                // wizard changed on the scale.
                LoadCalibrationControls();
            }
        }
        #endregion
    }
}
