// From 073_EVTADORRevolutionrev1280v307cyle/src/CommControl.cs, namespace renamed; the clipboard asked with ContainsText, which Mono answers when it is empty.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube2
{
    /// <summary>
    /// Edits the settings of every port in a CommCollection. The left list picks a port and the
    /// three tabs show that port's values. Each editor writes its change back to the port as soon
    /// as it happens. Bad input is shown with an error icon instead of being stored. The print,
    /// reset and sync members act on the whole collection, except printing, which uses only the
    /// selected port.
    /// </summary>
    public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IChildSync, IClipboard
    {
        /// <summary>
        /// The collection shown in the list and used for the text view, resets and device sync.
        /// LoadList accepts null and leaves the list empty. ReloadDefaults runs only when a port is
        /// selected, and a port can only be selected if this collection held ports when the list
        /// was filled.
        /// </summary>
        private CommCollection m_comPortList;
        /// <summary>
        /// Points to the CommData in the Tag of the selected list item. It stays null until the
        /// first selection. Every handler returns early while it is null, so no edit can reach a
        /// port before one is chosen.
        /// </summary>
        private CommData m_currentComPort;
        /// <summary>
        /// True only while LoadData runs. The SelectedIndexChanged, TextChanged and CheckedChanged
        /// handlers test it so that values LoadData puts on screen are not written back.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while the text view is showing. SetView creates it, adds it to tabPanel, and
        /// disposes it when the tabs are shown again.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// Kept so that Dispose can detach the handler added in the constructor from the same
        /// settings object.
        /// </summary>
        AppSettings m_Settings;

        internal Panel Panel1;
        internal TileLabel lblTitle;
        internal Panel Panel2;
        private Panel tabPanel;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        internal Label label4;
        internal Label label1;
        private Splitter splitter1;
        private ColumnHeader itemNameColumn;
        private ImageList imageList1;
        /// <summary>
        /// Holds one error message per editor. Setting an empty message removes that editor's icon,
        /// which is how every handler clears an earlier error.
        /// </summary>
        private ErrorProvider ErrorProvider1;
        internal Label label2;
        internal Label label3;
        private Label label5;
        private Label label7;
        /// <summary>
        /// Each item's Tag holds the CommData it stands for. MultiSelect is off, so at most one
        /// port is selected at a time.
        /// </summary>
        private ListView lvwItemsList;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private ListBox uxBaud;
        internal ListBox uxTermin;
        internal ListBox uxBits;
        internal TextBox uxEolDly;
        internal TextBox uxAddress;
        private Label themedLabel1;
        private Label themedLabel2;
        private Label themedLabel3;
        private ListBox uxChecksum;
        private ListBox uxStopBits;
        private Label themedLabel4;
        private ListBox uxStreamChecksum;
        private TextBox uxStreamPrefix;
        private TextBox uxStreamPostfix;
        private Label themedLabel5;
        private Label themedLabel6;
        private Label themedLabel7;
        private ListBox uxPollChecksum;
        private TextBox uxPollPostfix;
        private TextBox uxPollPrefix;
        private CheckBox uxEcho;
        private ListBox uxResponseDelay;
        private Label label6;
        /// <summary>
        /// Owns imageList1, which is created with this container, so disposing the container also
        /// releases the list images.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Builds the screen for the given port collection and shows the first port, if any.
        /// </summary>
        public CommControl(CommCollection commCollection)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The title tile follows the application settings now and again whenever they change.
            m_Settings = AppSettings.Create();
            // Dispose removes this handler with an equal delegate, which stops the settings object
            // from keeping this control alive.
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // Sized before the list is filled so the single column already fits the list width.
            SizeListColumnHeader();
            // Must be set before LoadList, which reads this collection; a null collection leaves
            // the list empty.
            m_comPortList = commCollection;
            LoadList();
            // Selecting the first item raises lvwItemsList_SelectedIndexChanged, which sets
            // m_currentComPort and loads its values; with no ports nothing is selected and the
            // editors stay empty.
            if (lvwItemsList.Items.Count > 0)
            {
                // Only one item is selected here, so one SelectedIndexChanged event loads the
                // first port.
                lvwItemsList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Unhooks the settings event so the settings object no longer holds a reference to this
        /// control after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup, including detaching from the settings event, happens only on an
            // explicit Dispose and not on the finalizer path.
            if (disposing)
            {
                // A new delegate removes the earlier one because delegates compare equal by target
                // and method.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                // The container may be null if the control is disposed before InitializeComponent
                // has created it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both paths so the base control always releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the title bar, the port list with its splitter, and the General, Streaming and
        /// Polling tabs. Every list box is wired to a SelectedIndexChanged handler and every text
        /// box to both TextChanged and Leave handlers below. Layout is suspended on each container
        /// while it is filled and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EVTADOR.Revolution.revqube2.CommControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.uxResponseDelay = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.uxEcho = new System.Windows.Forms.CheckBox();
            this.uxChecksum = new System.Windows.Forms.ListBox();
            this.themedLabel3 = new System.Windows.Forms.Label();
            this.uxBaud = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.uxStopBits = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uxTermin = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uxAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uxEolDly = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.uxBits = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.uxStreamPostfix = new System.Windows.Forms.TextBox();
            this.themedLabel4 = new System.Windows.Forms.Label();
            this.uxStreamPrefix = new System.Windows.Forms.TextBox();
            this.themedLabel1 = new System.Windows.Forms.Label();
            this.uxStreamChecksum = new System.Windows.Forms.ListBox();
            this.themedLabel2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.uxPollPostfix = new System.Windows.Forms.TextBox();
            this.themedLabel5 = new System.Windows.Forms.Label();
            this.uxPollPrefix = new System.Windows.Forms.TextBox();
            this.themedLabel6 = new System.Windows.Forms.Label();
            this.uxPollChecksum = new System.Windows.Forms.ListBox();
            this.themedLabel7 = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvwItemsList = new System.Windows.Forms.ListView();
            this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(672, 36);
            this.Panel1.TabIndex = 1;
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
            this.lblTitle.Size = new System.Drawing.Size(672, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Communications";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Controls.Add(this.splitter1);
            this.Panel2.Controls.Add(this.lvwItemsList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.DockPadding.All = 4;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(672, 492);
            this.Panel2.TabIndex = 0;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(152, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(512, 480);
            this.tabPanel.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.Controls.Add(this.tabPage3);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.uxResponseDelay);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.uxEcho);
            this.TabPage1.Controls.Add(this.uxChecksum);
            this.TabPage1.Controls.Add(this.themedLabel3);
            this.TabPage1.Controls.Add(this.uxBaud);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.uxStopBits);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.uxTermin);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.uxAddress);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.uxEolDly);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.uxBits);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            // 
            // uxResponseDelay
            // 
            this.uxResponseDelay.Location = new System.Drawing.Point(32, 288);
            this.uxResponseDelay.Name = "uxResponseDelay";
            this.uxResponseDelay.Size = new System.Drawing.Size(184, 43);
            this.uxResponseDelay.TabIndex = 7;
            this.uxResponseDelay.SelectedIndexChanged += new System.EventHandler(this.uxResponseDelay_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(32, 272);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "Response Delay (ms)";
            // 
            // uxEcho
            // 
            this.uxEcho.BackColor = System.Drawing.Color.Transparent;
            this.uxEcho.Location = new System.Drawing.Point(256, 336);
            this.uxEcho.Name = "uxEcho";
            this.uxEcho.TabIndex = 16;
            this.uxEcho.Text = "Command Echo";
            this.uxEcho.CheckedChanged += new System.EventHandler(this.uxEcho_CheckedChanged);
            // 
            // uxChecksum
            // 
            this.uxChecksum.Location = new System.Drawing.Point(256, 40);
            this.uxChecksum.Name = "uxChecksum";
            this.uxChecksum.Size = new System.Drawing.Size(184, 43);
            this.uxChecksum.TabIndex = 9;
            this.uxChecksum.SelectedIndexChanged += new System.EventHandler(this.uxChecksum_SelectedIndexChanged);
            // 
            // themedLabel3
            // 
            this.themedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel3.Location = new System.Drawing.Point(256, 24);
            this.themedLabel3.Name = "themedLabel3";
            this.themedLabel3.Size = new System.Drawing.Size(184, 16);
            this.themedLabel3.TabIndex = 8;
            this.themedLabel3.Text = "Checksum";
            // 
            // uxBaud
            // 
            this.uxBaud.Location = new System.Drawing.Point(32, 40);
            this.uxBaud.Name = "uxBaud";
            this.uxBaud.Size = new System.Drawing.Size(184, 56);
            this.uxBaud.TabIndex = 1;
            this.uxBaud.SelectedIndexChanged += new System.EventHandler(this.uxBaud_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(32, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Baud Rate";
            // 
            // uxStopBits
            // 
            this.uxStopBits.Location = new System.Drawing.Point(256, 128);
            this.uxStopBits.Name = "uxStopBits";
            this.uxStopBits.Size = new System.Drawing.Size(184, 43);
            this.uxStopBits.TabIndex = 11;
            this.uxStopBits.SelectedIndexChanged += new System.EventHandler(this.uxStopBits_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(256, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "Stop Bits";
            // 
            // uxTermin
            // 
            this.uxTermin.Location = new System.Drawing.Point(32, 208);
            this.uxTermin.Name = "uxTermin";
            this.uxTermin.Size = new System.Drawing.Size(184, 43);
            this.uxTermin.TabIndex = 5;
            this.uxTermin.SelectedIndexChanged += new System.EventHandler(this.uxTermin_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(32, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "Line Termination";
            // 
            // uxAddress
            // 
            this.uxAddress.Location = new System.Drawing.Point(256, 288);
            this.uxAddress.Name = "uxAddress";
            this.uxAddress.Size = new System.Drawing.Size(184, 21);
            this.uxAddress.TabIndex = 15;
            this.uxAddress.Text = "";
            this.uxAddress.TextChanged += new System.EventHandler(this.uxAddress_TextChanged);
            this.uxAddress.Leave += new System.EventHandler(this.uxAddress_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(256, 272);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 18);
            this.label2.TabIndex = 14;
            this.label2.Text = "RS485 Address";
            // 
            // uxEolDly
            // 
            this.uxEolDly.Location = new System.Drawing.Point(256, 208);
            this.uxEolDly.Name = "uxEolDly";
            this.uxEolDly.Size = new System.Drawing.Size(184, 21);
            this.uxEolDly.TabIndex = 13;
            this.uxEolDly.Text = "";
            this.uxEolDly.TextChanged += new System.EventHandler(this.uxEolDly_TextChanged);
            this.uxEolDly.Leave += new System.EventHandler(this.uxEolDly_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(256, 192);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 18);
            this.label4.TabIndex = 12;
            this.label4.Text = "End of Line Delay (EOL)";
            // 
            // uxBits
            // 
            this.uxBits.Location = new System.Drawing.Point(32, 128);
            this.uxBits.Name = "uxBits";
            this.uxBits.Size = new System.Drawing.Size(184, 43);
            this.uxBits.TabIndex = 3;
            this.uxBits.SelectedIndexChanged += new System.EventHandler(this.uxBits_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(32, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "Data Bits / Parity";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.uxStreamPostfix);
            this.tabPage2.Controls.Add(this.themedLabel4);
            this.tabPage2.Controls.Add(this.uxStreamPrefix);
            this.tabPage2.Controls.Add(this.themedLabel1);
            this.tabPage2.Controls.Add(this.uxStreamChecksum);
            this.tabPage2.Controls.Add(this.themedLabel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(476, 394);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Streaming";
            // 
            // uxStreamPostfix
            // 
            this.uxStreamPostfix.Location = new System.Drawing.Point(32, 200);
            this.uxStreamPostfix.Name = "uxStreamPostfix";
            this.uxStreamPostfix.Size = new System.Drawing.Size(184, 21);
            this.uxStreamPostfix.TabIndex = 5;
            this.uxStreamPostfix.Text = "";
            this.uxStreamPostfix.TextChanged += new System.EventHandler(this.uxStreamPostfix_TextChanged);
            this.uxStreamPostfix.Leave += new System.EventHandler(this.uxStreamPostfix_Leave);
            // 
            // themedLabel4
            // 
            this.themedLabel4.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel4.Location = new System.Drawing.Point(32, 184);
            this.themedLabel4.Name = "themedLabel4";
            this.themedLabel4.Size = new System.Drawing.Size(176, 16);
            this.themedLabel4.TabIndex = 4;
            this.themedLabel4.Text = "Postfix";
            // 
            // uxStreamPrefix
            // 
            this.uxStreamPrefix.Location = new System.Drawing.Point(32, 144);
            this.uxStreamPrefix.Name = "uxStreamPrefix";
            this.uxStreamPrefix.Size = new System.Drawing.Size(184, 21);
            this.uxStreamPrefix.TabIndex = 3;
            this.uxStreamPrefix.Text = "";
            this.uxStreamPrefix.TextChanged += new System.EventHandler(this.uxStreamPrefix_TextChanged);
            this.uxStreamPrefix.Leave += new System.EventHandler(this.uxStreamPrefix_Leave);
            // 
            // themedLabel1
            // 
            this.themedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel1.Location = new System.Drawing.Point(32, 128);
            this.themedLabel1.Name = "themedLabel1";
            this.themedLabel1.Size = new System.Drawing.Size(176, 16);
            this.themedLabel1.TabIndex = 2;
            this.themedLabel1.Text = "Prefix";
            // 
            // uxStreamChecksum
            // 
            this.uxStreamChecksum.Location = new System.Drawing.Point(32, 40);
            this.uxStreamChecksum.Name = "uxStreamChecksum";
            this.uxStreamChecksum.Size = new System.Drawing.Size(184, 69);
            this.uxStreamChecksum.TabIndex = 1;
            this.uxStreamChecksum.SelectedIndexChanged += new System.EventHandler(this.uxStreamChecksum_SelectedIndexChanged);
            // 
            // themedLabel2
            // 
            this.themedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel2.Location = new System.Drawing.Point(32, 24);
            this.themedLabel2.Name = "themedLabel2";
            this.themedLabel2.Size = new System.Drawing.Size(184, 16);
            this.themedLabel2.TabIndex = 0;
            this.themedLabel2.Text = "Checksum";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.uxPollPostfix);
            this.tabPage3.Controls.Add(this.themedLabel5);
            this.tabPage3.Controls.Add(this.uxPollPrefix);
            this.tabPage3.Controls.Add(this.themedLabel6);
            this.tabPage3.Controls.Add(this.uxPollChecksum);
            this.tabPage3.Controls.Add(this.themedLabel7);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(476, 394);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Polling";
            // 
            // uxPollPostfix
            // 
            this.uxPollPostfix.Location = new System.Drawing.Point(32, 200);
            this.uxPollPostfix.Name = "uxPollPostfix";
            this.uxPollPostfix.Size = new System.Drawing.Size(184, 21);
            this.uxPollPostfix.TabIndex = 5;
            this.uxPollPostfix.Text = "";
            this.uxPollPostfix.TextChanged += new System.EventHandler(this.uxPollPostfix_TextChanged);
            this.uxPollPostfix.Leave += new System.EventHandler(this.uxPollPostfix_Leave);
            // 
            // themedLabel5
            // 
            this.themedLabel5.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel5.Location = new System.Drawing.Point(32, 184);
            this.themedLabel5.Name = "themedLabel5";
            this.themedLabel5.Size = new System.Drawing.Size(176, 16);
            this.themedLabel5.TabIndex = 4;
            this.themedLabel5.Text = "Postfix";
            // 
            // uxPollPrefix
            // 
            this.uxPollPrefix.Location = new System.Drawing.Point(32, 144);
            this.uxPollPrefix.Name = "uxPollPrefix";
            this.uxPollPrefix.Size = new System.Drawing.Size(184, 21);
            this.uxPollPrefix.TabIndex = 3;
            this.uxPollPrefix.Text = "";
            this.uxPollPrefix.TextChanged += new System.EventHandler(this.uxPollPrefix_TextChanged);
            this.uxPollPrefix.Leave += new System.EventHandler(this.uxPollPrefix_Leave);
            // 
            // themedLabel6
            // 
            this.themedLabel6.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel6.Location = new System.Drawing.Point(32, 128);
            this.themedLabel6.Name = "themedLabel6";
            this.themedLabel6.Size = new System.Drawing.Size(176, 16);
            this.themedLabel6.TabIndex = 2;
            this.themedLabel6.Text = "Prefix";
            // 
            // uxPollChecksum
            // 
            this.uxPollChecksum.Location = new System.Drawing.Point(32, 40);
            this.uxPollChecksum.Name = "uxPollChecksum";
            this.uxPollChecksum.Size = new System.Drawing.Size(184, 69);
            this.uxPollChecksum.TabIndex = 1;
            this.uxPollChecksum.SelectedIndexChanged += new System.EventHandler(this.uxPollChecksum_SelectedIndexChanged);
            // 
            // themedLabel7
            // 
            this.themedLabel7.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel7.Location = new System.Drawing.Point(32, 24);
            this.themedLabel7.Name = "themedLabel7";
            this.themedLabel7.Size = new System.Drawing.Size(184, 16);
            this.themedLabel7.TabIndex = 0;
            this.themedLabel7.Text = "Checksum";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(144, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 480);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // lvwItemsList
            // 
            this.lvwItemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemNameColumn});
            this.lvwItemsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwItemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwItemsList.HideSelection = false;
            this.lvwItemsList.Location = new System.Drawing.Point(4, 4);
            this.lvwItemsList.MultiSelect = false;
            this.lvwItemsList.Name = "lvwItemsList";
            this.lvwItemsList.Size = new System.Drawing.Size(140, 480);
            this.lvwItemsList.SmallImageList = this.imageList1;
            this.lvwItemsList.TabIndex = 0;
            this.lvwItemsList.View = System.Windows.Forms.View.Details;
            this.lvwItemsList.SelectedIndexChanged += new System.EventHandler(this.lvwItemsList_SelectedIndexChanged);
            // 
            // itemNameColumn
            // 
            this.itemNameColumn.Width = 116;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // CommControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "CommControl";
            this.Size = new System.Drawing.Size(672, 528);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Error callback handed to the collection during a send; it always returns false.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            // The Command argument is not used, so every command gets the same false answer.
            return false;
        }

        /// <summary>
        /// Copies every value of the selected port into the editors, rebuilding each list's choices
        /// from that port.
        /// </summary>
        private void LoadData()
        {
            // Nothing to show until a port is selected.
            if (m_currentComPort == null)
            {
                // The editors keep whatever they showed before, because nothing is cleared here.
                return;
            }
            // Setting Items, SelectedIndex and Text below raises the change handlers; while this
            // flag is set they return early, so loading never writes the displayed values back
            // into the port or flags errors.
            m_isLoading = true;

            // The list is cleared first so choices from the previously shown port do not stay
            // mixed in with this port's choices.
            uxBaud.Items.Clear();
            // Each port provides its own set of allowed choices. The stored value is then looked
            // up among these choices by its text.
            uxBaud.Items.AddRange(m_currentComPort.MainBaudRates.HumanReadableArray);
            // FindStringExact gives -1 when the stored value is not among the choices, which
            // leaves the list with no selection rather than failing.
            uxBaud.SelectedIndex = uxBaud.FindStringExact(m_currentComPort.BaudRate);

            uxBits.Items.Clear();
            uxBits.Items.AddRange(m_currentComPort.BitSettings.HumanReadableArray);
            uxBits.SelectedIndex = uxBits.FindStringExact(m_currentComPort.Bits);

            uxTermin.Items.Clear();
            uxTermin.Items.AddRange(m_currentComPort.Terminators.HumanReadableArray);
            uxTermin.SelectedIndex = uxTermin.FindStringExact(m_currentComPort.Terminator);

            uxChecksum.Items.Clear();
            uxChecksum.Items.AddRange(m_currentComPort.Checksums.HumanReadableArray);
            uxChecksum.SelectedIndex = uxChecksum.FindStringExact(m_currentComPort.Checksum);

            // Numeric settings go into text boxes as plain integers. The TextChanged handlers
            // parse that same form back.
            uxEolDly.Text = m_currentComPort.EolDelay.ToString();
            uxAddress.Text = m_currentComPort.Address.ToString();

            // Any casing of "ON" ticks the box; every other value, including null, leaves it
            // clear.
            uxEcho.Checked = (string.Compare(m_currentComPort.Echo, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0);

            // The order of these blocks does not matter, because m_isLoading holds back every
            // handler until the end.
            uxStopBits.Items.Clear();
            uxStopBits.Items.AddRange(m_currentComPort.StopBitSettings.HumanReadableArray);
            uxStopBits.SelectedIndex = uxStopBits.FindStringExact(m_currentComPort.StopBits);

            uxStreamChecksum.Items.Clear();
            uxStreamChecksum.Items.AddRange(m_currentComPort.StreamChecksums.HumanReadableArray);
            uxStreamChecksum.SelectedIndex = uxStreamChecksum.FindStringExact(m_currentComPort.StreamChecksum);
            // Prefix and postfix are integers. They are shown and edited as decimal text, not as
            // characters.
            uxStreamPrefix.Text = m_currentComPort.StreamPrefix.ToString();
            uxStreamPostfix.Text = m_currentComPort.StreamPostfix.ToString();

            uxPollChecksum.Items.Clear();
            uxPollChecksum.Items.AddRange(m_currentComPort.PollChecksums.HumanReadableArray);
            uxPollChecksum.SelectedIndex = uxPollChecksum.FindStringExact(m_currentComPort.PollingChecksum);
            uxPollPrefix.Text = m_currentComPort.PollingPrefix.ToString();
            uxPollPostfix.Text = m_currentComPort.PollingPostfix.ToString();

            // The response delay is a list choice whose text is stored as a string, unlike the EOL
            // delay, which is parsed as a number.
            uxResponseDelay.Items.Clear();
            uxResponseDelay.Items.AddRange(m_currentComPort.ResponseDelaySettings.HumanReadableArray);
            uxResponseDelay.SelectedIndex = uxResponseDelay.FindStringExact(m_currentComPort.ResponseDelay);

            // Cleared last so that only later user edits reach the port.
            m_isLoading = false;
        }

        /// <summary>
        /// Fills the list with one item per port; each item's Tag holds its CommData for the
        /// selection handler.
        /// </summary>
        private void LoadList()
        {
            // BeginUpdate stops the list from redrawing after each added item. EndUpdate below
            // draws it once.
            lvwItemsList.BeginUpdate();
            // Clearing first lets LoadList be called again without adding duplicate entries.
            lvwItemsList.Items.Clear();
            if (m_comPortList != null)
            {
                foreach (CommData cd in m_comPortList)
                {
                    ListViewItem lvi = new ListViewItem();
                    // The shown number is one more than ComPortNumber, so port 0 appears as "COM
                    // Port #1".
                    lvi.Text = "COM Port #" + (cd.ComPortNumber + 1).ToString();
                    lvi.Tag = cd;
                    // Every port uses the first image in imageList1.
                    lvi.ImageIndex = 0;
                    lvwItemsList.Items.Add(lvi);
                }
            }
            lvwItemsList.EndUpdate();
        }

        /// <summary>
        /// Keeps the single column 20 pixels narrower than the list, so a 140-pixel list gives a
        /// 120-pixel column.
        /// </summary>
        private void SizeListColumnHeader()
        {
            // Any failure while resizing is ignored and the column keeps its previous width.
            try
            {
                // Called from the constructor and whenever the splitter moves. The list is docked
                // left, so its width follows the splitter.
                itemNameColumn.Width = lvwItemsList.Width - 20;
            }
            catch
            {
            }
        }

        #region IChildPrint Members

        /// <summary>
        /// Prints only the port currently selected.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Uses the port last selected. Clearing the selection never resets m_currentComPort to
            // null.
            return m_currentComPort.GetPrintData(pc);
        }

        #endregion IChildPrint Members

        #region IChildView Members

        /// <summary>
        /// Switches between the tabbed editors and a read-only style text view of all ports; layout
        /// is suspended so the swap draws once.
        /// </summary>
        public void SetView(ChildViewType newView)
        {
            // Suspending layout lets the tab control and the text box be swapped with only one
            // layout pass, done by ResumeLayout(true) at the end.
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                // The text view is discarded rather than hidden, so the next switch to text builds
                // it again with fresh data.
                if (m_rtfTextView != null)
                {
                    // The box is hidden before it is removed and disposed, so it vanishes in one
                    // step and its window handle is released.
                    m_rtfTextView.Visible = false;
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                // Showing the tabs again shows the editors as they were, because their contents
                // were not changed while the text view was up.
                tabSections.Visible = true;
            }
            else
            {
                // Built only once per switch to text view; asking again while it is shown keeps
                // the existing text.
                if (m_rtfTextView == null)
                {
                    // The tabs are hidden instead of removed, so their editors keep their values
                    // for the switch back.
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    tabPanel.Controls.Add(m_rtfTextView);
                    // Shows every port in the collection, not just the selected one.
                    m_rtfTextView.Text = m_comPortList.GetTextViewData();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }

        #endregion IChildView Members

        #region IReloadDefaults Members

        /// <summary>
        /// Restores defaults for the whole collection, then redisplays the selected port.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // Without a selected port nothing is reset.
            if (m_currentComPort == null)
            {
                return;
            }
            m_comPortList.ReloadDefaults();
            // The list itself is not rebuilt, so the port names and the current selection stay as
            // they were.
            LoadData();
        }

        #endregion IReloadDefaults Members

        #region IChildSync Members

        /// <summary>
        /// Sends every port in the collection, not only the selected one, and returns the
        /// collection's result unchanged.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback del = null;
            // DownloadScreenErrHandler is wrapped in a delegate so the collection can call it for
            // a failing command during the send.
            del = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_comPortList.SendToIndicator(indicatorComm, del);
        }

        /// <summary>
        /// Reads all ports from the device and redisplays the selected port whether or not the read
        /// succeeded, so the screen matches whatever the collection now holds.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool result = m_comPortList.GetFromIndicator(indicatorComm);
            LoadData();
            return result;
        }

        #endregion IChildSync Members

        #region IClipboard Members

        /// <summary>
        /// Clipboard commands act only when a text box has focus; list boxes and the check box are
        /// ignored.
        /// </summary>
        void IClipboard.Cut()
        {
            // TextBoxBase covers both the TextBox editors and the RichTextBox of the text view.
            // Cutting from either raises its normal change events.
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                // Without a selection nothing happens, which matches CanCut reporting false.
                if (tb.SelectionLength > 0)
                {
                    tb.Cut();
                }
            }
        }

        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                if (tb.SelectionLength > 0)
                {
                    // Copy does not change the text, so no change handler runs.
                    tb.Copy();
                }
            }
        }

        void IClipboard.Paste()
        {
            // Pasting into an editor raises TextChanged, so pasted text is parsed and stored, or
            // rejected with an error icon, just like typed text.
            if (ActiveControl is TextBoxBase)
            {
                // Pastes only when the clipboard holds text.
                if (Clipboard.ContainsText())
                {
                    ((TextBoxBase)ActiveControl).Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                // Checking CanUndo first turns an empty undo buffer into a silent no-op.
                if (tb.CanUndo)
                {
                    tb.Undo();
                }
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                // Uses the same test as Cut, so a menu item enabled by this property always has a
                // selection to act on.
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // This property does not check the focused control. It can be true while a list
                // box has focus, and Paste then does nothing.
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                // Matches Undo's own test, so the command is offered only when the focused text
                // box can undo.
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo);
            }
        }

        #endregion IClipboard Members

        /// <summary>
        /// Keeps the title tile in step with the application settings.
        /// </summary>
        private void SettingsChanged(object sender, System.EventArgs e)
        {
            // Called for every settings change. It re-reads both values instead of checking which
            // one changed.
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Dragging the splitter changes the list width, so the column is resized to stay 20
            // pixels narrower.
            SizeListColumnHeader();
        }

        /// <summary>
        /// When the selection is cleared the previous port stays current and its values stay on
        /// screen.
        /// </summary>
        private void lvwItemsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing the selection raises this event once for the old item losing selection,
            // when the count is 0 and nothing happens, and again for the new item.
            if (lvwItemsList.SelectedItems.Count > 0)
            {
                // The "as" cast gives null if a Tag is not a CommData. LoadData then returns
                // without changing the editors. LoadList only stores CommData in Tags.
                m_currentComPort = lvwItemsList.SelectedItems[0].Tag as CommData;
                LoadData();
            }
        }

        /// <summary>
        /// Each list handler stores the chosen text in the port; if the port rejects it by
        /// throwing, an error icon is shown and the port keeps its earlier value.
        /// </summary>
        private void uxPollChecksum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The same pair of guards starts every change handler. It skips the values LoadData
            // sets and any event raised before a port is chosen.
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // A ListBox's Text is the text of its selected item. It is empty when nothing is
                // selected, and the port's setter then decides whether an empty string is
                // accepted.
                m_currentComPort.PollingChecksum = uxPollChecksum.Text;
                // An empty message removes any earlier error icon from this control.
                ErrorProvider1.SetError(uxPollChecksum, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxPollChecksum, "Invalid Selection");
            }
        }

        /// <summary>
        /// Each numeric handler parses on every keystroke using the current culture; empty,
        /// non-numeric or overflowing text throws, shows the error icon and leaves the port's value
        /// unchanged.
        /// </summary>
        private void uxPollPrefix_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // For example, "12" stores 12. An empty box throws a FormatException, and
                // "99999999999" throws an OverflowException. In both failing cases the port keeps
                // its previous prefix.
                m_currentComPort.PollingPrefix = int.Parse(uxPollPrefix.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxPollPrefix, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxPollPrefix, "Value out of range.");
            }
        }

        private void uxPollPostfix_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // An exception thrown by the port's setter, not only a parse failure, also ends in
                // the catch below.
                m_currentComPort.PollingPostfix = int.Parse(uxPollPostfix.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxPollPostfix, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxPollPostfix, "Value out of range.");
            }
        }

        /// <summary>
        /// On leaving the box its text is reset to the value the port actually holds, so rejected
        /// input disappears; this raises TextChanged, which parses that same value again.
        /// </summary>
        private void uxPollPrefix_Leave(object sender, System.EventArgs e)
        {
            // Leave handlers have no m_isLoading test, because focus only moves after LoadData has
            // finished.
            if (m_currentComPort == null)
            {
                return;
            }
            // For example, if the port holds 5 and the user leaves the box showing "5x", the text
            // becomes "5". TextChanged then parses 5 and removes the error icon.
            uxPollPrefix.Text = m_currentComPort.PollingPrefix.ToString();
        }

        private void uxPollPostfix_Leave(object sender, System.EventArgs e)
        {
            if (m_currentComPort == null)
            {
                return;
            }
            // Same reset as the prefix box, so rejected polling postfix text is replaced by the
            // stored value.
            uxPollPostfix.Text = m_currentComPort.PollingPostfix.ToString();
        }

        private void uxStreamChecksum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // Stored as the displayed text. The port matches it against its own streaming
                // checksum choices, and LoadData looks it up again by text.
                m_currentComPort.StreamChecksum = uxStreamChecksum.Text;
                ErrorProvider1.SetError(uxStreamChecksum, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxStreamChecksum, "Invalid Selection");
            }
        }

        private void uxStreamPrefix_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // Parsed on every keystroke, so a value passing through an invalid state, such as
                // an empty box, shows the icon until valid text is entered.
                m_currentComPort.StreamPrefix = int.Parse(uxStreamPrefix.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxStreamPrefix, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxStreamPrefix, "Value out of range.");
            }
        }

        private void uxStreamPostfix_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                m_currentComPort.StreamPostfix = int.Parse(uxStreamPostfix.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxStreamPostfix, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxStreamPostfix, "Value out of range.");
            }
        }

        private void uxStreamPrefix_Leave(object sender, System.EventArgs e)
        {
            if (m_currentComPort == null)
            {
                return;
            }
            // Putting the stored value back also clears any error icon, because the TextChanged
            // that follows parses a value the port accepted.
            uxStreamPrefix.Text = m_currentComPort.StreamPrefix.ToString();
        }

        private void uxStreamPostfix_Leave(object sender, System.EventArgs e)
        {
            if (m_currentComPort == null)
            {
                return;
            }
            uxStreamPostfix.Text = m_currentComPort.StreamPostfix.ToString();
        }

        private void uxBaud_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // The baud rate is stored as its display text, for example "9600", and not as a
                // number.
                m_currentComPort.BaudRate = uxBaud.Text;
                ErrorProvider1.SetError(uxBaud, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxBaud, "Invalid Selection");
            }
        }

        private void uxBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // The data bits and parity choice is one combined string, taken exactly as it
                // appears in the list.
                m_currentComPort.Bits = uxBits.Text;
                ErrorProvider1.SetError(uxBits, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxBits, "Invalid Selection");
            }
        }

        private void uxTermin_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // The line termination is stored as the list text. LoadData uses the same text to
                // select it again.
                m_currentComPort.Terminator = uxTermin.Text;
                ErrorProvider1.SetError(uxTermin, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxTermin, "Invalid Selection");
            }
        }

        private void uxEolDly_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // An exception from the port's setter, for example a value outside its range, is
                // caught here the same way as a parse failure.
                m_currentComPort.EolDelay = int.Parse(uxEolDly.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxEolDly, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxEolDly, "Value out of range.");
            }
        }

        private void uxEolDly_Leave(object sender, System.EventArgs e)
        {
            if (m_currentComPort == null)
            {
                return;
            }
            // Shows the stored delay again, so whatever the user left in the box is replaced by
            // what the port actually holds.
            uxEolDly.Text = m_currentComPort.EolDelay.ToString();
        }

        private void uxAddress_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // Any integer that parses and that the port's setter accepts is stored. The setter
                // alone decides the allowed address range.
                m_currentComPort.Address = int.Parse(uxAddress.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxAddress, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxAddress, "Value out of range.");
            }
        }

        private void uxAddress_Leave(object sender, System.EventArgs e)
        {
            if (m_currentComPort == null)
            {
                return;
            }
            // Leaving an empty or invalid address box brings back the last address the port
            // accepted.
            uxAddress.Text = m_currentComPort.Address.ToString();
        }

        private void uxChecksum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // This is the General tab's checksum. It is separate from the streaming and
                // polling checksums.
                m_currentComPort.Checksum = uxChecksum.Text;
                ErrorProvider1.SetError(uxChecksum, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxChecksum, "Invalid Selection");
            }
        }

        private void uxStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // A rejected choice stays highlighted in the list with an icon, while the port
                // keeps its earlier stop bits.
                m_currentComPort.StopBits = uxStopBits.Text;
                ErrorProvider1.SetError(uxStopBits, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxStopBits, "Invalid Selection");
            }
        }

        private void uxResponseDelay_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            try
            {
                // The delay in milliseconds is stored as the list text, not parsed into a number.
                m_currentComPort.ResponseDelay = uxResponseDelay.Text;
                ErrorProvider1.SetError(uxResponseDelay, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxResponseDelay, "Invalid Selection");
            }
        }

        /// <summary>
        /// Writes "On" or "Off"; LoadData reads this back case-insensitively.
        /// </summary>
        private void uxEcho_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading || m_currentComPort == null)
            {
                return;
            }
            // This handler has no error icon. Checked stores "On" and unchecked stores "Off".
            m_currentComPort.Echo = (uxEcho.Checked) ? "On" : "Off";
        }
    }
}
