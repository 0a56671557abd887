// From 021_EVTADORRevolutionrevcounterpart/src/Calibration/CalibrationWizardForm.cs, namespace renamed.
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Scale;

namespace EVTADOR.Revolution.rev720.Calibration
{
	/// <summary>
	/// This class is a wizard to guide operators through the calibration procedure.
	/// </summary>
	public class CalibrationWizardForm : System.Windows.Forms.Form
	{
		#region ENUMERATORS
		/// <summary>
		/// The declaration order matches the forward path, but navigation uses explicit branches
		/// rather than arithmetic on these values, so reordering them does not change the flow.
		/// </summary>
		private enum WizardStep
		{
			Intro,
			Method,
			WeightValue,
			RemoveWeight,
			AddWeight,
			/// <summary>
			/// ReZero is visited only when chains or hooks are checked on the weight value step.
			/// </summary>
			ReZero,
			/// <summary>
			/// Linear is visited only when the multi-point option is chosen on the method step.
			/// </summary>
			Linear,
			/// <summary>
			/// On Summary the Next button reads Finish, and pressing it saves and closes instead of
			/// advancing.
			/// </summary>
			Summary,
		}
		#endregion

		#region STRUCTURES
		/// <summary>
		/// Values are kept as the text the indicator returns, so they can be sent back unchanged on
		/// restore. Every field is empty until read.
		/// </summary>
		private class CalibrationData
		{
			public string ZeroCounts = "";
			public string WeightValue = "";
			public string SpanCounts = "";
			/// <summary>
			/// The old calibration is read only once, on the first pass, before any calibration
			/// command has been sent. Going back and forward again after calibrating leaves this
			/// snapshot untouched, so a later Cancel restores the values the indicator had before
			/// the wizard changed anything.
			/// </summary>
			public string ZeroReference = "";
		}
		/// <summary>
		/// Index 0 to 4 holds linear point 1 to 5. Both arrays always have five entries, empty
		/// until read.
		/// </summary>
		private class LinearCalData
		{
			public string[] Counts = {"", "", "", "", ""};
			public string[] Weight = {"", "", "", "", ""};
		}
		#endregion

		#region MEMBER VARIABLE DECLARATIONS
		/// <summary>
		/// This is the only state that decides which panel shows. Next and Back change it, then
		/// SetCurrentPanel applies it.
		/// </summary>
		private WizardStep m_currentStep;
		/// <summary>
		/// These two flags hold the wanted Back and Next states, and SetButtonStates copies them
		/// onto the buttons. The initial values (Back off, Next on) match the intro step.
		/// </summary>
		private bool m_canMoveBackward;
		private bool m_canMoveForward = true;
		/// <summary>
		/// True only while the summary panel is showing. SetCurrentPanel clears it on every step
		/// change.
		/// </summary>
		private bool m_atFinish;
		/// <summary>
		/// Set by any calibration button and never cleared. Cancel reads it to decide whether to
		/// restore, and Next reads it to decide whether to take a fresh snapshot of the old
		/// calibration.
		/// </summary>
		private bool m_haveDoneCalibration;
		private bool m_indicatorSupportsLinear;
		/// <summary>
		/// These two flags mirror the method option and the chains check box. Only Next and Back
		/// read them, so changing either option and revisiting the steps changes the route taken
		/// afterwards.
		/// </summary>
		private bool m_doingLinear;
		private bool m_usingChains;
		/// <summary>
		/// The old snapshot stays null until the first forward move onto the remove-weight step.
		/// The new one stays null until the summary is entered, which is the only place Finish can
		/// be pressed.
		/// </summary>
		private CalibrationData m_oldCalData;
		private CalibrationData m_newCalData;
		private LinearCalData m_oldLinearCalData;
		private LinearCalData m_newLinearCalData;

		/// <summary>
		/// All reads and writes go through this object. In every call shown, SendCommand's result
		/// is treated as success or failure, and GetData's text is stored as returned.
		/// </summary>
		private IIndicatorComm m_IndicatorComm;
		/// <summary>
		/// Supplies the CommandSuffix appended to every indicator command. On Finish it receives
		/// the new values through its indexer.
		/// </summary>
		private ScaleData m_scaleData;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblStepCaption;
		private System.Windows.Forms.Panel pnlMethod;
		private System.Windows.Forms.RadioButton optLinearCal;
		private System.Windows.Forms.RadioButton optStandardCal;
		private System.Windows.Forms.Panel pnlTestWeightAmount;
		private System.Windows.Forms.Label lblTestWeightStatus;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTestWeight;
		private System.Windows.Forms.CheckBox chkUsingChains;
		private System.Windows.Forms.Panel pnlRemoveWeight;
		private System.Windows.Forms.Label lblZeroCalStatus;
		private System.Windows.Forms.Button btnCalZero;
		private System.Windows.Forms.Panel pnlAddWeight;
		private System.Windows.Forms.Label lblSpanStatus;
		private System.Windows.Forms.Button btnCalSpan;
		private System.Windows.Forms.Panel pnlReZero;
		private System.Windows.Forms.Label lblRezeroStatus;
		private System.Windows.Forms.Button btnReZero;
		private System.Windows.Forms.Panel pnlLinear;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblLinearStatus;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts1;
		private System.Windows.Forms.TextBox txtLinearWeight1;
		private System.Windows.Forms.TextBox txtLinearWeight2;
		private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts2;
		private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts3;
		private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts4;
		private EVTADOR.Revolution.Library.GradientLabel lblLinearCounts5;
		private System.Windows.Forms.TextBox txtLinearWeight3;
		private System.Windows.Forms.TextBox txtLinearWeight4;
		private System.Windows.Forms.TextBox txtLinearWeight5;
		private System.Windows.Forms.Button btnLinearCal1;
		private System.Windows.Forms.Button btnLinearCal2;
		private System.Windows.Forms.Button btnLinearCal3;
		private System.Windows.Forms.Button btnLinearCal4;
		private System.Windows.Forms.Button btnLinearCal5;
		private System.Windows.Forms.Panel pnlSummary;
		private System.Windows.Forms.Label lblSummaryStatus;
		private EVTADOR.Revolution.Library.GradientLabel lblOldSpan;
		private EVTADOR.Revolution.Library.GradientLabel lblOldValue;
		private EVTADOR.Revolution.Library.GradientLabel lblOldZero;
		private EVTADOR.Revolution.Library.GradientLabel lblNewSpan;
		private EVTADOR.Revolution.Library.GradientLabel lblNewValue;
		private EVTADOR.Revolution.Library.GradientLabel lblNewZero;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel pnlIntro;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.ComponentModel.Container components = null;
	
		#endregion
	
		#region INITIALIZATION

		/// <summary>
		/// The constructor only lays out the form and shows the intro. Nothing is read from the
		/// indicator until Next is pressed on the weight value step.
		/// </summary>
		public CalibrationWizardForm(IIndicatorComm IndicatorComm, ScaleData scaleData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_IndicatorComm = IndicatorComm;
			m_scaleData = scaleData;

			// Linear support is assumed for every indicator. It gates the linear option, the
			// linear reads, the restore and the save.
			m_indicatorSupportsLinear = true;
			// Shrinks the designer layout to fit one panel. Panels sit at (160, 40) and are 320 by
			// 224, so the visible page ends at x 480 and y 264, with the 40-pixel button bar
			// docked below.
			this.Size = new System.Drawing.Size(485, 336);
			// Stacks all step panels at one point. SetCurrentPanel then decides which of them is
			// in front and enabled.
			PlacePanels();
			m_currentStep = WizardStep.Intro;
			// Shows the intro with Next enabled and Back disabled, from the field defaults.
			SetCurrentPanel();
		}

		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The indicator link and scale data are
			// passed in and are not disposed by the form.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalibrationWizardForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblStepCaption = new System.Windows.Forms.Label();
			this.pnlMethod = new System.Windows.Forms.Panel();
			this.optLinearCal = new System.Windows.Forms.RadioButton();
			this.optStandardCal = new System.Windows.Forms.RadioButton();
			this.pnlTestWeightAmount = new System.Windows.Forms.Panel();
			this.lblTestWeightStatus = new System.Windows.Forms.Label();
			this.chkUsingChains = new System.Windows.Forms.CheckBox();
			this.txtTestWeight = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlRemoveWeight = new System.Windows.Forms.Panel();
			this.lblZeroCalStatus = new System.Windows.Forms.Label();
			this.btnCalZero = new System.Windows.Forms.Button();
			this.pnlAddWeight = new System.Windows.Forms.Panel();
			this.lblSpanStatus = new System.Windows.Forms.Label();
			this.btnCalSpan = new System.Windows.Forms.Button();
			this.pnlReZero = new System.Windows.Forms.Panel();
			this.lblRezeroStatus = new System.Windows.Forms.Label();
			this.btnReZero = new System.Windows.Forms.Button();
			this.pnlLinear = new System.Windows.Forms.Panel();
			this.lblLinearStatus = new System.Windows.Forms.Label();
			this.btnLinearCal5 = new System.Windows.Forms.Button();
			this.btnLinearCal4 = new System.Windows.Forms.Button();
			this.btnLinearCal3 = new System.Windows.Forms.Button();
			this.btnLinearCal2 = new System.Windows.Forms.Button();
			this.lblLinearCounts5 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts4 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts3 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts2 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts1 = new EVTADOR.Revolution.Library.GradientLabel();
			this.btnLinearCal1 = new System.Windows.Forms.Button();
			this.txtLinearWeight5 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight4 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight3 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight2 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight1 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlSummary = new System.Windows.Forms.Panel();
			this.lblSummaryStatus = new System.Windows.Forms.Label();
			this.lblOldSpan = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblOldValue = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblOldZero = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblNewSpan = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblNewValue = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblNewZero = new EVTADOR.Revolution.Library.GradientLabel();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.pnlIntro = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnlMethod.SuspendLayout();
			this.pnlTestWeightAmount.SuspendLayout();
			this.pnlRemoveWeight.SuspendLayout();
			this.pnlAddWeight.SuspendLayout();
			this.pnlReZero.SuspendLayout();
			this.pnlLinear.SuspendLayout();
			this.pnlSummary.SuspendLayout();
			this.pnlIntro.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(160, 662);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 6;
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
			this.panel1.Location = new System.Drawing.Point(0, 662);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(912, 40);
			this.panel1.TabIndex = 5;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(816, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBack.Location = new System.Drawing.Point(636, 8);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 24);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(720, 8);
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
			this.panel2.Size = new System.Drawing.Size(752, 40);
			this.panel2.TabIndex = 7;
			// 
			// lblStepCaption
			// 
			this.lblStepCaption.BackColor = System.Drawing.Color.White;
			this.lblStepCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStepCaption.Name = "lblStepCaption";
			this.lblStepCaption.Size = new System.Drawing.Size(752, 40);
			this.lblStepCaption.TabIndex = 0;
			this.lblStepCaption.Text = "Wizard Step Caption";
			this.lblStepCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlMethod
			// 
			this.pnlMethod.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.optLinearCal,
																					this.optStandardCal});
			this.pnlMethod.Location = new System.Drawing.Point(192, 80);
			this.pnlMethod.Name = "pnlMethod";
			this.pnlMethod.Size = new System.Drawing.Size(320, 224);
			this.pnlMethod.TabIndex = 8;
			this.pnlMethod.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// optLinearCal
			// 
			this.optLinearCal.Location = new System.Drawing.Point(56, 96);
			this.optLinearCal.Name = "optLinearCal";
			this.optLinearCal.Size = new System.Drawing.Size(224, 24);
			this.optLinearCal.TabIndex = 1;
			this.optLinearCal.Text = "Standard with Multi-Point Linearization";
			this.optLinearCal.CheckedChanged += new System.EventHandler(this.optLinearCal_CheckedChanged);
			// 
			// optStandardCal
			// 
			this.optStandardCal.Checked = true;
			this.optStandardCal.Location = new System.Drawing.Point(56, 56);
			this.optStandardCal.Name = "optStandardCal";
			this.optStandardCal.Size = new System.Drawing.Size(216, 24);
			this.optStandardCal.TabIndex = 0;
			this.optStandardCal.TabStop = true;
			this.optStandardCal.Text = "Standard Calibration";
			// 
			// pnlTestWeightAmount
			// 
			this.pnlTestWeightAmount.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.lblTestWeightStatus,
																							  this.chkUsingChains,
																							  this.txtTestWeight,
																							  this.label2});
			this.pnlTestWeightAmount.Location = new System.Drawing.Point(520, 48);
			this.pnlTestWeightAmount.Name = "pnlTestWeightAmount";
			this.pnlTestWeightAmount.Size = new System.Drawing.Size(320, 224);
			this.pnlTestWeightAmount.TabIndex = 9;
			this.pnlTestWeightAmount.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblTestWeightStatus
			// 
			this.lblTestWeightStatus.Location = new System.Drawing.Point(8, 184);
			this.lblTestWeightStatus.Name = "lblTestWeightStatus";
			this.lblTestWeightStatus.Size = new System.Drawing.Size(304, 32);
			this.lblTestWeightStatus.TabIndex = 3;
			this.lblTestWeightStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkUsingChains
			// 
			this.chkUsingChains.Location = new System.Drawing.Point(56, 96);
			this.chkUsingChains.Name = "chkUsingChains";
			this.chkUsingChains.Size = new System.Drawing.Size(208, 40);
			this.chkUsingChains.TabIndex = 2;
			this.chkUsingChains.Text = "Chains or Hooks are used during calibration.";
			this.chkUsingChains.CheckedChanged += new System.EventHandler(this.chkUsingChains_CheckedChanged);
			// 
			// txtTestWeight
			// 
			this.txtTestWeight.Location = new System.Drawing.Point(56, 64);
			this.txtTestWeight.Name = "txtTestWeight";
			this.txtTestWeight.Size = new System.Drawing.Size(208, 21);
			this.txtTestWeight.TabIndex = 1;
			this.txtTestWeight.Text = "";
			this.txtTestWeight.TextChanged += new System.EventHandler(this.txtTestWeight_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(56, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(208, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Amount of Test Weight";
			// 
			// pnlRemoveWeight
			// 
			this.pnlRemoveWeight.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.lblZeroCalStatus,
																						  this.btnCalZero});
			this.pnlRemoveWeight.Location = new System.Drawing.Point(560, 80);
			this.pnlRemoveWeight.Name = "pnlRemoveWeight";
			this.pnlRemoveWeight.Size = new System.Drawing.Size(320, 224);
			this.pnlRemoveWeight.TabIndex = 10;
			this.pnlRemoveWeight.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblZeroCalStatus
			// 
			this.lblZeroCalStatus.Location = new System.Drawing.Point(8, 184);
			this.lblZeroCalStatus.Name = "lblZeroCalStatus";
			this.lblZeroCalStatus.Size = new System.Drawing.Size(304, 32);
			this.lblZeroCalStatus.TabIndex = 1;
			this.lblZeroCalStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCalZero
			// 
			this.btnCalZero.Location = new System.Drawing.Point(48, 56);
			this.btnCalZero.Name = "btnCalZero";
			this.btnCalZero.Size = new System.Drawing.Size(224, 48);
			this.btnCalZero.TabIndex = 0;
			this.btnCalZero.Text = "Click to Calibrate Zero";
			this.btnCalZero.Click += new System.EventHandler(this.btnCalZero_Click);
			// 
			// pnlAddWeight
			// 
			this.pnlAddWeight.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.lblSpanStatus,
																						this.btnCalSpan});
			this.pnlAddWeight.Location = new System.Drawing.Point(176, 336);
			this.pnlAddWeight.Name = "pnlAddWeight";
			this.pnlAddWeight.Size = new System.Drawing.Size(320, 224);
			this.pnlAddWeight.TabIndex = 11;
			this.pnlAddWeight.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblSpanStatus
			// 
			this.lblSpanStatus.Location = new System.Drawing.Point(8, 184);
			this.lblSpanStatus.Name = "lblSpanStatus";
			this.lblSpanStatus.Size = new System.Drawing.Size(304, 32);
			this.lblSpanStatus.TabIndex = 5;
			this.lblSpanStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCalSpan
			// 
			this.btnCalSpan.Location = new System.Drawing.Point(48, 56);
			this.btnCalSpan.Name = "btnCalSpan";
			this.btnCalSpan.Size = new System.Drawing.Size(224, 48);
			this.btnCalSpan.TabIndex = 1;
			this.btnCalSpan.Text = "Click to Calibrate Span";
			this.btnCalSpan.Click += new System.EventHandler(this.btnCalSpan_Click);
			// 
			// pnlReZero
			// 
			this.pnlReZero.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblRezeroStatus,
																					this.btnReZero});
			this.pnlReZero.Location = new System.Drawing.Point(208, 384);
			this.pnlReZero.Name = "pnlReZero";
			this.pnlReZero.Size = new System.Drawing.Size(320, 224);
			this.pnlReZero.TabIndex = 12;
			this.pnlReZero.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblRezeroStatus
			// 
			this.lblRezeroStatus.Location = new System.Drawing.Point(8, 184);
			this.lblRezeroStatus.Name = "lblRezeroStatus";
			this.lblRezeroStatus.Size = new System.Drawing.Size(304, 32);
			this.lblRezeroStatus.TabIndex = 4;
			this.lblRezeroStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnReZero
			// 
			this.btnReZero.Location = new System.Drawing.Point(48, 56);
			this.btnReZero.Name = "btnReZero";
			this.btnReZero.Size = new System.Drawing.Size(224, 48);
			this.btnReZero.TabIndex = 1;
			this.btnReZero.Text = "Click to Re-Zero";
			this.btnReZero.Click += new System.EventHandler(this.btnReZero_Click);
			// 
			// pnlLinear
			// 
			this.pnlLinear.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblLinearStatus,
																					this.btnLinearCal5,
																					this.btnLinearCal4,
																					this.btnLinearCal3,
																					this.btnLinearCal2,
																					this.lblLinearCounts5,
																					this.lblLinearCounts4,
																					this.lblLinearCounts3,
																					this.lblLinearCounts2,
																					this.lblLinearCounts1,
																					this.btnLinearCal1,
																					this.txtLinearWeight5,
																					this.txtLinearWeight4,
																					this.txtLinearWeight3,
																					this.txtLinearWeight2,
																					this.txtLinearWeight1,
																					this.label12,
																					this.label11,
																					this.label6,
																					this.label5,
																					this.label4,
																					this.label3,
																					this.label1});
			this.pnlLinear.Location = new System.Drawing.Point(536, 328);
			this.pnlLinear.Name = "pnlLinear";
			this.pnlLinear.Size = new System.Drawing.Size(320, 224);
			this.pnlLinear.TabIndex = 13;
			this.pnlLinear.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblLinearStatus
			// 
			this.lblLinearStatus.Location = new System.Drawing.Point(8, 184);
			this.lblLinearStatus.Name = "lblLinearStatus";
			this.lblLinearStatus.Size = new System.Drawing.Size(304, 32);
			this.lblLinearStatus.TabIndex = 25;
			this.lblLinearStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnLinearCal5
			// 
			this.btnLinearCal5.Enabled = false;
			this.btnLinearCal5.Location = new System.Drawing.Point(272, 152);
			this.btnLinearCal5.Name = "btnLinearCal5";
			this.btnLinearCal5.Size = new System.Drawing.Size(40, 21);
			this.btnLinearCal5.TabIndex = 24;
			this.btnLinearCal5.Text = "Go";
			this.btnLinearCal5.Click += new System.EventHandler(this.LinearCalGo_Click);
			// 
			// btnLinearCal4
			// 
			this.btnLinearCal4.Enabled = false;
			this.btnLinearCal4.Location = new System.Drawing.Point(272, 120);
			this.btnLinearCal4.Name = "btnLinearCal4";
			this.btnLinearCal4.Size = new System.Drawing.Size(40, 21);
			this.btnLinearCal4.TabIndex = 23;
			this.btnLinearCal4.Text = "Go";
			this.btnLinearCal4.Click += new System.EventHandler(this.LinearCalGo_Click);
			// 
			// btnLinearCal3
			// 
			this.btnLinearCal3.Enabled = false;
			this.btnLinearCal3.Location = new System.Drawing.Point(272, 88);
			this.btnLinearCal3.Name = "btnLinearCal3";
			this.btnLinearCal3.Size = new System.Drawing.Size(40, 21);
			this.btnLinearCal3.TabIndex = 22;
			this.btnLinearCal3.Text = "Go";
			this.btnLinearCal3.Click += new System.EventHandler(this.LinearCalGo_Click);
			// 
			// btnLinearCal2
			// 
			this.btnLinearCal2.Enabled = false;
			this.btnLinearCal2.Location = new System.Drawing.Point(272, 56);
			this.btnLinearCal2.Name = "btnLinearCal2";
			this.btnLinearCal2.Size = new System.Drawing.Size(40, 21);
			this.btnLinearCal2.TabIndex = 21;
			this.btnLinearCal2.Text = "Go";
			this.btnLinearCal2.Click += new System.EventHandler(this.LinearCalGo_Click);
			// 
			// lblLinearCounts5
			// 
			this.lblLinearCounts5.BackColor = System.Drawing.SystemColors.Window;
			this.lblLinearCounts5.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblLinearCounts5.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblLinearCounts5.ColorRight = System.Drawing.SystemColors.Control;
			this.lblLinearCounts5.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblLinearCounts5.EnableColorBorder = true;
			this.lblLinearCounts5.EnableGradient = true;
			this.lblLinearCounts5.Location = new System.Drawing.Point(184, 152);
			this.lblLinearCounts5.Name = "lblLinearCounts5";
			this.lblLinearCounts5.Size = new System.Drawing.Size(80, 21);
			this.lblLinearCounts5.TabIndex = 20;
			this.lblLinearCounts5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLinearCounts4
			// 
			this.lblLinearCounts4.BackColor = System.Drawing.SystemColors.Window;
			this.lblLinearCounts4.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblLinearCounts4.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblLinearCounts4.ColorRight = System.Drawing.SystemColors.Control;
			this.lblLinearCounts4.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblLinearCounts4.EnableColorBorder = true;
			this.lblLinearCounts4.EnableGradient = true;
			this.lblLinearCounts4.Location = new System.Drawing.Point(184, 120);
			this.lblLinearCounts4.Name = "lblLinearCounts4";
			this.lblLinearCounts4.Size = new System.Drawing.Size(80, 21);
			this.lblLinearCounts4.TabIndex = 19;
			this.lblLinearCounts4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLinearCounts3
			// 
			this.lblLinearCounts3.BackColor = System.Drawing.SystemColors.Window;
			this.lblLinearCounts3.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblLinearCounts3.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblLinearCounts3.ColorRight = System.Drawing.SystemColors.Control;
			this.lblLinearCounts3.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblLinearCounts3.EnableColorBorder = true;
			this.lblLinearCounts3.EnableGradient = true;
			this.lblLinearCounts3.Location = new System.Drawing.Point(184, 88);
			this.lblLinearCounts3.Name = "lblLinearCounts3";
			this.lblLinearCounts3.Size = new System.Drawing.Size(80, 21);
			this.lblLinearCounts3.TabIndex = 18;
			this.lblLinearCounts3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLinearCounts2
			// 
			this.lblLinearCounts2.BackColor = System.Drawing.SystemColors.Window;
			this.lblLinearCounts2.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblLinearCounts2.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblLinearCounts2.ColorRight = System.Drawing.SystemColors.Control;
			this.lblLinearCounts2.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblLinearCounts2.EnableColorBorder = true;
			this.lblLinearCounts2.EnableGradient = true;
			this.lblLinearCounts2.Location = new System.Drawing.Point(184, 56);
			this.lblLinearCounts2.Name = "lblLinearCounts2";
			this.lblLinearCounts2.Size = new System.Drawing.Size(80, 21);
			this.lblLinearCounts2.TabIndex = 17;
			this.lblLinearCounts2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLinearCounts1
			// 
			this.lblLinearCounts1.BackColor = System.Drawing.SystemColors.Window;
			this.lblLinearCounts1.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblLinearCounts1.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblLinearCounts1.ColorRight = System.Drawing.SystemColors.Control;
			this.lblLinearCounts1.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblLinearCounts1.EnableColorBorder = true;
			this.lblLinearCounts1.EnableGradient = true;
			this.lblLinearCounts1.Location = new System.Drawing.Point(184, 24);
			this.lblLinearCounts1.Name = "lblLinearCounts1";
			this.lblLinearCounts1.Size = new System.Drawing.Size(80, 21);
			this.lblLinearCounts1.TabIndex = 16;
			this.lblLinearCounts1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnLinearCal1
			// 
			this.btnLinearCal1.Enabled = false;
			this.btnLinearCal1.Location = new System.Drawing.Point(272, 24);
			this.btnLinearCal1.Name = "btnLinearCal1";
			this.btnLinearCal1.Size = new System.Drawing.Size(40, 21);
			this.btnLinearCal1.TabIndex = 13;
			this.btnLinearCal1.Text = "Go";
			this.btnLinearCal1.Click += new System.EventHandler(this.LinearCalGo_Click);
			// 
			// txtLinearWeight5
			// 
			this.txtLinearWeight5.Location = new System.Drawing.Point(96, 152);
			this.txtLinearWeight5.Name = "txtLinearWeight5";
			this.txtLinearWeight5.Size = new System.Drawing.Size(80, 21);
			this.txtLinearWeight5.TabIndex = 11;
			this.txtLinearWeight5.Text = "";
			this.txtLinearWeight5.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
			// 
			// txtLinearWeight4
			// 
			this.txtLinearWeight4.Location = new System.Drawing.Point(96, 120);
			this.txtLinearWeight4.Name = "txtLinearWeight4";
			this.txtLinearWeight4.Size = new System.Drawing.Size(80, 21);
			this.txtLinearWeight4.TabIndex = 10;
			this.txtLinearWeight4.Text = "";
			this.txtLinearWeight4.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
			// 
			// txtLinearWeight3
			// 
			this.txtLinearWeight3.Location = new System.Drawing.Point(96, 88);
			this.txtLinearWeight3.Name = "txtLinearWeight3";
			this.txtLinearWeight3.Size = new System.Drawing.Size(80, 21);
			this.txtLinearWeight3.TabIndex = 9;
			this.txtLinearWeight3.Text = "";
			this.txtLinearWeight3.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
			// 
			// txtLinearWeight2
			// 
			this.txtLinearWeight2.Location = new System.Drawing.Point(96, 56);
			this.txtLinearWeight2.Name = "txtLinearWeight2";
			this.txtLinearWeight2.Size = new System.Drawing.Size(80, 21);
			this.txtLinearWeight2.TabIndex = 8;
			this.txtLinearWeight2.Text = "";
			this.txtLinearWeight2.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
			// 
			// txtLinearWeight1
			// 
			this.txtLinearWeight1.Location = new System.Drawing.Point(96, 24);
			this.txtLinearWeight1.Name = "txtLinearWeight1";
			this.txtLinearWeight1.Size = new System.Drawing.Size(80, 21);
			this.txtLinearWeight1.TabIndex = 7;
			this.txtLinearWeight1.Text = "";
			this.txtLinearWeight1.TextChanged += new System.EventHandler(this.LinearValue_TextChange);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(184, 8);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 16);
			this.label12.TabIndex = 6;
			this.label12.Text = "Counts";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(96, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 5;
			this.label11.Text = "Weight Value";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 154);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.TabIndex = 4;
			this.label6.Text = "Linear Point #5";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 122);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 3;
			this.label5.Text = "Linear Point #4";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 90);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Linear Point #3";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Linear Point #2";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Linear Point #1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlSummary
			// 
			this.pnlSummary.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblSummaryStatus,
																					 this.lblOldSpan,
																					 this.lblOldValue,
																					 this.lblOldZero,
																					 this.lblNewSpan,
																					 this.lblNewValue,
																					 this.lblNewZero,
																					 this.label16,
																					 this.label15,
																					 this.label14,
																					 this.label13,
																					 this.label7});
			this.pnlSummary.Location = new System.Drawing.Point(560, 384);
			this.pnlSummary.Name = "pnlSummary";
			this.pnlSummary.Size = new System.Drawing.Size(320, 224);
			this.pnlSummary.TabIndex = 14;
			this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblSummaryStatus
			// 
			this.lblSummaryStatus.Location = new System.Drawing.Point(8, 184);
			this.lblSummaryStatus.Name = "lblSummaryStatus";
			this.lblSummaryStatus.Size = new System.Drawing.Size(304, 32);
			this.lblSummaryStatus.TabIndex = 26;
			this.lblSummaryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblOldSpan
			// 
			this.lblOldSpan.BackColor = System.Drawing.SystemColors.Window;
			this.lblOldSpan.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblOldSpan.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblOldSpan.ColorRight = System.Drawing.SystemColors.Control;
			this.lblOldSpan.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblOldSpan.EnableColorBorder = true;
			this.lblOldSpan.EnableGradient = true;
			this.lblOldSpan.Location = new System.Drawing.Point(208, 136);
			this.lblOldSpan.Name = "lblOldSpan";
			this.lblOldSpan.Size = new System.Drawing.Size(88, 21);
			this.lblOldSpan.TabIndex = 22;
			this.lblOldSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOldValue
			// 
			this.lblOldValue.BackColor = System.Drawing.SystemColors.Window;
			this.lblOldValue.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblOldValue.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblOldValue.ColorRight = System.Drawing.SystemColors.Control;
			this.lblOldValue.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblOldValue.EnableColorBorder = true;
			this.lblOldValue.EnableGradient = true;
			this.lblOldValue.Location = new System.Drawing.Point(208, 96);
			this.lblOldValue.Name = "lblOldValue";
			this.lblOldValue.Size = new System.Drawing.Size(88, 21);
			this.lblOldValue.TabIndex = 21;
			this.lblOldValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOldZero
			// 
			this.lblOldZero.BackColor = System.Drawing.SystemColors.Window;
			this.lblOldZero.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblOldZero.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblOldZero.ColorRight = System.Drawing.SystemColors.Control;
			this.lblOldZero.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblOldZero.EnableColorBorder = true;
			this.lblOldZero.EnableGradient = true;
			this.lblOldZero.Location = new System.Drawing.Point(208, 56);
			this.lblOldZero.Name = "lblOldZero";
			this.lblOldZero.Size = new System.Drawing.Size(88, 21);
			this.lblOldZero.TabIndex = 20;
			this.lblOldZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNewSpan
			// 
			this.lblNewSpan.BackColor = System.Drawing.SystemColors.Window;
			this.lblNewSpan.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblNewSpan.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblNewSpan.ColorRight = System.Drawing.SystemColors.Control;
			this.lblNewSpan.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblNewSpan.EnableColorBorder = true;
			this.lblNewSpan.EnableGradient = true;
			this.lblNewSpan.Location = new System.Drawing.Point(104, 136);
			this.lblNewSpan.Name = "lblNewSpan";
			this.lblNewSpan.Size = new System.Drawing.Size(88, 21);
			this.lblNewSpan.TabIndex = 19;
			this.lblNewSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNewValue
			// 
			this.lblNewValue.BackColor = System.Drawing.SystemColors.Window;
			this.lblNewValue.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblNewValue.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblNewValue.ColorRight = System.Drawing.SystemColors.Control;
			this.lblNewValue.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblNewValue.EnableColorBorder = true;
			this.lblNewValue.EnableGradient = true;
			this.lblNewValue.Location = new System.Drawing.Point(104, 96);
			this.lblNewValue.Name = "lblNewValue";
			this.lblNewValue.Size = new System.Drawing.Size(88, 21);
			this.lblNewValue.TabIndex = 18;
			this.lblNewValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNewZero
			// 
			this.lblNewZero.BackColor = System.Drawing.SystemColors.Window;
			this.lblNewZero.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblNewZero.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblNewZero.ColorRight = System.Drawing.SystemColors.Control;
			this.lblNewZero.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblNewZero.EnableColorBorder = true;
			this.lblNewZero.EnableGradient = true;
			this.lblNewZero.Location = new System.Drawing.Point(104, 56);
			this.lblNewZero.Name = "lblNewZero";
			this.lblNewZero.Size = new System.Drawing.Size(88, 21);
			this.lblNewZero.TabIndex = 17;
			this.lblNewZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(208, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 16);
			this.label16.TabIndex = 5;
			this.label16.Text = "Current/Old";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(104, 32);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(88, 16);
			this.label15.TabIndex = 4;
			this.label15.Text = "New";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 138);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(88, 16);
			this.label14.TabIndex = 3;
			this.label14.Text = "Span Counts";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 98);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 16);
			this.label13.TabIndex = 2;
			this.label13.Text = "Value";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 58);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 16);
			this.label7.TabIndex = 1;
			this.label7.Text = "Zero Counts";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.pnlIntro.TabIndex = 15;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 72);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(304, 72);
			this.label10.TabIndex = 5;
			this.label10.Text = "This wizard will help you quickly and easily calibrate your weight indicator.";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(8, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(280, 56);
			this.label9.TabIndex = 4;
			this.label9.Text = "Welcome to the Calibration Wizard.";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 192);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(192, 16);
			this.label8.TabIndex = 3;
			this.label8.Text = "To continue, click \'Next\'.";
			// 
			// CalibrationWizardForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(912, 702);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlLinear,
																		  this.pnlSummary,
																		  this.pnlAddWeight,
																		  this.pnlTestWeightAmount,
																		  this.pnlRemoveWeight,
																		  this.pnlReZero,
																		  this.pnlMethod,
																		  this.pnlIntro,
																		  this.panel2,
																		  this.pictureBox1,
																		  this.panel1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalibrationWizardForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Calibration Wizard";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnlMethod.ResumeLayout(false);
			this.pnlTestWeightAmount.ResumeLayout(false);
			this.pnlRemoveWeight.ResumeLayout(false);
			this.pnlAddWeight.ResumeLayout(false);
			this.pnlReZero.ResumeLayout(false);
			this.pnlLinear.ResumeLayout(false);
			this.pnlSummary.ResumeLayout(false);
			this.pnlIntro.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region CONTROL HANDLERS
		/// <summary>
		/// Draws an etched separator along the top edge: a dark line on row 0 and a light one on
		/// row 1.
		/// </summary>
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, panel1.Width, 0);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, panel1.Width, 1);
		}

		private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// This handler is shared by the step panels, so sender is always a Panel.
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, ((Panel)sender).Width, 0);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, ((Panel)sender).Width, 1);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// m_haveDoneCalibration is set only by the calibration buttons. Those sit on steps
			// reached after GetCurrentCalibration has run, so m_oldCalData is populated whenever
			// this restore runs.
			if (m_haveDoneCalibration)
				RestoreOldCalibration();
			// Setting DialogResult on a form shown modally closes it and returns Cancel to the
			// caller.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Each branch picks the next step and its wanted button states. The shared SetCurrentPanel
		/// call at the end shows the panel. For example, with no chains and no linear points the
		/// route is Intro, Method, WeightValue, RemoveWeight, AddWeight, Summary.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Move forward one step.
			if (m_currentStep == WizardStep.Intro)
			{
				m_currentStep = WizardStep.Method;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Method)
			{
				m_currentStep = WizardStep.WeightValue;
				// Here Next follows only whether text is present. The range check runs in
				// txtTestWeight_TextChanged as the user types.
				m_canMoveForward = txtTestWeight.Text.Length > 0;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.WeightValue)
			{
				m_currentStep = WizardStep.RemoveWeight;
				// Next stays disabled here until DoZeroCalibration succeeds. A failed zero can be
				// retried, because the calibrate button stays enabled.
				m_canMoveForward = false;
				m_canMoveBackward = true;
				if (!m_haveDoneCalibration)
					GetCurrentCalibration();
			}
			else if (m_currentStep == WizardStep.RemoveWeight)
			{
				m_currentStep = WizardStep.AddWeight;
				// Next waits for a successful span calibration.
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.AddWeight)
			{
				// With chains or hooks, the re-zero step always comes before linearization and the
				// summary.
				if (m_usingChains)
				{
					m_currentStep = WizardStep.ReZero;
					// Next waits for a successful re-zero.
					m_canMoveForward = false;
					m_canMoveBackward = true;
				}
				else if (m_doingLinear)
				{
					m_currentStep = WizardStep.Linear;
					// Next is enabled at once because capturing linear points is optional.
					m_canMoveForward = true;
					m_canMoveBackward = true;
				}
				else
				{
					m_currentStep = WizardStep.Summary;
					m_canMoveForward = false;
					m_canMoveBackward = true;
				}
			}
			else if (m_currentStep == WizardStep.ReZero)
			{
				if (m_doingLinear)
				{
					m_currentStep = WizardStep.Linear;
					m_canMoveForward = true;
					m_canMoveBackward = true;
				}
				else
				{
					m_currentStep = WizardStep.Summary;
					m_canMoveForward = false;
					m_canMoveBackward = true;
				}
			}
			else if (m_currentStep == WizardStep.Linear)
			{
				m_currentStep = WizardStep.Summary;
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
			else
			{
				// Done with the wizard.
				WriteScaleSettings();
				// Reached only from the summary, after WriteScaleSettings has returned. This path
				// returns before SetCurrentPanel, so the panels are left as they are while the
				// form closes.
				this.DialogResult = DialogResult.OK;
				return;
			}

			SetCurrentPanel();
		}

		/// <summary>
		/// Back mirrors the Next routing. For example, with chains and linear points, Summary goes
		/// to Linear, then ReZero, then AddWeight.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// Move backward one step.
			if (m_currentStep == WizardStep.Intro)
			{
				// Back is disabled at the intro, so this branch only keeps the step where it is.
				m_currentStep = WizardStep.Intro;
				m_canMoveForward = true;
				m_canMoveBackward = false;
			}
			else if (m_currentStep == WizardStep.Method)
			{
				m_currentStep = WizardStep.Intro;
				m_canMoveForward = true;
				m_canMoveBackward = false;
			}
			else if (m_currentStep == WizardStep.WeightValue)
			{
				m_currentStep = WizardStep.Method;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.RemoveWeight)
			{
				m_currentStep = WizardStep.WeightValue;
				// Next is enabled without checking the text again. The value was already accepted
				// when the step was last left.
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.AddWeight)
			{
				m_currentStep = WizardStep.RemoveWeight;
				// On the way back Next is enabled, since the step being returned to has already
				// been passed once.
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.ReZero)
			{
				m_currentStep = WizardStep.AddWeight;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Linear)
			{
				if (m_usingChains)
					m_currentStep = WizardStep.ReZero;
				else
					m_currentStep = WizardStep.AddWeight;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else
			{
				// Back from the summary retraces the forward path: linear first if chosen, else
				// re-zero if chains are used, else add weight.
				if (m_doingLinear)
					m_currentStep = WizardStep.Linear;
				else if (m_usingChains)
					m_currentStep = WizardStep.ReZero;
				else
					m_currentStep = WizardStep.AddWeight;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}

			SetCurrentPanel();
		}

		private void optLinearCal_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the flag changes here. The route it affects is read on the next Next or Back
			// press.
			m_doingLinear = optLinearCal.Checked;
		}

		private void chkUsingChains_CheckedChanged(object sender, System.EventArgs e)
		{
			m_usingChains = chkUsingChains.Checked;
		}

		/// <summary>
		/// Runs on every keystroke in the test weight box and decides whether Next may leave the
		/// weight value step.
		/// </summary>
		private void txtTestWeight_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The flag is cleared first, so every path except the accepted one leaves Next
				// disabled.
				m_canMoveForward = false;
				// int.Parse here takes only an optional sign and digits with surrounding spaces.
				// So "1000" is accepted, while "1,000" or "12.5" throws and lands in the catch.
				int testWeight = int.Parse(txtTestWeight.Text, CultureInfo.CurrentCulture);
				// The accepted range is 1 to 99,999,999. Empty, non-numeric or out-of-int-range
				// text makes int.Parse throw and is handled by the catch, leaving Next disabled.
				if (testWeight <= 0)
				{
					txtTestWeight.SelectAll();
					errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
				}
				else if (testWeight > 99999999)
				{
					txtTestWeight.SelectAll();
					errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
				}
				else
				{
					// An empty message clears the error icon shown beside the box.
					errorProvider1.SetError(txtTestWeight, "");
					m_canMoveForward = true;
				}
			}
			catch
			{
				txtTestWeight.SelectAll();
				errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
			}

			// Applies the new m_canMoveForward to the buttons immediately, while the step stays
			// the same.
			SetButtonStates();
		}

		#region Calibration
		private void btnCalZero_Click(object sender, System.EventArgs e)
		{
			// The flag is set before the command is sent, so even a failed or partial calibration
			// makes Cancel restore the old values.
			m_haveDoneCalibration = true;
			DoZeroCalibration();
			SetButtonStates();
		}

		private void btnCalSpan_Click(object sender, System.EventArgs e)
		{
			m_haveDoneCalibration = true;
			DoSpanCalibration();
			SetButtonStates();
		}

		private void btnReZero_Click(object sender, System.EventArgs e)
		{
			m_haveDoneCalibration = true;
			DoReZeroCalibration();
			SetButtonStates();
		}

		/// <summary>
		/// One handler serves all five Go buttons. The sender's identity picks the linear point,
		/// and the weight is sent exactly as typed.
		/// </summary>
		private void LinearCalGo_Click(object sender, System.EventArgs e)
		{
			m_haveDoneCalibration = true;
			Button HitButton = (Button)sender;
			
			// The status text is cleared again at the end of the handler, whatever the outcome, so
			// only the counts label keeps the result.
			lblLinearStatus.Text = "Calibrating Linear Point...";
			// The button is disabled for the duration of the exchange and re-enabled afterwards,
			// whether the exchange succeeded or not.
			HitButton.Enabled = false;
			// Any sender other than buttons 1 to 4 falls through to point 5.
			if (HitButton == btnLinearCal1)
			{
				// The point's weight is written first, then the capture command. The && keeps the
				// capture from being sent when the weight write fails, and counts are read back
				// only after both succeed. Points 2 to 5 repeat this with their own number.
				if (m_IndicatorComm.SendCommand("SC.WLIN.V1" + m_scaleData.CommandSuffix + "=" + txtLinearWeight1.Text)
					&& m_IndicatorComm.SendCommand("SC.WLIN.C1" + m_scaleData.CommandSuffix))
					lblLinearCounts1.Text = m_IndicatorComm.GetData("SC.WLIN.F1" + m_scaleData.CommandSuffix, true, true);
				else
					lblLinearCounts1.Text = "Error";
			}
			else if (HitButton == btnLinearCal2)
			{
				if (m_IndicatorComm.SendCommand("SC.WLIN.V2" + m_scaleData.CommandSuffix + "=" + txtLinearWeight2.Text)
					&& m_IndicatorComm.SendCommand("SC.WLIN.C2" + m_scaleData.CommandSuffix))
					lblLinearCounts2.Text = m_IndicatorComm.GetData("SC.WLIN.F2" + m_scaleData.CommandSuffix, true, true);
				else
					lblLinearCounts2.Text = "Error";
			}
			else if (HitButton == btnLinearCal3)
			{
				if (m_IndicatorComm.SendCommand("SC.WLIN.V3" + m_scaleData.CommandSuffix + "=" + txtLinearWeight3.Text)
					&& m_IndicatorComm.SendCommand("SC.WLIN.C3" + m_scaleData.CommandSuffix))
					lblLinearCounts3.Text = m_IndicatorComm.GetData("SC.WLIN.F3" + m_scaleData.CommandSuffix, true, true);
				else
					lblLinearCounts3.Text = "Error";
			}
			else if (HitButton == btnLinearCal4)
			{
				if (m_IndicatorComm.SendCommand("SC.WLIN.V4" + m_scaleData.CommandSuffix + "=" + txtLinearWeight4.Text)
					&& m_IndicatorComm.SendCommand("SC.WLIN.C4" + m_scaleData.CommandSuffix))
					lblLinearCounts4.Text = m_IndicatorComm.GetData("SC.WLIN.F4" + m_scaleData.CommandSuffix, true, true);
				else
					lblLinearCounts4.Text = "Error";
			}
			else
			{
				if (m_IndicatorComm.SendCommand("SC.WLIN.V5" + m_scaleData.CommandSuffix + "=" + txtLinearWeight5.Text)
					&& m_IndicatorComm.SendCommand("SC.WLIN.C5" + m_scaleData.CommandSuffix))
					lblLinearCounts5.Text = m_IndicatorComm.GetData("SC.WLIN.F5" + m_scaleData.CommandSuffix, true, true);
				else
					lblLinearCounts5.Text = "Error";
			}
			HitButton.Enabled = true;
			lblLinearStatus.Text = "";
		}

		/// <summary>
		/// Keeps each Go button in step with the text of its own weight box. All five boxes share
		/// this handler.
		/// </summary>
		private void LinearValue_TextChange(object sender, System.EventArgs e)
		{
			TextBox txtCtrl = (TextBox)sender;
			Button btnCtrl = null;
			if (txtCtrl == txtLinearWeight1)
				btnCtrl = btnLinearCal1;
			else if (txtCtrl == txtLinearWeight2)
				btnCtrl = btnLinearCal2;
			else if (txtCtrl == txtLinearWeight3)
				btnCtrl = btnLinearCal3;
			else if (txtCtrl == txtLinearWeight4)
				btnCtrl = btnLinearCal4;
			else
				btnCtrl = btnLinearCal5;

			// The button is disabled before any check, so only a value in range turns it back on.
			btnCtrl.Enabled = false;
			try
			{
				if (txtCtrl.Text.Length > 0)
				{
					// A Go button is enabled only for a whole number from 1 up to the test weight.
					// Empty text leaves the button disabled. Non-numeric text, or an unparsable
					// test weight, lands in the catch. Example: with a test weight of 1000, 500
					// enables the button and 1500 does not.
					int weightValue = int.Parse(txtCtrl.Text, CultureInfo.CurrentCulture);
					if (weightValue <= 0)
						txtCtrl.SelectAll();
					else if (weightValue > int.Parse(txtTestWeight.Text, CultureInfo.CurrentCulture))
						txtTestWeight.SelectAll();
					else
						btnCtrl.Enabled = true;
				}
			}
			catch
			{
				txtCtrl.SelectAll();
			}
		}
		#endregion
		#endregion
	
		#region WIZARD MANIPULATION
		/// <summary>
		/// The outcome sets m_canMoveForward, which is the only way Next becomes enabled on the
		/// remove-weight step.
		/// </summary>
		private void DoZeroCalibration()
		{
			lblZeroCalStatus.Text = "Calibrating Zero...";

			if (!m_IndicatorComm.SendCommand("SC.WZERO" + m_scaleData.CommandSuffix))
			{
				lblZeroCalStatus.Text = "Calibration Error.";
				m_canMoveForward = false;
				SetButtonStates();
			}
			else
			{
				lblZeroCalStatus.Text = "Zero Calibration Complete.";
				m_canMoveForward = true;
				SetButtonStates();
			}
		}

		/// <summary>
		/// The test weight text was range-checked on the weight value step. That panel is disabled
		/// while this step shows, so the text cannot have changed since.
		/// </summary>
		private void DoSpanCalibration()
		{
			lblSpanStatus.Text = "Calibrating Span...";
			// The test weight must reach the indicator before the span command, so the span is
			// taken against the entered value. If the weight write fails, the span command is not
			// sent.
			if (!m_IndicatorComm.SendCommand("SC.WVAL" + m_scaleData.CommandSuffix + "=" + txtTestWeight.Text))
			{
				lblSpanStatus.Text = "Calibration Error.";
				m_canMoveForward = false;
				SetButtonStates();
			}
			else if (!m_IndicatorComm.SendCommand("SC.WSPAN" + m_scaleData.CommandSuffix))
			{
				lblSpanStatus.Text = "Calibration Error.";
				m_canMoveForward = false;
				SetButtonStates();
			}
			else
			{
				lblSpanStatus.Text = "Span Calibration Complete.";
				m_canMoveForward = true;
				SetButtonStates();
			}
		}

		/// <summary>
		/// Same pattern as the zero calibration, using the re-zero command and its own status
		/// label.
		/// </summary>
		private void DoReZeroCalibration()
		{
			lblRezeroStatus.Text = "Re-Zeroing...";

			if (!m_IndicatorComm.SendCommand("SC.REZERO" + m_scaleData.CommandSuffix))
			{
				lblRezeroStatus.Text = "Re-Zero Error.";
				m_canMoveForward = false;
				SetButtonStates();
			}
			else
			{
				lblRezeroStatus.Text = "Re-Zeroing Complete.";
				m_canMoveForward = true;
				SetButtonStates();
			}
		}

		/// <summary>
		/// Get the current calibration
		/// </summary>
		private void GetCurrentCalibration()
		{
			lblTestWeightStatus.Text = "Getting Current Calibration...";
			try
			{
				// Buttons are disabled for the duration of the reads. The finally restores them
				// from the current state even if a read throws.
				btnNext.Enabled = false;
				btnBack.Enabled = false;
				// Cancel is also disabled, so a restore cannot start halfway through a read.
				btnCancel.Enabled = false;

				// New objects are built on each call, so a snapshot is always replaced as a whole
				// and never mixes two passes.
				m_oldLinearCalData = new LinearCalData();
				m_oldCalData = new CalibrationData();
				m_oldCalData.ZeroCounts = m_IndicatorComm.GetData("SC.LC.CD" + m_scaleData.CommandSuffix, true, true);
				m_oldCalData.SpanCounts = m_IndicatorComm.GetData("SC.LC.CW" + m_scaleData.CommandSuffix, true, true);
				m_oldCalData.ZeroReference = m_IndicatorComm.GetData("SC.LC.CZ" + m_scaleData.CommandSuffix, true, true);
				m_oldCalData.WeightValue = m_IndicatorComm.GetData("SC.WVAL" + m_scaleData.CommandSuffix, true, true);
				// When linear is not supported, the linear arrays stay as empty strings, and
				// restore and save skip them as well.
				if (m_indicatorSupportsLinear)
				{
					m_oldLinearCalData.Counts[0] = m_IndicatorComm.GetData("SC.WLIN.F1" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Counts[1] = m_IndicatorComm.GetData("SC.WLIN.F2" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Counts[2] = m_IndicatorComm.GetData("SC.WLIN.F3" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Counts[3] = m_IndicatorComm.GetData("SC.WLIN.F4" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Counts[4] = m_IndicatorComm.GetData("SC.WLIN.F5" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Weight[0] = m_IndicatorComm.GetData("SC.WLIN.V1" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Weight[1] = m_IndicatorComm.GetData("SC.WLIN.V2" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Weight[2] = m_IndicatorComm.GetData("SC.WLIN.V3" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Weight[3] = m_IndicatorComm.GetData("SC.WLIN.V4" + m_scaleData.CommandSuffix, true, true);
					m_oldLinearCalData.Weight[4] = m_IndicatorComm.GetData("SC.WLIN.V5" + m_scaleData.CommandSuffix, true, true);
				}
				// The status text is cleared only when every read returns normally.
				lblTestWeightStatus.Text = "";
			}
			finally
			{				
				SetButtonStates();
			}
		}

		/// <summary>
		/// Makes the same reads as GetCurrentCalibration, but into the new snapshot. It runs each
		/// time the summary is entered, so it reflects every command sent so far, including repeat
		/// passes.
		/// </summary>
		private void GetNewCalibration()
		{
			lblSummaryStatus.Text = "Getting New Calibration...";
			try
			{
				btnNext.Enabled = false;
				btnBack.Enabled = false;
				btnCancel.Enabled = false;

				m_newLinearCalData = new LinearCalData();
				m_newCalData = new CalibrationData();
				m_newCalData.ZeroCounts = m_IndicatorComm.GetData("SC.LC.CD" + m_scaleData.CommandSuffix, true, true);
				m_newCalData.SpanCounts = m_IndicatorComm.GetData("SC.LC.CW" + m_scaleData.CommandSuffix, true, true);
				m_newCalData.ZeroReference = m_IndicatorComm.GetData("SC.LC.CZ" + m_scaleData.CommandSuffix, true, true);
				m_newCalData.WeightValue = m_IndicatorComm.GetData("SC.WVAL" + m_scaleData.CommandSuffix, true, true);
				if (m_indicatorSupportsLinear)
				{
					m_newLinearCalData.Counts[0] = m_IndicatorComm.GetData("SC.WLIN.F1" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Counts[1] = m_IndicatorComm.GetData("SC.WLIN.F2" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Counts[2] = m_IndicatorComm.GetData("SC.WLIN.F3" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Counts[3] = m_IndicatorComm.GetData("SC.WLIN.F4" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Counts[4] = m_IndicatorComm.GetData("SC.WLIN.F5" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Weight[0] = m_IndicatorComm.GetData("SC.WLIN.V1" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Weight[1] = m_IndicatorComm.GetData("SC.WLIN.V2" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Weight[2] = m_IndicatorComm.GetData("SC.WLIN.V3" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Weight[3] = m_IndicatorComm.GetData("SC.WLIN.V4" + m_scaleData.CommandSuffix, true, true);
					m_newLinearCalData.Weight[4] = m_IndicatorComm.GetData("SC.WLIN.V5" + m_scaleData.CommandSuffix, true, true);
				}
				lblSummaryStatus.Text = "";
			}
			finally
			{
				SetButtonStates();
			}
		}

		private void PlacePanels()
		{
			// The point matches the picture box width (160) and the caption bar height (40), which
			// is the top-left corner of the free area.
			Point ptPanelLocation = new Point(160, 40);
			// The designer positions are scattered across the large design surface. Every panel is
			// moved to the same spot.
			pnlIntro.Location = ptPanelLocation;
			pnlMethod.Location = ptPanelLocation;
			pnlTestWeightAmount.Location = ptPanelLocation;
			pnlRemoveWeight.Location = ptPanelLocation;
			pnlAddWeight.Location = ptPanelLocation;
			pnlReZero.Location = ptPanelLocation;
			pnlLinear.Location = ptPanelLocation;
			pnlSummary.Location = ptPanelLocation;
		}

		/// <summary>
		/// Writes the old values back in a fixed order: test weight, zero counts, span counts, zero
		/// reference, then linear counts 1 to 5, then linear weights 1 to 5.
		/// </summary>
		private void RestoreOldCalibration()
		{
			// Every step's status label is set because Cancel can be pressed from any panel, and
			// only the front one is visible.
			lblSummaryStatus.Text = "Restoring Old Calibration Data...";
			lblLinearStatus.Text = "Restoring Old Calibration Data...";
			lblRezeroStatus.Text = "Restoring Old Calibration Data...";
			lblSpanStatus.Text = "Restoring Old Calibration Data...";
			lblTestWeightStatus.Text = "Restoring Old Calibration Data...";
			lblZeroCalStatus.Text = "Restoring Old Calibration Data...";
			try
			{
				// Each write is checked in turn, and the first failure jumps to the catch. Values
				// after it are not sent, and one message covers the whole restore.
				if (!m_IndicatorComm.SendCommand("SC.WVAL" + m_scaleData.CommandSuffix + "=" + m_oldCalData.WeightValue))
					throw new Exception();
				if (!m_IndicatorComm.SendCommand("SC.LC.CD" + m_scaleData.CommandSuffix + "=" + m_oldCalData.ZeroCounts))
					throw new Exception();
				if (!m_IndicatorComm.SendCommand("SC.LC.CW" + m_scaleData.CommandSuffix + "=" + m_oldCalData.SpanCounts))
					throw new Exception();
				if (!m_IndicatorComm.SendCommand("SC.LC.CZ" + m_scaleData.CommandSuffix + "=" + m_oldCalData.ZeroReference))
					throw new Exception();
				if (m_indicatorSupportsLinear)
				{
					if (!m_IndicatorComm.SendCommand("SC.WLIN.F1" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Counts[0]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.F2" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Counts[1]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.F3" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Counts[2]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.F4" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Counts[3]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.F5" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Counts[4]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.V1" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Weight[0]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.V2" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Weight[1]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.V3" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Weight[2]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.V4" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Weight[3]))
							throw new Exception();
					if (!m_IndicatorComm.SendCommand("SC.WLIN.V5" + m_scaleData.CommandSuffix + "=" + m_oldLinearCalData.Weight[4]))
							throw new Exception();
				}
			}
			catch
			{
				// The message box blocks until dismissed, and the status labels below are cleared
				// only after that.
				MessageBox.Show("Unable to restore the old calibration values.");
			}
			// Labels are cleared on both the success and failure paths.
			lblSummaryStatus.Text = "";
			lblLinearStatus.Text = "";
			lblRezeroStatus.Text = "";
			lblSpanStatus.Text = "";
			lblTestWeightStatus.Text = "";
			lblZeroCalStatus.Text = "";
		}

		private void SetCurrentPanel()
		{
			// Cleared first so that only the summary branch can set it.
			m_atFinish = false;
			Panel pnl;
			if (m_currentStep == WizardStep.Intro)
			{
				pnl = pnlIntro;
				lblStepCaption.Text = "";
			}
			else if (m_currentStep == WizardStep.Method)
			{
				pnl = pnlMethod;
				// Follows the linear support flag, which the constructor sets to true.
				if (m_indicatorSupportsLinear)
					optLinearCal.Enabled = true;
				else
					optLinearCal.Enabled = false;
				lblStepCaption.Text = "Select the desired calibration method.";
			}
			else if (m_currentStep == WizardStep.WeightValue)
			{
				pnl = pnlTestWeightAmount;
				lblStepCaption.Text = "Enter the Test Weight Value and select if Chains or Hooks will be used to hang weights from the scale.";
			}
			else if (m_currentStep == WizardStep.RemoveWeight)
			{
				pnl = pnlRemoveWeight;
				lblStepCaption.Text = "Remove all weight from the scale. If you are using chains or hook, they should be placed on the scale.";
				// Only this step clears its status label on entry. The other steps keep their last
				// message when revisited.
				lblZeroCalStatus.Text = "";
			}
			else if (m_currentStep == WizardStep.AddWeight)
			{
				pnl = pnlAddWeight;
				lblStepCaption.Text = "Add your test weights to the scale.";
			}
			else if (m_currentStep == WizardStep.ReZero)
			{
				pnl = pnlReZero;
				lblStepCaption.Text = "Remove all weight from the scale, including chains and hooks.";
			}
			else if (m_currentStep == WizardStep.Linear)
			{
				pnl = pnlLinear;
				lblStepCaption.Text = "Enter the test weights for linear calibration. The weights must be accending, higher than zero and less than the span weight.";
			}
			else
			{
				pnl = pnlSummary;
				lblStepCaption.Text = "Review the new calibration values and click \'Finish\' to close the wizard and save the changes. Click \'Cancel\' to restore the old calibration values.";
				m_atFinish = true;
			}
			// All panels share one location and overlap. Every panel is disabled, and only the
			// current one is enabled and brought to the front, so tabbing and mnemonics cannot
			// reach controls on hidden panels.
			pnlIntro.Enabled = false;
			pnlMethod.Enabled = false;
			pnlTestWeightAmount.Enabled = false;
			pnlRemoveWeight.Enabled = false;
			pnlAddWeight.Enabled = false;
			pnlReZero.Enabled = false;
			pnlLinear.Enabled = false;
			pnlSummary.Enabled = false;
			pnl.Enabled = true;
			pnl.BringToFront();
			// Applies the flags chosen by Next or Back to the buttons.
			SetButtonStates();
			// New values are read every time the summary is entered. This happens after the
			// buttons are set, because GetNewCalibration disables them while reading and restores
			// them in its finally.
			if (m_atFinish)
			{
				GetNewCalibration();
				ShowSummary();
			}
		}

		/// <summary>
		/// Maps the navigation flags onto the buttons. It also runs after every calibration and
		/// from the read methods' finally blocks, to undo the disabling done during reads.
		/// </summary>
		private void SetButtonStates()
		{
			if (!m_atFinish)
			{
				// The text is reset on every call because the same button shows Finish on the
				// summary. Going Back from the summary turns it into Next again.
				btnNext.Text = "&Next >";
				btnNext.Enabled = m_canMoveForward;
				btnBack.Enabled = m_canMoveBackward;
				btnCancel.Enabled = true;
			}
			else
			{
				// At the summary m_canMoveForward is false, but Finish is always enabled
				// regardless.
				btnNext.Text = "&Finish";
				btnNext.Enabled = true;
				btnBack.Enabled = m_canMoveBackward;
				btnCancel.Enabled = true;
			}
		}

		/// <summary>
		/// Both snapshots exist here. Reaching the summary requires passing the remove-weight step,
		/// which takes the old snapshot, and SetCurrentPanel reads the new one just before this
		/// call.
		/// </summary>
		private void ShowSummary()
		{
			// Only zero counts, test weight and span counts are shown. The zero reference and
			// linear points are saved but not displayed.
			lblNewZero.Text = m_newCalData.ZeroCounts;
			lblNewValue.Text = m_newCalData.WeightValue;
			lblNewSpan.Text = m_newCalData.SpanCounts;

			lblOldZero.Text = m_oldCalData.ZeroCounts;
			lblOldValue.Text = m_oldCalData.WeightValue;
			lblOldSpan.Text = m_oldCalData.SpanCounts;
		}

		/// <summary>
		/// Stores the new values only in m_scaleData. Nothing is sent to the indicator here, since
		/// it already holds them.
		/// </summary>
		private void WriteScaleSettings()
		{
			// Core values are stored as the strings read from the indicator.
			m_scaleData["SC.WVAL"].Value = m_newCalData.WeightValue;
			m_scaleData["SC.LC.CD"].Value = m_newCalData.ZeroCounts;
			m_scaleData["SC.LC.CW"].Value = m_newCalData.SpanCounts;
			m_scaleData["SC.LC.CZ"].Value = m_newCalData.ZeroReference;
			if (m_indicatorSupportsLinear)
			{
				// Linear values are parsed with the invariant culture, weights as double and
				// counts as int. A parse failure throws out of the Finish click before
				// DialogResult is set.
				m_scaleData["SC.WLIN.V1"].Value = double.Parse(m_newLinearCalData.Weight[0], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.V2"].Value = double.Parse(m_newLinearCalData.Weight[1], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.V3"].Value = double.Parse(m_newLinearCalData.Weight[2], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.V4"].Value = double.Parse(m_newLinearCalData.Weight[3], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.V5"].Value = double.Parse(m_newLinearCalData.Weight[4], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.F1"].Value = int.Parse(m_newLinearCalData.Counts[0], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.F2"].Value = int.Parse(m_newLinearCalData.Counts[1], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.F3"].Value = int.Parse(m_newLinearCalData.Counts[2], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.F4"].Value = int.Parse(m_newLinearCalData.Counts[3], CultureInfo.InvariantCulture);
				m_scaleData["SC.WLIN.F5"].Value = int.Parse(m_newLinearCalData.Counts[4], CultureInfo.InvariantCulture);
			}
		}
		#endregion
	}
}
