/*
 * Edits which of 24 load cells belong to each of four scales, one scale at a time, and keeps each
 * scale's comma-separated NCELLS value in step with those edits. Two integer tables hold the
 * working state. One maps each cell to its scale, and the other lists each scale's cells in order
 * along with a count. Picking a scale in the left list sets the current assignment, rebuilds both
 * tables from the NCELLS values of all scales, and then refills the available list, the assigned
 * list and the layout graphic. The add, remove, reorder and remove-all actions change the tables
 * first and then refresh the lists, and every refresh of the assigned list writes its order back
 * into the current scale's NCELLS.
 */
namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.LoadcellAssignment
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;

    public class LoadcellAssignmentControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {

        #region variables
        /// <summary>
        /// Row i describes cell i+1: column 0 holds the cell number and column 1 holds the 1-based
        /// scale that owns it, or 0 when the cell is free. The available list shows only the rows
        /// where column 1 is 0.
        /// </summary>
        int[,] Loadcell_Assignment = new int[MaxLoadcells, 2];
        /// <summary>
        /// Row s describes scale s+1: column 0 is the number of cells assigned to it, and columns 1
        /// to 24 hold their cell numbers in display order with no gaps, padded with 0. The extra
        /// column is why the second dimension is MaxLoadcells + 1.
        /// </summary>
        int[,] Scale_Cells = new int[MaxScales, MaxLoadcells + 1];
        private readonly LoadcellAssignmentCollection m_LoadcellAssignments;
        private LoadcellAssignmentData m_currentLoadcellAssignment;
        private bool m_isLoading;
        private AppSettings m_Settings;
        /// <summary>
        /// Sizes both tables and the 24 layout labels, so changing it also needs a matching number
        /// of Cell_Graphic labels.
        /// </summary>
        private const int MaxLoadcells = 24;
        /// <summary>
        /// Also fixes the NCELLS scan to the suffixes "#1" through "#4".
        /// </summary>
        private const int MaxScales = 4;
        #endregion
        #region Windows form designer constructor and dispose
        public LoadcellAssignmentControl(Indicator indicator)
            : base()
        {
            InitializeComponent();

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_LoadcellAssignments = indicator.LoadcellAssignment;
            // The table must hold cell numbers before any data is read. LoadData does nothing here
            // because no current assignment has been chosen yet; the scale list built next is what
            // leads to the first real load.
            Initialize_Loadcell_Assignment_Array();
            LoadData();
            Load_Loadcell_Assignment_Scale_List();
        }

        private void Initialize_Loadcell_Assignment_Array()
        {
            for (int i = 0; i < MaxLoadcells; i++)
            {
                Loadcell_Assignment[i, 0] = i + 1;
                Loadcell_Assignment[i, 1] = 0;
            }
        }

        /// <summary>
        /// Passed to SendToIndicator as the error callback and always returns false.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string textToBePrinted = string.Empty;
            // The print text comes from the whole collection, so it covers all scales.
            if (m_LoadcellAssignments.GetType().GetInterface("IChildPrint", true) != null)
            {
                textToBePrinted = ((IChildPrint)m_LoadcellAssignments).GetPrintData(pc);
            }
            return textToBePrinted;
        }

        // Sync
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Only the scale currently shown is read back. The table is then reset, so the rebuild
            // from NCELLS does not carry over cell-to-scale entries from before the read.
            m_currentLoadcellAssignment.GetFromIndicator(indicatorComm, true);

            Initialize_Loadcell_Assignment_Array();
            this.LoadData();
            return true;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Sends only the current scale's assignment, whose NCELLS has already been kept
            // current by every refresh of the assigned list.
            return m_currentLoadcellAssignment.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.Normal)
            {
                // Leaving text view disposes the RichTextBox, so the next switch builds a new one
                // with fresh text.
                if (this.m_rtfTextView != null)
                {
                    this.m_rtfTextView.Visible = false;
                    this.tabPanel.Controls.Remove(this.m_rtfTextView);
                    this.m_rtfTextView.Dispose();
                    this.m_rtfTextView = null;
                }
                this.tabSections.Visible = true;

            }
            else
            {
                // The text is filled only when the box is created, so switching to text view again
                // while it is already shown does not refresh it.
                if (this.m_rtfTextView == null)
                {
                    this.tabSections.Visible = false;

                    this.m_rtfTextView = new RichTextBox();
                    this.m_rtfTextView.Dock = DockStyle.Fill;
                    this.m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    this.tabPanel.Controls.Add(this.m_rtfTextView);

                    string textViewData = m_LoadcellAssignments.GetTextViewData();
                    this.m_rtfTextView.Text = textViewData;
                    this.m_rtfTextView.BackColor = SystemColors.Window;

                    this.m_rtfTextView.Visible = true;

                }
            }
            this.ResumeLayout(true);
        }

        void IClipboard.Copy()
        {
            // The text view's RichTextBox is the only TextBoxBase this control creates, so
            // clipboard actions do nothing while the normal view is shown.
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase activeBox = (TextBoxBase)ActiveControl;
                if (activeBox.SelectionLength > 0)
                {
                    activeBox.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase activeBox = (TextBoxBase)ActiveControl;
                if (activeBox.SelectionLength > 0)
                {
                    activeBox.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            // Checks both the focused control and the clipboard contents. CanPaste below checks
            // only the clipboard.
            if (ActiveControl is TextBoxBase && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                TextBoxBase activeBox = (TextBoxBase)ActiveControl;
                activeBox.Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase activeBox = (TextBoxBase)ActiveControl;
                if (activeBox.CanUndo)
                {
                    activeBox.Undo();
                }
            }
        }

        bool IClipboard.CanCopy
        {
            get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0; }
        }

        bool IClipboard.CanCut
        {
            get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0; }
        }

        bool IClipboard.CanPaste
        {
            get { return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text); }
        }

        bool IClipboard.CanUndo
        {
            get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo; }
        }

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_LoadcellAssignments).ReloadDefaults();
            Initialize_Loadcell_Assignment_Array();
            LoadData();
            Load_Loadcell_Assignment_Scale_List();
        }
        #endregion
        #region LoadData
        private void LoadData()
        {

            if (m_currentLoadcellAssignment != null)
            {
                // Raised around the refresh. LoadGeneralControls saves and restores the previous
                // value, so a nested call does not clear it early.
                m_isLoading = true;

                LoadGeneralControls();

                m_isLoading = false;
            }
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        private void LoadGeneralControls()
        {
            if (m_currentLoadcellAssignment == null) { return; }
            bool saveLoading = this.m_isLoading;

            this.m_isLoading = true;
            // Shows the raw suffix, for example "Load Cells Assigned to Scale #2".
            TabPage1.Text = "Load Cells Assigned to Scale " + m_currentLoadcellAssignment.CommandSuffix;
            // The tables must be rebuilt before the lists, because both list refreshes and the
            // graphic read only from the tables.
            Update_Loadcell_Assignment_Array_From_NCELLS();
            Update_Loadcells_Available_List();
            Update_Loadcells_Selected_List();


            this.m_isLoading = saveLoading;
        }
        #endregion

        private void Update_Loadcell_Assignment_Array_From_NCELLS()
        {
            // Only the per-scale lists are cleared. Cell-to-scale entries are overwritten only for
            // cells named in some NCELLS value, which is why the sync and reset paths reinitialize
            // that table before calling in here.
            System.Array.Clear(Scale_Cells, 0, Scale_Cells.Length);

            for (int i = 0; i < MaxScales; i++)
            {
                // Reads every scale, not just the current one, because a cell taken by any scale
                // must be kept out of the available list.
                string NCells_String = m_LoadcellAssignments.GetLoadcellAssignment(string.Format("#{0}", (i + 1)))["IQ3.SC.NCELLS"].ToString(CultureInfo.CurrentCulture);

                if (NCells_String != "NONE")
                {
                    // Each entry must be an integer from 1 to 24, since it indexes both tables; a
                    // non-numeric entry makes int.Parse throw. For example, "3,1" for scale #2
                    // sets cells 3 and 1 to scale 2, fills slots 1 and 2 of row 1 with 3 and 1,
                    // and leaves the count at 2.
                    string[] Cells_Selected = NCells_String.Split(new char[] { ',' });

                    foreach (string Cell in Cells_Selected)
                    {
                        int CellNumerical = int.Parse(Cell, CultureInfo.InvariantCulture);
                        Loadcell_Assignment[CellNumerical - 1, 1] = (i + 1);
                        // The count in column 0 points at the last filled slot, so count+1 is the
                        // next free slot, which keeps the list packed in NCELLS order.
                        Scale_Cells[i, Scale_Cells[i, 0] + 1] = CellNumerical;
                        Scale_Cells[i, 0]++;
                    }
                }
            }
        }

        private void Update_NCELLS_From_Loadcell_Assignment_Array()
        {
            string NCELLS_Data = "NONE";
            // The order of the assigned list becomes the NCELLS order. For example, "Load Cell #3"
            // then "Load Cell #1" gives "3,1", and an empty list leaves "NONE".
            foreach (Object item in assigned_Loadcells.Items)
            {
                string NCELLS_Data_Item = item.ToString().Replace("Load Cell #", "");

                if (NCELLS_Data == "NONE") { NCELLS_Data = NCELLS_Data_Item; }
                else { NCELLS_Data = NCELLS_Data + "," + NCELLS_Data_Item; }
            }
            // Writes only to the current scale. This runs on every refresh of the assigned list,
            // including the one during loading.
            m_currentLoadcellAssignment["IQ3.SC.NCELLS"].Value = NCELLS_Data;
        }

        private void Update_Loadcells_Available_List()
        {
            available_Loadcells.BeginUpdate();
            available_Loadcells.Items.Clear();

            for (int i = 0; i < MaxLoadcells; i++)
            {
                // Lists free cells in ascending number order, whatever order they were freed in.
                if (Loadcell_Assignment[i, 1] == 0) { available_Loadcells.Items.Add(string.Format("Load Cell #{0}", (i + 1))); }
            }
            available_Loadcells.EndUpdate();
        }

        private void Update_Loadcells_Selected_List()
        {
            assigned_Loadcells.BeginUpdate();
            assigned_Loadcells.Items.Clear();
            // Row index into the scale table, for example suffix "#3" gives row 2.
            int Scale_Selected = (Get_Selected_Scale_Number() - 1);

            for (int i = 0; i < MaxLoadcells; i++)
            {
                int Cell_Number = Scale_Cells[Scale_Selected, (i + 1)];
                // Slots are packed, so list row r always matches slot r+1. The remove and move
                // handlers rely on this when they use SelectedIndex as a slot position.
                if (Cell_Number != 0) { assigned_Loadcells.Items.Add(string.Format("Load Cell #{0}", Cell_Number)); }
            }
            assigned_Loadcells.EndUpdate();

            Update_Cells_Graphic();

            // Done last so NCELLS matches the list that was just rebuilt.
            Update_NCELLS_From_Loadcell_Assignment_Array();
        }

        private void AddCell()
        {

            if (available_Loadcells.SelectedIndex >= 0)
            {
                // The cell number is recovered from the item text, so the "Load Cell #" format
                // must match the one used when the available list is built.
                int Cell = int.Parse(available_Loadcells.SelectedItem.ToString().Replace("Load Cell #", ""), CultureInfo.InvariantCulture);
                int Scale_Selected = (Get_Selected_Scale_Number() - 1);

                Loadcell_Assignment[Cell - 1, 1] = (Scale_Selected + 1);
                // Appends at the end of the scale's slots, so a newly added cell always shows
                // last.
                Scale_Cells[Scale_Selected, Scale_Cells[Scale_Selected, 0] + 1] = Cell;
                Scale_Cells[Scale_Selected, 0]++;


                Update_Loadcells_Available_List();
                Update_Loadcells_Selected_List();
            }
        }

        private void RemoveCell()
        {
            if (assigned_Loadcells.SelectedIndex >= 0)
            {
                int Cell = int.Parse(assigned_Loadcells.SelectedItem.ToString().Replace("Load Cell #", ""), CultureInfo.InvariantCulture);
                int Scale_Selected = (Get_Selected_Scale_Number() - 1);

                Loadcell_Assignment[Cell - 1, 1] = 0;
                // The selected row r is slot r+1. The loop then shifts every later slot left by
                // one to close the gap. For example, slots 3,1,5 with row 1 removed become 3,5.
                Scale_Cells[Scale_Selected, assigned_Loadcells.SelectedIndex + 1] = 0;

                for (int i = (assigned_Loadcells.SelectedIndex + 1); i < MaxLoadcells; i++)
                {
                    Scale_Cells[Scale_Selected, i] = Scale_Cells[Scale_Selected, i + 1];
                }

                // The shift copies slot 24 into slot 23, so slot 24 is cleared explicitly to avoid
                // a duplicate at the end.
                Scale_Cells[Scale_Selected, MaxLoadcells] = 0;
                Scale_Cells[Scale_Selected, 0]--;

                Update_Loadcells_Available_List();
                Update_Loadcells_Selected_List();
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            AddCell();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            RemoveCell();
        }

        private void available_Loadcells_DoubleClick(object sender, EventArgs e)
        {
            AddCell();
        }

        private void assigned_Loadcells_DoubleClick(object sender, EventArgs e)
        {
            RemoveCell();
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            int Row_Number = assigned_Loadcells.SelectedIndex;

            // Row 0 cannot move up. Row r is slot r+1, so swapping slots r and r+1 exchanges the
            // selected row with the one above it.
            if (Row_Number >= 1)
            {
                int Scale_Selected = (this.Get_Selected_Scale_Number() - 1);
                int Save_LoadCell = Scale_Cells[Scale_Selected, Row_Number];

                Scale_Cells[Scale_Selected, Row_Number] = Scale_Cells[Scale_Selected, Row_Number + 1];
                Scale_Cells[Scale_Selected, Row_Number + 1] = Save_LoadCell;

                Update_Loadcells_Selected_List();
                // Refreshing the list clears its items and with them the selection, so the moved
                // item is selected again at its new row.
                assigned_Loadcells.SelectedIndex = Row_Number - 1;
            }
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            int Row_Number = assigned_Loadcells.SelectedIndex;

            // The last row cannot move down. Swapping slots r+1 and r+2 exchanges the selected row
            // with the one below it, for example rows 3,1,5 with row 0 selected become 1,3,5.
            if ((Row_Number >= 0) && (Row_Number < (assigned_Loadcells.Items.Count - 1)))
            {
                int Scale_Selected = (Get_Selected_Scale_Number() - 1);
                int Save_LoadCell = Scale_Cells[Scale_Selected, Row_Number + 1];

                Scale_Cells[Scale_Selected, Row_Number + 1] = Scale_Cells[Scale_Selected, Row_Number + 2];
                Scale_Cells[Scale_Selected, Row_Number + 2] = Save_LoadCell;

                Update_Loadcells_Selected_List();
                assigned_Loadcells.SelectedIndex = Row_Number + 1;
            }
        }

        private void btn_RemoveAll_Click(object sender, EventArgs e)
        {
            int Scale_Selected = (Get_Selected_Scale_Number() - 1);

            for (int i = 0; i < MaxLoadcells; i++)
            {
                // Frees only the cells owned by the current scale. Cells of other scales keep
                // their owners and stay out of the available list.
                if (Loadcell_Assignment[i, 1] == (Scale_Selected + 1)) { Loadcell_Assignment[i, 1] = 0; }
                Scale_Cells[Scale_Selected, i + 1] = 0;
            }
            Scale_Cells[Scale_Selected, 0] = 0;

            Update_Loadcells_Available_List();
            Update_Loadcells_Selected_List();
        }

        private void Update_Cells_Graphic()
        {
            // The labels are matched to slots by position, not by cell number. In the designer,
            // odd labels sit on the top row and even labels on the bottom row, with 35-pixel
            // columns.
            Control[] cellGraphicControls = new Control[] { Cell_Graphic_1, Cell_Graphic_2, Cell_Graphic_3, Cell_Graphic_4,
                            Cell_Graphic_5, Cell_Graphic_6, Cell_Graphic_7, Cell_Graphic_8, Cell_Graphic_9, Cell_Graphic_10,
                            Cell_Graphic_11, Cell_Graphic_12, Cell_Graphic_13, Cell_Graphic_14, Cell_Graphic_15, Cell_Graphic_16,
                            Cell_Graphic_17, Cell_Graphic_18, Cell_Graphic_19, Cell_Graphic_20, Cell_Graphic_21, Cell_Graphic_22,
                            Cell_Graphic_23, Cell_Graphic_24};

            int Scale_To_Display = (Get_Selected_Scale_Number() - 1);

            for (int i = 0; i < MaxLoadcells; i++)
            {
                Label Cell_Graphic = new Label();
                Cell_Graphic = cellGraphicControls[i] as Label;

                // An empty slot hides its label, so only the first count labels are ever shown.
                if (Scale_Cells[Scale_To_Display, i + 1] == 0)
                {
                    Cell_Graphic.Text = "";
                    Cell_Graphic.Visible = false;
                }
                else
                {
                    Cell_Graphic.Text = Scale_Cells[Scale_To_Display, i + 1].ToString();
                    Cell_Graphic.Visible = true;
                }
            }

            int Assigned_Cells = Scale_Cells[Scale_To_Display, 0];
            // Two cells share each column, so 5 cells give ceil(5/2) = 3 columns.
            int Graphic_Columns = (int)Math.Ceiling((float)Assigned_Cells / (float)2.0);

            if (Graphic_Columns == 0)
            {
                pnl_Scale.Visible = false;
            }
            else if (Assigned_Cells == 1)
            {
                // A single cell uses a one-cell square instead of the two-row panel.
                pnl_Scale.Size = new Size(45, 45);
                pnl_Scale.Visible = true;
            }
            else
            {
                // Each column is 35 pixels plus a 10-pixel margin, so 3 columns make a 115 by 89
                // panel.
                pnl_Scale.Size = new Size((Graphic_Columns * 35 + 10), 89);
                pnl_Scale.Visible = true;
            }

            // Centers the scale panel inside the layout panel using integer division. With the
            // designer width of 451, a 115-wide panel is placed at 225 - 57 = 168.
            int Scale_PanelX = (pnl_CellLayout.Width / 2) - (pnl_Scale.Width / 2);
            pnl_Scale.Location = new Point(Scale_PanelX, 17);
        }

        private int Get_Selected_Scale_Number()
        {
            // Strips "#" from the suffix, for example "#3" gives 3. Callers subtract 1 for the
            // table row, so the suffix must be a number from 1 to 4.
            return int.Parse(m_currentLoadcellAssignment.CommandSuffix.Replace("#", ""), CultureInfo.InvariantCulture);
        }

        private void Load_Loadcell_Assignment_Scale_List()
        {
            lvw_Loadcell_Assignment_Scale_List.BeginUpdate();
            try
            {
                lvw_Loadcell_Assignment_Scale_List.Items.Clear();

                foreach (LoadcellAssignmentData LCA_Data in m_LoadcellAssignments)
                {
                    var listItem = new ListViewItem("Scale " + LCA_Data.CommandSuffix)
                    {
                        ImageIndex = 0,
                        Tag = LCA_Data.CommandSuffix
                    };
                    lvw_Loadcell_Assignment_Scale_List.Items.Add(listItem);

                    // The selection-change handler is the only code shown that sets the current
                    // assignment, so this default selection is what ties the editing controls to
                    // scale #1.
                    if (LCA_Data.CommandSuffix == "#1") { listItem.Selected = true; }
                }
            }
            finally
            {
                lvw_Loadcell_Assignment_Scale_List.EndUpdate();
            }
        }

        private void lvw_Loadcell_Assignment_Scale_List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvw_Loadcell_Assignment_Scale_List.SelectedItems.Count > 0)
            {
                // switch the data context for all of the controls.
                string cmdSuffix = lvw_Loadcell_Assignment_Scale_List.SelectedItems[0].Tag as string;

                if (cmdSuffix != null)
                {
                    // Switches the data that all editing controls work on and reloads them.
                    m_currentLoadcellAssignment = m_LoadcellAssignments.GetLoadcellAssignment(cmdSuffix);
                    LoadData();
                }
            }
        }

        #region Windows Form Designer generated code

        #region Fields
        private System.Windows.Forms.RichTextBox m_rtfTextView;
        internal System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        private System.Windows.Forms.Panel tabPanel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.ListView lvw_Loadcell_Assignment_Scale_List;
        internal System.Windows.Forms.Splitter splVSplitter;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox available_Loadcells;
        private System.Windows.Forms.ListBox assigned_Loadcells;
        private Label Cell_Graphic_1;
        private Label Cell_Graphic_24;
        private Label Cell_Graphic_23;
        private Label Cell_Graphic_22;
        private Label Cell_Graphic_21;
        private Label Cell_Graphic_20;
        private Label Cell_Graphic_19;
        private Label Cell_Graphic_18;
        private Label Cell_Graphic_17;
        private Label Cell_Graphic_16;
        private Label Cell_Graphic_15;
        private Label Cell_Graphic_14;
        private Label Cell_Graphic_13;
        private Label Cell_Graphic_12;
        private Label Cell_Graphic_11;
        private Label Cell_Graphic_10;
        private Label Cell_Graphic_9;
        private Label Cell_Graphic_8;
        private Label Cell_Graphic_7;
        private Label Cell_Graphic_6;
        private Label Cell_Graphic_5;
        private Label Cell_Graphic_4;
        private Label Cell_Graphic_3;
        private Label Cell_Graphic_2;
        private Panel pnl_Scale;
        private Label label3;
        private Panel pnl_CellLayout;
        private Button btn_RemoveAll;
        private Button addButton;
        private Button removeButton;
        private Label label6;
        private Label label5;
        private Label label4;
        private Button downButton;
        private Button upButton;
        private Label label8;
        private Label label7;
        #endregion
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadcellAssignmentControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.downButton = new System.Windows.Forms.Button();
            this.upButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_RemoveAll = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnl_CellLayout = new System.Windows.Forms.Panel();
            this.pnl_Scale = new System.Windows.Forms.Panel();
            this.Cell_Graphic_3 = new System.Windows.Forms.Label();
            this.Cell_Graphic_1 = new System.Windows.Forms.Label();
            this.Cell_Graphic_19 = new System.Windows.Forms.Label();
            this.Cell_Graphic_20 = new System.Windows.Forms.Label();
            this.Cell_Graphic_15 = new System.Windows.Forms.Label();
            this.Cell_Graphic_4 = new System.Windows.Forms.Label();
            this.Cell_Graphic_24 = new System.Windows.Forms.Label();
            this.Cell_Graphic_5 = new System.Windows.Forms.Label();
            this.Cell_Graphic_9 = new System.Windows.Forms.Label();
            this.Cell_Graphic_6 = new System.Windows.Forms.Label();
            this.Cell_Graphic_10 = new System.Windows.Forms.Label();
            this.Cell_Graphic_21 = new System.Windows.Forms.Label();
            this.Cell_Graphic_18 = new System.Windows.Forms.Label();
            this.Cell_Graphic_16 = new System.Windows.Forms.Label();
            this.Cell_Graphic_12 = new System.Windows.Forms.Label();
            this.Cell_Graphic_14 = new System.Windows.Forms.Label();
            this.Cell_Graphic_7 = new System.Windows.Forms.Label();
            this.Cell_Graphic_23 = new System.Windows.Forms.Label();
            this.Cell_Graphic_22 = new System.Windows.Forms.Label();
            this.Cell_Graphic_8 = new System.Windows.Forms.Label();
            this.Cell_Graphic_13 = new System.Windows.Forms.Label();
            this.Cell_Graphic_11 = new System.Windows.Forms.Label();
            this.Cell_Graphic_17 = new System.Windows.Forms.Label();
            this.Cell_Graphic_2 = new System.Windows.Forms.Label();
            this.assigned_Loadcells = new System.Windows.Forms.ListBox();
            this.available_Loadcells = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lvw_Loadcell_Assignment_Scale_List = new System.Windows.Forms.ListView();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.pnl_CellLayout.SuspendLayout();
            this.pnl_Scale.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(725, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(725, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Load Cell Assignments";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(126, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(599, 472);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(4, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(587, 460);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(478, 457);
            this.tabSections.TabIndex = 4;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.downButton);
            this.TabPage1.Controls.Add(this.upButton);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.btn_RemoveAll);
            this.TabPage1.Controls.Add(this.addButton);
            this.TabPage1.Controls.Add(this.removeButton);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.pnl_CellLayout);
            this.TabPage1.Controls.Add(this.assigned_Loadcells);
            this.TabPage1.Controls.Add(this.available_Loadcells);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(470, 431);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Load Cells Assigned to Scale #n";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // downButton
            // 
            this.downButton.BackColor = System.Drawing.Color.Gainsboro;
            this.downButton.Image = ((System.Drawing.Image)(resources.GetObject("downButton.Image")));
            this.downButton.Location = new System.Drawing.Point(413, 94);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(32, 32);
            this.downButton.TabIndex = 66;
            this.downButton.UseVisualStyleBackColor = false;
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // upButton
            // 
            this.upButton.BackColor = System.Drawing.Color.Gainsboro;
            this.upButton.Image = ((System.Drawing.Image)(resources.GetObject("upButton.Image")));
            this.upButton.Location = new System.Drawing.Point(413, 35);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(32, 32);
            this.upButton.TabIndex = 65;
            this.upButton.UseVisualStyleBackColor = false;
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(398, 126);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 64;
            this.label8.Text = "Move Down";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(405, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 63;
            this.label7.Text = "Move Up";
            // 
            // btn_RemoveAll
            // 
            this.btn_RemoveAll.BackColor = System.Drawing.Color.Gainsboro;
            this.btn_RemoveAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_RemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("btn_RemoveAll.Image")));
            this.btn_RemoveAll.Location = new System.Drawing.Point(191, 153);
            this.btn_RemoveAll.Name = "btn_RemoveAll";
            this.btn_RemoveAll.Size = new System.Drawing.Size(32, 32);
            this.btn_RemoveAll.TabIndex = 62;
            this.btn_RemoveAll.UseVisualStyleBackColor = false;
            this.btn_RemoveAll.Click += new System.EventHandler(this.btn_RemoveAll_Click);
            // 
            // addButton
            // 
            this.addButton.BackColor = System.Drawing.Color.Gainsboro;
            this.addButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("addButton.Image")));
            this.addButton.Location = new System.Drawing.Point(191, 35);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(32, 32);
            this.addButton.TabIndex = 60;
            this.addButton.UseVisualStyleBackColor = false;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.BackColor = System.Drawing.Color.Gainsboro;
            this.removeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeButton.Image")));
            this.removeButton.Location = new System.Drawing.Point(191, 94);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(32, 32);
            this.removeButton.TabIndex = 61;
            this.removeButton.UseVisualStyleBackColor = false;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(177, 185);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 59;
            this.label6.Text = "Remove All";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(184, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 58;
            this.label5.Text = "Remove";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(194, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 57;
            this.label4.Text = "Add";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label3.Location = new System.Drawing.Point(182, 271);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 22);
            this.label3.TabIndex = 44;
            this.label3.Text = "Cell Layout";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnl_CellLayout
            // 
            this.pnl_CellLayout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_CellLayout.Controls.Add(this.pnl_Scale);
            this.pnl_CellLayout.Location = new System.Drawing.Point(9, 283);
            this.pnl_CellLayout.Name = "pnl_CellLayout";
            this.pnl_CellLayout.Size = new System.Drawing.Size(451, 119);
            this.pnl_CellLayout.TabIndex = 45;
            // 
            // pnl_Scale
            // 
            this.pnl_Scale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_3);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_1);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_19);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_20);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_15);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_4);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_24);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_5);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_9);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_6);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_10);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_21);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_18);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_16);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_12);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_14);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_7);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_23);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_22);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_8);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_13);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_11);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_17);
            this.pnl_Scale.Controls.Add(this.Cell_Graphic_2);
            this.pnl_Scale.Location = new System.Drawing.Point(9, 17);
            this.pnl_Scale.Name = "pnl_Scale";
            this.pnl_Scale.Size = new System.Drawing.Size(431, 89);
            this.pnl_Scale.TabIndex = 43;
            // 
            // Cell_Graphic_3
            // 
            this.Cell_Graphic_3.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_3.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_3.Location = new System.Drawing.Point(44, 9);
            this.Cell_Graphic_3.Name = "Cell_Graphic_3";
            this.Cell_Graphic_3.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_3.TabIndex = 20;
            this.Cell_Graphic_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_1
            // 
            this.Cell_Graphic_1.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_1.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_1.Location = new System.Drawing.Point(9, 9);
            this.Cell_Graphic_1.Name = "Cell_Graphic_1";
            this.Cell_Graphic_1.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_1.TabIndex = 18;
            this.Cell_Graphic_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_19
            // 
            this.Cell_Graphic_19.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_19.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_19.Location = new System.Drawing.Point(324, 9);
            this.Cell_Graphic_19.Name = "Cell_Graphic_19";
            this.Cell_Graphic_19.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_19.TabIndex = 36;
            this.Cell_Graphic_19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_20
            // 
            this.Cell_Graphic_20.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_20.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_20.Location = new System.Drawing.Point(324, 53);
            this.Cell_Graphic_20.Name = "Cell_Graphic_20";
            this.Cell_Graphic_20.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_20.TabIndex = 37;
            this.Cell_Graphic_20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_15
            // 
            this.Cell_Graphic_15.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_15.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_15.Location = new System.Drawing.Point(254, 9);
            this.Cell_Graphic_15.Name = "Cell_Graphic_15";
            this.Cell_Graphic_15.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_15.TabIndex = 32;
            this.Cell_Graphic_15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_4
            // 
            this.Cell_Graphic_4.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_4.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_4.Location = new System.Drawing.Point(44, 53);
            this.Cell_Graphic_4.Name = "Cell_Graphic_4";
            this.Cell_Graphic_4.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_4.TabIndex = 21;
            this.Cell_Graphic_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_24
            // 
            this.Cell_Graphic_24.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_24.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_24.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_24.Location = new System.Drawing.Point(394, 53);
            this.Cell_Graphic_24.Name = "Cell_Graphic_24";
            this.Cell_Graphic_24.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_24.TabIndex = 41;
            this.Cell_Graphic_24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_5
            // 
            this.Cell_Graphic_5.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_5.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_5.Location = new System.Drawing.Point(79, 9);
            this.Cell_Graphic_5.Name = "Cell_Graphic_5";
            this.Cell_Graphic_5.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_5.TabIndex = 22;
            this.Cell_Graphic_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_9
            // 
            this.Cell_Graphic_9.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_9.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_9.Location = new System.Drawing.Point(149, 9);
            this.Cell_Graphic_9.Name = "Cell_Graphic_9";
            this.Cell_Graphic_9.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_9.TabIndex = 26;
            this.Cell_Graphic_9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_6
            // 
            this.Cell_Graphic_6.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_6.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_6.Location = new System.Drawing.Point(79, 53);
            this.Cell_Graphic_6.Name = "Cell_Graphic_6";
            this.Cell_Graphic_6.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_6.TabIndex = 23;
            this.Cell_Graphic_6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_10
            // 
            this.Cell_Graphic_10.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_10.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_10.Location = new System.Drawing.Point(149, 53);
            this.Cell_Graphic_10.Name = "Cell_Graphic_10";
            this.Cell_Graphic_10.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_10.TabIndex = 27;
            this.Cell_Graphic_10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_21
            // 
            this.Cell_Graphic_21.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_21.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_21.Location = new System.Drawing.Point(359, 9);
            this.Cell_Graphic_21.Name = "Cell_Graphic_21";
            this.Cell_Graphic_21.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_21.TabIndex = 38;
            this.Cell_Graphic_21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_18
            // 
            this.Cell_Graphic_18.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_18.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_18.Location = new System.Drawing.Point(289, 53);
            this.Cell_Graphic_18.Name = "Cell_Graphic_18";
            this.Cell_Graphic_18.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_18.TabIndex = 35;
            this.Cell_Graphic_18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_16
            // 
            this.Cell_Graphic_16.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_16.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_16.Location = new System.Drawing.Point(254, 53);
            this.Cell_Graphic_16.Name = "Cell_Graphic_16";
            this.Cell_Graphic_16.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_16.TabIndex = 33;
            this.Cell_Graphic_16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_12
            // 
            this.Cell_Graphic_12.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_12.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_12.Location = new System.Drawing.Point(184, 53);
            this.Cell_Graphic_12.Name = "Cell_Graphic_12";
            this.Cell_Graphic_12.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_12.TabIndex = 29;
            this.Cell_Graphic_12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_14
            // 
            this.Cell_Graphic_14.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_14.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_14.Location = new System.Drawing.Point(219, 53);
            this.Cell_Graphic_14.Name = "Cell_Graphic_14";
            this.Cell_Graphic_14.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_14.TabIndex = 31;
            this.Cell_Graphic_14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_7
            // 
            this.Cell_Graphic_7.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_7.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_7.Location = new System.Drawing.Point(114, 9);
            this.Cell_Graphic_7.Name = "Cell_Graphic_7";
            this.Cell_Graphic_7.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_7.TabIndex = 24;
            this.Cell_Graphic_7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_23
            // 
            this.Cell_Graphic_23.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_23.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_23.Location = new System.Drawing.Point(394, 9);
            this.Cell_Graphic_23.Name = "Cell_Graphic_23";
            this.Cell_Graphic_23.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_23.TabIndex = 40;
            this.Cell_Graphic_23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_22
            // 
            this.Cell_Graphic_22.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_22.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_22.Location = new System.Drawing.Point(359, 53);
            this.Cell_Graphic_22.Name = "Cell_Graphic_22";
            this.Cell_Graphic_22.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_22.TabIndex = 39;
            this.Cell_Graphic_22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_8
            // 
            this.Cell_Graphic_8.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_8.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_8.Location = new System.Drawing.Point(114, 53);
            this.Cell_Graphic_8.Name = "Cell_Graphic_8";
            this.Cell_Graphic_8.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_8.TabIndex = 25;
            this.Cell_Graphic_8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_13
            // 
            this.Cell_Graphic_13.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_13.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_13.Location = new System.Drawing.Point(219, 9);
            this.Cell_Graphic_13.Name = "Cell_Graphic_13";
            this.Cell_Graphic_13.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_13.TabIndex = 30;
            this.Cell_Graphic_13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_11
            // 
            this.Cell_Graphic_11.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_11.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_11.Location = new System.Drawing.Point(184, 9);
            this.Cell_Graphic_11.Name = "Cell_Graphic_11";
            this.Cell_Graphic_11.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_11.TabIndex = 28;
            this.Cell_Graphic_11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_17
            // 
            this.Cell_Graphic_17.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_17.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_17.Location = new System.Drawing.Point(289, 9);
            this.Cell_Graphic_17.Name = "Cell_Graphic_17";
            this.Cell_Graphic_17.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_17.TabIndex = 34;
            this.Cell_Graphic_17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cell_Graphic_2
            // 
            this.Cell_Graphic_2.BackColor = System.Drawing.Color.Gainsboro;
            this.Cell_Graphic_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Cell_Graphic_2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Cell_Graphic_2.ForeColor = System.Drawing.Color.Black;
            this.Cell_Graphic_2.Location = new System.Drawing.Point(9, 53);
            this.Cell_Graphic_2.Name = "Cell_Graphic_2";
            this.Cell_Graphic_2.Size = new System.Drawing.Size(25, 24);
            this.Cell_Graphic_2.TabIndex = 19;
            this.Cell_Graphic_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // assigned_Loadcells
            // 
            this.assigned_Loadcells.FormattingEnabled = true;
            this.assigned_Loadcells.Location = new System.Drawing.Point(251, 35);
            this.assigned_Loadcells.Name = "assigned_Loadcells";
            this.assigned_Loadcells.Size = new System.Drawing.Size(140, 225);
            this.assigned_Loadcells.TabIndex = 15;
            this.assigned_Loadcells.DoubleClick += new System.EventHandler(this.assigned_Loadcells_DoubleClick);
            // 
            // available_Loadcells
            // 
            this.available_Loadcells.FormattingEnabled = true;
            this.available_Loadcells.Location = new System.Drawing.Point(23, 35);
            this.available_Loadcells.Name = "available_Loadcells";
            this.available_Loadcells.Size = new System.Drawing.Size(140, 225);
            this.available_Loadcells.TabIndex = 14;
            this.available_Loadcells.DoubleClick += new System.EventHandler(this.available_Loadcells_DoubleClick);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(248, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(151, 18);
            this.label2.TabIndex = 13;
            this.label2.Text = "Assigned Load Cells";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(20, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 18);
            this.label1.TabIndex = 12;
            this.label1.Text = "Available Load Cells";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lvw_Loadcell_Assignment_Scale_List
            // 
            this.lvw_Loadcell_Assignment_Scale_List.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvw_Loadcell_Assignment_Scale_List.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvw_Loadcell_Assignment_Scale_List.HideSelection = false;
            this.lvw_Loadcell_Assignment_Scale_List.Location = new System.Drawing.Point(0, 36);
            this.lvw_Loadcell_Assignment_Scale_List.Name = "lvw_Loadcell_Assignment_Scale_List";
            this.lvw_Loadcell_Assignment_Scale_List.Size = new System.Drawing.Size(120, 472);
            this.lvw_Loadcell_Assignment_Scale_List.SmallImageList = this.imageList1;
            this.lvw_Loadcell_Assignment_Scale_List.TabIndex = 2;
            this.lvw_Loadcell_Assignment_Scale_List.UseCompatibleStateImageBehavior = false;
            this.lvw_Loadcell_Assignment_Scale_List.View = System.Windows.Forms.View.List;
            this.lvw_Loadcell_Assignment_Scale_List.SelectedIndexChanged += new System.EventHandler(this.lvw_Loadcell_Assignment_Scale_List_SelectedIndexChanged);
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(120, 36);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 472);
            this.splVSplitter.TabIndex = 3;
            this.splVSplitter.TabStop = false;
            // 
            // LoadcellAssignmentControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.splVSplitter);
            this.Controls.Add(this.lvw_Loadcell_Assignment_Scale_List);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "LoadcellAssignmentControl";
            this.Size = new System.Drawing.Size(725, 508);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.pnl_CellLayout.ResumeLayout(false);
            this.pnl_Scale.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate instance still detaches the handler, because delegates
                // compare equal by target and method. Without this, the shared settings object
                // would keep the disposed control reachable and keep calling it.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
