/*
 * Edits an indicator's wired, Wi-Fi, TCP server, stream server and two TCP client settings through
 * tabbed controls bound by string keys to the EthernetTcpData the indicator holds. LoadData copies
 * every model value into the controls while m_isLoading is set. During that refresh, the change
 * handlers that check the flag stay quiet; otherwise they write each edit straight back into the
 * model. Text boxes are validated as they change and marked through errorProvider1 when rejected.
 * On Leave they are overwritten with the model's current value, so rejected text reverts. The
 * interface members let a host sync with a device, reset defaults, switch to a text view, print
 * and use the clipboard.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v305.Base;
using EVTADOR.Revolution.rev1280.v305.Communications;
using EVTADOR.Revolution.rev1280.v305.Communications.JunctionBox;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v305.Network
{
	public partial class EthernetTCPControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Indicator passed through to each junction box dialog; also the source of m_ethernet and
		/// m_junctionBoxes.
		/// </summary>
		private readonly Indicator m_indicator;
		/// <summary>
		/// Communication link passed on to the junction box dialogs; the constructor stores it
		/// without a null check.
		/// </summary>
		private readonly IParentComm m_parentComm;
		/// <summary>
		/// Settings model read and written by string key such as "WIRED.IPADDR"; every handler and
		/// LoadData goes through its indexer.
		/// </summary>
		private readonly EthernetTcpData m_ethernet;
		/// <summary>
		/// Supplies the junction boxes opened from the TCP client tabs and the second part of the
		/// text view.
		/// </summary>
		private readonly JunctionBoxCollection m_junctionBoxes;

		/// <summary>
		/// Order matters. The controls must exist before SettingsChanged touches lblTitle and
		/// before LoadData fills them. m_ethernet must be set before LoadData, whose null check
		/// would otherwise skip every field.
		/// </summary>
		public EthernetTCPControl(Indicator indicator, IParentComm parentComm)
		{
			// Only indicator is checked; it is dereferenced a few lines later.
			if (indicator == null)
			{
				throw new ArgumentNullException("indicator", "indicator is null.");
			}

			m_indicator = indicator;
			m_parentComm = parentComm;
			InitializeComponent();
			m_ethernet = indicator.EthernetTcp;
			m_junctionBoxes = indicator.JunctionBoxes;
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;
			// Applies the current tile settings once, since the event only fires on later changes.
			SettingsChanged(null, EventArgs.Empty);
			LoadData();
		}

		#region IChildPrint Members

		/// <summary>
		/// Printing is delegated entirely to the model.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return m_ethernet.GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		/// <summary>
		/// Pulls values from the device into the model, then refreshes the controls whatever the
		/// result, so the form shows what the model holds even after a failed read.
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
		/// The &amp;&amp; short-circuits, so KCOMMIT is sent only after the model's own send
		/// succeeds; a failed send returns false without committing. The callback passed to the
		/// model returns false for every input.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (m_ethernet != null)
			{
				return m_ethernet.SendToIndicator(indicatorComm, s => false) && indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
			}

			return false;
		}

		#endregion

		#region IChildView Members

		/// <summary>
		/// Form view shows the tab pages. Any other view hides them and shows a text dump of the
		/// ethernet and junction box data in a borderless RichTextBox that fills panel2.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended so hiding the tabs and adding the text box happen in one layout
			// pass.
			SuspendLayout();
			if (newView == ChildViewType.FormView)
			{
				// Leaving text view removes and disposes the text box, so the next text view
				// rebuilds it with fresh data.
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// Removed from panel2 before disposal so the panel does not keep a disposed
					// child.
					panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else
			{
				// Built only when absent; asking for a non-form view again keeps the earlier text
				// without refreshing it.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;

					m_rtfTextView = new RichTextBox
					{
						Dock = DockStyle.Fill,
						BorderStyle = BorderStyle.None
					};

					panel2.Controls.Add(m_rtfTextView);

					// Ethernet text comes first, then the junction boxes.
					var sb = new StringBuilder();
					sb.Append(m_ethernet.GetTextViewData());
					sb.Append(m_junctionBoxes.GetTextViewData());

					m_rtfTextView.Text = sb.ToString();
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout();
		}

		#endregion

		#region IClipboard Members

		/// <summary>
		/// Copy and Cut act only when the active control is a text box with a non-empty selection;
		/// otherwise they do nothing.
		/// </summary>
		void IClipboard.Copy()
		{
			var tb = ActiveControl as TextBoxBase;
			if (tb != null && tb.SelectionLength > 0)
			{
				tb.Copy();
			}
		}

		void IClipboard.Cut()
		{
			var tb = ActiveControl as TextBoxBase;
			if (tb != null && tb.SelectionLength > 0)
			{
				tb.Cut();
			}
		}

		/// <summary>
		/// Pastes only when the clipboard holds text, so other formats leave the box untouched.
		/// </summary>
		void IClipboard.Paste()
		{
			var tb = ActiveControl as TextBoxBase;
			if (tb != null)
			{
				var dataObject = Clipboard.GetDataObject();
				if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
				{
					tb.Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			var tb = ActiveControl as TextBoxBase;
			if (tb != null && tb.CanUndo)
			{
				tb.Undo();
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				var tb = ActiveControl as TextBoxBase;
				return tb != null && tb.SelectionLength > 0;
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				var tb = ActiveControl as TextBoxBase;
				return tb != null && tb.SelectionLength > 0;
			}
		}

		/// <summary>
		/// Checks only the clipboard, not the active control; Paste itself still needs an active
		/// text box.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				var dataObject = Clipboard.GetDataObject();
				return dataObject != null && dataObject.GetDataPresent(DataFormats.Text);
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				var tb = ActiveControl as TextBoxBase;
				return tb != null && tb.CanUndo;
			}
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// Resets the model first, then reloads the controls so they show the defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_ethernet).ReloadDefaults();
			LoadData();
		}

		#endregion

		/// <summary>
		/// Writes the selected item's text into the model; skipped during LoadData so filling the
		/// list does not write back.
		/// </summary>
		private void wiredDHCPList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["WIRED.DHCP"].Value = wiredDHCPList.Text;
		}

		/// <summary>
		/// Replaces the typed text with the model's value when focus leaves, so rejected input
		/// reverts to the last accepted address. Setting Text fires the TextChanged handler again,
		/// which reparses the model's own value.
		/// </summary>
		private void wiredIPAddressTextBox_Leave(object sender, EventArgs e)
		{
			wiredIPAddressTextBox.Text = m_ethernet["WIRED.IPADDR"].ToString();
		}

		/// <summary>
		/// All IP fields share HandleIpAddressTextChanged; only the model key differs.
		/// </summary>
		private void wiredIPAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.IPADDR");
		}

		private void wiredNetmaskTextBox_Leave(object sender, EventArgs e)
		{
			wiredNetmaskTextBox.Text = m_ethernet["WIRED.SUBNET"].ToString();
		}

		private void wiredNetmaskTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.SUBNET");
		}

		private void wiredDefaultGatewayTextBox_Leave(object sender, EventArgs e)
		{
			wiredDefaultGatewayTextBox.Text = m_ethernet["WIRED.GATEWAY"].ToString();
		}

		private void wiredDefaultGatewayTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.GATEWAY");
		}

		private void wiredPrimaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			wiredPrimaryDnsTextBox.Text = m_ethernet["WIRED.PRIDNS"].ToString();
		}

		private void wiredPrimaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.PRIDNS");
		}

		private void wiredSecondaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			wiredSecondaryDnsTextBox.Text = m_ethernet["WIRED.SECDNS"].ToString();
		}

		private void wiredSecondaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.SECDNS");
		}

		/// <summary>
		/// Has no m_isLoading check, so it also runs while LoadData sets the text and writes the
		/// same value back. A throwing assignment marks the box but leaves the text as typed.
		/// </summary>
		private void ssidTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_ethernet["WIFI.SSID"].Value = ssidTextBox.Text;
				errorProvider1.SetError((Control)sender, "");
			}
			catch (Exception)
			{
				errorProvider1.SetError((Control)sender, "Invalid Value");
			}
		}

		private void ssidTextBox_Leave(object sender, EventArgs e)
		{
			ssidTextBox.Text = m_ethernet["WIFI.SSID"].ToString();
		}

		private void networkTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["WIFI.NETWORK"].Value = networkTypeComboBox.Text;
		}

		/// <summary>
		/// Rebuilds the encryption choices before storing the new security type.
		/// UpdateEncryptionTypes reselects from the stored encryption, so an encryption not offered
		/// for the new security type leaves nothing selected.
		/// </summary>
		private void securityTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			UpdateEncryptionTypes();
			m_ethernet["WIFI.SECURITY"].Value = securityTypeComboBox.Text;
		}

		private void encryptionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["WIFI.ENCRYPTION"].Value = encryptionTypeComboBox.Text;
		}

		private void wifiDHCPList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["WIFI.DHCP"].Value = wifiDHCPList.Text;
		}

		private void wifiIPAddressTextBox_Leave(object sender, EventArgs e)
		{
			wifiIPAddressTextBox.Text = m_ethernet["WIFI.IPADDR"].ToString();
		}

		private void wifiIPAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIFI.IPADDR");
		}

		private void wifiNetmaskTextBox_Leave(object sender, EventArgs e)
		{
			wifiNetmaskTextBox.Text = m_ethernet["WIFI.SUBNET"].ToString();
		}

		private void wifiNetmaskTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIFI.SUBNET");
		}

		private void wifiDefaultGatewayTextBox_Leave(object sender, EventArgs e)
		{
			wifiDefaultGatewayTextBox.Text = m_ethernet["WIFI.GATEWAY"].ToString();
		}

		private void wifiDefaultGatewayTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIFI.GATEWAY");
		}

		private void wifiPrimaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			wifiPrimaryDnsTextBox.Text = m_ethernet["WIFI.PRIDNS"].ToString();
		}

		private void wifiPrimaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIFI.PRIDNS");
		}

		private void wifiSecondaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			wifiSecondaryDnsTextBox.Text = m_ethernet["WIFI.SECDNS"].ToString();
		}

		private void wifiSecondaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIFI.SECDNS");
		}

		/// <summary>
		/// Ports are formatted with the current culture, matching the culture
		/// HandleIntegerTextChanged parses with.
		/// </summary>
		private void tcpServerPortTextBox_Leave(object sender, EventArgs e)
		{
			tcpServerPortTextBox.Text = m_ethernet["TCPS.PORT"].ToString(CultureInfo.CurrentCulture);
		}

		private void tcpServerPortTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "TCPS.PORT");
		}

		/// <summary>
		/// Alias text is stored on every keystroke. If the model throws, the error icon is placed
		/// to the left of the box.
		/// </summary>
		private void tcpServerAlias_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_ethernet["TCPS.NAME"].Value = tcpServerAlias.Text;
				errorProvider1.SetError((Control)sender, "");
			}
			catch
			{
				errorProvider1.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError((Control)sender, "Invalid Entry");
			}
		}

		/// <summary>
		/// Uses Value.ToString rather than the entry's own ToString, which the address Leave
		/// handlers use.
		/// </summary>
		private void tcpServerAlias_Leave(object sender, EventArgs e)
		{
			tcpServerAlias.Text = m_ethernet["TCPS.NAME"].Value.ToString();
		}

		private void cbTCPServerEcho_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPS.ECHO"].Value = tcpServerEchoComboBox.Text;
		}

		private void cbTCPServerResponse_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPS.RESPONSE"].Value = tcpServerResponseComboBox.Text;
		}

		private void cbTCPServerTermin_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPS.LINETERM"].Value = tcpServerTerminComboBox.Text;
		}

		private void cbTCPServerInput_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPS.INPUT"].Value = tcpServerInputTypeComboBox.Text;
		}

		private void udpServerPortTextBox_Leave(object sender, EventArgs e)
		{
			udpServerPortTextBox.Text = m_ethernet["UDPS.PORT"].ToString(CultureInfo.CurrentCulture);
		}

		private void udpServerPortTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "UDPS.PORT");
		}

		private void udpServerAlias_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_ethernet["UDPS.NAME"].Value = udpServerAlias.Text;
				errorProvider1.SetError((Control)sender, "");
			}

			catch
			{
				errorProvider1.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError((Control)sender, "Invalid Entry");
			}
		}

		private void udpServerAlias_Leave(object sender, EventArgs e)
		{
			udpServerAlias.Text = m_ethernet["UDPS.NAME"].Value.ToString();
		}

		private void cbUDPServerTermin_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["UDPS.LINETERM"].Value = udpServerTerminComboBox.Text;
		}

		private void client1RemoteServerIP_Leave(object sender, EventArgs e)
		{
			txtClient1RemoteServerIP.Text = m_ethernet["TCPC1.IPADDR"].ToString();
		}

		/// <summary>
		/// Passes the box directly instead of sender; here both refer to the same control.
		/// </summary>
		private void client1RemoteServerIP_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(txtClient1RemoteServerIP, "TCPC1.IPADDR");
		}

		private void client1RemoteServerPort_Leave(object sender, EventArgs e)
		{
			txtClient1RemoteServerPort.Text = m_ethernet["TCPC1.PORT"].ToString();
		}

		private void client1RemoteServerPort_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(txtClient1RemoteServerPort, "TCPC1.PORT");
		}

		private void tcpClient1Alias_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_ethernet["TCPC1.NAME"].Value = tcpClient1Alias.Text;
				errorProvider1.SetError((Control)sender, "");
			}

			catch
			{
				errorProvider1.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError((Control)sender, "Invalid Entry");
			}
		}

		private void tcpClient1Alias_Leave(object sender, EventArgs e)
		{
			tcpClient1Alias.Text = m_ethernet["TCPC1.NAME"].Value.ToString();
		}

		private void cbClient1Echo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPC1.ECHO"].Value = cbClient1Echo.Text;
		}

		private void cbClient1Response_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPC1.RESPONSE"].Value = cbClient1Response.Text;
		}

		/// <summary>
		/// The text goes to the model unparsed; the model's setter decides whether it is accepted,
		/// and a throw shows the 0-255 message.
		/// </summary>
		private void txtClient1EndOfLineDelay_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			try
			{
				m_ethernet["TCPC1.EOLDLY"].Value = txtClient1EndOfLineDelay.Text;
				errorProvider1.SetError(txtClient1EndOfLineDelay, string.Empty);
			}
			catch
			{
				errorProvider1.SetIconAlignment(txtClient1EndOfLineDelay, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(txtClient1EndOfLineDelay, "Invalid Entry. Must be 0-255");
			}
		}

		/// <summary>
		/// Unlike the other selection handlers, this one catches a rejected value and marks the
		/// combo instead of letting the exception escape.
		/// </summary>
		private void cbClient1Termin_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			var cb = (ComboBox)sender;
			try
			{
				m_ethernet["TCPC1.LINETERM"].Value = cbClient1Termin.Text;
			}
			catch (Exception)
			{
				errorProvider1.SetIconAlignment(cb, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(cb, "Invalid Value");
			}
		}

		/// <summary>
		/// Parsed here rather than by the model. Whole numbers 0 to 60 inclusive in the current
		/// culture are accepted. For example "45" is stored as 45, while "61", "" or "4.5" only set
		/// the error and leave the model's previous value.
		/// </summary>
		private void txtClient1Timeout_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (m_ethernet == null) return;
			int time;

			if (int.TryParse(txtClient1Timeout.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out time) && (0 <= time && time <= 60))
			{
				m_ethernet["TCPC1.DISCTIME"].Value = time;
				errorProvider1.SetError((Control)sender, "");
			}
			else
			{
				errorProvider1.SetError((Control)sender, "Value out of range.");
			}
		}

		private void cbClient1InputType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPC1.INPUT"].Value = cbClient1InputType.Text;
		}

		private void txtClient2RemoteServerIP_Leave(object sender, EventArgs e)
		{
			txtClient2RemoteServerIP.Text = m_ethernet["TCPC2.IPADDR"].ToString();
		}

		private void txtClient2RemoteServerIP_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "TCPC2.IPADDR");
		}

		private void txtClient2RemoteServerPort_Leave(object sender, EventArgs e)
		{
			txtClient2RemoteServerPort.Text = m_ethernet["TCPC2.PORT"].ToString(CultureInfo.CurrentCulture);
		}

		private void txtClient2RemoteServerPort_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "TCPC2.PORT");
		}

		private void tcpClient2Alias_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_ethernet["TCPC2.NAME"].Value = tcpClient2Alias.Text;
				errorProvider1.SetError((Control)sender, "");
			}
			catch
			{
				errorProvider1.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError((Control)sender, "Invalid Entry");
			}
		}

		private void tcpClient2Alias_Leave(object sender, EventArgs e)
		{
			tcpClient2Alias.Text = m_ethernet["TCPC2.NAME"].Value.ToString();
		}

		private void cbClient2Echo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPC2.ECHO"].Value = cbClient2Echo.Text;
		}

		private void cbClient2Response_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPC2.RESPONSE"].Value = cbClient2Response.Text;
		}

		/// <summary>
		/// Same as client 1's end-of-line delay: the raw text goes to the model's setter.
		/// </summary>
		private void cbClient2EndOfLineDelay_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			try
			{
				m_ethernet["TCPC2.EOLDLY"].Value = txtClient2EndOfLineDelay.Text;
				errorProvider1.SetError(txtClient2EndOfLineDelay, string.Empty);
			}
			catch
			{
				errorProvider1.SetIconAlignment(txtClient2EndOfLineDelay, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(txtClient2EndOfLineDelay, "Invalid Entry. Must be 0-255");
			}
		}

		private void cbClient2Termin_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPC2.LINETERM"].Value = cbClient2Termin.Text;
		}

		private void txtClient2Timeout_Leave(object sender, EventArgs e)
		{
			txtClient2Timeout.Text = m_ethernet["TCPC2.DISCTIME"].ToString(CultureInfo.CurrentCulture);
		}

		private void txtClient2Timeout_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (m_ethernet == null) return;
			int time;

			if (int.TryParse(txtClient2Timeout.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out time) && (0 <= time && time <= 60))
			{
				m_ethernet["TCPC2.DISCTIME"].Value = time;
				errorProvider1.SetError((Control)sender, "");
			}
			else
			{
				errorProvider1.SetError((Control)sender, "Value out of range.");
			}
		}

		private void cbClient2Input_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["TCPC2.INPUT"].Value = cbClient2InputType.Text;
		}

		/// <summary>
		/// Chooses the encryption options from the security type's display text: both WPA variants
		/// offer TKIP and AES, anything else only NONE. It then selects the model's stored
		/// encryption. FindStringExact returns -1 when the value is missing, which clears the
		/// selection. For example WPA2-Personal with a stored AES gives index 1, while a stored
		/// NONE under WPA-Personal gives -1.
		/// </summary>
		private void UpdateEncryptionTypes()
		{
			if (securityTypeComboBox.Text == "WPA-Personal" || securityTypeComboBox.Text == "WPA2-Personal")
			{
				encryptionTypeComboBox.Items.Clear();
				encryptionTypeComboBox.Items.AddRange(new object[] { "TKIP", "AES" });
			}
			else
			{
				encryptionTypeComboBox.Items.Clear();
				encryptionTypeComboBox.Items.AddRange(new object[] { "NONE" });
			}

			// Outside LoadData, a change of index here fires
			// encryptionTypeComboBox_SelectedIndexChanged, which writes the combo's text back to
			// WIFI.ENCRYPTION.
			encryptionTypeComboBox.SelectedIndex =
				encryptionTypeComboBox.FindStringExact(m_ethernet["WIFI.ENCRYPTION"].ToString());
		}

		/// <summary>
		/// Parses the whole text as an int in the current culture and stores it. Empty, non-numeric
		/// or too-large text makes int.Parse throw, as does a value the model refuses. Either way
		/// the box is flagged and the model keeps its previous value. For example "8080" stores
		/// 8080 and clears the flag, while "80a" shows "Invalid Value".
		/// </summary>
		private void HandleIntegerTextChanged(TextBox box, string command)
		{
			if (m_isLoading) return;
			if (m_ethernet == null) return;

			// Callers pass sender as TextBox, so a null box is ignored.
			if (box != null)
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

		private void HandleIpAddressTextChanged(TextBox box, string command)
		{
			if (m_isLoading) return;
			if (m_ethernet == null) return;

			if (box != null)
			{
				try
				{
					var ip = IPAddress.Parse(box.Text);
					m_ethernet[command].Value = ip.ToString();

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
		/// Sets m_isLoading for the whole refresh so handlers that check it do not write the loaded
		/// values back. List-backed fields are filled from the command's parameter list and then
		/// selected by exact text match, which leaves no selection when the model's text is not in
		/// the list.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;

			if (m_ethernet != null)
			{
				LoadListControl(wiredEnableList, (SerialCommandList)m_ethernet["WIRED.ENABLED"]);
				wiredEnableList.SelectedIndex = wiredEnableList.FindStringExact(m_ethernet["WIRED.ENABLED"].ToString());

				LoadListControl(wiredDHCPList, (SerialCommandList)m_ethernet["WIRED.DHCP"]);
				wiredDHCPList.SelectedIndex = wiredDHCPList.FindStringExact(m_ethernet["WIRED.DHCP"].ToString());

				wiredIPAddressTextBox.Text = m_ethernet["WIRED.IPADDR"].ToString();
				wiredNetmaskTextBox.Text = m_ethernet["WIRED.SUBNET"].ToString();
				wiredDefaultGatewayTextBox.Text = m_ethernet["WIRED.GATEWAY"].ToString();
				wiredPrimaryDnsTextBox.Text = m_ethernet["WIRED.PRIDNS"].ToString();
				wiredSecondaryDnsTextBox.Text = m_ethernet["WIRED.SECDNS"].ToString();
				wiredMacAddressTextBox.Text = m_ethernet["WIRED.MACID"].ToString();

				LoadListControl(wifiEnableList, (SerialCommandList)m_ethernet["WIFI.ENABLED"]);
				wifiEnableList.SelectedIndex = wifiEnableList.FindStringExact(m_ethernet["WIFI.ENABLED"].ToString());

				ssidTextBox.Text = m_ethernet["WIFI.SSID"].ToString();
				LoadListControl(networkTypeComboBox, (SerialCommandList)m_ethernet["WIFI.NETWORK"]);
                networkTypeComboBox.SelectedIndex = networkTypeComboBox.FindStringExact(m_ethernet["WIFI.NETWORK"].ToString());

                LoadListControl(securityTypeComboBox, (SerialCommandList)m_ethernet["WIFI.SECURITY"]);
				securityTypeComboBox.SelectedIndex =
					securityTypeComboBox.FindStringExact(m_ethernet["WIFI.SECURITY"].ToString());

				// Filled from the model first, then immediately replaced by UpdateEncryptionTypes
				// with the fixed TKIP/AES or NONE choices.
				LoadListControl(encryptionTypeComboBox, (SerialCommandList)m_ethernet["WIFI.ENCRYPTION"]);
				encryptionTypeComboBox.SelectedIndex =
					encryptionTypeComboBox.FindStringExact(m_ethernet["WIFI.ENCRYPTION"].ToString());

				UpdateEncryptionTypes();

				securityKeyTextBox.Text = m_ethernet["WIFI.CRYPTO_KEY"].ToString();

				LoadListControl(wifiDHCPList, (SerialCommandList)m_ethernet["WIFI.DHCP"]);
				wifiDHCPList.SelectedIndex = wifiDHCPList.FindStringExact(m_ethernet["WIFI.DHCP"].ToString());

				wifiIPAddressTextBox.Text = m_ethernet["WIFI.IPADDR"].ToString();
				wifiNetmaskTextBox.Text = m_ethernet["WIFI.SUBNET"].ToString();
				wifiDefaultGatewayTextBox.Text = m_ethernet["WIFI.GATEWAY"].ToString();
				wifiPrimaryDnsTextBox.Text = m_ethernet["WIFI.PRIDNS"].ToString();
				wifiSecondaryDnsTextBox.Text = m_ethernet["WIFI.SECDNS"].ToString();
				wifiMacAddressTextBox.Text = m_ethernet["WIFI.MACID"].ToString();

				securityKeyTextBox.Text = m_ethernet["WIFI.CRYPTO_KEY"].ToString();

				// Alias boxes have no m_isLoading check, so setting them here also runs their
				// handlers.
				tcpServerPortTextBox.Text = m_ethernet["TCPS.PORT"].ToString(CultureInfo.CurrentCulture);
				tcpServerAlias.Text = m_ethernet["TCPS.NAME"].ToString(CultureInfo.CurrentCulture);

				LoadListControl(tcpServerEchoComboBox, (SerialCommandList)m_ethernet["TCPS.ECHO"]);
				tcpServerEchoComboBox.SelectedIndex =
					tcpServerEchoComboBox.FindStringExact(m_ethernet["TCPS.ECHO"].ToString());

				// These combos keep the fixed items from InitializeComponent and are selected by
				// Text instead of from a parameter list.
				tcpServerResponseComboBox.Text = m_ethernet["TCPS.RESPONSE"].ToString(CultureInfo.CurrentCulture);
				tcpServerTerminComboBox.Text = m_ethernet["TCPS.LINETERM"].ToString(CultureInfo.CurrentCulture);
				tcpServerInputTypeComboBox.Text = m_ethernet["TCPS.INPUT"].ToString(CultureInfo.CurrentCulture);

				udpServerPortTextBox.Text = m_ethernet["UDPS.PORT"].ToString(CultureInfo.CurrentCulture);
				udpServerAlias.Text = m_ethernet["UDPS.NAME"].ToString(CultureInfo.CurrentCulture);
				udpServerTerminComboBox.Text = m_ethernet["UDPS.LINETERM"].ToString(CultureInfo.CurrentCulture);

				txtClient1RemoteServerIP.Text = m_ethernet["TCPC1.IPADDR"].ToString();
				txtClient1RemoteServerPort.Text = m_ethernet["TCPC1.PORT"].ToString(CultureInfo.CurrentCulture);
				tcpClient1Alias.Text = m_ethernet["TCPC1.NAME"].ToString(CultureInfo.CurrentCulture);

				cbClient1Echo.Text = m_ethernet["TCPC1.ECHO"].ToString(CultureInfo.CurrentCulture);
				cbClient1Response.Text = m_ethernet["TCPC1.RESPONSE"].ToString(CultureInfo.CurrentCulture);

				// Delay and timeout boxes are filled while m_isLoading is set, so their checks do
				// not run on loaded values.
				txtClient1EndOfLineDelay.Text = m_ethernet["TCPC1.EOLDLY"].ToString(CultureInfo.CurrentCulture);
				txtClient1Timeout.Text = m_ethernet["TCPC1.DISCTIME"].ToString(CultureInfo.CurrentCulture);

				// Client termination and input types are refilled from the model, replacing the
				// designer items, before being selected by Text.
				LoadListControl(cbClient1Termin, (SerialCommandList)m_ethernet["TCPC1.LINETERM"]);
				cbClient1Termin.Text = m_ethernet["TCPC1.LINETERM"].ToString(CultureInfo.CurrentCulture);

				LoadListControl(cbClient1InputType, (SerialCommandList)m_ethernet["TCPC1.INPUT"]);
				cbClient1InputType.Text = m_ethernet["TCPC1.INPUT"].ToString(CultureInfo.CurrentCulture);

				txtClient2RemoteServerIP.Text = m_ethernet["TCPC2.IPADDR"].ToString();
				txtClient2RemoteServerPort.Text = m_ethernet["TCPC2.PORT"].ToString(CultureInfo.CurrentCulture);
				tcpClient2Alias.Text = m_ethernet["TCPC2.NAME"].ToString(CultureInfo.CurrentCulture);

				cbClient2Echo.Text = m_ethernet["TCPC2.ECHO"].ToString(CultureInfo.CurrentCulture);
				cbClient2Response.Text = m_ethernet["TCPC2.RESPONSE"].ToString(CultureInfo.CurrentCulture);

				txtClient2EndOfLineDelay.Text = m_ethernet["TCPC2.EOLDLY"].ToString(CultureInfo.CurrentCulture);
				txtClient2Timeout.Text = m_ethernet["TCPC2.DISCTIME"].ToString(CultureInfo.CurrentCulture);

				LoadListControl(cbClient2Termin, (SerialCommandList)m_ethernet["TCPC2.LINETERM"]);
				cbClient2Termin.Text = m_ethernet["TCPC2.LINETERM"].ToString(CultureInfo.CurrentCulture);

				LoadListControl(cbClient2InputType, (SerialCommandList)m_ethernet["TCPC2.INPUT"]);
				cbClient2InputType.Text = m_ethernet["TCPC2.INPUT"].ToString(CultureInfo.CurrentCulture);
			}

			m_isLoading = false;
		}

		/// <summary>
		/// Replaces the items of a ListBox or ComboBox with the command's human-readable parameter
		/// values, boxed to object for AddRange. BeginUpdate and EndUpdate avoid a repaint per
		/// item. Any other ListControl throws ApplicationException.
		/// </summary>
		private static void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			var listBox = listControl as ListBox;
			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				listBox.EndUpdate();

				return;
			}

			var comboBox = listControl as ComboBox;
			if (comboBox != null)
			{
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				comboBox.EndUpdate();

				return;
			}

			throw new ApplicationException("Control type must be a listbox or combobox");
		}

		#region Custom Settings Update
		private readonly AppSettings m_settings;
		/// <summary>
		/// Null while the tabbed form view is showing; created by SetView for the text view.
		/// </summary>
		private RichTextBox m_rtfTextView;
		/// <summary>
		/// True only while LoadData runs; most change handlers return early when it is set.
		/// </summary>
		private bool m_isLoading;

		/// <summary>
		/// Copies the tile background settings to the title label. It serves both as the
		/// SettingsChanged handler and as the constructor's one direct call.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
		#endregion
		private void wifiEnableList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["WIFI.ENABLED"].Value = wifiEnableList.Text;
		}

		private void wiredEnableList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["WIRED.ENABLED"].Value = wiredEnableList.Text;
		}

		/// <summary>
		/// Checked shows the key in clear text; unchecked restores the system password mask.
		/// </summary>
		private void showWiFiPassword_CheckedChanged(object sender, EventArgs e)
		{
			securityKeyTextBox.UseSystemPasswordChar = !showWiFiPassword.Checked;
		}

		private void txtClient1Timeout_Leave(object sender, EventArgs e)
		{
			txtClient1Timeout.Text = m_ethernet["TCPC1.DISCTIME"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Stores every keystroke; a throwing assignment marks the box and leaves the model's
		/// previous key.
		/// </summary>
		private void securityKeyTextBox_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			try
			{
				m_ethernet["WIFI.CRYPTO_KEY"].Value = securityKeyTextBox.Text;
				errorProvider1.SetError((Control)sender, "");
			}
			catch (Exception)
			{
				errorProvider1.SetError((Control)sender, "Invalid Value");
			}
		}

		private void securityKeyTextBox_Leave(object sender, EventArgs e)
		{
			securityKeyTextBox.Text = m_ethernet["WIFI.CRYPTO_KEY"].ToString();
		}

		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		#region Connect to Junction Boxes

		private void cyledexTCPC1ConfigurationButton_Click(object sender, EventArgs e)
		{
		    // Opens the dialog only when the client's input machine value is CYLEDEX2. For any other
		    // input the click does nothing.
		    if (((SerialCommandList)m_ethernet["TCPC1.INPUT"]).MachineValue != "CYLEDEX2") return;

		    // Looks up the junction box by the "#TCPC1" key and shows its host dialog modally over
		    // this control. The using block disposes the dialog when it closes.
		    var jb = m_junctionBoxes.GetJunctionBox("#TCPC1");

		    using (JunctionBoxHostForm junctionBoxHostForm = new JunctionBoxHostForm(m_indicator, jb,
                m_parentComm))
		    {
		        junctionBoxHostForm.ShowDialog(this);
		    }
		}

        /// <summary>
        /// Same flow as client 1, using the TCPC2 input value and the "#TCPC2" junction box.
        /// </summary>
        private void cyledexTCPC2ConfigurationButton_Click(object sender, EventArgs e)
        {
            if (((SerialCommandList)m_ethernet["TCPC2.INPUT"]).MachineValue != "CYLEDEX2") return;

            var jb = m_junctionBoxes.GetJunctionBox("#TCPC2");

            using (JunctionBoxHostForm junctionBoxHostForm = new JunctionBoxHostForm(m_indicator, jb,
                m_parentComm))
            {
                junctionBoxHostForm.ShowDialog(this);
            }            
        }

		#endregion
	}
}
