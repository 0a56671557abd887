/*
 * Provides a WinForms panel for editing the cells of an indicator. The left list shows one item
 * per cell, and its checkbox drives that cell's Enabled flag. Selecting an item makes its cell
 * current, fills the right-hand text boxes under the loading flag, and moves the DataChanged
 * subscription to that cell. Each text change is parsed and written straight into the current
 * cell, with any exception shown through the error provider; leaving a box rewrites it from the
 * cell. Print requests go to the indicator's whole cell collection, while sync and default
 * requests go to the current cell and then reload the boxes.
 */
namespace EVTADOR.Revolution.revqube.v313
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using EVTADOR.Revolution.Interfaces;

	public class CellControl : EVTADOR.Revolution.revqube.v313.DataControlBase, IChildPrint, IChildSync, IReloadDefaults
	{
		private Indicator m_indicator;
		/// <summary>
		/// The cell whose values the text boxes show; null until the first list selection, and
		/// every handler checks for that.
		/// </summary>
		private Cell m_currentCell;
		/// <summary>
		/// True only while LoadData fills the boxes, so the TextChanged handlers and
		/// Cell_DataChanged do not write the loaded values back or react to them.
		/// </summary>
		private bool m_isLoading;
		private System.Windows.Forms.ListView cellsList;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Panel cellPanel;
		private System.Windows.Forms.ColumnHeader cellNumberColumn;
		private System.Windows.Forms.ImageList cellsImageList;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private EVTADOR.Revolution.Library.GradientLabel boardIndex;
		private EVTADOR.Revolution.Library.GradientLabel cellIndex;
		private System.Windows.Forms.TextBox calibrationFactor;
		private System.Windows.Forms.TextBox measuredSensitivity;
		private System.Windows.Forms.TextBox factorySensitivity;
		private System.Windows.Forms.TextBox normalizationValue;
		private System.Windows.Forms.TextBox zeroValue;
		private System.Windows.Forms.TextBox capacity;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.TextBox serialNumber;
		private System.Windows.Forms.TextBox cellName;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.ComponentModel.IContainer components;

		public CellControl(Indicator indicator)
		{
			InitializeComponent();
			
			Initialize();
			
			// Must be set before LoadCells, which enumerates m_indicator.Cells; AddHandlers below
			// does nothing yet because no cell is current.
			m_indicator = indicator;

			AddHandlers();

			AdjustCellsListColumns();
			LoadCells();

			// Replaces the "board:number" texts LoadCells just wrote with each cell's Name.
			UpdateNames();
				
			// Raises SelectedIndexChanged, which makes the first cell current and loads its
			// values; the indicator must have at least one cell, or this index throws.
			cellsList.Items[0].Selected=true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches from the current cell, whose event would otherwise keep a reference to
				// this control.
				RemoveHandlers();

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region form designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CellControl));
			this.cellsList = new System.Windows.Forms.ListView();
			this.cellNumberColumn = new System.Windows.Forms.ColumnHeader();
			this.cellsImageList = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.label10 = new System.Windows.Forms.Label();
			this.calibrationFactor = new System.Windows.Forms.TextBox();
			this.measuredSensitivity = new System.Windows.Forms.TextBox();
			this.factorySensitivity = new System.Windows.Forms.TextBox();
			this.normalizationValue = new System.Windows.Forms.TextBox();
			this.zeroValue = new System.Windows.Forms.TextBox();
			this.capacity = new System.Windows.Forms.TextBox();
			this.serialNumber = new System.Windows.Forms.TextBox();
			this.cellName = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.boardIndex = new EVTADOR.Revolution.Library.GradientLabel();
			this.cellIndex = new EVTADOR.Revolution.Library.GradientLabel();
			this.cellPanel = new System.Windows.Forms.Panel();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.contentPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.cellPanel.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(672, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Cell Configuration";
			// 
			// titlePanel
			// 
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(672, 36);
			// 
			// contentPanel
			// 
			this.contentPanel.AutoScroll = false;
			this.contentPanel.Controls.Add(this.cellPanel);
			this.contentPanel.Controls.Add(this.splitter1);
			this.contentPanel.Controls.Add(this.cellsList);
			this.contentPanel.DockPadding.All = 4;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(672, 444);
			// 
			// cellsList
			// 
			this.cellsList.CheckBoxes = true;
			this.cellsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																								this.cellNumberColumn});
			this.cellsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.cellsList.FullRowSelect = true;
			this.cellsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.cellsList.HideSelection = false;
			this.cellsList.Location = new System.Drawing.Point(4, 4);
			this.cellsList.Name = "cellsList";
			this.cellsList.Size = new System.Drawing.Size(160, 432);
			this.cellsList.SmallImageList = this.cellsImageList;
			this.cellsList.TabIndex = 0;
			this.cellsList.View = System.Windows.Forms.View.Details;
			this.cellsList.SelectedIndexChanged += new System.EventHandler(this.cellsList_SelectedIndexChanged);
			this.cellsList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cellsList_ItemCheck);
			// 
			// cellNumberColumn
			// 
			this.cellNumberColumn.Text = "Cell Number";
			this.cellNumberColumn.Width = 600;
			// 
			// cellsImageList
			// 
			this.cellsImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.cellsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("cellsImageList.ImageStream")));
			this.cellsImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(164, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 432);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.label10);
			this.TabPage1.Controls.Add(this.calibrationFactor);
			this.TabPage1.Controls.Add(this.measuredSensitivity);
			this.TabPage1.Controls.Add(this.factorySensitivity);
			this.TabPage1.Controls.Add(this.normalizationValue);
			this.TabPage1.Controls.Add(this.zeroValue);
			this.TabPage1.Controls.Add(this.capacity);
			this.TabPage1.Controls.Add(this.serialNumber);
			this.TabPage1.Controls.Add(this.cellName);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.label12);
			this.TabPage1.Controls.Add(this.label13);
			this.TabPage1.Controls.Add(this.label14);
			this.TabPage1.Controls.Add(this.label15);
			this.TabPage1.Controls.Add(this.label16);
			this.TabPage1.Controls.Add(this.label17);
			this.TabPage1.Controls.Add(this.label18);
			this.TabPage1.Controls.Add(this.label11);
			this.TabPage1.Controls.Add(this.boardIndex);
			this.TabPage1.Controls.Add(this.cellIndex);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(256, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 2;
			this.label10.Text = "Cell Index";
			// 
			// calibrationFactor
			// 
			this.calibrationFactor.Location = new System.Drawing.Point(288, 368);
			this.calibrationFactor.Name = "calibrationFactor";
			this.calibrationFactor.Size = new System.Drawing.Size(184, 21);
			this.calibrationFactor.TabIndex = 19;
			this.calibrationFactor.Text = "";
			this.calibrationFactor.Visible = false;
			this.calibrationFactor.TextChanged += new System.EventHandler(this.calibrationFactor_TextChanged);
			this.calibrationFactor.Leave += new System.EventHandler(this.calibrationFactor_Leave);
			// 
			// measuredSensitivity
			// 
			this.measuredSensitivity.Location = new System.Drawing.Point(288, 320);
			this.measuredSensitivity.Name = "measuredSensitivity";
			this.measuredSensitivity.Size = new System.Drawing.Size(184, 21);
			this.measuredSensitivity.TabIndex = 17;
			this.measuredSensitivity.Text = "";
			this.measuredSensitivity.Visible = false;
			this.measuredSensitivity.TextChanged += new System.EventHandler(this.measuredSensitivity_TextChanged);
			this.measuredSensitivity.Leave += new System.EventHandler(this.measuredSensitivity_Leave);
			// 
			// factorySensitivity
			// 
			this.factorySensitivity.Location = new System.Drawing.Point(256, 184);
			this.factorySensitivity.Name = "factorySensitivity";
			this.factorySensitivity.Size = new System.Drawing.Size(184, 21);
			this.factorySensitivity.TabIndex = 15;
			this.factorySensitivity.Text = "";
			this.factorySensitivity.TextChanged += new System.EventHandler(this.factorySensitivity_TextChanged);
			this.factorySensitivity.Leave += new System.EventHandler(this.factorySensitivity_Leave);
			// 
			// normalizationValue
			// 
			this.normalizationValue.Location = new System.Drawing.Point(32, 280);
			this.normalizationValue.Name = "normalizationValue";
			this.normalizationValue.Size = new System.Drawing.Size(184, 21);
			this.normalizationValue.TabIndex = 13;
			this.normalizationValue.Text = "";
			this.normalizationValue.TextChanged += new System.EventHandler(this.normalizationValue_TextChanged);
			this.normalizationValue.Leave += new System.EventHandler(this.normalizationValue_Leave);
			// 
			// zeroValue
			// 
			this.zeroValue.Location = new System.Drawing.Point(32, 232);
			this.zeroValue.Name = "zeroValue";
			this.zeroValue.Size = new System.Drawing.Size(184, 21);
			this.zeroValue.TabIndex = 11;
			this.zeroValue.Text = "";
			this.zeroValue.TextChanged += new System.EventHandler(this.zeroValue_TextChanged);
			this.zeroValue.Leave += new System.EventHandler(this.zeroValue_Leave);
			// 
			// capacity
			// 
			this.capacity.Location = new System.Drawing.Point(32, 184);
			this.capacity.Name = "capacity";
			this.capacity.Size = new System.Drawing.Size(184, 21);
			this.capacity.TabIndex = 9;
			this.capacity.Text = "";
			this.capacity.TextChanged += new System.EventHandler(this.capacity_TextChanged);
			this.capacity.Leave += new System.EventHandler(this.capacity_Leave);
			// 
			// serialNumber
			// 
			this.serialNumber.Location = new System.Drawing.Point(32, 136);
			this.serialNumber.Name = "serialNumber";
			this.serialNumber.Size = new System.Drawing.Size(408, 21);
			this.serialNumber.TabIndex = 7;
			this.serialNumber.Text = "";
			this.serialNumber.TextChanged += new System.EventHandler(this.serialNumber_TextChanged);
			this.serialNumber.Leave += new System.EventHandler(this.serialNumber_Leave);
			// 
			// cellName
			// 
			this.cellName.Location = new System.Drawing.Point(32, 88);
			this.cellName.Name = "cellName";
			this.cellName.Size = new System.Drawing.Size(408, 21);
			this.cellName.TabIndex = 5;
			this.cellName.Text = "";
			this.cellName.TextChanged += new System.EventHandler(this.cellName_TextChanged);
			this.cellName.Leave += new System.EventHandler(this.cellName_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(288, 352);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 16);
			this.label9.TabIndex = 18;
			this.label9.Text = "Single Cell Calibration Factor";
			this.label9.Visible = false;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(288, 304);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 16);
			this.label12.TabIndex = 16;
			this.label12.Text = "Measured Sensitivity";
			this.label12.Visible = false;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(256, 168);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(184, 16);
			this.label13.TabIndex = 14;
			this.label13.Text = "Factory Sensitivity (mV)";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(32, 264);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 16);
			this.label14.TabIndex = 12;
			this.label14.Text = "Normalization Value";
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(32, 216);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(184, 16);
			this.label15.TabIndex = 10;
			this.label15.Text = "mV Zero Value";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(32, 168);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(184, 16);
			this.label16.TabIndex = 8;
			this.label16.Text = "Capacity (wt)";
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(32, 120);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(408, 16);
			this.label17.TabIndex = 6;
			this.label17.Text = "Serial Number";
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(32, 72);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(408, 16);
			this.label18.TabIndex = 4;
			this.label18.Text = "Name";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(32, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Board Index";
			// 
			// boardIndex
			// 
			this.boardIndex.BorderColor = System.Drawing.SystemColors.Highlight;
			this.boardIndex.ColorLeft = System.Drawing.SystemColors.Window;
			this.boardIndex.ColorRight = System.Drawing.SystemColors.Control;
			this.boardIndex.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.boardIndex.EnableColorBorder = true;
			this.boardIndex.EnableGradient = true;
			this.boardIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.boardIndex.Location = new System.Drawing.Point(32, 40);
			this.boardIndex.Name = "boardIndex";
			this.boardIndex.Size = new System.Drawing.Size(184, 20);
			this.boardIndex.TabIndex = 1;
			this.boardIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cellIndex
			// 
			this.cellIndex.BorderColor = System.Drawing.SystemColors.Highlight;
			this.cellIndex.ColorLeft = System.Drawing.SystemColors.Window;
			this.cellIndex.ColorRight = System.Drawing.SystemColors.Control;
			this.cellIndex.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.cellIndex.EnableColorBorder = true;
			this.cellIndex.EnableGradient = true;
			this.cellIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cellIndex.Location = new System.Drawing.Point(256, 40);
			this.cellIndex.Name = "cellIndex";
			this.cellIndex.Size = new System.Drawing.Size(184, 20);
			this.cellIndex.TabIndex = 3;
			this.cellIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cellPanel
			// 
			this.cellPanel.AutoScroll = true;
			this.cellPanel.Controls.Add(this.tabSections);
			this.cellPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cellPanel.Location = new System.Drawing.Point(172, 4);
			this.cellPanel.Name = "cellPanel";
			this.cellPanel.Size = new System.Drawing.Size(492, 432);
			this.cellPanel.TabIndex = 2;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.DataMember = "";
			// 
			// CellControl
			// 
			this.Name = "CellControl";
			this.Size = new System.Drawing.Size(672, 480);
			this.contentPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.cellPanel.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Called only after m_currentCell changes; paired with RemoveHandlers so exactly one cell
		/// is subscribed at a time.
		/// </summary>
		private void AddHandlers()
		{
			if (m_currentCell!=null)
			{
				m_currentCell.DataChanged += new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
			}
		}

		private void RemoveHandlers()
		{
			if (m_currentCell!=null)
			{
				// A new delegate with the same target and method removes the earlier one, since
				// delegates compare by target and method.
				m_currentCell.DataChanged -= new DataChildBase.DataChangedEventHandler(Cell_DataChanged);
			}
		}

		private void LoadCells()
		{
			cellsList.BeginUpdate();
			cellsList.Items.Clear();
			foreach (EVTADOR.Revolution.revqube.v313.Cell cell in m_indicator.Cells)
			{
				ListViewItem item = new ListViewItem();
				// Cell numbers are shown 1-based: CellIndex 0 on a board gives "name:1".
				item.Text = Indicator.getBoardName(cell.BoardIndex) + ":" + ((cell.CellIndex)+1).ToString();
				// The cell is kept in Tag, which the selection, check and rename code read back.
				item.Tag = cell;
				item.ImageIndex = 0;
				item.Checked = cell.Enabled;
				cellsList.Items.Add(item);
			}
			cellsList.EndUpdate();
		}

		private void LoadData()
		{
			if (m_currentCell!=null)
			{
				m_isLoading = true;

				cellName.Text = m_currentCell.Name;
				serialNumber.Text = m_currentCell.SerialNumber;
				// ToString uses the current culture, matching the CurrentCulture parsing in the
				// TextChanged handlers.
				capacity.Text = m_currentCell.Capacity.ToString();
				zeroValue.Text = m_currentCell.ZeroValue.ToString();
				normalizationValue.Text = m_currentCell.NormalizationValue.ToString();
				factorySensitivity.Text = m_currentCell.FactorySensitivity.ToString();
				measuredSensitivity.Text = m_currentCell.MeasuredSensitivity.ToString();
				calibrationFactor.Text = m_currentCell.CalibrationFactor.ToString();
				cellIndex.Text = (m_currentCell.CellIndex+1).ToString();
				boardIndex.Text = Indicator.getBoardName(m_currentCell.BoardIndex);
				
				m_isLoading = false;
			}
		}

		private void UpdateNames()
		{
			cellsList.BeginUpdate();
			foreach (ListViewItem item in cellsList.Items)
			{
				if (item.Tag!=null)
				{
					item.Text = ((Cell)item.Tag).Name;
				}
			}
			cellsList.EndUpdate();
		}

		private void AdjustCellsListColumns()
		{
			try
			{
				// A list 160 wide gives a 140-wide column; any exception from the setter is
				// ignored.
				cellNumberColumn.Width = cellsList.Width - 20;
			}
			catch 
			{
			}
		}

		private void SetError(Control control, string message)
		{
			// An empty message clears the error icon next to the control.
			errorProvider1.SetError(control, message);
		}

		//Error Handler for send/get to/from indicator
		private bool DownloadSectionErrorHandler(string command)
		{
			// Passed to Cell.SendToIndicator as its error callback; returns false for every
			// command.
			return false;
		}

		//IChildPrint Members
		public string GetPrintData(IPrintController pc)
		{
			if (m_indicator==null)
				return "";

			// Prints all cells of the indicator, not just the selected one.
			return ((IChildPrint)m_indicator.Cells).GetPrintData(pc);
		}

		//IChildSync Members
		public bool SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentCell==null)
				return false;

			EVTADOR.Revolution.revqube.v313.DownloadErrorHandlerCallback callback = new EVTADOR.Revolution.revqube.v313.DownloadErrorHandlerCallback(DownloadSectionErrorHandler);
			// Only the currently selected cell is sent.
			return m_currentCell.SendToIndicator(indicatorComm, callback);
		}

		public bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentCell==null)
				return false;

			bool success = m_currentCell.GetFromIndicator(indicatorComm);
			// Reloads even when the read failed, so the boxes show whatever the cell now holds.
			LoadData();
			return success;
		}

		//IReloadDefaults members
		public void ReloadDefaults()
		{
			if (m_currentCell==null)
				return;

			((IReloadDefaults)m_currentCell).ReloadDefaults();
			// Refreshes the boxes with the defaults; m_isLoading stops them being written back.
			LoadData();
		}

		// cell events
		private void Cell_DataChanged(object sender, DataChildBase.DataChangedEventArgs e)
		{
			if (m_isLoading)
				return;
		
			// Case-insensitive match; only a name change needs the list texts refreshed.
			if (e.propertyName.ToLower().CompareTo("name")==0)
			{
				UpdateNames();
			}
		}

		// cells list events
		private void cellsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection changes also raise this with nothing selected; those events keep the
			// previous cell current.
			if (cellsList.SelectedItems.Count>0)
			{
				RemoveHandlers();
				
				m_currentCell = cellsList.SelectedItems[0].Tag as Cell;

				LoadData();

				AddHandlers();
			}
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			AdjustCellsListColumns();
		}

		// cell events
		private void cellName_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				// Each edit goes into the cell immediately; a setter exception is shown on the box
				// instead, and a later accepted edit clears it.
				m_currentCell.Name = cellName.Text;
				SetError(cellName, "");
			}
			catch (Exception ex)
			{
				SetError(cellName, ex.Message);
			}
		}

		private void serialNumber_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				m_currentCell.SerialNumber = serialNumber.Text;
				SetError(serialNumber, "");
			}
			catch (Exception ex)
			{
				SetError(serialNumber, ex.Message);
			}
		}

		private void capacity_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				// Parsing comes before assignment, so empty or partial text such as "-" throws
				// FormatException and leaves Capacity unchanged; "12,5" parses as 12.5 only in a
				// comma-decimal culture.
				m_currentCell.Capacity =  float.Parse(capacity.Text, System.Globalization.CultureInfo.CurrentCulture);
				SetError(capacity, "");
			}
			catch (Exception ex)
			{
				SetError(capacity, ex.Message);
			}
		}

		private void zeroValue_TextChanged(object sender, System.EventArgs e)
		{	
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				m_currentCell.ZeroValue = float.Parse(zeroValue.Text, System.Globalization.CultureInfo.CurrentCulture);
				SetError(zeroValue, "");
			}
			catch (Exception ex)
			{
				SetError(zeroValue, ex.Message);
			}
		}

		private void normalizationValue_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				m_currentCell.NormalizationValue = float.Parse(normalizationValue.Text, System.Globalization.CultureInfo.CurrentCulture);
				SetError(normalizationValue, "");
			}
			catch (Exception ex)
			{
				SetError(normalizationValue, ex.Message);
			}
		}

		private void factorySensitivity_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				m_currentCell.FactorySensitivity = float.Parse(factorySensitivity.Text, System.Globalization.CultureInfo.CurrentCulture);
				SetError(factorySensitivity, "");
			}
			catch (Exception ex)
			{
				SetError(factorySensitivity, ex.Message);
			}
		}

		private void measuredSensitivity_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				// This box is hidden, so normally only LoadData changes it, and that runs with
				// m_isLoading set.
				m_currentCell.MeasuredSensitivity = float.Parse(measuredSensitivity.Text, System.Globalization.CultureInfo.CurrentCulture);
				SetError(measuredSensitivity, "");
			}
			catch (Exception ex)
			{
				SetError(measuredSensitivity, ex.Message);
			}
		}
		
		private void calibrationFactor_TextChanged(object sender, System.EventArgs e)
		{
			if (m_currentCell==null)
				return;
			
			if (m_isLoading)
				return;

			try
			{
				m_currentCell.CalibrationFactor = float.Parse(calibrationFactor.Text, System.Globalization.CultureInfo.CurrentCulture);	
				SetError(calibrationFactor, "");
				}
			catch (Exception ex)
			{
				SetError(calibrationFactor, ex.Message);
			}
		}

		private void cellName_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			// Replaces any text the cell rejected with its stored value; this assignment raises
			// TextChanged, which writes the same name back and clears the error.
			cellName.Text = m_currentCell.Name;
		}

		private void serialNumber_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			serialNumber.Text = m_currentCell.SerialNumber;
		}

		private void capacity_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			// Restores the last value that parsed, dropping rejected text such as "abc" from the
			// box.
			capacity.Text = m_currentCell.Capacity.ToString();
		}

		private void zeroValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			zeroValue.Text = m_currentCell.ZeroValue.ToString();
		}

		private void normalizationValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			normalizationValue.Text = m_currentCell.NormalizationValue.ToString();
		}

		private void factorySensitivity_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			factorySensitivity.Text = m_currentCell.FactorySensitivity.ToString();
		}

		private void measuredSensitivity_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			measuredSensitivity.Text = m_currentCell.MeasuredSensitivity.ToString();
		}

		private void calibrationFactor_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCell == null)
			{
				return;
			}
			calibrationFactor.Text = m_currentCell.CalibrationFactor.ToString();
		}

		private void cellsList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// e.Index refers to the item being toggled; items without a Cell tag are ignored.
			Cell cell = cellsList.Items[e.Index].Tag as Cell;
			if (cell!=null)
			{
				// NewValue is the state about to be applied, because the item's Checked still
				// holds the old one; Indeterminate counts as disabled.
				cell.Enabled = e.NewValue == CheckState.Checked;
			}
		}
	}
}
