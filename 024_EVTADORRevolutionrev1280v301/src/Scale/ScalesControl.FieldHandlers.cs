/*
 * Event handlers for the scale settings control that copy what the user types or selects into the
 * current scale's named settings, such as "SC.TER.FMT" or "SC.RANGE1", through the indexer on
 * m_currentScale. Every handler returns early when m_currentScale is null. Most also return while
 * m_isLoading is set, so filling the controls from a scale does not write the same values back.
 * TextChanged handlers parse the text and assign it, using ErrorProvider1 to show an icon when
 * parsing or assignment throws. The matching Leave handlers rewrite the box from the stored value,
 * so a rejected entry reverts to the last accepted one. Some selections call the Load...Controls
 * methods afterwards so that dependent controls are rebuilt from the changed setting.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Base.Utility;
using EVTADOR.Revolution.rev1280.v301.Scale.Dialog;

namespace EVTADOR.Revolution.rev1280.v301.Scale
{
    public partial class ScalesControl
    {
        #region Formatting Events

        /// <summary>
        /// Stores the selected split mode in SC.SPLIT, then calls LoadMrmiControls so the
        /// multirange controls are rebuilt from the new value. Nothing happens while loading, so
        /// the reload cannot start another write-back while the control is being filled.
        /// </summary>
        private void multiRangeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            // The as-cast yields null when the event comes from something other than a ListBox,
            // and in that case nothing is written.
            ListBox list = sender as ListBox;
            if (list != null)
            {
                m_currentScale["SC.SPLIT"].Value = list.Text;
                LoadMrmiControls();
            }
        }

        /// <summary>
        /// The raw text goes straight into SC.CUNITS2 with no parsing. Any exception thrown by the
        /// setting's Value assignment is caught and shown beside the box as "Value out of range".
        /// The box keeps the rejected text until focus leaves it.
        /// </summary>
        private void cUnits2_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.CUNITS2"].Value = txt.Text;
                    // Passing an empty string to SetError removes any icon left by an earlier bad
                    // entry.
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// When focus leaves, the box is rewritten from the stored SC.CUNITS2 value and the error
        /// is cleared, so a rejected entry reverts. Assigning Text raises cUnits2_TextChanged
        /// again, which stores the same value back. This handler does not check m_isLoading.
        /// </summary>
        private void cUnits2_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.CUNITS2"].ToString();
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// SC.TER.FMT is built from both the decimal-point list and the display-division list. This
        /// handler reads both lists by name rather than only the sender, so either list's change
        /// produces the same combined format string.
        /// </summary>
        private void lstTerDecPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            if (sender is ListBox)
            {
                m_currentScale["SC.TER.FMT"].Value =
                    ScaleData.GetRangeFormatString(lstTerDecPoint.Text, lstTerDspDiv.Text);
            }
        }

        /// <summary>
        /// Stores the selected tertiary unit name in SC.TER.UNITS. btnSelectTerMultiplier_Click
        /// later passes that name to the multiplier dialog.
        /// </summary>
        private void lstTerUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            ListBox list = sender as ListBox;
            if (list != null)
            {
                m_currentScale["SC.TER.UNITS"].Value = list.Text;
            }
        }

        /// <summary>
        /// Mirrors lstTerDecPoint_SelectedIndexChanged. Changing the display division rebuilds
        /// SC.TER.FMT from both lists together.
        /// </summary>
        private void lstTerDspDiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            if (sender is ListBox)
            {
                m_currentScale["SC.TER.FMT"].Value =
                    ScaleData.GetRangeFormatString(lstTerDecPoint.Text, lstTerDspDiv.Text);
            }
        }

        /// <summary>
        /// The multiplier is parsed as a double with the current culture, so "2,5" and "2.5" are
        /// read differently depending on the user's locale settings. An empty box or non-numeric
        /// text makes Double.Parse throw, which marks the box instead of storing anything.
        /// </summary>
        private void txtTerMultiplier_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.TER.MULT"].Value = Double.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }


        /// <summary>
        /// Writes the stored multiplier back using the same CurrentCulture that the TextChanged
        /// handler uses to parse, so the round trip keeps the user's decimal separator.
        /// </summary>
        private void txtTerMultiplier_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.TER.MULT"]
                    .ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// Opens the multiplier dialog, seeded with the current box text and the primary and
        /// tertiary unit names from the scale.
        /// </summary>
        private void btnSelectTerMultiplier_Click(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            string result = ScaleFormatMultiplier.Show(this, txtTerMultiplier.Text,
                m_currentScale["SC.PRI.UNITS"].ToString(),
                m_currentScale["SC.TER.UNITS"].ToString());

            // An empty result is treated as a cancel, and the box stays unchanged.
            if (result == "") return;

            // Setting Text raises txtTerMultiplier_TextChanged, which parses the chosen value and
            // stores it in SC.TER.MULT. This handler therefore does not write the setting itself.
            txtTerMultiplier.Text = result;
            // Moving focus to the box means that leaving it later runs txtTerMultiplier_Leave,
            // which normalises the text from the stored value.
            txtTerMultiplier.Focus();
        }

        /// <summary>
        /// Same pattern as cUnits2, applied to SC.CUNITS3: raw text is assigned, and a thrown
        /// exception is shown as an error icon.
        /// </summary>
        private void cUnits3_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.CUNITS3"].Value = txt.Text;
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Reverts the box to the stored SC.CUNITS3 text and clears the icon.
        /// </summary>
        private void cUnits3_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.CUNITS3"].ToString();
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// Same pattern as cUnits2, applied to SC.CUNITS1.
        /// </summary>
        private void cUnits1_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.CUNITS1"].Value = txt.Text;
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Reverts the box to the stored SC.CUNITS1 text when focus leaves.
        /// </summary>
        private void cUnits1_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.CUNITS1"].ToString();
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// The rate-of-change interval is typed in whole units with one decimal and stored as an
        /// integer count of tenths.
        /// </summary>
        private void rocInterval_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    double val = Double.Parse(txt.Text, System.Globalization.CultureInfo.CurrentCulture);
                    // The cast truncates toward zero. For example, 2.5 becomes 25 and 2.57 becomes
                    // (int)25.7 = 25, so digits beyond the first decimal are dropped. A value too
                    // large for the setting, or unparsable text, ends in the catch.
                    m_currentScale["SC.ROC.INTERVL"].Value = (int) (val*10);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Converts the stored tenths back for display. The (int) cast applies to Value before the
        /// division by 10.0, so a stored 25 shows as 2.5 in the current culture's format.
        /// </summary>
        private void rocInterval_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text =
                    ((int) m_currentScale["SC.ROC.INTERVL"].Value/10.0).ToString(
                        System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// Stores the selected rate-of-change unit text in SC.ROC.UNITS.
        /// </summary>
        private void rocUnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            ListBox list = sender as ListBox;
            if (list != null)
            {
                m_currentScale["SC.ROC.UNITS"].Value = list.Text;
            }
        }

        /// <summary>
        /// Stores the selected digital filter sensitivity text in SC.DFSENS.
        /// </summary>
        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            ListBox list = sender as ListBox;
            if (list != null)
            {
                m_currentScale["SC.DFSENS"].Value = list.Text;
            }
        }

        /// <summary>
        /// Stores the selected digital filter threshold text in SC.DFTHRH.
        /// </summary>
        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            ListBox list = sender as ListBox;
            if (list != null)
            {
                m_currentScale["SC.DFTHRH"].Value = list.Text;
            }
        }

        /// <summary>
        /// Unlike the other selection handlers, this one is attached to a ComboBox. For any other
        /// sender type the as-cast fails and nothing is stored.
        /// </summary>
        private void sampleRateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            ComboBox list = sender as ComboBox;
            if (list != null)
            {
                // The same control feeds two settings. Analog input scales keep their rate in
                // SC.SMPRAT.10V, and every other scale type uses SC.SMPRAT.
                if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
                {
                    m_currentScale["SC.SMPRAT.10V"].Value = list.Text;
                }
                else
                {
                    m_currentScale["SC.SMPRAT"].Value = list.Text;
                }
            }
        }

        /// <summary>
        /// The checkbox state maps to "ON" or "OFF", and the setting's ParameterList converts that
        /// key into the text its Value expects. The cast requires SC.RATLTRAP to be a
        /// SerialCommandList; otherwise it throws.
        /// </summary>
        private void rattleTrapEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            CheckBox checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                var item = (SerialCommandList) m_currentScale["SC.RATLTRAP"];
                item.Value = item.ParameterList.GetHumanReadable(checkbox.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// The zero value for SC.LC.CD must be a whole number. Text such as "1.5" fails Int32.Parse
        /// and shows the error instead of storing a value.
        /// </summary>
        private void wZero_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.LC.CD"].Value = Int32.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Rewrites the box from SC.LC.CD using CurrentCulture, matching the parse culture, and
        /// clears any icon.
        /// </summary>
        private void wZero_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.LC.CD"]
                    .ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// The span value for SC.LC.CW is parsed as an integer like the zero value, so decimals and
        /// empty text are rejected.
        /// </summary>
        private void wSpan_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.LC.CW"].Value = Int32.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Reverts the span box to the stored SC.LC.CW value when focus leaves.
        /// </summary>
        private void wSpan_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.LC.CW"]
                    .ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// SC.WVAL accepts a double in the current culture, unlike the integer zero and span fields
        /// beside it.
        /// </summary>
        private void wVal_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.WVAL"].Value = Double.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Reverts the box to the stored SC.WVAL value, formatted with CurrentCulture.
        /// </summary>
        private void wVal_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.WVAL"]
                    .ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// The weighment threshold is stored as an integer in SC.WMTTHRH, so fractional entries are
        /// rejected.
        /// </summary>
        private void weighmentThreshold_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.WMTTHRH"].Value = Int32.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Reverts the threshold box to the stored SC.WMTTHRH value when focus leaves.
        /// </summary>
        private void weighmentThreshold_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                txt.Text = m_currentScale["SC.WMTTHRH"]
                    .ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txt, "");
            }
        }

        /// <summary>
        /// Choosing the analog input type triggers the widest refresh in this file. After storing
        /// SC.ALGINTYPE it reloads the formatting, multirange, analog input, general, filtering and
        /// maintenance controls, in that order.
        /// </summary>
        private void analogInputRangeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            ListBox list = sender as ListBox;
            if (list != null)
            {
                m_currentScale["SC.ALGINTYPE"].Value = list.Text;
                LoadFormattingControls();
                LoadMrmiControls();
                LoadAnalogInputControls();
                LoadGeneralControls();
                LoadFilteringControls();
                LoadMaintenanceControls();
            }
        }

        #endregion


        /// <summary>
        /// This handler has no m_isLoading check. When peakHoldList is filled during loading, its
        /// selection is also written to SC.PEAKHOLD. It reads peakHoldList directly instead of the
        /// sender.
        /// </summary>
        private void peakHoldList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            m_currentScale["SC.PEAKHOLD"].Value = peakHoldList.Text;
        }

        /// <summary>
        /// A rejected alias shows "Invalid Alias" rather than "Value out of range". The icon is
        /// moved to the left of the box before the message is set.
        /// </summary>
        private void aliasTextbox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (m_currentScale == null) return;

            try
            {
                m_currentScale["SC.ALIAS"].Value = aliasTextbox.Text;
                ErrorProvider1.SetError(aliasTextbox, "");
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(aliasTextbox, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(aliasTextbox, "Invalid Alias");
            }
        }

        /// <summary>
        /// Restores the box from the stored alias when focus leaves. Unlike the Leave handlers
        /// above, this one also does nothing while loading.
        /// </summary>
        private void aliasTextbox_Leave(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (m_currentScale == null) return;

            aliasTextbox.Text = m_currentScale["SC.ALIAS"].Value.ToString();
        }


        //Multirange Mode Controls
        private void midRangeCapacity_TextChanged(object sender, EventArgs e)
        {
            // The mid range capacity is stored in SC.RANGE2 before validation, because
            // ValidateLowRangeCapacity reads both capacities back from the scale. When the check
            // fails, the stored value stays and only the message on this box changes.
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.RANGE2"].Value = Int32.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);

                    if (ValidateLowRangeCapacity())
                    {
                        // The multirange controls are rebuilt only when the pair of capacities
                        // passes the check.
                        LoadMrmiControls();
                        // The low range box's error is cleared here too, because raising the mid
                        // capacity can resolve a conflict that was flagged on lowRangeCapacity.
                        ErrorProvider1.SetError(lowRangeCapacity, "");
                        ErrorProvider1.SetError(txt, "");
                    }
                    else
                    {
                        ErrorProvider1.SetError(txt, "Low Range must be less than mid range capacity");
                    }
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Mirrors midRangeCapacity_TextChanged for SC.RANGE1. The low capacity is stored first,
        /// then checked against the stored mid capacity.
        /// </summary>
        private void lowRangeCapacity_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.RANGE1"].Value = Int32.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);

                    if (ValidateLowRangeCapacity())
                    {
                        LoadMrmiControls();
                        ErrorProvider1.SetError(txt, "");
                    }
                    else
                    {
                        ErrorProvider1.SetError(txt, "Low Range must be less than mid range capacity");
                    }
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Reads both capacities back as text and parses them. Because every caller runs inside a
        /// try block, a stored value that is not integer text is reported as "Value out of range".
        /// </summary>
        private bool ValidateLowRangeCapacity()
        {
            int mrMax = Int32.Parse(m_currentScale["SC.RANGE2"].ToString());
            int lrMax = Int32.Parse(m_currentScale["SC.RANGE1"].ToString());

            // The pair is valid when the mid capacity is greater than the low capacity, or when
            // the mid capacity is zero. For example, 500 and 200 passes; 200 and 500 fails; 0 and
            // 500 passes; and 300 and 300 fails because equal values are not allowed.
            return mrMax > lrMax || mrMax == 0;
        }

        /// <summary>
        /// Both mid range format handlers guard on midRangeDecimalList being empty, such as before
        /// it is filled, and not on the display-division list. Neither handler checks m_isLoading,
        /// so a selection made while loading also writes SC.RANGE2.FMT.
        /// </summary>
        private void midRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;
            if (midRangeDecimalList.Text == "") return;

            m_currentScale["SC.RANGE2.FMT"].Value =
                ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
        }

        /// <summary>
        /// Rebuilds SC.RANGE2.FMT from both mid range lists, the same way
        /// midRangeDecimalList_SelectedIndexChanged does.
        /// </summary>
        private void midRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;
            if (midRangeDecimalList.Text == "") return;

            m_currentScale["SC.RANGE2.FMT"].Value =
                ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
        }

        /// <summary>
        /// Same pattern as the mid range handlers, writing SC.RANGE1.FMT from the two low range
        /// lists. Nothing is written while lowRangeDecimalList is empty.
        /// </summary>
        private void lowRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;
            if (lowRangeDecimalList.Text == "") return;

            m_currentScale["SC.RANGE1.FMT"].Value =
                ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
        }

        /// <summary>
        /// Rebuilds SC.RANGE1.FMT from both low range lists, guarded on the decimal list only.
        /// </summary>
        private void lowRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;
            if (lowRangeDecimalList.Text == "") return;

            m_currentScale["SC.RANGE1.FMT"].Value =
                ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
        }

        // filtering events
        private void cbDigitalFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen filter chain, then reloads the filtering controls so they match
            // the new chain.
            if (m_isLoading || m_currentScale == null) return;

            m_currentScale["SC.FILTERCHAIN"].Value = cbDigitalFilter.Text;
            LoadFilteringControls();
        }

        /// <summary>
        /// The damping time is stored as a double parsed with the current culture. Unparsable text
        /// leaves SC.DAMPINGVALUE unchanged and marks the box.
        /// </summary>
        private void txtDampingTime_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.DAMPINGVALUE"].Value = Double.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the box from Value.ToString() without an explicit culture argument and without
        /// clearing the error icon. It does nothing while loading.
        /// </summary>
        private void txtDampingTime_Leave(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (m_currentScale == null) return;

            txtDampingTime.Text = m_currentScale["SC.DAMPINGVALUE"].Value.ToString();
        }

        /// <summary>
        /// Stores the selection directly. There is no m_isLoading check, so a selection made while
        /// the list is being filled is written as well.
        /// </summary>
        private void abSensitivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentScale == null) return;

            m_currentScale["SC.ABSENSITIVITY"].Value = abSensitivity.Text;
        }

        /// <summary>
        /// Reverts the threshold box to the stored SC.ABTHRESHOLD value when focus leaves outside
        /// loading.
        /// </summary>
        private void abFilterThreshold_Leave(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (m_currentScale == null) return;

            abFilterThreshold.Text = m_currentScale["SC.ABTHRESHOLD"].Value.ToString();
        }

        /// <summary>
        /// The threshold is parsed as a double in the current culture and stored in SC.ABTHRESHOLD.
        /// A failed parse marks the box.
        /// </summary>
        private void abFilterThreshold_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.ABTHRESHOLD"].Value = Double.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        // maintenance events
        private void initialZeroRange_TextChanged(object sender, EventArgs e)
        {
            // The initial zero range is stored as a double in SC.INITIALZERO. Unparsable input
            // shows the error icon.
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.INITIALZERO"].Value = Double.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Rewrites the initial zero box from the stored value when focus leaves outside loading.
        /// </summary>
        private void initialZeroRange_Leave(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (m_currentScale == null) return;

            initialZeroRange.Text = m_currentScale["SC.INITIALZERO"].Value.ToString();
        }

        /// <summary>
        /// The minimum print weight is parsed as a double and stored in SC.MIN.WEIGHT, with the
        /// usual error icon on failure.
        /// </summary>
        private void minPrintWeight_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            TextBox txt = sender as TextBox;
            if (txt != null)
            {
                try
                {
                    m_currentScale["SC.MIN.WEIGHT"].Value = Double.Parse(txt.Text,
                        System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txt, "");
                }
                catch
                {
                    ErrorProvider1.SetError(txt, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the minimum print weight box from the stored SC.MIN.WEIGHT value when focus
        /// leaves.
        /// </summary>
        private void minPrintWeight_Leave(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            if (m_currentScale == null) return;

            minPrintWeight.Text = m_currentScale["SC.MIN.WEIGHT"].Value.ToString();
        }

        /// <summary>
        /// Each of the three unit-enabled checkboxes converts "ON" or "OFF" through its setting's
        /// ParameterList, in the same way as the rattle trap checkbox. Each setting must therefore
        /// be a SerialCommandList.
        /// </summary>
        private void priUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            var item = (SerialCommandList) m_currentScale["SC.PRI.ENABLED"];
            item.Value = item.ParameterList.GetHumanReadable(priUnitsEnabled.Checked ? "ON" : "OFF");
        }

        /// <summary>
        /// Same conversion for the secondary units, stored in SC.SEC.ENABLED.
        /// </summary>
        private void secUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            var item = (SerialCommandList) m_currentScale["SC.SEC.ENABLED"];
            item.Value = item.ParameterList.GetHumanReadable(secUnitsEnabled.Checked ? "ON" : "OFF");
        }

        /// <summary>
        /// Same conversion for the tertiary units, stored in SC.TER.ENABLED.
        /// </summary>
        private void terUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            var item = (SerialCommandList) m_currentScale["SC.TER.ENABLED"];
            item.Value = item.ParameterList.GetHumanReadable(terUnitsEnabled.Checked ? "ON" : "OFF");
        }

        /// <summary>
        /// SC.INFORMAT is cast to SerialCommandList, but the list text is assigned to Value
        /// directly. Unlike the checkbox handlers, it is not passed through
        /// ParameterList.GetHumanReadable.
        /// </summary>
        private void informatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null) return;

            var item = (SerialCommandList) m_currentScale["SC.INFORMAT"];
            item.Value = informatList.Text;
        }
    }
}
