/*
 * Drives a five-step modal wizard that collects a batching setup and writes it into the
 * indicator's setpoint data when the user clicks Finish. All step panels sit at the same spot
 * beside the picture. The Next and Back handlers change the current step and its navigation flags,
 * then SetCurrentPanel enables and raises that step's panel and updates the buttons. Leaving the
 * batch-type step caps the ingredient count and may force Net mode, so later steps depend on that
 * transition. On Finish, WriteSettings picks one of four Build methods, each of which reloads
 * defaults and then configures setpoints 1 to 8 in turn through the shared SetpointsData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810 {
	public class BatchingWizardForm : System.Windows.Forms.Form {
		
		#region Fields...
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblStepCaption;
		private System.Windows.Forms.Panel pnlIntro;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel pnlBatchType;
		private System.Windows.Forms.Panel pnlIngredients;
		private System.Windows.Forms.Panel pnlOptions;
		private System.Windows.Forms.Panel pnlSummary;
		private System.Windows.Forms.TrackBar trkIngredients;
		private System.Windows.Forms.Label label1;
		private EVTADOR.Revolution.Library.GradientLabel lblIngredients;
		private System.Windows.Forms.CheckBox chkAccumulate;
		private System.Windows.Forms.CheckBox chkPrint;
		private System.Windows.Forms.CheckBox chkShowTotal;
		private System.Windows.Forms.CheckBox chkGenerateNames;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton optModeGross;
		private System.Windows.Forms.RadioButton optModeNet;
		private System.Windows.Forms.ComboBox cboPreact;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RadioButton optLossInWeight;
		private System.Windows.Forms.RadioButton optSingleRelative;
		private System.Windows.Forms.RadioButton optDualSpeed;
		private System.Windows.Forms.RadioButton optSingleSpeed;
		private EVTADOR.Revolution.Library.GradientLabel lblShowBatchTotal;
		private EVTADOR.Revolution.Library.GradientLabel lblPrintSetpoint;
		private EVTADOR.Revolution.Library.GradientLabel lblAccumulate;
		private EVTADOR.Revolution.Library.GradientLabel lblGenerateNames;
		private EVTADOR.Revolution.Library.GradientLabel lblPreactType;
		private EVTADOR.Revolution.Library.GradientLabel lblBatchMode;
		private EVTADOR.Revolution.Library.GradientLabel lblNumberIngredients;
		private EVTADOR.Revolution.Library.GradientLabel lblBatchType;
		/// <summary>
		/// Holds designer-created components; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Navigation flags read by SetButtonStates; the step handlers set both before each
		/// SetCurrentPanel call. The backward flag starts false, so Back is disabled on the intro
		/// step.
		/// </summary>
		private bool m_canMoveForward = true;
		/// <summary>
		/// The step whose panel is shown; btnNext_Click and btnBack_Click move it one step at a
		/// time.
		/// </summary>
		private WizardStep m_currentStep;
		private bool m_canMoveBackward;
		/// <summary>
		/// Set only by SetCurrentPanel when the Summary step is shown; it turns Next into Finish
		/// and triggers ShowSummary.
		/// </summary>
		private bool m_atFinish;
		private Indicator m_Indicator;
		/// <summary>
		/// Taken from the indicator in the constructor; every Build method writes setpoints through
		/// this same object, while step prompts go to the indicator's PromptsChild.
		/// </summary>
		private SetpointsData m_setpointsData;
		/// <summary>
		/// The summary labels that show these use the Marlett font, so a checked option shows this
		/// character in that font and an unchecked one shows nothing.
		/// </summary>
		private const string LBL_ON = "b";
		private const string LBL_OFF = "";

		/// <summary>
		/// Step order; the Next and Back handlers rely on this sequence, and SetCurrentPanel treats
		/// any value past Options as Summary.
		/// </summary>
		private enum WizardStep {
			Intro = 0,
			BatchType = 1,
			NumberOfIngredients = 2,
			Options = 3,
			Summary = 4
		}
		#endregion

		#region Constructor
		/// <summary>
		/// The indicator must not be null, since its Setpoints are read immediately; the form then
		/// starts on the intro step.
		/// </summary>
		public BatchingWizardForm(Indicator thisIndicator) {
			InitializeComponent();
			m_Indicator = thisIndicator;
			m_setpointsData = m_Indicator.Setpoints;

			// Load preacts
			cboPreact.Items.Clear();
			// Preact choices come from the setpoints data, and the chosen combo text is later
			// written unchanged to each filling setpoint's Preact.
			cboPreact.Items.AddRange(m_setpointsData.Preacts.HumanReadableArray);
			// Selecting the first entry gives the preact a value even if the user never opens the
			// list; an empty list leaves no selection.
			if (cboPreact.Items.Count > 0) 
			{
				cboPreact.SelectedIndex = 0;
			}

			// Shrinks the form from the designer's larger client size so it shows the 160-pixel
			// picture and one 320-pixel step panel side by side.
			this.Size = new Size(485, 336);

			// Move all of the contained panels over the edge...
			PlacePanels();

			// The backward flag is still false here, so the first SetCurrentPanel call leaves Back
			// disabled.
			m_currentStep = WizardStep.Intro;
			SetCurrentPanel();
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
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
			this.label10.Text = @"This wizard will help you quickly and easily configure a batching sequence in your weight indicator.";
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
		#endregion

		#region Wizard Control Methods

		/// <summary>
		/// Stacks every step panel at one point, right of the 160-pixel picture and below the
		/// 40-pixel caption bar, so only z-order and Enabled decide which panel the user sees and
		/// uses.
		/// </summary>
		private void PlacePanels() {

			Point oLeft = new Point(160, 40);
			pnlIntro.Location = oLeft;
			pnlBatchType.Location = oLeft;
			pnlIngredients.Location = oLeft;
			pnlOptions.Location = oLeft;
			pnlSummary.Location = oLeft;
		}

		/// <summary>
		/// Maps m_currentStep to its panel and caption, enables only that panel, raises it above
		/// the others and refreshes the buttons. It must run after every step change, because the
		/// buttons and summary labels are not updated anywhere else.
		/// </summary>
		private void SetCurrentPanel() {
			
			Panel pnlCurrent = null;
			
			// Cleared on every call so that moving Back from the summary turns Finish back into
			// Next.
			m_atFinish = false;
			if (m_currentStep == WizardStep.Intro) {
				pnlCurrent = pnlIntro;
				lblStepCaption.Text = "";
			} else if (m_currentStep == WizardStep.BatchType) {
				pnlCurrent = pnlBatchType;
				lblStepCaption.Text = "Select the desired batching type.";
			} else if (m_currentStep == WizardStep.NumberOfIngredients) {
				pnlCurrent = pnlIngredients;
				lblStepCaption.Text = "Select the number of ingredients that comprise this batch sequence.";
			} else if (m_currentStep == WizardStep.Options) {
				pnlCurrent = pnlOptions;
				lblStepCaption.Text = "Select which options you would like this sequence to perform.";
			} else  {
				pnlCurrent = pnlSummary;
				lblStepCaption.Text = "Review your selections and click 'Finish' to close the wizard and save the changes.";
				m_atFinish = true;
			}
			
			// Every step panel is disabled before the current one is enabled, so each is only enabled
			// while it is the current step.
			pnlIntro.Enabled = false;
			pnlBatchType.Enabled = false;
			pnlIngredients.Enabled = false;
			pnlOptions.Enabled = false;
			pnlSummary.Enabled = false;
			pnlCurrent.Enabled = true;

			// Set the current panel to the front...
			pnlCurrent.BringToFront();
			
			// Runs after m_atFinish is settled, since the Next caption is chosen from it.
			SetButtonStates();
			
			// The summary labels are refilled each time the summary is shown, so returning after
			// Back reflects any changed choices.
			if (m_atFinish) {
				ShowSummary();
			}
		}
		
		/// <summary>
		/// Outside the summary, Next and Back follow the navigation flags. On the summary, Next
		/// becomes Finish and is enabled even though moving to Summary cleared the forward flag.
		/// </summary>
		private void SetButtonStates() {
			
			if (!m_atFinish) {
				btnNext.Text = "&Next >";
				btnNext.Enabled = m_canMoveForward;
				btnBack.Enabled = m_canMoveBackward;
			} else {
				btnNext.Text = "&Finish";
				btnNext.Enabled = true;
				btnBack.Enabled = m_canMoveBackward;
			}
		}

		/// <summary>
		/// Caps the track bar so every ingredient setpoint falls between 2 and 7, leaving setpoint
		/// 8 for the display-total step. For example, Dual Speed uses two setpoints per ingredient
		/// from 2, so 3 ingredients use 2 to 7. Single Relative starts ingredients at 3 after the
		/// reference at 2, so its cap is 5.
		/// </summary>
		private void SetMaxIngredients() {
			if (optSingleSpeed.Checked) {
				trkIngredients.Maximum = 6;
			} else if (optDualSpeed.Checked) {
				trkIngredients.Maximum = 3;
			} else if (optSingleRelative.Checked) {
				trkIngredients.Maximum = 5;
			} else {
				trkIngredients.Maximum = 6;
			}
		}
		#endregion

		#region Helpers
        /// <summary>
        /// Copies the current control states into the summary labels, reading the controls directly
        /// so it shows whatever the earlier steps left selected.
        /// </summary>
        private void ShowSummary() {
			if (optSingleSpeed.Checked) {
				lblBatchType.Text = optSingleSpeed.Text;
			} else if (optDualSpeed.Checked) {
				lblBatchType.Text = optDualSpeed.Text;
			} else if (optSingleRelative.Checked) {
				lblBatchType.Text = optSingleRelative.Text;
			} else {
				lblBatchType.Text = optLossInWeight.Text; 
			}
			lblNumberIngredients.Text = trkIngredients.Value.ToString();
			lblAccumulate.Text = (chkAccumulate.Checked) ? LBL_ON : LBL_OFF;
			lblPrintSetpoint.Text = (chkPrint.Checked) ? LBL_ON : LBL_OFF;
			lblShowBatchTotal.Text = (chkShowTotal.Checked) ? LBL_ON : LBL_OFF;
			if (optModeGross.Checked) {
				lblBatchMode.Text = optModeGross.Text;
			} else {
				lblBatchMode.Text = optModeNet.Text;
			}
			// Shows the same combo text that the Build methods write as the preact.
			lblPreactType.Text = cboPreact.Text;
			lblGenerateNames.Text = (chkGenerateNames.Checked) ? LBL_ON : LBL_OFF;
        }

        /// <summary>
        /// The batch-type radio buttons share one panel, so only one is checked and one Build
        /// method runs; the final else covers Loss-in-Weight.
        /// </summary>
        private void WriteSettings() {
			if (optSingleSpeed.Checked) {
				BuildSingle();
			} else if (optDualSpeed.Checked) {
				BuildDual();
			} else if (optSingleRelative.Checked) {
				BuildSingleRelative();
			} else {
				BuildLossInWeight();
			}
        }
		/// <summary>
		/// Single Speed Fill: setpoint 1 is the tare step, setpoints 2 to 1+n fill one ingredient
		/// each, and setpoint 8 optionally shows the total. For example, 3 ingredients use
		/// setpoints 2, 3 and 4 with prompts at PromptsChild 1, 2 and 3. The IReloadDefaults cast
		/// requires the setpoints data to implement that interface, or it throws
		/// InvalidCastException.
		/// </summary>
		private void BuildSingle() {
			((IReloadDefaults)m_setpointsData).ReloadDefaults();

			// Tare Short Cut
			m_setpointsData.ActivateSetpoint(1);
			m_setpointsData.ChangeType(eSptKind.eGross);	// Ignored if in Gross Mode
			m_setpointsData.Value = 0;
			m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
			m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
			m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
			m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
			m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
			// The prompt index is the setpoint number minus one, and Name holds the setpoint
			// number as text.
			if (chkGenerateNames.Checked) {
				if (optModeNet.Checked) {
					m_Indicator.PromptsChild[0] = "Tare Scale";
				} else {
					m_Indicator.PromptsChild[0] = "Change to Gross";
				}
				m_setpointsData.Name = "1";
			}
			// The tare flag on setpoint 1 is set only in Net mode; in Gross mode it keeps the
			// value left after the reload.
			if (optModeNet.Checked) {
				m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");
			}

			// trkIngredients.Value runs from 1 to the cap set by SetMaxIngredients, 6 here, so the
			// loop never reaches setpoint 8.
			for (int i = 0; i < trkIngredients.Value; i++) {
				// The assignments after each ActivateSetpoint configure the setpoint just
				// activated, so this call must come first.
				m_setpointsData.ActivateSetpoint(2 + i);
				
				if (optModeNet.Checked) {
					m_setpointsData.ChangeType(eSptKind.eNet);
					m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");
				} else {
					m_setpointsData.ChangeType(eSptKind.eGross);
					m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("OFF");
				}
				if (chkAccumulate.Checked) {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("ONQUIET");
				} else {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				}
				if (chkPrint.Checked) {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("WAITSS");
				} else {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				}
				// Written as the raw combo text, unlike the fixed values, which go through the
				// GetHumanReadable lookups.
				m_setpointsData.Preact = cboPreact.Text;
				m_setpointsData.Value = 0;
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("ON");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[1 + i] = "Fill Ing " + (1 + i).ToString();
					m_setpointsData.Name = (2 + i).ToString();
				}
			}

			// Gross mode never gets a display-total step, even when Show Total is checked.
			if (optModeNet.Checked && chkShowTotal.Checked) {
				// Display Total
				m_setpointsData.ActivateSetpoint(8);
				m_setpointsData.ChangeType(eSptKind.eGross);
				m_setpointsData.Value = 0;
				m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[7] = "Display Total";
					m_setpointsData.Name = "8";
				}
			}
		}
		/// <summary>
		/// Dual Speed Fill: each ingredient uses a fast setpoint followed by a slow one, starting
		/// at setpoint 2, with the optional total on 8.
		/// </summary>
		private void BuildDual() {
			((IReloadDefaults)m_setpointsData).ReloadDefaults();

			// Tare Short Cut
			m_setpointsData.ActivateSetpoint(1);
			m_setpointsData.ChangeType(eSptKind.eGross);	// Ignored if in Gross Mode
			m_setpointsData.Value = 0;
			m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
			m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
			m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
			m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
			m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
			if (chkGenerateNames.Checked) {
				if (optModeNet.Checked) {
					m_Indicator.PromptsChild[0] = "Tare Scale";
				} else {
					m_Indicator.PromptsChild[0] = "Change to Gross";
				}
				m_setpointsData.Name = "1";
			}
			if (optModeNet.Checked) {
				m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");
			}

			// Fast and Slow Pairs...
			for (int i = 0; i < trkIngredients.Value; i++) {
				// Pair base: i=0 gives setpoints 2 and 3, and i=2 gives 6 and 7, which is why the
				// cap is 3 ingredients.
				int k = 2 + i * 2;

				// Fast (first)...
				m_setpointsData.ActivateSetpoint(k);
				if (optModeNet.Checked) {
					m_setpointsData.ChangeType(eSptKind.eNet);
				} else {
					m_setpointsData.ChangeType(eSptKind.eGross);
				}
				// The fast step never tares, accumulates, prints or uses a preact; those actions
				// sit on the slow step that ends the ingredient.
				m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("OFF");
				m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("ON");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[1 + i*2] = "Fast Fill Ing " + (1 + i).ToString();
					m_setpointsData.Name = (2 + i * 2).ToString();
				}

				// Slow (next)...
				m_setpointsData.ActivateSetpoint(k + 1);
				if (optModeNet.Checked) {
					m_setpointsData.ChangeType(eSptKind.eNet);
					m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");
				} else {
					m_setpointsData.ChangeType(eSptKind.eGross);
					m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("OFF");
				}
				if (chkAccumulate.Checked) {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("ONQUIET");
				} else {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				}
				if (chkPrint.Checked) {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("WAITSS");
				} else {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				}
				m_setpointsData.Preact = cboPreact.Text;
				m_setpointsData.Value = 0;
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("ON");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[1 + i*2 + 1] = "Slow Fill Ing " + (1 + i).ToString();
					m_setpointsData.Name = (2 + i * 2 + 1).ToString();
				}
			}

			// Same display-total step as Single Speed, on setpoint 8 and only in Net mode.
			if (optModeNet.Checked && chkShowTotal.Checked) {
				// Display Total
				m_setpointsData.ActivateSetpoint(8);
				m_setpointsData.ChangeType(eSptKind.eGross);
				m_setpointsData.Value = 0;
				m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[7] = "Display Total";
					m_setpointsData.Name = "8";
				}
			}
		}
		/// <summary>
		/// Single Speed Fill using Relative Target: setpoint 1 tares, setpoint 2 is a net
		/// reference, and setpoints 3 to 2+n fill percentages of it. Net mode was forced at the
		/// batch-type step, so the mode radios do not affect these setpoints.
		/// </summary>
		private void BuildSingleRelative() {
			((IReloadDefaults)m_setpointsData).ReloadDefaults();

			// Tare Short Cut
			m_setpointsData.ActivateSetpoint(1);
			m_setpointsData.ChangeType(eSptKind.eGross);	// Ignored if in Gross Mode
			m_setpointsData.Value = 0;
			m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
			m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
			m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
			m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
			m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
			if (chkGenerateNames.Checked) {
				m_Indicator.PromptsChild[0] = "Tare Scale";
				m_setpointsData.Name = "1";
			}
		
			// Set without checking the mode, since Net is the only mode this type allows.
			m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");

			// Net reference...
			m_setpointsData.ActivateSetpoint(2);
			m_setpointsData.ChangeType(eSptKind.eNet);
			m_setpointsData.Value = 0;
			m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
			m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
			m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
			// The reference is the only setpoint in these methods with Batch set to OFF; its
			// Access stays ON.
			m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("OFF");
			m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("ON");
			if (chkGenerateNames.Checked) {
				m_Indicator.PromptsChild[1] = "Target Weight";
				m_setpointsData.Name = "2";
			}

			// The cap of 5 keeps these at setpoints 3 to 7, with prompts at index 2+i.
			for (int i = 0; i < trkIngredients.Value; i++) {
				m_setpointsData.ActivateSetpoint(3 + i);
				
				m_setpointsData.ChangeType(eSptKind.ePctRel);
				m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");
				if (chkAccumulate.Checked) {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("ONQUIET");
				} else {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				}
				if (chkPrint.Checked) {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("WAITSS");
				} else {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				}
				// Each ingredient is relative to setpoint 2, the reference configured above.
				m_setpointsData.RelNbr = "2";
				m_setpointsData.Preact = cboPreact.Text;
				// Splits 100 evenly across the ingredients: 4 ingredients get 25 each, and 3 get
				// about 33.33 each. trkIngredients.Value is at least 1, so there is no division by
				// zero.
				m_setpointsData.Value = (float)100.0f / trkIngredients.Value;
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				// Uses HIDE here, where the ingredient setpoints of the other batch types use ON.
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("HIDE");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[2 + i] = "Fill Ing " + (1 + i).ToString();
					m_setpointsData.Name = (3 + i).ToString();
				}
			}

			if (optModeNet.Checked && chkShowTotal.Checked) {
				// Display Total
				m_setpointsData.ActivateSetpoint(8);
				m_setpointsData.ChangeType(eSptKind.eGross);
				m_setpointsData.Value = 0;
				m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[7] = "Display Total";
					m_setpointsData.Name = "8";
				}
			}
		}
		/// <summary>
		/// Single Speed Loss-in-Weight: setpoint 1 tares, setpoints 2 to 1+n are negative-net steps
		/// with value 100, and setpoint 8 optionally shows the total. Net mode is forced for this
		/// type as well.
		/// </summary>
		private void BuildLossInWeight() {
			((IReloadDefaults)m_setpointsData).ReloadDefaults();

			// Tare Short Cut
			m_setpointsData.ActivateSetpoint(1);
			m_setpointsData.ChangeType(eSptKind.eGross);	// Ignored if in Gross Mode
			m_setpointsData.Value = 0;
			m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
			m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
			m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
			m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
			m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
			if (chkGenerateNames.Checked) {
				m_Indicator.PromptsChild[0] = "Tare Scale";
				m_setpointsData.Name = "1";
			}
		
			m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");

			for (int i = 0; i < trkIngredients.Value; i++) {
				m_setpointsData.ActivateSetpoint(2 + i);
				
				// Uses eNegNet where the fill methods use eNet.
				m_setpointsData.ChangeType(eSptKind.eNegNet);
				m_setpointsData.PushTare = m_setpointsData.PushTares.GetHumanReadable("ON");
				if (chkAccumulate.Checked) {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("ONQUIET");
				} else {
					m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				}
				if (chkPrint.Checked) {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("WAITSS");
				} else {
					m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				}
				m_setpointsData.Preact = cboPreact.Text;
				// A fixed value of 100 for every ingredient, not divided by the count as in the
				// relative method.
				m_setpointsData.Value = 100.0f;
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("ON");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[1 + i] = "Fill Ing " + (1 + i).ToString();
					m_setpointsData.Name = (2 + i).ToString();
				}
			}

			// The mode is forced to Net for this type, so only Show Total decides whether this
			// step is written.
			if (optModeNet.Checked && chkShowTotal.Checked) {
				// Display Total
				m_setpointsData.ActivateSetpoint(8);
				m_setpointsData.ChangeType(eSptKind.eGross);
				m_setpointsData.Value = 0;
				m_setpointsData.PushAccum = m_setpointsData.PushAccums.GetHumanReadable("OFF");
				m_setpointsData.PushPrint = m_setpointsData.PushPrints.GetHumanReadable("OFF");
				m_setpointsData.Preact = m_setpointsData.Preacts.GetHumanReadable("OFF");
				m_setpointsData.Batch = m_setpointsData.Batches.GetHumanReadable("ON");
				m_setpointsData.Access = m_setpointsData.Accesses.GetHumanReadable("OFF");
				if (chkGenerateNames.Checked) {
					m_Indicator.PromptsChild[7] = "Display Total";
					m_setpointsData.Name = "8";
				}
			}
		}
		#endregion
		
		#region Event Handlers

		/// <summary>
		/// Draws a dark line over a light one along the top edge of the button bar, giving it an
		/// etched separator.
		/// </summary>
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, panel1.Width, 0);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, panel1.Width, 1);
		}

		/// <summary>
		/// Shared by all five step panels. It casts sender to Panel, so it must only be attached to
		/// Panel Paint events.
		/// </summary>
		private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, ((Panel)sender).Width, 0);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, ((Panel)sender).Width, 1);
		}

		/// <summary>
		/// Setting DialogResult on a modally shown form closes it, and nothing is written to the
		/// setpoints.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
		/// <summary>
		/// Advances one step and sets the navigation flags for the new step; from Summary it writes
		/// the settings and closes with OK instead.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e) {
			if (m_currentStep == WizardStep.Intro) {
				m_currentStep = WizardStep.BatchType;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			} else if (m_currentStep == WizardStep.BatchType) {
				// Relative and Loss-in-Weight only support Net, so the mode radios are locked with
				// Net checked. Other types re-enable them but also reset to Net, dropping any
				// earlier Gross choice each time this step is passed.
				if (optSingleRelative.Checked || optLossInWeight.Checked) {
					optModeNet.Enabled = false;
					optModeGross.Enabled = false;
					optModeNet.Checked = true;
				} else {
					optModeNet.Enabled = true;
					optModeGross.Enabled = true;
					optModeNet.Checked = true;
				}
				// Must run before the ingredients panel is shown, because the designer's maximum
				// of 8 would allow ingredient setpoints past 7.
				SetMaxIngredients();
				// Lowering Maximum can clamp the track bar's Value without raising Scroll, so the
				// label is refreshed here.
				lblIngredients.Text = trkIngredients.Value.ToString();
				m_currentStep = WizardStep.NumberOfIngredients;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			} else if (m_currentStep == WizardStep.NumberOfIngredients) {
				m_currentStep = WizardStep.Options;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			} else if (m_currentStep == WizardStep.Options) {
				m_currentStep = WizardStep.Summary;
				// Cleared for the summary, where SetButtonStates enables Finish anyway.
				m_canMoveForward = false;
				m_canMoveBackward = true;
			} else {
				// Summary... Done...
                WriteSettings();
				// Returning skips SetCurrentPanel because the dialog is closing.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				return;
			}
			SetCurrentPanel();
		}
		/// <summary>
		/// Moves back one step; only the move to Intro disables Back.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e) {
			// Back is disabled on the intro step, and this branch keeps Intro and its flags
			// consistent with that.
			if (m_currentStep == WizardStep.Intro) {
				m_currentStep = WizardStep.Intro;
				m_canMoveForward = true;
				m_canMoveBackward = false;
			} else if (m_currentStep == WizardStep.BatchType) {
				m_currentStep = WizardStep.Intro;
				m_canMoveForward = true;
				m_canMoveBackward = false;
			} else if (m_currentStep == WizardStep.NumberOfIngredients) {
				m_currentStep = WizardStep.BatchType;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			} else if (m_currentStep == WizardStep.Options) {
				m_currentStep = WizardStep.NumberOfIngredients;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			} else {
				m_currentStep = WizardStep.Options;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			SetCurrentPanel();
		}

		/// <summary>
		/// Mirrors the slider value into the label while the user drags it.
		/// </summary>
		private void trkIngredients_Scroll(object sender, System.EventArgs e) {
			lblIngredients.Text = trkIngredients.Value.ToString();
		}
		#endregion
	}
}
