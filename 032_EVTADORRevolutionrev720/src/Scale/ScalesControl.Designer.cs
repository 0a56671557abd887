// From 033_EVTADORRevolutionrev820v314/src/Scale/ScalesControl.Controls.cs, namespace renamed (its usings of namespaces that exist nowhere dropped): its InitializeComponent, without the field declarations and the designer's parameterless constructor that ScalesControl.cs holds, the Analog Input tab and the visibility box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using Control = System.Windows.Forms.Control;

namespace EVTADOR.Revolution.rev720.Scale
{
	/// <summary>
	/// Summary description for ScalesControl.
	/// </summary>
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScalesControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.peakHoldList = new System.Windows.Forms.ListBox();
			this.label62 = new System.Windows.Forms.Label();
			this.multiRangeList = new System.Windows.Forms.ListBox();
			this.label58 = new System.Windows.Forms.Label();
			this.powerUpModeList = new System.Windows.Forms.ListBox();
			this.label24 = new System.Windows.Forms.Label();
			this.tareFunctionList = new System.Windows.Forms.ListBox();
			this.label23 = new System.Windows.Forms.Label();
			this.accumulator = new System.Windows.Forms.CheckBox();
			this.standstillTime = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.motionBand = new System.Windows.Forms.TextBox();
			this.zeroRange = new System.Windows.Forms.TextBox();
			this.zeroTrackBand = new System.Windows.Forms.TextBox();
			this.btnWizard = new System.Windows.Forms.Button();
			this.lstOverload = new System.Windows.Forms.ListBox();
			this.txtGraduations = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.Label14 = new System.Windows.Forms.Label();
			this.Label16 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.rattleTrapEnabled = new System.Windows.Forms.CheckBox();
			this.digitalFilterThresholdList = new System.Windows.Forms.ListBox();
			this.label37 = new System.Windows.Forms.Label();
			this.sampleRateList = new System.Windows.Forms.ListBox();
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
			this.rangeOneValue = new System.Windows.Forms.TextBox();
			this.label63 = new System.Windows.Forms.Label();
			this.primaryCustomUnits = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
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
			this.rangeTwoValue = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.secCustomUnits = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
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
			this.rangeThreeValue = new System.Windows.Forms.TextBox();
			this.label65 = new System.Windows.Forms.Label();
			this.terCustomUnits = new System.Windows.Forms.TextBox();
			this.label61 = new System.Windows.Forms.Label();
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
			this.rocMultiplier = new System.Windows.Forms.TextBox();
			this.label59 = new System.Windows.Forms.Label();
			this.rocUnitsList = new System.Windows.Forms.ListBox();
			this.label57 = new System.Windows.Forms.Label();
			this.rocRefresh = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.rocInterval = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.lstRocDisplayDivisions = new System.Windows.Forms.ListBox();
			this.lstRocDecimal = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.zeroReference = new System.Windows.Forms.TextBox();
			this.label66 = new System.Windows.Forms.Label();
			this.linearPanel = new System.Windows.Forms.Panel();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.linWeight5 = new System.Windows.Forms.TextBox();
			this.linCount5 = new System.Windows.Forms.TextBox();
			this.linWeight4 = new System.Windows.Forms.TextBox();
			this.linCount4 = new System.Windows.Forms.TextBox();
			this.linWeight3 = new System.Windows.Forms.TextBox();
			this.linCount3 = new System.Windows.Forms.TextBox();
			this.linWeight2 = new System.Windows.Forms.TextBox();
			this.linCount2 = new System.Windows.Forms.TextBox();
			this.linCount1 = new System.Windows.Forms.TextBox();
			this.linWeight1 = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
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
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
			this.scaleListContext = new System.Windows.Forms.ContextMenu();
			this.configureScaleTypeMenuItem = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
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
			this.tabPage7.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.linearPanel.SuspendLayout();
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
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.itemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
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
			this.tabSections.Controls.Add(this.tabPage9);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 4;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage1.Controls.Add(this.peakHoldList);
			this.TabPage1.Controls.Add(this.label62);
			this.TabPage1.Controls.Add(this.multiRangeList);
			this.TabPage1.Controls.Add(this.label58);
			this.TabPage1.Controls.Add(this.powerUpModeList);
			this.TabPage1.Controls.Add(this.label24);
			this.TabPage1.Controls.Add(this.tareFunctionList);
			this.TabPage1.Controls.Add(this.label23);
			this.TabPage1.Controls.Add(this.accumulator);
			this.TabPage1.Controls.Add(this.standstillTime);
			this.TabPage1.Controls.Add(this.label11);
			this.TabPage1.Controls.Add(this.motionBand);
			this.TabPage1.Controls.Add(this.zeroRange);
			this.TabPage1.Controls.Add(this.zeroTrackBand);
			this.TabPage1.Controls.Add(this.btnWizard);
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
			// 
			// peakHoldList
			// 
			this.peakHoldList.IntegralHeight = false;
			this.peakHoldList.Location = new System.Drawing.Point(264, 288);
			this.peakHoldList.Name = "peakHoldList";
			this.peakHoldList.Size = new System.Drawing.Size(184, 40);
			this.peakHoldList.TabIndex = 40;
			this.peakHoldList.SelectedIndexChanged += new System.EventHandler(this.peakHoldList_SelectedIndexChanged);
			// 
			// label62
			// 
			this.label62.BackColor = System.Drawing.Color.Transparent;
			this.label62.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label62.Location = new System.Drawing.Point(264, 272);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(184, 16);
			this.label62.TabIndex = 39;
			this.label62.Text = "Peak Hold";
			// 
			// multiRangeList
			// 
			this.multiRangeList.IntegralHeight = false;
			this.multiRangeList.Location = new System.Drawing.Point(264, 224);
			this.multiRangeList.Name = "multiRangeList";
			this.multiRangeList.Size = new System.Drawing.Size(184, 40);
			this.multiRangeList.TabIndex = 38;
			this.multiRangeList.SelectedIndexChanged += new System.EventHandler(this.multiRangeList_SelectedIndexChanged);
			// 
			// label58
			// 
			this.label58.BackColor = System.Drawing.Color.Transparent;
			this.label58.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label58.Location = new System.Drawing.Point(264, 208);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(184, 16);
			this.label58.TabIndex = 37;
			this.label58.Text = "Multi Range/Multi Interval";
			// 
			// powerUpModeList
			// 
			this.powerUpModeList.IntegralHeight = false;
			this.powerUpModeList.Location = new System.Drawing.Point(264, 160);
			this.powerUpModeList.Name = "powerUpModeList";
			this.powerUpModeList.Size = new System.Drawing.Size(184, 40);
			this.powerUpModeList.TabIndex = 34;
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
			this.tareFunctionList.TabIndex = 32;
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
			// accumulator
			// 
			this.accumulator.BackColor = System.Drawing.Color.Transparent;
			this.accumulator.Location = new System.Drawing.Point(24, 256);
			this.accumulator.Name = "accumulator";
			this.accumulator.Size = new System.Drawing.Size(184, 16);
			this.accumulator.TabIndex = 29;
			this.accumulator.Text = "Accumulator";
			this.accumulator.CheckedChanged += new System.EventHandler(this.accumulator_CheckedChanged);
			// 
			// standstillTime
			// 
			this.standstillTime.Location = new System.Drawing.Point(24, 224);
			this.standstillTime.Name = "standstillTime";
			this.standstillTime.Size = new System.Drawing.Size(184, 21);
			this.standstillTime.TabIndex = 28;
			this.standstillTime.Text = "";
			this.standstillTime.TextChanged += new System.EventHandler(this.standstillTime_TextChanged);
			this.standstillTime.Leave += new System.EventHandler(this.standstillTime_Leave);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(24, 208);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 27;
			this.label11.Text = "Standstill Time";
			// 
			// motionBand
			// 
			this.motionBand.Location = new System.Drawing.Point(24, 176);
			this.motionBand.Name = "motionBand";
			this.motionBand.Size = new System.Drawing.Size(184, 21);
			this.motionBand.TabIndex = 26;
			this.motionBand.Text = "";
			this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
			this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
			// 
			// zeroRange
			// 
			this.zeroRange.Location = new System.Drawing.Point(24, 128);
			this.zeroRange.Name = "zeroRange";
			this.zeroRange.Size = new System.Drawing.Size(184, 21);
			this.zeroRange.TabIndex = 25;
			this.zeroRange.Text = "";
			this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
			this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
			// 
			// zeroTrackBand
			// 
			this.zeroTrackBand.Location = new System.Drawing.Point(24, 80);
			this.zeroTrackBand.Name = "zeroTrackBand";
			this.zeroTrackBand.Size = new System.Drawing.Size(184, 21);
			this.zeroTrackBand.TabIndex = 24;
			this.zeroTrackBand.Text = "";
			this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
			this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
			// 
			// btnWizard
			// 
			this.btnWizard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
			this.btnWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnWizard.Location = new System.Drawing.Point(56, 312);
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Size = new System.Drawing.Size(104, 72);
			this.btnWizard.TabIndex = 23;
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
			this.txtGraduations.Text = "";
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
			this.Label14.Location = new System.Drawing.Point(24, 160);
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
			this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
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
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.Visible = false;
			// 
			// rattleTrapEnabled
			// 
			this.rattleTrapEnabled.BackColor = System.Drawing.Color.Transparent;
			this.rattleTrapEnabled.Location = new System.Drawing.Point(24, 272);
			this.rattleTrapEnabled.Name = "rattleTrapEnabled";
			this.rattleTrapEnabled.Size = new System.Drawing.Size(184, 16);
			this.rattleTrapEnabled.TabIndex = 25;
			this.rattleTrapEnabled.Text = "RattleTrap Enabled";
			this.rattleTrapEnabled.CheckedChanged += new System.EventHandler(this.rattleTrapEnabled_CheckedChanged);
			// 
			// digitalFilterThresholdList
			// 
			this.digitalFilterThresholdList.IntegralHeight = false;
			this.digitalFilterThresholdList.Location = new System.Drawing.Point(24, 208);
			this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
			this.digitalFilterThresholdList.Size = new System.Drawing.Size(184, 48);
			this.digitalFilterThresholdList.TabIndex = 24;
			this.digitalFilterThresholdList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
			// 
			// label37
			// 
			this.label37.BackColor = System.Drawing.Color.Transparent;
			this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label37.Location = new System.Drawing.Point(24, 192);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(184, 16);
			this.label37.TabIndex = 23;
			this.label37.Text = "Digital Filter Threshold";
			// 
			// sampleRateList
			// 
			this.sampleRateList.IntegralHeight = false;
			this.sampleRateList.Location = new System.Drawing.Point(264, 136);
			this.sampleRateList.Name = "sampleRateList";
			this.sampleRateList.Size = new System.Drawing.Size(184, 120);
			this.sampleRateList.TabIndex = 22;
			this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
			// 
			// label36
			// 
			this.label36.BackColor = System.Drawing.Color.Transparent;
			this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label36.Location = new System.Drawing.Point(264, 120);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(184, 16);
			this.label36.TabIndex = 21;
			this.label36.Text = "Sample Rate";
			// 
			// digitalFilterSensitivityList
			// 
			this.digitalFilterSensitivityList.IntegralHeight = false;
			this.digitalFilterSensitivityList.Location = new System.Drawing.Point(24, 136);
			this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
			this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 48);
			this.digitalFilterSensitivityList.TabIndex = 20;
			this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
			// 
			// label35
			// 
			this.label35.BackColor = System.Drawing.Color.Transparent;
			this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label35.Location = new System.Drawing.Point(24, 120);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(184, 16);
			this.label35.TabIndex = 19;
			this.label35.Text = "Digital Filter Sensitivity";
			// 
			// label34
			// 
			this.label34.BackColor = System.Drawing.Color.Transparent;
			this.label34.Location = new System.Drawing.Point(264, 40);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(96, 16);
			this.label34.TabIndex = 17;
			this.label34.Text = "Stage Three";
			// 
			// label33
			// 
			this.label33.BackColor = System.Drawing.Color.Transparent;
			this.label33.Location = new System.Drawing.Point(152, 40);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(96, 16);
			this.label33.TabIndex = 16;
			this.label33.Text = "Stage Two";
			// 
			// label32
			// 
			this.label32.BackColor = System.Drawing.Color.Transparent;
			this.label32.Location = new System.Drawing.Point(32, 40);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(96, 16);
			this.label32.TabIndex = 15;
			this.label32.Text = "Stage One";
			// 
			// digitalFilter3
			// 
			this.digitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter3.Location = new System.Drawing.Point(264, 56);
			this.digitalFilter3.Name = "digitalFilter3";
			this.digitalFilter3.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter3.TabIndex = 14;
			this.digitalFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter2
			// 
			this.digitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter2.Location = new System.Drawing.Point(152, 56);
			this.digitalFilter2.Name = "digitalFilter2";
			this.digitalFilter2.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter2.TabIndex = 13;
			this.digitalFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter1
			// 
			this.digitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter1.Location = new System.Drawing.Point(32, 56);
			this.digitalFilter1.Name = "digitalFilter1";
			this.digitalFilter1.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter1.TabIndex = 12;
			this.digitalFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// Label7
			// 
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label7.Location = new System.Drawing.Point(24, 16);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(184, 16);
			this.Label7.TabIndex = 0;
			this.Label7.Text = "Digital Filters";
			// 
			// btnFilteringHelp
			// 
			this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFilteringHelp.Location = new System.Drawing.Point(376, 48);
			this.btnFilteringHelp.Name = "btnFilteringHelp";
			this.btnFilteringHelp.Size = new System.Drawing.Size(88, 24);
			this.btnFilteringHelp.TabIndex = 11;
			this.btnFilteringHelp.Text = "Filtering Help";
			this.btnFilteringHelp.Visible = false;
			this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage2.Controls.Add(this.tabFormatting);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "Formatting";
			this.TabPage2.Visible = false;
			// 
			// tabFormatting
			// 
			this.tabFormatting.Controls.Add(this.TabPage4);
			this.tabFormatting.Controls.Add(this.TabPage5);
			this.tabFormatting.Controls.Add(this.tabPage7);
			this.tabFormatting.Controls.Add(this.tabPage6);
			this.tabFormatting.ItemSize = new System.Drawing.Size(48, 18);
			this.tabFormatting.Location = new System.Drawing.Point(32, 24);
			this.tabFormatting.Name = "tabFormatting";
			this.tabFormatting.SelectedIndex = 0;
			this.tabFormatting.Size = new System.Drawing.Size(416, 344);
			this.tabFormatting.TabIndex = 0;
			// 
			// TabPage4
			// 
			this.TabPage4.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage4.Controls.Add(this.rangeOneValue);
			this.TabPage4.Controls.Add(this.label63);
			this.TabPage4.Controls.Add(this.primaryCustomUnits);
			this.TabPage4.Controls.Add(this.label25);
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
			this.TabPage4.Text = "Primary/Range 1";
			this.TabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.PrimaryTab_Paint);
			// 
			// rangeOneValue
			// 
			this.rangeOneValue.Location = new System.Drawing.Point(224, 224);
			this.rangeOneValue.Name = "rangeOneValue";
			this.rangeOneValue.Size = new System.Drawing.Size(152, 21);
			this.rangeOneValue.TabIndex = 26;
			this.rangeOneValue.Text = "";
			this.rangeOneValue.TextChanged += new System.EventHandler(this.rangeOneValue_TextChanged);
			this.rangeOneValue.Leave += new System.EventHandler(this.rangeOneValue_Leave);
			// 
			// label63
			// 
			this.label63.BackColor = System.Drawing.Color.Transparent;
			this.label63.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label63.Location = new System.Drawing.Point(224, 208);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(152, 16);
			this.label63.TabIndex = 25;
			this.label63.Text = "Range/Interval Value";
			// 
			// primaryCustomUnits
			// 
			this.primaryCustomUnits.Location = new System.Drawing.Point(224, 176);
			this.primaryCustomUnits.Name = "primaryCustomUnits";
			this.primaryCustomUnits.Size = new System.Drawing.Size(152, 21);
			this.primaryCustomUnits.TabIndex = 24;
			this.primaryCustomUnits.Text = "";
			this.primaryCustomUnits.TextChanged += new System.EventHandler(this.primaryCustomUnits_TextChanged);
			this.primaryCustomUnits.Leave += new System.EventHandler(this.primaryCustomUnits_Leave);
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label25.Location = new System.Drawing.Point(224, 160);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(152, 16);
			this.label25.TabIndex = 23;
			this.label25.Text = "Custom Units Name";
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
			this.TabPage5.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage5.Controls.Add(this.rangeTwoValue);
			this.TabPage5.Controls.Add(this.label64);
			this.TabPage5.Controls.Add(this.secCustomUnits);
			this.TabPage5.Controls.Add(this.label60);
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
			this.TabPage5.Text = "Secondary/Range 2";
			this.TabPage5.Visible = false;
			this.TabPage5.Paint += new System.Windows.Forms.PaintEventHandler(this.SecondaryTab_Paint);
			// 
			// rangeTwoValue
			// 
			this.rangeTwoValue.Location = new System.Drawing.Point(224, 240);
			this.rangeTwoValue.Name = "rangeTwoValue";
			this.rangeTwoValue.Size = new System.Drawing.Size(152, 21);
			this.rangeTwoValue.TabIndex = 28;
			this.rangeTwoValue.Text = "";
			this.rangeTwoValue.TextChanged += new System.EventHandler(this.rangeTwoValue_TextChanged);
			this.rangeTwoValue.Leave += new System.EventHandler(this.rangeTwoValue_Leave);
			// 
			// label64
			// 
			this.label64.BackColor = System.Drawing.Color.Transparent;
			this.label64.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label64.Location = new System.Drawing.Point(224, 224);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(152, 16);
			this.label64.TabIndex = 27;
			this.label64.Text = "Range/Interval Value";
			// 
			// secCustomUnits
			// 
			this.secCustomUnits.Location = new System.Drawing.Point(224, 192);
			this.secCustomUnits.Name = "secCustomUnits";
			this.secCustomUnits.Size = new System.Drawing.Size(152, 21);
			this.secCustomUnits.TabIndex = 22;
			this.secCustomUnits.Text = "";
			this.secCustomUnits.TextChanged += new System.EventHandler(this.secCustomUnits_TextChanged);
			this.secCustomUnits.Leave += new System.EventHandler(this.secCustomUnits_Leave);
			// 
			// label60
			// 
			this.label60.BackColor = System.Drawing.Color.Transparent;
			this.label60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label60.Location = new System.Drawing.Point(224, 176);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(152, 16);
			this.label60.TabIndex = 21;
			this.label60.Text = "Custom Units Name";
			// 
			// btnSelectSecMultiplier
			// 
			this.btnSelectSecMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSelectSecMultiplier.Location = new System.Drawing.Point(352, 144);
			this.btnSelectSecMultiplier.Name = "btnSelectSecMultiplier";
			this.btnSelectSecMultiplier.Size = new System.Drawing.Size(24, 21);
			this.btnSelectSecMultiplier.TabIndex = 20;
			this.btnSelectSecMultiplier.Text = "...";
			this.btnSelectSecMultiplier.Click += new System.EventHandler(this.btnSelectSecMultiplier_Click);
			// 
			// txtSecMultiplier
			// 
			this.txtSecMultiplier.Location = new System.Drawing.Point(224, 144);
			this.txtSecMultiplier.Name = "txtSecMultiplier";
			this.txtSecMultiplier.Size = new System.Drawing.Size(120, 21);
			this.txtSecMultiplier.TabIndex = 19;
			this.txtSecMultiplier.Text = "";
			this.txtSecMultiplier.TextChanged += new System.EventHandler(this.txtSecMultiplier_TextChanged);
			this.txtSecMultiplier.Leave += new System.EventHandler(this.txtSecMultiplier_Leave);
			// 
			// Label18
			// 
			this.Label18.BackColor = System.Drawing.Color.Transparent;
			this.Label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label18.Location = new System.Drawing.Point(224, 128);
			this.Label18.Name = "Label18";
			this.Label18.Size = new System.Drawing.Size(152, 16);
			this.Label18.TabIndex = 6;
			this.Label18.Text = "&Multiplier";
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
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.rangeThreeValue);
			this.tabPage7.Controls.Add(this.label65);
			this.tabPage7.Controls.Add(this.terCustomUnits);
			this.tabPage7.Controls.Add(this.label61);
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
			this.tabPage7.Text = "Tertiary/Range 3";
			// 
			// rangeThreeValue
			// 
			this.rangeThreeValue.Location = new System.Drawing.Point(224, 240);
			this.rangeThreeValue.Name = "rangeThreeValue";
			this.rangeThreeValue.Size = new System.Drawing.Size(152, 21);
			this.rangeThreeValue.TabIndex = 37;
			this.rangeThreeValue.Text = "";
			this.rangeThreeValue.TextChanged += new System.EventHandler(this.rangeThreeValue_TextChanged);
			this.rangeThreeValue.Leave += new System.EventHandler(this.rangeThreeValue_Leave);
			// 
			// label65
			// 
			this.label65.BackColor = System.Drawing.Color.Transparent;
			this.label65.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label65.Location = new System.Drawing.Point(224, 224);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(152, 16);
			this.label65.TabIndex = 36;
			this.label65.Text = "Range/Interval Value";
			// 
			// terCustomUnits
			// 
			this.terCustomUnits.Location = new System.Drawing.Point(224, 192);
			this.terCustomUnits.Name = "terCustomUnits";
			this.terCustomUnits.Size = new System.Drawing.Size(152, 21);
			this.terCustomUnits.TabIndex = 35;
			this.terCustomUnits.Text = "";
			this.terCustomUnits.TextChanged += new System.EventHandler(this.terCustomUnits_TextChanged);
			this.terCustomUnits.Leave += new System.EventHandler(this.terCustomUnits_Leave);
			// 
			// label61
			// 
			this.label61.BackColor = System.Drawing.Color.Transparent;
			this.label61.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label61.Location = new System.Drawing.Point(224, 176);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(152, 16);
			this.label61.TabIndex = 34;
			this.label61.Text = "Custom Units Name";
			// 
			// btnSelectTerMultiplier
			// 
			this.btnSelectTerMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSelectTerMultiplier.Location = new System.Drawing.Point(352, 144);
			this.btnSelectTerMultiplier.Name = "btnSelectTerMultiplier";
			this.btnSelectTerMultiplier.Size = new System.Drawing.Size(24, 21);
			this.btnSelectTerMultiplier.TabIndex = 33;
			this.btnSelectTerMultiplier.Text = "...";
			this.btnSelectTerMultiplier.Click += new System.EventHandler(this.btnSelectTerMultiplier_Click);
			// 
			// txtTerMultiplier
			// 
			this.txtTerMultiplier.Location = new System.Drawing.Point(224, 144);
			this.txtTerMultiplier.Name = "txtTerMultiplier";
			this.txtTerMultiplier.Size = new System.Drawing.Size(120, 21);
			this.txtTerMultiplier.TabIndex = 32;
			this.txtTerMultiplier.Text = "";
			this.txtTerMultiplier.TextChanged += new System.EventHandler(this.txtTerMultiplier_TextChanged);
			this.txtTerMultiplier.Leave += new System.EventHandler(this.txtTerMultiplier_Leave);
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label28.Location = new System.Drawing.Point(224, 128);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(152, 16);
			this.label28.TabIndex = 25;
			this.label28.Text = "&Multiplier";
			// 
			// lstTerUnits
			// 
			this.lstTerUnits.IntegralHeight = false;
			this.lstTerUnits.Location = new System.Drawing.Point(224, 40);
			this.lstTerUnits.Name = "lstTerUnits";
			this.lstTerUnits.Size = new System.Drawing.Size(152, 79);
			this.lstTerUnits.TabIndex = 31;
			this.lstTerUnits.SelectedIndexChanged += new System.EventHandler(this.lstTerUnits_SelectedIndexChanged);
			// 
			// lstTerDspDiv
			// 
			this.lstTerDspDiv.IntegralHeight = false;
			this.lstTerDspDiv.Location = new System.Drawing.Point(32, 168);
			this.lstTerDspDiv.Name = "lstTerDspDiv";
			this.lstTerDspDiv.Size = new System.Drawing.Size(152, 72);
			this.lstTerDspDiv.TabIndex = 26;
			this.lstTerDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstTerDspDiv_SelectedIndexChanged);
			// 
			// lstTerDecPoint
			// 
			this.lstTerDecPoint.IntegralHeight = false;
			this.lstTerDecPoint.Location = new System.Drawing.Point(32, 40);
			this.lstTerDecPoint.Name = "lstTerDecPoint";
			this.lstTerDecPoint.Size = new System.Drawing.Size(152, 103);
			this.lstTerDecPoint.TabIndex = 23;
			this.lstTerDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstTerDecPoint_SelectedIndexChanged);
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label29.Location = new System.Drawing.Point(224, 24);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(152, 16);
			this.label29.TabIndex = 24;
			this.label29.Text = "&Units";
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label30.Location = new System.Drawing.Point(32, 152);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(152, 16);
			this.label30.TabIndex = 22;
			this.label30.Text = "&Display Division";
			// 
			// label31
			// 
			this.label31.BackColor = System.Drawing.Color.Transparent;
			this.label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label31.Location = new System.Drawing.Point(32, 24);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(152, 16);
			this.label31.TabIndex = 21;
			this.label31.Text = "Decimal &Point";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.rocMultiplier);
			this.tabPage6.Controls.Add(this.label59);
			this.tabPage6.Controls.Add(this.rocUnitsList);
			this.tabPage6.Controls.Add(this.label57);
			this.tabPage6.Controls.Add(this.rocRefresh);
			this.tabPage6.Controls.Add(this.label15);
			this.tabPage6.Controls.Add(this.rocInterval);
			this.tabPage6.Controls.Add(this.label22);
			this.tabPage6.Controls.Add(this.lstRocDisplayDivisions);
			this.tabPage6.Controls.Add(this.lstRocDecimal);
			this.tabPage6.Controls.Add(this.label10);
			this.tabPage6.Controls.Add(this.label8);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(408, 318);
			this.tabPage6.TabIndex = 2;
			this.tabPage6.Text = "Rate of Change";
			// 
			// rocMultiplier
			// 
			this.rocMultiplier.Location = new System.Drawing.Point(224, 216);
			this.rocMultiplier.Name = "rocMultiplier";
			this.rocMultiplier.Size = new System.Drawing.Size(152, 21);
			this.rocMultiplier.TabIndex = 15;
			this.rocMultiplier.Text = "";
			this.rocMultiplier.TextChanged += new System.EventHandler(this.rocMultiplier_TextChanged);
			this.rocMultiplier.Leave += new System.EventHandler(this.rocMultiplier_Leave);
			// 
			// label59
			// 
			this.label59.BackColor = System.Drawing.Color.Transparent;
			this.label59.Location = new System.Drawing.Point(224, 200);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(152, 16);
			this.label59.TabIndex = 14;
			this.label59.Text = "Multiplier";
			// 
			// rocUnitsList
			// 
			this.rocUnitsList.Location = new System.Drawing.Point(224, 136);
			this.rocUnitsList.Name = "rocUnitsList";
			this.rocUnitsList.Size = new System.Drawing.Size(152, 56);
			this.rocUnitsList.TabIndex = 13;
			this.rocUnitsList.SelectedIndexChanged += new System.EventHandler(this.rocUnitsList_SelectedIndexChanged);
			// 
			// label57
			// 
			this.label57.BackColor = System.Drawing.Color.Transparent;
			this.label57.Location = new System.Drawing.Point(224, 120);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(152, 16);
			this.label57.TabIndex = 12;
			this.label57.Text = "Units";
			// 
			// rocRefresh
			// 
			this.rocRefresh.Location = new System.Drawing.Point(224, 88);
			this.rocRefresh.Name = "rocRefresh";
			this.rocRefresh.Size = new System.Drawing.Size(152, 21);
			this.rocRefresh.TabIndex = 11;
			this.rocRefresh.Text = "";
			this.rocRefresh.TextChanged += new System.EventHandler(this.rocRefresh_TextChanged);
			this.rocRefresh.Leave += new System.EventHandler(this.rocRefresh_Leave);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(224, 72);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(152, 16);
			this.label15.TabIndex = 10;
			this.label15.Text = "Refresh";
			// 
			// rocInterval
			// 
			this.rocInterval.Location = new System.Drawing.Point(224, 40);
			this.rocInterval.Name = "rocInterval";
			this.rocInterval.Size = new System.Drawing.Size(152, 21);
			this.rocInterval.TabIndex = 9;
			this.rocInterval.Text = "";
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
			this.label22.Text = "Interval";
			// 
			// lstRocDisplayDivisions
			// 
			this.lstRocDisplayDivisions.Location = new System.Drawing.Point(32, 208);
			this.lstRocDisplayDivisions.Name = "lstRocDisplayDivisions";
			this.lstRocDisplayDivisions.Size = new System.Drawing.Size(152, 56);
			this.lstRocDisplayDivisions.TabIndex = 3;
			this.lstRocDisplayDivisions.SelectedIndexChanged += new System.EventHandler(this.lstRocDisplayDivisions_SelectedIndexChanged);
			// 
			// lstRocDecimal
			// 
			this.lstRocDecimal.IntegralHeight = false;
			this.lstRocDecimal.Location = new System.Drawing.Point(32, 40);
			this.lstRocDecimal.Name = "lstRocDecimal";
			this.lstRocDecimal.Size = new System.Drawing.Size(152, 128);
			this.lstRocDecimal.TabIndex = 2;
			this.lstRocDecimal.SelectedIndexChanged += new System.EventHandler(this.lstRocDecimal_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(32, 192);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(152, 16);
			this.label10.TabIndex = 1;
			this.label10.Text = "Display Divisions";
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
			// 
			// zeroReference
			// 
			this.zeroReference.Location = new System.Drawing.Point(264, 80);
			this.zeroReference.Name = "zeroReference";
			this.zeroReference.ReadOnly = true;
			this.zeroReference.Size = new System.Drawing.Size(184, 21);
			this.zeroReference.TabIndex = 52;
			this.zeroReference.Text = "";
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
			this.linearPanel.Controls.Add(this.seperatorLine1);
			this.linearPanel.Controls.Add(this.linWeight5);
			this.linearPanel.Controls.Add(this.linCount5);
			this.linearPanel.Controls.Add(this.linWeight4);
			this.linearPanel.Controls.Add(this.linCount4);
			this.linearPanel.Controls.Add(this.linWeight3);
			this.linearPanel.Controls.Add(this.linCount3);
			this.linearPanel.Controls.Add(this.linWeight2);
			this.linearPanel.Controls.Add(this.linCount2);
			this.linearPanel.Controls.Add(this.linCount1);
			this.linearPanel.Controls.Add(this.linWeight1);
			this.linearPanel.Controls.Add(this.label49);
			this.linearPanel.Controls.Add(this.label48);
			this.linearPanel.Controls.Add(this.label47);
			this.linearPanel.Controls.Add(this.label46);
			this.linearPanel.Controls.Add(this.label45);
			this.linearPanel.Controls.Add(this.label44);
			this.linearPanel.Controls.Add(this.label43);
			this.linearPanel.Location = new System.Drawing.Point(8, 128);
			this.linearPanel.Name = "linearPanel";
			this.linearPanel.Size = new System.Drawing.Size(456, 216);
			this.linearPanel.TabIndex = 50;
			// 
			// label42
			// 
			this.label42.BackColor = System.Drawing.Color.Transparent;
			this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			// linWeight5
			// 
			this.linWeight5.Location = new System.Drawing.Point(136, 168);
			this.linWeight5.Name = "linWeight5";
			this.linWeight5.ReadOnly = true;
			this.linWeight5.Size = new System.Drawing.Size(96, 21);
			this.linWeight5.TabIndex = 48;
			this.linWeight5.Text = "";
			// 
			// linCount5
			// 
			this.linCount5.Location = new System.Drawing.Point(248, 168);
			this.linCount5.Name = "linCount5";
			this.linCount5.ReadOnly = true;
			this.linCount5.Size = new System.Drawing.Size(96, 21);
			this.linCount5.TabIndex = 47;
			this.linCount5.Text = "";
			// 
			// linWeight4
			// 
			this.linWeight4.Location = new System.Drawing.Point(136, 144);
			this.linWeight4.Name = "linWeight4";
			this.linWeight4.ReadOnly = true;
			this.linWeight4.Size = new System.Drawing.Size(96, 21);
			this.linWeight4.TabIndex = 46;
			this.linWeight4.Text = "";
			// 
			// linCount4
			// 
			this.linCount4.Location = new System.Drawing.Point(248, 144);
			this.linCount4.Name = "linCount4";
			this.linCount4.ReadOnly = true;
			this.linCount4.Size = new System.Drawing.Size(96, 21);
			this.linCount4.TabIndex = 45;
			this.linCount4.Text = "";
			// 
			// linWeight3
			// 
			this.linWeight3.Location = new System.Drawing.Point(136, 120);
			this.linWeight3.Name = "linWeight3";
			this.linWeight3.ReadOnly = true;
			this.linWeight3.Size = new System.Drawing.Size(96, 21);
			this.linWeight3.TabIndex = 44;
			this.linWeight3.Text = "";
			// 
			// linCount3
			// 
			this.linCount3.Location = new System.Drawing.Point(248, 120);
			this.linCount3.Name = "linCount3";
			this.linCount3.ReadOnly = true;
			this.linCount3.Size = new System.Drawing.Size(96, 21);
			this.linCount3.TabIndex = 43;
			this.linCount3.Text = "";
			// 
			// linWeight2
			// 
			this.linWeight2.Location = new System.Drawing.Point(136, 96);
			this.linWeight2.Name = "linWeight2";
			this.linWeight2.ReadOnly = true;
			this.linWeight2.Size = new System.Drawing.Size(96, 21);
			this.linWeight2.TabIndex = 42;
			this.linWeight2.Text = "";
			// 
			// linCount2
			// 
			this.linCount2.Location = new System.Drawing.Point(248, 96);
			this.linCount2.Name = "linCount2";
			this.linCount2.ReadOnly = true;
			this.linCount2.Size = new System.Drawing.Size(96, 21);
			this.linCount2.TabIndex = 41;
			this.linCount2.Text = "";
			// 
			// linCount1
			// 
			this.linCount1.Location = new System.Drawing.Point(248, 72);
			this.linCount1.Name = "linCount1";
			this.linCount1.ReadOnly = true;
			this.linCount1.Size = new System.Drawing.Size(96, 21);
			this.linCount1.TabIndex = 40;
			this.linCount1.Text = "";
			// 
			// linWeight1
			// 
			this.linWeight1.Location = new System.Drawing.Point(136, 72);
			this.linWeight1.Name = "linWeight1";
			this.linWeight1.ReadOnly = true;
			this.linWeight1.Size = new System.Drawing.Size(96, 21);
			this.linWeight1.TabIndex = 39;
			this.linWeight1.Text = "";
			// 
			// label49
			// 
			this.label49.BackColor = System.Drawing.Color.Transparent;
			this.label49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label49.Location = new System.Drawing.Point(24, 168);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(48, 16);
			this.label49.TabIndex = 38;
			this.label49.Text = "5";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label48
			// 
			this.label48.BackColor = System.Drawing.Color.Transparent;
			this.label48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.label44.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label44.Location = new System.Drawing.Point(248, 40);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(48, 16);
			this.label44.TabIndex = 33;
			this.label44.Text = "Count";
			// 
			// label43
			// 
			this.label43.BackColor = System.Drawing.Color.Transparent;
			this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.wVal.Text = "";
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
			this.wSpan.Text = "";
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
			this.wZero.Text = "";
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
			this.tabPage9.Size = new System.Drawing.Size(476, 394);
			this.tabPage9.TabIndex = 4;
			this.tabPage9.Text = "Maintenance";
			// 
			// dateOfMaxWeighment
			// 
			this.dateOfMaxWeighment.Location = new System.Drawing.Point(264, 144);
			this.dateOfMaxWeighment.Name = "dateOfMaxWeighment";
			this.dateOfMaxWeighment.ReadOnly = true;
			this.dateOfMaxWeighment.Size = new System.Drawing.Size(184, 21);
			this.dateOfMaxWeighment.TabIndex = 46;
			this.dateOfMaxWeighment.Text = "";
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
			this.maxWeighment.Text = "";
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
			this.numberOfWeighments.Text = "";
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
			this.weighmentThreshold.Text = "";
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
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.Resize += new System.EventHandler(this.itemsList_Resize);
			this.itemsList.DoubleClick += new System.EventHandler(this.itemsList_DoubleClick);
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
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
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ScalesControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "ScalesControl";
			this.Size = new System.Drawing.Size(656, 480);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.tabFormatting.ResumeLayout(false);
			this.TabPage4.ResumeLayout(false);
			this.TabPage5.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tabPage8.ResumeLayout(false);
			this.linearPanel.ResumeLayout(false);
			this.tabPage9.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
