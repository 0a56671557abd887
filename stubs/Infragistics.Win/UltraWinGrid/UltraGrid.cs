// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid (Infragistics Windows Forms, not served): a
// DataGridView that shows its DataSource, raises the grid events the callers handle (InitializeLayout and
// InitializeRow when the data is bound, ClickCell, BeforeExitEditMode, CellDataError) and runs the grid
// actions (clipboard, undo, edit mode, moving between cells). Called members only (024 DatabaseDataControl).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The real UltraGrid is not a DataGridView, so this class also exposes DataGridView members
    /// and events that the real control does not have.
    /// </summary>
    public class UltraGrid : DataGridView
    {
        private readonly Dictionary<DataGridViewColumn, UltraGridColumn> m_columns = new Dictionary<DataGridViewColumn, UltraGridColumn>();
        private readonly Dictionary<DataGridViewRow, UltraGridRow> m_rows = new Dictionary<DataGridViewRow, UltraGridRow>();
        private readonly Dictionary<DataGridViewCell, UltraGridCell> m_cells = new Dictionary<DataGridViewCell, UltraGridCell>();
        private readonly HashSet<Control> m_hookedEditors = new HashSet<Control>();
        private readonly RowSelectorHeaderUIElement m_rowSelectorHeaderElement = new RowSelectorHeaderUIElement();
        private readonly UIElement m_dataAreaElement = new UIElement();
        private List<KeyValuePair<DataGridViewCell, object>> m_undo;
        private bool m_layoutInitialized;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected();
            KeyActionMappings = new GridKeyActionMappings(this);
            Layouts = new LayoutsCollection();
            DefaultEditor = new TextEditor();
            AllowUserToAddRows = false;
            RowHeadersWidth = 56;
        }

        public event InitializeLayoutEventHandler InitializeLayout;

        public event InitializeRowEventHandler InitializeRow;

        public event BeforeExitEditModeEventHandler BeforeExitEditMode;

        public event CellDataErrorEventHandler CellDataError;

        public event ClickCellEventHandler ClickCell;

        public UltraGridLayout DisplayLayout { get; }

        public new RowsCollection Rows { get; }

        public Selected Selected { get; }

        public GridKeyActionMappings KeyActionMappings { get; }

        public LayoutsCollection Layouts { get; }

        public DefaultableBoolean GesturesEnabled { get; set; }

        /// <summary>The cell that has the focus, or null.</summary>
        public UltraGridCell ActiveCell => CurrentCell == null ? null : Wrap(CurrentCell);

        /// <summary>
        /// Only four flags are ever set here: Cell, InEdit, CellsSelected and CanUndo. The real
        /// grid reports more states, such as row-level ones, so a test on any other flag is always
        /// false in this class.
        /// </summary>
        public UltraGridState CurrentState
        {
            get
            {
                UltraGridState state = 0;
                if (CurrentCell != null)
                {
                    state |= UltraGridState.Cell;
                }
                if (IsCurrentCellInEditMode)
                {
                    state |= UltraGridState.InEdit;
                }
                if (SelectedCells.Count > 0)
                {
                    state |= UltraGridState.CellsSelected;
                }
                if (m_undo != null)
                {
                    state |= UltraGridState.CanUndo;
                }
                return state;
            }
        }

        internal DataGridViewRowCollection GridRows => base.Rows;

        internal EmbeddableEditorBase DefaultEditor { get; }

        internal RowSelectorNumberStyle RowNumberStyle { get; set; }

        public void ResetDisplayLayout()
        {
            DisplayLayout.Reset();
            m_columns.Clear();
        }

        public bool PerformAction(UltraGridAction action)
        {
            return PerformAction(action, false, false);
        }

        /// <summary>
        /// Runs a grid action; returns whether it was carried out. The two flags stand for the
        /// Control and Shift keys, which none of the actions here depend on.
        /// </summary>
        public bool PerformAction(UltraGridAction action, bool control, bool shift)
        {
            TextBoxBase editor = IsCurrentCellInEditMode ? EditingControl as TextBoxBase : null;
            switch (action)
            {
                case UltraGridAction.Cut:
                    if (editor != null)
                    {
                        editor.Cut();
                        return true;
                    }
                    return CopyCells(true);
                case UltraGridAction.Copy:
                    if (editor != null)
                    {
                        editor.Copy();
                        return true;
                    }
                    return CopyCells(false);
                case UltraGridAction.Paste:
                    if (editor != null)
                    {
                        editor.Paste();
                        return true;
                    }
                    return PasteCells();
                case UltraGridAction.Undo:
                    if (IsCurrentCellInEditMode)
                    {
                        return CancelEdit();
                    }
                    return UndoLastChange();
                case UltraGridAction.EnterEditMode:
                    if (CurrentCell == null)
                    {
                        return false;
                    }
                    return IsCurrentCellInEditMode || BeginEdit(true);
                case UltraGridAction.ExitEditMode:
                    return !IsCurrentCellInEditMode || EndEdit();
                case UltraGridAction.AboveCell:
                    return MoveTo(CurrentCellAddress.Y - 1, CurrentCellAddress.X);
                case UltraGridAction.BelowCell:
                    return MoveTo(CurrentCellAddress.Y + 1, CurrentCellAddress.X);
                case UltraGridAction.NextCellByTab:
                    return CurrentCellAddress.X + 1 < ColumnCount
                        ? MoveTo(CurrentCellAddress.Y, CurrentCellAddress.X + 1)
                        : MoveTo(CurrentCellAddress.Y + 1, 0);
                case UltraGridAction.PrevCellByTab:
                    return CurrentCellAddress.X > 0
                        ? MoveTo(CurrentCellAddress.Y, CurrentCellAddress.X - 1)
                        : MoveTo(CurrentCellAddress.Y - 1, ColumnCount - 1);
                default:
                    return false;
            }
        }

        internal UltraGridColumn Wrap(DataGridViewColumn column)
        {
            if (!m_columns.TryGetValue(column, out UltraGridColumn wrapper))
            {
                wrapper = new UltraGridColumn(column);
                m_columns[column] = wrapper;
            }
            return wrapper;
        }

        internal UltraGridRow Wrap(DataGridViewRow row)
        {
            if (!m_rows.TryGetValue(row, out UltraGridRow wrapper))
            {
                wrapper = new UltraGridRow(this, row);
                m_rows[row] = wrapper;
            }
            return wrapper;
        }

        internal UltraGridCell Wrap(DataGridViewCell cell)
        {
            if (!m_cells.TryGetValue(cell, out UltraGridCell wrapper))
            {
                wrapper = new UltraGridCell(this, cell);
                m_cells[cell] = wrapper;
            }
            return wrapper;
        }

        private bool MoveTo(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || rowIndex >= base.Rows.Count || columnIndex < 0 || columnIndex >= ColumnCount ||
                base.Rows[rowIndex].IsNewRow || !Columns[columnIndex].Visible)
            {
                return false;
            }
            CurrentCell = base.Rows[rowIndex].Cells[columnIndex];
            return true;
        }

        /// <summary>Puts the selected cells on the clipboard as tab-separated text; Cut then empties them.</summary>
        private bool CopyCells(bool cut)
        {
            if (SelectedCells.Count == 0)
            {
                return false;
            }
            DataObject content = GetClipboardContent();
            if (content == null)
            {
                return false;
            }
            Clipboard.SetDataObject(content);
            if (cut)
            {
                var changes = new List<KeyValuePair<DataGridViewCell, object>>();
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    if (!cell.ReadOnly)
                    {
                        changes.Add(new KeyValuePair<DataGridViewCell, object>(cell, cell.Value));
                        cell.Value = DBNull.Value;
                    }
                }
                m_undo = changes;
            }
            return true;
        }

        /// <summary>Writes tab-separated clipboard text into the cells from the current cell on.</summary>
        private bool PasteCells()
        {
            if (CurrentCell == null || !Clipboard.ContainsText())
            {
                return false;
            }
            string[] lines = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            var changes = new List<KeyValuePair<DataGridViewCell, object>>();
            for (int r = 0; r < lines.Length; r++)
            {
                int rowIndex = CurrentCellAddress.Y + r;
                if (rowIndex >= base.Rows.Count || base.Rows[rowIndex].IsNewRow)
                {
                    break;
                }
                string[] values = lines[r].Split('\t');
                for (int c = 0; c < values.Length && CurrentCellAddress.X + c < ColumnCount; c++)
                {
                    DataGridViewCell cell = base.Rows[rowIndex].Cells[CurrentCellAddress.X + c];
                    if (cell.ReadOnly)
                    {
                        continue;
                    }
                    object old = cell.Value;
                    try
                    {
                        cell.Value = ParseValue(cell, values[c]);
                        changes.Add(new KeyValuePair<DataGridViewCell, object>(cell, old));
                    }
                    catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                    {
                        ReportDataError(ex.Message);
                    }
                }
            }
            m_undo = changes;
            return changes.Count > 0;
        }

        private bool UndoLastChange()
        {
            if (m_undo == null)
            {
                return false;
            }
            foreach (KeyValuePair<DataGridViewCell, object> change in m_undo)
            {
                change.Key.Value = change.Value;
            }
            m_undo = null;
            return true;
        }

        private static object ParseValue(DataGridViewCell cell, string text)
        {
            Type type = cell.OwningColumn?.ValueType ?? cell.ValueType ?? typeof(string);
            if (text.Length == 0 && type != typeof(string))
            {
                return DBNull.Value;
            }
            return Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, cell.InheritedStyle.FormatProvider);
        }

        /// <summary>Raises CellDataError and, unless a handler turned it off, shows the message.</summary>
        private bool ReportDataError(string message)
        {
            var args = new CellDataErrorEventArgs();
            CellDataError?.Invoke(this, args);
            if (args.RaiseErrorEvent)
            {
                MessageBox.Show(FindForm(), message, "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return args.RaiseErrorEvent;
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            m_layoutInitialized = false;
            m_rows.Clear();
            m_cells.Clear();
            m_undo = null;
            base.OnDataSourceChanged(e);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (m_layoutInitialized || DataSource == null || ColumnCount == 0)
            {
                return;
            }
            m_layoutInitialized = true;
            InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            // InitializeRow is raised once per row, and only after the first binding of a data
            // source. The real grid also raises it again when a row's values change.
            foreach (UltraGridRow row in Rows)
            {
                InitializeRow?.Invoke(this, new InitializeRowEventArgs(row));
            }
        }

        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            m_columns.Remove(e.Column);
            base.OnColumnRemoved(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // The arguments are built without the clicked cell. The real ClickCell hands
                // handlers the cell that was clicked.
                ClickCell?.Invoke(this, new ClickCellEventArgs());
            }
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            if (!e.Cancel)
            {
                DataGridViewCell cell = base.Rows[e.RowIndex].Cells[e.ColumnIndex];
                m_undo = new List<KeyValuePair<DataGridViewCell, object>>
                {
                    new KeyValuePair<DataGridViewCell, object>(cell, cell.Value)
                };
            }
        }

        /// <summary>
        /// Before an edit ends: raises BeforeExitEditMode, then checks the value against the column's
        /// MinValue and MaxValue; a value out of range is reported and the edit undone.
        /// </summary>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            if (e.Cancel || !IsCurrentCellInEditMode)
            {
                return;
            }
            // The arguments are dropped after the call, so anything a handler sets on them is
            // ignored. With the real grid, a handler that cancels keeps the cell in edit mode.
            BeforeExitEditMode?.Invoke(this, new BeforeExitEditModeEventArgs());

            UltraGridColumn column = Wrap(Columns[e.ColumnIndex]);
            if (column.MinValue == null && column.MaxValue == null)
            {
                return;
            }
            string text = Convert.ToString(e.FormattedValue);
            if (text.Length == 0)
            {
                return;
            }
            try
            {
                var value = (IComparable)ParseValue(base.Rows[e.RowIndex].Cells[e.ColumnIndex], text);
                Type type = value.GetType();
                if ((column.MinValue != null && value.CompareTo(Convert.ChangeType(column.MinValue, type)) < 0) ||
                    (column.MaxValue != null && value.CompareTo(Convert.ChangeType(column.MaxValue, type)) > 0))
                {
                    ReportDataError(string.Format("The value must lie between {0} and {1}.", column.MinValue, column.MaxValue));
                    CancelEdit();
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                // The grid's own parsing reports text that is no value (OnDataError).
            }
        }

        /// <summary>Text that does not parse: reported through CellDataError and the edit undone.</summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(false, e);
            e.ThrowException = false;
            ReportDataError(e.Exception?.Message ?? "The value is not valid.");
            e.Cancel = false;
            CancelEdit();
        }

        /// <summary>Keys typed in a cell's editor reach the grid's KeyDown and KeyPress handlers too.</summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            if (m_hookedEditors.Add(e.Control))
            {
                e.Control.KeyDown += (sender, args) => OnKeyDown(args);
                e.Control.KeyPress += (sender, args) => OnKeyPress(args);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            TrackElement(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TrackElement(e.Location);
            base.OnMouseDown(e);
        }

        private void TrackElement(Point location)
        {
            HitTestInfo hit = HitTest(location.X, location.Y);
            // Only two elements are ever reported: the row-selector header element for the
            // top-left header cell, and one shared data-area element for every other point. The
            // real grid resolves the exact element under the mouse.
            DisplayLayout.UIElement.LastElementEntered = hit.Type == DataGridViewHitTestType.TopLeftHeader
                ? m_rowSelectorHeaderElement
                : m_dataAreaElement;
        }

        /// <summary>Numbers the row selectors when RowSelectorNumberStyle is RowIndex.</summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (RowNumberStyle == RowSelectorNumberStyle.RowIndex && RowHeadersVisible)
            {
                var header = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
                TextRenderer.DrawText(e.Graphics, e.RowIndex.ToString(), Font, header, ForeColor,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
