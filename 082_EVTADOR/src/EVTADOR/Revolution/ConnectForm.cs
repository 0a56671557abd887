/*
 * Runs a blocking connect attempt on the UI thread as soon as the form is shown. It first picks,
 * by comm type, which input fields to show. It then calls the matching Connect overload, with the
 * indicator's verify command and pattern and the stream-check flag. During an attempt, the comm
 * object's AutoDetecting event pumps messages, which lets Cancel or closing the form set a flag
 * that stops the search. Afterwards the status text explains a failure, and the form closes only
 * when the comm reports it is connected.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Makes the connection to the indicator through the comm object it is given: RS-232, RS-485
	/// (asks for the target address) or TCP/IP (asks for the address and port, kept in
	/// AppSettings.LastTCPAddress/LastTCPPort where the TCP comm reads them). The indicator's
	/// verify command and pattern check that a device of this model answers; without an indicator
	/// the link is taken as it is. The attempt starts when the form is shown; on success the form
	/// closes, otherwise it shows why and offers Connect again or Cancel. The caller reads the
	/// outcome from comm.IsConnected.
	/// </summary>
	public class ConnectForm : System.Windows.Forms.Form {

		/// <summary>
		/// A single logger for this type, which records entry to and exit from each attempt and any
		/// exception it catches.
		/// </summary>
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Bounds for the TCP port check in SaveTcpSettings; they are also put into its error
		/// message.
		/// </summary>
		private const int MIN_PORT = 1;
		private const int MAX_PORT = 65535;

		private readonly IIndicator m_indicator;
		private readonly IIndicatorComm m_indicatorComm;
		private readonly bool m_directConnect;
		/// <summary>
		/// Set by Cancel or by closing during an attempt; read by the AutoDetecting handler and
		/// when choosing the failure message, and cleared at the start of each attempt.
		/// </summary>
		private bool m_cancelConnect;
		/// <summary>
		/// True only while Connect runs; Cancel and closing then ask for cancellation instead of
		/// closing the form.
		/// </summary>
		private bool m_connecting;

		#region Windows Form Designer generated code

		/// <summary>
		/// Used only through this() from the public constructor, so the controls exist before it
		/// sets them up.
		/// </summary>
		private ConnectForm() {
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;
		internal Label lblStatus;
		internal Label lblAddress;
		internal TextBox txtAddress;
		internal Label lblPort;
		internal TextBox txtPort;
		internal Button btnConnect;
		internal Button btnCancel;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(12, 12);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(352, 48);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "Connecting...";
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(12, 68);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(160, 20);
			this.lblAddress.TabIndex = 1;
			this.lblAddress.Text = "IP Address:";
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(176, 66);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(188, 20);
			this.txtAddress.TabIndex = 2;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(12, 96);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(160, 20);
			this.lblPort.TabIndex = 3;
			this.lblPort.Text = "Port:";
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(176, 94);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(80, 20);
			this.txtPort.TabIndex = 4;
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(196, 128);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(80, 24);
			this.btnConnect.TabIndex = 5;
			this.btnConnect.Text = "&Connect";
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(284, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ConnectForm
			// 
			this.AcceptButton = this.btnConnect;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(376, 164);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connect";
			this.Shown += new System.EventHandler(this.ConnectForm_Shown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConnectForm_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// directConnect takes the link without the verify exchange (as a forced connection does).
		/// </summary>
		public ConnectForm(IIndicator indicator, IIndicatorComm indicatorComm, bool directConnect) : this() {
			m_indicator = indicator;
			m_indicatorComm = indicatorComm;
			m_directConnect = directConnect;

			this.Text = Application.ProductName;

			// Only the TCP link asks for an address and port, and only RS-485 for a target address.
			using (AppSettings settings = AppSettings.Create()) {
				// TCP is checked before RS-485, and both before the plain serial case; the saved
				// TCP address and port are shown again for editing.
				if (m_indicatorComm is IndicatorCommunicationsTCP) {
					txtAddress.Text = settings.LastTCPAddress;
					txtPort.Text = settings.LastTCPPort;
				}
				else if (m_indicatorComm is IndicatorCommunications485) {
					lblAddress.Text = My.Resources.Resources.RS485TargetAddress;
					// Defaults to address 1, the low end of the 1 to 255 range that AttemptConnect
					// enforces.
					txtAddress.Text = "1";
					lblPort.Visible = false;
					txtPort.Visible = false;
				}
				else {
					lblAddress.Visible = false;
					txtAddress.Visible = false;
					lblPort.Visible = false;
					txtPort.Visible = false;
				}
			}

			// Unsubscribed in ConnectForm_Closing, but only once no attempt is running.
			if (m_indicatorComm != null)
				m_indicatorComm.AutoDetecting += m_indicatorComm_AutoDetecting;
		}

		/// <summary>
		/// A streaming indicator cannot be configured; with this set the stream check is skipped
		/// (indicators that always stream, set by the module).
		/// </summary>
		public bool IgnoreStreamCheck { get; set; }

		private void ConnectForm_Shown(object sender, EventArgs e) {
			// Refresh paints the form before the synchronous attempt blocks the UI thread.
			this.Refresh();
			AttemptConnect();
		}

		private void btnConnect_Click(object sender, EventArgs e) {
			AttemptConnect();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			// During an attempt the comm object asks through AutoDetecting whether to go on.
			if (m_connecting) {
				m_cancelConnect = true;
				return;
			}
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Closing during an attempt is refused and turned into a cancel request, so the user has
		/// to close again once the attempt returns.
		/// </summary>
		private void ConnectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (m_connecting) {
				m_cancelConnect = true;
				e.Cancel = true;
				return;
			}
			if (m_indicatorComm != null)
				m_indicatorComm.AutoDetecting -= m_indicatorComm_AutoDetecting;
		}

		private void m_indicatorComm_AutoDetecting(object sender, AutoDetectingEventArgs e) {
			// Only IndicatorCommunications exposes CommPort here; any other comm type shows an
			// empty port name.
			SetStatus(string.Format(My.Resources.Resources.AutoDetectingX0X0X1, m_indicatorComm is IndicatorCommunications ? ((IndicatorCommunications)m_indicatorComm).CommPort : string.Empty, e.PortSettings));
			// DoEvents lets a pending Cancel click or close run its handler, so e.Cancel sees the
			// new m_cancelConnect value.
			Application.DoEvents();
			e.Cancel = m_cancelConnect;
		}

		private void SetStatus(string text) {
			lblStatus.Text = text;
			// Refresh repaints at once, because the blocked UI thread would not otherwise paint
			// until the attempt ends.
			lblStatus.Refresh();
		}

		/// <summary>
		/// One attempt with what the form holds. Returns whether the indicator is connected.
		/// </summary>
		private bool AttemptConnect() {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering AttemptConnect");
			try {
				if (m_indicatorComm == null) {
					SetStatus(My.Resources.Resources.UnableToConnectToTheIndicatorCheckYourSett);
					return false;
				}

				string verifyCommand = m_indicator != null ? m_indicator.CommVerifyCommand : string.Empty;
				string verifyPattern = m_indicator != null ? m_indicator.CommVerifyPattern : string.Empty;
				// Without a verify command there is nothing the indicator could answer.
				bool directConnect = m_directConnect || string.IsNullOrEmpty(verifyCommand);
				// Set by the lambda if the comm raises IndicatorIsStreaming during this attempt;
				// the handler is detached in the finally block, so repeated attempts don't stack
				// handlers.
				bool streaming = false;
				IndicatorIsStreamingEventHandler onStreaming = (s, e) => streaming = true;

				m_cancelConnect = false;
				m_connecting = true;
				btnConnect.Enabled = false;
				txtAddress.Enabled = false;
				txtPort.Enabled = false;
				m_indicatorComm.IndicatorIsStreaming += onStreaming;
				this.Cursor = Cursors.WaitCursor;
				try {
					SetStatus(My.Resources.Resources.ConnectForm_AttemptConnectBasic_Initiating_Connection___);

					if (m_indicatorComm is IndicatorCommunicationsTCP) {
						// The settings are saved before Connect, because the TCP comm reads its
						// address and port from AppSettings; a false return still runs the finally
						// block that restores the form.
						if (!SaveTcpSettings())
							return false;
						SetStatus(string.Format(My.Resources.Resources.ConnectingToIndicatorX0, string.Format(My.Resources.Resources.TCPIPAddressPortNumber, txtAddress.Text.Trim(), txtPort.Text.Trim())));
						((IndicatorCommunicationsTCP)m_indicatorComm).Connect(verifyCommand, verifyPattern, false, directConnect, IgnoreStreamCheck);
					}
					else if (m_indicatorComm is IndicatorCommunications485) {
						int address;
						// Only 1 to 255 is accepted, then passed to Connect as a char: "12"
						// becomes (char)12, while "0" or "300" stop the attempt.
						if (!int.TryParse(txtAddress.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out address) || address < 1 || address > 255) {
							SetStatus(My.Resources.Resources.EnterAnAddressBetween1And255);
							return false;
						}
						IndicatorCommunications485 comm = (IndicatorCommunications485)m_indicatorComm;
						SetStatus(string.Format(My.Resources.Resources.ConnectingToIndicatorX0, comm.CommPort));
						comm.Connect(verifyCommand, verifyPattern, false, directConnect, (char)address, IgnoreStreamCheck);
					}
					else if (m_indicatorComm is IndicatorCommunications) {
						IndicatorCommunications comm = (IndicatorCommunications)m_indicatorComm;
						if (comm.IsBluetoothPort)
							SetStatus(string.Format(My.Resources.Resources.ConnectForm_AttemptConnectBasic_Connecting_to_Indicator_via_Bluetooth___, comm.CommPort));
						else
							SetStatus(string.Format(My.Resources.Resources.ConnectingToIndicatorX0, comm.CommPort));
						comm.Connect(verifyCommand, verifyPattern, false, directConnect, IgnoreStreamCheck);
					}
				}
				catch (CommunicationsNetworkException ex) {
					// NetworkErrorText turns the SocketException inside the exception into a
					// specific message.
					m_logger.Error(ex);
					SetStatus(NetworkErrorText(ex));
					return false;
				}
				catch (Exception ex) {
					m_logger.Error(ex);
					// Other failures give a network message for TCP and a comm-port message for
					// serial links.
					SetStatus(m_indicatorComm is IndicatorCommunicationsTCP ? NetworkErrorText(ex) : My.Resources.Resources.UnableToOpenTheCommPortOnThePcPleaseSelect);
					return false;
				}
				finally {
					// Runs on every exit from the attempt, including failed validation, so the
					// cursor, the inputs and m_connecting are always restored.
					this.Cursor = Cursors.Default;
					m_indicatorComm.IndicatorIsStreaming -= onStreaming;
					m_connecting = false;
					btnConnect.Enabled = true;
					txtAddress.Enabled = true;
					txtPort.Enabled = true;
				}

				// Success is judged by IsConnected, not by whether Connect threw; Close succeeds
				// now because m_connecting is already false.
				if (m_indicatorComm.IsConnected) {
					SetStatus(My.Resources.Resources.ConnectedToIndicator);
					this.DialogResult = DialogResult.OK;
					this.Close();
					return true;
				}

				// Streaming is reported first, then a user cancel; plain serial links other than
				// RS-485 get an auto-detect failure message.
				if (streaming)
					SetStatus(string.Format(My.Resources.Resources.IndicatorStreamingDetectedX0PleaseDisableS, m_indicatorComm.CommType));
				else if (m_cancelConnect)
					SetStatus(My.Resources.Resources.UserCancelledConnect);
				else if (m_indicatorComm is IndicatorCommunications && !(m_indicatorComm is IndicatorCommunications485))
					SetStatus(My.Resources.Resources.UnableToAutomaticallyDetectTheConnectedInd);
				else
					SetStatus(My.Resources.Resources.UnableToConnectToTheIndicatorCheckYourSett);
				// Only the caption changes; the button still closes the form with
				// DialogResult.Cancel.
				btnCancel.Text = My.Resources.Resources.Close;
				return false;
			}
			finally {
				// Logs the exit on every path, including the early return when there is no comm
				// object.
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting AttemptConnect");
			}
		}

		/// <summary>
		/// Checks the address and port the user entered and keeps them where the TCP comm reads them.
		/// </summary>
		private bool SaveTcpSettings() {
			string address = txtAddress.Text.Trim();
			IPAddress ip;
			// An empty address is rejected, and one starting with a digit must parse as an IP
			// address, so "10.0.0.x" fails; a value starting with a letter is accepted without any
			// further check.
			if (address.Length == 0 || (char.IsDigit(address[0]) && !IPAddress.TryParse(address, out ip))) {
				SetStatus(My.Resources.Resources.EnterAValidIPAddressInTheFormatNnnNnnNnnNn);
				return false;
			}
			int port;
			// Parsed with the invariant culture and limited to MIN_PORT to MAX_PORT, so "0" and
			// "70000" are both rejected.
			if (!int.TryParse(txtPort.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out port) || port < MIN_PORT || port > MAX_PORT) {
				SetStatus(string.Format(My.Resources.Resources.EnterAPortNumberBetweenX0AndX1, MIN_PORT, MAX_PORT));
				return false;
			}
			// SaveSettings persists the values before AttemptConnect calls Connect.
			using (AppSettings settings = AppSettings.Create()) {
				settings.LastTCPAddress = address;
				settings.LastTCPPort = port.ToString(CultureInfo.InvariantCulture);
				settings.SaveSettings();
			}
			return true;
		}

		private static string NetworkErrorText(Exception ex) {
			// Looks for a SocketException either as the exception itself or as its direct inner
			// exception; any deeper nesting gets the generic message.
			SocketException socketEx = ex as SocketException ?? ex.InnerException as SocketException;
			if (socketEx == null)
				return My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs1;
			switch (socketEx.SocketErrorCode) {
				// Name-lookup failures share one message, a timeout has its own, and address
				// errors have another; unknown codes fall back to the same text as having no
				// socket error at all.
				case SocketError.HostNotFound:
				case SocketError.NoData:
				case SocketError.TryAgain:
					return My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs2;
				case SocketError.TimedOut:
					return My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs3;
				case SocketError.AddressNotAvailable:
				case SocketError.AddressFamilyNotSupported:
					return My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs;
				default:
					return My.Resources.Resources.ANetworkErrorWasEncounteredTheRemoteHostIs1;
			}
		}
	}
}
