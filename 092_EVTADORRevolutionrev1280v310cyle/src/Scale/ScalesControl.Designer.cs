using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{

	public partial class ScalesControl : UserControl, EVTADOR.Revolution.Interfaces.IChildView, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IChildPrint, EVTADOR.Revolution.Interfaces.IClipboard, EVTADOR.Revolution.Interfaces.IChildSync
	{
		
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ScalesControl));
			this.ErrorProvider1 = new ErrorProvider();
			this.Panel1 = new Panel();
			this.lblTitle = new TileLabel();
			this.Panel2 = new Panel();
			this.tabPanel = new Panel();
			this.tabSections = new TabControl();
			this.TabPage1 = new TabPage();
			this.lbl_NoLoadCellsWarning = new Label();
			this.tb_CMD_SC_NAME = new TextBox();
			this.label86 = new Label();
			this.gbTotalScaleGroup = new GroupBox();
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION = new CheckBox();
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE = new CheckBox();
			this.cbTotalInclude4 = new CheckBox();
			this.cbTotalInclude3 = new CheckBox();
			this.cbTotalInclude2 = new CheckBox();
			this.label87 = new Label();
			this.cbTotalInclude1 = new CheckBox();
			this.groupBox12 = new GroupBox();
			this.tb_CMD_SC_CONSTUP = new TextBox();
			this.label85 = new Label();
			this.tb_CMD_SC_CONSNUM = new TextBox();
			this.label84 = new Label();
			this.btnWizard = new Button();
			this.tareFunctionList = new ComboBox();
			this.primaryOverloadRange = new ComboBox();
			this.initialZeroTextBox = new TextBox();
			this.label8 = new Label();
			this.label23 = new Label();
			this.standstillTime = new TextBox();
			this.label11 = new Label();
			this.motionBand = new TextBox();
			this.zeroRange = new TextBox();
			this.zeroTrackBand = new TextBox();
			this.txtCapacity = new TextBox();
			this.Label4 = new Label();
			this.Label12 = new Label();
			this.Label13 = new Label();
			this.Label14 = new Label();
			this.Label16 = new Label();
			this.TabPage2 = new TabPage();
			this.panel8 = new Panel();
			this.panel11 = new Panel();
			this.label90 = new Label();
			this.secondaryDisplayDivisionList = new ListBox();
			this.lbl_secondaryDecimalPointList = new Label();
			this.secondaryDecimalPointList = new ListBox();
			this.lbl_secondaryDisplayDivisionList = new Label();
			this.secondaryUnitsEnabled = new CheckBox();
			this.lbl_secondaryUnitsList = new Label();
			this.secondaryUnitsList = new ListBox();
			this.panel9 = new Panel();
			this.panel12 = new Panel();
			this.label91 = new Label();
			this.tertiaryDecimalPointList = new ListBox();
			this.lbl_tertiaryDecimalPointList = new Label();
			this.tertiaryUnitsEnabled = new CheckBox();
			this.lbl_tertiaryDisplayDivisionList = new Label();
			this.tertiaryDisplayDivisionList = new ListBox();
			this.tertiaryUnitsList = new ListBox();
			this.lbl_tertiaryUnitsList = new Label();
			this.panel7 = new Panel();
			this.panel10 = new Panel();
			this.label89 = new Label();
			this.primaryDecPointList = new ListBox();
			this.Label1 = new Label();
			this.Label2 = new Label();
			this.primaryDisplayDivisionList = new ListBox();
			this.Label3 = new Label();
			this.primaryUnitsList = new ListBox();
			this.tb_CMD_SC_CUNITSMULT = new TextBox();
			this.label29 = new Label();
			this.label31 = new Label();
			this.tb_CMD_SC_CUNITS = new TextBox();
			this.tabPage9 = new TabPage();
			this.lbl_SelectRanges = new Label();
			this.radioButton_MRMI_3Range = new RadioButton();
			this.radioButton_MRMI_2Range = new RadioButton();
			this.label28 = new Label();
			this.panel_RangeMid = new Panel();
			this.midRangeDecimalList = new ListBox();
			this.panel16 = new Panel();
			this.lbl_MidRange = new Label();
			this.label57 = new Label();
			this.midRangeCapacity = new TextBox();
			this.midRangeDisplayDivList = new ListBox();
			this.label22 = new Label();
			this.label56 = new Label();
			this.panel_RangeLow = new Panel();
			this.panel14 = new Panel();
			this.lbl_LowRange = new Label();
			this.lowRangeDecimalList = new ListBox();
			this.label55 = new Label();
			this.label60 = new Label();
			this.label61 = new Label();
			this.lowRangeCapacity = new TextBox();
			this.lowRangeDisplayDivList = new ListBox();
			this.splitList_orig = new ListBox();
			this.label58 = new Label();
			this.TabPage3 = new TabPage();
			this.pn_Kalman = new Panel();
			this.panel31 = new Panel();
			this.label82 = new Label();
			this.tb_CMD_SC_KALMANTHRESH = new TextBox();
			this.label83 = new Label();
			this.tb_CMD_SC_KALMANR = new TextBox();
			this.label80 = new Label();
			this.tb_CMD_SC_KALMANQ = new TextBox();
			this.label78 = new Label();
			this.pn_Damping = new Panel();
			this.panel32 = new Panel();
			this.label9 = new Label();
			this.txtDampingTime = new TextBox();
			this.label67 = new Label();
			this.pn_Adaptive = new Panel();
			this.panel30 = new Panel();
			this.label68 = new Label();
			this.abFilterThreshold = new TextBox();
			this.label69 = new Label();
			this.abSensitivity = new ComboBox();
			this.label70 = new Label();
			this.pn_Averaging = new Panel();
			this.digitalFilterSensitivityList = new ComboBox();
			this.digitalFilterThresholdList = new ComboBox();
			this.panel29 = new Panel();
			this.label27 = new Label();
			this.rattleTrapEnabled = new CheckBox();
			this.digitalFilter3 = new ComboBox();
			this.digitalFilter2 = new ComboBox();
			this.digitalFilter1 = new ComboBox();
			this.label34 = new Label();
			this.label33 = new Label();
			this.label32 = new Label();
			this.label37 = new Label();
			this.label35 = new Label();
			this.cbDigitalFilter = new ComboBox();
			this.label26 = new Label();
			this.tabPage11 = new TabPage();
			this.tc_Diagnostics = new TabControl();
			this.tabPage5 = new TabPage();
			this.label5 = new Label();
			this.tb_CMD_DIA_UNDERLOAD = new TextBox();
			this.label66 = new Label();
			this.tb_CMD_DIA_OVERLOAD = new TextBox();
			this.label71 = new Label();
			this.tabPage6 = new TabPage();
			this.lb_CMD_DIA_DRIFT_THRESH_Weight = new Label();
			this.lb_CMD_DIA_DRIFT_RANGE_Weight = new Label();
			this.label6 = new Label();
			this.tb_CMD_DIA_DRIFT_TIME = new TextBox();
			this.tb_CMD_DIA_DRIFT_RANGE = new TextBox();
			this.label49 = new Label();
			this.label24 = new Label();
			this.tb_CMD_DIA_DRIFT_THRESH = new TextBox();
			this.cb_CMD_DIA_DRIFT = new CheckBox();
			this.label36 = new Label();
			this.tabPage12 = new TabPage();
			this.lb_CMD_DIA_ZREF_THRESH_Weight = new Label();
			this.lb_CMD_DIA_ZREF_RANGE_Weight = new Label();
			this.label10 = new Label();
			this.tb_CMD_DIA_ZREF_TIME = new TextBox();
			this.label50 = new Label();
			this.tb_CMD_DIA_ZREF_RANGE = new TextBox();
			this.tb_CMD_DIA_ZREF_THRESH = new TextBox();
			this.label52 = new Label();
			this.label51 = new Label();
			this.cb_CMD_DIA_ZREF = new CheckBox();
			this.tabPage13 = new TabPage();
			this.lb_CMD_DIA_UNBAL_THRESH_Weight = new Label();
			this.lb_CMD_DIA_UNBAL_RANGE_Weight = new Label();
			this.label15 = new Label();
			this.tb_CMD_DIA_UNBAL_THRESH = new TextBox();
			this.tb_CMD_DIA_UNBAL_RANGE = new TextBox();
			this.label54 = new Label();
			this.label59 = new Label();
			this.cb_CMD_DIA_UNBAL = new CheckBox();
			this.tabPage14 = new TabPage();
			this.tb_CMD_DIA_NOISE_TIME = new TextBox();
			this.label53 = new Label();
			this.tb_CMD_DIA_NOISE_THRESH = new TextBox();
			this.label62 = new Label();
			this.cb_CMD_DIA_NOISE = new CheckBox();
			this.panel3 = new Panel();
			this.tabPage10 = new TabPage();
			this.panel25 = new Panel();
			this.label74 = new Label();
			this.label30 = new Label();
			this.lb_CMD_SC_SPFMT = new ListBox();
			this.lb_CMD_SC_PRNDEST2 = new ListBox();
			this.panel27 = new Panel();
			this.label98 = new Label();
			this.label75 = new Label();
			this.lb_CMD_SC_GFMT = new ListBox();
			this.lb_CMD_SC_PRNDEST = new ListBox();
			this.label72 = new Label();
			this.label73 = new Label();
			this.lb_CMD_SC_NFMT = new ListBox();
			this.panel21 = new Panel();
			this.lb_CMD_SC_STREAM2 = new ListBox();
			this.panel23 = new Panel();
			this.label102 = new Label();
			this.label76 = new Label();
			this.lb_CMD_SC_STREAM = new ListBox();
			this.label77 = new Label();
			this.lb_CMD_SC_SFMT = new ListBox();
			this.label79 = new Label();
			this.panel17 = new Panel();
			this.lb_CMD_SC_PFMT = new ListBox();
			this.label81 = new Label();
			this.panel19 = new Panel();
			this.label101 = new Label();
			this.tabPage8 = new TabPage();
			this.tb_SampleValues = new TextBox();
			this.linearPanel = new GroupBox();
			this.linWeight5 = new TextBox();
			this.linWeight1 = new TextBox();
			this.linCount5 = new TextBox();
			this.label43 = new Label();
			this.label7 = new Label();
			this.label44 = new Label();
			this.label42 = new Label();
			this.label45 = new Label();
			this.label46 = new Label();
			this.label47 = new Label();
			this.linWeight4 = new TextBox();
			this.label48 = new Label();
			this.linCount4 = new TextBox();
			this.linCount1 = new TextBox();
			this.linWeight3 = new TextBox();
			this.linCount2 = new TextBox();
			this.linCount3 = new TextBox();
			this.linWeight2 = new TextBox();
			this.cb_CMD_SC_CALTYPE = new ComboBox();
			this.label25 = new Label();
			this.wVal = new TextBox();
			this.label40 = new Label();
			this.wSpan = new TextBox();
			this.label39 = new Label();
			this.wZero = new TextBox();
			this.label38 = new Label();
			this.lbl_Sample = new Label();
			this.tabPage4 = new TabPage();
			this.label17 = new Label();
			this.tb_CMD_EMULSNAP_THRESH = new TextBox();
			this.tb_CMD_EMULSNAP_COUNT = new TextBox();
			this.label63 = new Label();
			this.label64 = new Label();
			this.label65 = new Label();
			this.tb_CMD_EMULSNAP_THRESET = new TextBox();
			this.tabPage7 = new TabPage();
			this.tb_CMD_SC_MAX_DATE = new TextBox();
			this.label18 = new Label();
			this.tb_CMD_SC_MAX_WEIGHT = new TextBox();
			this.label19 = new Label();
			this.tb_CMD_SC_NUMWEIGH = new TextBox();
			this.label20 = new Label();
			this.tb_CMD_SC_WMTTHRH = new TextBox();
			this.label21 = new Label();
			this.imageList1 = new ImageList();
			this.lvwScales = new ListView();
			this.splVSplitter = new Splitter();
			this.label88 = new Label();
			this.lbl_CMD_EMULSNAP = new Label();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.gbTotalScaleGroup.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel11.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel12.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel10.SuspendLayout();
			this.tabPage9.SuspendLayout();
			this.panel_RangeMid.SuspendLayout();
			this.panel16.SuspendLayout();
			this.panel_RangeLow.SuspendLayout();
			this.panel14.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.pn_Kalman.SuspendLayout();
			this.panel31.SuspendLayout();
			this.pn_Damping.SuspendLayout();
			this.panel32.SuspendLayout();
			this.pn_Adaptive.SuspendLayout();
			this.panel30.SuspendLayout();
			this.pn_Averaging.SuspendLayout();
			this.panel29.SuspendLayout();
			this.tabPage11.SuspendLayout();
			this.tc_Diagnostics.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage12.SuspendLayout();
			this.tabPage13.SuspendLayout();
			this.tabPage14.SuspendLayout();
			this.tabPage10.SuspendLayout();
			this.panel25.SuspendLayout();
			this.panel27.SuspendLayout();
			this.panel21.SuspendLayout();
			this.panel23.SuspendLayout();
			this.panel17.SuspendLayout();
			this.panel19.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.linearPanel.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.SuspendLayout();
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.Icon = (Icon)(resources.GetObject("ErrorProvider1.Icon"));
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = DockStyle.Top;
			this.Panel1.Location = new Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new Size(775, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = SystemColors.ControlDark;
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.lblTitle.ForeColor = SystemColors.ControlLightLight;
			this.lblTitle.Image = (Image)(resources.GetObject("lblTitle.Image"));
			this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
			this.lblTitle.ImeMode = ImeMode.NoControl;
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(775, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Individual Scale Settings";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Dock = DockStyle.Fill;
			this.Panel2.Location = new Point(126, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new Padding(4);
			this.Panel2.Size = new Size(649, 472);
			this.Panel2.TabIndex = 1;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = DockStyle.Fill;
			this.tabPanel.Location = new Point(4, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new Size(637, 460);
			this.tabPanel.TabIndex = 7;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.tabPage9);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.Controls.Add(this.tabPage11);
			this.tabSections.Controls.Add(this.tabPage10);
			this.tabSections.Controls.Add(this.tabPage8);
			this.tabSections.Controls.Add(this.tabPage4);
			this.tabSections.Controls.Add(this.tabPage7);
			this.tabSections.ItemSize = new Size(49, 18);
			this.tabSections.Location = new Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new Size(634, 457);
			this.tabSections.TabIndex = 4;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = Color.Transparent;
			this.TabPage1.Controls.Add(this.lbl_NoLoadCellsWarning);
			this.TabPage1.Controls.Add(this.tb_CMD_SC_NAME);
			this.TabPage1.Controls.Add(this.label86);
			this.TabPage1.Controls.Add(this.gbTotalScaleGroup);
			this.TabPage1.Controls.Add(this.groupBox12);
			this.TabPage1.Controls.Add(this.btnWizard);
			this.TabPage1.Controls.Add(this.tareFunctionList);
			this.TabPage1.Controls.Add(this.primaryOverloadRange);
			this.TabPage1.Controls.Add(this.initialZeroTextBox);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.label23);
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
			this.TabPage1.Location = new Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new Size(626, 431);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// lbl_NoLoadCellsWarning
			// 
			this.lbl_NoLoadCellsWarning.ForeColor = Color.Red;
			this.lbl_NoLoadCellsWarning.Location = new Point(134, 343);
			this.lbl_NoLoadCellsWarning.Name = "lbl_NoLoadCellsWarning";
			this.lbl_NoLoadCellsWarning.Size = new Size(123, 50);
			this.lbl_NoLoadCellsWarning.TabIndex = 69;
			this.lbl_NoLoadCellsWarning.Text = "WARNING!  This scale does not have any load cells assigned to it!";
			this.lbl_NoLoadCellsWarning.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// tb_CMD_SC_NAME
			// 
			this.tb_CMD_SC_NAME.Location = new Point(14, 305);
			this.tb_CMD_SC_NAME.Name = "tb_CMD_SC_NAME";
			this.tb_CMD_SC_NAME.Size = new Size(188, 21);
			this.tb_CMD_SC_NAME.TabIndex = 67;
			this.tb_CMD_SC_NAME.TextChanged += new EventHandler(this.tb_CMD_SC_NAME_TextChanged);
			this.tb_CMD_SC_NAME.Leave += new EventHandler(this.tb_CMD_SC_NAME_Leave);
			// 
			// label86
			// 
			this.label86.BackColor = Color.Transparent;
			this.label86.ImeMode = ImeMode.NoControl;
			this.label86.Location = new Point(12, 288);
			this.label86.Name = "label86";
			this.label86.Size = new Size(191, 16);
			this.label86.TabIndex = 66;
			this.label86.Text = "Scale Name (0 - 24 char)";
			// 
			// gbTotalScaleGroup
			// 
			this.gbTotalScaleGroup.Controls.Add(this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION);
			this.gbTotalScaleGroup.Controls.Add(this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE);
			this.gbTotalScaleGroup.Controls.Add(this.cbTotalInclude4);
			this.gbTotalScaleGroup.Controls.Add(this.cbTotalInclude3);
			this.gbTotalScaleGroup.Controls.Add(this.cbTotalInclude2);
			this.gbTotalScaleGroup.Controls.Add(this.label87);
			this.gbTotalScaleGroup.Controls.Add(this.cbTotalInclude1);
			this.gbTotalScaleGroup.Location = new Point(274, 231);
			this.gbTotalScaleGroup.Name = "gbTotalScaleGroup";
			this.gbTotalScaleGroup.Size = new Size(188, 178);
			this.gbTotalScaleGroup.TabIndex = 65;
			this.gbTotalScaleGroup.TabStop = false;
			this.gbTotalScaleGroup.Text = "Total Scale Only";
			// 
			// cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION
			// 
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.AutoSize = true;
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Location = new Point(12, 151);
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Name = "cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION";
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Size = new Size(169, 17);
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.TabIndex = 71;
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Text = "Sum Using Internal Resolution";
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.UseVisualStyleBackColor = true;
			this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.CheckedChanged += new EventHandler(this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION_CheckedChanged);
			// 
			// cb_CMD_SC_TOTAL_DP_MATCH_SOURCE
			// 
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.AutoSize = true;
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Location = new Point(12, 130);
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Name = "cb_CMD_SC_TOTAL_DP_MATCH_SOURCE";
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Size = new Size(170, 17);
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.TabIndex = 70;
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Text = "Decimal Point to Match Source";
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.UseVisualStyleBackColor = true;
			this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.CheckedChanged += new EventHandler(this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE_CheckedChanged);
			// 
			// cbTotalInclude4
			// 
			this.cbTotalInclude4.AutoSize = true;
			this.cbTotalInclude4.Location = new Point(26, 95);
			this.cbTotalInclude4.Name = "cbTotalInclude4";
			this.cbTotalInclude4.Size = new Size(68, 17);
			this.cbTotalInclude4.TabIndex = 69;
			this.cbTotalInclude4.Text = "Scale #4";
			this.cbTotalInclude4.UseVisualStyleBackColor = true;
			this.cbTotalInclude4.Click += new EventHandler(this.cbTotalInclude4_Click);
			// 
			// cbTotalInclude3
			// 
			this.cbTotalInclude3.AutoSize = true;
			this.cbTotalInclude3.Location = new Point(26, 77);
			this.cbTotalInclude3.Name = "cbTotalInclude3";
			this.cbTotalInclude3.Size = new Size(68, 17);
			this.cbTotalInclude3.TabIndex = 68;
			this.cbTotalInclude3.Text = "Scale #3";
			this.cbTotalInclude3.UseVisualStyleBackColor = true;
			this.cbTotalInclude3.Click += new EventHandler(this.cbTotalInclude3_Click);
			// 
			// cbTotalInclude2
			// 
			this.cbTotalInclude2.AutoSize = true;
			this.cbTotalInclude2.Location = new Point(26, 59);
			this.cbTotalInclude2.Name = "cbTotalInclude2";
			this.cbTotalInclude2.Size = new Size(68, 17);
			this.cbTotalInclude2.TabIndex = 67;
			this.cbTotalInclude2.Text = "Scale #2";
			this.cbTotalInclude2.UseVisualStyleBackColor = true;
			this.cbTotalInclude2.Click += new EventHandler(this.cbTotalInclude2_Click);
			// 
			// label87
			// 
			this.label87.BackColor = Color.Transparent;
			this.label87.ImeMode = ImeMode.NoControl;
			this.label87.Location = new Point(9, 21);
			this.label87.Name = "label87";
			this.label87.Size = new Size(156, 16);
			this.label87.TabIndex = 66;
			this.label87.Text = "Include the Following Scales:";
			// 
			// cbTotalInclude1
			// 
			this.cbTotalInclude1.AutoSize = true;
			this.cbTotalInclude1.Location = new Point(26, 41);
			this.cbTotalInclude1.Name = "cbTotalInclude1";
			this.cbTotalInclude1.Size = new Size(68, 17);
			this.cbTotalInclude1.TabIndex = 0;
			this.cbTotalInclude1.Text = "Scale #1";
			this.cbTotalInclude1.UseVisualStyleBackColor = true;
			this.cbTotalInclude1.Click += new EventHandler(this.cbTotalInclude1_Click);
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.tb_CMD_SC_CONSTUP);
			this.groupBox12.Controls.Add(this.label85);
			this.groupBox12.Controls.Add(this.tb_CMD_SC_CONSNUM);
			this.groupBox12.Controls.Add(this.label84);
			this.groupBox12.Location = new Point(274, 105);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new Size(188, 112);
			this.groupBox12.TabIndex = 63;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Consecutive Number";
			// 
			// tb_CMD_SC_CONSTUP
			// 
			this.tb_CMD_SC_CONSTUP.Location = new Point(18, 80);
			this.tb_CMD_SC_CONSTUP.Name = "tb_CMD_SC_CONSTUP";
			this.tb_CMD_SC_CONSTUP.Size = new Size(155, 21);
			this.tb_CMD_SC_CONSTUP.TabIndex = 67;
			this.tb_CMD_SC_CONSTUP.TextChanged += new EventHandler(this.tb_CMD_SC_CONSTUP_TextChanged);
			this.tb_CMD_SC_CONSTUP.Leave += new EventHandler(this.tb_CMD_SC_CONSTUP_Leave);
			// 
			// label85
			// 
			this.label85.BackColor = Color.Transparent;
			this.label85.ImeMode = ImeMode.NoControl;
			this.label85.Location = new Point(15, 63);
			this.label85.Name = "label85";
			this.label85.Size = new Size(147, 16);
			this.label85.TabIndex = 66;
			this.label85.Text = "Start (Reset) Value";
			// 
			// tb_CMD_SC_CONSNUM
			// 
			this.tb_CMD_SC_CONSNUM.Location = new Point(19, 36);
			this.tb_CMD_SC_CONSNUM.Name = "tb_CMD_SC_CONSNUM";
			this.tb_CMD_SC_CONSNUM.Size = new Size(155, 21);
			this.tb_CMD_SC_CONSNUM.TabIndex = 65;
			this.tb_CMD_SC_CONSNUM.TextChanged += new EventHandler(this.tb_CMD_SC_CONSNUM_TextChanged);
			this.tb_CMD_SC_CONSNUM.Leave += new EventHandler(this.tb_CMD_SC_CONSNUM_Leave);
			// 
			// label84
			// 
			this.label84.BackColor = Color.Transparent;
			this.label84.ImeMode = ImeMode.NoControl;
			this.label84.Location = new Point(16, 19);
			this.label84.Name = "label84";
			this.label84.Size = new Size(147, 16);
			this.label84.TabIndex = 64;
			this.label84.Text = "Current Value";
			// 
			// btnWizard
			// 
			this.btnWizard.FlatStyle = FlatStyle.Popup;
			this.btnWizard.Image = (Image)(resources.GetObject("btnWizard.Image"));
			this.btnWizard.ImageAlign = ContentAlignment.TopCenter;
			this.btnWizard.ImeMode = ImeMode.NoControl;
			this.btnWizard.Location = new Point(14, 347);
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Size = new Size(104, 72);
			this.btnWizard.TabIndex = 62;
			this.btnWizard.Text = "Launch Scale Wizard";
			this.btnWizard.TextAlign = ContentAlignment.BottomCenter;
			this.btnWizard.Click += new EventHandler(this.btnWizard_Click);
			// 
			// tareFunctionList
			// 
			this.tareFunctionList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tareFunctionList.Location = new Point(274, 73);
			this.tareFunctionList.Name = "tareFunctionList";
			this.tareFunctionList.Size = new Size(188, 21);
			this.tareFunctionList.TabIndex = 56;
			this.tareFunctionList.SelectedIndexChanged += new EventHandler(this.tareFunctionList_SelectedIndexChanged);
			// 
			// primaryOverloadRange
			// 
			this.primaryOverloadRange.DropDownStyle = ComboBoxStyle.DropDownList;
			this.primaryOverloadRange.Location = new Point(274, 23);
			this.primaryOverloadRange.Name = "primaryOverloadRange";
			this.primaryOverloadRange.Size = new Size(188, 21);
			this.primaryOverloadRange.TabIndex = 55;
			this.primaryOverloadRange.SelectedIndexChanged += new EventHandler(this.primaryOverloadRange_SelectedIndexChanged);
			// 
			// initialZeroTextBox
			// 
			this.initialZeroTextBox.Location = new Point(14, 166);
			this.initialZeroTextBox.MaxLength = 7;
			this.initialZeroTextBox.Name = "initialZeroTextBox";
			this.initialZeroTextBox.Size = new Size(188, 21);
			this.initialZeroTextBox.TabIndex = 12;
			this.initialZeroTextBox.TextChanged += new EventHandler(this.initialZeroTextBox_TextChanged);
			this.initialZeroTextBox.Leave += new EventHandler(this.initialZeroTextBox_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = Color.Transparent;
			this.label8.ImeMode = ImeMode.NoControl;
			this.label8.Location = new Point(11, 149);
			this.label8.Name = "label8";
			this.label8.Size = new Size(191, 16);
			this.label8.TabIndex = 11;
			this.label8.Text = "&Initial Zero Range  (0.0 - 100.0%)";
			// 
			// label23
			// 
			this.label23.BackColor = Color.Transparent;
			this.label23.ImeMode = ImeMode.NoControl;
			this.label23.Location = new Point(271, 56);
			this.label23.Name = "label23";
			this.label23.Size = new Size(184, 16);
			this.label23.TabIndex = 15;
			this.label23.Text = "&Tare Function";
			// 
			// standstillTime
			// 
			this.standstillTime.Location = new Point(14, 257);
			this.standstillTime.Name = "standstillTime";
			this.standstillTime.Size = new Size(188, 21);
			this.standstillTime.TabIndex = 9;
			this.standstillTime.TextChanged += new EventHandler(this.standstillTime_TextChanged);
			this.standstillTime.Leave += new EventHandler(this.standstillTime_Leave);
			// 
			// label11
			// 
			this.label11.BackColor = Color.Transparent;
			this.label11.ImeMode = ImeMode.NoControl;
			this.label11.Location = new Point(11, 240);
			this.label11.Name = "label11";
			this.label11.Size = new Size(191, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "&Standstill Time  (0 - 600 in 0.1 sec int)";
			// 
			// motionBand
			// 
			this.motionBand.Location = new Point(14, 210);
			this.motionBand.Name = "motionBand";
			this.motionBand.Size = new Size(188, 21);
			this.motionBand.TabIndex = 7;
			this.motionBand.TextChanged += new EventHandler(this.motionBand_TextChanged);
			this.motionBand.Leave += new EventHandler(this.motionBand_Leave);
			// 
			// zeroRange
			// 
			this.zeroRange.Location = new Point(14, 119);
			this.zeroRange.Name = "zeroRange";
			this.zeroRange.Size = new Size(188, 21);
			this.zeroRange.TabIndex = 5;
			this.zeroRange.TextChanged += new EventHandler(this.zeroRange_TextChanged);
			this.zeroRange.Leave += new EventHandler(this.zeroRange_Leave);
			// 
			// zeroTrackBand
			// 
			this.zeroTrackBand.Location = new Point(14, 73);
			this.zeroTrackBand.Name = "zeroTrackBand";
			this.zeroTrackBand.Size = new Size(188, 21);
			this.zeroTrackBand.TabIndex = 3;
			this.zeroTrackBand.TextChanged += new EventHandler(this.zeroTrackBand_TextChanged);
			this.zeroTrackBand.Leave += new EventHandler(this.zeroTrackBand_Leave);
			// 
			// txtCapacity
			// 
			this.txtCapacity.Location = new Point(14, 24);
			this.txtCapacity.MaxLength = 7;
			this.txtCapacity.Name = "txtCapacity";
			this.txtCapacity.Size = new Size(188, 21);
			this.txtCapacity.TabIndex = 1;
			this.txtCapacity.TextChanged += new EventHandler(this.txtCapacity_TextChanged);
			this.txtCapacity.Leave += new EventHandler(this.txtCapacity_Leave);
			// 
			// Label4
			// 
			this.Label4.BackColor = Color.Transparent;
			this.Label4.ImeMode = ImeMode.NoControl;
			this.Label4.Location = new Point(271, 6);
			this.Label4.Name = "Label4";
			this.Label4.Size = new Size(184, 16);
			this.Label4.TabIndex = 13;
			this.Label4.Text = "&Overload Range";
			// 
			// Label12
			// 
			this.Label12.BackColor = Color.Transparent;
			this.Label12.ImeMode = ImeMode.NoControl;
			this.Label12.Location = new Point(11, 102);
			this.Label12.Name = "Label12";
			this.Label12.Size = new Size(191, 16);
			this.Label12.TabIndex = 4;
			this.Label12.Text = "&Zero Range  (0.0 - 100.0%)";
			// 
			// Label13
			// 
			this.Label13.BackColor = Color.Transparent;
			this.Label13.ImeMode = ImeMode.NoControl;
			this.Label13.Location = new Point(11, 7);
			this.Label13.Name = "Label13";
			this.Label13.Size = new Size(191, 16);
			this.Label13.TabIndex = 0;
			this.Label13.Text = "&Capacity  (0.0000001 - 9999999.0)";
			// 
			// Label14
			// 
			this.Label14.BackColor = Color.Transparent;
			this.Label14.ImeMode = ImeMode.NoControl;
			this.Label14.Location = new Point(11, 193);
			this.Label14.Name = "Label14";
			this.Label14.Size = new Size(191, 16);
			this.Label14.TabIndex = 6;
			this.Label14.Text = "&Motion Band  (0 - 100d)";
			// 
			// Label16
			// 
			this.Label16.BackColor = Color.Transparent;
			this.Label16.ImeMode = ImeMode.NoControl;
			this.Label16.Location = new Point(11, 56);
			this.Label16.Name = "Label16";
			this.Label16.Size = new Size(191, 16);
			this.Label16.TabIndex = 2;
			this.Label16.Text = "Zero Track &Band  (0.0 - 100.0d)";
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = Color.Transparent;
			this.TabPage2.Controls.Add(this.panel8);
			this.TabPage2.Controls.Add(this.panel9);
			this.TabPage2.Controls.Add(this.panel7);
			this.TabPage2.Controls.Add(this.tb_CMD_SC_CUNITSMULT);
			this.TabPage2.Controls.Add(this.label29);
			this.TabPage2.Controls.Add(this.label31);
			this.TabPage2.Controls.Add(this.tb_CMD_SC_CUNITS);
			this.TabPage2.Location = new Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new Size(626, 431);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "Formatting";
			this.TabPage2.UseVisualStyleBackColor = true;
			this.TabPage2.Visible = false;
			// 
			// panel8
			// 
			this.panel8.BackColor = Color.Transparent;
			this.panel8.BorderStyle = BorderStyle.FixedSingle;
			this.panel8.Controls.Add(this.panel11);
			this.panel8.Controls.Add(this.secondaryDisplayDivisionList);
			this.panel8.Controls.Add(this.lbl_secondaryDecimalPointList);
			this.panel8.Controls.Add(this.secondaryDecimalPointList);
			this.panel8.Controls.Add(this.lbl_secondaryDisplayDivisionList);
			this.panel8.Controls.Add(this.secondaryUnitsEnabled);
			this.panel8.Controls.Add(this.lbl_secondaryUnitsList);
			this.panel8.Controls.Add(this.secondaryUnitsList);
			this.panel8.Location = new Point(181, 9);
			this.panel8.Name = "panel8";
			this.panel8.Size = new Size(150, 318);
			this.panel8.TabIndex = 55;
			// 
			// panel11
			// 
			this.panel11.BackColor = Color.Gainsboro;
			this.panel11.Controls.Add(this.label90);
			this.panel11.Location = new Point(0, 0);
			this.panel11.Name = "panel11";
			this.panel11.Size = new Size(150, 22);
			this.panel11.TabIndex = 53;
			// 
			// label90
			// 
			this.label90.BackColor = Color.Transparent;
			this.label90.Font = new Font("Tahoma", 10f);
			this.label90.ImeMode = ImeMode.NoControl;
			this.label90.Location = new Point(10, 0);
			this.label90.Name = "label90";
			this.label90.Size = new Size(129, 22);
			this.label90.TabIndex = 52;
			this.label90.Text = "Secondary Units";
			this.label90.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// secondaryDisplayDivisionList
			// 
			this.secondaryDisplayDivisionList.Location = new Point(12, 166);
			this.secondaryDisplayDivisionList.Name = "secondaryDisplayDivisionList";
			this.secondaryDisplayDivisionList.Size = new Size(125, 43);
			this.secondaryDisplayDivisionList.TabIndex = 20;
			this.secondaryDisplayDivisionList.SelectedIndexChanged += new EventHandler(this.secondaryDisplayDivisionList_SelectedIndexChanged);
			// 
			// lbl_secondaryDecimalPointList
			// 
			this.lbl_secondaryDecimalPointList.BackColor = Color.Transparent;
			this.lbl_secondaryDecimalPointList.ImeMode = ImeMode.NoControl;
			this.lbl_secondaryDecimalPointList.Location = new Point(10, 57);
			this.lbl_secondaryDecimalPointList.Name = "lbl_secondaryDecimalPointList";
			this.lbl_secondaryDecimalPointList.Size = new Size(125, 16);
			this.lbl_secondaryDecimalPointList.TabIndex = 16;
			this.lbl_secondaryDecimalPointList.Text = "Decimal &Point";
			// 
			// secondaryDecimalPointList
			// 
			this.secondaryDecimalPointList.Location = new Point(10, 74);
			this.secondaryDecimalPointList.Name = "secondaryDecimalPointList";
			this.secondaryDecimalPointList.Size = new Size(125, 69);
			this.secondaryDecimalPointList.TabIndex = 17;
			this.secondaryDecimalPointList.SelectedIndexChanged += new EventHandler(this.secondaryDecimalPointList_SelectedIndexChanged);
			// 
			// lbl_secondaryDisplayDivisionList
			// 
			this.lbl_secondaryDisplayDivisionList.BackColor = Color.Transparent;
			this.lbl_secondaryDisplayDivisionList.ImeMode = ImeMode.NoControl;
			this.lbl_secondaryDisplayDivisionList.Location = new Point(12, 149);
			this.lbl_secondaryDisplayDivisionList.Name = "lbl_secondaryDisplayDivisionList";
			this.lbl_secondaryDisplayDivisionList.Size = new Size(125, 16);
			this.lbl_secondaryDisplayDivisionList.TabIndex = 18;
			this.lbl_secondaryDisplayDivisionList.Text = "&Display Divisions";
			// 
			// secondaryUnitsEnabled
			// 
			this.secondaryUnitsEnabled.Location = new Point(12, 34);
			this.secondaryUnitsEnabled.Name = "secondaryUnitsEnabled";
			this.secondaryUnitsEnabled.Size = new Size(125, 17);
			this.secondaryUnitsEnabled.TabIndex = 24;
			this.secondaryUnitsEnabled.Text = "Enabled";
			this.secondaryUnitsEnabled.UseVisualStyleBackColor = true;
			this.secondaryUnitsEnabled.CheckedChanged += new EventHandler(this.secondaryUnitsEnabled_CheckedChanged);
			// 
			// lbl_secondaryUnitsList
			// 
			this.lbl_secondaryUnitsList.BackColor = Color.Transparent;
			this.lbl_secondaryUnitsList.ImeMode = ImeMode.NoControl;
			this.lbl_secondaryUnitsList.Location = new Point(12, 216);
			this.lbl_secondaryUnitsList.Name = "lbl_secondaryUnitsList";
			this.lbl_secondaryUnitsList.Size = new Size(125, 16);
			this.lbl_secondaryUnitsList.TabIndex = 19;
			this.lbl_secondaryUnitsList.Text = "&Units";
			// 
			// secondaryUnitsList
			// 
			this.secondaryUnitsList.Location = new Point(12, 233);
			this.secondaryUnitsList.Name = "secondaryUnitsList";
			this.secondaryUnitsList.Size = new Size(125, 69);
			this.secondaryUnitsList.TabIndex = 21;
			this.secondaryUnitsList.SelectedIndexChanged += new EventHandler(this.secondaryUnitsList_SelectedIndexChanged);
			// 
			// panel9
			// 
			this.panel9.BackColor = Color.Transparent;
			this.panel9.BorderStyle = BorderStyle.FixedSingle;
			this.panel9.Controls.Add(this.panel12);
			this.panel9.Controls.Add(this.tertiaryDecimalPointList);
			this.panel9.Controls.Add(this.lbl_tertiaryDecimalPointList);
			this.panel9.Controls.Add(this.tertiaryUnitsEnabled);
			this.panel9.Controls.Add(this.lbl_tertiaryDisplayDivisionList);
			this.panel9.Controls.Add(this.tertiaryDisplayDivisionList);
			this.panel9.Controls.Add(this.tertiaryUnitsList);
			this.panel9.Controls.Add(this.lbl_tertiaryUnitsList);
			this.panel9.Location = new Point(351, 9);
			this.panel9.Name = "panel9";
			this.panel9.Size = new Size(150, 318);
			this.panel9.TabIndex = 55;
			// 
			// panel12
			// 
			this.panel12.BackColor = Color.Gainsboro;
			this.panel12.Controls.Add(this.label91);
			this.panel12.Location = new Point(0, 0);
			this.panel12.Name = "panel12";
			this.panel12.Size = new Size(150, 22);
			this.panel12.TabIndex = 54;
			// 
			// label91
			// 
			this.label91.BackColor = Color.Transparent;
			this.label91.Font = new Font("Tahoma", 10f);
			this.label91.ImeMode = ImeMode.NoControl;
			this.label91.Location = new Point(10, -1);
			this.label91.Name = "label91";
			this.label91.Size = new Size(129, 22);
			this.label91.TabIndex = 53;
			this.label91.Text = "Tertiary Units";
			this.label91.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// tertiaryDecimalPointList
			// 
			this.tertiaryDecimalPointList.Location = new Point(11, 74);
			this.tertiaryDecimalPointList.Name = "tertiaryDecimalPointList";
			this.tertiaryDecimalPointList.Size = new Size(125, 69);
			this.tertiaryDecimalPointList.TabIndex = 22;
			this.tertiaryDecimalPointList.SelectedIndexChanged += new EventHandler(this.tertiaryDecimalPointList_SelectedIndexChanged);
			// 
			// lbl_tertiaryDecimalPointList
			// 
			this.lbl_tertiaryDecimalPointList.BackColor = Color.Transparent;
			this.lbl_tertiaryDecimalPointList.ImeMode = ImeMode.NoControl;
			this.lbl_tertiaryDecimalPointList.Location = new Point(11, 57);
			this.lbl_tertiaryDecimalPointList.Name = "lbl_tertiaryDecimalPointList";
			this.lbl_tertiaryDecimalPointList.Size = new Size(122, 16);
			this.lbl_tertiaryDecimalPointList.TabIndex = 21;
			this.lbl_tertiaryDecimalPointList.Text = "Decimal &Point";
			// 
			// tertiaryUnitsEnabled
			// 
			this.tertiaryUnitsEnabled.Location = new Point(12, 36);
			this.tertiaryUnitsEnabled.Name = "tertiaryUnitsEnabled";
			this.tertiaryUnitsEnabled.Size = new Size(125, 17);
			this.tertiaryUnitsEnabled.TabIndex = 27;
			this.tertiaryUnitsEnabled.Text = "Enabled";
			this.tertiaryUnitsEnabled.UseVisualStyleBackColor = true;
			this.tertiaryUnitsEnabled.CheckedChanged += new EventHandler(this.tertiaryUnitsEnabled_CheckedChanged);
			// 
			// lbl_tertiaryDisplayDivisionList
			// 
			this.lbl_tertiaryDisplayDivisionList.BackColor = Color.Transparent;
			this.lbl_tertiaryDisplayDivisionList.ImeMode = ImeMode.NoControl;
			this.lbl_tertiaryDisplayDivisionList.Location = new Point(11, 149);
			this.lbl_tertiaryDisplayDivisionList.Name = "lbl_tertiaryDisplayDivisionList";
			this.lbl_tertiaryDisplayDivisionList.Size = new Size(122, 16);
			this.lbl_tertiaryDisplayDivisionList.TabIndex = 23;
			this.lbl_tertiaryDisplayDivisionList.Text = "&Display Divisions";
			// 
			// tertiaryDisplayDivisionList
			// 
			this.tertiaryDisplayDivisionList.Location = new Point(11, 166);
			this.tertiaryDisplayDivisionList.Name = "tertiaryDisplayDivisionList";
			this.tertiaryDisplayDivisionList.Size = new Size(125, 43);
			this.tertiaryDisplayDivisionList.TabIndex = 24;
			this.tertiaryDisplayDivisionList.SelectedIndexChanged += new EventHandler(this.tertiaryDisplayDivisionList_SelectedIndexChanged);
			// 
			// tertiaryUnitsList
			// 
			this.tertiaryUnitsList.Location = new Point(11, 233);
			this.tertiaryUnitsList.Name = "tertiaryUnitsList";
			this.tertiaryUnitsList.Size = new Size(125, 69);
			this.tertiaryUnitsList.TabIndex = 30;
			this.tertiaryUnitsList.SelectedIndexChanged += new EventHandler(this.tertiaryUnitsList_SelectedIndexChanged);
			// 
			// lbl_tertiaryUnitsList
			// 
			this.lbl_tertiaryUnitsList.BackColor = Color.Transparent;
			this.lbl_tertiaryUnitsList.ImeMode = ImeMode.NoControl;
			this.lbl_tertiaryUnitsList.Location = new Point(11, 216);
			this.lbl_tertiaryUnitsList.Name = "lbl_tertiaryUnitsList";
			this.lbl_tertiaryUnitsList.Size = new Size(122, 16);
			this.lbl_tertiaryUnitsList.TabIndex = 29;
			this.lbl_tertiaryUnitsList.Text = "&Units";
			// 
			// panel7
			// 
			this.panel7.BackColor = Color.Transparent;
			this.panel7.BorderStyle = BorderStyle.FixedSingle;
			this.panel7.Controls.Add(this.panel10);
			this.panel7.Controls.Add(this.primaryDecPointList);
			this.panel7.Controls.Add(this.Label1);
			this.panel7.Controls.Add(this.Label2);
			this.panel7.Controls.Add(this.primaryDisplayDivisionList);
			this.panel7.Controls.Add(this.Label3);
			this.panel7.Controls.Add(this.primaryUnitsList);
			this.panel7.Location = new Point(11, 9);
			this.panel7.Name = "panel7";
			this.panel7.Size = new Size(150, 318);
			this.panel7.TabIndex = 54;
			// 
			// panel10
			// 
			this.panel10.BackColor = Color.Gainsboro;
			this.panel10.Controls.Add(this.label89);
			this.panel10.Location = new Point(0, 0);
			this.panel10.Name = "panel10";
			this.panel10.Size = new Size(150, 22);
			this.panel10.TabIndex = 52;
			// 
			// label89
			// 
			this.label89.BackColor = Color.Transparent;
			this.label89.Font = new Font("Tahoma", 10f);
			this.label89.ImeMode = ImeMode.NoControl;
			this.label89.Location = new Point(10, -1);
			this.label89.Name = "label89";
			this.label89.Size = new Size(129, 22);
			this.label89.TabIndex = 51;
			this.label89.Text = "Primary Units";
			this.label89.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// primaryDecPointList
			// 
			this.primaryDecPointList.Location = new Point(11, 73);
			this.primaryDecPointList.Name = "primaryDecPointList";
			this.primaryDecPointList.Size = new Size(125, 69);
			this.primaryDecPointList.TabIndex = 2;
			this.primaryDecPointList.SelectedIndexChanged += new EventHandler(this.primaryDecPointList_SelectedIndexChanged);
			// 
			// Label1
			// 
			this.Label1.BackColor = Color.Transparent;
			this.Label1.ImeMode = ImeMode.NoControl;
			this.Label1.Location = new Point(11, 56);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(126, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Decimal &Point";
			// 
			// Label2
			// 
			this.Label2.BackColor = Color.Transparent;
			this.Label2.ImeMode = ImeMode.NoControl;
			this.Label2.Location = new Point(11, 149);
			this.Label2.Name = "Label2";
			this.Label2.Size = new Size(126, 16);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "&Display Divisions";
			// 
			// primaryDisplayDivisionList
			// 
			this.primaryDisplayDivisionList.Location = new Point(11, 166);
			this.primaryDisplayDivisionList.Name = "primaryDisplayDivisionList";
			this.primaryDisplayDivisionList.Size = new Size(125, 43);
			this.primaryDisplayDivisionList.TabIndex = 7;
			this.primaryDisplayDivisionList.SelectedIndexChanged += new EventHandler(this.primaryDisplayDivisionList_SelectedIndexChanged);
			// 
			// Label3
			// 
			this.Label3.BackColor = Color.Transparent;
			this.Label3.ImeMode = ImeMode.NoControl;
			this.Label3.Location = new Point(11, 216);
			this.Label3.Name = "Label3";
			this.Label3.Size = new Size(126, 16);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "&Units";
			// 
			// primaryUnitsList
			// 
			this.primaryUnitsList.Location = new Point(11, 233);
			this.primaryUnitsList.Name = "primaryUnitsList";
			this.primaryUnitsList.Size = new Size(125, 69);
			this.primaryUnitsList.TabIndex = 15;
			this.primaryUnitsList.SelectedIndexChanged += new EventHandler(this.priomaryUnitsList_SelectedIndexChanged);
			// 
			// tb_CMD_SC_CUNITSMULT
			// 
			this.tb_CMD_SC_CUNITSMULT.Location = new Point(22, 398);
			this.tb_CMD_SC_CUNITSMULT.MaxLength = 7;
			this.tb_CMD_SC_CUNITSMULT.Name = "tb_CMD_SC_CUNITSMULT";
			this.tb_CMD_SC_CUNITSMULT.Size = new Size(125, 21);
			this.tb_CMD_SC_CUNITSMULT.TabIndex = 50;
			this.tb_CMD_SC_CUNITSMULT.TextChanged += new EventHandler(this.tb_CMD_SC_CUNITSMULT_TextChanged);
			this.tb_CMD_SC_CUNITSMULT.Leave += new EventHandler(this.tb_CMD_SC_CUNITSMULT_Leave);
			// 
			// label29
			// 
			this.label29.BackColor = Color.Transparent;
			this.label29.ImeMode = ImeMode.NoControl;
			this.label29.Location = new Point(22, 381);
			this.label29.Name = "label29";
			this.label29.Size = new Size(125, 16);
			this.label29.TabIndex = 49;
			this.label29.Text = "Custom Units Multiplier";
			// 
			// label31
			// 
			this.label31.BackColor = Color.Transparent;
			this.label31.ImeMode = ImeMode.NoControl;
			this.label31.Location = new Point(22, 338);
			this.label31.Name = "label31";
			this.label31.Size = new Size(126, 16);
			this.label31.TabIndex = 48;
			this.label31.Text = "Custom Units Name";
			// 
			// tb_CMD_SC_CUNITS
			// 
			this.tb_CMD_SC_CUNITS.Location = new Point(22, 355);
			this.tb_CMD_SC_CUNITS.MaxLength = 7;
			this.tb_CMD_SC_CUNITS.Name = "tb_CMD_SC_CUNITS";
			this.tb_CMD_SC_CUNITS.Size = new Size(126, 21);
			this.tb_CMD_SC_CUNITS.TabIndex = 47;
			this.tb_CMD_SC_CUNITS.TextChanged += new EventHandler(this.tb_CMD_SC_CUNITS_TextChanged);
			this.tb_CMD_SC_CUNITS.Leave += new EventHandler(this.tb_CMD_SC_CUNITS_Leave);
			// 
			// tabPage9
			// 
			this.tabPage9.Controls.Add(this.lbl_SelectRanges);
			this.tabPage9.Controls.Add(this.radioButton_MRMI_3Range);
			this.tabPage9.Controls.Add(this.radioButton_MRMI_2Range);
			this.tabPage9.Controls.Add(this.label28);
			this.tabPage9.Controls.Add(this.panel_RangeMid);
			this.tabPage9.Controls.Add(this.panel_RangeLow);
			this.tabPage9.Controls.Add(this.splitList_orig);
			this.tabPage9.Controls.Add(this.label58);
			this.tabPage9.Location = new Point(4, 22);
			this.tabPage9.Name = "tabPage9";
			this.tabPage9.Padding = new Padding(3);
			this.tabPage9.Size = new Size(626, 431);
			this.tabPage9.TabIndex = 5;
			this.tabPage9.Text = "MRMI";
			this.tabPage9.UseVisualStyleBackColor = true;
			// 
			// lbl_SelectRanges
			// 
			this.lbl_SelectRanges.BackColor = Color.Transparent;
			this.lbl_SelectRanges.ImeMode = ImeMode.NoControl;
			this.lbl_SelectRanges.Location = new Point(224, 11);
			this.lbl_SelectRanges.Name = "lbl_SelectRanges";
			this.lbl_SelectRanges.Size = new Size(175, 16);
			this.lbl_SelectRanges.TabIndex = 77;
			this.lbl_SelectRanges.Text = "Select Number of Ranges";
			// 
			// radioButton_MRMI_3Range
			// 
			this.radioButton_MRMI_3Range.AutoSize = true;
			this.radioButton_MRMI_3Range.Location = new Point(238, 49);
			this.radioButton_MRMI_3Range.Name = "radioButton_MRMI_3Range";
			this.radioButton_MRMI_3Range.Size = new Size(72, 17);
			this.radioButton_MRMI_3Range.TabIndex = 76;
			this.radioButton_MRMI_3Range.TabStop = true;
			this.radioButton_MRMI_3Range.Text = "3 - Range";
			this.radioButton_MRMI_3Range.UseVisualStyleBackColor = true;
			this.radioButton_MRMI_3Range.CheckedChanged += new EventHandler(this.MRMINumberChanged_CheckedChanged);
			// 
			// radioButton_MRMI_2Range
			// 
			this.radioButton_MRMI_2Range.AutoSize = true;
			this.radioButton_MRMI_2Range.Location = new Point(238, 30);
			this.radioButton_MRMI_2Range.Name = "radioButton_MRMI_2Range";
			this.radioButton_MRMI_2Range.Size = new Size(72, 17);
			this.radioButton_MRMI_2Range.TabIndex = 75;
			this.radioButton_MRMI_2Range.TabStop = true;
			this.radioButton_MRMI_2Range.Text = "2 - Range";
			this.radioButton_MRMI_2Range.UseVisualStyleBackColor = true;
			this.radioButton_MRMI_2Range.CheckedChanged += new EventHandler(this.MRMINumberChanged_CheckedChanged);
			// 
			// label28
			// 
			this.label28.BackColor = Color.Transparent;
			this.label28.Font = new Font("Tahoma", 10f);
			this.label28.ImeMode = ImeMode.NoControl;
			this.label28.Location = new Point(23, 393);
			this.label28.Name = "label28";
			this.label28.Size = new Size(445, 23);
			this.label28.TabIndex = 70;
			this.label28.Text = "Note:  Scale Capacity and Formatting defines the High Range.";
			// 
			// panel_RangeMid
			// 
			this.panel_RangeMid.BorderStyle = BorderStyle.FixedSingle;
			this.panel_RangeMid.Controls.Add(this.midRangeDecimalList);
			this.panel_RangeMid.Controls.Add(this.panel16);
			this.panel_RangeMid.Controls.Add(this.label57);
			this.panel_RangeMid.Controls.Add(this.midRangeCapacity);
			this.panel_RangeMid.Controls.Add(this.midRangeDisplayDivList);
			this.panel_RangeMid.Controls.Add(this.label22);
			this.panel_RangeMid.Controls.Add(this.label56);
			this.panel_RangeMid.Location = new Point(262, 89);
			this.panel_RangeMid.Name = "panel_RangeMid";
			this.panel_RangeMid.Size = new Size(191, 295);
			this.panel_RangeMid.TabIndex = 69;
			// 
			// midRangeDecimalList
			// 
			this.midRangeDecimalList.Font = new Font("Tahoma", 8.25f);
			this.midRangeDecimalList.IntegralHeight = false;
			this.midRangeDecimalList.Location = new Point(11, 94);
			this.midRangeDecimalList.Name = "midRangeDecimalList";
			this.midRangeDecimalList.Size = new Size(168, 118);
			this.midRangeDecimalList.TabIndex = 45;
			this.midRangeDecimalList.SelectedIndexChanged += new EventHandler(this.midRangeDecimalList_SelectedIndexChanged);
			// 
			// panel16
			// 
			this.panel16.BackColor = Color.Gainsboro;
			this.panel16.Controls.Add(this.lbl_MidRange);
			this.panel16.Location = new Point(0, 0);
			this.panel16.Name = "panel16";
			this.panel16.Size = new Size(190, 22);
			this.panel16.TabIndex = 55;
			// 
			// lbl_MidRange
			// 
			this.lbl_MidRange.Font = new Font("Tahoma", 10f);
			this.lbl_MidRange.Location = new Point(9, 0);
			this.lbl_MidRange.Name = "lbl_MidRange";
			this.lbl_MidRange.Size = new Size(171, 20);
			this.lbl_MidRange.TabIndex = 0;
			this.lbl_MidRange.Text = "Middle Range";
			this.lbl_MidRange.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label57
			// 
			this.label57.BackColor = Color.Transparent;
			this.label57.Font = new Font("Tahoma", 8.25f);
			this.label57.ImeMode = ImeMode.NoControl;
			this.label57.Location = new Point(11, 32);
			this.label57.Name = "label57";
			this.label57.Size = new Size(124, 15);
			this.label57.TabIndex = 50;
			this.label57.Text = "Capacity";
			// 
			// midRangeCapacity
			// 
			this.midRangeCapacity.Font = new Font("Tahoma", 8.25f);
			this.midRangeCapacity.Location = new Point(11, 48);
			this.midRangeCapacity.Name = "midRangeCapacity";
			this.midRangeCapacity.Size = new Size(168, 21);
			this.midRangeCapacity.TabIndex = 44;
			this.midRangeCapacity.TextChanged += new EventHandler(this.midRangeCapacity_TextChanged);
			this.midRangeCapacity.Leave += new EventHandler(this.RangeCapacity_Leave);
			// 
			// midRangeDisplayDivList
			// 
			this.midRangeDisplayDivList.Font = new Font("Tahoma", 8.25f);
			this.midRangeDisplayDivList.IntegralHeight = false;
			this.midRangeDisplayDivList.Location = new Point(11, 236);
			this.midRangeDisplayDivList.Name = "midRangeDisplayDivList";
			this.midRangeDisplayDivList.Size = new Size(168, 46);
			this.midRangeDisplayDivList.TabIndex = 46;
			this.midRangeDisplayDivList.SelectedIndexChanged += new EventHandler(this.midRangeDisplayDivList_SelectedIndexChanged);
			// 
			// label22
			// 
			this.label22.BackColor = Color.Transparent;
			this.label22.Font = new Font("Tahoma", 8.25f);
			this.label22.ImeMode = ImeMode.NoControl;
			this.label22.Location = new Point(11, 219);
			this.label22.Name = "label22";
			this.label22.Size = new Size(124, 16);
			this.label22.TabIndex = 55;
			this.label22.Text = "&Display Divisions";
			// 
			// label56
			// 
			this.label56.BackColor = Color.Transparent;
			this.label56.Font = new Font("Tahoma", 8.25f);
			this.label56.ImeMode = ImeMode.NoControl;
			this.label56.Location = new Point(11, 77);
			this.label56.Name = "label56";
			this.label56.Size = new Size(124, 16);
			this.label56.TabIndex = 51;
			this.label56.Text = "Decimal &Point";
			// 
			// panel_RangeLow
			// 
			this.panel_RangeLow.BorderStyle = BorderStyle.FixedSingle;
			this.panel_RangeLow.Controls.Add(this.panel14);
			this.panel_RangeLow.Controls.Add(this.lowRangeDecimalList);
			this.panel_RangeLow.Controls.Add(this.label55);
			this.panel_RangeLow.Controls.Add(this.label60);
			this.panel_RangeLow.Controls.Add(this.label61);
			this.panel_RangeLow.Controls.Add(this.lowRangeCapacity);
			this.panel_RangeLow.Controls.Add(this.lowRangeDisplayDivList);
			this.panel_RangeLow.Location = new Point(26, 89);
			this.panel_RangeLow.Name = "panel_RangeLow";
			this.panel_RangeLow.Size = new Size(191, 295);
			this.panel_RangeLow.TabIndex = 68;
			// 
			// panel14
			// 
			this.panel14.BackColor = Color.Gainsboro;
			this.panel14.Controls.Add(this.lbl_LowRange);
			this.panel14.Location = new Point(0, 0);
			this.panel14.Name = "panel14";
			this.panel14.Size = new Size(190, 22);
			this.panel14.TabIndex = 55;
			// 
			// lbl_LowRange
			// 
			this.lbl_LowRange.Font = new Font("Tahoma", 10f);
			this.lbl_LowRange.Location = new Point(9, 0);
			this.lbl_LowRange.Name = "lbl_LowRange";
			this.lbl_LowRange.Size = new Size(171, 20);
			this.lbl_LowRange.TabIndex = 0;
			this.lbl_LowRange.Text = "Low Range";
			this.lbl_LowRange.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lowRangeDecimalList
			// 
			this.lowRangeDecimalList.Font = new Font("Tahoma", 8.25f);
			this.lowRangeDecimalList.IntegralHeight = false;
			this.lowRangeDecimalList.Location = new Point(10, 94);
			this.lowRangeDecimalList.Name = "lowRangeDecimalList";
			this.lowRangeDecimalList.Size = new Size(168, 118);
			this.lowRangeDecimalList.TabIndex = 48;
			this.lowRangeDecimalList.SelectedIndexChanged += new EventHandler(this.lowRangeDecimalList_SelectedIndexChanged);
			// 
			// label55
			// 
			this.label55.BackColor = Color.Transparent;
			this.label55.Font = new Font("Tahoma", 8.25f);
			this.label55.ImeMode = ImeMode.NoControl;
			this.label55.Location = new Point(10, 219);
			this.label55.Name = "label55";
			this.label55.Size = new Size(135, 16);
			this.label55.TabIndex = 52;
			this.label55.Text = "&Display Divisions";
			// 
			// label60
			// 
			this.label60.BackColor = Color.Transparent;
			this.label60.Font = new Font("Tahoma", 8.25f);
			this.label60.ImeMode = ImeMode.NoControl;
			this.label60.Location = new Point(10, 77);
			this.label60.Name = "label60";
			this.label60.Size = new Size(121, 16);
			this.label60.TabIndex = 54;
			this.label60.Text = "Decimal &Point";
			// 
			// label61
			// 
			this.label61.BackColor = Color.Transparent;
			this.label61.Font = new Font("Tahoma", 8.25f);
			this.label61.ImeMode = ImeMode.NoControl;
			this.label61.Location = new Point(10, 32);
			this.label61.Name = "label61";
			this.label61.Size = new Size(135, 15);
			this.label61.TabIndex = 53;
			this.label61.Text = "Capacity";
			// 
			// lowRangeCapacity
			// 
			this.lowRangeCapacity.Font = new Font("Tahoma", 8.25f);
			this.lowRangeCapacity.Location = new Point(10, 48);
			this.lowRangeCapacity.Name = "lowRangeCapacity";
			this.lowRangeCapacity.Size = new Size(168, 21);
			this.lowRangeCapacity.TabIndex = 47;
			this.lowRangeCapacity.TextChanged += new EventHandler(this.lowRangeCapacity_TextChanged);
			this.lowRangeCapacity.Leave += new EventHandler(this.RangeCapacity_Leave);
			// 
			// lowRangeDisplayDivList
			// 
			this.lowRangeDisplayDivList.Font = new Font("Tahoma", 8.25f);
			this.lowRangeDisplayDivList.IntegralHeight = false;
			this.lowRangeDisplayDivList.Location = new Point(10, 236);
			this.lowRangeDisplayDivList.Name = "lowRangeDisplayDivList";
			this.lowRangeDisplayDivList.Size = new Size(168, 46);
			this.lowRangeDisplayDivList.TabIndex = 49;
			this.lowRangeDisplayDivList.SelectedIndexChanged += new EventHandler(this.lowRangeDisplayDivList_SelectedIndexChanged);
			// 
			// splitList_orig
			// 
			this.splitList_orig.Location = new Point(17, 27);
			this.splitList_orig.Name = "splitList_orig";
			this.splitList_orig.Size = new Size(158, 43);
			this.splitList_orig.TabIndex = 64;
			this.splitList_orig.SelectedIndexChanged += new EventHandler(this.splitList_SelectedIndexChanged);
			// 
			// label58
			// 
			this.label58.BackColor = Color.Transparent;
			this.label58.ImeMode = ImeMode.NoControl;
			this.label58.Location = new Point(17, 10);
			this.label58.Name = "label58";
			this.label58.Size = new Size(158, 16);
			this.label58.TabIndex = 57;
			this.label58.Text = "Multi-Range / Multi-Interval";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = Color.Transparent;
			this.TabPage3.Controls.Add(this.pn_Kalman);
			this.TabPage3.Controls.Add(this.pn_Damping);
			this.TabPage3.Controls.Add(this.pn_Adaptive);
			this.TabPage3.Controls.Add(this.pn_Averaging);
			this.TabPage3.Controls.Add(this.cbDigitalFilter);
			this.TabPage3.Controls.Add(this.label26);
			this.TabPage3.Location = new Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new Size(626, 431);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Filtering";
			this.TabPage3.UseVisualStyleBackColor = true;
			this.TabPage3.Visible = false;
			// 
			// pn_Kalman
			// 
			this.pn_Kalman.BorderStyle = BorderStyle.FixedSingle;
			this.pn_Kalman.Controls.Add(this.panel31);
			this.pn_Kalman.Controls.Add(this.tb_CMD_SC_KALMANTHRESH);
			this.pn_Kalman.Controls.Add(this.label83);
			this.pn_Kalman.Controls.Add(this.tb_CMD_SC_KALMANR);
			this.pn_Kalman.Controls.Add(this.label80);
			this.pn_Kalman.Controls.Add(this.tb_CMD_SC_KALMANQ);
			this.pn_Kalman.Controls.Add(this.label78);
			this.pn_Kalman.Location = new Point(17, 273);
			this.pn_Kalman.Name = "pn_Kalman";
			this.pn_Kalman.Size = new Size(437, 70);
			this.pn_Kalman.TabIndex = 50;
			// 
			// panel31
			// 
			this.panel31.BackColor = Color.Gainsboro;
			this.panel31.Controls.Add(this.label82);
			this.panel31.Location = new Point(0, 0);
			this.panel31.Name = "panel31";
			this.panel31.Size = new Size(188, 20);
			this.panel31.TabIndex = 49;
			// 
			// label82
			// 
			this.label82.BackColor = Color.Transparent;
			this.label82.Font = new Font("Tahoma", 9f);
			this.label82.ImeMode = ImeMode.NoControl;
			this.label82.Location = new Point(4, 1);
			this.label82.Name = "label82";
			this.label82.Size = new Size(178, 16);
			this.label82.TabIndex = 33;
			this.label82.Text = "Kalman";
			// 
			// tb_CMD_SC_KALMANTHRESH
			// 
			this.tb_CMD_SC_KALMANTHRESH.Location = new Point(301, 40);
			this.tb_CMD_SC_KALMANTHRESH.MaxLength = 7;
			this.tb_CMD_SC_KALMANTHRESH.Name = "tb_CMD_SC_KALMANTHRESH";
			this.tb_CMD_SC_KALMANTHRESH.Size = new Size(122, 21);
			this.tb_CMD_SC_KALMANTHRESH.TabIndex = 41;
			// 
			// label83
			// 
			this.label83.BackColor = Color.Transparent;
			this.label83.ImeMode = ImeMode.NoControl;
			this.label83.Location = new Point(299, 23);
			this.label83.Name = "label83";
			this.label83.Size = new Size(122, 16);
			this.label83.TabIndex = 40;
			this.label83.Text = "Threshold";
			// 
			// tb_CMD_SC_KALMANR
			// 
			this.tb_CMD_SC_KALMANR.Location = new Point(163, 40);
			this.tb_CMD_SC_KALMANR.MaxLength = 7;
			this.tb_CMD_SC_KALMANR.Name = "tb_CMD_SC_KALMANR";
			this.tb_CMD_SC_KALMANR.Size = new Size(122, 21);
			this.tb_CMD_SC_KALMANR.TabIndex = 39;
			// 
			// label80
			// 
			this.label80.BackColor = Color.Transparent;
			this.label80.ImeMode = ImeMode.NoControl;
			this.label80.Location = new Point(160, 23);
			this.label80.Name = "label80";
			this.label80.Size = new Size(122, 16);
			this.label80.TabIndex = 38;
			this.label80.Text = "R Value";
			// 
			// tb_CMD_SC_KALMANQ
			// 
			this.tb_CMD_SC_KALMANQ.Location = new Point(24, 40);
			this.tb_CMD_SC_KALMANQ.MaxLength = 7;
			this.tb_CMD_SC_KALMANQ.Name = "tb_CMD_SC_KALMANQ";
			this.tb_CMD_SC_KALMANQ.Size = new Size(122, 21);
			this.tb_CMD_SC_KALMANQ.TabIndex = 37;
			// 
			// label78
			// 
			this.label78.BackColor = Color.Transparent;
			this.label78.ImeMode = ImeMode.NoControl;
			this.label78.Location = new Point(21, 23);
			this.label78.Name = "label78";
			this.label78.Size = new Size(122, 16);
			this.label78.TabIndex = 36;
			this.label78.Text = "Q Value";
			// 
			// pn_Damping
			// 
			this.pn_Damping.BorderStyle = BorderStyle.FixedSingle;
			this.pn_Damping.Controls.Add(this.panel32);
			this.pn_Damping.Controls.Add(this.txtDampingTime);
			this.pn_Damping.Controls.Add(this.label67);
			this.pn_Damping.Location = new Point(17, 365);
			this.pn_Damping.Name = "pn_Damping";
			this.pn_Damping.Size = new Size(437, 48);
			this.pn_Damping.TabIndex = 50;
			// 
			// panel32
			// 
			this.panel32.BackColor = Color.Gainsboro;
			this.panel32.Controls.Add(this.label9);
			this.panel32.Location = new Point(0, 0);
			this.panel32.Name = "panel32";
			this.panel32.Size = new Size(188, 20);
			this.panel32.TabIndex = 50;
			// 
			// label9
			// 
			this.label9.BackColor = Color.Transparent;
			this.label9.Font = new Font("Tahoma", 9f);
			this.label9.ImeMode = ImeMode.NoControl;
			this.label9.Location = new Point(3, 1);
			this.label9.Name = "label9";
			this.label9.Size = new Size(178, 16);
			this.label9.TabIndex = 47;
			this.label9.Text = "Damping Filter";
			// 
			// txtDampingTime
			// 
			this.txtDampingTime.Location = new Point(302, 20);
			this.txtDampingTime.MaxLength = 7;
			this.txtDampingTime.Name = "txtDampingTime";
			this.txtDampingTime.Size = new Size(121, 21);
			this.txtDampingTime.TabIndex = 30;
			this.txtDampingTime.TextChanged += new EventHandler(this.txtDampingTime_TextChanged);
			this.txtDampingTime.Leave += new EventHandler(this.txtDampingTime_Leave);
			// 
			// label67
			// 
			this.label67.BackColor = Color.Transparent;
			this.label67.ImeMode = ImeMode.NoControl;
			this.label67.Location = new Point(27, 25);
			this.label67.Name = "label67";
			this.label67.Size = new Size(275, 16);
			this.label67.TabIndex = 29;
			this.label67.Text = "Damping Time Constant  (1 - 2560 in 0.1 sec intervals)";
			// 
			// pn_Adaptive
			// 
			this.pn_Adaptive.BorderStyle = BorderStyle.FixedSingle;
			this.pn_Adaptive.Controls.Add(this.panel30);
			this.pn_Adaptive.Controls.Add(this.abFilterThreshold);
			this.pn_Adaptive.Controls.Add(this.label69);
			this.pn_Adaptive.Controls.Add(this.abSensitivity);
			this.pn_Adaptive.Controls.Add(this.label70);
			this.pn_Adaptive.Location = new Point(17, 183);
			this.pn_Adaptive.Name = "pn_Adaptive";
			this.pn_Adaptive.Size = new Size(437, 70);
			this.pn_Adaptive.TabIndex = 49;
			// 
			// panel30
			// 
			this.panel30.BackColor = Color.Gainsboro;
			this.panel30.Controls.Add(this.label68);
			this.panel30.Location = new Point(0, 0);
			this.panel30.Name = "panel30";
			this.panel30.Size = new Size(188, 20);
			this.panel30.TabIndex = 48;
			// 
			// label68
			// 
			this.label68.BackColor = Color.Transparent;
			this.label68.Font = new Font("Tahoma", 9f);
			this.label68.ImeMode = ImeMode.NoControl;
			this.label68.Location = new Point(3, 1);
			this.label68.Name = "label68";
			this.label68.Size = new Size(178, 16);
			this.label68.TabIndex = 33;
			this.label68.Text = "Adaptive A-B Digital Filter";
			// 
			// abFilterThreshold
			// 
			this.abFilterThreshold.Location = new Point(239, 40);
			this.abFilterThreshold.MaxLength = 7;
			this.abFilterThreshold.Name = "abFilterThreshold";
			this.abFilterThreshold.Size = new Size(184, 21);
			this.abFilterThreshold.TabIndex = 37;
			this.abFilterThreshold.TextChanged += new EventHandler(this.abFilterThreshold_TextChanged);
			this.abFilterThreshold.Leave += new EventHandler(this.abFilterThreshold_Leave);
			// 
			// label69
			// 
			this.label69.BackColor = Color.Transparent;
			this.label69.ImeMode = ImeMode.NoControl;
			this.label69.Location = new Point(236, 23);
			this.label69.Name = "label69";
			this.label69.Size = new Size(184, 16);
			this.label69.TabIndex = 36;
			this.label69.Text = "Threshold (Display Divisions)";
			// 
			// abSensitivity
			// 
			this.abSensitivity.DropDownStyle = ComboBoxStyle.DropDownList;
			this.abSensitivity.Location = new Point(24, 40);
			this.abSensitivity.Name = "abSensitivity";
			this.abSensitivity.Size = new Size(181, 21);
			this.abSensitivity.TabIndex = 35;
			this.abSensitivity.SelectedIndexChanged += new EventHandler(this.abSensitivity_SelectedIndexChanged);
			// 
			// label70
			// 
			this.label70.BackColor = Color.Transparent;
			this.label70.ImeMode = ImeMode.NoControl;
			this.label70.Location = new Point(21, 23);
			this.label70.Name = "label70";
			this.label70.Size = new Size(184, 16);
			this.label70.TabIndex = 34;
			this.label70.Text = "Sensitivity";
			// 
			// pn_Averaging
			// 
			this.pn_Averaging.BorderStyle = BorderStyle.FixedSingle;
			this.pn_Averaging.Controls.Add(this.digitalFilterSensitivityList);
			this.pn_Averaging.Controls.Add(this.digitalFilterThresholdList);
			this.pn_Averaging.Controls.Add(this.panel29);
			this.pn_Averaging.Controls.Add(this.rattleTrapEnabled);
			this.pn_Averaging.Controls.Add(this.digitalFilter3);
			this.pn_Averaging.Controls.Add(this.digitalFilter2);
			this.pn_Averaging.Controls.Add(this.digitalFilter1);
			this.pn_Averaging.Controls.Add(this.label34);
			this.pn_Averaging.Controls.Add(this.label33);
			this.pn_Averaging.Controls.Add(this.label32);
			this.pn_Averaging.Controls.Add(this.label37);
			this.pn_Averaging.Controls.Add(this.label35);
			this.pn_Averaging.Location = new Point(17, 43);
			this.pn_Averaging.Name = "pn_Averaging";
			this.pn_Averaging.Size = new Size(437, 122);
			this.pn_Averaging.TabIndex = 48;
			// 
			// digitalFilterSensitivityList
			// 
			this.digitalFilterSensitivityList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.digitalFilterSensitivityList.Location = new Point(24, 90);
			this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
			this.digitalFilterSensitivityList.Size = new Size(181, 21);
			this.digitalFilterSensitivityList.TabIndex = 50;
			this.digitalFilterSensitivityList.SelectedIndexChanged += new EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
			// 
			// digitalFilterThresholdList
			// 
			this.digitalFilterThresholdList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.digitalFilterThresholdList.Location = new Point(239, 90);
			this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
			this.digitalFilterThresholdList.Size = new Size(181, 21);
			this.digitalFilterThresholdList.TabIndex = 49;
			this.digitalFilterThresholdList.SelectedIndexChanged += new EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
			// 
			// panel29
			// 
			this.panel29.BackColor = Color.Gainsboro;
			this.panel29.Controls.Add(this.label27);
			this.panel29.Location = new Point(0, 0);
			this.panel29.Name = "panel29";
			this.panel29.Size = new Size(188, 20);
			this.panel29.TabIndex = 47;
			// 
			// label27
			// 
			this.label27.BackColor = Color.Transparent;
			this.label27.Font = new Font("Tahoma", 9f);
			this.label27.ImeMode = ImeMode.NoControl;
			this.label27.Location = new Point(4, 1);
			this.label27.Name = "label27";
			this.label27.Size = new Size(178, 16);
			this.label27.TabIndex = 38;
			this.label27.Text = "Averaging Three Stage Filter";
			// 
			// rattleTrapEnabled
			// 
			this.rattleTrapEnabled.BackColor = Color.Transparent;
			this.rattleTrapEnabled.Location = new Point(286, 5);
			this.rattleTrapEnabled.Name = "rattleTrapEnabled";
			this.rattleTrapEnabled.Size = new Size(143, 16);
			this.rattleTrapEnabled.TabIndex = 46;
			this.rattleTrapEnabled.Text = "RattleTrap Enabled";
			this.rattleTrapEnabled.UseVisualStyleBackColor = false;
			this.rattleTrapEnabled.CheckedChanged += new EventHandler(this.rattleTrapEnabled_CheckedChanged);
			// 
			// digitalFilter3
			// 
			this.digitalFilter3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.digitalFilter3.Location = new Point(277, 44);
			this.digitalFilter3.Name = "digitalFilter3";
			this.digitalFilter3.Size = new Size(96, 21);
			this.digitalFilter3.TabIndex = 44;
			this.digitalFilter3.SelectedIndexChanged += new EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter2
			// 
			this.digitalFilter2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.digitalFilter2.Location = new Point(148, 44);
			this.digitalFilter2.Name = "digitalFilter2";
			this.digitalFilter2.Size = new Size(96, 21);
			this.digitalFilter2.TabIndex = 43;
			this.digitalFilter2.SelectedIndexChanged += new EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// digitalFilter1
			// 
			this.digitalFilter1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.digitalFilter1.Location = new Point(24, 44);
			this.digitalFilter1.Name = "digitalFilter1";
			this.digitalFilter1.Size = new Size(96, 21);
			this.digitalFilter1.TabIndex = 42;
			this.digitalFilter1.SelectedIndexChanged += new EventHandler(this.lstDigFilters_SelectedIndexChanged);
			// 
			// label34
			// 
			this.label34.BackColor = Color.Transparent;
			this.label34.Location = new Point(274, 27);
			this.label34.Name = "label34";
			this.label34.Size = new Size(96, 16);
			this.label34.TabIndex = 41;
			this.label34.Text = "Stage Three";
			// 
			// label33
			// 
			this.label33.BackColor = Color.Transparent;
			this.label33.Location = new Point(148, 27);
			this.label33.Name = "label33";
			this.label33.Size = new Size(96, 16);
			this.label33.TabIndex = 40;
			this.label33.Text = "Stage Two";
			// 
			// label32
			// 
			this.label32.BackColor = Color.Transparent;
			this.label32.Location = new Point(21, 27);
			this.label32.Name = "label32";
			this.label32.Size = new Size(96, 16);
			this.label32.TabIndex = 39;
			this.label32.Text = "Stage One";
			// 
			// label37
			// 
			this.label37.BackColor = Color.Transparent;
			this.label37.ImeMode = ImeMode.NoControl;
			this.label37.Location = new Point(236, 73);
			this.label37.Name = "label37";
			this.label37.Size = new Size(184, 16);
			this.label37.TabIndex = 10;
			this.label37.Text = "Threshold";
			// 
			// label35
			// 
			this.label35.BackColor = Color.Transparent;
			this.label35.ImeMode = ImeMode.NoControl;
			this.label35.Location = new Point(21, 73);
			this.label35.Name = "label35";
			this.label35.Size = new Size(184, 16);
			this.label35.TabIndex = 8;
			this.label35.Text = "Sensitivity";
			// 
			// cbDigitalFilter
			// 
			this.cbDigitalFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbDigitalFilter.Location = new Point(102, 10);
			this.cbDigitalFilter.Name = "cbDigitalFilter";
			this.cbDigitalFilter.Size = new Size(181, 21);
			this.cbDigitalFilter.TabIndex = 32;
			this.cbDigitalFilter.SelectedIndexChanged += new EventHandler(this.cbDigitalFilter_SelectedIndexChanged);
			// 
			// label26
			// 
			this.label26.BackColor = Color.Transparent;
			this.label26.ImeMode = ImeMode.NoControl;
			this.label26.Location = new Point(19, 10);
			this.label26.Name = "label26";
			this.label26.Size = new Size(79, 18);
			this.label26.TabIndex = 31;
			this.label26.Text = "Filter Type";
			this.label26.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tabPage11
			// 
			this.tabPage11.Controls.Add(this.tc_Diagnostics);
			this.tabPage11.Controls.Add(this.panel3);
			this.tabPage11.Location = new Point(4, 22);
			this.tabPage11.Name = "tabPage11";
			this.tabPage11.Padding = new Padding(3);
			this.tabPage11.Size = new Size(626, 431);
			this.tabPage11.TabIndex = 8;
			this.tabPage11.Text = "Diagnostics";
			this.tabPage11.UseVisualStyleBackColor = true;
			// 
			// tc_Diagnostics
			// 
			this.tc_Diagnostics.Controls.Add(this.tabPage5);
			this.tc_Diagnostics.Controls.Add(this.tabPage6);
			this.tc_Diagnostics.Controls.Add(this.tabPage12);
			this.tc_Diagnostics.Controls.Add(this.tabPage13);
			this.tc_Diagnostics.Controls.Add(this.tabPage14);
			this.tc_Diagnostics.ItemSize = new Size(49, 18);
			this.tc_Diagnostics.Location = new Point(28, 27);
			this.tc_Diagnostics.Name = "tc_Diagnostics";
			this.tc_Diagnostics.SelectedIndex = 0;
			this.tc_Diagnostics.Size = new Size(342, 232);
			this.tc_Diagnostics.TabIndex = 103;
			// 
			// tabPage5
			// 
			this.tabPage5.BorderStyle = BorderStyle.FixedSingle;
			this.tabPage5.Controls.Add(this.label5);
			this.tabPage5.Controls.Add(this.tb_CMD_DIA_UNDERLOAD);
			this.tabPage5.Controls.Add(this.label66);
			this.tabPage5.Controls.Add(this.tb_CMD_DIA_OVERLOAD);
			this.tabPage5.Controls.Add(this.label71);
			this.tabPage5.Location = new Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new Padding(3);
			this.tabPage5.Size = new Size(334, 206);
			this.tabPage5.TabIndex = 0;
			this.tabPage5.Text = " Range ";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.Font = new Font("Tahoma", 8.25f);
			this.label5.Location = new Point(6, 6);
			this.label5.Name = "label5";
			this.label5.Size = new Size(328, 16);
			this.label5.TabIndex = 91;
			this.label5.Text = "Values are expressed in percent of Individual Load Cell Capacity";
			// 
			// tb_CMD_DIA_UNDERLOAD
			// 
			this.tb_CMD_DIA_UNDERLOAD.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_UNDERLOAD.Location = new Point(20, 117);
			this.tb_CMD_DIA_UNDERLOAD.Name = "tb_CMD_DIA_UNDERLOAD";
			this.tb_CMD_DIA_UNDERLOAD.Size = new Size(93, 21);
			this.tb_CMD_DIA_UNDERLOAD.TabIndex = 90;
			this.tb_CMD_DIA_UNDERLOAD.TextChanged += new EventHandler(this.tb_CMD_DIA_UNDERLOAD_TextChanged);
			this.tb_CMD_DIA_UNDERLOAD.Leave += new EventHandler(this.tb_CMD_DIA_UNDERLOAD_Leave);
			// 
			// label66
			// 
			this.label66.Font = new Font("Tahoma", 8.25f);
			this.label66.Location = new Point(20, 100);
			this.label66.Name = "label66";
			this.label66.Size = new Size(93, 16);
			this.label66.TabIndex = 89;
			this.label66.Text = "Underload (%)";
			// 
			// tb_CMD_DIA_OVERLOAD
			// 
			this.tb_CMD_DIA_OVERLOAD.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_OVERLOAD.Location = new Point(20, 70);
			this.tb_CMD_DIA_OVERLOAD.Name = "tb_CMD_DIA_OVERLOAD";
			this.tb_CMD_DIA_OVERLOAD.Size = new Size(93, 21);
			this.tb_CMD_DIA_OVERLOAD.TabIndex = 87;
			this.tb_CMD_DIA_OVERLOAD.TextChanged += new EventHandler(this.tb_CMD_DIA_OVERLOAD_TextChanged);
			this.tb_CMD_DIA_OVERLOAD.Leave += new EventHandler(this.tb_CMD_DIA_OVERLOAD_Leave);
			// 
			// label71
			// 
			this.label71.Font = new Font("Tahoma", 8.25f);
			this.label71.Location = new Point(20, 53);
			this.label71.Name = "label71";
			this.label71.Size = new Size(93, 16);
			this.label71.TabIndex = 86;
			this.label71.Text = "Overload (%)";
			// 
			// tabPage6
			// 
			this.tabPage6.BorderStyle = BorderStyle.FixedSingle;
			this.tabPage6.Controls.Add(this.lb_CMD_DIA_DRIFT_THRESH_Weight);
			this.tabPage6.Controls.Add(this.lb_CMD_DIA_DRIFT_RANGE_Weight);
			this.tabPage6.Controls.Add(this.label6);
			this.tabPage6.Controls.Add(this.tb_CMD_DIA_DRIFT_TIME);
			this.tabPage6.Controls.Add(this.tb_CMD_DIA_DRIFT_RANGE);
			this.tabPage6.Controls.Add(this.label49);
			this.tabPage6.Controls.Add(this.label24);
			this.tabPage6.Controls.Add(this.tb_CMD_DIA_DRIFT_THRESH);
			this.tabPage6.Controls.Add(this.cb_CMD_DIA_DRIFT);
			this.tabPage6.Controls.Add(this.label36);
			this.tabPage6.Location = new Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Padding = new Padding(3);
			this.tabPage6.Size = new Size(334, 206);
			this.tabPage6.TabIndex = 1;
			this.tabPage6.Text = " Drift ";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// lb_CMD_DIA_DRIFT_THRESH_Weight
			// 
			this.lb_CMD_DIA_DRIFT_THRESH_Weight.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_DIA_DRIFT_THRESH_Weight.Location = new Point(124, 121);
			this.lb_CMD_DIA_DRIFT_THRESH_Weight.Name = "lb_CMD_DIA_DRIFT_THRESH_Weight";
			this.lb_CMD_DIA_DRIFT_THRESH_Weight.Size = new Size(93, 16);
			this.lb_CMD_DIA_DRIFT_THRESH_Weight.TabIndex = 95;
			this.lb_CMD_DIA_DRIFT_THRESH_Weight.Text = "xxxxx.x lb";
			// 
			// lb_CMD_DIA_DRIFT_RANGE_Weight
			// 
			this.lb_CMD_DIA_DRIFT_RANGE_Weight.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_DIA_DRIFT_RANGE_Weight.Location = new Point(124, 74);
			this.lb_CMD_DIA_DRIFT_RANGE_Weight.Name = "lb_CMD_DIA_DRIFT_RANGE_Weight";
			this.lb_CMD_DIA_DRIFT_RANGE_Weight.Size = new Size(93, 16);
			this.lb_CMD_DIA_DRIFT_RANGE_Weight.TabIndex = 94;
			this.lb_CMD_DIA_DRIFT_RANGE_Weight.Text = "xxxxx.x lb";
			// 
			// label6
			// 
			this.label6.Font = new Font("Tahoma", 8.25f);
			this.label6.Location = new Point(9, 6);
			this.label6.Name = "label6";
			this.label6.Size = new Size(321, 16);
			this.label6.TabIndex = 93;
			this.label6.Text = "Values are expressed in percent of Scale Capacity";
			// 
			// tb_CMD_DIA_DRIFT_TIME
			// 
			this.tb_CMD_DIA_DRIFT_TIME.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_DRIFT_TIME.Location = new Point(20, 167);
			this.tb_CMD_DIA_DRIFT_TIME.Name = "tb_CMD_DIA_DRIFT_TIME";
			this.tb_CMD_DIA_DRIFT_TIME.Size = new Size(93, 21);
			this.tb_CMD_DIA_DRIFT_TIME.TabIndex = 92;
			this.tb_CMD_DIA_DRIFT_TIME.TextChanged += new EventHandler(this.tb_CMD_DIA_DRIFT_TIME_TextChanged);
			this.tb_CMD_DIA_DRIFT_TIME.Leave += new EventHandler(this.tb_CMD_DIA_DRIFT_TIME_Leave);
			// 
			// tb_CMD_DIA_DRIFT_RANGE
			// 
			this.tb_CMD_DIA_DRIFT_RANGE.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_DRIFT_RANGE.Location = new Point(20, 70);
			this.tb_CMD_DIA_DRIFT_RANGE.Name = "tb_CMD_DIA_DRIFT_RANGE";
			this.tb_CMD_DIA_DRIFT_RANGE.Size = new Size(93, 21);
			this.tb_CMD_DIA_DRIFT_RANGE.TabIndex = 87;
			this.tb_CMD_DIA_DRIFT_RANGE.TextChanged += new EventHandler(this.tb_CMD_DIA_DRIFT_RANGE_TextChanged);
			this.tb_CMD_DIA_DRIFT_RANGE.Leave += new EventHandler(this.tb_CMD_DIA_DRIFT_RANGE_Leave);
			// 
			// label49
			// 
			this.label49.Font = new Font("Tahoma", 8.25f);
			this.label49.Location = new Point(20, 150);
			this.label49.Name = "label49";
			this.label49.Size = new Size(93, 16);
			this.label49.TabIndex = 91;
			this.label49.Text = "Time (seconds)";
			// 
			// label24
			// 
			this.label24.Font = new Font("Tahoma", 8.25f);
			this.label24.Location = new Point(20, 53);
			this.label24.Name = "label24";
			this.label24.Size = new Size(93, 16);
			this.label24.TabIndex = 86;
			this.label24.Text = "Range (%)";
			// 
			// tb_CMD_DIA_DRIFT_THRESH
			// 
			this.tb_CMD_DIA_DRIFT_THRESH.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_DRIFT_THRESH.Location = new Point(20, 117);
			this.tb_CMD_DIA_DRIFT_THRESH.Name = "tb_CMD_DIA_DRIFT_THRESH";
			this.tb_CMD_DIA_DRIFT_THRESH.Size = new Size(93, 21);
			this.tb_CMD_DIA_DRIFT_THRESH.TabIndex = 90;
			this.tb_CMD_DIA_DRIFT_THRESH.TextChanged += new EventHandler(this.tb_CMD_DIA_DRIFT_THRESH_TextChanged);
			this.tb_CMD_DIA_DRIFT_THRESH.Leave += new EventHandler(this.tb_CMD_DIA_DRIFT_THRESH_Leave);
			// 
			// cb_CMD_DIA_DRIFT
			// 
			this.cb_CMD_DIA_DRIFT.AutoSize = true;
			this.cb_CMD_DIA_DRIFT.Font = new Font("Tahoma", 8.25f);
			this.cb_CMD_DIA_DRIFT.Location = new Point(20, 29);
			this.cb_CMD_DIA_DRIFT.Name = "cb_CMD_DIA_DRIFT";
			this.cb_CMD_DIA_DRIFT.Size = new Size(58, 17);
			this.cb_CMD_DIA_DRIFT.TabIndex = 88;
			this.cb_CMD_DIA_DRIFT.Text = "Enable";
			this.cb_CMD_DIA_DRIFT.UseVisualStyleBackColor = true;
			this.cb_CMD_DIA_DRIFT.CheckedChanged += new EventHandler(this.cb_CMD_DIA_DRIFT_CheckedChanged);
			// 
			// label36
			// 
			this.label36.Font = new Font("Tahoma", 8.25f);
			this.label36.Location = new Point(20, 100);
			this.label36.Name = "label36";
			this.label36.Size = new Size(93, 16);
			this.label36.TabIndex = 89;
			this.label36.Text = "Threshold (%)";
			// 
			// tabPage12
			// 
			this.tabPage12.BorderStyle = BorderStyle.FixedSingle;
			this.tabPage12.Controls.Add(this.lb_CMD_DIA_ZREF_THRESH_Weight);
			this.tabPage12.Controls.Add(this.lb_CMD_DIA_ZREF_RANGE_Weight);
			this.tabPage12.Controls.Add(this.label10);
			this.tabPage12.Controls.Add(this.tb_CMD_DIA_ZREF_TIME);
			this.tabPage12.Controls.Add(this.label50);
			this.tabPage12.Controls.Add(this.tb_CMD_DIA_ZREF_RANGE);
			this.tabPage12.Controls.Add(this.tb_CMD_DIA_ZREF_THRESH);
			this.tabPage12.Controls.Add(this.label52);
			this.tabPage12.Controls.Add(this.label51);
			this.tabPage12.Controls.Add(this.cb_CMD_DIA_ZREF);
			this.tabPage12.Location = new Point(4, 22);
			this.tabPage12.Name = "tabPage12";
			this.tabPage12.Padding = new Padding(3);
			this.tabPage12.Size = new Size(334, 206);
			this.tabPage12.TabIndex = 2;
			this.tabPage12.Text = " Zero Reference ";
			this.tabPage12.UseVisualStyleBackColor = true;
			// 
			// lb_CMD_DIA_ZREF_THRESH_Weight
			// 
			this.lb_CMD_DIA_ZREF_THRESH_Weight.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_DIA_ZREF_THRESH_Weight.Location = new Point(124, 121);
			this.lb_CMD_DIA_ZREF_THRESH_Weight.Name = "lb_CMD_DIA_ZREF_THRESH_Weight";
			this.lb_CMD_DIA_ZREF_THRESH_Weight.Size = new Size(93, 16);
			this.lb_CMD_DIA_ZREF_THRESH_Weight.TabIndex = 103;
			this.lb_CMD_DIA_ZREF_THRESH_Weight.Text = "xxxxx.x lb";
			// 
			// lb_CMD_DIA_ZREF_RANGE_Weight
			// 
			this.lb_CMD_DIA_ZREF_RANGE_Weight.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_DIA_ZREF_RANGE_Weight.Location = new Point(124, 74);
			this.lb_CMD_DIA_ZREF_RANGE_Weight.Name = "lb_CMD_DIA_ZREF_RANGE_Weight";
			this.lb_CMD_DIA_ZREF_RANGE_Weight.Size = new Size(93, 16);
			this.lb_CMD_DIA_ZREF_RANGE_Weight.TabIndex = 102;
			this.lb_CMD_DIA_ZREF_RANGE_Weight.Text = "xxxxx.x lb";
			// 
			// label10
			// 
			this.label10.Font = new Font("Tahoma", 8.25f);
			this.label10.Location = new Point(9, 6);
			this.label10.Name = "label10";
			this.label10.Size = new Size(297, 16);
			this.label10.TabIndex = 101;
			this.label10.Text = "Values are expressed in percent of Scale Capacity";
			// 
			// tb_CMD_DIA_ZREF_TIME
			// 
			this.tb_CMD_DIA_ZREF_TIME.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_ZREF_TIME.Location = new Point(20, 167);
			this.tb_CMD_DIA_ZREF_TIME.Name = "tb_CMD_DIA_ZREF_TIME";
			this.tb_CMD_DIA_ZREF_TIME.Size = new Size(93, 21);
			this.tb_CMD_DIA_ZREF_TIME.TabIndex = 100;
			this.tb_CMD_DIA_ZREF_TIME.TextChanged += new EventHandler(this.tb_CMD_DIA_ZREF_TIME_TextChanged);
			this.tb_CMD_DIA_ZREF_TIME.Leave += new EventHandler(this.tb_CMD_DIA_ZREF_TIME_Leave);
			// 
			// label50
			// 
			this.label50.Font = new Font("Tahoma", 8.25f);
			this.label50.Location = new Point(20, 150);
			this.label50.Name = "label50";
			this.label50.Size = new Size(93, 16);
			this.label50.TabIndex = 99;
			this.label50.Text = "Time (seconds)";
			// 
			// tb_CMD_DIA_ZREF_RANGE
			// 
			this.tb_CMD_DIA_ZREF_RANGE.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_ZREF_RANGE.Location = new Point(20, 70);
			this.tb_CMD_DIA_ZREF_RANGE.Name = "tb_CMD_DIA_ZREF_RANGE";
			this.tb_CMD_DIA_ZREF_RANGE.Size = new Size(93, 21);
			this.tb_CMD_DIA_ZREF_RANGE.TabIndex = 95;
			this.tb_CMD_DIA_ZREF_RANGE.TextChanged += new EventHandler(this.tb_CMD_DIA_ZREF_RANGE_TextChanged);
			this.tb_CMD_DIA_ZREF_RANGE.Leave += new EventHandler(this.tb_CMD_DIA_ZREF_RANGE_Leave);
			// 
			// tb_CMD_DIA_ZREF_THRESH
			// 
			this.tb_CMD_DIA_ZREF_THRESH.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_ZREF_THRESH.Location = new Point(20, 117);
			this.tb_CMD_DIA_ZREF_THRESH.Name = "tb_CMD_DIA_ZREF_THRESH";
			this.tb_CMD_DIA_ZREF_THRESH.Size = new Size(93, 21);
			this.tb_CMD_DIA_ZREF_THRESH.TabIndex = 98;
			this.tb_CMD_DIA_ZREF_THRESH.TextChanged += new EventHandler(this.tb_CMD_DIA_ZREF_THRESH_TextChanged);
			this.tb_CMD_DIA_ZREF_THRESH.Leave += new EventHandler(this.tb_CMD_DIA_ZREF_THRESH_Leave);
			// 
			// label52
			// 
			this.label52.Font = new Font("Tahoma", 8.25f);
			this.label52.Location = new Point(20, 53);
			this.label52.Name = "label52";
			this.label52.Size = new Size(93, 16);
			this.label52.TabIndex = 94;
			this.label52.Text = "Range (%)";
			// 
			// label51
			// 
			this.label51.Font = new Font("Tahoma", 8.25f);
			this.label51.Location = new Point(20, 100);
			this.label51.Name = "label51";
			this.label51.Size = new Size(93, 16);
			this.label51.TabIndex = 97;
			this.label51.Text = "Threshold (%)";
			// 
			// cb_CMD_DIA_ZREF
			// 
			this.cb_CMD_DIA_ZREF.AutoSize = true;
			this.cb_CMD_DIA_ZREF.Font = new Font("Tahoma", 8.25f);
			this.cb_CMD_DIA_ZREF.Location = new Point(20, 29);
			this.cb_CMD_DIA_ZREF.Name = "cb_CMD_DIA_ZREF";
			this.cb_CMD_DIA_ZREF.Size = new Size(58, 17);
			this.cb_CMD_DIA_ZREF.TabIndex = 96;
			this.cb_CMD_DIA_ZREF.Text = "Enable";
			this.cb_CMD_DIA_ZREF.UseVisualStyleBackColor = true;
			this.cb_CMD_DIA_ZREF.CheckedChanged += new EventHandler(this.cb_CMD_DIA_ZREF_CheckedChanged);
			// 
			// tabPage13
			// 
			this.tabPage13.BorderStyle = BorderStyle.FixedSingle;
			this.tabPage13.Controls.Add(this.lb_CMD_DIA_UNBAL_THRESH_Weight);
			this.tabPage13.Controls.Add(this.lb_CMD_DIA_UNBAL_RANGE_Weight);
			this.tabPage13.Controls.Add(this.label15);
			this.tabPage13.Controls.Add(this.tb_CMD_DIA_UNBAL_THRESH);
			this.tabPage13.Controls.Add(this.tb_CMD_DIA_UNBAL_RANGE);
			this.tabPage13.Controls.Add(this.label54);
			this.tabPage13.Controls.Add(this.label59);
			this.tabPage13.Controls.Add(this.cb_CMD_DIA_UNBAL);
			this.tabPage13.Location = new Point(4, 22);
			this.tabPage13.Name = "tabPage13";
			this.tabPage13.Padding = new Padding(3);
			this.tabPage13.Size = new Size(334, 206);
			this.tabPage13.TabIndex = 3;
			this.tabPage13.Text = " Balance ";
			this.tabPage13.UseVisualStyleBackColor = true;
			// 
			// lb_CMD_DIA_UNBAL_THRESH_Weight
			// 
			this.lb_CMD_DIA_UNBAL_THRESH_Weight.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_DIA_UNBAL_THRESH_Weight.Location = new Point(124, 121);
			this.lb_CMD_DIA_UNBAL_THRESH_Weight.Name = "lb_CMD_DIA_UNBAL_THRESH_Weight";
			this.lb_CMD_DIA_UNBAL_THRESH_Weight.Size = new Size(93, 16);
			this.lb_CMD_DIA_UNBAL_THRESH_Weight.TabIndex = 97;
			this.lb_CMD_DIA_UNBAL_THRESH_Weight.Text = "xxxxx.x lb";
			// 
			// lb_CMD_DIA_UNBAL_RANGE_Weight
			// 
			this.lb_CMD_DIA_UNBAL_RANGE_Weight.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_DIA_UNBAL_RANGE_Weight.Location = new Point(124, 74);
			this.lb_CMD_DIA_UNBAL_RANGE_Weight.Name = "lb_CMD_DIA_UNBAL_RANGE_Weight";
			this.lb_CMD_DIA_UNBAL_RANGE_Weight.Size = new Size(93, 16);
			this.lb_CMD_DIA_UNBAL_RANGE_Weight.TabIndex = 96;
			this.lb_CMD_DIA_UNBAL_RANGE_Weight.Text = "xxxxx.x lb";
			// 
			// label15
			// 
			this.label15.Font = new Font("Tahoma", 8.25f);
			this.label15.Location = new Point(9, 6);
			this.label15.Name = "label15";
			this.label15.Size = new Size(274, 16);
			this.label15.TabIndex = 94;
			this.label15.Text = "Values are expressed in percent of Scale Capacity";
			// 
			// tb_CMD_DIA_UNBAL_THRESH
			// 
			this.tb_CMD_DIA_UNBAL_THRESH.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_UNBAL_THRESH.Location = new Point(20, 117);
			this.tb_CMD_DIA_UNBAL_THRESH.Name = "tb_CMD_DIA_UNBAL_THRESH";
			this.tb_CMD_DIA_UNBAL_THRESH.Size = new Size(93, 21);
			this.tb_CMD_DIA_UNBAL_THRESH.TabIndex = 90;
			this.tb_CMD_DIA_UNBAL_THRESH.TextChanged += new EventHandler(this.tb_CMD_DIA_UNBAL_THRESH_TextChanged);
			this.tb_CMD_DIA_UNBAL_THRESH.Leave += new EventHandler(this.tb_CMD_DIA_UNBAL_THRESH_Leave);
			// 
			// tb_CMD_DIA_UNBAL_RANGE
			// 
			this.tb_CMD_DIA_UNBAL_RANGE.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_UNBAL_RANGE.Location = new Point(20, 70);
			this.tb_CMD_DIA_UNBAL_RANGE.Name = "tb_CMD_DIA_UNBAL_RANGE";
			this.tb_CMD_DIA_UNBAL_RANGE.Size = new Size(93, 21);
			this.tb_CMD_DIA_UNBAL_RANGE.TabIndex = 87;
			this.tb_CMD_DIA_UNBAL_RANGE.TextChanged += new EventHandler(this.tb_CMD_DIA_UNBAL_RANGE_TextChanged);
			this.tb_CMD_DIA_UNBAL_RANGE.Leave += new EventHandler(this.tb_CMD_DIA_UNBAL_RANGE_Leave);
			// 
			// label54
			// 
			this.label54.Font = new Font("Tahoma", 8.25f);
			this.label54.Location = new Point(20, 100);
			this.label54.Name = "label54";
			this.label54.Size = new Size(93, 16);
			this.label54.TabIndex = 89;
			this.label54.Text = "Threshold (%)";
			// 
			// label59
			// 
			this.label59.Font = new Font("Tahoma", 8.25f);
			this.label59.Location = new Point(20, 53);
			this.label59.Name = "label59";
			this.label59.Size = new Size(93, 16);
			this.label59.TabIndex = 86;
			this.label59.Text = "Range (%)";
			// 
			// cb_CMD_DIA_UNBAL
			// 
			this.cb_CMD_DIA_UNBAL.AutoSize = true;
			this.cb_CMD_DIA_UNBAL.Font = new Font("Tahoma", 8.25f);
			this.cb_CMD_DIA_UNBAL.Location = new Point(20, 29);
			this.cb_CMD_DIA_UNBAL.Name = "cb_CMD_DIA_UNBAL";
			this.cb_CMD_DIA_UNBAL.Size = new Size(58, 17);
			this.cb_CMD_DIA_UNBAL.TabIndex = 88;
			this.cb_CMD_DIA_UNBAL.Text = "Enable";
			this.cb_CMD_DIA_UNBAL.UseVisualStyleBackColor = true;
			this.cb_CMD_DIA_UNBAL.CheckedChanged += new EventHandler(this.cb_CMD_DIA_UNBAL_CheckedChanged);
			// 
			// tabPage14
			// 
			this.tabPage14.BorderStyle = BorderStyle.FixedSingle;
			this.tabPage14.Controls.Add(this.tb_CMD_DIA_NOISE_TIME);
			this.tabPage14.Controls.Add(this.label53);
			this.tabPage14.Controls.Add(this.tb_CMD_DIA_NOISE_THRESH);
			this.tabPage14.Controls.Add(this.label62);
			this.tabPage14.Controls.Add(this.cb_CMD_DIA_NOISE);
			this.tabPage14.Location = new Point(4, 22);
			this.tabPage14.Name = "tabPage14";
			this.tabPage14.Padding = new Padding(3);
			this.tabPage14.Size = new Size(334, 206);
			this.tabPage14.TabIndex = 4;
			this.tabPage14.Text = " Noise ";
			this.tabPage14.UseVisualStyleBackColor = true;
			// 
			// tb_CMD_DIA_NOISE_TIME
			// 
			this.tb_CMD_DIA_NOISE_TIME.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_NOISE_TIME.Location = new Point(20, 117);
			this.tb_CMD_DIA_NOISE_TIME.Name = "tb_CMD_DIA_NOISE_TIME";
			this.tb_CMD_DIA_NOISE_TIME.Size = new Size(93, 21);
			this.tb_CMD_DIA_NOISE_TIME.TabIndex = 90;
			this.tb_CMD_DIA_NOISE_TIME.TextChanged += new EventHandler(this.tb_CMD_DIA_NOISE_TIME_TextChanged);
			this.tb_CMD_DIA_NOISE_TIME.Leave += new EventHandler(this.tb_CMD_DIA_NOISE_TIME_Leave);
			// 
			// label53
			// 
			this.label53.Font = new Font("Tahoma", 8.25f);
			this.label53.Location = new Point(20, 100);
			this.label53.Name = "label53";
			this.label53.Size = new Size(93, 16);
			this.label53.TabIndex = 89;
			this.label53.Text = "Time (seconds)";
			// 
			// tb_CMD_DIA_NOISE_THRESH
			// 
			this.tb_CMD_DIA_NOISE_THRESH.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_DIA_NOISE_THRESH.Location = new Point(20, 70);
			this.tb_CMD_DIA_NOISE_THRESH.Name = "tb_CMD_DIA_NOISE_THRESH";
			this.tb_CMD_DIA_NOISE_THRESH.Size = new Size(93, 21);
			this.tb_CMD_DIA_NOISE_THRESH.TabIndex = 87;
			this.tb_CMD_DIA_NOISE_THRESH.TextChanged += new EventHandler(this.tb_CMD_DIA_NOISE_THRESH_TextChanged);
			this.tb_CMD_DIA_NOISE_THRESH.Leave += new EventHandler(this.tb_CMD_DIA_NOISE_THRESH_Leave);
			// 
			// label62
			// 
			this.label62.Font = new Font("Tahoma", 8.25f);
			this.label62.Location = new Point(20, 53);
			this.label62.Name = "label62";
			this.label62.Size = new Size(93, 16);
			this.label62.TabIndex = 86;
			this.label62.Text = "Threshold (uV)";
			// 
			// cb_CMD_DIA_NOISE
			// 
			this.cb_CMD_DIA_NOISE.AutoSize = true;
			this.cb_CMD_DIA_NOISE.Font = new Font("Tahoma", 8.25f);
			this.cb_CMD_DIA_NOISE.Location = new Point(20, 29);
			this.cb_CMD_DIA_NOISE.Name = "cb_CMD_DIA_NOISE";
			this.cb_CMD_DIA_NOISE.Size = new Size(58, 17);
			this.cb_CMD_DIA_NOISE.TabIndex = 88;
			this.cb_CMD_DIA_NOISE.Text = "Enable";
			this.cb_CMD_DIA_NOISE.UseVisualStyleBackColor = true;
			this.cb_CMD_DIA_NOISE.CheckedChanged += new EventHandler(this.cb_CMD_DIA_NOISE_CheckedChanged);
			// 
			// panel3
			// 
			this.panel3.BackColor = Color.Gainsboro;
			this.panel3.BorderStyle = BorderStyle.FixedSingle;
			this.panel3.Location = new Point(21, 20);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(357, 245);
			this.panel3.TabIndex = 104;
			// 
			// tabPage10
			// 
			this.tabPage10.Controls.Add(this.panel25);
			this.tabPage10.Controls.Add(this.panel21);
			this.tabPage10.Controls.Add(this.panel17);
			this.tabPage10.Location = new Point(4, 22);
			this.tabPage10.Name = "tabPage10";
			this.tabPage10.Padding = new Padding(3);
			this.tabPage10.Size = new Size(626, 431);
			this.tabPage10.TabIndex = 7;
			this.tabPage10.Text = "Communications";
			this.tabPage10.UseVisualStyleBackColor = true;
			// 
			// panel25
			// 
			this.panel25.BorderStyle = BorderStyle.FixedSingle;
			this.panel25.Controls.Add(this.label74);
			this.panel25.Controls.Add(this.label30);
			this.panel25.Controls.Add(this.lb_CMD_SC_SPFMT);
			this.panel25.Controls.Add(this.lb_CMD_SC_PRNDEST2);
			this.panel25.Controls.Add(this.panel27);
			this.panel25.Controls.Add(this.label75);
			this.panel25.Controls.Add(this.lb_CMD_SC_GFMT);
			this.panel25.Controls.Add(this.lb_CMD_SC_PRNDEST);
			this.panel25.Controls.Add(this.label72);
			this.panel25.Controls.Add(this.label73);
			this.panel25.Controls.Add(this.lb_CMD_SC_NFMT);
			this.panel25.Location = new Point(19, 17);
			this.panel25.Name = "panel25";
			this.panel25.Size = new Size(509, 141);
			this.panel25.TabIndex = 100;
			// 
			// label74
			// 
			this.label74.BackColor = Color.Transparent;
			this.label74.Font = new Font("Tahoma", 8.25f);
			this.label74.ImeMode = ImeMode.NoControl;
			this.label74.Location = new Point(273, 31);
			this.label74.Name = "label74";
			this.label74.Size = new Size(92, 16);
			this.label74.TabIndex = 14;
			this.label74.Text = "Destination 1";
			// 
			// label30
			// 
			this.label30.BackColor = Color.Transparent;
			this.label30.Font = new Font("Tahoma", 8.25f);
			this.label30.ImeMode = ImeMode.NoControl;
			this.label30.Location = new Point(184, 31);
			this.label30.Name = "label30";
			this.label30.Size = new Size(88, 16);
			this.label30.TabIndex = 94;
			this.label30.Text = "Setpoint Format";
			// 
			// lb_CMD_SC_SPFMT
			// 
			this.lb_CMD_SC_SPFMT.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_SPFMT.Location = new Point(186, 48);
			this.lb_CMD_SC_SPFMT.Name = "lb_CMD_SC_SPFMT";
			this.lb_CMD_SC_SPFMT.Size = new Size(75, 82);
			this.lb_CMD_SC_SPFMT.TabIndex = 95;
			this.lb_CMD_SC_SPFMT.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_SPFMT_SelectedIndexChanged);
			// 
			// lb_CMD_SC_PRNDEST2
			// 
			this.lb_CMD_SC_PRNDEST2.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_PRNDEST2.Location = new Point(390, 48);
			this.lb_CMD_SC_PRNDEST2.Name = "lb_CMD_SC_PRNDEST2";
			this.lb_CMD_SC_PRNDEST2.Size = new Size(105, 82);
			this.lb_CMD_SC_PRNDEST2.TabIndex = 17;
			this.lb_CMD_SC_PRNDEST2.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_PRNDEST2_SelectedIndexChanged);
			// 
			// panel27
			// 
			this.panel27.BackColor = Color.Gainsboro;
			this.panel27.Controls.Add(this.label98);
			this.panel27.Location = new Point(0, 0);
			this.panel27.Name = "panel27";
			this.panel27.Size = new Size(508, 22);
			this.panel27.TabIndex = 93;
			// 
			// label98
			// 
			this.label98.BackColor = Color.Transparent;
			this.label98.Font = new Font("Tahoma", 10f);
			this.label98.ImeMode = ImeMode.NoControl;
			this.label98.Location = new Point(7, 0);
			this.label98.Name = "label98";
			this.label98.Size = new Size(109, 20);
			this.label98.TabIndex = 52;
			this.label98.Text = "Demand";
			this.label98.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label75
			// 
			this.label75.BackColor = Color.Transparent;
			this.label75.Font = new Font("Tahoma", 8.25f);
			this.label75.ImeMode = ImeMode.NoControl;
			this.label75.Location = new Point(390, 31);
			this.label75.Name = "label75";
			this.label75.Size = new Size(92, 16);
			this.label75.TabIndex = 16;
			this.label75.Text = "Destination 2";
			// 
			// lb_CMD_SC_GFMT
			// 
			this.lb_CMD_SC_GFMT.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_GFMT.Location = new Point(12, 48);
			this.lb_CMD_SC_GFMT.Name = "lb_CMD_SC_GFMT";
			this.lb_CMD_SC_GFMT.Size = new Size(75, 82);
			this.lb_CMD_SC_GFMT.TabIndex = 11;
			this.lb_CMD_SC_GFMT.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_GFMT_SelectedIndexChanged);
			// 
			// lb_CMD_SC_PRNDEST
			// 
			this.lb_CMD_SC_PRNDEST.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_PRNDEST.Location = new Point(273, 48);
			this.lb_CMD_SC_PRNDEST.Name = "lb_CMD_SC_PRNDEST";
			this.lb_CMD_SC_PRNDEST.Size = new Size(105, 82);
			this.lb_CMD_SC_PRNDEST.TabIndex = 15;
			this.lb_CMD_SC_PRNDEST.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_PRNDEST_SelectedIndexChanged);
			// 
			// label72
			// 
			this.label72.BackColor = Color.Transparent;
			this.label72.Font = new Font("Tahoma", 8.25f);
			this.label72.ImeMode = ImeMode.NoControl;
			this.label72.Location = new Point(10, 31);
			this.label72.Name = "label72";
			this.label72.Size = new Size(76, 16);
			this.label72.TabIndex = 10;
			this.label72.Text = "Gross Format";
			// 
			// label73
			// 
			this.label73.BackColor = Color.Transparent;
			this.label73.Font = new Font("Tahoma", 8.25f);
			this.label73.ImeMode = ImeMode.NoControl;
			this.label73.Location = new Point(99, 31);
			this.label73.Name = "label73";
			this.label73.Size = new Size(74, 16);
			this.label73.TabIndex = 12;
			this.label73.Text = "Net Format";
			// 
			// lb_CMD_SC_NFMT
			// 
			this.lb_CMD_SC_NFMT.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_NFMT.Location = new Point(99, 48);
			this.lb_CMD_SC_NFMT.Name = "lb_CMD_SC_NFMT";
			this.lb_CMD_SC_NFMT.Size = new Size(75, 82);
			this.lb_CMD_SC_NFMT.TabIndex = 13;
			this.lb_CMD_SC_NFMT.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_NFMT_SelectedIndexChanged);
			// 
			// panel21
			// 
			this.panel21.BorderStyle = BorderStyle.FixedSingle;
			this.panel21.Controls.Add(this.lb_CMD_SC_STREAM2);
			this.panel21.Controls.Add(this.panel23);
			this.panel21.Controls.Add(this.label76);
			this.panel21.Controls.Add(this.lb_CMD_SC_STREAM);
			this.panel21.Controls.Add(this.label77);
			this.panel21.Controls.Add(this.lb_CMD_SC_SFMT);
			this.panel21.Controls.Add(this.label79);
			this.panel21.Location = new Point(18, 182);
			this.panel21.Name = "panel21";
			this.panel21.Size = new Size(335, 141);
			this.panel21.TabIndex = 98;
			// 
			// lb_CMD_SC_STREAM2
			// 
			this.lb_CMD_SC_STREAM2.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_STREAM2.Location = new Point(215, 49);
			this.lb_CMD_SC_STREAM2.Name = "lb_CMD_SC_STREAM2";
			this.lb_CMD_SC_STREAM2.Size = new Size(105, 82);
			this.lb_CMD_SC_STREAM2.TabIndex = 17;
			this.lb_CMD_SC_STREAM2.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_STREAM2_SelectedIndexChanged);
			// 
			// panel23
			// 
			this.panel23.BackColor = Color.Gainsboro;
			this.panel23.Controls.Add(this.label102);
			this.panel23.Location = new Point(0, 0);
			this.panel23.Name = "panel23";
			this.panel23.Size = new Size(334, 22);
			this.panel23.TabIndex = 93;
			// 
			// label102
			// 
			this.label102.BackColor = Color.Transparent;
			this.label102.Font = new Font("Tahoma", 10f);
			this.label102.ImeMode = ImeMode.NoControl;
			this.label102.Location = new Point(7, 0);
			this.label102.Name = "label102";
			this.label102.Size = new Size(109, 20);
			this.label102.TabIndex = 52;
			this.label102.Text = "Stream";
			this.label102.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label76
			// 
			this.label76.BackColor = Color.Transparent;
			this.label76.Font = new Font("Tahoma", 8.25f);
			this.label76.ImeMode = ImeMode.NoControl;
			this.label76.Location = new Point(214, 32);
			this.label76.Name = "label76";
			this.label76.Size = new Size(92, 16);
			this.label76.TabIndex = 16;
			this.label76.Text = "Destination 2";
			// 
			// lb_CMD_SC_STREAM
			// 
			this.lb_CMD_SC_STREAM.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_STREAM.Location = new Point(98, 49);
			this.lb_CMD_SC_STREAM.Name = "lb_CMD_SC_STREAM";
			this.lb_CMD_SC_STREAM.Size = new Size(105, 82);
			this.lb_CMD_SC_STREAM.TabIndex = 15;
			this.lb_CMD_SC_STREAM.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_STREAM_SelectedIndexChanged);
			// 
			// label77
			// 
			this.label77.BackColor = Color.Transparent;
			this.label77.Font = new Font("Tahoma", 8.25f);
			this.label77.ImeMode = ImeMode.NoControl;
			this.label77.Location = new Point(98, 32);
			this.label77.Name = "label77";
			this.label77.Size = new Size(92, 16);
			this.label77.TabIndex = 14;
			this.label77.Text = "Destination 1";
			// 
			// lb_CMD_SC_SFMT
			// 
			this.lb_CMD_SC_SFMT.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_SFMT.Location = new Point(11, 49);
			this.lb_CMD_SC_SFMT.Name = "lb_CMD_SC_SFMT";
			this.lb_CMD_SC_SFMT.Size = new Size(75, 82);
			this.lb_CMD_SC_SFMT.TabIndex = 11;
			this.lb_CMD_SC_SFMT.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_SFMT_SelectedIndexChanged);
			// 
			// label79
			// 
			this.label79.BackColor = Color.Transparent;
			this.label79.Font = new Font("Tahoma", 8.25f);
			this.label79.ImeMode = ImeMode.NoControl;
			this.label79.Location = new Point(9, 32);
			this.label79.Name = "label79";
			this.label79.Size = new Size(92, 16);
			this.label79.TabIndex = 10;
			this.label79.Text = "Stream Format";
			// 
			// panel17
			// 
			this.panel17.BorderStyle = BorderStyle.FixedSingle;
			this.panel17.Controls.Add(this.lb_CMD_SC_PFMT);
			this.panel17.Controls.Add(this.label81);
			this.panel17.Controls.Add(this.panel19);
			this.panel17.Location = new Point(428, 182);
			this.panel17.Name = "panel17";
			this.panel17.Size = new Size(100, 141);
			this.panel17.TabIndex = 97;
			// 
			// lb_CMD_SC_PFMT
			// 
			this.lb_CMD_SC_PFMT.Font = new Font("Tahoma", 8.25f);
			this.lb_CMD_SC_PFMT.Location = new Point(11, 48);
			this.lb_CMD_SC_PFMT.Name = "lb_CMD_SC_PFMT";
			this.lb_CMD_SC_PFMT.Size = new Size(75, 82);
			this.lb_CMD_SC_PFMT.TabIndex = 11;
			this.lb_CMD_SC_PFMT.SelectedIndexChanged += new EventHandler(this.lb_CMD_SC_PFMT_SelectedIndexChanged);
			// 
			// label81
			// 
			this.label81.BackColor = Color.Transparent;
			this.label81.Font = new Font("Tahoma", 8.25f);
			this.label81.ImeMode = ImeMode.NoControl;
			this.label81.Location = new Point(12, 31);
			this.label81.Name = "label81";
			this.label81.Size = new Size(87, 16);
			this.label81.TabIndex = 10;
			this.label81.Text = "Poll Format";
			// 
			// panel19
			// 
			this.panel19.BackColor = Color.Gainsboro;
			this.panel19.Controls.Add(this.label101);
			this.panel19.Location = new Point(0, 0);
			this.panel19.Name = "panel19";
			this.panel19.Size = new Size(99, 22);
			this.panel19.TabIndex = 93;
			// 
			// label101
			// 
			this.label101.BackColor = Color.Transparent;
			this.label101.Font = new Font("Tahoma", 10f);
			this.label101.ImeMode = ImeMode.NoControl;
			this.label101.Location = new Point(7, 0);
			this.label101.Name = "label101";
			this.label101.Size = new Size(75, 20);
			this.label101.TabIndex = 52;
			this.label101.Text = "Polling";
			this.label101.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tabPage8
			// 
			this.tabPage8.Controls.Add(this.tb_SampleValues);
			this.tabPage8.Controls.Add(this.linearPanel);
			this.tabPage8.Controls.Add(this.cb_CMD_SC_CALTYPE);
			this.tabPage8.Controls.Add(this.label25);
			this.tabPage8.Controls.Add(this.wVal);
			this.tabPage8.Controls.Add(this.label40);
			this.tabPage8.Controls.Add(this.wSpan);
			this.tabPage8.Controls.Add(this.label39);
			this.tabPage8.Controls.Add(this.wZero);
			this.tabPage8.Controls.Add(this.label38);
			this.tabPage8.Controls.Add(this.lbl_Sample);
			this.tabPage8.Location = new Point(4, 22);
			this.tabPage8.Name = "tabPage8";
			this.tabPage8.Size = new Size(626, 431);
			this.tabPage8.TabIndex = 3;
			this.tabPage8.Text = "Calibration";
			this.tabPage8.UseVisualStyleBackColor = true;
			// 
			// tb_SampleValues
			// 
			this.tb_SampleValues.BorderStyle = BorderStyle.FixedSingle;
			this.tb_SampleValues.Location = new Point(26, 295);
			this.tb_SampleValues.Multiline = true;
			this.tb_SampleValues.Name = "tb_SampleValues";
			this.tb_SampleValues.ReadOnly = true;
			this.tb_SampleValues.ScrollBars = ScrollBars.Both;
			this.tb_SampleValues.Size = new Size(355, 127);
			this.tb_SampleValues.TabIndex = 72;
			this.tb_SampleValues.WordWrap = false;
			// 
			// linearPanel
			// 
			this.linearPanel.Controls.Add(this.linWeight5);
			this.linearPanel.Controls.Add(this.linWeight1);
			this.linearPanel.Controls.Add(this.linCount5);
			this.linearPanel.Controls.Add(this.label43);
			this.linearPanel.Controls.Add(this.label7);
			this.linearPanel.Controls.Add(this.label44);
			this.linearPanel.Controls.Add(this.label42);
			this.linearPanel.Controls.Add(this.label45);
			this.linearPanel.Controls.Add(this.label46);
			this.linearPanel.Controls.Add(this.label47);
			this.linearPanel.Controls.Add(this.linWeight4);
			this.linearPanel.Controls.Add(this.label48);
			this.linearPanel.Controls.Add(this.linCount4);
			this.linearPanel.Controls.Add(this.linCount1);
			this.linearPanel.Controls.Add(this.linWeight3);
			this.linearPanel.Controls.Add(this.linCount2);
			this.linearPanel.Controls.Add(this.linCount3);
			this.linearPanel.Controls.Add(this.linWeight2);
			this.linearPanel.Location = new Point(24, 99);
			this.linearPanel.Name = "linearPanel";
			this.linearPanel.Size = new Size(358, 172);
			this.linearPanel.TabIndex = 71;
			this.linearPanel.TabStop = false;
			this.linearPanel.Text = "Linear Calibration Values";
			// 
			// linWeight5
			// 
			this.linWeight5.Location = new Point(128, 139);
			this.linWeight5.Name = "linWeight5";
			this.linWeight5.ReadOnly = true;
			this.linWeight5.Size = new Size(96, 21);
			this.linWeight5.TabIndex = 52;
			// 
			// linWeight1
			// 
			this.linWeight1.Location = new Point(128, 43);
			this.linWeight1.Name = "linWeight1";
			this.linWeight1.ReadOnly = true;
			this.linWeight1.Size = new Size(96, 21);
			this.linWeight1.TabIndex = 39;
			// 
			// linCount5
			// 
			this.linCount5.Location = new Point(240, 139);
			this.linCount5.Name = "linCount5";
			this.linCount5.ReadOnly = true;
			this.linCount5.Size = new Size(96, 21);
			this.linCount5.TabIndex = 51;
			// 
			// label43
			// 
			this.label43.BackColor = Color.Transparent;
			this.label43.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label43.Location = new Point(128, 22);
			this.label43.Name = "label43";
			this.label43.Size = new Size(48, 16);
			this.label43.TabIndex = 32;
			this.label43.Text = "Weight";
			// 
			// label7
			// 
			this.label7.BackColor = Color.Transparent;
			this.label7.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label7.Location = new Point(16, 139);
			this.label7.Name = "label7";
			this.label7.Size = new Size(48, 16);
			this.label7.TabIndex = 50;
			this.label7.Text = "5";
			this.label7.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label44
			// 
			this.label44.BackColor = Color.Transparent;
			this.label44.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label44.Location = new Point(240, 22);
			this.label44.Name = "label44";
			this.label44.Size = new Size(48, 16);
			this.label44.TabIndex = 33;
			this.label44.Text = "Counts";
			// 
			// label42
			// 
			this.label42.BackColor = Color.Transparent;
			this.label42.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label42.Location = new Point(20, 22);
			this.label42.Name = "label42";
			this.label42.Size = new Size(48, 16);
			this.label42.TabIndex = 31;
			this.label42.Text = "Point";
			// 
			// label45
			// 
			this.label45.BackColor = Color.Transparent;
			this.label45.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label45.Location = new Point(16, 43);
			this.label45.Name = "label45";
			this.label45.Size = new Size(48, 16);
			this.label45.TabIndex = 34;
			this.label45.Text = "1";
			this.label45.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label46
			// 
			this.label46.BackColor = Color.Transparent;
			this.label46.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label46.Location = new Point(16, 67);
			this.label46.Name = "label46";
			this.label46.Size = new Size(48, 16);
			this.label46.TabIndex = 35;
			this.label46.Text = "2";
			this.label46.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label47
			// 
			this.label47.BackColor = Color.Transparent;
			this.label47.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label47.Location = new Point(16, 91);
			this.label47.Name = "label47";
			this.label47.Size = new Size(48, 16);
			this.label47.TabIndex = 36;
			this.label47.Text = "3";
			this.label47.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// linWeight4
			// 
			this.linWeight4.Location = new Point(128, 115);
			this.linWeight4.Name = "linWeight4";
			this.linWeight4.ReadOnly = true;
			this.linWeight4.Size = new Size(96, 21);
			this.linWeight4.TabIndex = 46;
			// 
			// label48
			// 
			this.label48.BackColor = Color.Transparent;
			this.label48.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label48.Location = new Point(16, 115);
			this.label48.Name = "label48";
			this.label48.Size = new Size(48, 16);
			this.label48.TabIndex = 37;
			this.label48.Text = "4";
			this.label48.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// linCount4
			// 
			this.linCount4.Location = new Point(240, 115);
			this.linCount4.Name = "linCount4";
			this.linCount4.ReadOnly = true;
			this.linCount4.Size = new Size(96, 21);
			this.linCount4.TabIndex = 45;
			// 
			// linCount1
			// 
			this.linCount1.Location = new Point(240, 43);
			this.linCount1.Name = "linCount1";
			this.linCount1.ReadOnly = true;
			this.linCount1.Size = new Size(96, 21);
			this.linCount1.TabIndex = 40;
			// 
			// linWeight3
			// 
			this.linWeight3.Location = new Point(128, 91);
			this.linWeight3.Name = "linWeight3";
			this.linWeight3.ReadOnly = true;
			this.linWeight3.Size = new Size(96, 21);
			this.linWeight3.TabIndex = 44;
			// 
			// linCount2
			// 
			this.linCount2.Location = new Point(240, 67);
			this.linCount2.Name = "linCount2";
			this.linCount2.ReadOnly = true;
			this.linCount2.Size = new Size(96, 21);
			this.linCount2.TabIndex = 41;
			// 
			// linCount3
			// 
			this.linCount3.Location = new Point(240, 91);
			this.linCount3.Name = "linCount3";
			this.linCount3.ReadOnly = true;
			this.linCount3.Size = new Size(96, 21);
			this.linCount3.TabIndex = 43;
			// 
			// linWeight2
			// 
			this.linWeight2.Location = new Point(128, 67);
			this.linWeight2.Name = "linWeight2";
			this.linWeight2.ReadOnly = true;
			this.linWeight2.Size = new Size(96, 21);
			this.linWeight2.TabIndex = 42;
			// 
			// cb_CMD_SC_CALTYPE
			// 
			this.cb_CMD_SC_CALTYPE.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cb_CMD_SC_CALTYPE.Location = new Point(24, 28);
			this.cb_CMD_SC_CALTYPE.Name = "cb_CMD_SC_CALTYPE";
			this.cb_CMD_SC_CALTYPE.Size = new Size(157, 21);
			this.cb_CMD_SC_CALTYPE.TabIndex = 70;
			this.cb_CMD_SC_CALTYPE.SelectedIndexChanged += new EventHandler(this.cb_CMD_SC_CALTYPE_SelectedIndexChanged);
			// 
			// label25
			// 
			this.label25.Location = new Point(24, 11);
			this.label25.Name = "label25";
			this.label25.Size = new Size(156, 16);
			this.label25.TabIndex = 69;
			this.label25.Text = "Calibration Type";
			// 
			// wVal
			// 
			this.wVal.Location = new Point(24, 71);
			this.wVal.Name = "wVal";
			this.wVal.ReadOnly = true;
			this.wVal.Size = new Size(156, 21);
			this.wVal.TabIndex = 29;
			this.wVal.TextChanged += new EventHandler(this.wVal_TextChanged);
			this.wVal.Leave += new EventHandler(this.wVal_Leave);
			// 
			// label40
			// 
			this.label40.BackColor = Color.Transparent;
			this.label40.Location = new Point(24, 54);
			this.label40.Name = "label40";
			this.label40.Size = new Size(156, 16);
			this.label40.TabIndex = 28;
			this.label40.Text = "Weight Value";
			// 
			// wSpan
			// 
			this.wSpan.Location = new Point(226, 71);
			this.wSpan.Name = "wSpan";
			this.wSpan.ReadOnly = true;
			this.wSpan.Size = new Size(156, 21);
			this.wSpan.TabIndex = 27;
			this.wSpan.TextChanged += new EventHandler(this.wSpan_TextChanged);
			this.wSpan.Leave += new EventHandler(this.wSpan_Leave);
			// 
			// label39
			// 
			this.label39.BackColor = Color.Transparent;
			this.label39.Location = new Point(226, 54);
			this.label39.Name = "label39";
			this.label39.Size = new Size(156, 16);
			this.label39.TabIndex = 26;
			this.label39.Text = "Counts Span";
			// 
			// wZero
			// 
			this.wZero.Location = new Point(226, 28);
			this.wZero.Name = "wZero";
			this.wZero.ReadOnly = true;
			this.wZero.Size = new Size(156, 21);
			this.wZero.TabIndex = 25;
			this.wZero.TextChanged += new EventHandler(this.wZero_TextChanged);
			this.wZero.Leave += new EventHandler(this.wZero_Leave);
			// 
			// label38
			// 
			this.label38.BackColor = Color.Transparent;
			this.label38.Location = new Point(226, 11);
			this.label38.Name = "label38";
			this.label38.Size = new Size(156, 16);
			this.label38.TabIndex = 0;
			this.label38.Text = "Counts Zero";
			// 
			// lbl_Sample
			// 
			this.lbl_Sample.BackColor = Color.Transparent;
			this.lbl_Sample.Location = new Point(24, 278);
			this.lbl_Sample.Name = "lbl_Sample";
			this.lbl_Sample.Size = new Size(209, 16);
			this.lbl_Sample.TabIndex = 73;
			this.lbl_Sample.Text = "Load Cell Sample Values (Read Only)";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.label88);
			this.tabPage4.Controls.Add(this.lbl_CMD_EMULSNAP);
			this.tabPage4.Controls.Add(this.label17);
			this.tabPage4.Controls.Add(this.tb_CMD_EMULSNAP_THRESH);
			this.tabPage4.Controls.Add(this.tb_CMD_EMULSNAP_COUNT);
			this.tabPage4.Controls.Add(this.label63);
			this.tabPage4.Controls.Add(this.label64);
			this.tabPage4.Controls.Add(this.label65);
			this.tabPage4.Controls.Add(this.tb_CMD_EMULSNAP_THRESET);
			this.tabPage4.Location = new Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new Padding(3);
			this.tabPage4.Size = new Size(626, 431);
			this.tabPage4.TabIndex = 9;
			this.tabPage4.Text = "Tank Cell Emulation";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// label17
			// 
			this.label17.Font = new Font("Tahoma", 8.25f);
			this.label17.Location = new Point(14, 12);
			this.label17.Name = "label17";
			this.label17.Size = new Size(420, 16);
			this.label17.TabIndex = 113;
			this.label17.Text = "Tank Cell Emulation settings are only required if it is a Tank / Vessel installation";
			// 
			// tb_CMD_EMULSNAP_THRESH
			// 
			this.tb_CMD_EMULSNAP_THRESH.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_EMULSNAP_THRESH.Location = new Point(19, 105);
			this.tb_CMD_EMULSNAP_THRESH.Name = "tb_CMD_EMULSNAP_THRESH";
			this.tb_CMD_EMULSNAP_THRESH.Size = new Size(157, 21);
			this.tb_CMD_EMULSNAP_THRESH.TabIndex = 112;
			this.tb_CMD_EMULSNAP_THRESH.TextChanged += new EventHandler(this.tb_CMD_EMULSNAP_THRESH_TextChanged);
			this.tb_CMD_EMULSNAP_THRESH.Leave += new EventHandler(this.tb_CMD_EMULSNAP_THRESH_Leave);
			// 
			// tb_CMD_EMULSNAP_COUNT
			// 
			this.tb_CMD_EMULSNAP_COUNT.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_EMULSNAP_COUNT.Location = new Point(19, 62);
			this.tb_CMD_EMULSNAP_COUNT.Name = "tb_CMD_EMULSNAP_COUNT";
			this.tb_CMD_EMULSNAP_COUNT.Size = new Size(157, 21);
			this.tb_CMD_EMULSNAP_COUNT.TabIndex = 108;
			this.tb_CMD_EMULSNAP_COUNT.TextChanged += new EventHandler(this.tb_CMD_EMULSNAP_COUNT_TextChanged);
			this.tb_CMD_EMULSNAP_COUNT.Leave += new EventHandler(this.tb_CMD_EMULSNAP_COUNT_Leave);
			// 
			// label63
			// 
			this.label63.Font = new Font("Tahoma", 8.25f);
			this.label63.Location = new Point(19, 88);
			this.label63.Name = "label63";
			this.label63.Size = new Size(165, 16);
			this.label63.TabIndex = 111;
			this.label63.Text = "Threshold Value (% of Capacity)";
			// 
			// label64
			// 
			this.label64.Font = new Font("Tahoma", 8.25f);
			this.label64.Location = new Point(18, 131);
			this.label64.Name = "label64";
			this.label64.Size = new Size(165, 16);
			this.label64.TabIndex = 109;
			this.label64.Text = "Reset Value (% of Capacity)";
			// 
			// label65
			// 
			this.label65.Font = new Font("Tahoma", 8.25f);
			this.label65.Location = new Point(19, 45);
			this.label65.Name = "label65";
			this.label65.Size = new Size(165, 16);
			this.label65.TabIndex = 107;
			this.label65.Text = "Count  (>0 to Enable)";
			// 
			// tb_CMD_EMULSNAP_THRESET
			// 
			this.tb_CMD_EMULSNAP_THRESET.Font = new Font("Tahoma", 8.25f);
			this.tb_CMD_EMULSNAP_THRESET.Location = new Point(18, 148);
			this.tb_CMD_EMULSNAP_THRESET.Name = "tb_CMD_EMULSNAP_THRESET";
			this.tb_CMD_EMULSNAP_THRESET.Size = new Size(157, 21);
			this.tb_CMD_EMULSNAP_THRESET.TabIndex = 110;
			this.tb_CMD_EMULSNAP_THRESET.TextChanged += new EventHandler(this.tb_CMD_EMULSNAP_THRESET_TextChanged);
			this.tb_CMD_EMULSNAP_THRESET.Leave += new EventHandler(this.tb_CMD_EMULSNAP_THRESET_Leave);
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.tb_CMD_SC_MAX_DATE);
			this.tabPage7.Controls.Add(this.label18);
			this.tabPage7.Controls.Add(this.tb_CMD_SC_MAX_WEIGHT);
			this.tabPage7.Controls.Add(this.label19);
			this.tabPage7.Controls.Add(this.tb_CMD_SC_NUMWEIGH);
			this.tabPage7.Controls.Add(this.label20);
			this.tabPage7.Controls.Add(this.tb_CMD_SC_WMTTHRH);
			this.tabPage7.Controls.Add(this.label21);
			this.tabPage7.Location = new Point(4, 22);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Padding = new Padding(3);
			this.tabPage7.Size = new Size(626, 431);
			this.tabPage7.TabIndex = 10;
			this.tabPage7.Text = "Maintenance";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// tb_CMD_SC_MAX_DATE
			// 
			this.tb_CMD_SC_MAX_DATE.Location = new Point(257, 149);
			this.tb_CMD_SC_MAX_DATE.Name = "tb_CMD_SC_MAX_DATE";
			this.tb_CMD_SC_MAX_DATE.ReadOnly = true;
			this.tb_CMD_SC_MAX_DATE.Size = new Size(184, 21);
			this.tb_CMD_SC_MAX_DATE.TabIndex = 63;
			// 
			// label18
			// 
			this.label18.BackColor = Color.Transparent;
			this.label18.Location = new Point(257, 132);
			this.label18.Name = "label18";
			this.label18.Size = new Size(184, 16);
			this.label18.TabIndex = 62;
			this.label18.Text = "Date of Maximum Weighment";
			// 
			// tb_CMD_SC_MAX_WEIGHT
			// 
			this.tb_CMD_SC_MAX_WEIGHT.Location = new Point(257, 88);
			this.tb_CMD_SC_MAX_WEIGHT.Name = "tb_CMD_SC_MAX_WEIGHT";
			this.tb_CMD_SC_MAX_WEIGHT.ReadOnly = true;
			this.tb_CMD_SC_MAX_WEIGHT.Size = new Size(184, 21);
			this.tb_CMD_SC_MAX_WEIGHT.TabIndex = 61;
			// 
			// label19
			// 
			this.label19.BackColor = Color.Transparent;
			this.label19.Location = new Point(257, 71);
			this.label19.Name = "label19";
			this.label19.Size = new Size(184, 16);
			this.label19.TabIndex = 60;
			this.label19.Text = "Maximum Weighment";
			// 
			// tb_CMD_SC_NUMWEIGH
			// 
			this.tb_CMD_SC_NUMWEIGH.Location = new Point(257, 28);
			this.tb_CMD_SC_NUMWEIGH.Name = "tb_CMD_SC_NUMWEIGH";
			this.tb_CMD_SC_NUMWEIGH.ReadOnly = true;
			this.tb_CMD_SC_NUMWEIGH.Size = new Size(184, 21);
			this.tb_CMD_SC_NUMWEIGH.TabIndex = 59;
			// 
			// label20
			// 
			this.label20.BackColor = Color.Transparent;
			this.label20.Location = new Point(257, 11);
			this.label20.Name = "label20";
			this.label20.Size = new Size(184, 16);
			this.label20.TabIndex = 58;
			this.label20.Text = "Number of Weighments";
			// 
			// tb_CMD_SC_WMTTHRH
			// 
			this.tb_CMD_SC_WMTTHRH.Location = new Point(24, 28);
			this.tb_CMD_SC_WMTTHRH.Name = "tb_CMD_SC_WMTTHRH";
			this.tb_CMD_SC_WMTTHRH.Size = new Size(184, 21);
			this.tb_CMD_SC_WMTTHRH.TabIndex = 57;
			this.tb_CMD_SC_WMTTHRH.TextChanged += new EventHandler(this.tb_CMD_SC_WMTTHRH_TextChanged);
			this.tb_CMD_SC_WMTTHRH.Leave += new EventHandler(this.tb_CMD_SC_WMTTHRH_Leave);
			// 
			// label21
			// 
			this.label21.BackColor = Color.Transparent;
			this.label21.Location = new Point(24, 11);
			this.label21.Name = "label21";
			this.label21.Size = new Size(195, 16);
			this.label21.TabIndex = 56;
			this.label21.Text = "Weighment Threshold  (0 - 9999999.0)";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = (ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// lvwScales
			// 
			this.lvwScales.Dock = DockStyle.Left;
			this.lvwScales.HeaderStyle = ColumnHeaderStyle.None;
			this.lvwScales.HideSelection = false;
			this.lvwScales.Location = new Point(0, 36);
			this.lvwScales.Name = "lvwScales";
			this.lvwScales.Size = new Size(120, 472);
			this.lvwScales.SmallImageList = this.imageList1;
			this.lvwScales.Sorting = SortOrder.Ascending;
			this.lvwScales.TabIndex = 2;
			this.lvwScales.UseCompatibleStateImageBehavior = false;
			this.lvwScales.View = View.List;
			this.lvwScales.SelectedIndexChanged += new EventHandler(this.lvwScales_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new Point(120, 36);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new Size(6, 472);
			this.splVSplitter.TabIndex = 3;
			this.splVSplitter.TabStop = false;
			// 
			// label88
			// 
			this.label88.Font = new Font("Tahoma", 8.25f);
			this.label88.Location = new Point(19, 185);
			this.label88.Name = "label88";
			this.label88.Size = new Size(317, 16);
			this.label88.TabIndex = 115;
			this.label88.Text = "Current Emulation Value (Read Only)";
			// 
			// lbl_CMD_EMULSNAP
			// 
			this.lbl_CMD_EMULSNAP.BackColor = Color.White;
			this.lbl_CMD_EMULSNAP.BorderStyle = BorderStyle.FixedSingle;
			this.lbl_CMD_EMULSNAP.Location = new Point(19, 203);
			this.lbl_CMD_EMULSNAP.Name = "lbl_CMD_EMULSNAP";
			this.lbl_CMD_EMULSNAP.Size = new Size(317, 204);
			this.lbl_CMD_EMULSNAP.TabIndex = 114;
			// 
			// ScalesControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.splVSplitter);
			this.Controls.Add(this.lvwScales);
			this.Controls.Add(this.Panel1);
			this.Font = new Font("Tahoma", 8.25f);
			this.Name = "ScalesControl";
			this.Size = new Size(775, 508);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.gbTotalScaleGroup.ResumeLayout(false);
			this.gbTotalScaleGroup.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.TabPage2.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.tabPage9.ResumeLayout(false);
			this.tabPage9.PerformLayout();
			this.panel_RangeMid.ResumeLayout(false);
			this.panel_RangeMid.PerformLayout();
			this.panel16.ResumeLayout(false);
			this.panel_RangeLow.ResumeLayout(false);
			this.panel_RangeLow.PerformLayout();
			this.panel14.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.pn_Kalman.ResumeLayout(false);
			this.pn_Kalman.PerformLayout();
			this.panel31.ResumeLayout(false);
			this.pn_Damping.ResumeLayout(false);
			this.pn_Damping.PerformLayout();
			this.panel32.ResumeLayout(false);
			this.pn_Adaptive.ResumeLayout(false);
			this.pn_Adaptive.PerformLayout();
			this.panel30.ResumeLayout(false);
			this.pn_Averaging.ResumeLayout(false);
			this.panel29.ResumeLayout(false);
			this.tabPage11.ResumeLayout(false);
			this.tc_Diagnostics.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.tabPage12.ResumeLayout(false);
			this.tabPage12.PerformLayout();
			this.tabPage13.ResumeLayout(false);
			this.tabPage13.PerformLayout();
			this.tabPage14.ResumeLayout(false);
			this.tabPage14.PerformLayout();
			this.tabPage10.ResumeLayout(false);
			this.panel25.ResumeLayout(false);
			this.panel27.ResumeLayout(false);
			this.panel21.ResumeLayout(false);
			this.panel23.ResumeLayout(false);
			this.panel17.ResumeLayout(false);
			this.panel19.ResumeLayout(false);
			this.tabPage8.ResumeLayout(false);
			this.tabPage8.PerformLayout();
			this.linearPanel.ResumeLayout(false);
			this.linearPanel.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
