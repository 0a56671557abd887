/*
 * Shows one load cell as a row of labels: its name, its factory sensitivity, its normalization
 * value, and an adjustment amount equal to that value times the adjustment factor. The labels
 * refresh whenever the cell raises DataChanged. The plus and minus buttons start disabled until
 * EnableButtons is called. Clicking them only raises PressIncrease or PressDecrease with the cell
 * and row index, so subscribers make the actual change. Either the three-argument constructor or
 * InitializeControl binds the cell and subscribes, and Dispose unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// Custom control representing a single load cell's
	/// data during manual adjustments.
	/// </summary>
	public class LCMManualAdjustControl : System.Windows.Forms.UserControl
	{
		private Cell m_LoadCell;
		private int m_Index;
		/// <summary>
		/// Multiplier applied to the cell's normalization value to get the displayed adjustment
		/// amount.
		/// </summary>
		private float m_adjustmentPercent;

		private System.Windows.Forms.Label lblCellName;
		private System.Windows.Forms.Label lblSense;
		private System.Windows.Forms.Label lblNormal;
		private System.Windows.Forms.Button btnDecrease;
		private System.Windows.Forms.Button btnIncrease;
		private System.Windows.Forms.PictureBox picContainer;
		private System.Windows.Forms.Label lblAdjAmount;
		private System.ComponentModel.Container components = null;

		#region PressDecrease Event Args
		public class PressDecreaseEventArgs : System.EventArgs
		{
			public readonly EVTADOR.Revolution.revqube.v313.Cell LoadCell;
			public readonly int CtrlIndex;

			public PressDecreaseEventArgs(Cell objLoadCell, int ctrlIndex)
			{
				this.LoadCell = objLoadCell;
				this.CtrlIndex = ctrlIndex;
			}
		}
		#endregion		// PressDecrease Event Args

		#region PressIncrease Event Args
		public class PressIncreaseEventArgs : System.EventArgs
		{
			public readonly EVTADOR.Revolution.revqube.v313.Cell LoadCell;
			public readonly int CtrlIndex;

			public PressIncreaseEventArgs(Cell objLoadCell, int ctrlIndex)
			{
				this.LoadCell = objLoadCell;
				this.CtrlIndex = ctrlIndex;
			}
		}
		#endregion		// PressIncrease Event Args

		#region PressDecrease Event Handler
		public delegate void PressDecreaseEventHandler (object sender, PressDecreaseEventArgs args);
		/// <summary>
		/// Backing delegate for PressDecrease; it stays null until a handler is added, so
		/// OnPressDecrease checks it before invoking.
		/// </summary>
		private PressDecreaseEventHandler PressDecreaseEventHandlerDelegate = null;
		#endregion		// PressDecrease Event Handler

		#region PressIncrease Event Handler
		public delegate void PressIncreaseEventHandler (object sender, PressIncreaseEventArgs args);
		private PressIncreaseEventHandler PressIncreaseEventHandlerDelegate = null;
		#endregion		// PressIncrease Event Handler

		public LCMManualAdjustControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public LCMManualAdjustControl(Cell loadCell, int ctrlIndex, float adjustPercent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.lblCellName.Text = loadCell.Name;
			// At least two and at most four decimals are shown, with no leading zero below 1: 0.5
			// gives ".50" and 2.34567 gives "2.3457".
			string strTemp = String.Format("{0:#.00##}", loadCell.FactorySensitivity);
			this.lblSense.Text = strTemp;

			m_adjustmentPercent = adjustPercent;
			
			m_LoadCell = loadCell;
			m_Index = ctrlIndex;
		
			// Both update methods read m_LoadCell, so the field must be assigned before they run.
			UpdateNormalization();
            UpdateAdjustmentAmount();

            m_LoadCell.DataChanged += new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The field is null when the parameterless constructor was used and
				// InitializeControl never ran, so there is nothing to unsubscribe.
				if (m_LoadCell != null)
				{
					// A new delegate instance still removes the earlier subscription because
					// delegates compare equal by target and method.
					m_LoadCell.DataChanged -= new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
				}
				if(components != null)
				{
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
			this.picContainer = new System.Windows.Forms.PictureBox();
			this.lblCellName = new System.Windows.Forms.Label();
			this.lblSense = new System.Windows.Forms.Label();
			this.lblNormal = new System.Windows.Forms.Label();
			this.btnDecrease = new System.Windows.Forms.Button();
			this.btnIncrease = new System.Windows.Forms.Button();
			this.lblAdjAmount = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picContainer
			// 
			this.picContainer.BackColor = System.Drawing.Color.White;
			this.picContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picContainer.Location = new System.Drawing.Point(0, 0);
			this.picContainer.Name = "picContainer";
			this.picContainer.Size = new System.Drawing.Size(500, 24);
			this.picContainer.TabIndex = 0;
			this.picContainer.TabStop = false;
			this.picContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.picContainer_Paint);
			// 
			// lblCellName
			// 
			this.lblCellName.BackColor = System.Drawing.Color.White;
			this.lblCellName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCellName.Location = new System.Drawing.Point(4, 2);
			this.lblCellName.Name = "lblCellName";
			this.lblCellName.Size = new System.Drawing.Size(116, 18);
			this.lblCellName.TabIndex = 1;
			this.lblCellName.Text = "Cell Name";
			this.lblCellName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSense
			// 
			this.lblSense.BackColor = System.Drawing.Color.White;
			this.lblSense.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSense.Location = new System.Drawing.Point(136, 2);
			this.lblSense.Name = "lblSense";
			this.lblSense.Size = new System.Drawing.Size(100, 18);
			this.lblSense.TabIndex = 2;
			this.lblSense.Text = "Factory Sensitivity";
			this.lblSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNormal
			// 
			this.lblNormal.BackColor = System.Drawing.Color.White;
			this.lblNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNormal.Location = new System.Drawing.Point(254, 2);
			this.lblNormal.Name = "lblNormal";
			this.lblNormal.Size = new System.Drawing.Size(94, 18);
			this.lblNormal.TabIndex = 3;
			this.lblNormal.Text = "Normalized Value";
			this.lblNormal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnDecrease
			// 
			this.btnDecrease.Enabled = false;
			this.btnDecrease.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDecrease.Location = new System.Drawing.Point(356, 2);
			this.btnDecrease.Name = "btnDecrease";
			this.btnDecrease.Size = new System.Drawing.Size(32, 18);
			this.btnDecrease.TabIndex = 4;
			this.btnDecrease.Text = "-";
			this.btnDecrease.Click += new System.EventHandler(this.btnDecrease_Click);
			// 
			// btnIncrease
			// 
			this.btnIncrease.Enabled = false;
			this.btnIncrease.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnIncrease.Location = new System.Drawing.Point(460, 2);
			this.btnIncrease.Name = "btnIncrease";
			this.btnIncrease.Size = new System.Drawing.Size(32, 18);
			this.btnIncrease.TabIndex = 5;
			this.btnIncrease.Text = "+";
			this.btnIncrease.Click += new System.EventHandler(this.btnIncrease_Click);
			// 
			// lblAdjAmount
			// 
			this.lblAdjAmount.BackColor = System.Drawing.Color.White;
			this.lblAdjAmount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAdjAmount.Location = new System.Drawing.Point(392, 2);
			this.lblAdjAmount.Name = "lblAdjAmount";
			this.lblAdjAmount.Size = new System.Drawing.Size(62, 18);
			this.lblAdjAmount.TabIndex = 6;
			this.lblAdjAmount.Text = "0.00";
			this.lblAdjAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LCMManualAdjustControl
			// 
			this.Controls.Add(this.lblAdjAmount);
			this.Controls.Add(this.btnIncrease);
			this.Controls.Add(this.btnDecrease);
			this.Controls.Add(this.lblNormal);
			this.Controls.Add(this.lblSense);
			this.Controls.Add(this.lblCellName);
			this.Controls.Add(this.picContainer);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "LCMManualAdjustControl";
			this.Size = new System.Drawing.Size(500, 24);
			this.ResumeLayout(false);

		}
		#endregion

		private void UpdateNormalization()
		{
			float val = this.m_LoadCell.NormalizationValue;
			// Values under 10 show up to six decimals (1.2345678 gives "1.234568"); larger values
			// use the default float text.
			if (val < 10.0)
			{
				this.lblNormal.Text = string.Format("{0:#.00####}", val);
			}
			else
			{
				this.lblNormal.Text = val.ToString();
			}
		}

		private void UpdateAdjustmentAmount()
		{
			// For example, normalization 2.5 with a factor of 0.01 gives 0.025, shown as ".025".
			float val = this.m_LoadCell.NormalizationValue * this.m_adjustmentPercent;
			this.lblAdjAmount.Text = string.Format("{0:#.######}", val);
		}

		#region Event Handlers
		/// <summary>
		/// Runs for every change the cell reports and refreshes both labels, so they track the cell
		/// without polling.
		/// </summary>
		private void Cell_DataChanged (object sender, DataChildBase.DataChangedEventArgs e)
		{
			UpdateNormalization();
            UpdateAdjustmentAmount();
		}

		private void picContainer_Paint (object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int nx1;
			int ny1;
			int nx2;
			int ny2;

			// Each separator sits one pixel right of a label and spans the full height of
			// picContainer: x = 4+116+1 = 121 here, then 237 and 349.
			nx1 = this.lblCellName.Location.X + this.lblCellName.Width + 1;
			ny1 = this.picContainer.Location.Y;
			nx2 = nx1;
			ny2 = ny1 + this.picContainer.Height - 1;
			e.Graphics.DrawLine(Pens.Black, nx1, ny1, nx2, ny2);

			nx1 = this.lblSense.Location.X + this.lblSense.Width + 1;
			nx2 = nx1;
			e.Graphics.DrawLine(Pens.Black, nx1, ny1, nx2, ny2);

			nx1 = this.lblNormal.Location.X + this.lblNormal.Width + 1;
			nx2 = nx1;
			e.Graphics.DrawLine(Pens.Black, nx1, ny1, nx2, ny2);
		}

		private void btnDecrease_Click (object sender, System.EventArgs e)
		{
			// Carries the bound cell and the index given at setup, so one handler can serve many
			// rows.
			this.OnPressDecrease (new PressDecreaseEventArgs(this.m_LoadCell, m_Index));
		}

		private void btnIncrease_Click (object sender, System.EventArgs e)
		{
			this.OnPressIncrease (new PressIncreaseEventArgs(this.m_LoadCell, m_Index));
		}
		#endregion		// Event Handlers

		#region Event Registrations
		public event PressDecreaseEventHandler PressDecrease
		{
			add { PressDecreaseEventHandlerDelegate += value; }
			remove { PressDecreaseEventHandlerDelegate -= value; }
		}

		protected virtual void OnPressDecrease (PressDecreaseEventArgs e)
		{
			if (PressDecreaseEventHandlerDelegate != null)
			{
				PressDecreaseEventHandlerDelegate (this, e);
			}
		}

		public event PressIncreaseEventHandler PressIncrease
		{
			add { PressIncreaseEventHandlerDelegate += value; }
			remove { PressIncreaseEventHandlerDelegate -= value; }
		}

		protected virtual void OnPressIncrease (PressIncreaseEventArgs e)
		{
			if (PressIncreaseEventHandlerDelegate != null)
			{
				PressIncreaseEventHandlerDelegate (this, e);
			}
		}
		#endregion		// Region Event Registrations

		/// <summary>
		/// Both buttons are created disabled, so they stay inert until this is called with true.
		/// </summary>
		public void EnableButtons (bool enabled)
		{
			this.btnIncrease.Enabled = enabled;
			this.btnDecrease.Enabled = enabled;
		}

		/// <summary>
		/// Same binding steps as the three-argument constructor, for an instance created with the
		/// parameterless one.
		/// </summary>
		public void InitializeControl (Cell loadCell, int ctrlIndex, float adjustPercent)
		{
			this.lblCellName.Text = loadCell.Name;
			string strTemp = String.Format("{0:#.00##}", loadCell.FactorySensitivity);
			this.lblSense.Text = strTemp;

			m_adjustmentPercent = adjustPercent;
			
			m_LoadCell = loadCell;
			m_Index = ctrlIndex;
		
			UpdateNormalization();
			UpdateAdjustmentAmount();
			m_LoadCell.DataChanged += new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
		}


		public float AdjustmentPercent
		{
			// Recomputes the amount label at once; the normalization label is left as is.
			set	{ m_adjustmentPercent = value; UpdateAdjustmentAmount(); }
			get { return m_adjustmentPercent; }
		}
	
		public Cell Cell 
		{
			get { return this.m_LoadCell; } 
		}
	}
}
