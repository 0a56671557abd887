// From 016_EVTADORRevolutionrev880v302/src/Network/EthernetTCPControl.Designer.cs, namespace renamed: the Ethernet TCP screen's controls.
namespace EVTADOR.Revolution.rev882is.v2.Network
{
  partial class EthernetTCPControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ImageList imageList2;
    private System.Windows.Forms.ErrorProvider errorProvider1;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTCPControl));
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.imageList2 = new System.Windows.Forms.ImageList(this.components);
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.panel2 = new System.Windows.Forms.Panel();
      this.tabSections = new System.Windows.Forms.TabControl();
      this.tpGeneral = new System.Windows.Forms.TabPage();
      this.localHostnameTextBox = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.defaultGatewayTextBox = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.secondaryDnsTextBox = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.primaryDnsTextBox = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.netmaskTextBox = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.dhcpList = new System.Windows.Forms.ListBox();
      this.ipAddressTextBox = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.tpServer = new System.Windows.Forms.TabPage();
      this.cbServerEcho = new System.Windows.Forms.ComboBox();
      this.cbServerResponse = new System.Windows.Forms.ComboBox();
      this.cbServerTrigger = new System.Windows.Forms.ComboBox();
      this.cbServerTermin = new System.Windows.Forms.ComboBox();
      this.txtServerPort = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.txtServerEndOfLineDelay = new System.Windows.Forms.TextBox();
      this.label20 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.label16 = new System.Windows.Forms.Label();
      this.txtServerTimeout = new System.Windows.Forms.TextBox();
      this.label15 = new System.Windows.Forms.Label();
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
      this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.panel2.SuspendLayout();
      this.tabSections.SuspendLayout();
      this.tpGeneral.SuspendLayout();
      this.tpServer.SuspendLayout();
      this.tpClient.SuspendLayout();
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
      this.tabSections.Location = new System.Drawing.Point(4, 4);
      this.tabSections.Name = "tabSections";
      this.tabSections.SelectedIndex = 0;
      this.tabSections.Size = new System.Drawing.Size(484, 420);
      this.tabSections.TabIndex = 0;
      // 
      // tpGeneral
      // 
      this.tpGeneral.Controls.Add(this.localHostnameTextBox);
      this.tpGeneral.Controls.Add(this.label10);
      this.tpGeneral.Controls.Add(this.defaultGatewayTextBox);
      this.tpGeneral.Controls.Add(this.label6);
      this.tpGeneral.Controls.Add(this.secondaryDnsTextBox);
      this.tpGeneral.Controls.Add(this.label5);
      this.tpGeneral.Controls.Add(this.primaryDnsTextBox);
      this.tpGeneral.Controls.Add(this.label4);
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
      this.tpGeneral.Text = "General";
      this.tpGeneral.UseVisualStyleBackColor = true;
      // 
      // localHostnameTextBox
      // 
      this.localHostnameTextBox.Location = new System.Drawing.Point(50, 319);
      this.localHostnameTextBox.Name = "localHostnameTextBox";
      this.localHostnameTextBox.Size = new System.Drawing.Size(176, 20);
      this.localHostnameTextBox.TabIndex = 27;
      this.localHostnameTextBox.Visible = false;
      this.localHostnameTextBox.TextChanged += new System.EventHandler(this.localHostnameTextBox_TextChanged);
      this.localHostnameTextBox.Layout += new System.Windows.Forms.LayoutEventHandler(this.localHostnameTextBox_Leave);
      // 
      // label10
      // 
      this.label10.BackColor = System.Drawing.Color.Transparent;
      this.label10.Location = new System.Drawing.Point(47, 300);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(176, 16);
      this.label10.TabIndex = 26;
      this.label10.Text = "Local Hostname";
      this.label10.Visible = false;
      // 
      // defaultGatewayTextBox
      // 
      this.defaultGatewayTextBox.Location = new System.Drawing.Point(50, 191);
      this.defaultGatewayTextBox.Name = "defaultGatewayTextBox";
      this.defaultGatewayTextBox.Size = new System.Drawing.Size(176, 20);
      this.defaultGatewayTextBox.TabIndex = 19;
      this.defaultGatewayTextBox.TextChanged += new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
      this.defaultGatewayTextBox.Leave += new System.EventHandler(this.defaultGatewayTextBox_Leave);
      // 
      // label6
      // 
      this.label6.BackColor = System.Drawing.Color.Transparent;
      this.label6.Location = new System.Drawing.Point(47, 172);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(176, 16);
      this.label6.TabIndex = 18;
      this.label6.Text = "Default Gateway";
      // 
      // secondaryDnsTextBox
      // 
      this.secondaryDnsTextBox.Location = new System.Drawing.Point(50, 275);
      this.secondaryDnsTextBox.Name = "secondaryDnsTextBox";
      this.secondaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
      this.secondaryDnsTextBox.TabIndex = 23;
      this.secondaryDnsTextBox.TextChanged += new System.EventHandler(this.secondaryDnsTextBox_TextChanged);
      this.secondaryDnsTextBox.Leave += new System.EventHandler(this.secondaryDnsTextBox_Leave);
      // 
      // label5
      // 
      this.label5.BackColor = System.Drawing.Color.Transparent;
      this.label5.Location = new System.Drawing.Point(47, 256);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(176, 16);
      this.label5.TabIndex = 22;
      this.label5.Text = "Secondary DNS";
      // 
      // primaryDnsTextBox
      // 
      this.primaryDnsTextBox.Location = new System.Drawing.Point(50, 233);
      this.primaryDnsTextBox.Name = "primaryDnsTextBox";
      this.primaryDnsTextBox.Size = new System.Drawing.Size(176, 20);
      this.primaryDnsTextBox.TabIndex = 21;
      this.primaryDnsTextBox.TextChanged += new System.EventHandler(this.primaryDnsTextBox_TextChanged);
      this.primaryDnsTextBox.Leave += new System.EventHandler(this.primaryDnsTextBox_Leave);
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.Transparent;
      this.label4.Location = new System.Drawing.Point(47, 214);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(176, 16);
      this.label4.TabIndex = 20;
      this.label4.Text = "Primary DNS";
      // 
      // netmaskTextBox
      // 
      this.netmaskTextBox.Location = new System.Drawing.Point(50, 144);
      this.netmaskTextBox.Name = "netmaskTextBox";
      this.netmaskTextBox.Size = new System.Drawing.Size(176, 20);
      this.netmaskTextBox.TabIndex = 17;
      this.netmaskTextBox.TextChanged += new System.EventHandler(this.netmaskTextBox_TextChanged);
      this.netmaskTextBox.Leave += new System.EventHandler(this.netmaskTextBox_Leave);
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.Location = new System.Drawing.Point(47, 125);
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
      this.dhcpList.Size = new System.Drawing.Size(176, 43);
      this.dhcpList.TabIndex = 13;
      this.dhcpList.SelectedIndexChanged += new System.EventHandler(this.dhcpList_SelectedIndexChanged);
      this.dhcpList.Leave += new System.EventHandler(this.defaultGatewayTextBox_Leave);
      // 
      // ipAddressTextBox
      // 
      this.ipAddressTextBox.Location = new System.Drawing.Point(50, 102);
      this.ipAddressTextBox.Name = "ipAddressTextBox";
      this.ipAddressTextBox.Size = new System.Drawing.Size(176, 20);
      this.ipAddressTextBox.TabIndex = 15;
      this.ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
      this.ipAddressTextBox.Leave += new System.EventHandler(this.ipAddressTextBox_Leave);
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
      this.tpServer.Controls.Add(this.cbServerEcho);
      this.tpServer.Controls.Add(this.cbServerResponse);
      this.tpServer.Controls.Add(this.cbServerTrigger);
      this.tpServer.Controls.Add(this.cbServerTermin);
      this.tpServer.Controls.Add(this.txtServerPort);
      this.tpServer.Controls.Add(this.label7);
      this.tpServer.Controls.Add(this.txtServerEndOfLineDelay);
      this.tpServer.Controls.Add(this.label20);
      this.tpServer.Controls.Add(this.label11);
      this.tpServer.Controls.Add(this.label16);
      this.tpServer.Controls.Add(this.txtServerTimeout);
      this.tpServer.Controls.Add(this.label15);
      this.tpServer.Controls.Add(this.label14);
      this.tpServer.Controls.Add(this.label12);
      this.tpServer.Location = new System.Drawing.Point(4, 22);
      this.tpServer.Name = "tpServer";
      this.tpServer.Padding = new System.Windows.Forms.Padding(3);
      this.tpServer.Size = new System.Drawing.Size(476, 394);
      this.tpServer.TabIndex = 5;
      this.tpServer.Text = "Server";
      this.tpServer.UseVisualStyleBackColor = true;
      // 
      // cbServerEcho
      // 
      this.cbServerEcho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbServerEcho.FormattingEnabled = true;
      this.cbServerEcho.Items.AddRange(new object[] {
            "On",
            "Off"});
      this.cbServerEcho.Location = new System.Drawing.Point(47, 79);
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
      this.cbServerResponse.Location = new System.Drawing.Point(47, 122);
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
      this.cbServerTrigger.Location = new System.Drawing.Point(47, 253);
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
      this.cbServerTermin.Location = new System.Drawing.Point(47, 165);
      this.cbServerTermin.Name = "cbServerTermin";
      this.cbServerTermin.Size = new System.Drawing.Size(173, 21);
      this.cbServerTermin.TabIndex = 40;
      this.cbServerTermin.SelectedIndexChanged += new System.EventHandler(this.cbServerTermin_SelectedIndexChanged);
      // 
      // txtServerPort
      // 
      this.txtServerPort.Location = new System.Drawing.Point(47, 40);
      this.txtServerPort.Name = "txtServerPort";
      this.txtServerPort.Size = new System.Drawing.Size(176, 20);
      this.txtServerPort.TabIndex = 39;
      this.txtServerPort.TextChanged += new System.EventHandler(this.localPortTextBox_TextChanged);
      this.txtServerPort.Leave += new System.EventHandler(this.localPortTextBox_Leave);
      // 
      // label7
      // 
      this.label7.BackColor = System.Drawing.Color.Transparent;
      this.label7.Location = new System.Drawing.Point(44, 21);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(176, 16);
      this.label7.TabIndex = 38;
      this.label7.Text = "Local Listening Port";
      // 
      // txtServerEndOfLineDelay
      // 
      this.txtServerEndOfLineDelay.Location = new System.Drawing.Point(47, 297);
      this.txtServerEndOfLineDelay.Name = "txtServerEndOfLineDelay";
      this.txtServerEndOfLineDelay.Size = new System.Drawing.Size(173, 20);
      this.txtServerEndOfLineDelay.TabIndex = 37;
      this.txtServerEndOfLineDelay.TextChanged += new System.EventHandler(this.txtServerEndOfLineDelay_TextChanged);
      // 
      // label20
      // 
      this.label20.BackColor = System.Drawing.Color.Transparent;
      this.label20.Location = new System.Drawing.Point(44, 278);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(179, 16);
      this.label20.TabIndex = 36;
      this.label20.Text = "End Of Line Delay";
      // 
      // label11
      // 
      this.label11.BackColor = System.Drawing.Color.Transparent;
      this.label11.Location = new System.Drawing.Point(44, 62);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(176, 16);
      this.label11.TabIndex = 32;
      this.label11.Text = "Echo";
      // 
      // label16
      // 
      this.label16.BackColor = System.Drawing.Color.Transparent;
      this.label16.Location = new System.Drawing.Point(44, 234);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(179, 16);
      this.label16.TabIndex = 20;
      this.label16.Text = "Trigger";
      // 
      // txtServerTimeout
      // 
      this.txtServerTimeout.Location = new System.Drawing.Point(47, 208);
      this.txtServerTimeout.Name = "txtServerTimeout";
      this.txtServerTimeout.Size = new System.Drawing.Size(176, 20);
      this.txtServerTimeout.TabIndex = 19;
      this.txtServerTimeout.TextChanged += new System.EventHandler(this.txtServerTimeout_TextChanged);
      // 
      // label15
      // 
      this.label15.BackColor = System.Drawing.Color.Transparent;
      this.label15.Location = new System.Drawing.Point(44, 189);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(179, 16);
      this.label15.TabIndex = 18;
      this.label15.Text = "Timeout";
      // 
      // label14
      // 
      this.label14.BackColor = System.Drawing.Color.Transparent;
      this.label14.Location = new System.Drawing.Point(44, 146);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(179, 16);
      this.label14.TabIndex = 16;
      this.label14.Text = "Termin";
      // 
      // label12
      // 
      this.label12.BackColor = System.Drawing.Color.Transparent;
      this.label12.Location = new System.Drawing.Point(44, 107);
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
      this.tpClient.Text = "Client";
      this.tpClient.UseVisualStyleBackColor = true;
      // 
      // cbClientEcho
      // 
      this.cbClientEcho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbClientEcho.FormattingEnabled = true;
      this.cbClientEcho.Items.AddRange(new object[] {
            "On",
            "Off"});
      this.cbClientEcho.Location = new System.Drawing.Point(48, 128);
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
      this.cbClientResponse.Location = new System.Drawing.Point(48, 171);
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
      this.cbClientTrigger.Location = new System.Drawing.Point(268, 128);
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
      this.cbClientTermin.Location = new System.Drawing.Point(268, 43);
      this.cbClientTermin.Name = "cbClientTermin";
      this.cbClientTermin.Size = new System.Drawing.Size(173, 21);
      this.cbClientTermin.TabIndex = 48;
      this.cbClientTermin.SelectedIndexChanged += new System.EventHandler(this.cbClientTermin_SelectedIndexChanged);
      // 
      // label25
      // 
      this.label25.BackColor = System.Drawing.Color.Transparent;
      this.label25.Location = new System.Drawing.Point(265, 112);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(179, 16);
      this.label25.TabIndex = 46;
      this.label25.Text = "Trigger";
      // 
      // txtClientTimeout
      // 
      this.txtClientTimeout.Location = new System.Drawing.Point(268, 86);
      this.txtClientTimeout.Name = "txtClientTimeout";
      this.txtClientTimeout.Size = new System.Drawing.Size(176, 20);
      this.txtClientTimeout.TabIndex = 45;
      this.txtClientTimeout.TextChanged += new System.EventHandler(this.txtClientTimeout_TextChanged);
      // 
      // label23
      // 
      this.label23.BackColor = System.Drawing.Color.Transparent;
      this.label23.Location = new System.Drawing.Point(265, 69);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(179, 16);
      this.label23.TabIndex = 44;
      this.label23.Text = "Timeout";
      // 
      // label24
      // 
      this.label24.BackColor = System.Drawing.Color.Transparent;
      this.label24.Location = new System.Drawing.Point(265, 24);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(179, 16);
      this.label24.TabIndex = 42;
      this.label24.Text = "Termin";
      // 
      // label21
      // 
      this.label21.BackColor = System.Drawing.Color.Transparent;
      this.label21.Location = new System.Drawing.Point(45, 154);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(179, 16);
      this.label21.TabIndex = 38;
      this.label21.Text = "Response";
      // 
      // label19
      // 
      this.label19.BackColor = System.Drawing.Color.Transparent;
      this.label19.Location = new System.Drawing.Point(45, 112);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(176, 16);
      this.label19.TabIndex = 36;
      this.label19.Text = "Echo";
      // 
      // txtClientEndOfLineDelay
      // 
      this.txtClientEndOfLineDelay.Location = new System.Drawing.Point(48, 217);
      this.txtClientEndOfLineDelay.Name = "txtClientEndOfLineDelay";
      this.txtClientEndOfLineDelay.Size = new System.Drawing.Size(176, 20);
      this.txtClientEndOfLineDelay.TabIndex = 35;
      this.txtClientEndOfLineDelay.TextChanged += new System.EventHandler(this.txtClientEndOfLineDelay_TextChanged);
      // 
      // label18
      // 
      this.label18.BackColor = System.Drawing.Color.Transparent;
      this.label18.Location = new System.Drawing.Point(45, 198);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(179, 16);
      this.label18.TabIndex = 34;
      this.label18.Text = "End Of Line Delay";
      // 
      // txtClientRemoteServerPort
      // 
      this.txtClientRemoteServerPort.Location = new System.Drawing.Point(48, 86);
      this.txtClientRemoteServerPort.Name = "txtClientRemoteServerPort";
      this.txtClientRemoteServerPort.Size = new System.Drawing.Size(176, 20);
      this.txtClientRemoteServerPort.TabIndex = 29;
      this.txtClientRemoteServerPort.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
      this.txtClientRemoteServerPort.Leave += new System.EventHandler(this.remoteServerPortTextBox_Leave);
      // 
      // label9
      // 
      this.label9.BackColor = System.Drawing.Color.Transparent;
      this.label9.Location = new System.Drawing.Point(45, 69);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(176, 16);
      this.label9.TabIndex = 28;
      this.label9.Text = "Remote Server Port";
      // 
      // txtClientRemoteServerIP
      // 
      this.txtClientRemoteServerIP.Location = new System.Drawing.Point(48, 43);
      this.txtClientRemoteServerIP.Name = "txtClientRemoteServerIP";
      this.txtClientRemoteServerIP.Size = new System.Drawing.Size(176, 20);
      this.txtClientRemoteServerIP.TabIndex = 27;
      this.txtClientRemoteServerIP.TextChanged += new System.EventHandler(this.remoteServerAddressTextBox_TextChanged);
      this.txtClientRemoteServerIP.Leave += new System.EventHandler(this.remoteServerAddressTextBox_Leave);
      // 
      // label8
      // 
      this.label8.BackColor = System.Drawing.Color.Transparent;
      this.label8.Location = new System.Drawing.Point(45, 24);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(176, 16);
      this.label8.TabIndex = 26;
      this.label8.Text = "Remote Server IP Address";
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
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TabControl tabSections;
    private System.Windows.Forms.TabPage tpServer;
    internal Library.TileLabel lblTitle;
    private System.Windows.Forms.TabPage tpClient;
    private System.Windows.Forms.TextBox txtClientRemoteServerPort;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox txtClientRemoteServerIP;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.TextBox txtServerTimeout;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TextBox txtClientEndOfLineDelay;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.TextBox txtServerEndOfLineDelay;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.TabPage tpGeneral;
    private System.Windows.Forms.TextBox localHostnameTextBox;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox defaultGatewayTextBox;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox secondaryDnsTextBox;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox primaryDnsTextBox;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox netmaskTextBox;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox dhcpList;
    private System.Windows.Forms.TextBox ipAddressTextBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtServerPort;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.TextBox txtClientTimeout;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.ComboBox cbServerTermin;
    private System.Windows.Forms.ComboBox cbClientTermin;
    private System.Windows.Forms.ComboBox cbClientTrigger;
    private System.Windows.Forms.ComboBox cbServerTrigger;
    private System.Windows.Forms.ComboBox cbServerResponse;
    private System.Windows.Forms.ComboBox cbClientResponse;
    private System.Windows.Forms.ComboBox cbServerEcho;
    private System.Windows.Forms.ComboBox cbClientEcho;
  }
}
