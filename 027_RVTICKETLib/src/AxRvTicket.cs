using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxRVTICKETLib
{
    /// <summary>CoordDisplay: the cursor moved to nColumn, nRow (both counted from 1).</summary>
    public class _DRvTicketEvents_CoordDisplayEvent
    {
        public short nColumn;
        public short nRow;

        public _DRvTicketEvents_CoordDisplayEvent(short nColumn, short nRow)
        {
            this.nColumn = nColumn;
            this.nRow = nRow;
        }
    }

    /// <summary>GetHeader: the ticket shows header iHeaderNbr; the host sets sHeaderFmt to its format.</summary>
    public class _DRvTicketEvents_GetHeaderEvent
    {
        public short iHeaderNbr;
        public string sHeaderFmt;

        public _DRvTicketEvents_GetHeaderEvent(short iHeaderNbr, string sHeaderFmt)
        {
            this.iHeaderNbr = iHeaderNbr;
            this.sHeaderFmt = sHeaderFmt;
        }
    }

    /// <summary>
    /// TicketTruncated: nOverrun 1 means the format was longer than the indicator takes and its
    /// end was cut; any other value (2) means the grid is too small to show all of it.
    /// </summary>
    public class _DRvTicketEvents_TicketTruncatedEvent
    {
        public short nOverrun;

        public _DRvTicketEvents_TicketTruncatedEvent(short nOverrun)
        {
            this.nOverrun = nOverrun;
        }
    }

    public delegate void _DRvTicketEvents_CoordDisplayEventHandler(object sender, _DRvTicketEvents_CoordDisplayEvent e);

    public delegate void _DRvTicketEvents_GetHeaderEventHandler(object sender, _DRvTicketEvents_GetHeaderEvent e);

    public delegate void _DRvTicketEvents_TicketTruncatedEventHandler(object sender, _DRvTicketEvents_TicketTruncatedEvent e);

    /// <summary>
    /// The RvTicket ticket-format editor as the ticket screens host it: a character grid of the
    /// ticket's columns x rows on which the format string is shown and edited, with a button
    /// that asks the host for printer control codes. The methods and events are those of the
    /// RVTICKETLib control (_DRvTicket, _DRvTicketEvents), written as a managed control.
    /// </summary>
    [DefaultEvent("SignalUpdate")]
    public class AxRvTicket : UserControl, ISupportInitialize
    {
        private readonly TicketGrid m_grid;
        private readonly Button m_codesButton;

        public event _DRvTicketEvents_CoordDisplayEventHandler CoordDisplay;
        public event _DRvTicketEvents_GetHeaderEventHandler GetHeader;
        public event _DRvTicketEvents_TicketTruncatedEventHandler TicketTruncated;
        public event EventHandler SignalUpdate;
        public event EventHandler PrtCodeButtonPress;

        public AxRvTicket()
        {
            m_grid = new TicketGrid { Dock = DockStyle.Fill, Name = "grid" };
            m_grid.CursorMoved += pos =>
            {
                if (CoordDisplay != null)
                {
                    CoordDisplay(this, new _DRvTicketEvents_CoordDisplayEvent((short)(pos.Col + 1), (short)(pos.Row + 1)));
                }
            };
            m_grid.HeaderNeeded += number =>
            {
                var e = new _DRvTicketEvents_GetHeaderEvent((short)number, string.Empty);
                if (GetHeader != null)
                {
                    GetHeader(this, e);
                }
                return e.sHeaderFmt;
            };
            m_grid.Truncated += overrun =>
            {
                if (TicketTruncated != null)
                {
                    TicketTruncated(this, new _DRvTicketEvents_TicketTruncatedEvent(overrun));
                }
            };
            m_grid.FormatChanged += () =>
            {
                if (SignalUpdate != null)
                {
                    SignalUpdate(this, EventArgs.Empty);
                }
            };

            m_codesButton = new Button { Text = "Printer Codes...", Dock = DockStyle.Top, Name = "codesButton", TabStop = false };
            m_codesButton.Click += (sender, e) =>
            {
                m_grid.Focus();
                if (PrtCodeButtonPress != null)
                {
                    PrtCodeButtonPress(this, EventArgs.Empty);
                }
            };

            Controls.Add(m_grid);
            Controls.Add(m_codesButton);
            Size = new Size(300, 300);
        }

        /// <summary>The saved state of the ActiveX control from the designer's resources; kept, not used.</summary>
        [Browsable(false)]
        public AxHost.State OcxState { get; set; }

        /// <summary>The form or control that holds the editor, as the designer sets it.</summary>
        [Browsable(false)]
        public ContainerControl ContainingControl { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        #region Format

        /// <summary>
        /// Shows a ticket: its size in columns and rows and its format string (the ticket type
        /// changes nothing on the grid). Raises
        /// SignalUpdate, and TicketTruncated when the format is cut or does not fit the grid.
        /// </summary>
        public bool ChangeFormat(short nTktFormat, short nColumns, short nRows, object sTktString)
        {
            return m_grid.Load(nColumns, nRows, Convert.ToString(sTktString) ?? string.Empty);
        }

        /// <summary>The format string as edited.</summary>
        public string GetFormatString()
        {
            return m_grid.Format;
        }

        /// <summary>
        /// The indicator the tickets are for; it sets how long a format may be (300 characters for
        /// the 120, 320, 420, 590 and counterpart models, else 1000, as their ticket data say).
        /// </summary>
        public void IndicatorModel(short IndicatorModel)
        {
            switch (IndicatorModel)
            {
                case 120:
                case 320:
                case 420:
                case 591:
                case 789:
                    m_grid.MaxFormatLength = 300;
                    break;
                default:
                    m_grid.MaxFormatLength = 1000;
                    break;
            }
        }

        /// <summary>
        /// Inserts print codes at the cursor, either as the characters themselves or as codes such
        /// as "&lt;27&gt;&lt;64&gt;"; an empty string (a cancelled dialog) inserts nothing.
        /// </summary>
        public bool InsertPrintCodes(object sPrintCodes)
        {
            string codes = Convert.ToString(sPrintCodes);
            if (string.IsNullOrEmpty(codes))
            {
                return false;
            }
            m_grid.InsertText(codes);
            return true;
        }

        /// <summary>1 shows the cursor, 0 hides it.</summary>
        public void ShowCursor(short iShow)
        {
            m_grid.CursorVisible = iShow != 0;
            m_grid.Invalidate();
        }

        #endregion

        #region Colours (OLE_COLOR values)

        public void SetTicketGridColor(uint nColor)
        {
            m_grid.GridColor = FromOle(nColor);
        }

        public void SetTicketBackColor(uint nColor)
        {
            m_grid.TicketBackColor = FromOle(nColor);
        }

        public void SetTicketFieldColor(uint nColor)
        {
            m_grid.FieldColor = FromOle(nColor);
        }

        public void SetTicketFieldTextColor(uint nColor)
        {
            m_grid.FieldTextColor = FromOle(nColor);
        }

        public void SetTicketTextColor(uint nColor)
        {
            m_grid.TextColor = FromOle(nColor);
        }

        private Color FromOle(uint nColor)
        {
            m_grid.Invalidate();
            return ColorTranslator.FromOle(unchecked((int)nColor));
        }

        #endregion

        #region Clipboard

        /// <summary>The selected part of the format string, or an empty string.</summary>
        public string GetSelection()
        {
            return m_grid.Selection;
        }

        public void CopyToClipboard()
        {
            m_grid.Copy();
        }

        public void CutToClipboard()
        {
            m_grid.Cut();
        }

        public void PasteFromClipboard()
        {
            m_grid.Paste();
        }

        /// <summary>The format as it was before the last cut or paste, or an empty string.</summary>
        public string GetSavedFormat()
        {
            return m_grid.SavedFormat;
        }

        /// <summary>Goes back to the format saved before the last cut or paste.</summary>
        public void UndoClipboardAction()
        {
            m_grid.Undo();
        }

        /// <summary>Whether Ctrl+C, Ctrl+X, Ctrl+V and Ctrl+Z on the grid reach the clipboard.</summary>
        public void EnableClipboardKeys(bool bEnable)
        {
            m_grid.ClipboardKeys = bEnable;
        }

        #endregion
    }
}
