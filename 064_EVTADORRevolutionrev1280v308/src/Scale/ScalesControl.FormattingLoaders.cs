/*
 * Moves per-scale settings between the selected scale (m_currentScale) and the WinForms controls
 * on this view. Three formatting loaders fill the same primary, secondary and tertiary lists from
 * the scale's settings. They then differ in which multiplier, ROC and totaling controls are
 * enabled, filled or cleared. A format setting is stored as one string: it is built from the
 * decimal-point and display-division selections by ScaleData.GetRangeFormatString, and on load it
 * is split back by finding the division and replacing it with "8" to pick the decimal-point entry.
 * The event handlers write each edit back into m_currentScale under its setting key, and most
 * return early while m_isLoading is set or no scale is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{

    /// <summary>
    /// Control to configure connected scales in a Revolution scale setup file.
    /// </summary>
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        #region Private Methods

        /// <summary>
        /// Fills the formatting controls for a legal-for-trade scale: the three units groups are
        /// loaded and editable, while multipliers, ROC and totaling controls are disabled and
        /// emptied. Setting SelectedIndex raises SelectedIndexChanged, and those handlers only skip
        /// writing back while m_isLoading is set, which this method does not set itself.
        /// </summary>
        private void LoadLegalSerialFormattingControls()
        {
            // Primary
            this.lstPriDspDiv.Enabled = true;
            // The division list must be loaded before getSelectedDisplayDivisions runs, because
            // that call is given the list as well as the stored format string.
            LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);
            // The returned text is used twice: to select the division entry and, on the next step,
            // to derive the decimal-point entry from the same format string.
            var priDisplayDiv = this.getSelectedDisplayDivisions(this.lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
            // FindStringExact ignores case and returns -1 when nothing matches, so an unknown
            // division leaves the list with no selection rather than throwing.
            this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(priDisplayDiv);

            this.lstPriDecPoint.Enabled = true;
            LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);
            // Every occurrence of the division text in the format string becomes "8", and the
            // result must equal one of the DecimalPoints entries to be selected; otherwise the
            // index is -1 and nothing is selected.
            this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(priDisplayDiv, "8"));

            this.priUnitsEnabled.Enabled = true;
            // The checkbox follows the machine-side value, compared to "ON" ignoring case with the
            // invariant culture, so "on" or "On" also check it and any other value unchecks it.
            this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            this.lstPriUnits.Enabled = true;
            // The SerialCommandList overload fills the list with the command's human-readable
            // parameter names, and the next line selects the entry whose text matches the
            // command's ToString.
            LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
            this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

            // Secondary Units
            this.lstSecDspDiv.Enabled = true;
            // Secondary units repeat the primary sequence against the SC.SEC.* settings.
            LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);
            var secDisplayDiv = this.getSelectedDisplayDivisions(this.lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
            this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(secDisplayDiv);

            this.lstSecDecPoint.Enabled = true;
            LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);
            this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(secDisplayDiv, "8"));

            this.secUnitsEnabled.Enabled = true;
            this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            this.lstSecUnits.Enabled = true;
            LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
            this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

            // Tertiary Units
            this.lstTerDspDiv.Enabled = true;
            // Tertiary units repeat the same sequence against SC.TER.*, with the enabled checkbox
            // set after the units list here.
            LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);
            var tertDisplayDiv = this.getSelectedDisplayDivisions(this.lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
            this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(tertDisplayDiv);

            this.lstTerDecPoint.Enabled = true;
            LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);
            this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(tertDisplayDiv, "8"));

            this.lstTerUnits.Enabled = true;
            LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
            this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

            this.terUnitsEnabled.Enabled = true;
            this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            // Legal for trade does not allow adjustment of multipliers.
            this.txtSecMultiplier.Enabled = false;
            // Blanking the text keeps a multiplier from a previously shown scale from staying
            // visible in the disabled box.
            this.txtSecMultiplier.Text = string.Empty;
            this.txtTerMultiplier.Enabled = false;
            this.txtTerMultiplier.Text = string.Empty;
            this.btnSelectSecMultiplier.Enabled = false;
            this.btnSelectTerMultiplier.Enabled = false;

            // Legal for trade does not allow adjustment of ROC formatting.
            this.lstRocDecimal.Enabled = false;
            // Clearing the items, not just disabling, leaves no stale selection that a later
            // SelectedIndexChanged could write back.
            this.lstRocDecimal.Items.Clear();
            this.rocInterval.Enabled = false;
            this.rocInterval.Text = string.Empty;
            this.rocUnitsList.Enabled = false;
            this.rocUnitsList.Items.Clear();

            // Legal for trade does not allow adjustment of totaling & match source formatting.
            this.totalScaleSumInternal.Enabled = false;
            this.totalScaleSumInternal.Items.Clear();
            this.totalScaleMatchSource.Enabled = false;
            this.totalScaleMatchSource.Items.Clear();
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the given strings, inside
        /// BeginUpdate/EndUpdate so the control repaints once. Any other ListControl type raises
        /// ApplicationException.
        /// </summary>
        private static void LoadListControl(ListControl listControl, string[] list)
        {
            // ListControl has no shared Items collection, so the two concrete types are handled
            // separately.
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                // OfType<object>() turns the string array into the object[] that AddRange expects;
                // a null list throws here, after Items.Clear has already emptied the control.
                listBox.Items.AddRange(list.OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else
            {
                var comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(list.OfType<object>().ToArray());
                    comboBox.EndUpdate();
                }
                else
                {
                    // Reached for any ListControl that is neither a ListBox (including its
                    // subclasses) nor a ComboBox.
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Same as the string-array overload, but the entries are the command's human-readable
        /// parameter names, so callers can select an entry by the command's ToString text.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                // The items are display strings only; edits are written back as the selected text
                // and not as an index or machine value.
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else
            {
                var comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Shows or blanks the weighment statistics for the current scale according to its
        /// operating type, returning at once when no scale is selected.
        /// </summary>
        private void LoadMaintenanceControls()
        {
            if (this.m_currentScale == null)
            {
                return;
            }
            
            // The previous flag value is saved and restored, not reset to false, so a caller that
            // is already loading keeps its flag after this returns.
            var wasLoading = this.m_isLoading;
            // While set, change handlers that check m_isLoading ignore the Text assignments below
            // instead of writing them back into the scale.
            this.m_isLoading = true;

            switch (this.m_currentScale.ScaleType)
            {
                // LoadCell, cyleDex, AnalogInput and SensocarDLC share one branch, which fills all
                // four statistics fields as text.
                case ScaleData.ScaleOperatingType.LoadCell:
                case ScaleData.ScaleOperatingType.cyleDex:
                case ScaleData.ScaleOperatingType.AnalogInput:
                case ScaleData.ScaleOperatingType.SensocarDLC:
                    this.weighmentThreshold.Enabled = true;
                    // Numeric settings are rendered with the current culture, so the decimal
                    // separator follows the user's regional settings.
                    this.weighmentThreshold.Text = this.m_currentScale["SC.WMTTHRH"].ToString(CultureInfo.CurrentCulture);
                    this.numberOfWeighments.Enabled = true;
                    this.numberOfWeighments.Text = this.m_currentScale["SC.NUMWEIGH"].ToString(CultureInfo.CurrentCulture);
                    this.maxWeighment.Enabled = true;
                    this.maxWeighment.Text = this.m_currentScale["SC.MAX_WEIGHT"].ToString(CultureInfo.CurrentCulture);
                    this.dateOfMaxWeighment.Enabled = true;
                    this.dateOfMaxWeighment.Text = this.m_currentScale["SC.MAX_DATE"].ToString();
                    break;
                // ProgramScale fills the same four fields in the same way as the branch above.
                case ScaleData.ScaleOperatingType.ProgramScale:
                    this.weighmentThreshold.Enabled = true;
                    this.weighmentThreshold.Text = this.m_currentScale["SC.WMTTHRH"].ToString(CultureInfo.CurrentCulture);
                    this.numberOfWeighments.Enabled = true;
                    this.numberOfWeighments.Text = this.m_currentScale["SC.NUMWEIGH"].ToString(CultureInfo.CurrentCulture);
                    this.maxWeighment.Enabled = true;
                    this.maxWeighment.Text = this.m_currentScale["SC.MAX_WEIGHT"].ToString(CultureInfo.CurrentCulture);
                    this.dateOfMaxWeighment.Enabled = true;
                    this.dateOfMaxWeighment.Text = this.m_currentScale["SC.MAX_DATE"].ToString();
                    break;
                // Any other operating type disables and blanks the four fields, so values from a
                // previously selected scale are not left on screen.
                default:
                    this.weighmentThreshold.Enabled = false;
                    this.weighmentThreshold.Text = string.Empty;
                    this.numberOfWeighments.Enabled = false;
                    this.numberOfWeighments.Text = string.Empty;
                    this.maxWeighment.Enabled = false;
                    this.maxWeighment.Text = string.Empty;
                    this.dateOfMaxWeighment.Enabled = false;
                    this.dateOfMaxWeighment.Text = string.Empty;
                    break;
            }

            // Restored after the switch; an exception inside the switch would skip this and leave
            // the flag set.
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Fills the formatting controls for a program scale. Display division and decimal point
        /// stay editable for all three units. The secondary and tertiary units lists are filled and
        /// selected but disabled. Multipliers are shown read-only, and in the ROC group only the
        /// decimal point can be changed.
        /// </summary>
        private void LoadProgramFormattingControls()
        {
            // Primary
            this.lstPriDspDiv.Enabled = true;
            LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);
            var priDisplayDiv = this.getSelectedDisplayDivisions(this.lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
            this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(priDisplayDiv);

            this.lstPriDecPoint.Enabled = true;
            LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);
            this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(priDisplayDiv, "8"));

            this.priUnitsEnabled.Enabled = true;            
            this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            this.lstPriUnits.Enabled = true;
            LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
            this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

            // Secondary Units
            this.lstSecDspDiv.Enabled = true;
            LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);
            var secDisplayDiv = this.getSelectedDisplayDivisions(this.lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
            this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(secDisplayDiv);

            this.lstSecDecPoint.Enabled = true;
            LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);
            this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(secDisplayDiv, "8"));

            this.secUnitsEnabled.Enabled = true;
            this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            // Unlike the legal and total loaders, this list is disabled yet still loaded and
            // selected, so the current units stay visible without being editable.
            this.lstSecUnits.Enabled = false;
            LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
            this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

            // Tertiary Units
            this.lstTerDspDiv.Enabled = true;
            LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);
            var tertDisplayDiv = this.getSelectedDisplayDivisions(this.lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
            this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(tertDisplayDiv);

            this.lstTerDecPoint.Enabled = true;
            LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);
            this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(tertDisplayDiv, "8"));

            this.terUnitsEnabled.Enabled = true;
            this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            // The tertiary units list is likewise shown read-only.
            this.lstTerUnits.Enabled = false;
            LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
            this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

            // Multipliers are shown but cannot be adjusted.
            this.txtSecMultiplier.Enabled = false;
            // Unlike the legal loader, the multiplier values are filled in here, so they can be
            // read though not changed.
            this.txtSecMultiplier.Text = this.m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
            this.txtTerMultiplier.Enabled = false;
            this.txtTerMultiplier.Text = this.m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);
            this.btnSelectSecMultiplier.Enabled = false;
            this.btnSelectTerMultiplier.Enabled = false;

            // ROC formatting: only the decimal point can be adjusted.
            this.lstRocDecimal.Enabled = true;
            // The ROC decimal list uses the same DecimalPoints entries as the units groups.
            LoadListControl(this.lstRocDecimal, ScaleData.DecimalPoints);
            // The ROC format always has a fixed division of "1"
            // (lstRocDecimal_SelectedIndexChanged builds it that way), so replacing "1" with "8"
            // gives the decimal-point entry to select.
            this.lstRocDecimal.SelectedIndex = this.lstRocDecimal.FindStringExact(this.m_currentScale["SC.ROC.FMT"].ToString().Replace("1", "8"));
            this.rocInterval.Enabled = false;
            // The interval is stored as an int in tenths and shown divided by 10.0; a stored 25
            // displays as "2.5". The cast unboxes Value, so it must actually hold an int.
            this.rocInterval.Text = ((int)this.m_currentScale["SC.ROC.INTERVL"].Value / 10.0).ToString(CultureInfo.CurrentCulture);
            this.rocUnitsList.Enabled = false;
            LoadListControl(this.rocUnitsList, (SerialCommandList)this.m_currentScale["SC.ROC.UNITS"]);
            this.rocUnitsList.SelectedIndex = this.rocUnitsList.FindStringExact(this.m_currentScale["SC.ROC.UNITS"].ToString());

            // Totaling & match source formatting does not apply.
            this.totalScaleSumInternal.Enabled = false;
            this.totalScaleSumInternal.Items.Clear();
            this.totalScaleMatchSource.Enabled = false;
            this.totalScaleMatchSource.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the scale list view from m_scales, one item per scale, and selects the first
        /// one if there is any.
        /// </summary>
        private void LoadScalesList()
        {
            // BeginUpdate defers repainting until the list has been cleared and refilled.
            this.itemsList.BeginUpdate();
            this.itemsList.Items.Clear();

            // Each item shows "Scale <suffix> [<type>]" and carries the command suffix in Tag,
            // which identifies the scale elsewhere. Cast<ScaleData>() throws InvalidCastException
            // if m_scales holds anything else.
            var items = this.m_scales.Cast<ScaleData>().Select(sc => new ListViewItem { Text = $"Scale {sc.CommandSuffix} [{sc.ScaleType}]", Tag = sc.CommandSuffix, ImageIndex = 0 });
            foreach (var item in items)
            {
                this.itemsList.Items.Add(item);
            }

            this.itemsList.EndUpdate();

            // With an empty m_scales nothing is selected, so selection-dependent controls such as
            // the context menu entry stay off.
            if (this.itemsList.Items.Count > 0)
            {
                // Selection is set after EndUpdate, so it applies to the fully rebuilt list.
                this.itemsList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Fills the formatting controls for a totaling scale. All three units groups and both
        /// multipliers are editable, the ROC lists are emptied, and the two totaling lists are
        /// loaded from the scale's settings.
        /// </summary>
        private void LoadTotalFormattingControls()
        {
            // Primary
            this.lstPriDspDiv.Enabled = true;
            LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);
            var priDisplayDiv = this.getSelectedDisplayDivisions(this.lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
            this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(priDisplayDiv);

            this.lstPriDecPoint.Enabled = true;
            LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);
            this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(priDisplayDiv, "8"));

            this.priUnitsEnabled.Enabled = true;
            this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            this.lstPriUnits.Enabled = true;
            LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
            this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

            // Secondary Units
            this.lstSecDspDiv.Enabled = true;
            LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);
            var secDisplayDiv = this.getSelectedDisplayDivisions(this.lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
            this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(secDisplayDiv);

            this.lstSecDecPoint.Enabled = true;
            LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);
            this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(secDisplayDiv, "8"));

            this.secUnitsEnabled.Enabled = true;
            this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            this.lstSecUnits.Enabled = true;
            LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
            this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

            // Tertiary Units
            this.lstTerDspDiv.Enabled = true;
            LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);
            var tertDisplayDiv = this.getSelectedDisplayDivisions(this.lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
            this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(tertDisplayDiv);

            this.lstTerDecPoint.Enabled = true;
            LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);
            this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(tertDisplayDiv, "8"));

            this.terUnitsEnabled.Enabled = true;
            this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

            this.lstTerUnits.Enabled = true;
            LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
            this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

            // Multipliers
            this.txtSecMultiplier.Enabled = true;
            this.txtSecMultiplier.Text = this.m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
            this.txtTerMultiplier.Enabled = true;
            this.txtTerMultiplier.Text = this.m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);
            this.btnSelectSecMultiplier.Enabled = true;
            this.btnSelectTerMultiplier.Enabled = true;

            // ROC formatting
            this.lstRocDecimal.Enabled = false;
            this.lstRocDecimal.Items.Clear();
            this.lstRocDecimal.Enabled = false;
            this.lstRocDecimal.Items.Clear();
            // The interval box is left enabled but blank; rocInterval_TextChanged writes to
            // SC.ROC.INTERVL only when its text parses.
            this.rocInterval.Enabled = true;
            this.rocInterval.Text = string.Empty;
            this.rocUnitsList.Enabled = false;
            this.rocUnitsList.Items.Clear();

            // Totaling & match source formatting
            this.totalScaleSumInternal.Enabled = true;
            // The internal sum resolution and the decimal-point match source are command lists, so
            // they are filled with human-readable names and selected by the command's ToString
            // text.
            LoadListControl(this.totalScaleSumInternal, (SerialCommandList)this.m_currentScale["SC.TOTAL.SUM.INTERNAL.RESOLUTION"]);
            this.totalScaleSumInternal.SelectedIndex = this.totalScaleSumInternal.FindStringExact(this.m_currentScale["SC.TOTAL.SUM.INTERNAL.RESOLUTION"].ToString());
            this.totalScaleMatchSource.Enabled = true;
            LoadListControl(this.totalScaleMatchSource, (SerialCommandList)this.m_currentScale["SC.TOTAL.DP.MATCH.SOURCE"]);
            this.totalScaleMatchSource.SelectedIndex = this.totalScaleMatchSource.FindStringExact(this.m_currentScale["SC.TOTAL.DP.MATCH.SOURCE"].ToString());
        }

        /// <summary>
        /// Shared SelectedIndexChanged handler for the three digital filter lists. The sender's
        /// identity picks the setting key, and a sender that is none of the three is ignored.
        /// </summary>
        private void lstDigFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            if (sender == this.digitalFilter1)
            {
                // The displayed text is stored, so the list entries must be the values the setting
                // accepts.
                this.m_currentScale["SC.DIGFLTR1"].Value = ((ListControl)sender).Text;
            }
            else if (sender == this.digitalFilter2)
            {
                this.m_currentScale["SC.DIGFLTR2"].Value = ((ListControl)sender).Text;
            }
            else if (sender == this.digitalFilter3)
            {
                this.m_currentScale["SC.DIGFLTR3"].Value = ((ListControl)sender).Text;
            }
        }


        /// <summary>
        /// Either format list changing rebuilds the whole SC.PRI.FMT string from both current
        /// selections, so the two handlers write identical results.
        /// </summary>
        private void lstPriDecPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            // If one list has no selection its Text is empty, and that empty text is passed on to
            // GetRangeFormatString as it stands.
            this.m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(this.lstPriDecPoint.Text, this.lstPriDspDiv.Text);
        }

        private void lstPriDspDiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            this.m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(this.lstPriDecPoint.Text, this.lstPriDspDiv.Text);
        }


        /// <summary>
        /// Writes the ROC format with the division fixed at "1", the same value the program loader
        /// replaces when reading it back.
        /// </summary>
        private void lstRocDecimal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            this.m_currentScale["SC.ROC.FMT"].Value = ScaleData.GetRangeFormatString(this.lstRocDecimal.Text, "1");
        }

        /// <summary>
        /// Mirrors the primary handlers for SC.SEC.FMT, combining both secondary selections.
        /// </summary>
        private void lstSecDecPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            this.m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(this.lstSecDecPoint.Text, this.lstSecDspDiv.Text);
        }

        private void lstSecDspDiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            this.m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(this.lstSecDecPoint.Text, this.lstSecDspDiv.Text);
        }


        /// <summary>
        /// Rebuilds SC.TER.FMT from both tertiary selections, but only when the sender is a
        /// ListBox; any other sender leaves the setting unchanged.
        /// </summary>
        private void lstTerDecPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            var listChanged = sender as ListBox;
            if (listChanged != null)
            {
                this.m_currentScale["SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(this.lstTerDecPoint.Text, this.lstTerDspDiv.Text);
            }
        }

        /// <summary>
        /// Same as the tertiary decimal-point handler: the combined format is written only for a
        /// ListBox sender.
        /// </summary>
        private void lstTerDspDiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            var listChanged = sender as ListBox;
            if (listChanged != null)
            {
                this.m_currentScale["SC.TER.FMT"].Value = ScaleData.GetRangeFormatString(this.lstTerDecPoint.Text, this.lstTerDspDiv.Text);
            }
        }


        /// <summary>
        /// On leaving the box, the minimum print weight is handed to UpdateControl under the same
        /// key that TextChanged writes.
        /// </summary>
        private void minPrintWeight_Leave(object sender, EventArgs e)
        {
            this.UpdateControl("SC.MIN.WEIGHT", sender);
        }

        /// <summary>
        /// Each keystroke passes the text and the control to SetDoubleDataValue, so the minimum
        /// print weight is handled as a double.
        /// </summary>
        private void minPrintWeight_TextChanged(object sender, EventArgs e)
        {
            this.SetDoubleDataValue("SC.MIN.WEIGHT", ((TextBoxBase)sender).Text, (Control)sender);
        }

        private void motionBand_Leave(object sender, EventArgs e)
        {
            this.UpdateControl("SC.MOTBAND", sender);
        }

        /// <summary>
        /// Same pattern as the minimum print weight, but the motion band goes through
        /// SetIntDataValue as an integer.
        /// </summary>
        private void motionBand_TextChanged(object sender, EventArgs e)
        {
            this.SetIntDataValue("SC.MOTBAND", ((TextBoxBase)sender).Text, (Control)sender);
        }

        /// <summary>
        /// Writes the peak hold text whenever a scale is selected; unlike the other list handlers
        /// it does not check m_isLoading.
        /// </summary>
        private void peakHoldList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
            {
                return;
            }

            this.m_currentScale["SC.PEAKHOLD"].Value = this.peakHoldList.Text;
        }

        private void powerUpModeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            // Only a ListBox sender writes the power-up mode.
            var listChanged = sender as ListBox;
            if (listChanged != null)
            {
                this.m_currentScale["SC.PWRUPMD"].Value = listChanged.Text;
            }
        }

        private void PrimaryTab_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Converts the checkbox state to the machine word "ON" or "OFF" and stores the matching
        /// human-readable value from the command's parameter list, the reverse of the load-time
        /// MachineValue comparison.
        /// </summary>
        private void priUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            SerialCommandList command = (SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"];
            command.Value = command.ParameterList.GetHumanReadable(this.priUnitsEnabled.Checked ? "ON" : "OFF");
        }

        /// <summary>
        /// Same ON/OFF mapping as the units-enabled checkboxes, applied to SC.RATLTRAP and read
        /// from the sender, so it only acts when the sender is a CheckBox.
        /// </summary>
        private void rattleTrapEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            var checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                SerialCommandList command = (SerialCommandList)this.m_currentScale["SC.RATLTRAP"];
                command.Value = command.ParameterList.GetHumanReadable(checkBox.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// On leaving the box, the text is redrawn from the stored tenths value and the error is
        /// cleared. Unparsable input therefore reverts to the last accepted interval; for example
        /// "abc" typed over a stored 25 shows "2.5" again.
        /// </summary>
        private void rocInterval_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
            {
                return;
            }

            var textBox = sender as TextBox;
            if (textBox != null)
            {
                // Uses the same /10.0 conversion as the program loader, so the displayed value
                // matches what was loaded.
                textBox.Text = ((int)this.m_currentScale["SC.ROC.INTERVL"].Value / 10.0).ToString(CultureInfo.CurrentCulture);
                this.ErrorProvider1.SetError(textBox, string.Empty);
            }
        }

        /// <summary>
        /// Parses the interval in the current culture and stores it in tenths. Anything that fails
        /// to parse only sets the error mark and leaves the stored value unchanged.
        /// </summary>
        private void rocInterval_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            var textBox = sender as TextBox;
            if (textBox != null)
            {
                try
                {
                    var value = double.Parse(textBox.Text, CultureInfo.CurrentCulture);
                    // Multiplying by 10 and casting truncates toward zero: "2.57" becomes 25.7 and
                    // is stored as 25, and "-0.05" becomes 0.
                    this.m_currentScale["SC.ROC.INTERVL"].Value = (int)(value * 10);
                    this.ErrorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    this.ErrorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Only a ListBox sender writes the ROC units text.
        /// </summary>
        private void rocUnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            var listChanged = sender as ListBox;
            if (listChanged != null)
            {
                this.m_currentScale["SC.ROC.UNITS"].Value = listChanged.Text;
            }
        }

        /// <summary>
        /// Only a ComboBox sender writes the sample rate. AnalogInput scales store it under
        /// SC.SMPRAT.10V and every other type under SC.SMPRAT, so the same control feeds two
        /// different settings.
        /// </summary>
        private void sampleRateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
            {
                return;
            }

            var comboChanged = sender as ComboBox;
            if (comboChanged != null)
            {
                if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
                {
                    this.m_currentScale["SC.SMPRAT.10V"].Value = comboChanged.Text;
                }
                else
                {
                    this.m_currentScale["SC.SMPRAT"].Value = comboChanged.Text;
                }
            }
        }

        /// <summary>
        /// Each time the context menu opens, the configure-scale-type entry is enabled only while
        /// at least one scale in the list is selected.
        /// </summary>
        private void scaleListContext_Popup(object sender, EventArgs e)
        {
            this.configureScaleTypeMenuItem.Enabled = this.itemsList.SelectedItems.Count > 0;
        }

        #endregion
    }
}
