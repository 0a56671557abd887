/*
 * A Windows Forms control that shows and edits the serial-port settings of a shared port
 * collection, one port at a time. The constructor fills a list of ports. Selecting a port makes it
 * current, and LoadData copies that port's setting entries into list boxes, check boxes and a text
 * box. While it does so, the m_isLoading flag stops the change handlers that this filling fires
 * from writing values back. Afterwards each change handler writes the edited control's value into
 * the matching entry of the current port. Reloading defaults, printing, the text view and the send
 * and get calls to the device either work on that current port or pass straight to the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

using EVTADOR.Revolution.revcw90.v313.Base;
using System.IO;
using System.Collections.Generic;

namespace EVTADOR.Revolution.revcw90.v313.Communications
{
    /// <summary>
    /// The control holds one current port and a loading flag, and exposes them through the view,
    /// print, clipboard, sync and defaults interfaces it implements.
    /// </summary>
    public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// The collection comes from the constructor and is used as given. It feeds the port list,
        /// the text view, printing and the reload of defaults.
        /// </summary>
        private CommPortCollection m_commPorts;
        /// <summary>
        /// This is the port the editor controls show and change. It stays null until a port item is
        /// selected, and every edit handler and sync method does nothing, or returns false, while
        /// it is null.
        /// </summary>
        private CommPort m_currentCommPort;
        /// <summary>
        /// This box exists only while a view other than ControllerGraphics is shown; otherwise it
        /// is null.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private EVTADOR.Revolution.Library.AppSettings m_Settings;
        /// <summary>
        /// This is true while LoadData sets SelectedIndex, Checked and Text. Those assignments
        /// raise the change events, and without this flag they would write the loaded values
        /// straight back into the port.
        /// </summary>
        private bool m_isLoading = false;

        #region Form UI Elements
        internal System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel2;
        internal TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Splitter splVSplitter;
        private Panel panel3;
        internal ListView lvwPorts;
        private ImageList imageList1;
        private Label label1;
        private ListBox baudRateList;
        private Label label2;
        private ListBox dataBitsList;
        private Label label3;
        private ListBox stopBitsList;
        private Label label4;
        private ListBox terminationList;
        private CheckBox commandEcho;
        private Label label9;
        private TextBox eolDelay;
        private Label label5;
        private ListBox triggerList;
        private CheckBox printMessage;
        private ListBox triggerActionList;
        private Label label6;
        private IContainer components;
        #endregion

        #region Constructors and Destructors
        public CommControl(CommPortCollection commPortCollection)
        {
            // InitializeComponent has to run first, because the lines below use lblTitle and the
            // list view it creates.
            InitializeComponent();
            
            m_Settings = AppSettings.Create();
            // Dispose removes this handler again; removing with a new delegate works because
            // delegates compare equal by target and method.
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_commPorts = commPortCollection;
            // After this call m_commPorts is set, but m_currentCommPort is set only by the
            // selection handler of the list view.
            LoadPortsList();
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Unhooking here stops the settings object from calling into a control that has
                // already been disposed.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
            this.printMessage = new System.Windows.Forms.CheckBox();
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
            this.triggerActionList = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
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
            this.Panel2.Size = new System.Drawing.Size(840, 540);
            this.Panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(134, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(698, 528);
            this.panel3.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(552, 464);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.triggerActionList);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.printMessage);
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
            this.TabPage1.Size = new System.Drawing.Size(544, 438);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // printMessage
            // 
            this.printMessage.BackColor = System.Drawing.Color.Transparent;
            this.printMessage.Location = new System.Drawing.Point(16, 344);
            this.printMessage.Name = "printMessage";
            this.printMessage.Size = new System.Drawing.Size(176, 19);
            this.printMessage.TabIndex = 9;
            this.printMessage.Text = "Print Message";
            this.printMessage.UseVisualStyleBackColor = false;
            this.printMessage.CheckedChanged += new System.EventHandler(this.printMessage_CheckedChanged);
            // 
            // triggerList
            // 
            this.triggerList.Location = new System.Drawing.Point(232, 112);
            this.triggerList.Name = "triggerList";
            this.triggerList.Size = new System.Drawing.Size(176, 95);
            this.triggerList.TabIndex = 13;
            this.triggerList.SelectedIndexChanged += new System.EventHandler(this.triggerList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(232, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Trigger";
            // 
            // eolDelay
            // 
            this.eolDelay.Location = new System.Drawing.Point(232, 32);
            this.eolDelay.Name = "eolDelay";
            this.eolDelay.Size = new System.Drawing.Size(176, 21);
            this.eolDelay.TabIndex = 11;
            this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
            this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(232, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(176, 16);
            this.label9.TabIndex = 10;
            this.label9.Text = "End of Line Delay (EOL)";
            // 
            // commandEcho
            // 
            this.commandEcho.BackColor = System.Drawing.Color.Transparent;
            this.commandEcho.Location = new System.Drawing.Point(16, 312);
            this.commandEcho.Name = "commandEcho";
            this.commandEcho.Size = new System.Drawing.Size(176, 16);
            this.commandEcho.TabIndex = 8;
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
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 528);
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
            this.lvwPorts.Size = new System.Drawing.Size(124, 528);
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
            // triggerActionList
            // 
            this.triggerActionList.Location = new System.Drawing.Point(232, 256);
            this.triggerActionList.Name = "triggerActionList";
            this.triggerActionList.Size = new System.Drawing.Size(176, 43);
            this.triggerActionList.TabIndex = 15;
            this.triggerActionList.SelectedIndexChanged += new System.EventHandler(this.triggerActionList_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(232, 240);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 16);
            this.label6.TabIndex = 14;
            this.label6.Text = "Trigger Action";
            // 
            // CommControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "CommControl";
            this.Size = new System.Drawing.Size(840, 576);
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

        /// <summary>
        /// Adds one item per port, with text such as "Serial Port #2" for the suffix "#2". The
        /// suffix is also stored in Tag, so the selection handler can look the port up without
        /// parsing the text. The list view sorts the items by text.
        /// </summary>
        private void LoadPortsList()
        {
            lvwPorts.BeginUpdate();
            try
            {
                lvwPorts.Items.Clear();
                foreach (CommPort commPort in m_commPorts)
                {
                    ListViewItem lvwItem = new ListViewItem(String.Format("Serial Port {0}", commPort.CommandSuffix), 0);
                    lvwItem.Tag = commPort.CommandSuffix;
                    lvwPorts.Items.Add(lvwItem);
                    // Only a port whose suffix is exactly "#1" is preselected. If there is no such
                    // port, nothing is selected and the current port stays null.
                    if (commPort.CommandSuffix == "#1")
                    {
                        lvwItem.Selected = true;
                    }
                }
            }
            finally
            {
                // EndUpdate sits in finally, so the list view is not left suspended if enumerating
                // the collection throws.
                lvwPorts.EndUpdate();
            }
        }
        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the human-readable choices of the
        /// command. Clearing first keeps repeated loads from piling up duplicates. Any other kind
        /// of ListControl throws ApplicationException.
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
            ComboBox comboBox = listControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                comboBox.EndUpdate();
                return;
            }
            throw new ApplicationException("Control type must be a listbox or combobox");
        }
        /// <summary>
        /// For each list setting this fills the choices and then selects the item whose text
        /// exactly matches the port's current value. If no item matches, FindStringExact returns -1
        /// and the list is left with no selection. With no current port, only the flag is toggled.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;
            if (m_currentCommPort != null)
            {
                LoadListControl(baudRateList, (SerialCommandList)m_currentCommPort["EDP.BAUD"]);
                baudRateList.SelectedIndex = baudRateList.FindStringExact(m_currentCommPort["EDP.BAUD"].ToString());
                LoadListControl(dataBitsList, (SerialCommandList)m_currentCommPort["EDP.BITS"]);
                dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_currentCommPort["EDP.BITS"].ToString());
                LoadListControl(stopBitsList, (SerialCommandList)m_currentCommPort["EDP.STOPBITS"]);
                stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_currentCommPort["EDP.STOPBITS"].ToString());
                LoadListControl(terminationList, (SerialCommandList)m_currentCommPort["EDP.TERMIN"]);
                terminationList.SelectedIndex = terminationList.FindStringExact(m_currentCommPort["EDP.TERMIN"].ToString());
                // A check box is checked when the machine value equals "ON" ignoring case, so "on"
                // or "On" also check it.
                commandEcho.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.ECHO"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                printMessage.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.PRNMSG"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
                // The delay is shown as text in the current culture, the same culture that
                // eolDelay_TextChanged and eolDelay_Leave use.
                eolDelay.Text = m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
                LoadListControl(triggerList, (SerialCommandList)m_currentCommPort["EDP.TRIGGER"]);
                triggerList.SelectedIndex = triggerList.FindStringExact(m_currentCommPort["EDP.TRIGGER"].ToString());
                LoadListControl(triggerActionList, (SerialCommandList)m_currentCommPort["EDP.TRIGACT"]);
                triggerActionList.SelectedIndex = triggerActionList.FindStringExact(m_currentCommPort["EDP.TRIGACT"].ToString());
            }

            m_isLoading = false;
        }

        /// <summary>
        /// Passed as the download error callback in SendToIndicator; it always returns false.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        #region IChildView Members
        /// <summary>
        /// Keeps the tiled title background in step with the application settings whenever they
        /// change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }
        #endregion

        #region UI Event Procedures
        /// <summary>
        /// Looks up the port by the suffix kept in Tag. When the selection is empty, which happens
        /// while the selection moves from one item to another, the previous port stays current.
        /// </summary>
        private void lvwPorts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvwPorts.SelectedItems.Count > 0)
            {
                string commandSuffix = lvwPorts.SelectedItems[0].Tag as string;
                if (commandSuffix != null)
                {
                    m_currentCommPort = m_commPorts.GetCommPort(commandSuffix);
                    LoadData();
                }
            }
        }
        /// <summary>
        /// Writes the selected item's human-readable text into the entry's Value. The other list
        /// handlers below follow the same pattern, each for its own entry.
        /// </summary>
        private void baudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            m_currentCommPort["EDP.BAUD"].Value = baudRateList.Text;
        }
        private void dataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            m_currentCommPort["EDP.BITS"].Value = dataBitsList.Text;
        }
        private void stopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            m_currentCommPort["EDP.STOPBITS"].Value = stopBitsList.Text;
        }
        private void triggerList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            m_currentCommPort["EDP.TRIGGER"].Value = triggerList.Text;
        }
        private void terminationList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            m_currentCommPort["EDP.TERMIN"].Value = terminationList.Text;
        }
        /// <summary>
        /// The text is parsed as an int in the current culture. On success the value is stored and
        /// the error icon is cleared. On any failure, for example "abc" or "99999999999", which
        /// overflows int, an "Invalid Entry" icon is shown at the left and the stored value is left
        /// unchanged.
        /// </summary>
        public void eolDelay_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            try
            {
                m_currentCommPort["EDP.EOLDLY"].Value = int.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(eolDelay, "");
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(eolDelay, "Invalid Entry");
            }
        }

        /// <summary>
        /// When focus leaves the box, its text is reset to the stored value, so invalid input falls
        /// back to the last value that parsed. If the text actually changes, TextChanged parses the
        /// stored value again and clears the error icon.
        /// </summary>
        private void eolDelay_Leave(object sender, EventArgs e)
        {
            if (m_currentCommPort == null)
                return;

            eolDelay.Text = m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
        }

        private void commandEcho_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            // Maps the check state to the human-readable form of "ON" or "OFF". This mirrors
            // LoadData, which compares the machine value with "ON".
            SerialCommandList source = (SerialCommandList)m_currentCommPort["EDP.ECHO"];
            if (commandEcho.Checked)
                source.Value = source.ParameterList.GetHumanReadable("ON");
            else
                source.Value = source.ParameterList.GetHumanReadable("OFF");
        }
        private void printMessage_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            SerialCommandList source = (SerialCommandList)m_currentCommPort["EDP.PRNMSG"];
            if (printMessage.Checked)
                source.Value = source.ParameterList.GetHumanReadable("ON");
            else
                source.Value = source.ParameterList.GetHumanReadable("OFF");
        }
        private void triggerActionList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            if (m_currentCommPort == null)
                return;

            m_currentCommPort["EDP.TRIGACT"].Value = triggerActionList.Text;
        }
        #endregion

        #region IChildView Members

        /// <summary>
        /// The ControllerGraphics view shows the editor and discards any text view. Every other
        /// view hides the editor and builds a text box filled from the collection. The box is built
        /// only once, so repeated switches between non-graphics views keep the text it had when
        /// created.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Suspending layout lets the visibility and control changes be laid out once, by
            // ResumeLayout at the end.
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // The box is removed from Panel2 before it is disposed, so the panel does not
                    // keep a disposed child.
                    this.Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
                this.splVSplitter.Visible = true;
                this.lvwPorts.Visible = true;
                this.panel3.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    this.tabSections.Visible = false;
                    this.splVSplitter.Visible = false;
                    this.lvwPorts.Visible = false;
                    this.panel3.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    this.Panel2.Controls.Add(m_rtfTextView);

                    StringBuilder sb = new StringBuilder();
                    sb.Append(m_commPorts.GetTextViewData());
                    m_rtfTextView.Text = sb.ToString();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            this.ResumeLayout(true);
        }
        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// The defaults are reloaded for the whole collection, but only the current port is
        /// redrawn; with no current port, LoadData does nothing.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_commPorts.ReloadDefaults();
            LoadData();
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// The collection must implement IChildPrint, or this cast throws InvalidCastException.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_commPorts).GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Sends only the current port's settings, not those of every port; it returns false when
        /// no port is selected.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            if (m_currentCommPort != null)
            {
                DownloadErrorHandlerCallback downloadErrorHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
                return m_currentCommPort.SendToIndicator(indicatorComm, downloadErrorHandler);
            }
            return false;
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            if (m_currentCommPort != null)
            {
                // After reading from the device, LoadData refreshes the controls whatever retVal
                // is, so they show what the port now holds.
                bool retVal = m_currentCommPort.GetFromIndicator(indicatorComm, true);
                LoadData();
                return retVal;
            }
            return false;
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Clipboard actions work only when the focused control is a TextBoxBase, that is the delay
        /// box or the text view. Cut and Copy also need a selection that is not empty.
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
                if (textBox.SelectionLength > 0)
                    textBox.Cut();
            }
        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
                if (textBox.SelectionLength > 0)
                    textBox.Copy();
            }
        }

        void IClipboard.Paste()
        {
            // Paste runs only when the clipboard holds text, so other clipboard formats are
            // ignored.
            if (this.ActiveControl is TextBoxBase && Clipboard.ContainsText())
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
                if (textBox.CanUndo)
                    textBox.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Unlike Paste, this checks only the clipboard, so it can report true while no
                // text box has focus.
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                // Reports true only when the focused text box has an edit that it can undo.
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo;
            }
        }
        #endregion
    }
}
