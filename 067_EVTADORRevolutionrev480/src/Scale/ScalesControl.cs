/*
 * Edits the settings of one scale record in a Windows Forms user control. A list on the left names
 * the scales, and tab pages show general, filtering, formatting and calibration values, which are
 * read from and written to the selected record by string keys. Construction fills the list and
 * selects its first item. The selection handler then looks the record up in the collection by the
 * item's Tag, and LoadData fills every tab with m_isLoading set, so that change handlers fired by
 * those programmatic updates do not write back. After loading, a list change stores the selected
 * text, and a text box parses its text on every change, storing it on success or flagging the box
 * through ErrorProvider1 on failure; leaving the box rewrites it from the stored value. The
 * control can also swap its tabs for a rich-text view of the collection, forwards clipboard
 * commands to the focused text box, and hands the current record to the printing, defaults,
 * calibration and indicator-sync calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using EVTADOR.Revolution.rev480.v311.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev480.v311.Scale
{
    /// <summary>
    ///    Shows and edits the settings of the indicator's scales.
    /// </summary>
    public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, ICalibration
    {
        #region Private Variables

        /// <summary>
        /// The scale record being edited, obtained from m_scales when a list item is selected. It
        /// stays null until then, and every change and leave handler returns early while it is
        /// null.
        /// </summary>
        private ScaleData m_currentScale;
        /// <summary>
        /// True while controls are being filled from the record. Setting Text or SelectedIndex in
        /// code raises the same events as user edits, so without this flag loading would write each
        /// value straight back and recalculate capacity on half-filled controls.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// The collection passed to the constructor. It is searched by list item Tag on selection
        /// and supplies the text for the rich-text view.
        /// </summary>
        private ScaleDataCollection m_scales; /* all scales */
        
        /// <summary>
        /// Supplies the tile image settings for the title label. Its SettingsChanged event is
        /// subscribed in the constructor and detached in Dispose.
        /// </summary>
        private AppSettings m_Settings;

        #endregion

        #region Control Definitions

        /// <summary>
        /// Owns the components created with it in InitializeComponent, here the error provider and
        /// image list, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Exists only while a view other than ControllerGraphics is shown; SetView creates it,
        /// docks it over the tab area and disposes it again on the way back.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_rtfTextView;

		internal System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.ListBox lstOverload;
		internal System.Windows.Forms.TextBox txtGraduations;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Label Label16;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabControl tabFormatting;
		internal System.Windows.Forms.TabPage TabPage4;
		internal System.Windows.Forms.ListBox lstPriUnits;
		internal System.Windows.Forms.ListBox lstPriDspDiv;
		internal System.Windows.Forms.ListBox lstPriDecPoint;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TabPage TabPage5;
		internal System.Windows.Forms.ListBox lstSecUnits;
		internal System.Windows.Forms.ListBox lstSecDspDiv;
		internal System.Windows.Forms.ListBox lstSecDecPoint;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label17;
        internal System.Windows.Forms.TabPage TabPage3;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the control for the given scales.
        /// </summary>
        public ScalesControl(ScaleDataCollection scaleCollection)
        {
            // Must run first, because every control used below, including lblTitle and itemsList,
            // is created here.
            InitializeComponent();

            m_Settings = AppSettings.Create();
            // Dispose removes a handler built from the same method and target, which matches this
            // one, so the settings object stops calling a disposed control.
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(Settings_Changed);

            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // The collection has to be in place before LoadScalesList, because a selection change
            // goes through itemsList_SelectedIndexChanged, which reads m_scales.
            m_scales = scaleCollection;

            LoadScalesList();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.rdmotTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.rdstaTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.initialZeroTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tareFunctionList = new System.Windows.Forms.ListBox();
            this.label23 = new System.Windows.Forms.Label();
            this.motionBand = new System.Windows.Forms.TextBox();
            this.zeroRange = new System.Windows.Forms.TextBox();
            this.zeroTrackBand = new System.Windows.Forms.TextBox();
            this.lstOverload = new System.Windows.Forms.ListBox();
            this.txtGraduations = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.digitalFilterThresholdTextBox = new System.Windows.Forms.TextBox();
            this.displayRateList = new System.Windows.Forms.ListBox();
            this.label15 = new System.Windows.Forms.Label();
            this.digitalFilterList = new System.Windows.Forms.ListBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.sampleRateList = new System.Windows.Forms.ListBox();
            this.label36 = new System.Windows.Forms.Label();
            this.digitalFilterSensitivityList = new System.Windows.Forms.ListBox();
            this.label35 = new System.Windows.Forms.Label();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.tabFormatting = new System.Windows.Forms.TabControl();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.lblPrimaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.lblPrimaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
            this.lstPriUnits = new System.Windows.Forms.ListBox();
            this.lstPriDspDiv = new System.Windows.Forms.ListBox();
            this.lstPriDecPoint = new System.Windows.Forms.ListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.lstSecUnits = new System.Windows.Forms.ListBox();
            this.lstSecDspDiv = new System.Windows.Forms.ListBox();
            this.lstSecDecPoint = new System.Windows.Forms.ListBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label17 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.wVal = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.wSpan = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.wZero = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.itemsList = new System.Windows.Forms.ListView();
            this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
            this.scaleListContext = new System.Windows.Forms.ContextMenu();
            this.configureScaleTypeMenuItem = new System.Windows.Forms.MenuItem();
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
            this.Panel2.Controls.Add(this.splitter1);
            this.Panel2.Controls.Add(this.itemsList);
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
            this.tabPanel.Location = new System.Drawing.Point(152, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(496, 432);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.tabPage8);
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
            this.TabPage1.Controls.Add(this.rdmotTextBox);
            this.TabPage1.Controls.Add(this.label10);
            this.TabPage1.Controls.Add(this.rdstaTextBox);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.initialZeroTextBox);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.tareFunctionList);
            this.TabPage1.Controls.Add(this.label23);
            this.TabPage1.Controls.Add(this.motionBand);
            this.TabPage1.Controls.Add(this.zeroRange);
            this.TabPage1.Controls.Add(this.zeroTrackBand);
            this.TabPage1.Controls.Add(this.lstOverload);
            this.TabPage1.Controls.Add(this.txtGraduations);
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
            // rdmotTextBox
            // 
            this.rdmotTextBox.Location = new System.Drawing.Point(24, 334);
            this.rdmotTextBox.MaxLength = 7;
            this.rdmotTextBox.Name = "rdmotTextBox";
            this.rdmotTextBox.Size = new System.Drawing.Size(184, 21);
            this.rdmotTextBox.TabIndex = 38;
            this.rdmotTextBox.TextChanged += new System.EventHandler(this.rdmotTextBox_TextChanged);
            this.rdmotTextBox.Leave += new System.EventHandler(this.rdmotTextBox_Leave);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(24, 318);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(184, 16);
            this.label10.TabIndex = 37;
            this.label10.Text = "Read Motion";
            // 
            // rdstaTextBox
            // 
            this.rdstaTextBox.Location = new System.Drawing.Point(24, 288);
            this.rdstaTextBox.MaxLength = 7;
            this.rdstaTextBox.Name = "rdstaTextBox";
            this.rdstaTextBox.Size = new System.Drawing.Size(184, 21);
            this.rdstaTextBox.TabIndex = 36;
            this.rdstaTextBox.TextChanged += new System.EventHandler(this.rdstaTextBox_TextChanged);
            this.rdstaTextBox.Leave += new System.EventHandler(this.rdstaTextBox_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(24, 272);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 16);
            this.label8.TabIndex = 35;
            this.label8.Text = "Read Stability";
            // 
            // initialZeroTextBox
            // 
            this.initialZeroTextBox.Location = new System.Drawing.Point(24, 183);
            this.initialZeroTextBox.Name = "initialZeroTextBox";
            this.initialZeroTextBox.Size = new System.Drawing.Size(184, 21);
            this.initialZeroTextBox.TabIndex = 34;
            this.initialZeroTextBox.TextChanged += new System.EventHandler(this.initialZeroTextBox_TextChanged);
            this.initialZeroTextBox.Leave += new System.EventHandler(this.initialZeroTextBox_Leave);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(24, 167);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 33;
            this.label7.Text = "Initial Zero";
            // 
            // tareFunctionList
            // 
            this.tareFunctionList.IntegralHeight = false;
            this.tareFunctionList.Location = new System.Drawing.Point(264, 149);
            this.tareFunctionList.Name = "tareFunctionList";
            this.tareFunctionList.Size = new System.Drawing.Size(184, 97);
            this.tareFunctionList.TabIndex = 32;
            this.tareFunctionList.SelectedIndexChanged += new System.EventHandler(this.tareFunctionList_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(264, 133);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(184, 16);
            this.label23.TabIndex = 31;
            this.label23.Text = "Tare Function";
            // 
            // motionBand
            // 
            this.motionBand.Location = new System.Drawing.Point(24, 238);
            this.motionBand.Name = "motionBand";
            this.motionBand.Size = new System.Drawing.Size(184, 21);
            this.motionBand.TabIndex = 26;
            this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
            this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
            // 
            // zeroRange
            // 
            this.zeroRange.Location = new System.Drawing.Point(24, 128);
            this.zeroRange.Name = "zeroRange";
            this.zeroRange.Size = new System.Drawing.Size(184, 21);
            this.zeroRange.TabIndex = 25;
            this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
            this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
            // 
            // zeroTrackBand
            // 
            this.zeroTrackBand.Location = new System.Drawing.Point(24, 80);
            this.zeroTrackBand.Name = "zeroTrackBand";
            this.zeroTrackBand.Size = new System.Drawing.Size(184, 21);
            this.zeroTrackBand.TabIndex = 24;
            this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
            this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
            // 
            // lstOverload
            // 
            this.lstOverload.IntegralHeight = false;
            this.lstOverload.Location = new System.Drawing.Point(264, 32);
            this.lstOverload.Name = "lstOverload";
            this.lstOverload.Size = new System.Drawing.Size(184, 92);
            this.lstOverload.TabIndex = 18;
            this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
            // 
            // txtGraduations
            // 
            this.txtGraduations.Location = new System.Drawing.Point(24, 32);
            this.txtGraduations.MaxLength = 7;
            this.txtGraduations.Name = "txtGraduations";
            this.txtGraduations.Size = new System.Drawing.Size(184, 21);
            this.txtGraduations.TabIndex = 5;
            this.txtGraduations.TextChanged += new System.EventHandler(this.txtGraduations_TextChanged);
            this.txtGraduations.Leave += new System.EventHandler(this.txtGraduations_Leave);
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(264, 16);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(184, 16);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "&Overload Range";
            // 
            // Label12
            // 
            this.Label12.BackColor = System.Drawing.Color.Transparent;
            this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label12.Location = new System.Drawing.Point(24, 112);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(184, 16);
            this.Label12.TabIndex = 4;
            this.Label12.Text = "&Zero Range";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(24, 16);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "&Graduations";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(24, 222);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(184, 16);
            this.Label14.TabIndex = 10;
            this.Label14.Text = "&Motion Band";
            // 
            // Label16
            // 
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label16.Location = new System.Drawing.Point(24, 64);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(184, 16);
            this.Label16.TabIndex = 2;
            this.Label16.Text = "Zero Track &Band";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.digitalFilterThresholdTextBox);
            this.TabPage3.Controls.Add(this.displayRateList);
            this.TabPage3.Controls.Add(this.label15);
            this.TabPage3.Controls.Add(this.digitalFilterList);
            this.TabPage3.Controls.Add(this.label11);
            this.TabPage3.Controls.Add(this.label37);
            this.TabPage3.Controls.Add(this.sampleRateList);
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
            // digitalFilterThresholdTextBox
            // 
            this.digitalFilterThresholdTextBox.Location = new System.Drawing.Point(24, 202);
            this.digitalFilterThresholdTextBox.Name = "digitalFilterThresholdTextBox";
            this.digitalFilterThresholdTextBox.Size = new System.Drawing.Size(184, 21);
            this.digitalFilterThresholdTextBox.TabIndex = 29;
            this.digitalFilterThresholdTextBox.TextChanged += new System.EventHandler(this.digitalFilterThresholdTextBox_TextChanged);
            this.digitalFilterThresholdTextBox.Leave += new System.EventHandler(this.digitalFilterThresholdTextBox_Leave);
            // 
            // displayRateList
            // 
            this.displayRateList.IntegralHeight = false;
            this.displayRateList.Location = new System.Drawing.Point(264, 45);
            this.displayRateList.Name = "displayRateList";
            this.displayRateList.Size = new System.Drawing.Size(184, 48);
            this.displayRateList.TabIndex = 28;
            this.displayRateList.SelectedIndexChanged += new System.EventHandler(this.displayRateList_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(264, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(184, 16);
            this.label15.TabIndex = 27;
            this.label15.Text = "Display Rate";
            // 
            // digitalFilterList
            // 
            this.digitalFilterList.IntegralHeight = false;
            this.digitalFilterList.Location = new System.Drawing.Point(24, 45);
            this.digitalFilterList.Name = "digitalFilterList";
            this.digitalFilterList.Size = new System.Drawing.Size(184, 48);
            this.digitalFilterList.TabIndex = 26;
            this.digitalFilterList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterList_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(24, 29);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 25;
            this.label11.Text = "Digital Filter";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(24, 183);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(184, 16);
            this.label37.TabIndex = 23;
            this.label37.Text = "Digital Filter Threshold";
            // 
            // sampleRateList
            // 
            this.sampleRateList.IntegralHeight = false;
            this.sampleRateList.Location = new System.Drawing.Point(264, 127);
            this.sampleRateList.Name = "sampleRateList";
            this.sampleRateList.Size = new System.Drawing.Size(184, 120);
            this.sampleRateList.TabIndex = 22;
            this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(264, 111);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(184, 16);
            this.label36.TabIndex = 21;
            this.label36.Text = "Sample Rate";
            // 
            // digitalFilterSensitivityList
            // 
            this.digitalFilterSensitivityList.IntegralHeight = false;
            this.digitalFilterSensitivityList.Location = new System.Drawing.Point(24, 127);
            this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
            this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 48);
            this.digitalFilterSensitivityList.TabIndex = 20;
            this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(24, 111);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 16);
            this.label35.TabIndex = 19;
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
            this.TabPage4.Controls.Add(this.label20);
            this.TabPage4.Controls.Add(this.lblPrimaryGrads);
            this.TabPage4.Controls.Add(this.label9);
            this.TabPage4.Controls.Add(this.lblPrimaryCapacity);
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
            this.TabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.PrimaryTab_Paint);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(224, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(54, 16);
            this.label20.TabIndex = 8;
            this.label20.Text = "Capacity:";
            // 
            // lblPrimaryGrads
            // 
            this.lblPrimaryGrads.BackColor = System.Drawing.Color.Transparent;
            this.lblPrimaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPrimaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPrimaryGrads.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPrimaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPrimaryGrads.EnableColorBorder = true;
            this.lblPrimaryGrads.EnableGradient = true;
            this.lblPrimaryGrads.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrimaryGrads.Location = new System.Drawing.Point(104, 20);
            this.lblPrimaryGrads.Name = "lblPrimaryGrads";
            this.lblPrimaryGrads.Size = new System.Drawing.Size(80, 21);
            this.lblPrimaryGrads.TabIndex = 7;
            this.lblPrimaryGrads.Text = "10000";
            this.lblPrimaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(32, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 16);
            this.label9.TabIndex = 6;
            this.label9.Text = "Graduations:";
            // 
            // lblPrimaryCapacity
            // 
            this.lblPrimaryCapacity.BackColor = System.Drawing.Color.Transparent;
            this.lblPrimaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPrimaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPrimaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPrimaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPrimaryCapacity.EnableColorBorder = true;
            this.lblPrimaryCapacity.EnableGradient = true;
            this.lblPrimaryCapacity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrimaryCapacity.Location = new System.Drawing.Point(284, 20);
            this.lblPrimaryCapacity.Name = "lblPrimaryCapacity";
            this.lblPrimaryCapacity.Size = new System.Drawing.Size(92, 21);
            this.lblPrimaryCapacity.TabIndex = 9;
            this.lblPrimaryCapacity.Text = "10000";
            this.lblPrimaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstPriUnits
            // 
            this.lstPriUnits.IntegralHeight = false;
            this.lstPriUnits.Location = new System.Drawing.Point(224, 72);
            this.lstPriUnits.Name = "lstPriUnits";
            this.lstPriUnits.Size = new System.Drawing.Size(152, 80);
            this.lstPriUnits.TabIndex = 15;
            this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
            // 
            // lstPriDspDiv
            // 
            this.lstPriDspDiv.IntegralHeight = false;
            this.lstPriDspDiv.Location = new System.Drawing.Point(32, 200);
            this.lstPriDspDiv.Name = "lstPriDspDiv";
            this.lstPriDspDiv.Size = new System.Drawing.Size(152, 64);
            this.lstPriDspDiv.TabIndex = 7;
            this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
            // 
            // lstPriDecPoint
            // 
            this.lstPriDecPoint.IntegralHeight = false;
            this.lstPriDecPoint.Location = new System.Drawing.Point(32, 72);
            this.lstPriDecPoint.Name = "lstPriDecPoint";
            this.lstPriDecPoint.Size = new System.Drawing.Size(152, 104);
            this.lstPriDecPoint.TabIndex = 2;
            this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(224, 56);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(152, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Units";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(32, 184);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(152, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Display Division";
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(32, 56);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(152, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Decimal &Point";
            // 
            // TabPage5
            // 
            this.TabPage5.BackColor = System.Drawing.Color.Transparent;
            this.TabPage5.Controls.Add(this.lstSecUnits);
            this.TabPage5.Controls.Add(this.lstSecDspDiv);
            this.TabPage5.Controls.Add(this.lstSecDecPoint);
            this.TabPage5.Controls.Add(this.Label5);
            this.TabPage5.Controls.Add(this.Label6);
            this.TabPage5.Controls.Add(this.Label17);
            this.TabPage5.Location = new System.Drawing.Point(4, 22);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Size = new System.Drawing.Size(408, 318);
            this.TabPage5.TabIndex = 1;
            this.TabPage5.Text = "Secondary";
            this.TabPage5.UseVisualStyleBackColor = true;
            this.TabPage5.Visible = false;
            this.TabPage5.Paint += new System.Windows.Forms.PaintEventHandler(this.SecondaryTab_Paint);
            // 
            // lstSecUnits
            // 
            this.lstSecUnits.IntegralHeight = false;
            this.lstSecUnits.Location = new System.Drawing.Point(224, 40);
            this.lstSecUnits.Name = "lstSecUnits";
            this.lstSecUnits.Size = new System.Drawing.Size(152, 80);
            this.lstSecUnits.TabIndex = 16;
            this.lstSecUnits.SelectedIndexChanged += new System.EventHandler(this.lstSecUnits_SelectedIndexChanged);
            // 
            // lstSecDspDiv
            // 
            this.lstSecDspDiv.IntegralHeight = false;
            this.lstSecDspDiv.Location = new System.Drawing.Point(32, 168);
            this.lstSecDspDiv.Name = "lstSecDspDiv";
            this.lstSecDspDiv.Size = new System.Drawing.Size(152, 72);
            this.lstSecDspDiv.TabIndex = 8;
            this.lstSecDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstSecDspDiv_SelectedIndexChanged);
            // 
            // lstSecDecPoint
            // 
            this.lstSecDecPoint.IntegralHeight = false;
            this.lstSecDecPoint.Location = new System.Drawing.Point(32, 40);
            this.lstSecDecPoint.Name = "lstSecDecPoint";
            this.lstSecDecPoint.Size = new System.Drawing.Size(152, 104);
            this.lstSecDecPoint.TabIndex = 3;
            this.lstSecDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstSecDecPoint_SelectedIndexChanged);
            // 
            // Label5
            // 
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label5.Location = new System.Drawing.Point(224, 24);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(152, 16);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "&Units";
            // 
            // Label6
            // 
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label6.Location = new System.Drawing.Point(32, 152);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(152, 16);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "&Display Division";
            // 
            // Label17
            // 
            this.Label17.BackColor = System.Drawing.Color.Transparent;
            this.Label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label17.Location = new System.Drawing.Point(32, 24);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(152, 16);
            this.Label17.TabIndex = 0;
            this.Label17.Text = "Decimal &Point";
            // 
            // tabPage8
            // 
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
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(144, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 432);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // itemsList
            // 
            this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemNameColumn});
            this.itemsList.ContextMenu = this.scaleListContext;
            this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.itemsList.HideSelection = false;
            this.itemsList.Location = new System.Drawing.Point(4, 4);
            this.itemsList.Name = "itemsList";
            this.itemsList.Size = new System.Drawing.Size(140, 432);
            this.itemsList.SmallImageList = this.imageList1;
            this.itemsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.itemsList.TabIndex = 5;
            this.itemsList.UseCompatibleStateImageBehavior = false;
            this.itemsList.View = System.Windows.Forms.View.Details;
            this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
            this.itemsList.Resize += new System.EventHandler(this.itemsList_Resize);
            // 
            // itemNameColumn
            // 
            this.itemNameColumn.Width = 130;
            // 
            // scaleListContext
            // 
            this.scaleListContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.configureScaleTypeMenuItem});
            this.scaleListContext.Popup += new System.EventHandler(this.scaleListContext_Popup);
            // 
            // configureScaleTypeMenuItem
            // 
            this.configureScaleTypeMenuItem.Index = 0;
            this.configureScaleTypeMenuItem.Text = "Configure Scale Type...";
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
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Mirrors the text of txtGraduations on the Primary formatting tab; it is refreshed on
        /// graduation edits, on selection and on each paint of that tab.
        /// </summary>
        private GradientLabel lblPrimaryGrads;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Shows the capacity computed by CalculateCapacities, or is blank when that computation
        /// cannot parse its inputs.
        /// </summary>
        private GradientLabel lblPrimaryCapacity;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListView itemsList;
        private System.Windows.Forms.ColumnHeader itemNameColumn;
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox zeroTrackBand;
        private System.Windows.Forms.TextBox zeroRange;
        private System.Windows.Forms.TextBox motionBand;
        internal System.Windows.Forms.ListBox tareFunctionList;
        internal System.Windows.Forms.Label label23;
        private System.Windows.Forms.TabPage tabPage8;
        internal System.Windows.Forms.Label label35;
        internal System.Windows.Forms.Label label36;
        internal System.Windows.Forms.Label label37;
        internal System.Windows.Forms.ListBox digitalFilterSensitivityList;
        internal System.Windows.Forms.ListBox sampleRateList;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        /// <summary>
        /// The three calibration boxes are read-only in the designer; their values come from the
        /// record through LoadCalibrationControls, including after the calibration wizard closes.
        /// </summary>
        private System.Windows.Forms.TextBox wZero;
        private System.Windows.Forms.TextBox wSpan;
        private System.Windows.Forms.TextBox wVal;
        private System.Windows.Forms.ContextMenu scaleListContext;
        private System.Windows.Forms.MenuItem configureScaleTypeMenuItem;
        private System.Windows.Forms.TextBox initialZeroTextBox;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox rdmotTextBox;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.TextBox rdstaTextBox;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.ListBox digitalFilterList;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.ListBox displayRateList;
        internal System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox digitalFilterThresholdTextBox;

        #region Calculate Capacities

        /// <summary>
        ///    Calculates the capacity for the Primary Tab.
        /// </summary>
        private void CalculateCapacities()
        {
            // Skipped during loading, since the graduation and list controls may not yet all show
            // the new record; itemsList_SelectedIndexChanged calls this again once LoadData has
            // cleared the flag.
            if (!m_isLoading)
            {
                double decimalMultiplier = 1;
                string decimalPrecision = "";
                double cap = 0.0;

                // Turns the selected decimal-point text into the number of decimals to display and
                // a scale factor; an empty selection gives "0" decimals and a factor of 1.
                this.ParseDecimalPointInfo(this.lstPriDecPoint.Text, ref decimalPrecision, ref decimalMultiplier);

                try
                {
                    // Capacity is graduations times display division times the factor. For
                    // example, 10000 graduations, division "5" and a decimal selection with two
                    // digits after the point give 10000 × 5 × 0.01 = 500, shown with format N2 as
                    // 500.00 with the current culture's separators. A selection ending in "00"
                    // with no point gives factor 100, so 10000 × 2 × 100 = 2000000, shown with N0.
                    cap = (int.Parse(this.txtGraduations.Text, CultureInfo.CurrentCulture) * int.Parse(this.lstPriDspDiv.Text, CultureInfo.CurrentCulture)) * decimalMultiplier;
                    this.lblPrimaryCapacity.Text = string.Format("{0:N" + decimalPrecision + "}", cap);
                }
                catch
                {
                    // Any parse failure, such as empty, non-numeric or too-large graduations, or
                    // no display division selected, leaves the capacity blank instead of showing a
                    // stale figure.
                    this.lblPrimaryCapacity.Text = "";
                }
            }
        }

        #endregion

        #region Event Handlers

        private void digitalFilterList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The same guard opens every change handler: nothing is stored while loading or before
            // a record is selected.
            if (m_isLoading || m_currentScale == null)
                return;

            ListBox s = sender as ListBox;

            if (s != null)
            {
                // The record receives the human-readable text of the selected item, the same
                // strings LoadListControl put in the list, not the index.
                this.m_currentScale["SC.DIGFIL"].Value = s.Text;
                this.ErrorProvider1.SetError(s, "");
            }
        }

        private void digitalFilterSensitivityList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            ListBox s = sender as ListBox;
            if (s != null)
            {
                m_currentScale["SC.DFSENS"].Value = s.Text;
            }
        }

        private void digitalFilterThresholdList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            ListBox s = sender as ListBox;
            if (s != null)
            {
                this.m_currentScale["SC.DFTHRH"].Value = s.Text;
            }
        }

        private void displayRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            ListBox s = sender as ListBox;

            if (s != null)
            {
                this.m_currentScale["SC.DSPRAT"].Value = s.Text;
                this.ErrorProvider1.SetError(s, "");
            }
        }
        
        /// <summary>
        /// Runs when focus leaves the box. Rewriting the text from the stored value undoes any
        /// unparsable edit, because TextChanged only stores text that parses; typing "1x" after a
        /// stored 1 shows "1" again on leaving, and the error mark is cleared.
        /// </summary>
        private void initialZeroTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.INIZR"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void initialZeroTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // Parsed with the current culture, so the decimal separator typed must match
                    // the one ToString writes on load and on leave; a failed parse leaves the
                    // stored value unchanged.
                    m_currentScale["SC.INIZR"].Value = double.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");   
                }
            }
        }

        private void itemsList_Resize(object sender, System.EventArgs e)
        {
            // Keeps the single unlabeled column just inside the list's width so names fill it
            // without a horizontal scroll bar; the check skips widths of 5 pixels or less, which
            // would give a zero or negative column width.
            int newWidth = itemsList.Width - 5;

            if (newWidth > 0)
                itemNameColumn.Width = newWidth;
        }

        private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The event also fires when the selection is cleared, with no items selected; in that
            // case the previous record stays current and the tabs keep its values.
            if (itemsList.SelectedItems.Count > 0)
            {
                // The Tag holds the key assigned in LoadScalesList, such as "#1", which the
                // collection resolves to its record.
                m_currentScale = m_scales.GetScaleData((string)itemsList.SelectedItems[0].Tag);

                LoadData();

                // These follow LoadData because CalculateCapacities does nothing while m_isLoading
                // is set, and LoadData only clears the flag at its end.
                this.lblPrimaryGrads.Text = txtGraduations.Text;
                CalculateCapacities();
            }
        }

        private void LoadCalibrationControls()
        {
            if (m_currentScale == null)
                return;

            // The previous flag value is saved and restored rather than cleared, so this loader
            // works both inside LoadData, where the flag must stay set, and on its own after the
            // calibration wizard, where it returns to false.
            bool oldIsLoading = m_isLoading;
            m_isLoading = true;

            // Enabling the boxes does not make them editable, since they are read-only; it only
            // undoes any disabled state.
            this.wSpan.Enabled = true;
            this.wSpan.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
            this.wVal.Enabled = true;
            this.wVal.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
            this.wZero.Enabled = true;
            this.wZero.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = oldIsLoading;
        }

        private void LoadData()
        {
            if (m_currentScale == null)
                return;

            // Set and then cleared outright rather than restored, since LoadData is called from
            // selection, defaults and sync paths that are not already loading.
            m_isLoading = true;

            LoadGeneralControls();
            LoadFormattingControls();
            LoadFilteringControls();
            LoadCalibrationControls();

            m_isLoading = false;
        }

        private void LoadFilteringControls()
        {
            if (m_currentScale == null)
                return;

            bool oldIsLoading = m_isLoading;
            m_isLoading = true;

            // Each list entry must be a SerialCommandList, or the cast throws. The list is filled
            // with its readable choices and the stored value is then matched exactly; a value not
            // among the choices gives index -1, which leaves nothing selected.
            LoadListControl(digitalFilterSensitivityList, (SerialCommandList)m_currentScale["SC.DFSENS"]);
            digitalFilterSensitivityList.SelectedIndex = digitalFilterSensitivityList.FindStringExact(m_currentScale["SC.DFSENS"].ToString());

            LoadListControl(sampleRateList, (SerialCommandList)m_currentScale["SC.SMPRAT"]);
            sampleRateList.SelectedIndex = sampleRateList.FindStringExact(m_currentScale["SC.SMPRAT"].ToString());

            LoadListControl(digitalFilterList, (SerialCommandList)m_currentScale["SC.DIGFIL"]);
            digitalFilterList.SelectedIndex = digitalFilterList.FindStringExact(m_currentScale["SC.DIGFIL"].ToString());

            LoadListControl(displayRateList, (SerialCommandList)m_currentScale["SC.DSPRAT"]);
            displayRateList.SelectedIndex = displayRateList.FindStringExact(m_currentScale["SC.DSPRAT"].ToString());

            // The threshold is edited as free text rather than picked from a list, so it is
            // written with the current culture like the other numeric boxes.
            this.digitalFilterThresholdTextBox.Text = m_currentScale["SC.DFTHRH"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = oldIsLoading;
        }

        private void LoadFormattingControls()
        {
            if (m_currentScale == null)
                return;

            bool oldIsLoading = m_isLoading;
            m_isLoading = true;

            // The primary and secondary settings load the same way: fill the list from the
            // command's readable choices, then select the entry whose text equals the stored
            // value.
            LoadListControl(lstPriDecPoint, (SerialCommandList)m_currentScale["SC.PRI.DECPNT"]);
            lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_currentScale["SC.PRI.DECPNT"].ToString());

            LoadListControl(lstPriDspDiv, (SerialCommandList)m_currentScale["SC.PRI.DSPDIV"]);
            lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(m_currentScale["SC.PRI.DSPDIV"].ToString());

            LoadListControl(lstPriUnits, (SerialCommandList)m_currentScale["SC.PRI.UNITS"]);
            lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_currentScale["SC.PRI.UNITS"].ToString());

            LoadListControl(lstSecDecPoint, (SerialCommandList)m_currentScale["SC.SEC.DECPNT"]);
            lstSecDecPoint.SelectedIndex = lstSecDecPoint.FindStringExact(m_currentScale["SC.SEC.DECPNT"].ToString());

            LoadListControl(lstSecDspDiv, (SerialCommandList)m_currentScale["SC.SEC.DSPDIV"]);
            lstSecDspDiv.SelectedIndex = lstSecDspDiv.FindStringExact(m_currentScale["SC.SEC.DSPDIV"].ToString());

            LoadListControl(lstSecUnits, (SerialCommandList)m_currentScale["SC.SEC.UNITS"]);
            lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact(m_currentScale["SC.SEC.UNITS"].ToString());

            m_isLoading = oldIsLoading;
        }

        private void LoadGeneralControls()
        {
            if (m_currentScale == null)
                return;

            bool oldIsLoading = m_isLoading;
            m_isLoading = true;

            // Numeric fields are shown with the current culture, which is also the culture their
            // TextChanged handlers parse with, so a loaded value reads back unchanged.
            txtGraduations.Text = m_currentScale["SC.GRADS"].ToString(CultureInfo.CurrentCulture);
            zeroTrackBand.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
            zeroRange.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
            motionBand.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);

            LoadListControl(lstOverload, (SerialCommandList)m_currentScale["SC.OVRLOAD"]);
            lstOverload.SelectedIndex = lstOverload.FindStringExact(m_currentScale["SC.OVRLOAD"].ToString());

            LoadListControl(this.tareFunctionList, (SerialCommandList)m_currentScale["SC.TAREFN"]);
            tareFunctionList.SelectedIndex = tareFunctionList.FindStringExact(m_currentScale["SC.TAREFN"].ToString());

            this.initialZeroTextBox.Text = m_currentScale["SC.INIZR"].ToString(CultureInfo.CurrentCulture);
            this.rdstaTextBox.Text = m_currentScale["SC.RD-STA"].ToString(CultureInfo.CurrentCulture);
            this.rdmotTextBox.Text = m_currentScale["SC.RD-MOT"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = oldIsLoading;
        }

        /// <summary>
        /// Accepts a ListBox or a ComboBox and fills either from the command's readable choices.
        /// BeginUpdate and EndUpdate hold off repainting while the items are replaced, and any
        /// other list type throws ApplicationException.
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
            }
            else
            {
                ComboBox cb = listControl as ComboBox;
                if (cb != null)
                {
                    cb.BeginUpdate();
                    cb.Items.Clear();
                    cb.Items.AddRange(command.ParameterList.HumanReadableArray);
                    cb.EndUpdate();
                }
                else
                    throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        ///    Loads the Scale Controls.
        /// </summary>
        private void LoadScalesList()
        {
            itemsList.BeginUpdate();
            itemsList.Items.Clear();

            ListViewItem item;

            // One entry is added. Its Text is what the user sees, and its Tag is the key that
            // itemsList_SelectedIndexChanged passes to the collection.
            item = new ListViewItem();
            item.Text = "Scale #1";
            item.Tag = "#1";
            item.ImageIndex = 0;
            itemsList.Items.Add(item);

            itemsList.EndUpdate();

            // Selecting the first item after EndUpdate starts the load path through
            // itemsList_SelectedIndexChanged, so the tabs show that record as soon as the control
            // is up.
            if (itemsList.Items.Count > 0)
                itemsList.Items[0].Selected = true;
        }

        private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            m_currentScale["SC.OVRLOAD"].Value = this.lstOverload.Text;
        }

        /// <summary>
        ///    Handles the SelectedIndexChanged event for the lstPriDecPoint control.
        ///    It sets the value of the "SC.PRI.DECPNT" member to the text of the selected item.
        /// </summary>
        /// <param name="sender">The lstPriDecPoint.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>Recalculates the capacities.</remarks>
        private void lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            // The decimal-point choice changes the factor in the capacity formula, so the capacity
            // label is recomputed right after the value is stored.
            m_currentScale["SC.PRI.DECPNT"].Value = this.lstPriDecPoint.Text;

            CalculateCapacities();
        }

        /// <summary>
        ///    Handles the SelectedIndexChanged event for the lstPriDspDiv control.
        ///    It sets the value of the "SC.PRI.DSPDIV" member to the text of the selected item.
        /// </summary>
        /// <param name="sender">The lstPriDspDiv control.</param>
        /// <param name="e">The event arguments.</param>
        private void lstPriDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            // The display division is one of the capacity factors, so the label is recomputed
            // after storing it.
            m_currentScale["SC.PRI.DSPDIV"].Value = this.lstPriDspDiv.Text;

            CalculateCapacities();
        }

        /// <summary>
        ///    Handles the SelectedIndexChanged event for the lstPriUnits control.
        ///    It sets the value of the "SC.PRI.UNITS" member to the text of the selected item.
        /// </summary>
        /// <param name="sender">The lstPriUnits control.</param>
        /// <param name="e">The event arguments.</param>
        private void lstPriUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            m_currentScale["SC.PRI.UNITS"].Value = this.lstPriUnits.Text;

            CalculateCapacities();
        }

        /// <summary>
        ///    Handles the SelectedIndexChanged event for the lstSecDecPoint control.
        ///    It sets the value of the "SC.SEC.DECPNT" member to the text of the selected item.
        /// </summary>
        /// <param name="sender">The lstSecDecPoint.</param>
        /// <param name="e">The event arguments.</param>
        private void lstSecDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            // No capacity is shown for the secondary settings, so the secondary handlers only
            // store the selected text.
            m_currentScale["SC.SEC.DECPNT"].Value = this.lstSecDecPoint.Text;
        }

        /// <summary>
        ///    Handles the SelectedIndexChanged event for the lstSecDspDiv control.
        ///    It sets the value of the "SC.SEC.DSPDIV" member to the text of the selected item.
        /// </summary>
        /// <param name="sender">The lstSecDspDiv control.</param>
        /// <param name="e">The event arguments.</param>
        private void lstSecDspDiv_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            m_currentScale["SC.SEC.DSPDIV"].Value = this.lstSecDspDiv.Text;
        }

        /// <summary>
        ///    Handles the SelectedIndexChanged event for the lstSecUnits control.
        ///    It sets the value of the "SC.SEC.UNITS" member to the text of the selected item.
        /// </summary>
        /// <param name="sender">The lstSecUnits control.</param>
        /// <param name="e">The event arguments.</param>
        private void lstSecUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            m_currentScale["SC.SEC.UNITS"].Value = this.lstSecUnits.Text;
        }

        private void motionBand_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;
            if (s != null)
            {
                s.Text = m_currentScale["SC.MOTBAND"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void motionBand_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // Motion band accepts decimals, so it is parsed as a double; a failed parse
                    // keeps the stored value and marks the box until leaving it restores the text.
                    m_currentScale["SC.MOTBAND"].Value = double.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void PrimaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Refreshes the mirrored graduations and the capacity each time the Primary tab
            // repaints, so the tab reflects edits made on the General tab while it was hidden.
            lblPrimaryGrads.Text = this.txtGraduations.Text;
            CalculateCapacities();
        }

        private void rdmotTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.RD-MOT"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void rdmotTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // These read settings take whole numbers, so "1.5" fails to parse and is
                    // flagged rather than stored; MaxLength 7 limits how much can be typed.
                    m_currentScale["SC.RD-MOT"].Value = int.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void rdstaTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.RD-STA"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void rdstaTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    m_currentScale["SC.RD-STA"].Value = int.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void sampleRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            ListBox s = sender as ListBox;

            if (s != null)
            {
                this.m_currentScale["SC.SMPRAT"].Value = s.Text;
                this.ErrorProvider1.SetError(s, "");
            }
        }

        private void scaleListContext_Popup(object sender, System.EventArgs e)
        {
            // The menu item is enabled only while a scale is selected in the list.
            configureScaleTypeMenuItem.Enabled = (itemsList.SelectedItems.Count > 0);
        }

        private void SecondaryTab_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void Settings_Changed(object sender, System.EventArgs e)
        {
            // Reapplies the tile settings whenever they change, the same two assignments the
            // constructor makes at start.
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        private void tareFunctionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            ListBox s = sender as ListBox;

            if (s != null)
            {
                this.m_currentScale["SC.TAREFN"].Value = s.Text;
            }
        }

        private void txtGraduations_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;
            if (s != null)
            {
                // Besides restoring the stored value, leaving this box updates the mirrored label
                // and capacity, since an unparsable edit could have left them blank or stale.
                s.Text = m_currentScale["SC.GRADS"].ToString(CultureInfo.CurrentCulture);

                lblPrimaryGrads.Text = s.Text;
                CalculateCapacities();

                ErrorProvider1.SetError(s, "");
            }
        }

        private void txtGraduations_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // On success the mirror label and capacity update at once. On failure they
                    // keep their last values and only the error mark shows, because the exception
                    // skips the lines after the parse.
                    m_currentScale["SC.GRADS"].Value = int.Parse(s.Text, CultureInfo.CurrentCulture);

                    ErrorProvider1.SetError(s, "");

                    lblPrimaryGrads.Text = this.txtGraduations.Text;
                    CalculateCapacities();
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void wSpan_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.LC.CW"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void wSpan_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // The stored span is an integer, so it is parsed with int.Parse; since the box
                    // is read-only, this handler runs mainly when code sets the text outside
                    // loading, such as on leaving the box.
                    m_currentScale["SC.LC.CW"].Value = int.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void wVal_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.WVAL"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void wVal_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    m_currentScale["SC.WVAL"].Value = double.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void wZero_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.LC.CD"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }
        
        private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
        {
            // The decimal-point text is searched for a literal '.', whatever the culture's
            // separator is.
            int decimalIndex = decimalPointSelection.IndexOf(".", 0);

            if (decimalIndex == -1)
            {
                // Without a point, the trailing zeros set the factor: "8880" gives 10, "88800"
                // gives 100 and "8888" gives 1. The "00" check must come first, since any text
                // ending in "00" also ends in "0".
                displayedPrecision = "0";                    // integer scales have 0 decimal precision

                if (decimalPointSelection.EndsWith("00"))
                    decimalMultiplier = 100;
                else if (decimalPointSelection.EndsWith("0"))
                    decimalMultiplier = 10;
                else
                    decimalMultiplier = 1;
            }
            else
            {
                // With a point, the digits after it set both values: for "888.88" the point is at
                // index 3 of 6 characters, so 6 - 3 - 1 = 2 decimals and a factor of 10^-2 = 0.01.
                int preLength = decimalPointSelection.Length - decimalIndex - 1;

                displayedPrecision = preLength.ToString();
                decimalMultiplier = Math.Pow(10, -preLength);
            }
        }
        
        private void wZero_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // The zero value is stored as an integer, like the span.
                    m_currentScale["SC.LC.CD"].Value = int.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void zeroRange_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.ZRANGE"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void zeroRange_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // Zero range accepts decimals; the failure path keeps the stored value and
                    // marks the box.
                    m_currentScale["SC.ZRANGE"].Value = double.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        private void zeroTrackBand_Leave(object sender, System.EventArgs e)
        {
            if (m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                s.Text = m_currentScale["SC.ZTRKBND"].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(s, "");
            }
        }

        private void zeroTrackBand_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            TextBox s = sender as TextBox;

            if (s != null)
            {
                try
                {
                    // Zero track band is parsed as a double like the other band and range
                    // settings.
                    m_currentScale["SC.ZTRKBND"].Value = double.Parse(s.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(s, "");
                }
                catch
                {
                    ErrorProvider1.SetError(s, "Value out of range");
                }
            }
        }

        /// <summary>
        /// Given to SendToIndicator as its download error callback; it returns false for every
        /// command it receives.
        /// </summary>
        private bool DownloadScreenErrHandler(String Command)
        {            
            return false;
        }

        #endregion

        #region IChildView Members

        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended while one view replaces the other, so the panel lays out once at
            // ResumeLayout rather than after each add, remove and visibility change.
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                // Leaving the text view removes it from the panel and disposes it, so each later
                // switch builds a fresh one.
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
                // The text view is built only when none exists; a second call for a text view
                // leaves the existing one and its text as they are.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    tabPanel.Controls.Add(m_rtfTextView);

                    // The text comes from the whole collection rather than from the current
                    // record.
                    string text = m_scales.GetTextViewData();
                    m_rtfTextView.Text = text;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            this.ResumeLayout(true);
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Copy and cut are offered only when the focused control is a text box with a selection; a
        /// focused list gives false.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                // is there a selection in the active control?
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                // is there a selection in the active control?
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Paste depends only on text being on the clipboard; Paste itself also checks that
                // a text box has focus.
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
            }
        }

        /// <summary>
        /// Each clipboard command acts on the focused control only when it is a text box, and
        /// repeats the same check its Can property makes, so a call made without checking first
        /// does nothing.
        /// </summary>
        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase w = (TextBoxBase)this.ActiveControl;

                if (w.SelectionLength > 0)
                {
                    w.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase w = (TextBoxBase)this.ActiveControl;

                if (w.SelectionLength > 0)
                    w.Cut();
            }
        }

        void IClipboard.Paste()
        {
            if ((this.ActiveControl is TextBoxBase) && Clipboard.ContainsText())
                ((TextBoxBase)this.ActiveControl).Paste();
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase w = (TextBoxBase)this.ActiveControl;

                if (w.CanUndo)
                    w.Undo();
            }
        }

        #endregion
        
        #region IReloadDefaults Members

        /// <summary>
        /// Casts the current record to IReloadDefaults, so the record must implement it and must
        /// have been selected.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_currentScale).ReloadDefaults();
            // The defaults replace the stored values, so every tab is reloaded to show them.
            LoadData();
        }

        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string printData = "";

            // Looks the interface up by name, ignoring case. A record without it prints as an
            // empty string.
            if (m_currentScale.GetType().GetInterface("IChildPrint", true) != null)
            {
                printData = ((IChildPrint)m_currentScale).GetPrintData(pc);
            }

            return printData;
        }

        #endregion

        #region ICalibration Members

        public void Show(IIndicatorComm indicatorComm)
        {
            if (this.m_currentScale != null)
            {
                // The wizard runs modally against the current record and is disposed when it
                // closes; nothing happens when no record is selected.
                using (Calibration.CalibrationWizardForm calibrationForm = new EVTADOR.Revolution.rev480.v311.Calibration.CalibrationWizardForm(indicatorComm, m_currentScale))
                {
                    calibrationForm.ShowDialog(this);
                }

                // Only the calibration boxes are refreshed, from whatever values the record holds
                // after the wizard.
                LoadCalibrationControls();
            }
        }

        #endregion

        #region IChildSync Members

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The values read are shown by reloading every tab, and true is returned whatever the
            // read did.
            m_currentScale.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The return value of SendToIndicator is passed straight back, with
            // DownloadScreenErrHandler as its error callback.
            DownloadErrorHandlerCallback ErrorHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_currentScale.SendToIndicator(indicatorComm, ErrorHandler);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here stops the settings object from holding a reference to this
                // control and calling Settings_Changed after disposal.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(Settings_Changed);
                
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the threshold box through its field rather than the sender; otherwise it follows
        /// the other numeric handlers: parse on each change, store on success, flag on failure.
        /// </summary>
        private void digitalFilterThresholdTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentScale == null)
                return;

            try
            {
                m_currentScale["SC.DFTHRH"].Value = double.Parse(digitalFilterThresholdTextBox.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(digitalFilterThresholdTextBox, "");
            }
            catch
            {
                ErrorProvider1.SetError(digitalFilterThresholdTextBox, "Value out of range");
            }
        }

        private void digitalFilterThresholdTextBox_Leave(object sender, EventArgs e)
        {
            if (m_currentScale == null)
                return;

            // Restores the stored threshold on leaving, which discards any unparsable text and
            // clears the error mark.
            digitalFilterThresholdTextBox.Text = m_currentScale["SC.DFTHRH"].ToString(CultureInfo.CurrentCulture);
            ErrorProvider1.SetError(digitalFilterThresholdTextBox, "");
        }
    }
}
