/*
 * Edits the diagnostic settings held by the indicator's Algorithm object, one platform at a time,
 * using a platform list on the left and a set of tab pages on the right. Choosing a platform
 * stores it in m_currentPlatform and calls LoadData. LoadData copies every value from the
 * Algorithm into the controls while m_isLoading is set, so the change handlers do not write those
 * values back. After that, each TextChanged handler parses its box and writes the value straight
 * into the Algorithm, showing any parse or setter error through the error provider. Each Leave
 * handler then overwrites the box with the value the Algorithm actually holds. The interface
 * methods pass printing, sending, reading and default reloading on to the same Algorithm, and
 * reload the controls afterwards where the data may have changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution;

namespace EVTADOR.Revolution.revqube.v313 {
   /// <summary>
   /// contentPanel, titlePanel and lblTitle are laid out in InitializeComponent but not declared in
   /// this class, so they come from DataControlBase. Each of the three interfaces is implemented by
   /// delegating to m_algorithm.
   /// </summary>
   public class DiagnosticSetupControl : DataControlBase, IChildPrint , IReloadDefaults, IChildSync  {
      private System.Windows.Forms.Panel cellPanel;
      private System.Windows.Forms.TabControl tabSections;
      private System.Windows.Forms.TabPage TabPage1;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.ListView platformList;
      private System.Windows.Forms.ColumnHeader itemColumn;
      private System.Windows.Forms.Splitter splitter1;
      private System.Windows.Forms.TabPage tabPage2;
      private System.Windows.Forms.TabPage tabPage4;
      private System.Windows.Forms.TabPage tabPage5;
      /// <summary>
      /// Set once in the constructor and non-null from then on. It supplies the platform array, the
      /// Algorithm and the communications link used by the capture button.
      /// </summary>
      private Indicator m_indicator;
      /// <summary>
      /// The platform whose settings the controls show. It is null until the first platform list
      /// selection, and every handler that reads or writes a per-platform value returns early while
      /// it is null.
      /// </summary>
      private Platform m_currentPlatform;
      /// <summary>
      /// True only inside LoadData. Assigning Text, Checked or a selection there raises the same
      /// events a user edit does, and the handlers test this flag so that loading never pushes
      /// values back into the Algorithm.
      /// </summary>
      private bool m_isLoading;
      /// <summary>
      /// One Algorithm shared by all platforms. Per-platform values are addressed by
      /// PlatformNumber, while the enable flags such as CellNoiseAlgorithm are single properties on
      /// it.
      /// </summary>
      private Algorithm m_algorithm;
      private System.Windows.Forms.ErrorProvider errorProvider1;
      private System.Windows.Forms.ImageList imageList;
      private System.Windows.Forms.ListBox cellList;
      private System.Windows.Forms.RadioButton deadCellDisable;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.TextBox zeroVoltLimit;
      private System.Windows.Forms.TextBox zeroVoltPercent;
      private System.Windows.Forms.TextBox zeroVoltDelayTime;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.TextBox driftAllowedUnderLoad;
      private System.Windows.Forms.TextBox percentOfCellsDrifting;
      private System.Windows.Forms.TextBox driftTime;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.TextBox noiseAllowed;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.TextBox platformZeroValue;
      private System.Windows.Forms.RadioButton deadLoadCellAutomatic;
      private System.Windows.Forms.CheckBox cellDriftAlgorithmEnable;
      private System.Windows.Forms.CheckBox zeroReferenceAlgorithmEnable;
      private System.Windows.Forms.CheckBox cellNoiseAlgorithmEnable;
      private System.Windows.Forms.TabPage tabPage3;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.CheckBox cellBalanceAlgorithmEnable;
      private System.Windows.Forms.TextBox cellBalanceValue;
      private System.Windows.Forms.TabPage tabPage6;
      private System.Windows.Forms.CheckBox cellLongTermDriftAlgorithmEnable;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.TextBox cellBalanceVoltValue;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.TextBox cellBalancePlatformValue;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.TextBox cellDriftPlatformValue;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.TextBox longTermDriftAllowed;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.TextBox longTermDriftPlatformValue;
      private System.Windows.Forms.Label label16;
      private System.Windows.Forms.TabPage tabPage7;
      private System.Windows.Forms.RadioButton dlcStandardAlg;
      private System.Windows.Forms.RadioButton dlcHopperAlg;
      private System.Windows.Forms.GroupBox dlcModeGroup;
      private System.Windows.Forms.RadioButton deadLoadCellManual;
      private Button btnCaptureCellRatios;
      private CheckBox ponCellBoundaryError;
      private CheckBox ponCellAtRailError;
      private CheckBox ponAtoDTimeoutError;
      private CheckBox ponCellAtoDError;
      private GroupBox performOnGroup;
      private System.ComponentModel.IContainer components;
      private Label label17;
      private Label label18;
      private TextBox txtSnapshotWeight;
      private TextBox txtPercentFullScale;

      /// <summary>
      /// The null check runs after InitializeComponent and Initialize, so the controls are already
      /// built even when the exception is thrown.
      /// </summary>
      public DiagnosticSetupControl(Indicator indicator) {
         InitializeComponent();
         Initialize();

         if (indicator == null) {
            throw new ApplicationException("Indicator reference can not be null.");
         }

         m_indicator	= indicator;
         m_algorithm = m_indicator.Algorithm;
         
         LoadPlatformList();
         
         // Items[0] requires Indicator.MaxPlatforms to be at least one. Selecting it goes through
         // platformList_SelectedIndexChanged, which sets m_currentPlatform, loads the controls and
         // subscribes to DataChanged; until then the other handlers return early.
         platformList.Items[0].Selected = true;
         
      }

      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            // components owns the image list created with it in InitializeComponent; the base call
            // handles the rest.
            if (components != null) {
               components.Dispose();
            }
         }

         base.Dispose( disposing );
      }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
      {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiagnosticSetupControl));
			this.cellPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.performOnGroup = new System.Windows.Forms.GroupBox();
			this.ponCellAtoDError = new System.Windows.Forms.CheckBox();
			this.ponAtoDTimeoutError = new System.Windows.Forms.CheckBox();
			this.ponCellAtRailError = new System.Windows.Forms.CheckBox();
			this.ponCellBoundaryError = new System.Windows.Forms.CheckBox();
			this.btnCaptureCellRatios = new System.Windows.Forms.Button();
			this.dlcHopperAlg = new System.Windows.Forms.RadioButton();
			this.dlcStandardAlg = new System.Windows.Forms.RadioButton();
			this.dlcModeGroup = new System.Windows.Forms.GroupBox();
			this.deadLoadCellManual = new System.Windows.Forms.RadioButton();
			this.cellList = new System.Windows.Forms.ListBox();
			this.deadLoadCellAutomatic = new System.Windows.Forms.RadioButton();
			this.deadCellDisable = new System.Windows.Forms.RadioButton();
			this.label11 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.zeroReferenceAlgorithmEnable = new System.Windows.Forms.CheckBox();
			this.zeroVoltDelayTime = new System.Windows.Forms.TextBox();
			this.zeroVoltPercent = new System.Windows.Forms.TextBox();
			this.zeroVoltLimit = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.cellBalancePlatformValue = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cellBalanceVoltValue = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cellBalanceAlgorithmEnable = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cellBalanceValue = new System.Windows.Forms.TextBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.cellDriftPlatformValue = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cellDriftAlgorithmEnable = new System.Windows.Forms.CheckBox();
			this.driftTime = new System.Windows.Forms.TextBox();
			this.percentOfCellsDrifting = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.driftAllowedUnderLoad = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.label16 = new System.Windows.Forms.Label();
			this.longTermDriftPlatformValue = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.longTermDriftAllowed = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cellLongTermDriftAlgorithmEnable = new System.Windows.Forms.CheckBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.cellNoiseAlgorithmEnable = new System.Windows.Forms.CheckBox();
			this.noiseAllowed = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.label8 = new System.Windows.Forms.Label();
			this.platformZeroValue = new System.Windows.Forms.TextBox();
			this.platformList = new System.Windows.Forms.ListView();
			this.itemColumn = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.txtSnapshotWeight = new System.Windows.Forms.TextBox();
			this.txtPercentFullScale = new System.Windows.Forms.TextBox();
			this.contentPanel.SuspendLayout();
			this.cellPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.performOnGroup.SuspendLayout();
			this.dlcModeGroup.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage7.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(672, 32);
			this.lblTitle.Text = "Diagnostic Setup";
			// 
			// titlePanel
			// 
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(672, 36);
			// 
			// contentPanel
			// 
			this.contentPanel.AutoScroll = false;
			this.contentPanel.Controls.Add(this.splitter1);
			this.contentPanel.Controls.Add(this.cellPanel);
			this.contentPanel.Controls.Add(this.platformList);
			this.contentPanel.DockPadding.All = 4;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(672, 452);
			// 
			// cellPanel
			// 
			this.cellPanel.AutoScroll = true;
			this.cellPanel.Controls.Add(this.tabSections);
			this.cellPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cellPanel.Location = new System.Drawing.Point(152, 4);
			this.cellPanel.Name = "cellPanel";
			this.cellPanel.Size = new System.Drawing.Size(512, 440);
			this.cellPanel.TabIndex = 5;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.tabPage2);
			this.tabSections.Controls.Add(this.tabPage3);
			this.tabSections.Controls.Add(this.tabPage4);
			this.tabSections.Controls.Add(this.tabPage6);
			this.tabSections.Controls.Add(this.tabPage5);
			this.tabSections.Controls.Add(this.tabPage7);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(8, 0);
			this.tabSections.Multiline = true;
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.txtPercentFullScale);
			this.TabPage1.Controls.Add(this.txtSnapshotWeight);
			this.TabPage1.Controls.Add(this.label18);
			this.TabPage1.Controls.Add(this.label17);
			this.TabPage1.Controls.Add(this.performOnGroup);
			this.TabPage1.Controls.Add(this.btnCaptureCellRatios);
			this.TabPage1.Controls.Add(this.dlcHopperAlg);
			this.TabPage1.Controls.Add(this.dlcStandardAlg);
			this.TabPage1.Controls.Add(this.dlcModeGroup);
			this.TabPage1.Controls.Add(this.deadCellDisable);
			this.TabPage1.Controls.Add(this.label11);
			this.TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TabPage1.Location = new System.Drawing.Point(4, 40);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 376);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Cell Emulator";
			// 
			// performOnGroup
			// 
			this.performOnGroup.BackColor = System.Drawing.SystemColors.Control;
			this.performOnGroup.Controls.Add(this.ponCellAtoDError);
			this.performOnGroup.Controls.Add(this.ponAtoDTimeoutError);
			this.performOnGroup.Controls.Add(this.ponCellAtRailError);
			this.performOnGroup.Controls.Add(this.ponCellBoundaryError);
			this.performOnGroup.Location = new System.Drawing.Point(24, 184);
			this.performOnGroup.Name = "performOnGroup";
			this.performOnGroup.Size = new System.Drawing.Size(208, 152);
			this.performOnGroup.TabIndex = 9;
			this.performOnGroup.TabStop = false;
			this.performOnGroup.Text = "Activate Automatic Mode Errors";
			// 
			// ponCellAtoDError
			// 
			this.ponCellAtoDError.BackColor = System.Drawing.SystemColors.Control;
			this.ponCellAtoDError.Location = new System.Drawing.Point(24, 104);
			this.ponCellAtoDError.Name = "ponCellAtoDError";
			this.ponCellAtoDError.Size = new System.Drawing.Size(168, 16);
			this.ponCellAtoDError.TabIndex = 3;
			this.ponCellAtoDError.Text = "Cell A/D Error";
			this.ponCellAtoDError.CheckedChanged += new System.EventHandler(this.ponCellAtoDError_CheckedChanged);
			// 
			// ponAtoDTimeoutError
			// 
			this.ponAtoDTimeoutError.BackColor = System.Drawing.SystemColors.Control;
			this.ponAtoDTimeoutError.Location = new System.Drawing.Point(24, 80);
			this.ponAtoDTimeoutError.Name = "ponAtoDTimeoutError";
			this.ponAtoDTimeoutError.Size = new System.Drawing.Size(168, 16);
			this.ponAtoDTimeoutError.TabIndex = 2;
			this.ponAtoDTimeoutError.Text = "A/D Timeout Error";
			this.ponAtoDTimeoutError.CheckedChanged += new System.EventHandler(this.ponAtoDTimeoutError_CheckedChanged);
			// 
			// ponCellAtRailError
			// 
			this.ponCellAtRailError.BackColor = System.Drawing.SystemColors.Control;
			this.ponCellAtRailError.Location = new System.Drawing.Point(24, 56);
			this.ponCellAtRailError.Name = "ponCellAtRailError";
			this.ponCellAtRailError.Size = new System.Drawing.Size(168, 16);
			this.ponCellAtRailError.TabIndex = 1;
			this.ponCellAtRailError.Text = "Cell At Rail Error";
			this.ponCellAtRailError.CheckedChanged += new System.EventHandler(this.ponCellAtRailError_CheckedChanged);
			// 
			// ponCellBoundaryError
			// 
			this.ponCellBoundaryError.BackColor = System.Drawing.SystemColors.Control;
			this.ponCellBoundaryError.Location = new System.Drawing.Point(24, 32);
			this.ponCellBoundaryError.Name = "ponCellBoundaryError";
			this.ponCellBoundaryError.Size = new System.Drawing.Size(168, 16);
			this.ponCellBoundaryError.TabIndex = 0;
			this.ponCellBoundaryError.Text = "Cell Boundary Error";
			this.ponCellBoundaryError.CheckedChanged += new System.EventHandler(this.ponCellBoundaryError_CheckedChanged);
			// 
			// btnCaptureCellRatios
			// 
			this.btnCaptureCellRatios.Location = new System.Drawing.Point(72, 128);
			this.btnCaptureCellRatios.Name = "btnCaptureCellRatios";
			this.btnCaptureCellRatios.Size = new System.Drawing.Size(128, 24);
			this.btnCaptureCellRatios.TabIndex = 8;
			this.btnCaptureCellRatios.Text = "Capture Cell Ratios";
			this.btnCaptureCellRatios.Click += new System.EventHandler(this.btnCaptureCellRatios_Click);
			// 
			// dlcHopperAlg
			// 
			this.dlcHopperAlg.BackColor = System.Drawing.SystemColors.Control;
			this.dlcHopperAlg.Location = new System.Drawing.Point(24, 104);
			this.dlcHopperAlg.Name = "dlcHopperAlg";
			this.dlcHopperAlg.Size = new System.Drawing.Size(200, 16);
			this.dlcHopperAlg.TabIndex = 7;
			this.dlcHopperAlg.Text = "Hopper  Algorithm";
			this.dlcHopperAlg.CheckedChanged += new System.EventHandler(this.dlcHopperAlg_CheckedChanged);
			// 
			// dlcStandardAlg
			// 
			this.dlcStandardAlg.BackColor = System.Drawing.SystemColors.Control;
			this.dlcStandardAlg.Location = new System.Drawing.Point(24, 80);
			this.dlcStandardAlg.Name = "dlcStandardAlg";
			this.dlcStandardAlg.Size = new System.Drawing.Size(200, 16);
			this.dlcStandardAlg.TabIndex = 6;
			this.dlcStandardAlg.Text = "Standard Algorithm";
			this.dlcStandardAlg.CheckedChanged += new System.EventHandler(this.dlcStandardAlg_CheckedChanged);
			// 
			// dlcModeGroup
			// 
			this.dlcModeGroup.BackColor = System.Drawing.SystemColors.Control;
			this.dlcModeGroup.Controls.Add(this.deadLoadCellManual);
			this.dlcModeGroup.Controls.Add(this.cellList);
			this.dlcModeGroup.Controls.Add(this.deadLoadCellAutomatic);
			this.dlcModeGroup.Location = new System.Drawing.Point(248, 24);
			this.dlcModeGroup.Name = "dlcModeGroup";
			this.dlcModeGroup.Size = new System.Drawing.Size(208, 208);
			this.dlcModeGroup.TabIndex = 5;
			this.dlcModeGroup.TabStop = false;
			this.dlcModeGroup.Text = "Cell Emulator Mode";
			// 
			// deadLoadCellManual
			// 
			this.deadLoadCellManual.BackColor = System.Drawing.SystemColors.Control;
			this.deadLoadCellManual.Checked = true;
			this.deadLoadCellManual.Location = new System.Drawing.Point(16, 56);
			this.deadLoadCellManual.Name = "deadLoadCellManual";
			this.deadLoadCellManual.Size = new System.Drawing.Size(176, 16);
			this.deadLoadCellManual.TabIndex = 1;
			this.deadLoadCellManual.TabStop = true;
			this.deadLoadCellManual.Text = "Manual";
			this.deadLoadCellManual.CheckedChanged += new System.EventHandler(this.deadLoadCellManual_CheckedChanged);
			// 
			// cellList
			// 
			this.cellList.Location = new System.Drawing.Point(24, 80);
			this.cellList.Name = "cellList";
			this.cellList.Size = new System.Drawing.Size(168, 108);
			this.cellList.TabIndex = 2;
			this.cellList.SelectedIndexChanged += new System.EventHandler(this.cellList_SelectedIndexChanged);
			// 
			// deadLoadCellAutomatic
			// 
			this.deadLoadCellAutomatic.BackColor = System.Drawing.SystemColors.Control;
			this.deadLoadCellAutomatic.Location = new System.Drawing.Point(16, 32);
			this.deadLoadCellAutomatic.Name = "deadLoadCellAutomatic";
			this.deadLoadCellAutomatic.Size = new System.Drawing.Size(176, 16);
			this.deadLoadCellAutomatic.TabIndex = 3;
			this.deadLoadCellAutomatic.Text = "Automatic";
			this.deadLoadCellAutomatic.CheckedChanged += new System.EventHandler(this.deadLoadCellAutomatic_CheckedChanged);
			// 
			// deadCellDisable
			// 
			this.deadCellDisable.BackColor = System.Drawing.SystemColors.Control;
			this.deadCellDisable.Checked = true;
			this.deadCellDisable.Location = new System.Drawing.Point(24, 56);
			this.deadCellDisable.Name = "deadCellDisable";
			this.deadCellDisable.Size = new System.Drawing.Size(200, 16);
			this.deadCellDisable.TabIndex = 4;
			this.deadCellDisable.TabStop = true;
			this.deadCellDisable.Text = "Disabled";
			this.deadCellDisable.CheckedChanged += new System.EventHandler(this.deadCellDisable_CheckedChanged);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(16, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Select Cell Emulator Algorithm";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.zeroReferenceAlgorithmEnable);
			this.tabPage2.Controls.Add(this.zeroVoltDelayTime);
			this.tabPage2.Controls.Add(this.zeroVoltPercent);
			this.tabPage2.Controls.Add(this.zeroVoltLimit);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Location = new System.Drawing.Point(4, 40);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(476, 376);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Zero Reference";
			// 
			// zeroReferenceAlgorithmEnable
			// 
			this.zeroReferenceAlgorithmEnable.BackColor = System.Drawing.Color.Transparent;
			this.zeroReferenceAlgorithmEnable.Location = new System.Drawing.Point(256, 120);
			this.zeroReferenceAlgorithmEnable.Name = "zeroReferenceAlgorithmEnable";
			this.zeroReferenceAlgorithmEnable.Size = new System.Drawing.Size(184, 16);
			this.zeroReferenceAlgorithmEnable.TabIndex = 6;
			this.zeroReferenceAlgorithmEnable.Text = "Enable Diagnostic Function";
			this.zeroReferenceAlgorithmEnable.CheckedChanged += new System.EventHandler(this.zeroReferenceAlgorithmEnable_CheckedChanged);
			// 
			// zeroVoltDelayTime
			// 
			this.zeroVoltDelayTime.Location = new System.Drawing.Point(32, 120);
			this.zeroVoltDelayTime.Name = "zeroVoltDelayTime";
			this.zeroVoltDelayTime.Size = new System.Drawing.Size(184, 21);
			this.zeroVoltDelayTime.TabIndex = 3;
			this.zeroVoltDelayTime.Text = "";
			this.zeroVoltDelayTime.TextChanged += new System.EventHandler(this.zeroVoltDelayTime_TextChanged);
			this.zeroVoltDelayTime.Leave += new System.EventHandler(this.zeroVoltDelayTime_Leave);
			// 
			// zeroVoltPercent
			// 
			this.zeroVoltPercent.Location = new System.Drawing.Point(256, 40);
			this.zeroVoltPercent.Name = "zeroVoltPercent";
			this.zeroVoltPercent.Size = new System.Drawing.Size(184, 21);
			this.zeroVoltPercent.TabIndex = 5;
			this.zeroVoltPercent.Text = "";
			this.zeroVoltPercent.TextChanged += new System.EventHandler(this.zeroVoltPercent_TextChanged);
			this.zeroVoltPercent.Leave += new System.EventHandler(this.zeroVoltPercent_Leave);
			// 
			// zeroVoltLimit
			// 
			this.zeroVoltLimit.Location = new System.Drawing.Point(32, 40);
			this.zeroVoltLimit.Name = "zeroVoltLimit";
			this.zeroVoltLimit.Size = new System.Drawing.Size(184, 21);
			this.zeroVoltLimit.TabIndex = 1;
			this.zeroVoltLimit.Text = "";
			this.zeroVoltLimit.TextChanged += new System.EventHandler(this.zeroVoltLimit_TextChanged);
			this.zeroVoltLimit.Leave += new System.EventHandler(this.zeroVoltLimit_Leave);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Delay Time for Decision (sec)";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(256, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Percent of Zero Threshold (%)";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Zero Threshold (mV)";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.cellBalancePlatformValue);
			this.tabPage3.Controls.Add(this.label12);
			this.tabPage3.Controls.Add(this.cellBalanceVoltValue);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Controls.Add(this.cellBalanceAlgorithmEnable);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.cellBalanceValue);
			this.tabPage3.Location = new System.Drawing.Point(4, 40);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(476, 376);
			this.tabPage3.TabIndex = 5;
			this.tabPage3.Text = "Cell Balance";
			// 
			// cellBalancePlatformValue
			// 
			this.cellBalancePlatformValue.Location = new System.Drawing.Point(32, 120);
			this.cellBalancePlatformValue.Name = "cellBalancePlatformValue";
			this.cellBalancePlatformValue.Size = new System.Drawing.Size(184, 21);
			this.cellBalancePlatformValue.TabIndex = 3;
			this.cellBalancePlatformValue.Text = "";
			this.cellBalancePlatformValue.TextChanged += new System.EventHandler(this.cellBalancePlatformValue_TextChanged);
			this.cellBalancePlatformValue.Leave += new System.EventHandler(this.cellBalancePlatformValue_Leave);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(32, 104);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 16);
			this.label12.TabIndex = 2;
			this.label12.Text = "Weight Threshold (wt)";
			// 
			// cellBalanceVoltValue
			// 
			this.cellBalanceVoltValue.Location = new System.Drawing.Point(256, 120);
			this.cellBalanceVoltValue.Name = "cellBalanceVoltValue";
			this.cellBalanceVoltValue.Size = new System.Drawing.Size(184, 21);
			this.cellBalanceVoltValue.TabIndex = 5;
			this.cellBalanceVoltValue.Text = "";
			this.cellBalanceVoltValue.TextChanged += new System.EventHandler(this.cellBalanceVoltValue_TextChanged);
			this.cellBalanceVoltValue.Leave += new System.EventHandler(this.cellBalanceVoltValue_Leave);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(256, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 4;
			this.label10.Text = "Cell Threshold (mV)";
			// 
			// cellBalanceAlgorithmEnable
			// 
			this.cellBalanceAlgorithmEnable.BackColor = System.Drawing.Color.Transparent;
			this.cellBalanceAlgorithmEnable.Location = new System.Drawing.Point(256, 40);
			this.cellBalanceAlgorithmEnable.Name = "cellBalanceAlgorithmEnable";
			this.cellBalanceAlgorithmEnable.Size = new System.Drawing.Size(192, 16);
			this.cellBalanceAlgorithmEnable.TabIndex = 6;
			this.cellBalanceAlgorithmEnable.Text = "Enable Diagnostic Function";
			this.cellBalanceAlgorithmEnable.CheckedChanged += new System.EventHandler(this.cellBalanceAlgorithmEnable_CheckedChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(32, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Balance Tolerance (%)";
			// 
			// cellBalanceValue
			// 
			this.cellBalanceValue.Location = new System.Drawing.Point(32, 40);
			this.cellBalanceValue.Name = "cellBalanceValue";
			this.cellBalanceValue.Size = new System.Drawing.Size(184, 21);
			this.cellBalanceValue.TabIndex = 1;
			this.cellBalanceValue.Text = "";
			this.cellBalanceValue.TextChanged += new System.EventHandler(this.cellBalanceValue_TextChanged);
			this.cellBalanceValue.Leave += new System.EventHandler(this.cellBalanceValue_Leave);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.cellDriftPlatformValue);
			this.tabPage4.Controls.Add(this.label13);
			this.tabPage4.Controls.Add(this.cellDriftAlgorithmEnable);
			this.tabPage4.Controls.Add(this.driftTime);
			this.tabPage4.Controls.Add(this.percentOfCellsDrifting);
			this.tabPage4.Controls.Add(this.label6);
			this.tabPage4.Controls.Add(this.label5);
			this.tabPage4.Controls.Add(this.driftAllowedUnderLoad);
			this.tabPage4.Controls.Add(this.label4);
			this.tabPage4.Location = new System.Drawing.Point(4, 40);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(476, 376);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Cell Drift At Load";
			// 
			// cellDriftPlatformValue
			// 
			this.cellDriftPlatformValue.Location = new System.Drawing.Point(32, 168);
			this.cellDriftPlatformValue.Name = "cellDriftPlatformValue";
			this.cellDriftPlatformValue.Size = new System.Drawing.Size(184, 21);
			this.cellDriftPlatformValue.TabIndex = 5;
			this.cellDriftPlatformValue.Text = "";
			this.cellDriftPlatformValue.TextChanged += new System.EventHandler(this.cellDriftPlatformValue_TextChanged);
			this.cellDriftPlatformValue.Leave += new System.EventHandler(this.cellDriftPlatformValue_Leave);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(32, 152);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(200, 16);
			this.label13.TabIndex = 4;
			this.label13.Text = "Weight Threshold (wt)";
			// 
			// cellDriftAlgorithmEnable
			// 
			this.cellDriftAlgorithmEnable.BackColor = System.Drawing.Color.Transparent;
			this.cellDriftAlgorithmEnable.Location = new System.Drawing.Point(248, 104);
			this.cellDriftAlgorithmEnable.Name = "cellDriftAlgorithmEnable";
			this.cellDriftAlgorithmEnable.Size = new System.Drawing.Size(184, 16);
			this.cellDriftAlgorithmEnable.TabIndex = 8;
			this.cellDriftAlgorithmEnable.Text = "Enable Diagnostic Function";
			this.cellDriftAlgorithmEnable.CheckedChanged += new System.EventHandler(this.cellDriftAlgorithmEnable_CheckedChanged);
			// 
			// driftTime
			// 
			this.driftTime.Location = new System.Drawing.Point(32, 104);
			this.driftTime.Name = "driftTime";
			this.driftTime.Size = new System.Drawing.Size(184, 21);
			this.driftTime.TabIndex = 3;
			this.driftTime.Text = "";
			this.driftTime.TextChanged += new System.EventHandler(this.driftTime_TextChanged);
			this.driftTime.Leave += new System.EventHandler(this.driftTime_Leave);
			// 
			// percentOfCellsDrifting
			// 
			this.percentOfCellsDrifting.Location = new System.Drawing.Point(248, 40);
			this.percentOfCellsDrifting.Name = "percentOfCellsDrifting";
			this.percentOfCellsDrifting.Size = new System.Drawing.Size(184, 21);
			this.percentOfCellsDrifting.TabIndex = 7;
			this.percentOfCellsDrifting.Text = "";
			this.percentOfCellsDrifting.TextChanged += new System.EventHandler(this.percentOfCellsDrifting_TextChanged);
			this.percentOfCellsDrifting.Leave += new System.EventHandler(this.percentOfCellsDrifting_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(32, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Drift Time (sec)";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(248, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Percent of Drift Allowed (%)";
			// 
			// driftAllowedUnderLoad
			// 
			this.driftAllowedUnderLoad.Location = new System.Drawing.Point(32, 40);
			this.driftAllowedUnderLoad.Name = "driftAllowedUnderLoad";
			this.driftAllowedUnderLoad.Size = new System.Drawing.Size(184, 21);
      this.driftAllowedUnderLoad.TabIndex = 1;
      this.driftAllowedUnderLoad.Text = "";
			this.driftAllowedUnderLoad.TextChanged += new System.EventHandler(this.driftAllowedUnderLoad_TextChanged);
			this.driftAllowedUnderLoad.Leave += new System.EventHandler(this.driftAllowedUnderLoad_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(32, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Drift Allowed on Cells (mV)";
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.label16);
			this.tabPage6.Controls.Add(this.longTermDriftPlatformValue);
			this.tabPage6.Controls.Add(this.label15);
			this.tabPage6.Controls.Add(this.longTermDriftAllowed);
			this.tabPage6.Controls.Add(this.label14);
			this.tabPage6.Controls.Add(this.cellLongTermDriftAlgorithmEnable);
			this.tabPage6.Location = new System.Drawing.Point(4, 40);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(476, 376);
			this.tabPage6.TabIndex = 6;
			this.tabPage6.Text = "Long Term Cell Drift";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(96, 280);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(288, 16);
			this.label16.TabIndex = 5;
			this.label16.Text = "This setting affects all platforms";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// longTermDriftPlatformValue
			// 
			this.longTermDriftPlatformValue.Location = new System.Drawing.Point(32, 104);
			this.longTermDriftPlatformValue.Name = "longTermDriftPlatformValue";
			this.longTermDriftPlatformValue.Size = new System.Drawing.Size(184, 21);
			this.longTermDriftPlatformValue.TabIndex = 4;
			this.longTermDriftPlatformValue.Text = "";
			this.longTermDriftPlatformValue.TextChanged += new System.EventHandler(this.longTermDriftPlatformValue_TextChanged);
			this.longTermDriftPlatformValue.Leave += new System.EventHandler(this.longTermDriftPlatformValue_Leave);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(32, 88);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(184, 16);
			this.label15.TabIndex = 3;
			this.label15.Text = "Weight Threshold (wt)";
			// 
			// longTermDriftAllowed
			// 
			this.longTermDriftAllowed.Location = new System.Drawing.Point(32, 40);
			this.longTermDriftAllowed.Name = "longTermDriftAllowed";
			this.longTermDriftAllowed.Size = new System.Drawing.Size(184, 21);
      this.longTermDriftAllowed.TabIndex = 1;
      this.longTermDriftAllowed.Text = "";
			this.longTermDriftAllowed.TextChanged += new System.EventHandler(this.longTermDriftAllowed_TextChanged);
			this.longTermDriftAllowed.Leave += new System.EventHandler(this.longTermDriftAllowed_Leave);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(32, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 16);
			this.label14.TabIndex = 0;
			this.label14.Text = "Long Term Drift Allowed (mV)";
			// 
			// cellLongTermDriftAlgorithmEnable
			// 
			this.cellLongTermDriftAlgorithmEnable.BackColor = System.Drawing.Color.Transparent;
			this.cellLongTermDriftAlgorithmEnable.Location = new System.Drawing.Point(248, 40);
			this.cellLongTermDriftAlgorithmEnable.Name = "cellLongTermDriftAlgorithmEnable";
			this.cellLongTermDriftAlgorithmEnable.Size = new System.Drawing.Size(184, 16);
			this.cellLongTermDriftAlgorithmEnable.TabIndex = 2;
			this.cellLongTermDriftAlgorithmEnable.Text = "Enable Diagnostic Function";
			this.cellLongTermDriftAlgorithmEnable.CheckedChanged += new System.EventHandler(this.cellLongTermDriftAlgorithmEnable_CheckedChanged);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.cellNoiseAlgorithmEnable);
			this.tabPage5.Controls.Add(this.noiseAllowed);
			this.tabPage5.Controls.Add(this.label7);
			this.tabPage5.Location = new System.Drawing.Point(4, 40);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(476, 376);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Cell Noise";
			// 
			// cellNoiseAlgorithmEnable
			// 
			this.cellNoiseAlgorithmEnable.BackColor = System.Drawing.Color.Transparent;
			this.cellNoiseAlgorithmEnable.Location = new System.Drawing.Point(248, 40);
			this.cellNoiseAlgorithmEnable.Name = "cellNoiseAlgorithmEnable";
			this.cellNoiseAlgorithmEnable.Size = new System.Drawing.Size(192, 16);
			this.cellNoiseAlgorithmEnable.TabIndex = 2;
			this.cellNoiseAlgorithmEnable.Text = "Enable Diagnostic Function";
			this.cellNoiseAlgorithmEnable.CheckedChanged += new System.EventHandler(this.cellNoiseAlgorithmEnable_CheckedChanged);
			// 
			// noiseAllowed
			// 
			this.noiseAllowed.Location = new System.Drawing.Point(32, 40);
			this.noiseAllowed.Name = "noiseAllowed";
			this.noiseAllowed.Size = new System.Drawing.Size(184, 21);
      this.noiseAllowed.TabIndex = 1;
      this.noiseAllowed.Text = "";
			this.noiseAllowed.TextChanged += new System.EventHandler(this.noiseAllowed_TextChanged);
			this.noiseAllowed.Leave += new System.EventHandler(this.noiseAllowed_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(32, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Peak to Peak Noise Allowed (mV)";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.label8);
			this.tabPage7.Controls.Add(this.platformZeroValue);
			this.tabPage7.Location = new System.Drawing.Point(4, 40);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(476, 376);
			this.tabPage7.TabIndex = 7;
			this.tabPage7.Text = "Platform Zero";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(32, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 4;
			this.label8.Text = "Platform Zero Value (wt)";
			// 
			// platformZeroValue
			// 
			this.platformZeroValue.Location = new System.Drawing.Point(32, 40);
			this.platformZeroValue.Name = "platformZeroValue";
			this.platformZeroValue.Size = new System.Drawing.Size(184, 21);
      this.platformZeroValue.TabIndex = 5;
      this.platformZeroValue.Text = "";
			this.platformZeroValue.TextChanged += new System.EventHandler(this.platformZeroValue_TextChanged);
			this.platformZeroValue.Leave += new System.EventHandler(this.platformZeroValue_Leave);
			// 
			// platformList
			// 
			this.platformList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.itemColumn});
			this.platformList.Dock = System.Windows.Forms.DockStyle.Left;
			this.platformList.FullRowSelect = true;
			this.platformList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.platformList.HideSelection = false;
			this.platformList.Location = new System.Drawing.Point(4, 4);
			this.platformList.Name = "platformList";
			this.platformList.Size = new System.Drawing.Size(148, 440);
			this.platformList.SmallImageList = this.imageList;
			this.platformList.TabIndex = 0;
			this.platformList.View = System.Windows.Forms.View.Details;
			this.platformList.SelectedIndexChanged += new System.EventHandler(this.platformList_SelectedIndexChanged);
			// 
			// itemColumn
			// 
			this.itemColumn.Text = "";
			this.itemColumn.Width = 600;
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(152, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 440);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(248, 248);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(208, 16);
			this.label17.TabIndex = 10;
			this.label17.Text = "Hopper Snapshot Weight Threshold";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(248, 296);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(208, 16);
			this.label18.TabIndex = 11;
			this.label18.Text = "Algorithm Activation Threshold ( % )";
			// 
			// txtSnapshotWeight
			// 
			this.txtSnapshotWeight.Enabled = false;
			this.txtSnapshotWeight.Location = new System.Drawing.Point(248, 264);
			this.txtSnapshotWeight.Name = "txtSnapshotWeight";
			this.txtSnapshotWeight.Size = new System.Drawing.Size(200, 21);
			this.txtSnapshotWeight.TabIndex = 12;
			this.txtSnapshotWeight.Text = "";
			this.txtSnapshotWeight.TextChanged += new System.EventHandler(this.txtSnapshotWeight_TextChanged);
			this.txtSnapshotWeight.Leave += new System.EventHandler(this.txtSnapshotWeight_Leave);
			// 
			// txtPercentFullScale
			// 
			this.txtPercentFullScale.Enabled = false;
			this.txtPercentFullScale.Location = new System.Drawing.Point(248, 312);
			this.txtPercentFullScale.Name = "txtPercentFullScale";
			this.txtPercentFullScale.Size = new System.Drawing.Size(200, 21);
			this.txtPercentFullScale.TabIndex = 13;
			this.txtPercentFullScale.Text = "";
			this.txtPercentFullScale.TextChanged += new System.EventHandler(this.txtPercentFullScale_TextChanged);
			this.txtPercentFullScale.Leave += new System.EventHandler(this.txtPercentFullScale_Leave);
			// 
			// DiagnosticSetupControl
			// 
			this.Name = "DiagnosticSetupControl";
			this.Size = new System.Drawing.Size(672, 488);
			this.contentPanel.ResumeLayout(false);
			this.cellPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.performOnGroup.ResumeLayout(false);
			this.dlcModeGroup.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// The capture button is usable only with the Hopper algorithm chosen and a connected link.
        /// The &amp;&amp; short-circuits, so m_indicator.Communications is read only when Hopper is
        /// checked, and a null Communications leaves the button disabled rather than throwing.
        /// </summary>
        private void SetCaptureCellRationButtonState() {
            btnCaptureCellRatios.Enabled = (dlcHopperAlg.Checked &&
                (m_indicator.Communications != null &&
                 m_indicator.Communications.IsConnected == true)); 
        }
      
        /// <summary>
        /// Folds the two radio groups into one of four DeadLoadCellAlgorithmMode values for the
        /// current platform. Standard plus Automatic gives Automatic, Standard plus Manual gives
        /// Manual, and Hopper plus Automatic gives AutomaticHopper. Every other combination,
        /// including neither algorithm radio being checked, falls through to ManualHopper.
        /// </summary>
        private void SetDeadCellMode()
      {
	      // With no platform selected there is no PlatformNumber to write to.
	      if (m_currentPlatform == null)
	      {
		      return;
	      }
	      
	      if (dlcStandardAlg.Checked && deadLoadCellAutomatic.Checked)
	      {
		      m_algorithm.setDeadLoadCellMode(m_currentPlatform.PlatformNumber, DeadLoadCellAlgorithmMode.Automatic);
		      return;
	      }

	      if (dlcStandardAlg.Checked && deadLoadCellManual.Checked)
	      {
		      m_algorithm.setDeadLoadCellMode(m_currentPlatform.PlatformNumber, DeadLoadCellAlgorithmMode.Manual);
		      return;
	      }

	      if (dlcHopperAlg.Checked && deadLoadCellAutomatic.Checked)
	      {
		      m_algorithm.setDeadLoadCellMode(m_currentPlatform.PlatformNumber, DeadLoadCellAlgorithmMode.AutomaticHopper);
		      return;
	      }

	      m_algorithm.setDeadLoadCellMode(m_currentPlatform.PlatformNumber, DeadLoadCellAlgorithmMode.ManualHopper);
	      return;
      }   

      

      /// <summary>
      /// Builds one row per platform slot from 0 to MaxPlatforms - 1, labelled from 1, so slot 0
      /// shows as Platform #1. Tag carries the Platform for the selection handler, and the image
      /// index is 0 for a valid platform and 1 otherwise.
      /// </summary>
      private void LoadPlatformList() {
         // BeginUpdate and EndUpdate stop the list redrawing on each Add.
         platformList.BeginUpdate();
         platformList.Items.Clear();
            for( int i = 0; i < Indicator.MaxPlatforms; i++ ) {
                Platform platform = m_indicator.Platforms[i];
                ListViewItem item = new System.Windows.Forms.ListViewItem();
                item.Text = "Platform #" + (i+1).ToString();
                item.Tag = platform;
                item.ImageIndex = (platform.IsValid ? 0 : 1);
                platformList.Items.Add( item );
	        }
         platformList.EndUpdate();
      }

      /// <summary>
      /// Copies the Algorithm's values for m_currentPlatform into every control. It returns without
      /// touching anything until both an Algorithm and a platform exist. m_isLoading is raised for
      /// the whole body because nearly every assignment below raises a change event.
      /// </summary>
      private void LoadData()
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      
	      m_isLoading = true;

	      byte platform = m_currentPlatform.PlatformNumber;
	      float tempValue;
	      // The cell list is rebuilt before DisplayDeadLoadCell runs, because that method can only
	      // select a CellDisplay that is already in the list. Only the first AssignedCellCount
	      // cells of the platform are listed.
	      cellList.Items.Clear();
	      for (int i = 0, assignedCellCount = m_currentPlatform.AssignedCellCount(); i < assignedCellCount; i++)
	      {
		      cellList.Items.Add( new CellDisplay(m_currentPlatform.GetLoadCell(i)));
	      }

	      DisplayDeadLoadCell(platform);

	      // Checking Disabled also unchecks Standard and Hopper, because all three radios sit
	      // directly on TabPage1 and so form one exclusive group. Manual and Automatic form a
	      // separate group inside dlcModeGroup.
	      if (m_algorithm.DeadLoadCellAlgorithm == false)
	      {
		      deadCellDisable.Checked = true;
		      dlcModeGroup.Enabled = false;
		      performOnGroup.Enabled = false;
	      }
	      else
	      {
		      dlcModeGroup.Enabled = true;
		      // Each stored mode sets both radio groups, so a mode read back from the Algorithm
		      // shows the same pair that SetDeadCellMode would map to it. Only the automatic modes
		      // enable the error check boxes, and only the manual modes let the user pick a cell.
		      if (m_algorithm.getDeadLoadCellMode(m_currentPlatform.PlatformNumber) == DeadLoadCellAlgorithmMode.Automatic)
		      {
			      dlcStandardAlg.Checked = true;
			      deadLoadCellAutomatic.Checked = true;
			      cellList.Enabled = false;
			      performOnGroup.Enabled = true;
		      }
		      else if (m_algorithm.getDeadLoadCellMode(m_currentPlatform.PlatformNumber) == DeadLoadCellAlgorithmMode.Manual)
		      {
			      dlcStandardAlg.Checked = true;
			      deadLoadCellManual.Checked = true;
			      cellList.Enabled = true;
			      performOnGroup.Enabled = false;
		      }
		      else if (m_algorithm.getDeadLoadCellMode(m_currentPlatform.PlatformNumber) == DeadLoadCellAlgorithmMode.AutomaticHopper)
		      {
			      dlcHopperAlg.Checked = true;
			      deadLoadCellAutomatic.Checked = true;
			      cellList.Enabled = false;
			      performOnGroup.Enabled = true;
		      }
		      else
		      {
			      dlcHopperAlg.Checked = true;
			      deadLoadCellManual.Checked = true;
			      cellList.Enabled = true;
			      performOnGroup.Enabled = false;
		      }

		      // Snapshot weight goes with the Hopper algorithm and percent of full scale with the
		      // Standard one, so only one of the two boxes is editable at a time.
		      txtSnapshotWeight.Enabled = dlcHopperAlg.Checked;
		      txtPercentFullScale.Enabled = dlcStandardAlg.Checked;
		      
	      }

            SetCaptureCellRationButtonState();
            
            txtSnapshotWeight.Text = m_algorithm.getHopperSnapshotWeight(m_currentPlatform.PlatformNumber).ToString();
            // The Algorithm keeps this value as a fraction. It is shown as a whole percent
            // truncated by the byte cast, so 0.255 becomes 25.5 and then 25.
            tempValue = m_algorithm.getPercentFullScale(m_currentPlatform.PlatformNumber) * 100;
            txtPercentFullScale.Text = ((byte)(tempValue)).ToString() ;

	      zeroVoltLimit.Text = m_algorithm.getZeroRefZeroMilliVoltLimit(m_currentPlatform.PlatformNumber).ToString();
	      zeroVoltPercent.Text = m_algorithm.getZeroRefZeroMilliVoltPercent(m_currentPlatform.PlatformNumber).ToString();
	      zeroVoltDelayTime.Text = m_algorithm.getZeroRefDelayTime(m_currentPlatform.PlatformNumber).ToString();

	      driftAllowedUnderLoad.Text = m_algorithm.getCellDriftAllowed(m_currentPlatform.PlatformNumber).ToString();
	      percentOfCellsDrifting.Text = m_algorithm.getPercentOfCellsInDrift(m_currentPlatform.PlatformNumber).ToString();
	      driftTime.Text = m_algorithm.getDriftTime(m_currentPlatform.PlatformNumber).ToString();
	      cellDriftPlatformValue.Text = m_algorithm.getCellDriftStartAlg(m_currentPlatform.PlatformNumber).ToString();

	      noiseAllowed.Text = m_algorithm.getCellNoiseAllowed(m_currentPlatform.PlatformNumber).ToString();
	      platformZeroValue.Text = m_algorithm.getFakePlatformZeroValue(m_currentPlatform.PlatformNumber).ToString();

	      // The enable check boxes mirror single Algorithm properties rather than per-platform
	      // values, so they show the same state whichever platform is selected.
	      cellNoiseAlgorithmEnable.Checked = m_algorithm.CellNoiseAlgorithm;
	      cellDriftAlgorithmEnable.Checked = m_algorithm.CellLoadDriftAlgorithm;
	      zeroReferenceAlgorithmEnable.Checked = m_algorithm.CellZeroReferenceAlgorithm;
	      cellBalanceValue.Text = m_algorithm.getPlatformBalanceTolerance(m_currentPlatform.PlatformNumber).ToString();
	      cellBalanceAlgorithmEnable.Checked = m_algorithm.CellBalancedAlgorithm;
	      cellBalanceVoltValue.Text = m_algorithm.getPlatformBalanceVoltValue(m_currentPlatform.PlatformNumber).ToString();
	      cellBalancePlatformValue.Text = m_algorithm.getPlatformBalanceStartAlgValue(m_currentPlatform.PlatformNumber).ToString();

	      longTermDriftPlatformValue.Text = m_algorithm.getLongTermCellDriftStartAlg(m_currentPlatform.PlatformNumber).ToString();
	      longTermDriftAllowed.Text = m_algorithm.getLongTermCellDriftAllowed(m_currentPlatform.PlatformNumber).ToString();
	      cellLongTermDriftAlgorithmEnable.Checked = m_algorithm.CellLongTermDriftAlgorithm;
	      
	      // Each Automatic-mode check box reflects one flag of the DeadLoadCellPerformOn bit set,
	      // and is checked only when that flag's bit is present in the stored value.
	      DeadLoadCellPerformOn performOn = m_algorithm.getDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber);

	      ponCellBoundaryError.Checked = ((performOn & DeadLoadCellPerformOn.CellErrorBoundary) == DeadLoadCellPerformOn.CellErrorBoundary);
	      ponCellAtRailError.Checked = ((performOn & DeadLoadCellPerformOn.CellAtRail) == DeadLoadCellPerformOn.CellAtRail);
	      ponCellAtoDError.Checked = ((performOn & DeadLoadCellPerformOn.CellErrorAtoD) == DeadLoadCellPerformOn.CellErrorAtoD);
	      ponAtoDTimeoutError.Checked = ((performOn & DeadLoadCellPerformOn.TimeoutAtoDError) == DeadLoadCellPerformOn.TimeoutAtoDError);

	      // Cleared only after every control is filled, so all events raised by the assignments
	      // above are ignored.
	      m_isLoading = false;
      }

      /// <summary>
      /// Selects the platform's dead load cell in cellList when one is set and present there, and
      /// clears the selection when none is set. If the cell is set but not in the list, the current
      /// selection is left unchanged.
      /// </summary>
      private void DisplayDeadLoadCell(byte platformIndex)
      {
	      Cell deadLoadCell = m_algorithm.getDeadLoadCell(platformIndex);
	      
	      if (deadLoadCell != null)
	      {
		      CellDisplay cell = CellListContains(deadLoadCell);
		      
		      if (cell != null)
		      {
			      int index = cellList.Items.IndexOf(cell);
			      cellList.SetSelected(index, true);
		      }
	      }
	      else
	      {
		      // ClearSelected raises cellList_SelectedIndexChanged, which returns at once because
		      // SelectedItem is then null.
		      cellList.ClearSelected();
	      }

      }

      /// <summary>
      /// Linear search of cellList for the CellDisplay wrapping this Cell, compared with ==.
      /// Returns null when no entry matches.
      /// </summary>
      private CellDisplay CellListContains(Cell cell)
      {
	      foreach (CellDisplay display in cellList.Items)
	      {
		      if (display.Cell == cell)
		      {
			      return display;
		      }
	      }

	      return null;
      }

      /// <summary>
      /// m_algorithm is the same object for every platform, so the platform change handler removes
      /// the subscription before adding it again. Without that, each selection would add one more
      /// copy of DataChanged.
      /// </summary>
      private void AddHandlers() {
	      if (m_algorithm != null)
	      {
		      m_algorithm.DataChanged += new DataChildBase.DataChangedEventHandler(DataChanged);
	      }

      }

      private void RemoveHandlers() {
	      if (m_algorithm != null)
	      {
		      // A new delegate with the same target and method compares equal, so this removes the
		      // one added in AddHandlers.
		      m_algorithm.DataChanged -= new DataChildBase.DataChangedEventHandler(DataChanged);
	      }
      }

      /// <summary>
      /// Sizes the single column to the list width less 20 pixels; a 148-pixel list gives 128. Any
      /// exception while setting the width is ignored.
      /// </summary>
      private void AdjustsListViewColumns() {
         try {
            itemColumn.Width = platformList.Width - 20;
         }
	      catch{}
      }
      private void SetError( System.Windows.Forms.Control control, string message ) {
	      errorProvider1.SetError( control, message );
      }

      /// <summary>
      /// Passed to Algorithm.SendToIndicator as the download error callback, and returns false for
      /// every command.
      /// </summary>
      private bool DownloadSectionErrorHandler(string command)
      {
         return false;
      }
      /// <summary>
      /// Print text comes entirely from the Algorithm. With no Algorithm the result is an empty
      /// string.
      /// </summary>
      string IChildPrint.GetPrintData(IPrintController pc)
      {
         if (m_algorithm == null)
         {
            return "";
         }
         return ((IChildPrint)m_algorithm).GetPrintData(pc);
      }

      #region IChildSync Interface
      /// <summary>
      /// Returns false when there is no Algorithm; otherwise returns the Algorithm's own send
      /// result.
      /// </summary>
      public bool SendToIndicator(IIndicatorComm indicatorComm)
      {
         if (m_algorithm == null)
         {
            return false;
         }
         DownloadErrorHandlerCallback downloadErrorHandlerCallback =
             new DownloadErrorHandlerCallback(DownloadSectionErrorHandler);
         return m_algorithm.SendToIndicator(indicatorComm, downloadErrorHandlerCallback);
      }

      public bool GetFromIndicator(IIndicatorComm indicatorComm)
      {

         if (m_algorithm == null)
         {
            return false;
         }

         // LoadData runs whatever the read returned, so after a partial or failed read the
         // controls show whatever the Algorithm then holds.
         bool result =  m_algorithm.GetFromIndicator( indicatorComm);
         LoadData();
         return result;
      }
      #endregion

      #region IReloadDefaults Interface
      /// <summary>
      /// Resets the Algorithm to its defaults and refreshes the controls. Does nothing when there
      /// is no Algorithm.
      /// </summary>
      public void ReloadDefaults()
      {
         if (m_algorithm == null)
         {
            return;
         }
         ((IReloadDefaults)m_algorithm).ReloadDefaults();
         LoadData();
      }
      #endregion

      #region Data Event Handlers
      private void DataChanged(object sender, DataChildBase.DataChangedEventArgs e) {

      }

      #endregion

      #region Events

      /// <summary>
      /// The event also fires when the old item is deselected, which leaves SelectedItems empty.
      /// That case is skipped, so the previous platform stays current until the new one is
      /// selected.
      /// </summary>
      private void platformList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
	      if (platformList.SelectedItems.Count > 0)
	      {
		      RemoveHandlers();
		      // Tag was set in LoadPlatformList. The as cast gives null for anything else, and
		      // LoadData then returns early.
		      m_currentPlatform = platformList.SelectedItems[0].Tag as Platform;
		      LoadData();
		      AddHandlers();
	      }
      }

      /// <summary>
      /// In manual mode, picking a cell makes it the platform's dead load cell, and picking the
      /// cell that already is the dead cell clears it.
      /// </summary>
      private void cellList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      // Reached whenever the selection is cleared, including by the ClearSelected call below,
	      // which re-enters this handler.
	      if (cellList.SelectedItem == null)
	      {
		      return;
	      }

	      // Compares the stored dead cell with the clicked entry's Cell using ==.
	      if (m_algorithm.getDeadLoadCell(m_currentPlatform.PlatformNumber) ==
		      ((CellDisplay)cellList.SelectedItem).Cell)
	      {
		      // Cell was selected
		      m_algorithm.setDeadLoadCell(m_currentPlatform.PlatformNumber, null);
		      cellList.ClearSelected();

		      return;
	      }

	      // A rejected cell puts its message on the error provider and in the trace output. The
	      // list selection stays as the user set it.
	      try
	      {
		      m_algorithm.setDeadLoadCell(m_currentPlatform.PlatformNumber, ((CellDisplay)cellList.SelectedItem).Cell);
		      SetError(cellList, "");
	      }
	      catch(Exception ex)
	      {
		      Trace.WriteLine(ex.ToString());
		      SetError(cellList, ex.Message);
	      }
      }

      /// <summary>
      /// The enabling steps run before the m_isLoading check so the controls stay consistent during
      /// LoadData as well. Because Disabled shares a group with the two algorithm radios, this
      /// handler also fires when the user picks Standard or Hopper.
      /// </summary>
      private void deadCellDisable_CheckedChanged(object sender, System.EventArgs e)
      {
	      dlcModeGroup.Enabled = (deadCellDisable.Checked == false);
	      performOnGroup.Enabled = (deadCellDisable.Checked == false && deadLoadCellAutomatic.Checked == true);

	      txtSnapshotWeight.Enabled = dlcHopperAlg.Checked;
	      txtPercentFullScale.Enabled = dlcStandardAlg.Checked;

            SetCaptureCellRationButtonState();

	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      // Turning Disabled on also clears the platform's dead load cell.
	      m_algorithm.DeadLoadCellAlgorithm = !(deadCellDisable.Checked);
	      if (deadCellDisable.Checked)
	      {
		      // Remove any current selects
		      m_algorithm.setDeadLoadCell(m_currentPlatform.PlatformNumber, null);
		      // With no dead cell stored, DisplayDeadLoadCell clears the list selection.
		      DisplayDeadLoadCell(m_currentPlatform.PlatformNumber);
	      }
      }

      /// <summary>
      /// Fires both when Standard gains its check and when it loses it. dlcModeGroup is enabled
      /// here from Standard alone and from Hopper in the other handler, so its final state comes
      /// from whichever of the two handlers runs last.
      /// </summary>
      private void dlcStandardAlg_CheckedChanged(object sender, System.EventArgs e)
      {
	      dlcModeGroup.Enabled = dlcStandardAlg.Checked;
	      performOnGroup.Enabled = !deadCellDisable.Checked && deadLoadCellAutomatic.Checked;
	      txtSnapshotWeight.Enabled = dlcHopperAlg.Checked;
	      txtPercentFullScale.Enabled = dlcStandardAlg.Checked; 
            SetCaptureCellRationButtonState();
            
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
              {
                return;
          }
	      // Either algorithm radio changing means dead load cell checking is on. The mode is
	      // written only when Standard is the radio now checked.
	      m_algorithm.DeadLoadCellAlgorithm = true;
	      if (dlcStandardAlg.Checked)
	      {
		      SetDeadCellMode();
	      }
      }

      private void dlcHopperAlg_CheckedChanged(object sender, System.EventArgs e)
      {
	      dlcModeGroup.Enabled = dlcHopperAlg.Checked;
	      performOnGroup.Enabled = !deadCellDisable.Checked && deadLoadCellAutomatic.Checked;
	      txtSnapshotWeight.Enabled = dlcHopperAlg.Checked;
	      txtPercentFullScale.Enabled = dlcStandardAlg.Checked;

            SetCaptureCellRationButtonState();
            
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      // SetDeadCellMode runs here whether Hopper gained or lost its check, and reads both
	      // radio groups as they stand at that moment.
	      m_algorithm.DeadLoadCellAlgorithm = true;
	      
	      SetDeadCellMode();
      }
      
      private void deadLoadCellManual_CheckedChanged(object sender, System.EventArgs e)
      {
	      // The cell list follows the Manual radio even during loading.
	      cellList.Enabled = deadLoadCellManual.Checked;

	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      // When Manual becomes checked, the list re-shows the stored dead cell and the automatic
	      // error check boxes are disabled. SetDeadCellMode then runs for both the checked and
	      // unchecked events.
	      if (deadLoadCellManual.Checked)
	      {
		      DisplayDeadLoadCell(m_currentPlatform.PlatformNumber);
		      cellList.Enabled = true;
		      performOnGroup.Enabled = false;
	      }

	      SetDeadCellMode();
      }

      private void deadLoadCellAutomatic_CheckedChanged(object sender, System.EventArgs e)
      {
	      // The list is enabled only while Manual is checked, because Manual and Automatic share
	      // dlcModeGroup.
	      cellList.Enabled = deadLoadCellManual.Checked;

	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      // Switching to Automatic clears the platform's dead load cell and its list selection,
	      // then enables the error check boxes.
	      if (deadLoadCellAutomatic.Checked)
	      {
		      // Clear Current
		      m_algorithm.setDeadLoadCell(m_currentPlatform.PlatformNumber, null);
		      DisplayDeadLoadCell(m_currentPlatform.PlatformNumber);
		      cellList.Enabled = false;
		      performOnGroup.Enabled = true;
	      }

	      SetDeadCellMode();
      }


      /// <summary>
      /// Runs on every keystroke. A partial entry that fails Single.Parse, such as an empty box or
      /// a lone minus sign, leaves the Algorithm's value unchanged and shows the parser's message
      /// beside the box. Each successful parse is stored at once and clears the message. Parsing
      /// uses the current culture, so the decimal separator follows the user's settings.
      /// </summary>
      private void zeroVoltLimit_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setZeroRefZeroMilliVoltLimit(
			      m_currentPlatform.PlatformNumber, 
			      Single.Parse(zeroVoltLimit.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(zeroVoltLimit, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(zeroVoltLimit, ex.Message);
	      }
      }

      /// <summary>
      /// Byte.Parse accepts only whole numbers from 0 to 255. "300" raises an overflow error and
      /// "12.5" a format error, and both are shown beside the box.
      /// </summary>
      private void zeroVoltPercent_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setZeroRefZeroMilliVoltPercent(
			      m_currentPlatform.PlatformNumber, 
			      Byte.Parse(zeroVoltPercent.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(zeroVoltPercent, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(zeroVoltPercent, ex.Message);
	      }
      }

      /// <summary>
      /// Int16.Parse limits the delay to -32768 through 32767. Anything outside that range or not a
      /// whole number is reported and not stored.
      /// </summary>
      private void zeroVoltDelayTime_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setZeroRefDelayTime(
			      m_currentPlatform.PlatformNumber, 
			      Int16.Parse(zeroVoltDelayTime.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(zeroVoltDelayTime, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(zeroVoltDelayTime, ex.Message);
	      }
      }

      /// <summary>
      /// On leaving the box, its text is replaced with the value the Algorithm holds, so rejected
      /// text reverts to the last accepted value. The assignment raises TextChanged, which parses
      /// the formatted value back in and clears any error.
      /// </summary>
      private void zeroVoltLimit_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      zeroVoltLimit.Text = m_algorithm.getZeroRefZeroMilliVoltLimit(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      /// <summary>
      /// Restores the stored byte percent, discarding any rejected entry.
      /// </summary>
      private void zeroVoltPercent_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      zeroVoltPercent.Text = m_algorithm.getZeroRefZeroMilliVoltPercent(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      private void zeroVoltDelayTime_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      zeroVoltDelayTime.Text = m_algorithm.getZeroRefDelayTime(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      /// <summary>
      /// Same keystroke pattern as zeroVoltLimit, stored per platform as a float.
      /// </summary>
      private void driftAllowedUnderLoad_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setCellDriftAllowed(
			      m_currentPlatform.PlatformNumber, 
			      Single.Parse(driftAllowedUnderLoad.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(driftAllowedUnderLoad, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(driftAllowedUnderLoad, ex.Message);
	      }
      }

      /// <summary>
      /// Byte.Parse keeps the percent of drifting cells within 0 to 255. The parser alone does not
      /// stop values from 101 to 255.
      /// </summary>
      private void percentOfCellsDrifting_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setPercentOfCellsInDrift(
			      m_currentPlatform.PlatformNumber, 
			      Byte.Parse(percentOfCellsDrifting.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(percentOfCellsDrifting, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(percentOfCellsDrifting, ex.Message);
	      }
      }

      /// <summary>
      /// Parsed as Int16, so the same -32768 to 32767 range as the zero reference delay applies.
      /// </summary>
      private void driftTime_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setDriftTime(
			      m_currentPlatform.PlatformNumber, 
			      Int16.Parse(driftTime.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(driftTime, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(driftTime, ex.Message);
	      }
      }

      /// <summary>
      /// Reverts to the stored drift value when focus leaves.
      /// </summary>
      private void driftAllowedUnderLoad_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      driftAllowedUnderLoad.Text = m_algorithm.getCellDriftAllowed(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      private void percentOfCellsDrifting_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      percentOfCellsDrifting.Text = m_algorithm.getPercentOfCellsInDrift(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      private void driftTime_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      driftTime.Text = m_algorithm.getDriftTime(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      /// <summary>
      /// Peak to peak noise is parsed as a float and stored per platform.
      /// </summary>
      private void noiseAllowed_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setCellNoiseAllowed(
			      m_currentPlatform.PlatformNumber, 
			      Single.Parse(noiseAllowed.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(noiseAllowed, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(noiseAllowed, ex.Message);
	      }
      }

      private void noiseAllowed_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      noiseAllowed.Text = m_algorithm.getCellNoiseAllowed(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      /// <summary>
      /// Parsed as a float and stored for the current platform only.
      /// </summary>
      private void platformZeroValue_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setFakePlatformZeroValue(
			      m_currentPlatform.PlatformNumber, 
			      Single.Parse(platformZeroValue.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(platformZeroValue, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(platformZeroValue, ex.Message);
	      }
      }

      private void platformZeroValue_Leave(object sender, System.EventArgs e)
      {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      platformZeroValue.Text = m_algorithm.getFakePlatformZeroValue(
		      m_currentPlatform.PlatformNumber).ToString();
      }



      #endregion

      #region Checkbox Events

      /// <summary>
      /// The enable flags apply to the whole Algorithm, so these handlers do not need a current
      /// platform and check only m_isLoading and m_algorithm.
      /// </summary>
      private void cellDriftAlgorithmEnable_CheckedChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null)
	      {
		      return;
	      }
	      m_algorithm.CellLoadDriftAlgorithm = cellDriftAlgorithmEnable.Checked;

      }

      private void zeroReferenceAlgorithmEnable_CheckedChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null)
	      {
		      return;
	      }

	      m_algorithm.CellZeroReferenceAlgorithm = zeroReferenceAlgorithmEnable.Checked;

      }

      private void cellNoiseAlgorithmEnable_CheckedChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null)
	      {
		      return;
	      }

	      m_algorithm.CellNoiseAlgorithm = cellNoiseAlgorithmEnable.Checked;
      }	
      
      /// <summary>
      /// Tolerance is parsed as a byte, so 0 to 255 whole numbers only.
      /// </summary>
      private void cellBalanceValue_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setPlatformBalanceTolerance(
			      m_currentPlatform.PlatformNumber, 
			      Byte.Parse(cellBalanceValue.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(cellBalanceValue, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(cellBalanceValue, ex.Message);
	      }
      }

      /// <summary>
      /// Reverts the box to the stored tolerance unless a load is in progress.
      /// </summary>
      private void cellBalanceValue_Leave(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      cellBalanceValue.Text = m_algorithm.getPlatformBalanceTolerance(
		      m_currentPlatform.PlatformNumber).ToString();
      }
      
      private void cellBalanceAlgorithmEnable_CheckedChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null)
	      {
		      return;
	      }

	      m_algorithm.CellBalancedAlgorithm = cellBalanceAlgorithmEnable.Checked;
      }	

      /// <summary>
      /// Toggles long term drift for the Algorithm as a whole, in line with the tab's note that the
      /// setting affects all platforms.
      /// </summary>
      private void cellLongTermDriftAlgorithmEnable_CheckedChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null)
	      {
		      return;
	      }

	      m_algorithm.CellLongTermDriftAlgorithm = cellLongTermDriftAlgorithmEnable.Checked;
      }	
      
      /// <summary>
      /// Cell threshold, parsed as a float for the current platform.
      /// </summary>
      private void cellBalanceVoltValue_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setPlatformBalanceVoltValue(
			      m_currentPlatform.PlatformNumber, 
			      Single.Parse(cellBalanceVoltValue.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(cellBalanceVoltValue, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(cellBalanceVoltValue, ex.Message);
	      }
      }

      /// <summary>
      /// Weight threshold for the balance check, parsed as a float for the current platform.
      /// </summary>
      private void cellBalancePlatformValue_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setPlatformBalanceStartAlgValue(
			      m_currentPlatform.PlatformNumber, 
			      Single.Parse(cellBalancePlatformValue.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(cellBalancePlatformValue, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(cellBalancePlatformValue, ex.Message);
	      }
      }

      private void cellBalanceVoltValue_Leave(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      cellBalanceVoltValue.Text = m_algorithm.getPlatformBalanceVoltValue(
		      m_currentPlatform.PlatformNumber).ToString();
      }

      private void cellBalancePlatformValue_Leave(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      cellBalancePlatformValue.Text = m_algorithm.getPlatformBalanceStartAlgValue(
		      m_currentPlatform.PlatformNumber).ToString();
      }
      
      /// <summary>
      /// Weight threshold for the drift-at-load check, parsed as a float for the current platform.
      /// </summary>
      private void cellDriftPlatformValue_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      m_algorithm.setCellDriftStartAlg(
			      m_currentPlatform.PlatformNumber, 
			      Single.Parse(cellDriftPlatformValue.Text, System.Globalization.CultureInfo.CurrentCulture));
		      SetError(cellDriftPlatformValue, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(cellDriftPlatformValue, ex.Message);
	      }
      }

      private void cellDriftPlatformValue_Leave(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      cellDriftPlatformValue.Text = m_algorithm.getCellDriftStartAlg(
		      m_currentPlatform.PlatformNumber).ToString();
      }
      
      private void longTermDriftAllowed_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      // This algorithm activates on all platforms at once.  Therefore we update all of 
		      // the platforms at the same time.  This also means that we pull the diplayed value from
		      // any platform because every platform will have the same value.
		      byte index = 0;
		      // Single.Parse runs inside the loop, so a bad entry throws on the first pass before
		      // any platform is written. A good entry writes the same value for platform indexes 0
		      // through MaxPlatforms - 1.
		      while (index < Indicator.MaxPlatforms)
		      {
			      m_algorithm.setLongTermCellDriftAllowed(
				      index, 
				      Single.Parse(longTermDriftAllowed.Text, System.Globalization.CultureInfo.CurrentCulture));
			      ++index;
		      }
		      
		      SetError(longTermDriftAllowed, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(longTermDriftAllowed, ex.Message);
	      }
      }

      private void longTermDriftAllowed_Leave(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      longTermDriftAllowed.Text = m_algorithm.getLongTermCellDriftAllowed(
		      m_currentPlatform.PlatformNumber).ToString();
      }
      
      private void longTermDriftPlatformValue_TextChanged(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      try
	      {
		      // This algorithm activates on all platforms at once.  Therefore we update all of 
		      // the platforms at the same time.  This also means that we pull the diplayed value from
		      // any platform because every platform will have the same value.
		      byte index = 0;
		      // As above, a parse failure stops the loop before any platform is changed.
		      while (index < Indicator.MaxPlatforms)
		      {
			      m_algorithm.setLongTermCellDriftStartAlg(
				      index, 
				      Single.Parse(longTermDriftPlatformValue.Text, System.Globalization.CultureInfo.CurrentCulture));
			      ++index;
		      }
		      
		      SetError(longTermDriftPlatformValue, "");
	      }
	      catch(Exception ex)
	      {
		      SetError(longTermDriftPlatformValue, ex.Message);
	      }
      }

      private void longTermDriftPlatformValue_Leave(object sender, System.EventArgs e)
      {
	      if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
	      longTermDriftPlatformValue.Text = m_algorithm.getLongTermCellDriftStartAlg(
		      m_currentPlatform.PlatformNumber).ToString();
      }
      #endregion

        /// <summary>
        /// Sends a force-read packet for the current platform, built by
        /// Algorithm.BuildForceHopperDLCRead, and reports the indicator's reply in a message box.
        /// Nothing happens without an Algorithm, a platform and a communications object.
        /// </summary>
        private void btnCaptureCellRatios_Click(object sender, EventArgs e)
        {
            if (m_algorithm == null || m_currentPlatform == null)
                return;

            IIndicatorComm comm = m_indicator.Communications;

            if (comm != null)
            {
                //This process seems to work better when doen through the indicator communications property
                //this allows more control over the communication processes and how the retries are handled.

                string forceCapture = Encoding.GetEncoding(1252).GetString(Algorithm.BuildForceHopperDLCRead(m_currentPlatform.PlatformNumber));
                // SendRawCommand takes the packet as a string, so the packet bytes were first
                // decoded with code page 1252.
                string response = comm.SendRawCommand(forceCapture, false, true);

                // An empty reply means no response. A non-empty reply is converted back to packet
                // form: an ACK reports success and a NAK reports its translated code. A reply that
                // is neither shows nothing.
                if (response.Length > 0)
                {
                    if (Packet.IsAckPacket(Packet.ConvertTo(response)))
                    {
                        MessageBox.Show("Capture Cell Ratios Successful.");
                    }
                    else
                    {
                        PacketNakResponseCode code;
                        if (Packet.IsNakPacket(out code, Packet.ConvertTo(response)))
                        {
                            MessageBox.Show("Capture Cell Ratios Failed: " + PacketSupport.TranslateNAK((byte)code));
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Capture Cell Ratios Failed: No Response from Device.");
                }
               
                
            }
        }

        /// <summary>
        /// Read-modify-write of the platform's DeadLoadCellPerformOn flags, so the bits of the
        /// other three check boxes survive. Checking ORs in CellErrorBoundary. Unchecking ANDs the
        /// low byte with 0xF7, which clears bit 3 (value 8) and keeps the rest, so 0x0F becomes
        /// 0x07; the byte cast also drops any bits above the low eight.
        /// </summary>
        private void ponCellBoundaryError_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
            {
                return;
            }
            DeadLoadCellPerformOn performOn = m_algorithm.getDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber);

            if (ponCellBoundaryError.Checked)
            {
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (performOn | DeadLoadCellPerformOn.CellErrorBoundary));
            }
            else
            {
                byte mask = 0xF7;
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (DeadLoadCellPerformOn)((byte)(performOn) & mask));
            }
        }

        /// <summary>
        /// Same read-modify-write pattern; 0xFB clears bit 2 (value 4), so 0x0F becomes 0x0B.
        /// </summary>
        private void ponCellAtRailError_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
            {
                return;
            }
            DeadLoadCellPerformOn performOn = m_algorithm.getDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber);

            if (ponCellAtRailError.Checked)
            {
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (performOn | DeadLoadCellPerformOn.CellAtRail));
            }
            else
            {
                byte mask = 0xFB;
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (DeadLoadCellPerformOn)((byte)(performOn) & mask));
            }
        }

        /// <summary>
        /// Same pattern; 0xFD clears bit 1 (value 2), so 0x0F becomes 0x0D.
        /// </summary>
        private void ponAtoDTimeoutError_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
            {
                return;
            }
            DeadLoadCellPerformOn performOn = m_algorithm.getDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber);

            if (ponAtoDTimeoutError.Checked)
            {
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (performOn | DeadLoadCellPerformOn.TimeoutAtoDError));
            }
            else
            {
                byte mask = 0xFD;
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (DeadLoadCellPerformOn)((byte)(performOn) & mask));
            }
        }

        /// <summary>
        /// Same pattern; 0xFE clears bit 0 (value 1), so 0x0F becomes 0x0E.
        /// </summary>
        private void ponCellAtoDError_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
            {
                return;
            }
            DeadLoadCellPerformOn performOn = m_algorithm.getDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber);
            
            if (ponCellAtoDError.Checked)
            {
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (performOn | DeadLoadCellPerformOn.CellErrorAtoD));
            }
            else
            {
                byte mask = 0xFE;
                m_algorithm.setDeadLoadCellPerformOn(m_currentPlatform.PlatformNumber, (DeadLoadCellPerformOn)((byte)(performOn) & mask));
            }
        }

        /// <summary>
        /// Hopper snapshot weight, parsed as a float in the current culture and stored for the
        /// current platform.
        /// </summary>
        private void txtSnapshotWeight_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
            {
                return;
            }

            try
            {
                m_algorithm.setHopperSnapshotWeight(
                    m_currentPlatform.PlatformNumber, 
                    Single.Parse(txtSnapshotWeight.Text, System.Globalization.CultureInfo.CurrentCulture));
                SetError(txtSnapshotWeight, "");
            }
            catch(Exception ex)
            {
                SetError(txtSnapshotWeight, ex.Message);
            }
        }

        /// <summary>
        /// Reverts to the stored snapshot weight when focus leaves.
        /// </summary>
        private void txtSnapshotWeight_Leave(object sender, EventArgs e)
        {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }

	      txtSnapshotWeight.Text = m_algorithm.getHopperSnapshotWeight(
		      m_currentPlatform.PlatformNumber).ToString();
        }

        /// <summary>
        /// Entered as a whole percent and stored as a fraction: "75" parses to byte 75, and 75 /
        /// 100.00 gives 0.75. Values over 255 fail Byte.Parse, but 101 through 255 pass and are
        /// stored as more than 1.0.
        /// </summary>
        private void txtPercentFullScale_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_algorithm == null || m_currentPlatform == null)
            {
                return;
            }

            try
            {
                byte tempPercentFull = Byte.Parse(txtPercentFullScale.Text, System.Globalization.CultureInfo.CurrentCulture);
                m_algorithm.setPercentFullScale(m_currentPlatform.PlatformNumber, (float)(tempPercentFull / 100.00));
                SetError(txtPercentFullScale, "");
            }
            catch(Exception ex)
            {
                SetError(txtPercentFullScale, ex.Message);
            }
        }

        /// <summary>
        /// Shows the stored fraction as a truncated whole percent, using the same conversion as
        /// LoadData.
        /// </summary>
        private void txtPercentFullScale_Leave(object sender, EventArgs e)
        {
	      if (m_algorithm == null || m_currentPlatform == null)
	      {
		      return;
	      }
          float tempData = m_algorithm.getPercentFullScale(m_currentPlatform.PlatformNumber) * 100;
          txtPercentFullScale.Text = ((byte)(tempData)).ToString();
        }
   }
}
