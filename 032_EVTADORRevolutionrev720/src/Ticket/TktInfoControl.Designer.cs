// From 021_EVTADORRevolutionrevcounterpart/src/Ticket/TktInfoControl.Designer.cs, namespace renamed.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720.Ticket
{
	public class TktInfoControl : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Splitter splVSplitter;
		internal System.Windows.Forms.ListView lvwTktType;
		internal System.Windows.Forms.Panel Panel3;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Button btnDefaultSize;
		internal System.Windows.Forms.Button btnImport;
		internal System.Windows.Forms.NumericUpDown spinnerRows;
		internal System.Windows.Forms.NumericUpDown spinnerCols;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Panel pnlGrid;
		internal System.Windows.Forms.VScrollBar vScrollBar1;
		internal System.Windows.Forms.HScrollBar hScrollBar1;
		internal System.Windows.Forms.PictureBox pictureBox1;
		internal System.Windows.Forms.ListBox lstPrinterModel;
		internal System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList imageList1;
		internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
		private System.Windows.Forms.ComboBox portComboBox;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.IContainer components;

		private AppSettings m_Settings;

		private bool m_isLoading;		// Flag to indicate loading selections
		private string m_currentFolder;	// Last imported file location

		private int m_Columns = 10;		// Default Columns
		private int m_Rows = 10;		// Default rows

		private TicketCollection m_tickets;	// Ticket information
		private Ticket m_currentTicket;		// Current active ticket

		private const int CELL_HEIGHT = 6;	// ticket cell dimensions
		private const int CELL_WIDTH = 4;


		public TktInfoControl(Indicator indicator)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Load in settings
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_tickets = indicator.Tickets;

			// Load up all the printer and ticket options
			this.LoadLists();

			// Select the first ticket type to start
			this.lvwTktType.Items[0].Selected = true;
			this.lvwTktType.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Remove settings changed
				m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TktInfoControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.portComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnDefaultSize = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.spinnerRows = new System.Windows.Forms.NumericUpDown();
			this.spinnerCols = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lstPrinterModel = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwTktType = new System.Windows.Forms.ListView();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.Panel3.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinnerRows)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinnerCols)).BeginInit();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(672, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(672, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Ticket Information";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.Panel3);
			this.Panel2.Controls.Add(this.splVSplitter);
			this.Panel2.Controls.Add(this.lvwTktType);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(672, 476);
			this.Panel2.TabIndex = 1;
			// 
			// Panel3
			// 
			this.Panel3.AutoScroll = true;
			this.Panel3.Controls.Add(this.tabSections);
			this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel3.Location = new System.Drawing.Point(134, 4);
			this.Panel3.Name = "Panel3";
			this.Panel3.Padding = new System.Windows.Forms.Padding(4);
			this.Panel3.Size = new System.Drawing.Size(530, 464);
			this.Panel3.TabIndex = 2;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(488, 436);
			this.tabSections.TabIndex = 3;
			// 
			// TabPage1
			// 
			this.TabPage1.AutoScroll = true;
			this.TabPage1.Controls.Add(this.portComboBox);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.btnDefaultSize);
			this.TabPage1.Controls.Add(this.btnImport);
			this.TabPage1.Controls.Add(this.spinnerRows);
			this.TabPage1.Controls.Add(this.spinnerCols);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.pnlGrid);
			this.TabPage1.Controls.Add(this.lstPrinterModel);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(480, 410);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// portComboBox
			// 
			this.portComboBox.FormattingEnabled = true;
			this.portComboBox.Location = new System.Drawing.Point(281, 31);
			this.portComboBox.Name = "portComboBox";
			this.portComboBox.Size = new System.Drawing.Size(121, 21);
			this.portComboBox.TabIndex = 12;
			this.portComboBox.SelectedIndexChanged += new System.EventHandler(this.portComboBox_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(278, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 11;
			this.label4.Text = "Port:";
			// 
			// btnDefaultSize
			// 
			this.btnDefaultSize.Location = new System.Drawing.Point(136, 312);
			this.btnDefaultSize.Name = "btnDefaultSize";
			this.btnDefaultSize.Size = new System.Drawing.Size(304, 24);
			this.btnDefaultSize.TabIndex = 10;
			this.btnDefaultSize.Text = "Set Default Printer Ticket Size:";
			this.btnDefaultSize.Click += new System.EventHandler(this.btnDefaultSize_Click);
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(288, 352);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(152, 24);
			this.btnImport.TabIndex = 9;
			this.btnImport.Text = "Import Print Format...";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// spinnerRows
			// 
			this.spinnerRows.Location = new System.Drawing.Point(208, 32);
			this.spinnerRows.Maximum = new System.Decimal(new int[] {
            150,
            0,
            0,
            0});
			this.spinnerRows.Name = "spinnerRows";
			this.spinnerRows.Size = new System.Drawing.Size(60, 21);
			this.spinnerRows.TabIndex = 8;
			this.spinnerRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spinnerRows.ValueChanged += new System.EventHandler(this.spinnerRows_ValueChanged);
			// 
			// spinnerCols
			// 
			this.spinnerCols.Location = new System.Drawing.Point(136, 32);
			this.spinnerCols.Maximum = new System.Decimal(new int[] {
            320,
            0,
            0,
            0});
			this.spinnerCols.Name = "spinnerCols";
			this.spinnerCols.Size = new System.Drawing.Size(62, 21);
			this.spinnerCols.TabIndex = 7;
			this.spinnerCols.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spinnerCols.ValueChanged += new System.EventHandler(this.spinnerCols_ValueChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(208, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 18);
			this.label3.TabIndex = 5;
			this.label3.Text = "Lines";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(136, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Columns";
			// 
			// pnlGrid
			// 
			this.pnlGrid.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pnlGrid.AutoScroll = true;
			this.pnlGrid.Controls.Add(this.vScrollBar1);
			this.pnlGrid.Controls.Add(this.hScrollBar1);
			this.pnlGrid.Controls.Add(this.pictureBox1);
			this.pnlGrid.Location = new System.Drawing.Point(136, 64);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Size = new System.Drawing.Size(304, 234);
			this.pnlGrid.TabIndex = 2;
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.Location = new System.Drawing.Point(292, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(12, 222);
			this.vScrollBar1.TabIndex = 2;
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar1.Location = new System.Drawing.Point(0, 222);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(304, 12);
			this.hScrollBar1.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(304, 234);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// lstPrinterModel
			// 
			this.ErrorProvider1.SetIconAlignment(this.lstPrinterModel, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			this.lstPrinterModel.Location = new System.Drawing.Point(16, 32);
			this.lstPrinterModel.Name = "lstPrinterModel";
			this.lstPrinterModel.Size = new System.Drawing.Size(112, 303);
			this.lstPrinterModel.TabIndex = 1;
			this.lstPrinterModel.SelectedIndexChanged += new System.EventHandler(this.lstPrinterModel_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Printer Model";
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(128, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 464);
			this.splVSplitter.TabIndex = 1;
			this.splVSplitter.TabStop = false;
			// 
			// lvwTktType
			// 
			this.lvwTktType.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwTktType.Location = new System.Drawing.Point(4, 4);
			this.lvwTktType.Name = "lvwTktType";
			this.lvwTktType.Size = new System.Drawing.Size(124, 464);
			this.lvwTktType.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwTktType.TabIndex = 0;
			this.lvwTktType.UseCompatibleStateImageBehavior = false;
			this.lvwTktType.View = System.Windows.Forms.View.List;
			this.lvwTktType.SelectedIndexChanged += new System.EventHandler(this.lvwTktType_SelectedIndexChanged);
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// OpenFileDialog1
			// 
			this.OpenFileDialog1.Title = "Ticket Import";
			// 
			// TktInfoControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "TktInfoControl";
			this.Size = new System.Drawing.Size(672, 512);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.Panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinnerRows)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinnerCols)).EndInit();
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Draws the ticket grid to reprsent the physical ticket size in cells
		/// </summary>
		private void DrawGrid(System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = this.pictureBox1.ClientRectangle;	// Client rectangle for ticket sample area
			int i = 0;
			int deltaX = CELL_WIDTH;
			int deltaY = CELL_HEIGHT;
			int pageX = deltaX * m_Columns;
			int pageY = deltaY * m_Rows;

			// Calculate the client area to draw columns
			int bottomY = Math.Min(pageY, r.Bottom);        
			int rightX;

			// Draw the columns
			for (i=0;i<= pageX;i+=deltaX)
			{
				e.Graphics.DrawLine(SystemPens.GrayText, i, r.Top, i, bottomY);
			}

			// Calculate the client area to draw rows
			rightX = Math.Min(pageX, r.Right);      

			// Draw the rows
			for (i=0;i<= pageY;i+=deltaY)
			{
				e.Graphics.DrawLine(SystemPens.GrayText, r.Left, i, rightX, i);
			}

			// Draw a border 
			e.Graphics.DrawRectangle(SystemPens.Highlight, r.Left, r.Top, r.Width - 1,r.Height-1);

			// Update scroll bars accordingly
			vScrollBar1.Visible = (pageY < r.Bottom ? false : true);
			hScrollBar1.Visible = (pageX < r.Right ? false : true);

		}

		/// <summary>
		/// Loads the lists to be used for sizing and selecting printer models
		/// </summary>
		private void LoadLists()
		{
			// Load printers
			lstPrinterModel.Items.Clear();
			lstPrinterModel.Items.AddRange(m_tickets.Printers.PrinterModels.ToArray());
			
			// Setup tickets
			this.lvwTktType.FullRowSelect = true;
			this.lvwTktType.HideSelection = false;
			this.lvwTktType.SmallImageList = this.imageList1;

			this.lvwTktType.BeginUpdate();
			
			// Clear items
			lvwTktType.Items.Clear();

			// Add tickets
			foreach (Ticket t in m_tickets)  
			{
				// Skip nulls
				if (t == null)
					continue;

				// Skip header1 and 2
				if (t.TicketType == TicketType.Header1 || t.TicketType == TicketType.Header2)
					continue;

				System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem();

				li.Text = t.Name;
				li.ImageIndex = 0;
				li.Tag = t;

				this.lvwTktType.Items.Add(li);
			}		
			this.lvwTktType.EndUpdate();
		}

		/// <summary>
		/// Loads up the control to show the currently selected ticket settings
		/// </summary>

		private void LoadData()
		{
			// Prevent double firing events
			m_isLoading = true;

			// Check for audit - disable controls if so
			if (m_currentTicket.TicketType != TicketType.Audit)
			{
				spinnerCols.Enabled  = true;
				spinnerRows.Enabled  = true;
				lstPrinterModel.Enabled = true;

				LoadListControl(this.portComboBox, m_currentTicket.Ports);
				this.portComboBox.SelectedIndex = this.portComboBox.FindStringExact(m_currentTicket.Port);

				// Load up data
				spinnerCols.Value = m_currentTicket.TicketWidth;
				spinnerRows.Value = m_currentTicket.TicketHeight;

				//Load printers
				lstPrinterModel.SelectedIndex = m_currentTicket.Printer;
				lstPrinterModel.Refresh();

				EVTADOR.Revolution.Library.PrinterModel model = m_tickets.Printers.GetPrinterInfo(lstPrinterModel.Text);
				SetDefaultSizeButton(model.Columns, model.Rows);
			}
			else
			{
				spinnerCols.Enabled  = false;
				spinnerRows.Enabled  = false;
				lstPrinterModel.Enabled = false;


			}

			// Allow events
			m_isLoading = false;

		}

		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			System.Windows.Forms.ListBox listBox = (listControl as System.Windows.Forms.ListBox);
			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
				return;
			}

			System.Windows.Forms.ComboBox comboBox = (listControl as System.Windows.Forms.ComboBox);
			if (comboBox != null)
			{
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
				return;
			}

			throw new System.ApplicationException("Control type must be a listbox or combobox");
		}

		/// <summary>
		/// Sets the text on the default size button
		/// </summary>
		private void SetDefaultSizeButton(int cols, int rows)
		{
			string text = "Set Default Printer Ticket Size:";
			btnDefaultSize.Text = text + "  " + cols.ToString() +  " x " + rows.ToString(); 
			
		}

		/// <summary>
		/// Imports a generated ticket from text file
		/// </summary>
		private void ImportTicket(string fileName)
		{
			try
			{
				if (System.IO.File.Exists(fileName))
				{
					string ticketContent;
					using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName))
					{
						ticketContent = sr.ReadToEnd();
					}

					if (ticketContent.Length <= m_currentTicket.MaxTicketSize)
					{
						ticketContent = ticketContent.Replace("\r\n", "<NL>").Replace("\n", "<NL>").Replace("\r", "<NL>");
						m_currentTicket.Format = ticketContent;
						MessageBox.Show("Ticket format successfully imported", "Ticket Import");
					}
					else
					{
						MessageBox.Show("File too large - cannot import file", "File Error");
					}
				}
				else 
				{
					MessageBox.Show("Cannot find import file", "File Error");
				}
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Error importing ticket - " + e.ToString());
			}
		}

		#endregion

		#region Events

		void SettingsChanged(object sender, EventArgs e)
		{
			this.lblTitle.TileImage = m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}


		/// <summary>
		/// Loads up the settings for selected ticket
		/// </summary>
		private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Check for valid index
			if(lvwTktType.SelectedItems.Count == 0)
				return;
			
			// Get the tkt info reference
			m_currentTicket = (Ticket) lvwTktType.SelectedItems[0].Tag;

			// Load settings of given ticket
			this.LoadData();
		}

		/// <summary>
		/// Updates the default size button and the ticket's printer when a new printer model is selected
		/// </summary>
		private void lstPrinterModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Printer selected setting
			EVTADOR.Revolution.Library.PrinterModel model = m_tickets.Printers.GetPrinterInfo(lstPrinterModel.Text);
			SetDefaultSizeButton(model.Columns, model.Rows);

			//Set printer type here, don't update when loading the form
			if (!m_isLoading)
			{
				m_currentTicket.Printer = lstPrinterModel.SelectedIndex;
			}
		}

		/// <summary>
		/// Redraws ticket prodding with new size
		/// </summary>
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawGrid(e);
		}

		/// <summary>
		/// Update ticket layout with new width
		/// </summary>
		private void spinnerCols_ValueChanged(object sender, System.EventArgs e)
		{
			try 
			{
				m_Columns = decimal.ToInt32(this.spinnerCols.Value);
			} catch {}

			if (!m_isLoading)
			{
				m_currentTicket.TicketWidth = m_Columns;
			}

			this.pictureBox1.Invalidate();
		}

		/// <summary>
		/// Update ticket layout with new height
		/// </summary>
		private void spinnerRows_ValueChanged(object sender, System.EventArgs e)
		{
			try 
			{
				m_Rows = decimal.ToInt32(this.spinnerRows.Value);
			} catch {}
			if(!m_isLoading)
			{
				m_currentTicket.TicketHeight = m_Rows;
			}
			this.pictureBox1.Invalidate();
		}

		/// <summary>
		/// Imports a pre-generated ticket file
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
		
			this.OpenFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			if (System.IO.Directory.Exists(m_currentFolder))
			{
				this.OpenFileDialog1.InitialDirectory = m_currentFolder;
			}
			
			if(DialogResult.OK == this.OpenFileDialog1.ShowDialog(this))
			{
				m_currentFolder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(this.OpenFileDialog1.FileName));
				this.ImportTicket(this.OpenFileDialog1.FileName);
			}
		}

		/// <summary>
		/// Resizes the ticket to match the printers default size
		/// </summary>
		private void btnDefaultSize_Click(object sender, System.EventArgs e)
		{
			// Flag that determines whether to continue with reset. Set to true if changing the size will not affect any record fields
			bool isOKToContinue = true;

			// Don't do stuff when loading data
			if (!m_isLoading)
			{
				string printerName = lstPrinterModel.Text;
				EVTADOR.Revolution.Library.PrinterModel model = m_tickets.Printers.GetPrinterInfo(printerName);

				// Check to make sure we can resize the ticket
				if (model.Columns < m_Columns || model.Rows < m_Rows)
				{
					if (MessageBox.Show(this, 
						"New ticket size is smaller than the current size - ticket contents may be affected. Change the size?", 
						"Set to default size", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question) == DialogResult.No)
					{
						isOKToContinue = false;
					}
				}

				if (isOKToContinue)
				{
					m_Columns = model.Columns;
					m_Rows = model.Rows;
					spinnerCols.Value = m_Columns;
					spinnerRows.Value = m_Rows;
					this.pictureBox1.Invalidate();
				}
			}
		}

		#endregion

		private void portComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			m_currentTicket.Port = this.portComboBox.Text;
		}

	}
}
