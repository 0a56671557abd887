/*
 * Fills the scale formatting controls from the current scale's settings in m_currentScale, with
 * one loader for each kind of scale and one that blanks everything. Each loader writes the same
 * set of controls: display division, decimal point, units and enabled flag for primary, secondary
 * and tertiary output, the two multiplier boxes and their select buttons, and the rate-of-change
 * decimal, interval and units. The analog input, iQube, total and program loaders fill division
 * and decimal-point lists from the fixed ScaleData tables. The two serial loaders keep only units
 * and enabled flags, and the disabled loader reads no scale data at all. Every loader except the
 * disabled one needs m_currentScale set first, and within each group a list is filled before an
 * item is picked from it.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using EVTADOR.Gauging.Common.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Document;
using EVTADOR.Revolution.rev1280.v301.MainWindow;
using EVTADOR.Revolution.rev1280.v301.SlaveDevices;
using EVTADOR.Revolution.rev1280.v301.Tank;
using EVTADOR.Revolution.rev1280.v301.TickIDControls;
using EVTADOR.Revolution.rev1280.v301.PTBTable;
using EVTADOR.Revolution.rev1280.v301.Remote;
using EVTADOR.Revolution.rev1280.v301.Plugin;
using EVTADOR.Revolution.rev1280.v301.Config;
using EVTADOR.Revolution.Adapter;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Scale {
  public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration {

    #region Special Load Methods

    #region LoadAnalogInputFormattingControls

    /// <summary>
    /// Loads every formatting control in editable form: all three outputs get division,
    /// decimal-point and units lists plus the enabled flag, both multipliers can be typed or
    /// picked, and all three rate-of-change controls are filled. Every read of m_currentScale
    /// assumes the named setting exists; the casts to SerialCommandList throw InvalidCastException
    /// if a setting holds another type.
    /// </summary>
    private void LoadAnalogInputFormattingControls() {
      //primary out
      lstPriDspDiv.Enabled = true;
      // The list must be filled before FindStringExact runs below, because FindStringExact
      // searches only the items the control holds at that moment; picking first would match
      // against old or empty items.
      this.LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);

      // The division is taken out of the stored format text so that the same text can then be
      // reused to find the decimal-point entry. Replace further down throws if this helper returns
      // null or an empty string, so it must return some text.
      string selectedDisplayDivisions = getSelectedDisplayDivisions(lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
      // FindStringExact is case-insensitive and returns -1 on no match, and -1 as SelectedIndex
      // leaves nothing selected instead of throwing, so an unknown stored value shows as a blank
      // choice.
      lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(selectedDisplayDivisions);

      this.lstPriDecPoint.Enabled = true;
      this.LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);

      // Every occurrence of the division text in the format is swapped for "8", not just one
      // digit: with division "5", a format "55.5" becomes "88.8", and that text is what must match
      // a DecimalPoints entry exactly.
      this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(selectedDisplayDivisions, "8"));

      priUnitsEnabled.Enabled = true;
      // The checkbox reflects the machine value, not the display text; the compare ignores case
      // under the invariant culture, so "ON", "on" and "On" all tick it and any other value,
      // including empty, leaves it clear.
      this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstPriUnits.Enabled = true;
      // Unlike divisions and decimal points, the units choices come from the scale's own
      // SerialCommandList, so the options offered can differ from one scale to the next.
      this.LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
      // The entry is found by the setting's ToString text, so that text must match one of the
      // items just loaded or the list shows no selection.
      this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

      //secondary out
      this.lstSecDspDiv.Enabled = true;
      // The secondary output repeats the primary's steps against the SC.SEC settings; the same
      // order of fill, then select, applies.
      this.LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);

      string selectedDisplayDivision = getSelectedDisplayDivisions(lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
      this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(selectedDisplayDivision);

      this.lstSecDecPoint.Enabled = true;
      this.LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);

      // The same division-to-"8" swap as the primary output, applied to the secondary format with
      // its own division text.
      this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(selectedDisplayDivision, "8"));

      secUnitsEnabled.Enabled = true;
      this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstSecUnits.Enabled = true;
      this.LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
      this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

      // Tertiary output, same steps as primary and secondary against the SC.TER settings.
      lstTerDspDiv.Enabled = true;
      this.LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);

      string selectedTerDisplayDivision = getSelectedDisplayDivisions(lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
      this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(selectedTerDisplayDivision);

      this.lstTerDecPoint.Enabled = true;
      this.LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);

      // The tertiary decimal point is found with the tertiary division swapped out, not the
      // secondary one.
      this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(selectedTerDisplayDivision, "8"));

      terUnitsEnabled.Enabled = true;
      this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      lstTerUnits.Enabled = true;
      this.LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
      this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

      this.txtSecMultiplier.Enabled = true;
      // Formatted with the user's current culture, so a multiplier can show a decimal comma on
      // some systems; anything that later parses this box has to read it with the same culture.
      this.txtSecMultiplier.Text = this.m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
      this.txtTerMultiplier.Enabled = true;
      this.txtTerMultiplier.Text = this.m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);

      this.btnSelectSecMultiplier.Enabled = true;
      // The select buttons are enabled together with the multiplier boxes, so a multiplier can be
      // typed or picked.
      this.btnSelectTerMultiplier.Enabled = true;

      //rate of change
      this.lstRocDecimal.Enabled = true;
      this.LoadListControl(this.lstRocDecimal, ScaleData.DecimalPoints);
      // The rate-of-change format has no division list; every "1" in it is replaced by "8" to
      // reach a decimal-point entry, so "8.1" becomes "8.8" and "1.11" becomes "8.88".
      this.lstRocDecimal.SelectedIndex = this.lstRocDecimal.FindStringExact(this.m_currentScale["SC.ROC.FMT"].ToString().Replace("1", "8"));

      this.rocInterval.Enabled = true;
      // The interval is held in tenths and shown in whole units: a stored 25 becomes 2.5.
      // ToString() with no argument also uses the current culture.
      this.rocInterval.Text = (((int)this.m_currentScale["SC.ROC.INTERVL"].Value) / 10.0).ToString();

      this.rocUnitsList.Enabled = true;
      this.LoadListControl(this.rocUnitsList, (SerialCommandList)this.m_currentScale["SC.ROC.UNITS"]);
      // The rate-of-change units list follows the same fill-then-select order as the output units.
      this.rocUnitsList.SelectedIndex = this.rocUnitsList.FindStringExact(this.m_currentScale["SC.ROC.UNITS"].ToString()); ;
    }

    #endregion

    #region LoadiQubeFormattingControls

    /// <summary>
    /// Loads the same controls in the same states as the analog input loader, line for line, so any
    /// change to one of the two has to be made to the other as well.
    /// </summary>
    private void LoadiQubeFormattingControls() {
      //primary out
      lstPriDspDiv.Enabled = true;
      this.LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);

      string selectedDisplayDivisions = getSelectedDisplayDivisions(lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
      lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(selectedDisplayDivisions);

      this.lstPriDecPoint.Enabled = true;
      this.LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);

      // Same division-to-"8" swap on the primary format as in the other loaders.
      this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(selectedDisplayDivisions, "8"));

      priUnitsEnabled.Enabled = true;
      this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstPriUnits.Enabled = true;
      this.LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
      this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

      //secondary out
      this.lstSecDspDiv.Enabled = true;
      this.LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);

      string selectedDisplayDivision = getSelectedDisplayDivisions(lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
      this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(selectedDisplayDivision);

      this.lstSecDecPoint.Enabled = true;
      this.LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);

      this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(selectedDisplayDivision, "8"));

      secUnitsEnabled.Enabled = true;
      this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstSecUnits.Enabled = true;
      this.LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
      this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

      lstTerDspDiv.Enabled = true;
      this.LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);

      string selectedTerDisplayDivision = getSelectedDisplayDivisions(lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
      this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(selectedTerDisplayDivision);

      this.lstTerDecPoint.Enabled = true;
      this.LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);

      this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(selectedTerDisplayDivision, "8"));

      terUnitsEnabled.Enabled = true;
      this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      lstTerUnits.Enabled = true;
      this.LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
      this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

      this.txtSecMultiplier.Enabled = true;
      this.txtSecMultiplier.Text = this.m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
      this.txtTerMultiplier.Enabled = true;
      this.txtTerMultiplier.Text = this.m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);

      this.btnSelectSecMultiplier.Enabled = true;
      this.btnSelectTerMultiplier.Enabled = true;

      //rate of change
      this.lstRocDecimal.Enabled = true;
      this.LoadListControl(this.lstRocDecimal, ScaleData.DecimalPoints);
      // Every "1" in the rate-of-change format is turned into "8" before the exact lookup, as in
      // the analog input loader.
      this.lstRocDecimal.SelectedIndex = this.lstRocDecimal.FindStringExact(this.m_currentScale["SC.ROC.FMT"].ToString().Replace("1", "8"));

      this.rocInterval.Enabled = true;
      // Interval kept in tenths; 25 shows as 2.5.
      this.rocInterval.Text = (((int)this.m_currentScale["SC.ROC.INTERVL"].Value) / 10.0).ToString();

      this.rocUnitsList.Enabled = true;
      this.LoadListControl(this.rocUnitsList, (SerialCommandList)this.m_currentScale["SC.ROC.UNITS"]);
      this.rocUnitsList.SelectedIndex = this.rocUnitsList.FindStringExact(this.m_currentScale["SC.ROC.UNITS"].ToString()); ;
    }

    #endregion

    #region LoadTotalFormattingControls
    /// <summary>
    /// Loads all three outputs fully editable like the analog input loader, but empties the
    /// rate-of-change controls instead of reading the SC.ROC settings, so this loader never touches
    /// those keys.
    /// </summary>
    private void LoadTotalFormattingControls() {
      //primary out
      lstPriDspDiv.Enabled = true;
      this.LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);

      string selectedDisplayDivisions = getSelectedDisplayDivisions(lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
      lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(selectedDisplayDivisions);

      this.lstPriDecPoint.Enabled = true;
      this.LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);

      // Decimal point found from the primary format with its division replaced by "8".
      this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(selectedDisplayDivisions, "8"));

      priUnitsEnabled.Enabled = true;
      this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstPriUnits.Enabled = true;
      this.LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
      this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

      //secondary out
      this.lstSecDspDiv.Enabled = true;
      this.LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);

      string selectedDisplayDivision = getSelectedDisplayDivisions(lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
      this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(selectedDisplayDivision);

      this.lstSecDecPoint.Enabled = true;
      this.LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);

      this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(selectedDisplayDivision, "8"));

      secUnitsEnabled.Enabled = true;
      this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstSecUnits.Enabled = true;
      this.LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
      this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

      lstTerDspDiv.Enabled = true;
      this.LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);

      string selectedTerDisplayDivision = getSelectedDisplayDivisions(lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
      this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(selectedTerDisplayDivision);

      this.lstTerDecPoint.Enabled = true;
      this.LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);

      this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(selectedTerDisplayDivision, "8"));

      terUnitsEnabled.Enabled = true;
      this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      lstTerUnits.Enabled = true;
      this.LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
      this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

      this.txtSecMultiplier.Enabled = true;
      // Multipliers stay editable and are shown in the current culture.
      this.txtSecMultiplier.Text = this.m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
      this.txtTerMultiplier.Enabled = true;
      this.txtTerMultiplier.Text = this.m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);

      this.btnSelectSecMultiplier.Enabled = true;
      this.btnSelectTerMultiplier.Enabled = true;

      //rate of change - not valid for total scales
      this.lstRocDecimal.Enabled = false;
      // Items are cleared as well as disabled so no value from a previously shown scale stays in
      // the rate-of-change lists.
      this.lstRocDecimal.Items.Clear();
      this.lstRocDecimal.Enabled = false;
      this.lstRocDecimal.Items.Clear();
      this.rocInterval.Enabled = true;
      // The interval box is emptied instead of showing a stored value, because SC.ROC.INTERVL is
      // not read for this kind of scale.
      this.rocInterval.Text = string.Empty;
      this.rocUnitsList.Enabled = false;
      this.rocUnitsList.Items.Clear();
    }
    #endregion

    #region LoadProgramFormattingControls

    /// <summary>
    /// Loads values for every control but leaves only division, decimal point and the enabled flags
    /// editable; units, multipliers, their buttons, and the rate-of-change interval and units are
    /// filled yet disabled, so they display the stored settings read-only. The primary units list
    /// stays editable, unlike secondary and tertiary.
    /// </summary>
    private void LoadProgramFormattingControls() {
      //primary out
      lstPriDspDiv.Enabled = true;
      this.LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);

      string selectedDisplayDivisions = getSelectedDisplayDivisions(lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
      lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(selectedDisplayDivisions);

      this.lstPriDecPoint.Enabled = true;
      this.LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);

      // The primary decimal point is located by swapping the division for "8" in the format text.
      this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(selectedDisplayDivisions, "8"));

      priUnitsEnabled.Enabled = true;
      this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstPriUnits.Enabled = true;
      this.LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
      this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

      //secondary out
      this.lstSecDspDiv.Enabled = true;
      this.LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);

      string selectedDisplayDivision = getSelectedDisplayDivisions(lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
      this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(selectedDisplayDivision);

      this.lstSecDecPoint.Enabled = true;
      this.LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);

      this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(selectedDisplayDivision, "8"));

      secUnitsEnabled.Enabled = true;
      this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      // Disabled before loading, but still filled and selected below so the stored unit stays
      // visible.
      this.lstSecUnits.Enabled = false;
      this.LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
      this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

      lstTerDspDiv.Enabled = true;
      this.LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);

      string selectedTerDisplayDivision = getSelectedDisplayDivisions(lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
      this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(selectedTerDisplayDivision);

      this.lstTerDecPoint.Enabled = true;
      this.LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);

      this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(selectedTerDisplayDivision, "8"));

      terUnitsEnabled.Enabled = true;
      this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      // As for secondary units, the tertiary units list is shown but cannot be changed.
      lstTerUnits.Enabled = false;
      this.LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
      this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

      this.txtSecMultiplier.Enabled = false;
      // The text is still loaded from the stored multiplier even though the box is disabled,
      // unlike the serial loaders which blank it.
      this.txtSecMultiplier.Text = this.m_currentScale["SC.SEC.MULT"].ToString(CultureInfo.CurrentCulture);
      this.txtTerMultiplier.Enabled = false;
      this.txtTerMultiplier.Text = this.m_currentScale["SC.TER.MULT"].ToString(CultureInfo.CurrentCulture);

      this.btnSelectSecMultiplier.Enabled = false;
      // With both multiplier boxes read-only, the select buttons are also turned off so no
      // multiplier can be set another way.
      this.btnSelectTerMultiplier.Enabled = false;

      //rate of change
      this.lstRocDecimal.Enabled = true;
      this.LoadListControl(this.lstRocDecimal, ScaleData.DecimalPoints);
      // The rate-of-change decimal point is the one rate-of-change control left editable here.
      this.lstRocDecimal.SelectedIndex = this.lstRocDecimal.FindStringExact(this.m_currentScale["SC.ROC.FMT"].ToString().Replace("1", "8"));

      this.rocInterval.Enabled = false;
      // The interval is shown in tenths as elsewhere, 25 as 2.5, but the box is read-only.
      this.rocInterval.Text = (((int)this.m_currentScale["SC.ROC.INTERVL"].Value) / 10.0).ToString();

      this.rocUnitsList.Enabled = false;
      this.LoadListControl(this.rocUnitsList, (SerialCommandList)this.m_currentScale["SC.ROC.UNITS"]);
      this.rocUnitsList.SelectedIndex = this.rocUnitsList.FindStringExact(this.m_currentScale["SC.ROC.UNITS"].ToString());
    }

    #endregion

    #region LoadIndustrialSerialFormattingControls

    /// <summary>
    /// Keeps only the enabled flag and the units list for each output; division, decimal point,
    /// multipliers and every rate-of-change control are disabled and emptied, so none of the FMT,
    /// MULT or ROC settings are read.
    /// </summary>
    private void LoadIndustrialSerialFormattingControls() {
      //primary out
      lstPriDecPoint.Enabled = false;
      // Clearing the items, not just disabling, removes any division or decimal point left by a
      // loader that ran before this one.
      lstPriDecPoint.Items.Clear();
      lstPriDspDiv.Enabled = false;
      lstPriDspDiv.Items.Clear();

      priUnitsEnabled.Enabled = true;
      this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstPriUnits.Enabled = true;
      this.LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
      // Units are still read from the scale's own list and selected by exact text, as in the other
      // loaders.
      this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

      //secondary out
      lstSecDecPoint.Enabled = false;
      lstSecDecPoint.Items.Clear();
      lstSecDspDiv.Enabled = false;
      lstSecDspDiv.Items.Clear();

      secUnitsEnabled.Enabled = true;
      this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstSecUnits.Enabled = true;
      this.LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
      this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

      lstTerDecPoint.Enabled = false;
      lstTerDecPoint.Items.Clear();
      lstTerDspDiv.Enabled = false;
      lstTerDspDiv.Items.Clear();

      lstTerUnits.Enabled = true;
      // In the tertiary group the units list is loaded before the enabled flag; the two steps are
      // independent, so the order does not affect the result.
      this.LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
      this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

      terUnitsEnabled.Enabled = true;
      this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.txtSecMultiplier.Enabled = false;
      // The multiplier boxes are blanked, not filled with the stored SC.SEC.MULT and SC.TER.MULT
      // values.
      this.txtSecMultiplier.Text = string.Empty;
      this.txtTerMultiplier.Enabled = false;
      this.txtTerMultiplier.Text = string.Empty;

      this.btnSelectSecMultiplier.Enabled = false;
      this.btnSelectTerMultiplier.Enabled = false;

      //rate of change
      this.lstRocDecimal.Enabled = false;
      // Every rate-of-change control is disabled and cleared, so SC.ROC settings are not needed
      // for this kind of scale.
      this.lstRocDecimal.Items.Clear();
      this.rocInterval.Enabled = false;
      this.rocInterval.Text = string.Empty;
      this.rocUnitsList.Enabled = false;
      this.rocUnitsList.Items.Clear();
    }

    #endregion

    #region LoadLegalSerialFormattingControls

    /// <summary>
    /// Sets every control exactly as the industrial serial loader does, including the tertiary
    /// units being loaded before the tertiary enabled flag; the two have to be kept in step when
    /// either changes.
    /// </summary>
    private void LoadLegalSerialFormattingControls() {
      //primary out
      lstPriDecPoint.Enabled = false;
      lstPriDecPoint.Items.Clear();
      lstPriDspDiv.Enabled = false;
      lstPriDspDiv.Items.Clear();

      priUnitsEnabled.Enabled = true;
      this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstPriUnits.Enabled = true;
      this.LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
      // Only units and the enabled flag come from the scale; nothing here reads a format setting.
      this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

      //secondary out
      lstSecDecPoint.Enabled = false;
      lstSecDecPoint.Items.Clear();
      lstSecDspDiv.Enabled = false;
      lstSecDspDiv.Items.Clear();

      secUnitsEnabled.Enabled = true;
      this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.lstSecUnits.Enabled = true;
      this.LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
      this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

      lstTerDecPoint.Enabled = false;
      lstTerDecPoint.Items.Clear();
      lstTerDspDiv.Enabled = false;
      lstTerDspDiv.Items.Clear();

      lstTerUnits.Enabled = true;
      this.LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
      this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());

      terUnitsEnabled.Enabled = true;
      this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

      this.txtSecMultiplier.Enabled = false;
      // Multiplier boxes blanked and locked, as in the industrial serial loader.
      this.txtSecMultiplier.Text = string.Empty;
      this.txtTerMultiplier.Enabled = false;
      this.txtTerMultiplier.Text = string.Empty;

      this.btnSelectSecMultiplier.Enabled = false;
      this.btnSelectTerMultiplier.Enabled = false;

      //rate of change
      this.lstRocDecimal.Enabled = false;
      this.lstRocDecimal.Items.Clear();
      this.rocInterval.Enabled = false;
      this.rocInterval.Text = string.Empty;
      this.rocUnitsList.Enabled = false;
      // Every rate-of-change control ends disabled and empty.
      this.rocUnitsList.Items.Clear();
    }

    #endregion

    #region LoadDisabledFormattingControls

    /// <summary>
    /// Blanks and disables every formatting control without reading m_currentScale, so this is the
    /// one loader that can run when no current scale is set.
    /// </summary>
    private void LoadDisabledFormattingControls() {
      //primary out
      lstPriDecPoint.Enabled = false;
      lstPriDecPoint.Items.Clear();
      lstPriDspDiv.Enabled = false;
      lstPriDspDiv.Items.Clear();
      priUnitsEnabled.Enabled = false;
      // Checkboxes are forced clear as well as disabled, so no enabled state carries over from a
      // previously shown scale.
      priUnitsEnabled.Checked = false;
      lstPriUnits.Enabled = false;
      lstPriUnits.Items.Clear();

      //secondary out
      lstSecDecPoint.Enabled = false;
      lstSecDecPoint.Items.Clear();
      lstSecDspDiv.Enabled = false;
      lstSecDspDiv.Items.Clear();

      secUnitsEnabled.Enabled = false;
      this.secUnitsEnabled.Checked = false;

      this.lstSecUnits.Enabled = false;
      // The units list is emptied here, where every other loader refills it from the scale's
      // settings.
      this.lstSecUnits.Items.Clear();

      lstTerDecPoint.Enabled = false;
      lstTerDecPoint.Items.Clear();
      lstTerDspDiv.Enabled = false;
      lstTerDspDiv.Items.Clear();

      terUnitsEnabled.Enabled = false;
      // The tertiary enabled flag is cleared as well, matching primary and secondary.
      this.terUnitsEnabled.Checked = false;

      lstTerUnits.Enabled = false;
      lstTerUnits.Items.Clear();

      this.txtSecMultiplier.Enabled = false;
      this.txtSecMultiplier.Text = string.Empty;
      this.txtTerMultiplier.Enabled = false;
      // Multiplier text is emptied so no earlier value stays visible in the locked boxes.
      this.txtTerMultiplier.Text = string.Empty;

      this.btnSelectSecMultiplier.Enabled = false;
      this.btnSelectTerMultiplier.Enabled = false;

      //rate of change
      this.lstRocDecimal.Enabled = false;
      this.lstRocDecimal.Items.Clear();
      this.rocInterval.Enabled = false;
      this.rocInterval.Text = string.Empty;
      this.rocUnitsList.Enabled = false;
      // After this call no list holds items, no text box holds text, and no control accepts input.
      this.rocUnitsList.Items.Clear();
    }

    #endregion

    #endregion
  }
}
