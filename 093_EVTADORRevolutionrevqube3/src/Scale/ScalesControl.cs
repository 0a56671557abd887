/*
 * A WinForms user control for viewing and editing the settings of one scale taken from an
 * indicator's scale collection. The constructor takes the scales, the indicator and its load cell
 * assignments, then calls LoadData and LoadScaleList. LoadData fills the tab pages from
 * m_currentScale with m_isLoading set, so the Handle* helpers ignore the change events that the
 * filling raises. After that, the helpers write each edit back into m_currentScale[command] as an
 * integer, double, string, ON/OFF, YES/NO or list text. The sync, print, defaults, calibration and
 * wizard interfaces all act on the current scale, and the sync and defaults paths call LoadData
 * again so the controls match the new values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revqube3.Base;
using System.Globalization;
using EVTADOR.Revolution.revqube3.Calibration;
using EVTADOR.Revolution.revqube3.LoadcellAssignment;
using EVTADOR.Revolution.revqube3.RScript;
using System.IO;



namespace EVTADOR.Revolution.revqube3.Scale
{
	public partial class ScalesControl :
		UserControl,
        IChildView,
		IReloadDefaults,
		IChildPrint,     
		IClipboard,
        IChildSync,
        IScaleWizard,
        ICalibration
    {
        #region Control Variables

        /// <summary>
        /// The indicator's full scale collection, assigned once in the constructor; the text view
        /// reads its data from the whole collection, not just the selected scale.
        /// </summary>
        private readonly ScalesDataCollection m_scales;
        /// <summary>
        /// Most methods below do nothing while this is null.
        /// </summary>
        ScaleData m_currentScale;                                       // reference to the current scale that is selected from the list of scales
        /// <summary>
        /// Maps a scale number to the load cells assigned to it; ICalibration.Show reads it to
        /// refuse calibration of a scale that has no load cells.
        /// </summary>
        readonly LoadcellAssignmentData m_LoadcellAssignments;
        /// <summary>
        /// Passed on to the calibration wizard together with the current scale.
        /// </summary>
        readonly Indicator m_indicator;
        /// <summary>
        /// Only LoadData sets and clears this in the code shown; every Handle* helper returns early
        /// while it is true.
        /// </summary>
        bool m_isLoading;                                               // Event handlers set this to true when changing values as they come off the indicator.  It prevents this screen from changing the values a second time.

        /// <summary>
        /// Supplies the title tile image and index, both at construction and again in
        /// SettingsChanged.
        /// </summary>
        private AppSettings m_Settings;

		#endregion


		#region Internal Control Variables

       
		/// <summary>
		/// Flags text boxes whose text could not be stored, with the icon to the left; a successful
		/// store or leaving the box clears the flag.
		/// </summary>
		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;

        internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.TextBox txtCapacity;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.Label Label16;

        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.ListBox primaryUnitsList;
		internal System.Windows.Forms.ListBox primaryDisplayDivisionList;
        internal System.Windows.Forms.ListBox primaryDecPointList;
        internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;

		internal System.Windows.Forms.TabPage TabPage3;
		/// <summary>
		/// Hosts either tabSections or, in text view, the RichTextBox, which is docked to fill it.
		/// </summary>
		private Panel tabPanel;
		private IContainer components;
		private ImageList imageList1;
        /// <summary>
        /// Exists only while the text view is active; SetView creates it and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private TextBox zeroTrackBand;
        private TextBox zeroRange;
        private TextBox motionBand;
        private TextBox standstillTime;
        internal Label label11;
        internal Label label23;
		private TabPage tabPage8;
		internal Label label35;
		internal Label label37;
		private Label label38;
		private Label label39;
		private Label label40;
		private TextBox wZero;
		private TextBox wSpan;
		private TextBox wVal;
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
		internal TextBox initialZeroTextBox;
		internal Label label8;
        internal ListBox secondaryUnitsList;
		internal ListBox secondaryDisplayDivisionList;
		internal ListBox secondaryDecimalPointList;
		internal Label lbl_secondaryUnitsList;
		internal Label lbl_secondaryDisplayDivisionList;
		internal Label lbl_secondaryDecimalPointList;
        internal ListBox tertiaryDisplayDivisionList;
		internal ListBox tertiaryDecimalPointList;
        internal Label lbl_tertiaryDisplayDivisionList;
        internal Label lbl_tertiaryDecimalPointList;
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
		private CheckBox rattleTrapEnabled;
        private CheckBox secondaryUnitsEnabled;
        private CheckBox tertiaryUnitsEnabled;
        internal ListBox tertiaryUnitsList;
        internal Label lbl_tertiaryUnitsList;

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
        private Button btnWizard;
        internal Label label9;
        private Panel pn_Damping;
        private Panel pn_Adaptive;
        private Panel pn_Averaging;
        internal ListView lvwScales;
        internal Splitter splVSplitter;
        private TextBox linWeight5;
        private TextBox linCount5;
        private Label label7;
        private TabPage tabPage10;
        private TabPage tabPage11;
        private ComboBox cb_CMD_SC_CALTYPE;
        private Label label25;
        internal TextBox tb_CMD_SC_CUNITSMULT;
        internal Label label29;
        internal Label label31;
        internal TextBox tb_CMD_SC_CUNITS;
        private TextBox tb_CMD_DIA_UNBAL_THRESH;
        private Label label54;
        private CheckBox cb_CMD_DIA_UNBAL;
        private TextBox tb_CMD_DIA_UNBAL_RANGE;
        private Label label59;
        private TextBox tb_CMD_DIA_NOISE_TIME;
        private Label label53;
        private CheckBox cb_CMD_DIA_NOISE;
        private TextBox tb_CMD_DIA_NOISE_THRESH;
        private Label label62;
        private TextBox tb_CMD_DIA_UNDERLOAD;
        private Label label66;
        private TextBox tb_CMD_DIA_OVERLOAD;
        private Label label71;
        internal ListBox lb_CMD_SC_GFMT;
        internal Label label72;
        internal ListBox lb_CMD_SC_STREAM2;
        internal Label label76;
        internal ListBox lb_CMD_SC_STREAM;
        internal Label label77;
        internal ListBox lb_CMD_SC_SFMT;
        internal Label label79;
        internal ListBox lb_CMD_SC_PRNDEST2;
        internal Label label75;
        internal ListBox lb_CMD_SC_PRNDEST;
        internal Label label74;
        internal ListBox lb_CMD_SC_NFMT;
        internal Label label73;
        internal ListBox lb_CMD_SC_PFMT;
        internal Label label81;
        private Panel pn_Kalman;
        internal TextBox tb_CMD_SC_KALMANTHRESH;
        internal Label label83;
        internal TextBox tb_CMD_SC_KALMANR;
        internal Label label80;
        internal TextBox tb_CMD_SC_KALMANQ;
        internal Label label78;
        internal Label label82;
        private GroupBox groupBox12;
        private TextBox tb_CMD_SC_CONSTUP;
        internal Label label85;
        private TextBox tb_CMD_SC_CONSNUM;
        internal Label label84;
        private GroupBox gbTotalScaleGroup;
        private CheckBox cb_CMD_SC_TOTAL_DP_MATCH_SOURCE;
        private CheckBox cbTotalInclude4;
        private CheckBox cbTotalInclude3;
        private CheckBox cbTotalInclude2;
        internal Label label87;
        private CheckBox cbTotalInclude1;
        private CheckBox cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION;
        private TextBox tb_CMD_SC_NAME;
        internal Label label86;
        internal Label label91;
        internal Label label90;
        internal Label label89;
        private Panel panel9;
        private Panel panel7;
        private Panel panel8;
        private Panel panel11;
        private Panel panel12;
        private Panel panel10;
        private Panel panel_RangeLow;
        private Panel panel_RangeMid;
        private Panel panel16;
        private Label lbl_MidRange;
        private Panel panel14;
        private Label lbl_LowRange;
        private TextBox tb_CMD_DIA_ZREF_TIME;
        private Label label50;
        private TextBox tb_CMD_DIA_ZREF_THRESH;
        private Label label51;
        private CheckBox cb_CMD_DIA_ZREF;
        private TextBox tb_CMD_DIA_ZREF_RANGE;
        private Label label52;
        private TextBox tb_CMD_DIA_DRIFT_TIME;
        private Label label49;
        private TextBox tb_CMD_DIA_DRIFT_THRESH;
        private Label label36;
        private CheckBox cb_CMD_DIA_DRIFT;
        private TextBox tb_CMD_DIA_DRIFT_RANGE;
        private Label label24;
        private Panel panel17;
        private Panel panel19;
        internal Label label101;
        private Panel panel25;
        private Panel panel27;
        internal Label label98;
        private Panel panel21;
        private Panel panel23;
        internal Label label102;
        private Panel panel31;
        private Panel panel32;
        private Panel panel30;
        private Panel panel29;
        internal Label label28;
        internal Label lbl_SelectRanges;
        private RadioButton radioButton_MRMI_3Range;
        private RadioButton radioButton_MRMI_2Range;
        private Label lbl_NoLoadCellsWarning;
        private GroupBox linearPanel;
        private Label lbl_Sample;
        private TextBox tb_SampleValues;
        private TabControl tc_Diagnostics;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage12;
        private TabPage tabPage13;
        private Label label5;
        private Label label6;
        private Label label10;
        private Label label15;
        private Label lb_CMD_DIA_DRIFT_RANGE_Weight;
        private Label lb_CMD_DIA_DRIFT_THRESH_Weight;
        private Label lb_CMD_DIA_ZREF_THRESH_Weight;
        private Label lb_CMD_DIA_ZREF_RANGE_Weight;
        private Label lb_CMD_DIA_UNBAL_THRESH_Weight;
        private Label lb_CMD_DIA_UNBAL_RANGE_Weight;
        private TabPage tabPage14;
        private Label label17;
        private TextBox tb_CMD_EMULSNAP_THRESH;
        private TextBox tb_CMD_EMULSNAP_COUNT;
        private Label label63;
        private Label label64;
        private Label label65;
        private TextBox tb_CMD_EMULSNAP_THRESET;
        private Panel panel3;
        private TabPage tabPage7;
        private TextBox tb_CMD_SC_MAX_DATE;
        private Label label18;
        private TextBox tb_CMD_SC_MAX_WEIGHT;
        private Label label19;
        private TextBox tb_CMD_SC_NUMWEIGH;
        private Label label20;
        private TextBox tb_CMD_SC_WMTTHRH;
        private Label label21;
        private ComboBox digitalFilterSensitivityList;
        private ComboBox digitalFilterThresholdList;
        internal Label label30;
        internal ListBox lb_CMD_SC_SPFMT;
        private Label label88;

        #endregion
        
        private Label lbl_CMD_EMULSNAP;
		#region Constructor

		/// <summary>
		/// Settings are read first so the title tile is set before any data loads. The scales,
		/// indicator and assignments are stored before LoadData because every load step reads them.
		/// </summary>
		public ScalesControl(Indicator indicator)
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
	        m_Settings = AppSettings.Create();
	        // Keeps the title tile in step with settings changed later; SettingsChanged repeats
	        // the two assignments below.
	        m_Settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_scales = indicator.Scales;
            m_indicator = indicator;
            m_LoadcellAssignments = indicator.LoadcellAssignment;
	        // Unless a scale has already been selected, m_currentScale is null here and LoadData
	        // returns without touching any control.
	        LoadData();
            LoadScaleList();
		}


		#endregion


		#region Protected Event Handlers

        /// <summary>
        /// Passed to SendToIndicator as its error callback and returns false for every command name
        /// given to it; what false means is up to SendToIndicator.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {

            return false;
        }
                
        #endregion


		#region IChildPrint Members

        /// <summary>
        /// Printing goes to the selected scale. GetInterface with ignoreCase true matches by
        /// interface name, and the cast below then uses the real IChildPrint. With no scale, or a
        /// scale that does not implement it, the result is an empty string.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
	        string printData = string.Empty;
	        if (m_currentScale != null && m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
	        {
		        printData = ((IChildPrint)m_currentScale).GetPrintData(pc);
	        }
	        return printData;
        }

        #endregion


		#region IChildSync Members

        /// <summary>
        /// Reads the current scale from the indicator, then calls LoadData so the controls show
        /// what was read. The result is true whenever the read does not throw.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_currentScale.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
		}


		/// <summary>
		/// The result is whatever the scale's own send reports. Errors for individual commands go
		/// to DownloadScreenErrHandler.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return m_currentScale.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion


        #region IChildView Members

		/// <summary>
		/// The graphics view shows the tab pages. Any other view hides them and shows a read-only
		/// style text dump of the scale collection. Layout is suspended so the swap of controls is
		/// laid out only once, at ResumeLayout.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{
				// Disposing and clearing the reference means the next switch to text view builds a
				// new box with fresh text.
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
				// The text is a snapshot taken when the box is created. Calling SetView again for
				// a text view keeps the existing box and its old text.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
					tabPanel.Controls.Add(m_rtfTextView);

					string textData = m_scales.GetTextViewData();
					m_rtfTextView.Text = textData;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout(true);
        }

        #endregion


        #region IClipboard Members

		/// <summary>
		/// Copy, Cut, Paste and Undo act only when the focused control is a text box; otherwise
		/// they do nothing.
		/// </summary>
		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase text = (TextBoxBase)ActiveControl;
				// With nothing selected, Copy is skipped, so the clipboard keeps its previous
				// contents.
				if (text.SelectionLength > 0)
				{
					text.Copy();
				}
			}
		}


		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase text = (TextBoxBase)ActiveControl;
				if (text.SelectionLength > 0)
				{
					text.Cut();
				}
			}
		}


		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase)
			{
				// The null-conditional guards against an empty clipboard, and pasting happens only
				// when the clipboard holds text.
				if (System.Windows.Forms.Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true)
				{
                    ((TextBoxBase)ActiveControl).Paste();
				}
			}
		}


		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase text = (TextBoxBase)ActiveControl;
				if (text.CanUndo)
				{
					text.Undo();
				}
			}
		}


		/// <summary>
		/// Uses the same test as Copy, so a menu item enabled by this property always finds
		/// something to copy.
		/// </summary>
		bool IClipboard.CanCopy
		{
			get
			{
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
			}
		}


		bool IClipboard.CanCut
		{
			get {return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;}
		}


		/// <summary>
		/// Checks only the clipboard, not focus, so this can be true while Paste does nothing
		/// because no text box is focused.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get {return Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;}
		}


		bool IClipboard.CanUndo
		{
			get {return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;}
		}

		#endregion
        

        
        #region IReloadDefaults Members

        /// <summary>
        /// Reload Factory Defaults of any necessary Parameters
        /// If any parameters are Not exactly the right format/spec 
        /// this can be used at the bequest of developers to make sure
        /// parameters are set correctly.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // Resets the selected scale to its defaults and then refreshes every control from the
            // reset values.
            if (m_currentScale != null)
            {
                ((IReloadDefaults)m_currentScale).ReloadDefaults();
                // An empty name is replaced with one built from the suffix. For example, suffix
                // "#2" trims to "2", which gives "SCALE#2".
                if (m_currentScale["SC.NAME"].ToString().Length == 0)
                {
                    m_currentScale["SC.NAME"].Value = "SCALE#" + m_currentScale.CommandSuffix.TrimStart('#');
                }
                LoadData();
            }

        }
        #endregion


        #region LoadData

        /// <summary>
        /// Gets all the values from the parameters, and displays them.
        /// </summary>
        private void LoadData()
        {
            // Each Load step fills one area of the screen from the current scale. m_isLoading
            // surrounds all of them so the change events they raise are not written back as user
            // edits.
            if (m_currentScale != null)
            {
                m_isLoading = true;
                LoadGeneralControls();
                LoadFormattingControls();
                LoadFilteringControls();
                LoadCalibrationControls();
                LoadMrmiControls();
                LoadCommunicationsControls();
                LoadDiagnosticControls();
                LoadTankEmulationControls();
                LoadMaintenanceControls();
                m_isLoading = false;
            }
        }

		#endregion


        #region Utilities

        /// <summary>
        /// Returns the last list item, in list order, that occurs as a substring of format, or "1"
        /// when none does. For example, with items "1","2","5","10" and format "x10", both "1" and
        /// "10" match, so the result is "10". Cast&lt;string&gt; throws if any item is not a
        /// string.
        /// </summary>
        private string getSelectedDisplayDivisions(ListBox listBox, string format)
        {
            string returnValue = "1";

            var matches = listBox.Items.Cast<string>().Where(format.Contains);

            foreach (string item in matches)
            {
                returnValue = item;
            }

            return returnValue;

        }

        /// <summary>
        /// Replaces every item of a ListBox or ComboBox with the given strings, using
        /// Begin/EndUpdate so the control repaints once. Any other control type throws.
        /// </summary>
        private void LoadListControl(ListControl listControl, string[] list)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                // OfType<object> turns the string array into the object array that AddRange needs,
                // and it also drops null entries.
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
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Same as the string overload, but the items are the command's human-readable choices.
        /// Clearing the items also clears the selection, so callers must select a value afterwards.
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
                var comboBox = listControl as ComboBox;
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

        #endregion

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        /// <summary>
        /// Calibration does not run for the scale with suffix "#5". The scale number comes from the
        /// suffix, so "#3" becomes 3; a suffix that is not numeric after trimming makes int.Parse
        /// throw.
        /// </summary>
        void ICalibration.Show(IIndicatorComm indicatorComm)
        {
            if (m_currentScale != null && m_LoadcellAssignments != null && m_currentScale.CommandSuffix != "#5")
            {
                int scalenumber = int.Parse(m_currentScale.CommandSuffix.TrimStart('#'), CultureInfo.InvariantCulture);
                string loadCellString = m_LoadcellAssignments.GetLoadcellAssignment(scalenumber);

                // An empty assignment, or one containing "NONE", stops calibration here with an
                // error box instead of opening the wizard.
                if (loadCellString.Length == 0 || loadCellString.Contains("NONE"))
                {
                    MessageBox.Show("There are no load cells assigned to this scale!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The wizard is modal and disposed when it closes. Afterwards only the
                    // calibration controls are reloaded, not the whole screen.
                    using (CalibrationWizardForm p = new CalibrationWizardForm(indicatorComm, m_indicator, m_currentScale, loadCellString))
                    {
                        p.ShowDialog(this);
                    }
                    LoadCalibrationControls();
                }
            }
        }

        /// <summary>
        /// Uses the same "#5" exclusion as calibration and runs the same code as the wizard button.
        /// </summary>
        void IScaleWizard.Show()
        {
            if (m_currentScale != null && m_currentScale.CommandSuffix != "#5")
            {
                btnWizard_Click(this, EventArgs.Empty);
            }
        }


        /// <summary>Set the value of a checkbox to ON or OFF based on user changes</summary>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            // Ignore user initiated changes while the form is loading and populating the values
            if (!m_isLoading)
            {
                // Ignore user initiated changes if the scale is not selected
                if (m_currentScale != null)
                {
                    if (box != null)
                    {
                    // The cast throws if the parameter is not a list command. The stored value is
                    // the list's human-readable form of "ON" or "OFF".
                    SerialCommandList sList = (SerialCommandList)m_currentScale[parameter];
                    sList.Value = sList.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
                    }
                }
            }
        }

        /// <summary>Set the value of a checkbox to YES or NO based on user changes</summary>
        private void HandleCheckBoxChange_YES_NO(CheckBox box, string parameter)
        {
            // Ignore user initiated changes while the form is loading and populating the values
            if (!m_isLoading)
            {
                // Ignore user initiated changes if the scale is not selected
                if (m_currentScale != null)
                {
                    if (box != null)
                    {
                        // Same as the ON/OFF helper, but with the list's "YES" or "NO" entry.
                        var sList = (SerialCommandList)m_currentScale[parameter];
                    sList.Value = sList.ParameterList.GetHumanReadable(box.Checked ? "YES" : "NO");
                    }

                }
            }
        }

        /// <summary>Set the value of a List Control to the indicated commands based on user changes</summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            // Ignore user initiated changes while the form is loading and populating the values
            if (!m_isLoading)
            {
                // Ignore user initiated changes if the scale is not selected
                if (m_currentScale != null)
                {
                    if (control != null)
                    {
                    // Stores the displayed text of the selected item, not its index, so the list
                    // items must match the command's own value texts.
                    m_currentScale[command].Value = control.Text;
                }
            }
        }
        }

        /// <summary>Set the value of a textbox to the indicated commands based on user changes</summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            // Ignore user initiated changes while the form is loading and populating the values
            if (!m_isLoading)
            {
                // Ignore user initiated changes if the scale is not selected
                if (m_currentScale != null)
                {
                    if (box != null)
                    {
                    try
                    {
                            // Parses with the current culture. Text such as "12.5" or "" throws,
                            // and so does any exception from the Value setter. Both are caught
                            // below, so the scale keeps its last accepted value while the box
                            // shows an error.
                            m_currentScale[command].Value = int.Parse(box.Text, NumberFormatInfo.CurrentInfo);
                        // Clears any error left by an earlier invalid entry in this box.
                        ErrorProvider1.SetError(box, string.Empty);
                    }
                    catch (Exception)
                    {
                        ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(box, "Invalid Value");
                    }
                }
            }
        }
        }

        /// <summary>Set the value of a textbox to the indicated commands based on user changes</summary>
        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            // Ignore user initiated changes while the form is loading and populating the values
            if (!m_isLoading)
            {
                // Ignore user initiated changes if the scale is not selected
                if (m_currentScale != null)
                {
                    if (box != null)
                    {
                    try
                    {
                            // Uses current culture rules, so under a comma-decimal culture "1,5"
                            // is stored as 1.5. Text that fails to parse leaves the stored value
                            // unchanged.
                            m_currentScale[command].Value = double.Parse(box.Text, NumberFormatInfo.CurrentInfo);
                        ErrorProvider1.SetError(box, string.Empty);
                    }
                    catch (Exception)
                    {
                        ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(box, "Invalid Value");
                    }
                }
            }
        }
        }

        /// <summary>Set the value of a textbox to the indicated commands based on user changes</summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            // Ignore user initiated changes while the form is loading and populating the values
            if (!m_isLoading)
            {
                // Ignore user initiated changes if the scale is not selected
                if (m_currentScale != null)
                {
                    if (box != null)
                    {
                    try
                    {
                            // The text is stored as typed. Only an exception from the Value setter
                            // can flag the box.
                            m_currentScale[command].Value = box.Text;
                        ErrorProvider1.SetError(box, string.Empty);
                    }
                    catch (Exception)
                    {
                        ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(box, "Invalid Value");
                    }
                }
            }
        }
        }

        /// <summary>Revert the value of a textbox to what it was at the start of the form</summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            // Ignore user initiated changes while the form is loading and populating the values
            if (!m_isLoading)
            {
                // Ignore user initiated changes if the scale is not selected
                if (m_currentScale != null)
                {
                    if (box != null)
                    {
                    // Rewrites the box from the stored value in the current culture. Because a
                    // failed parse never changes the stored value, leaving a box showing invalid
                    // text puts back the last accepted value and removes the error icon.
                    box.Text = m_currentScale[command].ToString(CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
            }
        }
    }
	}
}
