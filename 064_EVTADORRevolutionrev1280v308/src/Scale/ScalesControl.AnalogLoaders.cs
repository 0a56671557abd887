/*
 * Fills this control's WinForms lists, text boxes and check boxes from the selected scale's
 * settings for analog input and analog load-cell scales and for calibration, and handles a few
 * list and text events. Selecting a row in itemsList looks up that scale through m_scales by the
 * row's Tag, stores it in m_currentScale and calls LoadData, which refreshes each control group in
 * a fixed order. Most loaders read settings from m_currentScale by "SC.*" key, fill a list with
 * LoadListControl, and then select the entry whose text matches the current value exactly.
 * m_isLoading is raised while controls are populated: LoadData sets it and clears it at the end,
 * and the nested loaders save and restore the earlier value so it stays true for the whole
 * LoadData pass.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
		/// <summary>
		/// Returns the last list item, in list order, whose text occurs anywhere inside format, or
		/// "1" when no item occurs or the list is empty. Every item is tested and later matches
		/// overwrite earlier ones, so item order decides ties. For example, with items "1", "2",
		/// "5" and a format of "0.05", only "5" is contained and "5" is returned. If both "1" and
		/// "5" were contained, "5" would win because it comes later.
		/// </summary>
		private string getSelectedDisplayDivisions(ListBox listBox, string format)
		{
			string str = "1";
			foreach (string value in listBox.Items.Cast<string>().Where((string item) => format.Contains(item)))
			{
				str = value;
			}
			return str;
		}


		private void initialZeroRange_Leave(object sender, EventArgs e)
		{
			// Runs when focus leaves the initial zero range box and passes the same setting key
			// and control to UpdateControl.
			UpdateControl("SC.INITIALZERO", sender);
		}

		private void initialZeroRange_TextChanged(object sender, EventArgs e)
		{
			// Runs on every text change, so the typed text is handed to SetDoubleDataValue
			// keystroke by keystroke under "SC.INITIALZERO", with the box passed along as the
			// control.
			SetDoubleDataValue("SC.INITIALZERO", ((TextBoxBase)sender).Text, (Control)sender);
		}

		private void itemsList_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking a scale row opens the configure-scale view through
			// ShowConfigureScale.
			ShowConfigureScale();
		}

		private void itemsList_Resize(object sender, EventArgs e)
		{
			// Keeps the single name column 5 pixels narrower than the list. The width is only
			// applied when it is positive, so a list shrunk to 5 pixels or less, such as a
			// minimized form reporting width 0, leaves the column unchanged.
			int width = itemsList.Width - 5;
			if (width > 0)
			{
				itemNameColumn.Width = width;
			}
		}

		private void itemsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When the selection becomes empty nothing changes, so m_currentScale and the shown
			// data stay on the last selected scale.
			if (itemsList.SelectedItems.Count > 0)
			{
				// The row's Tag must be the scale's string key, because it is cast to string and
				// passed to GetScaleData.
				m_currentScale = m_scales.GetScaleData((string)itemsList.SelectedItems[0].Tag);
				LoadData();
			}
		}

		private void LoadAnalogInputControls()
		{
			// With no current scale nothing is touched and m_isLoading is left as it was.
			if (m_currentScale != null)
			{
				// The earlier flag is saved and restored at the end so that, when called from
				// LoadData, the flag stays true until LoadData clears it.
				bool isLoading = m_isLoading;
				m_isLoading = true;
				// The analog input range list is used only by AnalogInput scales; every other type
				// gets it disabled and emptied.
				if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
				{
					analogInputRangeList.Enabled = true;
					LoadListControl(analogInputRangeList, (SerialCommandList)m_currentScale["SC.ALGINTYPE"]);
					// FindStringExact returns -1 when the current value's text is not among the
					// loaded entries, which leaves the list with no selection.
					analogInputRangeList.SelectedIndex = analogInputRangeList.FindStringExact(m_currentScale["SC.ALGINTYPE"].ToString());
				}
				else
				{
					analogInputRangeList.Enabled = false;
					analogInputRangeList.Items.Clear();
				}
				m_isLoading = isLoading;
			}
		}

		private void LoadAnalogInputFormattingControls()
		{
			// Fills the primary, secondary and tertiary unit formatting, the multipliers, the
			// rate-of-change settings and the total-scale lists for an analog input scale. Its
			// steps are the same as those in LoadAnalogLoadCellFormattingControls, so a change to
			// one usually needs the same change in the other.
			lstPriDspDiv.Enabled = true;
			LoadListControl(lstPriDspDiv, ScaleData.DisplayDivisions);
			// The division entry is taken from the stored format string, so the format must
			// contain the division text for the right entry to be chosen; otherwise "1" is used.
			string selectedDisplayDivisions = getSelectedDisplayDivisions(lstPriDspDiv, m_currentScale["SC.PRI.FMT"].ToString());
			lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(selectedDisplayDivisions);
			lstPriDecPoint.Enabled = true;
			LoadListControl(lstPriDecPoint, ScaleData.DecimalPoints);
			// The decimal-point entry is found by writing "8" in place of the division text in the
			// format. For example, format "0.05" with division "5" becomes "0.08", which is then
			// matched exactly against DecimalPoints. Replace changes every occurrence of the
			// division text, not only the last digit. When the fallback "1" was used and the
			// format has no "1", the format is searched for unchanged.
			lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.FMT"].ToString().Replace(selectedDisplayDivisions, "8"));
			priUnitsEnabled.Enabled = true;
			// The box is checked only when the stored MachineValue equals "ON", ignoring case
			// under the invariant culture, so "on" also counts.
			priUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			lstPriUnits.Enabled = true;
			LoadListControl(lstPriUnits, (SerialCommandList)m_currentScale["SC.PRI.UNITS"]);
			lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());
			lstSecDspDiv.Enabled = true;
			LoadListControl(lstSecDspDiv, ScaleData.DisplayDivisions);
			string selectedDisplayDivisions2 = getSelectedDisplayDivisions(lstSecDspDiv, m_currentScale["SC.SEC.FMT"].ToString());
			lstSecDspDiv.SelectedIndex = lstSecDspDiv.FindStringExact(selectedDisplayDivisions2);
			lstSecDecPoint.Enabled = true;
			LoadListControl(lstSecDecPoint, ScaleData.DecimalPoints);
			lstSecDecPoint.SelectedIndex = lstSecDecPoint.FindStringExact(m_currentScale["SC.SEC.FMT"].ToString().Replace(selectedDisplayDivisions2, "8"));
			secUnitsEnabled.Enabled = true;
			secUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			lstSecUnits.Enabled = true;
			LoadListControl(lstSecUnits, (SerialCommandList)m_currentScale["SC.SEC.UNITS"]);
			lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());
			lstTerDspDiv.Enabled = true;
			LoadListControl(lstTerDspDiv, ScaleData.DisplayDivisions);
			string selectedDisplayDivisions3 = getSelectedDisplayDivisions(lstTerDspDiv, m_currentScale["SC.TER.FMT"].ToString());
			lstTerDspDiv.SelectedIndex = lstTerDspDiv.FindStringExact(selectedDisplayDivisions3);
			lstTerDecPoint.Enabled = true;
			LoadListControl(lstTerDecPoint, ScaleData.DecimalPoints);
			lstTerDecPoint.SelectedIndex = lstTerDecPoint.FindStringExact(m_currentScale["SC.TER.FMT"].ToString().Replace(selectedDisplayDivisions3, "8"));
			terUnitsEnabled.Enabled = true;
			terUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			lstTerUnits.Enabled = true;
			LoadListControl(lstTerUnits, (SerialCommandList)m_currentScale["SC.TER.UNITS"]);
			lstTerUnits.SelectedIndex = lstTerUnits.FindStringExact(m_currentScale["SC.TER.UNITS"].ToString());
			txtSecMultiplier.Enabled = true;
			// The multiplier text is formatted in the user's current culture, so the decimal
			// separator follows the regional settings.
			txtSecMultiplier.Text = m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
			txtTerMultiplier.Enabled = true;
			txtTerMultiplier.Text = m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);
			btnSelectSecMultiplier.Enabled = true;
			btnSelectTerMultiplier.Enabled = true;
			lstRocDecimal.Enabled = true;
			LoadListControl(lstRocDecimal, ScaleData.DecimalPoints);
			// The rate-of-change format is handled with a fixed division of "1": each "1" becomes
			// "8" before the decimal-point list is matched, for example "0.01" becomes "0.08".
			lstRocDecimal.SelectedIndex = lstRocDecimal.FindStringExact(m_currentScale["SC.ROC.FMT"].ToString().Replace("1", "8"));
			rocInterval.Enabled = true;
			// The stored interval is an integer in tenths and is shown divided by 10. For example,
			// 25 is shown as "2.5" (or "2,5" in cultures using a comma). Value must hold a boxed
			// int, since it is unboxed with an (int) cast.
			rocInterval.Text = ((double)(int)m_currentScale["SC.ROC.INTERVL"].Value / 10.0).ToString(CultureInfo.CurrentCulture);
			rocUnitsList.Enabled = true;
			LoadListControl(rocUnitsList, (SerialCommandList)m_currentScale["SC.ROC.UNITS"]);
			rocUnitsList.SelectedIndex = rocUnitsList.FindStringExact(m_currentScale["SC.ROC.UNITS"].ToString());
			// Analog scales get no total-scale sources, so both lists are disabled and emptied.
			totalScaleSumInternal.Enabled = false;
			totalScaleSumInternal.Items.Clear();
			totalScaleMatchSource.Enabled = false;
			totalScaleMatchSource.Items.Clear();
		}

		private void LoadAnalogInputScaleFilterControls()
		{
			// Fills the filter settings for an analog input scale; it differs from the load-cell
			// version only in reading the sample rate list from "SC.SMPRAT.10V".
			cbDigitalFilter.Enabled = true;
			LoadListControl(cbDigitalFilter, (SerialCommandList)m_currentScale["SC.FILTERCHAIN"]);
			cbDigitalFilter.SelectedIndex = cbDigitalFilter.FindStringExact(m_currentScale["SC.FILTERCHAIN"].ToString());
			txtDampingTime.Enabled = true;
			txtDampingTime.Text = m_currentScale["SC.DAMPINGVALUE"].ToString(CultureInfo.CurrentCulture);
			sampleRateList.Enabled = true;
			LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT.10V"]);
			sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT.10V"].ToString());
			// The filter chain's MachineValue decides which filter controls are active. This test
			// uses ==, so it is case-sensitive, unlike the "ON" checks. The adaptive branch
			// enables the sensitivity list and threshold box and disables the averaging filters,
			// sensitivity and threshold lists and the rattle trap box. Those disabled controls are
			// not cleared, so they keep the items and values left from an earlier load.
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

		private void LoadAnalogLoadCellFormattingControls()
		{
			lstPriDspDiv.Enabled = true;
			LoadListControl(lstPriDspDiv, ScaleData.DisplayDivisions);
			string selectedDisplayDivisions = getSelectedDisplayDivisions(lstPriDspDiv, m_currentScale["SC.PRI.FMT"].ToString());
			lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(selectedDisplayDivisions);
			lstPriDecPoint.Enabled = true;
			LoadListControl(lstPriDecPoint, ScaleData.DecimalPoints);
			lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.FMT"].ToString().Replace(selectedDisplayDivisions, "8"));
			priUnitsEnabled.Enabled = true;
			priUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			lstPriUnits.Enabled = true;
			LoadListControl(lstPriUnits, (SerialCommandList)m_currentScale["SC.PRI.UNITS"]);
			lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());
			lstSecDspDiv.Enabled = true;
			LoadListControl(lstSecDspDiv, ScaleData.DisplayDivisions);
			string selectedDisplayDivisions2 = getSelectedDisplayDivisions(lstSecDspDiv, m_currentScale["SC.SEC.FMT"].ToString());
			lstSecDspDiv.SelectedIndex = lstSecDspDiv.FindStringExact(selectedDisplayDivisions2);
			lstSecDecPoint.Enabled = true;
			LoadListControl(lstSecDecPoint, ScaleData.DecimalPoints);
			lstSecDecPoint.SelectedIndex = lstSecDecPoint.FindStringExact(m_currentScale["SC.SEC.FMT"].ToString().Replace(selectedDisplayDivisions2, "8"));
			secUnitsEnabled.Enabled = true;
			secUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			lstSecUnits.Enabled = true;
			LoadListControl(lstSecUnits, (SerialCommandList)m_currentScale["SC.SEC.UNITS"]);
			lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());
			lstTerDspDiv.Enabled = true;
			LoadListControl(lstTerDspDiv, ScaleData.DisplayDivisions);
			string selectedDisplayDivisions3 = getSelectedDisplayDivisions(lstTerDspDiv, m_currentScale["SC.TER.FMT"].ToString());
			lstTerDspDiv.SelectedIndex = lstTerDspDiv.FindStringExact(selectedDisplayDivisions3);
			lstTerDecPoint.Enabled = true;
			LoadListControl(lstTerDecPoint, ScaleData.DecimalPoints);
			lstTerDecPoint.SelectedIndex = lstTerDecPoint.FindStringExact(m_currentScale["SC.TER.FMT"].ToString().Replace(selectedDisplayDivisions3, "8"));
			terUnitsEnabled.Enabled = true;
			terUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			lstTerUnits.Enabled = true;
			LoadListControl(lstTerUnits, (SerialCommandList)m_currentScale["SC.TER.UNITS"]);
			lstTerUnits.SelectedIndex = lstTerUnits.FindStringExact(m_currentScale["SC.TER.UNITS"].ToString());
			txtSecMultiplier.Enabled = true;
			txtSecMultiplier.Text = m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
			txtTerMultiplier.Enabled = true;
			txtTerMultiplier.Text = m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);
			btnSelectSecMultiplier.Enabled = true;
			btnSelectTerMultiplier.Enabled = true;
			lstRocDecimal.Enabled = true;
			LoadListControl(lstRocDecimal, ScaleData.DecimalPoints);
			lstRocDecimal.SelectedIndex = lstRocDecimal.FindStringExact(m_currentScale["SC.ROC.FMT"].ToString().Replace("1", "8"));
			rocInterval.Enabled = true;
			rocInterval.Text = ((double)(int)m_currentScale["SC.ROC.INTERVL"].Value / 10.0).ToString(CultureInfo.CurrentCulture);
			rocUnitsList.Enabled = true;
			LoadListControl(rocUnitsList, (SerialCommandList)m_currentScale["SC.ROC.UNITS"]);
			rocUnitsList.SelectedIndex = rocUnitsList.FindStringExact(m_currentScale["SC.ROC.UNITS"].ToString());
			totalScaleSumInternal.Enabled = false;
			totalScaleSumInternal.Items.Clear();
			totalScaleMatchSource.Enabled = false;
			totalScaleMatchSource.Items.Clear();
		}

		private void LoadAnalogLoadCellScaleFilterControls()
		{
			// Fills the filter settings for a load-cell scale; its branches follow the same
			// filter-chain rules as the analog input version, but the sample rate comes from
			// "SC.SMPRAT".
			cbDigitalFilter.Enabled = true;
			LoadListControl(cbDigitalFilter, (SerialCommandList)m_currentScale["SC.FILTERCHAIN"]);
			cbDigitalFilter.SelectedIndex = cbDigitalFilter.FindStringExact(m_currentScale["SC.FILTERCHAIN"].ToString());
			txtDampingTime.Enabled = true;
			txtDampingTime.Text = m_currentScale["SC.DAMPINGVALUE"].ToString(CultureInfo.CurrentCulture);
			sampleRateList.Enabled = true;
			LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
			sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());
			// Same case-sensitive choice as in the analog input loader: adaptive, averaging, or
			// neither, with disabled controls keeping their earlier contents.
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

		private void LoadCalibrationControls()
		{
			// Like LoadAnalogInputControls, this does nothing without a current scale and restores
			// the earlier m_isLoading value when done.
			if (m_currentScale != null)
			{
				bool isLoading = m_isLoading;
				m_isLoading = true;
				// LoadCell and SensocarDLC scales show the zero, span and value fields and the
				// four linearization weight and count pairs, all formatted in the current culture.
				if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.SensocarDLC)
				{
					wZero.Enabled = true;
					wZero.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
					wSpan.Enabled = true;
					wSpan.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
					wVal.Enabled = true;
					wVal.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
					linearPanel.Visible = true;
					linWeight1.Text = m_currentScale["SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
					linWeight2.Text = m_currentScale["SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
					linWeight3.Text = m_currentScale["SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
					linWeight4.Text = m_currentScale["SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
					linCount1.Text = m_currentScale["SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
					linCount2.Text = m_currentScale["SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
					linCount3.Text = m_currentScale["SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
					linCount4.Text = m_currentScale["SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);
				}
				else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
				{
					wZero.Enabled = false;
					wZero.Text = string.Empty;
					wSpan.Enabled = false;
					wSpan.Text = string.Empty;
					wVal.Enabled = false;
					wVal.Text = string.Empty;
					linearPanel.Visible = false;
					linWeight1.Text = string.Empty;
					linWeight2.Text = string.Empty;
					linWeight3.Text = string.Empty;
					linWeight4.Text = string.Empty;
					linCount1.Text = string.Empty;
					linCount2.Text = string.Empty;
					linCount3.Text = string.Empty;
					linCount4.Text = string.Empty;
				}
				else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
				{
					wZero.Enabled = true;
					wZero.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
					wSpan.Enabled = true;
					wSpan.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
					wVal.Enabled = true;
					wVal.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
					linearPanel.Visible = true;
					linWeight1.Text = m_currentScale["SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
					linWeight2.Text = m_currentScale["SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
					linWeight3.Text = m_currentScale["SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
					linWeight4.Text = m_currentScale["SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
					linCount1.Text = m_currentScale["SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
					linCount2.Text = m_currentScale["SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
					linCount3.Text = m_currentScale["SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
					linCount4.Text = m_currentScale["SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);
				}
				else
				{
					// Any other scale type disables and blanks the zero, span and value fields.
					wZero.Enabled = false;
					wZero.Text = string.Empty;
					wSpan.Enabled = false;
					wSpan.Text = string.Empty;
					wVal.Enabled = false;
					wVal.Text = string.Empty;
					// Unlike cyleDex, other types keep the linearization panel visible but with
					// every weight and count blank.
					linearPanel.Visible = true;
					linWeight1.Text = string.Empty;
					linWeight2.Text = string.Empty;
					linWeight3.Text = string.Empty;
					linWeight4.Text = string.Empty;
					linCount1.Text = string.Empty;
					linCount2.Text = string.Empty;
					linCount3.Text = string.Empty;
					linCount4.Text = string.Empty;
				}
				m_isLoading = isLoading;
			}
		}

		/// <summary>
		/// Does nothing when no scale is selected. Otherwise it refreshes every control group in
		/// order: general, MRMI, formatting, filtering, calibration, maintenance, analog input and
		/// digital load-cell controls.
		/// </summary>
		private void LoadData()
		{
			if (m_currentScale != null)
			{
				// Unlike the individual loaders, LoadData does not save the earlier flag; it sets
				// it to true here and always leaves it false at the end, provided no loader
				// throws.
				m_isLoading = true;
				LoadGeneralControls();
				LoadMrmiControls();
				LoadFormattingControls();
				LoadFilteringControls();
				LoadCalibrationControls();
				LoadMaintenanceControls();
				LoadAnalogInputControls();
				LoadDigitalLoadCellControls();
				m_isLoading = false;
			}
		}
	}
}
