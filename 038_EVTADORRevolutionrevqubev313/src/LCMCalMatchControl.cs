/*
 * One row of a load cell matching screen: a weight-position label, a Measure button, a status
 * label and a normalization label across a white strip whose Paint handler draws dividing lines
 * between them. InitializeControl binds the row to a cell and an index; pressing Measure raises
 * MeasurePress carrying both, so a listener knows which row and cell to measure. The Measure
 * button starts disabled until EnableButton(true).
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// CalMatchControl
	/// </summary>
	public class LCMCalMatchControl : System.Windows.Forms.UserControl
	{
		public delegate void MeasurePressEventHandler(object sender, MeasurePressEventArgs args);
		public event    MeasurePressEventHandler MeasurePress		    {add {MeasurePressEventHandlerDelegate += value;} remove{MeasurePressEventHandlerDelegate -= value;}}
		private MeasurePressEventHandler  MeasurePressEventHandlerDelegate;
		
		// Controls
		private PictureBox       picContainer;
		private Label		     lblNormal;
		private Label            lblStatus;
		private Button           btnMeasure;
		private Label		     lblWtPos;
		

		/* Private variables */
		private Cell m_LoadCell;
		/// <summary>
		/// Row position given by the owner; returned in MeasurePressEventArgs.CtrlIndex.
		/// </summary>
		private int m_Index;

		/* Constants */
		private const string INITIAL_STATUS = "Pending";
		private System.ComponentModel.Container components = null;

		public LCMCalMatchControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.picContainer = new System.Windows.Forms.PictureBox();
			this.lblNormal = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnMeasure = new System.Windows.Forms.Button();
			this.lblWtPos = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picContainer
			// 
			this.picContainer.BackColor = System.Drawing.Color.White;
			this.picContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picContainer.Location = new System.Drawing.Point(0, 0);
			this.picContainer.Name = "picContainer";
			this.picContainer.Size = new System.Drawing.Size(472, 22);
			this.picContainer.TabIndex = 12;
			this.picContainer.TabStop = false;
			this.picContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.picContainer_Paint);
			// 
			// lblNormal
			// 
			this.lblNormal.BackColor = System.Drawing.Color.White;
			this.lblNormal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNormal.Location = new System.Drawing.Point(372, 2);
			this.lblNormal.Name = "lblNormal";
			this.lblNormal.Size = new System.Drawing.Size(96, 18);
			this.lblNormal.TabIndex = 21;
			this.lblNormal.Text = "---";
			this.lblNormal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblStatus
			// 
			this.lblStatus.BackColor = System.Drawing.Color.White;
			this.lblStatus.Location = new System.Drawing.Point(224, 2);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(144, 18);
			this.lblStatus.TabIndex = 20;
			this.lblStatus.Text = "Status";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnMeasure
			// 
			this.btnMeasure.Enabled = false;
			this.btnMeasure.Location = new System.Drawing.Point(134, 2);
			this.btnMeasure.Name = "btnMeasure";
			this.btnMeasure.Size = new System.Drawing.Size(84, 18);
			this.btnMeasure.TabIndex = 19;
			this.btnMeasure.Text = "Measure";
			this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
			// 
			// lblWtPos
			// 
			this.lblWtPos.BackColor = System.Drawing.Color.White;
			this.lblWtPos.Location = new System.Drawing.Point(4, 2);
			this.lblWtPos.Name = "lblWtPos";
			this.lblWtPos.Size = new System.Drawing.Size(124, 18);
			this.lblWtPos.TabIndex = 18;
			this.lblWtPos.Text = "Weight Position";
			this.lblWtPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LCMCalMatchControl
			// 
			this.Controls.Add(this.lblNormal);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnMeasure);
			this.Controls.Add(this.lblWtPos);
			this.Controls.Add(this.picContainer);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "LCMcellControl";
			this.Size = new System.Drawing.Size(472, 22);
			this.ResumeLayout(false);

		}
		#endregion
		#region Event Handlers

		// fire the measure button event
		protected virtual void OnMeasurePress(MeasurePressEventArgs e)
		{
			if (MeasurePressEventHandlerDelegate != null) 
				MeasurePressEventHandlerDelegate(this, e);
		}

		// Manage pens for dividing lines between controls
		private void picContainer_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Each line is one pixel right of a control's right edge (two for the button). With
			// the designer layout: 4+124+1 gives x=129, 134+84+2 gives x=220, 224+144+1 gives
			// x=369; height 22 makes lines run from y=0 to 21.
			int x1, x2, y1, y2;

			// Add left of line one
			x1 = lblWtPos.Location.X + lblWtPos.Width + 1;
			y1 = picContainer.Location.Y;	//0
			x2 = x1;					    
			y2 = y1 + picContainer.Height - 1;
			e.Graphics.DrawLine(Pens.Black, x1, y1, x2, y2);

			// Add left of line two
			x1 = btnMeasure.Location.X + btnMeasure.Width + 2;
			x2 = x1;
			e.Graphics.DrawLine(Pens.Black, x1, y1, x2, y2);
							
			// Add left of line three
			x1 = lblStatus.Location.X + lblStatus.Width + 1;
			x2 = x1;
			e.Graphics.DrawLine(Pens.Black, x1, y1, x2, y2);						
		}
		
		// Invoke measure button
		private void btnMeasure_Click(object sender, System.EventArgs e)
		{
			// Before InitializeControl runs, the arguments carry a null cell and index 0.
			OnMeasurePress(new MeasurePressEventArgs(m_LoadCell, m_Index));

		}
		#endregion
		/*****************************
		 * Internal Event Args Class *
		 *****************************/

		public class MeasurePressEventArgs : EventArgs
		{
			public readonly Cell LoadCell;
			public readonly int CtrlIndex;

			public MeasurePressEventArgs(Cell celLoadCell, int ctrlIndex)
			{
				this.LoadCell = celLoadCell;
				this.CtrlIndex = ctrlIndex;
			}
		}
		#region Public Helper Routines
		/// <summary>
		/// Shows the cell's name, resets the status to Pending and stores the cell and index used
		/// by Measure presses.
		/// </summary>
		public void InitializeControl(Cell loadCell, int ctrlIndex)
		{
			lblWtPos.Text = loadCell.Name;
			lblStatus.Text = INITIAL_STATUS;
			m_LoadCell = loadCell;
			m_Index = ctrlIndex;
		}
		public void EnableButton(bool state)
		{
			btnMeasure.Enabled = state;
		}

		#endregion
		#region Properties

		public Cell Cell
		{
			get{return m_LoadCell;}
		}
		#endregion
		public void SetStatus(string statusStr)
		{
			lblStatus.Text = statusStr;
		}
		public void SetNormalization(string NormValue)
		{
			lblNormal.Text = NormValue;
		}
	}
}
