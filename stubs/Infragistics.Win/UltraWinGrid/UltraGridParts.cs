// Stand-in for the Infragistics.Win.UltraWinGrid column, row and cell objects and the grid's row and
// selection collections (Infragistics Windows Forms, not served): wrappers over the DataGridView column,
// row and cell of the stand-in UltraGrid. Called members only (024 DatabaseDataControl).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A column of the grid.</summary>
    public class UltraGridColumn
    {
        private int m_maxLength;

        internal UltraGridColumn(DataGridViewColumn column)
        {
            GridColumn = column;
        }

        internal DataGridViewColumn GridColumn { get; }

        public Type DataType => GridColumn.ValueType;

        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

        /// <summary>The editor the column's cells use; null for the plain text editor.</summary>
        public EmbeddableEditorBase Editor { get; set; }

        public string MaskInput { get; set; }

        /// <summary>The most characters a cell accepts while editing.</summary>
        public int MaxLength
        {
            get { return m_maxLength; }
            set
            {
                m_maxLength = value;
                if (GridColumn is DataGridViewTextBoxColumn textColumn && value > 0)
                {
                    textColumn.MaxInputLength = value;
                }
            }
        }

        public ColumnStyle Style { get; set; }

        /// <summary>The greatest value a cell accepts; checked when an edit ends.</summary>
        public object MaxValue { get; set; }

        /// <summary>The smallest value a cell accepts; checked when an edit ends.</summary>
        public object MinValue { get; set; }

        public string Format
        {
            get { return GridColumn.DefaultCellStyle.Format; }
            set { GridColumn.DefaultCellStyle.Format = value; }
        }

        public IFormatProvider FormatInfo
        {
            get { return GridColumn.DefaultCellStyle.FormatProvider; }
            set { GridColumn.DefaultCellStyle.FormatProvider = value; }
        }
    }

    /// <summary>A row of the grid.</summary>
    public class UltraGridRow
    {
        private readonly UltraGrid m_grid;

        internal UltraGridRow(UltraGrid grid, DataGridViewRow row)
        {
            m_grid = grid;
            GridRow = row;
        }

        internal DataGridViewRow GridRow { get; }

        /// <summary>The row's cells, in column order.</summary>
        public IEnumerable<UltraGridCell> Cells
        {
            get
            {
                var cells = new List<UltraGridCell>();
                foreach (DataGridViewCell cell in GridRow.Cells)
                {
                    cells.Add(m_grid.Wrap(cell));
                }
                return cells;
            }
        }
    }

    /// <summary>A cell of the grid.</summary>
    public class UltraGridCell
    {
        private readonly UltraGrid m_grid;

        internal UltraGridCell(UltraGrid grid, DataGridViewCell cell)
        {
            m_grid = grid;
            GridCell = cell;
        }

        internal DataGridViewCell GridCell { get; }

        public UltraGridColumn Column => m_grid.Wrap(GridCell.OwningColumn);

        public bool IsInEditMode => m_grid.IsCurrentCellInEditMode && m_grid.CurrentCell == GridCell;

        public bool CanEnterEditMode => !GridCell.ReadOnly && !m_grid.ReadOnly;

        /// <summary>The editor the cell is edited with: its column's, else the plain text editor.</summary>
        public EmbeddableEditorBase EditorResolved
        {
            get
            {
                EmbeddableEditorBase editor = Column.Editor ?? m_grid.DefaultEditor;
                editor.Grid = m_grid;
                return editor;
            }
        }
    }

    /// <summary>The rows of the grid.</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid m_grid;

        internal RowsCollection(UltraGrid grid)
        {
            m_grid = grid;
        }

        /// <summary>Every data row; the array is an UltraGridRow[].</summary>
        public object[] All
        {
            get
            {
                var rows = new List<UltraGridRow>();
                foreach (UltraGridRow row in this)
                {
                    rows.Add(row);
                }
                return rows.ToArray();
            }
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            for (int i = 0; i < m_grid.GridRows.Count; i++)
            {
                DataGridViewRow row = m_grid.GridRows[i];
                if (!row.IsNewRow)
                {
                    yield return m_grid.Wrap(row);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>What is selected in the grid.</summary>
    public class Selected
    {
        internal Selected()
        {
            Rows = new SelectedRowsCollection();
        }

        public SelectedRowsCollection Rows { get; }
    }

    /// <summary>The selected rows.</summary>
    public class SelectedRowsCollection
    {
        /// <summary>Selects every cell of the given rows.</summary>
        public void AddRange(UltraGridRow[] rows)
        {
            foreach (UltraGridRow row in rows)
            {
                foreach (DataGridViewCell cell in row.GridRow.Cells)
                {
                    cell.Selected = true;
                }
            }
        }
    }

    /// <summary>Which grid actions the grid's state allows.</summary>
    public class GridKeyActionMappings
    {
        private readonly UltraGrid m_grid;

        internal GridKeyActionMappings(UltraGrid grid)
        {
            m_grid = grid;
        }

        /// <summary>
        /// Whether the action can run in the given state (a value of UltraGrid.CurrentState).
        /// </summary>
        public bool IsActionAllowed(UltraGridAction action, long state)
        {
            var current = (UltraGridState)state;
            bool inEdit = (current & UltraGridState.InEdit) != 0;
            bool onCell = (current & UltraGridState.Cell) != 0;
            bool cellsSelected = (current & UltraGridState.CellsSelected) != 0;
            AllowMultiCellOperation allowed = m_grid.DisplayLayout.Override.AllowMultiCellOperations;
            switch (action)
            {
                case UltraGridAction.Cut:
                    return inEdit || (cellsSelected && (allowed & AllowMultiCellOperation.Cut) != 0);
                case UltraGridAction.Copy:
                    return inEdit || (cellsSelected && (allowed & AllowMultiCellOperation.Copy) != 0);
                case UltraGridAction.Paste:
                    return inEdit || (onCell && (allowed & AllowMultiCellOperation.Paste) != 0);
                case UltraGridAction.Undo:
                    return inEdit || (current & UltraGridState.CanUndo) != 0;
                case UltraGridAction.EnterEditMode:
                    return onCell && !inEdit;
                case UltraGridAction.ExitEditMode:
                    return inEdit;
                default:
                    return onCell;
            }
        }
    }
}
