// From 033_EVTADORRevolutionrev820v314/src/Scale/ScalesControl.EventHandlers.cs, namespace renamed; the 720 has no temperature scales or scale visibility setting, so their branches and handler are left out.
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using EVTADOR.Revolution.Interfaces ;
using EVTADOR.Revolution.Library ;
using EVTADOR.Revolution.rev720.Base ;

namespace EVTADOR.Revolution.rev720.Scale
{
	public partial class ScalesControl : System.Windows.Forms.UserControl, EVTADOR.Revolution.Interfaces.IChildView, IReloadDefaults,
		IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
		/// <summary>
		/// Shows primary capacity as graduations times primary display division times the factor
		/// from the primary decimal point choice, formatted with that many decimals in the current
		/// culture. Example: graduations "10000", division "5" and decimal point "888.88" give
		/// 10000 × 5 × 0.01 = 500, shown as "500.00" with N2. Does nothing while m_isLoading is
		/// true, so the label keeps its old text until a later call.
		/// </summary>
		private void CalculateCapacities()
		{
			if (!m_isLoading)
			{
				double decimalPointValue = 1;
				string decimalPlaces = "";
				double capacity = 0;

				// Runs outside the try, so only the number parsing and formatting below are
				// guarded.
				ParseDecimalPointInfo(this.lstPriDecPoint.Text, ref decimalPlaces, ref decimalPointValue);

				try
				{
					// Both fields are parsed as whole numbers in the current culture, so text like
					// "", "abc" or "2.5" throws and lands in the catch.
					capacity = Int32.Parse(this.txtGraduations.Text, CultureInfo.CurrentCulture) * 
						Int32.Parse(this.lstPriDspDiv.Text, CultureInfo.CurrentCulture) * decimalPointValue;
					this.lblPrimaryCapacity.Text = String.Format("{0:N" + decimalPlaces + "}", capacity );
				}
				catch
				{
					// Any parse or format failure blanks the label rather than leaving a stale
					// capacity on screen.
					this.lblPrimaryCapacity.Text = "";
				}
			}
		}

		/// <summary>
		/// Turns a decimal point list entry into a format precision string and a capacity factor,
		/// both returned through ref. Example: "888.88" has its dot at index 3 of 6 characters,
		/// giving precision "2" and factor 0.01; "8880" gives "0" and 10; "88800" gives "0" and
		/// 100; "888" gives "0" and 1.
		/// </summary>
		private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
		{
			int decimalPointLocation = decimalPointSelection.IndexOf(".", 0);
			if (decimalPointLocation == -1)
			{
				displayedPrecision = "0";
				
				// The "00" test has to come before the "0" test, since any text ending in "00"
				// also ends in "0" and would otherwise get 10.
				if (decimalPointSelection.EndsWith("00"))
				{
					decimalMultiplier = 100;
					return;
				}
				else if (decimalPointSelection.EndsWith("0"))
				{
					decimalMultiplier = 10;
					return;
				}
				decimalMultiplier = 1;
			}
			else
			{
				// Counts the characters after the first dot; a trailing dot counts 0, giving
				// precision "0" and factor 1.
				int length = decimalPointSelection.Length - decimalPointLocation - 1;

				displayedPrecision = length.ToString();
				decimalMultiplier = Math.Pow(10, -length);
			}
		}

		/// <summary>
		/// Opens the configuration dialog for the selected scale, then rereads that scale from
		/// m_scales whatever the dialog returned, relabels the list item and refreshes the tab
		/// controls and capacity.
		/// </summary>
		private void ShowConfigureScale()
		{
			// The context menu is disabled with no selection, but a double click on empty space
			// can still reach this method.
			if (this.itemsList.SelectedItems.Count == 0 )
			{
				return;
			}

			// The item's Tag holds the key string m_scales uses for the scale; the dialog is
			// disposed when the using block ends.
			using ( ScaleConfigurationForm dlg = new ScaleConfigurationForm(m_scales, (string)(itemsList.SelectedItems[0].Tag) ) )
			{
				dlg.ShowDialog(this);
			}
			// Get the current scale information.
			ScaleData scale = m_scales.GetScaleData((string)(itemsList.SelectedItems[0].Tag));

			// Update the display
			this.itemsList.SelectedItems[0].Text = "Scale " + scale.CommandSuffix + " [" + scale.ScaleType.ToString() + "]";
			// m_currentScale is switched to the reread data before LoadData, so the edit handlers
			// write into the scale now shown.
			m_currentScale = scale;
			LoadData();
			// Copied after LoadData so the label shows the freshly loaded graduations.
			this.lblPrimaryGrads.Text = this.txtGraduations.Text;

			CalculateCapacities();
		}
		

		/// <summary>
		/// Switches the edited scale to the newly selected item; while the selection is empty,
		/// m_currentScale and the controls keep the previous scale.
		/// </summary>
		private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.itemsList.SelectedItems.Count > 0)
			{
				m_currentScale = m_scales.GetScaleData((string)(this.itemsList.SelectedItems[0].Tag) );
				LoadData();
				this.lblPrimaryGrads.Text = this.txtGraduations.Text;
				CalculateCapacities();
			}
		}

		private void itemsList_DoubleClick(object sender, System.EventArgs e)
		{
			ShowConfigureScale();
		}

		private void itemsList_Resize(object sender, System.EventArgs e)
		{
			// Fits the single column to the list width less 5 pixels; a list narrower than that
			// keeps the old column width.
			int width = itemsList.Width-5;
			if ( width > 0 )
			{
				itemNameColumn.Width = width;
			}
		}

		private void scaleListContext_Popup(object sender, System.EventArgs e)
		{
			// Matches the early return in ShowConfigureScale, which does nothing without a
			// selection.
			configureScaleTypeMenuItem.Enabled = this.itemsList.SelectedItems.Count > 0;
		}

		private void configureScaleTypeMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowConfigureScale();
		}

		/// <summary>
		/// Copies the tiling settings from m_Settings to the title label each time this runs.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Stores the graduation count as an int on every keystroke and updates the capacity. While
		/// m_isLoading is true nothing is written back to the scale.
		/// </summary>
		private void txtGraduations_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					// A parse failure or a throw from the Value setter skips the lines below, so
					// the stored value and the capacity stay as they were and the box is flagged.
					m_currentScale["SC.GRADS"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture );
					ErrorProvider1.SetError(textBox, "");
					
					//Update capacity calculations
					this.lblPrimaryGrads.Text = this.txtGraduations.Text;
					CalculateCapacities();
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void txtGraduations_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				// Replaces whatever is typed with the stored value, so a rejected entry such as
				// "12a" reverts to the last accepted count; formatting with the current culture
				// matches how int.Parse reads it. This runs even while m_isLoading is true.
				textBox.Text = m_currentScale["SC.GRADS"].ToString(CultureInfo.CurrentCulture );

				this.lblPrimaryGrads.Text = textBox.Text;

				CalculateCapacities();

				ErrorProvider1.SetError(textBox, "");
			}
		}

		/// <summary>
		/// Each list handler below copies the selected text to one scale entry, skipped while
		/// loading or with no scale.
		/// </summary>
		private void lstOverload_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}
			m_currentScale["SC.OVRLOAD"].Value = lstOverload.Text;
		}

		private void lstPriDecPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}
			m_currentScale["SC.PRI.DECPNT"].Value = lstPriDecPoint.Text;
			// The primary decimal point and display division feed CalculateCapacities, so each
			// change refreshes the capacity label.
			CalculateCapacities();
		}

		private void lstPriDspDiv_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}
			m_currentScale["SC.PRI.DSPDIV"].Value = lstPriDspDiv.Text;
			CalculateCapacities();
		}

		private void lstPriUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			m_currentScale["SC.PRI.UNITS"].Value = lstPriUnits.Text;
			// Also refreshes the capacity after a primary units change.
			CalculateCapacities();
		}

		/// <summary>
		/// Secondary settings do not enter the capacity, so these handlers only store the text.
		/// </summary>
		private void lstSecDecPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			m_currentScale["SC.SEC.DECPNT"].Value = this.lstSecDecPoint.Text;
		}

		private void lstSecDspDiv_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			m_currentScale["SC.SEC.DSPDIV"].Value = this.lstSecDspDiv.Text;
		}

		private void lstSecUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			m_currentScale["SC.SEC.UNITS"].Value = this.lstSecUnits.Text;
		}

		private void txtSecMultiplier_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					// Parsed as a double in the current culture, so the decimal separator must
					// match the user's locale.
					m_currentScale["SC.SEC.MULT"].Value = double.Parse(textBox.Text, CultureInfo.CurrentCulture );

					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void txtSecMultiplier_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				// Restores the stored multiplier text, undoing any entry that failed to parse.
				textBox.Text = m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void btnSelectSecMultiplier_Click(object sender, EventArgs e)
		{
			// Passes the current text and the primary and secondary units read from the scale;
			// m_currentScale is read here without a null check.
			string multiplierValue = ScaleFormatMultiplier.Show(this, txtSecMultiplier.Text, 
				m_currentScale["SC.PRI.UNITS"].ToString(), m_currentScale["SC.SEC.UNITS"].ToString() );

			// An empty string from the dialog leaves the box unchanged.
			if ( multiplierValue != "" )
			{
				txtSecMultiplier.Text = multiplierValue;
				txtSecMultiplier.Focus();
			}
		}

		/// <summary>
		/// One handler serves all three filter lists; the sender is compared by reference to pick
		/// the entry, and any other sender writes nothing.
		/// </summary>
		private void lstDigFilters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}
			
			if ( sender == this.digitalFilter1 )
			{
				m_currentScale["SC.DIGFLTR1"].Value = ((ListControl)sender).Text;
			}
			else if ( sender == this.digitalFilter2 )
			{
				m_currentScale["SC.DIGFLTR2"].Value = ((ListControl)sender).Text;
			}
			else if ( sender == this.digitalFilter3 )
			{
				m_currentScale["SC.DIGFLTR3"].Value = ((ListControl)sender).Text;
			}
		}

		private void PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			// Recalculating on paint keeps the capacity label in step with edits made outside the
			// handlers.
			this.lblPrimaryGrads.Text = this.txtGraduations.Text;
			// CalculateCapacities still returns early while m_isLoading is true, so a repaint
			// during loading changes only the graduations label.
			CalculateCapacities();
		}

		private void SecondaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Runs the wizard on the current scale; the controls reload only on OK, but the capacity
		/// is recalculated either way.
		/// </summary>
		private void btnWizard_Click(object sender, System.EventArgs e)
		{
			using ( ScaleWizardForm wizard = new ScaleWizardForm(m_currentScale) )
			{
				if ( wizard.ShowDialog(this) == DialogResult.OK )
				{
					// The Scale was changed, update the display.
					LoadData();
				}
			}
			CalculateCapacities();
		}

		private void btnFilteringHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the "filter.htm" topic of the help file named by the scale's indicator.
				System.Windows.Forms.Help.ShowHelp(this, m_currentScale.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
			}
			catch ( Exception ex )
			{
				// Any exception, including one from a null m_currentScale, is written to Trace and
				// not rethrown, so the click never surfaces an error.
				Trace.WriteLine(ex.ToString() );
			}
		}

		private void lstRocDecimal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}
			m_currentScale["SC.ROC.DECPNT"].Value = this.lstRocDecimal.Text;
		}

		private void lstRocDisplayDivisions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}
			m_currentScale["SC.ROC.DSPDIV"].Value = this.lstRocDisplayDivisions.Text;
		}

		/// <summary>
		/// Same store-and-flag pattern as the graduations box, parsing a double in the current
		/// culture; the Leave handler below resets the text to the stored value.
		/// </summary>
		private void zeroTrackBand_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.ZTRKBND"].Value = Double.Parse(textBox.Text, CultureInfo.CurrentCulture );
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void zeroTrackBand_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		/// <summary>
		/// SC.ZRANGE is likewise parsed as a double.
		/// </summary>
		private void zeroRange_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.ZRANGE"].Value = Double.Parse(textBox.Text, CultureInfo.CurrentCulture );
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void zeroRange_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void motionBand_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					// Motion band is parsed as an int, so a value such as "1.5" is flagged rather
					// than stored.
					m_currentScale["SC.MOTBAND"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture );
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void motionBand_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void standstillTime_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{					
				try
				{
					// Standstill time is also parsed as an int, with the same flag on failure.
					m_currentScale["SC.SSTIME"].Value =	int.Parse(textBox.Text, CultureInfo.CurrentCulture );
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );					
				}
			}			
		}

		private void standstillTime_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		/// <summary>
		/// Maps the check box to the parameter list's readable forms of "ON" and "OFF". SC.ACCUM
		/// must be a SerialCommandList, or the cast throws.
		/// </summary>
		private void accumulator_CheckedChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			SerialCommandList command = (SerialCommandList)m_currentScale["SC.ACCUM"];
			if ( accumulator.Checked )
			{
				command.Value = command.ParameterList.GetHumanReadable("ON");
			}
			else
			{
				command.Value = command.ParameterList.GetHumanReadable("OFF");
			}
		}


		private void tareFunctionList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			// The as cast means a sender that is not a ListBox writes nothing.
			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.TAREFN"].Value = listBox.Text;
			}
		}

		private void powerUpModeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.PWRUPMD"].Value = listBox.Text;
			}
		}

		private void multiRangeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.SPLIT"].Value = listBox.Text;
				// LoadFormattingControls runs after the store, so it sees the new SC.SPLIT value.
				LoadFormattingControls();
			}
		}

		/// <summary>
		/// Custom units are stored as the raw text; the catch only fires if the Value setter
		/// rejects it.
		/// </summary>
		private void secCustomUnits_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.SEC.CUNITS"].Value = textBox.Text;
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void secCustomUnits_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				// Uses ToString() without a culture, as the value was assigned as plain text.
				textBox.Text = m_currentScale["SC.SEC.CUNITS"].ToString();
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void lstTerDecPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.TER.DECPNT"].Value = listBox.Text;
			}		
		}

		private void lstTerUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.TER.UNITS"].Value = listBox.Text;
			}		
		}

		private void lstTerDspDiv_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.TER.DSPDIV"].Value = listBox.Text;
			}			
		}

		/// <summary>
		/// The tertiary multiplier follows the secondary pattern: double parse on each change,
		/// stored value restored on leave.
		/// </summary>
		private void txtTerMultiplier_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.TER.MULT"].Value = double.Parse(textBox.Text, CultureInfo.CurrentCulture );

					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void txtTerMultiplier_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void btnSelectTerMultiplier_Click(object sender, EventArgs e)
		{
			// Same as the secondary selector, but passing the primary and tertiary units.
			string multiplierValue = ScaleFormatMultiplier.Show(this, txtTerMultiplier.Text, 
				m_currentScale["SC.PRI.UNITS"].ToString(), m_currentScale["SC.TER.UNITS"].ToString() );

			if ( multiplierValue != "" )
			{
				txtTerMultiplier.Text = multiplierValue;
				txtTerMultiplier.Focus();
			}
		}

		private void terCustomUnits_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.TER.CUNITS"].Value = textBox.Text;
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void terCustomUnits_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.TER.CUNITS"].ToString();
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void primaryCustomUnits_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.PRI.CUNITS"].Value = textBox.Text;
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void primaryCustomUnits_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.PRI.CUNITS"].ToString();
				ErrorProvider1.SetError(textBox, "");
			}
		}

		/// <summary>
		/// Range maximums are stored as text without parsing here, so the "Value out of range" flag
		/// only comes from the Value setter throwing.
		/// </summary>
		private void rangeOneValue_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.RANGE1.MAX"].Value = textBox.Text;
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void rangeOneValue_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.RANGE1.MAX"].ToString();
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void rangeTwoValue_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.RANGE2.MAX"].Value = textBox.Text;
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void rangeTwoValue_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.RANGE2.MAX"].ToString();
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void rangeThreeValue_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.RANGE3.MAX"].Value = textBox.Text;
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void rangeThreeValue_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.RANGE3.MAX"].ToString();
				ErrorProvider1.SetError(textBox, "");
			}
		}

		/// <summary>
		/// SC.ROC.INTERVL takes an int; SC.ROC.REFRESH and SC.ROC.MULT below take doubles, all in
		/// the current culture.
		/// </summary>
		private void rocInterval_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.ROC.INTERVL"].Value = int.Parse(textBox.Text, CultureInfo.CurrentCulture );
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void rocInterval_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.ROC.INTERVL"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void rocRefresh_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.ROC.REFRESH"].Value = Double.Parse(textBox.Text, CultureInfo.CurrentCulture );
					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void rocRefresh_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.ROC.REFRESH"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		private void rocUnitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.ROC.UNITS"].Value = listBox.Text;
			}			
		}

		private void rocMultiplier_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				try
				{
					m_currentScale["SC.ROC.MULT"].Value = double.Parse(textBox.Text, CultureInfo.CurrentCulture );

					ErrorProvider1.SetError(textBox, "");
				}
				catch
				{
					ErrorProvider1.SetError(textBox, "Value out of range" );
				}
			}
		}

		private void rocMultiplier_Leave(object sender, EventArgs e)
		{
			if ( m_currentScale == null )
			{
				return;
			}

			TextBox textBox = sender as TextBox;
			if ( textBox != null )
			{
				textBox.Text = m_currentScale["SC.ROC.MULT"].ToString(CultureInfo.CurrentCulture );
				ErrorProvider1.SetError(textBox, "");
			}
		}

		/// <summary>
		/// Sensitivity and threshold lists store their text as is, like the other list handlers.
		/// </summary>
		private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.DFSENS"].Value = listBox.Text;
			}
		}

		private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( m_isLoading || m_currentScale == null )
			{
				return;
			}

			ListBox listBox = sender as ListBox;
			if ( listBox != null )
			{
				m_currentScale["SC.DFTHRH"].Value = listBox.Text;
			}
		}
	}
}
