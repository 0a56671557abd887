/*
 * Edits an indicator's Ethernet TCP settings (general addressing, a local listening server and a
 * remote client) through a tabbed control whose fields are bound by command name to the
 * indicator's EthernetTCP data object. LoadData copies every stored value into the controls under
 * the _isLoading flag, and the change handlers write edits straight back into the data object,
 * marking rejected input with the error provider. Leave handlers then overwrite a text box with
 * the last accepted value. Sync, defaults, print and view calls delegate to the data object and
 * reload the controls afterwards, so the screen keeps matching the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev880.v302.Network
{
  public partial class EthernetTCPControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
  {
    #region | Private Vars |
    /// <summary>
    /// Settings store taken from the indicator; indexed by command name such as "ETH.IPADDRESS",
    /// where each entry's Value is assigned on edit and its ToString is shown in the controls.
    /// </summary>
    private readonly EthernetTCPData _ethernet;
    private readonly Indicator _indicator;
    /// <summary>
    /// True only while LoadData runs; setting Text there raises the same TextChanged and
    /// SelectedIndexChanged events a user edit does, and this flag stops them writing back or
    /// flagging errors.
    /// </summary>
    private bool _isLoading;
    readonly AppSettings _settings;
    /// <summary>
    /// Read-only text view; it exists only while a view other than ControllerGraphics is shown and
    /// is null otherwise.
    /// </summary>
    private RichTextBox m_rtfTextView;
    #endregion

    #region | Constructor/Destructor |
    public EthernetTCPControl(Indicator indicator)
    {
      // The indicator must be given, because its EthernetTCP object becomes the backing store for
      // every field.
      if (indicator == null)
        throw new ArgumentNullException("indicator", "indicator is null.");

      // Controls must exist before LoadData and SettingsChanged touch them, so InitializeComponent
      // runs first.
      InitializeComponent();

      _indicator = indicator;
      _ethernet = _indicator.EthernetTCP;
      _settings = AppSettings.Create(); 
      _settings.SettingsChanged += SettingsChanged;
      // Called once by hand so the title gets the current tile image without waiting for the first
      // settings change.
      SettingsChanged(null, EventArgs.Empty);
      LoadData();
    }

    #endregion

    #region | Event Handlers |
    private void defaultGatewayTextBox_Leave(object sender, EventArgs e)
    {
      // Replaces whatever is typed with the last accepted value, so an entry that failed to parse
      // does not stay on screen after focus leaves.
      if (_ethernet != null)
        defaultGatewayTextBox.Text = _ethernet["ETH.DEFAULTGATEWAY"].ToString();
    }
    private void defaultGatewayTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIpAddressTextChanged(sender as TextBox, "ETH.DEFAULTGATEWAY");
    }
    private void dhcpList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_isLoading)
        return;
      // Stores the selected item's display text, the same human-readable strings LoadData put into
      // the list.
      _ethernet["ETH.DHCP"].Value = dhcpList.Text;
    }
    private bool DownloadScreenErrHandler(string Command)
    {
      return false;
    }
    private void echoList_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Parses the box text as an int in the current culture and stores it under the command; "80"
    /// stores 80, while "8o" or an empty box throws, keeps the old stored value and shows "Invalid
    /// Value". A throw from the Value setter lands in the same catch.
    /// </summary>
    private void HandleIntegerTextChanged(TextBox box, string command)
    {
      if (_isLoading)
        return;

      if (_ethernet == null)
        return;

      if (box != null)
      {
        try
        {
          _ethernet[command].Value = int.Parse(box.Text
            ,CultureInfo.CurrentCulture);
          // A successful parse clears any earlier error icon on this box.
          errorProvider1.SetError(box, string.Empty);
        }
        catch (Exception)
        {
          // The icon is placed left of the box.
          errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
          errorProvider1.SetError(box, "Invalid Value");
        }
      }
    }
    /// <summary>
    /// Parses the text with IPAddress.Parse and stores the parsed address's string form rather than
    /// the raw text; an empty or malformed entry throws, leaves the stored value alone and shows
    /// "Invalid Format" until the text parses.
    /// </summary>
    private void HandleIpAddressTextChanged(TextBox box, string command)
    {
      if (_isLoading)
        return;

      if (_ethernet == null)
        return;

      if (box != null)
      {
        try
        {
          IPAddress ip = IPAddress.Parse(box.Text);
          _ethernet[command].Value = ip.ToString();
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
    /// Printing is handled entirely by the data object's own IChildPrint implementation.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      return ((IChildPrint)_ethernet).GetPrintData(pc);
    }
    /// <summary>
    /// Reads the settings from the indicator, then reloads the controls whatever the outcome, and
    /// returns the read's success flag; with no data object it returns false.
    /// </summary>
    bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
    {
      if (_ethernet != null)
      {
        var success = _ethernet.GetFromIndicator(indicatorComm, true);
        LoadData();
        return success;
      }
      return false;
    }
    bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
    {
      // Short-circuits to false when there is no data object; otherwise the data object sends the
      // values with DownloadScreenErrHandler as its error callback.
      return (_ethernet != null) && _ethernet.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
    }
    /// <summary>
    /// Layout is suspended so swapping between the tab pages and the text view is applied in one
    /// pass by ResumeLayout(true).
    /// </summary>
    void IChildView.SetView(ChildViewType newView)
    {
      SuspendLayout();
      // Going back to the graphical view removes and disposes the text view, so the next text view
      // is built fresh from the current data.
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
        tabSections.Visible = false;
        m_rtfTextView = new RichTextBox();
        m_rtfTextView.Dock = DockStyle.Fill;
        m_rtfTextView.BorderStyle = BorderStyle.None;
        panel2.Controls.Add(m_rtfTextView);
        StringBuilder output = new StringBuilder();
        // With no data object the view is shown empty.
        if (_ethernet != null)
          output.Append(_ethernet.GetTextViewData());
        m_rtfTextView.Text = output.ToString();
        m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
        m_rtfTextView.Visible = true;
      }
      ResumeLayout(true);
    }
    /// <summary>
    /// Clipboard commands act only when the focused control is a text box; Copy and Cut also need a
    /// non-empty selection.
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
    bool IClipboard.CanCopy
    {
      get { return (ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0); }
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
    bool IClipboard.CanCut
    {
      get { return (ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0); }
    }
    void IClipboard.Paste()
    {
      if ((ActiveControl is TextBoxBase) && Clipboard.ContainsText())
        ((TextBoxBase)ActiveControl).Paste();
    }
    bool IClipboard.CanPaste
    {
      // Depends only on the clipboard holding text, while Paste also requires a focused text box,
      // so Paste can be enabled yet do nothing.
      get { return Clipboard.ContainsText(); }
    }
    void IClipboard.Undo()
    {
      if (ActiveControl is TextBoxBase)
      {
        TextBoxBase tb = (TextBoxBase)ActiveControl;
        if (tb.CanUndo)
          tb.Undo();
      }
    }
    bool IClipboard.CanUndo
    {
      get { return (ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).CanUndo; }
    }
    private void ipAddressTextBox_Leave(object sender, EventArgs e)
    {
      if (_ethernet != null)
        ipAddressTextBox.Text = _ethernet["ETH.IPADDRESS"].ToString();
    }
    private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIpAddressTextChanged(sender as TextBox, "ETH.IPADDRESS");
    }
    /// <summary>
    /// Defaults are restored in the data object first, then the controls are refreshed from it.
    /// </summary>
    void IReloadDefaults.ReloadDefaults()
    {
      ((IReloadDefaults)_ethernet).ReloadDefaults();
      LoadData();
    }
    /// <summary>
    /// Fills every control from the data object; the two list controls are refilled from their
    /// command's parameter list before the stored value is selected, and FindStringExact returns -1
    /// when the value is not in the list, which leaves nothing selected.
    /// </summary>
    private void LoadData()
    {
      _isLoading = true;
      if (_ethernet != null)
      {
        LoadListControl(dhcpList, (Base.SerialCommandList)_ethernet["ETH.DHCP"]);
        dhcpList.SelectedIndex = dhcpList.FindStringExact(_ethernet["ETH.DHCP"].ToString());

        LoadListControl(cbServerEcho, (Base.SerialCommandList)_ethernet["ETH.SERVER.ECHO"]);
        cbServerEcho.SelectedIndex = cbServerEcho.FindStringExact(_ethernet["ETH.SERVER.ECHO"].ToString());
        ipAddressTextBox.Text = _ethernet["ETH.IPADDRESS"].ToString();
        netmaskTextBox.Text = _ethernet["ETH.NETMASK"].ToString();
        defaultGatewayTextBox.Text = _ethernet["ETH.DEFAULTGATEWAY"].ToString();
        primaryDnsTextBox.Text = _ethernet["ETH.DNSPRIMARY"].ToString();
        secondaryDnsTextBox.Text = _ethernet["ETH.DNSSECONDARY"].ToString();
        txtServerPort.Text = _ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);
        txtClientRemoteServerIP.Text = _ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
        txtClientRemoteServerPort.Text = _ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);

        txtServerPort.Text = _ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);
        // The remaining combo boxes keep the fixed items from the designer and are set through
        // Text rather than rebuilt.
        cbServerResponse.Text = _ethernet["ETH.SERVER.RESPONSE"].ToString(CultureInfo.CurrentCulture);
        cbServerTermin.Text = _ethernet["ETH.SERVER.TERMIN"].ToString(CultureInfo.CurrentCulture);
        txtServerTimeout.Text = _ethernet["ETH.SERVER.TIMEOUT"].ToString(CultureInfo.CurrentCulture);
        txtServerEndOfLineDelay.Text = _ethernet["ETH.SERVER.EOLDLY"].ToString(CultureInfo.CurrentCulture);
        cbServerTrigger.Text = _ethernet["ETH.SERVER.TRIGGER"].ToString(CultureInfo.CurrentCulture);
         
        txtClientRemoteServerIP.Text = _ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString(CultureInfo.CurrentCulture);
        txtClientRemoteServerPort.Text = _ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
        cbClientEcho.Text = _ethernet["ETH.CLIENT.ECHO"].ToString(CultureInfo.CurrentCulture);
        cbClientResponse.Text = _ethernet["ETH.CLIENT.RESPONSE"].ToString(CultureInfo.CurrentCulture);
        txtClientEndOfLineDelay.Text = _ethernet["ETH.CLIENT.EOLDLY"].ToString(CultureInfo.CurrentCulture);
        cbClientTermin.Text = _ethernet["ETH.CLIENT.TERMIN"].ToString(CultureInfo.CurrentCulture);
        txtClientTimeout.Text = _ethernet["ETH.CLIENT.TIMEOUT"].ToString(CultureInfo.CurrentCulture);
        cbClientTrigger.Text = _ethernet["ETH.CLIENT.TRIGGER"].ToString(CultureInfo.CurrentCulture);
      }
      // The flag is cleared only after every field is set, so the user-edit handlers stay quiet
      // for the whole load.
      _isLoading = false;
    }
    /// <summary>
    /// Items is not on ListControl, so the method casts to ListBox or ComboBox to replace the items
    /// with the command's human-readable values; BeginUpdate and EndUpdate batch the redraw, and
    /// any other control type throws ApplicationException.
    /// </summary>
    private static void LoadListControl(ListControl listControl, Base.SerialCommandList command)
    {
      var box = listControl as ListBox;
      if (box != null)
      {
        box.BeginUpdate();
        box.Items.Clear();
        box.Items.AddRange(command.ParameterList.HumanReadableArray);
        box.EndUpdate();
      }
      else
      {
        var control = listControl as ComboBox;
        if (control != null)
        {
          control.BeginUpdate();
          control.Items.Clear();
          control.Items.AddRange(command.ParameterList.HumanReadableArray);
          control.EndUpdate();
        }
        else
        {
          throw new ApplicationException("Control type must be a listbox or combobox");
        }
      }
    }
    private void localHostnameTextBox_Leave(object sender, EventArgs e)
    {
    }
    private void localHostnameTextBox_TextChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Restores the listening port from the stored value when focus leaves, undoing an entry that
    /// failed to parse.
    /// </summary>
    private void localPortTextBox_Leave(object sender, EventArgs e)
    {
      if (_ethernet != null)
        txtServerPort.Text = _ethernet["ETH.SERVER.PORT"].ToString(CultureInfo.CurrentCulture);
    }
    private void localPortTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIntegerTextChanged(sender as TextBox, "ETH.SERVER.PORT");
    }
    private void netmaskTextBox_Leave(object sender, EventArgs e)
    {
      if (_ethernet != null)
        netmaskTextBox.Text = _ethernet["ETH.NETMASK"].ToString();
    }
    private void netmaskTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIpAddressTextChanged(sender as TextBox, "ETH.NETMASK");
    }
    private void primaryDnsTextBox_Leave(object sender, EventArgs e)
    {
      if (_ethernet != null)
        primaryDnsTextBox.Text = _ethernet["ETH.DNSPRIMARY"].ToString();
    }
    private void primaryDnsTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSPRIMARY");
    }
    private void remoteServerAddressTextBox_Leave(object sender, EventArgs e)
    {
      if (_ethernet != null)
        txtClientRemoteServerIP.Text = _ethernet["ETH.CLIENT.REMOTESERVERIP"].ToString();
    }
    private void remoteServerAddressTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIpAddressTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERIP");
    }
    private void remoteServerPortTextBox_Leave(object sender, EventArgs e)
    {
      if (_ethernet != null)
        txtClientRemoteServerPort.Text = _ethernet["ETH.CLIENT.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
    }
    private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIntegerTextChanged(sender as TextBox, "ETH.CLIENT.REMOTESERVERPORT");
    }
    private void secondaryDnsTextBox_Leave(object sender, EventArgs e)
    {
      if (_ethernet != null)
        secondaryDnsTextBox.Text = _ethernet["ETH.DNSSECONDARY"].ToString();
    }
    private void secondaryDnsTextBox_TextChanged(object sender, EventArgs e)
    {
      HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSSECONDARY");
    }
    /// <summary>
    /// Copies the current tile background and tile index from the application settings into the
    /// title label; runs on every settings change and once from the constructor.
    /// </summary>
    private void SettingsChanged(object sender, EventArgs e)
    {
      this.lblTitle.TileImage = _settings.TileBackgrounds;
      this.lblTitle.TileImageIndex = _settings.TileImageIndex;
    }
 
    /// <summary>
    /// This overload takes LayoutEventArgs and is the one the designer attaches to the hostname
    /// box's Layout event.
    /// </summary>
    private void localHostnameTextBox_Leave(object sender, LayoutEventArgs e)
    {
    
    }

    private void txtServerTimeout_TextChanged(object sender, EventArgs e)
    {
      HandleIntegerTextChanged(sender as TextBox, "ETH.SERVER.TIMEOUT");
    }

    /// <summary>
    /// The raw text is handed to the entry as a string, and any exception from that assignment
    /// shows the 0-255 message until a later edit is accepted.
    /// </summary>
    private void txtServerEndOfLineDelay_TextChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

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

    private void txtClientTimeout_TextChanged(object sender, EventArgs e)
    {
      HandleIntegerTextChanged(sender as TextBox, "ETH.CLIENT.TIMEOUT");
    }

    private void txtClientEndOfLineDelay_TextChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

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

    private void cbServerTermin_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      // Combo handlers store the chosen item's display text, such as "CR/LF" or "CR", as the
      // value.
      _ethernet["ETH.SERVER.TERMIN"].Value = cbServerTermin.Text;
    }

    private void cbClientTermin_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      // The error icon goes on the sender, which here is cbClientTermin itself.
      var control = (ComboBox)sender;
      try
      {
        _ethernet["ETH.CLIENT.TERMIN"].Value = cbClientTermin.Text;        
      }
      catch (Exception)
      {
        errorProvider1.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
        errorProvider1.SetError(control, "Invalid Value");
      }
    }

    private void cbClientTrigger_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      // Stores "Command", "Legal Stream" or "Industrial Stream" as shown in the list.
      _ethernet["ETH.CLIENT.TRIGGER"].Value = cbClientTrigger.Text;  
    }

    private void cbServerTrigger_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      _ethernet["ETH.SERVER.TRIGGER"].Value = cbServerTrigger.Text;        
    }

    private void cbServerResponse_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      _ethernet["ETH.SERVER.RESPONSE"].Value = cbServerResponse.Text;        
    }

    private void cbClientResponse_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      _ethernet["ETH.CLIENT.RESPONSE"].Value = cbClientResponse.Text;        
    }

    private void cbServerEcho_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      // The echo and response lists offer only "On" and "Off", so one of those two strings is
      // stored.
      _ethernet["ETH.SERVER.ECHO"].Value = cbServerEcho.Text;        
    }

    private void cbClientEcho_SelectedIndexChanged(object sender, EventArgs e)
    {
      //Don't do anything if we're in loading mode.
      if (_isLoading)
        return;

      _ethernet["ETH.CLIENT.ECHO"].Value = cbClientEcho.Text;      
    }
    #endregion

   
  }
}
