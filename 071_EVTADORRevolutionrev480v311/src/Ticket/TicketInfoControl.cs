// From 047_EVTADORRevolutionrev320isplus/src/Tickets/TicketInfoControl.cs, namespace renamed; its ticket formats are the 480's TktFormat.
#region Using statements

using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

#endregion

#region Class
namespace EVTADOR.Revolution.rev480.v311.Ticket
{
    /// <summary>
    /// A user control for editing ticket formats. The user picks a format from a list, chooses its
    /// printer model, sets its column and line counts, and can import format text from a file.
    /// Changes are written back into the shared TicketData. Selecting a list item makes that format
    /// current, and LoadData copies its columns, rows and printer name into the controls. While
    /// LoadData runs, m_isLoading stops the spinner and printer handlers from writing values back.
    /// The spinners drive m_columns and m_rows, which DrawGrid uses to paint a grid of 4-by-6-pixel
    /// cells in the picture box.
    /// </summary>
    public class TicketInfoControl : System.Windows.Forms.UserControl
    {
        #region Constructor
        /// <summary>
        /// Constructor for Ticket Info class
        /// </summary>
        /// <param name="ticketData">Loaded ticket data</param>
        public TicketInfoControl(TicketData ticketData)
        {
            //This method is needed to support the Windows Form Designer
            InitializeComponent();

            // The handler attached here is removed in Dispose, so the settings object does not
            // keep calling into a disposed control.
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            // Must be assigned before LoadLists and SelectCurrentFormat, which both read it;
            // SelectCurrentFormat also reads CurrentFormat.FormatName, so a current format is
            // expected on entry.
            m_ticketData = ticketData;

            LoadLists();
            SelectCurrentFormat();
            lvwTicketTypes.Focus();
        }
        #endregion

        #region Private Implementation
        private AppSettings m_settings;
        /// <summary>
        /// True only while LoadData copies a format into the controls; the spinner and printer-list
        /// handlers then update the view without writing back into CurrentFormat, and
        /// btnDefaultSize_Click does nothing.
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// Cell size in pixels, so the default 10 columns by 10 rows draws a grid 40 pixels wide
        /// and 60 pixels high.
        /// </summary>
        private const int CELL_HEIGHT = 6;
        private const int CELL_WIDTH = 4;

        /// <summary>
        /// Grid size used by DrawGrid and the default-size check; kept in step with the spinners
        /// through their ValueChanged handlers.
        /// </summary>
        private int m_columns = 10;
        private int m_rows = 10;
        /// <summary>
        /// Lets the Load handler move focus to the format list only the first time the control
        /// loads.
        /// </summary>
        private bool m_initialLoad = true;
        /// <summary>
        /// Folder of the last imported file; while null, Directory.Exists is false and the dialog
        /// opens in the Personal folder.
        /// </summary>
        private string m_currentFolder;
        private TicketData m_ticketData;

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.Splitter splVSplitter;
        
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
        internal System.Windows.Forms.ListView lvwTicketTypes;
        private System.ComponentModel.IContainer components;

        #region Helper Methods
        /// <summary>
        /// Draws the grid on the control.
        /// </summary>
        /// <param name="graphics">Context - on which to draw</param>
        private void DrawGrid(Graphics graphics)
        {
            // Grid lines are drawn from the client origin; with 10 columns, vertical lines fall at
            // x = 0, 4, ... 40, which gives 11 lines including both edges.
            Rectangle rect = pictureBox1.ClientRectangle;

            // draw the grid
            // use the CELL_WIDTH and CELL_HEIGHT to draw boxes
            // the gray line represents the boundaries on the ticket printer

            int width = CELL_WIDTH;
            int height = CELL_HEIGHT;

            int docWidth = width * m_columns;
            int docHeight = height * m_rows;

            // Vertical lines stop at the grid's bottom or the picture box's bottom, whichever
            // comes first, so a large grid is clipped rather than drawn past the box.
            int bottom = Math.Min(docHeight, rect.Bottom);
            for (int x = 0; x <= docWidth; x += width)
            {
                graphics.DrawLine(SystemPens.GrayText, x, rect.Top, x, bottom);
            }

            // Horizontal lines are clipped the same way; with the spinner maximum of 320 columns
            // the grid is 1280 pixels wide and every horizontal line ends at rect.Right.
            int right = Math.Min(docWidth, rect.Right);
            for (int y = 0; y <= docHeight; y += height)
            {
                graphics.DrawLine(SystemPens.GrayText, rect.Left, y, right, y);
            }

            // draw an overall border
            graphics.DrawRectangle(SystemPens.Highlight, rect.Left, rect.Top, rect.Width -1, rect.Height - 1);

            // A bar shows once the grid reaches the edge; with a 234-pixel-high client area, 39
            // rows (234 px) show the vertical bar and 38 rows (228 px) hide it.
            vScrollBar1.Visible = docHeight >= rect.Bottom;
            hScrollBar1.Visible = docWidth >= rect.Right;
        }

        /// <summary>
        /// Loads the data in the UI
        /// </summary>
        private void LoadData()
        {
            // With no current format, no control is touched and the flag is never set.
            if (m_ticketData.CurrentFormat == null)
            {
                return;
            }
            // Setting the spinners below raises their ValueChanged handlers, which still refresh
            // m_columns, m_rows and the grid but skip the write-back while this flag is set.
            m_isLoading = true;

            // NumericUpDown throws for values outside Minimum..Maximum, so Columns must fit 0..320
            // and Rows the default range of 0..100.
            spinnerCols.Value     = m_ticketData.CurrentFormat.Columns;
            spinnerRows.Value     = m_ticketData.CurrentFormat.Rows;
            // FindStringExact returns -1 when no printer matches, which leaves no printer
            // selected.
            lstPrinterModel.SelectedIndex = lstPrinterModel.FindStringExact(m_ticketData.CurrentFormat.PrinterName);

            // Runs after the printer selection above, whose handler put the printer's size on the
            // button, so the button ends up showing the spinner-driven grid size.
            SetDefaultSizeButton(m_columns, m_rows);

            SelectCurrentFormat();
            m_isLoading = false;
        }

        /// <summary>
        /// Load Ticket Formats and Printer Model lists
        /// </summary>
        private void LoadLists()
        {
            // Load the list of Printer Models
            lstPrinterModel.BeginUpdate();
            // Cleared first so repeated loads do not duplicate entries.
            lstPrinterModel.Items.Clear();
            lstPrinterModel.Items.AddRange(
                m_ticketData.PrinterData.PrinterModels.ToArray());
            lstPrinterModel.EndUpdate();

            // Load the list of Ticket Formats
            lvwTicketTypes.FullRowSelect = true;
            // Keeps the chosen format highlighted while focus is on the other controls.
            lvwTicketTypes.HideSelection = false;
            lvwTicketTypes.SmallImageList = imageList1;
            lvwTicketTypes.BeginUpdate();
            lvwTicketTypes.Items.Clear();

            foreach (TktFormat format in m_ticketData.TicketFormats)
            {
                // Null entries are skipped, so every item's Tag holds a TktFormat.
                if (format == null)
                {
                    continue;
                }
                ListViewItem item = new ListViewItem();
                item.Text = format.FormatName;
                item.ImageIndex = 0;
                // The format object itself is kept on the item and read back by the selection
                // handler.
                item.Tag = format;
                lvwTicketTypes.Items.Add(item);
            }
            lvwTicketTypes.EndUpdate();
        }

        /// <summary>
        /// Select the current ticket format in the 
        /// ticket formats list
        /// </summary>
        private void SelectCurrentFormat()
        {
            // Matches on display text, so with duplicate names the first one is selected; if no
            // name matches, nothing is selected.
            for (int n = 0; n < lvwTicketTypes.Items.Count; n++)
            {
                if (lvwTicketTypes.Items[n].Text == m_ticketData.CurrentFormat.FormatName)
                {
                    lvwTicketTypes.Items[n].Selected = true;
                    lvwTicketTypes.Items[n].Focused = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Set the default size button with the values provided
        /// </summary>
        /// <param name="columns">Column width</param>
        /// <param name="rows">Row count</param>
        private void SetDefaultSizeButton(int columns, int rows)
        {
            string prefix = "Set Default Printer Ticket Size:";
            // For 40 columns and 12 rows the text reads "Set Default Printer Ticket Size:  40 x
            // 12", with numbers formatted in the current culture.
            btnDefaultSize.Text = prefix + "  " + 
                columns.ToString(CultureInfo.CurrentCulture) + " x " +
                rows.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Try to import the fileName as a ticket format
        /// </summary>
        /// <param name="fileName">File to import (full path and name)</param>
        private void ImportTicket(string fileName)
        {
            // A null or empty name returns silently with no message.
            if (fileName == null || fileName == string.Empty)
            {
                return;
            }

            try 
            {
                if (File.Exists(fileName))
                {
                    using (StreamReader reader = new StreamReader(fileName))
                    {
                        string data = reader.ReadToEnd();

                        // The limit is compared with the character count as read, before line
                        // breaks are replaced; a file exactly MaxTicketSize long is accepted. In
                        // the replacement, "\r\n" goes first so a Windows break becomes one <NL>:
                        // "A\r\nB\rC" becomes "A<NL>B<NL>C".
                        if (data.Length <= m_ticketData.MaxTicketSize)
                        {
                            // replace any newlines or <CR>s with <NL>
                            data = data.Replace("\r\n", "<NL>").Replace("\n", "<NL>").Replace("\r", "<NL>");

                            // The in-memory format is updated before SaveFormat is handed the same
                            // string.
                            m_ticketData.CurrentFormat.FormatString = data;
                            m_ticketData.SaveFormat(data);
                            MessageBox.Show("Ticket format successfully imported", "Ticket Import");
                        }
                        else
                            MessageBox.Show("File too large - cannot import file", "File Error");
                    }
                }
                else
                    MessageBox.Show("Cannot find import file", "File Error");
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // C# requires their catch clauses before the IOException one; all three show the
                // same message.
                MessageBox.Show(
                    string.Format(
                    "An error was encountered while importing the ticket:{0}\r\n" +
                    "The process did not complete.",
                    ex.Message
                    ), "File Error");
            }
            catch (DirectoryNotFoundException ex)
            {
                MessageBox.Show(
                    string.Format(
                    "An error was encountered while importing the ticket:{0}\r\n" +
                    "The process did not complete.",
                    ex.Message
                    ), "File Error");
            }
            catch (IOException ex)
            {
                // File in use or other IOException
                MessageBox.Show(
                    string.Format(
                    "An error was encountered while importing the ticket:{0}\r\n" +
                    "The process did not complete.",
                    ex.Message
                    ), "File Error");
            }
        }

        #endregion

        #region Event Handlers
        // Handle Settings changes
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Reapplies the same two tile settings the constructor set.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
       
        /// <summary>
        /// Handle Ticket Type selection by the user
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void lvwTicketTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared; ignoring that case
            // keeps the last chosen format current.
            if (lvwTicketTypes.SelectedItems.Count == 0) return;

            // The "as" cast gives null when the tag is not a TktFormat; in that case
            // CurrentFormat is left null and nothing is loaded.
            m_ticketData.CurrentFormat = 
                lvwTicketTypes.SelectedItems[0].Tag as TktFormat;

            if (m_ticketData.CurrentFormat != null)
                LoadData();
        }

        /// <summary>
        /// Handle Printer Model selection by user
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void lstPrinterModel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Text is the selected printer's name and is passed to GetPrinterInfo.
            string printerName = lstPrinterModel.Text;
            PrinterModel p = m_ticketData.PrinterData.GetPrinterInfo(printerName);
            // The button shows the selected printer's size, which btnDefaultSize_Click applies
            // when clicked.
            SetDefaultSizeButton(p.Columns, p.Rows);
            // Skipped during LoadData, where the selection merely reflects the format's existing
            // printer.
            if (!m_isLoading)
            {
                m_ticketData.CurrentFormat.PrinterName = printerName;
            }
        }
        /// <summary>
        /// Handle Ticket Format box Paint event
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Runs on every Invalidate from the spinner and default-size handlers, so the grid
            // follows the current size.
            DrawGrid(e.Graphics);
        }

        /// <summary>
        /// Handle Spinner Columns value change
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void spinnerCols_ValueChanged(object sender, System.EventArgs e)
        {
            // The spinner shows no decimal places, so its decimal value converts to a whole
            // number.
            m_columns = Convert.ToInt32(spinnerCols.Value, CultureInfo.CurrentCulture);
            if (!m_isLoading)
            {
                m_ticketData.CurrentFormat.Columns = m_columns;
            }

            // Forces a repaint so DrawGrid uses the new column count.
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Handle Spinner Rows value change
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void spinnerRows_ValueChanged(object sender, System.EventArgs e)
        {
            // Mirrors the column handler, for the line count.
            m_rows = Convert.ToInt32(spinnerRows.Value, CultureInfo.CurrentCulture);
            if (!m_isLoading)
            {
                m_ticketData.CurrentFormat.Rows = m_rows;
            }

            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Handle Import button click
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            // The Personal folder is the fallback; the last import folder replaces it only if it
            // still exists.
            OpenFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (Directory.Exists(m_currentFolder))
            {
                OpenFileDialog1.InitialDirectory = m_currentFolder;
            }

            if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Remembered so the next import starts in the same folder.
                m_currentFolder = Path.GetDirectoryName(Path.GetFullPath(OpenFileDialog1.FileName));
                ImportTicket(OpenFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Handle Set to Default button click
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void btnDefaultSize_Click(object sender, System.EventArgs e)
        {
            bool changeIt = true;
            if (!m_isLoading)
            {
                string printerName = lstPrinterModel.Text;
                PrinterModel printer = m_ticketData.PrinterData.GetPrinterInfo(printerName);
                // Shrinking in either direction asks first: at 40 x 12 with a 40 x 10 printer,
                // rows would drop, so the user is asked and can keep the current size.
                if (printer.Columns < m_columns || printer.Rows < m_rows)
                {
                    if (MessageBox.Show(this,
                        "New ticket size is smaller than the current size - ticket contents may be affected. " +
                        "Change the size?", "Set to default size",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        changeIt = false;
                    }
                }

                if (changeIt)
                {                                        
                    m_columns = printer.Columns;
                    m_rows = printer.Rows;
                    // Setting the spinners raises their ValueChanged handlers, which write the new
                    // size into CurrentFormat because m_isLoading is false here.
                    spinnerCols.Value = m_columns;
                    spinnerRows.Value = m_rows;

                    pictureBox1.Invalidate();
                }
            }
        }

        /// <summary>
        /// Handle the load of the control.
        /// </summary>
        /// <param name="sender">Originating sender</param>
        /// <param name="e">Event arguments</param>
        private void TicketInfoControl_Load(object sender, System.EventArgs e)
        {
            // Focus is moved only on the first load and only if the list is visible.
            if (m_initialLoad && lvwTicketTypes.Visible)
            {
                lvwTicketTypes.Focus();
            }
            m_initialLoad = false;
        }
        #endregion

        #region Disposal
        // overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposes the child controls and the control's handle.
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Component Designer generated code
        #region private void InitializeComponent()
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        /// <summary>
        /// Initializes components on the UI
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketInfoControl));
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
            this.lvwTicketTypes = new System.Windows.Forms.ListView();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.Panel2.Controls.Add(this.lvwTicketTypes);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
            this.spinnerCols.Maximum = new decimal(new int[] {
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
            // lvwTicketTypes
            // 
            this.lvwTicketTypes.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwTicketTypes.Location = new System.Drawing.Point(4, 4);
            this.lvwTicketTypes.Name = "lvwTicketTypes";
            this.lvwTicketTypes.Size = new System.Drawing.Size(124, 448);
            this.lvwTicketTypes.TabIndex = 0;
            this.lvwTicketTypes.UseCompatibleStateImageBehavior = false;
            this.lvwTicketTypes.View = System.Windows.Forms.View.List;
            this.lvwTicketTypes.SelectedIndexChanged += new System.EventHandler(this.lvwTicketTypes_SelectedIndexChanged);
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
            // TicketInfoControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "TicketInfoControl";
            this.Size = new System.Drawing.Size(552, 496);
            this.Load += new System.EventHandler(this.TicketInfoControl_Load);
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

        #endregion
    }
}
#endregion
