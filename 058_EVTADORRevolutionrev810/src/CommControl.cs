/*
 * Edits the communication settings held in a CommData object through four tabs: EDP port, printer
 * port, auxiliary port and general destinations. The constructor subscribes to the app settings
 * change event and then calls LoadData. LoadData fills every list from CommData's option arrays
 * and shows the stored values, with m_isLoading set so the change handlers stay quiet. After that,
 * each list selection or text edit writes straight back into CommData; a numeric field with
 * unparsable text gets an error marker and is reset from CommData when focus leaves it. The
 * control can also swap its tabs for a RichTextBox filled from CommData. Reload, print and
 * indicator send/receive are passed on to CommData, and the view reloads after a receive.
 * Clipboard commands act on whichever text box has focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{

	public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Variable Declaration
 
		/// <summary>
		/// Every handler reads or writes this object, so it must be assigned before LoadData first
		/// runs.
		/// </summary>
		private CommData m_Comm;
		/// <summary>
		/// Non-null only while the text view is showing; SetView uses null to decide whether to
		/// build the text box or tear it down.
		/// </summary>
		private RichTextBox m_rtfTextView = null;
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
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
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lstStreamDest;
		internal System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListBox lstAUXBaud;
		private System.Windows.Forms.ListBox lstAUXBits;
		private System.Windows.Forms.ListBox lstAUXTermin;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtAUXEolDelay;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtAUXAddress;

        /// <summary>
        /// Subscribed in the constructor and unsubscribed in Dispose; only the title tile settings
        /// are read from it.
        /// </summary>
        private AppSettings m_Settings;
        /// <summary>
        /// True only inside LoadData. Filling and selecting items in code raises the same
        /// SelectedIndexChanged and TextChanged events a user edit does, and this flag keeps those
        /// events from writing back into m_Comm.
        /// </summary>
        private bool m_isLoading;	

        #endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Controls must exist before the title settings are applied, and m_Comm must be set before
		/// LoadData, hence this order.
		/// </summary>
		public CommControl(CommData CommObj)
        {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

            //
            // Initialize internal variables
            //
            m_Settings = AppSettings.Create();
            // Dispose removes an equal delegate (same target and method), which detaches this
            // handler.
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);       
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            //
			// This must be done prior to loading everything...
			//
			m_Comm = CommObj;

			this.LoadData();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Detaches from the settings object so it no longer holds a reference to this
                // control after disposal.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #region Component Designer generated code
        /// <summary>
        /// Besides layout, this wires each list's SelectedIndexChanged and each text box's
        /// TextChanged and Leave to the handlers below; only the EDP and printer text boxes also
        /// get a KeyPress length limit.
        /// </summary>
        private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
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
			this.txtPRNEOL = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.lstPRNTerm = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.lstPRNBits = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.lstPRNBaud = new System.Windows.Forms.ListBox();
			this.label14 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.txtAUXAddress = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtAUXEolDelay = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.lstAUXTermin = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lstAUXBits = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lstAUXBaud = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.lstStreamDest = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstPrintDest = new System.Windows.Forms.ListBox();
			this.label18 = new System.Windows.Forms.Label();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.tabPage4.SuspendLayout();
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
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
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
			this.tabSections.Controls.Add(this.tabPage4);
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
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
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
			// 
			// txtEDPAddress
			// 
			this.txtEDPAddress.Location = new System.Drawing.Point(264, 240);
			this.txtEDPAddress.Name = "txtEDPAddress";
			this.txtEDPAddress.Size = new System.Drawing.Size(176, 21);
			this.txtEDPAddress.TabIndex = 5;
			this.txtEDPAddress.Text = "";
			this.txtEDPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEDPAddress_KeyPress);
			this.txtEDPAddress.TextChanged += new System.EventHandler(this.txtEDPAddress_TextChanged);
			this.txtEDPAddress.Leave += new System.EventHandler(this.txtEDPAddress_Leave);
			// 
			// lblAddress
			// 
			this.lblAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblAddress.Location = new System.Drawing.Point(264, 224);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(176, 18);
			this.lblAddress.TabIndex = 8;
			this.lblAddress.Text = "RS-485 Address";
			// 
			// txtEDPEOL
			// 
			this.txtEDPEOL.Location = new System.Drawing.Point(32, 240);
			this.txtEDPEOL.Name = "txtEDPEOL";
			this.txtEDPEOL.Size = new System.Drawing.Size(176, 21);
			this.txtEDPEOL.TabIndex = 4;
			this.txtEDPEOL.Text = "";
			this.txtEDPEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEDPEOL_KeyPress);
			this.txtEDPEOL.TextChanged += new System.EventHandler(this.txtEDPEOL_TextChanged);
			this.txtEDPEOL.Leave += new System.EventHandler(this.txtEDPEOL_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(32, 224);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 18);
			this.label5.TabIndex = 6;
			this.label5.Text = "End of Line Delay";
			// 
			// lstEDPTerm
			// 
			this.lstEDPTerm.Location = new System.Drawing.Point(264, 144);
			this.lstEDPTerm.Name = "lstEDPTerm";
			this.lstEDPTerm.Size = new System.Drawing.Size(176, 56);
			this.lstEDPTerm.TabIndex = 3;
			this.lstEDPTerm.SelectedIndexChanged += new System.EventHandler(this.lstEDPTerm_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(264, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Line Termination";
			// 
			// lstEDPBits
			// 
			this.lstEDPBits.Location = new System.Drawing.Point(264, 40);
			this.lstEDPBits.Name = "lstEDPBits";
			this.lstEDPBits.Size = new System.Drawing.Size(176, 56);
			this.lstEDPBits.TabIndex = 2;
			this.lstEDPBits.SelectedIndexChanged += new System.EventHandler(this.lstEDPBits_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(264, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data Bits";
			// 
			// lstEDPBaud
			// 
			this.lstEDPBaud.Location = new System.Drawing.Point(32, 40);
			this.lstEDPBaud.Name = "lstEDPBaud";
			this.lstEDPBaud.Size = new System.Drawing.Size(176, 160);
			this.lstEDPBaud.TabIndex = 1;
			this.lstEDPBaud.SelectedIndexChanged += new System.EventHandler(this.lstEDPBaud_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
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
			// 
			// txtPRNEOL
			// 
			this.txtPRNEOL.Location = new System.Drawing.Point(32, 240);
			this.txtPRNEOL.Name = "txtPRNEOL";
			this.txtPRNEOL.Size = new System.Drawing.Size(176, 21);
			this.txtPRNEOL.TabIndex = 12;
			this.txtPRNEOL.Text = "";
			this.txtPRNEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPRNEOL_KeyPress);
			this.txtPRNEOL.TextChanged += new System.EventHandler(this.txtPRNEOL_TextChanged);
			this.txtPRNEOL.Leave += new System.EventHandler(this.txtPRNEOL_Leave);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(32, 224);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(176, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "End of Line Delay";
			// 
			// lstPRNTerm
			// 
			this.lstPRNTerm.Location = new System.Drawing.Point(264, 144);
			this.lstPRNTerm.Name = "lstPRNTerm";
			this.lstPRNTerm.Size = new System.Drawing.Size(176, 56);
			this.lstPRNTerm.TabIndex = 11;
			this.lstPRNTerm.SelectedIndexChanged += new System.EventHandler(this.lstPRNTerm_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(264, 128);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(176, 16);
			this.label12.TabIndex = 4;
			this.label12.Text = "Line Termination";
			// 
			// lstPRNBits
			// 
			this.lstPRNBits.Location = new System.Drawing.Point(264, 40);
			this.lstPRNBits.Name = "lstPRNBits";
			this.lstPRNBits.Size = new System.Drawing.Size(176, 56);
			this.lstPRNBits.TabIndex = 10;
			this.lstPRNBits.SelectedIndexChanged += new System.EventHandler(this.lstPRNBits_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(264, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(176, 18);
			this.label13.TabIndex = 2;
			this.label13.Text = "Data Bits";
			// 
			// lstPRNBaud
			// 
			this.lstPRNBaud.Location = new System.Drawing.Point(32, 40);
			this.lstPRNBaud.Name = "lstPRNBaud";
			this.lstPRNBaud.Size = new System.Drawing.Size(176, 160);
			this.lstPRNBaud.TabIndex = 9;
			this.lstPRNBaud.SelectedIndexChanged += new System.EventHandler(this.lstPRNBaud_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(32, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(176, 18);
			this.label14.TabIndex = 0;
			this.label14.Text = "Baud Rate";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.txtAUXAddress);
			this.tabPage4.Controls.Add(this.label10);
			this.tabPage4.Controls.Add(this.txtAUXEolDelay);
			this.tabPage4.Controls.Add(this.label9);
			this.tabPage4.Controls.Add(this.lstAUXTermin);
			this.tabPage4.Controls.Add(this.label8);
			this.tabPage4.Controls.Add(this.lstAUXBits);
			this.tabPage4.Controls.Add(this.label7);
			this.tabPage4.Controls.Add(this.lstAUXBaud);
			this.tabPage4.Controls.Add(this.label6);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(476, 394);
			this.tabPage4.TabIndex = 5;
			this.tabPage4.Text = "Auxiliary Port";
			// 
			// txtAUXAddress
			// 
			this.txtAUXAddress.Location = new System.Drawing.Point(264, 240);
			this.txtAUXAddress.Name = "txtAUXAddress";
			this.txtAUXAddress.Size = new System.Drawing.Size(176, 21);
			this.txtAUXAddress.TabIndex = 9;
			this.txtAUXAddress.Text = "";
			this.txtAUXAddress.TextChanged += new System.EventHandler(this.txtAUXAddress_TextChanged);
			this.txtAUXAddress.Leave += new System.EventHandler(this.txtAUXAddress_Leave);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(264, 224);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(176, 16);
			this.label10.TabIndex = 8;
			this.label10.Text = "RS-485 Address";
			// 
			// txtAUXEolDelay
			// 
			this.txtAUXEolDelay.Location = new System.Drawing.Point(32, 240);
			this.txtAUXEolDelay.Name = "txtAUXEolDelay";
			this.txtAUXEolDelay.Size = new System.Drawing.Size(176, 21);
			this.txtAUXEolDelay.TabIndex = 7;
			this.txtAUXEolDelay.Text = "";
			this.txtAUXEolDelay.TextChanged += new System.EventHandler(this.txtAUXEolDelay_TextChanged);
			this.txtAUXEolDelay.Leave += new System.EventHandler(this.txtAUXEolDelay_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(32, 224);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 6;
			this.label9.Text = "End of Line Delay";
			// 
			// lstAUXTermin
			// 
			this.lstAUXTermin.Location = new System.Drawing.Point(264, 144);
			this.lstAUXTermin.Name = "lstAUXTermin";
			this.lstAUXTermin.Size = new System.Drawing.Size(176, 56);
			this.lstAUXTermin.TabIndex = 5;
			this.lstAUXTermin.SelectedIndexChanged += new System.EventHandler(this.lstAUXTermin_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(264, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 4;
			this.label8.Text = "Line Termination";
			// 
			// lstAUXBits
			// 
			this.lstAUXBits.Location = new System.Drawing.Point(264, 40);
			this.lstAUXBits.Name = "lstAUXBits";
			this.lstAUXBits.Size = new System.Drawing.Size(176, 56);
			this.lstAUXBits.TabIndex = 3;
			this.lstAUXBits.SelectedIndexChanged += new System.EventHandler(this.lstAUXBits_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(264, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(176, 16);
			this.label7.TabIndex = 2;
			this.label7.Text = "Data Bits";
			// 
			// lstAUXBaud
			// 
			this.lstAUXBaud.Location = new System.Drawing.Point(32, 40);
			this.lstAUXBaud.Name = "lstAUXBaud";
			this.lstAUXBaud.Size = new System.Drawing.Size(176, 160);
			this.lstAUXBaud.TabIndex = 1;
			this.lstAUXBaud.SelectedIndexChanged += new System.EventHandler(this.lstAUXBaud_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(32, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Baud Rate";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage3.Controls.Add(this.lstStreamDest);
			this.TabPage3.Controls.Add(this.label4);
			this.TabPage3.Controls.Add(this.lstPrintDest);
			this.TabPage3.Controls.Add(this.label18);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 4;
			this.TabPage3.Text = "General";
			// 
			// lstStreamDest
			// 
			this.lstStreamDest.Location = new System.Drawing.Point(264, 40);
			this.lstStreamDest.Name = "lstStreamDest";
			this.lstStreamDest.Size = new System.Drawing.Size(176, 160);
			this.lstStreamDest.TabIndex = 18;
			this.lstStreamDest.SelectedIndexChanged += new System.EventHandler(this.lstStreamDest_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(264, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 17;
			this.label4.Text = "Stream Destination";
			// 
			// lstPrintDest
			// 
			this.lstPrintDest.Location = new System.Drawing.Point(32, 40);
			this.lstPrintDest.Name = "lstPrintDest";
			this.lstPrintDest.Size = new System.Drawing.Size(176, 160);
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
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Each list is cleared, refilled from the matching option array, then selected by exact
		/// text match against the stored value; the printer tab has no address field.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;

			this.lstEDPBaud.Items.Clear();
			this.lstEDPBaud.Items.AddRange(m_Comm.BaudRates.HumanReadableArray);
			// FindStringExact returns -1 when the stored string is not in the list, and
			// SelectedIndex = -1 leaves the list with no selection.
			this.lstEDPBaud.SelectedIndex = this.lstEDPBaud.FindStringExact(m_Comm.EDPBaud);

			this.lstEDPBits.Items.Clear();
			this.lstEDPBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			this.lstEDPBits.SelectedIndex = this.lstEDPBits.FindStringExact(m_Comm.EDPBits);

			this.lstEDPTerm.Items.Clear();
			this.lstEDPTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			this.lstEDPTerm.SelectedIndex = this.lstEDPTerm.FindStringExact(m_Comm.EDPTerminator);
			// Setting Text raises TextChanged, but m_isLoading makes the handler skip parsing, so
			// the stored number is not rewritten.
			this.txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();
			this.txtEDPAddress.Text = m_Comm.EDPAddress.ToString();

			this.lstPRNBaud.Items.Clear();
			this.lstPRNBaud.Items.AddRange(m_Comm.BaudRates.HumanReadableArray);
			this.lstPRNBaud.SelectedIndex = this.lstPRNBaud.FindStringExact(m_Comm.PRNBaud);

			this.lstPRNBits.Items.Clear();
			this.lstPRNBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			this.lstPRNBits.SelectedIndex = this.lstPRNBits.FindStringExact(m_Comm.PRNBits);

			this.lstPRNTerm.Items.Clear();
			this.lstPRNTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			this.lstPRNTerm.SelectedIndex = this.lstPRNTerm.FindStringExact(m_Comm.PRNTerminator);
			this.txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();

			this.lstAUXBaud.Items.Clear();
			this.lstAUXBaud.Items.AddRange(m_Comm.BaudRates.HumanReadableArray);
			this.lstAUXBaud.SelectedIndex = this.lstAUXBaud.FindStringExact(m_Comm.AUXBaud);

			this.lstAUXBits.Items.Clear();
			this.lstAUXBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			this.lstAUXBits.SelectedIndex = this.lstAUXBits.FindStringExact(m_Comm.AUXBits);

			this.lstAUXTermin.Items.Clear();
			this.lstAUXTermin.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			this.lstAUXTermin.SelectedIndex = this.lstAUXTermin.FindStringExact(m_Comm.AUXTerminator);
			this.txtAUXEolDelay.Text = m_Comm.AUXEolDelay.ToString();
			this.txtAUXAddress.Text = m_Comm.AUXAddress.ToString();

			this.lstStreamDest.Items.Clear();
			this.lstStreamDest.Items.AddRange(m_Comm.Streams.HumanReadableArray);
			this.lstStreamDest.SelectedIndex = this.lstStreamDest.FindStringExact(m_Comm.StreamDestination);

			this.lstPrintDest.Items.Clear();
			this.lstPrintDest.Items.AddRange(m_Comm.PrintDestinations.HumanReadableArray);
			this.lstPrintDest.SelectedIndex = this.lstPrintDest.FindStringExact(m_Comm.PrintDestination);
									
			m_isLoading = false;
        }


        /// <summary>
        /// Callback handed to CommData.SendToIndicator; it returns false for every command without
        /// inspecting it.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
		#endregion

		#region Handles
		/// <summary>
		/// Keeps the title tile in step with the shared settings whenever they change.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			this.lblTitle.TileImage = m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// SelectedItem.ToString() gives the same string the list shows, so the value saved matches
		/// what FindStringExact looks up on the next load.
		/// </summary>
		private void lstEDPBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Comm.EDPBaud  = lstEDPBaud.SelectedItem.ToString();
		}

		private void lstEDPBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Comm.EDPBits = lstEDPBits.SelectedItem.ToString();
		}

		private void lstEDPTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Comm.EDPTerminator = lstEDPTerm.SelectedItem.ToString();
		}

		/// <summary>
		/// Both a parse failure and any exception thrown by the property setter land in the catch.
		/// For example, an empty box makes Convert.ToInt32("") throw FormatException, so the marker
		/// appears and m_Comm keeps its earlier value.
		/// </summary>
		private void txtEDPEOL_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
                if (!m_isLoading)
                {
                    m_Comm.EDPEolDelay = System.Convert.ToInt32(this.txtEDPEOL.Text);
                    this.ErrorProvider1.SetError(this.txtEDPEOL, "");
                }
			}
			catch
			{
				this.ErrorProvider1.SetError(this.txtEDPEOL, "Value out of range");
			}
		}

		/// <summary>
		/// Replaces whatever was typed with the stored value. For example, after "12a" the box
		/// shows the last good number again, and that assignment raises TextChanged, which parses
		/// cleanly and clears the error marker.
		/// </summary>
		private void txtEDPEOL_Leave(object sender, System.EventArgs e)
		{
			txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();
		}

		/// <summary>
		/// Key code 8 is backspace and is always let through. Any other key is swallowed once the
		/// text is as long as the maximum written out. For example, if the maximum were 255, a
		/// fourth character would be refused. Non-digits are not blocked here; they fail later in
		/// TextChanged.
		/// </summary>
		private void txtEDPEOL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if((e.KeyChar != 8))
			{
				if(txtEDPEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length)
					e.Handled = true;
			}
		}
		private void txtEDPAddress_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
                if (!m_isLoading)
                {
                    m_Comm.EDPAddress = System.Convert.ToInt32(this.txtEDPAddress.Text);
                    this.ErrorProvider1.SetError(this.txtEDPAddress, "");
                }
			}
			catch
			{
				this.ErrorProvider1.SetError(this.txtEDPAddress, "Value out of range");
			}
		}

		private void txtEDPAddress_Leave(object sender, System.EventArgs e)
		{
			txtEDPAddress.Text = m_Comm.EDPAddress.ToString();
		}

		/// <summary>
		/// Same length rule as the delay box, measured against the maximum address instead.
		/// </summary>
		private void txtEDPAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if((e.KeyChar != 8))
			{
				if(txtEDPAddress.Text.Length >= m_Comm.Max485Address.ToString().Length)
					e.Handled = true;
			}
		}
		private void lstPRNBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Comm.PRNBaud = lstPRNBaud.SelectedItem.ToString();
		}

		private void lstPRNBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Comm.PRNBits = lstPRNBits.SelectedItem.ToString();
		}

		private void lstPRNTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Comm.PRNTerminator = lstPRNTerm.SelectedItem.ToString();
		}

		private void txtPRNEOL_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
                if (!m_isLoading)
                {
                    m_Comm.PRNEolDelay = System.Convert.ToInt32(this.txtPRNEOL.Text);
                    this.ErrorProvider1.SetError(this.txtPRNEOL, "");
                }
			}
			catch
			{
				this.ErrorProvider1.SetError(this.txtPRNEOL, "Value out of range");
			}
		}

		private void txtPRNEOL_Leave(object sender, System.EventArgs e)
		{
			txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();
		}

		private void txtPRNEOL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if((e.KeyChar != 8))
			{
				if(txtPRNEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length)
					e.Handled = true;
			}
		}

		/// <summary>
		/// For a ListBox, Text returns the selected item's text, so this matches the SelectedItem
		/// form used above.
		/// </summary>
		private void lstPrintDest_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_Comm.PrintDestination = this.lstPrintDest.Text;
		}

		/// <summary>
		/// The AUX and stream handlers return early while loading, which has the same effect as the
		/// guarded form used for the EDP and printer lists.
		/// </summary>
		private void lstAUXBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading) return;
			
			m_Comm.AUXBaud = this.lstAUXBaud.Text;
		}

		private void lstAUXBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading) return;
			
			m_Comm.AUXBits = this.lstAUXBits.Text;
		}

		private void lstAUXTermin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading) return;
			
			m_Comm.AUXTerminator = this.lstAUXTermin.Text;
		}

		/// <summary>
		/// int.Parse with the default integer style accepts surrounding spaces and a leading sign,
		/// so "-5" reaches the setter, while "" or "5x" throws and shows the marker.
		/// </summary>
		private void txtAUXEolDelay_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading) return;
			
			try
			{
				m_Comm.AUXEolDelay = int.Parse(this.txtAUXEolDelay.Text, System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(this.txtAUXEolDelay, "");
			}
			catch
			{
				ErrorProvider1.SetError(this.txtAUXEolDelay , "Value out of range.");
			}
		}

		private void txtAUXAddress_TextChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading) return;
			
			try
			{
				m_Comm.AUXAddress = int.Parse(this.txtAUXAddress.Text, System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(this.txtAUXAddress, "");
			}
			catch
			{
				ErrorProvider1.SetError(this.txtAUXAddress , "Value out of range.");
			}
		}

		/// <summary>
		/// Same reset on leaving as the EDP fields, and it likewise clears the marker through
		/// TextChanged.
		/// </summary>
		private void txtAUXEolDelay_Leave(object sender, System.EventArgs e)
		{
			txtAUXEolDelay.Text = m_Comm.AUXEolDelay.ToString();
		}

		private void txtAUXAddress_Leave(object sender, System.EventArgs e)
		{
			txtAUXAddress.Text = m_Comm.AUXAddress.ToString();
		}

		private void lstStreamDest_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;
			
			m_Comm.StreamDestination = lstStreamDest.Text;
		}
		#endregion
		
		#region IChildView Members

		/// <summary>
		/// ControllerGraphics brings the tabs back; every other view type hides them and shows text
		/// from CommData. The text is read only when the RichTextBox is created, and nothing in
		/// this control writes its edits back into m_Comm.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();

			//
			// SetViews determines how the data themselves are viewed. It doesn't
			// change the viewing mechanism. WHAT IS SHOWN must still come from the
			// data class. 
			//

			if (newView == ChildViewType.ControllerGraphics)
			{
				//
				// We're setting to Touchscreen
				//

				//
				// To put to Touchscreen, we need to get rid of a few things.
				// 1) The TextBox we were using
				// 2) Re-show the tab sections
				//
				if (m_rtfTextView != null)
				{
					//
					// Text Edit Box was previously visible
					//
					m_rtfTextView.Visible = false;
					// Removed from the panel before disposal so the panel holds no reference to a
					// disposed control; nulling the field lets the next text view build a fresh
					// one.
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				this.tabSections.Visible = true;
			}
			else
			{
				//
				// We're setting to RichTextView
				//

				//
				// To put into RichTextView, we have to stop showing
				// 1) The tab sections
				// AND
				// 2) Create a new textbox
				//
				if (m_rtfTextView == null)
				{
					//
					// tabSections not yet Hidden
					//
					this.tabSections.Visible = false;

					// Docked to fill and added to the same panel the tabs occupy, so it takes
					// their place while they are hidden.
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);

					// A snapshot of the current data; switching again while already in text view
					// does not refresh it, because the null check above skips this block.
					string sBuffer = m_Comm.GetTextViewData();

					m_rtfTextView.Text = sBuffer;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			// Passing true applies any layout changes held back since SuspendLayout.
			this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// The data is reset first and then LoadData redisplays it; in the reverse order the
		/// controls would show the old values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults) m_Comm).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Printing is produced entirely by the data object; the control adds nothing.
		/// </summary>
		string IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
		{
			return ((IChildPrint) m_Comm).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members
		
		/// <summary>
		/// Sends the current m_Comm values, with the always-false handler above as the error
		/// callback.
		/// </summary>
		bool IChildSync.SendToIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
		{
            DownloadErrorHandlerCallback d = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			return m_Comm.SendToIndicator(indicatorComm, d);
		}

        bool IChildSync.GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
		{
			// LoadData runs whatever the result, so the controls show whatever m_Comm holds after
			// the attempt.
			bool retVal = m_Comm.GetFromIndicator(indicatorComm);
			this.LoadData();
			return retVal;
		}

		#endregion

		#region IClipboard Members
		/// <summary>
		/// ActiveControl is the focused descendant. List boxes are not TextBoxBase, so cut and copy
		/// are offered only in a text box or the rich text view that has a selection.
		/// </summary>
		bool IClipboard.CanCut
		{
			get { return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase) this.ActiveControl).SelectionLength > 0)); }
		}

		bool IClipboard.CanCopy
		{
			get { return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase) this.ActiveControl).SelectionLength > 0)); }
		}

		/// <summary>
		/// Unlike Paste below, this checks only the clipboard, so it can report true while a list
		/// box has focus.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get { return Clipboard.ContainsText(); }
		}

		bool IClipboard.CanUndo
		{
			get { return ((this.ActiveControl is TextBoxBase) && ((TextBoxBase) this.ActiveControl).CanUndo); }
		}

		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase) this.ActiveControl;
				if (tb.SelectionLength > 0) tb.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase) this.ActiveControl;
				if (tb.SelectionLength > 0) tb.Copy();
			}
		}

		/// <summary>
		/// Pasting changes the text box's Text, so pasted values go through the same TextChanged
		/// parse and error path as typed ones.
		/// </summary>
		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase && Clipboard.ContainsText()) 
				((TextBoxBase) this.ActiveControl).Paste();
		}

		/// <summary>
		/// Undo also changes Text, so the restored text is parsed and stored by the field's
		/// TextChanged handler.
		/// </summary>
		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase) this.ActiveControl;
				if (tb.CanUndo) tb.Undo();
			}
		}

		#endregion

	}
}
