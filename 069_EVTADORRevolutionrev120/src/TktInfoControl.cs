// From 085_EVTADORRevolutionrev120plus/src/TktInfoControl.cs (rev120plus), namespace renamed: the InterfaceHandler's Ticket Information screen, with eTicketType, eFormatStyle and DownloadErrorHandlerCallback that TicketData and the data classes use; no rev120 part holds it.
namespace EVTADOR.Revolution.rev120 {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using EVTADOR.Revolution.Library;

	/// <summary>
	/// Settings panel for one ticket: printer model, size in columns and lines shown on a preview
	/// grid, reset to the printer's default size, and import of a text print layout.
	/// </summary>
	public class TktInfoControl : UserControl {
		/// <summary>
		/// Fixed top strip that docks the tiled title label.
		/// </summary>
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
		/// <summary>
		/// Height in pixels of one preview grid cell, which stands for one ticket line.
		/// </summary>
		private const int CELL_HEIGHT = 6;
		/// <summary>
		/// Width in pixels of one preview grid cell, which stands for one ticket column.
		/// </summary>
		private const int CELL_WIDTH = 4;
		private System.ComponentModel.IContainer components;
		private EVTADOR.Revolution.Library.AppSettings m_Settings;
		/// <summary>
		/// True while LoadData fills the controls; the change handlers read it so the values they
		/// set are not written back to m_CurrentFormat.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Folder of the last chosen import file; it starts null and is set only after a confirmed
		/// file dialog.
		/// </summary>
		private string m_currentFolder;
		/// <summary>
		/// Column count drawn by DrawGrid and compared in btnDefaultSize_Click;
		/// spinnerCols_ValueChanged keeps it in step with spinnerCols.
		/// </summary>
		private int m_Columns = 10;
		/// <summary>
		/// Line count drawn by DrawGrid; spinnerRows_ValueChanged keeps it in step with
		/// spinnerRows.
		/// </summary>
		private int m_Rows = 10;
		private TicketData m_Ticket;
		/// <summary>
		/// Format object that user edits to columns, lines and printer name are written into; it is
		/// replaced by each GetFormat call.
		/// </summary>
		private TktFormat m_CurrentFormat;

		public TktInfoControl(TicketData TicketObj) {
			// Controls and their event hooks must exist before LoadData assigns values to them.
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

			// Update control settings
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			// The ticket must be stored before LoadData, which reads its format and printer list.
			m_Ticket = TicketObj;
			LoadData();
			this.lvwTktType.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// Detach from the settings object so its event no longer references this control
				// after disposal.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Control Layout & Design
		/// <summary>
		/// Builds the child controls, sets their layout between SuspendLayout and ResumeLayout, and
		/// wires their change, click and paint handlers. spinnerCols gets a maximum of 320, while
		/// spinnerRows keeps the NumericUpDown default range.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TktInfoControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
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
			this.Panel1.Size = new System.Drawing.Size(552, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(552, 32);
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
			this.Panel2.Size = new System.Drawing.Size(552, 460);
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
			this.Panel3.Size = new System.Drawing.Size(410, 448);
			this.Panel3.TabIndex = 2;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(394, 436);
			this.tabSections.TabIndex = 3;
			// 
			// TabPage1
			// 
			this.TabPage1.AutoScroll = true;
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
			this.TabPage1.Size = new System.Drawing.Size(386, 410);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// btnDefaultSize
			// 
			this.btnDefaultSize.Location = new System.Drawing.Point(128, 322);
			this.btnDefaultSize.Name = "btnDefaultSize";
			this.btnDefaultSize.Size = new System.Drawing.Size(250, 24);
			this.btnDefaultSize.TabIndex = 10;
			this.btnDefaultSize.Text = "Set Default Printer Ticket Size:";
			this.btnDefaultSize.Click += new System.EventHandler(this.btnDefaultSize_Click);
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(226, 364);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(152, 24);
			this.btnImport.TabIndex = 9;
			this.btnImport.Text = "Import Print Format...";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// spinnerRows
			// 
			this.spinnerRows.Location = new System.Drawing.Point(292, 46);
			this.spinnerRows.Name = "spinnerRows";
			this.spinnerRows.Size = new System.Drawing.Size(60, 21);
			this.spinnerRows.TabIndex = 8;
			this.spinnerRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spinnerRows.ValueChanged += new System.EventHandler(this.spinnerRows_ValueChanged);
			// 
			// spinnerCols
			// 
			this.spinnerCols.Location = new System.Drawing.Point(158, 46);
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
			this.label3.Location = new System.Drawing.Point(292, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 18);
			this.label3.TabIndex = 5;
			this.label3.Text = "Lines";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(158, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 18);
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
			this.pnlGrid.Location = new System.Drawing.Point(128, 78);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Size = new System.Drawing.Size(250, 234);
			this.pnlGrid.TabIndex = 2;
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.Location = new System.Drawing.Point(238, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(12, 222);
			this.vScrollBar1.TabIndex = 2;
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar1.Location = new System.Drawing.Point(0, 222);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(250, 12);
			this.hScrollBar1.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(250, 234);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// lstPrinterModel
			// 
			this.ErrorProvider1.SetIconAlignment(this.lstPrinterModel, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			this.lstPrinterModel.Location = new System.Drawing.Point(6, 42);
			this.lstPrinterModel.Name = "lstPrinterModel";
			this.lstPrinterModel.Size = new System.Drawing.Size(112, 303);
			this.lstPrinterModel.TabIndex = 1;
			this.lstPrinterModel.SelectedIndexChanged += new System.EventHandler(this.lstPrinterModel_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Printer Model";
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(128, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 448);
			this.splVSplitter.TabIndex = 1;
			this.splVSplitter.TabStop = false;
			// 
			// lvwTktType
			// 
			this.lvwTktType.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwTktType.Location = new System.Drawing.Point(4, 4);
			this.lvwTktType.Name = "lvwTktType";
			this.lvwTktType.Size = new System.Drawing.Size(124, 448);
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
			this.Size = new System.Drawing.Size(552, 496);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.Panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinnerRows)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinnerCols)).EndInit();
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Cells are CELL_WIDTH x CELL_HEIGHT pixels. For example, 10 columns give vertical lines
		/// at x = 0, 4, ... 40, which is 11 lines. Lines are clipped to the picture box height and
		/// width.
		/// </summary>
		private void DrawGrid(PaintEventArgs e) {
			System.Drawing.Rectangle paintRect = pictureBox1.ClientRectangle;

			int xIncrement = TktInfoControl.CELL_WIDTH;
			int yIncrement = TktInfoControl.CELL_HEIGHT;
			// Grid extent in pixels: 10 columns give 40 and 10 lines give 60.
			int maxXpos = xIncrement * m_Columns;
			int maxYpos = yIncrement * m_Rows;
			// Vertical lines stop at the grid height or the client bottom, whichever is smaller.
			int maxY = Math.Min(maxYpos, paintRect.Bottom);
			int maxX;

			// Uses <= so the closing line at the far edge is also drawn.
			for(int x=0; x<=maxXpos; x+=xIncrement) {
				e.Graphics.DrawLine(SystemPens.GrayText, x, paintRect.Top, x, maxY);
			}

			maxX = Math.Min(maxXpos, paintRect.Right);
			for(int y=0; y<=maxYpos; y+=yIncrement) {
				e.Graphics.DrawLine(SystemPens.GrayText, paintRect.Left, y, maxX, y);
			}
			// Width-1 and Height-1 keep the right and bottom edges of the border inside the client
			// area.
			e.Graphics.DrawRectangle(SystemPens.Highlight, paintRect.Left, paintRect.Top, paintRect.Width-1, paintRect.Height-1);

			// setup scroll bars if necessary
			vScrollBar1.Visible = (maxYpos < paintRect.Bottom ? false : true);
			// A scroll bar is shown once the grid reaches the client edge. For example, 320
			// columns give 1280 pixels, which exceeds a 250-pixel width, while 10 columns give 40
			// pixels and the bar stays hidden.
			hScrollBar1.Visible = (maxXpos < paintRect.Right ? false : true);
		}

		#region Methods
		/// <summary>
		/// Fills the type list, the spinners and the printer list from the ticket's current format,
		/// then shows the current size on the default-size button.
		/// </summary>
		private void LoadData() {
			// Setting the spinner values and list selection below raises their change handlers.
			// While this flag is set, those handlers update the preview but leave m_CurrentFormat
			// unchanged.
			m_isLoading = true;

			lvwTktType.FullRowSelect = true;
			lvwTktType.HideSelection = false;
			lvwTktType.SmallImageList = imageList1;

			lvwTktType.Items.Clear();
			// Adds the ticket's format name as the only list entry, using image 0 of imageList1.
			lvwTktType.Items.Insert(0, m_Ticket.FormatName, 0);

			m_CurrentFormat = m_Ticket.GetFormat();

			// Only one item is inserted, at index 0, so TicketType must cast to 0 here or the
			// indexer throws.
			this.lvwTktType.Items[(int)m_CurrentFormat.TicketType].Selected = true;
			this.spinnerCols.Value = (decimal)m_CurrentFormat.Columns;
			this.spinnerRows.Value = (decimal)m_CurrentFormat.Rows;

			lstPrinterModel.Items.Clear();
			lstPrinterModel.Items.AddRange(m_Ticket.PrinterData.PrinterModels.ToArray());
			// FindStringExact returns -1 when the name is not in the list, which leaves no printer
			// selected.
			lstPrinterModel.SelectedIndex = lstPrinterModel.FindStringExact(m_CurrentFormat.PrinterName);

			// m_Columns and m_Rows were set by the spinner handlers when Value was assigned above.
			// If a value equals the spinner's current Value, no event fires and the field keeps
			// its previous value.
			SetDefaultSizeButton(m_Columns, m_Rows);
			m_isLoading = false;
		}

		/// <summary>
		/// Sets the button caption to the given size. For example, 40 and 20 give "Set Default
		/// Printer Ticket Size:  40 x 20".
		/// </summary>
		private void SetDefaultSizeButton(int cols, int rows) {
			string defaultTitle = "Set Default Printer Ticket Size:";

			string strCols = cols.ToString();
			string strRows = rows.ToString();
			this.btnDefaultSize.Text = defaultTitle + "  " + strCols + " x " + strRows;
		}

		/// <summary>
		/// Reads a text layout file, converts its line breaks to "&lt;NL&gt;" markers, and stores
		/// the result in the current format and through SaveFormat. It shows a message for a
		/// missing or oversized file. Any exception is only written to trace output.
		/// </summary>
		private void ImportTicket(string fileName) {
			try {
				if (System.IO.File.Exists(fileName)) {
					string format;
					using (System.IO.StreamReader reader = new System.IO.StreamReader(fileName)) {
						format = reader.ReadToEnd();
					}

					// The limit is checked against the raw file text. The line-break replacement
					// below changes the stored length; each "\n" (1 char) becomes "<NL>" (4
					// chars).
					if (format.Length <= m_Ticket.MaxTicketSize) {
						// "\r\n" must be replaced before the single "\n" and "\r" forms, or each
						// Windows line break would turn into two markers.
						format = format.Replace("\r\n", "<NL>");
						// Example: "A\r\nB\nC" becomes "A<NL>B<NL>C".
						format = format.Replace("\n", "<NL>");
						format = format.Replace("\r", "<NL>");

						m_CurrentFormat.FormatString = format;
						m_Ticket.SaveFormat(format);
						MessageBox.Show("Ticket format successfully imported", "Ticket Import");

					} else {
						MessageBox.Show("File too large - cannot import file", "File Error");
					}
				} else {
					MessageBox.Show("Cannot find import file", "File Error");
				}
			}
			catch (Exception ex) {
				System.Diagnostics.Trace.WriteLine("Error importing ticket - " + ex.ToString());
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Runs when the shared settings change, so the title tiling follows the application
		/// settings.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e) {
			// Update control settings
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The event also fires when the selection is cleared, with no item selected.
			if (this.lvwTktType.SelectedIndices.Count <= 0)
				return;

			// Reloads the format from the ticket, so unsaved edits held in m_CurrentFormat are
			// replaced.
			m_CurrentFormat = m_Ticket.GetFormat();

			this.spinnerCols.Value = (decimal)m_CurrentFormat.Columns;
			this.spinnerRows.Value = (decimal)m_CurrentFormat.Rows;
			lstPrinterModel.SelectedIndex = lstPrinterModel.FindStringExact(m_CurrentFormat.PrinterName);
			PrinterModel pm = m_Ticket.PrinterData.GetPrinterInfo(m_CurrentFormat.PrinterName);
			// Here the button shows the printer's default size, whereas LoadData shows the current
			// ticket size.
			SetDefaultSizeButton(pm.Columns, pm.Rows);
		}

		private void lstPrinterModel_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Text is the selected entry, or an empty string when nothing is selected.
			string strPrinter = this.lstPrinterModel.Text;
			PrinterModel pm = m_Ticket.PrinterData.GetPrinterInfo(strPrinter);
			SetDefaultSizeButton(pm.Columns, pm.Rows);

			// During loading, only the button text is refreshed. The chosen printer is written
			// back only after a user change.
			if (!m_isLoading)
				m_CurrentFormat.PrinterName = strPrinter;
		}

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			DrawGrid(e);
		}

		private void spinnerCols_ValueChanged(object sender, System.EventArgs e) {
			// The spinner holds whole numbers, so the conversion keeps the exact count.
			m_Columns = Convert.ToInt32(this.spinnerCols.Value, System.Globalization.CultureInfo.CurrentCulture);

			if (!m_isLoading)
				m_CurrentFormat.Columns = m_Columns;

			// Invalidate queues a repaint, so DrawGrid redraws with the new count.
			pictureBox1.Invalidate();
		}

		private void spinnerRows_ValueChanged(object sender, System.EventArgs e) {
			m_Rows = Convert.ToInt32(spinnerRows.Value, System.Globalization.CultureInfo.CurrentCulture);

			if (!m_isLoading)
				m_CurrentFormat.Rows = m_Rows;

			pictureBox1.Invalidate();
		}

		private void btnImport_Click(object sender, System.EventArgs e) {
			// Start in the user's documents folder unless an earlier import left a folder that
			// still exists.
			OpenFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

			// Directory.Exists returns false for a null path, so the first import keeps the
			// documents folder.
			if (System.IO.Directory.Exists(m_currentFolder)) {
				OpenFileDialog1.InitialDirectory = m_currentFolder;
			}

			DialogResult result = OpenFileDialog1.ShowDialog(this);
			if (result == DialogResult.OK) {
				// The folder is remembered so the next import dialog opens there.
				m_currentFolder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(OpenFileDialog1.FileName));
				ImportTicket(OpenFileDialog1.FileName);
			}
		}

		/// <summary>
		/// Sets the spinners to the selected printer's default size. The user is asked to confirm
		/// when either dimension would get smaller.
		/// </summary>
		private void btnDefaultSize_Click(object sender, System.EventArgs e) {
			bool valid = true;

			if (!m_isLoading) {
				string printer = this.lstPrinterModel.Text;
				PrinterModel pm = m_Ticket.PrinterData.GetPrinterInfo(printer);

				// Confirmation is asked only when the default would shrink either dimension.
				// Growing the size applies without a prompt.
				if (pm.Columns < m_Columns || pm.Rows < m_Rows) {
					DialogResult yesno = MessageBox.Show(this, "New ticket size is smaller than the current size - ticket contents may be affected. Change the size?", "Set to default size", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (yesno == DialogResult.No)
						valid = false;
				}
				if (valid) {
					m_Columns = pm.Columns;
					m_Rows = pm.Rows;
					// Assigning Value raises spinnerCols/spinnerRows_ValueChanged. Those handlers
					// write the size into m_CurrentFormat. NumericUpDown throws if the value is
					// outside its range: 0..320 for columns and the default 0..100 for lines.
					spinnerCols.Value = m_Columns;
					spinnerRows.Value = m_Rows;
					pictureBox1.Invalidate();
				}
			}
		}
		#endregion
	}

	#region Global Declarations
	/// <summary>
	/// Values are implicit: eGROSS is 0 and eNONE is 1. LoadData casts TicketType to int to index
	/// the type list.
	/// </summary>
	public enum eTicketType {
		eGROSS,
		eNONE
	}

	/// <summary>
	/// Values are implicit: e120NATIVE is 0 and eREVCOMMON is 1.
	/// </summary>
	public enum eFormatStyle {
		e120NATIVE,
		eREVCOMMON
	}

	/// <summary>
	/// Receives the text of the command that failed and returns a bool to its caller.
	/// </summary>
	public delegate bool DownloadErrorHandlerCallback(string failedCmd);
	#endregion
}
