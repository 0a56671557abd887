// From 097_EVTADORRevolutionrev680v116/src/Ticket/TktInfoControl.cs (as rev680.v1 builds it), namespace renamed.
namespace EVTADOR.Revolution.rev682.v114.Ticket
{
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.rev682.v114.Base;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class TktInfoControl : UserControl
    {
        /// <summary>
        /// Cell size in pixels for the preview grid. DrawGrid uses these both to draw the lines and
        /// to decide when a scroll bar appears.
        /// </summary>
        private const int CELL_HEIGHT = 6;
        private const int CELL_WIDTH = 4;
        internal Button btnDefaultSize;
        internal Button btnImport;
        private ComboBox cboPort1;
        private ComboBox cboPort2;
        private IContainer components;
        private ErrorProvider ErrorProvider1;
        internal HScrollBar hScrollBar1;
        private ImageList imageList1;
        internal Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        internal TileLabel lblTitle;
        internal ListBox lstPrinterModel;
        internal ListView lvwTktType;
        /// <summary>
        /// Preview size in columns, mirrored from spinnerCols. It starts at 10 and is replaced
        /// whenever the spinner's ValueChanged handler runs.
        /// </summary>
        private int m_Columns = 10;
        private AppSettings m_Settings;
        private int m_Rows = 10;
        /// <summary>
        /// Null until the first confirmed import. Directory.Exists returns false for null, so the
        /// first dialog opens in the documents folder.
        /// </summary>
        private string m_currentFolder;
        /// <summary>
        /// Set only by lvwTktType_SelectedIndexChanged from the selected row's Tag. Every handler
        /// that writes ticket fields uses it without a null check, so it must be set before the
        /// user can edit.
        /// </summary>
        private Ticket m_currentTicket;
        private Indicator m_indicator;
        /// <summary>
        /// True only while LoadData copies a ticket into the controls. Change handlers test it to
        /// tell programmatic updates from user edits.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Taken from the indicator in the constructor. It supplies both the tickets listed in
        /// lvwTktType and the printer catalogue used for model names and default sizes.
        /// </summary>
        private TicketCollection m_tickets;
        internal OpenFileDialog OpenFileDialog1;
        internal Panel Panel1;
        internal Panel Panel2;
        internal Panel Panel3;
        internal PictureBox pictureBox1;
        internal Panel pnlGrid;
        internal NumericUpDown spinnerCols;
        internal NumericUpDown spinnerRows;
        internal Splitter splVSplitter;
        internal TabPage TabPage1;
        internal TabControl tabSections;
        internal VScrollBar vScrollBar1;

        /// <summary>
        /// The order matters. Controls must exist before settings and lists touch them, and
        /// LoadLists must fill lvwTktType before item 0 is selected, which in turn calls LoadData.
        /// </summary>
        public TktInfoControl(Indicator indicator)
        {
            this.InitializeComponent();
            this.m_Settings = AppSettings.Create();
            this.m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
            this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
            this.m_indicator = indicator;
            this.m_tickets = indicator.Tickets;
            this.LoadLists();
            // Assumes at least one ticket is listed, or this line throws. Selecting it raises the
            // handler that loads that ticket into the panel.
            this.lvwTktType.Items[0].Selected = true;
            this.lvwTktType.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks from the settings object so its event no longer points at this disposed
                // control.
                this.m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void DrawGrid(PaintEventArgs e)
        {
            // Only the client rectangle bounds the drawing. Lines past it are clipped by the
            // graphics surface, so a larger grid simply shows its top-left part.
            Rectangle clientRectangle = this.pictureBox1.ClientRectangle;
            // The grid is drawn in fixed cells of 4 pixels wide and 6 high, clipped to the picture
            // box. For example, 40 columns by 10 lines is 160 by 60 pixels.
            int gridBottom = Math.Min(CELL_HEIGHT * this.m_Rows, clientRectangle.Bottom);
            int gridRight = Math.Min(CELL_WIDTH * this.m_Columns, clientRectangle.Right);
            // Uses <= so the closing line after the last column is drawn too, giving m_Columns + 1
            // vertical lines.
            for (int i = 0; i <= (CELL_WIDTH * this.m_Columns); i += CELL_WIDTH)
            {
                e.Graphics.DrawLine(SystemPens.GrayText, i, clientRectangle.Top, i, gridBottom);
            }
            for (int j = 0; j <= (CELL_HEIGHT * this.m_Rows); j += CELL_HEIGHT)
            {
                e.Graphics.DrawLine(SystemPens.GrayText, clientRectangle.Left, j, gridRight, j);
            }
            // Width and height are reduced by one because DrawRectangle includes the right and
            // bottom edge pixels. This keeps the highlight border inside the picture box. It is
            // drawn after the grid so it sits on top.
            e.Graphics.DrawRectangle(SystemPens.Highlight, clientRectangle.Left, clientRectangle.Top, clientRectangle.Width - 1, clientRectangle.Height - 1);
            // A scroll bar is shown once the grid reaches the client edge in that direction. The
            // bar's own visibility can change the docked picture box's size, and so the next
            // paint.
            this.vScrollBar1.Visible = (CELL_HEIGHT * this.m_Rows) >= clientRectangle.Bottom;
            this.hScrollBar1.Visible = (CELL_WIDTH * this.m_Columns) >= clientRectangle.Right;
        }

        /// <summary>
        /// Writes into m_currentTicket, so a ticket must already be selected. On success the new
        /// text replaces Format outright. For example, "A\r\nB\nC" is stored as
        /// "A&lt;NL&gt;B&lt;NL&gt;C".
        /// </summary>
        private void ImportTicket(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    // Reads the whole file as one string with StreamReader's default encoding
                    // detection before any size check. A large file is therefore fully loaded
                    // before it is rejected.
                    string ticketText = new StreamReader(fileName).ReadToEnd();
                    // The limit is checked on the raw text, before line breaks are rewritten, so
                    // the stored format can end up longer than this count.
                    if (ticketText.Length <= this.m_currentTicket.MaxTicketSize)
                    {
                        // Windows, Unix and old Mac line endings all become the same <NL> token.
                        // CRLF is replaced first so that one break yields one token, not two.
                        this.m_currentTicket.Format = ticketText.Replace("\r\n", "<NL>").Replace("\n", "<NL>").Replace("\r", "<NL>");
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
            catch (Exception exception)
            {
                // Any failure while reading is only traced, and the user gets no message for it.
                Trace.WriteLine("Error importing ticket - " + exception.ToString());
            }
        }

        /// <summary>
        /// Lays out a title panel on top and, below it, the ticket list on the left, a splitter,
        /// and a tab page holding the printer list, size spinners, port combos and grid preview.
        /// Every change handler is hooked here, before LoadLists or LoadData run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TktInfoControl));
            this.Panel1 = new Panel();
            this.lblTitle = new TileLabel();
            this.Panel2 = new Panel();
            this.Panel3 = new Panel();
            this.tabSections = new TabControl();
            this.TabPage1 = new TabPage();
            this.cboPort2 = new ComboBox();
            this.label5 = new Label();
            this.cboPort1 = new ComboBox();
            this.label4 = new Label();
            this.btnDefaultSize = new Button();
            this.btnImport = new Button();
            this.spinnerRows = new NumericUpDown();
            this.spinnerCols = new NumericUpDown();
            this.label3 = new Label();
            this.label2 = new Label();
            this.pnlGrid = new Panel();
            this.vScrollBar1 = new VScrollBar();
            this.hScrollBar1 = new HScrollBar();
            this.pictureBox1 = new PictureBox();
            this.lstPrinterModel = new ListBox();
            this.label1 = new Label();
            this.splVSplitter = new Splitter();
            this.lvwTktType = new ListView();
            this.ErrorProvider1 = new ErrorProvider(this.components);
            this.imageList1 = new ImageList(this.components);
            this.OpenFileDialog1 = new OpenFileDialog();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.spinnerRows.BeginInit();
            this.spinnerCols.BeginInit();
            this.pnlGrid.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.ErrorProvider1).BeginInit();
            base.SuspendLayout();
            this.Panel1.BackColor = SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = DockStyle.Top;
            this.Panel1.Location = new Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(0x2a0, 0x24);
            this.Panel1.TabIndex = 0;
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = SystemColors.ControlLightLight;
            this.lblTitle.Image = (Image)resources.GetObject("lblTitle.Image");
            this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0x2a0, 0x20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Ticket Information";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.Panel3);
            this.Panel2.Controls.Add(this.splVSplitter);
            this.Panel2.Controls.Add(this.lvwTktType);
            this.Panel2.Dock = DockStyle.Fill;
            this.Panel2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Panel2.Location = new Point(0, 0x24);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new Padding(4);
            this.Panel2.Size = new Size(0x2a0, 0x1dc);
            this.Panel2.TabIndex = 1;
            this.Panel3.AutoScroll = true;
            this.Panel3.Controls.Add(this.tabSections);
            this.Panel3.Dock = DockStyle.Fill;
            this.Panel3.Location = new Point(0x86, 4);
            this.Panel3.Name = "Panel3";
            this.Panel3.Padding = new Padding(4);
            this.Panel3.Size = new Size(530, 0x1d0);
            this.Panel3.TabIndex = 2;
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new Size(0x31, 0x12);
            this.tabSections.Location = new Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new Size(530, 0x1d0);
            this.tabSections.TabIndex = 3;
            this.TabPage1.AutoScroll = true;
            this.TabPage1.Controls.Add(this.cboPort2);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.cboPort1);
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
            this.TabPage1.Location = new Point(4, 0x16);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new Size(0x20a, 0x1b6);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            this.cboPort2.Location = new Point(0x179, 0x20);
            this.cboPort2.Name = "cboPort2";
            this.cboPort2.Size = new Size(0x61, 0x15);
            this.cboPort2.TabIndex = 4;
            this.cboPort2.SelectedIndexChanged += new EventHandler(this.cboPort2_SelectedIndexChanged);
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(0x179, 0x10);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x61, 0x10);
            this.label5.TabIndex = 13;
            this.label5.Text = "Destination Port 2";
            this.cboPort1.Location = new Point(0x112, 0x20);
            this.cboPort1.Name = "cboPort1";
            this.cboPort1.Size = new Size(0x61, 0x15);
            this.cboPort1.TabIndex = 3;
            this.cboPort1.SelectedIndexChanged += new EventHandler(this.cboPort1_SelectedIndexChanged);
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(0x112, 0x10);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x61, 0x10);
            this.label4.TabIndex = 11;
            this.label4.Text = "Destination Port 1";
            this.btnDefaultSize.Location = new Point(0x86, 0x138);
            this.btnDefaultSize.Name = "btnDefaultSize";
            this.btnDefaultSize.Size = new Size(0x175, 0x18);
            this.btnDefaultSize.TabIndex = 6;
            this.btnDefaultSize.Text = "Set Default Printer Ticket Size:";
            this.btnDefaultSize.Click += new EventHandler(this.btnDefaultSize_Click);
            this.btnImport.Location = new Point(0x163, 0x156);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(0x98, 0x18);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Import Print Format...";
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            this.spinnerRows.Location = new Point(0xd0, 0x20);
            this.spinnerRows.Name = "spinnerRows";
            this.spinnerRows.Size = new Size(60, 0x15);
            this.spinnerRows.TabIndex = 2;
            this.spinnerRows.TextAlign = HorizontalAlignment.Center;
            this.spinnerRows.ValueChanged += new EventHandler(this.spinnerRows_ValueChanged);
            this.spinnerCols.Location = new Point(0x88, 0x20);
            this.spinnerCols.Maximum = new decimal(new int[] { 320, 0, 0, 0 });
            this.spinnerCols.Name = "spinnerCols";
            this.spinnerCols.Size = new Size(0x3e, 0x15);
            this.spinnerCols.TabIndex = 1;
            this.spinnerCols.TextAlign = HorizontalAlignment.Center;
            this.spinnerCols.ValueChanged += new EventHandler(this.spinnerCols_ValueChanged);
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(0xd0, 0x10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(60, 0x12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Lines";
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(0x88, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(50, 0x10);
            this.label2.TabIndex = 3;
            this.label2.Text = "Columns";
            this.pnlGrid.Anchor = AnchorStyles.None;
            this.pnlGrid.AutoScroll = true;
            this.pnlGrid.Controls.Add(this.vScrollBar1);
            this.pnlGrid.Controls.Add(this.hScrollBar1);
            this.pnlGrid.Controls.Add(this.pictureBox1);
            this.pnlGrid.Location = new Point(0x88, 0x3b);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new Size(0x173, 0xfc);
            this.pnlGrid.TabIndex = 5;
            this.vScrollBar1.Dock = DockStyle.Right;
            this.vScrollBar1.Location = new Point(0x167, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(12, 240);
            this.vScrollBar1.TabIndex = 2;
            this.hScrollBar1.Dock = DockStyle.Bottom;
            this.hScrollBar1.Location = new Point(0, 240);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new Size(0x173, 12);
            this.hScrollBar1.TabIndex = 1;
            this.pictureBox1.BackColor = SystemColors.Window;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x173, 0xfc);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.ErrorProvider1.SetIconAlignment(this.lstPrinterModel, ErrorIconAlignment.MiddleLeft);
            this.lstPrinterModel.Location = new Point(0x10, 0x20);
            this.lstPrinterModel.Name = "lstPrinterModel";
            this.lstPrinterModel.Size = new Size(0x70, 0x12f);
            this.lstPrinterModel.TabIndex = 0;
            this.lstPrinterModel.SelectedIndexChanged += new EventHandler(this.lstPrinterModel_SelectedIndexChanged);
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(0x10, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(110, 0x12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printer Model";
            this.splVSplitter.Location = new Point(0x80, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new Size(6, 0x1d0);
            this.splVSplitter.TabIndex = 1;
            this.splVSplitter.TabStop = false;
            this.lvwTktType.Dock = DockStyle.Left;
            this.lvwTktType.Location = new Point(4, 4);
            this.lvwTktType.Name = "lvwTktType";
            this.lvwTktType.Size = new Size(0x7c, 0x1d0);
            this.lvwTktType.TabIndex = 0;
            this.lvwTktType.UseCompatibleStateImageBehavior = false;
            this.lvwTktType.View = View.List;
            this.lvwTktType.SelectedIndexChanged += new EventHandler(this.lvwTktType_SelectedIndexChanged);
            this.ErrorProvider1.ContainerControl = this;
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.OpenFileDialog1.Title = "Ticket Import";
            base.Controls.Add(this.Panel2);
            base.Controls.Add(this.Panel1);
            base.Name = "TktInfoControl";
            base.Size = new Size(0x2a0, 0x200);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.spinnerRows.EndInit();
            this.spinnerCols.EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.ErrorProvider1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Called only from the ticket list's selection handler after m_currentTicket is replaced.
        /// It pushes the ticket's stored values into the controls, and the flag keeps that push
        /// from echoing back.
        /// </summary>
        private void LoadData()
        {
            // Raised for the whole reload so the change handlers fired by setting spinners, list
            // and combos below update only the preview and button text, and write nothing back
            // into the ticket being loaded.
            this.m_isLoading = true;
            // Audit tickets keep their size and printer model read-only. Only the port lists below
            // are refreshed for them, so the spinners and button keep whatever the last ticket
            // showed.
            if (this.m_currentTicket.TicketType != TicketType.Audit)
            {
                this.spinnerCols.Enabled = true;
                this.spinnerRows.Enabled = true;
                this.lstPrinterModel.Enabled = true;
                // NumericUpDown throws if a value lies outside its range. Width must fit
                // spinnerCols' 0 to 320, and height must fit spinnerRows, which keeps the library
                // default range of 0 to 100.
                this.spinnerCols.Value = this.m_currentTicket.TicketWidth;
                this.spinnerRows.Value = this.m_currentTicket.TicketHeight;
                // The ticket stores the printer as an index into lstPrinterModel, so it depends on
                // the order LoadLists adds the models in.
                this.lstPrinterModel.SelectedIndex = this.m_currentTicket.Printer;
                this.lstPrinterModel.Refresh();
                // Looked up by the list's displayed text, which comes from the index just set.
                PrinterModel printerInfo = this.m_tickets.Printers.GetPrinterInfo(this.lstPrinterModel.Text);
                this.SetDefaultSizeButton(printerInfo.Columns, printerInfo.Rows);
            }
            else
            {
                this.spinnerCols.Enabled = false;
                this.spinnerRows.Enabled = false;
                this.lstPrinterModel.Enabled = false;
            }
            // The port lists are rebuilt before the stored ports are looked up, so the indexes
            // found below refer to this ticket's items, not the previous ticket's.
            this.LoadListControl(this.cboPort1, this.m_currentTicket.Port1List);
            this.LoadListControl(this.cboPort2, this.m_currentTicket.Port2List);
            // FindStringExact returns -1 when the stored port is not in the list, which leaves the
            // combo with no selection.
            this.cboPort1.SelectedIndex = this.cboPort1.FindStringExact(this.m_currentTicket.Port1);
            this.cboPort2.SelectedIndex = this.cboPort2.FindStringExact(this.m_currentTicket.Port2);
            this.m_isLoading = false;
        }

        /// <summary>
        /// Fills either a ListBox or a ComboBox with the readable names of a command's parameters.
        /// Any other ListControl throws.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                // Each entry is cast to object so the array fits the object[] overload of
                // AddRange. Clearing first means the list never mixes entries from two tickets.
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray<object>());
                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;
                if (comboBox == null)
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray<object>());
                comboBox.EndUpdate();
            }
        }

        /// <summary>
        /// The printer models are added in catalogue order, and that order defines the index each
        /// ticket stores in Printer. Reordering the catalogue changes which model a stored index
        /// names.
        /// </summary>
        private void LoadLists()
        {
            this.lstPrinterModel.Items.Clear();
            this.lstPrinterModel.Items.AddRange(this.m_tickets.Printers.PrinterModels.ToArray());
            // With HideSelection off, the chosen ticket stays highlighted while focus is in the
            // editing controls on the right.
            this.lvwTktType.FullRowSelect = true;
            this.lvwTktType.HideSelection = false;
            this.lvwTktType.SmallImageList = this.imageList1;
            this.lvwTktType.BeginUpdate();
            this.lvwTktType.Items.Clear();
            foreach (Ticket ticket in this.m_tickets)
            {
                // Header1 and Header2 tickets are never offered for editing, and null entries are
                // skipped.
                if ((ticket != null) && ((ticket.TicketType != TicketType.Header1) && (ticket.TicketType != TicketType.Header2)))
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = ticket.Name;
                    // Every row uses the single image in imageList1.
                    item.ImageIndex = 0;
                    // The ticket itself travels in Tag, so selecting a row edits that same object.
                    item.Tag = ticket;
                    this.lvwTktType.Items.Add(item);
                }
            }
            this.lvwTktType.EndUpdate();
        }

        /// <summary>
        /// The list also raises this event when the old row is deselected, with nothing selected.
        /// That case is ignored, so the previous ticket stays current until the new row arrives.
        /// </summary>
        private void lvwTktType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvwTktType.SelectedItems.Count != 0)
            {
                this.m_currentTicket = (Ticket)this.lvwTktType.SelectedItems[0].Tag;
                this.LoadData();
            }
        }

        /// <summary>
        /// The button's default size always follows the list, even while loading. Only writing the
        /// ticket's printer is held back then.
        /// </summary>
        private void lstPrinterModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrinterModel printerInfo = this.m_tickets.Printers.GetPrinterInfo(this.lstPrinterModel.Text);
            this.SetDefaultSizeButton(printerInfo.Columns, printerInfo.Rows);
            if (!this.m_isLoading)
            {
                this.m_currentTicket.Printer = this.lstPrinterModel.SelectedIndex;
            }
        }

        /// <summary>
        /// After loading, any change of selection writes the combo's displayed text into the ticket
        /// as Port1.
        /// </summary>
        private void cboPort1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_currentTicket.Port1 = this.cboPort1.Text;
            }
        }

        /// <summary>
        /// Same rule as port 1: the shown text becomes Port2 only for changes made outside
        /// LoadData.
        /// </summary>
        private void cboPort2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_currentTicket.Port2 = this.cboPort2.Text;
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            this.DrawGrid(e);
        }

        /// <summary>
        /// Updates the preview even while loading, but copies the width into the ticket only for a
        /// change the user made.
        /// </summary>
        private void spinnerCols_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // If the conversion throws, m_Columns keeps its previous value, and that older
                // value is still written to the ticket below.
                this.m_Columns = (int)this.spinnerCols.Value;
            }
            catch
            {
            }
            if (!this.m_isLoading)
            {
                this.m_currentTicket.TicketWidth = this.m_Columns;
            }
            // Invalidating the picture box makes it raise Paint, which runs DrawGrid with the new
            // column count.
            this.pictureBox1.Invalidate();
        }

        private void spinnerRows_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same fallback as for columns: a failed conversion leaves the earlier row count
                // in place for both the ticket and the preview.
                this.m_Rows = (int)this.spinnerRows.Value;
            }
            catch
            {
            }
            if (!this.m_isLoading)
            {
                this.m_currentTicket.TicketHeight = this.m_Rows;
            }
            this.pictureBox1.Invalidate();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Starts in the user's documents folder unless a folder used earlier in this session
            // still exists.
            this.OpenFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (Directory.Exists(this.m_currentFolder))
            {
                this.OpenFileDialog1.InitialDirectory = this.m_currentFolder;
            }
            if (this.OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The folder is remembered only after the user confirms a file.
                this.m_currentFolder = Path.GetDirectoryName(Path.GetFullPath(this.OpenFileDialog1.FileName));
                this.ImportTicket(this.OpenFileDialog1.FileName);
            }
        }

        /// <summary>
        /// For example, with a printer default of 40 by 10 and a current size of 42 by 10, the 40
        /// columns are fewer than 42, so the user is asked. Answering No leaves the fields,
        /// spinners and ticket unchanged.
        /// </summary>
        private void btnDefaultSize_Click(object sender, EventArgs e)
        {
            bool changeSize = true;
            // Has no effect during a reload.
            if (!this.m_isLoading)
            {
                string printerModelText = this.lstPrinterModel.Text;
                PrinterModel printerInfo = this.m_tickets.Printers.GetPrinterInfo(printerModelText);
                // Asks only when the printer default is smaller than the current size in either
                // direction; equal or larger sizes are applied without a prompt.
                if ((printerInfo.Columns < this.m_Columns) || (printerInfo.Rows < this.m_Rows))
                {
                    if (MessageBox.Show(this, "New ticket size is smaller than the current size - ticket contents may be affected. Change the size?", "Set to default size", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        changeSize = false;
                    }
                }
                if (changeSize)
                {
                    this.m_Columns = printerInfo.Columns;
                    this.m_Rows = printerInfo.Rows;
                    // Setting the spinners raises their ValueChanged handlers, which copy the new
                    // size into the ticket because m_isLoading is false here. Setting m_Columns
                    // and m_Rows first keeps the fields right even if a handler's cast fails.
                    this.spinnerCols.Value = this.m_Columns;
                    this.spinnerRows.Value = this.m_Rows;
                    this.pictureBox1.Invalidate();
                }
            }
        }

        /// <summary>
        /// For example, cols 40 and rows 10 give "Set Default Printer Ticket Size:  40 x 10", with
        /// two spaces after the colon.
        /// </summary>
        private void SetDefaultSizeButton(int cols, int rows)
        {
            this.btnDefaultSize.Text = "Set Default Printer Ticket Size:" + "  " + cols.ToString() + " x " + rows.ToString();
        }

        /// <summary>
        /// Runs on the settings event subscribed in the constructor. It reapplies the tile image
        /// and index so the title matches the current settings without rebuilding the control.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
        }
    }
}
