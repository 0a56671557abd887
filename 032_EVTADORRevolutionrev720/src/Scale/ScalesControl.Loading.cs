// From 033_EVTADORRevolutionrev820v314/src/Scale/ScalesControl.Loading.cs, namespace renamed; the 720 has no totalizing, analog-input or temperature scales, so their tests and branches are left out.
using System;
using System.Windows.Forms;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;

using EVTADOR.Revolution.rev720;

namespace EVTADOR.Revolution.rev720.Scale
{
	public partial class ScalesControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults,
		IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
		/// <summary>
		/// Determines if the scale is a load cell scale
		/// </summary>
		private bool IsLoadCellScale()
		{
			// True only when ScaleType equals LoadCell. Like the other type tests here, it reads
			// m_currentScale without a null check, so callers must first make sure a scale is
			// current, as the Load...Controls methods and LoadData do with their early return.
			return m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell;
		}

		/// <summary>
		/// Determines if the scale is a Serial type sclae
		/// </summary>
		/// <returns>True if the scale is a legal or industrial scale, otherwise false</returns>
		private bool IsSerialScale()
		{
			// Two operating types count as serial, IndustrialSerial and LegalSerial, and every
			// loader sends both through the same branch.
			return (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial ||
				m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial);
		}

		/// <summary>
		/// Determines if the scale is an unconfigured scale
		/// </summary>
		/// <returns>True if the scale is unconfigured, otherwise False</returns>
		private bool IsUnconfiguredScale()
		{
			// ScaleOperatingType.None is the unconfigured state; most loaders respond by disabling
			// and emptying their controls.
			return m_currentScale.ScaleType == ScaleData.ScaleOperatingType.None;
		}

		/// <summary>
		/// Determines if the current scale is a QUBE scale
		/// </summary>
		/// <returns>True if the current scale is a QUBE scale, otherwise false</returns>
		private bool IsQubeScale()
		{
			// The QUBE test matches the cyleDex operating type. Load cell and cyleDex scales share
			// branches in the general, formatting and maintenance loaders, while the filtering
			// loader handles cyleDex separately so it can drop the sample-rate list.
			return m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex;
		}

        /// <summary>
        /// Loads the scales list.
        /// </summary>
		private void LoadScalesList()
		{
			// BeginUpdate suppresses repainting while the list is cleared and refilled, so the
			// view redraws once at EndUpdate instead of after every added item.
			this.itemsList.BeginUpdate();
			this.itemsList.Items.Clear();
			// One entry per scale, in collection order; an empty collection leaves the list empty
			// and the selection step below does nothing.
			foreach (ScaleData item in m_scales)
			{
				ListViewItem scaleEntry = new ListViewItem();
				// The label is "Scale " + suffix + " [" + type + "]", so a scale with
				// CommandSuffix 2 and ScaleType LoadCell shows as "Scale 2 [LoadCell]".
				scaleEntry.Text = "Scale " + item.CommandSuffix + " [" + item.ScaleType.ToString() + "]";
				// The Tag holds the CommandSuffix, not the ScaleData object, so code reading a
				// selected entry gets the suffix value back.
				scaleEntry.Tag = item.CommandSuffix;
				// Every scale uses image 0 of the list view's image list.
				scaleEntry.ImageIndex = 0;
				this.itemsList.Items.Add(scaleEntry);
			}
			this.itemsList.EndUpdate();

            // Select the first scale item if there are any items
			if (itemsList.Items.Count > 0)
			{
				// The first entry is selected only after EndUpdate, so the refilled list has a
				// current item; any selection-change handling attached to the list runs at this
				// point.
				this.itemsList.Items[0].Selected = true;
			}
		}


		/// <summary>
		/// This loads a list control from a serial command with formatted data
		/// </summary>
		/// <param name="listControl">Actual list control (combobox or listbox) to load</param>
		/// <param name="command">Command object with the data specified</param>
		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
            // Load the list control
			ListBox lb = listControl as ListBox;
			// The ListBox and ComboBox cases do the same work: clear the old items and add the
			// command's human-readable strings. Callers then match the current value against that
			// display text with FindStringExact.
			if (lb != null)
			{
				lb.BeginUpdate();
				lb.Items.Clear();
				// command must be a non-null SerialCommandList whose ParameterList supplies a
				// non-null array, because a failed "as" cast at the call site passes null and
				// nothing here checks it.
				lb.Items.AddRange(command.ParameterList.HumanReadableArray);
				lb.EndUpdate();
                // Returning here keeps a ListBox from also reaching the ComboBox test and the
                // exception below.
                return;
			}

			ComboBox cb = listControl as ComboBox;
			if (cb != null)
			{
				cb.BeginUpdate();
				cb.Items.Clear();
				cb.Items.AddRange(command.ParameterList.HumanReadableArray);
				cb.EndUpdate();
                return;
			}
			// Any other ListControl subtype ends here with an ApplicationException rather than
			// being left unfilled.
			throw new ApplicationException("Control type must be a listbox or combobox");
		}

        /// <summary>
        /// Loads the formatting controls based on the scale's type
        /// </summary>
        private void LoadFormattingControls()
        {
            // sanity check
            if (this.m_currentScale == null)
            {
                // With no current scale there is nothing to show, so the controls stay as they are
                // and m_isLoading is left untouched.
                return;
            }

            // The previous loading flag is saved and restored at the end. When LoadData has
            // already set it, it therefore stays true after this returns instead of being cleared
            // partway through LoadData.
            bool loadingValue = m_isLoading;
            m_isLoading = true;

            // Unconfigured scale
            if (IsUnconfiguredScale())
            {
                // An unconfigured scale has no formatting data, so every primary, secondary,
                // tertiary, rate-of-change and range control is disabled and emptied, and nothing
                // from a previously shown scale stays visible.
                this.lstPriDecPoint.Enabled = false;
                this.lstPriDecPoint.Items.Clear();
                this.lstPriDspDiv.Enabled = false;
                this.lstPriDspDiv.Items.Clear();
                this.lstPriUnits.Enabled = false;
                this.lstPriUnits.Items.Clear();
                this.lstSecDecPoint.Enabled = false;
                this.lstSecDecPoint.Items.Clear();
                this.lstSecDspDiv.Enabled = false;
                this.lstSecDspDiv.Items.Clear();
                this.lstSecUnits.Enabled = false;
                this.lstSecUnits.Items.Clear();
                this.lstTerDecPoint.Enabled = false;
                this.lstTerDecPoint.Items.Clear();
                this.lstTerDspDiv.Enabled = false;
                this.lstTerDspDiv.Items.Clear();
                this.lstTerUnits.Enabled = false;
                this.lstTerUnits.Items.Clear();
                this.txtSecMultiplier.Enabled = false;
                this.txtSecMultiplier.Text = string.Empty;
                this.txtTerMultiplier.Enabled = false;
                this.txtTerMultiplier.Text = string.Empty;
                this.btnSelectSecMultiplier.Enabled = false;
                this.btnSelectTerMultiplier.Enabled = false;
                this.primaryCustomUnits.Enabled = false;
                this.primaryCustomUnits.Text = string.Empty;
                this.secCustomUnits.Enabled = false;
                this.secCustomUnits.Text = string.Empty;
                this.terCustomUnits.Enabled = false;
                this.terCustomUnits.Text = string.Empty;
                this.lstRocDecimal.Enabled = false;
                this.lstRocDecimal.Items.Clear();
                this.lstRocDisplayDivisions.Enabled = false;
                this.lstRocDisplayDivisions.Items.Clear();
                this.rocInterval.Enabled = false;
                this.rocInterval.Text = string.Empty;
                this.rocRefresh.Enabled = false;
                this.rocRefresh.Text = string.Empty;
                this.rocMultiplier.Enabled = false;
                this.rocMultiplier.Text = string.Empty;
                this.rocUnitsList.Enabled = false;
                this.rocUnitsList.Items.Clear();
                this.rangeOneValue.Enabled = false;
                this.rangeOneValue.Text = string.Empty;
                this.rangeTwoValue.Enabled = false;
                this.rangeTwoValue.Text = string.Empty;
                this.rangeThreeValue.Enabled = false;
                this.rangeThreeValue.Text = string.Empty;
            }

                // Serial scales
            else if (IsSerialScale())
            {
                // Serial scales only have unit lists on this tab. Decimal point and display
                // division stay disabled and empty, as do the multipliers, custom units,
                // rate-of-change and range fields.
                this.lstPriDecPoint.Enabled = false;
                this.lstPriDecPoint.Items.Clear();
                this.lstPriDspDiv.Enabled = false;
                this.lstPriDspDiv.Items.Clear();
                this.lstPriUnits.Enabled = true;
                // Each list is filled before its selection is set, because FindStringExact
                // searches only the items just loaded. To be selected, the entry's ToString() must
                // equal one of the human-readable strings exactly.
                LoadListControl(this.lstPriUnits, m_currentScale["SC.PRI.UNITS"] as SerialCommandList);
                // FindStringExact returns -1 when no item matches, and setting SelectedIndex to -1
                // leaves the list with no selection instead of failing.
                this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());

                this.lstSecDecPoint.Enabled = false;
                this.lstSecDecPoint.Items.Clear();
                this.lstSecDspDiv.Enabled = false;
                this.lstSecDspDiv.Items.Clear();
                this.lstSecUnits.Enabled = true;
                LoadListControl(this.lstSecUnits, m_currentScale["SC.SEC.UNITS"] as SerialCommandList);
                this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());

                this.lstTerDecPoint.Enabled = false;
                this.lstTerDecPoint.Items.Clear();
                this.lstTerDspDiv.Enabled = false;
                this.lstTerDspDiv.Items.Clear();
                this.lstTerUnits.Enabled = true;
                LoadListControl(this.lstTerUnits, m_currentScale["SC.TER.UNITS"] as SerialCommandList);
                this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(m_currentScale["SC.TER.UNITS"].ToString());

                this.txtSecMultiplier.Enabled = false;
                this.txtSecMultiplier.Text = string.Empty;
                this.txtTerMultiplier.Enabled = false;
                this.txtTerMultiplier.Text = string.Empty;
                this.btnSelectSecMultiplier.Enabled = false;
                this.btnSelectTerMultiplier.Enabled = false;
                this.primaryCustomUnits.Enabled = false;
                this.primaryCustomUnits.Text = string.Empty;
                this.secCustomUnits.Enabled = false;
                this.secCustomUnits.Text = string.Empty;
                this.terCustomUnits.Enabled = false;
                this.terCustomUnits.Text = string.Empty;
                this.lstRocDecimal.Enabled = false;
                this.lstRocDecimal.Items.Clear();
                this.lstRocDisplayDivisions.Enabled = false;
                this.lstRocDisplayDivisions.Items.Clear();
                this.rocInterval.Enabled = false;
                this.rocInterval.Text = string.Empty;
                this.rocRefresh.Enabled = false;
                this.rocRefresh.Text = string.Empty;
                this.rocMultiplier.Enabled = false;
                this.rocMultiplier.Text = string.Empty;
                this.rocUnitsList.Enabled = false;
                this.rocUnitsList.Items.Clear();

                this.rangeOneValue.Enabled = false;
                this.rangeOneValue.Text = string.Empty;
                this.rangeTwoValue.Enabled = false;
                this.rangeTwoValue.Text = string.Empty;
                this.rangeThreeValue.Enabled = false;
                this.rangeThreeValue.Text = string.Empty;
            }
                // load cell and QUBE scales
            else if (IsLoadCellScale() || IsQubeScale())
            {
                // Load cell and cyleDex scales start with every formatting control enabled and
                // filled, including multipliers, custom units and rate-of-change settings; the
                // split check at the end of this branch then narrows that set.
                this.lstPriDecPoint.Enabled = true;
                LoadListControl(this.lstPriDecPoint, m_currentScale["SC.PRI.DECPNT"] as SerialCommandList);
                this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.DECPNT"].ToString());

                this.lstPriDspDiv.Enabled = true;
                LoadListControl(this.lstPriDspDiv, m_currentScale["SC.PRI.DSPDIV"] as SerialCommandList);
                this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(m_currentScale["SC.PRI.DSPDIV"].ToString());

                this.lstPriUnits.Enabled = true;
                LoadListControl(this.lstPriUnits, m_currentScale["SC.PRI.UNITS"] as SerialCommandList);
                this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());

                this.lstSecDecPoint.Enabled = true;
                LoadListControl(this.lstSecDecPoint, m_currentScale["SC.SEC.DECPNT"] as SerialCommandList);
                this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(m_currentScale["SC.SEC.DECPNT"].ToString());

                this.lstSecDspDiv.Enabled = true;
                LoadListControl(this.lstSecDspDiv, m_currentScale["SC.SEC.DSPDIV"] as SerialCommandList);
                this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(m_currentScale["SC.SEC.DSPDIV"].ToString());

                this.lstSecUnits.Enabled = true;
                LoadListControl(this.lstSecUnits, m_currentScale["SC.SEC.UNITS"] as SerialCommandList);
                this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());

                this.lstTerDecPoint.Enabled = true;
                LoadListControl(this.lstTerDecPoint, m_currentScale["SC.TER.DECPNT"] as SerialCommandList);
                this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(m_currentScale["SC.TER.DECPNT"].ToString());

                this.lstTerDspDiv.Enabled = true;
                LoadListControl(this.lstTerDspDiv, m_currentScale["SC.TER.DSPDIV"] as SerialCommandList);
                this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(m_currentScale["SC.TER.DSPDIV"].ToString());

                this.lstTerUnits.Enabled = true;
                LoadListControl(this.lstTerUnits, m_currentScale["SC.TER.UNITS"] as SerialCommandList);
                this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(m_currentScale["SC.TER.UNITS"].ToString());

                this.txtSecMultiplier.Enabled = true;
                // Numeric settings such as multipliers and rate-of-change timing are formatted
                // with CultureInfo.CurrentCulture, while list selections and custom-units text use
                // the parameterless ToString().
                this.txtSecMultiplier.Text = m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
                this.txtTerMultiplier.Enabled = true;
                this.txtTerMultiplier.Text = m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);
                this.btnSelectSecMultiplier.Enabled = true;
                this.btnSelectTerMultiplier.Enabled = true;
                this.primaryCustomUnits.Enabled = true;
                this.primaryCustomUnits.Text = m_currentScale["SC.PRI.CUNITS"].ToString();
                this.secCustomUnits.Enabled = true;
                this.secCustomUnits.Text = m_currentScale["SC.SEC.CUNITS"].ToString();
                this.terCustomUnits.Enabled = true;
                this.terCustomUnits.Text = m_currentScale["SC.TER.CUNITS"].ToString();
                this.lstRocDecimal.Enabled = true;
                LoadListControl(this.lstRocDecimal, m_currentScale["SC.ROC.DECPNT"] as SerialCommandList);
                this.lstRocDecimal.SelectedIndex = this.lstRocDecimal.FindStringExact(m_currentScale["SC.ROC.DECPNT"].ToString());
                this.lstRocDisplayDivisions.Enabled = true;
                LoadListControl(this.lstRocDisplayDivisions, m_currentScale["SC.ROC.DSPDIV"] as SerialCommandList);
                this.lstRocDisplayDivisions.SelectedIndex = this.lstRocDisplayDivisions.FindStringExact(m_currentScale["SC.ROC.DSPDIV"].ToString());
                this.rocInterval.Enabled = true;
                this.rocInterval.Text = m_currentScale["SC.ROC.INTERVL"].ToString(CultureInfo.CurrentCulture);
                this.rocRefresh.Enabled = true;
                this.rocRefresh.Text = m_currentScale["SC.ROC.REFRESH"].ToString(CultureInfo.CurrentCulture);
                this.rocMultiplier.Enabled = true;
                this.rocMultiplier.Text = m_currentScale["SC.ROC.MULT"].ToString(CultureInfo.CurrentCulture);
                this.rocUnitsList.Enabled = true;
                LoadListControl(this.rocUnitsList, m_currentScale["SC.ROC.UNITS"] as SerialCommandList);
                this.rocUnitsList.SelectedIndex = this.rocUnitsList.FindStringExact(m_currentScale["SC.ROC.UNITS"].ToString());

                // This check has to stay last in the branch, because it overrides controls filled
                // above. Any SC.SPLIT machine value other than "OFF", compared without regard to
                // case, counts as multi-range. "off" keeps the units as loaded; any other value
                // enables the three range maximums and disables the secondary and tertiary units,
                // the multipliers and all three custom-units boxes.
                if(string.Compare(((SerialCommandList)m_currentScale["SC.SPLIT"]).MachineValue,"OFF",true) != 0)
                {
                    this.rangeOneValue.Enabled = true;
                    this.rangeOneValue.Text = m_currentScale["SC.RANGE1.MAX"].ToString();
                    this.rangeTwoValue.Enabled = true;
                    this.rangeTwoValue.Text = m_currentScale["SC.RANGE2.MAX"].ToString();
                    this.rangeThreeValue.Enabled = true;
                    this.rangeThreeValue.Text = m_currentScale["SC.RANGE3.MAX"].ToString();

                    // In multi-range mode the secondary and tertiary unit lists are emptied even
                    // though they were loaded a few lines earlier; the primary unit list stays
                    // enabled.
                    this.lstSecUnits.Enabled = false;
                    this.lstSecUnits.Items.Clear();
                    this.lstTerUnits.Enabled = false;
                    this.lstTerUnits.Items.Clear();
                    this.txtSecMultiplier.Enabled = false;
                    this.txtSecMultiplier.Text = "";
                    this.txtTerMultiplier.Enabled = false;
                    this.txtTerMultiplier.Text = "";
                    this.btnSelectSecMultiplier.Enabled = false;
                    this.btnSelectTerMultiplier.Enabled = false;
                    this.primaryCustomUnits.Enabled = false;
                    this.primaryCustomUnits.Text = string.Empty;
                    this.secCustomUnits.Enabled = false;
                    this.secCustomUnits.Text = "";
                    this.terCustomUnits.Enabled = false;
                    this.terCustomUnits.Text = "";
                }
                else
                {
                    // With split off, the range maximum boxes are disabled and cleared so values
                    // from another scale are not left visible.
                    this.rangeOneValue.Enabled = false;
                    this.rangeOneValue.Text = string.Empty;
                    this.rangeTwoValue.Enabled = false;
                    this.rangeTwoValue.Text = string.Empty;
                    this.rangeThreeValue.Enabled = false;
                    this.rangeThreeValue.Text = string.Empty;
                }
            }

            // Restores the flag saved on entry; the early null return above never changed it.
            m_isLoading = loadingValue;
        }



    }
}
