/*
 * Builds one calibration step row in code and decides whether its Measure button may be used from
 * the weight typed. Each text edit runs txtWeight_TextChanged, which reads Weight and compares it
 * with PreviousStepWeight. A click is passed on as MeasurePress for the host to handle. The host
 * sets PreviousStepWeight, EnableEdits, EnableMeasure and Status, so the row holds no measuring
 * state beyond the previous weight.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// One step row of the linear (factory) calibration: the weight applied, the Measure button
	/// that sends the step, and the step's status. A row's weight must exceed the weight of the
	/// step before it (PreviousStepWeight, -1 while that step has not been measured); once it does,
	/// typing it enables Measure.
	/// </summary>
	public class FactoryCalibrationControl : UserControl
	{
		public delegate void MeasurePressEventHandler(object sender, EventArgs args);
		public event MeasurePressEventHandler MeasurePress;

		private TextBox txtWeight;
		private Button btnMeasure;
		private Label lblStatus;
		/// <summary>
		/// The value -1 marks the previous step as not measured, and any negative value keeps
		/// Measure disabled.
		/// </summary>
		private float m_previousStepWeight = -1;

		public FactoryCalibrationControl()
		{
			this.txtWeight = new TextBox();
			this.btnMeasure = new Button();
			this.lblStatus = new Label();
			// Layout is suspended while the three children are placed, then resumed without
			// forcing a layout pass.
			this.SuspendLayout();
			this.txtWeight.Location = new System.Drawing.Point(0, 2);
			this.txtWeight.Name = "txtWeight";
			this.txtWeight.Size = new System.Drawing.Size(184, 20);
			this.txtWeight.TextAlign = HorizontalAlignment.Right;
			this.txtWeight.TextChanged += new EventHandler(this.txtWeight_TextChanged);
			// Measure starts disabled, and only the text handler or the host's EnableMeasure turns
			// it on.
			this.btnMeasure.Enabled = false;
			this.btnMeasure.Location = new System.Drawing.Point(200, 1);
			this.btnMeasure.Name = "btnMeasure";
			this.btnMeasure.Size = new System.Drawing.Size(96, 22);
			this.btnMeasure.Text = "Measure";
			this.btnMeasure.Click += new EventHandler(this.btnMeasure_Click);
			this.lblStatus.Location = new System.Drawing.Point(315, 2);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(210, 20);
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Controls.Add(this.txtWeight);
			this.Controls.Add(this.btnMeasure);
			this.Controls.Add(this.lblStatus);
			this.Name = "FactoryCalibrationControl";
			this.Size = new System.Drawing.Size(528, 24);
			this.ResumeLayout(false);
		}

		public float Weight
		{
			get
			{
				float weight;
				// Text that fails to parse in the current culture reads as 0, so a blank box never
				// exceeds a previous weight of 0 or more; for example, "2,5" gives 2.5 under a
				// comma-decimal culture but 0 under en-US, where Float allows no comma.
				return float.TryParse(txtWeight.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out weight) ? weight : 0F;
			}
			// Setting Text raises TextChanged, so assigning Weight re-checks EnableMeasure
			// whenever edits are on.
			set { txtWeight.Text = value.ToString(CultureInfo.CurrentCulture); }
		}

		public float PreviousStepWeight
		{
			get { return m_previousStepWeight; }
			set { m_previousStepWeight = value; }
		}

		public bool EnableEdits
		{
			get { return !txtWeight.ReadOnly; }
			set { txtWeight.ReadOnly = !value; }
		}

		public bool EnableMeasure
		{
			get { return btnMeasure.Enabled; }
			set { btnMeasure.Enabled = value; }
		}

		public string Status
		{
			get { return lblStatus.Text; }
			set { lblStatus.Text = value; }
		}

		private void txtWeight_TextChanged(object sender, EventArgs e)
		{
			// A read-only row leaves the button as the host set it; with previous 10, typing 12
			// enables Measure, while typing 10, or any weight when previous is -1, disables it.
			if (EnableEdits)
				EnableMeasure = m_previousStepWeight >= 0 && Weight > m_previousStepWeight;
		}

		private void btnMeasure_Click(object sender, EventArgs e)
		{
			// With no subscriber a click does nothing.
			if (MeasurePress != null)
				MeasurePress(this, EventArgs.Empty);
		}
	}
}
