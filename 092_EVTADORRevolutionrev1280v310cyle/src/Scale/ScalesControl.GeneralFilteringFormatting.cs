/*
 * Moves one scale's settings between the m_currentScale key-value store and the general, filtering
 * and formatting controls of the scale page, and writes user edits back under the same keys. The
 * three Load methods fill the controls with m_isLoading held true, saving and restoring its
 * earlier value so that a load nested inside another does not clear it early. The change handlers
 * here that test the flag skip their writes while it is set. A command suffix of "#5" takes its
 * own path in each loader: it blanks or clears those fields and, on the general tab, shows the
 * total-scale group. Text boxes pair a TextChanged handler, chosen by value type, with a Leave
 * handler, while lists and check boxes write on selection or check change.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region LoadGeneralControls

        /// <summary>
        /// Fills the general tab from m_currentScale and does nothing when no scale is selected.
        /// Each list is refilled from its SerialCommandList before its index is set.
        /// FindStringExact returns -1 when the stored text is not an exact item, which leaves that
        /// list with no selection.
        /// </summary>
        private void LoadGeneralControls()
        {
            if (m_currentScale != null)
            {
                // Keeps the caller's flag so that a load started inside another load puts back
                // true, not false, on exit. The text and selection changes below raise control
                // events while the flag is set.
                bool isLoading = m_isLoading;
                m_isLoading = true;

                // For the "#5" suffix the five zero, motion and standstill boxes are emptied and
                // disabled, and the total-scale group is shown in their place. Any other suffix
                // fills and enables those boxes and hides the group.
                if (m_currentScale.CommandSuffix == "#5")
                {
                    this.initialZeroTextBox.Text = string.Empty;
                    this.initialZeroTextBox.Enabled = false;

                    this.zeroTrackBand.Text = string.Empty;
                    this.zeroTrackBand.Enabled = false;

                    this.zeroRange.Text = string.Empty;
                    this.zeroRange.Enabled = false;

                    this.motionBand.Text = string.Empty;
                    this.motionBand.Enabled = false;

                    this.standstillTime.Text = string.Empty;
                    this.standstillTime.Enabled = false;


                    this.gbTotalScaleGroup.Visible = true;
                    // Ticks the include boxes from the stored list. Setting Checked from code does
                    // not raise Click, so this does not trigger the rebuild in
                    // AssembleNSCALESParameter.
                    this.ShowNSCALESParameter(m_currentScale["IQ3.SC.NSCALES"].ToString());

                    // Ticked only when the machine value equals "YES", compared ignoring case
                    // under the invariant culture. So "yes" ticks the box, and "NO", an empty
                    // string or any other text leaves it clear.
                    this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Checked = string.Compare(((SerialCommandList)m_currentScale["IQ3.SC.TOTAL.DP.MATCH.SOURCE"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;

                    this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Checked = string.Compare(((SerialCommandList)m_currentScale["IQ3.SC.TOTAL.SUM.INTERNAL.RESOLUTION"]).MachineValue, "YES", true, CultureInfo.InvariantCulture) == 0;

                    this.lbl_NoLoadCellsWarning.Visible = false;
                }
                else
                {
                    this.initialZeroTextBox.Enabled = true;
                    this.initialZeroTextBox.Text = m_currentScale["IQ3.SC.INITIALZERO"].ToString(CultureInfo.CurrentCulture);

                    this.zeroTrackBand.Enabled = true;
                    this.zeroTrackBand.Text = m_currentScale["IQ3.SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);

                    this.zeroRange.Enabled = true;
                    this.zeroRange.Text = m_currentScale["IQ3.SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);

                    this.motionBand.Enabled = true;
                    this.motionBand.Text = m_currentScale["IQ3.SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);

                    this.standstillTime.Enabled = true;
                    this.standstillTime.Text = m_currentScale["IQ3.SC.SSTIME"].ToString(CultureInfo.CurrentCulture);

                    this.gbTotalScaleGroup.Visible = false;

                    // The warning shows when the string form of this suffix's load cell assignment
                    // contains "NONE" anywhere in its text.
                    var loadCells = m_LoadcellAssignments.GetLoadcellAssignment(m_currentScale.CommandSuffix);
                    string LoadCellAssignment = loadCells.ToString();
                    this.lbl_NoLoadCellsWarning.Visible = LoadCellAssignment.Contains("NONE");
                }


                // Capacity, overload range, tare function, the two shift-adjust counts and the
                // name are loaded for every suffix, including "#5".
                this.txtCapacity.Enabled = true;
                this.txtCapacity.Text = m_currentScale["IQ3.SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);

                this.primaryOverloadRange.Enabled = true;
                this.LoadListControl(this.primaryOverloadRange, (SerialCommandList)m_currentScale["IQ3.SC.OVERLOAD"]);
                this.primaryOverloadRange.SelectedIndex = this.primaryOverloadRange.FindStringExact(m_currentScale["IQ3.SC.OVERLOAD"].ToString());

                this.tareFunctionList.Enabled = true;
                this.LoadListControl(this.tareFunctionList, (SerialCommandList)m_currentScale["IQ3.SC.TAREFN"]);
                this.tareFunctionList.SelectedIndex = this.tareFunctionList.FindStringExact(m_currentScale["IQ3.SC.TAREFN"].ToString());

                // Shift Adjust
                this.tb_CMD_SC_CONSNUM.Text = m_currentScale["IQ3.SC.CONSNUM"].ToString(CultureInfo.CurrentCulture);
                this.tb_CMD_SC_CONSTUP.Text = m_currentScale["IQ3.SC.CONSTUP"].ToString(CultureInfo.CurrentCulture);

                //Name
                this.tb_CMD_SC_NAME.Text = m_currentScale["IQ3.SC.NAME"].ToString(CultureInfo.CurrentCulture);
                // Puts back the saved value instead of false, so an enclosing load keeps its
                // handlers quiet until it finishes.
                m_isLoading = isLoading;
            }
        }
        #endregion


        /// <summary>
        /// Runs the shared leave handling for the capacity key first and only then refreshes the
        /// diagnostic weight values, so the refresh comes after the capacity edit.
        /// </summary>
        private void txtCapacity_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.CAPACITY");
            this.UpdateDiagnosticWeightValues();
        }

        /// <summary>
        /// Each TextChanged handler picks a helper by the value type of its key. Capacity, zero
        /// track band, zero range, initial zero and the custom-units multiplier use the double
        /// helper, while motion band, standstill time, the shift-adjust counts, damping and the
        /// adaptive threshold use the integer helper.
        /// </summary>
        private void txtCapacity_TextChanged(object sender, EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.CAPACITY");
        }

        private void zeroTrackBand_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.ZTRKBND");
        }

        private void zeroTrackBand_TextChanged(object sender, EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.ZTRKBND");
        }

        private void zeroRange_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.ZRANGE");
        }

        private void zeroRange_TextChanged(object sender, EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.ZRANGE");
        }

        private void motionBand_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.MOTBAND");
        }

        private void motionBand_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.MOTBAND");
        }

        private void standstillTime_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.SSTIME");
        }

        private void standstillTime_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.SSTIME");
        }

        private void initialZeroTextBox_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.INITIALZERO");
        }

        private void initialZeroTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.INITIALZERO");
        }

        /// <summary>
        /// List handlers pass the control and its key to the shared index-change helper. The load
        /// methods set SelectedIndex on these same lists while the loading flag is set.
        /// </summary>
        private void primaryOverloadRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.OVERLOAD");
        }

        private void tareFunctionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.TAREFN");
        }

        // Shift Adjust
        private void tb_CMD_SC_CONSNUM_TextChanged(object sender, EventArgs e)
        {
            // Both shift-adjust counts go through the integer helper on each text change and share
            // the common leave handling.
            this.HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.CONSNUM");
        }

        private void tb_CMD_SC_CONSNUM_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.CONSNUM");
        }

        private void tb_CMD_SC_CONSTUP_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.CONSTUP");
        }

        private void tb_CMD_SC_CONSTUP_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.CONSTUP");
        }

        /// <summary>
        /// Opens the wizard modally on the current scale and reloads the whole page only when it
        /// closes with OK. Cancel or any other result leaves the controls as they are, and the
        /// using block disposes the form either way.
        /// </summary>
        private void btnWizard_Click(object sender, EventArgs e)
        {
            using (ScaleWizardForm wizardForm = new ScaleWizardForm(m_currentScale))
            {
                if (wizardForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.LoadData();
                }
            }
        }

        /// <summary>
        /// Ticks each include box whose digit appears anywhere in the stored list. For "1,3", boxes
        /// 1 and 3 are ticked and 2 and 4 cleared. For "NONE" no digit is present, so all four are
        /// cleared.
        /// </summary>
        private void ShowNSCALESParameter(string nscales)
        {
            this.cbTotalInclude1.Checked = nscales.Contains("1");
            this.cbTotalInclude2.Checked = nscales.Contains("2");
            this.cbTotalInclude3.Checked = nscales.Contains("3");
            this.cbTotalInclude4.Checked = nscales.Contains("4");
        }

        /// <summary>
        /// Rebuilds the stored list from the four include boxes in ascending order, joined by
        /// commas with no spaces, and writes it only when not loading. With boxes 2 and 4 ticked, 1
        /// is skipped, 2 goes into the empty string without a comma and 4 follows a comma, giving
        /// "2,4". With all four ticked the result is "1,2,3,4".
        /// </summary>
        private void AssembleNSCALESParameter()
        {
            if (!m_isLoading)
            {
                string results = string.Empty;

                // No ticked box gives the literal "NONE" rather than an empty string;
                // ShowNSCALESParameter reads that word back as all boxes clear.
                if (!this.cbTotalInclude1.Checked && !this.cbTotalInclude2.Checked && !this.cbTotalInclude3.Checked && !this.cbTotalInclude4.Checked)
                {
                    results = "NONE";
                }
                else
                {
                    if (this.cbTotalInclude1.Checked)
                    {
                        results += "1";
                    }

                    if (this.cbTotalInclude2.Checked)
                    {
                        // A comma is added only when something already precedes it, so the first
                        // ticked box, whichever it is, never gets a leading comma.
                        if (results.Length > 0)
                        {
                            results += ",";
                        }

                        results += "2";
                    }

                    if (this.cbTotalInclude3.Checked)
                    {
                        if (results.Length > 0)
                        {
                            results += ",";
                        }

                        results += "3";
                    }

                    if (this.cbTotalInclude4.Checked)
                    {
                        if (results.Length > 0)
                        {
                            results += ",";
                        }

                        results += "4";
                    }
                }

                // Writes the whole list on each call, so the stored value reflects all four boxes
                // together and not just the one clicked.
                m_currentScale["IQ3.SC.NSCALES"].Value = results;
            }
        }

        /// <summary>
        /// All four include boxes share this path through Click rather than CheckedChanged, so only
        /// user clicks rebuild the list.
        /// </summary>
        private void cbTotalInclude1_Click(object sender, EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        private void cbTotalInclude2_Click(object sender, EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        private void cbTotalInclude3_Click(object sender, EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        private void cbTotalInclude4_Click(object sender, EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        // Total Scale
        private void cb_CMD_SC_TOTAL_DP_MATCH_SOURCE_CheckedChanged(object sender, EventArgs e)
        {
            // Hands the box and its key to the YES/NO check-box helper, the counterpart of the
            // case-insensitive "YES" test in LoadGeneralControls.
            this.HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.SC.TOTAL.DP.MATCH.SOURCE");
        }

        // Total Scale
        private void cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION_CheckedChanged(object sender, EventArgs e)
        {
            this.HandleCheckBoxChange_YES_NO(sender as CheckBox, "IQ3.SC.TOTAL.SUM.INTERNAL.RESOLUTION");
        }

        /// <summary>
        /// The name and the custom unit text go through the string helper, unlike the numeric
        /// fields, which use the double or integer helper.
        /// </summary>
        private void tb_CMD_SC_NAME_TextChanged(object sender, EventArgs e)
        {
            this.HandleStringTextChanged(sender as TextBox, "IQ3.SC.NAME");
        }

        private void tb_CMD_SC_NAME_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.NAME");
        }

        #region Handling Filtering
        /// <summary>
        /// Fills the filtering tab and enables the one panel that matches the selected filter. Does
        /// nothing when no scale is selected.
        /// </summary>
        private void LoadFilteringControls()
        {
            if (m_currentScale != null)
            {
                bool isLoading = m_isLoading;
                m_isLoading = true;

                // Disables all four panels before branching, so the switch below only has to
                // enable one. A filter value outside its four cases, or the "#5" suffix, leaves
                // every panel disabled.
                this.pn_Averaging.Enabled = false;
                this.pn_Adaptive.Enabled = false;
                this.pn_Kalman.Enabled = false;
                this.pn_Damping.Enabled = false;

                if (m_currentScale.CommandSuffix == "#5")
                {
                    // For "#5" every filter list is emptied and the threshold, Kalman and damping
                    // boxes are blanked, so no values from the previously shown scale remain.
                    this.cbDigitalFilter.Items.Clear();

                    this.abSensitivity.Items.Clear();
                    this.abFilterThreshold.Text = string.Empty;

                    this.digitalFilter1.Items.Clear();
                    this.digitalFilter2.Items.Clear();
                    this.digitalFilter3.Items.Clear();
                    this.digitalFilterSensitivityList.Items.Clear();
                    this.digitalFilterThresholdList.Items.Clear();

                    this.tb_CMD_SC_KALMANQ.Text = string.Empty;
                    this.tb_CMD_SC_KALMANR.Text = string.Empty;
                    this.tb_CMD_SC_KALMANTHRESH.Text = string.Empty;

                    this.txtDampingTime.Text = string.Empty;

                }
                else
                {
                    // Each list is refilled from its command list before its index is chosen by
                    // exact text, so a stored value that is not an item leaves it unselected. Any
                    // index-change events this raises arrive while the flag is set.
                    this.LoadListControl(this.cbDigitalFilter, (SerialCommandList)m_currentScale["IQ3.SC.FILTERSELECT"]);
                    this.cbDigitalFilter.SelectedIndex = this.cbDigitalFilter.FindStringExact(m_currentScale["IQ3.SC.FILTERSELECT"].ToString());

                    this.LoadListControl(this.abSensitivity, (SerialCommandList)m_currentScale["IQ3.SC.ADSENSITIVITY"]);
                    this.abSensitivity.SelectedIndex = this.abSensitivity.FindStringExact(m_currentScale["IQ3.SC.ADSENSITIVITY"].ToString());
                    this.abFilterThreshold.Text = m_currentScale["IQ3.SC.ADTHRESHOLD"].ToString(CultureInfo.CurrentCulture);

                    this.LoadListControl(this.digitalFilter1, (SerialCommandList)m_currentScale["IQ3.SC.DIGFLTR1"]);
                    this.digitalFilter1.SelectedIndex = this.digitalFilter1.FindStringExact(m_currentScale["IQ3.SC.DIGFLTR1"].ToString());

                    this.LoadListControl(this.digitalFilter2, (SerialCommandList)m_currentScale["IQ3.SC.DIGFLTR2"]);
                    this.digitalFilter2.SelectedIndex = this.digitalFilter2.FindStringExact(m_currentScale["IQ3.SC.DIGFLTR2"].ToString());

                    this.LoadListControl(this.digitalFilter3, (SerialCommandList)m_currentScale["IQ3.SC.DIGFLTR3"]);
                    this.digitalFilter3.SelectedIndex = this.digitalFilter3.FindStringExact(m_currentScale["IQ3.SC.DIGFLTR3"].ToString());

                    this.LoadListControl(this.digitalFilterSensitivityList, (SerialCommandList)m_currentScale["IQ3.SC.DFSENS"]);
                    this.digitalFilterSensitivityList.SelectedIndex = this.digitalFilterSensitivityList.FindStringExact(m_currentScale["IQ3.SC.DFSENS"].ToString());

                    this.LoadListControl(this.digitalFilterThresholdList, (SerialCommandList)m_currentScale["IQ3.SC.DFTHRH"]);
                    this.digitalFilterThresholdList.SelectedIndex = this.digitalFilterThresholdList.FindStringExact(m_currentScale["IQ3.SC.DFTHRH"].ToString());

                    // Ticked only for a machine value of "ON", compared ignoring case; anything
                    // else clears the box.
                    this.rattleTrapEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["IQ3.SC.RATLTRAP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    this.tb_CMD_SC_KALMANQ.Text = m_currentScale["IQ3.SC.KALMANQ"].ToString(CultureInfo.CurrentCulture);
                    this.tb_CMD_SC_KALMANR.Text = m_currentScale["IQ3.SC.KALMANR"].ToString(CultureInfo.CurrentCulture);
                    this.tb_CMD_SC_KALMANTHRESH.Text = m_currentScale["IQ3.SC.KALMANTHRESH"].ToString(CultureInfo.CurrentCulture);

                    this.txtDampingTime.Text = m_currentScale["IQ3.SC.DAMPINGVALUE"].ToString(CultureInfo.CurrentCulture);

                    // Branches on the machine value, not on the text the list shows. For example,
                    // a stored "KALMAN" enables only pn_Kalman, and the other three panels stay
                    // disabled from the reset above.
                    switch (((SerialCommandList)m_currentScale["IQ3.SC.FILTERSELECT"]).MachineValue)
                    {
                        case "ADAPTIVE":
                            this.pn_Adaptive.Enabled = true;
                            break;

                        case "AVERAGE":
                            this.pn_Averaging.Enabled = true;
                            break;

                        case "DAMPING":
                            this.pn_Damping.Enabled = true;
                            break;

                        case "KALMAN":
                            this.pn_Kalman.Enabled = true;
                            break;

                        default:
                            break;
                    }
                }

                // Puts back the caller's flag, as in LoadGeneralControls.
                m_isLoading = isLoading;
            }
        }

        //Digital Filter
        private void cbDigitalFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the new filter choice first, then reloads the tab so the matching panel
            // becomes enabled. The reload sets this list's SelectedIndex, which can raise this
            // event again. By then the flag is true, so the inner call skips the reload instead of
            // recursing.
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.FILTERSELECT");
            if (!m_isLoading)
            {
                this.LoadFilteringControls();
            }
        }

        // Damping
        private void txtDampingTime_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.DAMPINGVALUE");
        }

        private void txtDampingTime_TextChanged(object sender, EventArgs e)
        {
            // Damping time and the adaptive threshold below are whole-number fields, so both use
            // the integer helper on each text change.
            this.HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.DAMPINGVALUE");
        }

        // Adaptive
        private void abSensitivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.ADSENSITIVITY");
        }

        private void abFilterThreshold_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.ADTHRESHOLD");
        }

        private void abFilterThreshold_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.ADTHRESHOLD");
        }

        /// <summary>
        /// Shared by the three digital filter lists. It picks the key by comparing sender with each
        /// list and writes the control's visible text directly rather than using the index-change
        /// helper. During a load, or with no scale, it returns at once; a sender that is none of
        /// the three changes nothing.
        /// </summary>
        private void lstDigFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
            {
                return;
            }

            if (sender == this.digitalFilter1)
            {
                m_currentScale["IQ3.SC.DIGFLTR1"].Value = (sender as ListControl).Text;
            }
            else if (sender == this.digitalFilter2)
            {
                m_currentScale["IQ3.SC.DIGFLTR2"].Value = (sender as ListControl).Text;
            }
            else if (sender == this.digitalFilter3)
            {
                m_currentScale["IQ3.SC.DIGFLTR3"].Value = (sender as ListControl).Text;
            }
        }

        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.DFSENS");
        }

        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.DFTHRH");
        }

        private void rattleTrapEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SC.RATLTRAP");
        }
        #endregion

        #region Handling Formatting
        /// <summary>
        /// Fills the formatting tab for the primary, secondary and tertiary ranges in the same
        /// three steps: display division, decimal point, units. Each format key holds both the
        /// division and the decimal point, so one stored string drives two lists.
        /// </summary>
        private void LoadFormattingControls()
        {
            if (m_currentScale != null)
            {
                bool isLoading = m_isLoading;
                m_isLoading = true;

                this.primaryDisplayDivisionList.Enabled = true;
                this.LoadListControl(this.primaryDisplayDivisionList, ScaleData.DisplayDivisions);
                // Finds the division text within the stored format first, because the
                // decimal-point lookup below depends on it.
                var primaryDD = this.getSelectedDisplayDivisions(this.primaryDisplayDivisionList, m_currentScale["IQ3.SC.PRI.FMT"].ToString());
                this.primaryDisplayDivisionList.SelectedIndex = this.primaryDisplayDivisionList.FindStringExact(primaryDD);

                this.primaryDecPointList.Enabled = true;
                this.LoadListControl(this.primaryDecPointList, ScaleData.DecimalPoints);
                // Finds the decimal-point entry by taking the same format string with the division
                // text just found replaced by "8", then looking that result up exactly in the
                // decimal-point list. No exact match leaves the list unselected.
                this.primaryDecPointList.SelectedIndex = this.primaryDecPointList.FindStringExact(m_currentScale["IQ3.SC.PRI.FMT"].ToString().Replace(primaryDD, "8"));

                this.LoadListControl(this.primaryUnitsList, (SerialCommandList)m_currentScale["IQ3.SC.PRI.UNITS"]);
                this.primaryUnitsList.SelectedIndex = this.primaryUnitsList.FindStringExact(m_currentScale["IQ3.SC.PRI.UNITS"].ToString());

                // Every secondary and tertiary control is enabled here regardless of its tick. The
                // updateEnabledUnits call at the end disables the ones whose units box is clear,
                // so it must stay after these lines.
                this.secondaryUnitsEnabled.Enabled = true;
                this.secondaryUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["IQ3.SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                this.secondaryDisplayDivisionList.Enabled = true;
                this.LoadListControl(this.secondaryDisplayDivisionList, ScaleData.DisplayDivisions);
                var secondaryDD = this.getSelectedDisplayDivisions(this.secondaryDisplayDivisionList, m_currentScale["IQ3.SC.SEC.FMT"].ToString());
                this.secondaryDisplayDivisionList.SelectedIndex = this.secondaryDisplayDivisionList.FindStringExact(secondaryDD);

                this.secondaryDecimalPointList.Enabled = true;
                this.LoadListControl(this.secondaryDecimalPointList, ScaleData.DecimalPoints);
                this.secondaryDecimalPointList.SelectedIndex = this.secondaryDecimalPointList.FindStringExact(m_currentScale["IQ3.SC.SEC.FMT"].ToString().Replace(secondaryDD, "8"));

                this.LoadListControl(this.secondaryUnitsList, (SerialCommandList)m_currentScale["IQ3.SC.SEC.UNITS"]);
                this.secondaryUnitsList.SelectedIndex = this.secondaryUnitsList.FindStringExact(m_currentScale["IQ3.SC.SEC.UNITS"].ToString());

                this.tertiaryUnitsEnabled.Enabled = true;
                this.tertiaryUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["IQ3.SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                this.tertiaryDisplayDivisionList.Enabled = true;
                this.LoadListControl(this.tertiaryDisplayDivisionList, ScaleData.DisplayDivisions);
                var tertiaryDD = this.getSelectedDisplayDivisions(this.tertiaryDisplayDivisionList, m_currentScale["IQ3.SC.TER.FMT"].ToString());
                this.tertiaryDisplayDivisionList.SelectedIndex = this.tertiaryDisplayDivisionList.FindStringExact(tertiaryDD);

                this.tertiaryDecimalPointList.Enabled = true;
                this.LoadListControl(this.tertiaryDecimalPointList, ScaleData.DecimalPoints);
                this.tertiaryDecimalPointList.SelectedIndex = this.tertiaryDecimalPointList.FindStringExact(m_currentScale["IQ3.SC.TER.FMT"].ToString().Replace(tertiaryDD, "8"));

                this.LoadListControl(this.tertiaryUnitsList, (SerialCommandList)m_currentScale["IQ3.SC.TER.UNITS"]);
                this.tertiaryUnitsList.SelectedIndex = this.tertiaryUnitsList.FindStringExact(m_currentScale["IQ3.SC.TER.UNITS"].ToString());

                // Custom units are blanked and disabled for "#5" and filled from the scale for any
                // other suffix.
                if (m_currentScale.CommandSuffix == "#5")
                {
                    this.tb_CMD_SC_CUNITS.Enabled = false;
                    this.tb_CMD_SC_CUNITS.Text = string.Empty;

                    this.tb_CMD_SC_CUNITSMULT.Enabled = false;
                    this.tb_CMD_SC_CUNITSMULT.Text = string.Empty;
                }
                else
                {
                    this.tb_CMD_SC_CUNITS.Enabled = true;
                    this.tb_CMD_SC_CUNITS.Text = m_currentScale["IQ3.SC.CUNITS"].ToString(CultureInfo.CurrentCulture);

                    this.tb_CMD_SC_CUNITSMULT.Enabled = true;
                    this.tb_CMD_SC_CUNITSMULT.Text = m_currentScale["IQ3.SC.CUNITSMULT"].ToString(CultureInfo.CurrentCulture);
                }
                // Runs last so the enable state follows the ticks just loaded.
                this.updateEnabledUnits();

                m_isLoading = isLoading;
            }
        }

        /// <summary>
        /// Makes each secondary and tertiary list, and its label, follow its units check box.
        /// Primary controls are not touched and stay enabled.
        /// </summary>
        private void updateEnabledUnits()
        {
            // Secondary Units
            this.secondaryDecimalPointList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.lbl_secondaryDecimalPointList.Enabled = this.secondaryUnitsEnabled.Checked;

            this.secondaryDisplayDivisionList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.lbl_secondaryDisplayDivisionList.Enabled = this.secondaryUnitsEnabled.Checked;

            this.secondaryUnitsList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.lbl_secondaryUnitsList.Enabled = this.secondaryUnitsEnabled.Checked;


            // Tertiary Units
            this.tertiaryDecimalPointList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.lbl_tertiaryDecimalPointList.Enabled = this.tertiaryUnitsEnabled.Checked;

            this.tertiaryDisplayDivisionList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.lbl_tertiaryDisplayDivisionList.Enabled = this.tertiaryUnitsEnabled.Checked;

            this.tertiaryUnitsList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.lbl_tertiaryUnitsList.Enabled = this.tertiaryUnitsEnabled.Checked;
        }


        #region PRIMARY
        /// <summary>
        /// Both primary handlers rebuild the whole format from the current texts of both lists.
        /// Changing either list therefore writes a format that keeps the other's value.
        /// </summary>
        private void primaryDecPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes only outside a load and with a scale selected. During a load the two lists
            // are set one after another, and a write in between would combine one new text with
            // one old one.
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["IQ3.SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(this.primaryDecPointList.Text, this.primaryDisplayDivisionList.Text);
            }
        }

        private void primaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["IQ3.SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(this.primaryDecPointList.Text, this.primaryDisplayDivisionList.Text);
            }
        }

        /// <summary>
        /// Stores the primary units, then refreshes the diagnostic weight values so they follow the
        /// new units.
        /// </summary>
        private void priomaryUnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.PRI.UNITS");
            this.UpdateDiagnosticWeightValues();
        }
        #endregion

        #region SECONDARY
        /// <summary>
        /// Stores the secondary enable state, then reloads the whole formatting tab so the
        /// secondary lists are refilled and enabled or disabled. The reload sets this box's Checked
        /// from the stored value, which may raise this event again inside the load; saving and
        /// restoring the loading flag keeps the outer state intact through that nesting.
        /// </summary>
        private void secondaryUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SC.SEC.ENABLED");
            this.LoadFormattingControls();
        }

        private void secondaryDecimalPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                // Same pairing as for the primary format: the stored string is built from both
                // current secondary texts.
                m_currentScale["IQ3.SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(this.secondaryDecimalPointList.Text, this.secondaryDisplayDivisionList.Text);
            }
        }

        private void secondaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["IQ3.SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(this.secondaryDecimalPointList.Text, this.secondaryDisplayDivisionList.Text);
            }
        }

        private void secondaryUnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.SEC.UNITS");
        }
        #endregion

        #region TERTIARY
        /// <summary>
        /// Same pattern as the secondary box, applied to the tertiary enable state and lists.
        /// </summary>
        private void tertiaryUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SC.TER.ENABLED");
            this.LoadFormattingControls();
        }

        private void tertiaryDecimalPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                // Same pairing as for the primary format: the stored string is built from both
                // current tertiary texts.
                m_currentScale["IQ3.SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(this.tertiaryDecimalPointList.Text, this.tertiaryDisplayDivisionList.Text);
            }
        }

        private void tertiaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && m_currentScale != null)
            {
                m_currentScale["IQ3.SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(this.tertiaryDecimalPointList.Text, this.tertiaryDisplayDivisionList.Text);
            }
        }

        private void tertiaryUnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "IQ3.SC.TER.UNITS");
        }
        #endregion

        // Custom Units
        private void tb_CMD_SC_CUNITS_TextChanged(object sender, EventArgs e)
        {
            this.HandleStringTextChanged(sender as TextBox, "IQ3.SC.CUNITS");
        }

        private void tb_CMD_SC_CUNITS_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.CUNITS");
        }

        private void tb_CMD_SC_CUNITSMULT_TextChanged(object sender, EventArgs e)
        {
            // The multiplier is a double value, while the custom unit text above uses the string
            // helper.
            this.HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.CUNITSMULT");
        }

        private void tb_CMD_SC_CUNITSMULT_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "IQ3.SC.CUNITSMULT");
        }
        #endregion

        #region EnableCalibrationControls
        /// <summary>
        /// Switches the calibration inputs together. The type box and the three values are enabled
        /// or disabled, while the linear panel, the sample box and its label are shown or hidden,
        /// so false hides those three rather than greying them out.
        /// </summary>
        private void EnableCalibrationControls(bool enable)
        {
            this.cb_CMD_SC_CALTYPE.Enabled = enable;
            this.wZero.Enabled = enable;
            this.wSpan.Enabled = enable;
            this.wVal.Enabled = enable;
            this.linearPanel.Visible = enable;
            this.tb_SampleValues.Visible = enable;
            this.lbl_Sample.Visible = enable;
        }
        #endregion
    }
}
