namespace EVTADOR.Revolution.revqube3.Communications
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.revqube3.Base;

    /// <summary>
    /// User Control to hold the Comm controls
    /// </summary>
    public partial class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Collection of all the Comm ports of the indicator
        /// </summary>
        private readonly CommPortCollection m_commPorts;

        /// <summary>
        /// The app settings
        /// </summary>
        private readonly AppSettings m_settings;

        /// <summary>
        /// Suppresses the change handlers while the controls are being loaded
        /// </summary>
        private bool m_isLoading;

        /// <summary>
        /// The selected port to manage
        /// </summary>
        private CommPort m_selectedPort;

        /// <summary>
        /// Indicator being managed
        /// </summary>
        private Indicator m_indicator;

        /// <summary>
        /// Text view of the comm settings
        /// </summary>
        private RichTextBox m_rtfTextView;

        /// <summary>
        /// Initializes a new instance of the CommControl class.
        /// </summary>
        /// <param name="indicator">Indicator being managed</param>
        public CommControl(Indicator indicator)
        {
            this.InitializeComponent();

            // This subscription is removed in Dispose so the settings object does not keep this
            // control alive.
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

            this.lblTitle.TileImage = m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_indicator = indicator;
            m_commPorts = indicator.CommPorts;
            // This runs last because the port labels depend on m_indicator's option card slots.
            this.LoadPortsList();
        }

        #region IChildDownload Members

        /// <summary>
        /// Handles a failure on downloading. This control does not handle this event.
        /// </summary>
        /// <param name="command">The COMM command that failed</param>
        /// <returns>False - indicating the parent needs to do something</returns>
        private bool DownloadScreenErrHandler(string command)
        {
            // Returning false leaves the handling of a failed command to the caller.
            return false;
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Gets a printable version of the class
        /// </summary>
        /// <param name="pc">Print Controller</param>
        /// <returns>The class dump of all the indicator comm settings</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Printing covers all ports, not just the selected one.
            return ((IChildPrint)m_commPorts).GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Gets the information from the indicator
        /// </summary>
        /// <param name="indicatorComm">Indicator comm object to use</param>
        /// <returns>True if successful, false otherwise</returns>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Only the selected port is read. The controls are then reloaded from it, and false is
            // returned when no port is selected.
            if (m_selectedPort != null)
            {
                bool returnValue = m_selectedPort.GetFromIndicator(indicatorComm, true);
                this.LoadData();

                return returnValue;
            }

            return false;
        }

        /// <summary>
        /// Send the loaded settings to the indicator
        /// </summary>
        /// <param name="indicatorComm">Indicator comm object to use</param>
        /// <returns>True if successful, false otherwise</returns>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // With no port selected nothing is sent and the result is false.
            return (m_selectedPort != null) && m_selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        #endregion

        #region IChildView Members

        /// <summary>
        /// Sets the current view mode on this form
        /// </summary>
        /// <param name="newView">Mode to set this form to</param>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();

            // Tile view throws away the text view entirely. It is rebuilt from current data the
            // next time the text view is chosen.
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    // Turn off the RTF display and dispose it
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                // Show the tile controls
                this.tabSections.Visible = true;
                this.splVSplitter.Visible = true;
                this.lvwPorts.Visible = true;
                this.panel3.Visible = true;
            }
            else if (m_rtfTextView == null)
            {
                // Hide the tile controls
                this.tabSections.Visible = false;
                this.splVSplitter.Visible = false;
                this.lvwPorts.Visible = false;
                this.panel3.Visible = false;

                // Create the RTF view and set everything up for that
                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;
                Panel2.Controls.Add(m_rtfTextView);
                StringBuilder rtf = new StringBuilder();
                // The text is plain text, taken once when the view is created. Later edits do not
                // update it.
                rtf.Append(m_commPorts.GetTextViewData());

                m_rtfTextView.Text = rtf.ToString();
                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }

            this.ResumeLayout(true);
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Copies the text if the focus is within an editable field
        /// </summary>
        void IClipboard.Copy()
        {
            // Only text boxes take part in clipboard operations. The list boxes and checkboxes are
            // ignored.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase editControl = (TextBoxBase)this.ActiveControl;
                if (editControl.SelectionLength > 0)
                {
                    editControl.Copy();
                }
            }
        }

        /// <summary>
        /// Cuts the text if the focus is within an editable field
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase editControl = (TextBoxBase)this.ActiveControl;
                if (editControl.SelectionLength > 0)
                {
                    editControl.Cut();
                }
            }
        }

        /// <summary>
        /// Pastes the clipboard text into the current field if it is editable and
        /// the clipboard contains text
        /// </summary>
        void IClipboard.Paste()
        {
            // Paste is skipped unless the clipboard holds text.
            if (this.ActiveControl is TextBoxBase && Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true)
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        /// <summary>
        /// Undos the last edit that occurred if applicable
        /// </summary>
        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase editControl = (TextBoxBase)this.ActiveControl;
                if (editControl.CanUndo)
                {
                    editControl.Undo();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user can copy something
        /// </summary>
        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase editControl = this.ActiveControl as TextBoxBase;
                return (editControl != null) && (editControl.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user can cut something
        /// </summary>
        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase editControl = this.ActiveControl as TextBoxBase;
                return (editControl != null) && (editControl.SelectionLength > 0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current field can paste the contents of the clipboard
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject data = Clipboard.GetDataObject();
                return (data != null) && data.GetDataPresent(DataFormats.Text);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current field can be undone
        /// </summary>
        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase editControl = this.ActiveControl as TextBoxBase;
                return (editControl != null) && editControl.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Resets the Comm port selected to defaults
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_selectedPort).ReloadDefaults();
            // The controls are reloaded so they show the defaults that were just restored.
            this.LoadData();
        }

        #endregion

        #region Code To Load UI And Add Handlers

        /// <summary>
        /// Loads each ListControl with appropriate values from the command
        /// </summary>
        /// <param name="listControl">List control to load the values into</param>
        /// <param name="command">The command whose values will be parsed and loaded</param>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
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

            // Only ListBox and ComboBox are supported. Any other ListControl is a programming
            // error.
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Handles a check changed event for an ON_OFF type checkbox
        /// </summary>
        /// <param name="box">CheckBox changed</param>
        /// <param name="parameter">Name of Parameter to update</param>
        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (!m_isLoading && m_selectedPort != null && box != null)
            {
                SerialCommandList cmd = (SerialCommandList)m_selectedPort[parameter];
                // The checkbox stores the human-readable form of "ON" or "OFF", not the raw word.
                // LoadData reads MachineValue back to set Checked.
                cmd.Value = cmd.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
            }
        }

        /// <summary>
        /// Handles a ListControl SelectedIndexChanged event
        /// </summary>
        /// <param name="control">ListControl changed</param>
        /// <param name="command">Command to be updated</param>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading && m_selectedPort != null && control != null)
            {
                // The selected item's display text is stored as the value. The list was filled
                // from the same command's HumanReadableArray.
                m_selectedPort[command].Value = control.Text;
            }
        }

        /// <summary>
        /// Handles a TextBox being modified for an integer value
        /// </summary>
        /// <param name="box">TextBox containing the value</param>
        /// <param name="command">Command to set with the value if it's valid</param>
        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && m_selectedPort != null && box != null)
            {
                try
                {
                    // A blank or non-numeric entry leaves the port value unchanged and shows an
                    // error icon. It does not stop the user typing.
                    m_selectedPort[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
                    this.ErrorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    this.ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    this.ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// Handles a value leave event for a textbox
        /// </summary>
        /// <param name="box">TextBox that the event came from</param>
        /// <param name="command">Name of the command so we don't have to hardcode</param>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (!m_isLoading && m_selectedPort != null && box != null)
            {
                // Leaving the box rewrites it from the stored value, which discards any invalid
                // text. The new text raises TextChanged, which parses a valid number and clears
                // the error again.
                box.Text = m_selectedPort[command].ToString(CultureInfo.CurrentCulture);
                this.ErrorProvider1.SetError(box, string.Empty);
            }
        }

        /// <summary>
        /// Loads the data from the comm port selected
        /// </summary>
        private void LoadData()
        {
            // Every assignment below raises the designer-wired change handlers. The flag makes
            // those handlers ignore the events, so loading a port never writes the displayed
            // values back into it.
            m_isLoading = true;

            if (m_selectedPort != null)
            {
                try
                {
                    // SelectedItems[0] throws when the list has no selection. In that case the tab
                    // is titled from the port's command suffix instead, so LoadData can still run
                    // from sync or reload-defaults calls.
                    this.TabPage1.Text = this.lvwPorts.SelectedItems[0].Text ?? string.Empty;
                }
                catch
                {
                    this.TabPage1.Text = "Port " + m_selectedPort.CommandSuffix;
                }

                this.LoadListControl(this.baudRateList, (SerialCommandList)m_selectedPort["EDP.BAUD"]);
                // FindStringExact returns -1 when the stored value is not in the list. Setting
                // SelectedIndex to -1 leaves nothing selected rather than throwing.
                this.baudRateList.SelectedIndex = this.baudRateList.FindStringExact(m_selectedPort["EDP.BAUD"].ToString());

                this.LoadListControl(this.dataBitsList, (SerialCommandList)m_selectedPort["EDP.BITS"]);
                this.dataBitsList.SelectedIndex = this.dataBitsList.FindStringExact(m_selectedPort["EDP.BITS"].ToString());

                this.LoadListControl(this.triggerList, (SerialCommandList)m_selectedPort["EDP.TRIGGER"]);
                this.triggerList.SelectedIndex = this.triggerList.FindStringExact(m_selectedPort["EDP.TRIGGER"].ToString());

                this.LoadListControl(this.portTypeList, (SerialCommandList)m_selectedPort["EDP.TYPE"]);
                this.portTypeList.SelectedIndex = this.portTypeList.FindStringExact(m_selectedPort["EDP.TYPE"].ToString());

                this.LoadListControl(this.stopBitsList, (SerialCommandList)m_selectedPort["EDP.STOPBITS"]);
                this.stopBitsList.SelectedIndex = this.stopBitsList.FindStringExact(m_selectedPort["EDP.STOPBITS"].ToString());

                this.LoadListControl(this.terminationList, (SerialCommandList)m_selectedPort["EDP.TERMIN"]);
                this.terminationList.SelectedIndex = this.terminationList.FindStringExact(m_selectedPort["EDP.TERMIN"].ToString());

                this.eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                this.commandEcho.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                this.responseCheckBox.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                this.tb_RSPDLY.Text = m_selectedPort["EDP.RSPDLY"].ToString(CultureInfo.CurrentCulture);

                // Port "#1" has no RS-485 address or duplex setting, so those controls are hidden
                // and emptied for it. Every other port loads and shows them.
                if (m_selectedPort.CommandSuffix != "#1")
                {
                    this.addressTextBox.Text = ((SerialCommandInt)m_selectedPort["EDP.ADDRESS"]).ToString(CultureInfo.CurrentCulture);
                    this.addressTextBox.Enabled = true;
                    this.addressTextBox.Visible = true;
                    this.addressLabel.Visible = true;
                    this.LoadListControl(this.duplexListBox, (SerialCommandList)m_selectedPort["EDP.DUPLEX"]);
                    this.duplexListBox.SelectedIndex = this.duplexListBox.FindStringExact(m_selectedPort["EDP.DUPLEX"].ToString());
                    this.duplexListBox.Enabled = true;
                    this.duplexListBox.Visible = true;
                    this.duplexLabel.Visible = true;
                }
                else
                {
                    this.addressTextBox.Clear();
                    this.addressTextBox.Enabled = false;
                    this.addressTextBox.Visible = false;
                    this.addressLabel.Visible = false;
                    this.duplexListBox.Items.Clear();
                    this.duplexListBox.Enabled = false;
                    this.duplexListBox.Visible = false;
                    this.duplexLabel.Visible = false;
                }

                // This must run after the address and duplex controls are enabled above. A FLDBUS
                // trigger then disables them again.
                this.SetParameterViewForTriggerFLDBUS();
            }

            // Handlers respond again from here. Any user edit after this point goes straight into
            // m_selectedPort.
            m_isLoading = false;
        }

        /// <summary>
        /// EDP.RESPONSE checked state has changed
        /// </summary>
        /// <param name="sender">Checkbox object</param>
        /// <param name="e">Not used</param>
        private void responseCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as CheckBox, "EDP.RESPONSE");
        }

        /// <summary>
        /// EDP.STOPBITS selection has changed
        /// </summary>
        /// <param name="sender">A ListControl object</param>
        /// <param name="e">Not used</param>
        private void stopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "EDP.STOPBITS");
        }

        /// <summary>
        /// EDP.TERMIN selection has changed
        /// </summary>
        /// <param name="sender">A ListControl object</param>
        /// <param name="e">Not used</param>
        private void terminationList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "EDP.TERMIN");
        }

        /// <summary>
        /// EDP.EOLDLY text has changed
        /// </summary>
        /// <param name="sender">A textbox object</param>
        /// <param name="e">Not used</param>
        public void eolDelay_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "EDP.EOLDLY");
        }

        /// <summary>
        /// EDP.EOLDLY - cursor has left the control
        /// </summary>
        /// <param name="sender">TextBox that has a new value entered</param>
        /// <param name="e">Not used</param>
        private void eolDelay_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "EDP.EOLDLY");
        }

        /// <summary>
        /// EDP.TRIGGER selection has changed
        /// </summary>
        /// <param name="sender">A ListControl object</param>
        /// <param name="e">Not used</param>
        private void inputTypeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "EDP.TRIGGER");
            // Run after the trigger value is stored, because the enable state is read from the
            // port, not from the list.
            this.SetParameterViewForTriggerFLDBUS();
        }

        private void portTypeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "EDP.TYPE");
        }

        private void duplexListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "EDP.DUPLEX");
        }

        private void addressTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "EDP.ADDRESS");
        }

        private void addressTextBox_Leave(object sender, System.EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "EDP.ADDRESS");
        }

        /// <summary>
        /// EDP.BAUD selection has changed
        /// </summary>
        /// <param name="sender">A ListControl object</param>
        /// <param name="e">Not used</param>
        private void baudRateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "EDP.BAUD");
        }

        /// <summary>
        /// EDP.ECHO checked state has changed
        /// </summary>
        /// <param name="sender">Checkbox object</param>
        /// <param name="e">Not used</param>
        private void commandEcho_CheckedChanged(object sender, EventArgs e)
        {
            this.HandleCheckBoxChange_ON_OFF(sender as CheckBox, "EDP.ECHO");
        }

        /// <summary>
        /// EDP.BITS selection has changed
        /// </summary>
        /// <param name="sender">A ListControl object</param>
        /// <param name="e">Not used</param>
        private void dataBitsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HandleListControlIndexChange(sender as ListControl, "EDP.BITS");
        }

        /// <summary>
        /// EDP.RSPDLY textbox has changed
        /// </summary>
        private void tb_RSPDLY_TextChanged(object sender, EventArgs e)
        {
            this.HandleIntegerTextChanged(sender as TextBox, "EDP.RSPDLY");
        }

        /// <summary>
        /// EDP.RSPDLY - cursor has left the control
        /// </summary>
        /// <param name="sender">Textbox that has a new value entered</param>
        /// <param name="e">Not Used</param>
        private void tb_RSPDLY_Leave(object sender, EventArgs e)
        {
            this.HandleValueLeave(sender as TextBox, "EDP.RSPDLY");
        }

        #endregion

        #region Code To Show Port Selection

        /// <summary>
        /// Loads the port listview with the appropriate selections
        /// </summary>
        private void LoadPortsList()
        {
            this.lvwPorts.BeginUpdate();
            try
            {
                this.lvwPorts.Items.Clear();

                foreach (CommPort commPort in m_commPorts)
                {
                    // A new item has a null Tag. Any case below whose card check fails leaves it
                    // that way, so the port is skipped by the Tag test at the end.
                    ListViewItem item = new ListViewItem();

                    switch (commPort.CommandSuffix)
                    {
                        case "#1":
                            item = new ListViewItem("Port #1 (RS232)", 0) { Tag = commPort.CommandSuffix };
                            // Port #1 is preselected so a port is loaded without a user click.
                            item.Selected = true;
                            break;

                        case "#2":
                            item = new ListViewItem("Port #2 (RS422/485)", 0) { Tag = commPort.CommandSuffix };
                            break;

                        case "#3":
                            // Slot 1 hardware starting "61" gives two channels (ports #3 and #4).
                            // Hardware starting "65" gives only port #3. Anything else lists
                            // neither.
                            if (m_indicator.OptionCardHardwareSlot1.StartsWith("61"))
                            {
                                item = new ListViewItem("Port #3 (Opt Slot 1 Channel 1)", 0) { Tag = commPort.CommandSuffix };
                            }
                            else if (m_indicator.OptionCardHardwareSlot1.StartsWith("65"))
                            {
                                item = new ListViewItem("Port #3 (Opt Slot 1 Fiber)", 0) { Tag = commPort.CommandSuffix };
                            }

                            break;

                        case "#4":
                            if (m_indicator.OptionCardHardwareSlot1.StartsWith("61"))
                            {
                                item = new ListViewItem("Port #4 (Opt Slot 1 Channel 2)", 0) { Tag = commPort.CommandSuffix };
                            }

                            break;

                        case "#5":
                            // The same rule applies to slot 2 and ports #5 and #6.
                            if (m_indicator.OptionCardHardwareSlot2.StartsWith("61"))
                            {
                                item = new ListViewItem("Port #5 (Opt Slot 2 Channel 1)", 0) { Tag = commPort.CommandSuffix };
                            }
                            else if (m_indicator.OptionCardHardwareSlot2.StartsWith("65"))
                            {
                                item = new ListViewItem("Port #5 (Opt Slot 2 Fiber)", 0) { Tag = commPort.CommandSuffix };
                            }

                            break;

                        default:
                            // Every suffix not matched above is labelled as port #6 and depends on
                            // slot 2.
                            if (m_indicator.OptionCardHardwareSlot2.StartsWith("61"))
                            {
                                item = new ListViewItem("Port #6 (Opt Slot 2 Channel 2)", 0) { Tag = commPort.CommandSuffix };
                            }

                            break;
                    }

                    // Items only get a Tag when they are listed. lvwPorts_SelectedIndexChanged
                    // relies on the Tag to find the port.
                    if ((item != null) && (item.Tag != null))
                    {
                        this.lvwPorts.Items.Add(item);
                    }
                }
            }
            finally
            {
                this.lvwPorts.EndUpdate();
            }
        }

        /// <summary>
        /// Selected port changed -change loaded data
        /// </summary>
        /// <param name="sender">ListView control</param>
        /// <param name="e">Not used</param>
        private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvwPorts.SelectedItems.Count > 0)
            {
                // The Tag holds the command suffix and is the key passed to GetCommPort.
                string index = this.lvwPorts.SelectedItems[0].Tag as string;
                if (index != null)
                {
                    m_selectedPort = m_commPorts.GetCommPort(index);
                    this.LoadData();
                }
            }
        }

        /// <summary>
        /// Change display for items not appropriate when FLDBUS is selected
        /// </summary>
        private void SetParameterViewForTriggerFLDBUS()
        {
            // MachineValue is compared without regard to case. Any trigger other than FLDBUS
            // leaves every field editable.
            var trigger = string.Compare(((SerialCommandList)m_selectedPort["EDP.TRIGGER"]).MachineValue, "FLDBUS", true, CultureInfo.InvariantCulture);
            var active = trigger != 0;
            this.baudRateList.Enabled = active;
            this.dataBitsList.Enabled = active;
            this.stopBitsList.Enabled = active;
            this.eolDelay.Enabled = active;
            this.terminationList.Enabled = active;
            this.commandEcho.Enabled = active;
            this.responseCheckBox.Enabled = active;
            this.addressTextBox.Enabled = active;
            this.duplexListBox.Enabled = active;
            this.tb_RSPDLY.Enabled = active;
            this.portTypeList.Enabled = active;

            // Under a FLDBUS trigger, every port except "#1" is forced to port type "RS-485". The
            // list selection follows the forced value.
            if (!active && m_selectedPort.CommandSuffix != "#1")
            {
                m_selectedPort["EDP.TYPE"].Value = "RS-485";
                // Outside LoadData this raises portTypeList_SelectedIndexChanged. That writes the
                // same "RS-485" text back into EDP.TYPE.
                this.portTypeList.SelectedIndex = this.portTypeList.FindStringExact(m_selectedPort["EDP.TYPE"].ToString());
            }
        }

        #endregion

        #region Code Called When App Settings Changes

        /// <summary>
        /// Handles the settings changed event when background or BG color changes
        /// </summary>
        /// <param name="sender">The AppSettings object calling this method</param>
        /// <param name="e">Arguments of the settings that changed</param>
        private void SettingsChanged(object sender, EventArgs e)
        {
            this.lblTitle.TileImage = m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Called when the Dispose method is called
        /// </summary>
        /// <param name="disposing">Whether the objects should be explicitly disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate to the same method and target compares equal, so this removes the
                // handler added in the constructor.
                m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
