// From 092_EVTADORRevolutionrev1280v310cyle/src/Fieldbus/FieldbusControl.cs (the cyleDex3 screen for the same FIELDBUS settings), namespace renamed, its settings named without the cyleDex3 "IQ3." prefix, built on the fieldbus the 682 navigation hands it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.rev682.v114.Communications;
using EVTADOR.Revolution.Library;
using System.Text.RegularExpressions;

namespace EVTADOR.Revolution.rev682.v114.Fieldbus
{
    /// <summary>
    /// A control to support the <see cref="Fieldbus"/> class
    /// </summary>
    public class FieldbusControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// The indicator's Fieldbus settings object. Every handler reads and writes it by command
        /// name through its indexer, and the print, send, receive and defaults members all act on
        /// this same object.
        /// </summary>
        private readonly Fieldbus m_fieldbus;
        /// <summary>
        /// Supplies the tile image settings for the title label. SettingsChanged is subscribed in
        /// the constructor and removed in Dispose.
        /// </summary>
        private readonly AppSettings m_settings;
        /// <summary>
        /// True only while LoadData runs. Every Handle method checks it, so control updates made by
        /// the code are not written back as if the user had typed them.
        /// </summary>
        private bool m_isLoading = false;
        /// <summary>
        /// Exists only while the text view is shown and is null in the standard view. SetView
        /// creates it and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// Taken from fieldbus.Indicator. It is used only to read the communications ports when
        /// deciding whether the fieldbus settings can be edited.
        /// </summary>
        private readonly Indicator m_indicator;
        internal Panel Panel1;
        /// <summary>
        /// Shows an icon beside a text box whose entry could not be stored. HandleValueLeave clears
        /// the icon when the box loses focus.
        /// </summary>
        private ErrorProvider ErrorProvider1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        private Panel panel3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The selected item's text is stored as FIELDBUS.NETWORK, and that stored value decides
        /// which network panel SelectFieldbusPanel shows.
        /// </summary>
        private ListBox fieldbusNetwork;
        private Label label1;
        private ListBox fieldbusSwap;
        private Label label16;
        /// <summary>
        /// One of eight panels that SetFieldbusPanelsLocation stacks at one point.
        /// SelectFieldbusPanel makes at most one of them visible.
        /// </summary>
        private Panel pnl_CANOpen;
        private CheckBox fieldbusAutoip;
        private Label label17;
        private Panel pnl_PROFINET;
        private TextBox profinetSubnet;
        private Label label13;
        private TextBox profinetIPAddress;
        private Label label14;
        private TextBox profinetGateway;
        private Label label15;
        private Label label23;
        private Panel pnl_PROFIBUS;
        private Label label22;
        private Panel pnl_MODBUS_TCP;
        private Label label21;
        private Panel pnl_EthernetIP;
        private Label label20;
        private Panel pnl_EtherCAT;
        private Label label19;
        private Panel pnl_DeviceNet;
        private Label label18;
        private TextBox profibusNode;
        private Label label12;
        private TextBox modbusSubnet;
        private Label label9;
        private TextBox modbusIPAddress;
        private Label label10;
        private TextBox modbusGateway;
        private Label label11;
        private TextBox ethernetIPSubnet;
        private Label label8;
        private TextBox ethernetIPAddress;
        private Label label7;
        private TextBox ethernetIPGateway;
        private Label label6;
        private Label label24;
        private Label label3;
        private Label label2;
        private ListBox canopenNetworkRate;
        private TextBox canopenNode;
        private Label label4;
        private Label label5;
        private ListBox devicenetNetworkRate;
        private TextBox devicenetNode;
        private Label label25;
        private Label label28;
        /// <summary>
        /// Holds the notice shown when no communications port has its trigger set to fieldbus.
        /// SelectFieldbusPanel also shows it when editing is disabled.
        /// </summary>
        private Panel pnl_NoFieldbus;

        /// <summary>
        /// Initializes a new instance of the FieldbusControl class
        /// </summary>
        /// <param name="fieldbus">The fieldbus settings of the indicator</param>
        public FieldbusControl(Fieldbus fieldbus)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The same settings object provides the initial tile values here and the updated ones
            // later in SettingsChanged.
            m_settings = AppSettings.Create();
            // The settings object raises this event. The handler is removed in Dispose so the
            // settings object does not keep this control alive.
            m_settings.SettingsChanged += SettingsChanged;
            // The title tile is set now from the current settings, because SettingsChanged only
            // runs when the settings change later.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            // The control edits the indicator's own Fieldbus object. The indicator is also kept,
            // because LoadData reads its communications ports.
            m_fieldbus = fieldbus;
            // The fieldbus argument must not be null, because its Indicator is read here. LoadData
            // later depends on this indicator's CommPorts.
            m_indicator = fieldbus.Indicator;

            // Must follow InitializeComponent, which creates the eight panels being moved.
            SetFieldbusPanelsLocation();
            // Loading runs last, after the panels are positioned, because it sets which panel is
            // visible.
            LoadData();
        }

        /// <summary>
        /// Puts every panel at (200,32) in TabPage1 coordinates. The network list starts at x 16
        /// and is 157 wide, so it ends at 173, leaving a 27 pixel gap before the panels. Each panel
        /// is 225 by 250, so it ends at 425 across and 282 down, inside the 461 by 374 page.
        /// </summary>
        private void SetFieldbusPanelsLocation()
        {
            // All network panels are stacked at one spot, replacing their staggered designer
            // positions. Only the one made visible by SelectFieldbusPanel is seen there.
            var editorLocation = new System.Drawing.Point(200,32);
            pnl_NoFieldbus.Location = editorLocation;
            pnl_CANOpen.Location = editorLocation;
            pnl_DeviceNet.Location = editorLocation;
            pnl_EtherCAT.Location = editorLocation;
            pnl_EthernetIP.Location = editorLocation;
            pnl_MODBUS_TCP.Location = editorLocation;
            pnl_PROFIBUS.Location = editorLocation;
            pnl_PROFINET.Location = editorLocation;

        }

        #region IChildPrint Members

        /// <summary>
        /// Printing goes straight to the fieldbus object and ignores the controls. Only values
        /// already accepted by the change handlers are printed, so an invalid entry still in a box
        /// is not.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_fieldbus.GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Sends the current child file contents to the I-Q3
        /// </summary>
        /// <param name="indicatorComm">The interface to communicate with the indicator.</param>
        /// <returns>True if no command failed to be sent</returns>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) { return m_fieldbus.SendToIndicator(indicatorComm, DownloadScreenErrHandler); }
        /// <summary>
        /// Gets the Configuration data from the I-Q3 and populates the child data file
        /// </summary>
        /// <param name="indicatorComm">The interface to communicate with the indicator.</param>
        /// <returns>True if all commands received, otherwise false</returns>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The fieldbus object is refreshed first, so the LoadData call below reads the
            // received values and not the old ones.
            bool isComplete = m_fieldbus.GetFromIndicator(indicatorComm, true);
            // The screen is reloaded even when some commands failed, so it shows whatever was
            // received.
            LoadData();
            // The result comes only from the fieldbus transfer. Reloading the screen does not
            // change it.
            return isComplete;
        }

        /// <summary>
        /// Handles IChildView interface method
        /// </summary>
        /// <param name="newView">The new view to show</param>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended while controls are swapped between the standard and text views,
            // and resumed once at the end.
            SuspendLayout();
            // Only ControllerGraphics gives the standard view. Every other ChildViewType value
            // shows the text view.
            if (newView == ChildViewType.ControllerGraphics)
            {
                //	Standard view of the fieldbus data

                // Get rid of text view if one exists
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    // Setting the field to null makes the next switch to the text view build a new
                    // box, with text taken fresh from the fieldbus object.
                    m_rtfTextView = null;
                }

                // Show the standard view
                tabSections.Visible = true;
                this.panel3.Visible = true;
            }
            else
            {
                //	Text view
                if (m_rtfTextView == null)
                {
                    // Hiding the tab control and panel3 leaves Panel2 empty, so the docked text
                    // box below can fill it.
                    tabSections.Visible = false;
                    this.panel3.Visible = false;

                    // We don't currently have a text view, so create one
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    // The text box is added to Panel2 itself, not to panel3, so hiding panel3 does
                    // not hide it.
                    Panel2.Controls.Add(m_rtfTextView);

                    //	Format string.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    // The text is read once, when the box is created. Asking for the text view
                    // again while it already exists changes nothing, so edits show up only after
                    // going back to the standard view and then to the text view.
                    sb.Append(m_fieldbus.GetTextViewData());

                    m_rtfTextView.Text = sb.ToString();

                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }


            // Passing true applies the pending layout at once, so the docked text box is sized
            // when the view changes.
            ResumeLayout(true);
        }

        /// <summary>
        /// Cut the selected text to the clipboard
        /// </summary>
        void IClipboard.Cut()
        {
            // Only TextBoxBase controls take part. With a list or the checkbox active, Cut does
            // nothing. The text view's RichTextBox is also a TextBoxBase, so it can be cut from
            // too.
            TextBoxBase activeTextBox = this.ActiveControl as TextBoxBase;
            if (activeTextBox != null && activeTextBox.SelectionLength > 0)
            {
                // Cutting changes the box's text, so its TextChanged handler validates and stores
                // the result just as it does for typed input.
                activeTextBox.Cut();
            }
        }

        /// <summary>
        /// Copy the selected text to the clipboard
        /// </summary>
        void IClipboard.Copy()
        {
            TextBoxBase activeTextBox = this.ActiveControl as TextBoxBase;
            if (activeTextBox != null && activeTextBox.SelectionLength > 0)
            {
                // Copy leaves the text unchanged, so no change handler runs and the fieldbus
                // object is not touched.
                activeTextBox.Copy();
            }
        }

        /// <summary>
        /// Paste the text from the clipboard
        /// </summary>
        void IClipboard.Paste()
        {
            TextBoxBase activeTextBox = this.ActiveControl as TextBoxBase;
            if (activeTextBox != null)
            {
                // Paste happens only when the clipboard holds text.
                IDataObject dataObject = Clipboard.GetDataObject();
                if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
                {
                    // Pasted text reaches the same TextChanged handler as typing. For example,
                    // pasting an address into an IP box is checked by ValidateIPv4 before it is
                    // stored.
                    activeTextBox.Paste();
                }
            }
        }

        /// <summary>
        /// Undo the previous edit
        /// </summary>
        void IClipboard.Undo()
        {
            TextBoxBase activeTextBox = this.ActiveControl as TextBoxBase;
            if (activeTextBox != null && activeTextBox.CanUndo)
            {
                // Undo also changes the text, so the restored text goes through the box's
                // TextChanged handler and may be stored.
                activeTextBox.Undo();
            }
        }

        /// <summary>
        /// Gets a value indicating whether a Cut operation is available
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase activeTextBox = this.ActiveControl as TextBoxBase;
                // Uses the same test as Cut, so a command enabled from this property always has a
                // selection to act on.
                return activeTextBox != null && activeTextBox.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a Copy operation is available
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase activeTextBox = this.ActiveControl as TextBoxBase;
                // Uses the same test as Copy.
                return activeTextBox != null && activeTextBox.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a Paste operation is available
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                // Always allow the edit control to be targetted but only 
                // support paste where the clipboard content is text
                IDataObject dataObject = Clipboard.GetDataObject();
                // Unlike Paste, this checks only the clipboard and not the active control.
                return dataObject != null && dataObject.GetDataPresent(DataFormats.Text);
            }
        }

        /// <summary>
        /// Gets a value indicating whether an Undo operation is available
        /// </summary>
        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase activeTextBox = this.ActiveControl as TextBoxBase;
                // Uses the same test as Undo.
                return activeTextBox != null && activeTextBox.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Reload the factory defaults content
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // Reload the factory defaults
            ((IReloadDefaults)m_fieldbus).ReloadDefaults();
            // The screen is reloaded so the controls show the defaults.
            LoadData();
        }


        #endregion

        /// <summary>
        /// Ignores the command it is given and returns false every time. It is passed as the error
        /// callback in SendToIndicator.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }
        /// <summary>
        /// Runs when the settings object raises SettingsChanged. It reapplies both tile values and
        /// uses neither the sender nor the event arguments.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Apply new settings
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Fills a list from the command's human-readable values. OfType&lt;object&gt;().ToArray()
        /// turns that array into the object[] that AddRange takes, and BeginUpdate/EndUpdate keep
        /// the list from repainting after each item is added.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            var box = listControl as ListBox;
            if (box != null)
            {
                box.BeginUpdate();
                box.Items.Clear();
                // The list is cleared first, so repeated LoadData calls after a reload of defaults
                // or a receive replace the entries instead of adding them again.
                box.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                box.EndUpdate();
                return;
            }

            var combo = listControl as ComboBox;
            if (combo != null)
            {
                combo.BeginUpdate();
                combo.Items.Clear();
                combo.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                combo.EndUpdate();
                return;
            }

            // Only ListBox and ComboBox can be filled here. Any other ListControl throws.
            throw new System.ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// The setting must be a SerialCommandList, or the cast throws InvalidCastException. A null
        /// box, or a call during loading, leaves the setting unchanged.
        /// </summary>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (!m_isLoading && m_fieldbus != null && box != null)
            {
                // Set the checkbox change on the child object
                var command = (SerialCommandList)m_fieldbus[parameter];
                // The check state is mapped to the command's own representation of "ON" or "OFF"
                // before it is assigned.
                command.Value = command.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Stores control.Text, which is the displayed text of the selected item. Those are the
        /// human-readable strings put in by LoadListControl, which is the same form LoadData
        /// matches with FindStringExact.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading && m_fieldbus != null && control != null)
            {
                // Set change to the child object
                m_fieldbus[command].Value = control.Text;
            }
        }

        /// <summary>
        /// Runs on every keystroke. Typing "12" first stores 1 and then 12. int.Parse with the
        /// default integer style accepts surrounding spaces and a leading sign, so " -5" stores -5.
        /// No range check is made here.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && m_fieldbus != null && box != null)
            {
                // Attempt to set the change on the child object
                try
                {
                    // On a parse failure the stored value keeps its last valid number and the box
                    // is marked with an error. An empty box, or text such as "12a", throws and is
                    // flagged as invalid. A value too large for an int, such as 99999999999, is
                    // flagged the same way.
                    m_fieldbus[command].Value = int.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
                    // An empty message removes the error icon from the box.
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    // Not a valid integer value
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }
        private void HandleIpAddressTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && m_fieldbus != null && box != null)
            {
                // Attempt to set the change on the child object
                try
                {
                    // The value is stored only when the text is a dotted IPv4 address. Otherwise
                    // the stored value is left unchanged and the box shows an error.
                    if (ValidateIPv4(box.Text))
                    {
                        // The text is stored exactly as typed, as a string. Leading zeros that the
                        // pattern allows, as in "010", are kept.
                        m_fieldbus[command].Value = box.Text;
                        ErrorProvider1.SetError(box, string.Empty);
                    }
                    else
                    {
                        ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(box, "Value out of range");
                    }
                }
                catch (Exception)
                {
                    // Not a valid value
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    // This path is taken when checking or storing the value throws, and it shows a
                    // different message from the range error above.
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private bool ValidateIPv4(string address)
        {
            const string pattern = @"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";
            return Regex.IsMatch(address, pattern);
        }


        /// <summary>
        /// For example, typing "12a" after "12" leaves 12 stored. On leaving the box it shows "12"
        /// again.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (!m_isLoading && m_fieldbus != null && box != null)
            {
                // On leaving a field, the text is replaced by the stored value and the error is
                // cleared. Any invalid entry left in the box is therefore discarded, and the box
                // shows the last value that was accepted.
                box.Text = m_fieldbus[command].ToString(System.Globalization.CultureInfo.CurrentCulture);
                // Assigning box.Text above fires TextChanged again while m_isLoading is false.
                // That stores the same value once more before the error is cleared here.
                ErrorProvider1.SetError(box, string.Empty);
            }
        }

        /// <summary>
        /// Copies every stored setting into the controls and fills all the network panels, not just
        /// the visible one. Changing the network type then shows values that are already filled in,
        /// without a reload.
        /// </summary>
        private void LoadData()
        {
            // Raising this flag first stops the change handlers fired by the assignments below
            // from writing the same values back into the fieldbus object. It must be cleared at
            // the end, or later user edits would be ignored.
            m_isLoading = true;

            // Fieldbus configuration

            fieldbusAutoip.Checked = String.Compare(((SerialCommandList)m_fieldbus["FIELDBUS.AUTOIP"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
            // Each list is refilled from the command's human-readable values before it is
            // selected, so FindStringExact searches the current entries. A stored value that
            // matches no entry gives index -1, leaving nothing selected.
            LoadListControl(fieldbusNetwork, (SerialCommandList)m_fieldbus["FIELDBUS.NETWORK"]);
            // Setting SelectedIndex fires fieldbusNetwork_SelectedIndexChanged, which calls
            // SelectFieldbusPanel(true) even while loading. The SelectFieldbusPanel call at the
            // end of this method overrides that choice, so it must stay last.
            fieldbusNetwork.SelectedIndex = fieldbusNetwork.FindStringExact(m_fieldbus["FIELDBUS.NETWORK"].Value.ToString());
            // The swap list follows the same pattern of filling the list and then selecting the
            // stored value.
            LoadListControl(fieldbusSwap, (SerialCommandList)m_fieldbus["FIELDBUS.SWAP"]);
            fieldbusSwap.SelectedIndex = fieldbusSwap.FindStringExact(m_fieldbus["FIELDBUS.SWAP"].Value.ToString());
            // The CANopen and DeviceNet rate lists are filled whatever the network type is, and
            // the same applies to the IP boxes below.
            LoadListControl(canopenNetworkRate, (SerialCommandList)m_fieldbus["FIELDBUS.CANOPEN.NETWORKRATE"]);
            canopenNetworkRate.SelectedIndex = canopenNetworkRate.FindStringExact(m_fieldbus["FIELDBUS.CANOPEN.NETWORKRATE"].Value.ToString());
            // These text assignments fire TextChanged, but the handlers return early while
            // m_isLoading is set. The stored values are not parsed or written back.
            canopenNode.Text = m_fieldbus["FIELDBUS.CANOPEN.NODE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            LoadListControl(devicenetNetworkRate, (SerialCommandList)m_fieldbus["FIELDBUS.DEVICENET.NETWORKRATE"]);
            devicenetNetworkRate.SelectedIndex = devicenetNetworkRate.FindStringExact(m_fieldbus["FIELDBUS.DEVICENET.NETWORKRATE"].Value.ToString());
            devicenetNode.Text = m_fieldbus["FIELDBUS.DEVICENET.NODE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            // Stored IP values are put into the boxes without a ValidateIPv4 check. Only user
            // edits are validated.
            ethernetIPGateway.Text = m_fieldbus["FIELDBUS.ETHERNET_IP.GATEWAY"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            ethernetIPAddress.Text = m_fieldbus["FIELDBUS.ETHERNET_IP.IPADDR"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            ethernetIPSubnet.Text = m_fieldbus["FIELDBUS.ETHERNET_IP.SUBNET"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            modbusGateway.Text = m_fieldbus["FIELDBUS.MODBUS.GATEWAY"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            modbusIPAddress.Text = m_fieldbus["FIELDBUS.MODBUS.IPADDR"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            modbusSubnet.Text = m_fieldbus["FIELDBUS.MODBUS.SUBNET"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            profibusNode.Text = m_fieldbus["FIELDBUS.PROFIBUS.NODE"].ToString(System.Globalization.CultureInfo.CurrentUICulture);
            profinetGateway.Text = m_fieldbus["FIELDBUS.PROFINET.GATEWAY"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            profinetIPAddress.Text = m_fieldbus["FIELDBUS.PROFINET.IPADDR"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            profinetSubnet.Text = m_fieldbus["FIELDBUS.PROFINET.SUBNET"].ToString(System.Globalization.CultureInfo.CurrentCulture);

            // This runs after the IP text boxes are filled, so their enabled state follows the
            // stored Auto IP value rather than the checkbox event.
            EnableIPOptions();

            //Enable or disable Fieldbus settings depending on Set Comm Port Trigger
            bool fieldbusEnabled = false;

            // Editing is enabled if any one communications port has its trigger set to "FLDBUS".
            // The comparison is exact and case-sensitive, and with no ports the settings stay
            // disabled.
            foreach (var comm in m_indicator.CommPorts)
            {
                // Each port must be a CommPort, or the cast throws. The machine value is compared
                // here, not the human-readable text used by the network list.
                string value = ((SerialCommandList)((CommPort)comm)["EDP.TRIGGER"]).MachineValue;
                if (value != null && value ==  "FLDBUS")
                {
                    // The loop carries on after a match. The result is the same as stopping at the
                    // first port that matches.
                    fieldbusEnabled = true;
                }
            }

            // Only the three common settings are disabled here. The per-network node, rate and IP
            // controls are kept out of reach because SelectFieldbusPanel shows only the "no
            // fieldbus" panel when editing is off.
            fieldbusNetwork.Enabled = fieldbusEnabled;
            fieldbusSwap.Enabled = fieldbusEnabled;
            fieldbusAutoip.Enabled = fieldbusEnabled;

            SelectFieldbusPanel(fieldbusEnabled);

            m_isLoading = false;
        }

        /// <summary>
        /// Setting Checked in LoadData fires this handler too. The store is skipped during loading,
        /// but EnableIPOptions still runs with the stored value.
        /// </summary>
        private void fieldbusAutoip_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "FIELDBUS.AUTOIP");
            // The Auto IP value has already been written by the line above, so EnableIPOptions
            // reads the new state from the fieldbus object.
            EnableIPOptions();
        }

        /// <summary>
        /// LoadData also fires this handler when it selects the stored network. The store is
        /// skipped then, but the panel switch still runs.
        /// </summary>
        private void fieldbusNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "FIELDBUS.NETWORK");
            // The panel is switched as soon as the network type changes, so the matching settings
            // appear without a reload. The value passed is true because the list can only be
            // changed while editing is enabled.
            SelectFieldbusPanel(true);
        }

        /// <summary>
        /// The selected swap text is written as FIELDBUS.SWAP. Nothing else on the screen depends
        /// on it.
        /// </summary>
        private void fieldbusSwap_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "FIELDBUS.SWAP");
        }

        /// <summary>
        /// When the machine value is "ON", enabled is true and all nine boxes are disabled. A null
        /// machine value compares below "ON", so the result is not 0 and the boxes stay enabled.
        /// </summary>
        private void EnableIPOptions()
        {
            // The comparison ignores case, so "on" and "ON" both count as Auto IP on. While Auto
            // IP is on, every network's IP, subnet and gateway box is disabled.
            bool enabled = String.Compare(((SerialCommandList)m_fieldbus["FIELDBUS.AUTOIP"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
            ethernetIPGateway.Enabled = !enabled;
            ethernetIPAddress.Enabled = !enabled;
            ethernetIPSubnet.Enabled = !enabled;
            modbusGateway.Enabled = !enabled;
            modbusIPAddress.Enabled = !enabled;
            modbusSubnet.Enabled = !enabled;
            profinetGateway.Enabled = !enabled;
            profinetIPAddress.Enabled = !enabled;
            profinetSubnet.Enabled = !enabled;            
        }

        /// <summary>
        /// Every panel's visibility is set on each call, so a panel shown by an earlier choice is
        /// always hidden again. For example, with Enabled true and the value "PROFIBUS", only
        /// pnl_PROFIBUS is visible. With Enabled false, only pnl_NoFieldbus is visible.
        /// </summary>
        private void SelectFieldbusPanel(Boolean Enabled)
        {
            // The panel is chosen by exact, case-sensitive comparison with the network's
            // human-readable value, for example "EtherNet/IP" or "Modbus TCP". A value that
            // matches none of these strings hides every panel, including the "no fieldbus" notice.
            string Type = Enabled ? m_fieldbus["FIELDBUS.NETWORK"].Value.ToString() : "NoFieldbus";
            
            pnl_NoFieldbus.Visible = Type == "NoFieldbus";
            pnl_CANOpen.Visible = Type == "CANopen";
            pnl_DeviceNet.Visible = Type == "DeviceNet";
            pnl_EtherCAT.Visible = Type == "EtherCAT";
            pnl_EthernetIP.Visible = Type == "EtherNet/IP";
            pnl_MODBUS_TCP.Visible = Type == "Modbus TCP";
            pnl_PROFIBUS.Visible = Type == "PROFIBUS";
            pnl_PROFINET.Visible = Type == "PROFINET";
        }

        /// <summary>
        /// The CANopen rate is stored as the selected item's text, the same way as the other lists.
        /// </summary>
        private void canopenNetworkRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "FIELDBUS.CANOPEN.NETWORKRATE");
        }

        /// <summary>
        /// Leaving the CANopen node box puts the stored node number back into it and drops any
        /// invalid text.
        /// </summary>
        private void canopenNode_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.CANOPEN.NODE");
        }

        /// <summary>
        /// Each keystroke in the CANopen node box is parsed as an integer and stored if it is
        /// valid.
        /// </summary>
        private void canopenNode_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "FIELDBUS.CANOPEN.NODE");
        }

        private void devicenetNetworkRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The DeviceNet rate works like the CANopen rate, using its own setting name.
            HandleListControlIndexChange(sender as ListControl, "FIELDBUS.DEVICENET.NETWORKRATE");
        }

        private void devicenetNode_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.DEVICENET.NODE");
        }

        /// <summary>
        /// The DeviceNet node box uses the same parse, store and restore pair as the CANopen node.
        /// </summary>
        private void devicenetNode_TextChanged(object sender, EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "FIELDBUS.DEVICENET.NODE");
        }

        private void ethernetIPGateway_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.ETHERNET_IP.GATEWAY");
        }

        private void ethernetIPGateway_TextChanged(object sender, EventArgs e)
        {
            // The three EtherNet/IP boxes each pass their own setting name to the shared IP
            // handlers. Their enabled state comes from EnableIPOptions.
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.ETHERNET_IP.GATEWAY");
        }

        private void ethernetIPAddress_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.ETHERNET_IP.IPADDR");
        }

        private void ethernetIPAddress_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.ETHERNET_IP.IPADDR");
        }

        private void ethernetIPSubnet_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.ETHERNET_IP.SUBNET");
        }

        private void ethernetIPSubnet_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.ETHERNET_IP.SUBNET");
        }

        private void modbusGateway_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.MODBUS.GATEWAY");
        }

        private void modbusGateway_TextChanged(object sender, EventArgs e)
        {
            // The Modbus TCP boxes repeat the EtherNet/IP pattern with the MODBUS setting names.
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.MODBUS.GATEWAY");
        }

        private void modbusIPAddress_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.MODBUS.IPADDR");
        }

        private void modbusIPAddress_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.MODBUS.IPADDR");
        }

        private void modbusSubnet_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.MODBUS.SUBNET");
        }

        private void modbusSubnet_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.MODBUS.SUBNET");
        }

        private void profibusNode_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.PROFIBUS.NODE");
        }

        private void profibusNode_TextChanged(object sender, EventArgs e)
        {
            // The PROFIBUS node is the only integer field on its panel, and it is parsed like the
            // other node boxes.
            HandleIntegerTextChanged(sender as TextBox, "FIELDBUS.PROFIBUS.NODE");
        }

        private void profinetGateway_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.PROFINET.GATEWAY");
        }

        private void profinetGateway_TextChanged(object sender, EventArgs e)
        {
            // The PROFINET boxes complete the set of nine IP boxes that EnableIPOptions turns on
            // and off together.
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.PROFINET.GATEWAY");
        }

        private void profinetIPAddress_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.PROFINET.IPADDR");
        }

        private void profinetIPAddress_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.PROFINET.IPADDR");
        }

        private void profinetSubnet_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FIELDBUS.PROFINET.SUBNET");
        }

        private void profinetSubnet_TextChanged(object sender, EventArgs e)
        {
            // The setting name given to each handler must match the one read in LoadData, or the
            // box would show one setting and edit another.
            HandleIpAddressTextChanged(sender as TextBox, "FIELDBUS.PROFINET.SUBNET");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the managed cleanup below is skipped, and the settings
            // event and components are not touched.
            if (disposing)
            {
                // The event is unsubscribed so the control is not kept referenced or called after
                // it is disposed.
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    // The container holds ErrorProvider1, which was created with it, so disposing
                    // the container also disposes the error provider.
                    components.Dispose();
                }
            }
            // The base class then disposes the child controls, including any text view box that is
            // still in Panel2.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldbusControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.pnl_NoFieldbus = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.pnl_PROFINET = new System.Windows.Forms.Panel();
            this.profinetSubnet = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.profinetIPAddress = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.profinetGateway = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.pnl_PROFIBUS = new System.Windows.Forms.Panel();
            this.profibusNode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.pnl_MODBUS_TCP = new System.Windows.Forms.Panel();
            this.modbusSubnet = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.modbusIPAddress = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.modbusGateway = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.pnl_EthernetIP = new System.Windows.Forms.Panel();
            this.ethernetIPSubnet = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ethernetIPAddress = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ethernetIPGateway = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.pnl_EtherCAT = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.pnl_DeviceNet = new System.Windows.Forms.Panel();
            this.devicenetNode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.devicenetNetworkRate = new System.Windows.Forms.ListBox();
            this.label18 = new System.Windows.Forms.Label();
            this.pnl_CANOpen = new System.Windows.Forms.Panel();
            this.canopenNode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.canopenNetworkRate = new System.Windows.Forms.ListBox();
            this.label17 = new System.Windows.Forms.Label();
            this.fieldbusSwap = new System.Windows.Forms.ListBox();
            this.label16 = new System.Windows.Forms.Label();
            this.fieldbusNetwork = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fieldbusAutoip = new System.Windows.Forms.CheckBox();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.pnl_NoFieldbus.SuspendLayout();
            this.pnl_PROFINET.SuspendLayout();
            this.pnl_PROFIBUS.SuspendLayout();
            this.pnl_MODBUS_TCP.SuspendLayout();
            this.pnl_EthernetIP.SuspendLayout();
            this.pnl_EtherCAT.SuspendLayout();
            this.pnl_DeviceNet.SuspendLayout();
            this.pnl_CANOpen.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(840, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(840, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Optional Fieldbus";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.panel3);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(840, 540);
            this.Panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(828, 528);
            this.panel3.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(469, 400);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.pnl_CANOpen);
            this.TabPage1.Controls.Add(this.pnl_DeviceNet);
            this.TabPage1.Controls.Add(this.pnl_EtherCAT);
            this.TabPage1.Controls.Add(this.pnl_EthernetIP);
            this.TabPage1.Controls.Add(this.pnl_MODBUS_TCP);
            this.TabPage1.Controls.Add(this.pnl_PROFIBUS);
            this.TabPage1.Controls.Add(this.pnl_PROFINET);
            this.TabPage1.Controls.Add(this.pnl_NoFieldbus);
            this.TabPage1.Controls.Add(this.fieldbusSwap);
            this.TabPage1.Controls.Add(this.label16);
            this.TabPage1.Controls.Add(this.fieldbusNetwork);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.fieldbusAutoip);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(461, 374);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "Fieldbus";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // pnl_NoFieldbus
            // 
            this.pnl_NoFieldbus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_NoFieldbus.Controls.Add(this.label25);
            this.pnl_NoFieldbus.Controls.Add(this.label28);
            this.pnl_NoFieldbus.Location = new System.Drawing.Point(232, 13);
            this.pnl_NoFieldbus.Name = "pnl_NoFieldbus";
            this.pnl_NoFieldbus.Size = new System.Drawing.Size(225, 250);
            this.pnl_NoFieldbus.TabIndex = 89;
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(10, 8);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(206, 36);
            this.label25.TabIndex = 57;
            this.label25.Text = "No Comm Port set to Fieldbus!";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Tahoma", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(10, 44);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(206, 76);
            this.label28.TabIndex = 56;
            this.label28.Text = "To edit Fieldbus settings, a Communications Port Trigger parameter must be set to Fieldbus.";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnl_PROFINET
            // 
            this.pnl_PROFINET.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_PROFINET.Controls.Add(this.profinetSubnet);
            this.pnl_PROFINET.Controls.Add(this.label13);
            this.pnl_PROFINET.Controls.Add(this.profinetIPAddress);
            this.pnl_PROFINET.Controls.Add(this.label14);
            this.pnl_PROFINET.Controls.Add(this.profinetGateway);
            this.pnl_PROFINET.Controls.Add(this.label15);
            this.pnl_PROFINET.Controls.Add(this.label23);
            this.pnl_PROFINET.Location = new System.Drawing.Point(228, 25);
            this.pnl_PROFINET.Name = "pnl_PROFINET";
            this.pnl_PROFINET.Size = new System.Drawing.Size(225, 250);
            this.pnl_PROFINET.TabIndex = 62;
            // 
            // profinetSubnet
            // 
            this.profinetSubnet.Location = new System.Drawing.Point(17, 96);
            this.profinetSubnet.Name = "profinetSubnet";
            this.profinetSubnet.Size = new System.Drawing.Size(190, 21);
            this.profinetSubnet.TabIndex = 87;
            this.profinetSubnet.TextChanged += new System.EventHandler(this.profinetSubnet_TextChanged);
            this.profinetSubnet.Leave += new System.EventHandler(this.profinetSubnet_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 86;
            this.label13.Text = "Subnet";
            // 
            // profinetIPAddress
            // 
            this.profinetIPAddress.Location = new System.Drawing.Point(17, 47);
            this.profinetIPAddress.Name = "profinetIPAddress";
            this.profinetIPAddress.Size = new System.Drawing.Size(190, 21);
            this.profinetIPAddress.TabIndex = 85;
            this.profinetIPAddress.TextChanged += new System.EventHandler(this.profinetIPAddress_TextChanged);
            this.profinetIPAddress.Leave += new System.EventHandler(this.profinetIPAddress_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(19, 30);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 13);
            this.label14.TabIndex = 84;
            this.label14.Text = "IP Address";
            // 
            // profinetGateway
            // 
            this.profinetGateway.Location = new System.Drawing.Point(17, 145);
            this.profinetGateway.Name = "profinetGateway";
            this.profinetGateway.Size = new System.Drawing.Size(190, 21);
            this.profinetGateway.TabIndex = 83;
            this.profinetGateway.TextChanged += new System.EventHandler(this.profinetGateway_TextChanged);
            this.profinetGateway.Leave += new System.EventHandler(this.profinetGateway_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 128);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 13);
            this.label15.TabIndex = 82;
            this.label15.Text = "Gateway";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(5, 6);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(99, 13);
            this.label23.TabIndex = 56;
            this.label23.Text = "PROFINET Settings";
            // 
            // pnl_PROFIBUS
            // 
            this.pnl_PROFIBUS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_PROFIBUS.Controls.Add(this.profibusNode);
            this.pnl_PROFIBUS.Controls.Add(this.label12);
            this.pnl_PROFIBUS.Controls.Add(this.label22);
            this.pnl_PROFIBUS.Location = new System.Drawing.Point(220, 32);
            this.pnl_PROFIBUS.Name = "pnl_PROFIBUS";
            this.pnl_PROFIBUS.Size = new System.Drawing.Size(225, 250);
            this.pnl_PROFIBUS.TabIndex = 61;
            // 
            // profibusNode
            // 
            this.profibusNode.Location = new System.Drawing.Point(17, 49);
            this.profibusNode.Name = "profibusNode";
            this.profibusNode.Size = new System.Drawing.Size(180, 21);
            this.profibusNode.TabIndex = 75;
            this.profibusNode.TextChanged += new System.EventHandler(this.profibusNode_TextChanged);
            this.profibusNode.Leave += new System.EventHandler(this.profibusNode_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 13);
            this.label12.TabIndex = 74;
            this.label12.Text = "Node";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(5, 6);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(99, 13);
            this.label22.TabIndex = 56;
            this.label22.Text = "PROFIBUS Settings";
            // 
            // pnl_MODBUS_TCP
            // 
            this.pnl_MODBUS_TCP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_MODBUS_TCP.Controls.Add(this.modbusSubnet);
            this.pnl_MODBUS_TCP.Controls.Add(this.label9);
            this.pnl_MODBUS_TCP.Controls.Add(this.modbusIPAddress);
            this.pnl_MODBUS_TCP.Controls.Add(this.label10);
            this.pnl_MODBUS_TCP.Controls.Add(this.modbusGateway);
            this.pnl_MODBUS_TCP.Controls.Add(this.label11);
            this.pnl_MODBUS_TCP.Controls.Add(this.label21);
            this.pnl_MODBUS_TCP.Location = new System.Drawing.Point(212, 40);
            this.pnl_MODBUS_TCP.Name = "pnl_MODBUS_TCP";
            this.pnl_MODBUS_TCP.Size = new System.Drawing.Size(225, 250);
            this.pnl_MODBUS_TCP.TabIndex = 60;
            // 
            // modbusSubnet
            // 
            this.modbusSubnet.Location = new System.Drawing.Point(17, 96);
            this.modbusSubnet.Name = "modbusSubnet";
            this.modbusSubnet.Size = new System.Drawing.Size(190, 21);
            this.modbusSubnet.TabIndex = 81;
            this.modbusSubnet.TextChanged += new System.EventHandler(this.modbusSubnet_TextChanged);
            this.modbusSubnet.Leave += new System.EventHandler(this.modbusSubnet_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 79);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 80;
            this.label9.Text = "Subnet";
            // 
            // modbusIPAddress
            // 
            this.modbusIPAddress.Location = new System.Drawing.Point(17, 47);
            this.modbusIPAddress.Name = "modbusIPAddress";
            this.modbusIPAddress.Size = new System.Drawing.Size(190, 21);
            this.modbusIPAddress.TabIndex = 79;
            this.modbusIPAddress.TextChanged += new System.EventHandler(this.modbusIPAddress_TextChanged);
            this.modbusIPAddress.Leave += new System.EventHandler(this.modbusIPAddress_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 13);
            this.label10.TabIndex = 78;
            this.label10.Text = "IP Address";
            // 
            // modbusGateway
            // 
            this.modbusGateway.Location = new System.Drawing.Point(17, 145);
            this.modbusGateway.Name = "modbusGateway";
            this.modbusGateway.Size = new System.Drawing.Size(190, 21);
            this.modbusGateway.TabIndex = 77;
            this.modbusGateway.TextChanged += new System.EventHandler(this.modbusGateway_TextChanged);
            this.modbusGateway.Leave += new System.EventHandler(this.modbusGateway_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 128);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 13);
            this.label11.TabIndex = 76;
            this.label11.Text = "Gateway";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(5, 6);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(108, 13);
            this.label21.TabIndex = 56;
            this.label21.Text = "Modbus TCP Settings";
            // 
            // pnl_EthernetIP
            // 
            this.pnl_EthernetIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_EthernetIP.Controls.Add(this.ethernetIPSubnet);
            this.pnl_EthernetIP.Controls.Add(this.label8);
            this.pnl_EthernetIP.Controls.Add(this.ethernetIPAddress);
            this.pnl_EthernetIP.Controls.Add(this.label7);
            this.pnl_EthernetIP.Controls.Add(this.ethernetIPGateway);
            this.pnl_EthernetIP.Controls.Add(this.label6);
            this.pnl_EthernetIP.Controls.Add(this.label20);
            this.pnl_EthernetIP.Location = new System.Drawing.Point(203, 48);
            this.pnl_EthernetIP.Name = "pnl_EthernetIP";
            this.pnl_EthernetIP.Size = new System.Drawing.Size(225, 250);
            this.pnl_EthernetIP.TabIndex = 59;
            // 
            // ethernetIPSubnet
            // 
            this.ethernetIPSubnet.Location = new System.Drawing.Point(17, 96);
            this.ethernetIPSubnet.Name = "ethernetIPSubnet";
            this.ethernetIPSubnet.Size = new System.Drawing.Size(190, 21);
            this.ethernetIPSubnet.TabIndex = 75;
            this.ethernetIPSubnet.TextChanged += new System.EventHandler(this.ethernetIPSubnet_TextChanged);
            this.ethernetIPSubnet.Leave += new System.EventHandler(this.ethernetIPSubnet_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 79);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 13);
            this.label8.TabIndex = 74;
            this.label8.Text = "Subnet";
            // 
            // ethernetIPAddress
            // 
            this.ethernetIPAddress.Location = new System.Drawing.Point(17, 47);
            this.ethernetIPAddress.Name = "ethernetIPAddress";
            this.ethernetIPAddress.Size = new System.Drawing.Size(190, 21);
            this.ethernetIPAddress.TabIndex = 73;
            this.ethernetIPAddress.TextChanged += new System.EventHandler(this.ethernetIPAddress_TextChanged);
            this.ethernetIPAddress.Leave += new System.EventHandler(this.ethernetIPAddress_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 13);
            this.label7.TabIndex = 72;
            this.label7.Text = "IP Address";
            // 
            // ethernetIPGateway
            // 
            this.ethernetIPGateway.Location = new System.Drawing.Point(17, 145);
            this.ethernetIPGateway.Name = "ethernetIPGateway";
            this.ethernetIPGateway.Size = new System.Drawing.Size(190, 21);
            this.ethernetIPGateway.TabIndex = 71;
            this.ethernetIPGateway.TextChanged += new System.EventHandler(this.ethernetIPGateway_TextChanged);
            this.ethernetIPGateway.Leave += new System.EventHandler(this.ethernetIPGateway_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 70;
            this.label6.Text = "Gateway";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(5, 6);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(106, 13);
            this.label20.TabIndex = 56;
            this.label20.Text = "EtherNet/IP Settings";
            // 
            // pnl_EtherCAT
            // 
            this.pnl_EtherCAT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_EtherCAT.Controls.Add(this.label24);
            this.pnl_EtherCAT.Controls.Add(this.label19);
            this.pnl_EtherCAT.Location = new System.Drawing.Point(194, 58);
            this.pnl_EtherCAT.Name = "pnl_EtherCAT";
            this.pnl_EtherCAT.Size = new System.Drawing.Size(225, 250);
            this.pnl_EtherCAT.TabIndex = 58;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(5, 30);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(214, 13);
            this.label24.TabIndex = 63;
            this.label24.Text = "There are no EtherCAT specific parameters";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(5, 6);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 13);
            this.label19.TabIndex = 56;
            this.label19.Text = "EtherCAT Settings";
            // 
            // pnl_DeviceNet
            // 
            this.pnl_DeviceNet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_DeviceNet.Controls.Add(this.devicenetNode);
            this.pnl_DeviceNet.Controls.Add(this.label4);
            this.pnl_DeviceNet.Controls.Add(this.label5);
            this.pnl_DeviceNet.Controls.Add(this.devicenetNetworkRate);
            this.pnl_DeviceNet.Controls.Add(this.label18);
            this.pnl_DeviceNet.Location = new System.Drawing.Point(185, 67);
            this.pnl_DeviceNet.Name = "pnl_DeviceNet";
            this.pnl_DeviceNet.Size = new System.Drawing.Size(225, 250);
            this.pnl_DeviceNet.TabIndex = 57;
            // 
            // devicenetNode
            // 
            this.devicenetNode.Location = new System.Drawing.Point(17, 120);
            this.devicenetNode.Name = "devicenetNode";
            this.devicenetNode.Size = new System.Drawing.Size(190, 21);
            this.devicenetNode.TabIndex = 68;
            this.devicenetNode.TextChanged += new System.EventHandler(this.devicenetNode_TextChanged);
            this.devicenetNode.Leave += new System.EventHandler(this.devicenetNode_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "Node";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 66;
            this.label5.Text = "Network Rate";
            // 
            // devicenetNetworkRate
            // 
            this.devicenetNetworkRate.FormattingEnabled = true;
            this.devicenetNetworkRate.Location = new System.Drawing.Point(17, 49);
            this.devicenetNetworkRate.Name = "devicenetNetworkRate";
            this.devicenetNetworkRate.Size = new System.Drawing.Size(190, 43);
            this.devicenetNetworkRate.TabIndex = 65;
            this.devicenetNetworkRate.SelectedIndexChanged += new System.EventHandler(this.devicenetNetworkRate_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(5, 6);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 13);
            this.label18.TabIndex = 56;
            this.label18.Text = "DeviceNet Settings";
            // 
            // pnl_CANOpen
            // 
            this.pnl_CANOpen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_CANOpen.Controls.Add(this.canopenNode);
            this.pnl_CANOpen.Controls.Add(this.label3);
            this.pnl_CANOpen.Controls.Add(this.label2);
            this.pnl_CANOpen.Controls.Add(this.canopenNetworkRate);
            this.pnl_CANOpen.Controls.Add(this.label17);
            this.pnl_CANOpen.Location = new System.Drawing.Point(176, 75);
            this.pnl_CANOpen.Name = "pnl_CANOpen";
            this.pnl_CANOpen.Size = new System.Drawing.Size(225, 250);
            this.pnl_CANOpen.TabIndex = 55;
            // 
            // canopenNode
            // 
            this.canopenNode.Location = new System.Drawing.Point(17, 193);
            this.canopenNode.Name = "canopenNode";
            this.canopenNode.Size = new System.Drawing.Size(190, 21);
            this.canopenNode.TabIndex = 64;
            this.canopenNode.TextChanged += new System.EventHandler(this.canopenNode_TextChanged);
            this.canopenNode.Leave += new System.EventHandler(this.canopenNode_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 177);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "Node";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 62;
            this.label2.Text = "Network Rate";
            // 
            // canopenNetworkRate
            // 
            this.canopenNetworkRate.FormattingEnabled = true;
            this.canopenNetworkRate.Location = new System.Drawing.Point(17, 47);
            this.canopenNetworkRate.Name = "canopenNetworkRate";
            this.canopenNetworkRate.Size = new System.Drawing.Size(190, 121);
            this.canopenNetworkRate.TabIndex = 61;
            this.canopenNetworkRate.SelectedIndexChanged += new System.EventHandler(this.canopenNetworkRate_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(5, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(94, 13);
            this.label17.TabIndex = 56;
            this.label17.Text = "CANopen Settings";
            // 
            // fieldbusSwap
            // 
            this.fieldbusSwap.FormattingEnabled = true;
            this.fieldbusSwap.Location = new System.Drawing.Point(16, 154);
            this.fieldbusSwap.Name = "fieldbusSwap";
            this.fieldbusSwap.Size = new System.Drawing.Size(157, 56);
            this.fieldbusSwap.TabIndex = 54;
            this.fieldbusSwap.SelectedIndexChanged += new System.EventHandler(this.fieldbusSwap_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 138);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(33, 13);
            this.label16.TabIndex = 53;
            this.label16.Text = "Swap";
            // 
            // fieldbusNetwork
            // 
            this.fieldbusNetwork.FormattingEnabled = true;
            this.fieldbusNetwork.Location = new System.Drawing.Point(16, 32);
            this.fieldbusNetwork.Name = "fieldbusNetwork";
            this.fieldbusNetwork.Size = new System.Drawing.Size(157, 95);
            this.fieldbusNetwork.TabIndex = 52;
            this.fieldbusNetwork.SelectedIndexChanged += new System.EventHandler(this.fieldbusNetwork_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Network Type";
            // 
            // fieldbusAutoip
            // 
            this.fieldbusAutoip.BackColor = System.Drawing.Color.Transparent;
            this.fieldbusAutoip.Location = new System.Drawing.Point(16, 226);
            this.fieldbusAutoip.Name = "fieldbusAutoip";
            this.fieldbusAutoip.Size = new System.Drawing.Size(147, 22);
            this.fieldbusAutoip.TabIndex = 50;
            this.fieldbusAutoip.Text = "Fieldbus Auto IP";
            this.fieldbusAutoip.UseVisualStyleBackColor = false;
            this.fieldbusAutoip.CheckedChanged += new System.EventHandler(this.fieldbusAutoip_CheckedChanged);
            // 
            // FieldbusControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "FieldbusControl";
            this.Size = new System.Drawing.Size(840, 576);
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.pnl_NoFieldbus.ResumeLayout(false);
            this.pnl_PROFINET.ResumeLayout(false);
            this.pnl_PROFINET.PerformLayout();
            this.pnl_PROFIBUS.ResumeLayout(false);
            this.pnl_PROFIBUS.PerformLayout();
            this.pnl_MODBUS_TCP.ResumeLayout(false);
            this.pnl_MODBUS_TCP.PerformLayout();
            this.pnl_EthernetIP.ResumeLayout(false);
            this.pnl_EthernetIP.PerformLayout();
            this.pnl_EtherCAT.ResumeLayout(false);
            this.pnl_EtherCAT.PerformLayout();
            this.pnl_DeviceNet.ResumeLayout(false);
            this.pnl_DeviceNet.PerformLayout();
            this.pnl_CANOpen.ResumeLayout(false);
            this.pnl_CANOpen.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
