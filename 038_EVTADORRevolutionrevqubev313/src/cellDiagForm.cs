namespace EVTADOR.Revolution.revqube.v313
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using EVTADOR.Revolution.Interfaces;
	
	/// <summary>
	/// Diagnostic window listing each load cell's platform, name, live reading, format and status;
	/// refresh is allowed only while m_comm reports a connection.
	/// </summary>
	public class cellDiagForm : Form
	{
		private Indicator			m_indicator;
		private IIndicatorComm		m_comm;
		private RTCellCollection	m_rtCells;
		private Hashtable			m_lookupTable;
		private bool				m_closing;
		private ListView cellsList;
		private ColumnHeader platformColumn;
		private ColumnHeader cellColumn;
		private ColumnHeader valueColumn;
		private ColumnHeader statusColumn;
		private Label label1;
		private ComboBox displayParameterList;
		private Button closeButton;
		private Button refreshButton;
		private CheckBox autoRefresh;
		private System.Windows.Forms.Timer refreshTimer;
		private TrackBar refreshRate;
		private ColumnHeader formatColumn;
		private Label label2;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// comm may be null, in which case refresh stays disabled and no connection events are
		/// hooked. Formats must be loaded before LoadData so the combo has a selection when
		/// readings are requested.
		/// </summary>
		public cellDiagForm(Indicator indicator, IIndicatorComm comm)
		{
			InitializeComponent();
			m_indicator = indicator;
			m_comm = comm;
			if (m_comm == null)
			{
				SetRefreshState(false);
			}
			else
			{
				SetRefreshState(m_comm.IsConnected);
			}
			m_rtCells = new RTCellCollection(m_indicator);
			LoadFormats();
			AddHandlers();
			LoadData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detach from the cells and the comm object so their events no longer reach this
				// disposed form.
				RemoveHandlers();
				if (components != null) 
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
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cellDiagForm));
			this.cellsList = new System.Windows.Forms.ListView();
			this.platformColumn = new System.Windows.Forms.ColumnHeader();
			this.cellColumn = new System.Windows.Forms.ColumnHeader();
			this.valueColumn = new System.Windows.Forms.ColumnHeader();
			this.formatColumn = new System.Windows.Forms.ColumnHeader();
			this.statusColumn = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.displayParameterList = new System.Windows.Forms.ComboBox();
			this.closeButton = new System.Windows.Forms.Button();
			this.refreshButton = new System.Windows.Forms.Button();
			this.autoRefresh = new System.Windows.Forms.CheckBox();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.refreshRate = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.refreshRate)).BeginInit();
			this.SuspendLayout();
			// 
			// cellsList
			// 
			this.cellsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cellsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.platformColumn,
			this.cellColumn,
			this.valueColumn,
			this.formatColumn,
			this.statusColumn});
			this.cellsList.GridLines = true;
			this.cellsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.cellsList.Location = new System.Drawing.Point(8, 8);
			this.cellsList.Name = "cellsList";
			this.cellsList.Size = new System.Drawing.Size(560, 264);
			this.cellsList.TabIndex = 0;
			this.cellsList.View = System.Windows.Forms.View.Details;
			// 
			// platformColumn
			// 
			this.platformColumn.Text = "Platform";
			this.platformColumn.Width = 90;
			// 
			// cellColumn
			// 
			this.cellColumn.Text = "Load Cell";
			this.cellColumn.Width = 134;
			// 
			// valueColumn
			// 
			this.valueColumn.Text = "Value";
			this.valueColumn.Width = 90;
			// 
			// formatColumn
			// 
			this.formatColumn.Text = "Format";
			this.formatColumn.Width = 73;
			// 
			// statusColumn
			// 
			this.statusColumn.Text = "Status";
			this.statusColumn.Width = 150;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(16, 280);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Display Parameter";
			// 
			// displayParameterList
			// 
			this.displayParameterList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.displayParameterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.displayParameterList.Location = new System.Drawing.Point(16, 296);
			this.displayParameterList.Name = "displayParameterList";
			this.displayParameterList.Size = new System.Drawing.Size(160, 21);
			this.displayParameterList.TabIndex = 2;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.Location = new System.Drawing.Point(464, 349);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(104, 32);
			this.closeButton.TabIndex = 6;
			this.closeButton.Text = "&Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// refreshButton
			// 
			this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.refreshButton.Location = new System.Drawing.Point(344, 349);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(104, 32);
			this.refreshButton.TabIndex = 5;
			this.refreshButton.Text = "&Refresh";
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			// 
			// autoRefresh
			// 
			this.autoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.autoRefresh.Location = new System.Drawing.Point(16, 328);
			this.autoRefresh.Name = "autoRefresh";
			this.autoRefresh.Size = new System.Drawing.Size(152, 16);
			this.autoRefresh.TabIndex = 3;
			this.autoRefresh.Text = "Auto Refresh";
			this.autoRefresh.CheckedChanged += new System.EventHandler(this.autoRefresh_CheckedChanged);
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 500;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// refreshRate
			// 
			this.refreshRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.refreshRate.AutoSize = false;
			this.refreshRate.LargeChange = 1;
			this.refreshRate.Location = new System.Drawing.Point(32, 352);
			this.refreshRate.Maximum = 5;
			this.refreshRate.Minimum = 1;
			this.refreshRate.Name = "refreshRate";
			this.refreshRate.Size = new System.Drawing.Size(80, 45);
			this.refreshRate.TabIndex = 4;
			this.refreshRate.Value = 1;
			this.refreshRate.Scroll += new System.EventHandler(this.refreshRate_Scroll);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 360);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Slower";
			// 
			// cellDiagForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(576, 390);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.label2,
			this.refreshRate,
			this.autoRefresh,
			this.refreshButton,
			this.closeButton,
			this.displayParameterList,
			this.label1,
			this.cellsList});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(420, 280);
			this.Name = "cellDiagForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load Cell Values";
			((System.ComponentModel.ISupportInitialize)(this.refreshRate)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//+ --------------------------------------------------------------------------------
		//  Function:	AddHandlers()
		//
		//  Parameters: void		
		//
		//  Returns:	void
		// 
		//  Description:
		//		Add each of the RTCell event handlers for the whole object list, and also init other
		//		event handlers 
		//-----------------------------------------------------------------------------------
		private void AddHandlers()
		{
			// Every handler added here must be removed in RemoveHandlers, which Dispose calls.
			foreach (RTCell cell in m_rtCells)
			{
				cell.DataChanged += new RTCell.DataChangedEventHandler(RTCell_DataChanged);
			}
			if (m_comm != null)
			{
				m_comm.Connected += new ConnectedEventHandler(IIndicatorComm_Connected);
				m_comm.Disconnected += new DisconnectedEventHandler(IIndicatorComm_Disconnected);
			}
		}
		//+ --------------------------------------------------------------------------------
		//  Function:	RemoveHandlers(void)
		//
		//  Parameters: void		
		//
		//  Returns:	void
		// 
		//  Description:
		//		Remove each of the RTCell event handlers for the whole object list, and also remove other
		//		event handlers 
		//-----------------------------------------------------------------------------------
		private void RemoveHandlers()
		{
			foreach (RTCell cell in m_rtCells)
			{
				cell.DataChanged -= new RTCell.DataChangedEventHandler(RTCell_DataChanged);
			}
			if (m_comm != null)
			{
				m_comm.Connected -= new ConnectedEventHandler(IIndicatorComm_Connected);
				m_comm.Disconnected -= new DisconnectedEventHandler(IIndicatorComm_Disconnected);
			}
		}

		//+ --------------------------------------------------------------------------------
		//  Function:	LoadFormats(void)
		//
		//  Parameters: void		
		//
		//  Returns:	void
		// 
		//  Description:
		//		Loads the list of possible format types
		//-----------------------------------------------------------------------------------
		private void LoadFormats()
		{
			// The item order must match the CellStatusFormat values, because RefreshData casts
			// SelectedIndex straight to that enum.
			displayParameterList.BeginUpdate();
			displayParameterList.Items.Clear();
			displayParameterList.Items.Add("A-to-D Count");
			displayParameterList.Items.Add("Raw mV Reading");
			displayParameterList.Items.Add("Corrected mV Reading");
			displayParameterList.Items.Add("Weight Value");
			// Selecting index 0 guarantees SelectedIndex is never -1 when RefreshData casts it.
			displayParameterList.SelectedIndex = 0;
			displayParameterList.EndUpdate();
		}

		//+ --------------------------------------------------------------------------------
		//  Function:	LoadData(void)
		//
		//  Parameters: void		
		//
		//  Returns:	void
		// 
		//  Description:
		//		Load data  
		//-----------------------------------------------------------------------------------
		private void LoadData()
		{
			// Maps each RTCell to its ListViewItem so DataChanged can find the row to redraw. Add
			// throws if the same cell appears twice in m_rtCells.
			m_lookupTable = new Hashtable(16);
			cellsList.BeginUpdate();
			cellsList.Items.Clear();
			foreach (RTCell cell in m_rtCells)
			{
				ListViewItem	item = new ListViewItem();

				// We put empty texts into all the sub items for
				// initialization and to promote uniform behavior with
				// replacing the value texts as data arrives.
				item.SubItems.Add("");		// Cell name
				// A new ListViewItem already holds one sub item for its Text, so these four become
				// indices 1 to 4, as LoadCellData expects.
				item.SubItems.Add("");		// Value
				item.SubItems.Add("");		// Format
				item.SubItems.Add("");		// Status

				// Hash
				m_lookupTable.Add(cell, item);

				// The item is registered in the table before it is filled, so a DataChanged raised
				// during loading still finds its row.
				LoadCellData(cell, item);
				cellsList.Items.Add(item);
			}
			cellsList.EndUpdate();
		}

		//+ --------------------------------------------------------------------------------
		//  Function:	LoadCellData(RTCell rt, ListViewItem item)
		//
		//  Parameters: RTCell rt, ListViewItem item		
		//
		//  Returns:	void
		// 
		//  Description:
		//		Loads the cell data for an RTCell object into its list item
		//-----------------------------------------------------------------------------------
		private void LoadCellData(RTCell rt, ListViewItem item)
		{
			// Cells with no platform get a fixed label instead of a platform lookup.
			if (rt.PlatformIndex != RTCell.NO_PLATFORM_ASSIGNED)
			{
				item.Text = m_indicator.Platforms.GetPlatform(rt.PlatformIndex).Name;
			}
			else
			{
				item.Text = "No Platform";
			}
			item.SubItems[1].Text = rt.Cell.Name;
			
			if (rt.UpdateStatus == UpdateStatusFlag.NoError)
			{
				// When the status is as expected then add texts to all the sub items appropriately.
				item.SubItems[2].Text = rt.Value.ToString();
				// Any format other than the first three is shown as "Weight Value".
				if (rt.Format == CellStatusFormat.ADCount)
				{
					item.SubItems[3].Text	= "A-to-D Count";
				}
				else if (rt.Format == CellStatusFormat.RawMilliVoltReading)
				{
					item.SubItems[3].Text	= "Raw mV Reading";
				}
				else if (rt.Format == CellStatusFormat.CorrectedMilliVoltReading)
				{
					item.SubItems[3].Text	= "Corrected mV Reading";
				}
				else
				{
					item.SubItems[3].Text	= "Weight Value";
				}
				item.SubItems[4].Text = rt.Status.ToString();
			}
			else
			{
				// Error found. 
				// Blank the value and format texts and show the update status.
				item.SubItems[2].Text = "";
				item.SubItems[3].Text = "";
				item.SubItems[4].Text = rt.UpdateStatus.ToString();
			}
		}

		//+ --------------------------------------------------------------------------------
		//  Function:	SetRefreshState(bool enabled)
		//
		//  Parameters: bool enabled		
		//
		//  Returns:	void
		//
		//  Description:
		//		Set the enabled state of the buttons
		//-----------------------------------------------------------------------------------
		private void SetRefreshState(bool enabled)
		{
			refreshButton.Enabled = enabled;
			autoRefresh.Enabled = enabled;
		}

		//+ -------------------------------------------------------------------------------
		//  Function:	RefreshData(void)
		//
		//  Parameters:	void
		//
		//  Returns:	void
		//
		//  Description:
		//		Reads the data for every object in the list.
		//--------------------------------------------------------------------------------	
		private void RefreshData()
		{
			// Blocks a second manual refresh while the loop runs. The finally block restores the
			// button even on an early return or an exception.
			refreshButton.Enabled = false;
			try
			{
				foreach (RTCell cell in m_rtCells)
				{
					// Each cell is read in the format currently chosen in the combo, so changing
					// the selection takes effect on the next refresh.
					cell.Update(m_comm, (CellStatusFormat) displayParameterList.SelectedIndex);
					// Stops reading further cells once Close has been requested.
					if (m_closing)
					{
						return;
					}
				}
			}
			finally
			{
				refreshButton.Enabled = true;
			}
		}

		//+ ------------------------------------------------------------------------
		//  Function:	RTCell_DataChanged(object sender, System.EventArgs e)
		//
		//  Parameters:	object			sender,
		//				System.EventArgs  e	
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the data changed event
		//--------------------------------------------------------------------------	
		private void RTCell_DataChanged(object sender, System.EventArgs e)
		{
			// item is null if sender is not a cell loaded by LoadData.
			ListViewItem item = m_lookupTable[sender] as ListViewItem;

			LoadCellData((RTCell)sender, item);
		}

		//+ -------------------------------------------------------------------------------
		//  Function:	IIndicatorComm_Connected(object sender, EVTADOR.Revolution.Interfaces.ConnectedEventArgs e)
		//
		//  Parameters:	object sender,
		//				EVTADOR.Revolution.Interfaces.ConnectedEventArgs e	
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the indicator Connected event
		//--------------------------------------------------------------------------------	
		private void IIndicatorComm_Connected(object sender, EVTADOR.Revolution.Interfaces.ConnectedEventArgs e)
		{
			SetRefreshState(true);
		}

		//+ -------------------------------------------------------------------------------
		//  Function:	IIndicatorComm_Disconnected(object sender, System.EventArgs e)
		//
		//  Parameters:	object			sender,
		//				System.EventArgs  e		
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the indicator disconnected event
		//--------------------------------------------------------------------------------	
		private void IIndicatorComm_Disconnected(object sender, System.EventArgs e)
		{
			// Disabling the check box does not clear it, so the timer is stopped and the box
			// unchecked explicitly. Otherwise auto refresh would resume on the next connect.
			SetRefreshState(false);
			refreshTimer.Enabled = false;
			autoRefresh.Checked = false;
		}

		// Button Handlers
		//+ -------------------------------------------------------------------------------
		//  Function:	closeButton_Click(object sender, System.EventArgs e)
		//
		//  Parameters:	object			sender,
		//				System.EventArgs  e		
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the close button click event
		//--------------------------------------------------------------------------------	
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			// Set before Close so a refresh loop in progress stops at its next cell.
			m_closing = true;
			Close();
		}
		//+ -------------------------------------------------------------------------
		//  Function:	refreshButton_Click(object sender, System.EventArgs e)
		//
		//  Parameters:	object			sender,
		//				System.EventArgs  e
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the refresh button click event
		//--------------------------------------------------------------------------------	
		private void refreshButton_Click(object sender, System.EventArgs e)
		{
			RefreshData();
		}

		//+ ---------------------------------------------------------------------------
		//  Function:	refreshTimer_Tick(object sender, System.EventArgs e)
		//
		//  Parameters:	object			sender,
		//				System.EventArgs e
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the automatic refresh timer tick event
		//--------------------------------------------------------------------------	
		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped during the read so ticks do not pile up behind a slow refresh.
			// It restarts only if auto refresh is still checked, because a disconnect during the
			// read clears it.
			refreshTimer.Enabled = false;
			RefreshData();
			refreshTimer.Enabled = autoRefresh.Checked;
		}
		//+ ---------------------------------------------------------------------------
		//  Function:	autoRefresh_CheckedChanged(object sender, System.EventArgs e)
		//
		//  Parameters:	object			sender,
		//				System.EventArgs e
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the automatic refresh check box changed event
		//--------------------------------------------------------------------------	
		private void autoRefresh_CheckedChanged(object sender, System.EventArgs e)
		{
			refreshTimer.Enabled = autoRefresh.Checked;
		}
		//+ ------------------------------------------------------------------------------------
		//  Function:	refreshRate_Scroll(object sender, System.EventArgs e)
		//
		//  Parameters:	object			sender,
		//				System.EventArgs e		
		//
		//  Returns:	void
		//
		//  Description:
		//		Handles the refresh rate change event
		//--------------------------------------------------------------------------	
		private void refreshRate_Scroll(object sender, System.EventArgs e)
		{
			// The track bar runs from 1 to 5, giving 500 to 2500 ms; a higher value is slower, for
			// example 3 gives 1500 ms.
			refreshTimer.Interval = refreshRate.Value * 500;
		}
	}
}
