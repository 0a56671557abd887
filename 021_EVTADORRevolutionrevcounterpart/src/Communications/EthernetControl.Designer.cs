using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.Base;
using Resources = EVTADOR.Revolution.revcounterpart.Properties.Resources;


namespace EVTADOR.Revolution.revcounterpart.Communications
{
	public class EthernetControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
		{
		#region form variables

		private EthernetData m_ethernet;
		private RichTextBox m_rtfTextView;
		private AppSettings m_settings;
		private bool m_isLoading;

		public EthernetControl(EthernetData ethernetData)
			{
			m_isLoading = true;
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_ethernet = ethernetData;
			LoadData();
			m_isLoading = false;
			}

		private void LoadData()
			{
			defaultGatewayTextBox.Text = m_ethernet["ETH.DEFAULTGATEWAY"].ToString();
			dhcpListBox.SelectedIndex = dhcpListBox.FindStringExact(m_ethernet["ETH.DHCP"].ToString());
			dnsPrimaryTextBox.Text			= m_ethernet["ETH.DNSPRIMARY"].ToString();
			dnsSecondaryTextBox.Text		= m_ethernet["ETH.DNSSECONDARY"].ToString();
			ipAddressTextBox.Text			= m_ethernet["ETH.IPADDRESS"].ToString();
			portTextBox.Text				= m_ethernet["ETH.PORT"].ToString();
			localHostNameTextBox.Text		= m_ethernet["ETH.LOCALHOSTNAME"].ToString();
			macAddressTextBox.Text			= m_ethernet["ETH.MACADDRESS"].ToString();
			netMaskTextBox.Text				= m_ethernet["ETH.NETMASK"].ToString();
			remoteServerIPTextBox.Text		= m_ethernet["ETH.REMOTESERVERIP"].ToString();
			remoteServerPortTextBox.Text	= m_ethernet["ETH.REMOTESERVERPORT"].ToString();
			weighVaultListBox.SelectedIndex = weighVaultListBox.FindStringExact(m_ethernet["ETH.WEIGHVAULT"].ToString());
			}
		#endregion

		#region sync events
		private bool DownloadScreenErrHandler(string Command)
			{
			return false;
			}

		#endregion

		#region list loading helper functions

		/// <summary>
		/// load a list of values onto a list or combo box control
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command)
			{

			ListBox lb = listControl as ListBox;
			if (lb != null)
				{
				lb.BeginUpdate();
				lb.Items.Clear();
				lb.Items.AddRange(command.ParameterList.HumanReadableArray);
				lb.EndUpdate();
				}
			else
				{
				ComboBox cb = listControl as ComboBox;
				if (cb != null)
					{
					cb.BeginUpdate();
					cb.Items.Clear();
					cb.Items.AddRange(command.ParameterList.HumanReadableArray);
					cb.EndUpdate();
					}
				else
					{ throw new ApplicationException("Control type must be a listbox or combobox"); }
				}

			}

		#endregion

		#region ISettings implementation


		/// <summary>
		/// The settings object notified us that the settings had changed
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
			{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			}
		#endregion

		#region IChildView implementation

		void IChildView.SetView(ChildViewType newView)
			{
			this.SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
				{
				//switch from text to child view
				if (m_rtfTextView != null)
					{
					m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
					}

				//show the tabpages
				tabSections.Visible = true;
				}
			else
				{
				if (m_rtfTextView == null)
					{
					//hide them
					tabSections.Visible = false;

					//create a richtextbox from the data
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);

					String val = m_ethernet.GetTextViewData();
					m_rtfTextView.Text = val;
					m_rtfTextView.BackColor = SystemColors.Window;

					m_rtfTextView.Visible = true;
					}
				}

			this.ResumeLayout(true);

			}
		#endregion

		#region IReloadDefaults impl
		void IReloadDefaults.ReloadDefaults()
			{
			((IReloadDefaults)m_ethernet).ReloadDefaults();
			LoadData();
			}
		#endregion

		#region IPrintXXX implementation
		string IChildPrint.GetPrintData(IPrintController pc)
			{
			return ((IChildPrint)m_ethernet).GetPrintData(pc);
			}
		#endregion

		#region sync implementation
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
			{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			return m_ethernet.SendToIndicator(indicatorComm, callback);
			}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
			{
			bool success = m_ethernet.GetFromIndicator(indicatorComm, true);
			this.LoadData();
			return success;
			}



		#endregion

		#region clipboard implementation
		void IClipboard.Cut()
			{
			if (this.ActiveControl is TextBoxBase)
				{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if (tb.SelectionLength > 0)
					{ tb.Cut(); }
				}
			}

		void IClipboard.Copy()
			{
			if (this.ActiveControl is TextBoxBase)
				{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if (tb.SelectionLength > 0)
					{
					tb.Copy();
					}
				}
			}

		void IClipboard.Paste()
			{
			if (this.ActiveControl is TextBoxBase)
				{
				if (System.Windows.Forms.Clipboard.ContainsText())
					{ ((TextBoxBase)this.ActiveControl).Paste(); }
				}
			}

		void IClipboard.Undo()
			{
			if (this.ActiveControl is TextBoxBase)
				{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if (tb.CanUndo)
					{ tb.Undo(); }
				}
			}

		bool IClipboard.CanCut
			{
			get
				{
				if (this.ActiveControl is TextBoxBase)
					{
					TextBoxBase tb = (TextBoxBase)this.ActiveControl;
					return (tb.SelectionLength > 0);
					}
				else
					{ return false; }
				}
			}

		bool IClipboard.CanCopy
			{
			get
				{
				if (this.ActiveControl is TextBoxBase)
					{
					TextBoxBase tb = (TextBoxBase)this.ActiveControl;
					return (tb.SelectionLength > 0);
					}
				else
					{ return false; }
				}

			}

		bool IClipboard.CanPaste
			{
			get { return	System.Windows.Forms.Clipboard.ContainsText(); }

			}

		bool IClipboard.CanUndo
			{
			get
				{
				if (this.ActiveControl is TextBoxBase)
					{
					TextBoxBase tb = (TextBoxBase)this.ActiveControl;
					return tb.CanUndo;
					}
				else
					{ return false; }
				}

			}
		#endregion

		#region IVIEWSTUB FUNCTIONS
		private void defaultGatewayTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.DEFAULTGATEWAY"].Value = defaultGatewayTextBox.Text;
					ErrorProvider1.SetError(defaultGatewayTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(defaultGatewayTextBox, ex.Message);
				}
			}

		private void dhcpListBox_SelectedIndexChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.DHCP"].Value = dhcpListBox.Text;
					ErrorProvider1.SetError(dhcpListBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(dhcpListBox, ex.Message);
				}
			}

		private void dnsPrimaryTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.DNSPRIMARY"].Value = dnsPrimaryTextBox.Text;
					ErrorProvider1.SetError(dnsPrimaryTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(dnsPrimaryTextBox, ex.Message);
				}
			}

		private void dnsSecondaryTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.DNSSECONDARY"].Value = dnsSecondaryTextBox.Text;
					ErrorProvider1.SetError(dnsSecondaryTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(dnsSecondaryTextBox, ex.Message);
				}
			}

		private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.IPADDRESS"].Value = ipAddressTextBox.Text;
					ErrorProvider1.SetError(ipAddressTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(ipAddressTextBox, ex.Message);
				}
			}

		private void portTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.PORT"].Value = portTextBox.Text;
					ErrorProvider1.SetError(portTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(portTextBox, ex.Message);
				}
			}

		private void localHostNameTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.LOCALHOSTNAME"].Value = localHostNameTextBox.Text;
					ErrorProvider1.SetError(localHostNameTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(localHostNameTextBox, ex.Message);
				}
			}

		private void macAddressTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.MACADDRESS"].Value = macAddressTextBox.Text;
					ErrorProvider1.SetError(macAddressTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(macAddressTextBox, ex.Message);
				}
			}

		private void netMaskTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.NETMASK"].Value = netMaskTextBox.Text;
					ErrorProvider1.SetError(netMaskTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(netMaskTextBox, ex.Message);
				}
			}

		private void remoteServerIPTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.REMOTESERVERIP"].Value = remoteServerIPTextBox.Text;
					ErrorProvider1.SetError(remoteServerIPTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(remoteServerIPTextBox, ex.Message);
				}
			}

		private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.REMOTESERVERPORT"].Value = remoteServerPortTextBox.Text;
					ErrorProvider1.SetError(remoteServerPortTextBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(remoteServerPortTextBox, ex.Message);
				}
			}

		private void weighVaultListBox_SelectedIndexChanged(object sender, EventArgs e)
			{
			try
				{
				if (!m_isLoading)
					{
					m_ethernet["ETH.WEIGHVAULT"].Value = weighVaultListBox.Text;
					ErrorProvider1.SetError(weighVaultListBox, "");
					}
				}
			catch (Exception ex)
				{
				ErrorProvider1.SetError(weighVaultListBox, ex.Message);
				}
			}
		#endregion

		#region Component Designer generated code
		/* do not put user code past this point! */



		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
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
			this.lblTitle.Image = Resources.edit_connection_32;
			this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Ethernet";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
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
			// weighVaultListBox
			// 
			this.weighVaultListBox.FormattingEnabled = true;
			this.weighVaultListBox.Items.AddRange(new object[] {
            "Off",
            "Onboard",
            "External"});
			this.weighVaultListBox.Location = new System.Drawing.Point(230, 337);
			this.weighVaultListBox.Name = "weighVaultListBox";
			this.weighVaultListBox.Size = new System.Drawing.Size(100, 43);
			this.weighVaultListBox.TabIndex = 23;
			this.weighVaultListBox.SelectedIndexChanged += new System.EventHandler(this.weighVaultListBox_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(227, 317);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 13);
			this.label12.TabIndex = 22;
			this.label12.Text = "Weigh Vault";
			// 
			// remoteServerPortTextBox
			// 
			this.remoteServerPortTextBox.Location = new System.Drawing.Point(230, 274);
			this.remoteServerPortTextBox.Name = "remoteServerPortTextBox";
			this.remoteServerPortTextBox.Size = new System.Drawing.Size(100, 21);
			this.remoteServerPortTextBox.TabIndex = 21;
			this.remoteServerPortTextBox.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(227, 257);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(102, 13);
			this.label11.TabIndex = 20;
			this.label11.Text = "Remote Server Port";
			// 
			// remoteServerIPTextBox
			// 
			this.remoteServerIPTextBox.Location = new System.Drawing.Point(230, 213);
			this.remoteServerIPTextBox.Name = "remoteServerIPTextBox";
			this.remoteServerIPTextBox.Size = new System.Drawing.Size(100, 21);
			this.remoteServerIPTextBox.TabIndex = 19;
			this.remoteServerIPTextBox.TextChanged += new System.EventHandler(this.remoteServerIPTextBox_TextChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(227, 196);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(92, 13);
			this.label10.TabIndex = 18;
			this.label10.Text = "Remote Server IP";
			// 
			// portTextBox
			// 
			this.portTextBox.Location = new System.Drawing.Point(21, 359);
			this.portTextBox.Name = "portTextBox";
			this.portTextBox.Size = new System.Drawing.Size(100, 21);
			this.portTextBox.TabIndex = 11;
			this.portTextBox.TextChanged += new System.EventHandler(this.portTextBox_TextChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(18, 342);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(27, 13);
			this.label9.TabIndex = 10;
			this.label9.Text = "Port";
			// 
			// netMaskTextBox
			// 
			this.netMaskTextBox.Location = new System.Drawing.Point(230, 152);
			this.netMaskTextBox.Name = "netMaskTextBox";
			this.netMaskTextBox.Size = new System.Drawing.Size(100, 21);
			this.netMaskTextBox.TabIndex = 17;
			this.netMaskTextBox.TextChanged += new System.EventHandler(this.netMaskTextBox_TextChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(227, 135);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(51, 13);
			this.label8.TabIndex = 16;
			this.label8.Text = "Net Mask";
			// 
			// macAddressTextBox
			// 
			this.macAddressTextBox.Location = new System.Drawing.Point(230, 100);
			this.macAddressTextBox.Name = "macAddressTextBox";
			this.macAddressTextBox.Size = new System.Drawing.Size(100, 21);
			this.macAddressTextBox.TabIndex = 15;
			this.macAddressTextBox.TextChanged += new System.EventHandler(this.macAddressTextBox_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(227, 83);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(71, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "MAC Address";
			// 
			// localHostNameTextBox
			// 
			this.localHostNameTextBox.Location = new System.Drawing.Point(230, 42);
			this.localHostNameTextBox.Name = "localHostNameTextBox";
			this.localHostNameTextBox.Size = new System.Drawing.Size(100, 21);
			this.localHostNameTextBox.TabIndex = 13;
			this.localHostNameTextBox.TextChanged += new System.EventHandler(this.localHostNameTextBox_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(227, 25);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(86, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Local Host Name";
			// 
			// ipAddressTextBox
			// 
			this.ipAddressTextBox.Location = new System.Drawing.Point(21, 299);
			this.ipAddressTextBox.Name = "ipAddressTextBox";
			this.ipAddressTextBox.Size = new System.Drawing.Size(100, 21);
			this.ipAddressTextBox.TabIndex = 9;
			this.ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(18, 282);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "IP Address";
			// 
			// dnsSecondaryTextBox
			// 
			this.dnsSecondaryTextBox.Location = new System.Drawing.Point(21, 231);
			this.dnsSecondaryTextBox.Name = "dnsSecondaryTextBox";
			this.dnsSecondaryTextBox.Size = new System.Drawing.Size(100, 21);
			this.dnsSecondaryTextBox.TabIndex = 7;
			this.dnsSecondaryTextBox.TextChanged += new System.EventHandler(this.dnsSecondaryTextBox_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 214);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(81, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "DNS Secondary";
			// 
			// dnsPrimaryTextBox
			// 
			this.dnsPrimaryTextBox.Location = new System.Drawing.Point(21, 173);
			this.dnsPrimaryTextBox.Name = "dnsPrimaryTextBox";
			this.dnsPrimaryTextBox.Size = new System.Drawing.Size(100, 21);
			this.dnsPrimaryTextBox.TabIndex = 5;
			this.dnsPrimaryTextBox.TextChanged += new System.EventHandler(this.dnsPrimaryTextBox_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 156);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "DNS Primary";
			// 
			// dhcpListBox
			// 
			this.dhcpListBox.FormattingEnabled = true;
			this.dhcpListBox.Items.AddRange(new object[] {
            "On",
            "Off"});
			this.dhcpListBox.Location = new System.Drawing.Point(21, 100);
			this.dhcpListBox.Name = "dhcpListBox";
			this.dhcpListBox.Size = new System.Drawing.Size(100, 30);
			this.dhcpListBox.TabIndex = 3;
			this.dhcpListBox.SelectedIndexChanged += new System.EventHandler(this.dhcpListBox_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(21, 83);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "DHCP";
			// 
			// defaultGatewayTextBox
			// 
			this.defaultGatewayTextBox.Location = new System.Drawing.Point(21, 42);
			this.defaultGatewayTextBox.Name = "defaultGatewayTextBox";
			this.defaultGatewayTextBox.Size = new System.Drawing.Size(100, 21);
			this.defaultGatewayTextBox.TabIndex = 1;
			this.defaultGatewayTextBox.TextChanged += new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 25);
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

		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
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
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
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

		// Component overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

				if (components != null)
					{ components.Dispose(); }
				}
			base.Dispose(disposing);
			}

		private System.ComponentModel.IContainer components;

		#endregion
		}
	}
