/*
 * Edits the settings of the fieldbus cards held in a FieldbusCollection, one card at a time,
 * through the controls built in the designer part. The constructor fills the card list and makes
 * the first card current. LoadData then copies every setting of m_currentFieldbus into the
 * controls while m_isLoading is true, so the change handlers fired by those assignments skip
 * writing back. User edits flow the other way: each control's handler writes its text, selection
 * or ON/OFF state into the current card's setting, marks the box through ErrorProvider1 when a
 * check fails or the setter throws, and Leave handlers rewrite the box from the stored value. The
 * interface members send and fetch all cards, reload defaults, switch to a plain-text view and
 * route clipboard actions to the focused text box.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.Base;
using EVTADOR.Revolution.rev1280.v310.Properties;

// ReSharper disable CheckNamespace
namespace EVTADOR.Revolution.rev1280.v310.Fieldbus
// ReSharper restore CheckNamespace
{
    public partial class FieldbusControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Holds every card shown in the list. Sending, fetching, printing and the text view all go
        /// through it, not just through the current card.
        /// </summary>
        private readonly FieldbusCollection m_fieldbusCards;
        private readonly AppSettings m_settings;
        /// <summary>
        /// The card whose settings the controls show and edit. It stays null until InitControls
        /// finds a card, so LoadData and every handler check it before touching settings.
        /// </summary>
        private Fieldbus m_currentFieldbus;
        /// <summary>
        /// True only inside LoadData while the controls are filled from the card. The change
        /// handlers test it so that programmatic assignments are not written back into the card.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// The RichTextBox built for the non-normal view; it is null while the normal view is
        /// shown.
        /// </summary>
        private RichTextBox m_rtfTextView;

        public FieldbusControl(FieldbusCollection fieldbusCardCollection)
        {
            // This must run first, because the statements below use lblTitle, the panels and the
            // list view that it creates.
            InitializeComponent();

            m_settings = AppSettings.Create();

            // Dispose in the designer part removes this handler, so the settings object's event no
            // longer calls into a disposed control.
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_fieldbusCards = fieldbusCardCollection;

            //Set control panels to Network Specific settings box
            SetFieldbusPanelsLocation();

            // InitControls picks the first card as current and shows or hides the General tab's
            // controls, and LoadData then copies that card's values into them, so the two calls
            // must keep this order.
            InitControls();
            LoadData();
        }

        /// <summary>
        /// The designer places the six network panels at staggered points. Stacking them all at one
        /// point under the Network Specific Settings caption lets whichever panel
        /// SelectFieldbusPanel makes visible appear in the same spot.
        /// </summary>
        private void SetFieldbusPanelsLocation()
        {
            var network_Settings_Location = new System.Drawing.Point(245, 85);
            pnl_DeviceNet.Location = network_Settings_Location;
            pnl_EtherCat.Location = network_Settings_Location;
            pnl_EthernetIP.Location = network_Settings_Location;
            pnl_ModbusTCP.Location = network_Settings_Location;
            pnl_ProfiBus.Location = network_Settings_Location;
            pnl_ProfiNet.Location = network_Settings_Location;
        }

        #region IChildView implementation

        /// <summary>
        /// Printing covers all cards, not only the one selected in the list.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_fieldbusCards.GetPrintData(pc);
        }

        /// <summary>
        /// Short-circuit order matters here. KCOMMIT is only sent once a card is selected and all
        /// settings of every card went through. A failed setting therefore never gets committed
        /// on the indicator.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // All stops at the first card whose SendToIndicator returns false, so later cards are
            // not sent at all. With no current card, nothing is sent.
            return (m_currentFieldbus != null
                && m_fieldbusCards.All(card => card.SendToIndicator(indicatorComm, DownloadScreenErrHandler))
                && indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8));
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // LoadData runs even when the fetch fails, so the controls show whatever the cards now
            // hold; the fetch result is still returned unchanged.
            bool retVal = m_fieldbusCards.GetFromIndicator(indicatorComm, true);
            LoadData();
            return retVal;
        }

        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            // The normal view disposes the text box and brings back the list, splitter and tabs.
            // Any other view hides them and fills Panel2 with a RichTextBox holding the text view
            // data of all cards.
            if (newView == ChildViewType.Normal)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // The box is removed from Panel2 before Dispose, so the panel keeps no
                    // disposed child.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
                splVSplitter.Visible = true;
                fieldbusCardsList.Visible = true;
                panel3.Visible = true;
            }
            else
            {
                // The box is built only when it is absent, so a repeated non-normal call keeps the
                // existing box and its text instead of rebuilding it.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    splVSplitter.Visible = false;
                    fieldbusCardsList.Visible = false;
                    panel3.Visible = false;

                    m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.None};
                    Panel2.Controls.Add(m_rtfTextView);

                    var sb = new StringBuilder();
                    sb.Append(m_fieldbusCards.GetTextViewData());

                    m_rtfTextView.Text = sb.ToString();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

        #region IClipboard Implementation

        void IClipboard.Cut()
        {
            // Acts only when the focused control is a text box, and Cut and Copy also need a
            // non-empty selection, so otherwise nothing reaches the clipboard.
            var box = ActiveControl as TextBoxBase;
            if (box != null)
            {
                if (box.SelectionLength > 0)
                {
                    box.Cut();
                }
            }
        }

        void IClipboard.Copy()
        {
            var box = ActiveControl as TextBoxBase;
            if (box != null)
            {
                if (box.SelectionLength > 0)
                {
                    box.Copy();
                }
            }
        }

        void IClipboard.Paste()
        {
            var box = ActiveControl as TextBoxBase;
            if (box != null)
            {
                // Pastes only when the clipboard holds text, so other clipboard formats leave the
                // box unchanged.
                IDataObject clipboardData = Clipboard.GetDataObject();
                if (clipboardData != null && clipboardData.GetDataPresent(DataFormats.Text))
                {
                    box.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var box = ActiveControl as TextBoxBase;
            if (box != null)
            {
                if (box.CanUndo)
                {
                    box.Undo();
                }
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var box = ActiveControl as TextBoxBase;
                return (box != null && box.SelectionLength > 0);
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var box = ActiveControl as TextBoxBase;
                return (box != null && box.SelectionLength > 0);
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Unlike the other Can members, this ignores the focused control and reports only
                // whether the clipboard holds text. Paste itself still needs a focused text box.
                IDataObject clipboardData = Clipboard.GetDataObject();
                return (clipboardData != null && clipboardData.GetDataPresent(DataFormats.Text));
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var box = ActiveControl as TextBoxBase;
                return (box != null && box.CanUndo);
            }
        }

        #endregion

        #region IReloadDefaults implementation

        void IReloadDefaults.ReloadDefaults()
        {
            // Only the current card gets its defaults back, and the other cards keep their values.
            // LoadData then refreshes the controls from that card.
            if (m_currentFieldbus != null)
            {
                ((IReloadDefaults)m_currentFieldbus).ReloadDefaults();
            }
            LoadData();
        }

        #endregion


        /// <summary>
        /// Passed to every card's SendToIndicator, this returns false for every command it is
        /// given.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        private void fieldbusCardsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A click that clears the selection leaves the current card as it was. The Tag holds
            // the card's CommandSuffix, set in InitControls, which GetFieldbus uses to look up the
            // card.
            if (fieldbusCardsList.SelectedItems.Count > 0)
            {
                //ReSharper disable PossibleNullReferenceException
                //ReSharper disable AssignNullToNotNullAttribute
                var str = fieldbusCardsList.SelectedItems[0].Tag as string;
                //ReSharper restore AssignNullToNotNullAttribute
                //ReSharper restore PossibleNullReferenceException
                if (str != null)
                {
                    m_currentFieldbus = m_fieldbusCards.GetFieldbus(str);
                    LoadData();
                }
            }
        }


        private void InitControls()
        {
            bool foundFirstControl = false;
            foreach (Fieldbus fieldbus in m_fieldbusCards)
            {
                // Each item shows the card's CommandSuffix through a resource format string and
                // keeps the suffix in Tag for the lookup on selection.
                var listItem = new ListViewItem( string.Format(Resources.FieldbusControl_InitControls_Fieldbus_Card__0_, fieldbus.CommandSuffix))
                {
                    Tag = fieldbus.CommandSuffix
                };
                fieldbusCardsList.Items.Add(listItem);

                // The first card enumerated becomes current. Because the list view sorts its items
                // ascending, this card need not be the top item shown.
                if (!foundFirstControl)
                {
                    m_currentFieldbus = fieldbus;
                    listItem.Selected = true;
                    foundFirstControl = true;
                }
            }

            LoadControls();
        }

        private void LoadControls()
        {
            // With no cards, every General tab control is hidden and only the prompt label shows.
            // With cards, every control, the iRite and network panels included, is made visible
            // here, and LoadData later hides the ones that do not apply.
            if (m_fieldbusCards.GetFieldbusCards().Count > 0)
            {
                foreach (Control cntrl in TabPage1.Controls)
                {
                    cntrl.Visible = true;
                }

                // txtFieldbus is itself on TabPage1, so the loop just made it visible and this
                // line hides it again.
                txtFieldbus.Visible = false;
            }
            else
            {
                foreach (Control cntrl in TabPage1.Controls)
                {
                    cntrl.Visible = false;
                }

                txtFieldbus.Visible = true;
            }
        }

        /// <summary>
        /// ListControl has no Items collection, so ListBox and ComboBox are filled separately from
        /// the setting's human-readable choices. BeginUpdate and EndUpdate keep them from
        /// repainting once per item, and any other control type throws.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();

                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());

                listBox.EndUpdate();
            }
            else
            {
                var comboBox = listControl as ComboBox;
                if (comboBox != null)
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

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }


        /// <summary>
        /// Stores the raw text, so any range or format check is left to the setting's Value setter.
        /// An exception from the setter puts an Invalid Value mark on the box, and a successful
        /// write clears it. The node address boxes also use this path, so their ranges are whatever
        /// that setter enforces.
        /// </summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            if (!m_isLoading)
            {
                if (m_currentFieldbus != null && box != null)
                {
                    try
                    {
                        m_currentFieldbus[command].Value = box.Text;
                        ErrorProvider1.SetError(box, string.Empty);
                    }
                    catch (Exception)
                    {
                        ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(box, "Invalid Value");
                    }
                }
            }
        }

        /// <summary>
        /// Stores the human-readable form of ON or OFF, which LoadData later reads back through
        /// MachineValue. The cast assumes that the setting is a SerialCommandList.
        /// </summary>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (!m_isLoading)
            {
                if (m_currentFieldbus != null && box != null)
                {
                    var scl = (SerialCommandList)m_currentFieldbus[parameter];
                    scl.Value = scl.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
                }
            }
        }

        /// <summary>
        /// Stores the selected item's display text, which is one of the HumanReadableArray entries
        /// that LoadListControl added.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading)
            {
                if (m_currentFieldbus != null && control != null)
                {
                    m_currentFieldbus[command].Value = control.Text;
                }
            }
        }

        /// <summary>
        /// Parses with the current culture. Empty or non-numeric text throws inside the try and
        /// marks the box instead of changing the setting.
        /// </summary>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (!m_isLoading)
            {
                if (m_currentFieldbus != null && box != null)
                {
                    try
                    {
                        m_currentFieldbus[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                        ErrorProvider1.SetError(box, string.Empty);
                    }
                    catch (Exception)
                    {
                        ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(box, "Invalid Value");
                    }
                }
            }
        }

        /// <summary>
        /// Text that fails the IPv4 pattern is not stored and is marked Value out of range; only an
        /// exception from the setter gives Invalid Value. While the user types, partial text such
        /// as 192.168 stays flagged until all four parts are present.
        /// </summary>
        private void HandleIpAddressTextChanged(TextBox box, string command)
        {
            if (!m_isLoading)
            {
                if (m_currentFieldbus != null && box != null)
                {
                    try
                    {
                        if (ValidateIPv4(box.Text)) //Check that the string passed is IP Address
                        {
                            m_currentFieldbus[command].Value = box.Text;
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
                        ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(box, "Invalid Value");
                    }
                }
            }
        }

        private bool ValidateIPv4(string address)
        {
            string ipv4Pattern =
                "^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";

            return Regex.IsMatch(address, ipv4Pattern);
        }

        private void HandleValueLeave(TextBox box, string command)
        {
            if (!m_isLoading)
            {
                if (m_currentFieldbus != null && box != null)
                {
                    // Rewrites the box from the stored value, so text rejected while typing
                    // reverts to the last accepted value and its error mark is cleared.
                    box.Text = m_currentFieldbus[command].ToString(CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
            }
        }

        private void LoadData()
        {
            // Set before any control is assigned. Each assignment below fires a TextChanged,
            // SelectedIndexChanged or CheckedChanged handler, and this flag makes those handlers
            // skip writing back into the card.
            m_isLoading = true;

            if (m_currentFieldbus != null)
            {
                // The list is refilled for every card, and the stored value is selected by its
                // exact text. FindStringExact returns -1 when the value is not among the choices,
                // which leaves nothing selected.
                LoadListControl(lb_FB_DATAFORMAT_COMMAND, (SerialCommandList) m_currentFieldbus["FB.DATAFORMAT"]);
                lb_FB_DATAFORMAT_COMMAND.SelectedIndex =
                    lb_FB_DATAFORMAT_COMMAND.FindStringExact(m_currentFieldbus["FB.DATAFORMAT"].Value.ToString());

                LoadListControl(lb_FB_BYTESWAP_COMMAND, (SerialCommandList) m_currentFieldbus["FB.BYTESWAP"]);
                lb_FB_BYTESWAP_COMMAND.SelectedIndex =
                    lb_FB_BYTESWAP_COMMAND.FindStringExact(m_currentFieldbus["FB.BYTESWAP"].Value.ToString());

                // The check boxes compare MachineValue with ON, ignoring case, so any other stored
                // value shows as unchecked.
                cb_FB_NETWORK_DHCP.Checked = string.Compare(
                        ((SerialCommandList) m_currentFieldbus["FB.NETWORK.DHCP"]).MachineValue, "ON", true,
                        CultureInfo.InvariantCulture) == 0;
                tb_FB_NETWORK_IPADDRESS.Text =
                    m_currentFieldbus["FB.NETWORK.IPADDRESS"].ToString(CultureInfo.CurrentCulture);
                tb_FB_NETWORK_SUBNETMASK.Text =
                    m_currentFieldbus["FB.NETWORK.SUBNETMASK"].ToString(CultureInfo.CurrentCulture);
                tb_FB_NETWORK_GATEWAY.Text =
                    m_currentFieldbus["FB.NETWORK.GATEWAY"].ToString(CultureInfo.CurrentCulture);

                tb_FB_INPUT_NAME.Text = m_currentFieldbus["FB.INPUT.NAME"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(lb_FB_INPUT_TYPE, (SerialCommandList) m_currentFieldbus["FB.INPUT.TYPE"]);
                lb_FB_INPUT_TYPE.SelectedIndex =
                    lb_FB_INPUT_TYPE.FindStringExact(m_currentFieldbus["FB.INPUT.TYPE"].Value.ToString());

                tb_FB_INPUT_SIZE.Text = m_currentFieldbus["FB.INPUT.SIZE"].Value.ToString();

                tb_FB_OUTPUT_NAME.Text = m_currentFieldbus["FB.OUTPUT.NAME"].ToString(CultureInfo.CurrentCulture);

                LoadListControl(lb_FB_OUTPUT_TYPE, (SerialCommandList) m_currentFieldbus["FB.OUTPUT.TYPE"]);
                lb_FB_OUTPUT_TYPE.SelectedIndex =
                    lb_FB_OUTPUT_TYPE.FindStringExact(m_currentFieldbus["FB.OUTPUT.TYPE"].Value.ToString());

                tb_FB_OUTPUT_SIZE.Text = m_currentFieldbus["FB.OUTPUT.SIZE"].Value.ToString();

                tb_FB_DEVICENET_NODEADDRESS.Text =
                    m_currentFieldbus["FB.DEVICENET.NODEADDRESS"].ToString(CultureInfo.CurrentCulture);
                tb_FB_PROFIBUS_NODEADDRESS.Text =
                    m_currentFieldbus["FB.PROFIBUS.NODEADDRESS"].ToString(CultureInfo.CurrentCulture);
                cb_FB_PROFINET_S2REDUNDANCY.Checked = string.Compare(
                        ((SerialCommandList) m_currentFieldbus["FB.PROFINET.S2REDUNDANCY"]).MachineValue, "ON", true,
                        CultureInfo.InvariantCulture) == 0;

                tb_FB_NETWORKTYPET_COMMAND.Text =
                    m_currentFieldbus["FB.NETWORKTYPE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_PRODUCTNAME_COMMAND.Text =
                    m_currentFieldbus["FB.PRODUCTNAME"].ToString(CultureInfo.CurrentCulture);
                tb_FB_MODULETYPE_COMMAND.Text =
                    m_currentFieldbus["FB.MODULETYPE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_OUTPUT_WEIGHT_TYPE.Text =
                    m_currentFieldbus["FB.OUTPUT.WEIGHT.TYPE"].ToString(CultureInfo.CurrentCulture);

                cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.Checked = string.Compare(
                        ((SerialCommandList) m_currentFieldbus["FB.DEVICENET.NODEADDRESS.AUTODETECT"]).MachineValue,
                        "ON", true, CultureInfo.InvariantCulture) == 0;
                tb_FB_DEVICENET_DEVICETYPE.Text =
                    m_currentFieldbus["FB.DEVICENET.DEVICETYPE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_DEVICENET_PRODUCTCODE.Text =
                    m_currentFieldbus["FB.DEVICENET.PRODUCTCODE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_DEVICENET_SERIALNUMBER.Text =
                    m_currentFieldbus["FB.DEVICENET.SERIALNUMBER"].ToString(CultureInfo.CurrentCulture);
                tb_FB_DEVICENET_VENDORID.Text =
                    m_currentFieldbus["FB.DEVICENET.VENDORID"].ToString(CultureInfo.CurrentCulture);

                tb_FB_ETHERCAT_PRODUCTCODE.Text =
                    m_currentFieldbus["FB.ETHERCAT.PRODUCTCODE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_ETHERCAT_REVISION.Text =
                    m_currentFieldbus["FB.ETHERCAT.REVISION"].ToString(CultureInfo.CurrentCulture);
                tb_FB_ETHERCAT_VENDORID.Text =
                    m_currentFieldbus["FB.ETHERCAT.VENDORID"].ToString(CultureInfo.CurrentCulture);

                tb_FB_ETHERNETIP_DEVICETYPE.Text =
                    m_currentFieldbus["FB.ETHERNETIP.DEVICETYPE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_ETHERNETIP_PRODUCTCODE.Text =
                    m_currentFieldbus["FB.ETHERNETIP.PRODUCTCODE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_ETHERNETIP_SERIALNUMBER.Text =
                    m_currentFieldbus["FB.ETHERNETIP.SERIALNUMBER"].ToString(CultureInfo.CurrentCulture);
                tb_FB_ETHERNETIP_VENDORID.Text =
                    m_currentFieldbus["FB.ETHERNETIP.VENDORID"].ToString(CultureInfo.CurrentCulture);

                tb_FB_MODBUS_PRODUCTCODE.Text =
                    m_currentFieldbus["FB.MODBUS.PRODUCTCODE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_MODBUS_VENDORNAME.Text =
                    m_currentFieldbus["FB.MODBUS.VENDORNAME"].ToString(CultureInfo.CurrentCulture);
                tb_FB_MODBUS_VENDORURL.Text =
                    m_currentFieldbus["FB.MODBUS.VENDORURL"].ToString(CultureInfo.CurrentCulture);

                tb_FB_PROFIBUS_BUFFERMODE.Text =
                    m_currentFieldbus["FB.PROFIBUS.BUFFERMODE"].ToString(CultureInfo.CurrentCulture);
                tb_FB_PROFIBUS_IDENTNUMBER.Text =
                    m_currentFieldbus["FB.PROFIBUS.IDENTNUMBER"].ToString(CultureInfo.CurrentCulture);
                tb_FB_PROFIBUS_MANUFACTURERID.Text =
                    m_currentFieldbus["FB.PROFIBUS.MANUFACTURERID"].ToString(CultureInfo.CurrentCulture);
                tb_FB_PROFIBUS_ORDERID.Text =
                    m_currentFieldbus["FB.PROFIBUS.ORDERID"].ToString(CultureInfo.CurrentCulture);
                tb_FB_PROFIBUS_SERIALNUMBER.Text =
                    m_currentFieldbus["FB.PROFIBUS.SERIALNUMBER"].ToString(CultureInfo.CurrentCulture);
                cb_FB_PROFIBUS_SSAENABLED.Checked = string.Compare(
                        ((SerialCommandList) m_currentFieldbus["FB.PROFIBUS.SSAENABLED"]).MachineValue, "ON", true,
                        CultureInfo.InvariantCulture) == 0;

                tb_FB_PROFINET_DEVICEID.Text =
                    m_currentFieldbus["FB.PROFINET.DEVICEID"].ToString(CultureInfo.CurrentCulture);
                tb_FB_PROFINET_VENDORID.Text =
                    m_currentFieldbus["FB.PROFINET.VENDORID"].ToString(CultureInfo.CurrentCulture);

                //Select the appropriate network parameter panel
                SelectFieldbusPanel();
                UpdateiRiteADIPanelVisibility();
                EnableIPOptions();
            }

            // Cleared before the size updates, because UpdateInputSize and UpdateOutputSize do
            // nothing while it is set. Those updates round the loaded sizes to the type's multiple
            // and maximum and write the result back to both the card and the boxes.
            m_isLoading = false;

            if (m_currentFieldbus != null)
            {
                // The labels are rebuilt from the loaded types, replacing the fixed "Size (1 - 32,
                // Multiple of 4)" text set in the designer.
                UpdateInputSizeLabel();
                UpdateOutputSizeLabel();
                UpdateInputSize();
                UpdateOutputSize();
            }

        }

        /// <summary>
        /// Method to enable or disable the controls for the IP Options based on the state of the DHCP
        /// </summary>
        private void EnableIPOptions()
        {
            // A DHCP value of ON, in any letter case, disables the IP address, subnet and gateway
            // boxes; any other value enables them.
            var enableIp = !(string.Compare(((SerialCommandList)m_currentFieldbus["FB.NETWORK.DHCP"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0);
            tb_FB_NETWORK_IPADDRESS.Enabled = enableIp;
            tb_FB_NETWORK_SUBNETMASK.Enabled = enableIp;
            tb_FB_NETWORK_GATEWAY.Enabled = enableIp;
        }

        /// <summary>
        /// Make the appropriate Network Settings panel based on the selected Network Type
        /// </summary>
        private void SelectFieldbusPanel()
        {
            // The names must match exactly, case included. A network type matching none of the six
            // hides every panel, and at most one panel is ever visible.
            var networkType = m_currentFieldbus["FB.NETWORKTYPE"].Value.ToString();
            pnl_DeviceNet.Visible = networkType == "DeviceNET";
            pnl_EtherCat.Visible = networkType == "EtherCAT";
            pnl_EthernetIP.Visible = networkType == "EtherNet/IP";
            pnl_ModbusTCP.Visible = networkType == "Modbus TCP";
            pnl_ProfiBus.Visible = networkType == "PROFIBUS";
            pnl_ProfiNet.Visible = networkType == "PROFINET";
        }

        private void UpdateiRiteADIPanelVisibility()
        {
            // The iRite name, type and size panel and its caption show only when the data format
            // is exactly iRite.
            var dataFormat = m_currentFieldbus["FB.DATAFORMAT"].Value.ToString();
            pnl_iRite_ADI_Input_Settings.Visible = dataFormat == "iRite";
            lb_iRite_ADI_Input_Settings.Visible = dataFormat == "iRite";
        }

        #region Event Handlers

        private void lb_FB_BYTESWAP_COMMAND_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "FB.BYTESWAP");
        }

        private void lb_FB_DATAFORMAT_COMMAND_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "FB.DATAFORMAT");
            // This runs even during LoadData, because UpdateiRiteADIPanelVisibility does not check
            // m_isLoading.
            UpdateiRiteADIPanelVisibility();
        }

        private void cb_FB_NETWORK_DHCP_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "FB.NETWORK.DHCP");
            // This runs after the card is updated because EnableIPOptions reads DHCP from the
            // card, not from the check box.
            EnableIPOptions();
        }

        private void tb_FB_NETWORK_IPADDRESS_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FB.NETWORK.IPADDRESS");
        }

        private void tb_FB_NETWORK_IPADDRESS_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FB.NETWORK.IPADDRESS");
        }

        private void tb_FB_NETWORK_SUBNETMASK_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FB.NETWORK.SUBNETMASK");
        }

        private void tb_FB_NETWORK_SUBNETMASK_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FB.NETWORK.SUBNETMASK");
        }

        private void tb_FB_NETWORK_GATEWAY_TextChanged(object sender, EventArgs e)
        {
            HandleIpAddressTextChanged(sender as TextBox, "FB.NETWORK.GATEWAY");
        }

        private void tb_FB_NETWORK_GATEWAY_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FB.NETWORK.GATEWAY");
        }

        private void tb_FB_INPUT_NAME_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FB.INPUT.NAME");
        }

        private void tb_FB_INPUT_NAME_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FB.INPUT.NAME");
        }

        private void lb_FB_INPUT_TYPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "FB.INPUT.TYPE");

            // Relabels the box and re-rounds the size for the new type. For example, switching to
            // INT16 with a size of 7 stores 8. The label update also runs during LoadData, but
            // UpdateInputSize does nothing then.
            UpdateInputSizeLabel();
            UpdateInputSize();
        }

        private void tb_FB_INPUT_SIZE_TextChanged(object sender, EventArgs e)
        {
            // The error icon side is set even while loading, before the flag is tested.
            ErrorProvider1.SetIconAlignment((sender as TextBox), ErrorIconAlignment.MiddleLeft);

            if (!m_isLoading)
            {
                if (m_currentFieldbus != null)
                {
                    int size = 0;
                    // A failed parse leaves size at 0, which passes the maximum test, so int.Parse
                    // below then throws and the box gets Value out of Range. With INT32, 40
                    // exceeds 32 and is marked (max 32) without touching the card. With INT16, 3
                    // is stored as typed and is only rounded up to 4 on Leave.
                    int.TryParse(tb_FB_INPUT_SIZE.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out size);

                    string type = m_currentFieldbus["FB.INPUT.TYPE"].Value.ToString();
                    int maxSize = GetTypeMaxSize(type);

                    if (size <= maxSize)
                    {
                        try
                        {
                            m_currentFieldbus["FB.INPUT.SIZE"].Value = int.Parse(tb_FB_INPUT_SIZE.Text, CultureInfo.CurrentCulture);
                            ErrorProvider1.SetError((sender as TextBox), string.Empty);
                        }
                        catch (Exception)
                        {
                            ErrorProvider1.SetError((sender as TextBox), "Value out of Range");
                        }
                    }
                    else
                    {
                        ErrorProvider1.SetError((sender as TextBox), string.Format("Value out of Range (max {0})", maxSize));
                    }
                }
            }
        }

        private void tb_FB_INPUT_SIZE_Leave(object sender, EventArgs e)
        {
            ErrorProvider1.SetIconAlignment((sender as TextBox), ErrorIconAlignment.MiddleLeft);

            if (!m_isLoading)
            {
                if (m_currentFieldbus != null)
                {
                    // Leaving the box rounds the typed size up to the type's multiple and clamps
                    // it to the maximum, updating both the card and the box.
                    UpdateInputSize();
                }
            }
        }

        private void tb_FB_OUTPUT_NAME_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FB.OUTPUT.NAME");
        }

        private void tb_FB_OUTPUT_NAME_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FB.OUTPUT.NAME");
        }

        private void lb_FB_OUTPUT_TYPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the input side: relabel the box, then round the stored output size for the
            // new type.
            HandleListControlIndexChange(sender as ListControl, "FB.OUTPUT.TYPE");

            UpdateOutputSizeLabel();
            UpdateOutputSize();
        }

        private void tb_FB_OUTPUT_SIZE_TextChanged(object sender, EventArgs e)
        {
            ErrorProvider1.SetIconAlignment((sender as TextBox), ErrorIconAlignment.MiddleLeft);

            if (!m_isLoading)
            {
                if (m_currentFieldbus != null)
                {
                    int size = 0;
                    // Applies the same checks as the input size box, but against the output type's
                    // maximum.
                    int.TryParse(tb_FB_OUTPUT_SIZE.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out size);

                    string type = m_currentFieldbus["FB.OUTPUT.TYPE"].Value.ToString();
                    int maxSize = GetTypeMaxSize(type);

                    if (size <= maxSize)
                    {
                        try
                        {
                            m_currentFieldbus["FB.OUTPUT.SIZE"].Value = int.Parse(tb_FB_OUTPUT_SIZE.Text, CultureInfo.CurrentCulture);
                            ErrorProvider1.SetError((sender as TextBox), string.Empty);
                        }
                        catch (Exception)
                        {
                            ErrorProvider1.SetError((sender as TextBox), "Value out of Range");
                        }
                    }
                    else
                    {
                        ErrorProvider1.SetError((sender as TextBox), string.Format("Value out of Range (max {0})", maxSize));
                    }
                }
            }
        }

        private void tb_FB_OUTPUT_SIZE_Leave(object sender, EventArgs e)
        {
            ErrorProvider1.SetIconAlignment((sender as TextBox), ErrorIconAlignment.MiddleLeft);

            if (!m_isLoading)
            {
                if (m_currentFieldbus != null)
                {
                    UpdateOutputSize();
                }
            }
        }

        private void UpdateInputSizeLabel()
        {
            string type = m_currentFieldbus["FB.INPUT.TYPE"].Value.ToString();
            int maxSize = GetTypeMaxSize(type);
            // The label's lower bound is the multiple itself, so INT16 gives "Size (2 - 64,
            // Multiple of 2)" and BOOL gives "Size (32 - 1024, Multiple of 32)". This method is
            // not guarded by m_isLoading and needs a current card.
            int multiple = GetTypeMultiple(type);

            lb_InputSizeLabel.Text =
                string.Format("Size ({0} - {1}, Multiple of {2})", multiple, maxSize, multiple);
        }

        private void UpdateOutputSizeLabel()
        {
            string type = m_currentFieldbus["FB.OUTPUT.TYPE"].Value.ToString();
            int maxSize = GetTypeMaxSize(type);
            int multiple = GetTypeMultiple(type);

            lb_OutputSizeLabel.Text =
                string.Format("Size ({0} - {1}, Multiple of {2})", multiple, maxSize, multiple);
        }

        private void UpdateInputSize()
        {
            // Skipped during LoadData, which calls it again after clearing the flag.
            if (!m_isLoading)
            {
                string type = m_currentFieldbus["FB.INPUT.TYPE"].Value.ToString();

                int size = 0;
                // Unparsable text gives 0, which AdjustValueToMultipleAndMax leaves at 0. If
                // storing the size throws, the card and the box fall back to the type's multiple
                // instead.
                int.TryParse(tb_FB_INPUT_SIZE.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out size);
                int multiple = GetTypeMultiple(type);
                size = AdjustValueToMultipleAndMax(size, type);

                try
                {
                    m_currentFieldbus["FB.INPUT.SIZE"].Value = size;
                    // When this changes the text, tb_FB_INPUT_SIZE_TextChanged fires and stores
                    // the same value again, since the flag is already clear.
                    tb_FB_INPUT_SIZE.Text = size.ToString(CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    m_currentFieldbus["FB.INPUT.SIZE"].Value = multiple;
                    tb_FB_INPUT_SIZE.Text = string.Format("{0}", multiple);
                }
            }
        }

        private void UpdateOutputSize()
        {
            if (!m_isLoading)
            {
                string type = m_currentFieldbus["FB.OUTPUT.TYPE"].Value.ToString();

                int size = 0;
                int.TryParse(tb_FB_OUTPUT_SIZE.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out size);
                int multiple = GetTypeMultiple(type);
                size = AdjustValueToMultipleAndMax(size, type);

                try
                {
                    m_currentFieldbus["FB.OUTPUT.SIZE"].Value = size;
                    tb_FB_OUTPUT_SIZE.Text = size.ToString(CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    m_currentFieldbus["FB.OUTPUT.SIZE"].Value = multiple;
                    tb_FB_OUTPUT_SIZE.Text = string.Format("{0}", multiple);
                }
            }
        }

        /// <summary>
        /// Any type string not listed falls back to 128. For example, UINT64 allows up to 16, while
        /// an unlisted type allows up to 128.
        /// </summary>
        private int GetTypeMaxSize(string type)
        {
            switch (type)
            {
                case "BOOL":
                    return 1024;
                case "INT16":
                case "UINT16":
                    return 64;
                case "INT32":
                case "UINT32":
                    return 32;
                case "UINT64":
                    return 16;
                default:
                    return 128;
            }
        }

        /// <summary>
        /// Unlisted types fall back to 4, which pairs with the 128 default maximum. A multiple of 1
        /// accepts any size up to the maximum unchanged.
        /// </summary>
        private int GetTypeMultiple(string type)
        {
            switch (type)
            {
                case "BOOL":
                    return 32;
                case "INT16":
                case "UINT16":
                    return 2;
                case "INT32":
                case "UINT32":
                case "UINT64":
                    return 1;
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Rounds up, never down, and then clamps. With BOOL, 40 % 32 = 8, so 40 + 24 = 64. With
        /// INT16, 65 becomes 66 and is clamped to 64. An unlisted type turns 130 into 132 and then
        /// 128, and 0 is already a multiple, so it stays 0.
        /// </summary>
        private int AdjustValueToMultipleAndMax(int value, string type)
        {
            int maxSize = GetTypeMaxSize(type);
            int multiple = GetTypeMultiple(type);

            int modulus = value % multiple;
            if (modulus != 0)
            {
                value += (multiple - modulus);
            }

            if (value > maxSize)
            {
                value = maxSize;
            }

            return value;
        }
        /// <summary>
        /// The node address is stored as typed through the string path, and the Leave handler then
        /// shows what the card kept.
        /// </summary>
        private void tb_FB_DEVICENET_NODEADDRESS_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FB.DEVICENET.NODEADDRESS");
        }

        private void tb_FB_DEVICENET_NODEADDRESS_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FB.DEVICENET.NODEADDRESS");
        }
        private void tb_FB_PROFIBUS_NODEADDRESS_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "FB.PROFIBUS.NODEADDRESS");
        }

        private void tb_FB_PROFIBUS_NODEADDRESS_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "FB.PROFIBUS.NODEADDRESS");
        }
        /// <summary>
        /// The check state is stored in the card as the human-readable form of ON or OFF.
        /// </summary>
        private void cb_FB_PROFINET_S2REDUNDANCY_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "FB.PROFINET.S2REDUNDANCY");
        }

        #endregion
    }
}
