// From 073_EVTADORRevolutionrev1280v307cyle/src/LinearCalPointControl.cs, namespace renamed.
namespace EVTADOR.Revolution.revqube2 {
	using System;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for LinearCalPointControl
	/// </summary>
	public class LinearCalPointControl : UserControl {
		#region Fields

		/// <summary>
		/// Set only by the weight text handler. It stays false until the text first changes,
		/// because the designer sets "0.00" before the handler is attached.
		/// </summary>
		private bool m_isValid;
		/// <summary>
		/// Lower bound for this step: Measure is enabled only when the entered weight is strictly
		/// greater than this value.
		/// </summary>
		private float m_previousStepWeight;
		private float m_weight;

		private Panel panel1;
		private Button uxMeasure;
		private TextBox uxAppliedWeight;
		private Label label1;
		private Label uxStatus;
		private ErrorProvider errorProvider;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Events

		/// <summary>
		/// Raised with this control as sender when Measure is clicked. Nothing is read from the
		/// text box at that point, so handlers should use Weight.
		/// </summary>
		public event FactoryCalibrationControlMeasurePressEventHandler MeasurePress;

		#endregion

		#region Constructors

		public LinearCalPointControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Methods

		protected virtual void OnMeasurePress(EventArgs e) {
			if (this.MeasurePress != null) {
				this.MeasurePress.Invoke(this, e);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.panel1 = new System.Windows.Forms.Panel();
			this.uxMeasure = new System.Windows.Forms.Button();
			this.uxAppliedWeight = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.uxStatus = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.uxStatus);
			this.panel1.Controls.Add(this.uxMeasure);
			this.panel1.Controls.Add(this.uxAppliedWeight);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(488, 32);
			this.panel1.TabIndex = 0;
			// 
			// uxMeasure
			// 
			this.uxMeasure.BackColor = System.Drawing.SystemColors.Control;
			this.uxMeasure.Location = new System.Drawing.Point(192, 4);
			this.uxMeasure.Name = "uxMeasure";
			this.uxMeasure.TabIndex = 5;
			this.uxMeasure.Text = "Measure";
			this.uxMeasure.Click += new System.EventHandler(this.uxMeasure_Click);
			// 
			// uxAppliedWeight
			// 
			this.uxAppliedWeight.Location = new System.Drawing.Point(64, 5);
			this.uxAppliedWeight.Name = "uxAppliedWeight";
			this.uxAppliedWeight.TabIndex = 4;
			this.uxAppliedWeight.Text = "0.00";
			this.uxAppliedWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.uxAppliedWeight.TextChanged += new System.EventHandler(this.uxAppliedWeight_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Weight:";
			// 
			// uxStatus
			// 
			this.uxStatus.Location = new System.Drawing.Point(288, 7);
			this.uxStatus.Name = "uxStatus";
			this.uxStatus.Size = new System.Drawing.Size(192, 16);
			this.uxStatus.TabIndex = 6;
			this.uxStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// LinearCalPointControl
			// 
			this.Controls.Add(this.panel1);
			this.Name = "LinearCalPointControl";
			this.Size = new System.Drawing.Size(488, 32);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void uxMeasure_Click(object sender, EventArgs e) {
			OnMeasurePress(new EventArgs());
		}

		/// <summary>
		/// Parses with the installed UI culture. Example with PreviousStepWeight 10: "12.5" enables
		/// Measure and sets IsValid, while "10" disables Measure and shows an error, since equal
		/// weights fail. Text that does not parse, including an empty box, leads to the
		/// FormatException branch.
		/// </summary>
		private void uxAppliedWeight_TextChanged(object sender, EventArgs e) {
			try {
				m_weight = float.Parse(uxAppliedWeight.Text, CultureInfo.InstalledUICulture);
				errorProvider.SetError(uxAppliedWeight, "");

				if (m_weight > m_previousStepWeight) {
					uxMeasure.Enabled = true;
					errorProvider.SetError(uxAppliedWeight, "");

					m_isValid = true;
				}
				else {
					uxMeasure.Enabled = false;
					errorProvider.SetError(uxAppliedWeight, "Weight Must Exceed Previous Step");
					m_isValid = false;
				}
			}
			catch (InvalidCastException) {
				// Unlike the FormatException branch, this one leaves the Measure button's enabled
				// state as it was.
				errorProvider.SetError(uxAppliedWeight, "Invalid Weight Entered");
				m_weight = 0;
				m_isValid = false;
			}
			catch (FormatException) {
				uxMeasure.Enabled = false;
				errorProvider.SetError(uxAppliedWeight, "Invalid Weight Entered");
				m_weight = 0;
				m_isValid = false;
			}
		}

		#endregion

		#region Properties

		public bool EnableEdits {
			get {
				return uxAppliedWeight.Enabled;
			}
			set {
				uxAppliedWeight.Enabled = value;
			}
		}

		public bool EnableMeasure {
			get {
				return uxMeasure.Enabled;
			}
			set {
				uxMeasure.Enabled = value;
			}
		}

		public bool IsValid {
			get {
				return m_isValid;
			}
		}

		public float PreviousStepWeight {
			get {
				return m_previousStepWeight;
			}
			// Rechecks the stored weight against the new bound and updates the button and error
			// text, but leaves IsValid as the last text change set it.
			set {
				m_previousStepWeight = value;
				if (m_weight > m_previousStepWeight) {
					uxMeasure.Enabled = true;
					errorProvider.SetError(uxAppliedWeight, "");
				}
				else {
					uxMeasure.Enabled = false;
					errorProvider.SetError(uxAppliedWeight, "Weight Must Exceed Previous Step");
				}
			}
		}

		public string Status {
			get {
				return uxStatus.Text;
			}
			set {
				uxStatus.Text = value;
			}
		}

		public float Weight {
			get {
				return m_weight;
			}
			set {
				m_weight = value;
				// The "F" format uses the culture's default decimals, so 5 becomes "5.00" in many
				// cultures. When the text differs, this raises TextChanged, which reparses the
				// value and revalidates it against PreviousStepWeight.
				uxAppliedWeight.Text = String.Format(CultureInfo.InstalledUICulture, "{0:F}", m_weight);
			}
		}

		#endregion
	}

}
