/*
 * A WinForms user control that shows and edits the Ethernet TCP settings held in the
 * EthernetTCPData object taken from the Indicator. LoadData copies the stored values into two list
 * boxes and several text boxes while _isLoading is set. Edits then flow back through TextChanged
 * and SelectedIndexChanged handlers, which parse the text and store it under a command key,
 * flagging bad input with the ErrorProvider. Leave handlers rewrite each box from the stored
 * value. Sync, defaults, print and text view all go through the same data object, and the control
 * reloads itself after getting values from the indicator or reloading defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev880.Base;

namespace EVTADOR.Revolution.rev880.Network
{
	public class EthernetTCPControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		private readonly EthernetTCPData         _ethernet;
		private readonly Indicator               _indicator;
		/// <summary>
		/// True only inside LoadData, so the change events raised when code sets Text or
		/// SelectedIndex do not write back into _ethernet or set error icons.
		/// </summary>
		private          bool                    _isLoading;
		private readonly AppSettings             _settings;
		private          System.Windows.Forms.RichTextBox m_rtfTextView;
		private          IContainer components;
		private          ImageList imageList1;
		private          ImageList imageList2;
		private          ErrorProvider errorProvider1;
		private          Panel panel2;
		private          TabControl tabSections;
		private          TabPage tabPage4;
		private          Label label3;
		internal         TileLabel lblTitle;
		private          TextBox ipAddressTextBox;
		private          Label label1;
		private          ListBox dhcpList;
		private          Label label11;
		private          ListBox echoList;
		private          TextBox localHostnameTextBox;
		private          Label label10;
		private          TextBox remoteServerPortTextBox;
		private          Label label9;
		private          TextBox remoteServerAddressTextBox;
		private          Label label8;
		private          TextBox localPortTextBox;
		private          Label label7;
		private          TextBox defaultGatewayTextBox;
		private          Label label6;
		private          TextBox secondaryDnsTextBox;
		private          Label label5;
		private          TextBox primaryDnsTextBox;
		private          Label label4;
		private          TextBox netmaskTextBox;
		private          Label label2;

		/// <summary>
		/// InitializeComponent must run before SettingsChanged, because that handler writes to
		/// lblTitle. LoadData runs last, once the controls and _ethernet both exist.
		/// </summary>
		public EthernetTCPControl(Indicator indicator)
		{
			if (indicator == null)
			{
				throw new ArgumentNullException("indicator", "indicator is null.");
			}
			InitializeComponent();
			_indicator = indicator;
			_ethernet  = _indicator.EthernetTCP;

			_settings = AppSettings.Create();
			_settings.SettingsChanged += SettingsChanged;
			// The handler is called once directly so the title tile matches the current settings
			// before any change event fires.
			SettingsChanged(null, EventArgs.Empty);

			LoadData();
		}

		/// <summary>
		/// Leaving the box replaces its text with the stored value, so text that failed to parse is
		/// replaced by the last value that did. Setting Text raises TextChanged again, and that
		/// call re-parses the text and clears the error icon when it succeeds.
		/// </summary>
		private void defaultGatewayTextBox_Leave(object sender, EventArgs e)
		{
			defaultGatewayTextBox.Text = _ethernet["ETH.DEFAULTGATEWAY"].ToString();
		}

		private void defaultGatewayTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "ETH.DEFAULTGATEWAY");
		}

		private void dhcpList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading)
			{
				return;
			}

			// The list items come from HumanReadableArray, so the stored value is the
			// human-readable text of the selected item.
			_ethernet["ETH.DHCP"].Value = dhcpList.Text;
		}

		/// <summary>
		/// Passed to SendToIndicator as its error callback, and it returns false for any command
		/// string it receives.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		private void echoList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading)
			{
				return;
			}

			_ethernet["ETH.ECHO"].Value = echoList.Text;
		}

		/// <summary>
		/// The only check is that the text parses as an Int32 under the current culture. For
		/// example, "8080" is stored as 8080 and clears the icon. Empty text, letters, or a value
		/// above Int32.MaxValue throw, which shows "Invalid Value" at the box's left and leaves the
		/// stored value unchanged.
		/// </summary>
		private void HandleIntegerTextChanged(TextBox box, string command)
		{
			if (_isLoading)
			{
				return;
			}

			if (_ethernet == null)
			{
				return;
			}

			if (box != null)
			{
				try
				{
					_ethernet[command].Value = Int32.Parse(box.Text, CultureInfo.CurrentCulture);
					errorProvider1.SetError(box, String.Empty);
				}
				catch (Exception)
				{
					errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					errorProvider1.SetError(box, "Invalid Value");
				}
			}
		}

		private void HandleIpAddressTextChanged(TextBox box, string command)
		{
			if (_isLoading)
			{
				return;
			}

			if (_ethernet == null)
			{
				return;
			}

			if (box != null)
			{
				try
				{
					IPAddress address = IPAddress.Parse(box.Text);
					_ethernet[command].Value = address.ToString();
					errorProvider1.SetError(box, String.Empty);
				}
				catch (Exception)
				{
					errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					errorProvider1.SetError(box, "Invalid Format");
				}
			}
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)_ethernet).GetPrintData(pc);
		}

		/// <summary>
		/// Reads the values first, then refreshes every control from them. The read result is
		/// returned even though LoadData always runs.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (_ethernet != null)
			{
				bool retVal = _ethernet.GetFromIndicator(indicatorComm, true);
				LoadData();
				return retVal;
			}
			return false;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Returns false without sending when there is no data object.
			return _ethernet != null && _ethernet.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		/// <summary>
		/// Tree view disposes any text view and shows the tabs. Any other view builds the
		/// RichTextBox only if none exists, so its text is filled once from GetTextViewData and is
		/// not refreshed until the view has been switched back to Tree. Layout is suspended so the
		/// swap is laid out in a single pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();
			if (newView == ChildViewType.Tree)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;

					panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;

					m_rtfTextView      = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					panel2.Controls.Add(m_rtfTextView);

					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append(_ethernet.GetTextViewData());

					m_rtfTextView.Text        = sb.ToString();
					m_rtfTextView.BackColor   = SystemColors.Window;
					m_rtfTextView.Visible     = true;
				}
			}
			ResumeLayout(true);
		}

		/// <summary>
		/// Clipboard actions apply only when the focused control is a text box; copy and cut also
		/// need a non-empty selection.
		/// </summary>
		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase cBox = (TextBoxBase)ActiveControl;
				if (cBox.SelectionLength > 0)
				{
					cBox.Copy();
				}
			}
		}

		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase cBox = (TextBoxBase)ActiveControl;
				if (cBox.SelectionLength > 0)
				{
					cBox.Cut();
				}
			}
		}

		void IClipboard.Paste()
		{
			// Pastes only when the clipboard holds text, so other formats are ignored.
			if (ActiveControl is TextBoxBase && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				((TextBoxBase)ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase cBox = (TextBoxBase)ActiveControl;
				if (cBox.CanUndo)
				{
					cBox.Undo();
				}
			}
		}

		private void ipAddressTextBox_Leave(object sender, EventArgs e)
		{
			ipAddressTextBox.Text = _ethernet["ETH.IPADDRESS"].ToString();
		}

		private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "ETH.IPADDRESS");
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
			}
		}

		/// <summary>
		/// Checks only the clipboard, whereas Paste also requires a focused text box.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;
			}
		}

		/// <summary>
		/// The data object resets its own values, then LoadData pushes them into the controls.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)_ethernet).ReloadDefaults();
			LoadData();
		}

		/// <summary>
		/// If _ethernet is null, only the flag is toggled and the controls keep their current
		/// content. The port boxes are formatted with the current culture, the same culture
		/// HandleIntegerTextChanged uses to parse them back.
		/// </summary>
		private void LoadData()
		{
			_isLoading = true;

			if (_ethernet != null)
			{
				LoadListControl(dhcpList, (SerialCommandList)_ethernet["ETH.DHCP"]);
				// FindStringExact returns -1 when the stored text matches no item, and assigning
				// -1 clears the selection.
				dhcpList.SelectedIndex = dhcpList.FindStringExact(_ethernet["ETH.DHCP"].ToString());

				LoadListControl(echoList, (SerialCommandList)_ethernet["ETH.ECHO"]);
				echoList.SelectedIndex = echoList.FindStringExact(_ethernet["ETH.ECHO"].ToString());

				ipAddressTextBox.Text        = _ethernet["ETH.IPADDRESS"].ToString();
				netmaskTextBox.Text          = _ethernet["ETH.NETMASK"].ToString();
				defaultGatewayTextBox.Text   = _ethernet["ETH.DEFAULTGATEWAY"].ToString();
				primaryDnsTextBox.Text       = _ethernet["ETH.DNSPRIMARY"].ToString();
				secondaryDnsTextBox.Text     = _ethernet["ETH.DNSSECONDARY"].ToString();
				localPortTextBox.Text        = _ethernet["ETH.PORT"].ToString(CultureInfo.CurrentCulture);
				remoteServerAddressTextBox.Text = _ethernet["ETH.REMOTESERVERIP"].ToString();
				remoteServerPortTextBox.Text = _ethernet["ETH.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
			}
			_isLoading = false;
		}

		/// <summary>
		/// Clearing the items first keeps repeated loads from duplicating them. BeginUpdate and
		/// EndUpdate stop a redraw for each added item. Any control other than a ListBox or
		/// ComboBox throws an ApplicationException.
		/// </summary>
		private static void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			ListBox lbox = listControl as ListBox;
			if (lbox != null)
			{
				lbox.BeginUpdate();
				lbox.Items.Clear();
				lbox.Items.AddRange(command.ParameterList.HumanReadableArray);
				lbox.EndUpdate();
			}
			else
			{
				ComboBox cbox = listControl as ComboBox;
				if (cbox != null)
				{
					cbox.BeginUpdate();
					cbox.Items.Clear();
					cbox.Items.AddRange(command.ParameterList.HumanReadableArray);
					cbox.EndUpdate();
				}
				else
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		private void localHostnameTextBox_Leave(object sender, EventArgs e)
		{
		}

		private void localHostnameTextBox_TextChanged(object sender, EventArgs e)
		{
		}

		private void localPortTextBox_Leave(object sender, EventArgs e)
		{
			localPortTextBox.Text = _ethernet["ETH.PORT"].ToString(CultureInfo.CurrentCulture);
		}

		private void localPortTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "ETH.PORT");
		}

		private void netmaskTextBox_Leave(object sender, EventArgs e)
		{
			netmaskTextBox.Text = _ethernet["ETH.NETMASK"].ToString();
		}

		private void netmaskTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "ETH.NETMASK");
		}

		private void primaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			primaryDnsTextBox.Text = _ethernet["ETH.DNSPRIMARY"].ToString();
		}

		private void primaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSPRIMARY");
		}

		private void remoteServerAddressTextBox_Leave(object sender, EventArgs e)
		{
			remoteServerAddressTextBox.Text = _ethernet["ETH.REMOTESERVERIP"].ToString();
		}

		private void remoteServerAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "ETH.REMOTESERVERIP");
		}

		private void remoteServerPortTextBox_Leave(object sender, EventArgs e)
		{
			remoteServerPortTextBox.Text = _ethernet["ETH.REMOTESERVERPORT"].ToString(CultureInfo.CurrentCulture);
		}

		private void remoteServerPortTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "ETH.REMOTESERVERPORT");
		}

		private void secondaryDnsTextBox_Leave(object sender, EventArgs e)
		{
			secondaryDnsTextBox.Text = _ethernet["ETH.DNSSECONDARY"].ToString();
		}

		private void secondaryDnsTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "ETH.DNSSECONDARY");
		}

		/// <summary>
		/// Subscribed to the settings' change event in the constructor, so the title tile follows
		/// later changes to the settings.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = _settings.TileBackgrounds;
			lblTitle.TileImageIndex = _settings.TileImageIndex;
		}

		/// <summary>
		/// components owns the image lists and the error provider created in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls and wires each text box's TextChanged and Leave events, and each
		/// list's SelectedIndexChanged event, to the handlers above. The local hostname box and its
		/// label are created hidden.
		/// </summary>
		private void InitializeComponent()
		{
			components  = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EthernetTCPControl));
			imageList1  = new ImageList(components);
			imageList2  = new ImageList(components);
			errorProvider1 = new ErrorProvider(components);
			panel2 = new Panel();
			tabSections = new TabControl();
			tabPage4 = new TabPage();
			label11 = new Label();
			echoList = new ListBox();
			localHostnameTextBox = new TextBox();
			label10 = new Label();
			remoteServerPortTextBox = new TextBox();
			label9 = new Label();
			remoteServerAddressTextBox = new TextBox();
			label8 = new Label();
			localPortTextBox = new TextBox();
			label7 = new Label();
			defaultGatewayTextBox = new TextBox();
			label6 = new Label();
			secondaryDnsTextBox = new TextBox();
			label5 = new Label();
			primaryDnsTextBox = new TextBox();
			label4 = new Label();
			netmaskTextBox = new TextBox();
			label2 = new Label();
			label1 = new Label();
			dhcpList = new ListBox();
			ipAddressTextBox = new TextBox();
			label3 = new Label();
			lblTitle = new TileLabel();
			((ISupportInitialize)(errorProvider1)).BeginInit();
			panel2.SuspendLayout();
			tabSections.SuspendLayout();
			tabPage4.SuspendLayout();
			SuspendLayout();
			// 
			// imageList1
			// 
			imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = Color.Red;
			imageList1.Images.SetKeyName(0, "");
			// 
			// imageList2
			// 
			imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			imageList2.TransparentColor = Color.Transparent;
			imageList2.Images.SetKeyName(0, "");
			imageList2.Images.SetKeyName(1, "");
			imageList2.Images.SetKeyName(2, "");
			// 
			// errorProvider1
			// 
			errorProvider1.ContainerControl = this;
			// 
			// panel2
			// 
			panel2.Controls.Add(tabSections);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(0, 32);
			panel2.Name = "panel2";
			panel2.Size = new Size(695, 468);
			panel2.TabIndex = 4;
			// 
			// tabSections
			// 
			tabSections.Controls.Add(tabPage4);
			tabSections.Location = new Point(4, 4);
			tabSections.Name = "tabSections";
			tabSections.SelectedIndex = 0;
			tabSections.Size = new Size(484, 420);
			tabSections.TabIndex = 0;
			// 
			// tabPage4
			// 
			tabPage4.Controls.Add(label11);
			tabPage4.Controls.Add(echoList);
			tabPage4.Controls.Add(localHostnameTextBox);
			tabPage4.Controls.Add(label10);
			tabPage4.Controls.Add(remoteServerPortTextBox);
			tabPage4.Controls.Add(label9);
			tabPage4.Controls.Add(remoteServerAddressTextBox);
			tabPage4.Controls.Add(label8);
			tabPage4.Controls.Add(localPortTextBox);
			tabPage4.Controls.Add(label7);
			tabPage4.Controls.Add(defaultGatewayTextBox);
			tabPage4.Controls.Add(label6);
			tabPage4.Controls.Add(secondaryDnsTextBox);
			tabPage4.Controls.Add(label5);
			tabPage4.Controls.Add(primaryDnsTextBox);
			tabPage4.Controls.Add(label4);
			tabPage4.Controls.Add(netmaskTextBox);
			tabPage4.Controls.Add(label2);
			tabPage4.Controls.Add(label1);
			tabPage4.Controls.Add(dhcpList);
			tabPage4.Controls.Add(ipAddressTextBox);
			tabPage4.Controls.Add(label3);
			tabPage4.Location = new Point(4, 22);
			tabPage4.Name = "tabPage4";
			tabPage4.Padding = new Padding(3);
			tabPage4.Size = new Size(476, 394);
			tabPage4.TabIndex = 5;
			tabPage4.Text = "General";
			tabPage4.UseVisualStyleBackColor = true;
			// 
			// label11
			// 
			label11.BackColor = Color.Transparent;
			label11.Location = new Point(257, 188);
			label11.Name = "label11";
			label11.Size = new Size(176, 16);
			label11.TabIndex = 20;
			label11.Text = "Echo";
			// 
			// echoList
			// 
			echoList.Location = new Point(260, 207);
			echoList.Name = "echoList";
			echoList.Size = new Size(176, 43);
			echoList.TabIndex = 21;
			echoList.SelectedIndexChanged += new EventHandler(echoList_SelectedIndexChanged);
			// 
			// localHostnameTextBox
			// 
			localHostnameTextBox.Location = new Point(260, 281);
			localHostnameTextBox.Name = "localHostnameTextBox";
			localHostnameTextBox.Size = new Size(176, 20);
			localHostnameTextBox.TabIndex = 15;
			localHostnameTextBox.Visible = false;
			localHostnameTextBox.TextChanged += new EventHandler(localHostnameTextBox_TextChanged);
			localHostnameTextBox.Leave += new EventHandler(localHostnameTextBox_Leave);
			// 
			// label10
			// 
			label10.BackColor = Color.Transparent;
			label10.Location = new Point(257, 262);
			label10.Name = "label10";
			label10.Size = new Size(176, 16);
			label10.TabIndex = 14;
			label10.Text = "Local Hostname";
			label10.Visible = false;
			// 
			// remoteServerPortTextBox
			// 
			remoteServerPortTextBox.Location = new Point(260, 144);
			remoteServerPortTextBox.Name = "remoteServerPortTextBox";
			remoteServerPortTextBox.Size = new Size(176, 20);
			remoteServerPortTextBox.TabIndex = 19;
			remoteServerPortTextBox.TextChanged += new EventHandler(remoteServerPortTextBox_TextChanged);
			remoteServerPortTextBox.Leave += new EventHandler(remoteServerPortTextBox_Leave);
			// 
			// label9
			// 
			label9.BackColor = Color.Transparent;
			label9.Location = new Point(257, 125);
			label9.Name = "label9";
			label9.Size = new Size(176, 16);
			label9.TabIndex = 18;
			label9.Text = "Remote Server Port";
			// 
			// remoteServerAddressTextBox
			// 
			remoteServerAddressTextBox.Location = new Point(260, 93);
			remoteServerAddressTextBox.Name = "remoteServerAddressTextBox";
			remoteServerAddressTextBox.Size = new Size(176, 20);
			remoteServerAddressTextBox.TabIndex = 17;
			remoteServerAddressTextBox.TextChanged += new EventHandler(remoteServerAddressTextBox_TextChanged);
			remoteServerAddressTextBox.Leave += new EventHandler(remoteServerAddressTextBox_Leave);
			// 
			// label8
			// 
			label8.BackColor = Color.Transparent;
			label8.Location = new Point(257, 74);
			label8.Name = "label8";
			label8.Size = new Size(176, 16);
			label8.TabIndex = 16;
			label8.Text = "Remote Server IP Address";
			// 
			// localPortTextBox
			// 
			localPortTextBox.Location = new Point(260, 35);
			localPortTextBox.Name = "localPortTextBox";
			localPortTextBox.Size = new Size(176, 20);
			localPortTextBox.TabIndex = 13;
			localPortTextBox.TextChanged += new EventHandler(localPortTextBox_TextChanged);
			localPortTextBox.Leave += new EventHandler(localPortTextBox_Leave);
			// 
			// label7
			// 
			label7.BackColor = Color.Transparent;
			label7.Location = new Point(257, 16);
			label7.Name = "label7";
			label7.Size = new Size(176, 16);
			label7.TabIndex = 12;
			label7.Text = "Local Listening Port";
			// 
			// defaultGatewayTextBox
			// 
			defaultGatewayTextBox.Location = new Point(19, 221);
			defaultGatewayTextBox.Name = "defaultGatewayTextBox";
			defaultGatewayTextBox.Size = new Size(176, 20);
			defaultGatewayTextBox.TabIndex = 7;
			defaultGatewayTextBox.TextChanged += new EventHandler(defaultGatewayTextBox_TextChanged);
			defaultGatewayTextBox.Leave += new EventHandler(defaultGatewayTextBox_Leave);
			// 
			// label6
			// 
			label6.BackColor = Color.Transparent;
			label6.Location = new Point(16, 202);
			label6.Name = "label6";
			label6.Size = new Size(176, 16);
			label6.TabIndex = 6;
			label6.Text = "Default Gateway";
			// 
			// secondaryDnsTextBox
			// 
			secondaryDnsTextBox.Location = new Point(19, 335);
			secondaryDnsTextBox.Name = "secondaryDnsTextBox";
			secondaryDnsTextBox.Size = new Size(176, 20);
			secondaryDnsTextBox.TabIndex = 11;
			secondaryDnsTextBox.TextChanged += new EventHandler(secondaryDnsTextBox_TextChanged);
			secondaryDnsTextBox.Leave += new EventHandler(secondaryDnsTextBox_Leave);
			// 
			// label5
			// 
			label5.BackColor = Color.Transparent;
			label5.Location = new Point(16, 316);
			label5.Name = "label5";
			label5.Size = new Size(176, 16);
			label5.TabIndex = 10;
			label5.Text = "Secondary DNS";
			// 
			// primaryDnsTextBox
			// 
			primaryDnsTextBox.Location = new Point(19, 281);
			primaryDnsTextBox.Name = "primaryDnsTextBox";
			primaryDnsTextBox.Size = new Size(176, 20);
			primaryDnsTextBox.TabIndex = 9;
			primaryDnsTextBox.TextChanged += new EventHandler(primaryDnsTextBox_TextChanged);
			primaryDnsTextBox.Leave += new EventHandler(primaryDnsTextBox_Leave);
			// 
			// label4
			// 
			label4.BackColor = Color.Transparent;
			label4.Location = new Point(16, 262);
			label4.Name = "label4";
			label4.Size = new Size(176, 16);
			label4.TabIndex = 8;
			label4.Text = "Primary DNS";
			// 
			// netmaskTextBox
			// 
			netmaskTextBox.Location = new Point(19, 167);
			netmaskTextBox.Name = "netmaskTextBox";
			netmaskTextBox.Size = new Size(176, 20);
			netmaskTextBox.TabIndex = 5;
			netmaskTextBox.TextChanged += new EventHandler(netmaskTextBox_TextChanged);
			netmaskTextBox.Leave += new EventHandler(netmaskTextBox_Leave);
			// 
			// label2
			// 
			label2.BackColor = Color.Transparent;
			label2.Location = new Point(16, 148);
			label2.Name = "label2";
			label2.Size = new Size(176, 16);
			label2.TabIndex = 4;
			label2.Text = "Netmask";
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.Location = new Point(16, 16);
			label1.Name = "label1";
			label1.Size = new Size(176, 16);
			label1.TabIndex = 0;
			label1.Text = "DHCP";
			// 
			// dhcpList
			// 
			dhcpList.Location = new Point(19, 35);
			dhcpList.Name = "dhcpList";
			dhcpList.Size = new Size(176, 43);
			dhcpList.TabIndex = 1;
			dhcpList.SelectedIndexChanged += new EventHandler(dhcpList_SelectedIndexChanged);
			// 
			// ipAddressTextBox
			// 
			ipAddressTextBox.Location = new Point(19, 116);
			ipAddressTextBox.Name = "ipAddressTextBox";
			ipAddressTextBox.Size = new Size(176, 20);
			ipAddressTextBox.TabIndex = 3;
			ipAddressTextBox.TextChanged += new EventHandler(ipAddressTextBox_TextChanged);
			ipAddressTextBox.Leave += new EventHandler(ipAddressTextBox_Leave);
			// 
			// label3
			// 
			label3.BackColor = Color.Transparent;
			label3.Location = new Point(16, 97);
			label3.Name = "label3";
			label3.Size = new Size(179, 16);
			label3.TabIndex = 2;
			label3.Text = "IP Address";
			// 
			// lblTitle
			// 
			lblTitle.BackColor = SystemColors.ControlDark;
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			lblTitle.ForeColor = SystemColors.ControlLightLight;
			lblTitle.Image = ((Image)(resources.GetObject("lblTitle.Image")));
			lblTitle.ImageAlign = ContentAlignment.MiddleRight;
			lblTitle.ImeMode = ImeMode.NoControl;
			lblTitle.Location = new Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(695, 32);
			lblTitle.TabIndex = 3;
			lblTitle.Text = "Ethernet TCP";
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// EthernetTCPControl
			//
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel2);
			Controls.Add(lblTitle);
			Name = "EthernetTCPControl";
			Size = new Size(695, 500);
			((ISupportInitialize)(errorProvider1)).EndInit();
			panel2.ResumeLayout(false);
			tabSections.ResumeLayout(false);
			tabPage4.ResumeLayout(false);
			tabPage4.PerformLayout();
			ResumeLayout(false);

		}
		#endregion
	}
}
