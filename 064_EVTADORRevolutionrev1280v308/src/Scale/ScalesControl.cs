/*
 * Hosts the per-scale settings editor for an indicator: a list of scales beside tabbed controls
 * that read and write keyed parameters of the selected ScaleData held in m_currentScale. Each
 * editing handler writes into that scale through its string indexer, with keys such as
 * "SC.PRI.UNITS", and most handlers first return while m_isLoading is set or no scale is selected,
 * so filling the controls does not write values back. Text boxes usually pair a TextChanged
 * handler, which passes the text to a typed setter, with a Leave handler that calls UpdateControl
 * with the same key. The sync, calibration, wizard, print and reload interfaces act on the
 * selected scale only. The tabs can also be swapped for a rich text box filled from the whole
 * scale collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using EVTADOR.Revolution.Library;
using Help = System.Windows.Forms.Help;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        /// <summary>
        /// Stored from the constructor argument; the scale collection below comes from the same
        /// indicator.
        /// </summary>
        private readonly Indicator m_indicator;
        /// <summary>
        /// Scale collection of the indicator; its GetTextViewData supplies the text shown when the
        /// control switches to the text view.
        /// </summary>
        private readonly ScaleDataCollection m_scales;
        /// <summary>
        /// Created once in the constructor, which subscribes SettingsChanged to its event and
        /// copies its tile image settings to the title label.
        /// </summary>
        private readonly AppSettings m_settings;
        /// <summary>
        /// The scale being edited. Each editing handler reads or writes through it, and most return
        /// early while it is null, before any scale is selected.
        /// </summary>
        private ScaleData m_currentScale;
        /// <summary>
        /// While true, the guarded change handlers return without writing, so controls set from
        /// code are not treated as user edits.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// Exists only while the text view is shown: SetView creates it when leaving the graphics
        /// view and disposes it on the way back.
        /// </summary>
        private RichTextBox m_rtfTextView;

        internal ErrorProvider ErrorProvider1;
        internal Panel Panel1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        internal ListBox lstOverload;
        internal Label Label4;
        internal Label Label12;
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
        internal TabPage TabPage3;
        private Button btnWizard;
        private Button btnFilteringHelp;
        private HelpProvider helpProvider1;
        private Splitter splitter1;
        private ListView itemsList;
        private ColumnHeader itemNameColumn;
        private Panel tabPanel;
        private TabPage tabPage6;
        private Label label8;
        private Label label22;
        private ListBox lstRocDecimal;
        private ImageList imageList1;
        private TextBox zeroTrackBand;
        private TextBox zeroRange;
        private TextBox motionBand;
        private TextBox standstillTime;
        internal Label label11;
        private CheckBox accumulator;
        private CheckBox scaleVisible;
        internal ListBox tareFunctionList;
        internal Label label23;
        internal ListBox powerUpModeList;
        internal Label label24;
        private TabPage tabPage7;
        internal Label label28;
        internal Label label29;
        internal Label label30;
        internal Label label31;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private Label label32;
        private Label label33;
        private Label label34;
        private ComboBox digitalFilter1;
        private ComboBox digitalFilter2;
        private ComboBox digitalFilter3;
        internal Label label35;
        internal Label label36;
        internal Label label37;
        internal ListBox digitalFilterSensitivityList;
        internal ListBox sampleRateList1;
        internal ListBox digitalFilterThresholdList;
        private CheckBox rattleTrapEnabled;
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
        /// <summary>
        /// The four weight and count box pairs form linearization rows; a blank or zero count in
        /// one row disables the rows after it.
        /// </summary>
        private TextBox linWeight1;
        private TextBox linCount1;
        private TextBox linWeight2;
        private TextBox linCount2;
        private TextBox linWeight3;
        private TextBox linCount3;
        private TextBox linWeight4;
        private TextBox linCount4;
        private SeparatorLine seperatorLine1;
        private TextBox weighmentThreshold;
        private Label label50;
        private TextBox numberOfWeighments;
        private Label label51;
        private TextBox maxWeighment;
        private Label label52;
        private TextBox dateOfMaxWeighment;
        private Label label53;
        private TabPage tabPage10;
        internal ListBox analogInputRangeList;
        internal Label label54;
        private TextBox rocInterval;
        private ListBox rocUnitsList;
        private Label label57;
        internal ListBox lstTerUnits;
        internal ListBox lstTerDspDiv;
        internal ListBox lstTerDecPoint;
        internal TextBox txtTerMultiplier;
        internal Button btnSelectTerMultiplier;
        private ContextMenu scaleListContext;
        private MenuItem configureScaleTypeMenuItem;
        private Panel linearPanel;
        internal ListBox peakHoldList;
        internal Label label62;
        private TextBox aliasTextbox;
        internal Label label19;
        internal TextBox txtCapacity;
        internal Label Label13;
        private TabPage tabPage11;
        internal TextBox cUnits3;
        internal Label label20;
        internal TextBox cUnits2;
        internal Label label9;
        internal TextBox cUnits1;
        internal Label label25;
        internal TabPage TabPage5;
        internal Button btnSelectSecMultiplier;
        internal TextBox txtSecMultiplier;
        internal Label Label18;
        internal ListBox lstSecUnits;
        internal ListBox lstSecDspDiv;
        internal ListBox lstSecDecPoint;
        internal Label Label5;
        internal Label Label6;
        internal Label Label17;
        private TabPage tabPage12;
        private ComboBox cbDigitalFilter;
        internal Label label66;
        internal TextBox txtDampingTime;
        internal Label label67;
        private ComboBox sampleRateList;
        internal TextBox abFilterThreshold;
        internal Label label69;
        private ComboBox abSensitivity;
        internal Label label70;
        private TextBox initialZeroRange;
        internal Label label71;
        private TextBox minPrintWeight;
        internal Label label72;
        private CheckBox priUnitsEnabled;
        private CheckBox secUnitsEnabled;
        private CheckBox terUnitsEnabled;
        private IContainer components;
        private ComboBox informatList;
        internal Label label73;
        private TabPage tabPage13;
        private TabControl tabDigitalLoadCell;
        private TabPage tabPage14;
        private Label label15;
        private Label label10;
        private TabPage tabPage16;
        private TabControl tabDlcDiagnostics;
        private TabPage tabPage17;
        private TabPage tabPage18;
        private TabPage tabPage19;
        private TabPage tabPage20;
        private Label label74;
        private ComboBox diaZRefEnabled;
        private Label label75;
        private Label label76;
        private Label label77;
        private ComboBox simulatedCell;
        /// <summary>
        /// Multi-select list whose item index i stands for cell number i + 1 when SC.NCELLS is
        /// built from the selection.
        /// </summary>
        private ListBox availableCellsList;
        internal TextBox diaZRefTime;
        internal TextBox diaZRefThreshold;
        internal TextBox diaZRefRange;
        internal TextBox diaDriftTime;
        internal TextBox diaDriftThreshold;
        internal TextBox diaDriftRange;
        private Label label55;
        private Label label56;
        private Label label59;
        private Label label63;
        private ComboBox diaDriftEnabled;
        internal TextBox diaNoiseTime;
        internal TextBox diaNoiseThreshold;
        private Label label64;
        private Label label65;
        private Label label79;
        private ComboBox diaNoiseEnabled;
        internal TextBox diaBalanceThreshold;
        internal TextBox diaBalanceRange;
        private Label label80;
        private Label label81;
        private Label label82;
        private ComboBox diaBalanceEnabled;
        private Label label78;
        private ComboBox totalScaleSumInternal;
        internal Label label84;
        private ComboBox totalScaleMatchSource;
        internal Label label83;
        private ToolTip toolTip1;
        private Panel panel_Averaging;
        internal Label label85;
        private Panel panel_Adaptive;
        internal Label label68;
        private GroupBox groupBox_RangeLow;
        internal ListBox lowRangeDecimalList;
        internal Label label7;
        internal Label label61;
        internal ListBox lowRangeDisplayDivList;
        internal TextBox lowRangeCapacity;
        internal Label label60;
        private GroupBox groupBox_RangeMid;
        internal ListBox midRangeDecimalList;
        internal Label label21;
        internal TextBox midRangeCapacity;
        internal Label label26;
        internal Label label27;
        internal ListBox midRangeDisplayDivList;
        internal Label label49;
        internal ListBox multiRangeList;
        internal Label label58;
        private RadioButton radioButton_MRMI_3Range;
        private RadioButton radioButton_MRMI_2Range;
        internal Label label86;

        #region IChildView Members

        /// <summary>
        /// Switches between the tabbed editor and a text dump of the scales. Only the
        /// ControllerGraphics value shows the tabs; any other view type shows the text box.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so removing or adding the text box and toggling the tabs cause
            // one layout pass, at ResumeLayout(true).
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                // The text box is disposed rather than hidden, so the next switch to the text view
                // rebuilds it with fresh text from the scales.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                // If the text view already exists nothing changes, so its text stays as it was
                // when the box was first built.
                if (m_rtfTextView == null)
                {
                    // Fill docking lets the text box take the whole of tabPanel while the tab
                    // control is hidden.
                    m_rtfTextView = new RichTextBox
                    {
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.Fixed3D,
                        BackColor = SystemColors.Window,
                        Text = m_scales.GetTextViewData()
                    };
                    tabPanel.Controls.Add(m_rtfTextView);
                    tabSections.Visible = false;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }
        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Resets the selected scale first, then LoadData repopulates the controls from it. The
        /// cast means the scale object itself must implement IReloadDefaults.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_currentScale).ReloadDefaults();
            LoadData();
        }
        #endregion

        #region IClipboard Members

        /// <summary>
        /// Copy and Cut act only on a focused text box with a non-empty selection, so an empty
        /// selection leaves the clipboard unchanged.
        /// </summary>
        void IClipboard.Copy()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null && textBox.SelectionLength > 0)
            {
                textBox.Copy();
            }
        }

        void IClipboard.Cut()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null && textBox.SelectionLength > 0)
            {
                textBox.Cut();
            }
        }

        /// <summary>
        /// Paste needs both a focused text box and text on the clipboard; other clipboard formats
        /// are ignored.
        /// </summary>
        void IClipboard.Paste()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null)
            {
                IDataObject clipboardData = Clipboard.GetDataObject();
                if (clipboardData != null && clipboardData.GetDataPresent(DataFormats.Text))
                {
                    textBox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null && textBox.CanUndo)
            {
                textBox.Undo();
            }
        }

        /// <summary>
        /// A focused control that is not a text box, and an empty selection, both yield 0 through
        /// the null-conditional chain, so the result is false.
        /// </summary>
        bool IClipboard.CanCopy => ((ActiveControl as TextBoxBase)?.SelectionLength ?? 0) > 0;

        bool IClipboard.CanCut => ((ActiveControl as TextBoxBase)?.SelectionLength ?? 0) > 0;

        /// <summary>
        /// Looks only at the clipboard, not at which control has focus, so it can be true while
        /// IClipboard.Paste would do nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject clipboardData = Clipboard.GetDataObject();
                return (clipboardData != null && clipboardData.GetDataPresent(DataFormats.Text));
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var textBox = ActiveControl as TextBoxBase;
                return (textBox != null && textBox.CanUndo);
            }
        }
        #endregion

        /// <summary>
        /// The indicator's FeatureFlags decide whether the DLC tab page stays, and its Scales
        /// collection feeds the scale list.
        /// </summary>
        public ScalesControl(Indicator indicator)
        {
            // Designer setup must run first, because the tab page removal and title label settings
            // below use controls it creates.
            InitializeComponent();

            //only load DLC tab if indicator has feature flag
            if (!indicator.FeatureFlags.Contains(Constants.DlcEnable))
                tabSections.Controls.Remove(tabPage13);

            // Load Settings;
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            // The title label takes its tile image and index from the settings object created just
            // above.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;


            m_indicator = indicator;
            m_scales = indicator.Scales;

            // Called last, once m_indicator and m_scales hold this indicator's data.
            LoadScalesList();
        }

        /// <summary>
        /// Passed as the error callback to the scale's SendToIndicator in
        /// IChildSync.SendToIndicator; it returns false for every command without looking at it.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        /// <summary>
        /// Delegates to the selected scale when it implements IChildPrint. Otherwise, including
        /// when no scale is selected, the result is an empty string.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string printData = string.Empty;

            if (m_currentScale is IChildPrint)
            {
                printData = ((IChildPrint)m_currentScale).GetPrintData(pc);
            }

            return printData;
        }

        /// <summary>
        /// Calibration is offered only for analog input and load cell scales; for any other type,
        /// or with no selection, the call does nothing.
        /// </summary>
        void ICalibration.Show(IIndicatorComm indicatorComm)
        {
            if (m_currentScale != null && (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.AnalogInput ||
                m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell))
            {
                // The wizard is modal and is disposed by the using block. Afterwards
                // LoadCalibrationControls reloads the calibration fields, whatever result the
                // dialog returned.
                using (var cal = new CalibrationWizardForm(indicatorComm, m_currentScale))
                {
                    cal.ShowDialog(this);
                }

                LoadCalibrationControls();
            }
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Reads only the currently selected scale. The list and all controls are then rebuilt,
            // since the read may change names or types shown in them, and the scale read is
            // selected again.
            var suffix = m_currentScale.CommandSuffix;
            // The suffix was captured before this read so the same scale can be found again by Tag
            // once LoadScalesList has rebuilt the items.
            m_currentScale.GetFromIndicator(indicatorComm, true);

            LoadScalesList();
            foreach (ListViewItem item in itemsList.Items)
            {
                // The static Equals compares the boxed tag by value and copes with items whose Tag
                // is null.
                if (Equals(item.Tag, suffix))
                {
                    itemsList.SelectedItems.Clear();
                    item.Selected = true;
                    break;
                }
            }
            // LoadData runs after reselection, so the controls show the scale that was just read.
            LoadData();

            // Returns true whether or not a list item matched the saved suffix.
            return true;
        }

        /// <summary>
        /// Sending has two steps: the scale's own parameters, then a KCOMMIT command. If the first
        /// step fails the method returns false and no commit is sent.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            if (!m_currentScale.SendToIndicator(indicatorComm, DownloadScreenErrHandler))
            {
                return false;
            }

            try
            {
                // The numeric arguments go to SendCommand unchanged, and its boolean result
                // becomes this method's result.
                return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                // Any exception from the commit is traced and reported in a message box instead of
                // propagating, and the method then returns false.
                Trace.WriteLine(ex);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }

            return false;
        }

        /// <summary>
        /// The wizard edits the selected scale; the controls are reloaded from it only when the
        /// dialog closes with OK.
        /// </summary>
        private void btnWizard_Click(object sender, System.EventArgs e)
        {
            using (var dialog = new ScaleWizardForm(m_currentScale))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadData();
                }
            }
        }

        /// <summary>
        /// The interface path follows btnWizard.Enabled, so the wizard opens only when the button
        /// itself could be clicked.
        /// </summary>
        void IScaleWizard.Show()
        {
            if (m_currentScale != null && btnWizard.Enabled)
            {
                btnWizard_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the filter.htm topic of the indicator's help file. Any exception is written to the
        /// trace output and is not shown to the user.
        /// </summary>
        private void btnFilteringHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                Help.ShowHelp(this, m_currentScale.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void itemsList_ItemActivate(object sender, System.EventArgs e)
        {
            // HACK: this fixes a seemingly Infragistics shortcoming where editing a grid cell does not properly commit changes.
            Invalidate();
        }

        private void configureScaleTypeMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowConfigureScale();
        }




        /// <summary>
        /// Changing primary units writes the list's displayed text, not its index, as the new
        /// value, then repopulates six control groups from the scale.
        /// </summary>
        private void lstPriUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ListBox listBox = sender as ListBox;
            if ((listBox != null))
            {
                m_currentScale["SC.PRI.UNITS"].Value = listBox.Text;
                // The reloads run after the write, so each group is filled from the scale with the
                // new units already in place.
                LoadFormattingControls();
                LoadMrmiControls();
                LoadAnalogInputControls();
                LoadGeneralControls();
                LoadFilteringControls();
                LoadMaintenanceControls();
            }
        }



        /// <summary>
        /// Unlike the primary units list, this writes SC.SEC.UNITS without reloading any other
        /// controls.
        /// </summary>
        private void lstSecUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ListBox listBox = sender as ListBox;
            if ((listBox != null))
            {
                m_currentScale["SC.SEC.UNITS"].Value = listBox.Text;
            }
        }



        /// <summary>
        /// Same pattern as the secondary units list, for SC.TER.UNITS.
        /// </summary>
        private void lstTerUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ListBox listBox = sender as ListBox;
            if ((listBox != null))
            {
                m_currentScale["SC.TER.UNITS"].Value = listBox.Text;
            }
        }






        /// <summary>
        /// Any exception thrown while assigning the alias is caught and shown as an Invalid Alias
        /// icon to the left of the box. A successful assignment clears the icon by setting an empty
        /// message.
        /// </summary>
        private void aliasTextbox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            try
            {
                m_currentScale["SC.ALIAS"].Value = aliasTextbox.Text;
                ErrorProvider1.SetError(aliasTextbox, String.Empty);
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(aliasTextbox, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(aliasTextbox, "Invalid Alias");
            }
        }

        /// <summary>
        /// On leaving, UpdateControl receives the SC.ALIAS key and the alias box.
        /// </summary>
        private void aliasTextbox_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.ALIAS", sender);
        }

        /// <summary>
        /// The three custom unit boxes each store their text as a string under their own SC.CUNITS
        /// key and call UpdateControl with that key on Leave.
        /// </summary>
        private void cUnits1_TextChanged(object sender, EventArgs e)
        {
            SetStringDataValue("SC.CUNITS1", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void cUnits1_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.CUNITS1", sender);
        }

        private void cUnits2_TextChanged(object sender, EventArgs e)
        {
            SetStringDataValue("SC.CUNITS2", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void cUnits2_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.CUNITS2", sender);
        }

        private void cUnits3_TextChanged(object sender, EventArgs e)
        {
            SetStringDataValue("SC.CUNITS3", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void cUnits3_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.CUNITS3", sender);
        }

        /// <summary>
        /// ScaleFormatMultiplier.Show gets the current multiplier and both unit names. An empty
        /// return means nothing was chosen, and the box is left as it was.
        /// </summary>
        private void btnSelectSecMultiplier_Click(object sender, System.EventArgs e)
        {
            string selection = ScaleFormatMultiplier.Show(this, txtSecMultiplier.Text, m_currentScale["SC.PRI.UNITS"].ToString(), m_currentScale["SC.SEC.UNITS"].ToString());
            if (selection != String.Empty)
            {
                // Assigning Text raises the box's TextChanged event when the text differs; Focus
                // then puts the cursor back in the box.
                txtSecMultiplier.Text = selection;
                txtSecMultiplier.Focus();
            }
        }

        private void btnSelectTerMultiplier_Click(object sender, System.EventArgs e)
        {
            string selection = ScaleFormatMultiplier.Show(this, txtTerMultiplier.Text, m_currentScale["SC.PRI.UNITS"].ToString(), m_currentScale["SC.TER.UNITS"].ToString());
            if (selection != String.Empty)
            {
                txtTerMultiplier.Text = selection;
                txtTerMultiplier.Focus();
            }
        }

        /// <summary>
        /// Changing the analog input type writes SC.ALGINTYPE and then runs the same six reloads as
        /// a change of primary units.
        /// </summary>
        private void analogInputRangeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ListBox listBox = sender as ListBox;
            if ((listBox != null))
            {
                m_currentScale["SC.ALGINTYPE"].Value = listBox.Text;
                LoadFormattingControls();
                LoadMrmiControls();
                LoadAnalogInputControls();
                LoadGeneralControls();
                LoadFilteringControls();
                LoadMaintenanceControls();
            }
        }





        /// <summary>
        /// The text is passed to SetDoubleDataValue, and on Leave UpdateControl gets the same
        /// SC.ZRANGE key.
        /// </summary>
        private void zeroRange_TextChanged(object sender, System.EventArgs e)
        {
            SetDoubleDataValue("SC.ZRANGE", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void zeroRange_Leave(object sender, System.EventArgs e)
        {
            UpdateControl("SC.ZRANGE", sender);
        }



        /// <summary>
        /// Standstill time also goes through the double setter, under SC.SSTIME.
        /// </summary>
        private void standstillTime_TextChanged(object sender, System.EventArgs e)
        {
            SetDoubleDataValue("SC.SSTIME", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void standstillTime_Leave(object sender, System.EventArgs e)
        {
            UpdateControl("SC.SSTIME", sender);
        }



        /// <summary>
        /// Writes the selected overload text to SC.OVERLOAD; no other controls are reloaded.
        /// </summary>
        private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ListBox listBox = sender as ListBox;
            if ((listBox != null))
            {
                m_currentScale["SC.OVERLOAD"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// After SC.FILTERCHAIN is written, only LoadFilteringControls runs, so only the filtering
        /// controls are repopulated.
        /// </summary>
        private void cbDigitalFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            m_currentScale["SC.FILTERCHAIN"].Value = cbDigitalFilter.Text;

            LoadFilteringControls();
        }



        private void abFilterThreshold_TextChanged(object sender, System.EventArgs e)
        {
            SetDoubleDataValue("SC.ABTHRESHOLD", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void abFilterThreshold_Leave(object sender, System.EventArgs e)
        {
            UpdateControl("SC.ABTHRESHOLD", sender);
        }

        /// <summary>
        /// Unlike most handlers here it does not test m_isLoading; it writes the combo text
        /// whenever a scale is selected.
        /// </summary>
        private void abSensitivity_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (m_currentScale == null)
                return;

            m_currentScale["SC.ABSENSITIVITY"].Value = abSensitivity.Text;
        }

        /// <summary>
        /// On leaving, the capacity box and SC.CAPACITY are handed to UpdateControl.
        /// </summary>
        private void txtCapacity_Leave(object sender, System.EventArgs e)
        {
            UpdateControl("SC.CAPACITY", sender);
        }





        /// <summary>
        /// The low range capacity is tied to SC.FIRST.CAPACITY; only this Leave handler refers to
        /// it here.
        /// </summary>
        private void lowRangeCapacity_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.FIRST.CAPACITY", sender);
        }


        /// <summary>
        /// The count is passed to the integer setter under SC.WGHSPERCHUTE, with the same key for
        /// UpdateControl on Leave.
        /// </summary>
        private void numberOfWeighings_TextChanged(object sender, EventArgs e)
        {
            SetIntDataValue("SC.WGHSPERCHUTE", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void numberOfWeighings_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.WGHSPERCHUTE", sender);
        }



        /// <summary>
        /// The mid range capacity is tied to SC.SECOND.CAPACITY through UpdateControl on Leave.
        /// </summary>
        private void midRangeCapacity_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.SECOND.CAPACITY", sender);
        }

        /// <summary>
        /// Maps the check box to the accumulator parameter's ON or OFF entry and stores that
        /// entry's readable text as the value.
        /// </summary>
        private void accumulator_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            // The cast requires this parameter to be a SerialCommandList, whose ParameterList
            // turns the raw ON and OFF tokens into display text.
            SerialCommandList accumulatorParam = (SerialCommandList)m_currentScale["SC.ACCUM"];

            // A checked box stores GetHumanReadable("ON") and an unchecked box stores
            // GetHumanReadable("OFF"), whatever text the list holds for each token.
            string accumulatorSetting = accumulator.Checked
                                            ? accumulatorParam.ParameterList.GetHumanReadable("ON")
                                            : accumulatorParam.ParameterList.GetHumanReadable("OFF");
            accumulatorParam.Value = accumulatorSetting;
        }





        /// <summary>
        /// Each filter stage writes through an indirection: the string value of FILTER1.NAME is the
        /// key of the parameter this stage edits, so the combo text goes to m_currentScale[that
        /// key] and not to FILTER1.NAME itself.
        /// </summary>
        private void digitalFilter1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ComboBox comboBox = sender as ComboBox;
            if ((comboBox != null))
            {
                m_currentScale[m_currentScale["FILTER1.NAME"].ToString()].Value = comboBox.Text;
            }
        }

        /// <summary>
        /// Same indirection as stage one, with FILTER2.NAME naming the target parameter.
        /// </summary>
        private void digitalFilter2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ComboBox comboBox = sender as ComboBox;
            if ((comboBox != null))
            {
                m_currentScale[m_currentScale["FILTER2.NAME"].ToString()].Value = comboBox.Text;
            }
        }

        /// <summary>
        /// Same indirection, with FILTER3.NAME naming the target parameter.
        /// </summary>
        private void digitalFilter3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ComboBox comboBox = sender as ComboBox;
            if ((comboBox != null))
            {
                m_currentScale[m_currentScale["FILTER3.NAME"].ToString()].Value = comboBox.Text;
            }

        }

        /// <summary>
        /// Writes the selected sensitivity text to SC.DFSENS.
        /// </summary>
        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ListBox listBox = sender as ListBox;
            if ((listBox != null))
            {
                m_currentScale["SC.DFSENS"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Writes the selected threshold text to SC.DFTHRH.
        /// </summary>
        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            ListBox listBox = sender as ListBox;
            if ((listBox != null))
            {
                m_currentScale["SC.DFTHRH"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// The date box is tied to SC.WGTDATE through UpdateControl on Leave.
        /// </summary>
        private void dateOfMaxWeighment_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.WGTDATE", sender);
        }

        /// <summary>
        /// The maximum weighment is passed to the double setter under SC.MAXWGHMT.
        /// </summary>
        private void maxWeighment_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.MAXWGHMT", ((TextBoxBase)sender).Text, (Control)sender);
        }

        private void maxWeighment_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.MAXWGHMT", sender);
        }









        /// <summary>
        /// Weight boxes pass their text to the double setter; the type check skips the write if the
        /// sender is not a text box.
        /// </summary>
        private void linWeight1_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            if ((currentTextBox != null))
            {
                SetDoubleDataValue("SC.LINWGHT1", currentTextBox.Text, (Control)sender);
            }
        }

        private void linWeight1_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINWGHT1", sender);
        }

        /// <summary>
        /// A blank, whitespace-only or exactly "0" count ends the linearization table at row one:
        /// later fields are disabled and 0 is stored instead of the text. Any other text enables
        /// rows two to four and is passed to the integer setter.
        /// </summary>
        private void linCount1_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            // This guard comes before any enabling, so while a scale is loading this handler
            // changes neither the row states nor the stored count.
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            // Only the literal "0" counts as zero here; text such as "00" takes the enabling path.
            if (String.IsNullOrWhiteSpace(currentTextBox.Text) || currentTextBox.Text == "0")
            {
                linWeight2.Enabled = false;

                linCount3.Enabled = false;
                linWeight3.Enabled = false;

                linCount4.Enabled = false;
                linWeight4.Enabled = false;
                
                // The box may still show blank text while 0 is written to the scale under
                // SC.LINCOUNT1.
                SetIntDataValue("SC.LINCOUNT1", "0", (Control)sender);
                return;
            }

            // A non-zero first count enables every later row, including rows three and four, even
            // if a later count is itself zero.
            linWeight2.Enabled = true;
            linCount2.Enabled = true;

            linWeight3.Enabled = true;
            linCount3.Enabled = true;

            linWeight4.Enabled = true;
            linCount4.Enabled = true;

            SetIntDataValue("SC.LINCOUNT1", currentTextBox.Text, (Control)sender);
        }

        private void linCount1_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINCOUNT1", sender);
        }

        private void linWeight2_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            if ((currentTextBox != null))
            {
                SetDoubleDataValue("SC.LINWGHT2", currentTextBox.Text, (Control)sender);
            }
        }

        private void linWeight2_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINWGHT2", sender);
        }

        /// <summary>
        /// Same rule one row later: a blank or zero second count disables rows three and four and
        /// stores 0 under SC.LINCOUNT2.
        /// </summary>
        private void linCount2_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            if (String.IsNullOrWhiteSpace(currentTextBox.Text) || currentTextBox.Text == "0")
            {
                linWeight3.Enabled = false;

                linCount3.Enabled = false;
                linWeight4.Enabled = false;

                linCount4.Enabled = false;
                linWeight4.Enabled = false;

                SetIntDataValue("SC.LINCOUNT2", "0", (Control)sender);
                return;
            }

            linCount3.Enabled = true;
            linWeight3.Enabled = true;

            linWeight4.Enabled = true;
            linCount4.Enabled = true;

            SetIntDataValue("SC.LINCOUNT2", currentTextBox.Text, (Control)sender);
        }

        private void linCount2_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINCOUNT2", sender);
        }

        private void linWeight3_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            if ((currentTextBox != null))
            {
                SetDoubleDataValue("SC.LINWGHT3", currentTextBox.Text, (Control)sender);
            }
        }

        private void linWeight3_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINWGHT3", sender);
        }

        /// <summary>
        /// A blank or zero third count disables only row four and stores 0 under SC.LINCOUNT3.
        /// </summary>
        private void linCount3_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            if (String.IsNullOrWhiteSpace(currentTextBox.Text) || currentTextBox.Text == "0")
            {
                linWeight4.Enabled = false;
                linCount4.Enabled = false;

                SetIntDataValue("SC.LINCOUNT3", "0", (Control)sender);
                return;
            }

            linWeight4.Enabled = true;
            linCount4.Enabled = true;

            SetIntDataValue("SC.LINCOUNT3", currentTextBox.Text, (Control)sender);
        }

        private void linCount3_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINCOUNT3", sender);
        }

        private void linWeight4_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            if ((currentTextBox != null))
            {
                SetDoubleDataValue("SC.LINWGHT4", currentTextBox.Text, (Control)sender);
            }
        }

        private void linWeight4_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINWGHT4", sender);
        }

        /// <summary>
        /// As the last row, its count enables nothing and has no m_isLoading guard; only the type
        /// check applies.
        /// </summary>
        private void linCount4_TextChanged(object sender, EventArgs e)
        {
            TextBoxBase currentTextBox = sender as TextBoxBase;

            if ((currentTextBox != null))
            {
                SetIntDataValue("SC.LINCOUNT4", currentTextBox.Text, (Control)sender);
            }
        }

        private void linCount4_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.LINCOUNT4", sender);
        }


        /// <summary>
        /// Builds SC.NCELLS as a comma-separated list of the one-based numbers of the selected
        /// cells.
        /// </summary>
        private void availableCellsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_currentScale == null)
            {
                return;
            }

            if (m_isLoading)
            {
                return;
            }

            // Item indices are zero-based while cell numbers are one-based, so selecting items 0,
            // 2 and 3 gives "1,3,4".
            List<int> list = new List<int>();

            // Exactly sixteen entries are scanned, however many items the list holds.
            for (int i = 0; i < 16; i++)
            {
                if (availableCellsList.GetSelected(i))
                {
                    list.Add(i + 1);
                }
            }

            // With nothing selected the value is an empty string rather than a list.
            m_currentScale["SC.NCELLS"].Value = list.Count > 0 ? String.Join(",", list) : String.Empty;
        }

        /// <summary>
        /// Each diagnostic enable combo stores its text through the string setter. Time fields use
        /// the integer setter, threshold and range fields use the double setter, and each text box
        /// calls UpdateControl with its key on Leave.
        /// </summary>
        private void diaZRefEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetStringDataValue("SC.DIA.ZREF", (((ComboBox)sender).Text), (Control)sender);
        }

        private void diaZRefTime_TextChanged(object sender, EventArgs e)
        {
            SetIntDataValue("SC.DIA.ZREF.TIME", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaZRefTime_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.ZREF.TIME", sender);
        }

        private void diaZRefThreshold_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.DIA.ZREF.THRESH", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaZRefThreshold_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.ZREF.THRESH", sender);
        }

        private void diaZRefRange_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.DIA.ZREF.RANGE", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaZRefRange_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.ZREF.RANGE", sender);
        }

        private void diaDriftEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetStringDataValue("SC.DIA.DRIFT", (((ComboBox)sender).Text), (Control)sender);
        }

        private void diaDriftTime_TextChanged(object sender, EventArgs e)
        {
            SetIntDataValue("SC.DIA.DRIFT.TIME", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaDriftTime_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.DRIFT.TIME", sender);
        }

        private void diaDriftThreshold_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.DIA.DRIFT.THRESH", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaDriftThreshold_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.DRIFT.THRESH", sender);
        }

        private void diaDriftRange_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.DIA.DRIFT.RANGE", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaDriftRange_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.DRIFT.RANGE", sender);
        }

        private void diaNoiseEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetStringDataValue("SC.DIA.NOISE", (((ComboBox)sender).Text), (Control)sender);
        }

        private void diaNoiseTime_TextChanged(object sender, EventArgs e)
        {
            SetIntDataValue("SC.DIA.NOISE.TIME", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaNoiseTime_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.NOISE.TIME", sender);
        }

        private void diaNoiseThreshold_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.DIA.NOISE.THRESH", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaNoiseThreshold_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.NOISE.THRESH", sender);
        }

        private void diaBalanceEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetStringDataValue("SC.DIA.UNBAL", (((ComboBox)sender).Text), (Control)sender);
        }

        private void diaBalanceRange_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.DIA.UNBAL.RANGE", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaBalanceRange_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.UNBAL.RANGE", sender);
        }

        private void diaBalanceThreshold_TextChanged(object sender, EventArgs e)
        {
            SetDoubleDataValue("SC.DIA.UNBAL.THRESH", (((TextBoxBase)sender).Text), (Control)sender);
        }

        private void diaBalanceThreshold_Leave(object sender, EventArgs e)
        {
            UpdateControl("SC.DIA.UNBAL.THRESH", sender);
        }

        /// <summary>
        /// The format list can hold key and value pairs or plain entries, and the stored text
        /// depends on which kind is selected.
        /// </summary>
        private void informatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || (m_currentScale == null))
            {
                return;
            }

            var informatSelected = (ComboBox)sender;
            // The nullable cast yields null when the selected item is not a KeyValuePair<string,
            // string>, which includes text typed into the combo with no item selected.
            var fixedKvp = informatSelected.SelectedItem as KeyValuePair<string, string>?;

            // For a pair item with key K and value V, V is stored, so the text shown can differ
            // from what is written; otherwise the combo's Text is stored.
            m_currentScale["SC.INFORMAT"].Value = fixedKvp == null
                ? ((ComboBox)sender).Text
                : fixedKvp.Value.Value;
        }



        private void radioButton_MRMI_3Range_CheckedChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(this, radioButton_MRMI_3Range.Checked.ToString());
        }

        private void radioButton_MRMI_2Range_CheckedChanged(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(this, radioButton_MRMI_2Range.Checked.ToString());
        }




    }
}
