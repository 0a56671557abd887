/*
 * Fills the tabs of the scale settings control from m_currentScale, deciding by ScaleType which
 * controls are enabled and filled and which are disabled and emptied. Settings are read from
 * m_currentScale by command key. List controls are filled through LoadListControl and then pointed
 * at the entry whose text exactly matches the setting. Check boxes are ticked when a setting's
 * MachineValue is "ON" in any letter case. The Filtering, Formatting and General loaders return at
 * once when no scale is loaded, then dispatch on ScaleType to a per-type helper or branch, holding
 * m_isLoading true while they fill and restoring the saved value afterwards. The per-type helpers
 * do not test m_currentScale for null themselves; the dispatchers here check it before calling
 * them.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{

		#region Private method definitions

		/// <summary>
		/// Loads the controls on the Digital Load Cells tab.
		/// </summary>
		private void LoadDigitalLoadCellControls()
		{
			// With no scale loaded the tab's Enabled state and contents are left exactly as they
			// were.
			if (m_currentScale == null)
			{
				return;
			}

			// Every other scale type disables the whole tab but leaves its controls' contents
			// untouched, so values from an earlier scale may remain in the disabled tab.
			if ((m_currentScale.ScaleType != ScaleData.ScaleOperatingType.SensocarDLC))
			{
				this.tabDigitalLoadCell.Enabled = false;

				// if not a digital load cell scale, return without loading any controls.
				return;
			}

			this.tabDigitalLoadCell.Enabled = true;

			// The options come from the setting's own SerialCommandList, and the selection is the
			// item whose text exactly equals the setting's ToString value. If nothing matches,
			// FindStringExact returns -1, which clears the selection.
			LoadListControl(this.simulatedCell, (SerialCommandList)this.m_currentScale["SC.SIM"]);
			this.simulatedCell.SelectedIndex = this.simulatedCell.FindStringExact(this.m_currentScale["SC.SIM"].ToString());

			// SC.NCELLS holds 1-based cell numbers separated by commas. For example, "1,3,4"
			// selects the items at indexes 0, 2 and 3. A trailing comma produces a blank entry,
			// which the loop skips; int.Parse accepts surrounding spaces, so "1, 3" also works.
			string[] cellList = this.m_currentScale["SC.NCELLS"].ToString().Trim().Split(new char[] { ',' });
			// SetSelected below only adds selections, so clearing first is what deselects cells
			// that are absent from the setting.
			this.availableCellsList.ClearSelected();
			foreach (string cell in cellList)
			{
				if (!string.IsNullOrWhiteSpace(cell))
				{
					// A non-numeric entry makes int.Parse throw FormatException. A value of 0, or
					// one larger than the item count, makes SetSelected throw
					// ArgumentOutOfRangeException, leaving the rest of the tab unloaded.
					int value = int.Parse(cell);
					this.availableCellsList.SetSelected(value - 1, true);
				}
			}

			// Each diagnostic group follows the same order: its enable list is filled and selected
			// first, then its numeric parameters are passed to UpdateControl with their setting
			// keys.
			LoadListControl(this.diaZRefEnabled, (SerialCommandList)this.m_currentScale["SC.DIA.ZREF"]);
			this.diaZRefEnabled.SelectedIndex = this.diaZRefEnabled.FindStringExact(this.m_currentScale["SC.DIA.ZREF"].ToString());

			this.UpdateControl("SC.DIA.ZREF.RANGE", this.diaZRefRange);
			this.UpdateControl("SC.DIA.ZREF.THRESH", this.diaZRefThreshold);
			this.UpdateControl("SC.DIA.ZREF.TIME", this.diaZRefTime);

			LoadListControl(this.diaDriftEnabled, (SerialCommandList)this.m_currentScale["SC.DIA.DRIFT"]);
			this.diaDriftEnabled.SelectedIndex = this.diaDriftEnabled.FindStringExact(this.m_currentScale["SC.DIA.DRIFT"].ToString());

			this.UpdateControl("SC.DIA.DRIFT.RANGE", this.diaDriftRange);
			this.UpdateControl("SC.DIA.DRIFT.THRESH", this.diaDriftThreshold);
			this.UpdateControl("SC.DIA.DRIFT.TIME", this.diaDriftTime);

			LoadListControl(this.diaNoiseEnabled, (SerialCommandList)this.m_currentScale["SC.DIA.NOISE"]);
			this.diaNoiseEnabled.SelectedIndex = this.diaNoiseEnabled.FindStringExact(this.m_currentScale["SC.DIA.NOISE"].ToString());

			this.UpdateControl("SC.DIA.NOISE.THRESH", this.diaNoiseThreshold);
			this.UpdateControl("SC.DIA.NOISE.TIME", this.diaNoiseTime);

			LoadListControl(this.diaBalanceEnabled, (SerialCommandList)this.m_currentScale["SC.DIA.UNBAL"]);
			this.diaBalanceEnabled.SelectedIndex = this.diaBalanceEnabled.FindStringExact(this.m_currentScale["SC.DIA.UNBAL"].ToString());

			this.UpdateControl("SC.DIA.UNBAL.THRESH", this.diaBalanceThreshold);
			this.UpdateControl("SC.DIA.UNBAL.RANGE", this.diaBalanceRange);
		}

		/// <summary>
		/// Loads the filter controls and disables them, because none of the filter commands will function on these scale types.
		/// </summary>
		private void LoadDisabledFilterControls()
		{
			// Only the Enabled flags change here; items, text and checked state stay as the
			// previous scale left them. LoadiQubeScaleFilterControls is different: it also empties
			// the lists and unticks the rattle-trap box.
			this.cbDigitalFilter.Enabled = false;

			this.txtDampingTime.Enabled = false;

			this.sampleRateList.Enabled = false;

			this.abSensitivity.Enabled = false;

			this.abFilterThreshold.Enabled = false;

			this.digitalFilter1.Enabled = false;

			this.digitalFilter2.Enabled = false;

			this.digitalFilter3.Enabled = false;

			this.digitalFilterSensitivityList.Enabled = false;

			this.digitalFilterThresholdList.Enabled = false;

			this.rattleTrapEnabled.Enabled = false;
		}

		/// <summary>
		/// Loads the controls on the Formatting tab and disables them, because unit-related commands are not valid for this scale type.
		/// </summary>
		private void LoadDisabledFormattingControls()
		{
			// Each control is both disabled and emptied, so no value from a previously shown scale
			// stays visible on the Formatting tab.
			this.lstPriDecPoint.Enabled = false;
			this.lstPriDecPoint.Items.Clear();

			this.lstPriDspDiv.Enabled = false;
			this.lstPriDspDiv.Items.Clear();

			this.priUnitsEnabled.Enabled = false;
			this.priUnitsEnabled.Checked = false;

			this.lstPriUnits.Enabled = false;
			this.lstPriUnits.Items.Clear();

			this.lstSecDecPoint.Enabled = false;
			this.lstSecDecPoint.Items.Clear();

			this.lstSecDspDiv.Enabled = false;
			this.lstSecDspDiv.Items.Clear();

			this.secUnitsEnabled.Enabled = false;
			this.secUnitsEnabled.Checked = false;

			this.lstSecUnits.Enabled = false;
			this.lstSecUnits.Items.Clear();

			this.lstTerDecPoint.Enabled = false;
			this.lstTerDecPoint.Items.Clear();

			this.lstTerDspDiv.Enabled = false;
			this.lstTerDspDiv.Items.Clear();

			this.terUnitsEnabled.Enabled = false;
			this.terUnitsEnabled.Checked = false;

			this.lstTerUnits.Enabled = false;
			this.lstTerUnits.Items.Clear();

			this.txtSecMultiplier.Enabled = false;
			this.txtSecMultiplier.Text = string.Empty;

			this.txtTerMultiplier.Enabled = false;
			this.txtTerMultiplier.Text = string.Empty;

			this.btnSelectSecMultiplier.Enabled = false;
			this.btnSelectTerMultiplier.Enabled = false;

			this.lstRocDecimal.Enabled = false;
			this.lstRocDecimal.Items.Clear();

			this.rocInterval.Enabled = false;
			this.rocInterval.Text = string.Empty;

			this.rocUnitsList.Enabled = false;
			this.rocUnitsList.Items.Clear();

			this.totalScaleSumInternal.Enabled = false;
			this.totalScaleSumInternal.Items.Clear();

			this.totalScaleMatchSource.Enabled = false;
			this.totalScaleMatchSource.Items.Clear();
		}

		/// <summary>
		/// Fills the Filtering tab by handing off to one helper per scale type. LegalSerial,
		/// ProgramScale, Total and None match no branch and fall through to
		/// LoadDisabledFilterControls.
		/// </summary>
		private void LoadFilteringControls()
		{
			if (m_currentScale == null)
			{
				// if there is no scale loaded, return without loading any controls.
				return;
			}

			// Restoring the saved value instead of writing false keeps the flag raised when a
			// caller had already set it before calling this loader.
			bool wasLoading = this.m_isLoading;
			this.m_isLoading = true;

			if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput)
			{
				LoadAnalogInputScaleFilterControls();
			}
			else if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
			{
				LoadiQubeScaleFilterControls();
			}
			else if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial)
			{
				LoadIndustrialSerialScaleFilterControls();
			}
			else if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell || this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.SensocarDLC)
			{
				LoadAnalogLoadCellScaleFilterControls();
			}
			else
			{
				LoadDisabledFilterControls();
			}

			this.m_isLoading = wasLoading;
		}

		/// <summary>
		/// Fills the Formatting tab. The three custom unit texts are set for every scale type; the
		/// rest is delegated by ScaleType.
		/// </summary>
		private void LoadFormattingControls()
		{
			if (m_currentScale == null)
			{
				// if there is no scale loaded, return without loading any controls.
				return;
			}

			// These assignments happen before m_isLoading is raised below, so they run with the
			// flag in whatever state the caller left it.
			this.cUnits1.Text = m_currentScale["SC.CUNITS1"].ToString();
			this.cUnits2.Text = m_currentScale["SC.CUNITS2"].ToString();
			this.cUnits3.Text = m_currentScale["SC.CUNITS3"].ToString();

			bool wasLoading = this.m_isLoading;
			this.m_isLoading = true;


			// LoadCell and SensocarDLC share one loader. None, and any value not listed, empties
			// and disables the tab.
			switch (m_currentScale.ScaleType)
			{
				case ScaleData.ScaleOperatingType.LoadCell:
				case ScaleData.ScaleOperatingType.SensocarDLC:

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

				case ScaleData.ScaleOperatingType.cyleDex:

					LoadiQubeFormattingControls();
					break;

				case ScaleData.ScaleOperatingType.Total:

					LoadTotalFormattingControls();
					break;

				case ScaleData.ScaleOperatingType.None:
				default:

					LoadDisabledFormattingControls();
					break;
			}

			this.m_isLoading = wasLoading;
		}

		/// <summary>
		/// Fills the General tab. Every optional control is first disabled and emptied, and each
		/// branch below then re-enables only what applies to its scale type. A type that matches no
		/// branch, such as None, is left with only the alias and visibility controls usable.
		/// </summary>
		private void LoadGeneralControls()
		{
			if (this.m_currentScale == null)
			{
				return;
			}

			bool wasLoading = this.m_isLoading;
			this.m_isLoading = true;

			this.informatList.Enabled = false;
			this.informatList.Items.Clear();
			this.txtCapacity.Enabled = false;
			this.txtCapacity.Text = string.Empty;
			this.zeroTrackBand.Enabled = false;
			this.zeroTrackBand.Text = string.Empty;
			this.zeroRange.Enabled = false;
			this.zeroRange.Text = string.Empty;
			this.initialZeroRange.Enabled = false;
			this.initialZeroRange.Text = string.Empty;
			this.minPrintWeight.Enabled = false;
			this.minPrintWeight.Text = string.Empty;
			this.motionBand.Enabled = false;
			this.motionBand.Text = string.Empty;
			this.lstOverload.Enabled = false;
			this.lstOverload.Items.Clear();
			this.standstillTime.Enabled = false;
			this.standstillTime.Text = string.Empty;
			this.aliasTextbox.Enabled = true;
			// The alias and visibility controls are enabled for every scale type, outside the
			// per-type branches.
			this.aliasTextbox.Text = this.m_currentScale["SC.ALIAS"].ToString();
			this.accumulator.Enabled = false;
			this.accumulator.Checked = false;

			this.scaleVisible.Enabled = true;
			// The comparison ignores case under the invariant culture, so "ON", "on" or "On" ticks
			// the box. Any other value, "OFF" included, leaves it unticked.
			this.scaleVisible.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.VISIBLE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

			this.tareFunctionList.Enabled = false;
			this.tareFunctionList.Items.Clear();
			this.powerUpModeList.Enabled = false;
			this.powerUpModeList.Items.Clear();
			this.peakHoldList.Enabled = false;
			this.peakHoldList.Items.Clear();

			// The wizard button starts disabled and is re-enabled only in the
			// LoadCell/AnalogInput/SensocarDLC branch and the Total branch.
			this.btnWizard.Enabled = false;

			if ((this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell) ||
				(this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput) || 
				(this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.SensocarDLC))
			{
				this.txtCapacity.Enabled = true;
				// Numeric settings are formatted with the current culture, so the decimal
				// separator shown follows the user's regional settings.
				this.txtCapacity.Text = this.m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
				this.zeroTrackBand.Enabled = true;
				this.zeroTrackBand.Text = this.m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
				this.zeroRange.Enabled = true;
				this.zeroRange.Text = this.m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
				this.motionBand.Enabled = true;
				this.motionBand.Text = this.m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
				this.initialZeroRange.Enabled = true;
				this.initialZeroRange.Text = this.m_currentScale["SC.INITIALZERO"].ToString(CultureInfo.CurrentCulture);
				this.minPrintWeight.Enabled = true;
				this.minPrintWeight.Text = this.m_currentScale["SC.MIN.WEIGHT"].ToString(CultureInfo.CurrentCulture);
				this.lstOverload.Enabled = true;
				LoadListControl(this.lstOverload, (SerialCommandList)this.m_currentScale["SC.OVERLOAD"]);
				this.lstOverload.SelectedIndex = this.lstOverload.FindStringExact(this.m_currentScale["SC.OVERLOAD"].ToString());
				this.standstillTime.Enabled = true;
				this.standstillTime.Text = this.m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
				this.accumulator.Enabled = true;
				this.accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				this.tareFunctionList.Enabled = true;
				LoadListControl(this.tareFunctionList, (SerialCommandList)this.m_currentScale["SC.TAREFN"]);
				this.tareFunctionList.SelectedIndex = this.tareFunctionList.FindStringExact(this.m_currentScale["SC.TAREFN"].ToString());
				this.powerUpModeList.Enabled = true;
				LoadListControl(this.powerUpModeList, (SerialCommandList)this.m_currentScale["SC.PWRUPMD"]);
				this.powerUpModeList.SelectedIndex = this.powerUpModeList.FindStringExact(this.m_currentScale["SC.PWRUPMD"].ToString());
				this.peakHoldList.Enabled = true;
				LoadListControl(this.peakHoldList, (SerialCommandList)this.m_currentScale["SC.PEAKHOLD"]);
				this.peakHoldList.SelectedIndex = this.peakHoldList.FindStringExact(this.m_currentScale["SC.PEAKHOLD"].ToString());
				this.btnWizard.Enabled = true;
			}
			else if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total)
			{
				// Total scales get capacity, minimum print weight, overload, accumulator, tare
				// method and the wizard; the other controls stay as reset above.
				this.txtCapacity.Enabled = true;
				this.txtCapacity.Text = this.m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
				// Weight display update rate (not supported by any scale type)
				// Zero tracking band (not applicable)
				// Zero range (not applicable)
				// Motion band (not applicable)
				// Initial zero setting range (not applicable)
				this.minPrintWeight.Enabled = true;
				this.minPrintWeight.Text = this.m_currentScale["SC.MIN.WEIGHT"].ToString(CultureInfo.CurrentCulture);
				this.lstOverload.Enabled = true;
				LoadListControl(this.lstOverload, (SerialCommandList)this.m_currentScale["SC.OVERLOAD"]);
				this.lstOverload.SelectedIndex = this.lstOverload.FindStringExact(this.m_currentScale["SC.OVERLOAD"].ToString());
				// standstill judgement time (not applicable)
				this.accumulator.Enabled = true;
				this.accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				this.tareFunctionList.Enabled = true;
				LoadListControl(this.tareFunctionList, (SerialCommandList)this.m_currentScale["SC.TAREFN"]);
				this.tareFunctionList.SelectedIndex = this.tareFunctionList.FindStringExact(this.m_currentScale["SC.TAREFN"].ToString());
				// Power up mode (not applicable)
				// Peak Hold (not applicable)
				this.btnWizard.Enabled = true;
			}
			else if ((this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial) || (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial))
			{
				// This is the only branch that enables informatList; besides it, only capacity and
				// the accumulator are loaded for the serial types.
				this.txtCapacity.Enabled = true;
				this.txtCapacity.Text = this.m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
				// Weight display update rate (not supported by any scale type)
				// Zero tracking band (not applicable)
				// Zero range (not applicable)
				// Initial zero setting range (not applicable)
				// Minimum print weight (not applicable)
				// Motion band (not applicable)
				// Overload operation (not applicable)
				// standstill judgement time (not applicable)
				this.accumulator.Enabled = true;
				this.accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				this.informatList.Enabled = true;
				LoadListControl(this.informatList, (SerialCommandList)this.m_currentScale["SC.INFORMAT"]);
				this.informatList.SelectedIndex = this.informatList.FindStringExact(this.m_currentScale["SC.INFORMAT"].ToString());
				// Tare method (not applicable)
				// Power up mode (not applicable)
				// Peak Hold (not applicable)
			}
			else if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.ProgramScale)
			{
				// Program scales get capacity, motion band, overload, standstill time, accumulator
				// and power-up mode; the wizard stays disabled.
				this.txtCapacity.Enabled = true;
				this.txtCapacity.Text = this.m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
				// Weight display update rate (not supported by any scale type)
				// Zero tracking band (not applicable)
				// Zero range (not applicable)
				this.motionBand.Enabled = true;
				this.motionBand.Text = this.m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
				// Initial zero setting range (not applicable)
				// Minimum print weight (not applicable)
				this.lstOverload.Enabled = true;
				LoadListControl(this.lstOverload, (SerialCommandList)this.m_currentScale["SC.OVERLOAD"]);
				this.lstOverload.SelectedIndex = this.lstOverload.FindStringExact(this.m_currentScale["SC.OVERLOAD"].ToString());
				this.standstillTime.Enabled = true;
				this.standstillTime.Text = this.m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
				this.accumulator.Enabled = true;
				this.accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				// Tare method (not applicable)
				this.powerUpModeList.Enabled = true;
				LoadListControl(this.powerUpModeList, (SerialCommandList)this.m_currentScale["SC.PWRUPMD"]);
				this.powerUpModeList.SelectedIndex = this.powerUpModeList.FindStringExact(this.m_currentScale["SC.PWRUPMD"].ToString());
				// Peak Hold (not applicable)
			}
			else if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
			{
				// Capacity (depends on the scale in the cyleDex box)
				// Weight display update rate (depends on the scale in the cyleDex box)
				// Zero tracking band (depends on the scale in the cyleDex box)
				// Zero range (depends on the scale in the cyleDex box)
				// Motion band (depends on the scale in the cyleDex box)
				// Initial zero setting range (depends on the scale in the cyleDex box)
				// Minimum print weight (not applicable)
				// Overload operation (depends on the scale in the cyleDex box)
				// standstill judgement time (depends on the scale in the cyleDex box)
				this.accumulator.Enabled = true;
				// For this type the accumulator is the only optional General control that is
				// loaded and enabled.
				this.accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				// Tare method (not applicable)
				// Power up mode (not applicable)
				// Peak Hold (not applicable)
			}

			this.m_isLoading = wasLoading;
		}

		/// <summary>
		/// Loads the controls on the Formatting tab for industrial serial scale and explicitly enables them.
		/// </summary>
		private void LoadIndustrialSerialFormattingControls()
		{
			// The display division and the decimal point are both derived from the single
			// SC.PRI.FMT string. The division list is filled before getSelectedDisplayDivisions
			// runs, because that call receives the filled control.
			this.lstPriDspDiv.Enabled = true;
			LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);
			string priDspDiv = this.getSelectedDisplayDivisions(this.lstPriDspDiv, this.m_currentScale["SC.PRI.FMT"].ToString());
			this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(priDspDiv);

			this.lstPriDecPoint.Enabled = true;
			LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);
			// Every occurrence of the division text in the format string is replaced with "8", and
			// the result is matched against the decimal-point list. String.Replace throws
			// ArgumentException if the division text is empty and ArgumentNullException if it is
			// null.
			this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(priDspDiv, "8"));

			this.priUnitsEnabled.Enabled = true;
			this.priUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.PRI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			this.lstPriUnits.Enabled = true;
			LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
			this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

			this.lstSecDspDiv.Enabled = true;
			LoadListControl(this.lstSecDspDiv, ScaleData.DisplayDivisions);
			// The secondary format repeats the same division-then-decimal-point derivation, using
			// SC.SEC.FMT.
			string secDspDiv = this.getSelectedDisplayDivisions(this.lstSecDspDiv, this.m_currentScale["SC.SEC.FMT"].ToString());
			this.lstSecDspDiv.SelectedIndex = this.lstSecDspDiv.FindStringExact(secDspDiv);

			this.lstSecDecPoint.Enabled = true;
			LoadListControl(this.lstSecDecPoint, ScaleData.DecimalPoints);
			this.lstSecDecPoint.SelectedIndex = this.lstSecDecPoint.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(secDspDiv, "8"));
			this.secUnitsEnabled.Enabled = true;
			this.secUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			this.lstSecUnits.Enabled = true;
			LoadListControl(this.lstSecUnits, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
			this.lstSecUnits.SelectedIndex = this.lstSecUnits.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());

			this.lstTerDspDiv.Enabled = true;
			LoadListControl(this.lstTerDspDiv, ScaleData.DisplayDivisions);
			// The tertiary format uses the same derivation with SC.TER.FMT. Here the units list is
			// loaded before its enable check box, an order that has no effect on the result.
			string terDspDiv = this.getSelectedDisplayDivisions(this.lstTerDspDiv, this.m_currentScale["SC.TER.FMT"].ToString());
			this.lstTerDspDiv.SelectedIndex = this.lstTerDspDiv.FindStringExact(terDspDiv);

			this.lstTerDecPoint.Enabled = true;
			LoadListControl(this.lstTerDecPoint, ScaleData.DecimalPoints);
			this.lstTerDecPoint.SelectedIndex = this.lstTerDecPoint.FindStringExact(this.m_currentScale["SC.TER.FMT"].ToString().Replace(terDspDiv, "8"));
			this.lstTerUnits.Enabled = true;
			LoadListControl(this.lstTerUnits, (SerialCommandList)this.m_currentScale["SC.TER.UNITS"]);
			this.lstTerUnits.SelectedIndex = this.lstTerUnits.FindStringExact(this.m_currentScale["SC.TER.UNITS"].ToString());
			this.terUnitsEnabled.Enabled = true;
			this.terUnitsEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.TER.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

			// Multipliers, rate-of-change and total-scale settings do not apply to this type, so
			// they are disabled and emptied.
			this.txtSecMultiplier.Enabled = false;
			this.txtSecMultiplier.Text = string.Empty;
			this.txtTerMultiplier.Enabled = false;
			this.txtTerMultiplier.Text = string.Empty;
			this.btnSelectSecMultiplier.Enabled = false;
			this.btnSelectTerMultiplier.Enabled = false;
			this.lstRocDecimal.Enabled = false;
			this.lstRocDecimal.Items.Clear();
			this.rocInterval.Enabled = false;
			this.rocInterval.Text = string.Empty;
			this.rocUnitsList.Enabled = false;
			this.rocUnitsList.Items.Clear();
			this.totalScaleSumInternal.Enabled = false;
			this.totalScaleSumInternal.Items.Clear();
			this.totalScaleMatchSource.Enabled = false;
			this.totalScaleMatchSource.Items.Clear();
		}

		/// <summary>
		/// Loads the filtering controls for the Industrial Serial scale and disables the controls that do not apply to that type.
		/// </summary>
		private void LoadIndustrialSerialScaleFilterControls()
		{
			// The selected filter chain decides which filter group is enabled. Damping time and
			// sample rate are still filled but left disabled, so they are shown read-only.
			this.cbDigitalFilter.Enabled = true;
			LoadListControl(this.cbDigitalFilter, (SerialCommandList)this.m_currentScale["SC.FILTERCHAIN"]);
			this.cbDigitalFilter.SelectedIndex = this.cbDigitalFilter.FindStringExact(this.m_currentScale["SC.FILTERCHAIN"].ToString());

			this.txtDampingTime.Enabled = false;
			this.txtDampingTime.Text = this.m_currentScale["SC.DAMPINGVALUE"].ToString(CultureInfo.CurrentCulture);

			this.sampleRateList.Enabled = false;
			LoadListControl(this.sampleRateList, (SerialCommandList)this.m_currentScale["SC.SMPRAT"]);
			this.sampleRateList.SelectedIndex = this.sampleRateList.FindStringExact(this.m_currentScale["SC.SMPRAT"].ToString());

			// The chain value is compared with exact, case-sensitive equality, unlike the
			// case-insensitive "ON" checks. "ADAPTIVEONLY" enables the adaptive group,
			// "AVERAGEONLY" enables the averaging group, and any other value disables both.
			if (((SerialCommandList)this.m_currentScale["SC.FILTERCHAIN"]).MachineValue == "ADAPTIVEONLY")
			{
				this.abSensitivity.Enabled = true;
				LoadListControl(this.abSensitivity, (SerialCommandList)this.m_currentScale["SC.ABSENSITIVITY"]);
				this.abSensitivity.SelectedIndex = this.abSensitivity.FindStringExact(this.m_currentScale["SC.ABSENSITIVITY"].ToString());

				this.abFilterThreshold.Enabled = true;
				this.abFilterThreshold.Text = this.m_currentScale["SC.ABTHRESHOLD"].ToString(CultureInfo.CurrentCulture);

				// Only Enabled changes for the averaging controls in this branch, so their lists
				// keep whatever items they held before.
				this.digitalFilter1.Enabled = false;
				this.digitalFilter2.Enabled = false;
				this.digitalFilter3.Enabled = false;
				this.digitalFilterSensitivityList.Enabled = false;
				this.digitalFilterThresholdList.Enabled = false;
				this.rattleTrapEnabled.Enabled = false;
			}
			else if (((SerialCommandList)this.m_currentScale["SC.FILTERCHAIN"]).MachineValue == "AVERAGEONLY")
			{
				this.abSensitivity.Enabled = false;

				this.abFilterThreshold.Enabled = false;

				this.digitalFilter1.Enabled = true;
				this.digitalFilter2.Enabled = true;
				this.digitalFilter3.Enabled = true;

				// The lists are filled before the selections are made, because FindStringExact
				// searches only the items already present.
				LoadListControl(this.digitalFilter1, (SerialCommandList)this.m_currentScale["SC.DIGFLTR1"]);
				LoadListControl(this.digitalFilter2, (SerialCommandList)this.m_currentScale["SC.DIGFLTR2"]);
				LoadListControl(this.digitalFilter3, (SerialCommandList)this.m_currentScale["SC.DIGFLTR3"]);

				this.digitalFilter1.SelectedIndex = this.digitalFilter1.FindStringExact(this.m_currentScale["SC.DIGFLTR1"].ToString());
				this.digitalFilter2.SelectedIndex = this.digitalFilter2.FindStringExact(this.m_currentScale["SC.DIGFLTR2"].ToString());
				this.digitalFilter3.SelectedIndex = this.digitalFilter3.FindStringExact(this.m_currentScale["SC.DIGFLTR3"].ToString());

				this.digitalFilterSensitivityList.Enabled = true;
				LoadListControl(this.digitalFilterSensitivityList, (SerialCommandList)this.m_currentScale["SC.DFSENS"]);
				this.digitalFilterSensitivityList.SelectedIndex = this.digitalFilterSensitivityList.FindStringExact(this.m_currentScale["SC.DFSENS"].ToString());

				this.digitalFilterThresholdList.Enabled = true;
				LoadListControl(this.digitalFilterThresholdList, (SerialCommandList)this.m_currentScale["SC.DFTHRH"]);
				this.digitalFilterThresholdList.SelectedIndex = this.digitalFilterThresholdList.FindStringExact(this.m_currentScale["SC.DFTHRH"].ToString());

				this.rattleTrapEnabled.Enabled = true;
				this.rattleTrapEnabled.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
			}
			else
			{
				// No group applies for other chain values. Lists and text are not cleared here,
				// only disabled.
				this.abSensitivity.Enabled = false;

				this.abFilterThreshold.Enabled = false;

				this.digitalFilter1.Enabled = false;

				this.digitalFilter2.Enabled = false;

				this.digitalFilter3.Enabled = false;

				this.digitalFilterSensitivityList.Enabled = false;

				this.digitalFilterThresholdList.Enabled = false;

				this.rattleTrapEnabled.Enabled = false;
			}
		}

		/// <summary>
		/// Loads the Formatting tab controls for cyleDex calibration and disables those that do not apply to that type.
		/// </summary>
		private void LoadiQubeFormattingControls()
		{
			// Leaves the Formatting tab in the same state as LoadDisabledFormattingControls: every
			// control is disabled, every list is emptied, every check box is unticked and every
			// text box is blanked.
			this.lstPriDspDiv.Enabled = false;
			this.lstPriDspDiv.Items.Clear();

			this.lstPriDecPoint.Enabled = false;
			this.lstPriDecPoint.Items.Clear();

			this.priUnitsEnabled.Enabled = false;
			this.priUnitsEnabled.Checked = false;
			this.lstPriUnits.Enabled = false;
			this.lstPriUnits.Items.Clear();

			this.lstSecDspDiv.Enabled = false;
			this.lstSecDspDiv.Items.Clear();

			this.lstSecDecPoint.Enabled = false;
			this.lstSecDecPoint.Items.Clear();

			this.secUnitsEnabled.Enabled = false;
			this.secUnitsEnabled.Checked = false;
			this.lstSecUnits.Enabled = false;
			this.lstSecUnits.Items.Clear();

			this.lstTerDspDiv.Enabled = false;
			this.lstTerDspDiv.Items.Clear();

			this.lstTerDecPoint.Enabled = false;
			this.lstTerDecPoint.Items.Clear();

			this.terUnitsEnabled.Enabled = false;
			this.terUnitsEnabled.Checked = false;
			this.lstTerUnits.Enabled = false;
			this.lstTerUnits.Items.Clear();

			this.txtSecMultiplier.Enabled = false;
			this.txtSecMultiplier.Text = string.Empty;
			this.txtTerMultiplier.Enabled = false;
			this.txtTerMultiplier.Text = string.Empty;
			this.btnSelectSecMultiplier.Enabled = false;
			this.btnSelectTerMultiplier.Enabled = false;

			this.lstRocDecimal.Enabled = false;
			this.lstRocDecimal.Items.Clear();

			this.rocInterval.Enabled = false;
			this.rocInterval.Text = string.Empty;
			this.rocUnitsList.Enabled = false;
			this.rocUnitsList.Items.Clear();

			this.totalScaleSumInternal.Enabled = false;
			this.totalScaleSumInternal.Items.Clear();
			this.totalScaleMatchSource.Enabled = false;
			this.totalScaleMatchSource.Items.Clear();
		}

		/// <summary>
		/// Loads the Filtering tab controls for cyleDex calibration and disables those that don't apply to that type.
		/// </summary>
		private void LoadiQubeScaleFilterControls()
		{
			// Unlike LoadDisabledFilterControls, this empties the lists and unticks rattle-trap.
			// txtDampingTime is not touched and keeps its previous state, and cbDigitalFilter is
			// disabled but keeps its items.
			this.cbDigitalFilter.Enabled = false;

			this.sampleRateList.Enabled = false;
			this.sampleRateList.Items.Clear();

			this.abSensitivity.Enabled = false;

			this.abFilterThreshold.Enabled = false;

			this.digitalFilter1.Enabled = false;
			this.digitalFilter1.Items.Clear();

			this.digitalFilter2.Enabled = false;
			this.digitalFilter2.Items.Clear();

			this.digitalFilter3.Enabled = false;
			this.digitalFilter3.Items.Clear();

			this.digitalFilterSensitivityList.Enabled = false;
			this.digitalFilterSensitivityList.Items.Clear();

			this.digitalFilterThresholdList.Enabled = false;
			this.digitalFilterThresholdList.Items.Clear();

			this.rattleTrapEnabled.Enabled = false;
			this.rattleTrapEnabled.Checked = false;
		}

		#endregion
	}
}
