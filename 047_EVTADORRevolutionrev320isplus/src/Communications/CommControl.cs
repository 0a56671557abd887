/*
 * A WinForms control that edits one CommData object's serial settings for an EDP port and a
 * printer port, plus a print destination and a stream. The constructor builds the child controls
 * and subscribes to shared AppSettings, then calls LoadData. LoadData fills every list box from
 * CommData's option arrays and selects the stored value, with m_isLoading raised so the change
 * handlers do not write back. After loading, each list selection or text edit writes straight into
 * m_commData; numeric boxes are parsed on every keystroke and flagged through ErrorProvider1.
 * Printing, defaults and indicator transfer are delegated to CommData, and the controls are
 * reloaded after the data changes.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
namespace EVTADOR.Revolution.rev320isplus.Communications
{
  // ******************************************************************
  /// <summary>
  /// Provides an editor control for communications data.
  /// </summary>
  public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint,
    IClipboard, IChildSync
  {
    /// <summary>
    /// The data object being edited. The constructor stores the reference it receives, and every
    /// handler writes into this object.
    /// </summary>
    private CommData m_commData;
    /// <summary>
    /// Null except while the text view is shown; SetView creates it on entering the text view and
    /// disposes it on leaving.
    /// </summary>
    private RichTextBox m_rtfTextView = null;
    private AppSettings m_settings;
    /// <summary>
    /// Setting Items or SelectedIndex from code raises SelectedIndexChanged, and setting Text
    /// raises TextChanged. Handlers check this flag so that LoadData does not copy partial or
    /// unmatched values back into m_commData.
    /// </summary>
    private bool m_isLoading;
    internal Panel Panel1;
    private ErrorProvider ErrorProvider1;
    internal Panel Panel2;
    internal TileLabel lblTitle;
    internal TabControl tabSections;
    internal Label label1;
    internal ListBox lstEDPBaud;
    internal Label label2;
    internal ListBox lstEDPBits;
    internal Label label3;
    internal ListBox lstEDPTerm;
    internal Label label5;
    internal TextBox txtEDPEOL;
    internal TextBox txtEDPAddress;
    internal TextBox txtPRNEOL;
    internal Label label11;
    internal ListBox lstPRNTerm;
    internal Label label12;
    internal ListBox lstPRNBits;
    internal Label label13;
    internal ListBox lstPRNBaud;
    internal Label label14;
    internal ListBox lstPrintDest;
    internal Label label18;
    internal Label lblAddress;
    private Label label4;
    private ListBox lstEDPPort;
    private Label label6;
    private ListBox lstEDPEcho;
    private Label label7;
    private Label label8;
    private Label label9;
    private ListBox lstPRNEcho;
    private ListBox lstPRNPort;
    private TextBox txtPRNAddress;
    private Label label10;
    private ListBox lstStream;
    internal TabPage prnPage;
    internal TabPage edpPage;
    internal TabPage generalPage;
    private IContainer components;

    // ***************************************************************
    /// <summary>
    /// Constructs a CommControl for the given CommData object.
    /// </summary>
    /// <param name="commData">communications data</param>
    public CommControl(CommData commData)
    {
      InitializeComponent();
      // The SettingsChanged subscription is removed again in Dispose; keep the two paired so the
      // settings object holds no handler for a disposed control.
      m_settings = AppSettings.Create();
      m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

      lblTitle.TileImage       = m_settings.TileBackgrounds;
      lblTitle.TileImageIndex  = m_settings.TileImageIndex;
      m_commData = commData;
      // Must run after m_commData is assigned, because LoadData reads every value from it.
      LoadData();
    } // CommControl

    // ***************************************************************
    /// <summary>
    /// Builds the child controls.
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
      this.edpPage = new TabPage();
      this.lstEDPEcho = new ListBox();
      this.label6 = new Label();
      this.lstEDPPort = new ListBox();
      this.label4 = new Label();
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
      this.prnPage = new TabPage();
      this.lstPRNEcho = new ListBox();
      this.lstPRNPort = new ListBox();
      this.label9 = new Label();
      this.label8 = new Label();
      this.label7 = new Label();
      this.txtPRNAddress = new TextBox();
      this.txtPRNEOL = new TextBox();
      this.label11 = new Label();
      this.lstPRNTerm = new ListBox();
      this.label12 = new Label();
      this.lstPRNBits = new ListBox();
      this.label13 = new Label();
      this.lstPRNBaud = new ListBox();
      this.label14 = new Label();
      this.generalPage = new TabPage();
      this.lstStream = new ListBox();
      this.label10 = new Label();
      this.lstPrintDest = new ListBox();
      this.label18 = new Label();
      this.Panel1.SuspendLayout();
      ((ISupportInitialize)this.ErrorProvider1).BeginInit();
      this.Panel2.SuspendLayout();
      this.tabSections.SuspendLayout();
      this.edpPage.SuspendLayout();
      this.prnPage.SuspendLayout();
      this.generalPage.SuspendLayout();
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
      this.tabSections.Controls.Add(this.edpPage);
      this.tabSections.Controls.Add(this.prnPage);
      this.tabSections.Controls.Add(this.generalPage);
      this.tabSections.ItemSize = new Size(49, 18);
      this.tabSections.Location = new Point(4, 4);
      this.tabSections.Name = "tabSections";
      this.tabSections.SelectedIndex = 0;
      this.tabSections.Size = new Size(484, 420);
      this.tabSections.TabIndex = 0;
      //
      // edpPage
      //
      this.edpPage.BackColor = Color.Transparent;
      this.edpPage.Controls.Add(this.lstEDPEcho);
      this.edpPage.Controls.Add(this.label6);
      this.edpPage.Controls.Add(this.lstEDPPort);
      this.edpPage.Controls.Add(this.label4);
      this.edpPage.Controls.Add(this.txtEDPAddress);
      this.edpPage.Controls.Add(this.lblAddress);
      this.edpPage.Controls.Add(this.txtEDPEOL);
      this.edpPage.Controls.Add(this.label5);
      this.edpPage.Controls.Add(this.lstEDPTerm);
      this.edpPage.Controls.Add(this.label3);
      this.edpPage.Controls.Add(this.lstEDPBits);
      this.edpPage.Controls.Add(this.label2);
      this.edpPage.Controls.Add(this.lstEDPBaud);
      this.edpPage.Controls.Add(this.label1);
      this.edpPage.Location = new Point(4, 22);
      this.edpPage.Name = "edpPage";
      this.edpPage.Size = new Size(476, 394);
      this.edpPage.TabIndex = 2;
      this.edpPage.Text = "EDP Port";
      this.edpPage.UseVisualStyleBackColor = true;
      //
      // lstEDPEcho
      //
      this.lstEDPEcho.Location = new Point(320, 144);
      this.lstEDPEcho.Name = "lstEDPEcho";
      this.lstEDPEcho.Size = new Size(128, 69);
      this.lstEDPEcho.TabIndex = 12;
      this.lstEDPEcho.SelectedIndexChanged += new EventHandler(this.lstEDPEcho_SelectedIndexChanged);
      //
      // label6
      //
      this.label6.BackColor = Color.Transparent;
      this.label6.Location = new Point(320, 128);
      this.label6.Name = "label6";
      this.label6.Size = new Size(128, 16);
      this.label6.TabIndex = 11;
      this.label6.Text = "Echo";
      //
      // lstEDPPort
      //
      this.lstEDPPort.Location = new Point(320, 40);
      this.lstEDPPort.Name = "lstEDPPort";
      this.lstEDPPort.Size = new Size(128, 69);
      this.lstEDPPort.TabIndex = 10;
      this.lstEDPPort.SelectedIndexChanged += new EventHandler(this.lstEDPPort_SelectedIndexChanged);
      //
      // label4
      //
      this.label4.BackColor = Color.Transparent;
      this.label4.Location = new Point(320, 24);
      this.label4.Name = "label4";
      this.label4.Size = new Size(128, 16);
      this.label4.TabIndex = 9;
      this.label4.Text = "Port";
      //
      // txtEDPAddress
      //
      this.txtEDPAddress.Location = new Point(32, 280);
      this.txtEDPAddress.Name = "txtEDPAddress";
      this.txtEDPAddress.Size = new Size(176, 21);
      this.txtEDPAddress.TabIndex = 5;
      this.txtEDPAddress.TextChanged += new EventHandler(this.txtEDPAddress_TextChanged);
      this.txtEDPAddress.Leave += new EventHandler(this.txtEDPAddress_Leave);
      this.txtEDPAddress.KeyPress += new KeyPressEventHandler(this.txtEDPAddress_KeyPress);
      //
      // lblAddress
      //
      this.lblAddress.BackColor = Color.Transparent;
      this.lblAddress.Location = new Point(32, 264);
      this.lblAddress.Name = "lblAddress";
      this.lblAddress.Size = new Size(176, 18);
      this.lblAddress.TabIndex = 8;
      this.lblAddress.Text = "RS-485 Address";
      //
      // txtEDPEOL
      //
      this.txtEDPEOL.Location = new Point(272, 280);
      this.txtEDPEOL.Name = "txtEDPEOL";
      this.txtEDPEOL.Size = new Size(176, 21);
      this.txtEDPEOL.TabIndex = 4;
      this.txtEDPEOL.TextChanged += new EventHandler(this.txtEDPEOL_TextChanged);
      this.txtEDPEOL.Leave += new EventHandler(this.txtEDPEOL_Leave);
      this.txtEDPEOL.KeyPress += new KeyPressEventHandler(this.txtEDPEOL_KeyPress);
      //
      // label5
      //
      this.label5.BackColor = Color.Transparent;
      this.label5.Location = new Point(272, 264);
      this.label5.Name = "label5";
      this.label5.Size = new Size(176, 18);
      this.label5.TabIndex = 6;
      this.label5.Text = "End of Line Delay";
      //
      // lstEDPTerm
      //
      this.lstEDPTerm.Location = new Point(176, 144);
      this.lstEDPTerm.Name = "lstEDPTerm";
      this.lstEDPTerm.Size = new Size(128, 69);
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
      this.lstEDPBits.Size = new Size(128, 69);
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
      this.lstEDPBaud.Size = new Size(128, 173);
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
      // prnPage
      //
      this.prnPage.BackColor = Color.Transparent;
      this.prnPage.Controls.Add(this.lstPRNEcho);
      this.prnPage.Controls.Add(this.lstPRNPort);
      this.prnPage.Controls.Add(this.label9);
      this.prnPage.Controls.Add(this.label8);
      this.prnPage.Controls.Add(this.label7);
      this.prnPage.Controls.Add(this.txtPRNAddress);
      this.prnPage.Controls.Add(this.txtPRNEOL);
      this.prnPage.Controls.Add(this.label11);
      this.prnPage.Controls.Add(this.lstPRNTerm);
      this.prnPage.Controls.Add(this.label12);
      this.prnPage.Controls.Add(this.lstPRNBits);
      this.prnPage.Controls.Add(this.label13);
      this.prnPage.Controls.Add(this.lstPRNBaud);
      this.prnPage.Controls.Add(this.label14);
      this.prnPage.Location = new Point(4, 22);
      this.prnPage.Name = "prnPage";
      this.prnPage.Size = new Size(476, 394);
      this.prnPage.TabIndex = 3;
      this.prnPage.Text = "Printer Port";
      this.prnPage.UseVisualStyleBackColor = true;
      //
      // lstPRNEcho
      //
      this.lstPRNEcho.Location = new Point(320, 144);
      this.lstPRNEcho.Name = "lstPRNEcho";
      this.lstPRNEcho.Size = new Size(128, 69);
      this.lstPRNEcho.TabIndex = 18;
      this.lstPRNEcho.SelectedIndexChanged += new EventHandler(this.lstPRNEcho_SelectedIndexChanged);
      //
      // lstPRNPort
      //
      this.lstPRNPort.Location = new Point(320, 40);
      this.lstPRNPort.Name = "lstPRNPort";
      this.lstPRNPort.Size = new Size(128, 69);
      this.lstPRNPort.TabIndex = 17;
      this.lstPRNPort.SelectedIndexChanged += new EventHandler(this.lstPRNPort_SelectedIndexChanged);
      //
      // label9
      //
      this.label9.BackColor = Color.Transparent;
      this.label9.Location = new Point(320, 128);
      this.label9.Name = "label9";
      this.label9.Size = new Size(128, 16);
      this.label9.TabIndex = 16;
      this.label9.Text = "Echo";
      //
      // label8
      //
      this.label8.BackColor = Color.Transparent;
      this.label8.Location = new Point(320, 24);
      this.label8.Name = "label8";
      this.label8.Size = new Size(128, 16);
      this.label8.TabIndex = 15;
      this.label8.Text = "Port";
      //
      // label7
      //
      this.label7.BackColor = Color.Transparent;
      this.label7.Location = new Point(32, 264);
      this.label7.Name = "label7";
      this.label7.Size = new Size(176, 16);
      this.label7.TabIndex = 14;
      this.label7.Text = "RS-485 Address";
      //
      // txtPRNAddress
      //
      this.txtPRNAddress.Location = new Point(32, 280);
      this.txtPRNAddress.Name = "txtPRNAddress";
      this.txtPRNAddress.Size = new Size(176, 21);
      this.txtPRNAddress.TabIndex = 13;
      this.txtPRNAddress.TextChanged += new EventHandler(this.txtPRNAddress_TextChanged);
      this.txtPRNAddress.Leave += new EventHandler(this.txtPRNAddress_Leave);
      //
      // txtPRNEOL
      //
      this.txtPRNEOL.Location = new Point(272, 280);
      this.txtPRNEOL.Name = "txtPRNEOL";
      this.txtPRNEOL.Size = new Size(176, 21);
      this.txtPRNEOL.TabIndex = 12;
      this.txtPRNEOL.TextChanged += new EventHandler(this.txtPRNEOL_TextChanged);
      this.txtPRNEOL.Leave += new EventHandler(this.txtPRNEOL_Leave);
      this.txtPRNEOL.KeyPress += new KeyPressEventHandler(this.txtPRNEOL_KeyPress);
      //
      // label11
      //
      this.label11.BackColor = Color.Transparent;
      this.label11.Location = new Point(272, 264);
      this.label11.Name = "label11";
      this.label11.Size = new Size(176, 16);
      this.label11.TabIndex = 8;
      this.label11.Text = "End of Line Delay";
      //
      // lstPRNTerm
      //
      this.lstPRNTerm.Location = new Point(176, 144);
      this.lstPRNTerm.Name = "lstPRNTerm";
      this.lstPRNTerm.Size = new Size(128, 69);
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
      this.lstPRNBits.Size = new Size(128, 69);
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
      this.lstPRNBaud.Size = new Size(128, 173);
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
      // generalPage
      //
      this.generalPage.BackColor = Color.Transparent;
      this.generalPage.Controls.Add(this.lstStream);
      this.generalPage.Controls.Add(this.label10);
      this.generalPage.Controls.Add(this.lstPrintDest);
      this.generalPage.Controls.Add(this.label18);
      this.generalPage.Location = new Point(4, 22);
      this.generalPage.Name = "generalPage";
      this.generalPage.Size = new Size(476, 394);
      this.generalPage.TabIndex = 4;
      this.generalPage.Text = "General";
      this.generalPage.UseVisualStyleBackColor = true;
      //
      // lstStream
      //
      this.lstStream.Location = new Point(272, 40);
      this.lstStream.Name = "lstStream";
      this.lstStream.Size = new Size(168, 160);
      this.lstStream.TabIndex = 18;
      this.lstStream.SelectedIndexChanged += new EventHandler(this.lstStream_SelectedIndexChanged);
      //
      // label10
      //
      this.label10.BackColor = Color.Transparent;
      this.label10.Location = new Point(272, 24);
      this.label10.Name = "label10";
      this.label10.Size = new Size(168, 16);
      this.label10.TabIndex = 17;
      this.label10.Text = "Stream";
      //
      // lstPrintDest
      //
      this.lstPrintDest.Location = new Point(32, 40);
      this.lstPrintDest.Name = "lstPrintDest";
      this.lstPrintDest.Size = new Size(168, 160);
      this.lstPrintDest.TabIndex = 16;
      this.lstPrintDest.SelectedIndexChanged += new EventHandler(this.lstPrintDest_SelectedIndexChanged);
      //
      // label18
      //
      this.label18.BackColor = Color.Transparent;
      this.label18.Location = new Point(32, 24);
      this.label18.Name = "label18";
      this.label18.Size = new Size(168, 16);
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
      this.edpPage.ResumeLayout(false);
      this.edpPage.PerformLayout();
      this.prnPage.ResumeLayout(false);
      this.prnPage.PerformLayout();
      this.generalPage.ResumeLayout(false);
      this.ResumeLayout(false);
    } // InitializeComponent

    // ***************************************************************
    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The handler is removed only on an explicit dispose. Removing a freshly built delegate
      // works because delegates compare equal when their target and method match.
      if (disposing)
      {
        m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
        if (components != null)
        {
          components.Dispose();
        } // if
      } // if
      base.Dispose(disposing);
    } // Dispose

    // ***************************************************************
    /// <summary>
    /// Loads data into the controls.
    /// </summary>
    private void LoadData()
    {
      // Suppresses the change handlers until the final line of this method resets the flag.
      m_isLoading = true;
      // populate the EDP list boxes
      lstEDPBaud.Items.Clear();
      lstEDPBaud.Items.AddRange(m_commData.BaudRates.HumanReadableArray);
      // FindStringExact returns -1 when the stored text matches no option. Assigning -1 leaves the
      // list with no selection, so no list item shows the stored value.
      lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_commData.EDPBaud);
      lstEDPBits.Items.Clear();
      lstEDPBits.Items.AddRange(m_commData.BitSettings.HumanReadableArray);
      lstEDPBits.SelectedIndex = lstEDPBits.FindStringExact(m_commData.EDPBits);
      lstEDPTerm.Items.Clear();
      lstEDPTerm.Items.AddRange(m_commData.Terminators.HumanReadableArray);
      lstEDPTerm.SelectedIndex = lstEDPTerm.FindStringExact(m_commData.EDPTerminator);
      // Formatted with the current culture, which is the same culture the TextChanged handlers use
      // to parse, so a value shown here parses back.
      txtEDPEOL.Text           = m_commData.EDPEolDelay.ToString(CultureInfo.CurrentCulture);
      txtEDPAddress.Text       = m_commData.EDPAddress.ToString(CultureInfo.CurrentCulture);
      lstEDPPort.Items.Clear();
      lstEDPPort.Items.AddRange(m_commData.Ports.HumanReadableArray);
      lstEDPPort.SelectedIndex = lstEDPPort.FindStringExact(m_commData.EDPPort);
      lstEDPEcho.Items.Clear();
      lstEDPEcho.Items.AddRange(m_commData.Echos.HumanReadableArray);
      lstEDPEcho.SelectedIndex = lstEDPEcho.FindStringExact(m_commData.EDPEcho);
      // populate the printer list boxes
      lstPRNBaud.Items.Clear();
      // The printer lists use the same option arrays as the EDP lists but select the PRN values.
      lstPRNBaud.Items.AddRange(m_commData.BaudRates.HumanReadableArray);
      lstPRNBaud.SelectedIndex = lstPRNBaud.FindStringExact(m_commData.PRNBaud);
      lstPRNBits.Items.Clear();
      lstPRNBits.Items.AddRange(m_commData.BitSettings.HumanReadableArray);
      lstPRNBits.SelectedIndex = lstPRNBits.FindStringExact(m_commData.PRNBits);
      lstPRNTerm.Items.Clear();
      lstPRNTerm.Items.AddRange(m_commData.Terminators.HumanReadableArray);
      lstPRNTerm.SelectedIndex = lstPRNTerm.FindStringExact(m_commData.PRNTerminator);
      txtPRNEOL.Text           = m_commData.PRNEolDelay.ToString(CultureInfo.CurrentCulture);
      txtPRNAddress.Text       = m_commData.PRNAddress.ToString(CultureInfo.CurrentCulture);
      lstPRNPort.Items.Clear();
      lstPRNPort.Items.AddRange(m_commData.Ports.HumanReadableArray);
      lstPRNPort.SelectedIndex = lstPRNPort.FindStringExact(m_commData.PRNPort);
      lstPRNEcho.Items.Clear();
      lstPRNEcho.Items.AddRange(m_commData.Echos.HumanReadableArray);
      lstPRNEcho.SelectedIndex = lstPRNEcho.FindStringExact(m_commData.PRNEcho);
      // load the general stuff
      lstPrintDest.Items.Clear();
      lstPrintDest.Items.AddRange(m_commData.PrintDestinations.HumanReadableArray);
      lstPrintDest.SelectedIndex = lstPrintDest.FindStringExact(m_commData.PrintDestination);
      lstStream.Items.Clear();
      lstStream.Items.AddRange(m_commData.Streams.HumanReadableArray);
      lstStream.SelectedIndex = lstStream.FindStringExact(m_commData.Stream);

      // From here on, user changes in any control are written to m_commData.
      m_isLoading = false;
    }

    // ***************************************************************
    /// <summary>
    /// This event handler is supplied when downloading to the screens,
    /// to allow us to clean up after an error.
    /// </summary>
    /// <param name="command">the command string that just failed</param>
    private bool DownloadScreenErrHandler(string command)
    {
      // Returns true for every failed command and ignores its argument. It is handed to CommData
      // as the download error callback in IChildSync.SendToIndicator.
      return true;
    } // DownloadScreenErrHandler

    // IChildView ******************************************************
    void IChildView.SetView(ChildViewType newView)
    {
      // Layout is suspended so the swap between the tab control and the text box is laid out once,
      // at ResumeLayout.
      this.SuspendLayout();
      if (newView == ChildViewType.ControllerGraphics)
      {
        // Leaving the text view disposes the RichTextBox, so the next switch to text view builds a
        // new one with current data from GetTextViewData.
        if (m_rtfTextView != null)
        {
          m_rtfTextView.Visible = false; 
          this.Panel2.Controls.Remove(m_rtfTextView);
          m_rtfTextView.Dispose();
          m_rtfTextView = null;
        } // if
        tabSections.Visible = true;
      }
      else // textView
      {
        // A RichTextBox that already exists is kept as is, so repeated text-view requests do not
        // refresh its text.
        if (m_rtfTextView == null)
        {
          // Hiding the tabs lets the docked-Fill RichTextBox take all of Panel2.
          tabSections.Visible = false;
          m_rtfTextView = new RichTextBox();
          m_rtfTextView.Dock = DockStyle.Fill;
          m_rtfTextView.BorderStyle = BorderStyle.None;
          this.Panel2.Controls.Add(m_rtfTextView);
          string data = m_commData.GetTextViewData();
          m_rtfTextView.Text = data;
          m_rtfTextView.BackColor = SystemColors.Window;
          m_rtfTextView.Visible = true;
        } // if
      } // if
      this.ResumeLayout(true);
    }

    // IReloadDefaults *************************************************
    public void ReloadDefaults()
    {
      // CommData resets its own values; LoadData then refreshes the controls without the handlers
      // firing back.
      m_commData.ReloadDefaults();
      LoadData();
    } // ReloadDefaults

    // IChildPrint Implementation **************************************
    // Called to do the printing of child contents.
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // Relies on CommData implementing IChildPrint; otherwise the cast throws
      // InvalidCastException.
      return ((IChildPrint)m_commData).GetPrintData(pc);
    } // IChildPrint.GetPrintData

    // IChildSync ******************************************************
    // Called to send this change manager to the indicator
    bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
    {
      DownloadErrorHandlerCallback callback;
      callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
      // The result of CommData.SendToIndicator is passed through unchanged.
      return m_commData.SendToIndicator(indicatorComm, callback);
    } // IChildSync.SendToIndicator

    // Called to get this change manager from the indicator
    bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
    {
      bool ret = m_commData.GetFromIndicator(indicatorComm);
      // The controls are reloaded even when the read reports failure, so they always mirror
      // whatever m_commData holds afterward.
      LoadData();
      return ret;
    } // IChildSync.GetFromIndicator

    // IClipboard Operation ********************************************
    void IClipboard.Cut()
    {
      // Only a focused text box with selected text is cut; a focused list box or an empty
      // selection does nothing.
      if (ActiveControl is TextBoxBase)
      {
        TextBoxBase caller = (TextBoxBase)ActiveControl;
        if (caller.SelectionLength > 0)
        {
          caller.Cut();
        } // if
      } // if
    } // IClipboard.Cut

    void IClipboard.Copy()
    {
       // Copy follows the same rule as Cut: a focused text box with a non-empty selection.
       if (ActiveControl is TextBoxBase)
       {
         TextBoxBase caller = (TextBoxBase)ActiveControl;
         if (caller.SelectionLength > 0)
         {
         caller.Copy();
         } // if
       } // if
    } // IClipboard.Copy

    void IClipboard.Paste()
    {
       if (ActiveControl is TextBoxBase)
       {
         // Pastes only when the clipboard holds text, into the focused text box.
         if (Clipboard.ContainsText())
         {
           ((TextBoxBase)ActiveControl).Paste();
         } // if
       } // if
    } // IClipboard.Paste

    void IClipboard.Undo()
    {
      if (ActiveControl is TextBoxBase)
      {
        TextBoxBase caller = (TextBoxBase)ActiveControl;
        // Undo runs only when the focused text box reports that it can undo.
        if (caller.CanUndo)
        {
          caller.Undo();
        } // if
      } // if
    } // IClipboard.Undo

    bool IClipboard.CanCut
    {
      get
      {
        // Matches the condition Cut checks, so a menu enabled by this value has something to cut.
        return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
      } // get
    } // IClipboard.CanCut

    bool IClipboard.CanCopy
    {
      get
      {
        return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
      } // get
    } // IClipboard.CanCopy

    bool IClipboard.CanPaste
    {
      get
      {
        // Checks only the clipboard and not the focused control, so it can be true while Paste
        // does nothing because a list box has focus.
        return Clipboard.ContainsText();
      } // get
    } // IClipboard.CanPaste

    bool IClipboard.CanUndo
    {
      get
      {
        bool canUndo = false;
        // True only for a focused text box that can undo, matching Undo.
        if (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo)
        {
          canUndo = true;
        } // if
        return (canUndo);
      } // get
    } // IClipboard.CanUndo

    // ***************************************************************
    /// <summary>
    /// This event occurs when the shared list of settings changes.
    /// </summary>
    private void SettingsChanged(object sender, EventArgs e)
    {
      // the settings changed, so reload them
      lblTitle.TileImage = m_settings.TileBackgrounds;
      // Keeps the title tile in step with the shared settings; this is the same pair of values the
      // constructor sets.
      lblTitle.TileImageIndex = m_settings.TileImageIndex;
    } // SettingsChanged

    private void lstEDPBaud_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        // Text is the selected item's display string, or empty when nothing is selected. The
        // string is stored as is, in the same form LoadData matches with FindStringExact.
        m_commData.EDPBaud = lstEDPBaud.Text;
      } // if
    }

    private void lstEDPBits_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.EDPBits = lstEDPBits.Text;
      } // if
    }

    private void lstEDPTerm_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.EDPTerminator = lstEDPTerm.Text;
      } // if
    }

    private void txtEDPEOL_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (!m_isLoading)
        {
          // Runs on every keystroke. Partial input such as an empty box throws, so the catch marks
          // the box and m_commData keeps its previous value until the text parses.
          m_commData.EDPEolDelay = double.Parse(txtEDPEOL.Text, CultureInfo.CurrentCulture);
          ErrorProvider1.SetError(txtEDPEOL, "");
        } // if
      } // try
      catch
      {
        // The same message appears for any exception, including text that is not a number at all.
        ErrorProvider1.SetError(txtEDPEOL, "Value out of range");
      } // catch
    }

    private void txtEDPEOL_Leave(object sender, EventArgs e)
    {
      // don't allow them to type something that is not a number
      txtEDPEOL.Text = m_commData.EDPEolDelay.ToString(CultureInfo.CurrentCulture);
    }

    private void txtEDPEOL_KeyPress(object sender, KeyPressEventArgs e)
    {
      // note that we ignore the backspace
      if (e.KeyChar != (char)8)
      {
        // don't allow them to overflow
        if (txtEDPEOL.Text.Length >= m_commData.MaxEOLDelay.ToString(CultureInfo.CurrentCulture).Length)
        {
          // Blocks every key except backspace once the text is as long as MaxEOLDelay printed in
          // the current culture. For example, if that prints as "2.5", three characters are
          // allowed. Text placed by Paste or by code does not pass through this handler.
          e.Handled = true;
        } // if
      } // if
    }

    private void txtEDPAddress_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (!m_isLoading)
        {
          // An integer too large for Int32, such as "99999999999", throws OverflowException and
          // lands in the catch like malformed text.
          m_commData.EDPAddress = Int32.Parse(txtEDPAddress.Text, CultureInfo.CurrentCulture);
          ErrorProvider1.SetError(txtEDPAddress, "");
        } // if
      } // try
      catch
      {
        ErrorProvider1.SetError(txtEDPAddress, "Value out of range");
      } // catch
    }

    private void txtEDPAddress_Leave(object sender, EventArgs e)
    {
      // don't allow them to type something that is not a number
      txtEDPAddress.Text = m_commData.EDPAddress.ToString(CultureInfo.CurrentCulture);
    }

    private void txtEDPAddress_KeyPress(object sender, KeyPressEventArgs e)
    {
      // note that we ignore the backspace
      if (e.KeyChar != (char)8)
      {
        // don't allow them to overflow
        if (txtEDPAddress.Text.Length >= m_commData.Max485Address.ToString(CultureInfo.CurrentCulture).Length)
        {
          e.Handled = true;
        } // if
      } // if
    }

    private void lstPRNBaud_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        // Printer-side counterpart of lstEDPBaud_SelectedIndexChanged.
        m_commData.PRNBaud = lstPRNBaud.Text;
      } // if
    }

    private void lstPRNBits_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.PRNBits = lstPRNBits.Text;
      } // if
    }

    private void lstPRNTerm_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.PRNTerminator = lstPRNTerm.Text;
      } // if
    }

    private void txtPRNEOL_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (!m_isLoading)
        {
          // Parsed like the EDP delay: failures keep the old value and set the error mark.
          m_commData.PRNEolDelay = double.Parse(txtPRNEOL.Text, CultureInfo.CurrentCulture);
          ErrorProvider1.SetError(txtPRNEOL, "");
        } // if
      } // try
      catch
      {
        ErrorProvider1.SetError(txtPRNEOL, "Value out of range");
      } // catch
    }

    private void txtPRNEOL_Leave(object sender, EventArgs e)
    {
      // don't allow them to type something that is not a number
      txtPRNEOL.Text = m_commData.PRNEolDelay.ToString(CultureInfo.CurrentCulture);
    }

    private void txtPRNEOL_KeyPress(object sender, KeyPressEventArgs e)
    {
      // note that we ignore the backspace
      if (e.KeyChar != (char)8)
      {
        // don't allow them to overflow
        if (txtPRNEOL.Text.Length >= m_commData.MaxEOLDelay.ToString(CultureInfo.CurrentCulture).Length)
        {
          e.Handled = true;
        } // if
      } // if
    }

    private void lstEDPPort_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        // Stores the port's display text; LoadData matches it against CommData.Ports on the next
        // load.
        m_commData.EDPPort = lstEDPPort.Text;
      } // if
    }

    private void lstPRNPort_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.PRNPort = lstPRNPort.Text;
      } // if
    }

    private void lstPRNEcho_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.PRNEcho = lstPRNEcho.Text;
      } // if
    }

    private void lstEDPEcho_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.EDPEcho = lstEDPEcho.Text;
      } // if
    }

    private void lstStream_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        // Stream and print destination are single settings shared by both ports, shown on the
        // General page.
        m_commData.Stream = lstStream.Text;
      } // if
    }

    private void lstPrintDest_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_isLoading)
      {
        m_commData.PrintDestination = lstPrintDest.Text;
      } // if
    }

    private void txtPRNAddress_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (!m_isLoading)
        {
          // Parsed with Int32.Parse. A failure leaves PRNAddress unchanged and sets the error
          // mark.
          m_commData.PRNAddress = Int32.Parse(txtPRNAddress.Text, CultureInfo.CurrentCulture);
          ErrorProvider1.SetError(txtPRNAddress, "");
        } // if
      } // try
      catch
      {
        ErrorProvider1.SetError(txtPRNAddress, "Value out of range");
      } // catch
    }

    private void txtPRNAddress_Leave(object sender, EventArgs e)
    {
      // don't allow them to type something that is not a number
      txtPRNAddress.Text = m_commData.PRNAddress.ToString(CultureInfo.CurrentCulture);
    }
  } // CommControl
} // EVTADOR.Revolution.rev320isplus.Communications
