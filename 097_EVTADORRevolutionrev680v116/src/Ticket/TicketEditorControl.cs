/*
 * Hosts an ActiveX ticket editor beside a list of the indicator's tickets, so the user can pick a
 * ticket and edit its format. Selecting a list item sets m_currentTicket, and LoadData pushes that
 * ticket's type, width, height and format into the control. The control's SignalUpdate events
 * write edits back into the ticket unless m_isLoading shows that a load is under way. Settings
 * changes recolor the grid and the title tile. SetView can swap the editor for a RichTextBox
 * holding the collection's text view. Sync calls either send the collection or fetch the current
 * ticket and reload it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using AxRVTICKETLib;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev680.v1.Ticket
{
    public partial class TicketEditorControl : UserControl, IChildView, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Set from the Tag of the selected list item. It stays null until a ticket is selected,
        /// and GetFromIndicator returns false in that case.
        /// </summary>
        private Ticket m_currentTicket;
        /// <summary>
        /// True only while LoadData feeds a format into the control, so the SignalUpdate events
        /// this triggers are not copied back into the ticket.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while a non-graphics view is shown; SetView tests it for null to know which
        /// view is active.
        /// </summary>
        private RichTextBox m_rtfTextView;
        readonly AppSettings m_settings;
        readonly IChildStatus m_statusInterface;
        readonly TicketCollection m_tickets;

        /// <summary>
        /// Makes sure the list takes focus on the first Load event only.
        /// </summary>
        private bool m_initialLoad = true;
        public TicketEditorControl(Indicator indicator, IChildStatus statusInterface)
        {
            InitializeComponent();

            // Subscribe, then run the handler once so the current colors apply at once. This needs
            // InitializeComponent to have created lblTitle and AXRevTicket first. Dispose removes
            // the subscription.
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            SettingsChanged(null, new EventArgs());

            m_statusInterface = statusInterface;
            m_tickets = indicator.Tickets;
            AXRevTicket.IndicatorModel((short)indicator.ModelNumber);
            // The control's own clipboard keys are turned off; clipboard actions reach it through
            // the IClipboard members below.
            AXRevTicket.EnableClipboardKeys(false);

            LoadLists();
            // If the list is empty, for example because every ticket is an Audit ticket, nothing
            // is selected and m_currentTicket stays null.
            if (lvwTktType.Items.Count > 0)
            {
                lvwTktType.Items[0].Selected = true;
            }
        }

		string IChildPrint.GetPrintData( IPrintController pc )
		{
			return m_tickets.GetPrintData( pc );
		}

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
			// The && short-circuits, so KNIX is sent only after the ticket download succeeds.
			// DownloadScreenErrHandler answers true for every command.
			return m_tickets.SendToIndicator(indicatorComm, DownloadScreenErrHandler) && indicatorComm.SendCommand("KNIX", 0, 10000, 5, System.Text.Encoding.UTF8);
        }

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if( m_currentTicket == null )
			{
				return false;
			}
			bool aOK = m_currentTicket.GetFromIndicator( indicatorComm, true );
			if( aOK )
			{
				// Reloads the editor so it shows the format just read into the current ticket.
				LoadData();
			}
			return aOK;
		}

        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            // ControllerGraphics restores the editor; any other view builds the text view. Each
            // branch acts only on a real change, so repeating the same view does nothing. The text
            // is captured once, at the moment of switching.
            if(ChildViewType.ControllerGraphics == newView)
            {
                if(m_rtfTextView != null)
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
                if(m_rtfTextView == null)
                {
                    Panel3.Visible = false;
                    splVsplitter.Visible = false;
                    lvwTktType.Visible = false;

                    m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.None};
                    Panel2.Controls.Add(m_rtfTextView);

                    string rtfString = m_tickets.GetTextViewData();
                    m_rtfTextView.Text = rtfString;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        void IClipboard.Cut()
        {
            // Cut and Copy act only on a non-empty selection, and Undo only when GetSavedFormat is
            // non-empty. The Can* properties below use the same tests, so their answers match what
            // the actions would do.
            if(AXRevTicket.GetSelection().Length > 0)
            {
                AXRevTicket.CutToClipboard();
            }
        }

        void IClipboard.Copy()
        {
            if(AXRevTicket.GetSelection().Length > 0)
            {
                AXRevTicket.CopyToClipboard();
            }
        }

        void IClipboard.Paste()
        {
            IDataObject iData = Clipboard.GetDataObject();
            // Paste proceeds only when the clipboard holds text; CanPaste uses the same check.
            if((iData != null) && iData.GetDataPresent(DataFormats.Text))
            {
                AXRevTicket.PasteFromClipboard();
            }
        }

        void IClipboard.Undo()
        {
            if (AXRevTicket.GetSavedFormat().Length > 0)
            {
                AXRevTicket.UndoClipboardAction();
            }
        }

        bool IClipboard.CanCut 
        {
            get
            {
                return(AXRevTicket.GetSelection().Length > 0);
            }
        }

        bool IClipboard.CanCopy 
        {
            get
            {
                return(AXRevTicket.GetSelection().Length > 0);
            }
        }

        bool IClipboard.CanPaste 
        {
            get
            {
                IDataObject iData = Clipboard.GetDataObject();
                return((iData != null) && iData.GetDataPresent(DataFormats.Text));
            }
        }

        bool IClipboard.CanUndo 
        {
            get
            {
                return(AXRevTicket.GetSavedFormat().Length > 0);
            }
        }

        private void LoadLists()
        {
            lvwTktType.FullRowSelect = true;
            lvwTktType.HideSelection = false;
            lvwTktType.SmallImageList = imageList1;

            lvwTktType.BeginUpdate();
            lvwTktType.Items.Clear();
            foreach(Ticket currentTicket in m_tickets)
            {
                // Null entries and Audit tickets are left out. Tag keeps the Ticket so a selection
                // can recover it.
                if((currentTicket != null) && (currentTicket.TicketType != TicketType.Audit))
                {
                    var newItem = new ListViewItem {Text = currentTicket.Name, ImageIndex = 0, Tag = currentTicket};
                    lvwTktType.Items.Add(newItem);
                }
            }
            lvwTktType.EndUpdate();
        }

        private void LoadData()
        {
			m_isLoading = true;

            try
            {
                // Any exception from the conversions or from ChangeFormat is caught here.
                // m_isLoading is reset whichever way the call ends.
                AXRevTicket.ChangeFormat(Convert.ToInt16(m_currentTicket.TicketType, CultureInfo.CurrentCulture),
                                         Convert.ToInt16(m_currentTicket.TicketWidth, CultureInfo.CurrentCulture),
                                         Convert.ToInt16(m_currentTicket.TicketHeight, CultureInfo.CurrentCulture),
                                         m_currentTicket.Format);
            }
            catch
            {
            }
            m_isLoading = false;
        }

        private void SetColors()
        {
            // Ticket editing grid colors
            int gridColor = System.Drawing.ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketGridColorVal));
            int backColor = System.Drawing.ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketBackColorVal));
            int fieldColor = System.Drawing.ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketFieldColorVal));
            int textColor = System.Drawing.ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketTextColorVal));
            int fieldTextColor = System.Drawing.ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketFieldTextColorVal));
            AXRevTicket.SetTicketGridColor((uint)gridColor);
            AXRevTicket.SetTicketBackColor((uint)backColor);
            AXRevTicket.SetTicketFieldColor((uint)fieldColor);
            AXRevTicket.SetTicketTextColor((uint)textColor);
            AXRevTicket.SetTicketFieldTextColor((uint)fieldTextColor);
        }

        private static bool DownloadScreenErrHandler(string command)
        {
            return true;
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            SetColors();
        }

        private void TicketEditorControl_Load(object sender, EventArgs e)
        {
            // The list is skipped if it is hidden, as it is in the text view.
            if (m_initialLoad && lvwTktType.Visible)
            {
                lvwTktType.Focus();
            }
            m_initialLoad = false;
        }

        private void AXRevTicket_PrtCodeButtonPress(object sender, EventArgs e)
        {
            // The ticket's Printer value indexes the model table. The dialog then offers the code
            // set for that model's name.
            PrinterModel printerData = (PrinterModel)m_tickets.Printers.PrinterModels[m_currentTicket.Printer];
            using (PrintCtlCodesForm dialogForm = new PrintCtlCodesForm(m_tickets.Printers.GetPrinterInfo(printerData.ModelName)))
            {
                string controlCodes = string.Empty;
                if (dialogForm.ShowDialog(this) == DialogResult.OK)
                {
                    controlCodes = dialogForm.ControlCodes;
                    
                    //format for ctlcodes method - will contain ‘<‘ and ‘>’ 
                    //around each code & separated by > < 
                    if (controlCodes.Length > 0)
                    {
                        // Codes come back comma-separated. For example, "A,B" becomes "<A><B>",
                        // and an empty result is passed through unchanged.
                        string cc = controlCodes.Replace(",", "><");
                        cc = "<" + cc + ">";
                        AXRevTicket.InsertPrintCodes(cc);
                    }
                    else
                    {
                        AXRevTicket.InsertPrintCodes(controlCodes);
                    }
                }
                else // clear out any control codes entered
                {
                    AXRevTicket.InsertPrintCodes(controlCodes);
                }
            }
        }

        private void AXRevTicket_CoordDisplay(object sender, _DRvTicketEvents_CoordDisplayEvent e)
        {
            if (m_statusInterface != null)
            {
                // For example, "Row: 3  Col: 7".
                string statusMsg = "Row: " + e.nRow.ToString() + "  Col: " + e.nColumn.ToString();
                m_statusInterface.UpdateStatusText(statusMsg);
            }
        }

        private void lvwTktType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting also raises this event with nothing selected. Returning early keeps the
            // current ticket loaded.
            if(lvwTktType.SelectedItems.Count == 0)
            {
                return;
            }

            m_currentTicket = (Ticket)lvwTktType.SelectedItems[0].Tag;
            LoadData();
        }

        private void AXRevTicket_Enter(object sender, EventArgs e)
        {
            // The control shows its cursor only while it has focus; Leave hides it again.
            AXRevTicket.ShowCursor(1);
        }

        private void AXRevTicket_Leave(object sender, EventArgs e)
        {
            AXRevTicket.ShowCursor(0);
        }

        private void AXRevTicket_SignalUpdate(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                // Each edit is stored in the ticket at once, so printing and sending use the
                // latest format without a separate save step.
                m_currentTicket.Format = AXRevTicket.GetFormatString();
            }
        }

        private void AXRevTicket_TicketTruncated(object sender, _DRvTicketEvents_TicketTruncatedEvent e)
        {
            MessageBox.Show(Properties.Resources.TicketEditorControl_AXRevTicket_TicketTruncated_Ticket_format_too_long___truncated_extra_characters);
        }

        private void AXRevTicket_GetHeader(object sender, _DRvTicketEvents_GetHeaderEvent e)
        {
            // The control asks for a header's format while editing. Header number 1 gets Header1's
            // format, and any other number gets Header2's.
            e.sHeaderFmt = e.iHeaderNbr == 1 ? 
                m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header1)).Format : 
                m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header2)).Format;
        }
    }
}
