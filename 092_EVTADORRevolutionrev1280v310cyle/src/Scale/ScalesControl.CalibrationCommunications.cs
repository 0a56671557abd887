/*
 * Fills the calibration, range or interval, communications and diagnostic controls from the scale
 * held in m_currentScale, reading and writing its settings through string keys, and pushes user
 * edits back into it. Each Load method saves m_isLoading, sets it true while it fills controls,
 * then restores the saved value, so the change handlers that test the flag ignore these updates.
 * When the scale's CommandSuffix is "#5", the calibration, range and diagnostic areas are blanked
 * and disabled instead of filled. List and text edits go to shared handlers with the control and
 * its key. The range capacity boxes parse and check their own values, and leaving a capacity box
 * or changing the split choice reloads the range controls from the stored values.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using Lassalle.Flow;

using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{
	public partial class ScalesControl : UserControl, EVTADOR.Revolution.Interfaces.IChildView, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IChildPrint, EVTADOR.Revolution.Interfaces.IClipboard, EVTADOR.Revolution.Interfaces.IChildSync
	{
		/// <summary>
		/// Does nothing when no scale is selected. Otherwise it either blanks the calibration
		/// fields or copies every calibration key into its control.
		/// </summary>
		private void LoadCalibrationControls()
		{
			if (this.m_currentScale != null)
			{
				// Restoring the saved value rather than writing false keeps the flag set when this
				// runs inside another load, so handlers keep skipping until the outermost load
				// ends.
				bool loadState = m_isLoading;
				m_isLoading = true;

				// check calibration type command string
				if (this.m_currentScale.CommandSuffix == "#5")
				{
					// For this suffix the type, zero, span and value fields are disabled and
					// blanked, while the linearization boxes and sample text keep whatever they
					// last showed.
					EnableCalibrationControls(false);

					cb_CMD_SC_CALTYPE.Text = string.Empty;

					this.wZero.Text = string.Empty;
					this.wSpan.Text = string.Empty;
					this.wVal.Text = string.Empty;
				}
				else
				{
					EnableCalibrationControls(true);

					// The combo is filled from the SerialCommandList under the key, then the entry
					// whose text exactly matches the current value is selected; with no match
					// FindStringExact returns -1 and nothing is selected.
					LoadListControl(cb_CMD_SC_CALTYPE, (SerialCommandList) this.m_currentScale["IQ3.SC.CALTYPE"]);
					cb_CMD_SC_CALTYPE.SelectedIndex = cb_CMD_SC_CALTYPE.FindStringExact(this.m_currentScale["IQ3.SC.CALTYPE"].ToString());

					// Setting Text raises the TextChanged handlers below, which is why m_isLoading
					// is already true at this point.
					this.wZero.Text = this.m_currentScale["IQ3.SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
					this.wSpan.Text = this.m_currentScale["IQ3.SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
					this.wVal.Text = this.m_currentScale["IQ3.SC.WVAL"].ToString(CultureInfo.CurrentCulture);

					// Weight boxes take keys V1 to V5 and count boxes F1 to F5, matched by the
					// number in each key.
					this.linWeight1.Text = this.m_currentScale["IQ3.SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
					this.linWeight2.Text = this.m_currentScale["IQ3.SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
					this.linWeight3.Text = this.m_currentScale["IQ3.SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
					this.linWeight4.Text = this.m_currentScale["IQ3.SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
					this.linWeight5.Text = this.m_currentScale["IQ3.SC.WLIN.V5"].ToString(CultureInfo.CurrentCulture);

					this.linCount1.Text = this.m_currentScale["IQ3.SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
					this.linCount2.Text = this.m_currentScale["IQ3.SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
					this.linCount3.Text = this.m_currentScale["IQ3.SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
					this.linCount4.Text = this.m_currentScale["IQ3.SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);
					this.linCount5.Text = this.m_currentScale["IQ3.SC.WLIN.F5"].ToString(CultureInfo.CurrentCulture);

					// add all sample values
					tb_SampleValues.Text = "";
					// SAMPLE0 through SAMPLE24, 25 values, are built into one string with one
					// "SAMPLEn: value" line each and assigned once; CRLF is the break a multiline
					// TextBox shows as a new line.
					StringBuilder sb = new StringBuilder();

					sb.Append(string.Format("SAMPLE0: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE0"]));
					sb.Append(string.Format("SAMPLE1: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE1"]));
					sb.Append(string.Format("SAMPLE2: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE2"]));
					sb.Append(string.Format("SAMPLE3: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE3"]));
					sb.Append(string.Format("SAMPLE4: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE4"]));
					sb.Append(string.Format("SAMPLE5: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE5"]));
					sb.Append(string.Format("SAMPLE6: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE6"]));
					sb.Append(string.Format("SAMPLE7: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE7"]));
					sb.Append(string.Format("SAMPLE8: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE8"]));
					sb.Append(string.Format("SAMPLE9: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE9"]));
					sb.Append(string.Format("SAMPLE10: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE10"]));
					sb.Append(string.Format("SAMPLE11: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE11"]));
					sb.Append(string.Format("SAMPLE12: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE12"]));
					sb.Append(string.Format("SAMPLE13: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE13"]));
					sb.Append(string.Format("SAMPLE14: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE14"]));
					sb.Append(string.Format("SAMPLE15: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE15"]));
					sb.Append(string.Format("SAMPLE16: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE16"]));
					sb.Append(string.Format("SAMPLE17: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE17"]));
					sb.Append(string.Format("SAMPLE18: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE18"]));
					sb.Append(string.Format("SAMPLE19: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE19"]));
					sb.Append(string.Format("SAMPLE20: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE20"]));
					sb.Append(string.Format("SAMPLE21: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE21"]));
					sb.Append(string.Format("SAMPLE22: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE22"]));
					sb.Append(string.Format("SAMPLE23: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE23"]));
					sb.Append(string.Format("SAMPLE24: {0}\r\n", this.m_currentScale["IQ3.SC.SAMPLE24"]));

					tb_SampleValues.Text = sb.ToString();
				}

				// Restore the caller's flag so a load nested in another load leaves it set.
				m_isLoading = loadState;
			}
		}
		/// <summary>
		/// Selection changes pass the combo and its key to the shared list handler.
		/// </summary>
		private void cb_CMD_SC_CALTYPE_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.CALTYPE");
		}

		/// <summary>
		/// Zero and span text goes through the integer text handler and the value box through the
		/// double one, while leaving any of the three goes through HandleValueLeave with the same
		/// key.
		/// </summary>
		private void wZero_Leave(object sender, System.EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SC.LC.CD");
		}

		private void wZero_TextChanged(object sender, System.EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.LC.CD");
		}

		private void wVal_Leave(object sender, System.EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SC.WVAL");
		}

		private void wVal_TextChanged(object sender, System.EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.SC.WVAL");
		}

		private void wSpan_Leave(object sender, System.EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.SC.LC.CW");
		}

		private void wSpan_TextChanged(object sender, System.EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "IQ3.SC.LC.CW");
		}

		/// <summary>
		/// Fills the split list and the low and mid range rows; the high range or interval is the
		/// scale capacity. This is also the reload path after a split change or after leaving a
		/// capacity box.
		/// </summary>
		private void LoadMrmiControls()
		{
			if (this.m_currentScale != null)
			{
				bool loadState = m_isLoading;
				m_isLoading = true;

				if (this.m_currentScale.CommandSuffix == "#5")
				{
					// With the "#5" suffix the split list is disabled and emptied, and all range
					// controls are cleared.
					this.splitList_orig.Enabled = false;
					this.splitList_orig.Items.Clear();

					ClearMRMIControls();
				}
				else
				{
					// Labels are set first so the wording matches the split value stored now.
					updateRangeIntervalText();

					// RANGE2 is parsed up front so the two- or three-range choice can be made
					// below; its ToString text is read back in the current culture.
					double range2 = double.Parse(this.m_currentScale["IQ3.SC.RANGE2"].ToString());
					string r1fmt = this.m_currentScale["IQ3.SC.RANGE1.FMT"].ToString();
					string r2fmt = this.m_currentScale["IQ3.SC.RANGE2.FMT"].ToString();
					
					this.splitList_orig.Enabled = true;
					// Setting the selection raises splitList_SelectedIndexChanged, and its reload
					// is skipped because m_isLoading is set, so this method does not call itself
					// again.
					LoadListControl(this.splitList_orig, (SerialCommandList) this.m_currentScale["IQ3.SC.SPLIT"]);
					this.splitList_orig.SelectedIndex = this.splitList_orig.FindStringExact(this.m_currentScale["IQ3.SC.SPLIT"].ToString());
					
					// Any split value other than exactly "OFF" fills both range rows; "OFF" clears
					// them.
					if (((SerialCommandList) this.m_currentScale["IQ3.SC.SPLIT"]).MachineValue != "OFF")
					{
						this.lowRangeCapacity.Text = this.m_currentScale["IQ3.SC.RANGE1"].ToString();
						LoadListControl(this.lowRangeDisplayDivList, ScaleData.DisplayDivisions);
						// The decimal entry is found by replacing the selected division text
						// inside the format string with "8". string.Replace throws on a null or
						// empty search string, so the division text returned here must be
						// non-empty.
						string selectedR1Div = this.getSelectedDisplayDivisions(this.lowRangeDisplayDivList, r1fmt);
						this.lowRangeDisplayDivList.SelectedIndex = this.lowRangeDisplayDivList.FindStringExact(selectedR1Div);
					
						LoadListControl(this.lowRangeDecimalList, ScaleData.DecimalPoints);
						this.lowRangeDecimalList.SelectedIndex = this.lowRangeDecimalList.FindStringExact(r1fmt.Replace(selectedR1Div, "8"));

						// The mid row repeats the low row's steps using RANGE2 and its format.
						this.midRangeCapacity.Text = this.m_currentScale["IQ3.SC.RANGE2"].ToString();
						LoadListControl(this.midRangeDisplayDivList, ScaleData.DisplayDivisions);
						string selectedR2Div = this.getSelectedDisplayDivisions(this.midRangeDisplayDivList, r2fmt);
						this.midRangeDisplayDivList.SelectedIndex = this.midRangeDisplayDivList.FindStringExact(selectedR2Div);
					
						LoadListControl(this.midRangeDecimalList, ScaleData.DecimalPoints);
						this.midRangeDecimalList.SelectedIndex = this.midRangeDecimalList.FindStringExact(r2fmt.Replace(selectedR2Div, "8"));

						this.radioButton_MRMI_2Range.Enabled = this.radioButton_MRMI_3Range.Enabled = true;
						this.panel_RangeLow.Enabled = true;

						// A nonzero mid capacity means three ranges. For example, RANGE2 = 0
						// checks two ranges and disables the mid panel, and RANGE2 = 50 checks
						// three and enables it.
						if (range2 != 0.0)
						{
							this.panel_RangeMid.Enabled = true;
							this.radioButton_MRMI_3Range.Checked = true;
						}
						else
						{
							this.panel_RangeMid.Enabled = false;
							this.radioButton_MRMI_2Range.Checked = true;
						}
					}
					else
					{
						this.ClearMRMIControls();
					}
				}

				m_isLoading = loadState;
			}
		}

		/// <summary>
		/// Only an exact, case-sensitive "MULTIINTERVAL" split value gives interval wording; any
		/// other value, "OFF" included, gives range wording.
		/// </summary>
		private void updateRangeIntervalText()
		{
			if (((SerialCommandList)this.m_currentScale["IQ3.SC.SPLIT"]).MachineValue == "MULTIINTERVAL")
			{
				this.lbl_SelectRanges.Text = "Select Number of Intervals";
				this.radioButton_MRMI_2Range.Text = "2 - Intervals";
				this.radioButton_MRMI_3Range.Text = "3 - Intervals";
				this.lbl_LowRange.Text = "Low Interval";
				this.lbl_MidRange.Text = "Mid Interval";
				this.label28.Text = "Note:  Scale Capacity defines the High Interval.";
			}
			else
			{
				this.lbl_SelectRanges.Text = "Select Number of Ranges";
				this.radioButton_MRMI_2Range.Text = "2 - Ranges";
				this.radioButton_MRMI_3Range.Text = "3 - Ranges";
				this.lbl_LowRange.Text = "Low Range";
				this.lbl_MidRange.Text = "Mid Range";
				this.label28.Text = "Note:  Scale Capacity defines the High Range.";
			}
		}

		/// <summary>
		/// Passes the new split choice on, then rebuilds the range controls to match it. The reload
		/// is skipped while loading, which stops LoadMrmiControls from re-entering itself when it
		/// sets this list's selection.
		/// </summary>
		private void splitList_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.SPLIT");

			if (!m_isLoading)
			{
				this.LoadMrmiControls();
			}
		}

		/// <summary>
		/// Ignored while loading or with no scale, so programmatic text changes are not written
		/// back.
		/// </summary>
		private void midRangeCapacity_TextChanged(object sender, EventArgs e)
		{
			if (!(this.m_isLoading || this.m_currentScale == null))
			{
				TextBox txtBox = sender as TextBox;

				if (txtBox != null)
				{
					try 
					{
						// RANGE2 is stored before it is checked, so an out-of-order value is kept
						// and only flagged. A parse failure, such as empty or non-numeric text,
						// jumps to the catch and leaves RANGE2 unchanged.
						m_currentScale["IQ3.SC.RANGE2"].Value = double.Parse(txtBox.Text, CultureInfo.CurrentCulture);

						if (this.ValidateMidRangeCapacity())
						{
							// Both boxes' errors are cleared because each check compares low
							// against mid, so fixing one box can also make the other valid.
							this.clearErrors();
						}
						else
						{
							this.ErrorProvider1.SetError(txtBox, "Mid Range must be greater than low range and less than scale capacity");
						}
					}
					catch
					{
						// Also reached if the validation's own parsing of the stored values
						// throws.
						this.ErrorProvider1.SetError(txtBox, "Value out of range");
					}
				}
			}
		}

		/// <summary>
		/// Runs only when both lists show text. The decimal and division texts are combined by
		/// ScaleData.GetRangeFormatString into RANGE2.FMT. There is no m_isLoading test, so
		/// selections made during LoadMrmiControls also rewrite the format from whatever both lists
		/// show at that moment, and cleared lists write nothing.
		/// </summary>
		private void midRangeDecimalList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.m_currentScale != null && this.midRangeDecimalList.Text != string.Empty && this.midRangeDisplayDivList.Text != string.Empty)
			{
				this.m_currentScale["IQ3.SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(this.midRangeDecimalList.Text, this.midRangeDisplayDivList.Text);
			}
		}

		/// <summary>
		/// Same write as the decimal handler, so changing either list rebuilds the whole mid
		/// format.
		/// </summary>
		private void midRangeDisplayDivList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.m_currentScale != null && this.midRangeDecimalList.Text != string.Empty && this.midRangeDisplayDivList.Text != string.Empty)
			{
				this.m_currentScale["IQ3.SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(this.midRangeDecimalList.Text, this.midRangeDisplayDivList.Text);
			}
		}

		/// <summary>
		/// Mirrors the mid handler for RANGE1: it stores first, then checks and flags.
		/// </summary>
		private void lowRangeCapacity_TextChanged(object sender, EventArgs e)
		{
			if (!(this.m_isLoading || this.m_currentScale == null))
			{
				TextBox txtBox = sender as TextBox;

				if (txtBox != null)
				{
					try 
					{
						// A parse failure here also leaves RANGE1 unchanged and shows "Value out
						// of range".
						m_currentScale["IQ3.SC.RANGE1"].Value = double.Parse(txtBox.Text, CultureInfo.CurrentCulture);

						if (this.ValidateLowRangeCapacity())
						{
							this.clearErrors();
						}
						else
						{
							this.ErrorProvider1.SetError(txtBox, "Low Range must be less than mid range and scale capacities");
						}
					}
					catch
					{
						this.ErrorProvider1.SetError(txtBox, "Value out of range");
					}
				}
			}
		}

		/// <summary>
		/// Both low lists must show text before RANGE1.FMT is rebuilt from them.
		/// </summary>
		private void lowRangeDecimalList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.m_currentScale != null && this.lowRangeDecimalList.Text != string.Empty && this.lowRangeDisplayDivList.Text != string.Empty)
			{
				this.m_currentScale["IQ3.SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(this.lowRangeDecimalList.Text, this.lowRangeDisplayDivList.Text);
			}
		}

		/// <summary>
		/// Same write as the low decimal handler.
		/// </summary>
		private void lowRangeDisplayDivList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.m_currentScale != null && this.lowRangeDecimalList.Text != string.Empty && this.lowRangeDisplayDivList.Text != string.Empty)
			{
				this.m_currentScale["IQ3.SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(this.lowRangeDecimalList.Text, this.lowRangeDisplayDivList.Text);
			}
		}

		/// <summary>
		/// Low is invalid when it reaches capacity, or when a mid range exists and low reaches it.
		/// With capacity 100: low 60 and mid 0 is valid; low 60 and mid 50 is invalid; low 100 is
		/// always invalid.
		/// </summary>
		private bool ValidateLowRangeCapacity()
		{
			bool isValid = true;

			double r1 = double.Parse(this.m_currentScale["IQ3.SC.RANGE1"].ToString());
			double r2 = double.Parse(this.m_currentScale["IQ3.SC.RANGE2"].ToString());
			double capacity = double.Parse(this.m_currentScale["IQ3.SC.CAPACITY"].ToString());

			// r2 == 0.0 means no mid range, so only the capacity limit applies then.
			if (r1 >= capacity || (r1 >= r2 && r2 != 0.0))
			{
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Mid must lie strictly between low and capacity, and zero always passes as the two-range
		/// case. With low 30 and capacity 100: 50 is valid, 20 and 100 are invalid, and 0 is valid.
		/// </summary>
		private bool ValidateMidRangeCapacity()
		{
			bool isValid = true;

			double r1 = double.Parse(this.m_currentScale["IQ3.SC.RANGE1"].ToString());
			double r2 = double.Parse(this.m_currentScale["IQ3.SC.RANGE2"].ToString());
			double capacity = double.Parse(this.m_currentScale["IQ3.SC.CAPACITY"].ToString());

			if (r2 != 0.0 && (r2 <= r1 || r2 >= capacity))
			{
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// An empty message removes each box's error icon.
		/// </summary>
		private void clearErrors()
		{
			this.ErrorProvider1.SetError(this.lowRangeCapacity, "");
			this.ErrorProvider1.SetError(this.midRangeCapacity, "");
		}

		/// <summary>
		/// Both callers run it inside LoadMrmiControls while m_isLoading is true, so blanking the
		/// capacity boxes and unchecking the radios does not trigger the edit handlers' writes.
		/// Emptied lists have empty Text, so the format handlers write nothing either.
		/// </summary>
		private void ClearMRMIControls()
		{
			this.panel_RangeLow.Enabled = this.panel_RangeMid.Enabled = false;
			this.radioButton_MRMI_2Range.Enabled = this.radioButton_MRMI_3Range.Enabled = false;

			this.midRangeCapacity.Text = string.Empty;
			this.midRangeDecimalList.Items.Clear();
			this.midRangeDisplayDivList.Items.Clear();

			this.lowRangeCapacity.Text = string.Empty;
			this.lowRangeDecimalList.Items.Clear();
			this.lowRangeDisplayDivList.Items.Clear();

			this.radioButton_MRMI_2Range.Checked = false;
			this.radioButton_MRMI_3Range.Checked = false;
		}

		/// <summary>
		/// Redraws all range controls from stored values. A box whose text failed to parse then
		/// shows the stored number again, and a stored RANGE2 of 0 switches the choice to two
		/// ranges.
		/// </summary>
		private void RangeCapacity_Leave(object sender, System.EventArgs e)
		{
			this.LoadMrmiControls();
		}

		/// <summary>
		/// Skipped while loading, so radio changes made by LoadMrmiControls do not overwrite
		/// RANGE2.
		/// </summary>
		private void MRMINumberChanged_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				if (this.radioButton_MRMI_3Range.Checked)
				{
					this.panel_RangeMid.Enabled = true;
				}
				else
				{
					// Writing "0" runs midRangeCapacity_TextChanged, which stores RANGE2 = 0, the
					// value LoadMrmiControls reads as two ranges.
					this.midRangeCapacity.Text = "0";
					this.panel_RangeMid.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Unlike the other loads, there is no suffix check here. Each of the nine lists is filled
		/// from its SerialCommandList and then selected by exact text match, and nothing is
		/// selected when no entry matches.
		/// </summary>
		private void LoadCommunicationsControls()
		{
			if (this.m_currentScale != null)
			{
				bool loadState = m_isLoading;
				m_isLoading =  true;

				LoadListControl(this.lb_CMD_SC_GFMT, (SerialCommandList) this.m_currentScale["IQ3.SC.GFMT"]);
				this.lb_CMD_SC_GFMT.SelectedIndex = this.lb_CMD_SC_GFMT.FindStringExact(this.m_currentScale["IQ3.SC.GFMT"].ToString());

				LoadListControl(this.lb_CMD_SC_NFMT, (SerialCommandList) this.m_currentScale["IQ3.SC.NFMT"]);
				this.lb_CMD_SC_NFMT.SelectedIndex = this.lb_CMD_SC_NFMT.FindStringExact(this.m_currentScale["IQ3.SC.NFMT"].ToString());

				LoadListControl(this.lb_CMD_SC_SPFMT, (SerialCommandList) this.m_currentScale["IQ3.SC.SPFMT"]);
				this.lb_CMD_SC_SPFMT.SelectedIndex = this.lb_CMD_SC_SPFMT.FindStringExact(this.m_currentScale["IQ3.SC.SPFMT"].ToString());
				
				LoadListControl(this.lb_CMD_SC_PRNDEST, (SerialCommandList) this.m_currentScale["IQ3.SC.PRNDEST"]);
				this.lb_CMD_SC_PRNDEST.SelectedIndex = this.lb_CMD_SC_PRNDEST.FindStringExact(this.m_currentScale["IQ3.SC.PRNDEST"].ToString());

				LoadListControl(this.lb_CMD_SC_PRNDEST2, (SerialCommandList) this.m_currentScale["IQ3.SC.PRNDEST2"]);
				this.lb_CMD_SC_PRNDEST2.SelectedIndex = this.lb_CMD_SC_PRNDEST2.FindStringExact(this.m_currentScale["IQ3.SC.PRNDEST2"].ToString());

				LoadListControl(this.lb_CMD_SC_SFMT, (SerialCommandList) this.m_currentScale["IQ3.SC.SFMT"]);
				this.lb_CMD_SC_SFMT.SelectedIndex = this.lb_CMD_SC_SFMT.FindStringExact(this.m_currentScale["IQ3.SC.SFMT"].ToString());

				LoadListControl(this.lb_CMD_SC_STREAM, (SerialCommandList) this.m_currentScale["IQ3.SC.STREAM"]);
				this.lb_CMD_SC_STREAM.SelectedIndex = this.lb_CMD_SC_STREAM.FindStringExact(this.m_currentScale["IQ3.SC.STREAM"].ToString());

				LoadListControl(this.lb_CMD_SC_STREAM2, (SerialCommandList) this.m_currentScale["IQ3.SC.STREAM2"]);
				this.lb_CMD_SC_STREAM2.SelectedIndex = this.lb_CMD_SC_STREAM2.FindStringExact(this.m_currentScale["IQ3.SC.STREAM2"].ToString());

				LoadListControl(this.lb_CMD_SC_PFMT, (SerialCommandList) this.m_currentScale["IQ3.SC.PFMT"]);
				this.lb_CMD_SC_PFMT.SelectedIndex = this.lb_CMD_SC_PFMT.FindStringExact(this.m_currentScale["IQ3.SC.PFMT"].ToString());

				m_isLoading = loadState;
			}
		}

		/// <summary>
		/// Each communications list passes its control and key to the shared list handler.
		/// </summary>
		private void lb_CMD_SC_GFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.GFMT");
		}

		private void lb_CMD_SC_NFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.NFMT");
		}
		
		private void lb_CMD_SC_SPFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.SPFMT");
		}

		private void lb_CMD_SC_PRNDEST_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.PRNDEST");
		}

		private void lb_CMD_SC_PRNDEST2_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.PRNDEST2");
		}

		private void lb_CMD_SC_SFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.SFMT");
		}

		private void lb_CMD_SC_STREAM_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.STREAM");
		}

		private void lb_CMD_SC_STREAM2_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.STREAM2");
		}

		private void lb_CMD_SC_PFMT_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "IQ3.SC.PFMT");
		}

		/// <summary>
		/// Fills or blanks the diagnostic checkboxes and fields under the same flag and suffix
		/// rules as the calibration load.
		/// </summary>
		private void LoadDiagnosticControls()
		{
			if (this.m_currentScale != null)
			{
				bool loadState = m_isLoading;
				m_isLoading = true;

				// disable the tab if the command suffix is #5
				if (this.m_currentScale.CommandSuffix == "#5")
				{
					// The whole diagnostics control is disabled and every field reset, so no stale
					// values show for this suffix.
					this.tc_Diagnostics.Enabled = false;

					this.cb_CMD_DIA_DRIFT.Checked = false;
					this.tb_CMD_DIA_DRIFT_RANGE.Text = string.Empty;
					this.tb_CMD_DIA_DRIFT_THRESH.Text = string.Empty;
					this.tb_CMD_DIA_DRIFT_TIME.Text = string.Empty;

					this.cb_CMD_DIA_ZREF.Checked = false;
					this.tb_CMD_DIA_ZREF_RANGE.Text = string.Empty;
					this.tb_CMD_DIA_ZREF_THRESH.Text = string.Empty;
					this.tb_CMD_DIA_ZREF_TIME.Text = string.Empty;

					this.cb_CMD_DIA_UNBAL.Checked = false;
					this.tb_CMD_DIA_UNBAL_RANGE.Text = string.Empty;
					this.tb_CMD_DIA_UNBAL_THRESH.Text = string.Empty;

					this.cb_CMD_DIA_NOISE.Checked = false;
					this.tb_CMD_DIA_NOISE_THRESH.Text = string.Empty;
					this.tb_CMD_DIA_NOISE_TIME.Text = string.Empty;

					this.tb_CMD_DIA_OVERLOAD.Text = string.Empty;
					this.tb_CMD_DIA_UNDERLOAD.Text = string.Empty;
				}
				else
				{
					this.tc_Diagnostics.Enabled = true;
				
					// A checkbox is checked when the MachineValue equals "ON" ignoring case, so
					// "on" and "On" check it, while "OFF" or any other text leaves it unchecked.
					this.cb_CMD_DIA_DRIFT.Checked = string.Compare(((SerialCommandList) this.m_currentScale["IQ3.SC.DIA.DRIFT"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0 ? true : false;
					this.tb_CMD_DIA_DRIFT_RANGE.Text = this.m_currentScale["IQ3.SC.DIA.DRIFT.RANGE"].ToString(CultureInfo.CurrentCulture);
					this.tb_CMD_DIA_DRIFT_THRESH.Text = this.m_currentScale["IQ3.SC.DIA.DRIFT.THRESH"].ToString(CultureInfo.CurrentCulture);
					this.tb_CMD_DIA_DRIFT_TIME.Text = this.m_currentScale["IQ3.SC.DIA.DRIFT.TIME"].ToString(CultureInfo.CurrentCulture);

					this.cb_CMD_DIA_ZREF.Checked = string.Compare(((SerialCommandList) this.m_currentScale["IQ3.SC.DIA.ZREF"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0 ? true : false;
					this.tb_CMD_DIA_ZREF_RANGE.Text = this.m_currentScale["IQ3.SC.DIA.ZREF.RANGE"].ToString(CultureInfo.CurrentCulture);
					this.tb_CMD_DIA_ZREF_THRESH.Text = this.m_currentScale["IQ3.SC.DIA.ZREF.THRESH"].ToString(CultureInfo.CurrentCulture);
					this.tb_CMD_DIA_ZREF_TIME.Text = this.m_currentScale["IQ3.SC.DIA.ZREF.TIME"].ToString(CultureInfo.CurrentCulture);

					this.cb_CMD_DIA_UNBAL.Checked = string.Compare(((SerialCommandList) this.m_currentScale["IQ3.SC.DIA.UNBAL"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0 ? true : false;
					this.tb_CMD_DIA_UNBAL_RANGE.Text = this.m_currentScale["IQ3.SC.DIA.UNBAL.RANGE"].ToString(CultureInfo.CurrentCulture);
					this.tb_CMD_DIA_UNBAL_THRESH.Text = this.m_currentScale["IQ3.SC.DIA.UNBAL.THRESH"].ToString(CultureInfo.CurrentCulture);

					this.cb_CMD_DIA_NOISE.Checked = string.Compare(((SerialCommandList) this.m_currentScale["IQ3.SC.DIA.NOISE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0 ? true : false; ;
					this.tb_CMD_DIA_NOISE_THRESH.Text = this.m_currentScale["IQ3.SC.DIA.NOISE.THRESH"].ToString(CultureInfo.CurrentCulture);
					this.tb_CMD_DIA_NOISE_TIME.Text = this.m_currentScale["IQ3.SC.DIA.NOISE.TIME"].ToString(CultureInfo.CurrentCulture);

					this.tb_CMD_DIA_OVERLOAD.Text = this.m_currentScale["IQ3.SC.DIA.OVERLOAD"].ToString(CultureInfo.CurrentCulture);
					this.tb_CMD_DIA_UNDERLOAD.Text = this.m_currentScale["IQ3.SC.DIA.UNDERLOAD"].ToString(CultureInfo.CurrentCulture);

					// Runs only in this branch, after every diagnostic field has been filled.
					this.UpdateDiagnosticWeightValues();
				}

				m_isLoading = loadState;
			}
		}

		/// <summary>
		/// Writes into the label the weight that is the given percentage of the scale capacity,
		/// followed by the lowercased primary units.
		/// </summary>
		private void CalculateWeightValues(Label box, double percent)
		{
			try
			{
				double capacity = double.Parse(this.m_currentScale["IQ3.SC.CAPACITY"].ToString(CultureInfo.CurrentCulture));
				string units = ((SerialCommandList) this.m_currentScale["IQ3.SC.PRI.UNITS"]).MachineValue.ToString(CultureInfo.CurrentCulture).ToLower();

				// For example, capacity 500 and percent 12.5 give 500 × 0.125 = 62.5; with units
				// "KG" the label reads "62.5 kg". The format keeps at most four decimals, so a
				// third of one shows as 0.3333.
				double weight = capacity * (percent * 0.01);

				box.Text = string.Format("{0:0.####} {1}", weight, units);
			}
			catch
			{
				// Any failure, such as an unparsable capacity or a missing units value, leaves the
				// label empty instead of showing a partial value.
				box.Text = "";
			}
		}
	}
}
