/*
 * Edits the communication settings held in a CommData object for two serial ports (EDP and
 * printer) and a print destination. The constructor builds the layout and follows AppSettings for
 * the title tile image, then LoadData fills each list from a CommData collection and selects the
 * stored value. While m_isLoading is set, the change handlers skip their writes, so populating the
 * controls leaves CommData unchanged; afterwards each edit is written straight back into CommData.
 * The interface members hand their work to CommData, and those that can change it (reloading
 * defaults, reading from the indicator) call LoadData again so the controls match. The text view
 * swaps the tabs for a RichTextBox filled from GetTextViewData, and the clipboard members act on
 * whichever text box is active.
 */
using EVTADOR.Revolution.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev520.v314
{
    public class CommControl : UserControl, EVTADOR.Revolution.Interfaces.IChildView, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IChildPrint, EVTADOR.Revolution.Interfaces.IClipboard, EVTADOR.Revolution.Interfaces.IChildSync
    {
        /// <summary>
        /// The settings object passed to the constructor; LoadData reads from it and every change
        /// handler writes into it, so edits land there immediately rather than on a save step.
        /// </summary>
        private CommData m_commData;
        /// <summary>
        /// Exists only while a non-graphics view is shown; null means the tab pages are the visible
        /// view.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private AppSettings m_settings;
        /// <summary>
        /// True only while LoadData runs; the change handlers test it because setting
        /// SelectedIndex, Text or Checked during loading raises their events.
        /// </summary>
        private bool m_isLoading;
        internal Panel Panel1;
        private ErrorProvider ErrorProvider1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        internal Label label1;
        internal ListBox lstEDPBaud;
        internal Label label2;
        internal ListBox lstEDPBits;
        internal Label label3;
        internal ListBox lstEDPTerm;
        internal Label label5;
        internal TextBox txtEDPEOL;
        internal TextBox txtEDPAddress;
        internal GroupBox GroupBox1;
        internal Label label7;
        internal ListBox lstEDPStream;
        internal ListBox lstEDPStreamFormat;
        internal CheckBox chkEDPHandshake;
        internal TabPage TabPage2;
        internal CheckBox chkPRNHandshake;
        internal GroupBox groupBox2;
        internal ListBox lstPRNStreamFormat;
        internal ListBox lstPRNStream;
        internal Label label9;
        internal TextBox txtPRNEOL;
        internal Label label11;
        internal ListBox lstPRNTerm;
        internal Label label12;
        internal ListBox lstPRNBits;
        internal Label label13;
        internal ListBox lstPRNBaud;
        internal Label label14;
        internal TabPage TabPage3;
        internal ListBox lstPrintDest;
        internal Label label18;
        internal Label lblEDPFormat;
        internal Label lblAddress;
        internal Label lblPRNFormat;
        private CheckBox chkEDPEcho;
        private CheckBox chkPRNEcho;
        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public CommControl(CommData commData)
        {
            // Must run first because it creates lblTitle and the other controls used below.
            InitializeComponent();
            m_settings = AppSettings.Create();
            // Subscribed here and removed again in Dispose, so the handler lives exactly as long
            // as the control.
            m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            // m_commData has to be assigned before LoadData, which reads every value from it.
            m_commData = commData;
            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate instance still unsubscribes the earlier one, because delegate
                // equality compares target and method.
                m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three tabs (EDP Port, Printer Port, General) and wires each list, text box and
        /// check box to the handlers further down.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommControl));
            this.Panel1 = new Panel();
            this.lblTitle = new TileLabel();
            this.ErrorProvider1 = new ErrorProvider(this.components);
            this.Panel2 = new Panel();
            this.tabSections = new TabControl();
            this.TabPage1 = new TabPage();
            this.chkEDPEcho = new CheckBox();
            this.chkEDPHandshake = new CheckBox();
            this.GroupBox1 = new GroupBox();
            this.lstEDPStreamFormat = new ListBox();
            this.lblEDPFormat = new Label();
            this.lstEDPStream = new ListBox();
            this.label7 = new Label();
            this.txtEDPAddress = new TextBox();
            this.lblAddress = new Label();
            this.txtEDPEOL = new TextBox();
            this.label5 = new Label();
            this.lstEDPTerm = new ListBox();
            this.label3 = new Label();
            this.lstEDPBits = new ListBox();
            this.label2 = new Label();
            this.lstEDPBaud = new ListBox();
            this.label1 = new Label();
            this.TabPage2 = new TabPage();
            this.chkPRNEcho = new CheckBox();
            this.chkPRNHandshake = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.lstPRNStreamFormat = new ListBox();
            this.lblPRNFormat = new Label();
            this.lstPRNStream = new ListBox();
            this.label9 = new Label();
            this.txtPRNEOL = new TextBox();
            this.label11 = new Label();
            this.lstPRNTerm = new ListBox();
            this.label12 = new Label();
            this.lstPRNBits = new ListBox();
            this.label13 = new Label();
            this.lstPRNBaud = new ListBox();
            this.label14 = new Label();
            this.TabPage3 = new TabPage();
            this.lstPrintDest = new ListBox();
            this.label18 = new Label();
            this.Panel1.SuspendLayout();
            ((ISupportInitialize)this.ErrorProvider1).BeginInit();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = DockStyle.Top;
            this.Panel1.Location = new Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(504, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = SystemColors.ControlLightLight;
            this.lblTitle.Image = ((Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(504, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Communications";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Dock = DockStyle.Fill;
            this.Panel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new Size(504, 440);
            this.Panel2.TabIndex = 1;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.ItemSize = new Size(49, 18);
            this.tabSections.Location = new Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = Color.Transparent;
            this.TabPage1.Controls.Add(this.chkEDPEcho);
            this.TabPage1.Controls.Add(this.chkEDPHandshake);
            this.TabPage1.Controls.Add(this.GroupBox1);
            this.TabPage1.Controls.Add(this.txtEDPAddress);
            this.TabPage1.Controls.Add(this.lblAddress);
            this.TabPage1.Controls.Add(this.txtEDPEOL);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.lstEDPTerm);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.lstEDPBits);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.lstEDPBaud);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Location = new Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new Size(476, 394);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "EDP Port";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // chkEDPEcho
            // 
            this.chkEDPEcho.BackColor = Color.Transparent;
            this.chkEDPEcho.Location = new Point(328, 176);
            this.chkEDPEcho.Name = "chkEDPEcho";
            this.chkEDPEcho.Size = new Size(112, 16);
            this.chkEDPEcho.TabIndex = 12;
            this.chkEDPEcho.Text = "Echo";
            this.chkEDPEcho.UseVisualStyleBackColor = false;
            this.chkEDPEcho.CheckedChanged += new EventHandler(this.chkEDPEcho_CheckedChanged);
            // 
            // chkEDPHandshake
            // 
            this.chkEDPHandshake.BackColor = Color.Transparent;
            this.chkEDPHandshake.Location = new Point(328, 144);
            this.chkEDPHandshake.Name = "chkEDPHandshake";
            this.chkEDPHandshake.Size = new Size(120, 16);
            this.chkEDPHandshake.TabIndex = 6;
            this.chkEDPHandshake.Text = "Handshaking";
            this.chkEDPHandshake.UseVisualStyleBackColor = false;
            this.chkEDPHandshake.CheckedChanged += new EventHandler(this.chkEDPHandshake_CheckedChanged);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.lstEDPStreamFormat);
            this.GroupBox1.Controls.Add(this.lblEDPFormat);
            this.GroupBox1.Controls.Add(this.lstEDPStream);
            this.GroupBox1.Controls.Add(this.label7);
            this.GroupBox1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox1.Location = new Point(32, 234);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(416, 138);
            this.GroupBox1.TabIndex = 11;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Streaming";
            // 
            // lstEDPStreamFormat
            // 
            this.lstEDPStreamFormat.Location = new Point(248, 48);
            this.lstEDPStreamFormat.Name = "lstEDPStreamFormat";
            this.lstEDPStreamFormat.Size = new Size(128, 69);
            this.lstEDPStreamFormat.TabIndex = 8;
            this.lstEDPStreamFormat.SelectedIndexChanged += new EventHandler(this.lstEDPStreamFormat_SelectedIndexChanged);
            // 
            // lblEDPFormat
            // 
            this.lblEDPFormat.Location = new Point(248, 32);
            this.lblEDPFormat.Name = "lblEDPFormat";
            this.lblEDPFormat.Size = new Size(128, 18);
            this.lblEDPFormat.TabIndex = 2;
            this.lblEDPFormat.Text = "Format";
            // 
            // lstEDPStream
            // 
            this.lstEDPStream.Location = new Point(40, 48);
            this.lstEDPStream.Name = "lstEDPStream";
            this.lstEDPStream.Size = new Size(128, 69);
            this.lstEDPStream.TabIndex = 7;
            this.lstEDPStream.SelectedIndexChanged += new EventHandler(this.lstEDPStream_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new Point(40, 32);
            this.label7.Name = "label7";
            this.label7.Size = new Size(128, 22);
            this.label7.TabIndex = 0;
            this.label7.Text = "Stream Type";
            // 
            // txtEDPAddress
            // 
            this.txtEDPAddress.Location = new Point(320, 104);
            this.txtEDPAddress.Name = "txtEDPAddress";
            this.txtEDPAddress.Size = new Size(128, 21);
            this.txtEDPAddress.TabIndex = 5;
            this.txtEDPAddress.TextChanged += new EventHandler(this.txtEDPAddress_TextChanged);
            this.txtEDPAddress.Leave += new EventHandler(this.txtEDPAddress_Leave);
            this.txtEDPAddress.KeyPress += new KeyPressEventHandler(this.txtEDPAddress_KeyPress);
            // 
            // lblAddress
            // 
            this.lblAddress.BackColor = Color.Transparent;
            this.lblAddress.Location = new Point(320, 88);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(128, 18);
            this.lblAddress.TabIndex = 8;
            this.lblAddress.Text = "RS-485 Address";
            // 
            // txtEDPEOL
            // 
            this.txtEDPEOL.Location = new Point(320, 40);
            this.txtEDPEOL.Name = "txtEDPEOL";
            this.txtEDPEOL.Size = new Size(128, 21);
            this.txtEDPEOL.TabIndex = 4;
            this.txtEDPEOL.TextChanged += new EventHandler(this.txtEDPEOL_TextChanged);
            this.txtEDPEOL.Leave += new EventHandler(this.txtEDPEOL_Leave);
            this.txtEDPEOL.KeyPress += new KeyPressEventHandler(this.txtEDPEOL_KeyPress);
            // 
            // label5
            // 
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(320, 24);
            this.label5.Name = "label5";
            this.label5.Size = new Size(128, 18);
            this.label5.TabIndex = 6;
            this.label5.Text = "End of Line Delay";
            // 
            // lstEDPTerm
            // 
            this.lstEDPTerm.Location = new Point(176, 144);
            this.lstEDPTerm.Name = "lstEDPTerm";
            this.lstEDPTerm.Size = new Size(128, 56);
            this.lstEDPTerm.TabIndex = 3;
            this.lstEDPTerm.SelectedIndexChanged += new EventHandler(this.lstEDPTerm_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(176, 128);
            this.label3.Name = "label3";
            this.label3.Size = new Size(128, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Line Termination";
            // 
            // lstEDPBits
            // 
            this.lstEDPBits.Location = new Point(176, 40);
            this.lstEDPBits.Name = "lstEDPBits";
            this.lstEDPBits.Size = new Size(128, 56);
            this.lstEDPBits.TabIndex = 2;
            this.lstEDPBits.SelectedIndexChanged += new EventHandler(this.lstEDPBits_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(176, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(128, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data Bits";
            // 
            // lstEDPBaud
            // 
            this.lstEDPBaud.Location = new Point(32, 40);
            this.lstEDPBaud.Name = "lstEDPBaud";
            this.lstEDPBaud.Size = new Size(128, 160);
            this.lstEDPBaud.TabIndex = 1;
            this.lstEDPBaud.SelectedIndexChanged += new EventHandler(this.lstEDPBaud_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(32, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(128, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Baud Rate";
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = Color.Transparent;
            this.TabPage2.Controls.Add(this.chkPRNEcho);
            this.TabPage2.Controls.Add(this.chkPRNHandshake);
            this.TabPage2.Controls.Add(this.groupBox2);
            this.TabPage2.Controls.Add(this.txtPRNEOL);
            this.TabPage2.Controls.Add(this.label11);
            this.TabPage2.Controls.Add(this.lstPRNTerm);
            this.TabPage2.Controls.Add(this.label12);
            this.TabPage2.Controls.Add(this.lstPRNBits);
            this.TabPage2.Controls.Add(this.label13);
            this.TabPage2.Controls.Add(this.lstPRNBaud);
            this.TabPage2.Controls.Add(this.label14);
            this.TabPage2.Location = new Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new Size(476, 394);
            this.TabPage2.TabIndex = 3;
            this.TabPage2.Text = "Printer Port";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // chkPRNEcho
            // 
            this.chkPRNEcho.BackColor = Color.Transparent;
            this.chkPRNEcho.Location = new Point(328, 176);
            this.chkPRNEcho.Name = "chkPRNEcho";
            this.chkPRNEcho.Size = new Size(128, 16);
            this.chkPRNEcho.TabIndex = 14;
            this.chkPRNEcho.Text = "Echo";
            this.chkPRNEcho.UseVisualStyleBackColor = false;
            this.chkPRNEcho.CheckedChanged += new EventHandler(this.chkPRNEcho_CheckedChanged);
            // 
            // chkPRNHandshake
            // 
            this.chkPRNHandshake.BackColor = Color.Transparent;
            this.chkPRNHandshake.Location = new Point(328, 144);
            this.chkPRNHandshake.Name = "chkPRNHandshake";
            this.chkPRNHandshake.Size = new Size(128, 16);
            this.chkPRNHandshake.TabIndex = 13;
            this.chkPRNHandshake.Text = "Handshaking";
            this.chkPRNHandshake.UseVisualStyleBackColor = false;
            this.chkPRNHandshake.CheckedChanged += new EventHandler(this.chkPRNHandshake_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstPRNStreamFormat);
            this.groupBox2.Controls.Add(this.lblPRNFormat);
            this.groupBox2.Controls.Add(this.lstPRNStream);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new Point(32, 234);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(416, 138);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Streaming";
            // 
            // lstPRNStreamFormat
            // 
            this.lstPRNStreamFormat.Location = new Point(248, 48);
            this.lstPRNStreamFormat.Name = "lstPRNStreamFormat";
            this.lstPRNStreamFormat.Size = new Size(128, 69);
            this.lstPRNStreamFormat.TabIndex = 15;
            this.lstPRNStreamFormat.SelectedIndexChanged += new EventHandler(this.lstPRNStreamFormat_SelectedIndexChanged);
            // 
            // lblPRNFormat
            // 
            this.lblPRNFormat.Location = new Point(248, 32);
            this.lblPRNFormat.Name = "lblPRNFormat";
            this.lblPRNFormat.Size = new Size(128, 18);
            this.lblPRNFormat.TabIndex = 2;
            this.lblPRNFormat.Text = "Format";
            // 
            // lstPRNStream
            // 
            this.lstPRNStream.Location = new Point(40, 48);
            this.lstPRNStream.Name = "lstPRNStream";
            this.lstPRNStream.Size = new Size(128, 69);
            this.lstPRNStream.TabIndex = 14;
            this.lstPRNStream.SelectedIndexChanged += new EventHandler(this.lstPRNStream_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new Point(40, 32);
            this.label9.Name = "label9";
            this.label9.Size = new Size(128, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Stream Type";
            // 
            // txtPRNEOL
            // 
            this.txtPRNEOL.Location = new Point(320, 40);
            this.txtPRNEOL.Name = "txtPRNEOL";
            this.txtPRNEOL.Size = new Size(128, 21);
            this.txtPRNEOL.TabIndex = 12;
            this.txtPRNEOL.TextChanged += new EventHandler(this.txtPRNEOL_TextChanged);
            this.txtPRNEOL.Leave += new EventHandler(this.txtPRNEOL_Leave);
            this.txtPRNEOL.KeyPress += new KeyPressEventHandler(this.txtPRNEOL_KeyPress);
            // 
            // label11
            // 
            this.label11.BackColor = Color.Transparent;
            this.label11.Location = new Point(320, 24);
            this.label11.Name = "label11";
            this.label11.Size = new Size(128, 16);
            this.label11.TabIndex = 8;
            this.label11.Text = "End of Line Delay";
            // 
            // lstPRNTerm
            // 
            this.lstPRNTerm.Location = new Point(176, 144);
            this.lstPRNTerm.Name = "lstPRNTerm";
            this.lstPRNTerm.Size = new Size(128, 56);
            this.lstPRNTerm.TabIndex = 11;
            this.lstPRNTerm.SelectedIndexChanged += new EventHandler(this.lstPRNTerm_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.BackColor = Color.Transparent;
            this.label12.Location = new Point(176, 128);
            this.label12.Name = "label12";
            this.label12.Size = new Size(128, 16);
            this.label12.TabIndex = 4;
            this.label12.Text = "Line Termination";
            // 
            // lstPRNBits
            // 
            this.lstPRNBits.Location = new Point(176, 40);
            this.lstPRNBits.Name = "lstPRNBits";
            this.lstPRNBits.Size = new Size(128, 56);
            this.lstPRNBits.TabIndex = 10;
            this.lstPRNBits.SelectedIndexChanged += new EventHandler(this.lstPRNBits_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.BackColor = Color.Transparent;
            this.label13.Location = new Point(176, 24);
            this.label13.Name = "label13";
            this.label13.Size = new Size(128, 18);
            this.label13.TabIndex = 2;
            this.label13.Text = "Data Bits";
            // 
            // lstPRNBaud
            // 
            this.lstPRNBaud.Location = new Point(32, 40);
            this.lstPRNBaud.Name = "lstPRNBaud";
            this.lstPRNBaud.Size = new Size(128, 160);
            this.lstPRNBaud.TabIndex = 9;
            this.lstPRNBaud.SelectedIndexChanged += new EventHandler(this.lstPRNBaud_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.BackColor = Color.Transparent;
            this.label14.Location = new Point(32, 24);
            this.label14.Name = "label14";
            this.label14.Size = new Size(128, 18);
            this.label14.TabIndex = 0;
            this.label14.Text = "Baud Rate";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = Color.Transparent;
            this.TabPage3.Controls.Add(this.lstPrintDest);
            this.TabPage3.Controls.Add(this.label18);
            this.TabPage3.Location = new Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new Size(476, 394);
            this.TabPage3.TabIndex = 4;
            this.TabPage3.Text = "General";
            this.TabPage3.UseVisualStyleBackColor = true;
            // 
            // lstPrintDest
            // 
            this.lstPrintDest.Location = new Point(32, 40);
            this.lstPrintDest.Name = "lstPrintDest";
            this.lstPrintDest.Size = new Size(128, 160);
            this.lstPrintDest.TabIndex = 16;
            this.lstPrintDest.SelectedIndexChanged += new EventHandler(this.lstPrintDest_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.BackColor = Color.Transparent;
            this.label18.Location = new Point(32, 24);
            this.label18.Name = "label18";
            this.label18.Size = new Size(128, 16);
            this.label18.TabIndex = 2;
            this.label18.Text = "Print Destination";
            // 
            // CommControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "CommControl";
            this.Size = new Size(504, 476);
            this.Panel1.ResumeLayout(false);
            ((ISupportInitialize)this.ErrorProvider1).EndInit();
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.TabPage2.ResumeLayout(false);
            this.TabPage2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.TabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each list is cleared and refilled from a CommData collection, then the entry whose text
        /// exactly equals the stored value is selected; FindStringExact returns -1 when nothing
        /// matches, which leaves the list with no selection.
        /// </summary>
        private void LoadData()
        {
            // Set before any control is touched so the handlers raised by the assignments below do
            // not write back into CommData.
            m_isLoading = true;

            lstEDPBaud.Items.Clear();
            lstEDPBaud.Items.AddRange(m_commData.BaudRates.HumanReadableArray);
            lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_commData.EDPBaud);

            lstEDPBits.Items.Clear();
            lstEDPBits.Items.AddRange(m_commData.BitSettings.HumanReadableArray);
            lstEDPBits.SelectedIndex = lstEDPBits.FindStringExact(m_commData.EDPBits);

            lstEDPTerm.Items.Clear();
            lstEDPTerm.Items.AddRange(m_commData.Terminators.HumanReadableArray);
            lstEDPTerm.SelectedIndex = lstEDPTerm.FindStringExact(m_commData.EDPTerminator);

            txtEDPEOL.Text = m_commData.EDPEolDelay.ToString();
            // Checked only when the stored text equals "on" ignoring case, so "On" and "ON" check
            // the box and any other value, including null, leaves it clear.
            chkEDPHandshake.Checked = string.Compare("on", m_commData.EDPHandshake, true) == 0;

            lstEDPStreamFormat.Items.Clear();
            lstEDPStreamFormat.Items.AddRange(m_commData.Formats.HumanReadableArray);
            lstEDPStreamFormat.SelectedIndex = lstEDPStreamFormat.FindStringExact(m_commData.EDPFormat);

            lstEDPStream.Items.Clear();
            lstEDPStream.Items.AddRange(m_commData.Streams.HumanReadableArray);
            lstEDPStream.SelectedIndex = lstEDPStream.FindStringExact(m_commData.EDPStream);

            txtEDPAddress.Text = m_commData.EDPAddress.ToString();
            chkEDPEcho.Checked = string.Compare("on", m_commData.EDPEcho, true) == 0;

            lstPRNBaud.Items.Clear();
            lstPRNBaud.Items.AddRange(m_commData.BaudRates.HumanReadableArray);
            lstPRNBaud.SelectedIndex = lstPRNBaud.FindStringExact(m_commData.PRNBaud);

            lstPRNBits.Items.Clear();
            lstPRNBits.Items.AddRange(m_commData.BitSettings.HumanReadableArray);
            lstPRNBits.SelectedIndex = lstPRNBits.FindStringExact(m_commData.PRNBits);

            lstPRNTerm.Items.Clear();
            lstPRNTerm.Items.AddRange(m_commData.Terminators.HumanReadableArray);
            lstPRNTerm.SelectedIndex = lstPRNTerm.FindStringExact(m_commData.PRNTerminator);

            txtPRNEOL.Text = m_commData.PRNEolDelay.ToString();
            chkPRNHandshake.Checked = string.Compare("on", m_commData.PRNHandshake, true) == 0;

            lstPRNStreamFormat.Items.Clear();
            lstPRNStreamFormat.Items.AddRange(m_commData.Formats.HumanReadableArray);
            lstPRNStreamFormat.SelectedIndex = lstPRNStreamFormat.FindStringExact(m_commData.PRNFormat);

            lstPRNStream.Items.Clear();
            lstPRNStream.Items.AddRange(m_commData.Streams.HumanReadableArray);
            lstPRNStream.SelectedIndex = lstPRNStream.FindStringExact(m_commData.PRNStream);

            chkPRNEcho.Checked = string.Compare("on", m_commData.PRNEcho, true) == 0;

            lstPrintDest.Items.Clear();
            lstPrintDest.Items.AddRange(m_commData.PrintDestinations.HumanReadableArray);
            lstPrintDest.SelectedIndex = lstPrintDest.FindStringExact(m_commData.PrintDestination);

            // SetControlStates reads CommData rather than the lists, so it gives the right result
            // even where a list found no match.
            SetControlStates();
            // Cleared last; from here on every handler event writes to CommData.
            m_isLoading = false;
        }

        /// <summary>
        /// The format list and its label are enabled only when the stream setting is not "off"
        /// (case ignored); for example a stream of "Off" disables the EDP format list while the
        /// printer one can stay enabled.
        /// </summary>
        private void SetControlStates()
        {
            lstEDPStreamFormat.Enabled = string.Compare("off", m_commData.EDPStream, true) != 0;
            lstPRNStreamFormat.Enabled = string.Compare("off", m_commData.PRNStream, true) != 0;
            lblEDPFormat.Enabled = string.Compare("off", m_commData.EDPStream, true) != 0;
            lblPRNFormat.Enabled = string.Compare("off", m_commData.PRNStream, true) != 0;
        }

        /// <summary>
        /// Passed as the error callback to SendToIndicator; it ignores the command and returns
        /// false every time.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        /// <summary>
        /// Repeats the constructor's title setup so the tile image follows later settings changes.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void lstEDPBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                // Only reached after loading, when a user selection exists; the stored text is the
                // list entry itself, so LoadData can find it again with FindStringExact.
                m_commData.EDPBaud = lstEDPBaud.SelectedItem.ToString();
            }
        }

        private void lstEDPBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPBits = lstEDPBits.SelectedItem.ToString();
            }
        }

        private void lstEDPTerm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPTerminator = lstEDPTerm.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// The conversion sits inside the loading check, so nothing can fail during LoadData.
        /// Non-numeric or empty text throws FormatException, and a value beyond int range throws
        /// OverflowException. The catch also takes any exception from the EDPEolDelay setter. In
        /// each case CommData keeps its previous value and an error icon appears to the left of the
        /// box.
        /// </summary>
        private void txtEDPEOL_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_isLoading)
                {
                    m_commData.EDPEolDelay = Convert.ToInt32(txtEDPEOL.Text);
                    ErrorProvider1.SetError(txtEDPEOL, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtEDPEOL, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtEDPEOL, "Value out of range");
            }
        }

        /// <summary>
        /// Rewrites the box from CommData, so invalid text reverts to the last accepted value; this
        /// raises TextChanged, which parses the valid number again and clears the error icon.
        /// </summary>
        private void txtEDPEOL_Leave(object sender, EventArgs e)
        {
            txtEDPEOL.Text = m_commData.EDPEolDelay.ToString();
        }

        /// <summary>
        /// Once the text is as long as the digit count of MaxEOLDelay, every key except backspace
        /// is swallowed; for example a maximum of 255 allows at most three characters.
        /// </summary>
        private void txtEDPEOL_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')
            {
                if (txtEDPEOL.Text.Length >= m_commData.MaxEOLDelay.ToString().Length)
                {
                    e.Handled = true;
                }
            }
        }

        private void chkEDPHandshake_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                // Convert.ToInt32 maps false to 0 and true to 1, so unchecked stores
                // HandshakeStates entry 0 and checked stores entry 1. LoadData checks the box only
                // for "on", so entry 1 has to be that text for the state to survive a reload.
                int index = Convert.ToInt32(chkEDPHandshake.Checked);
                m_commData.EDPHandshake = m_commData.HandshakeStates.HumanReadableArray[index];
            }
        }

        /// <summary>
        /// Same pattern as the end-of-line delay box: only parsed text that converts reaches
        /// CommData, and anything that fails keeps the old address and shows an error icon.
        /// </summary>
        private void txtEDPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_isLoading)
                {
                    m_commData.EDPAddress = Convert.ToInt32(txtEDPAddress.Text);
                    ErrorProvider1.SetError(txtEDPAddress, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtEDPAddress, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtEDPAddress, "Value out of range");
            }
        }

        /// <summary>
        /// Restores the last accepted address when focus leaves, discarding text that failed to
        /// convert.
        /// </summary>
        private void txtEDPAddress_Leave(object sender, EventArgs e)
        {
            txtEDPAddress.Text = m_commData.EDPAddress.ToString();
        }

        /// <summary>
        /// Limits typing to the digit count of Max485Address; backspace is always let through so
        /// the field can be shortened.
        /// </summary>
        private void txtEDPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')
            {
                if (txtEDPAddress.Text.Length >= m_commData.Max485Address.ToString().Length)
                {
                    e.Handled = true;
                }
            }
        }

        private void lstEDPStreamFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPFormat = lstEDPStreamFormat.SelectedItem.ToString();
                SetControlStates();
            }
        }

        /// <summary>
        /// The stream choice decides whether the format list is usable, so the enable state is
        /// re-evaluated right after storing it; picking "Off" disables the format list at once.
        /// </summary>
        private void lstEDPStream_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.EDPStream = lstEDPStream.SelectedItem.ToString();
                SetControlStates();
            }
        }

        private void lstPRNBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNBaud = lstPRNBaud.SelectedItem.ToString();
            }
        }

        private void lstPRNBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNBits = lstPRNBits.SelectedItem.ToString();
            }
        }

        private void lstPRNTerm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNTerminator = lstPRNTerm.SelectedItem.ToString();
            }
        }

        private void txtPRNEOL_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_isLoading)
                {
                    m_commData.PRNEolDelay = Convert.ToInt32(txtPRNEOL.Text);
                    ErrorProvider1.SetError(txtPRNEOL, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtPRNEOL, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtPRNEOL, "Value out of range");
            }
        }

        private void txtPRNEOL_Leave(object sender, EventArgs e)
        {
            txtPRNEOL.Text = m_commData.PRNEolDelay.ToString();
        }

        private void txtPRNEOL_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')
            {
                if (txtPRNEOL.Text.Length >= m_commData.MaxEOLDelay.ToString().Length)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Printer counterpart of the EDP handshake handler, with the same index mapping into
        /// HandshakeStates.
        /// </summary>
        private void chkPRNHandshake_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                int index = Convert.ToInt32(chkPRNHandshake.Checked);
                m_commData.PRNHandshake = m_commData.HandshakeStates.HumanReadableArray[index];
            }
        }

        private void lstPRNStreamFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNFormat = lstPRNStreamFormat.SelectedItem.ToString();
                SetControlStates();
            }
        }

        private void lstPRNStream_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PRNStream = lstPRNStream.SelectedItem.ToString();
                SetControlStates();
            }
        }

        private void lstPrintDest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_commData.PrintDestination = lstPrintDest.SelectedItem.ToString();
            }
        }

        private void chkEDPEcho_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            // Writes fixed "On"/"Off" text instead of a table entry; LoadData compares with "on"
            // ignoring case, so "On" reads back as checked.
            m_commData.EDPEcho = chkEDPEcho.Checked ? "On" : "Off";
        }

        private void chkPRNEcho_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
            {
                return;
            }
            m_commData.PRNEcho = chkPRNEcho.Checked ? "On" : "Off";
        }

        /// <summary>
        /// ControllerGraphics shows the tabs and drops any text view. Any other view creates the
        /// RichTextBox only if none exists, so a repeated call leaves the existing text
        /// unrefreshed. Layout is suspended across the swap and resumed with a full layout pass.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Removed from Panel2 and disposed, then the field is nulled so the next
                    // text-view request builds a fresh box with current data.
                    Panel2.Controls.Remove(m_rtfTextView);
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
                Panel2.Controls.Add(m_rtfTextView);
                // The text is taken once, when the box is created, from CommData's own text
                // rendering.
                m_rtfTextView.Text = m_commData.GetTextViewData();
                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
            this.ResumeLayout(true);
        }

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_commData).ReloadDefaults();
            // Defaults are applied to CommData first, and only then copied into the controls.
            LoadData();
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_commData).GetPrintData(pc);
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback errorHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            // Wraps DownloadScreenErrHandler in the callback type CommData expects; the result of
            // the send is returned unchanged.
            return m_commData.SendToIndicator(indicatorComm, errorHandler);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool result = m_commData.GetFromIndicator(indicatorComm);
            // Runs whatever the result, so the controls always show what CommData holds after the
            // read attempt.
            LoadData();
            return result;
        }

        void IClipboard.Cut()
        {
            // Acts only when the active control is a text box and something is selected; otherwise
            // the call does nothing.
            TextBoxBase textBox = this.ActiveControl as TextBoxBase;
            if (textBox != null && textBox.SelectionLength > 0)
            {
                textBox.Cut();
            }
        }

        void IClipboard.Copy()
        {
            TextBoxBase textBox = this.ActiveControl as TextBoxBase;
            if (textBox != null && textBox.SelectionLength > 0)
            {
                textBox.Copy();
            }
        }

        void IClipboard.Paste()
        {
            // Pastes only when the active control is a text box and the clipboard holds text.
            TextBoxBase textBox = this.ActiveControl as TextBoxBase;
            if (textBox != null && Clipboard.ContainsText())
            {
                textBox.Paste();
            }
        }

        void IClipboard.Undo()
        {
            TextBoxBase textBox = this.ActiveControl as TextBoxBase;
            if (textBox != null && textBox.CanUndo)
            {
                textBox.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase textBox = this.ActiveControl as TextBoxBase;
                return textBox != null && textBox.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                TextBoxBase textBox = this.ActiveControl as TextBoxBase;
                return textBox != null && textBox.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Depends only on the clipboard holding text, not on which control is active.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase textBox = this.ActiveControl as TextBoxBase;
                return textBox != null && textBox.CanUndo;
            }
        }
    }
}
