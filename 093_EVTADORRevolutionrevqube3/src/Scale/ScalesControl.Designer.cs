namespace EVTADOR.Revolution.revqube3.Scale
{
    partial class ScalesControl
    {
        private void LoadGeneralControls()
        {
            if (m_currentScale != null)
            {
                var wasLoading = m_isLoading;
                m_isLoading = true;
                if (this.m_currentScale.CommandSuffix == "#5")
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
                    this.ShowNSCALESParameter(this.m_currentScale["SC.NSCALES"].ToString());
                    this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Checked = string.Compare(((Base.SerialCommandList)this.m_currentScale["SC.TOTAL.DP.MATCH.SOURCE"]).MachineValue, "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                    this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Checked = string.Compare(((Base.SerialCommandList)this.m_currentScale["SC.TOTAL.SUM.INTERNAL.RESOLUTION"]).MachineValue, "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                    this.lbl_NoLoadCellsWarning.Visible = false;
                }
                else
                {
                    this.initialZeroTextBox.Enabled = true;
                    this.initialZeroTextBox.Text = this.m_currentScale["SC.INITIALZERO"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    this.zeroTrackBand.Enabled = true;
                    this.zeroTrackBand.Text = this.m_currentScale["SC.ZTRKBND"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    this.zeroRange.Enabled = true;
                    this.zeroRange.Text = this.m_currentScale["SC.ZRANGE"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    this.motionBand.Enabled = true;
                    this.motionBand.Text = this.m_currentScale["SC.MOTBAND"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    this.standstillTime.Enabled = true;
                    this.standstillTime.Text = this.m_currentScale["SC.SSTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                    this.gbTotalScaleGroup.Visible = false;
                    int loadcellIndex = int.Parse(this.m_currentScale.CommandSuffix.TrimStart('#'), System.Globalization.CultureInfo.InvariantCulture);
                    string loadcellNumber = this.m_LoadcellAssignments.GetLoadcellAssignment(loadcellIndex);
                    this.lbl_NoLoadCellsWarning.Visible = loadcellNumber.Contains("NONE");
                }
                this.txtCapacity.Text = this.m_currentScale["SC.CAPACITY"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                
                LoadListControl(this.primaryOverloadRange, (Base.SerialCommandList)this.m_currentScale["SC.OVERLOAD"]);
                this.primaryOverloadRange.SelectedIndex = this.primaryOverloadRange.FindStringExact(this.m_currentScale["SC.OVERLOAD"].ToString());
                
                LoadListControl(this.tareFunctionList, (Base.SerialCommandList)this.m_currentScale["SC.TAREFN"]);
                this.tareFunctionList.SelectedIndex = this.tareFunctionList.FindStringExact(this.m_currentScale["SC.TAREFN"].ToString());

                this.tb_CMD_SC_CONSNUM.Text = this.m_currentScale["SC.CONSNUM"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.tb_CMD_SC_CONSTUP.Text = this.m_currentScale["SC.CONSTUP"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.tb_CMD_SC_NAME.Text = this.m_currentScale["SC.NAME"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                this.m_isLoading = wasLoading;
            }
        }

        private void txtCapacity_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.CAPACITY");
            this.UpdateDiagnosticWeightValues();
        }

        private void txtCapacity_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as System.Windows.Forms.TextBox, "SC.CAPACITY");
        }

        private void zeroTrackBand_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.ZTRKBND");
        }

        private void zeroTrackBand_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as System.Windows.Forms.TextBox, "SC.ZTRKBND");
        }

        private void zeroRange_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.ZRANGE");
        }

        private void zeroRange_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as System.Windows.Forms.TextBox, "SC.ZRANGE");
        }

        private void motionBand_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.MOTBAND");
        }
        private void motionBand_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as System.Windows.Forms.TextBox, "SC.MOTBAND");
        }

        private void standstillTime_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.SSTIME");
        }

        private void standstillTime_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as System.Windows.Forms.TextBox, "SC.SSTIME");
        }

        private void initialZeroTextBox_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.INITIALZERO");
        }

        private void initialZeroTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as System.Windows.Forms.TextBox, "SC.INITIALZERO");
        }

        private void primaryOverloadRange_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.OVERLOAD");
        }

        private void tareFunctionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.TAREFN");
        }

        private void tb_CMD_SC_CONSNUM_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as System.Windows.Forms.TextBox, "SC.CONSNUM");
        }

        private void tb_CMD_SC_CONSNUM_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.CONSNUM");
        }

        private void tb_CMD_SC_CONSTUP_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as System.Windows.Forms.TextBox, "SC.CONSTUP");
        }

        private void tb_CMD_SC_CONSTUP_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.CONSTUP");
        }

        private void btnWizard_Click(object sender, System.EventArgs e)
        {
            using (ScaleWizardForm dlg = new ScaleWizardForm(m_currentScale))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    LoadData();
                }
            }
        }

        private void ShowNSCALESParameter(string nscales)
        {
            this.cbTotalInclude1.Checked = nscales.Contains("1");
            this.cbTotalInclude2.Checked = nscales.Contains("2");
            this.cbTotalInclude3.Checked = nscales.Contains("3");
            this.cbTotalInclude4.Checked = nscales.Contains("4");
        }

        private void AssembleNSCALESParameter()
        {
            if (!this.m_isLoading)
            {
                string nscales = string.Empty;
                if (!(this.cbTotalInclude1.Checked || this.cbTotalInclude2.Checked || this.cbTotalInclude3.Checked || this.cbTotalInclude4.Checked))
                {
                    nscales = "NONE";
                }
                else
                {
                    if (this.cbTotalInclude1.Checked)
                    {
                        nscales += "1";
                    }
                    if (this.cbTotalInclude2.Checked)
                    {
                        if (nscales.Length > 0)
                        {
                            nscales += ",";
                        }
                        nscales += "2";
                    }
                    if (this.cbTotalInclude3.Checked)
                    {
                        if (nscales.Length > 0)
                        {
                            nscales += ",";
                        }
                        nscales += "3";
                    }
                    if (this.cbTotalInclude4.Checked)
                    {
                        if (nscales.Length > 0)
                        {
                            nscales += ",";
                        }
                        nscales += "4";
                    }
                }
                this.m_currentScale["SC.NSCALES"].Value = nscales;
            }
        }

        private void cbTotalInclude1_Click(object sender, System.EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        private void cbTotalInclude2_Click(object sender, System.EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        private void cbTotalInclude3_Click(object sender, System.EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        private void cbTotalInclude4_Click(object sender, System.EventArgs e)
        {
            this.AssembleNSCALESParameter();
        }

        private void cb_CMD_SC_TOTAL_DP_MATCH_SOURCE_CheckedChanged(object sender, System.EventArgs e)
        {
            this.HandleCheckBoxChange_YES_NO(sender as System.Windows.Forms.CheckBox, "SC.TOTAL.DP.MATCH.SOURCE");
        }

        private void cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION_CheckedChanged(object sender, System.EventArgs e)
        {
            this.HandleCheckBoxChange_YES_NO(sender as System.Windows.Forms.CheckBox, "SC.TOTAL.SUM.INTERNAL.RESOLUTION");
        }

        private void tb_CMD_SC_NAME_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleStringTextChanged(sender as System.Windows.Forms.TextBox, "SC.NAME");
        }

        private void tb_CMD_SC_NAME_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.NAME");
        }

        private void LoadFilteringControls()
        {
            if (m_currentScale != null)
            {
                var wasLoading = m_isLoading;
                m_isLoading = true;


                this.pn_Averaging.Enabled = false;
                this.pn_Adaptive.Enabled = false;
                this.pn_Kalman.Enabled = false;
                this.pn_Damping.Enabled = false;

                if (this.m_currentScale.CommandSuffix == "#5")
                {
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
                    LoadListControl(this.cbDigitalFilter, (Base.SerialCommandList)this.m_currentScale["SC.FILTERSELECT"]);
                    this.cbDigitalFilter.SelectedIndex = this.cbDigitalFilter.FindStringExact(this.m_currentScale["SC.FILTERSELECT"].ToString());
                    LoadListControl(this.abSensitivity, (Base.SerialCommandList)this.m_currentScale["SC.ADSENSITIVITY"]);
                    this.abSensitivity.SelectedIndex = this.abSensitivity.FindStringExact(this.m_currentScale["SC.ADSENSITIVITY"].ToString());
                    this.abFilterThreshold.Text = this.m_currentScale["SC.ADTHRESHOLD"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    LoadListControl(this.digitalFilter1, (Base.SerialCommandList)this.m_currentScale["SC.DIGFLTR1"]);
                    this.digitalFilter1.SelectedIndex = this.digitalFilter1.FindStringExact(this.m_currentScale["SC.DIGFLTR1"].ToString());
                    LoadListControl(this.digitalFilter2, (Base.SerialCommandList)this.m_currentScale["SC.DIGFLTR2"]);
                    this.digitalFilter2.SelectedIndex = this.digitalFilter2.FindStringExact(this.m_currentScale["SC.DIGFLTR2"].ToString());
                    LoadListControl(this.digitalFilter3, (Base.SerialCommandList)this.m_currentScale["SC.DIGFLTR3"]);
                    this.digitalFilter3.SelectedIndex = this.digitalFilter3.FindStringExact(this.m_currentScale["SC.DIGFLTR3"].ToString());

                    LoadListControl(this.digitalFilterSensitivityList, (Base.SerialCommandList)this.m_currentScale["SC.DFSENS"]);
                    this.digitalFilterSensitivityList.SelectedIndex = this.digitalFilterSensitivityList.FindStringExact(this.m_currentScale["SC.DFSENS"].ToString());
                    LoadListControl(this.digitalFilterThresholdList, (Base.SerialCommandList)this.m_currentScale["SC.DFTHRH"]);
                    this.digitalFilterThresholdList.SelectedIndex = this.digitalFilterThresholdList.FindStringExact(this.m_currentScale["SC.DFTHRH"].ToString());
                    this.rattleTrapEnabled.Checked = string.Compare(((Base.SerialCommandList)this.m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

                    this.tb_CMD_SC_KALMANQ.Text = this.m_currentScale["SC.KALMANQ"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                    this.tb_CMD_SC_KALMANR.Text = this.m_currentScale["SC.KALMANR"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                    this.tb_CMD_SC_KALMANTHRESH.Text = this.m_currentScale["SC.KALMANTHRESH"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                    this.txtDampingTime.Text = this.m_currentScale["SC.DAMPINGVALUE"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    switch (((Base.SerialCommandList)this.m_currentScale["SC.FILTERSELECT"]).MachineValue)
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
                    }
                }

                m_isLoading = wasLoading;
            }
        }


        private void cbDigitalFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.FILTERSELECT");
            if (!this.m_isLoading)
            {
                this.LoadFilteringControls();
            }
        }

        private void txtDampingTime_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.DAMPINGVALUE");

        }
        private void txtDampingTime_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as System.Windows.Forms.TextBox, "SC.DAMPINGVALUE");
        }

        private void abSensitivity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.ADSENSITIVITY");
        }

        private void abFilterThreshold_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.ADTHRESHOLD");
        }

        private void abFilterThreshold_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as System.Windows.Forms.TextBox, "SC.ADTHRESHOLD");
        }

        private void lstDigFilters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.m_isLoading && this.m_currentScale != null)
            {
                if (sender == this.digitalFilter1)
                {
                    this.m_currentScale["SC.DIGFLTR1"].Value = ((System.Windows.Forms.ListControl)sender).Text;
                }
                else if (sender == this.digitalFilter2)
                {
                    this.m_currentScale["SC.DIGFLTR2"].Value = ((System.Windows.Forms.ListControl)sender).Text;
                }
                else if (sender == this.digitalFilter3)
                {
                    this.m_currentScale["SC.DIGFLTR3"].Value = ((System.Windows.Forms.ListControl)sender).Text;
                }
            }
        }

        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.DFSENS");
        }

        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.DFTHRH");
        }

        private void rattleTrapEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as System.Windows.Forms.CheckBox, "SC.RATLTRAP");
        }

        private void LoadFormattingControls()
        {
            if (m_currentScale != null)
            {
                var wasLoading = m_isLoading;
                m_isLoading = true;


                this.primaryDisplayDivisionList.Enabled = true;
                LoadListControl(this.primaryDisplayDivisionList, ScaleData.DisplayDivisions);
                string divisions = this.getSelectedDisplayDivisions(this.primaryDisplayDivisionList, this.m_currentScale["SC.PRI.FMT"].ToString());
                this.primaryDisplayDivisionList.SelectedIndex = this.primaryDisplayDivisionList.FindStringExact(divisions);

                this.primaryDecPointList.Enabled = true;
                LoadListControl(this.primaryDecPointList, ScaleData.DecimalPoints);
                this.primaryDecPointList.SelectedIndex = this.primaryDecPointList.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(divisions, "8"));

                LoadListControl(this.primaryUnitsList, (Base.SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
                this.primaryUnitsList.SelectedIndex = this.primaryUnitsList.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

                this.secondaryUnitsEnabled.Enabled = true;
                this.secondaryUnitsEnabled.Checked = string.Compare(((Base.SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

                this.secondaryDisplayDivisionList.Enabled = true;
                LoadListControl(this.secondaryDisplayDivisionList, ScaleData.DisplayDivisions);
                string secondarydiv = this.getSelectedDisplayDivisions(this.secondaryDisplayDivisionList, this.m_currentScale["SC.SEC.FMT"].ToString());
                this.secondaryDisplayDivisionList.SelectedIndex = this.secondaryDisplayDivisionList.FindStringExact(secondarydiv);

                this.secondaryDecimalPointList.Enabled = true;
                LoadListControl(this.secondaryDecimalPointList, ScaleData.DecimalPoints);
                this.secondaryDecimalPointList.SelectedIndex = this.secondaryDecimalPointList.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(secondarydiv, "8"));

                LoadListControl(this.secondaryUnitsList, (Base.SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
                this.secondaryUnitsList.SelectedIndex = this.secondaryUnitsList.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

                this.tertiaryUnitsEnabled.Enabled = true;
                this.tertiaryUnitsEnabled.Checked = string.Compare(((Base.SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

                this.tertiaryDisplayDivisionList.Enabled = true;
                LoadListControl(this.tertiaryDisplayDivisionList, ScaleData.DisplayDivisions);
                string tertiarydiv = this.getSelectedDisplayDivisions(this.tertiaryDisplayDivisionList, this.m_currentScale["SC.TER.FMT"].ToString());
                this.tertiaryDisplayDivisionList.SelectedIndex = this.tertiaryDisplayDivisionList.FindStringExact(tertiarydiv);

                this.tertiaryDecimalPointList.Enabled = true;
                LoadListControl(this.tertiaryDecimalPointList, ScaleData.DecimalPoints);
                this.tertiaryDecimalPointList.SelectedIndex = this.tertiaryDecimalPointList.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(tertiarydiv, "8"));

                LoadListControl(this.tertiaryUnitsList, (Base.SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
                this.tertiaryUnitsList.SelectedIndex = this.tertiaryUnitsList.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

                if (this.m_currentScale.CommandSuffix == "#5")
                {
                    this.tb_CMD_SC_CUNITS.Enabled = false;
                    this.tb_CMD_SC_CUNITS.Text = string.Empty;

                    this.tb_CMD_SC_CUNITSMULT.Enabled = false;
                    this.tb_CMD_SC_CUNITSMULT.Text = string.Empty;
                }
                else
                {
                    this.tb_CMD_SC_CUNITS.Enabled = true;
                    this.tb_CMD_SC_CUNITS.Text = this.m_currentScale["SC.CUNITS"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                    this.tb_CMD_SC_CUNITSMULT.Enabled = true;
                    this.tb_CMD_SC_CUNITSMULT.Text = this.m_currentScale["SC.CUNITSMULT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                }

                this.updateEnabledUnits();
                m_isLoading = wasLoading;
            }
        }

        private void updateEnabledUnits()
        {
            this.secondaryDecimalPointList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.lbl_secondaryDecimalPointList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.secondaryDisplayDivisionList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.lbl_secondaryDisplayDivisionList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.secondaryUnitsList.Enabled = this.secondaryUnitsEnabled.Checked;
            this.lbl_secondaryUnitsList.Enabled = this.secondaryUnitsEnabled.Checked;

            this.tertiaryDecimalPointList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.lbl_tertiaryDecimalPointList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.tertiaryDisplayDivisionList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.lbl_tertiaryDisplayDivisionList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.tertiaryUnitsList.Enabled = this.tertiaryUnitsEnabled.Checked;
            this.lbl_tertiaryUnitsList.Enabled = this.tertiaryUnitsEnabled.Checked;
        }

        private void primaryDecPointList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.m_isLoading && this.m_currentScale != null)
            {
                this.m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(this.primaryDecPointList.Text, this.primaryDisplayDivisionList.Text);
            }
        }

        private void primaryDisplayDivisionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.m_isLoading && this.m_currentScale != null)
            {
                this.m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(this.primaryDecPointList.Text, this.primaryDisplayDivisionList.Text);
            }
        }

        private void priomaryUnitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.PRI.UNITS");
            this.UpdateDiagnosticWeightValues();
        }

        private void secondaryUnitsEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as System.Windows.Forms.CheckBox, "SC.SEC.ENABLED");
            this.LoadFormattingControls();
        }

        private void secondaryDecimalPointList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.m_isLoading && this.m_currentScale != null)
            {
                this.m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(this.secondaryDecimalPointList.Text, this.secondaryDisplayDivisionList.Text);
            }
        }

        private void secondaryDisplayDivisionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.m_isLoading && this.m_currentScale != null)
            {
                this.m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(this.secondaryDecimalPointList.Text, this.secondaryDisplayDivisionList.Text);
            }
        }

        private void secondaryUnitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.SEC.UNITS");
        }

        private void tertiaryUnitsEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as System.Windows.Forms.CheckBox, "SC.TER.ENABLED");
            this.LoadFormattingControls();
        }

        private void tertiaryDecimalPointList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.m_isLoading && this.m_currentScale != null)
            {
                this.m_currentScale["SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(this.tertiaryDecimalPointList.Text, this.tertiaryDisplayDivisionList.Text);
            }
        }

        private void tertiaryDisplayDivisionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.m_isLoading && this.m_currentScale != null)
            {
                this.m_currentScale["SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(this.tertiaryDecimalPointList.Text, this.tertiaryDisplayDivisionList.Text);
            }
        }

        private void tertiaryUnitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as System.Windows.Forms.ListControl, "SC.TER.UNITS");
        }

        private void tb_CMD_SC_CUNITS_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleStringTextChanged(sender as System.Windows.Forms.TextBox, "SC.CUNITS");
        }

        private void tb_CMD_SC_CUNITS_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.CUNITS");
        }

        private void tb_CMD_SC_CUNITSMULT_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleDoubleTextChanged(sender as System.Windows.Forms.TextBox, "SC.CUNITSMULT");
        }

        private void tb_CMD_SC_CUNITSMULT_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as System.Windows.Forms.TextBox, "SC.CUNITSMULT");
        }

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
    }
}
