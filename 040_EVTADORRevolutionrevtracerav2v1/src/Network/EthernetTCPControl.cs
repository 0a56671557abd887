/*
 * Binds the indicator's Ethernet TCP settings to the wired, TCP server, TCP client and Wi-Fi tabs,
 * reading and writing each setting through the data object's string-keyed indexer, such as
 * "WIRED.IPADDR". LoadData fills the controls from the stored values while _isLoading is set, so
 * the change handlers it triggers return early instead of writing back. After loading, each
 * handler writes its control's text to the matching entry's Value. Text boxes flag bad input with
 * the error provider, and their Leave handlers put the stored value back. Syncing with the device,
 * reloading defaults, printing and the text view all go through _ethernet, and syncing and
 * defaults then reload the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revtracerav2.v1.Network
{
    public partial class EthernetTCPControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {



        #region Fields

        /// <summary>
        /// Settings model taken from the indicator in the constructor. LoadData and every handler
        /// read and write through its indexer, so each accepted edit lands in it at once rather
        /// than on a separate save step.
        /// </summary>
        private readonly EthernetTCPData _ethernet;
        private readonly Indicator _indicator;
        /// <summary>
        /// True only while LoadData runs. Setting Text or SelectedIndex there raises the same
        /// TextChanged and SelectedIndexChanged events a user edit does, and the handlers check
        /// this flag so the just-loaded values are not written back or flagged as errors.
        /// </summary>
        private bool _isLoading;
        private readonly AppSettings _settings;
        /// <summary>
        /// Text view created by IChildView.SetView; it is null whenever the tabbed editor is
        /// showing.
        /// </summary>
        private RichTextBox m_rtfTextView;

        #endregion

        #region Constructors

        public EthernetTCPControl(Indicator indicator)
        {
            // Checked before InitializeComponent, so a null argument throws before any controls
            // are built.
            if (indicator == null)
            {
                throw new ArgumentNullException("indicator", "indicator is null.");
            }

            InitializeComponent();

            _indicator = indicator;
            _ethernet = _indicator.EthernetTcp;
            _settings = AppSettings.Create();
            _settings.SettingsChanged += SettingsChanged;
            // Run once by hand right after subscribing, so the title tile reflects the current
            // settings before any change event fires.
            SettingsChanged(null, EventArgs.Empty);
            // Comes last because it needs both the controls from InitializeComponent and
            // _ethernet.
            LoadData();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets formatted data for printing the control.
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Printing is handed to the data object's IChildPrint implementation; this control
            // adds nothing to the output.
            return ((IChildPrint) _ethernet).GetPrintData(pc);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            var result = false;

            if (_ethernet != null)
            {
                // The second argument is passed as true. LoadData runs even when the read reports
                // failure, so the controls show whatever the data object holds afterwards.
                result = _ethernet.GetFromIndicator(indicatorComm, true);
                LoadData();
            }

            return result;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            if (_ethernet != null)
            {
                // DownloadScreenErrHandler returns false for every command it is given. The result
                // of the send is returned unchanged.
                return _ethernet.SendToIndicator(indicatorComm, DownloadScreenErrHandler);    
            }

            return false;
        }

        /// <summary>
        /// Switches between the tabbed editor and a text view. The text view is built once, from
        /// GetTextViewData at that moment. Asking for it again while it exists does nothing, so it
        /// does not refresh. Returning to ControllerGraphics removes and disposes it, so the next text
        /// view is rebuilt with current data.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended across the swap, so hiding the tabs and docking the text box
            // produce a single layout pass at ResumeLayout(true).
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else if (m_rtfTextView == null)
            {
                // The RichTextBox fills panel2 in place of the hidden tab control. Its content is
                // a one-time copy of GetTextViewData and is not bound back to the settings.
                tabSections.Visible = false;
                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;
                panel2.Controls.Add(m_rtfTextView);
                var stbTextView = new System.Text.StringBuilder();
                stbTextView.Append(_ethernet.GetTextViewData());
                m_rtfTextView.Text = stbTextView.ToString();
                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
            ResumeLayout(true);
        }

        void IClipboard.Copy()
        {
            // Clipboard actions work only when the focused control is a text box. Combo boxes and
            // list boxes are not TextBoxBase, so copying from them does nothing.
            if ((ActiveControl as TextBoxBase) != null)
            {
                var textBoxBase = (TextBoxBase)ActiveControl;
                if (textBoxBase.SelectionLength > 0)
                {
                    textBoxBase.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            if ((ActiveControl as TextBoxBase) != null)
            {
                var textBoxBase = (TextBoxBase)ActiveControl;
                if (textBoxBase.SelectionLength > 0)
                {
                    textBoxBase.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            if ((ActiveControl as TextBoxBase) != null)
            {
                // Paste is skipped unless the clipboard holds text.
                if (Clipboard.ContainsText())
                {
                    ((TextBoxBase)ActiveControl).Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            if ((ActiveControl as TextBoxBase) != null)
            {
                var textBoxBase = (TextBoxBase)ActiveControl;
                if (textBoxBase.CanUndo)
                {
                    textBoxBase.Undo();
                }
            }
        }

        bool IClipboard.CanCopy
        {
            // Copy and Cut are offered only for a focused text box with a non-empty selection,
            // which matches the checks in Copy and Cut.
            get { return (ActiveControl as TextBoxBase) != null && ((TextBoxBase) ActiveControl).SelectionLength > 0; }
        }

        bool IClipboard.CanCut
        {
            get { return (ActiveControl as TextBoxBase) != null && ((TextBoxBase) ActiveControl).SelectionLength > 0; }
        }

        bool IClipboard.CanPaste
        {
            // This depends only on the clipboard, while Paste also needs a focused text box, so it
            // can be true when Paste would do nothing.
            get { return Clipboard.ContainsText(); }
        }

        bool IClipboard.CanUndo
        {
            get { return (ActiveControl as TextBoxBase) != null && (((TextBoxBase) ActiveControl).CanUndo); }
        }

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults) _ethernet).ReloadDefaults();
            // The defaults are applied to the data object first. LoadData then pushes them into
            // the controls under the _isLoading guard.
            LoadData();
        }
        #endregion
        #region Event Handlers

        private void defaultGatewayTextBox_Leave(object sender, EventArgs e)
        {
            // On leaving the box, its text is replaced with the stored gateway. If the typed text
            // never parsed, the stored value is still the last accepted one, so the bad text
            // disappears. The reset raises TextChanged, which parses again and clears the error
            // icon.
            defaultGatewayTextBox.Text = _ethernet["WIRED.GATEWAY"].ToString();
        }

        private void defaultGatewayTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "WIRED.GATEWAY");
        }

        private void dhcpList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // ListBox.Text is the display string of the selected item from the human-readable list
            // that LoadData added. The entry's Value setter receives that string.
            _ethernet["WIRED.DHCP"].Value = dhcpList.Text;
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Error callback handed to SendToIndicator; it returns false for every command.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        /// <summary>
        /// Parses the box's text as an int in the current culture and stores it on the named entry.
        /// For example, "8080" stores 8080 and clears the icon. Input such as "", "80a" or a number
        /// beyond int range throws, so the stored value stays as it was and "Invalid Value" appears
        /// at the box's left. An exception from the Value setter itself is reported the same way.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (_isLoading)
            {
                return;
            }

            // Returns without storing when the indicator supplied no EthernetTcp object.
            if (_ethernet == null)
            {
                return;
            }

            if (box != null)
            {
                try
                {
                    _ethernet[command].Value = int.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private void HandleIpAddressTextChanged(TextBox box, string command)
        {
            if (_isLoading)
            {
                return;
            }

            if (_ethernet == null)
            {
                return;
            }

            if (box != null)
            {
                try
                {
                    var newIp = System.Net.IPAddress.Parse(box.Text);
                    _ethernet[command].Value = newIp.ToString();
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
            // Restores the stored address on leaving, which drops any text that never parsed.
            ipAddressTextBox.Text = _ethernet["WIRED.IPADDR"].ToString();
        }

        private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "WIRED.IPADDR");
        }

        private void LoadData()
        {
            _isLoading = true;

            if (_ethernet != null)
            {
                // Each list is refilled from the entry's human-readable parameter list, and then
                // the item whose text exactly matches the stored value is selected. If none
                // matches, FindStringExact returns -1 and the selection is cleared. The cast
                // throws InvalidCastException if the entry is not a SerialCommandList.
                LoadListControl(dhcpList, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["WIRED.DHCP"]);
                dhcpList.SelectedIndex = dhcpList.FindStringExact(_ethernet["WIRED.DHCP"].ToString());

                LoadListControl(ethEnabledList, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["WIRED.ENABLED"]);
                ethEnabledList.SelectedIndex = ethEnabledList.FindStringExact(_ethernet["WIRED.ENABLED"].ToString());

                ipAddressTextBox.Text = _ethernet["WIRED.IPADDR"].ToString();
                netmaskTextBox.Text = _ethernet["WIRED.SUBNET"].ToString();
                defaultGatewayTextBox.Text = _ethernet["WIRED.GATEWAY"].ToString();
                // The MAC address is display-only: the box is read-only and has no handler, so
                // this is the only place it is written.
                macIdTextBox.Text = _ethernet["WIRED.MACID"].ToString();

                LoadListControl(wifiEnableList, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["WIFIBT.ENABLED"]);
                wifiEnableList.SelectedIndex = wifiEnableList.FindStringExact(_ethernet["WIFIBT.ENABLED"].ToString());

                LoadListControl(wifiTriggerList, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["WIFIBT.TRIGGER"]);
                wifiTriggerList.SelectedIndex = wifiTriggerList.FindStringExact(_ethernet["WIFIBT.TRIGGER"].ToString());

                LoadListControl(wifiEchoList, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["WIFIBT.ECHO"]);
                wifiEchoList.SelectedIndex = wifiEchoList.FindStringExact(_ethernet["WIFIBT.ECHO"].ToString());

                LoadListControl(wifiResponseList, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["WIFIBT.RESPONSE"]);
                wifiResponseList.SelectedIndex = wifiResponseList.FindStringExact(_ethernet["WIFIBT.RESPONSE"].ToString());

                LoadListControl(wifiLineTerminationList, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["WIFIBT.TERMIN"]);
                wifiLineTerminationList.SelectedIndex = wifiLineTerminationList.FindStringExact(_ethernet["WIFIBT.TERMIN"].ToString());

                // The Wi-Fi end-of-line delay is shown as text; its handler passes edits back as
                // raw text.
                wifiEndOfLineDelay.Text = _ethernet["WIFIBT.EOLDLY"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                //
                // Ethernet TCP Server
                //
                txtServerPort.Text = _ethernet["TCPS.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                // The server Echo and Trigger combos get their items from the entry, replacing the
                // designer's items. Response and Line Termination keep the designer's fixed items
                // and are selected by setting Text.
                LoadListControl(cbServerEcho, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["TCPS.ECHO"]);
                cbServerEcho.SelectedIndex = cbServerEcho.FindStringExact(_ethernet["TCPS.ECHO"].ToString());
                cbServerResponse.Text = _ethernet["TCPS.RESPONSE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbServerTermin.Text = _ethernet["TCPS.LINETERM"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                LoadListControl(cbServerTrigger, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["TCPS.TRIGGER"]);
                cbServerTrigger.Text = _ethernet["TCPS.TRIGGER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtServerHostName.Text = _ethernet["TCPS.HOSTNAME"].ToString(System.Globalization.CultureInfo.CurrentCulture);

                //
                // Ethernet TCP Client
                //
                txtClientRemoteServerIP.Text = _ethernet["TCPC1.IPADDR"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                // On the client tab, only Trigger is refilled from its entry. Echo, Response and
                // Line Termination keep the designer's items and are selected by setting Text.
                txtClientRemoteServerPort.Text = _ethernet["TCPC1.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbClientEcho.Text = _ethernet["TCPC1.ECHO"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbClientResponse.Text = _ethernet["TCPC1.RESPONSE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtClientEndOfLineDelay.Text = _ethernet["TCPC1.EOLDLY"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                cbClientTermin.Text = _ethernet["TCPC1.LINETERM"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                txtClientTimeout.Text = _ethernet["TCPC1.DISCTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                LoadListControl(cbClientTrigger, (EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList)_ethernet["TCPC1.TRIGGER"]);
                cbClientTrigger.Text = _ethernet["TCPC1.TRIGGER"].ToString(System.Globalization.CultureInfo.CurrentCulture);

            }

            _isLoading = false;
        }

        /// <summary>
        /// Refills a ListBox or ComboBox with the parameter list's human-readable strings, wrapped
        /// in BeginUpdate and EndUpdate so the control redraws once. Any other ListControl type
        /// throws ApplicationException. Clearing the items drops the current selection, which can
        /// raise SelectedIndexChanged; the _isLoading guard in LoadData keeps that from reaching
        /// the data object.
        /// </summary>
        private static void LoadListControl(ListControl listControl, EVTADOR.Revolution.revtracerav2.v1.Base.SerialCommandList command)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
                return;
            }

            var comboBox = listControl as ComboBox;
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

        private void localPortTextBox_Leave(object sender, EventArgs e)
        {
            // Restores the stored port on leaving. For example, after typing "80a" the box shows
            // the last accepted port again.
            txtServerPort.Text = _ethernet["TCPS.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void localPortTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "TCPS.PORT");
        }

        private void netmaskTextBox_Leave(object sender, EventArgs e)
        {
            netmaskTextBox.Text = _ethernet["WIRED.SUBNET"].ToString();
        }

        private void netmaskTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "WIRED.SUBNET");
        }

        private void remoteServerAddressTextBox_Leave(object sender, EventArgs e)
        {
            txtClientRemoteServerIP.Text = _ethernet["TCPC1.IPADDR"].ToString();
        }

        private void remoteServerAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "TCPC1.IPADDR");
        }

        private void remoteServerPortTextBox_Leave(object sender, EventArgs e)
        {
            txtClientRemoteServerPort.Text = _ethernet["TCPC1.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "TCPC1.PORT");
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            // Copies the shared tile image list and index from the application settings to the
            // title bar. The sender and arguments are ignored, which lets the constructor call it
            // with null.
            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;
        }

        private void txtClientTimeout_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "TCPC1.DISCTIME");
        }

        private void txtClientEndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            try
            {
                // The raw text goes straight to the Value setter with no parsing here. Any
                // exception the setter throws shows the 0-255 message, and the icon stays until a
                // later accepted value clears it.
                _ethernet["TCPC1.EOLDLY"].Value = txtClientEndOfLineDelay.Text;
                errorProvider1.SetError(txtClientEndOfLineDelay, string.Empty);
            }
            catch
            {
                errorProvider1.SetIconAlignment(txtClientEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtClientEndOfLineDelay, "Invalid Entry. Must be 0-255");
            }

        }
        #endregion
        #region Server Settings Event Handlers

        private void cbServerTermin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // Stores the selected termination text, "CR/LF" or "CR", from the designer's items.
            _ethernet["TCPS.LINETERM"].Value = cbServerTermin.Text;
        }

        private void cbClientTermin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }
            // The sender is used only to place the error icon.
            var comboBox = (ComboBox)sender;

            try
            {
                _ethernet["TCPC1.LINETERM"].Value = cbClientTermin.Text;
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(comboBox, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(comboBox, "Invalid Value");
            }
        }

        private void cbClientTrigger_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["TCPC1.TRIGGER"].Value = cbClientTrigger.Text;
        }

        private void cbServerTrigger_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // Stores the display text of the trigger item chosen from the list that LoadData
            // filled from TCPS.TRIGGER.
            _ethernet["TCPS.TRIGGER"].Value = cbServerTrigger.Text;
        }

        private void cbServerResponse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["TCPS.RESPONSE"].Value = cbServerResponse.Text;
        }

        private void cbClientResponse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["TCPC1.RESPONSE"].Value = cbClientResponse.Text;
        }

        private void cbServerEcho_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["TCPS.ECHO"].Value = cbServerEcho.Text;
        }

        private void cbClientEcho_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // Stores "On" or "Off" as shown in the designer's items.
            _ethernet["TCPC1.ECHO"].Value = cbClientEcho.Text;
        }


        #endregion
        #region Client Settings Event Handlers

        private void ethEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // Same pattern as the DHCP list: the selected human-readable string goes to the
            // entry's Value setter.
            _ethernet["WIRED.ENABLED"].Value = ethEnabledList.Text;
        }

        private void txtClientEndOfLineDelay_Leave(object sender, EventArgs e)
        {
            // Restores the stored delay on leaving, which replaces any rejected text.
            txtClientEndOfLineDelay.Text = _ethernet["TCPC1.EOLDLY"].ToString();
        }

        private void txtClientTimeout_Leave(object sender, EventArgs e)
        {
            // Restores the stored disconnect time on leaving. The reset re-runs the integer
            // handler, which clears a stale error icon.
            txtClientTimeout.Text = _ethernet["TCPC1.DISCTIME"].ToString();
        }


        #endregion

        #region Wi-Fi Event Handlers

        private void wifiEnableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["WIFIBT.ENABLED"].Value = wifiEnableList.Text;
        }

        private void txtServerHostName_TextChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            if (_ethernet == null)
            {
                return;
            }

            try
            {
                // The host name is stored as typed. Only an exception from the Value setter marks
                // the box.
                _ethernet["TCPS.HOSTNAME"].Value = txtServerHostName.Text;
                errorProvider1.SetError(txtServerHostName, string.Empty);
            }
            catch (Exception)
            {
                errorProvider1.SetIconAlignment(txtServerHostName, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtServerHostName, "Invalid Value");
            }
        }

        private void txtServerHostName_Leave(object sender, EventArgs e)
        {
            txtServerHostName.Text = _ethernet["TCPS.HOSTNAME"].ToString();
        }

        private void wifiTriggerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // Stores the display text of the chosen trigger from the list that LoadData filled
            // from WIFIBT.TRIGGER.
            _ethernet["WIFIBT.TRIGGER"].Value = wifiTriggerList.Text;
        }

        private void wifiEchoList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["WIFIBT.ECHO"].Value = wifiEchoList.Text;
        }

        private void wifiResponseList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["WIFIBT.RESPONSE"].Value = wifiResponseList.Text;
        }

        private void wifiEndOfLineDelay_TextChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            try
            {
                // Works like the client end-of-line delay: the raw text goes to the setter, and
                // any exception shows the 0-255 message.
                _ethernet["WIFIBT.EOLDLY"].Value = wifiEndOfLineDelay.Text;
                errorProvider1.SetError(wifiEndOfLineDelay, string.Empty);
            }
            catch
            {
                errorProvider1.SetIconAlignment(wifiEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(wifiEndOfLineDelay, "Invalid Entry. Must be 0-255");
            }

        }
        private void wifiEndOfLineDelay_Leave(object sender, EventArgs e)
        {
            // Restores the stored Wi-Fi delay on leaving, which replaces any rejected text.
            wifiEndOfLineDelay.Text = _ethernet["WIFIBT.EOLDLY"].ToString();
        }

        private void wifiLineTerminationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            // Stores the chosen termination text from the list that LoadData filled from
            // WIFIBT.TERMIN, replacing the designer's items.
            _ethernet["WIFIBT.TERMIN"].Value = wifiLineTerminationList.Text;
        }


        #endregion


    }
}
