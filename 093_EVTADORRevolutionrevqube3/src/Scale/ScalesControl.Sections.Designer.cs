using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube3.Scale
{
    public partial class ScalesControl : System.Windows.Forms.UserControl, EVTADOR.Revolution.Interfaces.IChildView, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IChildPrint, EVTADOR.Revolution.Interfaces.IClipboard, EVTADOR.Revolution.Interfaces.IChildSync, EVTADOR.Revolution.Interfaces.IScaleWizard, EVTADOR.Revolution.Interfaces.ICalibration
    {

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
            this.lbl_NoLoadCellsWarning = new System.Windows.Forms.Label();
            this.tb_CMD_SC_NAME = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.gbTotalScaleGroup = new System.Windows.Forms.GroupBox();
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION = new System.Windows.Forms.CheckBox();
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE = new System.Windows.Forms.CheckBox();
            this.cbTotalInclude4 = new System.Windows.Forms.CheckBox();
            this.cbTotalInclude3 = new System.Windows.Forms.CheckBox();
            this.cbTotalInclude2 = new System.Windows.Forms.CheckBox();
            this.label87 = new System.Windows.Forms.Label();
            this.cbTotalInclude1 = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.tb_CMD_SC_CONSTUP = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_CONSNUM = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.btnWizard = new System.Windows.Forms.Button();
            this.tareFunctionList = new System.Windows.Forms.ComboBox();
            this.primaryOverloadRange = new System.Windows.Forms.ComboBox();
            this.initialZeroTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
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
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label90 = new System.Windows.Forms.Label();
            this.secondaryDisplayDivisionList = new System.Windows.Forms.ListBox();
            this.lbl_secondaryDecimalPointList = new System.Windows.Forms.Label();
            this.secondaryDecimalPointList = new System.Windows.Forms.ListBox();
            this.lbl_secondaryDisplayDivisionList = new System.Windows.Forms.Label();
            this.secondaryUnitsEnabled = new System.Windows.Forms.CheckBox();
            this.lbl_secondaryUnitsList = new System.Windows.Forms.Label();
            this.secondaryUnitsList = new System.Windows.Forms.ListBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label91 = new System.Windows.Forms.Label();
            this.tertiaryDecimalPointList = new System.Windows.Forms.ListBox();
            this.lbl_tertiaryDecimalPointList = new System.Windows.Forms.Label();
            this.tertiaryUnitsEnabled = new System.Windows.Forms.CheckBox();
            this.lbl_tertiaryDisplayDivisionList = new System.Windows.Forms.Label();
            this.tertiaryDisplayDivisionList = new System.Windows.Forms.ListBox();
            this.tertiaryUnitsList = new System.Windows.Forms.ListBox();
            this.lbl_tertiaryUnitsList = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label89 = new System.Windows.Forms.Label();
            this.primaryDecPointList = new System.Windows.Forms.ListBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.primaryDisplayDivisionList = new System.Windows.Forms.ListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.primaryUnitsList = new System.Windows.Forms.ListBox();
            this.tb_CMD_SC_CUNITSMULT = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_CUNITS = new System.Windows.Forms.TextBox();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.lbl_SelectRanges = new System.Windows.Forms.Label();
            this.radioButton_MRMI_3Range = new System.Windows.Forms.RadioButton();
            this.radioButton_MRMI_2Range = new System.Windows.Forms.RadioButton();
            this.label28 = new System.Windows.Forms.Label();
            this.panel_RangeMid = new System.Windows.Forms.Panel();
            this.midRangeDecimalList = new System.Windows.Forms.ListBox();
            this.panel16 = new System.Windows.Forms.Panel();
            this.lbl_MidRange = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.midRangeCapacity = new System.Windows.Forms.TextBox();
            this.midRangeDisplayDivList = new System.Windows.Forms.ListBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.panel_RangeLow = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lbl_LowRange = new System.Windows.Forms.Label();
            this.lowRangeDecimalList = new System.Windows.Forms.ListBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.lowRangeCapacity = new System.Windows.Forms.TextBox();
            this.lowRangeDisplayDivList = new System.Windows.Forms.ListBox();
            this.splitList_orig = new System.Windows.Forms.ListBox();
            this.label58 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.pn_Kalman = new System.Windows.Forms.Panel();
            this.panel31 = new System.Windows.Forms.Panel();
            this.label82 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_KALMANTHRESH = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_KALMANR = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_KALMANQ = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.pn_Damping = new System.Windows.Forms.Panel();
            this.panel32 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDampingTime = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.pn_Adaptive = new System.Windows.Forms.Panel();
            this.panel30 = new System.Windows.Forms.Panel();
            this.label68 = new System.Windows.Forms.Label();
            this.abFilterThreshold = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.abSensitivity = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.pn_Averaging = new System.Windows.Forms.Panel();
            this.digitalFilterSensitivityList = new System.Windows.Forms.ComboBox();
            this.digitalFilterThresholdList = new System.Windows.Forms.ComboBox();
            this.panel29 = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.rattleTrapEnabled = new System.Windows.Forms.CheckBox();
            this.digitalFilter3 = new System.Windows.Forms.ComboBox();
            this.digitalFilter2 = new System.Windows.Forms.ComboBox();
            this.digitalFilter1 = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.cbDigitalFilter = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tc_Diagnostics = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_UNDERLOAD = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_OVERLOAD = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.lb_CMD_DIA_DRIFT_THRESH_Weight = new System.Windows.Forms.Label();
            this.lb_CMD_DIA_DRIFT_RANGE_Weight = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_DRIFT_TIME = new System.Windows.Forms.TextBox();
            this.tb_CMD_DIA_DRIFT_RANGE = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_DRIFT_THRESH = new System.Windows.Forms.TextBox();
            this.cb_CMD_DIA_DRIFT = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.lb_CMD_DIA_ZREF_THRESH_Weight = new System.Windows.Forms.Label();
            this.lb_CMD_DIA_ZREF_RANGE_Weight = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_ZREF_TIME = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_ZREF_RANGE = new System.Windows.Forms.TextBox();
            this.tb_CMD_DIA_ZREF_THRESH = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.cb_CMD_DIA_ZREF = new System.Windows.Forms.CheckBox();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.lb_CMD_DIA_UNBAL_THRESH_Weight = new System.Windows.Forms.Label();
            this.lb_CMD_DIA_UNBAL_RANGE_Weight = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_UNBAL_THRESH = new System.Windows.Forms.TextBox();
            this.tb_CMD_DIA_UNBAL_RANGE = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.cb_CMD_DIA_UNBAL = new System.Windows.Forms.CheckBox();
            this.tabPage13 = new System.Windows.Forms.TabPage();
            this.tb_CMD_DIA_NOISE_TIME = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.tb_CMD_DIA_NOISE_THRESH = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.cb_CMD_DIA_NOISE = new System.Windows.Forms.CheckBox();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.panel25 = new System.Windows.Forms.Panel();
            this.label74 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lb_CMD_SC_SPFMT = new System.Windows.Forms.ListBox();
            this.lb_CMD_SC_PRNDEST2 = new System.Windows.Forms.ListBox();
            this.panel27 = new System.Windows.Forms.Panel();
            this.label98 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.lb_CMD_SC_GFMT = new System.Windows.Forms.ListBox();
            this.lb_CMD_SC_PRNDEST = new System.Windows.Forms.ListBox();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.lb_CMD_SC_NFMT = new System.Windows.Forms.ListBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.lb_CMD_SC_STREAM2 = new System.Windows.Forms.ListBox();
            this.panel23 = new System.Windows.Forms.Panel();
            this.label102 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.lb_CMD_SC_STREAM = new System.Windows.Forms.ListBox();
            this.label77 = new System.Windows.Forms.Label();
            this.lb_CMD_SC_SFMT = new System.Windows.Forms.ListBox();
            this.label79 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.lb_CMD_SC_PFMT = new System.Windows.Forms.ListBox();
            this.label81 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.label101 = new System.Windows.Forms.Label();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tb_SampleValues = new System.Windows.Forms.TextBox();
            this.linearPanel = new System.Windows.Forms.GroupBox();
            this.linWeight5 = new System.Windows.Forms.TextBox();
            this.linWeight1 = new System.Windows.Forms.TextBox();
            this.linCount5 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.linWeight4 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.linCount4 = new System.Windows.Forms.TextBox();
            this.linCount1 = new System.Windows.Forms.TextBox();
            this.linWeight3 = new System.Windows.Forms.TextBox();
            this.linCount2 = new System.Windows.Forms.TextBox();
            this.linCount3 = new System.Windows.Forms.TextBox();
            this.linWeight2 = new System.Windows.Forms.TextBox();
            this.cb_CMD_SC_CALTYPE = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.wVal = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.wSpan = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.wZero = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.lbl_Sample = new System.Windows.Forms.Label();
            this.tabPage14 = new System.Windows.Forms.TabPage();
            this.label17 = new System.Windows.Forms.Label();
            this.tb_CMD_EMULSNAP_THRESH = new System.Windows.Forms.TextBox();
            this.tb_CMD_EMULSNAP_COUNT = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.tb_CMD_EMULSNAP_THRESET = new System.Windows.Forms.TextBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tb_CMD_SC_MAX_DATE = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_MAX_WEIGHT = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_NUMWEIGH = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tb_CMD_SC_WMTTHRH = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lvwScales = new System.Windows.Forms.ListView();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.lbl_CMD_EMULSNAP = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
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
            this.panel3.SuspendLayout();
            this.tc_Diagnostics.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.tabPage13.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.panel25.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel19.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.linearPanel.SuspendLayout();
            this.tabPage14.SuspendLayout();
            this.tabPage7.SuspendLayout();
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
            this.Panel1.Size = new System.Drawing.Size(775, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(775, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Individual Scale Settings";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(126, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(649, 472);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(4, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(637, 460);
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
            this.tabSections.Controls.Add(this.tabPage14);
            this.tabSections.Controls.Add(this.tabPage7);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(634, 457);
            this.tabSections.TabIndex = 4;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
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
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(626, 431);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // lbl_NoLoadCellsWarning
            // 
            this.lbl_NoLoadCellsWarning.ForeColor = System.Drawing.Color.Red;
            this.lbl_NoLoadCellsWarning.Location = new System.Drawing.Point(134, 343);
            this.lbl_NoLoadCellsWarning.Name = "lbl_NoLoadCellsWarning";
            this.lbl_NoLoadCellsWarning.Size = new System.Drawing.Size(123, 50);
            this.lbl_NoLoadCellsWarning.TabIndex = 68;
            this.lbl_NoLoadCellsWarning.Text = "WARNING!  This scale does not have any load cells assigned to it!";
            this.lbl_NoLoadCellsWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tb_CMD_SC_NAME
            // 
            this.tb_CMD_SC_NAME.Location = new System.Drawing.Point(14, 305);
            this.tb_CMD_SC_NAME.Name = "tb_CMD_SC_NAME";
            this.tb_CMD_SC_NAME.Size = new System.Drawing.Size(188, 21);
            this.tb_CMD_SC_NAME.TabIndex = 67;
            this.tb_CMD_SC_NAME.TextChanged += new System.EventHandler(this.tb_CMD_SC_NAME_TextChanged);
            this.tb_CMD_SC_NAME.Leave += new System.EventHandler(this.tb_CMD_SC_NAME_Leave);
            // 
            // label86
            // 
            this.label86.BackColor = System.Drawing.Color.Transparent;
            this.label86.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label86.Location = new System.Drawing.Point(12, 288);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(191, 16);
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
            this.gbTotalScaleGroup.Location = new System.Drawing.Point(274, 231);
            this.gbTotalScaleGroup.Name = "gbTotalScaleGroup";
            this.gbTotalScaleGroup.Size = new System.Drawing.Size(188, 178);
            this.gbTotalScaleGroup.TabIndex = 65;
            this.gbTotalScaleGroup.TabStop = false;
            this.gbTotalScaleGroup.Text = "Total Scale Only";
            // 
            // cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION
            // 
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.AutoSize = true;
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Location = new System.Drawing.Point(12, 151);
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Name = "cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION";
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Size = new System.Drawing.Size(169, 17);
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.TabIndex = 71;
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.Text = "Sum Using Internal Resolution";
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.UseVisualStyleBackColor = true;
            this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION.CheckedChanged += new System.EventHandler(this.cb_CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION_CheckedChanged);
            // 
            // cb_CMD_SC_TOTAL_DP_MATCH_SOURCE
            // 
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.AutoSize = true;
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Location = new System.Drawing.Point(12, 130);
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Name = "cb_CMD_SC_TOTAL_DP_MATCH_SOURCE";
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Size = new System.Drawing.Size(170, 17);
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.TabIndex = 70;
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.Text = "Decimal Point to Match Source";
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.UseVisualStyleBackColor = true;
            this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE.CheckedChanged += new System.EventHandler(this.cb_CMD_SC_TOTAL_DP_MATCH_SOURCE_CheckedChanged);
            // 
            // cbTotalInclude4
            // 
            this.cbTotalInclude4.AutoSize = true;
            this.cbTotalInclude4.Location = new System.Drawing.Point(26, 95);
            this.cbTotalInclude4.Name = "cbTotalInclude4";
            this.cbTotalInclude4.Size = new System.Drawing.Size(68, 17);
            this.cbTotalInclude4.TabIndex = 69;
            this.cbTotalInclude4.Text = "Scale #4";
            this.cbTotalInclude4.UseVisualStyleBackColor = true;
            this.cbTotalInclude4.Click += new System.EventHandler(this.cbTotalInclude4_Click);
            // 
            // cbTotalInclude3
            // 
            this.cbTotalInclude3.AutoSize = true;
            this.cbTotalInclude3.Location = new System.Drawing.Point(26, 77);
            this.cbTotalInclude3.Name = "cbTotalInclude3";
            this.cbTotalInclude3.Size = new System.Drawing.Size(68, 17);
            this.cbTotalInclude3.TabIndex = 68;
            this.cbTotalInclude3.Text = "Scale #3";
            this.cbTotalInclude3.UseVisualStyleBackColor = true;
            this.cbTotalInclude3.Click += new System.EventHandler(this.cbTotalInclude3_Click);
            // 
            // cbTotalInclude2
            // 
            this.cbTotalInclude2.AutoSize = true;
            this.cbTotalInclude2.Location = new System.Drawing.Point(26, 59);
            this.cbTotalInclude2.Name = "cbTotalInclude2";
            this.cbTotalInclude2.Size = new System.Drawing.Size(68, 17);
            this.cbTotalInclude2.TabIndex = 67;
            this.cbTotalInclude2.Text = "Scale #2";
            this.cbTotalInclude2.UseVisualStyleBackColor = true;
            this.cbTotalInclude2.Click += new System.EventHandler(this.cbTotalInclude2_Click);
            // 
            // label87
            // 
            this.label87.BackColor = System.Drawing.Color.Transparent;
            this.label87.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label87.Location = new System.Drawing.Point(9, 21);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(156, 16);
            this.label87.TabIndex = 66;
            this.label87.Text = "Include the Following Scales:";
            // 
            // cbTotalInclude1
            // 
            this.cbTotalInclude1.AutoSize = true;
            this.cbTotalInclude1.Location = new System.Drawing.Point(26, 41);
            this.cbTotalInclude1.Name = "cbTotalInclude1";
            this.cbTotalInclude1.Size = new System.Drawing.Size(68, 17);
            this.cbTotalInclude1.TabIndex = 0;
            this.cbTotalInclude1.Text = "Scale #1";
            this.cbTotalInclude1.UseVisualStyleBackColor = true;
            this.cbTotalInclude1.Click += new System.EventHandler(this.cbTotalInclude1_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.tb_CMD_SC_CONSTUP);
            this.groupBox12.Controls.Add(this.label85);
            this.groupBox12.Controls.Add(this.tb_CMD_SC_CONSNUM);
            this.groupBox12.Controls.Add(this.label84);
            this.groupBox12.Location = new System.Drawing.Point(274, 105);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(188, 112);
            this.groupBox12.TabIndex = 63;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Consecutive Number";
            // 
            // tb_CMD_SC_CONSTUP
            // 
            this.tb_CMD_SC_CONSTUP.Location = new System.Drawing.Point(18, 80);
            this.tb_CMD_SC_CONSTUP.Name = "tb_CMD_SC_CONSTUP";
            this.tb_CMD_SC_CONSTUP.Size = new System.Drawing.Size(155, 21);
            this.tb_CMD_SC_CONSTUP.TabIndex = 67;
            this.tb_CMD_SC_CONSTUP.TextChanged += new System.EventHandler(this.tb_CMD_SC_CONSTUP_TextChanged);
            this.tb_CMD_SC_CONSTUP.Leave += new System.EventHandler(this.tb_CMD_SC_CONSTUP_Leave);
            // 
            // label85
            // 
            this.label85.BackColor = System.Drawing.Color.Transparent;
            this.label85.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label85.Location = new System.Drawing.Point(15, 63);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(147, 16);
            this.label85.TabIndex = 66;
            this.label85.Text = "Start (Reset) Value";
            // 
            // tb_CMD_SC_CONSNUM
            // 
            this.tb_CMD_SC_CONSNUM.Location = new System.Drawing.Point(19, 36);
            this.tb_CMD_SC_CONSNUM.Name = "tb_CMD_SC_CONSNUM";
            this.tb_CMD_SC_CONSNUM.Size = new System.Drawing.Size(155, 21);
            this.tb_CMD_SC_CONSNUM.TabIndex = 65;
            this.tb_CMD_SC_CONSNUM.TextChanged += new System.EventHandler(this.tb_CMD_SC_CONSNUM_TextChanged);
            this.tb_CMD_SC_CONSNUM.Leave += new System.EventHandler(this.tb_CMD_SC_CONSNUM_Leave);
            // 
            // label84
            // 
            this.label84.BackColor = System.Drawing.Color.Transparent;
            this.label84.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label84.Location = new System.Drawing.Point(16, 19);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(147, 16);
            this.label84.TabIndex = 64;
            this.label84.Text = "Current Value";
            // 
            // btnWizard
            // 
            this.btnWizard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
            this.btnWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnWizard.Location = new System.Drawing.Point(14, 347);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(104, 72);
            this.btnWizard.TabIndex = 62;
            this.btnWizard.Text = "Launch Scale Wizard";
            this.btnWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // tareFunctionList
            // 
            this.tareFunctionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tareFunctionList.Location = new System.Drawing.Point(274, 73);
            this.tareFunctionList.Name = "tareFunctionList";
            this.tareFunctionList.Size = new System.Drawing.Size(188, 21);
            this.tareFunctionList.TabIndex = 56;
            this.tareFunctionList.SelectedIndexChanged += new System.EventHandler(this.tareFunctionList_SelectedIndexChanged);
            // 
            // primaryOverloadRange
            // 
            this.primaryOverloadRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.primaryOverloadRange.Location = new System.Drawing.Point(274, 23);
            this.primaryOverloadRange.Name = "primaryOverloadRange";
            this.primaryOverloadRange.Size = new System.Drawing.Size(188, 21);
            this.primaryOverloadRange.TabIndex = 55;
            this.primaryOverloadRange.SelectedIndexChanged += new System.EventHandler(this.primaryOverloadRange_SelectedIndexChanged);
            // 
            // initialZeroTextBox
            // 
            this.initialZeroTextBox.Location = new System.Drawing.Point(14, 166);
            this.initialZeroTextBox.MaxLength = 7;
            this.initialZeroTextBox.Name = "initialZeroTextBox";
            this.initialZeroTextBox.Size = new System.Drawing.Size(188, 21);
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
            this.label8.Size = new System.Drawing.Size(191, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "&Initial Zero Range  (0.0 - 100.0%)";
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
            // standstillTime
            // 
            this.standstillTime.Location = new System.Drawing.Point(14, 257);
            this.standstillTime.Name = "standstillTime";
            this.standstillTime.Size = new System.Drawing.Size(188, 21);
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
            this.label11.Size = new System.Drawing.Size(191, 16);
            this.label11.TabIndex = 8;
            this.label11.Text = "&Standstill Time  (0 - 600 in 0.1 sec int)";
            // 
            // motionBand
            // 
            this.motionBand.Location = new System.Drawing.Point(14, 210);
            this.motionBand.Name = "motionBand";
            this.motionBand.Size = new System.Drawing.Size(188, 21);
            this.motionBand.TabIndex = 7;
            this.motionBand.TextChanged += new System.EventHandler(this.motionBand_TextChanged);
            this.motionBand.Leave += new System.EventHandler(this.motionBand_Leave);
            // 
            // zeroRange
            // 
            this.zeroRange.Location = new System.Drawing.Point(14, 119);
            this.zeroRange.Name = "zeroRange";
            this.zeroRange.Size = new System.Drawing.Size(188, 21);
            this.zeroRange.TabIndex = 5;
            this.zeroRange.TextChanged += new System.EventHandler(this.zeroRange_TextChanged);
            this.zeroRange.Leave += new System.EventHandler(this.zeroRange_Leave);
            // 
            // zeroTrackBand
            // 
            this.zeroTrackBand.Location = new System.Drawing.Point(14, 73);
            this.zeroTrackBand.Name = "zeroTrackBand";
            this.zeroTrackBand.Size = new System.Drawing.Size(188, 21);
            this.zeroTrackBand.TabIndex = 3;
            this.zeroTrackBand.TextChanged += new System.EventHandler(this.zeroTrackBand_TextChanged);
            this.zeroTrackBand.Leave += new System.EventHandler(this.zeroTrackBand_Leave);
            // 
            // txtCapacity
            // 
            this.txtCapacity.Location = new System.Drawing.Point(14, 24);
            this.txtCapacity.MaxLength = 7;
            this.txtCapacity.Name = "txtCapacity";
            this.txtCapacity.Size = new System.Drawing.Size(188, 21);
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
            this.Label12.Size = new System.Drawing.Size(191, 16);
            this.Label12.TabIndex = 4;
            this.Label12.Text = "&Zero Range  (0.0 - 100.0%)";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(11, 7);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(191, 16);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "&Capacity  (0.0000001 - 9999999.0)";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(11, 193);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(191, 16);
            this.Label14.TabIndex = 6;
            this.Label14.Text = "&Motion Band  (0 - 100d)";
            // 
            // Label16
            // 
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label16.Location = new System.Drawing.Point(11, 56);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(191, 16);
            this.Label16.TabIndex = 2;
            this.Label16.Text = "Zero Track &Band  (0.0 - 100.0d)";
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.panel8);
            this.TabPage2.Controls.Add(this.panel9);
            this.TabPage2.Controls.Add(this.panel7);
            this.TabPage2.Controls.Add(this.tb_CMD_SC_CUNITSMULT);
            this.TabPage2.Controls.Add(this.label29);
            this.TabPage2.Controls.Add(this.label31);
            this.TabPage2.Controls.Add(this.tb_CMD_SC_CUNITS);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(626, 431);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Formatting";
            this.TabPage2.UseVisualStyleBackColor = true;
            this.TabPage2.Visible = false;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.panel11);
            this.panel8.Controls.Add(this.secondaryDisplayDivisionList);
            this.panel8.Controls.Add(this.lbl_secondaryDecimalPointList);
            this.panel8.Controls.Add(this.secondaryDecimalPointList);
            this.panel8.Controls.Add(this.lbl_secondaryDisplayDivisionList);
            this.panel8.Controls.Add(this.secondaryUnitsEnabled);
            this.panel8.Controls.Add(this.lbl_secondaryUnitsList);
            this.panel8.Controls.Add(this.secondaryUnitsList);
            this.panel8.Location = new System.Drawing.Point(181, 9);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(150, 318);
            this.panel8.TabIndex = 55;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.Gainsboro;
            this.panel11.Controls.Add(this.label90);
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(150, 22);
            this.panel11.TabIndex = 53;
            // 
            // label90
            // 
            this.label90.BackColor = System.Drawing.Color.Transparent;
            this.label90.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label90.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label90.Location = new System.Drawing.Point(10, 0);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(129, 22);
            this.label90.TabIndex = 52;
            this.label90.Text = "Secondary Units";
            this.label90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // secondaryDisplayDivisionList
            // 
            this.secondaryDisplayDivisionList.Location = new System.Drawing.Point(12, 166);
            this.secondaryDisplayDivisionList.Name = "secondaryDisplayDivisionList";
            this.secondaryDisplayDivisionList.Size = new System.Drawing.Size(125, 43);
            this.secondaryDisplayDivisionList.TabIndex = 20;
            this.secondaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.secondaryDisplayDivisionList_SelectedIndexChanged);
            // 
            // lbl_secondaryDecimalPointList
            // 
            this.lbl_secondaryDecimalPointList.BackColor = System.Drawing.Color.Transparent;
            this.lbl_secondaryDecimalPointList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_secondaryDecimalPointList.Location = new System.Drawing.Point(10, 57);
            this.lbl_secondaryDecimalPointList.Name = "lbl_secondaryDecimalPointList";
            this.lbl_secondaryDecimalPointList.Size = new System.Drawing.Size(125, 16);
            this.lbl_secondaryDecimalPointList.TabIndex = 16;
            this.lbl_secondaryDecimalPointList.Text = "Decimal &Point";
            // 
            // secondaryDecimalPointList
            // 
            this.secondaryDecimalPointList.Location = new System.Drawing.Point(10, 74);
            this.secondaryDecimalPointList.Name = "secondaryDecimalPointList";
            this.secondaryDecimalPointList.Size = new System.Drawing.Size(125, 69);
            this.secondaryDecimalPointList.TabIndex = 17;
            this.secondaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.secondaryDecimalPointList_SelectedIndexChanged);
            // 
            // lbl_secondaryDisplayDivisionList
            // 
            this.lbl_secondaryDisplayDivisionList.BackColor = System.Drawing.Color.Transparent;
            this.lbl_secondaryDisplayDivisionList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_secondaryDisplayDivisionList.Location = new System.Drawing.Point(12, 149);
            this.lbl_secondaryDisplayDivisionList.Name = "lbl_secondaryDisplayDivisionList";
            this.lbl_secondaryDisplayDivisionList.Size = new System.Drawing.Size(125, 16);
            this.lbl_secondaryDisplayDivisionList.TabIndex = 18;
            this.lbl_secondaryDisplayDivisionList.Text = "&Display Divisions";
            // 
            // secondaryUnitsEnabled
            // 
            this.secondaryUnitsEnabled.Location = new System.Drawing.Point(12, 34);
            this.secondaryUnitsEnabled.Name = "secondaryUnitsEnabled";
            this.secondaryUnitsEnabled.Size = new System.Drawing.Size(125, 17);
            this.secondaryUnitsEnabled.TabIndex = 24;
            this.secondaryUnitsEnabled.Text = "Enabled";
            this.secondaryUnitsEnabled.UseVisualStyleBackColor = true;
            this.secondaryUnitsEnabled.CheckedChanged += new System.EventHandler(this.secondaryUnitsEnabled_CheckedChanged);
            // 
            // lbl_secondaryUnitsList
            // 
            this.lbl_secondaryUnitsList.BackColor = System.Drawing.Color.Transparent;
            this.lbl_secondaryUnitsList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_secondaryUnitsList.Location = new System.Drawing.Point(12, 216);
            this.lbl_secondaryUnitsList.Name = "lbl_secondaryUnitsList";
            this.lbl_secondaryUnitsList.Size = new System.Drawing.Size(125, 16);
            this.lbl_secondaryUnitsList.TabIndex = 19;
            this.lbl_secondaryUnitsList.Text = "&Units";
            // 
            // secondaryUnitsList
            // 
            this.secondaryUnitsList.Location = new System.Drawing.Point(12, 233);
            this.secondaryUnitsList.Name = "secondaryUnitsList";
            this.secondaryUnitsList.Size = new System.Drawing.Size(125, 69);
            this.secondaryUnitsList.TabIndex = 21;
            this.secondaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.secondaryUnitsList_SelectedIndexChanged);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.panel12);
            this.panel9.Controls.Add(this.tertiaryDecimalPointList);
            this.panel9.Controls.Add(this.lbl_tertiaryDecimalPointList);
            this.panel9.Controls.Add(this.tertiaryUnitsEnabled);
            this.panel9.Controls.Add(this.lbl_tertiaryDisplayDivisionList);
            this.panel9.Controls.Add(this.tertiaryDisplayDivisionList);
            this.panel9.Controls.Add(this.tertiaryUnitsList);
            this.panel9.Controls.Add(this.lbl_tertiaryUnitsList);
            this.panel9.Location = new System.Drawing.Point(351, 9);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(150, 318);
            this.panel9.TabIndex = 55;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Gainsboro;
            this.panel12.Controls.Add(this.label91);
            this.panel12.Location = new System.Drawing.Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(150, 22);
            this.panel12.TabIndex = 54;
            // 
            // label91
            // 
            this.label91.BackColor = System.Drawing.Color.Transparent;
            this.label91.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label91.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label91.Location = new System.Drawing.Point(10, -1);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(129, 22);
            this.label91.TabIndex = 53;
            this.label91.Text = "Tertiary Units";
            this.label91.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tertiaryDecimalPointList
            // 
            this.tertiaryDecimalPointList.Location = new System.Drawing.Point(11, 74);
            this.tertiaryDecimalPointList.Name = "tertiaryDecimalPointList";
            this.tertiaryDecimalPointList.Size = new System.Drawing.Size(125, 69);
            this.tertiaryDecimalPointList.TabIndex = 22;
            this.tertiaryDecimalPointList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDecimalPointList_SelectedIndexChanged);
            // 
            // lbl_tertiaryDecimalPointList
            // 
            this.lbl_tertiaryDecimalPointList.BackColor = System.Drawing.Color.Transparent;
            this.lbl_tertiaryDecimalPointList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_tertiaryDecimalPointList.Location = new System.Drawing.Point(11, 57);
            this.lbl_tertiaryDecimalPointList.Name = "lbl_tertiaryDecimalPointList";
            this.lbl_tertiaryDecimalPointList.Size = new System.Drawing.Size(122, 16);
            this.lbl_tertiaryDecimalPointList.TabIndex = 21;
            this.lbl_tertiaryDecimalPointList.Text = "Decimal &Point";
            // 
            // tertiaryUnitsEnabled
            // 
            this.tertiaryUnitsEnabled.Location = new System.Drawing.Point(12, 36);
            this.tertiaryUnitsEnabled.Name = "tertiaryUnitsEnabled";
            this.tertiaryUnitsEnabled.Size = new System.Drawing.Size(125, 17);
            this.tertiaryUnitsEnabled.TabIndex = 27;
            this.tertiaryUnitsEnabled.Text = "Enabled";
            this.tertiaryUnitsEnabled.UseVisualStyleBackColor = true;
            this.tertiaryUnitsEnabled.CheckedChanged += new System.EventHandler(this.tertiaryUnitsEnabled_CheckedChanged);
            // 
            // lbl_tertiaryDisplayDivisionList
            // 
            this.lbl_tertiaryDisplayDivisionList.BackColor = System.Drawing.Color.Transparent;
            this.lbl_tertiaryDisplayDivisionList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_tertiaryDisplayDivisionList.Location = new System.Drawing.Point(11, 149);
            this.lbl_tertiaryDisplayDivisionList.Name = "lbl_tertiaryDisplayDivisionList";
            this.lbl_tertiaryDisplayDivisionList.Size = new System.Drawing.Size(122, 16);
            this.lbl_tertiaryDisplayDivisionList.TabIndex = 23;
            this.lbl_tertiaryDisplayDivisionList.Text = "&Display Divisions";
            // 
            // tertiaryDisplayDivisionList
            // 
            this.tertiaryDisplayDivisionList.Location = new System.Drawing.Point(11, 166);
            this.tertiaryDisplayDivisionList.Name = "tertiaryDisplayDivisionList";
            this.tertiaryDisplayDivisionList.Size = new System.Drawing.Size(125, 43);
            this.tertiaryDisplayDivisionList.TabIndex = 24;
            this.tertiaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.tertiaryDisplayDivisionList_SelectedIndexChanged);
            // 
            // tertiaryUnitsList
            // 
            this.tertiaryUnitsList.Location = new System.Drawing.Point(11, 233);
            this.tertiaryUnitsList.Name = "tertiaryUnitsList";
            this.tertiaryUnitsList.Size = new System.Drawing.Size(125, 69);
            this.tertiaryUnitsList.TabIndex = 30;
            this.tertiaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.tertiaryUnitsList_SelectedIndexChanged);
            // 
            // lbl_tertiaryUnitsList
            // 
            this.lbl_tertiaryUnitsList.BackColor = System.Drawing.Color.Transparent;
            this.lbl_tertiaryUnitsList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_tertiaryUnitsList.Location = new System.Drawing.Point(11, 216);
            this.lbl_tertiaryUnitsList.Name = "lbl_tertiaryUnitsList";
            this.lbl_tertiaryUnitsList.Size = new System.Drawing.Size(122, 16);
            this.lbl_tertiaryUnitsList.TabIndex = 29;
            this.lbl_tertiaryUnitsList.Text = "&Units";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.panel10);
            this.panel7.Controls.Add(this.primaryDecPointList);
            this.panel7.Controls.Add(this.Label1);
            this.panel7.Controls.Add(this.Label2);
            this.panel7.Controls.Add(this.primaryDisplayDivisionList);
            this.panel7.Controls.Add(this.Label3);
            this.panel7.Controls.Add(this.primaryUnitsList);
            this.panel7.Location = new System.Drawing.Point(11, 9);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(150, 318);
            this.panel7.TabIndex = 54;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Gainsboro;
            this.panel10.Controls.Add(this.label89);
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(150, 22);
            this.panel10.TabIndex = 52;
            // 
            // label89
            // 
            this.label89.BackColor = System.Drawing.Color.Transparent;
            this.label89.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label89.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label89.Location = new System.Drawing.Point(10, -1);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(129, 22);
            this.label89.TabIndex = 51;
            this.label89.Text = "Primary Units";
            this.label89.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // primaryDecPointList
            // 
            this.primaryDecPointList.Location = new System.Drawing.Point(11, 73);
            this.primaryDecPointList.Name = "primaryDecPointList";
            this.primaryDecPointList.Size = new System.Drawing.Size(125, 69);
            this.primaryDecPointList.TabIndex = 2;
            this.primaryDecPointList.SelectedIndexChanged += new System.EventHandler(this.primaryDecPointList_SelectedIndexChanged);
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(11, 56);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(126, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Decimal &Point";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(11, 149);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(126, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Display Divisions";
            // 
            // primaryDisplayDivisionList
            // 
            this.primaryDisplayDivisionList.Location = new System.Drawing.Point(11, 166);
            this.primaryDisplayDivisionList.Name = "primaryDisplayDivisionList";
            this.primaryDisplayDivisionList.Size = new System.Drawing.Size(125, 43);
            this.primaryDisplayDivisionList.TabIndex = 7;
            this.primaryDisplayDivisionList.SelectedIndexChanged += new System.EventHandler(this.primaryDisplayDivisionList_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(11, 216);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(126, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Units";
            // 
            // primaryUnitsList
            // 
            this.primaryUnitsList.Location = new System.Drawing.Point(11, 233);
            this.primaryUnitsList.Name = "primaryUnitsList";
            this.primaryUnitsList.Size = new System.Drawing.Size(125, 69);
            this.primaryUnitsList.TabIndex = 15;
            this.primaryUnitsList.SelectedIndexChanged += new System.EventHandler(this.priomaryUnitsList_SelectedIndexChanged);
            // 
            // tb_CMD_SC_CUNITSMULT
            // 
            this.tb_CMD_SC_CUNITSMULT.Location = new System.Drawing.Point(22, 398);
            this.tb_CMD_SC_CUNITSMULT.MaxLength = 7;
            this.tb_CMD_SC_CUNITSMULT.Name = "tb_CMD_SC_CUNITSMULT";
            this.tb_CMD_SC_CUNITSMULT.Size = new System.Drawing.Size(125, 21);
            this.tb_CMD_SC_CUNITSMULT.TabIndex = 50;
            this.tb_CMD_SC_CUNITSMULT.TextChanged += new System.EventHandler(this.tb_CMD_SC_CUNITSMULT_TextChanged);
            this.tb_CMD_SC_CUNITSMULT.Leave += new System.EventHandler(this.tb_CMD_SC_CUNITSMULT_Leave);
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label29.Location = new System.Drawing.Point(22, 381);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(125, 16);
            this.label29.TabIndex = 49;
            this.label29.Text = "Custom Units Multiplier";
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label31.Location = new System.Drawing.Point(22, 338);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(126, 16);
            this.label31.TabIndex = 48;
            this.label31.Text = "Custom Units Name";
            // 
            // tb_CMD_SC_CUNITS
            // 
            this.tb_CMD_SC_CUNITS.Location = new System.Drawing.Point(22, 355);
            this.tb_CMD_SC_CUNITS.MaxLength = 7;
            this.tb_CMD_SC_CUNITS.Name = "tb_CMD_SC_CUNITS";
            this.tb_CMD_SC_CUNITS.Size = new System.Drawing.Size(126, 21);
            this.tb_CMD_SC_CUNITS.TabIndex = 47;
            this.tb_CMD_SC_CUNITS.TextChanged += new System.EventHandler(this.tb_CMD_SC_CUNITS_TextChanged);
            this.tb_CMD_SC_CUNITS.Leave += new System.EventHandler(this.tb_CMD_SC_CUNITS_Leave);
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
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(626, 431);
            this.tabPage9.TabIndex = 5;
            this.tabPage9.Text = "MRMI";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // lbl_SelectRanges
            // 
            this.lbl_SelectRanges.BackColor = System.Drawing.Color.Transparent;
            this.lbl_SelectRanges.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_SelectRanges.Location = new System.Drawing.Point(224, 11);
            this.lbl_SelectRanges.Name = "lbl_SelectRanges";
            this.lbl_SelectRanges.Size = new System.Drawing.Size(175, 16);
            this.lbl_SelectRanges.TabIndex = 77;
            this.lbl_SelectRanges.Text = "Select Number of Ranges";
            // 
            // radioButton_MRMI_3Range
            // 
            this.radioButton_MRMI_3Range.AutoSize = true;
            this.radioButton_MRMI_3Range.Location = new System.Drawing.Point(238, 49);
            this.radioButton_MRMI_3Range.Name = "radioButton_MRMI_3Range";
            this.radioButton_MRMI_3Range.Size = new System.Drawing.Size(72, 17);
            this.radioButton_MRMI_3Range.TabIndex = 76;
            this.radioButton_MRMI_3Range.TabStop = true;
            this.radioButton_MRMI_3Range.Text = "3 - Range";
            this.radioButton_MRMI_3Range.UseVisualStyleBackColor = true;
            this.radioButton_MRMI_3Range.CheckedChanged += new System.EventHandler(this.MRMINumberChanged_CheckedChanged);
            // 
            // radioButton_MRMI_2Range
            // 
            this.radioButton_MRMI_2Range.AutoSize = true;
            this.radioButton_MRMI_2Range.Location = new System.Drawing.Point(238, 30);
            this.radioButton_MRMI_2Range.Name = "radioButton_MRMI_2Range";
            this.radioButton_MRMI_2Range.Size = new System.Drawing.Size(72, 17);
            this.radioButton_MRMI_2Range.TabIndex = 75;
            this.radioButton_MRMI_2Range.TabStop = true;
            this.radioButton_MRMI_2Range.Text = "2 - Range";
            this.radioButton_MRMI_2Range.UseVisualStyleBackColor = true;
            this.radioButton_MRMI_2Range.CheckedChanged += new System.EventHandler(this.MRMINumberChanged_CheckedChanged);
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label28.Location = new System.Drawing.Point(23, 393);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(445, 23);
            this.label28.TabIndex = 70;
            this.label28.Text = "Note:  Scale Capacity and Formatting defines the High Range.";
            // 
            // panel_RangeMid
            // 
            this.panel_RangeMid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_RangeMid.Controls.Add(this.midRangeDecimalList);
            this.panel_RangeMid.Controls.Add(this.panel16);
            this.panel_RangeMid.Controls.Add(this.label57);
            this.panel_RangeMid.Controls.Add(this.midRangeCapacity);
            this.panel_RangeMid.Controls.Add(this.midRangeDisplayDivList);
            this.panel_RangeMid.Controls.Add(this.label22);
            this.panel_RangeMid.Controls.Add(this.label56);
            this.panel_RangeMid.Location = new System.Drawing.Point(262, 89);
            this.panel_RangeMid.Name = "panel_RangeMid";
            this.panel_RangeMid.Size = new System.Drawing.Size(191, 295);
            this.panel_RangeMid.TabIndex = 69;
            // 
            // midRangeDecimalList
            // 
            this.midRangeDecimalList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.midRangeDecimalList.IntegralHeight = false;
            this.midRangeDecimalList.Location = new System.Drawing.Point(11, 94);
            this.midRangeDecimalList.Name = "midRangeDecimalList";
            this.midRangeDecimalList.Size = new System.Drawing.Size(168, 118);
            this.midRangeDecimalList.TabIndex = 45;
            this.midRangeDecimalList.SelectedIndexChanged += new System.EventHandler(this.midRangeDecimalList_SelectedIndexChanged);
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.Gainsboro;
            this.panel16.Controls.Add(this.lbl_MidRange);
            this.panel16.Location = new System.Drawing.Point(0, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(190, 22);
            this.panel16.TabIndex = 55;
            // 
            // lbl_MidRange
            // 
            this.lbl_MidRange.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbl_MidRange.Location = new System.Drawing.Point(9, 0);
            this.lbl_MidRange.Name = "lbl_MidRange";
            this.lbl_MidRange.Size = new System.Drawing.Size(171, 20);
            this.lbl_MidRange.TabIndex = 0;
            this.lbl_MidRange.Text = "Middle Range";
            this.lbl_MidRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label57
            // 
            this.label57.BackColor = System.Drawing.Color.Transparent;
            this.label57.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label57.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label57.Location = new System.Drawing.Point(11, 32);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(124, 15);
            this.label57.TabIndex = 50;
            this.label57.Text = "Capacity";
            // 
            // midRangeCapacity
            // 
            this.midRangeCapacity.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.midRangeCapacity.Location = new System.Drawing.Point(11, 48);
            this.midRangeCapacity.Name = "midRangeCapacity";
            this.midRangeCapacity.Size = new System.Drawing.Size(168, 21);
            this.midRangeCapacity.TabIndex = 44;
            this.midRangeCapacity.TextChanged += new System.EventHandler(this.midRangeCapacity_TextChanged);
            this.midRangeCapacity.Leave += new System.EventHandler(this.RangeCapacity_Leave);
            // 
            // midRangeDisplayDivList
            // 
            this.midRangeDisplayDivList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.midRangeDisplayDivList.IntegralHeight = false;
            this.midRangeDisplayDivList.Location = new System.Drawing.Point(11, 236);
            this.midRangeDisplayDivList.Name = "midRangeDisplayDivList";
            this.midRangeDisplayDivList.Size = new System.Drawing.Size(168, 46);
            this.midRangeDisplayDivList.TabIndex = 46;
            this.midRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.midRangeDisplayDivList_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(11, 219);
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
            this.label56.Location = new System.Drawing.Point(11, 77);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(124, 16);
            this.label56.TabIndex = 51;
            this.label56.Text = "Decimal &Point";
            // 
            // panel_RangeLow
            // 
            this.panel_RangeLow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_RangeLow.Controls.Add(this.panel14);
            this.panel_RangeLow.Controls.Add(this.lowRangeDecimalList);
            this.panel_RangeLow.Controls.Add(this.label55);
            this.panel_RangeLow.Controls.Add(this.label60);
            this.panel_RangeLow.Controls.Add(this.label61);
            this.panel_RangeLow.Controls.Add(this.lowRangeCapacity);
            this.panel_RangeLow.Controls.Add(this.lowRangeDisplayDivList);
            this.panel_RangeLow.Location = new System.Drawing.Point(26, 89);
            this.panel_RangeLow.Name = "panel_RangeLow";
            this.panel_RangeLow.Size = new System.Drawing.Size(191, 295);
            this.panel_RangeLow.TabIndex = 68;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Gainsboro;
            this.panel14.Controls.Add(this.lbl_LowRange);
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(190, 22);
            this.panel14.TabIndex = 55;
            // 
            // lbl_LowRange
            // 
            this.lbl_LowRange.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbl_LowRange.Location = new System.Drawing.Point(9, 0);
            this.lbl_LowRange.Name = "lbl_LowRange";
            this.lbl_LowRange.Size = new System.Drawing.Size(171, 20);
            this.lbl_LowRange.TabIndex = 0;
            this.lbl_LowRange.Text = "Low Range";
            this.lbl_LowRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lowRangeDecimalList
            // 
            this.lowRangeDecimalList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lowRangeDecimalList.IntegralHeight = false;
            this.lowRangeDecimalList.Location = new System.Drawing.Point(10, 94);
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
            this.label55.Location = new System.Drawing.Point(10, 219);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(135, 16);
            this.label55.TabIndex = 52;
            this.label55.Text = "&Display Divisions";
            // 
            // label60
            // 
            this.label60.BackColor = System.Drawing.Color.Transparent;
            this.label60.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label60.Location = new System.Drawing.Point(10, 77);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(121, 16);
            this.label60.TabIndex = 54;
            this.label60.Text = "Decimal &Point";
            // 
            // label61
            // 
            this.label61.BackColor = System.Drawing.Color.Transparent;
            this.label61.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label61.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label61.Location = new System.Drawing.Point(10, 32);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(135, 15);
            this.label61.TabIndex = 53;
            this.label61.Text = "Capacity";
            // 
            // lowRangeCapacity
            // 
            this.lowRangeCapacity.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lowRangeCapacity.Location = new System.Drawing.Point(10, 48);
            this.lowRangeCapacity.Name = "lowRangeCapacity";
            this.lowRangeCapacity.Size = new System.Drawing.Size(168, 21);
            this.lowRangeCapacity.TabIndex = 47;
            this.lowRangeCapacity.TextChanged += new System.EventHandler(this.lowRangeCapacity_TextChanged);
            this.lowRangeCapacity.Leave += new System.EventHandler(this.RangeCapacity_Leave);
            // 
            // lowRangeDisplayDivList
            // 
            this.lowRangeDisplayDivList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lowRangeDisplayDivList.IntegralHeight = false;
            this.lowRangeDisplayDivList.Location = new System.Drawing.Point(10, 236);
            this.lowRangeDisplayDivList.Name = "lowRangeDisplayDivList";
            this.lowRangeDisplayDivList.Size = new System.Drawing.Size(168, 46);
            this.lowRangeDisplayDivList.TabIndex = 49;
            this.lowRangeDisplayDivList.SelectedIndexChanged += new System.EventHandler(this.lowRangeDisplayDivList_SelectedIndexChanged);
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
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.pn_Kalman);
            this.TabPage3.Controls.Add(this.pn_Damping);
            this.TabPage3.Controls.Add(this.pn_Adaptive);
            this.TabPage3.Controls.Add(this.pn_Averaging);
            this.TabPage3.Controls.Add(this.cbDigitalFilter);
            this.TabPage3.Controls.Add(this.label26);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(626, 431);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Filtering";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // pn_Kalman
            // 
            this.pn_Kalman.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_Kalman.Controls.Add(this.panel31);
            this.pn_Kalman.Controls.Add(this.tb_CMD_SC_KALMANTHRESH);
            this.pn_Kalman.Controls.Add(this.label83);
            this.pn_Kalman.Controls.Add(this.tb_CMD_SC_KALMANR);
            this.pn_Kalman.Controls.Add(this.label80);
            this.pn_Kalman.Controls.Add(this.tb_CMD_SC_KALMANQ);
            this.pn_Kalman.Controls.Add(this.label78);
            this.pn_Kalman.Location = new System.Drawing.Point(17, 273);
            this.pn_Kalman.Name = "pn_Kalman";
            this.pn_Kalman.Size = new System.Drawing.Size(437, 70);
            this.pn_Kalman.TabIndex = 50;
            // 
            // panel31
            // 
            this.panel31.BackColor = System.Drawing.Color.Gainsboro;
            this.panel31.Controls.Add(this.label82);
            this.panel31.Location = new System.Drawing.Point(0, 0);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(188, 20);
            this.panel31.TabIndex = 49;
            // 
            // label82
            // 
            this.label82.BackColor = System.Drawing.Color.Transparent;
            this.label82.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label82.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label82.Location = new System.Drawing.Point(4, 1);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(178, 16);
            this.label82.TabIndex = 33;
            this.label82.Text = "Kalman";
            // 
            // tb_CMD_SC_KALMANTHRESH
            // 
            this.tb_CMD_SC_KALMANTHRESH.Location = new System.Drawing.Point(301, 40);
            this.tb_CMD_SC_KALMANTHRESH.MaxLength = 7;
            this.tb_CMD_SC_KALMANTHRESH.Name = "tb_CMD_SC_KALMANTHRESH";
            this.tb_CMD_SC_KALMANTHRESH.Size = new System.Drawing.Size(122, 21);
            this.tb_CMD_SC_KALMANTHRESH.TabIndex = 41;
            // 
            // label83
            // 
            this.label83.BackColor = System.Drawing.Color.Transparent;
            this.label83.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label83.Location = new System.Drawing.Point(299, 23);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(122, 16);
            this.label83.TabIndex = 40;
            this.label83.Text = "Threshold";
            // 
            // tb_CMD_SC_KALMANR
            // 
            this.tb_CMD_SC_KALMANR.Location = new System.Drawing.Point(163, 40);
            this.tb_CMD_SC_KALMANR.MaxLength = 7;
            this.tb_CMD_SC_KALMANR.Name = "tb_CMD_SC_KALMANR";
            this.tb_CMD_SC_KALMANR.Size = new System.Drawing.Size(122, 21);
            this.tb_CMD_SC_KALMANR.TabIndex = 39;
            // 
            // label80
            // 
            this.label80.BackColor = System.Drawing.Color.Transparent;
            this.label80.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label80.Location = new System.Drawing.Point(160, 23);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(122, 16);
            this.label80.TabIndex = 38;
            this.label80.Text = "R Value";
            // 
            // tb_CMD_SC_KALMANQ
            // 
            this.tb_CMD_SC_KALMANQ.Location = new System.Drawing.Point(24, 40);
            this.tb_CMD_SC_KALMANQ.MaxLength = 7;
            this.tb_CMD_SC_KALMANQ.Name = "tb_CMD_SC_KALMANQ";
            this.tb_CMD_SC_KALMANQ.Size = new System.Drawing.Size(122, 21);
            this.tb_CMD_SC_KALMANQ.TabIndex = 37;
            // 
            // label78
            // 
            this.label78.BackColor = System.Drawing.Color.Transparent;
            this.label78.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label78.Location = new System.Drawing.Point(21, 23);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(122, 16);
            this.label78.TabIndex = 36;
            this.label78.Text = "Q Value";
            // 
            // pn_Damping
            // 
            this.pn_Damping.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_Damping.Controls.Add(this.panel32);
            this.pn_Damping.Controls.Add(this.txtDampingTime);
            this.pn_Damping.Controls.Add(this.label67);
            this.pn_Damping.Location = new System.Drawing.Point(17, 365);
            this.pn_Damping.Name = "pn_Damping";
            this.pn_Damping.Size = new System.Drawing.Size(437, 48);
            this.pn_Damping.TabIndex = 50;
            // 
            // panel32
            // 
            this.panel32.BackColor = System.Drawing.Color.Gainsboro;
            this.panel32.Controls.Add(this.label9);
            this.panel32.Location = new System.Drawing.Point(0, 0);
            this.panel32.Name = "panel32";
            this.panel32.Size = new System.Drawing.Size(188, 20);
            this.panel32.TabIndex = 50;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(3, 1);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(178, 16);
            this.label9.TabIndex = 47;
            this.label9.Text = "Damping Filter";
            // 
            // txtDampingTime
            // 
            this.txtDampingTime.Location = new System.Drawing.Point(302, 20);
            this.txtDampingTime.MaxLength = 7;
            this.txtDampingTime.Name = "txtDampingTime";
            this.txtDampingTime.Size = new System.Drawing.Size(121, 21);
            this.txtDampingTime.TabIndex = 30;
            this.txtDampingTime.TextChanged += new System.EventHandler(this.txtDampingTime_TextChanged);
            this.txtDampingTime.Leave += new System.EventHandler(this.txtDampingTime_Leave);
            // 
            // label67
            // 
            this.label67.BackColor = System.Drawing.Color.Transparent;
            this.label67.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label67.Location = new System.Drawing.Point(27, 25);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(275, 16);
            this.label67.TabIndex = 29;
            this.label67.Text = "Damping Time Constant  (1 - 2560 in 0.1 sec intervals)";
            // 
            // pn_Adaptive
            // 
            this.pn_Adaptive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_Adaptive.Controls.Add(this.panel30);
            this.pn_Adaptive.Controls.Add(this.abFilterThreshold);
            this.pn_Adaptive.Controls.Add(this.label69);
            this.pn_Adaptive.Controls.Add(this.abSensitivity);
            this.pn_Adaptive.Controls.Add(this.label70);
            this.pn_Adaptive.Location = new System.Drawing.Point(17, 183);
            this.pn_Adaptive.Name = "pn_Adaptive";
            this.pn_Adaptive.Size = new System.Drawing.Size(437, 70);
            this.pn_Adaptive.TabIndex = 49;
            // 
            // panel30
            // 
            this.panel30.BackColor = System.Drawing.Color.Gainsboro;
            this.panel30.Controls.Add(this.label68);
            this.panel30.Location = new System.Drawing.Point(0, 0);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(188, 20);
            this.panel30.TabIndex = 48;
            // 
            // label68
            // 
            this.label68.BackColor = System.Drawing.Color.Transparent;
            this.label68.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label68.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label68.Location = new System.Drawing.Point(3, 1);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(178, 16);
            this.label68.TabIndex = 33;
            this.label68.Text = "Adaptive A-B Digital Filter";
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
            this.label69.Text = "Threshold (Display Divisions)";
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
            this.label70.Text = "Sensitivity";
            // 
            // pn_Averaging
            // 
            this.pn_Averaging.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.pn_Averaging.Location = new System.Drawing.Point(17, 43);
            this.pn_Averaging.Name = "pn_Averaging";
            this.pn_Averaging.Size = new System.Drawing.Size(437, 122);
            this.pn_Averaging.TabIndex = 48;
            // 
            // digitalFilterSensitivityList
            // 
            this.digitalFilterSensitivityList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilterSensitivityList.Location = new System.Drawing.Point(24, 90);
            this.digitalFilterSensitivityList.Name = "digitalFilterSensitivityList";
            this.digitalFilterSensitivityList.Size = new System.Drawing.Size(181, 21);
            this.digitalFilterSensitivityList.TabIndex = 50;
            this.digitalFilterSensitivityList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterSensitivityList_SelectedIndexChanged);
            // 
            // digitalFilterThresholdList
            // 
            this.digitalFilterThresholdList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilterThresholdList.Location = new System.Drawing.Point(239, 90);
            this.digitalFilterThresholdList.Name = "digitalFilterThresholdList";
            this.digitalFilterThresholdList.Size = new System.Drawing.Size(181, 21);
            this.digitalFilterThresholdList.TabIndex = 49;
            this.digitalFilterThresholdList.SelectedIndexChanged += new System.EventHandler(this.digitalFilterThresholdList_SelectedIndexChanged);
            // 
            // panel29
            // 
            this.panel29.BackColor = System.Drawing.Color.Gainsboro;
            this.panel29.Controls.Add(this.label27);
            this.panel29.Location = new System.Drawing.Point(0, 0);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(188, 20);
            this.panel29.TabIndex = 47;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label27.Location = new System.Drawing.Point(4, 1);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(178, 16);
            this.label27.TabIndex = 38;
            this.label27.Text = "Averaging Three Stage Filter";
            // 
            // rattleTrapEnabled
            // 
            this.rattleTrapEnabled.BackColor = System.Drawing.Color.Transparent;
            this.rattleTrapEnabled.Location = new System.Drawing.Point(286, 5);
            this.rattleTrapEnabled.Name = "rattleTrapEnabled";
            this.rattleTrapEnabled.Size = new System.Drawing.Size(143, 16);
            this.rattleTrapEnabled.TabIndex = 46;
            this.rattleTrapEnabled.Text = "RattleTrap Enabled";
            this.rattleTrapEnabled.UseVisualStyleBackColor = false;
            this.rattleTrapEnabled.CheckedChanged += new System.EventHandler(this.rattleTrapEnabled_CheckedChanged);
            // 
            // digitalFilter3
            // 
            this.digitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter3.Location = new System.Drawing.Point(277, 44);
            this.digitalFilter3.Name = "digitalFilter3";
            this.digitalFilter3.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter3.TabIndex = 44;
            this.digitalFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // digitalFilter2
            // 
            this.digitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter2.Location = new System.Drawing.Point(148, 44);
            this.digitalFilter2.Name = "digitalFilter2";
            this.digitalFilter2.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter2.TabIndex = 43;
            this.digitalFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // digitalFilter1
            // 
            this.digitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digitalFilter1.Location = new System.Drawing.Point(24, 44);
            this.digitalFilter1.Name = "digitalFilter1";
            this.digitalFilter1.Size = new System.Drawing.Size(96, 21);
            this.digitalFilter1.TabIndex = 42;
            this.digitalFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Location = new System.Drawing.Point(274, 27);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(96, 16);
            this.label34.TabIndex = 41;
            this.label34.Text = "Stage Three";
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.Location = new System.Drawing.Point(148, 27);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(96, 16);
            this.label33.TabIndex = 40;
            this.label33.Text = "Stage Two";
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(21, 27);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(96, 16);
            this.label32.TabIndex = 39;
            this.label32.Text = "Stage One";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(236, 73);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(184, 16);
            this.label37.TabIndex = 10;
            this.label37.Text = "Threshold";
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(21, 73);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 16);
            this.label35.TabIndex = 8;
            this.label35.Text = "Sensitivity";
            // 
            // cbDigitalFilter
            // 
            this.cbDigitalFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDigitalFilter.Location = new System.Drawing.Point(102, 10);
            this.cbDigitalFilter.Name = "cbDigitalFilter";
            this.cbDigitalFilter.Size = new System.Drawing.Size(181, 21);
            this.cbDigitalFilter.TabIndex = 32;
            this.cbDigitalFilter.SelectedIndexChanged += new System.EventHandler(this.cbDigitalFilter_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label26.Location = new System.Drawing.Point(19, 10);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(79, 18);
            this.label26.TabIndex = 31;
            this.label26.Text = "Filter Type";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.panel3);
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(626, 431);
            this.tabPage11.TabIndex = 8;
            this.tabPage11.Text = "Diagnostics";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.tc_Diagnostics);
            this.panel3.Location = new System.Drawing.Point(21, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(357, 245);
            this.panel3.TabIndex = 103;
            // 
            // tc_Diagnostics
            // 
            this.tc_Diagnostics.Controls.Add(this.tabPage4);
            this.tc_Diagnostics.Controls.Add(this.tabPage5);
            this.tc_Diagnostics.Controls.Add(this.tabPage6);
            this.tc_Diagnostics.Controls.Add(this.tabPage12);
            this.tc_Diagnostics.Controls.Add(this.tabPage13);
            this.tc_Diagnostics.Location = new System.Drawing.Point(6, 6);
            this.tc_Diagnostics.Name = "tc_Diagnostics";
            this.tc_Diagnostics.SelectedIndex = 0;
            this.tc_Diagnostics.Size = new System.Drawing.Size(342, 232);
            this.tc_Diagnostics.TabIndex = 102;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.Transparent;
            this.tabPage4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.tb_CMD_DIA_UNDERLOAD);
            this.tabPage4.Controls.Add(this.label66);
            this.tabPage4.Controls.Add(this.tb_CMD_DIA_OVERLOAD);
            this.tabPage4.Controls.Add(this.label71);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(334, 206);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = " Range ";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label5.Location = new System.Drawing.Point(6, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(328, 16);
            this.label5.TabIndex = 91;
            this.label5.Text = "Values are expressed in percent of Individual Load Cell Capacity";
            // 
            // tb_CMD_DIA_UNDERLOAD
            // 
            this.tb_CMD_DIA_UNDERLOAD.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_UNDERLOAD.Location = new System.Drawing.Point(20, 117);
            this.tb_CMD_DIA_UNDERLOAD.Name = "tb_CMD_DIA_UNDERLOAD";
            this.tb_CMD_DIA_UNDERLOAD.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_UNDERLOAD.TabIndex = 90;
            this.tb_CMD_DIA_UNDERLOAD.TextChanged += new System.EventHandler(this.tb_CMD_DIA_UNDERLOAD_TextChanged);
            this.tb_CMD_DIA_UNDERLOAD.Leave += new System.EventHandler(this.tb_CMD_DIA_UNDERLOAD_Leave);
            // 
            // label66
            // 
            this.label66.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label66.Location = new System.Drawing.Point(20, 100);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(93, 16);
            this.label66.TabIndex = 89;
            this.label66.Text = "Underload (%)";
            // 
            // tb_CMD_DIA_OVERLOAD
            // 
            this.tb_CMD_DIA_OVERLOAD.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_OVERLOAD.Location = new System.Drawing.Point(20, 70);
            this.tb_CMD_DIA_OVERLOAD.Name = "tb_CMD_DIA_OVERLOAD";
            this.tb_CMD_DIA_OVERLOAD.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_OVERLOAD.TabIndex = 87;
            this.tb_CMD_DIA_OVERLOAD.TextChanged += new System.EventHandler(this.tb_CMD_DIA_OVERLOAD_TextChanged);
            this.tb_CMD_DIA_OVERLOAD.Leave += new System.EventHandler(this.tb_CMD_DIA_OVERLOAD_Leave);
            // 
            // label71
            // 
            this.label71.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label71.Location = new System.Drawing.Point(20, 53);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(93, 16);
            this.label71.TabIndex = 86;
            this.label71.Text = "Overload (%)";
            // 
            // tabPage5
            // 
            this.tabPage5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage5.Controls.Add(this.lb_CMD_DIA_DRIFT_THRESH_Weight);
            this.tabPage5.Controls.Add(this.lb_CMD_DIA_DRIFT_RANGE_Weight);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.tb_CMD_DIA_DRIFT_TIME);
            this.tabPage5.Controls.Add(this.tb_CMD_DIA_DRIFT_RANGE);
            this.tabPage5.Controls.Add(this.label49);
            this.tabPage5.Controls.Add(this.label24);
            this.tabPage5.Controls.Add(this.tb_CMD_DIA_DRIFT_THRESH);
            this.tabPage5.Controls.Add(this.cb_CMD_DIA_DRIFT);
            this.tabPage5.Controls.Add(this.label36);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(334, 206);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = " Drift ";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // lb_CMD_DIA_DRIFT_THRESH_Weight
            // 
            this.lb_CMD_DIA_DRIFT_THRESH_Weight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_DIA_DRIFT_THRESH_Weight.Location = new System.Drawing.Point(124, 121);
            this.lb_CMD_DIA_DRIFT_THRESH_Weight.Name = "lb_CMD_DIA_DRIFT_THRESH_Weight";
            this.lb_CMD_DIA_DRIFT_THRESH_Weight.Size = new System.Drawing.Size(93, 16);
            this.lb_CMD_DIA_DRIFT_THRESH_Weight.TabIndex = 95;
            this.lb_CMD_DIA_DRIFT_THRESH_Weight.Text = "xxxxx.x lb";
            // 
            // lb_CMD_DIA_DRIFT_RANGE_Weight
            // 
            this.lb_CMD_DIA_DRIFT_RANGE_Weight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_DIA_DRIFT_RANGE_Weight.Location = new System.Drawing.Point(124, 74);
            this.lb_CMD_DIA_DRIFT_RANGE_Weight.Name = "lb_CMD_DIA_DRIFT_RANGE_Weight";
            this.lb_CMD_DIA_DRIFT_RANGE_Weight.Size = new System.Drawing.Size(93, 16);
            this.lb_CMD_DIA_DRIFT_RANGE_Weight.TabIndex = 94;
            this.lb_CMD_DIA_DRIFT_RANGE_Weight.Text = "xxxxx.x lb";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label6.Location = new System.Drawing.Point(9, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(321, 16);
            this.label6.TabIndex = 93;
            this.label6.Text = "Values are expressed in percent of Scale Capacity";
            // 
            // tb_CMD_DIA_DRIFT_TIME
            // 
            this.tb_CMD_DIA_DRIFT_TIME.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_DRIFT_TIME.Location = new System.Drawing.Point(20, 167);
            this.tb_CMD_DIA_DRIFT_TIME.Name = "tb_CMD_DIA_DRIFT_TIME";
            this.tb_CMD_DIA_DRIFT_TIME.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_DRIFT_TIME.TabIndex = 92;
            this.tb_CMD_DIA_DRIFT_TIME.TextChanged += new System.EventHandler(this.tb_CMD_DIA_DRIFT_TIME_TextChanged);
            this.tb_CMD_DIA_DRIFT_TIME.Leave += new System.EventHandler(this.tb_CMD_DIA_DRIFT_TIME_Leave);
            // 
            // tb_CMD_DIA_DRIFT_RANGE
            // 
            this.tb_CMD_DIA_DRIFT_RANGE.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_DRIFT_RANGE.Location = new System.Drawing.Point(20, 70);
            this.tb_CMD_DIA_DRIFT_RANGE.Name = "tb_CMD_DIA_DRIFT_RANGE";
            this.tb_CMD_DIA_DRIFT_RANGE.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_DRIFT_RANGE.TabIndex = 87;
            this.tb_CMD_DIA_DRIFT_RANGE.TextChanged += new System.EventHandler(this.tb_CMD_DIA_DRIFT_RANGE_TextChanged);
            this.tb_CMD_DIA_DRIFT_RANGE.Leave += new System.EventHandler(this.tb_CMD_DIA_DRIFT_RANGE_Leave);
            // 
            // label49
            // 
            this.label49.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label49.Location = new System.Drawing.Point(20, 150);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(93, 16);
            this.label49.TabIndex = 91;
            this.label49.Text = "Time (seconds)";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label24.Location = new System.Drawing.Point(20, 53);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(93, 16);
            this.label24.TabIndex = 86;
            this.label24.Text = "Range (%)";
            // 
            // tb_CMD_DIA_DRIFT_THRESH
            // 
            this.tb_CMD_DIA_DRIFT_THRESH.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_DRIFT_THRESH.Location = new System.Drawing.Point(20, 117);
            this.tb_CMD_DIA_DRIFT_THRESH.Name = "tb_CMD_DIA_DRIFT_THRESH";
            this.tb_CMD_DIA_DRIFT_THRESH.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_DRIFT_THRESH.TabIndex = 90;
            this.tb_CMD_DIA_DRIFT_THRESH.TextChanged += new System.EventHandler(this.tb_CMD_DIA_DRIFT_THRESH_TextChanged);
            this.tb_CMD_DIA_DRIFT_THRESH.Leave += new System.EventHandler(this.tb_CMD_DIA_DRIFT_THRESH_Leave);
            // 
            // cb_CMD_DIA_DRIFT
            // 
            this.cb_CMD_DIA_DRIFT.AutoSize = true;
            this.cb_CMD_DIA_DRIFT.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cb_CMD_DIA_DRIFT.Location = new System.Drawing.Point(20, 29);
            this.cb_CMD_DIA_DRIFT.Name = "cb_CMD_DIA_DRIFT";
            this.cb_CMD_DIA_DRIFT.Size = new System.Drawing.Size(58, 17);
            this.cb_CMD_DIA_DRIFT.TabIndex = 88;
            this.cb_CMD_DIA_DRIFT.Text = "Enable";
            this.cb_CMD_DIA_DRIFT.UseVisualStyleBackColor = true;
            this.cb_CMD_DIA_DRIFT.CheckedChanged += new System.EventHandler(this.cb_CMD_DIA_DRIFT_CheckedChanged);
            // 
            // label36
            // 
            this.label36.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label36.Location = new System.Drawing.Point(20, 100);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(93, 16);
            this.label36.TabIndex = 89;
            this.label36.Text = "Threshold (%)";
            // 
            // tabPage6
            // 
            this.tabPage6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage6.Controls.Add(this.lb_CMD_DIA_ZREF_THRESH_Weight);
            this.tabPage6.Controls.Add(this.lb_CMD_DIA_ZREF_RANGE_Weight);
            this.tabPage6.Controls.Add(this.label10);
            this.tabPage6.Controls.Add(this.tb_CMD_DIA_ZREF_TIME);
            this.tabPage6.Controls.Add(this.label50);
            this.tabPage6.Controls.Add(this.tb_CMD_DIA_ZREF_RANGE);
            this.tabPage6.Controls.Add(this.tb_CMD_DIA_ZREF_THRESH);
            this.tabPage6.Controls.Add(this.label52);
            this.tabPage6.Controls.Add(this.label51);
            this.tabPage6.Controls.Add(this.cb_CMD_DIA_ZREF);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(334, 206);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = " Zero Reference ";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // lb_CMD_DIA_ZREF_THRESH_Weight
            // 
            this.lb_CMD_DIA_ZREF_THRESH_Weight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_DIA_ZREF_THRESH_Weight.Location = new System.Drawing.Point(124, 121);
            this.lb_CMD_DIA_ZREF_THRESH_Weight.Name = "lb_CMD_DIA_ZREF_THRESH_Weight";
            this.lb_CMD_DIA_ZREF_THRESH_Weight.Size = new System.Drawing.Size(93, 16);
            this.lb_CMD_DIA_ZREF_THRESH_Weight.TabIndex = 103;
            this.lb_CMD_DIA_ZREF_THRESH_Weight.Text = "xxxxx.x lb";
            // 
            // lb_CMD_DIA_ZREF_RANGE_Weight
            // 
            this.lb_CMD_DIA_ZREF_RANGE_Weight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_DIA_ZREF_RANGE_Weight.Location = new System.Drawing.Point(124, 74);
            this.lb_CMD_DIA_ZREF_RANGE_Weight.Name = "lb_CMD_DIA_ZREF_RANGE_Weight";
            this.lb_CMD_DIA_ZREF_RANGE_Weight.Size = new System.Drawing.Size(93, 16);
            this.lb_CMD_DIA_ZREF_RANGE_Weight.TabIndex = 102;
            this.lb_CMD_DIA_ZREF_RANGE_Weight.Text = "xxxxx.x lb";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label10.Location = new System.Drawing.Point(9, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(297, 16);
            this.label10.TabIndex = 101;
            this.label10.Text = "Values are expressed in percent of Scale Capacity";
            // 
            // tb_CMD_DIA_ZREF_TIME
            // 
            this.tb_CMD_DIA_ZREF_TIME.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_ZREF_TIME.Location = new System.Drawing.Point(20, 167);
            this.tb_CMD_DIA_ZREF_TIME.Name = "tb_CMD_DIA_ZREF_TIME";
            this.tb_CMD_DIA_ZREF_TIME.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_ZREF_TIME.TabIndex = 100;
            this.tb_CMD_DIA_ZREF_TIME.TextChanged += new System.EventHandler(this.tb_CMD_DIA_ZREF_TIME_TextChanged);
            this.tb_CMD_DIA_ZREF_TIME.Leave += new System.EventHandler(this.tb_CMD_DIA_ZREF_TIME_Leave);
            // 
            // label50
            // 
            this.label50.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label50.Location = new System.Drawing.Point(20, 150);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(93, 16);
            this.label50.TabIndex = 99;
            this.label50.Text = "Time (seconds)";
            // 
            // tb_CMD_DIA_ZREF_RANGE
            // 
            this.tb_CMD_DIA_ZREF_RANGE.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_ZREF_RANGE.Location = new System.Drawing.Point(20, 70);
            this.tb_CMD_DIA_ZREF_RANGE.Name = "tb_CMD_DIA_ZREF_RANGE";
            this.tb_CMD_DIA_ZREF_RANGE.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_ZREF_RANGE.TabIndex = 95;
            this.tb_CMD_DIA_ZREF_RANGE.TextChanged += new System.EventHandler(this.tb_CMD_DIA_ZREF_RANGE_TextChanged);
            this.tb_CMD_DIA_ZREF_RANGE.Leave += new System.EventHandler(this.tb_CMD_DIA_ZREF_RANGE_Leave);
            // 
            // tb_CMD_DIA_ZREF_THRESH
            // 
            this.tb_CMD_DIA_ZREF_THRESH.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_ZREF_THRESH.Location = new System.Drawing.Point(20, 117);
            this.tb_CMD_DIA_ZREF_THRESH.Name = "tb_CMD_DIA_ZREF_THRESH";
            this.tb_CMD_DIA_ZREF_THRESH.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_ZREF_THRESH.TabIndex = 98;
            this.tb_CMD_DIA_ZREF_THRESH.TextChanged += new System.EventHandler(this.tb_CMD_DIA_ZREF_THRESH_TextChanged);
            this.tb_CMD_DIA_ZREF_THRESH.Leave += new System.EventHandler(this.tb_CMD_DIA_ZREF_THRESH_Leave);
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label52.Location = new System.Drawing.Point(20, 53);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(93, 16);
            this.label52.TabIndex = 94;
            this.label52.Text = "Range (%)";
            // 
            // label51
            // 
            this.label51.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label51.Location = new System.Drawing.Point(20, 100);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(93, 16);
            this.label51.TabIndex = 97;
            this.label51.Text = "Threshold (%)";
            // 
            // cb_CMD_DIA_ZREF
            // 
            this.cb_CMD_DIA_ZREF.AutoSize = true;
            this.cb_CMD_DIA_ZREF.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cb_CMD_DIA_ZREF.Location = new System.Drawing.Point(20, 29);
            this.cb_CMD_DIA_ZREF.Name = "cb_CMD_DIA_ZREF";
            this.cb_CMD_DIA_ZREF.Size = new System.Drawing.Size(58, 17);
            this.cb_CMD_DIA_ZREF.TabIndex = 96;
            this.cb_CMD_DIA_ZREF.Text = "Enable";
            this.cb_CMD_DIA_ZREF.UseVisualStyleBackColor = true;
            this.cb_CMD_DIA_ZREF.CheckedChanged += new System.EventHandler(this.cb_CMD_DIA_ZREF_CheckedChanged);
            // 
            // tabPage12
            // 
            this.tabPage12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage12.Controls.Add(this.lb_CMD_DIA_UNBAL_THRESH_Weight);
            this.tabPage12.Controls.Add(this.lb_CMD_DIA_UNBAL_RANGE_Weight);
            this.tabPage12.Controls.Add(this.label15);
            this.tabPage12.Controls.Add(this.tb_CMD_DIA_UNBAL_THRESH);
            this.tabPage12.Controls.Add(this.tb_CMD_DIA_UNBAL_RANGE);
            this.tabPage12.Controls.Add(this.label54);
            this.tabPage12.Controls.Add(this.label59);
            this.tabPage12.Controls.Add(this.cb_CMD_DIA_UNBAL);
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(334, 206);
            this.tabPage12.TabIndex = 3;
            this.tabPage12.Text = " Balance ";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // lb_CMD_DIA_UNBAL_THRESH_Weight
            // 
            this.lb_CMD_DIA_UNBAL_THRESH_Weight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_DIA_UNBAL_THRESH_Weight.Location = new System.Drawing.Point(124, 121);
            this.lb_CMD_DIA_UNBAL_THRESH_Weight.Name = "lb_CMD_DIA_UNBAL_THRESH_Weight";
            this.lb_CMD_DIA_UNBAL_THRESH_Weight.Size = new System.Drawing.Size(93, 16);
            this.lb_CMD_DIA_UNBAL_THRESH_Weight.TabIndex = 97;
            this.lb_CMD_DIA_UNBAL_THRESH_Weight.Text = "xxxxx.x lb";
            // 
            // lb_CMD_DIA_UNBAL_RANGE_Weight
            // 
            this.lb_CMD_DIA_UNBAL_RANGE_Weight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_DIA_UNBAL_RANGE_Weight.Location = new System.Drawing.Point(124, 74);
            this.lb_CMD_DIA_UNBAL_RANGE_Weight.Name = "lb_CMD_DIA_UNBAL_RANGE_Weight";
            this.lb_CMD_DIA_UNBAL_RANGE_Weight.Size = new System.Drawing.Size(93, 16);
            this.lb_CMD_DIA_UNBAL_RANGE_Weight.TabIndex = 96;
            this.lb_CMD_DIA_UNBAL_RANGE_Weight.Text = "xxxxx.x lb";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label15.Location = new System.Drawing.Point(9, 6);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(274, 16);
            this.label15.TabIndex = 94;
            this.label15.Text = "Values are expressed in percent of Scale Capacity";
            // 
            // tb_CMD_DIA_UNBAL_THRESH
            // 
            this.tb_CMD_DIA_UNBAL_THRESH.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_UNBAL_THRESH.Location = new System.Drawing.Point(20, 117);
            this.tb_CMD_DIA_UNBAL_THRESH.Name = "tb_CMD_DIA_UNBAL_THRESH";
            this.tb_CMD_DIA_UNBAL_THRESH.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_UNBAL_THRESH.TabIndex = 90;
            this.tb_CMD_DIA_UNBAL_THRESH.TextChanged += new System.EventHandler(this.tb_CMD_DIA_UNBAL_THRESH_TextChanged);
            this.tb_CMD_DIA_UNBAL_THRESH.Leave += new System.EventHandler(this.tb_CMD_DIA_UNBAL_THRESH_Leave);
            // 
            // tb_CMD_DIA_UNBAL_RANGE
            // 
            this.tb_CMD_DIA_UNBAL_RANGE.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_UNBAL_RANGE.Location = new System.Drawing.Point(20, 70);
            this.tb_CMD_DIA_UNBAL_RANGE.Name = "tb_CMD_DIA_UNBAL_RANGE";
            this.tb_CMD_DIA_UNBAL_RANGE.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_UNBAL_RANGE.TabIndex = 87;
            this.tb_CMD_DIA_UNBAL_RANGE.TextChanged += new System.EventHandler(this.tb_CMD_DIA_UNBAL_RANGE_TextChanged);
            this.tb_CMD_DIA_UNBAL_RANGE.Leave += new System.EventHandler(this.tb_CMD_DIA_UNBAL_RANGE_Leave);
            // 
            // label54
            // 
            this.label54.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label54.Location = new System.Drawing.Point(20, 100);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(93, 16);
            this.label54.TabIndex = 89;
            this.label54.Text = "Threshold (%)";
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label59.Location = new System.Drawing.Point(20, 53);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(93, 16);
            this.label59.TabIndex = 86;
            this.label59.Text = "Range (%)";
            // 
            // cb_CMD_DIA_UNBAL
            // 
            this.cb_CMD_DIA_UNBAL.AutoSize = true;
            this.cb_CMD_DIA_UNBAL.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cb_CMD_DIA_UNBAL.Location = new System.Drawing.Point(20, 29);
            this.cb_CMD_DIA_UNBAL.Name = "cb_CMD_DIA_UNBAL";
            this.cb_CMD_DIA_UNBAL.Size = new System.Drawing.Size(58, 17);
            this.cb_CMD_DIA_UNBAL.TabIndex = 88;
            this.cb_CMD_DIA_UNBAL.Text = "Enable";
            this.cb_CMD_DIA_UNBAL.UseVisualStyleBackColor = true;
            this.cb_CMD_DIA_UNBAL.CheckedChanged += new System.EventHandler(this.cb_CMD_DIA_UNBAL_CheckedChanged);
            // 
            // tabPage13
            // 
            this.tabPage13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage13.Controls.Add(this.tb_CMD_DIA_NOISE_TIME);
            this.tabPage13.Controls.Add(this.label53);
            this.tabPage13.Controls.Add(this.tb_CMD_DIA_NOISE_THRESH);
            this.tabPage13.Controls.Add(this.label62);
            this.tabPage13.Controls.Add(this.cb_CMD_DIA_NOISE);
            this.tabPage13.Location = new System.Drawing.Point(4, 22);
            this.tabPage13.Name = "tabPage13";
            this.tabPage13.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage13.Size = new System.Drawing.Size(334, 206);
            this.tabPage13.TabIndex = 4;
            this.tabPage13.Text = " Noise ";
            this.tabPage13.UseVisualStyleBackColor = true;
            // 
            // tb_CMD_DIA_NOISE_TIME
            // 
            this.tb_CMD_DIA_NOISE_TIME.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_NOISE_TIME.Location = new System.Drawing.Point(20, 117);
            this.tb_CMD_DIA_NOISE_TIME.Name = "tb_CMD_DIA_NOISE_TIME";
            this.tb_CMD_DIA_NOISE_TIME.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_NOISE_TIME.TabIndex = 90;
            this.tb_CMD_DIA_NOISE_TIME.TextChanged += new System.EventHandler(this.tb_CMD_DIA_NOISE_TIME_TextChanged);
            this.tb_CMD_DIA_NOISE_TIME.Leave += new System.EventHandler(this.tb_CMD_DIA_NOISE_TIME_Leave);
            // 
            // label53
            // 
            this.label53.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label53.Location = new System.Drawing.Point(20, 100);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(93, 16);
            this.label53.TabIndex = 89;
            this.label53.Text = "Time (seconds)";
            // 
            // tb_CMD_DIA_NOISE_THRESH
            // 
            this.tb_CMD_DIA_NOISE_THRESH.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_DIA_NOISE_THRESH.Location = new System.Drawing.Point(20, 70);
            this.tb_CMD_DIA_NOISE_THRESH.Name = "tb_CMD_DIA_NOISE_THRESH";
            this.tb_CMD_DIA_NOISE_THRESH.Size = new System.Drawing.Size(93, 21);
            this.tb_CMD_DIA_NOISE_THRESH.TabIndex = 87;
            this.tb_CMD_DIA_NOISE_THRESH.TextChanged += new System.EventHandler(this.tb_CMD_DIA_NOISE_THRESH_TextChanged);
            this.tb_CMD_DIA_NOISE_THRESH.Leave += new System.EventHandler(this.tb_CMD_DIA_NOISE_THRESH_Leave);
            // 
            // label62
            // 
            this.label62.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label62.Location = new System.Drawing.Point(20, 53);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(93, 16);
            this.label62.TabIndex = 86;
            this.label62.Text = "Threshold (uV)";
            // 
            // cb_CMD_DIA_NOISE
            // 
            this.cb_CMD_DIA_NOISE.AutoSize = true;
            this.cb_CMD_DIA_NOISE.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cb_CMD_DIA_NOISE.Location = new System.Drawing.Point(20, 29);
            this.cb_CMD_DIA_NOISE.Name = "cb_CMD_DIA_NOISE";
            this.cb_CMD_DIA_NOISE.Size = new System.Drawing.Size(58, 17);
            this.cb_CMD_DIA_NOISE.TabIndex = 88;
            this.cb_CMD_DIA_NOISE.Text = "Enable";
            this.cb_CMD_DIA_NOISE.UseVisualStyleBackColor = true;
            this.cb_CMD_DIA_NOISE.CheckedChanged += new System.EventHandler(this.cb_CMD_DIA_NOISE_CheckedChanged);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.panel25);
            this.tabPage10.Controls.Add(this.panel21);
            this.tabPage10.Controls.Add(this.panel17);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(626, 431);
            this.tabPage10.TabIndex = 7;
            this.tabPage10.Text = "Communications";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // panel25
            // 
            this.panel25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.panel25.Location = new System.Drawing.Point(19, 17);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(509, 141);
            this.panel25.TabIndex = 99;
            // 
            // label74
            // 
            this.label74.BackColor = System.Drawing.Color.Transparent;
            this.label74.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label74.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label74.Location = new System.Drawing.Point(273, 31);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(92, 16);
            this.label74.TabIndex = 14;
            this.label74.Text = "Destination 1";
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label30.Location = new System.Drawing.Point(184, 31);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(88, 16);
            this.label30.TabIndex = 94;
            this.label30.Text = "Setpoint Format";
            // 
            // lb_CMD_SC_SPFMT
            // 
            this.lb_CMD_SC_SPFMT.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_SPFMT.Location = new System.Drawing.Point(186, 48);
            this.lb_CMD_SC_SPFMT.Name = "lb_CMD_SC_SPFMT";
            this.lb_CMD_SC_SPFMT.Size = new System.Drawing.Size(75, 82);
            this.lb_CMD_SC_SPFMT.TabIndex = 95;
            this.lb_CMD_SC_SPFMT.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_SPFMT_SelectedIndexChanged);
            // 
            // lb_CMD_SC_PRNDEST2
            // 
            this.lb_CMD_SC_PRNDEST2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_PRNDEST2.Location = new System.Drawing.Point(390, 48);
            this.lb_CMD_SC_PRNDEST2.Name = "lb_CMD_SC_PRNDEST2";
            this.lb_CMD_SC_PRNDEST2.Size = new System.Drawing.Size(105, 82);
            this.lb_CMD_SC_PRNDEST2.TabIndex = 17;
            this.lb_CMD_SC_PRNDEST2.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_PRNDEST2_SelectedIndexChanged);
            // 
            // panel27
            // 
            this.panel27.BackColor = System.Drawing.Color.Gainsboro;
            this.panel27.Controls.Add(this.label98);
            this.panel27.Location = new System.Drawing.Point(0, 0);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(508, 22);
            this.panel27.TabIndex = 93;
            // 
            // label98
            // 
            this.label98.BackColor = System.Drawing.Color.Transparent;
            this.label98.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label98.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label98.Location = new System.Drawing.Point(7, 0);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(109, 20);
            this.label98.TabIndex = 52;
            this.label98.Text = "Demand";
            this.label98.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label75
            // 
            this.label75.BackColor = System.Drawing.Color.Transparent;
            this.label75.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label75.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label75.Location = new System.Drawing.Point(390, 31);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(92, 16);
            this.label75.TabIndex = 16;
            this.label75.Text = "Destination 2";
            // 
            // lb_CMD_SC_GFMT
            // 
            this.lb_CMD_SC_GFMT.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_GFMT.Location = new System.Drawing.Point(12, 48);
            this.lb_CMD_SC_GFMT.Name = "lb_CMD_SC_GFMT";
            this.lb_CMD_SC_GFMT.Size = new System.Drawing.Size(75, 82);
            this.lb_CMD_SC_GFMT.TabIndex = 11;
            this.lb_CMD_SC_GFMT.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_GFMT_SelectedIndexChanged);
            // 
            // lb_CMD_SC_PRNDEST
            // 
            this.lb_CMD_SC_PRNDEST.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_PRNDEST.Location = new System.Drawing.Point(273, 48);
            this.lb_CMD_SC_PRNDEST.Name = "lb_CMD_SC_PRNDEST";
            this.lb_CMD_SC_PRNDEST.Size = new System.Drawing.Size(105, 82);
            this.lb_CMD_SC_PRNDEST.TabIndex = 15;
            this.lb_CMD_SC_PRNDEST.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_PRNDEST_SelectedIndexChanged);
            // 
            // label72
            // 
            this.label72.BackColor = System.Drawing.Color.Transparent;
            this.label72.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label72.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label72.Location = new System.Drawing.Point(10, 31);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(76, 16);
            this.label72.TabIndex = 10;
            this.label72.Text = "Gross Format";
            // 
            // label73
            // 
            this.label73.BackColor = System.Drawing.Color.Transparent;
            this.label73.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label73.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label73.Location = new System.Drawing.Point(99, 31);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(74, 16);
            this.label73.TabIndex = 12;
            this.label73.Text = "Net Format";
            // 
            // lb_CMD_SC_NFMT
            // 
            this.lb_CMD_SC_NFMT.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_NFMT.Location = new System.Drawing.Point(99, 48);
            this.lb_CMD_SC_NFMT.Name = "lb_CMD_SC_NFMT";
            this.lb_CMD_SC_NFMT.Size = new System.Drawing.Size(75, 82);
            this.lb_CMD_SC_NFMT.TabIndex = 13;
            this.lb_CMD_SC_NFMT.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_NFMT_SelectedIndexChanged);
            // 
            // panel21
            // 
            this.panel21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel21.Controls.Add(this.lb_CMD_SC_STREAM2);
            this.panel21.Controls.Add(this.panel23);
            this.panel21.Controls.Add(this.label76);
            this.panel21.Controls.Add(this.lb_CMD_SC_STREAM);
            this.panel21.Controls.Add(this.label77);
            this.panel21.Controls.Add(this.lb_CMD_SC_SFMT);
            this.panel21.Controls.Add(this.label79);
            this.panel21.Location = new System.Drawing.Point(18, 182);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(335, 141);
            this.panel21.TabIndex = 98;
            // 
            // lb_CMD_SC_STREAM2
            // 
            this.lb_CMD_SC_STREAM2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_STREAM2.Location = new System.Drawing.Point(216, 49);
            this.lb_CMD_SC_STREAM2.Name = "lb_CMD_SC_STREAM2";
            this.lb_CMD_SC_STREAM2.Size = new System.Drawing.Size(105, 82);
            this.lb_CMD_SC_STREAM2.TabIndex = 17;
            this.lb_CMD_SC_STREAM2.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_STREAM2_SelectedIndexChanged);
            // 
            // panel23
            // 
            this.panel23.BackColor = System.Drawing.Color.Gainsboro;
            this.panel23.Controls.Add(this.label102);
            this.panel23.Location = new System.Drawing.Point(0, 0);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(334, 22);
            this.panel23.TabIndex = 93;
            // 
            // label102
            // 
            this.label102.BackColor = System.Drawing.Color.Transparent;
            this.label102.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label102.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label102.Location = new System.Drawing.Point(7, 0);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(109, 20);
            this.label102.TabIndex = 52;
            this.label102.Text = "Stream";
            this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label76
            // 
            this.label76.BackColor = System.Drawing.Color.Transparent;
            this.label76.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label76.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label76.Location = new System.Drawing.Point(216, 32);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(92, 16);
            this.label76.TabIndex = 16;
            this.label76.Text = "Destination 2";
            // 
            // lb_CMD_SC_STREAM
            // 
            this.lb_CMD_SC_STREAM.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_STREAM.Location = new System.Drawing.Point(98, 49);
            this.lb_CMD_SC_STREAM.Name = "lb_CMD_SC_STREAM";
            this.lb_CMD_SC_STREAM.Size = new System.Drawing.Size(105, 82);
            this.lb_CMD_SC_STREAM.TabIndex = 15;
            this.lb_CMD_SC_STREAM.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_STREAM_SelectedIndexChanged);
            // 
            // label77
            // 
            this.label77.BackColor = System.Drawing.Color.Transparent;
            this.label77.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label77.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label77.Location = new System.Drawing.Point(98, 32);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(92, 16);
            this.label77.TabIndex = 14;
            this.label77.Text = "Destination 1";
            // 
            // lb_CMD_SC_SFMT
            // 
            this.lb_CMD_SC_SFMT.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_SFMT.Location = new System.Drawing.Point(11, 49);
            this.lb_CMD_SC_SFMT.Name = "lb_CMD_SC_SFMT";
            this.lb_CMD_SC_SFMT.Size = new System.Drawing.Size(75, 82);
            this.lb_CMD_SC_SFMT.TabIndex = 11;
            this.lb_CMD_SC_SFMT.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_SFMT_SelectedIndexChanged);
            // 
            // label79
            // 
            this.label79.BackColor = System.Drawing.Color.Transparent;
            this.label79.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label79.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label79.Location = new System.Drawing.Point(9, 32);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(92, 16);
            this.label79.TabIndex = 10;
            this.label79.Text = "Stream Format";
            // 
            // panel17
            // 
            this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel17.Controls.Add(this.lb_CMD_SC_PFMT);
            this.panel17.Controls.Add(this.label81);
            this.panel17.Controls.Add(this.panel19);
            this.panel17.Location = new System.Drawing.Point(429, 182);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(99, 141);
            this.panel17.TabIndex = 97;
            // 
            // lb_CMD_SC_PFMT
            // 
            this.lb_CMD_SC_PFMT.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lb_CMD_SC_PFMT.Location = new System.Drawing.Point(11, 48);
            this.lb_CMD_SC_PFMT.Name = "lb_CMD_SC_PFMT";
            this.lb_CMD_SC_PFMT.Size = new System.Drawing.Size(75, 82);
            this.lb_CMD_SC_PFMT.TabIndex = 11;
            this.lb_CMD_SC_PFMT.SelectedIndexChanged += new System.EventHandler(this.lb_CMD_SC_PFMT_SelectedIndexChanged);
            // 
            // label81
            // 
            this.label81.BackColor = System.Drawing.Color.Transparent;
            this.label81.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label81.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label81.Location = new System.Drawing.Point(10, 31);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(88, 16);
            this.label81.TabIndex = 10;
            this.label81.Text = "Poll Format";
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.Gainsboro;
            this.panel19.Controls.Add(this.label101);
            this.panel19.Location = new System.Drawing.Point(0, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(98, 22);
            this.panel19.TabIndex = 93;
            // 
            // label101
            // 
            this.label101.BackColor = System.Drawing.Color.Transparent;
            this.label101.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label101.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label101.Location = new System.Drawing.Point(7, 0);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(91, 20);
            this.label101.TabIndex = 52;
            this.label101.Text = "Polling";
            this.label101.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(626, 431);
            this.tabPage8.TabIndex = 3;
            this.tabPage8.Text = "Calibration";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tb_SampleValues
            // 
            this.tb_SampleValues.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_SampleValues.Location = new System.Drawing.Point(26, 295);
            this.tb_SampleValues.Multiline = true;
            this.tb_SampleValues.Name = "tb_SampleValues";
            this.tb_SampleValues.ReadOnly = true;
            this.tb_SampleValues.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tb_SampleValues.Size = new System.Drawing.Size(355, 127);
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
            this.linearPanel.Location = new System.Drawing.Point(24, 99);
            this.linearPanel.Name = "linearPanel";
            this.linearPanel.Size = new System.Drawing.Size(358, 172);
            this.linearPanel.TabIndex = 71;
            this.linearPanel.TabStop = false;
            this.linearPanel.Text = "Linear Calibration Values";
            // 
            // linWeight5
            // 
            this.linWeight5.Location = new System.Drawing.Point(128, 139);
            this.linWeight5.Name = "linWeight5";
            this.linWeight5.ReadOnly = true;
            this.linWeight5.Size = new System.Drawing.Size(96, 21);
            this.linWeight5.TabIndex = 52;
            // 
            // linWeight1
            // 
            this.linWeight1.Location = new System.Drawing.Point(128, 43);
            this.linWeight1.Name = "linWeight1";
            this.linWeight1.ReadOnly = true;
            this.linWeight1.Size = new System.Drawing.Size(96, 21);
            this.linWeight1.TabIndex = 39;
            // 
            // linCount5
            // 
            this.linCount5.Location = new System.Drawing.Point(240, 139);
            this.linCount5.Name = "linCount5";
            this.linCount5.ReadOnly = true;
            this.linCount5.Size = new System.Drawing.Size(96, 21);
            this.linCount5.TabIndex = 51;
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(128, 22);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(48, 16);
            this.label43.TabIndex = 32;
            this.label43.Text = "Weight";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(16, 139);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 50;
            this.label7.Text = "5";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(240, 22);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(48, 16);
            this.label44.TabIndex = 33;
            this.label44.Text = "Counts";
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(20, 22);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(48, 16);
            this.label42.TabIndex = 31;
            this.label42.Text = "Point";
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(16, 43);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(48, 16);
            this.label45.TabIndex = 34;
            this.label45.Text = "1";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(16, 67);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(48, 16);
            this.label46.TabIndex = 35;
            this.label46.Text = "2";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(16, 91);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(48, 16);
            this.label47.TabIndex = 36;
            this.label47.Text = "3";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linWeight4
            // 
            this.linWeight4.Location = new System.Drawing.Point(128, 115);
            this.linWeight4.Name = "linWeight4";
            this.linWeight4.ReadOnly = true;
            this.linWeight4.Size = new System.Drawing.Size(96, 21);
            this.linWeight4.TabIndex = 46;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(16, 115);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(48, 16);
            this.label48.TabIndex = 37;
            this.label48.Text = "4";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linCount4
            // 
            this.linCount4.Location = new System.Drawing.Point(240, 115);
            this.linCount4.Name = "linCount4";
            this.linCount4.ReadOnly = true;
            this.linCount4.Size = new System.Drawing.Size(96, 21);
            this.linCount4.TabIndex = 45;
            // 
            // linCount1
            // 
            this.linCount1.Location = new System.Drawing.Point(240, 43);
            this.linCount1.Name = "linCount1";
            this.linCount1.ReadOnly = true;
            this.linCount1.Size = new System.Drawing.Size(96, 21);
            this.linCount1.TabIndex = 40;
            // 
            // linWeight3
            // 
            this.linWeight3.Location = new System.Drawing.Point(128, 91);
            this.linWeight3.Name = "linWeight3";
            this.linWeight3.ReadOnly = true;
            this.linWeight3.Size = new System.Drawing.Size(96, 21);
            this.linWeight3.TabIndex = 44;
            // 
            // linCount2
            // 
            this.linCount2.Location = new System.Drawing.Point(240, 67);
            this.linCount2.Name = "linCount2";
            this.linCount2.ReadOnly = true;
            this.linCount2.Size = new System.Drawing.Size(96, 21);
            this.linCount2.TabIndex = 41;
            // 
            // linCount3
            // 
            this.linCount3.Location = new System.Drawing.Point(240, 91);
            this.linCount3.Name = "linCount3";
            this.linCount3.ReadOnly = true;
            this.linCount3.Size = new System.Drawing.Size(96, 21);
            this.linCount3.TabIndex = 43;
            // 
            // linWeight2
            // 
            this.linWeight2.Location = new System.Drawing.Point(128, 67);
            this.linWeight2.Name = "linWeight2";
            this.linWeight2.ReadOnly = true;
            this.linWeight2.Size = new System.Drawing.Size(96, 21);
            this.linWeight2.TabIndex = 42;
            // 
            // cb_CMD_SC_CALTYPE
            // 
            this.cb_CMD_SC_CALTYPE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_CMD_SC_CALTYPE.Location = new System.Drawing.Point(24, 28);
            this.cb_CMD_SC_CALTYPE.Name = "cb_CMD_SC_CALTYPE";
            this.cb_CMD_SC_CALTYPE.Size = new System.Drawing.Size(157, 21);
            this.cb_CMD_SC_CALTYPE.TabIndex = 70;
            this.cb_CMD_SC_CALTYPE.SelectedIndexChanged += new System.EventHandler(this.cb_CMD_SC_CALTYPE_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(24, 11);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(156, 16);
            this.label25.TabIndex = 69;
            this.label25.Text = "Calibration Type";
            // 
            // wVal
            // 
            this.wVal.Location = new System.Drawing.Point(24, 71);
            this.wVal.Name = "wVal";
            this.wVal.ReadOnly = true;
            this.wVal.Size = new System.Drawing.Size(156, 21);
            this.wVal.TabIndex = 29;
            this.wVal.TextChanged += new System.EventHandler(this.wVal_TextChanged);
            this.wVal.Leave += new System.EventHandler(this.wVal_Leave);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(24, 54);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(156, 16);
            this.label40.TabIndex = 28;
            this.label40.Text = "Weight Value";
            // 
            // wSpan
            // 
            this.wSpan.Location = new System.Drawing.Point(226, 71);
            this.wSpan.Name = "wSpan";
            this.wSpan.ReadOnly = true;
            this.wSpan.Size = new System.Drawing.Size(156, 21);
            this.wSpan.TabIndex = 27;
            this.wSpan.TextChanged += new System.EventHandler(this.wSpan_TextChanged);
            this.wSpan.Leave += new System.EventHandler(this.wSpan_Leave);
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.Location = new System.Drawing.Point(226, 54);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(156, 16);
            this.label39.TabIndex = 26;
            this.label39.Text = "Counts Span";
            // 
            // wZero
            // 
            this.wZero.Location = new System.Drawing.Point(226, 28);
            this.wZero.Name = "wZero";
            this.wZero.ReadOnly = true;
            this.wZero.Size = new System.Drawing.Size(156, 21);
            this.wZero.TabIndex = 25;
            this.wZero.TextChanged += new System.EventHandler(this.wZero_TextChanged);
            this.wZero.Leave += new System.EventHandler(this.wZero_Leave);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(226, 11);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(156, 16);
            this.label38.TabIndex = 0;
            this.label38.Text = "Counts Zero";
            // 
            // lbl_Sample
            // 
            this.lbl_Sample.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Sample.Location = new System.Drawing.Point(24, 278);
            this.lbl_Sample.Name = "lbl_Sample";
            this.lbl_Sample.Size = new System.Drawing.Size(209, 16);
            this.lbl_Sample.TabIndex = 73;
            this.lbl_Sample.Text = "Load Cell Sample Values (Read Only)";
            // 
            // tabPage14
            // 
            this.tabPage14.Controls.Add(this.label88);
            this.tabPage14.Controls.Add(this.lbl_CMD_EMULSNAP);
            this.tabPage14.Controls.Add(this.label17);
            this.tabPage14.Controls.Add(this.tb_CMD_EMULSNAP_THRESH);
            this.tabPage14.Controls.Add(this.tb_CMD_EMULSNAP_COUNT);
            this.tabPage14.Controls.Add(this.label63);
            this.tabPage14.Controls.Add(this.label64);
            this.tabPage14.Controls.Add(this.label65);
            this.tabPage14.Controls.Add(this.tb_CMD_EMULSNAP_THRESET);
            this.tabPage14.Location = new System.Drawing.Point(4, 22);
            this.tabPage14.Name = "tabPage14";
            this.tabPage14.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage14.Size = new System.Drawing.Size(626, 431);
            this.tabPage14.TabIndex = 9;
            this.tabPage14.Text = "Tank Cell Emulation";
            this.tabPage14.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label17.Location = new System.Drawing.Point(14, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(432, 16);
            this.label17.TabIndex = 106;
            this.label17.Text = "Tank Cell Emulation settings are only required if it is a Tank / Vessel installati" +
    "on";
            // 
            // tb_CMD_EMULSNAP_THRESH
            // 
            this.tb_CMD_EMULSNAP_THRESH.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_EMULSNAP_THRESH.Location = new System.Drawing.Point(19, 105);
            this.tb_CMD_EMULSNAP_THRESH.Name = "tb_CMD_EMULSNAP_THRESH";
            this.tb_CMD_EMULSNAP_THRESH.Size = new System.Drawing.Size(157, 21);
            this.tb_CMD_EMULSNAP_THRESH.TabIndex = 105;
            this.tb_CMD_EMULSNAP_THRESH.TextChanged += new System.EventHandler(this.tb_CMD_EMULSNAP_THRESH_TextChanged);
            this.tb_CMD_EMULSNAP_THRESH.Leave += new System.EventHandler(this.tb_CMD_EMULSNAP_THRESH_Leave);
            // 
            // tb_CMD_EMULSNAP_COUNT
            // 
            this.tb_CMD_EMULSNAP_COUNT.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_EMULSNAP_COUNT.Location = new System.Drawing.Point(19, 62);
            this.tb_CMD_EMULSNAP_COUNT.Name = "tb_CMD_EMULSNAP_COUNT";
            this.tb_CMD_EMULSNAP_COUNT.Size = new System.Drawing.Size(157, 21);
            this.tb_CMD_EMULSNAP_COUNT.TabIndex = 101;
            this.tb_CMD_EMULSNAP_COUNT.TextChanged += new System.EventHandler(this.tb_CMD_EMULSNAP_COUNT_TextChanged);
            this.tb_CMD_EMULSNAP_COUNT.Leave += new System.EventHandler(this.tb_CMD_EMULSNAP_COUNT_Leave);
            // 
            // label63
            // 
            this.label63.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label63.Location = new System.Drawing.Point(19, 88);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(165, 16);
            this.label63.TabIndex = 104;
            this.label63.Text = "Threshold Value (% of Capacity)";
            // 
            // label64
            // 
            this.label64.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label64.Location = new System.Drawing.Point(18, 131);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(165, 16);
            this.label64.TabIndex = 102;
            this.label64.Text = "Reset Value (% of Capacity)";
            // 
            // label65
            // 
            this.label65.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label65.Location = new System.Drawing.Point(19, 45);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(165, 16);
            this.label65.TabIndex = 100;
            this.label65.Text = "Count  (>0 to Enable)";
            // 
            // tb_CMD_EMULSNAP_THRESET
            // 
            this.tb_CMD_EMULSNAP_THRESET.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tb_CMD_EMULSNAP_THRESET.Location = new System.Drawing.Point(18, 148);
            this.tb_CMD_EMULSNAP_THRESET.Name = "tb_CMD_EMULSNAP_THRESET";
            this.tb_CMD_EMULSNAP_THRESET.Size = new System.Drawing.Size(157, 21);
            this.tb_CMD_EMULSNAP_THRESET.TabIndex = 103;
            this.tb_CMD_EMULSNAP_THRESET.TextChanged += new System.EventHandler(this.tb_CMD_EMULSNAP_THRESET_TextChanged);
            this.tb_CMD_EMULSNAP_THRESET.Leave += new System.EventHandler(this.tb_CMD_EMULSNAP_THRESET_Leave);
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
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(626, 431);
            this.tabPage7.TabIndex = 10;
            this.tabPage7.Text = "Maintenance";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // tb_CMD_SC_MAX_DATE
            // 
            this.tb_CMD_SC_MAX_DATE.Location = new System.Drawing.Point(257, 149);
            this.tb_CMD_SC_MAX_DATE.Name = "tb_CMD_SC_MAX_DATE";
            this.tb_CMD_SC_MAX_DATE.ReadOnly = true;
            this.tb_CMD_SC_MAX_DATE.Size = new System.Drawing.Size(184, 21);
            this.tb_CMD_SC_MAX_DATE.TabIndex = 55;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(257, 132);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(184, 16);
            this.label18.TabIndex = 54;
            this.label18.Text = "Date of Maximum Weighment";
            // 
            // tb_CMD_SC_MAX_WEIGHT
            // 
            this.tb_CMD_SC_MAX_WEIGHT.Location = new System.Drawing.Point(257, 88);
            this.tb_CMD_SC_MAX_WEIGHT.Name = "tb_CMD_SC_MAX_WEIGHT";
            this.tb_CMD_SC_MAX_WEIGHT.ReadOnly = true;
            this.tb_CMD_SC_MAX_WEIGHT.Size = new System.Drawing.Size(184, 21);
            this.tb_CMD_SC_MAX_WEIGHT.TabIndex = 53;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(257, 71);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(184, 16);
            this.label19.TabIndex = 52;
            this.label19.Text = "Maximum Weighment";
            // 
            // tb_CMD_SC_NUMWEIGH
            // 
            this.tb_CMD_SC_NUMWEIGH.Location = new System.Drawing.Point(257, 28);
            this.tb_CMD_SC_NUMWEIGH.Name = "tb_CMD_SC_NUMWEIGH";
            this.tb_CMD_SC_NUMWEIGH.ReadOnly = true;
            this.tb_CMD_SC_NUMWEIGH.Size = new System.Drawing.Size(184, 21);
            this.tb_CMD_SC_NUMWEIGH.TabIndex = 51;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(257, 11);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(184, 16);
            this.label20.TabIndex = 50;
            this.label20.Text = "Number of Weighments";
            // 
            // tb_CMD_SC_WMTTHRH
            // 
            this.tb_CMD_SC_WMTTHRH.Location = new System.Drawing.Point(24, 28);
            this.tb_CMD_SC_WMTTHRH.Name = "tb_CMD_SC_WMTTHRH";
            this.tb_CMD_SC_WMTTHRH.Size = new System.Drawing.Size(184, 21);
            this.tb_CMD_SC_WMTTHRH.TabIndex = 49;
            this.tb_CMD_SC_WMTTHRH.TextChanged += new System.EventHandler(this.tb_CMD_SC_WMTTHRH_TextChanged);
            this.tb_CMD_SC_WMTTHRH.Leave += new System.EventHandler(this.tb_CMD_SC_WMTTHRH_Leave);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(24, 11);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(195, 16);
            this.label21.TabIndex = 48;
            this.label21.Text = "Weighment Threshold  (0 - 9999999.0)";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // lvwScales
            // 
            this.lvwScales.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwScales.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwScales.HideSelection = false;
            this.lvwScales.Location = new System.Drawing.Point(0, 36);
            this.lvwScales.Name = "lvwScales";
            this.lvwScales.Size = new System.Drawing.Size(120, 472);
            this.lvwScales.SmallImageList = this.imageList1;
            this.lvwScales.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwScales.TabIndex = 2;
            this.lvwScales.UseCompatibleStateImageBehavior = false;
            this.lvwScales.View = System.Windows.Forms.View.List;
            this.lvwScales.SelectedIndexChanged += new System.EventHandler(this.lvwScales_SelectedIndexChanged);
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(120, 36);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 472);
            this.splVSplitter.TabIndex = 3;
            this.splVSplitter.TabStop = false;
            // 
            // lbl_CMD_EMULSNAP
            // 
            this.lbl_CMD_EMULSNAP.BackColor = System.Drawing.Color.White;
            this.lbl_CMD_EMULSNAP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_CMD_EMULSNAP.Location = new System.Drawing.Point(19, 203);
            this.lbl_CMD_EMULSNAP.Name = "lbl_CMD_EMULSNAP";
            this.lbl_CMD_EMULSNAP.Size = new System.Drawing.Size(317, 204);
            this.lbl_CMD_EMULSNAP.TabIndex = 107;
            // 
            // label88
            // 
            this.label88.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label88.Location = new System.Drawing.Point(19, 185);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(317, 16);
            this.label88.TabIndex = 108;
            this.label88.Text = "Current Emulation Value (Read Only)";
            // 
            // ScalesControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.splVSplitter);
            this.Controls.Add(this.lvwScales);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ScalesControl";
            this.Size = new System.Drawing.Size(775, 508);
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
            this.panel3.ResumeLayout(false);
            this.tc_Diagnostics.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage12.ResumeLayout(false);
            this.tabPage12.PerformLayout();
            this.tabPage13.ResumeLayout(false);
            this.tabPage13.PerformLayout();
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
            this.tabPage14.ResumeLayout(false);
            this.tabPage14.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
