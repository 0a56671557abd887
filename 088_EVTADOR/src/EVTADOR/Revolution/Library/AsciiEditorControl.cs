/*
 * Paints the chart itself and maps mouse positions to character codes with the same grid
 * arithmetic, so painting, hover highlight and clicks agree on which cell is which. The cell for
 * code v is column v % 16, row v / 16. The mouse handlers keep m_hotValue as the hovered code and
 * repaint when it changes. A left click on a cell raises InsertValue with that code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// A chart of the 128 ASCII characters (16 columns by 8 rows, control characters by their
    /// names) for the stream and ticket format editors: clicking a character raises InsertValue
    /// with its code, and the editor inserts the matching token (&lt;CR&gt;, &lt;LF&gt; or
    /// &lt;nnn&gt;).
    /// </summary>
    public class AsciiEditorControl : UserControl
    {
        private const int COLUMNS = 16;
        private const int ROWS = 8;

        /// <summary>
        /// Names for codes 0 to 31 in code order, so a code below 32 indexes its own name.
        /// </summary>
        private static readonly string[] CONTROL_NAMES =
        {
            "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US",
        };

        /// <summary>
        /// The code under the mouse, painted highlighted, or -1 when the mouse is off the grid.
        /// </summary>
        private int m_hotValue = -1;

        public class InsertValueEventArgs : EventArgs
        {
            /// <summary>The code of the character clicked, 0 to 127.</summary>
            public readonly int asciiValue;

            public InsertValueEventArgs(int value)
            {
                asciiValue = value;
            }
        }

        public delegate void InsertValueEventHandler(object sender, InsertValueEventArgs args);

        public event InsertValueEventHandler InsertValue;

        public AsciiEditorControl()
        {
            // The whole chart is painted in OnPaint, double-buffered to avoid flicker.
            // ResizeRedraw repaints it on every resize because the cell size follows ClientSize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                     | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
            Size = new Size(440, 264);
        }

        protected virtual void OnInsertValue(InsertValueEventArgs e)
        {
            InsertValue?.Invoke(this, e);
        }

        /// <summary>The text shown for a code: the control character's name, or the character.</summary>
        private static string CellText(int value)
        {
            if (value < CONTROL_NAMES.Length)
                return CONTROL_NAMES[value];
            // Space and DEL have no visible glyph, so they get names like the control characters.
            if (value == 32)
                return "SP";
            if (value == 127)
                return "DEL";
            return ((char)value).ToString();
        }

        private Rectangle CellBounds(int value)
        {
            // One pixel is held back so the right and bottom borders of the last cells fall inside
            // the client area. At the default 440 by 264, cells are 439/16 = 27 by 263/8 = 32
            // pixels, so the grid spans 432 by 256. Math.Max keeps cells at least 1 pixel so
            // ValueAt never divides by zero.
            int width = Math.Max(1, (ClientSize.Width - 1) / COLUMNS);
            int height = Math.Max(1, (ClientSize.Height - 1) / ROWS);
            // Code 65, for example, is column 1 of row 4, so at the default size its cell starts
            // at (27, 128).
            return new Rectangle((value % COLUMNS) * width, (value / COLUMNS) * height, width, height);
        }

        /// <summary>The code of the cell at a point, or -1 outside the chart.</summary>
        private int ValueAt(Point point)
        {
            // Must use the same arithmetic as CellBounds, or a click would pick a different cell
            // from the one drawn there.
            int width = Math.Max(1, (ClientSize.Width - 1) / COLUMNS);
            int height = Math.Max(1, (ClientSize.Height - 1) / ROWS);
            int column = point.X / width;
            int row = point.Y / height;
            // Negative coordinates are tested separately because integer division rounds towards
            // zero: x = -5 would give column 0. Points in the blank strip right of or below the
            // grid give a column or row past the end and also return -1.
            if (point.X < 0 || point.Y < 0 || column >= COLUMNS || row >= ROWS)
                return -1;
            return row * COLUMNS + column;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The three-digit code uses a font 2 units smaller than the control's, but never
            // smaller than 6.
            using (var small = new Font(Font.FontFamily, Math.Max(6f, Font.Size - 2f)))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int value = 0; value < COLUMNS * ROWS; value++)
                {
                    Rectangle cell = CellBounds(value);
                    if (value == m_hotValue)
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, cell);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, cell);
                    Brush text = value == m_hotValue ? SystemBrushes.HighlightText : SystemBrushes.ControlText;
                    // The top three fifths of the cell hold the character and the rest holds its
                    // code. With 32-pixel cells that is 32*3/5 = 19 pixels above and 13 below.
                    var top = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height * 3 / 5);
                    var bottom = new Rectangle(cell.X, cell.Y + top.Height, cell.Width, cell.Height - top.Height);
                    e.Graphics.DrawString(CellText(value), Font, text, top, format);
                    e.Graphics.DrawString(value.ToString("000"), small, SystemBrushes.GrayText, bottom, format);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int value = ValueAt(e.Location);
            // Repainting only when the hovered cell changes avoids a redraw on every mouse move
            // within one cell.
            if (value != m_hotValue)
            {
                m_hotValue = value;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_hotValue = -1;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int value = ValueAt(e.Location);
            // Clicks off the grid (value -1) and buttons other than the left raise nothing.
            if (e.Button == MouseButtons.Left && value >= 0)
                OnInsertValue(new InsertValueEventArgs(value));
        }
    }
}
