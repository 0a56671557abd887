/*
 * Binds an indicator's Ethernet TCP and USB settings to a user control whose three tabs hold text
 * boxes, combo boxes and list boxes. LoadData copies the stored values into the controls while a
 * loading flag makes the change handlers ignore those programmatic updates. Afterwards most edits
 * are written straight back into the data object under a fixed string key. Text boxes are
 * validated on every keystroke and show an error icon while the text does not parse; several of
 * them are reset to the stored value when they lose focus. Syncing with the indicator, resetting
 * defaults, printing and the read-only text view all go through the same data object, and the
 * control reloads itself wherever the stored values may have changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.Net;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev480.v311;
using EVTADOR.Revolution.rev480.v311.Base;

namespace EVTADOR.Revolution.rev480.v311.Network
{
	public partial class EthernetTCPControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{

        /// <summary>
        /// Read-only text view shown in place of the tabs for views other than ControllerGraphics.
        /// It is null whenever the tabs are on screen, and SetView relies on that null to decide
        /// whether to build the box or remove it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// Settings object taken from the indicator. Every handler reads and writes through its
        /// string-keyed indexer, for example ["ETH.IPADDRESS"], and the stored values live here
        /// rather than in the controls.
        /// </summary>
        private EthernetTCPData _ethernet;
        private Indicator _indicator;
        /// <summary>
        /// True only while LoadData fills the controls, so the change handlers skip writing back
        /// values that came from the data object itself.
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Supplies the tile image shown on the title label; the constructor subscribes to its
        /// SettingsChanged event.
        /// </summary>
        private AppSettings _settings;

		public EthernetTCPControl(Indicator indicator)
		{
			// The indicator is checked first because every later step depends on its EthernetTCP
			// data object.
			if( indicator == null )
			{
				throw new ArgumentNullException( "indicator", "indicator is null." );
			}

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Handlers that fire before this assignment see _ethernet as null. The two shared text
			// handlers return early in that case.
			_indicator = indicator;
            _ethernet = _indicator.EthernetTCP;

            _settings = AppSettings.Create();
            _settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            // Called once by hand so the title gets the current tile settings now, not only after
            // the next settings change.
            SettingsChanged(null, EventArgs.Empty);

            // Runs last, once the controls exist and _ethernet is set.
            LoadData();
		}

        private void defaultGatewayTextBox_Leave(object sender, System.EventArgs e)
        {
            // Replacing the text fires TextChanged again. That handler re-parses the stored value,
            // writes it back in the same form and clears any error icon, so invalid text the user
            // typed is discarded when focus leaves.
            defaultGatewayTextBox.Text = _ethernet["ETH.DEFAULTGATEWAY"].ToString();
        }

        private void defaultGatewayTextBox_TextChanged(object sender, System.EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.DEFAULTGATEWAY");
        }

        private void dhcpList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_isLoading) return;
            // Stores the selected display text. LoadData later finds the entry again with
            // FindStringExact, so the stored value must match one of the list's entries to show as
            // selected.
            _ethernet["ETH.DHCP"].Value = dhcpList.Text;
        }

        /// <summary>
        /// Callback passed to SendToIndicator; it returns false for every command it receives.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        private void echoList_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Parses the box's text as an int in the current culture and stores it under the given
        /// key. Example: "8080" stores 8080. With "80a" or an empty box the parse throws, the
        /// stored value is left as it was, and the box shows "Invalid Value" until its text parses
        /// again.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
		{
            if( _isLoading )
            {
                return;
            }

            if (_ethernet == null)
            {
                return;
            }

            // If valid string, set value.
            // If error, show error provider.
            if (box != null)
            {
                // Any exception takes the error path, whether it comes from parsing or from
                // assigning Value. On success, setting an empty message removes the icon.
                try
                {
                    _ethernet[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (System.Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
		}

        /// <summary>
        /// Works like HandleIntegerTextChanged, but the text must parse as an IPAddress, and what
        /// gets stored is the parser's own string form, not the raw text. It runs on every
        /// keystroke, so a half-typed entry such as "10.0.0.x" shows "Invalid Format" and keeps the
        /// last good value in the data object.
        /// </summary>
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

            // If valid string, set value.
            // If error, show error provider.
            if (box != null)
            {
                try
                {
                    IPAddress ipAdd = IPAddress.Parse(box.Text);
                    _ethernet[command].Value = ipAdd.ToString();
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (System.Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Format");
                }
            }
        }



        /////////////////////////////////////////////////////////////////////////
        //
        // VIRTUAL INTERFACE METHODS IMPLEMETATIONS.
        //
        /////////////////////////////////////////////////////////////////////////
        #region virtual_methods

        // IChildPrint.
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Print output comes entirely from the data object's own IChildPrint implementation.
            return ((IChildPrint)_ethernet).GetPrintData(pc);
        }

        // IChildSync.
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (_ethernet != null)
            {
                // The controls are reloaded after the read even when it reports failure, so they
                // always show whatever the data object now holds.
                bool retVal = _ethernet.GetFromIndicator(indicatorComm, true);
                LoadData();
                return retVal;
            }

            // Without a data object nothing is read, and the controls are left untouched.
            return false;

        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Uploads the stored values, with errors routed through DownloadScreenErrHandler.
            // Returns false when there is no data object.
            return _ethernet != null ? _ethernet.SendToIndicator(indicatorComm, new DownloadErrorHandlerCallback(DownloadScreenErrHandler)) : false;
        }

        // IChildView.
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that swapping the tabs and the text view causes a single
            // relayout, in ResumeLayout(true).
            this.SuspendLayout();
            // Graphics view: the text view, if present, is taken out of panel2 and disposed before
            // the tabs are shown again.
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
            else
            {
                // The text view is built only once. Switching between two non-graphics views keeps
                // the text taken from GetTextViewData when the box was created; that text is not
                // refreshed later.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    panel2.Controls.Add(m_rtfTextView);
                    StringBuilder sb = new StringBuilder();
                    sb.Append(_ethernet.GetTextViewData());
                    m_rtfTextView.Text = sb.ToString();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);

        }

        // IClipboard.
        bool IClipboard.CanCopy
        {
            get
            {
                // Copy and cut need focus in a text box with a non-empty selection. A focused
                // combo box or list box gives false.
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Checks only the clipboard, not the focused control. Paste itself also requires a
                // focused text box and does nothing otherwise.
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo);
            }
        }

        /// <summary>
        /// Does nothing unless a text box has focus and some text is selected, the same test
        /// CanCopy reports.
        /// </summary>
        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                if (tb.SelectionLength > 0)
                    tb.Copy();
            }
        }

        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                if (tb.SelectionLength > 0)
                    tb.Cut();
            }
        }

        void IClipboard.Paste()
        {
            if (ActiveControl is TextBoxBase && Clipboard.ContainsText())
                ((TextBoxBase)ActiveControl).Paste();
        }

        /// <summary>
        /// Undo applies only to a focused text box that has something to undo, matching CanUndo.
        /// </summary>
        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                if (tb.CanUndo)
                    tb.Undo();
            }
        }

        /// <summary>
        /// Same reload-on-leave pattern as defaultGatewayTextBox_Leave: the stored address replaces
        /// any invalid text.
        /// </summary>
        private void ipAddressTextBox_Leave(object sender, System.EventArgs e)
        {
            // Reload the value and don't show the error provider.
            ipAddressTextBox.Text = _ethernet["ETH.IPADDRESS"].ToString();
        }

        private void ipAddressTextBox_TextChanged(object sender, System.EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.IPADDRESS");
        }


        /// <summary>
        /// Resets the data object's values first, then refreshes the controls so they show those
        /// defaults.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)_ethernet).ReloadDefaults();
            LoadData();
        }
		#endregion

        private void LoadData()
        {
            // Set before any control is touched. Filling lists and setting text raise
            // SelectedIndexChanged and TextChanged, and without the flag those events would write
            // the loaded values straight back.
            _isLoading = true;

            if (_ethernet != null)
            {

                // Each list-backed setting loads in two steps: the items from the command's
                // choices, then the selection by exact text match. If the stored text matches no
                // entry, FindStringExact returns -1 and the control is left with nothing selected.
                LoadListControl(dhcpList, (SerialCommandList)_ethernet["ETH.DHCP"]);
                dhcpList.SelectedIndex = dhcpList.FindStringExact(_ethernet["ETH.DHCP"].ToString());
                LoadListControl( cbServerEcho, (SerialCommandList)_ethernet["ETH.SERVER.ECHO"] );
                cbServerEcho.SelectedIndex = cbServerEcho.FindStringExact(_ethernet["ETH.SERVER.ECHO"].ToString());

                ipAddressTextBox.Text = _ethernet["ETH.IPADDRESS"].ToString();
                netmaskTextBox.Text = _ethernet[ "ETH.NETMASK"].ToString();
                defaultGatewayTextBox.Text = _ethernet[ "ETH.DEFAULTGATEWAY"].ToString();
               
                LoadListControl(usbDeviceList, (SerialCommandList)_ethernet["USB.DEVICE"]);
                usbDeviceList.SelectedIndex = usbDeviceList.FindStringExact(_ethernet["USB.DEVICE"].ToString());
                LoadListControl(usbTriggerList, (SerialCommandList)_ethernet["USB.TRIGGER"]);
                usbTriggerList.SelectedIndex = usbTriggerList.FindStringExact(_ethernet["USB.TRIGGER"].ToString());
                
                // Numeric values are formatted in the current culture, the same culture int.Parse
                // uses when the text is read back.
                txtServerPort.Text = _ethernet[ "ETH.SERVER.PORT"].ToString( CultureInfo.CurrentCulture);
                txtClientRemoteServerIP.Text = _ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
                txtClientRemoteServerPort.Text = _ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);

                txtServerPort.Text = _ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);


                LoadListControl(cbServerTermin, (SerialCommandList)_ethernet["ETH.SERVER.TERMIN"]);
                cbServerTermin.SelectedIndex = cbServerTermin.FindStringExact(_ethernet["ETH.SERVER.TERMIN"].ToString());

                txtServerTimeout.Text = _ethernet["ETH.SERVER.TIMEOUT"].ToString(CultureInfo.CurrentCulture);
                txtServerEndOfLineDelay.Text = _ethernet["ETH.SERVER.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(cbServerTrigger, (SerialCommandList)_ethernet["ETH.SERVER.TRIGGER"]);
                cbServerTrigger.SelectedIndex = cbServerTrigger.FindStringExact(_ethernet["ETH.SERVER.TRIGGER"].ToString());

                LoadListControl(clientStreamFormat, (SerialCommandList)_ethernet["ETH.CLIENT.SFMT"]);
                clientStreamFormat.SelectedIndex = clientStreamFormat.FindStringExact(_ethernet["ETH.CLIENT.SFMT"].ToString());

                txtClientRemoteServerIP.Text = _ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString(CultureInfo.CurrentCulture);
                txtClientRemoteServerPort.Text = _ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);

                LoadListControl( cbClientEcho, (SerialCommandList)_ethernet["ETH.CLIENT.ECHO"] );
                cbClientEcho.SelectedIndex = cbClientEcho.FindStringExact(_ethernet["ETH.CLIENT.ECHO"].ToString());

                txtClientEndOfLineDelay.Text = _ethernet["ETH.CLIENT.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(clientStreamFormat, (SerialCommandList)_ethernet["ETH.CLIENT.SFMT"]);
                clientStreamFormat.SelectedIndex = clientStreamFormat.FindStringExact(_ethernet["ETH.CLIENT.SFMT"].ToString());

                LoadListControl(cbClientTermin, (SerialCommandList)_ethernet["ETH.CLIENT.TERMIN"]);
                cbClientTermin.SelectedIndex = cbClientTermin.FindStringExact(_ethernet["ETH.CLIENT.TERMIN"].ToString());

                txtClientTimeout.Text = _ethernet["ETH.CLIENT.TIMEOUT"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(cbClientTrigger, (SerialCommandList)_ethernet["ETH.CLIENT.TRIGGER"]);
                cbClientTrigger.SelectedIndex = cbClientTrigger.FindStringExact(_ethernet["ETH.CLIENT.TRIGGER"].ToString());

                LoadListControl(serverStreamFormatList, (SerialCommandList)_ethernet["ETH.SERVER.SFMT"]);
                serverStreamFormatList.SelectedIndex = serverStreamFormatList.FindStringExact(_ethernet["ETH.SERVER.SFMT"].ToString());

            }
            // Cleared only after every control is filled. From here on, each change event is
            // treated as a user edit.
            _isLoading = false;
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the command's human-readable choices.
        /// The handlers later store the chosen display text, so these strings are also the values
        /// written back. Any other ListControl type throws ApplicationException, and a setting that
        /// is not a SerialCommandList fails at the caller's cast.
        /// </summary>
        private static void LoadListControl( ListControl listControl, SerialCommandList command )
        {
            ListBox listBox = listControl as ListBox;

            if( listBox != null )
            {
                // BeginUpdate and EndUpdate stop the control from redrawing after each added item.
                listBox.BeginUpdate();

                listBox.Items.Clear();
                listBox.Items.AddRange( command.ParameterList.HumanReadableArray );

                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;

                if( comboBox != null )
                {
                    comboBox.BeginUpdate();

                    comboBox.Items.Clear();
                    comboBox.Items.AddRange( command.ParameterList.HumanReadableArray );
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException( "Control type must be a listbox or combobox" );
                }

            }
        }

        private void localHostnameTextBox_Leave(object sender, System.EventArgs e)
        {
        }

        private void localHostnameTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Reload-on-leave pattern. The port is formatted with the culture that int.Parse uses, so
        /// the re-fired TextChanged can read it back.
        /// </summary>
        private void localPortTextBox_Leave(object sender, System.EventArgs e)
        {
            // Reload the value and don't show the error provider.
            txtServerPort.Text = _ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);
        }

        private void localPortTextBox_TextChanged(object sender, System.EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "ETH.SERVER.PORT");
        }

        /// <summary>
        /// Reload-on-leave pattern: the stored netmask replaces whatever was typed.
        /// </summary>
        private void netmaskTextBox_Leave(object sender, System.EventArgs e)
        {
            // Reload the value and don't show the error provider.
            netmaskTextBox.Text = _ethernet["ETH.NETMASK"].ToString();
        }

        private void netmaskTextBox_TextChanged(object sender, System.EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.NETMASK");
        }

        private void primaryDnsTextBox_Leave(object sender, System.EventArgs e)
        {
        }

        private void primaryDnsTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Reload-on-leave pattern for the client's remote server address.
        /// </summary>
        private void remoteServerAddressTextBox_Leave(object sender, System.EventArgs e)
        {
            // Reload the value and don't show the error provider.
            txtClientRemoteServerIP.Text = _ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
        }

        private void remoteServerAddressTextBox_TextChanged(object sender, System.EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERIP");
        }

        /// <summary>
        /// Reload-on-leave pattern for the client's remote server port.
        /// </summary>
        private void remoteServerPortTextBox_Leave(object sender, System.EventArgs e)
        {
            // Reload the value and don't show the error provider.
            txtClientRemoteServerPort.Text = _ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
        }

        private void remoteServerPortTextBox_TextChanged(object sender, System.EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERPORT");
        }

        private void secondaryDnsTextBox_Leave(object sender, System.EventArgs e)
        {
        }

        private void secondaryDnsTextBox_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Copies the tile image list and index from the settings to the title label. It runs on
        /// every settings change and once from the constructor with a null sender.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;
        }

        private void localHostnameTextBox_Leave(object sender, LayoutEventArgs e)
        {
        }



        ////////////
        // SERVER //
        ////////////
        private void txtServerTimeout_TextChanged( object sender, EventArgs e )
        {
            HandleIntegerTextChanged( sender as TextBox, "ETH.SERVER.TIMEOUT");
        }

        /// <summary>
        /// Unlike the timeout fields, the raw text goes to Value without local parsing, so any
        /// range check is left to the data object. Any exception from the assignment shows the
        /// 0-255 message. No Leave handler resets this box, so invalid text stays visible until the
        /// user corrects it.
        /// </summary>
        private void txtServerEndOfLineDelay_TextChanged( object sender, EventArgs e )
        {
            if (_isLoading) return;
            
            try
            {
                _ethernet["ETH.SERVER.EOLDLY"].Value = txtServerEndOfLineDelay.Text;
                errorProvider1.SetError(txtServerEndOfLineDelay, string.Empty);
            }
            catch
            {
                errorProvider1.SetIconAlignment(txtServerEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtServerEndOfLineDelay, "Invalid Entry. Must be 0-255");
            }
        }

        ////////////
        // CLIENT //
        ////////////
        private void txtClientTimeout_TextChanged( object sender, EventArgs e )
        {
            HandleIntegerTextChanged( sender as TextBox, "ETH.CLIENT.TIMEOUT");
        }

        /// <summary>
        /// Client counterpart of txtServerEndOfLineDelay_TextChanged, with the same rules: raw text
        /// goes to Value and any exception shows the 0-255 message.
        /// </summary>
        private void txtClientEndOfLineDelay_TextChanged( object sender, EventArgs e )
        {
            if (_isLoading) return;

            try
            {
                _ethernet["ETH.CLIENT.EOLDLY"].Value = txtClientEndOfLineDelay.Text;
                errorProvider1.SetError(txtClientEndOfLineDelay, string.Empty);
            }
            catch
            {
                errorProvider1.SetIconAlignment(txtClientEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
                errorProvider1.SetError(txtClientEndOfLineDelay, "Invalid Entry. Must be 0-255");
            }
        }

        /// <summary>
        /// Stores the selected display text. Unlike the client terminator handler, an exception
        /// from this assignment is not caught here.
        /// </summary>
        private void cbServerTermin_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( _isLoading )
            {
                return;
            }

            _ethernet["ETH.SERVER.TERMIN"].Value = cbServerTermin.Text;
        }

        private void cbClientTermin_SelectedIndexChanged( object sender, EventArgs e )
        {
            if (_isLoading)
            {
                return;
            }

            // The sender is the combo box itself, and the error icon is placed on it if the
            // assignment throws.
            ComboBox tb = (ComboBox)sender;

            try
            {
                _ethernet["ETH.CLIENT.TERMIN"].Value = cbClientTermin.Text;
            }
            catch( Exception )
            {
                errorProvider1.SetIconAlignment( tb, ErrorIconAlignment.MiddleLeft );
                errorProvider1.SetError( tb, "Invalid Value" );
            }
        }

        /// <summary>
        /// Once loading is over, writes the selected entry's display text under its key. The echo,
        /// USB and stream format selectors below follow the same pattern.
        /// </summary>
        private void cbClientTrigger_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( _isLoading )
            {
                return;
            }

            _ethernet["ETH.CLIENT.TRIGGER"].Value = cbClientTrigger.Text;
        }

        private void cbServerTrigger_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( _isLoading )
            {
                return;
            }

            _ethernet["ETH.SERVER.TRIGGER"].Value = cbServerTrigger.Text;
        }

        private void cbServerResponse_SelectedIndexChanged( object sender, EventArgs e )
        {

        }

        private void cbClientResponse_SelectedIndexChanged( object sender, EventArgs e )
        {

        }

        private void cbServerEcho_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( _isLoading )
            {
                return;
            }

            _ethernet["ETH.SERVER.ECHO"].Value = cbServerEcho.Text;
        }

        private void cbClientEcho_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( _isLoading )
            {
                return;
            }

            _ethernet["ETH.CLIENT.ECHO"].Value = cbClientEcho.Text;
        }

        /// <summary>
        /// USB settings live in the same data object as the Ethernet ones, under the USB.* keys.
        /// </summary>
        private void usbDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["USB.DEVICE"].Value = usbDeviceList.Text;
        }

        private void usbTriggerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["USB.TRIGGER"].Value = usbTriggerList.Text;
        }

        private void serverStreamFormatList_SelectedIndexChanged( object sender, EventArgs e )
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["ETH.SERVER.SFMT"].Value = serverStreamFormatList.Text;
        }

        /// <summary>
        /// LoadData fills this list from ETH.CLIENT.SFMT, so the text written here is one of that
        /// command's human-readable choices.
        /// </summary>
        private void clientStreamFormat_SelectedIndexChanged( object sender, EventArgs e )
        {
            if (_isLoading)
            {
                return;
            }

            _ethernet["ETH.CLIENT.SFMT"].Value = clientStreamFormat.Text;
        }
	}
}
