/*
 * Binds a scale's maintenance values, display ranges and serial-scale settings between WinForms
 * controls and the keyed settings held in m_currentScale. Each Load method reads values by string
 * key into text boxes and lists while m_isLoading is set, so the change handlers that the loading
 * itself raises skip writing back. The handlers then push user edits into the same keyed entries,
 * mostly through shared helpers that take the control and the key. Changes to the split list or
 * the serial format list reload their whole section, because other controls' enabled state depends
 * on them. Range capacities are parsed, stored and then checked against each other and the scale
 * capacity, with failures shown through ErrorProvider1.
 */
#region - Using List -
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Security.Principal;
using System.Net.Sockets;

using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
#endregion - Using List -

namespace EVTADOR.Revolution.rev682.v114.Scale {
    #region - public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration -
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration {

        #region - Maintenance Tab Functions -
        /// <summary>
        /// Does nothing when no scale is selected. The previous m_isLoading value is saved and
        /// restored rather than cleared, so a caller that was already loading still has its flag
        /// set after this returns.
        /// </summary>
        private void LoadMaintenanceControls() {
            if (m_currentScale != null) {
                bool blnSaveState = m_isLoading;
                m_isLoading = true;

                // This method enables only the threshold box. The count, maximum weight and date
                // boxes are just filled with text, and only the threshold has edit handlers in
                // this section.
                weighmentThreshold.Enabled = true;
                // Each explicit cast throws InvalidCastException if the entry stored under the key
                // is a different command type, so each key must match the command class named in
                // its cast.
                SerialCommandDouble wmtTHRH = (SerialCommandDouble)m_currentScale["SC.WMTTHRH"];
                // Formatted with the current culture, so the decimal separator follows the user's
                // regional settings. The values below use each command's plain ToString.
                weighmentThreshold.Text = wmtTHRH.ToString(CultureInfo.CurrentCulture);

                SerialCommandInt numweigh = (SerialCommandInt)m_currentScale["SC.NUMWEIGH"];
                numberOfWeighments.Text = numweigh.ToString();

                SerialCommandDouble maxWghment = (SerialCommandDouble)m_currentScale["SC.MAX_WEIGHT"];
                maxWeighment.Text = maxWghment.ToString();

                SerialCommandString maxDate = (SerialCommandString)m_currentScale["SC.MAX_DATE"];
                dateOfMaxWeighment.Text = maxDate.ToString();

                m_isLoading = blnSaveState;
            }
        }

        private void weighmentThreshold_Leave(object sender, EventArgs e) {
            // The as cast passes null when the sender is not a TextBox. The commit for the key is
            // left to HandleValueLeave, paired with the TextChanged handler below for the same
            // key.
            HandleValueLeave(sender as TextBox, "SC.WMTTHRH");
        }

        private void weighmentThreshold_TextChanged(object sender, EventArgs e) {
            // Uses the double variant of the text handler, unlike the serial-scale boxes further
            // down, which use the string variant.
            HandleDoubleTextChanged(sender as TextBox, "SC.WMTTHRH");
        }
        #endregion - Maintenance Tab Functions -

        #region - Display Ranges -
        /// <summary>
        /// Fills the low and mid range controls and decides which of them may be edited, based on
        /// the split setting and on whether each stored capacity is zero. It is also called after
        /// every accepted capacity edit, so the enabled state follows the newly stored numbers.
        /// </summary>
        private void LoadMrmiControls() {
            if (m_currentScale != null) {
                bool blnSaveState = m_isLoading;
                m_isLoading = true;

                // The stored ranges are read as doubles, since the capacity handlers store them as
                // doubles before validating. A non-numeric value still throws; the capacity handlers
                // catch that and report "Value out of range".
                double capLow = double.Parse(m_currentScale["SC.RANGE1"].ToString(), CultureInfo.CurrentCulture);
                double capMid = double.Parse(m_currentScale["SC.RANGE2"].ToString(), CultureInfo.CurrentCulture);
                // The format strings stay as text, because the display-division and decimal-point
                // selections are both picked out of them below.
                string fmtLow = m_currentScale["SC.RANGE1.FMT"].ToString();
                string fmtMid = m_currentScale["SC.RANGE2.FMT"].ToString();
                // The list is filled from the command's own choices, then the stored value's text
                // is selected by exact match. FindStringExact returns -1 when nothing matches,
                // which leaves the list without a selection.
                LoadListControl(this.splitList_orig, (SerialCommandList)m_currentScale["SC.SPLIT"]);
                splitList_orig.SelectedIndex = splitList_orig.FindStringExact(m_currentScale["SC.SPLIT"].ToString());

                // Compares MachineValue, not the displayed text, against "OFF". With the split
                // off, the else branch disables all six range controls and leaves their last
                // contents on screen, since nothing is reloaded into them.
                if (((SerialCommandList)m_currentScale["SC.SPLIT"]).MachineValue != "OFF") {
                    lowRangeCapacity.Text = m_currentScale["SC.RANGE1"].ToString();

                    LoadListControl(this.lowRangeDisplayDivList, ScaleData.DisplayDivisions);
                    // The display-division text found in the low format string is used twice: to
                    // select the division list entry, and as the search string for the
                    // decimal-point lookup just below.
                    string ddLow = getSelectedDisplayDivisions(lowRangeDisplayDivList, fmtLow);
                    lowRangeDisplayDivList.SelectedIndex = lowRangeDisplayDivList.FindStringExact(ddLow);

                    LoadListControl(this.lowRangeDecimalList, ScaleData.DecimalPoints);
                    // Finds the decimal-point entry by replacing every occurrence of the
                    // display-division text in the format with "8" and matching the result exactly
                    // against the ScaleData.DecimalPoints entries. ddLow must not be empty or
                    // null, because String.Replace throws for an empty or null search string.
                    lowRangeDecimalList.SelectedIndex = lowRangeDecimalList.FindStringExact(fmtLow.Replace(ddLow, "8"));

                    midRangeCapacity.Text = m_currentScale["SC.RANGE2"].ToString();

                    // Mirrors the low range steps for the mid range, using the mid format string
                    // and its own division and decimal lists.
                    LoadListControl(this.midRangeDisplayDivList, ScaleData.DisplayDivisions);
                    string ddMid = getSelectedDisplayDivisions(midRangeDisplayDivList, fmtMid);
                    midRangeDisplayDivList.SelectedIndex = midRangeDisplayDivList.FindStringExact(ddMid);

                    LoadListControl(this.midRangeDecimalList, ScaleData.DecimalPoints);
                    midRangeDecimalList.SelectedIndex = midRangeDecimalList.FindStringExact(fmtMid.Replace(ddMid, "8"));

                    // The enabling cascades on the parsed doubles. For example, with capLow 100
                    // and capMid 0, the low box, both low lists and the mid box are enabled while
                    // the mid lists stay disabled. With capLow 0, only the low capacity box is
                    // enabled, whatever capMid holds.
                    lowRangeCapacity.Enabled = true;
                    if (capLow != 0) {
                        lowRangeDecimalList.Enabled = true;
                        lowRangeDisplayDivList.Enabled = true;

                        midRangeCapacity.Enabled = true;
                        if (capMid != 0) {
                            midRangeDecimalList.Enabled = true;
                            midRangeDisplayDivList.Enabled = true;
                        } else {
                            midRangeDecimalList.Enabled = false;
                            midRangeDisplayDivList.Enabled = false;
                        }
                    } else {
                        lowRangeDecimalList.Enabled = false;
                        lowRangeDisplayDivList.Enabled = false;
                        midRangeCapacity.Enabled = false;
                        midRangeDecimalList.Enabled = false;
                        midRangeDisplayDivList.Enabled = false;
                    }
                } else {
                    lowRangeCapacity.Enabled = false;
                    lowRangeDecimalList.Enabled = false;
                    lowRangeDisplayDivList.Enabled = false;
                    midRangeCapacity.Enabled = false;
                    midRangeDecimalList.Enabled = false;
                    midRangeDisplayDivList.Enabled = false;
                }

                // Restores the saved flag, so the loading guard stays in force when this runs
                // inside another loader.
                m_isLoading = blnSaveState;
            }
        }

        private void splitList_SelectedIndexChanged(object sender, EventArgs e) {
            // The helper stores the new split choice first, so the reload below reads the updated
            // value.
            HandleListControlIndexChange(sender as ListControl, "SC.SPLIT");
            if (!m_isLoading && m_currentScale != null) {
                // The guard stops recursion: during the reload m_isLoading is true, so the
                // SelectedIndexChanged that the reload may raise on the split list does not reload
                // again.
                LoadMrmiControls();
            }
        }

        /// <summary>
        /// Parses the text, stores it as RANGE2 and only then validates. Empty or non-numeric text
        /// makes double.Parse throw before the store, so the old value is kept and "Value out of
        /// range" is shown. A numeric value that fails validation remains stored, and only the
        /// error icon marks it.
        /// </summary>
        private void midRangeCapacity_TextChanged(object sender, EventArgs e) {
            if (!m_isLoading && m_currentScale != null) {
                TextBox source = sender as TextBox;

                if (source != null) {
                    try {
                        m_currentScale["SC.RANGE2"].Value = double.Parse(source.Text, CultureInfo.CurrentCulture);

                        // check low and mid range
                        if (ValidateMidRangeCapacity()) {
                            // Reloading reapplies the enabling rules. For example, typing 0 here
                            // disables the mid decimal and division lists on the next load.
                            LoadMrmiControls();

                            ErrorProvider1.SetError(midRangeCapacity, "");
                            ErrorProvider1.SetError(source, "");
                        } else {
                            ErrorProvider1.SetError(source, "Mid Range must be greater than low range and less than scale capacity"); ;
                        }
                    } catch {
                        // Also catches exceptions from the validator's int.Parse calls. Stored
                        // text that is not an integer, such as "150.5", therefore shows this
                        // message even though its double parse succeeded.
                        ErrorProvider1.SetError(source, "Value out of range");
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the mid range handler for RANGE1. For example, with capacity 500 and mid range
        /// 200, typing 300 stores 300, validation fails, and the low range error is shown.
        /// </summary>
        private void lowRangeCapacity_TextChanged(object sender, EventArgs e) {
            if (!m_isLoading && m_currentScale != null) {
                TextBox source = sender as TextBox;

                if (source != null) {
                    try {
                        // The value is written before validation, so the validator and any later
                        // reload read the new low range.
                        m_currentScale["SC.RANGE1"].Value = double.Parse(source.Text, CultureInfo.CurrentCulture);

                        // check low and mid range
                        if (ValidateLowRangeCapacity()) {
                            LoadMrmiControls();

                            ErrorProvider1.SetError(source, "");
                        } else {
                            ErrorProvider1.SetError(source, "Low Range must be less than mid range and scale capacities");
                        }
                    } catch {
                        ErrorProvider1.SetError(source, "Value out of range");
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds RANGE1.FMT from both low lists. Only the decimal-point text must be non-empty,
        /// so an empty display-division Text is still passed to GetRangeFormatString.
        /// </summary>
        private void lowRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading && m_currentScale != null && lowRangeDecimalList.Text != "") {
                m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
            }
        }

        /// <summary>
        /// Checks the decimal list, not its own list, so a display-division change is ignored until
        /// a decimal point has been chosen. The format is rebuilt from both current selections, as
        /// in the decimal handler.
        /// </summary>
        private void lowRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading && m_currentScale != null && lowRangeDecimalList.Text != "") {
                m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
            }
        }

        /// <summary>
        /// The mid range counterpart, writing RANGE2.FMT from the two mid lists under the same
        /// non-empty decimal-text rule.
        /// </summary>
        private void midRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading && m_currentScale != null && midRangeDecimalList.Text != "") {
                m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
            }
        }

        /// <summary>
        /// Like the low display-division handler, it waits for a mid decimal-point selection before
        /// writing RANGE2.FMT.
        /// </summary>
        private void midRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading && m_currentScale != null && midRangeDecimalList.Text != "") {
                m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
            }
        }

        // ValidateLowRangeCapacity : 1] If capacity low range is less than the capacity mid range and the scale capacity. 2] If capacity low range is less than the scale capacity and cap mid range is zero
        //                            3] If capacity low range is zero and capacity mid range is zero.
        private bool ValidateLowRangeCapacity() {
            // Reads all three values from the stored commands, not from the text boxes, so it
            // checks what the handler just wrote. int.Parse without a provider uses the current
            // culture and throws FormatException for fractional text and OverflowException beyond
            // the Int32 range.
            int iLow = int.Parse(m_currentScale["SC.RANGE1"].ToString());
            int iMid = int.Parse(m_currentScale["SC.RANGE2"].ToString());
            int iScaleCap = int.Parse(m_currentScale["SC.CAPACITY"].ToString());

            // Examples with capacity 500: low 100 and mid 0 passes; low 100 and mid 200 passes;
            // low 300 and mid 200 fails; low 500 fails because the comparison is strict.
            return (iLow < iScaleCap && (iLow < iMid || iMid == 0));
        }

        // ValidateMidRangeCapacity : 1] If capacity mid range is zero. 2] If capacity mid range is greater than capacity low range and capacity mid range is less than capacity scale.
        private bool ValidateMidRangeCapacity() {
            // Parses the same three stored values, with the same exception behavior as the low
            // range check.
            int iLow = int.Parse(m_currentScale["SC.RANGE1"].ToString());
            int iMid = int.Parse(m_currentScale["SC.RANGE2"].ToString());
            int iScaleCap = int.Parse(m_currentScale["SC.CAPACITY"].ToString());

            // A mid range of 0 passes even when the low range is 400. With low 100 and capacity
            // 500, mid 200 passes and mid 500 fails because both comparisons are strict.
            return (iMid == 0 || (iLow < iMid && iMid < iScaleCap));
        }
        #endregion - Display Ranges -

        #region - Serial Scale -
        /// <summary>
        /// Fills every serial-scale list and text box from the current scale. Unlike the other
        /// loaders, it does not save the previous m_isLoading value: it sets the flag on entry and
        /// clears it on exit.
        /// </summary>
        private void LoadSerialScaleControls() {
            if (m_currentScale != null) {
                m_isLoading = true;

                LoadListControl(this.cb_SERIALSCALE_FORMAT, (SerialCommandList)m_currentScale["SERIALSCALE.FORMAT"]);
                // As elsewhere, FindStringExact returns -1 for an unmatched stored value, which
                // leaves the combo box with no selection.
                cb_SERIALSCALE_FORMAT.SelectedIndex = cb_SERIALSCALE_FORMAT.FindStringExact(m_currentScale["SERIALSCALE.FORMAT"].ToString());

                LoadListControl(this.cb_SERIALSCALE_KEYSTREAM, (SerialCommandList)m_currentScale["SERIALSCALE.KEYSTREAM"]);
                cb_SERIALSCALE_KEYSTREAM.SelectedIndex = cb_SERIALSCALE_KEYSTREAM.FindStringExact(m_currentScale["SERIALSCALE.KEYSTREAM"].ToString());

                tb_SERIALSCALE_DEMAND_POLLINTERVAL.Text = m_currentScale["SERIALSCALE.DEMAND.POLLINTERVAL"].ToString();
                tb_SERIALSCALE_DEMAND_STRING.Text = m_currentScale["SERIALSCALE.DEMAND.STRING"].ToString();

                // The custom-format page is enabled only when the format's displayed text is
                // exactly "Custom Format". This compares ToString output, not a machine value as
                // the split check does.
                tabPage14.Enabled = (m_currentScale["SERIALSCALE.FORMAT"].ToString() == "Custom Format") ? true : false;

                LoadListControl(this.cb_SERIALSCALE_TOKEN_POSITIVE, (SerialCommandList)m_currentScale["SERIALSCALE.TOKEN.POSITIVE"]);
                cb_SERIALSCALE_TOKEN_POSITIVE.SelectedIndex = cb_SERIALSCALE_TOKEN_POSITIVE.FindStringExact(m_currentScale["SERIALSCALE.TOKEN.POSITIVE"].ToString());

                LoadListControl(this.cb_SERIALSCALE_TOKEN_NEGATIVE, (SerialCommandList)m_currentScale["SERIALSCALE.TOKEN.NEGATIVE"]);
                cb_SERIALSCALE_TOKEN_NEGATIVE.SelectedIndex = cb_SERIALSCALE_TOKEN_NEGATIVE.FindStringExact(m_currentScale["SERIALSCALE.TOKEN.NEGATIVE"].ToString());

                tb_SERIALSCALE_TOKEN_UNITPOUND.Text = m_currentScale["SERIALSCALE.TOKEN.UNITPOUND"].ToString();
                tb_SERIALSCALE_TOKEN_UNITKILOGRAM.Text = m_currentScale["SERIALSCALE.TOKEN.UNITKILOGRAM"].ToString();
                tb_SERIALSCALE_TOKEN_UNITSHORTTON.Text = m_currentScale["SERIALSCALE.TOKEN.UNITSHORTTON"].ToString();
                tb_SERIALSCALE_TOKEN_UNITGRAM.Text = m_currentScale["SERIALSCALE.TOKEN.UNITGRAM"].ToString();
                tb_SERIALSCALE_TOKEN_UNITMETRICTON.Text = m_currentScale["SERIALSCALE.TOKEN.UNITMETRICTON"].ToString();
                tb_SERIALSCALE_TOKEN_UNITOUNCE.Text = m_currentScale["SERIALSCALE.TOKEN.UNITOUNCE"].ToString();
                tb_SERIALSCALE_TOKEN_UNITNONE.Text = m_currentScale["SERIALSCALE.TOKEN.UNITNONE"].ToString();

                tb_SERIALSCALE_TOKEN_GROSS.Text = m_currentScale["SERIALSCALE.TOKEN.GROSS"].ToString();
                tb_SERIALSCALE_TOKEN_NET.Text = m_currentScale["SERIALSCALE.TOKEN.NET"].ToString();
                tb_SERIALSCALE_TOKEN_TARE.Text = m_currentScale["SERIALSCALE.TOKEN.TARE"].ToString();

                tb_SERIALSCALE_TOKEN_OK.Text = m_currentScale["SERIALSCALE.TOKEN.OK"].ToString();
                tb_SERIALSCALE_TOKEN_INVALID.Text = m_currentScale["SERIALSCALE.TOKEN.INVALID"].ToString();
                tb_SERIALSCALE_TOKEN_MOTION.Text = m_currentScale["SERIALSCALE.TOKEN.MOTION"].ToString();
                tb_SERIALSCALE_TOKEN_OUTOFRANGE.Text = m_currentScale["SERIALSCALE.TOKEN.OUTOFRANGE"].ToString();
                tb_SERIALSCALE_TOKEN_OVERLOAD.Text = m_currentScale["SERIALSCALE.TOKEN.OVERLOAD"].ToString();
                tb_SERIALSCALE_TOKEN_UNDERLOAD.Text = m_currentScale["SERIALSCALE.TOKEN.UNDERLOAD"].ToString();
                tb_SERIALSCALE_TOKEN_CENTEROFZERO.Text = m_currentScale["SERIALSCALE.TOKEN.CENTEROFZERO"].ToString();

                tb_SERIALSCALE_CUSTOM.Text = m_currentScale["SERIALSCALE.CUSTOM"].ToString();
                // Places the caret after the last character of the loaded custom string instead of
                // at the start.
                tb_SERIALSCALE_CUSTOM.SelectionStart = tb_SERIALSCALE_CUSTOM.Text.Length;

                tb_SERIALSCALE_KEYS_KZERO.Text = m_currentScale["SERIALSCALE.KEYS.KZERO"].ToString();
                tb_SERIALSCALE_KEYS_KUNITS.Text = m_currentScale["SERIALSCALE.KEYS.KUNITS"].ToString();
                tb_SERIALSCALE_KEYS_KTARE.Text = m_currentScale["SERIALSCALE.KEYS.KTARE"].ToString();
                tb_SERIALSCALE_KEYS_KPRINT.Text = m_currentScale["SERIALSCALE.KEYS.KPRINT"].ToString();
                tb_SERIALSCALE_KEYS_KGROSSNET.Text = m_currentScale["SERIALSCALE.KEYS.KGROSSNET"].ToString();
                tb_SERIALSCALE_KEYS_K0.Text = m_currentScale["SERIALSCALE.KEYS.K0"].ToString();
                tb_SERIALSCALE_KEYS_K1.Text = m_currentScale["SERIALSCALE.KEYS.K1"].ToString();
                tb_SERIALSCALE_KEYS_K2.Text = m_currentScale["SERIALSCALE.KEYS.K2"].ToString();
                tb_SERIALSCALE_KEYS_K3.Text = m_currentScale["SERIALSCALE.KEYS.K3"].ToString();
                tb_SERIALSCALE_KEYS_K4.Text = m_currentScale["SERIALSCALE.KEYS.K4"].ToString();
                tb_SERIALSCALE_KEYS_K5.Text = m_currentScale["SERIALSCALE.KEYS.K5"].ToString();
                tb_SERIALSCALE_KEYS_K6.Text = m_currentScale["SERIALSCALE.KEYS.K6"].ToString();
                tb_SERIALSCALE_KEYS_K7.Text = m_currentScale["SERIALSCALE.KEYS.K7"].ToString();
                tb_SERIALSCALE_KEYS_K8.Text = m_currentScale["SERIALSCALE.KEYS.K8"].ToString();
                tb_SERIALSCALE_KEYS_K9.Text = m_currentScale["SERIALSCALE.KEYS.K9"].ToString();
                tb_SERIALSCALE_KEYS_KDOT.Text = m_currentScale["SERIALSCALE.KEYS.KDOT"].ToString();
                tb_SERIALSCALE_KEYS_KCLR.Text = m_currentScale["SERIALSCALE.KEYS.KCLR"].ToString();
                tb_SERIALSCALE_KEYS_KSOFT1.Text = m_currentScale["SERIALSCALE.KEYS.KSOFT1"].ToString();
                tb_SERIALSCALE_KEYS_KSOFT2.Text = m_currentScale["SERIALSCALE.KEYS.KSOFT2"].ToString();
                tb_SERIALSCALE_KEYS_KSOFT3.Text = m_currentScale["SERIALSCALE.KEYS.KSOFT3"].ToString();
                tb_SERIALSCALE_KEYS_KSOFT4.Text = m_currentScale["SERIALSCALE.KEYS.KSOFT4"].ToString();
                tb_SERIALSCALE_KEYS_KSOFT5.Text = m_currentScale["SERIALSCALE.KEYS.KSOFT5"].ToString();

                m_isLoading = false;
            }
        }

        /// <summary>
        /// If storing the text throws, the box is reset to the stored value and all of it is
        /// selected. That reset raises TextChanged again with m_isLoading false, so the stored
        /// value is written back once through this same handler.
        /// </summary>
        private void tb_SERIALSCALE_CUSTOM_TextChanged(object sender, EventArgs e) {
            if (!m_isLoading) {
                try {
                    m_currentScale["SERIALSCALE.CUSTOM"].Value = tb_SERIALSCALE_CUSTOM.Text;
                } catch {
                    tb_SERIALSCALE_CUSTOM.Text = m_currentScale["SERIALSCALE.CUSTOM"].ToString();
                    tb_SERIALSCALE_CUSTOM.SelectAll();
                }
            }
        }

        private void cb_SERIALSCALE_FORMAT_SelectedIndexChanged(object sender, EventArgs e) {
            // The helper stores the new format before the reload, so the custom-format page check
            // reads the updated value.
            HandleListControlIndexChange(sender as ListControl, "SERIALSCALE.FORMAT");
            if (!m_isLoading && m_currentScale != null) {
                // Reloads the whole serial tab so the custom-format page's enabled state follows
                // the new format. The loader sets m_isLoading, so the selection change it causes
                // on this list does not reload again.
                LoadSerialScaleControls();
            }
        }

        private void cb_SERIALSCALE_KEYSTREAM_SelectedIndexChanged(object sender, EventArgs e) {
            // Only stores the choice. No other control in this section depends on the keystream
            // setting, so no reload follows.
            HandleListControlIndexChange(sender as ListControl, "SERIALSCALE.KEYSTREAM");
        }

        private void tb_SERIALSCALE_DEMAND_STRING_TextChanged(object sender, EventArgs e) {
            // Each serial text setting pairs a TextChanged handler, which calls
            // HandleStringTextChanged, with a Leave handler that calls HandleValueLeave for the
            // same key.
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.DEMAND.STRING");
        }

        private void tb_SERIALSCALE_DEMAND_STRING_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.DEMAND.STRING");
        }

        private void tb_SERIALSCALE_DEMAND_POLLINTERVAL_TextChanged(object sender, EventArgs e) {
            // The poll interval uses the string text handler, not the double variant used for the
            // weighment threshold.
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.DEMAND.POLLINTERVAL");
        }

        private void tb_SERIALSCALE_DEMAND_POLLINTERVAL_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.DEMAND.POLLINTERVAL");
        }

        private void cb_SERIALSCALE_TOKEN_POSITIVE_SelectedIndexChanged(object sender, EventArgs e) {
            // The positive and negative token lists only store the choice, through the same list
            // helper used for the split and format lists.
            HandleListControlIndexChange(sender as ListControl, "SERIALSCALE.TOKEN.POSITIVE");
        }

        private void cb_SERIALSCALE_TOKEN_NEGATIVE_SelectedIndexChanged(object sender, EventArgs e) {
            HandleListControlIndexChange(sender as ListControl, "SERIALSCALE.TOKEN.NEGATIVE");
        }

        private void tb_SERIALSCALE_TOKEN_UNITPOUND_TextChanged(object sender, EventArgs e) {
            // The unit, weight-mode and status token boxes below all repeat this pair of string
            // handlers, each with its own SERIALSCALE.TOKEN key.
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNITPOUND");
        }

        private void tb_SERIALSCALE_TOKEN_UNITPOUND_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNITPOUND");
        }

        private void tb_SERIALSCALE_TOKEN_UNITOUNCE_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNITOUNCE");
        }

        private void tb_SERIALSCALE_TOKEN_UNITOUNCE_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNITOUNCE");
        }

        private void tb_SERIALSCALE_TOKEN_UNITSHORTTON_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNITSHORTTON");
        }

        private void tb_SERIALSCALE_TOKEN_UNITSHORTTON_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNITSHORTTON");
        }

        private void tb_SERIALSCALE_TOKEN_UNITKILOGRAM_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNITKILOGRAM");
        }

        private void tb_SERIALSCALE_TOKEN_UNITKILOGRAM_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNITKILOGRAM");
        }

        private void tb_SERIALSCALE_TOKEN_UNITGRAM_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNITGRAM");
        }

        private void tb_SERIALSCALE_TOKEN_UNITGRAM_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNITGRAM");
        }

        private void tb_SERIALSCALE_TOKEN_UNITMETRICTON_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNITMETRICTON");
        }

        private void tb_SERIALSCALE_TOKEN_UNITMETRICTON_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNITMETRICTON");
        }

        private void tb_SERIALSCALE_TOKEN_UNITNONE_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNITNONE");
        }

        private void tb_SERIALSCALE_TOKEN_UNITNONE_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNITNONE");
        }

        private void tb_SERIALSCALE_TOKEN_GROSS_TextChanged(object sender, EventArgs e) {
            // The gross, net and tare token keys follow the same TextChanged and Leave pairing as
            // the unit tokens.
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.GROSS");
        }

        private void tb_SERIALSCALE_TOKEN_GROSS_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.GROSS");
        }

        private void tb_SERIALSCALE_TOKEN_NET_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.NET");
        }

        private void tb_SERIALSCALE_TOKEN_NET_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.NET");
        }

        private void tb_SERIALSCALE_TOKEN_TARE_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.TARE");
        }

        private void tb_SERIALSCALE_TOKEN_TARE_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.TARE");
        }

        private void tb_SERIALSCALE_TOKEN_OK_TextChanged(object sender, EventArgs e) {
            // The status tokens (OK, motion, invalid, out of range, overload, underload, center of
            // zero) each use one key for both of their handlers.
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.OK");
        }

        private void tb_SERIALSCALE_TOKEN_OK_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.OK");
        }

        private void tb_SERIALSCALE_TOKEN_MOTION_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.MOTION");
        }

        private void tb_SERIALSCALE_TOKEN_MOTION_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.MOTION");
        }

        private void tb_SERIALSCALE_TOKEN_INVALID_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.INVALID");
        }

        private void tb_SERIALSCALE_TOKEN_INVALID_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.INVALID");
        }

        private void tb_SERIALSCALE_TOKEN_OUTOFRANGE_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.OUTOFRANGE");
        }

        private void tb_SERIALSCALE_TOKEN_OUTOFRANGE_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.OUTOFRANGE");
        }

        private void tb_SERIALSCALE_TOKEN_OVERLOAD_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.OVERLOAD");
        }

        private void tb_SERIALSCALE_TOKEN_OVERLOAD_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.OVERLOAD");
        }

        private void tb_SERIALSCALE_TOKEN_UNDERLOAD_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.UNDERLOAD");
        }

        private void tb_SERIALSCALE_TOKEN_UNDERLOAD_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.UNDERLOAD");
        }

        private void tb_SERIALSCALE_TOKEN_CENTEROFZERO_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.TOKEN.CENTEROFZERO");
        }

        private void tb_SERIALSCALE_TOKEN_CENTEROFZERO_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.TOKEN.CENTEROFZERO");
        }

        private void tb_SERIALSCALE_KEYS_KZERO_TextChanged(object sender, EventArgs e) {
            // The key-mapping boxes use the same string handler pairing, under SERIALSCALE.KEYS
            // keys.
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KZERO");
        }

        private void tb_SERIALSCALE_KEYS_KZERO_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KZERO");
        }

        private void tb_SERIALSCALE_KEYS_KUNITS_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KUNITS");
        }

        private void tb_SERIALSCALE_KEYS_KUNITS_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KUNITS");
        }

        private void tb_SERIALSCALE_KEYS_KTARE_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KTARE");
        }

        private void tb_SERIALSCALE_KEYS_KTARE_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KTARE");
        }

        private void tb_SERIALSCALE_KEYS_KGROSSNET_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KGROSSNET");
        }

        private void tb_SERIALSCALE_KEYS_KGROSSNET_Leave(object sender, EventArgs e) {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KGROSSNET");
        }

        private void tb_SERIALSCALE_KEYS_KPRINT_TextChanged(object sender, EventArgs e) {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KPRINT");
        }

        private void tb_SERIALSCALE_KEYS_KPRINT_Leave(object sender, EventArgs e) {
            // As with every Leave handler here, the as cast passes null to HandleValueLeave when
            // the sender is not a TextBox.
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KPRINT");
        }
        #endregion - Serial Scale -
    }
    #endregion - public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration -
}
