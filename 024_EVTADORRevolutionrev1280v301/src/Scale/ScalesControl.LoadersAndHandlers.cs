/*
 * Fills the scale settings panels from the selected scale's command table and writes user edits
 * back into it. LoadData runs a fixed chain of loaders; the ones shown here read keyed entries
 * from m_currentScale, cast them to SerialCommandList, and then enable, fill or clear controls
 * according to the scale type. The shared m_isLoading flag is raised while controls are being
 * filled. Every change handler returns early while the flag is set, so these programmatic updates
 * are not written back into the scale. Text box edits are parsed on every keystroke and stored
 * only when they parse; on Leave the box is rewritten from the stored value.
 */
#region

using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Base;
using EVTADOR.Revolution.Tools.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Library;
using EVTADOR.Revolution.rev1280.v301.Configuration;
using EVTADOR.Revolution.Tools.Utility;
using EVTADOR.Revolution.Tools.Dialogs;
#endregion

namespace EVTADOR.Revolution.rev1280.v301.Scale
{
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IChildSync, IClipboard, IScaleWizard, ICalibration
	{
		#region Filtering

		/// <summary>
		/// Sets up the filtering panel for industrial serial scales. The active filter chain
		/// decides which of the adaptive and averaging groups is enabled and filled.
		/// </summary>
		private void LoadIndustrialSerialScaleFilterControls()
		{
			#region Filter Type Selection

			cbDigitalFilter.Enabled = true;
			// After LoadListControl fills the box from the command, the current value is selected
			// by exact text match. When no item matches, FindStringExact returns -1 and the box is
			// left with no selection.
			LoadListControl(cbDigitalFilter, (SerialCommandList)m_currentScale["SC.FILTERCHAIN"]);
			cbDigitalFilter.SelectedIndex = cbDigitalFilter.FindStringExact(((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).ToString());

			#endregion

			#region Damping Section

			// Damping time and sample rate are filled for display but stay disabled whichever
			// filter chain is active.
			txtDampingTime.Enabled = false;
			txtDampingTime.Text = ((SerialCommandList)m_currentScale["SC.DAMPINGVALUE"]).ToString(CultureInfo.CurrentCulture);

			#endregion

			#region Sample Rate and AdaptAweigh

			sampleRateList.Enabled = false;
			LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
			sampleRateList.SelectedIndex = sampleRateList.FindStringExact(((SerialCommandList)m_currentScale["SC.SMPRAT"]).ToString());

			// The chain's machine value picks one of three layouts. ADAPTIVEONLY enables only the
			// adaptive sensitivity and threshold. AVERAGEONLY enables only the three digital
			// filters with their sensitivity, threshold and rattle trap. Any other value disables
			// both groups. The == match is case-sensitive, so "adaptiveonly" falls through to the
			// last layout.
			if (((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).MachineValue == "ADAPTIVEONLY")
			{
				abSensitivity.Enabled = true;
				LoadListControl(abSensitivity, (SerialCommandList)m_currentScale["SC.ABSENSITIVITY"]);
				abSensitivity.SelectedIndex = abSensitivity.FindStringExact(((SerialCommandList)m_currentScale["SC.ABSENSITIVITY"]).ToString());

				abFilterThreshold.Enabled = true;
				abFilterThreshold.Text = ((SerialCommandList)m_currentScale["SC.ABTHRESHOLD"]).ToString(CultureInfo.CurrentCulture);

				digitalFilter1.Enabled = false;
				digitalFilter2.Enabled = false;
				digitalFilter3.Enabled = false;

				digitalFilterSensitivityList.Enabled = false;
				digitalFilterThresholdList.Enabled = false;
				rattleTrapEnabled.Enabled = false;
				// Returning here skips both the averaging section and the all-disabled fallback
				// below.
				return;
			}
			#endregion

			#region Digital Filters and Rattle Trap

			if (((SerialCommandList)m_currentScale["SC.FILTERCHAIN"]).MachineValue == "AVERAGEONLY")
			{
				abSensitivity.Enabled = false;
				abFilterThreshold.Enabled = false;

				digitalFilter1.Enabled = true;
				digitalFilter2.Enabled = true;
				digitalFilter3.Enabled = true;
				LoadListControl(digitalFilter1, (SerialCommandList)m_currentScale["SC.DIGFLTR1"]);
				LoadListControl(digitalFilter2, (SerialCommandList)m_currentScale["SC.DIGFLTR2"]);
				LoadListControl(digitalFilter3, (SerialCommandList)m_currentScale["SC.DIGFLTR3"]);

				digitalFilter1.SelectedIndex = digitalFilter1.FindStringExact(((SerialCommandList)m_currentScale["SC.DIGFLTR1"]).ToString());
				digitalFilter2.SelectedIndex = digitalFilter2.FindStringExact(((SerialCommandList)m_currentScale["SC.DIGFLTR2"]).ToString());
				digitalFilter3.SelectedIndex = digitalFilter3.FindStringExact(((SerialCommandList)m_currentScale["SC.DIGFLTR3"]).ToString());

				digitalFilterSensitivityList.Enabled = true;
				LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
				digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(((SerialCommandList)m_currentScale["SC.DFSENS"]).ToString());

				digitalFilterThresholdList.Enabled = true;
				LoadListControl(digitalFilterThresholdList, (SerialCommandList)m_currentScale["SC.DFTHRH"]);
				digitalFilterThresholdList.SelectedIndex = digitalFilterThresholdList.FindStringExact(((SerialCommandList)m_currentScale["SC.DFTHRH"]).ToString());

				rattleTrapEnabled.Enabled = true;
				// Ticked when the machine value is ON in any letter case, so "on" or "On" also
				// tick it. OFF or any other value clears it.
				rattleTrapEnabled.Checked = String.Compare(((SerialCommandList)m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				return;
			}
			#endregion

			#region No filtering enabled

			// Reached for any chain value other than the two above. Both filter groups are
			// disabled, but their list contents and text are left as they were.
			abSensitivity.Enabled = false;
			abFilterThreshold.Enabled = false;

			digitalFilter1.Enabled = false;
			digitalFilter2.Enabled = false;
			digitalFilter3.Enabled = false;

			digitalFilterSensitivityList.Enabled = false;
			digitalFilterThresholdList.Enabled = false;
			rattleTrapEnabled.Enabled = false;

			#endregion
		}

		/// <summary>
		/// Disables every filtering control without touching its contents. It serves scale types
		/// that match none of the dispatcher's branches.
		/// </summary>
		private void LoadDisabledFilterControls()
		{
			cbDigitalFilter.Enabled = false;
			txtDampingTime.Enabled = false;
			sampleRateList.Enabled = false;
			abSensitivity.Enabled = false;
			abFilterThreshold.Enabled = false;
			digitalFilter1.Enabled = false;
			digitalFilter2.Enabled = false;
			digitalFilter3.Enabled = false;
			digitalFilterSensitivityList.Enabled = false;
			digitalFilterThresholdList.Enabled = false;
			rattleTrapEnabled.Enabled = false;
		}

		/// <summary>
		/// Dispatches to a filter loader by scale type. The previous m_isLoading value is saved and
		/// restored rather than reset to false. When called from LoadData, the flag therefore stays
		/// raised for the loaders that follow.
		/// </summary>
		private void LoadFilteringControls()
		{
			if (m_currentScale == null) return;
			bool isLoading = m_isLoading;
			m_isLoading = true;
			if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
			{
				LoadAnalogInputScaleFilterControls();
			}
			else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
			{
				LoadiQubeScaleFilterControls();
			}
			else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial)
			{
				LoadIndustrialSerialScaleFilterControls();
			}
			else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell)
			{
				LoadAnalogLoadCellScaleFilterControls();
			}
			else LoadDisabledFilterControls();
			m_isLoading = isLoading;
		}

		#endregion

		#region Calibration
		/// <summary>
		/// Fills zero, span, weight value and the four linearisation weight/count pairs. The same
		/// save, raise and restore of m_isLoading as in the other loaders keeps the handlers from
		/// writing these values back.
		/// </summary>
		private void LoadCalibrationControls()
		{
			if (m_currentScale == null) return;
			bool isLoading = m_isLoading;
			m_isLoading = true;
			if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell)
			{
				wZero.Enabled = true;
				// Load cell, cyleDex and analog input scales share the same calibration fields.
				// Other types get empty, disabled boxes.
				wZero.Text = ((SerialCommandList)m_currentScale["SC.LC.CD"]).ToString(CultureInfo.CurrentCulture);
				wSpan.Enabled = true;
				wSpan.Text = ((SerialCommandList)m_currentScale["SC.LC.CW"]).ToString(CultureInfo.CurrentCulture);
				wVal.Enabled = true;
				wVal.Text = ((SerialCommandList)m_currentScale["SC.WVAL"]).ToString(CultureInfo.CurrentCulture);
				linearPanel.Visible = true;
				linWeight1.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V1"]).ToString(CultureInfo.CurrentCulture);
				linWeight2.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V2"]).ToString(CultureInfo.CurrentCulture);
				linWeight3.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V3"]).ToString(CultureInfo.CurrentCulture);
				linWeight4.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V4"]).ToString(CultureInfo.CurrentCulture);
				linCount1.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F1"]).ToString(CultureInfo.CurrentCulture);
				linCount2.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F2"]).ToString(CultureInfo.CurrentCulture);
				linCount3.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F3"]).ToString(CultureInfo.CurrentCulture);
				linCount4.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F4"]).ToString(CultureInfo.CurrentCulture);
			}
			else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
			{
				wZero.Enabled = true;
				wZero.Text = ((SerialCommandList)m_currentScale["SC.LC.CD"]).ToString(CultureInfo.CurrentCulture);
				wSpan.Enabled = true;
				wSpan.Text = ((SerialCommandList)m_currentScale["SC.LC.CW"]).ToString(CultureInfo.CurrentCulture);
				wVal.Enabled = true;
				wVal.Text = ((SerialCommandList)m_currentScale["SC.WVAL"]).ToString(CultureInfo.CurrentCulture);
				linearPanel.Visible = true;
				linWeight1.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V1"]).ToString(CultureInfo.CurrentCulture);
				linWeight2.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V2"]).ToString(CultureInfo.CurrentCulture);
				linWeight3.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V3"]).ToString(CultureInfo.CurrentCulture);
				linWeight4.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V4"]).ToString(CultureInfo.CurrentCulture);
				linCount1.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F1"]).ToString(CultureInfo.CurrentCulture);
				linCount2.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F2"]).ToString(CultureInfo.CurrentCulture);
				linCount3.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F3"]).ToString(CultureInfo.CurrentCulture);
				linCount4.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F4"]).ToString(CultureInfo.CurrentCulture);
			}
			else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
			{
				wZero.Enabled = true;
				wZero.Text = ((SerialCommandList)m_currentScale["SC.LC.CD"]).ToString(CultureInfo.CurrentCulture);
				wSpan.Enabled = true;
				wSpan.Text = ((SerialCommandList)m_currentScale["SC.LC.CW"]).ToString(CultureInfo.CurrentCulture);
				wVal.Enabled = true;
				wVal.Text = ((SerialCommandList)m_currentScale["SC.WVAL"]).ToString(CultureInfo.CurrentCulture);
				linearPanel.Visible = true;
				linWeight1.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V1"]).ToString(CultureInfo.CurrentCulture);
				linWeight2.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V2"]).ToString(CultureInfo.CurrentCulture);
				linWeight3.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V3"]).ToString(CultureInfo.CurrentCulture);
				linWeight4.Text = ((SerialCommandList)m_currentScale["SC.WLIN.V4"]).ToString(CultureInfo.CurrentCulture);
				linCount1.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F1"]).ToString(CultureInfo.CurrentCulture);
				linCount2.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F2"]).ToString(CultureInfo.CurrentCulture);
				linCount3.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F3"]).ToString(CultureInfo.CurrentCulture);
				linCount4.Text = ((SerialCommandList)m_currentScale["SC.WLIN.F4"]).ToString(CultureInfo.CurrentCulture);
			}
			else
			{
				wZero.Enabled = false;
				wZero.Text = String.Empty;
				wSpan.Enabled = false;
				wSpan.Text = String.Empty;
				wVal.Enabled = false;
				wVal.Text = String.Empty;
				linearPanel.Visible = true;
				linWeight1.Text = String.Empty;
				linWeight2.Text = String.Empty;
				linWeight3.Text = String.Empty;
				linWeight4.Text = String.Empty;
				linCount1.Text = String.Empty;
				linCount2.Text = String.Empty;
				linCount3.Text = String.Empty;
				linCount4.Text = String.Empty;
			}
			m_isLoading = isLoading;
		}
		#endregion

		#region Maintenance
		/// <summary>
		/// Fills the weighment threshold, weighment count, maximum weight and its date, all under
		/// the loading flag. The three measuring types and ProgramScale read the same four keys.
		/// </summary>
		private void LoadMaintenanceControls()
		{
			if (m_currentScale == null) return;
			bool isLoading = m_isLoading;
			m_isLoading = true;
			switch (m_currentScale.ScaleType)
			{
				case ScaleData.ScaleOperatingType.LoadCell:
				case ScaleData.ScaleOperatingType.cyleDex:
				case ScaleData.ScaleOperatingType.AnalogInput:
					weighmentThreshold.Enabled = true;
					// Load cell, cyleDex and analog input scales show the same maintenance counters
					// as program scales. All other types get them cleared and disabled.
					weighmentThreshold.Text = ((SerialCommandList)m_currentScale["SC.WMTTHRH"]).ToString(CultureInfo.CurrentCulture);
					numberOfWeighments.Enabled = true;
					numberOfWeighments.Text = ((SerialCommandList)m_currentScale["SC.NUMWEIGH"]).ToString(CultureInfo.CurrentCulture);
					maxWeighment.Enabled = true;
					maxWeighment.Text = ((SerialCommandList)m_currentScale["SC.MAX_WEIGHT"]).ToString(CultureInfo.CurrentCulture);
					dateOfMaxWeighment.Enabled = true;
					// The date uses the parameterless ToString, unlike the culture-formatted
					// numeric fields above.
					dateOfMaxWeighment.Text = ((SerialCommandList)m_currentScale["SC.MAX_DATE"]).ToString();
					break;
				case ScaleData.ScaleOperatingType.ProgramScale:
					weighmentThreshold.Enabled = true;
					weighmentThreshold.Text = ((SerialCommandList)m_currentScale["SC.WMTTHRH"]).ToString(CultureInfo.CurrentCulture);
					numberOfWeighments.Enabled = true;
					numberOfWeighments.Text = ((SerialCommandList)m_currentScale["SC.NUMWEIGH"]).ToString(CultureInfo.CurrentCulture);
					maxWeighment.Enabled = true;
					maxWeighment.Text = ((SerialCommandList)m_currentScale["SC.MAX_WEIGHT"]).ToString(CultureInfo.CurrentCulture);
					dateOfMaxWeighment.Enabled = true;
					dateOfMaxWeighment.Text = ((SerialCommandList)m_currentScale["SC.MAX_DATE"]).ToString();
					break;
				default:
					weighmentThreshold.Enabled = false;
					weighmentThreshold.Text = String.Empty;
					numberOfWeighments.Enabled = false;
					numberOfWeighments.Text = String.Empty;
					maxWeighment.Enabled = false;
					maxWeighment.Text = String.Empty;
					dateOfMaxWeighment.Enabled = false;
					dateOfMaxWeighment.Text = String.Empty;
					break;
			}
			m_isLoading = isLoading;
		}
		#endregion

		#region Analog Input Scale
		/// <summary>
		/// Only analog input scales have an input range. For every other type the list is emptied,
		/// so it cannot keep showing ranges loaded for a previously selected scale.
		/// </summary>
		private void LoadAnalogInputControls()
		{
			if (m_currentScale == null) return;
			bool isLoading = m_isLoading;
			m_isLoading = true;
			if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
			{
				analogInputRangeList.Enabled = true;
				LoadListControl(analogInputRangeList, (SerialCommandList)m_currentScale["SC.ALGINTYPE"]);
				analogInputRangeList.SelectedIndex = analogInputRangeList.FindStringExact(((SerialCommandList)m_currentScale["SC.ALGINTYPE"]).ToString());
			}
			else
			{
				analogInputRangeList.Enabled = false;
				analogInputRangeList.Items.Clear();
			}
			m_isLoading = isLoading;
		}
		#endregion
		/// <summary>
		/// Refreshes every panel for m_currentScale in a fixed order. The flag is raised for the
		/// whole chain and ends false, so handlers resume writing back only after all loaders are
		/// done. With no scale selected, nothing is refreshed and the flag is untouched.
		/// </summary>
		private void LoadData()
		{
			if (m_currentScale == null) return;
			m_isLoading = true;
			LoadGeneralControls();
			LoadMrmiControls();
			LoadFormattingControls();
			LoadFilteringControls();
			LoadCalibrationControls();
			LoadMaintenanceControls();
			LoadAnalogInputControls();
			m_isLoading = false;
		}

		private bool DownloadScreenErrHandler(string command)
		{
			return false;
		}

		/// <summary>
		/// Returns the last list item whose text occurs anywhere inside the format string, or "1"
		/// when none does. With items "1","2","5","10", format "0.10" contains both "1" and "10",
		/// and "10" wins because it comes later in the list. Format "0.05" yields "5", and "0.3"
		/// yields "1" from the default.
		/// </summary>
		private string getSelectedDisplayDivisions(ListBox listBox, string format)
		{
			string selectedDisplayDivision = "1";
			foreach (string selectedDigitDivision in listBox.Items.Cast<string>().Where(format.Contains))
			{
				selectedDisplayDivision = selectedDigitDivision;
			}
			return selectedDisplayDivision;
		}

		/// <summary>
		/// Opens the configuration dialog for the selected row and then refreshes the row and
		/// panels. With no row selected it does nothing.
		/// </summary>
		private void ShowConfigureScale()
		{
			if (itemsList.SelectedItems.Count == 0) return;
			ScaleData newData;
			using (ScaleConfigurationForm configForm = new ScaleConfigurationForm(m_indicator, m_scales, (string)itemsList.SelectedItems[0].Tag))
			{
				configForm.ShowDialog(this);
			}
			// The scale is re-fetched by the row's Tag key after the dialog closes, so the row and
			// panels show whatever m_scales holds for that key now.
			newData = m_scales.GetScaleData((string)itemsList.SelectedItems[0].Tag);
			// For example, suffix "2" and type LoadCell give the row text "Scale 2 [LoadCell]".
			itemsList.SelectedItems[0].Text = String.Format("Scale {0} [{1}]", newData.CommandSuffix, newData.ScaleType);
			m_currentScale = newData;
			LoadData();
		}

		#region Event handlers

		/// <summary>
		/// Loads the scale whose key is in the first selected row's Tag. When the selection becomes
		/// empty, the current scale and panels are left as they were.
		/// </summary>
		private void itemsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (itemsList.SelectedItems.Count > 0)
			{
				m_currentScale = m_scales.GetScaleData((string)itemsList.SelectedItems[0].Tag);
				LoadData();
			}
		}

		private void itemsList_DoubleClick(object sender, EventArgs e)
		{
			ShowConfigureScale();
		}

		private void itemsList_Resize(object sender, System.EventArgs e)
		{
			// Keeps the single column 5 pixels narrower than the list. A list 3 pixels wide gives
			// -2, so the column width is left unchanged.
			int newWidth = itemsList.Width - 5;
			if (newWidth > 0)
			{
				itemNameColumn.Width = newWidth;
			}
		}

		/// <summary>
		/// Enables the configure item only when a row is selected, matching ShowConfigureScale's
		/// own guard.
		/// </summary>
		private void scaleListContext_Popup(object sender, EventArgs e)
		{
			configureScaleTypeMenuItem.Enabled = itemsList.SelectedItems.Count > 0;
		}

		private void configureScaleTypeMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowConfigureScale();
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			// Copies the tile background settings onto the title label whenever the settings
			// object reports a change.
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
		#region Linear Calibration
		/// <summary>
		/// Parses on every keystroke using the current culture. Int32.Parse rejects empty text,
		/// decimals such as "12.5" and values beyond the Int32 range. Any exception from parsing or
		/// storing shows the error icon, and SC.CAPACITY keeps its last good value.
		/// </summary>
		private void txtCapacity_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				try
				{
					m_currentScale["SC.CAPACITY"].Value = Int32.Parse(txt.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txt, "");
				}
				catch
				{
					ErrorProvider1.SetError(txt, "Value out of range");
				}
			}
		}

		/// <summary>
		/// Runs even while loading. It rewrites the box from the stored value, so an invalid entry
		/// such as "12a" reverts to the last value that parsed, and the error icon is cleared.
		/// </summary>
		private void txtCapacity_Leave(object sender, EventArgs e)
		{
			if (m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				txt.Text = ((SerialCommandList)m_currentScale["SC.CAPACITY"]).ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txt, "");
			}
		}

		private void lstOverload_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			// The selected list text is stored as-is; no parsing or mapping is applied.
			m_currentScale["SC.OVERLOAD"].Value = lstOverload.Text;
		}

		#endregion

		#region Formatting
		/// <summary>
		/// Both this handler and the display-division handler rebuild SC.PRI.FMT from the current
		/// texts of both lists. Changing either one regenerates the whole format from the pair.
		/// </summary>
		private void lstPriDecPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(lstPriDecPoint.Text, lstPriDspDiv.Text);
		}

		private void lstPriDspDiv_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(lstPriDecPoint.Text, lstPriDspDiv.Text);
		}

		private void lstPriUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			m_currentScale["SC.PRI.UNITS"].Value = lstPriUnits.Text;
		}

		/// <summary>
		/// Same pairing as the primary format, applied to SC.SEC.FMT from the secondary
		/// decimal-point and division lists.
		/// </summary>
		private void lstSecDecPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(lstSecDecPoint.Text, lstSecDspDiv.Text);
		}

		private void lstSecDspDiv_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(lstSecDecPoint.Text, lstSecDspDiv.Text);
		}

		private void lstSecUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			m_currentScale["SC.SEC.UNITS"].Value = lstSecUnits.Text;
		}

		/// <summary>
		/// Same parse-and-store pattern as capacity, but with Double.Parse, so fractional
		/// multipliers are accepted using the current culture's number format.
		/// </summary>
		private void txtSecMultiplier_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				try
				{
					m_currentScale["SC.SEC.MULT"].Value = Double.Parse(txt.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txt, "");
				}
				catch
				{
					ErrorProvider1.SetError(txt, "Value out of range");
				}
			}
		}

		private void txtSecMultiplier_Leave(object sender, EventArgs e)
		{
			if (m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				txt.Text = ((SerialCommandList)m_currentScale["SC.SEC.MULT"]).ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txt, "");
			}
		}

		/// <summary>
		/// Offers a multiplier based on the primary and secondary unit texts. An empty result
		/// leaves the box unchanged.
		/// </summary>
		private void btnSelectSecMultiplier_Click(object sender, EventArgs e)
		{
			string newMult = Tools.Forms.ScaleFormatMultiplier.Show(this, txtSecMultiplier.Text, m_currentScale["SC.PRI.UNITS"].ToString(), m_currentScale["SC.SEC.UNITS"].ToString());
			if (newMult != "")
			{
				// Assigning Text raises the box's TextChanged event. Focusing the box means a
				// later Leave event fires when the user moves on.
				txtSecMultiplier.Text = newMult;
				txtSecMultiplier.Focus();
			}
		}
		#endregion

		#region Filtering
		/// <summary>
		/// One handler shared by the three digital filter lists. The sender's identity picks the
		/// key, and any other sender is ignored.
		/// </summary>
		private void lstDigFilters_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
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

		#endregion

		private void PrimaryTab_Paint(object sender, PaintEventArgs e)
		{

		}

		private void SecondaryTab_Paint(object sender, PaintEventArgs e)
		{

		}
		#endregion

		/// <summary>
		/// Reloads the panels only when the wizard closes with OK. Any other result leaves the
		/// controls as they were.
		/// </summary>
		private void btnWizard_Click(object sender, EventArgs e)
		{
			using (ScaleWizardForm wizard = new ScaleWizardForm(m_currentScale))
			{
				if (wizard.ShowDialog(this) == DialogResult.OK)
				{
					LoadData();
				}
			}
		}

		/// <summary>
		/// Any exception is written to trace output and the user sees no message. This includes a
		/// null current scale or a failure to open the help file.
		/// </summary>
		private void btnFilteringHelp_Click(object sender, EventArgs e)
		{
			try
			{
				System.Windows.Forms.Help.ShowHelp(this, m_currentScale.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// The rate-of-change format always uses display division "1", so only the decimal choice
		/// varies.
		/// </summary>
		private void lstRocDecimal_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			m_currentScale["SC.ROC.FMT"].Value = ScaleData.GetRangeFormatString(lstRocDecimal.Text, "1");
		}

		/// <summary>
		/// Same parse-on-change, restore-on-Leave pattern as capacity, using Double.Parse for
		/// SC.ZTRKBND.
		/// </summary>
		private void zeroTrackBand_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				try
				{
					m_currentScale["SC.ZTRKBND"].Value = Double.Parse(txt.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txt, "");
				}
				catch
				{
					ErrorProvider1.SetError(txt, "Value out of range");
				}
			}
		}

		private void zeroTrackBand_Leave(object sender, EventArgs e)
		{
			if (m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				txt.Text = ((SerialCommandList)m_currentScale["SC.ZTRKBND"]).ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txt, "");
			}
		}

		/// <summary>
		/// Same pattern for SC.ZRANGE, also parsed as Double.
		/// </summary>
		private void zeroRange_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				try
				{
					m_currentScale["SC.ZRANGE"].Value = Double.Parse(txt.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txt, "");
				}
				catch
				{
					ErrorProvider1.SetError(txt, "Value out of range");
				}
			}
		}

		private void zeroRange_Leave(object sender, EventArgs e)
		{
			if (m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				txt.Text = ((SerialCommandList)m_currentScale["SC.ZRANGE"]).ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txt, "");
			}
		}

		/// <summary>
		/// Same pattern for SC.MOTBAND, parsed as Int32, so "1.5" shows the error icon.
		/// </summary>
		private void motionBand_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				try
				{
					m_currentScale["SC.MOTBAND"].Value = Int32.Parse(txt.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txt, "");
				}
				catch
				{
					ErrorProvider1.SetError(txt, "Value out of range");
				}
			}
		}

		private void motionBand_Leave(object sender, EventArgs e)
		{
			if (m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				txt.Text = ((SerialCommandList)m_currentScale["SC.MOTBAND"]).ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txt, "");
			}
		}

		/// <summary>
		/// Same pattern for SC.SSTIME, parsed as Int32.
		/// </summary>
		private void standstillTime_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				try
				{
					m_currentScale["SC.SSTIME"].Value = Int32.Parse(txt.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txt, "");
				}
				catch
				{
					ErrorProvider1.SetError(txt, "Value out of range");
				}
			}
		}

		private void standstillTime_Leave(object sender, EventArgs e)
		{
			if (m_currentScale == null) return;
			TextBox txt = sender as TextBox;
			if (txt != null)
			{
				txt.Text = ((SerialCommandList)m_currentScale["SC.SSTIME"]).ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(txt, "");
			}
		}


		private void accumulator_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			SerialCommandList command = (SerialCommandList)m_currentScale["SC.ACCUM"];
			// The checkbox state becomes machine value ON or OFF. It is converted to its
			// human-readable text through the command's parameter list before being stored as
			// Value.
			command.Value = command.ParameterList.GetHumanReadable(accumulator.Checked ? "ON" : "OFF");
		}

		/// <summary>
		/// Uses the same ON/OFF conversion as the accumulator. Senders that are not a CheckBox are
		/// ignored.
		/// </summary>
		private void scaleVisible_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			CheckBox cb = sender as CheckBox;
			if (cb != null)
			{
				SerialCommandList command = (SerialCommandList)m_currentScale["SC.VISIBLE"];
				command.Value = command.ParameterList.GetHumanReadable(cb.Checked ? "ON" : "OFF");
			}
		}

		/// <summary>
		/// Stores the selected text from whichever ListBox raised the event. Senders that are not a
		/// ListBox are ignored.
		/// </summary>
		private void tareFunctionList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			ListBox lb = sender as ListBox;
			if (lb != null)
			{
				m_currentScale["SC.TAREFN"].Value = lb.Text;
			}
		}

		/// <summary>
		/// Same as the tare function list, writing the selected text to SC.PWRUPMD.
		/// </summary>
		private void powerUpModeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentScale == null) return;
			ListBox lb = sender as ListBox;
			if (lb != null)
			{
				m_currentScale["SC.PWRUPMD"].Value = lb.Text;
			}
		}
	}
}
