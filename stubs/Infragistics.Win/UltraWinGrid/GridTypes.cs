// Stand-in for the Infragistics.Win.UltraWinGrid enums, event arguments, delegates and layout objects
// (Infragistics Windows Forms, not served). The layout objects pass their settings on to the stand-in
// UltraGrid, a DataGridView. Called members only (024 DatabaseDataControl); enum names are the ones used.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraGridAction
    {
        Cut,
        Copy,
        Paste,
        Undo,
        EnterEditMode,
        ExitEditMode,
        AboveCell,
        BelowCell,
        NextCellByTab,
        PrevCellByTab,
    }

    /// <summary>What the grid is doing now; UltraGrid.CurrentState combines these.</summary>
    [Flags]
    public enum UltraGridState : long
    {
        Cell = 1,
        InEdit = 2,
        CellsSelected = 4,
        CanUndo = 8,
    }

    public enum AllowColSizing
    {
        Free = 1,
    }

    public enum AutoFitStyle
    {
        ResizeAllColumns = 1,
    }

    [Flags]
    public enum AllowMultiCellOperation
    {
        Copy = 1,
        Cut = 2,
        Paste = 4,
        All = Copy | Cut | Paste,
    }

    public enum RowSelectorHeaderStyle
    {
        SeparateElement = 1,
    }

    public enum RowSelectorNumberStyle
    {
        RowIndex = 1,
    }

    public enum CellClickAction
    {
        CellSelect = 1,
    }

    public enum ColumnStyle
    {
        Integer = 1,
        Byte = 2,
        Double = 3,
    }

    public enum ButtonDisplayStyle
    {
        Always = 1,
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
    }

    /// <summary>
    /// Carries nothing in this stub, whereas in Infragistics these arguments are cancelable, so a
    /// handler can keep the cell in edit mode.
    /// </summary>
    public class BeforeExitEditModeEventArgs : EventArgs
    {
    }

    public class CellDataErrorEventArgs : EventArgs
    {
        /// <summary>True (the default) lets the grid show its own error message.</summary>
        public bool RaiseErrorEvent { get; set; } = true;
    }

    /// <summary>
    /// Carries nothing in this stub, whereas the Infragistics arguments expose the clicked Cell.
    /// </summary>
    public class ClickCellEventArgs : EventArgs
    {
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);

    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);

    /// <summary>The element the row selectors' header is drawn as.</summary>
    public class RowSelectorHeaderUIElement : UIElement
    {
    }

    /// <summary>Images drawn in the row selectors.</summary>
    public class RowSelectorImages
    {
        /// <summary>
        /// The setter only stores the image and passes nothing on to the DataGridView, whereas in
        /// Infragistics the grid draws it in the row selector of a row whose data has been changed.
        /// </summary>
        public Image DataChangedImage { get; set; }
    }

    /// <summary>Default settings for the grid's rows, cells and columns.</summary>
    public class UltraGridOverride
    {
        private readonly UltraGrid m_grid;
        private AllowColSizing m_allowColSizing;
        private DefaultableBoolean m_allowDelete;
        private CellClickAction m_cellClickAction;

        internal UltraGridOverride(UltraGrid grid)
        {
            m_grid = grid;
        }

        public AllowColSizing AllowColSizing
        {
            get { return m_allowColSizing; }
            set
            {
                m_allowColSizing = value;
                m_grid.AllowUserToResizeColumns = value == AllowColSizing.Free;
            }
        }

        public DefaultableBoolean AllowDelete
        {
            get { return m_allowDelete; }
            set
            {
                m_allowDelete = value;
                m_grid.AllowUserToDeleteRows = value != DefaultableBoolean.False;
            }
        }

        /// <summary>The clipboard operations allowed on several cells at once.</summary>
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }

        /// <summary>
        /// Only stored, with nothing passed on to the DataGridView, whereas in Infragistics it
        /// decides how the header above the row selectors is drawn.
        /// </summary>
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }

        /// <summary>RowIndex numbers the row selectors with each row's index.</summary>
        public RowSelectorNumberStyle RowSelectorNumberStyle
        {
            get { return m_grid.RowNumberStyle; }
            set { m_grid.RowNumberStyle = value; m_grid.Invalidate(); }
        }

        public CellClickAction CellClickAction
        {
            get { return m_cellClickAction; }
            set
            {
                m_cellClickAction = value;
                if (value == CellClickAction.CellSelect)
                {
                    m_grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
                }
            }
        }
    }

    /// <summary>The grid's display settings.</summary>
    public class UltraGridLayout
    {
        private readonly UltraGrid m_grid;
        private AutoFitStyle m_autoFitStyle;

        internal UltraGridLayout(UltraGrid grid)
        {
            m_grid = grid;
            Override = new UltraGridOverride(grid);
            Bands = new BandsCollection(grid);
        }

        public AutoFitStyle AutoFitStyle
        {
            get { return m_autoFitStyle; }
            set
            {
                m_autoFitStyle = value;
                m_grid.AutoSizeColumnsMode = value == AutoFitStyle.ResizeAllColumns
                    ? DataGridViewAutoSizeColumnsMode.Fill
                    : DataGridViewAutoSizeColumnsMode.None;
            }
        }

        /// <summary>
        /// Only stored, and its setter passes nothing on to the grid, whereas in Infragistics it
        /// limits how many row scroll regions the grid may have.
        /// </summary>
        public int MaxRowScrollRegions { get; set; }

        public UltraGridOverride Override { get; private set; }

        public UIElement UIElement { get; } = new UIElement();

        public RowSelectorImages RowSelectorImages { get; private set; } = new RowSelectorImages();

        public BandsCollection Bands { get; }

        /// <summary>Puts every setting back to its default.</summary>
        internal void Reset()
        {
            AutoFitStyle = 0;
            MaxRowScrollRegions = 0;
            Override = new UltraGridOverride(m_grid);
            m_grid.AllowUserToResizeColumns = true;
            m_grid.AllowUserToDeleteRows = true;
            m_grid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            m_grid.RowNumberStyle = 0;
            RowSelectorImages = new RowSelectorImages();
        }
    }

    /// <summary>The bands of the grid; a flat table has one.</summary>
    public class BandsCollection
    {
        private readonly UltraGridBand m_band;

        internal BandsCollection(UltraGrid grid)
        {
            m_band = new UltraGridBand(grid);
        }

        public UltraGridBand this[int index]
        {
            get
            {
                if (index != 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }
                return m_band;
            }
        }
    }

    /// <summary>One level of rows and its columns.</summary>
    public class UltraGridBand
    {
        internal UltraGridBand(UltraGrid grid)
        {
            Columns = new ColumnsCollection(grid);
        }

        public ColumnsCollection Columns { get; }
    }

    /// <summary>The columns of a band, in display order.</summary>
    public class ColumnsCollection : IEnumerable
    {
        private readonly UltraGrid m_grid;

        internal ColumnsCollection(UltraGrid grid)
        {
            m_grid = grid;
        }

        public IEnumerator GetEnumerator()
        {
            var columns = new List<UltraGridColumn>();
            foreach (DataGridViewColumn column in m_grid.Columns)
            {
                columns.Add(m_grid.Wrap(column));
            }
            return columns.GetEnumerator();
        }
    }

    /// <summary>Saved layouts of the grid.</summary>
    public class LayoutsCollection
    {
        private readonly List<UltraGridLayout> m_layouts = new List<UltraGridLayout>();

        public void Clear()
        {
            m_layouts.Clear();
        }
    }
}
