/*
 * Shows the indicator's network settings in a tabbed WinForms control and edits them through the
 * indicator's EthernetTcpData model. The tabs cover the wired and Wi-Fi adapters, a TCP server, a
 * stream server and three TCP clients. LoadData copies the model entries into the controls while
 * m_isLoading is set, so the change handlers skip writing back. After that, each edit handler
 * parses its control and stores the result in one model entry, and errorProvider1 flags input that
 * fails. Each Leave handler rewrites its box from the model, so the box shows the last accepted
 * value. Syncing, reloading defaults, printing, clipboard actions and a plain-text view come in
 * through the explicit interface members, and a client whose stored input type is CYLEDEX2 gets
 * extra controls plus a button that opens its junction box dialog.
 */
namespace EVTADOR.Revolution.rev1280.v308.Network
{
    using Library;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev1280.v308.Base;
    using EVTADOR.Revolution.rev1280.v308.Communications.JunctionBox;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// All edits go straight into the shared model held in m_ethernet. The only thing that tells a
    /// programmatic fill apart from a user edit is m_isLoading.
    /// </summary>
    public class EthernetTCPControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Indexed by command keys such as "WIRED.IPADDR". List-type entries are cast to
        /// SerialCommandList to reach MachineValue and ParameterList. The field is readonly, so
        /// loads, syncs and default reloads all work on this one object taken from the indicator.
        /// </summary>
        private readonly EthernetTcpData m_ethernet;
        /// <summary>
        /// Kept so it can be passed to each junction box dialog. The ethernet model and the
        /// junction boxes are read from it once, in the constructor.
        /// </summary>
        private readonly Indicator m_indicator;
        /// <summary>
        /// True only while LoadData runs. The edit handlers check it, so the change events raised
        /// when LoadData sets text, checks and selections do not write the values just read back
        /// into the model.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Supplies the title's tile image. Its SettingsChanged event is hooked in the constructor.
        /// </summary>
        private readonly AppSettings m_settings;
        /// <summary>
        /// Searched by the keys "#TCPC1" to "#TCPC3" when a configuration button is clicked, and
        /// its text is added to the text view.
        /// </summary>
        private readonly JunctionBoxCollection m_junctionBoxes;
        /// <summary>
        /// Not used by this control itself; it is handed to JunctionBoxHostForm together with the
        /// indicator.
        /// </summary>
        private readonly IParentComm m_parentComm;
        /// <summary>
        /// Non-null only while the text view is shown. SetView creates it inside panel2 and
        /// disposes it when the graphics view returns.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// Designer container that owns the image lists and the error provider; Dispose releases
        /// it.
        /// </summary>
        private IContainer components;
        private ImageList imageList1;
        private ImageList imageList2;
        private ErrorProvider errorProvider1;
        private Panel panel2;
        private TabControl tabSections;
        private TabPage tpTCPServer;
        internal TileLabel lblTitle;
        private TabPage tpTCPClient1;
        private TextBox txtClient1RemoteServerPort;
        private Label label9;
        private TextBox txtClient1RemoteServerIP;
        private Label label8;
        private Label label14;
        private TextBox txtClient1EndOfLineDelay;
        private Label label18;
        private TabPage tpWired;
        private TextBox wiredMacAddressTextBox;
        private Label label10;
        private TextBox wiredDefaultGatewayTextBox;
        private Label label6;
        private TextBox wiredSecondaryDnsTextBox;
        private Label label5;
        private TextBox wiredPrimaryDnsTextBox;
        private Label label4;
        private TextBox wiredNetmaskTextBox;
        private Label label2;
        private TextBox wiredIPAddressTextBox;
        private Label label3;
        private TextBox tcpServerPortTextBox;
        private Label label7;
        private Label label25;
        private TextBox txtClient1Timeout;
        private Label label23;
        private Label label24;
        private ComboBox tcpServerTerminComboBox;
        private ComboBox cbClient1Termin;
        private ComboBox cbClient1InputType;
        private ComboBox tcpServerInputTypeComboBox;
        private Label label16;
        private TabPage tpUDPServer;
        private ComboBox udpServerTerminComboBox;
        private Label label15;
        private TextBox udpServerPortTextBox;
        private Label label13;
        private TabPage tpTCPClient2;
        private ComboBox cbClient2InputType;
        private ComboBox cbClient2Termin;
        private Label label20;
        private TextBox txtClient2Timeout;
        private Label label22;
        private Label label26;
        private TextBox txtClient2EndOfLineDelay;
        private Label label29;
        private TextBox txtClient2RemoteServerPort;
        private Label label30;
        private TextBox txtClient2RemoteServerIP;
        private Label label31;
        private TabPage tpWireless;
        private ComboBox encryptionTypeComboBox;
        private ComboBox securityTypeComboBox;
        private ComboBox networkTypeComboBox;
        private Label label40;
        private TextBox securityKeyTextBox;
        private Label label41;
        private Label label42;
        private Label label43;
        private TextBox ssidTextBox;
        private Label label45;
        private TextBox wifiMacAddressTextBox;
        private Label label32;
        private TextBox wifiDefaultGatewayTextBox;
        private Label label33;
        private TextBox wifiSecondaryDnsTextBox;
        private Label label34;
        private TextBox wifiPrimaryDnsTextBox;
        private Label label35;
        private TextBox wifiNetmaskTextBox;
        private Label label36;
        private TextBox wifiIPAddressTextBox;
        private Label label38;
        private TextBox tcpServerAlias;
        private Label label39;
        private TextBox udpServerAlias;
        private Label label44;
        private TextBox tcpClient1Alias;
        private Label label46;
        private TextBox tcpClient2Alias;
        private Label label47;
        private CheckBox showWiFiPassword;
        private Button cyledexTCPC1ConfigurationButton;
        private Button cyledexTCPC2ConfigurationButton;
        private TabPage tpTCPClient3;
        private Button cyledexTCPC3ConfigurationButton;
        private TextBox tcpClient3Alias;
        private Label label50;
        private ComboBox cbClient3InputType;
        private ComboBox cbClient3Termin;
        private Label label51;
        private TextBox txtClient3Timeout;
        private Label label52;
        private Label label53;
        private TextBox txtClient3EndOfLineDelay;
        private Label label56;
        private TextBox txtClient3RemoteServerPort;
        private Label label57;
        private TextBox txtClient3RemoteServerIP;
        private Label label58;
        private ComboBox cbClient1CyledexUpdate;
        private Label cbClient1CyledexUpdateLabel;
        private Label cbClient1label_CyledexNote;
        private Label cbClient2label_CyledexNote;
        private ComboBox cbClient2CyledexUpdate;
        private Label cbClient2CyledexUpdateLabel;
        private Label cbClient3label_CyledexNote;
        private ComboBox cbClient3CyledexUpdate;
        private Label cbClient3CyledexUpdateLabel;
        /// <summary>
        /// Each of these check boxes stands for one ON/OFF list entry in the model and writes it
        /// through SetCheckboxSetting_ON_OFF.
        /// </summary>
        private CheckBox checkBox_ETH_WIRED_DHCP;
        private CheckBox checkBox_ETH_WIRED_ENABLE;
        private CheckBox checkBox_ETH_WIFI_DHCP;
        private CheckBox checkBox_ETH_WIFI_ENABLE;
        private CheckBox checkBox_ETH_TCP_SERVER_ENABLED;
        private CheckBox checkBox_ETH_TCP_SERVER_RESPONSE;
        private CheckBox checkBox_ETH_TCP_SERVER_ECHO;
        private CheckBox checkBox_ETH_CLIENT1_RESPONSE;
        private CheckBox checkBox_ETH_CLIENT1_ECHO;
        private CheckBox checkBox_ETH_CLIENT2_RESPONSE;
        private CheckBox checkBox_ETH_CLIENT2_ECHO;
        private CheckBox checkBox_ETH_CLIENT3_RESPONSE;
        private CheckBox checkBox_ETH_CLIENT3_ECHO;
        private CheckBox checkBox_ETH_WIFI_DIRECT_ENABLED;

        /// <summary>
        /// Only indicator is checked for null; parentComm is stored as given and only passed to the
        /// junction box dialogs. The order matters: the controls must exist before the model is
        /// read into them, and the title image is applied before the first load.
        /// </summary>
        public EthernetTCPControl(Indicator indicator, IParentComm parentComm)
        {
            if (indicator == null)
            {
                throw new ArgumentNullException("indicator", "indicator is null.");
            }
            this.m_indicator = indicator;
            this.m_parentComm = parentComm;
            // Creates the controls and hooks every handler. This must run before LoadData, which
            // fills these controls.
            this.InitializeComponent();
            this.m_ethernet = indicator.EthernetTcp;
            this.m_junctionBoxes = indicator.JunctionBoxes;
            this.m_settings = AppSettings.Create();
            this.m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
            // Called once by hand, with a null sender, so the title shows the current tile image
            // before any settings change is raised.
            this.SettingsChanged(null, EventArgs.Empty);
            // Fills every tab from the model with m_isLoading set, so the handlers fired by these
            // assignments do not store anything.
            this.LoadData();
        }

        /// <summary>
        /// Print text comes from the model, so it shows only accepted values, never text that is
        /// still flagged invalid in a box.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return this.m_ethernet.GetPrintData(pc);
        }

        /// <summary>
        /// Reads the indicator's settings into the model, then reloads the controls so they match.
        /// The controls are reloaded whether or not the read succeeded, and the read's result is
        /// returned.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (this.m_ethernet != null)
            {
                bool received = this.m_ethernet.GetFromIndicator(indicatorComm, true);
                this.LoadData();
                return received;
            }
            return false;
        }

        /// <summary>
        /// Sends the model's settings and then the KCOMMIT command. Because &amp;&amp;
        /// short-circuits, the commit is sent only when the send returned true, and the result is
        /// false when either step fails. The lambda passed here returns false for any input.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            if (this.m_ethernet != null)
            {
                return this.m_ethernet.SendToIndicator(indicatorComm, s => false) && indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
            }
            return false;
        }

        /// <summary>
        /// The ControllerGraphics view removes and disposes the text view and shows the tabs again.
        /// Any other view builds the text view once; later calls with a non-graphics view leave it
        /// alone. Its text is therefore a snapshot of the model and junction boxes taken when it
        /// was built, and edits made afterwards do not appear until the graphics view is shown and
        /// the text view rebuilt. Layout is suspended around the swap.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (this.m_rtfTextView != null)
                {
                    this.m_rtfTextView.Visible = false;
                    this.panel2.Controls.Remove(this.m_rtfTextView);
                    this.m_rtfTextView.Dispose();
                    this.m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
            }
            else if (this.m_rtfTextView == null)
            {
                this.tabSections.Visible = false;
                // Docked to fill panel2. The tabs are only hidden, not removed, so their contents
                // and selected page survive the switch.
                this.m_rtfTextView = new RichTextBox {
                    Dock = DockStyle.Fill,
                    BorderStyle = BorderStyle.None
                };
                this.panel2.Controls.Add(this.m_rtfTextView);
                // The model's text comes first, then the junction boxes' text, joined with no
                // separator added here.
                StringBuilder builder = new StringBuilder();
                builder.Append(this.m_ethernet.GetTextViewData());
                builder.Append(this.m_junctionBoxes.GetTextViewData());

                this.m_rtfTextView.Text = builder.ToString();
                this.m_rtfTextView.BackColor = SystemColors.Window;
                this.m_rtfTextView.Visible = true;
            }
            this.ResumeLayout(true);
        }

        void IClipboard.Copy()
        {
            // Clipboard actions work only when the focused control is a TextBoxBase. With a combo
            // box or check box focused they do nothing, and Copy also needs a non-empty selection.
            TextBoxBase activeControl = this.ActiveControl as TextBoxBase;
            if (((activeControl != null) && (activeControl.SelectionLength > 0)))
            {
                activeControl.Copy();
            }
        }

        void IClipboard.Cut()
        {
            // Cutting changes the text and raises TextChanged, so the shortened value is validated
            // and stored exactly like typed input.
            TextBoxBase activeControl = this.ActiveControl as TextBoxBase;
            if (((activeControl != null) && (activeControl.SelectionLength > 0)))
            {
                activeControl.Cut();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds data in text format. The paste raises TextChanged,
        /// so pasted text goes through the same parsing and error display as typing.
        /// </summary>
        void IClipboard.Paste()
        {
            TextBoxBase activeControl = this.ActiveControl as TextBoxBase;
            if ((activeControl != null))
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                if ((dataObject != null) && dataObject.GetDataPresent(DataFormats.Text))
                {
                    activeControl.Paste();
                }
            }
        }

        /// <summary>
        /// Undo also raises TextChanged, so the restored text is parsed and stored again.
        /// </summary>
        void IClipboard.Undo()
        {
            TextBoxBase activeControl = this.ActiveControl as TextBoxBase;
            if (((activeControl != null) && activeControl.CanUndo))
            {
                activeControl.Undo();
            }
        }

        /// <summary>
        /// Uses the same test as Copy, so callers can enable copying only when Copy would act.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase activeControl = this.ActiveControl as TextBoxBase;
                return (activeControl != null) && (activeControl.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase activeControl = this.ActiveControl as TextBoxBase;
                return (activeControl != null) && (activeControl.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Depends only on the clipboard contents. Paste itself also needs a focused TextBoxBase,
        /// so this can be true while Paste does nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                return (dataObject != null) && dataObject.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase activeControl = this.ActiveControl as TextBoxBase;
                return (activeControl != null) && activeControl.CanUndo;
            }
        }

        /// <summary>
        /// Resets the model through its own IReloadDefaults implementation, then reloads the
        /// controls with m_isLoading set so the defaults are shown without being written back.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)this.m_ethernet).ReloadDefaults();
            this.LoadData();
        }

        /// <summary>
        /// Rebuilds the encryption choices from the security combo box's current text:
        /// "WPA-Personal" or "WPA2-Personal" gives TKIP and AES, and any other text gives only
        /// NONE. The selection is then looked up from the model's stored encryption, not from the
        /// previous selection. FindStringExact returns -1 when the stored text is not in the new
        /// list, which leaves nothing selected. For example, stored "AES" with "Shared Key" chosen
        /// ends with no selection. When the index changes outside a load,
        /// encryptionTypeComboBox_SelectedIndexChanged stores the combo box's text.
        /// </summary>
        private void UpdateEncryptionTypes()
        {
            if ((this.securityTypeComboBox.Text == "WPA-Personal") || (this.securityTypeComboBox.Text == "WPA2-Personal"))
            {
                this.encryptionTypeComboBox.Items.Clear();
                object[] items = new object[] { "TKIP", "AES" };
                this.encryptionTypeComboBox.Items.AddRange(items);
            }
            else
            {
                this.encryptionTypeComboBox.Items.Clear();
                object[] objArray2 = new object[] { "NONE" };
                this.encryptionTypeComboBox.Items.AddRange(objArray2);
            }

            this.encryptionTypeComboBox.SelectedIndex = this.encryptionTypeComboBox.FindStringExact(this.m_ethernet["WIFI.ENCRYPTION"].ToString());
        }

        #region " New Handlers "
        /// <summary>
        /// Shared by the port boxes. The text is parsed as an int in the current culture and
        /// stored. Any exception, from the parse or from the model's setter, puts an icon left of
        /// the box and leaves the model unchanged. For example, "8080" stores 8080 and clears the
        /// error, while "80a" or empty text shows Invalid Value. The box is not reset here; its
        /// Leave handler does that.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && (m_ethernet != null) && (box != null))
            {
                try
                {
                    m_ethernet[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// IPAddress.Parse decides validity, and the model receives the address's ToString form,
        /// not the raw text. IPv6 text such as "::1" is also accepted. When the box loses focus,
        /// its Leave handler shows that stored form. A parse failure keeps the previous address in
        /// the model and shows Invalid Format.
        /// </summary>
        private void HandleIpAddressTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && (m_ethernet != null) && (box != null))
            {
                try
                {
                    IPAddress address = IPAddress.Parse(box.Text);
                    m_ethernet[command].Value = address.ToString();
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Format");
                }
            }
        }
        /// <summary>
        /// Shows the junction box controls of one TCP client only when the stored input type is
        /// CYLEDEX2. The check reads the model, not the combo box, so callers must store the new
        /// input type before calling this.
        /// </summary>
        private void ShowTCPCIQube(int TCPCNumber)
        {

            // Numbers outside 1 to 3 return here, so the switch has no default case.
            if (TCPCNumber < 1 || TCPCNumber > 3) return;
            switch (TCPCNumber)
            {
                case 1:
                    {
                        string v = ((SerialCommandList)this.m_ethernet["TCPC1.INPUT"]).MachineValue;
                        bool visible;
                        // The chained assignment gives the update-rate label, update-rate combo
                        // box, note and configuration button the same visibility. That visibility
                        // comes from one case-sensitive comparison of the stored machine value
                        // with "CYLEDEX2".
                        cyledexTCPC1ConfigurationButton.Visible = visible = (cbClient1CyledexUpdateLabel.Visible = cbClient1CyledexUpdate.Visible = cbClient1label_CyledexNote.Visible = v == "CYLEDEX2");
                        return;
                    }
                case 2:
                    {
                        string v = ((SerialCommandList)this.m_ethernet["TCPC2.INPUT"]).MachineValue;
                        bool visible;
                        // Same rule as client 1, using client 2's key and controls.
                        cyledexTCPC2ConfigurationButton.Visible = visible = (cbClient2CyledexUpdateLabel.Visible = cbClient2CyledexUpdate.Visible = cbClient2label_CyledexNote.Visible = v == "CYLEDEX2");
                        return;
                    }
                case 3:
                    {
                        string v = ((SerialCommandList)this.m_ethernet["TCPC3.INPUT"]).MachineValue;
                        bool visible;
                        // Same rule as client 1, using client 3's key and controls.
                        cyledexTCPC3ConfigurationButton.Visible = visible = (cbClient3CyledexUpdateLabel.Visible = cbClient3CyledexUpdate.Visible = cbClient3label_CyledexNote.Visible = v == "CYLEDEX2");
                        return;
                    }
            }
        }

        /// <summary>
        /// Copies the model into every tab. ON/OFF entries are compared case-insensitively with the
        /// invariant culture, so "on" or "On" checks a box and any other value unchecks it. List
        /// entries are refilled from the model before their text or index is set, because clearing
        /// the items drops the selection. If m_ethernet is null, nothing is loaded but the flag is
        /// still cleared.
        /// </summary>
        private void LoadData()
        {
            this.m_isLoading = true;
            if (this.m_ethernet != null)
            {
                checkBox_ETH_WIRED_ENABLE.Checked = string.Compare(((SerialCommandList)this.m_ethernet["WIRED.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_WIRED_DHCP.Checked = string.Compare(((SerialCommandList)this.m_ethernet["WIRED.DHCP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                this.wiredIPAddressTextBox.Text = this.m_ethernet["WIRED.IPADDR"].ToString();
                this.wiredNetmaskTextBox.Text = this.m_ethernet["WIRED.SUBNET"].ToString();
                this.wiredDefaultGatewayTextBox.Text = this.m_ethernet["WIRED.GATEWAY"].ToString();
                this.wiredPrimaryDnsTextBox.Text = this.m_ethernet["WIRED.PRIDNS"].ToString();
                this.wiredSecondaryDnsTextBox.Text = this.m_ethernet["WIRED.SECDNS"].ToString();
                this.wiredMacAddressTextBox.Text = this.m_ethernet["WIRED.MACID"].ToString();

                checkBox_ETH_WIFI_ENABLE.Checked = string.Compare(((SerialCommandList)this.m_ethernet["WIFI.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_WIFI_DHCP.Checked = string.Compare(((SerialCommandList)this.m_ethernet["WIFI.DHCP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_WIFI_DIRECT_ENABLED.Checked = string.Compare(((SerialCommandList)this.m_ethernet["DIRECT.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                this.ssidTextBox.Text = this.m_ethernet["WIFI.SSID"].ToString();
                // The Wi-Fi lists are filled from the model's human-readable values and then
                // selected by exact text. A stored value that is not in the list leaves
                // SelectedIndex at -1.
                LoadListControl(this.networkTypeComboBox, (SerialCommandList)this.m_ethernet["WIFI.NETWORK"]);
                this.networkTypeComboBox.SelectedIndex = this.networkTypeComboBox.FindStringExact(this.m_ethernet["WIFI.NETWORK"].ToString());
                LoadListControl(this.securityTypeComboBox, (SerialCommandList)this.m_ethernet["WIFI.SECURITY"]);
                this.securityTypeComboBox.SelectedIndex = this.securityTypeComboBox.FindStringExact(this.m_ethernet["WIFI.SECURITY"].ToString());
                LoadListControl(this.encryptionTypeComboBox, (SerialCommandList)this.m_ethernet["WIFI.ENCRYPTION"]);
                this.encryptionTypeComboBox.SelectedIndex = this.encryptionTypeComboBox.FindStringExact(this.m_ethernet["WIFI.ENCRYPTION"].ToString());
                // Replaces the encryption list just loaded from the model with the list that fits
                // the selected security type. It must run after the security selection above,
                // because it reads that combo box's text.
                this.UpdateEncryptionTypes();
                this.wifiIPAddressTextBox.Text = this.m_ethernet["WIFI.IPADDR"].ToString();
                this.wifiNetmaskTextBox.Text = this.m_ethernet["WIFI.SUBNET"].ToString();
                this.wifiDefaultGatewayTextBox.Text = this.m_ethernet["WIFI.GATEWAY"].ToString();
                this.wifiPrimaryDnsTextBox.Text = this.m_ethernet["WIFI.PRIDNS"].ToString();
                this.wifiSecondaryDnsTextBox.Text = this.m_ethernet["WIFI.SECDNS"].ToString();
                this.wifiMacAddressTextBox.Text = this.m_ethernet["WIFI.MACID"].ToString();
                this.securityKeyTextBox.Text = this.m_ethernet["WIFI.CRYPTO_KEY"].ToString();

                checkBox_ETH_TCP_SERVER_ENABLED.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPS.ENABLED"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_TCP_SERVER_ECHO.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPS.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_TCP_SERVER_RESPONSE.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPS.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                this.tcpServerPortTextBox.Text = this.m_ethernet["TCPS.PORT"].ToString(CultureInfo.CurrentCulture);
                this.tcpServerAlias.Text = this.m_ethernet["TCPS.NAME"].ToString(CultureInfo.CurrentCulture);
                // The server termination and input type combo boxes, and the stream server
                // termination below, keep the fixed designer items and are not refilled from the
                // model. Their selection comes from matching the stored text.
                this.tcpServerTerminComboBox.Text = this.m_ethernet["TCPS.LINETERM"].ToString(CultureInfo.CurrentCulture);
                this.tcpServerInputTypeComboBox.Text = this.m_ethernet["TCPS.INPUT"].ToString(CultureInfo.CurrentCulture);

                this.udpServerPortTextBox.Text = this.m_ethernet["UDPS.PORT"].ToString(CultureInfo.CurrentCulture);
                this.udpServerAlias.Text = this.m_ethernet["UDPS.NAME"].ToString(CultureInfo.CurrentCulture);
                this.udpServerTerminComboBox.Text = this.m_ethernet["UDPS.LINETERM"].ToString(CultureInfo.CurrentCulture);

                this.txtClient1RemoteServerIP.Text = this.m_ethernet["TCPC1.IPADDR"].ToString();
                this.txtClient1RemoteServerPort.Text = this.m_ethernet["TCPC1.PORT"].ToString(CultureInfo.CurrentCulture);
                this.tcpClient1Alias.Text = this.m_ethernet["TCPC1.NAME"].ToString(CultureInfo.CurrentCulture);
                checkBox_ETH_CLIENT1_ECHO.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPC1.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_CLIENT1_RESPONSE.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPC1.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                // The model holds the end-of-line delay in tenths. Convert.ToInt32 rounds any
                // non-integer stored value, and dividing by 10f gives the shown value; for
                // example, stored 25 shows as 2.5 and stored 255 as 25.5.
                float client1EndOfLineDelay = Convert.ToInt32(this.m_ethernet["TCPC1.EOLDLY"].Value) / 10f;
                this.txtClient1EndOfLineDelay.Text = client1EndOfLineDelay.ToString(CultureInfo.CurrentCulture);
                this.txtClient1Timeout.Text = this.m_ethernet["TCPC1.DISCTIME"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(this.cbClient1Termin, (SerialCommandList)this.m_ethernet["TCPC1.LINETERM"]);
                this.cbClient1Termin.Text = this.m_ethernet["TCPC1.LINETERM"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(this.cbClient1InputType, (SerialCommandList)this.m_ethernet["TCPC1.INPUT"]);
                this.cbClient1InputType.Text = this.m_ethernet["TCPC1.INPUT"].ToString(CultureInfo.CurrentCulture);
                // Called after the input type text is set, but it reads the model, so the junction
                // box controls follow the stored type even if the text matched no item.
                ShowTCPCIQube(1);
                // Replaces the designer's fixed update-rate items with the model's list before the
                // stored text is selected.
                LoadListControl(this.cbClient1CyledexUpdate, (SerialCommandList)this.m_ethernet["TCPC1.CYLEDEX.UPDATE"]);
                this.cbClient1CyledexUpdate.Text = this.m_ethernet["TCPC1.CYLEDEX.UPDATE"].ToString(CultureInfo.CurrentCulture);

                this.txtClient2RemoteServerIP.Text = this.m_ethernet["TCPC2.IPADDR"].ToString();
                this.txtClient2RemoteServerPort.Text = this.m_ethernet["TCPC2.PORT"].ToString(CultureInfo.CurrentCulture);
                this.tcpClient2Alias.Text = this.m_ethernet["TCPC2.NAME"].ToString(CultureInfo.CurrentCulture);
                checkBox_ETH_CLIENT2_ECHO.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPC2.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_CLIENT2_RESPONSE.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPC2.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                float client2EndOfLineDelay = Convert.ToInt32(this.m_ethernet["TCPC2.EOLDLY"].Value) / 10f;
                this.txtClient2EndOfLineDelay.Text = client2EndOfLineDelay.ToString(CultureInfo.CurrentCulture);
                this.txtClient2Timeout.Text = this.m_ethernet["TCPC2.DISCTIME"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(this.cbClient2Termin, (SerialCommandList)this.m_ethernet["TCPC2.LINETERM"]);
                this.cbClient2Termin.Text = this.m_ethernet["TCPC2.LINETERM"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(this.cbClient2InputType, (SerialCommandList)this.m_ethernet["TCPC2.INPUT"]);
                this.cbClient2InputType.Text = this.m_ethernet["TCPC2.INPUT"].ToString(CultureInfo.CurrentCulture);
                ShowTCPCIQube(2);
                LoadListControl(this.cbClient2CyledexUpdate, (SerialCommandList)this.m_ethernet["TCPC2.CYLEDEX.UPDATE"]);
                this.cbClient2CyledexUpdate.Text = this.m_ethernet["TCPC2.CYLEDEX.UPDATE"].ToString(CultureInfo.CurrentCulture);

                this.txtClient3RemoteServerIP.Text = this.m_ethernet["TCPC3.IPADDR"].ToString();
                this.txtClient3RemoteServerPort.Text = this.m_ethernet["TCPC3.PORT"].ToString(CultureInfo.CurrentCulture);
                this.tcpClient3Alias.Text = this.m_ethernet["TCPC3.NAME"].ToString(CultureInfo.CurrentCulture);
                checkBox_ETH_CLIENT3_ECHO.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPC3.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                checkBox_ETH_CLIENT3_RESPONSE.Checked = string.Compare(((SerialCommandList)this.m_ethernet["TCPC3.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                float client3EndOfLineDelay = Convert.ToInt32(this.m_ethernet["TCPC3.EOLDLY"].Value) / 10f;
                this.txtClient3EndOfLineDelay.Text = client3EndOfLineDelay.ToString(CultureInfo.CurrentCulture);
                this.txtClient3Timeout.Text = this.m_ethernet["TCPC3.DISCTIME"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(this.cbClient3Termin, (SerialCommandList)this.m_ethernet["TCPC3.LINETERM"]);
                this.cbClient3Termin.Text = this.m_ethernet["TCPC3.LINETERM"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(this.cbClient3InputType, (SerialCommandList)this.m_ethernet["TCPC3.INPUT"]);
                this.cbClient3InputType.Text = this.m_ethernet["TCPC3.INPUT"].ToString(CultureInfo.CurrentCulture);
                ShowTCPCIQube(3);
                LoadListControl(this.cbClient3CyledexUpdate, (SerialCommandList)this.m_ethernet["TCPC3.CYLEDEX.UPDATE"]);
                this.cbClient3CyledexUpdate.Text = this.m_ethernet["TCPC3.CYLEDEX.UPDATE"].ToString(CultureInfo.CurrentCulture);
            }
            // Cleared even when m_ethernet is null, which turns the edit handlers back on.
            this.m_isLoading = false;
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the command's human-readable values,
        /// inside BeginUpdate/EndUpdate so the list redraws once. Any other ListControl throws
        /// ApplicationException. OfType&lt;object&gt;() turns the array into the object[] that
        /// AddRange needs and drops null entries. Clearing the items also drops the selection, so
        /// callers set the text or index afterwards.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;
            if ((listBox != null))
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;
                if ((comboBox != null))
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// Copies the settings' tile image list and index to the title. It serves as the event
        /// handler and is also called once from the constructor.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            this.lblTitle.TileImage = this.m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = this.m_settings.TileImageIndex;
        }

        /// <summary>
        /// Turns the check state into "ON" or "OFF" and stores what the command's parameter list
        /// returns for it from GetHumanReadable. That keeps the check box writes in the same
        /// human-readable form the combo box handlers store. Skipped during LoadData, whose own
        /// Checked assignments raise this path.
        /// </summary>
        private void SetCheckboxSetting_ON_OFF(CheckBox checkBox, SerialCommandList command)
        {
            if (!m_isLoading && m_ethernet != null)
            {
                string onOff = checkBox.Checked ? "ON" : "OFF";
                command.Value = command.ParameterList.GetHumanReadable(onOff);
            }
        }
        #endregion

        #region " Wired Ethernet Controls "
        /// <summary>
        /// Each CheckedChanged handler in this section passes its box and matching model entry to
        /// SetCheckboxSetting_ON_OFF.
        /// </summary>
        private void checkBox_ETH_WIRED_ENABLE_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_WIRED_ENABLE, (SerialCommandList)this.m_ethernet["WIRED.ENABLED"]);
        }

        private void checkBox_ETH_WIRED_DHCP_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_WIRED_DHCP, (SerialCommandList)this.m_ethernet["WIRED.DHCP"]);
        }

        /// <summary>
        /// Rewrites the box from the model on leaving, so text that failed to parse is replaced by
        /// the last accepted address. The rewrite raises TextChanged again, which parses the stored
        /// value and clears the error icon when that value is a valid address.
        /// </summary>
        private void wiredIPAddressTextBox_Leave(object sender, EventArgs e)
        {
            this.wiredIPAddressTextBox.Text = this.m_ethernet["WIRED.IPADDR"].ToString();
        }

        /// <summary>
        /// The key string chooses the model entry; sender is this same box, and the parsing and
        /// error display happen in HandleIpAddressTextChanged.
        /// </summary>
        private void wiredIPAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIRED.IPADDR");
        }

        private void wiredNetmaskTextBox_Leave(object sender, EventArgs e)
        {
            this.wiredNetmaskTextBox.Text = this.m_ethernet["WIRED.SUBNET"].ToString();
        }

        private void wiredNetmaskTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIRED.SUBNET");
        }


        private void wiredDefaultGatewayTextBox_Leave(object sender, EventArgs e)
        {
            this.wiredDefaultGatewayTextBox.Text = this.m_ethernet["WIRED.GATEWAY"].ToString();
        }

        private void wiredDefaultGatewayTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIRED.GATEWAY");
        }

        private void wiredPrimaryDnsTextBox_Leave(object sender, EventArgs e)
        {
            this.wiredPrimaryDnsTextBox.Text = this.m_ethernet["WIRED.PRIDNS"].ToString();
        }

        private void wiredPrimaryDnsTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIRED.PRIDNS");
        }


        private void wiredSecondaryDnsTextBox_Leave(object sender, EventArgs e)
        {
            this.wiredSecondaryDnsTextBox.Text = this.m_ethernet["WIRED.SECDNS"].ToString();
        }

        private void wiredSecondaryDnsTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIRED.SECDNS");
        }

        #endregion

        #region " Wifi "
        private void checkBox_ETH_WIFI_ENABLE_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_WIFI_ENABLE, (SerialCommandList)this.m_ethernet["WIFI.ENABLED"]);
        }

        private void checkBox_ETH_WIFI_DHCP_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_WIFI_DHCP, (SerialCommandList)this.m_ethernet["WIFI.DHCP"]);
        }

        /// <summary>
        /// Stores the text exactly as typed, with no format check in this handler. An exception
        /// from the model's setter shows Invalid Value. This path sets no icon alignment, so the
        /// icon uses the provider's current alignment for this box.
        /// </summary>
        private void ssidTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    m_ethernet["WIFI.SSID"].Value = ssidTextBox.Text;
                    errorProvider1.SetError(sender as Control, "");
                }
                catch (Exception)
                {
                    errorProvider1.SetError(sender as Control, "Invalid Value");
                }
            }

        }
        /// <summary>
        /// Restores the last SSID the model accepted, which replaces rejected text.
        /// </summary>
        private void ssidTextBox_Leave(object sender, EventArgs e)
        {
            ssidTextBox.Text = this.m_ethernet["WIFI.SSID"].ToString();
        }

        /// <summary>
        /// Stores the displayed text, which is one of the model's human-readable values loaded by
        /// LoadListControl.
        /// </summary>
        private void networkTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["WIFI.NETWORK"].Value = networkTypeComboBox.Text;
            }
        }

        /// <summary>
        /// The encryption list is rebuilt for the new security choice before the security value is
        /// stored. UpdateEncryptionTypes reads the combo box's text and the stored encryption, not
        /// the stored security, so this order does not change the list it builds.
        /// </summary>
        private void securityTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!m_isLoading && (m_ethernet != null))
            {
                this.UpdateEncryptionTypes();
                m_ethernet["WIFI.SECURITY"].Value = securityTypeComboBox.Text;
            }
        }

        private void encryptionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["WIFI.ENCRYPTION"].Value = encryptionTypeComboBox.Text;
            }
        }

        private void wifiIPAddressTextBox_Leave(object sender, EventArgs e)
        {
            this.wifiIPAddressTextBox.Text = this.m_ethernet["WIFI.IPADDR"].ToString();
        }

        private void wifiIPAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIFI.IPADDR");
        }

        private void wifiNetmaskTextBox_Leave(object sender, EventArgs e)
        {
            this.wifiNetmaskTextBox.Text = this.m_ethernet["WIFI.SUBNET"].ToString();
        }

        private void wifiNetmaskTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIFI.SUBNET");
        }


        private void wifiDefaultGatewayTextBox_Leave(object sender, EventArgs e)
        {
            this.wifiDefaultGatewayTextBox.Text = this.m_ethernet["WIFI.GATEWAY"].ToString();
        }

        private void wifiDefaultGatewayTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIFI.GATEWAY");
        }

        private void wifiPrimaryDnsTextBox_Leave(object sender, EventArgs e)
        {
            this.wifiPrimaryDnsTextBox.Text = this.m_ethernet["WIFI.PRIDNS"].ToString();
        }

        private void wifiPrimaryDnsTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIFI.PRIDNS");
        }


        private void wifiSecondaryDnsTextBox_Leave(object sender, EventArgs e)
        {
            this.wifiSecondaryDnsTextBox.Text = this.m_ethernet["WIFI.SECDNS"].ToString();
        }

        private void wifiSecondaryDnsTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "WIFI.SECDNS");
        }

        /// <summary>
        /// Only switches the key's masking and changes no model entry, so it has no m_isLoading
        /// check. Checked shows the key as plain text.
        /// </summary>
        private void showWiFiPassword_CheckedChanged(object sender, EventArgs e)
        {
            securityKeyTextBox.UseSystemPasswordChar = !showWiFiPassword.Checked;
        }

        /// <summary>
        /// Stores the key as typed. Any limit on length or content comes from the model's setter,
        /// and an exception from it shows Invalid Value.
        /// </summary>
        private void securityKeyTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    this.m_ethernet["WIFI.CRYPTO_KEY"].Value = this.securityKeyTextBox.Text;
                    this.errorProvider1.SetError(sender as Control, "");
                }
                catch (Exception)
                {
                    this.errorProvider1.SetError(sender as Control, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// Restores the last key the model accepted when the box loses focus.
        /// </summary>
        private void securityKeyTextBox_Leave(object sender, EventArgs e)
        {
            this.securityKeyTextBox.Text = this.m_ethernet["WIFI.CRYPTO_KEY"].ToString();
        }

        /// <summary>
        /// Wi-Fi Direct uses its own DIRECT.ENABLED key, not one of the WIFI keys.
        /// </summary>
        private void checkBox_ETH_WIFI_DIRECT_ENABLED_CheckedChanged(object sender, EventArgs e)
        {
            this.SetCheckboxSetting_ON_OFF(checkBox_ETH_WIFI_DIRECT_ENABLED, (SerialCommandList)this.m_ethernet["DIRECT.ENABLED"]);
        }
        #endregion

        #region " TCP Server "
        private void checkBox_ETH_TCP_SERVER_ENABLED_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_TCP_SERVER_ENABLED, (SerialCommandList)this.m_ethernet["TCPS.ENABLED"]);
        }

        private void checkBox_ETH_TCP_SERVER_ECHO_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_TCP_SERVER_ECHO, (SerialCommandList)this.m_ethernet["TCPS.ECHO"]);
        }

        private void checkBox_ETH_TCP_SERVER_RESPONSE_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_TCP_SERVER_RESPONSE, (SerialCommandList)this.m_ethernet["TCPS.RESPONSE"]);
        }

        /// <summary>
        /// Uses the current culture, the same culture HandleIntegerTextChanged parses with, so the
        /// rewritten text parses back to the same port.
        /// </summary>
        private void tcpServerPortTextBox_Leave(object sender, EventArgs e)
        {
            this.tcpServerPortTextBox.Text = this.m_ethernet["TCPS.PORT"].ToString(CultureInfo.CurrentCulture);
        }

        private void tcpServerPortTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "TCPS.PORT");
        }

        /// <summary>
        /// Stores the alias text as typed. It catches any exception from the model's setter and
        /// puts the error icon to the left of the box.
        /// </summary>
        private void tcpServerAlias_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    m_ethernet["TCPS.NAME"].Value = tcpServerAlias.Text;
                    errorProvider1.SetError(tcpServerAlias, "");
                }
                catch
                {
                    errorProvider1.SetIconAlignment(tcpServerAlias, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(tcpServerAlias, "Invalid Entry");
                }
            }
        }

        /// <summary>
        /// Uses Value.ToString() rather than the entry's own ToString, so a null Value would throw
        /// here.
        /// </summary>
        private void tcpServerAlias_Leave(object sender, EventArgs e)
        {
            this.tcpServerAlias.Text = this.m_ethernet["TCPS.NAME"].Value.ToString();
        }

        /// <summary>
        /// The choices come from the fixed designer list, and the selected text is stored as is.
        /// </summary>
        private void cbTCPServerTermin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPS.LINETERM"].Value = tcpServerTerminComboBox.Text;
            }
        }

        /// <summary>
        /// The designer gives this combo box a single fixed choice, and the selected text is stored
        /// unchanged.
        /// </summary>
        private void cbTCPServerInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPS.INPUT"].Value = tcpServerInputTypeComboBox.Text;
            }
        }

        #endregion

        #region " Stream Server "
        /// <summary>
        /// The stream server mirrors the TCP server's port and alias handling, using the UDPS keys.
        /// </summary>
        private void udpServerPortTextBox_Leave(object sender, EventArgs e)
        {
            this.udpServerPortTextBox.Text = this.m_ethernet["UDPS.PORT"].ToString(CultureInfo.CurrentCulture);
        }

        private void udpServerPortTextBox_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "UDPS.PORT");
        }

        private void udpServerAlias_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    m_ethernet["UDPS.NAME"].Value = udpServerAlias.Text;
                    errorProvider1.SetError(udpServerAlias, "");
                }
                catch
                {
                    errorProvider1.SetIconAlignment(udpServerAlias, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(udpServerAlias, "Invalid Entry");
                }
            }
        }

        private void udpServerAlias_Leave(object sender, EventArgs e)
        {
            this.udpServerAlias.Text = this.m_ethernet["UDPS.NAME"].Value.ToString();
        }

        private void cbUDPServerTermin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                // Stores the selected termination text for the stream server, from the same fixed
                // list the TCP server uses.
                m_ethernet["UDPS.LINETERM"].Value = udpServerTerminComboBox.Text;
            }
        }

        #endregion

        #region " TCP Client 1 "
        private void checkBox_ETH_CLIENT1_ECHO_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_CLIENT1_ECHO, (SerialCommandList)this.m_ethernet["TCPC1.ECHO"]);
        }

        private void checkBox_ETH_CLIENT1_RESPONSE_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_CLIENT1_RESPONSE, (SerialCommandList)this.m_ethernet["TCPC1.RESPONSE"]);
        }

        /// <summary>
        /// Restores the last accepted remote address; the rewrite raises TextChanged, which parses
        /// and stores the same value.
        /// </summary>
        private void client1RemoteServerIP_Leave(object sender, EventArgs e)
        {
            this.txtClient1RemoteServerIP.Text = this.m_ethernet["TCPC1.IPADDR"].ToString();
        }

        private void client1RemoteServerIP_TextChanged(object sender, EventArgs e)
        {
            // Passes the field instead of sender; both refer to the same box.
            this.HandleIpAddressTextChanged(this.txtClient1RemoteServerIP, "TCPC1.IPADDR");
        }

        private void client1RemoteServerPort_Leave(object sender, EventArgs e)
        {
            // Unlike the other port Leave handlers, this uses the parameterless ToString rather
            // than the current-culture overload.
            this.txtClient1RemoteServerPort.Text = this.m_ethernet["TCPC1.PORT"].ToString();
        }

        private void client1RemoteServerPort_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(this.txtClient1RemoteServerPort, "TCPC1.PORT");
        }

        private void tcpClient1Alias_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    m_ethernet["TCPC1.NAME"].Value = tcpClient1Alias.Text;
                    errorProvider1.SetError(tcpClient1Alias, "");
                }
                catch
                {
                    errorProvider1.SetIconAlignment(tcpClient1Alias, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(tcpClient1Alias, "Invalid Entry");
                }
            }
        }

        private void tcpClient1Alias_Leave(object sender, EventArgs e)
        {
            this.tcpClient1Alias.Text = this.m_ethernet["TCPC1.NAME"].Value.ToString();
        }

        /// <summary>
        /// Parses seconds in the current culture and stores tenths as a float: "2.5" stores 25f and
        /// "25.5" stores 255f. In a culture with a comma decimal separator, "2,5" is the accepted
        /// form. The 0 - 25.5 message appears for a parse failure or for an exception from the
        /// model's setter.
        /// </summary>
        private void txtClient1EndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    float endOfLineDelay = float.Parse(txtClient1EndOfLineDelay.Text, CultureInfo.CurrentCulture);
                    m_ethernet["TCPC1.EOLDLY"].Value = endOfLineDelay * 10f;
                    errorProvider1.SetError(txtClient1EndOfLineDelay, string.Empty);
                }
                catch
                {
                    errorProvider1.SetIconAlignment(txtClient1EndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(txtClient1EndOfLineDelay, "Invalid Entry. Must be 0 - 25.5");
                }
            }
        }

        /// <summary>
        /// Reads the stored tenths back through Convert.ToInt32 and divides by 10; for example,
        /// stored 25 shows "2.5". The rewrite raises TextChanged, which parses "2.5" and stores 25
        /// again.
        /// </summary>
        private void txtClient1EndOfLineDelay_Leave(object sender, EventArgs e)
        {
            float endOfLineDelay = Convert.ToInt32(m_ethernet["TCPC1.EOLDLY"].Value) / 10f;
            txtClient1EndOfLineDelay.Text = endOfLineDelay.ToString(CultureInfo.CurrentCulture);
        }

        private void cbClient1Termin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPC1.LINETERM"].Value = cbClient1Termin.Text;
            }
        }

        private void txtClient1Timeout_Leave(object sender, EventArgs e)
        {
            this.txtClient1Timeout.Text = this.m_ethernet["TCPC1.DISCTIME"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Checks the range: only whole numbers from 0 to 60 are stored. For example, "30" stores
        /// 30, while "61", "-1" or "abc" shows Value out of range and keeps the old value. TryParse
        /// means no exception path is needed.
        /// </summary>
        private void txtClient1Timeout_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                int timeout;
                if (int.TryParse(this.txtClient1Timeout.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out timeout) && ((timeout >= 0) && (timeout <= 60)))
                {
                    m_ethernet["TCPC1.DISCTIME"].Value = timeout;
                    this.errorProvider1.SetError(sender as Control, "");
                }
                else
                {
                    this.errorProvider1.SetError(sender as Control, "Value out of range.");
                }
            }
        }

        /// <summary>
        /// Stores the new type first, because ShowTCPCIQube reads the model rather than this combo
        /// box.
        /// </summary>
        private void cbClient1InputType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPC1.INPUT"].Value = cbClient1InputType.Text;
                this.ShowTCPCIQube(1);
            }
        }

        /// <summary>
        /// Stores the update-rate text. That combo box is only visible while the stored input type
        /// is CYLEDEX2.
        /// </summary>
        private void cbClient1CyledexUpdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPC1.CYLEDEX.UPDATE"].Value = cbClient1CyledexUpdate.Text;
            }
        }

        /// <summary>
        /// Checks the stored input type again, so the dialog opens only for a client set to CYLEDEX2,
        /// even if the button is somehow clicked while another type is stored.
        /// </summary>
        private void cyledexTCPC1ConfigurationButton_Click(object sender, EventArgs e)
        {
            SerialCommandList inputMethod = (SerialCommandList)this.m_ethernet["TCPC1.INPUT"];
            if (inputMethod.MachineValue == "CYLEDEX2")
            {
                // Gets the junction box registered under "#TCPC1" and shows its host dialog
                // modally, owned by this control. The using block disposes the form after it
                // closes.
                JunctionBoxData junctionBox = this.m_junctionBoxes.GetJunctionBox("#TCPC1");
                using (JunctionBoxHostForm form = new JunctionBoxHostForm(this.m_indicator, junctionBox, this.m_parentComm))
                {
                    form.ShowDialog(this);
                }
            }
        }
        #endregion

        #region " TCP Client 2 "
        /// <summary>
        /// The client 2 handlers match client 1's, using the TCPC2 keys and client 2's controls.
        /// </summary>
        private void checkBox_ETH_CLIENT2_ECHO_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_CLIENT2_ECHO, (SerialCommandList)this.m_ethernet["TCPC2.ECHO"]);
        }

        private void checkBox_ETH_CLIENT2_RESPONSE_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_CLIENT2_RESPONSE, (SerialCommandList)this.m_ethernet["TCPC2.RESPONSE"]);
        }

        private void txtClient2RemoteServerIP_Leave(object sender, EventArgs e)
        {
            this.txtClient2RemoteServerIP.Text = this.m_ethernet["TCPC2.IPADDR"].ToString();
        }

        private void txtClient2RemoteServerIP_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "TCPC2.IPADDR");
        }

        private void txtClient2RemoteServerPort_Leave(object sender, EventArgs e)
        {
            this.txtClient2RemoteServerPort.Text = this.m_ethernet["TCPC2.PORT"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtClient2RemoteServerPort_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "TCPC2.PORT");
        }

        private void tcpClient2Alias_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    m_ethernet["TCPC2.NAME"].Value = tcpClient2Alias.Text;
                    errorProvider1.SetError(tcpClient2Alias, "");
                }
                catch
                {
                    errorProvider1.SetIconAlignment(tcpClient2Alias, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(tcpClient2Alias, "Invalid Entry");
                }
            }
        }

        private void tcpClient2Alias_Leave(object sender, EventArgs e)
        {
            this.tcpClient2Alias.Text = this.m_ethernet["TCPC2.NAME"].Value.ToString();
        }

        /// <summary>
        /// Despite its prefix, InitializeComponent wires this to the txtClient2EndOfLineDelay text
        /// box. It uses client 1's conversion, so "2.5" stores 25f as tenths.
        /// </summary>
        private void cbClient2EndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    float endOfLineDelay = float.Parse(txtClient2EndOfLineDelay.Text, CultureInfo.CurrentCulture);
                    m_ethernet["TCPC2.EOLDLY"].Value = endOfLineDelay * 10f;
                    errorProvider1.SetError(txtClient2EndOfLineDelay, string.Empty);
                }
                catch
                {
                    errorProvider1.SetIconAlignment(txtClient2EndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(txtClient2EndOfLineDelay, "Invalid Entry. Must be 0 - 25.5");
                }
            }
        }

        private void txtClient2EndOfLineDelay_Leave(object sender, EventArgs e)
        {
            float endOfLineDelay = Convert.ToInt32(m_ethernet["TCPC2.EOLDLY"].Value) / 10f;
            txtClient2EndOfLineDelay.Text = endOfLineDelay.ToString(CultureInfo.CurrentCulture);
        }

        private void cbClient2Termin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPC2.LINETERM"].Value = cbClient2Termin.Text;
            }
        }

        private void txtClient2Timeout_Leave(object sender, EventArgs e)
        {
            this.txtClient2Timeout.Text = this.m_ethernet["TCPC2.DISCTIME"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtClient2Timeout_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                int timeout;
                // Only whole seconds from 0 to 60 are stored; anything else keeps the old value
                // and shows Value out of range.
                if (int.TryParse(this.txtClient2Timeout.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out timeout) && ((timeout >= 0) && (timeout <= 60)))
                {
                    m_ethernet["TCPC2.DISCTIME"].Value = timeout;
                    this.errorProvider1.SetError(sender as Control, "");
                }
                else
                {
                    this.errorProvider1.SetError(sender as Control, "Value out of range.");
                }
            }
        }

        private void cbClient2Input_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                // Stores the type before ShowTCPCIQube(2) reads it back from the model.
                m_ethernet["TCPC2.INPUT"].Value = cbClient2InputType.Text;
                this.ShowTCPCIQube(2);
            }
        }

        private void cbClient2CyledexUpdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPC2.CYLEDEX.UPDATE"].Value = cbClient2CyledexUpdate.Text;
            }
        }

        private void cyledexTCPC2ConfigurationButton_Click(object sender, EventArgs e)
        {
            SerialCommandList inputMethod = (SerialCommandList)this.m_ethernet["TCPC2.INPUT"];
            // Opens the "#TCPC2" junction box dialog only if the stored input type is CYLEDEX2,
            // the same check client 1 makes.
            if (inputMethod.MachineValue == "CYLEDEX2")
            {
                JunctionBoxData junctionBox = this.m_junctionBoxes.GetJunctionBox("#TCPC2");
                using (JunctionBoxHostForm formBox = new JunctionBoxHostForm(this.m_indicator, junctionBox, this.m_parentComm))
                {
                    formBox.ShowDialog(this);
                }
            }
        }
        #endregion

        #region " TCP Client 3 "
        /// <summary>
        /// The client 3 handlers match client 1's, using the TCPC3 keys and client 3's controls.
        /// </summary>
        private void checkBox_ETH_CLIENT3_ECHO_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_CLIENT3_ECHO, (SerialCommandList)this.m_ethernet["TCPC3.ECHO"]);
        }
        private void checkBox_ETH_CLIENT3_RESPONSE_CheckedChanged(object sender, EventArgs e)
        {
            SetCheckboxSetting_ON_OFF(checkBox_ETH_CLIENT3_RESPONSE, (SerialCommandList)this.m_ethernet["TCPC3.RESPONSE"]);
        }

        private void txtClient3RemoteServerIP_Leave(object sender, EventArgs e)
        {
            this.txtClient3RemoteServerIP.Text = this.m_ethernet["TCPC3.IPADDR"].ToString();
        }

        private void txtClient3RemoteServerIP_TextChanged(object sender, EventArgs e)
        {
            this.HandleIpAddressTextChanged(sender as TextBox, "TCPC3.IPADDR");
        }

        private void txtClient3RemoteServerPort_Leave(object sender, EventArgs e)
        {
            this.txtClient3RemoteServerPort.Text = this.m_ethernet["TCPC3.PORT"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtClient3RemoteServerPort_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "TCPC3.PORT");
        }

        private void tcpClient3Alias_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    m_ethernet["TCPC3.NAME"].Value = tcpClient3Alias.Text;
                    errorProvider1.SetError(tcpClient3Alias, "");
                }
                catch
                {
                    errorProvider1.SetIconAlignment(tcpClient3Alias, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(tcpClient3Alias, "Invalid Entry");
                }
            }
        }

        private void tcpClient3Alias_Leave(object sender, EventArgs e)
        {
            this.tcpClient3Alias.Text = this.m_ethernet["TCPC3.NAME"].Value.ToString();
        }

        /// <summary>
        /// Wired to txtClient3EndOfLineDelay. It stores the parsed seconds times ten, so "0.5"
        /// stores 5f.
        /// </summary>
        private void cbClient3EndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                try
                {
                    float endOfLineDelay = float.Parse(txtClient3EndOfLineDelay.Text, CultureInfo.CurrentCulture);
                    m_ethernet["TCPC3.EOLDLY"].Value = endOfLineDelay * 10f;
                    errorProvider1.SetError(txtClient3EndOfLineDelay, string.Empty);
                }
                catch
                {
                    errorProvider1.SetIconAlignment(txtClient3EndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(txtClient3EndOfLineDelay, "Invalid Entry. Must be 0 - 25.5");
                }
            }
        }

        private void txtClient3EndOfLineDelay_Leave(object sender, EventArgs e)
        {
            float endOfLineDelay = Convert.ToInt32(m_ethernet["TCPC3.EOLDLY"].Value) / 10f;
            txtClient3EndOfLineDelay.Text = endOfLineDelay.ToString(CultureInfo.CurrentCulture);
        }

        private void cbClient3Termin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPC3.LINETERM"].Value = cbClient3Termin.Text;
            }
        }

        private void txtClient3Timeout_Leave(object sender, EventArgs e)
        {
            this.txtClient3Timeout.Text = this.m_ethernet["TCPC3.DISCTIME"].ToString(CultureInfo.CurrentCulture);
        }

        private void txtClient3Timeout_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                int timeout;
                // The same 0 to 60 whole-second rule as the other clients.
                if (int.TryParse(this.txtClient3Timeout.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out timeout) && ((timeout >= 0) && (timeout <= 60)))
                {
                    m_ethernet["TCPC3.DISCTIME"].Value = timeout;
                    this.errorProvider1.SetError(sender as Control, "");
                }
                else
                {
                    this.errorProvider1.SetError(sender as Control, "Value out of range.");
                }
            }
        }

        private void cbClient3Input_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                // Stored first, because ShowTCPCIQube(3) decides visibility from the model's
                // value.
                m_ethernet["TCPC3.INPUT"].Value = cbClient3InputType.Text;
                this.ShowTCPCIQube(3);
            }
        }

        private void cbClient3CyledexUpdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_ethernet != null))
            {
                m_ethernet["TCPC3.CYLEDEX.UPDATE"].Value = cbClient3CyledexUpdate.Text;
            }
        }


        private void cyledexTCPC3ConfigurationButton_Click(object sender, EventArgs e)
        {
            SerialCommandList inputMethod = (SerialCommandList)this.m_ethernet["TCPC3.INPUT"];
            // Opens the "#TCPC3" junction box dialog modally, and only for a stored CYLEDEX2 input
            // type.
            if (inputMethod.MachineValue == "CYLEDEX2")
            {
                JunctionBoxData junctionBox = this.m_junctionBoxes.GetJunctionBox("#TCPC3");
                using (JunctionBoxHostForm form = new JunctionBoxHostForm(this.m_indicator, junctionBox, this.m_parentComm))
                {
                    form.ShowDialog(this);
                }
            }
        }

        #endregion

        /// <summary>
        /// Releases the designer components, which are the image lists and the error provider.
        /// base.Dispose disposes the child controls, including a text view that SetView left inside
        /// panel2.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates seven tab pages (wired, Wi-Fi, TCP server, stream server and
        /// three TCP clients) with their controls, and hooks the TextChanged, Leave,
        /// CheckedChanged, SelectedIndexChanged and Click events to the handlers above. The fixed
        /// items added here to several combo boxes stay only until LoadData refills the Wi-Fi and
        /// client lists from the model. The server termination, server input type and stream
        /// termination lists keep them. Layout is suspended while building and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EthernetTCPControl));
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.errorProvider1 = new ErrorProvider(this.components);
            this.panel2 = new Panel();
            this.tabSections = new TabControl();
            this.tpWired = new TabPage();
            this.checkBox_ETH_WIRED_DHCP = new CheckBox();
            this.checkBox_ETH_WIRED_ENABLE = new CheckBox();
            this.wiredMacAddressTextBox = new TextBox();
            this.label10 = new Label();
            this.wiredDefaultGatewayTextBox = new TextBox();
            this.label6 = new Label();
            this.wiredSecondaryDnsTextBox = new TextBox();
            this.label5 = new Label();
            this.wiredPrimaryDnsTextBox = new TextBox();
            this.label4 = new Label();
            this.wiredNetmaskTextBox = new TextBox();
            this.label2 = new Label();
            this.wiredIPAddressTextBox = new TextBox();
            this.label3 = new Label();
            this.tpWireless = new TabPage();
            this.checkBox_ETH_WIFI_DIRECT_ENABLED = new CheckBox();
            this.checkBox_ETH_WIFI_DHCP = new CheckBox();
            this.checkBox_ETH_WIFI_ENABLE = new CheckBox();
            this.showWiFiPassword = new CheckBox();
            this.encryptionTypeComboBox = new ComboBox();
            this.securityTypeComboBox = new ComboBox();
            this.networkTypeComboBox = new ComboBox();
            this.label40 = new Label();
            this.securityKeyTextBox = new TextBox();
            this.label41 = new Label();
            this.label42 = new Label();
            this.label43 = new Label();
            this.ssidTextBox = new TextBox();
            this.label45 = new Label();
            this.wifiMacAddressTextBox = new TextBox();
            this.label32 = new Label();
            this.wifiDefaultGatewayTextBox = new TextBox();
            this.label33 = new Label();
            this.wifiSecondaryDnsTextBox = new TextBox();
            this.label34 = new Label();
            this.wifiPrimaryDnsTextBox = new TextBox();
            this.label35 = new Label();
            this.wifiNetmaskTextBox = new TextBox();
            this.label36 = new Label();
            this.wifiIPAddressTextBox = new TextBox();
            this.label38 = new Label();
            this.tpTCPServer = new TabPage();
            this.checkBox_ETH_TCP_SERVER_RESPONSE = new CheckBox();
            this.checkBox_ETH_TCP_SERVER_ECHO = new CheckBox();
            this.checkBox_ETH_TCP_SERVER_ENABLED = new CheckBox();
            this.tcpServerAlias = new TextBox();
            this.label39 = new Label();
            this.tcpServerInputTypeComboBox = new ComboBox();
            this.tcpServerTerminComboBox = new ComboBox();
            this.tcpServerPortTextBox = new TextBox();
            this.label7 = new Label();
            this.label16 = new Label();
            this.label14 = new Label();
            this.tpUDPServer = new TabPage();
            this.udpServerAlias = new TextBox();
            this.label44 = new Label();
            this.udpServerTerminComboBox = new ComboBox();
            this.label15 = new Label();
            this.udpServerPortTextBox = new TextBox();
            this.label13 = new Label();
            this.tpTCPClient1 = new TabPage();
            this.checkBox_ETH_CLIENT1_RESPONSE = new CheckBox();
            this.checkBox_ETH_CLIENT1_ECHO = new CheckBox();
            this.cbClient1label_CyledexNote = new Label();
            this.cbClient1CyledexUpdate = new ComboBox();
            this.cbClient1CyledexUpdateLabel = new Label();
            this.cyledexTCPC1ConfigurationButton = new Button();
            this.tcpClient1Alias = new TextBox();
            this.label46 = new Label();
            this.cbClient1InputType = new ComboBox();
            this.cbClient1Termin = new ComboBox();
            this.label25 = new Label();
            this.txtClient1Timeout = new TextBox();
            this.label23 = new Label();
            this.label24 = new Label();
            this.txtClient1EndOfLineDelay = new TextBox();
            this.label18 = new Label();
            this.txtClient1RemoteServerPort = new TextBox();
            this.label9 = new Label();
            this.txtClient1RemoteServerIP = new TextBox();
            this.label8 = new Label();
            this.tpTCPClient2 = new TabPage();
            this.checkBox_ETH_CLIENT2_RESPONSE = new CheckBox();
            this.checkBox_ETH_CLIENT2_ECHO = new CheckBox();
            this.cbClient2label_CyledexNote = new Label();
            this.cbClient2CyledexUpdate = new ComboBox();
            this.cbClient2CyledexUpdateLabel = new Label();
            this.cyledexTCPC2ConfigurationButton = new Button();
            this.tcpClient2Alias = new TextBox();
            this.label47 = new Label();
            this.cbClient2InputType = new ComboBox();
            this.cbClient2Termin = new ComboBox();
            this.label20 = new Label();
            this.txtClient2Timeout = new TextBox();
            this.label22 = new Label();
            this.label26 = new Label();
            this.txtClient2EndOfLineDelay = new TextBox();
            this.label29 = new Label();
            this.txtClient2RemoteServerPort = new TextBox();
            this.label30 = new Label();
            this.txtClient2RemoteServerIP = new TextBox();
            this.label31 = new Label();
            this.tpTCPClient3 = new TabPage();
            this.checkBox_ETH_CLIENT3_RESPONSE = new CheckBox();
            this.cbClient3label_CyledexNote = new Label();
            this.checkBox_ETH_CLIENT3_ECHO = new CheckBox();
            this.cbClient3CyledexUpdate = new ComboBox();
            this.cbClient3CyledexUpdateLabel = new Label();
            this.cyledexTCPC3ConfigurationButton = new Button();
            this.tcpClient3Alias = new TextBox();
            this.label50 = new Label();
            this.cbClient3InputType = new ComboBox();
            this.cbClient3Termin = new ComboBox();
            this.label51 = new Label();
            this.txtClient3Timeout = new TextBox();
            this.label52 = new Label();
            this.label53 = new Label();
            this.txtClient3EndOfLineDelay = new TextBox();
            this.label56 = new Label();
            this.txtClient3RemoteServerPort = new TextBox();
            this.label57 = new Label();
            this.txtClient3RemoteServerIP = new TextBox();
            this.label58 = new Label();
            this.lblTitle = new TileLabel();
            ((ISupportInitialize) this.errorProvider1).BeginInit();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tpWired.SuspendLayout();
            this.tpWireless.SuspendLayout();
            this.tpTCPServer.SuspendLayout();
            this.tpUDPServer.SuspendLayout();
            this.tpTCPClient1.SuspendLayout();
            this.tpTCPClient2.SuspendLayout();
            this.tpTCPClient3.SuspendLayout();
            base.SuspendLayout();
            this.imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Red;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList2.ImageStream = (ImageListStreamer) resources.GetObject("imageList2.ImageStream");
            this.imageList2.TransparentColor = Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.errorProvider1.ContainerControl = this;
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0x20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x240, 0x1d4);
            this.panel2.TabIndex = 4;
            this.tabSections.Controls.Add(this.tpWired);
            this.tabSections.Controls.Add(this.tpWireless);
            this.tabSections.Controls.Add(this.tpTCPServer);
            this.tabSections.Controls.Add(this.tpUDPServer);
            this.tabSections.Controls.Add(this.tpTCPClient1);
            this.tabSections.Controls.Add(this.tpTCPClient2);
            this.tabSections.Controls.Add(this.tpTCPClient3);
            this.tabSections.Location = new Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new Size(0x21a, 420);
            this.tabSections.TabIndex = 0;
            this.tpWired.AutoScroll = true;
            this.tpWired.Controls.Add(this.checkBox_ETH_WIRED_DHCP);
            this.tpWired.Controls.Add(this.checkBox_ETH_WIRED_ENABLE);
            this.tpWired.Controls.Add(this.wiredMacAddressTextBox);
            this.tpWired.Controls.Add(this.label10);
            this.tpWired.Controls.Add(this.wiredDefaultGatewayTextBox);
            this.tpWired.Controls.Add(this.label6);
            this.tpWired.Controls.Add(this.wiredSecondaryDnsTextBox);
            this.tpWired.Controls.Add(this.label5);
            this.tpWired.Controls.Add(this.wiredPrimaryDnsTextBox);
            this.tpWired.Controls.Add(this.label4);
            this.tpWired.Controls.Add(this.wiredNetmaskTextBox);
            this.tpWired.Controls.Add(this.label2);
            this.tpWired.Controls.Add(this.wiredIPAddressTextBox);
            this.tpWired.Controls.Add(this.label3);
            this.tpWired.Location = new Point(4, 0x16);
            this.tpWired.Name = "tpWired";
            this.tpWired.Size = new Size(0x212, 0x18a);
            this.tpWired.TabIndex = 7;
            this.tpWired.Text = "Wired Adapter";
            this.tpWired.UseVisualStyleBackColor = true;
            this.checkBox_ETH_WIRED_DHCP.AutoSize = true;
            this.checkBox_ETH_WIRED_DHCP.Location = new Point(0x27, 0x36);
            this.checkBox_ETH_WIRED_DHCP.Name = "checkBox_ETH_WIRED_DHCP";
            this.checkBox_ETH_WIRED_DHCP.Size = new Size(0x5c, 0x11);
            this.checkBox_ETH_WIRED_DHCP.TabIndex = 0x4e;
            this.checkBox_ETH_WIRED_DHCP.Text = "Enable DHCP";
            this.checkBox_ETH_WIRED_DHCP.UseVisualStyleBackColor = true;
            this.checkBox_ETH_WIRED_DHCP.CheckedChanged += new EventHandler(this.checkBox_ETH_WIRED_DHCP_CheckedChanged);
            this.checkBox_ETH_WIRED_ENABLE.AutoSize = true;
            this.checkBox_ETH_WIRED_ENABLE.Location = new Point(0x27, 0x1a);
            this.checkBox_ETH_WIRED_ENABLE.Name = "checkBox_ETH_WIRED_ENABLE";
            this.checkBox_ETH_WIRED_ENABLE.Size = new Size(130, 0x11);
            this.checkBox_ETH_WIRED_ENABLE.TabIndex = 0x4d;
            this.checkBox_ETH_WIRED_ENABLE.Text = "Enable Wired Adapter";
            this.checkBox_ETH_WIRED_ENABLE.UseVisualStyleBackColor = true;
            this.checkBox_ETH_WIRED_ENABLE.CheckedChanged += new EventHandler(this.checkBox_ETH_WIRED_ENABLE_CheckedChanged);
            this.wiredMacAddressTextBox.Location = new Point(0x100, 0x21);
            this.wiredMacAddressTextBox.Name = "wiredMacAddressTextBox";
            this.wiredMacAddressTextBox.ReadOnly = true;
            this.wiredMacAddressTextBox.Size = new Size(0xb0, 20);
            this.wiredMacAddressTextBox.TabIndex = 15;
            this.label10.BackColor = Color.Transparent;
            this.label10.Location = new Point(0x100, 0x10);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0xb0, 0x10);
            this.label10.TabIndex = 14;
            this.label10.Text = "MAC Address (Read Only)";
            this.wiredDefaultGatewayTextBox.Location = new Point(0x26, 0xc7);
            this.wiredDefaultGatewayTextBox.Name = "wiredDefaultGatewayTextBox";
            this.wiredDefaultGatewayTextBox.Size = new Size(0xb0, 20);
            this.wiredDefaultGatewayTextBox.TabIndex = 9;
            this.wiredDefaultGatewayTextBox.TextChanged += new EventHandler(this.wiredDefaultGatewayTextBox_TextChanged);
            this.wiredDefaultGatewayTextBox.Leave += new EventHandler(this.wiredDefaultGatewayTextBox_Leave);
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(0x26, 0xb6);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0xb0, 0x10);
            this.label6.TabIndex = 8;
            this.label6.Text = "Default Gateway";
            this.wiredSecondaryDnsTextBox.Location = new Point(0x26, 0x11f);
            this.wiredSecondaryDnsTextBox.Name = "wiredSecondaryDnsTextBox";
            this.wiredSecondaryDnsTextBox.Size = new Size(0xb0, 20);
            this.wiredSecondaryDnsTextBox.TabIndex = 13;
            this.wiredSecondaryDnsTextBox.TextChanged += new EventHandler(this.wiredSecondaryDnsTextBox_TextChanged);
            this.wiredSecondaryDnsTextBox.Leave += new EventHandler(this.wiredSecondaryDnsTextBox_Leave);
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(0x26, 0x10e);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xb0, 0x10);
            this.label5.TabIndex = 12;
            this.label5.Text = "Secondary DNS";
            this.wiredPrimaryDnsTextBox.Location = new Point(0x26, 0xf3);
            this.wiredPrimaryDnsTextBox.Name = "wiredPrimaryDnsTextBox";
            this.wiredPrimaryDnsTextBox.Size = new Size(0xb0, 20);
            this.wiredPrimaryDnsTextBox.TabIndex = 11;
            this.wiredPrimaryDnsTextBox.TextChanged += new EventHandler(this.wiredPrimaryDnsTextBox_TextChanged);
            this.wiredPrimaryDnsTextBox.Leave += new EventHandler(this.wiredPrimaryDnsTextBox_Leave);
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(0x26, 0xe2);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0xb0, 0x10);
            this.label4.TabIndex = 10;
            this.label4.Text = "Primary DNS";
            this.wiredNetmaskTextBox.Location = new Point(0x26, 0x9b);
            this.wiredNetmaskTextBox.Name = "wiredNetmaskTextBox";
            this.wiredNetmaskTextBox.Size = new Size(0xb0, 20);
            this.wiredNetmaskTextBox.TabIndex = 7;
            this.wiredNetmaskTextBox.TextChanged += new EventHandler(this.wiredNetmaskTextBox_TextChanged);
            this.wiredNetmaskTextBox.Leave += new EventHandler(this.wiredNetmaskTextBox_Leave);
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(0x26, 0x8a);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xb0, 0x10);
            this.label2.TabIndex = 6;
            this.label2.Text = "Netmask";
            this.wiredIPAddressTextBox.Location = new Point(0x26, 0x6f);
            this.wiredIPAddressTextBox.Name = "wiredIPAddressTextBox";
            this.wiredIPAddressTextBox.Size = new Size(0xb0, 20);
            this.wiredIPAddressTextBox.TabIndex = 5;
            this.wiredIPAddressTextBox.TextChanged += new EventHandler(this.wiredIPAddressTextBox_TextChanged);
            this.wiredIPAddressTextBox.Leave += new EventHandler(this.wiredIPAddressTextBox_Leave);
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(0x26, 0x5e);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0xb3, 0x10);
            this.label3.TabIndex = 4;
            this.label3.Text = "IP Address";
            this.tpWireless.AutoScroll = true;
            this.tpWireless.Controls.Add(this.checkBox_ETH_WIFI_DIRECT_ENABLED);
            this.tpWireless.Controls.Add(this.checkBox_ETH_WIFI_DHCP);
            this.tpWireless.Controls.Add(this.checkBox_ETH_WIFI_ENABLE);
            this.tpWireless.Controls.Add(this.showWiFiPassword);
            this.tpWireless.Controls.Add(this.encryptionTypeComboBox);
            this.tpWireless.Controls.Add(this.securityTypeComboBox);
            this.tpWireless.Controls.Add(this.networkTypeComboBox);
            this.tpWireless.Controls.Add(this.label40);
            this.tpWireless.Controls.Add(this.securityKeyTextBox);
            this.tpWireless.Controls.Add(this.label41);
            this.tpWireless.Controls.Add(this.label42);
            this.tpWireless.Controls.Add(this.label43);
            this.tpWireless.Controls.Add(this.ssidTextBox);
            this.tpWireless.Controls.Add(this.label45);
            this.tpWireless.Controls.Add(this.wifiMacAddressTextBox);
            this.tpWireless.Controls.Add(this.label32);
            this.tpWireless.Controls.Add(this.wifiDefaultGatewayTextBox);
            this.tpWireless.Controls.Add(this.label33);
            this.tpWireless.Controls.Add(this.wifiSecondaryDnsTextBox);
            this.tpWireless.Controls.Add(this.label34);
            this.tpWireless.Controls.Add(this.wifiPrimaryDnsTextBox);
            this.tpWireless.Controls.Add(this.label35);
            this.tpWireless.Controls.Add(this.wifiNetmaskTextBox);
            this.tpWireless.Controls.Add(this.label36);
            this.tpWireless.Controls.Add(this.wifiIPAddressTextBox);
            this.tpWireless.Controls.Add(this.label38);
            this.tpWireless.Location = new Point(4, 0x16);
            this.tpWireless.Name = "tpWireless";
            this.tpWireless.Padding = new Padding(3);
            this.tpWireless.Size = new Size(0x212, 0x18a);
            this.tpWireless.TabIndex = 11;
            this.tpWireless.Text = "Wi-Fi® Adapter";
            this.tpWireless.UseVisualStyleBackColor = true;
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.AutoSize = true;
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.Location = new Point(0x102, 0x43);
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.Name = "checkBox_ETH_WIFI_DIRECT_ENABLED";
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.Size = new Size(0x7d, 0x11);
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.TabIndex = 0x51;
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.Text = "Enable Wi-Fi® Direct";
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.UseVisualStyleBackColor = true;
            this.checkBox_ETH_WIFI_DIRECT_ENABLED.CheckedChanged += new EventHandler(this.checkBox_ETH_WIFI_DIRECT_ENABLED_CheckedChanged);
            this.checkBox_ETH_WIFI_DHCP.AutoSize = true;
            this.checkBox_ETH_WIFI_DHCP.Location = new Point(0x27, 0x36);
            this.checkBox_ETH_WIFI_DHCP.Name = "checkBox_ETH_WIFI_DHCP";
            this.checkBox_ETH_WIFI_DHCP.Size = new Size(0x5c, 0x11);
            this.checkBox_ETH_WIFI_DHCP.TabIndex = 80;
            this.checkBox_ETH_WIFI_DHCP.Text = "Enable DHCP";
            this.checkBox_ETH_WIFI_DHCP.UseVisualStyleBackColor = true;
            this.checkBox_ETH_WIFI_DHCP.CheckedChanged += new EventHandler(this.checkBox_ETH_WIFI_DHCP_CheckedChanged);
            this.checkBox_ETH_WIFI_ENABLE.AutoSize = true;
            this.checkBox_ETH_WIFI_ENABLE.Location = new Point(0x27, 0x1a);
            this.checkBox_ETH_WIFI_ENABLE.Name = "checkBox_ETH_WIFI_ENABLE";
            this.checkBox_ETH_WIFI_ENABLE.Size = new Size(0x86, 0x11);
            this.checkBox_ETH_WIFI_ENABLE.TabIndex = 0x4f;
            this.checkBox_ETH_WIFI_ENABLE.Text = "Enable Wi-Fi® Adapter";
            this.checkBox_ETH_WIFI_ENABLE.UseVisualStyleBackColor = true;
            this.checkBox_ETH_WIFI_ENABLE.CheckedChanged += new EventHandler(this.checkBox_ETH_WIFI_ENABLE_CheckedChanged);
            this.showWiFiPassword.AutoSize = true;
            this.showWiFiPassword.Location = new Point(0x182, 0x137);
            this.showWiFiPassword.Name = "showWiFiPassword";
            this.showWiFiPassword.Size = new Size(0x35, 0x11);
            this.showWiFiPassword.TabIndex = 0x1a;
            this.showWiFiPassword.Text = "Show";
            this.showWiFiPassword.UseVisualStyleBackColor = true;
            this.showWiFiPassword.CheckedChanged += new EventHandler(this.showWiFiPassword_CheckedChanged);
            this.encryptionTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.encryptionTypeComboBox.FormattingEnabled = true;
            this.encryptionTypeComboBox.Items.AddRange(new object[] { "On", "Off" });
            this.encryptionTypeComboBox.Location = new Point(0x100, 0xf1);
            this.encryptionTypeComboBox.Name = "encryptionTypeComboBox";
            this.encryptionTypeComboBox.Size = new Size(0xb0, 0x15);
            this.encryptionTypeComboBox.TabIndex = 9;
            this.encryptionTypeComboBox.SelectedIndexChanged += new EventHandler(this.encryptionTypeComboBox_SelectedIndexChanged);
            this.securityTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.securityTypeComboBox.FormattingEnabled = true;
            this.securityTypeComboBox.Items.AddRange(new object[] { "No Authentication", "Shared Key", "WPA-Personal", "WPA2-Personal" });
            this.securityTypeComboBox.Location = new Point(0x100, 199);
            this.securityTypeComboBox.Name = "securityTypeComboBox";
            this.securityTypeComboBox.Size = new Size(0xb0, 0x15);
            this.securityTypeComboBox.TabIndex = 7;
            this.securityTypeComboBox.SelectedIndexChanged += new EventHandler(this.securityTypeComboBox_SelectedIndexChanged);
            this.networkTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.networkTypeComboBox.FormattingEnabled = true;
            this.networkTypeComboBox.Location = new Point(0x100, 0x9a);
            this.networkTypeComboBox.Name = "networkTypeComboBox";
            this.networkTypeComboBox.Size = new Size(0xb0, 0x15);
            this.networkTypeComboBox.TabIndex = 5;
            this.networkTypeComboBox.SelectedIndexChanged += new EventHandler(this.networkTypeComboBox_SelectedIndexChanged);
            this.label40.BackColor = Color.Transparent;
            this.label40.Location = new Point(0x100, 0xb6);
            this.label40.Name = "label40";
            this.label40.Size = new Size(0xb0, 0x10);
            this.label40.TabIndex = 6;
            this.label40.Text = "Security Type";
            this.securityKeyTextBox.Location = new Point(0x100, 0x11f);
            this.securityKeyTextBox.Name = "securityKeyTextBox";
            this.securityKeyTextBox.Size = new Size(0xb0, 20);
            this.securityKeyTextBox.TabIndex = 11;
            this.securityKeyTextBox.UseSystemPasswordChar = true;
            this.securityKeyTextBox.TextChanged += new EventHandler(this.securityKeyTextBox_TextChanged);
            this.securityKeyTextBox.Leave += new EventHandler(this.securityKeyTextBox_Leave);
            this.label41.BackColor = Color.Transparent;
            this.label41.Location = new Point(0x100, 0x10e);
            this.label41.Name = "label41";
            this.label41.Size = new Size(0xb0, 0x10);
            this.label41.TabIndex = 10;
            this.label41.Text = "Security Key  (up to 64 characters)";
            this.label42.BackColor = Color.Transparent;
            this.label42.Location = new Point(0x100, 0xe0);
            this.label42.Name = "label42";
            this.label42.Size = new Size(0xb0, 0x10);
            this.label42.TabIndex = 8;
            this.label42.Text = "Encryption Type";
            this.label43.BackColor = Color.Transparent;
            this.label43.Location = new Point(0x100, 0x89);
            this.label43.Name = "label43";
            this.label43.Size = new Size(0xb0, 0x10);
            this.label43.TabIndex = 4;
            this.label43.Text = "Network Type";
            this.ssidTextBox.Location = new Point(0x100, 0x6f);
            this.ssidTextBox.Name = "ssidTextBox";
            this.ssidTextBox.Size = new Size(0xb0, 20);
            this.ssidTextBox.TabIndex = 3;
            this.ssidTextBox.TextChanged += new EventHandler(this.ssidTextBox_TextChanged);
            this.ssidTextBox.Leave += new EventHandler(this.ssidTextBox_Leave);
            this.label45.BackColor = Color.Transparent;
            this.label45.Location = new Point(0x100, 0x5e);
            this.label45.Name = "label45";
            this.label45.Size = new Size(0xb3, 0x10);
            this.label45.TabIndex = 2;
            this.label45.Text = "Service Set ID (SSID)";
            this.wifiMacAddressTextBox.Location = new Point(0x100, 0x21);
            this.wifiMacAddressTextBox.Name = "wifiMacAddressTextBox";
            this.wifiMacAddressTextBox.ReadOnly = true;
            this.wifiMacAddressTextBox.Size = new Size(0xb0, 20);
            this.wifiMacAddressTextBox.TabIndex = 13;
            this.label32.BackColor = Color.Transparent;
            this.label32.Location = new Point(0x100, 0x10);
            this.label32.Name = "label32";
            this.label32.Size = new Size(0xb0, 0x10);
            this.label32.TabIndex = 12;
            this.label32.Text = "MAC Address (Read Only)";
            this.wifiDefaultGatewayTextBox.Location = new Point(0x26, 0xc7);
            this.wifiDefaultGatewayTextBox.Name = "wifiDefaultGatewayTextBox";
            this.wifiDefaultGatewayTextBox.Size = new Size(0xb0, 20);
            this.wifiDefaultGatewayTextBox.TabIndex = 0x15;
            this.wifiDefaultGatewayTextBox.TextChanged += new EventHandler(this.wifiDefaultGatewayTextBox_TextChanged);
            this.wifiDefaultGatewayTextBox.Leave += new EventHandler(this.wifiDefaultGatewayTextBox_Leave);
            this.label33.BackColor = Color.Transparent;
            this.label33.Location = new Point(0x26, 0xb6);
            this.label33.Name = "label33";
            this.label33.Size = new Size(0xb0, 0x10);
            this.label33.TabIndex = 20;
            this.label33.Text = "Default Gateway";
            this.wifiSecondaryDnsTextBox.Location = new Point(0x26, 0x11f);
            this.wifiSecondaryDnsTextBox.Name = "wifiSecondaryDnsTextBox";
            this.wifiSecondaryDnsTextBox.Size = new Size(0xb0, 20);
            this.wifiSecondaryDnsTextBox.TabIndex = 0x19;
            this.wifiSecondaryDnsTextBox.TextChanged += new EventHandler(this.wifiSecondaryDnsTextBox_TextChanged);
            this.wifiSecondaryDnsTextBox.Leave += new EventHandler(this.wifiSecondaryDnsTextBox_Leave);
            this.label34.BackColor = Color.Transparent;
            this.label34.Location = new Point(0x26, 0x10e);
            this.label34.Name = "label34";
            this.label34.Size = new Size(0xb0, 0x10);
            this.label34.TabIndex = 0x18;
            this.label34.Text = "Secondary DNS";
            this.wifiPrimaryDnsTextBox.Location = new Point(0x26, 0xf3);
            this.wifiPrimaryDnsTextBox.Name = "wifiPrimaryDnsTextBox";
            this.wifiPrimaryDnsTextBox.Size = new Size(0xb0, 20);
            this.wifiPrimaryDnsTextBox.TabIndex = 0x17;
            this.wifiPrimaryDnsTextBox.TextChanged += new EventHandler(this.wifiPrimaryDnsTextBox_TextChanged);
            this.wifiPrimaryDnsTextBox.Leave += new EventHandler(this.wifiPrimaryDnsTextBox_Leave);
            this.label35.BackColor = Color.Transparent;
            this.label35.Location = new Point(0x26, 0xe2);
            this.label35.Name = "label35";
            this.label35.Size = new Size(0xb0, 0x10);
            this.label35.TabIndex = 0x16;
            this.label35.Text = "Primary DNS";
            this.wifiNetmaskTextBox.Location = new Point(0x26, 0x9b);
            this.wifiNetmaskTextBox.Name = "wifiNetmaskTextBox";
            this.wifiNetmaskTextBox.Size = new Size(0xb0, 20);
            this.wifiNetmaskTextBox.TabIndex = 0x13;
            this.wifiNetmaskTextBox.TextChanged += new EventHandler(this.wifiNetmaskTextBox_TextChanged);
            this.wifiNetmaskTextBox.Leave += new EventHandler(this.wifiNetmaskTextBox_Leave);
            this.label36.BackColor = Color.Transparent;
            this.label36.Location = new Point(0x26, 0x8a);
            this.label36.Name = "label36";
            this.label36.Size = new Size(0xb0, 0x10);
            this.label36.TabIndex = 0x12;
            this.label36.Text = "Netmask";
            this.wifiIPAddressTextBox.Location = new Point(0x26, 0x6f);
            this.wifiIPAddressTextBox.Name = "wifiIPAddressTextBox";
            this.wifiIPAddressTextBox.Size = new Size(0xb0, 20);
            this.wifiIPAddressTextBox.TabIndex = 0x11;
            this.wifiIPAddressTextBox.TextChanged += new EventHandler(this.wifiIPAddressTextBox_TextChanged);
            this.wifiIPAddressTextBox.Leave += new EventHandler(this.wifiIPAddressTextBox_Leave);
            this.label38.BackColor = Color.Transparent;
            this.label38.Location = new Point(0x26, 0x5e);
            this.label38.Name = "label38";
            this.label38.Size = new Size(0xb3, 0x10);
            this.label38.TabIndex = 0x10;
            this.label38.Text = "IP Address";
            this.tpTCPServer.AutoScroll = true;
            this.tpTCPServer.Controls.Add(this.checkBox_ETH_TCP_SERVER_RESPONSE);
            this.tpTCPServer.Controls.Add(this.checkBox_ETH_TCP_SERVER_ECHO);
            this.tpTCPServer.Controls.Add(this.checkBox_ETH_TCP_SERVER_ENABLED);
            this.tpTCPServer.Controls.Add(this.tcpServerAlias);
            this.tpTCPServer.Controls.Add(this.label39);
            this.tpTCPServer.Controls.Add(this.tcpServerInputTypeComboBox);
            this.tpTCPServer.Controls.Add(this.tcpServerTerminComboBox);
            this.tpTCPServer.Controls.Add(this.tcpServerPortTextBox);
            this.tpTCPServer.Controls.Add(this.label7);
            this.tpTCPServer.Controls.Add(this.label16);
            this.tpTCPServer.Controls.Add(this.label14);
            this.tpTCPServer.Location = new Point(4, 0x16);
            this.tpTCPServer.Name = "tpTCPServer";
            this.tpTCPServer.Padding = new Padding(3);
            this.tpTCPServer.Size = new Size(0x212, 0x18a);
            this.tpTCPServer.TabIndex = 5;
            this.tpTCPServer.Text = "TCP Server";
            this.tpTCPServer.UseVisualStyleBackColor = true;
            this.checkBox_ETH_TCP_SERVER_RESPONSE.AutoSize = true;
            this.checkBox_ETH_TCP_SERVER_RESPONSE.Location = new Point(0x105, 0x36);
            this.checkBox_ETH_TCP_SERVER_RESPONSE.Name = "checkBox_ETH_TCP_SERVER_RESPONSE";
            this.checkBox_ETH_TCP_SERVER_RESPONSE.Size = new Size(110, 0x11);
            this.checkBox_ETH_TCP_SERVER_RESPONSE.TabIndex = 0x52;
            this.checkBox_ETH_TCP_SERVER_RESPONSE.Text = "Enable Response";
            this.checkBox_ETH_TCP_SERVER_RESPONSE.UseVisualStyleBackColor = true;
            this.checkBox_ETH_TCP_SERVER_RESPONSE.CheckedChanged += new EventHandler(this.checkBox_ETH_TCP_SERVER_RESPONSE_CheckedChanged);
            this.checkBox_ETH_TCP_SERVER_ECHO.AutoSize = true;
            this.checkBox_ETH_TCP_SERVER_ECHO.Location = new Point(0x105, 0x1a);
            this.checkBox_ETH_TCP_SERVER_ECHO.Name = "checkBox_ETH_TCP_SERVER_ECHO";
            this.checkBox_ETH_TCP_SERVER_ECHO.Size = new Size(0x57, 0x11);
            this.checkBox_ETH_TCP_SERVER_ECHO.TabIndex = 0x51;
            this.checkBox_ETH_TCP_SERVER_ECHO.Text = "Enable Echo";
            this.checkBox_ETH_TCP_SERVER_ECHO.UseVisualStyleBackColor = true;
            this.checkBox_ETH_TCP_SERVER_ECHO.CheckedChanged += new EventHandler(this.checkBox_ETH_TCP_SERVER_ECHO_CheckedChanged);
            this.checkBox_ETH_TCP_SERVER_ENABLED.AutoSize = true;
            this.checkBox_ETH_TCP_SERVER_ENABLED.Location = new Point(0x27, 0x1a);
            this.checkBox_ETH_TCP_SERVER_ENABLED.Name = "checkBox_ETH_TCP_SERVER_ENABLED";
            this.checkBox_ETH_TCP_SERVER_ENABLED.Size = new Size(0x75, 0x11);
            this.checkBox_ETH_TCP_SERVER_ENABLED.TabIndex = 80;
            this.checkBox_ETH_TCP_SERVER_ENABLED.Text = "Enable TCP Server";
            this.checkBox_ETH_TCP_SERVER_ENABLED.UseVisualStyleBackColor = true;
            this.checkBox_ETH_TCP_SERVER_ENABLED.CheckedChanged += new EventHandler(this.checkBox_ETH_TCP_SERVER_ENABLED_CheckedChanged);
            this.tcpServerAlias.Location = new Point(0x100, 156);
            this.tcpServerAlias.Name = "tcpServerAlias";
            this.tcpServerAlias.Size = new Size(0xb0, 20);
            this.tcpServerAlias.TabIndex = 1;
            this.tcpServerAlias.TextChanged += new EventHandler(this.tcpServerAlias_TextChanged);
            this.tcpServerAlias.Leave += new EventHandler(this.tcpServerAlias_Leave);
            this.label39.BackColor = Color.Transparent;
            this.label39.Location = new Point(0x100, 0x8b);
            this.label39.Name = "label39";
            this.label39.Size = new Size(0xb0, 0x10);
            this.label39.TabIndex = 11;
            this.label39.Text = "Alias";
            this.tcpServerInputTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tcpServerInputTypeComboBox.FormattingEnabled = true;
            this.tcpServerInputTypeComboBox.Items.AddRange(new object[] { "Command" });
            this.tcpServerInputTypeComboBox.Location = new Point(0x26, 0x6f);
            this.tcpServerInputTypeComboBox.Name = "tcpServerInputTypeComboBox";
            this.tcpServerInputTypeComboBox.Size = new Size(0xb0, 0x15);
            this.tcpServerInputTypeComboBox.TabIndex = 5;
            this.tcpServerInputTypeComboBox.SelectedIndexChanged += new EventHandler(this.cbTCPServerInput_SelectedIndexChanged);
            this.tcpServerTerminComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tcpServerTerminComboBox.FormattingEnabled = true;
            this.tcpServerTerminComboBox.Items.AddRange(new object[] { "CR/LF", "CR", "ETX", "EOT", "FF" });
            this.tcpServerTerminComboBox.Location = new Point(0x100, 0x6f);
            this.tcpServerTerminComboBox.Name = "tcpServerTerminComboBox";
            this.tcpServerTerminComboBox.Size = new Size(0xb0, 0x15);
            this.tcpServerTerminComboBox.TabIndex = 4;
            this.tcpServerTerminComboBox.SelectedIndexChanged += new EventHandler(this.cbTCPServerTermin_SelectedIndexChanged);
            this.tcpServerPortTextBox.Location = new Point(0x26, 0x9c);
            this.tcpServerPortTextBox.Name = "tcpServerPortTextBox";
            this.tcpServerPortTextBox.Size = new Size(0xb0, 20);
            this.tcpServerPortTextBox.TabIndex = 0;
            this.tcpServerPortTextBox.TextChanged += new EventHandler(this.tcpServerPortTextBox_TextChanged);
            this.tcpServerPortTextBox.Leave += new EventHandler(this.tcpServerPortTextBox_Leave);
            this.label7.BackColor = Color.Transparent;
            this.label7.Location = new Point(0x26, 0x8b);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0xb0, 0x10);
            this.label7.TabIndex = 5;
            this.label7.Text = "TCP Server Port Number";
            this.label16.BackColor = Color.Transparent;
            this.label16.Location = new Point(0x26, 0x5e);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0xb3, 0x10);
            this.label16.TabIndex = 9;
            this.label16.Text = "Input Type";
            this.label14.BackColor = Color.Transparent;
            this.label14.Location = new Point(0x100, 0x5e);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0xb3, 0x10);
            this.label14.TabIndex = 8;
            this.label14.Text = "Outgoing Line Termination";
            this.tpUDPServer.AutoScroll = true;
            this.tpUDPServer.Controls.Add(this.udpServerAlias);
            this.tpUDPServer.Controls.Add(this.label44);
            this.tpUDPServer.Controls.Add(this.udpServerTerminComboBox);
            this.tpUDPServer.Controls.Add(this.label15);
            this.tpUDPServer.Controls.Add(this.udpServerPortTextBox);
            this.tpUDPServer.Controls.Add(this.label13);
            this.tpUDPServer.Location = new Point(4, 0x16);
            this.tpUDPServer.Name = "tpUDPServer";
            this.tpUDPServer.Padding = new Padding(3);
            this.tpUDPServer.Size = new Size(0x212, 0x18a);
            this.tpUDPServer.TabIndex = 8;
            this.tpUDPServer.Text = "Stream Server";
            this.tpUDPServer.UseVisualStyleBackColor = true;
            this.udpServerAlias.Location = new Point(0x26, 0x51);
            this.udpServerAlias.Name = "udpServerAlias";
            this.udpServerAlias.Size = new Size(0xb0, 20);
            this.udpServerAlias.TabIndex = 1;
            this.udpServerAlias.TextChanged += new EventHandler(this.udpServerAlias_TextChanged);
            this.udpServerAlias.Leave += new EventHandler(this.udpServerAlias_Leave);
            this.label44.BackColor = Color.Transparent;
            this.label44.Location = new Point(0x26, 0x40);
            this.label44.Name = "label44";
            this.label44.Size = new Size(0xb0, 0x10);
            this.label44.TabIndex = 7;
            this.label44.Text = "Alias";
            this.udpServerTerminComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.udpServerTerminComboBox.FormattingEnabled = true;
            this.udpServerTerminComboBox.Items.AddRange(new object[] { "CR/LF", "CR", "ETX", "EOT", "FF" });
            this.udpServerTerminComboBox.Location = new Point(0x100, 0x21);
            this.udpServerTerminComboBox.Name = "udpServerTerminComboBox";
            this.udpServerTerminComboBox.Size = new Size(0xb0, 0x15);
            this.udpServerTerminComboBox.TabIndex = 2;
            this.udpServerTerminComboBox.SelectedIndexChanged += new EventHandler(this.cbUDPServerTermin_SelectedIndexChanged);
            this.label15.BackColor = Color.Transparent;
            this.label15.Location = new Point(0x100, 0x10);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0xb3, 0x10);
            this.label15.TabIndex = 4;
            this.label15.Text = "Outgoing Line Termination";
            this.udpServerPortTextBox.Location = new Point(0x26, 0x21);
            this.udpServerPortTextBox.Name = "udpServerPortTextBox";
            this.udpServerPortTextBox.Size = new Size(0xb0, 20);
            this.udpServerPortTextBox.TabIndex = 0;
            this.udpServerPortTextBox.TextChanged += new EventHandler(this.udpServerPortTextBox_TextChanged);
            this.udpServerPortTextBox.Leave += new EventHandler(this.udpServerPortTextBox_Leave);
            this.label13.BackColor = Color.Transparent;
            this.label13.Location = new Point(0x26, 0x10);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0xb0, 0x10);
            this.label13.TabIndex = 3;
            this.label13.Text = "Stream Server Port Number";
            this.tpTCPClient1.AutoScroll = true;
            this.tpTCPClient1.Controls.Add(this.checkBox_ETH_CLIENT1_RESPONSE);
            this.tpTCPClient1.Controls.Add(this.checkBox_ETH_CLIENT1_ECHO);
            this.tpTCPClient1.Controls.Add(this.cbClient1label_CyledexNote);
            this.tpTCPClient1.Controls.Add(this.cbClient1CyledexUpdate);
            this.tpTCPClient1.Controls.Add(this.cbClient1CyledexUpdateLabel);
            this.tpTCPClient1.Controls.Add(this.cyledexTCPC1ConfigurationButton);
            this.tpTCPClient1.Controls.Add(this.tcpClient1Alias);
            this.tpTCPClient1.Controls.Add(this.label46);
            this.tpTCPClient1.Controls.Add(this.cbClient1InputType);
            this.tpTCPClient1.Controls.Add(this.cbClient1Termin);
            this.tpTCPClient1.Controls.Add(this.label25);
            this.tpTCPClient1.Controls.Add(this.txtClient1Timeout);
            this.tpTCPClient1.Controls.Add(this.label23);
            this.tpTCPClient1.Controls.Add(this.label24);
            this.tpTCPClient1.Controls.Add(this.txtClient1EndOfLineDelay);
            this.tpTCPClient1.Controls.Add(this.label18);
            this.tpTCPClient1.Controls.Add(this.txtClient1RemoteServerPort);
            this.tpTCPClient1.Controls.Add(this.label9);
            this.tpTCPClient1.Controls.Add(this.txtClient1RemoteServerIP);
            this.tpTCPClient1.Controls.Add(this.label8);
            this.tpTCPClient1.Location = new Point(4, 0x16);
            this.tpTCPClient1.Name = "tpTCPClient1";
            this.tpTCPClient1.Size = new Size(0x212, 0x18a);
            this.tpTCPClient1.TabIndex = 6;
            this.tpTCPClient1.Text = "TCP Client 1";
            this.tpTCPClient1.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT1_RESPONSE.AutoSize = true;
            this.checkBox_ETH_CLIENT1_RESPONSE.Location = new Point(0x105, 0x36);
            this.checkBox_ETH_CLIENT1_RESPONSE.Name = "checkBox_ETH_CLIENT1_RESPONSE";
            this.checkBox_ETH_CLIENT1_RESPONSE.Size = new Size(110, 0x11);
            this.checkBox_ETH_CLIENT1_RESPONSE.TabIndex = 0x54;
            this.checkBox_ETH_CLIENT1_RESPONSE.Text = "Enable Response";
            this.checkBox_ETH_CLIENT1_RESPONSE.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT1_RESPONSE.CheckedChanged += new EventHandler(this.checkBox_ETH_CLIENT1_RESPONSE_CheckedChanged);
            this.checkBox_ETH_CLIENT1_ECHO.AutoSize = true;
            this.checkBox_ETH_CLIENT1_ECHO.Location = new Point(0x105, 0x1a);
            this.checkBox_ETH_CLIENT1_ECHO.Name = "checkBox_ETH_CLIENT1_ECHO";
            this.checkBox_ETH_CLIENT1_ECHO.Size = new Size(0x57, 0x11);
            this.checkBox_ETH_CLIENT1_ECHO.TabIndex = 0x53;
            this.checkBox_ETH_CLIENT1_ECHO.Text = "Enable Echo";
            this.checkBox_ETH_CLIENT1_ECHO.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT1_ECHO.CheckedChanged += new EventHandler(this.checkBox_ETH_CLIENT1_ECHO_CheckedChanged);
            this.cbClient1label_CyledexNote.AutoSize = true;
            this.cbClient1label_CyledexNote.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbClient1label_CyledexNote.Location = new Point(260, 240);
            this.cbClient1label_CyledexNote.Name = "cbClient1label_CyledexNote";
            this.cbClient1label_CyledexNote.Size = new Size(0xc5, 0x34);
            this.cbClient1label_CyledexNote.TabIndex = 0x15;
            this.cbClient1label_CyledexNote.Text = "NOTE - Update rate is the rate at which\r\nthe cyleDex2 is polled for data.  The\r\ncyleDex2 ADC Sample Rate is set in the\r\ncyleDex2 Configuration section.\r\n";
            this.cbClient1CyledexUpdate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient1CyledexUpdate.FormattingEnabled = true;
            this.cbClient1CyledexUpdate.Items.AddRange(new object[] { "Command", "Legal Stream", "Industrial Stream" });
            this.cbClient1CyledexUpdate.Location = new Point(0x105, 0xd7);
            this.cbClient1CyledexUpdate.Name = "cbClient1CyledexUpdate";
            this.cbClient1CyledexUpdate.Size = new Size(0xad, 0x15);
            this.cbClient1CyledexUpdate.TabIndex = 0x13;
            this.cbClient1CyledexUpdate.SelectedIndexChanged += new EventHandler(this.cbClient1CyledexUpdate_SelectedIndexChanged);
            this.cbClient1CyledexUpdateLabel.BackColor = Color.Transparent;
            this.cbClient1CyledexUpdateLabel.Location = new Point(0x105, 0xc6);
            this.cbClient1CyledexUpdateLabel.Name = "cbClient1CyledexUpdateLabel";
            this.cbClient1CyledexUpdateLabel.Size = new Size(0xb3, 0x10);
            this.cbClient1CyledexUpdateLabel.TabIndex = 20;
            this.cbClient1CyledexUpdateLabel.Text = "cyleDex2 Update Rate";
            this.cyledexTCPC1ConfigurationButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cyledexTCPC1ConfigurationButton.Location = new Point(0x107, 0x132);
            this.cyledexTCPC1ConfigurationButton.Name = "cyledexTCPC1ConfigurationButton";
            this.cyledexTCPC1ConfigurationButton.Size = new Size(0xab, 50);
            this.cyledexTCPC1ConfigurationButton.TabIndex = 0x12;
            this.cyledexTCPC1ConfigurationButton.Text = "cyleDex2 Configuration";
            this.cyledexTCPC1ConfigurationButton.UseVisualStyleBackColor = true;
            this.cyledexTCPC1ConfigurationButton.Click += new EventHandler(this.cyledexTCPC1ConfigurationButton_Click);
            this.tcpClient1Alias.Location = new Point(0x26, 0xd8);
            this.tcpClient1Alias.Name = "tcpClient1Alias";
            this.tcpClient1Alias.Size = new Size(0xb0, 20);
            this.tcpClient1Alias.TabIndex = 2;
            this.tcpClient1Alias.TextChanged += new EventHandler(this.tcpClient1Alias_TextChanged);
            this.tcpClient1Alias.Leave += new EventHandler(this.tcpClient1Alias_Leave);
            this.label46.BackColor = Color.Transparent;
            this.label46.Location = new Point(0x26, 0xc7);
            this.label46.Name = "label46";
            this.label46.Size = new Size(0xb3, 0x10);
            this.label46.TabIndex = 0x11;
            this.label46.Text = "Alias";
            this.cbClient1InputType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient1InputType.FormattingEnabled = true;
            this.cbClient1InputType.Items.AddRange(new object[] { "Command", "Legal Stream", "Industrial Stream" });
            this.cbClient1InputType.Location = new Point(0x26, 0x21);
            this.cbClient1InputType.Name = "cbClient1InputType";
            this.cbClient1InputType.Size = new Size(0xb0, 0x15);
            this.cbClient1InputType.TabIndex = 8;
            this.cbClient1InputType.SelectedIndexChanged += new EventHandler(this.cbClient1InputType_SelectedIndexChanged);
            this.cbClient1Termin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient1Termin.FormattingEnabled = true;
            this.cbClient1Termin.Items.AddRange(new object[] { "CR/LF", "CR", "ETX", "EOT", "FF" });
            this.cbClient1Termin.Location = new Point(0x105, 0x7c);
            this.cbClient1Termin.Name = "cbClient1Termin";
            this.cbClient1Termin.Size = new Size(0xad, 0x15);
            this.cbClient1Termin.TabIndex = 5;
            this.cbClient1Termin.SelectedIndexChanged += new EventHandler(this.cbClient1Termin_SelectedIndexChanged);
            this.label25.BackColor = Color.Transparent;
            this.label25.Location = new Point(0x26, 0x10);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0xb3, 0x10);
            this.label25.TabIndex = 15;
            this.label25.Text = "Input Type";
            this.txtClient1Timeout.Location = new Point(0x105, 0xa9);
            this.txtClient1Timeout.Name = "txtClient1Timeout";
            this.txtClient1Timeout.Size = new Size(0xad, 20);
            this.txtClient1Timeout.TabIndex = 4;
            this.txtClient1Timeout.TextChanged += new EventHandler(this.txtClient1Timeout_TextChanged);
            this.txtClient1Timeout.Leave += new EventHandler(this.txtClient1Timeout_Leave);
            this.label23.BackColor = Color.Transparent;
            this.label23.Location = new Point(0x105, 0x98);
            this.label23.Name = "label23";
            this.label23.Size = new Size(0xb3, 0x10);
            this.label23.TabIndex = 14;
            this.label23.Text = "Disconnect Time (0 to 60 Sec.)";
            this.label24.BackColor = Color.Transparent;
            this.label24.Location = new Point(0x105, 0x6b);
            this.label24.Name = "label24";
            this.label24.Size = new Size(0xb3, 0x10);
            this.label24.TabIndex = 13;
            this.label24.Text = "Outgoing Line Termination";
            this.txtClient1EndOfLineDelay.Location = new Point(0x26, 0xa9);
            this.txtClient1EndOfLineDelay.Name = "txtClient1EndOfLineDelay";
            this.txtClient1EndOfLineDelay.Size = new Size(0xb0, 20);
            this.txtClient1EndOfLineDelay.TabIndex = 3;
            this.txtClient1EndOfLineDelay.TextChanged += new EventHandler(this.txtClient1EndOfLineDelay_TextChanged);
            this.txtClient1EndOfLineDelay.Leave += new EventHandler(this.txtClient1EndOfLineDelay_Leave);
            this.label18.BackColor = Color.Transparent;
            this.label18.Location = new Point(0x26, 0x98);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0xb3, 0x10);
            this.label18.TabIndex = 12;
            this.label18.Text = "End Of Line Delay (0 to 25.5)";
            this.txtClient1RemoteServerPort.Location = new Point(0x26, 0x7d);
            this.txtClient1RemoteServerPort.Name = "txtClient1RemoteServerPort";
            this.txtClient1RemoteServerPort.Size = new Size(0xb0, 20);
            this.txtClient1RemoteServerPort.TabIndex = 1;
            this.txtClient1RemoteServerPort.TextChanged += new EventHandler(this.client1RemoteServerPort_TextChanged);
            this.txtClient1RemoteServerPort.Leave += new EventHandler(this.client1RemoteServerPort_Leave);
            this.label9.BackColor = Color.Transparent;
            this.label9.Location = new Point(0x26, 0x6c);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0xb0, 0x10);
            this.label9.TabIndex = 9;
            this.label9.Text = "Remote Server Port";
            this.txtClient1RemoteServerIP.Location = new Point(0x26, 0x51);
            this.txtClient1RemoteServerIP.Name = "txtClient1RemoteServerIP";
            this.txtClient1RemoteServerIP.Size = new Size(0xb0, 20);
            this.txtClient1RemoteServerIP.TabIndex = 0;
            this.txtClient1RemoteServerIP.TextChanged += new EventHandler(this.client1RemoteServerIP_TextChanged);
            this.txtClient1RemoteServerIP.Leave += new EventHandler(this.client1RemoteServerIP_Leave);
            this.label8.BackColor = Color.Transparent;
            this.label8.Location = new Point(0x26, 0x40);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0xb0, 0x10);
            this.label8.TabIndex = 8;
            this.label8.Text = "Remote Server IP Address";
            this.tpTCPClient2.AutoScroll = true;
            this.tpTCPClient2.Controls.Add(this.checkBox_ETH_CLIENT2_RESPONSE);
            this.tpTCPClient2.Controls.Add(this.checkBox_ETH_CLIENT2_ECHO);
            this.tpTCPClient2.Controls.Add(this.cbClient2label_CyledexNote);
            this.tpTCPClient2.Controls.Add(this.cbClient2CyledexUpdate);
            this.tpTCPClient2.Controls.Add(this.cbClient2CyledexUpdateLabel);
            this.tpTCPClient2.Controls.Add(this.cyledexTCPC2ConfigurationButton);
            this.tpTCPClient2.Controls.Add(this.tcpClient2Alias);
            this.tpTCPClient2.Controls.Add(this.label47);
            this.tpTCPClient2.Controls.Add(this.cbClient2InputType);
            this.tpTCPClient2.Controls.Add(this.cbClient2Termin);
            this.tpTCPClient2.Controls.Add(this.label20);
            this.tpTCPClient2.Controls.Add(this.txtClient2Timeout);
            this.tpTCPClient2.Controls.Add(this.label22);
            this.tpTCPClient2.Controls.Add(this.label26);
            this.tpTCPClient2.Controls.Add(this.txtClient2EndOfLineDelay);
            this.tpTCPClient2.Controls.Add(this.label29);
            this.tpTCPClient2.Controls.Add(this.txtClient2RemoteServerPort);
            this.tpTCPClient2.Controls.Add(this.label30);
            this.tpTCPClient2.Controls.Add(this.txtClient2RemoteServerIP);
            this.tpTCPClient2.Controls.Add(this.label31);
            this.tpTCPClient2.Location = new Point(4, 0x16);
            this.tpTCPClient2.Name = "tpTCPClient2";
            this.tpTCPClient2.Size = new Size(0x212, 0x18a);
            this.tpTCPClient2.TabIndex = 10;
            this.tpTCPClient2.Text = "TCP Client 2";
            this.tpTCPClient2.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT2_RESPONSE.AutoSize = true;
            this.checkBox_ETH_CLIENT2_RESPONSE.Location = new Point(0x105, 0x36);
            this.checkBox_ETH_CLIENT2_RESPONSE.Name = "checkBox_ETH_CLIENT2_RESPONSE";
            this.checkBox_ETH_CLIENT2_RESPONSE.Size = new Size(110, 0x11);
            this.checkBox_ETH_CLIENT2_RESPONSE.TabIndex = 0x56;
            this.checkBox_ETH_CLIENT2_RESPONSE.Text = "Enable Response";
            this.checkBox_ETH_CLIENT2_RESPONSE.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT2_RESPONSE.CheckedChanged += new EventHandler(this.checkBox_ETH_CLIENT2_RESPONSE_CheckedChanged);
            this.checkBox_ETH_CLIENT2_ECHO.AutoSize = true;
            this.checkBox_ETH_CLIENT2_ECHO.Location = new Point(0x105, 0x1a);
            this.checkBox_ETH_CLIENT2_ECHO.Name = "checkBox_ETH_CLIENT2_ECHO";
            this.checkBox_ETH_CLIENT2_ECHO.Size = new Size(0x57, 0x11);
            this.checkBox_ETH_CLIENT2_ECHO.TabIndex = 0x55;
            this.checkBox_ETH_CLIENT2_ECHO.Text = "Enable Echo";
            this.checkBox_ETH_CLIENT2_ECHO.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT2_ECHO.CheckedChanged += new EventHandler(this.checkBox_ETH_CLIENT2_ECHO_CheckedChanged);
            this.cbClient2label_CyledexNote.AutoSize = true;
            this.cbClient2label_CyledexNote.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbClient2label_CyledexNote.Location = new Point(260, 240);
            this.cbClient2label_CyledexNote.Name = "cbClient2label_CyledexNote";
            this.cbClient2label_CyledexNote.Size = new Size(0xc5, 0x34);
            this.cbClient2label_CyledexNote.TabIndex = 0x18;
            this.cbClient2label_CyledexNote.Text = "NOTE - Update rate is the rate at which\r\nthe cyleDex2 is polled for data.  The\r\ncyleDex2 ADC Sample Rate is set in the\r\ncyleDex2 Configuration section.\r\n";
            this.cbClient2CyledexUpdate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient2CyledexUpdate.FormattingEnabled = true;
            this.cbClient2CyledexUpdate.Items.AddRange(new object[] { "Command", "Legal Stream", "Industrial Stream" });
            this.cbClient2CyledexUpdate.Location = new Point(0x105, 0xd7);
            this.cbClient2CyledexUpdate.Name = "cbClient2CyledexUpdate";
            this.cbClient2CyledexUpdate.Size = new Size(0xad, 0x15);
            this.cbClient2CyledexUpdate.TabIndex = 0x16;
            this.cbClient2CyledexUpdate.SelectedIndexChanged += new EventHandler(this.cbClient2CyledexUpdate_SelectedIndexChanged);
            this.cbClient2CyledexUpdateLabel.BackColor = Color.Transparent;
            this.cbClient2CyledexUpdateLabel.Location = new Point(0x105, 0xc6);
            this.cbClient2CyledexUpdateLabel.Name = "cbClient2CyledexUpdateLabel";
            this.cbClient2CyledexUpdateLabel.Size = new Size(0xb3, 0x10);
            this.cbClient2CyledexUpdateLabel.TabIndex = 0x17;
            this.cbClient2CyledexUpdateLabel.Text = "cyleDex2 Update Rate";
            this.cyledexTCPC2ConfigurationButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cyledexTCPC2ConfigurationButton.Location = new Point(0x107, 0x132);
            this.cyledexTCPC2ConfigurationButton.Name = "cyledexTCPC2ConfigurationButton";
            this.cyledexTCPC2ConfigurationButton.Size = new Size(0xab, 50);
            this.cyledexTCPC2ConfigurationButton.TabIndex = 0x13;
            this.cyledexTCPC2ConfigurationButton.Text = "cyleDex2 Configuration";
            this.cyledexTCPC2ConfigurationButton.UseVisualStyleBackColor = true;
            this.cyledexTCPC2ConfigurationButton.Click += new EventHandler(this.cyledexTCPC2ConfigurationButton_Click);
            this.tcpClient2Alias.Location = new Point(0x26, 0xd8);
            this.tcpClient2Alias.Name = "tcpClient2Alias";
            this.tcpClient2Alias.Size = new Size(0xb0, 20);
            this.tcpClient2Alias.TabIndex = 2;
            this.tcpClient2Alias.TextChanged += new EventHandler(this.tcpClient2Alias_TextChanged);
            this.tcpClient2Alias.Leave += new EventHandler(this.tcpClient2Alias_Leave);
            this.label47.BackColor = Color.Transparent;
            this.label47.Location = new Point(0x26, 0xc7);
            this.label47.Name = "label47";
            this.label47.Size = new Size(0xb3, 0x10);
            this.label47.TabIndex = 0x11;
            this.label47.Text = "Alias";
            this.cbClient2InputType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient2InputType.FormattingEnabled = true;
            this.cbClient2InputType.Items.AddRange(new object[] { "Command", "Legal Stream", "Industrial Stream" });
            this.cbClient2InputType.Location = new Point(0x26, 0x21);
            this.cbClient2InputType.Name = "cbClient2InputType";
            this.cbClient2InputType.Size = new Size(0xb0, 0x15);
            this.cbClient2InputType.TabIndex = 8;
            this.cbClient2InputType.SelectedIndexChanged += new EventHandler(this.cbClient2Input_SelectedIndexChanged);
            this.cbClient2Termin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient2Termin.FormattingEnabled = true;
            this.cbClient2Termin.Items.AddRange(new object[] { "CR/LF", "CR", "ETX", "EOT", "FF" });
            this.cbClient2Termin.Location = new Point(0x105, 0x7c);
            this.cbClient2Termin.Name = "cbClient2Termin";
            this.cbClient2Termin.Size = new Size(0xad, 0x15);
            this.cbClient2Termin.TabIndex = 5;
            this.cbClient2Termin.SelectedIndexChanged += new EventHandler(this.cbClient2Termin_SelectedIndexChanged);
            this.label20.BackColor = Color.Transparent;
            this.label20.Location = new Point(0x26, 0x10);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0xb3, 0x10);
            this.label20.TabIndex = 15;
            this.label20.Text = "Input Type";
            this.txtClient2Timeout.Location = new Point(0x105, 0xa9);
            this.txtClient2Timeout.Name = "txtClient2Timeout";
            this.txtClient2Timeout.Size = new Size(0xad, 20);
            this.txtClient2Timeout.TabIndex = 4;
            this.txtClient2Timeout.TextChanged += new EventHandler(this.txtClient2Timeout_TextChanged);
            this.txtClient2Timeout.Leave += new EventHandler(this.txtClient2Timeout_Leave);
            this.label22.BackColor = Color.Transparent;
            this.label22.Location = new Point(0x105, 0x98);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0xb3, 0x10);
            this.label22.TabIndex = 14;
            this.label22.Text = "Disconnect Time (0 to 60 Sec.)";
            this.label26.BackColor = Color.Transparent;
            this.label26.Location = new Point(0x105, 0x6b);
            this.label26.Name = "label26";
            this.label26.Size = new Size(0xb3, 0x10);
            this.label26.TabIndex = 13;
            this.label26.Text = "Outgoing Line Termination";
            this.txtClient2EndOfLineDelay.Location = new Point(0x26, 0xa9);
            this.txtClient2EndOfLineDelay.Name = "txtClient2EndOfLineDelay";
            this.txtClient2EndOfLineDelay.Size = new Size(0xb0, 20);
            this.txtClient2EndOfLineDelay.TabIndex = 3;
            this.txtClient2EndOfLineDelay.TextChanged += new EventHandler(this.cbClient2EndOfLineDelay_TextChanged);
            this.txtClient2EndOfLineDelay.Leave += new EventHandler(this.txtClient2EndOfLineDelay_Leave);
            this.label29.BackColor = Color.Transparent;
            this.label29.Location = new Point(0x26, 0x98);
            this.label29.Name = "label29";
            this.label29.Size = new Size(0xb3, 0x10);
            this.label29.TabIndex = 12;
            this.label29.Text = "End Of Line Delay (0 to 25.5)";
            this.txtClient2RemoteServerPort.Location = new Point(0x26, 0x7d);
            this.txtClient2RemoteServerPort.Name = "txtClient2RemoteServerPort";
            this.txtClient2RemoteServerPort.Size = new Size(0xb0, 20);
            this.txtClient2RemoteServerPort.TabIndex = 1;
            this.txtClient2RemoteServerPort.TextChanged += new EventHandler(this.txtClient2RemoteServerPort_TextChanged);
            this.txtClient2RemoteServerPort.Leave += new EventHandler(this.txtClient2RemoteServerPort_Leave);
            this.label30.BackColor = Color.Transparent;
            this.label30.Location = new Point(0x26, 0x6c);
            this.label30.Name = "label30";
            this.label30.Size = new Size(0xb0, 0x10);
            this.label30.TabIndex = 9;
            this.label30.Text = "Remote Server Port";
            this.txtClient2RemoteServerIP.Location = new Point(0x26, 0x51);
            this.txtClient2RemoteServerIP.Name = "txtClient2RemoteServerIP";
            this.txtClient2RemoteServerIP.Size = new Size(0xb0, 20);
            this.txtClient2RemoteServerIP.TabIndex = 0;
            this.txtClient2RemoteServerIP.TextChanged += new EventHandler(this.txtClient2RemoteServerIP_TextChanged);
            this.txtClient2RemoteServerIP.Leave += new EventHandler(this.txtClient2RemoteServerIP_Leave);
            this.label31.BackColor = Color.Transparent;
            this.label31.Location = new Point(0x26, 0x40);
            this.label31.Name = "label31";
            this.label31.Size = new Size(0xb0, 0x10);
            this.label31.TabIndex = 8;
            this.label31.Text = "Remote Server IP Address";
            this.tpTCPClient3.Controls.Add(this.checkBox_ETH_CLIENT3_RESPONSE);
            this.tpTCPClient3.Controls.Add(this.cbClient3label_CyledexNote);
            this.tpTCPClient3.Controls.Add(this.checkBox_ETH_CLIENT3_ECHO);
            this.tpTCPClient3.Controls.Add(this.cbClient3CyledexUpdate);
            this.tpTCPClient3.Controls.Add(this.cbClient3CyledexUpdateLabel);
            this.tpTCPClient3.Controls.Add(this.cyledexTCPC3ConfigurationButton);
            this.tpTCPClient3.Controls.Add(this.tcpClient3Alias);
            this.tpTCPClient3.Controls.Add(this.label50);
            this.tpTCPClient3.Controls.Add(this.cbClient3InputType);
            this.tpTCPClient3.Controls.Add(this.cbClient3Termin);
            this.tpTCPClient3.Controls.Add(this.label51);
            this.tpTCPClient3.Controls.Add(this.txtClient3Timeout);
            this.tpTCPClient3.Controls.Add(this.label52);
            this.tpTCPClient3.Controls.Add(this.label53);
            this.tpTCPClient3.Controls.Add(this.txtClient3EndOfLineDelay);
            this.tpTCPClient3.Controls.Add(this.label56);
            this.tpTCPClient3.Controls.Add(this.txtClient3RemoteServerPort);
            this.tpTCPClient3.Controls.Add(this.label57);
            this.tpTCPClient3.Controls.Add(this.txtClient3RemoteServerIP);
            this.tpTCPClient3.Controls.Add(this.label58);
            this.tpTCPClient3.Location = new Point(4, 0x16);
            this.tpTCPClient3.Name = "tpTCPClient3";
            this.tpTCPClient3.Padding = new Padding(3);
            this.tpTCPClient3.Size = new Size(0x212, 0x18a);
            this.tpTCPClient3.TabIndex = 12;
            this.tpTCPClient3.Text = "TCP Client 3";
            this.tpTCPClient3.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT3_RESPONSE.AutoSize = true;
            this.checkBox_ETH_CLIENT3_RESPONSE.Location = new Point(0x105, 0x36);
            this.checkBox_ETH_CLIENT3_RESPONSE.Name = "checkBox_ETH_CLIENT3_RESPONSE";
            this.checkBox_ETH_CLIENT3_RESPONSE.Size = new Size(110, 0x11);
            this.checkBox_ETH_CLIENT3_RESPONSE.TabIndex = 0x56;
            this.checkBox_ETH_CLIENT3_RESPONSE.Text = "Enable Response";
            this.checkBox_ETH_CLIENT3_RESPONSE.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT3_RESPONSE.CheckedChanged += new EventHandler(this.checkBox_ETH_CLIENT3_RESPONSE_CheckedChanged);
            this.cbClient3label_CyledexNote.AutoSize = true;
            this.cbClient3label_CyledexNote.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbClient3label_CyledexNote.Location = new Point(260, 240);
            this.cbClient3label_CyledexNote.Name = "cbClient3label_CyledexNote";
            this.cbClient3label_CyledexNote.Size = new Size(0xc5, 0x34);
            this.cbClient3label_CyledexNote.TabIndex = 0x29;
            this.cbClient3label_CyledexNote.Text = "NOTE - Update rate is the rate at which\r\nthe cyleDex2 is polled for data.  The\r\ncyleDex2 ADC Sample Rate is set in the\r\ncyleDex2 Configuration section.";
            this.checkBox_ETH_CLIENT3_ECHO.AutoSize = true;
            this.checkBox_ETH_CLIENT3_ECHO.Location = new Point(0x105, 0x1a);
            this.checkBox_ETH_CLIENT3_ECHO.Name = "checkBox_ETH_CLIENT3_ECHO";
            this.checkBox_ETH_CLIENT3_ECHO.Size = new Size(0x57, 0x11);
            this.checkBox_ETH_CLIENT3_ECHO.TabIndex = 0x55;
            this.checkBox_ETH_CLIENT3_ECHO.Text = "Enable Echo";
            this.checkBox_ETH_CLIENT3_ECHO.UseVisualStyleBackColor = true;
            this.checkBox_ETH_CLIENT3_ECHO.CheckedChanged += new EventHandler(this.checkBox_ETH_CLIENT3_ECHO_CheckedChanged);
            this.cbClient3CyledexUpdate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient3CyledexUpdate.FormattingEnabled = true;
            this.cbClient3CyledexUpdate.Items.AddRange(new object[] { "Command", "Legal Stream", "Industrial Stream" });
            this.cbClient3CyledexUpdate.Location = new Point(0x105, 0xd7);
            this.cbClient3CyledexUpdate.Name = "cbClient3CyledexUpdate";
            this.cbClient3CyledexUpdate.Size = new Size(0xad, 0x15);
            this.cbClient3CyledexUpdate.TabIndex = 0x27;
            this.cbClient3CyledexUpdate.SelectedIndexChanged += new EventHandler(this.cbClient3CyledexUpdate_SelectedIndexChanged);
            this.cbClient3CyledexUpdateLabel.BackColor = Color.Transparent;
            this.cbClient3CyledexUpdateLabel.Location = new Point(0x105, 0xc6);
            this.cbClient3CyledexUpdateLabel.Name = "cbClient3CyledexUpdateLabel";
            this.cbClient3CyledexUpdateLabel.Size = new Size(0xb3, 0x10);
            this.cbClient3CyledexUpdateLabel.TabIndex = 40;
            this.cbClient3CyledexUpdateLabel.Text = "cyleDex2 Update Rate";
            this.cyledexTCPC3ConfigurationButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cyledexTCPC3ConfigurationButton.Location = new Point(0x107, 0x132);
            this.cyledexTCPC3ConfigurationButton.Name = "cyledexTCPC3ConfigurationButton";
            this.cyledexTCPC3ConfigurationButton.Size = new Size(0xab, 50);
            this.cyledexTCPC3ConfigurationButton.TabIndex = 0x26;
            this.cyledexTCPC3ConfigurationButton.Text = "cyleDex2 Configuration";
            this.cyledexTCPC3ConfigurationButton.UseVisualStyleBackColor = true;
            this.cyledexTCPC3ConfigurationButton.Click += new EventHandler(this.cyledexTCPC3ConfigurationButton_Click);
            this.tcpClient3Alias.Location = new Point(0x26, 0xd8);
            this.tcpClient3Alias.Name = "tcpClient3Alias";
            this.tcpClient3Alias.Size = new Size(0xb0, 20);
            this.tcpClient3Alias.TabIndex = 0x16;
            this.tcpClient3Alias.TextChanged += new EventHandler(this.tcpClient3Alias_TextChanged);
            this.tcpClient3Alias.Leave += new EventHandler(this.tcpClient3Alias_Leave);
            this.label50.BackColor = Color.Transparent;
            this.label50.Location = new Point(0x26, 0xc7);
            this.label50.Name = "label50";
            this.label50.Size = new Size(0xb3, 0x10);
            this.label50.TabIndex = 0x25;
            this.label50.Text = "Alias";
            this.cbClient3InputType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient3InputType.FormattingEnabled = true;
            this.cbClient3InputType.Items.AddRange(new object[] { "Command", "Legal Stream", "Industrial Stream" });
            this.cbClient3InputType.Location = new Point(0x26, 0x21);
            this.cbClient3InputType.Name = "cbClient3InputType";
            this.cbClient3InputType.Size = new Size(0xb0, 0x15);
            this.cbClient3InputType.TabIndex = 0x1d;
            this.cbClient3InputType.SelectedIndexChanged += new EventHandler(this.cbClient3Input_SelectedIndexChanged);
            this.cbClient3Termin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClient3Termin.FormattingEnabled = true;
            this.cbClient3Termin.Items.AddRange(new object[] { "CR/LF", "CR", "ETX", "EOT", "FF" });
            this.cbClient3Termin.Location = new Point(0x105, 0x7c);
            this.cbClient3Termin.Name = "cbClient3Termin";
            this.cbClient3Termin.Size = new Size(0xad, 0x15);
            this.cbClient3Termin.TabIndex = 0x19;
            this.cbClient3Termin.SelectedIndexChanged += new EventHandler(this.cbClient3Termin_SelectedIndexChanged);
            this.label51.BackColor = Color.Transparent;
            this.label51.Location = new Point(0x26, 0x10);
            this.label51.Name = "label51";
            this.label51.Size = new Size(0xb3, 0x10);
            this.label51.TabIndex = 0x24;
            this.label51.Text = "Input Type";
            this.txtClient3Timeout.Location = new Point(0x105, 0xa9);
            this.txtClient3Timeout.Name = "txtClient3Timeout";
            this.txtClient3Timeout.Size = new Size(0xad, 20);
            this.txtClient3Timeout.TabIndex = 0x18;
            this.txtClient3Timeout.TextChanged += new EventHandler(this.txtClient3Timeout_TextChanged);
            this.txtClient3Timeout.Leave += new EventHandler(this.txtClient3Timeout_Leave);
            this.label52.BackColor = Color.Transparent;
            this.label52.Location = new Point(0x105, 0x98);
            this.label52.Name = "label52";
            this.label52.Size = new Size(0xb3, 0x10);
            this.label52.TabIndex = 0x23;
            this.label52.Text = "Disconnect Time (0 to 60 Sec.)";
            this.label53.BackColor = Color.Transparent;
            this.label53.Location = new Point(0x105, 0x6b);
            this.label53.Name = "label53";
            this.label53.Size = new Size(0xb3, 0x10);
            this.label53.TabIndex = 0x22;
            this.label53.Text = "Outgoing Line Termination";
            this.txtClient3EndOfLineDelay.Location = new Point(0x26, 0xa9);
            this.txtClient3EndOfLineDelay.Name = "txtClient3EndOfLineDelay";
            this.txtClient3EndOfLineDelay.Size = new Size(0xb0, 20);
            this.txtClient3EndOfLineDelay.TabIndex = 0x17;
            this.txtClient3EndOfLineDelay.TextChanged += new EventHandler(this.cbClient3EndOfLineDelay_TextChanged);
            this.txtClient3EndOfLineDelay.Leave += new EventHandler(this.txtClient3EndOfLineDelay_Leave);
            this.label56.BackColor = Color.Transparent;
            this.label56.Location = new Point(0x26, 0x98);
            this.label56.Name = "label56";
            this.label56.Size = new Size(0xb3, 0x10);
            this.label56.TabIndex = 0x21;
            this.label56.Text = "End Of Line Delay (0 to 25.5)";
            this.txtClient3RemoteServerPort.Location = new Point(0x26, 0x7d);
            this.txtClient3RemoteServerPort.Name = "txtClient3RemoteServerPort";
            this.txtClient3RemoteServerPort.Size = new Size(0xb0, 20);
            this.txtClient3RemoteServerPort.TabIndex = 0x15;
            this.txtClient3RemoteServerPort.TextChanged += new EventHandler(this.txtClient3RemoteServerPort_TextChanged);
            this.txtClient3RemoteServerPort.Leave += new EventHandler(this.txtClient3RemoteServerPort_Leave);
            this.label57.BackColor = Color.Transparent;
            this.label57.Location = new Point(0x26, 0x6c);
            this.label57.Name = "label57";
            this.label57.Size = new Size(0xb0, 0x10);
            this.label57.TabIndex = 30;
            this.label57.Text = "Remote Server Port";
            this.txtClient3RemoteServerIP.Location = new Point(0x26, 0x51);
            this.txtClient3RemoteServerIP.Name = "txtClient3RemoteServerIP";
            this.txtClient3RemoteServerIP.Size = new Size(0xb0, 20);
            this.txtClient3RemoteServerIP.TabIndex = 20;
            this.txtClient3RemoteServerIP.TextChanged += new EventHandler(this.txtClient3RemoteServerIP_TextChanged);
            this.txtClient3RemoteServerIP.Leave += new EventHandler(this.txtClient3RemoteServerIP_Leave);
            this.label58.BackColor = Color.Transparent;
            this.label58.Location = new Point(0x26, 0x40);
            this.label58.Name = "label58";
            this.label58.Size = new Size(0xb0, 0x10);
            this.label58.TabIndex = 0x1c;
            this.label58.Text = "Remote Server IP Address";
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lblTitle.ForeColor = SystemColors.ControlLightLight;
            this.lblTitle.Image = (Image) resources.GetObject("lblTitle.Image");
            this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = ImeMode.NoControl;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0x240, 0x20);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Ethernet TCP";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.lblTitle);
            base.Name = "EthernetTCPControl";
            base.Size = new Size(0x240, 500);
            ((ISupportInitialize) this.errorProvider1).EndInit();
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tpWired.ResumeLayout(false);
            this.tpWired.PerformLayout();
            this.tpWireless.ResumeLayout(false);
            this.tpWireless.PerformLayout();
            this.tpTCPServer.ResumeLayout(false);
            this.tpTCPServer.PerformLayout();
            this.tpUDPServer.ResumeLayout(false);
            this.tpUDPServer.PerformLayout();
            this.tpTCPClient1.ResumeLayout(false);
            this.tpTCPClient1.PerformLayout();
            this.tpTCPClient2.ResumeLayout(false);
            this.tpTCPClient2.PerformLayout();
            this.tpTCPClient3.ResumeLayout(false);
            this.tpTCPClient3.PerformLayout();
            base.ResumeLayout(false);

        }
    }
}
