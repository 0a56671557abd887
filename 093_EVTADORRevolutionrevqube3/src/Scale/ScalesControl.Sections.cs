/*
 * Connects each scale-setting text box and check box to a setting key: typing goes to an integer
 * or double handler, leaving a box goes to a shared leave handler, and check boxes go to an on/off
 * handler. Edits to the zero-reference and unbalance range and threshold boxes also call
 * UpdateDiagnosticWeightValues after the handler. Choosing a list entry looks up that scale by its
 * suffix tag, reloads the data and updates the wizard button. The tank emulation and maintenance
 * loaders fill their boxes from m_currentScale while m_isLoading is held true, and they blank the
 * "#5" scale's boxes instead.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        /// <summary>
        /// Each box passes the same key to its TextChanged and its Leave handler. COUNT goes
        /// through the integer handler, and THRESET and THRESH go through the double handler.
        /// </summary>
        private void tb_CMD_EMULSNAP_COUNT_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.EMULSNAP.COUNT"); }
        private void tb_CMD_EMULSNAP_COUNT_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.EMULSNAP.COUNT"); }
        private void tb_CMD_EMULSNAP_THRESET_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.EMULSNAP.THRESET"); }
        private void tb_CMD_EMULSNAP_THRESET_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.EMULSNAP.THRESET"); }
        private void tb_CMD_EMULSNAP_THRESH_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.EMULSNAP.THRESH"); }
        private void tb_CMD_EMULSNAP_THRESH_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.EMULSNAP.THRESH"); }

        /// <summary>
        /// WMTTHRH is the only maintenance box with edit handlers here. NUMWEIGH, MAX_WEIGHT and
        /// MAX_DATE are only written by LoadMaintenanceControls.
        /// </summary>
        private void tb_CMD_SC_WMTTHRH_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.WMTTHRH"); }
        private void tb_CMD_SC_WMTTHRH_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.WMTTHRH"); }

        private void lvwScales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when an item is deselected. With nothing selected,
            // the handler returns and leaves m_currentScale unchanged.
            if (lvwScales.SelectedItems.Count > 0)
            {
                // The tag is the command suffix stored by LoadScaleList. An item without a string
                // tag is ignored.
                var tag = lvwScales.SelectedItems[0].Tag as string;
                if (tag != null)
                {
                    // m_currentScale is set before LoadData, so the loaders in this class read the
                    // newly chosen scale.
                    m_currentScale = m_scales.GetScale(tag);

                    LoadData();

                    // The wizard button is hidden for "#5", and its caption comes from the tag.
                    // For example, "#2" gives "Launch Scale #2 Wizard".
                    btnWizard.Visible = tag != "#5";
                    btnWizard.Text = "Launch Scale " + tag + " Wizard";
                }
            }
        }

        private void cb_CMD_DIA_ZREF_CheckedChanged(object sender, EventArgs e)
        {
            // The on/off handler receives the check box and its key. Unlike the zero-reference
            // range and threshold edits, this handler does not refresh the diagnostic weight
            // values.
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.DIA.ZREF");
        }

        private void tb_CMD_DIA_ZREF_RANGE_TextChanged(object sender, EventArgs e) 
        { 
            // UpdateDiagnosticWeightValues runs after the handler, on every keystroke and again on
            // leaving the box.
            HandleDoubleTextChanged(sender as TextBox, "SC.DIA.ZREF.RANGE");
            UpdateDiagnosticWeightValues();
        }

        private void tb_CMD_DIA_ZREF_RANGE_Leave(object sender, EventArgs e) 
        { 
            HandleValueLeave(sender as TextBox, "SC.DIA.ZREF.RANGE");
            UpdateDiagnosticWeightValues();
        }

        private void tb_CMD_DIA_ZREF_THRESH_TextChanged(object sender, EventArgs e) 
        { 
            HandleDoubleTextChanged(sender as TextBox, "SC.DIA.ZREF.THRESH");
            UpdateDiagnosticWeightValues();
        }

        private void tb_CMD_DIA_ZREF_THRESH_Leave(object sender, EventArgs e) 
        { 
            HandleValueLeave(sender as TextBox, "SC.DIA.ZREF.THRESH");
            UpdateDiagnosticWeightValues();
        }

        /// <summary>
        /// The zero-reference time is parsed as an integer, while the zero-reference range and
        /// threshold are parsed as doubles.
        /// </summary>
        private void tb_CMD_DIA_ZREF_TIME_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.DIA.ZREF.TIME"); }

        private void tb_CMD_DIA_ZREF_TIME_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.DIA.ZREF.TIME"); }

        private void cb_CMD_DIA_UNBAL_CheckedChanged(object sender, EventArgs e)
        {
            // The unbalance settings follow the zero-reference pattern: an on/off check box plus
            // range and threshold boxes that each refresh the diagnostic weight values.
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.DIA.UNBAL");
        }

        private void tb_CMD_DIA_UNBAL_RANGE_TextChanged(object sender, EventArgs e) 
        { 
            HandleDoubleTextChanged(sender as TextBox, "SC.DIA.UNBAL.RANGE");
            UpdateDiagnosticWeightValues();
        }

        private void tb_CMD_DIA_UNBAL_RANGE_Leave(object sender, EventArgs e) 
        { 
            HandleValueLeave(sender as TextBox, "SC.DIA.UNBAL.RANGE");
            UpdateDiagnosticWeightValues();
        }

        private void tb_CMD_DIA_UNBAL_THRESH_TextChanged(object sender, EventArgs e) 
        { 
            HandleDoubleTextChanged(sender as TextBox, "SC.DIA.UNBAL.THRESH");
            UpdateDiagnosticWeightValues();
        }

        private void tb_CMD_DIA_UNBAL_THRESH_Leave(object sender, EventArgs e) 
        { 
            HandleValueLeave(sender as TextBox, "SC.DIA.UNBAL.THRESH");
            UpdateDiagnosticWeightValues();
        }

        private void cb_CMD_DIA_NOISE_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.DIA.NOISE");
        }

        /// <summary>
        /// The noise threshold and time boxes do not trigger UpdateDiagnosticWeightValues.
        /// </summary>
        private void tb_CMD_DIA_NOISE_THRESH_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.DIA.NOISE.THRESH"); }

        private void tb_CMD_DIA_NOISE_THRESH_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.DIA.NOISE.THRESH"); }

        private void tb_CMD_DIA_NOISE_TIME_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.DIA.NOISE.TIME"); }

        private void tb_CMD_DIA_NOISE_TIME_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.DIA.NOISE.TIME"); }

        /// <summary>
        /// Overload and underload are parsed as doubles, and neither refreshes the diagnostic
        /// weight values.
        /// </summary>
        private void tb_CMD_DIA_OVERLOAD_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.DIA.OVERLOAD"); }

        private void tb_CMD_DIA_OVERLOAD_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.DIA.OVERLOAD"); }

        private void tb_CMD_DIA_UNDERLOAD_TextChanged(object sender, EventArgs e) { HandleDoubleTextChanged(sender as TextBox, "SC.DIA.UNDERLOAD"); }

        private void tb_CMD_DIA_UNDERLOAD_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.DIA.UNDERLOAD"); }

        /// <summary>
        /// The drift time uses the integer handler, like the other TIME keys.
        /// </summary>
        private void tb_CMD_DIA_DRIFT_TIME_TextChanged(object sender, EventArgs e) { HandleIntegerTextChanged(sender as TextBox, "SC.DIA.DRIFT.TIME"); }

        private void tb_CMD_DIA_DRIFT_TIME_Leave(object sender, EventArgs e) { HandleValueLeave(sender as TextBox, "SC.DIA.DRIFT.TIME"); }

        /// <summary>
        /// Load the EmulSnap controls which require some special handling
        /// </summary>
        private void LoadTankEmulationControls()
        {
            // If no scale is selected, nothing is touched and the boxes keep their previous text.
            if (m_currentScale != null)
            {
                // Assigning Text below raises TextChanged on each box. Afterwards the flag is
                // restored to its saved value rather than set to false, so a call made while it is
                // already true leaves it true.
                bool tempLoading = m_isLoading;
                m_isLoading = true;

                // The "#5" scale has no emulation values here, so its boxes and label are disabled
                // and emptied.
                if (m_currentScale.CommandSuffix == "#5")
                {
                    tb_CMD_EMULSNAP_COUNT.Enabled = false;
                    tb_CMD_EMULSNAP_THRESET.Enabled = false;
                    tb_CMD_EMULSNAP_THRESH.Enabled = false;
                    lbl_CMD_EMULSNAP.Enabled = false;

                    // Clearing the text still raises TextChanged with an empty string, and
                    // m_isLoading is true while it does.
                    tb_CMD_EMULSNAP_COUNT.Text = string.Empty;
                    tb_CMD_EMULSNAP_THRESET.Text = string.Empty;
                    tb_CMD_EMULSNAP_THRESH.Text = string.Empty;
                    lbl_CMD_EMULSNAP.Text = string.Empty;
                }
                else
                {
                    tb_CMD_EMULSNAP_COUNT.Enabled = true;
                    tb_CMD_EMULSNAP_THRESET.Enabled = true;
                    tb_CMD_EMULSNAP_THRESH.Enabled = true;
                    lbl_CMD_EMULSNAP.Enabled = true;

                    // Values are formatted with the current culture. For example, 2.5 appears as
                    // "2,5" under a culture that uses a comma as the decimal separator.
                    tb_CMD_EMULSNAP_COUNT.Text = m_currentScale["SC.EMULSNAP.COUNT"].ToString(CultureInfo.CurrentCulture);
                    tb_CMD_EMULSNAP_THRESET.Text = m_currentScale["SC.EMULSNAP.THRESET"].ToString(CultureInfo.CurrentCulture);
                    tb_CMD_EMULSNAP_THRESH.Text = m_currentScale["SC.EMULSNAP.THRESH"].ToString(CultureInfo.CurrentCulture);
                    lbl_CMD_EMULSNAP.Text = m_currentScale["SC.EMULSNAP"].ToString(CultureInfo.CurrentCulture);
                }

                m_isLoading = tempLoading;
            }
        }

        /// <summary>
        /// Load the maintenance controls which require some special handling
        /// </summary>
        private void LoadMaintenanceControls()
        {
            if (m_currentScale != null)
            {
                bool tempLoading = m_isLoading;
                m_isLoading = true;

                // For "#5", only WMTTHRH is disabled. The other three boxes are emptied but keep
                // their Enabled state.
                if (m_currentScale.CommandSuffix == "#5")
                {
                    tb_CMD_SC_WMTTHRH.Enabled = false;

                    tb_CMD_SC_WMTTHRH.Text = string.Empty;
                    tb_CMD_SC_NUMWEIGH.Text = string.Empty;
                    tb_CMD_SC_MAX_WEIGHT.Text = string.Empty;
                    tb_CMD_SC_MAX_DATE.Text = string.Empty;
                }
                else
                {
                    tb_CMD_SC_WMTTHRH.Enabled = true;

                    // These four values are read through the scale's indexer under the same keys
                    // used as handler names, then formatted with the current culture.
                    tb_CMD_SC_WMTTHRH.Text = m_currentScale["SC.WMTTHRH"].ToString(CultureInfo.CurrentCulture);
                    tb_CMD_SC_NUMWEIGH.Text = m_currentScale["SC.NUMWEIGH"].ToString(CultureInfo.CurrentCulture);
                    tb_CMD_SC_MAX_WEIGHT.Text = m_currentScale["SC.MAX_WEIGHT"].ToString(CultureInfo.CurrentCulture);
                    tb_CMD_SC_MAX_DATE.Text = m_currentScale["SC.MAX_DATE"].ToString(CultureInfo.CurrentCulture);
                }

                m_isLoading = tempLoading;
            }
        }

        /// <summary>
        /// Fill the scale list view based on the loaded data
        /// </summary>
        private void LoadScaleList()
        {
            // BeginUpdate holds repainting while the list is rebuilt. EndUpdate in the finally
            // block lets drawing resume even if adding an item throws.
            lvwScales.BeginUpdate();

            try
            {
                // traverse the scale list and add them to the list
                lvwScales.Items.Clear();

                // Items are added in the order m_scales enumerates them, not sorted by suffix.
                foreach (ScaleData scale in m_scales)
                {
                    // The caption is chosen by suffix. Any suffix other than "#1" to "#4" falls to
                    // the default case and is labelled "Scale #5 (Total)".
                    switch (scale.CommandSuffix)
                    {
                        case "#1":
                            // Every item uses image index 0. The Tag keeps the suffix for
                            // lvwScales_SelectedIndexChanged.
                            ListViewItem scale1Item = new ListViewItem("Scale #1", 0)
                            {
                                Tag = scale.CommandSuffix
                            };
                            lvwScales.Items.Add(scale1Item);
                            // The item is selected after it has been added, which raises
                            // SelectedIndexChanged and makes scale #1 current. If m_scales has no
                            // "#1" entry, nothing is selected after the fill.
                            scale1Item.Selected = true;
                            break;
                        case "#2":
                            ListViewItem scale2Item = new ListViewItem("Scale #2", 0)
                            {
                                Tag = scale.CommandSuffix
                            };
                            lvwScales.Items.Add(scale2Item);
                            break;
                        case "#3":
                            ListViewItem scale3Item = new ListViewItem("Scale #3", 0)
                            {
                                Tag = scale.CommandSuffix
                            };
                            lvwScales.Items.Add(scale3Item);
                            break;
                        case "#4":
                            ListViewItem scale4Item = new ListViewItem("Scale #4", 0)
                            {
                                Tag = scale.CommandSuffix
                            };
                            lvwScales.Items.Add(scale4Item);
                            break;
                        default:
                            // An unexpected suffix also takes this caption and tag, and
                            // lvwScales_SelectedIndexChanged then shows the wizard button for it,
                            // because that check compares only against "#5".
                            ListViewItem scale5Item = new ListViewItem("Scale #5 (Total)", 0)
                            {
                                Tag = scale.CommandSuffix
                            };
                            lvwScales.Items.Add(scale5Item);
                            break;
                    }
                }
            }
            finally
            {
                lvwScales.EndUpdate();
            }
        }
    }
}
