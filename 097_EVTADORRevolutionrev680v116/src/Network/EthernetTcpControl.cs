/*
 * Provides a settings editor for the indicator's wired Ethernet adapter, TCP command server and
 * TCP client, backed by one data object reached through a string indexer keyed by command names
 * such as "WIRED.IPADDR" or "TCPC1.PORT". LoadData copies every entry into the controls while
 * m_isLoading suppresses write-back, and the change handlers then push each edit back into the
 * same entry as it happens, flagging bad input with the error provider. Leave handlers put the
 * stored value back into the box, so the text shown matches what was accepted. IChildSync reads or
 * writes the whole data object against the indicator and reloads the controls after a read.
 * IChildView swaps the tab pages for a read-only text dump, and IClipboard forwards edit commands
 * to whichever text box has focus.
 */
namespace EVTADOR.Revolution.rev680.v116.Network
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Globalization;
    using System.Text;
    using Library;
    using Revolution.Interfaces;
    using System.Net;

    /// <summary>
    /// Settings view for the wired Ethernet adapter, TCP command server and TCP client.
    /// </summary>
    public class EthernetTcpControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Data object taken from the indicator at construction; every read and write in this
        /// control goes through its string indexer. Members still test it for null, because the
        /// constructor checks only the indicator and not its EthernetTcp value.
        /// </summary>
        readonly EthernetTcpData m_ethernet;
        /// <summary>
        /// Supplies the title bar's tile image and index; this control subscribes to its
        /// SettingsChanged event so the title follows later setting changes.
        /// </summary>
        readonly AppSettings m_settings;
        /// <summary>
        /// True only while LoadData assigns control values. Assigning Text, Checked or a list
        /// selection raises the same change events a user edit does, and every handler returns
        /// early while this is set, so loading never writes back into m_ethernet.
        /// </summary>
        bool m_isLoading;

        /// <summary>
        /// Exists only while the text view is shown; it is null in the controls view, and SetView
        /// creates or destroys it on each switch.
        /// </summary>
        RichTextBox m_rtfTextView;

        private System.ComponentModel.IContainer components;
        private ImageList imageList1;
        private ImageList imageList2;
        private ErrorProvider errorProvider1;
        private Panel panel2;
        internal TileLabel lblTitle;
        private TabControl tabSections;
        private TabPage tpGeneral;
        private TextBox macIdTextBox;
        private TextBox defaultGatewayTextBox;
        private TextBox subnetTextBox;
        private TextBox ipAddressTextBox;
        private Label label10;
        private Label label6;
        private Label label2;
        private Label label3;
        private TabPage tpServer;
        private TextBox txtServerHostName;
        private TextBox txtServerPort;
        private Label label4;
        private Label label7;
        private Label label16;
        private Label label14;
        private TabPage tpClient;
        private Label label25;
        private TextBox txtClientTimeout;
        private TextBox txtClientEndOfLineDelay;
        private TextBox txtClientRemoteServerPort;
        private TextBox txtClientRemoteServerIP;
        private Label label23;
        private Label label24;
        private Label label18;
        private Label label9;
        private Label label8;
        private CheckBox checkBox_WiredEthernetEnabled;
        private CheckBox checkBox_DHCPEnabled;
        private CheckBox checkBox_Server_ResponseEnabled;
        private CheckBox checkBox_Server_EchoEnabled;
        private CheckBox checkBox_Client_ResponseEnabled;
        private CheckBox checkBox_Client_EchoEnabled;
        private ListBox ServerTriggerListBox;
        private ListBox ClientTriggerListBox;
        private ListBox ServerTerminListBox;
        private ListBox ClientTerminListBox;

        // =====================================================================
        #region ---------- construction and disposition ----------

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetTcpControl"/> class.
        /// </summary>
        public EthernetTcpControl(Indicator indicator)
        {
            // Rejects a null indicator before any controls are built.
            if (indicator == null)
            {
                throw new ArgumentNullException(nameof(indicator));
            }

            // Must run first: SettingsChanged and LoadData below both touch controls that
            // InitializeComponent creates.
            this.InitializeComponent();
            m_ethernet = indicator.EthernetTcp;
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += this.SettingsChanged;
            // Invoked once directly so the title gets the current tile imagery without waiting for
            // the first change event.
            this.SettingsChanged(null, EventArgs.Empty);
            this.LoadData();
        }

        #endregion
        // =====================================================================
        #region ---------- IChildPrint implementation ----------

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Printing is delegated entirely to the data object's explicit IChildPrint
            // implementation.
            return ((IChildPrint)m_ethernet).GetPrintData(pc);
        }
        #endregion


        // =====================================================================
        #region ---------- IChildSync implementation ----------

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Returns false without contacting the indicator when there is no data object.
            if (m_ethernet != null)
            {
                // The controls are reloaded whether or not the read succeeded, and the read's
                // result is what the caller gets back.
                var ret = m_ethernet.GetFromIndicator(indicatorComm, true);
                this.LoadData();
                return ret;
            }

            return false;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The && short-circuits, so a missing data object gives false without sending.
            // DownloadScreenErrHandler is passed in as the per-command error callback.
            return m_ethernet != null && m_ethernet.SendToIndicator(indicatorComm, this.DownloadScreenErrHandler);
        }
        #endregion

        // =====================================================================
        #region ---------- IChildView implementation ----------

        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended while the view is swapped, so the tab control and text box are
            // not laid out one at a time.
            this.SuspendLayout();
            if (newView == ChildViewType.ControlsView)
            {
                // Leaving text view removes the rich text box from panel2 and disposes it, so the
                // next switch to text view builds a fresh one.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // Builds the text view only when none exists. A repeated request for the text view
                // therefore keeps the old text, which is a snapshot of GetTextViewData taken at
                // creation and is not refreshed by later edits.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox
                    {
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.None
                    };
                    panel2.Controls.Add(m_rtfTextView);

                    var data = new StringBuilder();
                    data.Append(m_ethernet.GetTextViewData());

                    m_rtfTextView.Text = data.ToString();
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }
        #endregion
        // =====================================================================
        #region IClipboard implementation

        /// <summary>
        /// Copy the text from the currently active textbox to the clipboard
        /// </summary>
        void IClipboard.Copy()
        {
            // Each clipboard command acts only when the focused control is a TextBoxBase, which
            // includes the rich text box of the text view. Copy with an empty selection is
            // skipped.
            if (this.ActiveControl is TextBoxBase textbox)
            {
                if (textbox.SelectionLength > 0)
                {
                    textbox.Copy();
                }
            }
        }

        /// <summary>
        /// Cut the text from the currently active textbox to the clipboard
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase textbox)
            {
                if (textbox.SelectionLength > 0)
                {
                    textbox.Cut();
                }
            }
        }

        /// <summary>
        /// Paste text from the clipboard into the currently active textbox
        /// </summary>
        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase textbox)
            {
                // Paste goes ahead only when the clipboard holds data in the Text format.
                var iData = Clipboard.GetDataObject();
                if (iData != null)
                {
                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        textbox.Paste();
                    }
                }
            }
        }

        /// <summary>
        /// Undo the most recent text change in the active textbox
        /// </summary>
        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase textbox)
            {
                if (textbox.CanUndo)
                {
                    textbox.Undo();
                }
            }
        }

        /// <summary>
        /// True if enabled
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                if (this.ActiveControl is TextBoxBase textbox)
                {
                    return (textbox.SelectionLength > 0);
                }
                return false;
            }
        }

        /// <summary>
        /// True if enabled
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                if (this.ActiveControl is TextBoxBase textbox)
                {
                    return (textbox.SelectionLength > 0);
                }
                return false;
            }
        }

        /// <summary>
        /// True if text to paste
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                // Unlike the other Can properties, this one ignores the focused control. It is
                // true whenever the clipboard holds text, even if Paste would then find no text
                // box and do nothing.
                var iData = Clipboard.GetDataObject();
                return (iData != null && iData.GetDataPresent(DataFormats.Text));
            }
        }

        /// <summary>
        /// True if enabled.
        /// </summary>
        bool IClipboard.CanUndo
        {
            get
            {
                if (this.ActiveControl is TextBoxBase textbox)
                {
                    return textbox.CanUndo;
                }
                return false;
            }
        }
        #endregion
        // =====================================================================
        #region ---------- IReloadDefaults implementation ----------

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_ethernet).ReloadDefaults();
            // Defaults are restored in the data object first, then copied into the controls so
            // they show the new values.
            LoadData();
        }
        #endregion

        // =====================================================================
        #region ---------- private functions ----------

        private bool DownloadScreenErrHandler(string command)
        {
            // Returns false for every command it is given.
            return false;
        }


        /// <summary>
        /// Copies the current tile image and index from the settings into the title label. It runs
        /// once from the constructor and again on each SettingsChanged event.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            this.lblTitle.TileImage = m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }


        private void LoadData()
        {
            // Raised before any control is touched. Every assignment below fires a change event
            // that would otherwise write the value straight back.
            m_isLoading = true;

            if (m_ethernet != null)
            {
                // A box is checked only when the entry's MachineValue equals "ON" ignoring case
                // under the invariant culture. For example, "on" checks it, and "OFF" or any other
                // text clears it. The cast to Base.SerialCommandList throws if the entry has
                // another type.
                checkBox_WiredEthernetEnabled.Checked = String.Compare(((Base.SerialCommandList)m_ethernet["WIRED.ENABLED"]).MachineValue,    "ON", true, CultureInfo.InvariantCulture) == 0;

                checkBox_DHCPEnabled.Checked = String.Compare(((Base.SerialCommandList)m_ethernet["WIRED.DHCP"]).MachineValue,    "ON", true, CultureInfo.InvariantCulture) == 0;

                // The adapter address entries are formatted with the parameterless ToString, while
                // the server and client entries below pass CultureInfo.CurrentCulture.
                ipAddressTextBox.Text         = m_ethernet["WIRED.IPADDR"].ToString();
                subnetTextBox.Text            = m_ethernet["WIRED.SUBNET"].ToString();
                defaultGatewayTextBox.Text    = m_ethernet["WIRED.GATEWAY"].ToString();
                // The MAC box is read-only and has no change handlers, so this value is only
                // displayed and never written back.
                macIdTextBox.Text             = m_ethernet["WIRED.MACID"].ToString();

                txtServerPort.Text            = m_ethernet["TCPS.PORT"].ToString(CultureInfo.CurrentCulture);
                checkBox_Server_EchoEnabled.Checked = String.Compare(((Base.SerialCommandList)m_ethernet["TCPS.ECHO"]).MachineValue,    "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_Server_ResponseEnabled.Checked = String.Compare(((Base.SerialCommandList)m_ethernet["TCPS.RESPONSE"]).MachineValue,    "ON", true, CultureInfo.InvariantCulture) == 0;

                // The list must be filled before Text is set: assigning a ListBox's Text selects
                // the item whose text matches, so the items have to exist first. That assignment
                // also raises SelectedIndexChanged, which m_isLoading suppresses.
                LoadListControl(ServerTerminListBox, (Base.SerialCommandList)m_ethernet["TCPS.LINETERM"]);
                ServerTerminListBox.Text      = m_ethernet["TCPS.LINETERM"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(ServerTriggerListBox, (Base.SerialCommandList)m_ethernet["TCPS.TRIGGER"]);
                ServerTriggerListBox.Text     = m_ethernet["TCPS.TRIGGER"].ToString(CultureInfo.CurrentCulture);

                txtServerHostName.Text        = m_ethernet["TCPS.HOSTNAME"].ToString(CultureInfo.CurrentCulture);

                txtClientRemoteServerIP.Text  = m_ethernet["TCPC1.IPADDR"].ToString(CultureInfo.CurrentCulture);
                txtClientRemoteServerPort.Text = m_ethernet["TCPC1.PORT"].ToString(CultureInfo.CurrentCulture);
                checkBox_Client_EchoEnabled.Checked = String.Compare(((Base.SerialCommandList)m_ethernet["TCPC1.ECHO"]).MachineValue,    "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_Client_ResponseEnabled.Checked = String.Compare(((Base.SerialCommandList)m_ethernet["TCPC1.RESPONSE"]).MachineValue,    "ON", true, CultureInfo.InvariantCulture) == 0;

                txtClientEndOfLineDelay.Text  = m_ethernet["TCPC1.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(ClientTerminListBox, (Base.SerialCommandList)m_ethernet["TCPC1.LINETERM"]);
                ClientTerminListBox.Text      = m_ethernet["TCPC1.LINETERM"].ToString(CultureInfo.CurrentCulture);

                txtClientTimeout.Text         = m_ethernet["TCPC1.DISCTIME"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(ClientTriggerListBox, (Base.SerialCommandList)m_ethernet["TCPC1.TRIGGER"]);
                ClientTriggerListBox.Text     = m_ethernet["TCPC1.TRIGGER"].ToString(CultureInfo.CurrentCulture);

            }

            // Cleared only after every control is loaded, so user edits start writing to the data
            // object from here on.
            m_isLoading = false;
        }

        /// <summary>
        /// Replaces a list's items with the entry's human-readable parameter names. BeginUpdate and
        /// EndUpdate keep the list from repainting for each added item, and Clear drops any
        /// previous selection. Only ListBox and ComboBox are accepted; any other ListControl throws
        /// ApplicationException.
        /// </summary>
        private static void LoadListControl(ListControl listControl, Revolution.rev680.v116.Base.SerialCommandList command)
        {
            switch (listControl)
            {
                case ListBox listbox:
                    listbox.BeginUpdate();
                    listbox.Items.Clear();
                    listbox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    listbox.EndUpdate();
                    break;

                case ComboBox comboBox:
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                    comboBox.EndUpdate();
                    break;

                default:
                    throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Parses the text as an int under the current culture and stores it in the named entry.
        /// Empty text, non-digits or a number outside the int range make Parse throw, and so does
        /// any exception from the Value setter. Either way the entry keeps its old value and an
        /// "Invalid Value" icon appears on the box's left. For example, "8080" stores 8080 and
        /// clears the icon, and "80a" only shows the icon.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (m_isLoading || m_ethernet == null || box == null)
                return;

            try
            {
                m_ethernet[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                errorProvider1.SetError(box, string.Empty);
            }
            catch (Exception)
            {
                this.errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                this.errorProvider1.SetError(box, "Invalid Value");
            }
        }

        private void HandleIpAddressTextChanged(TextBox box, string command)
        {
            if (m_isLoading || m_ethernet == null || box == null)
                return;

            try
            {
                IPAddress ipAddr = IPAddress.Parse(box.Text);
                m_ethernet[command].Value = ipAddr.ToString();
                errorProvider1.SetError(box, string.Empty);
            }
            catch (Exception)
            {
                this.errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                this.errorProvider1.SetError(box, "Invalid Format");
            }
        }

        /// <summary>
        /// Stores the result of ParameterList.GetHumanReadable for "ON" or "OFF", chosen by the
        /// box's Checked state. There is no try/catch here, so any exception from the lookup or the
        /// setter reaches the event's caller.
        /// </summary>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (m_isLoading || m_ethernet == null || box == null)
                return;

            var command = (Base.SerialCommandList)m_ethernet[parameter];
            command.Value = command.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
        }

        /// <summary>
        /// On losing focus, the box is refilled from the stored entry and its error icon is
        /// cleared. Rejected text is discarded: typing "abc" in a port box shows the icon while the
        /// stored port is unchanged, and leaving the box puts the old port back.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (m_isLoading || m_ethernet == null || box == null)
                return;
            box.Text = m_ethernet[command].ToString(CultureInfo.CurrentCulture);
            errorProvider1.SetError(box, string.Empty);
        }

        /// <summary>
        /// Stores the control's Text, which for these lists is the selected item's human-readable
        /// name as loaded by LoadListControl.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (m_isLoading || m_ethernet == null || control == null)
                return;
            m_ethernet[command].Value = control.Text;
        }

        /// <summary>
        /// The text is stored unparsed, so the error icon appears only if the Value setter itself
        /// throws.
        /// </summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            if (m_isLoading || m_ethernet == null || box == null)
                return;

            try
            {
                m_ethernet[command].Value = box.Text;
                errorProvider1.SetError(box, string.Empty);
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(box, "Invalid Value");
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each text field is bound by a Leave handler and a TextChanged handler sharing one
        /// command key. If the sender is not a TextBox, "as" gives null and the helper returns
        /// without doing anything.
        /// </summary>
        private void defaultGatewayTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "WIRED.GATEWAY");
        }

        private void defaultGatewayTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "WIRED.GATEWAY");
        }

        private void ipAddressTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "WIRED.IPADDR");
        }

        private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "WIRED.IPADDR");
        }

        private void subnetTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "WIRED.SUBNET");
        }

        private void subnetTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "WIRED.SUBNET");
        }

        private void checkBox_WiredEthernetEnabled_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "WIRED.ENABLED");
        }

        private void checkBox_DHCPEnabled_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "WIRED.DHCP");
        }

        /// <summary>
        /// Both server list boxes write their selected item's text to the server's TCPS entries.
        /// </summary>
        private void ServerTerminListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "TCPS.LINETERM");
        }

        private void ServerTriggerListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "TCPS.TRIGGER");
        }

        /// <summary>
        /// These handlers serve txtServerPort; their names do not match the box, but the designer
        /// wiring attaches them to it and binds it to TCPS.PORT.
        /// </summary>
        private void localPortTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "TCPS.PORT");
        }

        /// <summary>
        /// The server port is validated only as an int here. The "1025 - 65535" range appears in
        /// the label text alone.
        /// </summary>
        private void localPortTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "TCPS.PORT");
        }

        private void txtServerHostName_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "TCPS.HOSTNAME");
        }

        private void txtServerHostName_TextChanged(object sender, EventArgs e)
        {
            // The host name is stored as typed, with no format check in this control.
            HandleStringTextChanged(sender as TextBox, "TCPS.HOSTNAME");
        }

        private void checkBox_Server_EchoEnabled_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "TCPS.ECHO");
        }

        private void checkBox_Server_ResponseEnabled_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "TCPS.RESPONSE");
        }

        private void ClientTerminListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "TCPC1.LINETERM");
        }

        private void ClientTriggerListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "TCPC1.TRIGGER");
        }

        /// <summary>
        /// The remote server address uses the same IP parsing as the adapter fields, writing to
        /// TCPC1.IPADDR.
        /// </summary>
        private void remoteServerAddressTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "TCPC1.IPADDR");
        }

        private void remoteServerAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "TCPC1.IPADDR");
        }

        private void remoteServerPortTextBox_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "TCPC1.PORT");
        }

        private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
        {
            // The client's port, end-of-line delay and disconnect time all go through integer
            // parsing; the ranges in their labels are not checked in this control.
            HandleIntegerTextChanged(sender as TextBox, "TCPC1.PORT");
        }

        private void txtClientEndOfLineDelay_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "TCPC1.EOLDLY");
        }

        private void txtClientEndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "TCPC1.EOLDLY");
        }

        private void txtClientTimeout_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "TCPC1.DISCTIME");
        }

        private void txtClientTimeout_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "TCPC1.DISCTIME");
        }

        private void checkBox_Client_EchoEnabled_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "TCPC1.ECHO");
        }

        private void checkBox_Client_ResponseEnabled_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "TCPC1.RESPONSE");
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container (the image lists and error provider) is
            // disposed explicitly here. The controls are disposed through the base call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is disposed on both paths, whether disposing is true or false.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTcpControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.checkBox_DHCPEnabled = new System.Windows.Forms.CheckBox();
            this.checkBox_WiredEthernetEnabled = new System.Windows.Forms.CheckBox();
            this.macIdTextBox = new System.Windows.Forms.TextBox();
            this.defaultGatewayTextBox = new System.Windows.Forms.TextBox();
            this.subnetTextBox = new System.Windows.Forms.TextBox();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tpServer = new System.Windows.Forms.TabPage();
            this.ServerTerminListBox = new System.Windows.Forms.ListBox();
            this.ServerTriggerListBox = new System.Windows.Forms.ListBox();
            this.checkBox_Server_ResponseEnabled = new System.Windows.Forms.CheckBox();
            this.checkBox_Server_EchoEnabled = new System.Windows.Forms.CheckBox();
            this.txtServerHostName = new System.Windows.Forms.TextBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tpClient = new System.Windows.Forms.TabPage();
            this.ClientTerminListBox = new System.Windows.Forms.ListBox();
            this.ClientTriggerListBox = new System.Windows.Forms.ListBox();
            this.checkBox_Client_ResponseEnabled = new System.Windows.Forms.CheckBox();
            this.checkBox_Client_EchoEnabled = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtClientTimeout = new System.Windows.Forms.TextBox();
            this.txtClientEndOfLineDelay = new System.Windows.Forms.TextBox();
            this.txtClientRemoteServerPort = new System.Windows.Forms.TextBox();
            this.txtClientRemoteServerIP = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpServer.SuspendLayout();
            this.tpClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Red;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(695, 468);
            this.panel2.TabIndex = 4;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tpGeneral);
            this.tabSections.Controls.Add(this.tpServer);
            this.tabSections.Controls.Add(this.tpClient);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.checkBox_DHCPEnabled);
            this.tpGeneral.Controls.Add(this.checkBox_WiredEthernetEnabled);
            this.tpGeneral.Controls.Add(this.macIdTextBox);
            this.tpGeneral.Controls.Add(this.defaultGatewayTextBox);
            this.tpGeneral.Controls.Add(this.subnetTextBox);
            this.tpGeneral.Controls.Add(this.ipAddressTextBox);
            this.tpGeneral.Controls.Add(this.label10);
            this.tpGeneral.Controls.Add(this.label6);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(476, 394);
            this.tpGeneral.TabIndex = 7;
            this.tpGeneral.Text = "Wired Adapter";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // checkBox_DHCPEnabled
            // 
            this.checkBox_DHCPEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_DHCPEnabled.Location = new System.Drawing.Point(32, 47);
            this.checkBox_DHCPEnabled.Name = "checkBox_DHCPEnabled";
            this.checkBox_DHCPEnabled.Size = new System.Drawing.Size(184, 22);
            this.checkBox_DHCPEnabled.TabIndex = 56;
            this.checkBox_DHCPEnabled.Text = "DHCP Enabled";
            this.checkBox_DHCPEnabled.UseVisualStyleBackColor = false;
            this.checkBox_DHCPEnabled.CheckedChanged += new System.EventHandler(this.checkBox_DHCPEnabled_CheckedChanged);
            // 
            // checkBox_WiredEthernetEnabled
            // 
            this.checkBox_WiredEthernetEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_WiredEthernetEnabled.Location = new System.Drawing.Point(32, 21);
            this.checkBox_WiredEthernetEnabled.Name = "checkBox_WiredEthernetEnabled";
            this.checkBox_WiredEthernetEnabled.Size = new System.Drawing.Size(184, 22);
            this.checkBox_WiredEthernetEnabled.TabIndex = 54;
            this.checkBox_WiredEthernetEnabled.Text = "Wired Ethernet Enabled";
            this.checkBox_WiredEthernetEnabled.UseVisualStyleBackColor = false;
            this.checkBox_WiredEthernetEnabled.CheckedChanged += new System.EventHandler(this.checkBox_WiredEthernetEnabled_CheckedChanged);
            // 
            // macIdTextBox
            // 
            this.macIdTextBox.Location = new System.Drawing.Point(267, 35);
            this.macIdTextBox.Name = "macIdTextBox";
            this.macIdTextBox.ReadOnly = true;
            this.macIdTextBox.Size = new System.Drawing.Size(176, 20);
            this.macIdTextBox.TabIndex = 27;
            // 
            // defaultGatewayTextBox
            // 
            this.defaultGatewayTextBox.Location = new System.Drawing.Point(32, 183);
            this.defaultGatewayTextBox.Name = "defaultGatewayTextBox";
            this.defaultGatewayTextBox.Size = new System.Drawing.Size(176, 20);
            this.defaultGatewayTextBox.TabIndex = 19;
            this.defaultGatewayTextBox.TextChanged += new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
            this.defaultGatewayTextBox.Leave += new System.EventHandler(this.defaultGatewayTextBox_Leave);
            // 
            // subnetTextBox
            // 
            this.subnetTextBox.Location = new System.Drawing.Point(32, 138);
            this.subnetTextBox.Name = "subnetTextBox";
            this.subnetTextBox.Size = new System.Drawing.Size(176, 20);
            this.subnetTextBox.TabIndex = 17;
            this.subnetTextBox.TextChanged += new System.EventHandler(this.subnetTextBox_TextChanged);
            this.subnetTextBox.Leave += new System.EventHandler(this.subnetTextBox_Leave);
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Location = new System.Drawing.Point(32, 94);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(176, 20);
            this.ipAddressTextBox.TabIndex = 15;
            this.ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
            this.ipAddressTextBox.Leave += new System.EventHandler(this.ipAddressTextBox_Leave);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(267, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(176, 16);
            this.label10.TabIndex = 26;
            this.label10.Text = "Ethernet MAC Address";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(29, 166);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "Default Gateway";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(29, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Subnet";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(29, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "IP Address";
            // 
            // tpServer
            // 
            this.tpServer.Controls.Add(this.ServerTerminListBox);
            this.tpServer.Controls.Add(this.ServerTriggerListBox);
            this.tpServer.Controls.Add(this.checkBox_Server_ResponseEnabled);
            this.tpServer.Controls.Add(this.checkBox_Server_EchoEnabled);
            this.tpServer.Controls.Add(this.txtServerHostName);
            this.tpServer.Controls.Add(this.txtServerPort);
            this.tpServer.Controls.Add(this.label4);
            this.tpServer.Controls.Add(this.label7);
            this.tpServer.Controls.Add(this.label16);
            this.tpServer.Controls.Add(this.label14);
            this.tpServer.Location = new System.Drawing.Point(4, 22);
            this.tpServer.Name = "tpServer";
            this.tpServer.Padding = new System.Windows.Forms.Padding(3);
            this.tpServer.Size = new System.Drawing.Size(476, 394);
            this.tpServer.TabIndex = 5;
            this.tpServer.Text = "TCP Command Server";
            this.tpServer.UseVisualStyleBackColor = true;
            // 
            // ServerTerminListBox
            // 
            this.ServerTerminListBox.Location = new System.Drawing.Point(266, 113);
            this.ServerTerminListBox.Name = "ServerTerminListBox";
            this.ServerTerminListBox.Size = new System.Drawing.Size(176, 30);
            this.ServerTerminListBox.TabIndex = 68;
            this.ServerTerminListBox.SelectedIndexChanged += new System.EventHandler(this.ServerTerminListBox_SelectedIndexChanged);
            // 
            // ServerTriggerListBox
            // 
            this.ServerTriggerListBox.Location = new System.Drawing.Point(32, 35);
            this.ServerTriggerListBox.Name = "ServerTriggerListBox";
            this.ServerTriggerListBox.Size = new System.Drawing.Size(176, 56);
            this.ServerTriggerListBox.TabIndex = 65;
            this.ServerTriggerListBox.SelectedIndexChanged += new System.EventHandler(this.ServerTriggerListBox_SelectedIndexChanged);
            // 
            // checkBox_Server_ResponseEnabled
            // 
            this.checkBox_Server_ResponseEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Server_ResponseEnabled.Location = new System.Drawing.Point(266, 58);
            this.checkBox_Server_ResponseEnabled.Name = "checkBox_Server_ResponseEnabled";
            this.checkBox_Server_ResponseEnabled.Size = new System.Drawing.Size(184, 22);
            this.checkBox_Server_ResponseEnabled.TabIndex = 62;
            this.checkBox_Server_ResponseEnabled.Text = "Response Enabled";
            this.checkBox_Server_ResponseEnabled.UseVisualStyleBackColor = false;
            this.checkBox_Server_ResponseEnabled.CheckedChanged += new System.EventHandler(this.checkBox_Server_ResponseEnabled_CheckedChanged);
            // 
            // checkBox_Server_EchoEnabled
            // 
            this.checkBox_Server_EchoEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Server_EchoEnabled.Location = new System.Drawing.Point(266, 28);
            this.checkBox_Server_EchoEnabled.Name = "checkBox_Server_EchoEnabled";
            this.checkBox_Server_EchoEnabled.Size = new System.Drawing.Size(184, 22);
            this.checkBox_Server_EchoEnabled.TabIndex = 61;
            this.checkBox_Server_EchoEnabled.Text = "Echo Enabled";
            this.checkBox_Server_EchoEnabled.UseVisualStyleBackColor = false;
            this.checkBox_Server_EchoEnabled.CheckedChanged += new System.EventHandler(this.checkBox_Server_EchoEnabled_CheckedChanged);
            // 
            // txtServerHostName
            // 
            this.txtServerHostName.Location = new System.Drawing.Point(32, 123);
            this.txtServerHostName.Name = "txtServerHostName";
            this.txtServerHostName.Size = new System.Drawing.Size(176, 20);
            this.txtServerHostName.TabIndex = 45;
            this.txtServerHostName.TextChanged += new System.EventHandler(this.txtServerHostName_TextChanged);
            this.txtServerHostName.Leave += new System.EventHandler(this.txtServerHostName_Leave);
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(32, 170);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(176, 20);
            this.txtServerPort.TabIndex = 39;
            this.txtServerPort.TextChanged += new System.EventHandler(this.localPortTextBox_TextChanged);
            this.txtServerPort.Leave += new System.EventHandler(this.localPortTextBox_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(29, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 44;
            this.label4.Text = "Server Hostname";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(29, 153);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 16);
            this.label7.TabIndex = 38;
            this.label7.Text = "Server Port  (1025 - 65535)";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(29, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(179, 16);
            this.label16.TabIndex = 20;
            this.label16.Text = "Trigger";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(263, 96);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(179, 16);
            this.label14.TabIndex = 16;
            this.label14.Text = "Outgoing Line Termination";
            // 
            // tpClient
            // 
            this.tpClient.Controls.Add(this.ClientTerminListBox);
            this.tpClient.Controls.Add(this.ClientTriggerListBox);
            this.tpClient.Controls.Add(this.checkBox_Client_ResponseEnabled);
            this.tpClient.Controls.Add(this.checkBox_Client_EchoEnabled);
            this.tpClient.Controls.Add(this.label25);
            this.tpClient.Controls.Add(this.txtClientTimeout);
            this.tpClient.Controls.Add(this.txtClientEndOfLineDelay);
            this.tpClient.Controls.Add(this.txtClientRemoteServerPort);
            this.tpClient.Controls.Add(this.txtClientRemoteServerIP);
            this.tpClient.Controls.Add(this.label23);
            this.tpClient.Controls.Add(this.label24);
            this.tpClient.Controls.Add(this.label18);
            this.tpClient.Controls.Add(this.label9);
            this.tpClient.Controls.Add(this.label8);
            this.tpClient.Location = new System.Drawing.Point(4, 22);
            this.tpClient.Name = "tpClient";
            this.tpClient.Size = new System.Drawing.Size(476, 394);
            this.tpClient.TabIndex = 6;
            this.tpClient.Text = "TCP Client";
            this.tpClient.UseVisualStyleBackColor = true;
            // 
            // ClientTerminListBox
            // 
            this.ClientTerminListBox.Location = new System.Drawing.Point(266, 113);
            this.ClientTerminListBox.Name = "ClientTerminListBox";
            this.ClientTerminListBox.Size = new System.Drawing.Size(176, 30);
            this.ClientTerminListBox.TabIndex = 67;
            this.ClientTerminListBox.SelectedIndexChanged += new System.EventHandler(this.ClientTerminListBox_SelectedIndexChanged);
            // 
            // ClientTriggerListBox
            // 
            this.ClientTriggerListBox.Location = new System.Drawing.Point(32, 35);
            this.ClientTriggerListBox.Name = "ClientTriggerListBox";
            this.ClientTriggerListBox.Size = new System.Drawing.Size(176, 56);
            this.ClientTriggerListBox.TabIndex = 66;
            this.ClientTriggerListBox.SelectedIndexChanged += new System.EventHandler(this.ClientTriggerListBox_SelectedIndexChanged);
            // 
            // checkBox_Client_ResponseEnabled
            // 
            this.checkBox_Client_ResponseEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Client_ResponseEnabled.Location = new System.Drawing.Point(266, 58);
            this.checkBox_Client_ResponseEnabled.Name = "checkBox_Client_ResponseEnabled";
            this.checkBox_Client_ResponseEnabled.Size = new System.Drawing.Size(184, 22);
            this.checkBox_Client_ResponseEnabled.TabIndex = 62;
            this.checkBox_Client_ResponseEnabled.Text = "Response Enabled";
            this.checkBox_Client_ResponseEnabled.UseVisualStyleBackColor = false;
            this.checkBox_Client_ResponseEnabled.CheckedChanged += new System.EventHandler(this.checkBox_Client_ResponseEnabled_CheckedChanged);
            // 
            // checkBox_Client_EchoEnabled
            // 
            this.checkBox_Client_EchoEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Client_EchoEnabled.Location = new System.Drawing.Point(266, 28);
            this.checkBox_Client_EchoEnabled.Name = "checkBox_Client_EchoEnabled";
            this.checkBox_Client_EchoEnabled.Size = new System.Drawing.Size(184, 22);
            this.checkBox_Client_EchoEnabled.TabIndex = 61;
            this.checkBox_Client_EchoEnabled.Text = "Echo Enabled";
            this.checkBox_Client_EchoEnabled.UseVisualStyleBackColor = false;
            this.checkBox_Client_EchoEnabled.CheckedChanged += new System.EventHandler(this.checkBox_Client_EchoEnabled_CheckedChanged);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(29, 18);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(179, 16);
            this.label25.TabIndex = 46;
            this.label25.Text = "Trigger";
            // 
            // txtClientTimeout
            // 
            this.txtClientTimeout.Location = new System.Drawing.Point(266, 170);
            this.txtClientTimeout.Name = "txtClientTimeout";
            this.txtClientTimeout.Size = new System.Drawing.Size(176, 20);
            this.txtClientTimeout.TabIndex = 45;
            this.txtClientTimeout.TextChanged += new System.EventHandler(this.txtClientTimeout_TextChanged);
            this.txtClientTimeout.Leave += new System.EventHandler(this.txtClientTimeout_Leave);
            // 
            // txtClientEndOfLineDelay
            // 
            this.txtClientEndOfLineDelay.Location = new System.Drawing.Point(32, 215);
            this.txtClientEndOfLineDelay.Name = "txtClientEndOfLineDelay";
            this.txtClientEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
            this.txtClientEndOfLineDelay.TabIndex = 35;
            this.txtClientEndOfLineDelay.TextChanged += new System.EventHandler(this.txtClientEndOfLineDelay_TextChanged);
            this.txtClientEndOfLineDelay.Leave += new System.EventHandler(this.txtClientEndOfLineDelay_Leave);
            // 
            // txtClientRemoteServerPort
            // 
            this.txtClientRemoteServerPort.Location = new System.Drawing.Point(32, 170);
            this.txtClientRemoteServerPort.Name = "txtClientRemoteServerPort";
            this.txtClientRemoteServerPort.Size = new System.Drawing.Size(176, 20);
            this.txtClientRemoteServerPort.TabIndex = 29;
            this.txtClientRemoteServerPort.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
            this.txtClientRemoteServerPort.Leave += new System.EventHandler(this.remoteServerPortTextBox_Leave);
            // 
            // txtClientRemoteServerIP
            // 
            this.txtClientRemoteServerIP.Location = new System.Drawing.Point(32, 123);
            this.txtClientRemoteServerIP.Name = "txtClientRemoteServerIP";
            this.txtClientRemoteServerIP.Size = new System.Drawing.Size(176, 20);
            this.txtClientRemoteServerIP.TabIndex = 27;
            this.txtClientRemoteServerIP.TextChanged += new System.EventHandler(this.remoteServerAddressTextBox_TextChanged);
            this.txtClientRemoteServerIP.Leave += new System.EventHandler(this.remoteServerAddressTextBox_Leave);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(263, 153);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(179, 16);
            this.label23.TabIndex = 44;
            this.label23.Text = "Disconnect Time  (0 - 60 secs)";
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(263, 96);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(179, 16);
            this.label24.TabIndex = 42;
            this.label24.Text = "Outgoing Line Termination";
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(29, 198);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(212, 16);
            this.label18.TabIndex = 34;
            this.label18.Text = "End Of Line Delay  (0-255 in .1 sec interv)";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(29, 153);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(212, 16);
            this.label9.TabIndex = 28;
            this.label9.Text = "Remote Server Port  (1025 - 65535)";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(29, 106);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 26;
            this.label8.Text = "Remote Server IP Address";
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
            this.lblTitle.Size = new System.Drawing.Size(695, 32);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Ethernet TCP";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EthernetTcpControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblTitle);
            this.Name = "EthernetTcpControl";
            this.Size = new System.Drawing.Size(695, 500);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpServer.ResumeLayout(false);
            this.tpServer.PerformLayout();
            this.tpClient.ResumeLayout(false);
            this.tpClient.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
