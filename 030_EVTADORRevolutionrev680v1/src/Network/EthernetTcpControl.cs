/*
 * A WinForms user control that shows and edits the wired Ethernet adapter, TCP command server and
 * TCP client settings held in the indicator's EthernetTcpData object. LoadData copies each keyed
 * setting such as "WIRED.IPADDR" or "TCPC1.PORT" into a control while m_isLoading is set, so that
 * the change events it raises do not write back. Each edit handler then parses the control's text
 * and stores it under the same key, marking failures with the error provider. Each Leave handler
 * puts the stored value back into the box, so a rejected entry reverts to the last accepted one.
 * Syncing with the indicator, reloading defaults and the text-only view all go through the same
 * data object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Globalization;

using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Net.Sockets;

namespace EVTADOR.Revolution.rev680.v1.Network
{
	/// <summary>
	///  Handles the Wired Ethernet control
	/// </summary>
	public class EthernetTcpControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults
		, IChildPrint, IClipboard, IChildSync
	{
		#region Private Declarations
		
		/// <summary>
		/// Settings object shared with the indicator; the control reads and writes it only by
		/// string key, so a key renamed in the data object must be renamed here too.
		/// </summary>
		EthernetTcpData m_ethernet;
		/// <summary>
		/// Supplies the title tile image; its SettingsChanged event is hooked up in the
		/// constructor.
		/// </summary>
		AppSettings m_settings;
		/// <summary>
		/// Exists only while a text view is shown; null while the tab pages are visible.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private Panel panel2;
		internal Revolution.Library.TileLabel lblTitle;
		private TabControl tabSections;
		private TabPage tpServer;
		private TabPage tpClient;
		private ComboBox cbServerTermin;
		private ComboBox cbClientTermin;
		private ComboBox cbClientTrigger;
		private ComboBox cbServerTrigger;
		private ComboBox cbServerResponse;
		private ComboBox cbClientResponse;
		private ComboBox cbServerEcho;
		private ComboBox cbClientEcho;
		private TextBox txtClientRemoteServerPort;
		private Label label9;
		private TextBox txtClientRemoteServerIP;
		private Label label8;
		private ListBox ethEnabledList;
		private Label label13;
		private TextBox macIdTextBox;
		private Label label10;
		private TextBox defaultGatewayTextBox;
		private Label label6;
		private TextBox netmaskTextBox;
		private Label label2;
		private Label label1;
		private ListBox dhcpList;
		private TextBox ipAddressTextBox;
		private Label label3;
		private TabPage tpGeneral;
		private TextBox txtServerHostName;
		private Label label4;
		private TextBox txtServerPort;
		private Label label7;
		private Label label25;
		private TextBox txtClientTimeout;
		private Label label23;
		private Label label24;
		private Label label14;
		private Label label21;
		private Label label19;
		private TextBox txtClientEndOfLineDelay;
		private Label label18;
		private Label label11;
		private Label label16;
		private Label label12;

		#endregion

		#region Constructor, Dispose

		/// <summary>
		/// The designer controls must exist before LoadData runs, so InitializeComponent comes
		/// first and LoadData last.
		/// </summary>
		public EthernetTcpControl(Indicator indicator)
		{
			if (indicator == null)
				throw new ArgumentNullException("indicator");

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Show the indicator data
			this.m_ethernet = indicator.EthernetTcp;

			// Settings
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += 
				new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			// Applies the current tile settings at once instead of waiting for the first change
			// event.
			SettingsChanged( null, EventArgs.Empty );

			// m_isLoading starts false and LoadData sets it for its duration, so the events fired
			// while filling the controls are ignored.
			LoadData();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region IChildPrint
		/// <summary>
		/// Printing is delegated wholly to the data object; the control adds nothing to the output.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			return ((IChildPrint)m_ethernet).GetPrintData( pc );
		} 
		#endregion

		#region IChildSync
		/// <summary>
		/// Refreshes the on-screen controls after the read even when nothing was received, so the
		/// form always matches the data object. Returns false without reading when there is no data
		/// object.
		/// </summary>
		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			if ( m_ethernet != null )
			{
				bool received = m_ethernet.GetFromIndicator( indicatorComm, true );
				LoadData();
				return received;
			}
			return false;
		}

		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			if ( m_ethernet != null )
			{
				// DownloadScreenErrHandler is passed as the per-command error callback.
				return m_ethernet.SendToIndicator( indicatorComm, DownloadScreenErrHandler );
			}
			return false;
		}

		/// <summary>
		/// Returns false for every command it is given.
		/// </summary>
		static bool DownloadScreenErrHandler( string command )
		{
			return false;
		}
		#endregion

		#region IChildView Members

		/// <summary>
		/// Selects a primary view in the UserControl
		/// </summary>
		/// <param name="newView">The View Type to Select</param>
		void IChildView.SetView( ChildViewType newView )
		{
			// Layout is suspended so that swapping between the tab pages and the text box is drawn
			// once, at ResumeLayout.
			this.SuspendLayout();
			// The graphics view disposes any text box and shows the tabs again. Every other view
			// type gets the read-only text view.
			if( newView == ChildViewType.ControllerGraphics )
			{
				if( m_rtfTextView != null )
				{
					m_rtfTextView.Visible = false;
					panel2.Controls.Remove( m_rtfTextView );
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				
				this.tabSections.Visible = true;
			}
			else
			{
				// The text is taken once, when the box is created; calling again with a text view
				// already showing keeps the existing text rather than refreshing it.
				if( m_rtfTextView == null )
				{
					this.tabSections.Visible = false;

					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					this.panel2.Controls.Add( m_rtfTextView );

					System.Text.StringBuilder sb = new System.Text.StringBuilder();

					sb.Append(m_ethernet.GetTextViewData());

					m_rtfTextView.Text = sb.ToString();
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout( true );
		}

		#endregion

		#region IClipboard Members

		void IClipboard.Copy()
		{
			// Clipboard commands act only when the focused control is a TextBoxBase, which covers
			// the text boxes and the RichTextBox text view but not the list or combo boxes.
			if( this.ActiveControl is System.Windows.Forms.TextBoxBase )
			{
				System.Windows.Forms.TextBoxBase c = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
				if( c.SelectionLength > 0 ) c.Copy();
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				if( this.ActiveControl is System.Windows.Forms.TextBoxBase )
					return ((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0;
				return false;
			}
		}

		void IClipboard.Cut()
		{
			if( this.ActiveControl is System.Windows.Forms.TextBoxBase )
			{
				System.Windows.Forms.TextBoxBase c = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
				if( c.SelectionLength > 0 ) c.Cut();
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				if( this.ActiveControl is System.Windows.Forms.TextBoxBase )
					return ((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0;
				return false;
			}
		}

		void IClipboard.Paste()
		{
			if( this.ActiveControl is System.Windows.Forms.TextBoxBase )
			{
				System.Windows.Forms.TextBoxBase c = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
				// Paste runs only when the clipboard holds text.
				System.Windows.Forms.IDataObject ido = Clipboard.GetDataObject();
				if( ido != null )
				{
					if( ido.GetDataPresent( DataFormats.Text ) )
					{
						c.Paste();
					}
				}
			}
		}

		/// <summary>
		/// Unlike the other Can* checks, this looks only at the clipboard and not at which control
		/// has focus, so it can report true while Paste would do nothing.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get 
			{
				System.Windows.Forms.IDataObject ido = Clipboard.GetDataObject();
				if( ido != null ) return ido.GetDataPresent( DataFormats.Text );
				return false;
			}
		}

		void IClipboard.Undo()
		{
			if( this.ActiveControl is System.Windows.Forms.TextBoxBase )
			{
				System.Windows.Forms.TextBoxBase c = (System.Windows.Forms.TextBoxBase)this.ActiveControl;
				if( c.CanUndo ) c.Undo();
			}
		}
		bool IClipboard.CanUndo
		{
			get
			{
				if( this.ActiveControl is System.Windows.Forms.TextBoxBase )
					return ((System.Windows.Forms.TextBoxBase)this.ActiveControl).CanUndo;
				return false;
			}
		}
		#endregion
		
		#region IReloadDefaults Members

		/// <summary>
		/// The data object resets its own values, then LoadData pushes them into the controls.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_ethernet).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region Data Transferrance

		/// <summary>
		/// Fills every control from the data object; it is called from the constructor, after a
		/// read from the indicator and after a defaults reload.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;

			if (m_ethernet != null)
			{
				// The indexer entry must be a SerialCommandList, or the cast throws. Its readable
				// values become the list items, and the current value is then selected by exact
				// text match; FindStringExact returns -1 when nothing matches, which leaves no
				// item selected.
				LoadListControl(this.dhcpList, (SerialCommandList)m_ethernet["WIRED.DHCP"]);
				this.dhcpList.SelectedIndex = this.dhcpList.FindStringExact(m_ethernet["WIRED.DHCP"].ToString());

				LoadListControl(this.ethEnabledList, (SerialCommandList)m_ethernet["WIRED.ENABLED"]);
				this.ethEnabledList.SelectedIndex = this.ethEnabledList.FindStringExact( m_ethernet["WIRED.ENABLED"].ToString() );

				this.ipAddressTextBox.Text = m_ethernet["WIRED.IPADDR"].ToString();
				this.netmaskTextBox.Text = m_ethernet["WIRED.SUBNET"].ToString();
				this.defaultGatewayTextBox.Text = m_ethernet["WIRED.GATEWAY"].ToString();
				this.macIdTextBox.Text = m_ethernet["WIRED.MACID"].ToString();

				// Numeric values are formatted with the current culture, matching the Int32.Parse
				// culture used in HandleIntegerTextChanged.
				this.txtServerPort.Text = m_ethernet["TCPS.PORT"].ToString(CultureInfo.CurrentCulture);

				LoadListControl( this.cbServerEcho, (SerialCommandList)m_ethernet["TCPS.ECHO"] );
				this.cbServerEcho.SelectedIndex = this.cbServerEcho.FindStringExact( m_ethernet["TCPS.ECHO"].ToString() );
				// Response, line termination and client echo keep the fixed items set in
				// InitializeComponent, whereas server echo and both triggers have their items
				// replaced from the data object's parameter list.
				this.cbServerResponse.Text = m_ethernet["TCPS.RESPONSE"].ToString( CultureInfo.CurrentCulture );
				this.cbServerTermin.Text = m_ethernet["TCPS.LINETERM"].ToString( CultureInfo.CurrentCulture );
				LoadListControl( this.cbServerTrigger, (SerialCommandList)m_ethernet["TCPS.INPUT"] );
				this.cbServerTrigger.Text = m_ethernet["TCPS.INPUT"].ToString( CultureInfo.CurrentCulture );
				this.txtServerHostName.Text = m_ethernet["TCPS.HOSTNAME"].ToString(CultureInfo.CurrentCulture);

				this.txtClientRemoteServerIP.Text = m_ethernet["TCPC1.IPADDR"].ToString( CultureInfo.CurrentCulture );
				this.txtClientRemoteServerPort.Text = m_ethernet["TCPC1.PORT"].ToString( CultureInfo.CurrentCulture );
				this.cbClientEcho.Text = m_ethernet["TCPC1.ECHO"].ToString(CultureInfo.CurrentCulture);
				this.cbClientResponse.Text = m_ethernet["TCPC1.RESPONSE"].ToString( CultureInfo.CurrentCulture );
				this.txtClientEndOfLineDelay.Text = m_ethernet["TCPC1.EOLDLY"].ToString( CultureInfo.CurrentCulture );
				this.cbClientTermin.Text = m_ethernet["TCPC1.LINETERM"].ToString( CultureInfo.CurrentCulture );
				this.txtClientTimeout.Text = m_ethernet["TCPC1.DISCTIME"].ToString(CultureInfo.CurrentCulture);
				LoadListControl(this.cbClientTrigger, (SerialCommandList)m_ethernet["TCPC1.INPUT"]);
				this.cbClientTrigger.Text = m_ethernet["TCPC1.INPUT"].ToString(CultureInfo.CurrentCulture);
			}

			m_isLoading = false;
		}

		/// <summary>
		/// Both list types need the same BeginUpdate/Clear/AddRange/EndUpdate steps but share no
		/// common items API, hence the two branches. Any other ListControl type is rejected with an
		/// exception.
		/// </summary>
		static void LoadListControl(ListControl listControl,
						SerialCommandList command)
		{
			ListBox listBox = listControl as ListBox;
			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
				return ;
			}

			ComboBox comboBox = listControl as ComboBox;
			if (comboBox != null)
			{
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
				return ;
			}

			throw new ApplicationException("Control type must be a listbox or combobox");
		}

		#endregion
		
		#region Event Handlers

		#region Settings

		/// <summary>
		/// Handles both the settings event and the constructor's direct call, which passes a null
		/// sender.
		/// </summary>
		private void SettingsChanged( object sender, System.EventArgs e )
		{
			this.lblTitle.TileImage = m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		#endregion
		
		#region Data
			/// <summary>
			/// Set only inside LoadData; every handler that writes to m_ethernet checks it first.
			/// </summary>
			private bool m_isLoading = false;
		
		private void dhcpList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;
			m_ethernet["WIRED.DHCP"].Value =
				this.dhcpList.Text;
		}

		private void HandleIpAddressTextChanged(TextBox box, string command)
		{
			if (m_isLoading) return;
			if (m_ethernet == null) return;

			if (box != null)
			{
				try
				{
					IPAddress ip = IPAddress.Parse(box.Text);
					// Stores the parsed address's text form, not the raw box text.
					m_ethernet[command].Value = ip.ToString();
					errorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					// Any exception, from parsing or from the Value setter, leaves the previous
					// stored value in place and only flags the box.
					errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					errorProvider1.SetError(box, "Invalid Format");
				}
			}
		}

		/// <summary>
		/// Used for the server port, remote server port and disconnect time. Any text Int32.Parse
		/// rejects, such as "80a", flags the box; "8080" stores 8080. No range is checked here, so
		/// any limit depends on whether the Value setter throws.
		/// </summary>
		private void HandleIntegerTextChanged(TextBox box, string command)
		{
			if (m_isLoading) return;
			if (m_ethernet == null) return;

			if (box != null)
			{
				try
				{
					m_ethernet[command].Value = Int32.Parse(box.Text, CultureInfo.CurrentCulture);
					errorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					errorProvider1.SetError(box, "Invalid Value");
				}
			}
		}

        private void ipAddressTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.IPADDR");
		}

		/// <summary>
		/// Putting back the stored value raises TextChanged, which parses the stored address again
		/// and clears any error icon, so leaving a half-typed entry restores the last valid
		/// address.
		/// </summary>
		private void ipAddressTextBox_Leave(object sender, System.EventArgs e)
		{
			ipAddressTextBox.Text = m_ethernet["WIRED.IPADDR"].ToString();
		}

		private void netmaskTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.SUBNET");
		}

		private void netmaskTextBox_Leave(object sender, System.EventArgs e)
		{
			netmaskTextBox.Text = m_ethernet["WIRED.SUBNET"].ToString();
		}

		private void defaultGatewayTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "WIRED.GATEWAY");
		}

		private void defaultGatewayTextBox_Leave(object sender, System.EventArgs e)
		{
			defaultGatewayTextBox.Text = m_ethernet["WIRED.GATEWAY"].ToString();
		}

		private void localPortTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "TCPS.PORT");
		}

		private void localPortTextBox_Leave(object sender, System.EventArgs e)
		{
			this.txtServerPort.Text = m_ethernet["TCPS.PORT"].ToString(CultureInfo.CurrentCulture);
		}

		private void remoteServerAddressTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleIpAddressTextChanged(sender as TextBox, "TCPC1.IPADDR");
		}

		private void remoteServerAddressTextBox_Leave(object sender, System.EventArgs e)
		{
			this.txtClientRemoteServerIP.Text = m_ethernet["TCPC1.IPADDR"].ToString();
		}

		private void remoteServerPortTextBox_TextChanged(object sender, System.EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "TCPC1.PORT");
		}

		private void remoteServerPortTextBox_Leave(object sender, System.EventArgs e)
		{
			this.txtClientRemoteServerPort.Text = m_ethernet["TCPC1.PORT"].ToString(CultureInfo.CurrentCulture);
		}


		/// <summary>
		/// Unlike the integer boxes, the raw text goes straight to Value, and the 0-255 message is
		/// shown for any exception the setter raises.
		/// </summary>
		private void txtClientEndOfLineDelay_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			try
			{
				m_ethernet["TCPC1.EOLDLY"].Value = this.txtClientEndOfLineDelay.Text;
				errorProvider1.SetError(txtClientEndOfLineDelay, string.Empty);
			}
			catch
			{
				errorProvider1.SetIconAlignment(this.txtClientEndOfLineDelay, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(txtClientEndOfLineDelay, "Invalid Entry. Must be 0-255");
			}
		}

		private void txtClientEndOfLineDelay_Leave(object sender, EventArgs e)
		{
			this.txtClientEndOfLineDelay.Text = m_ethernet["TCPC1.EOLDLY"].ToString();
		}

		/// <summary>
		/// List-box selections store the selected item's text; the data object is expected to map
		/// that readable text back to its own value.
		/// </summary>
		private void ethEnabled_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return;

			m_ethernet["WIRED.ENABLED"].Value =
				this.ethEnabledList.Text;
		}


		private void cbServerTermin_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return;

			m_ethernet["TCPS.LINETERM"].Value =
				this.cbServerTermin.Text;
		}

		/// <summary>
		/// The sender is the line termination combo box and is used only as the target of the error
		/// icon.
		/// </summary>
		private void cbClientTermin_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return ;

			ComboBox ticketList = (ComboBox)sender;
			try
			{
				m_ethernet["TCPC1.LINETERM"].Value =
					this.cbClientTermin.Text;
			}
			catch (Exception)
			{
				errorProvider1.SetIconAlignment(ticketList, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(ticketList, "Invalid Value");
			}
		}

		private void cbClientTrigger_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return;

			m_ethernet["TCPC1.INPUT"].Value =
				this.cbClientTrigger.Text;
		}

		/// <summary>
		/// The disconnect time is parsed as an integer like the port boxes.
		/// </summary>
		private void txtClientTimeout_TextChanged( object sender, EventArgs e )
		{
			HandleIntegerTextChanged( sender as TextBox, "TCPC1.DISCTIME" );
		}

		private void txtClientTimeout_Leave( object sender, EventArgs e )
		{
			this.txtClientTimeout.Text = 
				m_ethernet["TCPC1.DISCTIME"].ToString();
		}

		private void cbClientEcho_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return ;

			m_ethernet["TCPC1.ECHO"].Value =
				this.cbClientEcho.Text;
		}

		private void cbClientResponse_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return ;

			m_ethernet["TCPC1.RESPONSE"].Value =
				this.cbClientResponse.Text;
		}

		private void cbServerEcho_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return ;

			m_ethernet["TCPS.ECHO"].Value =
				this.cbServerEcho.Text;
		}

		private void cbServerResponse_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return ;

			m_ethernet["TCPS.RESPONSE"].Value =
					this.cbServerResponse.Text;
		}

		private void cbServerTrigger_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_isLoading ) return ;

			m_ethernet["TCPS.INPUT"].Value =
					this.cbServerTrigger.Text;
		}

		/// <summary>
		/// The host name is stored as typed, with no parsing here; only an exception from the Value
		/// setter flags the box.
		/// </summary>
		private void txtServerHostName_TextChanged( object sender, EventArgs e )
		{
			if (m_isLoading) return;
			if (m_ethernet == null) return;

			try
			{
				m_ethernet["TCPS.HOSTNAME"].Value = txtServerHostName.Text;
				errorProvider1.SetError(txtServerHostName, string.Empty);
			}
			catch (Exception)
			{
				errorProvider1.SetIconAlignment(txtServerHostName, ErrorIconAlignment.MiddleLeft);
				errorProvider1.SetError(txtServerHostName, "Invalid Value");
			}
		}

		/// <summary>
		/// Restores the stored host name, so a rejected entry is discarded when focus moves away.
		/// </summary>
		private void txtServerHostName_Leave( object sender, EventArgs e )
		{
			this.txtServerHostName.Text = m_ethernet["TCPS.HOSTNAME"].ToString();
		}

		#endregion
		#endregion
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetTcpControl));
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
			this.lblTitle = new Revolution.Library.TileLabel();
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
			this.defaultGatewayTextBox.TextChanged += new System.EventHandler(this.defaultGatewayTextBox_TextChanged);
			this.defaultGatewayTextBox.Leave += new System.EventHandler(this.defaultGatewayTextBox_Leave);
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
			this.netmaskTextBox.TextChanged += new System.EventHandler(this.netmaskTextBox_TextChanged);
			this.netmaskTextBox.Leave += new System.EventHandler(this.netmaskTextBox_Leave);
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
			this.txtClientTimeout.TextChanged += new System.EventHandler(this.txtClientTimeout_TextChanged);
			this.txtClientTimeout.Leave += new System.EventHandler(this.txtClientTimeout_Leave);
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
			this.txtClientEndOfLineDelay.TextChanged += new System.EventHandler(this.txtClientEndOfLineDelay_TextChanged);
			this.txtClientEndOfLineDelay.Leave += new System.EventHandler(this.txtClientEndOfLineDelay_Leave);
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
			this.txtClientRemoteServerPort.TextChanged += new System.EventHandler(this.remoteServerPortTextBox_TextChanged);
			this.txtClientRemoteServerPort.Leave += new System.EventHandler(this.remoteServerPortTextBox_Leave);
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
			this.txtClientRemoteServerIP.TextChanged += new System.EventHandler(this.remoteServerAddressTextBox_TextChanged);
			this.txtClientRemoteServerIP.Leave += new System.EventHandler(this.remoteServerAddressTextBox_Leave);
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
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			// EthernetTcpControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblTitle);
			this.Name = "EthernetTcpControl";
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
		
	}
}
