/*
 * Edits an indicator's Ethernet TCP settings through three tab pages (General, Server, Client) and
 * keeps each control in step with one shared EthernetTcpData object. LoadData copies stored values
 * into the controls with m_isLoading set, so the change handlers it triggers write nothing back.
 * User edits go the other way: TextChanged and SelectedIndexChanged handlers write into the keyed
 * entries of m_ethernet, and a rejected value shows an ErrorProvider icon. Most text boxes also
 * have a Leave handler that puts the stored value back into the box. Sync, print, defaults and
 * text-view requests are handed on to the same data object, and the controls are reloaded where
 * the data may have changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.Network
{
    public partial class EthernetTcpControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Rejects a null indicator before InitializeComponent, so no child controls are built for
        /// a bad argument; the order below matters because SettingsChanged and LoadData both touch
        /// designer-created controls.
        /// </summary>
        public EthernetTcpControl(Indicator indicator)
        {
            if (indicator == null)
            {
                throw new ArgumentNullException("indicator", "indicator is null.");
            }

            InitializeComponent();

            m_ethernet = indicator.EthernetTcp;
            m_settings = AppSettings.Create();
            // Subscribes first, then calls the handler once by hand so the title tile shows the
            // current settings without waiting for a change event.
            m_settings.SettingsChanged += SettingsChanged;

            SettingsChanged(null, EventArgs.Empty);
            LoadData();
        }

        #region IChildPrint

        /// <summary>
        /// Printing is handled entirely by the data object through its IChildPrint interface; this
        /// control adds nothing of its own.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_ethernet).GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Reads settings from the indicator, then reloads every control so the tabs show what was
        /// just read; LoadData runs even when the read reports failure, and false is returned with
        /// no reload when there is no data object.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (m_ethernet != null)
            {
                var result = m_ethernet.GetFromIndicator(indicatorComm, true);
                LoadData();
                return result;
            }
            else
            {
                return false;
            }
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The && stops the call when m_ethernet is null, and DownloadScreenErrHandler is
            // passed as the per-command error callback.
            return (m_ethernet != null) && m_ethernet.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }
        #endregion

        #region IChildView

        /// <summary>
        /// Toggles between the tabbed editor (ControllerGraphics) and a plain text dump; layout is
        /// suspended so the hide/add/remove steps are laid out once at ResumeLayout.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Removed from panel2 before Dispose so the panel no longer holds the disposed
                    // box; m_rtfTextView is then nulled so the next text view builds a fresh one.
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // The text box is built only when none exists, so its contents are a snapshot
                // taken when the text view was first opened; edits made afterward appear only
                // after switching to graphics and back.
                if (m_rtfTextView == null)
                {
                    // Tabs are hidden so the fill-docked text box is the only visible content of
                    // panel2.
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox
                        {
                            Dock = DockStyle.Fill,
                            BorderStyle = BorderStyle.None
                        };

                    panel2.Controls.Add(m_rtfTextView);

                    StringBuilder sb = new StringBuilder();
                    sb.Append(m_ethernet.GetTextViewData());

                    m_rtfTextView.Text = sb.ToString();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

        #region IClipboard

        /// <summary>
        /// All clipboard commands act on the focused control only when it is a TextBoxBase (a text
        /// box or the rich text view); anything else, such as a combo box, is ignored.
        /// </summary>
        void IClipboard.Copy()
        {
            TextBoxBase textbox = ActiveControl as TextBoxBase;
            if ((textbox != null) && (textbox.SelectionLength > 0))
            {
                textbox.Copy();
            }
        }

        void IClipboard.Cut()
        {
            TextBoxBase textbox = ActiveControl as TextBoxBase;
            if ((textbox != null) && (textbox.SelectionLength > 0))
            {
                textbox.Cut();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds text, so other formats leave the box unchanged.
        /// </summary>
        void IClipboard.Paste()
        {
            TextBoxBase textbox = ActiveControl as TextBoxBase;
            if (textbox != null)
            {
                IDataObject dataObj = Clipboard.GetDataObject();
                if ((dataObj != null) && dataObj.GetDataPresent(DataFormats.Text))
                {
                    textbox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            TextBoxBase textbox = ActiveControl as TextBoxBase;
            if ((textbox != null) && textbox.CanUndo)
            {
                textbox.Undo();
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase textbox = ActiveControl as TextBoxBase;
                return (textbox != null) && (textbox.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase textbox = ActiveControl as TextBoxBase;
                return (textbox != null) && (textbox.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Unlike Paste, this depends only on the clipboard and not on whether a text box has
        /// focus, so it can be true while Paste does nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject dataObj = Clipboard.GetDataObject();
                return (dataObj != null) && dataObj.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase textbox = ActiveControl as TextBoxBase;
                return (textbox != null) && textbox.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults
        /// <summary>
        /// Resets the data object to its defaults, then reloads the controls so they show the new
        /// values instead of the old text.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_ethernet).ReloadDefaults();
            LoadData();
        }

        #endregion
        
        /// <summary>
        /// The combo handlers share one pattern: skip while LoadData is filling controls, otherwise
        /// store the visible item text as the entry's value.
        /// </summary>
        private void cbClientEcho_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.CLIENT.ECHO"].Value = cbClientEcho.Text;
        }

        private void cbClientResponse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.CLIENT.RESPONSE"].Value = cbClientResponse.Text;
        }

        /// <summary>
        /// Only this combo handler catches a rejected value and marks the box with an error icon;
        /// the other combo handlers let the setter's exception propagate.
        /// </summary>
        private void cbClientTermin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            ComboBox box = (ComboBox)sender;

            try
            {
                m_ethernet["ETH.CLIENT.TERMIN"].Value = cbClientTermin.Text;
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(box, "Invalid Value");
            }
        }

        private void cbClientTrigger_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.CLIENT.TRIGGER"].Value = cbClientTrigger.Text;
        }

        private void cbServerEcho_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.SERVER.ECHO"].Value = cbServerEcho.Text;
        }

        private void cbServerResponse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.SERVER.RESPONSE"].Value = cbServerResponse.Text;
        }

        private void cbServerTermin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.SERVER.TERMIN"].Value = cbServerTermin.Text;
        }

        private void cbServerTrigger_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.SERVER.TRIGGER"].Value = cbServerTrigger.Text;
        }

        /// <summary>
        /// Leave handlers overwrite the box with the stored value, so text that failed to parse
        /// reverts to the last accepted value; setting Text raises TextChanged again, which
        /// re-stores that value and clears the error icon.
        /// </summary>
        private void defaultGatewayTextBox_Leave(object sender, EventArgs e)
        {
            defaultGatewayTextBox.Text = m_ethernet["ETH.DEFAULTGATEWAY"].ToString();
        }

        private void defaultGatewayTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.DEFAULTGATEWAY");
        }

        /// <summary>
        /// DHCP is the only setting shown in a ListBox; its items come from the entry's parameter
        /// list in LoadData.
        /// </summary>
        private void dhcpList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            m_ethernet["ETH.DHCP"].Value = dhcpList.Text;
        }

        /// <summary>
        /// Answers false for every failed command during SendToIndicator.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        /// <summary>
        /// Shared handler for numeric boxes: parses with the current culture and stores the int,
        /// e.g. "502" stores 502. Empty, non-numeric or out-of-int-range text ("99999999999")
        /// throws, and the catch shows "Invalid Value" while the stored value stays unchanged.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (m_isLoading)
            {
                return;
            }

            if (m_ethernet == null)
            {
                return;
            }

            if (box != null)
            {
                try
                {
                    m_ethernet[command].Value = int.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
                    // An empty string removes any earlier error icon from this box.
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
        /// Shared handler for address boxes: the text must parse as an IPAddress, and the parsed
        /// address's ToString form is stored rather than the raw text. Because it runs on every
        /// keystroke, an empty box or partly typed address shows "Invalid Format" until it parses.
        /// </summary>
        private void HandleIpAddressTextChanged(TextBox box, string command)
        {
            if (m_isLoading)
            {
                return;
            }

            if (m_ethernet == null)
            {
                return;
            }

            if (box != null)
            {
                try
                {
                    System.Net.IPAddress newValue = System.Net.IPAddress.Parse(box.Text);
                    m_ethernet[command].Value = newValue.ToString();
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Format");
                }
            }
        }

        private void ipAddressTextBox_Leave(object sender, EventArgs e)
        {
            ipAddressTextBox.Text = m_ethernet["ETH.IPADDRESS"].ToString();
        }

        private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.IPADDRESS");
        }

        /// <summary>
        /// Copies every stored value into its control; m_isLoading stays true throughout so the
        /// TextChanged and SelectedIndexChanged events raised here do not write values back into
        /// m_ethernet.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;

            if (m_ethernet != null)
            {
                // The cast requires the DHCP entry to be a SerialCommandList; items must be loaded
                // before FindStringExact, which returns -1 and so clears the selection when the
                // stored text matches no item.
                LoadListControl(dhcpList, (SerialCommandList)m_ethernet["ETH.DHCP"]);

                dhcpList.SelectedIndex = dhcpList.FindStringExact(m_ethernet["ETH.DHCP"].ToString());

                // Only DHCP, server echo and both trigger lists get their items from the data
                // object; the other combo boxes keep the On/Off and CR/LF/CR items set in the
                // designer.
                LoadListControl(cbServerEcho, (SerialCommandList)m_ethernet["ETH.SERVER.ECHO"]);
                cbServerEcho.SelectedIndex = cbServerEcho.FindStringExact(m_ethernet["ETH.SERVER.ECHO"].ToString());

                ipAddressTextBox.Text = m_ethernet["ETH.IPADDRESS"].ToString();
                netmaskTextBox.Text = m_ethernet["ETH.NETMASK"].ToString();
                defaultGatewayTextBox.Text = m_ethernet["ETH.DEFAULTGATEWAY"].ToString();

                primaryDnsTextBox.Text = m_ethernet["ETH.DNSPRIMARY"].ToString();
                secondaryDnsTextBox.Text = m_ethernet["ETH.DNSSECONDARY"].ToString();

                txtServerPort.Text = m_ethernet["ETH.SERVER.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                macAddressTextBox.Text = m_ethernet["ETH.MACADDRESS"].ToString();
                localHostnameTextBox.Text = m_ethernet["ETH.LOCALHOSTNAME"].ToString();

                txtClientRemoteServerIP.Text = m_ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
                txtClientRemoteServerPort.Text = m_ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                //Server Controls
                txtServerPort.Text = m_ethernet["ETH.SERVER.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                // These combo boxes use DropDownList style, so setting Text works through matching
                // an existing item.
                cbServerResponse.Text = m_ethernet["ETH.SERVER.RESPONSE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbServerTermin.Text = m_ethernet["ETH.SERVER.TERMIN"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtServerTimeout.Text = m_ethernet["ETH.SERVER.TIMEOUT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtServerEndOfLineDelay.Text = m_ethernet["ETH.SERVER.EOLDLY"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                LoadListControl(cbServerTrigger, (SerialCommandList)m_ethernet["ETH.SERVER.TRIGGER"]);
                cbServerTrigger.Text = m_ethernet["ETH.SERVER.TRIGGER"].ToString(System.Globalization.CultureInfo.CurrentCulture);


                //Client Controls  
                txtClientRemoteServerIP.Text = m_ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtClientRemoteServerPort.Text = m_ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbClientEcho.Text = m_ethernet["ETH.CLIENT.ECHO"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbClientResponse.Text = m_ethernet["ETH.CLIENT.RESPONSE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtClientEndOfLineDelay.Text = m_ethernet["ETH.CLIENT.EOLDLY"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbClientTermin.Text = m_ethernet["ETH.CLIENT.TERMIN"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtClientTimeout.Text = m_ethernet["ETH.CLIENT.TIMEOUT"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                LoadListControl(cbClientTrigger, (SerialCommandList)m_ethernet["ETH.CLIENT.TRIGGER"]);
                cbClientTrigger.Text = m_ethernet["ETH.CLIENT.TRIGGER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            }

            // Cleared only after all controls are filled, so user edits made afterward are written
            // through again.
            m_isLoading = false;
        }

        /// <summary>
        /// Replaces a ListBox's or ComboBox's items with the entry's human-readable choices;
        /// BeginUpdate/EndUpdate batch the redraw, and any other ListControl type throws.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;

            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();

                return;
            }

            ComboBox comboBox = listControl as ComboBox;

            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                comboBox.EndUpdate();

                return;
            }

            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Restores the server port text from the stored value, formatted with the current culture
        /// to match how it is parsed.
        /// </summary>
        private void localPortTextBox_Leave(object sender, EventArgs e)
        {
            txtServerPort.Text = m_ethernet["ETH.SERVER.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void localPortTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "ETH.SERVER.PORT");
        }

        private void netmaskTextBox_Leave(object sender, EventArgs e)
        {
            netmaskTextBox.Text = m_ethernet["ETH.NETMASK"].ToString();
        }

        private void netmaskTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.NETMASK");
        }

        private void primaryDnsTextBox_Leave(object sender, EventArgs e)
        {
            primaryDnsTextBox.Text = m_ethernet["ETH.DNSPRIMARY"].ToString();
        }

        private void primaryDnsTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSPRIMARY");
        }

        private void remoteServerAddressTextBox_Leave(object sender, EventArgs e)
        {
            txtClientRemoteServerIP.Text = m_ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
        }

        private void remoteServerAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERIP");
        }

        private void remoteServerPortTextBox_Leave(object sender, EventArgs e)
        {
            txtClientRemoteServerPort.Text = m_ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERPORT");
        }

        private void secondaryDnsTextBox_Leave(object sender, EventArgs e)
        {
            secondaryDnsTextBox.Text = m_ethernet["ETH.DNSSECONDARY"].ToString();
        }

        private void secondaryDnsTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSSECONDARY");
        }

        /// <summary>
        /// Copies the tile image set and index from the app settings to the title label; sender and
        /// e are unused, which allows the direct call with null in the constructor.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void txtClientEndOfLineDelay_Leave(object sender, EventArgs e)
        {
            txtClientEndOfLineDelay.Text = m_ethernet["ETH.CLIENT.EOLDLY"].ToString();
        }

        /// <summary>
        /// Passes the raw text to the entry without parsing it here; if the setter throws, the box
        /// gets the 0-255 message, otherwise any earlier error is cleared.
        /// </summary>
        private void txtClientEndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try
            {
                m_ethernet["ETH.CLIENT.EOLDLY"].Value = txtClientEndOfLineDelay.Text;
                errorProvider1.SetError(txtClientEndOfLineDelay, string.Empty);
            }
            catch
            {
                errorProvider1.SetIconAlignment(txtClientEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtClientEndOfLineDelay, "Invalid Entry. Must be 0-255");
            }
        }

        /// <summary>
        /// Restores the client timeout text from the stored value after an edit.
        /// </summary>
        private void txtClientTimeout_Leave(object sender, EventArgs e)
        {
            txtClientTimeout.Text = m_ethernet["ETH.CLIENT.TIMEOUT"].ToString();
        }

        private void txtClientTimeout_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "ETH.CLIENT.TIMEOUT");
        }

        private void txtServerEndOfLineDelay_Leave(object sender, EventArgs e)
        {
            txtServerEndOfLineDelay.Text = m_ethernet["ETH.SERVER.EOLDLY"].ToString();
        }

        /// <summary>
        /// Same pattern as the client end-of-line delay: raw text is passed on, and rejection by
        /// the setter shows the 0-255 message.
        /// </summary>
        private void txtServerEndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }

            try
            {
                m_ethernet["ETH.SERVER.EOLDLY"].Value = txtServerEndOfLineDelay.Text;
                errorProvider1.SetError(txtServerEndOfLineDelay, string.Empty);
            }
            catch 
            {
                errorProvider1.SetIconAlignment(txtServerEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtServerEndOfLineDelay, "Invalid Entry. Must be 0-255");
            }
        }

        private void txtServerTimeout_Leave(object sender, EventArgs e)
        {
            txtServerTimeout.Text = m_ethernet["ETH.SERVER.TIMEOUT"].ToString();
        }

        private void txtServerTimeout_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "ETH.SERVER.TIMEOUT");
        }

        /// <summary>
        /// Taken from the indicator in the constructor and never reassigned; every handler reads
        /// and writes settings through its string-keyed indexer.
        /// </summary>
        private readonly EthernetTcpData m_ethernet;
        private readonly AppSettings m_settings;
        /// <summary>
        /// True only while LoadData runs; every write-back handler checks it first.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Non-null only while the text view is shown; created and disposed by SetView.
        /// </summary>
        private RichTextBox m_rtfTextView;
    }
}
