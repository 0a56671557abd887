/*
 * A Windows Forms control that shows and edits the serial settings of each port in a port
 * collection. The constructor lists the ports by caption and marks the "#1" entry selected.
 * Choosing an entry fetches that port and calls LoadData, which fills every list from the port's
 * command parameter lists and selects the port's current values. Each change handler writes the
 * control's value back into the selected port, but returns early while m_isLoading is set or no
 * port is chosen, so filling controls never writes back. Printing, text view, reloading defaults
 * and indicator sync are handed to the collection or the selected port.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v1.Base;

namespace EVTADOR.Revolution.rev882is.v1.Communications
{
    /// <summary>
    /// The explicit interface members let a host drive this view without the methods appearing on
    /// the public surface of the control.
    /// </summary>
    public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Supplied by the caller and never replaced. It is the source of the port list, the print
        /// data, the text view and the defaults.
        /// </summary>
        private readonly CommPortCollection m_commPorts;
        private readonly AppSettings m_settings;
        /// <summary>
        /// Set for the whole of LoadData so that the change events raised by filling the lists,
        /// boxes and text field are ignored instead of being written back as edits.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Stays null until a list view item with a string tag is selected. Every handler and sync
        /// method checks it before touching a port.
        /// </summary>
        private CommPort m_selectedPort;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Exists only while a non-control view is shown. SetView creates it and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        internal Panel Panel1;
        private ErrorProvider ErrorProvider1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        internal Splitter splVSplitter;
        private System.Windows.Forms.Panel panel3;
        internal ListView lvwPorts;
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
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox triggerList;
        private System.Windows.Forms.ListBox typeList;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.ListBox printMessageList;
        private System.Windows.Forms.Label printMessageLabel;
        private System.Windows.Forms.CheckBox responseCheckBox;

        /// <summary>
        /// InitializeComponent must run first, because the settings code uses lblTitle and
        /// LoadPortsList fills lvwPorts.
        /// </summary>
        public CommControl(CommPortCollection commPortCollection)
        {
            InitializeComponent();
            m_settings = AppSettings.Create();
            // This subscription is removed in Dispose.
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            m_commPorts = commPortCollection;
            LoadPortsList();
        }

        #region IChildView Members

        /// <summary>
        /// Delegates to the whole collection, so the printout covers all ports and not just the
        /// selected one.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_commPorts).GetPrintData(pc);
        }

        /// <summary>
        /// Returns false and reads nothing when no port is selected.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (m_selectedPort != null)
            {
                bool result = m_selectedPort.GetFromIndicator(indicatorComm, true);
                // Reloads the controls so they show the values just read. LoadData's loading flag
                // stops these updates from being written back.
                LoadData();
                return result;
            }
            return false;
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The && short-circuits, so nothing is sent without a selected port.
            // DownloadScreenErrHandler answers false for every command it is given.
            return (m_selectedPort != null) && m_selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        /// <summary>
        /// ControlView tears down the text box and restores the editing controls. Any other view
        /// builds the text box, but only when none exists yet, so a second call leaves the earlier
        /// text unchanged until the view returns to ControlView.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControlView)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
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
                Panel2.Controls.Add(m_rtfTextView);
                // The builder only wraps the single string from the collection.
                StringBuilder SB = new StringBuilder();
                SB.Append(m_commPorts.GetTextViewData());
                m_rtfTextView.Text = SB.ToString();
                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
            ResumeLayout(true);
        }
        
        #endregion

        #region IClipboard Members

        void IClipboard.Copy()
        {
            // Acts only when the focused child is a TextBoxBase, which here means eolDelay or the
            // RichTextBox shown in text view.
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tbb = (TextBoxBase)ActiveControl;
                if (tbb.SelectionLength > 0)
                {
                    tbb.Copy();
                }
            }
        }

        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tbb = (TextBoxBase)ActiveControl;
                if (tbb.SelectionLength > 0)
                {
                    tbb.Cut();
                }
            }
        }

        void IClipboard.Paste()
        {
            // Pasting needs both a focused text box and text on the clipboard.
            if ((ActiveControl is TextBoxBase) && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                ((TextBoxBase)ActiveControl).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tbb = (TextBoxBase)ActiveControl;
                if (tbb.CanUndo)
                {
                    tbb.Undo();
                }
            }
        }

        bool IClipboard.CanCopy
        {
            get { return (ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0); }
        }

        bool IClipboard.CanCut
        {
            get { return (ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0); }
        }

        bool IClipboard.CanPaste
        {
            // Unlike Paste, this does not check the focused control, so it can report true while
            // Paste does nothing.
            get { return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text); }
        }

        bool IClipboard.CanUndo
        {
            get { return (ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).CanUndo); }
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Resets the collection, then refreshes the controls. LoadData changes nothing when no
        /// port is selected.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_commPorts.ReloadDefaults();
            LoadData();
        }

        #endregion

        #region Revolution Control Code - DO NOT MODIFY
        /// <summary>
        /// Runs on every keystroke, and int.Parse throws on empty or non-numeric text. For example,
        /// typing "12" stores 12, and typing "12a" next shows the error icon while the port keeps
        /// 12.
        /// </summary>
        public void eolDelay_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            try
            {
                m_selectedPort["EDP.EOLDLY"].Value = int.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(eolDelay, String.Empty);
            }
            catch
            {
                // The catch handles any exception from parsing or from assigning the value, and
                // shows it as an error icon.
                ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(eolDelay, "Invalid Entry");
            }
        }

		private void baudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
			// Stores the selected item's display text. For port "#3" the options come from
			// EDP.PORT3BAUD, but the value is still written to EDP.BAUD.
			m_selectedPort["EDP.BAUD"].Value = baudRateList.Text;
		}

		private void commandEcho_CheckedChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            // The checkbox state is turned into "ON" or "OFF", and the echo command receives what
            // GetHumanReadable returns for that string.
            string dispVal = (commandEcho.Checked) ? "ON" : "OFF";
            SerialCommandList echo = ((SerialCommandList)m_selectedPort["EDP.ECHO"]);
            echo.Value = echo.ParameterList.GetHumanReadable(dispVal);
		}

		private void dataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
			m_selectedPort["EDP.BITS"].Value = dataBitsList.Text;
		}

        /// <summary>
        /// Always answers false for any command that SendToIndicator reports.
        /// </summary>
        private bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

		/// <summary>
		/// Replaces whatever was typed with the port's stored value, so invalid text reverts on
		/// leaving the box. Setting Text raises TextChanged again, which reparses the restored
		/// text.
		/// </summary>
		private void eolDelay_Leave(object sender, System.EventArgs e)
		{
            if (m_selectedPort == null)
            {
                return;
            }
            eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Filling a list clears its selection, and setting SelectedIndex raises the change events.
		/// m_isLoading makes every handler ignore these programmatic changes.
		/// </summary>
		private void LoadData()
		{
            m_isLoading = true;
            if (m_selectedPort != null)
            {
                // Port "#3" takes its baud options from EDP.PORT3BAUD and all other ports take
                // them from EDP.BAUD. In both cases the selected option comes from EDP.BAUD's
                // value.
                if (m_selectedPort.CommandSuffix == "#3")
                {
                    LoadListControl(baudRateList, (SerialCommandList)m_selectedPort["EDP.PORT3BAUD"]);
                }
                else
                {
                    LoadListControl(baudRateList, (SerialCommandList)m_selectedPort["EDP.BAUD"]);
                }
                
                // FindStringExact returns -1 when the current value is not among the options, and
                // -1 leaves the list with no selection.
                baudRateList.SelectedIndex = baudRateList.FindStringExact(m_selectedPort["EDP.BAUD"].ToString());
                // Port "#4" gets read-only baud, data bit and stop bit lists.
                baudRateList.Enabled = (m_selectedPort.CommandSuffix != "#4");

				LoadListControl(dataBitsList, (SerialCommandList)m_selectedPort["EDP.BITS"]);
				dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_selectedPort["EDP.BITS"].ToString());
				dataBitsList.Enabled = (m_selectedPort.CommandSuffix != "#4");
                
				LoadListControl(stopBitsList, (SerialCommandList)m_selectedPort["EDP.STOPBITS"]);
				stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_selectedPort["EDP.STOPBITS"].ToString());
				stopBitsList.Enabled = (m_selectedPort.CommandSuffix != "#4");

				LoadListControl(terminationList, (SerialCommandList)m_selectedPort["EDP.TERMIN"]);
                terminationList.SelectedIndex = terminationList.FindStringExact(m_selectedPort["EDP.TERMIN"].ToString());
                
                // The comparison ignores case, so a machine value of "on" or "ON" checks the box.
                commandEcho.Checked = (String.Compare(((SerialCommandList)m_selectedPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0);
                
                responseCheckBox.Checked = (String.Compare(((SerialCommandList) m_selectedPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0);

                eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                // Port "#2" takes its trigger options from EDP.TRIGGER and all others from
                // EDP.NOTPORT2TRIGGER. The selection always comes from EDP.TRIGGER.
                if (m_selectedPort.CommandSuffix == "#2")
                {
                    LoadListControl(triggerList, (SerialCommandList)m_selectedPort["EDP.TRIGGER"]);
                }
                else
                {
                    LoadListControl(triggerList, (SerialCommandList)m_selectedPort["EDP.NOTPORT2TRIGGER"]);
                }

                triggerList.SelectedIndex = triggerList.FindStringExact(m_selectedPort["EDP.TRIGGER"].ToString());

                LoadListControl(typeList, (SerialCommandList)m_selectedPort["EDP.TYPE"]);
                typeList.SelectedIndex = typeList.FindStringExact(m_selectedPort["EDP.TYPE"].ToString());

                // Only port "#3" can change its type.
                if (m_selectedPort.CommandSuffix == "#3")
                {
                    typeList.Enabled = true;
                }
                else
                {
                    typeList.Enabled = false;
                }

                LoadListControl(printMessageList, (SerialCommandList)m_selectedPort["EDP.PRNMSG"]);
                printMessageList.SelectedIndex = printMessageList.FindStringExact(m_selectedPort["EDP.PRNMSG"].ToString());

            }
            // Cleared only after every control is set, so that later user changes are written
            // back.
            m_isLoading = false;
		}
        #endregion

        #region Command List Control Code
        /// <summary>
        /// Replaces the items with the command's human-readable array, inside Begin/EndUpdate to
        /// avoid a redraw per item. Only a ListBox or ComboBox is accepted, and every caller here
        /// passes a ListBox.
        /// </summary>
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
            ComboBox cb = listControl as ComboBox;
            if (cb != null)
            {
                cb.BeginUpdate();
                cb.Items.Clear();
                cb.Items.AddRange(command.ParameterList.HumanReadableArray);
                cb.EndUpdate();
                return;
            }
            throw new ApplicationException("Control type must be a listbox or combobox");
        }
        #endregion

        #region List View Code
        /// <summary>
        /// Each port gets a caption from its suffix, and the suffix is kept in Tag. For example,
        /// "#2" becomes "FIBER (Port#2)", and an unlisted suffix such as "#5" becomes "Serial Port
        /// #5".
        /// </summary>
        private void LoadPortsList()
        {
            // The finally block makes sure EndUpdate runs even if enumerating the collection
            // throws.
            lvwPorts.BeginUpdate();
            try
            {
                lvwPorts.Items.Clear();
                foreach (CommPort item in m_commPorts)
                {
                    string caption = string.Format("Serial Port {0}", item.CommandSuffix);
                    if (item.CommandSuffix == "#1")
                    {
                        caption = string.Format("COM (Port{0})", item.CommandSuffix);
                    }
                    else if (item.CommandSuffix == "#2")
                    {
                        caption = string.Format("FIBER (Port{0})", item.CommandSuffix);
                    }
                    else if (item.CommandSuffix == "#3")
                    {
                        caption = string.Format("IOCOM (Port{0})", item.CommandSuffix);
                    }
                    else if (item.CommandSuffix == "#4")
                    {
                        caption = string.Format("IOUSBCOM (Port{0})", item.CommandSuffix);
                    }

                    // Image index 0 is the single image in imageList1. Because the list is sorted
                    // ascending by caption, display order follows the captions and not the
                    // collection order.
                    ListViewItem litem = new ListViewItem(caption, 0);
					litem.Tag = item.CommandSuffix;
					lvwPorts.Items.Add(litem);
					// Marks the "#1" port as the selected entry.
					if (item.CommandSuffix == "#1")
					{
						litem.Selected = true;
					}
                }
            }
            finally
            {
                lvwPorts.EndUpdate();
            }
        }

        /// <summary>
        /// Only the first selected item counts. When the selection is cleared (count 0), the last
        /// port and its controls stay as they are.
        /// </summary>
        private void lvwPorts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvwPorts.SelectedItems.Count > 0)
            {
                // The Tag holds the suffix that LoadPortsList stored. A non-string tag is ignored.
                string commandSuffix = lvwPorts.SelectedItems[0].Tag as string;
                if (commandSuffix != null)
                {
                    m_selectedPort = m_commPorts.GetCommPort(commandSuffix);
                    LoadData();
                }
            }
        }

        #endregion

        #region Other Stuff

        /// <summary>
        /// Stores the selected display text in the print message command.
        /// </summary>
        private void printMessageList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            m_selectedPort["EDP.PRNMSG"].Value = printMessageList.Text;
        }

        private void remotePrintList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            
        }

		private void responseCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
            // Same conversion as command echo, applied to the EDP.RESPONSE command.
            string dispVal = (responseCheckBox.Checked) ? "ON" : "OFF";
            SerialCommandList remoteType = ((SerialCommandList) m_selectedPort["EDP.RESPONSE"]);
            remoteType.Value = remoteType.ParameterList.GetHumanReadable(dispVal);
		}

        /// <summary>
        /// Runs on every settings change and copies the current tile images into the title.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void stopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
			// Stores the selected stop bits text.
			m_selectedPort["EDP.STOPBITS"].Value = stopBitsList.Text;
		}

		private void terminationList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
			// Stores the selected line termination text.
			m_selectedPort["EDP.TERMIN"].Value = terminationList.Text;
		}

		private void triggerList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
			// Always writes to EDP.TRIGGER, even for ports whose options came from
			// EDP.NOTPORT2TRIGGER.
			m_selectedPort["EDP.TRIGGER"].Value = triggerList.Text;
		}

		private void typeList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading || m_selectedPort == null)
            {
                return;
            }
			// typeList is enabled only for port "#3", so a user change can come only while that
			// port is selected.
			m_selectedPort["EDP.TYPE"].Value = typeList.Text;
		}
        #endregion

        /// <summary>
        /// Builds the layout and attaches every change handler above to its list, checkbox or
        /// eolDelay. Panel2 holds the port list, the splitter and the settings panel, which SetView
        /// hides and shows together.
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
            this.responseCheckBox = new System.Windows.Forms.CheckBox();
            this.printMessageList = new System.Windows.Forms.ListBox();
            this.printMessageLabel = new System.Windows.Forms.Label();
            this.typeList = new System.Windows.Forms.ListBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.triggerList = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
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
            this.TabPage1.Controls.Add(this.responseCheckBox);
            this.TabPage1.Controls.Add(this.printMessageList);
            this.TabPage1.Controls.Add(this.printMessageLabel);
            this.TabPage1.Controls.Add(this.typeList);
            this.TabPage1.Controls.Add(this.typeLabel);
            this.TabPage1.Controls.Add(this.triggerList);
            this.TabPage1.Controls.Add(this.label5);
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
            // responseCheckBox
            // 
            this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.responseCheckBox.Location = new System.Drawing.Point(16, 379);
            this.responseCheckBox.Name = "responseCheckBox";
            this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
            this.responseCheckBox.TabIndex = 11;
            this.responseCheckBox.Text = "Command Response";
            this.responseCheckBox.UseVisualStyleBackColor = false;
            this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
            // 
            // printMessageList
            // 
            this.printMessageList.Location = new System.Drawing.Point(235, 184);
            this.printMessageList.Name = "printMessageList";
            this.printMessageList.Size = new System.Drawing.Size(176, 43);
            this.printMessageList.TabIndex = 19;
            this.printMessageList.SelectedIndexChanged += new System.EventHandler(this.printMessageList_SelectedIndexChanged);
            // 
            // printMessageLabel
            // 
            this.printMessageLabel.BackColor = System.Drawing.Color.Transparent;
            this.printMessageLabel.Location = new System.Drawing.Point(235, 168);
            this.printMessageLabel.Name = "printMessageLabel";
            this.printMessageLabel.Size = new System.Drawing.Size(176, 16);
            this.printMessageLabel.TabIndex = 18;
            this.printMessageLabel.Text = "Print Message";
            // 
            // typeList
            // 
            this.typeList.Location = new System.Drawing.Point(235, 112);
            this.typeList.Name = "typeList";
            this.typeList.Size = new System.Drawing.Size(176, 43);
            this.typeList.TabIndex = 15;
            this.typeList.SelectedIndexChanged += new System.EventHandler(this.typeList_SelectedIndexChanged);
            // 
            // typeLabel
            // 
            this.typeLabel.BackColor = System.Drawing.Color.Transparent;
            this.typeLabel.Location = new System.Drawing.Point(235, 96);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(176, 16);
            this.typeLabel.TabIndex = 14;
            this.typeLabel.Text = "Type";
            // 
            // triggerList
            // 
            this.triggerList.Location = new System.Drawing.Point(235, 32);
            this.triggerList.Name = "triggerList";
            this.triggerList.Size = new System.Drawing.Size(176, 56);
            this.triggerList.TabIndex = 13;
            this.triggerList.SelectedIndexChanged += new System.EventHandler(this.triggerList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(235, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Trigger";
            // 
            // eolDelay
            // 
            this.eolDelay.Location = new System.Drawing.Point(16, 330);
            this.eolDelay.Name = "eolDelay";
            this.eolDelay.Size = new System.Drawing.Size(176, 21);
            this.eolDelay.TabIndex = 9;
            this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
            this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(16, 314);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(176, 16);
            this.label9.TabIndex = 8;
            this.label9.Text = "End of Line Delay (EOL)";
            // 
            // commandEcho
            // 
            this.commandEcho.BackColor = System.Drawing.Color.Transparent;
            this.commandEcho.Location = new System.Drawing.Point(16, 357);
            this.commandEcho.Name = "commandEcho";
            this.commandEcho.Size = new System.Drawing.Size(176, 16);
            this.commandEcho.TabIndex = 10;
            this.commandEcho.Text = "Command Echo";
            this.commandEcho.UseVisualStyleBackColor = false;
            this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
            // 
            // terminationList
            // 
            this.terminationList.Location = new System.Drawing.Point(16, 256);
            this.terminationList.Name = "terminationList";
            this.terminationList.Size = new System.Drawing.Size(176, 43);
            this.terminationList.TabIndex = 7;
            this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(16, 240);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Line Termination";
            // 
            // stopBitsList
            // 
            this.stopBitsList.Location = new System.Drawing.Point(16, 184);
            this.stopBitsList.Name = "stopBitsList";
            this.stopBitsList.Size = new System.Drawing.Size(176, 43);
            this.stopBitsList.TabIndex = 5;
            this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(16, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Stop Bits";
            // 
            // dataBitsList
            // 
            this.dataBitsList.Location = new System.Drawing.Point(16, 112);
            this.dataBitsList.Name = "dataBitsList";
            this.dataBitsList.Size = new System.Drawing.Size(176, 43);
            this.dataBitsList.TabIndex = 3;
            this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(16, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data Bits / Parity";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Baud Rate";
            // 
            // baudRateList
            // 
            this.baudRateList.Location = new System.Drawing.Point(16, 32);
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

        /// <summary>
        /// Unsubscribing removes the settings object's reference to this control. Disposing
        /// components releases the ErrorProvider and the ImageList created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
