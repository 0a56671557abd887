/*
 * Lets the user pick one of the indicator's multi-cell scales and choose which of its load cells,
 * or "None", is simulated, then sends that choice to the connected indicator. Picking a scale sets
 * the current assignment and refills the cell combo box. Picking a cell writes the choice straight
 * into that assignment's SimulatedCell. The Download button then formats a command from the
 * assignment's scale number and SimulatedCell and sends it through the indicator connection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public class CellEmulationForm : Form
	{
		private Indicator m_indicator;
		private EVTADOR.Revolution.Interfaces.IIndicatorComm m_IndicatorComm;
		private ScaleLoadcellAssignment m_currentScaleLoadcellAssignment;
		private System.Windows.Forms.Label uxScaleLabel;
		private System.Windows.Forms.Button uxClose;
		private System.Windows.Forms.ComboBox uxCellList;
		private System.Windows.Forms.ListView uxScaleList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button uxDownload;
		private System.ComponentModel.Container components = null;

		#region Constuctor Destructor

		/// <summary>
		/// The scale list is filled at once, but the cell list stays empty until a scale is picked.
		/// Download is enabled only if a connection object was given and reported itself connected
		/// when the form opened.
		/// </summary>
		public CellEmulationForm(Indicator indicator, EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm)
		{
			InitializeComponent();
			m_indicator = indicator;
			m_IndicatorComm = IndicatorComm;
			LoadScaleList();

            uxDownload.Enabled = false;

            if (m_IndicatorComm != null)
            {
                uxDownload.Enabled = m_IndicatorComm.IsConnected;
            }

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.uxClose = new System.Windows.Forms.Button();
			this.uxScaleLabel = new System.Windows.Forms.Label();
			this.uxCellList = new System.Windows.Forms.ComboBox();
			this.uxScaleList = new System.Windows.Forms.ListView();
			this.label1 = new System.Windows.Forms.Label();
			this.uxDownload = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// uxClose
			// 
			this.uxClose.Location = new System.Drawing.Point(304, 152);
			this.uxClose.Name = "uxClose";
			this.uxClose.Size = new System.Drawing.Size(104, 32);
			this.uxClose.TabIndex = 5;
			this.uxClose.Text = "&Close";
			this.uxClose.Click += new System.EventHandler(this.uxClose_Click);
			// 
			// uxScaleLabel
			// 
			this.uxScaleLabel.Location = new System.Drawing.Point(16, 16);
			this.uxScaleLabel.Name = "uxScaleLabel";
			this.uxScaleLabel.Size = new System.Drawing.Size(160, 16);
			this.uxScaleLabel.TabIndex = 0;
			this.uxScaleLabel.Text = "Scale";
			// 
			// uxCellList
			// 
			this.uxCellList.Location = new System.Drawing.Point(184, 32);
			this.uxCellList.Name = "uxCellList";
			this.uxCellList.Size = new System.Drawing.Size(152, 21);
			this.uxCellList.TabIndex = 3;
			this.uxCellList.SelectedIndexChanged += new System.EventHandler(this.uxCellList_SelectedIndexChanged);
			// 
			// uxScaleList
			// 
			this.uxScaleList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.uxScaleList.HideSelection = false;
			this.uxScaleList.Location = new System.Drawing.Point(16, 32);
			this.uxScaleList.MultiSelect = false;
			this.uxScaleList.Name = "uxScaleList";
			this.uxScaleList.Size = new System.Drawing.Size(152, 104);
			this.uxScaleList.TabIndex = 1;
			this.uxScaleList.UseCompatibleStateImageBehavior = false;
			this.uxScaleList.View = System.Windows.Forms.View.List;
			this.uxScaleList.SelectedIndexChanged += new System.EventHandler(this.uxScaleList_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(184, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Simulated Cell";
			// 
			// uxDownload
			// 
			this.uxDownload.Location = new System.Drawing.Point(192, 152);
			this.uxDownload.Name = "uxDownload";
			this.uxDownload.Size = new System.Drawing.Size(104, 32);
			this.uxDownload.TabIndex = 4;
			this.uxDownload.Text = "Download";
			this.uxDownload.Click += new System.EventHandler(this.uxDownload_Click);
			// 
			// CellEmulationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 197);
			this.ControlBox = false;
			this.Controls.Add(this.uxDownload);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.uxScaleList);
			this.Controls.Add(this.uxCellList);
			this.Controls.Add(this.uxClose);
			this.Controls.Add(this.uxScaleLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CellEmulationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cell Emulation";
			this.ResumeLayout(false);

		}

		#endregion

		#region Load Form

		/// <summary>
		/// Only scales with two or more assigned cells are listed, so single-cell scales never show
		/// up. Each item's Tag keeps its assignment object for the selection handler. Scale numbers
		/// are zero-based, so ScaleNumber 0 is shown as "Scale #1".
		/// </summary>
		private void LoadScaleList()
		{
			uxScaleList.BeginUpdate();
			uxScaleList.Items.Clear();

			if (m_indicator.ScaleLoadcellAssignmentChild != null)
			{
				foreach (ScaleLoadcellAssignment currentScaleLoadcellAssignment in m_indicator.ScaleLoadcellAssignmentChild)
				{
					if (currentScaleLoadcellAssignment.AssignedCellCount() >= 2)
					{
						ListViewItem newItem = new ListViewItem();

						newItem.Text = "Scale #" + (currentScaleLoadcellAssignment.ScaleNumber + 1).ToString();
						newItem.Tag = currentScaleLoadcellAssignment;
						newItem.ImageIndex = 0;

						uxScaleList.Items.Add(newItem);
					}

				}

			}

			uxScaleList.EndUpdate();
		}


		/// <summary>
		/// "None" is always the first entry, followed by the one-based number of each non-null cell
		/// when the scale reports its cells as assigned. For example, cells 0 and 2 give the items
		/// "None", "1" and "3".
		/// </summary>
		private void LoadScaleCells()
		{
			uxCellList.Enabled = true;
			uxCellList.Items.Clear();

			uxCellList.Items.Add("None");
			for (int i = 0; i < Indicator.MaxCellsPerScale; i++)
			{
				Loadcell loadcell = m_currentScaleLoadcellAssignment.GetLoadCell(i);

				if ((loadcell != null) && (m_currentScaleLoadcellAssignment.CellsAssigned))
				{
					uxCellList.Items.Add((loadcell.LoadcellNumber + 1).ToString());

				}

			}

			// Matches the stored SimulatedCell string against the item text. FindStringExact
			// returns -1 when nothing matches, which leaves the combo box with no selection.
			uxCellList.SelectedIndex = uxCellList.FindStringExact(m_currentScaleLoadcellAssignment.SimulatedCell);

		}


		#endregion

		#region Download

		private void DownloadSimulatedCellSetting()
		{
			string strResponse;

			if (m_currentScaleLoadcellAssignment == null)
			{
				return;
			}

			// The scale number is made one-based here too, so scale 1 with simulated cell "3"
			// produces "SC2.SIM=3\r".
			string command = string.Format("SC{0}.SIM={1}\r", m_currentScaleLoadcellAssignment.ScaleNumber + 1, m_currentScaleLoadcellAssignment.SimulatedCell);

			// The connection is checked again at click time because it may have dropped since the
			// form was opened.
			if (m_IndicatorComm.IsConnected)
			{
				if (m_IndicatorComm.SendCommand(command, 0, 250, 3, System.Text.Encoding.UTF8))
				{
					MessageBox.Show("Download Complete");
				}
				else
				{
					MessageBox.Show("Download Error");
				}

			}
			else
			{
				MessageBox.Show("Not connected to the cyleDex2.");
			}

		}

		#endregion

		#region Controls

		private void uxCellList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_currentScaleLoadcellAssignment == null)
			{
				return;
			}

			if (uxCellList.Items.Count > 0)
			{
				// The selected text ("None" or a cell number) becomes the assignment's
				// SimulatedCell, which is what Download sends next.
				m_currentScaleLoadcellAssignment.SimulatedCell = uxCellList.SelectedItem.ToString();
			}

		}

		private void uxScaleList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(uxScaleList.SelectedItems.Count > 0)
			{
				m_currentScaleLoadcellAssignment = uxScaleList.SelectedItems[0].Tag as ScaleLoadcellAssignment;

				LoadScaleCells();
				
			}
		}

	
		private void uxDownload_Click(object sender, System.EventArgs e)
		{
			DownloadSimulatedCellSetting();
		}

		private void uxClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
