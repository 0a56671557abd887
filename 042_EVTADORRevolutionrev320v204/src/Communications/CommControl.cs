/*
 * Edits the serial communication settings held in a CommData object through a user control with
 * EDP port, printer port and general tabs. LoadData fills every list from the model's option
 * arrays and selects the stored values while m_isLoading silences the change handlers. After that,
 * each list or text box handler writes the user's choice straight back to the model. Numeric text
 * boxes are validated on every keystroke through ErrorProvider1 and revert to the model's value
 * when focus leaves them. The interface members let a host swap to a read-only text view, print,
 * sync with an indicator, reload defaults and route clipboard commands to the focused text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev320.v204.Communications
{
    /// <summary>
    /// Editor for the communication port settings.
    /// </summary>
    public partial class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region Private data
        /// <summary>
        /// The model being edited; every handler reads from or writes to it. It is supplied by the
        /// constructor and never replaced.
        /// </summary>
        private CommData m_commData;
        /// <summary>
        /// True only while LoadData repopulates the controls, so change events raised by those
        /// programmatic updates are not written back into m_commData.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Source of the title tile image; the SettingsChanged subscription made in the constructor
        /// is removed again in Dispose.
        /// </summary>
        private AppSettings m_settings;
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Text view created on demand by SetView and disposed when returning to the graphics view,
        /// so it is null whenever the tabs are shown.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_rtfTextView;
        internal System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel2;
        internal TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox lstEDPBaud;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstEDPBits;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListBox lstEDPTerm;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox txtEDPEOL;
        internal System.Windows.Forms.TextBox txtEDPAddress;
        internal System.Windows.Forms.TextBox txtPRNEOL;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.ListBox lstPRNTerm;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.ListBox lstPRNBits;
        internal System.Windows.Forms.Label label13;
        internal System.Windows.Forms.ListBox lstPRNBaud;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.ListBox lstPrintDest;
        internal System.Windows.Forms.Label label18;
        internal System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lstEDPPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListBox lstEDPEcho;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListBox lstPRNEcho;
        private System.Windows.Forms.ListBox lstPRNPort;
        private System.Windows.Forms.TextBox txtPRNAddress;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ListBox lstStream;
        internal System.Windows.Forms.TabPage prnPage;
        internal System.Windows.Forms.TabPage edpPage;
        internal System.Windows.Forms.TabPage generalPage;
        private ListBox edpResponseList;
        private Label label15;
        private ListBox prnResponseList;
        private Label label16;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first so lblTitle and the lists exist, and m_commData must
        /// be assigned before LoadData, which reads it throughout.
        /// </summary>
        public CommControl(CommData commData) : base()
        {
            //This call is required by the Windows UserControl Designer.
            InitializeComponent();
            //create an instance of the settings class, subscribe to change events and update our controls
            m_settings = AppSettings.Create();
            // Keeps the title tiling in step with later settings changes; the lines below apply
            // the current values once.
            m_settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            m_commData = commData;
            LoadData();
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Stores the chosen EDP response text; the loading guard stops LoadData's own selection
        /// from overwriting the model.
        /// </summary>
        private void edpResponseList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPResponse = edpResponseList.Text;
            }
        }
        /// <summary>
        /// Delegates printing to the model when it implements IChildPrint; otherwise the host gets
        /// an empty string from this view.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            IChildPrint iChildPrint = m_commData as IChildPrint;
            if (iChildPrint != null)
            {
                return iChildPrint.GetPrintData(pc);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads settings from the indicator into the model and returns the model's success flag.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool rtn = m_commData.GetFromIndicator(indicatorComm);
            // Reload runs even when the read reports failure, so the controls always show whatever
            // the model holds afterwards.
            LoadData();
            return rtn;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The lambda returns true for every command passed to it, so this view applies no
            // filtering of its own.
            return m_commData.SendToIndicator(indicatorComm, command => true);
        }
        /// <summary>
        /// ControllerGraphics shows the tabbed editor; any other view hides the tabs and shows a
        /// plain text rendering of the model instead.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                // Disposing the text view and nulling the field lets the next non-graphics request
                // rebuild it with fresh text.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // Built only once per switch away from graphics; while the text view exists,
                // further calls keep the text captured at creation even if the model has changed
                // since.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    this.Panel2.Controls.Add(m_rtfTextView);
                    string textData = m_commData.GetTextViewData();
                    m_rtfTextView.Text = textData;
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            // Passing true lays out the swapped controls immediately.
            this.ResumeLayout(true);
        }

        void IClipboard.Copy()
        {
            // Only text boxes support the clipboard actions; a focused list box, or no focus,
            // makes this a no-op. RichTextBox also derives from TextBoxBase, so the text view
            // takes part when it has focus.
            TextBoxBase currentTextBox = this.ActiveControl as TextBoxBase;
            if (currentTextBox != null)
            {
                // Copying with nothing selected is skipped.
                if (currentTextBox.SelectionLength > 0)
                {
                    currentTextBox.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            TextBoxBase currentTextBox = this.ActiveControl as TextBoxBase;
            if (currentTextBox != null)
            {
                if (currentTextBox.SelectionLength > 0)
                {
                    currentTextBox.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            // Paste runs only when the clipboard holds text; with any other format the focused box
            // is left untouched.
            if (Clipboard.ContainsText())
            {
                TextBoxBase currentTextBox = this.ActiveControl as TextBoxBase;
                if (currentTextBox != null)
                {
                    currentTextBox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            // Undo only when the focused text box has something to undo.
            TextBoxBase currentTextBox = this.ActiveControl as TextBoxBase;
            if (currentTextBox != null)
            {
                if (currentTextBox.CanUndo)
                {
                    currentTextBox.Undo();
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// For each list, the items are cleared and then refilled with the model's human-readable
        /// options. The entry matching the stored value is then selected with FindStringExact,
        /// which compares case-insensitively and returns -1 when nothing matches, leaving that list
        /// with no selection. Clearing first keeps repeated calls from duplicating items.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;
            lstEDPBaud.Items.Clear();
            lstEDPBaud.Items.AddRange(m_commData.BaudRates.HumanReadableArray);
            lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_commData.EDPBaud);


            lstEDPBits.Items.Clear();
            lstEDPBits.Items.AddRange(m_commData.BitSettings.HumanReadableArray);
            lstEDPBits.SelectedIndex = lstEDPBits.FindStringExact(m_commData.EDPBits);

            lstEDPTerm.Items.Clear();
            lstEDPTerm.Items.AddRange(m_commData.Terminators.HumanReadableArray);
            lstEDPTerm.SelectedIndex = lstEDPTerm.FindStringExact(m_commData.EDPTerminator);

            // Numbers are formatted in the current culture, the same culture the TextChanged
            // handlers use to parse them back.
            txtEDPEOL.Text = m_commData.EDPEolDelay.ToString(CultureInfo.CurrentCulture);
            txtEDPAddress.Text = m_commData.EDPAddress.ToString(CultureInfo.CurrentCulture);

            lstEDPPort.Items.Clear();
            lstEDPPort.Items.AddRange(m_commData.Ports.HumanReadableArray);
            lstEDPPort.SelectedIndex = lstEDPPort.FindStringExact(m_commData.EDPPort);

            lstEDPEcho.Items.Clear();
            lstEDPEcho.Items.AddRange(m_commData.Echos.HumanReadableArray);
            lstEDPEcho.SelectedIndex = lstEDPEcho.FindStringExact(m_commData.EDPEcho);

            edpResponseList.Items.Clear();
            edpResponseList.Items.AddRange(m_commData.EDPResponseList.HumanReadableArray);
            edpResponseList.SelectedIndex = edpResponseList.FindStringExact(m_commData.EDPResponse);

            lstPRNBaud.Items.Clear();
            // The printer page uses the same option sets as the EDP page, but each port keeps its
            // own selection in the model.
            lstPRNBaud.Items.AddRange(m_commData.BaudRates.HumanReadableArray);
            lstPRNBaud.SelectedIndex = lstPRNBaud.FindStringExact(m_commData.PRNBaud);

            lstPRNBits.Items.Clear();
            lstPRNBits.Items.AddRange(m_commData.BitSettings.HumanReadableArray);
            lstPRNBits.SelectedIndex = lstPRNBits.FindStringExact(m_commData.PRNBits);

            lstPRNTerm.Items.Clear();
            lstPRNTerm.Items.AddRange(m_commData.Terminators.HumanReadableArray);
            lstPRNTerm.SelectedIndex = lstPRNTerm.FindStringExact(m_commData.PRNTerminator);

            txtPRNEOL.Text = m_commData.PRNEolDelay.ToString(CultureInfo.CurrentCulture);
            txtPRNAddress.Text = m_commData.PRNAddress.ToString(CultureInfo.CurrentCulture);

            lstPRNPort.Items.Clear();
            lstPRNPort.Items.AddRange(m_commData.Ports.HumanReadableArray);
            lstPRNPort.SelectedIndex = lstPRNPort.FindStringExact(m_commData.PRNPort);

            lstPRNEcho.Items.Clear();
            lstPRNEcho.Items.AddRange(m_commData.Echos.HumanReadableArray);
            lstPRNEcho.SelectedIndex = lstPRNEcho.FindStringExact(m_commData.PRNEcho);

            prnResponseList.Items.Clear();
            prnResponseList.Items.AddRange(m_commData.PRNResponseList.HumanReadableArray);
            prnResponseList.SelectedIndex = prnResponseList.FindStringExact(m_commData.PRNResponse);

            lstPrintDest.Items.Clear();
            lstPrintDest.Items.AddRange(m_commData.PrintDestinations.HumanReadableArray);
            lstPrintDest.SelectedIndex = lstPrintDest.FindStringExact(m_commData.PrintDestination);

            lstStream.Items.Clear();
            lstStream.Items.AddRange(m_commData.Streams.HumanReadableArray);
            lstStream.SelectedIndex = lstStream.FindStringExact(m_commData.Stream);

            // Cleared only at the end, so every handler fired by the assignments above sees that
            // loading is still in progress.
            m_isLoading = false;
        }

        /// <summary>
        /// Each list handler copies the selected item's display text, not its index, into the
        /// matching model property.
        /// </summary>
        private void lstEDPBaud_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPBaud = lstEDPBaud.Text;
            }
        }

        private void lstEDPBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPBits = lstEDPBits.Text;
            }
        }

        private void lstEDPEcho_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPEcho = lstEDPEcho.Text;
            }
        }

        private void lstEDPPort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPPort = lstEDPPort.Text;
            }
        }

        private void lstEDPTerm_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPTerminator = lstEDPTerm.Text;
            }
        }

        private void lstPrintDest_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PrintDestination = lstPrintDest.Text;
            }
        }

        private void lstPRNBaud_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNBaud = lstPRNBaud.Text;
            }
        }

        private void lstPRNBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNBits = lstPRNBits.Text;
            }
        }

        private void lstPRNEcho_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNEcho = lstPRNEcho.Text;
            }
        }

        private void lstPRNPort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNPort = lstPRNPort.Text;
            }
        }

        private void lstPRNTerm_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNTerminator = lstPRNTerm.Text;
            }
        }

        private void lstStream_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.Stream = lstStream.Text;
            }
        }
        /// <summary>
        /// Reapplies the tile image and index so the title follows the new settings.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Rewriting the text from the model discards any entry the model did not accept. The
        /// TextChanged event this raises parses the model's own value, stores it again and clears
        /// the error icon.
        /// </summary>
        private void txtEDPAddress_Leave(object sender, System.EventArgs e)
        {
            txtEDPAddress.Text = m_commData.EDPAddress.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Validates on every keystroke. Text that parses as an integer in the current culture,
        /// with an optional sign and surrounding white space, is stored. Anything else, including
        /// empty text or "12a", shows the error and leaves the model as it was.
        /// </summary>
        private void txtEDPAddress_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                int tempInt;
                if (int.TryParse(txtEDPAddress.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out tempInt))
                {
                    try
                    {
                        // The model's setter may reject the value by throwing
                        // ArgumentOutOfRangeException, which is reported with the same message as
                        // a parse failure.
                        m_commData.EDPAddress = tempInt;
                        // An empty message clears the error icon for this box.
                        ErrorProvider1.SetError(txtEDPAddress, "");
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        ErrorProvider1.SetError(txtEDPAddress, "Value out of range");
                    }
                }
                else
                {
                    ErrorProvider1.SetError(txtEDPAddress, "Value out of range");
                }
            }
        }

        private void txtEDPEOL_Leave(object sender, System.EventArgs e)
        {
            txtEDPEOL.Text = m_commData.EDPEolDelay.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// NumberStyles.Float accepts a sign, a decimal point and an exponent, but not group
        /// separators. Where "." is the decimal separator, "2.5" and "1e1" parse, while "1,000"
        /// fails. Where "," is the decimal separator, "2,5" parses as 2.5.
        /// </summary>
        private void txtEDPEOL_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                // TryParse does not throw for bad text, so this catch effectively handles only the
                // model's setter rejecting the value.
                try
                {
                    double tempDouble;
                    if (double.TryParse(txtEDPEOL.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out tempDouble))
                    {
                        m_commData.EDPEolDelay = tempDouble;
                        ErrorProvider1.SetError(txtEDPEOL, "");
                    }
                    else
                    {
                        ErrorProvider1.SetError(txtEDPEOL, "Value out of range");
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(txtEDPEOL, "Value out of range");
                    return;
                }
            }
        }

        private void txtPRNAddress_Leave(object sender, System.EventArgs e)
        {
            txtPRNAddress.Text = m_commData.PRNAddress.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Printer counterpart of the EDP address handler, with the same parsing and error rules.
        /// </summary>
        private void txtPRNAddress_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    int tempInt;
                    if (int.TryParse(txtPRNAddress.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out tempInt))
                    {
                        m_commData.PRNAddress = tempInt;
                        ErrorProvider1.SetError(txtPRNAddress, "");
                    }
                    else
                    {
                        ErrorProvider1.SetError(txtPRNAddress, "Value out of range");
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(txtPRNAddress, "Value out of range");
                    return;
                }
            }
        }

        private void txtPRNEOL_Leave(object sender, System.EventArgs e)
        {
            txtPRNEOL.Text = m_commData.PRNEolDelay.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Printer counterpart of the EDP end-of-line delay handler, with the same parsing and
        /// error rules.
        /// </summary>
        private void txtPRNEOL_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    double tempDouble;
                    if (double.TryParse(txtPRNEOL.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out tempDouble))
                    {
                        m_commData.PRNEolDelay = tempDouble;
                        ErrorProvider1.SetError(txtPRNEOL, "");
                    }
                    else
                    {
                        ErrorProvider1.SetError(txtPRNEOL, "Value out of range");
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(txtPRNEOL, "Value out of range");
                    return;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The model resets first, then LoadData refreshes every control from the restored values
        /// while the change handlers stay silent.
        /// </summary>
        public void ReloadDefaults()
        {
            m_commData.ReloadDefaults();
            LoadData();
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// True only when a text box has focus and has selected text, matching the condition Copy
        /// checks before acting.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase currentTextBox = this.ActiveControl as TextBoxBase;
                if (currentTextBox == null)
                {
                    return false;
                }
                else
                {
                    return currentTextBox.SelectionLength > 0;
                }
            }
        }

        /// <summary>
        /// Same condition as Cut uses before acting.
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase currentTextBox = this.ActiveControl as TextBoxBase;
                if (currentTextBox == null)
                {
                    return false;
                }
                else
                {
                    return currentTextBox.SelectionLength > 0;
                }
            }
        }

        /// <summary>
        /// Reports clipboard text regardless of focus; when no text box is focused, Paste then does
        /// nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return Clipboard.ContainsText();
            }
        }

        /// <summary>
        /// Mirrors the focused text box's own undo state, or false when the focused control is not
        /// a text box.
        /// </summary>
        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase currentTextBox = this.ActiveControl as TextBoxBase;
                if (currentTextBox == null)
                {
                    return false;
                }
                else
                {
                    return currentTextBox.CanUndo;
                }
            }
        }

        #endregion

        /// <summary>
        /// Printer counterpart of edpResponseList_SelectedIndexChanged, guarded by the same loading
        /// flag.
        /// </summary>
        private void prnResponseList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNResponse = prnResponseList.Text;
            }
        }
    }
}
