using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev880.v320.Network
{
	/// <summary>
	/// User control that exposes the Ethernet TCP Data fields to the Revolution 32 user.
	/// </summary>
	public class EthernetTCPControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The EthernetTCPData associated with this Control
		/// </summary>
		private EthernetTCPData _ethernet;

		/// <summary>
		/// The Indicator associated with this control.
		/// </summary>
		private Indicator _indicator;

		/// <summary>
		/// Flag to indicate when the control is loading the values from the 
		/// EthernetTCPData.
		/// </summary>
		private bool _isLoading = false;

		/// <summary>
		/// Common application settings.
		/// </summary>
		private Library.AppSettings _settings;

		/// <summary>
		/// This text box is used when the user selects Text View
		/// </summary>
		private RichTextBox m_rtfTextView;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="indicator"></param>
		public EthernetTCPControl(Indicator indicator)
		{
			// Make sure we were handed an indicator
			if (indicator == null)
			{
				// The argument is checked before InitializeComponent, so no controls are created
				// for a null indicator.
				throw new ArgumentNullException("indicator", "indicator is null.");
			}

			// Call the designer generated code
			this.InitializeComponent();

			// Save our indicator and the comm data
			this._indicator = indicator;
			// _ethernet must be set before LoadData runs, because LoadData reads every field from
			// it.
			this._ethernet = this._indicator.EthernetTCP;

			// Get and apply the current app settings and watch for changes
			this._settings = Library.AppSettings.Create();
			// Subscribe first, then apply once, so the title tiles match the current settings
			// right away and follow later changes.
			this._settings.SettingsChanged += this.SettingsChanged;
			this.SettingsChanged(null, EventArgs.Empty);

			// Load the data
			this.LoadData();
		}

		/// <summary>
		/// Handles the Leave event of the defaultGatewayTextBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void defaultGatewayTextBox_Leave(object sender, EventArgs e)
		{
			// Leaving the box rewrites it from the stored value, so text that never parsed reverts
			// to the last accepted address. The assignment raises TextChanged again, which
			// re-parses the stored text and updates the error icon to match.
			this.defaultGatewayTextBox.Text = this._ethernet["ETH.DEFAULTGATEWAY"].ToString();
		}

		/// <summary>
		/// Handles the TextChanged event of the defaultGatewayTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void defaultGatewayTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIpAddressTextChanged(sender as TextBox, "ETH.DEFAULTGATEWAY");
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the dhcpList control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void dhcpList_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			// LoadData fills the lists, and clearing or reselecting items raises
			// SelectedIndexChanged. Without this guard, loading would write the list's momentary
			// text, possibly empty, back into the data.
			if (this._isLoading)
			{
				return;
			}
			// The displayed item text is stored as the DHCP value, so the list items must be the
			// command's readable values loaded in LoadData.
			this._ethernet["ETH.DHCP"].Value = this.dhcpList.Text;
		}

		/// <summary>
		/// Download Button error handler.
		/// </summary>
		/// <param name="Command">The command.</param>
		/// <returns>Return true to cancel rest of send.</returns>
		private bool DownloadScreenErrHandler(string Command)
		{
			// Always returning false means an error on one command never stops the rest of the
			// send.
			return false;
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the echoList control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void echoList_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handles the TextChanged event of a textbox that requires integer data.
		/// </summary>
		/// <param name="box">The box.</param>
		/// <param name="command">The command.</param>
		private void HandleIntegerTextChanged(TextBox box, string command)
		{
			// If loading, don't do anything
			if (this._isLoading)
			{
				return;
			}

			// Without data there is nothing to write to, so typing is ignored.
			if (this._ethernet == null)
			{
				return;
			}

			// The sender is cast with "as", so a non-TextBox sender is ignored rather than
			// throwing.
			if (box != null)
			{
				try
				{
					// This parses with the current culture and does no range check. Empty text,
					// non-digits or a value beyond Int32 all throw and are caught, leaving the
					// stored value as it was.
					this._ethernet[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
					this.errorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					// Any failure, in parsing or in the Value setter, shows the error icon and
					// leaves the data unchanged until a valid entry arrives.
					this.errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					this.errorProvider1.SetError(box, "Invalid Value");
				}
			}
		}

		/// <summary>
		/// Handles the TextChanged event of a textbox that requires IP Address data.
		/// </summary>
		/// <param name="box">The box.</param>
		/// <param name="command">The command.</param>
		private void HandleIpAddressTextChanged(TextBox box, string command)
		{
			// If loading, don't do anything
			if (this._isLoading)
			{
				return;
			}

			// Without data there is nothing to write to, so typing is ignored.
			if (this._ethernet == null)
			{
				return;
			}

			// The sender is cast with "as", so a non-TextBox sender is ignored rather than
			// throwing.
			if (box != null)
			{
				try
				{
					IPAddress ipAddress = IPAddress.Parse(box.Text);
					this._ethernet[command].Value = ipAddress.ToString();
					this.errorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					this.errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					this.errorProvider1.SetError(box, "Invalid Format");
				}
			}
		}

		/// <summary>
		/// Get the print data (for text view).
		/// </summary>
		/// <param name="pc">The print controller.</param>
		/// <returns>
		/// Returns a string array of text to be displayed in the base rich text box
		/// </returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)this._ethernet).GetPrintData(pc);
		}

		/// <summary>
		/// Gets the screen settings from the indicator.
		/// </summary>
		/// <param name="indicatorComm">The communications interface for Indicator.</param>
		/// <returns>
		/// Returns true if the download worked.
		/// </returns>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (this._ethernet != null)
			{
				// The controls are refreshed even when the read fails, so they always show
				// whatever the data now holds.
				bool result = this._ethernet.GetFromIndicator(indicatorComm, true);
				// LoadData sets _isLoading, so refilling the controls does not write their values
				// back into the data.
				this.LoadData();
				return result;
			}
			return false;
		}

		/// <summary>
		/// Sends the screen settings to the indicator.
		/// </summary>
		/// <param name="indicatorComm">The communications interface for Indicator.</param>
		/// <returns>
		/// Returns true if the upload worked.
		/// </returns>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (this._ethernet != null)
			{
				// Each command error goes to DownloadScreenErrHandler. Its result decides whether
				// the remaining commands are still sent.
				return this._ethernet.SendToIndicator(indicatorComm, this.DownloadScreenErrHandler);
			}
			return false;
		}

		/// <summary>
		/// Sets the view to text or normal.
		/// </summary>
		/// <param name="newView">The new view.</param>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended so that hiding the tabs and adding the text box cause a single
			// layout pass at ResumeLayout.
			this.SuspendLayout();
			if (newView == ChildViewType.Normal)
			{
				// Toss the RTF view
				if (m_rtfTextView != null)
				{
					// Remove the text view
					m_rtfTextView.Visible = false;
					// The box is removed from panel2 before being disposed, so panel2 holds no
					// reference to a disposed control.
					this.panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				// Redisplay the tab control
				this.tabSections.Visible = true;
			}
			else
			{
				// Do we need to change?
				if (m_rtfTextView == null)
				{
					// Hide the tab control
					this.tabSections.Visible = false;

					// Create the RTF view
					m_rtfTextView = new RichTextBox();
					// Fill docking makes the text view take panel2's whole area in place of the
					// hidden tab control.
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.panel2.Controls.Add(m_rtfTextView);

					// Get the text
					StringBuilder sb = new StringBuilder();
					sb.Append(this._ethernet.GetTextViewData());

					// Load the text for displaying, change the back color and display it
					m_rtfTextView.Text = sb.ToString();
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				// Copy and Cut act only on a non-empty selection, which matches CanCopy and
				// CanCut.
				if (textBox.SelectionLength > 0)
				{
					textBox.Copy();
				}
			}
		}

		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				if (textBox.SelectionLength > 0)
				{
					textBox.Cut();
				}
			}
		}

		/// <summary>
		/// Determines whether this instance can copy.
		/// </summary>
		bool IClipboard.CanCopy
		{
			get
			{
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
			}
		}

		/// <summary>
		/// Determines whether this instance can cut.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
			}
		}

		void IClipboard.Paste()
		{
			// Pasting needs both a focused text box and text on the clipboard. Other clipboard
			// formats are ignored.
			if (ActiveControl is TextBoxBase && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				textBox.Paste();
			}
		}

		/// <summary>
		/// Determines whether this instance can paste.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				// This reports true whenever the clipboard holds text, whatever control has focus.
				// Paste then does nothing unless a text box is active.
				return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
			}
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				// Undo is attempted only when the text box has something to undo, matching
				// CanUndo.
				if (textBox.CanUndo)
				{
					textBox.Undo();
				}
			}
		}

		/// <summary>
		/// Determines whether this instance can undo.
		/// </summary>
		bool IClipboard.CanUndo
		{
			get
			{
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;
			}
		}

		/// <summary>
		/// Handles the Leave event of the ipAddressTextBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void ipAddressTextBox_Leave(object sender, EventArgs e)
		{
			this.ipAddressTextBox.Text = this._ethernet["ETH.IPADDRESS"].ToString();
		}

		/// <summary>
		/// Handles the TextChanged event of the ipAddressTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIpAddressTextChanged(sender as TextBox, "ETH.IPADDRESS");
		}

		/// <summary>
		/// Restores the back up.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// Have comm data reload
			((IReloadDefaults)this._ethernet).ReloadDefaults();

			// Reload our data
			this.LoadData();
		}

		/// <summary>
		/// Loads the data from the comm structure into the controls.
		/// </summary>
		private void LoadData()
		{
			// Set loading flag
			this._isLoading = true;

			if (this._ethernet != null)
			{
				// The designer's placeholder items are replaced with the command's own readable
				// values. FindStringExact returns -1 when the stored text matches none of them,
				// which leaves the list with no selection.
				LoadListControl(this.dhcpList, (Base.SerialCommandList)this._ethernet["ETH.DHCP"]);
				this.dhcpList.SelectedIndex = this.dhcpList.FindStringExact(this._ethernet["ETH.DHCP"].ToString());

				LoadListControl(this.cbServerEcho, (Base.SerialCommandList)this._ethernet["ETH.SERVER.ECHO"]);
				this.cbServerEcho.SelectedIndex = this.cbServerEcho.FindStringExact(this._ethernet["ETH.SERVER.ECHO"].ToString());

				this.ipAddressTextBox.Text = this._ethernet["ETH.IPADDRESS"].ToString();
				this.netmaskTextBox.Text = this._ethernet["ETH.NETMASK"].ToString();
				this.defaultGatewayTextBox.Text = this._ethernet["ETH.DEFAULTGATEWAY"].ToString();
				this.primaryDnsTextBox.Text = this._ethernet["ETH.DNSPRIMARY"].ToString();
				this.secondaryDnsTextBox.Text = this._ethernet["ETH.DNSSECONDARY"].ToString();
				this.txtServerPort.Text = this._ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);
				this.txtClientRemoteServerIP.Text = this._ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
				this.txtClientRemoteServerPort.Text = this._ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
				this.macIdTextBox.Text = this._ethernet["ETH.MACADDRESS"].ToString();
				this.txtServerPort.Text = this._ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);
				// Response, termination and both client echo and response lists are not reloaded
				// from the data, so they keep their designer items ("On"/"Off", "CR/LF"/"CR"). The
				// stored text must match one of those strings to be shown.
				this.cbServerResponse.Text = this._ethernet["ETH.SERVER.RESPONSE"].ToString(CultureInfo.CurrentCulture);
				this.cbServerTermin.Text = this._ethernet["ETH.SERVER.TERMIN"].ToString(CultureInfo.CurrentCulture);
				this.txtServerTimeout.Text = this._ethernet["ETH.SERVER.TIMEOUT"].ToString(CultureInfo.CurrentCulture);
				this.txtServerEndOfLineDelay.Text = this._ethernet["ETH.SERVER.EOLDLY"].ToString(CultureInfo.CurrentCulture);
				// The trigger lists are refilled from the command before their Text is set, so the
				// value is matched against the command's own values, not the designer items.
				LoadListControl(this.cbServerTrigger, (Base.SerialCommandList)this._ethernet["ETH.SERVER.TRIGGER"]);
				this.cbServerTrigger.Text = this._ethernet["ETH.SERVER.TRIGGER"].ToString(CultureInfo.CurrentCulture);
				this.txtClientRemoteServerIP.Text = this._ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString(CultureInfo.CurrentCulture);
				this.txtClientRemoteServerPort.Text = this._ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
				this.cbClientEcho.Text = this._ethernet["ETH.CLIENT.ECHO"].ToString(CultureInfo.CurrentCulture);
				this.cbClientResponse.Text = this._ethernet["ETH.CLIENT.RESPONSE"].ToString(CultureInfo.CurrentCulture);
				this.txtClientEndOfLineDelay.Text = this._ethernet["ETH.CLIENT.EOLDLY"].ToString(CultureInfo.CurrentCulture);
				this.cbClientTermin.Text = this._ethernet["ETH.CLIENT.TERMIN"].ToString(CultureInfo.CurrentCulture);
				this.txtClientTimeout.Text = this._ethernet["ETH.CLIENT.TIMEOUT"].ToString(CultureInfo.CurrentCulture);
				LoadListControl(this.cbClientTrigger, (Base.SerialCommandList)this._ethernet["ETH.CLIENT.TRIGGER"]);
				this.cbClientTrigger.Text = this._ethernet["ETH.CLIENT.TRIGGER"].ToString(CultureInfo.CurrentCulture);
			}

			// Reset the loading flag
			this._isLoading = false;
		}

		/// <summary>
		/// Loads the list control.
		/// </summary>
		/// <param name="listControl">The list control.</param>
		/// <param name="command">The command.</param>
		private static void LoadListControl(ListControl listControl, Base.SerialCommandList command)
		{
			if (listControl is ListBox)
			{
				ListBox listbox = (ListBox)listControl;
				listbox.BeginUpdate();
				listbox.Items.Clear();
				// Replacing the items resets the selection. Callers must set the selection
				// afterwards and must run under _isLoading so the resulting change events are
				// ignored.
				listbox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listbox.EndUpdate();
			}
			else if (listControl is ComboBox)
			{
				ComboBox combobox = (ComboBox)listControl;
				combobox.BeginUpdate();
				combobox.Items.Clear();
				combobox.Items.AddRange(command.ParameterList.HumanReadableArray);
				combobox.EndUpdate();
			}
			else
			{
				// Only ListBox and ComboBox can be filled. Any other ListControl is rejected at
				// load time.
				throw new ApplicationException("Control type must be a listbox or combobox");
			}
		}

		/// <summary>
		/// Handles the Leave event of the hostnameTextBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void localHostnameTextBox_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handles the Leave event of the localPortTextBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void localPortTextBox_Leave(object sender, EventArgs e)
		{
			// Leaving the box rewrites it from the stored port, so text that never parsed reverts.
			// The assignment raises TextChanged again on the stored value.
			this.txtServerPort.Text = this._ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Handles the TextChanged event of the localPortTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void localPortTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIntegerTextChanged(sender as TextBox, "ETH.SERVER.PORT");
		}

		/// <summary>
		/// Handles the Leave event of the netmaskTextBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void netmaskTextBox_Leave(object sender, EventArgs e)
		{
			this.netmaskTextBox.Text = this._ethernet["ETH.NETMASK"].ToString();
		}

		/// <summary>
		/// Handles the TextChanged event of the netmaskTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void netmaskTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIpAddressTextChanged(sender as TextBox, "ETH.NETMASK");
		}

		/// <summary>
		/// Handles the Leave event of the primaryDnsTextBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void primaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			this.primaryDnsTextBox.Text = this._ethernet["ETH.DNSPRIMARY"].ToString();
		}

		/// <summary>
		/// Handles the TextChanged event of the primaryDnsTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void primaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSPRIMARY");
		}

		/// <summary>
		/// Handles the Leave event of the remoteServerAddressTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void remoteServerAddressTextBox_Leave(object sender, EventArgs e)
		{
			this.txtClientRemoteServerIP.Text = this._ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
		}

		/// <summary>
		/// Handles the TextChanged event of the remoteServerAddressTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void remoteServerAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIpAddressTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERIP");
		}

		/// <summary>
		/// Handles the Leave event of the remotePortTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void remoteServerPortTextBox_Leave(object sender, EventArgs e)
		{
			// Leaving the box rewrites it from the stored port, so text that never parsed reverts.
			// The assignment raises TextChanged again on the stored value.
			this.txtClientRemoteServerPort.Text = this._ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Handles the TextChanged event of the remotePortTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIntegerTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERPORT");
		}

		/// <summary>
		/// Handles the Leave event of the secondaryDnsTextBox.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void secondaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			this.secondaryDnsTextBox.Text = this._ethernet["ETH.DNSSECONDARY"].ToString();
		}

		/// <summary>
		/// Handles the TextChanged event of the secondaryDnsTextBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
		private void secondaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			this.HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSSECONDARY");
		}

		/// <summary>
		/// Changes the settings.
		/// </summary>
		/// <param name="sender">The source.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void SettingsChanged(object sender, EventArgs e)
		{
			// This runs from the constructor with a null sender as well as on every settings
			// change, so it must not depend on sender or e.
			this.lblTitle.TileImage = this._settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this._settings.TileImageIndex;
		}

		private void localHostnameTextBox_Leave(object sender, LayoutEventArgs e)
		{

		}

		/// <summary>
		/// Handles the TextChanged event of the txtServerTimeout control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void txtServerTimeout_TextChanged(object sender, EventArgs e)
		{
			this.HandleIntegerTextChanged(sender as TextBox, "ETH.SERVER.TIMEOUT");
		}

		/// <summary>
		/// Handles the TextChanged event of the txtServerEndOfLineDelay control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void txtServerEndOfLineDelay_TextChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			try
			{
				// The text is passed to the command unparsed. Any exception from the assignment is
				// reported with the 0-255 message, and the previous value is kept.
				this._ethernet["ETH.SERVER.EOLDLY"].Value = this.txtServerEndOfLineDelay.Text;
				this.errorProvider1.SetError(this.txtServerEndOfLineDelay, "");
			}
			catch
			{
				this.errorProvider1.SetIconAlignment(this.txtServerEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
				this.errorProvider1.SetError(this.txtServerEndOfLineDelay, "Invalid Entry. Must be 0-255");
			}

		}

		/// <summary>
		/// Handles the TextChanged event of the txtClientTimeout control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void txtClientTimeout_TextChanged(object sender, EventArgs e)
		{
			this.HandleIntegerTextChanged(sender as TextBox, "ETH.CLIENT.TIMEOUT");
		}

		/// <summary>
		/// Handles the TextChanged event of the txtClientEndOfLineDelay control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void txtClientEndOfLineDelay_TextChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			try
			{
				// The text is passed unparsed, as for the server delay. Any exception from the
				// assignment shows the 0-255 message.
				this._ethernet["ETH.CLIENT.EOLDLY"].Value = this.txtClientEndOfLineDelay.Text;
				this.errorProvider1.SetError(this.txtClientEndOfLineDelay, "");
			}
			catch
			{
				this.errorProvider1.SetIconAlignment(this.txtClientEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
				this.errorProvider1.SetError(this.txtClientEndOfLineDelay, "Invalid Entry. Must be 0-255");
			}
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbServerTermin control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbServerTermin_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			this._ethernet["ETH.SERVER.TERMIN"].Value = this.cbServerTermin.Text;
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbClientTermin control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbClientTermin_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}

			// This handler is only wired to a ComboBox, so the direct cast holds.
			ComboBox comboBox = (ComboBox)sender;
			try
			{
				this._ethernet["ETH.CLIENT.TERMIN"].Value = this.cbClientTermin.Text;
			}
			catch (Exception)
			{
				this.errorProvider1.SetIconAlignment(comboBox, ErrorIconAlignment.MiddleLeft);
				this.errorProvider1.SetError(comboBox, "Invalid Value");
			}
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbClientTrigger control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbClientTrigger_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			this._ethernet["ETH.CLIENT.TRIGGER"].Value = this.cbClientTrigger.Text;
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbServerTrigger control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbServerTrigger_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			this._ethernet["ETH.SERVER.TRIGGER"].Value = this.cbServerTrigger.Text;
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbServerResponse control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbServerResponse_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			this._ethernet["ETH.SERVER.RESPONSE"].Value = this.cbServerResponse.Text;
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbClientResponse control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbClientResponse_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			this._ethernet["ETH.CLIENT.RESPONSE"].Value = this.cbClientResponse.Text;
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbServerEcho control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbServerEcho_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			this._ethernet["ETH.SERVER.ECHO"].Value = this.cbServerEcho.Text;
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbClientEcho control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cbClientEcho_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._isLoading)
			{
				return;
			}
			this._ethernet["ETH.CLIENT.ECHO"].Value = this.cbClientEcho.Text;
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns the image lists and the error provider. Child
			// controls, including a text view still in panel2, are disposed by base.Dispose.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTCPControl));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.dhcpList = new System.Windows.Forms.ComboBox();
			this.macIdTextBox = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.defaultGatewayTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.secondaryDnsTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.primaryDnsTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.netmaskTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ipAddressTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tpServer = new System.Windows.Forms.TabPage();
			this.cbServerEcho = new System.Windows.Forms.ComboBox();
			this.cbServerResponse = new System.Windows.Forms.ComboBox();
			this.cbServerTrigger = new System.Windows.Forms.ComboBox();
			this.cbServerTermin = new System.Windows.Forms.ComboBox();
			this.txtServerPort = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtServerEndOfLineDelay = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.txtServerTimeout = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tpClient = new System.Windows.Forms.TabPage();
			this.cbClientEcho = new System.Windows.Forms.ComboBox();
			this.cbClientResponse = new System.Windows.Forms.ComboBox();
			this.cbClientTrigger = new System.Windows.Forms.ComboBox();
			this.cbClientTermin = new System.Windows.Forms.ComboBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtClientTimeout = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.txtClientEndOfLineDelay = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtClientRemoteServerPort = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtClientRemoteServerIP = new System.Windows.Forms.TextBox();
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
			this.tpGeneral.Controls.Add(this.dhcpList);
			this.tpGeneral.Controls.Add(this.macIdTextBox);
			this.tpGeneral.Controls.Add(this.label13);
			this.tpGeneral.Controls.Add(this.defaultGatewayTextBox);
			this.tpGeneral.Controls.Add(this.label6);
			this.tpGeneral.Controls.Add(this.secondaryDnsTextBox);
			this.tpGeneral.Controls.Add(this.label5);
			this.tpGeneral.Controls.Add(this.primaryDnsTextBox);
			this.tpGeneral.Controls.Add(this.label4);
			this.tpGeneral.Controls.Add(this.netmaskTextBox);
			this.tpGeneral.Controls.Add(this.label2);
			this.tpGeneral.Controls.Add(this.label1);
			this.tpGeneral.Controls.Add(this.ipAddressTextBox);
			this.tpGeneral.Controls.Add(this.label3);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(476, 394);
			this.tpGeneral.TabIndex = 7;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// dhcpList
			// 
			this.dhcpList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dhcpList.FormattingEnabled = true;
			this.dhcpList.Items.AddRange(new object[] {
            "Command",
            "Legal Stream",
            "Industrial Stream"});
			this.dhcpList.Location = new System.Drawing.Point(42, 38);
			this.dhcpList.Name = "dhcpList";
			this.dhcpList.Size = new System.Drawing.Size(176, 21);
			this.dhcpList.TabIndex = 42;
			this.dhcpList.SelectedIndexChanged += new System.EventHandler(this.dhcpList_SelectedIndexChanged_1);
			// 
			// macIdTextBox
			// 
			this.macIdTextBox.Location = new System.Drawing.Point(258, 37);
			this.macIdTextBox.Name = "macIdTextBox";
			this.macIdTextBox.ReadOnly = true;
			this.macIdTextBox.Size = new System.Drawing.Size(176, 20);
			this.macIdTextBox.TabIndex = 29;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(258, 20);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(173, 16);
			this.label13.TabIndex = 28;
			this.label13.Text = "MAC Address (Read Only)";
			// 
			// defaultGatewayTextBox
			// 
			this.defaultGatewayTextBox.Location = new System.Drawing.Point(42, 201);
			this.defaultGatewayTextBox.Name = "defaultGatewayTextBox";
			this.defaultGatewayTextBox.Size = new System.Drawing.Size(176, 20);
			this.defaultGatewayTextBox.TabIndex = 19;
			this.defaultGatewayTextBox.TextChanged += new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
			this.defaultGatewayTextBox.Leave += new System.EventHandler(this.defaultGatewayTextBox_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(42, 182);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 18;
			this.label6.Text = "Default Gateway";
			// 
			// secondaryDnsTextBox
			// 
			this.secondaryDnsTextBox.Location = new System.Drawing.Point(258, 146);
			this.secondaryDnsTextBox.Name = "secondaryDnsTextBox";
			this.secondaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
			this.secondaryDnsTextBox.TabIndex = 23;
			this.secondaryDnsTextBox.TextChanged += new System.EventHandler(this.secondaryDnsTextBox_TextChanged);
			this.secondaryDnsTextBox.Leave += new System.EventHandler(this.secondaryDnsTextBox_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(258, 127);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(173, 16);
			this.label5.TabIndex = 22;
			this.label5.Text = "Secondary DNS";
			// 
			// primaryDnsTextBox
			// 
			this.primaryDnsTextBox.Location = new System.Drawing.Point(258, 91);
			this.primaryDnsTextBox.Name = "primaryDnsTextBox";
			this.primaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
			this.primaryDnsTextBox.TabIndex = 21;
			this.primaryDnsTextBox.TextChanged += new System.EventHandler(this.primaryDnsTextBox_TextChanged);
			this.primaryDnsTextBox.Leave += new System.EventHandler(this.primaryDnsTextBox_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(258, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(173, 16);
			this.label4.TabIndex = 20;
			this.label4.Text = "Primary DNS";
			// 
			// netmaskTextBox
			// 
			this.netmaskTextBox.Location = new System.Drawing.Point(42, 146);
			this.netmaskTextBox.Name = "netmaskTextBox";
			this.netmaskTextBox.Size = new System.Drawing.Size(176, 20);
			this.netmaskTextBox.TabIndex = 17;
			this.netmaskTextBox.TextChanged += new System.EventHandler(this.netmaskTextBox_TextChanged);
			this.netmaskTextBox.Leave += new System.EventHandler(this.netmaskTextBox_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(42, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(173, 16);
			this.label2.TabIndex = 16;
			this.label2.Text = "Netmask";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(42, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(173, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "DHCP";
			// 
			// ipAddressTextBox
			// 
			this.ipAddressTextBox.Location = new System.Drawing.Point(42, 91);
			this.ipAddressTextBox.Name = "ipAddressTextBox";
			this.ipAddressTextBox.Size = new System.Drawing.Size(176, 20);
			this.ipAddressTextBox.TabIndex = 15;
			this.ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
			this.ipAddressTextBox.Leave += new System.EventHandler(this.ipAddressTextBox_Leave);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(42, 73);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "IP Address";
			// 
			// tpServer
			// 
			this.tpServer.Controls.Add(this.cbServerEcho);
			this.tpServer.Controls.Add(this.cbServerResponse);
			this.tpServer.Controls.Add(this.cbServerTrigger);
			this.tpServer.Controls.Add(this.cbServerTermin);
			this.tpServer.Controls.Add(this.txtServerPort);
			this.tpServer.Controls.Add(this.label7);
			this.tpServer.Controls.Add(this.txtServerEndOfLineDelay);
			this.tpServer.Controls.Add(this.label20);
			this.tpServer.Controls.Add(this.label11);
			this.tpServer.Controls.Add(this.label16);
			this.tpServer.Controls.Add(this.txtServerTimeout);
			this.tpServer.Controls.Add(this.label15);
			this.tpServer.Controls.Add(this.label14);
			this.tpServer.Controls.Add(this.label12);
			this.tpServer.Location = new System.Drawing.Point(4, 22);
			this.tpServer.Name = "tpServer";
			this.tpServer.Padding = new System.Windows.Forms.Padding(3);
			this.tpServer.Size = new System.Drawing.Size(476, 394);
			this.tpServer.TabIndex = 5;
			this.tpServer.Text = "Server";
			this.tpServer.UseVisualStyleBackColor = true;
			// 
			// cbServerEcho
			// 
			this.cbServerEcho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbServerEcho.FormattingEnabled = true;
			this.cbServerEcho.Items.AddRange(new object[] {
            "On",
            "Off"});
			this.cbServerEcho.Location = new System.Drawing.Point(42, 145);
			this.cbServerEcho.Name = "cbServerEcho";
			this.cbServerEcho.Size = new System.Drawing.Size(176, 21);
			this.cbServerEcho.TabIndex = 43;
			this.cbServerEcho.SelectedIndexChanged += new System.EventHandler(this.cbServerEcho_SelectedIndexChanged);
			// 
			// cbServerResponse
			// 
			this.cbServerResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbServerResponse.FormattingEnabled = true;
			this.cbServerResponse.Items.AddRange(new object[] {
            "On",
            "Off"});
			this.cbServerResponse.Location = new System.Drawing.Point(42, 199);
			this.cbServerResponse.Name = "cbServerResponse";
			this.cbServerResponse.Size = new System.Drawing.Size(176, 21);
			this.cbServerResponse.TabIndex = 42;
			this.cbServerResponse.SelectedIndexChanged += new System.EventHandler(this.cbServerResponse_SelectedIndexChanged);
			// 
			// cbServerTrigger
			// 
			this.cbServerTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbServerTrigger.FormattingEnabled = true;
			this.cbServerTrigger.Items.AddRange(new object[] {
            "Command",
            "Legal Stream",
            "Industrial Stream"});
			this.cbServerTrigger.Location = new System.Drawing.Point(42, 37);
			this.cbServerTrigger.Name = "cbServerTrigger";
			this.cbServerTrigger.Size = new System.Drawing.Size(176, 21);
			this.cbServerTrigger.TabIndex = 41;
			this.cbServerTrigger.SelectedIndexChanged += new System.EventHandler(this.cbServerTrigger_SelectedIndexChanged);
			// 
			// cbServerTermin
			// 
			this.cbServerTermin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbServerTermin.FormattingEnabled = true;
			this.cbServerTermin.Items.AddRange(new object[] {
            "CR/LF",
            "CR"});
			this.cbServerTermin.Location = new System.Drawing.Point(258, 37);
			this.cbServerTermin.Name = "cbServerTermin";
			this.cbServerTermin.Size = new System.Drawing.Size(176, 21);
			this.cbServerTermin.TabIndex = 40;
			this.cbServerTermin.SelectedIndexChanged += new System.EventHandler(this.cbServerTermin_SelectedIndexChanged);
			// 
			// txtServerPort
			// 
			this.txtServerPort.Location = new System.Drawing.Point(42, 91);
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Size = new System.Drawing.Size(176, 20);
			this.txtServerPort.TabIndex = 39;
			this.txtServerPort.TextChanged += new System.EventHandler(this.localPortTextBox_TextChanged);
			this.txtServerPort.Leave += new System.EventHandler(this.localPortTextBox_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(42, 73);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(176, 16);
			this.label7.TabIndex = 38;
			this.label7.Text = "Local Listening Port";
			// 
			// txtServerEndOfLineDelay
			// 
			this.txtServerEndOfLineDelay.Location = new System.Drawing.Point(258, 92);
			this.txtServerEndOfLineDelay.Name = "txtServerEndOfLineDelay";
			this.txtServerEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
			this.txtServerEndOfLineDelay.TabIndex = 37;
			this.txtServerEndOfLineDelay.TextChanged += new System.EventHandler(this.txtServerEndOfLineDelay_TextChanged);
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.Location = new System.Drawing.Point(258, 73);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(179, 16);
			this.label20.TabIndex = 36;
			this.label20.Text = "End Of Line Delay";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(42, 128);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(176, 16);
			this.label11.TabIndex = 32;
			this.label11.Text = "Echo";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(42, 20);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(171, 16);
			this.label16.TabIndex = 20;
			this.label16.Text = "Trigger";
			// 
			// txtServerTimeout
			// 
			this.txtServerTimeout.Location = new System.Drawing.Point(258, 146);
			this.txtServerTimeout.Name = "txtServerTimeout";
			this.txtServerTimeout.Size = new System.Drawing.Size(176, 20);
			this.txtServerTimeout.TabIndex = 19;
			this.txtServerTimeout.TextChanged += new System.EventHandler(this.txtServerTimeout_TextChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(258, 128);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(179, 16);
			this.label15.TabIndex = 18;
			this.label15.Text = "Timeout";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(258, 20);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(179, 16);
			this.label14.TabIndex = 16;
			this.label14.Text = "Outgoing Line Termination";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(42, 181);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(179, 16);
			this.label12.TabIndex = 12;
			this.label12.Text = "Response";
			// 
			// tpClient
			// 
			this.tpClient.Controls.Add(this.cbClientEcho);
			this.tpClient.Controls.Add(this.cbClientResponse);
			this.tpClient.Controls.Add(this.cbClientTrigger);
			this.tpClient.Controls.Add(this.cbClientTermin);
			this.tpClient.Controls.Add(this.label25);
			this.tpClient.Controls.Add(this.txtClientTimeout);
			this.tpClient.Controls.Add(this.label23);
			this.tpClient.Controls.Add(this.label24);
			this.tpClient.Controls.Add(this.label21);
			this.tpClient.Controls.Add(this.label19);
			this.tpClient.Controls.Add(this.txtClientEndOfLineDelay);
			this.tpClient.Controls.Add(this.label18);
			this.tpClient.Controls.Add(this.txtClientRemoteServerPort);
			this.tpClient.Controls.Add(this.label9);
			this.tpClient.Controls.Add(this.txtClientRemoteServerIP);
			this.tpClient.Controls.Add(this.label8);
			this.tpClient.Location = new System.Drawing.Point(4, 22);
			this.tpClient.Name = "tpClient";
			this.tpClient.Size = new System.Drawing.Size(476, 394);
			this.tpClient.TabIndex = 6;
			this.tpClient.Text = "Client";
			this.tpClient.UseVisualStyleBackColor = true;
			// 
			// cbClientEcho
			// 
			this.cbClientEcho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClientEcho.FormattingEnabled = true;
			this.cbClientEcho.Items.AddRange(new object[] {
            "On",
            "Off"});
			this.cbClientEcho.Location = new System.Drawing.Point(42, 199);
			this.cbClientEcho.Name = "cbClientEcho";
			this.cbClientEcho.Size = new System.Drawing.Size(173, 21);
			this.cbClientEcho.TabIndex = 51;
			this.cbClientEcho.SelectedIndexChanged += new System.EventHandler(this.cbClientEcho_SelectedIndexChanged);
			// 
			// cbClientResponse
			// 
			this.cbClientResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClientResponse.FormattingEnabled = true;
			this.cbClientResponse.Items.AddRange(new object[] {
            "On",
            "Off"});
			this.cbClientResponse.Location = new System.Drawing.Point(258, 37);
			this.cbClientResponse.Name = "cbClientResponse";
			this.cbClientResponse.Size = new System.Drawing.Size(173, 21);
			this.cbClientResponse.TabIndex = 50;
			this.cbClientResponse.SelectedIndexChanged += new System.EventHandler(this.cbClientResponse_SelectedIndexChanged);
			// 
			// cbClientTrigger
			// 
			this.cbClientTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClientTrigger.FormattingEnabled = true;
			this.cbClientTrigger.Items.AddRange(new object[] {
            "Command",
            "Legal Stream",
            "Industrial Stream"});
			this.cbClientTrigger.Location = new System.Drawing.Point(42, 37);
			this.cbClientTrigger.Name = "cbClientTrigger";
			this.cbClientTrigger.Size = new System.Drawing.Size(176, 21);
			this.cbClientTrigger.TabIndex = 49;
			this.cbClientTrigger.SelectedIndexChanged += new System.EventHandler(this.cbClientTrigger_SelectedIndexChanged);
			// 
			// cbClientTermin
			// 
			this.cbClientTermin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClientTermin.FormattingEnabled = true;
			this.cbClientTermin.Items.AddRange(new object[] {
            "CR/LF",
            "CR"});
			this.cbClientTermin.Location = new System.Drawing.Point(258, 91);
			this.cbClientTermin.Name = "cbClientTermin";
			this.cbClientTermin.Size = new System.Drawing.Size(173, 21);
			this.cbClientTermin.TabIndex = 48;
			this.cbClientTermin.SelectedIndexChanged += new System.EventHandler(this.cbClientTermin_SelectedIndexChanged);
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.Location = new System.Drawing.Point(42, 20);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(179, 16);
			this.label25.TabIndex = 46;
			this.label25.Text = "Trigger";
			// 
			// txtClientTimeout
			// 
			this.txtClientTimeout.Location = new System.Drawing.Point(258, 199);
			this.txtClientTimeout.Name = "txtClientTimeout";
			this.txtClientTimeout.Size = new System.Drawing.Size(176, 20);
			this.txtClientTimeout.TabIndex = 45;
			this.txtClientTimeout.TextChanged += new System.EventHandler(this.txtClientTimeout_TextChanged);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(258, 181);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(179, 16);
			this.label23.TabIndex = 44;
			this.label23.Text = "Timeout";
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.Location = new System.Drawing.Point(258, 72);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(179, 16);
			this.label24.TabIndex = 42;
			this.label24.Text = "Outgoing Line Termination";
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.Location = new System.Drawing.Point(258, 20);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(179, 16);
			this.label21.TabIndex = 38;
			this.label21.Text = "Response";
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(42, 182);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(176, 16);
			this.label19.TabIndex = 36;
			this.label19.Text = "Echo";
			// 
			// txtClientEndOfLineDelay
			// 
			this.txtClientEndOfLineDelay.Location = new System.Drawing.Point(258, 145);
			this.txtClientEndOfLineDelay.Name = "txtClientEndOfLineDelay";
			this.txtClientEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
			this.txtClientEndOfLineDelay.TabIndex = 35;
			this.txtClientEndOfLineDelay.TextChanged += new System.EventHandler(this.txtClientEndOfLineDelay_TextChanged);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(258, 127);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(179, 16);
			this.label18.TabIndex = 34;
			this.label18.Text = "End Of Line Delay";
			// 
			// txtClientRemoteServerPort
			// 
			this.txtClientRemoteServerPort.Location = new System.Drawing.Point(42, 145);
			this.txtClientRemoteServerPort.Name = "txtClientRemoteServerPort";
			this.txtClientRemoteServerPort.Size = new System.Drawing.Size(176, 20);
			this.txtClientRemoteServerPort.TabIndex = 29;
			this.txtClientRemoteServerPort.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
			this.txtClientRemoteServerPort.Leave += new System.EventHandler(this.remoteServerPortTextBox_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(42, 128);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 28;
			this.label9.Text = "Remote Server Port";
			// 
			// txtClientRemoteServerIP
			// 
			this.txtClientRemoteServerIP.Location = new System.Drawing.Point(42, 91);
			this.txtClientRemoteServerIP.Name = "txtClientRemoteServerIP";
			this.txtClientRemoteServerIP.Size = new System.Drawing.Size(176, 20);
			this.txtClientRemoteServerIP.TabIndex = 27;
			this.txtClientRemoteServerIP.TextChanged += new System.EventHandler(this.remoteServerAddressTextBox_TextChanged);
			this.txtClientRemoteServerIP.Leave += new System.EventHandler(this.remoteServerAddressTextBox_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(42, 73);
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
			// EthernetTCPControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblTitle);
			this.Name = "EthernetTCPControl";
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

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// The image list.
		/// </summary>
		private ImageList imageList1;

		private ImageList imageList2;
		private ErrorProvider errorProvider1;
		private Panel panel2;
		private TabControl tabSections;
		private TabPage tpServer;
		internal Library.TileLabel lblTitle;
		private TabPage tpClient;
		private TextBox txtClientRemoteServerPort;
		private Label label9;
		private TextBox txtClientRemoteServerIP;
		private Label label8;
		private Label label12;
		private Label label16;
		private TextBox txtServerTimeout;
		private Label label15;
		private Label label14;
		private TextBox txtClientEndOfLineDelay;
		private Label label18;
		private Label label11;
		private Label label19;
		private TextBox txtServerEndOfLineDelay;
		private Label label20;
		private Label label21;
		private TabPage tpGeneral;
		private Label label1;
		private TextBox txtServerPort;
		private Label label7;
		private Label label25;
		private TextBox txtClientTimeout;
		private Label label23;
		private Label label24;
		private ComboBox cbServerTermin;
		private ComboBox cbClientTermin;
		private ComboBox cbClientTrigger;
		private ComboBox cbServerTrigger;
		private ComboBox cbServerResponse;
		private ComboBox cbClientResponse;
		private ComboBox cbServerEcho;
		private ComboBox cbClientEcho;
		private Label label13;
		private ComboBox dhcpList;
		private TextBox macIdTextBox;
		private TextBox defaultGatewayTextBox;
		private Label label6;
		private TextBox secondaryDnsTextBox;
		private Label label5;
		private TextBox primaryDnsTextBox;
		private Label label4;
		private TextBox netmaskTextBox;
		private Label label2;
		private TextBox ipAddressTextBox;
		private Label label3;
	}
}
