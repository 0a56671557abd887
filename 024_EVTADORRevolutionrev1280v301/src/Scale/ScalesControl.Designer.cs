using System;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev1280.v301.Scale
{
	/// <summary>
	/// The Scale Control View
	/// </summary>
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
		#region Windows Form Designer generated code


        /// <summary>
        /// Builds the tabbed scale editor with layout suspended until all controls are added; text
        /// fields also handle Leave, lists SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVTADOR.Revolution.rev1280.v301.Scale.ScalesControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.informatList = new System.Windows.Forms.ComboBox();
            this.label73 = new System.Windows.Forms.Label();
            this.minPrintWeight = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.initialZeroRange = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.aliasTextbox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.peakHoldList = new System.Windows.Forms.ListBox();
            this.label62 = new System.Windows.Forms.Label();
            this.powerUpModeList = new System.Windows.Forms.ListBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tareFunctionList = new System.Windows.Forms.ListBox();
            this.label23 = new System.Windows.Forms.Label();
            this.scaleVisible = new System.Windows.Forms.CheckBox();
            this.accumulator = new System.Windows.Forms.CheckBox();
            this.standstillTime = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.motionBand = new System.Windows.Forms.TextBox();
            this.zeroRange = new System.Windows.Forms.TextBox();
            this.zeroTrackBand = new System.Windows.Forms.TextBox();
            this.btnWizard = new System.Windows.Forms.Button();
            this.lstOverload = new System.Windows.Forms.ListBox();
            this.txtCapacity = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.multiRangeList = new System.Windows.Forms.ListBox();
            this.label58 = new System.Windows.Forms.Label();
            this.lowRangeDisplayDivList = new System.Windows.Forms.ListBox();
            this.lowRangeDecimalList = new System.Windows.Forms.ListBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.lowRangeCapacity = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.midRangeDisplayDivList = new System.Windows.Forms.ListBox();
            this.midRangeDecimalList = new System.Windows.Forms.ListBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.midRangeCapacity = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.abFilterThreshold = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.abSensitivity = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.txtDampingTime = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.cbDigitalFilter = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.rattleTrapEnabled = new System.Windows.Forms.CheckBox();
            this.digitalFilterThresholdList = new System.Windows.Forms.ListBox();
            this.label37 = new System.Windows.Forms.Label();
            this.sampleRateList = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.digitalFilterSensitivityList = new System.Windows.Forms.ListBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.digitalFilter3 = new System.Windows.Forms.ComboBox();
            this.digitalFilter2 = new System.Windows.Forms.ComboBox();
            this.digitalFilter1 = new System.Windows.Forms.ComboBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.btnFilteringHelp = new System.Windows.Forms.Button();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.tabFormatting = new System.Windows.Forms.TabControl();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.priUnitsEnabled = new System.Windows.Forms.CheckBox();
            this.lstPriUnits = new System.Windows.Forms.ListBox();
            this.lstPriDspDiv = new System.Windows.Forms.ListBox();
            this.lstPriDecPoint = new System.Windows.Forms.ListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.secUnitsEnabled = new System.Windows.Forms.CheckBox();
            this.btnSelectSecMultiplier = new System.Windows.Forms.Button();
            this.txtSecMultiplier = new System.Windows.Forms.TextBox();
            this.Label18 = new System.Windows.Forms.Label();
            this.lstSecUnits = new System.Windows.Forms.ListBox();
            this.lstSecDspDiv = new System.Windows.Forms.ListBox();
            this.lstSecDecPoint = new System.Windows.Forms.ListBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label17 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.terUnitsEnabled = new System.Windows.Forms.CheckBox();
            this.btnSelectTerMultiplier = new System.Windows.Forms.Button();
            this.txtTerMultiplier = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.lstTerUnits = new System.Windows.Forms.ListBox();
            this.lstTerDspDiv = new System.Windows.Forms.ListBox();
            this.lstTerDecPoint = new System.Windows.Forms.ListBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.rocUnitsList = new System.Windows.Forms.ListBox();
            this.label57 = new System.Windows.Forms.Label();
            this.rocInterval = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.lstRocDecimal = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.cUnits3 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cUnits2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cUnits1 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.linearPanel = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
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
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.dateOfMaxWeighment = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.maxWeighment = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.numberOfWeighments = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.weighmentThreshold = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.analogInputRangeList = new System.Windows.Forms.ListBox();
            this.label54 = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.itemsList = new System.Windows.Forms.ListView();
            this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
            this.scaleListContext = new System.Windows.Forms.ContextMenu();
            this.configureScaleTypeMenuItem = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sampleRateList1 = new System.Windows.Forms.ListBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.tabFormatting.SuspendLayout();
            this.TabPage4.SuspendLayout();
            this.TabPage5.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.linearPanel.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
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
            this.Panel2.Size = new System.Drawing.Size(656, 507);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(152, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(496, 495);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.tabPage12);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.tabPage8);
            this.tabSections.Controls.Add(this.tabPage9);
            this.tabSections.Controls.Add(this.tabPage10);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 495);
            this.tabSections.TabIndex = 4;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.informatList);
            this.TabPage1.Controls.Add(this.label73);
            this.TabPage1.Controls.Add(this.minPrintWeight);
            this.TabPage1.Controls.Add(this.label72);
            this.TabPage1.Controls.Add(this.initialZeroRange);
            this.TabPage1.Controls.Add(this.label71);
            this.TabPage1.Controls.Add(this.aliasTextbox);
            this.TabPage1.Controls.Add(this.label19);
            this.TabPage1.Controls.Add(this.peakHoldList);
            this.TabPage1.Controls.Add(this.label62);
            this.TabPage1.Controls.Add(this.powerUpModeList);
            this.TabPage1.Controls.Add(this.label24);
            this.TabPage1.Controls.Add(this.tareFunctionList);
            this.TabPage1.Controls.Add(this.label23);
            this.TabPage1.Controls.Add(this.scaleVisible);
            this.TabPage1.Controls.Add(this.accumulator);
            this.TabPage1.Controls.Add(this.standstillTime);
            this.TabPage1.Controls.Add(this.label11);
            this.TabPage1.Controls.Add(this.motionBand);
            this.TabPage1.Controls.Add(this.zeroRange);
            this.TabPage1.Controls.Add(this.zeroTrackBand);
            this.TabPage1.Controls.Add(this.btnWizard);
            this.TabPage1.Controls.Add(this.lstOverload);
            this.TabPage1.Controls.Add(this.txtCapacity);
            this.TabPage1.Controls.Add(this.Label4);
            this.TabPage1.Controls.Add(this.Label12);
            this.TabPage1.Controls.Add(this.Label13);
            this.TabPage1.Controls.Add(this.Label14);
            this.TabPage1.Controls.Add(this.Label16);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 469);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // informatList
            // 
            this.informatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.informatList.Location = new System.Drawing.Point(264, 292);
            this.informatList.Name = "informatList";
            this.informatList.Size = new System.Drawing.Size(181, 21);
            this.informatList.TabIndex = 46;
            this.informatList.SelectedIndexChanged += new System.EventHandler(this.informatList_SelectedIndexChanged);
            // 
            // label73
            // 
            this.label73.BackColor = System.Drawing.Color.Transparent;
            this.label73.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label73.Location = new System.Drawing.Point(264, 276);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(184, 16);
            this.label73.TabIndex = 47;
            this.label73.Text = "Serial Scale Input Format";
            // 
            // minPrintWeight
            // 
            this.minPrintWeight.Location = new System.Drawing.Point(21, 224);
            this.minPrintWeight.Name = "minPrintWeight";
            this.minPrintWeight.Size = new System.Drawing.Size(184, 21);
            this.minPrintWeight.TabIndex = 6;
            this.minPrintWeight.TextChanged += new System.EventHandler(this.minPrintWeight_TextChanged);
            this.minPrintWeight.Leave += new System.EventHandler(this.minPrintWeight_Leave);
            // 
            // label72
            // 
            this.label72.BackColor = System.Drawing.Color.Transparent;
            this.label72.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label72.Location = new System.Drawing.Point(21, 208);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(184, 16);
            this.label72.TabIndex = 45;
            this.label72.Text = "Minimum Print Weight";
            // 
            // initialZeroRange
            // 
            this.initialZeroRange.Location = new System.Drawing.Point(24, 176);
            this.initialZeroRange.Name = "initialZeroRange";
            this.initialZeroRange.Size = new System.Drawing.Size(184, 21);
            this.initialZeroRange.TabIndex = 5;
            this.initialZeroRange.TextChanged += new System.EventHandler(this.initialZeroRange_TextChanged);
            this.initialZeroRange.Leave += new System.EventHandler(this.initialZeroRange_Leave);
            // 
            // label71
            // 
            this.label71.BackColor = System.Drawing.Color.Transparent;
            this.label71.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label71.Location = new System.Drawing.Point(24, 160);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(184, 16);
            this.label71.TabIndex = 43;
            this.label71.Text = "Initial Zero Range";
            // 
            // aliasTextbox
            // 
            this.aliasTextbox.Location = new System.Drawing.Point(24, 373);
            this.aliasTextbox.Name = "aliasTextbox";
            this.aliasTextbox.Size = new System.Drawing.Size(184, 21);
            this.aliasTextbox.TabIndex = 9;
            this.aliasTextbox.TextChanged += new System.EventHandler(this.aliasTextbox_TextChanged);
            this.aliasTextbox.Leave += new System.EventHandler(this.aliasTextbox_Leave);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(24, 357);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(184, 16);
            this.label19.TabIndex = 41;
            this.label19.Text = "Alias";
            // 
            // peakHoldList
            // 
            this.peakHoldList.IntegralHeight = false;
            this.peakHoldList.Location = new System.Drawing.Point(264, 224);
            this.peakHoldList.Name = "peakHoldList";
            this.peakHoldList.Size = new System.Drawing.Size(184, 40);
            this.peakHoldList.TabIndex = 14;
            this.peakHoldList.SelectedIndexChanged += new System.EventHandler(this.peakHoldList_SelectedIndexChanged);
            // 
            // label62
            // 
            this.label62.BackColor = System.Drawing.Color.Transparent;
            this.label62.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label62.Location = new System.Drawing.Point(264, 208);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(184, 16);
            this.label62.TabIndex = 39;
            this.label62.Text = "Peak Hold";
            // 
            // powerUpModeList
            // 
            this.powerUpModeList.IntegralHeight = false;
            this.powerUpModeList.Location = new System.Drawing.Point(264, 160);
            this.powerUpModeList.Name = "powerUpModeList";
            this.powerUpModeList.Size = new System.Drawing.Size(184, 40);
            this.powerUpModeList.TabIndex = 13;
            this.powerUpModeList.SelectedIndexChanged += new System.EventHandler(this.powerUpModeList_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(264, 144);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(184, 16);
            this.label24.TabIndex = 33;
            this.label24.Text = "Power Up Mode";
            // 
            // tareFunctionList
            // 
            this.tareFunctionList.IntegralHeight = false;
            this.tareFunctionList.Location = new System.Drawing.Point(264, 96);
            this.tareFunctionList.Name = "tareFunctionList";
            this.tareFunctionList.Size = new System.Drawing.Size(184, 40);
            this.tareFunctionList.TabIndex = 12;
            this.tareFunctionList.SelectedIndexChanged += new System.EventHandler(this.tareFunctionList_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(264, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(184, 16);
            this.label23.TabIndex = 31;
            this.label23.Text = "Tare Function";
            // 
            // scaleVisible
            // 
            this.scaleVisible.BackColor = System.Drawing.Color.Transparent;
            this.scaleVisible.Location = new System.Drawing.Point(24, 434);
            this.scaleVisible.Name = "scaleVisible";
            this.scaleVisible.Size = new System.Drawing.Size(184, 16);
            this.scaleVisible.TabIndex = 10;
            this.scaleVisible.Text = "Visible";
            this.scaleVisible.UseVisualStyleBackColor = false;
            this.scaleVisible.CheckedChanged += new System.EventHandler(this.scaleVisible_CheckedChanged);
            // 
            // accumulator
            // 
            this.accumulator.BackColor = System.Drawing.Color.Transparent;
            this.accumulator.Location = new System.Drawing.Point(24, 410);
            this.accumulator.Name = "accumulator";
            this.accumulator.Size = new System.Drawing.Size(184, 16);
            this.accumulator.TabIndex = 29;
            this.accumulator.Text = "Accumulator";
            this.accumulator.UseVisualStyleBackColor = false;
            this.accumulator.CheckedChanged += new System.EventHandler(this.accumulator_CheckedChanged);
            // 
            // standstillTime
            // 
            this.standstillTime.Location = new System.Drawing.Point(24, 324);
            this.standstillTime.Name = "standstillTime";
            this.standstillTime.Size = new System.Drawing.Size(184, 21);
            this.standstillTime.TabIndex = 8;
            this.standstillTime.TextChanged += new System.EventHandler(this.standstillTime_TextChanged);
            this.standstillTime.Leave += new System.EventHandler(this.standstillTime_Leave);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(24, 308);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 27;
            this.label11.Text = "Standstill Time";
            // 
            // motionBand
            // 
            this.motionBand.Location = new System.Drawing.Point(24, 276);
            this.motionBand.Name = "motionBand";
            this.motionBand.Size = new System.Drawing.Size(184, 21);
            this.motionBand.TabIndex = 7;
            this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
            this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
            // 
            // zeroRange
            // 
            this.zeroRange.Location = new System.Drawing.Point(24, 128);
            this.zeroRange.Name = "zeroRange";
            this.zeroRange.Size = new System.Drawing.Size(184, 21);
            this.zeroRange.TabIndex = 4;
            this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
            this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
            // 
            // zeroTrackBand
            // 
            this.zeroTrackBand.Location = new System.Drawing.Point(24, 80);
            this.zeroTrackBand.Name = "zeroTrackBand";
            this.zeroTrackBand.Size = new System.Drawing.Size(184, 21);
            this.zeroTrackBand.TabIndex = 3;
            this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
            this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
            // 
            // btnWizard
            // 
            this.btnWizard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
            this.btnWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnWizard.Location = new System.Drawing.Point(344, 344);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(104, 72);
            this.btnWizard.TabIndex = 16;
            this.btnWizard.Text = "Launch Scale Wizard";
            this.btnWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // lstOverload
            // 
            this.lstOverload.IntegralHeight = false;
            this.lstOverload.Location = new System.Drawing.Point(264, 32);
            this.lstOverload.Name = "lstOverload";
            this.lstOverload.Size = new System.Drawing.Size(184, 40);
            this.lstOverload.TabIndex = 11;
            this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
            // 
            // txtCapacity
            // 
            this.txtCapacity.Location = new System.Drawing.Point(24, 32);
            this.txtCapacity.MaxLength = 7;
            this.txtCapacity.Name = "txtCapacity";
            this.txtCapacity.Size = new System.Drawing.Size(184, 21);
            this.txtCapacity.TabIndex = 2;
            this.txtCapacity.TextChanged += new System.EventHandler(this.txtCapacity_TextChanged);
            this.txtCapacity.Leave += new System.EventHandler(this.txtCapacity_Leave);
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
            this.Label13.Text = "&Capacity";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(24, 260);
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
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.multiRangeList);
            this.tabPage12.Controls.Add(this.label58);
            this.tabPage12.Controls.Add(this.lowRangeDisplayDivList);
            this.tabPage12.Controls.Add(this.lowRangeDecimalList);
            this.tabPage12.Controls.Add(this.label49);
            this.tabPage12.Controls.Add(this.label60);
            this.tabPage12.Controls.Add(this.lowRangeCapacity);
            this.tabPage12.Controls.Add(this.label61);
            this.tabPage12.Controls.Add(this.midRangeDisplayDivList);
            this.tabPage12.Controls.Add(this.midRangeDecimalList);
            this.tabPage12.Controls.Add(this.label21);
            this.tabPage12.Controls.Add(this.label26);
            this.tabPage12.Controls.Add(this.midRangeCapacity);
            this.tabPage12.Controls.Add(this.label27);
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(476, 469);
            this.tabPage12.TabIndex = 6;
            this.tabPage12.Text = "MRMI";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // multiRangeList
            // 
            this.multiRangeList.IntegralHeight = false;
            this.multiRangeList.Location = new System.Drawing.Point(15, 33);
            this.multiRangeList.Name = "multiRangeList";
            this.multiRangeList.Size = new System.Drawing.Size(193, 40);
            this.multiRangeList.TabIndex = 42;
            this.multiRangeList.SelectedIndexChanged += new System.EventHandler(this.multiRangeList_SelectedIndexChanged);
            // 
            // label58
            // 
            this.label58.BackColor = System.Drawing.Color.Transparent;
            this.label58.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label58.Location = new System.Drawing.Point(15, 17);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(184, 16);
            this.label58.TabIndex = 43;
            this.label58.Text = "Split Mode";
            // 
            // lowRangeDisplayDivList
            // 
            this.lowRangeDisplayDivList.IntegralHeight = false;
            this.lowRangeDisplayDivList.Location = new System.Drawing.Point(270, 266);
            this.lowRangeDisplayDivList.Name = "lowRangeDisplayDivList";
            this.lowRangeDisplayDivList.Size = new System.Drawing.Size(193, 64);
            this.lowRangeDisplayDivList.TabIndex = 5;
            this.lowRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.lowRangeDisplayDivList_SelectedIndexChanged);
            // 
            // lowRangeDecimalList
            // 
            this.lowRangeDecimalList.IntegralHeight = false;
            this.lowRangeDecimalList.Location = new System.Drawing.Point(270, 138);
            this.lowRangeDecimalList.Name = "lowRangeDecimalList";
            this.lowRangeDecimalList.Size = new System.Drawing.Size(193, 104);
            this.lowRangeDecimalList.TabIndex = 4;
            this.lowRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.lowRangeDecimalList_SelectedIndexChanged);
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label49.Location = new System.Drawing.Point(270, 250);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(193, 16);
            this.label49.TabIndex = 41;
            this.label49.Text = "&Display Division";
            // 
            // label60
            // 
            this.label60.BackColor = System.Drawing.Color.Transparent;
            this.label60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label60.Location = new System.Drawing.Point(270, 122);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(193, 16);
            this.label60.TabIndex = 39;
            this.label60.Text = "Decimal &Point";
            // 
            // lowRangeCapacity
            // 
            this.lowRangeCapacity.Location = new System.Drawing.Point(270, 99);
            this.lowRangeCapacity.Name = "lowRangeCapacity";
            this.lowRangeCapacity.Size = new System.Drawing.Size(193, 21);
            this.lowRangeCapacity.TabIndex = 3;
            this.lowRangeCapacity.TextChanged += new System.EventHandler(this.lowRangeCapacity_TextChanged);
            // 
            // label61
            // 
            this.label61.BackColor = System.Drawing.Color.Transparent;
            this.label61.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label61.Location = new System.Drawing.Point(270, 83);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(193, 16);
            this.label61.TabIndex = 37;
            this.label61.Text = "Low Range Capacity";
            // 
            // midRangeDisplayDivList
            // 
            this.midRangeDisplayDivList.IntegralHeight = false;
            this.midRangeDisplayDivList.Location = new System.Drawing.Point(15, 266);
            this.midRangeDisplayDivList.Name = "midRangeDisplayDivList";
            this.midRangeDisplayDivList.Size = new System.Drawing.Size(193, 64);
            this.midRangeDisplayDivList.TabIndex = 2;
            this.midRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.midRangeDisplayDivList_SelectedIndexChanged);
            // 
            // midRangeDecimalList
            // 
            this.midRangeDecimalList.IntegralHeight = false;
            this.midRangeDecimalList.Location = new System.Drawing.Point(15, 138);
            this.midRangeDecimalList.Name = "midRangeDecimalList";
            this.midRangeDecimalList.Size = new System.Drawing.Size(193, 104);
            this.midRangeDecimalList.TabIndex = 1;
            this.midRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.midRangeDecimalList_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(15, 250);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(193, 16);
            this.label21.TabIndex = 35;
            this.label21.Text = "&Display Division";
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(15, 122);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(193, 16);
            this.label26.TabIndex = 33;
            this.label26.Text = "Decimal &Point";
            // 
            // midRangeCapacity
            // 
            this.midRangeCapacity.Location = new System.Drawing.Point(15, 99);
            this.midRangeCapacity.Name = "midRangeCapacity";
            this.midRangeCapacity.Size = new System.Drawing.Size(193, 21);
            this.midRangeCapacity.TabIndex = 0;
            this.midRangeCapacity.TextChanged += new System.EventHandler(this.midRangeCapacity_TextChanged);
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label27.Location = new System.Drawing.Point(15, 83);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(193, 16);
            this.label27.TabIndex = 31;
            this.label27.Text = "Mid Range Capacity";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.abFilterThreshold);
            this.TabPage3.Controls.Add(this.label69);
            this.TabPage3.Controls.Add(this.abSensitivity);
            this.TabPage3.Controls.Add(this.label70);
            this.TabPage3.Controls.Add(this.label68);
            this.TabPage3.Controls.Add(this.txtDampingTime);
            this.TabPage3.Controls.Add(this.label67);
            this.TabPage3.Controls.Add(this.cbDigitalFilter);
            this.TabPage3.Controls.Add(this.label66);
            this.TabPage3.Controls.Add(this.rattleTrapEnabled);
            this.TabPage3.Controls.Add(this.digitalFilterThresholdList);
            this.TabPage3.Controls.Add(this.label37);
            this.TabPage3.Controls.Add(this.sampleRateList);
            this.TabPage3.Controls.Add(this.label36);
            this.TabPage3.Controls.Add(this.digitalFilterSensitivityList);
            this.TabPage3.Controls.Add(this.label35);
            this.TabPage3.Controls.Add(this.label34);
            this.TabPage3.Controls.Add(this.label33);
            this.TabPage3.Controls.Add(this.label32);
            this.TabPage3.Controls.Add(this.digitalFilter3);
            this.TabPage3.Controls.Add(this.digitalFilter2);
            this.TabPage3.Controls.Add(this.digitalFilter1);
            this.TabPage3.Controls.Add(this.Label7);
            this.TabPage3.Controls.Add(this.btnFilteringHelp);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(476, 469);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Filtering";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // abFilterThreshold
            // 
            this.abFilterThreshold.Location = new System.Drawing.Point(261, 162);
            this.abFilterThreshold.MaxLength = 7;
            this.abFilterThreshold.Name = "abFilterThreshold";
            this.abFilterThreshold.Size = new System.Drawing.Size(184, 21);
            this.abFilterThreshold.TabIndex = 4;
            this.abFilterThreshold.TextChanged += new System.EventHandler(this.abFilterThreshold_TextChanged);
            this.abFilterThreshold.Leave += new System.EventHandler(this.abFilterThreshold_Leave);
            // 
            // label69
            // 
            this.label69.BackColor = System.Drawing.Color.Transparent;
            this.label69.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label69.Location = new System.Drawing.Point(261, 146);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(184, 16);
            this.label69.TabIndex = 33;
            this.label69.Text = "Filter Threshold (Display Divisions)";
            // 
            // abSensitivity
            // 
            this.abSensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.abSensitivity.Location = new System.Drawing.Point(10, 162);
            this.abSensitivity.Name = "abSensitivity";
            this.abSensitivity.Size = new System.Drawing.Size(181, 21);
            this.abSensitivity.TabIndex = 3;
            this.abSensitivity.SelectedIndexChanged += new System.EventHandler(this.abSensitivity_SelectedIndexChanged);
            // 
            // label70
            // 
            this.label70.BackColor = System.Drawing.Color.Transparent;
            this.label70.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label70.Location = new System.Drawing.Point(10, 146);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(184, 16);
            this.label70.TabIndex = 32;
            this.label70.Text = "Filter Sensitivity";
            // 
            // label68
            // 
            this.label68.BackColor = System.Drawing.Color.Transparent;
            this.label68.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label68.Location = new System.Drawing.Point(5, 118);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(184, 16);
            this.label68.TabIndex = 31;
            this.label68.Text = "A-B Digital Filter";
            // 
            // txtDampingTime
            // 
            this.txtDampingTime.Location = new System.Drawing.Point(261, 25);
            this.txtDampingTime.MaxLength = 7;
            this.txtDampingTime.Name = "txtDampingTime";
            this.txtDampingTime.Size = new System.Drawing.Size(184, 21);
            this.txtDampingTime.TabIndex = 1;
            this.txtDampingTime.TextChanged += new System.EventHandler(this.txtDampingTime_TextChanged);
            this.txtDampingTime.Leave += new System.EventHandler(this.txtDampingTime_Leave);
            // 
            // label67
            // 
            this.label67.BackColor = System.Drawing.Color.Transparent;
            this.label67.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label67.Location = new System.Drawing.Point(261, 9);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(184, 16);
            this.label67.TabIndex = 28;
            this.label67.Text = "Damping Time Constant";
            // 
            // cbDigitalFilter
            // 
            this.cbDigitalFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDigitalFilter.Location = new System.Drawing.Point(124, 75);
            this.cbDigitalFilter.Name = "cbDigitalFilter";
            this.cbDigitalFilter.Size = new System.Drawing.Size(217, 21);
            this.cbDigitalFilter.TabIndex = 2;
            this.cbDigitalFilter.SelectedIndexChanged += new System.EventHandler(this.cbDigitalFilter_SelectedIndexChanged);
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label66.Location = new System.Drawing.Point(7, 78);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(111, 16);
            this.label66.TabIndex = 26;
            this.label66.Text = "Digital Filtering Type";
            // 
            // rattleTrapEnabled
            // 
            this.rattleTrapEnabled.BackColor = System.Drawing.Color.Transparent;
            this.rattleTrapEnabled.Location = new System.Drawing.Point(10, 353);
            this.rattleTrapEnabled.Name = "rattleTrapEnabled";
            this.rattleTrapEnabled.Size = new System.Drawing.Size(184, 16);
            this.rattleTrapEnabled.TabIndex = 11;
            this.rattleTrapEnabled.Text = "RattleTrap Enabled";
            this.rattleTrapEnabled.UseVisualStyleBackColor = false;
            this.rattleTrapEnabled.CheckedChanged += new System.EventHandler(this.rattleTrapEnabled_CheckedChanged);
            // 
            // digitalFilterThresholdList
            // 
            this.digitalFilterThresholdList.IntegralHeight = false;
            this.digitalFilterThresholdList.Location = new System.Drawing.Point(261, 299);
            this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
            this.digitalFilterThresholdList.Size = new System.Drawing.Size(184, 48);
            this.digitalFilterThresholdList.TabIndex = 10;
            this.digitalFilterThresholdList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(261, 283);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(184, 16);
            this.label37.TabIndex = 23;
            this.label37.Text = "Digital Filter Threshold";
            // 
            // sampleRateList
            // 
            this.sampleRateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampleRateList.Location = new System.Drawing.Point(10, 25);
            this.sampleRateList.Name = "sampleRateList";
            this.sampleRateList.Size = new System.Drawing.Size(181, 21);
            this.sampleRateList.TabIndex = 0;
            this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(10, 9);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(184, 16);
            this.label36.TabIndex = 21;
            this.label36.Text = "Sample Rate";
            // 
            // digitalFilterSensitivityList
            // 
            this.digitalFilterSensitivityList.IntegralHeight = false;
            this.digitalFilterSensitivityList.Location = new System.Drawing.Point(10, 299);
            this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
            this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 48);
            this.digitalFilterSensitivityList.TabIndex = 9;
            this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(10, 283);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 16);
            this.label35.TabIndex = 19;
            this.label35.Text = "Digital Filter Sensitivity";
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Location = new System.Drawing.Point(245, 228);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(96, 16);
            this.label34.TabIndex = 17;
            this.label34.Text = "Stage Three";
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.Location = new System.Drawing.Point(133, 228);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(96, 16);
            this.label33.TabIndex = 16;
            this.label33.Text = "Stage Two";
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(13, 228);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(96, 16);
            this.label32.TabIndex = 15;
            this.label32.Text = "Stage One";
            // 
            // digitalFilter3
            // 
            this.digitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter3.Location = new System.Drawing.Point(245, 244);
            this.digitalFilter3.Name = "digitalFilter3";
            this.digitalFilter3.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter3.TabIndex = 7;
            this.digitalFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // digitalFilter2
            // 
            this.digitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter2.Location = new System.Drawing.Point(133, 244);
            this.digitalFilter2.Name = "digitalFilter2";
            this.digitalFilter2.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter2.TabIndex = 6;
            this.digitalFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // digitalFilter1
            // 
            this.digitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter1.Location = new System.Drawing.Point(13, 244);
            this.digitalFilter1.Name = "digitalFilter1";
            this.digitalFilter1.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter1.TabIndex = 5;
            this.digitalFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // Label7
            // 
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label7.Location = new System.Drawing.Point(5, 204);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(184, 16);
            this.Label7.TabIndex = 0;
            this.Label7.Text = "Three Stage Filter";
            // 
            // btnFilteringHelp
            // 
            this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilteringHelp.Location = new System.Drawing.Point(357, 75);
            this.btnFilteringHelp.Name = "btnFilteringHelp";
            this.btnFilteringHelp.Size = new System.Drawing.Size(88, 23);
            this.btnFilteringHelp.TabIndex = 8;
            this.btnFilteringHelp.Text = "Filtering Help";
            this.btnFilteringHelp.Visible = false;
            this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.tabFormatting);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 469);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Formatting";
            this.TabPage2.UseVisualStyleBackColor = true;
            this.TabPage2.Visible = false;
            // 
            // tabFormatting
            // 
            this.tabFormatting.Controls.Add(this.TabPage4);
            this.tabFormatting.Controls.Add(this.TabPage5);
            this.tabFormatting.Controls.Add(this.tabPage7);
            this.tabFormatting.Controls.Add(this.tabPage6);
            this.tabFormatting.Controls.Add(this.tabPage11);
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
            this.TabPage4.Controls.Add(this.priUnitsEnabled);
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
            // priUnitsEnabled
            // 
            this.priUnitsEnabled.AutoSize = true;
            this.priUnitsEnabled.Location = new System.Drawing.Point(33, 20);
            this.priUnitsEnabled.Name = "priUnitsEnabled";
            this.priUnitsEnabled.Size = new System.Drawing.Size(130, 17);
            this.priUnitsEnabled.TabIndex = 0;
            this.priUnitsEnabled.Text = "Primary Units Enabled";
            this.priUnitsEnabled.UseVisualStyleBackColor = true;
            this.priUnitsEnabled.CheckedChanged += new System.EventHandler(this.priUnitsEnabled_CheckedChanged);
            // 
            // lstPriUnits
            // 
            this.lstPriUnits.IntegralHeight = false;
            this.lstPriUnits.Location = new System.Drawing.Point(225, 70);
            this.lstPriUnits.Name = "lstPriUnits";
            this.lstPriUnits.Size = new System.Drawing.Size(152, 80);
            this.lstPriUnits.TabIndex = 3;
            this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
            // 
            // lstPriDspDiv
            // 
            this.lstPriDspDiv.IntegralHeight = false;
            this.lstPriDspDiv.Location = new System.Drawing.Point(33, 198);
            this.lstPriDspDiv.Name = "lstPriDspDiv";
            this.lstPriDspDiv.Size = new System.Drawing.Size(152, 64);
            this.lstPriDspDiv.TabIndex = 2;
            this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
            // 
            // lstPriDecPoint
            // 
            this.lstPriDecPoint.IntegralHeight = false;
            this.lstPriDecPoint.Location = new System.Drawing.Point(33, 70);
            this.lstPriDecPoint.Name = "lstPriDecPoint";
            this.lstPriDecPoint.Size = new System.Drawing.Size(152, 104);
            this.lstPriDecPoint.TabIndex = 1;
            this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(225, 54);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(152, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Units";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(33, 182);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(152, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Display Division";
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(33, 54);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(152, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Decimal &Point";
            // 
            // TabPage5
            // 
            this.TabPage5.BackColor = System.Drawing.Color.Transparent;
            this.TabPage5.Controls.Add(this.secUnitsEnabled);
            this.TabPage5.Controls.Add(this.btnSelectSecMultiplier);
            this.TabPage5.Controls.Add(this.txtSecMultiplier);
            this.TabPage5.Controls.Add(this.Label18);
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
            // secUnitsEnabled
            // 
            this.secUnitsEnabled.AutoSize = true;
            this.secUnitsEnabled.Location = new System.Drawing.Point(33, 20);
            this.secUnitsEnabled.Name = "secUnitsEnabled";
            this.secUnitsEnabled.Size = new System.Drawing.Size(145, 17);
            this.secUnitsEnabled.TabIndex = 0;
            this.secUnitsEnabled.Text = "Secondary Units Enabled";
            this.secUnitsEnabled.UseVisualStyleBackColor = true;
            this.secUnitsEnabled.CheckedChanged += new System.EventHandler(this.secUnitsEnabled_CheckedChanged);
            // 
            // btnSelectSecMultiplier
            // 
            this.btnSelectSecMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelectSecMultiplier.Location = new System.Drawing.Point(352, 174);
            this.btnSelectSecMultiplier.Name = "btnSelectSecMultiplier";
            this.btnSelectSecMultiplier.Size = new System.Drawing.Size(24, 21);
            this.btnSelectSecMultiplier.TabIndex = 20;
            this.btnSelectSecMultiplier.Text = "...";
            this.btnSelectSecMultiplier.Visible = false;
            this.btnSelectSecMultiplier.Click += new System.EventHandler(this.btnSelectSecMultiplier_Click);
            // 
            // txtSecMultiplier
            // 
            this.txtSecMultiplier.Location = new System.Drawing.Point(224, 174);
            this.txtSecMultiplier.Name = "txtSecMultiplier";
            this.txtSecMultiplier.Size = new System.Drawing.Size(120, 21);
            this.txtSecMultiplier.TabIndex = 4;
            this.txtSecMultiplier.TextChanged += new System.EventHandler(this.txtSecMultiplier_TextChanged);
            this.txtSecMultiplier.Leave += new System.EventHandler(this.txtSecMultiplier_Leave);
            // 
            // Label18
            // 
            this.Label18.BackColor = System.Drawing.Color.Transparent;
            this.Label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label18.Location = new System.Drawing.Point(224, 158);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(152, 16);
            this.Label18.TabIndex = 6;
            this.Label18.Text = "&Multiplier";
            // 
            // lstSecUnits
            // 
            this.lstSecUnits.IntegralHeight = false;
            this.lstSecUnits.Location = new System.Drawing.Point(224, 70);
            this.lstSecUnits.Name = "lstSecUnits";
            this.lstSecUnits.Size = new System.Drawing.Size(152, 80);
            this.lstSecUnits.TabIndex = 3;
            this.lstSecUnits.SelectedIndexChanged += new System.EventHandler(this.lstSecUnits_SelectedIndexChanged);
            // 
            // lstSecDspDiv
            // 
            this.lstSecDspDiv.IntegralHeight = false;
            this.lstSecDspDiv.Location = new System.Drawing.Point(33, 198);
            this.lstSecDspDiv.Name = "lstSecDspDiv";
            this.lstSecDspDiv.Size = new System.Drawing.Size(152, 72);
            this.lstSecDspDiv.TabIndex = 2;
            this.lstSecDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstSecDspDiv_SelectedIndexChanged);
            // 
            // lstSecDecPoint
            // 
            this.lstSecDecPoint.IntegralHeight = false;
            this.lstSecDecPoint.Location = new System.Drawing.Point(33, 70);
            this.lstSecDecPoint.Name = "lstSecDecPoint";
            this.lstSecDecPoint.Size = new System.Drawing.Size(152, 104);
            this.lstSecDecPoint.TabIndex = 1;
            this.lstSecDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstSecDecPoint_SelectedIndexChanged);
            // 
            // Label5
            // 
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label5.Location = new System.Drawing.Point(224, 54);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(152, 16);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "&Units";
            // 
            // Label6
            // 
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label6.Location = new System.Drawing.Point(33, 182);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(152, 16);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "&Display Division";
            // 
            // Label17
            // 
            this.Label17.BackColor = System.Drawing.Color.Transparent;
            this.Label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label17.Location = new System.Drawing.Point(33, 54);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(152, 16);
            this.Label17.TabIndex = 0;
            this.Label17.Text = "Decimal &Point";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.terUnitsEnabled);
            this.tabPage7.Controls.Add(this.btnSelectTerMultiplier);
            this.tabPage7.Controls.Add(this.txtTerMultiplier);
            this.tabPage7.Controls.Add(this.label28);
            this.tabPage7.Controls.Add(this.lstTerUnits);
            this.tabPage7.Controls.Add(this.lstTerDspDiv);
            this.tabPage7.Controls.Add(this.lstTerDecPoint);
            this.tabPage7.Controls.Add(this.label29);
            this.tabPage7.Controls.Add(this.label30);
            this.tabPage7.Controls.Add(this.label31);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(408, 318);
            this.tabPage7.TabIndex = 3;
            this.tabPage7.Text = "Tertiary";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // terUnitsEnabled
            // 
            this.terUnitsEnabled.AutoSize = true;
            this.terUnitsEnabled.Location = new System.Drawing.Point(33, 20);
            this.terUnitsEnabled.Name = "terUnitsEnabled";
            this.terUnitsEnabled.Size = new System.Drawing.Size(132, 17);
            this.terUnitsEnabled.TabIndex = 0;
            this.terUnitsEnabled.Text = "Tertiary Units Enabled";
            this.terUnitsEnabled.UseVisualStyleBackColor = true;
            this.terUnitsEnabled.CheckedChanged += new System.EventHandler(this.terUnitsEnabled_CheckedChanged);
            // 
            // btnSelectTerMultiplier
            // 
            this.btnSelectTerMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelectTerMultiplier.Location = new System.Drawing.Point(352, 174);
            this.btnSelectTerMultiplier.Name = "btnSelectTerMultiplier";
            this.btnSelectTerMultiplier.Size = new System.Drawing.Size(24, 21);
            this.btnSelectTerMultiplier.TabIndex = 33;
            this.btnSelectTerMultiplier.Text = "...";
            this.btnSelectTerMultiplier.Visible = false;
            this.btnSelectTerMultiplier.Click += new System.EventHandler(this.btnSelectTerMultiplier_Click);
            // 
            // txtTerMultiplier
            // 
            this.txtTerMultiplier.Location = new System.Drawing.Point(224, 174);
            this.txtTerMultiplier.Name = "txtTerMultiplier";
            this.txtTerMultiplier.Size = new System.Drawing.Size(120, 21);
            this.txtTerMultiplier.TabIndex = 4;
            this.txtTerMultiplier.TextChanged += new System.EventHandler(this.txtTerMultiplier_TextChanged);
            this.txtTerMultiplier.Leave += new System.EventHandler(this.txtTerMultiplier_Leave);
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label28.Location = new System.Drawing.Point(224, 158);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(152, 16);
            this.label28.TabIndex = 25;
            this.label28.Text = "&Multiplier";
            // 
            // lstTerUnits
            // 
            this.lstTerUnits.IntegralHeight = false;
            this.lstTerUnits.Location = new System.Drawing.Point(224, 70);
            this.lstTerUnits.Name = "lstTerUnits";
            this.lstTerUnits.Size = new System.Drawing.Size(152, 79);
            this.lstTerUnits.TabIndex = 3;
            this.lstTerUnits.SelectedIndexChanged += new System.EventHandler(this.lstTerUnits_SelectedIndexChanged);
            // 
            // lstTerDspDiv
            // 
            this.lstTerDspDiv.IntegralHeight = false;
            this.lstTerDspDiv.Location = new System.Drawing.Point(33, 198);
            this.lstTerDspDiv.Name = "lstTerDspDiv";
            this.lstTerDspDiv.Size = new System.Drawing.Size(152, 72);
            this.lstTerDspDiv.TabIndex = 2;
            this.lstTerDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstTerDspDiv_SelectedIndexChanged);
            // 
            // lstTerDecPoint
            // 
            this.lstTerDecPoint.IntegralHeight = false;
            this.lstTerDecPoint.Location = new System.Drawing.Point(33, 70);
            this.lstTerDecPoint.Name = "lstTerDecPoint";
            this.lstTerDecPoint.Size = new System.Drawing.Size(152, 103);
            this.lstTerDecPoint.TabIndex = 1;
            this.lstTerDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstTerDecPoint_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label29.Location = new System.Drawing.Point(224, 54);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(152, 16);
            this.label29.TabIndex = 24;
            this.label29.Text = "&Units";
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label30.Location = new System.Drawing.Point(33, 182);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(152, 16);
            this.label30.TabIndex = 22;
            this.label30.Text = "&Display Division";
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label31.Location = new System.Drawing.Point(33, 54);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(152, 16);
            this.label31.TabIndex = 21;
            this.label31.Text = "Decimal &Point";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.rocUnitsList);
            this.tabPage6.Controls.Add(this.label57);
            this.tabPage6.Controls.Add(this.rocInterval);
            this.tabPage6.Controls.Add(this.label22);
            this.tabPage6.Controls.Add(this.lstRocDecimal);
            this.tabPage6.Controls.Add(this.label8);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(408, 318);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "Rate of Change";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // rocUnitsList
            // 
            this.rocUnitsList.Location = new System.Drawing.Point(224, 93);
            this.rocUnitsList.Name = "rocUnitsList";
            this.rocUnitsList.Size = new System.Drawing.Size(152, 56);
            this.rocUnitsList.TabIndex = 4;
            this.rocUnitsList.SelectedIndexChanged += new System.EventHandler(this.rocUnitsList_SelectedIndexChanged);
            // 
            // label57
            // 
            this.label57.BackColor = System.Drawing.Color.Transparent;
            this.label57.Location = new System.Drawing.Point(224, 77);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(152, 16);
            this.label57.TabIndex = 12;
            this.label57.Text = "Units";
            // 
            // rocInterval
            // 
            this.rocInterval.Location = new System.Drawing.Point(224, 40);
            this.rocInterval.Name = "rocInterval";
            this.rocInterval.Size = new System.Drawing.Size(152, 21);
            this.rocInterval.TabIndex = 2;
            this.rocInterval.TextChanged += new System.EventHandler(this.rocInterval_TextChanged);
            this.rocInterval.Leave += new System.EventHandler(this.rocInterval_Leave);
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(224, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(152, 16);
            this.label22.TabIndex = 8;
            this.label22.Text = "Capture Window (Seconds)";
            // 
            // lstRocDecimal
            // 
            this.lstRocDecimal.IntegralHeight = false;
            this.lstRocDecimal.Location = new System.Drawing.Point(32, 40);
            this.lstRocDecimal.Name = "lstRocDecimal";
            this.lstRocDecimal.Size = new System.Drawing.Size(152, 128);
            this.lstRocDecimal.TabIndex = 0;
            this.lstRocDecimal.SelectedIndexChanged += new System.EventHandler(this.lstRocDecimal_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(32, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(152, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "Decimal Point";
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.cUnits3);
            this.tabPage11.Controls.Add(this.label20);
            this.tabPage11.Controls.Add(this.cUnits2);
            this.tabPage11.Controls.Add(this.label9);
            this.tabPage11.Controls.Add(this.cUnits1);
            this.tabPage11.Controls.Add(this.label25);
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(408, 318);
            this.tabPage11.TabIndex = 4;
            this.tabPage11.Text = "Custom";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // cUnits3
            // 
            this.cUnits3.Location = new System.Drawing.Point(29, 120);
            this.cUnits3.Name = "cUnits3";
            this.cUnits3.Size = new System.Drawing.Size(152, 21);
            this.cUnits3.TabIndex = 2;
            this.cUnits3.TextChanged += new System.EventHandler(this.cUnits3_TextChanged);
            this.cUnits3.Leave += new System.EventHandler(this.cUnits3_Leave);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(29, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(152, 16);
            this.label20.TabIndex = 29;
            this.label20.Text = "Custom Units Name 3";
            // 
            // cUnits2
            // 
            this.cUnits2.Location = new System.Drawing.Point(29, 80);
            this.cUnits2.Name = "cUnits2";
            this.cUnits2.Size = new System.Drawing.Size(152, 21);
            this.cUnits2.TabIndex = 1;
            this.cUnits2.TextChanged += new System.EventHandler(this.cUnits2_TextChanged);
            this.cUnits2.Leave += new System.EventHandler(this.cUnits2_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(29, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(152, 16);
            this.label9.TabIndex = 27;
            this.label9.Text = "Custom Units Name 2";
            // 
            // cUnits1
            // 
            this.cUnits1.Location = new System.Drawing.Point(29, 40);
            this.cUnits1.Name = "cUnits1";
            this.cUnits1.Size = new System.Drawing.Size(152, 21);
            this.cUnits1.TabIndex = 0;
            this.cUnits1.TextChanged += new System.EventHandler(this.cUnits1_TextChanged);
            this.cUnits1.Leave += new System.EventHandler(this.cUnits1_Leave);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label25.Location = new System.Drawing.Point(29, 24);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(152, 16);
            this.label25.TabIndex = 25;
            this.label25.Text = "Custom Units Name 1";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.linearPanel);
            this.tabPage8.Controls.Add(this.wVal);
            this.tabPage8.Controls.Add(this.label40);
            this.tabPage8.Controls.Add(this.wSpan);
            this.tabPage8.Controls.Add(this.label39);
            this.tabPage8.Controls.Add(this.wZero);
            this.tabPage8.Controls.Add(this.label38);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(476, 469);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Calibration";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // linearPanel
            // 
            this.linearPanel.BackColor = System.Drawing.Color.Transparent;
            this.linearPanel.Controls.Add(this.label42);
            this.linearPanel.Controls.Add(this.label41);
            this.linearPanel.Controls.Add(this.seperatorLine1);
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
            this.linearPanel.Size = new System.Drawing.Size(456, 216);
            this.linearPanel.TabIndex = 8;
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
            // seperatorLine1
            // 
            this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorLine1.Location = new System.Drawing.Point(152, 16);
            this.seperatorLine1.Name = "seperatorLine1";
            this.seperatorLine1.Size = new System.Drawing.Size(296, 8);
            this.seperatorLine1.TabIndex = 49;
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
            this.label44.Size = new System.Drawing.Size(96, 16);
            this.label44.TabIndex = 33;
            this.label44.Text = "Counts (Gain)";
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(136, 40);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(96, 16);
            this.label43.TabIndex = 32;
            this.label43.Text = "Weight";
            // 
            // wVal
            // 
            this.wVal.Location = new System.Drawing.Point(264, 80);
            this.wVal.Name = "wVal";
            this.wVal.ReadOnly = true;
            this.wVal.Size = new System.Drawing.Size(184, 21);
            this.wVal.TabIndex = 7;
            this.wVal.TextChanged += new System.EventHandler(this.wVal_TextChanged);
            this.wVal.Leave += new System.EventHandler(this.wVal_Leave);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(264, 64);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(184, 16);
            this.label40.TabIndex = 6;
            this.label40.Text = "Span Calibration Weight";
            // 
            // wSpan
            // 
            this.wSpan.Location = new System.Drawing.Point(264, 32);
            this.wSpan.Name = "wSpan";
            this.wSpan.ReadOnly = true;
            this.wSpan.Size = new System.Drawing.Size(184, 21);
            this.wSpan.TabIndex = 5;
            this.wSpan.TextChanged += new System.EventHandler(this.wSpan_TextChanged);
            this.wSpan.Leave += new System.EventHandler(this.wSpan_Leave);
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(264, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(184, 16);
            this.label39.TabIndex = 4;
            this.label39.Text = "Span Calibration Counts (Gain)";
            // 
            // wZero
            // 
            this.wZero.Location = new System.Drawing.Point(24, 32);
            this.wZero.Name = "wZero";
            this.wZero.ReadOnly = true;
            this.wZero.Size = new System.Drawing.Size(184, 21);
            this.wZero.TabIndex = 1;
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
            this.label38.Text = "Zero Calibration Counts";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.dateOfMaxWeighment);
            this.tabPage9.Controls.Add(this.label53);
            this.tabPage9.Controls.Add(this.maxWeighment);
            this.tabPage9.Controls.Add(this.label52);
            this.tabPage9.Controls.Add(this.numberOfWeighments);
            this.tabPage9.Controls.Add(this.label51);
            this.tabPage9.Controls.Add(this.weighmentThreshold);
            this.tabPage9.Controls.Add(this.label50);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(476, 469);
            this.tabPage9.TabIndex = 4;
            this.tabPage9.Text = "Maintenance";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // dateOfMaxWeighment
            // 
            this.dateOfMaxWeighment.Location = new System.Drawing.Point(264, 144);
            this.dateOfMaxWeighment.Name = "dateOfMaxWeighment";
            this.dateOfMaxWeighment.ReadOnly = true;
            this.dateOfMaxWeighment.Size = new System.Drawing.Size(184, 21);
            this.dateOfMaxWeighment.TabIndex = 46;
            // 
            // label53
            // 
            this.label53.BackColor = System.Drawing.Color.Transparent;
            this.label53.Location = new System.Drawing.Point(264, 128);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(184, 16);
            this.label53.TabIndex = 45;
            this.label53.Text = "Date of Maximum Weighment";
            // 
            // maxWeighment
            // 
            this.maxWeighment.Location = new System.Drawing.Point(264, 88);
            this.maxWeighment.Name = "maxWeighment";
            this.maxWeighment.ReadOnly = true;
            this.maxWeighment.Size = new System.Drawing.Size(184, 21);
            this.maxWeighment.TabIndex = 44;
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.Location = new System.Drawing.Point(264, 72);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(184, 16);
            this.label52.TabIndex = 43;
            this.label52.Text = "Maximum Weighment";
            // 
            // numberOfWeighments
            // 
            this.numberOfWeighments.Location = new System.Drawing.Point(264, 32);
            this.numberOfWeighments.Name = "numberOfWeighments";
            this.numberOfWeighments.ReadOnly = true;
            this.numberOfWeighments.Size = new System.Drawing.Size(184, 21);
            this.numberOfWeighments.TabIndex = 42;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Location = new System.Drawing.Point(264, 16);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(184, 16);
            this.label51.TabIndex = 41;
            this.label51.Text = "Number of Weighments";
            // 
            // weighmentThreshold
            // 
            this.weighmentThreshold.Location = new System.Drawing.Point(24, 32);
            this.weighmentThreshold.Name = "weighmentThreshold";
            this.weighmentThreshold.Size = new System.Drawing.Size(184, 21);
            this.weighmentThreshold.TabIndex = 27;
            this.weighmentThreshold.TextChanged += new System.EventHandler(this.weighmentThreshold_TextChanged);
            this.weighmentThreshold.Leave += new System.EventHandler(this.weighmentThreshold_Leave);
            // 
            // label50
            // 
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Location = new System.Drawing.Point(24, 16);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(184, 16);
            this.label50.TabIndex = 26;
            this.label50.Text = "Weighment Threshold";
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.analogInputRangeList);
            this.tabPage10.Controls.Add(this.label54);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new System.Drawing.Size(476, 469);
            this.tabPage10.TabIndex = 5;
            this.tabPage10.Text = "Analog Input";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // analogInputRangeList
            // 
            this.analogInputRangeList.IntegralHeight = false;
            this.analogInputRangeList.Location = new System.Drawing.Point(24, 32);
            this.analogInputRangeList.Name = "analogInputRangeList";
            this.analogInputRangeList.Size = new System.Drawing.Size(184, 134);
            this.analogInputRangeList.TabIndex = 20;
            this.analogInputRangeList.SelectedIndexChanged += new System.EventHandler(this.analogInputRangeList_SelectedIndexChanged);
            // 
            // label54
            // 
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label54.Location = new System.Drawing.Point(24, 16);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(184, 16);
            this.label54.TabIndex = 19;
            this.label54.Text = "Analog Input Range";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(144, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 495);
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
            this.itemsList.Size = new System.Drawing.Size(140, 495);
            this.itemsList.SmallImageList = this.imageList1;
            this.itemsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.itemsList.TabIndex = 0;
            this.itemsList.UseCompatibleStateImageBehavior = false;
            this.itemsList.View = System.Windows.Forms.View.Details;
            this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
            this.itemsList.DoubleClick += new System.EventHandler(this.itemsList_DoubleClick);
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
            this.configureScaleTypeMenuItem.Click += new System.EventHandler(this.configureScaleTypeMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // sampleRateList1
            // 
            this.sampleRateList1.IntegralHeight = false;
            this.sampleRateList1.Location = new System.Drawing.Point(232, 120);
            this.sampleRateList1.Name = "sampleRateList1";
            this.sampleRateList1.Size = new System.Drawing.Size(184, 79);
            this.sampleRateList1.TabIndex = 22;
            this.sampleRateList1.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
            // 
            // ScalesControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ScalesControl";
            this.Size = new System.Drawing.Size(656, 543);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.tabPage12.ResumeLayout(false);
            this.tabPage12.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.TabPage3.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.tabFormatting.ResumeLayout(false);
            this.TabPage4.ResumeLayout(false);
            this.TabPage4.PerformLayout();
            this.TabPage5.ResumeLayout(false);
            this.TabPage5.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.tabPage11.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.linearPanel.ResumeLayout(false);
            this.linearPanel.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
