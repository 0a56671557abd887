/*
 * A WinForms user control that shows and edits Ethernet settings held in an EthernetData object,
 * where each setting is read and written by an "ETH." key. The constructor builds the controls,
 * fills each text box or list box from the data object, and only then clears the loading flag so
 * change handlers start writing edits back. Text box edits go through one shared handler that
 * stores the text and marks rejected values with an error icon, while list boxes write their
 * selected text directly. The control also switches between the form and a raw text view, and
 * hands reloading defaults, printing and indicator sync to the data object, refilling the fields
 * after a reload or a read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Revolution;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.v204.Base;


namespace EVTADOR.Revolution.revcounterpart.v204.Communications
{
	public class EthernetControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Data object behind every field: LoadData reads from it and the change handlers write
		/// user edits into it.
		/// </summary>
		EthernetData m_ethernet;
		/// <summary>
		/// Exists only in raw data view; it is null whenever the tab form is shown.
		/// </summary>
		RichTextBox m_rtfTextView;
		AppSettings m_settings;
		/// <summary>
		/// Set true only around the constructor's LoadData call. Later LoadData calls leave it
		/// false, so their assignments pass through the change handlers and are written back to
		/// m_ethernet.
		/// </summary>
		bool m_isLoading;	
		
		#region Windows Form Designer generated code

		#region Control Variables

		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;

		#endregion

		#region UI Components

		internal EVTADOR.Revolution.Library.TileLabel lblTitle;

		#endregion

		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.TextBox dnsSecondaryTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox dnsPrimaryTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox dhcpListBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox defaultGatewayTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox localHostNameTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox ipAddressTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox weighVaultListBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox remoteServerPortTextBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox remoteServerIPTextBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox portTextBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox netMaskTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox macAddressTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox echoList;
		private System.Windows.Forms.Label label13;
		private System.ComponentModel.IContainer components;

		#endregion
		
		
		public EthernetControl(EthernetData ethernetData)
		{
			
			// Display interface and load data
			m_isLoading = true;	// Prevents block of code from firing when setting values
			InitializeComponent();
			m_settings = AppSettings.Create();
			// The matching unsubscribe in Dispose keeps the shared settings object from holding on
			// to a disposed control.
			m_settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
						
			// Must be assigned before LoadData, which indexes m_ethernet for every field.
			m_ethernet = ethernetData;
			// Runs while m_isLoading is still true, so filling the controls does not trigger
			// writes back to the data object.
			LoadData();
			m_isLoading = false;
		}

				
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate instance still removes the handler, because delegate equality
				// compares the target and the method.
				m_settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);				
				if(components != null)
				{
					components.Dispose();
				}
			}
			//ensure always is called
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.echoList = new System.Windows.Forms.ListBox();
            this.label13 = new System.Windows.Forms.Label();
            this.weighVaultListBox = new System.Windows.Forms.ListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.remoteServerPortTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.remoteServerIPTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.netMaskTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.macAddressTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.localHostNameTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dnsSecondaryTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dnsPrimaryTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dhcpListBox = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.defaultGatewayTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Ethernet";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(504, 440);
            this.Panel2.TabIndex = 1;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.AutoScroll = true;
            this.TabPage1.Controls.Add(this.echoList);
            this.TabPage1.Controls.Add(this.label13);
            this.TabPage1.Controls.Add(this.weighVaultListBox);
            this.TabPage1.Controls.Add(this.label12);
            this.TabPage1.Controls.Add(this.remoteServerPortTextBox);
            this.TabPage1.Controls.Add(this.label11);
            this.TabPage1.Controls.Add(this.remoteServerIPTextBox);
            this.TabPage1.Controls.Add(this.label10);
            this.TabPage1.Controls.Add(this.portTextBox);
            this.TabPage1.Controls.Add(this.label9);
            this.TabPage1.Controls.Add(this.netMaskTextBox);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.macAddressTextBox);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.localHostNameTextBox);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.ipAddressTextBox);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.dnsSecondaryTextBox);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.dnsPrimaryTextBox);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.dhcpListBox);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.defaultGatewayTextBox);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // echoList
            // 
            this.echoList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.echoList.FormattingEnabled = true;
            this.echoList.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.echoList.Location = new System.Drawing.Point(243, 283);
            this.echoList.Name = "echoList";
            this.echoList.Size = new System.Drawing.Size(200, 28);
            this.echoList.TabIndex = 25;
            this.echoList.SelectedIndexChanged += new System.EventHandler(this.echoList_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(243, 268);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Echo";
            // 
            // weighVaultListBox
            // 
            this.weighVaultListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.weighVaultListBox.FormattingEnabled = true;
            this.weighVaultListBox.Items.AddRange(new object[] {
            "Off",
            "Onboard",
            "External"});
            this.weighVaultListBox.Location = new System.Drawing.Point(243, 216);
            this.weighVaultListBox.Name = "weighVaultListBox";
            this.weighVaultListBox.Size = new System.Drawing.Size(200, 41);
            this.weighVaultListBox.TabIndex = 23;
            this.weighVaultListBox.SelectedIndexChanged += new System.EventHandler(this.weighVaultListBox_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(243, 201);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Weigh Vault";
            // 
            // remoteServerPortTextBox
            // 
            this.remoteServerPortTextBox.Location = new System.Drawing.Point(243, 171);
            this.remoteServerPortTextBox.Name = "remoteServerPortTextBox";
            this.remoteServerPortTextBox.Size = new System.Drawing.Size(200, 21);
            this.remoteServerPortTextBox.TabIndex = 21;
            this.remoteServerPortTextBox.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(243, 155);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Remote Server Port";
            // 
            // remoteServerIPTextBox
            // 
            this.remoteServerIPTextBox.Location = new System.Drawing.Point(243, 124);
            this.remoteServerIPTextBox.Name = "remoteServerIPTextBox";
            this.remoteServerIPTextBox.Size = new System.Drawing.Size(200, 21);
            this.remoteServerIPTextBox.TabIndex = 19;
            this.remoteServerIPTextBox.TextChanged += new System.EventHandler(this.remoteServerIPTextBox_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(243, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "Remote Server IP";
            // 
            // portTextBox
            // 
            this.portTextBox.Location = new System.Drawing.Point(18, 171);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(200, 21);
            this.portTextBox.TabIndex = 11;
            this.portTextBox.TextChanged += new System.EventHandler(this.portTextBox_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 156);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Local Port";
            // 
            // netMaskTextBox
            // 
            this.netMaskTextBox.Location = new System.Drawing.Point(18, 127);
            this.netMaskTextBox.Name = "netMaskTextBox";
            this.netMaskTextBox.Size = new System.Drawing.Size(200, 21);
            this.netMaskTextBox.TabIndex = 17;
            this.netMaskTextBox.TextChanged += new System.EventHandler(this.netMaskTextBox_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Net Mask";
            // 
            // macAddressTextBox
            // 
            this.macAddressTextBox.Location = new System.Drawing.Point(243, 31);
            this.macAddressTextBox.Name = "macAddressTextBox";
            this.macAddressTextBox.ReadOnly = true;
            this.macAddressTextBox.Size = new System.Drawing.Size(200, 21);
            this.macAddressTextBox.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(243, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "MAC Address";
            // 
            // localHostNameTextBox
            // 
            this.localHostNameTextBox.Location = new System.Drawing.Point(243, 76);
            this.localHostNameTextBox.Name = "localHostNameTextBox";
            this.localHostNameTextBox.Size = new System.Drawing.Size(200, 21);
            this.localHostNameTextBox.TabIndex = 13;
            this.localHostNameTextBox.TextChanged += new System.EventHandler(this.localHostNameTextBox_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(243, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Local Host Name";
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Location = new System.Drawing.Point(18, 83);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(200, 21);
            this.ipAddressTextBox.TabIndex = 9;
            this.ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "IP Address";
            // 
            // dnsSecondaryTextBox
            // 
            this.dnsSecondaryTextBox.Location = new System.Drawing.Point(18, 259);
            this.dnsSecondaryTextBox.Name = "dnsSecondaryTextBox";
            this.dnsSecondaryTextBox.Size = new System.Drawing.Size(200, 21);
            this.dnsSecondaryTextBox.TabIndex = 7;
            this.dnsSecondaryTextBox.TextChanged += new System.EventHandler(this.dnsSecondaryTextBox_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 244);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "DNS Secondary";
            // 
            // dnsPrimaryTextBox
            // 
            this.dnsPrimaryTextBox.Location = new System.Drawing.Point(18, 215);
            this.dnsPrimaryTextBox.Name = "dnsPrimaryTextBox";
            this.dnsPrimaryTextBox.Size = new System.Drawing.Size(200, 21);
            this.dnsPrimaryTextBox.TabIndex = 5;
            this.dnsPrimaryTextBox.TextChanged += new System.EventHandler(this.dnsPrimaryTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "DNS Primary";
            // 
            // dhcpListBox
            // 
            this.dhcpListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dhcpListBox.FormattingEnabled = true;
            this.dhcpListBox.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.dhcpListBox.Location = new System.Drawing.Point(18, 31);
            this.dhcpListBox.Name = "dhcpListBox";
            this.dhcpListBox.Size = new System.Drawing.Size(200, 28);
            this.dhcpListBox.TabIndex = 3;
            this.dhcpListBox.SelectedIndexChanged += new System.EventHandler(this.dhcpListBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "DHCP";
            // 
            // defaultGatewayTextBox
            // 
            this.defaultGatewayTextBox.Location = new System.Drawing.Point(18, 303);
            this.defaultGatewayTextBox.Name = "defaultGatewayTextBox";
            this.defaultGatewayTextBox.Size = new System.Drawing.Size(200, 21);
            this.defaultGatewayTextBox.TabIndex = 1;
            this.defaultGatewayTextBox.TextChanged += new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 288);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Default Gateway";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // EthernetControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "EthernetControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#region Miscellaneous Methods

		private void LoadData() 
		{

			defaultGatewayTextBox.Text  = m_ethernet["ETH.DEFAULTGATEWAY"].ToString();
			// FindStringExact returns -1 when the stored text matches no item, and SelectedIndex =
			// -1 clears the selection. For example, "Off" selects index 1 of the On/Off list.
			dhcpListBox.SelectedIndex	= dhcpListBox.FindStringExact(m_ethernet["ETH.DHCP"].ToString());
			dnsPrimaryTextBox.Text  = m_ethernet["ETH.DNSPRIMARY"].ToString();
			dnsSecondaryTextBox.Text = m_ethernet["ETH.DNSSECONDARY"].ToString();
			ipAddressTextBox.Text	= m_ethernet["ETH.IPADDRESS"].ToString();
			portTextBox.Text	= m_ethernet["ETH.PORT"].ToString();
			localHostNameTextBox.Text	= m_ethernet["ETH.LOCALHOSTNAME"].ToString();
			// The MAC address box is read-only and has no change handler, so this value is only
			// ever displayed.
			macAddressTextBox.Text	= m_ethernet["ETH.MACADDRESS"].ToString();
			netMaskTextBox.Text	= m_ethernet["ETH.NETMASK"].ToString();
			remoteServerIPTextBox.Text	= m_ethernet["ETH.REMOTESERVERIP"].ToString();
			remoteServerPortTextBox.Text= m_ethernet["ETH.REMOTESERVERPORT"].ToString();
			weighVaultListBox.SelectedIndex	= weighVaultListBox.FindStringExact(m_ethernet["ETH.WEIGHVAULT"].ToString());
			echoList.SelectedIndex = echoList.FindStringExact(m_ethernet["ETH.ECHO"].ToString());
		}

		/// <summary>
		/// Passed to the data object as the download error callback in SendToIndicator, and returns
		/// false for every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Replaces the items of a ListBox or ComboBox with the command's human-readable parameter
		/// values. BeginUpdate and EndUpdate make the control redraw once instead of once per item,
		/// and any other control type throws.
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			ListBox listBox = listControl as ListBox;
			if (listBox != null)
			{
				listBox.BeginUpdate();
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
		/// Raised by AppSettings so the title tile follows the current background choice.
		/// </summary>
		void SettingsChanged(object sender, System.EventArgs e)
		{
			// Update title image
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
		#endregion

		#region IChildView Implementation

		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended so adding and removing controls causes only one layout pass at
			// ResumeLayout.
			this.SuspendLayout();

			if (newView == ChildViewType.FormView)
			{
				// Remove RTF document viewer if it exists
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					// The viewer is disposed rather than kept, so every switch to raw view builds
					// a new one.
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				// Show form
				tabSections.Visible = true;
				
			}
			else // RawDataView
			{
				// Add a new document viewer
				if (m_rtfTextView == null)
				{
					// Hide existing form
					tabSections.Visible = false;
				
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					string strRtfData = m_ethernet.GetTextViewData();
					// The data is assigned to Text, so it is shown as plain characters and not
					// parsed as rich text.
					m_rtfTextView.Text = strRtfData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			
			this.ResumeLayout(true);
		}

		#endregion
		#region IReloadDefaults Implementation

		/// <summary>
		/// Defaults are reset in the data object first, then LoadData copies them into the
		/// controls.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_ethernet).ReloadDefaults();
			LoadData();
		}

		#endregion
		#region IChildPrint Implementation

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_ethernet).GetPrintData(pc);
		}

		#endregion
		#region IChildSync Implementation

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The callback lets the data object report errors for each command during the
			// download.
			DownloadErrorHandlerCallback cb = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_ethernet.SendToIndicator(indicatorComm, cb);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The fields are refreshed whether or not the read succeeded, and the data object's
			// result is returned unchanged.
			bool retVal = m_ethernet.GetFromIndicator(indicatorComm, true);
			LoadData();
			return retVal;
		}
		
		#endregion
		#region IClipboard Implementation and Helpers

		void IClipboard.Cut()
		{
			// Acts only when the focused control is a text box with selected text; otherwise the
			// call does nothing.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase) this.ActiveControl;

				if (textBox.SelectionLength > 0)
				{
					textBox.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase) this.ActiveControl;

				if (textBox.SelectionLength > 0)
				{
					textBox.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			// Pastes only when the focused control is a text box and the clipboard holds text.
			if ((this.ActiveControl is TextBoxBase) && (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)))
			{
				((TextBoxBase) this.ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase) this.ActiveControl;

				if (textBox.CanUndo)
				{
					textBox.Undo();
				}
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase) this.ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase) this.ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Checks only the clipboard contents, not which control has focus.
				return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return (this.ActiveControl is TextBoxBase && ((TextBoxBase) this.ActiveControl).CanUndo);
			}
		}
		#endregion

		#region UI Event Handlers

		/// <summary>
		/// Shared writer for all text boxes. Assigning Value may throw for text the data object
		/// rejects; on success any earlier error icon is cleared, and on failure an "Invalid Value"
		/// icon appears left of the box. Nothing happens while loading, or when the sender is not a
		/// TextBox.
		/// </summary>
		private void HandleStringTextChanged(TextBox box, string command)
		{
			if (!m_isLoading && m_ethernet != null && box != null)
			{
				try
				{
					m_ethernet[command].Value = box.Text;
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}

		private void defaultGatewayTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.DEFAULTGATEWAY");
		}

		private void dhcpListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Writes the selected item's text. Unlike the text boxes, a rejected value here is not
			// caught.
			if (!m_isLoading && m_ethernet != null)
				m_ethernet["ETH.DHCP"].Value = dhcpListBox.Text;
		}

		private void dnsPrimaryTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.DNSPRIMARY");
		}

		private void dnsSecondaryTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.DNSSECONDARY");

		}

		private void ipAddressTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.IPADDRESS");
		}

		private void portTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.PORT");
		}

		private void localHostNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.LOCALHOSTNAME");
		}

		private void netMaskTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.NETMASK");
		}

		private void remoteServerIPTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.REMOTESERVERIP");
		}

		private void remoteServerPortTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "ETH.REMOTESERVERPORT");
		}

		private void weighVaultListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading && m_ethernet != null)
				m_ethernet["ETH.WEIGHVAULT"].Value = weighVaultListBox.Text;
		}

		private void echoList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading && m_ethernet != null)
				m_ethernet["ETH.ECHO"].Value = echoList.Text;
		}

		#endregion 



	}
}
