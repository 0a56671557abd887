using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev682.v1.Network
{
    partial class EthernetTcpControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTcpControl));
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.errorProvider1 = new ErrorProvider(this.components);
            this.panel2 = new Panel();

            this.tabSections = new TabControl();
            this.tpGeneral = new TabPage();

            this.ethEnabledList = new ListBox();
            this.label13 = new Label();
            this.macIdTextBox = new TextBox();
            this.defaultGatewayTextBox = new TextBox();
            this.subnetTextBox = new TextBox();
            this.ipAddressTextBox = new TextBox();
            this.label10 = new Label();
            this.label6 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dhcpList = new ListBox();
            this.label3 = new Label();
            this.tpServer = new TabPage();
            this.txtServerHostName = new TextBox();

            this.txtServerPort = new TextBox();
            this.label4 = new Label();
            this.cbServerEcho = new ComboBox();
            this.cbServerResponse = new ComboBox();
            this.cbServerTrigger = new ComboBox();
            this.cbServerTermin = new ComboBox();
            this.label7 = new Label();
            this.label11 = new Label();
            this.label16 = new Label();
            this.label14 = new Label();
            this.label12 = new Label();
            this.tpClient = new TabPage();
            this.cbClientEcho = new ComboBox();
            this.cbClientResponse = new ComboBox();
            this.cbClientTrigger = new ComboBox();
            this.cbClientTermin = new ComboBox();
            this.label25 = new Label();
            this.txtClientTimeout = new TextBox();
            this.txtClientEndOfLineDelay = new TextBox();
            this.txtClientRemoteServerPort = new TextBox();
            this.txtClientRemoteServerIP = new TextBox();
            this.label23 = new Label();
            this.label24 = new Label();
            this.label21 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();

            this.tabPage1 = new TabPage();
            this.httpServerEnable = new ListBox();
            this.label5 = new Label();
            this.tabPage2 = new TabPage();
            this.wifiBtEnabledList = new ListBox();
            this.label27 = new Label();
            this.wifibtTriggerListBox = new ListBox();
            this.label26 = new Label();
            this.wifibtTerminatorListBox = new ListBox();
            this.label22 = new Label();
            this.wifibtResponseCheckbox = new CheckBox();
            this.wifibtEndOfLineDelay = new TextBox();
            this.wifiMacID = new TextBox();
            this.bluetoothMacID = new TextBox();
            this.label20 = new Label();
            this.label17 = new Label();
            this.label15 = new Label();
            this.wifibtEchoEnabledCheckBox = new CheckBox();
            this.lblTitle = new TileLabel();

            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel2.SuspendLayout();

            this.tabSections.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpServer.SuspendLayout();
            this.tpClient.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();

            imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Red;
            imageList1.Images.SetKeyName(0, "");

            imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            imageList2.TransparentColor = System.Drawing.Color.Transparent;
            imageList2.Images.SetKeyName(0, "");
            imageList2.Images.SetKeyName(1, "");
            imageList2.Images.SetKeyName(2, "");

            this.errorProvider1.ContainerControl = this;

            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location =
                new System.Drawing.Point(0, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size =
                new System.Drawing.Size(695, 468);
            this.panel2.TabIndex = 4;

            this.tabSections.Controls.Add(this.tpGeneral);
            this.tabSections.Controls.Add(this.tpServer);
            this.tabSections.Controls.Add(this.tpClient);
            this.tabSections.Controls.Add(this.tabPage1);
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;

            this.tpGeneral.Controls.Add(this.ethEnabledList);
            this.tpGeneral.Controls.Add(this.label13);
            this.tpGeneral.Controls.Add(this.macIdTextBox);
            this.tpGeneral.Controls.Add(this.defaultGatewayTextBox);
            this.tpGeneral.Controls.Add(this.subnetTextBox);
            this.tpGeneral.Controls.Add(this.ipAddressTextBox);
            this.tpGeneral.Controls.Add(this.label10);
            this.tpGeneral.Controls.Add(this.label6);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.dhcpList);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(476, 394);
            this.tpGeneral.TabIndex = 7;
            this.tpGeneral.Text = "Wired Adapter";
            this.tpGeneral.UseVisualStyleBackColor = true;
            
            this.ethEnabledList.Location =
                new System.Drawing.Point(264, 40);
            this.ethEnabledList.Name = "ethEnabledList";
            this.ethEnabledList.Size = new System.Drawing.Size(176, 30);
            this.ethEnabledList.TabIndex = 29;
            this.ethEnabledList.SelectedIndexChanged +=  new System.EventHandler(this.ethEnabled_SelectedIndexChanged);
           
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location =
                new System.Drawing.Point(261, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(176, 16);
            this.label13.TabIndex = 28;
            this.label13.Text = "Enable";
           
            this.macIdTextBox.Location =
                new System.Drawing.Point(264, 158);
            this.macIdTextBox.Name = "macIdTextBox";
            this.macIdTextBox.ReadOnly = true;
            this.macIdTextBox.Size = new System.Drawing.Size(176, 20);
            this.macIdTextBox.TabIndex = 27;
           
            this.defaultGatewayTextBox.Location =
                new System.Drawing.Point(50, 155);
            this.defaultGatewayTextBox.Name = "defaultGatewayTextBox";
            this.defaultGatewayTextBox.Size = new System.Drawing.Size(176, 20);
            this.defaultGatewayTextBox.TabIndex = 19;
            this.defaultGatewayTextBox.TextChanged +=  new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
            this.defaultGatewayTextBox.Leave +=  new System.EventHandler(this.defaultGatewayTextBox_Leave);
           
            this.subnetTextBox.Location =
                new System.Drawing.Point(264, 102);
            this.subnetTextBox.Name = "subnetTextBox";
            this.subnetTextBox.Size = new System.Drawing.Size(176, 20);
            this.subnetTextBox.TabIndex = 17;
            this.subnetTextBox.TextChanged +=  new System.EventHandler(this.subnetTextBox_TextChanged);
            this.subnetTextBox.Leave +=  new System.EventHandler(this.subnetTextBox_Leave);
           
            this.ipAddressTextBox.Location =
                new System.Drawing.Point(50, 102);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(176, 20);
            this.ipAddressTextBox.TabIndex = 15;
            this.ipAddressTextBox.TextChanged +=  new System.EventHandler(this.ipAddressTextBox_TextChanged);
            this.ipAddressTextBox.Leave +=  new System.EventHandler(this.ipAddressTextBox_Leave);
           
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location =
                new System.Drawing.Point(261, 140);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(176, 16);
            this.label10.TabIndex = 26;
            this.label10.Text = "MAC Address";
           
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location =
                new System.Drawing.Point(47, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "Default Gateway";
           
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location =
                new System.Drawing.Point(261, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Subnet";
           
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location =
                new System.Drawing.Point(47, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "DHCP";
           
            this.dhcpList.Location =
                new System.Drawing.Point(50, 40);
            this.dhcpList.Name = "dhcpList";
            this.dhcpList.Size = new System.Drawing.Size(176, 30);
            this.dhcpList.TabIndex = 13;
            this.dhcpList.SelectedIndexChanged +=  new System.EventHandler(this.dhcpList_SelectedIndexChanged);
           
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location =
                new System.Drawing.Point(47, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "IP Address";
           
            this.tpServer.Controls.Add(this.txtServerHostName);

            this.tpServer.Controls.Add(this.txtServerPort);

            this.tpServer.Controls.Add(this.label4); 
            this.tpServer.Controls.Add(this.cbServerEcho);
            this.tpServer.Controls.Add(this.cbServerResponse);
            this.tpServer.Controls.Add(this.cbServerTrigger);
            this.tpServer.Controls.Add(this.cbServerTermin);
            this.tpServer.Controls.Add(this.label7);
            this.tpServer.Controls.Add(this.label11);
            this.tpServer.Controls.Add(this.label16);
            this.tpServer.Controls.Add(this.label14);
            this.tpServer.Controls.Add(this.label12);
            this.tpServer.Location = new System.Drawing.Point(4, 22);
            this.tpServer.Name = "tpServer";
            this.tpServer.Padding = new Padding(3);
            this.tpServer.Size = new System.Drawing.Size(476, 394);
            this.tpServer.TabIndex = 5;
            this.tpServer.Text = "TCP Command Server";
            this.tpServer.UseVisualStyleBackColor = true;
            
            this.txtServerHostName.Location =
                new System.Drawing.Point(47, 264);
            this.txtServerHostName.Name = "txtServerHostName";
            this.txtServerHostName.Size = new System.Drawing.Size(176, 20);
            this.txtServerHostName.TabIndex = 45;
            this.txtServerHostName.TextChanged +=  new System.EventHandler(this.txtServerHostName_TextChanged);
            this.txtServerHostName.Leave +=  new System.EventHandler(this.txtServerHostName_Leave);
           
            this.txtServerPort.Location =
                new System.Drawing.Point(47, 36);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(176, 20);
            this.txtServerPort.TabIndex = 39;
            this.txtServerPort.TextChanged +=  new System.EventHandler(this.localPortTextBox_TextChanged);
            this.txtServerPort.Leave +=  new System.EventHandler(this.localPortTextBox_Leave);
           
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location =
                new System.Drawing.Point(44, 249);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 44;
            this.label4.Text = "Server Hostname";
           
            this.cbServerEcho.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbServerEcho.FormattingEnabled = true;
            this.cbServerEcho.Items.AddRange(new object[]
                                                     {
                                                         "On",
                                                         "Off"});
            this.cbServerEcho.Location =
                new System.Drawing.Point(47, 80);
            this.cbServerEcho.Name = "cbServerEcho";
            this.cbServerEcho.Size = new System.Drawing.Size(173, 21);
            this.cbServerEcho.TabIndex = 43;
            this.cbServerEcho.SelectedIndexChanged +=  new System.EventHandler(this.cbServerEcho_SelectedIndexChanged);
           
            this.cbServerResponse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbServerResponse.FormattingEnabled = true;
            this.cbServerResponse.Items.AddRange(new object[]
                                                     {
                                                         "On",
                                                         "Off"});
            this.cbServerResponse.Location =
                new System.Drawing.Point(47, 125);
            this.cbServerResponse.Name = "cbServerResponse";
            this.cbServerResponse.Size = new System.Drawing.Size(173, 21);
            this.cbServerResponse.TabIndex = 42;
            this.cbServerResponse.SelectedIndexChanged +=  new System.EventHandler(this.cbServerResponse_SelectedIndexChanged);
           
            this.cbServerTrigger.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbServerTrigger.FormattingEnabled = true;
            this.cbServerTrigger.Items.AddRange(new object[]
                                                     {
                                                         "Command",
                                                         "Legal Stream",
                                                         "Industrial Stream"});
            this.cbServerTrigger.Location =
                new System.Drawing.Point(47, 218);
            this.cbServerTrigger.Name = "cbServerTrigger";
            this.cbServerTrigger.Size = new System.Drawing.Size(173, 21);
            this.cbServerTrigger.TabIndex = 41;
            this.cbServerTrigger.SelectedIndexChanged +=  new System.EventHandler(this.cbServerTrigger_SelectedIndexChanged);
           
            this.cbServerTermin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbServerTermin.FormattingEnabled = true;
            this.cbServerTermin.Items.AddRange(new object[]
                                                      {"CR/LF",
                                                          "CR"});
            this.cbServerTermin.Location =
                new System.Drawing.Point(47, 172);
            this.cbServerTermin.Name = "cbServerTermin";
            this.cbServerTermin.Size = new System.Drawing.Size(173, 21);
            this.cbServerTermin.TabIndex = 40;
            this.cbServerTermin.SelectedIndexChanged +=  new System.EventHandler(this.cbServerTermin_SelectedIndexChanged);
           
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location =
                new System.Drawing.Point(44, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 16);
            this.label7.TabIndex = 38;
            this.label7.Text = "Server Port  (1025 - 65535)";
           
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location =
                new System.Drawing.Point(44, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(176, 16);
            this.label11.TabIndex = 32;
            this.label11.Text = "Echo";
           
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location =
                new System.Drawing.Point(44, 203);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(179, 16);
            this.label16.TabIndex = 20;
            this.label16.Text = "Input Type";
           
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location =
                new System.Drawing.Point(44, 156);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(179, 16);
            this.label14.TabIndex = 16;
            this.label14.Text = "Outgoing Line Termination";
           
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location =
                new System.Drawing.Point(44, 110);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(179, 16);
            this.label12.TabIndex = 12;
            this.label12.Text = "Response";
           
            this.tpClient.Controls.Add(this.cbClientEcho);
            this.tpClient.Controls.Add(this.cbClientResponse);
            this.tpClient.Controls.Add(this.cbClientTrigger);
            this.tpClient.Controls.Add(this.cbClientTermin);
 
            this.tpClient.Controls.Add(this.label25);
            this.tpClient.Controls.Add(this.txtClientTimeout);
            this.tpClient.Controls.Add(this.txtClientEndOfLineDelay);
            this.tpClient.Controls.Add(this.txtClientRemoteServerPort);
            this.tpClient.Controls.Add(this.txtClientRemoteServerIP);
            this.tpClient.Controls.Add(this.label23);
            this.tpClient.Controls.Add(this.label24);
            this.tpClient.Controls.Add(this.label21);
            this.tpClient.Controls.Add(this.label19);
            this.tpClient.Controls.Add(this.label18);
            this.tpClient.Controls.Add(this.label9);
            this.tpClient.Controls.Add(this.label8);
            this.tpClient.Location = new System.Drawing.Point(4, 22);
            this.tpClient.Name = "tpClient";
            this.tpClient.Size = new System.Drawing.Size(476, 394);
            this.tpClient.TabIndex = 6;
            this.tpClient.Text = "TCP Client";
            this.tpClient.UseVisualStyleBackColor = true;
           
            this.cbClientEcho.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClientEcho.FormattingEnabled = true;
            this.cbClientEcho.Items.AddRange(new object[]
                                                     {
                                                         "On",
                                                         "Off"});
            this.cbClientEcho.Location =
                new System.Drawing.Point(268, 83);
            this.cbClientEcho.Name = "cbClientEcho";
            this.cbClientEcho.Size = new System.Drawing.Size(173, 21);
            this.cbClientEcho.TabIndex = 51;
            this.cbClientEcho.SelectedIndexChanged +=  new System.EventHandler(this.cbClientEcho_SelectedIndexChanged);
           
            this.cbClientResponse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClientResponse.FormattingEnabled = true;
            this.cbClientResponse.Items.AddRange(new object[]
                                                     {
                                                         "On",
                                                         "Off"});
            this.cbClientResponse.Location =
                new System.Drawing.Point(268, 125);
            this.cbClientResponse.Name = "cbClientResponse";
            this.cbClientResponse.Size = new System.Drawing.Size(173, 21);
            this.cbClientResponse.TabIndex = 50;
            this.cbClientResponse.SelectedIndexChanged +=  new System.EventHandler(this.cbClientResponse_SelectedIndexChanged);
           
            this.cbClientTrigger.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClientTrigger.FormattingEnabled = true;
            this.cbClientTrigger.Items.AddRange(new object[]
                                                     {
                                                         "Command",
                                                         "Legal Stream",
                                                         "Industrial Stream"});
            this.cbClientTrigger.Location =
                new System.Drawing.Point(268, 174);
            this.cbClientTrigger.Name = "cbClientTrigger";
            this.cbClientTrigger.Size = new System.Drawing.Size(173, 21);
            this.cbClientTrigger.TabIndex = 49;
            this.cbClientTrigger.SelectedIndexChanged +=  new System.EventHandler(this.cbClientTrigger_SelectedIndexChanged);
            
            this.cbClientTermin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbClientTermin.FormattingEnabled = true;
            this.cbClientTermin.Items.AddRange(new object[]
                                                      {
                                                          "CR/LF",
                                                          "CR"});
            this.cbClientTermin.Location =
                new System.Drawing.Point(268, 39);
            this.cbClientTermin.Name = "cbClientTermin";
            this.cbClientTermin.Size = new System.Drawing.Size(173, 21);
            this.cbClientTermin.TabIndex = 48;
            this.cbClientTermin.SelectedIndexChanged +=  new System.EventHandler(this.cbClientTermin_SelectedIndexChanged);
           
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location =
                new System.Drawing.Point(265, 160);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(179, 16);
            this.label25.TabIndex = 46;
            this.label25.Text = "Input Type";
           
            this.txtClientTimeout.Location =
                new System.Drawing.Point(32, 173);
            this.txtClientTimeout.Name = "txtClientTimeout";
            this.txtClientTimeout.Size = new System.Drawing.Size(176, 20);
            this.txtClientTimeout.TabIndex = 45;
            this.txtClientTimeout.TextChanged +=  new System.EventHandler(this.txtClientTimeout_TextChanged);
            this.txtClientTimeout.Leave +=  new System.EventHandler(this.txtClientTimeout_Leave);
           
            this.txtClientEndOfLineDelay.Location =
                new System.Drawing.Point(32, 127);
            this.txtClientEndOfLineDelay.Name = "txtClientEndOfLineDelay";
            this.txtClientEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
            this.txtClientEndOfLineDelay.TabIndex = 35;
            this.txtClientEndOfLineDelay.TextChanged +=  new System.EventHandler(this.txtClientEndOfLineDelay_TextChanged);
            this.txtClientEndOfLineDelay.Leave +=  new System.EventHandler(this.txtClientEndOfLineDelay_Leave);
           
            this.txtClientRemoteServerPort.Location =
                new System.Drawing.Point(32, 83);
            this.txtClientRemoteServerPort.Name = "txtClientRemoteServerPort";
            this.txtClientRemoteServerPort.Size = new System.Drawing.Size(176, 20);
            this.txtClientRemoteServerPort.TabIndex = 29;
            this.txtClientRemoteServerPort.TextChanged +=  new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
            this.txtClientRemoteServerPort.Leave +=  new System.EventHandler(this.remoteServerPortTextBox_Leave);
           
            this.txtClientRemoteServerIP.Location =
                new System.Drawing.Point(32, 39);
            this.txtClientRemoteServerIP.Name = "txtClientRemoteServerIP";
            this.txtClientRemoteServerIP.Size = new System.Drawing.Size(176, 20);
            this.txtClientRemoteServerIP.TabIndex = 27;
            this.txtClientRemoteServerIP.TextChanged +=  new System.EventHandler(this.remoteServerAddressTextBox_TextChanged);
            this.txtClientRemoteServerIP.Leave +=  new System.EventHandler(this.remoteServerAddressTextBox_Leave);
           
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location =
                new System.Drawing.Point(29, 158);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(179, 16);
            this.label23.TabIndex = 44;
            this.label23.Text = "Disconnect Time  (0 - 60 secs)";
           
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location =
                new System.Drawing.Point(265, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(179, 16);
            this.label24.TabIndex = 42;
            this.label24.Text = "Line Termination";
           
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location =
                new System.Drawing.Point(265, 110);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(179, 16);
            this.label21.TabIndex = 38;
            this.label21.Text = "Response";
           
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location =
                new System.Drawing.Point(265, 70);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(176, 16);
            this.label19.TabIndex = 36;
            this.label19.Text = "Echo";
           
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location =
                new System.Drawing.Point(29, 112);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(212, 16);
            this.label18.TabIndex = 34;
            this.label18.Text = "End Of Line Delay  (0-255 in .1 sec interv)";
           
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location =
                new System.Drawing.Point(29, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(212, 16);
            this.label9.TabIndex = 28;
            this.label9.Text = "Remote Server Port  (1025 - 65535)";
           
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location =
                new System.Drawing.Point(29, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 26;
            this.label8.Text = "Remote Server IP Address";
           
            this.tabPage1.Controls.Add(this.httpServerEnable);

            this.tabPage1.Controls.Add(this.label5);
          
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(476, 394);
            this.tabPage1.TabIndex = 8;
            this.tabPage1.Text = "HTTP Server";
            this.tabPage1.UseVisualStyleBackColor = true;
           
            this.httpServerEnable.Location =
                new System.Drawing.Point(25, 44);
            this.httpServerEnable.Name = "httpServerEnable";
            this.httpServerEnable.Size = new System.Drawing.Size(176, 30);
            this.httpServerEnable.TabIndex = 31;
            this.httpServerEnable.SelectedIndexChanged += new System.EventHandler(this.httpServerEnable_SelectedIndexChanged);
            
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location =
                new System.Drawing.Point(22, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 30;
            this.label5.Text = "Enable";
            
            this.tabPage2.Controls.Add(this.wifiBtEnabledList);
            this.tabPage2.Controls.Add(this.label27);

            this.tabPage2.Controls.Add(this.wifibtTriggerListBox);
            this.tabPage2.Controls.Add(this.label26);
            this.tabPage2.Controls.Add(this.wifibtTerminatorListBox);
            this.tabPage2.Controls.Add(this.label22);
            this.tabPage2.Controls.Add(this.wifibtResponseCheckbox);
            this.tabPage2.Controls.Add(this.wifibtEndOfLineDelay);
            this.tabPage2.Controls.Add(this.wifiMacID);
            this.tabPage2.Controls.Add(this.bluetoothMacID);
            this.tabPage2.Controls.Add(this.label20);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.wifibtEchoEnabledCheckBox);

            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(476, 394);
            this.tabPage2.TabIndex = 9;
            this.tabPage2.Text = "Wifi/Bluetooth";
            this.tabPage2.UseVisualStyleBackColor = true;

            this.wifiBtEnabledList.Location = new Point(150, 32);
            this.wifiBtEnabledList.Name = "wifiBtEnabledList";
            this.wifiBtEnabledList.Size = new System.Drawing.Size(176, 56);
            this.wifiBtEnabledList.TabIndex = 66;
            this.wifiBtEnabledList.SelectedIndexChanged += new EventHandler(this.wifiBtEnabledList_SelectedIndexChanged);

            this.label27.BackColor = Color.Transparent;
            this.label27.Location = new Point(147, 13);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(176, 16);
            this.label27.TabIndex = 65;
            this.label27.Text = "Wi-Fi/Bluetooth Enabled";

            this.wifibtTriggerListBox.Location = new System.Drawing.Point(31, 317);
            this.wifibtTriggerListBox.Name = "wifibtTriggerListBox";
            this.wifibtTriggerListBox.Size = new System.Drawing.Size(176, 56);
            this.wifibtTriggerListBox.TabIndex = 64;
            this.wifibtTriggerListBox.SelectedIndexChanged += new System.EventHandler(this.wifibtTriggerListBox_SelectedIndexChanged);

            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(31, 298);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(176, 16);
            this.label26.TabIndex = 63;
            this.label26.Text = "Trigger";

            this.wifibtTerminatorListBox.Location = new System.Drawing.Point(31, 265);
            this.wifibtTerminatorListBox.Name = "wifibtTerminatorListBox";
            this.wifibtTerminatorListBox.Size = new System.Drawing.Size(176, 30);
            this.wifibtTerminatorListBox.TabIndex = 62;
            this.wifibtTerminatorListBox.SelectedIndexChanged += new System.EventHandler(this.wifibtTerminatorListBox_SelectedIndexChanged);

            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(31, 246);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(176, 16);
            this.label22.TabIndex = 61;
            this.label22.Text = "Terminator";

            this.wifibtResponseCheckbox.BackColor = System.Drawing.Color.Transparent;
            this.wifibtResponseCheckbox.Location = new System.Drawing.Point(31, 179);
            this.wifibtResponseCheckbox.Name = "wifibtResponseCheckbox";
            this.wifibtResponseCheckbox.Size = new System.Drawing.Size(184, 22);
            this.wifibtResponseCheckbox.TabIndex = 60;
            this.wifibtResponseCheckbox.Text = "Response";
            this.wifibtResponseCheckbox.UseVisualStyleBackColor = false;
            this.wifibtResponseCheckbox.CheckedChanged += new System.EventHandler(this.wifibtResponseCheckbox_CheckedChanged);

            this.wifibtEndOfLineDelay.Location = new System.Drawing.Point(31, 223);
            this.wifibtEndOfLineDelay.Name = "wifibtEndOfLineDelay";
            this.wifibtEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
            this.wifibtEndOfLineDelay.TabIndex = 59;
            this.wifibtEndOfLineDelay.TextChanged += new System.EventHandler(this.wifibtEndOfLineDelay_TextChanged);
            this.wifibtEndOfLineDelay.Leave += new System.EventHandler(this.wifibtEndOfLineDelay_Leave);

            this.wifiMacID.Location = new System.Drawing.Point(267, 127);
            this.wifiMacID.Name = "wifiMacID";
            this.wifiMacID.Size = new System.Drawing.Size(176, 20);
            this.wifiMacID.TabIndex = 57;

            this.bluetoothMacID.Location = new System.Drawing.Point(31, 127);
            this.bluetoothMacID.Name = "bluetoothMacID";
            this.bluetoothMacID.Size = new System.Drawing.Size(176, 20);
            this.bluetoothMacID.TabIndex = 54;

            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(31, 204);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(176, 16);
            this.label20.TabIndex = 58;
            this.label20.Text = "End of Line Delay";

            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(267, 108);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(176, 16);
            this.label17.TabIndex = 56;
            this.label17.Text = "Wifi MacID";

            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(31, 108);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(176, 16);
            this.label15.TabIndex = 55;
            this.label15.Text = "Bluetooth MacID";

            this.wifibtEchoEnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.wifibtEchoEnabledCheckBox.Location = new System.Drawing.Point(31, 151);
            this.wifibtEchoEnabledCheckBox.Name = "wifibtEchoEnabledCheckBox";
            this.wifibtEchoEnabledCheckBox.Size = new System.Drawing.Size(184, 22);
            this.wifibtEchoEnabledCheckBox.TabIndex = 53;
            this.wifibtEchoEnabledCheckBox.Text = "Echo Enabled";
            this.wifibtEchoEnabledCheckBox.UseVisualStyleBackColor = false;
            this.wifibtEchoEnabledCheckBox.CheckedChanged +=  new System.EventHandler(this.wifibtEchoEnabledCheckBox_CheckedChanged);

            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock =
                DockStyle.Top;
            this.lblTitle.Font =
                new System.Drawing.Font(
                    "Tahoma",
                    12F,
                    System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = SystemColors.ControlLightLight;
            this.lblTitle.Image =
                ((System.Drawing.Image) (resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = ImeMode.NoControl;
            this.lblTitle.Location =
                new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(695, 32);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Ethernet TCP";
            this.lblTitle.TextAlign =
                ContentAlignment.MiddleLeft;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblTitle);
            this.Name = "EthernetTcpControl";
            this.Size = new System.Drawing.Size(695, 500);
            ((ISupportInitialize) (this.errorProvider1)).EndInit();
            this.panel2.ResumeLayout(false);

            this.tabSections.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpServer.ResumeLayout(false);
            this.tpServer.PerformLayout();
            this.tpClient.ResumeLayout(false);
            this.tpClient.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ImageList imageList1;
        private ImageList imageList2;
        private ErrorProvider errorProvider1;
        private Panel panel2;
        internal TileLabel lblTitle;

        private TabControl tabSections;

        private TabPage tpGeneral;
        private ListBox ethEnabledList;
        private Label label13;
        private TextBox macIdTextBox;
        private TextBox defaultGatewayTextBox;
        private TextBox subnetTextBox;
        private TextBox ipAddressTextBox;
        private Label label10;
        private Label label6;
        private Label label2;
        private Label label1;
        private ListBox dhcpList;
        private Label label3;
        private TabPage tpServer;

        private TextBox txtServerHostName;

        private TextBox txtServerPort;
        private Label label4;
        private ComboBox cbServerEcho;
        private ComboBox cbServerResponse;
        private ComboBox cbServerTrigger;
        private ComboBox cbServerTermin;
        private Label label7;
        private Label label11;
        private Label label16;
        private Label label14;
        private Label label12;

        private TabPage tpClient;

        private ComboBox cbClientEcho;
        private ComboBox cbClientResponse;
        private ComboBox cbClientTrigger;
        private ComboBox cbClientTermin;

        private Label label25;
        private TextBox txtClientTimeout;
        private TextBox txtClientEndOfLineDelay;
        private TextBox txtClientRemoteServerPort;
        private TextBox txtClientRemoteServerIP;
        private Label label23;
        private Label label24;
        private Label label21;
        private Label label19;
        private Label label18;
        private Label label9;
        private Label label8;

        private TabPage tabPage1;
        private ListBox httpServerEnable;
        private Label label5;
        private TabPage tabPage2;
        private ListBox wifibtTriggerListBox;
        private Label label26;
        private ListBox wifibtTerminatorListBox;
        private Label label22;
        private CheckBox wifibtResponseCheckbox;
        private TextBox wifibtEndOfLineDelay;
        private TextBox wifiMacID;
        private TextBox bluetoothMacID;
        private Label label20;
        private Label label17;
        private Label label15;
        private CheckBox wifibtEchoEnabledCheckBox;
        private ListBox wifiBtEnabledList;
        private Label label27;
    }
}
