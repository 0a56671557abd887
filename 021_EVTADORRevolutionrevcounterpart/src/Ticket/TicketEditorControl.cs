/*
 * Lets the user edit the layout of an indicator's tickets through the RvTicket ActiveX editor,
 * beside a name-sorted list of those tickets. Picking a list entry makes it the current ticket and
 * pushes its type, size and format string into the ActiveX. Edits come back through SignalUpdate
 * and are written into that ticket's Format, except while LoadData is running. Colors come from
 * AppSettings and are re-applied whenever the settings change. The control also offers a text
 * view, printing, clipboard commands and transfer to and from the indicator, each passed on to the
 * ticket collection or the ActiveX. TicketEnumerator walks a Ticket array one item at a time.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revcounterpart.Ticket
{
    //========================================================================
    /// <summary>
    /// Ticket Editor example
    /// </summary>
    public class TicketEditorControl : System.Windows.Forms.UserControl, IChildView, IChildPrint, IClipboard, IChildSync
    {
        #region Windows Form && Members Definitions
        internal System.Windows.Forms.Panel Panel1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.ListView lvwTktType;
        internal System.Windows.Forms.Splitter splVsplitter;
        internal System.Windows.Forms.Panel Panel3;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Hosts the ticket drawing surface; most of the editing state lives inside this ActiveX,
        /// and the class only moves format strings in and out of it.
        /// </summary>
        internal AxRVTICKETLib.AxRvTicket AXRevTicket;
        private System.ComponentModel.IContainer components;

        /// <summary>Configuration settings for this application.</summary>
        private EVTADOR.Revolution.Library.AppSettings m_Settings = null;
        /// <summary>
        /// True only while LoadData runs ChangeFormat, so that any SignalUpdate raised during that
        /// call is ignored and not copied back into the ticket.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Null while the graphics view is shown; SetView creates it for the text view and disposes
        /// it on return, and SetView uses its null state to tell which view is active.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_rtfTextView = null;
        /// <summary>For updating status text in main window.</summary>
        private IChildStatus m_StatusInterface = null;

        /// <summary>Holds data for the Indicator we're working with.</summary>
        Indicator m_indicator = null;
        /// <summary>The currently active drawing object (Ticket) .</summary>
        Ticket m_currentTicket = null;
        /// <summary>Collection of Ticket objects.</summary>
        TicketCollection m_tickets = null;
        /// <summary>This is set to false after the initial Form_Load event has finished.</summary>
        private bool m_initialLoad = true;
        #endregion

        //---------------------------------------------------------------------
        #region Form Events (Form_Load) and Initialization

        /// <summary>Initial loader.</summary>
        public TicketEditorControl(Indicator indicator, IChildStatus statusInterface)
        {
            // This must run first, because SettingsChanged below already uses lblTitle and
            // AXRevTicket.
            InitializeComponent();
            
            // monitor our settings for changes
            m_Settings = EVTADOR.Revolution.Library.AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler( SettingsChanged );
            // Calling the handler once by hand applies the current tile image and colors now,
            // instead of waiting for the first settings change.
            SettingsChanged( null, new System.EventArgs() );

            m_StatusInterface = statusInterface;

            // Save the indicator object in a private member
            m_indicator = indicator;
            // The list, printing and the sync calls all work on this collection.
            m_tickets = m_indicator.Tickets;

            // Set the indicator models.  There is no difference between the models however
            AXRevTicket.IndicatorModel((short)m_indicator.ModelNumber);
            // The ActiveX's own clipboard keys are switched off; cut, copy, paste and undo reach
            // it through the IClipboard members below.
            AXRevTicket.EnableClipboardKeys(false);
            
            //Load the lookup lists
            LoadLists();

            // The list is sorted ascending, so item 0 is the alphabetically first ticket, not the
            // first in the collection. When SelectedIndexChanged fires for this selection, its
            // handler sets m_currentTicket and loads it; with an empty list m_currentTicket stays
            // null.
            if (lvwTktType.Items.Count > 0) 
            {
                // make sure we have at least one item selected
                lvwTktType.Items[0].Selected=true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // A newly built delegate for the same method and target compares equal, so this
                // removes the handler added in the constructor.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler( SettingsChanged );
                // Clears the row and column text that CoordDisplay left in the main window's
                // status line.
                m_StatusInterface.UpdateStatusText("");
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Panel1 is added last, so it docks first across the top, and Panel2 fills the rest.
        /// Inside Panel2 the list docks left first, then the splitter, and Panel3 with the ActiveX
        /// fills what is left. The ActiveX and list events are wired here.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TicketEditorControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.AXRevTicket = new AxRVTICKETLib.AxRvTicket();
            this.splVsplitter = new System.Windows.Forms.Splitter();
            this.lvwTktType = new System.Windows.Forms.ListView();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AXRevTicket)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(504, 36);
            this.Panel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Ticket Editor";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.Panel3);
            this.Panel2.Controls.Add(this.splVsplitter);
            this.Panel2.Controls.Add(this.lvwTktType);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.DockPadding.All = ((System.Byte)(4));
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(504, 440);
            this.Panel2.TabIndex = 2;
            // 
            // Panel3
            // 
            this.Panel3.AutoScroll = true;
            this.Panel3.Controls.Add(this.AXRevTicket);
            this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel3.Location = new System.Drawing.Point(134, 4);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(362, 428);
            this.Panel3.TabIndex = 2;
            // 
            // AXRevTicket
            // 
            this.AXRevTicket.ContainingControl = this;
            this.AXRevTicket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AXRevTicket.Enabled = true;
            this.AXRevTicket.Location = new System.Drawing.Point(0, 0);
            this.AXRevTicket.Name = "AXRevTicket";
            this.AXRevTicket.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("AXRevTicket.OcxState")));
            this.AXRevTicket.Size = new System.Drawing.Size(362, 428);
            this.AXRevTicket.TabIndex = 1;
            this.AXRevTicket.GetHeader += new AxRVTICKETLib._DRvTicketEvents_GetHeaderEventHandler(this.AXRevTicket_GetHeader);
            this.AXRevTicket.PrtCodeButtonPress += new System.EventHandler(this.AXRevTicket_PrtCodeButtonPress);
            this.AXRevTicket.SignalUpdate += new System.EventHandler(this.AXRevTicket_SignalUpdate);
            this.AXRevTicket.Enter += new System.EventHandler(this.AXRevTicket_Enter);
            this.AXRevTicket.CoordDisplay += new AxRVTICKETLib._DRvTicketEvents_CoordDisplayEventHandler(this.AXRevTicket_CoordDisplay);
            this.AXRevTicket.Leave += new System.EventHandler(this.AXRevTicket_Leave);
            this.AXRevTicket.TicketTruncated += new AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEventHandler(this.AXRevTicket_TicketTruncated);
            // 
            // splVsplitter
            // 
            this.splVsplitter.Location = new System.Drawing.Point(128, 4);
            this.splVsplitter.Name = "splVsplitter";
            this.splVsplitter.Size = new System.Drawing.Size(6, 428);
            this.splVsplitter.TabIndex = 1;
            this.splVsplitter.TabStop = false;
            // 
            // lvwTktType
            // 
            this.lvwTktType.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwTktType.Location = new System.Drawing.Point(4, 4);
            this.lvwTktType.Name = "lvwTktType";
            this.lvwTktType.Size = new System.Drawing.Size(124, 428);
            this.lvwTktType.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwTktType.TabIndex = 0;
            this.lvwTktType.View = System.Windows.Forms.View.List;
            this.lvwTktType.SelectedIndexChanged += new System.EventHandler(this.lvwTktType_SelectedIndexChanged);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TicketEditorControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "TicketEditorControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Load += new System.EventHandler(this.TicketEditorControl_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AXRevTicket)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        //---------------------------------------------------------------------
        /// <summary>Setup the list of Ticket Types to edit.</summary>
        private void LoadLists()
        {
            lvwTktType.FullRowSelect = true;
            // With HideSelection off, the chosen ticket stays highlighted while focus is in the
            // ActiveX.
            lvwTktType.HideSelection = false;
            lvwTktType.SmallImageList = this.imageList1;

            // BeginUpdate and EndUpdate stop the list from repainting while it is cleared and
            // rebuilt.
            lvwTktType.BeginUpdate();
            lvwTktType.Items.Clear();
            foreach (Ticket pTicket in m_tickets)
            {
                // Null entries and Audit tickets never get a list item, so they cannot be chosen
                // for editing here.
                if ((null != pTicket) && (pTicket.TicketType != TicketType.Audit))
                {
                    System.Windows.Forms.ListViewItem oItem = new System.Windows.Forms.ListViewItem();
                    oItem.Text = pTicket.Name;
                    oItem.ImageIndex = 0;
                    // Storing the Ticket in Tag lets the selection handler get it back without a
                    // lookup by name.
                    oItem.Tag = pTicket;
                    lvwTktType.Items.Add(oItem);
                }
            }
            lvwTktType.EndUpdate();
        }
        //---------------------------------------------------------------------
        /// <summary>Sets values onto the active ActiveX Drawing Object.</summary>
        private void LoadData()
        {
            m_isLoading = true;
            // Requires m_currentTicket to be set. Type, width and height are narrowed to short for
            // the ActiveX call.
            AXRevTicket.ChangeFormat((short)m_currentTicket.TicketType, (short)m_currentTicket.TicketWidth, (short)m_currentTicket.TicketHeight, m_currentTicket.Format);
            m_isLoading = false;
        }
        //---------------------------------------------------------------------
        /// <summary>Sets colors onto the active ActiveX Drawing Object.</summary>
        private void SetColors()
        {
            // Settings hold colors as ARGB integers. ToOle turns them into the OLE BGR layout the
            // ActiveX takes and drops alpha; for example, opaque red (ARGB 0xFFFF0000) becomes
            // 0x000000FF, or 255.
            Color clrGridLines		= Color.FromArgb(m_Settings.TicketGridColorVal);
            Color clrTicketBackColor	= Color.FromArgb(m_Settings.TicketBackColorVal);
            Color clrFieldColor		= Color.FromArgb(m_Settings.TicketFieldColorVal);
            Color clrFieldTextColor	= Color.FromArgb(m_Settings.TicketFieldTextColorVal);
            Color clrTicketTextColor	= Color.FromArgb(m_Settings.TicketTextColorVal);
            int lGridLines			= System.Drawing.ColorTranslator.ToOle(clrGridLines);
            int lTicketBackColor		= System.Drawing.ColorTranslator.ToOle(clrTicketBackColor);
            int lFieldColor			= System.Drawing.ColorTranslator.ToOle(clrFieldColor);
            int lTicketTextColor		= System.Drawing.ColorTranslator.ToOle(clrTicketTextColor);
            int lFieldTextColor		= System.Drawing.ColorTranslator.ToOle(clrFieldTextColor);

            AXRevTicket.SetTicketGridColor((UInt32)lGridLines);
            AXRevTicket.SetTicketBackColor((UInt32)lTicketBackColor);
            AXRevTicket.SetTicketFieldColor((UInt32)lFieldColor);
            AXRevTicket.SetTicketTextColor((UInt32)lTicketTextColor);
            AXRevTicket.SetTicketFieldTextColor((UInt32)lFieldTextColor);
        }


        //---------------------------------------------------------------------
        private bool DownloadScreenErrHandler(string Command)
        {
            // Returns true for every command; it is handed to the ticket collection as the
            // download error callback in IChildSync.SendToIndicator.
            return true;
        }
        //---------------------------------------------------------------------
        /// <summary>Called when the AppSettings object notifies us of a change.</summary>
        private void SettingsChanged(object sender, System.EventArgs e)
        {
            // On every settings change, the title tiling is refreshed and all five ticket colors
            // are sent to the ActiveX again.
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
            
            SetColors();
        }


        //---------------------------------------------------------------------
        /// <summary>Called when the Form is loaded.</summary>
        private void TicketEditorControl_Load(object sender, EventArgs e)
        {
            if (m_initialLoad)
            {
                // The list is hidden in text view, and focusing a hidden control would not show
                // the focus cue.
                if (this.lvwTktType.Visible) 
                {
                    // make sure the listview has focus on initial load, otherwise,
                    // show focus won't appear until the user clicks somewhere
                    // we make sure the listview is visible as it may not be when the
                    // view is in text mode
                    this.lvwTktType.Focus();
                }
            }
            // Cleared after every Load, so any later Load event skips the focus step.
            m_initialLoad = false;
        }
        #endregion

        #region Drawing Object Events
        //---------------------------------------------------------------------
        /// <summary>Handler for the control code button.</summary>
        private void AXRevTicket_PrtCodeButtonPress(object sender, System.EventArgs e)
        {
            // get a copy of the printer model saved for this label
            PrinterModel pmodel = m_tickets.Printers.PrinterModels[ m_currentTicket.Printer ];
            // The printer model is taken from the current ticket's Printer entry, and its model
            // name then selects the printer info the dialog offers. The using block disposes the
            // dialog once it closes.
            using ( PrintCtlCodesForm opcc = new PrintCtlCodesForm( m_tickets.Printers.GetPrinterInfo( pmodel.ModelName ) ) )
            {
                // Stays empty when the dialog is cancelled or returns no codes; in both cases
                // InsertPrintCodes receives an empty string.
                string ControlCodes = "";
                
                // ...and a control code form, and show it
                if (opcc.ShowDialog(this) == DialogResult.OK)
                {
                    // Get the control codes selected
                    ControlCodes = opcc.ControlCodes;
                    if (ControlCodes.Length > 0)
                    {
                        //this is a list of control codes
                        char[] SeparatingChars = { ',' };
                        // The codes come as comma-separated decimal numbers, and each becomes one
                        // character; for example, "65,66" splits into "65" and "66" and is
                        // inserted as "AB". Surrounding spaces parse, but an empty or non-numeric
                        // piece such as in "65,,66" makes Convert.ToInt32 throw FormatException.
                        string[] words = ControlCodes.Split( SeparatingChars, ControlCodes.Length);
                        String OutString = "";
                        System.Text.StringBuilder sb = new StringBuilder();
                        for (int I = 0; I < words.GetLength(0); I++)
                        {
                            char C = Convert.ToChar(Convert.ToInt32(words[I]));
                            sb.Append(C);
                        }
                        OutString = sb.ToString();
                        AXRevTicket.InsertPrintCodes(OutString);
                    }
                    else
                        AXRevTicket.InsertPrintCodes(ControlCodes);
                }
                else
                {
                    AXRevTicket.InsertPrintCodes(ControlCodes);
                }
            }
        }
        //---------------------------------------------------------------------
        /// <summary>Handler for CoordDisplay event.</summary>
        private void AXRevTicket_CoordDisplay(object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e)
        {
            if (m_StatusInterface != null)
            {
                // Builds text such as "Row: 3  Col: 12" from the caret position the ActiveX
                // reports.
                string sRC = "Row: " + e.nRow.ToString() + "  Col: " + e.nColumn.ToString();
                m_StatusInterface.UpdateStatusText( sRC );
            }
        }

        private void lvwTktType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the old item is deselected and nothing is selected yet;
            // returning then keeps the previous ticket current.
            if (lvwTktType.SelectedItems.Count == 0)
                return;
            
            // Get the Ticket of this item
            m_currentTicket = (Ticket)lvwTktType.SelectedItems[0].Tag;

            //Put the data into the Active Ticket. 
            LoadData();
        }

        private void AXRevTicket_Enter(object sender, EventArgs e)
        {
            // Shows the editor caret only while the ActiveX has focus; Leave hides it again.
            AXRevTicket.ShowCursor(1);
        }

        private void AXRevTicket_Leave(object sender, EventArgs e)
        {
            AXRevTicket.ShowCursor(0);
        }

        private void AXRevTicket_SignalUpdate(object sender, EventArgs e)
        {
            // Outside LoadData, every change copies the whole format string from the ActiveX into
            // the current ticket, so the collection keeps the latest edit for printing and
            // sending.
            if (m_isLoading)
                return;

            // if it's been edited locally, set it as such
            m_currentTicket.Format = AXRevTicket.GetFormatString();
        }

        private void AXRevTicket_TicketTruncated(object sender, AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEvent e)
        {
            MessageBox.Show( "Ticket format too long - truncated extra characters" );
        }

        private void AXRevTicket_GetHeader(object sender, AxRVTICKETLib._DRvTicketEvents_GetHeaderEvent e)
        {
            // Header number 1 gets the Header1 ticket's format, and any other number gets
            // Header2's. Both are looked up in the collection by the name linked to their type.
            if (1 == e.iHeaderNbr)
                e.sHeaderFmt = m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header1)).Format;
            else
                e.sHeaderFmt = m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header2)).Format;
        }
        #endregion

        #region IChildView methods
        /// <summary>
        /// Both branches check m_rtfTextView first, so asking again for the view already shown does
        /// nothing. Any value other than ControllerGraphics is treated as the text view.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that hiding, removing and adding controls is laid out once,
            // by ResumeLayout(true) at the end.
            this.SuspendLayout();
            if ( newView == ChildViewType.ControllerGraphics )
            {
                if ( this.m_rtfTextView != null )
                {
                    this.m_rtfTextView.Visible = false;
                    // The text box is taken out of Panel2 before it is disposed, then the list,
                    // splitter and editor panel are shown again.
                    this.Panel2.Controls.Remove( this.m_rtfTextView );
                    this.m_rtfTextView.Dispose();
                    this.m_rtfTextView = null;
                    Panel3.Visible = true;
                    splVsplitter.Visible = true;
                    lvwTktType.Visible = true;
                }
            }
            else // (newView == ChildViewType.TextEditor)
            {
                if ( this.m_rtfTextView == null )
                {
                    this.Panel3.Visible = false;
                    this.splVsplitter.Visible = false;
                    // Hiding the list here is why TicketEditorControl_Load checks Visible before
                    // it sets focus.
                    this.lvwTktType.Visible = false;

                    m_rtfTextView = new System.Windows.Forms.RichTextBox();
                    m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
                    m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    // add the control to display and edit text
                    this.Panel2.Controls.Add( m_rtfTextView );
                    string sListData = "";
                    // The text is rebuilt from the ticket collection each time the text view is
                    // created, so it reflects the formats as they are at the moment of switching.
                    sListData = m_tickets.GetTextViewData();
                    this.m_rtfTextView.Text = sListData;
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout( true );
        }
        #endregion

        #region IChild print methods
        /// <summary>Gathers the data from the indicator to print.</summary>
        /// <param name="pc">Callback for retrieving font files.</param>
        /// <returns>Tab page list of Ticket data.</returns>
        string IChildPrint.GetPrintData( IPrintController pc )
        {
            return m_tickets.GetPrintData( pc );
        }
        #endregion

        #region IChildSync Members
        //---------------------------------------------------------------------
        /// <summary>Writes data back to indicator.</summary>
        /// <param name="indicatorComm">For communicating with the Indicator.</param>
        bool IChildSync.SendToIndicator ( IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback eh = new DownloadErrorHandlerCallback( DownloadScreenErrHandler );
            // Sends every ticket in the collection, not just the current one, and returns the
            // collection's result.
            return m_tickets.SendToIndicator( indicatorComm, eh );
        }
        //---------------------------------------------------------------------
        /// <summary>Loads data from indicator.</summary>
        /// <param name="indicatorComm">For communicating with the Indicator.</param>
        bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
        {
            // Only the current ticket is read from the indicator. On success LoadData pushes the
            // new format into the ActiveX, and m_isLoading stops the resulting update from being
            // written back.
            bool retval = m_currentTicket.GetFromIndicator( indicatorComm, true );
            if ( retval )
            {
                LoadData();
            }
            return retval;
        }
        #endregion

        #region IClipboard Members
        //---------------------------------------------------------------------
        /// <summary>Cut editor selection.</summary>
        void IClipboard.Cut()
        {
            // Cut and Copy act only when the ActiveX reports a non-empty selection, the same test
            // used by CanCut and CanCopy.
            if ( AXRevTicket.GetSelection().Length > 0)
                AXRevTicket.CutToClipboard();
        }
        //---------------------------------------------------------------------
        /// <summary>Copy editor selection.</summary>
        void IClipboard.Copy()
        {
            if ( AXRevTicket.GetSelection().Length > 0)
                AXRevTicket.CopyToClipboard();
        }
        //---------------------------------------------------------------------
        /// <summary>Paste data.</summary>
        void IClipboard.Paste()
        {
            // Paste acts only when the clipboard holds text, matching CanPaste.
            if(Clipboard.ContainsText())
                AXRevTicket.PasteFromClipboard();
        }
        //---------------------------------------------------------------------
        /// <summary>Undo the last action.</summary>
        void IClipboard.Undo()
        {
            // Undo is possible only when the ActiveX holds a non-empty saved format, the same test
            // used by CanUndo.
            if ( AXRevTicket.GetSavedFormat().Length > 0)
                AXRevTicket.UndoClipboardAction();
        }
        //---------------------------------------------------------------------
        /// <summary>Test if Cut is possible.</summary>
        bool IClipboard.CanCut
        {
            get {return (AXRevTicket.GetSelection().Length > 0);}
        }
        //---------------------------------------------------------------------
        /// <summary>Test if Copy is possible.</summary>
        bool IClipboard.CanCopy
        {
            get {return (AXRevTicket.GetSelection().Length > 0);}
        }
        //---------------------------------------------------------------------
        /// <summary>Test if Paste is possible.</summary>
        bool IClipboard.CanPaste
        {
            get{return Clipboard.ContainsText();}
        }
        //---------------------------------------------------------------------
        /// <summary>Test if Undo is possible.</summary>
        bool IClipboard.CanUndo
        {
            get {return (AXRevTicket.GetSavedFormat().Length > 0);}
        }
        #endregion
    }

    #region TicketEnumerator Class Definition

    /// <summary>
    /// Typed Enumerator for Ticket objects
    /// </summary>
    public class TicketEnumerator : System.Collections.IEnumerator
    {
        private Ticket[] m_array;
        /// <summary>
        /// Starts at -1, before the first item, and runs up to m_array.Length, one past the last
        /// item.
        /// </summary>
        private int Cursor;

        /// <summary>Initialize the enumerator with the array off objects</summary>
        /// <param name="ticketArray">Array of Tickets to enumerate</param>
        public TicketEnumerator( Ticket[] ticketArray)
        {
            this.m_array = ticketArray;
            Cursor = -1;
        }

        /// <summary>
        /// Reset the enumerator back to the top of the array
        /// </summary>
        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        /// <summary>
        /// Advance the enumerator to the next item
        /// </summary>
        /// <returns>True if not at the end of the array</returns>
        bool IEnumerator.MoveNext()
        {
            // The cursor never goes past Length, so calls after the end keep returning false. With
            // two items, the calls move it from -1 to 0 (true), 1 (true), then 2 (false), and it
            // stays at 2.
            if (Cursor < m_array.Length)
            {
                Cursor ++;
            }

            return (Cursor != m_array.Length);
        }

        /// <summary>
        /// Return the current item in the sequence
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                // Reading Current before the first MoveNext, or after MoveNext has returned false,
                // throws InvalidOperationException.
                if (Cursor < 0 || Cursor == m_array.Length)
                    throw new System.InvalidOperationException();

                return m_array[Cursor];
            }
        }

    }

    #endregion

}
