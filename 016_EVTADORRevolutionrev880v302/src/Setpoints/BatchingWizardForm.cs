// From 030_EVTADORRevolutionrev680v1/src/Setpoints/BatchingWizardForm.cs (taken there from 022 rev1280.v305), namespace renamed to rev880.v302: the v3.02 SetpointsControl's batching wizard (IBatchWizard) shows it and no rev880 part holds it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.Setpoints
{
    /// <summary>
    /// Modal wizard that rebuilds the indicator's setpoint list as a batching sequence. Nothing is
    /// written until Finish.
    /// </summary>
    public class BatchingWizardForm : Form
    {
        /// <summary>
        /// Used only in the constructor, to reach the setpoint collection.
        /// </summary>
        private Indicator m_indicator;
        /// <summary>
        /// The indicator's own collection. The builders reset and refill it in place, so Finish
        /// changes the live setpoints and the wizard keeps no copy.
        /// </summary>
        private SetpointCollection m_setpoints;

        /// <summary>
        /// The summary labels use the Marlett symbol font, so this character is drawn as a glyph
        /// rather than the letter. An empty string leaves the box blank for options that are off.
        /// </summary>
        private const string LBL_ON = "b";
        private const string LBL_OFF = "";
        
        /// <summary>
        /// The declaration order matches the forward order of the wizard pages.
        /// </summary>
        private enum WizardStep
        {
            Intro,
            BatchType,
            NumberOfIngredients,
            Options,
            Summary
        }

        /// <summary>
        /// True only while the Summary panel is shown. SetButtonStates reads it to turn Next into
        /// Finish.
        /// </summary>
        private bool m_atFinish;
        /// <summary>
        /// The wizard opens on Intro, where only Next is available.
        /// </summary>
        private bool m_canMoveForward = true;
        /// <summary>
        /// Starts false, so Back is disabled on the first page.
        /// </summary>
        private bool m_canMoveBackward;
        /// <summary>
        /// Defaults to Intro, the first enum value. The constructor also sets it explicitly before
        /// showing a panel.
        /// </summary>
        private WizardStep m_currentStep;

        private Container components;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Button btnCancel;
        private Button btnBack;
        private Button btnNext;
        private Panel panel2;
        private Label lblStepCaption;
        private Panel pnlIntro;
        private Label label10;
        private Label label9;
        private Label label8;
        private Panel pnlBatchType;
        private RadioButton optLossInWeight;
        private RadioButton optSingleRelative;
        private RadioButton optDualSpeed;
        private RadioButton optSingleSpeed;
        private Panel pnlIngredients;
        private Label label1;
        /// <summary>
        /// Shows the track bar's value as a number. It is updated by hand, not bound to the track
        /// bar.
        /// </summary>
        private GradientLabel lblIngredients;
        /// <summary>
        /// The designer range is 1 to 8. SetMaxIngredients lowers the maximum for the chosen batch
        /// type when the user leaves the batch type page.
        /// </summary>
        private TrackBar trkIngredients;
        private Panel pnlOptions;
        private GroupBox groupBox2;
        /// <summary>
        /// The summary and the builders use this control's text, not its index.
        /// </summary>
        private ComboBox cboPreact;
        private GroupBox groupBox1;
        private RadioButton optModeNet;
        private RadioButton optModeGross;
        private CheckBox chkGenerateNames;
        private CheckBox chkShowTotal;
        private CheckBox chkPrint;
        private CheckBox chkAccumulate;
        private Panel pnlSummary;
        private GradientLabel lblShowBatchTotal;
        private GradientLabel lblPrintSetpoint;
        private GradientLabel lblAccumulate;
        private GradientLabel lblGenerateNames;
        private GradientLabel lblPreactType;
        private GradientLabel lblBatchMode;
        private GradientLabel lblNumberIngredients;
        private GradientLabel lblBatchType;
        private Label label12;
        private Label label11;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;

        public BatchingWizardForm(Indicator indicator)
        {
            // The designer controls must exist before the preact list is loaded into cboPreact
            // below.
            InitializeComponent();

            m_indicator = indicator;
            // Must be set before the preact lookup below, which reads setpoint "#1" from this
            // collection.
            m_setpoints = m_indicator.Setpoints; 

            // The preact choices come from setpoint #1's SP.PREACT list. This assumes the
            // indicator always has a setpoint named "#1" whose SP.PREACT is a SerialCommandList.
            LoadListControl(cboPreact, (SerialCommandList)m_setpoints.GetSetpoint("#1")["SP.PREACT"]);
            // Selecting the first entry gives cboPreact a non-empty Text. With an empty list, Text
            // stays empty.
            if (cboPreact.Items.Count > 0)
                cboPreact.SelectedIndex = 0;

            // This shrinks the form from the designer size so that only the stacked 320×224
            // panels, the side picture and the button bar are visible.
            Size = new Size(485, 336);

            // The designer scatters the panels, so they are stacked here at one spot.
            // SetCurrentPanel then chooses the visible one by z-order.
            PlacePanels();

            m_currentStep = WizardStep.Intro;
            // Shows the intro panel and applies the initial flags: Next enabled, Back disabled.
            SetCurrentPanel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BatchingWizardForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblStepCaption = new System.Windows.Forms.Label();
            this.pnlIntro = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pnlBatchType = new System.Windows.Forms.Panel();
            this.optLossInWeight = new System.Windows.Forms.RadioButton();
            this.optSingleRelative = new System.Windows.Forms.RadioButton();
            this.optDualSpeed = new System.Windows.Forms.RadioButton();
            this.optSingleSpeed = new System.Windows.Forms.RadioButton();
            this.pnlIngredients = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblIngredients = new EVTADOR.Revolution.Library.GradientLabel();
            this.trkIngredients = new System.Windows.Forms.TrackBar();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboPreact = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optModeNet = new System.Windows.Forms.RadioButton();
            this.optModeGross = new System.Windows.Forms.RadioButton();
            this.chkGenerateNames = new System.Windows.Forms.CheckBox();
            this.chkShowTotal = new System.Windows.Forms.CheckBox();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.chkAccumulate = new System.Windows.Forms.CheckBox();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.lblShowBatchTotal = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblPrintSetpoint = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblAccumulate = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblGenerateNames = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblPreactType = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblBatchMode = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblNumberIngredients = new EVTADOR.Revolution.Library.GradientLabel();
            this.lblBatchType = new EVTADOR.Revolution.Library.GradientLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlIntro.SuspendLayout();
            this.pnlBatchType.SuspendLayout();
            this.pnlIngredients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkIngredients)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(160, 648);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.btnCancel,
            this.btnBack,
            this.btnNext});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.DockPadding.All = 2;
            this.panel1.Location = new System.Drawing.Point(0, 648);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(914, 40);
            this.panel1.TabIndex = 7;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(818, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(638, 8);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 24);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "< &Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(722, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "&Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblStepCaption});
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(160, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(754, 40);
            this.panel2.TabIndex = 9;
            // 
            // lblStepCaption
            // 
            this.lblStepCaption.BackColor = System.Drawing.Color.White;
            this.lblStepCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStepCaption.Name = "lblStepCaption";
            this.lblStepCaption.Size = new System.Drawing.Size(754, 40);
            this.lblStepCaption.TabIndex = 0;
            this.lblStepCaption.Text = "Wizard Step Caption";
            this.lblStepCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlIntro
            // 
            this.pnlIntro.BackColor = System.Drawing.Color.White;
            this.pnlIntro.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label10,
            this.label9,
            this.label8});
            this.pnlIntro.Location = new System.Drawing.Point(160, 40);
            this.pnlIntro.Name = "pnlIntro";
            this.pnlIntro.Size = new System.Drawing.Size(320, 224);
            this.pnlIntro.TabIndex = 16;
            this.pnlIntro.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(304, 72);
            this.label10.TabIndex = 5;
            this.label10.Text = "This wizard will help you quickly and easily configure a batching sequence in you" +
                "r weight indicator.";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label9.Location = new System.Drawing.Point(8, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(280, 56);
            this.label9.TabIndex = 4;
            this.label9.Text = "Welcome to the Batching Wizard.";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(192, 16);
            this.label8.TabIndex = 3;
            this.label8.Text = "To continue, click \'Next\'.";
            // 
            // pnlBatchType
            // 
            this.pnlBatchType.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.optLossInWeight,
            this.optSingleRelative,
            this.optDualSpeed,
            this.optSingleSpeed});
            this.pnlBatchType.Location = new System.Drawing.Point(224, 152);
            this.pnlBatchType.Name = "pnlBatchType";
            this.pnlBatchType.Size = new System.Drawing.Size(320, 224);
            this.pnlBatchType.TabIndex = 18;
            this.pnlBatchType.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // optLossInWeight
            // 
            this.optLossInWeight.Location = new System.Drawing.Point(40, 128);
            this.optLossInWeight.Name = "optLossInWeight";
            this.optLossInWeight.Size = new System.Drawing.Size(240, 16);
            this.optLossInWeight.TabIndex = 4;
            this.optLossInWeight.Text = "Single Speed Loss-in-Weight";
            // 
            // optSingleRelative
            // 
            this.optSingleRelative.Location = new System.Drawing.Point(40, 96);
            this.optSingleRelative.Name = "optSingleRelative";
            this.optSingleRelative.Size = new System.Drawing.Size(240, 16);
            this.optSingleRelative.TabIndex = 2;
            this.optSingleRelative.Text = "Single Speed Fill using Relative Target";
            // 
            // optDualSpeed
            // 
            this.optDualSpeed.Location = new System.Drawing.Point(40, 64);
            this.optDualSpeed.Name = "optDualSpeed";
            this.optDualSpeed.Size = new System.Drawing.Size(240, 16);
            this.optDualSpeed.TabIndex = 1;
            this.optDualSpeed.Text = "Dual Speed Fill";
            // 
            // optSingleSpeed
            // 
            this.optSingleSpeed.Checked = true;
            this.optSingleSpeed.Location = new System.Drawing.Point(40, 32);
            this.optSingleSpeed.Name = "optSingleSpeed";
            this.optSingleSpeed.Size = new System.Drawing.Size(240, 16);
            this.optSingleSpeed.TabIndex = 0;
            this.optSingleSpeed.TabStop = true;
            this.optSingleSpeed.Text = "Single Speed Fill";
            // 
            // pnlIngredients
            // 
            this.pnlIngredients.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1,
            this.lblIngredients,
            this.trkIngredients});
            this.pnlIngredients.Location = new System.Drawing.Point(296, 232);
            this.pnlIngredients.Name = "pnlIngredients";
            this.pnlIngredients.Size = new System.Drawing.Size(320, 224);
            this.pnlIngredients.TabIndex = 19;
            this.pnlIngredients.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(56, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "Number of Ingredients";
            // 
            // lblIngredients
            // 
            this.lblIngredients.BackColor = System.Drawing.SystemColors.Window;
            this.lblIngredients.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblIngredients.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblIngredients.ColorRight = System.Drawing.SystemColors.Control;
            this.lblIngredients.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblIngredients.EnableColorBorder = true;
            this.lblIngredients.EnableGradient = true;
            this.lblIngredients.Location = new System.Drawing.Point(56, 80);
            this.lblIngredients.Name = "lblIngredients";
            this.lblIngredients.Size = new System.Drawing.Size(48, 21);
            this.lblIngredients.TabIndex = 18;
            this.lblIngredients.Text = "1";
            this.lblIngredients.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trkIngredients
            // 
            this.trkIngredients.LargeChange = 1;
            this.trkIngredients.Location = new System.Drawing.Point(112, 80);
            this.trkIngredients.Maximum = 8;
            this.trkIngredients.Minimum = 1;
            this.trkIngredients.Name = "trkIngredients";
            this.trkIngredients.Size = new System.Drawing.Size(152, 45);
            this.trkIngredients.TabIndex = 0;
            this.trkIngredients.Value = 1;
            this.trkIngredients.Scroll += new System.EventHandler(this.trkIngredients_Scroll);
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.groupBox2,
            this.groupBox1,
            this.chkGenerateNames,
            this.chkShowTotal,
            this.chkPrint,
            this.chkAccumulate});
            this.pnlOptions.Location = new System.Drawing.Point(456, 328);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(320, 224);
            this.pnlOptions.TabIndex = 20;
            this.pnlOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.cboPreact});
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.groupBox2.Location = new System.Drawing.Point(168, 136);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(144, 80);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Preacts";
            // 
            // cboPreact
            // 
            this.cboPreact.Location = new System.Drawing.Point(16, 32);
            this.cboPreact.Name = "cboPreact";
            this.cboPreact.Size = new System.Drawing.Size(112, 21);
            this.cboPreact.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.optModeNet,
            this.optModeGross});
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.groupBox1.Location = new System.Drawing.Point(8, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(144, 80);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mode";
            // 
            // optModeNet
            // 
            this.optModeNet.Checked = true;
            this.optModeNet.Location = new System.Drawing.Point(16, 48);
            this.optModeNet.Name = "optModeNet";
            this.optModeNet.Size = new System.Drawing.Size(112, 16);
            this.optModeNet.TabIndex = 1;
            this.optModeNet.TabStop = true;
            this.optModeNet.Text = "Net";
            // 
            // optModeGross
            // 
            this.optModeGross.Location = new System.Drawing.Point(16, 24);
            this.optModeGross.Name = "optModeGross";
            this.optModeGross.Size = new System.Drawing.Size(112, 16);
            this.optModeGross.TabIndex = 0;
            this.optModeGross.Text = "Gross";
            // 
            // chkGenerateNames
            // 
            this.chkGenerateNames.Location = new System.Drawing.Point(48, 96);
            this.chkGenerateNames.Name = "chkGenerateNames";
            this.chkGenerateNames.Size = new System.Drawing.Size(224, 16);
            this.chkGenerateNames.TabIndex = 3;
            this.chkGenerateNames.Text = "Generate setpoint names";
            // 
            // chkShowTotal
            // 
            this.chkShowTotal.Location = new System.Drawing.Point(48, 72);
            this.chkShowTotal.Name = "chkShowTotal";
            this.chkShowTotal.Size = new System.Drawing.Size(224, 16);
            this.chkShowTotal.TabIndex = 2;
            this.chkShowTotal.Text = "Show total weight when complete";
            // 
            // chkPrint
            // 
            this.chkPrint.Location = new System.Drawing.Point(48, 48);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(224, 16);
            this.chkPrint.TabIndex = 1;
            this.chkPrint.Text = "Print after each setpoint";
            // 
            // chkAccumulate
            // 
            this.chkAccumulate.Location = new System.Drawing.Point(48, 24);
            this.chkAccumulate.Name = "chkAccumulate";
            this.chkAccumulate.Size = new System.Drawing.Size(224, 16);
            this.chkAccumulate.TabIndex = 0;
            this.chkAccumulate.Text = "Accumulate total batch weight";
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblShowBatchTotal,
            this.lblPrintSetpoint,
            this.lblAccumulate,
            this.lblGenerateNames,
            this.lblPreactType,
            this.lblBatchMode,
            this.lblNumberIngredients,
            this.lblBatchType,
            this.label12,
            this.label11,
            this.label7,
            this.label6,
            this.label5,
            this.label4,
            this.label3,
            this.label2});
            this.pnlSummary.Location = new System.Drawing.Point(600, 408);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(320, 224);
            this.pnlSummary.TabIndex = 21;
            this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
            // 
            // lblShowBatchTotal
            // 
            this.lblShowBatchTotal.BackColor = System.Drawing.SystemColors.Window;
            this.lblShowBatchTotal.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblShowBatchTotal.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblShowBatchTotal.ColorRight = System.Drawing.SystemColors.Control;
            this.lblShowBatchTotal.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblShowBatchTotal.EnableColorBorder = true;
            this.lblShowBatchTotal.EnableGradient = true;
            this.lblShowBatchTotal.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
            this.lblShowBatchTotal.Location = new System.Drawing.Point(120, 114);
            this.lblShowBatchTotal.Name = "lblShowBatchTotal";
            this.lblShowBatchTotal.Size = new System.Drawing.Size(24, 21);
            this.lblShowBatchTotal.TabIndex = 28;
            this.lblShowBatchTotal.Text = "b";
            this.lblShowBatchTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrintSetpoint
            // 
            this.lblPrintSetpoint.BackColor = System.Drawing.SystemColors.Window;
            this.lblPrintSetpoint.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPrintSetpoint.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPrintSetpoint.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPrintSetpoint.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPrintSetpoint.EnableColorBorder = true;
            this.lblPrintSetpoint.EnableGradient = true;
            this.lblPrintSetpoint.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
            this.lblPrintSetpoint.Location = new System.Drawing.Point(120, 89);
            this.lblPrintSetpoint.Name = "lblPrintSetpoint";
            this.lblPrintSetpoint.Size = new System.Drawing.Size(24, 21);
            this.lblPrintSetpoint.TabIndex = 27;
            this.lblPrintSetpoint.Text = "b";
            this.lblPrintSetpoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAccumulate
            // 
            this.lblAccumulate.BackColor = System.Drawing.SystemColors.Window;
            this.lblAccumulate.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblAccumulate.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblAccumulate.ColorRight = System.Drawing.SystemColors.Control;
            this.lblAccumulate.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblAccumulate.EnableColorBorder = true;
            this.lblAccumulate.EnableGradient = true;
            this.lblAccumulate.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
            this.lblAccumulate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAccumulate.Location = new System.Drawing.Point(120, 64);
            this.lblAccumulate.Name = "lblAccumulate";
            this.lblAccumulate.Size = new System.Drawing.Size(24, 21);
            this.lblAccumulate.TabIndex = 26;
            this.lblAccumulate.Text = "b";
            this.lblAccumulate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGenerateNames
            // 
            this.lblGenerateNames.BackColor = System.Drawing.SystemColors.Window;
            this.lblGenerateNames.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblGenerateNames.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblGenerateNames.ColorRight = System.Drawing.SystemColors.Control;
            this.lblGenerateNames.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblGenerateNames.EnableColorBorder = true;
            this.lblGenerateNames.EnableGradient = true;
            this.lblGenerateNames.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
            this.lblGenerateNames.Location = new System.Drawing.Point(120, 189);
            this.lblGenerateNames.Name = "lblGenerateNames";
            this.lblGenerateNames.Size = new System.Drawing.Size(24, 21);
            this.lblGenerateNames.TabIndex = 25;
            this.lblGenerateNames.Text = "b";
            this.lblGenerateNames.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPreactType
            // 
            this.lblPreactType.BackColor = System.Drawing.SystemColors.Window;
            this.lblPreactType.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblPreactType.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblPreactType.ColorRight = System.Drawing.SystemColors.Control;
            this.lblPreactType.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblPreactType.EnableColorBorder = true;
            this.lblPreactType.EnableGradient = true;
            this.lblPreactType.Location = new System.Drawing.Point(120, 164);
            this.lblPreactType.Name = "lblPreactType";
            this.lblPreactType.Size = new System.Drawing.Size(192, 21);
            this.lblPreactType.TabIndex = 24;
            this.lblPreactType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatchMode
            // 
            this.lblBatchMode.BackColor = System.Drawing.SystemColors.Window;
            this.lblBatchMode.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblBatchMode.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblBatchMode.ColorRight = System.Drawing.SystemColors.Control;
            this.lblBatchMode.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblBatchMode.EnableColorBorder = true;
            this.lblBatchMode.EnableGradient = true;
            this.lblBatchMode.Location = new System.Drawing.Point(120, 139);
            this.lblBatchMode.Name = "lblBatchMode";
            this.lblBatchMode.Size = new System.Drawing.Size(192, 21);
            this.lblBatchMode.TabIndex = 23;
            this.lblBatchMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumberIngredients
            // 
            this.lblNumberIngredients.BackColor = System.Drawing.SystemColors.Window;
            this.lblNumberIngredients.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblNumberIngredients.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblNumberIngredients.ColorRight = System.Drawing.SystemColors.Control;
            this.lblNumberIngredients.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblNumberIngredients.EnableColorBorder = true;
            this.lblNumberIngredients.EnableGradient = true;
            this.lblNumberIngredients.Location = new System.Drawing.Point(120, 39);
            this.lblNumberIngredients.Name = "lblNumberIngredients";
            this.lblNumberIngredients.Size = new System.Drawing.Size(192, 21);
            this.lblNumberIngredients.TabIndex = 19;
            this.lblNumberIngredients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatchType
            // 
            this.lblBatchType.BackColor = System.Drawing.SystemColors.Window;
            this.lblBatchType.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblBatchType.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblBatchType.ColorRight = System.Drawing.SystemColors.Control;
            this.lblBatchType.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblBatchType.EnableColorBorder = true;
            this.lblBatchType.EnableGradient = true;
            this.lblBatchType.Location = new System.Drawing.Point(120, 14);
            this.lblBatchType.Name = "lblBatchType";
            this.lblBatchType.Size = new System.Drawing.Size(192, 21);
            this.lblBatchType.TabIndex = 18;
            this.lblBatchType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 191);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 16);
            this.label12.TabIndex = 7;
            this.label12.Text = "Generate Names";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 166);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 16);
            this.label11.TabIndex = 6;
            this.label11.Text = "Preact Type";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 141);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 16);
            this.label7.TabIndex = 5;
            this.label7.Text = "Mode";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 16);
            this.label6.TabIndex = 4;
            this.label6.Text = "Show Batch Total";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 91);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "Print Setpoint";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "Accumulate";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Ingredients";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Batch Type";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BatchingWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(914, 688);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlIngredients,
            this.pnlOptions,
            this.pnlBatchType,
            this.pnlSummary,
            this.pnlIntro,
            this.panel2,
            this.pictureBox1,
            this.panel1});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchingWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batching Wizard";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlIntro.ResumeLayout(false);
            this.pnlBatchType.ResumeLayout(false);
            this.pnlIngredients.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkIngredients)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnlSummary.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills a ListBox or ComboBox with the command's human-readable choices, replacing any
        /// existing items. Any other ListControl type throws.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            // The as-cast yields null for any other control type, so execution falls through to
            // the combo box test.
            ListBox listBox = listControl as ListBox;

            if (listBox != null)
            {
                // Begin/EndUpdate suppress redraws while the items are replaced.
                listBox.BeginUpdate();
                // The items are cleared first, so the call fully replaces them and loading twice
                // does not duplicate entries.
                listBox.Items.Clear();
                // OfType<object>().ToArray() turns the names into the object[] that AddRange
                // expects.
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();

                return;
            }

            ComboBox comboBox = listControl as ComboBox;

            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                comboBox.EndUpdate();

                return;
            }

            // Reached for any ListControl that is neither a ListBox nor a ComboBox. Subclasses of
            // those two pass the casts above.
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Maps the current step to its panel and caption, shows that panel, then updates the
        /// buttons. It runs once from the constructor and after every Next or Back click that stays
        /// in the wizard.
        /// </summary>
        private void SetCurrentPanel()
        {
            // Every WizardStep value has a case below, so panelToShow is always assigned before
            // use.
            Panel panelToShow = null;

            // Cleared first, so leaving Summary with Back turns Finish back into Next.
            m_atFinish = false;

            switch (m_currentStep)
            {
                case WizardStep.Intro:
                    panelToShow = pnlIntro;
                    // The intro panel carries its own heading, so the caption bar is blank on that
                    // page.
                    lblStepCaption.Text = "";
                    break;
                case WizardStep.BatchType:
                    panelToShow = pnlBatchType;
                    lblStepCaption.Text = "Select the desired batching type.";
                    break;

                case WizardStep.NumberOfIngredients:
                    panelToShow = pnlIngredients;
                    lblStepCaption.Text = "Select the number of ingredients that comprise this batch sequence.";
                    break;

                case WizardStep.Options:
                    panelToShow = pnlOptions;
                    lblStepCaption.Text = "Select which options you would like this sequence to perform.";
                    break;

                // Summary is the only step that sets m_atFinish. It is cleared at the top on every
                // call.
                case WizardStep.Summary:
                    panelToShow = pnlSummary;
                    lblStepCaption.Text = "Review your selections and click 'Finish' to close the wizard and save the changes.";
                    m_atFinish = true;
                    break;
            }

            // Intro is disabled on every step change and re-enabled just below when it is the
            // panel being shown.
            pnlIntro.Enabled = false;
            // The other panels stay enabled but are hidden behind the one brought forward.
            panelToShow.Enabled = true;
            // All panels share one location, so bringing one to the front is what makes it
            // visible.
            panelToShow.BringToFront();
            // Must follow the switch, because SetButtonStates reads the m_atFinish value the
            // switch sets.
            SetButtonStates();

            // The summary is filled each time it is shown, so it reflects any changes made after
            // going back.
            if (m_atFinish)
                ShowSummary();
        }

        private void SetButtonStates()
        {
            if (!m_atFinish)
            {
                btnNext.Text = "&Next >";
                // Before Summary, every Next and Back branch sets the flag to true, so Next is
                // enabled on every earlier step.
                btnNext.Enabled = m_canMoveForward;
            }
            else
            {
                // On the summary step, Next becomes Finish and is always enabled, even though
                // m_canMoveForward is false there.
                btnNext.Text = "&Finish";
                btnNext.Enabled = true;
            }

            // Back is enabled on every step except Intro.
            btnBack.Enabled = m_canMoveBackward;
        }

        /// <summary>
        /// Caps the ingredient count so every batch type fits the same number of setpoints. Single
        /// has tare + 6 + total = 8. Dual uses two setpoints per ingredient, so tare + 3×2 + total
        /// = 8. Relative has tare + target + 5 + total = 8. Loss-in-weight has tare + 6 + total =
        /// 8.
        /// </summary>
        private void SetMaxIngredients()
        {
            // Lowering Maximum clips Value. For example, 5 ingredients chosen for single speed
            // become 3 after switching to dual speed and passing the batch type page again.
            if (optSingleSpeed.Checked)
                trkIngredients.Maximum = 6;
            else if (optDualSpeed.Checked)
                trkIngredients.Maximum = 3;
            else if (optSingleRelative.Checked)
                trkIngredients.Maximum = 5;
            else
                trkIngredients.Maximum = 6;
        }

        /// <summary>
        /// Reads the live controls on every call, so the summary always matches the current
        /// choices.
        /// </summary>
        private void ShowSummary()
        {
            // Checks the radio buttons in the same order as WriteSettings, so the type named here
            // is the one that gets built.
            if (optSingleSpeed.Checked)
                lblBatchType.Text = optSingleSpeed.Text;
            else if (optDualSpeed.Checked)
                lblBatchType.Text = optDualSpeed.Text;
            else if (optSingleRelative.Checked)
                lblBatchType.Text = optSingleRelative.Text;
            else
                lblBatchType.Text = optLossInWeight.Text;

            lblNumberIngredients.Text = trkIngredients.Value.ToString();
            lblAccumulate.Text = (chkAccumulate.Checked == true) ? LBL_ON : LBL_OFF;
            lblPrintSetpoint.Text = (chkPrint.Checked == true) ? LBL_ON : LBL_OFF;
            lblShowBatchTotal.Text = (chkShowTotal.Checked == true) ? LBL_ON : LBL_OFF;

            // Net is the fallback here, and the builders also test optModeNet, so both agree on
            // the mode.
            if (optModeGross.Checked)
                lblBatchMode.Text = optModeGross.Text;
            else
                lblBatchMode.Text = optModeNet.Text;

            // cboPreact keeps the editable drop-down style, so this text may be something the user
            // typed rather than one of the list entries.
            lblPreactType.Text = cboPreact.Text;
            lblGenerateNames.Text = (chkGenerateNames.Checked == true) ? LBL_ON : LBL_OFF;
        }

        /// <summary>
        /// Only one of the four radio buttons can be checked at a time. Loss-in-weight is built
        /// when none of the first three is checked.
        /// </summary>
        private void WriteSettings()
        {
            if (optSingleSpeed.Checked)
                BuildSingle();
            else if (optDualSpeed.Checked)
                BuildDual();
            else if (optSingleRelative.Checked)
                BuildSingleRelative();
            else
                BuildLossInWeight();
        }

        /// <summary>
        /// Each builder reloads defaults first and then takes setpoints with GetFirstFreeSetpoint.
        /// The order of those calls is the order of the batch sequence: tare, then ingredients,
        /// then the optional total.
        /// </summary>
        private void BuildSingle()
        {
            ((IReloadDefaults)m_setpoints).ReloadDefaults();

            // After the reload, this takes the first free slot, so the tare step leads the
            // sequence.
            Setpoint tare = m_setpoints.GetFirstFreeSetpoint();

            // The tare step is a gross setpoint with target 0 and no accumulate, print or preact.
            // It is a batch step with SP.ACCESS off.
            tare.ChangeSetpointKind("GROSS");
            tare["SP.VALUE"].Value = 0F;
            tare["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PSHPRINT"].Value = ((SerialCommandList)tare["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PREACT"].Value = ((SerialCommandList)tare["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
            tare["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");

            // In gross mode the first step only prompts a switch to gross. Its push-tare setting
            // stays at the reloaded default.
            if (chkGenerateNames.Checked)
            {
                if (optModeNet.Checked)
                    tare["SP.ALIAS"].Value = "Tare Scale";
                else
                    tare["SP.ALIAS"].Value = "Change to Gross";
            }

            if (optModeNet.Checked)
                tare["SP.PSHTARE"].Value = ((SerialCommandList)tare["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");

            // Runs once per ingredient, trkIngredients.Value times, which is 1 to 6 for single
            // speed.
            for (int i = 0; i < trkIngredients.Value; i++)
            {
                Setpoint ingredient = m_setpoints.GetFirstFreeSetpoint();

                if (optModeNet.Checked)
                {
                    ingredient.ChangeSetpointKind("NET");
                    // Net ingredients turn push tare on. Gross ones set it off explicitly instead
                    // of leaving the reloaded default.
                    ingredient["SP.PSHTARE"].Value = ((SerialCommandList)ingredient["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");
                }
                else
                {
                    ingredient.ChangeSetpointKind("GROSS");
                    ingredient["SP.PSHTARE"].Value = ((SerialCommandList)ingredient["SP.PSHTARE"]).ParameterList.GetHumanReadable("OFF");
                }

                // Uses ONQUIET when accumulating and OFF otherwise. Each choice name is looked up
                // in a parameter list, so the setting receives its human-readable form.
                if (chkAccumulate.Checked)
                    ingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("ONQUIET");
                else
                    ingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");

                // When the print option is on, SP.PSHPRINT gets the WAITSS choice.
                if (chkPrint.Checked)
                    ingredient["SP.PSHPRINT"].Value = ((SerialCommandList)ingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("WAITSS");
                else
                    ingredient["SP.PSHPRINT"].Value = ((SerialCommandList)ingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");

                // The preact text is copied as shown in the combo box. If the list loaded in the
                // constructor was empty, this is an empty string.
                ingredient["SP.PREACT"].Value = cboPreact.Text;
                // The wizard sets no target weights; every ingredient starts at 0.
                ingredient["SP.VALUE"].Value = 0F;
                ingredient["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                // Ingredients get SP.ACCESS ON, while the tare and total steps get OFF.
                ingredient["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("ON");

                // i counts from 0, so the names run from "Fill Ing 1" up to "Fill Ing 6".
                if (chkGenerateNames.Checked)
                    ingredient["SP.ALIAS"].Value = string.Format("Fill Ing {0}", (1 + i));
            }

            // The gross total step is added only in net mode. In gross mode the "show total"
            // option is ignored, even though the summary still displays its check state.
            if (optModeNet.Checked && chkShowTotal.Checked)
            {
                // For example, net mode with show total and 6 ingredients gives tare + 6 + total =
                // 8 setpoints, the most this builder creates.
                Setpoint grossTotal = m_setpoints.GetFirstFreeSetpoint();

                // Set up like the tare step: gross, target 0, no accumulate, print or preact,
                // batch on, access off.
                grossTotal.ChangeSetpointKind("GROSS");
                grossTotal["SP.VALUE"].Value = 0F;
                grossTotal["SP.PSHACCM"].Value = ((SerialCommandList)grossTotal["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PSHPRINT"].Value = ((SerialCommandList)grossTotal["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PREACT"].Value = ((SerialCommandList)grossTotal["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.BATCH"].Value = ((SerialCommandList)grossTotal["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                grossTotal["SP.ACCESS"].Value = ((SerialCommandList)grossTotal["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");

                if (chkGenerateNames.Checked)
                    grossTotal["SP.ALIAS"].Value = "Display Total";
            }
        }

        /// <summary>
        /// Builds the same tare step as BuildSingle. The difference is that each ingredient takes
        /// two setpoints.
        /// </summary>
        private void BuildDual()
        {
            ((IReloadDefaults)m_setpoints).ReloadDefaults();

            Setpoint tare = m_setpoints.GetFirstFreeSetpoint();

            tare.ChangeSetpointKind("GROSS");
            tare["SP.VALUE"].Value = 0F;
            tare["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PSHPRINT"].Value = ((SerialCommandList)tare["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PREACT"].Value = ((SerialCommandList)tare["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
            tare["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");

            if (chkGenerateNames.Checked)
            {
                if (optModeNet.Checked)
                    tare["SP.ALIAS"].Value = "Tare Scale";
                else
                    tare["SP.ALIAS"].Value = "Change to Gross";
            }

            if (optModeNet.Checked)
                tare["SP.PSHTARE"].Value = ((SerialCommandList)tare["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");

            // Runs at most 3 times, and each pass takes two setpoints.
            for (int i = 0; i < trkIngredients.Value; i++)
            {
                // The fast fill setpoint of the pair. It is taken before the slow fill, so it
                // comes first in the sequence.
                Setpoint ingredient = m_setpoints.GetFirstFreeSetpoint();

                // The fast fill's kind follows the mode, the same as the slow fill's.
                if (optModeNet.Checked)
                    ingredient.ChangeSetpointKind("NET");
                else
                    ingredient.ChangeSetpointKind("GROSS");
                
                ingredient["SP.PSHTARE"].Value = ((SerialCommandList)ingredient["SP.PSHTARE"]).ParameterList.GetHumanReadable("OFF");
                ingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
                ingredient["SP.PSHPRINT"].Value = ((SerialCommandList)ingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
                ingredient["SP.PREACT"].Value = ((SerialCommandList)ingredient["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
                ingredient["SP.VALUE"].Value = 0F;
                ingredient["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                ingredient["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("ON");

                // For example, 2 ingredients give, after the tare, "Fill Ing 1", "Slow Fill Ing
                // 1", "Fill Ing 2" and "Slow Fill Ing 2".
                if (chkGenerateNames.Checked)
                    ingredient["SP.ALIAS"].Value = string.Format("Fill Ing {0}", (1 + i));

                // Dual speed uses two setpoints per ingredient. The first is a fast fill with no
                // preact, accumulation or print. This second one is the slow fill that carries the
                // chosen preact, accumulation, printing and, in net mode, push tare.
                Setpoint filingredient = m_setpoints.GetFirstFreeSetpoint();

                if (optModeNet.Checked)
                {
                    filingredient.ChangeSetpointKind("NET");
                    filingredient["SP.PSHTARE"].Value = ((SerialCommandList)filingredient["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");
                }
                else
                {
                    filingredient.ChangeSetpointKind("GROSS");
                    filingredient["SP.PSHTARE"].Value = ((SerialCommandList)filingredient["SP.PSHTARE"]).ParameterList.GetHumanReadable("OFF");
                }

                if (chkAccumulate.Checked)
                    filingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("ONQUIET");
                else 
                    filingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");

                if (chkPrint.Checked)
                    filingredient["SP.PSHPRINT"].Value = ((SerialCommandList)filingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("WAITSS");
                else
                    filingredient["SP.PSHPRINT"].Value = ((SerialCommandList)filingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");

                // The preact goes on the slow fill only; the fast fill above has SP.PREACT set to
                // OFF.
                filingredient["SP.PREACT"].Value = cboPreact.Text;
                filingredient["SP.VALUE"].Value = 0F;
                filingredient["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                filingredient["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("ON");

                if (chkGenerateNames.Checked)
                    filingredient["SP.ALIAS"].Value = string.Format("Slow Fill Ing {0}", (1 + i));

            }

            // The optional total is placed after the last slow fill.
            if (optModeNet.Checked && chkShowTotal.Checked)
            {
                Setpoint grossTotal = m_setpoints.GetFirstFreeSetpoint();

                grossTotal.ChangeSetpointKind("GROSS");
                grossTotal["SP.VALUE"].Value = 0F;
                grossTotal["SP.PSHACCM"].Value = ((SerialCommandList)grossTotal["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PSHPRINT"].Value = ((SerialCommandList)grossTotal["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PREACT"].Value = ((SerialCommandList)grossTotal["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.BATCH"].Value = ((SerialCommandList)grossTotal["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                grossTotal["SP.ACCESS"].Value = ((SerialCommandList)grossTotal["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");

                if (chkGenerateNames.Checked)
                    grossTotal["SP.ALIAS"].Value = "Display Total";
            }

        }

        /// <summary>
        /// The mode page locks this type to Net, so the tare here always has push tare on and never
        /// takes the gross alias.
        /// </summary>
        private void BuildSingleRelative()
        {
            ((IReloadDefaults)m_setpoints).ReloadDefaults();

            Setpoint tare = m_setpoints.GetFirstFreeSetpoint();

            tare.ChangeSetpointKind("GROSS");
            tare["SP.VALUE"].Value = 0F;
            tare["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PSHPRINT"].Value = ((SerialCommandList)tare["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PREACT"].Value = ((SerialCommandList)tare["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
            tare["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");

            if (chkGenerateNames.Checked)
                tare["SP.ALIAS"].Value = "Tare Scale";

            // Always on here, whereas BuildSingle and BuildDual turn it on only in net mode.
            tare["SP.PSHTARE"].Value = ((SerialCommandList)tare["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");

            // The target setpoint is not a batch step (SP.BATCH OFF) but stays accessible, so the
            // operator can enter the total weight that the relative ingredients divide up.
            Setpoint target = m_setpoints.GetFirstFreeSetpoint();

            // Set up like the tare step except for SP.BATCH OFF and SP.ACCESS ON.
            target.ChangeSetpointKind("GROSS");
            target["SP.VALUE"].Value = 0F;
            target["SP.PSHACCM"].Value = ((SerialCommandList)target["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
            target["SP.PSHPRINT"].Value = ((SerialCommandList)target["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
            target["SP.PREACT"].Value = ((SerialCommandList)target["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
            target["SP.BATCH"].Value = ((SerialCommandList)target["SP.BATCH"]).ParameterList.GetHumanReadable("OFF");
            target["SP.ACCESS"].Value = ((SerialCommandList)target["SP.ACCESS"]).ParameterList.GetHumanReadable("ON");

            if (chkGenerateNames.Checked)
                target["SP.ALIAS"].Value = "Target Weight";

            // Runs at most 5 times, so with the tare, the target and an optional total there are
            // at most 8 setpoints.
            for (int i = 0; i < trkIngredients.Value; i++)
            {
                Setpoint ingredient = m_setpoints.GetFirstFreeSetpoint();

                // Each ingredient is of the "%REL" kind; its SP.RELNUM and SP.VALUE are set below.
                ingredient.ChangeSetpointKind("%REL");
                // Every relative ingredient has push tare on; the choice is looked up in the tare
                // setpoint's list.
                ingredient["SP.PSHTARE"].Value = ((SerialCommandList)tare["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");

                if (chkAccumulate.Checked)
                    ingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("ONQUIET");
                else 
                    ingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");

                // The print and accumulate options work the same as in BuildSingle.
                if (chkPrint.Checked)
                    ingredient["SP.PSHPRINT"].Value = ((SerialCommandList)ingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("WAITSS");
                else
                    ingredient["SP.PSHPRINT"].Value = ((SerialCommandList)ingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");

                // Relative ingredients point at setpoint 2. After the reload, tare and target take
                // the first two free slots, so setpoint 2 is the target weight entered by the
                // operator. Adding a setpoint before the target would break this reference.
                ingredient["SP.RELNUM"].Value = 2;
                // Takes the same preact text as the other builders.
                ingredient["SP.PREACT"].Value = cboPreact.Text;
                // Each relative ingredient gets an equal share of the target. For example, 3
                // ingredients give 100 / 3 = 33.33 each and 5 give 20 each. The divisor is at
                // least 1 because the track bar minimum is 1.
                ingredient["SP.VALUE"].Value = 100F / trkIngredients.Value;
                // Every relative ingredient is a batch step.
                ingredient["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                // Relative ingredients are hidden because their values are derived from the target
                // rather than entered one by one.
                ingredient["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("HIDE");

                if (chkGenerateNames.Checked)
                    ingredient["SP.ALIAS"].Value = string.Format("Fill Ing {0}", (1 + i));
            }

            // This type is locked to Net, so in practice only chkShowTotal decides whether the
            // total is added.
            if (optModeNet.Checked && chkShowTotal.Checked)
            {
                Setpoint grossTotal = m_setpoints.GetFirstFreeSetpoint();

                grossTotal.ChangeSetpointKind("GROSS");
                grossTotal["SP.VALUE"].Value = 0F;
                grossTotal["SP.PSHACCM"].Value = ((SerialCommandList)grossTotal["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PSHPRINT"].Value = ((SerialCommandList)grossTotal["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PREACT"].Value = ((SerialCommandList)grossTotal["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.BATCH"].Value = ((SerialCommandList)grossTotal["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                grossTotal["SP.ACCESS"].Value = ((SerialCommandList)grossTotal["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");


                if (chkGenerateNames.Checked)
                    grossTotal["SP.ALIAS"].Value = "Display Total";
            }
        }

        /// <summary>
        /// Same layout as BuildSingleRelative without the target setpoint: the tare, up to 6 "-NET"
        /// ingredients, then the optional total.
        /// </summary>
        private void BuildLossInWeight()
        {
            ((IReloadDefaults)m_setpoints).ReloadDefaults();

            Setpoint tare = m_setpoints.GetFirstFreeSetpoint();

            tare.ChangeSetpointKind("GROSS");
            tare["SP.VALUE"].Value = 0F;
            tare["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PSHPRINT"].Value = ((SerialCommandList)tare["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.PREACT"].Value = ((SerialCommandList)tare["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
            tare["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
            tare["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");

            if (chkGenerateNames.Checked)
                tare["SP.ALIAS"].Value = "Tare Scale";

            // Push tare is on for the tare step in every case, because the mode page locks this
            // type to Net.
            tare["SP.PSHTARE"].Value = ((SerialCommandList)tare["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");

            for (int i = 0; i < trkIngredients.Value; i++)
            {
                Setpoint ingredient = m_setpoints.GetFirstFreeSetpoint();

                ingredient.ChangeSetpointKind("-NET");
                // Every ingredient has push tare on, as in the relative builder.
                ingredient["SP.PSHTARE"].Value = ((SerialCommandList)tare["SP.PSHTARE"]).ParameterList.GetHumanReadable("ON");

                if (chkAccumulate.Checked)
                    ingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("ONQUIET");
                else 
                    ingredient["SP.PSHACCM"].Value = ((SerialCommandList)tare["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");

                if (chkPrint.Checked)
                    ingredient["SP.PSHPRINT"].Value = ((SerialCommandList)ingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("WAITSS");
                else
                    ingredient["SP.PSHPRINT"].Value = ((SerialCommandList)ingredient["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");

                ingredient["SP.PREACT"].Value = cboPreact.Text;
                // Every loss-in-weight ingredient starts at 100. The setpoint kind is "-NET", so
                // the weight is measured as it leaves the scale.
                ingredient["SP.VALUE"].Value = 100F;
                ingredient["SP.BATCH"].Value = ((SerialCommandList)tare["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                // Access is ON here, while the relative builder uses HIDE for its ingredients.
                ingredient["SP.ACCESS"].Value = ((SerialCommandList)tare["SP.ACCESS"]).ParameterList.GetHumanReadable("ON");

                if (chkGenerateNames.Checked)
                    ingredient["SP.ALIAS"].Value = string.Format("Fill Ing {0}", (1 + i));
            }

            // The mode is locked to Net for this type, so only chkShowTotal decides.
            if (optModeNet.Checked && chkShowTotal.Checked)
            {
                Setpoint grossTotal = m_setpoints.GetFirstFreeSetpoint();

                grossTotal.ChangeSetpointKind("GROSS");
                grossTotal["SP.VALUE"].Value = 0F;
                grossTotal["SP.PSHACCM"].Value = ((SerialCommandList)grossTotal["SP.PSHACCM"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PSHPRINT"].Value = ((SerialCommandList)grossTotal["SP.PSHPRINT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.PREACT"].Value = ((SerialCommandList)grossTotal["SP.PREACT"]).ParameterList.GetHumanReadable("OFF");
                grossTotal["SP.BATCH"].Value = ((SerialCommandList)grossTotal["SP.BATCH"]).ParameterList.GetHumanReadable("ON");
                grossTotal["SP.ACCESS"].Value = ((SerialCommandList)grossTotal["SP.ACCESS"]).ParameterList.GetHumanReadable("OFF");

                if (chkGenerateNames.Checked)
                    grossTotal["SP.ALIAS"].Value = "Display Total";
            }
        }


        #region Wizard Buttons
        /// <summary>
        /// Draws a dark line and then a light line across the top two pixel rows, giving an etched
        /// edge along the top of the bottom-docked button bar.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, panel1.Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, panel1.Width, 1);
        }

        /// <summary>
        /// Draws a two-pixel etched line across the top edge of whichever wizard panel is painting.
        /// panel1_Paint does the same for the button bar.
        /// </summary>
        private void WizardPanels_Paint(object sender, PaintEventArgs e)
        {
            // This handler is attached only to the five wizard panels, so sender is always a
            // Panel.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, (sender as Panel).Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, (sender as Panel).Width, 1);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The control box is hidden, so Cancel is the only way out of the dialog before
            // Finish.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Moves forward one step. Each branch sets the next step and the button flags, and
        /// SetCurrentPanel then shows the page. On Summary the click acts as Finish instead.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (m_currentStep == WizardStep.Intro)
            {
                m_currentStep = WizardStep.BatchType;
                m_canMoveForward = true;
                // Back becomes available from the first step after Intro onward.
                m_canMoveBackward = true;
            }
            else if (m_currentStep == WizardStep.BatchType)
            {
                // Relative and loss-in-weight always build net sequences, so the mode choice is
                // locked to Net. Every pass through this step resets the mode to Net, so a Gross
                // choice made earlier is lost after going back to this step.
                if (optSingleRelative.Checked || optLossInWeight.Checked)
                {
                    // Disabling both buttons leaves the summary and the builders only Net to see
                    // for these two types.
                    optModeNet.Enabled = false;
                    optModeGross.Enabled = false;
                    optModeNet.Checked = true;
                }
                else
                {
                    optModeNet.Enabled = true;
                    optModeGross.Enabled = true;
                    // Both branches select Net; they differ only in whether Gross can be picked.
                    optModeNet.Checked = true;
                }

                // Lowering the track bar Maximum below its current Value pulls Value down to the
                // new Maximum. The label is refreshed right after because Scroll is not raised for
                // that programmatic change.
                SetMaxIngredients();
                lblIngredients.Text = trkIngredients.Value.ToString();

                m_currentStep = WizardStep.NumberOfIngredients;
                m_canMoveForward = true;
                m_canMoveBackward = true; ;
            }
            else if (m_currentStep == WizardStep.NumberOfIngredients)
            {
                m_currentStep = WizardStep.Options;
                m_canMoveForward = true;
                m_canMoveBackward = true;
            }
            else if (m_currentStep == WizardStep.Options)
            {
                m_currentStep = WizardStep.Summary;
                // Forward is off at Summary, but SetButtonStates still enables the button as
                // Finish.
                m_canMoveForward = false;
                m_canMoveBackward = true;
            }
            else
            {
                // Settings are written only on Finish, so Cancel leaves the setpoint list
                // untouched. If a builder throws, DialogResult is not set, the dialog stays open
                // and the list is left partly rebuilt.
                WriteSettings();
                this.DialogResult = DialogResult.OK;
                // Setting DialogResult closes the modal form. The return skips the panel refresh.
                return;
            }

            SetCurrentPanel();
        }

        /// <summary>
        /// Mirrors btnNext_Click: each branch sets the previous step and its button flags, then
        /// SetCurrentPanel refreshes the page.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back is disabled on Intro, so this branch only keeps the same state.
            if (m_currentStep == WizardStep.Intro)
            {
                m_currentStep = WizardStep.Intro;
                m_canMoveForward = true;
                m_canMoveBackward = false;
            }
            else if (m_currentStep == WizardStep.BatchType)
            {
                // Returning to Intro turns Back off again.
                m_currentStep = WizardStep.Intro;
                m_canMoveForward = true;
                m_canMoveBackward = false;
            }
            else if (m_currentStep == WizardStep.NumberOfIngredients)
            {
                m_currentStep = WizardStep.BatchType;
                m_canMoveForward = true;
                m_canMoveBackward = true;
            }
            else if (m_currentStep == WizardStep.Options)
            {
                // Going back from Options does not rerun SetMaxIngredients. The limit is reapplied
                // only when the batch type page is passed going forward.
                m_currentStep = WizardStep.NumberOfIngredients;
                m_canMoveForward = true;
                m_canMoveBackward = true;
            }
            else 
            {
                // Leaving Summary returns to Options. SetCurrentPanel then clears m_atFinish, and
                // Finish turns back into Next.
                m_currentStep = WizardStep.Options;
                m_canMoveForward = true;
                m_canMoveBackward = true;
            }


            SetCurrentPanel();
        }
        #endregion

        /// <summary>
        /// Runs only for user moves of the track bar. Code that changes Value must update the label
        /// itself.
        /// </summary>
        private void trkIngredients_Scroll(object sender, EventArgs e)
        {
            // Keeps the number beside the track bar in step with a drag or key press.
            lblIngredients.Text = trkIngredients.Value.ToString();
        }

        #region Position Panels
        /// <summary>
        /// Called once from the constructor, after InitializeComponent has placed the panels at
        /// scattered points.
        /// </summary>
        private void PlacePanels()
        {
            // 160 is the width of the docked side picture and 40 the height of the caption bar, so
            // the panels fill the space right of and below them.
            Point panelLocation = new Point(160, 40);

            // All five panels get the same Point. Point is a struct, so each Location holds its
            // own copy.
            pnlIntro.Location = panelLocation;
            pnlBatchType.Location = panelLocation;
            pnlIngredients.Location = panelLocation;
            pnlOptions.Location = panelLocation;
            pnlSummary.Location = panelLocation;
        }
        #endregion

    }
}
