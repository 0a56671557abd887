/*
 * Copies the settings of the selected scale, held in m_currentScale, into this control's editors,
 * and decides which editors the user may change according to the scale's operating type. Text
 * boxes get the setting's formatted string. Combo boxes are refilled through LoadListControl from
 * the setting's SerialCommandList, then the item whose text exactly matches the setting is
 * selected. Check boxes are ticked when the setting's MachineValue equals ON, ignoring case.
 * LoadFormattingControls and LoadGeneralControls raise the shared m_isLoading flag around their
 * type-specific work and then put back its earlier value. The three filter loaders check neither
 * that flag nor m_currentScale, and choose which filter stage editors are live from the
 * FILTERCHAIN machine value.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        #region Private Methods

        /// <summary>
        /// Fills the three unit text boxes and then hands off to exactly one per-type formatting
        /// loader, chosen by the switch on ScaleType.
        /// </summary>
        private void LoadFormattingControls()
        {
            // With no scale selected, nothing is written, so every editor keeps showing whatever
            // was loaded before. Every later line dereferences m_currentScale without another
            // check.
            if (m_currentScale is null)
            {
                return;
            }

            // These three boxes are written before m_isLoading is raised, so any change handlers
            // on them run with the caller's flag value.
            cUnits1.Text = m_currentScale["SC.CUNITS1"].ToString();
            cUnits2.Text = m_currentScale["SC.CUNITS2"].ToString();
            cUnits3.Text = m_currentScale["SC.CUNITS3"].ToString();
            
            // The earlier value is saved and restored, rather than cleared at the end. When an
            // outer load has already set the flag to true, priorState is true, so the restore
            // below leaves it raised.
            var priorState = m_isLoading;
            m_isLoading = true;
            switch (m_currentScale.ScaleType)
            {
                case ScaleData.ScaleOperatingType.LoadCell:
                    LoadAnalogLoadCellFormattingControls();
                    break;
                case ScaleData.ScaleOperatingType.IndustrialSerial:
                    LoadIndustrialSerialFormattingControls();
                    break;
                case ScaleData.ScaleOperatingType.LegalSerial:
                    LoadLegalSerialFormattingControls();
                    break;
                case ScaleData.ScaleOperatingType.ProgramScale:
                    LoadProgramFormattingControls();
                    break;
                case ScaleData.ScaleOperatingType.AnalogInput:
                    LoadAnalogInputFormattingControls();
                    break;
                // The cyleDex operating type is routed to the loader whose name says iQube.
                case ScaleData.ScaleOperatingType.cyleDex:
                    LoadiQubeFormattingControls();
                    break;
                case ScaleData.ScaleOperatingType.Total:
                    LoadTotalFormattingControls();
                    break;
                // None and any enum value without its own case both end in
                // LoadDisabledFormattingControls. A type added to the enum but not to this switch
                // is therefore treated like None.
                case ScaleData.ScaleOperatingType.None:
                    LoadDisabledFormattingControls();
                    break;
                default:
                    LoadDisabledFormattingControls();
                    break;
            }

            // There is no try/finally. If a loader throws, for example on a setting that is not
            // the type it is cast to, this line is skipped and m_isLoading stays true.
            m_isLoading = priorState;
        }

        /// <summary>
        /// Works through a chain of ScaleType checks. Each branch decides, control by control,
        /// whether the editor is enabled and whether it shows the stored value, is emptied, or
        /// keeps its earlier contents.
        /// </summary>
        private void LoadGeneralControls()
        {
            if (m_currentScale is null)
            {
                return;
            }

            var priorState = m_isLoading;
            m_isLoading = true;
            // The input format list starts disabled for every type, and only the serial branch
            // enables and refills it. After switching from a serial scale to another type, its old
            // items stay in place but are locked.
            informatList.Enabled = false;

            // Load cell, cyleDex and analog input are the only types that fill every general
            // control, including initial zero range and minimum print weight.
            if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell
                || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex
                || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
            {
                txtCapacity.Enabled = true;
                // Text settings are formatted with the user's current culture. The ON comparisons
                // further down use the invariant culture instead.
                txtCapacity.Text = m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
                zeroTrackBand.Enabled = true;
                zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
                zeroRange.Enabled = true;
                zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
                motionBand.Enabled = true;
                motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
                initialZeroRange.Enabled = true;
                initialZeroRange.Text = m_currentScale["SC.INITIALZERO"].ToString(CultureInfo.CurrentCulture);
                minPrintWeight.Enabled = true;
                minPrintWeight.Text = m_currentScale["SC.MIN.WEIGHT"].ToString(CultureInfo.CurrentCulture);
                lstOverload.Enabled = true;
                // LoadListControl refills the combo from the setting's choices before the
                // selection is set. The order matters: looking up the index first would search the
                // previous scale's item list.
                LoadListControl(lstOverload, (SerialCommandList)m_currentScale["SC.OVERLOAD"]);
                // FindStringExact returns -1 when no item has exactly this text, and setting
                // SelectedIndex to -1 leaves the combo with no selection, so a stored value
                // missing from its list shows as blank.
                lstOverload.SelectedIndex = lstOverload.FindStringExact(m_currentScale["SC.OVERLOAD"].ToString());
                standstillTime.Enabled = true;
                standstillTime.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
                aliasTextbox.Enabled = true;
                aliasTextbox.Text = m_currentScale["SC.ALIAS"].ToString();
                accumulator.Enabled = true;
                // The compare ignores case and uses the invariant culture. A MachineValue of "on"
                // or "On" ticks the box; any other value, such as OFF, leaves it clear.
                accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                scaleVisible.Enabled = true;
                scaleVisible.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.VISIBLE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                tareFunctionList.Enabled = true;
                LoadListControl(tareFunctionList, (SerialCommandList)m_currentScale["SC.TAREFN"]);
                tareFunctionList.SelectedIndex = tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());
                powerUpModeList.Enabled = true;
                LoadListControl(powerUpModeList, (SerialCommandList)m_currentScale["SC.PWRUPMD"]);
                powerUpModeList.SelectedIndex = powerUpModeList.FindStringExact(m_currentScale["SC.PWRUPMD"].ToString());
                multiRangeList.Enabled = true;
                LoadListControl(multiRangeList, (SerialCommandList)m_currentScale["SC.SPLIT"]);
                multiRangeList.SelectedIndex = multiRangeList.FindStringExact(m_currentScale["SC.SPLIT"].ToString());
                peakHoldList.Enabled = true;
                LoadListControl(peakHoldList, (SerialCommandList)m_currentScale["SC.PEAKHOLD"]);
                peakHoldList.SelectedIndex = peakHoldList.FindStringExact(m_currentScale["SC.PEAKHOLD"].ToString());
                // The wizard button is enabled for these three types and for Total, and disabled
                // for the serial, program and None types.
                btnWizard.Enabled = true;
            }
            else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total)
            {
                // Capacity
                txtCapacity.Enabled = true;
                // Total scales never touch initial zero range or minimum print weight. Those two
                // boxes keep whatever text and enabled state the previously shown scale left them
                // with.
                txtCapacity.Text = m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
                // Zero tracking
                zeroTrackBand.Enabled = false;
                // Zero tracking is blanked and locked for totals, while zero range and motion band
                // stay editable with their stored values.
                zeroTrackBand.Text = string.Empty;
                // Zero Range
                zeroRange.Enabled = true;
                zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
                // Motion detection
                motionBand.Enabled = true;
                motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
                // Overload
                lstOverload.Enabled = true;
                LoadListControl(lstOverload, (SerialCommandList)m_currentScale["SC.OVERLOAD"]);
                lstOverload.SelectedIndex = lstOverload.FindStringExact(m_currentScale["SC.OVERLOAD"].ToString());
                // Standstill time
                standstillTime.Enabled = true;
                standstillTime.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
                // Alias
                aliasTextbox.Enabled = true;
                aliasTextbox.Text = m_currentScale["SC.ALIAS"].ToString();
                // Accumulator
                accumulator.Enabled = true;
                accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                // Scale visible on multi-scale displays
                scaleVisible.Enabled = true;
                scaleVisible.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.VISIBLE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                // Tare function
                tareFunctionList.Enabled = true;
                LoadListControl(tareFunctionList, (SerialCommandList)m_currentScale["SC.TAREFN"]);
                tareFunctionList.SelectedIndex = tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());
                // Power-up mode
                powerUpModeList.Enabled = false;
                // The item lists are cleared, not just disabled. With no items, SelectedIndex is
                // -1, so these combos show nothing.
                powerUpModeList.Items.Clear();
                // Multi-range
                multiRangeList.Enabled = false;
                multiRangeList.Items.Clear();
                // Peak hold
                peakHoldList.Enabled = false;
                peakHoldList.Items.Clear();
                btnWizard.Enabled = true;
            }
            else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial
                || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial)
            {
                // Capacity
                txtCapacity.Enabled = false;
                // Serial scales leave only alias, accumulator, scale visibility and the input
                // format list editable. Initial zero range and minimum print weight are not
                // touched here either.
                txtCapacity.Text = string.Empty;
                // Zero tracking
                zeroTrackBand.Enabled = false;
                zeroTrackBand.Text = string.Empty;
                // Zero Range
                zeroRange.Enabled = false;
                zeroRange.Text = string.Empty;
                // Motion detection
                motionBand.Enabled = false;
                motionBand.Text = string.Empty;
                // Overload
                lstOverload.Enabled = false;
                // The overload, tare, power-up, multi-range and peak hold combos are emptied, so
                // none of them keeps a selection from an earlier scale.
                lstOverload.Items.Clear();
                // Standstill time
                standstillTime.Enabled = false;
                standstillTime.Text = string.Empty;
                // Alias
                aliasTextbox.Enabled = true;
                aliasTextbox.Text = m_currentScale["SC.ALIAS"].ToString();
                // Accumulator
                accumulator.Enabled = true;
                accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                // Scale visible on multi-scale displays
                scaleVisible.Enabled = true;
                scaleVisible.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.VISIBLE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                // Tare function
                tareFunctionList.Enabled = false;
                tareFunctionList.Items.Clear();
                // Power-up mode
                powerUpModeList.Enabled = false;
                powerUpModeList.Items.Clear();
                // Multi-range
                multiRangeList.Enabled = false;
                multiRangeList.Items.Clear();
                // Peak hold
                peakHoldList.Enabled = false;
                peakHoldList.Items.Clear();
                // informat combobox
                informatList.Enabled = true;
                LoadListControl(informatList, (SerialCommandList)m_currentScale["SC.INFORMAT"]);
                informatList.SelectedIndex = informatList.FindStringExact(m_currentScale["SC.INFORMAT"].ToString());
                // The wizard stays unavailable for serial types even though accumulator and
                // visibility remain editable.
                btnWizard.Enabled = false;
            }
            else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.ProgramScale)
            {
                // Capacity
                txtCapacity.Enabled = true;
                // Program scales show several settings read-only. Zero tracking, zero range, tare
                // function, multi-range and peak hold are filled with their stored values but
                // disabled, while capacity, motion band, overload, standstill time and power-up
                // mode remain editable.
                txtCapacity.Text = m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
                // Zero tracking
                zeroTrackBand.Enabled = false;
                zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
                // Zero Range
                zeroRange.Enabled = false;
                zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
                // Motion detection
                motionBand.Enabled = true;
                motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
                // Overload
                lstOverload.Enabled = true;
                LoadListControl(lstOverload, (SerialCommandList)m_currentScale["SC.OVERLOAD"]);
                lstOverload.SelectedIndex = lstOverload.FindStringExact(m_currentScale["SC.OVERLOAD"].ToString());
                // Standstill time
                standstillTime.Enabled = true;
                standstillTime.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
                // Alias
                aliasTextbox.Enabled = true;
                aliasTextbox.Text = m_currentScale["SC.ALIAS"].ToString();
                // Accumulator
                accumulator.Enabled = true;
                accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                // Scale visible on multi-scale displays
                scaleVisible.Enabled = true;
                scaleVisible.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.VISIBLE"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                // Tare function
                tareFunctionList.Enabled = false;
                // The tare list is refilled and given a selection even though it is disabled, so
                // the user sees the stored choice but cannot change it.
                LoadListControl(tareFunctionList, (SerialCommandList)m_currentScale["SC.TAREFN"]);
                tareFunctionList.SelectedIndex = tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());
                // Power-up mode
                powerUpModeList.Enabled = true;
                LoadListControl(powerUpModeList, (SerialCommandList)m_currentScale["SC.PWRUPMD"]);
                powerUpModeList.SelectedIndex = powerUpModeList.FindStringExact(m_currentScale["SC.PWRUPMD"].ToString());
                // Multi-range
                multiRangeList.Enabled = false;
                LoadListControl(multiRangeList, (SerialCommandList)m_currentScale["SC.SPLIT"]);
                multiRangeList.SelectedIndex = multiRangeList.FindStringExact(m_currentScale["SC.SPLIT"].ToString());
                // Peak hold
                peakHoldList.Enabled = false;
                LoadListControl(peakHoldList, (SerialCommandList)m_currentScale["SC.PEAKHOLD"]);
                peakHoldList.SelectedIndex = peakHoldList.FindStringExact(m_currentScale["SC.PEAKHOLD"].ToString());
                // The wizard is off for program scales, matching the serial and None branches.
                btnWizard.Enabled = false;
            }
            else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.None)
            {
                // Capacity
                txtCapacity.Enabled = false;
                // With no operating type, every editor is blanked and locked except two. Alias
                // still shows its stored text while disabled, and scale visibility stays editable
                // with its stored state.
                txtCapacity.Text = string.Empty;
                // Zero tracking
                zeroTrackBand.Enabled = false;
                zeroTrackBand.Text = string.Empty;
                // Zero Range
                zeroRange.Enabled = false;
                zeroRange.Text = string.Empty;
                // Initial Zero Range
                initialZeroRange.Enabled = false;
                initialZeroRange.Text = string.Empty;
                // Min Print Weight
                minPrintWeight.Enabled = false;
                minPrintWeight.Text = string.Empty;
                // Motion detection
                motionBand.Enabled = false;
                motionBand.Text = string.Empty;
                // Overload
                lstOverload.Enabled = false;
                lstOverload.Items.Clear();
                // Standstill time
                standstillTime.Enabled = false;
                standstillTime.Text = string.Empty;
                // Alias
                aliasTextbox.Enabled = false;
                // The alias text is read from SC.ALIAS even though the box is disabled, unlike the
                // other text boxes in this branch, which are emptied.
                aliasTextbox.Text = m_currentScale["SC.ALIAS"].ToString();
                //// Accumulator
                accumulator.Enabled = false;
                // The accumulator is forced clear without reading SC.ACCUM, so a stored ON is not
                // reflected for this type.
                accumulator.Checked = false;
                // Scale visible on multi-scale displays
                scaleVisible.Enabled = true;
                scaleVisible.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.VISIBLE"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                //// Tare function
                tareFunctionList.Enabled = false;
                tareFunctionList.Items.Clear();
                //// Power-up mode
                powerUpModeList.Enabled = false;
                powerUpModeList.Items.Clear();
                //// Multi-range
                multiRangeList.Enabled = false;
                multiRangeList.Items.Clear();
                //// Peak hold
                peakHoldList.Enabled = false;
                peakHoldList.Items.Clear();
                btnWizard.Enabled = false;
            }

            m_isLoading = priorState;
        }

        /// <summary>
        /// Shows the filter chain, damping time and sample rate for a load cell scale, then enables
        /// one group of stage editors according to the chain's machine value. It neither checks
        /// m_currentScale for null nor touches m_isLoading, so a scale must already be selected,
        /// and any change handlers run with the caller's flag value.
        /// </summary>
        private void LoadAnalogLoadCellScaleFilterControls()
        {
            cbDigitalFilter.Enabled = true;
            LoadListControl(cbDigitalFilter, (SerialCommandList)m_currentScale["SC.FILTERCHAIN"]);
            // The selection is matched against the setting's display text, while the branch below
            // tests its MachineValue, so the two are separate strings.
            cbDigitalFilter.SelectedIndex = cbDigitalFilter.FindStringExact(m_currentScale["SC.FILTERCHAIN"].ToString());
            txtDampingTime.Enabled = true;
            txtDampingTime.Text = m_currentScale["SC.DAMPINGVALUE"].ToString(CultureInfo.CurrentCulture);
            sampleRateList.Enabled = true;
            LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
            sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());

            // This is an ordinal, case-sensitive == compare, unlike the case-insensitive ON
            // checks. A machine value of adaptiveonly in lower case would fall through to the else
            // branch.
            if (((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).MachineValue == "ADAPTIVEONLY")
            {
                abSensitivity.Enabled = true;
                LoadListControl(abSensitivity, (SerialCommandList)m_currentScale["SC.ABSENSITIVITY"]);
                abSensitivity.SelectedIndex = abSensitivity.FindStringExact(m_currentScale["SC.ABSENSITIVITY"].ToString());
                abFilterThreshold.Enabled = true;
                abFilterThreshold.Text = m_currentScale["SC.ABTHRESHOLD"].ToString(CultureInfo.CurrentCulture);
                // The averaging stage editors are disabled but not refilled, so they keep the
                // items and selections from an earlier load.
                digitalFilter1.Enabled = false;
                digitalFilter2.Enabled = false;
                digitalFilter3.Enabled = false;
                digitalFilterSensitivityList.Enabled = false;
                digitalFilterThresholdList.Enabled = false;
                rattleTrapEnabled.Enabled = false;
            }
            else if (((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).MachineValue == "AVERAGEONLY")
            {
                // The adaptive sensitivity list and threshold box are disabled without being
                // cleared, so the threshold keeps its last text.
                abSensitivity.Enabled = false;
                abFilterThreshold.Enabled = false;
                digitalFilter1.Enabled = true;
                digitalFilter2.Enabled = true;
                digitalFilter3.Enabled = true;
                // All three stage lists are refilled before any selection is set. A stored text
                // missing from its list leaves that stage at SelectedIndex -1.
                LoadListControl(digitalFilter1, (SerialCommandList)m_currentScale["SC.DIGFLTR1"]);
                LoadListControl(digitalFilter2, (SerialCommandList)m_currentScale["SC.DIGFLTR2"]);
                LoadListControl(digitalFilter3, (SerialCommandList)m_currentScale["SC.DIGFLTR3"]);
                digitalFilter1.SelectedIndex = digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());
                digitalFilter2.SelectedIndex = digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());
                digitalFilter3.SelectedIndex = digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());
                digitalFilterSensitivityList.Enabled = true;
                LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
                digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());
                digitalFilterThresholdList.Enabled = true;
                LoadListControl(digitalFilterThresholdList, (SerialCommandList)m_currentScale["SC.DFTHRH"]);
                digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());
                rattleTrapEnabled.Enabled = true;
                // The rattle trap box follows the same rule as the other check boxes: it is ticked
                // only when SC.RATLTRAP reads ON in any letter case.
                rattleTrapEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
            }
            else
            {
                // For any other chain value, both stage groups are disabled, while the chain,
                // damping and sample rate editors above stay enabled, so the chain can still be
                // changed.
                abSensitivity.Enabled = false;
                abFilterThreshold.Enabled = false;
                digitalFilter1.Enabled = false;
                digitalFilter2.Enabled = false;
                digitalFilter3.Enabled = false;
                digitalFilterSensitivityList.Enabled = false;
                digitalFilterThresholdList.Enabled = false;
                rattleTrapEnabled.Enabled = false;
            }
        }

        /// <summary>
        /// An cyleDex always uses the averaging stages. The chain selector is disabled but not
        /// refilled, and the damping time is not touched, so both keep their earlier contents.
        /// </summary>
        private void LoadiQubeScaleFilterControls()
        {
            cbDigitalFilter.Enabled = false;

            sampleRateList.Enabled = true;
            LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
            sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());

            // There is no FILTERCHAIN test here, unlike the load cell loader. The adaptive pair is
            // disabled with whatever contents it last had, and the averaging group is always
            // filled and enabled.
            abSensitivity.Enabled = false;
            abFilterThreshold.Enabled = false;
            digitalFilter1.Enabled = true;
            digitalFilter2.Enabled = true;
            digitalFilter3.Enabled = true;
            LoadListControl(digitalFilter1, (SerialCommandList)m_currentScale["SC.DIGFLTR1"]);
            LoadListControl(digitalFilter2, (SerialCommandList)m_currentScale["SC.DIGFLTR2"]);
            LoadListControl(digitalFilter3, (SerialCommandList)m_currentScale["SC.DIGFLTR3"]);
            // If a stored stage text is not found in its refilled list, the selection is set to -1
            // and that stage shows blank.
            digitalFilter1.SelectedIndex = digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());
            digitalFilter2.SelectedIndex = digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());
            digitalFilter3.SelectedIndex = digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());
            digitalFilterSensitivityList.Enabled = true;
            LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
            digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());
            digitalFilterThresholdList.Enabled = true;
            LoadListControl(digitalFilterThresholdList, (SerialCommandList)m_currentScale["SC.DFTHRH"]);
            digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());
            rattleTrapEnabled.Enabled = true;
            // The rattle trap is always editable for this type, ticked when SC.RATLTRAP reads ON
            // in any letter case.
            rattleTrapEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
        }

        /// <summary>
        /// Performs the same steps and FILTERCHAIN rules as the load cell loader, for analog input
        /// scales. The two bodies are identical line for line, so a change to one chain rule has to
        /// be made in both to keep the types consistent.
        /// </summary>
        private void LoadAnalogInputScaleFilterControls()
        {
            cbDigitalFilter.Enabled = true;
            LoadListControl(cbDigitalFilter, (SerialCommandList)m_currentScale["SC.FILTERCHAIN"]);
            cbDigitalFilter.SelectedIndex = cbDigitalFilter.FindStringExact(m_currentScale["SC.FILTERCHAIN"].ToString());
            txtDampingTime.Enabled = true;
            txtDampingTime.Text = m_currentScale["SC.DAMPINGVALUE"].ToString(CultureInfo.CurrentCulture);
            sampleRateList.Enabled = true;
            LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
            sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());
            // ADAPTIVEONLY enables the adaptive sensitivity list and threshold box. AVERAGEONLY
            // enables the three averaging stages, their sensitivity and threshold lists and the
            // rattle trap. Either check is exact and case-sensitive.
            if (((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).MachineValue == "ADAPTIVEONLY")
            {
                abSensitivity.Enabled = true;
                LoadListControl(abSensitivity, (SerialCommandList)m_currentScale["SC.ABSENSITIVITY"]);
                abSensitivity.SelectedIndex = abSensitivity.FindStringExact(m_currentScale["SC.ABSENSITIVITY"].ToString());
                abFilterThreshold.Enabled = true;
                abFilterThreshold.Text = m_currentScale["SC.ABTHRESHOLD"].ToString(CultureInfo.CurrentCulture);
                digitalFilter1.Enabled = false;
                digitalFilter2.Enabled = false;
                digitalFilter3.Enabled = false;
                digitalFilterSensitivityList.Enabled = false;
                digitalFilterThresholdList.Enabled = false;
                rattleTrapEnabled.Enabled = false;
            }
            else if (((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).MachineValue == "AVERAGEONLY")
            {
                // As in the load cell loader, the adaptive editors are disabled here but keep
                // their previous contents.
                abSensitivity.Enabled = false;
                abFilterThreshold.Enabled = false;
                digitalFilter1.Enabled = true;
                digitalFilter2.Enabled = true;
                digitalFilter3.Enabled = true;
                LoadListControl(digitalFilter1, (SerialCommandList)m_currentScale["SC.DIGFLTR1"]);
                LoadListControl(digitalFilter2, (SerialCommandList)m_currentScale["SC.DIGFLTR2"]);
                LoadListControl(digitalFilter3, (SerialCommandList)m_currentScale["SC.DIGFLTR3"]);
                digitalFilter1.SelectedIndex = digitalFilter1.FindStringExact(m_currentScale["SC.DIGFLTR1"].ToString());
                digitalFilter2.SelectedIndex = digitalFilter2.FindStringExact(m_currentScale["SC.DIGFLTR2"].ToString());
                digitalFilter3.SelectedIndex = digitalFilter3.FindStringExact(m_currentScale["SC.DIGFLTR3"].ToString());
                digitalFilterSensitivityList.Enabled = true;
                LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
                digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());
                digitalFilterThresholdList.Enabled = true;
                LoadListControl(digitalFilterThresholdList, (SerialCommandList)m_currentScale["SC.DFTHRH"]);
                digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(m_currentScale["SC.DFTHRH"].ToString());
                rattleTrapEnabled.Enabled = true;
                rattleTrapEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
            }
            else
            {
                // For any other chain value, every stage editor is locked while the chain, damping
                // and sample rate editors remain enabled.
                abSensitivity.Enabled = false;
                abFilterThreshold.Enabled = false;
                digitalFilter1.Enabled = false;
                digitalFilter2.Enabled = false;
                digitalFilter3.Enabled = false;
                digitalFilterSensitivityList.Enabled = false;
                digitalFilterThresholdList.Enabled = false;
                rattleTrapEnabled.Enabled = false;
            }
        }

        #endregion
    }
}
