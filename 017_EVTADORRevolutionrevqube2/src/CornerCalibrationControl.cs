/*
 * Displays one load cell in a single 480×24 row: its Id, a status text set by the owner, and the
 * cell's Trim value, which refreshes whenever the cell raises DataChanged. Init binds the cell,
 * and Dispose removes the handler that Init added. Pressing Measure only raises
 * CornerMeasurePress, so the measuring itself is done by whatever subscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	public class CornerCalibrationControl : System.Windows.Forms.UserControl
	{
		private Loadcell						m_cellOne;
		private System.Windows.Forms.PictureBox	picContainer;
		private System.Windows.Forms.Label		cellOneName;
		private System.Windows.Forms.Button		measureButton;
		private System.Windows.Forms.Label		cellOneNormal;
		private System.Windows.Forms.Label		status;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CornerCalibrationControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// With a null cell the name label is cleared and no handler is attached. In both cases the
		/// status text resets and the trim label shows "---" until the first DataChanged.
		/// </summary>
		public void Init(Loadcell cellOne)
		{
			m_cellOne = cellOne;
			if(cellOne != null)
			{
				cellOneName.Text = m_cellOne.Id;
				m_cellOne.DataChanged += new IndicatorChildBase.DataChangedEventHandler(Cell_DataChanged);
			}
			else
			{
				cellOneName.Text = "";
			}
			
			status.Text = "";
			cellOneNormal.Text = "---";
			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if(m_cellOne != null)
					{
						// A new delegate with the same target and method compares equal, so this
						// removes the handler added in Init. Errors are swallowed so the
						// components are still disposed.
						m_cellOne.DataChanged -= new IndicatorChildBase.DataChangedEventHandler(Cell_DataChanged);
					}
				}
				catch
				{}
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
			this.measureButton = new System.Windows.Forms.Button();
			this.cellOneNormal = new System.Windows.Forms.Label();
			this.status = new System.Windows.Forms.Label();
			this.cellOneName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picContainer
			// 
			this.picContainer.BackColor = System.Drawing.Color.White;
			this.picContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picContainer.Location = new System.Drawing.Point(0, 0);
			this.picContainer.Name = "picContainer";
			this.picContainer.Size = new System.Drawing.Size(480, 24);
			this.picContainer.TabIndex = 13;
			this.picContainer.TabStop = false;
			// 
			// measureButton
			// 
			this.measureButton.Location = new System.Drawing.Point(136, 2);
			this.measureButton.Name = "measureButton";
			this.measureButton.Size = new System.Drawing.Size(80, 19);
			this.measureButton.TabIndex = 2;
			this.measureButton.Text = "Measure";
			this.measureButton.Click += new System.EventHandler(this.measureButton_Click);
			// 
			// cellOneNormal
			// 
			this.cellOneNormal.BackColor = System.Drawing.Color.White;
			this.cellOneNormal.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cellOneNormal.Location = new System.Drawing.Point(376, 5);
			this.cellOneNormal.Name = "cellOneNormal";
			this.cellOneNormal.Size = new System.Drawing.Size(96, 15);
			this.cellOneNormal.TabIndex = 4;
			this.cellOneNormal.Text = "---";
			this.cellOneNormal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// status
			// 
			this.status.BackColor = System.Drawing.Color.White;
			this.status.Location = new System.Drawing.Point(224, 5);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(144, 15);
			this.status.TabIndex = 3;
			this.status.Text = "Status";
			this.status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cellOneName
			// 
			this.cellOneName.BackColor = System.Drawing.Color.White;
			this.cellOneName.Location = new System.Drawing.Point(8, 5);
			this.cellOneName.Name = "cellOneName";
			this.cellOneName.Size = new System.Drawing.Size(120, 15);
			this.cellOneName.TabIndex = 0;
			this.cellOneName.Text = "Weight Position";
			this.cellOneName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CornerCalibrationControl
			// 
			this.Controls.Add(this.cellOneName);
			this.Controls.Add(this.cellOneNormal);
			this.Controls.Add(this.status);
			this.Controls.Add(this.measureButton);
			this.Controls.Add(this.picContainer);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "CornerCalibrationControl";
			this.Size = new System.Drawing.Size(480, 24);
			this.ResumeLayout(false);

		}
		#endregion

		public delegate void CornerMeasurePressEventHandler(object sender, EventArgs args);

		public event CornerMeasurePressEventHandler CornerMeasurePress;

		protected virtual void OnCornerMeasurePress(EventArgs e)
		{
			// Without subscribers the event is null, so the check avoids a NullReferenceException.
			if(this.CornerMeasurePress != null)
				this.CornerMeasurePress(this, e);
		}

		#region Events

		private void measureButton_Click(object sender, EventArgs e)
		{
			this.OnCornerMeasurePress(new EventArgs());
		}

		
		private void Cell_DataChanged(object sender, IndicatorChildBase.DataChangedEventArgs e)
		{
			// Only updates the label when the event comes from the bound cell; the control still
			// repaints for any sender.
			if(sender == m_cellOne)
			{
				cellOneNormal.Text = m_cellOne.Trim.ToString();
			}
			
			Invalidate();

		}
		#endregion

		#region Properties
		public Loadcell CellOne
		{
			get{return m_cellOne;}
		}

		public string Status
		{
			get{return status.Text;}
			set{status.Text = value;}
		}

		public bool EnableCornerMeasure
		{
			get{return measureButton.Enabled;}
			set{measureButton.Enabled = value;}
		}
		#endregion
	}
}
