/*
 * Edits the serial settings of each communication port on an indicator and keeps the editors in
 * step with the port objects. The constructor takes the port and junction box collections from the
 * indicator and fills the port list. Choosing a port sets the current port and junction box, and
 * LoadData copies that port's command values into the editors while m_isLoading is set. Each
 * editor's change handler writes its value back to the current port only when no load is running.
 * Sync, reload and view switching all go through the same collections and end by calling LoadData
 * or rebuilding the text view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Communications.JunctionBox;

namespace EVTADOR.Revolution.rev1280.v308.Communications {

	/// <summary>
	/// A user control that acts as one child view of a parent window: it handles printing,
	/// clipboard, defaults, sync and view switching through its interfaces.
	/// </summary>
	public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync {

		private readonly Indicator m_indicator;
		private readonly IParentComm m_parentComm;
		private readonly CommPortCollection m_commPorts;
		private readonly JunctionBoxCollection m_junctionBoxes;
		private readonly AppSettings m_settings;

		/// <summary>
		/// Null until a port is chosen in lvwPorts; every change handler checks it before writing.
		/// </summary>
		private CommPort m_currentCommPort;
		/// <summary>
		/// Set only while LoadData fills the editors, so the change events this raises do not write
		/// the values back to the port.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Exists only while a non-graphics view is shown; SetView creates and disposes it.
		/// </summary>
		private RichTextBox m_rtfTextView;
		/// <summary>
		/// Found by the name "#PORTn" built from the port suffix; may be null when the collection
		/// has no box with that name.
		/// </summary>
		private JunctionBoxData m_currentJunctionBox;

		internal Panel Panel1;
		private ErrorProvider ErrorProvider1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal TabControl tabSections;
		internal TabPage generalTab;
		internal TabPage cyledexTab;
		internal Splitter splVSplitter;
		private Panel panel3;
		internal ListView lvwPorts;
		private ImageList imageList1;

		private Label baudRateLabel;
		private ListBox baudRateList;
		private Label dataBitsLabel;
		private ListBox dataBitsList;
		private Label stopBitsLabel;
		private ListBox stopBitsList;
		private Label label4;
		private ListBox terminationList;
		private CheckBox commandEcho;
		private CheckBox commandResponse;
		private Label handshakingLabel;
		private ListBox handshakingList;
		private Label label7;
		private ListBox inputTypeList;
		private Label label9;
		private TextBox eolDelay;
		private Label portTypeLabel;
		private ListBox portTypeList;
		private Label duplexLabel;
		private ListBox duplexList;
		private Label addressLabel;
		private TextBox address;
		private TextBox aliasTextbox;
		private Label label5;
		private System.ComponentModel.IContainer components;
        private Button cyledexConfigurationButton;
		private Label CyledexUpdateLabel;
		private ListBox CyledexUpdate;
		private Label label_SelectCyledex;
		private Label label_CyledexNote;

		/// <summary>
		/// InitializeComponent must run first, because lblTitle and lvwPorts are created there.
		/// LoadPortsList runs last, after the collections are assigned, since selecting port #1
		/// there can reach lvwPorts_SelectedIndexChanged, which reads them.
		/// </summary>
		public CommControl(Indicator indicator, IParentComm parentComm) {
			InitializeComponent();
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
			m_indicator = indicator;
			m_parentComm = parentComm;
			m_commPorts = indicator.CommPorts;
			m_junctionBoxes = indicator.JunctionBoxes;
			LoadPortsList();
		}
        #region IChildPrint Members

        /// <summary>
        /// Printing is handed to the port collection through its own IChildPrint implementation.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) {
			return ((IChildPrint)m_commPorts).GetPrintData(pc);
		}

		#endregion

		#region IChildSync

		/// <summary>
		/// Returns false without sending anything until a port has been chosen, although it then
		/// sends every port, not just the current one. The first port that fails stops the loop.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) {
			if (m_currentCommPort == null) {
				return false;
			}
			// KCOMMIT is sent only if every command for every port succeeded.
			foreach (CommPort commPort in m_commPorts) {
				if (!commPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler)) {
					return false;
				}
			}
			// The result of the commit command is the result of the whole send.
			return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
		}

		/// <summary>
		/// Passes true to the collection read, then refreshes the editors for the current port
		/// whether or not the read succeeded, and returns the read result.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm) {
			bool result = m_commPorts.GetFromIndicator(indicatorComm, true);
			LoadData();
			return result;
		}

		#endregion

		#region IChildView members

		/// <summary>
		/// ControllerGraphics brings back the list and editors and throws away the text box. Any
		/// other view hides them and builds the text box once; while it exists, switching between
		/// other views does not rebuild the text.
		/// </summary>
		void IChildView.SetView(ChildViewType newView) {
			SuspendLayout();
			switch (newView) {
				case ChildViewType.ControllerGraphics:
					if (m_rtfTextView != null) {
						m_rtfTextView.Visible = false;
						Panel2.Controls.Remove(m_rtfTextView);
						m_rtfTextView.Dispose();
						m_rtfTextView = null;
					}
					tabSections.Visible = true;
					splVSplitter.Visible = true;
					lvwPorts.Visible = true;
					panel3.Visible = true;
					break;
				default:
					if (m_rtfTextView == null) {
						tabSections.Visible = false;
						splVSplitter.Visible = false;
						lvwPorts.Visible = false;
						panel3.Visible = false;
						m_rtfTextView = new RichTextBox {
							Dock = DockStyle.Fill,
							BorderStyle = BorderStyle.None
						};
						Panel2.Controls.Add(m_rtfTextView);
						// Port text comes first and junction box text after it.
						StringBuilder text = new StringBuilder();
						text.Append(m_commPorts.GetTextViewData());
						text.Append(m_junctionBoxes.GetTextViewData());
						m_rtfTextView.Text = text.ToString();
						m_rtfTextView.BackColor = SystemColors.Window;
						m_rtfTextView.Visible = true;
					}
					break;
			}
			// Passing true makes the layout run now, after the visibility changes above.
			ResumeLayout(true);
		}

		#endregion

		#region IClipboard members

		/// <summary>
		/// Acts only on a focused text box, such as the alias, EOL delay or address box; nothing
		/// happens when a list or checkbox has focus.
		/// </summary>
		void IClipboard.Cut() {
			if (ActiveControl is TextBoxBase tb && tb.SelectionLength > 0) {
				tb.Cut();
			}
		}

		void IClipboard.Copy() {
			if (ActiveControl is TextBoxBase tb && tb.SelectionLength > 0) {
				tb.Copy();
			}
		}

		/// <summary>
		/// Pastes only when the clipboard holds text, so other formats are ignored.
		/// </summary>
		void IClipboard.Paste() {
			if (ActiveControl is TextBoxBase tb) {
				IDataObject iData = Clipboard.GetDataObject();
				if (iData != null && iData.GetDataPresent(DataFormats.Text)) {
					tb.Paste();
				}
			}
		}

		void IClipboard.Undo() {
			if (ActiveControl is TextBoxBase tb && tb.CanUndo) {
				tb.Undo();
			}
		}

		bool IClipboard.CanCut {
			get {
				return (ActiveControl is TextBoxBase tb) && (tb.SelectionLength > 0);
			}
		}

		bool IClipboard.CanCopy {
			get {
				return (ActiveControl is TextBoxBase tb) && (tb.SelectionLength > 0);
			}
		}

		/// <summary>
		/// Checks the clipboard alone, not whether a text box has focus, so it can be true while
		/// Paste would do nothing.
		/// </summary>
		bool IClipboard.CanPaste {
			get {
				IDataObject iData = Clipboard.GetDataObject();
				if (iData != null) {
					return iData.GetDataPresent(DataFormats.Text);
				}
				return false;
			}
		}

		bool IClipboard.CanUndo {
			get {
				return (ActiveControl is TextBoxBase tb) && tb.CanUndo;
			}
		}

		#endregion

		#region IReloadDefaults members

		/// <summary>
		/// Restores the defaults on all ports, then shows the current port's restored values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults() {
			m_commPorts.ReloadDefaults();
			LoadData();
		}

		#endregion

		/// <summary>
		/// Fills the port list ordered by suffix string. Each item's Tag holds the suffix, which
		/// lvwPorts_SelectedIndexChanged uses to look up the port. Only the "#1" item is
		/// preselected.
		/// </summary>
		private void LoadPortsList() {
			lvwPorts.BeginUpdate();
			try {
				lvwPorts.Items.Clear();
				foreach (CommPort commPort in m_commPorts.OrderBy(x => x.CommandSuffix)) {
					switch (commPort.CommandSuffix) {
						// "#3" is the USB port and "#4" the Bluetooth port. LoadData and
						// SetCyleDexButtonEnabledState treat both the same way.
						case "#3":
							ListViewItem usbItem = new ListViewItem($@"USB Port (Serial Port {commPort.CommandSuffix})", 0) { Tag = commPort.CommandSuffix };
							lvwPorts.Items.Add(usbItem);
							break;
						case "#4":
							ListViewItem bluetoothItem = new ListViewItem($@"Bluetooth® SPP (Serial Port {commPort.CommandSuffix})", 0) { Tag = commPort.CommandSuffix };
							lvwPorts.Items.Add(bluetoothItem);
							break;
						default:
							ListViewItem item = new ListViewItem($@"Serial Port {commPort.CommandSuffix}", 0) { Tag = commPort.CommandSuffix };
							lvwPorts.Items.Add(item);
							if (commPort.CommandSuffix == "#1") {
								item.Selected = true;
							}
							break;
					}
				}
			} finally {
				// EndUpdate sits in finally so the list redraws even if a port throws while the
				// list is built.
				lvwPorts.EndUpdate();
			}
		}

		/// <summary>
		/// Replaces all items with the command's human-readable values, which clears any selection,
		/// so callers set SelectedIndex afterwards. Any other ListControl type throws.
		/// </summary>
		private static void LoadListControl(ListControl listControl, SerialCommandList command) {
			if (listControl is ListBox listBox) {
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				listBox.EndUpdate();
				return;
			}
			if (listControl is ComboBox comboBox) {
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				comboBox.EndUpdate();
				return;
			}
			throw new ApplicationException(@"Control type must be a listbox or combobox");
		}

		/// <summary>
		/// With no current port, only the Digital Load Cell check below runs. FindStringExact
		/// returns -1 when the stored text is not in the list, which leaves the list with no
		/// selection.
		/// </summary>
		private void LoadData() {
			m_isLoading = true;
			if (m_currentCommPort != null) {
				// Communications
				LoadListControl(inputTypeList, (SerialCommandList)m_currentCommPort["EDP.INPUT"]);
				inputTypeList.SelectedIndex = inputTypeList.FindStringExact(m_currentCommPort["EDP.INPUT"].ToString());
				aliasTextbox.Text = m_currentCommPort["EDP.ALIAS"].ToString(CultureInfo.CurrentCulture);
				LoadListControl(terminationList, (SerialCommandList)m_currentCommPort["EDP.TERMIN"]);
				terminationList.SelectedIndex = terminationList.FindStringExact(m_currentCommPort["EDP.TERMIN"].ToString());
				commandEcho.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.ECHO"]).MachineValue, @"ON", true, CultureInfo.InvariantCulture) == 0;
				commandResponse.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.RESPONSE"]).MachineValue, @"ON", true, CultureInfo.InvariantCulture) == 0;
				// The port stores the delay in tenths; for example a stored 25 is shown as 2.5 in
				// the current culture.
				float eol = Convert.ToInt32(m_currentCommPort["EDP.EOLDLY"].Value) / 10F;
				eolDelay.Text = eol.ToString(CultureInfo.CurrentCulture);
				// if USB or Bluetooth port hide  below controls
				bool visible;
				// Uses Contains on the suffix, so the check matches any suffix holding "#3" or
				// "#4", not just those exact strings.
				if (m_currentCommPort.CommandSuffix.Contains("#3") || m_currentCommPort.CommandSuffix.Contains("#4")) {
					this.baudRateList.Items.Clear();
					this.baudRateList.Enabled = this.baudRateList.Visible = this.baudRateLabel.Visible = visible = false;

					this.dataBitsList.Items.Clear();
					this.dataBitsList.Enabled = this.dataBitsList.Visible = this.dataBitsLabel.Visible = visible = false;

					this.stopBitsList.Items.Clear();
					this.stopBitsList.Enabled = this.stopBitsList.Visible = this.stopBitsLabel.Visible = visible = false;

					this.handshakingList.Items.Clear();
					this.handshakingList.Enabled = this.handshakingList.Visible = this.handshakingLabel.Visible = visible = false;

					this.portTypeList.Items.Clear();
					this.portTypeList.Enabled = this.portTypeList.Visible = this.portTypeLabel.Visible = visible = false;

					this.duplexList.Items.Clear();
					this.duplexList.Enabled = this.duplexList.Visible = this.duplexLabel.Visible = visible = false;

					this.address.Text = "";
					this.address.Enabled = this.address.Visible = this.addressLabel.Visible = visible = false;

					this.CyledexUpdate.Text = "";
					this.CyledexUpdate.Enabled = this.CyledexUpdate.Visible = this.CyledexUpdateLabel.Visible = visible = false;

				} else {
					// Each serial-only editor is shown again and refilled, because a USB or
					// Bluetooth port chosen before may have cleared and hidden it.
					this.baudRateList.Enabled = this.baudRateList.Visible = this.baudRateLabel.Visible = visible = true;
					LoadListControl(baudRateList, (SerialCommandList)m_currentCommPort["EDP.BAUD"]);
					baudRateList.SelectedIndex = baudRateList.FindStringExact(m_currentCommPort["EDP.BAUD"].ToString());

					this.dataBitsList.Enabled = this.dataBitsList.Visible = this.dataBitsLabel.Visible = visible = true;
					LoadListControl(dataBitsList, (SerialCommandList)m_currentCommPort["EDP.BITS"]);
					dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_currentCommPort["EDP.BITS"].ToString());

					this.stopBitsList.Enabled = this.stopBitsList.Visible = this.stopBitsLabel.Visible = visible = true;
					LoadListControl(stopBitsList, (SerialCommandList)m_currentCommPort["EDP.STOPBITS"]);
					stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_currentCommPort["EDP.STOPBITS"].ToString());

					this.handshakingList.Enabled = this.handshakingList.Visible = this.handshakingLabel.Visible = visible = true;
					LoadListControl(handshakingList, (SerialCommandList)m_currentCommPort["EDP.HANDSHK"]);
					handshakingList.SelectedIndex = handshakingList.FindStringExact(m_currentCommPort["EDP.HANDSHK"].ToString());

					this.portTypeList.Enabled = this.portTypeList.Visible = this.portTypeLabel.Visible = visible = true;
					LoadListControl(portTypeList, (SerialCommandList)m_currentCommPort["EDP.TYPE"]);
					portTypeList.SelectedIndex = portTypeList.FindStringExact(m_currentCommPort["EDP.TYPE"].ToString());

					this.duplexList.Enabled = this.duplexList.Visible = this.duplexLabel.Visible = visible = true;
					LoadListControl(duplexList, (SerialCommandList)m_currentCommPort["EDP.DUPLEX"]);
					duplexList.SelectedIndex = duplexList.FindStringExact(m_currentCommPort["EDP.DUPLEX"].ToString());

					this.address.Enabled = this.address.Visible = this.addressLabel.Visible = visible = true;
					address.Text = m_currentCommPort["EDP.ADDRESS"].ToString(CultureInfo.CurrentCulture);

					this.CyledexUpdate.Enabled = this.CyledexUpdate.Visible = this.CyledexUpdateLabel.Visible = visible = true;
					LoadListControl(CyledexUpdate, (SerialCommandList)m_currentCommPort["CYLEDEX.UPDATE"]);
					CyledexUpdate.SelectedIndex = CyledexUpdate.FindStringExact(m_currentCommPort["CYLEDEX.UPDATE"].ToString());
				}

				// Runs after both branches, so it has the last word on whether the cyleDex2 update
				// list and its label are shown.
				SetCyleDexButtonEnabledState();
			}
			// Without the DLC feature flag the "Digital Load Cell" choice is taken out of the
			// input list. This runs even when no port is selected.
			if (!m_indicator.FeatureFlags.Contains(Constants.DlcEnable)) {
				inputTypeList.Items.Remove(@"Digital Load Cell");
			}
			m_isLoading = false;
		}


		/// <summary>
		/// Returns false for every command it is given; it is the error callback passed to each
		/// port's SendToIndicator.
		/// </summary>
		private static bool DownloadScreenErrHandler(string command) {
			return false;
		}

		/// <summary>
		/// Keeps the title tile in step with the application settings; subscribed in the
		/// constructor and removed in Dispose.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e) {
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Ignores events with no selected item, which also fire when the selection is cleared. For
		/// the suffix "#2" the junction box name becomes "#PORT2".
		/// </summary>
		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e) {
			if ((lvwPorts.SelectedItems.Count > 0) && (lvwPorts.SelectedItems[0].Tag is string port)) {
				m_currentCommPort = m_commPorts.GetCommPort(port);
				m_currentJunctionBox = m_junctionBoxes.GetJunctionBox($@"#PORT{port.Replace(@"#", @"")}");
				LoadData();
			}
		}

		/// <summary>
		/// Writes the list's human-readable text, not a machine value, to the command; the same
		/// holds for the other list handlers.
		/// </summary>
		private void baudRateList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.BAUD"].Value = baudRateList.Text;
			}
		}

		private void dataBitsList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.BITS"].Value = dataBitsList.Text;
			}
		}

		private void stopBitsList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.STOPBITS"].Value = stopBitsList.Text;
			}
		}

		private void terminationList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.TERMIN"].Value = terminationList.Text;
			}
		}

		private void handshakingList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.HANDSHK"].Value = handshakingList.Text;
			}
		}

		/// <summary>
		/// Changing the input type can make the port a cyleDex2 port or stop it being one, so the
		/// cyleDex2 controls are checked again.
		/// </summary>
		private void inputTypeList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.INPUT"].Value = inputTypeList.Text;
				SetCyleDexButtonEnabledState();
			}
		}

		/// <summary>
		/// Requires a current port; callers only reach this once one is selected. The cyleDex editors
		/// show only when the port's machine input value is exactly "CYLEDEX2", so USB and Bluetooth
		/// show only the note label.
		/// </summary>
		private void SetCyleDexButtonEnabledState() {
			if (m_currentCommPort.CommandSuffix.Contains("#3") || m_currentCommPort.CommandSuffix.Contains("#4")) {
                label_SelectCyledex.Text = "cyleDex2 is not available for this port type";
            } else {
                label_SelectCyledex.Text = "Select Input Type of  cyleDex2  to edit cyleDex2 settings";
            }
            // Compares the machine value exactly and case-sensitively, unlike the echo and
            // response checks in LoadData, which ignore case.
            bool isCyledexPort = ((SerialCommandList)m_currentCommPort["EDP.INPUT"]).MachineValue == @"CYLEDEX2";
            // One flag drives the button, the update list, its label and the note together.
            this.cyledexConfigurationButton.Enabled = this.cyledexConfigurationButton.Visible = this.CyledexUpdateLabel.Visible = this.CyledexUpdate.Enabled = this.CyledexUpdate.Visible = this.label_CyledexNote.Visible = isCyledexPort;
            label_SelectCyledex.Visible = !isCyledexPort;
		}

		private void portTypeList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.TYPE"].Value = portTypeList.Text;
			}
		}

		private void duplexList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				m_currentCommPort["EDP.DUPLEX"].Value = duplexList.Text;
			}
		}

		/// <summary>
		/// Parses the text in the current culture and stores ten times the value; for example "2.5"
		/// is stored as 25. Text that does not parse leaves the stored value as it was and shows an
		/// error icon.
		/// </summary>
		public void eolDelay_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				try {
					float eol = float.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
					m_currentCommPort["EDP.EOLDLY"].Value = eol * 10F;
					ErrorProvider1.SetError(eolDelay, "");
				} catch {
					ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(eolDelay, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// On leaving the box the text is rebuilt from the stored value, so text that did not parse
		/// is replaced by the last value that did.
		/// </summary>
		private void eolDelay_Leave(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				float eol = Convert.ToInt32(m_currentCommPort["EDP.EOLDLY"].Value) / 10F;
				eolDelay.Text = eol.ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Accepts only text that int.Parse reads in the current culture; other text keeps the old
		/// address and shows an error icon.
		/// </summary>
		private void address_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				try {
					m_currentCommPort["EDP.ADDRESS"].Value = int.Parse(address.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(address, "");
				} catch {
					ErrorProvider1.SetIconAlignment(address, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(address, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Rewrites the box from the stored address, dropping text that did not parse.
		/// </summary>
		private void address_Leave(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				address.Text = m_currentCommPort["EDP.ADDRESS"].ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// The checkbox maps to the machine value ON or OFF, and ParameterList turns that into the
		/// human-readable form the command's Value takes.
		/// </summary>
		private void commandEcho_CheckedChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				SerialCommandList echoCommand = (SerialCommandList)m_currentCommPort["EDP.ECHO"];
				echoCommand.Value = echoCommand.ParameterList.GetHumanReadable(commandEcho.Checked ? @"ON" : @"OFF");
			}
		}

		private void commandResponse_CheckedChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				SerialCommandList responseCommand = (SerialCommandList)m_currentCommPort["EDP.RESPONSE"];
				responseCommand.Value = responseCommand.ParameterList.GetHumanReadable(commandResponse.Checked ? @"ON" : @"OFF");
			}
		}

		/// <summary>
		/// The Value setter may throw on an alias it rejects; the error icon is shown and the
		/// stored alias stays as it was.
		/// </summary>
		private void aliasTextbox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				try {
					m_currentCommPort["EDP.ALIAS"].Value = aliasTextbox.Text;
					ErrorProvider1.SetError(aliasTextbox, "");
				} catch {
					ErrorProvider1.SetIconAlignment(aliasTextbox, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(aliasTextbox, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the box from the stored alias, using Value.ToString rather than the
		/// culture-aware ToString used in LoadData.
		/// </summary>
		private void aliasTextbox_Leave(object sender, EventArgs e) {
			if (!m_isLoading && m_currentCommPort != null) {
				aliasTextbox.Text = m_currentCommPort["EDP.ALIAS"].Value.ToString();
			}
		}

        private void cyledexConfigurationButton_Click(object sender, EventArgs e) {
            // The dialog opens only for an CYLEDEX2 input with a junction box on this port.
            // Otherwise the click does nothing.
            if (((SerialCommandList)m_currentCommPort["EDP.INPUT"]).MachineValue == "CYLEDEX2"
                 && m_currentJunctionBox != null) {
                 
                // The dialog is modal and owned by this control, and the using block disposes it
                // once it closes.
                using (JunctionBoxHostForm f = new JunctionBoxHostForm(m_currentJunctionBox.CyleDex, m_currentJunctionBox, m_parentComm)) {
                    f.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Stores the human-readable update rate text, like the other list handlers.
        /// </summary>
        private void CyledexUpdate_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading && m_currentCommPort != null) {
                m_currentCommPort["CYLEDEX.UPDATE"].Value = CyledexUpdate.Text;
            }
        }

		#region Component Designer generated code

		/// <summary>
		/// Designer layout. The event hookups made here link each editor to its write-back handler
		/// and lvwPorts to the port selection handler.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.generalTab = new System.Windows.Forms.TabPage();
			this.aliasTextbox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.address = new System.Windows.Forms.TextBox();
			this.addressLabel = new System.Windows.Forms.Label();
			this.duplexList = new System.Windows.Forms.ListBox();
			this.duplexLabel = new System.Windows.Forms.Label();
			this.portTypeList = new System.Windows.Forms.ListBox();
			this.portTypeLabel = new System.Windows.Forms.Label();
			this.eolDelay = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.inputTypeList = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.handshakingList = new System.Windows.Forms.ListBox();
			this.handshakingLabel = new System.Windows.Forms.Label();
			this.commandResponse = new System.Windows.Forms.CheckBox();
			this.commandEcho = new System.Windows.Forms.CheckBox();
			this.terminationList = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.stopBitsList = new System.Windows.Forms.ListBox();
			this.stopBitsLabel = new System.Windows.Forms.Label();
			this.dataBitsList = new System.Windows.Forms.ListBox();
			this.dataBitsLabel = new System.Windows.Forms.Label();
			this.baudRateLabel = new System.Windows.Forms.Label();
			this.baudRateList = new System.Windows.Forms.ListBox();
			this.cyledexTab = new System.Windows.Forms.TabPage();
			this.label_CyledexNote = new System.Windows.Forms.Label();
			this.label_SelectCyledex = new System.Windows.Forms.Label();
			this.CyledexUpdate = new System.Windows.Forms.ListBox();
			this.CyledexUpdateLabel = new System.Windows.Forms.Label();
			this.cyledexConfigurationButton = new System.Windows.Forms.Button();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwPorts = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.generalTab.SuspendLayout();
			this.cyledexTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(791, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(791, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Communications";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.panel3);
			this.Panel2.Controls.Add(this.splVSplitter);
			this.Panel2.Controls.Add(this.lvwPorts);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(791, 496);
			this.Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(210, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(573, 484);
			this.panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.generalTab);
			this.tabSections.Controls.Add(this.cyledexTab);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(552, 464);
			this.tabSections.TabIndex = 0;
			// 
			// generalTab
			// 
			this.generalTab.BackColor = System.Drawing.Color.Transparent;
			this.generalTab.Controls.Add(this.aliasTextbox);
			this.generalTab.Controls.Add(this.label5);
			this.generalTab.Controls.Add(this.address);
			this.generalTab.Controls.Add(this.addressLabel);
			this.generalTab.Controls.Add(this.duplexList);
			this.generalTab.Controls.Add(this.duplexLabel);
			this.generalTab.Controls.Add(this.portTypeList);
			this.generalTab.Controls.Add(this.portTypeLabel);
			this.generalTab.Controls.Add(this.eolDelay);
			this.generalTab.Controls.Add(this.label9);
			this.generalTab.Controls.Add(this.inputTypeList);
			this.generalTab.Controls.Add(this.label7);
			this.generalTab.Controls.Add(this.handshakingList);
			this.generalTab.Controls.Add(this.handshakingLabel);
			this.generalTab.Controls.Add(this.commandResponse);
			this.generalTab.Controls.Add(this.commandEcho);
			this.generalTab.Controls.Add(this.terminationList);
			this.generalTab.Controls.Add(this.label4);
			this.generalTab.Controls.Add(this.stopBitsList);
			this.generalTab.Controls.Add(this.stopBitsLabel);
			this.generalTab.Controls.Add(this.dataBitsList);
			this.generalTab.Controls.Add(this.dataBitsLabel);
			this.generalTab.Controls.Add(this.baudRateLabel);
			this.generalTab.Controls.Add(this.baudRateList);
			this.generalTab.Location = new System.Drawing.Point(4, 22);
			this.generalTab.Name = "generalTab";
			this.generalTab.Size = new System.Drawing.Size(544, 438);
			this.generalTab.TabIndex = 2;
			this.generalTab.Text = "General";
			this.generalTab.UseVisualStyleBackColor = true;
			// 
			// aliasTextbox
			// 
			this.aliasTextbox.Location = new System.Drawing.Point(16, 124);
			this.aliasTextbox.Name = "aliasTextbox";
			this.aliasTextbox.Size = new System.Drawing.Size(176, 21);
			this.aliasTextbox.TabIndex = 4;
			this.aliasTextbox.TextChanged += new System.EventHandler(this.aliasTextbox_TextChanged);
			this.aliasTextbox.Leave += new System.EventHandler(this.aliasTextbox_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(16, 108);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 25;
			this.label5.Text = "Alias";
			// 
			// address
			// 
			this.address.Location = new System.Drawing.Point(232, 380);
			this.address.Name = "address";
			this.address.Size = new System.Drawing.Size(176, 21);
			this.address.TabIndex = 12;
			this.address.TextChanged += new System.EventHandler(this.address_TextChanged);
			this.address.Leave += new System.EventHandler(this.address_Leave);
			// 
			// addressLabel
			// 
			this.addressLabel.BackColor = System.Drawing.Color.Transparent;
			this.addressLabel.Location = new System.Drawing.Point(232, 364);
			this.addressLabel.Name = "addressLabel";
			this.addressLabel.Size = new System.Drawing.Size(176, 16);
			this.addressLabel.TabIndex = 23;
			this.addressLabel.Text = "RS-485 Address";
			// 
			// duplexList
			// 
			this.duplexList.Location = new System.Drawing.Point(232, 321);
			this.duplexList.Name = "duplexList";
			this.duplexList.Size = new System.Drawing.Size(176, 30);
			this.duplexList.TabIndex = 11;
			this.duplexList.SelectedIndexChanged += new System.EventHandler(this.duplexList_SelectedIndexChanged);
			// 
			// duplexLabel
			// 
			this.duplexLabel.BackColor = System.Drawing.Color.Transparent;
			this.duplexLabel.Location = new System.Drawing.Point(232, 305);
			this.duplexLabel.Name = "duplexLabel";
			this.duplexLabel.Size = new System.Drawing.Size(176, 16);
			this.duplexLabel.TabIndex = 21;
			this.duplexLabel.Text = "Duplex";
			// 
			// portTypeList
			// 
			this.portTypeList.Location = new System.Drawing.Point(232, 251);
			this.portTypeList.Name = "portTypeList";
			this.portTypeList.Size = new System.Drawing.Size(176, 43);
			this.portTypeList.TabIndex = 10;
			this.portTypeList.SelectedIndexChanged += new System.EventHandler(this.portTypeList_SelectedIndexChanged);
			// 
			// portTypeLabel
			// 
			this.portTypeLabel.BackColor = System.Drawing.Color.Transparent;
			this.portTypeLabel.Location = new System.Drawing.Point(232, 235);
			this.portTypeLabel.Name = "portTypeLabel";
			this.portTypeLabel.Size = new System.Drawing.Size(176, 16);
			this.portTypeLabel.TabIndex = 19;
			this.portTypeLabel.Text = "Port Type";
			// 
			// eolDelay
			// 
			this.eolDelay.Location = new System.Drawing.Point(16, 246);
			this.eolDelay.Name = "eolDelay";
			this.eolDelay.Size = new System.Drawing.Size(176, 21);
			this.eolDelay.TabIndex = 9;
			this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
			this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(16, 230);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "End of Line Delay (EOL)";
			// 
			// inputTypeList
			// 
			this.inputTypeList.Location = new System.Drawing.Point(16, 29);
			this.inputTypeList.Name = "inputTypeList";
			this.inputTypeList.Size = new System.Drawing.Size(176, 69);
			this.inputTypeList.TabIndex = 8;
			this.inputTypeList.SelectedIndexChanged += new System.EventHandler(this.inputTypeList_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(16, 13);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(176, 16);
			this.label7.TabIndex = 14;
			this.label7.Text = "Input Type";
			// 
			// handshakingList
			// 
			this.handshakingList.Location = new System.Drawing.Point(16, 358);
			this.handshakingList.Name = "handshakingList";
			this.handshakingList.Size = new System.Drawing.Size(176, 43);
			this.handshakingList.TabIndex = 7;
			this.handshakingList.SelectedIndexChanged += new System.EventHandler(this.handshakingList_SelectedIndexChanged);
			// 
			// handshakingLabel
			// 
			this.handshakingLabel.BackColor = System.Drawing.Color.Transparent;
			this.handshakingLabel.Location = new System.Drawing.Point(16, 342);
			this.handshakingLabel.Name = "handshakingLabel";
			this.handshakingLabel.Size = new System.Drawing.Size(176, 16);
			this.handshakingLabel.TabIndex = 12;
			this.handshakingLabel.Text = "Handshaking";
			// 
			// commandResponse
			// 
			this.commandResponse.BackColor = System.Drawing.Color.Transparent;
			this.commandResponse.Location = new System.Drawing.Point(16, 314);
			this.commandResponse.Name = "commandResponse";
			this.commandResponse.Size = new System.Drawing.Size(176, 16);
			this.commandResponse.TabIndex = 6;
			this.commandResponse.Text = "Command Response";
			this.commandResponse.UseVisualStyleBackColor = false;
			this.commandResponse.CheckedChanged += new System.EventHandler(this.commandResponse_CheckedChanged);
			// 
			// commandEcho
			// 
			this.commandEcho.BackColor = System.Drawing.Color.Transparent;
			this.commandEcho.Location = new System.Drawing.Point(16, 284);
			this.commandEcho.Name = "commandEcho";
			this.commandEcho.Size = new System.Drawing.Size(176, 16);
			this.commandEcho.TabIndex = 5;
			this.commandEcho.Text = "Command Echo";
			this.commandEcho.UseVisualStyleBackColor = false;
			this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
			// 
			// terminationList
			// 
			this.terminationList.Location = new System.Drawing.Point(16, 172);
			this.terminationList.Name = "terminationList";
			this.terminationList.Size = new System.Drawing.Size(176, 43);
			this.terminationList.TabIndex = 3;
			this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(16, 156);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Line Termination";
			// 
			// stopBitsList
			// 
			this.stopBitsList.Location = new System.Drawing.Point(232, 193);
			this.stopBitsList.Name = "stopBitsList";
			this.stopBitsList.Size = new System.Drawing.Size(176, 30);
			this.stopBitsList.TabIndex = 2;
			this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
			// 
			// stopBitsLabel
			// 
			this.stopBitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.stopBitsLabel.Location = new System.Drawing.Point(232, 177);
			this.stopBitsLabel.Name = "stopBitsLabel";
			this.stopBitsLabel.Size = new System.Drawing.Size(176, 16);
			this.stopBitsLabel.TabIndex = 4;
			this.stopBitsLabel.Text = "Stop Bits";
			// 
			// dataBitsList
			// 
			this.dataBitsList.Location = new System.Drawing.Point(232, 124);
			this.dataBitsList.Name = "dataBitsList";
			this.dataBitsList.Size = new System.Drawing.Size(176, 43);
			this.dataBitsList.TabIndex = 1;
			this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
			// 
			// dataBitsLabel
			// 
			this.dataBitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.dataBitsLabel.Location = new System.Drawing.Point(232, 108);
			this.dataBitsLabel.Name = "dataBitsLabel";
			this.dataBitsLabel.Size = new System.Drawing.Size(176, 16);
			this.dataBitsLabel.TabIndex = 2;
			this.dataBitsLabel.Text = "Data Bits / Parity";
			// 
			// baudRateLabel
			// 
			this.baudRateLabel.BackColor = System.Drawing.Color.Transparent;
			this.baudRateLabel.Location = new System.Drawing.Point(232, 13);
			this.baudRateLabel.Name = "baudRateLabel";
			this.baudRateLabel.Size = new System.Drawing.Size(176, 16);
			this.baudRateLabel.TabIndex = 1;
			this.baudRateLabel.Text = "Baud Rate";
			// 
			// baudRateList
			// 
			this.baudRateList.Location = new System.Drawing.Point(232, 29);
			this.baudRateList.Name = "baudRateList";
			this.baudRateList.Size = new System.Drawing.Size(176, 69);
			this.baudRateList.TabIndex = 0;
			this.baudRateList.SelectedIndexChanged += new System.EventHandler(this.baudRateList_SelectedIndexChanged);
			// 
			// cyledexTab
			// 
			this.cyledexTab.BackColor = System.Drawing.Color.Transparent;
			this.cyledexTab.Controls.Add(this.label_CyledexNote);
			this.cyledexTab.Controls.Add(this.label_SelectCyledex);
			this.cyledexTab.Controls.Add(this.CyledexUpdate);
			this.cyledexTab.Controls.Add(this.CyledexUpdateLabel);
			this.cyledexTab.Controls.Add(this.cyledexConfigurationButton);
			this.cyledexTab.Location = new System.Drawing.Point(4, 22);
			this.cyledexTab.Name = "cyledexTab";
			this.cyledexTab.Size = new System.Drawing.Size(544, 438);
			this.cyledexTab.TabIndex = 4;
			this.cyledexTab.Text = "cyleDex2";
			this.cyledexTab.UseVisualStyleBackColor = true;
			// 
			// label_CyledexNote
			// 
			this.label_CyledexNote.AutoSize = true;
			this.label_CyledexNote.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_CyledexNote.Location = new System.Drawing.Point(185, 144);
			this.label_CyledexNote.Name = "label_CyledexNote";
			this.label_CyledexNote.Size = new System.Drawing.Size(253, 39);
			this.label_CyledexNote.TabIndex = 6;
			this.label_CyledexNote.Text = "NOTE - Update rate is the rate at which the cyleDex2\r\nis polled for data.  The cyleDex2 ADC Sample Rate is\r\nset in the cyleDex2 Configuration section.";
			// 
			// label_SelectCyledex
			// 
			this.label_SelectCyledex.AutoSize = true;
			this.label_SelectCyledex.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_SelectCyledex.Location = new System.Drawing.Point(12, 15);
			this.label_SelectCyledex.Name = "label_SelectCyledex";
			this.label_SelectCyledex.Size = new System.Drawing.Size(328, 17);
			this.label_SelectCyledex.TabIndex = 5;
			this.label_SelectCyledex.Text = "Select Input Type of  cyleDex2  to edit cyleDex2 settings";
			// 
			// CyledexUpdate
			// 
			this.CyledexUpdate.Location = new System.Drawing.Point(33, 144);
			this.CyledexUpdate.Name = "CyledexUpdate";
			this.CyledexUpdate.Size = new System.Drawing.Size(146, 69);
			this.CyledexUpdate.TabIndex = 4;
			this.CyledexUpdate.SelectedIndexChanged += new System.EventHandler(this.CyledexUpdate_SelectedIndexChanged);
			// 
			// CyledexUpdateLabel
			// 
			this.CyledexUpdateLabel.BackColor = System.Drawing.Color.Transparent;
			this.CyledexUpdateLabel.Location = new System.Drawing.Point(33, 127);
			this.CyledexUpdateLabel.Name = "CyledexUpdateLabel";
			this.CyledexUpdateLabel.Size = new System.Drawing.Size(146, 16);
			this.CyledexUpdateLabel.TabIndex = 3;
			this.CyledexUpdateLabel.Text = "cyleDex2 Update Rate";
			// 
			// cyledexConfigurationButton
			// 
			this.cyledexConfigurationButton.Location = new System.Drawing.Point(33, 50);
			this.cyledexConfigurationButton.Name = "cyledexConfigurationButton";
			this.cyledexConfigurationButton.Size = new System.Drawing.Size(146, 65);
			this.cyledexConfigurationButton.TabIndex = 0;
			this.cyledexConfigurationButton.Text = "cyleDex2 Configuration";
			this.cyledexConfigurationButton.UseVisualStyleBackColor = true;
			this.cyledexConfigurationButton.Click += new System.EventHandler(this.cyledexConfigurationButton_Click);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(204, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 484);
			this.splVSplitter.TabIndex = 2;
			this.splVSplitter.TabStop = false;
			// 
			// lvwPorts
			// 
			this.lvwPorts.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwPorts.HideSelection = false;
			this.lvwPorts.Location = new System.Drawing.Point(4, 4);
			this.lvwPorts.Name = "lvwPorts";
			this.lvwPorts.Size = new System.Drawing.Size(200, 484);
			this.lvwPorts.SmallImageList = this.imageList1;
			this.lvwPorts.TabIndex = 0;
			this.lvwPorts.UseCompatibleStateImageBehavior = false;
			this.lvwPorts.View = System.Windows.Forms.View.List;
			this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new System.Drawing.Size(791, 532);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.generalTab.ResumeLayout(false);
			this.generalTab.PerformLayout();
			this.cyledexTab.ResumeLayout(false);
			this.cyledexTab.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Removing the SettingsChanged handler stops the settings object from calling back into
		/// this control once it is disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				m_settings.SettingsChanged -= SettingsChanged;
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
    }
}
