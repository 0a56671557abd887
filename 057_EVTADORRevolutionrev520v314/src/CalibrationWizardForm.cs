// From 068_EVTADORRevolutionrev420v313/src/CalibrationWizardForm.cs, namespace renamed.
namespace EVTADOR.Revolution.rev520.v314
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Globalization;
	using EVTADOR.Revolution.Interfaces;

	/// <summary>
	/// A modal wizard that calibrates a weight indicator through IIndicatorComm and records the
	/// result in the supplied ScalesData settings. It snapshots the indicator's current values
	/// before the first capture and sends zero, span, optional re-zero and optional linear-point
	/// commands. It re-reads the values for a summary, and on Finish copies them into the settings;
	/// on Cancel after any capture it writes the snapshot back. Navigation works like a state
	/// machine: btnNext_Click and btnBack_Click choose the next WizardStep and set the two move
	/// flags, then SetCurrentPanel shows the matching panel and SetButtonStates applies the flags
	/// to the buttons.
	/// </summary>
	public class CalibrationWizardForm : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Changed only by the constructor and the Next and Back handlers. SetCurrentPanel reads it
		/// to pick the visible panel.
		/// </summary>
		private WizardStep m_currentStep;
		/// <summary>
		/// SetButtonStates copies this into Next's Enabled on every step but Summary. It starts
		/// true so Next works on the Intro step.
		/// </summary>
		private bool m_canMoveForward = true;
		/// <summary>
		/// Starts false so Back is disabled on the Intro step.
		/// </summary>
		private bool m_canMoveBackward;
		/// <summary>
		/// True only while the Summary panel is shown. SetCurrentPanel sets it, and SetButtonStates
		/// uses it to turn Next into Finish.
		/// </summary>
		private bool m_atFinish;
		/// <summary>
		/// Set by every capture button and never cleared. It decides whether Cancel restores the
		/// snapshot, and it stops GetCurrentCalibration from replacing the snapshot once the
		/// indicator has been changed.
		/// </summary>
		private bool m_haveDoneCalibration;
		/// <summary>
		/// Fixed in the constructor. It decides whether linear values are read, restored and
		/// written, and whether the linear option can be chosen.
		/// </summary>
		private bool m_indicatorSupportsLinear;
		/// <summary>
		/// Follows optLinearCal. It puts the Linear step into the forward and back paths.
		/// </summary>
		private bool m_doingLinear;
		/// <summary>
		/// Follows chkUsingChains. It puts the ReZero step into the forward and back paths.
		/// </summary>
		private bool m_usingChains;
		
		/// <summary>
		/// Snapshot taken before any capture command. It is the source for the Cancel restore and
		/// for the Old column on the summary.
		/// </summary>
		private CalibrationData m_oldCalData;
		/// <summary>
		/// Replaced by GetNewCalibration each time Summary is entered. It is shown there and copied
		/// into the settings on Finish.
		/// </summary>
		private CalibrationData m_newCalData;
		/// <summary>
		/// Stays all empty strings when the indicator has no linear support, and is restored only
		/// when it does.
		/// </summary>
		private LinearCalData m_oldLinearCalData;
		/// <summary>
		/// Re-read together with m_newCalData and written to the settings on Finish when linear is
		/// supported.
		/// </summary>
		private LinearCalData m_newLinearCalData;
	
		private IIndicatorComm m_IndicatorComm;
		private ScalesData m_scaleData;

		/// <summary>
		/// Steps in their forward order. Summary is the final else branch in SetCurrentPanel,
		/// btnNext_Click and btnBack_Click, so any step added here falls into the Summary case
		/// unless it is added to all three.
		/// </summary>
		private enum WizardStep
		{
			Intro,
			Method,
			WeightValue,
			RemoveWeight,
			AddWeight,
			ReZero,
			Linear,
			Summary
		};
		
		/// <summary>
		/// Values are kept as the text the indicator returns and are sent back unchanged on
		/// restore.
		/// </summary>
		private class CalibrationData
		{
			public string ZeroCounts = "";
			public string WeightValue = "";
			public string SpanCounts = "";
		}

		/// <summary>
		/// Index 0 to 4 holds linear point 1 to 5. Unread points stay as empty strings.
		/// </summary>
		private class LinearCalData
		{
			/// <summary>
			/// Both arrays always have length 5, so indices 0 to 4 match the WLIN.W1 to W5 and
			/// WLIN.V1 to V5 commands.
			/// </summary>
			public string[] Counts = new string[5]{"", "", "", "", ""};
			public string[] Weight = new string[5]{"", "", "", "", ""};
		}

		#region "Windows Designer Generated Controls"

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private EVTADOR.Windows.Forms.ThemedButton btnCancel;
		private EVTADOR.Windows.Forms.ThemedButton btnBack;
		private EVTADOR.Windows.Forms.ThemedButton btnNext;
		private System.Windows.Forms.Panel panel2;
		private EVTADOR.Windows.Forms.ThemedLabel lblStepCaption;
		private System.Windows.Forms.Panel pnlMethod;
		private System.Windows.Forms.Panel pnlTestWeightAmount;
		private System.Windows.Forms.Panel pnlRemoveWeight;
		private System.Windows.Forms.Panel pnlAddWeight;
		private System.Windows.Forms.Panel pnlReZero;
		private System.Windows.Forms.Panel pnlLinear;
		private System.Windows.Forms.Panel pnlSummary;
		private EVTADOR.Windows.Forms.ThemedLabel label2;
		private System.Windows.Forms.Panel pnlIntro;
		private EVTADOR.Windows.Forms.ThemedLabel label8;
		private EVTADOR.Windows.Forms.ThemedLabel label9;
		private EVTADOR.Windows.Forms.ThemedLabel label10;
		private EVTADOR.Windows.Forms.ThemedRadioButton optStandardCal;
		private EVTADOR.Windows.Forms.ThemedRadioButton optLinearCal;
		private System.Windows.Forms.TextBox txtTestWeight;
		private EVTADOR.Windows.Forms.ThemedCheckBox chkUsingChains;
		private EVTADOR.Windows.Forms.ThemedButton btnCalZero;
		private EVTADOR.Windows.Forms.ThemedButton btnCalSpan;
		private EVTADOR.Windows.Forms.ThemedButton btnReZero;
		private EVTADOR.Windows.Forms.ThemedLabel label1;
		private EVTADOR.Windows.Forms.ThemedLabel label3;
		private EVTADOR.Windows.Forms.ThemedLabel label4;
		private EVTADOR.Windows.Forms.ThemedLabel label5;
		private EVTADOR.Windows.Forms.ThemedLabel label6;
		private EVTADOR.Windows.Forms.ThemedLabel label11;
		private EVTADOR.Windows.Forms.ThemedLabel label12;
		/// <summary>
		/// The five linear rows are matched by reference in LinearValue_TextChange and
		/// LinearCalGo_Click. A row that is renamed or added must be changed in both if/else
		/// chains.
		/// </summary>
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
		private EVTADOR.Windows.Forms.ThemedButton btnLinearCal1;
		private EVTADOR.Windows.Forms.ThemedButton btnLinearCal2;
		private EVTADOR.Windows.Forms.ThemedButton btnLinearCal3;
		private EVTADOR.Windows.Forms.ThemedButton btnLinearCal4;
		private EVTADOR.Windows.Forms.ThemedButton btnLinearCal5;
		private EVTADOR.Windows.Forms.ThemedLabel label7;
		private EVTADOR.Windows.Forms.ThemedLabel label13;
		private EVTADOR.Windows.Forms.ThemedLabel label14;
		private EVTADOR.Windows.Forms.ThemedLabel label15;
		private EVTADOR.Windows.Forms.ThemedLabel label16;
		/// <summary>
		/// Each step's status label is written by its capture method and overwritten, then cleared,
		/// by RestoreOldCalibration.
		/// </summary>
		private EVTADOR.Windows.Forms.ThemedLabel lblZeroCalStatus;
		private EVTADOR.Revolution.Library.GradientLabel lblOldSpan;
		private EVTADOR.Revolution.Library.GradientLabel lblOldValue;
		private EVTADOR.Revolution.Library.GradientLabel lblOldZero;
		private EVTADOR.Revolution.Library.GradientLabel lblNewSpan;
		private EVTADOR.Revolution.Library.GradientLabel lblNewValue;
		private EVTADOR.Revolution.Library.GradientLabel lblNewZero;
		private EVTADOR.Windows.Forms.ThemedLabel lblTestWeightStatus;
		private EVTADOR.Windows.Forms.ThemedLabel lblRezeroStatus;
		private EVTADOR.Windows.Forms.ThemedLabel lblSpanStatus;
		private EVTADOR.Windows.Forms.ThemedLabel lblLinearStatus;
		private EVTADOR.Windows.Forms.ThemedLabel lblSummaryStatus;
		/// <summary>
		/// Shows the invalid-value message next to txtTestWeight. It is cleared only when a value
		/// in range is typed.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.ComponentModel.Container components = null;
		#endregion //"Windows Designer Generated Controls"
	
		#region "Constructors/Destructors"
		/// <summary>
		/// Requires scaleData and its Calibration to be non-null, because both are dereferenced
		/// here. InitializeComponent must run first because every later line uses the controls it
		/// creates.
		/// </summary>
		public CalibrationWizardForm(IIndicatorComm IndicatorComm, ScalesData scaleData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_IndicatorComm = IndicatorComm;
			m_scaleData = scaleData;

			// determine if the indicator selected supports linear calibration
			if (scaleData.Calibration.GetType().GetInterface("ILinearCalibration") != null)
				m_indicatorSupportsLinear = true;
			else
				m_indicatorSupportsLinear = false;

			// This shrinks the form from its designer size to the wizard size after layout. The
			// side picture and the button bar are docked, so they follow the new size.
			this.Size = new Size(485,336);
			// Stacks every step panel at one spot before the first panel is shown.
			PlacePanels();

			// starting step
			m_currentStep = WizardStep.Intro;
			// Shows Intro with Next enabled and Back disabled, because the flags still hold their
			// starting values.
			SetCurrentPanel();
		}
		#endregion
	
		#region "Overrides"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region "Private Methods"
		/// <summary>
		/// Lays the step panels out apart on a large designer surface; the constructor later stacks
		/// and shrinks them. optStandardCal starts checked, so m_doingLinear starts false, and
		/// every linear Go button starts disabled until LinearValue_TextChange accepts a value.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalibrationWizardForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new EVTADOR.Windows.Forms.ThemedButton();
			this.btnBack = new EVTADOR.Windows.Forms.ThemedButton();
			this.btnNext = new EVTADOR.Windows.Forms.ThemedButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblStepCaption = new EVTADOR.Windows.Forms.ThemedLabel();
			this.pnlMethod = new System.Windows.Forms.Panel();
			this.optLinearCal = new EVTADOR.Windows.Forms.ThemedRadioButton();
			this.optStandardCal = new EVTADOR.Windows.Forms.ThemedRadioButton();
			this.pnlTestWeightAmount = new System.Windows.Forms.Panel();
			this.lblTestWeightStatus = new EVTADOR.Windows.Forms.ThemedLabel();
			this.chkUsingChains = new EVTADOR.Windows.Forms.ThemedCheckBox();
			this.txtTestWeight = new System.Windows.Forms.TextBox();
			this.label2 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.pnlRemoveWeight = new System.Windows.Forms.Panel();
			this.lblZeroCalStatus = new EVTADOR.Windows.Forms.ThemedLabel();
			this.btnCalZero = new EVTADOR.Windows.Forms.ThemedButton();
			this.pnlAddWeight = new System.Windows.Forms.Panel();
			this.lblSpanStatus = new EVTADOR.Windows.Forms.ThemedLabel();
			this.btnCalSpan = new EVTADOR.Windows.Forms.ThemedButton();
			this.pnlReZero = new System.Windows.Forms.Panel();
			this.lblRezeroStatus = new EVTADOR.Windows.Forms.ThemedLabel();
			this.btnReZero = new EVTADOR.Windows.Forms.ThemedButton();
			this.pnlLinear = new System.Windows.Forms.Panel();
			this.lblLinearStatus = new EVTADOR.Windows.Forms.ThemedLabel();
			this.btnLinearCal5 = new EVTADOR.Windows.Forms.ThemedButton();
			this.btnLinearCal4 = new EVTADOR.Windows.Forms.ThemedButton();
			this.btnLinearCal3 = new EVTADOR.Windows.Forms.ThemedButton();
			this.btnLinearCal2 = new EVTADOR.Windows.Forms.ThemedButton();
			this.lblLinearCounts5 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts4 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts3 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts2 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblLinearCounts1 = new EVTADOR.Revolution.Library.GradientLabel();
			this.btnLinearCal1 = new EVTADOR.Windows.Forms.ThemedButton();
			this.txtLinearWeight5 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight4 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight3 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight2 = new System.Windows.Forms.TextBox();
			this.txtLinearWeight1 = new System.Windows.Forms.TextBox();
			this.label12 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label11 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label6 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label5 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label4 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label3 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label1 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.pnlSummary = new System.Windows.Forms.Panel();
			this.lblSummaryStatus = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lblOldSpan = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblOldValue = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblOldZero = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblNewSpan = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblNewValue = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblNewZero = new EVTADOR.Revolution.Library.GradientLabel();
			this.label16 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label15 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label14 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label13 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label7 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.pnlIntro = new System.Windows.Forms.Panel();
			this.label10 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label9 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.label8 = new EVTADOR.Windows.Forms.ThemedLabel();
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
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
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

		/// <summary>
		/// Called only from btnCalZero_Click. The result of WZERO alone decides whether Next is
		/// enabled, so a refused command keeps the operator on this step until a retry succeeds.
		/// </summary>
		private void DoZeroCalibration()
		{
			lblZeroCalStatus.Text = "Calibrating Zero...";

			if (m_IndicatorComm.SendCommand("WZERO"))
			{
				lblZeroCalStatus.Text = "Zero Calibration Complete.";
				m_canMoveForward = true;
				SetButtonStates();
			}
			else
			{
				lblZeroCalStatus.Text = "Calibration Error.";
				m_canMoveForward = false;
				SetButtonStates();
			}
		}

		private void DoSpanCalibration()
		{
			lblSpanStatus.Text = "Calibrating Span...";

			// The test weight is sent in invariant format (text that does not parse, as typed) and
			// must be accepted before the span command runs. If it is refused, the span is never
			// captured against it.
			double testWeight;
			// For example, in a culture whose decimal separator is a comma, "12,5" parses to 12.5
			// and is sent as "WVAL=12.5". Text that does not parse, such as "abc", is sent as
			// "WVAL=abc".
			string weightText = double.TryParse(txtTestWeight.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out testWeight) ? testWeight.ToString(CultureInfo.InvariantCulture) : txtTestWeight.Text;
			if (m_IndicatorComm.SendCommand("WVAL=" + weightText))
			{
				// The && chain is written as nested ifs so that both kinds of failure show the
				// same error text and keep Next disabled.
				if (m_IndicatorComm.SendCommand("WSPAN"))
				{
					lblSpanStatus.Text = "Span Calibration Complete.";
					m_canMoveForward = true;
					SetButtonStates();
				}
				else
				{
					lblSpanStatus.Text = "Calibration Error.";
					m_canMoveForward = false;
					SetButtonStates();
				}
			}
			else
			{
				lblSpanStatus.Text = "Calibration Error.";
				m_canMoveForward = false;
				SetButtonStates();
			}
		}

		/// <summary>
		/// Reached only when chains are used. It sends REZERO and enables Next only if the
		/// indicator accepts it.
		/// </summary>
		private void DoReZeroCalibration()
		{
			lblRezeroStatus.Text = "Re-Zeroing...";

			if (m_IndicatorComm.SendCommand("REZERO"))
			{
				lblRezeroStatus.Text = "Re-Zeroing Complete.";
				m_canMoveForward = true;
				SetButtonStates();
			}
			else
			{
				lblRezeroStatus.Text = "Re-Zero Error.";
				m_canMoveForward = false;
				SetButtonStates();
			}
		}
		
		/// <summary>
		/// Called when leaving WeightValue only while no capture has been done. Stepping back and
		/// forward before any capture re-reads the indicator, but after a capture the first
		/// snapshot is kept. Values are stored as the returned text, in the order zero, span,
		/// value, then the linear counts and weights.
		/// </summary>
		private void GetCurrentCalibration()
		{
			lblTestWeightStatus.Text = "Getting Current Calibration...";

			try
			{
				// All navigation is disabled while the indicator is being read. SetButtonStates in
				// the finally block restores Next, Back and Cancel even if a read throws.
				btnNext.Enabled = false;
				btnBack.Enabled = false;
				btnCancel.Enabled = false;

				// Fresh instances are used so fields that are not read, such as the linear points
				// on an indicator without linear support, stay as empty strings.
				m_oldLinearCalData = new LinearCalData();
				m_oldCalData = new CalibrationData();
				m_oldCalData.ZeroCounts = m_IndicatorComm.GetData("LC.CD", true, true);
				m_oldCalData.SpanCounts = m_IndicatorComm.GetData("LC.CW", true, true);
				m_oldCalData.WeightValue = m_IndicatorComm.GetData("WVAL", true, true);

				if (m_indicatorSupportsLinear)
				{
					m_oldLinearCalData.Counts[0] = m_IndicatorComm.GetData("WLIN.W1", true, true);
					m_oldLinearCalData.Counts[1] = m_IndicatorComm.GetData("WLIN.W2", true, true);
					m_oldLinearCalData.Counts[2] = m_IndicatorComm.GetData("WLIN.W3", true, true);
					m_oldLinearCalData.Counts[3] = m_IndicatorComm.GetData("WLIN.W4", true, true);
					m_oldLinearCalData.Counts[4] = m_IndicatorComm.GetData("WLIN.W5", true, true);
					m_oldLinearCalData.Weight[0] = m_IndicatorComm.GetData("WLIN.V1", true, true);
					m_oldLinearCalData.Weight[1] = m_IndicatorComm.GetData("WLIN.V2", true, true);
					m_oldLinearCalData.Weight[2] = m_IndicatorComm.GetData("WLIN.V3", true, true);
					m_oldLinearCalData.Weight[3] = m_IndicatorComm.GetData("WLIN.V4", true, true);
					m_oldLinearCalData.Weight[4] = m_IndicatorComm.GetData("WLIN.V5", true, true);
				}

				// The status is cleared only when every read returns. If a read throws, the text
				// stays and the exception leaves the method once the finally block has run.
				lblTestWeightStatus.Text = "";
			}
			finally
			{
				SetButtonStates();
			}
		}
		
		/// <summary>
		/// Runs every time Summary is entered, from SetCurrentPanel, and mirrors
		/// GetCurrentCalibration's reads into fresh "new" instances. Its result is what ShowSummary
		/// displays and what WriteScaleSettings copies.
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
				m_newCalData.ZeroCounts = m_IndicatorComm.GetData("LC.CD", true, true);
				m_newCalData.SpanCounts = m_IndicatorComm.GetData("LC.CW", true, true);
				m_newCalData.WeightValue = m_IndicatorComm.GetData("WVAL", true, true);
				if (m_indicatorSupportsLinear)
				{
					m_newLinearCalData.Counts[0] = m_IndicatorComm.GetData("WLIN.W1", true, true);
					m_newLinearCalData.Counts[1] = m_IndicatorComm.GetData("WLIN.W2", true, true);
					m_newLinearCalData.Counts[2] = m_IndicatorComm.GetData("WLIN.W3", true, true);
					m_newLinearCalData.Counts[3] = m_IndicatorComm.GetData("WLIN.W4", true, true);
					m_newLinearCalData.Counts[4] = m_IndicatorComm.GetData("WLIN.W5", true, true);
					m_newLinearCalData.Weight[0] = m_IndicatorComm.GetData("WLIN.V1", true, true);
					m_newLinearCalData.Weight[1] = m_IndicatorComm.GetData("WLIN.V2", true, true);
					m_newLinearCalData.Weight[2] = m_IndicatorComm.GetData("WLIN.V3", true, true);
					m_newLinearCalData.Weight[3] = m_IndicatorComm.GetData("WLIN.V4", true, true);
					m_newLinearCalData.Weight[4] = m_IndicatorComm.GetData("WLIN.V5", true, true);
				}

				lblSummaryStatus.Text = "";
			}
			finally
			{
				SetButtonStates();
			}
		}

		/// <summary>
		/// Called once from the constructor, before the first SetCurrentPanel.
		/// </summary>
		private void PlacePanels()
		{
			// All step panels share this position. Only the one brought to the front is visible,
			// so the designer locations have no effect at run time.
			Point position = new Point(160, 40);
			pnlIntro.Location = position;
			pnlMethod.Location = position;
			pnlTestWeightAmount.Location = position;
			pnlRemoveWeight.Location = position;
			pnlAddWeight.Location = position;
			pnlReZero.Location = position;
			pnlLinear.Location = position;
			pnlSummary.Location = position;
		}

		/// <summary>
		/// Called only from btnCancel_Click when m_haveDoneCalibration is true. A capture step can
		/// be reached only after GetCurrentCalibration has run, so m_oldCalData is set by then.
		/// Values are sent back as the exact text the indicator returned.
		/// </summary>
		private void RestoreOldCalibration()
		{
			// Status text is set on every step panel because Cancel can be pressed from any of
			// them.
			this.lblSummaryStatus.Text = "Restoring Old Calibration Data...";
			this.lblLinearStatus.Text = "Restoring Old Calibration Data...";
			this.lblRezeroStatus.Text = "Restoring Old Calibration Data...";
			this.lblSpanStatus.Text = "Restoring Old Calibration Data...";
			this.lblTestWeightStatus.Text = "Restoring Old Calibration Data...";
			this.lblZeroCalStatus.Text = "Restoring Old Calibration Data...";
		
			try
			{
				// The old values go back in the order they were read. The first command the
				// indicator refuses throws, so the remaining values are not sent and only the
				// message below reports it.
				if (m_IndicatorComm.SendCommand("WVAL=" + m_oldCalData.WeightValue) == false)
					throw new Exception();
				if (m_IndicatorComm.SendCommand("LC.CD=" + m_oldCalData.ZeroCounts) == false)
					throw new Exception();
				if (m_IndicatorComm.SendCommand("LC.CW=" + m_oldCalData.SpanCounts) == false)
					throw new Exception();

				// The linear points are sent back only when they were read, so the empty strings
				// in a fresh LinearCalData are never sent.
				if (m_indicatorSupportsLinear)
				{
					if (m_IndicatorComm.SendCommand("WLIN.W1=" + m_oldLinearCalData.Counts[0]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.W2=" + m_oldLinearCalData.Counts[1]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.W3=" + m_oldLinearCalData.Counts[2]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.W4=" + m_oldLinearCalData.Counts[3]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.W5=" + m_oldLinearCalData.Counts[4]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.V1=" + m_oldLinearCalData.Weight[0]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.V2=" + m_oldLinearCalData.Weight[1]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.V3=" + m_oldLinearCalData.Weight[2]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.V4=" + m_oldLinearCalData.Weight[3]) == false)
						throw new Exception();
					if (m_IndicatorComm.SendCommand("WLIN.V5=" + m_oldLinearCalData.Weight[4]) == false)
						throw new Exception();
				}
			}
			catch
			{
				// The catch also receives any exception that SendCommand itself throws, so those
				// get this same message.
				MessageBox.Show("Unable to restore the old calibration values.");
			}

			// The labels are cleared whether or not the restore succeeded.
			this.lblSummaryStatus.Text = "";
			this.lblLinearStatus.Text = "";
			this.lblRezeroStatus.Text = "";
			this.lblSpanStatus.Text = "";
			this.lblTestWeightStatus.Text = "";
			this.lblZeroCalStatus.Text = "";
		}

		/// <summary>
		/// Maps m_currentStep to its panel and caption, activates that panel and refreshes the
		/// buttons. Both navigation handlers and the constructor end with this call.
		/// </summary>
		private void SetCurrentPanel()
		{
			Panel currentPanel;

			// Cleared first so that only the Summary branch can leave it set.
			m_atFinish = false;
			
			if (m_currentStep == WizardStep.Intro)
			{
				currentPanel = pnlIntro;
				this.lblStepCaption.Text = "";
			}
			else if (m_currentStep == WizardStep.Method)
			{
				currentPanel = pnlMethod;
				// The linear option is offered only when the indicator's calibration settings
				// support linear points.
				if (m_indicatorSupportsLinear)
					optLinearCal.Enabled = true;
				else
					optLinearCal.Enabled = false;
				this.lblStepCaption.Text = "Select the desired calibration method.";
			}
			else if (m_currentStep == WizardStep.WeightValue)
			{
				currentPanel = pnlTestWeightAmount;
				this.lblStepCaption.Text = "Enter the Test Weight Value and select if Chains or Hooks will be used to hang weights from the scale.";
			}
			else if (m_currentStep == WizardStep.RemoveWeight)
			{
				currentPanel = pnlRemoveWeight;
				this.lblStepCaption.Text = "Remove all weight from the scale. If you are using chains or hooks, they should be placed on the scale.";
				// Only this step clears its status on entry. Other steps keep their last message,
				// so returning to AddWeight still shows the previous span result.
				lblZeroCalStatus.Text = "";
			}
			else if (m_currentStep == WizardStep.AddWeight)
			{
				currentPanel = pnlAddWeight;
				this.lblStepCaption.Text = "Add your test weights to the scale.";
			}
			else if (m_currentStep == WizardStep.ReZero)
			{
				currentPanel = pnlReZero;
				this.lblStepCaption.Text = "Remove all weight from the scale, including chains and hooks.";
			}
			else if (m_currentStep == WizardStep.Linear)
			{
				currentPanel = pnlLinear;
				this.lblStepCaption.Text = "Enter the test weights for linear calibration. The weights must be accending, higher than zero and less than the span weight.";
			}
			else
			{
				currentPanel = pnlSummary;
				this.lblStepCaption.Text = "Review the new calibration values and click 'Finish' to close the wizard and save the changes. Click 'Cancel' to restore the old calibration values.";
				m_atFinish = true;
			}

			// Every panel is disabled and only the current one is enabled and raised. The panels
			// all overlap at one position, so this keeps keyboard focus and input off the hidden
			// ones.
			pnlIntro.Enabled = false;
			pnlMethod.Enabled = false;
			pnlTestWeightAmount.Enabled = false;
			pnlRemoveWeight.Enabled = false;
			pnlAddWeight.Enabled = false;
			pnlReZero.Enabled = false;
			pnlLinear.Enabled = false;
			pnlSummary.Enabled = false; 
			
			currentPanel.Enabled = true;
			currentPanel.BringToFront();
			
			// The buttons are set before the summary reads, and GetNewCalibration sets them again
			// in its finally block.
			SetButtonStates();

			// The new values are re-read from the indicator every time Summary is entered,
			// including after stepping back and forward. The summary therefore reflects whatever
			// the indicator holds at that moment.
			if (m_atFinish)
			{
				GetNewCalibration();		
				ShowSummary();
			}
		}
		
		/// <summary>
		/// The single place where the flags become button states. Cancel is enabled again on every
		/// call, which undoes the disabling done during the indicator reads.
		/// </summary>
		private void SetButtonStates()
		{
			btnCancel.Enabled = true;
			if (!m_atFinish)
			{
				btnNext.Text = "&Next >";
				btnNext.Enabled = m_canMoveForward;
				btnBack.Enabled = m_canMoveBackward;
			}
			else
			{
				// At Summary, Next turns into Finish and is always enabled, whatever
				// m_canMoveForward holds.
				btnNext.Text = "&Finish";
				btnNext.Enabled = true;
				btnBack.Enabled = m_canMoveBackward;
			}
		}
		
		/// <summary>
		/// Requires m_oldCalData and m_newCalData to be set. The forward path always passes
		/// GetCurrentCalibration before Summary, and SetCurrentPanel calls GetNewCalibration just
		/// before this.
		/// </summary>
		private void ShowSummary()
		{
			// Only zero, value and span are compared here. Linear points are not shown.
			lblNewZero.Text = m_newCalData.ZeroCounts;
			lblNewValue.Text = m_newCalData.WeightValue;
			lblNewSpan.Text = m_newCalData.SpanCounts;
			lblOldZero.Text = m_oldCalData.ZeroCounts;
			lblOldValue.Text = m_oldCalData.WeightValue;
			lblOldSpan.Text = m_oldCalData.SpanCounts;
		}

		/// <summary>
		/// Sends nothing to the indicator; it only sets properties on the settings object. An
		/// exception from any setter stops the remaining copies and is reported in the message box.
		/// </summary>
		private void WriteScaleSettings()
		{
			try 
			{
				m_scaleData.Calibration.WeightValue = m_newCalData.WeightValue;
				m_scaleData.Calibration.ZeroCounts = m_newCalData.ZeroCounts;
				m_scaleData.Calibration.SpanCounts = m_newCalData.SpanCounts;
			
				if (m_indicatorSupportsLinear)
				{	
					// This repeats the constructor's interface test, so the cast below cannot fail
					// for a settings type without linear support.
					if (m_scaleData.Calibration.GetType().GetInterface("ILinearCalibration") != null)
					{
						ILinearCalibration linearCalibration = (ILinearCalibration)m_scaleData.Calibration;
						linearCalibration.LinearValue1 = m_newLinearCalData.Weight[0];
						linearCalibration.LinearValue2 = m_newLinearCalData.Weight[1];
						linearCalibration.LinearValue3 = m_newLinearCalData.Weight[2];
						linearCalibration.LinearValue4 = m_newLinearCalData.Weight[3];
						linearCalibration.LinearValue5 = m_newLinearCalData.Weight[4];
						linearCalibration.LinearCounts1 = m_newLinearCalData.Counts[0];
						linearCalibration.LinearCounts2 = m_newLinearCalData.Counts[1];
						linearCalibration.LinearCounts3 = m_newLinearCalData.Counts[2];
						linearCalibration.LinearCounts4 = m_newLinearCalData.Counts[3];
						linearCalibration.LinearCounts5 = m_newLinearCalData.Counts[4];
					}
				}
			}
			catch
			{
				MessageBox.Show("An error was encountered while calibrating the indicator. Please try again.");
			}
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// These draw a dark line with a light line beneath it as a separator along the top
			// edge.
			e.Graphics.DrawLine(SystemPens.ControlDark, (float)0, (float)0, (float)panel1.Width, (float)(0));
			e.Graphics.DrawLine(SystemPens.ControlLightLight, (float)0, (float)1, (float)panel1.Width, (float)1);
		}

		/// <summary>
		/// Shared by every step panel except pnlIntro, which has no Paint handler. It draws the
		/// same two-line separator as panel1_Paint across the top of the panel that raised the
		/// event.
		/// </summary>
		private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Panel panel = (Panel)sender;
			e.Graphics.DrawLine(SystemPens.ControlDark, (float)0, (float)0, (float)panel.Width, (float)(0));
			e.Graphics.DrawLine(SystemPens.ControlLightLight, (float)0, (float)1, (float)panel.Width, (float)1);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// A restore is needed only once a zero, span, re-zero or linear command may have
			// changed the indicator. Before that the indicator still holds its old values, so
			// cancelling just closes.
			if (m_haveDoneCalibration == true)
				RestoreOldCalibration();
			// Setting DialogResult closes the form when it is shown with ShowDialog.
			DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// Advances one step and sets the move flags for the new step. For example, with chains and
		/// linear both chosen, the path runs Intro, Method, WeightValue, RemoveWeight, AddWeight,
		/// ReZero, Linear, Summary; with neither chosen, it goes straight from AddWeight to
		/// Summary.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (m_currentStep == WizardStep.Intro)
			{
				m_currentStep = WizardStep.Method;
				// The Method step has a default choice, so Next is available at once.
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Method)
			{
				m_currentStep = WizardStep.WeightValue;
				// Only non-empty text is checked here. Full validation of the value happens in
				// txtTestWeight_TextChanged.
				if (txtTestWeight.Text.Length > 0)
					m_canMoveForward = true;
				else
					m_canMoveForward = false;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.WeightValue)
			{
				m_currentStep = WizardStep.RemoveWeight;
				// Next stays disabled on each capture step until its calibration button has been
				// pressed.
				m_canMoveForward = false;
				m_canMoveBackward = true;

				// only get data once
				if (!m_haveDoneCalibration)
					GetCurrentCalibration();
			}
			else if (m_currentStep == WizardStep.RemoveWeight)
			{
				m_currentStep = WizardStep.AddWeight;
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.AddWeight)
			{
				// Forward path: with chains, a re-zero step comes next. With linear, the linear
				// step follows. Every path ends at Summary.
				if (m_usingChains)
				{
					m_currentStep = WizardStep.ReZero;
					m_canMoveForward = false;
					m_canMoveBackward = true;
				}
				else if (m_doingLinear)
				{
					m_currentStep = WizardStep.Linear;
					// Linear points are optional, so Next is available as soon as this step opens.
					m_canMoveForward = true;
					m_canMoveBackward = true;
				}
				else
				{
					// The false value is ignored at Summary, because SetButtonStates always
					// enables Finish there.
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
				// The values are already on the indicator, so finishing only copies the re-read
				// values into the scale settings object.
				WriteScaleSettings();
				DialogResult = DialogResult.OK;
				// Returning here skips SetCurrentPanel, because the dialog is closing.
				return;
			}	
			SetCurrentPanel();
		}
		
		/// <summary>
		/// Moves one step back along the same path Next takes. Every step it returns to has already
		/// been passed, so Next is enabled again without repeating a capture.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			if (m_currentStep == WizardStep.Intro)
			{
				// Back is disabled on the intro step, so staying on Intro here only covers a stray
				// call.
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
				// Choices changed on Method or WeightValue after stepping back alter the later
				// forward path, because btnNext_Click reads m_doingLinear and m_usingChains each
				// time.
				m_currentStep = WizardStep.Method;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}		
			else if (m_currentStep == WizardStep.RemoveWeight)
			{
				m_currentStep = WizardStep.WeightValue;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.AddWeight)
			{
				m_currentStep = WizardStep.RemoveWeight;
				// Steps already passed can be passed again going forward without repeating their
				// calibration.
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
				// Mirrors the forward path: Linear follows ReZero only when chains are used.
				if (m_usingChains)
					m_currentStep = WizardStep.ReZero;
				else
					m_currentStep = WizardStep.AddWeight;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else
			{
				// Back from Summary mirrors the forward path: Linear if chosen, otherwise ReZero
				// if chains are used, otherwise AddWeight.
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

		/// <summary>
		/// m_doingLinear follows this option's Checked state through this event.
		/// </summary>
		private void optLinearCal_CheckedChanged(object sender, System.EventArgs e)
		{
			if (optLinearCal.Checked)
				m_doingLinear = true;
			else
				m_doingLinear = false;
		}

		private void chkUsingChains_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkUsingChains.Checked == true)
				m_usingChains = true;
			else
				m_usingChains = false;
		}

		private void txtTestWeight_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This is cleared first, so a parse exception leaves Next disabled. The accepted
				// range is greater than 0 and at most 999999 in the current culture's number
				// format. For example, "0" and "1000000" are rejected and "500" is accepted.
				m_canMoveForward = false;
				// An empty or non-numeric entry throws here and ends in the catch, which shows the
				// error and leaves Next disabled. For example, "" or "12kg" are both rejected this
				// way.
				double testAmount = double.Parse(txtTestWeight.Text, CultureInfo.CurrentCulture);
				if (testAmount <= 0)
				{
					txtTestWeight.SelectAll();
					errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
				}
				else if (testAmount > 999999)
				{
					txtTestWeight.SelectAll();
					errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
				}
				else
				{
					errorProvider1.SetError(txtTestWeight, "");
					m_canMoveForward = true;
				}
			}
			catch
			{
				txtTestWeight.SelectAll();
				errorProvider1.SetError(txtTestWeight, "Enter a valid weight value.");
			}
			// Runs on every path, so Next always reflects the result of the check above.
			SetButtonStates();
		}

		/// <summary>
		/// The same pattern is used by every capture button: the flag is set, the command is sent,
		/// and the buttons are refreshed.
		/// </summary>
		private void btnCalZero_Click(object sender, System.EventArgs e)
		{
			// The flag is set before the command is sent, so Cancel restores even when the command
			// fails after the indicator may have partly applied it.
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
		/// Shared by the five Go buttons, and the sender must be a Button for the cast to work.
		/// Unlike the span weight, the point's weight text is sent exactly as typed, without
		/// reformatting.
		/// </summary>
		private void LinearCalGo_Click(object sender, System.EventArgs e)
		{
			m_haveDoneCalibration = true;
			Button button = (Button)sender;

			lblLinearStatus.Text = "Calibrating Linear Point...";
			// Go stays disabled while the point's commands are being sent.
			button.Enabled = false;
			
			if (button == btnLinearCal1)
			{
				// && short-circuits, so the capture command runs only after the indicator accepts
				// the point's weight. The counts shown are read back from the indicator rather
				// than computed here.
				if (m_IndicatorComm.SendCommand("WLIN.V1=" + txtLinearWeight1.Text) && m_IndicatorComm.SendCommand("WLIN.C1"))
					lblLinearCounts1.Text = m_IndicatorComm.GetData("WLIN.W1", true, true);
				else
					lblLinearCounts1.Text = "Error";
			}
			else if (button == btnLinearCal2)
			{
				if (m_IndicatorComm.SendCommand("WLIN.V2=" + txtLinearWeight2.Text) && m_IndicatorComm.SendCommand("WLIN.C2"))
					lblLinearCounts2.Text = m_IndicatorComm.GetData("WLIN.W2", true, true);
				else
					lblLinearCounts2.Text = "Error";
			}
			else if (button == btnLinearCal3)
			{
				if (m_IndicatorComm.SendCommand("WLIN.V3=" + txtLinearWeight3.Text) && m_IndicatorComm.SendCommand("WLIN.C3"))
					lblLinearCounts3.Text = m_IndicatorComm.GetData("WLIN.W3", true, true);
				else
					lblLinearCounts3.Text = "Error";
			}
			else if (button == btnLinearCal4)
			{
				if (m_IndicatorComm.SendCommand("WLIN.V4=" + txtLinearWeight4.Text) && m_IndicatorComm.SendCommand("WLIN.C4"))
					lblLinearCounts4.Text = m_IndicatorComm.GetData("WLIN.W4", true, true);
				else
					lblLinearCounts4.Text = "Error";
			}
			else
			{
				if (m_IndicatorComm.SendCommand("WLIN.V5=" + txtLinearWeight5.Text) && m_IndicatorComm.SendCommand("WLIN.C5"))
					lblLinearCounts5.Text = m_IndicatorComm.GetData("WLIN.W5", true, true);
				else
					lblLinearCounts5.Text = "Error";
			}

			// Go is re-enabled whatever the result, so a point can be captured again.
			button.Enabled = true;			
			lblLinearStatus.Text = "";
		}
		
		/// <summary>
		/// Revalidates one linear row each time its text changes and sets that row's Go button. Go
		/// is disabled first, so any text that is not accepted leaves it disabled. The check runs
		/// only when this box changes, so a later change to the test weight does not recheck rows
		/// that were already entered.
		/// </summary>
		private void LinearValue_TextChange(object sender, System.EventArgs e)
		{
			TextBox textbox = (TextBox)sender;
			Button button = null;

			if (textbox == txtLinearWeight1)
				button = btnLinearCal1;
			else if (textbox == txtLinearWeight2)
				button = btnLinearCal2;
			else if (textbox == txtLinearWeight3)
				button = btnLinearCal3;
			else if (textbox == txtLinearWeight4)
				button = btnLinearCal4;
			else
				button = btnLinearCal5;
			button.Enabled = false;

			try
			{
				// Empty text leaves Go disabled without selecting anything, so a point can be left
				// unused.
				if (textbox.Text.Length > 0)
				{
					// Linear points must be whole numbers greater than zero and no larger than the
					// test weight. With a test weight of 500, "250" enables Go, while "600" and
					// "12.5" do not. If the test weight itself fails to parse, the catch leaves Go
					// disabled.
					int testAmount = int.Parse(textbox.Text, CultureInfo.CurrentCulture);
					// int.Parse with its default style accepts an optional sign and surrounding
					// spaces but no decimal point or group separator. For example, "1,000" is
					// rejected even when the test weight is 2000.
					if (testAmount <= 0)
						textbox.SelectAll();
					else if (testAmount > double.Parse(txtTestWeight.Text, CultureInfo.CurrentCulture))
						textbox.SelectAll();
					else
						button.Enabled = true;
				}
			}
			catch
			{
				textbox.SelectAll();
			}
		}
		#endregion
		
	}
}
