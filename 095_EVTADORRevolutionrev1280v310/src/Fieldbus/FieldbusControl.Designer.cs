namespace EVTADOR.Revolution.rev1280.v310.Fieldbus
{
    partial class FieldbusControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldbusControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.pnl_iRite_ADI_Input_Settings = new System.Windows.Forms.Panel();
            this.label49 = new System.Windows.Forms.Label();
            this.lb_FB_OUTPUT_TYPE = new System.Windows.Forms.ComboBox();
            this.lb_FB_INPUT_TYPE = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.tb_FB_OUTPUT_SIZE = new System.Windows.Forms.TextBox();
            this.lb_OutputSizeLabel = new System.Windows.Forms.Label();
            this.tb_FB_OUTPUT_NAME = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.tb_FB_INPUT_NAME = new System.Windows.Forms.TextBox();
            this.lb_InputSizeLabel = new System.Windows.Forms.Label();
            this.tb_FB_INPUT_SIZE = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lb_ETH_Network_Settings = new System.Windows.Forms.Label();
            this.cb_FB_PROFINET_S2REDUNDANCY = new System.Windows.Forms.CheckBox();
            this.tb_FB_PROFIBUS_NODEADDRESS = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tb_FB_DEVICENET_NODEADDRESS = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lb_iRite_ADI_Input_Settings = new System.Windows.Forms.Label();
            this.pnl_Eth_Network_Settings = new System.Windows.Forms.Panel();
            this.cb_FB_NETWORK_DHCP = new System.Windows.Forms.CheckBox();
            this.tb_FB_NETWORK_SUBNETMASK = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tb_FB_NETWORK_IPADDRESS = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_FB_NETWORK_GATEWAY = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lb_FB_DATAFORMAT_COMMAND = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lb_FB_BYTESWAP_COMMAND = new System.Windows.Forms.ListBox();
            this.txtFieldbus = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnl_ProfiNet = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.tb_FB_PROFINET_DEVICEID = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tb_FB_PROFINET_VENDORID = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.pnl_ProfiBus = new System.Windows.Forms.Panel();
            this.tb_FB_PROFIBUS_SERIALNUMBER = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tb_FB_PROFIBUS_ORDERID = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tb_FB_PROFIBUS_MANUFACTURERID = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tb_FB_PROFIBUS_IDENTNUMBER = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cb_FB_PROFIBUS_SSAENABLED = new System.Windows.Forms.CheckBox();
            this.tb_FB_PROFIBUS_BUFFERMODE = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.pnl_ModbusTCP = new System.Windows.Forms.Panel();
            this.tb_FB_MODBUS_PRODUCTCODE = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tb_FB_MODBUS_VENDORNAME = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tb_FB_MODBUS_VENDORURL = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.pnl_EthernetIP = new System.Windows.Forms.Panel();
            this.tb_FB_ETHERNETIP_VENDORID = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tb_FB_ETHERNETIP_DEVICETYPE = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tb_FB_ETHERNETIP_PRODUCTCODE = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tb_FB_ETHERNETIP_SERIALNUMBER = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pnl_EtherCat = new System.Windows.Forms.Panel();
            this.tb_FB_ETHERCAT_PRODUCTCODE = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tb_FB_ETHERCAT_REVISION = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tb_FB_ETHERCAT_VENDORID = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.pnl_DeviceNet = new System.Windows.Forms.Panel();
            this.tb_FB_DEVICENET_VENDORID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tb_FB_DEVICENET_SERIALNUMBER = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT = new System.Windows.Forms.CheckBox();
            this.tb_FB_DEVICENET_DEVICETYPE = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_FB_DEVICENET_PRODUCTCODE = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tb_FB_MODULETYPE_COMMAND = new System.Windows.Forms.TextBox();
            this.tb_FB_NETWORKTYPET_COMMAND = new System.Windows.Forms.TextBox();
            this.tb_FB_OUTPUT_WEIGHT_TYPE = new System.Windows.Forms.TextBox();
            this.tb_FB_INPUT_TYPE = new System.Windows.Forms.TextBox();
            this.tb_FB_OUTPUT_TYPE = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_FB_PRODUCTNAME_COMMAND = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.fieldbusCardsList = new System.Windows.Forms.ListView();
            this.label41 = new System.Windows.Forms.Label();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.pnl_iRite_ADI_Input_Settings.SuspendLayout();
            this.pnl_Eth_Network_Settings.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnl_ProfiNet.SuspendLayout();
            this.pnl_ProfiBus.SuspendLayout();
            this.pnl_ModbusTCP.SuspendLayout();
            this.pnl_EthernetIP.SuspendLayout();
            this.pnl_EtherCat.SuspendLayout();
            this.pnl_DeviceNet.SuspendLayout();
            this.SuspendLayout();
            // Panel1
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(840, 36);
            this.Panel1.TabIndex = 0;
            // lblTitle
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(840, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Fieldbus";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // ErrorProvider1
            this.ErrorProvider1.ContainerControl = this;
            // Panel2
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.panel3);
            this.Panel2.Controls.Add(this.splVSplitter);
            this.Panel2.Controls.Add(this.fieldbusCardsList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(840, 540);
            this.Panel2.TabIndex = 1;
            // panel3
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(134, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(698, 528);
            this.panel3.TabIndex = 3;
            // tabSections
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(481, 477);
            this.tabSections.TabIndex = 0;
            // TabPage1
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.label41);
            this.TabPage1.Controls.Add(this.pnl_iRite_ADI_Input_Settings);
            this.TabPage1.Controls.Add(this.lb_ETH_Network_Settings);
            this.TabPage1.Controls.Add(this.cb_FB_PROFINET_S2REDUNDANCY);
            this.TabPage1.Controls.Add(this.tb_FB_PROFIBUS_NODEADDRESS);
            this.TabPage1.Controls.Add(this.label27);
            this.TabPage1.Controls.Add(this.tb_FB_DEVICENET_NODEADDRESS);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.lb_iRite_ADI_Input_Settings);
            this.TabPage1.Controls.Add(this.pnl_Eth_Network_Settings);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.lb_FB_DATAFORMAT_COMMAND);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.lb_FB_BYTESWAP_COMMAND);
            this.TabPage1.Controls.Add(this.txtFieldbus);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(473, 451);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // pnl_iRite_ADI_Input_Settings
            this.pnl_iRite_ADI_Input_Settings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.label49);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.lb_FB_OUTPUT_TYPE);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.lb_FB_INPUT_TYPE);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.label51);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.label50);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.label48);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.label47);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.tb_FB_OUTPUT_SIZE);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.lb_OutputSizeLabel);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.tb_FB_OUTPUT_NAME);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.label44);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.tb_FB_INPUT_NAME);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.lb_InputSizeLabel);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.tb_FB_INPUT_SIZE);
            this.pnl_iRite_ADI_Input_Settings.Controls.Add(this.label6);
            this.pnl_iRite_ADI_Input_Settings.Location = new System.Drawing.Point(257, 127);
            this.pnl_iRite_ADI_Input_Settings.Name = "pnl_iRite_ADI_Input_Settings";
            this.pnl_iRite_ADI_Input_Settings.Size = new System.Drawing.Size(177, 313);
            this.pnl_iRite_ADI_Input_Settings.TabIndex = 107;
            // label49
            this.label49.BackColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(0, 154);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(177, 1);
            this.label49.TabIndex = 94;
            // lb_FB_OUTPUT_TYPE
            this.lb_FB_OUTPUT_TYPE.FormattingEnabled = true;
            this.lb_FB_OUTPUT_TYPE.Location = new System.Drawing.Point(13, 237);
            this.lb_FB_OUTPUT_TYPE.Name = "lb_FB_OUTPUT_TYPE";
            this.lb_FB_OUTPUT_TYPE.Size = new System.Drawing.Size(148, 21);
            this.lb_FB_OUTPUT_TYPE.TabIndex = 107;
            this.lb_FB_OUTPUT_TYPE.SelectedIndexChanged += new System.EventHandler(this.lb_FB_OUTPUT_TYPE_SelectedIndexChanged);
            // lb_FB_INPUT_TYPE
            this.lb_FB_INPUT_TYPE.FormattingEnabled = true;
            this.lb_FB_INPUT_TYPE.Location = new System.Drawing.Point(13, 82);
            this.lb_FB_INPUT_TYPE.Name = "lb_FB_INPUT_TYPE";
            this.lb_FB_INPUT_TYPE.Size = new System.Drawing.Size(148, 21);
            this.lb_FB_INPUT_TYPE.TabIndex = 106;
            this.lb_FB_INPUT_TYPE.SelectedIndexChanged += new System.EventHandler(this.lb_FB_INPUT_TYPE_SelectedIndexChanged);
            // label51
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(13, 221);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(57, 13);
            this.label51.TabIndex = 97;
            this.label51.Text = "Data Type";
            // label50
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(13, 65);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(57, 13);
            this.label50.TabIndex = 95;
            this.label50.Text = "Data Type";
            // label48
            this.label48.BackColor = System.Drawing.Color.Gainsboro;
            this.label48.Location = new System.Drawing.Point(0, 156);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(176, 16);
            this.label48.TabIndex = 93;
            this.label48.Text = "  Output:";
            // label47
            this.label47.BackColor = System.Drawing.Color.Gainsboro;
            this.label47.Location = new System.Drawing.Point(0, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(176, 16);
            this.label47.TabIndex = 92;
            this.label47.Text = "  Input:";
            // tb_FB_OUTPUT_SIZE
            this.tb_FB_OUTPUT_SIZE.Location = new System.Drawing.Point(13, 280);
            this.tb_FB_OUTPUT_SIZE.Name = "tb_FB_OUTPUT_SIZE";
            this.tb_FB_OUTPUT_SIZE.Size = new System.Drawing.Size(148, 21);
            this.tb_FB_OUTPUT_SIZE.TabIndex = 89;
            this.tb_FB_OUTPUT_SIZE.TextChanged += new System.EventHandler(this.tb_FB_OUTPUT_SIZE_TextChanged);
            this.tb_FB_OUTPUT_SIZE.Leave += new System.EventHandler(this.tb_FB_OUTPUT_SIZE_Leave);
            // lb_OutputSizeLabel
            this.lb_OutputSizeLabel.AutoSize = true;
            this.lb_OutputSizeLabel.Location = new System.Drawing.Point(13, 264);
            this.lb_OutputSizeLabel.Name = "lb_OutputSizeLabel";
            this.lb_OutputSizeLabel.Size = new System.Drawing.Size(130, 13);
            this.lb_OutputSizeLabel.TabIndex = 88;
            this.lb_OutputSizeLabel.Text = "Size (1 - 32, Multiple of 4)";
            // tb_FB_OUTPUT_NAME
            this.tb_FB_OUTPUT_NAME.Location = new System.Drawing.Point(13, 194);
            this.tb_FB_OUTPUT_NAME.Name = "tb_FB_OUTPUT_NAME";
            this.tb_FB_OUTPUT_NAME.Size = new System.Drawing.Size(148, 21);
            this.tb_FB_OUTPUT_NAME.TabIndex = 91;
            this.tb_FB_OUTPUT_NAME.TextChanged += new System.EventHandler(this.tb_FB_OUTPUT_NAME_TextChanged);
            this.tb_FB_OUTPUT_NAME.Leave += new System.EventHandler(this.tb_FB_OUTPUT_NAME_Leave);
            // label44
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(13, 178);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(99, 13);
            this.label44.TabIndex = 90;
            this.label44.Text = "Name (1 - 32 Char)";
            // tb_FB_INPUT_NAME
            this.tb_FB_INPUT_NAME.Location = new System.Drawing.Point(13, 38);
            this.tb_FB_INPUT_NAME.Name = "tb_FB_INPUT_NAME";
            this.tb_FB_INPUT_NAME.Size = new System.Drawing.Size(148, 21);
            this.tb_FB_INPUT_NAME.TabIndex = 85;
            this.tb_FB_INPUT_NAME.TextChanged += new System.EventHandler(this.tb_FB_INPUT_NAME_TextChanged);
            this.tb_FB_INPUT_NAME.Leave += new System.EventHandler(this.tb_FB_INPUT_NAME_Leave);
            // lb_InputSizeLabel
            this.lb_InputSizeLabel.AutoSize = true;
            this.lb_InputSizeLabel.Location = new System.Drawing.Point(13, 108);
            this.lb_InputSizeLabel.Name = "lb_InputSizeLabel";
            this.lb_InputSizeLabel.Size = new System.Drawing.Size(130, 13);
            this.lb_InputSizeLabel.TabIndex = 82;
            this.lb_InputSizeLabel.Text = "Size (1 - 32, Multiple of 4)";
            // tb_FB_INPUT_SIZE
            this.tb_FB_INPUT_SIZE.Location = new System.Drawing.Point(13, 124);
            this.tb_FB_INPUT_SIZE.Name = "tb_FB_INPUT_SIZE";
            this.tb_FB_INPUT_SIZE.Size = new System.Drawing.Size(148, 21);
            this.tb_FB_INPUT_SIZE.TabIndex = 83;
            this.tb_FB_INPUT_SIZE.TextChanged += new System.EventHandler(this.tb_FB_INPUT_SIZE_TextChanged);
            this.tb_FB_INPUT_SIZE.Leave += new System.EventHandler(this.tb_FB_INPUT_SIZE_Leave);
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 84;
            this.label6.Text = "Name (1 - 32 Char)";
            // lb_ETH_Network_Settings
            this.lb_ETH_Network_Settings.AutoSize = true;
            this.lb_ETH_Network_Settings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ETH_Network_Settings.Location = new System.Drawing.Point(25, 252);
            this.lb_ETH_Network_Settings.Name = "lb_ETH_Network_Settings";
            this.lb_ETH_Network_Settings.Size = new System.Drawing.Size(192, 26);
            this.lb_ETH_Network_Settings.TabIndex = 106;
            this.lb_ETH_Network_Settings.Text = "Ethernet Network Settings\r\n* Fieldbus Card Firmware V2.04+ Only";
            // cb_FB_PROFINET_S2REDUNDANCY
            this.cb_FB_PROFINET_S2REDUNDANCY.AutoSize = true;
            this.cb_FB_PROFINET_S2REDUNDANCY.Location = new System.Drawing.Point(28, 212);
            this.cb_FB_PROFINET_S2REDUNDANCY.Name = "cb_FB_PROFINET_S2REDUNDANCY";
            this.cb_FB_PROFINET_S2REDUNDANCY.Size = new System.Drawing.Size(210, 17);
            this.cb_FB_PROFINET_S2REDUNDANCY.TabIndex = 105;
            this.cb_FB_PROFINET_S2REDUNDANCY.Text = "PROFINET S2 Redundancy (M40 Only)";
            this.cb_FB_PROFINET_S2REDUNDANCY.UseVisualStyleBackColor = true;
            this.cb_FB_PROFINET_S2REDUNDANCY.CheckedChanged += new System.EventHandler(this.cb_FB_PROFINET_S2REDUNDANCY_CheckedChanged);
            // tb_FB_PROFIBUS_NODEADDRESS
            this.tb_FB_PROFIBUS_NODEADDRESS.Location = new System.Drawing.Point(28, 177);
            this.tb_FB_PROFIBUS_NODEADDRESS.Name = "tb_FB_PROFIBUS_NODEADDRESS";
            this.tb_FB_PROFIBUS_NODEADDRESS.Size = new System.Drawing.Size(165, 21);
            this.tb_FB_PROFIBUS_NODEADDRESS.TabIndex = 104;
            this.tb_FB_PROFIBUS_NODEADDRESS.TextChanged += new System.EventHandler(this.tb_FB_PROFIBUS_NODEADDRESS_TextChanged);
            this.tb_FB_PROFIBUS_NODEADDRESS.Leave += new System.EventHandler(this.tb_FB_PROFIBUS_NODEADDRESS_Leave);
            // label27
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(28, 161);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(172, 13);
            this.label27.TabIndex = 103;
            this.label27.Text = "PROFIBUS Node Address (1 - 126)";
            // tb_FB_DEVICENET_NODEADDRESS
            this.tb_FB_DEVICENET_NODEADDRESS.Location = new System.Drawing.Point(28, 133);
            this.tb_FB_DEVICENET_NODEADDRESS.Name = "tb_FB_DEVICENET_NODEADDRESS";
            this.tb_FB_DEVICENET_NODEADDRESS.Size = new System.Drawing.Size(165, 21);
            this.tb_FB_DEVICENET_NODEADDRESS.TabIndex = 102;
            this.tb_FB_DEVICENET_NODEADDRESS.TextChanged += new System.EventHandler(this.tb_FB_DEVICENET_NODEADDRESS_TextChanged);
            this.tb_FB_DEVICENET_NODEADDRESS.Leave += new System.EventHandler(this.tb_FB_DEVICENET_NODEADDRESS_Leave);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(165, 13);
            this.label8.TabIndex = 101;
            this.label8.Text = "DeviceNet Node Address (1 - 64)";
            // lb_iRite_ADI_Input_Settings
            this.lb_iRite_ADI_Input_Settings.AutoSize = true;
            this.lb_iRite_ADI_Input_Settings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_iRite_ADI_Input_Settings.Location = new System.Drawing.Point(258, 111);
            this.lb_iRite_ADI_Input_Settings.Name = "lb_iRite_ADI_Input_Settings";
            this.lb_iRite_ADI_Input_Settings.Size = new System.Drawing.Size(133, 13);
            this.lb_iRite_ADI_Input_Settings.TabIndex = 91;
            this.lb_iRite_ADI_Input_Settings.Text = "iRite Data Format Settings";
            // pnl_Eth_Network_Settings
            this.pnl_Eth_Network_Settings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Eth_Network_Settings.Controls.Add(this.cb_FB_NETWORK_DHCP);
            this.pnl_Eth_Network_Settings.Controls.Add(this.tb_FB_NETWORK_SUBNETMASK);
            this.pnl_Eth_Network_Settings.Controls.Add(this.label13);
            this.pnl_Eth_Network_Settings.Controls.Add(this.tb_FB_NETWORK_IPADDRESS);
            this.pnl_Eth_Network_Settings.Controls.Add(this.label4);
            this.pnl_Eth_Network_Settings.Controls.Add(this.tb_FB_NETWORK_GATEWAY);
            this.pnl_Eth_Network_Settings.Controls.Add(this.label15);
            this.pnl_Eth_Network_Settings.Location = new System.Drawing.Point(27, 281);
            this.pnl_Eth_Network_Settings.Name = "pnl_Eth_Network_Settings";
            this.pnl_Eth_Network_Settings.Size = new System.Drawing.Size(166, 159);
            this.pnl_Eth_Network_Settings.TabIndex = 90;
            // cb_FB_NETWORK_DHCP
            this.cb_FB_NETWORK_DHCP.AutoSize = true;
            this.cb_FB_NETWORK_DHCP.Location = new System.Drawing.Point(7, 5);
            this.cb_FB_NETWORK_DHCP.Name = "cb_FB_NETWORK_DHCP";
            this.cb_FB_NETWORK_DHCP.Size = new System.Drawing.Size(94, 17);
            this.cb_FB_NETWORK_DHCP.TabIndex = 88;
            this.cb_FB_NETWORK_DHCP.Text = "DHCP Enabled";
            this.cb_FB_NETWORK_DHCP.UseVisualStyleBackColor = true;
            this.cb_FB_NETWORK_DHCP.CheckedChanged += new System.EventHandler(this.cb_FB_NETWORK_DHCP_CheckedChanged);
            // tb_FB_NETWORK_SUBNETMASK
            this.tb_FB_NETWORK_SUBNETMASK.Location = new System.Drawing.Point(10, 85);
            this.tb_FB_NETWORK_SUBNETMASK.Name = "tb_FB_NETWORK_SUBNETMASK";
            this.tb_FB_NETWORK_SUBNETMASK.Size = new System.Drawing.Size(140, 21);
            this.tb_FB_NETWORK_SUBNETMASK.TabIndex = 87;
            this.tb_FB_NETWORK_SUBNETMASK.TextChanged += new System.EventHandler(this.tb_FB_NETWORK_SUBNETMASK_TextChanged);
            this.tb_FB_NETWORK_SUBNETMASK.Leave += new System.EventHandler(this.tb_FB_NETWORK_SUBNETMASK_Leave);
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 67);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 86;
            this.label13.Text = "Subnet";
            // tb_FB_NETWORK_IPADDRESS
            this.tb_FB_NETWORK_IPADDRESS.Location = new System.Drawing.Point(10, 42);
            this.tb_FB_NETWORK_IPADDRESS.Name = "tb_FB_NETWORK_IPADDRESS";
            this.tb_FB_NETWORK_IPADDRESS.Size = new System.Drawing.Size(140, 21);
            this.tb_FB_NETWORK_IPADDRESS.TabIndex = 85;
            this.tb_FB_NETWORK_IPADDRESS.TextChanged += new System.EventHandler(this.tb_FB_NETWORK_IPADDRESS_TextChanged);
            this.tb_FB_NETWORK_IPADDRESS.Leave += new System.EventHandler(this.tb_FB_NETWORK_IPADDRESS_Leave);
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 84;
            this.label4.Text = "IP Address";
            // tb_FB_NETWORK_GATEWAY
            this.tb_FB_NETWORK_GATEWAY.Location = new System.Drawing.Point(10, 128);
            this.tb_FB_NETWORK_GATEWAY.Name = "tb_FB_NETWORK_GATEWAY";
            this.tb_FB_NETWORK_GATEWAY.Size = new System.Drawing.Size(140, 21);
            this.tb_FB_NETWORK_GATEWAY.TabIndex = 83;
            this.tb_FB_NETWORK_GATEWAY.TextChanged += new System.EventHandler(this.tb_FB_NETWORK_GATEWAY_TextChanged);
            this.tb_FB_NETWORK_GATEWAY.Leave += new System.EventHandler(this.tb_FB_NETWORK_GATEWAY_Leave);
            // label15
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 110);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 13);
            this.label15.TabIndex = 82;
            this.label15.Text = "Gateway";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(256, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Data Format";
            // lb_FB_DATAFORMAT_COMMAND
            this.lb_FB_DATAFORMAT_COMMAND.FormattingEnabled = true;
            this.lb_FB_DATAFORMAT_COMMAND.Location = new System.Drawing.Point(257, 53);
            this.lb_FB_DATAFORMAT_COMMAND.Name = "lb_FB_DATAFORMAT_COMMAND";
            this.lb_FB_DATAFORMAT_COMMAND.Size = new System.Drawing.Size(177, 43);
            this.lb_FB_DATAFORMAT_COMMAND.TabIndex = 10;
            this.lb_FB_DATAFORMAT_COMMAND.SelectedIndexChanged += new System.EventHandler(this.lb_FB_DATAFORMAT_COMMAND_SelectedIndexChanged);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data Swap";
            // lb_FB_BYTESWAP_COMMAND
            this.lb_FB_BYTESWAP_COMMAND.FormattingEnabled = true;
            this.lb_FB_BYTESWAP_COMMAND.Location = new System.Drawing.Point(28, 53);
            this.lb_FB_BYTESWAP_COMMAND.Name = "lb_FB_BYTESWAP_COMMAND";
            this.lb_FB_BYTESWAP_COMMAND.Size = new System.Drawing.Size(165, 56);
            this.lb_FB_BYTESWAP_COMMAND.TabIndex = 1;
            this.lb_FB_BYTESWAP_COMMAND.SelectedIndexChanged += new System.EventHandler(this.lb_FB_BYTESWAP_COMMAND_SelectedIndexChanged);
            // txtFieldbus
            this.txtFieldbus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFieldbus.Location = new System.Drawing.Point(3, 3);
            this.txtFieldbus.Name = "txtFieldbus";
            this.txtFieldbus.Size = new System.Drawing.Size(467, 445);
            this.txtFieldbus.TabIndex = 0;
            this.txtFieldbus.Text = "Add a Fieldbus card to the Hardware Configuration\r\nto enable this section";
            this.txtFieldbus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tabPage2
            this.tabPage2.Controls.Add(this.pnl_ProfiNet);
            this.tabPage2.Controls.Add(this.pnl_ProfiBus);
            this.tabPage2.Controls.Add(this.pnl_ModbusTCP);
            this.tabPage2.Controls.Add(this.pnl_EthernetIP);
            this.tabPage2.Controls.Add(this.pnl_EtherCat);
            this.tabPage2.Controls.Add(this.pnl_DeviceNet);
            this.tabPage2.Controls.Add(this.tb_FB_MODULETYPE_COMMAND);
            this.tabPage2.Controls.Add(this.tb_FB_NETWORKTYPET_COMMAND);
            this.tabPage2.Controls.Add(this.tb_FB_OUTPUT_WEIGHT_TYPE);
            this.tabPage2.Controls.Add(this.tb_FB_INPUT_TYPE);
            this.tabPage2.Controls.Add(this.tb_FB_OUTPUT_TYPE);
            this.tabPage2.Controls.Add(this.label46);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label43);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.tb_FB_PRODUCTNAME_COMMAND);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.label42);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(473, 433);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "Details";
            this.tabPage2.UseVisualStyleBackColor = true;
            // pnl_ProfiNet
            this.pnl_ProfiNet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_ProfiNet.Controls.Add(this.label34);
            this.pnl_ProfiNet.Controls.Add(this.tb_FB_PROFINET_DEVICEID);
            this.pnl_ProfiNet.Controls.Add(this.label32);
            this.pnl_ProfiNet.Controls.Add(this.tb_FB_PROFINET_VENDORID);
            this.pnl_ProfiNet.Controls.Add(this.label33);
            this.pnl_ProfiNet.Location = new System.Drawing.Point(265, 86);
            this.pnl_ProfiNet.Name = "pnl_ProfiNet";
            this.pnl_ProfiNet.Size = new System.Drawing.Size(182, 284);
            this.pnl_ProfiNet.TabIndex = 106;
            this.pnl_ProfiNet.Visible = false;
            // label34
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(2, 2);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(57, 13);
            this.label34.TabIndex = 56;
            this.label34.Text = "PROFINET";
            // tb_FB_PROFINET_DEVICEID
            this.tb_FB_PROFINET_DEVICEID.Location = new System.Drawing.Point(9, 43);
            this.tb_FB_PROFINET_DEVICEID.Name = "tb_FB_PROFINET_DEVICEID";
            this.tb_FB_PROFINET_DEVICEID.ReadOnly = true;
            this.tb_FB_PROFINET_DEVICEID.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_PROFINET_DEVICEID.TabIndex = 85;
            // label32
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(9, 27);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 13);
            this.label32.TabIndex = 84;
            this.label32.Text = "Device ID";
            // tb_FB_PROFINET_VENDORID
            this.tb_FB_PROFINET_VENDORID.Location = new System.Drawing.Point(9, 88);
            this.tb_FB_PROFINET_VENDORID.Name = "tb_FB_PROFINET_VENDORID";
            this.tb_FB_PROFINET_VENDORID.ReadOnly = true;
            this.tb_FB_PROFINET_VENDORID.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_PROFINET_VENDORID.TabIndex = 83;
            // label33
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(9, 71);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(55, 13);
            this.label33.TabIndex = 82;
            this.label33.Text = "Vendor ID";
            // pnl_ProfiBus
            this.pnl_ProfiBus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_ProfiBus.Controls.Add(this.tb_FB_PROFIBUS_SERIALNUMBER);
            this.pnl_ProfiBus.Controls.Add(this.label40);
            this.pnl_ProfiBus.Controls.Add(this.tb_FB_PROFIBUS_ORDERID);
            this.pnl_ProfiBus.Controls.Add(this.label39);
            this.pnl_ProfiBus.Controls.Add(this.tb_FB_PROFIBUS_MANUFACTURERID);
            this.pnl_ProfiBus.Controls.Add(this.label38);
            this.pnl_ProfiBus.Controls.Add(this.tb_FB_PROFIBUS_IDENTNUMBER);
            this.pnl_ProfiBus.Controls.Add(this.label37);
            this.pnl_ProfiBus.Controls.Add(this.cb_FB_PROFIBUS_SSAENABLED);
            this.pnl_ProfiBus.Controls.Add(this.tb_FB_PROFIBUS_BUFFERMODE);
            this.pnl_ProfiBus.Controls.Add(this.label35);
            this.pnl_ProfiBus.Controls.Add(this.label36);
            this.pnl_ProfiBus.Location = new System.Drawing.Point(255, 94);
            this.pnl_ProfiBus.Name = "pnl_ProfiBus";
            this.pnl_ProfiBus.Size = new System.Drawing.Size(182, 284);
            this.pnl_ProfiBus.TabIndex = 107;
            this.pnl_ProfiBus.Visible = false;
            // tb_FB_PROFIBUS_SERIALNUMBER
            this.tb_FB_PROFIBUS_SERIALNUMBER.Location = new System.Drawing.Point(9, 243);
            this.tb_FB_PROFIBUS_SERIALNUMBER.Name = "tb_FB_PROFIBUS_SERIALNUMBER";
            this.tb_FB_PROFIBUS_SERIALNUMBER.ReadOnly = true;
            this.tb_FB_PROFIBUS_SERIALNUMBER.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_PROFIBUS_SERIALNUMBER.TabIndex = 97;
            // label40
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(9, 226);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(73, 13);
            this.label40.TabIndex = 96;
            this.label40.Text = "Serial Number";
            // tb_FB_PROFIBUS_ORDERID
            this.tb_FB_PROFIBUS_ORDERID.Location = new System.Drawing.Point(8, 198);
            this.tb_FB_PROFIBUS_ORDERID.Name = "tb_FB_PROFIBUS_ORDERID";
            this.tb_FB_PROFIBUS_ORDERID.ReadOnly = true;
            this.tb_FB_PROFIBUS_ORDERID.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_PROFIBUS_ORDERID.TabIndex = 95;
            // label39
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 181);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(49, 13);
            this.label39.TabIndex = 94;
            this.label39.Text = "Order ID";
            // tb_FB_PROFIBUS_MANUFACTURERID
            this.tb_FB_PROFIBUS_MANUFACTURERID.Location = new System.Drawing.Point(8, 153);
            this.tb_FB_PROFIBUS_MANUFACTURERID.Name = "tb_FB_PROFIBUS_MANUFACTURERID";
            this.tb_FB_PROFIBUS_MANUFACTURERID.ReadOnly = true;
            this.tb_FB_PROFIBUS_MANUFACTURERID.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_PROFIBUS_MANUFACTURERID.TabIndex = 93;
            // label38
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 136);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(86, 13);
            this.label38.TabIndex = 92;
            this.label38.Text = "Manufacturer ID";
            // tb_FB_PROFIBUS_IDENTNUMBER
            this.tb_FB_PROFIBUS_IDENTNUMBER.Location = new System.Drawing.Point(9, 108);
            this.tb_FB_PROFIBUS_IDENTNUMBER.Name = "tb_FB_PROFIBUS_IDENTNUMBER";
            this.tb_FB_PROFIBUS_IDENTNUMBER.ReadOnly = true;
            this.tb_FB_PROFIBUS_IDENTNUMBER.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_PROFIBUS_IDENTNUMBER.TabIndex = 91;
            // label37
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(9, 91);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(58, 13);
            this.label37.TabIndex = 90;
            this.label37.Text = "ID Number";
            // cb_FB_PROFIBUS_SSAENABLED
            this.cb_FB_PROFIBUS_SSAENABLED.AutoSize = true;
            this.cb_FB_PROFIBUS_SSAENABLED.Location = new System.Drawing.Point(10, 23);
            this.cb_FB_PROFIBUS_SSAENABLED.Name = "cb_FB_PROFIBUS_SSAENABLED";
            this.cb_FB_PROFIBUS_SSAENABLED.Size = new System.Drawing.Size(86, 17);
            this.cb_FB_PROFIBUS_SSAENABLED.TabIndex = 89;
            this.cb_FB_PROFIBUS_SSAENABLED.Text = "SSA Enabled";
            this.cb_FB_PROFIBUS_SSAENABLED.UseVisualStyleBackColor = true;
            // tb_FB_PROFIBUS_BUFFERMODE
            this.tb_FB_PROFIBUS_BUFFERMODE.Location = new System.Drawing.Point(9, 63);
            this.tb_FB_PROFIBUS_BUFFERMODE.Name = "tb_FB_PROFIBUS_BUFFERMODE";
            this.tb_FB_PROFIBUS_BUFFERMODE.ReadOnly = true;
            this.tb_FB_PROFIBUS_BUFFERMODE.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_PROFIBUS_BUFFERMODE.TabIndex = 83;
            // label35
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(9, 46);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(66, 13);
            this.label35.TabIndex = 82;
            this.label35.Text = "Buffer Mode";
            // label36
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(2, 2);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(57, 13);
            this.label36.TabIndex = 56;
            this.label36.Text = "PROFIBUS";
            // pnl_ModbusTCP
            this.pnl_ModbusTCP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_ModbusTCP.Controls.Add(this.tb_FB_MODBUS_PRODUCTCODE);
            this.pnl_ModbusTCP.Controls.Add(this.label28);
            this.pnl_ModbusTCP.Controls.Add(this.tb_FB_MODBUS_VENDORNAME);
            this.pnl_ModbusTCP.Controls.Add(this.label29);
            this.pnl_ModbusTCP.Controls.Add(this.tb_FB_MODBUS_VENDORURL);
            this.pnl_ModbusTCP.Controls.Add(this.label30);
            this.pnl_ModbusTCP.Controls.Add(this.label31);
            this.pnl_ModbusTCP.Location = new System.Drawing.Point(243, 102);
            this.pnl_ModbusTCP.Name = "pnl_ModbusTCP";
            this.pnl_ModbusTCP.Size = new System.Drawing.Size(182, 284);
            this.pnl_ModbusTCP.TabIndex = 105;
            this.pnl_ModbusTCP.Visible = false;
            // tb_FB_MODBUS_PRODUCTCODE
            this.tb_FB_MODBUS_PRODUCTCODE.Location = new System.Drawing.Point(10, 41);
            this.tb_FB_MODBUS_PRODUCTCODE.Name = "tb_FB_MODBUS_PRODUCTCODE";
            this.tb_FB_MODBUS_PRODUCTCODE.ReadOnly = true;
            this.tb_FB_MODBUS_PRODUCTCODE.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_MODBUS_PRODUCTCODE.TabIndex = 87;
            // label28
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 25);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(72, 13);
            this.label28.TabIndex = 86;
            this.label28.Text = "Product Code";
            // tb_FB_MODBUS_VENDORNAME
            this.tb_FB_MODBUS_VENDORNAME.Location = new System.Drawing.Point(10, 86);
            this.tb_FB_MODBUS_VENDORNAME.Name = "tb_FB_MODBUS_VENDORNAME";
            this.tb_FB_MODBUS_VENDORNAME.ReadOnly = true;
            this.tb_FB_MODBUS_VENDORNAME.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_MODBUS_VENDORNAME.TabIndex = 85;
            // label29
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 70);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(71, 13);
            this.label29.TabIndex = 84;
            this.label29.Text = "Vendor Name";
            // tb_FB_MODBUS_VENDORURL
            this.tb_FB_MODBUS_VENDORURL.Location = new System.Drawing.Point(10, 131);
            this.tb_FB_MODBUS_VENDORURL.Name = "tb_FB_MODBUS_VENDORURL";
            this.tb_FB_MODBUS_VENDORURL.ReadOnly = true;
            this.tb_FB_MODBUS_VENDORURL.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_MODBUS_VENDORURL.TabIndex = 83;
            // label30
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 114);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(63, 13);
            this.label30.TabIndex = 82;
            this.label30.Text = "Vendor URL";
            // label31
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(2, 2);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(66, 13);
            this.label31.TabIndex = 56;
            this.label31.Text = "Modbus TCP";
            // pnl_EthernetIP
            this.pnl_EthernetIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_EthernetIP.Controls.Add(this.tb_FB_ETHERNETIP_VENDORID);
            this.pnl_EthernetIP.Controls.Add(this.label26);
            this.pnl_EthernetIP.Controls.Add(this.tb_FB_ETHERNETIP_DEVICETYPE);
            this.pnl_EthernetIP.Controls.Add(this.label17);
            this.pnl_EthernetIP.Controls.Add(this.tb_FB_ETHERNETIP_PRODUCTCODE);
            this.pnl_EthernetIP.Controls.Add(this.label18);
            this.pnl_EthernetIP.Controls.Add(this.tb_FB_ETHERNETIP_SERIALNUMBER);
            this.pnl_EthernetIP.Controls.Add(this.label24);
            this.pnl_EthernetIP.Controls.Add(this.label25);
            this.pnl_EthernetIP.Location = new System.Drawing.Point(233, 111);
            this.pnl_EthernetIP.Name = "pnl_EthernetIP";
            this.pnl_EthernetIP.Size = new System.Drawing.Size(182, 284);
            this.pnl_EthernetIP.TabIndex = 104;
            this.pnl_EthernetIP.Visible = false;
            // tb_FB_ETHERNETIP_VENDORID
            this.tb_FB_ETHERNETIP_VENDORID.Location = new System.Drawing.Point(9, 176);
            this.tb_FB_ETHERNETIP_VENDORID.Name = "tb_FB_ETHERNETIP_VENDORID";
            this.tb_FB_ETHERNETIP_VENDORID.ReadOnly = true;
            this.tb_FB_ETHERNETIP_VENDORID.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_ETHERNETIP_VENDORID.TabIndex = 89;
            // label26
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(9, 159);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(55, 13);
            this.label26.TabIndex = 88;
            this.label26.Text = "Vendor ID";
            // tb_FB_ETHERNETIP_DEVICETYPE
            this.tb_FB_ETHERNETIP_DEVICETYPE.Location = new System.Drawing.Point(9, 41);
            this.tb_FB_ETHERNETIP_DEVICETYPE.Name = "tb_FB_ETHERNETIP_DEVICETYPE";
            this.tb_FB_ETHERNETIP_DEVICETYPE.ReadOnly = true;
            this.tb_FB_ETHERNETIP_DEVICETYPE.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_ETHERNETIP_DEVICETYPE.TabIndex = 87;
            // label17
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(9, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(66, 13);
            this.label17.TabIndex = 86;
            this.label17.Text = "Device Type";
            // tb_FB_ETHERNETIP_PRODUCTCODE
            this.tb_FB_ETHERNETIP_PRODUCTCODE.Location = new System.Drawing.Point(9, 86);
            this.tb_FB_ETHERNETIP_PRODUCTCODE.Name = "tb_FB_ETHERNETIP_PRODUCTCODE";
            this.tb_FB_ETHERNETIP_PRODUCTCODE.ReadOnly = true;
            this.tb_FB_ETHERNETIP_PRODUCTCODE.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_ETHERNETIP_PRODUCTCODE.TabIndex = 85;
            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(9, 70);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(72, 13);
            this.label18.TabIndex = 84;
            this.label18.Text = "Product Code";
            // tb_FB_ETHERNETIP_SERIALNUMBER
            this.tb_FB_ETHERNETIP_SERIALNUMBER.Location = new System.Drawing.Point(9, 131);
            this.tb_FB_ETHERNETIP_SERIALNUMBER.Name = "tb_FB_ETHERNETIP_SERIALNUMBER";
            this.tb_FB_ETHERNETIP_SERIALNUMBER.ReadOnly = true;
            this.tb_FB_ETHERNETIP_SERIALNUMBER.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_ETHERNETIP_SERIALNUMBER.TabIndex = 83;
            // label24
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(9, 114);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(73, 13);
            this.label24.TabIndex = 82;
            this.label24.Text = "Serial Number";
            // label25
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(2, 2);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(64, 13);
            this.label25.TabIndex = 56;
            this.label25.Text = "EtherNet/IP";
            // pnl_EtherCat
            this.pnl_EtherCat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_EtherCat.Controls.Add(this.tb_FB_ETHERCAT_PRODUCTCODE);
            this.pnl_EtherCat.Controls.Add(this.label19);
            this.pnl_EtherCat.Controls.Add(this.tb_FB_ETHERCAT_REVISION);
            this.pnl_EtherCat.Controls.Add(this.label20);
            this.pnl_EtherCat.Controls.Add(this.tb_FB_ETHERCAT_VENDORID);
            this.pnl_EtherCat.Controls.Add(this.label21);
            this.pnl_EtherCat.Controls.Add(this.label22);
            this.pnl_EtherCat.Location = new System.Drawing.Point(221, 121);
            this.pnl_EtherCat.Name = "pnl_EtherCat";
            this.pnl_EtherCat.Size = new System.Drawing.Size(182, 284);
            this.pnl_EtherCat.TabIndex = 103;
            this.pnl_EtherCat.Visible = false;
            // tb_FB_ETHERCAT_PRODUCTCODE
            this.tb_FB_ETHERCAT_PRODUCTCODE.Location = new System.Drawing.Point(9, 43);
            this.tb_FB_ETHERCAT_PRODUCTCODE.Name = "tb_FB_ETHERCAT_PRODUCTCODE";
            this.tb_FB_ETHERCAT_PRODUCTCODE.ReadOnly = true;
            this.tb_FB_ETHERCAT_PRODUCTCODE.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_ETHERCAT_PRODUCTCODE.TabIndex = 87;
            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(9, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(72, 13);
            this.label19.TabIndex = 86;
            this.label19.Text = "Product Code";
            // tb_FB_ETHERCAT_REVISION
            this.tb_FB_ETHERCAT_REVISION.Location = new System.Drawing.Point(9, 88);
            this.tb_FB_ETHERCAT_REVISION.Name = "tb_FB_ETHERCAT_REVISION";
            this.tb_FB_ETHERCAT_REVISION.ReadOnly = true;
            this.tb_FB_ETHERCAT_REVISION.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_ETHERCAT_REVISION.TabIndex = 85;
            // label20
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 72);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 13);
            this.label20.TabIndex = 84;
            this.label20.Text = "Revision";
            // tb_FB_ETHERCAT_VENDORID
            this.tb_FB_ETHERCAT_VENDORID.Location = new System.Drawing.Point(9, 134);
            this.tb_FB_ETHERCAT_VENDORID.Name = "tb_FB_ETHERCAT_VENDORID";
            this.tb_FB_ETHERCAT_VENDORID.ReadOnly = true;
            this.tb_FB_ETHERCAT_VENDORID.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_ETHERCAT_VENDORID.TabIndex = 83;
            // label21
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(9, 117);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(55, 13);
            this.label21.TabIndex = 82;
            this.label21.Text = "Vendor ID";
            // label22
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(2, 2);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 13);
            this.label22.TabIndex = 56;
            this.label22.Text = "EtherCAT";
            // pnl_DeviceNet
            this.pnl_DeviceNet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_DeviceNet.Controls.Add(this.tb_FB_DEVICENET_VENDORID);
            this.pnl_DeviceNet.Controls.Add(this.label16);
            this.pnl_DeviceNet.Controls.Add(this.tb_FB_DEVICENET_SERIALNUMBER);
            this.pnl_DeviceNet.Controls.Add(this.label12);
            this.pnl_DeviceNet.Controls.Add(this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT);
            this.pnl_DeviceNet.Controls.Add(this.tb_FB_DEVICENET_DEVICETYPE);
            this.pnl_DeviceNet.Controls.Add(this.label9);
            this.pnl_DeviceNet.Controls.Add(this.tb_FB_DEVICENET_PRODUCTCODE);
            this.pnl_DeviceNet.Controls.Add(this.label10);
            this.pnl_DeviceNet.Controls.Add(this.label23);
            this.pnl_DeviceNet.Location = new System.Drawing.Point(210, 133);
            this.pnl_DeviceNet.Name = "pnl_DeviceNet";
            this.pnl_DeviceNet.Size = new System.Drawing.Size(182, 284);
            this.pnl_DeviceNet.TabIndex = 101;
            this.pnl_DeviceNet.Visible = false;
            // tb_FB_DEVICENET_VENDORID
            this.tb_FB_DEVICENET_VENDORID.Location = new System.Drawing.Point(11, 202);
            this.tb_FB_DEVICENET_VENDORID.Name = "tb_FB_DEVICENET_VENDORID";
            this.tb_FB_DEVICENET_VENDORID.ReadOnly = true;
            this.tb_FB_DEVICENET_VENDORID.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_DEVICENET_VENDORID.TabIndex = 93;
            // label16
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 185);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(55, 13);
            this.label16.TabIndex = 92;
            this.label16.Text = "Vendor ID";
            // tb_FB_DEVICENET_SERIALNUMBER
            this.tb_FB_DEVICENET_SERIALNUMBER.Location = new System.Drawing.Point(11, 156);
            this.tb_FB_DEVICENET_SERIALNUMBER.Name = "tb_FB_DEVICENET_SERIALNUMBER";
            this.tb_FB_DEVICENET_SERIALNUMBER.ReadOnly = true;
            this.tb_FB_DEVICENET_SERIALNUMBER.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_DEVICENET_SERIALNUMBER.TabIndex = 91;
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 139);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(73, 13);
            this.label12.TabIndex = 90;
            this.label12.Text = "Serial Number";
            // cb_FB_DEVICENET_NODEADDRESS_AUTODETECT
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.AutoSize = true;
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.Location = new System.Drawing.Point(9, 25);
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.Name = "cb_FB_DEVICENET_NODEADDRESS_AUTODETECT";
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.Size = new System.Drawing.Size(154, 17);
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.TabIndex = 89;
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.Text = "Node Address Auto Detect";
            this.cb_FB_DEVICENET_NODEADDRESS_AUTODETECT.UseVisualStyleBackColor = true;
            // tb_FB_DEVICENET_DEVICETYPE
            this.tb_FB_DEVICENET_DEVICETYPE.Location = new System.Drawing.Point(11, 65);
            this.tb_FB_DEVICENET_DEVICETYPE.Name = "tb_FB_DEVICENET_DEVICETYPE";
            this.tb_FB_DEVICENET_DEVICETYPE.ReadOnly = true;
            this.tb_FB_DEVICENET_DEVICETYPE.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_DEVICENET_DEVICETYPE.TabIndex = 85;
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 84;
            this.label9.Text = "Device Type";
            // tb_FB_DEVICENET_PRODUCTCODE
            this.tb_FB_DEVICENET_PRODUCTCODE.Location = new System.Drawing.Point(11, 110);
            this.tb_FB_DEVICENET_PRODUCTCODE.Name = "tb_FB_DEVICENET_PRODUCTCODE";
            this.tb_FB_DEVICENET_PRODUCTCODE.ReadOnly = true;
            this.tb_FB_DEVICENET_PRODUCTCODE.Size = new System.Drawing.Size(160, 21);
            this.tb_FB_DEVICENET_PRODUCTCODE.TabIndex = 83;
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 93);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 13);
            this.label10.TabIndex = 82;
            this.label10.Text = "Product Code";
            // label23
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(2, 2);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 13);
            this.label23.TabIndex = 56;
            this.label23.Text = "DeviceNet";
            // tb_FB_MODULETYPE_COMMAND
            this.tb_FB_MODULETYPE_COMMAND.Location = new System.Drawing.Point(23, 182);
            this.tb_FB_MODULETYPE_COMMAND.Name = "tb_FB_MODULETYPE_COMMAND";
            this.tb_FB_MODULETYPE_COMMAND.ReadOnly = true;
            this.tb_FB_MODULETYPE_COMMAND.Size = new System.Drawing.Size(172, 21);
            this.tb_FB_MODULETYPE_COMMAND.TabIndex = 122;
            // tb_FB_NETWORKTYPET_COMMAND
            this.tb_FB_NETWORKTYPET_COMMAND.Location = new System.Drawing.Point(23, 133);
            this.tb_FB_NETWORKTYPET_COMMAND.Name = "tb_FB_NETWORKTYPET_COMMAND";
            this.tb_FB_NETWORKTYPET_COMMAND.ReadOnly = true;
            this.tb_FB_NETWORKTYPET_COMMAND.Size = new System.Drawing.Size(172, 21);
            this.tb_FB_NETWORKTYPET_COMMAND.TabIndex = 121;
            // tb_FB_OUTPUT_WEIGHT_TYPE
            this.tb_FB_OUTPUT_WEIGHT_TYPE.Location = new System.Drawing.Point(23, 329);
            this.tb_FB_OUTPUT_WEIGHT_TYPE.Name = "tb_FB_OUTPUT_WEIGHT_TYPE";
            this.tb_FB_OUTPUT_WEIGHT_TYPE.ReadOnly = true;
            this.tb_FB_OUTPUT_WEIGHT_TYPE.Size = new System.Drawing.Size(172, 21);
            this.tb_FB_OUTPUT_WEIGHT_TYPE.TabIndex = 120;
            // tb_FB_INPUT_TYPE
            this.tb_FB_INPUT_TYPE.Location = new System.Drawing.Point(23, 280);
            this.tb_FB_INPUT_TYPE.Name = "tb_FB_INPUT_TYPE";
            this.tb_FB_INPUT_TYPE.ReadOnly = true;
            this.tb_FB_INPUT_TYPE.Size = new System.Drawing.Size(172, 21);
            this.tb_FB_INPUT_TYPE.TabIndex = 119;
            // tb_FB_OUTPUT_TYPE
            this.tb_FB_OUTPUT_TYPE.Location = new System.Drawing.Point(23, 231);
            this.tb_FB_OUTPUT_TYPE.Name = "tb_FB_OUTPUT_TYPE";
            this.tb_FB_OUTPUT_TYPE.ReadOnly = true;
            this.tb_FB_OUTPUT_TYPE.Size = new System.Drawing.Size(172, 21);
            this.tb_FB_OUTPUT_TYPE.TabIndex = 118;
            // label46
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(22, 313);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(152, 13);
            this.label46.TabIndex = 116;
            this.label46.Text = "ADI Weight Output Data Type";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 264);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 112;
            this.label2.Text = "ADI Input Data Type";
            // label43
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(23, 215);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(115, 13);
            this.label43.TabIndex = 113;
            this.label43.Text = "ADI Output Data Type";
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 166);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 110;
            this.label3.Text = "Module Type";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 108;
            this.label7.Text = "Network Type";
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(243, 68);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(128, 13);
            this.label11.TabIndex = 102;
            this.label11.Text = "Network Specific Settings";
            // tb_FB_PRODUCTNAME_COMMAND
            this.tb_FB_PRODUCTNAME_COMMAND.Location = new System.Drawing.Point(23, 84);
            this.tb_FB_PRODUCTNAME_COMMAND.Name = "tb_FB_PRODUCTNAME_COMMAND";
            this.tb_FB_PRODUCTNAME_COMMAND.ReadOnly = true;
            this.tb_FB_PRODUCTNAME_COMMAND.Size = new System.Drawing.Size(172, 21);
            this.tb_FB_PRODUCTNAME_COMMAND.TabIndex = 100;
            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(23, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(74, 13);
            this.label14.TabIndex = 99;
            this.label14.Text = "Product Name";
            // label42
            this.label42.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(23, 10);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(424, 40);
            this.label42.TabIndex = 0;
            this.label42.Text = "The information displayed in this tab is Read Only.\r\nOnly valid after getting the configuration from the indicator.";
            this.label42.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // splVSplitter
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 528);
            this.splVSplitter.TabIndex = 2;
            this.splVSplitter.TabStop = false;
            // fieldbusCardsList
            this.fieldbusCardsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.fieldbusCardsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.fieldbusCardsList.HideSelection = false;
            this.fieldbusCardsList.Location = new System.Drawing.Point(4, 4);
            this.fieldbusCardsList.Name = "fieldbusCardsList";
            this.fieldbusCardsList.Size = new System.Drawing.Size(124, 528);
            this.fieldbusCardsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.fieldbusCardsList.TabIndex = 0;
            this.fieldbusCardsList.UseCompatibleStateImageBehavior = false;
            this.fieldbusCardsList.View = System.Windows.Forms.View.List;
            this.fieldbusCardsList.SelectedIndexChanged += new System.EventHandler(this.fieldbusCardsList_SelectedIndexChanged);
            // label41
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label41.Location = new System.Drawing.Point(33, 3);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(393, 32);
            this.label41.TabIndex = 108;
            this.label41.Text = "Note: These settings will only work with 1280 Firmware 2.08+ and Fieldbus Option Card Firmware 2.04+";
            this.label41.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // FieldbusControl
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "FieldbusControl";
            this.Size = new System.Drawing.Size(840, 576);
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.pnl_iRite_ADI_Input_Settings.ResumeLayout(false);
            this.pnl_iRite_ADI_Input_Settings.PerformLayout();
            this.pnl_Eth_Network_Settings.ResumeLayout(false);
            this.pnl_Eth_Network_Settings.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.pnl_ProfiNet.ResumeLayout(false);
            this.pnl_ProfiNet.PerformLayout();
            this.pnl_ProfiBus.ResumeLayout(false);
            this.pnl_ProfiBus.PerformLayout();
            this.pnl_ModbusTCP.ResumeLayout(false);
            this.pnl_ModbusTCP.PerformLayout();
            this.pnl_EthernetIP.ResumeLayout(false);
            this.pnl_EthernetIP.PerformLayout();
            this.pnl_EtherCat.ResumeLayout(false);
            this.pnl_EtherCat.PerformLayout();
            this.pnl_DeviceNet.ResumeLayout(false);
            this.pnl_DeviceNet.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Splitter splVSplitter;
        private System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.ListView fieldbusCardsList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lb_FB_BYTESWAP_COMMAND;
        private System.Windows.Forms.Label txtFieldbus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lb_FB_DATAFORMAT_COMMAND;
        private System.Windows.Forms.Panel pnl_Eth_Network_Settings;
        private System.Windows.Forms.TextBox tb_FB_NETWORK_SUBNETMASK;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tb_FB_NETWORK_IPADDRESS;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_FB_NETWORK_GATEWAY;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox cb_FB_NETWORK_DHCP;
        private System.Windows.Forms.Label lb_iRite_ADI_Input_Settings;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Panel pnl_ProfiBus;
        private System.Windows.Forms.TextBox tb_FB_PROFIBUS_SERIALNUMBER;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox tb_FB_PROFIBUS_ORDERID;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox tb_FB_PROFIBUS_MANUFACTURERID;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox tb_FB_PROFIBUS_IDENTNUMBER;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.CheckBox cb_FB_PROFIBUS_SSAENABLED;
        private System.Windows.Forms.TextBox tb_FB_PROFIBUS_BUFFERMODE;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Panel pnl_ProfiNet;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tb_FB_PROFINET_DEVICEID;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox tb_FB_PROFINET_VENDORID;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel pnl_ModbusTCP;
        private System.Windows.Forms.TextBox tb_FB_MODBUS_PRODUCTCODE;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tb_FB_MODBUS_VENDORNAME;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tb_FB_MODBUS_VENDORURL;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel pnl_EthernetIP;
        private System.Windows.Forms.TextBox tb_FB_ETHERNETIP_VENDORID;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tb_FB_ETHERNETIP_DEVICETYPE;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tb_FB_ETHERNETIP_PRODUCTCODE;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tb_FB_ETHERNETIP_SERIALNUMBER;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel pnl_EtherCat;
        private System.Windows.Forms.TextBox tb_FB_ETHERCAT_PRODUCTCODE;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tb_FB_ETHERCAT_REVISION;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tb_FB_ETHERCAT_VENDORID;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel pnl_DeviceNet;
        private System.Windows.Forms.TextBox tb_FB_DEVICENET_VENDORID;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tb_FB_DEVICENET_SERIALNUMBER;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox cb_FB_DEVICENET_NODEADDRESS_AUTODETECT;
        private System.Windows.Forms.TextBox tb_FB_DEVICENET_DEVICETYPE;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tb_FB_DEVICENET_PRODUCTCODE;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tb_FB_PRODUCTNAME_COMMAND;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tb_FB_PROFIBUS_NODEADDRESS;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tb_FB_DEVICENET_NODEADDRESS;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cb_FB_PROFINET_S2REDUNDANCY;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox tb_FB_OUTPUT_WEIGHT_TYPE;
        private System.Windows.Forms.TextBox tb_FB_INPUT_TYPE;
        private System.Windows.Forms.TextBox tb_FB_OUTPUT_TYPE;
        private System.Windows.Forms.TextBox tb_FB_MODULETYPE_COMMAND;
        private System.Windows.Forms.TextBox tb_FB_NETWORKTYPET_COMMAND;
        private System.Windows.Forms.Label lb_ETH_Network_Settings;
        private System.Windows.Forms.Panel pnl_iRite_ADI_Input_Settings;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox lb_FB_OUTPUT_TYPE;
        private System.Windows.Forms.ComboBox lb_FB_INPUT_TYPE;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox tb_FB_OUTPUT_SIZE;
        private System.Windows.Forms.Label lb_OutputSizeLabel;
        private System.Windows.Forms.TextBox tb_FB_OUTPUT_NAME;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox tb_FB_INPUT_NAME;
        private System.Windows.Forms.Label lb_InputSizeLabel;
        private System.Windows.Forms.TextBox tb_FB_INPUT_SIZE;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label41;
    }
}
