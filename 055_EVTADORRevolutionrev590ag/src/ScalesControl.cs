// From 068_EVTADORRevolutionrev420v313/src/ScalesControl.cs, namespace renamed; the view switch names the view MainForm sends, Help is the Windows Forms one and paste asks the clipboard with ContainsText, which Mono answers when it is empty.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Windows.Forms;
using AxRVTICKETLib;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// Binds a ScalesData object to a tabbed editor. LoadData fills every list and text box from
	/// the object while m_isLoading is set. Each change handler then writes one field back.
	/// Graduations, decimal point, display division, units and multiplier changes also rerun
	/// CalculateCapacities, which fills the primary and secondary capacity labels. A change of
	/// units asks ScaleFormatMultiplier for a new multiplier, and that value reaches the capacities
	/// through the multiplier box's TextChanged. The same object also serves view switching,
	/// default reload, printing, indicator sync and clipboard commands, while AppSettings changes
	/// only repaint the title tiles.
	/// </summary>
	public class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard
	{
		// Data object to bind to this view
		private ScalesData	m_Scales;

		// Textview
		private System.Windows.Forms.RichTextBox	m_rtfTextView;

		// Settings
		EVTADOR.Revolution.Library.AppSettings m_Settings;

		// Am I loading data?  If so, don't execute events
		private bool m_isLoading = false;

        internal ErrorProvider ErrorProvider1;
        internal Panel Panel1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        internal ThemedTabPage TabPage1;
        internal ListBox lstTareFunction;
        internal ListBox lstOverload;
        internal TextBox txtGraduations;
        internal ThemedLabel Label4;
        internal ThemedLabel Label12;
        internal ThemedLabel Label13;
        internal ThemedLabel Label14;
        internal ThemedLabel Label15;
        internal ThemedLabel Label16;
        internal ThemedTabPage TabPage2;
        internal TabControl tabFormatting;
        internal ThemedTabPage TabPage4;
        internal ListBox lstPriUnits;
        internal ListBox lstPriDspDiv;
        internal ListBox lstPriDecPoint;
        internal ThemedLabel Label3;
        internal ThemedLabel Label2;
        internal ThemedLabel Label1;
        internal ThemedTabPage TabPage5;
        internal ThemedButton btnSelectSecMultiplier;
        internal TextBox txtSecMultiplier;
        internal ThemedLabel Label18;
        internal ListBox lstSecUnits;
        internal ListBox lstSecDspDiv;
        internal ListBox lstSecDecPoint;
        internal ThemedLabel Label5;
        internal ThemedLabel Label6;
        internal ThemedLabel Label17;
        internal ThemedTabPage TabPage3;
        internal ListBox lstDFThreshold;
        internal ListBox lstDFSensitivity;
        internal ThemedLabel Label11;
        internal ThemedLabel Label10;
        internal ThemedGroupBox GroupBox1;
        internal ListBox lstDigFilter2;
        internal ListBox lstDigFilter1;
        internal ThemedLabel Label8;
        internal ThemedLabel Label7;
        private ThemedLabel label9;
        private GradientLabel lblPrimaryGrads;
        private ThemedLabel label20;
        private GradientLabel lblPrimaryCapacity;
        private ThemedLabel label19;
        private ThemedLabel label21;
        private GradientLabel lblSecondaryGrads;
        private GradientLabel lblSecondaryCapacity;
        private ThemedButton btnWizard;
        internal ListBox lstSampleRate;
        internal ThemedLabel label22;
        private ThemedButton btnFilteringHelp;
        internal ListBox lstDigFilter3;
        internal ThemedLabel label23;
        internal ListBox lstDisplayRate;
        internal ThemedLabel label24;
		internal System.Windows.Forms.TextBox motionBandTextBox;
		internal System.Windows.Forms.TextBox zeroRangeTextBox;
		internal System.Windows.Forms.TextBox zeroTrackBandTextBox;
        /// <summary>
        /// Also owns ErrorProvider1, which InitializeComponent creates with this container, so
        /// disposing components in Dispose disposes the error provider as well.
        /// </summary>
        private System.ComponentModel.IContainer components;

		//--------------------------------------------------------------------------------
		// Constructor
		//--------------------------------------------------------------------------------
		public ScalesControl(ScalesData ScaleObj)
		{
			// lblTitle is created here, so the tile assignments below would fail on a null label
			// if they ran first.
			InitializeComponent();

            // Get settings
            m_Settings = AppSettings.Create();
            // Register with central repository for event notification when settings change
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

            // The title tiles are set once here, and are refreshed afterwards by SettingsChanged.
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			// LoadData reads every property of this object straight away, so it must be assigned
			// before the call below.
			m_Scales = ScaleObj;
			// LoadData must run after InitializeComponent, because it fills and selects the
			// designer-created lists.
			LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The settings object can outlive this control, so the handler must be detached
                // here. Delegate equality lets a new delegate for the same method remove the
                // original subscription.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base class runs in both the disposing and finalizer paths, while the handler
            // detach and container disposal above run only when disposing is true.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds three top-level tabs: General, Formatting (with Primary and Secondary sub-tabs)
        /// and Filtering. Each list box hooks SelectedIndexChanged. The graduations, zero track
        /// band, zero range and motion band boxes hook both TextChanged and Leave. The three filter
        /// stage lists share one handler.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScalesControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.motionBandTextBox = new System.Windows.Forms.TextBox();
            this.zeroRangeTextBox = new System.Windows.Forms.TextBox();
            this.zeroTrackBandTextBox = new System.Windows.Forms.TextBox();
            this.lstDisplayRate = new System.Windows.Forms.ListBox();
            this.label24 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.btnWizard = new EVTADOR.Windows.Forms.ThemedButton();
            this.lstTareFunction = new System.Windows.Forms.ListBox();
            this.lstOverload = new System.Windows.Forms.ListBox();
            this.txtGraduations = new System.Windows.Forms.TextBox();
            this.Label4 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label12 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label13 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label14 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label15 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label16 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.TabPage2 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.tabFormatting = new System.Windows.Forms.TabControl();
            this.TabPage4 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.lblPrimaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
            this.label20 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lblPrimaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
            this.label9 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstPriUnits = new System.Windows.Forms.ListBox();
            this.lstPriDspDiv = new System.Windows.Forms.ListBox();
            this.lstPriDecPoint = new System.Windows.Forms.ListBox();
            this.Label3 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.TabPage5 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.lblSecondaryCapacity = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblSecondaryGrads = new EVTADOR.Revolution.Library.GradientLabel();
            this.label21 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label19 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.btnSelectSecMultiplier = new EVTADOR.Windows.Forms.ThemedButton();
            this.txtSecMultiplier = new System.Windows.Forms.TextBox();
            this.Label18 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstSecUnits = new System.Windows.Forms.ListBox();
            this.lstSecDspDiv = new System.Windows.Forms.ListBox();
            this.lstSecDecPoint = new System.Windows.Forms.ListBox();
            this.Label5 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label6 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label17 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.TabPage3 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.lstSampleRate = new System.Windows.Forms.ListBox();
            this.label22 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstDFThreshold = new System.Windows.Forms.ListBox();
            this.lstDFSensitivity = new System.Windows.Forms.ListBox();
            this.Label11 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label10 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.GroupBox1 = new EVTADOR.Windows.Forms.ThemedGroupBox();
            this.lstDigFilter3 = new System.Windows.Forms.ListBox();
            this.label23 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.btnFilteringHelp = new EVTADOR.Windows.Forms.ThemedButton();
            this.lstDigFilter2 = new System.Windows.Forms.ListBox();
            this.lstDigFilter1 = new System.Windows.Forms.ListBox();
            this.Label8 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Label7 = new EVTADOR.Windows.Forms.ThemedLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.tabFormatting.SuspendLayout();
            this.TabPage4.SuspendLayout();
            this.TabPage5.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.GroupBox1.SuspendLayout();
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
            this.Panel1.Size = new System.Drawing.Size(504, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Scale";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(504, 440);
            this.Panel2.TabIndex = 1;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 12;
            this.tabSections.TabStop = false;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.motionBandTextBox);
            this.TabPage1.Controls.Add(this.zeroRangeTextBox);
            this.TabPage1.Controls.Add(this.zeroTrackBandTextBox);
            this.TabPage1.Controls.Add(this.lstDisplayRate);
            this.TabPage1.Controls.Add(this.label24);
            this.TabPage1.Controls.Add(this.btnWizard);
            this.TabPage1.Controls.Add(this.lstTareFunction);
            this.TabPage1.Controls.Add(this.lstOverload);
            this.TabPage1.Controls.Add(this.txtGraduations);
            this.TabPage1.Controls.Add(this.Label4);
            this.TabPage1.Controls.Add(this.Label12);
            this.TabPage1.Controls.Add(this.Label13);
            this.TabPage1.Controls.Add(this.Label14);
            this.TabPage1.Controls.Add(this.Label15);
            this.TabPage1.Controls.Add(this.Label16);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // lstDisplayRate
            // 
            this.lstDisplayRate.IntegralHeight = false;
            this.lstDisplayRate.Location = new System.Drawing.Point(32, 199);
            this.lstDisplayRate.Name = "lstDisplayRate";
            this.lstDisplayRate.Size = new System.Drawing.Size(184, 85);
            this.lstDisplayRate.TabIndex = 7;
            this.lstDisplayRate.SelectedIndexChanged += new System.EventHandler(this.lstDisplayRate_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(32, 183);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(184, 17);
            this.label24.TabIndex = 6;
            this.label24.Text = "&Display Rate";
            // 
            // btnWizard
            // 
            this.btnWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnWizard.Image")));
            this.btnWizard.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnWizard.Location = new System.Drawing.Point(288, 278);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(120, 64);
            this.btnWizard.TabIndex = 14;
            this.btnWizard.Text = "Launch Scale Wizard";
            this.btnWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWizard.Click += btnWizard_Click;
            // 
            // lstTareFunction
            // 
            this.lstTareFunction.IntegralHeight = false;
            this.lstTareFunction.Location = new System.Drawing.Point(264, 136);
            this.lstTareFunction.Name = "lstTareFunction";
            this.lstTareFunction.Size = new System.Drawing.Size(184, 64);
            this.lstTareFunction.TabIndex = 11;
            this.lstTareFunction.SelectedIndexChanged += new System.EventHandler(this.lstTareFunction_SelectedIndexChanged);
            // 
            // lstOverload
            // 
            this.lstOverload.IntegralHeight = false;
            this.lstOverload.Location = new System.Drawing.Point(264, 40);
            this.lstOverload.Name = "lstOverload";
            this.lstOverload.Size = new System.Drawing.Size(184, 64);
            this.lstOverload.TabIndex = 9;
            this.lstOverload.SelectedIndexChanged += new System.EventHandler(this.lstOverload_SelectedIndexChanged);
            // 
            // txtGraduations
            // 
            this.txtGraduations.Location = new System.Drawing.Point(32, 40);
            this.txtGraduations.MaxLength = 5;
            this.txtGraduations.Name = "txtGraduations";
            this.txtGraduations.Size = new System.Drawing.Size(184, 21);
            this.txtGraduations.TabIndex = 1;
            this.txtGraduations.TextChanged += new System.EventHandler(this.txtGraduations_TextChanged);
            this.txtGraduations.Leave += new System.EventHandler(this.txtGraduations_Leave);
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(264, 24);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(184, 16);
            this.Label4.TabIndex = 8;
            this.Label4.Text = "&Overload Range";
            // 
            // Label12
            // 
            this.Label12.BackColor = System.Drawing.Color.Transparent;
            this.Label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label12.Location = new System.Drawing.Point(32, 120);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(184, 16);
            this.Label12.TabIndex = 4;
            this.Label12.Text = "&Zero Range";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(32, 24);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "&Graduations";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label14.Location = new System.Drawing.Point(264, 216);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(184, 16);
            this.Label14.TabIndex = 12;
            this.Label14.Text = "&Motion Band";
            // 
            // Label15
            // 
            this.Label15.BackColor = System.Drawing.Color.Transparent;
            this.Label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label15.Location = new System.Drawing.Point(264, 120);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(184, 16);
            this.Label15.TabIndex = 10;
            this.Label15.Text = "&Tare Function";
            // 
            // Label16
            // 
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label16.Location = new System.Drawing.Point(32, 73);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(184, 16);
            this.Label16.TabIndex = 2;
            this.Label16.Text = "Zero Track &Band";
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
            this.tabFormatting.TabStop = false;
            // 
            // TabPage4
            // 
            this.TabPage4.BackColor = System.Drawing.Color.Transparent;
            this.TabPage4.Controls.Add(this.lblPrimaryCapacity);
            this.TabPage4.Controls.Add(this.label20);
            this.TabPage4.Controls.Add(this.lblPrimaryGrads);
            this.TabPage4.Controls.Add(this.label9);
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
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(224, 22);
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
            this.label9.Location = new System.Drawing.Point(32, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 16);
            this.label9.TabIndex = 6;
            this.label9.Text = "Graduations:";
            // 
            // lstPriUnits
            // 
            this.lstPriUnits.Location = new System.Drawing.Point(224, 82);
            this.lstPriUnits.Name = "lstPriUnits";
            this.lstPriUnits.Size = new System.Drawing.Size(152, 121);
            this.lstPriUnits.TabIndex = 10;
            this.lstPriUnits.SelectedIndexChanged += new System.EventHandler(this.lstPriUnits_SelectedIndexChanged);
            // 
            // lstPriDspDiv
            // 
            this.lstPriDspDiv.Location = new System.Drawing.Point(32, 238);
            this.lstPriDspDiv.Name = "lstPriDspDiv";
            this.lstPriDspDiv.Size = new System.Drawing.Size(152, 56);
            this.lstPriDspDiv.TabIndex = 9;
            this.lstPriDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstPriDspDiv_SelectedIndexChanged);
            // 
            // lstPriDecPoint
            // 
            this.lstPriDecPoint.Location = new System.Drawing.Point(32, 82);
            this.lstPriDecPoint.Name = "lstPriDecPoint";
            this.lstPriDecPoint.Size = new System.Drawing.Size(152, 121);
            this.lstPriDecPoint.TabIndex = 8;
            this.lstPriDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstPriDecPoint_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(224, 66);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(152, 16);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Units";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(32, 222);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(152, 16);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Display Division";
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(32, 66);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(152, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Decimal &Point";
            // 
            // TabPage5
            // 
            this.TabPage5.BackColor = System.Drawing.Color.Transparent;
            this.TabPage5.Controls.Add(this.lblSecondaryCapacity);
            this.TabPage5.Controls.Add(this.lblSecondaryGrads);
            this.TabPage5.Controls.Add(this.label21);
            this.TabPage5.Controls.Add(this.label19);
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
            // lblSecondaryCapacity
            // 
            this.lblSecondaryCapacity.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondaryCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblSecondaryCapacity.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblSecondaryCapacity.ColorRight = System.Drawing.SystemColors.Control;
            this.lblSecondaryCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblSecondaryCapacity.EnableColorBorder = true;
            this.lblSecondaryCapacity.EnableGradient = true;
            this.lblSecondaryCapacity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSecondaryCapacity.Location = new System.Drawing.Point(284, 20);
            this.lblSecondaryCapacity.Name = "lblSecondaryCapacity";
            this.lblSecondaryCapacity.Size = new System.Drawing.Size(92, 21);
            this.lblSecondaryCapacity.TabIndex = 12;
            this.lblSecondaryCapacity.Text = "5000.0";
            this.lblSecondaryCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSecondaryGrads
            // 
            this.lblSecondaryGrads.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondaryGrads.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblSecondaryGrads.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblSecondaryGrads.ColorRight = System.Drawing.SystemColors.Control;
            this.lblSecondaryGrads.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblSecondaryGrads.EnableColorBorder = true;
            this.lblSecondaryGrads.EnableGradient = true;
            this.lblSecondaryGrads.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSecondaryGrads.Location = new System.Drawing.Point(104, 20);
            this.lblSecondaryGrads.Name = "lblSecondaryGrads";
            this.lblSecondaryGrads.Size = new System.Drawing.Size(80, 21);
            this.lblSecondaryGrads.TabIndex = 11;
            this.lblSecondaryGrads.Text = "10000";
            this.lblSecondaryGrads.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(224, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(54, 16);
            this.label21.TabIndex = 10;
            this.label21.Text = "Capacity:";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(32, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(68, 16);
            this.label19.TabIndex = 9;
            this.label19.Text = "Graduations:";
            // 
            // btnSelectSecMultiplier
            // 
            this.btnSelectSecMultiplier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelectSecMultiplier.Location = new System.Drawing.Point(350, 238);
            this.btnSelectSecMultiplier.Name = "btnSelectSecMultiplier";
            this.btnSelectSecMultiplier.Size = new System.Drawing.Size(24, 21);
            this.btnSelectSecMultiplier.TabIndex = 15;
            this.btnSelectSecMultiplier.Text = "...";
            this.btnSelectSecMultiplier.Click += new System.EventHandler(this.btnSelectSecMultiplier_Click);
            // 
            // txtSecMultiplier
            // 
            this.txtSecMultiplier.Location = new System.Drawing.Point(224, 238);
            this.txtSecMultiplier.Name = "txtSecMultiplier";
            this.txtSecMultiplier.Size = new System.Drawing.Size(120, 21);
            this.txtSecMultiplier.TabIndex = 14;
            this.txtSecMultiplier.TextChanged += new System.EventHandler(this.txtSecMultiplier_TextChanged);
            // 
            // Label18
            // 
            this.Label18.BackColor = System.Drawing.Color.Transparent;
            this.Label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label18.Location = new System.Drawing.Point(224, 222);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(152, 16);
            this.Label18.TabIndex = 6;
            this.Label18.Text = "&Multiplier";
            // 
            // lstSecUnits
            // 
            this.lstSecUnits.Location = new System.Drawing.Point(224, 82);
            this.lstSecUnits.Name = "lstSecUnits";
            this.lstSecUnits.Size = new System.Drawing.Size(152, 121);
            this.lstSecUnits.TabIndex = 13;
            this.lstSecUnits.SelectedIndexChanged += new System.EventHandler(this.lstSecUnits_SelectedIndexChanged);
            // 
            // lstSecDspDiv
            // 
            this.lstSecDspDiv.Location = new System.Drawing.Point(32, 238);
            this.lstSecDspDiv.Name = "lstSecDspDiv";
            this.lstSecDspDiv.Size = new System.Drawing.Size(152, 56);
            this.lstSecDspDiv.TabIndex = 12;
            this.lstSecDspDiv.SelectedIndexChanged += new System.EventHandler(this.lstSecDspDiv_SelectedIndexChanged);
            // 
            // lstSecDecPoint
            // 
            this.lstSecDecPoint.Location = new System.Drawing.Point(32, 82);
            this.lstSecDecPoint.Name = "lstSecDecPoint";
            this.lstSecDecPoint.Size = new System.Drawing.Size(152, 121);
            this.lstSecDecPoint.TabIndex = 11;
            this.lstSecDecPoint.SelectedIndexChanged += new System.EventHandler(this.lstSecDecPoint_SelectedIndexChanged);
            // 
            // Label5
            // 
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label5.Location = new System.Drawing.Point(224, 66);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(152, 16);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "&Units";
            // 
            // Label6
            // 
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label6.Location = new System.Drawing.Point(32, 222);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(152, 16);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "&Display Division";
            // 
            // Label17
            // 
            this.Label17.BackColor = System.Drawing.Color.Transparent;
            this.Label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label17.Location = new System.Drawing.Point(32, 66);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(152, 16);
            this.Label17.TabIndex = 0;
            this.Label17.Text = "Decimal &Point";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.lstSampleRate);
            this.TabPage3.Controls.Add(this.label22);
            this.TabPage3.Controls.Add(this.lstDFThreshold);
            this.TabPage3.Controls.Add(this.lstDFSensitivity);
            this.TabPage3.Controls.Add(this.Label11);
            this.TabPage3.Controls.Add(this.Label10);
            this.TabPage3.Controls.Add(this.GroupBox1);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(476, 394);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Filtering";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // lstSampleRate
            // 
            this.lstSampleRate.IntegralHeight = false;
            this.lstSampleRate.Location = new System.Drawing.Point(30, 234);
            this.lstSampleRate.Name = "lstSampleRate";
            this.lstSampleRate.Size = new System.Drawing.Size(192, 56);
            this.lstSampleRate.TabIndex = 20;
            this.lstSampleRate.SelectedIndexChanged += new System.EventHandler(this.lstSampleRate_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(30, 218);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(192, 16);
            this.label22.TabIndex = 5;
            this.label22.Text = "Sample Rate";
            // 
            // lstDFThreshold
            // 
            this.lstDFThreshold.IntegralHeight = false;
            this.lstDFThreshold.Location = new System.Drawing.Point(254, 234);
            this.lstDFThreshold.Name = "lstDFThreshold";
            this.lstDFThreshold.Size = new System.Drawing.Size(192, 144);
            this.lstDFThreshold.TabIndex = 22;
            this.lstDFThreshold.SelectedIndexChanged += new System.EventHandler(this.lstDFThreshold_SelectedIndexChanged);
            // 
            // lstDFSensitivity
            // 
            this.lstDFSensitivity.IntegralHeight = false;
            this.lstDFSensitivity.Location = new System.Drawing.Point(30, 322);
            this.lstDFSensitivity.Name = "lstDFSensitivity";
            this.lstDFSensitivity.Size = new System.Drawing.Size(192, 56);
            this.lstDFSensitivity.TabIndex = 21;
            this.lstDFSensitivity.SelectedIndexChanged += new System.EventHandler(this.lstDFSensitivity_SelectedIndexChanged);
            // 
            // Label11
            // 
            this.Label11.BackColor = System.Drawing.Color.Transparent;
            this.Label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label11.Location = new System.Drawing.Point(254, 218);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(192, 16);
            this.Label11.TabIndex = 3;
            this.Label11.Text = "Digital Filter &Threshold";
            // 
            // Label10
            // 
            this.Label10.BackColor = System.Drawing.Color.Transparent;
            this.Label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label10.Location = new System.Drawing.Point(30, 306);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(192, 16);
            this.Label10.TabIndex = 1;
            this.Label10.Text = "Digital Filter &Sensitivity";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.lstDigFilter3);
            this.GroupBox1.Controls.Add(this.label23);
            this.GroupBox1.Controls.Add(this.btnFilteringHelp);
            this.GroupBox1.Controls.Add(this.lstDigFilter2);
            this.GroupBox1.Controls.Add(this.lstDigFilter1);
            this.GroupBox1.Controls.Add(this.Label8);
            this.GroupBox1.Controls.Add(this.Label7);
            this.GroupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.GroupBox1.Location = new System.Drawing.Point(22, 20);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(434, 184);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Digital Filters";
            // 
            // lstDigFilter3
            // 
            this.lstDigFilter3.Location = new System.Drawing.Point(296, 40);
            this.lstDigFilter3.Name = "lstDigFilter3";
            this.lstDigFilter3.Size = new System.Drawing.Size(117, 95);
            this.lstDigFilter3.TabIndex = 18;
            this.lstDigFilter3.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(296, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(117, 20);
            this.label23.TabIndex = 12;
            this.label23.Text = "Stage Th&ree";
            // 
            // btnFilteringHelp
            // 
            this.btnFilteringHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilteringHelp.Location = new System.Drawing.Point(172, 150);
            this.btnFilteringHelp.Name = "btnFilteringHelp";
            this.btnFilteringHelp.Size = new System.Drawing.Size(92, 24);
            this.btnFilteringHelp.TabIndex = 19;
            this.btnFilteringHelp.Text = "Filtering Help";
            this.btnFilteringHelp.Click += new System.EventHandler(this.btnFilteringHelp_Click);
            // 
            // lstDigFilter2
            // 
            this.lstDigFilter2.Location = new System.Drawing.Point(160, 40);
            this.lstDigFilter2.Name = "lstDigFilter2";
            this.lstDigFilter2.Size = new System.Drawing.Size(117, 95);
            this.lstDigFilter2.TabIndex = 17;
            this.lstDigFilter2.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // lstDigFilter1
            // 
            this.lstDigFilter1.Location = new System.Drawing.Point(16, 40);
            this.lstDigFilter1.Name = "lstDigFilter1";
            this.lstDigFilter1.Size = new System.Drawing.Size(120, 95);
            this.lstDigFilter1.TabIndex = 16;
            this.lstDigFilter1.SelectedIndexChanged += new System.EventHandler(this.lstDigFilters_SelectedIndexChanged);
            // 
            // Label8
            // 
            this.Label8.BackColor = System.Drawing.Color.Transparent;
            this.Label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label8.Location = new System.Drawing.Point(160, 24);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(117, 20);
            this.Label8.TabIndex = 2;
            this.Label8.Text = "Stage T&wo";
            // 
            // Label7
            // 
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label7.Location = new System.Drawing.Point(16, 24);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(120, 16);
            this.Label7.TabIndex = 0;
            this.Label7.Text = "Stage &One";
            // 
            // zeroTrackBandTextBox
            // 
            this.zeroTrackBandTextBox.Location = new System.Drawing.Point(32, 92);
            this.zeroTrackBandTextBox.MaxLength = 5;
            this.zeroTrackBandTextBox.Name = "zeroTrackBandTextBox";
            this.zeroTrackBandTextBox.Size = new System.Drawing.Size(184, 21);
            this.zeroTrackBandTextBox.TabIndex = 3;
            this.zeroTrackBandTextBox.TextChanged += new System.EventHandler(this.zeroTrackBandTextBox_TextChanged);
            this.zeroTrackBandTextBox.Leave += new System.EventHandler(this.zeroTrackBandTextBox_Leave);
            // 
            // zeroRangeTextBox
            // 
            this.zeroRangeTextBox.Location = new System.Drawing.Point(32, 139);
            this.zeroRangeTextBox.MaxLength = 5;
            this.zeroRangeTextBox.Name = "zeroRangeTextBox";
            this.zeroRangeTextBox.Size = new System.Drawing.Size(184, 21);
            this.zeroRangeTextBox.TabIndex = 5;
            this.zeroRangeTextBox.TextChanged += new System.EventHandler(this.zeroRangeTextBox_TextChanged);
            this.zeroRangeTextBox.Leave += new System.EventHandler(this.zeroRangeTextBox_Leave);
            // 
            // motionBandTextBox
            // 
            this.motionBandTextBox.Location = new System.Drawing.Point(264, 235);
            this.motionBandTextBox.MaxLength = 5;
            this.motionBandTextBox.Name = "motionBandTextBox";
            this.motionBandTextBox.Size = new System.Drawing.Size(184, 21);
            this.motionBandTextBox.TabIndex = 13;
            this.motionBandTextBox.TextChanged += new System.EventHandler(this.motionBandTextBox_TextChanged);
            this.motionBandTextBox.Leave += new System.EventHandler(this.motionBandTextBox_Leave);
            // 
            // ScalesControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ScalesControl";
            this.Size = new System.Drawing.Size(504, 476);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.tabFormatting.ResumeLayout(false);
            this.TabPage4.ResumeLayout(false);
            this.TabPage5.ResumeLayout(false);
            this.TabPage5.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		//--------------------------------------------------------------------------------
		// LoadData()
		//--------------------------------------------------------------------------------
		private void LoadData()
		{
			// Every SelectedIndexChanged and TextChanged handler checks this flag, so filling the
			// controls does not echo values back into the data object.
			m_isLoading = true;		// Prevent events from firing

			// Set the general parameters
			txtGraduations.Text = m_Scales.Grads.ToString(CultureInfo.CurrentCulture);
			// Each text box's TextChanged handler runs on these assignments, but the m_isLoading
			// flag keeps them from writing back into m_Scales.
			zeroTrackBandTextBox.Text = m_Scales.ZeroTrackBand.ToString(CultureInfo.CurrentCulture);
			zeroRangeTextBox.Text = m_Scales.ZeroRange.ToString(CultureInfo.CurrentCulture);
			motionBandTextBox.Text = m_Scales.MotionBand.ToString(CultureInfo.CurrentCulture);

			// Set the overload range
			lstOverload.Items.Clear();
			// Each list holds the data object's display strings. The model stores the selected
			// item's text, so later FindStringExact calls can reselect it, matching without regard
			// to case.
			lstOverload.Items.AddRange(m_Scales.OverloadRanges.HumanReadableArray);
			// FindStringExact returns -1 when the stored value is not in the list. Assigning -1
			// just leaves the list with no selection.
			lstOverload.SelectedIndex = lstOverload.FindStringExact(m_Scales.OverloadRange);

			lstTareFunction.Items.Clear();
			lstTareFunction.Items.AddRange(m_Scales.TareFunctions.HumanReadableArray);
			lstTareFunction.SelectedIndex = lstTareFunction.FindStringExact(m_Scales.TareFunction);

			lstDisplayRate.Items.Clear();
			lstDisplayRate.Items.AddRange(m_Scales.DisplayRates.HumanReadableArray);
			lstDisplayRate.SelectedIndex = lstDisplayRate.FindStringExact(m_Scales.DisplayRate);

			// Set the formatting parameters
			lstPriDecPoint.Items.Clear();
			// Primary and secondary lists are filled from the same array, so both offer identical
			// choices. The display division and units pairs below work the same way.
			lstPriDecPoint.Items.AddRange(m_Scales.DecimalPoints.HumanReadableArray);
			lstPriDecPoint.SelectedIndex = lstPriDecPoint.FindStringExact(m_Scales.PrimaryDecimalPoint);

			lstSecDecPoint.Items.Clear();
			lstSecDecPoint.Items.AddRange(m_Scales.DecimalPoints.HumanReadableArray);
			lstSecDecPoint.SelectedIndex = lstSecDecPoint.FindStringExact(m_Scales.SecondaryDecimalPoint);

			lstPriDspDiv.Items.Clear();
			lstPriDspDiv.Items.AddRange(m_Scales.DisplayDivisions.HumanReadableArray);
			lstPriDspDiv.SelectedIndex = lstPriDspDiv.FindStringExact(m_Scales.PrimaryDisplayDivision);

			lstSecDspDiv.Items.Clear();
			lstSecDspDiv.Items.AddRange(m_Scales.DisplayDivisions.HumanReadableArray);
			lstSecDspDiv.SelectedIndex = lstSecDspDiv.FindStringExact(m_Scales.SecondaryDisplayDivision);

			lstPriUnits.Items.Clear();
			lstPriUnits.Items.AddRange(m_Scales.Units.HumanReadableArray);
			lstPriUnits.SelectedIndex = lstPriUnits.FindStringExact(m_Scales.PrimaryUnits);

			lstSecUnits.Items.Clear();
			lstSecUnits.Items.AddRange(m_Scales.Units.HumanReadableArray);
			lstSecUnits.SelectedIndex = lstSecUnits.FindStringExact(m_Scales.SecondaryUnits);

			// Double.ToString without arguments uses the current culture, which matches the
			// Double.Parse in txtSecMultiplier_TextChanged. Under m_isLoading that handler stores
			// nothing, and its CalculateCapacities call returns at once.
			txtSecMultiplier.Text = m_Scales.SecondaryMultiplier.ToString();

			// Set the filtering parameters
			lstDigFilter1.Items.Clear();
			lstDigFilter1.Items.AddRange(m_Scales.DigitalFilters.HumanReadableArray);
			// All three filter stages offer the same DigitalFilters choices, but each keeps its
			// own stored value.
			lstDigFilter1.SelectedIndex = lstDigFilter1.FindStringExact(m_Scales.DigitalFilter1);

			lstDigFilter2.Items.Clear();
			lstDigFilter2.Items.AddRange(m_Scales.DigitalFilters.HumanReadableArray);
			lstDigFilter2.SelectedIndex = lstDigFilter2.FindStringExact(m_Scales.DigitalFilter2);

			lstDigFilter3.Items.Clear();
			lstDigFilter3.Items.AddRange(m_Scales.DigitalFilters.HumanReadableArray);
			lstDigFilter3.SelectedIndex = lstDigFilter3.FindStringExact(m_Scales.DigitalFilter3);

			lstDFSensitivity.Items.Clear();
			lstDFSensitivity.Items.AddRange(m_Scales.DFSensitivities.HumanReadableArray);
			lstDFSensitivity.SelectedIndex = lstDFSensitivity.FindStringExact(m_Scales.DFSensitivity);

			lstDFThreshold.Items.Clear();
			lstDFThreshold.Items.AddRange(m_Scales.DFThresholds.HumanReadableArray);
			lstDFThreshold.SelectedIndex = lstDFThreshold.FindStringExact(m_Scales.DFThreshold);

			lstSampleRate.Items.Clear();
			lstSampleRate.Items.AddRange(m_Scales.SampleRates.HumanReadableArray);
			lstSampleRate.SelectedIndex = lstSampleRate.FindStringExact(m_Scales.SampleRate);

			// End binding suppression
			m_isLoading = false;
		}

		// Called when attempting to send data to the indicator and we encounter an error
		private bool DownloadScreenErrHandler( string Command )
		{
			return false;
		}

		//--------------------------------------------------------------------------------
		// CalculateCapacities()
		//      Primary capacity: Grads * DspDiv * DPMultiplier
		//      Secondary capacity: Primary capacity * Multiplier
		//--------------------------------------------------------------------------------
		private void CalculateCapacities()
		{
			// Capacities are skipped while loading because the lists and text boxes are only
			// partly filled then, so callers that run LoadData must call this afterwards
			// themselves.
			if(!m_isLoading)	// Ignore these while loading
			{
				// These defaults are placeholders only, because ParseDecimalPointInfo assigns both
				// ref values on each of its paths.
				double DecPtMult = 1;					// Decimal point multiplier
				string DPIndex = "";					// Decimal point index
				double MaxCapacity = 0;					// Maximum capacity of the indicator

				// Primary capacity
				ParseDecimalPointInfo(lstPriDecPoint.Text, ref DPIndex, ref DecPtMult);
				// With no display division selected, lstPriDspDiv.Text is empty and Int32.Parse
				// throws, so the label is blanked rather than showing a partial figure.
				try
				{
					// For example, 10000 graduations times a display division of 2 times a
					// multiplier of 0.01 (selection "0.01") gives 200, shown as "200.00". Any text
					// that is not an integer throws and blanks the label.
					MaxCapacity = Int32.Parse(txtGraduations.Text, CultureInfo.CurrentCulture) * Int32.Parse(lstPriDspDiv.Text, CultureInfo.CurrentCulture) * DecPtMult;
					// DPIndex holds a digit count, so this builds a format string such as
					// "{0:N2}", which gives group separators and exactly that many decimals.
					lblPrimaryCapacity.Text = String.Format("{0:N" + DPIndex + "}", MaxCapacity);
				}
				catch
				{
					// If parsing fails, MaxCapacity keeps its previous value of 0, and the
					// secondary figure below starts from that 0.
					lblPrimaryCapacity.Text = "";
				}

				// Secondary capacity
				ParseDecimalPointInfo(lstSecDecPoint.Text, ref DPIndex, ref DecPtMult);
				// The secondary decimal selection sets only how many decimals are shown, because
				// the multiplier it returns is not used in this block.
				try
				{
					// Empty or non-numeric multiplier text throws here. The label is blanked, and
					// MaxCapacity is not used again.
					double multiplier = Double.Parse(txtSecMultiplier.Text, CultureInfo.CurrentCulture);
					// The secondary capacity is the primary capacity scaled by the multiplier. For
					// example, 200 * 2.2046 = 440.92. The secondary decimal multiplier is not
					// applied again.
					MaxCapacity *= multiplier;		// Include secondary multiplier
					// For example, a primary capacity of 200, a multiplier of 2.2046 and a
					// secondary selection with one decimal place give "440.9".
					lblSecondaryCapacity.Text = String.Format("{0:N" + DPIndex + "}", MaxCapacity);
				}
				catch
				{
					lblSecondaryCapacity.Text = "";
				}


			}
		}

		//--------------------------------------------------------------------------------
		// ParseDecimalPointInfo()
		//--------------------------------------------------------------------------------
		private void ParseDecimalPointInfo(string decimalPointSelection, ref string displayedPrecision, ref double decimalMultiplier)
		{
			// A selection with a '.' gives decimal places. A selection without one gives trailing
			// zeros that scale the capacity up.
			int idx = decimalPointSelection.IndexOf(".",0);

			// An empty selection (no list item chosen) also lands here and gives precision "0" and
			// multiplier 1.
			if(idx == -1)
			{
				displayedPrecision = "0";
				// "00" must be tested before "0", because every string ending in "00" also ends in
				// "0".
				if (decimalPointSelection.EndsWith("00"))
				{
					// For example, a selection of "100" gives 100, "10" gives 10 and "1" gives 1,
					// each shown with no decimals.
					decimalMultiplier = 100.0;
				}
				else if(decimalPointSelection.EndsWith("0"))
				{
					decimalMultiplier = 10.0;
				}
				else
				{
					decimalMultiplier = 1.0;
				}
			}
			else
			{
				// This counts the characters after the point. For example, "0.001" gives precision
				// 3 and a multiplier of 10^-3 = 0.001.
				int precision = decimalPointSelection.Length - 1 - idx;
				// The precision is kept as a string because CalculateCapacities splices it into an
				// "{0:N…}" format.
				displayedPrecision = precision.ToString();
				decimalMultiplier = Math.Pow(10.0, (double)-precision);
			}

		}

		//--------------------------------------------------------------------------------
		// SettingsChanged()
		//--------------------------------------------------------------------------------
		private void SettingsChanged( object sender, EventArgs e )
		{
			// Get the latest settings
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		//--------------------------------------------------------------------------------
		// Event Handlers
		//--------------------------------------------------------------------------------
		private void txtGraduations_TextChanged(object sender, System.EventArgs e)
		{
			// The try also covers the label updates and the capacity call, so any exception in
			// them shows the same error icon.
			try
			{
				if(!m_isLoading) 
				{
					// Convert.ToInt32 throws on empty, non-numeric or overflowing text. The catch
					// shows the error icon and leaves the last good Grads value in the model.
					m_Scales.Grads = Convert.ToInt32(txtGraduations.Text);
					// Clearing the error only after a good parse means the icon stays until the
					// text is valid again.
					ErrorProvider1.SetError(txtGraduations, "");
				}
				// The summary labels follow the raw text even while loading. Capacities stay
				// suppressed until loading ends.
				lblPrimaryGrads.Text = txtGraduations.Text;
				lblSecondaryGrads.Text = txtGraduations.Text;
				// While LoadData is running, this returns at once without touching the capacity
				// labels.
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtGraduations, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtGraduations,"Value out of range");
			}
		}
		/// <summary>
		/// Setting Text below raises txtGraduations_TextChanged only if the text changes. When it
		/// does, that handler reparses the restored number and clears the error icon.
		/// </summary>
		private void txtGraduations_Leave(object sender, System.EventArgs e)
		{
			// On leaving the box, the text is reset to the model value, so invalid text left in
			// the box is replaced by the last accepted number.
			txtGraduations.Text = m_Scales.Grads.ToString();
			lblPrimaryGrads.Text = txtGraduations.Text;
			lblSecondaryGrads.Text = txtGraduations.Text;
			CalculateCapacities();
		}
		private void lstOverload_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// The stored value is the item's display text, the same form LoadData looks up
				// with FindStringExact.
				m_Scales.OverloadRange = lstOverload.SelectedItem.ToString();
			}
		}

		private void lstTareFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.TareFunction = lstTareFunction.SelectedItem.ToString();
			}
		}
		private void lstDisplayRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.DisplayRate = lstDisplayRate.SelectedItem.ToString();
			}
		}
		private void lstPriDecPoint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.PrimaryDecimalPoint = lstPriDecPoint.SelectedItem.ToString();
				// The decimal point changes the multiplier in the primary capacity, so both
				// capacity labels are refreshed.
				CalculateCapacities();
			}
		}
		private void lstPriDspDiv_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.PrimaryDisplayDivision = lstPriDspDiv.SelectedItem.ToString();
				CalculateCapacities();
			}
		}
		private void lstPriUnits_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.PrimaryUnits = lstPriUnits.SelectedItem.ToString();
				// Changing either unit may change the conversion factor. An empty result means no
				// new factor, and the current text is kept.
				string newMult = ScaleFormatMultiplier.Calculate(this, txtSecMultiplier.Text, m_Scales.PrimaryUnits, m_Scales.SecondaryUnits);
				// Calculate returns "1.0" when either unit is "None" or the two units are equal.
				// Otherwise it returns the matching row's multiplier, or the text passed in when
				// no row matches. So it is empty only when the box was already empty and no row
				// matched.
				if(newMult != "")
				{
					// Assigning the text raises txtSecMultiplier_TextChanged, which stores the
					// value and recalculates capacities.
					txtSecMultiplier.Text = newMult;
				}
				// TextChanged fires only when the text actually changes, so this call covers a
				// result equal to the current text.
				CalculateCapacities();
			}
		}
		private void lstSecDecPoint_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.SecondaryDecimalPoint = lstSecDecPoint.SelectedItem.ToString();
				CalculateCapacities();
			}
		}
		private void lstSecDspDiv_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.SecondaryDisplayDivision = lstSecDspDiv.SelectedItem.ToString();
				CalculateCapacities();
			}
		}
		private void lstSecUnits_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.SecondaryUnits = lstSecUnits.SelectedItem.ToString();
				// The dialog matches rows as primary then secondary, so swapping the units picks
				// the reverse row, for example pounds to kilograms instead of kilograms to pounds.
				string newMult = ScaleFormatMultiplier.Calculate(this, txtSecMultiplier.Text, m_Scales.PrimaryUnits, m_Scales.SecondaryUnits);
				// This handler has no direct recalculation. Capacities change only through the
				// multiplier TextChanged that this assignment triggers.
				if(newMult != "")
				{
					txtSecMultiplier.Text = newMult;
				}
			}
		}
		/// <summary>
		/// A parse failure jumps past CalculateCapacities, so the capacity labels keep the figures
		/// from the last good multiplier.
		/// </summary>
		private void txtSecMultiplier_TextChanged(object sender,System.EventArgs e)
		{
			try
			{
				if(!m_isLoading)
				{
					// Double.Parse uses the current culture, so the decimal separator must match
					// the user's locale.
					m_Scales.SecondaryMultiplier = Double.Parse(txtSecMultiplier.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtSecMultiplier,"");
				}
				CalculateCapacities();
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtSecMultiplier, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtSecMultiplier,"Value out of range");
			}
		}
		private void txtSecMultiplier_Leave(object sender,System.EventArgs e)
		{
			// Replaces the typed text with the model's own formatting of the stored multiplier.
			txtSecMultiplier.Text = m_Scales.GetFormattedSecondaryMultiplier();
		}
		private void btnSelectSecMultiplier_Click(object sender,System.EventArgs e)
		{
			// The current text lets the dialog preselect the row whose multiplier string is an
			// exact match when no row matches the unit pair.
			string newMult = ScaleFormatMultiplier.Show(this, txtSecMultiplier.Text, m_Scales.PrimaryUnits, m_Scales.SecondaryUnits);
			if(newMult != "")
			{
				txtSecMultiplier.Text = newMult;
			}
		}
		private void lstDigFilters_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// All three filter stages share this handler, and the sender identifies which
				// stage field to update.
				if(sender == lstDigFilter1)
				{
					// Only the stage whose list raised the event is written, so the other two keep
					// their stored values.
					m_Scales.DigitalFilter1 = lstDigFilter1.SelectedItem.ToString();
				}
				else if(sender == lstDigFilter2)
				{
					m_Scales.DigitalFilter2 = lstDigFilter2.SelectedItem.ToString();
				}
				else if(sender == lstDigFilter3)
				{
					m_Scales.DigitalFilter3 = lstDigFilter3.SelectedItem.ToString();
				}
			}
		}
		private void lstDFSensitivity_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.DFSensitivity = lstDFSensitivity.SelectedItem.ToString();
			}
		}
		private void lstDFThreshold_SelectedIndexChanged(object sender,System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Scales.DFThreshold = lstDFThreshold.SelectedItem.ToString();
			}
		}
		private void PrimaryTab_Paint(object sender, PaintEventArgs e)
		{
			// The capacity labels are refreshed whenever the tab repaints, so they reflect edits
			// made on other tabs while this one was hidden.
			lblPrimaryGrads.Text = txtGraduations.Text;
			// This runs on every repaint of the tab, not only after an edit.
			CalculateCapacities();

			// Draw separator line
			e.Graphics.DrawLine(SystemPens.ControlDark, 32, 55, 32+ 344, 55);
			// A dark line with a light line one pixel below, spanning x 32 to 376 at y 55, draws
			// an etched separator under the graduations and capacity row.
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 32, 55+1, 32+ 344, 55+1);
		}
		private void SecondaryTab_Paint(object sender, PaintEventArgs e)
		{
			// Only the secondary graduations label is refreshed here. The primary tab's paint
			// handler refreshes its own.
			lblSecondaryGrads.Text = txtGraduations.Text;
			CalculateCapacities();

			// Draw separator line
			e.Graphics.DrawLine(SystemPens.ControlDark, 32, 55, 32+ 344, 55);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 32, 55+1, 32+ 344, 55+1);
		}

		private void btnWizard_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the wizard form after ShowDialog, whatever result it
			// returns.
			using(ScaleWizardForm WizardForm = new ScaleWizardForm(m_Scales))
			{
				// The wizard edits m_Scales directly, and only on OK are the controls rebuilt from
				// it.
				if(WizardForm.ShowDialog(this) == DialogResult.OK)
				{
					// Refresh everything in this dialog
					LoadData();
				}
			}

			// Recalculate capacities
			this.CalculateCapacities();
		}

		private void lstSampleRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// Like the other list handlers, this stores the selected display text.
				m_Scales.SampleRate = lstSampleRate.SelectedItem.ToString();
			}
		}

		private void btnFilteringHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Failures opening the help file are only written to the trace output, so the user
				// sees no message.
				System.Windows.Forms.Help.ShowHelp(this, m_Scales.Indicator.HelpFilePath, HelpNavigator.Topic, "filter.htm");
			}
			catch(Exception ex)
			{
				// This catch also stops a bad or missing help path from propagating out of the
				// click handler.
				Trace.WriteLine(ex.ToString());
			}		
		}
		#region IScaleWizard Members

		void IScaleWizard.Show()
		{
			// This runs the same path as the button, including the reload and recalculation.
			btnWizard_Click(this, new EventArgs());
		}

		#endregion
		#region Interface IChildView
		//--------------------------------------------------------------------------------
		// IChildView.SetView() - Switch views from text view to tabular view and vice versa
		//--------------------------------------------------------------------------------
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			// Any view other than ControllerGraphics switches to the text view.
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
				{
					// Remove the text view
					m_rtfTextView.Visible = false;
					// The text view is removed from Panel2 before disposing, so the panel does not
					// keep a disposed child.
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				// Show the tab view
				this.tabSections.Visible = true;
			}
			else
			{
				// Only move to TextView view if we aren't already there
				if(m_rtfTextView == null)
				{
					// Hide the tab view
					this.tabSections.Visible = false;
					
					// Create a new textview box
					m_rtfTextView = new RichTextBox();
					// The text is read once when the view is created. Later edits to m_Scales show
					// only after switching back to the tabs and then to text again.
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);

					// Load the data from the object
					string strData = m_Scales.GetTextViewData();

					// Load the text box with the data
					m_rtfTextView.Text = strData;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		#endregion

		#region Interface IReloadDefaults
		/// <summary>
		/// The cast throws InvalidCastException if the data object does not implement
		/// IReloadDefaults. LoadData then shows the defaults in every control.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Scales).ReloadDefaults();
			LoadData();
		}
		#endregion

		#region Interface IChildPrint
		/// <summary>
		/// GetInterface matches the interface by name, and the true argument ignores case.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string sendStr = "";
			// The data object is forwarded to only when its type implements IChildPrint. Otherwise
			// the result is an empty string.
			if(m_Scales.GetType().GetInterface("IChildPrint",true) != null)
			{
				// Check to see if the object has a print interface
				sendStr = ((IChildPrint)m_Scales).GetPrintData(pc);
			}
	
			return sendStr;

		}
		#endregion

		#region Interface IChildSync
		//--------------------------------------------------------------------------------
		// IChildSync.SendToIndicator - Downloads the data to the indicator
		//--------------------------------------------------------------------------------
		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			// The callback always returns false for every failing command.
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			// The result comes straight from the data object. The control's lists and text boxes
			// are left unchanged.
			bool isSuccessful =  m_Scales.SendToIndicator( indicatorComm, callback);

			return isSuccessful;
		}

		//--------------------------------------------------------------------------------
		// IChildSync.GetFromIndicator - Retrieves the data from the indicator
		//--------------------------------------------------------------------------------
		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			// LoadData below runs even when this returns false, so the controls show whatever the
			// data object holds after a partial read.
			bool result = m_Scales.GetFromIndicator(indicatorComm);
			// The controls are reloaded so that they show the values just read from the indicator.
			this.LoadData();
			return result;
		}
		#endregion

		#region Clipboard

		#region IClipboard Members

		void IClipboard.Cut()
		{
			// Cut, Copy and Undo act only on a focused text box. With a list box focused they do
			// nothing.
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase activeTextbox = (TextBoxBase)this.ActiveControl;
				if(activeTextbox.SelectionLength > 0)
				{
					activeTextbox.Cut();  // Place highlighted text on clipboard
				}
			}
		}

		void IClipboard.Copy()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase activeTextbox = (TextBoxBase)this.ActiveControl;
				if(activeTextbox.SelectionLength > 0)
				{
					activeTextbox.Copy();  // Place highlighted text on clipboard
				}
			}
		}

		/// <summary>
		/// Pastes only when a text box is focused and the clipboard holds text.
		/// </summary>
		void IClipboard.Paste()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				IDataObject data = Clipboard.GetDataObject();

				// Paste if the format type is text
				if(Clipboard.ContainsText())
				{
					((TextBoxBase)this.ActiveControl).Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase activeTextbox = (TextBoxBase)this.ActiveControl;
				if(activeTextbox.CanUndo)
				{
					activeTextbox.Undo();
				}			
			}
		}

		// Can we perform this action?
		bool IClipboard.CanCut
		{
			get
			{
				return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
			}
		}

		/// <summary>
		/// Unlike the other Can properties, this checks only the clipboard, not which control is
		/// focused.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				IDataObject data = Clipboard.GetDataObject();
				bool retVal = Clipboard.ContainsText();

				return retVal;  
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

		#endregion

		private void zeroTrackBandTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					// Zero track band and zero range are parsed as doubles. Motion band is parsed
					// as an integer, so fractional text there shows the error.
					m_Scales.ZeroTrackBand = Convert.ToDouble(zeroTrackBandTextBox.Text);
					ErrorProvider1.SetError(zeroTrackBandTextBox, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(zeroTrackBandTextBox, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(zeroTrackBandTextBox, "Value out of range");
			}
		}

		private void zeroTrackBandTextBox_Leave(object sender, System.EventArgs e)
		{
			// This restores the last accepted model value when focus leaves, in the current
			// culture's format.
			zeroTrackBandTextBox.Text = m_Scales.ZeroTrackBand.ToString(CultureInfo.CurrentCulture);
		}

		private void zeroRangeTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_Scales.ZeroRange = Convert.ToDouble(zeroRangeTextBox.Text);
					ErrorProvider1.SetError(zeroRangeTextBox, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(zeroRangeTextBox, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(zeroRangeTextBox, "Value out of range");
			}
		}

		/// <summary>
		/// Restores the last accepted zero range, as the zero track band Leave handler does.
		/// </summary>
		private void zeroRangeTextBox_Leave(object sender, System.EventArgs e)
		{
			zeroRangeTextBox.Text = m_Scales.ZeroRange.ToString(CultureInfo.CurrentCulture);
		}

		private void motionBandTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					// Text that is empty or has a decimal point throws here, and the model keeps
					// its previous motion band.
					m_Scales.MotionBand = Convert.ToInt32(motionBandTextBox.Text);
					ErrorProvider1.SetError(motionBandTextBox, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(motionBandTextBox, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(motionBandTextBox, "Value out of range");
			}
		}

		/// <summary>
		/// Restores the last accepted integer motion band, so a fractional value typed in is
		/// replaced on leaving.
		/// </summary>
		private void motionBandTextBox_Leave(object sender, System.EventArgs e)
		{
			motionBandTextBox.Text = m_Scales.MotionBand.ToString(CultureInfo.CurrentCulture);
		}

	}
}
