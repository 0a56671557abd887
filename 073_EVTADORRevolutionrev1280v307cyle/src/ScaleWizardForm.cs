/*
 * Steps a user through a six-page dialog that chooses a scale application type, primary and
 * secondary units, capacity, count-by and digital filter, then writes the resulting display
 * settings into a ScaleData object. The pages are panels stacked at one spot. The Next and Back
 * handlers move m_currentStep and its forward/back flags, and SetCurrentPanel then enables and
 * raises the matching panel, updates the buttons and refreshes the summary labels. Choosing an
 * application type or a primary unit fills in default capacity, count-by and filter through change
 * events, and each capacity or count-by change recomputes Graduations. Only Finish on the summary
 * page calls WriteScaleSettings, which derives decimal-point and division strings for both units
 * and closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public class ScaleWizardForm : System.Windows.Forms.Form
	{
		private const string RATTLETRAP_ON = "b";
		private const string RATTLETRAP_OFF = "";
		/// <summary>
		/// Number of digit positions in the decimal-point command string. A count-by may have at
		/// most this many decimals, or the Insert in GetDecimalPointCommand gets a negative index.
		/// </summary>
		private const int WEIGHT_DIGITS = 6;

		/// <summary>
		/// Pages in the order Next visits them. SetCurrentPanel maps any value after Filters to the
		/// summary page.
		/// </summary>
		private enum WizardStep
		{
			Intro,
			Application,
			Units,
			Capacity,
			Filters,
			Summary
		}

		/// <summary>
		/// Combo-box item that pairs a display name with a conversion type. ToString returns the
		/// name, so the combo shows it, and FindStringExact and the combo's Text compare against
		/// it.
		/// </summary>
		private class WizardUnits
		{
			public readonly string Name;
			public readonly ScaleFormatMultiplier.ConversionWeights ConvertType;

			public WizardUnits(string name, ScaleFormatMultiplier.ConversionWeights convertType)
			{
				this.Name = name;
				this.ConvertType = convertType;
			}

			public override string ToString()
			{
				return this.Name;
			}
		}

		/// <summary>
		/// Numeric twins of the 24 count-by strings that LoadCountBys adds, in the same order.
		/// FindClosestCountBy searches only this array, not the combo.
		/// </summary>
		private double[] m_countbyValues = {.00001, .00002, .00005, .0001, .0002, .0005, .001, .002, .005, .01, .02, .05, .1, .2, .5, 1.0, 2.0, 5.0, 10.0, 20.0, 50.0, 100.0, 200.0, 500.0};

		private WizardStep m_currentStep;
		/// <summary>
		/// Starts true so Next is enabled on the intro page. m_canMoveBackward starts false, so
		/// Back is disabled there.
		/// </summary>
		private bool m_canMoveForward = true;
		private bool m_canMoveBackward;
		/// <summary>
		/// Set only by SetCurrentPanel when the summary page is shown. SetButtonStates then turns
		/// Next into an always-enabled Finish button.
		/// </summary>
		private bool m_atFinish;

		/// <summary>
		/// The caller's settings object. Only WriteScaleSettings writes it, when Finish is clicked,
		/// so Cancel leaves it as it was.
		/// </summary>
		private ScaleData m_scaleData;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlIntro;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pnlApplicationType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton optTruckScale;
		private System.Windows.Forms.RadioButton optHeavyFloorScale;
		private System.Windows.Forms.RadioButton optFloorScale;
		private System.Windows.Forms.RadioButton optBenchScale;
		private System.Windows.Forms.RadioButton optHopperScale;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtCapacity;
		private System.Windows.Forms.ComboBox cboCountBy;
		private EVTADOR.Revolution.Library.GradientLabel lblGraduations;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cboSecondaryUnits;
		private System.Windows.Forms.ComboBox cboPrimaryUnits;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Panel pnlCapacity;
		private System.Windows.Forms.Panel pnlUnits;
		private System.Windows.Forms.Panel pnlFilters;
		private System.Windows.Forms.Panel pnlSummary;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private EVTADOR.Revolution.Library.GradientLabel lblFilter1;
		private EVTADOR.Revolution.Library.GradientLabel lblSecondaryUnits;
		private EVTADOR.Revolution.Library.GradientLabel lblPrimaryUnits;
		private EVTADOR.Revolution.Library.GradientLabel lblCountBy;
		private EVTADOR.Revolution.Library.GradientLabel lblCapacity;
		private System.Windows.Forms.ComboBox cboDigitalFilter;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Order matters here. The count-by and unit lists must exist before optTruckScale is
		/// checked, because checking it raises ApplicationType_CheckedChanged, which looks up
		/// default capacity and count-by strings in those combos. Selecting Pounds inside LoadUnits
		/// also raises cboPrimaryUnits_SelectedIndexChanged, but no application option is checked
		/// yet, so that call changes nothing.
		/// </summary>
		public ScaleWizardForm(ScaleData scaleData)
		{
			InitializeComponent();

			m_scaleData = scaleData;

			LoadCountBys();
			LoadUnits();
			LoadFilters();

			this.optTruckScale.Checked = true;

			m_currentStep = WizardStep.Intro;

			// Shows the intro panel, with Next enabled and Back disabled from the initial flags.
			SetCurrentPanel();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on explicit disposal, not on finalization.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScaleWizardForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.pnlIntro = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pnlApplicationType = new System.Windows.Forms.Panel();
			this.optHopperScale = new System.Windows.Forms.RadioButton();
			this.optBenchScale = new System.Windows.Forms.RadioButton();
			this.optFloorScale = new System.Windows.Forms.RadioButton();
			this.optHeavyFloorScale = new System.Windows.Forms.RadioButton();
			this.optTruckScale = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.pnlCapacity = new System.Windows.Forms.Panel();
			this.lblGraduations = new EVTADOR.Revolution.Library.GradientLabel();
			this.cboCountBy = new System.Windows.Forms.ComboBox();
			this.txtCapacity = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pnlUnits = new System.Windows.Forms.Panel();
			this.cboPrimaryUnits = new System.Windows.Forms.ComboBox();
			this.cboSecondaryUnits = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.pnlFilters = new System.Windows.Forms.Panel();
			this.cboDigitalFilter = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.pnlSummary = new System.Windows.Forms.Panel();
			this.lblFilter1 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblSecondaryUnits = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblPrimaryUnits = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblCountBy = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblCapacity = new EVTADOR.Revolution.Library.GradientLabel();
			this.label21 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.panel1.SuspendLayout();
			this.pnlIntro.SuspendLayout();
			this.pnlApplicationType.SuspendLayout();
			this.pnlCapacity.SuspendLayout();
			this.pnlUnits.SuspendLayout();
			this.pnlFilters.SuspendLayout();
			this.pnlSummary.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnBack);
			this.panel1.Controls.Add(this.btnNext);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.DockPadding.All = 2;
			this.panel1.Location = new System.Drawing.Point(0, 264);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(482, 40);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(384, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBack.Location = new System.Drawing.Point(206, 8);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 24);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(288, 8);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// pnlIntro
			// 
			this.pnlIntro.BackColor = System.Drawing.Color.White;
			this.pnlIntro.Controls.Add(this.label3);
			this.pnlIntro.Controls.Add(this.label2);
			this.pnlIntro.Controls.Add(this.label1);
			this.pnlIntro.Location = new System.Drawing.Point(160, 0);
			this.pnlIntro.Name = "pnlIntro";
			this.pnlIntro.Size = new System.Drawing.Size(328, 264);
			this.pnlIntro.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 224);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "To continue, click \'Next\'.";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(312, 112);
			this.label2.TabIndex = 1;
			this.label2.Text = "This wizard will help you quickly and easily configure your weight indicator base" +
				"d on the type of application.";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the Scale Wizard.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(160, 264);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// pnlApplicationType
			// 
			this.pnlApplicationType.Controls.Add(this.optHopperScale);
			this.pnlApplicationType.Controls.Add(this.optBenchScale);
			this.pnlApplicationType.Controls.Add(this.optFloorScale);
			this.pnlApplicationType.Controls.Add(this.optHeavyFloorScale);
			this.pnlApplicationType.Controls.Add(this.optTruckScale);
			this.pnlApplicationType.Controls.Add(this.label4);
			this.pnlApplicationType.Location = new System.Drawing.Point(160, 0);
			this.pnlApplicationType.Name = "pnlApplicationType";
			this.pnlApplicationType.Size = new System.Drawing.Size(328, 264);
			this.pnlApplicationType.TabIndex = 5;
			this.pnlApplicationType.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// optHopperScale
			// 
			this.optHopperScale.Location = new System.Drawing.Point(24, 200);
			this.optHopperScale.Name = "optHopperScale";
			this.optHopperScale.Size = new System.Drawing.Size(280, 16);
			this.optHopperScale.TabIndex = 7;
			this.optHopperScale.Text = "Hopper Scale";
			this.optHopperScale.CheckedChanged += new System.EventHandler(this.ApplicationType_CheckedChanged);
			// 
			// optBenchScale
			// 
			this.optBenchScale.Location = new System.Drawing.Point(24, 168);
			this.optBenchScale.Name = "optBenchScale";
			this.optBenchScale.Size = new System.Drawing.Size(280, 16);
			this.optBenchScale.TabIndex = 6;
			this.optBenchScale.Text = "Bench Scale";
			this.optBenchScale.CheckedChanged += new System.EventHandler(this.ApplicationType_CheckedChanged);
			// 
			// optFloorScale
			// 
			this.optFloorScale.Location = new System.Drawing.Point(24, 136);
			this.optFloorScale.Name = "optFloorScale";
			this.optFloorScale.Size = new System.Drawing.Size(280, 16);
			this.optFloorScale.TabIndex = 5;
			this.optFloorScale.Text = "Floor Scale";
			this.optFloorScale.CheckedChanged += new System.EventHandler(this.ApplicationType_CheckedChanged);
			// 
			// optHeavyFloorScale
			// 
			this.optHeavyFloorScale.Location = new System.Drawing.Point(24, 104);
			this.optHeavyFloorScale.Name = "optHeavyFloorScale";
			this.optHeavyFloorScale.Size = new System.Drawing.Size(280, 16);
			this.optHeavyFloorScale.TabIndex = 4;
			this.optHeavyFloorScale.Text = "Heavy Capacity Floor Scale";
			this.optHeavyFloorScale.CheckedChanged += new System.EventHandler(this.ApplicationType_CheckedChanged);
			// 
			// optTruckScale
			// 
			this.optTruckScale.Location = new System.Drawing.Point(24, 72);
			this.optTruckScale.Name = "optTruckScale";
			this.optTruckScale.Size = new System.Drawing.Size(280, 16);
			this.optTruckScale.TabIndex = 3;
			this.optTruckScale.Text = "Truck Scale";
			this.optTruckScale.CheckedChanged += new System.EventHandler(this.ApplicationType_CheckedChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(328, 40);
			this.label4.TabIndex = 2;
			this.label4.Text = "Select the basic application type that fits your installation.";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlCapacity
			// 
			this.pnlCapacity.Controls.Add(this.lblGraduations);
			this.pnlCapacity.Controls.Add(this.cboCountBy);
			this.pnlCapacity.Controls.Add(this.txtCapacity);
			this.pnlCapacity.Controls.Add(this.label8);
			this.pnlCapacity.Controls.Add(this.label7);
			this.pnlCapacity.Controls.Add(this.label6);
			this.pnlCapacity.Controls.Add(this.label5);
			this.pnlCapacity.Location = new System.Drawing.Point(160, 0);
			this.pnlCapacity.Name = "pnlCapacity";
			this.pnlCapacity.Size = new System.Drawing.Size(328, 264);
			this.pnlCapacity.TabIndex = 6;
			this.pnlCapacity.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblGraduations
			// 
			this.lblGraduations.BackColor = System.Drawing.SystemColors.Window;
			this.lblGraduations.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblGraduations.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblGraduations.ColorRight = System.Drawing.SystemColors.ControlLight;
			this.lblGraduations.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblGraduations.EnableColorBorder = true;
			this.lblGraduations.EnableGradient = true;
			this.lblGraduations.Location = new System.Drawing.Point(88, 182);
			this.lblGraduations.Name = "lblGraduations";
			this.lblGraduations.Size = new System.Drawing.Size(208, 21);
			this.lblGraduations.TabIndex = 8;
			this.lblGraduations.Text = "This is a test of a new label control";
			this.lblGraduations.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboCountBy
			// 
			this.cboCountBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCountBy.Location = new System.Drawing.Point(88, 110);
			this.cboCountBy.Name = "cboCountBy";
			this.cboCountBy.Size = new System.Drawing.Size(208, 21);
			this.cboCountBy.TabIndex = 7;
			this.cboCountBy.SelectedIndexChanged += new System.EventHandler(this.cboCountBy_SelectedIndexChanged);
			// 
			// txtCapacity
			// 
			this.txtCapacity.Location = new System.Drawing.Point(88, 70);
			this.txtCapacity.MaxLength = 7;
			this.txtCapacity.Name = "txtCapacity";
			this.txtCapacity.Size = new System.Drawing.Size(208, 21);
			this.txtCapacity.TabIndex = 6;
			this.txtCapacity.Text = "";
			this.txtCapacity.TextChanged += new System.EventHandler(this.txtCapacity_TextChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 5;
			this.label8.Text = "Count By:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 184);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "Graduations:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 3;
			this.label6.Text = "Capacity:";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.Location = new System.Drawing.Point(0, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(328, 40);
			this.label5.TabIndex = 2;
			this.label5.Text = "Enter the desired scale capacity and count-by below.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlUnits
			// 
			this.pnlUnits.Controls.Add(this.cboPrimaryUnits);
			this.pnlUnits.Controls.Add(this.cboSecondaryUnits);
			this.pnlUnits.Controls.Add(this.label10);
			this.pnlUnits.Controls.Add(this.label12);
			this.pnlUnits.Controls.Add(this.label13);
			this.pnlUnits.Location = new System.Drawing.Point(160, 0);
			this.pnlUnits.Name = "pnlUnits";
			this.pnlUnits.Size = new System.Drawing.Size(328, 264);
			this.pnlUnits.TabIndex = 7;
			this.pnlUnits.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// cboPrimaryUnits
			// 
			this.cboPrimaryUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrimaryUnits.Location = new System.Drawing.Point(88, 70);
			this.cboPrimaryUnits.Name = "cboPrimaryUnits";
			this.cboPrimaryUnits.Size = new System.Drawing.Size(208, 21);
			this.cboPrimaryUnits.TabIndex = 8;
			this.cboPrimaryUnits.SelectedIndexChanged += new System.EventHandler(this.cboPrimaryUnits_SelectedIndexChanged);
			// 
			// cboSecondaryUnits
			// 
			this.cboSecondaryUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSecondaryUnits.Location = new System.Drawing.Point(88, 110);
			this.cboSecondaryUnits.Name = "cboSecondaryUnits";
			this.cboSecondaryUnits.Size = new System.Drawing.Size(208, 21);
			this.cboSecondaryUnits.TabIndex = 7;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 112);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 5;
			this.label10.Text = "Secondary:";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 72);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 16);
			this.label12.TabIndex = 3;
			this.label12.Text = "Primary:";
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.White;
			this.label13.Dock = System.Windows.Forms.DockStyle.Top;
			this.label13.Location = new System.Drawing.Point(0, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(328, 40);
			this.label13.TabIndex = 2;
			this.label13.Text = "Select the desired scale units.";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlFilters
			// 
			this.pnlFilters.Controls.Add(this.cboDigitalFilter);
			this.pnlFilters.Controls.Add(this.label11);
			this.pnlFilters.Controls.Add(this.label14);
			this.pnlFilters.Location = new System.Drawing.Point(160, 0);
			this.pnlFilters.Name = "pnlFilters";
			this.pnlFilters.Size = new System.Drawing.Size(328, 264);
			this.pnlFilters.TabIndex = 8;
			this.pnlFilters.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// cboDigitalFilter
			// 
			this.cboDigitalFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDigitalFilter.Location = new System.Drawing.Point(88, 70);
			this.cboDigitalFilter.Name = "cboDigitalFilter";
			this.cboDigitalFilter.Size = new System.Drawing.Size(208, 21);
			this.cboDigitalFilter.TabIndex = 8;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 72);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 16);
			this.label11.TabIndex = 3;
			this.label11.Text = "Stage One:";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.White;
			this.label14.Dock = System.Windows.Forms.DockStyle.Top;
			this.label14.Location = new System.Drawing.Point(0, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(328, 40);
			this.label14.TabIndex = 2;
			this.label14.Text = "Selected the desired digital filtering for your application.";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlSummary
			// 
			this.pnlSummary.Controls.Add(this.lblFilter1);
			this.pnlSummary.Controls.Add(this.lblSecondaryUnits);
			this.pnlSummary.Controls.Add(this.lblPrimaryUnits);
			this.pnlSummary.Controls.Add(this.lblCountBy);
			this.pnlSummary.Controls.Add(this.lblCapacity);
			this.pnlSummary.Controls.Add(this.label21);
			this.pnlSummary.Controls.Add(this.label18);
			this.pnlSummary.Controls.Add(this.label19);
			this.pnlSummary.Controls.Add(this.label15);
			this.pnlSummary.Controls.Add(this.label16);
			this.pnlSummary.Controls.Add(this.label17);
			this.pnlSummary.Location = new System.Drawing.Point(160, 0);
			this.pnlSummary.Name = "pnlSummary";
			this.pnlSummary.Size = new System.Drawing.Size(328, 264);
			this.pnlSummary.TabIndex = 9;
			this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblFilter1
			// 
			this.lblFilter1.BackColor = System.Drawing.SystemColors.Window;
			this.lblFilter1.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblFilter1.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblFilter1.ColorRight = System.Drawing.SystemColors.Control;
			this.lblFilter1.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblFilter1.EnableColorBorder = true;
			this.lblFilter1.EnableGradient = true;
			this.lblFilter1.Location = new System.Drawing.Point(88, 182);
			this.lblFilter1.Name = "lblFilter1";
			this.lblFilter1.Size = new System.Drawing.Size(56, 21);
			this.lblFilter1.TabIndex = 14;
			this.lblFilter1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSecondaryUnits
			// 
			this.lblSecondaryUnits.BackColor = System.Drawing.SystemColors.Window;
			this.lblSecondaryUnits.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblSecondaryUnits.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblSecondaryUnits.ColorRight = System.Drawing.SystemColors.Control;
			this.lblSecondaryUnits.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblSecondaryUnits.EnableColorBorder = true;
			this.lblSecondaryUnits.EnableGradient = true;
			this.lblSecondaryUnits.Location = new System.Drawing.Point(88, 150);
			this.lblSecondaryUnits.Name = "lblSecondaryUnits";
			this.lblSecondaryUnits.Size = new System.Drawing.Size(208, 21);
			this.lblSecondaryUnits.TabIndex = 13;
			this.lblSecondaryUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPrimaryUnits
			// 
			this.lblPrimaryUnits.BackColor = System.Drawing.SystemColors.Window;
			this.lblPrimaryUnits.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblPrimaryUnits.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblPrimaryUnits.ColorRight = System.Drawing.SystemColors.Control;
			this.lblPrimaryUnits.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblPrimaryUnits.EnableColorBorder = true;
			this.lblPrimaryUnits.EnableGradient = true;
			this.lblPrimaryUnits.Location = new System.Drawing.Point(88, 126);
			this.lblPrimaryUnits.Name = "lblPrimaryUnits";
			this.lblPrimaryUnits.Size = new System.Drawing.Size(208, 21);
			this.lblPrimaryUnits.TabIndex = 12;
			this.lblPrimaryUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCountBy
			// 
			this.lblCountBy.BackColor = System.Drawing.SystemColors.Window;
			this.lblCountBy.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblCountBy.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblCountBy.ColorRight = System.Drawing.SystemColors.Control;
			this.lblCountBy.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblCountBy.EnableColorBorder = true;
			this.lblCountBy.EnableGradient = true;
			this.lblCountBy.Location = new System.Drawing.Point(88, 94);
			this.lblCountBy.Name = "lblCountBy";
			this.lblCountBy.Size = new System.Drawing.Size(208, 21);
			this.lblCountBy.TabIndex = 11;
			this.lblCountBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCapacity
			// 
			this.lblCapacity.BackColor = System.Drawing.SystemColors.Window;
			this.lblCapacity.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblCapacity.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblCapacity.ColorRight = System.Drawing.SystemColors.Control;
			this.lblCapacity.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblCapacity.EnableColorBorder = true;
			this.lblCapacity.EnableGradient = true;
			this.lblCapacity.Location = new System.Drawing.Point(88, 70);
			this.lblCapacity.Name = "lblCapacity";
			this.lblCapacity.Size = new System.Drawing.Size(208, 21);
			this.lblCapacity.TabIndex = 10;
			this.lblCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(16, 184);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(72, 16);
			this.label21.TabIndex = 8;
			this.label21.Text = "Filter:";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 152);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(72, 16);
			this.label18.TabIndex = 7;
			this.label18.Text = "Secondary:";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(16, 128);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(72, 16);
			this.label19.TabIndex = 6;
			this.label19.Text = "Primary:";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(16, 96);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 16);
			this.label15.TabIndex = 5;
			this.label15.Text = "Count By:";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(16, 72);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(72, 16);
			this.label16.TabIndex = 3;
			this.label16.Text = "Capacity:";
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.White;
			this.label17.Dock = System.Windows.Forms.DockStyle.Top;
			this.label17.Location = new System.Drawing.Point(0, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(328, 40);
			this.label17.TabIndex = 2;
			this.label17.Text = "Click Finish to configure the scale as shown below.";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// ScaleWizardForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(482, 304);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlFilters);
			this.Controls.Add(this.pnlCapacity);
			this.Controls.Add(this.pnlUnits);
			this.Controls.Add(this.pnlApplicationType);
			this.Controls.Add(this.pnlIntro);
			this.Controls.Add(this.pnlSummary);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "ScaleWizardForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scale Wizard";
			this.panel1.ResumeLayout(false);
			this.pnlIntro.ResumeLayout(false);
			this.pnlApplicationType.ResumeLayout(false);
			this.pnlCapacity.ResumeLayout(false);
			this.pnlUnits.ResumeLayout(false);
			this.pnlFilters.ResumeLayout(false);
			this.pnlSummary.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Adds the 24 count-by choices as invariant-culture strings with just as many decimals as
		/// each value needs: .0010 with N3 gives "0.001" and .1 with N1 gives "0.1", while whole
		/// values are literal text. LoadCapacityAndCountBy finds these exact strings with
		/// FindStringExact, and Graduations parses them back with the invariant culture.
		/// </summary>
		private void LoadCountBys()
		{
			cboCountBy.Items.Add(.00001.ToString("N5", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.00002.ToString("N5", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.00005.ToString("N5", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.00010.ToString("N4", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.00020.ToString("N4", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.00050.ToString("N4", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.0010.ToString("N3", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.0020.ToString("N3", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.0050.ToString("N3", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.010.ToString("N2", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.020.ToString("N2", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.050.ToString("N2", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.1.ToString("N1", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.2.ToString("N1", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add(.5.ToString("N1", CultureInfo.InvariantCulture));
			cboCountBy.Items.Add("1");
			cboCountBy.Items.Add("2");
			cboCountBy.Items.Add("5");
			cboCountBy.Items.Add("10");
			cboCountBy.Items.Add("20");
			cboCountBy.Items.Add("50");
			cboCountBy.Items.Add("100");
			cboCountBy.Items.Add("200");
			cboCountBy.Items.Add("500");
		}

		/// <summary>
		/// Each WizardUnits instance is shared by both combos, so a selected item in either carries
		/// the same conversion type. The last entry displays "None" but carries the Stones
		/// conversion.
		/// </summary>
		private void LoadUnits()
		{
			WizardUnits units = new WizardUnits("Pounds", ScaleFormatMultiplier.ConversionWeights.Pounds);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);

			units = new WizardUnits("Kilograms", ScaleFormatMultiplier.ConversionWeights.Kilograms);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);

			units = new WizardUnits("Short Tons", ScaleFormatMultiplier.ConversionWeights.ShortTons);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);
		
			units = new WizardUnits("Long Tons", ScaleFormatMultiplier.ConversionWeights.LongTons);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);

			units = new WizardUnits("Metric Tons", ScaleFormatMultiplier.ConversionWeights.MetricTons);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);
		
			units = new WizardUnits("Grams", ScaleFormatMultiplier.ConversionWeights.Grams);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);

			units = new WizardUnits("Ounces", ScaleFormatMultiplier.ConversionWeights.Ounces);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);

			units = new WizardUnits("None", ScaleFormatMultiplier.ConversionWeights.Stones);
			this.cboPrimaryUnits.Items.Add(units);
			this.cboSecondaryUnits.Items.Add(units);

			// Setting SelectedIndex raises cboPrimaryUnits_SelectedIndexChanged. The default pair
			// is Pounds primary and Kilograms secondary.
			this.cboPrimaryUnits.SelectedIndex = this.cboPrimaryUnits.FindStringExact("Pounds");
			this.cboSecondaryUnits.SelectedIndex = this.cboSecondaryUnits.FindStringExact("Kilograms");
		}

		private void LoadFilters()
		{
		}

		/// <summary>
		/// All six panels share one location and size, so the current one is shown by BringToFront.
		/// Disabling the others keeps their hidden controls from taking keyboard focus.
		/// </summary>
		private void SetCurrentPanel()
		{
			Panel currentPanel;

			m_atFinish = false;

			switch (m_currentStep)
			{
				case WizardStep.Intro:
				{
					currentPanel = pnlIntro;
					break;
				}

				case WizardStep.Application:
				{
					currentPanel = pnlApplicationType;
					break;
				}

				case WizardStep.Units:
				{
					currentPanel = pnlUnits;
					break;
				}

				case WizardStep.Capacity:
				{
					currentPanel = pnlCapacity;
					break;
				}

				case WizardStep.Filters:
				{
					currentPanel = pnlFilters;
					break;
				}

				default:
				{
					currentPanel = pnlSummary;
					m_atFinish = true;
					break;
				}
			}

			pnlIntro.Enabled = false;
			pnlApplicationType.Enabled = false;
			pnlCapacity.Enabled = false;
			pnlUnits.Enabled = false;
			pnlFilters.Enabled = false;
			pnlSummary.Enabled = false;

			currentPanel.Enabled = true;
			currentPanel.BringToFront();

			SetButtonStates();
			// The summary labels are refreshed on every page change, so the summary page always
			// reflects the current control values.
			ShowSummary();
		}

		/// <summary>
		/// Next's enabled state follows m_canMoveForward everywhere except the summary page. There
		/// it becomes Finish and stays enabled, even though btnNext_Click sets m_canMoveForward to
		/// false for that page.
		/// </summary>
		private void SetButtonStates()
		{
			if (!m_atFinish)
			{
				this.btnNext.Text = "&Next >";
				this.btnNext.Enabled = m_canMoveForward;
				this.btnBack.Enabled = m_canMoveBackward;
			}
			else
			{
				this.btnNext.Text = "&Finish";
				this.btnNext.Enabled = true;
				this.btnBack.Enabled = m_canMoveBackward;
			}
		}

		/// <summary>
		/// Copies control text verbatim. The filter label stays empty when no filter item is
		/// selected.
		/// </summary>
		private void ShowSummary()
		{
			this.lblCapacity.Text = this.txtCapacity.Text;
			this.lblCountBy.Text = this.cboCountBy.Text;
			this.lblPrimaryUnits.Text = this.cboPrimaryUnits.Text;
			this.lblSecondaryUnits.Text = this.cboSecondaryUnits.Text;

			this.lblFilter1.Text = this.cboDigitalFilter.Text;
		}

		/// <summary>
		/// Primary settings come straight from the chosen count-by text. The secondary count-by is
		/// derived: capacity times the primary-to-secondary multiplier, divided by the graduation
		/// count, then snapped to the nearest standard count-by. For example, 120000 at count-by 20
		/// gives 6000 graduations; with a multiplier of 0.5 the target is 120000 × 0.5 / 6000 = 10,
		/// which snaps to 10.
		/// </summary>
		private void WriteScaleSettings()
		{
			m_scaleData.Grads = Graduations;
			
			m_scaleData.PrimaryDecimalPoint = GetDecimalPointCommand(this.cboCountBy.Text);
			m_scaleData.PrimaryDisplayDivision = GetDisplayDivision(this.cboCountBy.Text);
			m_scaleData.PrimaryUnits = this.cboPrimaryUnits.Text;

			// Capacity is parsed with the current culture, as in txtCapacity_TextChanged. When
			// Graduations is 0, this division gives infinity or NaN. No entry then beats
			// FindClosestCountBy's starting difference, so the first count-by, 0.00001, is used.
			double SecondaryValue = Double.Parse(this.txtCapacity.Text, System.Globalization.CultureInfo.CurrentCulture) * GetSecondaryMultiplier() / Graduations;
			double SecondaryCountBy = FindClosestCountBy(SecondaryValue);
			// This format keeps only the significant decimals, so 0.01 becomes "0.01" and
			// GetDecimalPointCommand turns it into "8888.88".
			string SecondaryCountByStr = SecondaryCountBy.ToString("0.#####", CultureInfo.InvariantCulture);

			m_scaleData.SecondaryDecimalPoint = GetDecimalPointCommand(SecondaryCountByStr);
			m_scaleData.SecondaryDisplayDivision = GetDisplayDivision(SecondaryCountByStr);
			m_scaleData.SecondaryMultiplier = GetSecondaryMultiplier();
			m_scaleData.SecondaryUnits = this.cboSecondaryUnits.Text;
		}

		/// <summary>
		/// Picks the display division from the count-by's significant digit by searching for "1",
		/// then "2", and falling back to "5". So "10" and "0.001" give "1", "20" gives "2", and
		/// "0.05" gives "5". Every count-by in both lists has exactly one nonzero digit, drawn from
		/// 1, 2 and 5.
		/// </summary>
		private string GetDisplayDivision(string CountBy)
		{
			if (CountBy.IndexOf("1") >= 0)
				return "1";
			else if (CountBy.IndexOf("2") >= 0)
				return "2";
			else
				return "5";
		}

		/// <summary>
		/// Builds a template of WEIGHT_DIGITS eights after RATTLETRAP_OFF and places a point so
		/// that as many eights follow it as the count-by has decimals. For "0.005" that is 5 - 1 -
		/// 1 = 3 decimals, so the point goes in at index 6 - 3 = 3. A count-by without a point that
		/// ends in 0, such as "20" or "500", instead gets five eights and a final "0"; any other
		/// whole count-by keeps the plain six eights.
		/// </summary>
		private string GetDecimalPointCommand(string CountBy)
		{
			string StandardChar = "8";
			string StandardDecimal = RATTLETRAP_OFF;

			for (int i=0; i<WEIGHT_DIGITS; i++)
				StandardDecimal += StandardChar;

			int DecimalIndex = CountBy.IndexOf(".");
			if (DecimalIndex >= 0)
				StandardDecimal = StandardDecimal.Insert(WEIGHT_DIGITS - (CountBy.Length - DecimalIndex - 1), ".");
			else if (CountBy.EndsWith("0"))
			{
				StandardDecimal = RATTLETRAP_OFF;
				for (int i=0; i<WEIGHT_DIGITS - 1; i++)
					StandardDecimal += StandardChar;
				StandardDecimal += "0";
			}

			return StandardDecimal;
		}

		/// <summary>
		/// Linear scan for the array entry nearest Target. The strict less-than keeps the earlier,
		/// smaller entry on a tie. For example, a target of 7 is 2 from 5 and 3 from 10, so 5 is
		/// returned. Because the running difference starts at 100000, a target more than 100000
		/// from every entry, such as 200000, leaves the index at 0 and returns 0.00001.
		/// </summary>
		private double FindClosestCountBy(double Target)
		{
			int recordIndex = 0;
			double difference = 100000D;

			for (int i=0; i<=m_countbyValues.GetUpperBound(0); i++)
			{
				double calculatedDifference = Math.Abs(m_countbyValues[i] - Target);
				if (calculatedDifference < difference)
				{
					difference = calculatedDifference;
					recordIndex = i;
				}
			}
			return m_countbyValues[recordIndex];
		}

		/// <summary>
		/// Asks ScaleFormatMultiplier for the primary-to-secondary factor as a string and parses it
		/// with the current culture. Both combos need a selection. LoadUnits selects one in each,
		/// and their DropDownList style gives the user no way to clear it.
		/// </summary>
		private double GetSecondaryMultiplier()
		{
			WizardUnits primary = (WizardUnits)this.cboPrimaryUnits.SelectedItem;
			WizardUnits secondary = (WizardUnits)this.cboSecondaryUnits.SelectedItem;

			return Double.Parse(ScaleFormatMultiplier.GetFormattedMultiplier(primary.ConvertType, secondary.ConvertType), System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Default filter per application: 32 for truck, 16 for heavy floor and hopper, and 8 for
		/// floor and bench. FindStringExact returns -1 when the text is not in the list, and
		/// assigning -1 leaves the filter combo with no selection.
		/// </summary>
		private void LoadFilterByApplication()
		{
			if (optTruckScale.Checked)
				cboDigitalFilter.SelectedIndex = cboDigitalFilter.FindStringExact("32");
			else if (optHeavyFloorScale.Checked)
				cboDigitalFilter.SelectedIndex = cboDigitalFilter.FindStringExact("16");
			else if (optFloorScale.Checked)
				cboDigitalFilter.SelectedIndex = cboDigitalFilter.FindStringExact("8");
			else if (optBenchScale.Checked)
				cboDigitalFilter.SelectedIndex = cboDigitalFilter.FindStringExact("8");
			else if (optHopperScale.Checked)
				cboDigitalFilter.SelectedIndex = cboDigitalFilter.FindStringExact("16");
		}

		/// <summary>
		/// Fills in the default capacity and count-by for the checked application and primary unit,
		/// replacing anything the user typed; truck in pounds, for example, gives 120000 at
		/// count-by 20, which is 6000 graduations. Setting txtCapacity.Text raises
		/// txtCapacity_TextChanged, so the error state and graduation label update, and the
		/// count-by change does the same through its own handler. With no application option
		/// checked, nothing changes.
		/// </summary>
		private void LoadCapacityAndCountBy()
		{
			// The conversion type is read from the selected item, so with no primary unit selected
			// there is nothing to base defaults on.
			if (this.cboPrimaryUnits.SelectedIndex == -1)
				return;

			WizardUnits primary = (WizardUnits)this.cboPrimaryUnits.SelectedItem;

			if (this.optTruckScale.Checked)
			{
				if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds)
				{
					this.txtCapacity.Text = "120000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("20");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms)
				{
					this.txtCapacity.Text = "60000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("10");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons)
				{
					this.txtCapacity.Text = "60";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.01");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons)
				{
					this.txtCapacity.Text = "60";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.01");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons)
				{
					this.txtCapacity.Text = "60";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.01");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Grams)
				{
					this.txtCapacity.Text = (60000 * 1000).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("500");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces)
				{
					this.txtCapacity.Text = (60000 * 32).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("200");
				}
				else
				{
					// Any other unit, here the entry shown as "None", gets 10000 at count-by 2;
					// the other application branches end the same way.
					this.txtCapacity.Text = "10000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("2");
				}
			}
			else if (this.optHeavyFloorScale.Checked)
			{
				if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds)
				{
					this.txtCapacity.Text = "10000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("2");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms)
				{
					this.txtCapacity.Text = "5000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("1");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons)
				{
					this.txtCapacity.Text = "5";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.001");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons)
				{
					this.txtCapacity.Text = "5";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.001");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons)
				{
					this.txtCapacity.Text = "5";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.001");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Grams)
				{
					this.txtCapacity.Text = (5000 * 1000).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("500");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces)
				{
					this.txtCapacity.Text = (5000 * 32).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("20");
				}
				else
				{
					this.txtCapacity.Text = "10000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("2");
				}
			}
			else if (this.optFloorScale.Checked)
			{
				if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds)
				{
					this.txtCapacity.Text = "5000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("1");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms)
				{
					this.txtCapacity.Text = "2500";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.5");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons)
				{
					this.txtCapacity.Text = "2";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.005");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons)
				{
					this.txtCapacity.Text = "2";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.005");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons)
				{
					this.txtCapacity.Text = "2";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.005");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Grams)
				{
					this.txtCapacity.Text = (2500 * 1000).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("500");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces)
				{
					this.txtCapacity.Text = (2500 * 32).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("20");
				}
				else
				{
					this.txtCapacity.Text = "10000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("2");
				}
			}
			else if (this.optBenchScale.Checked)
			{
				if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds)
				{
					this.txtCapacity.Text = "100";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.02");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms)
				{
					this.txtCapacity.Text = "50";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.01");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons)
				{
					// A capacity of "0" passes the integer check in txtCapacity_TextChanged and
					// gives 0 graduations.
					this.txtCapacity.Text = "0";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("1");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons)
				{
					this.txtCapacity.Text = "0";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("1");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons)
				{
					this.txtCapacity.Text = "0";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("1");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Grams)
				{
					this.txtCapacity.Text = (50 * 1000).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("10");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces)
				{
					this.txtCapacity.Text = (50 * 32).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.05");
				}
				else
				{
					this.txtCapacity.Text = "10000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("2");
				}
			}
			else if (this.optHopperScale.Checked)
			{
				if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds)
				{
					this.txtCapacity.Text = "10000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("5");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms)
				{
					this.txtCapacity.Text = "5000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("2");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons)
				{
					this.txtCapacity.Text = "5";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.002");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons)
				{
					this.txtCapacity.Text = "5";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.002");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons)
				{
					this.txtCapacity.Text = "5";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("0.002");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Grams)
				{
					this.txtCapacity.Text = (5000 * 1000).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("500");
				}
				else if (primary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces)
				{
					this.txtCapacity.Text = (5000 * 32).ToString();
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("50");
				}
				else
				{
					this.txtCapacity.Text = "10000";
					this.cboCountBy.SelectedIndex = this.cboCountBy.FindStringExact("2");
				}
			}
		}

		#region Form Event Handlers

		/// <summary>
		/// On a modal dialog, assigning DialogResult closes the form. m_scaleData is not written.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Advances one page and sets the flags that SetCurrentPanel then applies to the buttons.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (m_currentStep == WizardStep.Intro)
			{
				m_currentStep = WizardStep.Application;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Application)
			{
				m_currentStep = WizardStep.Units;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Units)
			{
				m_currentStep = WizardStep.Capacity;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Capacity)
			{
				// Stays on the capacity page while txtCapacity carries error text, which
				// txtCapacity_TextChanged sets whenever the text is not a valid int. Returning
				// here also skips SetCurrentPanel.
				if (this.errorProvider1.GetError(this.txtCapacity).Length > 0)
					return;
				m_currentStep = WizardStep.Filters;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Filters)
			{
				m_currentStep = WizardStep.Summary;
				m_canMoveForward = false;
				m_canMoveBackward = true;
			}
			else
			{
				// Write all the scale settings at this point
				WriteScaleSettings();
				// On a modal dialog, setting OK closes it once this handler returns;
				// SetCurrentPanel below still runs before then.
				DialogResult = DialogResult.OK;
			}

			SetCurrentPanel();
			return;
		}

		/// <summary>
		/// Steps back one page; Back on the intro page just shows it again. Reaching the intro page
		/// turns Back off again.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			if (m_currentStep == WizardStep.Intro)
			{
				m_currentStep = WizardStep.Intro;
				m_canMoveForward = true;
				m_canMoveBackward = false;
			}
			else if (m_currentStep == WizardStep.Application)
			{
				m_currentStep = WizardStep.Intro;
				m_canMoveForward = true;
				m_canMoveBackward = false;
			}
			else if (m_currentStep == WizardStep.Units)
			{
				m_currentStep = WizardStep.Application;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Capacity)
			{
				m_currentStep = WizardStep.Units;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else if (m_currentStep == WizardStep.Filters)
			{
				m_currentStep = WizardStep.Capacity;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}
			else
			{
				m_currentStep = WizardStep.Filters;
				m_canMoveForward = true;
				m_canMoveBackward = true;
			}

			SetCurrentPanel();
			return;
		}

		#endregion

		#region Control Event Handlers

		/// <summary>
		/// int.Parse with the current culture rejects empty text, non-numeric text, group
		/// separators and values beyond Int32. Each failure sets the error message that
		/// btnNext_Click checks, and a valid number clears it.
		/// </summary>
		private void txtCapacity_TextChanged(object sender, EventArgs e)
		{
			try
			{
				int value = int.Parse(this.txtCapacity.Text, System.Globalization.CultureInfo.CurrentCulture);
				this.errorProvider1.SetError(this.txtCapacity, "");
			}
			catch
			{
				this.errorProvider1.SetIconAlignment(this.txtCapacity, ErrorIconAlignment.MiddleRight);
				this.errorProvider1.SetError(this.txtCapacity, "Value out of range");
			}

			// Graduations recomputes from the raw text, so invalid input shows 0 here.
			this.lblGraduations.Text = Graduations.ToString();
		}

		private void cboCountBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Graduations reads the combo's current Text, so the label follows the new selection.
			this.lblGraduations.Text = Graduations.ToString();
		}

		/// <summary>
		/// Changing the primary unit replaces capacity and count-by with that unit's defaults for
		/// the current application.
		/// </summary>
		private void cboPrimaryUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadCapacityAndCountBy();
		}

		/// <summary>
		/// Raised for the option being cleared as well as the one being set, so the defaults may be
		/// applied more than once per change.
		/// </summary>
		private void ApplicationType_CheckedChanged(object sender, EventArgs e)
		{
			LoadFilterByApplication();
			LoadCapacityAndCountBy();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Capacity divided by count-by, truncated toward zero: 125 at count-by 2 gives 62.5,
		/// returned as 62. The count-by text is parsed with the invariant culture because
		/// LoadCountBys formats it that way, while capacity uses the current culture. A result
		/// above IndicatorChildBase.MaxWeightValue is reported as that maximum plus one. Any parse
		/// failure, such as an empty capacity or no count-by selected, returns 0.
		/// </summary>
		public int Graduations
		{
			get
			{
			    try
			    {
				    double graduations = (Int32.Parse(this.txtCapacity.Text, System.Globalization.CultureInfo.CurrentCulture) / Double.Parse(this.cboCountBy.Text, System.Globalization.CultureInfo.InvariantCulture));

				    if (graduations > IndicatorChildBase.MaxWeightValue)
					    return IndicatorChildBase.MaxWeightValue + 1;

				    return (int)graduations;
			    }
			    catch
			    {
				    return 0;
			    }
			}
		}

		#endregion

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws an etched line, dark over light, along the top edge of the button strip.
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, this.panel1.Width, 0);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, this.panel1.Width, 1);
		}

		/// <summary>
		/// Shared by the application, capacity, units, filters and summary panels. It draws the
		/// same etched line just below their header labels, using label4's height for all of them
		/// because every header label is 40 pixels high, so the lines fall at y 41 and 42.
		/// </summary>
		private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Panel panel = (Panel)sender;
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.label4.Height + 1, panel.Width, this.label4.Height + 1);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, this.label4.Height + 2, panel.Width, this.label4.Height + 2);
		}
	}
}
