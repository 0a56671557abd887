using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.SystemSettings
{
	partial class SystemSettingsControl
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				m_settings.SettingsChanged -= this.SettingsChanged;
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingsControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.deviceTab = new System.Windows.Forms.TabPage();
			this.checkBox_NETUPDATE_ENABLE = new System.Windows.Forms.CheckBox();
			this.checkBox_AUTOBACKLIGHT = new System.Windows.Forms.CheckBox();
			this.manualBacklightList = new System.Windows.Forms.ListBox();
			this.manualBacklightLabel = new System.Windows.Forms.Label();
			this.emailTab = new System.Windows.Forms.TabPage();
			this.accountPasswordLabel = new System.Windows.Forms.Label();
			this.accountPasswordTextBox = new System.Windows.Forms.TextBox();
			this.defaultSubjectLabel = new System.Windows.Forms.Label();
			this.defaultSubjectTextBox = new System.Windows.Forms.TextBox();
			this.accountNameLabel = new System.Windows.Forms.Label();
			this.accountNameTextBox = new System.Windows.Forms.TextBox();
			this.defaultFromAddressLabel = new System.Windows.Forms.Label();
			this.defaultFromAddressTextBox = new System.Windows.Forms.TextBox();
			this.serverPortLabel = new System.Windows.Forms.Label();
			this.serverPortTextBox = new System.Windows.Forms.TextBox();
			this.defaultToAddressLabel = new System.Windows.Forms.Label();
			this.defaultToAddressTextBox = new System.Windows.Forms.TextBox();
			this.serverAddressLabel = new System.Windows.Forms.Label();
			this.serverAddressTextBox = new System.Windows.Forms.TextBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.checkBox_EMAIL_ENABLE_SSL = new System.Windows.Forms.CheckBox();
			this.checkBox_EMAIL_ENABLE_NOTIF = new System.Windows.Forms.CheckBox();
			this.Panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.deviceTab.SuspendLayout();
			this.emailTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(719, 36);
			this.Panel1.TabIndex = 1;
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
			this.lblTitle.Size = new System.Drawing.Size(719, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "System Settings";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.Controls.Add(this.tabSections);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 36);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(719, 553);
			this.panel2.TabIndex = 2;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.deviceTab);
			this.tabSections.Controls.Add(this.emailTab);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(500, 400);
			this.tabSections.TabIndex = 0;
			// 
			// deviceTab
			// 
			this.deviceTab.BackColor = System.Drawing.Color.Transparent;
			this.deviceTab.Controls.Add(this.checkBox_NETUPDATE_ENABLE);
			this.deviceTab.Controls.Add(this.checkBox_AUTOBACKLIGHT);
			this.deviceTab.Controls.Add(this.manualBacklightList);
			this.deviceTab.Controls.Add(this.manualBacklightLabel);
			this.deviceTab.Location = new System.Drawing.Point(4, 22);
			this.deviceTab.Name = "deviceTab";
			this.deviceTab.Size = new System.Drawing.Size(492, 374);
			this.deviceTab.TabIndex = 0;
			this.deviceTab.Text = "Device";
			this.deviceTab.UseVisualStyleBackColor = true;
			// 
			// checkBox_NETUPDATE_ENABLE
			// 
			this.checkBox_NETUPDATE_ENABLE.AutoSize = true;
			this.checkBox_NETUPDATE_ENABLE.Location = new System.Drawing.Point(265, 29);
			this.checkBox_NETUPDATE_ENABLE.Name = "checkBox_NETUPDATE_ENABLE";
			this.checkBox_NETUPDATE_ENABLE.Size = new System.Drawing.Size(186, 17);
			this.checkBox_NETUPDATE_ENABLE.TabIndex = 78;
			this.checkBox_NETUPDATE_ENABLE.Text = "Enable Network Firmware Update";
			this.checkBox_NETUPDATE_ENABLE.UseVisualStyleBackColor = true;
			this.checkBox_NETUPDATE_ENABLE.CheckedChanged += new System.EventHandler(this.checkBox_NETUPDATE_ENABLE_CheckedChanged);
			// 
			// checkBox_AUTOBACKLIGHT
			// 
			this.checkBox_AUTOBACKLIGHT.AutoSize = true;
			this.checkBox_AUTOBACKLIGHT.Location = new System.Drawing.Point(26, 29);
			this.checkBox_AUTOBACKLIGHT.Name = "checkBox_AUTOBACKLIGHT";
			this.checkBox_AUTOBACKLIGHT.Size = new System.Drawing.Size(192, 17);
			this.checkBox_AUTOBACKLIGHT.TabIndex = 77;
			this.checkBox_AUTOBACKLIGHT.Text = "Enable Automatic Backlight Control";
			this.checkBox_AUTOBACKLIGHT.UseVisualStyleBackColor = true;
			this.checkBox_AUTOBACKLIGHT.CheckedChanged += new System.EventHandler(this.checkBox_AUTOBACKLIGHT_CheckedChanged);
			// 
			// manualBacklightList
			// 
			this.manualBacklightList.Location = new System.Drawing.Point(23, 73);
			this.manualBacklightList.Name = "manualBacklightList";
			this.manualBacklightList.Size = new System.Drawing.Size(203, 43);
			this.manualBacklightList.TabIndex = 48;
			this.manualBacklightList.SelectedIndexChanged += new System.EventHandler(this.manualBacklightList_SelectedIndexChanged);
			// 
			// manualBacklightLabel
			// 
			this.manualBacklightLabel.BackColor = System.Drawing.Color.Transparent;
			this.manualBacklightLabel.Location = new System.Drawing.Point(23, 57);
			this.manualBacklightLabel.Name = "manualBacklightLabel";
			this.manualBacklightLabel.Size = new System.Drawing.Size(203, 16);
			this.manualBacklightLabel.TabIndex = 49;
			this.manualBacklightLabel.Text = "Manual Backlight Value";
			// 
			// emailTab
			// 
			this.emailTab.Controls.Add(this.checkBox_EMAIL_ENABLE_SSL);
			this.emailTab.Controls.Add(this.checkBox_EMAIL_ENABLE_NOTIF);
			this.emailTab.Controls.Add(this.accountPasswordLabel);
			this.emailTab.Controls.Add(this.accountPasswordTextBox);
			this.emailTab.Controls.Add(this.defaultSubjectLabel);
			this.emailTab.Controls.Add(this.defaultSubjectTextBox);
			this.emailTab.Controls.Add(this.accountNameLabel);
			this.emailTab.Controls.Add(this.accountNameTextBox);
			this.emailTab.Controls.Add(this.defaultFromAddressLabel);
			this.emailTab.Controls.Add(this.defaultFromAddressTextBox);
			this.emailTab.Controls.Add(this.serverPortLabel);
			this.emailTab.Controls.Add(this.serverPortTextBox);
			this.emailTab.Controls.Add(this.defaultToAddressLabel);
			this.emailTab.Controls.Add(this.defaultToAddressTextBox);
			this.emailTab.Controls.Add(this.serverAddressLabel);
			this.emailTab.Controls.Add(this.serverAddressTextBox);
			this.emailTab.Location = new System.Drawing.Point(4, 22);
			this.emailTab.Name = "emailTab";
			this.emailTab.Size = new System.Drawing.Size(492, 374);
			this.emailTab.TabIndex = 6;
			this.emailTab.Text = "E-Mail";
			this.emailTab.UseVisualStyleBackColor = true;
			// 
			// accountPasswordLabel
			// 
			this.accountPasswordLabel.BackColor = System.Drawing.Color.Transparent;
			this.accountPasswordLabel.Location = new System.Drawing.Point(23, 226);
			this.accountPasswordLabel.Name = "accountPasswordLabel";
			this.accountPasswordLabel.Size = new System.Drawing.Size(200, 16);
			this.accountPasswordLabel.TabIndex = 64;
			this.accountPasswordLabel.Text = "Account Password";
			// 
			// accountPasswordTextBox
			// 
			this.accountPasswordTextBox.Location = new System.Drawing.Point(23, 242);
			this.accountPasswordTextBox.Name = "accountPasswordTextBox";
			this.accountPasswordTextBox.Size = new System.Drawing.Size(203, 21);
			this.accountPasswordTextBox.TabIndex = 65;
			this.accountPasswordTextBox.TextChanged += new System.EventHandler(this.accountPasswordTextBox_TextChanged);
			this.accountPasswordTextBox.Leave += new System.EventHandler(this.accountPasswordTextBox_Leave);
			// 
			// defaultSubjectLabel
			// 
			this.defaultSubjectLabel.BackColor = System.Drawing.Color.Transparent;
			this.defaultSubjectLabel.Location = new System.Drawing.Point(262, 169);
			this.defaultSubjectLabel.Name = "defaultSubjectLabel";
			this.defaultSubjectLabel.Size = new System.Drawing.Size(200, 16);
			this.defaultSubjectLabel.TabIndex = 62;
			this.defaultSubjectLabel.Text = "Default \'Subject\'";
			// 
			// defaultSubjectTextBox
			// 
			this.defaultSubjectTextBox.Location = new System.Drawing.Point(262, 185);
			this.defaultSubjectTextBox.Name = "defaultSubjectTextBox";
			this.defaultSubjectTextBox.Size = new System.Drawing.Size(203, 21);
			this.defaultSubjectTextBox.TabIndex = 63;
			this.defaultSubjectTextBox.TextChanged += new System.EventHandler(this.defaultSubjectTextBox_TextChanged);
			this.defaultSubjectTextBox.Leave += new System.EventHandler(this.defaultSubjectTextBox_Leave);
			// 
			// accountNameLabel
			// 
			this.accountNameLabel.BackColor = System.Drawing.Color.Transparent;
			this.accountNameLabel.Location = new System.Drawing.Point(23, 169);
			this.accountNameLabel.Name = "accountNameLabel";
			this.accountNameLabel.Size = new System.Drawing.Size(200, 16);
			this.accountNameLabel.TabIndex = 60;
			this.accountNameLabel.Text = "Account Name";
			// 
			// accountNameTextBox
			// 
			this.accountNameTextBox.Location = new System.Drawing.Point(23, 185);
			this.accountNameTextBox.Name = "accountNameTextBox";
			this.accountNameTextBox.Size = new System.Drawing.Size(203, 21);
			this.accountNameTextBox.TabIndex = 61;
			this.accountNameTextBox.TextChanged += new System.EventHandler(this.accountNameTextBox_TextChanged);
			this.accountNameTextBox.Leave += new System.EventHandler(this.accountNameTextBox_Leave);
			// 
			// defaultFromAddressLabel
			// 
			this.defaultFromAddressLabel.BackColor = System.Drawing.Color.Transparent;
			this.defaultFromAddressLabel.Location = new System.Drawing.Point(262, 112);
			this.defaultFromAddressLabel.Name = "defaultFromAddressLabel";
			this.defaultFromAddressLabel.Size = new System.Drawing.Size(200, 16);
			this.defaultFromAddressLabel.TabIndex = 58;
			this.defaultFromAddressLabel.Text = "Default \'From Address\'";
			// 
			// defaultFromAddressTextBox
			// 
			this.defaultFromAddressTextBox.Location = new System.Drawing.Point(262, 128);
			this.defaultFromAddressTextBox.Name = "defaultFromAddressTextBox";
			this.defaultFromAddressTextBox.Size = new System.Drawing.Size(203, 21);
			this.defaultFromAddressTextBox.TabIndex = 59;
			this.defaultFromAddressTextBox.TextChanged += new System.EventHandler(this.defaultFromAddressTextBox_TextChanged);
			this.defaultFromAddressTextBox.Leave += new System.EventHandler(this.defaultFromAddressTextBox_Leave);
			// 
			// serverPortLabel
			// 
			this.serverPortLabel.BackColor = System.Drawing.Color.Transparent;
			this.serverPortLabel.Location = new System.Drawing.Point(23, 112);
			this.serverPortLabel.Name = "serverPortLabel";
			this.serverPortLabel.Size = new System.Drawing.Size(200, 16);
			this.serverPortLabel.TabIndex = 56;
			this.serverPortLabel.Text = "Server Port";
			// 
			// serverPortTextBox
			// 
			this.serverPortTextBox.Location = new System.Drawing.Point(23, 128);
			this.serverPortTextBox.Name = "serverPortTextBox";
			this.serverPortTextBox.Size = new System.Drawing.Size(203, 21);
			this.serverPortTextBox.TabIndex = 57;
			this.serverPortTextBox.TextChanged += new System.EventHandler(this.serverPortTextBox_TextChanged);
			this.serverPortTextBox.Leave += new System.EventHandler(this.serverPortTextBox_Leave);
			// 
			// defaultToAddressLabel
			// 
			this.defaultToAddressLabel.BackColor = System.Drawing.Color.Transparent;
			this.defaultToAddressLabel.Location = new System.Drawing.Point(262, 58);
			this.defaultToAddressLabel.Name = "defaultToAddressLabel";
			this.defaultToAddressLabel.Size = new System.Drawing.Size(200, 16);
			this.defaultToAddressLabel.TabIndex = 54;
			this.defaultToAddressLabel.Text = "Default \'To Address\'";
			// 
			// defaultToAddressTextBox
			// 
			this.defaultToAddressTextBox.Location = new System.Drawing.Point(262, 74);
			this.defaultToAddressTextBox.Name = "defaultToAddressTextBox";
			this.defaultToAddressTextBox.Size = new System.Drawing.Size(203, 21);
			this.defaultToAddressTextBox.TabIndex = 55;
			this.defaultToAddressTextBox.TextChanged += new System.EventHandler(this.defaultToAddressTextBox_TextChanged);
			this.defaultToAddressTextBox.Leave += new System.EventHandler(this.defaultToAddressTextBox_Leave);
			// 
			// serverAddressLabel
			// 
			this.serverAddressLabel.BackColor = System.Drawing.Color.Transparent;
			this.serverAddressLabel.Location = new System.Drawing.Point(23, 58);
			this.serverAddressLabel.Name = "serverAddressLabel";
			this.serverAddressLabel.Size = new System.Drawing.Size(200, 16);
			this.serverAddressLabel.TabIndex = 52;
			this.serverAddressLabel.Text = "Server Address";
			// 
			// serverAddressTextBox
			// 
			this.serverAddressTextBox.Location = new System.Drawing.Point(23, 74);
			this.serverAddressTextBox.Name = "serverAddressTextBox";
			this.serverAddressTextBox.Size = new System.Drawing.Size(203, 21);
			this.serverAddressTextBox.TabIndex = 53;
			this.serverAddressTextBox.TextChanged += new System.EventHandler(this.serverAddressTextBox_TextChanged);
			this.serverAddressTextBox.Leave += new System.EventHandler(this.serverAddressTextBox_Leave);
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
			// checkBox_EMAIL_ENABLE_SSL
			// 
			this.checkBox_EMAIL_ENABLE_SSL.AutoSize = true;
			this.checkBox_EMAIL_ENABLE_SSL.Location = new System.Drawing.Point(265, 29);
			this.checkBox_EMAIL_ENABLE_SSL.Name = "checkBox_EMAIL_ENABLE_SSL";
			this.checkBox_EMAIL_ENABLE_SSL.Size = new System.Drawing.Size(143, 17);
			this.checkBox_EMAIL_ENABLE_SSL.TabIndex = 80;
			this.checkBox_EMAIL_ENABLE_SSL.Text = "Enable Secure (SSL/TLS)";
			this.checkBox_EMAIL_ENABLE_SSL.UseVisualStyleBackColor = true;
			this.checkBox_EMAIL_ENABLE_SSL.CheckedChanged += new System.EventHandler(this.checkBox_EMAIL_ENABLE_SSL_CheckedChanged);
			// 
			// checkBox_EMAIL_ENABLE_NOTIF
			// 
			this.checkBox_EMAIL_ENABLE_NOTIF.AutoSize = true;
			this.checkBox_EMAIL_ENABLE_NOTIF.Location = new System.Drawing.Point(26, 29);
			this.checkBox_EMAIL_ENABLE_NOTIF.Name = "checkBox_EMAIL_ENABLE_NOTIF";
			this.checkBox_EMAIL_ENABLE_NOTIF.Size = new System.Drawing.Size(146, 17);
			this.checkBox_EMAIL_ENABLE_NOTIF.TabIndex = 79;
			this.checkBox_EMAIL_ENABLE_NOTIF.Text = "Enable E-Mail Notification";
			this.checkBox_EMAIL_ENABLE_NOTIF.UseVisualStyleBackColor = true;
			this.checkBox_EMAIL_ENABLE_NOTIF.CheckedChanged += new System.EventHandler(this.checkBox_EMAIL_ENABLE_NOTIF_CheckedChanged);
			// 
			// SystemSettingsControl
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SystemSettingsControl";
			this.Size = new System.Drawing.Size(719, 589);
			this.Panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.deviceTab.ResumeLayout(false);
			this.deviceTab.PerformLayout();
			this.emailTab.ResumeLayout(false);
			this.emailTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.TabPage emailTab;
		private System.Windows.Forms.TabPage deviceTab;
		private System.Windows.Forms.ListBox manualBacklightList;
		private System.Windows.Forms.Label manualBacklightLabel;
		private System.Windows.Forms.Label accountPasswordLabel;
		private System.Windows.Forms.TextBox accountPasswordTextBox;
		private System.Windows.Forms.Label defaultSubjectLabel;
		private System.Windows.Forms.TextBox defaultSubjectTextBox;
		private System.Windows.Forms.Label accountNameLabel;
		private System.Windows.Forms.TextBox accountNameTextBox;
		private System.Windows.Forms.Label defaultFromAddressLabel;
		private System.Windows.Forms.TextBox defaultFromAddressTextBox;
		private System.Windows.Forms.Label serverPortLabel;
		private System.Windows.Forms.TextBox serverPortTextBox;
		private System.Windows.Forms.Label defaultToAddressLabel;
		private System.Windows.Forms.TextBox defaultToAddressTextBox;
		private System.Windows.Forms.Label serverAddressLabel;
		private System.Windows.Forms.TextBox serverAddressTextBox;
		private System.Windows.Forms.CheckBox checkBox_NETUPDATE_ENABLE;
		private System.Windows.Forms.CheckBox checkBox_AUTOBACKLIGHT;
		private System.Windows.Forms.CheckBox checkBox_EMAIL_ENABLE_SSL;
		private System.Windows.Forms.CheckBox checkBox_EMAIL_ENABLE_NOTIF;
	}
}
