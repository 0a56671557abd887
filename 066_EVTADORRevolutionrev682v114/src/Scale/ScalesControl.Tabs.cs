/*
 * Fills the General, Filtering, Formatting and Calibration tabs of ScalesControl from the settings
 * held in m_currentScale, and routes edits on those controls back to the same settings through
 * shared handlers of the class (HandleValueLeave, HandleDoubleTextChanged,
 * HandleIntegerTextChanged, HandleStringTextChanged, HandleListControlIndexChange,
 * HandleCheckBoxChange_ON_OFF). Settings are looked up by key strings such as "SC.CAPACITY", and
 * the same key must be used in a tab's Load method and in its handlers. Each Load method saves
 * m_isLoading, sets it to true while it writes control values, and restores it at the end. The
 * handlers written out in this file skip their writes while that flag is set, so values just read
 * are not written back.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;
using System.Linq;

namespace EVTADOR.Revolution.rev682.v114.Scale
{
    public partial class ScalesControl : UserControl,
        IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        #region General Controls
        /// <summary>
        /// Does nothing when no scale is selected. Each list control is filled from its setting's
        /// SerialCommandList by LoadListControl, then selected by exact text match on the setting's
        /// ToString. FindStringExact returns -1 when nothing matches, so an unmatched value leaves
        /// the list with no selection rather than failing.
        /// </summary>
        private void LoadGeneralControls()
        {
            if (m_currentScale != null)
            {
                // The previous flag is kept and restored instead of being reset to false, so a
                // load that runs inside another load, such as the filter reload below, leaves the
                // outer load still marked as loading.
                bool tempLoad = m_isLoading;
                m_isLoading = true;
                txtCapacity.Text = m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
                initialZeroTextBox.Text = m_currentScale["SC.INITIALZERO"].ToString(CultureInfo.CurrentCulture);
                zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
                zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
                motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(primaryOverloadRange, (SerialCommandList)m_currentScale["SC.OVERLOAD"]);
                // Selection is set only after the items are loaded, because FindStringExact
                // searches the items the list holds at that moment.
                primaryOverloadRange.SelectedIndex = primaryOverloadRange.FindStringExact(m_currentScale["SC.OVERLOAD"].ToString());
                standstillTime.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
                // The comparison ignores case, so "ON", "on" or "On" checks the box; any other
                // machine value, "OFF" included, leaves it unchecked.
                accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                LoadListControl(tareFunctionList, (SerialCommandList)m_currentScale["SC.TAREFN"]);
                tareFunctionList.SelectedIndex = tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());
                LoadListControl(powerUpModeList, (SerialCommandList)m_currentScale["SC.PWRUPMD"]);
                powerUpModeList.SelectedIndex = powerUpModeList.FindStringExact(m_currentScale["SC.PWRUPMD"].ToString());
                returnToZeroGradTextBox.Text = m_currentScale["SC.RTZGRAD"].ToString(CultureInfo.CurrentCulture);

                // #136079: Enable Loadcell Wiring Combobox.
                loadCellWiring.Enabled = true;
                // The wiring list is enabled here on every load and then filled and selected like
                // the other setting lists.
                LoadListControl(loadCellWiring, (SerialCommandList)m_currentScale["SC.SENSE"]);
                loadCellWiring.SelectedIndex = loadCellWiring.FindStringExact(m_currentScale["SC.SENSE"].ToString());

                // #136447: Adding Peak Hold Parameters 
                LoadListControl(cb_CMD_SC_PEAKHOLD, (SerialCommandList)m_currentScale["SC.PEAKHOLD"]);
                // Peak hold follows the same pattern: the list is filled from the setting, the
                // threshold is shown as text, and auto is checked only for an "ON" machine value.
                cb_CMD_SC_PEAKHOLD.SelectedIndex = cb_CMD_SC_PEAKHOLD.FindStringExact(m_currentScale["SC.PEAKHOLD"].ToString());
                tb_CMD_SC_PEAK_THRESH.Text = m_currentScale["SC.PEAK.THRESH"].ToString(CultureInfo.CurrentCulture);
                cb_CMD_SC_PEAK_AUTO.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.PEAK.AUTO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                // Restores the caller's flag, so handlers fired by later user edits are no longer
                // suppressed, unless an outer load is still running.
                m_isLoading = tempLoad;
            }
        }

        #region Event handlers

        #region TextBoxes
        /// <summary>
        /// Each numeric text box has two handlers keyed by the same setting: a TextChanged handler
        /// whose variant (double, integer or string) matches the setting's kind, and a Leave
        /// handler. A new text box needs both, with the key spelled as in LoadGeneralControls.
        /// </summary>
        private void txtCapacity_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.CAPACITY"); }
        private void txtCapacity_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.CAPACITY"); }
        private void zeroTrackBand_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.ZTRKBND"); }
        private void zeroTrackBand_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.ZTRKBND"); }
        private void zeroRange_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.ZRANGE"); }
        private void zeroRange_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.ZRANGE"); }
        private void motionBand_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.MOTBAND"); }
        /// <summary>
        /// Motion band and standstill time use the integer variant, while capacity, the zero bands
        /// and the return-to-zero value use the double variant.
        /// </summary>
        private void motionBand_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.MOTBAND"); }
        private void standstillTime_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.SSTIME"); }
        private void standstillTime_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.SSTIME"); }
        /// <summary>
        /// The checkbox is tied to an ON/OFF list setting, the counterpart of the "ON" comparison
        /// used when loading it.
        /// </summary>
        private void accumulator_CheckedChanged(object sender, EventArgs e) { HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.ACCUM"); }
        private void initialZeroTextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.INITIALZERO"); }
        private void initialZeroTextBox_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.INITIALZERO"); }
        private void returnToZeroGradTextBox_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.RTZGRAD"); }
        /// <summary>
        /// Pairs with returnToZeroGradTextBox_TextChanged above; both use the "SC.RTZGRAD" key.
        /// </summary>
        private void retunToZeroGradTextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.RTZGRAD"); }
        #endregion

        #region Combo boxes
        // #136079: Register event handler for Loadcell Wiring ListControl.
        private void loadCellWiring_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.SENSE"); }
        /// <summary>
        /// Each combo box hands its new selection to the shared list handler under the setting key
        /// it was loaded from.
        /// </summary>
        private void primaryOverloadRange_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.OVERLOAD"); }
        private void tareFunctionList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.TAREFN"); }
        private void powerUpModeList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.PWRUPMD"); }
        #endregion

        // #136447: register event handler for Peak Hold ListControl, TextBox and CheckBox.
        private void cb_CMD_SC_PEAKHOLD_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.PEAKHOLD"); }
        /// <summary>
        /// The peak threshold is handled with the integer variant, unlike capacity and the other
        /// double-valued boxes on this tab.
        /// </summary>
        private void tb_CMD_SC_PEAK_THRESH_TextChanged(object sender, System.EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.PEAK.THRESH"); }
        private void tb_CMD_SC_PEAK_THRESH_Leave(object sender, System.EventArgs e) { HandleValueLeave(sender as TextBox, "SC.PEAK.THRESH"); }
        private void cb_CMD_SC_PEAK_AUTO_CheckedChanged(object sender, System.EventArgs e) { HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.PEAK.AUTO"); }

        /// <summary>
        /// Opens ScaleWizardForm modally on the current scale. Only an OK result reloads the
        /// controls through LoadData; on any other result the controls are left as they were. The
        /// using block disposes the form after either result.
        /// </summary>
        private void btnWizard_Click(object sender, EventArgs e)
        {
            using (ScaleWizardForm scaleDialog = new ScaleWizardForm(m_currentScale))
            {
                if (scaleDialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadData();
                }
            }
        }

        #endregion

        #endregion

        #region Filtering controls
        /// <summary>
        /// Every control that belongs to a single filter chain is disabled first, and the switch at
        /// the end enables only those for the chain in "SC.FILTERCHAIN". For example, a machine
        /// value of "DMPONLY" enables just txtDampingTime, while a value that matches no case
        /// leaves all of them disabled. The chain list and the sample rate list stay enabled in
        /// every case. Values are loaded into disabled controls too, so switching chains shows the
        /// stored settings.
        /// </summary>
        private void LoadFilteringControls()
        {
            if (m_currentScale != null)
            {
                bool tempLoad = m_isLoading;
                m_isLoading = true;
                cbDigitalFilter.Enabled = true;
                LoadListControl(cbDigitalFilter, (SerialCommandList)m_currentScale["SC.FILTERCHAIN"]);
                cbDigitalFilter.SelectedIndex = cbDigitalFilter.FindStringExact(m_currentScale["SC.FILTERCHAIN"].ToString());
                sampleRateList.Enabled = true;
                LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
                sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());
                abSensitivity.Enabled = false;
                LoadListControl(abSensitivity, (SerialCommandList)m_currentScale["SC.ADSENSITIVITY"]);
                abSensitivity.SelectedIndex = abSensitivity.FindStringExact(m_currentScale["SC.ADSENSITIVITY"].ToString());
                abFilterThreshold.Enabled = false;
                // The threshold and damping settings are cast to SerialCommandInt, and the cast
                // throws if a setting holds another type.
                SerialCommandInt currentAFT = (SerialCommandInt)m_currentScale["SC.ADTHRESHOLD"];
                abFilterThreshold.Text = currentAFT.ToString(CultureInfo.CurrentCulture);
                digitalFilter1.Enabled = false;
                LoadListControl(digitalFilter1, (SerialCommandList)m_currentScale["SC.DIGFLTR1"]);
                digitalFilter1.SelectedIndex = digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());
                digitalFilter2.Enabled = false;
                LoadListControl(digitalFilter2, (SerialCommandList)m_currentScale["SC.DIGFLTR2"]);
                digitalFilter2.SelectedIndex = digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());
                digitalFilter3.Enabled = false;
                LoadListControl(digitalFilter3, (SerialCommandList)m_currentScale["SC.DIGFLTR3"]);
                digitalFilter3.SelectedIndex = digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());
                digitalFilterSensitivityList.Enabled = false;
                LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
                digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());
                digitalFilterThresholdList.Enabled = false;
                LoadListControl(digitalFilterThresholdList, (SerialCommandList)m_currentScale["SC.DFTHRH"]);
                digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());
                rattleTrapEnabled.Enabled = false;
                rattleTrapEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                txtDampingTime.Enabled = false;
                SerialCommandInt currentDV = (SerialCommandInt)m_currentScale["SC.DAMPINGVALUE"];
                txtDampingTime.Text = currentDV.ToString(CultureInfo.CurrentCulture);

                // The switch compares the machine value exactly and with case, not the display
                // text shown in cbDigitalFilter.
                switch (((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).MachineValue)
                {
                    // The adaptive chain uses only the sensitivity list and the threshold box.
                    case "ADPONLY":
                        abSensitivity.Enabled = true;
                        abFilterThreshold.Enabled = true;
                        break;
                    // The averaging chain uses the three digital filter lists, the sensitivity and
                    // threshold lists and the rattle trap checkbox.
                    case "AVGONLY":
                        digitalFilter1.Enabled = true;
                        digitalFilter2.Enabled = true;
                        digitalFilter3.Enabled = true;
                        digitalFilterSensitivityList.Enabled = true;
                        digitalFilterThresholdList.Enabled = true;
                        rattleTrapEnabled.Enabled = true;
                        break;
                    case "DMPONLY":
                        txtDampingTime.Enabled = true;
                        break;
                    default:
                        break;
                }

                // Restored only after the enable states are set, so enabling controls and changing
                // their contents fires no write-backs from the handlers in this file.
                m_isLoading = tempLoad;
            }
        }

        #region Event handlers
        private void sampleRateList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.SMPRAT"); }
        /// <summary>
        /// The new chain goes through the shared list handler first, and the tab is then rebuilt so
        /// the enabled controls follow the chain that handler stored. The rebuild runs with
        /// m_isLoading set, so the selection changes it causes re-enter this handler without
        /// starting another rebuild.
        /// </summary>
        private void cbDigitalFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "SC.FILTERCHAIN");
            // Skipped during a load, and skipped when no scale is selected, because
            // LoadFilteringControls reads m_currentScale.
            if (!m_isLoading && m_currentScale != null)
            {
                LoadFilteringControls();
            }
        }
        /// <summary>
        /// Damping time and the adaptive threshold are integer-valued text boxes; each pairs a
        /// Leave handler with a TextChanged handler on the same key.
        /// </summary>
        private void txtDampingTime_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.DAMPINGVALUE"); }
        private void txtDampingTime_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.DAMPINGVALUE"); }
        private void abSensitivity_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.ADSENSITIVITY"); }
        private void abFilterThreshold_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.ADTHRESHOLD"); }
        private void abFilterThreshold_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.ADTHRESHOLD"); }
        /// <summary>
        /// One handler serves all three digital filter lists. It identifies the list by reference
        /// comparison with each field and writes that list's Text straight into the matching
        /// setting's Value instead of using the shared list handler. A sender that is none of the
        /// three lists changes nothing.
        /// </summary>
        private void lstDigFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                if (sender == digitalFilter1)
                {
                    m_currentScale["SC.DIGFLTR1"].Value = ((ListControl)sender).Text;
                }
                else if (sender == digitalFilter2)
                {
                    m_currentScale["SC.DIGFLTR2"].Value = ((ListControl)sender).Text;
                }
                else if (sender == digitalFilter3)
                {
                    m_currentScale["SC.DIGFLTR3"].Value = ((ListControl)sender).Text;
                }
            }
        }
        /// <summary>
        /// The digital filter sensitivity and threshold lists use the shared list handler, and the
        /// rattle trap checkbox uses the ON/OFF handler.
        /// </summary>
        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.DFSENS"); }
        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.DFTHRH"); }
        private void rattleTrapEnabled_CheckedChanged(object sender, EventArgs e) { HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.RATLTRAP"); }
        #endregion
        #endregion

        #region Formatting controls
        /// <summary>
        /// Primary, secondary and tertiary units are handled alike. The division and decimal point
        /// lists are filled from the fixed ScaleData lists and both are selected by parsing the
        /// same format setting. The units lists are filled from their settings. The custom unit
        /// names and multipliers are shown as plain text.
        /// </summary>
        private void LoadFormattingControls()
        {
            if (m_currentScale != null)
            {
                bool tempLoad = m_isLoading;
                m_isLoading = true;
                primaryDisplayDivisionList.Enabled = true;
                LoadListControl(primaryDisplayDivisionList, ScaleData.DisplayDivisions);
                // The division is picked out of the stored format first, because the decimal point
                // text is derived from it on the next lines.
                string displayDivisions = getSelectedDisplayDivisions(primaryDisplayDivisionList, m_currentScale["SC.PRI.FMT"].ToString());
                primaryDisplayDivisionList.SelectedIndex = primaryDisplayDivisionList.FindStringExact(displayDivisions);
                primaryDecPointList.Enabled = true;
                LoadListControl(primaryDecPointList, ScaleData.DecimalPoints);
                // The decimal point entry is found by replacing the chosen division text in the
                // format with "8". For instance, a format "88.5" with division "5" is searched for
                // as "88.8". Replace changes every occurrence, and when the format lacks the
                // division text the format is searched for unchanged.
                primaryDecPointList.SelectedIndex = primaryDecPointList.FindStringExact(m_currentScale["SC.PRI.FMT"].ToString().Replace(displayDivisions, "8"));
                LoadListControl(primaryUnitsList, (SerialCommandList)m_currentScale["SC.PRI.UNITS"]);
                primaryUnitsList.SelectedIndex = primaryUnitsList.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());
                customUnits1TextBox.Text = m_currentScale["SC.CUNITS1"].ToString(CultureInfo.CurrentCulture);

                secondaryUnitsEnabled.Enabled = true;
                // Each of the secondary and tertiary units is checked only when its enable
                // setting's machine value is "ON", ignoring case.
                secondaryUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                secondaryDisplayDivisionList.Enabled = true;
                LoadListControl(secondaryDisplayDivisionList, ScaleData.DisplayDivisions);
                // The displayDivisions variable is reused for each range, so each Replace uses the
                // division found for that same range.
                displayDivisions = getSelectedDisplayDivisions(secondaryDisplayDivisionList, m_currentScale["SC.SEC.FMT"].ToString());
                secondaryDisplayDivisionList.SelectedIndex = secondaryDisplayDivisionList.FindStringExact(displayDivisions);
                secondaryDecimalPointList.Enabled = true;
                LoadListControl(secondaryDecimalPointList, ScaleData.DecimalPoints);
                secondaryDecimalPointList.SelectedIndex = secondaryDecimalPointList.FindStringExact(m_currentScale["SC.SEC.FMT"].ToString().Replace(displayDivisions, "8"));
                LoadListControl(secondaryUnitsList, (SerialCommandList)m_currentScale["SC.SEC.UNITS"]);
                secondaryUnitsList.SelectedIndex = secondaryUnitsList.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());


                tertiaryUnitsEnabled.Enabled = true;
                tertiaryUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                tertiaryDisplayDivisionList.Enabled = true;
                LoadListControl(tertiaryDisplayDivisionList, ScaleData.DisplayDivisions);
                displayDivisions = getSelectedDisplayDivisions(tertiaryDisplayDivisionList, m_currentScale["SC.TER.FMT"].ToString());
                tertiaryDisplayDivisionList.SelectedIndex = tertiaryDisplayDivisionList.FindStringExact(displayDivisions);
                tertiaryDecimalPointList.Enabled = true;
                LoadListControl(tertiaryDecimalPointList, ScaleData.DecimalPoints);
                tertiaryDecimalPointList.SelectedIndex = tertiaryDecimalPointList.FindStringExact(m_currentScale["SC.TER.FMT"].ToString().Replace(displayDivisions, "8"));
                LoadListControl(tertiaryUnitsList, (SerialCommandList)m_currentScale["SC.TER.UNITS"]);
                tertiaryUnitsList.SelectedIndex = tertiaryUnitsList.FindStringExact(m_currentScale["SC.TER.UNITS"].ToString());
                customUnits1TextBox.Text = m_currentScale["SC.CUNITS1"].ToString(CultureInfo.CurrentCulture);
                // Each custom unit has a name and a multiplier setting, numbered one to three, and
                // each is shown through the current culture.
                multiplier1TextBox.Text = m_currentScale["SC.CUNITSMULT1"].ToString(CultureInfo.CurrentCulture);
                customUnits2TextBox.Text = m_currentScale["SC.CUNITS2"].ToString(CultureInfo.CurrentCulture);
                multiplier2TextBox.Text = m_currentScale["SC.CUNITSMULT2"].ToString(CultureInfo.CurrentCulture);
                customUnits3TextBox.Text = m_currentScale["SC.CUNITS3"].ToString(CultureInfo.CurrentCulture);
                multiplier3TextBox.Text = m_currentScale["SC.CUNITSMULT3"].ToString(CultureInfo.CurrentCulture);
                m_isLoading = tempLoad;
            }
        }

        /// <summary>
        /// Returns the last list item, in list order, whose text occurs anywhere within the format
        /// string, or "1" when none occurs. For example, with items "1", "2" and "5" and format
        /// "88.5", only "5" is found, so the result is "5"; if both "1" and "5" occurred, "5" would
        /// win as the later item. The items must be strings, or Cast throws.
        /// </summary>
        private string getSelectedDisplayDivisions(ListBox listBox, string format)
        {
            string result = "1";
            foreach (var item in listBox.Items.Cast<string>().Where(format.Contains))
            {
                result = item;
            }
            return result;
        }

        #region Event handlers
        /// <summary>
        /// The format is rebuilt from the current Text of both the decimal point and division
        /// lists, so a change to either list produces the same combined value through
        /// ScaleData.GetRangeFormatString.
        /// </summary>
        private void primaryDecPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(primaryDecPointList.Text, primaryDisplayDivisionList.Text);
            }
        }

        /// <summary>
        /// Mirrors the decimal point handler above, so changing the division alone still keeps the
        /// stored format consistent with both lists.
        /// </summary>
        private void primaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(primaryDecPointList.Text, primaryDisplayDivisionList.Text);
            }
        }
        /// <summary>
        /// The primary units list uses the shared list handler with the key it was loaded from.
        /// </summary>
        private void priomaryUnitsList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.PRI.UNITS"); }

        /// <summary>
        /// The secondary range repeats the primary pattern: an ON/OFF enable checkbox, two lists
        /// that together rebuild "SC.SEC.FMT", and a units list.
        /// </summary>
        private void secondaryUnitsEnabled_CheckedChanged(object sender, EventArgs e) { HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.SEC.ENABLED"); }
        private void secondaryDecimalPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                // Reads both secondary lists, so the format stays consistent whichever list
                // changed.
                m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(secondaryDecimalPointList.Text, secondaryDisplayDivisionList.Text);
            }
        }

        private void secondaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(secondaryDecimalPointList.Text, secondaryDisplayDivisionList.Text);
            }
        }
        private void secondaryUnitsList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.SEC.UNITS"); }

        /// <summary>
        /// The tertiary range repeats the pattern again with the "SC.TER" keys.
        /// </summary>
        private void tertiaryUnitsEnabled_CheckedChanged(object sender, EventArgs e) { HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.TER.ENABLED"); }
        private void tertiaryDecimalPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                // Rebuilds "SC.TER.FMT" from both tertiary lists, the same way as the primary and
                // secondary handlers.
                m_currentScale["SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(tertiaryDecimalPointList.Text, tertiaryDisplayDivisionList.Text);
            }
        }

        private void tertiaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(tertiaryDecimalPointList.Text, tertiaryDisplayDivisionList.Text);
            }
        }
        private void tertiaryUnitsList_SelectedIndexChanged(object sender, EventArgs e) { HandleListControlIndexChange(sender as ListControl, "SC.TER.UNITS"); }

        /// <summary>
        /// The custom unit names use the string variant, while their multipliers use the double
        /// variant.
        /// </summary>
        private void customUnits1TextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.CUNITS1"); }
        private void customUnits1TextBox_TextChanged(object sender, EventArgs e) { HandleStringTextChanged(sender as TextBox, "SC.CUNITS1"); }
        private void multiplier1TextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.CUNITSMULT1"); }
        private void multiplier1TextBox_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.CUNITSMULT1"); }

        /// <summary>
        /// The second custom unit follows the same name and multiplier pairing as the first.
        /// </summary>
        private void customUnits2TextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.CUNITS2"); }
        private void customUnits2TextBox_TextChanged(object sender, EventArgs e) { HandleStringTextChanged(sender as TextBox, "SC.CUNITS2"); }
        private void multiplier2TextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.CUNITSMULT2"); }
        private void multiplier2TextBox_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.CUNITSMULT2"); }

        /// <summary>
        /// The third custom unit follows the same pairing, keyed by "SC.CUNITS3" and
        /// "SC.CUNITSMULT3".
        /// </summary>
        private void customUnits3TextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.CUNITS3"); }
        private void customUnits3TextBox_TextChanged(object sender, EventArgs e) { HandleStringTextChanged(sender as TextBox, "SC.CUNITS3"); }
        private void multiplier3TextBox_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.CUNITSMULT3"); }
        private void multiplier3TextBox_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.CUNITSMULT3"); }
        #endregion
        #endregion


        #region calibration controls
        /// <summary>
        /// Enables and fills the zero, span, weight value and zero reference boxes, makes the
        /// linearization panel visible, and shows its four weight and count pairs. Every value is
        /// formatted with the current culture, like the other tabs.
        /// </summary>
        private void LoadCalibrationControls()
        {
            if (m_currentScale != null)
            {
                bool tempLoad = m_isLoading;
                m_isLoading = true;
                wZero.Enabled = true;
                wZero.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
                wSpan.Enabled = true;
                wSpan.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
                wVal.Enabled = true;
                wVal.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
                zeroReference.Enabled = true;
                zeroReference.Text = m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);

                linearPanel.Visible = true;
                // Weights and counts share an index: linWeight1 and linCount1 show "SC.WLIN.V1"
                // and "SC.WLIN.F1", and so on up to the fourth point.
                linWeight1.Text = m_currentScale["SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
                linWeight2.Text = m_currentScale["SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
                linWeight3.Text = m_currentScale["SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
                linWeight4.Text = m_currentScale["SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
                linCount1.Text = m_currentScale["SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
                linCount2.Text = m_currentScale["SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
                linCount3.Text = m_currentScale["SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
                linCount4.Text = m_currentScale["SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);

                m_isLoading = tempLoad;
            }
        }
        #region event handlers
        /// <summary>
        /// Zero, span and zero reference use the integer variant, while the weight value uses the
        /// double variant; each box pairs a Leave handler with a TextChanged handler on the same
        /// key.
        /// </summary>
        private void wZero_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.LC.CD"); }
        private void wZero_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.LC.CD"); }
        private void wVal_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.WVAL"); }
        private void wVal_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.WVAL"); }
        private void wSpan_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.LC.CW"); }
        private void wSpan_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.LC.CW"); }
        private void zeroReference_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.LC.CZ"); }
        private void zeroReference_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.LC.CZ"); }
        #endregion
        #endregion
    }
}
