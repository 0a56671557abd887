/*
 * Lets the user view and edit communication port settings held in a shared CommPortCollection. The
 * constructor builds the UI, subscribes to application settings changes and fills the port list.
 * Picking a port in that list sets m_selectedPort, and LoadData copies that port's named commands
 * into the editors. Each editor's change handler writes its value back into one named command on
 * the selected port, using USB.* keys when the port's CommandSuffix is "#4" and EDP.* keys
 * otherwise. The m_isLoading flag mutes those handlers while LoadData is filling the editors.
 * Printing, reloading defaults, the text view and indicator sync hand off to the collection or the
 * selected port.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev680.v1.Communications
{
	/// <summary>
	/// The interfaces let a hosting shell switch views, print, reload defaults, run clipboard
	/// commands and sync with an indicator without knowing this control's internals.
	/// </summary>
	public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Constructor/Disposal
		/// <summary>
		/// InitializeComponent must run first because lblTitle and lvwPorts are created there.
		/// m_commPorts must be assigned before LoadPortsList, which enumerates it.
		/// </summary>
		public CommControl(CommPortCollection commPortCollection)
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_commPorts = commPortCollection;
            LoadPortsList();
        }

        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// A newly built delegate still unsubscribes, because delegates compare equal by
				// target and method. Without this line the settings object would keep a reference
				// to this disposed control and keep calling SettingsChanged on it.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion // Constructor/Disposal

        #region IChildPrint Members
        /// <summary>
        /// Printing covers the whole collection, not just the selected port, because the call goes
        /// to the collection's own IChildPrint implementation.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_commPorts).GetPrintData(pc);
        }
        #endregion // IChildPrint Members

        #region IChildSync Members
        /// <summary>
        /// Only the selected port is read from the indicator. LoadData then refreshes the editors
        /// with what came back. With no port selected, nothing is read and the method returns
        /// false.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (m_selectedPort != null)
            {
                bool retVal = m_selectedPort.GetFromIndicator(indicatorComm, true);
                LoadData();
                return retVal;
            }
            return false;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The && short-circuits, so with no port selected this returns false without calling
            // SendToIndicator. DownloadScreenErrHandler is handed over as the port's per-command
            // error callback.
            return (m_selectedPort != null && m_selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler));
        }
        #endregion // IChildSync Members

        #region IChildView Members
        /// <summary>
        /// Switches between the editor layout and a plain text view of the whole collection. The
        /// RichTextBox is created on the first switch away from ControllerGraphics. Later switches
        /// while it exists change nothing, so its text is not refreshed. Returning to graphics
        /// disposes it, so the next switch rebuilds the text from current data.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended so that hiding, removing and adding controls triggers one layout
            // pass at ResumeLayout(true) instead of one per change.
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // The text box is removed from Panel2 before it is disposed, so the panel
                    // holds no reference to a dead control and a later switch can add a fresh one.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
                splVSplitter.Visible = true;
                lvwPorts.Visible = true;
                panel3.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    splVSplitter.Visible = false;
                    lvwPorts.Visible = false;
                    panel3.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);
                    StringBuilder textData = new StringBuilder();
                    textData.Append(m_commPorts.GetTextViewData());
                    m_rtfTextView.Text = textData.ToString();
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }
        #endregion // IChildView Members

        #region IClipboard Interface
        /// <summary>
        /// Clipboard commands act only when the focused control is a TextBoxBase, such as eolDelay,
        /// addressTextBox or the RichTextBox text view. List boxes and check boxes are ignored.
        /// </summary>
        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txt = (TextBoxBase)this.ActiveControl;

                // Copy and Cut do nothing on an empty selection, so the clipboard keeps its
                // previous content.
                if (txt.SelectionLength > 0)
                {
                    txt.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txt = (TextBoxBase)this.ActiveControl;

                if (txt.SelectionLength > 0)
                {
                    txt.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            // Paste requires text-format data on the clipboard in addition to a focused text box.
            if (this.ActiveControl is TextBoxBase && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txt = (TextBoxBase)this.ActiveControl;

                if (txt.CanUndo)
                {
                    txt.Undo();
                }
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return (this.ActiveControl is TextBoxBase) && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return (this.ActiveControl is TextBoxBase) && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Unlike the other Can* properties, this ignores which control has focus and looks
                // only at the clipboard. The null-conditional makes a missing data object count as
                // false.
                return Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return (this.ActiveControl is TextBoxBase) && ((TextBoxBase)this.ActiveControl).CanUndo;
            }
        }
        #endregion // IClipboard Interface

        #region IReloadDefaults Members
        /// <summary>
        /// Defaults are reset for every port in the collection, then LoadData redisplays the
        /// selected port. With no port selected, LoadData changes nothing.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_commPorts.ReloadDefaults();
            LoadData();
        }
        #endregion // IReloadDefaults Members

        #region Event Members
        #region EOL Delay
        /// <summary>
        /// Runs on every keystroke, so typing "12" first writes 1 and then 12. Any exception from
        /// parsing or from the assignment, such as empty text, letters or a number past Int32's
        /// range, shows "Invalid Entry" and leaves the command at its last good value.
        /// </summary>
        public void eolDelay_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            try
            {
                // Suffix "#4" is the port LoadPortsList names as the USB device. Its settings live
                // under USB.* keys, and every other port uses EDP.* keys.
                if (m_selectedPort.CommandSuffix == "#4")
                {
                    m_selectedPort["USB.EOLDLY"].Value = Int32.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
                }
                else
                {
                    m_selectedPort["EDP.EOLDLY"].Value = Int32.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
                }
                // Clearing the error here removes an earlier "Invalid Entry" mark once the text
                // parses again.
                ErrorProvider1.SetError(eolDelay, string.Empty);
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(eolDelay, "Invalid Entry");
            }
        }
        #endregion

        #region Address
        /// <summary>
        /// On leaving the box, its text is replaced by the command's stored value, so an invalid
        /// entry reverts to the last accepted one. That assignment raises TextChanged, which parses
        /// the good value, writes it back unchanged and clears the error icon.
        /// </summary>
        private void addressTextBox_Leave(object sender, System.EventArgs e)
        {
            if (m_selectedPort == null)
            {
                return;
            }
            addressTextBox.Text = m_selectedPort["EDP.ADDRESS"].ToString(CultureInfo.CurrentCulture);
        }

        private void addressTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            try
            {
                // Only the EDP key is used, because LoadData enables this box only for the "#3"
                // port.
                m_selectedPort["EDP.ADDRESS"].Value = Int32.Parse(addressTextBox.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(addressTextBox, string.Empty);
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(addressTextBox, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(addressTextBox, "Invalid Entry");
            }
        }
        #endregion

        #region BaudRateList
        private void baudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            // The list's display text is assigned to Value as-is. The list items come from the
            // same command's HumanReadableArray, so the text is one of that command's own values.
            m_selectedPort["EDP.BAUD"].Value = baudRateList.Text;
        }
        #endregion

        #region commandEcho
        private void commandEcho_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            // The check state becomes "ON" or "OFF" and is passed through GetHumanReadable, so
            // Value gets the list's display form, the same form the list boxes assign. LoadData
            // reads it back through MachineValue.
            string echoValue = commandEcho.Checked ? "ON" : "OFF";
            SerialCommandList serialCommandList;
            if (m_selectedPort.CommandSuffix == "#4")
            {
                serialCommandList = (SerialCommandList)m_selectedPort["USB.ECHO"];
            }
            else
            {
                serialCommandList = (SerialCommandList)m_selectedPort["EDP.ECHO"];
            }
            serialCommandList.Value = serialCommandList.ParameterList.GetHumanReadable(echoValue);
        }
        #endregion

        #region dataBitsList
        private void dataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            m_selectedPort["EDP.BITS"].Value = dataBitsList.Text;
        }
        #endregion

        #region Download Error
        /// <summary>
        /// Answers false for every command it is given and shows nothing on screen.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }
        #endregion

        #region duplexListBox
        private void duplexListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            // This list is filled only for the "#3" port. For other ports it is empty, so no
            // selection change can reach here.
            m_selectedPort["EDP.DUPLEX"].Value = duplexListBox.Text;
        }
        #endregion

        #region eolDelay_Leave
        /// <summary>
        /// Same revert-on-leave as addressTextBox_Leave, reading the USB or EDP key to match the
        /// port type.
        /// </summary>
        private void eolDelay_Leave(object sender, System.EventArgs e)
        {
            if (m_selectedPort == null)
            {
                return;
            }
            if (m_selectedPort.CommandSuffix == "#4")
            {
                eolDelay.Text = m_selectedPort["USB.EOLDLY"].ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
            }
        }
        #endregion

        #region handshakingList
        private void handshakingList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            m_selectedPort["EDP.HANDSHK"].Value = handshakingList.Text;
        }
        #endregion

        #region inputTypeList
        private void inputTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            // Trigger type has both a USB and an EDP key, so it is editable for every listed port.
            if (m_selectedPort.CommandSuffix == "#4")
            {
                m_selectedPort["USB.INPUT"].Value = inputTypeList.Text;
            }
            else
            {
                m_selectedPort["EDP.INPUT"].Value = inputTypeList.Text;
            }
        }
        #endregion

        #region lvwPorts_SelectedIndexChanged
        /// <summary>
        /// Switching ports in a ListView usually raises this event twice: once when the old item is
        /// deselected (count 0) and once when the new one is selected. The zero-count pass is
        /// ignored, so m_selectedPort keeps the old port until the new one arrives.
        /// </summary>
        private void lvwPorts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvwPorts.SelectedItems.Count > 0)
            {
                // The Tag holds the CommandSuffix set by LoadPortsList. An item without a string
                // tag is ignored.
                string suffix = lvwPorts.SelectedItems[0].Tag as string;

                if (suffix != null)
                {
                    // If GetCommPort returns null, LoadData changes no editor, and every change
                    // handler returns early until a port is found.
                    m_selectedPort = m_commPorts.GetCommPort(suffix);
                    LoadData();
                }
            }
        }
        #endregion

        #region responseCheckBox
        private void responseCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            string responseValue = responseCheckBox.Checked ? "ON" : "OFF";
            SerialCommandList serialCommandList;
            if (m_selectedPort.CommandSuffix == "#4")
            {
                serialCommandList = (SerialCommandList)m_selectedPort["USB.RESPONSE"];
            }
            else
            {
                serialCommandList = (SerialCommandList)m_selectedPort["EDP.RESPONSE"];
            }
            serialCommandList.Value = serialCommandList.ParameterList.GetHumanReadable(responseValue);
        }
        #endregion

        #region stopBitsList
        private void stopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            m_selectedPort["EDP.STOPBITS"].Value = stopBitsList.Text;
        }
        #endregion

        #region terminationList
        private void terminationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            // Line termination uses differently named keys per port type: USB.LINETERM versus
            // EDP.TERMIN.
            if (m_selectedPort.CommandSuffix == "#4")
            {
                m_selectedPort["USB.LINETERM"].Value = terminationList.Text;
            }
            else
            {
                m_selectedPort["EDP.TERMIN"].Value = terminationList.Text;
            }
        }
        #endregion
        #endregion // Event Members

        #region Delegate Members
        /// <summary>
        /// Reapplies the same two tile settings the constructor set, so the title follows later
        /// settings changes.
        /// </summary>
        private void SettingsChanged(object sender, System.EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
        #endregion // Delegate Members

        #region Private methods
        private void LoadData()
        {
            // Setting SelectedIndex, Checked or Text below raises the editors' change events. The
            // flag makes each handler return early, so loading never writes the displayed values
            // back into the port.
            m_isLoading = true;
            if (m_selectedPort != null)
            {
                // For the USB port, baud, handshaking, data bits, stop bits and address have no
                // USB key here, so they are emptied and disabled. Only trigger, termination,
                // end-of-line delay, echo and response are loaded.
                if (m_selectedPort.CommandSuffix == "#4") // USB
                {
                    baudRateList.Items.Clear();
                    baudRateList.Enabled = false;
                    handshakingList.Items.Clear();
                    handshakingList.Enabled = false;
                    dataBitsList.Items.Clear();
                    dataBitsList.Enabled = false;

                    LoadListControl(inputTypeList, (SerialCommandList)m_selectedPort["USB.INPUT"]);
                    // FindStringExact returns -1 when the stored value's text is not in the list.
                    // That sets SelectedIndex to -1 and leaves the list with no selection instead
                    // of throwing.
                    inputTypeList.SelectedIndex = inputTypeList.FindStringExact(m_selectedPort["USB.INPUT"].ToString());

                    stopBitsList.Items.Clear();
                    stopBitsList.Enabled = false;

                    LoadListControl(terminationList, (SerialCommandList)m_selectedPort["USB.LINETERM"]);
                    terminationList.SelectedIndex = terminationList.FindStringExact(m_selectedPort["USB.LINETERM"].ToString());

                    eolDelay.Text = m_selectedPort["USB.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                    // The comparison ignores case under the invariant culture, so a machine value
                    // of "on" or "On" also checks the box.
                    commandEcho.Checked = string.Compare(((SerialCommandList)m_selectedPort["USB.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    responseCheckBox.Checked = string.Compare(((SerialCommandList)m_selectedPort["USB.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    addressTextBox.Clear();
                    addressTextBox.Enabled = false;

                    duplexListBox.Items.Clear();
                    duplexListBox.Enabled = true;
                }
                else // EDP
                {
                    LoadListControl(baudRateList, (SerialCommandList)m_selectedPort["EDP.BAUD"]);
                    baudRateList.SelectedIndex = baudRateList.FindStringExact(m_selectedPort["EDP.BAUD"].ToString());
                    baudRateList.Enabled = true;

                    LoadListControl(dataBitsList, (SerialCommandList)m_selectedPort["EDP.BITS"]);
                    dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_selectedPort["EDP.BITS"].ToString());
                    dataBitsList.Enabled = true;

                    LoadListControl(inputTypeList, (SerialCommandList)m_selectedPort["EDP.INPUT"]);
                    inputTypeList.SelectedIndex = inputTypeList.FindStringExact(m_selectedPort["EDP.INPUT"].ToString());

                    LoadListControl(stopBitsList, (SerialCommandList)m_selectedPort["EDP.STOPBITS"]);
                    stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_selectedPort["EDP.STOPBITS"].ToString());
                    stopBitsList.Enabled = true;

                    LoadListControl(terminationList, (SerialCommandList)m_selectedPort["EDP.TERMIN"]);
                    terminationList.SelectedIndex = terminationList.FindStringExact(m_selectedPort["EDP.TERMIN"].ToString());

                    eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                    commandEcho.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    responseCheckBox.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    // Handshaking, address and duplex are loaded only for the "#3" port, which
                    // LoadPortsList names RS-485. The "#1" and "#2" RS-232 ports fall to the else
                    // branch, which empties them.
                    if (m_selectedPort.CommandSuffix == "#3")
                    {
                        LoadListControl(handshakingList, (SerialCommandList)m_selectedPort["EDP.HANDSHK"]);
                        handshakingList.SelectedIndex = handshakingList.FindStringExact(m_selectedPort["EDP.HANDSHK"].ToString());
                        handshakingList.Enabled = true;

                        // Address is read as a SerialCommandInt, so the box shows the number
                        // formatted for the current culture. addressTextBox_TextChanged later
                        // parses it back with that same culture.
                        addressTextBox.Text = ((SerialCommandInt)m_selectedPort["EDP.ADDRESS"]).ToString(CultureInfo.CurrentCulture);
                        addressTextBox.Enabled = true;

                        LoadListControl(duplexListBox, (SerialCommandList)m_selectedPort["EDP.DUPLEX"]);
                        duplexListBox.SelectedIndex = duplexListBox.FindStringExact(m_selectedPort["EDP.DUPLEX"].ToString());
                    }
                    else
                    {
                        handshakingList.Items.Clear();
                        handshakingList.Enabled = true;

                        addressTextBox.Clear();
                        addressTextBox.Enabled = false;

                        duplexListBox.Items.Clear();
                        duplexListBox.Enabled = true;
                    }
                }
            }
            m_isLoading = false;
        }

        /// <summary>
        /// Replaces the control's items with the command's human-readable values. BeginUpdate and
        /// EndUpdate stop the control redrawing once per added item. Any ListControl other than a
        /// ListBox or ComboBox throws ApplicationException.
        /// </summary>
        private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;

            if (listBox != null)
            {
                listBox.BeginUpdate();
                // Clearing the items resets the selection and can raise SelectedIndexChanged. This
                // method is only called from LoadData, where m_isLoading mutes that handler.
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;

                if (comboBox != null)
                {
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
        }

        /// <summary>
        /// Lists only ports whose suffix is "#1" to "#4". Each item's Tag stores the suffix that
        /// lvwPorts_SelectedIndexChanged looks up later. Because the ListView sorts ascending by
        /// text, the order is RS-232 Port#1, RS-232 Port#2, RS-485 Port#3, then USB Device Port#4.
        /// </summary>
        private void LoadPortsList()
        {
            lvwPorts.BeginUpdate();
            try
            {
                lvwPorts.Items.Clear();
                foreach (CommPort commPort in m_commPorts)
                {
                    if (commPort.CommandSuffix == "#1" || commPort.CommandSuffix == "#2" || commPort.CommandSuffix == "#3" || commPort.CommandSuffix == "#4")
                    {
                        string portName = "Serial Port " + commPort.CommandSuffix;

                        // Each of the four accepted suffixes has its own branch, so the generic
                        // "Serial Port" name is replaced in every case.
                        if (commPort.CommandSuffix == "#1" || commPort.CommandSuffix == "#2")
                        {
                            portName = "RS-232 (Port" + commPort.CommandSuffix + ")";
                        }
                        else if (commPort.CommandSuffix == "#3")
                        {
                            portName = "RS-485 (Port" + commPort.CommandSuffix + ")";
                        }
                        else if (commPort.CommandSuffix == "#4")
                        {
                            portName = "USB Device (Port" + commPort.CommandSuffix + ")";
                        }

                        ListViewItem item = new ListViewItem(portName, 0);
                        item.Tag = commPort.CommandSuffix;

                        lvwPorts.Items.Add(item);
                        // Preselecting "#1" gives the editors a port to show when the list is
                        // first displayed.
                        if (commPort.CommandSuffix == "#1")
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
            finally
            {
                // EndUpdate runs in finally, so the ListView resumes drawing even if enumeration
                // or item creation throws.
                lvwPorts.EndUpdate();
            }
        }
        #endregion // Private methods

        #region Member Variables
        /// <summary>
        /// Shared with the host. Edits here change the port objects inside it, and printing, the
        /// text view and default reloading all read from it.
        /// </summary>
        private readonly CommPortCollection m_commPorts;
        private readonly AppSettings m_settings;

        /// <summary>
        /// True only while LoadData is running. Every edit handler except the Leave handlers checks
        /// it before writing.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Null until a port item is selected, and handlers return early while it is null. It is
        /// not cleared when the list selection is cleared.
        /// </summary>
        private CommPort m_selectedPort;
        private System.ComponentModel.IContainer components;
        #endregion // Member Variables

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.duplexListBox = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.inputTypeList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.handshakingList = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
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
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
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
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.inputTypeList);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.handshakingList);
            this.TabPage1.Controls.Add(this.label6);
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
            this.duplexListBox.ItemHeight = 17;
            this.duplexListBox.Location = new System.Drawing.Point(262, 288);
            this.duplexListBox.Name = "duplexListBox";
            this.duplexListBox.Size = new System.Drawing.Size(176, 38);
            this.duplexListBox.TabIndex = 25;
            this.duplexListBox.SelectedIndexChanged += new System.EventHandler(this.duplexListBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(259, 269);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 24;
            this.label5.Text = "RS-485 Duplex";
            // 
            // inputTypeList
            // 
            this.inputTypeList.ItemHeight = 17;
            this.inputTypeList.Location = new System.Drawing.Point(19, 27);
            this.inputTypeList.Name = "inputTypeList";
            this.inputTypeList.Size = new System.Drawing.Size(176, 38);
            this.inputTypeList.TabIndex = 22;
            this.inputTypeList.SelectedIndexChanged += new System.EventHandler(this.inputTypeList_SelectedIndexChanged);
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
            // handshakingList
            // 
            this.handshakingList.ItemHeight = 17;
            this.handshakingList.Location = new System.Drawing.Point(262, 145);
            this.handshakingList.Name = "handshakingList";
            this.handshakingList.Size = new System.Drawing.Size(176, 55);
            this.handshakingList.TabIndex = 19;
            this.handshakingList.SelectedIndexChanged += new System.EventHandler(this.handshakingList_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(260, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 20);
            this.label6.TabIndex = 18;
            this.label6.Text = "Handshaking";
            // 
            // responseCheckBox
            // 
            this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.responseCheckBox.Location = new System.Drawing.Point(262, 98);
            this.responseCheckBox.Name = "responseCheckBox";
            this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
            this.responseCheckBox.TabIndex = 11;
            this.responseCheckBox.Text = "Command Response";
            this.responseCheckBox.UseVisualStyleBackColor = false;
            this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(262, 228);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(176, 24);
            this.addressTextBox.TabIndex = 17;
            this.addressTextBox.TextChanged += new System.EventHandler(this.addressTextBox_TextChanged);
            this.addressTextBox.Leave += new System.EventHandler(this.addressTextBox_Leave);
            // 
            // addressLabel
            // 
            this.addressLabel.BackColor = System.Drawing.Color.Transparent;
            this.addressLabel.Location = new System.Drawing.Point(259, 212);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(176, 16);
            this.addressLabel.TabIndex = 16;
            this.addressLabel.Text = "RS-485 Address";
            // 
            // eolDelay
            // 
            this.eolDelay.Location = new System.Drawing.Point(19, 97);
            this.eolDelay.Name = "eolDelay";
            this.eolDelay.Size = new System.Drawing.Size(176, 24);
            this.eolDelay.TabIndex = 9;
            this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
            this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(16, 80);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(228, 16);
            this.label9.TabIndex = 8;
            this.label9.Text = "End of Line Delay (0-255 in 0.1 sec intervals)";
            // 
            // commandEcho
            // 
            this.commandEcho.BackColor = System.Drawing.Color.Transparent;
            this.commandEcho.Location = new System.Drawing.Point(262, 80);
            this.commandEcho.Name = "commandEcho";
            this.commandEcho.Size = new System.Drawing.Size(176, 16);
            this.commandEcho.TabIndex = 10;
            this.commandEcho.Text = "Command Echo";
            this.commandEcho.UseVisualStyleBackColor = false;
            this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
            // 
            // terminationList
            // 
            this.terminationList.ItemHeight = 17;
            this.terminationList.Location = new System.Drawing.Point(263, 27);
            this.terminationList.Name = "terminationList";
            this.terminationList.Size = new System.Drawing.Size(176, 38);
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
            this.stopBitsList.ItemHeight = 17;
            this.stopBitsList.Location = new System.Drawing.Point(19, 229);
            this.stopBitsList.Name = "stopBitsList";
            this.stopBitsList.Size = new System.Drawing.Size(176, 38);
            this.stopBitsList.TabIndex = 5;
            this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(16, 212);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Stop Bits";
            // 
            // dataBitsList
            // 
            this.dataBitsList.ItemHeight = 17;
            this.dataBitsList.Location = new System.Drawing.Point(19, 298);
            this.dataBitsList.Name = "dataBitsList";
            this.dataBitsList.Size = new System.Drawing.Size(176, 72);
            this.dataBitsList.TabIndex = 3;
            this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(16, 282);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data Bits / Parity";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(16, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Baud Rate";
            // 
            // baudRateList
            // 
            this.baudRateList.ItemHeight = 17;
            this.baudRateList.Location = new System.Drawing.Point(19, 145);
            this.baudRateList.Name = "baudRateList";
            this.baudRateList.Size = new System.Drawing.Size(176, 55);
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
        #region UI Member Variables

        internal System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Splitter splVSplitter;
        private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Items carry the port's CommandSuffix in Tag. The list shares Panel2 with the splitter
		/// and panel3, which SetView hides together for the text view.
		/// </summary>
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
		/// <summary>
		/// Edited as text and parsed to an int on each change. Its Leave handler restores the
		/// stored value.
		/// </summary>
		private System.Windows.Forms.TextBox eolDelay;
		private System.Windows.Forms.TextBox addressTextBox;
		private System.Windows.Forms.Label addressLabel;
		private System.Windows.Forms.CheckBox responseCheckBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox handshakingList;
		private System.Windows.Forms.ListBox inputTypeList;
		private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox duplexListBox;
		private System.Windows.Forms.Label label5;
		#endregion

        #region Rich Edit Viewer
        // View properties
        private RichTextBox m_rtfTextView;
        #endregion // Rich Edit Viewer
    }
}
