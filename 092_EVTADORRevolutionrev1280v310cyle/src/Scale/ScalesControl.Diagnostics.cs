/*
 * Binds the diagnostic, tank-emulation and maintenance fields of a scale settings view to keyed
 * values of the scale picked in a list. Picking an item in the list sets m_currentScale and calls
 * LoadData. The loaders here copy the scale's values into text boxes. Each box's TextChanged
 * handler passes the box and its key to a shared double or integer handler, and its Leave handler
 * passes them to HandleValueLeave. The scale whose CommandSuffix is "#5" gets its emulation and
 * maintenance boxes blanked and its diagnostic weight labels skipped, and each loader holds
 * m_isLoading true while it writes boxes.
 */
namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{
    using EVTADOR.Revolution.rev1280.v310.cyleDex3.Common;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Legacy;
    using EVTADOR.Revolution.Controls.Flow;
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using Lassalle.Flow;

    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Six diagnostic range and threshold values are each written as text in the current
        /// culture, parsed back to double with double.Parse, and handed to CalculateWeightValues
        /// with the label that shows them. Both steps use the current culture, so the round trip
        /// stays consistent: 2.5 becomes "2,5" under a comma-decimal culture and is read back as
        /// 2.5. Text that is not numeric makes double.Parse throw a FormatException.
        /// </summary>
        private void UpdateDiagnosticWeightValues()
        {
            // For the "#5" scale nothing is computed, so these six labels keep whatever text they
            // last showed.
            if ((m_currentScale != null) && (m_currentScale.CommandSuffix != "#5"))
            {
                // Since these a now weights we will use a string to represent the values
                CalculateWeightValues(this.lb_CMD_DIA_DRIFT_RANGE_Weight, double.Parse(m_currentScale["IQ3.SC.DIA.DRIFT.RANGE"].ToString(CultureInfo.CurrentCulture)));
                CalculateWeightValues(this.lb_CMD_DIA_DRIFT_THRESH_Weight, double.Parse(m_currentScale["IQ3.SC.DIA.DRIFT.THRESH"].ToString(CultureInfo.CurrentCulture)));
                CalculateWeightValues(this.lb_CMD_DIA_ZREF_RANGE_Weight, double.Parse(m_currentScale["IQ3.SC.DIA.ZREF.RANGE"].ToString(CultureInfo.CurrentCulture)));
                CalculateWeightValues(this.lb_CMD_DIA_ZREF_THRESH_Weight, double.Parse(m_currentScale["IQ3.SC.DIA.ZREF.THRESH"].ToString(CultureInfo.CurrentCulture)));
                CalculateWeightValues(this.lb_CMD_DIA_UNBAL_RANGE_Weight, double.Parse(m_currentScale["IQ3.SC.DIA.UNBAL.RANGE"].ToString(CultureInfo.CurrentCulture)));
                CalculateWeightValues(this.lb_CMD_DIA_UNBAL_THRESH_Weight, double.Parse(m_currentScale["IQ3.SC.DIA.UNBAL.THRESH"].ToString(CultureInfo.CurrentCulture)));
            }
        }

        /// <summary>
        /// Each on/off diagnostic group has one check box, and its handler passes the box and the
        /// group's base key, such as "IQ3.SC.DIA.DRIFT", to the shared on/off helper.
        /// </summary>
        private void cb_CMD_DIA_DRIFT_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SC.DIA.DRIFT");
        }

        /// <summary>
        /// Every text field has a pair of handlers with the same key: TextChanged sends the box to
        /// a type-specific handler, and Leave sends it to HandleValueLeave. RANGE and THRESH keys
        /// go through the double handler.
        /// </summary>
        private void tb_CMD_DIA_DRIFT_RANGE_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.DRIFT.RANGE");
        }

        private void tb_CMD_DIA_DRIFT_RANGE_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.DRIFT.RANGE");
        }

        private void tb_CMD_DIA_DRIFT_THRESH_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.DRIFT.THRESH");
        }

        private void tb_CMD_DIA_DRIFT_THRESH_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.DRIFT.THRESH");
        }

        /// <summary>
        /// TIME keys go through the integer handler, unlike the RANGE and THRESH fields of the same
        /// group.
        /// </summary>
        private void tb_CMD_DIA_DRIFT_TIME_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.DIA.DRIFT.TIME");
        }

        private void tb_CMD_DIA_DRIFT_TIME_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.DRIFT.TIME");
        }

        private void cb_CMD_DIA_ZREF_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SC.DIA.ZREF");
        }

        private void tb_CMD_DIA_ZREF_RANGE_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.ZREF.RANGE");
        }

        private void tb_CMD_DIA_ZREF_RANGE_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.ZREF.RANGE");
        }

        private void tb_CMD_DIA_ZREF_THRESH_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.ZREF.THRESH");
        }

        private void tb_CMD_DIA_ZREF_THRESH_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.ZREF.THRESH");
        }

        private void tb_CMD_DIA_ZREF_TIME_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.DIA.ZREF.TIME");
        }

        private void tb_CMD_DIA_ZREF_TIME_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.ZREF.TIME");
        }

        private void cb_CMD_DIA_UNBAL_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SC.DIA.UNBAL");
        }

        private void tb_CMD_DIA_UNBAL_RANGE_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.UNBAL.RANGE");
        }

        private void tb_CMD_DIA_UNBAL_RANGE_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.UNBAL.RANGE");
        }

        private void tb_CMD_DIA_UNBAL_THRESH_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.UNBAL.THRESH");
        }

        private void tb_CMD_DIA_UNBAL_THRESH_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.UNBAL.THRESH");
        }

        /// <summary>
        /// The NOISE group has only THRESH and TIME fields and no RANGE field.
        /// </summary>
        private void cb_CMD_DIA_NOISE_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.SC.DIA.NOISE");
        }

        private void tb_CMD_DIA_NOISE_THRESH_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.NOISE.THRESH");
        }

        private void tb_CMD_DIA_NOISE_THRESH_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.NOISE.THRESH");
        }

        private void tb_CMD_DIA_NOISE_TIME_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.DIA.NOISE.TIME");
        }

        private void tb_CMD_DIA_NOISE_TIME_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.NOISE.TIME");
        }


        /// <summary>
        /// OVERLOAD and UNDERLOAD each have a double text field, but no on/off check box handler in
        /// this file.
        /// </summary>
        private void tb_CMD_DIA_OVERLOAD_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.OVERLOAD");
        }

        private void tb_CMD_DIA_OVERLOAD_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.OVERLOAD");
        }

        private void tb_CMD_DIA_UNDERLOAD_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.DIA.UNDERLOAD");
        }

        private void tb_CMD_DIA_UNDERLOAD_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.DIA.UNDERLOAD");
        }

        /// <summary>
        /// Fills the emulation boxes and label from the current scale, or blanks and disables them
        /// for the "#5" scale. Does nothing when no scale is selected.
        /// </summary>
        private void LoadTankEmulationControls()
        {
            if (m_currentScale != null)
            {
                // The prior flag value is saved and restored rather than reset to false. A caller
                // that already set m_isLoading to true therefore still sees it true after this
                // returns.
                var currentLoadState = m_isLoading;
                // Every Text assignment below raises TextChanged on its box, so those events run
                // while this flag reads true.
                m_isLoading = true;

                // The "#5" scale shows these controls empty and disabled, the label included.
                if (m_currentScale.CommandSuffix == "#5")
                {
                    this.tb_CMD_EMULSNAP_COUNT.Enabled = false;
                    this.tb_CMD_EMULSNAP_THRESET.Enabled = false;
                    this.tb_CMD_EMULSNAP_THRESH.Enabled = false;
                    this.lbl_CMD_EMULSNAP.Enabled = false;
                    // Clearing Text also raises TextChanged on each box, this time with an empty
                    // string.
                    this.tb_CMD_EMULSNAP_COUNT.Text = string.Empty;
                    this.tb_CMD_EMULSNAP_THRESET.Text = string.Empty;
                    this.tb_CMD_EMULSNAP_THRESH.Text = string.Empty;
                    this.lbl_CMD_EMULSNAP.Text = string.Empty;
                }
                else
                {
                    this.tb_CMD_EMULSNAP_COUNT.Enabled = true;
                    this.tb_CMD_EMULSNAP_THRESET.Enabled = true;
                    this.tb_CMD_EMULSNAP_THRESH.Enabled = true;
                    this.lbl_CMD_EMULSNAP.Enabled = true;
                    // Each box receives the stored value in current-culture text, the same culture
                    // that UpdateDiagnosticWeightValues uses when it parses.
                    this.tb_CMD_EMULSNAP_COUNT.Text = m_currentScale["IQ3.SC.EMULSNAP.COUNT"].ToString(CultureInfo.CurrentCulture);
                    this.tb_CMD_EMULSNAP_THRESET.Text = m_currentScale["IQ3.SC.EMULSNAP.THRESET"].ToString(CultureInfo.CurrentCulture);
                    this.tb_CMD_EMULSNAP_THRESH.Text = m_currentScale["IQ3.SC.EMULSNAP.THRESH"].ToString(CultureInfo.CurrentCulture);
                    this.lbl_CMD_EMULSNAP.Text = m_currentScale["IQ3.SC.EMULSNAP"].ToString(CultureInfo.CurrentCulture);
                }

                m_isLoading = currentLoadState;
            }
        }

        private void tb_CMD_EMULSNAP_COUNT_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.EMULSNAP.COUNT");
        }

        private void tb_CMD_EMULSNAP_COUNT_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.EMULSNAP.COUNT");
        }

        private void tb_CMD_EMULSNAP_THRESET_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.EMULSNAP.THRESET");
        }

        private void tb_CMD_EMULSNAP_THRESET_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.EMULSNAP.THRESET");
        }

        private void tb_CMD_EMULSNAP_THRESH_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.EMULSNAP.THRESH");
        }

        private void tb_CMD_EMULSNAP_THRESH_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.EMULSNAP.THRESH");
        }

        /// <summary>
        /// Follows the same save, set and restore pattern for m_isLoading as
        /// LoadTankEmulationControls. Only WMTTHRH is enabled or disabled here, and only WMTTHRH
        /// has edit handlers in this file. NUMWEIGH, MAX_WEIGHT and MAX_DATE are only filled or
        /// blanked.
        /// </summary>
        private void LoadMaintenanceControls()
        {
            if (m_currentScale != null)
            {
                var currentLoadState = m_isLoading;
                m_isLoading = true;

                if (m_currentScale.CommandSuffix == "#5")
                {
                    // For "#5", the three boxes other than WMTTHRH are blanked but their Enabled
                    // state is left as it was.
                    this.tb_CMD_SC_WMTTHRH.Enabled = false;
                    this.tb_CMD_SC_WMTTHRH.Text = string.Empty;
                    this.tb_CMD_SC_NUMWEIGH.Text = string.Empty;
                    this.tb_CMD_SC_MAX_WEIGHT.Text = string.Empty;
                    this.tb_CMD_SC_MAX_DATE.Text = string.Empty;
                }
                else
                {
                    this.tb_CMD_SC_WMTTHRH.Enabled = true;
                    this.tb_CMD_SC_WMTTHRH.Text = m_currentScale["IQ3.SC.WMTTHRH"].ToString(CultureInfo.CurrentCulture);
                    this.tb_CMD_SC_NUMWEIGH.Text = m_currentScale["IQ3.SC.NUMWEIGH"].ToString(CultureInfo.CurrentCulture);
                    this.tb_CMD_SC_MAX_WEIGHT.Text = m_currentScale["IQ3.SC.MAX_WEIGHT"].ToString(CultureInfo.CurrentCulture);
                    this.tb_CMD_SC_MAX_DATE.Text = m_currentScale["IQ3.SC.MAX_DATE"].ToString(CultureInfo.CurrentCulture);
                }

                m_isLoading = currentLoadState;
            }
        }

        /// <summary>
        /// WMTTHRH is edited as a double.
        /// </summary>
        private void tb_CMD_SC_WMTTHRH_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.WMTTHRH");
        }

        private void tb_CMD_SC_WMTTHRH_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "IQ3.SC.WMTTHRH");
        }

        /// <summary>
        /// Rebuilds the list with one item per entry of m_scales, in enumeration order. Each item's
        /// Tag holds the scale's suffix, which lvwScales_SelectedIndexChanged uses to find the
        /// scale again.
        /// </summary>
        private void LoadScaleList()
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the list redraws once. The finally
            // block runs EndUpdate even if adding an item throws.
            lvwScales.BeginUpdate();

            try
            {
                lvwScales.Items.Clear();

                foreach (ScaleData scale in m_scales)
                {
                    switch (scale.CommandSuffix)
                    {
                        case "#1":
                            ListViewItem scale1 = new ListViewItem("Scale #1", 0) { Tag = scale.CommandSuffix };

                            lvwScales.Items.Add(scale1);

                            // Make mandatory scale #1 as default
                            scale1.Selected = true;
                            break;
                        case "#2":
                            ListViewItem scale2 = new ListViewItem("Scale #2", 0) { Tag = scale.CommandSuffix };

                            lvwScales.Items.Add(scale2);
                            break;
                        case "#3":
                            ListViewItem scale3 = new ListViewItem("Scale #3", 0) { Tag = scale.CommandSuffix };

                            lvwScales.Items.Add(scale3);
                            break;
                        case "#4":
                            ListViewItem scale4 = new ListViewItem("Scale #4", 0) { Tag = scale.CommandSuffix };

                            lvwScales.Items.Add(scale4);
                            break;
                        // Any suffix other than "#1" to "#4" lands here with the "Scale #5
                        // (Total)" caption, so two unmatched suffixes would give two items with
                        // that caption.
                        default:
                            ListViewItem tank = new ListViewItem("Scale #5 (Total)", 0) { Tag = scale.CommandSuffix };

                            lvwScales.Items.Add(tank);
                            break;
                    }
                }
            }
            finally
            {
                lvwScales.EndUpdate();
            }
        }

        /// <summary>
        /// Switches the view to the scale chosen in the list, reloads its data, and sets up the
        /// wizard button.
        /// </summary>
        private void lvwScales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event can also fire when an item is deselected, and then there may be no
            // selected item to read.
            if (lvwScales.SelectedItems.Count > 0)
            {
                // The as-cast gives null for a Tag that is not a string, and the check below then
                // skips the rest.
                string suffix = lvwScales.SelectedItems[0].Tag as string;

                if (suffix != null)
                {
                    // m_currentScale has to be set before LoadData runs, because the loaders in
                    // this file read it.
                    m_currentScale = m_scales.GetScale(suffix);

                    LoadData();

                    // The wizard button is hidden for "#5". Its caption is still rebuilt from the
                    // suffix on every change, for example "#2" gives "Launch Scale #2 Wizard".
                    btnWizard.Visible = (suffix != "#5");
                    btnWizard.Text = "Launch Scale " + suffix + " Wizard";
                }
            }
        }
    }
}
