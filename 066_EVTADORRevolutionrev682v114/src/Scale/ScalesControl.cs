/*
 * A WinForms control that shows and edits the settings of one ScaleData object, which it reads and
 * writes by command-name strings through the scale's indexer. LoadData fills every tab of the
 * control from the scale. It sets m_isLoading for the duration so the change handlers do not write
 * those values straight back. Each change handler then turns user edits into typed values and
 * stores them on the scale; values that fail to parse or are rejected get an "Invalid Value" icon.
 * Indicator sync, default reload and calibration all change the scale first and then reload the
 * controls. The view interface can swap the tabs for a text view of the scale, and clipboard
 * commands act on whichever text box has focus.
 */
using EVTADOR.Revolution.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint,            
                                              IClipboard, IChildSync, IScaleWizard, ICalibration

    {
        #region Private data
        /// <summary>
        /// The scale every handler reads and writes by command name. LoadData and the change
        /// handlers do nothing while it is null, so it must be set before LoadData can fill any
        /// control.
        /// </summary>
        private ScaleData m_currentScale;
        /// <summary>
        /// True only between the first and last Load call in LoadData. Filling a control raises its
        /// change event, and every Handle method checks this flag first, so loading does not push
        /// each value back into the scale.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Shared application settings; the constructor subscribes SettingsChanged so the title
        /// tile image follows later changes.
        /// </summary>
        private EVTADOR.Revolution.Library.AppSettings m_Settings;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Exists only while a non-graphics view is shown. SetView creates it on demand and
        /// disposes it when the graphics view returns, so null means the tab view is active.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// Marks text boxes whose last edit could not be stored. The Handle methods set its message
        /// on failure and clear it on success or when focus leaves the box.
        /// </summary>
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
        internal ListBox primaryUnitsList;
        internal ListBox primaryDisplayDivisionList;
        internal ListBox primaryDecPointList;
        internal Label Label3;
        internal Label Label2;
        internal Label Label1;
        internal TabPage TabPage5;
        internal TabPage TabPage3;
        private Panel tabPanel;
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
        private SeparatorLine seperatorLine1;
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
        private CheckBox secondaryUnitsEnabled;
        private CheckBox tertiaryUnitsEnabled;
        internal ListBox tertiaryUnitsList;
        internal Label label30;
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
        internal ListBox splitList_orig;
        private ComboBox primaryOverloadRange;
        private ComboBox tareFunctionList;
        private ComboBox powerUpModeList;
        internal Label label65;
        private Button btnWizard;
        internal Label label9;
        internal TextBox returnToZeroGradTextBox;
        internal Label label20;
        private ComboBox loadCellWiring;
        internal Label label21;
        private TabPage tabPage10;
        internal TextBox multiplier3TextBox;
        internal Label label54;
        internal TextBox customUnits3TextBox;
        internal Label label29;
        internal TextBox multiplier2TextBox;
        internal Label label24;
        internal TextBox customUnits2TextBox;
        internal Label label19;
        internal Label label25;
        internal TextBox customUnits1TextBox;
        internal Label label7;
        internal TextBox multiplier1TextBox;
        private Panel panel5;
        private Panel panel4;
        private Panel panel3;
        internal Label label18;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        internal Label label28;
        private TabPage tabPage11;
        internal TabControl tabControl1;
        private TabPage tabPage12;
        private ComboBox cb_SERIALSCALE_KEYSTREAM;
        private Label label31;
        private TextBox tb_SERIALSCALE_DEMAND_POLLINTERVAL;
        internal Label label49;
        private TextBox tb_SERIALSCALE_DEMAND_STRING;
        internal Label label59;
        private ComboBox cb_SERIALSCALE_FORMAT;
        private Label label62;
        internal TabPage tabPage13;
        private TextBox tb_SERIALSCALE_TOKEN_UNDERLOAD;
        internal Label label63;
        private TextBox tb_SERIALSCALE_TOKEN_OVERLOAD;
        internal Label label64;
        private SeparatorLine separatorLine1;
        private TextBox tb_SERIALSCALE_TOKEN_UNITNONE;
        private TextBox tb_SERIALSCALE_TOKEN_UNITOUNCE;
        internal Label label71;
        internal Label label72;
        private TextBox tb_SERIALSCALE_TOKEN_UNITMETRICTON;
        private TextBox tb_SERIALSCALE_TOKEN_UNITGRAM;
        internal Label label73;
        internal Label label74;
        private TextBox tb_SERIALSCALE_TOKEN_UNITSHORTTON;
        internal Label label75;
        private TextBox tb_SERIALSCALE_TOKEN_CENTEROFZERO;
        internal Label label76;
        private SeparatorLine seperatorLine2;
        private SeparatorLine separatorLine2;
        private TextBox tb_SERIALSCALE_TOKEN_INVALID;
        private TextBox tb_SERIALSCALE_TOKEN_OUTOFRANGE;
        private TextBox tb_SERIALSCALE_TOKEN_OK;
        private TextBox tb_SERIALSCALE_TOKEN_MOTION;
        internal Label label77;
        internal Label label78;
        internal Label label79;
        internal Label label80;
        private TextBox tb_SERIALSCALE_TOKEN_NET;
        private TextBox tb_SERIALSCALE_TOKEN_TARE;
        private TextBox tb_SERIALSCALE_TOKEN_UNITKILOGRAM;
        private TextBox tb_SERIALSCALE_TOKEN_GROSS;
        private TextBox tb_SERIALSCALE_TOKEN_UNITPOUND;
        internal Label label81;
        internal Label label82;
        internal Label label83;
        internal Label label84;
        internal Label label85;
        private ComboBox cb_SERIALSCALE_TOKEN_NEGATIVE;
        private ComboBox cb_SERIALSCALE_TOKEN_POSITIVE;
        internal Label label86;
        internal Label label87;
        internal TabPage tabPage14;
        private Panel panel6;
        private TextBox tb_SERIALSCALE_CUSTOM;
        private TabPage tabPage15;
        private TextBox tb_SERIALSCALE_KEYS_KCLR;
        internal Label label88;
        private TextBox tb_SERIALSCALE_KEYS_KDOT;
        internal Label label89;
        private TextBox tb_SERIALSCALE_KEYS_K7;
        internal Label label90;
        private TextBox tb_SERIALSCALE_KEYS_K4;
        internal Label label91;
        private TextBox tb_SERIALSCALE_KEYS_K1;
        internal Label label92;
        private TextBox tb_SERIALSCALE_KEYS_KSOFT4;
        internal Label label93;
        private TextBox tb_SERIALSCALE_KEYS_KSOFT1;
        internal Label label94;
        private TextBox tb_SERIALSCALE_KEYS_KTARE;
        internal Label label95;
        private TextBox tb_SERIALSCALE_KEYS_K9;
        internal Label label96;
        private TextBox tb_SERIALSCALE_KEYS_K6;
        internal Label label97;
        private TextBox tb_SERIALSCALE_KEYS_K3;
        internal Label label98;
        private TextBox tb_SERIALSCALE_KEYS_K0;
        internal Label label99;
        private TextBox tb_SERIALSCALE_KEYS_KSOFT3;
        internal Label label100;
        private TextBox tb_SERIALSCALE_KEYS_KPRINT;
        internal Label label101;
        private TextBox tb_SERIALSCALE_KEYS_KUNITS;
        internal Label label102;
        private TextBox tb_SERIALSCALE_KEYS_K8;
        internal Label label103;
        private TextBox tb_SERIALSCALE_KEYS_K5;
        internal Label label104;
        private TextBox tb_SERIALSCALE_KEYS_K2;
        internal Label label105;
        private TextBox tb_SERIALSCALE_KEYS_KSOFT5;
        internal Label label106;
        private TextBox tb_SERIALSCALE_KEYS_KSOFT2;
        internal Label label107;
        private TextBox tb_SERIALSCALE_KEYS_KGROSSNET;
        internal Label label108;
        private TextBox tb_SERIALSCALE_KEYS_KZERO;
        internal Label label109;
        private ImageList imageList1;
        private EVTADOR.Revolution.Library.AsciiEditorControl asciiEditorControl;
        private BitEditorControl bitEditor;
        private WeightEditorControl weightEditor;
        private TokensStandardControl tokenStandardEditor;
        private TokensOtherControl tokenOtherEditor;
        private SeparatorLine separatorLine4;
        private SeparatorLine separatorLine3;
        private Button btn_OtherTokens;
        private Button btn_ASCIIToken;
        private Button btn_WeightToken;
        private Button btn_BitToken;
        private Button btn_CommonTokens;
        private GroupBox groupBox3;
        private TextBox tb_CMD_SC_PEAK_THRESH;
        internal Label label111;
        private CheckBox cb_CMD_SC_PEAK_AUTO;
        private ComboBox cb_CMD_SC_PEAKHOLD;
        internal Label label110;
        #endregion

        /// <summary>
        /// The order matters here. InitializeComponent must run first because the next lines use
        /// lblTitle. The scale must be stored before LoadData, which skips everything while
        /// m_currentScale is null.
        /// </summary>
        public ScalesControl(ScaleData scaleData)
        {           
            InitializeComponent();
            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
            ChildController(ChildEditorStates.TokenCommon);
            m_currentScale = scaleData;
            LoadData();
        }

        #region Internal stuff

        /// <summary>
        /// Error callback handed to SendToIndicator. It receives the failing command string and
        /// returns false every time, so no corrected value is supplied for any command.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;   //Indicate no correction
        }

        #region Common Child State functions

        /// <summary>
        /// Delegates printing to the scale when the scale's runtime type implements IChildPrint.
        /// The check is a case-insensitive interface lookup by name; any other scale type yields an
        /// empty string.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string printData = string.Empty;
            if (m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
            {
                printData = ((IChildPrint)m_currentScale).GetPrintData(pc);
            }
            return printData;
        }
        #endregion

        #region Extended Child State functions
        /// <summary>
        /// Gets all pertinent data from the Indicator
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Pulls all values from the indicator into the scale, then reloads every control so
            // the screen matches. The method reports true whatever happened during the read.
            m_currentScale.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        /// <summary>
        /// Transmits all pertinent data to the Indicator
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The download result comes straight from the scale; DownloadScreenErrHandler is
            // consulted for each failing command.
            return m_currentScale.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }
        #endregion
                
        #region Extended Child View Functions

        /// <summary>
        /// Toggles between the tabbed editor and a text snapshot. SuspendLayout/ResumeLayout(true)
        /// batches the control add/remove so layout runs once at the end. Asking for a text view
        /// while one already exists does nothing, so the text is only rebuilt after a round trip
        /// through ControllerGraphics.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {                   
                    m_rtfTextView.Visible = false;
                    // The text box is removed from the panel before it is disposed, and the field
                    // is nulled so the next text-view request builds a fresh box with current
                    // data.
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;                    
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    tabPanel.Controls.Add(m_rtfTextView);
                    // The text is taken once, when the box is created; later edits to the scale do
                    // not show up until the view is recreated.
                    string text = m_currentScale.GetTextViewData();
                    m_rtfTextView.Text = text;
                    m_rtfTextView.BackColor = SystemColors.Window;                    
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }
        #endregion

        #region Clipboard

        void IClipboard.Copy()
        {
            // TextBoxBase covers both TextBox and RichTextBox, so the text view can be copied from
            // too. Anything else with focus makes this a no-op, as does an empty selection.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase box = (TextBoxBase)this.ActiveControl;
                if (box.SelectionLength > 0)
                {
                    box.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase box = (TextBoxBase)this.ActiveControl;
                if (box.SelectionLength > 0)
                {
                    box.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            // The null-conditional operator turns a missing data object into null, and comparing
            // with true treats that as "no text", so Paste runs only when the focused control is a
            // text box and the clipboard holds text.
            if (this.ActiveControl is TextBoxBase && Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true)
            {
                TextBoxBase box = (TextBoxBase)this.ActiveControl;
                box.Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase box = (TextBoxBase)this.ActiveControl;
                // Undo is attempted only when the box reports something to undo, matching the
                // CanUndo property below.
                if (box.CanUndo)
                {
                    box.Undo();
                }
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                // Same test Copy uses, so a menu enabled by this property always finds a selection
                // to copy.
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                // Same condition as Cut, keeping the menu state and the action consistent.
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Unlike Paste, this checks only the clipboard and not which control has focus.
                return Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo;
            }
        }

        #endregion

        #region Reload Defaults
        /// <summary>
        /// The scale is cast without a check, so it must implement IReloadDefaults or an
        /// InvalidCastException follows. Controls are reloaded afterwards because the scale's
        /// values have changed underneath them.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_currentScale).ReloadDefaults();
            LoadData();
        }
        #endregion
        #endregion
        #region Private Methods
        private void LoadData()
        {
            // A null scale leaves every control as it is and m_isLoading untouched.
            if (m_currentScale != null)
            {
                m_isLoading = true;
                LoadGeneralControls();
                LoadFormattingControls();
                LoadFilteringControls();
                LoadCalibrationControls();
                LoadMaintenanceControls();
                LoadMrmiControls();
                LoadSerialScaleControls();                
                m_isLoading = false;
            }
        }

        /// <summary>
        /// Replaces all items with the given strings and does not set a selection.
        /// BeginUpdate/EndUpdate stop a repaint per item. OfType&lt;object&gt; drops null entries,
        /// so {"kg", null, "lb"} loads two items. Any ListControl that is neither a ListBox nor a
        /// ComboBox raises ApplicationException.
        /// </summary>
        private void LoadListControl(ListControl listControl, string[] list)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(list.OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(list.OfType<object>().ToArray());
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Same as the string overload, but the items come from the command's human-readable
        /// parameter list. These are the same strings HandleListControlIndexChange later stores
        /// back through control.Text.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Re-applies the tile background and index from settings to the title label whenever the
        /// shared settings change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }
        #endregion

        #region ICalibration Members

        /// <summary>
        /// Runs the calibration wizard modally against this scale, with the dialog disposed by the
        /// using block. Only the calibration controls are reloaded afterwards, so values the wizard
        /// wrote into the scale appear on that tab. Nothing happens when no scale is loaded.
        /// </summary>
        public void Show(IIndicatorComm indicatorComm)
        {
            if (m_currentScale != null)
            {
                using (Calibration.CalibrationWizardForm dlg = new Calibration.CalibrationWizardForm(indicatorComm, m_currentScale))
                {
                    dlg.ShowDialog(this);
                }
                LoadCalibrationControls();
            }
        }
        #endregion

        #region IScaleWizard Members

        void IScaleWizard.Show()
        {
            // Reuses the wizard button's click handler so the menu path and the button behave the
            // same.
            btnWizard_Click(this, EventArgs.Empty);
        }
        #endregion

        #region Unit Events
        /// <summary>
        /// Stores the raw text as the command's value. If the value setter throws, the error icon
        /// is shown on the box's left and the scale keeps whatever the setter left; a later
        /// accepted edit clears the icon.
        /// </summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && m_currentScale != null && box != null)
            {
                try
                {
                    m_currentScale[command].Value = box.Text;

                    ErrorProvider1.SetError(box, String.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (!m_isLoading && m_currentScale != null && box != null)
            {
                // The cast requires the named parameter to be a SerialCommandList; any other type
                // throws, and nothing here catches it.
                SerialCommandList command = (SerialCommandList)m_currentScale[parameter];
                // The check state picks the key "ON" or "OFF", which is mapped to the list's
                // human-readable form before it is stored, so the value uses the same text the
                // list controls show.
                command.Value = command.ParameterList.GetHumanReadable((box.Checked ? "ON" : "OFF"));
            }
        }

        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading && m_currentScale != null && control != null)
            {
                // Text is the displayed text of the current selection, which matches the
                // HumanReadableArray entries loaded by LoadListControl.
                m_currentScale[command].Value = control.Text;
            }
        }


        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && m_currentScale != null && box != null)
            {
                try
                {
                    // Parsing happens before the assignment, so on bad input such as "12.5" or an
                    // empty box the exception skips the store, the scale keeps its previous value
                    // and the error icon appears.
                    m_currentScale[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(box, String.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && m_currentScale != null && box != null)
            {
                try
                {
                    // Uses the user's current culture: with a comma decimal separator, "2,5"
                    // stores 2.5. Text that does not parse, or a value the setter rejects, leaves
                    // the error icon instead.
                    m_currentScale[command].Value = double.Parse(box.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(box, String.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }
             
        /// <summary>
        /// When focus leaves a box, its text is rewritten from the scale's current value in the
        /// current culture and the error is cleared. Text that was rejected therefore snaps back to
        /// the last accepted value, shown in the scale's own formatting.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (!m_isLoading && m_currentScale != null && box != null)
            {
                box.Text = m_currentScale[command].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(box, String.Empty);
            }
        }

        #endregion
    }
}
