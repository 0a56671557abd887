/*
 * A Windows Forms user control that edits the network settings of an indicator: wired adapter, TCP
 * command server, TCP client, HTTP server and Wi-Fi/Bluetooth, all held in the EthernetTcpData
 * taken from the Indicator passed in. LoadData copies each setting, looked up by a string key such
 * as "TCPS.PORT", into its control while m_isLoading is set, so the change handlers ignore those
 * programmatic changes. After that, each handler writes the control's text, or a parsed value,
 * back into the setting with the same key. Text boxes are checked on every keystroke and show
 * problems through errorProvider1, and on Leave they are refilled from the stored setting.
 * Syncing, default reload, printing, clipboard and the text view are passed on to the data object
 * or to the focused text box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev682.v1.Base;

namespace EVTADOR.Revolution.rev682.v1.Network
{
    public partial class EthernetTcpControl :
        UserControl,
        IChildView,
        IReloadDefaults,
        IChildPrint,
        IClipboard,
        IChildSync
    {
        /// <summary>
        /// Settings object that every handler reads and writes through its string-keyed indexer;
        /// assigned once in the constructor from indicator.EthernetTcp.
        /// </summary>
        private readonly EthernetTcpData m_ethernet;


        /// <summary>
        /// Supplies the tile image and index for the title bar; its SettingsChanged event keeps the
        /// title in step with later changes.
        /// </summary>
        private readonly AppSettings m_settings;
        /// <summary>
        /// True only while LoadData fills the controls. Setting Text or SelectedIndex from code
        /// raises the same events as a user edit, so every handler returns early while this is set
        /// to avoid writing values straight back into the settings.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while the text view is shown; null in control view, which is how SetView
        /// tells the two states apart.
        /// </summary>
        private RichTextBox m_rtfTextView;

        public EthernetTcpControl(
            Indicator indicator)
        {
            if (null == indicator)
            {
                throw new ArgumentNullException(nameof(indicator));
            }
            // Controls must exist before SettingsChanged touches lblTitle and before LoadData
            // fills the fields.
            InitializeComponent();

            m_ethernet = indicator.EthernetTcp;

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            // The subscription only covers later changes, so the handler is called once by hand to
            // apply the current tile settings; it ignores both arguments, so null is acceptable.
            SettingsChanged(null, EventArgs.Empty);
            LoadData();
        }

        /// <summary>
        /// Printing is handed to the data object through its explicit IChildPrint implementation.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint) m_ethernet).GetPrintData(pc);
        }

        /// <summary>
        /// Reads the settings from the indicator first, then reloads every control so the screen
        /// shows the fresh values; returns the read's result, or false when there is no data
        /// object.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (m_ethernet != null)
            {
                var result = m_ethernet.GetFromIndicator(indicatorComm, true);
                LoadData();
                return result;
            }
            return false;
        }

        /// <summary>
        /// Returns false without sending when there is no data object. DownloadScreenErrHandler is
        /// passed as the per-command error callback and returns false for every command.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_ethernet != null && m_ethernet.SendToIndicator(
                       indicatorComm,
                       DownloadScreenErrHandler);
        }

        /// <summary>
        /// Switches between the tab pages and a RichTextBox filled with GetTextViewData. The text
        /// is built when the box is created, so asking for the text view while it is already shown
        /// keeps the existing box and its contents. Suspending layout batches the swap into one
        /// relayout.
        /// </summary>
        void IChildView.SetView(
            ChildViewType newView)
        {
            SuspendLayout();
            if (ChildViewType.Control == newView)
            {
                //--------------------------------
                // Change to CONTROL

                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Removed from panel2 before disposal so the panel no longer holds a disposed
                    // child; nulling the field marks control view again.
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                //--------------------------------
                // Change to TEXT

                if (null == m_rtfTextView)
                {
                    // Hidden instead of removed, so the tab pages and their values survive and
                    // reappear unchanged when switching back.
                    tabSections.Visible = false;

                    m_rtfTextView =
                        new RichTextBox
                        {
                            Dock = DockStyle.Fill,
                            BorderStyle = BorderStyle.None
                        };
                    panel2.Controls.Add(m_rtfTextView);

                    var tempStr = new StringBuilder();
                    tempStr.Append(m_ethernet.GetTextViewData());
                    m_rtfTextView.Text = tempStr.ToString();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Clipboard commands act only when the focused child is a TextBoxBase; combo and list
        /// boxes are ignored. Copy and Cut also need a non-empty selection.
        /// </summary>
        void IClipboard.Copy()
        {
            var tbb = ActiveControl as TextBoxBase;
            if (null != tbb && tbb.SelectionLength > 0)
            {
                tbb.Copy();
            }
        }

        void IClipboard.Cut()
        {
            var tbb = ActiveControl as TextBoxBase;
            if (null != tbb && tbb.SelectionLength > 0)
            {
                tbb.Cut();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds data in text format.
        /// </summary>
        void IClipboard.Paste()
        {
            var tbb = ActiveControl as TextBoxBase;
            if (null != tbb)
            {
                var iData = Clipboard.GetDataObject();
                if (null != iData &&
                    iData.GetDataPresent(DataFormats.Text))
                {
                    tbb.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var tbb = ActiveControl as TextBoxBase;
            if (null != tbb && tbb.CanUndo)
            {
                tbb.Undo();
            }
        }

        bool IClipboard.CanCopy => ActiveControl is TextBoxBase tbb &&
                                   tbb.SelectionLength > 0;

        bool IClipboard.CanCut => ActiveControl is TextBoxBase tbb &&
                                  tbb.SelectionLength > 0;

        /// <summary>
        /// Unlike the other Can* checks, this one looks only at the clipboard contents and not at
        /// the focused control.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                var iData = Clipboard.GetDataObject();
                return null != iData &&
                       iData.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo => ActiveControl is TextBoxBase tbb &&
                                   tbb.CanUndo;


        /// <summary>
        /// Resets the data object to its defaults, then refreshes the controls so they show those
        /// values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults) m_ethernet).ReloadDefaults();
            LoadData();
        }

        /// <summary>
        /// Combo and list handlers store the displayed text as the setting's value, so the setting
        /// receives the human-readable names loaded into the control.
        /// </summary>
        private void cbClientEcho_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["TCPC1.ECHO"].Value = cbClientEcho.Text;
        }

        private void cbClientResponse_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["TCPC1.RESPONSE"].Value = cbClientResponse.Text;
        }

        /// <summary>
        /// Of the combo handlers, only this one catches a failing assignment; it then shows
        /// "Invalid Value" at the left of the box.
        /// </summary>
        private void cbClientTermin_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            var box = (ComboBox) sender;
            try
            {
                m_ethernet["TCPC1.LINETERM"].Value = cbClientTermin.Text;
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(
                    box,
                    ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(box, "Invalid Value");
            }
        }

        private void cbClientTrigger_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["TCPC1.TRIGGER"].Value = cbClientTrigger.Text;
        }

        private void cbServerEcho_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["TCPS.ECHO"].Value = cbServerEcho.Text;
        }

        private void cbServerResponse_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["TCPS.RESPONSE"].Value = cbServerResponse.Text;
        }

        private void cbServerTermin_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["TCPS.LINETERM"].Value = cbServerTermin.Text;
        }

        private void cbServerTrigger_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["TCPS.TRIGGER"].Value = cbServerTrigger.Text;
        }

        /// <summary>
        /// Leave handlers replace whatever is typed with the stored setting. After rejected input
        /// the box therefore returns to the last value that was accepted, and after accepted input
        /// it shows the stored form.
        /// </summary>
        private void defaultGatewayTextBox_Leave(
            object sender,
            EventArgs e)
        {
            defaultGatewayTextBox.Text =
                m_ethernet["WIRED.GATEWAY"].ToString();
        }

        /// <summary>
        /// Each keystroke is checked and stored through the shared IP-address helper.
        /// </summary>
        private void defaultGatewayTextBox_TextChanged(
            object sender,
            EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox,
                                       "WIRED.GATEWAY");
        }

        private void dhcpList_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["WIRED.DHCP"].Value = dhcpList.Text;
        }

        /// <summary>
        /// Error callback for SendToIndicator; it returns false for any command it receives.
        /// </summary>
        private bool DownloadScreenErrHandler(
            string command)
        {
            return false;
        }

        private void ethEnabled_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            m_ethernet["WIRED.ENABLED"].Value = ethEnabledList.Text;
        }

        /// <summary>
        /// Shared by the port and disconnect-time boxes. Parses the text as an int with the current
        /// culture and stores it; an exception from the parse or from the assignment leaves the
        /// earlier stored value and shows "Invalid Value". Example: "8080" stores 8080 and clears
        /// the icon, while "", "80a" or "99999999999" (beyond int range) show the error.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box,
                                              string command)
        {
            if (m_isLoading) return;
            if (m_ethernet == null) return;

            if (box != null)
            {
                try
                {
                    m_ethernet[command].Value =
                        int.Parse(box.Text,
                                  CultureInfo.CurrentCulture);
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(
                        box,
                        ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private void HandleIpAddressTextChanged(TextBox box,
                                                string command)
        {
            if (m_isLoading) return;
            if (m_ethernet == null) return;

            if (box != null)
            {
                try
                {
                    var x = IPAddress.Parse(box.Text);
                    m_ethernet[command].Value = x.ToString();
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(
                        box,
                        ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box,
                                            "Invalid Format");
                }
            }
        }

        private void ipAddressTextBox_Leave(
            object sender,
            EventArgs e)
        {
            ipAddressTextBox.Text =
                m_ethernet["WIRED.IPADDR"].ToString();
        }

        private void ipAddressTextBox_TextChanged(
            object sender,
            EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox,
                                       "WIRED.IPADDR");
        }

        /// <summary>
        /// For each list-backed setting, the items are first refilled from the setting's parameter
        /// list, and then the current value is selected with FindStringExact. When the stored text
        /// is not among the items, FindStringExact returns -1, which leaves nothing selected.
        /// cbServerResponse, cbServerTermin, cbClientEcho, cbClientResponse and cbClientTermin are
        /// never refilled: they keep the fixed items set in the designer, and setting Text selects
        /// the item that matches.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;
            if (m_ethernet != null)
            {
                LoadListControl(dhcpList,
                                (SerialCommandList) m_ethernet["WIRED.DHCP"]);
                dhcpList.SelectedIndex =
                    dhcpList.FindStringExact(
                        m_ethernet["WIRED.DHCP"].ToString());
                LoadListControl(ethEnabledList,
                                (SerialCommandList) m_ethernet["WIRED.ENABLED"]);
                ethEnabledList.SelectedIndex =
                    ethEnabledList.FindStringExact(
                        m_ethernet["WIRED.ENABLED"].ToString());
                ipAddressTextBox.Text =
                    m_ethernet["WIRED.IPADDR"].ToString();
                subnetTextBox.Text =
                    m_ethernet["WIRED.SUBNET"].ToString();
                defaultGatewayTextBox.Text =
                    m_ethernet["WIRED.GATEWAY"].ToString();
                macIdTextBox.Text =
                    m_ethernet["WIRED.MACID"].ToString();

                LoadListControl(wifiBtEnabledList,
                                (SerialCommandList) m_ethernet["WIFIBT.ENABLED"]);
                wifiBtEnabledList.SelectedIndex =
                    wifiBtEnabledList.FindStringExact(
                        m_ethernet["WIFIBT.ENABLED"].ToString());
                bluetoothMacID.Text =
                    m_ethernet["BLUETOOTH.MACID"].ToString();
                // The MAC boxes only display values and have no change handlers, so they are
                // disabled.
                bluetoothMacID.Enabled = false;
                wifiMacID.Text =
                    m_ethernet["WIFI.MACID"].ToString();
                wifiMacID.Enabled = false;
                // The checkbox is ticked only when the machine value equals "ON", ignoring case
                // with invariant rules; any other value, such as "OFF", leaves it clear.
                wifibtEchoEnabledCheckBox.Checked =
                    string.Compare(
                        ((SerialCommandList) m_ethernet["WIFIBT.ECHO"]).MachineValue,
                        "ON",
                        true,
                        CultureInfo.InvariantCulture) ==
                    0;
                wifibtResponseCheckbox.Checked =
                    string.Compare(
                        ((SerialCommandList) m_ethernet["WIFIBT.RESPONSE"]).MachineValue,
                        "ON",
                        true,
                        CultureInfo.InvariantCulture) ==
                    0;
                wifibtEndOfLineDelay.Text =
                    m_ethernet["WIFIBT.EOLDLY"].ToString();
                LoadListControl(wifibtTerminatorListBox,
                                (SerialCommandList) m_ethernet["WIFIBT.TERMIN"]);
                wifibtTerminatorListBox.SelectedIndex =
                    wifibtTerminatorListBox.FindStringExact(
                        m_ethernet["WIFIBT.TERMIN"].ToString());
                LoadListControl(wifibtTriggerListBox,
                                (SerialCommandList) m_ethernet["WIFIBT.TRIGGER"]);
                wifibtTriggerListBox.SelectedIndex =
                    wifibtTriggerListBox.FindStringExact(
                        m_ethernet["WIFIBT.TRIGGER"].ToString());
                txtServerPort.Text =
                    m_ethernet["TCPS.PORT"].ToString(
                        CultureInfo.CurrentCulture);
                LoadListControl(cbServerEcho,
                                (SerialCommandList) m_ethernet["TCPS.ECHO"]);
                cbServerEcho.SelectedIndex =
                    cbServerEcho.FindStringExact(
                        m_ethernet["TCPS.ECHO"].ToString());
                cbServerResponse.Text =
                    m_ethernet["TCPS.RESPONSE"].ToString(
                        CultureInfo.CurrentCulture);
                cbServerTermin.Text =
                    m_ethernet["TCPS.LINETERM"].ToString(
                        CultureInfo.CurrentCulture);
                LoadListControl(cbServerTrigger,
                                (SerialCommandList) m_ethernet["TCPS.TRIGGER"]);
                cbServerTrigger.Text =
                    m_ethernet["TCPS.TRIGGER"].ToString(
                        CultureInfo.CurrentCulture);
                txtServerHostName.Text =
                    m_ethernet["TCPS.HOSTNAME"].ToString(
                        CultureInfo.CurrentCulture);
                txtClientRemoteServerIP.Text =
                    m_ethernet["TCPC1.IPADDR"].ToString(
                        CultureInfo.CurrentCulture);
                txtClientRemoteServerPort.Text =
                    m_ethernet["TCPC1.PORT"].ToString(
                        CultureInfo.CurrentCulture);
                cbClientEcho.Text =
                    m_ethernet["TCPC1.ECHO"].ToString(
                        CultureInfo.CurrentCulture);
                cbClientResponse.Text =
                    m_ethernet["TCPC1.RESPONSE"].ToString(
                        CultureInfo.CurrentCulture);
                txtClientEndOfLineDelay.Text =
                    m_ethernet["TCPC1.EOLDLY"].ToString(
                        CultureInfo.CurrentCulture);
                cbClientTermin.Text =
                    m_ethernet["TCPC1.LINETERM"].ToString(
                        CultureInfo.CurrentCulture);
                txtClientTimeout.Text =
                    m_ethernet["TCPC1.DISCTIME"].ToString(
                        CultureInfo.CurrentCulture);
                LoadListControl(cbClientTrigger,
                                (SerialCommandList) m_ethernet["TCPC1.TRIGGER"]);
                cbClientTrigger.Text =
                    m_ethernet["TCPC1.TRIGGER"].ToString(
                        CultureInfo.CurrentCulture);
                LoadListControl(httpServerEnable,
                                (SerialCommandList) m_ethernet["HTTPSRVR.ENABLED"]);
                httpServerEnable.SelectedIndex =
                    httpServerEnable.FindStringExact(
                        m_ethernet["HTTPSRVR.ENABLED"].ToString());
            }
            // Cleared only after every control is filled. From here on, user edits write through
            // to the settings.
            m_isLoading = false;
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the setting's human-readable choices.
        /// BeginUpdate and EndUpdate hold back redraws during the swap. Any other ListControl
        /// throws ApplicationException. Selection events raised while the items are replaced are
        /// ignored because LoadData has m_isLoading set.
        /// </summary>
        private static void LoadListControl(ListControl listControl,
                                            SerialCommandList command)
        {
            if (listControl is ListBox listBox)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(
                    command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
            }
            else if (listControl is ComboBox comboBox)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(
                    command.ParameterList.HumanReadableArray);
                comboBox.EndUpdate();
            }
            else
            {
                throw new ApplicationException(
                    "Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Restores the port text from the stored setting, using the current culture as LoadData
        /// does.
        /// </summary>
        private void localPortTextBox_Leave(
            object sender,
            EventArgs e)
        {
            txtServerPort.Text =
                m_ethernet["TCPS.PORT"].ToString(
                    CultureInfo.CurrentCulture);
        }

        private void localPortTextBox_TextChanged(
            object sender,
            EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox,
                                     "TCPS.PORT");
        }

        private void subnetTextBox_Leave(
            object sender,
            EventArgs e)
        {
            subnetTextBox.Text =
                m_ethernet["WIRED.SUBNET"].ToString();
        }

        private void subnetTextBox_TextChanged(
            object sender,
            EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox,
                                       "WIRED.SUBNET");
        }

        private void remoteServerAddressTextBox_Leave(object sender,
                                                      EventArgs e)
        {
            txtClientRemoteServerIP.Text = m_ethernet["TCPC1.IPADDR"].ToString();
        }

        private void remoteServerAddressTextBox_TextChanged(object sender,
                                                            EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "TCPC1.IPADDR");
        }

        private void remoteServerPortTextBox_Leave(object sender,
                                                   EventArgs e)
        {
            txtClientRemoteServerPort.Text =
                m_ethernet["TCPC1.PORT"].ToString(
                    CultureInfo.CurrentCulture);
        }

        private void remoteServerPortTextBox_TextChanged(
            object sender,
            EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "TCPC1.PORT");
        }

        /// <summary>
        /// Copies the tile background images and index from the app settings to the title label; it
        /// does not use sender or e.
        /// </summary>
        private void SettingsChanged(object sender,
                                     EventArgs e)
        {
            lblTitle.TileImage =
                m_settings.TileBackgrounds;
            lblTitle.TileImageIndex =
                m_settings.TileImageIndex;
        }

        private void txtClientEndOfLineDelay_Leave(object sender,
                                                   EventArgs e)
        {
            txtClientEndOfLineDelay.Text =
                m_ethernet["TCPC1.EOLDLY"].ToString();
        }

        /// <summary>
        /// Stores the raw text, with no parsing here. Any exception from the assignment is reported
        /// as "Must be 0-255", and success clears the icon.
        /// </summary>
        private void txtClientEndOfLineDelay_TextChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;

            try
            {
                m_ethernet["TCPC1.EOLDLY"].Value =
                    txtClientEndOfLineDelay.Text;
                errorProvider1.SetError(txtClientEndOfLineDelay,
                                        string.Empty);
            }
            catch
            {
                errorProvider1.SetIconAlignment(
                    txtClientEndOfLineDelay,
                    ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtClientEndOfLineDelay,
                                        "Invalid Entry. Must be 0-255");
            }
        }

        /// <summary>
        /// Restores the disconnect time from the stored setting when focus leaves.
        /// </summary>
        private void txtClientTimeout_Leave(object sender,
                                            EventArgs e)
        {
            txtClientTimeout.Text =
                m_ethernet["TCPC1.DISCTIME"].ToString();
        }

        private void txtClientTimeout_TextChanged(
            object sender,
            EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox,
                                     "TCPC1.DISCTIME");
        }

        private void txtServerHostName_Leave(
            object sender,
            EventArgs e)
        {
            txtServerHostName.Text =
                m_ethernet["TCPS.HOSTNAME"].ToString();
        }

        /// <summary>
        /// Stores the host name exactly as typed. The error icon appears only if the assignment
        /// throws and is cleared on the next accepted value.
        /// </summary>
        private void txtServerHostName_TextChanged(
            object sender,
            EventArgs e)
        {
            if (m_isLoading) return;
            if (m_ethernet == null) return;

            try
            {
                m_ethernet["TCPS.HOSTNAME"].Value =
                    txtServerHostName.Text;
                errorProvider1.SetError(txtServerHostName,
                                        string.Empty);
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(
                    txtServerHostName,
                    ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtServerHostName,
                                        "Invalid Value");
            }
        }

        /// <summary>
        /// Maps the tick to "ON" or "OFF", turns that into the matching human-readable name, and
        /// stores the name. This mirrors LoadData, which reads the machine value back.
        /// </summary>
        private void wifibtEchoEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            if (sender is CheckBox checkBox)
            {
                var command = (SerialCommandList) m_ethernet["WIFIBT.ECHO"];
                command.Value = command.ParameterList.GetHumanReadable(checkBox.Checked ? "ON" : "OFF");
            }
        }

        private void wifibtResponseCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            if (sender is CheckBox checkBox)
            {
                var command = (SerialCommandList) m_ethernet["WIFIBT.RESPONSE"];
                command.Value = command.ParameterList.GetHumanReadable(checkBox.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Refills the box from the stored value, so a rejected entry is replaced when focus
        /// leaves.
        /// </summary>
        private void wifibtEndOfLineDelay_Leave(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            ((TextBox)sender).Text = m_ethernet["WIFIBT.EOLDLY"].Value.ToString();
        }

        /// <summary>
        /// double.Parse uses the current culture, so in a culture with "." as the decimal sign
        /// "1.5" stores 1.5. Any failure, including text that is not a number, shows "Value out of
        /// range" with the icon's default alignment.
        /// </summary>
        private void wifibtEndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            if (sender is TextBox textBox)
            {
                try
                {
                    m_ethernet["WIFIBT.EOLDLY"].Value = double.Parse(textBox.Text);
                    errorProvider1.SetError(textBox, string.Empty);
                }
                catch
                {
                    errorProvider1.SetError(textBox, "Value out of range");
                }
            }
        }

        /// <summary>
        /// The selected terminator's display text becomes the setting's value, as with the other
        /// list handlers.
        /// </summary>
        private void wifibtTerminatorListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            if (sender is ListBox listBox)
            {
                m_ethernet["WIFIBT.TERMIN"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Stores the selected trigger name as shown in the list.
        /// </summary>
        private void wifibtTriggerListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            if (sender is ListBox listBox)
            {
                m_ethernet["WIFIBT.TRIGGER"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Stores the selected HTTP server enable state as shown in the list.
        /// </summary>
        private void httpServerEnable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            if (sender is ListBox listBox)
            {
                m_ethernet["HTTPSRVR.ENABLED"].Value = listBox.Text;
            }
        }

        /// <summary>
        /// Stores the selected Wi-Fi/Bluetooth enable state as shown in the list.
        /// </summary>
        private void wifiBtEnabledList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_ethernet == null) return;

            if (sender is ListBox listBox)
            {
                m_ethernet["WIFIBT.ENABLED"].Value = listBox.Text;
            }
        }
    }
}
