/*
 * A Windows Forms user control that lists the tables of the indicator's database collection in a
 * read-only grid and lets the user add, edit, delete, cut, copy and paste tables. The constructor
 * fills the database list, makes the last database current and fills the grid. An optional parent
 * toolbar gets a separator and three buttons whose Tag strings route clicks back to
 * ToolBarButtonClicked. Every change to the table set goes through m_currentDatabase and is
 * followed by LoadData, which rebuilds the whole grid. SetView swaps the grid for a plain-text
 * dump and back, and Dispose detaches the toolbar buttons, images and event handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.Database
{
    public class DatabaseSchemaControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard
    {
        /// <summary>
        /// Order matters here: InitControls must run before LoadData, because LoadData enumerates
        /// m_currentDatabase, which InitControls sets.
        /// </summary>
        public DatabaseSchemaControl(Indicator indicator)
        {
            InitializeComponent();
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;

            m_databaseGrid.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            m_databaseGrid.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            m_databaseGrid.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            m_databaseGrid.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            m_indicator = indicator;
            m_database = m_indicator.Database;

            InitControls();
            LoadData();
        }

        /// <summary>
        /// Runs the single-argument constructor first, so the grid is already filled. With a null
        /// toolbar, no buttons are added and the image indices stay -1.
        /// </summary>
        public DatabaseSchemaControl(Indicator indicator, IParentToolbar parentToolbar)
            : this(indicator)
        {
            if (parentToolbar != null)
            {
                m_parentToolbar = parentToolbar;
                m_seperatorButton = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
                m_parentToolbar.AddToolbarButton(m_seperatorButton);
                // If an AddImage call throws, the exception is only traced. Any index not yet
                // assigned stays -1, and the matching button is added without an image.
                try
                {
                    m_imageIdxAdd = m_parentToolbar.AddImage(m_imlParentToolbar.Images[0], Color.Transparent);
                    m_imageIdxEdit = m_parentToolbar.AddImage(m_imlParentToolbar.Images[1], Color.Transparent);
                    m_imageIdxDelete = m_parentToolbar.AddImage(m_imlParentToolbar.Images[2], Color.Transparent);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
                m_parentToolbar.ToolBarButtonClicked += ToolBarButtonClicked;

                // The Tag strings ADD, EDIT and DELETE are what ToolBarButtonClicked compares
                // against, so they must match exactly.
                m_addButton = new ToolBarButton { Style = ToolBarButtonStyle.PushButton, ToolTipText = Resources.DatabaseSchemaControl_DatabaseSchemaControl_Add_Table, Tag = "ADD" };
                if (m_imageIdxAdd != -1)
                {
                    m_addButton.ImageIndex = m_imageIdxAdd;
                }
                m_parentToolbar.AddToolbarButton(m_addButton);

                m_editButton = new ToolBarButton { Style = ToolBarButtonStyle.PushButton, ToolTipText = Resources.DatabaseSchemaControl_DatabaseSchemaControl_Edit_Table, Tag = "EDIT" };
                if (m_imageIdxEdit != -1)
                {
                    m_editButton.ImageIndex = m_imageIdxEdit;
                }
                m_parentToolbar.AddToolbarButton(m_editButton);

                m_deleteButton = new ToolBarButton { Style = ToolBarButtonStyle.PushButton, ToolTipText = Resources.DatabaseSchemaControl_DatabaseSchemaControl_Delete_Table, Tag = "DELETE" };
                if (m_imageIdxDelete != -1)
                {
                    m_deleteButton.ImageIndex = m_imageIdxDelete;
                }
                m_parentToolbar.AddToolbarButton(m_deleteButton);

            }
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_database.GetPrintData(pc);
        }

        /// <summary>
        /// A null m_rtfTextView marks the grid view. Switching to ControllerGraphics disposes the
        /// text box and shows every other child of the panel again. Any other view builds the text
        /// box once, hides the other children and fills it from GetTextViewData. The text is read
        /// only when the box is created, so asking for the text view again while it is shown does
        /// not refresh it.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    databaseSchemaPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    foreach (Control control in databaseSchemaPanel.Controls)
                    {
                        control.Visible = true;
                    }
                    m_rtfTextView = null;
                }
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D };
                    foreach (Control control in databaseSchemaPanel.Controls)
                    {
                        control.Visible = false;
                    }
                    databaseSchemaPanel.Controls.Add(m_rtfTextView);
                    string text = m_indicator.Database.GetTextViewData();
                    m_rtfTextView.Text = text;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Keeps the removed table in m_copiedTable so a later Paste can add it back, then rebuilds
        /// the grid.
        /// </summary>
        void IClipboard.Cut()
        {
            if (ActiveControl is DataGridView &&
                m_databaseGrid.CurrentRow != null)
            {
                var table = (Table)m_databaseGrid.CurrentRow.Tag;
                m_copiedTable = table;
                m_currentDatabase.RemoveTable(table);
                LoadData();
            }
        }

        void IClipboard.Copy()
        {
            if (ActiveControl is DataGridView &&
                m_databaseGrid.CurrentRow != null)
            {
                var table = (Table)m_databaseGrid.CurrentRow.Tag;
                m_copiedTable = table;
            }
        }

        /// <summary>
        /// The stored table is not cleared after pasting, so CanPaste stays true and the same table
        /// can be pasted again.
        /// </summary>
        void IClipboard.Paste()
        {
            if (ActiveControl is DataGridView)
            {
                m_currentDatabase.AddTable(m_copiedTable);
                LoadData();
            }
        }

        void IClipboard.Undo()
        {
        }

        /// <summary>
        /// Cut and copy need the grid to have focus and a current row. Paste needs grid focus and a
        /// table from an earlier cut or copy.
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                if (ActiveControl is DataGridView &&
                    m_databaseGrid.CurrentRow != null)
                {
                    return true;
                }
                return false;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                if (ActiveControl is DataGridView &&
                    m_databaseGrid.CurrentRow != null)
                {
                    return true;
                }
                return false;
            }
        }

        bool IClipboard.CanPaste
        {
            get { return ActiveControl is DataGridView && m_copiedTable != null; }
        }

        bool IClipboard.CanUndo
        {
            get { return false; }
        }

        /// <summary>
        /// Reloads defaults on the whole collection, then rebuilds the grid from m_currentDatabase.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_database.ReloadDefaults();
            LoadData();
        }

        /// <summary>
        /// Copies the tile background settings onto the banner label. It runs only when AppSettings
        /// raises SettingsChanged.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            tileLabel1.TileImage = m_settings.TileBackgrounds;
            tileLabel1.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Each row is coloured by the running total of table sizes in enumeration order, not by
        /// its own size. Once the sum passes 63.96484375, that row and every later one is shaded
        /// PaleVioletRed. For sizes 30, 30 and 5 the totals are 30, 60 and 65, so only the third
        /// table is marked. Because AddTable re-sorts by index, the marked rows need not be the
        /// last ones shown.
        /// </summary>
        private void LoadData()
        {
            double tableSize = 0.0;
            m_databaseGrid.Rows.Clear();
            foreach (Table table in m_currentDatabase)
            {
                tableSize += table.Size;
                DataGridViewRow dataGridViewRow = AddTable(table);
                bool tooLarge = tableSize > 63.96484375;
                dataGridViewRow.DefaultCellStyle.BackColor = tooLarge ? Color.PaleVioletRed : SystemColors.Window;
                dataGridViewRow.DefaultCellStyle.ForeColor = tooLarge ? Color.Black : SystemColors.WindowText;
            }
        }

        /// <summary>
        /// The row's Tag holds the Table itself, which the clipboard, edit and delete code cast
        /// back from CurrentRow. The grid is re-sorted by the Index column after every insert.
        /// Since that cell holds text, the sort compares strings, so "10" comes before "2".
        /// </summary>
        private DataGridViewRow AddTable(Table table)
        {
            var row = new DataGridViewRow {Tag = table};
            row.CreateCells(m_databaseGrid);
            row.Cells[0].Value = string.Format("{0}", table.Index);
            row.Cells[1].Value = table.TableName;
            row.Cells[2].Value = string.Format("{0} Rows", table.MaxRecords);
            row.Cells[3].Value = table.Size.ToString("N2", CultureInfo.CurrentCulture) + " KB";
            m_databaseGrid.Rows.Add(row);
            m_databaseGrid.Sort(indexCol, ListSortDirection.Ascending);
            return row;
        }

        /// <summary>
        /// Adds one list entry per database and leaves m_currentDatabase at the last one
        /// enumerated. With an empty collection it stays null.
        /// </summary>
        private void InitControls()
        {
            foreach (Database database in m_database)
            {
                var item = new ListViewItem(Resources.DatabaseSchemaControl_InitControls_Onboard_Database) { Tag = database };
                m_currentDatabase = database;
                m_memoryList.Items.Add(item);
            }
        }

        /// <summary>
        /// The button's Tag is compared ordinally with ADD, EDIT and DELETE, and any other tag does
        /// nothing. Delete needs a current row; add does not.
        /// </summary>
        private void ToolBarButtonClicked(object sender, ToolBarButtonClickedEventArgs e)
        {
            if (String.CompareOrdinal(e.button.Tag.ToString(), "ADD") == 0)
            {
                m_currentDatabase.AddTable();
                LoadData();
            }
            else if (String.CompareOrdinal(e.button.Tag.ToString(), "EDIT") == 0)
            {
                EditTable();
            }
            else if (String.CompareOrdinal(e.button.Tag.ToString(), "DELETE") == 0)
            {
                if (m_databaseGrid.CurrentRow != null)
                {
                    m_currentDatabase.RemoveTable((Table)m_databaseGrid.CurrentRow.Tag);
                    LoadData();
                }
            }
        }

        private void tableList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            EditTable();
        }

        /// <summary>
        /// Opens the modal config form for the selected row's table and rebuilds the grid after the
        /// form closes, whatever the dialog result.
        /// </summary>
        private void EditTable()
        {
            if (m_databaseGrid.CurrentRow != null)
            {
                using (var dbConfigForm = new DatabaseConfigForm((Table)m_databaseGrid.CurrentRow.Tag))
                {
                    dbConfigForm.ShowDialog(this);
                    LoadData();
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Images 0, 1 and 2 of m_imlParentToolbar are the add, edit and delete icons that the
        /// toolbar constructor reads by index, so their order must be kept. The grid is read-only
        /// with single full-row selection, and double-clicking a cell opens the table editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSchemaControl));
            m_panel1 = new System.Windows.Forms.Panel();
            m_memoryList = new System.Windows.Forms.ListView();
            m_imlParentToolbar = new System.Windows.Forms.ImageList(components);
            tileLabel1 = new EVTADOR.Revolution.Library.TileLabel();
            m_databaseGrid = new System.Windows.Forms.DataGridView();
            databaseSchemaPanel = new System.Windows.Forms.Panel();
            splitter1 = new System.Windows.Forms.Splitter();
            panel1 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            indexCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tableNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            maxRows = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            m_panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_databaseGrid)).BeginInit();
            databaseSchemaPanel.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panel1
            // 
            m_panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_panel1.Controls.Add(m_memoryList);
            m_panel1.Dock = System.Windows.Forms.DockStyle.Left;
            m_panel1.Location = new System.Drawing.Point(0, 0);
            m_panel1.Name = "m_panel1";
            m_panel1.Padding = new System.Windows.Forms.Padding(5);
            m_panel1.Size = new System.Drawing.Size(185, 455);
            m_panel1.TabIndex = 2;
            // 
            // m_memoryList
            // 
            m_memoryList.Dock = System.Windows.Forms.DockStyle.Fill;
            m_memoryList.FullRowSelect = true;
            m_memoryList.HideSelection = false;
            m_memoryList.Location = new System.Drawing.Point(5, 5);
            m_memoryList.MultiSelect = false;
            m_memoryList.Name = "m_memoryList";
            m_memoryList.Size = new System.Drawing.Size(173, 443);
            m_memoryList.TabIndex = 0;
            m_memoryList.UseCompatibleStateImageBehavior = false;
            m_memoryList.View = System.Windows.Forms.View.List;
            // 
            // m_imlParentToolbar
            // 
            m_imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imlParentToolbar.ImageStream")));
            m_imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
            m_imlParentToolbar.Images.SetKeyName(0, "add_table.ico");
            m_imlParentToolbar.Images.SetKeyName(1, "edit_table.ico");
            m_imlParentToolbar.Images.SetKeyName(2, "delete.ico");
            // 
            // tileLabel1
            // 
            tileLabel1.BackColor = System.Drawing.SystemColors.ControlDark;
            tileLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            tileLabel1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            tileLabel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            tileLabel1.Image = ((System.Drawing.Image)(resources.GetObject("tileLabel1.Image")));
            tileLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            tileLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            tileLabel1.Location = new System.Drawing.Point(0, 0);
            tileLabel1.Name = "tileLabel1";
            tileLabel1.Size = new System.Drawing.Size(744, 40);
            tileLabel1.TabIndex = 4;
            tileLabel1.Text = "Table Editor";
            tileLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_databaseGrid
            // 
            m_databaseGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            m_databaseGrid.AllowUserToAddRows = false;
            m_databaseGrid.AllowUserToDeleteRows = false;
            m_databaseGrid.AllowUserToResizeRows = false;
            m_databaseGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_databaseGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            m_databaseGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            indexCol,
            tableNameCol,
            maxRows,
            tableSize});
            m_databaseGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            m_databaseGrid.Location = new System.Drawing.Point(5, 5);
            m_databaseGrid.MultiSelect = false;
            m_databaseGrid.Name = "m_databaseGrid";
            m_databaseGrid.ReadOnly = true;
            m_databaseGrid.RowHeadersVisible = false;
            m_databaseGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            m_databaseGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            m_databaseGrid.Size = new System.Drawing.Size(538, 443);
            m_databaseGrid.TabIndex = 0;
            m_databaseGrid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tableList_CellMouseDoubleClick);
            // 
            // databaseSchemaPanel
            // 
            databaseSchemaPanel.AutoScroll = true;
            databaseSchemaPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            databaseSchemaPanel.Controls.Add(m_databaseGrid);
            databaseSchemaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            databaseSchemaPanel.Location = new System.Drawing.Point(190, 0);
            databaseSchemaPanel.Name = "databaseSchemaPanel";
            databaseSchemaPanel.Padding = new System.Windows.Forms.Padding(5);
            databaseSchemaPanel.Size = new System.Drawing.Size(550, 455);
            databaseSchemaPanel.TabIndex = 5;
            // 
            // splitter1
            // 
            splitter1.Location = new System.Drawing.Point(185, 0);
            splitter1.Name = "splitter1";
            splitter1.Size = new System.Drawing.Size(5, 455);
            splitter1.TabIndex = 6;
            splitter1.TabStop = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(tileLabel1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(744, 39);
            panel1.TabIndex = 7;
            // 
            // panel2
            // 
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel2.Controls.Add(databaseSchemaPanel);
            panel2.Controls.Add(splitter1);
            panel2.Controls.Add(m_panel1);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 39);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(744, 459);
            panel2.TabIndex = 1;
            // 
            // indexCol
            // 
            indexCol.HeaderText = "Index";
            indexCol.MinimumWidth = 40;
            indexCol.Name = "indexCol";
            indexCol.ReadOnly = true;
            indexCol.Width = 40;
            // 
            // tableNameCol
            // 
            tableNameCol.HeaderText = "Table Name";
            tableNameCol.Name = "tableNameCol";
            tableNameCol.ReadOnly = true;
            // 
            // maxRows
            // 
            maxRows.HeaderText = "Max Rows";
            maxRows.Name = "maxRows";
            maxRows.ReadOnly = true;
            // 
            // tableSize
            // 
            tableSize.HeaderText = "Size";
            tableSize.Name = "tableSize";
            tableSize.ReadOnly = true;
            // 
            // DatabaseSchemaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Name = "DatabaseSchemaControl";
            this.Size = new System.Drawing.Size(744, 498);
            m_panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(m_databaseGrid)).EndInit();
            databaseSchemaPanel.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Dispose
        /// <summary>
        /// Removes the toolbar buttons, then the images in reverse order of adding: delete, edit,
        /// add. Any failure there is traced, and disposal continues.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= SettingsChanged;
                if (m_parentToolbar != null)
                {
                    m_parentToolbar.ToolBarButtonClicked -= ToolBarButtonClicked;
                    try
                    {
                        m_parentToolbar.RemoveToolbarButton(m_addButton);
                        m_parentToolbar.RemoveToolbarButton(m_editButton);
                        m_parentToolbar.RemoveToolbarButton(m_deleteButton);
                        m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
                        m_parentToolbar.RemoveImage(m_imageIdxDelete);
                        m_parentToolbar.RemoveImage(m_imageIdxEdit);
                        m_parentToolbar.RemoveImage(m_imageIdxAdd);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex, "DatabaeSchemaControl Dispose");
                    }
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private readonly ToolBarButton m_addButton;
        private readonly DatabaseCollection m_database;
        private readonly ToolBarButton m_deleteButton;
        private readonly ToolBarButton m_editButton;
        /// <summary>
        /// A value of -1 means no image was registered in the parent toolbar for that button.
        /// </summary>
        private readonly int m_imageIdxAdd = -1;
        private readonly int m_imageIdxDelete = -1;
        private readonly int m_imageIdxEdit = -1;
        private readonly Indicator m_indicator;
        private readonly IParentToolbar m_parentToolbar;
        private readonly ToolBarButton m_seperatorButton;
        private readonly AppSettings m_settings;
        /// <summary>
        /// The table last cut or copied; it stays null until the first cut or copy.
        /// </summary>
        private Table m_copiedTable;
        private ImageList m_imlParentToolbar;
        private ListView m_memoryList;
        private Panel m_panel1;
        private DataGridView m_databaseGrid;
        /// <summary>
        /// The database whose tables the grid shows and edits; it is set by InitControls.
        /// </summary>
        private Database m_currentDatabase;
        private IContainer components;
        private Panel databaseSchemaPanel;
        /// <summary>
        /// Null while the grid view is shown; holds the text view otherwise.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private Panel panel1;
        private Panel panel2;
        private Splitter splitter1;
        internal TileLabel tileLabel1;
        private DataGridViewTextBoxColumn tableSize;
        private DataGridViewTextBoxColumn maxRows;
        private DataGridViewTextBoxColumn tableNameCol;
        private DataGridViewTextBoxColumn indexCol;
    }
}
