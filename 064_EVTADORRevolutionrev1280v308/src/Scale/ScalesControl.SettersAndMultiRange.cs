#region File Information

//===============================================================================
// File        : Scales.cs
// Description : Manages Scale Configuration
// System      :
// History     :
//===============================================================================

#endregion File Information

#region Imports

using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Globalization;
using Infragistics.Win.UltraWinGrid;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;
#endregion Imports

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
  public partial class ScalesControl : UserControl,
    IChildView,
    IReloadDefaults,
    IChildPrint,
    IClipboard,
    IChildSync,
    IScaleWizard
    ,ICalibration
  {
    /// <summary>
    /// Handlers in this part push edits from the scale settings controls into the selected scale's
    /// command map, `m_currentScale`, which is indexed by command key, and they load and check the
    /// multi-range (MRMI) settings. Typed text goes through `SetDoubleDataValue`, `SetIntDataValue`
    /// or `SetStringDataValue`, which parse and store it and report problems through
    /// `ErrorProvider1`. The matching Leave handlers call `UpdateControl` to rewrite the box from
    /// the stored value. Most writers do nothing while `m_isLoading` is set or no scale is
    /// selected, so code that fills controls must raise that flag first. `LoadMrmiControls` builds
    /// the range controls from `SC.SPLIT`, `SC.RANGE1`/`SC.RANGE2` and their format strings, and
    /// the capacity handlers then check that low &lt; mid &lt; overall capacity.
    /// </summary>
    private void scaleVisible_CheckedChanged(object sender, EventArgs e)
    {
      // Skipping while loading keeps programmatic control updates from being written back into the
      // scale as if the user had made them.
      if (m_isLoading || m_currentScale == null)
      {
        return;
      }

      if (sender is CheckBox)
      {
        var checkBoxScaleVisible = sender as CheckBox;

        // The cast throws if `SC.VISIBLE` is not a `SerialCommandList`. The stored value is the
        // parameter list's human readable form of ON or OFF, not the raw word.
        var visibleScaleCommandList = (SerialCommandList)m_currentScale["SC.VISIBLE"];
        visibleScaleCommandList.Value = visibleScaleCommandList.ParameterList.GetHumanReadable(checkBoxScaleVisible.Checked ? "ON" : "OFF");
      }
    }

    private void SecondaryTab_Paint(object sender, PaintEventArgs e)
    {

    }

    private void secUnitsEnabled_CheckedChanged(object sender, EventArgs e)
    {
      if (m_isLoading || m_currentScale == null)
      {
        return;
      }

      // Same pattern as the visibility checkbox, but for the secondary-units enable command.
      var secondaryEnableCommandList = (SerialCommandList)m_currentScale["SC.SEC.ENABLED"];
      secondaryEnableCommandList.Value = secondaryEnableCommandList.ParameterList.GetHumanReadable(secUnitsEnabled.Checked ? "ON" : "OFF");
    }

    /// <summary>
    /// Parses with the current culture and `NumberStyles.Float`, which accepts a sign, a decimal
    /// point and an exponent, so "1.5e3" stores 1500. Parsing comes before the assignment, so bad
    /// text leaves the previous value in place and only shows the error.
    /// </summary>
    private void SetDoubleDataValue(string key, string value, Control control)
    {
      if (m_currentScale == null)
      {
        return;
      }

      if (m_isLoading)
      {
        return;
      }

      try
      {
        // An empty or partial box, such as "" or "-", makes the parse throw, so the error shows on
        // every keystroke until the text is a valid number.
        m_currentScale[key].Value = double.Parse(value, NumberStyles.Float, CultureInfo.CurrentCulture);
        ErrorProvider1.SetError(control, string.Empty);
      }
      catch
      {
        ErrorProvider1.SetError(control, "Value out of range");
      }
    }

    /// <summary>
    /// `NumberStyles.Integer` allows surrounding whitespace and a leading sign but no decimal
    /// point, so "2.5" fails. A number beyond the int range throws an overflow, and that is also
    /// reported as out of range.
    /// </summary>
    private void SetIntDataValue(string key, string value, Control control)
    {
      if (m_currentScale == null)
      {
        return;
      }

      if (m_isLoading)
      {
        return;
      }

      try
      {
        m_currentScale[key].Value = int.Parse(value, NumberStyles.Integer, CultureInfo.CurrentCulture);
        ErrorProvider1.SetError(control, string.Empty);
      }
      catch
      {
        ErrorProvider1.SetError(control, "Value out of range");
      }
    }

    /// <summary>
    /// No parsing is done here, so the "Invalid Value" message can only come from the scale value's
    /// setter throwing.
    /// </summary>
    private void SetStringDataValue(string key, string value, Control control)
    {
      if (m_currentScale == null)
      {
        return;
      }

      if (m_isLoading)
      {
        return;
      }

      try
      {
        m_currentScale[key].Value = value;
        ErrorProvider1.SetError(control, string.Empty);
      }
      catch
      {
        ErrorProvider1.SetError(control, "Invalid Value");
      }
    }

    /// <summary>
    /// Copies the tile background settings onto the title label whenever the shared settings
    /// change.
    /// </summary>
    private void SettingsChanged(object sender, EventArgs e)
    {
      this.lblTitle.TileImage = this.m_settings.TileBackgrounds;
      this.lblTitle.TileImageIndex = this.m_settings.TileImageIndex;
    }

    /// <summary>
    /// The first selected list item's Tag is the key the dialog and `m_scales` use to identify the
    /// scale.
    /// </summary>
    private void ShowConfigureScale()
    {
      if (itemsList.SelectedItems.Count == 0)
      {
        return;
      }

      using (var window = new ScaleConfigurationForm(m_indicator, m_scales, (string)itemsList.SelectedItems[0].Tag))
      {
        window.ShowDialog(this);
      }
      // After the modal dialog closes, the scale is fetched again from `m_scales`, so the list
      // caption and the editor show what the dialog left there. The caption follows the pattern
      // "Scale {suffix} [{type}]".
      var scale = m_scales.GetScaleData((string)itemsList.SelectedItems[0].Tag);
      itemsList.SelectedItems[0].Text = string.Format("Scale {0} [{1}]", scale.CommandSuffix, scale.ScaleType);
      m_currentScale = scale;
      LoadData();
    }

    private void simulatedCell_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Stores the combo box's display text unparsed under `SC.SIM`.
      SetStringDataValue("SC.SIM", ((ComboBox)sender).Text, (Control)sender);
    }



    private void tareFunctionList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_isLoading || m_currentScale == null)
      {
        return;
      }

      // Only a `ListBox` sender is handled, and its displayed text, not its index, is stored.
      if (sender is ListBox)
      {
        var tareFunctionList = sender as ListBox;
        m_currentScale["SC.TAREFN"].Value = tareFunctionList.Text;
      }
    }

    private void terUnitsEnabled_CheckedChanged(object sender, EventArgs e)
    {
      if (m_isLoading || m_currentScale == null)
      {
        return;
      }

      var tertiaryEnabledCommandList = (SerialCommandList)m_currentScale["SC.TER.ENABLED"];
      tertiaryEnabledCommandList.Value = tertiaryEnabledCommandList.ParameterList.GetHumanReadable(terUnitsEnabled.Checked ? "ON" : "OFF");
    }


    /// <summary>
    /// TextChanged fires on every keystroke, so the capacity is stored as soon as the text parses.
    /// </summary>
    private void txtCapacity_TextChanged(object sender, EventArgs e)
    {
      SetDoubleDataValue("SC.CAPACITY", ((TextBoxBase)sender).Text, (Control)sender);
    }

    /// <summary>
    /// On leaving the box, the text is replaced by the stored value. This drops invalid input and
    /// shows the value in the scale's own formatting.
    /// </summary>
    private void txtDampingTime_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.DAMPINGVALUE", sender);
    }

    private void txtDampingTime_TextChanged(object sender, EventArgs e)
    {
      SetIntDataValue("SC.DAMPINGVALUE", ((TextBoxBase)sender).Text, (Control)sender);
    }

    private void txtSecMultiplier_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.SEC.MULT", sender);
    }

    private void txtSecMultiplier_TextChanged(object sender, EventArgs e)
    {
      SetDoubleDataValue("SC.SEC.MULT", ((TextBoxBase)sender).Text, (Control)sender);
    }

    private void txtTerMultiplier_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.TER.MULT", sender);
    }

    private void txtTerMultiplier_TextChanged(object sender, EventArgs e)
    {
      SetDoubleDataValue("SC.TER.MULT", ((TextBoxBase)sender).Text, (Control)sender);
    }

    /// <summary>
    /// `value` is the event sender. Only `TextBoxBase` controls are refreshed, and any other sender
    /// is ignored.
    /// </summary>
    private void UpdateControl(string key, object value)
    {
      if (m_currentScale == null)
      {
        return;
      }
      var txt = value as TextBoxBase;
      if (txt != null)
      {
        // Setting Text can raise the box's TextChanged handler, which stores the same value again
        // through the matching `Set*DataValue` call.
        txt.Text = m_currentScale[key].ToString(CultureInfo.CurrentCulture);
        ErrorProvider1.SetError(txt, string.Empty);
      }
    }

    private void weighmentThreshold_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.WMTTHRH", sender);
    }

    private void weighmentThreshold_TextChanged(object sender, EventArgs e)
    {
      SetIntDataValue("SC.WMTTHRH", ((TextBoxBase)sender).Text, (Control)sender);
    }

    private void wSpan_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.LC.CW", sender);
    }

    private void wSpan_TextChanged(object sender, EventArgs e)
    {
      SetIntDataValue("SC.LC.CW", ((TextBoxBase)sender).Text, (Control)sender);
    }

    private void wVal_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.WVAL", sender);
    }

    private void wVal_TextChanged(object sender, EventArgs e)
    {
      SetDoubleDataValue("SC.WVAL", ((TextBoxBase)sender).Text, (Control)sender);
    }

    private void wZero_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.LC.CD", sender);
    }

    private void wZero_TextChanged(object sender, EventArgs e)
    {
      SetIntDataValue("SC.LC.CD", ((TextBoxBase)sender).Text, (Control)sender);
    }



    private void zeroTrackBand_Leave(object sender, EventArgs e)
    {
      UpdateControl("SC.ZTRKBND", sender);
    }

    private void zeroTrackBand_TextChanged(object sender, EventArgs e)
    {
      SetDoubleDataValue("SC.ZTRKBND", ((TextBoxBase)sender).Text, (Control)sender);
    }

    private void totalScaleMatchSource_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_isLoading || m_currentScale == null)
      {
        return;
      }

      // `ListControl` covers both `ListBox` and `ComboBox`, so either kind of control can drive
      // this setting.
      if (sender is ListControl)
      {
        var matchSourceList = sender as ListControl;
        m_currentScale["SC.TOTAL.DP.MATCH.SOURCE"].Value = matchSourceList.Text;
      }
    }

    private void totalScaleSumInternal_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_isLoading || m_currentScale == null)
      {
        return;
      }

      if (sender is ListControl)
      {
        var sumInternalList = sender as ListControl;
        m_currentScale["SC.TOTAL.SUM.INTERNAL.RESOLUTION"].Value = sumInternalList.Text;
      }
    }

    /// <summary>
    /// Raises `m_isLoading` so that the selections and text set below are not written back by their
    /// change handlers. The previous flag is saved and restored rather than cleared, so a call made
    /// during an outer load leaves the outer load's state intact.
    /// </summary>
    private void LoadMrmiControls()
    {
      // First, load the SC.SPLIT command parameters into the control

      var wasLoading = m_isLoading;
      m_isLoading = true;

      // Parsed with the default culture, and this throws if the stored `SC.RANGE2` text is not
      // numeric. A value of 0 later means that no mid range is in use.
      var scaleRange2 = Double.Parse(m_currentScale["SC.RANGE2"].ToString());

      var range1DecimalPoint = m_currentScale["SC.RANGE1.FMT"].ToString();
      var range2DecimalPoint = m_currentScale["SC.RANGE2.FMT"].ToString();

      // Only these four operating types offer multi-range. Any other type gets a disabled, empty
      // split list and cleared range controls.
      if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell
        || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput
        || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.SensocarDLC
        || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total)
      {
        multiRangeList.Enabled = true;
        
        LoadListControl(multiRangeList, (SerialCommandList)m_currentScale["SC.SPLIT"]);
        // `FindStringExact` returns -1 when the stored split text is not in the list, which leaves
        // nothing selected.
        multiRangeList.SelectedIndex = multiRangeList.FindStringExact(m_currentScale["SC.SPLIT"].ToString());

        // A machine value of "OFF" means MRMI is disabled, and the range controls are cleared.
        if (((SerialCommandList)m_currentScale["SC.SPLIT"]).MachineValue != "OFF") // MRMI is enabled
        {
          // Low Range
          lowRangeCapacity.Text = m_currentScale["SC.RANGE1"].ToString();

          LoadListControl(lowRangeDisplayDivList, ScaleData.DisplayDivisions);
          // The display division is taken from the range's format string, and the decimal list
          // entry is found by replacing that division text in the format with "8".
          var lowRangeDisplayDivision = this.getSelectedDisplayDivisions(lowRangeDisplayDivList, range1DecimalPoint);
          lowRangeDisplayDivList.SelectedIndex =
            lowRangeDisplayDivList.FindStringExact(lowRangeDisplayDivision);
          
          LoadListControl(lowRangeDecimalList, ScaleData.DecimalPoints);
          lowRangeDecimalList.SelectedIndex =
            lowRangeDecimalList.FindStringExact(range1DecimalPoint.Replace(lowRangeDisplayDivision, "8"));

          // Mid Range
          midRangeCapacity.Text = m_currentScale["SC.RANGE2"].ToString();

          LoadListControl(midRangeDisplayDivList, ScaleData.DisplayDivisions);
          var midRangeDisplayDivision = this.getSelectedDisplayDivisions(midRangeDisplayDivList, range2DecimalPoint);
          midRangeDisplayDivList.SelectedIndex =
            midRangeDisplayDivList.FindStringExact(midRangeDisplayDivision);
          
          LoadListControl(midRangeDecimalList, ScaleData.DecimalPoints);
          midRangeDecimalList.SelectedIndex =
            midRangeDecimalList.FindStringExact(range2DecimalPoint.Replace(midRangeDisplayDivision, "8"));

          radioButton_MRMI_2Range.Enabled = this.radioButton_MRMI_3Range.Enabled = true;
          groupBox_RangeLow.Enabled = true;
          // A nonzero `SC.RANGE2` means three ranges, so the mid group is enabled. Zero selects
          // two-range mode and locks the mid group.
          if (scaleRange2 != 0)
          {
            groupBox_RangeMid.Enabled = true;
            this.radioButton_MRMI_3Range.Checked = true;
          }
          else
          {
            groupBox_RangeMid.Enabled = false;
            this.radioButton_MRMI_2Range.Checked = true;
          }

        }
        else
        {
          ClearMRMIControls();
        }
      }
      else
      {
        multiRangeList.Enabled = false;
        multiRangeList.Items.Clear();
        ClearMRMIControls();
      }

      m_isLoading = wasLoading; // Restore load state
    }

    /// <summary>
    /// Disables both range groups and both range-count radios, empties the capacity boxes and
    /// lists, and unchecks both radios.
    /// </summary>
    private void ClearMRMIControls()
    {
      groupBox_RangeLow.Enabled = this.groupBox_RangeMid.Enabled = false;
      radioButton_MRMI_2Range.Enabled = this.radioButton_MRMI_3Range.Enabled = false;

      midRangeCapacity.Text = String.Empty;
      midRangeDecimalList.Items.Clear();
      midRangeDisplayDivList.Items.Clear();

      lowRangeCapacity.Text = String.Empty;
      lowRangeDecimalList.Items.Clear();
      lowRangeDisplayDivList.Items.Clear();

      this.radioButton_MRMI_2Range.Checked = false;
      this.radioButton_MRMI_3Range.Checked = false;

    }

    /// <summary>
    /// Example: low 10, mid 20, capacity 30 gives true. Low 25, mid 20 gives false. With mid 0,
    /// only low &lt; capacity is needed.
    /// </summary>
    private bool ValidateLowRangeCapacity()
    {
      var lowCapacity = Double.Parse(m_currentScale["SC.RANGE1"].ToString());
      var midCapacity = Double.Parse(m_currentScale["SC.RANGE2"].ToString());
      var totalCapacity = Double.Parse(m_currentScale["SC.CAPACITY"].ToString());

      return lowCapacity < totalCapacity && (lowCapacity < midCapacity || midCapacity == 0);
    }

    /// <summary>
    /// Because `&amp;&amp;` binds tighter than `||`, a mid value of 0 is always accepted. Otherwise
    /// low &lt; mid &lt; capacity must hold, so low 10, mid 30, capacity 30 fails.
    /// </summary>
    private bool ValidateMidRangeCapacity()
    {
      var lowCapacity = Double.Parse(m_currentScale["SC.RANGE1"].ToString());
      var midCapacity = Double.Parse(m_currentScale["SC.RANGE2"].ToString());
      var totalCapacity = Double.Parse(m_currentScale["SC.CAPACITY"].ToString());

      // You can set the scale to single range, MRMI high range is allowed to be zero
      return midCapacity == 0 || lowCapacity < midCapacity && midCapacity < totalCapacity;
    }

    private void multiRangeList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading && m_currentScale != null)
      {
        if (sender is ListBox)
        {
          var splitList = sender as ListBox;
          // The split choice is stored before reloading, so `LoadMrmiControls` reads the new value
          // and enables or clears the range controls to match.
          m_currentScale["SC.SPLIT"].Value = splitList.Text;
          LoadMrmiControls();
        }
      }
    }

    private void lowRangeCapacity_TextChanged(object sender, EventArgs e)
    {
      if (!m_isLoading && m_currentScale != null)
      {
        if (sender is TextBox)
        {
          var textbox = sender as TextBox;

          try
          {

            // The value is stored before the check, so a capacity that breaks the ordering is
            // still kept in the scale. The check only sets the error marker.
            m_currentScale["SC.RANGE1"].Value = Double.Parse(textbox.Text, NumberStyles.Float, CultureInfo.CurrentCulture);

            // Validate that the low and high range values don't exceed the scale overall capacity

            if (ValidateLowRangeCapacity())
            {
              // Both capacity errors are cleared, because a change to one capacity can fix the
              // ordering that the other box was flagged for.
              clearErrors();
            }
            else
            {
              ErrorProvider1.SetError(textbox, "Low Range must be less than mid range and scale capacities");
            }
          }
          catch (Exception)
          {
            ErrorProvider1.SetError(textbox, "Value out of range");
          }

        }
      }
    }

    /// <summary>
    /// There is no `m_isLoading` check here, so this also runs when `LoadMrmiControls` sets the
    /// selection. It is skipped while the decimal list text is empty, for example after
    /// `ClearMRMIControls`.
    /// </summary>
    private void lowRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_currentScale != null && lowRangeDecimalList.Text != string.Empty)
      {
        m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
      }
    }

    private void lowRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_currentScale != null && lowRangeDecimalList.Text != string.Empty)
      {
        // Both low-range list handlers build `SC.RANGE1.FMT` from the two lists together, so
        // changing either list rewrites the whole format.
        m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
      }
    }

    private void midRangeCapacity_TextChanged(object sender, EventArgs e)
    {
      if (!m_isLoading && m_currentScale != null)
      {
        if (sender is TextBox)
        {
          var textbox = sender as TextBox;

          try
          {
            m_currentScale["SC.RANGE2"].Value = Double.Parse(textbox.Text, NumberStyles.Float, CultureInfo.CurrentCulture);

            // Validate that the low and high range values don't exceed the scale overall capacity
            if (ValidateMidRangeCapacity())
            {
              clearErrors();
            }
            else
            {
              ErrorProvider1.SetError(textbox, "Mid Range must be greater than low range and less than scale capacity");
            }
          }
          catch (Exception)
          {
            ErrorProvider1.SetError(textbox, "Value out of range");
          }

        }
      }
    }

    private void clearErrors()
    {
      // Delete previous Error from both Capacity fields.
      ErrorProvider1.SetError(lowRangeCapacity, "");
      ErrorProvider1.SetError(midRangeCapacity, "");

    }

    private void midRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_currentScale != null && midRangeDecimalList.Text != string.Empty)
      {
        // Mirrors the low-range handlers for `SC.RANGE2.FMT`. It likewise runs during loading and
        // is skipped while the decimal list is empty.
        m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
      }
    }

    private void midRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_currentScale != null && midRangeDecimalList.Text != string.Empty)
      {
        m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
      }
    }

    /// <summary>
    /// Reloading on leave sets the mid group and range-count radio again from the stored
    /// `SC.RANGE2`. Entering 0 as the mid capacity therefore switches the display to two ranges.
    /// </summary>
    private void RangeCapacity_Leave(object sender, EventArgs e)
    {
      // Refresh mrmi controls

      LoadMrmiControls();
    }

    private void MRMINumberChanged_CheckedChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        if (this.radioButton_MRMI_3Range.Checked)
        {
          groupBox_RangeMid.Enabled = true;
        }
        else
        {
          // Setting the mid text to "0" fires `midRangeCapacity_TextChanged`, which stores 0 in
          // `SC.RANGE2`. `ValidateMidRangeCapacity` accepts 0, so choosing two ranges never leaves
          // a mid-range error.
          this.midRangeCapacity.Text = "0";
          groupBox_RangeMid.Enabled = false;
        }
      }
    }
  }
}
