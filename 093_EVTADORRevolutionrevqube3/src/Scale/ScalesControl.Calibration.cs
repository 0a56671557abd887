/*
 * Moves scale settings between the selected scale object m_currentScale, read and written by
 * string keys such as "SC.CALTYPE", and the WinForms controls for calibration, ranges and
 * intervals, communications formats and diagnostics. Each Load method copies stored values into
 * controls with m_isLoading raised, then restores the earlier flag, so change events raised by the
 * loading itself are ignored by handlers that test it. Event handlers go the other way: most pass
 * the sender and a key to shared Handle helpers, while range capacities and range formats are
 * parsed, written and checked here. For a scale whose CommandSuffix is "#5", the calibration,
 * range and diagnostic controls are cleared and disabled instead of loaded. Derived text, such as
 * diagnostic percentages shown as weights, is recomputed after the values it depends on change.
 */
using EVTADOR.Revolution.revqube3.Base;
using EVTADOR.Revolution.revqube3.Data;
using EVTADOR.Revolution.revqube3.Interface;
using EVTADOR.Revolution.revqube3.Metler;
using System;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.revqube3.Helpers;
using System.Text;

namespace EVTADOR.Revolution.revqube3.Scale
{
	public partial class ScalesControl
	{
		#region Calibration

		/// <summary>
		/// Fills the calibration tab from m_currentScale: the calibration type list, the zero and
		/// span counts, the weight value, the five linWeight/linCount pairs from SC.WLIN.V1 to V5
		/// and F1 to F5, and a text block of sample values. Does nothing when no scale is selected.
		/// </summary>
		private void LoadCalibrationControls()
		{
			if (m_currentScale != null)
			{
				// The flag is saved and restored rather than reset to false, so a load running
				// inside another load leaves m_isLoading raised until the outer one finishes.
				bool oldState = m_isLoading;
				m_isLoading = true;

				// For "#5" scales the calibration group is disabled, and the type list and the
				// zero, span and value boxes are blanked.
				if (m_currentScale.CommandSuffix == "#5")
				{
					EnableCalibrationControls(false);
					cb_CMD_SC_CALTYPE.Text = string.Empty;
					wZero.Text = string.Empty;
					wSpan.Text = string.Empty;
					wVal.Text = string.Empty;
				}
				else
				{
					// The list is filled with the scale's SerialCommandList options before its
					// current value is selected by exact text; if that text is not in the list,
					// FindStringExact yields -1 and the selection is cleared.
					EnableCalibrationControls(true);
					//load the cb
					LoadListControl(cb_CMD_SC_CALTYPE, (SerialCommandList)m_currentScale["SC.CALTYPE"]);
					//Select the given values.
					cb_CMD_SC_CALTYPE.SelectedIndex = cb_CMD_SC_CALTYPE.FindStringExact(m_currentScale["SC.CALTYPE"].ToString());
					// Shown with current-culture formatting; the TextChanged handlers read zero
					// and span back through the integer helper and wVal through the double helper.
					wZero.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
					wSpan.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
					wVal.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
					linWeight1.Text = m_currentScale["SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
					linWeight2.Text = m_currentScale["SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
					linWeight3.Text = m_currentScale["SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
					linWeight4.Text = m_currentScale["SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
					linWeight5.Text = m_currentScale["SC.WLIN.V5"].ToString(CultureInfo.CurrentCulture);
					linCount1.Text = m_currentScale["SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
					linCount2.Text = m_currentScale["SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
					linCount3.Text = m_currentScale["SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
					linCount4.Text = m_currentScale["SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);
					linCount5.Text = m_currentScale["SC.WLIN.F5"].ToString(CultureInfo.CurrentCulture);

					tb_SampleValues.Text = "";
					StringBuilder samples = new StringBuilder();
					// The 25 samples SAMPLE0 to SAMPLE24 are joined into one string, each as
					// "SAMPLEn: value" followed by CRLF so each lands on its own line.
					samples.Append(string.Format("SAMPLE0: {0}\r\n", m_currentScale["SC.SAMPLE0"]));
					samples.Append(string.Format("SAMPLE1: {0}\r\n", m_currentScale["SC.SAMPLE1"]));
					samples.Append(string.Format("SAMPLE2: {0}\r\n", m_currentScale["SC.SAMPLE2"]));
					samples.Append(string.Format("SAMPLE3: {0}\r\n", m_currentScale["SC.SAMPLE3"]));
					samples.Append(string.Format("SAMPLE4: {0}\r\n", m_currentScale["SC.SAMPLE4"]));
					samples.Append(string.Format("SAMPLE5: {0}\r\n", m_currentScale["SC.SAMPLE5"]));
					samples.Append(string.Format("SAMPLE6: {0}\r\n", m_currentScale["SC.SAMPLE6"]));
					samples.Append(string.Format("SAMPLE7: {0}\r\n", m_currentScale["SC.SAMPLE7"]));
					samples.Append(string.Format("SAMPLE8: {0}\r\n", m_currentScale["SC.SAMPLE8"]));
					samples.Append(string.Format("SAMPLE9: {0}\r\n", m_currentScale["SC.SAMPLE9"]));
					samples.Append(string.Format("SAMPLE10: {0}\r\n", m_currentScale["SC.SAMPLE10"]));
					samples.Append(string.Format("SAMPLE11: {0}\r\n", m_currentScale["SC.SAMPLE11"]));
					samples.Append(string.Format("SAMPLE12: {0}\r\n", m_currentScale["SC.SAMPLE12"]));
					samples.Append(string.Format("SAMPLE13: {0}\r\n", m_currentScale["SC.SAMPLE13"]));
					samples.Append(string.Format("SAMPLE14: {0}\r\n", m_currentScale["SC.SAMPLE14"]));
					samples.Append(string.Format("SAMPLE15: {0}\r\n", m_currentScale["SC.SAMPLE15"]));
					samples.Append(string.Format("SAMPLE16: {0}\r\n", m_currentScale["SC.SAMPLE16"]));
					samples.Append(string.Format("SAMPLE17: {0}\r\n", m_currentScale["SC.SAMPLE17"]));
					samples.Append(string.Format("SAMPLE18: {0}\r\n", m_currentScale["SC.SAMPLE18"]));
					samples.Append(string.Format("SAMPLE19: {0}\r\n", m_currentScale["SC.SAMPLE19"]));
					samples.Append(string.Format("SAMPLE20: {0}\r\n", m_currentScale["SC.SAMPLE20"]));
					samples.Append(string.Format("SAMPLE21: {0}\r\n", m_currentScale["SC.SAMPLE21"]));
					samples.Append(string.Format("SAMPLE22: {0}\r\n", m_currentScale["SC.SAMPLE22"]));
					samples.Append(string.Format("SAMPLE23: {0}\r\n", m_currentScale["SC.SAMPLE23"]));
					samples.Append(string.Format("SAMPLE24: {0}\r\n", m_currentScale["SC.SAMPLE24"]));
					tb_SampleValues.Text = samples.ToString();
				}
				// Restores the flag saved on entry.
				m_isLoading = oldState;
			}
		}
		/// <summary>
		/// Events to monitor changes to the default calibration style.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cb_CMD_SC_CALTYPE_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Writes the chosen calibration type back under SC.CALTYPE through the shared list
			// helper.
			HandleListControlIndexChange(sender as ListControl, "SC.CALTYPE");
		}
		/// <summary>
		/// Zero and span each pair a Leave handler, which passes the box to the shared leave
		/// helper, with a TextChanged handler that passes it to the integer helper, both under the
		/// same key.
		/// </summary>
		private void wZero_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "SC.LC.CD");
		}

		private void wZero_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "SC.LC.CD");
		}

		private void wVal_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "SC.WVAL");
		}

		/// <summary>
		/// Unlike zero and span, the weight value goes through the double helper.
		/// </summary>
		private void wVal_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "SC.WVAL");
		}

		private void wSpan_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "SC.LC.CW");
		}

		private void wSpan_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "SC.LC.CW");
		}
		#endregion

		#region Ranges And Intervals

		/// <summary>
		/// Rebuilds the range and interval panel: the split list and, when split is not OFF, the
		/// low and mid capacities, their display-division and decimal lists and the 2 or 3 choice.
		/// Also runs from the split handler and the capacity Leave handler to refresh after edits.
		/// </summary>
		private void LoadMrmiControls()
		{
			if (m_currentScale != null)
			{
				bool oldState = m_isLoading;
				m_isLoading = true;

				// For "#5" scales the split list is disabled and emptied and every range control
				// is cleared.
				if (m_currentScale.CommandSuffix == "#5")
				{
					splitList_orig.Enabled = false;
					splitList_orig.Items.Clear();
					ClearMRMIControls();
				}
				else
				{
					// Labels are set first so the captions match the split mode before values
					// appear.
					updateRangeIntervalText();
					// Parsed with the current culture; a value of 0 later selects the two-range
					// layout.
					double range2Capacity = double.Parse(m_currentScale["SC.RANGE2"].ToString());

					string range1Format = m_currentScale["SC.RANGE1.FMT"].ToString();
					string range2Format = m_currentScale["SC.RANGE2.FMT"].ToString();


					splitList_orig.Enabled = true;
					LoadListControl(splitList_orig, (SerialCommandList)m_currentScale["SC.SPLIT"]);
					// Setting this index raises splitList_SelectedIndexChanged, but with
					// m_isLoading raised that handler does not call back into this method.
					splitList_orig.SelectedIndex = splitList_orig.FindStringExact(m_currentScale["SC.SPLIT"].ToString());
					// Any split value other than OFF shows the range controls; OFF clears and
					// disables them.
					if (((SerialCommandList)m_currentScale["SC.SPLIT"]).MachineValue != "OFF")
					{
						//range 1
						lowRangeCapacity.Text = m_currentScale["SC.RANGE1"].ToString();
						LoadListControl(lowRangeDisplayDivList, ScaleData.DisplayDivisions);
						// getSelectedDisplayDivisions picks the display-division entry matching
						// the stored format; that entry is then replaced by "8" within the format
						// and the result is looked up in the decimal list, so one stored format
						// string sets both lists.
						string lowSelected = getSelectedDisplayDivisions(lowRangeDisplayDivList, range1Format);
						lowRangeDisplayDivList.SelectedIndex = lowRangeDisplayDivList.FindStringExact(lowSelected);

						LoadListControl(lowRangeDecimalList, ScaleData.DecimalPoints);
						lowRangeDecimalList.SelectedIndex = lowRangeDecimalList.FindStringExact(range1Format.Replace(lowSelected, "8"));
						//range 2
						midRangeCapacity.Text = m_currentScale["SC.RANGE2"].ToString();
						LoadListControl(midRangeDisplayDivList, ScaleData.DisplayDivisions);
						// Same two-list lookup for the mid range, driven by SC.RANGE2.FMT.
						string midSelected = getSelectedDisplayDivisions(midRangeDisplayDivList, range2Format);
						midRangeDisplayDivList.SelectedIndex = midRangeDisplayDivList.FindStringExact(midSelected);

						LoadListControl(midRangeDecimalList, ScaleData.DecimalPoints);
						midRangeDecimalList.SelectedIndex = midRangeDecimalList.FindStringExact(range2Format.Replace(midSelected, "8"));

						// Both buttons are enabled before one is checked; checking raises
						// MRMINumberChanged_CheckedChanged, which does nothing while loading, so
						// the mid capacity is not reset to 0 here.
						radioButton_MRMI_2Range.Enabled = radioButton_MRMI_3Range.Enabled = true;
						panel_RangeLow.Enabled = true;

						// A stored mid capacity of 0 means two ranges: RANGE2 = 0 disables the mid
						// panel and checks the 2-range button, while RANGE2 = 50 enables it and
						// checks 3-range.
						if (range2Capacity != 0)
						{
							panel_RangeMid.Enabled = true;
							radioButton_MRMI_3Range.Checked = true;
						}

						else
						{
							panel_RangeMid.Enabled = false;
							radioButton_MRMI_2Range.Checked = true;
						}
					}
					else
					{
						ClearMRMIControls();
					}
				}
				m_isLoading = oldState;
			}
		}

		/// <summary>
		/// Relabels the panel by split mode: MULTIINTERVAL gets "Interval" wording and every other
		/// value, OFF included, gets "Range" wording. It reads SC.SPLIT directly, so m_currentScale
		/// must not be null.
		/// </summary>
		private void updateRangeIntervalText()
		{
			if (((SerialCommandList)m_currentScale["SC.SPLIT"]).MachineValue == "MULTIINTERVAL")
			{
				lbl_SelectRanges.Text = "Select Number of Intervals";
				radioButton_MRMI_2Range.Text = "2 - Intervals";
				radioButton_MRMI_3Range.Text = "3 - Intervals";
				lbl_LowRange.Text = "Low Interval";
				lbl_MidRange.Text = "Mid Interval";
				label28.Text = "Note:  Scale Capacity defines the High Interval.";
			}
			else
			{
				lbl_SelectRanges.Text = "Select Number of Ranges";
				radioButton_MRMI_2Range.Text = "2 - Ranges";
				radioButton_MRMI_3Range.Text = "3 - Ranges";
				lbl_LowRange.Text = "Low Range";
				lbl_MidRange.Text = "Mid Range";
				label28.Text = "Note:  Scale Capacity defines the High Range.";
			}
		}

		private void splitList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The new split is stored before the reload so LoadMrmiControls reads it; the reload
			// is skipped while loading, which keeps LoadMrmiControls from re-entering itself when
			// it sets this list's selection.
			HandleListControlIndexChange(sender as ListControl, "SC.SPLIT");
			if (!m_isLoading)
				LoadMrmiControls();
		}
		/// <summary>
		/// Parses the text with the current culture and stores it in SC.RANGE2 before validating,
		/// so the stored value follows the text even when the error icon is shown. Text that fails
		/// to parse, an empty box included, throws before the store and shows "Value out of range"
		/// instead.
		/// </summary>
		private void midRangeCapacity_TextChanged(object sender, EventArgs e)
		{
			if (!m_isLoading && m_currentScale != null)
			{
				TextBox updatedBox = sender as TextBox;
				if (updatedBox != null)
				{
					try
					{
						m_currentScale["SC.RANGE2"].Value = double.Parse(updatedBox.Text, CultureInfo.CurrentCulture);
						if (ValidateMidRangeCapacity())
						{
							// Clears the errors on both capacity boxes, since a valid mid value
							// can also make a low value flagged earlier valid.
							clearErrors();
						}
						else
						{
							ErrorProvider1.SetError(updatedBox, "Mid Range must be greater than low range and less than scale capacity");
						}
					}
					catch
					{
						ErrorProvider1.SetError(updatedBox, "Value out of range");
					}
				}
			}
		}
		/// <summary>
		/// Rebuilds SC.RANGE2.FMT from the decimal and display-division texts; skipped while either
		/// is empty, as after ClearMRMIControls empties the lists. This and the other format
		/// handlers do not test m_isLoading, so they also run while LoadMrmiControls sets the
		/// selections.
		/// </summary>
		private void midRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_currentScale != null &&
				midRangeDecimalList.Text != string.Empty &&
				midRangeDisplayDivList.Text != string.Empty)
			{
				m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(
					midRangeDecimalList.Text, midRangeDisplayDivList.Text);
			}
		}

		/// <summary>
		/// Same rebuild as the decimal handler, so the format stays current whichever of the two
		/// lists changes last.
		/// </summary>
		private void midRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_currentScale != null &&
				midRangeDecimalList.Text != string.Empty &&
				midRangeDisplayDivList.Text != string.Empty)
			{
				m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(
					midRangeDecimalList.Text, midRangeDisplayDivList.Text);
			}
		}
		/// <summary>
		/// Mirror of the mid handler: stores SC.RANGE1 first, then checks it with
		/// ValidateLowRangeCapacity.
		/// </summary>
		private void lowRangeCapacity_TextChanged(object sender, EventArgs e)
		{
			if (!m_isLoading && m_currentScale != null)
			{
				TextBox updatedBox = sender as TextBox;
				if (updatedBox != null)
				{
					try
					{
						m_currentScale["SC.RANGE1"].Value = double.Parse(updatedBox.Text, CultureInfo.CurrentCulture);
						if (ValidateLowRangeCapacity())
						{
							clearErrors();
						}
						else
						{
							ErrorProvider1.SetError(updatedBox, "Low Range must be less than mid range and scale capacities");
						}
					}
					catch
					{
						ErrorProvider1.SetError(updatedBox, "Value out of range");
					}
				}
			}
		}

		/// <summary>
		/// Same format rebuild as the mid lists, written to SC.RANGE1.FMT.
		/// </summary>
		private void lowRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_currentScale != null &&
				lowRangeDecimalList.Text != string.Empty &&
				lowRangeDisplayDivList.Text != string.Empty)
			{
				m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(
					lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
			}
		}

		private void lowRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_currentScale != null &&
				lowRangeDecimalList.Text != string.Empty &&
				lowRangeDisplayDivList.Text != string.Empty)
			{
				m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(
					lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
			}
		}

		/// <summary>
		/// True when the low capacity is below full capacity and below the mid capacity, with a mid
		/// of 0 treated as absent. With CAPACITY 100: RANGE1 30 and RANGE2 0 pass; RANGE1 30 and
		/// RANGE2 20 fail; RANGE1 120 fails either way. Values are read back through ToString and
		/// parsed with the current culture.
		/// </summary>
		private bool ValidateLowRangeCapacity()
		{
			double lowRangeCapacity = double.Parse(m_currentScale["SC.RANGE1"].ToString());
			double highRangeCapacity = double.Parse(m_currentScale["SC.RANGE2"].ToString());
			double fullCapacity = double.Parse(m_currentScale["SC.CAPACITY"].ToString());

			return (lowRangeCapacity < fullCapacity) && (lowRangeCapacity < highRangeCapacity || highRangeCapacity == 0);
		}

		/// <summary>
		/// A mid capacity of 0 always passes as the two-range layout; otherwise low &lt; mid &lt;
		/// full must hold. With RANGE1 30 and CAPACITY 100, RANGE2 60 passes while RANGE2 30 or 100
		/// fails, because both comparisons are strict.
		/// </summary>
		private bool ValidateMidRangeCapacity()
		{
			double lowRangeCapacity = double.Parse(m_currentScale["SC.RANGE1"].ToString());
			double highRangeCapacity = double.Parse(m_currentScale["SC.RANGE2"].ToString());
			double fullCapacity = double.Parse(m_currentScale["SC.CAPACITY"].ToString());

			return (highRangeCapacity == 0 || (lowRangeCapacity < highRangeCapacity && highRangeCapacity < fullCapacity));
		}
		/// <summary>
		/// An empty message removes the ErrorProvider icon from both capacity boxes.
		/// </summary>
		private void clearErrors()
		{
			ErrorProvider1.SetError(lowRangeCapacity, "");
			ErrorProvider1.SetError(midRangeCapacity, "");
		}
		/// <summary>
		/// Disables both range panels and the two radio buttons, empties the capacities and the
		/// four lists and unchecks both buttons. Both calls in this file come from LoadMrmiControls
		/// with m_isLoading raised, so the capacity and radio handlers ignore these changes, and
		/// the emptied lists make the format handlers skip.
		/// </summary>
		private void ClearMRMIControls()
		{
			panel_RangeLow.Enabled = panel_RangeMid.Enabled = false;
			radioButton_MRMI_2Range.Enabled = radioButton_MRMI_3Range.Enabled = false;

			midRangeCapacity.Text = string.Empty;
			midRangeDecimalList.Items.Clear();
			midRangeDisplayDivList.Items.Clear();

			lowRangeCapacity.Text = string.Empty;
			lowRangeDecimalList.Items.Clear();
			lowRangeDisplayDivList.Items.Clear();

			radioButton_MRMI_2Range.Checked = false;
			radioButton_MRMI_3Range.Checked = false;
		}

		/// <summary>
		/// Reloads the whole panel when a capacity box loses focus, so the box shows what was
		/// stored: an entry that failed to parse is replaced by the last stored value.
		/// </summary>
		private void RangeCapacity_Leave(object sender, EventArgs e)
		{
			LoadMrmiControls();
		}
		/// <summary>
		/// Choosing three ranges only enables the mid panel. Choosing two writes "0" into the mid
		/// box, which through midRangeCapacity_TextChanged stores RANGE2 = 0, the value both
		/// validators and LoadMrmiControls read as having no mid range.
		/// </summary>
		private void MRMINumberChanged_CheckedChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				if (radioButton_MRMI_3Range.Checked)
				{
					panel_RangeMid.Enabled = true;
				}

				else
				{
					midRangeCapacity.Text = "0";
					panel_RangeMid.Enabled = false;
				}
			}
		}
		#endregion

		#region Communications
		/// <summary>
		/// Fills the nine communications lists, each loaded with its SerialCommandList options and
		/// then set to the stored value by exact text. Unlike the other loaders it has no "#5"
		/// branch.
		/// </summary>
		private void LoadCommunicationsControls()
		{
			if (m_currentScale != null)
			{
				bool oldState = m_isLoading;
				m_isLoading = true;

				LoadListControl(lb_CMD_SC_GFMT, (SerialCommandList)m_currentScale["SC.GFMT"]);
				lb_CMD_SC_GFMT.SelectedIndex = lb_CMD_SC_GFMT.FindStringExact(m_currentScale["SC.GFMT"].ToString());

				LoadListControl(lb_CMD_SC_NFMT, (SerialCommandList)m_currentScale["SC.NFMT"]);
				lb_CMD_SC_NFMT.SelectedIndex = lb_CMD_SC_NFMT.FindStringExact(m_currentScale["SC.NFMT"].ToString());

				LoadListControl(lb_CMD_SC_SPFMT, (SerialCommandList)m_currentScale["SC.SPFMT"]);
				lb_CMD_SC_SPFMT.SelectedIndex = lb_CMD_SC_SPFMT.FindStringExact(m_currentScale["SC.SPFMT"].ToString());

				LoadListControl(lb_CMD_SC_PRNDEST, (SerialCommandList)m_currentScale["SC.PRNDEST"]);
				lb_CMD_SC_PRNDEST.SelectedIndex = lb_CMD_SC_PRNDEST.FindStringExact(m_currentScale["SC.PRNDEST"].ToString());

				LoadListControl(lb_CMD_SC_PRNDEST2, (SerialCommandList)m_currentScale["SC.PRNDEST2"]);
				lb_CMD_SC_PRNDEST2.SelectedIndex = lb_CMD_SC_PRNDEST2.FindStringExact(m_currentScale["SC.PRNDEST2"].ToString());

				LoadListControl(lb_CMD_SC_SFMT, (SerialCommandList)m_currentScale["SC.SFMT"]);
				lb_CMD_SC_SFMT.SelectedIndex = lb_CMD_SC_SFMT.FindStringExact(m_currentScale["SC.SFMT"].ToString());

				LoadListControl(lb_CMD_SC_STREAM, (SerialCommandList)m_currentScale["SC.STREAM"]);
				lb_CMD_SC_STREAM.SelectedIndex = lb_CMD_SC_STREAM.FindStringExact(m_currentScale["SC.STREAM"].ToString());

				LoadListControl(lb_CMD_SC_STREAM2, (SerialCommandList)m_currentScale["SC.STREAM2"]);
				lb_CMD_SC_STREAM2.SelectedIndex = lb_CMD_SC_STREAM2.FindStringExact(m_currentScale["SC.STREAM2"].ToString());

				LoadListControl(lb_CMD_SC_PFMT, (SerialCommandList)m_currentScale["SC.PFMT"]);
				lb_CMD_SC_PFMT.SelectedIndex = lb_CMD_SC_PFMT.FindStringExact(m_currentScale["SC.PFMT"].ToString());

				m_isLoading = oldState;
			}
		}
		/// <summary>
		/// Each communications list writes its own key back through the shared list helper; the key
		/// must match the one used in LoadCommunicationsControls.
		/// </summary>
		private void lb_CMD_SC_GFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.GFMT");
		}
		private void lb_CMD_SC_NFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.NFMT");
		}

		private void lb_CMD_SC_SPFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.SPFMT");
		}

		private void lb_CMD_SC_PRNDEST_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.PRNDEST");
		}

		private void lb_CMD_SC_PRNDEST2_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.PRNDEST2");
		}

		private void lb_CMD_SC_SFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.SFMT");
		}

		private void lb_CMD_SC_STREAM_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.STREAM");
		}

		private void lb_CMD_SC_STREAM2_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.STREAM2");
		}

		private void lb_CMD_SC_PFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "SC.PFMT");
		}
		#endregion

		#region Diagnostics

		/// <summary>
		/// For "#5" scales disables the diagnostics tab and clears its check boxes and text boxes;
		/// otherwise fills them and recomputes the weight labels.
		/// </summary>
		private void LoadDiagnosticControls()
		{
			if (m_currentScale != null)
			{
				bool oldState = m_isLoading;
				m_isLoading = true;
				if (m_currentScale.CommandSuffix == "#5")
				{
					tc_Diagnostics.Enabled = false;

					cb_CMD_DIA_DRIFT.Checked = false;
					tb_CMD_DIA_DRIFT_RANGE.Text = string.Empty;
					tb_CMD_DIA_DRIFT_THRESH.Text = string.Empty;
					tb_CMD_DIA_DRIFT_TIME.Text = string.Empty;
					
					cb_CMD_DIA_ZREF.Checked = false;
					tb_CMD_DIA_ZREF_RANGE.Text = string.Empty;
					tb_CMD_DIA_ZREF_THRESH.Text = string.Empty;
					tb_CMD_DIA_ZREF_TIME.Text = string.Empty;
					
					cb_CMD_DIA_UNBAL.Checked = false;
					tb_CMD_DIA_UNBAL_RANGE.Text = string.Empty;
					tb_CMD_DIA_UNBAL_THRESH.Text = string.Empty;
					
					cb_CMD_DIA_NOISE.Checked = false;
					tb_CMD_DIA_NOISE_THRESH.Text = string.Empty;
					tb_CMD_DIA_NOISE_TIME.Text = string.Empty;
					
					tb_CMD_DIA_OVERLOAD.Text = string.Empty;
					tb_CMD_DIA_UNDERLOAD.Text = string.Empty;
				}
				else
				{
					tc_Diagnostics.Enabled = true;

					// Ticked when MachineValue equals "ON" ignoring case, so "on" also ticks it;
					// any other value leaves it unticked.
					cb_CMD_DIA_DRIFT.Checked = String.Compare(((SerialCommandList)m_currentScale["SC.DIA.DRIFT"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
					tb_CMD_DIA_DRIFT_RANGE.Text = m_currentScale["SC.DIA.DRIFT.RANGE"].ToString(CultureInfo.CurrentCulture);
					tb_CMD_DIA_DRIFT_THRESH.Text = m_currentScale["SC.DIA.DRIFT.THRESH"].ToString(CultureInfo.CurrentCulture);
					tb_CMD_DIA_DRIFT_TIME.Text = m_currentScale["SC.DIA.DRIFT.TIME"].ToString(CultureInfo.CurrentCulture);


					cb_CMD_DIA_ZREF.Checked = String.Compare(((SerialCommandList)m_currentScale["SC.DIA.ZREF"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

					tb_CMD_DIA_ZREF_RANGE.Text = m_currentScale["SC.DIA.ZREF.RANGE"].ToString(CultureInfo.CurrentCulture);
					tb_CMD_DIA_ZREF_THRESH.Text = m_currentScale["SC.DIA.ZREF.THRESH"].ToString(CultureInfo.CurrentCulture);
					tb_CMD_DIA_ZREF_TIME.Text = m_currentScale["SC.DIA.ZREF.TIME"].ToString(CultureInfo.CurrentCulture);

					cb_CMD_DIA_UNBAL.Checked = String.Compare(((SerialCommandList)m_currentScale["SC.DIA.UNBAL"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
					tb_CMD_DIA_UNBAL_RANGE.Text = m_currentScale["SC.DIA.UNBAL.RANGE"].ToString(CultureInfo.CurrentCulture);
					tb_CMD_DIA_UNBAL_THRESH.Text = m_currentScale["SC.DIA.UNBAL.THRESH"].ToString(CultureInfo.CurrentCulture);


					cb_CMD_DIA_NOISE.Checked = String.Compare(((SerialCommandList)m_currentScale["SC.DIA.NOISE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
					tb_CMD_DIA_NOISE_THRESH.Text = m_currentScale["SC.DIA.NOISE.THRESH"].ToString(CultureInfo.CurrentCulture);
					tb_CMD_DIA_NOISE_TIME.Text = m_currentScale["SC.DIA.NOISE.TIME"].ToString(CultureInfo.CurrentCulture);


					// Overload and underload are shown as stored; no weight label is computed for
					// them.
					tb_CMD_DIA_OVERLOAD.Text = m_currentScale["SC.DIA.OVERLOAD"].ToString(CultureInfo.CurrentCulture);
					tb_CMD_DIA_UNDERLOAD.Text = m_currentScale["SC.DIA.UNDERLOAD"].ToString(CultureInfo.CurrentCulture);

					// Runs after the boxes are filled; the labels are computed from the stored
					// values, not from the box text.
					UpdateDiagnosticWeightValues();

				}

				m_isLoading = oldState;

			}
		}


		/// <summary>
		/// Turns a percentage of full capacity into weight text: capacity * percent / 100 with up
		/// to four decimals, followed by the primary unit in lower case. With CAPACITY 150, percent
		/// 2.5 gives "3.75" and percent 10 gives "15", each followed by the unit. Any failure
		/// reading capacity or unit empties the label instead of throwing.
		/// </summary>
		private void CalculateWeightValues(Label box, double percent)
		{
			try
			{
				double capacity = double.Parse(m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture));
				string units = ((SerialCommandList)m_currentScale["SC.PRI.UNITS"]).MachineValue.ToString(CultureInfo.CurrentCulture).ToLower();
				double val = (capacity * (percent * .01));
				box.Text = String.Format("{0:0.####} {1}", val, units);

			}
			catch
			{
				box.Text = "";
			}

		}

		private void UpdateDiagnosticWeightValues()
		{
			// Skipped for "#5" scales, whose diagnostics tab is cleared. Refreshes the six range
			// and threshold labels for drift, ZREF and UNBAL; noise and time values have no weight
			// label.
			if (m_currentScale != null && m_currentScale.CommandSuffix != "#5")
			{
				CalculateWeightValues(lb_CMD_DIA_DRIFT_RANGE_Weight, double.Parse(m_currentScale["SC.DIA.DRIFT.RANGE"].ToString(CultureInfo.CurrentCulture)));
				CalculateWeightValues(lb_CMD_DIA_DRIFT_THRESH_Weight, double.Parse(m_currentScale["SC.DIA.DRIFT.THRESH"].ToString(CultureInfo.CurrentCulture)));
				CalculateWeightValues(lb_CMD_DIA_ZREF_RANGE_Weight, double.Parse(m_currentScale["SC.DIA.ZREF.RANGE"].ToString(CultureInfo.CurrentCulture)));
				CalculateWeightValues(lb_CMD_DIA_ZREF_THRESH_Weight, double.Parse(m_currentScale["SC.DIA.ZREF.THRESH"].ToString(CultureInfo.CurrentCulture)));
				CalculateWeightValues(lb_CMD_DIA_UNBAL_RANGE_Weight, double.Parse(m_currentScale["SC.DIA.UNBAL.RANGE"].ToString(CultureInfo.CurrentCulture)));
				CalculateWeightValues(lb_CMD_DIA_UNBAL_THRESH_Weight, double.Parse(m_currentScale["SC.DIA.UNBAL.THRESH"].ToString(CultureInfo.CurrentCulture)));
			}
		}


		private void cb_CMD_DIA_DRIFT_CheckedChanged(object sender, EventArgs e)
		{
			// Stores the drift check box as ON or OFF under SC.DIA.DRIFT through the shared
			// helper.
			HandleCheckBoxChange_ON_OFF(sender as CheckBox, "SC.DIA.DRIFT");
		}

		private void tb_CMD_DIA_DRIFT_RANGE_TextChanged(object sender, EventArgs e)
		{
			// The value is passed to the double helper before the labels are recomputed, so the
			// labels read from the value after that helper has run.
			HandleDoubleTextChanged(sender as TextBox, "SC.DIA.DRIFT.RANGE");
			UpdateDiagnosticWeightValues();
		}

		private void tb_CMD_DIA_DRIFT_RANGE_Leave(object sender, EventArgs e)
		{
			// The labels are refreshed again after the leave helper, which is handed the same key.
			HandleValueLeave(sender as TextBox, "SC.DIA.DRIFT.RANGE");
			UpdateDiagnosticWeightValues();
		}

		private void tb_CMD_DIA_DRIFT_THRESH_TextChanged(object sender, EventArgs e)
		{
			// Same order as the range box: store through the double helper, then recompute the
			// labels.
			HandleDoubleTextChanged(sender as TextBox, "SC.DIA.DRIFT.THRESH");
			UpdateDiagnosticWeightValues();
		}

		private void tb_CMD_DIA_DRIFT_THRESH_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "SC.DIA.DRIFT.THRESH");
			UpdateDiagnosticWeightValues();
		}
		#endregion
	}
}
