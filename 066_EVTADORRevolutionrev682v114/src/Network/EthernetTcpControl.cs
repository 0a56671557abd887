/*
 * Edits a device's wired Ethernet, TCP command server, TCP client and Wi-Fi/WPAN settings, all
 * held in the EthernetTcpData object taken from the Indicator passed to the constructor. LoadData
 * copies each keyed setting into its check box, list box or text box while m_isLoading is raised,
 * so the change handlers, which write edits back to the same object by the same keys, skip those
 * programmatic updates. Text entries are checked on each change as a string, integer or IPv4
 * address, errors are shown through errorProvider1, and leaving a box rewrites it from the stored
 * value. Printing, defaults reload and indicator sync are delegated to the data object, and reload
 * and read-from-indicator call LoadData afterwards. SetView swaps the tabbed editor for a
 * RichTextBox holding the data object's text dump and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.Network
{
  /// <summary>
  /// The interface members below are implemented explicitly, so callers reach them only through the
  /// interface types, never through a plain EthernetTcpControl reference.
  /// </summary>
  public class EthernetTcpControl : UserControl, IChildView, IReloadDefaults,
                                            IChildPrint,IClipboard,IChildSync
  {
    /// <summary>
    /// InitializeComponent must run before SettingsChanged and LoadData, because both write to
    /// designer-created controls. SettingsChanged is called once by hand so the title uses the
    /// current tile settings before any change event fires.
    /// </summary>
    public EthernetTcpControl(Indicator indicator)
    {
      if (indicator == null) throw new ArgumentNullException("indicator");
      InitializeComponent();

      m_ethernet = indicator.EthernetTcp;
      m_settings = AppSettings.Create();
      m_settings.SettingsChanged += SettingsChanged;
      SettingsChanged(null, EventArgs.Empty);

      LoadData();
    }

    /// <summary>
    /// The setting store that every handler reads and writes by string key, such as "WIRED.IPADDR"
    /// or "TCPC1.PORT".
    /// </summary>
    private readonly EthernetTcpData m_ethernet;
    private readonly AppSettings m_settings;
    /// <summary>
    /// True only while LoadData is filling the controls; every Handle* helper checks it so that
    /// filling a control does not write the value straight back.
    /// </summary>
    private bool m_isLoading;

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      return ((IChildPrint)m_ethernet).GetPrintData(pc);
    }

    /// <summary>
    /// Reads the settings from the indicator and then refreshes the controls whatever the read
    /// returned; returns false without a read when there is no data object.
    /// </summary>
    bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
    {
      if (m_ethernet != null)
      {
        bool ret = m_ethernet.GetFromIndicator(indicatorComm, true);
        LoadData();
        return ret;
      }
      return false;
    }



    /// <summary>
    /// DownloadScreenErrHandler is passed as the per-command error callback for the send.
    /// </summary>
    bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
    {
      return m_ethernet != null && m_ethernet.SendToIndicator(indicatorComm,
                                                              DownloadScreenErrHandler);
    }

    /// <summary>
    /// ControllerGraphics shows the tabs and disposes any text view; every other view builds the
    /// RichTextBox only when none exists, so repeated calls keep the text taken when it was first
    /// built. Layout is suspended so the swap is laid out once.
    /// </summary>
    void IChildView.SetView(ChildViewType newView)
    {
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
      else
      {
        if (m_rtfTextView == null)
        {
          tabSections.Visible = false;
          // Created in code, not by the designer; m_rtfTextView stays null whenever the tabbed
          // view is showing.
          m_rtfTextView = new RichTextBox
            {
              Dock = DockStyle.Fill,
              BorderStyle = BorderStyle.None
            };
          panel2.Controls.Add(m_rtfTextView);
          var text = new StringBuilder();
          {
            text.Append(m_ethernet.GetTextViewData());
          }
          m_rtfTextView.Text = text.ToString();
          m_rtfTextView.BackColor = SystemColors.Window;
          m_rtfTextView.Visible = true;
        }
      }
      ResumeLayout(true);
    }
        #region IClipboard Members


        /// <summary>
        /// The clipboard members act only when the focused control is a TextBoxBase; Copy and Cut
        /// also need a non-empty selection, otherwise they do nothing.
        /// </summary>
        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase &&
                                     ((TextBoxBase)ActiveControl).SelectionLength > 0)
                ((TextBoxBase)ActiveControl).Copy();
        }

        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase &&
                                     ((TextBoxBase)ActiveControl).SelectionLength > 0)
                ((TextBoxBase)ActiveControl).Cut();
        }

        /// <summary>
        /// Pastes only when the clipboard holds data in text format, so an image on the clipboard
        /// leaves the box unchanged.
        /// </summary>
        void IClipboard.Paste()
        {
            if (ActiveControl is TextBoxBase)
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null && iData.GetDataPresent(DataFormats.Text))
                {
                    ((TextBoxBase)ActiveControl).Paste();
                }
            }

        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo)
                ((TextBoxBase)ActiveControl).Undo();
        }

        bool IClipboard.CanCopy
        {
            get
            {

                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
            }
        }

        /// <summary>
        /// Checks only the clipboard contents, not the focused control, so this can be true while
        /// Paste finds no text box and does nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject iData = Clipboard.GetDataObject();
                return iData != null && iData.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {

                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;
            }
        }

        #endregion
    /// <summary>
    /// Reloads default values.
    /// </summary>
    void IReloadDefaults.ReloadDefaults()
    {
      ((IReloadDefaults)m_ethernet).ReloadDefaults();
      // Reloading the controls after the reset lets them show the defaults; the m_isLoading guard
      // keeps that refill from writing back.
      LoadData();
    }

    #region Local Methods

    /// <summary>
    /// Returns false for every command it is given.
    /// </summary>
    private bool DownloadScreenErrHandler(string command)
    {
                return false;

    }

    /// <summary>
    /// Ignores sender and e, which is why the constructor can call it with null.
    /// </summary>
    private void SettingsChanged(object sender, EventArgs e)
    {
      lblTitle.TileImage = m_settings.TileBackgrounds;
      lblTitle.TileImageIndex = m_settings.TileImageIndex;
    }
    private void LoadData()
    {
      // Raised first so that every Checked, Text and SelectedIndex assignment below leaves the
      // stored values untouched.
      m_isLoading = true;

      if (m_ethernet != null)
      {
        // The match is case-insensitive and culture-invariant: a MachineValue of "on" or "On"
        // checks the box, while "OFF" or any other value clears it. The cast throws if the entry
        // is not a SerialCommandList.
        checkBox_WiredEthernetEnabled.Checked = String.Compare(((SerialCommandList)m_ethernet["WIRED.ENABLED"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

        checkBox_DHCPEnabled.Checked = String.Compare(((SerialCommandList)m_ethernet["WIRED.DHCP"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
        checkBox_HTTPServerEnabled.Checked = String.Compare(((SerialCommandList)m_ethernet["HTTPSRVR.ENABLED"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;


        // These boxes fire TextChanged here, but the m_isLoading guard stops the IP handler from
        // storing the text again.
        ipAddressTextBox.Text = m_ethernet["WIRED.IPADDR"].ToString();
        subnetTextBox.Text =  m_ethernet["WIRED.SUBNET"].ToString();
        defaultGatewayTextBox.Text =  m_ethernet["WIRED.GATEWAY"].ToString();
        macIdTextBox.Text =  m_ethernet["WIRED.MACID"].ToString();

        // The list must be filled before the selection is set. FindStringExact returns -1 when the
        // stored text is not among the items, and a SelectedIndex of -1 leaves nothing selected.
        LoadListControl(lb_ETH_TRANSPORT, (SerialCommandList)m_ethernet["WIRED.TRANSPORT"]);

        lb_ETH_TRANSPORT.SelectedIndex = lb_ETH_TRANSPORT.FindStringExact(m_ethernet["WIRED.TRANSPORT"].ToString());


               LoadListControl(wifiwpanEnabledList, (SerialCommandList)m_ethernet["WIFIWPAN.ENABLED"]);
        wifiwpanEnabledList.SelectedIndex = wifiwpanEnabledList.FindStringExact(m_ethernet["WIFIWPAN.ENABLED"].ToString());


        // The MAC boxes are read-only and have no change handler, so these values are only ever
        // shown, never written back.
        WPANMacID.Text = m_ethernet["WPAN.MACID"].ToString();
        wifiMacID.Text = m_ethernet["WIFI.MACID"].ToString();


        wifiwpanEchoEnabledCheckBox.Checked = String.Compare(((SerialCommandList)m_ethernet["WIFIWPAN.ECHO"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

        wifiwpanResponseCheckbox.Checked = String.Compare(((SerialCommandList)m_ethernet["WIFIWPAN.RESPONSE"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

        wifiwpanEndOfLineDelay.Text = m_ethernet["WIFIWPAN.EOLDLY"].ToString();

        LoadListControl(wifiwpanTerminatorListBox, (SerialCommandList)m_ethernet["WIFIWPAN.TERMIN"]);
        wifiwpanTerminatorListBox.SelectedIndex = wifiwpanTerminatorListBox.FindStringExact(m_ethernet["WIFIWPAN.TERMIN"].ToString());

        LoadListControl(wifiwpanTriggerListBox, (SerialCommandList)m_ethernet["WIFIWPAN.TRIGGER"]);
        wifiwpanTriggerListBox.SelectedIndex = wifiwpanTriggerListBox.FindStringExact(m_ethernet["WIFIWPAN.TRIGGER"].ToString());



        // Numeric settings are formatted with the current culture, the same culture
        // HandleIntegerTextChanged parses with, so a loaded value parses back unchanged.
        txtServerPort.Text = m_ethernet["TCPS.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);

        checkBox_Server_EchoEnabled.Checked = String.Compare(((SerialCommandList)m_ethernet["TCPS.ECHO"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
        checkBox_Server_ResponseEnabled.Checked = String.Compare(((SerialCommandList)m_ethernet["TCPS.RESPONSE"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

        // These lists are selected by setting Text instead of SelectedIndex; on a ListBox that
        // selects the item whose text matches.
        LoadListControl(ServerTerminListBox, (SerialCommandList)m_ethernet["TCPS.LINETERM"]);  ServerTerminListBox.Text= m_ethernet["TCPS.LINETERM"].ToString(System.Globalization.CultureInfo.CurrentCulture) ;
        LoadListControl(ServerTriggerListBox, (SerialCommandList)m_ethernet["TCPS.TRIGGER"]);  ServerTriggerListBox.Text=m_ethernet["TCPS.TRIGGER"].ToString(System.Globalization.CultureInfo.CurrentCulture);

        txtServerHostName .Text=m_ethernet["TCPS.HOSTNAME"].ToString(System.Globalization.CultureInfo.CurrentCulture);

        txtClientRemoteServerIP.Text = m_ethernet["TCPC1.IPADDR"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        txtClientRemoteServerPort.Text = m_ethernet["TCPC1.PORT"].ToString(System.Globalization.CultureInfo.CurrentCulture);

        checkBox_Client_EchoEnabled.Checked = String.Compare(((SerialCommandList)m_ethernet["TCPC1.ECHO"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
        checkBox_Client_ResponseEnabled.Checked= String.Compare(((SerialCommandList)m_ethernet["TCPC1.RESPONSE"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;

        txtClientEndOfLineDelay.Text = m_ethernet["TCPC1.EOLDLY"].ToString(System.Globalization.CultureInfo.CurrentCulture);

        LoadListControl(ClientTerminListBox, (SerialCommandList)m_ethernet["TCPC1.LINETERM"]);  ClientTerminListBox.Text= m_ethernet["TCPC1.LINETERM"].ToString(System.Globalization.CultureInfo.CurrentCulture) ;
        txtClientTimeout.Text = m_ethernet["TCPC1.DISCTIME"].ToString(System.Globalization.CultureInfo.CurrentCulture);

        LoadListControl(ClientTriggerListBox, (SerialCommandList)m_ethernet["TCPC1.TRIGGER"]);  ClientTriggerListBox.Text =m_ethernet["TCPC1.TRIGGER"].ToString(System.Globalization.CultureInfo.CurrentCulture);

      }
      // Cleared so later user edits flow through the handlers to the data object.
      m_isLoading = false;
    }

    /// <summary>
    /// Clears before adding so repeated LoadData calls do not duplicate items; BeginUpdate and
    /// EndUpdate batch the redraw. Any ListControl other than a ListBox or ComboBox throws.
    /// </summary>
    private static void LoadListControl(ListControl listControl, SerialCommandList command)
    {
      if (listControl is ListBox)
      {
        var listBox = listControl as ListBox;
        listBox.BeginUpdate();
        listBox.Items.Clear();
        listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
        listBox.EndUpdate();
      }
      else if (listControl is ComboBox)
      {
        var comboBox = listControl as ComboBox;
        comboBox.BeginUpdate();
        comboBox.Items.Clear();
        comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
        comboBox.EndUpdate();
      }
      else
      {
        throw new ApplicationException("Control type must be a listbox or combobox");
      }
    }

    /// <summary>
    /// Stores the raw text as the value. Any exception from the setter is shown as "Invalid Value"
    /// beside the box, and a successful store clears the error.
    /// </summary>
    private void HandleStringTextChanged(TextBox box, string command)
    {
      if (!m_isLoading && m_ethernet != null && box != null)
      {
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
    }

    /// <summary>
    /// Parses with the current culture before storing, so "12a" or an empty box throws
    /// FormatException and "99999999999" throws OverflowException; both show "Invalid Value" and
    /// leave the stored value unchanged. Any range limit, such as the ports' 1025 - 65535 shown on
    /// the labels, is left to the value setter.
    /// </summary>
    private void HandleIntegerTextChanged(TextBox box, string command)
    {
      if (!m_isLoading && m_ethernet != null && box != null)
      {
        try
        {
          m_ethernet[command].Value = int.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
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
    /// Text that fails ValidateIPv4 is not stored, so the setting keeps its last valid address.
    /// That error is set without changing the icon alignment, unlike the exception path below.
    /// </summary>
    private void HandleIpAddressTextChanged(TextBox box, string command)
    {
      if (!m_isLoading && m_ethernet != null && box != null)
      {
        try
        {

          if (ValidateIPv4(box.Text))
          {
            m_ethernet[command].Value = box.Text;
            errorProvider1.SetError(box, string.Empty);
          }
          else
          {
            errorProvider1.SetError(box, "Value out of range");
          }
        }
        catch (Exception)
        {
          errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
          errorProvider1.SetError(box, "Invalid Value");
        }
      }
    }

    private bool ValidateIPv4(string address)
    {
      // 889.43.2.11 is invalid.
      const string Pattern =
          @"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";
      // An empty string does not match, so clearing an address box shows the range error rather
      // than storing an empty value.
      return System.Text.RegularExpressions.Regex.IsMatch(address, Pattern);
    }

    /// <summary>
    /// Maps the check state to "ON" or "OFF" and stores the parameter list's human-readable form of
    /// it, the reverse of the MachineValue comparison LoadData uses to set the box.
    /// </summary>
    private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
    {
      if (!m_isLoading && m_ethernet != null && box != null)
      {
        SerialCommandList command = (SerialCommandList)m_ethernet[parameter];
        command.Value = command.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
      }
    }

    /// <summary>
    /// Stores the displayed text of the chosen item, which LoadListControl filled from the
    /// command's HumanReadableArray.
    /// </summary>
    private void HandleListControlIndexChange(ListControl control, string command)
    {
      if (!m_isLoading && m_ethernet != null && control != null)
      {
        m_ethernet[command].Value = control.Text;
      }
    }

    /// <summary>
    /// Leaving a box replaces whatever was typed with the stored value and clears the error, so
    /// rejected input reverts to the last accepted value. Setting Text raises TextChanged again,
    /// which stores that same value once more.
    /// </summary>
    private void HandleValueLeave(TextBox box, string command)
    {
      if (!m_isLoading && m_ethernet != null && box != null)
      {
        box.Text = m_ethernet[command].ToString(System.Globalization.CultureInfo.CurrentCulture);
        errorProvider1.SetError(box, string.Empty);
      }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Each handler below passes its sender and a setting key to one shared helper; the key must
    /// match the one LoadData uses to fill the same control, or edits land in a different setting.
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

                // The same path serves every ON/OFF box; only the key differs.
                HandleCheckBoxChange_ON_OFF(sender as CheckBox, "WIRED.ENABLED");

    }


    private void checkBox_HTTPServerEnabled_CheckedChanged(object sender, EventArgs e)
    {
      HandleCheckBoxChange_ON_OFF(sender as CheckBox, "HTTPSRVR.ENABLED");
    }

    private void checkBox_DHCPEnabled_CheckedChanged(object sender, EventArgs e)
    {
      HandleCheckBoxChange_ON_OFF(sender as CheckBox, "WIRED.DHCP");
    }


    private void lb_ETH_TRANSPORT_SelectedIndexChanged(object sender, EventArgs e)
    {
      HandleListControlIndexChange(sender as ListControl, "WIRED.TRANSPORT");
    }

    private void ServerTerminListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      HandleListControlIndexChange(sender as ListControl, "TCPS.LINETERM");
    }

    private void ServerTriggerListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      HandleListControlIndexChange(sender as ListControl, "TCPS.TRIGGER");
    }

    /// <summary>
    /// Wired to txtServerPort in InitializeComponent despite the name; both handlers use the key
    /// TCPS.PORT.
    /// </summary>
    private void localPortTextBox_Leave(object sender, EventArgs e)
    {
      HandleValueLeave(sender as TextBox, "TCPS.PORT");
    }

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
    /// Wired to txtClientRemoteServerIP, so the client's remote address gets the same IPv4 check as
    /// the wired adapter fields.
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

    /// <summary>
    /// Wired to txtClientRemoteServerPort and parsed as an integer.
    /// </summary>
    private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
    {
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

    /// <summary>
    /// The disconnect time is also an integer; the 0 - 60 range on its label is not checked here.
    /// </summary>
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

    private void wifiwpanEndOfLineDelay_Leave(object sender, EventArgs e)
    {
      HandleValueLeave(sender as TextBox, "WIFIWPAN.EOLDLY");
    }

    private void wifiwpanEndOfLineDelay_TextChanged(object sender, EventArgs e)
    {
      HandleIntegerTextChanged(sender as TextBox, "WIFIWPAN.EOLDLY");
    }

    private void wifiwpanTerminatorListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      HandleListControlIndexChange(sender as ListControl, "WIFIWPAN.TERMIN");
    }

    private void wifiwpanTriggerListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      HandleListControlIndexChange(sender as ListControl, "WIFIWPAN.TRIGGER");
    }

    /// <summary>
    /// WIFIWPAN.ENABLED is a list, not a check box, so the stored value is the chosen item's text
    /// rather than an ON/OFF pair.
    /// </summary>
    private void wifiwpanEnabledList_SelectedIndexChanged(object sender, EventArgs e)
    {
      HandleListControlIndexChange(sender as ListControl, "WIFIWPAN.ENABLED");
    }


    private void wifiwpanEchoEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      HandleCheckBoxChange_ON_OFF(sender as CheckBox, "WIFIWPAN.ECHO");
    }

    private void wifiwpanResponseCheckbox_CheckedChanged(object sender, EventArgs e)
    {
      HandleCheckBoxChange_ON_OFF(sender as CheckBox, "WIFIWPAN.RESPONSE");
    }


    #endregion

    #region Windows Form Designer generated code
        /// <summary>
        /// Owns errorProvider1, which is created with this container; disposing the container
        /// disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Components are released only on an explicit Dispose, not from a finalizer.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

      internal EVTADOR.Revolution.Library.TileLabel lblTitle;
      /// <summary>
      /// Not added to any container by the designer; SetView creates, removes and disposes it.
      /// </summary>
      private RichTextBox m_rtfTextView;
      /// <summary>
      /// Shared by every text box; each handler clears or sets the message for its own box only.
      /// </summary>
      private ErrorProvider errorProvider1;
      private Panel panel2;
      private TabControl tabSections;
      private TabPage tpGeneral;
      /// <summary>
      /// Read-only display of WIRED.MACID; it has no handler.
      /// </summary>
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
      /// <summary>
      /// Holds the Wi-Fi/WPAN controls; LoadData and the wifiwpan handlers read and write them
      /// under the WIFIWPAN, WIFI and WPAN keys.
      /// </summary>
      private TabPage tabPage2;
      #region Members
      private System.Windows.Forms.ListBox wifiwpanTriggerListBox;
      private System.Windows.Forms.Label label26;
      private System.Windows.Forms.ListBox wifiwpanTerminatorListBox;
      private System.Windows.Forms.Label label22;
      private System.Windows.Forms.CheckBox wifiwpanResponseCheckbox;
      private System.Windows.Forms.TextBox wifiwpanEndOfLineDelay;
      private System.Windows.Forms.TextBox wifiMacID;
      private System.Windows.Forms.TextBox WPANMacID;
      private System.Windows.Forms.Label label20;
      private System.Windows.Forms.Label label17;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.CheckBox wifiwpanEchoEnabledCheckBox;
      private System.Windows.Forms.ListBox wifiwpanEnabledList;
      private System.Windows.Forms.Label label27;
      private System.Windows.Forms.CheckBox checkBox_WiredEthernetEnabled;
      private System.Windows.Forms.CheckBox checkBox_DHCPEnabled;
      private System.Windows.Forms.CheckBox checkBox_HTTPServerEnabled;
      private System.Windows.Forms.CheckBox checkBox_Server_ResponseEnabled;
      private System.Windows.Forms.CheckBox checkBox_Server_EchoEnabled;
      private System.Windows.Forms.CheckBox checkBox_Client_ResponseEnabled;
      private System.Windows.Forms.CheckBox checkBox_Client_EchoEnabled;
      private System.Windows.Forms.ListBox ServerTriggerListBox;
      private System.Windows.Forms.ListBox ClientTriggerListBox;
      private System.Windows.Forms.ListBox ServerTerminListBox;
      private System.Windows.Forms.ListBox ClientTerminListBox;




      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ListBox lb_ETH_TRANSPORT;
      private System.Windows.Forms.Label label5;
      #endregion

      /// <summary>
      /// Builds the control tree and connects each control's CheckedChanged, SelectedIndexChanged,
      /// TextChanged and Leave events to the handlers above. These connections exist before
      /// LoadData first runs, which is why LoadData raises m_isLoading while it fills the controls.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTcpControl));
          this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
          this.panel2 = new System.Windows.Forms.Panel();
          this.tabSections = new System.Windows.Forms.TabControl();
          this.tpGeneral = new System.Windows.Forms.TabPage();
          this.checkBox_DHCPEnabled = new System.Windows.Forms.CheckBox();
          this.checkBox_HTTPServerEnabled = new System.Windows.Forms.CheckBox();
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
          this.tabPage2 = new System.Windows.Forms.TabPage();
          this.label1 = new System.Windows.Forms.Label();
          this.wifiwpanEnabledList = new System.Windows.Forms.ListBox();
          this.label27 = new System.Windows.Forms.Label();
          this.wifiwpanTriggerListBox = new System.Windows.Forms.ListBox();
          this.label26 = new System.Windows.Forms.Label();
          this.wifiwpanTerminatorListBox = new System.Windows.Forms.ListBox();
          this.label22 = new System.Windows.Forms.Label();
          this.wifiwpanResponseCheckbox = new System.Windows.Forms.CheckBox();
          this.wifiwpanEndOfLineDelay = new System.Windows.Forms.TextBox();
          this.wifiMacID = new System.Windows.Forms.TextBox();
          this.WPANMacID = new System.Windows.Forms.TextBox();
          this.label20 = new System.Windows.Forms.Label();
          this.label17 = new System.Windows.Forms.Label();
          this.label15 = new System.Windows.Forms.Label();
          this.wifiwpanEchoEnabledCheckBox = new System.Windows.Forms.CheckBox();
          this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
          this.lb_ETH_TRANSPORT = new System.Windows.Forms.ListBox();
          this.label5 = new System.Windows.Forms.Label();
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
          this.panel2.SuspendLayout();
          this.tabSections.SuspendLayout();
          this.tpGeneral.SuspendLayout();
          this.tpServer.SuspendLayout();
          this.tpClient.SuspendLayout();
          this.tabPage2.SuspendLayout();
          this.SuspendLayout();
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
          this.tabSections.Controls.Add(this.tabPage2);
          this.tabSections.Location = new System.Drawing.Point(4, 4);
          this.tabSections.Name = "tabSections";
          this.tabSections.SelectedIndex = 0;
          this.tabSections.Size = new System.Drawing.Size(484, 420);
          this.tabSections.TabIndex = 0;
          // 
          // tpGeneral
          // 
          this.tpGeneral.Controls.Add(this.lb_ETH_TRANSPORT);
          this.tpGeneral.Controls.Add(this.label5);
          this.tpGeneral.Controls.Add(this.checkBox_DHCPEnabled);
          this.tpGeneral.Controls.Add(this.checkBox_HTTPServerEnabled);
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
          this.tpGeneral.Text = "  Wired Adapter  ";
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
          // checkBox_HTTPServerEnabled
          // 
          this.checkBox_HTTPServerEnabled.BackColor = System.Drawing.Color.Transparent;
          this.checkBox_HTTPServerEnabled.Location = new System.Drawing.Point(270, 89);
          this.checkBox_HTTPServerEnabled.Name = "checkBox_HTTPServerEnabled";
          this.checkBox_HTTPServerEnabled.Size = new System.Drawing.Size(184, 22);
          this.checkBox_HTTPServerEnabled.TabIndex = 55;
          this.checkBox_HTTPServerEnabled.Text = "HTTP Server Enabled";
          this.checkBox_HTTPServerEnabled.UseVisualStyleBackColor = false;
          this.checkBox_HTTPServerEnabled.CheckedChanged += new System.EventHandler(this.checkBox_HTTPServerEnabled_CheckedChanged);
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
          this.tpServer.Text = "  TCP Command Server  ";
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
          this.ServerTriggerListBox.Size = new System.Drawing.Size(176, 69);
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
          this.txtServerHostName.Location = new System.Drawing.Point(32, 133);
          this.txtServerHostName.Name = "txtServerHostName";
          this.txtServerHostName.Size = new System.Drawing.Size(176, 20);
          this.txtServerHostName.TabIndex = 45;
          this.txtServerHostName.TextChanged += new System.EventHandler(this.txtServerHostName_TextChanged);
          this.txtServerHostName.Leave += new System.EventHandler(this.txtServerHostName_Leave);
          // 
          // txtServerPort
          // 
          this.txtServerPort.Location = new System.Drawing.Point(32, 180);
          this.txtServerPort.Name = "txtServerPort";
          this.txtServerPort.Size = new System.Drawing.Size(176, 20);
          this.txtServerPort.TabIndex = 39;
          this.txtServerPort.TextChanged += new System.EventHandler(this.localPortTextBox_TextChanged);
          this.txtServerPort.Leave += new System.EventHandler(this.localPortTextBox_Leave);
          // 
          // label4
          // 
          this.label4.BackColor = System.Drawing.Color.Transparent;
          this.label4.Location = new System.Drawing.Point(29, 116);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(176, 16);
          this.label4.TabIndex = 44;
          this.label4.Text = "Server Hostname";
          // 
          // label7
          // 
          this.label7.BackColor = System.Drawing.Color.Transparent;
          this.label7.Location = new System.Drawing.Point(29, 163);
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
          this.tpClient.Text = "  TCP Client  ";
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
          this.ClientTriggerListBox.Size = new System.Drawing.Size(176, 69);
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
          this.txtClientEndOfLineDelay.Location = new System.Drawing.Point(32, 228);
          this.txtClientEndOfLineDelay.Name = "txtClientEndOfLineDelay";
          this.txtClientEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
          this.txtClientEndOfLineDelay.TabIndex = 35;
          this.txtClientEndOfLineDelay.TextChanged += new System.EventHandler(this.txtClientEndOfLineDelay_TextChanged);
          this.txtClientEndOfLineDelay.Leave += new System.EventHandler(this.txtClientEndOfLineDelay_Leave);
          // 
          // txtClientRemoteServerPort
          // 
          this.txtClientRemoteServerPort.Location = new System.Drawing.Point(32, 183);
          this.txtClientRemoteServerPort.Name = "txtClientRemoteServerPort";
          this.txtClientRemoteServerPort.Size = new System.Drawing.Size(176, 20);
          this.txtClientRemoteServerPort.TabIndex = 29;
          this.txtClientRemoteServerPort.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
          this.txtClientRemoteServerPort.Leave += new System.EventHandler(this.remoteServerPortTextBox_Leave);
          // 
          // txtClientRemoteServerIP
          // 
          this.txtClientRemoteServerIP.Location = new System.Drawing.Point(32, 136);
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
          this.label18.Location = new System.Drawing.Point(29, 211);
          this.label18.Name = "label18";
          this.label18.Size = new System.Drawing.Size(212, 16);
          this.label18.TabIndex = 34;
          this.label18.Text = "End Of Line Delay  (0-255 in .1 sec interv)";
          // 
          // label9
          // 
          this.label9.BackColor = System.Drawing.Color.Transparent;
          this.label9.Location = new System.Drawing.Point(29, 166);
          this.label9.Name = "label9";
          this.label9.Size = new System.Drawing.Size(212, 16);
          this.label9.TabIndex = 28;
          this.label9.Text = "Remote Server Port  (1025 - 65535)";
          // 
          // label8
          // 
          this.label8.BackColor = System.Drawing.Color.Transparent;
          this.label8.Location = new System.Drawing.Point(29, 119);
          this.label8.Name = "label8";
          this.label8.Size = new System.Drawing.Size(176, 16);
          this.label8.TabIndex = 26;
          this.label8.Text = "Remote Server IP Address";
          // 
          // tabPage2
          // 
          this.tabPage2.Controls.Add(this.label1);
          this.tabPage2.Controls.Add(this.wifiwpanEnabledList);
          this.tabPage2.Controls.Add(this.label27);
          this.tabPage2.Controls.Add(this.wifiwpanTriggerListBox);
          this.tabPage2.Controls.Add(this.label26);
          this.tabPage2.Controls.Add(this.wifiwpanTerminatorListBox);
          this.tabPage2.Controls.Add(this.label22);
          this.tabPage2.Controls.Add(this.wifiwpanResponseCheckbox);
          this.tabPage2.Controls.Add(this.wifiwpanEndOfLineDelay);
          this.tabPage2.Controls.Add(this.wifiMacID);
          this.tabPage2.Controls.Add(this.WPANMacID);
          this.tabPage2.Controls.Add(this.label20);
          this.tabPage2.Controls.Add(this.label17);
          this.tabPage2.Controls.Add(this.label15);
          this.tabPage2.Controls.Add(this.wifiwpanEchoEnabledCheckBox);
          this.tabPage2.Location = new System.Drawing.Point(4, 22);
          this.tabPage2.Name = "tabPage2";
          this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
          this.tabPage2.Size = new System.Drawing.Size(476, 394);
          this.tabPage2.TabIndex = 9;
          this.tabPage2.Text = "  Wi-Fi / WPAN  ";
          this.tabPage2.UseVisualStyleBackColor = true;
          // 
          // label1
          // 
          this.label1.BackColor = System.Drawing.Color.Transparent;
          this.label1.Location = new System.Drawing.Point(29, 360);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(311, 16);
          this.label1.TabIndex = 67;
          this.label1.Text = "WPAN:  Wireless Personal Area Network";
          // 
          // wifiwpanEnabledList
          // 
          this.wifiwpanEnabledList.Location = new System.Drawing.Point(32, 35);
          this.wifiwpanEnabledList.Name = "wifiwpanEnabledList";
          this.wifiwpanEnabledList.Size = new System.Drawing.Size(176, 56);
          this.wifiwpanEnabledList.TabIndex = 66;
          this.wifiwpanEnabledList.SelectedIndexChanged += new System.EventHandler(this.wifiwpanEnabledList_SelectedIndexChanged);
          // 
          // label27
          // 
          this.label27.BackColor = System.Drawing.Color.Transparent;
          this.label27.Location = new System.Drawing.Point(31, 18);
          this.label27.Name = "label27";
          this.label27.Size = new System.Drawing.Size(176, 16);
          this.label27.TabIndex = 65;
          this.label27.Text = "Wi-Fi / WPAN Enabled";
          // 
          // wifiwpanTriggerListBox
          // 
          this.wifiwpanTriggerListBox.Location = new System.Drawing.Point(32, 122);
          this.wifiwpanTriggerListBox.Name = "wifiwpanTriggerListBox";
          this.wifiwpanTriggerListBox.Size = new System.Drawing.Size(176, 69);
          this.wifiwpanTriggerListBox.TabIndex = 64;
          this.wifiwpanTriggerListBox.SelectedIndexChanged += new System.EventHandler(this.wifiwpanTriggerListBox_SelectedIndexChanged);
          // 
          // label26
          // 
          this.label26.BackColor = System.Drawing.Color.Transparent;
          this.label26.Location = new System.Drawing.Point(32, 105);
          this.label26.Name = "label26";
          this.label26.Size = new System.Drawing.Size(176, 16);
          this.label26.TabIndex = 63;
          this.label26.Text = "Trigger";
          // 
          // wifiwpanTerminatorListBox
          // 
          this.wifiwpanTerminatorListBox.Location = new System.Drawing.Point(267, 197);
          this.wifiwpanTerminatorListBox.Name = "wifiwpanTerminatorListBox";
          this.wifiwpanTerminatorListBox.Size = new System.Drawing.Size(176, 30);
          this.wifiwpanTerminatorListBox.TabIndex = 62;
          this.wifiwpanTerminatorListBox.SelectedIndexChanged += new System.EventHandler(this.wifiwpanTerminatorListBox_SelectedIndexChanged);
          // 
          // label22
          // 
          this.label22.BackColor = System.Drawing.Color.Transparent;
          this.label22.Location = new System.Drawing.Point(267, 180);
          this.label22.Name = "label22";
          this.label22.Size = new System.Drawing.Size(176, 16);
          this.label22.TabIndex = 61;
          this.label22.Text = "Outgoing Line Termination";
          // 
          // wifiwpanResponseCheckbox
          // 
          this.wifiwpanResponseCheckbox.BackColor = System.Drawing.Color.Transparent;
          this.wifiwpanResponseCheckbox.Location = new System.Drawing.Point(267, 146);
          this.wifiwpanResponseCheckbox.Name = "wifiwpanResponseCheckbox";
          this.wifiwpanResponseCheckbox.Size = new System.Drawing.Size(184, 22);
          this.wifiwpanResponseCheckbox.TabIndex = 60;
          this.wifiwpanResponseCheckbox.Text = "Response Enabled";
          this.wifiwpanResponseCheckbox.UseVisualStyleBackColor = false;
          this.wifiwpanResponseCheckbox.CheckedChanged += new System.EventHandler(this.wifiwpanResponseCheckbox_CheckedChanged);
          // 
          // wifiwpanEndOfLineDelay
          // 
          this.wifiwpanEndOfLineDelay.Location = new System.Drawing.Point(32, 221);
          this.wifiwpanEndOfLineDelay.Name = "wifiwpanEndOfLineDelay";
          this.wifiwpanEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
          this.wifiwpanEndOfLineDelay.TabIndex = 59;
          this.wifiwpanEndOfLineDelay.TextChanged += new System.EventHandler(this.wifiwpanEndOfLineDelay_TextChanged);
          this.wifiwpanEndOfLineDelay.Leave += new System.EventHandler(this.wifiwpanEndOfLineDelay_Leave);
          // 
          // wifiMacID
          // 
          this.wifiMacID.Location = new System.Drawing.Point(267, 35);
          this.wifiMacID.Name = "wifiMacID";
          this.wifiMacID.ReadOnly = true;
          this.wifiMacID.Size = new System.Drawing.Size(176, 20);
          this.wifiMacID.TabIndex = 57;
          // 
          // WPANMacID
          // 
          this.WPANMacID.Location = new System.Drawing.Point(267, 77);
          this.WPANMacID.Name = "WPANMacID";
          this.WPANMacID.ReadOnly = true;
          this.WPANMacID.Size = new System.Drawing.Size(176, 20);
          this.WPANMacID.TabIndex = 54;
          // 
          // label20
          // 
          this.label20.BackColor = System.Drawing.Color.Transparent;
          this.label20.Location = new System.Drawing.Point(32, 204);
          this.label20.Name = "label20";
          this.label20.Size = new System.Drawing.Size(176, 16);
          this.label20.TabIndex = 58;
          this.label20.Text = "End of Line Delay";
          // 
          // label17
          // 
          this.label17.BackColor = System.Drawing.Color.Transparent;
          this.label17.Location = new System.Drawing.Point(267, 18);
          this.label17.Name = "label17";
          this.label17.Size = new System.Drawing.Size(176, 16);
          this.label17.TabIndex = 56;
          this.label17.Text = "Wi-Fi  MAC ID";
          // 
          // label15
          // 
          this.label15.BackColor = System.Drawing.Color.Transparent;
          this.label15.Location = new System.Drawing.Point(267, 60);
          this.label15.Name = "label15";
          this.label15.Size = new System.Drawing.Size(176, 16);
          this.label15.TabIndex = 55;
          this.label15.Text = "WPAN  MAC ID";
          // 
          // wifiwpanEchoEnabledCheckBox
          // 
          this.wifiwpanEchoEnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
          this.wifiwpanEchoEnabledCheckBox.Location = new System.Drawing.Point(267, 116);
          this.wifiwpanEchoEnabledCheckBox.Name = "wifiwpanEchoEnabledCheckBox";
          this.wifiwpanEchoEnabledCheckBox.Size = new System.Drawing.Size(184, 22);
          this.wifiwpanEchoEnabledCheckBox.TabIndex = 53;
          this.wifiwpanEchoEnabledCheckBox.Text = "Echo Enabled";
          this.wifiwpanEchoEnabledCheckBox.UseVisualStyleBackColor = false;
          this.wifiwpanEchoEnabledCheckBox.CheckedChanged += new System.EventHandler(this.wifiwpanEchoEnabledCheckBox_CheckedChanged);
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
          // lb_ETH_TRANSPORT
          // 
          this.lb_ETH_TRANSPORT.Location = new System.Drawing.Point(32, 231);
          this.lb_ETH_TRANSPORT.Name = "lb_ETH_TRANSPORT";
          this.lb_ETH_TRANSPORT.Size = new System.Drawing.Size(176, 30);
          this.lb_ETH_TRANSPORT.TabIndex = 70;
          this.lb_ETH_TRANSPORT.SelectedIndexChanged += new System.EventHandler(this.lb_ETH_TRANSPORT_SelectedIndexChanged);
          // 
          // label5
          // 
          this.label5.BackColor = System.Drawing.Color.Transparent;
          this.label5.Location = new System.Drawing.Point(29, 213);
          this.label5.Name = "label5";
          this.label5.Size = new System.Drawing.Size(179, 16);
          this.label5.TabIndex = 69;
          this.label5.Text = "Transport  ( V1.15+  Only )";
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
          this.tabPage2.ResumeLayout(false);
          this.tabPage2.PerformLayout();
          this.ResumeLayout(false);
      }

        #endregion
    }
}
