// From 033_EVTADORRevolutionrev820v314/src/Scale/ScalesControl_Methods.cs, namespace renamed; the 720 has no totalizing, analog-input or temperature scales, so their branches and the Analog Input tab are left out.
using System;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720.Scale
{
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
        /// <summary>
        /// Load the options which contains the General Controls tab.
        /// </summary>
        private void LoadGeneralControls()
        {
            if (m_currentScale == null)
            {
                return;   // Don't run until data is loaded...
            }

            // Saves the flag and forces it true while controls are written, then restores the
            // saved value at the end. A call from LoadData leaves its flag set, and a standalone
            // call returns the flag to its prior value.
            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;

            // Load cell and cyleDex scales get every general control enabled and filled. The
            // serial and unconfigured branches disable the same set and differ only in the
            // accumulator box. Other operating types leave the controls unchanged.
            if (this.IsLoadCellScale() || this.IsQubeScale())
            {
                this.txtGraduations.Enabled = true;
                // Numeric settings are formatted with CultureInfo.CurrentCulture, while list
                // settings are matched through their parameterless ToString().
                this.txtGraduations.Text = this.m_currentScale["SC.GRADS"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.zeroTrackBand.Enabled = true;
                this.zeroTrackBand.Text = this.m_currentScale["SC.ZTRKBND"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.zeroRange.Enabled = true;
                this.zeroRange.Text = this.m_currentScale["SC.ZRANGE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.motionBand.Enabled = true;
                this.motionBand.Text = this.m_currentScale["SC.MOTBAND"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.lstOverload.Enabled = true;
                // LoadListControl must fill the list before FindStringExact runs, since the search
                // sees only items already present. A current value with no exact match gives -1
                // and no selection.
                LoadListControl(lstOverload, (SerialCommandList)this.m_currentScale["SC.OVRLOAD"]);
                this.lstOverload.SelectedIndex = this.lstOverload.FindStringExact(this.m_currentScale["SC.OVRLOAD"].ToString());
                this.standstillTime.Enabled = true;
                this.standstillTime.Text = this.m_currentScale["SC.SSTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.accumulator.Enabled = true;
                // The box is checked when SC.ACCUM's machine value equals "ON" ignoring case under
                // the invariant culture, so "on" or "On" check it, while "OFF" or any other value
                // leaves it clear.
                this.accumulator.Checked = String.Compare(((SerialCommandList)this.m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                this.tareFunctionList.Enabled = true;
                LoadListControl(tareFunctionList, (SerialCommandList)this.m_currentScale["SC.TAREFN"]);
                this.tareFunctionList.SelectedIndex = this.tareFunctionList.FindStringExact(this.m_currentScale["SC.TAREFN"].ToString());
                this.powerUpModeList.Enabled = true;
                LoadListControl(powerUpModeList, (SerialCommandList)this.m_currentScale["SC.PWRUPMD"]);
                this.powerUpModeList.SelectedIndex = this.powerUpModeList.FindStringExact(this.m_currentScale["SC.PWRUPMD"].ToString());
                this.multiRangeList.Enabled = true;
                // The multi-range list shows SC.SPLIT, the same entry LoadFormattingControls
                // compares with "OFF" to decide whether the range maximums are enabled.
                LoadListControl(multiRangeList, (SerialCommandList)this.m_currentScale["SC.SPLIT"]);
                this.multiRangeList.SelectedIndex = this.multiRangeList.FindStringExact(this.m_currentScale["SC.SPLIT"].ToString());
                this.peakHoldList.Enabled = true;
                LoadListControl(peakHoldList, (SerialCommandList)this.m_currentScale["SC.PEAKHOLD"]);
                this.peakHoldList.SelectedIndex = this.peakHoldList.FindStringExact(this.m_currentScale["SC.PEAKHOLD"].ToString());
                // The wizard button is enabled only in this branch; serial and unconfigured scales
                // disable it.
                this.btnWizard.Enabled = true;
            }
            else if (this.IsSerialScale())
            {
                this.txtGraduations.Enabled = false;
                this.txtGraduations.Text = String.Empty;
                this.zeroTrackBand.Enabled = false;
                this.zeroTrackBand.Text = String.Empty;
                this.zeroRange.Enabled = false;
                this.zeroRange.Text = String.Empty;
                this.motionBand.Enabled = false;
                this.motionBand.Text = String.Empty;
                this.lstOverload.Enabled = false;
                this.lstOverload.Items.Clear();
                this.standstillTime.Enabled = false;
                this.standstillTime.Text = String.Empty;
                // Serial scales keep only the accumulator enabled on this tab, read with the same
                // "ON" test; every other general control is disabled and emptied.
                this.accumulator.Enabled = true;
                this.accumulator.Checked = String.Compare(((SerialCommandList)this.m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                this.tareFunctionList.Enabled = false;
                this.tareFunctionList.Items.Clear();
                this.powerUpModeList.Enabled = false;
                this.powerUpModeList.Items.Clear();
                this.multiRangeList.Enabled = false;
                this.multiRangeList.Items.Clear();
                this.peakHoldList.Enabled = false;
                this.peakHoldList.Items.Clear();
                this.btnWizard.Enabled = false;
            }
            else if (this.IsUnconfiguredScale())
            {
                this.txtGraduations.Enabled = false;
                this.txtGraduations.Text = String.Empty;
                this.zeroTrackBand.Enabled = false;
                this.zeroTrackBand.Text = String.Empty;
                this.zeroRange.Enabled = false;
                this.zeroRange.Text = String.Empty;
                this.motionBand.Enabled = false;
                this.motionBand.Text = String.Empty;
                this.lstOverload.Enabled = false;
                this.lstOverload.Items.Clear();
                this.standstillTime.Enabled = false;
                this.standstillTime.Text = String.Empty;
                // Unconfigured scales also disable the accumulator and force it unchecked instead
                // of reading SC.ACCUM.
                this.accumulator.Enabled = false;
                this.accumulator.Checked = false;
                this.tareFunctionList.Enabled = false;
                this.tareFunctionList.Items.Clear();
                this.powerUpModeList.Enabled = false;
                this.powerUpModeList.Items.Clear();
                this.multiRangeList.Enabled = false;
                this.multiRangeList.Items.Clear();
                this.peakHoldList.Enabled = false;
                this.peakHoldList.Items.Clear();
                this.btnWizard.Enabled = false;
            }
            
            // Restores the value saved on entry rather than setting false, so LoadData's flag
            // survives this call.
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Load the options which contains the Digital and Rate Filtering tab.
        /// </summary>
        private void LoadFilteringControls()
        {
            if (m_currentScale == null)
            {
                return;   // Don't run until data is loaded...
            }

            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;

            // Load cell scales get every filtering control. cyleDex scales get the same except the
            // sample-rate list, which is disabled and emptied. Unconfigured and serial scales have
            // all filtering controls disabled and emptied.
            if (this.IsLoadCellScale())
            {
                this.digitalFilter1.Enabled = true;
                this.digitalFilter2.Enabled = true;
                this.digitalFilter3.Enabled = true;
                // All three filter ComboBoxes are filled, each from its own SC.DIGFLTRn entry,
                // before any selection is set, so each FindStringExact below searches the matching
                // list.
                LoadListControl(digitalFilter1, (SerialCommandList)this.m_currentScale["SC.DIGFLTR1"]);
                LoadListControl(digitalFilter2, (SerialCommandList)this.m_currentScale["SC.DIGFLTR2"]);
                LoadListControl(digitalFilter3, (SerialCommandList)this.m_currentScale["SC.DIGFLTR3"]);
                this.digitalFilter1.SelectedIndex = this.digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());
                this.digitalFilter2.SelectedIndex = this.digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());
                this.digitalFilter3.SelectedIndex = this.digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());
                this.digitalFilterSensitivityList.Enabled = true;
                LoadListControl(digitalFilterSensitivityList, (SerialCommandList)this.m_currentScale["SC.DFSENS"]);
                this.digitalFilterSensitivityList.SelectedIndex = this.digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());
                this.digitalFilterThresholdList.Enabled = true;
                LoadListControl(digitalFilterThresholdList, (SerialCommandList)this.m_currentScale["SC.DFTHRH"]);
                this.digitalFilterThresholdList.SelectedIndex = this.digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());
                this.sampleRateList.Enabled = true;
                LoadListControl(sampleRateList, (SerialCommandList)this.m_currentScale["SC.SMPRAT"]);
                this.sampleRateList.SelectedIndex = this.sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());
                this.rattleTrapEnabled.Enabled = true;
                // Rattle trap uses the same test as the accumulator: "ON" in any case, compared
                // with the invariant culture, checks it; any other value leaves it unchecked.
                this.rattleTrapEnabled.Checked = String.Compare(((SerialCommandList)this.m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
            }
            else if (this.IsQubeScale())
            {
                this.digitalFilter1.Enabled = true;
                this.digitalFilter2.Enabled = true;
                this.digitalFilter3.Enabled = true;
                LoadListControl(digitalFilter1, (SerialCommandList)this.m_currentScale["SC.DIGFLTR1"]);
                LoadListControl(digitalFilter2, (SerialCommandList)this.m_currentScale["SC.DIGFLTR2"]);
                LoadListControl(digitalFilter3, (SerialCommandList)this.m_currentScale["SC.DIGFLTR3"]);
                this.digitalFilter1.SelectedIndex = this.digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());
                this.digitalFilter2.SelectedIndex = this.digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());
                this.digitalFilter3.SelectedIndex = this.digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());
                this.digitalFilterSensitivityList.Enabled = true;
                LoadListControl(digitalFilterSensitivityList, (SerialCommandList)this.m_currentScale["SC.DFSENS"]);
                this.digitalFilterSensitivityList.SelectedIndex = this.digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());
                this.digitalFilterThresholdList.Enabled = true;
                LoadListControl(digitalFilterThresholdList, (SerialCommandList)this.m_currentScale["SC.DFTHRH"]);
                this.digitalFilterThresholdList.SelectedIndex = this.digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());
                // Sample rate is the one filtering setting cyleDex scales do not show. Its list is
                // emptied so a value left by a previously shown load cell scale does not remain.
                this.sampleRateList.Enabled = false;
                this.sampleRateList.Items.Clear();
                this.rattleTrapEnabled.Enabled = true;
                this.rattleTrapEnabled.Checked = String.Compare(((SerialCommandList)this.m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
            }
            else if (this.IsUnconfiguredScale() || this.IsSerialScale())
            {
                this.digitalFilter1.Enabled = false;
                this.digitalFilter2.Enabled = false;
                this.digitalFilter3.Enabled = false;
                this.digitalFilter1.Items.Clear();
                this.digitalFilter2.Items.Clear();
                this.digitalFilter3.Items.Clear();
                this.digitalFilterSensitivityList.Enabled = false;
                this.digitalFilterSensitivityList.Items.Clear();
                this.digitalFilterThresholdList.Enabled = false;
                this.digitalFilterThresholdList.Items.Clear();
                this.sampleRateList.Enabled = false;
                this.sampleRateList.Items.Clear();
                this.rattleTrapEnabled.Enabled = false;
                // Unchecking here keeps the box from showing the previous scale's state.
                this.rattleTrapEnabled.Checked = false;
            }
            
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Fills the calibration tab. The load cell and cyleDex branches are identical, and serial
        /// scales get blank, disabled calibration boxes.
        /// </summary>
        private void LoadCalibrationControls()
        {
            if (m_currentScale == null)
            {
                return;   // Don't run until data is loaded...
            }

            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;

            // Unconfigured scales match none of these branches. For them, the
            // calibration fields keep whatever the previously loaded scale put there.
            if (this.IsLoadCellScale())
            {
                // The zero, span, value and zero-reference boxes show SC.LC.CD, SC.LC.CW, SC.WVAL
                // and SC.LC.CZ, formatted with the current culture.
                this.wZero.Enabled = true;
                this.wZero.Text = this.m_currentScale["SC.LC.CD"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.wSpan.Enabled = true;
                this.wSpan.Text = this.m_currentScale["SC.LC.CW"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.wVal.Enabled = true;
                this.wVal.Text = this.m_currentScale["SC.WVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.zeroReference.Enabled = true;
                this.zeroReference.Text = this.m_currentScale["SC.LC.CZ"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linearPanel.Visible = true;
                // Five linearization points, each pairing a weight SC.WLIN.Vn with a count
                // SC.WLIN.Fn; point 3, for example, shows SC.WLIN.V3 in linWeight3 and SC.WLIN.F3
                // in linCount3.
                this.linWeight1.Text = this.m_currentScale["SC.WLIN.V1"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight2.Text = this.m_currentScale["SC.WLIN.V2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight3.Text = this.m_currentScale["SC.WLIN.V3"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight4.Text = this.m_currentScale["SC.WLIN.V4"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight5.Text = this.m_currentScale["SC.WLIN.V5"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount1.Text = this.m_currentScale["SC.WLIN.F1"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount2.Text = this.m_currentScale["SC.WLIN.F2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount3.Text = this.m_currentScale["SC.WLIN.F3"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount4.Text = this.m_currentScale["SC.WLIN.F4"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount5.Text = this.m_currentScale["SC.WLIN.F5"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
            else if (this.IsQubeScale())
            {
                this.wZero.Enabled = true;
                this.wZero.Text = this.m_currentScale["SC.LC.CD"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.wSpan.Enabled = true;
                this.wSpan.Text = this.m_currentScale["SC.LC.CW"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.wVal.Enabled = true;
                this.wVal.Text = this.m_currentScale["SC.WVAL"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.zeroReference.Enabled = true;
                this.zeroReference.Text = this.m_currentScale["SC.LC.CZ"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linearPanel.Visible = true;
                this.linWeight1.Text = this.m_currentScale["SC.WLIN.V1"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight2.Text = this.m_currentScale["SC.WLIN.V2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight3.Text = this.m_currentScale["SC.WLIN.V3"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight4.Text = this.m_currentScale["SC.WLIN.V4"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linWeight5.Text = this.m_currentScale["SC.WLIN.V5"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount1.Text = this.m_currentScale["SC.WLIN.F1"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount2.Text = this.m_currentScale["SC.WLIN.F2"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount3.Text = this.m_currentScale["SC.WLIN.F3"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount4.Text = this.m_currentScale["SC.WLIN.F4"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.linCount5.Text = this.m_currentScale["SC.WLIN.F5"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
            else if (this.IsSerialScale())
            {
                // Serial scales have the four calibration boxes disabled and emptied. The
                // linearization panel stays visible, with all ten weight and count boxes blanked.
                this.wZero.Enabled = false;
                this.wZero.Text = String.Empty;
                this.wSpan.Enabled = false;
                this.wSpan.Text = String.Empty;
                this.wVal.Enabled = false;
                this.wVal.Text = String.Empty;
                this.zeroReference.Enabled = false;
                this.zeroReference.Text = String.Empty;
                this.linearPanel.Visible = true;
                this.linWeight1.Text = String.Empty;
                this.linWeight2.Text = String.Empty;
                this.linWeight3.Text = String.Empty;
                this.linWeight4.Text = String.Empty;
                this.linWeight5.Text = String.Empty;
                this.linCount1.Text = String.Empty;
                this.linCount2.Text = String.Empty;
                this.linCount3.Text = String.Empty;
                this.linCount4.Text = String.Empty;
                this.linCount5.Text = String.Empty;
            }
            
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Fills the weighment statistics: threshold, count, maximum weight and the date of that
        /// maximum.
        /// </summary>
        private void LoadMaintenanceControls()
        {
            if (m_currentScale == null)
            {
                return;   // Don't run until data is loaded...
            }

            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;

            // Load cell and cyleDex scales show their statistics. Every other operating type,
            // unconfigured included, falls into the else branch, where the boxes are disabled and
            // emptied.
            if (this.IsLoadCellScale() || this.IsQubeScale())
            {
                this.weighmentThreshold.Enabled = true;
                this.weighmentThreshold.Text = this.m_currentScale["SC.WMTTHRH"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.numberOfWeighments.Enabled = true;
                this.numberOfWeighments.Text = this.m_currentScale["SC.NUMWEIGH"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.maxWeighment.Enabled = true;
                this.maxWeighment.Text = this.m_currentScale["SC.MAX_WEIGHT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                this.dateOfMaxWeighment.Enabled = true;
                // The date goes through the parameterless ToString(), unlike the numeric
                // statistics above, which are given the current culture.
                this.dateOfMaxWeighment.Text = this.m_currentScale["SC.MAX_DATE"].ToString();
            }
            else
            {
                this.weighmentThreshold.Enabled = false;
                this.weighmentThreshold.Text = String.Empty;
                this.numberOfWeighments.Enabled = false;
                this.numberOfWeighments.Text = String.Empty;
                this.maxWeighment.Enabled = false;
                this.maxWeighment.Text = String.Empty;
                this.dateOfMaxWeighment.Enabled = false;
                this.dateOfMaxWeighment.Text = String.Empty;
            }

            this.m_isLoading = wasLoading;
        }


        /// <summary>
        /// Load the data into the form
        /// </summary>
        private void LoadData()
        {
            if (m_currentScale == null)
            {
                return;   // Don't run until data is loaded...
            }

            // Each loader saves this value and puts it back on exit, so it stays true across all
            // five calls.
            this.m_isLoading = true;

            // Each loader checks m_currentScale and the operating type on its own and reads only
            // the current scale, so any one tab can also be refreshed by calling its loader alone.
            LoadGeneralControls();            // Load the data that belongs on the General Controls tab...
            LoadFormattingControls();         // Load the data that belongs on the Formatting tab...
            LoadFilteringControls();          // Load the data that belongs on the Filtering tab...
            LoadCalibrationControls();        // Load the data that belongs on the Calibration tab...
            LoadMaintenanceControls();        // Load the data that belongs on the Statistics tab...

            // The flag is cleared outright here, not restored, so after LoadData it is false even
            // if it was true on entry.
            this.m_isLoading = false;
        }
		
		/// <summary>
		/// Returns false for any command; the Command parameter is not read.
		/// </summary>
		private Boolean DownloadScreenErrHandler(String Command)
		{
			return false;
		}

	}
}
