/*
 * Provides the editing panel for ticket print formats: the left list shows each ticket except the
 * Header1 and Header2 types, and selecting one makes it the current ticket and copies its width,
 * height, printer and port into the controls. Changes the user makes in those controls are written
 * straight back into the selected Ticket object, while the m_isLoading flag keeps the programmatic
 * updates made during loading from being written back. The picture box draws a cell grid sized by
 * the current column and row counts. The import button reads a text file and stores its text, with
 * line breaks turned into "<NL>" markers, as the ticket's Format. A subscription to the
 * application settings keeps the title tile image in step and is removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.Ticket
{
    /// <summary>
    /// Displays info about the ticket formats
    /// </summary>
    public class TktInfoControl : UserControl
    {
        /// <summary>
        /// Taken from the indicator passed to the constructor; it supplies both the tickets shown
        /// in the list and the Printers object used for printer sizes.
        /// </summary>
        private TicketCollection m_tickets;
        /// <summary>
        /// Set from the Tag of the selected list item and edited in place by the handlers; null
        /// until the constructor selects the first item.
        /// </summary>
        private Ticket m_currentTicket;
        /// <summary>
        /// Folder of the last imported file; null at first, so the import dialog opens in the
        /// Personal folder until a file has been chosen.
        /// </summary>
        private string m_currentFolder;
        private Library.AppSettings m_Settings;
        // grid cell sizes for the printer
        private const int CELL_WIDTH = 4;
        /// <summary>
        /// Each row is 6 pixels high and each column 4 pixels wide, so a 10 x 10 ticket draws as a
        /// 40 x 60 pixel grid.
        /// </summary>
        private const int CELL_HEIGHT = 6;
        /// <summary>
        /// Mirrors the column and row spinners; DrawGrid reads these values and
        /// btnDefaultSize_Click compares them with the printer's default size.
        /// </summary>
        private int m_Columns = 10;
        private int m_Rows = 10;
        /// <summary>
        /// Set by LoadData so that the change events raised when it assigns control values do not
        /// write those values back into the ticket.
        /// </summary>
        private bool m_isLoading;      // loading flag used when spinner button is changed

        private System.ComponentModel.IContainer components;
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
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Create and initialize the control
        /// </summary>
        /// <param name="indicator"></param>
        public TktInfoControl(Indicator indicator)
        {
            // this call is required by the Win Form Designer      
            InitializeComponent();

            // The handler subscribed here is removed in Dispose.
            m_Settings = Library.AppSettings.Create();
            m_Settings.SettingsChanged += new Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // Must be assigned before LoadLists, which reads the printer models and walks the
            // tickets from this collection.
            m_tickets = indicator.Tickets;
            LoadLists();
            // select first item in the ticket type
            lvwTktType.Items[0].Selected = true;
            lvwTktType.Focus();

        }

        /// <summary>
        /// Set the control to the default ticket size for the selected printer
        /// Ask before changing the values if the new ticket will be smaller than the current size
        /// This may affect any current data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefaultSize_Click(object sender, EventArgs e)
        {
            bool changeSize = true;
    
            // Nothing changes while a ticket is being loaded.
            if (!m_isLoading)
            {
                string printer = lstPrinterModel.Text;
                EVTADOR.Revolution.Library.PrinterModel printerSize = m_tickets.Printers.GetPrinterInfo(printer);
                // Asks only when either dimension would shrink; for example, going from 40 x 20 to
                // a printer default of 32 x 20 asks, while going to 48 x 24 does not.
                if (printerSize.Columns < m_Columns || printerSize.Rows < m_Rows)
                {
                    if (MessageBox.Show(this, "New ticket size is smaller than the current size - ticket contents may be affected. Change the size?", "Set to default size",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        changeSize = false;
                    }
                }
                if (changeSize)
                {
                    this.m_Columns = printerSize.Columns;
                    this.m_Rows = printerSize.Rows;
                    // Setting the spinners raises their ValueChanged handlers, which also store
                    // TicketWidth and TicketHeight on the ticket because loading is not in
                    // progress. The values must lie within each spinner's Minimum and Maximum.
                    spinnerCols.Value = m_Columns;
                    spinnerRows.Value = this.m_Rows;
                    pictureBox1.Invalidate();
                }
            }
        }

        /// <summary>
        /// Open and load a file using the Open File Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Defaults to the Personal folder; the last import folder replaces it when that folder
            // still exists.
            OpenFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (Directory.Exists(m_currentFolder))
            {
                OpenFileDialog1.InitialDirectory = m_currentFolder;
            }
            if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Remembers the folder so the next import starts there.
                m_currentFolder = Path.GetDirectoryName(Path.GetFullPath(OpenFileDialog1.FileName));
                this.ImportTicket(OpenFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Draw the ticket grid for the current number of rows and cols
        /// </summary>
        /// <param name="e"></param>
        private void DrawGrid(PaintEventArgs e)
        {
            Rectangle clientRectangle = pictureBox1.ClientRectangle;

            int cellWidth = TktInfoControl.CELL_WIDTH;
            int cellHeight = TktInfoControl.CELL_HEIGHT;

            int width = cellWidth * this.m_Columns;
            int height = cellHeight * m_Rows;

            // Despite its name, this value is the lower end of each vertical line: the grid
            // height, limited to the client bottom.
            int right = Math.Min(height, clientRectangle.Bottom);

            int left = 0;
            // Vertical lines are drawn at x = 0, 4, 8 ... up to the grid width, so 10 columns give
            // 11 lines ending at x = 40.
            while (left <= width)
            {
                e.Graphics.DrawLine(SystemPens.GrayText, left, clientRectangle.Top, left, right);
                left = left + cellWidth;
            }
            // Despite its name, this value is the right end of each horizontal line: the grid
            // width, limited to the client right edge.
            int bottom = Math.Min(width, clientRectangle.Right);

            int top = 0;
            // Horizontal lines are drawn at y = 0, 6, 12 ... up to the grid height, so 10 rows
            // give 11 lines ending at y = 60.
            while (top <= height)
            {
                e.Graphics.DrawLine(SystemPens.GrayText, clientRectangle.Left, top, bottom, top);
                top = top + cellHeight;
            }

            // The border outlines the whole client area whatever the grid size.
            e.Graphics.DrawRectangle(SystemPens.Highlight, clientRectangle.Left, clientRectangle.Top,
                clientRectangle.Width - 1, clientRectangle.Height - 1);

            // A scroll bar is shown once the grid reaches the matching client edge; with a 234
            // pixel client height that happens at 39 rows (234 pixels). The grid is always drawn
            // from 0,0.
            vScrollBar1.Visible = height >= clientRectangle.Bottom ? true : false;
            hScrollBar1.Visible = width >= clientRectangle.Right ? true : false;
        }

        /// <summary>
        /// Read the text from a text file and load it into the current ticket grid/template
        /// </summary>
        /// <param name="fileName"></param>
        private void ImportTicket(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    string contents;
                    using (StreamReader reader = new StreamReader(fileName))
                    {
                        contents = reader.ReadToEnd();
                    }
                    // Compares the raw file length with the ticket's MaxTicketSize before line
                    // breaks are rewritten.
                    if (contents.Length <= m_currentTicket.MaxTicketSize)
                    {
                        // Replacing CRLF first makes a Windows line break one marker rather than
                        // two; lone LF and CR are handled next, so "A\r\nB\nC" becomes
                        // "A<NL>B<NL>C".
                        contents = contents.Replace("\r\n", "<NL>");
                        contents = contents.Replace("\n", "<NL>");
                        contents = contents.Replace("\r", "<NL>");
                        m_currentTicket.Format = contents;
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
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error importing ticket - " + e.ToString());
            }
        }

        /// <summary>
        /// Load the fields from the current ticket format
        /// as updates are made to the fields, they are updated in the 
        /// ticket object directly
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;
            // disable columns, rows and printer models that don't apply
            // for example, the Audit ticket cannot have ticket size changed
            if (m_currentTicket.TicketType != TicketType.Audit)
            {
                spinnerCols.Enabled = true;
                spinnerRows.Enabled = true;
                lstPrinterModel.Enabled = true;
                btnDefaultSize.Enabled = true;
                // These assignments raise the spinner handlers, which update m_Columns, m_Rows and
                // the grid but skip the write-back while m_isLoading is set.
                spinnerCols.Value = m_currentTicket.TicketWidth;
                spinnerRows.Value = m_currentTicket.TicketHeight;
                // The ticket stores its printer as an index into lstPrinterModel. Setting it
                // raises lstPrinterModel_SelectedIndexChanged, which updates the button text but
                // does not write back.
                lstPrinterModel.SelectedIndex = m_currentTicket.Printer;
                lstPrinterModel.Refresh();
                EVTADOR.Revolution.Library.PrinterModel printerSize = m_tickets.Printers.GetPrinterInfo(lstPrinterModel.Text);
                SetDefaultSizeButton(printerSize.Columns, printerSize.Rows);
            }
            else
            {
                // For Audit tickets the controls are only disabled, so they keep showing the
                // values of the previously loaded ticket.
                spinnerCols.Enabled = false;
                spinnerRows.Enabled = false;
                lstPrinterModel.Enabled = false;
                btnDefaultSize.Enabled = false;
            }
            // The port list comes from each ticket, so it is rebuilt every time a ticket is
            // loaded.
            LoadListControl(this.cboPort, m_currentTicket.Ports);
            // FindStringExact returns -1 when the ticket's port is not in the list, and that
            // clears the selection.
            cboPort.SelectedIndex = cboPort.FindStringExact(m_currentTicket.Port);
            m_isLoading = false;
        }

        /// <summary>
        /// Load a list or combo box from a serial command list object
        /// </summary>
        /// <param name="listControl">List or Combo box</param>
        /// <param name="command">serial command</param>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            // Items is defined separately on ListBox and ComboBox and is not on ListControl, so
            // the concrete type is tested; BeginUpdate and EndUpdate stop a repaint after each
            // added item.
            if (listControl is ListBox)
            {
                ListBox listbox = listControl as ListBox;
                listbox.BeginUpdate();
                listbox.Items.Clear();
                listbox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listbox.EndUpdate();
            }
            else if (listControl is ComboBox)
            {
                ComboBox combo = listControl as ComboBox;
                combo.BeginUpdate();
                combo.Items.Clear();
                combo.Items.AddRange(command.ParameterList.HumanReadableArray);
                combo.EndUpdate();
            }
            else
            {
                // Any other ListControl type is rejected.
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Load the list controls from the associated collections in the 
        /// Printers object
        /// </summary>
        private void LoadLists()
        {
            TicketType type;
            lstPrinterModel.Items.Clear();
            // The order of this list fixes the index that is stored in Ticket.Printer.
            lstPrinterModel.Items.AddRange(m_tickets.Printers.PrinterModels.ToArray());
            lvwTktType.FullRowSelect = true;
            lvwTktType.HideSelection = false;
            lvwTktType.SmallImageList = this.imageList1;
            lvwTktType.BeginUpdate();
            lvwTktType.Items.Clear();
            foreach (Ticket ticket in m_tickets)
            {
                if (ticket != null)
                {
                    type = ticket.TicketType;
                    // Null entries and Header1 and Header2 tickets are left out, so those tickets
                    // cannot be selected here.
                    if (type != TicketType.Header1 && type != TicketType.Header2)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Text = ticket.Name;
                        item.ImageIndex = 0;
                        // Tag carries the ticket itself; the designer sets ascending Sorting, so
                        // items appear in name order rather than in collection order.
                        item.Tag = ticket;
                        lvwTktType.Items.Add(item);
                    }
                }
            }
            lvwTktType.EndUpdate();
        }

        /// <summary>
        /// Look up the printer info when the selected printer changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPrinterModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get the printer model info and show the printer's default size for the ticket
            EVTADOR.Revolution.Library.PrinterModel printerSize = m_tickets.Printers.GetPrinterInfo(lstPrinterModel.Text);
            // The button label follows the selected printer even while loading.
            SetDefaultSizeButton(printerSize.Columns, printerSize.Rows);

            if (!this.m_isLoading)
            {
                // Stores the list index, not the model name.
                m_currentTicket.Printer = lstPrinterModel.SelectedIndex;
            }

        }

        /// <summary>
        /// Select a ticket type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwTktType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the old item is deselected before the new one is selected,
            // so an empty selection is ignored.
            if (lvwTktType.SelectedItems.Count < 1)
            {
                return;
            }

            m_currentTicket = (Ticket)lvwTktType.SelectedItems[0].Tag;
            LoadData();
        }

        /// <summary>
        /// Paint the grid box on the picturebox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            this.DrawGrid(e);
        }

        /// <summary>
        /// Set the default size button text from the current printer
        /// </summary>
        /// <param name="cols"></param>
        /// <param name="rows"></param>
        private void SetDefaultSizeButton(int cols, int rows)
        {
            string text = "Set Default Printer Ticket Size:";
            this.btnDefaultSize.Text = text + "  " + cols.ToString() + " x " + rows.ToString();
        }

        /// <summary>
        /// Reapplies the tile image settings to the title label when the application settings
        /// change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        /// <summary>
        /// Ticket columns changed
        /// </summary>
        /// <param name="sender"></param>
        private void spinnerCols_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The spinner's decimal value is converted to int; if the conversion fails,
                // m_Columns keeps its previous value.
                m_Columns = (int)spinnerCols.Value;
            }
            catch
            { }

            // Only user edits are written into the ticket; the grid is repainted in every case.
            if (!m_isLoading)
            {
                m_currentTicket.TicketWidth = m_Columns;
            }
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Ticket Rows changed
        /// </summary>
        /// <param name="sender"></param>
        private void spinnerRows_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same conversion and fallback as the columns handler.
                m_Rows = (int)spinnerRows.Value;
            }
            catch
            { }

            if (!m_isLoading)
            {
                m_currentTicket.TicketHeight = m_Rows;
            }
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Stores the selected port text, the same string that LoadData finds with FindStringExact.
        /// </summary>
        private void cboPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            m_currentTicket.Port = cboPort.Text;
        }

        /// <summary>
        /// Required method for Designer support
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
            this.cboPort = new System.Windows.Forms.ComboBox();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.tabSections.Location = new System.Drawing.Point(6, 7);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(488, 436);
            this.tabSections.TabIndex = 3;
            // 
            // TabPage1
            // 
            this.TabPage1.AutoScroll = true;
            this.TabPage1.Controls.Add(this.cboPort);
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
            // cboPort
            // 
            this.cboPort.Location = new System.Drawing.Point(288, 32);
            this.cboPort.Name = "cboPort";
            this.cboPort.Size = new System.Drawing.Size(152, 21);
            this.cboPort.TabIndex = 7;
            this.cboPort.SelectedIndexChanged += new System.EventHandler(this.cboPort_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(288, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Port";
            // 
            // btnDefaultSize
            // 
            this.btnDefaultSize.Location = new System.Drawing.Point(136, 312);
            this.btnDefaultSize.Name = "btnDefaultSize";
            this.btnDefaultSize.Size = new System.Drawing.Size(304, 24);
            this.btnDefaultSize.TabIndex = 9;
            this.btnDefaultSize.Text = "Set Default Printer Ticket Size:";
            this.btnDefaultSize.Click += new System.EventHandler(this.btnDefaultSize_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(288, 352);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(152, 24);
            this.btnImport.TabIndex = 10;
            this.btnImport.Text = "Import Print Format...";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // spinnerRows
            // 
            this.spinnerRows.Location = new System.Drawing.Point(208, 32);
            this.spinnerRows.Name = "spinnerRows";
            this.spinnerRows.Size = new System.Drawing.Size(60, 21);
            this.spinnerRows.TabIndex = 5;
            this.spinnerRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinnerRows.ValueChanged += new System.EventHandler(this.spinnerRows_ValueChanged);
            // 
            // spinnerCols
            // 
            this.spinnerCols.Location = new System.Drawing.Point(136, 32);
            this.spinnerCols.Maximum = new decimal(new int[] {
            320,
            0,
            0,
            0});
            this.spinnerCols.Name = "spinnerCols";
            this.spinnerCols.Size = new System.Drawing.Size(62, 21);
            this.spinnerCols.TabIndex = 3;
            this.spinnerCols.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinnerCols.ValueChanged += new System.EventHandler(this.spinnerCols_ValueChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(208, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "Lines";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(136, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 16);
            this.label2.TabIndex = 2;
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
            this.pnlGrid.TabIndex = 8;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(286, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(18, 215);
            this.vScrollBar1.TabIndex = 2;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 215);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(304, 19);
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
            ((System.ComponentModel.ISupportInitialize)(this.spinnerRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinnerCols)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler that the constructor added and stops the settings object from
                // calling this control after it is disposed.
                m_Settings.SettingsChanged -= new Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
