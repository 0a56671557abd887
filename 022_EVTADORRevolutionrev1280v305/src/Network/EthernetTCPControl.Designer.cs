namespace EVTADOR.Revolution.rev1280.v305.Network
{
	partial class EthernetTCPControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTCPControl));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.tpWired = new System.Windows.Forms.TabPage();
			this.label48 = new System.Windows.Forms.Label();
			this.wiredEnableList = new System.Windows.Forms.ListBox();
			this.wiredMacAddressTextBox = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.wiredDefaultGatewayTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.wiredSecondaryDnsTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.wiredPrimaryDnsTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.wiredNetmaskTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.wiredDHCPList = new System.Windows.Forms.ListBox();
			this.wiredIPAddressTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tpWireless = new System.Windows.Forms.TabPage();
			this.showWiFiPassword = new System.Windows.Forms.CheckBox();
			this.label49 = new System.Windows.Forms.Label();
			this.wifiEnableList = new System.Windows.Forms.ListBox();
			this.encryptionTypeComboBox = new System.Windows.Forms.ComboBox();
			this.securityTypeComboBox = new System.Windows.Forms.ComboBox();
			this.networkTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label40 = new System.Windows.Forms.Label();
			this.securityKeyTextBox = new System.Windows.Forms.TextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.ssidTextBox = new System.Windows.Forms.TextBox();
			this.label45 = new System.Windows.Forms.Label();
			this.wifiMacAddressTextBox = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.wifiDefaultGatewayTextBox = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.wifiSecondaryDnsTextBox = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.wifiPrimaryDnsTextBox = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.wifiNetmaskTextBox = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.wifiDHCPList = new System.Windows.Forms.ListBox();
			this.wifiIPAddressTextBox = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.tpTCPServer = new System.Windows.Forms.TabPage();
			this.tcpServerAlias = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.tcpServerEchoComboBox = new System.Windows.Forms.ComboBox();
			this.tcpServerResponseComboBox = new System.Windows.Forms.ComboBox();
			this.tcpServerInputTypeComboBox = new System.Windows.Forms.ComboBox();
			this.tcpServerTerminComboBox = new System.Windows.Forms.ComboBox();
			this.tcpServerPortTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tpUDPServer = new System.Windows.Forms.TabPage();
			this.udpServerAlias = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.udpServerTerminComboBox = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.udpServerPortTextBox = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.tpTCPClient1 = new System.Windows.Forms.TabPage();
			this.cyledexTCPC1ConfigurationButton = new System.Windows.Forms.Button();
			this.tcpClient1Alias = new System.Windows.Forms.TextBox();
			this.label46 = new System.Windows.Forms.Label();
			this.cbClient1Echo = new System.Windows.Forms.ComboBox();
			this.cbClient1Response = new System.Windows.Forms.ComboBox();
			this.cbClient1InputType = new System.Windows.Forms.ComboBox();
			this.cbClient1Termin = new System.Windows.Forms.ComboBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtClient1Timeout = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.txtClient1EndOfLineDelay = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtClient1RemoteServerPort = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtClient1RemoteServerIP = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tpTCPClient2 = new System.Windows.Forms.TabPage();
			this.cyledexTCPC2ConfigurationButton = new System.Windows.Forms.Button();
			this.tcpClient2Alias = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.cbClient2Echo = new System.Windows.Forms.ComboBox();
			this.cbClient2Response = new System.Windows.Forms.ComboBox();
			this.cbClient2InputType = new System.Windows.Forms.ComboBox();
			this.cbClient2Termin = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtClient2Timeout = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.txtClient2EndOfLineDelay = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.txtClient2RemoteServerPort = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtClient2RemoteServerIP = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.tpWired.SuspendLayout();
			this.tpWireless.SuspendLayout();
			this.tpTCPServer.SuspendLayout();
			this.tpUDPServer.SuspendLayout();
			this.tpTCPClient1.SuspendLayout();
			this.tpTCPClient2.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Red;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			this.imageList2.Images.SetKeyName(2, "");
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.Controls.Add(this.tabSections);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 32);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(576, 468);
			this.panel2.TabIndex = 4;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.tpWired);
			this.tabSections.Controls.Add(this.tpWireless);
			this.tabSections.Controls.Add(this.tpTCPServer);
			this.tabSections.Controls.Add(this.tpUDPServer);
			this.tabSections.Controls.Add(this.tpTCPClient1);
			this.tabSections.Controls.Add(this.tpTCPClient2);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(538, 420);
			this.tabSections.TabIndex = 0;
			// 
			// tpWired
			// 
			this.tpWired.AutoScroll = true;
			this.tpWired.Controls.Add(this.label48);
			this.tpWired.Controls.Add(this.wiredEnableList);
			this.tpWired.Controls.Add(this.wiredMacAddressTextBox);
			this.tpWired.Controls.Add(this.label10);
			this.tpWired.Controls.Add(this.wiredDefaultGatewayTextBox);
			this.tpWired.Controls.Add(this.label6);
			this.tpWired.Controls.Add(this.wiredSecondaryDnsTextBox);
			this.tpWired.Controls.Add(this.label5);
			this.tpWired.Controls.Add(this.wiredPrimaryDnsTextBox);
			this.tpWired.Controls.Add(this.label4);
			this.tpWired.Controls.Add(this.wiredNetmaskTextBox);
			this.tpWired.Controls.Add(this.label2);
			this.tpWired.Controls.Add(this.label1);
			this.tpWired.Controls.Add(this.wiredDHCPList);
			this.tpWired.Controls.Add(this.wiredIPAddressTextBox);
			this.tpWired.Controls.Add(this.label3);
			this.tpWired.Location = new System.Drawing.Point(4, 22);
			this.tpWired.Name = "tpWired";
			this.tpWired.Size = new System.Drawing.Size(530, 394);
			this.tpWired.TabIndex = 7;
			this.tpWired.Text = "Wired Adapter";
			this.tpWired.UseVisualStyleBackColor = true;
			// 
			// label48
			// 
			this.label48.BackColor = System.Drawing.Color.Transparent;
			this.label48.Location = new System.Drawing.Point(35, 20);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(176, 16);
			this.label48.TabIndex = 0;
			this.label48.Text = "Enable";
			// 
			// wiredEnableList
			// 
			this.wiredEnableList.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.wiredEnableList.Location = new System.Drawing.Point(38, 39);
			this.wiredEnableList.Name = "wiredEnableList";
			this.wiredEnableList.Size = new System.Drawing.Size(176, 43);
			this.wiredEnableList.TabIndex = 1;
			this.wiredEnableList.SelectedIndexChanged += new System.EventHandler(this.wiredEnableList_SelectedIndexChanged);
			// 
			// wiredMacAddressTextBox
			// 
			this.wiredMacAddressTextBox.Location = new System.Drawing.Point(256, 39);
			this.wiredMacAddressTextBox.Name = "wiredMacAddressTextBox";
			this.wiredMacAddressTextBox.ReadOnly = true;
			this.wiredMacAddressTextBox.Size = new System.Drawing.Size(176, 20);
			this.wiredMacAddressTextBox.TabIndex = 15;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(253, 20);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(176, 16);
			this.label10.TabIndex = 14;
			this.label10.Text = "MAC Address";
			// 
			// wiredDefaultGatewayTextBox
			// 
			this.wiredDefaultGatewayTextBox.Location = new System.Drawing.Point(38, 258);
			this.wiredDefaultGatewayTextBox.Name = "wiredDefaultGatewayTextBox";
			this.wiredDefaultGatewayTextBox.Size = new System.Drawing.Size(176, 20);
			this.wiredDefaultGatewayTextBox.TabIndex = 9;
			this.wiredDefaultGatewayTextBox.TextChanged += new System.EventHandler(this.wiredDefaultGatewayTextBox_TextChanged);
			this.wiredDefaultGatewayTextBox.Leave += new System.EventHandler(this.wiredDefaultGatewayTextBox_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(35, 239);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 8;
			this.label6.Text = "Default Gateway";
			// 
			// wiredSecondaryDnsTextBox
			// 
			this.wiredSecondaryDnsTextBox.Location = new System.Drawing.Point(38, 342);
			this.wiredSecondaryDnsTextBox.Name = "wiredSecondaryDnsTextBox";
			this.wiredSecondaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
			this.wiredSecondaryDnsTextBox.TabIndex = 13;
			this.wiredSecondaryDnsTextBox.TextChanged += new System.EventHandler(this.wiredSecondaryDnsTextBox_TextChanged);
			this.wiredSecondaryDnsTextBox.Leave += new System.EventHandler(this.wiredSecondaryDnsTextBox_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(35, 323);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Secondary DNS";
			// 
			// wiredPrimaryDnsTextBox
			// 
			this.wiredPrimaryDnsTextBox.Location = new System.Drawing.Point(38, 300);
			this.wiredPrimaryDnsTextBox.Name = "wiredPrimaryDnsTextBox";
			this.wiredPrimaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
			this.wiredPrimaryDnsTextBox.TabIndex = 11;
			this.wiredPrimaryDnsTextBox.TextChanged += new System.EventHandler(this.wiredPrimaryDnsTextBox_TextChanged);
			this.wiredPrimaryDnsTextBox.Leave += new System.EventHandler(this.wiredPrimaryDnsTextBox_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(35, 281);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "Primary DNS";
			// 
			// wiredNetmaskTextBox
			// 
			this.wiredNetmaskTextBox.Location = new System.Drawing.Point(38, 211);
			this.wiredNetmaskTextBox.Name = "wiredNetmaskTextBox";
			this.wiredNetmaskTextBox.Size = new System.Drawing.Size(176, 20);
			this.wiredNetmaskTextBox.TabIndex = 7;
			this.wiredNetmaskTextBox.TextChanged += new System.EventHandler(this.wiredNetmaskTextBox_TextChanged);
			this.wiredNetmaskTextBox.Leave += new System.EventHandler(this.wiredNetmaskTextBox_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(35, 192);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Netmask";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(35, 85);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "DHCP";
			// 
			// wiredDHCPList
			// 
			this.wiredDHCPList.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.wiredDHCPList.Location = new System.Drawing.Point(38, 104);
			this.wiredDHCPList.Name = "wiredDHCPList";
			this.wiredDHCPList.Size = new System.Drawing.Size(176, 43);
			this.wiredDHCPList.TabIndex = 3;
			this.wiredDHCPList.SelectedIndexChanged += new System.EventHandler(this.wiredDHCPList_SelectedIndexChanged);
			// 
			// wiredIPAddressTextBox
			// 
			this.wiredIPAddressTextBox.Location = new System.Drawing.Point(38, 169);
			this.wiredIPAddressTextBox.Name = "wiredIPAddressTextBox";
			this.wiredIPAddressTextBox.Size = new System.Drawing.Size(176, 20);
			this.wiredIPAddressTextBox.TabIndex = 5;
			this.wiredIPAddressTextBox.TextChanged += new System.EventHandler(this.wiredIPAddressTextBox_TextChanged);
			this.wiredIPAddressTextBox.Leave += new System.EventHandler(this.wiredIPAddressTextBox_Leave);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(35, 150);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(179, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "IP Address";
			// 
			// tpWireless
			// 
			this.tpWireless.AutoScroll = true;
			this.tpWireless.Controls.Add(this.showWiFiPassword);
			this.tpWireless.Controls.Add(this.label49);
			this.tpWireless.Controls.Add(this.wifiEnableList);
			this.tpWireless.Controls.Add(this.encryptionTypeComboBox);
			this.tpWireless.Controls.Add(this.securityTypeComboBox);
			this.tpWireless.Controls.Add(this.networkTypeComboBox);
			this.tpWireless.Controls.Add(this.label40);
			this.tpWireless.Controls.Add(this.securityKeyTextBox);
			this.tpWireless.Controls.Add(this.label41);
			this.tpWireless.Controls.Add(this.label42);
			this.tpWireless.Controls.Add(this.label43);
			this.tpWireless.Controls.Add(this.ssidTextBox);
			this.tpWireless.Controls.Add(this.label45);
			this.tpWireless.Controls.Add(this.wifiMacAddressTextBox);
			this.tpWireless.Controls.Add(this.label32);
			this.tpWireless.Controls.Add(this.wifiDefaultGatewayTextBox);
			this.tpWireless.Controls.Add(this.label33);
			this.tpWireless.Controls.Add(this.wifiSecondaryDnsTextBox);
			this.tpWireless.Controls.Add(this.label34);
			this.tpWireless.Controls.Add(this.wifiPrimaryDnsTextBox);
			this.tpWireless.Controls.Add(this.label35);
			this.tpWireless.Controls.Add(this.wifiNetmaskTextBox);
			this.tpWireless.Controls.Add(this.label36);
			this.tpWireless.Controls.Add(this.label37);
			this.tpWireless.Controls.Add(this.wifiDHCPList);
			this.tpWireless.Controls.Add(this.wifiIPAddressTextBox);
			this.tpWireless.Controls.Add(this.label38);
			this.tpWireless.Location = new System.Drawing.Point(4, 22);
			this.tpWireless.Name = "tpWireless";
			this.tpWireless.Padding = new System.Windows.Forms.Padding(3);
			this.tpWireless.Size = new System.Drawing.Size(530, 394);
			this.tpWireless.TabIndex = 11;
			this.tpWireless.Text = "Wi-Fi® Adapter";
			this.tpWireless.UseVisualStyleBackColor = true;
			// 
			// showWiFiPassword
			// 
			this.showWiFiPassword.AutoSize = true;
			this.showWiFiPassword.Location = new System.Drawing.Point(154, 305);
			this.showWiFiPassword.Name = "showWiFiPassword";
			this.showWiFiPassword.Size = new System.Drawing.Size(53, 17);
			this.showWiFiPassword.TabIndex = 26;
			this.showWiFiPassword.Text = "Show";
			this.showWiFiPassword.UseVisualStyleBackColor = true;
			this.showWiFiPassword.CheckedChanged += new System.EventHandler(this.showWiFiPassword_CheckedChanged);
			// 
			// label49
			// 
			this.label49.BackColor = System.Drawing.Color.Transparent;
			this.label49.Location = new System.Drawing.Point(28, 22);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(176, 16);
			this.label49.TabIndex = 0;
			this.label49.Text = "Enable";
			// 
			// wifiEnableList
			// 
			this.wifiEnableList.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.wifiEnableList.Location = new System.Drawing.Point(31, 41);
			this.wifiEnableList.Name = "wifiEnableList";
			this.wifiEnableList.Size = new System.Drawing.Size(176, 43);
			this.wifiEnableList.TabIndex = 1;
			this.wifiEnableList.SelectedIndexChanged += new System.EventHandler(this.wifiEnableList_SelectedIndexChanged);
			// 
			// encryptionTypeComboBox
			// 
			this.encryptionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.encryptionTypeComboBox.FormattingEnabled = true;
			this.encryptionTypeComboBox.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.encryptionTypeComboBox.Location = new System.Drawing.Point(31, 233);
			this.encryptionTypeComboBox.Name = "encryptionTypeComboBox";
			this.encryptionTypeComboBox.Size = new System.Drawing.Size(173, 21);
			this.encryptionTypeComboBox.TabIndex = 9;
			this.encryptionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.encryptionTypeComboBox_SelectedIndexChanged);
			// 
			// securityTypeComboBox
			// 
			this.securityTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.securityTypeComboBox.FormattingEnabled = true;
			this.securityTypeComboBox.Items.AddRange(new object[] {
			"No Authentication",
			"Shared Key",
			"WPA-Personal",
			"WPA2-Personal"});
			this.securityTypeComboBox.Location = new System.Drawing.Point(31, 191);
			this.securityTypeComboBox.Name = "securityTypeComboBox";
			this.securityTypeComboBox.Size = new System.Drawing.Size(173, 21);
			this.securityTypeComboBox.TabIndex = 7;
			this.securityTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.securityTypeComboBox_SelectedIndexChanged);
			// 
			// networkTypeComboBox
			// 
			this.networkTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.networkTypeComboBox.FormattingEnabled = true;
			this.networkTypeComboBox.Location = new System.Drawing.Point(31, 146);
			this.networkTypeComboBox.Name = "networkTypeComboBox";
			this.networkTypeComboBox.Size = new System.Drawing.Size(173, 21);
			this.networkTypeComboBox.TabIndex = 5;
			this.networkTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.networkTypeComboBox_SelectedIndexChanged);
			// 
			// label40
			// 
			this.label40.BackColor = System.Drawing.Color.Transparent;
			this.label40.Location = new System.Drawing.Point(28, 176);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(176, 16);
			this.label40.TabIndex = 6;
			this.label40.Text = "Security Type";
			// 
			// securityKeyTextBox
			// 
			this.securityKeyTextBox.Location = new System.Drawing.Point(31, 279);
			this.securityKeyTextBox.Name = "securityKeyTextBox";
			this.securityKeyTextBox.Size = new System.Drawing.Size(176, 20);
			this.securityKeyTextBox.TabIndex = 11;
			this.securityKeyTextBox.UseSystemPasswordChar = true;
			this.securityKeyTextBox.TextChanged += new System.EventHandler(this.securityKeyTextBox_TextChanged);
			this.securityKeyTextBox.Leave += new System.EventHandler(this.securityKeyTextBox_Leave);
			// 
			// label41
			// 
			this.label41.BackColor = System.Drawing.Color.Transparent;
			this.label41.Location = new System.Drawing.Point(28, 260);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(176, 16);
			this.label41.TabIndex = 10;
			this.label41.Text = "Security Key";
			// 
			// label42
			// 
			this.label42.BackColor = System.Drawing.Color.Transparent;
			this.label42.Location = new System.Drawing.Point(28, 218);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(176, 16);
			this.label42.TabIndex = 8;
			this.label42.Text = "Encryption Type";
			// 
			// label43
			// 
			this.label43.BackColor = System.Drawing.Color.Transparent;
			this.label43.Location = new System.Drawing.Point(28, 129);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(176, 16);
			this.label43.TabIndex = 4;
			this.label43.Text = "Network Type";
			// 
			// ssidTextBox
			// 
			this.ssidTextBox.Location = new System.Drawing.Point(31, 106);
			this.ssidTextBox.Name = "ssidTextBox";
			this.ssidTextBox.Size = new System.Drawing.Size(176, 20);
			this.ssidTextBox.TabIndex = 3;
			this.ssidTextBox.TextChanged += new System.EventHandler(this.ssidTextBox_TextChanged);
			this.ssidTextBox.Leave += new System.EventHandler(this.ssidTextBox_Leave);
			// 
			// label45
			// 
			this.label45.BackColor = System.Drawing.Color.Transparent;
			this.label45.Location = new System.Drawing.Point(28, 87);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(179, 16);
			this.label45.TabIndex = 2;
			this.label45.Text = "Service Set ID (SSID)";
			// 
			// wifiMacAddressTextBox
			// 
			this.wifiMacAddressTextBox.Location = new System.Drawing.Point(31, 349);
			this.wifiMacAddressTextBox.Name = "wifiMacAddressTextBox";
			this.wifiMacAddressTextBox.ReadOnly = true;
			this.wifiMacAddressTextBox.Size = new System.Drawing.Size(176, 20);
			this.wifiMacAddressTextBox.TabIndex = 13;
			// 
			// label32
			// 
			this.label32.BackColor = System.Drawing.Color.Transparent;
			this.label32.Location = new System.Drawing.Point(28, 330);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(176, 16);
			this.label32.TabIndex = 12;
			this.label32.Text = "MAC Address";
			// 
			// wifiDefaultGatewayTextBox
			// 
			this.wifiDefaultGatewayTextBox.Location = new System.Drawing.Point(261, 197);
			this.wifiDefaultGatewayTextBox.Name = "wifiDefaultGatewayTextBox";
			this.wifiDefaultGatewayTextBox.Size = new System.Drawing.Size(176, 20);
			this.wifiDefaultGatewayTextBox.TabIndex = 21;
			this.wifiDefaultGatewayTextBox.TextChanged += new System.EventHandler(this.wifiDefaultGatewayTextBox_TextChanged);
			this.wifiDefaultGatewayTextBox.Leave += new System.EventHandler(this.wifiDefaultGatewayTextBox_Leave);
			// 
			// label33
			// 
			this.label33.BackColor = System.Drawing.Color.Transparent;
			this.label33.Location = new System.Drawing.Point(258, 178);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(176, 16);
			this.label33.TabIndex = 20;
			this.label33.Text = "Default Gateway";
			// 
			// wifiSecondaryDnsTextBox
			// 
			this.wifiSecondaryDnsTextBox.Location = new System.Drawing.Point(261, 281);
			this.wifiSecondaryDnsTextBox.Name = "wifiSecondaryDnsTextBox";
			this.wifiSecondaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
			this.wifiSecondaryDnsTextBox.TabIndex = 25;
			this.wifiSecondaryDnsTextBox.TextChanged += new System.EventHandler(this.wifiSecondaryDnsTextBox_TextChanged);
			this.wifiSecondaryDnsTextBox.Leave += new System.EventHandler(this.wifiSecondaryDnsTextBox_Leave);
			// 
			// label34
			// 
			this.label34.BackColor = System.Drawing.Color.Transparent;
			this.label34.Location = new System.Drawing.Point(258, 262);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(176, 16);
			this.label34.TabIndex = 24;
			this.label34.Text = "Secondary DNS";
			// 
			// wifiPrimaryDnsTextBox
			// 
			this.wifiPrimaryDnsTextBox.Location = new System.Drawing.Point(261, 239);
			this.wifiPrimaryDnsTextBox.Name = "wifiPrimaryDnsTextBox";
			this.wifiPrimaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
			this.wifiPrimaryDnsTextBox.TabIndex = 23;
			this.wifiPrimaryDnsTextBox.TextChanged += new System.EventHandler(this.wifiPrimaryDnsTextBox_TextChanged);
			this.wifiPrimaryDnsTextBox.Leave += new System.EventHandler(this.wifiPrimaryDnsTextBox_Leave);
			// 
			// label35
			// 
			this.label35.BackColor = System.Drawing.Color.Transparent;
			this.label35.Location = new System.Drawing.Point(258, 220);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(176, 16);
			this.label35.TabIndex = 22;
			this.label35.Text = "Primary DNS";
			// 
			// wifiNetmaskTextBox
			// 
			this.wifiNetmaskTextBox.Location = new System.Drawing.Point(261, 150);
			this.wifiNetmaskTextBox.Name = "wifiNetmaskTextBox";
			this.wifiNetmaskTextBox.Size = new System.Drawing.Size(176, 20);
			this.wifiNetmaskTextBox.TabIndex = 19;
			this.wifiNetmaskTextBox.TextChanged += new System.EventHandler(this.wifiNetmaskTextBox_TextChanged);
			this.wifiNetmaskTextBox.Leave += new System.EventHandler(this.wifiNetmaskTextBox_Leave);
			// 
			// label36
			// 
			this.label36.BackColor = System.Drawing.Color.Transparent;
			this.label36.Location = new System.Drawing.Point(258, 131);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(176, 16);
			this.label36.TabIndex = 18;
			this.label36.Text = "Netmask";
			// 
			// label37
			// 
			this.label37.BackColor = System.Drawing.Color.Transparent;
			this.label37.Location = new System.Drawing.Point(258, 22);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(176, 16);
			this.label37.TabIndex = 14;
			this.label37.Text = "DHCP";
			// 
			// wifiDHCPList
			// 
			this.wifiDHCPList.Location = new System.Drawing.Point(261, 41);
			this.wifiDHCPList.Name = "wifiDHCPList";
			this.wifiDHCPList.Size = new System.Drawing.Size(176, 43);
			this.wifiDHCPList.TabIndex = 15;
			this.wifiDHCPList.SelectedIndexChanged += new System.EventHandler(this.wifiDHCPList_SelectedIndexChanged);
			// 
			// wifiIPAddressTextBox
			// 
			this.wifiIPAddressTextBox.Location = new System.Drawing.Point(261, 108);
			this.wifiIPAddressTextBox.Name = "wifiIPAddressTextBox";
			this.wifiIPAddressTextBox.Size = new System.Drawing.Size(176, 20);
			this.wifiIPAddressTextBox.TabIndex = 17;
			this.wifiIPAddressTextBox.TextChanged += new System.EventHandler(this.wifiIPAddressTextBox_TextChanged);
			this.wifiIPAddressTextBox.Leave += new System.EventHandler(this.wifiIPAddressTextBox_Leave);
			// 
			// label38
			// 
			this.label38.BackColor = System.Drawing.Color.Transparent;
			this.label38.Location = new System.Drawing.Point(258, 89);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(179, 16);
			this.label38.TabIndex = 16;
			this.label38.Text = "IP Address";
			// 
			// tpTCPServer
			// 
			this.tpTCPServer.AutoScroll = true;
			this.tpTCPServer.Controls.Add(this.tcpServerAlias);
			this.tpTCPServer.Controls.Add(this.label39);
			this.tpTCPServer.Controls.Add(this.tcpServerEchoComboBox);
			this.tpTCPServer.Controls.Add(this.tcpServerResponseComboBox);
			this.tpTCPServer.Controls.Add(this.tcpServerInputTypeComboBox);
			this.tpTCPServer.Controls.Add(this.tcpServerTerminComboBox);
			this.tpTCPServer.Controls.Add(this.tcpServerPortTextBox);
			this.tpTCPServer.Controls.Add(this.label7);
			this.tpTCPServer.Controls.Add(this.label11);
			this.tpTCPServer.Controls.Add(this.label16);
			this.tpTCPServer.Controls.Add(this.label14);
			this.tpTCPServer.Controls.Add(this.label12);
			this.tpTCPServer.Location = new System.Drawing.Point(4, 22);
			this.tpTCPServer.Name = "tpTCPServer";
			this.tpTCPServer.Padding = new System.Windows.Forms.Padding(3);
			this.tpTCPServer.Size = new System.Drawing.Size(530, 394);
			this.tpTCPServer.TabIndex = 5;
			this.tpTCPServer.Text = "TCP Command Server";
			this.tpTCPServer.UseVisualStyleBackColor = true;
			// 
			// tcpServerAlias
			// 
			this.tcpServerAlias.Location = new System.Drawing.Point(47, 86);
			this.tcpServerAlias.Name = "tcpServerAlias";
			this.tcpServerAlias.Size = new System.Drawing.Size(176, 20);
			this.tcpServerAlias.TabIndex = 1;
			this.tcpServerAlias.TextChanged += new System.EventHandler(this.tcpServerAlias_TextChanged);
			this.tcpServerAlias.Leave += new System.EventHandler(this.tcpServerAlias_Leave);
			// 
			// label39
			// 
			this.label39.BackColor = System.Drawing.Color.Transparent;
			this.label39.Location = new System.Drawing.Point(44, 67);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(176, 16);
			this.label39.TabIndex = 11;
			this.label39.Text = "Alias";
			// 
			// tcpServerEchoComboBox
			// 
			this.tcpServerEchoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcpServerEchoComboBox.FormattingEnabled = true;
			this.tcpServerEchoComboBox.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.tcpServerEchoComboBox.Location = new System.Drawing.Point(47, 132);
			this.tcpServerEchoComboBox.Name = "tcpServerEchoComboBox";
			this.tcpServerEchoComboBox.Size = new System.Drawing.Size(173, 21);
			this.tcpServerEchoComboBox.TabIndex = 2;
			this.tcpServerEchoComboBox.SelectedIndexChanged += new System.EventHandler(this.cbTCPServerEcho_SelectedIndexChanged);
			// 
			// tcpServerResponseComboBox
			// 
			this.tcpServerResponseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcpServerResponseComboBox.FormattingEnabled = true;
			this.tcpServerResponseComboBox.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.tcpServerResponseComboBox.Location = new System.Drawing.Point(47, 175);
			this.tcpServerResponseComboBox.Name = "tcpServerResponseComboBox";
			this.tcpServerResponseComboBox.Size = new System.Drawing.Size(173, 21);
			this.tcpServerResponseComboBox.TabIndex = 3;
			this.tcpServerResponseComboBox.SelectedIndexChanged += new System.EventHandler(this.cbTCPServerResponse_SelectedIndexChanged);
			// 
			// tcpServerInputTypeComboBox
			// 
			this.tcpServerInputTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcpServerInputTypeComboBox.FormattingEnabled = true;
			this.tcpServerInputTypeComboBox.Items.AddRange(new object[] {
			"Command"});
			this.tcpServerInputTypeComboBox.Location = new System.Drawing.Point(47, 261);
			this.tcpServerInputTypeComboBox.Name = "tcpServerInputTypeComboBox";
			this.tcpServerInputTypeComboBox.Size = new System.Drawing.Size(173, 21);
			this.tcpServerInputTypeComboBox.TabIndex = 5;
			this.tcpServerInputTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.cbTCPServerInput_SelectedIndexChanged);
			// 
			// tcpServerTerminComboBox
			// 
			this.tcpServerTerminComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcpServerTerminComboBox.FormattingEnabled = true;
			this.tcpServerTerminComboBox.Items.AddRange(new object[] {
			"CR/LF",
			"CR",
			"ETX",
			"EOT",
			"FF"});
			this.tcpServerTerminComboBox.Location = new System.Drawing.Point(47, 218);
			this.tcpServerTerminComboBox.Name = "tcpServerTerminComboBox";
			this.tcpServerTerminComboBox.Size = new System.Drawing.Size(173, 21);
			this.tcpServerTerminComboBox.TabIndex = 4;
			this.tcpServerTerminComboBox.SelectedIndexChanged += new System.EventHandler(this.cbTCPServerTermin_SelectedIndexChanged);
			// 
			// tcpServerPortTextBox
			// 
			this.tcpServerPortTextBox.Location = new System.Drawing.Point(47, 40);
			this.tcpServerPortTextBox.Name = "tcpServerPortTextBox";
			this.tcpServerPortTextBox.Size = new System.Drawing.Size(176, 20);
			this.tcpServerPortTextBox.TabIndex = 0;
			this.tcpServerPortTextBox.TextChanged += new System.EventHandler(this.tcpServerPortTextBox_TextChanged);
			this.tcpServerPortTextBox.Leave += new System.EventHandler(this.tcpServerPortTextBox_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(44, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(176, 16);
			this.label7.TabIndex = 5;
			this.label7.Text = "Server Port Number";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(44, 115);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(176, 16);
			this.label11.TabIndex = 6;
			this.label11.Text = "Echo";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(44, 242);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(179, 16);
			this.label16.TabIndex = 9;
			this.label16.Text = "Input Type";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(44, 199);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(179, 16);
			this.label14.TabIndex = 8;
			this.label14.Text = "Outgoing Line Termination";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(44, 160);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(179, 16);
			this.label12.TabIndex = 7;
			this.label12.Text = "Response";
			// 
			// tpUDPServer
			// 
			this.tpUDPServer.AutoScroll = true;
			this.tpUDPServer.Controls.Add(this.udpServerAlias);
			this.tpUDPServer.Controls.Add(this.label44);
			this.tpUDPServer.Controls.Add(this.comboBox2);
			this.tpUDPServer.Controls.Add(this.label17);
			this.tpUDPServer.Controls.Add(this.udpServerTerminComboBox);
			this.tpUDPServer.Controls.Add(this.label15);
			this.tpUDPServer.Controls.Add(this.udpServerPortTextBox);
			this.tpUDPServer.Controls.Add(this.label13);
			this.tpUDPServer.Location = new System.Drawing.Point(4, 22);
			this.tpUDPServer.Name = "tpUDPServer";
			this.tpUDPServer.Padding = new System.Windows.Forms.Padding(3);
			this.tpUDPServer.Size = new System.Drawing.Size(530, 394);
			this.tpUDPServer.TabIndex = 8;
			this.tpUDPServer.Text = "Stream Server";
			this.tpUDPServer.UseVisualStyleBackColor = true;
			// 
			// udpServerAlias
			// 
			this.udpServerAlias.Location = new System.Drawing.Point(44, 84);
			this.udpServerAlias.Name = "udpServerAlias";
			this.udpServerAlias.Size = new System.Drawing.Size(176, 20);
			this.udpServerAlias.TabIndex = 1;
			this.udpServerAlias.TextChanged += new System.EventHandler(this.udpServerAlias_TextChanged);
			this.udpServerAlias.Leave += new System.EventHandler(this.udpServerAlias_Leave);
			// 
			// label44
			// 
			this.label44.BackColor = System.Drawing.Color.Transparent;
			this.label44.Location = new System.Drawing.Point(44, 65);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(176, 16);
			this.label44.TabIndex = 7;
			this.label44.Text = "Alias";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Items.AddRange(new object[] {
			"CR/LF",
			"CR",
			"ETX",
			"EOT",
			"FF"});
			this.comboBox2.Location = new System.Drawing.Point(47, 185);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(173, 21);
			this.comboBox2.TabIndex = 3;
			this.comboBox2.Visible = false;
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(44, 166);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(179, 16);
			this.label17.TabIndex = 5;
			this.label17.Text = "Stream Type";
			this.label17.Visible = false;
			// 
			// udpServerTerminComboBox
			// 
			this.udpServerTerminComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.udpServerTerminComboBox.FormattingEnabled = true;
			this.udpServerTerminComboBox.Items.AddRange(new object[] {
			"CR/LF",
			"CR",
			"ETX",
			"EOT",
			"FF"});
			this.udpServerTerminComboBox.Location = new System.Drawing.Point(47, 131);
			this.udpServerTerminComboBox.Name = "udpServerTerminComboBox";
			this.udpServerTerminComboBox.Size = new System.Drawing.Size(173, 21);
			this.udpServerTerminComboBox.TabIndex = 2;
			this.udpServerTerminComboBox.SelectedIndexChanged += new System.EventHandler(this.cbUDPServerTermin_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(44, 112);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(179, 16);
			this.label15.TabIndex = 4;
			this.label15.Text = "Outgoing Line Termination";
			// 
			// udpServerPortTextBox
			// 
			this.udpServerPortTextBox.Location = new System.Drawing.Point(44, 40);
			this.udpServerPortTextBox.Name = "udpServerPortTextBox";
			this.udpServerPortTextBox.Size = new System.Drawing.Size(176, 20);
			this.udpServerPortTextBox.TabIndex = 0;
			this.udpServerPortTextBox.TextChanged += new System.EventHandler(this.udpServerPortTextBox_TextChanged);
			this.udpServerPortTextBox.Leave += new System.EventHandler(this.udpServerPortTextBox_Leave);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(44, 21);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(176, 16);
			this.label13.TabIndex = 3;
			this.label13.Text = "Server Port Number";
			// 
			// tpTCPClient1
			// 
			this.tpTCPClient1.AutoScroll = true;
			this.tpTCPClient1.Controls.Add(this.cyledexTCPC1ConfigurationButton);
			this.tpTCPClient1.Controls.Add(this.tcpClient1Alias);
			this.tpTCPClient1.Controls.Add(this.label46);
			this.tpTCPClient1.Controls.Add(this.cbClient1Echo);
			this.tpTCPClient1.Controls.Add(this.cbClient1Response);
			this.tpTCPClient1.Controls.Add(this.cbClient1InputType);
			this.tpTCPClient1.Controls.Add(this.cbClient1Termin);
			this.tpTCPClient1.Controls.Add(this.label25);
			this.tpTCPClient1.Controls.Add(this.txtClient1Timeout);
			this.tpTCPClient1.Controls.Add(this.label23);
			this.tpTCPClient1.Controls.Add(this.label24);
			this.tpTCPClient1.Controls.Add(this.label21);
			this.tpTCPClient1.Controls.Add(this.label19);
			this.tpTCPClient1.Controls.Add(this.txtClient1EndOfLineDelay);
			this.tpTCPClient1.Controls.Add(this.label18);
			this.tpTCPClient1.Controls.Add(this.txtClient1RemoteServerPort);
			this.tpTCPClient1.Controls.Add(this.label9);
			this.tpTCPClient1.Controls.Add(this.txtClient1RemoteServerIP);
			this.tpTCPClient1.Controls.Add(this.label8);
			this.tpTCPClient1.Location = new System.Drawing.Point(4, 22);
			this.tpTCPClient1.Name = "tpTCPClient1";
			this.tpTCPClient1.Size = new System.Drawing.Size(530, 394);
			this.tpTCPClient1.TabIndex = 6;
			this.tpTCPClient1.Text = "TCP Client 1";
			this.tpTCPClient1.UseVisualStyleBackColor = true;
			// 
			// cyledexTCPC1ConfigurationButton
			// 
			this.cyledexTCPC1ConfigurationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cyledexTCPC1ConfigurationButton.Location = new System.Drawing.Point(365, 312);
			this.cyledexTCPC1ConfigurationButton.Name = "cyledexTCPC1ConfigurationButton";
			this.cyledexTCPC1ConfigurationButton.Size = new System.Drawing.Size(146, 65);
			this.cyledexTCPC1ConfigurationButton.TabIndex = 18;
			this.cyledexTCPC1ConfigurationButton.Text = "cyleDex2 Configuration";
			this.cyledexTCPC1ConfigurationButton.UseVisualStyleBackColor = true;
			this.cyledexTCPC1ConfigurationButton.Click += new System.EventHandler(this.cyledexTCPC1ConfigurationButton_Click);
			// 
			// tcpClient1Alias
			// 
			this.tcpClient1Alias.Location = new System.Drawing.Point(48, 129);
			this.tcpClient1Alias.Name = "tcpClient1Alias";
			this.tcpClient1Alias.Size = new System.Drawing.Size(176, 20);
			this.tcpClient1Alias.TabIndex = 2;
			this.tcpClient1Alias.TextChanged += new System.EventHandler(this.tcpClient1Alias_TextChanged);
			this.tcpClient1Alias.Leave += new System.EventHandler(this.tcpClient1Alias_Leave);
			// 
			// label46
			// 
			this.label46.BackColor = System.Drawing.Color.Transparent;
			this.label46.Location = new System.Drawing.Point(45, 110);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(179, 16);
			this.label46.TabIndex = 17;
			this.label46.Text = "Alias";
			// 
			// cbClient1Echo
			// 
			this.cbClient1Echo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient1Echo.FormattingEnabled = true;
			this.cbClient1Echo.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.cbClient1Echo.Location = new System.Drawing.Point(268, 86);
			this.cbClient1Echo.Name = "cbClient1Echo";
			this.cbClient1Echo.Size = new System.Drawing.Size(173, 21);
			this.cbClient1Echo.TabIndex = 6;
			this.cbClient1Echo.SelectedIndexChanged += new System.EventHandler(this.cbClient1Echo_SelectedIndexChanged);
			// 
			// cbClient1Response
			// 
			this.cbClient1Response.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient1Response.FormattingEnabled = true;
			this.cbClient1Response.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.cbClient1Response.Location = new System.Drawing.Point(268, 129);
			this.cbClient1Response.Name = "cbClient1Response";
			this.cbClient1Response.Size = new System.Drawing.Size(173, 21);
			this.cbClient1Response.TabIndex = 7;
			this.cbClient1Response.SelectedIndexChanged += new System.EventHandler(this.cbClient1Response_SelectedIndexChanged);
			// 
			// cbClient1InputType
			// 
			this.cbClient1InputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient1InputType.FormattingEnabled = true;
			this.cbClient1InputType.Items.AddRange(new object[] {
			"Command",
			"Legal Stream",
			"Industrial Stream"});
			this.cbClient1InputType.Location = new System.Drawing.Point(268, 172);
			this.cbClient1InputType.Name = "cbClient1InputType";
			this.cbClient1InputType.Size = new System.Drawing.Size(173, 21);
			this.cbClient1InputType.TabIndex = 8;
			this.cbClient1InputType.SelectedIndexChanged += new System.EventHandler(this.cbClient1InputType_SelectedIndexChanged);
			// 
			// cbClient1Termin
			// 
			this.cbClient1Termin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient1Termin.FormattingEnabled = true;
			this.cbClient1Termin.Items.AddRange(new object[] {
			"CR/LF",
			"CR",
			"ETX",
			"EOT",
			"FF"});
			this.cbClient1Termin.Location = new System.Drawing.Point(268, 43);
			this.cbClient1Termin.Name = "cbClient1Termin";
			this.cbClient1Termin.Size = new System.Drawing.Size(173, 21);
			this.cbClient1Termin.TabIndex = 5;
			this.cbClient1Termin.SelectedIndexChanged += new System.EventHandler(this.cbClient1Termin_SelectedIndexChanged);
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.Location = new System.Drawing.Point(265, 156);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(179, 16);
			this.label25.TabIndex = 15;
			this.label25.Text = "Input Type";
			// 
			// txtClient1Timeout
			// 
			this.txtClient1Timeout.Location = new System.Drawing.Point(48, 215);
			this.txtClient1Timeout.Name = "txtClient1Timeout";
			this.txtClient1Timeout.Size = new System.Drawing.Size(176, 20);
			this.txtClient1Timeout.TabIndex = 4;
			this.txtClient1Timeout.TextChanged += new System.EventHandler(this.txtClient1Timeout_TextChanged);
			this.txtClient1Timeout.Leave += new System.EventHandler(this.txtClient1Timeout_Leave);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Location = new System.Drawing.Point(45, 198);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(179, 16);
			this.label23.TabIndex = 14;
			this.label23.Text = "Disconnect Time";
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.Transparent;
			this.label24.Location = new System.Drawing.Point(265, 24);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(179, 16);
			this.label24.TabIndex = 13;
			this.label24.Text = "Line Termination";
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.Location = new System.Drawing.Point(265, 112);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(179, 16);
			this.label21.TabIndex = 11;
			this.label21.Text = "Response";
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(265, 70);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(176, 16);
			this.label19.TabIndex = 10;
			this.label19.Text = "Echo";
			// 
			// txtClient1EndOfLineDelay
			// 
			this.txtClient1EndOfLineDelay.Location = new System.Drawing.Point(48, 172);
			this.txtClient1EndOfLineDelay.Name = "txtClient1EndOfLineDelay";
			this.txtClient1EndOfLineDelay.Size = new System.Drawing.Size(176, 20);
			this.txtClient1EndOfLineDelay.TabIndex = 3;
			this.txtClient1EndOfLineDelay.TextChanged += new System.EventHandler(this.txtClient1EndOfLineDelay_TextChanged);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(45, 153);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(179, 16);
			this.label18.TabIndex = 12;
			this.label18.Text = "End Of Line Delay";
			// 
			// txtClient1RemoteServerPort
			// 
			this.txtClient1RemoteServerPort.Location = new System.Drawing.Point(48, 86);
			this.txtClient1RemoteServerPort.Name = "txtClient1RemoteServerPort";
			this.txtClient1RemoteServerPort.Size = new System.Drawing.Size(176, 20);
			this.txtClient1RemoteServerPort.TabIndex = 1;
			this.txtClient1RemoteServerPort.TextChanged += new System.EventHandler(this.client1RemoteServerPort_TextChanged);
			this.txtClient1RemoteServerPort.Leave += new System.EventHandler(this.client1RemoteServerPort_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(45, 69);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 9;
			this.label9.Text = "Remote Server Port";
			// 
			// txtClient1RemoteServerIP
			// 
			this.txtClient1RemoteServerIP.Location = new System.Drawing.Point(48, 43);
			this.txtClient1RemoteServerIP.Name = "txtClient1RemoteServerIP";
			this.txtClient1RemoteServerIP.Size = new System.Drawing.Size(176, 20);
			this.txtClient1RemoteServerIP.TabIndex = 0;
			this.txtClient1RemoteServerIP.TextChanged += new System.EventHandler(this.client1RemoteServerIP_TextChanged);
			this.txtClient1RemoteServerIP.Leave += new System.EventHandler(this.client1RemoteServerIP_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(45, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Remote Server IP Address";
			// 
			// tpTCPClient2
			// 
			this.tpTCPClient2.AutoScroll = true;
			this.tpTCPClient2.Controls.Add(this.cyledexTCPC2ConfigurationButton);
			this.tpTCPClient2.Controls.Add(this.tcpClient2Alias);
			this.tpTCPClient2.Controls.Add(this.label47);
			this.tpTCPClient2.Controls.Add(this.cbClient2Echo);
			this.tpTCPClient2.Controls.Add(this.cbClient2Response);
			this.tpTCPClient2.Controls.Add(this.cbClient2InputType);
			this.tpTCPClient2.Controls.Add(this.cbClient2Termin);
			this.tpTCPClient2.Controls.Add(this.label20);
			this.tpTCPClient2.Controls.Add(this.txtClient2Timeout);
			this.tpTCPClient2.Controls.Add(this.label22);
			this.tpTCPClient2.Controls.Add(this.label26);
			this.tpTCPClient2.Controls.Add(this.label27);
			this.tpTCPClient2.Controls.Add(this.label28);
			this.tpTCPClient2.Controls.Add(this.txtClient2EndOfLineDelay);
			this.tpTCPClient2.Controls.Add(this.label29);
			this.tpTCPClient2.Controls.Add(this.txtClient2RemoteServerPort);
			this.tpTCPClient2.Controls.Add(this.label30);
			this.tpTCPClient2.Controls.Add(this.txtClient2RemoteServerIP);
			this.tpTCPClient2.Controls.Add(this.label31);
			this.tpTCPClient2.Location = new System.Drawing.Point(4, 22);
			this.tpTCPClient2.Name = "tpTCPClient2";
			this.tpTCPClient2.Size = new System.Drawing.Size(530, 394);
			this.tpTCPClient2.TabIndex = 10;
			this.tpTCPClient2.Text = "TCP Client 2";
			this.tpTCPClient2.UseVisualStyleBackColor = true;
			// 
			// cyledexTCPC2ConfigurationButton
			// 
			this.cyledexTCPC2ConfigurationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cyledexTCPC2ConfigurationButton.Location = new System.Drawing.Point(369, 313);
			this.cyledexTCPC2ConfigurationButton.Name = "cyledexTCPC2ConfigurationButton";
			this.cyledexTCPC2ConfigurationButton.Size = new System.Drawing.Size(146, 65);
			this.cyledexTCPC2ConfigurationButton.TabIndex = 19;
			this.cyledexTCPC2ConfigurationButton.Text = "cyleDex2 Configuration";
			this.cyledexTCPC2ConfigurationButton.UseVisualStyleBackColor = true;
			this.cyledexTCPC2ConfigurationButton.Click += new System.EventHandler(this.cyledexTCPC2ConfigurationButton_Click);
			// 
			// tcpClient2Alias
			// 
			this.tcpClient2Alias.Location = new System.Drawing.Point(48, 129);
			this.tcpClient2Alias.Name = "tcpClient2Alias";
			this.tcpClient2Alias.Size = new System.Drawing.Size(176, 20);
			this.tcpClient2Alias.TabIndex = 2;
			this.tcpClient2Alias.TextChanged += new System.EventHandler(this.tcpClient2Alias_TextChanged);
			this.tcpClient2Alias.Leave += new System.EventHandler(this.tcpClient2Alias_Leave);
			// 
			// label47
			// 
			this.label47.BackColor = System.Drawing.Color.Transparent;
			this.label47.Location = new System.Drawing.Point(45, 110);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(179, 16);
			this.label47.TabIndex = 17;
			this.label47.Text = "Alias";
			// 
			// cbClient2Echo
			// 
			this.cbClient2Echo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient2Echo.FormattingEnabled = true;
			this.cbClient2Echo.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.cbClient2Echo.Location = new System.Drawing.Point(268, 86);
			this.cbClient2Echo.Name = "cbClient2Echo";
			this.cbClient2Echo.Size = new System.Drawing.Size(173, 21);
			this.cbClient2Echo.TabIndex = 6;
			this.cbClient2Echo.SelectedIndexChanged += new System.EventHandler(this.cbClient2Echo_SelectedIndexChanged);
			// 
			// cbClient2Response
			// 
			this.cbClient2Response.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient2Response.FormattingEnabled = true;
			this.cbClient2Response.Items.AddRange(new object[] {
			"On",
			"Off"});
			this.cbClient2Response.Location = new System.Drawing.Point(268, 129);
			this.cbClient2Response.Name = "cbClient2Response";
			this.cbClient2Response.Size = new System.Drawing.Size(173, 21);
			this.cbClient2Response.TabIndex = 7;
			this.cbClient2Response.SelectedIndexChanged += new System.EventHandler(this.cbClient2Response_SelectedIndexChanged);
			// 
			// cbClient2InputType
			// 
			this.cbClient2InputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient2InputType.FormattingEnabled = true;
			this.cbClient2InputType.Items.AddRange(new object[] {
			"Command",
			"Legal Stream",
			"Industrial Stream"});
			this.cbClient2InputType.Location = new System.Drawing.Point(268, 171);
			this.cbClient2InputType.Name = "cbClient2InputType";
			this.cbClient2InputType.Size = new System.Drawing.Size(173, 21);
			this.cbClient2InputType.TabIndex = 8;
			this.cbClient2InputType.SelectedIndexChanged += new System.EventHandler(this.cbClient2Input_SelectedIndexChanged);
			// 
			// cbClient2Termin
			// 
			this.cbClient2Termin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbClient2Termin.FormattingEnabled = true;
			this.cbClient2Termin.Items.AddRange(new object[] {
			"CR/LF",
			"CR",
			"ETX",
			"EOT",
			"FF"});
			this.cbClient2Termin.Location = new System.Drawing.Point(268, 43);
			this.cbClient2Termin.Name = "cbClient2Termin";
			this.cbClient2Termin.Size = new System.Drawing.Size(173, 21);
			this.cbClient2Termin.TabIndex = 5;
			this.cbClient2Termin.SelectedIndexChanged += new System.EventHandler(this.cbClient2Termin_SelectedIndexChanged);
			// 
			// label20
			// 
			this.label20.BackColor = System.Drawing.Color.Transparent;
			this.label20.Location = new System.Drawing.Point(265, 155);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(179, 16);
			this.label20.TabIndex = 15;
			this.label20.Text = "Input Type";
			// 
			// txtClient2Timeout
			// 
			this.txtClient2Timeout.Location = new System.Drawing.Point(48, 213);
			this.txtClient2Timeout.Name = "txtClient2Timeout";
			this.txtClient2Timeout.Size = new System.Drawing.Size(176, 20);
			this.txtClient2Timeout.TabIndex = 4;
			this.txtClient2Timeout.TextChanged += new System.EventHandler(this.txtClient2Timeout_TextChanged);
			this.txtClient2Timeout.Leave += new System.EventHandler(this.txtClient2Timeout_Leave);
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Location = new System.Drawing.Point(45, 196);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(179, 16);
			this.label22.TabIndex = 14;
			this.label22.Text = "Disconnect Time";
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Location = new System.Drawing.Point(265, 24);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(179, 16);
			this.label26.TabIndex = 13;
			this.label26.Text = "Line Termination";
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Location = new System.Drawing.Point(265, 112);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(179, 16);
			this.label27.TabIndex = 11;
			this.label27.Text = "Response";
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.Location = new System.Drawing.Point(265, 70);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(176, 16);
			this.label28.TabIndex = 10;
			this.label28.Text = "Echo";
			// 
			// txtClient2EndOfLineDelay
			// 
			this.txtClient2EndOfLineDelay.Location = new System.Drawing.Point(48, 171);
			this.txtClient2EndOfLineDelay.Name = "txtClient2EndOfLineDelay";
			this.txtClient2EndOfLineDelay.Size = new System.Drawing.Size(176, 20);
			this.txtClient2EndOfLineDelay.TabIndex = 3;
			this.txtClient2EndOfLineDelay.TextChanged += new System.EventHandler(this.cbClient2EndOfLineDelay_TextChanged);
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.Location = new System.Drawing.Point(45, 152);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(179, 16);
			this.label29.TabIndex = 12;
			this.label29.Text = "End Of Line Delay";
			// 
			// txtClient2RemoteServerPort
			// 
			this.txtClient2RemoteServerPort.Location = new System.Drawing.Point(48, 86);
			this.txtClient2RemoteServerPort.Name = "txtClient2RemoteServerPort";
			this.txtClient2RemoteServerPort.Size = new System.Drawing.Size(176, 20);
			this.txtClient2RemoteServerPort.TabIndex = 1;
			this.txtClient2RemoteServerPort.TextChanged += new System.EventHandler(this.txtClient2RemoteServerPort_TextChanged);
			this.txtClient2RemoteServerPort.Leave += new System.EventHandler(this.txtClient2RemoteServerPort_Leave);
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Location = new System.Drawing.Point(45, 69);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(176, 16);
			this.label30.TabIndex = 9;
			this.label30.Text = "Remote Server Port";
			// 
			// txtClient2RemoteServerIP
			// 
			this.txtClient2RemoteServerIP.Location = new System.Drawing.Point(48, 43);
			this.txtClient2RemoteServerIP.Name = "txtClient2RemoteServerIP";
			this.txtClient2RemoteServerIP.Size = new System.Drawing.Size(176, 20);
			this.txtClient2RemoteServerIP.TabIndex = 0;
			this.txtClient2RemoteServerIP.TextChanged += new System.EventHandler(this.txtClient2RemoteServerIP_TextChanged);
			this.txtClient2RemoteServerIP.Leave += new System.EventHandler(this.txtClient2RemoteServerIP_Leave);
			// 
			// label31
			// 
			this.label31.BackColor = System.Drawing.Color.Transparent;
			this.label31.Location = new System.Drawing.Point(45, 24);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(176, 16);
			this.label31.TabIndex = 8;
			this.label31.Text = "Remote Server IP Address";
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(576, 32);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = "Ethernet TCP";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EthernetTCPControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblTitle);
			this.Name = "EthernetTCPControl";
			this.Size = new System.Drawing.Size(576, 500);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.tpWired.ResumeLayout(false);
			this.tpWired.PerformLayout();
			this.tpWireless.ResumeLayout(false);
			this.tpWireless.PerformLayout();
			this.tpTCPServer.ResumeLayout(false);
			this.tpTCPServer.PerformLayout();
			this.tpUDPServer.ResumeLayout(false);
			this.tpUDPServer.PerformLayout();
			this.tpTCPClient1.ResumeLayout(false);
			this.tpTCPClient1.PerformLayout();
			this.tpTCPClient2.ResumeLayout(false);
			this.tpTCPClient2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.TabPage tpTCPServer;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.TabPage tpTCPClient1;
		private System.Windows.Forms.TextBox txtClient1RemoteServerPort;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtClient1RemoteServerIP;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtClient1EndOfLineDelay;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TabPage tpWired;
		private System.Windows.Forms.TextBox wiredMacAddressTextBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox wiredDefaultGatewayTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox wiredSecondaryDnsTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox wiredPrimaryDnsTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox wiredNetmaskTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox wiredDHCPList;
		private System.Windows.Forms.TextBox wiredIPAddressTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tcpServerPortTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtClient1Timeout;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox tcpServerTerminComboBox;
		private System.Windows.Forms.ComboBox cbClient1Termin;
		private System.Windows.Forms.ComboBox cbClient1InputType;
		private System.Windows.Forms.ComboBox tcpServerResponseComboBox;
		private System.Windows.Forms.ComboBox cbClient1Response;
		private System.Windows.Forms.ComboBox tcpServerEchoComboBox;
		private System.Windows.Forms.ComboBox cbClient1Echo;
		private System.Windows.Forms.ComboBox tcpServerInputTypeComboBox;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TabPage tpUDPServer;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox udpServerTerminComboBox;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox udpServerPortTextBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TabPage tpTCPClient2;
		private System.Windows.Forms.ComboBox cbClient2Echo;
		private System.Windows.Forms.ComboBox cbClient2Response;
		private System.Windows.Forms.ComboBox cbClient2InputType;
		private System.Windows.Forms.ComboBox cbClient2Termin;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtClient2Timeout;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtClient2EndOfLineDelay;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtClient2RemoteServerPort;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtClient2RemoteServerIP;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TabPage tpWireless;
		private System.Windows.Forms.ComboBox encryptionTypeComboBox;
		private System.Windows.Forms.ComboBox securityTypeComboBox;
		private System.Windows.Forms.ComboBox networkTypeComboBox;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox securityKeyTextBox;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox ssidTextBox;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.TextBox wifiMacAddressTextBox;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox wifiDefaultGatewayTextBox;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox wifiSecondaryDnsTextBox;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox wifiPrimaryDnsTextBox;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox wifiNetmaskTextBox;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.ListBox wifiDHCPList;
		private System.Windows.Forms.TextBox wifiIPAddressTextBox;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.TextBox tcpServerAlias;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox udpServerAlias;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TextBox tcpClient1Alias;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.TextBox tcpClient2Alias;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.ListBox wiredEnableList;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.ListBox wifiEnableList;
		private System.Windows.Forms.CheckBox showWiFiPassword;
		private System.Windows.Forms.Button cyledexTCPC1ConfigurationButton;
		private System.Windows.Forms.Button cyledexTCPC2ConfigurationButton;
	}
}
