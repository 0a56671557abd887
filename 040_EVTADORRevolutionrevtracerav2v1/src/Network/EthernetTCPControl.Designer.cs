using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revtracerav2.v1.Network;

namespace EVTADOR.Revolution.revtracerav2.v1.Network
{
    /// <summary>
    /// FORM LAYOUT AND DISPLAY.
    /// </summary>
    public partial class EthernetTCPControl
    {
        #region Nested Form Controls

        private ImageList imageList1;
        private ImageList imageList2;
        private Label label2;
        private Label label3;
        private Label label1;
        private Label label6;
        private Label label10;
        private Label label7;
        private Label label11;
        private Label label12;
        private Label label14;
        private Label label16;
        private Label label8;
        private Label label9;
        private Label label18;
        private Label label19;
        private Label label21;
        private Label label23;
        private Label label24;
        private Label label25;
        private ErrorProvider errorProvider1;
        private Panel panel2;
        private TabControl tabSections;
        private TabPage tpGeneral;
        private TextBox macIdTextBox;
        private TextBox defaultGatewayTextBox;
        private TextBox netmaskTextBox;
        private ListBox dhcpList;
        private TextBox ipAddressTextBox;
        private TabPage tpServer;
        private TextBox txtServerPort;
        private TabPage tpClient;
        private TextBox txtClientTimeout;
        private TextBox txtClientEndOfLineDelay;
        private TextBox txtClientRemoteServerPort;
        private TextBox txtClientRemoteServerIP;
        private ComboBox cbServerTermin;
        private ComboBox cbClientTermin;
        private ComboBox cbClientTrigger;
        private ComboBox cbServerTrigger;
        private ComboBox cbServerResponse;
        private ComboBox cbClientResponse;
        private ComboBox cbServerEcho;
        private ComboBox cbClientEcho;
        private ListBox ethEnabledList;
        private Label label13;
        private TextBox txtServerHostName;
        private Label label4;
        private TabPage wifiAdapterTab;
        private Label label49;
        private ListBox wifiEnableList;
        private Label label37;
        private ListBox wifiTriggerList;
        private TextBox wifiEndOfLineDelay;
        private Label label15;
        private ComboBox wifiEchoList;
        private ComboBox wifiResponseList;
        private Label label5;
        private Label label17;
        private ComboBox wifiLineTerminationList;
        private Label label20;
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTCPControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.ethEnabledList = new System.Windows.Forms.ListBox();
            this.label13 = new System.Windows.Forms.Label();
            this.macIdTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.defaultGatewayTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.netmaskTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dhcpList = new System.Windows.Forms.ListBox();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tpServer = new System.Windows.Forms.TabPage();
            this.txtServerHostName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbServerEcho = new System.Windows.Forms.ComboBox();
            this.cbServerResponse = new System.Windows.Forms.ComboBox();
            this.cbServerTrigger = new System.Windows.Forms.ComboBox();
            this.cbServerTermin = new System.Windows.Forms.ComboBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tpClient = new System.Windows.Forms.TabPage();
            this.cbClientEcho = new System.Windows.Forms.ComboBox();
            this.cbClientResponse = new System.Windows.Forms.ComboBox();
            this.cbClientTrigger = new System.Windows.Forms.ComboBox();
            this.cbClientTermin = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtClientTimeout = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtClientEndOfLineDelay = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtClientRemoteServerPort = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtClientRemoteServerIP = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.wifiAdapterTab = new System.Windows.Forms.TabPage();
            this.label49 = new System.Windows.Forms.Label();
            this.wifiEnableList = new System.Windows.Forms.ListBox();
            this.label37 = new System.Windows.Forms.Label();
            this.wifiTriggerList = new System.Windows.Forms.ListBox();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.wifiEchoList = new System.Windows.Forms.ComboBox();
            this.wifiResponseList = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.wifiEndOfLineDelay = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.wifiLineTerminationList = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpServer.SuspendLayout();
            this.tpClient.SuspendLayout();
            this.wifiAdapterTab.SuspendLayout();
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
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(695, 468);
            this.panel2.TabIndex = 4;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tpGeneral);
            this.tabSections.Controls.Add(this.tpServer);
            this.tabSections.Controls.Add(this.tpClient);
            this.tabSections.Controls.Add(this.wifiAdapterTab);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ethEnabledList);
            this.tpGeneral.Controls.Add(this.label13);
            this.tpGeneral.Controls.Add(this.macIdTextBox);
            this.tpGeneral.Controls.Add(this.label10);
            this.tpGeneral.Controls.Add(this.defaultGatewayTextBox);
            this.tpGeneral.Controls.Add(this.label6);
            this.tpGeneral.Controls.Add(this.netmaskTextBox);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.dhcpList);
            this.tpGeneral.Controls.Add(this.ipAddressTextBox);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(476, 394);
            this.tpGeneral.TabIndex = 7;
            this.tpGeneral.Text = "Wired Adapter";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // ethEnabledList
            // 
            this.ethEnabledList.Location = new System.Drawing.Point(264, 40);
            this.ethEnabledList.Name = "ethEnabledList";
            this.ethEnabledList.Size = new System.Drawing.Size(176, 30);
            this.ethEnabledList.TabIndex = 29;
            this.ethEnabledList.SelectedIndexChanged += new System.EventHandler(this.ethEnabled_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(261, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(176, 16);
            this.label13.TabIndex = 28;
            this.label13.Text = "Enable";
            // 
            // macIdTextBox
            // 
            this.macIdTextBox.Location = new System.Drawing.Point(264, 158);
            this.macIdTextBox.Name = "macIdTextBox";
            this.macIdTextBox.ReadOnly = true;
            this.macIdTextBox.Size = new System.Drawing.Size(176, 20);
            this.macIdTextBox.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(261, 140);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(176, 16);
            this.label10.TabIndex = 26;
            this.label10.Text = "MAC Address";
            // 
            // defaultGatewayTextBox
            // 
            this.defaultGatewayTextBox.Location = new System.Drawing.Point(50, 155);
            this.defaultGatewayTextBox.Name = "defaultGatewayTextBox";
            this.defaultGatewayTextBox.Size = new System.Drawing.Size(176, 20);
            this.defaultGatewayTextBox.TabIndex = 19;
            this.defaultGatewayTextBox.Leave += new System.EventHandler(this.defaultGatewayTextBox_Leave);
            this.defaultGatewayTextBox.TextChanged += new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(47, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "Default Gateway";
            // 
            // netmaskTextBox
            // 
            this.netmaskTextBox.Location = new System.Drawing.Point(264, 102);
            this.netmaskTextBox.Name = "netmaskTextBox";
            this.netmaskTextBox.Size = new System.Drawing.Size(176, 20);
            this.netmaskTextBox.TabIndex = 17;
            this.netmaskTextBox.Leave += new System.EventHandler(this.netmaskTextBox_Leave);
            this.netmaskTextBox.TextChanged += new System.EventHandler(this.netmaskTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(261, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Netmask";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(47, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "DHCP";
            // 
            // dhcpList
            // 
            this.dhcpList.Location = new System.Drawing.Point(50, 40);
            this.dhcpList.Name = "dhcpList";
            this.dhcpList.Size = new System.Drawing.Size(176, 30);
            this.dhcpList.TabIndex = 13;
            this.dhcpList.SelectedIndexChanged += new System.EventHandler(this.dhcpList_SelectedIndexChanged);
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Location = new System.Drawing.Point(50, 102);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(176, 20);
            this.ipAddressTextBox.TabIndex = 15;
            this.ipAddressTextBox.Leave += new System.EventHandler(this.ipAddressTextBox_Leave);
            this.ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(47, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "IP Address";
            // 
            // tpServer
            // 
            this.tpServer.Controls.Add(this.txtServerHostName);
            this.tpServer.Controls.Add(this.label4);
            this.tpServer.Controls.Add(this.cbServerEcho);
            this.tpServer.Controls.Add(this.cbServerResponse);
            this.tpServer.Controls.Add(this.cbServerTrigger);
            this.tpServer.Controls.Add(this.cbServerTermin);
            this.tpServer.Controls.Add(this.txtServerPort);
            this.tpServer.Controls.Add(this.label7);
            this.tpServer.Controls.Add(this.label11);
            this.tpServer.Controls.Add(this.label16);
            this.tpServer.Controls.Add(this.label14);
            this.tpServer.Controls.Add(this.label12);
            this.tpServer.Location = new System.Drawing.Point(4, 22);
            this.tpServer.Name = "tpServer";
            this.tpServer.Padding = new System.Windows.Forms.Padding(3);
            this.tpServer.Size = new System.Drawing.Size(476, 394);
            this.tpServer.TabIndex = 5;
            this.tpServer.Text = "TCP Command Server";
            this.tpServer.UseVisualStyleBackColor = true;
            // 
            // txtServerHostName
            // 
            this.txtServerHostName.Location = new System.Drawing.Point(47, 264);
            this.txtServerHostName.Name = "txtServerHostName";
            this.txtServerHostName.Size = new System.Drawing.Size(176, 20);
            this.txtServerHostName.TabIndex = 45;
            this.txtServerHostName.TextChanged += new System.EventHandler(this.txtServerHostName_TextChanged);
            this.txtServerHostName.Leave += new System.EventHandler(this.txtServerHostName_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(44, 249);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 44;
            this.label4.Text = "Server Hostname";
            // 
            // cbServerEcho
            // 
            this.cbServerEcho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServerEcho.FormattingEnabled = true;
            this.cbServerEcho.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbServerEcho.Location = new System.Drawing.Point(47, 80);
            this.cbServerEcho.Name = "cbServerEcho";
            this.cbServerEcho.Size = new System.Drawing.Size(173, 21);
            this.cbServerEcho.TabIndex = 43;
            this.cbServerEcho.SelectedIndexChanged += new System.EventHandler(this.cbServerEcho_SelectedIndexChanged);
            // 
            // cbServerResponse
            // 
            this.cbServerResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServerResponse.FormattingEnabled = true;
            this.cbServerResponse.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbServerResponse.Location = new System.Drawing.Point(47, 125);
            this.cbServerResponse.Name = "cbServerResponse";
            this.cbServerResponse.Size = new System.Drawing.Size(173, 21);
            this.cbServerResponse.TabIndex = 42;
            this.cbServerResponse.SelectedIndexChanged += new System.EventHandler(this.cbServerResponse_SelectedIndexChanged);
            // 
            // cbServerTrigger
            // 
            this.cbServerTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServerTrigger.FormattingEnabled = true;
            this.cbServerTrigger.Items.AddRange(new object[] {
            "Command",
            "Legal Stream",
            "Industrial Stream"});
            this.cbServerTrigger.Location = new System.Drawing.Point(47, 218);
            this.cbServerTrigger.Name = "cbServerTrigger";
            this.cbServerTrigger.Size = new System.Drawing.Size(173, 21);
            this.cbServerTrigger.TabIndex = 41;
            this.cbServerTrigger.SelectedIndexChanged += new System.EventHandler(this.cbServerTrigger_SelectedIndexChanged);
            // 
            // cbServerTermin
            // 
            this.cbServerTermin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServerTermin.FormattingEnabled = true;
            this.cbServerTermin.Items.AddRange(new object[] {
            "CR/LF",
            "CR"});
            this.cbServerTermin.Location = new System.Drawing.Point(47, 172);
            this.cbServerTermin.Name = "cbServerTermin";
            this.cbServerTermin.Size = new System.Drawing.Size(173, 21);
            this.cbServerTermin.TabIndex = 40;
            this.cbServerTermin.SelectedIndexChanged += new System.EventHandler(this.cbServerTermin_SelectedIndexChanged);
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(47, 36);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(176, 20);
            this.txtServerPort.TabIndex = 39;
            this.txtServerPort.Leave += new System.EventHandler(this.localPortTextBox_Leave);
            this.txtServerPort.TextChanged += new System.EventHandler(this.localPortTextBox_TextChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(44, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 16);
            this.label7.TabIndex = 38;
            this.label7.Text = "Server Port  (1025 - 65535)";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(44, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(176, 16);
            this.label11.TabIndex = 32;
            this.label11.Text = "Echo";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(44, 203);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(179, 16);
            this.label16.TabIndex = 20;
            this.label16.Text = "Trigger";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(44, 156);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(179, 16);
            this.label14.TabIndex = 16;
            this.label14.Text = "Outgoing Line Termination";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(44, 110);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(179, 16);
            this.label12.TabIndex = 12;
            this.label12.Text = "Response";
            // 
            // tpClient
            // 
            this.tpClient.Controls.Add(this.cbClientEcho);
            this.tpClient.Controls.Add(this.cbClientResponse);
            this.tpClient.Controls.Add(this.cbClientTrigger);
            this.tpClient.Controls.Add(this.cbClientTermin);
            this.tpClient.Controls.Add(this.label25);
            this.tpClient.Controls.Add(this.txtClientTimeout);
            this.tpClient.Controls.Add(this.label23);
            this.tpClient.Controls.Add(this.label24);
            this.tpClient.Controls.Add(this.label21);
            this.tpClient.Controls.Add(this.label19);
            this.tpClient.Controls.Add(this.txtClientEndOfLineDelay);
            this.tpClient.Controls.Add(this.label18);
            this.tpClient.Controls.Add(this.txtClientRemoteServerPort);
            this.tpClient.Controls.Add(this.label9);
            this.tpClient.Controls.Add(this.txtClientRemoteServerIP);
            this.tpClient.Controls.Add(this.label8);
            this.tpClient.Location = new System.Drawing.Point(4, 22);
            this.tpClient.Name = "tpClient";
            this.tpClient.Size = new System.Drawing.Size(476, 394);
            this.tpClient.TabIndex = 6;
            this.tpClient.Text = "TCP Client";
            this.tpClient.UseVisualStyleBackColor = true;
            // 
            // cbClientEcho
            // 
            this.cbClientEcho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClientEcho.FormattingEnabled = true;
            this.cbClientEcho.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbClientEcho.Location = new System.Drawing.Point(268, 83);
            this.cbClientEcho.Name = "cbClientEcho";
            this.cbClientEcho.Size = new System.Drawing.Size(173, 21);
            this.cbClientEcho.TabIndex = 51;
            this.cbClientEcho.SelectedIndexChanged += new System.EventHandler(this.cbClientEcho_SelectedIndexChanged);
            // 
            // cbClientResponse
            // 
            this.cbClientResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClientResponse.FormattingEnabled = true;
            this.cbClientResponse.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.cbClientResponse.Location = new System.Drawing.Point(268, 125);
            this.cbClientResponse.Name = "cbClientResponse";
            this.cbClientResponse.Size = new System.Drawing.Size(173, 21);
            this.cbClientResponse.TabIndex = 50;
            this.cbClientResponse.SelectedIndexChanged += new System.EventHandler(this.cbClientResponse_SelectedIndexChanged);
            // 
            // cbClientTrigger
            // 
            this.cbClientTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClientTrigger.FormattingEnabled = true;
            this.cbClientTrigger.Items.AddRange(new object[] {
            "Command",
            "Legal Stream",
            "Industrial Stream"});
            this.cbClientTrigger.Location = new System.Drawing.Point(268, 174);
            this.cbClientTrigger.Name = "cbClientTrigger";
            this.cbClientTrigger.Size = new System.Drawing.Size(173, 21);
            this.cbClientTrigger.TabIndex = 49;
            this.cbClientTrigger.SelectedIndexChanged += new System.EventHandler(this.cbClientTrigger_SelectedIndexChanged);
            // 
            // cbClientTermin
            // 
            this.cbClientTermin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClientTermin.FormattingEnabled = true;
            this.cbClientTermin.Items.AddRange(new object[] {
            "CR/LF",
            "CR"});
            this.cbClientTermin.Location = new System.Drawing.Point(268, 39);
            this.cbClientTermin.Name = "cbClientTermin";
            this.cbClientTermin.Size = new System.Drawing.Size(173, 21);
            this.cbClientTermin.TabIndex = 48;
            this.cbClientTermin.SelectedIndexChanged += new System.EventHandler(this.cbClientTermin_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(265, 160);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(179, 16);
            this.label25.TabIndex = 46;
            this.label25.Text = "Trigger";
            // 
            // txtClientTimeout
            // 
            this.txtClientTimeout.Location = new System.Drawing.Point(32, 173);
            this.txtClientTimeout.Name = "txtClientTimeout";
            this.txtClientTimeout.Size = new System.Drawing.Size(176, 20);
            this.txtClientTimeout.TabIndex = 45;
            this.txtClientTimeout.Leave += new System.EventHandler(this.txtClientTimeout_Leave);
            this.txtClientTimeout.TextChanged += new System.EventHandler(this.txtClientTimeout_TextChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(29, 158);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(179, 16);
            this.label23.TabIndex = 44;
            this.label23.Text = "Disconnect Time  (0 - 60 secs)";
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(265, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(179, 16);
            this.label24.TabIndex = 42;
            this.label24.Text = "Line Termination";
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(265, 110);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(179, 16);
            this.label21.TabIndex = 38;
            this.label21.Text = "Response";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(265, 70);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(176, 16);
            this.label19.TabIndex = 36;
            this.label19.Text = "Echo";
            // 
            // txtClientEndOfLineDelay
            // 
            this.txtClientEndOfLineDelay.Location = new System.Drawing.Point(32, 127);
            this.txtClientEndOfLineDelay.Name = "txtClientEndOfLineDelay";
            this.txtClientEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
            this.txtClientEndOfLineDelay.TabIndex = 35;
            this.txtClientEndOfLineDelay.Leave += new System.EventHandler(this.txtClientEndOfLineDelay_Leave);
            this.txtClientEndOfLineDelay.TextChanged += new System.EventHandler(this.txtClientEndOfLineDelay_TextChanged);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(29, 112);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(212, 16);
            this.label18.TabIndex = 34;
            this.label18.Text = "End Of Line Delay  (0-255 in .1 sec interv)";
            // 
            // txtClientRemoteServerPort
            // 
            this.txtClientRemoteServerPort.Location = new System.Drawing.Point(32, 83);
            this.txtClientRemoteServerPort.Name = "txtClientRemoteServerPort";
            this.txtClientRemoteServerPort.Size = new System.Drawing.Size(176, 20);
            this.txtClientRemoteServerPort.TabIndex = 29;
            this.txtClientRemoteServerPort.Leave += new System.EventHandler(this.remoteServerPortTextBox_Leave);
            this.txtClientRemoteServerPort.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(29, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(212, 16);
            this.label9.TabIndex = 28;
            this.label9.Text = "Remote Server Port  (1025 - 65535)";
            // 
            // txtClientRemoteServerIP
            // 
            this.txtClientRemoteServerIP.Location = new System.Drawing.Point(32, 39);
            this.txtClientRemoteServerIP.Name = "txtClientRemoteServerIP";
            this.txtClientRemoteServerIP.Size = new System.Drawing.Size(176, 20);
            this.txtClientRemoteServerIP.TabIndex = 27;
            this.txtClientRemoteServerIP.Leave += new System.EventHandler(this.remoteServerAddressTextBox_Leave);
            this.txtClientRemoteServerIP.TextChanged += new System.EventHandler(this.remoteServerAddressTextBox_TextChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(29, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 26;
            this.label8.Text = "Remote Server IP Address";
            // 
            // wifiAdapterTab
            // 
            this.wifiAdapterTab.Controls.Add(this.wifiLineTerminationList);
            this.wifiAdapterTab.Controls.Add(this.label20);
            this.wifiAdapterTab.Controls.Add(this.wifiEndOfLineDelay);
            this.wifiAdapterTab.Controls.Add(this.label15);
            this.wifiAdapterTab.Controls.Add(this.wifiEchoList);
            this.wifiAdapterTab.Controls.Add(this.wifiResponseList);
            this.wifiAdapterTab.Controls.Add(this.label5);
            this.wifiAdapterTab.Controls.Add(this.label17);
            this.wifiAdapterTab.Controls.Add(this.label49);
            this.wifiAdapterTab.Controls.Add(this.wifiEnableList);
            this.wifiAdapterTab.Controls.Add(this.label37);
            this.wifiAdapterTab.Controls.Add(this.wifiTriggerList);
            this.wifiAdapterTab.Location = new System.Drawing.Point(4, 22);
            this.wifiAdapterTab.Name = "wifiAdapterTab";
            this.wifiAdapterTab.Padding = new System.Windows.Forms.Padding(3);
            this.wifiAdapterTab.Size = new System.Drawing.Size(476, 394);
            this.wifiAdapterTab.TabIndex = 8;
            this.wifiAdapterTab.Text = "Wi-Fi® Adapter";
            this.wifiAdapterTab.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.Location = new System.Drawing.Point(34, 24);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(176, 16);
            this.label49.TabIndex = 0;
            this.label49.Text = "Enable";
            // 
            // wifiEnableList
            // 
            this.wifiEnableList.Location = new System.Drawing.Point(37, 43);
            this.wifiEnableList.Name = "wifiEnableList";
            this.wifiEnableList.Size = new System.Drawing.Size(176, 43);
            this.wifiEnableList.TabIndex = 1;
            this.wifiEnableList.SelectedIndexChanged += new System.EventHandler(this.wifiEnableList_SelectedIndexChanged);
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Location = new System.Drawing.Point(264, 24);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(176, 16);
            this.label37.TabIndex = 4;
            this.label37.Text = "Trigger";
            // 
            // wifiTriggerList
            // 
            this.wifiTriggerList.Location = new System.Drawing.Point(267, 43);
            this.wifiTriggerList.Name = "wifiTriggerList";
            this.wifiTriggerList.Size = new System.Drawing.Size(176, 43);
            this.wifiTriggerList.TabIndex = 5;
            this.wifiTriggerList.SelectedIndexChanged += new System.EventHandler(this.wifiTriggerList_SelectedIndexChanged);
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
            this.lblTitle.Size = new System.Drawing.Size(695, 32);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Ethernet TCP";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wifiEchoList
            // 
            this.wifiEchoList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wifiEchoList.FormattingEnabled = true;
            this.wifiEchoList.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.wifiEchoList.Location = new System.Drawing.Point(270, 114);
            this.wifiEchoList.Name = "wifiEchoList";
            this.wifiEchoList.Size = new System.Drawing.Size(173, 21);
            this.wifiEchoList.TabIndex = 7;
            this.wifiEchoList.SelectedIndexChanged += new System.EventHandler(this.wifiEchoList_SelectedIndexChanged);
            // 
            // wifiResponseList
            // 
            this.wifiResponseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wifiResponseList.FormattingEnabled = true;
            this.wifiResponseList.Items.AddRange(new object[] {
            "On",
            "Off"});
            this.wifiResponseList.Location = new System.Drawing.Point(270, 159);
            this.wifiResponseList.Name = "wifiResponseList";
            this.wifiResponseList.Size = new System.Drawing.Size(173, 21);
            this.wifiResponseList.TabIndex = 9;
            this.wifiResponseList.SelectedIndexChanged += new System.EventHandler(this.wifiResponseList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(267, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Echo";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(267, 144);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(179, 16);
            this.label17.TabIndex = 8;
            this.label17.Text = "Response";
            // 
            // wifiEndOfLineDelay
            // 
            this.wifiEndOfLineDelay.Location = new System.Drawing.Point(37, 114);
            this.wifiEndOfLineDelay.Name = "wifiEndOfLineDelay";
            this.wifiEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
            this.wifiEndOfLineDelay.TabIndex = 3;
            this.wifiEndOfLineDelay.TextChanged += new System.EventHandler(this.wifiEndOfLineDelay_TextChanged);
            this.wifiEndOfLineDelay.Leave += new System.EventHandler(this.wifiEndOfLineDelay_Leave);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(34, 99);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(212, 16);
            this.label15.TabIndex = 2;
            this.label15.Text = "End Of Line Delay  (0-255 in .1 sec interv)";
            // 
            // wifiLineTerminationList
            // 
            this.wifiLineTerminationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wifiLineTerminationList.FormattingEnabled = true;
            this.wifiLineTerminationList.Items.AddRange(new object[] {
            "CR/LF",
            "CR"});
            this.wifiLineTerminationList.Location = new System.Drawing.Point(270, 208);
            this.wifiLineTerminationList.Name = "wifiLineTerminationList";
            this.wifiLineTerminationList.Size = new System.Drawing.Size(173, 21);
            this.wifiLineTerminationList.TabIndex = 50;
            this.wifiLineTerminationList.SelectedIndexChanged += new System.EventHandler(this.wifiLineTerminationList_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(267, 193);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(179, 16);
            this.label20.TabIndex = 49;
            this.label20.Text = "Line Termination";
            // 
            // EthernetTCPControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblTitle);
            this.Name = "EthernetTCPControl";
            this.Size = new System.Drawing.Size(695, 500);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpServer.ResumeLayout(false);
            this.tpServer.PerformLayout();
            this.tpClient.ResumeLayout(false);
            this.tpClient.PerformLayout();
            this.wifiAdapterTab.ResumeLayout(false);
            this.wifiAdapterTab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
