/*
 * A WinForms control that lets the user view and edit an indicator's serial port settings, one
 * port at a time. The constructor fills a list view with one entry per port, and each entry's tag
 * holds the port's command suffix. Selecting an entry looks that port up, and LoadData copies its
 * parameters into the list boxes, check boxes and text boxes. Edits go back to the selected port
 * through shared handlers, which do nothing while m_isLoading is set. Sync calls read or send only
 * the selected port, while printing, the text view and reloading defaults work on the whole
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev682.v114.Base;
using SystemText = System.Text;
using SystemWinForms = System.Windows.Forms;

namespace EVTADOR.Revolution.rev682.v114.Communications
{
    /// <summary>
    /// UI Control for displaying Comm port settings
    /// </summary>
    public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region Constructors

        /// <summary>
        /// Create the control instance for displaying the COMM ports
        /// </summary>
        /// <param name="indicator">Indicator instance containing the port info to display</param>
        public CommControl(Indicator indicator)
        {
            // InitializeComponent has to run first, because the lines that follow set properties
            // on lblTitle and fill lvwPorts, and those fields are null until it creates them.
            InitializeComponent();
            m_settings = AppSettings.Create();
            // Dispose removes this subscription again, so the settings object stops holding a
            // reference to this control after it is disposed.
            m_settings.SettingsChanged += this.SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            m_commPorts = indicator.CommPorts;
            // The port editors are filled by the list view's SelectedIndexChanged handler, not
            // here. LoadPortsList only marks the "#1" entry as selected.
            LoadPortsList();
        }

        /// <summary>
        /// This callback is passed to SendToIndicator. It ignores the command string and returns
        /// false in every case.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }
        #endregion

        #region IChildPrint Interface Implementation
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Printing covers the whole port collection, not just the selected port. The cast only
            // succeeds at runtime if the collection implements IChildPrint.
            return ((IChildPrint)m_commPorts).GetPrintData(pc);
        }
        #endregion

        #region IChildSync Interface Implementation
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Only the selected port is read from the indicator. With no selection, nothing is
            // read and the method returns false.
            if (m_selectedPort != null)
            {
                bool result = m_selectedPort.GetFromIndicator(indicatorComm, true);
                // The editors are refreshed after the read whatever its result, so they show the
                // port's current values.
                LoadData();
                return result;
            }

            return false;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // Like GetFromIndicator, this sends only the selected port and returns false when none
            // is selected.
            return (m_selectedPort != null)
                       ? m_selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler)
                       : false;
        }
        #endregion //IChildSync Interface Implementation

        #region IChildView Interface Implementation
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            // ControllerGraphics brings back the editing layout: the text view is removed from
            // Panel2 before it is disposed, then the hidden controls are shown again.
            if (ChildViewType.ControllerGraphics == newView)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    this.Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
                splVSplitter.Visible = true;
                lvwPorts.Visible = true;
                panel3.Visible = true;
            }
            else if (m_rtfTextView == null)
            {
                tabSections.Visible = false;
                splVSplitter.Visible = false;
                lvwPorts.Visible = false;
                panel3.Visible = false;
                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;
                this.Panel2.Controls.Add(m_rtfTextView);
                StringBuilder rtfString = new StringBuilder();
                rtfString.Append(m_commPorts.GetTextViewData());
                // The collection's text is assigned to Text, not Rtf, so it is shown exactly as
                // returned, with no rich-text formatting applied.
                m_rtfTextView.Text = rtfString.ToString();
                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
            // Layout was suspended at the top so that the controls being hidden, shown, added or
            // removed are laid out once here instead of after every change.
            this.ResumeLayout(true);
        }
        #endregion

        #region IClipboard Members

        void IClipboard.Copy()
        {
            // Of the controls in this file, only eolDelay, addressTextBox and the text view derive
            // from TextBoxBase. When a list box or the port list has focus, clipboard commands do
            // nothing.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
                if (textbox.SelectionLength > 0)
                    textbox.Copy();
            }
        }

        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
                if (textbox.SelectionLength > 0)
                    textbox.Cut();
            }
        }

        void IClipboard.Paste()
        {
            // The null-conditional call gives null when there is no data object, and "== true"
            // turns that null into false, so Paste only runs when text is on the clipboard.
            if (this.ActiveControl is TextBoxBase && Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true)
            {
                TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
                textbox.Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
                if (textbox.CanUndo)
                    textbox.Undo();
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase textbox = this.ActiveControl as TextBoxBase;
                if (textbox != null)
                    return (textbox.SelectionLength > 0);
                return false;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase textbox = this.ActiveControl as TextBoxBase;
                if (textbox != null)
                    return (textbox.SelectionLength > 0);
                return false;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // CanPaste checks only the clipboard contents. Paste itself also needs the active
                // control to be a text box.
                IDataObject data = Clipboard.GetDataObject();
                if (data != null)
                    return data.GetDataPresent(DataFormats.Text);
                return false;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase textbox = this.ActiveControl as TextBoxBase;
                if (textbox != null)
                    return textbox.CanUndo;
                return false;
            }
        }

        #endregion IClipboard Members

        #region IReloadDefaults Interface Implementation
        void IReloadDefaults.ReloadDefaults()
        {
            // Defaults are reloaded for every port in the collection, and then only the selected
            // port's values are shown again.
            m_commPorts.ReloadDefaults();
            LoadData();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handle the setting changed notification
        /// </summary>
        /// <param name="sender">ProfileSetList sender</param>
        /// <param name="e">Event args</param>
        private void SettingsChanged(object sender, System.EventArgs e)
        {
            // These are the same two assignments as in the constructor, repeated so the title
            // keeps in step when the settings change.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Replaces the items with the parameter's human-readable choices. BeginUpdate and
        /// EndUpdate keep the control from repainting while it is cleared and refilled. Any control
        /// other than a ListBox or ComboBox throws. Every call in this file passes a ListBox.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            if (listControl is ListBox)
            {
                ListBox listbox = (ListBox)listControl;
                listbox.BeginUpdate();
                listbox.Items.Clear();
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
                throw new System.ApplicationException("Control type must be a listbox or combobox");
            }
        }

        private void LoadPortsList()
        {
            this.lvwPorts.BeginUpdate();
            try
            {
                // Each entry's Tag holds the port's command suffix, and the selection handler uses
                // it as the lookup key for GetCommPort.
                lvwPorts.Items.Clear();
                foreach (CommPort commPort in m_commPorts)
                {
                    // Suffixes "#1" to "#4" get their own captions, and every other suffix is
                    // captioned "Port #5 (Option Card)". Because lvwPorts sorts in ascending
                    // order, entries appear in caption order, not collection order.
                    switch (commPort.CommandSuffix)
                    {
                        case "#1":
                            ListViewItem item1 = new ListViewItem("Port #1 (RS232-1)", 0);
                            item1.Tag = commPort.CommandSuffix;
                            lvwPorts.Items.Add(item1);
                            item1.Selected = true;
                            break;
                        case "#2":
                            ListViewItem item2 = new ListViewItem("Port #2 (RS232-2)", 0);
                            item2.Tag = commPort.CommandSuffix;
                            lvwPorts.Items.Add(item2);
                            break;
                        case "#3":
                            ListViewItem item3 = new ListViewItem("Port #3 (RS485/422)", 0);
                            item3.Tag = commPort.CommandSuffix;
                            lvwPorts.Items.Add(item3);
                            break;
                        case "#4":
                            ListViewItem item4 = new ListViewItem("Port #4 (Option Card)", 0);
                            item4.Tag = commPort.CommandSuffix;
                            lvwPorts.Items.Add(item4);
                            break;
                        default:
                            ListViewItem item5 = new ListViewItem("Port #5 (Option Card)", 0);
                            item5.Tag = commPort.CommandSuffix;
                            lvwPorts.Items.Add(item5);
                            break;
                    }
                }
            }
            finally
            {
                // EndUpdate is in a finally block so the list view starts repainting again even if
                // going through the collection throws.
                this.lvwPorts.EndUpdate();
            }
        }

        private void lvwPorts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing the selection in a ListView can fire this event once for the deselection
            // and again for the new selection. The count check skips the empty in-between state,
            // and m_selectedPort keeps its last value.
            if (lvwPorts.SelectedItems.Count > 0)
            {
                string key = lvwPorts.SelectedItems[0].Tag as string;
                if (key != null)
                {
                    m_selectedPort = m_commPorts.GetCommPort(key);
                    LoadData();
                }
            }
        }

        private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
        {
            if (!m_isLoading && m_selectedPort != null && box != null)
            {
                // The stored value is set from the human-readable form of "ON" or "OFF", while
                // LoadData reads the check state back from MachineValue.
                SerialCommandList commandInfo = (SerialCommandList)m_selectedPort[parameter];
                commandInfo.Value = (box.Checked) ? commandInfo.ParameterList.GetHumanReadable("ON") :
                                                    commandInfo.ParameterList.GetHumanReadable("OFF");
            }
        }

        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading && m_selectedPort != null && control != null)
            {
                // For a ListBox, Text is the text of the selected item, which is one of the
                // human-readable strings LoadListControl added.
                m_selectedPort[command].Value = control.Text;
            }
        }

        private void HandleIntegerTextChanged(TextBox box, string command)
        {
            // Every change to the text is parsed. A bad entry leaves the stored value unchanged
            // and shows an error icon instead of throwing.
            if (!m_isLoading && m_selectedPort != null && box != null)
            {
                try
                {
                    // Verify valid value is entered
                    m_selectedPort[command].Value = int.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
                    // Parsing uses the current culture. For example, "25" stores 25 and clears the
                    // error, while "" or "2x" throws FormatException and lands in the catch.
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch (System.Exception)
                {
                    // set error provider information to indicate invalid value
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        private void HandleValueLeave(TextBox box, string command)
        {
            // replace with correct value if invalid value was entered
            if (!m_isLoading && m_selectedPort != null && box != null)
            {
                // When focus leaves the box, its text is replaced with the stored value. For
                // example, if "abc" was typed over a stored 5, the box shows "5" again and the
                // error icon is cleared.
                box.Text = m_selectedPort[command].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(box, string.Empty);
            }
        }

        private void LoadData()
        {
            // While this flag is set, the TextChanged, CheckedChanged and SelectedIndexChanged
            // events raised by filling the controls below are ignored by the handlers, so loading
            // never writes back into the port.
            m_isLoading = true;
            if (m_selectedPort != null)
            {
                LoadListControl(baudRateList, (SerialCommandList)m_selectedPort["EDP.BAUD"]);
                // FindStringExact returns -1 when the stored text isn't in the list, and setting
                // SelectedIndex to -1 leaves nothing selected.
                baudRateList.SelectedIndex = baudRateList.FindStringExact(m_selectedPort["EDP.BAUD"].ToString());

                LoadListControl(dataBitsList, (SerialCommandList)m_selectedPort["EDP.BITS"]);
                dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_selectedPort["EDP.BITS"].ToString());

                LoadListControl(triggerList, (SerialCommandList)m_selectedPort["EDP.TRIGGER"]);
                triggerList.SelectedIndex = triggerList.FindStringExact(m_selectedPort["EDP.TRIGGER"].ToString());

                LoadListControl(stopBitsList, (SerialCommandList)m_selectedPort["EDP.STOPBITS"]);
                stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_selectedPort["EDP.STOPBITS"].ToString());

                LoadListControl(terminationList, (SerialCommandList)m_selectedPort["EDP.TERMIN"]);
                terminationList.SelectedIndex = terminationList.FindStringExact(m_selectedPort["EDP.TERMIN"].ToString());

                eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
                commandEcho.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
                responseCheckBox.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                // All port-specific controls are hidden first, so moving from a port that shows
                // them to one that doesn't leaves none of them visible.
                this.addressTextBox.Enabled = false;
                this.addressTextBox.Visible = false;
                this.addressLabel.Visible = false;

                this.duplexListBox.Enabled = false;
                this.duplexListBox.Visible = false;
                this.duplexLabel.Visible = false;

                this.portTypeList.Enabled = false;
                this.portTypeList.Visible = false;
                this.portTypeLabel.Visible = false;

                // Ports "#3", "#4" and "#5" get the address and duplex editors, and only "#4" and
                // "#5" also get the port type list. These are compared as literal strings, while
                // LoadPortsList captions any unknown suffix as port 5.
                if (m_selectedPort.CommandSuffix == "#3" ||
                    m_selectedPort.CommandSuffix == "#4" ||
                    m_selectedPort.CommandSuffix == "#5")
                {
                    this.addressTextBox.Text = ((SerialCommandInt)m_selectedPort["EDP.ADDRESS"]).ToString(CultureInfo.CurrentCulture);
                    this.addressTextBox.Enabled = true;
                    this.addressTextBox.Visible = true;
                    this.addressLabel.Visible = true;

                    LoadListControl(duplexListBox, (SerialCommandList)m_selectedPort["EDP.DUPLEX"]);
                    duplexListBox.SelectedIndex = duplexListBox.FindStringExact(m_selectedPort["EDP.DUPLEX"].ToString());
                    this.duplexListBox.Enabled = true;
                    this.duplexListBox.Visible = true;
                    this.duplexLabel.Visible = true;

                    if ((m_selectedPort.CommandSuffix == "#4") || (m_selectedPort.CommandSuffix == "#5"))
                    {
                        LoadListControl(portTypeList, (SerialCommandList)m_selectedPort["EDP.TYPE"]);
                        portTypeList.SelectedIndex = portTypeList.FindStringExact(m_selectedPort["EDP.TYPE"].ToString());
                        this.portTypeList.Enabled = true;
                        this.portTypeList.Visible = true;
                        this.portTypeLabel.Visible = true;
                    }
                }
                else
                {
                    // For every other port, "Fieldbus" is taken out of the trigger list after it
                    // has been filled and its selection set. Items.Remove does nothing if no such
                    // item is present.
                    triggerList.Items.Remove("Fieldbus");
                }
            }
            m_isLoading = false;
        }

        private void addressTextBox_Leave(object sender, System.EventArgs e)
        {
            // Each handler below passes its sender, cast with "as", along with a fixed parameter
            // key. A sender of the wrong type becomes null, and the shared helpers ignore null.
            HandleValueLeave(sender as TextBox, "EDP.ADDRESS");
        }

        private void addressTextBox_TextChanged(object sender, System.EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "EDP.ADDRESS");
        }

        private void baudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "EDP.BAUD");
        }

        private void commandEcho_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "EDP.ECHO");
        }

        private void dataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "EDP.BITS");
        }

        private void responseCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            HandleCheckBoxChange_ON_OFF(sender as CheckBox, "EDP.RESPONSE");
        }

        private void stopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "EDP.STOPBITS");
        }

        private void terminationList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "EDP.TERMIN");
        }

        private void eolDelay_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "EDP.EOLDLY");
        }

        public void eolDelay_TextChanged(object sender, System.EventArgs e)
        {
            HandleIntegerTextChanged(sender as TextBox, "EDP.EOLDLY");
        }

        /// <summary>
        /// In InitializeComponent this handler is attached to triggerList, so it writes the
        /// "EDP.TRIGGER" parameter.
        /// </summary>
        private void inputTypeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "EDP.TRIGGER");
        }

        private void portTypeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "EDP.TYPE");
        }

        private void duplexListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "EDP.DUPLEX");
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls, places every editor on a single tab page, and attaches each
        /// editor's change and Leave events to the handlers above. It also turns on ascending
        /// sorting and keeps the selection visible for the port list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.duplexListBox = new System.Windows.Forms.ListBox();
            this.duplexLabel = new System.Windows.Forms.Label();
            this.portTypeList = new System.Windows.Forms.ListBox();
            this.portTypeLabel = new System.Windows.Forms.Label();
            this.triggerList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.responseCheckBox = new System.Windows.Forms.CheckBox();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.addressLabel = new System.Windows.Forms.Label();
            this.eolDelay = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.commandEcho = new System.Windows.Forms.CheckBox();
            this.terminationList = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.stopBitsList = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataBitsList = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.baudRateList = new System.Windows.Forms.ListBox();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.lvwPorts = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(712, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(712, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Communications";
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
            this.Panel2.Controls.Add(this.splVSplitter);
            this.Panel2.Controls.Add(this.lvwPorts);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(712, 508);
            this.Panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(173, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(531, 496);
            this.panel3.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(3, 3);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(498, 437);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.duplexListBox);
            this.TabPage1.Controls.Add(this.duplexLabel);
            this.TabPage1.Controls.Add(this.portTypeList);
            this.TabPage1.Controls.Add(this.portTypeLabel);
            this.TabPage1.Controls.Add(this.triggerList);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.responseCheckBox);
            this.TabPage1.Controls.Add(this.addressTextBox);
            this.TabPage1.Controls.Add(this.addressLabel);
            this.TabPage1.Controls.Add(this.eolDelay);
            this.TabPage1.Controls.Add(this.label9);
            this.TabPage1.Controls.Add(this.commandEcho);
            this.TabPage1.Controls.Add(this.terminationList);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.stopBitsList);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.dataBitsList);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.baudRateList);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(490, 411);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // duplexListBox
            // 
            this.duplexListBox.Location = new System.Drawing.Point(263, 152);
            this.duplexListBox.Name = "duplexListBox";
            this.duplexListBox.Size = new System.Drawing.Size(176, 30);
            this.duplexListBox.TabIndex = 27;
            this.duplexListBox.SelectedIndexChanged += new System.EventHandler(this.duplexListBox_SelectedIndexChanged);
            // 
            // duplexLabel
            // 
            this.duplexLabel.BackColor = System.Drawing.Color.Transparent;
            this.duplexLabel.Location = new System.Drawing.Point(263, 133);
            this.duplexLabel.Name = "duplexLabel";
            this.duplexLabel.Size = new System.Drawing.Size(176, 16);
            this.duplexLabel.TabIndex = 26;
            this.duplexLabel.Text = "RS-422/485 Duplex";
            // 
            // portTypeList
            // 
            this.portTypeList.Location = new System.Drawing.Point(263, 265);
            this.portTypeList.Name = "portTypeList";
            this.portTypeList.Size = new System.Drawing.Size(176, 30);
            this.portTypeList.TabIndex = 25;
            this.portTypeList.SelectedIndexChanged += new System.EventHandler(this.portTypeList_SelectedIndexChanged);
            // 
            // portTypeLabel
            // 
            this.portTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.portTypeLabel.Location = new System.Drawing.Point(263, 248);
            this.portTypeLabel.Name = "portTypeLabel";
            this.portTypeLabel.Size = new System.Drawing.Size(176, 16);
            this.portTypeLabel.TabIndex = 24;
            this.portTypeLabel.Text = "Port Type";
            // 
            // triggerList
            // 
            this.triggerList.Location = new System.Drawing.Point(19, 27);
            this.triggerList.Name = "triggerList";
            this.triggerList.Size = new System.Drawing.Size(176, 82);
            this.triggerList.TabIndex = 22;
            this.triggerList.SelectedIndexChanged += new System.EventHandler(this.inputTypeList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(16, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 23;
            this.label8.Text = "Trigger";
            // 
            // responseCheckBox
            // 
            this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.responseCheckBox.Location = new System.Drawing.Point(262, 100);
            this.responseCheckBox.Name = "responseCheckBox";
            this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
            this.responseCheckBox.TabIndex = 11;
            this.responseCheckBox.Text = "Command Response";
            this.responseCheckBox.UseVisualStyleBackColor = false;
            this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(263, 214);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(176, 21);
            this.addressTextBox.TabIndex = 17;
            this.addressTextBox.TextChanged += new System.EventHandler(this.addressTextBox_TextChanged);
            this.addressTextBox.Leave += new System.EventHandler(this.addressTextBox_Leave);
            // 
            // addressLabel
            // 
            this.addressLabel.BackColor = System.Drawing.Color.Transparent;
            this.addressLabel.Location = new System.Drawing.Point(263, 195);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(176, 16);
            this.addressLabel.TabIndex = 16;
            this.addressLabel.Text = "RS-485 Address";
            // 
            // eolDelay
            // 
            this.eolDelay.Location = new System.Drawing.Point(19, 370);
            this.eolDelay.Name = "eolDelay";
            this.eolDelay.Size = new System.Drawing.Size(176, 21);
            this.eolDelay.TabIndex = 9;
            this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
            this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(19, 353);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(228, 16);
            this.label9.TabIndex = 8;
            this.label9.Text = "End of Line Delay (0-255 in 0.1 sec intervals)";
            // 
            // commandEcho
            // 
            this.commandEcho.BackColor = System.Drawing.Color.Transparent;
            this.commandEcho.Location = new System.Drawing.Point(262, 72);
            this.commandEcho.Name = "commandEcho";
            this.commandEcho.Size = new System.Drawing.Size(176, 16);
            this.commandEcho.TabIndex = 10;
            this.commandEcho.Text = "Command Echo";
            this.commandEcho.UseVisualStyleBackColor = false;
            this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
            // 
            // terminationList
            // 
            this.terminationList.Location = new System.Drawing.Point(263, 27);
            this.terminationList.Name = "terminationList";
            this.terminationList.Size = new System.Drawing.Size(176, 30);
            this.terminationList.TabIndex = 7;
            this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(260, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Line Termination";
            // 
            // stopBitsList
            // 
            this.stopBitsList.Location = new System.Drawing.Point(19, 313);
            this.stopBitsList.Name = "stopBitsList";
            this.stopBitsList.Size = new System.Drawing.Size(176, 30);
            this.stopBitsList.TabIndex = 5;
            this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(16, 296);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Stop Bits";
            // 
            // dataBitsList
            // 
            this.dataBitsList.Location = new System.Drawing.Point(19, 217);
            this.dataBitsList.Name = "dataBitsList";
            this.dataBitsList.Size = new System.Drawing.Size(176, 69);
            this.dataBitsList.TabIndex = 3;
            this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(16, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data Bits / Parity";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(16, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Baud Rate";
            // 
            // baudRateList
            // 
            this.baudRateList.Location = new System.Drawing.Point(19, 135);
            this.baudRateList.Name = "baudRateList";
            this.baudRateList.Size = new System.Drawing.Size(176, 56);
            this.baudRateList.TabIndex = 1;
            this.baudRateList.SelectedIndexChanged += new System.EventHandler(this.baudRateList_SelectedIndexChanged);
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(167, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 496);
            this.splVSplitter.TabIndex = 2;
            this.splVSplitter.TabStop = false;
            // 
            // lvwPorts
            // 
            this.lvwPorts.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwPorts.HideSelection = false;
            this.lvwPorts.Location = new System.Drawing.Point(4, 4);
            this.lvwPorts.Name = "lvwPorts";
            this.lvwPorts.Size = new System.Drawing.Size(163, 496);
            this.lvwPorts.SmallImageList = this.imageList1;
            this.lvwPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwPorts.TabIndex = 1;
            this.lvwPorts.UseCompatibleStateImageBehavior = false;
            this.lvwPorts.View = System.Windows.Forms.View.List;
            this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // CommControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "CommControl";
            this.Size = new System.Drawing.Size(712, 544);
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler stops later settings changes from calling SettingsChanged
                // on this disposed control's title label.
                m_settings.SettingsChanged -= this.SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Data

        /// <summary>
        /// This is the indicator's port collection. It supplies the port list, the print data, the
        /// text view contents and the reset to defaults.
        /// </summary>
        private readonly CommPortCollection m_commPorts;
        private readonly AppSettings m_settings;

        /// <summary>
        /// This is true only while LoadData is filling the editors, and every change handler checks
        /// it before writing to the port.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// This stays null until a port entry is selected, and every handler and sync call checks
        /// it before using it.
        /// </summary>
        private CommPort m_selectedPort;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This exists only while a view type other than ControllerGraphics is shown, and it is
        /// null the rest of the time.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_rtfTextView;
        internal System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Splitter splVSplitter;
        private System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.ListView lvwPorts;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox baudRateList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox dataBitsList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox stopBitsList;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox terminationList;
        private System.Windows.Forms.CheckBox commandEcho;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox eolDelay;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.CheckBox responseCheckBox;
        private System.Windows.Forms.ListBox triggerList;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox portTypeList;
        private System.Windows.Forms.Label portTypeLabel;
        private System.Windows.Forms.ListBox duplexListBox;
        private System.Windows.Forms.Label duplexLabel;
        #endregion
    }
}
