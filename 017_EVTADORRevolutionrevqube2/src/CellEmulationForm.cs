/*
 * Lets the user choose, for each scale with at least two assigned load cells, which of its cells
 * is simulated, and sends that choice to the indicator. The constructor fills the scale list.
 * Picking a scale stores its assignment in m_currentScaleLoadcellAssignment and refills the cell
 * combo box. Picking a cell writes the text straight into that assignment, and Download sends one
 * command for that scale alone, so nothing else happens until a scale has been selected.
 */
using System;
using System.Runtime.Remoting;
using WizardWorks.GeminiComm;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Utility;
using System.Media; //for playing sound files

namespace EVTADOR.Revolution.revqube2
{
	public class CellEmulationForm : System.Windows.Forms.Form
    {
        private Indicator m_indicator;
        IIndicatorComm m_IndicatorComm;
        private System.Windows.Forms.Label uxScaleLabel;
        private System.Windows.Forms.Button uxClose;
        private System.Windows.Forms.ComboBox uxCellList;
        private System.Windows.Forms.ListView uxScaleList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button uxDownload;
        private System.ComponentModel.Container components;
        private ScaleLoadcellAssignment m_currentScaleLoadcellAssignment;

		public CellEmulationForm(Indicator indicator, IIndicatorComm IndicatorComm)
		{
			InitializeComponent();
            m_indicator = indicator;
            m_IndicatorComm = IndicatorComm;
			LoadScaleList();
            // The Download button shows the connection state only as it is when the form opens and
            // is not updated later; with a null comm object it stays disabled.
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
            this.Text = "Cell Emulation";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads Scales that have more than one cell.
		/// </summary>
        private void LoadScaleList()
		{
			// Updates are batched between BeginUpdate and EndUpdate, and each item's Tag carries
			// its ScaleLoadcellAssignment so the selection handler can read it back directly.
			uxScaleList.BeginUpdate();
            uxScaleList.Items.Clear();

            if (m_indicator.ScaleLoadcellAssignmentChild != null)
            {
                foreach (ScaleLoadcellAssignment sla in m_indicator.ScaleLoadcellAssignmentChild)
                {
                    if (sla.AssignedCellCount() >= 2)
                    {
                        ListViewItem item = new ListViewItem();
                        // Scale numbers are zero-based, so ScaleNumber 0 is shown as "Scale #1".
                        item.Text = "Scale #" + (sla.ScaleNumber + 1).ToString();
                        item.Tag = sla;
                        item.ImageIndex = 0;
                        uxScaleList.Items.Add(item);
                    }
                }
            }
            uxScaleList.EndUpdate();
        }

        /// <summary>
        /// Loads the combo box with Simulated Cell selections.
        /// </summary>
        private void LoadScaleCells()
        {
            // Index 0 is always "None", and cells follow as one-based numbers, so LoadcellNumber 2
            // appears as "3". If CellsAssigned is false, only "None" is listed.
            uxCellList.Enabled = true;
            uxCellList.Items.Clear();
            uxCellList.Items.Add("None");

            for (int cellNum = 0; cellNum < Indicator.MaxCellsPerScale; cellNum++)
            {
                Loadcell loadcell = m_currentScaleLoadcellAssignment.GetLoadCell(cellNum);
                if (loadcell != null && m_currentScaleLoadcellAssignment.CellsAssigned)
                {
                    uxCellList.Items.Add((loadcell.LoadcellNumber + 1).ToString());
                }
            }

            //select the current choice only if one exists or reset to none
            uxCellList.SelectedIndex =  uxCellList.FindStringExact(m_currentScaleLoadcellAssignment.SimulatedCell);
        }

        //downloads only this scale's simulated cell setting
        private void DownloadSimulatedCellSetting()
        {
            // With ScaleNumber 0 and SimulatedCell "3" this builds "SC1.SIM=3\r"; choosing "None"
            // sends that word as the value.
            string sendString = string.Format("SC{0}.SIM={1}\r", (m_currentScaleLoadcellAssignment.ScaleNumber + 1), m_currentScaleLoadcellAssignment.SimulatedCell);
            // The connection is checked again here because the button state was set only when the
            // form opened.
            if (m_IndicatorComm.IsConnected)
            {
                if (m_IndicatorComm.SendCommand(sendString, 0, 250, 3))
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

        #region Event Handlers

        private void uxCellList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The choice is stored at once with no separate apply step, so Download sends whatever
            // this assignment holds.
            if (m_currentScaleLoadcellAssignment != null)
            {
                if (uxCellList.Items.Count > 0)
                {
                    //load the selected cell into the current scale's simulation setting
                    m_currentScaleLoadcellAssignment.SimulatedCell = uxCellList.SelectedItem.ToString();
                }
            }

        }

        private void uxScaleList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The ListView also raises this event when the old item is deselected, with
            // SelectedItems empty; the count check skips that step and keeps the current
            // assignment.
            if (uxScaleList.SelectedItems.Count > 0)
            {
                m_currentScaleLoadcellAssignment = uxScaleList.SelectedItems[0].Tag as ScaleLoadcellAssignment;
                LoadScaleCells();
            }
        }

        private void uxDownload_Click(object sender, System.EventArgs e)
        {
            if (m_currentScaleLoadcellAssignment != null)
            {
                DownloadSimulatedCellSetting();
            }
        }

        private void uxClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

	}
}
