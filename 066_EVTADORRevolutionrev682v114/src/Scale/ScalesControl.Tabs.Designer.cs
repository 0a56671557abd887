using EVTADOR.Revolution.Library;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev682.v114.Scale
{
	public partial class ScalesControl : UserControl, EVTADOR.Revolution.Interfaces.IChildView, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IChildPrint, EVTADOR.Revolution.Interfaces.IClipboard, EVTADOR.Revolution.Interfaces.IChildSync, EVTADOR.Revolution.Interfaces.IScaleWizard, EVTADOR.Revolution.Interfaces.ICalibration
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVTADOR.Revolution.rev682.v114.Scale.ScalesControl));
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tb_CMD_SC_PEAK_THRESH = new System.Windows.Forms.TextBox();
			this.label111 = new System.Windows.Forms.Label();
			this.cb_CMD_SC_PEAK_AUTO = new System.Windows.Forms.CheckBox();
			this.cb_CMD_SC_PEAKHOLD = new System.Windows.Forms.ComboBox();
			this.label110 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.loadCellWiring = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.returnToZeroGradTextBox = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.btnWizard = new System.Windows.Forms.Button();
			this.powerUpModeList = new System.Windows.Forms.ComboBox();
			this.label65 = new System.Windows.Forms.Label();
			this.tareFunctionList = new System.Windows.Forms.ComboBox();
			this.primaryOverloadRange = new System.Windows.Forms.ComboBox();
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
			this.panel5 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.txtDampingTime = new System.Windows.Forms.TextBox();
			this.label67 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.abFilterThreshold = new System.Windows.Forms.TextBox();
			this.label69 = new System.Windows.Forms.Label();
			this.abSensitivity = new System.Windows.Forms.ComboBox();
			this.label70 = new System.Windows.Forms.Label();
			this.label68 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rattleTrapEnabled = new System.Windows.Forms.CheckBox();
			this.digitalFilterThresholdList = new System.Windows.Forms.ListBox();
			this.digitalFilter3 = new System.Windows.Forms.ComboBox();
			this.digitalFilter2 = new System.Windows.Forms.ComboBox();
			this.digitalFilter1 = new System.Windows.Forms.ComboBox();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.digitalFilterSensitivityList = new System.Windows.Forms.ListBox();
			this.label35 = new System.Windows.Forms.Label();
			this.cbDigitalFilter = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.sampleRateList = new System.Windows.Forms.ComboBox();
			this.label36 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.tabFormatting = new System.Windows.Forms.TabControl();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.primaryUnitsList = new System.Windows.Forms.ListBox();
			this.primaryDisplayDivisionList = new System.Windows.Forms.ListBox();
			this.primaryDecPointList = new System.Windows.Forms.ListBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.secondaryUnitsEnabled = new System.Windows.Forms.CheckBox();
			this.secondaryUnitsList = new System.Windows.Forms.ListBox();
			this.secondaryDisplayDivisionList = new System.Windows.Forms.ListBox();
			this.secondaryDecimalPointList = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.tertiaryUnitsList = new System.Windows.Forms.ListBox();
			this.label30 = new System.Windows.Forms.Label();
			this.tertiaryUnitsEnabled = new System.Windows.Forms.CheckBox();
			this.tertiaryDisplayDivisionList = new System.Windows.Forms.ListBox();
			this.tertiaryDecimalPointList = new System.Windows.Forms.ListBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.tabPage10 = new System.Windows.Forms.TabPage();
			this.multiplier1TextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.multiplier3TextBox = new System.Windows.Forms.TextBox();
			this.label54 = new System.Windows.Forms.Label();
			this.customUnits3TextBox = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.multiplier2TextBox = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.customUnits2TextBox = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.customUnits1TextBox = new System.Windows.Forms.TextBox();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.zeroReference = new System.Windows.Forms.TextBox();
			this.label66 = new System.Windows.Forms.Label();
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
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.dateOfMaxWeighment = new System.Windows.Forms.TextBox();
			this.label53 = new System.Windows.Forms.Label();
			this.maxWeighment = new System.Windows.Forms.TextBox();
			this.label52 = new System.Windows.Forms.Label();
			this.numberOfWeighments = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.weighmentThreshold = new System.Windows.Forms.TextBox();
			this.label50 = new System.Windows.Forms.Label();
			this.tabPage9 = new System.Windows.Forms.TabPage();
			this.label28 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lowRangeDecimalList = new System.Windows.Forms.ListBox();
			this.label55 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.lowRangeDisplayDivList = new System.Windows.Forms.ListBox();
			this.lowRangeCapacity = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.splitList_orig = new System.Windows.Forms.ListBox();
			this.label58 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.midRangeDecimalList = new System.Windows.Forms.ListBox();
			this.label57 = new System.Windows.Forms.Label();
			this.midRangeCapacity = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.midRangeDisplayDivList = new System.Windows.Forms.ListBox();
			this.tabPage11 = new System.Windows.Forms.TabPage();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage12 = new System.Windows.Forms.TabPage();
			this.cb_SERIALSCALE_KEYSTREAM = new System.Windows.Forms.ComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_DEMAND_POLLINTERVAL = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_DEMAND_STRING = new System.Windows.Forms.TextBox();
			this.label59 = new System.Windows.Forms.Label();
			this.cb_SERIALSCALE_FORMAT = new System.Windows.Forms.ComboBox();
			this.label62 = new System.Windows.Forms.Label();
			this.tabPage13 = new System.Windows.Forms.TabPage();
			this.tb_SERIALSCALE_TOKEN_UNDERLOAD = new System.Windows.Forms.TextBox();
			this.label63 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_TOKEN_OVERLOAD = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.separatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.tb_SERIALSCALE_TOKEN_UNITNONE = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_UNITOUNCE = new System.Windows.Forms.TextBox();
			this.label71 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_TOKEN_UNITMETRICTON = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_UNITGRAM = new System.Windows.Forms.TextBox();
			this.label73 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_TOKEN_UNITSHORTTON = new System.Windows.Forms.TextBox();
			this.label75 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_TOKEN_CENTEROFZERO = new System.Windows.Forms.TextBox();
			this.label76 = new System.Windows.Forms.Label();
			this.seperatorLine2 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.separatorLine2 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.tb_SERIALSCALE_TOKEN_INVALID = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_OUTOFRANGE = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_OK = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_MOTION = new System.Windows.Forms.TextBox();
			this.label77 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.label79 = new System.Windows.Forms.Label();
			this.label80 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_TOKEN_NET = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_TARE = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_GROSS = new System.Windows.Forms.TextBox();
			this.tb_SERIALSCALE_TOKEN_UNITPOUND = new System.Windows.Forms.TextBox();
			this.label81 = new System.Windows.Forms.Label();
			this.label82 = new System.Windows.Forms.Label();
			this.label83 = new System.Windows.Forms.Label();
			this.label84 = new System.Windows.Forms.Label();
			this.label85 = new System.Windows.Forms.Label();
			this.cb_SERIALSCALE_TOKEN_NEGATIVE = new System.Windows.Forms.ComboBox();
			this.cb_SERIALSCALE_TOKEN_POSITIVE = new System.Windows.Forms.ComboBox();
			this.label86 = new System.Windows.Forms.Label();
			this.label87 = new System.Windows.Forms.Label();
			this.tabPage14 = new System.Windows.Forms.TabPage();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btn_OtherTokens = new System.Windows.Forms.Button();
			this.btn_WeightToken = new System.Windows.Forms.Button();
			this.tb_SERIALSCALE_CUSTOM = new System.Windows.Forms.TextBox();
			this.btn_BitToken = new System.Windows.Forms.Button();
			this.btn_ASCIIToken = new System.Windows.Forms.Button();
			this.btn_CommonTokens = new System.Windows.Forms.Button();
			this.tabPage15 = new System.Windows.Forms.TabPage();
			this.tb_SERIALSCALE_KEYS_KCLR = new System.Windows.Forms.TextBox();
			this.label88 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KDOT = new System.Windows.Forms.TextBox();
			this.label89 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K7 = new System.Windows.Forms.TextBox();
			this.label90 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K4 = new System.Windows.Forms.TextBox();
			this.label91 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K1 = new System.Windows.Forms.TextBox();
			this.label92 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KSOFT4 = new System.Windows.Forms.TextBox();
			this.label93 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KSOFT1 = new System.Windows.Forms.TextBox();
			this.label94 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KTARE = new System.Windows.Forms.TextBox();
			this.label95 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K9 = new System.Windows.Forms.TextBox();
			this.label96 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K6 = new System.Windows.Forms.TextBox();
			this.label97 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K3 = new System.Windows.Forms.TextBox();
			this.label98 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K0 = new System.Windows.Forms.TextBox();
			this.label99 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KSOFT3 = new System.Windows.Forms.TextBox();
			this.label100 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KPRINT = new System.Windows.Forms.TextBox();
			this.label101 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KUNITS = new System.Windows.Forms.TextBox();
			this.label102 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K8 = new System.Windows.Forms.TextBox();
			this.label103 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K5 = new System.Windows.Forms.TextBox();
			this.label104 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_K2 = new System.Windows.Forms.TextBox();
			this.label105 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KSOFT5 = new System.Windows.Forms.TextBox();
			this.label106 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KSOFT2 = new System.Windows.Forms.TextBox();
			this.label107 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KGROSSNET = new System.Windows.Forms.TextBox();
			this.label108 = new System.Windows.Forms.Label();
			this.tb_SERIALSCALE_KEYS_KZERO = new System.Windows.Forms.TextBox();
			this.label109 = new System.Windows.Forms.Label();
			this.separatorLine4 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.separatorLine3 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.tabFormatting.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.TabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage10.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.linearPanel.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.tabPage9.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPage11.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage12.SuspendLayout();
			this.tabPage13.SuspendLayout();
			this.tabPage14.SuspendLayout();
			this.panel6.SuspendLayout();
			this.tabPage15.SuspendLayout();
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
			this.Panel2.Size = new System.Drawing.Size(656, 478);
			this.Panel2.TabIndex = 1;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(4, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(644, 466);
			this.tabPanel.TabIndex = 7;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.tabPage8);
			this.tabSections.Controls.Add(this.tabPage7);
			this.tabSections.Controls.Add(this.tabPage9);
			this.tabSections.Controls.Add(this.tabPage11);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(522, 463);
			this.tabSections.TabIndex = 4;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.groupBox3);
			this.TabPage1.Controls.Add(this.label18);
			this.TabPage1.Controls.Add(this.loadCellWiring);
			this.TabPage1.Controls.Add(this.label21);
			this.TabPage1.Controls.Add(this.returnToZeroGradTextBox);
			this.TabPage1.Controls.Add(this.label20);
			this.TabPage1.Controls.Add(this.btnWizard);
			this.TabPage1.Controls.Add(this.powerUpModeList);
			this.TabPage1.Controls.Add(this.label65);
			this.TabPage1.Controls.Add(this.tareFunctionList);
			this.TabPage1.Controls.Add(this.primaryOverloadRange);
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
			this.TabPage1.Size = new System.Drawing.Size(514, 437);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tb_CMD_SC_PEAK_THRESH);
			this.groupBox3.Controls.Add(this.label111);
			this.groupBox3.Controls.Add(this.cb_CMD_SC_PEAK_AUTO);
			this.groupBox3.Controls.Add(this.cb_CMD_SC_PEAKHOLD);
			this.groupBox3.Controls.Add(this.label110);
			this.groupBox3.Location = new System.Drawing.Point(263, 237);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(204, 160);
			this.groupBox3.TabIndex = 69;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Peak Hold";
			// 
			// tb_CMD_SC_PEAK_THRESH
			// 
			this.tb_CMD_SC_PEAK_THRESH.Location = new System.Drawing.Point(18, 91);
			this.tb_CMD_SC_PEAK_THRESH.Name = "tb_CMD_SC_PEAK_THRESH";
			this.tb_CMD_SC_PEAK_THRESH.Size = new System.Drawing.Size(166, 21);
			this.tb_CMD_SC_PEAK_THRESH.TabIndex = 71;
			this.tb_CMD_SC_PEAK_THRESH.TextChanged += new System.EventHandler(this.tb_CMD_SC_PEAK_THRESH_TextChanged);
			this.tb_CMD_SC_PEAK_THRESH.Leave += new System.EventHandler(this.tb_CMD_SC_PEAK_THRESH_Leave);
			// 
			// label111
			// 
			this.label111.BackColor = System.Drawing.Color.Transparent;
			this.label111.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label111.Location = new System.Drawing.Point(15, 74);
			this.label111.Name = "label111";
			this.label111.Size = new System.Drawing.Size(178, 16);
			this.label111.TabIndex = 70;
			this.label111.Text = "Threshold  (0 - 9999999 Divisions)";
			// 
			// cb_CMD_SC_PEAK_AUTO
			// 
			this.cb_CMD_SC_PEAK_AUTO.BackColor = System.Drawing.Color.Transparent;
			this.cb_CMD_SC_PEAK_AUTO.Location = new System.Drawing.Point(19, 129);
			this.cb_CMD_SC_PEAK_AUTO.Name = "cb_CMD_SC_PEAK_AUTO";
			this.cb_CMD_SC_PEAK_AUTO.Size = new System.Drawing.Size(169, 16);
			this.cb_CMD_SC_PEAK_AUTO.TabIndex = 61;
			this.cb_CMD_SC_PEAK_AUTO.Text = "Auto Print / Reset";
			this.cb_CMD_SC_PEAK_AUTO.UseVisualStyleBackColor = false;
			this.cb_CMD_SC_PEAK_AUTO.CheckedChanged += new System.EventHandler(this.cb_CMD_SC_PEAK_AUTO_CheckedChanged);
			// 
			// cb_CMD_SC_PEAKHOLD
			// 
			this.cb_CMD_SC_PEAKHOLD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_CMD_SC_PEAKHOLD.Location = new System.Drawing.Point(18, 41);
			this.cb_CMD_SC_PEAKHOLD.Name = "cb_CMD_SC_PEAKHOLD";
			this.cb_CMD_SC_PEAKHOLD.Size = new System.Drawing.Size(166, 21);
			this.cb_CMD_SC_PEAKHOLD.TabIndex = 60;
			this.cb_CMD_SC_PEAKHOLD.SelectedIndexChanged += new System.EventHandler(this.cb_CMD_SC_PEAKHOLD_SelectedIndexChanged);
			// 
			// label110
			// 
			this.label110.BackColor = System.Drawing.Color.Transparent;
			this.label110.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label110.Location = new System.Drawing.Point(15, 24);
			this.label110.Name = "label110";
			this.label110.Size = new System.Drawing.Size(169, 16);
			this.label110.TabIndex = 59;
			this.label110.Text = "Mode";
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label18.Location = new System.Drawing.Point(274, 189);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(181, 30);
			this.label18.TabIndex = 68;
			this.label18.Text = "* Only applies to boards without\r\n   sense jumpers";
			// 
			// loadCellWiring
			// 
			this.loadCellWiring.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.loadCellWiring.Location = new System.Drawing.Point(274, 166);
			this.loadCellWiring.Name = "loadCellWiring";
			this.loadCellWiring.Size = new System.Drawing.Size(181, 21);
			this.loadCellWiring.TabIndex = 66;
			this.loadCellWiring.SelectedIndexChanged += new System.EventHandler(this.loadCellWiring_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label21.Location = new System.Drawing.Point(271, 149);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(184, 16);
			this.label21.TabIndex = 65;
			this.label21.Text = "&Load Cell Wiring *";
			// 
			// returnToZeroGradTextBox
			// 
			this.returnToZeroGradTextBox.Location = new System.Drawing.Point(14, 327);
			this.returnToZeroGradTextBox.MaxLength = 7;
			this.returnToZeroGradTextBox.Name = "returnToZeroGradTextBox";
			this.returnToZeroGradTextBox.Size = new System.Drawing.Size(208, 21);
			this.returnToZeroGradTextBox.TabIndex = 64;
			this.returnToZeroGradTextBox.TextChanged += new System.EventHandler(this.returnToZeroGradTextBox_TextChanged);
			this.returnToZeroGradTextBox.Leave += new System.EventHandler(this.retunToZeroGradTextBox_Leave);
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label20.Location = new System.Drawing.Point(11, 310);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(211, 16);
			this.label20.TabIndex = 63;
			this.label20.Text = "&Return to Zero Grads  (0.0 - 100.0 Div)";
			// 
			// btnWizard
			// 
			this.btnWizard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
			this.btnWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnWizard.Location = new System.Drawing.Point(14, 362);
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
			this.powerUpModeList.Location = new System.Drawing.Point(274, 119);
			this.powerUpModeList.Name = "powerUpModeList";
			this.powerUpModeList.Size = new System.Drawing.Size(181, 21);
			this.powerUpModeList.TabIndex = 58;
			this.powerUpModeList.SelectedIndexChanged += new System.EventHandler(this.powerUpModeList_SelectedIndexChanged);
			// 
			// label65
			// 
			this.label65.BackColor = System.Drawing.Color.Transparent;
			this.label65.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label65.Location = new System.Drawing.Point(271, 102);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(184, 16);
			this.label65.TabIndex = 57;
			this.label65.Text = "&Power Up Mode";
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
			// primaryOverloadRange
			// 
			this.primaryOverloadRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.primaryOverloadRange.Location = new System.Drawing.Point(274, 23);
			this.primaryOverloadRange.Name = "primaryOverloadRange";
			this.primaryOverloadRange.Size = new System.Drawing.Size(181, 21);
			this.primaryOverloadRange.TabIndex = 55;
			this.primaryOverloadRange.SelectedIndexChanged += new System.EventHandler(this.primaryOverloadRange_SelectedIndexChanged);
			// 
			// initialZeroTextBox
			// 
			this.initialZeroTextBox.Location = new System.Drawing.Point(14, 166);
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
			this.label8.Location = new System.Drawing.Point(11, 149);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(237, 16);
			this.label8.TabIndex = 11;
			this.label8.Text = "&Initial Zero Range  (0.0 - 100.0% of Capacity)";
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label23.Location = new System.Drawing.Point(271, 56);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(184, 16);
			this.label23.TabIndex = 15;
			this.label23.Text = "&Tare Function";
			// 
			// accumulator
			// 
			this.accumulator.BackColor = System.Drawing.Color.Transparent;
			this.accumulator.Location = new System.Drawing.Point(14, 289);
			this.accumulator.Name = "accumulator";
			this.accumulator.Size = new System.Drawing.Size(184, 16);
			this.accumulator.TabIndex = 10;
			this.accumulator.Text = "Accumulator";
			this.accumulator.UseVisualStyleBackColor = false;
			this.accumulator.CheckedChanged += new System.EventHandler(this.accumulator_CheckedChanged);
			// 
			// standstillTime
			// 
			this.standstillTime.Location = new System.Drawing.Point(14, 257);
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
			this.label11.Location = new System.Drawing.Point(11, 240);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(228, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "&Standstill Time  (0 - 600 in 0.1 sec intervals)";
			// 
			// motionBand
			// 
			this.motionBand.Location = new System.Drawing.Point(14, 210);
			this.motionBand.Name = "motionBand";
			this.motionBand.Size = new System.Drawing.Size(208, 21);
			this.motionBand.TabIndex = 7;
			this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
            this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
            // 
            // zeroRange
            // 
            this.zeroRange.Location = new System.Drawing.Point(14, 119);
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
			this.Label4.Location = new System.Drawing.Point(271, 6);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(184, 16);
			this.Label4.TabIndex = 13;
			this.Label4.Text = "&Overload Range";
			// 
			// Label12
			// 
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label12.Location = new System.Drawing.Point(11, 102);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(228, 16);
			this.Label12.TabIndex = 4;
			this.Label12.Text = "&Zero Range  (0.0 - 100.0% of Capacity)";
			// 
			// Label13
			// 
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label13.Location = new System.Drawing.Point(11, 7);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(184, 16);
			this.Label13.TabIndex = 0;
			this.Label13.Text = "&Capacity  (0.0000001 - 9999999.0)";
			// 
			// Label14
			// 
			this.Label14.BackColor = System.Drawing.Color.Transparent;
			this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label14.Location = new System.Drawing.Point(11, 193);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(211, 16);
			this.Label14.TabIndex = 6;
			this.Label14.Text = "&Motion Band  (0 - 100 in Divisions)";
			// 
			// Label16
			// 
			this.Label16.BackColor = System.Drawing.Color.Transparent;
			this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label16.Location = new System.Drawing.Point(11, 56);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(237, 16);
			this.Label16.TabIndex = 2;
			this.Label16.Text = "Zero Track &Band  (0.0 - 100.0 in Divisions)";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.panel5);
			this.TabPage3.Controls.Add(this.panel4);
			this.TabPage3.Controls.Add(this.panel3);
			this.TabPage3.Controls.Add(this.cbDigitalFilter);
			this.TabPage3.Controls.Add(this.label26);
			this.TabPage3.Controls.Add(this.sampleRateList);
			this.TabPage3.Controls.Add(this.label36);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(514, 437);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.UseVisualStyleBackColor = true;
			this.TabPage3.Visible = false;
			// 
			// panel5
			// 
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.label9);
			this.panel5.Controls.Add(this.txtDampingTime);
			this.panel5.Controls.Add(this.label67);
			this.panel5.Location = new System.Drawing.Point(17, 334);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(437, 48);
			this.panel5.TabIndex = 50;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Font = new System.Drawing.Font("Tahoma", 9F);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(4, 3);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(240, 21);
			this.label9.TabIndex = 47;
			this.label9.Text = "Damping Filter";
			// 
			// txtDampingTime
			// 
			this.txtDampingTime.Location = new System.Drawing.Point(298, 19);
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
			this.label67.Location = new System.Drawing.Point(24, 22);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(275, 16);
			this.label67.TabIndex = 29;
			this.label67.Text = "Damping Time Constant  (1 - 2560 in 0.1 sec intervals)";
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.abFilterThreshold);
			this.panel4.Controls.Add(this.label69);
			this.panel4.Controls.Add(this.abSensitivity);
			this.panel4.Controls.Add(this.label70);
			this.panel4.Controls.Add(this.label68);
			this.panel4.Location = new System.Drawing.Point(17, 252);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(437, 70);
			this.panel4.TabIndex = 49;
			// 
			// abFilterThreshold
			// 
			this.abFilterThreshold.Location = new System.Drawing.Point(239, 40);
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
			this.label69.Location = new System.Drawing.Point(236, 23);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(184, 16);
			this.label69.TabIndex = 36;
			this.label69.Text = "Filter Threshold (Display Divisions)";
			// 
			// abSensitivity
			// 
			this.abSensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.abSensitivity.Location = new System.Drawing.Point(24, 40);
			this.abSensitivity.Name = "abSensitivity";
			this.abSensitivity.Size = new System.Drawing.Size(181, 21);
			this.abSensitivity.TabIndex = 35;
			this.abSensitivity.SelectedIndexChanged += new System.EventHandler(this.abSensitivity_SelectedIndexChanged);
			// 
			// label70
			// 
			this.label70.BackColor = System.Drawing.Color.Transparent;
			this.label70.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label70.Location = new System.Drawing.Point(21, 23);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(184, 16);
			this.label70.TabIndex = 34;
			this.label70.Text = "Filter Sensitivity";
			// 
			// label68
			// 
			this.label68.BackColor = System.Drawing.Color.Transparent;
			this.label68.Font = new System.Drawing.Font("Tahoma", 9F);
			this.label68.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label68.Location = new System.Drawing.Point(4, 4);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(240, 16);
			this.label68.TabIndex = 33;
			this.label68.Text = "Adaptive A-B Digital Filter";
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.rattleTrapEnabled);
			this.panel3.Controls.Add(this.digitalFilterThresholdList);
			this.panel3.Controls.Add(this.digitalFilter3);
			this.panel3.Controls.Add(this.digitalFilter2);
			this.panel3.Controls.Add(this.digitalFilter1);
			this.panel3.Controls.Add(this.label34);
			this.panel3.Controls.Add(this.label33);
			this.panel3.Controls.Add(this.label32);
			this.panel3.Controls.Add(this.label27);
			this.panel3.Controls.Add(this.label37);
			this.panel3.Controls.Add(this.digitalFilterSensitivityList);
			this.panel3.Controls.Add(this.label35);
			this.panel3.Location = new System.Drawing.Point(17, 66);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(437, 176);
			this.panel3.TabIndex = 48;
			// 
			// rattleTrapEnabled
			// 
			this.rattleTrapEnabled.BackColor = System.Drawing.Color.Transparent;
			this.rattleTrapEnabled.Location = new System.Drawing.Point(24, 151);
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
			this.digitalFilterThresholdList.Location = new System.Drawing.Point(239, 87);
			this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
			this.digitalFilterThresholdList.Size = new System.Drawing.Size(184, 56);
			this.digitalFilterThresholdList.TabIndex = 45;
			this.digitalFilterThresholdList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
			// 
			// digitalFilter3
			// 
			this.digitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter3.Location = new System.Drawing.Point(277, 41);
			this.digitalFilter3.Name = "digitalFilter3";
			this.digitalFilter3.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter3.TabIndex = 44;
			this.digitalFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter2
			// 
			this.digitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter2.Location = new System.Drawing.Point(148, 41);
			this.digitalFilter2.Name = "digitalFilter2";
			this.digitalFilter2.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter2.TabIndex = 43;
			this.digitalFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter1
			// 
			this.digitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.digitalFilter1.Location = new System.Drawing.Point(24, 41);
			this.digitalFilter1.Name = "digitalFilter1";
			this.digitalFilter1.Size = new System.Drawing.Size(96, 21);
			this.digitalFilter1.TabIndex = 42;
			this.digitalFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// label34
			// 
			this.label34.BackColor = System.Drawing.Color.Transparent;
			this.label34.Location = new System.Drawing.Point(274, 24);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(96, 16);
			this.label34.TabIndex = 41;
			this.label34.Text = "Stage Three";
			// 
			// label33
			// 
			this.label33.BackColor = System.Drawing.Color.Transparent;
			this.label33.Location = new System.Drawing.Point(148, 24);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(96, 16);
			this.label33.TabIndex = 40;
			this.label33.Text = "Stage Two";
			// 
			// label32
			// 
			this.label32.BackColor = System.Drawing.Color.Transparent;
			this.label32.Location = new System.Drawing.Point(21, 24);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(96, 16);
			this.label32.TabIndex = 39;
			this.label32.Text = "Stage One";
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Font = new System.Drawing.Font("Tahoma", 9F);
			this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label27.Location = new System.Drawing.Point(4, 3);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(184, 16);
			this.label27.TabIndex = 38;
			this.label27.Text = "Averaging Three Stage Filter";
			// 
			// label37
			// 
			this.label37.BackColor = System.Drawing.Color.Transparent;
			this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label37.Location = new System.Drawing.Point(236, 70);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(184, 16);
			this.label37.TabIndex = 10;
			this.label37.Text = "Digital Filter Threshold";
			// 
			// digitalFilterSensitivityList
			// 
			this.digitalFilterSensitivityList.Location = new System.Drawing.Point(24, 87);
			this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
			this.digitalFilterSensitivityList.Size = new System.Drawing.Size(184, 56);
			this.digitalFilterSensitivityList.TabIndex = 9;
			this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
			// 
			// label35
			// 
			this.label35.BackColor = System.Drawing.Color.Transparent;
			this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label35.Location = new System.Drawing.Point(21, 70);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(184, 16);
			this.label35.TabIndex = 8;
			this.label35.Text = "Digital Filter Sensitivity";
			// 
			// cbDigitalFilter
			// 
			this.cbDigitalFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDigitalFilter.Location = new System.Drawing.Point(102, 37);
			this.cbDigitalFilter.Name = "cbDigitalFilter";
			this.cbDigitalFilter.Size = new System.Drawing.Size(181, 21);
			this.cbDigitalFilter.TabIndex = 32;
			this.cbDigitalFilter.SelectedIndexChanged += new System.EventHandler(this.cbDigitalFilter_SelectedIndexChanged);
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label26.Location = new System.Drawing.Point(19, 37);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(79, 18);
			this.label26.TabIndex = 31;
			this.label26.Text = "Filter Type";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sampleRateList
			// 
			this.sampleRateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sampleRateList.Location = new System.Drawing.Point(102, 9);
			this.sampleRateList.Name = "sampleRateList";
			this.sampleRateList.Size = new System.Drawing.Size(181, 21);
			this.sampleRateList.TabIndex = 18;
			this.sampleRateList.SelectedIndexChanged += new System.EventHandler(this.sampleRateList_SelectedIndexChanged);
			// 
			// label36
			// 
			this.label36.BackColor = System.Drawing.Color.Transparent;
			this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label36.Location = new System.Drawing.Point(19, 11);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(79, 16);
			this.label36.TabIndex = 12;
			this.label36.Text = "Sample Rate";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.Color.Transparent;
			this.TabPage2.Controls.Add(this.tabFormatting);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(514, 437);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "Formatting";
			this.TabPage2.UseVisualStyleBackColor = true;
			this.TabPage2.Visible = false;
			// 
			// tabFormatting
			// 
			this.tabFormatting.Controls.Add(this.TabPage4);
			this.tabFormatting.Controls.Add(this.TabPage5);
			this.tabFormatting.Controls.Add(this.tabPage6);
			this.tabFormatting.Controls.Add(this.tabPage10);
			this.tabFormatting.ItemSize = new System.Drawing.Size(48, 18);
			this.tabFormatting.Location = new System.Drawing.Point(32, 18);
			this.tabFormatting.Name = "tabFormatting";
			this.tabFormatting.SelectedIndex = 0;
			this.tabFormatting.Size = new System.Drawing.Size(416, 344);
			this.tabFormatting.TabIndex = 0;
			// 
			// TabPage4
			// 
			this.TabPage4.BackColor = System.Drawing.Color.Transparent;
			this.TabPage4.Controls.Add(this.primaryUnitsList);
			this.TabPage4.Controls.Add(this.primaryDisplayDivisionList);
			this.TabPage4.Controls.Add(this.primaryDecPointList);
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
			// primaryUnitsList
			// 
			this.primaryUnitsList.Location = new System.Drawing.Point(218, 59);
			this.primaryUnitsList.Name = "primaryUnitsList";
			this.primaryUnitsList.Size = new System.Drawing.Size(152, 82);
			this.primaryUnitsList.TabIndex = 15;
			this.primaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.priomaryUnitsList_SelectedIndexChanged);
			// 
			// primaryDisplayDivisionList
			// 
			this.primaryDisplayDivisionList.Location = new System.Drawing.Point(32, 170);
			this.primaryDisplayDivisionList.Name = "primaryDisplayDivisionList";
			this.primaryDisplayDivisionList.Size = new System.Drawing.Size(152, 43);
			this.primaryDisplayDivisionList.TabIndex = 7;
			this.primaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.primaryDisplayDivisionList_SelectedIndexChanged);
			// 
			// primaryDecPointList
			// 
			this.primaryDecPointList.Location = new System.Drawing.Point(32, 59);
			this.primaryDecPointList.Name = "primaryDecPointList";
			this.primaryDecPointList.Size = new System.Drawing.Size(152, 82);
			this.primaryDecPointList.TabIndex = 2;
			this.primaryDecPointList.SelectedIndexChanged += new System.EventHandler(this.primaryDecPointList_SelectedIndexChanged);
			// 
			// Label3
			// 
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(218, 42);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(152, 16);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "&Units";
			// 
			// Label2
			// 
			this.Label2.BackColor = System.Drawing.Color.Transparent;
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(32, 153);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(152, 16);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "&Display Division";
			// 
			// Label1
			// 
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(32, 42);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(152, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Decimal &Point";
			// 
			// TabPage5
			// 
			this.TabPage5.BackColor = System.Drawing.Color.Transparent;
			this.TabPage5.Controls.Add(this.secondaryUnitsEnabled);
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
			// secondaryUnitsEnabled
			// 
			this.secondaryUnitsEnabled.AutoSize = true;
			this.secondaryUnitsEnabled.Location = new System.Drawing.Point(32, 16);
			this.secondaryUnitsEnabled.Name = "secondaryUnitsEnabled";
			this.secondaryUnitsEnabled.Size = new System.Drawing.Size(145, 17);
			this.secondaryUnitsEnabled.TabIndex = 24;
			this.secondaryUnitsEnabled.Text = "Secondary Units Enabled";
			this.secondaryUnitsEnabled.UseVisualStyleBackColor = true;
			this.secondaryUnitsEnabled.CheckedChanged += new System.EventHandler(this.secondaryUnitsEnabled_CheckedChanged);
			// 
			// secondaryUnitsList
			// 
			this.secondaryUnitsList.Location = new System.Drawing.Point(218, 59);
			this.secondaryUnitsList.Name = "secondaryUnitsList";
			this.secondaryUnitsList.Size = new System.Drawing.Size(152, 82);
			this.secondaryUnitsList.TabIndex = 21;
			this.secondaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.secondaryUnitsList_SelectedIndexChanged);
			// 
			// secondaryDisplayDivisionList
			// 
			this.secondaryDisplayDivisionList.Location = new System.Drawing.Point(32, 170);
			this.secondaryDisplayDivisionList.Name = "secondaryDisplayDivisionList";
			this.secondaryDisplayDivisionList.Size = new System.Drawing.Size(152, 43);
			this.secondaryDisplayDivisionList.TabIndex = 20;
			this.secondaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.secondaryDisplayDivisionList_SelectedIndexChanged);
			// 
			// secondaryDecimalPointList
			// 
			this.secondaryDecimalPointList.Location = new System.Drawing.Point(32, 59);
			this.secondaryDecimalPointList.Name = "secondaryDecimalPointList";
			this.secondaryDecimalPointList.Size = new System.Drawing.Size(152, 82);
			this.secondaryDecimalPointList.TabIndex = 17;
			this.secondaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.secondaryDecimalPointList_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(218, 42);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 16);
			this.label5.TabIndex = 19;
			this.label5.Text = "&Units";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(32, 153);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(152, 16);
			this.label6.TabIndex = 18;
			this.label6.Text = "&Display Division";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(32, 42);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(152, 16);
			this.label10.TabIndex = 16;
			this.label10.Text = "Decimal &Point";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.tertiaryUnitsList);
			this.tabPage6.Controls.Add(this.label30);
			this.tabPage6.Controls.Add(this.tertiaryUnitsEnabled);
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
			// tertiaryUnitsList
			// 
			this.tertiaryUnitsList.Location = new System.Drawing.Point(218, 59);
			this.tertiaryUnitsList.Name = "tertiaryUnitsList";
			this.tertiaryUnitsList.Size = new System.Drawing.Size(152, 82);
			this.tertiaryUnitsList.TabIndex = 30;
			this.tertiaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.tertiaryUnitsList_SelectedIndexChanged);
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label30.Location = new System.Drawing.Point(218, 42);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(152, 16);
			this.label30.TabIndex = 29;
			this.label30.Text = "&Units";
			// 
			// tertiaryUnitsEnabled
			// 
			this.tertiaryUnitsEnabled.Location = new System.Drawing.Point(32, 16);
			this.tertiaryUnitsEnabled.Name = "tertiaryUnitsEnabled";
			this.tertiaryUnitsEnabled.Size = new System.Drawing.Size(145, 17);
			this.tertiaryUnitsEnabled.TabIndex = 27;
			this.tertiaryUnitsEnabled.Text = "Tertiary Units Enabled";
			this.tertiaryUnitsEnabled.UseVisualStyleBackColor = true;
			this.tertiaryUnitsEnabled.CheckedChanged += new System.EventHandler(this.tertiaryUnitsEnabled_CheckedChanged);
			// 
			// tertiaryDisplayDivisionList
			// 
			this.tertiaryDisplayDivisionList.Location = new System.Drawing.Point(32, 170);
			this.tertiaryDisplayDivisionList.Name = "tertiaryDisplayDivisionList";
			this.tertiaryDisplayDivisionList.Size = new System.Drawing.Size(152, 43);
			this.tertiaryDisplayDivisionList.TabIndex = 24;
			this.tertiaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDisplayDivisionList_SelectedIndexChanged);
			// 
			// tertiaryDecimalPointList
			// 
			this.tertiaryDecimalPointList.Location = new System.Drawing.Point(32, 59);
			this.tertiaryDecimalPointList.Name = "tertiaryDecimalPointList";
			this.tertiaryDecimalPointList.Size = new System.Drawing.Size(152, 82);
			this.tertiaryDecimalPointList.TabIndex = 22;
			this.tertiaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDecimalPointList_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label15.Location = new System.Drawing.Point(32, 153);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(152, 16);
			this.label15.TabIndex = 23;
			this.label15.Text = "&Display Division";
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label17.Location = new System.Drawing.Point(32, 42);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(152, 16);
			this.label17.TabIndex = 21;
			this.label17.Text = "Decimal &Point";
			// 
			// tabPage10
			// 
			this.tabPage10.Controls.Add(this.multiplier1TextBox);
			this.tabPage10.Controls.Add(this.label7);
			this.tabPage10.Controls.Add(this.multiplier3TextBox);
			this.tabPage10.Controls.Add(this.label54);
			this.tabPage10.Controls.Add(this.customUnits3TextBox);
			this.tabPage10.Controls.Add(this.label29);
			this.tabPage10.Controls.Add(this.multiplier2TextBox);
			this.tabPage10.Controls.Add(this.label24);
			this.tabPage10.Controls.Add(this.customUnits2TextBox);
			this.tabPage10.Controls.Add(this.label19);
			this.tabPage10.Controls.Add(this.label25);
			this.tabPage10.Controls.Add(this.customUnits1TextBox);
			this.tabPage10.Location = new System.Drawing.Point(4, 22);
			this.tabPage10.Name = "tabPage10";
			this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage10.Size = new System.Drawing.Size(408, 318);
			this.tabPage10.TabIndex = 3;
			this.tabPage10.Text = "Custom Units";
			this.tabPage10.UseVisualStyleBackColor = true;
			// 
			// multiplier1TextBox
			// 
			this.multiplier1TextBox.Location = new System.Drawing.Point(218, 38);
			this.multiplier1TextBox.MaxLength = 7;
			this.multiplier1TextBox.Name = "multiplier1TextBox";
			this.multiplier1TextBox.Size = new System.Drawing.Size(152, 21);
			this.multiplier1TextBox.TabIndex = 46;
			this.multiplier1TextBox.TextChanged += new System.EventHandler(this.multiplier1TextBox_TextChanged);
			this.multiplier1TextBox.Leave += new System.EventHandler(this.multiplier1TextBox_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(218, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(152, 16);
			this.label7.TabIndex = 45;
			this.label7.Text = "Multiplier 1";
			// 
			// multiplier3TextBox
			// 
			this.multiplier3TextBox.Location = new System.Drawing.Point(218, 136);
			this.multiplier3TextBox.MaxLength = 7;
			this.multiplier3TextBox.Name = "multiplier3TextBox";
			this.multiplier3TextBox.Size = new System.Drawing.Size(152, 21);
			this.multiplier3TextBox.TabIndex = 44;
			this.multiplier3TextBox.TextChanged += new System.EventHandler(this.multiplier3TextBox_TextChanged);
			this.multiplier3TextBox.Leave += new System.EventHandler(this.multiplier3TextBox_Leave);
			// 
			// label54
			// 
			this.label54.BackColor = System.Drawing.Color.Transparent;
			this.label54.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label54.Location = new System.Drawing.Point(218, 119);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(152, 16);
			this.label54.TabIndex = 43;
			this.label54.Text = "Multiplier 3";
			// 
			// customUnits3TextBox
			// 
			this.customUnits3TextBox.Location = new System.Drawing.Point(32, 136);
			this.customUnits3TextBox.MaxLength = 7;
			this.customUnits3TextBox.Name = "customUnits3TextBox";
			this.customUnits3TextBox.Size = new System.Drawing.Size(152, 21);
			this.customUnits3TextBox.TabIndex = 42;
			this.customUnits3TextBox.TextChanged += new System.EventHandler(this.customUnits3TextBox_TextChanged);
			this.customUnits3TextBox.Leave += new System.EventHandler(this.customUnits3TextBox_Leave);
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label29.Location = new System.Drawing.Point(32, 119);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(152, 16);
			this.label29.TabIndex = 41;
			this.label29.Text = "Custom Units Name 3";
			// 
			// multiplier2TextBox
			// 
			this.multiplier2TextBox.Location = new System.Drawing.Point(218, 87);
			this.multiplier2TextBox.MaxLength = 7;
			this.multiplier2TextBox.Name = "multiplier2TextBox";
			this.multiplier2TextBox.Size = new System.Drawing.Size(152, 21);
			this.multiplier2TextBox.TabIndex = 40;
			this.multiplier2TextBox.TextChanged += new System.EventHandler(this.multiplier2TextBox_TextChanged);
			this.multiplier2TextBox.Leave += new System.EventHandler(this.multiplier2TextBox_Leave);
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label24.Location = new System.Drawing.Point(218, 70);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(152, 16);
			this.label24.TabIndex = 39;
			this.label24.Text = "Multiplier 2";
			// 
			// customUnits2TextBox
			// 
			this.customUnits2TextBox.Location = new System.Drawing.Point(32, 87);
			this.customUnits2TextBox.MaxLength = 7;
			this.customUnits2TextBox.Name = "customUnits2TextBox";
			this.customUnits2TextBox.Size = new System.Drawing.Size(152, 21);
			this.customUnits2TextBox.TabIndex = 38;
			this.customUnits2TextBox.TextChanged += new System.EventHandler(this.customUnits2TextBox_TextChanged);
			this.customUnits2TextBox.Leave += new System.EventHandler(this.customUnits2TextBox_Leave);
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label19.Location = new System.Drawing.Point(32, 70);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(152, 16);
			this.label19.TabIndex = 37;
			this.label19.Text = "Custom Units Name 2";
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label25.Location = new System.Drawing.Point(32, 21);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(152, 16);
			this.label25.TabIndex = 35;
			this.label25.Text = "Custom Units Name 1";
			// 
			// customUnits1TextBox
			// 
			this.customUnits1TextBox.Location = new System.Drawing.Point(32, 38);
			this.customUnits1TextBox.MaxLength = 7;
			this.customUnits1TextBox.Name = "customUnits1TextBox";
			this.customUnits1TextBox.Size = new System.Drawing.Size(152, 21);
			this.customUnits1TextBox.TabIndex = 34;
			this.customUnits1TextBox.TextChanged += new System.EventHandler(this.customUnits1TextBox_TextChanged);
			this.customUnits1TextBox.Leave += new System.EventHandler(this.customUnits1TextBox_Leave);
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
			this.tabPage8.Size = new System.Drawing.Size(514, 437);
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
			this.label66.Location = new System.Drawing.Point(264, 63);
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
			this.label40.Location = new System.Drawing.Point(24, 63);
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
			this.label39.Location = new System.Drawing.Point(264, 15);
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
			this.label38.Location = new System.Drawing.Point(24, 15);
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
			this.tabPage7.Size = new System.Drawing.Size(514, 437);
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
			this.label53.Location = new System.Drawing.Point(262, 140);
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
			this.label52.Location = new System.Drawing.Point(262, 79);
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
			this.label51.Location = new System.Drawing.Point(262, 19);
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
			this.label50.Location = new System.Drawing.Point(29, 19);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(195, 16);
			this.label50.TabIndex = 27;
			this.label50.Text = "Weighment Threshold  (0 - 9999999.0)";
			// 
			// tabPage9
			// 
			this.tabPage9.Controls.Add(this.label28);
			this.tabPage9.Controls.Add(this.groupBox1);
			this.tabPage9.Controls.Add(this.splitList_orig);
			this.tabPage9.Controls.Add(this.label58);
			this.tabPage9.Controls.Add(this.groupBox2);
			this.tabPage9.Location = new System.Drawing.Point(4, 22);
			this.tabPage9.Name = "tabPage9";
			this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage9.Size = new System.Drawing.Size(514, 437);
			this.tabPage9.TabIndex = 5;
			this.tabPage9.Text = "MRMI";
			this.tabPage9.UseVisualStyleBackColor = true;
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label28.Location = new System.Drawing.Point(203, 14);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(268, 60);
			this.label28.TabIndex = 67;
			this.label28.Text = "Note:\r\n   - Scale Capacity always defines the highest range.\r\n   - For 2-Range / Int., use Range 1 as the low range\r\n      and set Range 2 Capacity to 0 (not used).";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lowRangeDecimalList);
			this.groupBox1.Controls.Add(this.label55);
			this.groupBox1.Controls.Add(this.label61);
			this.groupBox1.Controls.Add(this.lowRangeDisplayDivList);
			this.groupBox1.Controls.Add(this.lowRangeCapacity);
			this.groupBox1.Controls.Add(this.label60);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 10F);
			this.groupBox1.Location = new System.Drawing.Point(35, 89);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(204, 288);
			this.groupBox1.TabIndex = 65;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Range / Interval 1 (Low)";
			// 
			// lowRangeDecimalList
			// 
			this.lowRangeDecimalList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lowRangeDecimalList.IntegralHeight = false;
			this.lowRangeDecimalList.Location = new System.Drawing.Point(10, 86);
			this.lowRangeDecimalList.Name = "lowRangeDecimalList";
			this.lowRangeDecimalList.Size = new System.Drawing.Size(168, 118);
			this.lowRangeDecimalList.TabIndex = 48;
			this.lowRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.lowRangeDecimalList_SelectedIndexChanged);
			// 
			// label55
			// 
			this.label55.BackColor = System.Drawing.Color.Transparent;
			this.label55.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label55.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label55.Location = new System.Drawing.Point(10, 211);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(135, 16);
			this.label55.TabIndex = 52;
			this.label55.Text = "&Display Divisions";
			// 
			// label61
			// 
			this.label61.BackColor = System.Drawing.Color.Transparent;
			this.label61.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label61.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label61.Location = new System.Drawing.Point(10, 24);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(135, 15);
			this.label61.TabIndex = 53;
			this.label61.Text = "Capacity";
			// 
			// lowRangeDisplayDivList
			// 
			this.lowRangeDisplayDivList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lowRangeDisplayDivList.IntegralHeight = false;
			this.lowRangeDisplayDivList.Location = new System.Drawing.Point(10, 228);
			this.lowRangeDisplayDivList.Name = "lowRangeDisplayDivList";
			this.lowRangeDisplayDivList.Size = new System.Drawing.Size(168, 46);
			this.lowRangeDisplayDivList.TabIndex = 49;
			this.lowRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.lowRangeDisplayDivList_SelectedIndexChanged);
			// 
			// lowRangeCapacity
			// 
			this.lowRangeCapacity.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lowRangeCapacity.Location = new System.Drawing.Point(10, 40);
			this.lowRangeCapacity.Name = "lowRangeCapacity";
			this.lowRangeCapacity.Size = new System.Drawing.Size(168, 21);
			this.lowRangeCapacity.TabIndex = 47;
			this.lowRangeCapacity.TextChanged += new System.EventHandler(this.lowRangeCapacity_TextChanged);
			// 
			// label60
			// 
			this.label60.BackColor = System.Drawing.Color.Transparent;
			this.label60.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label60.Location = new System.Drawing.Point(10, 69);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(121, 16);
			this.label60.TabIndex = 54;
			this.label60.Text = "Decimal &Point";
			// 
			// splitList_orig
			// 
			this.splitList_orig.Location = new System.Drawing.Point(17, 27);
			this.splitList_orig.Name = "splitList_orig";
			this.splitList_orig.Size = new System.Drawing.Size(158, 43);
			this.splitList_orig.TabIndex = 64;
			this.splitList_orig.SelectedIndexChanged += new System.EventHandler(this.splitList_SelectedIndexChanged);
			// 
			// label58
			// 
			this.label58.BackColor = System.Drawing.Color.Transparent;
			this.label58.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label58.Location = new System.Drawing.Point(17, 10);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(158, 16);
			this.label58.TabIndex = 57;
			this.label58.Text = "Multi-Range / Multi-Interval";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.midRangeDecimalList);
			this.groupBox2.Controls.Add(this.label57);
			this.groupBox2.Controls.Add(this.midRangeCapacity);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.label56);
			this.groupBox2.Controls.Add(this.midRangeDisplayDivList);
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 10F);
			this.groupBox2.Location = new System.Drawing.Point(255, 89);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(204, 288);
			this.groupBox2.TabIndex = 66;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Range / Interval 2 (Mid)";
			// 
			// midRangeDecimalList
			// 
			this.midRangeDecimalList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.midRangeDecimalList.IntegralHeight = false;
			this.midRangeDecimalList.Location = new System.Drawing.Point(10, 86);
			this.midRangeDecimalList.Name = "midRangeDecimalList";
			this.midRangeDecimalList.Size = new System.Drawing.Size(168, 118);
			this.midRangeDecimalList.TabIndex = 45;
			this.midRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.midRangeDecimalList_SelectedIndexChanged);
			// 
			// label57
			// 
			this.label57.BackColor = System.Drawing.Color.Transparent;
			this.label57.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label57.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label57.Location = new System.Drawing.Point(10, 24);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(124, 15);
			this.label57.TabIndex = 50;
			this.label57.Text = "Capacity";
			// 
			// midRangeCapacity
			// 
			this.midRangeCapacity.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.midRangeCapacity.Location = new System.Drawing.Point(10, 40);
			this.midRangeCapacity.Name = "midRangeCapacity";
			this.midRangeCapacity.Size = new System.Drawing.Size(168, 21);
			this.midRangeCapacity.TabIndex = 44;
			this.midRangeCapacity.TextChanged += new System.EventHandler(this.midRangeCapacity_TextChanged);
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label22.Location = new System.Drawing.Point(10, 211);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(124, 16);
			this.label22.TabIndex = 55;
			this.label22.Text = "&Display Divisions";
			// 
			// label56
			// 
			this.label56.BackColor = System.Drawing.Color.Transparent;
			this.label56.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label56.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label56.Location = new System.Drawing.Point(10, 69);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(124, 16);
			this.label56.TabIndex = 51;
			this.label56.Text = "Decimal &Point";
			// 
			// midRangeDisplayDivList
			// 
			this.midRangeDisplayDivList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.midRangeDisplayDivList.IntegralHeight = false;
			this.midRangeDisplayDivList.Location = new System.Drawing.Point(10, 228);
			this.midRangeDisplayDivList.Name = "midRangeDisplayDivList";
			this.midRangeDisplayDivList.Size = new System.Drawing.Size(168, 46);
			this.midRangeDisplayDivList.TabIndex = 46;
			this.midRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.midRangeDisplayDivList_SelectedIndexChanged);
			// 
			// tabPage11
			// 
			this.tabPage11.Controls.Add(this.tabControl1);
			this.tabPage11.Location = new System.Drawing.Point(4, 22);
			this.tabPage11.Name = "tabPage11";
			this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage11.Size = new System.Drawing.Size(514, 437);
			this.tabPage11.TabIndex = 6;
			this.tabPage11.Text = "Serial Scale Settings";
			this.tabPage11.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage12);
			this.tabControl1.Controls.Add(this.tabPage13);
			this.tabControl1.Controls.Add(this.tabPage14);
			this.tabControl1.Controls.Add(this.tabPage15);
			this.tabControl1.ItemSize = new System.Drawing.Size(49, 18);
			this.tabControl1.Location = new System.Drawing.Point(22, 16);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(484, 414);
			this.tabControl1.TabIndex = 2;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage12
			// 
			this.tabPage12.Controls.Add(this.cb_SERIALSCALE_KEYSTREAM);
			this.tabPage12.Controls.Add(this.label31);
			this.tabPage12.Controls.Add(this.tb_SERIALSCALE_DEMAND_POLLINTERVAL);
			this.tabPage12.Controls.Add(this.label49);
			this.tabPage12.Controls.Add(this.tb_SERIALSCALE_DEMAND_STRING);
			this.tabPage12.Controls.Add(this.label59);
			this.tabPage12.Controls.Add(this.cb_SERIALSCALE_FORMAT);
			this.tabPage12.Controls.Add(this.label62);
			this.tabPage12.Location = new System.Drawing.Point(4, 22);
			this.tabPage12.Name = "tabPage12";
			this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage12.Size = new System.Drawing.Size(476, 388);
			this.tabPage12.TabIndex = 3;
			this.tabPage12.Text = "General";
			this.tabPage12.UseVisualStyleBackColor = true;
			// 
			// cb_SERIALSCALE_KEYSTREAM
			// 
			this.cb_SERIALSCALE_KEYSTREAM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SERIALSCALE_KEYSTREAM.FormattingEnabled = true;
			this.cb_SERIALSCALE_KEYSTREAM.Location = new System.Drawing.Point(31, 81);
			this.cb_SERIALSCALE_KEYSTREAM.Name = "cb_SERIALSCALE_KEYSTREAM";
			this.cb_SERIALSCALE_KEYSTREAM.Size = new System.Drawing.Size(184, 21);
			this.cb_SERIALSCALE_KEYSTREAM.TabIndex = 16;
			this.cb_SERIALSCALE_KEYSTREAM.SelectedIndexChanged += new System.EventHandler(this.cb_SERIALSCALE_KEYSTREAM_SelectedIndexChanged);
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(28, 64);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(62, 13);
			this.label31.TabIndex = 17;
			this.label31.Text = "Key Stream";
			// 
			// tb_SERIALSCALE_DEMAND_POLLINTERVAL
			// 
			this.tb_SERIALSCALE_DEMAND_POLLINTERVAL.Location = new System.Drawing.Point(250, 81);
			this.tb_SERIALSCALE_DEMAND_POLLINTERVAL.Name = "tb_SERIALSCALE_DEMAND_POLLINTERVAL";
			this.tb_SERIALSCALE_DEMAND_POLLINTERVAL.Size = new System.Drawing.Size(184, 21);
			this.tb_SERIALSCALE_DEMAND_POLLINTERVAL.TabIndex = 14;
			this.tb_SERIALSCALE_DEMAND_POLLINTERVAL.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_DEMAND_POLLINTERVAL_TextChanged);
			this.tb_SERIALSCALE_DEMAND_POLLINTERVAL.Leave += new System.EventHandler(this.tb_SERIALSCALE_DEMAND_POLLINTERVAL_Leave);
			// 
			// label49
			// 
			this.label49.BackColor = System.Drawing.Color.Transparent;
			this.label49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label49.Location = new System.Drawing.Point(247, 65);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(227, 16);
			this.label49.TabIndex = 15;
			this.label49.Text = "Demand Polling Interval (0.1 sec Increments)";
			// 
			// tb_SERIALSCALE_DEMAND_STRING
			// 
			this.tb_SERIALSCALE_DEMAND_STRING.Location = new System.Drawing.Point(250, 34);
			this.tb_SERIALSCALE_DEMAND_STRING.Name = "tb_SERIALSCALE_DEMAND_STRING";
			this.tb_SERIALSCALE_DEMAND_STRING.Size = new System.Drawing.Size(184, 21);
			this.tb_SERIALSCALE_DEMAND_STRING.TabIndex = 12;
			this.tb_SERIALSCALE_DEMAND_STRING.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_DEMAND_STRING_TextChanged);
			this.tb_SERIALSCALE_DEMAND_STRING.Leave += new System.EventHandler(this.tb_SERIALSCALE_DEMAND_STRING_Leave);
			// 
			// label59
			// 
			this.label59.BackColor = System.Drawing.Color.Transparent;
			this.label59.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label59.Location = new System.Drawing.Point(247, 17);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(184, 16);
			this.label59.TabIndex = 13;
			this.label59.Text = "Demand Polling String or Character";
			// 
			// cb_SERIALSCALE_FORMAT
			// 
			this.cb_SERIALSCALE_FORMAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SERIALSCALE_FORMAT.FormattingEnabled = true;
			this.cb_SERIALSCALE_FORMAT.Location = new System.Drawing.Point(31, 34);
			this.cb_SERIALSCALE_FORMAT.Name = "cb_SERIALSCALE_FORMAT";
			this.cb_SERIALSCALE_FORMAT.Size = new System.Drawing.Size(184, 21);
			this.cb_SERIALSCALE_FORMAT.TabIndex = 1;
			this.cb_SERIALSCALE_FORMAT.SelectedIndexChanged += new System.EventHandler(this.cb_SERIALSCALE_FORMAT_SelectedIndexChanged);
			// 
			// label62
			// 
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(28, 17);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(153, 13);
			this.label62.TabIndex = 6;
			this.label62.Text = "Serial Scale Input Data Format";
			// 
			// tabPage13
			// 
			this.tabPage13.BackColor = System.Drawing.Color.Transparent;
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNDERLOAD);
			this.tabPage13.Controls.Add(this.label63);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_OVERLOAD);
			this.tabPage13.Controls.Add(this.label64);
			this.tabPage13.Controls.Add(this.separatorLine1);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNITNONE);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNITOUNCE);
			this.tabPage13.Controls.Add(this.label71);
			this.tabPage13.Controls.Add(this.label72);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNITMETRICTON);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNITGRAM);
			this.tabPage13.Controls.Add(this.label73);
			this.tabPage13.Controls.Add(this.label74);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNITSHORTTON);
			this.tabPage13.Controls.Add(this.label75);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_CENTEROFZERO);
			this.tabPage13.Controls.Add(this.label76);
			this.tabPage13.Controls.Add(this.seperatorLine2);
			this.tabPage13.Controls.Add(this.separatorLine2);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_INVALID);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_OUTOFRANGE);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_OK);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_MOTION);
			this.tabPage13.Controls.Add(this.label77);
			this.tabPage13.Controls.Add(this.label78);
			this.tabPage13.Controls.Add(this.label79);
			this.tabPage13.Controls.Add(this.label80);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_NET);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_TARE);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_GROSS);
			this.tabPage13.Controls.Add(this.tb_SERIALSCALE_TOKEN_UNITPOUND);
			this.tabPage13.Controls.Add(this.label81);
			this.tabPage13.Controls.Add(this.label82);
			this.tabPage13.Controls.Add(this.label83);
			this.tabPage13.Controls.Add(this.label84);
			this.tabPage13.Controls.Add(this.label85);
			this.tabPage13.Controls.Add(this.cb_SERIALSCALE_TOKEN_NEGATIVE);
			this.tabPage13.Controls.Add(this.cb_SERIALSCALE_TOKEN_POSITIVE);
			this.tabPage13.Controls.Add(this.label86);
			this.tabPage13.Controls.Add(this.label87);
			this.tabPage13.Location = new System.Drawing.Point(4, 22);
			this.tabPage13.Name = "tabPage13";
			this.tabPage13.Size = new System.Drawing.Size(476, 388);
			this.tabPage13.TabIndex = 1;
			this.tabPage13.Text = "Data Tokens";
			this.tabPage13.UseVisualStyleBackColor = true;
			this.tabPage13.Visible = false;
			// 
			// tb_SERIALSCALE_TOKEN_UNDERLOAD
			// 
			this.tb_SERIALSCALE_TOKEN_UNDERLOAD.Location = new System.Drawing.Point(184, 359);
			this.tb_SERIALSCALE_TOKEN_UNDERLOAD.Name = "tb_SERIALSCALE_TOKEN_UNDERLOAD";
			this.tb_SERIALSCALE_TOKEN_UNDERLOAD.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNDERLOAD.TabIndex = 52;
			this.tb_SERIALSCALE_TOKEN_UNDERLOAD.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNDERLOAD_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNDERLOAD.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNDERLOAD_Leave);
			// 
			// label63
			// 
			this.label63.BackColor = System.Drawing.Color.Transparent;
			this.label63.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label63.Location = new System.Drawing.Point(184, 343);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(117, 16);
			this.label63.TabIndex = 53;
			this.label63.Text = "Underload";
			// 
			// tb_SERIALSCALE_TOKEN_OVERLOAD
			// 
			this.tb_SERIALSCALE_TOKEN_OVERLOAD.Location = new System.Drawing.Point(184, 318);
			this.tb_SERIALSCALE_TOKEN_OVERLOAD.Name = "tb_SERIALSCALE_TOKEN_OVERLOAD";
			this.tb_SERIALSCALE_TOKEN_OVERLOAD.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_OVERLOAD.TabIndex = 50;
			this.tb_SERIALSCALE_TOKEN_OVERLOAD.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_OVERLOAD_TextChanged);
			this.tb_SERIALSCALE_TOKEN_OVERLOAD.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_OVERLOAD_Leave);
			// 
			// label64
			// 
			this.label64.BackColor = System.Drawing.Color.Transparent;
			this.label64.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label64.Location = new System.Drawing.Point(184, 302);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(117, 16);
			this.label64.TabIndex = 51;
			this.label64.Text = "Overload";
			// 
			// separatorLine1
			// 
			this.separatorLine1.BackColor = System.Drawing.Color.Transparent;
			this.separatorLine1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.separatorLine1.Location = new System.Drawing.Point(32, 250);
			this.separatorLine1.Name = "separatorLine1";
			this.separatorLine1.Size = new System.Drawing.Size(416, 8);
			this.separatorLine1.TabIndex = 49;
			// 
			// tb_SERIALSCALE_TOKEN_UNITNONE
			// 
			this.tb_SERIALSCALE_TOKEN_UNITNONE.Location = new System.Drawing.Point(333, 78);
			this.tb_SERIALSCALE_TOKEN_UNITNONE.Name = "tb_SERIALSCALE_TOKEN_UNITNONE";
			this.tb_SERIALSCALE_TOKEN_UNITNONE.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNITNONE.TabIndex = 46;
			this.tb_SERIALSCALE_TOKEN_UNITNONE.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITNONE_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNITNONE.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITNONE_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_UNITOUNCE
			// 
			this.tb_SERIALSCALE_TOKEN_UNITOUNCE.Location = new System.Drawing.Point(32, 120);
			this.tb_SERIALSCALE_TOKEN_UNITOUNCE.Name = "tb_SERIALSCALE_TOKEN_UNITOUNCE";
			this.tb_SERIALSCALE_TOKEN_UNITOUNCE.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNITOUNCE.TabIndex = 45;
			this.tb_SERIALSCALE_TOKEN_UNITOUNCE.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITOUNCE_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNITOUNCE.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITOUNCE_Leave);
			// 
			// label71
			// 
			this.label71.BackColor = System.Drawing.Color.Transparent;
			this.label71.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label71.Location = new System.Drawing.Point(333, 62);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(117, 16);
			this.label71.TabIndex = 48;
			this.label71.Text = "None";
			// 
			// label72
			// 
			this.label72.BackColor = System.Drawing.Color.Transparent;
			this.label72.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label72.Location = new System.Drawing.Point(32, 104);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(117, 16);
			this.label72.TabIndex = 47;
			this.label72.Text = "Ounce";
			// 
			// tb_SERIALSCALE_TOKEN_UNITMETRICTON
			// 
			this.tb_SERIALSCALE_TOKEN_UNITMETRICTON.Location = new System.Drawing.Point(184, 162);
			this.tb_SERIALSCALE_TOKEN_UNITMETRICTON.Name = "tb_SERIALSCALE_TOKEN_UNITMETRICTON";
			this.tb_SERIALSCALE_TOKEN_UNITMETRICTON.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNITMETRICTON.TabIndex = 39;
			this.tb_SERIALSCALE_TOKEN_UNITMETRICTON.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITMETRICTON_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNITMETRICTON.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITMETRICTON_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_UNITGRAM
			// 
			this.tb_SERIALSCALE_TOKEN_UNITGRAM.Location = new System.Drawing.Point(184, 120);
			this.tb_SERIALSCALE_TOKEN_UNITGRAM.Name = "tb_SERIALSCALE_TOKEN_UNITGRAM";
			this.tb_SERIALSCALE_TOKEN_UNITGRAM.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNITGRAM.TabIndex = 38;
			this.tb_SERIALSCALE_TOKEN_UNITGRAM.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITGRAM_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNITGRAM.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITGRAM_Leave);
			// 
			// label73
			// 
			this.label73.BackColor = System.Drawing.Color.Transparent;
			this.label73.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label73.Location = new System.Drawing.Point(184, 146);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(117, 16);
			this.label73.TabIndex = 41;
			this.label73.Text = "Metric Ton";
			// 
			// label74
			// 
			this.label74.BackColor = System.Drawing.Color.Transparent;
			this.label74.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label74.Location = new System.Drawing.Point(184, 104);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(117, 16);
			this.label74.TabIndex = 40;
			this.label74.Text = "Gram";
			// 
			// tb_SERIALSCALE_TOKEN_UNITSHORTTON
			// 
			this.tb_SERIALSCALE_TOKEN_UNITSHORTTON.Location = new System.Drawing.Point(32, 162);
			this.tb_SERIALSCALE_TOKEN_UNITSHORTTON.Name = "tb_SERIALSCALE_TOKEN_UNITSHORTTON";
			this.tb_SERIALSCALE_TOKEN_UNITSHORTTON.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNITSHORTTON.TabIndex = 37;
			this.tb_SERIALSCALE_TOKEN_UNITSHORTTON.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITSHORTTON_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNITSHORTTON.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITSHORTTON_Leave);
			// 
			// label75
			// 
			this.label75.BackColor = System.Drawing.Color.Transparent;
			this.label75.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label75.Location = new System.Drawing.Point(32, 146);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(117, 16);
			this.label75.TabIndex = 36;
			this.label75.Text = "Short Ton";
			// 
			// tb_SERIALSCALE_TOKEN_CENTEROFZERO
			// 
			this.tb_SERIALSCALE_TOKEN_CENTEROFZERO.Location = new System.Drawing.Point(333, 276);
			this.tb_SERIALSCALE_TOKEN_CENTEROFZERO.Name = "tb_SERIALSCALE_TOKEN_CENTEROFZERO";
			this.tb_SERIALSCALE_TOKEN_CENTEROFZERO.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_CENTEROFZERO.TabIndex = 35;
			this.tb_SERIALSCALE_TOKEN_CENTEROFZERO.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_CENTEROFZERO_TextChanged);
			this.tb_SERIALSCALE_TOKEN_CENTEROFZERO.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_CENTEROFZERO_Leave);
			// 
			// label76
			// 
			this.label76.BackColor = System.Drawing.Color.Transparent;
			this.label76.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label76.Location = new System.Drawing.Point(333, 258);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(117, 16);
			this.label76.TabIndex = 34;
			this.label76.Text = "Center of Zero";
			// 
			// seperatorLine2
			// 
			this.seperatorLine2.BackColor = System.Drawing.Color.Transparent;
			this.seperatorLine2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.seperatorLine2.Location = new System.Drawing.Point(32, 193);
			this.seperatorLine2.Name = "seperatorLine2";
			this.seperatorLine2.Size = new System.Drawing.Size(416, 8);
			this.seperatorLine2.TabIndex = 32;
			// 
			// separatorLine2
			// 
			this.separatorLine2.BackColor = System.Drawing.Color.Transparent;
			this.separatorLine2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.separatorLine2.Location = new System.Drawing.Point(32, 56);
			this.separatorLine2.Name = "separatorLine2";
			this.separatorLine2.Size = new System.Drawing.Size(416, 8);
			this.separatorLine2.TabIndex = 31;
			// 
			// tb_SERIALSCALE_TOKEN_INVALID
			// 
			this.tb_SERIALSCALE_TOKEN_INVALID.Location = new System.Drawing.Point(32, 359);
			this.tb_SERIALSCALE_TOKEN_INVALID.Name = "tb_SERIALSCALE_TOKEN_INVALID";
			this.tb_SERIALSCALE_TOKEN_INVALID.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_INVALID.TabIndex = 10;
			this.tb_SERIALSCALE_TOKEN_INVALID.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_INVALID_TextChanged);
			this.tb_SERIALSCALE_TOKEN_INVALID.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_INVALID_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_OUTOFRANGE
			// 
			this.tb_SERIALSCALE_TOKEN_OUTOFRANGE.Location = new System.Drawing.Point(184, 276);
			this.tb_SERIALSCALE_TOKEN_OUTOFRANGE.Name = "tb_SERIALSCALE_TOKEN_OUTOFRANGE";
			this.tb_SERIALSCALE_TOKEN_OUTOFRANGE.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_OUTOFRANGE.TabIndex = 5;
			this.tb_SERIALSCALE_TOKEN_OUTOFRANGE.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_OUTOFRANGE_TextChanged);
			this.tb_SERIALSCALE_TOKEN_OUTOFRANGE.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_OUTOFRANGE_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_OK
			// 
			this.tb_SERIALSCALE_TOKEN_OK.Location = new System.Drawing.Point(32, 276);
			this.tb_SERIALSCALE_TOKEN_OK.Name = "tb_SERIALSCALE_TOKEN_OK";
			this.tb_SERIALSCALE_TOKEN_OK.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_OK.TabIndex = 9;
			this.tb_SERIALSCALE_TOKEN_OK.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_OK_TextChanged);
			this.tb_SERIALSCALE_TOKEN_OK.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_OK_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_MOTION
			// 
			this.tb_SERIALSCALE_TOKEN_MOTION.Location = new System.Drawing.Point(32, 318);
			this.tb_SERIALSCALE_TOKEN_MOTION.Name = "tb_SERIALSCALE_TOKEN_MOTION";
			this.tb_SERIALSCALE_TOKEN_MOTION.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_MOTION.TabIndex = 4;
			this.tb_SERIALSCALE_TOKEN_MOTION.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_MOTION_TextChanged);
			this.tb_SERIALSCALE_TOKEN_MOTION.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_MOTION_Leave);
			// 
			// label77
			// 
			this.label77.BackColor = System.Drawing.Color.Transparent;
			this.label77.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label77.Location = new System.Drawing.Point(32, 343);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(117, 16);
			this.label77.TabIndex = 26;
			this.label77.Text = "Invalid";
			// 
			// label78
			// 
			this.label78.BackColor = System.Drawing.Color.Transparent;
			this.label78.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label78.Location = new System.Drawing.Point(184, 260);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(117, 16);
			this.label78.TabIndex = 25;
			this.label78.Text = "Out Of Range";
			// 
			// label79
			// 
			this.label79.BackColor = System.Drawing.Color.Transparent;
			this.label79.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label79.Location = new System.Drawing.Point(32, 260);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(117, 16);
			this.label79.TabIndex = 24;
			this.label79.Text = "OK";
			// 
			// label80
			// 
			this.label80.BackColor = System.Drawing.Color.Transparent;
			this.label80.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label80.Location = new System.Drawing.Point(32, 302);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(117, 16);
			this.label80.TabIndex = 23;
			this.label80.Text = "Motion";
			// 
			// tb_SERIALSCALE_TOKEN_NET
			// 
			this.tb_SERIALSCALE_TOKEN_NET.Location = new System.Drawing.Point(184, 218);
			this.tb_SERIALSCALE_TOKEN_NET.Name = "tb_SERIALSCALE_TOKEN_NET";
			this.tb_SERIALSCALE_TOKEN_NET.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_NET.TabIndex = 8;
			this.tb_SERIALSCALE_TOKEN_NET.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_NET_TextChanged);
			this.tb_SERIALSCALE_TOKEN_NET.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_NET_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_TARE
			// 
			this.tb_SERIALSCALE_TOKEN_TARE.Location = new System.Drawing.Point(333, 218);
			this.tb_SERIALSCALE_TOKEN_TARE.Name = "tb_SERIALSCALE_TOKEN_TARE";
			this.tb_SERIALSCALE_TOKEN_TARE.Size = new System.Drawing.Size(115, 21);
			this.tb_SERIALSCALE_TOKEN_TARE.TabIndex = 7;
			this.tb_SERIALSCALE_TOKEN_TARE.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_TARE_TextChanged);
			this.tb_SERIALSCALE_TOKEN_TARE.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_TARE_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_UNITKILOGRAM
			// 
			this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM.Location = new System.Drawing.Point(184, 78);
			this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM.Name = "tb_SERIALSCALE_TOKEN_UNITKILOGRAM";
			this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM.TabIndex = 2;
			this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITKILOGRAM_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_GROSS
			// 
			this.tb_SERIALSCALE_TOKEN_GROSS.Location = new System.Drawing.Point(32, 218);
			this.tb_SERIALSCALE_TOKEN_GROSS.Name = "tb_SERIALSCALE_TOKEN_GROSS";
			this.tb_SERIALSCALE_TOKEN_GROSS.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_GROSS.TabIndex = 6;
			this.tb_SERIALSCALE_TOKEN_GROSS.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_GROSS_TextChanged);
			this.tb_SERIALSCALE_TOKEN_GROSS.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_GROSS_Leave);
			// 
			// tb_SERIALSCALE_TOKEN_UNITPOUND
			// 
			this.tb_SERIALSCALE_TOKEN_UNITPOUND.Location = new System.Drawing.Point(32, 78);
			this.tb_SERIALSCALE_TOKEN_UNITPOUND.Name = "tb_SERIALSCALE_TOKEN_UNITPOUND";
			this.tb_SERIALSCALE_TOKEN_UNITPOUND.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_TOKEN_UNITPOUND.TabIndex = 1;
			this.tb_SERIALSCALE_TOKEN_UNITPOUND.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITPOUND_TextChanged);
			this.tb_SERIALSCALE_TOKEN_UNITPOUND.Leave += new System.EventHandler(this.tb_SERIALSCALE_TOKEN_UNITPOUND_Leave);
			// 
			// label81
			// 
			this.label81.BackColor = System.Drawing.Color.Transparent;
			this.label81.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label81.Location = new System.Drawing.Point(184, 202);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(117, 16);
			this.label81.TabIndex = 16;
			this.label81.Text = "Net";
			// 
			// label82
			// 
			this.label82.BackColor = System.Drawing.Color.Transparent;
			this.label82.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label82.Location = new System.Drawing.Point(333, 202);
			this.label82.Name = "label82";
			this.label82.Size = new System.Drawing.Size(115, 16);
			this.label82.TabIndex = 14;
			this.label82.Text = "Tare";
			// 
			// label83
			// 
			this.label83.BackColor = System.Drawing.Color.Transparent;
			this.label83.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label83.Location = new System.Drawing.Point(184, 62);
			this.label83.Name = "label83";
			this.label83.Size = new System.Drawing.Size(117, 16);
			this.label83.TabIndex = 13;
			this.label83.Text = "Kilogram";
			// 
			// label84
			// 
			this.label84.BackColor = System.Drawing.Color.Transparent;
			this.label84.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label84.Location = new System.Drawing.Point(32, 202);
			this.label84.Name = "label84";
			this.label84.Size = new System.Drawing.Size(117, 16);
			this.label84.TabIndex = 12;
			this.label84.Text = "Gross";
			// 
			// label85
			// 
			this.label85.BackColor = System.Drawing.Color.Transparent;
			this.label85.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label85.Location = new System.Drawing.Point(32, 62);
			this.label85.Name = "label85";
			this.label85.Size = new System.Drawing.Size(117, 16);
			this.label85.TabIndex = 11;
			this.label85.Text = "Pounds";
			// 
			// cb_SERIALSCALE_TOKEN_NEGATIVE
			// 
			this.cb_SERIALSCALE_TOKEN_NEGATIVE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SERIALSCALE_TOKEN_NEGATIVE.ItemHeight = 13;
			this.cb_SERIALSCALE_TOKEN_NEGATIVE.Location = new System.Drawing.Point(184, 25);
			this.cb_SERIALSCALE_TOKEN_NEGATIVE.Name = "cb_SERIALSCALE_TOKEN_NEGATIVE";
			this.cb_SERIALSCALE_TOKEN_NEGATIVE.Size = new System.Drawing.Size(114, 21);
			this.cb_SERIALSCALE_TOKEN_NEGATIVE.TabIndex = 10;
			this.cb_SERIALSCALE_TOKEN_NEGATIVE.SelectedIndexChanged += new System.EventHandler(this.cb_SERIALSCALE_TOKEN_NEGATIVE_SelectedIndexChanged);
			// 
			// cb_SERIALSCALE_TOKEN_POSITIVE
			// 
			this.cb_SERIALSCALE_TOKEN_POSITIVE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SERIALSCALE_TOKEN_POSITIVE.ItemHeight = 13;
			this.cb_SERIALSCALE_TOKEN_POSITIVE.Location = new System.Drawing.Point(32, 25);
			this.cb_SERIALSCALE_TOKEN_POSITIVE.Name = "cb_SERIALSCALE_TOKEN_POSITIVE";
			this.cb_SERIALSCALE_TOKEN_POSITIVE.Size = new System.Drawing.Size(117, 21);
			this.cb_SERIALSCALE_TOKEN_POSITIVE.TabIndex = 0;
			this.cb_SERIALSCALE_TOKEN_POSITIVE.SelectedIndexChanged += new System.EventHandler(this.cb_SERIALSCALE_TOKEN_POSITIVE_SelectedIndexChanged);
			// 
			// label86
			// 
			this.label86.BackColor = System.Drawing.Color.Transparent;
			this.label86.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label86.Location = new System.Drawing.Point(184, 9);
			this.label86.Name = "label86";
			this.label86.Size = new System.Drawing.Size(114, 16);
			this.label86.TabIndex = 8;
			this.label86.Text = "Negative Polarity";
			// 
			// label87
			// 
			this.label87.BackColor = System.Drawing.Color.Transparent;
			this.label87.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label87.Location = new System.Drawing.Point(32, 9);
			this.label87.Name = "label87";
			this.label87.Size = new System.Drawing.Size(117, 16);
			this.label87.TabIndex = 7;
			this.label87.Text = "Positive Polarity";
			// 
			// tabPage14
			// 
			this.tabPage14.BackColor = System.Drawing.Color.Transparent;
			this.tabPage14.Controls.Add(this.panel6);
			this.tabPage14.Location = new System.Drawing.Point(4, 22);
			this.tabPage14.Name = "tabPage14";
			this.tabPage14.Size = new System.Drawing.Size(476, 388);
			this.tabPage14.TabIndex = 2;
			this.tabPage14.Text = "Custom Format Editor";
			this.tabPage14.UseVisualStyleBackColor = true;
			this.tabPage14.Visible = false;
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.Transparent;
			this.panel6.Controls.Add(this.btn_OtherTokens);
			this.panel6.Controls.Add(this.btn_WeightToken);
			this.panel6.Controls.Add(this.tb_SERIALSCALE_CUSTOM);
			this.panel6.Controls.Add(this.btn_BitToken);
			this.panel6.Controls.Add(this.btn_ASCIIToken);
			this.panel6.Controls.Add(this.btn_CommonTokens);
			this.panel6.Location = new System.Drawing.Point(3, 8);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(470, 96);
			this.panel6.TabIndex = 1;
			// 
			// btn_OtherTokens
			// 
			this.btn_OtherTokens.ForeColor = System.Drawing.Color.Black;
			this.btn_OtherTokens.Location = new System.Drawing.Point(382, 8);
			this.btn_OtherTokens.Name = "btn_OtherTokens";
			this.btn_OtherTokens.Size = new System.Drawing.Size(82, 23);
			this.btn_OtherTokens.TabIndex = 6;
			this.btn_OtherTokens.Text = "Other Tokens";
			this.btn_OtherTokens.UseVisualStyleBackColor = true;
			this.btn_OtherTokens.Click += new System.EventHandler(this.btn_OtherTokens_Click);
			// 
			// btn_WeightToken
			// 
			this.btn_WeightToken.ForeColor = System.Drawing.Color.Black;
			this.btn_WeightToken.Location = new System.Drawing.Point(108, 8);
			this.btn_WeightToken.Name = "btn_WeightToken";
			this.btn_WeightToken.Size = new System.Drawing.Size(97, 23);
			this.btn_WeightToken.TabIndex = 2;
			this.btn_WeightToken.Text = "Weight Tokens";
			this.btn_WeightToken.UseVisualStyleBackColor = true;
			this.btn_WeightToken.Click += new System.EventHandler(this.btn_WeightToken_Click);
			// 
			// tb_SERIALSCALE_CUSTOM
			// 
			this.tb_SERIALSCALE_CUSTOM.HideSelection = false;
			this.tb_SERIALSCALE_CUSTOM.Location = new System.Drawing.Point(17, 47);
			this.tb_SERIALSCALE_CUSTOM.MaxLength = 200;
			this.tb_SERIALSCALE_CUSTOM.Multiline = true;
			this.tb_SERIALSCALE_CUSTOM.Name = "tb_SERIALSCALE_CUSTOM";
			this.tb_SERIALSCALE_CUSTOM.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.tb_SERIALSCALE_CUSTOM.Size = new System.Drawing.Size(436, 40);
			this.tb_SERIALSCALE_CUSTOM.TabIndex = 1;
			this.tb_SERIALSCALE_CUSTOM.WordWrap = false;
			this.tb_SERIALSCALE_CUSTOM.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_CUSTOM_TextChanged);
			this.tb_SERIALSCALE_CUSTOM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SERIALSCALE_CUSTOM_KeyDown);
			this.tb_SERIALSCALE_CUSTOM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SERIALSCALE_CUSTOM_KeyPress);
			this.tb_SERIALSCALE_CUSTOM.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SERIALSCALE_CUSTOM_KeyUp);
			// 
			// btn_BitToken
			// 
			this.btn_BitToken.ForeColor = System.Drawing.Color.Black;
			this.btn_BitToken.Location = new System.Drawing.Point(295, 8);
			this.btn_BitToken.Name = "btn_BitToken";
			this.btn_BitToken.Size = new System.Drawing.Size(82, 23);
			this.btn_BitToken.TabIndex = 4;
			this.btn_BitToken.Text = "Bit Field";
			this.btn_BitToken.UseVisualStyleBackColor = true;
			this.btn_BitToken.Click += new System.EventHandler(this.btn_BitToken_Click);
			// 
			// btn_ASCIIToken
			// 
			this.btn_ASCIIToken.ForeColor = System.Drawing.Color.Black;
			this.btn_ASCIIToken.Location = new System.Drawing.Point(208, 8);
			this.btn_ASCIIToken.Name = "btn_ASCIIToken";
			this.btn_ASCIIToken.Size = new System.Drawing.Size(82, 23);
			this.btn_ASCIIToken.TabIndex = 5;
			this.btn_ASCIIToken.Text = "ASCII Token";
			this.btn_ASCIIToken.UseVisualStyleBackColor = true;
			this.btn_ASCIIToken.Click += new System.EventHandler(this.btn_ASCIIToken_Click);
			// 
			// btn_CommonTokens
			// 
			this.btn_CommonTokens.BackColor = System.Drawing.Color.Transparent;
			this.btn_CommonTokens.ForeColor = System.Drawing.Color.Black;
			this.btn_CommonTokens.Location = new System.Drawing.Point(7, 8);
			this.btn_CommonTokens.Name = "btn_CommonTokens";
			this.btn_CommonTokens.Size = new System.Drawing.Size(97, 23);
			this.btn_CommonTokens.TabIndex = 3;
			this.btn_CommonTokens.Text = "Common Tokens";
			this.btn_CommonTokens.UseVisualStyleBackColor = false;
			this.btn_CommonTokens.Click += new System.EventHandler(this.btn_CommonTokens_Click);
			// 
			// tabPage15
			// 
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KCLR);
			this.tabPage15.Controls.Add(this.label88);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KDOT);
			this.tabPage15.Controls.Add(this.label89);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K7);
			this.tabPage15.Controls.Add(this.label90);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K4);
			this.tabPage15.Controls.Add(this.label91);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K1);
			this.tabPage15.Controls.Add(this.label92);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KSOFT4);
			this.tabPage15.Controls.Add(this.label93);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KSOFT1);
			this.tabPage15.Controls.Add(this.label94);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KTARE);
			this.tabPage15.Controls.Add(this.label95);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K9);
			this.tabPage15.Controls.Add(this.label96);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K6);
			this.tabPage15.Controls.Add(this.label97);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K3);
			this.tabPage15.Controls.Add(this.label98);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K0);
			this.tabPage15.Controls.Add(this.label99);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KSOFT3);
			this.tabPage15.Controls.Add(this.label100);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KPRINT);
			this.tabPage15.Controls.Add(this.label101);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KUNITS);
			this.tabPage15.Controls.Add(this.label102);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K8);
			this.tabPage15.Controls.Add(this.label103);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K5);
			this.tabPage15.Controls.Add(this.label104);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_K2);
			this.tabPage15.Controls.Add(this.label105);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KSOFT5);
			this.tabPage15.Controls.Add(this.label106);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KSOFT2);
			this.tabPage15.Controls.Add(this.label107);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KGROSSNET);
			this.tabPage15.Controls.Add(this.label108);
			this.tabPage15.Controls.Add(this.tb_SERIALSCALE_KEYS_KZERO);
			this.tabPage15.Controls.Add(this.label109);
			this.tabPage15.Controls.Add(this.separatorLine4);
			this.tabPage15.Controls.Add(this.separatorLine3);
			this.tabPage15.Location = new System.Drawing.Point(4, 22);
			this.tabPage15.Name = "tabPage15";
			this.tabPage15.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage15.Size = new System.Drawing.Size(476, 388);
			this.tabPage15.TabIndex = 4;
			this.tabPage15.Text = "Key Commands";
			this.tabPage15.UseVisualStyleBackColor = true;
			// 
			// tb_SERIALSCALE_KEYS_KCLR
			// 
			this.tb_SERIALSCALE_KEYS_KCLR.Location = new System.Drawing.Point(323, 357);
			this.tb_SERIALSCALE_KEYS_KCLR.Name = "tb_SERIALSCALE_KEYS_KCLR";
			this.tb_SERIALSCALE_KEYS_KCLR.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KCLR.TabIndex = 91;
			this.tb_SERIALSCALE_KEYS_KCLR.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KCLR_TextChanged);
			this.tb_SERIALSCALE_KEYS_KCLR.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KCLR_Leave);
			// 
			// label88
			// 
			this.label88.BackColor = System.Drawing.Color.Transparent;
			this.label88.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label88.Location = new System.Drawing.Point(323, 341);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(117, 16);
			this.label88.TabIndex = 92;
			this.label88.Text = "Clear";
			// 
			// tb_SERIALSCALE_KEYS_KDOT
			// 
			this.tb_SERIALSCALE_KEYS_KDOT.Location = new System.Drawing.Point(177, 357);
			this.tb_SERIALSCALE_KEYS_KDOT.Name = "tb_SERIALSCALE_KEYS_KDOT";
			this.tb_SERIALSCALE_KEYS_KDOT.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KDOT.TabIndex = 89;
			this.tb_SERIALSCALE_KEYS_KDOT.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KDOT_TextChanged);
			this.tb_SERIALSCALE_KEYS_KDOT.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KDOT_Leave);
			// 
			// label89
			// 
			this.label89.BackColor = System.Drawing.Color.Transparent;
			this.label89.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label89.Location = new System.Drawing.Point(177, 341);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(117, 16);
			this.label89.TabIndex = 90;
			this.label89.Text = "Decimal Point";
			// 
			// tb_SERIALSCALE_KEYS_K7
			// 
			this.tb_SERIALSCALE_KEYS_K7.Location = new System.Drawing.Point(177, 313);
			this.tb_SERIALSCALE_KEYS_K7.Name = "tb_SERIALSCALE_KEYS_K7";
			this.tb_SERIALSCALE_KEYS_K7.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K7.TabIndex = 87;
			this.tb_SERIALSCALE_KEYS_K7.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K7_TextChanged);
			this.tb_SERIALSCALE_KEYS_K7.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K7_Leave);
			// 
			// label90
			// 
			this.label90.BackColor = System.Drawing.Color.Transparent;
			this.label90.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label90.Location = new System.Drawing.Point(177, 297);
			this.label90.Name = "label90";
			this.label90.Size = new System.Drawing.Size(117, 16);
			this.label90.TabIndex = 88;
			this.label90.Text = "Number 7";
			// 
			// tb_SERIALSCALE_KEYS_K4
			// 
			this.tb_SERIALSCALE_KEYS_K4.Location = new System.Drawing.Point(177, 268);
			this.tb_SERIALSCALE_KEYS_K4.Name = "tb_SERIALSCALE_KEYS_K4";
			this.tb_SERIALSCALE_KEYS_K4.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K4.TabIndex = 85;
			this.tb_SERIALSCALE_KEYS_K4.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K4_TextChanged);
			this.tb_SERIALSCALE_KEYS_K4.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K4_Leave);
			// 
			// label91
			// 
			this.label91.BackColor = System.Drawing.Color.Transparent;
			this.label91.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label91.Location = new System.Drawing.Point(177, 252);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(117, 16);
			this.label91.TabIndex = 86;
			this.label91.Text = "Number 4";
			// 
			// tb_SERIALSCALE_KEYS_K1
			// 
			this.tb_SERIALSCALE_KEYS_K1.Location = new System.Drawing.Point(177, 224);
			this.tb_SERIALSCALE_KEYS_K1.Name = "tb_SERIALSCALE_KEYS_K1";
			this.tb_SERIALSCALE_KEYS_K1.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K1.TabIndex = 83;
			this.tb_SERIALSCALE_KEYS_K1.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K1_TextChanged);
			this.tb_SERIALSCALE_KEYS_K1.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K1_Leave);
			// 
			// label92
			// 
			this.label92.BackColor = System.Drawing.Color.Transparent;
			this.label92.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label92.Location = new System.Drawing.Point(177, 208);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(117, 16);
			this.label92.TabIndex = 84;
			this.label92.Text = "Number 1";
			// 
			// tb_SERIALSCALE_KEYS_KSOFT4
			// 
			this.tb_SERIALSCALE_KEYS_KSOFT4.Location = new System.Drawing.Point(33, 167);
			this.tb_SERIALSCALE_KEYS_KSOFT4.Name = "tb_SERIALSCALE_KEYS_KSOFT4";
			this.tb_SERIALSCALE_KEYS_KSOFT4.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KSOFT4.TabIndex = 81;
			this.tb_SERIALSCALE_KEYS_KSOFT4.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT4_TextChanged);
			this.tb_SERIALSCALE_KEYS_KSOFT4.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT4_Leave);
			// 
			// label93
			// 
			this.label93.BackColor = System.Drawing.Color.Transparent;
			this.label93.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label93.Location = new System.Drawing.Point(33, 151);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(117, 16);
			this.label93.TabIndex = 82;
			this.label93.Text = "Soft Key 4";
			// 
			// tb_SERIALSCALE_KEYS_KSOFT1
			// 
			this.tb_SERIALSCALE_KEYS_KSOFT1.Location = new System.Drawing.Point(33, 124);
			this.tb_SERIALSCALE_KEYS_KSOFT1.Name = "tb_SERIALSCALE_KEYS_KSOFT1";
			this.tb_SERIALSCALE_KEYS_KSOFT1.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KSOFT1.TabIndex = 79;
			this.tb_SERIALSCALE_KEYS_KSOFT1.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT1_TextChanged);
			this.tb_SERIALSCALE_KEYS_KSOFT1.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT1_Leave);
			// 
			// label94
			// 
			this.label94.BackColor = System.Drawing.Color.Transparent;
			this.label94.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label94.Location = new System.Drawing.Point(33, 108);
			this.label94.Name = "label94";
			this.label94.Size = new System.Drawing.Size(117, 16);
			this.label94.TabIndex = 80;
			this.label94.Text = "Soft Key 1";
			// 
			// tb_SERIALSCALE_KEYS_KTARE
			// 
			this.tb_SERIALSCALE_KEYS_KTARE.Location = new System.Drawing.Point(323, 26);
			this.tb_SERIALSCALE_KEYS_KTARE.Name = "tb_SERIALSCALE_KEYS_KTARE";
			this.tb_SERIALSCALE_KEYS_KTARE.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KTARE.TabIndex = 77;
			this.tb_SERIALSCALE_KEYS_KTARE.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KTARE_TextChanged);
			this.tb_SERIALSCALE_KEYS_KTARE.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KTARE_Leave);
			// 
			// label95
			// 
			this.label95.BackColor = System.Drawing.Color.Transparent;
			this.label95.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label95.Location = new System.Drawing.Point(323, 10);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(117, 16);
			this.label95.TabIndex = 78;
			this.label95.Text = "Tare";
			// 
			// tb_SERIALSCALE_KEYS_K9
			// 
			this.tb_SERIALSCALE_KEYS_K9.Location = new System.Drawing.Point(33, 357);
			this.tb_SERIALSCALE_KEYS_K9.Name = "tb_SERIALSCALE_KEYS_K9";
			this.tb_SERIALSCALE_KEYS_K9.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K9.TabIndex = 75;
			this.tb_SERIALSCALE_KEYS_K9.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K9_TextChanged);
			this.tb_SERIALSCALE_KEYS_K9.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K9_Leave);
			// 
			// label96
			// 
			this.label96.BackColor = System.Drawing.Color.Transparent;
			this.label96.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label96.Location = new System.Drawing.Point(33, 341);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(117, 16);
			this.label96.TabIndex = 76;
			this.label96.Text = "Number 9";
			// 
			// tb_SERIALSCALE_KEYS_K6
			// 
			this.tb_SERIALSCALE_KEYS_K6.Location = new System.Drawing.Point(33, 313);
			this.tb_SERIALSCALE_KEYS_K6.Name = "tb_SERIALSCALE_KEYS_K6";
			this.tb_SERIALSCALE_KEYS_K6.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K6.TabIndex = 73;
			this.tb_SERIALSCALE_KEYS_K6.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K6_TextChanged);
			this.tb_SERIALSCALE_KEYS_K6.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K6_Leave);
			// 
			// label97
			// 
			this.label97.BackColor = System.Drawing.Color.Transparent;
			this.label97.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label97.Location = new System.Drawing.Point(33, 297);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(117, 16);
			this.label97.TabIndex = 74;
			this.label97.Text = "Number 6";
			// 
			// tb_SERIALSCALE_KEYS_K3
			// 
			this.tb_SERIALSCALE_KEYS_K3.Location = new System.Drawing.Point(33, 268);
			this.tb_SERIALSCALE_KEYS_K3.Name = "tb_SERIALSCALE_KEYS_K3";
			this.tb_SERIALSCALE_KEYS_K3.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K3.TabIndex = 71;
			this.tb_SERIALSCALE_KEYS_K3.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K3_TextChanged);
			this.tb_SERIALSCALE_KEYS_K3.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K3_Leave);
			// 
			// label98
			// 
			this.label98.BackColor = System.Drawing.Color.Transparent;
			this.label98.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label98.Location = new System.Drawing.Point(33, 252);
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size(117, 16);
			this.label98.TabIndex = 72;
			this.label98.Text = "Number 3";
			// 
			// tb_SERIALSCALE_KEYS_K0
			// 
			this.tb_SERIALSCALE_KEYS_K0.Location = new System.Drawing.Point(33, 224);
			this.tb_SERIALSCALE_KEYS_K0.Name = "tb_SERIALSCALE_KEYS_K0";
			this.tb_SERIALSCALE_KEYS_K0.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K0.TabIndex = 69;
			this.tb_SERIALSCALE_KEYS_K0.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K0_TextChanged);
			this.tb_SERIALSCALE_KEYS_K0.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K0_Leave);
			// 
			// label99
			// 
			this.label99.BackColor = System.Drawing.Color.Transparent;
			this.label99.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label99.Location = new System.Drawing.Point(33, 208);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(117, 16);
			this.label99.TabIndex = 70;
			this.label99.Text = "Number 0";
			// 
			// tb_SERIALSCALE_KEYS_KSOFT3
			// 
			this.tb_SERIALSCALE_KEYS_KSOFT3.Location = new System.Drawing.Point(323, 124);
			this.tb_SERIALSCALE_KEYS_KSOFT3.Name = "tb_SERIALSCALE_KEYS_KSOFT3";
			this.tb_SERIALSCALE_KEYS_KSOFT3.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KSOFT3.TabIndex = 67;
			this.tb_SERIALSCALE_KEYS_KSOFT3.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT3_TextChanged);
			this.tb_SERIALSCALE_KEYS_KSOFT3.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT3_Leave);
			// 
			// label100
			// 
			this.label100.BackColor = System.Drawing.Color.Transparent;
			this.label100.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label100.Location = new System.Drawing.Point(323, 108);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(117, 16);
			this.label100.TabIndex = 68;
			this.label100.Text = "Soft Key 3";
			// 
			// tb_SERIALSCALE_KEYS_KPRINT
			// 
			this.tb_SERIALSCALE_KEYS_KPRINT.Location = new System.Drawing.Point(177, 67);
			this.tb_SERIALSCALE_KEYS_KPRINT.Name = "tb_SERIALSCALE_KEYS_KPRINT";
			this.tb_SERIALSCALE_KEYS_KPRINT.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KPRINT.TabIndex = 65;
			this.tb_SERIALSCALE_KEYS_KPRINT.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KPRINT_TextChanged);
			this.tb_SERIALSCALE_KEYS_KPRINT.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KPRINT_Leave);
			// 
			// label101
			// 
			this.label101.BackColor = System.Drawing.Color.Transparent;
			this.label101.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label101.Location = new System.Drawing.Point(177, 51);
			this.label101.Name = "label101";
			this.label101.Size = new System.Drawing.Size(117, 16);
			this.label101.TabIndex = 66;
			this.label101.Text = "Print";
			// 
			// tb_SERIALSCALE_KEYS_KUNITS
			// 
			this.tb_SERIALSCALE_KEYS_KUNITS.Location = new System.Drawing.Point(177, 26);
			this.tb_SERIALSCALE_KEYS_KUNITS.Name = "tb_SERIALSCALE_KEYS_KUNITS";
			this.tb_SERIALSCALE_KEYS_KUNITS.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KUNITS.TabIndex = 63;
			this.tb_SERIALSCALE_KEYS_KUNITS.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KUNITS_TextChanged);
			this.tb_SERIALSCALE_KEYS_KUNITS.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KUNITS_Leave);
			// 
			// label102
			// 
			this.label102.BackColor = System.Drawing.Color.Transparent;
			this.label102.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label102.Location = new System.Drawing.Point(177, 10);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(117, 16);
			this.label102.TabIndex = 64;
			this.label102.Text = "Units";
			// 
			// tb_SERIALSCALE_KEYS_K8
			// 
			this.tb_SERIALSCALE_KEYS_K8.Location = new System.Drawing.Point(323, 313);
			this.tb_SERIALSCALE_KEYS_K8.Name = "tb_SERIALSCALE_KEYS_K8";
			this.tb_SERIALSCALE_KEYS_K8.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K8.TabIndex = 61;
			this.tb_SERIALSCALE_KEYS_K8.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K8_TextChanged);
			this.tb_SERIALSCALE_KEYS_K8.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K8_Leave);
			// 
			// label103
			// 
			this.label103.BackColor = System.Drawing.Color.Transparent;
			this.label103.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label103.Location = new System.Drawing.Point(323, 297);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(117, 16);
			this.label103.TabIndex = 62;
			this.label103.Text = "Number 8";
			// 
			// tb_SERIALSCALE_KEYS_K5
			// 
			this.tb_SERIALSCALE_KEYS_K5.Location = new System.Drawing.Point(323, 268);
			this.tb_SERIALSCALE_KEYS_K5.Name = "tb_SERIALSCALE_KEYS_K5";
			this.tb_SERIALSCALE_KEYS_K5.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K5.TabIndex = 59;
			this.tb_SERIALSCALE_KEYS_K5.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K5_TextChanged);
			this.tb_SERIALSCALE_KEYS_K5.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K5_Leave);
			// 
			// label104
			// 
			this.label104.BackColor = System.Drawing.Color.Transparent;
			this.label104.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label104.Location = new System.Drawing.Point(323, 252);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(117, 16);
			this.label104.TabIndex = 60;
			this.label104.Text = "Number 5";
			// 
			// tb_SERIALSCALE_KEYS_K2
			// 
			this.tb_SERIALSCALE_KEYS_K2.Location = new System.Drawing.Point(323, 224);
			this.tb_SERIALSCALE_KEYS_K2.Name = "tb_SERIALSCALE_KEYS_K2";
			this.tb_SERIALSCALE_KEYS_K2.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_K2.TabIndex = 57;
			this.tb_SERIALSCALE_KEYS_K2.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K2_TextChanged);
			this.tb_SERIALSCALE_KEYS_K2.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_K2_Leave);
			// 
			// label105
			// 
			this.label105.BackColor = System.Drawing.Color.Transparent;
			this.label105.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label105.Location = new System.Drawing.Point(323, 208);
			this.label105.Name = "label105";
			this.label105.Size = new System.Drawing.Size(117, 16);
			this.label105.TabIndex = 58;
			this.label105.Text = "Number 2";
			// 
			// tb_SERIALSCALE_KEYS_KSOFT5
			// 
			this.tb_SERIALSCALE_KEYS_KSOFT5.Location = new System.Drawing.Point(177, 167);
			this.tb_SERIALSCALE_KEYS_KSOFT5.Name = "tb_SERIALSCALE_KEYS_KSOFT5";
			this.tb_SERIALSCALE_KEYS_KSOFT5.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KSOFT5.TabIndex = 55;
			this.tb_SERIALSCALE_KEYS_KSOFT5.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT5_TextChanged);
			this.tb_SERIALSCALE_KEYS_KSOFT5.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT5_Leave);
			// 
			// label106
			// 
			this.label106.BackColor = System.Drawing.Color.Transparent;
			this.label106.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label106.Location = new System.Drawing.Point(177, 151);
			this.label106.Name = "label106";
			this.label106.Size = new System.Drawing.Size(117, 16);
			this.label106.TabIndex = 56;
			this.label106.Text = "Soft Key 5";
			// 
			// tb_SERIALSCALE_KEYS_KSOFT2
			// 
			this.tb_SERIALSCALE_KEYS_KSOFT2.Location = new System.Drawing.Point(177, 124);
			this.tb_SERIALSCALE_KEYS_KSOFT2.Name = "tb_SERIALSCALE_KEYS_KSOFT2";
			this.tb_SERIALSCALE_KEYS_KSOFT2.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KSOFT2.TabIndex = 53;
			this.tb_SERIALSCALE_KEYS_KSOFT2.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT2_TextChanged);
			this.tb_SERIALSCALE_KEYS_KSOFT2.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KSOFT2_Leave);
			// 
			// label107
			// 
			this.label107.BackColor = System.Drawing.Color.Transparent;
			this.label107.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label107.Location = new System.Drawing.Point(177, 108);
			this.label107.Name = "label107";
			this.label107.Size = new System.Drawing.Size(117, 16);
			this.label107.TabIndex = 54;
			this.label107.Text = "Soft Key 2";
			// 
			// tb_SERIALSCALE_KEYS_KGROSSNET
			// 
			this.tb_SERIALSCALE_KEYS_KGROSSNET.Location = new System.Drawing.Point(33, 67);
			this.tb_SERIALSCALE_KEYS_KGROSSNET.Name = "tb_SERIALSCALE_KEYS_KGROSSNET";
			this.tb_SERIALSCALE_KEYS_KGROSSNET.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KGROSSNET.TabIndex = 51;
			this.tb_SERIALSCALE_KEYS_KGROSSNET.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KGROSSNET_TextChanged);
			this.tb_SERIALSCALE_KEYS_KGROSSNET.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KGROSSNET_Leave);
			// 
			// label108
			// 
			this.label108.BackColor = System.Drawing.Color.Transparent;
			this.label108.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label108.Location = new System.Drawing.Point(33, 51);
			this.label108.Name = "label108";
			this.label108.Size = new System.Drawing.Size(117, 16);
			this.label108.TabIndex = 52;
			this.label108.Text = "Gross / Net";
			// 
			// tb_SERIALSCALE_KEYS_KZERO
			// 
			this.tb_SERIALSCALE_KEYS_KZERO.Location = new System.Drawing.Point(33, 26);
			this.tb_SERIALSCALE_KEYS_KZERO.Name = "tb_SERIALSCALE_KEYS_KZERO";
			this.tb_SERIALSCALE_KEYS_KZERO.Size = new System.Drawing.Size(117, 21);
			this.tb_SERIALSCALE_KEYS_KZERO.TabIndex = 49;
			this.tb_SERIALSCALE_KEYS_KZERO.TextChanged += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KZERO_TextChanged);
			this.tb_SERIALSCALE_KEYS_KZERO.Leave += new System.EventHandler(this.tb_SERIALSCALE_KEYS_KZERO_Leave);
			// 
			// label109
			// 
			this.label109.BackColor = System.Drawing.Color.Transparent;
			this.label109.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label109.Location = new System.Drawing.Point(33, 10);
			this.label109.Name = "label109";
			this.label109.Size = new System.Drawing.Size(117, 16);
			this.label109.TabIndex = 50;
			this.label109.Text = "Zero";
			// 
			// separatorLine4
			// 
			this.separatorLine4.BackColor = System.Drawing.Color.Transparent;
			this.separatorLine4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.separatorLine4.Location = new System.Drawing.Point(33, 99);
			this.separatorLine4.Name = "separatorLine4";
			this.separatorLine4.Size = new System.Drawing.Size(407, 8);
			this.separatorLine4.TabIndex = 94;
			// 
			// separatorLine3
			// 
			this.separatorLine3.BackColor = System.Drawing.Color.Transparent;
			this.separatorLine3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.separatorLine3.Location = new System.Drawing.Point(33, 200);
			this.separatorLine3.Name = "separatorLine3";
			this.separatorLine3.Size = new System.Drawing.Size(407, 8);
			this.separatorLine3.TabIndex = 93;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			this.imageList1.Images.SetKeyName(10, "");
			// 
			// ScalesControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "ScalesControl";
			this.Size = new System.Drawing.Size(656, 514);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.tabFormatting.ResumeLayout(false);
			this.TabPage4.ResumeLayout(false);
			this.TabPage5.ResumeLayout(false);
			this.TabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage10.ResumeLayout(false);
			this.tabPage10.PerformLayout();
			this.tabPage8.ResumeLayout(false);
			this.tabPage8.PerformLayout();
			this.linearPanel.ResumeLayout(false);
			this.linearPanel.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.tabPage9.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPage11.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage12.ResumeLayout(false);
			this.tabPage12.PerformLayout();
			this.tabPage13.ResumeLayout(false);
			this.tabPage13.PerformLayout();
			this.tabPage14.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.tabPage15.ResumeLayout(false);
			this.tabPage15.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
