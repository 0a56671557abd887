// From 085_EVTADORRevolutionrev120plus/src/ScaleWizardForm.cs, namespace renamed; the scale's members named as ScalesData names them, and the secondary count-by (no setting here, with its count-by table) replaced by the secondary multiplier.
using System;  
using System.Globalization;  
using System.Drawing;  
using System.ComponentModel;  
using System.Windows.Forms;  
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev320isplus.Scales  
{  
	/// <summary>
	/// A modal wizard that leads through intro, application type, units, capacity and filter panels
	/// to a summary. It fills each panel with defaults for the chosen application and unit. The
	/// ScalesData handed to the constructor is read for its limits and filter list while the form
	/// runs, and is written only when Finish is clicked. Cancel leaves it untouched. Both Finish
	/// and Cancel end by setting DialogResult, which closes the form when it is shown with
	/// ShowDialog.
	/// </summary>
	public class ScaleWizardForm : System.Windows.Forms.Form  
	{
        #region public properties

        /// <summary>
        /// This is the number of graduations, capacity divided by count-by, for the current
        /// capacity and count-by inputs.
        /// </summary>
        public int Graduations
        {
            // The value is recomputed from the control text on every read and never cached. The
            // capacity label, the handlers that refresh it and WriteScaleSettings therefore all
            // see the inputs as they stand at that moment.
            get
            {
                try
                {
                    // Capacity must be a whole number, since int.Parse rejects "2.5", while the
                    // count-by may be fractional. The cast below truncates, so 7 / 2 = 3.5 becomes
                    // 3. For example, 120000 / 20 gives 6000.
                    double Grads = ( int.Parse(txtCapacity.Text, CultureInfo.CurrentCulture ) / double.Parse(cboCountBy.Text, CultureInfo.CurrentCulture ) );
                    // Anything above the maximum reports one past it instead of the true count.
                    // Unparsable or empty text ends in the catch and reports 0.
                    if (Grads > m_scaleData.MaxWeightValue)
                        return m_scaleData.MaxWeightValue + 1;
                    else
                        return (int)Grads;
                }
                catch
                {
                    // This branch is also taken while the count-by combo has no selection. Its
                    // Text is then empty, so double.Parse throws before any division happens.
                    return 0;
                }
            }
        }

        #endregion

        #region private definitions and variables

        // Steps
        private enum WizardStep { Intro, Application, Units, Capacity, Filters, Summary  };
        /// <summary>
        /// This class pairs a display name with its conversion type so that a combo item carries
        /// both.
        /// </summary>
        private class WizardUnits
        {
            /// <summary>
            /// This is the display text shown in both unit combos. It is also the exact string that
            /// WriteScaleSettings stores as PrimaryUnits or SecondaryUnits.
            /// </summary>
            public readonly string Name;
            /// <summary>
            /// LoadCapacityAndCountBy branches on this conversion type, and GetSecondaryMultiplier
            /// passes it to ScaleFormatMultiplier for both units.
            /// </summary>
            public readonly ScaleFormatMultiplier.ConversionWeights ConvertType;
            public WizardUnits(string name, ScaleFormatMultiplier.ConversionWeights convertType)
            {
                Name = name;
                ConvertType = convertType;
            }

            /// <summary>
            /// A ComboBox shows an object item through ToString. Returning Name is what lets
            /// FindStringExact("Pounds") and the combo's Text match this entry.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        // Current step
		private WizardStep m_currentStep;
        // Number of digits provided for weights
        private const int WEIGHT_DIGITS = 6;
        // True if it is possible to move forward to the next panel; false otherwise
		private bool m_canMoveForward = true;
        // True if it is possible to move backward to the previous panel; false otherwise
		private bool m_canMoveBackward;
        // True if we're currently looking at the Finish panel; false otherwise
		private bool m_atFinish;
        // Reference to the ScalesData object that describes this scale
        private ScalesData m_scaleData;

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
		private System.Windows.Forms.Panel pnlCapacity;
		private System.Windows.Forms.TextBox txtCapacity;
		private System.Windows.Forms.ComboBox cboCountBy;
		private EVTADOR.Revolution.Library.GradientLabel lblGraduations;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Panel pnlUnits;
		private System.Windows.Forms.ComboBox cboSecondaryUnits;
		private System.Windows.Forms.ComboBox cboPrimaryUnits;
		private System.Windows.Forms.Panel pnlFilters;
		private System.Windows.Forms.ComboBox cboDigitalFilter1;
		private System.Windows.Forms.ComboBox cboDigitalFilter2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel pnlSummary;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private EVTADOR.Revolution.Library.GradientLabel lblFilter2;
		private EVTADOR.Revolution.Library.GradientLabel lblFilter1;
		private EVTADOR.Revolution.Library.GradientLabel lblSecondaryUnits;
		private EVTADOR.Revolution.Library.GradientLabel lblPrimaryUnits;
		private EVTADOR.Revolution.Library.GradientLabel lblCountBy;
		private EVTADOR.Revolution.Library.GradientLabel lblCapacity;
		private System.Windows.Forms.ComboBox cboDigitalFilter3;
		private System.Windows.Forms.Label label22;
		private EVTADOR.Revolution.Library.GradientLabel lblFilter3;
		private System.ComponentModel.Container components = null;

        #endregion

        #region constructor and destructor

        /// <summary>
        /// The wizard both reads from this scale (MaxWeightValue, DigitalFilterList and the zero
        /// and motion band lists) and writes the chosen settings back into it on Finish.
        /// </summary>
        public ScaleWizardForm(ScalesData scaleData)
        {
            // This runs first because every loader below fills or selects items in controls that
            // this call creates.
            InitializeComponent();
            // This must be assigned before LoadFilters reads DigitalFilterList. It must also come
            // before the truck option below sets the capacity text, because the TextChanged
            // handler reads Graduations and, through it, MaxWeightValue.
            m_scaleData = scaleData;
            // The order matters. The count-by and unit lists must exist before a unit is selected,
            // because selecting one runs LoadCapacityAndCountBy. The filter lists must be filled
            // before the truck option is checked, because that fires
            // ApplicationType_CheckedChanged, which looks up filter entries by text.
            LoadCountBys();
            LoadUnits();
            LoadFilters();
            // No option is checked before this, so the unit selection made in LoadUnits loads no
            // capacity. This line fires the first load of filters, capacity and count-by for the
            // truck scale.
            optTruckScale.Checked = true;
            // The wizard starts at the intro with the field defaults, m_canMoveForward true and
            // m_canMoveBackward false, so Next is enabled and Back is disabled on first display.
            m_currentStep = WizardStep.Intro;
            SetCurrentPanel();
        }
        /// <summary>
        /// Only the designer container is disposed here. The ScalesData passed in is not released
        /// by this form.
        /// </summary>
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

        #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EVTADOR.Revolution.rev320isplus.Scales.ScaleWizardForm));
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
			this.cboDigitalFilter3 = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.cboDigitalFilter1 = new System.Windows.Forms.ComboBox();
			this.cboDigitalFilter2 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.pnlSummary = new System.Windows.Forms.Panel();
			this.lblFilter3 = new EVTADOR.Revolution.Library.GradientLabel();
			this.lblFilter2 = new EVTADOR.Revolution.Library.GradientLabel();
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
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {this.btnCancel,
																				 this.btnBack,
																				 this.btnNext});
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
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(384, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnBack
			// 
			this.btnBack.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnBack.Location = new System.Drawing.Point(206, 8);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 24);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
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
			this.pnlIntro.Controls.AddRange(new System.Windows.Forms.Control[] {this.label3,
																				   this.label2,
																				   this.label1});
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
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(160, 264);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// pnlApplicationType
			// 
			this.pnlApplicationType.Controls.AddRange(new System.Windows.Forms.Control[] {this.optHopperScale,
																							  this.optBenchScale,
																							  this.optFloorScale,
																							  this.optHeavyFloorScale,
																							  this.optTruckScale,
																							  this.label4});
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
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(328, 40);
			this.label4.TabIndex = 2;
			this.label4.Text = "Select the basic application type that fits your installation.";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlCapacity
			// 
			this.pnlCapacity.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblGraduations,
																					  this.cboCountBy,
																					  this.txtCapacity,
																					  this.label8,
																					  this.label7,
																					  this.label6,
																					  this.label5});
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
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(328, 40);
			this.label5.TabIndex = 2;
			this.label5.Text = "Enter the desired scale capacity and count-by below.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlUnits
			// 
			this.pnlUnits.Controls.AddRange(new System.Windows.Forms.Control[] {this.cboPrimaryUnits,
																				   this.cboSecondaryUnits,
																				   this.label10,
																				   this.label12,
																				   this.label13});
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
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(328, 40);
			this.label13.TabIndex = 2;
			this.label13.Text = "Select the desired scale units.";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlFilters
			// 
			this.pnlFilters.Controls.AddRange(new System.Windows.Forms.Control[] {this.cboDigitalFilter3,
																					 this.label22,
																					 this.cboDigitalFilter1,
																					 this.cboDigitalFilter2,
																					 this.label9,
																					 this.label11,
																					 this.label14});
			this.pnlFilters.Location = new System.Drawing.Point(160, 0);
			this.pnlFilters.Name = "pnlFilters";
			this.pnlFilters.Size = new System.Drawing.Size(328, 264);
			this.pnlFilters.TabIndex = 8;
			this.pnlFilters.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// cboDigitalFilter3
			// 
			this.cboDigitalFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDigitalFilter3.Location = new System.Drawing.Point(88, 152);
			this.cboDigitalFilter3.Name = "cboDigitalFilter3";
			this.cboDigitalFilter3.Size = new System.Drawing.Size(208, 21);
			this.cboDigitalFilter3.TabIndex = 10;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(16, 154);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(72, 16);
			this.label22.TabIndex = 9;
			this.label22.Text = "Stage Three:";
			// 
			// cboDigitalFilter1
			// 
			this.cboDigitalFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDigitalFilter1.Location = new System.Drawing.Point(88, 70);
			this.cboDigitalFilter1.Name = "cboDigitalFilter1";
			this.cboDigitalFilter1.Size = new System.Drawing.Size(208, 21);
			this.cboDigitalFilter1.TabIndex = 8;
			// 
			// cboDigitalFilter2
			// 
			this.cboDigitalFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDigitalFilter2.Location = new System.Drawing.Point(88, 110);
			this.cboDigitalFilter2.Name = "cboDigitalFilter2";
			this.cboDigitalFilter2.Size = new System.Drawing.Size(208, 21);
			this.cboDigitalFilter2.TabIndex = 7;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 112);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 5;
			this.label9.Text = "Stage Two:";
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
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(328, 40);
			this.label14.TabIndex = 2;
			this.label14.Text = "Selected the desired digital filtering for your application.";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlSummary
			// 
			this.pnlSummary.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblFilter3,
																					 this.lblFilter2,
																					 this.lblFilter1,
																					 this.lblSecondaryUnits,
																					 this.lblPrimaryUnits,
																					 this.lblCountBy,
																					 this.lblCapacity,
																					 this.label21,
																					 this.label18,
																					 this.label19,
																					 this.label15,
																					 this.label16,
																					 this.label17});
			this.pnlSummary.Location = new System.Drawing.Point(160, 0);
			this.pnlSummary.Name = "pnlSummary";
			this.pnlSummary.Size = new System.Drawing.Size(328, 264);
			this.pnlSummary.TabIndex = 9;
			this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardPanels_Paint);
			// 
			// lblFilter3
			// 
			this.lblFilter3.BackColor = System.Drawing.SystemColors.Window;
			this.lblFilter3.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblFilter3.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblFilter3.ColorRight = System.Drawing.SystemColors.Control;
			this.lblFilter3.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblFilter3.EnableColorBorder = true;
			this.lblFilter3.EnableGradient = true;
			this.lblFilter3.Location = new System.Drawing.Point(240, 182);
			this.lblFilter3.Name = "lblFilter3";
			this.lblFilter3.Size = new System.Drawing.Size(56, 21);
			this.lblFilter3.TabIndex = 16;
			this.lblFilter3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFilter2
			// 
			this.lblFilter2.BackColor = System.Drawing.SystemColors.Window;
			this.lblFilter2.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblFilter2.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblFilter2.ColorRight = System.Drawing.SystemColors.Control;
			this.lblFilter2.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblFilter2.EnableColorBorder = true;
			this.lblFilter2.EnableGradient = true;
			this.lblFilter2.Location = new System.Drawing.Point(164, 182);
			this.lblFilter2.Name = "lblFilter2";
			this.lblFilter2.Size = new System.Drawing.Size(56, 21);
			this.lblFilter2.TabIndex = 15;
			this.lblFilter2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.label21.Text = "Filters:";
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
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(328, 40);
			this.label17.TabIndex = 2;
			this.label17.Text = "Click Finish to configure the scale as shown below.";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// errorProvider1
			// 
			this.errorProvider1.DataMember = null;
			// 
			// ScaleWizardForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(482, 304);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pictureBox1,
																		  this.panel1,
																		  this.pnlSummary,
																		  this.pnlFilters,
																		  this.pnlCapacity,
																		  this.pnlUnits,
																		  this.pnlApplicationType,
																		  this.pnlIntro});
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

        #endregion

        #region private methods

        /// <summary>
        /// LoadCapacityAndCountBy selects entries by their exact text. A lookup for text not in
        /// this list returns -1, and assigning that clears the selection. The N formats follow the
        /// current culture, so texts such as "0.01" match only where that culture writes "." as the
        /// decimal separator.
        /// </summary>
        private void LoadCountBys()
        {
            // Supported Count-By values
            cboCountBy.Items.Add(0.00001.ToString("N5"));
            // Each N format keeps exactly as many decimals as the value has, so 0.00002 shows as
            // "0.00002" under a culture that writes "." as the separator. GetDecimalPointCommand
            // later counts these decimals to place the point in the weight mask.
            cboCountBy.Items.Add(0.00002.ToString("N5"));
            cboCountBy.Items.Add(0.00005.ToString("N5"));
            cboCountBy.Items.Add(0.0001.ToString("N4"));
            cboCountBy.Items.Add(0.0002.ToString("N4"));
            cboCountBy.Items.Add(0.0005.ToString("N4"));
            cboCountBy.Items.Add(0.001.ToString("N3"));
            cboCountBy.Items.Add(0.002.ToString("N3"));
            cboCountBy.Items.Add(0.005.ToString("N3"));
            cboCountBy.Items.Add(0.01.ToString("N2"));
            cboCountBy.Items.Add(0.02.ToString("N2"));
            cboCountBy.Items.Add(0.05.ToString("N2"));
            cboCountBy.Items.Add(0.1.ToString("N1"));
            cboCountBy.Items.Add(0.2.ToString("N1"));
            cboCountBy.Items.Add(0.5.ToString("N1"));
            // Whole count-bys are added as literals with no decimal point. GetDecimalPointCommand
            // gives them a mask with no point, and their text reads the same under every culture.
            cboCountBy.Items.Add("1");
            cboCountBy.Items.Add("2");
            cboCountBy.Items.Add("5");
            cboCountBy.Items.Add("10");
            cboCountBy.Items.Add("20");
            // The list runs 1, 2, 5 across each decade. GetDisplayDivision reduces every entry
            // here to one of 1, 2, 5, 10, 20 or 50.
            cboCountBy.Items.Add("50");
        }
        private void LoadUnits()
        {
            // The same WizardUnits instance goes into both combos. ToString supplies the displayed
            // text that FindStringExact and Text see. cboPrimaryUnits.Text is what gets stored as
            // PrimaryUnits.
            WizardUnits unit;
            // Supported Unit Conversions
            unit = new WizardUnits("Pounds", ScaleFormatMultiplier.ConversionWeights.Pounds );
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);
            unit = new WizardUnits("Kilograms", ScaleFormatMultiplier.ConversionWeights.Kilograms);
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);
            unit = new WizardUnits("Short Tons", ScaleFormatMultiplier.ConversionWeights.ShortTons);
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);
            unit = new WizardUnits("Long Tons", ScaleFormatMultiplier.ConversionWeights.LongTons);
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);
            unit = new WizardUnits("Metric Tons", ScaleFormatMultiplier.ConversionWeights.MetricTons);
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);
            unit = new WizardUnits("Grams", ScaleFormatMultiplier.ConversionWeights.Grams);
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);
            unit = new WizardUnits("Ounces", ScaleFormatMultiplier.ConversionWeights.Ounces);
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);
            // LoadCapacityAndCountBy tests the conversion types it knows and treats everything
            // else through its final branch, so this entry falls there.
            unit = new WizardUnits("None", ScaleFormatMultiplier.ConversionWeights.Stones);
            this.cboPrimaryUnits.Items.Add(unit);
            this.cboSecondaryUnits.Items.Add(unit);

            // Setting this index fires cboPrimaryUnits_SelectedIndexChanged.
            this.cboPrimaryUnits.SelectedIndex = this.cboPrimaryUnits.FindStringExact("Pounds");
            // cboSecondaryUnits has no SelectedIndexChanged handler, so this selection triggers
            // nothing. The secondary unit matters only when WriteScaleSettings reads it for the
            // multiplier and the stored name.
            this.cboSecondaryUnits.SelectedIndex = this.cboSecondaryUnits.FindStringExact("Kilograms");
        }

        /// <summary>
        /// The three filter stages are filled from the same list, and no item is selected here.
        /// LoadFilterByApplication picks the stage entries once an application option is checked.
        /// The item text shown is exactly the text later written to DigitalFilter1 through
        /// DigitalFilter3.
        /// </summary>
        private void LoadFilters()
        {
            //load configured filters into combo
            this.cboDigitalFilter1.Items.AddRange(m_scaleData.DigitalFilterList.HumanReadableArray);
            this.cboDigitalFilter2.Items.AddRange(m_scaleData.DigitalFilterList.HumanReadableArray);
            this.cboDigitalFilter3.Items.AddRange(m_scaleData.DigitalFilterList.HumanReadableArray);
        }

        /// <summary>
        /// Highlights the current wizard panel
        /// </summary>
        private void SetCurrentPanel()
        {
            // Every branch of the switch assigns this, including default, so it needs no initial
            // value before use below.
            Panel currentPanel;
            // The flag is cleared first so that only the default branch turns the Finish state
            // back on. Every other step leaves it false.
            m_atFinish = false;
            switch( m_currentStep )
            {
                case WizardStep.Intro:
                    currentPanel = pnlIntro;
                    break;
                case WizardStep.Application:
                    currentPanel = pnlApplicationType;
                    break;
                case WizardStep.Units:
                    currentPanel = pnlUnits;
                    break;
                case WizardStep.Capacity:
                    currentPanel = pnlCapacity;
                    break;
                case WizardStep.Filters:
                    currentPanel = pnlFilters;
                    break;
                // Summary is the only step that reaches the default case.
                default:
                    currentPanel = pnlSummary;
                    m_atFinish = true;
                    break;
            }
            // Every panel sits at the same location. BringToFront decides which one is visible,
            // and disabling the rest keeps their controls from taking focus or tab stops while
            // hidden.
            pnlIntro.Enabled = false;
            pnlApplicationType.Enabled = false;
            pnlCapacity.Enabled = false;
            pnlUnits.Enabled = false;
            pnlFilters.Enabled = false;
            pnlSummary.Enabled = false;
            currentPanel.Enabled = true;
            currentPanel.BringToFront();

            // Set up buttons appropriately.
            SetButtonStates();

            // The summary is refreshed on every step, so it always mirrors the current control
            // values when it comes to the front.
            ShowSummary();
        }

        /// <summary>
        /// This reads the flags that btnNext_Click and btnBack_Click set just before calling
        /// SetCurrentPanel, so changing those flags has no visible effect until this runs.
        /// </summary>
        private void SetButtonStates()
        {
            // On the summary step m_canMoveForward is false, but Next is still enabled here
            // because it now acts as Finish.
            if (m_atFinish)
            {
                btnNext.Text = "&Finish";
                btnNext.Enabled = true;
                // Back still follows m_canMoveBackward, which btnNext_Click sets to true on
                // reaching the summary.
                btnBack.Enabled = m_canMoveBackward;
            }
            else
            {
                btnNext.Text = "&Next >";
                // Forward is true on every step before the summary, so Next is enabled throughout
                // the earlier panels.
                btnNext.Enabled = m_canMoveForward;
                btnBack.Enabled = m_canMoveBackward;
            }
        }

        /// <summary>
        /// The raw control text is copied with no validation. A capacity that fails to parse
        /// appears on the summary exactly as typed, and a filter stage with no selection shows
        /// blank.
        /// </summary>
        private void ShowSummary()
        {
            lblCapacity.Text = txtCapacity.Text;
            lblCountBy.Text = cboCountBy.Text;
            lblPrimaryUnits.Text = cboPrimaryUnits.Text;
            lblSecondaryUnits.Text = cboSecondaryUnits.Text;
            lblFilter1.Text = cboDigitalFilter1.Text;
            lblFilter2.Text = cboDigitalFilter2.Text;
            lblFilter3.Text = cboDigitalFilter3.Text;
        }

        /// <summary>
        /// This copies the wizard's choices into m_scaleData. The secondary decimal point and
        /// display division are derived rather than chosen by the user.
        /// </summary>
        private void WriteScaleSettings()
        {
            // Graduations reparses the current text, so the summary shown and the values written
            // agree only because the panels cannot change after Finish.
            m_scaleData.Graduations = Graduations;
            // For example, count-by "0.01" gives the mask "8888.88" here and the display division
            // "1" on the next line.
            m_scaleData.PrimaryDecimalPoint = GetDecimalPointCommand(cboCountBy.Text);
            m_scaleData.PrimaryDisplayDivision = GetDisplayDivision(cboCountBy.Text);
            // This stores the display name, such as "Pounds" or "None", rather than the conversion
            // type.
            m_scaleData.PrimaryUnits = cboPrimaryUnits.Text;
            // The multiplier is derived from the conversion types of the two selected units, not
            // from anything typed.
            m_scaleData.SecondaryMultiplier = GetSecondaryMultiplier();
            m_scaleData.SecondaryUnits = cboSecondaryUnits.Text;
            m_scaleData.DigitalFilter1 = cboDigitalFilter1.Text;
            m_scaleData.DigitalFilter2 = cboDigitalFilter2.Text;
            m_scaleData.DigitalFilter3 = cboDigitalFilter3.Text;

            //set scale bend based on scale type specifics
            if ( optTruckScale.Checked )
            {
                // One option is checked at this point. The constructor checks the truck option,
                // and the five radio buttons share one panel, so checking one unchecks the rest.
                // Each band value comes from the list's GetHumanReadable called with the text
                // given here.
                m_scaleData.ZeroRange = m_scaleData.ZeroRangeList.GetHumanReadable("1.9%");
                m_scaleData.ZeroTrackBand = m_scaleData.ZeroTrackBandList.GetHumanReadable("3D");
                m_scaleData.MotionBand = m_scaleData.MotionBandList.GetHumanReadable("3D");
            }
            else if ( optHeavyFloorScale.Checked )
            {
                // The heavy floor scale differs from the truck settings only in the zero track
                // band, which is "0.5D" instead of "3D".
                m_scaleData.ZeroRange = m_scaleData.ZeroRangeList.GetHumanReadable("1.9%");
                m_scaleData.ZeroTrackBand = m_scaleData.ZeroTrackBandList.GetHumanReadable("0.5D");
                m_scaleData.MotionBand = m_scaleData.MotionBandList.GetHumanReadable("3D");
            }
            else if ( optFloorScale.Checked )
            {
                // These are the same three values as the heavy floor scale. The two types differ
                // only in their capacity, count-by and filter defaults.
                m_scaleData.ZeroRange = m_scaleData.ZeroRangeList.GetHumanReadable("1.9%");
                m_scaleData.ZeroTrackBand = m_scaleData.ZeroTrackBandList.GetHumanReadable("0.5D");
                m_scaleData.MotionBand = m_scaleData.MotionBandList.GetHumanReadable("3D");
            }
            else if ( optBenchScale.Checked )
            {
                // The bench scale is the one case that sets zero tracking to "OFF". Its motion
                // band narrows to "1D".
                m_scaleData.ZeroRange = m_scaleData.ZeroRangeList.GetHumanReadable("1.9%");
                m_scaleData.ZeroTrackBand = m_scaleData.ZeroTrackBandList.GetHumanReadable("OFF");
                m_scaleData.MotionBand = m_scaleData.MotionBandList.GetHumanReadable("1D");
            }
            else if ( optHopperScale.Checked )
            {
                // The hopper keeps zero tracking on at "1D" and shares the bench scale's "1D"
                // motion band.
                m_scaleData.ZeroRange = m_scaleData.ZeroRangeList.GetHumanReadable("1.9%");
                m_scaleData.ZeroTrackBand = m_scaleData.ZeroTrackBandList.GetHumanReadable("1D");
                m_scaleData.MotionBand = m_scaleData.MotionBandList.GetHumanReadable("1D");
            }
        }

        /// <summary>
        /// The count-by text is matched by substring, not parsed as a number, so this depends on
        /// the entries keeping the shapes LoadCountBys gives them.
        /// </summary>
        private string GetDisplayDivision(string countBy)
        {
            // The multi-digit entries are tested before "1" and "2" because "10", "20" and "50"
            // also contain those digits. For example, "20" returns "20", "0.02" returns "2", and
            // "0.5" reaches the final branch and returns "5".
            if (countBy.IndexOf("10") >= 0)
                return "10";
            else if (countBy.IndexOf("20") >= 0)
                return "20";
            else if (countBy.IndexOf("50") >= 0)
                return "50";
            else if (countBy.IndexOf("1") >= 0)
                return "1";
            else if (countBy.IndexOf("2") >= 0)
                return "2";
            else
                return "5";
        }

        /// <summary>
        /// Returns a weight mask of WEIGHT_DIGITS "8" characters with a decimal point placed to
        /// match the count-by.
        /// </summary>
        private string GetDecimalPointCommand(string CountBy)
        {
            // This is one digit of the mask. Repeating it WEIGHT_DIGITS times below gives
            // "888888".
            string strDEC_PT = "8";

            //build 8 string based on fixed number of weight digits
            //0 filling not good as will force leading zeros
            //9 filling not bad as will just default
            string strDEC_PTO = "";
            for (int i = 0; i < WEIGHT_DIGITS; i++)
            {
                strDEC_PTO = strDEC_PTO + strDEC_PT;
            }

            //get position of decimal
            int intReturn = CountBy.IndexOf(".");				//decimal position
            // The code counts the digits after the point and inserts the point that many places
            // from the right. For "0.01", the length is 4 and the point is at index 1, so there
            // are 4 - 1 - 1 = 2 decimals and the point goes in at 6 - 2 = 4, giving "8888.88". For
            // "0.00001" it goes in at 1, giving "8.88888".
            if ( intReturn >= 0 )
                strDEC_PTO = strDEC_PTO.Insert(WEIGHT_DIGITS - (CountBy.Length - intReturn - 1), ".");

            // The result is WEIGHT_DIGITS characters long, or one more when a point was inserted.
            // Whole count-bys such as "20" return "888888".
            return strDEC_PTO;
        }

        /// <summary>
        /// This is called only from WriteScaleSettings, so the multiplier reflects the units chosen
        /// at the moment Finish is clicked.
        /// </summary>
        private double GetSecondaryMultiplier()
        {
            // Both combos are assumed to have a selection. LoadUnits sets one in each, and the
            // DropDownList style keeps the user from clearing it.
            WizardUnits unitPrimary = (WizardUnits)cboPrimaryUnits.SelectedItem;
            WizardUnits unitSecondary = (WizardUnits)cboSecondaryUnits.SelectedItem;

            // The multiplier comes back as text and is parsed with the current culture.
            return double.Parse(ScaleFormatMultiplier.GetFormattedMultiplier(unitPrimary.ConvertType, unitSecondary.ConvertType), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// load recommended filter lengths by application type
        /// </summary>
        private void LoadFilterByApplication()
        {
            // Each branch selects one entry per stage by its exact text. If DigitalFilterList has
            // no such entry, FindStringExact returns -1 and that stage ends with no selection. It
            // then shows blank on the summary and is written as empty text.
            if ( optTruckScale.Checked )
            {
                // The truck scale uses the longest stage-one setting in this method, 32, followed
                // by 16 and 16.
                this.cboDigitalFilter1.SelectedIndex = cboDigitalFilter1.FindStringExact("32");
                this.cboDigitalFilter2.SelectedIndex = cboDigitalFilter2.FindStringExact("16");
                this.cboDigitalFilter3.SelectedIndex = cboDigitalFilter3.FindStringExact("16");
            }
            else if ( optHeavyFloorScale.Checked )
            {
                this.cboDigitalFilter1.SelectedIndex = cboDigitalFilter1.FindStringExact("16");
                this.cboDigitalFilter2.SelectedIndex = cboDigitalFilter2.FindStringExact("8");
                this.cboDigitalFilter3.SelectedIndex = cboDigitalFilter3.FindStringExact("8");
            }
            else if ( optFloorScale.Checked )
            {
                // The floor scale uses 8 in all three stages. The bench scale below shares its
                // stage one but drops stages two and three to 4.
                this.cboDigitalFilter1.SelectedIndex = cboDigitalFilter1.FindStringExact("8");
                this.cboDigitalFilter2.SelectedIndex = cboDigitalFilter2.FindStringExact("8");
                this.cboDigitalFilter3.SelectedIndex = cboDigitalFilter3.FindStringExact("8");
            }
            else if ( optBenchScale.Checked )
            {
                this.cboDigitalFilter1.SelectedIndex = cboDigitalFilter1.FindStringExact("8");
                this.cboDigitalFilter2.SelectedIndex = cboDigitalFilter2.FindStringExact("4");
                this.cboDigitalFilter3.SelectedIndex = cboDigitalFilter3.FindStringExact("4");
            }
            else if ( optHopperScale.Checked )
            {
                // The hopper scale uses 16 in all three stages, unlike the heavy floor scale's 16,
                // 8, 8.
                this.cboDigitalFilter1.SelectedIndex = cboDigitalFilter1.FindStringExact("16");
                this.cboDigitalFilter2.SelectedIndex = cboDigitalFilter2.FindStringExact("16");
                this.cboDigitalFilter3.SelectedIndex = cboDigitalFilter3.FindStringExact("16");
            }
        }

        /// <summary>
        /// load recommended capacity and countby by application type
        /// </summary>
        private void LoadCapacityAndCountBy()
        {
            // An early return guards the cast below, which would otherwise get a null item while
            // no unit is selected.
            if ( cboPrimaryUnits.SelectedIndex == -1 )
                return;

            WizardUnits unitPrimary = (WizardUnits)cboPrimaryUnits.SelectedItem;
            // The outer branches pick the application and the inner ones pick the primary unit.
            // Each capacity assignment fires txtCapacity_TextChanged if the text differs. Each
            // count-by selection fires cboCountBy_SelectedIndexChanged if the index differs.
            // Between the two, lblGraduations briefly shows the new capacity over the old
            // count-by.
            if ( optTruckScale.Checked )
            {
                if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds )
                {
                    txtCapacity.Text = "120000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("20");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms )
                {
                    // 60000 / 10 gives 6000 graduations, the same count as the pound default
                    // above.
                    txtCapacity.Text = "60000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("10");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons )
                {
                    // 60 / 0.01 gives 6000 graduations. Long and metric tons below use the same
                    // pair.
                    txtCapacity.Text = "60";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.01");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons )
                {
                    txtCapacity.Text = "60";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.01");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons )
                {
                    txtCapacity.Text = "60";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.01");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Grams )
                {
                    // 10000 / 2 gives 5000 graduations.
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces )
                {
                    // 1920000 / 50 gives 38400 graduations. The text has seven digits, which
                    // equals txtCapacity's MaxLength. An integer ToString with no format writes no
                    // group separators, so int.Parse reads it back.
                    txtCapacity.Text = (1920000).ToString();
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("50");
                }
                else // Stones
                {
                    // This branch is reached by any conversion type not tested above, which
                    // includes the "None" entry.
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
            }
            else if ( optHeavyFloorScale.Checked )
            {
                // This application has no Grams branch, so a Grams primary unit falls to the final
                // branch and gets 10000 with count-by 2.
                if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds )
                {
                    // 10000 / 2 gives 5000 graduations. The kilogram case below gives 5000 / 1 =
                    // 5000 as well.
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms )
                {
                    txtCapacity.Text = "5000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("1");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons )
                {
                    // 5 / 0.001 gives 5000 graduations for each of the three ton units.
                    txtCapacity.Text = "5";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.001");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons )
                {
                    txtCapacity.Text = "5";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.001");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons )
                {
                    txtCapacity.Text = "5";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.001");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces )
                {
                    // 160000 / 20 gives 8000 graduations.
                    txtCapacity.Text = (160000).ToString();
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("20");
                }
                else // Stones
                {
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
            }
            else if ( optFloorScale.Checked )
            {
                // As with the heavy floor scale, there is no Grams branch, so Grams takes the
                // final branch.
                if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds )
                {
                    txtCapacity.Text = "5000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("1");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms )
                {
                    // 2500 / 0.5 gives 5000 graduations. "0.5" is the N1 entry of the count-by
                    // list.
                    txtCapacity.Text = "2500";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.5");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons )
                {
                    // 2 / 0.005 gives 400 graduations.
                    txtCapacity.Text = "2";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.005");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons )
                {
                    txtCapacity.Text = "2";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.005");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons )
                {
                    txtCapacity.Text = "2";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.005");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces )
                {
                    // 80000 / 20 gives 4000 graduations.
                    txtCapacity.Text = (80000).ToString();
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("20");
                }
                else // Stones
                {
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
            }
            else if ( optBenchScale.Checked )
            {
                if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds )
                {
                    // 100 / 0.02 gives 5000 graduations.
                    txtCapacity.Text = "100";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.02");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms )
                {
                    txtCapacity.Text = "50";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.01");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons )
                {
                    // A capacity of "0" parses as valid, so no error icon appears, and 0 / 1 gives
                    // 0 graduations on the label.
                    txtCapacity.Text = "0";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("1");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons )
                {
                    txtCapacity.Text = "0";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("1");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons )
                {
                    txtCapacity.Text = "0";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("1");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Grams )
                {
                    // 50000 / 10 gives 5000 graduations. The bench scale is the only application
                    // here with its own Grams branch apart from the truck scale.
                    txtCapacity.Text = "50000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("10");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces )
                {
                    // 1600 / 0.05 gives 32000 graduations.
                    txtCapacity.Text = "1600";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.05");
                }
                else // Stones
                {
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
            }
            else if ( optHopperScale.Checked )
            {
                // There is no Grams branch here either, so Grams takes the final branch.
                if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Pounds )
                {
                    // 10000 / 5 gives 2000 graduations. The kilogram case below gives 5000 / 2 =
                    // 2500.
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("5");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Kilograms )
                {
                    txtCapacity.Text = "5000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.ShortTons )
                {
                    // 5 / 0.002 gives 2500 graduations for each ton unit.
                    txtCapacity.Text = "5";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.002");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.LongTons )
                {
                    txtCapacity.Text = "5";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.002");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.MetricTons )
                {
                    txtCapacity.Text = "5";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("0.002");
                }
                else if ( unitPrimary.ConvertType == ScaleFormatMultiplier.ConversionWeights.Ounces )
                {
                    // 160000 / 50 gives 3200 graduations.
                    txtCapacity.Text = (160000).ToString();
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("50");
                }
                else // Stones
                {
                    txtCapacity.Text = "10000";
                    cboCountBy.SelectedIndex = cboCountBy.FindStringExact("2");
                }
            }
        }

        #endregion

        #region private event handlers

        private void btnCancel_Click(object sender, System.EventArgs e)  
		{  
            // WriteScaleSettings is never called on this path, so m_scaleData keeps whatever
            // values it had when the form opened.
            DialogResult = DialogResult.Cancel;
		}  
  
        private void btnNext_Click(object sender, System.EventArgs e)  
		{  
			// Each branch moves exactly one step forward, in the enum's order, and sets the flags
			// that SetButtonStates reads. The final else is reached only at Summary, where Next
			// reads Finish.
			if (m_currentStep == WizardStep.Intro)
			{
				// Back becomes available from the first step after the intro onward.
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
                m_currentStep = WizardStep.Filters;
                m_canMoveForward = true;
                m_canMoveBackward = true;
            }
            else if (m_currentStep == WizardStep.Filters)
            {
                m_currentStep = WizardStep.Summary;
                // Forward is off only at the summary. SetButtonStates overrides it with an enabled
                // Finish button.
                m_canMoveForward = false;
                m_canMoveBackward = true;
            }
            else
            {
                // Set participant scale settings 
                WriteScaleSettings();
                // Setting DialogResult on a form shown with ShowDialog closes it. SetCurrentPanel
                // below still runs once before that happens.
                DialogResult = DialogResult.OK;
            }
            
            // This runs for every branch, Finish included. There the step stays at Summary and the
            // same panel is simply shown again before the dialog closes.
            SetCurrentPanel();
		}  
  
        /// <summary>
        /// This mirrors btnNext_Click in reverse. Moving back does not call any loader, so choices
        /// made on later panels are kept when the user returns to them.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)  
		{
            // Intro has no earlier step, so Back keeps it there and leaves Back disabled.
            if (m_currentStep == WizardStep.Intro)
            {
                m_currentStep = WizardStep.Intro;
                m_canMoveForward = true;
                m_canMoveBackward = false;
            }
            else if (m_currentStep == WizardStep.Application)
            {
                // Back is turned off only on arriving at the intro.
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
                // From the summary, Back returns to Filters. Next then reverts from Finish to
                // "Next >" through SetCurrentPanel.
                m_currentStep = WizardStep.Filters;
                m_canMoveForward = true;
                m_canMoveBackward = true;
            }

            SetCurrentPanel();
		}  

        /// <summary>
        /// This fires on typing and also on each programmatic capacity change made in
        /// LoadCapacityAndCountBy.
        /// </summary>
        private void txtCapacity_TextChanged(object sender, System.EventArgs e)
        {
            // int.Parse with its default integer style accepts only surrounding white space and a
            // leading sign. "120,000", "2.5" and an empty box all fail, while "-5" passes.
            try
            {
                // Check for valid input format
                int.Parse(txtCapacity.Text, CultureInfo.CurrentCulture );
                // An empty message removes the error icon.
                errorProvider1.SetError(this.txtCapacity, "");
            }
            catch
            {
                // Value is something we don't like... Display an error icon
                this.errorProvider1.SetIconAlignment(this.txtCapacity, ErrorIconAlignment.MiddleRight);
                // The same message appears for any parse failure, empty text included. A capacity
                // that parses but pushes Graduations past MaxWeightValue gets no icon here; the
                // label then shows MaxWeightValue + 1.
                this.errorProvider1.SetError(this.txtCapacity, "Value out of range");
            }
            // The label is updated even on bad input. Graduations then shows 0.
            this.lblGraduations.Text = this.Graduations.ToString();
        }

        private void cboCountBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the label is refreshed. The capacity text and any error icon on it stay as they
            // are.
            this.lblGraduations.Text = this.Graduations.ToString();
        }

        private void cboPrimaryUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A change of primary unit replaces the capacity and count-by with the defaults for
            // that unit, discarding edits on the capacity panel.
            this.LoadCapacityAndCountBy();
        }

        /// <summary>
        /// This fires both for the option losing the check and for the one gaining it. Both loaders
        /// only read whichever option is checked at that moment, so running them twice gives the
        /// same result. Any capacity, count-by or filter the user changed is overwritten.
        /// </summary>
        private void ApplicationType_CheckedChanged(object sender, System.EventArgs e)
        {
            // Filters are loaded before capacity, but neither loader reads what the other sets, so
            // the controls end the same either way.
            this.LoadFilterByApplication();
            this.LoadCapacityAndCountBy();
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // This draws a dark line with a light line beneath it across the top of the button
            // strip, giving an etched separator from the panels above.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, this.panel1.Width, 0);
            // The light line is drawn one pixel below the dark one. Both span the panel's width at
            // the time of painting, so the groove follows any resize.
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, this.panel1.Width, 1);
        }

        private void WizardPanels_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // label4's height stands in for every panel's header label. All of them are docked at
            // the top with a height of 40, so the two lines fall at 41 and 42, just under the
            // header. Changing one header's height without the others would misplace the line.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.label4.Height + 1, ((Panel)sender).Width, this.label4.Height + 1);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, this.label4.Height + 2, ((Panel)sender).Width, this.label4.Height + 2);
        }

        #endregion
    }  
}
