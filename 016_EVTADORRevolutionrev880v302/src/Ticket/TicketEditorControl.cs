/*
 * Hosts an ActiveX ticket editor beside a list of the indicator's tickets, so the user can pick a
 * ticket and edit its format. Selecting a list item makes that Ticket the current one and pushes
 * its type, size and format into the OCX. The OCX's SignalUpdate then writes each edit back into
 * the ticket's Format, except while a load is in progress. Colors follow AppSettings. The print,
 * sync, clipboard and view interfaces are forwarded to the ticket collection, the current ticket
 * or the OCX, and the text view swaps the editor for a RichTextBox.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev880.v302.Ticket
{
    public partial class TicketEditorControl : System.Windows.Forms.UserControl, IChildView, IChildPrint, IClipboard, IChildSync
    {
        #region Member variables
        /// <summary>
        /// Cleared by the first Load event, so the list gets focus only the first time the control
        /// loads.
        /// </summary>
        private bool m_initialLoad = true;

        /// <summary>
        /// Ticket shown in the OCX; set from the selected list item's Tag and used by the sync,
        /// print-code and SignalUpdate handlers.
        /// </summary>
        private Ticket			    m_currentTicket;
        private Indicator			m_indicator;
        /// <summary>
        /// True only inside LoadData, so format updates the OCX signals while a ticket is being
        /// pushed into it are not copied back.
        /// </summary>
        private bool				m_isLoading;
        private AppSettings		    m_Settings;
        private IChildStatus        m_StatusInterface;
        /// <summary>
        /// The indicator's tickets, taken once in the constructor; they feed the list, header
        /// formats, printers, print data and text view.
        /// </summary>
        private TicketCollection    m_tickets;
        #endregion Member variables

        #region Constructors
        public TicketEditorControl(Indicator indicator, IChildStatus statusInterface)
        {
            // Must run first: it creates AXRevTicket and the other controls that SettingsChanged
            // and LoadLists use.
            InitializeComponent();

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
            // Called once directly so the title tiling and OCX colors match the current settings
            // before any change event arrives.
            SettingsChanged(null, new EventArgs());

            m_StatusInterface = statusInterface;
            m_indicator = indicator;
            m_tickets = m_indicator.Tickets;

            // Passes the indicator's model number to the OCX before any ticket format is loaded
            // into it.
            AXRevTicket.IndicatorModel((short)m_indicator.ModelNumber);

            // Turn off default Ocx actions (treat external copy/paste, undo, etc., instead)
            AXRevTicket.EnableClipboardKeys(false);

            LoadLists();

            // select first item by default
            if (lvwTktType.Items.Count > 0)
            {
                lvwTktType.Items[0].Selected = true;
            }
        }
        #endregion Constructors

        #region OCX event handlers
        /// <summary>
        /// Shows the OCX cursor position in the host's status bar; row 3, column 12 gives "Row: 3
        /// Col: 12". Nothing happens when no status interface was given.
        /// </summary>
        private void AXRevTicket_CoordDisplay(object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e)
        {
            if (m_StatusInterface != null)
            {
                string statusText = "Row: " + e.nRow.ToString() + "  Col: " + e.nColumn.ToString();
                m_StatusInterface.UpdateStatusText(statusText);
            }
        }

        private void AXRevTicket_Enter(object sender, EventArgs e)
        {
            // ensure cursor is displayed (OCX control seems to mess it up)
            AXRevTicket.ShowCursor((Int16)1);
        }

        /// <summary>
        /// Supplies the OCX with a header layout: header number 1 gets the Header1 ticket's format,
        /// and every other number gets the Header2 ticket's.
        /// </summary>
        private void AXRevTicket_GetHeader(object sender, AxRVTICKETLib._DRvTicketEvents_GetHeaderEvent e)
        {
            if (e.iHeaderNbr == 1)
            {
                e.sHeaderFmt = m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header1)).Format;
            }
            else
            {
                e.sHeaderFmt = m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header2)).Format;
            }
        }

        private void AXRevTicket_Leave(object sender, EventArgs e)
        {
            // turn off display of cursor
            AXRevTicket.ShowCursor((Int16)0);
        }

        /// <summary>
        /// Opens the control-code dialog for the current ticket's printer model and inserts the
        /// chosen codes into the OCX.
        /// </summary>
        private void AXRevTicket_PrtCodeButtonPress(object sender, EventArgs e)
        {
            PrinterModel pm = m_tickets.Printers.PrinterModels[m_currentTicket.Printer];
            using (PrintCtlCodesForm ctlCodesEd = new PrintCtlCodesForm(m_tickets.Printers.GetPrinterInfo(pm.ModelName)))
            {
                // On cancel, or when the dialog returns nothing, InsertPrintCodes still runs, with
                // an empty string.
                string strCodes = string.Empty;
                if (ctlCodesEd.ShowDialog(this) == DialogResult.OK)
                {
                    //pick up returned values.
                    strCodes = ctlCodesEd.ControlCodes;
                    // The dialog returns decimal character codes separated by commas, and each is
                    // turned into the character with that code, so "65,66" inserts "AB". An entry
                    // that is not a number makes Convert.ToInt32 throw.
                    if (strCodes.Length > 0)
                    {
                        char[] charSeparators = new char[] { ',' };
                        string[] strControlCodes = strCodes.Split(charSeparators, strCodes.Length);
                        string strContCodes = string.Empty;
                        System.Text.StringBuilder sbldr = new System.Text.StringBuilder();
                        for (int i = 0; i < strControlCodes.GetLength(0); i++)
                        {
                            char charVal = Convert.ToChar(Convert.ToInt32(strControlCodes[i]));
                            sbldr.Append(charVal);
                        }
                        strContCodes = sbldr.ToString();
                        AXRevTicket.InsertPrintCodes(strContCodes);
                    }
                    else
                        AXRevTicket.InsertPrintCodes(strCodes);
                }
                else
                    AXRevTicket.InsertPrintCodes(strCodes);
            }
        }

        /// <summary>
        /// Copies the OCX's edited format into the current ticket after each change it signals,
        /// unless LoadData is pushing a ticket in.
        /// </summary>
        private void AXRevTicket_SignalUpdate(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_currentTicket.Format = AXRevTicket.GetFormatString();
        }

        /// <summary>
        /// Only shows a message; the ticket's stored format is not touched here.
        /// </summary>
        private void AXRevTicket_TicketTruncated(object sender, AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEvent e)
        {
            MessageBox.Show("Ticket format too long - truncated extra characters");
        }
        #endregion OCX event handlers

        #region Private methods
        /// <summary>
        /// Error callback handed to SendToIndicator; it returns true for every command it is given.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            // Bypass input error count
            return true;
        }

        /// <summary>
        /// Loads the current ticket into the OCX and requires m_currentTicket to be set.
        /// m_isLoading brackets the call so SignalUpdate ignores changes raised during it. Type,
        /// width and height must fit Int16, or Convert.ToInt16 throws OverflowException.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;

            AXRevTicket.ChangeFormat(
                Convert.ToInt16(m_currentTicket.TicketType, CultureInfo.CurrentCulture),
                Convert.ToInt16(m_currentTicket.TicketWidth, CultureInfo.CurrentCulture),
                Convert.ToInt16(m_currentTicket.TicketHeight, CultureInfo.CurrentCulture),
                m_currentTicket.Format);

            m_isLoading = false;
        }

        /// <summary>
        /// Fills the list with every non-null ticket except audit ones, keeping the Ticket in Tag
        /// so the selection handler can read it back. BeginUpdate and EndUpdate avoid a redraw per
        /// item, and the designer sorts the list ascending by text.
        /// </summary>
        private void LoadLists()
        {
            lvwTktType.FullRowSelect = true;
            lvwTktType.HideSelection = false;
            lvwTktType.SmallImageList = imageList1;
            lvwTktType.BeginUpdate();
            lvwTktType.Items.Clear();
            foreach (Ticket t in m_tickets)
            {
                if (t != null && t.TicketType != TicketType.Audit)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = t.Name;
                    lvi.ImageIndex = 0;
                    lvi.Tag = t;
                    lvwTktType.Items.Add(lvi);
                }
            }
            lvwTktType.EndUpdate();
        }

        private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The event also fires when the selection is cleared; returning here keeps the
            // previous ticket loaded.
            if (lvwTktType.SelectedItems.Count == 0)
            {
                return;
            }

            // save reference to selected ticket
            m_currentTicket = (Ticket)lvwTktType.SelectedItems[0].Tag;
            LoadData();
        }

        /// <summary>
        /// Reads the stored ARGB color integers from settings and converts them with
        /// ColorTranslator.ToOle into the OLE color values that the OCX setters take as uint.
        /// </summary>
        private void SetColors()
        {
            // Set colors for OCX
            Color gridClr = Color.FromArgb( m_Settings.TicketGridColorVal );
            Color backClr = Color.FromArgb( m_Settings.TicketBackColorVal );
            Color fieldClr = Color.FromArgb( m_Settings.TicketFieldColorVal );
            Color fieldTxtClr = Color.FromArgb( m_Settings.TicketFieldTextColorVal );
            Color ticketTxtClr = Color.FromArgb( m_Settings.TicketTextColorVal );

            int grid = System.Drawing.ColorTranslator.ToOle(gridClr);
            int back = System.Drawing.ColorTranslator.ToOle(backClr);
            int field = System.Drawing.ColorTranslator.ToOle(fieldClr);
            int text = System.Drawing.ColorTranslator.ToOle(ticketTxtClr);
            int fieldText = System.Drawing.ColorTranslator.ToOle(fieldTxtClr);

            AXRevTicket.SetTicketGridColor((uint)grid);
            AXRevTicket.SetTicketBackColor((uint)back);
            AXRevTicket.SetTicketFieldColor((uint)field);
            AXRevTicket.SetTicketTextColor((uint)text);
            AXRevTicket.SetTicketFieldTextColor((uint)fieldText);
        }

        /// <summary>
        /// Handler for AppSettings changes and for the constructor's first call; the sender is not
        /// used.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            SetColors();

        }

        /// <summary>
        /// Focuses the list only on the first Load and only when the list is visible, since the
        /// text view hides it.
        /// </summary>
        private void TicketEditorControl_Load(object sender, System.EventArgs e)
        {
            if (m_initialLoad && lvwTktType.Visible)
            {
              lvwTktType.Focus();
            }

            m_initialLoad = false;
        }
        #endregion Private methods

        #region IChildPrint implementation
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_tickets.GetPrintData(pc);
        }
        #endregion IChildPrint implementation

        #region IChildSync implementation
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // On success the OCX is reloaded so it shows the format just read; on failure the
            // editor keeps its old content.
            bool bRetVal = m_currentTicket.GetFromIndicator(indicatorComm, true);
            if (bRetVal)
            {
                LoadData();
            }

            return bRetVal;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_currentTicket.SendToIndicator(indicatorComm, this.DownloadScreenErrHandler);
        }
        #endregion IChildSync implementation

        #region IChildView implementation
        /// <summary>
        /// ControllerGraphics removes and disposes the text view, if there is one, and shows the
        /// list, splitter and editor panel again. Any other view hides them and builds a
        /// RichTextBox filled from the collection's text data. Each branch acts only when the text
        /// view must appear or disappear, so repeating a view does nothing and the text is not
        /// refreshed.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so the hide, add and remove steps are laid out once by
            // ResumeLayout(true).
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                    Panel3.Visible = true;
                    splVsplitter.Visible = true;
                    lvwTktType.Visible = true;
                }
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    Panel3.Visible = false;
                    splVsplitter.Visible = false;
                    lvwTktType.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // Get data for text view
                    string data = m_tickets.GetTextViewData();
                    m_rtfTextView.Text = data;

                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }
        #endregion IChildView implementation

        #region Resource code
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // Detaches from the settings object so it no longer calls SettingsChanged on a
                // disposed control; the status text is cleared as well.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
                if (m_StatusInterface != null)
                {
                    m_StatusInterface.UpdateStatusText("");
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region IClipboardCommands implementation
        /// <summary>
        /// Copy and cut are offered only when the OCX has a non-empty selection.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                if (AXRevTicket.GetSelection().Length > 0)
                    return true;
                return false;
            }
        }
        bool IClipboard.CanCut
        {
            get
            {
                if (AXRevTicket.GetSelection().Length > 0)
                    return true;
                return false;
            }
        }
        bool IClipboard.CanPaste
        {
            get
            {
                return Clipboard.ContainsText();
            }
        }
        /// <summary>
        /// Undo is offered only when the OCX holds a non-empty saved format.
        /// </summary>
        bool IClipboard.CanUndo
        {
            get
            {
                if (AXRevTicket.GetSavedFormat().Length > 0)
                    return true;
                return false;
            }
        }
        void IClipboard.Copy()
        {
            if (AXRevTicket.GetSelection().Length > 0)
                AXRevTicket.CopyToClipboard();
        }
        void IClipboard.Cut()
        {
            if (AXRevTicket.GetSelection().Length > 0)
                AXRevTicket.CutToClipboard();
        }
        /// <summary>
        /// Pastes only when the clipboard holds text. The OCX's own clipboard keys were turned off
        /// in the constructor, so these members are how clipboard actions reach it.
        /// </summary>
        void IClipboard.Paste()
        {
            if (Clipboard.ContainsText())
                AXRevTicket.PasteFromClipboard();
        }
        void IClipboard.Undo()
        {
            if (AXRevTicket.GetSavedFormat().Length > 0)
                AXRevTicket.UndoClipboardAction();
        }
        #endregion IClipboardCommands implementation
        #endregion Resource code
    }
}
