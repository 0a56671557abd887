/*
 * Shows and edits the EDP port, printer port and print destination settings of a CommData object
 * on three tabs. The constructor subscribes to AppSettings changes and calls LoadData, which fills
 * each list box from CommData's option arrays and selects the stored value by exact text match,
 * with m_isLoading set so the change handlers stay quiet. After loading, every list and text
 * handler writes the user's choice straight back into m_Comm; the numeric text boxes convert to
 * Int32, flag failures with ErrorProvider1, and restore the stored value on Leave. The explicit
 * interface members swap the tabs for a text view, and delegate printing and indicator transfer to
 * m_Comm. Reloading defaults and reading from the indicator both call LoadData again so the
 * controls match the refreshed data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The settings object this control reads and edits; handlers assign to it immediately, so
		/// this control has no separate save or apply step.
		/// </summary>
		private CommData m_Comm;
		/// <summary>
		/// Exists only while the text view is shown; null means the tab view is active.
		/// </summary>
		private RichTextBox m_rtfTextView;
		private AppSettings m_Settings;
		/// <summary>
		/// True only while LoadData runs; setting SelectedIndex or Text there raises the change
		/// handlers, and this flag stops them from writing partly loaded values back into m_Comm.
		/// </summary>
		private bool m_isLoading;

		public CommControl( CommData CommObj )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Paired with the removal in Dispose; without it the settings object would keep
			// referencing this control after disposal.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Comm = CommObj;
			// Must follow the assignment of m_Comm, since LoadData reads every value from it.
			LoadData();
		}
		#region " Windows Form Designer generated code "

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A newly built delegate still removes the earlier subscription because delegate
				// equality compares target and method.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler( SettingsChanged );

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListBox lstEDPBaud;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.ListBox lstEDPBits;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ListBox lstEDPTerm;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.TextBox txtEDPEOL;
		internal System.Windows.Forms.TextBox txtEDPAddress;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TextBox txtPRNEOL;
		internal System.Windows.Forms.Label label11;
		internal System.Windows.Forms.ListBox lstPRNTerm;
		internal System.Windows.Forms.Label label12;
		internal System.Windows.Forms.ListBox lstPRNBits;
		internal System.Windows.Forms.Label label13;
		internal System.Windows.Forms.ListBox lstPRNBaud;
		internal System.Windows.Forms.Label label14;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.ListBox lstPrintDest;
		internal System.Windows.Forms.Label label18;
		internal System.Windows.Forms.Label lblAddress;
		internal System.Windows.Forms.ListBox lstEDPStream;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.ListBox lstEDPBus;
		internal System.Windows.Forms.Label lblEDPBus;
		internal System.Windows.Forms.ListBox lstPRNBus;
		internal System.Windows.Forms.Label lblPRNBus;
		internal System.Windows.Forms.ListBox lstPRNStream;
		internal System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lstEDPHandshaking;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox lstPRNHandshaking;

		private System.ComponentModel.IContainer components;
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lstEDPHandshaking = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstEDPBus = new System.Windows.Forms.ListBox();
			this.lblEDPBus = new System.Windows.Forms.Label();
			this.lstEDPStream = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtEDPAddress = new System.Windows.Forms.TextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.txtEDPEOL = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lstEDPTerm = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstEDPBits = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstEDPBaud = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.lstPRNHandshaking = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lstPRNBus = new System.Windows.Forms.ListBox();
			this.lblPRNBus = new System.Windows.Forms.Label();
			this.lstPRNStream = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtPRNEOL = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.lstPRNTerm = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.lstPRNBits = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.lstPRNBaud = new System.Windows.Forms.ListBox();
			this.label14 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.lstPrintDest = new System.Windows.Forms.ListBox();
			this.label18 = new System.Windows.Forms.Label();
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(504, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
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
			this.Panel2.BorderStyle = BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.lstEDPHandshaking);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.lstEDPBus);
			this.TabPage1.Controls.Add(this.lblEDPBus);
			this.TabPage1.Controls.Add(this.lstEDPStream);
			this.TabPage1.Controls.Add(this.label7);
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
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "EDP Port";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// lstEDPHandshaking
			// 
			this.lstEDPHandshaking.Location = new System.Drawing.Point(320, 168);
			this.lstEDPHandshaking.Name = "lstEDPHandshaking";
			this.lstEDPHandshaking.Size = new System.Drawing.Size(128, 43);
			this.lstEDPHandshaking.TabIndex = 15;
			this.lstEDPHandshaking.SelectedIndexChanged += new System.EventHandler(this.lstEDPHandshaking_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(320, 152);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 16);
			this.label4.TabIndex = 14;
			this.label4.Text = "Handshaking";
			// 
			// lstEDPBus
			// 
			this.lstEDPBus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstEDPBus.Location = new System.Drawing.Point(176, 248);
			this.lstEDPBus.Name = "lstEDPBus";
			this.lstEDPBus.Size = new System.Drawing.Size(128, 56);
			this.lstEDPBus.TabIndex = 9;
			this.lstEDPBus.SelectedIndexChanged += new System.EventHandler(this.lstEDPBus_SelectedIndexChanged);
			// 
			// lblEDPBus
			// 
			this.lblEDPBus.BackColor = System.Drawing.Color.Transparent;
			this.lblEDPBus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEDPBus.Location = new System.Drawing.Point(176, 232);
			this.lblEDPBus.Name = "lblEDPBus";
			this.lblEDPBus.Size = new System.Drawing.Size(128, 18);
			this.lblEDPBus.TabIndex = 8;
			this.lblEDPBus.Text = "Bus Enabled";
			// 
			// lstEDPStream
			// 
			this.lstEDPStream.Location = new System.Drawing.Point(32, 248);
			this.lstEDPStream.Name = "lstEDPStream";
			this.lstEDPStream.Size = new System.Drawing.Size(128, 56);
			this.lstEDPStream.TabIndex = 3;
			this.lstEDPStream.SelectedIndexChanged += new System.EventHandler(this.lstEDPStream_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(32, 232);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 22);
			this.label7.TabIndex = 2;
			this.label7.Text = "Streaming";
			// 
			// txtEDPAddress
			// 
			this.txtEDPAddress.Location = new System.Drawing.Point(320, 104);
			this.txtEDPAddress.Name = "txtEDPAddress";
			this.txtEDPAddress.Size = new System.Drawing.Size(128, 21);
			this.txtEDPAddress.TabIndex = 13;
			this.txtEDPAddress.TextChanged += new System.EventHandler(this.txtEDPAddress_TextChanged);
			this.txtEDPAddress.Leave += new System.EventHandler(this.txtEDPAddress_Leave);
			this.txtEDPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEDPAddress_KeyPress);
			// 
			// lblAddress
			// 
			this.lblAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblAddress.Location = new System.Drawing.Point(320, 88);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(128, 18);
			this.lblAddress.TabIndex = 12;
			this.lblAddress.Text = "RS-485 Address";
			// 
			// txtEDPEOL
			// 
			this.txtEDPEOL.Location = new System.Drawing.Point(320, 40);
			this.txtEDPEOL.Name = "txtEDPEOL";
			this.txtEDPEOL.Size = new System.Drawing.Size(128, 21);
			this.txtEDPEOL.TabIndex = 11;
			this.txtEDPEOL.TextChanged += new System.EventHandler(this.txtEDPEOL_TextChanged);
			this.txtEDPEOL.Leave += new System.EventHandler(this.txtEDPEOL_Leave);
			this.txtEDPEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEDPEOL_KeyPress);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(320, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 18);
			this.label5.TabIndex = 10;
			this.label5.Text = "End of Line Delay";
			// 
			// lstEDPTerm
			// 
			this.lstEDPTerm.Location = new System.Drawing.Point(176, 144);
			this.lstEDPTerm.Name = "lstEDPTerm";
			this.lstEDPTerm.Size = new System.Drawing.Size(128, 56);
			this.lstEDPTerm.TabIndex = 7;
			this.lstEDPTerm.SelectedIndexChanged += new System.EventHandler(this.lstEDPTerm_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(176, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Line Termination";
			// 
			// lstEDPBits
			// 
			this.lstEDPBits.Location = new System.Drawing.Point(176, 40);
			this.lstEDPBits.Name = "lstEDPBits";
			this.lstEDPBits.Size = new System.Drawing.Size(128, 56);
			this.lstEDPBits.TabIndex = 5;
			this.lstEDPBits.SelectedIndexChanged += new System.EventHandler(this.lstEDPBits_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(176, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "Data Bits";
			// 
			// lstEDPBaud
			// 
			this.lstEDPBaud.Location = new System.Drawing.Point(32, 40);
			this.lstEDPBaud.Name = "lstEDPBaud";
			this.lstEDPBaud.Size = new System.Drawing.Size(128, 160);
			this.lstEDPBaud.TabIndex = 1;
			this.lstEDPBaud.SelectedIndexChanged += new System.EventHandler(this.lstEDPBaud_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.Color.Transparent;
			this.TabPage2.Controls.Add(this.lstPRNHandshaking);
			this.TabPage2.Controls.Add(this.label6);
			this.TabPage2.Controls.Add(this.lstPRNBus);
			this.TabPage2.Controls.Add(this.lblPRNBus);
			this.TabPage2.Controls.Add(this.lstPRNStream);
			this.TabPage2.Controls.Add(this.label9);
			this.TabPage2.Controls.Add(this.txtPRNEOL);
			this.TabPage2.Controls.Add(this.label11);
			this.TabPage2.Controls.Add(this.lstPRNTerm);
			this.TabPage2.Controls.Add(this.label12);
			this.TabPage2.Controls.Add(this.lstPRNBits);
			this.TabPage2.Controls.Add(this.label13);
			this.TabPage2.Controls.Add(this.lstPRNBaud);
			this.TabPage2.Controls.Add(this.label14);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 3;
			this.TabPage2.Text = "Printer Port";
			this.TabPage2.UseVisualStyleBackColor = true;
			// 
			// lstPRNHandshaking
			// 
			this.lstPRNHandshaking.Location = new System.Drawing.Point(320, 104);
			this.lstPRNHandshaking.Name = "lstPRNHandshaking";
			this.lstPRNHandshaking.Size = new System.Drawing.Size(128, 56);
			this.lstPRNHandshaking.TabIndex = 14;
			this.lstPRNHandshaking.SelectedIndexChanged += new System.EventHandler(this.lstPRNHandshaking_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(320, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 16);
			this.label6.TabIndex = 13;
			this.label6.Text = "Handshaking";
			// 
			// lstPRNBus
			// 
			this.lstPRNBus.Location = new System.Drawing.Point(176, 248);
			this.lstPRNBus.Name = "lstPRNBus";
			this.lstPRNBus.Size = new System.Drawing.Size(128, 56);
			this.lstPRNBus.TabIndex = 10;
			this.lstPRNBus.SelectedIndexChanged += new System.EventHandler(this.lstPRNBus_SelectedIndexChanged);
			// 
			// lblPRNBus
			// 
			this.lblPRNBus.BackColor = System.Drawing.Color.Transparent;
			this.lblPRNBus.Location = new System.Drawing.Point(176, 232);
			this.lblPRNBus.Name = "lblPRNBus";
			this.lblPRNBus.Size = new System.Drawing.Size(128, 18);
			this.lblPRNBus.TabIndex = 9;
			this.lblPRNBus.Text = "Bus Enabled";
			// 
			// lstPRNStream
			// 
			this.lstPRNStream.Location = new System.Drawing.Point(32, 248);
			this.lstPRNStream.Name = "lstPRNStream";
			this.lstPRNStream.Size = new System.Drawing.Size(128, 56);
			this.lstPRNStream.TabIndex = 4;
			this.lstPRNStream.SelectedIndexChanged += new System.EventHandler(this.lstPRNStream_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(32, 232);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(128, 16);
			this.label9.TabIndex = 3;
			this.label9.Text = "Stream Type";
			// 
			// txtPRNEOL
			// 
			this.txtPRNEOL.Location = new System.Drawing.Point(320, 40);
			this.txtPRNEOL.Name = "txtPRNEOL";
			this.txtPRNEOL.Size = new System.Drawing.Size(128, 21);
			this.txtPRNEOL.TabIndex = 12;
			this.txtPRNEOL.TextChanged += new System.EventHandler(this.txtPRNEOL_TextChanged);
			this.txtPRNEOL.Leave += new System.EventHandler(this.txtPRNEOL_Leave);
			this.txtPRNEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPRNEOL_KeyPress);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(320, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 16);
			this.label11.TabIndex = 11;
			this.label11.Text = "End of Line Delay";
			// 
			// lstPRNTerm
			// 
			this.lstPRNTerm.Location = new System.Drawing.Point(176, 144);
			this.lstPRNTerm.Name = "lstPRNTerm";
			this.lstPRNTerm.Size = new System.Drawing.Size(128, 56);
			this.lstPRNTerm.TabIndex = 8;
			this.lstPRNTerm.SelectedIndexChanged += new System.EventHandler(this.lstPRNTerm_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(176, 128);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(128, 16);
			this.label12.TabIndex = 7;
			this.label12.Text = "Line Termination";
			// 
			// lstPRNBits
			// 
			this.lstPRNBits.Location = new System.Drawing.Point(176, 40);
			this.lstPRNBits.Name = "lstPRNBits";
			this.lstPRNBits.Size = new System.Drawing.Size(128, 56);
			this.lstPRNBits.TabIndex = 6;
			this.lstPRNBits.SelectedIndexChanged += new System.EventHandler(this.lstPRNBits_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(176, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(128, 18);
			this.label13.TabIndex = 5;
			this.label13.Text = "Data Bits";
			// 
			// lstPRNBaud
			// 
			this.lstPRNBaud.Location = new System.Drawing.Point(32, 40);
			this.lstPRNBaud.Name = "lstPRNBaud";
			this.lstPRNBaud.Size = new System.Drawing.Size(128, 160);
			this.lstPRNBaud.TabIndex = 2;
			this.lstPRNBaud.SelectedIndexChanged += new System.EventHandler(this.lstPRNBaud_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(32, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(128, 18);
			this.label14.TabIndex = 1;
			this.label14.Text = "Baud Rate";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.lstPrintDest);
			this.TabPage3.Controls.Add(this.label18);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 4;
			this.TabPage3.Text = "General";
			this.TabPage3.UseVisualStyleBackColor = true;
			// 
			// lstPrintDest
			// 
			this.lstPrintDest.Location = new System.Drawing.Point(32, 40);
			this.lstPrintDest.Name = "lstPrintDest";
			this.lstPrintDest.Size = new System.Drawing.Size(128, 160);
			this.lstPrintDest.TabIndex = 16;
			this.lstPrintDest.SelectedIndexChanged += new System.EventHandler(this.lstPrintDest_SelectedIndexChanged);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(32, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(128, 16);
			this.label18.TabIndex = 2;
			this.label18.Text = "Print Destination";
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.TabPage2.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each block clears a list, adds the option strings and then selects the stored value, so
		/// selection happens only after the items exist. FindStringExact returns -1 when the stored
		/// text is not among the options, and SelectedIndex = -1 leaves the list with no selection.
		/// </summary>
		private void LoadData()
		{
			// Set before any control is touched so no handler fires against m_Comm during the
			// fill.
			m_isLoading = true;
			// fill EDP listbox objects
			lstEDPBaud.Items.Clear();
			lstEDPBaud.Items.AddRange( m_Comm.BaudRates.HumanReadableArray );
			lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact( m_Comm.EDPBaud );
			lstEDPBits.Items.Clear();
			lstEDPBits.Items.AddRange( m_Comm.BitSettings.HumanReadableArray );
			lstEDPBits.SelectedIndex = lstEDPBits.FindStringExact( m_Comm.EDPBits );
			lstEDPTerm.Items.Clear();
			lstEDPTerm.Items.AddRange( m_Comm.Terminators.HumanReadableArray );
			lstEDPTerm.SelectedIndex = lstEDPTerm.FindStringExact( m_Comm.EDPTerminator );
			// Assigning Text raises TextChanged, which skips the conversion because m_isLoading is
			// still true.
			txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();
			lstEDPHandshaking.Items.Clear();
			lstEDPHandshaking.Items.AddRange( m_Comm.HandshakeStates.HumanReadableArray );
			lstEDPHandshaking.SelectedIndex = lstEDPHandshaking.FindStringExact( m_Comm.EDPHandshake );
			lstEDPBus.Items.Clear();
			lstEDPBus.Items.AddRange( m_Comm.BusParms.HumanReadableArray );
			lstEDPBus.SelectedIndex = lstEDPBus.FindStringExact( m_Comm.EDPBus );
			lstEDPStream.Items.Clear();
			lstEDPStream.Items.AddRange( m_Comm.Streams.HumanReadableArray );
			lstEDPStream.SelectedIndex = lstEDPStream.FindStringExact( m_Comm.EDPStream );
			txtEDPAddress.Text = m_Comm.EDPAddress.ToString();

			// fill PRN listbox objects
			lstPRNBaud.Items.Clear();
			lstPRNBaud.Items.AddRange( m_Comm.BaudRates.HumanReadableArray );
			lstPRNBaud.SelectedIndex = lstPRNBaud.FindStringExact( m_Comm.PRNBaud );
			lstPRNBits.Items.Clear();
			lstPRNBits.Items.AddRange( m_Comm.BitSettings.HumanReadableArray );
			lstPRNBits.SelectedIndex = lstPRNBits.FindStringExact( m_Comm.PRNBits );
			lstPRNTerm.Items.Clear();
			lstPRNTerm.Items.AddRange( m_Comm.Terminators.HumanReadableArray );
			lstPRNTerm.SelectedIndex = lstPRNTerm.FindStringExact( m_Comm.PRNTerminator );
			txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();
			lstPRNBus.Items.Clear();
			lstPRNBus.Items.AddRange( m_Comm.BusParms.HumanReadableArray );
			lstPRNBus.SelectedIndex = lstPRNBus.FindStringExact( m_Comm.PRNBus );
			lstPRNStream.Items.Clear();
			lstPRNStream.Items.AddRange( m_Comm.Streams.HumanReadableArray );
			lstPRNStream.SelectedIndex = lstPRNStream.FindStringExact( m_Comm.PRNStream );
			lstPRNHandshaking.Items.Clear();
			lstPRNHandshaking.Items.AddRange( m_Comm.HandshakeStates.HumanReadableArray );
			lstPRNHandshaking.SelectedIndex = lstPRNHandshaking.FindStringExact( m_Comm.PRNHandshake );

			// fill general listbox objects
			lstPrintDest.Items.Clear();
			lstPrintDest.Items.AddRange( m_Comm.PrintDestinations.HumanReadableArray );
			lstPrintDest.SelectedIndex = lstPrintDest.FindStringExact( m_Comm.PrintDestination );
			
			// Cleared only at the end; from here on any user change is written to m_Comm at once.
			m_isLoading = false;
		}

		/// <summary>
		/// Passed as the download error callback in SendToIndicator; returning false leaves
		/// fatal-error handling to the caller.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			//Return code indicates if the failure should be treated as fatal
			return false;   //Let caller handle fatal errors
		}

		/// <summary>
		/// Keeps the title tile in step with the application-wide settings whenever they change.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#region Settings Boxes Event Processing
		private void lstEDPBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPBaud = lstEDPBaud.SelectedItem.ToString();
			}
		}

		private void lstEDPBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPBits = lstEDPBits.SelectedItem.ToString();
			}
		}

		private void lstEDPTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPTerminator = lstEDPTerm.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Convert.ToInt32 throws on an empty box, non-digit text or a value beyond Int32, and the
		/// catch also covers any exception from the setter. For example, "12a" shows the error icon
		/// and leaves m_Comm.EDPEolDelay at its previous value.
		/// </summary>
		private void txtEDPEOL_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( !m_isLoading )
				{
					m_Comm.EDPEolDelay = Convert.ToInt32( txtEDPEOL.Text );
					// Clears the icon only after a successful assignment.
					ErrorProvider1.SetError( txtEDPEOL, "" );
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment( txtEDPEOL, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtEDPEOL, "Value out of range" );
			}
		}

		/// <summary>
		/// Replaces whatever was typed with the last accepted value. If "12a" was rejected after 12
		/// was stored, the box shows "12" again, and that assignment raises TextChanged, which
		/// parses cleanly and clears the error icon.
		/// </summary>
		private void txtEDPEOL_Leave(object sender, System.EventArgs e)
		{
			txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();
		}

		/// <summary>
		/// Limits input length to the digit count of MaxEOLDelay. If that maximum were 255, a
		/// fourth character is swallowed once the box holds three. Character 8 is backspace and is
		/// always let through so the user can still delete.
		/// </summary>
		private void txtEDPEOL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( e.KeyChar!=8 )
			{
				if( txtEDPEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length )
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Same parse, store and flag pattern as the EOL delay box, applied to the RS-485 address.
		/// </summary>
		private void txtEDPAddress_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( !m_isLoading )
				{
					m_Comm.EDPAddress = Convert.ToInt32(txtEDPAddress.Text);
					ErrorProvider1.SetError( txtEDPAddress, "" );
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment( txtEDPAddress, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtEDPAddress, "Value out of range" );
			}
		}

		/// <summary>
		/// Reverts a rejected address to the stored one, clearing the error through TextChanged.
		/// </summary>
		private void txtEDPAddress_Leave(object sender, System.EventArgs e)
		{
			txtEDPAddress.Text = m_Comm.EDPAddress.ToString();
		}

		/// <summary>
		/// Caps the length at the digit count of Max485Address, with backspace still allowed.
		/// </summary>
		private void txtEDPAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( e.KeyChar!=8 )
			{
				if( txtEDPAddress.Text.Length >= m_Comm.Max485Address.ToString().Length )
				{
					e.Handled = true;
				}
			}
		}

		private void lstEDPBus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPBus = lstEDPBus.SelectedItem.ToString();
			}
		}

		private void lstEDPStream_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPStream = lstEDPStream.SelectedItem.ToString();
			}
		}

		private void lstPRNBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNBaud = lstPRNBaud.SelectedItem.ToString();
			}
		}

		private void lstPRNBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNBits = lstPRNBits.SelectedItem.ToString();
			}
		}

		private void lstPRNTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNTerminator = lstPRNTerm.SelectedItem.ToString();
			}
		}

		private void txtPRNEOL_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( !m_isLoading )
				{
					m_Comm.PRNEolDelay = Convert.ToInt32( txtPRNEOL.Text );
					ErrorProvider1.SetError( txtPRNEOL, "" );
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment( txtPRNEOL, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtPRNEOL, "Value out of range" );
			}
		}

		private void txtPRNEOL_Leave(object sender, System.EventArgs e)
		{
			txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();
		}

		private void txtPRNEOL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( e.KeyChar!=8 )
			{
				if( txtPRNEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length )
				{
					e.Handled = true;
				}
			}
		}

		private void lstPRNBus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNBus = lstPRNBus.SelectedItem.ToString();
			}
		}

		private void lstPRNStream_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNStream = lstPRNStream.SelectedItem.ToString();
			}
		}

		private void lstPrintDest_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PrintDestination = lstPrintDest.SelectedItem.ToString();
			}
		}

		#endregion

		/// <summary>
		/// Reads the selected entry through the list's Text rather than SelectedItem; both give the
		/// same string as the item added in LoadData.
		/// </summary>
		private void lstEDPHandshaking_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
				return;
			m_Comm.EDPHandshake = lstEDPHandshaking.Text;
		}

		private void lstPRNHandshaking_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
				return;
			m_Comm.PRNHandshake = lstPRNHandshaking.Text;
		}

		/// <summary>
		/// ControllerGraphics shows the tabs; any other view shows the data as text. Layout is
		/// suspended so adding, removing and hiding controls lays out once at the end.
		/// </summary>
		void IChildView.SetView( ChildViewType newView )
		{
			this.SuspendLayout();
			if( newView == ChildViewType.ControllerGraphics )
			{
				if( m_rtfTextView != null )
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove( m_rtfTextView );
					// Disposed and nulled so the next text view is built fresh with current data.
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else
			{
				// When the text view already exists nothing changes, so its text stays as it was
				// when it was created.
				if( m_rtfTextView == null )
				{
					tabSections.Visible = false;

					// create textbox
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add( m_rtfTextView );

					// Filled once from m_Comm at creation; later edits do not update this box.
					m_rtfTextView.Text = m_Comm.GetTextViewData();

					// Color of all the textboxes
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout( true );
		}

		/// <summary>
		/// m_Comm is reset first and LoadData runs second, so the controls show the new defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Comm).ReloadDefaults();
			LoadData();
		}

		string IChildPrint.GetPrintData( IPrintController pc )
		{
			// Printing is delegated to m_Comm through its IChildPrint implementation.
			return ((IChildPrint)m_Comm).GetPrintData( pc );
		}

		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			// Wraps DownloadScreenErrHandler so m_Comm can ask this control whether a download
			// error is fatal.
			DownloadErrorHandlerCallback DownloadErrHandler = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			return m_Comm.SendToIndicator( indicatorComm, DownloadErrHandler );
		}

		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			// LoadData runs whatever the result, so the controls reflect whatever m_Comm now
			// holds.
			bool retVal = m_Comm.GetFromIndicator( indicatorComm );
			LoadData();
			return retVal;
		}

		#region IClipboard
		/// <summary>
		/// Clipboard actions apply only when the focused control is a text box, and cut needs a
		/// non-empty selection.
		/// </summary>
		void IClipboard.Cut()
		{
			// see if control with focus is a text box
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase textbox = ((TextBoxBase)this.ActiveControl);
				if( textbox.SelectionLength > 0 )
				{
					textbox.Cut();
				}
			}
		}
		void IClipboard.Copy()
		{
			// see if control with focus is a text box
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase textbox = ((TextBoxBase)this.ActiveControl);
				if( textbox.SelectionLength > 0 )
				{
					textbox.Copy();
				}
			}
		}
		/// <summary>
		/// Pastes only when the clipboard holds text.
		/// </summary>
		void IClipboard.Paste()
		{
			// see if control with focus is a text box
			if( this.ActiveControl is TextBoxBase )
			{
				if( Clipboard.ContainsText() )
				{
					((TextBoxBase)this.ActiveControl).Paste();
				}
			}
		}
		void IClipboard.Undo()
		{
			// see if control with focus is a text box
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase textbox = ((TextBoxBase)this.ActiveControl);
				if( textbox.CanUndo )
				{
					textbox.Undo();
				}
			}
		}
		/// <summary>
		/// Uses the same focus and selection test as Cut, so the command is enabled exactly when
		/// Cut would act.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				// see if control with focus is a text box
				if( this.ActiveControl is TextBoxBase )
				{
					TextBoxBase textbox = ((TextBoxBase)this.ActiveControl);
					return textbox.SelectionLength > 0;
				}
				return false;
			}
		}
		bool IClipboard.CanCopy
		{
			get
			{
				// see if control with focus is a text box
				if( this.ActiveControl is TextBoxBase )
				{
					TextBoxBase textbox = ((TextBoxBase)this.ActiveControl);
					return textbox.SelectionLength > 0;
				}
				return false;
			}
		}
		/// <summary>
		/// Checks only the clipboard, not the focused control, so it can be true when Paste would
		/// do nothing.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.ContainsText();
			}
		}
		/// <summary>
		/// Reports the focused text box's own undo state, matching the check in Undo.
		/// </summary>
		bool IClipboard.CanUndo
		{
			get
			{
				// see if control with focus is a text box
				if( this.ActiveControl is TextBoxBase )
				{
					TextBoxBase textbox = ((TextBoxBase)this.ActiveControl);
					return textbox.CanUndo;
				}
				return false;
			}
		}
		#endregion
	}
}
