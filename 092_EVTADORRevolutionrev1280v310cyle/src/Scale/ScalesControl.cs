/*
 * Edits the parameters of one scale of an indicator through a tabbed set of editors, and can swap
 * that grid for a plain-text dump of all scales. The constructor takes the indicator's scale and
 * loadcell assignment collections, follows the application settings for the title tile, then fills
 * the editors and the scale list. LoadData fills every editor group while m_isLoading is set, so
 * the Handle* change handlers ignore those programmatic changes and write back to m_currentScale
 * only for user edits. The explicit interface members let a host print, sync with the indicator,
 * switch views, use the clipboard and reload defaults for the selected scale.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Configuration;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.LoadcellAssignment;


#region ================================================================================================================
namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{
    public partial class ScalesControl : System.Windows.Forms.UserControl, EVTADOR.Revolution.Interfaces.IChildView, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IChildPrint, EVTADOR.Revolution.Interfaces.IClipboard, EVTADOR.Revolution.Interfaces.IChildSync
    {
        /// <summary>
        /// Scale collection taken from the indicator; it supplies the print data and the text view,
        /// which cover all scales rather than only the selected one.
        /// </summary>
        readonly private ScalesDataCollection m_scales;
        /// <summary>
        /// Scale that the editors show and write to. While it is null, LoadData, ReloadDefaults and
        /// every Handle* method do nothing. The IChildSync members use it directly, so it must be
        /// set before the host syncs.
        /// </summary>
        private ScaleData m_currentScale;
        readonly private LoadcellAssignmentCollection m_LoadcellAssignments;
        /// <summary>
        /// True only while LoadData is filling the editors. Every Handle* method checks it, so
        /// values pushed into controls during a load do not fire write-backs into the scale.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Application settings instance; its SettingsChanged event keeps the title tile in step.
        /// </summary>
        private AppSettings m_Settings;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Text view shown instead of tabSections. It exists only while the text view is active:
        /// SetView creates it on demand and disposes it when switching back to the grid.
        /// </summary>
        System.Windows.Forms.RichTextBox m_rtfTextView;

        /// <summary>
        /// Marks text boxes whose text could not be parsed or stored; the text handlers set the
        /// mark and HandleValueLeave clears it.
        /// </summary>
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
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
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox zeroTrackBand;
        private System.Windows.Forms.TextBox zeroRange;
        private System.Windows.Forms.TextBox motionBand;
        private System.Windows.Forms.TextBox standstillTime;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label label23;
        private System.Windows.Forms.TabPage tabPage8;
        internal System.Windows.Forms.Label label35;
        internal System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox wZero;
        private System.Windows.Forms.TextBox wSpan;
        private System.Windows.Forms.TextBox wVal;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox linWeight1;
        private System.Windows.Forms.TextBox linCount1;
        private System.Windows.Forms.TextBox linWeight2;
        private System.Windows.Forms.TextBox linCount2;
        private System.Windows.Forms.TextBox linWeight3;
        private System.Windows.Forms.TextBox linCount3;
        private System.Windows.Forms.TextBox linWeight4;
        private System.Windows.Forms.TextBox linCount4;
        internal System.Windows.Forms.TextBox initialZeroTextBox;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.ListBox secondaryUnitsList;
        internal System.Windows.Forms.ListBox secondaryDisplayDivisionList;
        internal System.Windows.Forms.ListBox secondaryDecimalPointList;
        internal System.Windows.Forms.Label lbl_secondaryUnitsList;
        internal System.Windows.Forms.Label lbl_secondaryDisplayDivisionList;
        internal System.Windows.Forms.Label lbl_secondaryDecimalPointList;
        internal System.Windows.Forms.ListBox tertiaryDisplayDivisionList;
        internal System.Windows.Forms.ListBox tertiaryDecimalPointList;
        internal System.Windows.Forms.Label lbl_tertiaryDisplayDivisionList;
        internal System.Windows.Forms.Label lbl_tertiaryDecimalPointList;
        internal System.Windows.Forms.Label label67;
        internal System.Windows.Forms.TextBox txtDampingTime;
        internal System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cbDigitalFilter;
        internal System.Windows.Forms.Label label68;
        internal System.Windows.Forms.Label label70;
        private System.Windows.Forms.ComboBox abSensitivity;
        internal System.Windows.Forms.Label label69;
        internal System.Windows.Forms.TextBox abFilterThreshold;
        internal System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox digitalFilter1;
        private System.Windows.Forms.ComboBox digitalFilter2;
        private System.Windows.Forms.ComboBox digitalFilter3;
        private System.Windows.Forms.CheckBox rattleTrapEnabled;
        private System.Windows.Forms.CheckBox secondaryUnitsEnabled;
        private System.Windows.Forms.CheckBox tertiaryUnitsEnabled;
        internal System.Windows.Forms.ListBox tertiaryUnitsList;
        internal System.Windows.Forms.Label lbl_tertiaryUnitsList;
        private System.Windows.Forms.TabPage tabPage9;
        internal System.Windows.Forms.Label label58;
        internal System.Windows.Forms.ListBox lowRangeDisplayDivList;
        internal System.Windows.Forms.ListBox lowRangeDecimalList;
        internal System.Windows.Forms.Label label22;
        internal System.Windows.Forms.Label label60;
        internal System.Windows.Forms.TextBox lowRangeCapacity;
        internal System.Windows.Forms.Label label61;
        internal System.Windows.Forms.ListBox midRangeDisplayDivList;
        internal System.Windows.Forms.ListBox midRangeDecimalList;
        internal System.Windows.Forms.Label label55;
        internal System.Windows.Forms.Label label56;
        internal System.Windows.Forms.TextBox midRangeCapacity;
        internal System.Windows.Forms.Label label57;
        internal System.Windows.Forms.ListBox splitList_orig;
        private System.Windows.Forms.ComboBox primaryOverloadRange;
        private System.Windows.Forms.ComboBox tareFunctionList;
        internal System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pn_Damping;
        private System.Windows.Forms.Panel pn_Adaptive;
        private System.Windows.Forms.Panel pn_Averaging;
        internal System.Windows.Forms.ListView lvwScales;
        internal System.Windows.Forms.Splitter splVSplitter;
        private System.Windows.Forms.TextBox linWeight5;
        private System.Windows.Forms.TextBox linCount5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.ComboBox cb_CMD_SC_CALTYPE;
        private System.Windows.Forms.Label label25;
        internal System.Windows.Forms.TextBox tb_CMD_SC_CUNITSMULT;
        internal System.Windows.Forms.Label label29;
        internal System.Windows.Forms.Label label31;
        internal System.Windows.Forms.TextBox tb_CMD_SC_CUNITS;
        internal System.Windows.Forms.ListBox lb_CMD_SC_STREAM2;
        internal System.Windows.Forms.Label label76;
        internal System.Windows.Forms.ListBox lb_CMD_SC_STREAM;
        internal System.Windows.Forms.Label label77;
        internal System.Windows.Forms.ListBox lb_CMD_SC_SFMT;
        internal System.Windows.Forms.Label label79;
        internal System.Windows.Forms.ListBox lb_CMD_SC_PFMT;
        internal System.Windows.Forms.Label label81;
        private System.Windows.Forms.Panel pn_Kalman;
        internal System.Windows.Forms.TextBox tb_CMD_SC_KALMANTHRESH;
        internal System.Windows.Forms.Label label83;
        internal System.Windows.Forms.TextBox tb_CMD_SC_KALMANR;
        internal System.Windows.Forms.Label label80;
        internal System.Windows.Forms.TextBox tb_CMD_SC_KALMANQ;
        internal System.Windows.Forms.Label label78;
        internal System.Windows.Forms.Label label82;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TextBox tb_CMD_SC_CONSTUP;
        internal System.Windows.Forms.Label label85;
        private System.Windows.Forms.TextBox tb_CMD_SC_CONSNUM;
        internal System.Windows.Forms.Label label84;
        private System.Windows.Forms.GroupBox gbTotalScaleGroup;
        private System.Windows.Forms.CheckBox cb_CMD_SC_TOTAL_DP_MATCH_SOURCE;
        private System.Windows.Forms.CheckBox cbTotalInclude4;
        private System.Windows.Forms.CheckBox cbTotalInclude3;
        private System.Windows.Forms.CheckBox cbTotalInclude2;
        internal System.Windows.Forms.Label label87;
        private System.Windows.Forms.CheckBox cbTotalInclude1;
        private System.Windows.Forms.CheckBox cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION;
        private System.Windows.Forms.TextBox tb_CMD_SC_NAME;
        internal System.Windows.Forms.Label label86;
        internal System.Windows.Forms.Label label91;
        internal System.Windows.Forms.Label label90;
        internal System.Windows.Forms.Label label89;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel_RangeLow;
        private System.Windows.Forms.Panel panel_RangeMid;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label lbl_MidRange;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Label lbl_LowRange;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel19;
        internal System.Windows.Forms.Label label101;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel23;
        internal System.Windows.Forms.Label label102;
        private System.Windows.Forms.Panel panel31;
        private System.Windows.Forms.Panel panel32;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Panel panel29;
        internal System.Windows.Forms.Label label28;
        internal System.Windows.Forms.Label lbl_SelectRanges;
        private System.Windows.Forms.RadioButton radioButton_MRMI_3Range;
        private System.Windows.Forms.RadioButton radioButton_MRMI_2Range;
        private System.Windows.Forms.GroupBox linearPanel;
        private System.Windows.Forms.Label lbl_Sample;
        private System.Windows.Forms.TextBox tb_SampleValues;
        private System.Windows.Forms.Button btnWizard;
        private System.Windows.Forms.Label lbl_NoLoadCellsWarning;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tb_CMD_EMULSNAP_THRESH;
        private System.Windows.Forms.TextBox tb_CMD_EMULSNAP_COUNT;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox tb_CMD_EMULSNAP_THRESET;
        private System.Windows.Forms.TabControl tc_Diagnostics;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_CMD_DIA_UNDERLOAD;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox tb_CMD_DIA_OVERLOAD;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Label lb_CMD_DIA_DRIFT_THRESH_Weight;
        private System.Windows.Forms.Label lb_CMD_DIA_DRIFT_RANGE_Weight;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_CMD_DIA_DRIFT_TIME;
        private System.Windows.Forms.TextBox tb_CMD_DIA_DRIFT_RANGE;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tb_CMD_DIA_DRIFT_THRESH;
        private System.Windows.Forms.CheckBox cb_CMD_DIA_DRIFT;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.Label lb_CMD_DIA_ZREF_THRESH_Weight;
        private System.Windows.Forms.Label lb_CMD_DIA_ZREF_RANGE_Weight;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tb_CMD_DIA_ZREF_TIME;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox tb_CMD_DIA_ZREF_RANGE;
        private System.Windows.Forms.TextBox tb_CMD_DIA_ZREF_THRESH;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.CheckBox cb_CMD_DIA_ZREF;
        private System.Windows.Forms.TabPage tabPage13;
        private System.Windows.Forms.Label lb_CMD_DIA_UNBAL_THRESH_Weight;
        private System.Windows.Forms.Label lb_CMD_DIA_UNBAL_RANGE_Weight;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tb_CMD_DIA_UNBAL_THRESH;
        private System.Windows.Forms.TextBox tb_CMD_DIA_UNBAL_RANGE;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.CheckBox cb_CMD_DIA_UNBAL;
        private System.Windows.Forms.TabPage tabPage14;
        private System.Windows.Forms.TextBox tb_CMD_DIA_NOISE_TIME;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox tb_CMD_DIA_NOISE_THRESH;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.CheckBox cb_CMD_DIA_NOISE;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TextBox tb_CMD_SC_MAX_DATE;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tb_CMD_SC_MAX_WEIGHT;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tb_CMD_SC_NUMWEIGH;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tb_CMD_SC_WMTTHRH;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox digitalFilterSensitivityList;
        private System.Windows.Forms.ComboBox digitalFilterThresholdList;
        private System.Windows.Forms.Panel panel25;
        internal System.Windows.Forms.Label label74;
        internal System.Windows.Forms.Label label30;
        internal System.Windows.Forms.ListBox lb_CMD_SC_SPFMT;
        internal System.Windows.Forms.ListBox lb_CMD_SC_PRNDEST2;
        private System.Windows.Forms.Panel panel27;
        internal System.Windows.Forms.Label label98;
        internal System.Windows.Forms.Label label75;
        internal System.Windows.Forms.ListBox lb_CMD_SC_GFMT;
        internal System.Windows.Forms.ListBox lb_CMD_SC_PRNDEST;
        internal System.Windows.Forms.Label label72;
        internal System.Windows.Forms.Label label73;
        internal System.Windows.Forms.ListBox lb_CMD_SC_NFMT;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label lbl_CMD_EMULSNAP;

        #region Constructor/Destructor Functions                                                                      
        /// <summary>
        /// InitializeComponent must run first, because the following lines set properties on
        /// lblTitle. The collections must be assigned before LoadData and LoadScaleList read them.
        /// </summary>
        public ScalesControl(Indicator indicator)
            : base()
        {
            this.InitializeComponent();

            m_Settings = AppSettings.Create();
            // Subscribing here means later tile changes in the settings also reach this control's
            // title, not only the values copied just below.
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_scales = indicator.Scales;
            m_LoadcellAssignments = indicator.LoadcellAssignment;

            // LoadData does nothing while m_currentScale is still null, so this call fills the
            // editors only if a scale has already been selected.
            LoadData();
            LoadScaleList();
        }
        #endregion // Constructor/Destructor Functions

        #region Private Methods
        /// <summary>
        /// Returns false for every command string. It is the Func&lt;string,bool&gt; callback that
        /// SendToIndicator receives for the selected scale.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return (false);
        }
        #endregion // Private Methods

        #region IChildPrint
        string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
        {
            string TextValue = string.Empty;

            // Returns an empty string unless the scale collection implements IChildPrint.
            EVTADOR.Revolution.Interfaces.IChildPrint printable = m_scales as EVTADOR.Revolution.Interfaces.IChildPrint;
            if (printable != null)
            {
                TextValue = printable.GetPrintData(pc);
            }
            return (TextValue);
        }
        #endregion // IChildPrint

        #region IChildSync
        /// <summary>
        /// Reads the selected scale back from the indicator, then reloads the editors so they show
        /// the values just read. It returns true whatever the read did.
        /// </summary>
        bool EVTADOR.Revolution.Interfaces.IChildSync.GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
        {
            m_currentScale.GetFromIndicator(indicatorComm, true);
            // Without this reload the controls would still show the values from before the read.
            LoadData();

            return (true);
        }
        /// <summary>
        /// Sends only the selected scale and returns SendToIndicator's result unchanged, using
        /// DownloadScreenErrHandler as the error callback.
        /// </summary>
        bool EVTADOR.Revolution.Interfaces.IChildSync.SendToIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
        {
            return m_currentScale.SendToIndicator( indicatorComm, new Func<string,bool>(DownloadScreenErrHandler) );
        }
        #endregion // IChildSync


		#region IChildView
        /// <summary>
        /// Grid shows the tab pages. Any other view hides them and fills tabPanel with a
        /// RichTextBox holding m_scales.GetTextViewData(). The text is captured once, when the box
        /// is created. Asking for the text view again while it already exists keeps the old text,
        /// until a switch to Grid disposes the box.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IChildView.SetView(EVTADOR.Revolution.Interfaces.ChildViewType newView)
        {
            // Layout is suspended so that hiding, adding and removing controls cause one layout
            // pass, at ResumeLayout below.
            this.SuspendLayout();

            if (newView == EVTADOR.Revolution.Interfaces.ChildViewType.Grid)
            {
                // If the text view exists, then destroy it.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    this.tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    // The tabs are hidden first, so the fill-docked text box is the only visible
                    // content of tabPanel.
                    this.tabSections.Visible = false;

                    m_rtfTextView = new System.Windows.Forms.RichTextBox();
                    this.m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;

                    this.m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    this.tabPanel.Controls.Add(this.m_rtfTextView);

                    // The text covers the whole scale collection, not just m_currentScale.
                    string textViewInformation = m_scales.GetTextViewData();
                    m_rtfTextView.Text = textViewInformation;
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            // Passing true performs the pending layout at once, so the fill-docked text box is
            // sized before the control repaints.
            this.ResumeLayout(true);
        }
        #endregion // IChildView

        #region IClipboard
        /// <summary>
        /// The clipboard members act only when the focused control derives from TextBoxBase, which
        /// includes both the editor text boxes and the RichTextBox text view. Copy and Cut need a
        /// non-empty selection, and Undo needs CanUndo.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IClipboard.Copy()
        {
            if (this.ActiveControl is System.Windows.Forms.TextBoxBase)
            {
                System.Windows.Forms.TextBoxBase TextBox = (System.Windows.Forms.TextBoxBase)this.ActiveControl;

                if (TextBox.SelectionLength > 0)
                {
                    TextBox.Copy();
                }
            }
        }
        void EVTADOR.Revolution.Interfaces.IClipboard.Cut()
        {
            if (this.ActiveControl is System.Windows.Forms.TextBoxBase)
            {
                System.Windows.Forms.TextBoxBase TextBox = (System.Windows.Forms.TextBoxBase)this.ActiveControl;

                if (TextBox.SelectionLength > 0)
                {
                    TextBox.Cut();
                }
            }
        }
        /// <summary>
        /// Pastes only when the focused control is a text box and the clipboard holds text.
        /// Otherwise it does nothing.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IClipboard.Paste()
        {
            if (this.ActiveControl is System.Windows.Forms.TextBoxBase &&
                Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text))
            {
                System.Windows.Forms.TextBoxBase TextBox = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
                TextBox.Paste();
            }
        }
        void EVTADOR.Revolution.Interfaces.IClipboard.Undo()
        {
            if (this.ActiveControl is System.Windows.Forms.TextBoxBase)
            {
                System.Windows.Forms.TextBoxBase TextBox = (System.Windows.Forms.TextBoxBase)this.ActiveControl;

                if (TextBox.CanUndo)
                {
                    TextBox.Undo();
                }
            }

        }
        bool EVTADOR.Revolution.Interfaces.IClipboard.CanCopy
        {
            get
            {
                return (this.ActiveControl is System.Windows.Forms.TextBoxBase &&
                        (((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0));
            }
        }

        bool EVTADOR.Revolution.Interfaces.IClipboard.CanCut
        {
            get
            {
                return (this.ActiveControl is System.Windows.Forms.TextBoxBase &&
                        (((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0));
            }
        }

        /// <summary>
        /// Unlike the other Can* properties, this one does not look at the focused control. It can
        /// report true while Paste would do nothing because no text box has focus.
        /// </summary>
        bool EVTADOR.Revolution.Interfaces.IClipboard.CanPaste
        {
            get
            {
                return (Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text));
            }
        }

        bool EVTADOR.Revolution.Interfaces.IClipboard.CanUndo
        {
            get
            {
                return (this.ActiveControl is System.Windows.Forms.TextBoxBase &&
                        (((System.Windows.Forms.TextBoxBase)this.ActiveControl).CanUndo));
            }
        }

        #endregion

        #region IReloadDefaults
        /// <summary>
        /// Resets the selected scale to its defaults. If that leaves the name empty, it builds a
        /// name from the command suffix with its leading '#' characters removed: suffix "#2" gives
        /// "SCALE#2". The editors are then reloaded.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IReloadDefaults.ReloadDefaults()
        {
            if (null != m_currentScale)
            {
                ((EVTADOR.Revolution.Interfaces.IReloadDefaults)m_currentScale).ReloadDefaults();        // Reload the default parameters.
                if (m_currentScale["IQ3.SC.NAME"].ToString().Length == 0)
                {
                    // TrimStart removes every leading '#', so a suffix of "##3" also gives
                    // "SCALE#3".
                    m_currentScale["IQ3.SC.NAME"].Value = "SCALE#" + m_currentScale.CommandSuffix.TrimStart(new char[] { '#' });
                }
                this.LoadData();                                        // Reload the controls
            }
        }
        #endregion // IReloadDefaults

        /// <summary>
        /// Fills each editor group from m_currentScale in a fixed order. m_isLoading is raised
        /// around the whole sequence, so control events raised by the loaders do not write back
        /// into the scale.
        /// </summary>
        private void LoadData()
        {
            if (null != m_currentScale)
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

        /// <summary>
        /// Returns the last item of the list, in list order, that occurs as a substring of format,
        /// or "1" when none does. With items "1","2","5","10" and format "10", both "1" and "10"
        /// match and "10" is returned. With format "0.05", only "5" matches.
        /// </summary>
        private string getSelectedDisplayDivisions(ListBox listBox, string format)
        {
            string selected = "1";
            foreach (var item 
                in
                listBox.Items.Cast<string>()
                    .Where( format.Contains )
                )
            {
                selected = item;
            }
            return selected;
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the given strings. BeginUpdate and
        /// EndUpdate hold back repainting while the list is rebuilt. Any other ListControl type
        /// throws ApplicationException.
        /// </summary>
        private void LoadListControl(ListControl listControl, string[] list)
        {
            if (null != (listControl as ListBox))
            {
                ((ListBox)listControl).BeginUpdate();
                ((ListBox)listControl).Items.Clear();
                ((ListBox)listControl).Items.AddRange(
                    list.OfType<object>().ToArray()
                    );
                ((ListBox)listControl).EndUpdate();
            }
            else if (null != (listControl as ComboBox))
            {
                ((ComboBox)listControl).BeginUpdate();
                ((ComboBox)listControl).Items.Clear();
                ((ComboBox)listControl).Items.AddRange(
                    list.OfType<object>().ToArray()
                    );
                ((ComboBox)listControl).EndUpdate();
            }
            else
            {
                throw new System.ApplicationException("Control type must be a listbox or combobox");
            }
        }
        /// <summary>
        /// Same as the string overload, but the items are the command's human-readable parameter
        /// names. These are the texts that HandleListControlIndexChange later stores back through
        /// control.Text.
        /// </summary>
        private void LoadListControl(ListControl listControl, EVTADOR.Revolution.rev1280.v310.cyleDex3.Base.SerialCommandList command)
        {
            if (null != (listControl as ListBox))
            {
                ((ListBox)listControl).BeginUpdate();
                ((ListBox)listControl).Items.Clear();
                ((ListBox)listControl).Items.AddRange((command).ParameterList.HumanReadableArray);
                ((ListBox)listControl).EndUpdate();
            }
            else if (null != (listControl as ComboBox))
            {
                ((ComboBox)listControl).BeginUpdate();
                ((ComboBox)listControl).Items.Clear();
                ((ComboBox)listControl).Items.AddRange((command).ParameterList.HumanReadableArray);
                ((ComboBox)listControl).EndUpdate();
            }
            else
            {
                throw new System.ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Copies the current tile image and index from the settings to the title whenever the
        /// settings change.
        /// </summary>
        private void SettingsChanged(object sender, System.EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        /// <summary>
        /// Stores the human-readable form of "ON" or "OFF", chosen by the check state, into the
        /// named parameter. The parameter must be a SerialCommandList entry, or the cast throws.
        /// </summary>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (false == m_isLoading && null != m_currentScale && null != box)
            {
                var val = (SerialCommandList)m_currentScale[parameter];
                val.Value = val.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
            }
        }
        /// <summary>
        /// Same as the ON/OFF handler, but maps the check state to "YES" or "NO".
        /// </summary>
        private void HandleCheckBoxChange_YES_NO(CheckBox box, string parameter)
        {
            if (false == m_isLoading && null != m_currentScale && null != box)
            {
                var val = (SerialCommandList)m_currentScale[parameter];
                val.Value = val.ParameterList.GetHumanReadable(box.Checked ? "YES" : "NO");
            }
        }

        /// <summary>
        /// Stores the displayed text of the selected item, which is the human-readable name loaded
        /// by LoadListControl, as the command's value.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (false == m_isLoading && null != m_currentScale && null != control)
            {
                m_currentScale[command].Value = control.Text;
            }
        }
        /// <summary>
        /// Parses the text as an int in the current culture and stores it, clearing any error mark.
        /// A parse failure, including overflow such as "3000000000", or a failure while storing
        /// shows "Invalid Value" to the left of the box and leaves the stored value as it was.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (false == m_isLoading && null != m_currentScale && null != box)
            {
                try
                {
                    m_currentScale[command].Value = int.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, "");
                }
                catch(Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }
        /// <summary>
        /// Parses the text as a double in the current culture, so the decimal separator follows the
        /// user's locale: "0,5" parses under a comma-decimal culture but not under en-US. On
        /// failure the box is marked and the previous value kept.
        /// </summary>
        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            if (false == m_isLoading && null != m_currentScale && null != box)
            {
                try
                {
                    m_currentScale[command].Value = double.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, "");
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }
        /// <summary>
        /// No parsing is needed for strings, so only an exception from the Value setter sets the
        /// "Invalid Value" mark.
        /// </summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            if (false == m_isLoading && null != m_currentScale && null != box)
            {
                try
                {
                    m_currentScale[command].Value = box.Text;
                    ErrorProvider1.SetError(box, "");
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// On leaving a box, rewrites it with the value the scale actually holds and clears the
        /// error mark. Rejected input is therefore reverted: after typing "12a" over 10, the box
        /// shows "10" again.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (false == m_isLoading && null != m_currentScale && null != box)
            {
                box.Text = m_currentScale[command].ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(box, "");
            }
        }
    }
}
#endregion
