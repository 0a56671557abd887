/*
 * Edits the settings of one scale through a tabbed Windows Forms user control bound to a ScaleData
 * object, whose entries are read and written by string keys such as "SC.CAPACITY". LoadData and
 * its Load helpers copy stored values into the controls while m_isLoading is set. With the flag
 * clear, the change handlers parse user edits and write them back, and the Leave handlers put the
 * stored value back into the box when focus leaves. Interface members pull from or push to an
 * indicator, swap the tabs for a read-only text view, run clipboard commands on the focused text
 * box and open the scale and calibration wizards, reloading the controls afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.rev680.v1.Calibration;

namespace EVTADOR.Revolution.rev680.v1.Scale
{
    /// <summary>
    /// Interface members are mostly implemented explicitly, so they are reached only through an
    /// interface reference. The public Show(IIndicatorComm) opens the calibration wizard. Every
    /// write-back handler first checks m_currentScale for null, so a control built with a null
    /// scale stays empty and ignores edits.
    /// </summary>
    public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {

        #region " Declarations ... "

        /// <summary>
        /// The one model that every control reads from and writes to. Entries are looked up by key
        /// on each access rather than cached, so a reload always reflects the scale's current
        /// entries.
        /// </summary>
        private ScaleData m_currentScale;
        /// <summary>
        /// True while code is filling controls. Setting Text, Checked or SelectedIndex raises the
        /// same events as a user edit, and most handlers return early while this is set so loaded
        /// values are not written straight back. Each Load helper saves and restores it, so it
        /// stays true across the whole of LoadData.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// Designer container that owns ErrorProvider1 and imageList1. It is disposed in Dispose
        /// together with them.
        /// </summary>
        private IContainer components;

        // --- Special declarations required for the Text view functionality. ---
        private RichTextBox m_rtfTextView;

        // --- Form controls. ---
        internal ErrorProvider ErrorProvider1;
        internal Panel Panel1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        internal TextBox txtCapacity;
        internal Label Label4;
        internal Label Label12;
        internal Label Label13;
        internal Label Label14;
        internal Label Label16;
        internal TabPage TabPage2;
        internal TabControl tabFormatting;
        internal TabPage TabPage4;
        internal ListBox lstPriUnits;
        internal ListBox lstPriDspDiv;
        internal ListBox lstPriDecPoint;
        internal Label Label3;
        internal Label Label2;
        internal Label Label1;
        internal TabPage TabPage5;
        internal TabPage TabPage3;
        private Panel tabPanel;
        private ImageList imageList1;
        private TextBox zeroTrackBand;
        private TextBox zeroRange;
        private TextBox motionBand;
        private TextBox standstillTime;
        internal Label label11;
        private CheckBox accumulator;
        internal Label label23;
        private TabPage tabPage8;
        internal Label label35;
        internal Label label36;
        internal Label label37;
        internal ListBox digitalFilterSensitivityList;
        private Label label38;
        private Label label39;
        private Label label40;
        private TextBox wZero;
        private TextBox wSpan;
        private TextBox wVal;
        private Label label41;
        private Label label42;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private TextBox linWeight1;
        private TextBox linCount1;
        private TextBox linWeight2;
        private TextBox linCount2;
        private TextBox linWeight3;
        private TextBox linCount3;
        private TextBox linWeight4;
        private TextBox linCount4;
        private SeparatorLine separatorLine1;
        private Panel linearPanel;
        private TextBox zeroReference;
        private Label label66;
        internal TextBox initialZeroTextBox;
        internal Label label8;
        internal ListBox secondaryUnitsList;
        internal ListBox secondaryDisplayDivisionList;
        internal ListBox secondaryDecimalPointList;
        internal Label label5;
        internal Label label6;
        internal Label label10;
        private TabPage tabPage6;
        internal ListBox tertiaryDisplayDivisionList;
        internal ListBox tertiaryDecimalPointList;
        internal Label label15;
        internal Label label17;
        private ComboBox sampleRateList;
        internal Label label67;
        internal TextBox txtDampingTime;
        internal Label label26;
        private ComboBox cbDigitalFilter;
        internal Label label68;
        internal Label label70;
        private ComboBox abSensitivity;
        internal Label label69;
        internal TextBox abFilterThreshold;
        internal Label label27;
        private Label label32;
        private Label label33;
        private Label label34;
        private ComboBox digitalFilter1;
        private ComboBox digitalFilter2;
        private ComboBox digitalFilter3;
        internal ListBox digitalFilterThresholdList;
        private CheckBox rattleTrapEnabled;
        private TabPage tabPage7;
        private Label label50;
        private TextBox weighmentThreshold;
        private Label label51;
        private TextBox numberOfWeighments;
        private Label label52;
        private TextBox maxWeighment;
        private Label label53;
        private TextBox dateOfMaxWeighment;
        private CheckBox secUnitsEnabled;
        private CheckBox terUnitsEnabled;
        internal Label label29;
        internal ListBox tertiaryUnitsList;
        internal Label label30;
        internal TextBox tertiaryCustomUnitsTextBox;
        internal ListBox lstTerWgtSep;
        internal Label label31;
        internal TextBox tertiaryMultiplierTextBox;
        internal Label label54;
        private TabPage tabPage9;
        internal Label label58;
        internal ListBox lowRangeDisplayDivList;
        internal ListBox lowRangeDecimalList;
        internal Label label22;
        internal Label label60;
        internal TextBox lowRangeCapacity;
        internal Label label61;
        internal ListBox midRangeDisplayDivList;
        internal ListBox midRangeDecimalList;
        internal Label label55;
        internal Label label56;
        internal TextBox midRangeCapacity;
        internal Label label57;
        internal ListBox highRangeDisplayDivList;
        internal Label label63;
        internal ListBox highRangeDecimalList;
        internal Label label62;
        internal TextBox highRangeCapacity;
        internal Label label59;
        internal ListBox splitList_orig;
        private ComboBox mrmiUnitsComboBox;
        private ComboBox wgtSepComboBox;
        internal Label label64;
        internal Label label18;
        private ComboBox lstOverload;
        private ComboBox tareFunctionList;
        private ComboBox powerUpModeList;
        internal Label label65;
        private Button btnWizard;
        internal Label label9;
        internal TextBox rtzGradTextBox;
        internal Label label20;
        private ComboBox senseList;
        internal Label label21;
        /// <summary>
        /// Application settings that supply the tile background for lblTitle. The constructor
        /// attaches SettingsChanged to it and Dispose removes that handler.
        /// </summary>
        private AppSettings m_Settings;
        #endregion



        #region " Constructor / Destructor / Ancillary ... "

        /// <summary>
        /// InitializeComponent must run first because it creates lblTitle and every control the
        /// later steps touch. LoadData runs last because it needs both the controls and the cached
        /// scale. With a null scaleData, LoadData returns at once and the controls keep their
        /// designer state.
        /// </summary>
        public ScalesControl(ScaleData scaleData)
        {
            //--- Required by the Windows Form designer. ---
            this.InitializeComponent();

            //--- required by the Usercontrol. ---
            m_Settings = AppSettings.Create();
            // Detached again in Dispose, so the settings object keeps no reference to a disposed
            // control and does not call into it.
            m_Settings.SettingsChanged += SettingsChanged;
            this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;

            //--- Cache the scale parameter. ---
            this.m_currentScale = scaleData;

            LoadData();

        }

        /// <summary>
        /// The settings handler is removed only on the disposing path, before the components
        /// container is released. base.Dispose then disposes the child controls, including any text
        /// view still attached to tabPanel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Settings.SettingsChanged -= SettingsChanged;
                //--- Free up all object references. ---
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion



        #region " Event Handlers/Accessors/Methods ... "


        #region " Manage application events ... "

        /// <summary>
        /// Occurs whenever the application settings are changed.  This event is invoked after the settings values have changed.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Both tile properties are copied again, so the title always matches the current
            // settings and not those in force when the control was built.
            this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
        }

        #endregion


        #region " General events ... "

        /// <summary>
        /// The checkbox maps to the machine values "ON" and "OFF". GetHumanReadable turns them into
        /// the display text that Value takes, the same kind of text the list handlers assign.
        /// Nothing is written while loading, because LoadGeneralControls sets Checked from the
        /// stored machine value.
        /// </summary>
        private void accumulator_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            SerialCommandList scAccum = (SerialCommandList)this.m_currentScale["SC.ACCUM"];

            if (accumulator.Checked)
            {
                scAccum.Value = scAccum.ParameterList.GetHumanReadable("ON");
            }
            else
            {
                scAccum.Value = scAccum.ParameterList.GetHumanReadable("OFF");
            }
        }

        /// <summary>
        /// Called after the primary units change; shows capacity scaled by the primary display
        /// division and decimal point. Example: SC.CAPACITY 500, division "2" and decimal point
        /// "888.88" give multiplier 0.01 and precision "2", so 500 × 2 × 0.01 = 10 is shown as
        /// "10.00", with the group separator of the current culture for larger numbers.
        /// </summary>
        void CalculateCapacities()
        {
            if (!this.m_isLoading)
            {
                double decimalMultiplier = 1d;
                string displayedPrecision = string.Empty;
                double captmp;
                ParseDecimalPointInfo(lstPriDecPoint.Text, ref displayedPrecision, ref decimalMultiplier);
                // Held true while the box is set, so the scaled display text is not written
                // back into SC.CAPACITY.
                this.m_isLoading = true;
                try
                {
                    // The stored capacity is the source, and the division text must be a plain
                    // integer in the current culture. A failed parse lands in the catch.
                    captmp = ((double.Parse(this.m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture) * (Int32.Parse(lstPriDspDiv.Text, System.Globalization.CultureInfo.CurrentCulture))) * decimalMultiplier);
                    // Setting Text raises txtCapacity_TextChanged, which skips writing because
                    // m_isLoading is true here.
                    this.txtCapacity.Text = string.Format("{0:N" + displayedPrecision + "}", captmp);
                }
                catch
                {
                    // Reached when the stored capacity or the division text fails to parse. For
                    // instance, with no division selected the list's Text is empty and Int32.Parse
                    // throws, so the box is cleared instead.
                    this.txtCapacity.Text = string.Empty;
                }
                // The method only gets here when the flag was false on entry, so clearing it
                // restores the earlier state.
                this.m_isLoading = false;
            }
        }


        /// <summary>
        /// Triggered when the user clicks on the sensitivity list
        /// </summary>
        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected text, not the index, is stored, matching the human-readable entries
            // that LoadListControl put in the list.
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            ListBox lb = sender as ListBox;
            if (lb != null)
            {
                this.m_currentScale["SC.DFSENS"].Value = lb.Text;
                return;
            }
        }

        /// <summary>
        /// Passed to SendToIndicator as its error callback. It returns false for every command it
        /// is given.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        /// <summary>
        /// The interface is looked up by name with ignoreCase true. If the scale does not expose
        /// IChildPrint the result is an empty string, and the print data otherwise comes wholly
        /// from the scale.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string ExportData = string.Empty;
            if (this.m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
            {
                ExportData = ((IChildPrint)this.m_currentScale).GetPrintData(pc);
            }
            return ExportData;
        }

        /// <summary>
        /// Lets the scale read its values from the indicator, then reloads every tab so the
        /// controls show what was read. It returns true whatever the read did.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_currentScale.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        /// <summary>
        /// Sends the model as it stands. Text that failed to parse is not sent, because the failed
        /// handlers never changed the stored value. The controls are not reloaded afterwards.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_currentScale.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        /// <summary>
        /// ControllerGraphics shows the tabs and discards any text view. Every other view hides the
        /// tabs and shows a RichTextBox filled from GetTextViewData. Layout is suspended around the
        /// swap so the panel reflows only once, at ResumeLayout(true).
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                //--- If a Text box exists, remove it from the control. ---
                if ((this.m_rtfTextView != null))
                {
                    this.m_rtfTextView.Visible = false;
                    // The view is removed from tabPanel before it is disposed and the field is
                    // nulled, so the next text view request builds a fresh box with current data.
                    this.tabPanel.Controls.Remove(this.m_rtfTextView);
                    this.m_rtfTextView.Dispose();
                    this.m_rtfTextView = null;
                }
                //--- Apply the Form View. ---
                this.tabSections.Visible = true;
            }
            else
            {
                // The text box is built only when none exists, so its text is a snapshot taken at
                // creation. Repeated non-graphics calls keep the old text, and only a round trip
                // through ControllerGraphics refreshes it.
                if ((this.m_rtfTextView == null))
                {
                    this.tabSections.Visible = false;
                    // --- Create and apply the Text box. ---
                    this.m_rtfTextView = new RichTextBox();
                    this.m_rtfTextView.Dock = DockStyle.Fill;
                    this.m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    this.tabPanel.Controls.Add(this.m_rtfTextView);
                    this.m_rtfTextView.Text = this.m_currentScale.GetTextViewData();
                    this.m_rtfTextView.BackColor = SystemColors.Window;
                    this.m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }

        void IClipboard.Copy()
        {
            // ActiveControl is the focused child. Lists and combo boxes are ignored, while the
            // RichTextBox of the text view counts because it derives from TextBoxBase.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;
                if (tb.SelectionLength > 0)
                    tb.Copy();
            }
        }

        bool IClipboard.CanCopy
        {
            // Uses the same test as Copy, so a menu command enabled from this property always has
            // something to copy.
            get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
        }

        void IClipboard.Cut()
        {
            // As with Copy, nothing happens without a selection, so Cut never removes text without
            // placing it on the clipboard.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;
                if (tb.SelectionLength > 0)
                    tb.Cut();
            }
        }

        bool IClipboard.CanCut
        {
            // Same test as Cut, keeping the enabled state and the action consistent.
            get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
        }

        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase) //and clipboard content is text
            {
                // Pastes only when the clipboard offers text, so images or files on the clipboard
                // never reach the box.
                IDataObject da = Clipboard.GetDataObject();
                if (da.GetDataPresent(DataFormats.Text))
                    ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Looks only at the clipboard, not at the focused control, so this can be true
                // while Paste would do nothing. A null data object gives false.
                IDataObject da = Clipboard.GetDataObject();
                return da != null && da.GetDataPresent(DataFormats.Text);
            }
        }

        void IClipboard.Undo()
        {
            // Undo is forwarded only when the focused box reports CanUndo.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;
                if (tb.CanUndo)
                    tb.Undo();
            }
        }

        bool IClipboard.CanUndo
        {
            // True only when a text box has focus and has something to undo.
            get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo); }
        }

        /// <summary>
        /// The scale must implement IReloadDefaults, or the cast throws InvalidCastException. The
        /// full reload afterwards makes every tab show the restored defaults.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_currentScale).ReloadDefaults();
            LoadData();
        }

        /// <summary>
        /// Fills the Calibration tab: zero, span, weight value, zero reference and four
        /// weight/count pairs for linear calibration. The boxes are read-only in the designer, so
        /// their TextChanged handlers only run when code sets Text, and the loading flag keeps them
        /// from writing then.
        /// </summary>
        private void LoadCalibrationControls()
        {
            if (this.m_currentScale == null)
                return;

            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;
            // The calibration boxes are enabled and linearPanel is made visible on every load,
            // whatever state they were left in.
            wZero.Enabled = true;
            wZero.Text = this.m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
            wSpan.Enabled = true;
            wSpan.Text = this.m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
            wVal.Enabled = true;
            wVal.Text = this.m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
            zeroReference.Enabled = true;
            zeroReference.Text = this.m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);
            linearPanel.Visible = true;
            linWeight1.Text = this.m_currentScale["SC.WLIN.V1"].ToString(CultureInfo.CurrentCulture);
            linWeight2.Text = this.m_currentScale["SC.WLIN.V2"].ToString(CultureInfo.CurrentCulture);
            linWeight3.Text = this.m_currentScale["SC.WLIN.V3"].ToString(CultureInfo.CurrentCulture);
            linWeight4.Text = this.m_currentScale["SC.WLIN.V4"].ToString(CultureInfo.CurrentCulture);
            linCount1.Text = this.m_currentScale["SC.WLIN.F1"].ToString(CultureInfo.CurrentCulture);
            linCount2.Text = this.m_currentScale["SC.WLIN.F2"].ToString(CultureInfo.CurrentCulture);
            linCount3.Text = this.m_currentScale["SC.WLIN.F3"].ToString(CultureInfo.CurrentCulture);
            linCount4.Text = this.m_currentScale["SC.WLIN.F4"].ToString(CultureInfo.CurrentCulture);
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Loads tabs in a fixed order: general, formatting, filtering, calibration, maintenance.
        /// The flag is forced true for the whole run and the nested helpers restore that true
        /// value, so no handler writes back until the final line clears it.
        /// </summary>
        private void LoadData()
        {
            if (this.m_currentScale == null)
                return;

            this.m_isLoading = true;
            LoadGeneralControls();
            LoadFormattingControls();
            LoadFilteringControls();
            LoadCalibrationControls();
            LoadMaintenanceControls();
            this.m_isLoading = false;
        }

        /// <summary>
        /// Fills the Maintenance tab. Only the weighment threshold comes from the model.
        /// </summary>
        private void LoadMaintenanceControls()
        {
            if (this.m_currentScale == null)
                return;

            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;
            weighmentThreshold.Enabled = true;
            // The entry must be a SerialCommandDouble, or the cast throws InvalidCastException.
            SerialCommandDouble scRangeX = (SerialCommandDouble)this.m_currentScale["SC.WMTTHRH"];
            weighmentThreshold.Text = scRangeX.ToString(CultureInfo.CurrentCulture);

            // The three statistics boxes are emptied and disabled on every load. No model value is
            // read for them.
            numberOfWeighments.Enabled = false;
            numberOfWeighments.Text = string.Empty;
            maxWeighment.Enabled = false;
            maxWeighment.Text = string.Empty;
            dateOfMaxWeighment.Enabled = false;
            dateOfMaxWeighment.Text = string.Empty;
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Sample rate and filter chain are always loaded. The chain's machine value then decides
        /// which filter section is enabled and refreshed. Disabled sections keep whatever items and
        /// selections they held before.
        /// </summary>
        private void LoadFilteringControls()
        {
            if (this.m_currentScale == null)
                return;

            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;
            cbDigitalFilter.Enabled = true;
            LoadListControl(cbDigitalFilter, (SerialCommandList)this.m_currentScale["SC.FILTERCHAIN"]);
            // FindStringExact returns -1 when the stored display text is not in the list, and
            // SelectedIndex -1 leaves nothing selected.
            cbDigitalFilter.SelectedIndex = cbDigitalFilter.FindStringExact(this.m_currentScale["SC.FILTERCHAIN"].ToString());

            sampleRateList.Enabled = true;
            LoadListControl(this.sampleRateList, (SerialCommandList)this.m_currentScale["SC.SMPRAT"]);
            sampleRateList.SelectedIndex = sampleRateList.FindStringExact(this.m_currentScale["SC.SMPRAT"].ToString());

            // The branch is chosen on the machine value, while selections are matched on display
            // text, because the lists hold human-readable entries.
            string at = ((SerialCommandList)this.m_currentScale["SC.FILTERCHAIN"]).MachineValue;
            // "ADPONLY" enables only the A/B sensitivity and threshold.
            if (at == "ADPONLY")
            {
                //--- Enable the A/B filtering and update the controls. ---
                this.abSensitivity.Enabled = true;
                LoadListControl(this.abSensitivity, (SerialCommandList)this.m_currentScale["SC.ADSENSITIVITY"]);
                this.abSensitivity.SelectedIndex = this.abSensitivity.FindStringExact(this.m_currentScale["SC.ADSENSITIVITY"].ToString());

                this.abFilterThreshold.Enabled = true;
                SerialCommandInt scDampingVal = (SerialCommandInt)this.m_currentScale["SC.ADTHRESHOLD"];
                this.abFilterThreshold.Text = scDampingVal.ToString(CultureInfo.CurrentCulture);

                //--- Disable all other controls. ---
                this.digitalFilter1.Enabled = false;
                this.digitalFilter2.Enabled = false;
                this.digitalFilter3.Enabled = false;
                this.digitalFilterSensitivityList.Enabled = false;
                this.digitalFilterThresholdList.Enabled = false;
                this.rattleTrapEnabled.Enabled = false;
                this.txtDampingTime.Enabled = false;
            }
            else if (at == "AVGONLY")
            {
                //--- Disable A/B filtering controls. ---
                this.abSensitivity.Enabled = false;
                this.abFilterThreshold.Enabled = false;

                //--- Enable all other controls and update their values. ---
                this.digitalFilter1.Enabled = true;
                LoadListControl(this.digitalFilter1, (SerialCommandList)this.m_currentScale["SC.DIGFLTR1"]);
                this.digitalFilter1.SelectedIndex = this.digitalFilter1.FindStringExact(this.m_currentScale["SC.DIGFLTR1"].ToString());
                this.digitalFilter2.Enabled = true;
                LoadListControl(this.digitalFilter2, (SerialCommandList)this.m_currentScale["SC.DIGFLTR2"]);
                this.digitalFilter2.SelectedIndex = this.digitalFilter2.FindStringExact(this.m_currentScale["SC.DIGFLTR2"].ToString());
                this.digitalFilter3.Enabled = true;
                LoadListControl(this.digitalFilter3, (SerialCommandList)this.m_currentScale["SC.DIGFLTR3"]);
                this.digitalFilter3.SelectedIndex = this.digitalFilter3.FindStringExact(this.m_currentScale["SC.DIGFLTR3"].ToString());

                this.digitalFilterSensitivityList.Enabled = true;
                LoadListControl(this.digitalFilterSensitivityList, (SerialCommandList)this.m_currentScale["SC.DFSENS"]);
                this.digitalFilterSensitivityList.SelectedIndex = this.digitalFilterSensitivityList.FindStringExact(this.m_currentScale["SC.DFSENS"].ToString());

                this.digitalFilterThresholdList.Enabled = true;
                LoadListControl(this.digitalFilterThresholdList, (SerialCommandList)this.m_currentScale["SC.DFTHRH"]);
                this.digitalFilterThresholdList.SelectedIndex = this.digitalFilterThresholdList.FindStringExact(this.m_currentScale["SC.DFTHRH"].ToString());

                this.rattleTrapEnabled.Enabled = true;
                // Compared case-insensitively with the invariant culture, so "on" and "ON" both
                // check the box.
                this.rattleTrapEnabled.Checked = string.Compare(((SerialCommandList)this.m_currentScale["SC.RATLTRAP"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

                //--- Disable Damping control. ---
                this.txtDampingTime.Enabled = false;
            }
            else if (at == "DMPONLY")
            {
                //--- Disable A/B filtering control. ---
                this.abSensitivity.Enabled = false;
                this.abFilterThreshold.Enabled = false;

                //--- Disable digital Filtering Controls ---
                this.digitalFilter1.Enabled = false;
                this.digitalFilter2.Enabled = false;
                this.digitalFilter3.Enabled = false;

                this.digitalFilterSensitivityList.Enabled = false;
                this.digitalFilterThresholdList.Enabled = false;
                this.rattleTrapEnabled.Enabled = false;

                //--- Enable Damping Control and update it's value. ---
                this.txtDampingTime.Enabled = true;
                SerialCommandInt scDampingVal = (SerialCommandInt)this.m_currentScale["SC.DAMPINGVALUE"];
                this.txtDampingTime.Text = scDampingVal.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                //--- Disable all filtering controls. ---
                this.abSensitivity.Enabled = false;
                this.abFilterThreshold.Enabled = false;
                this.digitalFilter1.Enabled = false;
                this.digitalFilter2.Enabled = false;
                this.digitalFilter3.Enabled = false;
                this.digitalFilterSensitivityList.Enabled = false;
                this.digitalFilterThresholdList.Enabled = false;
                this.rattleTrapEnabled.Enabled = false;
                this.txtDampingTime.Enabled = false;
            }
            // Restores the caller's flag rather than clearing it, so a call from LoadData leaves
            // it true and a call from cbDigitalFilter_SelectedIndexChanged leaves it false.
            this.m_isLoading = wasLoading;
        }

        // --- Formatting events ---

        private string getSelectedDisplayDivisions(ListBox listBox, string format)
        {
            // Returns the last list entry whose text occurs anywhere in format, or "1" if none
            // does. Example: with entries "1", "2", "5" and format "888.5", only "5" is contained,
            // so "5" is returned. When several entries match, the loop keeps overwriting retval,
            // so the later entry wins.
            string retval = "1";
            var divisionInFormat = from item in listBox.Items.Cast<string>() where format.Contains(item) select item;
            foreach (var item in divisionInFormat)
            {
                retval = item;
            }
            return retval;
        }

        /// <summary>
        /// Fills the Primary and Secondary formatting tabs. The display division and the decimal
        /// point are both derived from one stored format string per tab.
        /// </summary>
        private void LoadFormattingControls()
        {
            if (this.m_currentScale == null)
                return;

            //--- Load the scale formatting event handlers, cache old. ---
            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;

            // --- Primary tab ---
            this.lstPriDspDiv.Enabled = true;
            LoadListControl(this.lstPriDspDiv, ScaleData.DisplayDivisions);
            // The division is found first because the decimal point lookup that follows depends on
            // it.
            string dspDiv = getSelectedDisplayDivisions(lstPriDspDiv, m_currentScale["SC.PRI.FMT"].ToString());

            this.lstPriDspDiv.SelectedIndex = this.lstPriDspDiv.FindStringExact(dspDiv);

            this.lstPriDecPoint.Enabled = true;
            LoadListControl(this.lstPriDecPoint, ScaleData.DecimalPoints);
            // Replacing the division text with "8" rebuilds the decimal point entry. Example:
            // format "888.5" with division "5" becomes "888.8", which must exactly match an item
            // in ScaleData.DecimalPoints to be selected.
            this.lstPriDecPoint.SelectedIndex = this.lstPriDecPoint.FindStringExact(this.m_currentScale["SC.PRI.FMT"].ToString().Replace(dspDiv, "8"));


            LoadListControl(this.lstPriUnits, (SerialCommandList)this.m_currentScale["SC.PRI.UNITS"]);
            this.lstPriUnits.SelectedIndex = this.lstPriUnits.FindStringExact(this.m_currentScale["SC.PRI.UNITS"].ToString());

            // --- Secondary tab ---
            {
                secUnitsEnabled.Enabled = true;
                // Read from the machine value, compared with "ON" case-insensitively.
                bool fEnable = string.Compare(((SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                secUnitsEnabled.Checked = fEnable;

                this.secondaryDisplayDivisionList.Enabled = true;
                LoadListControl(this.secondaryDisplayDivisionList, ScaleData.DisplayDivisions);
                string secDispDiv = getSelectedDisplayDivisions(secondaryDisplayDivisionList, m_currentScale["SC.SEC.FMT"].ToString());

                this.secondaryDisplayDivisionList.SelectedIndex = this.secondaryDisplayDivisionList.FindStringExact(secDispDiv);

                this.secondaryDecimalPointList.Enabled = true;
                LoadListControl(this.secondaryDecimalPointList, ScaleData.DecimalPoints);
                // Same division-to-"8" replacement as for the primary format, using the secondary
                // format string.
                secondaryDecimalPointList.SelectedIndex = secondaryDecimalPointList.FindStringExact(this.m_currentScale["SC.SEC.FMT"].ToString().Replace(secDispDiv, "8"));
                LoadListControl(this.secondaryUnitsList, (SerialCommandList)this.m_currentScale["SC.SEC.UNITS"]);
                this.secondaryUnitsList.SelectedIndex = this.secondaryUnitsList.FindStringExact(this.m_currentScale["SC.SEC.UNITS"].ToString());
            }
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Fills the multi-range fields from SC.SPLIT and three range capacities. The tiers
        /// cascade: range 3 is considered only when split is not "OFF", range 2 only when range 3
        /// is nonzero, and range 1 only when range 2 is nonzero. Each skipped tier is disabled and
        /// its lists emptied.
        /// </summary>
        private void LoadMrmiControls()
        {
            // --- MRMI tab ---
            //--- Load the scale formatting event handlers, cache old. ---
            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;
            // Each capacity must be integer text, since int.Parse throws on decimals or empty
            // text.
            int range3 = int.Parse(m_currentScale["SC.RANGE3"].ToString());
            int range2 = int.Parse(m_currentScale["SC.RANGE2"].ToString());
            int range1 = int.Parse(m_currentScale["SC.RANGE1"].ToString());

            string range3Format = m_currentScale["SC.RANGE3.FMT"].ToString();
            string range2Format = m_currentScale["SC.RANGE2.FMT"].ToString();
            string range1Format = m_currentScale["SC.RANGE1.FMT"].ToString();

            LoadListControl(splitList_orig, (SerialCommandList)this.m_currentScale["SC.SPLIT"]);
            splitList_orig.SelectedIndex = splitList_orig.FindStringExact(m_currentScale["SC.SPLIT"].ToString());

            // Any machine value other than "OFF" counts as split on.
            if (((SerialCommandList)this.m_currentScale["SC.SPLIT"]).MachineValue != "OFF")
            {
                mrmiUnitsComboBox.Enabled = true;
                LoadListControl(mrmiUnitsComboBox, (SerialCommandList)this.m_currentScale["SC.MRMI.UNITS"]);
                mrmiUnitsComboBox.SelectedIndex = mrmiUnitsComboBox.FindStringExact(m_currentScale["SC.MRMI.UNITS"].ToString());

                wgtSepComboBox.Enabled = true;
                LoadListControl(wgtSepComboBox, (SerialCommandList)this.m_currentScale["SC.MRMI.WEIGHTSEP"]);
                wgtSepComboBox.SelectedIndex = wgtSepComboBox.FindStringExact(m_currentScale["SC.MRMI.WEIGHTSEP"].ToString());

                this.highRangeCapacity.Text = this.m_currentScale["SC.RANGE3"].ToString();
                this.highRangeCapacity.Enabled = true;

                if (range3 != 0)
                {
                    this.highRangeDecimalList.Enabled = true;
                    this.highRangeDisplayDivList.Enabled = true;

                    this.midRangeCapacity.Text = m_currentScale["SC.RANGE1"].ToString();
                    this.midRangeCapacity.Enabled = true;

                    LoadListControl(highRangeDisplayDivList, ScaleData.DisplayDivisions);
                    string rangeHighDsp = getSelectedDisplayDivisions(highRangeDisplayDivList, range3Format);
                    highRangeDisplayDivList.SelectedIndex = highRangeDisplayDivList.FindStringExact(rangeHighDsp);


                    LoadListControl(highRangeDecimalList, ScaleData.DecimalPoints);
                    highRangeDecimalList.SelectedIndex = highRangeDecimalList.FindStringExact(range2Format.Replace(rangeHighDsp, "8"));

                    // This replaces the SC.RANGE1 text set a few lines above, so the box ends up
                    // showing SC.RANGE2.
                    this.midRangeCapacity.Text = m_currentScale["SC.RANGE2"].ToString();
                    this.midRangeCapacity.Enabled = true;


                    if (range2 != 0)
                    {
                        midRangeDecimalList.Enabled = true;
                        midRangeDisplayDivList.Enabled = true;
                        lowRangeCapacity.Text = m_currentScale["SC.RANGE1"].ToString();
                        lowRangeCapacity.Enabled = true;

                        LoadListControl(midRangeDisplayDivList, ScaleData.DisplayDivisions);
                        string rangeMIDDsp = getSelectedDisplayDivisions(midRangeDisplayDivList, range2Format);
                        midRangeDisplayDivList.SelectedIndex = midRangeDisplayDivList.FindStringExact(rangeMIDDsp);


                        LoadListControl(midRangeDecimalList, ScaleData.DecimalPoints);
                        midRangeDecimalList.SelectedIndex = midRangeDecimalList.FindStringExact(range2Format.Replace(rangeMIDDsp, "8"));

                        if (range1 != 0)
                        {
                            this.lowRangeDecimalList.Enabled = true;
                            this.lowRangeDisplayDivList.Enabled = true;
                            LoadListControl(lowRangeDisplayDivList, ScaleData.DisplayDivisions);
                            string rangeLowDsp = getSelectedDisplayDivisions(lowRangeDisplayDivList, range1Format);
                            lowRangeDisplayDivList.SelectedIndex = lowRangeDisplayDivList.FindStringExact(rangeLowDsp);


                            LoadListControl(lowRangeDecimalList, ScaleData.DecimalPoints);
                            lowRangeDecimalList.SelectedIndex = lowRangeDecimalList.FindStringExact(range1Format.Replace(rangeLowDsp, "8"));
                        }
                        else
                        {
                            // Emptying Items leaves the list's Text empty, so the range format
                            // handlers skip their write when the selection changes here.
                            lowRangeDecimalList.Enabled = false;
                            lowRangeDisplayDivList.Enabled = false;
                            lowRangeDecimalList.Items.Clear();
                            lowRangeDisplayDivList.Items.Clear();
                        }
                    }
                    else
                    {
                        midRangeDecimalList.Enabled = false;
                        midRangeDisplayDivList.Enabled = false;
                        midRangeDecimalList.Items.Clear();
                        midRangeDisplayDivList.Items.Clear();
                        lowRangeCapacity.Text = "";
                        lowRangeCapacity.Enabled = false;
                        lowRangeDecimalList.Enabled = false;
                        lowRangeDisplayDivList.Enabled = false;
                        lowRangeDecimalList.Items.Clear();
                        lowRangeDisplayDivList.Items.Clear();
                    }
                }
                else
                {
                    highRangeDecimalList.Enabled = false;
                    highRangeDisplayDivList.Enabled = false;
                    highRangeDecimalList.Items.Clear();
                    highRangeDisplayDivList.Items.Clear();
                    midRangeCapacity.Text = "";
                    midRangeCapacity.Enabled = false;
                    midRangeDecimalList.Enabled = false;
                    midRangeDisplayDivList.Enabled = false;
                    midRangeDecimalList.Items.Clear();
                    midRangeDisplayDivList.Items.Clear();
                    lowRangeCapacity.Text = "";
                    lowRangeCapacity.Enabled = false;
                    lowRangeDecimalList.Enabled = false;
                    lowRangeDisplayDivList.Enabled = false;
                    lowRangeDecimalList.Items.Clear();
                    lowRangeDisplayDivList.Items.Clear();
                }
            }
            else
            {
                // With split "OFF", every multi-range field is cleared and disabled, including
                // units and weight separator.
                mrmiUnitsComboBox.Enabled = false;
                wgtSepComboBox.Enabled = false;
                highRangeCapacity.Text = "";
                highRangeCapacity.Enabled = false;
                highRangeDecimalList.Enabled = false;
                highRangeDisplayDivList.Enabled = false;
                highRangeDecimalList.Items.Clear();
                highRangeDisplayDivList.Items.Clear();
                midRangeCapacity.Text = "";
                midRangeCapacity.Enabled = false;
                midRangeDecimalList.Enabled = false;
                midRangeDisplayDivList.Enabled = false;
                midRangeDecimalList.Items.Clear();
                midRangeDisplayDivList.Items.Clear();
                lowRangeCapacity.Text = "";
                lowRangeCapacity.Enabled = false;
                lowRangeDecimalList.Enabled = false;
                lowRangeDisplayDivList.Enabled = false;
                lowRangeDecimalList.Items.Clear();
                lowRangeDisplayDivList.Items.Clear();
            }
            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Fills the General tab from twelve scale entries, text boxes from the culture-formatted
        /// value and lists from each command's parameter list.
        /// </summary>
        private void LoadGeneralControls()
        {
            if (this.m_currentScale == null)
                return;

            bool wasLoading = this.m_isLoading;
            this.m_isLoading = true;
            txtCapacity.Text = this.m_currentScale["SC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
            this.initialZeroTextBox.Text = this.m_currentScale["SC.INITIALZERO"].ToString(CultureInfo.CurrentCulture);
            this.zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
            this.zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
            this.motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
            LoadListControl(this.lstOverload, (SerialCommandList)this.m_currentScale["SC.OVERLOAD"]);
            this.lstOverload.SelectedIndex = this.lstOverload.FindStringExact(m_currentScale["SC.OVERLOAD"].ToString());
            this.standstillTime.Text = m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
            // The checkbox is checked only when the machine value equals "ON", compared
            // case-insensitively.
            this.accumulator.Checked = string.Compare(((SerialCommandList)m_currentScale["SC.ACCUM"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
            LoadListControl(this.tareFunctionList, (SerialCommandList)this.m_currentScale["SC.TAREFN"]);
            this.tareFunctionList.SelectedIndex = this.tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());
            LoadListControl(this.powerUpModeList, (SerialCommandList)this.m_currentScale["SC.PWRUPMD"]);
            this.powerUpModeList.SelectedIndex = powerUpModeList.FindStringExact(m_currentScale["SC.PWRUPMD"].ToString());
            this.rtzGradTextBox.Text = this.m_currentScale["SC.RTZGRAD"].ToString(CultureInfo.CurrentCulture);
            this.senseList.Enabled = true;
            LoadListControl(this.senseList, (SerialCommandList)this.m_currentScale["SC.SENSE"]);
            this.senseList.SelectedIndex = this.senseList.FindStringExact(m_currentScale["SC.SENSE"].ToString());

            this.m_isLoading = wasLoading;
        }

        /// <summary>
        /// Refills a ListBox or ComboBox from a plain string array. BeginUpdate and EndUpdate
        /// suppress redraw while items are replaced. Clearing Items can raise SelectedIndexChanged,
        /// which is why callers hold the loading flag.
        /// </summary>
        private void LoadListControl(ListControl listControl, string[] list)
        {
            ListBox lb = listControl as ListBox;
            if (lb != null)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                // OfType<object>() drops null entries and yields objects for AddRange.
                lb.Items.AddRange(list.OfType<object>().ToArray());
                lb.EndUpdate();
                return;
            }
            ComboBox box = listControl as ComboBox;
            if (box != null)
            {
                box.BeginUpdate();
                box.Items.Clear();
                box.Items.AddRange(list.OfType<object>().ToArray());
                box.EndUpdate();
                return;
            }
            // Only ListBox and ComboBox are handled; any other ListControl throws.
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Same as the array overload, but the items are the command's human-readable parameter
        /// values. That text is what the handlers later assign back to Value.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox lb = listControl as ListBox;
            if (lb != null)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                lb.Items.AddRange(command.ParameterList.HumanReadableArray);
                lb.EndUpdate();
                return;
            }
            ComboBox box = listControl as ComboBox;
            if (box != null)
            {
                box.BeginUpdate();
                box.Items.Clear();
                box.Items.AddRange(command.ParameterList.HumanReadableArray);
                box.EndUpdate();
                return;
            }
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        private void lstOverload_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // The display text of the choice is stored, as with the other command lists.
            this.m_currentScale["SC.OVERLOAD"].Value = this.lstOverload.Text;
        }

        private void lstPriDecPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // The format is rebuilt from both the decimal point and the division selections. The
            // division handler below does the same, so changing either list keeps SC.PRI.FMT
            // consistent with both.
            this.m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(lstPriDecPoint.Text, lstPriDspDiv.Text);
        }

        private void lstPriDspDiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Same rebuild as for the decimal point; GetRangeFormatString combines the two current
            // selections.
            this.m_currentScale["SC.PRI.FMT"].Value = ScaleData.GetRangeFormatString(lstPriDecPoint.Text, lstPriDspDiv.Text);
        }

        private void lstPriUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Units are stored before CalculateCapacities runs, and that method then rewrites
            // txtCapacity with a scaled value.
            this.m_currentScale["SC.PRI.UNITS"].Value = lstPriUnits.Text;
            CalculateCapacities();
        }

        /// <summary>
        /// Switches the form between single-range and split modes on the machine value of SC.SPLIT.
        /// "OFF" enables the single capacity and secondary units and disables the range capacities;
        /// any other value does the reverse.
        /// </summary>
        private void ModifyFormForMultiRange()
        {
            if (this.m_currentScale == null)
                return;

            if (((SerialCommandList)this.m_currentScale["SC.SPLIT"]).MachineValue == "OFF")
            {
                this.txtCapacity.Enabled = true;
                this.secondaryUnitsList.Enabled = true;
                this.tertiaryDecimalPointList.Enabled = false;
                this.tertiaryDisplayDivisionList.Enabled = false;
                this.tertiaryDisplayDivisionList.Enabled = false;
                this.lowRangeCapacity.Enabled = false;
                this.midRangeCapacity.Enabled = false;
                this.highRangeCapacity.Enabled = false;
            }
            else
            {
                this.txtCapacity.Enabled = false;
                this.secondaryUnitsList.Enabled = false;
                this.tertiaryDecimalPointList.Enabled = true;
                this.tertiaryDisplayDivisionList.Enabled = true;
                this.lowRangeCapacity.Enabled = true;
                this.midRangeCapacity.Enabled = true;
                this.highRangeCapacity.Enabled = true;
            }
        }

        /// <summary>
        /// On leaving the box, its text is replaced with the stored value, and the error icon is
        /// cleared. Setting Text raises the TextChanged handler, which parses the restored text and
        /// writes the same value back.
        /// </summary>
        private void motionBand_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                this.motionBand.Text = this.m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Each keystroke is parsed as an integer in the current culture. "12" is stored, while
        /// "12.5" or an empty box throws, shows the error icon and leaves the stored value as it
        /// was. The Leave handler then shows that stored value again.
        /// </summary>
        private void motionBand_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.MOTBAND"].Value = int.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Sets the precision for the N format and a multiplier from a decimal point entry.
        /// "888.88" has the point at index 3, so 6 − 3 − 1 = 2 digits follow, giving precision "2"
        /// and 10^−2 = 0.01. "88800" gives "0" and 100, "8880" gives "0" and 10, and "888" or an
        /// empty string gives "0" and 1.
        /// </summary>
        private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
        {
            int i = decimalPointSelection.IndexOf(".", 0);

            if (i == -1)
            {
                displayedPrecision = "0";
                // "00" is tested before "0" because any text ending in "00" also ends in "0", and
                // the larger multiplier must win.
                if (decimalPointSelection.EndsWith("00"))
                {
                    decimalMultiplier = 100d;
                }
                else if (decimalPointSelection.EndsWith("0"))
                {
                    decimalMultiplier = 10d;
                }
                else
                {
                    decimalMultiplier = 1d;
                }
            }
            else
            {
                int x = decimalPointSelection.Length - i - 1;
                displayedPrecision = x.ToString();
                decimalMultiplier = Math.Pow(10, -x);
            }
        }

        private void powerUpModeList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void range2CapacityTextBox_Leave(object sender, EventArgs e)
        {

        }

        private void range2CapacityTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void range3CapacityTextBox_Leave(object sender, EventArgs e)
        {

        }

        private void range3CapacityTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void sampleRateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected display text for the sample rate.
            this.m_currentScale["SC.SMPRAT"].Value = this.sampleRateList.Text;
        }

        private void secondaryDecimalPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // SC.SEC.FMT is rebuilt from both secondary selections, as for the primary format.
            this.m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(secondaryDecimalPointList.Text, secondaryDisplayDivisionList.Text);
        }

        private void secondaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Same rebuild as the secondary decimal point handler, so either list keeps the format
            // in step.
            this.m_currentScale["SC.SEC.FMT"].Value = ScaleData.GetRangeFormatString(secondaryDecimalPointList.Text, secondaryDisplayDivisionList.Text);
        }

        private void secondaryUnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected secondary units text.
            this.m_currentScale["SC.SEC.UNITS"].Value = secondaryUnitsList.Text;
        }


        private void splitList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // The split value is stored before ModifyFormForMultiRange runs, because that method
            // reads SC.SPLIT's machine value to pick the mode.
            this.m_currentScale["SC.SPLIT"].Value = splitList_orig.Text;
            ModifyFormForMultiRange();
        }

        /// <summary>
        /// Restores the stored standstill time on leaving the box, which also discards unparsed
        /// input.
        /// </summary>
        private void standstillTime_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                this.standstillTime.Text = this.m_currentScale["SC.SSTIME"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Integer parse in the current culture. Decimal or empty text leaves SC.SSTIME unchanged
        /// and shows the error icon.
        /// </summary>
        private void standstillTime_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.SSTIME"].Value = int.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        private void tareFunctionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected tare function text.
            this.m_currentScale["SC.TAREFN"].Value = tareFunctionList.Text;
        }

        private void tertiaryDecimalPointList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tertiaryDisplayDivisionList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Puts the stored span back on leave. The box is read-only in the designer, so only
        /// code-set text can differ.
        /// </summary>
        private void wSpan_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                wSpan.Text = this.m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Integer parse; text that cannot be parsed leaves SC.LC.CW unchanged and shows the error
        /// icon.
        /// </summary>
        private void wSpan_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.LC.CW"].Value = int.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored weight value on leave and clears the error icon.
        /// </summary>
        private void wVal_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                wVal.Text = this.m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Unlike the span and zero boxes, this one parses a double, so "12.5" is accepted
        /// according to the current culture's decimal separator.
        /// </summary>
        private void wVal_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.WVAL"].Value = double.Parse(t.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored zero on leave and clears the error icon.
        /// </summary>
        private void wZero_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                wZero.Text = this.m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Integer parse into SC.LC.CD; failures keep the old value and show the error icon.
        /// </summary>
        private void wZero_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.LC.CD"].Value = int.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored zero range on leave and clears the error icon.
        /// </summary>
        private void zeroRange_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                this.zeroRange.Text = this.m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Parsed as a double, so fractional values are accepted in the current culture.
        /// </summary>
        private void zeroRange_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.ZRANGE"].Value = double.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored zero reference on leave and clears the error icon.
        /// </summary>
        private void zeroReference_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                this.zeroReference.Text = this.m_currentScale["SC.LC.CZ"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Integer parse into SC.LC.CZ. The box is read-only, so this runs only when code sets its
        /// text outside loading.
        /// </summary>
        private void zeroReference_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.LC.CZ"].Value = int.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored initial zero on leave and clears the error icon.
        /// </summary>
        private void initialZeroTextBox_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                this.initialZeroTextBox.Text = this.m_currentScale["SC.INITIALZERO"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Parsed as a double in the current culture; failures keep the stored value and show the
        /// error icon.
        /// </summary>
        private void initialZeroTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.INITIALZERO"].Value = double.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored zero track band on leave and clears the error icon.
        /// </summary>
        private void zeroTrackBand_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                this.zeroTrackBand.Text = this.m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        /// <summary>
        /// Parsed as a double, so fractional values are stored; failures show the error icon.
        /// </summary>
        private void zeroTrackBand_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.ZTRKBND"].Value = double.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Runs the calibration wizard modally for the cached scale and disposes it afterwards.
        /// Only the Calibration tab is reloaded, whatever the dialog returned. Nothing happens with
        /// a null scale.
        /// </summary>
        public void Show(IIndicatorComm indicatorComm)
        {
            if (this.m_currentScale != null)
            {
                using (CalibrationWizardForm form = new CalibrationWizardForm(indicatorComm, this.m_currentScale))
                {
                    form.ShowDialog(this);
                }
                LoadCalibrationControls();
            }
        }

        void IScaleWizard.Show()
        {
            // Reuses the button handler, so the interface call and the button behave the same way,
            // reloading only when the wizard returns OK.
            this.btnWizard_Click(this, EventArgs.Empty);
        }



        #endregion


        #endregion

        /// <summary>
        /// Parsed as a double in the current culture into SC.CAPACITY. Text written by
        /// CalculateCapacities does not reach here, because that method holds the loading flag.
        /// </summary>
        private void txtCapacity_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.CAPACITY"].Value = double.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Integer parse into SC.DAMPINGVALUE; failures keep the old value and show the error icon.
        /// </summary>
        private void txtDampingTime_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.DAMPINGVALUE"].Value = int.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, "");
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        private void cbDigitalFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // The chain is stored first, because LoadFilteringControls reads its machine value to
            // choose which section to enable. The reload runs with the flag false on entry and
            // restores it to false.
            this.m_currentScale["SC.FILTERCHAIN"].Value = this.cbDigitalFilter.Text;
            LoadFilteringControls();
        }


        private void abSensitivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler has no m_isLoading check, so it also runs when LoadFilteringControls
            // sets the selection, storing the text just loaded.
            if (this.m_currentScale == null)
                return;

            this.m_currentScale["SC.ADSENSITIVITY"].Value = this.abSensitivity.Text;
        }

        /// <summary>
        /// Integer parse into SC.ADTHRESHOLD; failures keep the old value and show the error icon.
        /// </summary>
        private void abFilterThreshold_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.ADTHRESHOLD"].Value = int.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, "");
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }


        private void lstDigFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handles all three MovAvg filter list controls !
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // The sender is compared by reference to pick which stage key to write. A sender that
            // is none of the three writes nothing.
            if (sender == this.digitalFilter1)
            {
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

        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Only a ListBox sender is written; the selected display text goes to SC.DFTHRH.
            ListBox lb = sender as ListBox;
            if (lb != null)
            {
                this.m_currentScale["SC.DFTHRH"].Value = lb.Text;
            }
        }

        private void rattleTrapEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            CheckBox c = sender as CheckBox;
            if (c != null)
            {
                // Checked maps to "ON", unchecked to "OFF", converted to display text before being
                // assigned, as the accumulator does.
                SerialCommandList scRatt = (SerialCommandList)this.m_currentScale["SC.RATLTRAP"];
                scRatt.Value = scRatt.ParameterList.GetHumanReadable(c.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Parsed as a double in the current culture into SC.WMTTHRH; failures show the error icon.
        /// </summary>
        private void weighmentThreshold_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    this.m_currentScale["SC.WMTTHRH"].Value = double.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, "");
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }


        private void secUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Writes the ON/OFF display text for secondary units. No other control is enabled or
            // disabled by this change.
            SerialCommandList scSecETerEnbld = (SerialCommandList)this.m_currentScale["SC.SEC.ENABLED"];
            scSecETerEnbld.Value = scSecETerEnbld.ParameterList.GetHumanReadable(secUnitsEnabled.Checked ? "ON" : "OFF");
        }

        /// <summary>
        /// Replaces whatever the box shows, including the scaled text from CalculateCapacities,
        /// with the stored Value's default string form.
        /// </summary>
        private void txtCapacity_Leave(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            this.txtCapacity.Text = this.m_currentScale["SC.CAPACITY"].Value.ToString();
        }

        /// <summary>
        /// Restores the stored damping value on leave, dropping any unparsed input.
        /// </summary>
        private void txtDampingTime_Leave(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            this.txtDampingTime.Text = this.m_currentScale["SC.DAMPINGVALUE"].Value.ToString();
        }

        /// <summary>
        /// Restores the stored A/B threshold on leave, dropping any unparsed input.
        /// </summary>
        private void abFilterThreshold_Leave(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            this.abFilterThreshold.Text = this.m_currentScale["SC.ADTHRESHOLD"].Value.ToString();
        }

        /// <summary>
        /// Restores the stored weighment threshold on leave, dropping any unparsed input.
        /// </summary>
        private void weighmentThreshold_Leave(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            this.weighmentThreshold.Text = this.m_currentScale["SC.WMTTHRH"].Value.ToString();
        }

        private void secondaryMultiplierTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void terUnitsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Same ON/OFF mapping as the secondary checkbox, applied to SC.TER.ENABLED.
            SerialCommandList scSecETerEnbld = (SerialCommandList)this.m_currentScale["SC.TER.ENABLED"];
            scSecETerEnbld.Value = scSecETerEnbld.ParameterList.GetHumanReadable(terUnitsEnabled.Checked ? "ON" : "OFF");
        }

        private void secondaryMultiplierTextBox_Leave(object sender, EventArgs e)
        {
        }


        private void tertiaryUnitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected tertiary units text.
            this.m_currentScale["SC.TER.UNITS"].Value = tertiaryUnitsList.Text;
        }

        private void tertiaryCustomUnitsTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    // The text is stored unparsed, so the catch only runs if the assignment itself
                    // throws.
                    this.m_currentScale["SC.TER.CUNITS"].Value = t.Text;
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        private void tertiaryCustomUnitsTextBox_Leave(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Restores the stored custom units text on leave.
            this.tertiaryCustomUnitsTextBox.Text = this.m_currentScale["SC.TER.CUNITS"].Value.ToString();
        }

        private void lstTerWgtSep_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected tertiary weight separator text.
            this.m_currentScale["SC.TER.WEIGHTSEP"].Value = lstTerWgtSep.Text;
        }

        private void tertiaryMultiplierTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    // Parsed as a double in the current culture into SC.TER.MULT; failures show
                    // the error icon.
                    this.m_currentScale["SC.TER.MULT"].Value = double.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }


        /// <summary>
        /// True when range 2 is above range 1 or is zero. With range1 100: range2 500 → true,
        /// range2 50 → false, range2 0 → true.
        /// </summary>
        private bool ValidateLowRangeCapacity()
        {
            int range2 = int.Parse(m_currentScale["SC.RANGE2"].ToString());
            int range1 = int.Parse(m_currentScale["SC.RANGE1"].ToString());
            return range2 > range1 || range2 == 0;
        }

        /// <summary>
        /// True only when range 2 lies strictly between range 1 and range 3, with no exception for
        /// zero. Range1 100, range2 500, range3 1000 → true; range3 0 → false.
        /// </summary>
        private bool ValidateMidRangeCapacity()
        {
            int range1 = int.Parse(m_currentScale["SC.RANGE1"].ToString());
            int range2 = int.Parse(m_currentScale["SC.RANGE2"].ToString());
            int range3 = int.Parse(m_currentScale["SC.RANGE3"].ToString());
            return range2 > range1 && range2 < range3;
        }

        private void midRangeCapacity_TextChanged(object sender, EventArgs e)
        {

        }

        private void lowRangeCapacity_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// No loading check. The empty-text test skips the write while the decimal list has been
        /// cleared, so an emptied tier writes nothing.
        /// </summary>
        private void lowRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;
            if (lowRangeDecimalList.Text == "")
                return;
            this.m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
        }

        /// <summary>
        /// Rebuilds SC.RANGE1.FMT from both range 1 lists. The guard looks at the decimal list, not
        /// the division list.
        /// </summary>
        private void lowRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;
            if (lowRangeDecimalList.Text == "")
                return;
            this.m_currentScale["SC.RANGE1.FMT"].Value = ScaleData.GetRangeFormatString(lowRangeDecimalList.Text, lowRangeDisplayDivList.Text);
        }

        /// <summary>
        /// Same guard and rebuild for range 2, writing SC.RANGE2.FMT.
        /// </summary>
        private void midRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;
            if (midRangeDecimalList.Text == "")
                return;
            this.m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
        }

        /// <summary>
        /// Rebuilds SC.RANGE2.FMT when the division changes, skipped while the decimal list is
        /// empty.
        /// </summary>
        private void midRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;
            if (midRangeDecimalList.Text == "")
                return;
            this.m_currentScale["SC.RANGE2.FMT"].Value = ScaleData.GetRangeFormatString(midRangeDecimalList.Text, midRangeDisplayDivList.Text);
        }

        /// <summary>
        /// True when range 3 is above range 2 or is zero. Range2 500: range3 1000 → true, range3
        /// 400 → false.
        /// </summary>
        private bool ValidateHighRangeCapacity()
        {
            int range2 = int.Parse(m_currentScale["SC.RANGE2"].ToString());
            int range3 = int.Parse(m_currentScale["SC.RANGE3"].ToString());
            return range3 > range2 || range3 == 0;
        }

        private void highRangeCapacity_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same guard and rebuild for range 3, writing SC.RANGE3.FMT.
        /// </summary>
        private void highRangeDecimalList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;
            if (highRangeDecimalList.Text == "")
                return;
            this.m_currentScale["SC.RANGE3.FMT"].Value = ScaleData.GetRangeFormatString(highRangeDecimalList.Text, highRangeDisplayDivList.Text);
        }

        /// <summary>
        /// Rebuilds SC.RANGE3.FMT when the range 3 division changes, skipped while the decimal list
        /// is empty.
        /// </summary>
        private void highRangeDisplayDivList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;
            if (highRangeDecimalList.Text == "")
                return;
            this.m_currentScale["SC.RANGE3.FMT"].Value = ScaleData.GetRangeFormatString(highRangeDecimalList.Text, highRangeDisplayDivList.Text);
        }

        private void mrmiUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected multi-range units text.
            this.m_currentScale["SC.MRMI.UNITS"].Value = mrmiUnitsComboBox.Text;
        }

        private void wgtSepComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected multi-range weight separator text.
            this.m_currentScale["SC.MRMI.WEIGHTSEP"].Value = wgtSepComboBox.Text;
        }

        private void powerUpModeList_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // This is the handler the designer wires to powerUpModeList, storing the selected text
            // in SC.PWRUPMD.
            this.m_currentScale["SC.PWRUPMD"].Value = powerUpModeList.Text;
        }

        private void rtzGradTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    // Parsed as a double in the current culture into SC.RTZGRAD; failures show the
                    // error icon.
                    this.m_currentScale["SC.RTZGRAD"].Value = double.Parse(t.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(t, string.Empty);
                }
                catch
                {
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Restores the stored graduation on leave and clears the error icon.
        /// </summary>
        private void rtzGradTextBox_Leave(object sender, EventArgs e)
        {
            if (this.m_currentScale == null)
                return;

            TextBox t = sender as TextBox;
            if (t != null)
            {
                this.rtzGradTextBox.Text = this.m_currentScale["SC.RTZGRAD"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, string.Empty);
            }
        }

        private void senseList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading || this.m_currentScale == null)
                return;

            // Stores the selected load cell wiring text in SC.SENSE.
            this.m_currentScale["SC.SENSE"].Value = senseList.Text;
        }

        #region " Other modules ... "

        /// <summary>
        /// The wizard works on the same ScaleData instance, and the full reload after OK makes the
        /// tabs show its changes. Any other result leaves the controls as they were.
        /// </summary>
        private void btnWizard_Click(object sender, EventArgs e)
        {
            //--- Pop the Scale Wizard. ---
            using (ScaleWizardForm frmScaleWizard = new ScaleWizardForm(this.m_currentScale))
            {
                DialogResult result = frmScaleWizard.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    //--- Refresh if changes were made. ---
                    this.LoadData();
                }
            }
        }

        #endregion

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Builds the layout, sets each control's limits such as MaxLength and ReadOnly, and wires
        /// every TextChanged, Leave, CheckedChanged and SelectedIndexChanged handler used above. It
        /// must finish before any code touches a control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.senseList = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.rtzGradTextBox = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.btnWizard = new System.Windows.Forms.Button();
            this.powerUpModeList = new System.Windows.Forms.ComboBox();
            this.label65 = new System.Windows.Forms.Label();
            this.tareFunctionList = new System.Windows.Forms.ComboBox();
            this.lstOverload = new System.Windows.Forms.ComboBox();
            this.initialZeroTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.accumulator = new System.Windows.Forms.CheckBox();
            this.standstillTime = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.motionBand = new System.Windows.Forms.TextBox();
            this.zeroRange = new System.Windows.Forms.TextBox();
            this.zeroTrackBand = new System.Windows.Forms.TextBox();
            this.txtCapacity = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.rattleTrapEnabled = new System.Windows.Forms.CheckBox();
            this.digitalFilterThresholdList = new System.Windows.Forms.ListBox();
            this.digitalFilter3 = new System.Windows.Forms.ComboBox();
            this.digitalFilter2 = new System.Windows.Forms.ComboBox();
            this.digitalFilter1 = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.abFilterThreshold = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.abSensitivity = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.cbDigitalFilter = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtDampingTime = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.sampleRateList = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.digitalFilterSensitivityList = new System.Windows.Forms.ListBox();
            this.label35 = new System.Windows.Forms.Label();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.tabFormatting = new System.Windows.Forms.TabControl();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.lstPriUnits = new System.Windows.Forms.ListBox();
            this.lstPriDspDiv = new System.Windows.Forms.ListBox();
            this.lstPriDecPoint = new System.Windows.Forms.ListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.secUnitsEnabled = new System.Windows.Forms.CheckBox();
            this.secondaryUnitsList = new System.Windows.Forms.ListBox();
            this.secondaryDisplayDivisionList = new System.Windows.Forms.ListBox();
            this.secondaryDecimalPointList = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.zeroReference = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.linearPanel = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.separatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
            this.linWeight4 = new System.Windows.Forms.TextBox();
            this.linCount4 = new System.Windows.Forms.TextBox();
            this.linWeight3 = new System.Windows.Forms.TextBox();
            this.linCount3 = new System.Windows.Forms.TextBox();
            this.linWeight2 = new System.Windows.Forms.TextBox();
            this.linCount2 = new System.Windows.Forms.TextBox();
            this.linCount1 = new System.Windows.Forms.TextBox();
            this.linWeight1 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.wVal = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.wSpan = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.wZero = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.dateOfMaxWeighment = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.maxWeighment = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.numberOfWeighments = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.weighmentThreshold = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tertiaryMultiplierTextBox = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.lstTerWgtSep = new System.Windows.Forms.ListBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tertiaryCustomUnitsTextBox = new System.Windows.Forms.TextBox();
            this.tertiaryUnitsList = new System.Windows.Forms.ListBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.terUnitsEnabled = new System.Windows.Forms.CheckBox();
            this.tertiaryDisplayDivisionList = new System.Windows.Forms.ListBox();
            this.tertiaryDecimalPointList = new System.Windows.Forms.ListBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.mrmiUnitsComboBox = new System.Windows.Forms.ComboBox();
            this.wgtSepComboBox = new System.Windows.Forms.ComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.splitList_orig = new System.Windows.Forms.ListBox();
            this.highRangeDisplayDivList = new System.Windows.Forms.ListBox();
            this.label63 = new System.Windows.Forms.Label();
            this.highRangeDecimalList = new System.Windows.Forms.ListBox();
            this.label62 = new System.Windows.Forms.Label();
            this.highRangeCapacity = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.lowRangeDisplayDivList = new System.Windows.Forms.ListBox();
            this.lowRangeDecimalList = new System.Windows.Forms.ListBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.lowRangeCapacity = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.midRangeDisplayDivList = new System.Windows.Forms.ListBox();
            this.midRangeDecimalList = new System.Windows.Forms.ListBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.midRangeCapacity = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.tabFormatting.SuspendLayout();
            this.TabPage4.SuspendLayout();
            this.TabPage5.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.linearPanel.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(656, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(656, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Scale";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(656, 444);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(4, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(644, 432);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.tabPage8);
            this.tabSections.Controls.Add(this.tabPage7);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 4;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.senseList);
            this.TabPage1.Controls.Add(this.label21);
            this.TabPage1.Controls.Add(this.rtzGradTextBox);
            this.TabPage1.Controls.Add(this.label20);
            this.TabPage1.Controls.Add(this.btnWizard);
            this.TabPage1.Controls.Add(this.powerUpModeList);
            this.TabPage1.Controls.Add(this.label65);
            this.TabPage1.Controls.Add(this.tareFunctionList);
            this.TabPage1.Controls.Add(this.lstOverload);
            this.TabPage1.Controls.Add(this.initialZeroTextBox);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.label23);
            this.TabPage1.Controls.Add(this.accumulator);
            this.TabPage1.Controls.Add(this.standstillTime);
            this.TabPage1.Controls.Add(this.label11);
            this.TabPage1.Controls.Add(this.motionBand);
            this.TabPage1.Controls.Add(this.zeroRange);
            this.TabPage1.Controls.Add(this.zeroTrackBand);
            this.TabPage1.Controls.Add(this.txtCapacity);
            this.TabPage1.Controls.Add(this.Label4);
            this.TabPage1.Controls.Add(this.Label12);
            this.TabPage1.Controls.Add(this.Label13);
            this.TabPage1.Controls.Add(this.Label14);
            this.TabPage1.Controls.Add(this.Label16);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // senseList
            // 
            this.senseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.senseList.Location = new System.Drawing.Point(14, 367);
            this.senseList.Name = "senseList";
            this.senseList.Size = new System.Drawing.Size(208, 21);
            this.senseList.TabIndex = 66;
            this.senseList.SelectedIndexChanged += new System.EventHandler(this.senseList_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(11, 351);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(184, 16);
            this.label21.TabIndex = 65;
            this.label21.Text = "Load Cell Wiring";
            // 
            // rtzGradTextBox
            // 
            this.rtzGradTextBox.Location = new System.Drawing.Point(14, 321);
            this.rtzGradTextBox.MaxLength = 7;
            this.rtzGradTextBox.Name = "rtzGradTextBox";
            this.rtzGradTextBox.Size = new System.Drawing.Size(208, 21);
            this.rtzGradTextBox.TabIndex = 64;
            this.rtzGradTextBox.TextChanged += new System.EventHandler(this.rtzGradTextBox_TextChanged);
            this.rtzGradTextBox.Leave += new System.EventHandler(this.rtzGradTextBox_Leave);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(11, 305);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(199, 16);
            this.label20.TabIndex = 63;
            this.label20.Text = "Return to Zero Graduation  (0 - 100%)";
            // 
            // btnWizard
            // 
            this.btnWizard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
            this.btnWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnWizard.Location = new System.Drawing.Point(338, 315);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(104, 72);
            this.btnWizard.TabIndex = 62;
            this.btnWizard.Text = "Launch Scale Wizard";
            this.btnWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // powerUpModeList
            // 
            this.powerUpModeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.powerUpModeList.Location = new System.Drawing.Point(274, 116);
            this.powerUpModeList.Name = "powerUpModeList";
            this.powerUpModeList.Size = new System.Drawing.Size(181, 21);
            this.powerUpModeList.TabIndex = 58;
            this.powerUpModeList.SelectedIndexChanged += new System.EventHandler(this.powerUpModeList_SelectedIndexChanged_1);
            // 
            // label65
            // 
            this.label65.BackColor = System.Drawing.Color.Transparent;
            this.label65.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label65.Location = new System.Drawing.Point(271, 102);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(184, 16);
            this.label65.TabIndex = 57;
            this.label65.Text = "Power Up Mode";
            // 
            // tareFunctionList
            // 
            this.tareFunctionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tareFunctionList.Location = new System.Drawing.Point(274, 73);
            this.tareFunctionList.Name = "tareFunctionList";
            this.tareFunctionList.Size = new System.Drawing.Size(181, 21);
            this.tareFunctionList.TabIndex = 56;
            this.tareFunctionList.SelectedIndexChanged += new System.EventHandler(this.tareFunctionList_SelectedIndexChanged);
            // 
            // lstOverload
            // 
            this.lstOverload.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstOverload.Location = new System.Drawing.Point(274, 23);
            this.lstOverload.Name = "lstOverload";
            this.lstOverload.Size = new System.Drawing.Size(181, 21);
            this.lstOverload.TabIndex = 55;
            this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
            // 
            // initialZeroTextBox
            // 
            this.initialZeroTextBox.Location = new System.Drawing.Point(14, 276);
            this.initialZeroTextBox.MaxLength = 7;
            this.initialZeroTextBox.Name = "initialZeroTextBox";
            this.initialZeroTextBox.Size = new System.Drawing.Size(208, 21);
            this.initialZeroTextBox.TabIndex = 12;
            this.initialZeroTextBox.TextChanged += new System.EventHandler(this.initialZeroTextBox_TextChanged);
            this.initialZeroTextBox.Leave += new System.EventHandler(this.initialZeroTextBox_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(11, 260);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(211, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "Initial Zero Range  (0 - 100% of Capacity)";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(271, 54);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(184, 16);
            this.label23.TabIndex = 15;
            this.label23.Text = "Tare Function";
            // 
            // accumulator
            // 
            this.accumulator.BackColor = System.Drawing.Color.Transparent;
            this.accumulator.Location = new System.Drawing.Point(14, 236);
            this.accumulator.Name = "accumulator";
            this.accumulator.Size = new System.Drawing.Size(184, 16);
            this.accumulator.TabIndex = 10;
            this.accumulator.Text = "Accumulator";
            this.accumulator.UseVisualStyleBackColor = false;
            this.accumulator.CheckedChanged += new System.EventHandler(this.accumulator_CheckedChanged);
            // 
            // standstillTime
            // 
            this.standstillTime.Location = new System.Drawing.Point(14, 204);
            this.standstillTime.Name = "standstillTime";
            this.standstillTime.Size = new System.Drawing.Size(208, 21);
            this.standstillTime.TabIndex = 9;
            this.standstillTime.TextChanged += new System.EventHandler(this.standstillTime_TextChanged);
            this.standstillTime.Leave += new System.EventHandler(this.standstillTime_Leave);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(11, 189);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(228, 16);
            this.label11.TabIndex = 8;
            this.label11.Text = "Standstill Time  (0 - 600 in 0.1 sec intervals)";
            // 
            // motionBand
            // 
            this.motionBand.Location = new System.Drawing.Point(14, 159);
            this.motionBand.Name = "motionBand";
            this.motionBand.Size = new System.Drawing.Size(208, 21);
            this.motionBand.TabIndex = 7;
            this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
            this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
            // 
            // zeroRange
            // 
            this.zeroRange.Location = new System.Drawing.Point(14, 116);
            this.zeroRange.Name = "zeroRange";
            this.zeroRange.Size = new System.Drawing.Size(208, 21);
            this.zeroRange.TabIndex = 5;
            this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
            this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
            // 
            // zeroTrackBand
            // 
            this.zeroTrackBand.Location = new System.Drawing.Point(14, 73);
            this.zeroTrackBand.Name = "zeroTrackBand";
            this.zeroTrackBand.Size = new System.Drawing.Size(208, 21);
            this.zeroTrackBand.TabIndex = 3;
            this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
            this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
            // 
            // txtCapacity
            // 
            this.txtCapacity.Location = new System.Drawing.Point(14, 24);
            this.txtCapacity.MaxLength = 7;
            this.txtCapacity.Name = "txtCapacity";
            this.txtCapacity.Size = new System.Drawing.Size(208, 21);
            this.txtCapacity.TabIndex = 1;
            this.txtCapacity.TextChanged += new System.EventHandler(this.txtCapacity_TextChanged);
            this.txtCapacity.Leave += new System.EventHandler(this.txtCapacity_Leave);
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(271, 8);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(184, 16);
            this.Label4.TabIndex = 13;
            this.Label4.Text = "&Overload Range";
            // 
            // Label12
            // 
            this.Label12.BackColor = System.Drawing.Color.Transparent;
            this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label12.Location = new System.Drawing.Point(11, 100);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(184, 16);
            this.Label12.TabIndex = 4;
            this.Label12.Text = "&Zero Range  (0 - 100% of Capacity)";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(11, 8);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "&Capacity  (0.0000001 - 9999999.0)";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(11, 145);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(211, 16);
            this.Label14.TabIndex = 6;
            this.Label14.Text = "&Motion Band  (0 - 100 in displ divisions)";
            // 
            // Label16
            // 
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label16.Location = new System.Drawing.Point(11, 54);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(237, 16);
            this.Label16.TabIndex = 2;
            this.Label16.Text = "Zero Track &Band  (0 - 100.0 in displ divisions)";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.label9);
            this.TabPage3.Controls.Add(this.rattleTrapEnabled);
            this.TabPage3.Controls.Add(this.digitalFilterThresholdList);
            this.TabPage3.Controls.Add(this.digitalFilter3);
            this.TabPage3.Controls.Add(this.digitalFilter2);
            this.TabPage3.Controls.Add(this.digitalFilter1);
            this.TabPage3.Controls.Add(this.label34);
            this.TabPage3.Controls.Add(this.label33);
            this.TabPage3.Controls.Add(this.label32);
            this.TabPage3.Controls.Add(this.label27);
            this.TabPage3.Controls.Add(this.abFilterThreshold);
            this.TabPage3.Controls.Add(this.label69);
            this.TabPage3.Controls.Add(this.abSensitivity);
            this.TabPage3.Controls.Add(this.label70);
            this.TabPage3.Controls.Add(this.label68);
            this.TabPage3.Controls.Add(this.cbDigitalFilter);
            this.TabPage3.Controls.Add(this.label26);
            this.TabPage3.Controls.Add(this.txtDampingTime);
            this.TabPage3.Controls.Add(this.label67);
            this.TabPage3.Controls.Add(this.sampleRateList);
            this.TabPage3.Controls.Add(this.label37);
            this.TabPage3.Controls.Add(this.label36);
            this.TabPage3.Controls.Add(this.digitalFilterSensitivityList);
            this.TabPage3.Controls.Add(this.label35);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(476, 394);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Filtering";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(24, 73);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(138, 21);
            this.label9.TabIndex = 47;
            this.label9.Text = "Damping Filter";
            // 
            // rattleTrapEnabled
            // 
            this.rattleTrapEnabled.BackColor = System.Drawing.Color.Transparent;
            this.rattleTrapEnabled.Location = new System.Drawing.Point(44, 362);
            this.rattleTrapEnabled.Name = "rattleTrapEnabled";
            this.rattleTrapEnabled.Size = new System.Drawing.Size(184, 16);
            this.rattleTrapEnabled.TabIndex = 46;
            this.rattleTrapEnabled.Text = "RattleTrap Enabled";
            this.rattleTrapEnabled.UseVisualStyleBackColor = false;
            this.rattleTrapEnabled.CheckedChanged += new System.EventHandler(this.rattleTrapEnabled_CheckedChanged);
            // 
            // digitalFilterThresholdList
            // 
            this.digitalFilterThresholdList.IntegralHeight = false;
            this.digitalFilterThresholdList.Location = new System.Drawing.Point(269, 295);
            this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
            this.digitalFilterThresholdList.Size = new System.Drawing.Size(184, 56);
            this.digitalFilterThresholdList.TabIndex = 45;
            this.digitalFilterThresholdList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
            // 
            // digitalFilter3
            // 
            this.digitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter3.Location = new System.Drawing.Point(297, 244);
            this.digitalFilter3.Name = "digitalFilter3";
            this.digitalFilter3.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter3.TabIndex = 44;
            this.digitalFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // digitalFilter2
            // 
            this.digitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter2.Location = new System.Drawing.Point(168, 244);
            this.digitalFilter2.Name = "digitalFilter2";
            this.digitalFilter2.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter2.TabIndex = 43;
            this.digitalFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // digitalFilter1
            // 
            this.digitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter1.Location = new System.Drawing.Point(44, 244);
            this.digitalFilter1.Name = "digitalFilter1";
            this.digitalFilter1.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter1.TabIndex = 42;
            this.digitalFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Location = new System.Drawing.Point(294, 224);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(96, 16);
            this.label34.TabIndex = 41;
            this.label34.Text = "Stage Three";
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.Location = new System.Drawing.Point(168, 224);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(96, 16);
            this.label33.TabIndex = 40;
            this.label33.Text = "Stage Two";
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(41, 224);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(96, 16);
            this.label32.TabIndex = 39;
            this.label32.Text = "Stage One";
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label27.Location = new System.Drawing.Point(24, 204);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(184, 16);
            this.label27.TabIndex = 38;
            this.label27.Text = "Three Stage Filter";
            // 
            // abFilterThreshold
            // 
            this.abFilterThreshold.Location = new System.Drawing.Point(269, 164);
            this.abFilterThreshold.MaxLength = 7;
            this.abFilterThreshold.Name = "abFilterThreshold";
            this.abFilterThreshold.Size = new System.Drawing.Size(184, 21);
            this.abFilterThreshold.TabIndex = 37;
            this.abFilterThreshold.TextChanged += new System.EventHandler(this.abFilterThreshold_TextChanged);
            this.abFilterThreshold.Leave += new System.EventHandler(this.abFilterThreshold_Leave);
            // 
            // label69
            // 
            this.label69.BackColor = System.Drawing.Color.Transparent;
            this.label69.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label69.Location = new System.Drawing.Point(266, 145);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(184, 16);
            this.label69.TabIndex = 36;
            this.label69.Text = "Filter Threshold (Display Divisions)";
            // 
            // abSensitivity
            // 
            this.abSensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.abSensitivity.Location = new System.Drawing.Point(44, 164);
            this.abSensitivity.Name = "abSensitivity";
            this.abSensitivity.Size = new System.Drawing.Size(181, 21);
            this.abSensitivity.TabIndex = 35;
            this.abSensitivity.SelectedIndexChanged += new System.EventHandler(this.abSensitivity_SelectedIndexChanged);
            // 
            // label70
            // 
            this.label70.BackColor = System.Drawing.Color.Transparent;
            this.label70.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label70.Location = new System.Drawing.Point(41, 145);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(184, 16);
            this.label70.TabIndex = 34;
            this.label70.Text = "Filter Sensitivity";
            // 
            // label68
            // 
            this.label68.BackColor = System.Drawing.Color.Transparent;
            this.label68.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label68.Location = new System.Drawing.Point(24, 124);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(184, 16);
            this.label68.TabIndex = 33;
            this.label68.Text = "A-B Digital Filter";
            // 
            // cbDigitalFilter
            // 
            this.cbDigitalFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDigitalFilter.Location = new System.Drawing.Point(102, 39);
            this.cbDigitalFilter.Name = "cbDigitalFilter";
            this.cbDigitalFilter.Size = new System.Drawing.Size(217, 21);
            this.cbDigitalFilter.TabIndex = 32;
            this.cbDigitalFilter.SelectedIndexChanged += new System.EventHandler(this.cbDigitalFilter_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(24, 42);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(79, 18);
            this.label26.TabIndex = 31;
            this.label26.Text = "Filtering Type";
            // 
            // txtDampingTime
            // 
            this.txtDampingTime.Location = new System.Drawing.Point(318, 90);
            this.txtDampingTime.MaxLength = 7;
            this.txtDampingTime.Name = "txtDampingTime";
            this.txtDampingTime.Size = new System.Drawing.Size(83, 21);
            this.txtDampingTime.TabIndex = 30;
            this.txtDampingTime.TextChanged += new System.EventHandler(this.txtDampingTime_TextChanged);
            this.txtDampingTime.Leave += new System.EventHandler(this.txtDampingTime_Leave);
            // 
            // label67
            // 
            this.label67.BackColor = System.Drawing.Color.Transparent;
            this.label67.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label67.Location = new System.Drawing.Point(44, 93);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(275, 16);
            this.label67.TabIndex = 29;
            this.label67.Text = "Damping Time Constant  (1 - 2560 in 0.1 sec intervals)";
            // 
            // sampleRateList
            // 
            this.sampleRateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampleRateList.Location = new System.Drawing.Point(102, 7);
            this.sampleRateList.Name = "sampleRateList";
            this.sampleRateList.Size = new System.Drawing.Size(181, 21);
            this.sampleRateList.TabIndex = 18;
            this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(266, 276);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(184, 16);
            this.label37.TabIndex = 10;
            this.label37.Text = "Digital Filter Threshold";
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(24, 10);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(184, 16);
            this.label36.TabIndex = 12;
            this.label36.Text = "Sample Rate";
            // 
            // digitalFilterSensitivityList
            // 
            this.digitalFilterSensitivityList.Location = new System.Drawing.Point(44, 295);
            this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
            this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 56);
            this.digitalFilterSensitivityList.TabIndex = 9;
            this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(41, 276);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 16);
            this.label35.TabIndex = 8;
            this.label35.Text = "Digital Filter Sensitivity";
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.tabFormatting);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 394);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Formatting";
            this.TabPage2.UseVisualStyleBackColor = true;
            this.TabPage2.Visible = false;
            // 
            // tabFormatting
            // 
            this.tabFormatting.Controls.Add(this.TabPage4);
            this.tabFormatting.Controls.Add(this.TabPage5);
            this.tabFormatting.ItemSize = new System.Drawing.Size(48, 18);
            this.tabFormatting.Location = new System.Drawing.Point(32, 24);
            this.tabFormatting.Name = "tabFormatting";
            this.tabFormatting.SelectedIndex = 0;
            this.tabFormatting.Size = new System.Drawing.Size(416, 344);
            this.tabFormatting.TabIndex = 0;
            // 
            // TabPage4
            // 
            this.TabPage4.BackColor = System.Drawing.Color.Transparent;
            this.TabPage4.Controls.Add(this.lstPriUnits);
            this.TabPage4.Controls.Add(this.lstPriDspDiv);
            this.TabPage4.Controls.Add(this.lstPriDecPoint);
            this.TabPage4.Controls.Add(this.Label3);
            this.TabPage4.Controls.Add(this.Label2);
            this.TabPage4.Controls.Add(this.Label1);
            this.TabPage4.Location = new System.Drawing.Point(4, 22);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Size = new System.Drawing.Size(408, 318);
            this.TabPage4.TabIndex = 0;
            this.TabPage4.Text = "Primary";
            this.TabPage4.UseVisualStyleBackColor = true;
            // 
            // lstPriUnits
            // 
            this.lstPriUnits.Location = new System.Drawing.Point(221, 57);
            this.lstPriUnits.Name = "lstPriUnits";
            this.lstPriUnits.Size = new System.Drawing.Size(152, 95);
            this.lstPriUnits.TabIndex = 15;
            this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
            // 
            // lstPriDspDiv
            // 
            this.lstPriDspDiv.Location = new System.Drawing.Point(29, 181);
            this.lstPriDspDiv.Name = "lstPriDspDiv";
            this.lstPriDspDiv.Size = new System.Drawing.Size(152, 56);
            this.lstPriDspDiv.TabIndex = 7;
            this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
            // 
            // lstPriDecPoint
            // 
            this.lstPriDecPoint.Location = new System.Drawing.Point(29, 57);
            this.lstPriDecPoint.Name = "lstPriDecPoint";
            this.lstPriDecPoint.Size = new System.Drawing.Size(152, 95);
            this.lstPriDecPoint.TabIndex = 2;
            this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(221, 41);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(152, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Units";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(26, 163);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(152, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Display Division";
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(29, 41);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(152, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Decimal &Point";
            // 
            // TabPage5
            // 
            this.TabPage5.BackColor = System.Drawing.Color.Transparent;
            this.TabPage5.Controls.Add(this.secUnitsEnabled);
            this.TabPage5.Controls.Add(this.secondaryUnitsList);
            this.TabPage5.Controls.Add(this.secondaryDisplayDivisionList);
            this.TabPage5.Controls.Add(this.secondaryDecimalPointList);
            this.TabPage5.Controls.Add(this.label5);
            this.TabPage5.Controls.Add(this.label6);
            this.TabPage5.Controls.Add(this.label10);
            this.TabPage5.Location = new System.Drawing.Point(4, 22);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Size = new System.Drawing.Size(408, 318);
            this.TabPage5.TabIndex = 1;
            this.TabPage5.Text = "Secondary";
            this.TabPage5.UseVisualStyleBackColor = true;
            this.TabPage5.Visible = false;
            // 
            // secUnitsEnabled
            // 
            this.secUnitsEnabled.AutoSize = true;
            this.secUnitsEnabled.Location = new System.Drawing.Point(32, 17);
            this.secUnitsEnabled.Name = "secUnitsEnabled";
            this.secUnitsEnabled.Size = new System.Drawing.Size(145, 17);
            this.secUnitsEnabled.TabIndex = 24;
            this.secUnitsEnabled.Text = "Secondary Units Enabled";
            this.secUnitsEnabled.UseVisualStyleBackColor = true;
            this.secUnitsEnabled.CheckedChanged += new System.EventHandler(this.secUnitsEnabled_CheckedChanged);
            // 
            // secondaryUnitsList
            // 
            this.secondaryUnitsList.Location = new System.Drawing.Point(221, 60);
            this.secondaryUnitsList.Name = "secondaryUnitsList";
            this.secondaryUnitsList.Size = new System.Drawing.Size(152, 56);
            this.secondaryUnitsList.TabIndex = 21;
            this.secondaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.secondaryUnitsList_SelectedIndexChanged);
            // 
            // secondaryDisplayDivisionList
            // 
            this.secondaryDisplayDivisionList.Location = new System.Drawing.Point(32, 187);
            this.secondaryDisplayDivisionList.Name = "secondaryDisplayDivisionList";
            this.secondaryDisplayDivisionList.Size = new System.Drawing.Size(152, 56);
            this.secondaryDisplayDivisionList.TabIndex = 20;
            this.secondaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.secondaryDisplayDivisionList_SelectedIndexChanged);
            // 
            // secondaryDecimalPointList
            // 
            this.secondaryDecimalPointList.Location = new System.Drawing.Point(32, 60);
            this.secondaryDecimalPointList.Name = "secondaryDecimalPointList";
            this.secondaryDecimalPointList.Size = new System.Drawing.Size(152, 95);
            this.secondaryDecimalPointList.TabIndex = 17;
            this.secondaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.secondaryDecimalPointList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(221, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(152, 16);
            this.label5.TabIndex = 19;
            this.label5.Text = "&Units";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(29, 168);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(152, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "&Display Division";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(29, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(152, 16);
            this.label10.TabIndex = 16;
            this.label10.Text = "Decimal &Point";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.zeroReference);
            this.tabPage8.Controls.Add(this.label66);
            this.tabPage8.Controls.Add(this.linearPanel);
            this.tabPage8.Controls.Add(this.wVal);
            this.tabPage8.Controls.Add(this.label40);
            this.tabPage8.Controls.Add(this.wSpan);
            this.tabPage8.Controls.Add(this.label39);
            this.tabPage8.Controls.Add(this.wZero);
            this.tabPage8.Controls.Add(this.label38);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(476, 394);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Calibration";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // zeroReference
            // 
            this.zeroReference.Location = new System.Drawing.Point(264, 80);
            this.zeroReference.Name = "zeroReference";
            this.zeroReference.ReadOnly = true;
            this.zeroReference.Size = new System.Drawing.Size(184, 21);
            this.zeroReference.TabIndex = 52;
            this.zeroReference.TextChanged += new System.EventHandler(this.zeroReference_TextChanged);
            this.zeroReference.Leave += new System.EventHandler(this.zeroReference_Leave);
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.Location = new System.Drawing.Point(264, 64);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(184, 16);
            this.label66.TabIndex = 51;
            this.label66.Text = "Zero Reference";
            // 
            // linearPanel
            // 
            this.linearPanel.BackColor = System.Drawing.Color.Transparent;
            this.linearPanel.Controls.Add(this.label42);
            this.linearPanel.Controls.Add(this.label41);
            this.linearPanel.Controls.Add(this.separatorLine1);
            this.linearPanel.Controls.Add(this.linWeight4);
            this.linearPanel.Controls.Add(this.linCount4);
            this.linearPanel.Controls.Add(this.linWeight3);
            this.linearPanel.Controls.Add(this.linCount3);
            this.linearPanel.Controls.Add(this.linWeight2);
            this.linearPanel.Controls.Add(this.linCount2);
            this.linearPanel.Controls.Add(this.linCount1);
            this.linearPanel.Controls.Add(this.linWeight1);
            this.linearPanel.Controls.Add(this.label48);
            this.linearPanel.Controls.Add(this.label47);
            this.linearPanel.Controls.Add(this.label46);
            this.linearPanel.Controls.Add(this.label45);
            this.linearPanel.Controls.Add(this.label44);
            this.linearPanel.Controls.Add(this.label43);
            this.linearPanel.Location = new System.Drawing.Point(8, 128);
            this.linearPanel.Name = "linearPanel";
            this.linearPanel.Size = new System.Drawing.Size(456, 184);
            this.linearPanel.TabIndex = 50;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(24, 40);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(48, 16);
            this.label42.TabIndex = 31;
            this.label42.Text = "Points";
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(16, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(112, 16);
            this.label41.TabIndex = 30;
            this.label41.Text = "Linear Calibration";
            // 
            // separatorLine1
            // 
            this.separatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.separatorLine1.Location = new System.Drawing.Point(152, 16);
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.Size = new System.Drawing.Size(296, 8);
            this.separatorLine1.TabIndex = 49;
            // 
            // linWeight4
            // 
            this.linWeight4.Location = new System.Drawing.Point(136, 144);
            this.linWeight4.Name = "linWeight4";
            this.linWeight4.ReadOnly = true;
            this.linWeight4.Size = new System.Drawing.Size(96, 21);
            this.linWeight4.TabIndex = 46;
            // 
            // linCount4
            // 
            this.linCount4.Location = new System.Drawing.Point(248, 144);
            this.linCount4.Name = "linCount4";
            this.linCount4.ReadOnly = true;
            this.linCount4.Size = new System.Drawing.Size(96, 21);
            this.linCount4.TabIndex = 45;
            // 
            // linWeight3
            // 
            this.linWeight3.Location = new System.Drawing.Point(136, 120);
            this.linWeight3.Name = "linWeight3";
            this.linWeight3.ReadOnly = true;
            this.linWeight3.Size = new System.Drawing.Size(96, 21);
            this.linWeight3.TabIndex = 44;
            // 
            // linCount3
            // 
            this.linCount3.Location = new System.Drawing.Point(248, 120);
            this.linCount3.Name = "linCount3";
            this.linCount3.ReadOnly = true;
            this.linCount3.Size = new System.Drawing.Size(96, 21);
            this.linCount3.TabIndex = 43;
            // 
            // linWeight2
            // 
            this.linWeight2.Location = new System.Drawing.Point(136, 96);
            this.linWeight2.Name = "linWeight2";
            this.linWeight2.ReadOnly = true;
            this.linWeight2.Size = new System.Drawing.Size(96, 21);
            this.linWeight2.TabIndex = 42;
            // 
            // linCount2
            // 
            this.linCount2.Location = new System.Drawing.Point(248, 96);
            this.linCount2.Name = "linCount2";
            this.linCount2.ReadOnly = true;
            this.linCount2.Size = new System.Drawing.Size(96, 21);
            this.linCount2.TabIndex = 41;
            // 
            // linCount1
            // 
            this.linCount1.Location = new System.Drawing.Point(248, 72);
            this.linCount1.Name = "linCount1";
            this.linCount1.ReadOnly = true;
            this.linCount1.Size = new System.Drawing.Size(96, 21);
            this.linCount1.TabIndex = 40;
            // 
            // linWeight1
            // 
            this.linWeight1.Location = new System.Drawing.Point(136, 72);
            this.linWeight1.Name = "linWeight1";
            this.linWeight1.ReadOnly = true;
            this.linWeight1.Size = new System.Drawing.Size(96, 21);
            this.linWeight1.TabIndex = 39;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(24, 144);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(48, 16);
            this.label48.TabIndex = 37;
            this.label48.Text = "4";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(24, 120);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(48, 16);
            this.label47.TabIndex = 36;
            this.label47.Text = "3";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(24, 96);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(48, 16);
            this.label46.TabIndex = 35;
            this.label46.Text = "2";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(24, 72);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(48, 16);
            this.label45.TabIndex = 34;
            this.label45.Text = "1";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(248, 40);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 16);
            this.label44.TabIndex = 33;
            this.label44.Text = "Count";
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(136, 40);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(48, 16);
            this.label43.TabIndex = 32;
            this.label43.Text = "Weight";
            // 
            // wVal
            // 
            this.wVal.Location = new System.Drawing.Point(24, 80);
            this.wVal.Name = "wVal";
            this.wVal.ReadOnly = true;
            this.wVal.Size = new System.Drawing.Size(184, 21);
            this.wVal.TabIndex = 29;
            this.wVal.TextChanged += new System.EventHandler(this.wVal_TextChanged);
            this.wVal.Leave += new System.EventHandler(this.wVal_Leave);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(24, 64);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(184, 16);
            this.label40.TabIndex = 28;
            this.label40.Text = "Weight Value";
            // 
            // wSpan
            // 
            this.wSpan.Location = new System.Drawing.Point(264, 32);
            this.wSpan.Name = "wSpan";
            this.wSpan.ReadOnly = true;
            this.wSpan.Size = new System.Drawing.Size(184, 21);
            this.wSpan.TabIndex = 27;
            this.wSpan.TextChanged += new System.EventHandler(this.wSpan_TextChanged);
            this.wSpan.Leave += new System.EventHandler(this.wSpan_Leave);
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(264, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(184, 16);
            this.label39.TabIndex = 26;
            this.label39.Text = "Weight Span";
            // 
            // wZero
            // 
            this.wZero.Location = new System.Drawing.Point(24, 32);
            this.wZero.Name = "wZero";
            this.wZero.ReadOnly = true;
            this.wZero.Size = new System.Drawing.Size(184, 21);
            this.wZero.TabIndex = 25;
            this.wZero.TextChanged += new System.EventHandler(this.wZero_TextChanged);
            this.wZero.Leave += new System.EventHandler(this.wZero_Leave);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(24, 16);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(184, 16);
            this.label38.TabIndex = 0;
            this.label38.Text = "Weight Zero";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.dateOfMaxWeighment);
            this.tabPage7.Controls.Add(this.label53);
            this.tabPage7.Controls.Add(this.maxWeighment);
            this.tabPage7.Controls.Add(this.label52);
            this.tabPage7.Controls.Add(this.numberOfWeighments);
            this.tabPage7.Controls.Add(this.label51);
            this.tabPage7.Controls.Add(this.weighmentThreshold);
            this.tabPage7.Controls.Add(this.label50);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(476, 394);
            this.tabPage7.TabIndex = 4;
            this.tabPage7.Text = "Maintenance";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // dateOfMaxWeighment
            // 
            this.dateOfMaxWeighment.Location = new System.Drawing.Point(262, 157);
            this.dateOfMaxWeighment.Name = "dateOfMaxWeighment";
            this.dateOfMaxWeighment.ReadOnly = true;
            this.dateOfMaxWeighment.Size = new System.Drawing.Size(184, 21);
            this.dateOfMaxWeighment.TabIndex = 47;
            // 
            // label53
            // 
            this.label53.BackColor = System.Drawing.Color.Transparent;
            this.label53.Location = new System.Drawing.Point(259, 138);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(184, 16);
            this.label53.TabIndex = 46;
            this.label53.Text = "Date of Maximum Weighment";
            // 
            // maxWeighment
            // 
            this.maxWeighment.Location = new System.Drawing.Point(262, 96);
            this.maxWeighment.Name = "maxWeighment";
            this.maxWeighment.ReadOnly = true;
            this.maxWeighment.Size = new System.Drawing.Size(184, 21);
            this.maxWeighment.TabIndex = 45;
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.Location = new System.Drawing.Point(259, 77);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(184, 16);
            this.label52.TabIndex = 44;
            this.label52.Text = "Maximum Weighment";
            // 
            // numberOfWeighments
            // 
            this.numberOfWeighments.Location = new System.Drawing.Point(262, 36);
            this.numberOfWeighments.Name = "numberOfWeighments";
            this.numberOfWeighments.ReadOnly = true;
            this.numberOfWeighments.Size = new System.Drawing.Size(184, 21);
            this.numberOfWeighments.TabIndex = 43;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Location = new System.Drawing.Point(259, 17);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(184, 16);
            this.label51.TabIndex = 42;
            this.label51.Text = "Number of Weighments";
            // 
            // weighmentThreshold
            // 
            this.weighmentThreshold.Location = new System.Drawing.Point(29, 36);
            this.weighmentThreshold.Name = "weighmentThreshold";
            this.weighmentThreshold.Size = new System.Drawing.Size(184, 21);
            this.weighmentThreshold.TabIndex = 28;
            this.weighmentThreshold.TextChanged += new System.EventHandler(this.weighmentThreshold_TextChanged);
            this.weighmentThreshold.Leave += new System.EventHandler(this.weighmentThreshold_Leave);
            // 
            // label50
            // 
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Location = new System.Drawing.Point(26, 17);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(195, 16);
            this.label50.TabIndex = 27;
            this.label50.Text = "Weighment Threshold  (0 - 9999999.0)";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.tertiaryMultiplierTextBox);
            this.tabPage6.Controls.Add(this.label54);
            this.tabPage6.Controls.Add(this.lstTerWgtSep);
            this.tabPage6.Controls.Add(this.label31);
            this.tabPage6.Controls.Add(this.tertiaryCustomUnitsTextBox);
            this.tabPage6.Controls.Add(this.tertiaryUnitsList);
            this.tabPage6.Controls.Add(this.label30);
            this.tabPage6.Controls.Add(this.label29);
            this.tabPage6.Controls.Add(this.terUnitsEnabled);
            this.tabPage6.Controls.Add(this.tertiaryDisplayDivisionList);
            this.tabPage6.Controls.Add(this.tertiaryDecimalPointList);
            this.tabPage6.Controls.Add(this.label15);
            this.tabPage6.Controls.Add(this.label17);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(408, 318);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "Tertiary";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tertiaryMultiplierTextBox
            // 
            this.tertiaryMultiplierTextBox.Location = new System.Drawing.Point(215, 265);
            this.tertiaryMultiplierTextBox.MaxLength = 7;
            this.tertiaryMultiplierTextBox.Name = "tertiaryMultiplierTextBox";
            this.tertiaryMultiplierTextBox.Size = new System.Drawing.Size(152, 20);
            this.tertiaryMultiplierTextBox.TabIndex = 35;
            this.tertiaryMultiplierTextBox.TextChanged += new System.EventHandler(this.tertiaryMultiplierTextBox_TextChanged);
            // 
            // label54
            // 
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label54.Location = new System.Drawing.Point(215, 248);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(152, 16);
            this.label54.TabIndex = 34;
            this.label54.Text = "Multiplier";
            // 
            // lstTerWgtSep
            // 
            this.lstTerWgtSep.Location = new System.Drawing.Point(218, 193);
            this.lstTerWgtSep.Name = "lstTerWgtSep";
            this.lstTerWgtSep.Size = new System.Drawing.Size(152, 43);
            this.lstTerWgtSep.TabIndex = 33;
            this.lstTerWgtSep.SelectedIndexChanged += new System.EventHandler(this.lstTerWgtSep_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label31.Location = new System.Drawing.Point(218, 176);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(152, 16);
            this.label31.TabIndex = 32;
            this.label31.Text = "Weight Separator";
            // 
            // tertiaryCustomUnitsTextBox
            // 
            this.tertiaryCustomUnitsTextBox.Location = new System.Drawing.Point(221, 144);
            this.tertiaryCustomUnitsTextBox.MaxLength = 7;
            this.tertiaryCustomUnitsTextBox.Name = "tertiaryCustomUnitsTextBox";
            this.tertiaryCustomUnitsTextBox.Size = new System.Drawing.Size(152, 20);
            this.tertiaryCustomUnitsTextBox.TabIndex = 31;
            this.tertiaryCustomUnitsTextBox.TextChanged += new System.EventHandler(this.tertiaryCustomUnitsTextBox_TextChanged);
            this.tertiaryCustomUnitsTextBox.Leave += new System.EventHandler(this.tertiaryCustomUnitsTextBox_Leave);
            // 
            // tertiaryUnitsList
            // 
            this.tertiaryUnitsList.Location = new System.Drawing.Point(221, 59);
            this.tertiaryUnitsList.Name = "tertiaryUnitsList";
            this.tertiaryUnitsList.Size = new System.Drawing.Size(152, 56);
            this.tertiaryUnitsList.TabIndex = 30;
            this.tertiaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.tertiaryUnitsList_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label30.Location = new System.Drawing.Point(218, 40);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(152, 16);
            this.label30.TabIndex = 29;
            this.label30.Text = "&Units";
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label29.Location = new System.Drawing.Point(218, 125);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(152, 19);
            this.label29.TabIndex = 28;
            this.label29.Text = "Custom Units";
            // 
            // terUnitsEnabled
            // 
            this.terUnitsEnabled.Location = new System.Drawing.Point(32, 17);
            this.terUnitsEnabled.Name = "terUnitsEnabled";
            this.terUnitsEnabled.Size = new System.Drawing.Size(145, 17);
            this.terUnitsEnabled.TabIndex = 27;
            this.terUnitsEnabled.Text = "Tertiary Units Enabled";
            this.terUnitsEnabled.UseVisualStyleBackColor = true;
            this.terUnitsEnabled.CheckedChanged += new System.EventHandler(this.terUnitsEnabled_CheckedChanged);
            // 
            // tertiaryDisplayDivisionList
            // 
            this.tertiaryDisplayDivisionList.Location = new System.Drawing.Point(32, 184);
            this.tertiaryDisplayDivisionList.Name = "tertiaryDisplayDivisionList";
            this.tertiaryDisplayDivisionList.Size = new System.Drawing.Size(152, 56);
            this.tertiaryDisplayDivisionList.TabIndex = 24;
            this.tertiaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDisplayDivisionList_SelectedIndexChanged);
            // 
            // tertiaryDecimalPointList
            // 
            this.tertiaryDecimalPointList.Location = new System.Drawing.Point(32, 59);
            this.tertiaryDecimalPointList.Name = "tertiaryDecimalPointList";
            this.tertiaryDecimalPointList.Size = new System.Drawing.Size(152, 95);
            this.tertiaryDecimalPointList.TabIndex = 22;
            this.tertiaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDecimalPointList_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(29, 165);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(152, 16);
            this.label15.TabIndex = 23;
            this.label15.Text = "&Display Division";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(29, 40);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(152, 16);
            this.label17.TabIndex = 21;
            this.label17.Text = "Decimal &Point";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.mrmiUnitsComboBox);
            this.tabPage9.Controls.Add(this.wgtSepComboBox);
            this.tabPage9.Controls.Add(this.label64);
            this.tabPage9.Controls.Add(this.label18);
            this.tabPage9.Controls.Add(this.splitList_orig);
            this.tabPage9.Controls.Add(this.highRangeDisplayDivList);
            this.tabPage9.Controls.Add(this.label63);
            this.tabPage9.Controls.Add(this.highRangeDecimalList);
            this.tabPage9.Controls.Add(this.label62);
            this.tabPage9.Controls.Add(this.highRangeCapacity);
            this.tabPage9.Controls.Add(this.label59);
            this.tabPage9.Controls.Add(this.label58);
            this.tabPage9.Controls.Add(this.lowRangeDisplayDivList);
            this.tabPage9.Controls.Add(this.lowRangeDecimalList);
            this.tabPage9.Controls.Add(this.label22);
            this.tabPage9.Controls.Add(this.label60);
            this.tabPage9.Controls.Add(this.lowRangeCapacity);
            this.tabPage9.Controls.Add(this.label61);
            this.tabPage9.Controls.Add(this.midRangeDisplayDivList);
            this.tabPage9.Controls.Add(this.midRangeDecimalList);
            this.tabPage9.Controls.Add(this.label55);
            this.tabPage9.Controls.Add(this.label56);
            this.tabPage9.Controls.Add(this.midRangeCapacity);
            this.tabPage9.Controls.Add(this.label57);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(476, 394);
            this.tabPage9.TabIndex = 5;
            this.tabPage9.Text = "MRMI";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // mrmiUnitsComboBox
            // 
            this.mrmiUnitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mrmiUnitsComboBox.Location = new System.Drawing.Point(53, 342);
            this.mrmiUnitsComboBox.Name = "mrmiUnitsComboBox";
            this.mrmiUnitsComboBox.Size = new System.Drawing.Size(96, 21);
            this.mrmiUnitsComboBox.TabIndex = 69;
            this.mrmiUnitsComboBox.SelectedIndexChanged += new System.EventHandler(this.mrmiUnitsComboBox_SelectedIndexChanged);
            // 
            // wgtSepComboBox
            // 
            this.wgtSepComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wgtSepComboBox.Location = new System.Drawing.Point(298, 342);
            this.wgtSepComboBox.Name = "wgtSepComboBox";
            this.wgtSepComboBox.Size = new System.Drawing.Size(96, 21);
            this.wgtSepComboBox.TabIndex = 68;
            this.wgtSepComboBox.SelectedIndexChanged += new System.EventHandler(this.wgtSepComboBox_SelectedIndexChanged);
            // 
            // label64
            // 
            this.label64.BackColor = System.Drawing.Color.Transparent;
            this.label64.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label64.Location = new System.Drawing.Point(194, 342);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(98, 18);
            this.label64.TabIndex = 67;
            this.label64.Text = "Weight Separator";
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(11, 342);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(36, 18);
            this.label18.TabIndex = 65;
            this.label18.Text = "Units";
            // 
            // splitList_orig
            // 
            this.splitList_orig.Location = new System.Drawing.Point(14, 33);
            this.splitList_orig.Name = "splitList_orig";
            this.splitList_orig.Size = new System.Drawing.Size(184, 30);
            this.splitList_orig.TabIndex = 64;
            this.splitList_orig.SelectedIndexChanged += new System.EventHandler(this.splitList_SelectedIndexChanged);
            // 
            // highRangeDisplayDivList
            // 
            this.highRangeDisplayDivList.IntegralHeight = false;
            this.highRangeDisplayDivList.Location = new System.Drawing.Point(14, 262);
            this.highRangeDisplayDivList.Name = "highRangeDisplayDivList";
            this.highRangeDisplayDivList.Size = new System.Drawing.Size(122, 64);
            this.highRangeDisplayDivList.TabIndex = 63;
            this.highRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.highRangeDisplayDivList_SelectedIndexChanged);
            // 
            // label63
            // 
            this.label63.BackColor = System.Drawing.Color.Transparent;
            this.label63.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label63.Location = new System.Drawing.Point(11, 243);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(125, 16);
            this.label63.TabIndex = 62;
            this.label63.Text = "Range 3 &Display Division";
            // 
            // highRangeDecimalList
            // 
            this.highRangeDecimalList.IntegralHeight = false;
            this.highRangeDecimalList.Location = new System.Drawing.Point(14, 136);
            this.highRangeDecimalList.Name = "highRangeDecimalList";
            this.highRangeDecimalList.Size = new System.Drawing.Size(122, 104);
            this.highRangeDecimalList.TabIndex = 61;
            this.highRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.highRangeDecimalList_SelectedIndexChanged);
            // 
            // label62
            // 
            this.label62.BackColor = System.Drawing.Color.Transparent;
            this.label62.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label62.Location = new System.Drawing.Point(11, 117);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(113, 16);
            this.label62.TabIndex = 60;
            this.label62.Text = "Range 3 Decimal &Point";
            // 
            // highRangeCapacity
            // 
            this.highRangeCapacity.Location = new System.Drawing.Point(14, 94);
            this.highRangeCapacity.Name = "highRangeCapacity";
            this.highRangeCapacity.Size = new System.Drawing.Size(122, 20);
            this.highRangeCapacity.TabIndex = 59;
            this.highRangeCapacity.TextChanged += new System.EventHandler(this.highRangeCapacity_TextChanged);
            // 
            // label59
            // 
            this.label59.BackColor = System.Drawing.Color.Transparent;
            this.label59.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label59.Location = new System.Drawing.Point(11, 76);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(125, 15);
            this.label59.TabIndex = 58;
            this.label59.Text = "Range 3 (High) Capacity";
            // 
            // label58
            // 
            this.label58.BackColor = System.Drawing.Color.Transparent;
            this.label58.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label58.Location = new System.Drawing.Point(11, 10);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(184, 16);
            this.label58.TabIndex = 57;
            this.label58.Text = "Multi-Range/Multi-Interval";
            // 
            // lowRangeDisplayDivList
            // 
            this.lowRangeDisplayDivList.IntegralHeight = false;
            this.lowRangeDisplayDivList.Location = new System.Drawing.Point(306, 263);
            this.lowRangeDisplayDivList.Name = "lowRangeDisplayDivList";
            this.lowRangeDisplayDivList.Size = new System.Drawing.Size(118, 64);
            this.lowRangeDisplayDivList.TabIndex = 49;
            this.lowRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.lowRangeDisplayDivList_SelectedIndexChanged);
            // 
            // lowRangeDecimalList
            // 
            this.lowRangeDecimalList.IntegralHeight = false;
            this.lowRangeDecimalList.Location = new System.Drawing.Point(306, 137);
            this.lowRangeDecimalList.Name = "lowRangeDecimalList";
            this.lowRangeDecimalList.Size = new System.Drawing.Size(118, 104);
            this.lowRangeDecimalList.TabIndex = 48;
            this.lowRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.lowRangeDecimalList_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(155, 243);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(124, 16);
            this.label22.TabIndex = 55;
            this.label22.Text = "Range 2 &Display Division";
            // 
            // label60
            // 
            this.label60.BackColor = System.Drawing.Color.Transparent;
            this.label60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label60.Location = new System.Drawing.Point(303, 118);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(121, 16);
            this.label60.TabIndex = 54;
            this.label60.Text = "Range 1 Decimal &Point";
            // 
            // lowRangeCapacity
            // 
            this.lowRangeCapacity.Location = new System.Drawing.Point(306, 94);
            this.lowRangeCapacity.Name = "lowRangeCapacity";
            this.lowRangeCapacity.Size = new System.Drawing.Size(118, 20);
            this.lowRangeCapacity.TabIndex = 47;
            this.lowRangeCapacity.TextChanged += new System.EventHandler(this.lowRangeCapacity_TextChanged);
            // 
            // label61
            // 
            this.label61.BackColor = System.Drawing.Color.Transparent;
            this.label61.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label61.Location = new System.Drawing.Point(303, 76);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(135, 15);
            this.label61.TabIndex = 53;
            this.label61.Text = "Range 1 (Low) Capacity";
            // 
            // midRangeDisplayDivList
            // 
            this.midRangeDisplayDivList.IntegralHeight = false;
            this.midRangeDisplayDivList.Location = new System.Drawing.Point(158, 262);
            this.midRangeDisplayDivList.Name = "midRangeDisplayDivList";
            this.midRangeDisplayDivList.Size = new System.Drawing.Size(121, 64);
            this.midRangeDisplayDivList.TabIndex = 46;
            this.midRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.midRangeDisplayDivList_SelectedIndexChanged);
            // 
            // midRangeDecimalList
            // 
            this.midRangeDecimalList.IntegralHeight = false;
            this.midRangeDecimalList.Location = new System.Drawing.Point(158, 137);
            this.midRangeDecimalList.Name = "midRangeDecimalList";
            this.midRangeDecimalList.Size = new System.Drawing.Size(121, 104);
            this.midRangeDecimalList.TabIndex = 45;
            this.midRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.midRangeDecimalList_SelectedIndexChanged);
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            this.label55.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label55.Location = new System.Drawing.Point(303, 244);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(135, 16);
            this.label55.TabIndex = 52;
            this.label55.Text = "Range 1 &Display Division";
            // 
            // label56
            // 
            this.label56.BackColor = System.Drawing.Color.Transparent;
            this.label56.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label56.Location = new System.Drawing.Point(155, 118);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(124, 16);
            this.label56.TabIndex = 51;
            this.label56.Text = "Range 2 Decimal &Point";
            // 
            // midRangeCapacity
            // 
            this.midRangeCapacity.Location = new System.Drawing.Point(158, 94);
            this.midRangeCapacity.Name = "midRangeCapacity";
            this.midRangeCapacity.Size = new System.Drawing.Size(121, 20);
            this.midRangeCapacity.TabIndex = 44;
            this.midRangeCapacity.TextChanged += new System.EventHandler(this.midRangeCapacity_TextChanged);
            // 
            // label57
            // 
            this.label57.BackColor = System.Drawing.Color.Transparent;
            this.label57.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label57.Location = new System.Drawing.Point(155, 76);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(124, 15);
            this.label57.TabIndex = 50;
            this.label57.Text = "Range 2 (Mid) Capacity";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // ScalesControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ScalesControl";
            this.Size = new System.Drawing.Size(656, 480);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.TabPage3.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.tabFormatting.ResumeLayout(false);
            this.TabPage4.ResumeLayout(false);
            this.TabPage5.ResumeLayout(false);
            this.TabPage5.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.linearPanel.ResumeLayout(false);
            this.linearPanel.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
