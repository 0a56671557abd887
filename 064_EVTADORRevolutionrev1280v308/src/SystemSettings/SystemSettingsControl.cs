/*
 * A WinForms user control that shows and edits an indicator's device and e-mail settings, which
 * live in a settings data object looked up by command-name keys. The constructor builds the
 * controls, fills the backlight list, then copies the stored values into the controls. While
 * m_isLoading is false, the change handlers write edits back into that data object. The Leave
 * handlers then redisplay the stored value. Syncing sends the data and then a commit command,
 * while receiving re-reads the data and refreshes the controls; SetView swaps the tab pages for a
 * plain text view and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.SystemSettings
{
	/// <summary>Provides the system settings control.</summary>
	public partial class SystemSettingsControl : UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
	{
		/// <summary>Encapsulates the system settings data.</summary>
		readonly SystemSettingsData m_systemSettingsData;

		/// <summary>
		/// Application-wide settings that supply the title tile; the Dispose override removes the
		/// SettingsChanged subscription added in the constructor.
		/// </summary>
		private readonly AppSettings m_settings;
		/// <summary>
		/// Set while code fills the controls, so change events raised by those assignments do not
		/// write the same values back into the settings data.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Exists only while a non-graphics view is shown; SetView creates it and disposes it.
		/// </summary>
		private RichTextBox m_rtfTextView;

		/// <summary>Initializes a new instance of the <see cref="SystemSettingsControl"/> class.</summary>
		/// <param name="indicator">The indicator.</param>
		public SystemSettingsControl(Indicator indicator) {
			// Must run first: every later step touches controls that InitializeComponent creates.
			InitializeComponent();

			m_systemSettingsData = indicator.SysSettings;

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;
			// Called once directly so the title takes the current tile settings before any change
			// event arrives.
			SettingsChanged(null, EventArgs.Empty);

			// LoadLists has to come before LoadData, because LoadData finds the backlight entry
			// with FindStringExact, which only matches items that are already in the list.
			LoadLists();
			LoadData();
		}


		#region IChildPrint Interface

		/// <summary>
		/// Returns an empty string when the settings data does not implement IChildPrint.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc) {
			string bodyData = "";
			if (m_systemSettingsData is IChildPrint temp) {
				bodyData = temp.GetPrintData(pc);
			}
			return bodyData;
		}

		#endregion IChildPrint Interface

		#region IChildSync Interface

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) {
			// The && short-circuits, so KCOMMIT is sent only when SendToIndicator returns true.
			return m_systemSettingsData.SendToIndicator(indicatorComm, DownloadScreenErrHandler) &&
				indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, System.Text.Encoding.UTF8);
			}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm) {
			// The return value of GetFromIndicator is not checked and true is always reported;
			// LoadData then shows whatever the data now holds.
			m_systemSettingsData.GetFromIndicator(indicatorComm, true);
			LoadData();
			return true;
		}

		#endregion IChildSync Interface

		#region IView Interface

		void IChildView.SetView(ChildViewType newView) {
			SuspendLayout();
			
			// The graphics view removes and disposes any text view and shows the tabs again; every
			// other view type builds the text view once.
			if (newView == ChildViewType.ControllerGraphics) {
				if (m_rtfTextView != null) {
					m_rtfTextView.Visible = false;
					panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else {
				// The text is captured only when the box is created, so switching between two
				// non-graphics views keeps the earlier text.
				if (m_rtfTextView == null) {
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
					panel2.Controls.Add(m_rtfTextView);
					var textViewDataString = m_systemSettingsData.GetTextViewData();
					m_rtfTextView.Text = textViewDataString;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout();
		}
		
		#endregion IView Interface

		#region IClipboard Interface

		void IClipboard.Cut() {
			// Acts only on the focused text control and only when it has a selection. RichTextBox
			// derives from TextBoxBase, so the text view also qualifies.
			if (ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0) {
				textBox.Cut();
			}
		}

		void IClipboard.Copy() {
			if (ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0) {
				textBox.Copy();
			}
		}

		void IClipboard.Paste() {
			if (ActiveControl is TextBoxBase textBox) {
				IDataObject dataObject = Clipboard.GetDataObject();
				if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text)) {
					textBox.Paste();
				}
			}
		}

		void IClipboard.Undo() {
			if (ActiveControl is TextBoxBase textBox && textBox.CanUndo) {
				textBox.Undo();
			}
		}

		bool IClipboard.CanCut => ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0;

		bool IClipboard.CanCopy => ActiveControl is TextBoxBase textBox && textBox.SelectionLength > 0;

		/// <summary>
		/// Checks only the clipboard, not ActiveControl, so it can report true while Paste does
		/// nothing.
		/// </summary>
		bool IClipboard.CanPaste {
			get {
				var dataObject = Clipboard.GetDataObject();
				return dataObject != null && dataObject.GetDataPresent(DataFormats.Text);
			}
		}

		bool IClipboard.CanUndo => ActiveControl is TextBoxBase textBox && textBox.CanUndo;

		#endregion IClipboard Interface

		#region IReloadDefaults Interface

		/// <summary>
		/// Resets the data first, then redisplays it so the controls match the defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults() {
			((IReloadDefaults)m_systemSettingsData).ReloadDefaults();
			LoadData();
		}

		#endregion IReloadDefaults Interface

		/// <summary>Loads the settings data into the controls.</summary>
		void LoadData() {
			
			m_isLoading = true;

			// A case-insensitive invariant comparison with "ON": "on" or "On" gives checked, and
			// any other value, such as "OFF", gives unchecked.
			checkBox_AUTOBACKLIGHT.Checked = string.Compare(((SerialCommandList)m_systemSettingsData["AUTOBKLGHT"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
			checkBox_NETUPDATE_ENABLE.Checked = string.Compare(((SerialCommandList)m_systemSettingsData["NETUPDATE.ENABLE"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
			// FindStringExact returns -1 when the stored text is not a list item, and assigning -1
			// clears the selection.
			manualBacklightList.SelectedIndex = manualBacklightList.FindStringExact(m_systemSettingsData["BKLGHT"].ToString());
			checkBox_EMAIL_ENABLE_NOTIF.Checked = string.Compare(((SerialCommandList)m_systemSettingsData["EMAIL.ENABLE_NOTIFICATION"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
			checkBox_EMAIL_ENABLE_SSL.Checked = string.Compare(((SerialCommandList)m_systemSettingsData["EMAIL.ENABLE_SSL"]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0;
			serverAddressTextBox.Text = m_systemSettingsData["EMAIL.SERVER_ADDRESS"].ToString();
			serverPortTextBox.Text = m_systemSettingsData["EMAIL.SERVER_PORT"].ToString();
			accountNameTextBox.Text = m_systemSettingsData["EMAIL.ACCOUNT_NAME"].ToString();
			accountPasswordTextBox.Text = m_systemSettingsData["EMAIL.ACCOUNT_PASSWORD"].ToString();
			defaultToAddressTextBox.Text = m_systemSettingsData["EMAIL.DEFAULT_TOADDRESS"].ToString();
			defaultFromAddressTextBox.Text = m_systemSettingsData["EMAIL.DEFAULT_FROMADDRESS"].ToString();
			defaultSubjectTextBox.Text = m_systemSettingsData["EMAIL.DEFAULT_SUBJECT"].ToString();

			m_isLoading = false;
		}

		/// <summary>Loads the data into the lists</summary>
		void LoadLists() {
			m_isLoading = true;
			LoadList(manualBacklightList, (SerialCommandList)m_systemSettingsData["BKLGHT"]);
			m_isLoading = false;
		}

		/// <summary>
		/// Fills a ListBox or ComboBox with the command's human-readable parameter strings and
		/// throws ApplicationException for any other list control.
		/// </summary>
		private static void LoadList(ListControl listControl, SerialCommandList command) {
			if (listControl is ListBox listBox) {
				listBox.BeginUpdate();
				listBox.Items.Clear();
				// OfType<object>().ToArray() turns the array into the object[] that AddRange
				// takes.
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				listBox.EndUpdate();
			}
			else if (listControl is ComboBox comboBox) {
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				comboBox.EndUpdate();
			}
			else {throw new ApplicationException("Control type must be a listbox or combobox");}
		}

		/// <summary>
		/// Passed to SendToIndicator as its error callback and always returns false.
		/// </summary>
		private static bool DownloadScreenErrHandler(string command) {
			return false;
		}

		/// <summary>Called on the event that the application settings have changed.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void SettingsChanged(object sender, EventArgs eventArgs) {
			// The title tile follows the current application settings, both at construction and on
			// every SettingsChanged event.
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>Sets the the specified checkbox setting with the input value.</summary>
		/// <param name="checkBox">The CheckBox.</param>
		/// <param name="command">The system setting to be updated.</param>
		private void SetCheckboxSetting_ON_OFF(CheckBox checkBox, SerialCommandList command) {
			// Skips writes during loading, so programmatic check changes leave the data as it is.
			if (!m_isLoading && m_systemSettingsData != null) {
				var onOff = (checkBox.Checked ? "ON" : "OFF");
				// The "ON"/"OFF" string goes through the parameter list's GetHumanReadable, and
				// its result becomes the command's Value.
				command.Value = command.ParameterList.GetHumanReadable(onOff);
			}
		}

		private void checkBox_AUTOBACKLIGHT_CheckedChanged(object sender, EventArgs e) {
			SetCheckboxSetting_ON_OFF(checkBox_AUTOBACKLIGHT, (SerialCommandList)m_systemSettingsData["AUTOBKLGHT"]);
		}

		private void checkBox_NETUPDATE_ENABLE_CheckedChanged(object sender, EventArgs e) {
			SetCheckboxSetting_ON_OFF(checkBox_NETUPDATE_ENABLE, (SerialCommandList)m_systemSettingsData["NETUPDATE.ENABLE"]);
		}

		private void manualBacklightList_SelectedIndexChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				// Stores the selected item's displayed text; Text is the human-readable entry that
				// LoadList added.
				m_systemSettingsData["BKLGHT"].Value = manualBacklightList.Text;
			}
		}

		private void checkBox_EMAIL_ENABLE_NOTIF_CheckedChanged(object sender, EventArgs e) {
			SetCheckboxSetting_ON_OFF(checkBox_EMAIL_ENABLE_NOTIF, (SerialCommandList)m_systemSettingsData["EMAIL.ENABLE_NOTIFICATION"]);
		}

		private void checkBox_EMAIL_ENABLE_SSL_CheckedChanged(object sender, EventArgs e) {
			SetCheckboxSetting_ON_OFF(checkBox_EMAIL_ENABLE_SSL, (SerialCommandList)m_systemSettingsData["EMAIL.ENABLE_SSL"]);
		}

		private void serverAddressTextBox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				// Assigning Value may throw. The exception message then goes on the error icon of
				// the sending control, and a successful assignment clears it with an empty string.
				try {
					m_systemSettingsData["EMAIL.SERVER_ADDRESS"].Value = serverAddressTextBox.Text;
					errorProvider1.SetError((Control)sender, "");
				}
				catch (Exception ex) {
					errorProvider1.SetError((Control)sender, ex.Message);
				}
			}
		}

		private void serverAddressTextBox_Leave(object sender, EventArgs e) {
			// Replaces the typed text with the stored value, so text the setter rejected gives way
			// to the last accepted value. If the text changes, TextChanged fires and writes that
			// value back, which clears the error icon.
			serverAddressTextBox.Text = m_systemSettingsData["EMAIL.SERVER_ADDRESS"].ToString();
		}

		private void serverPortTextBox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				try {
					// The port is handed over as text; any parsing or range check happens inside
					// the Value setter, and its message is shown.
					m_systemSettingsData["EMAIL.SERVER_PORT"].Value = serverPortTextBox.Text;
					errorProvider1.SetError((Control)sender, "");
				}
				catch (Exception ex) {
					errorProvider1.SetError((Control)sender, ex.Message);
				}
			}
		}

		private void serverPortTextBox_Leave(object sender, EventArgs e) {
			serverPortTextBox.Text = m_systemSettingsData["EMAIL.SERVER_PORT"].ToString();
		}

		private void accountNameTextBox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				try {
					m_systemSettingsData["EMAIL.ACCOUNT_NAME"].Value = accountNameTextBox.Text;
					errorProvider1.SetError((Control)sender, "");
				}
				catch (Exception ex) {
					errorProvider1.SetError((Control)sender, ex.Message);
				}
			}
		}

		private void accountNameTextBox_Leave(object sender, EventArgs e) {
			accountNameTextBox.Text = m_systemSettingsData["EMAIL.ACCOUNT_NAME"].ToString();
		}

		private void accountPasswordTextBox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				try {
					// Same pattern as the other text boxes: write on every keystroke, then show
					// any setter exception on the error icon.
					m_systemSettingsData["EMAIL.ACCOUNT_PASSWORD"].Value = accountPasswordTextBox.Text;
					errorProvider1.SetError((Control)sender, "");
				}
				catch (Exception ex) {
					errorProvider1.SetError((Control)sender, ex.Message);
				}
			}
		}

		private void accountPasswordTextBox_Leave(object sender, EventArgs e) {
			accountPasswordTextBox.Text = m_systemSettingsData["EMAIL.ACCOUNT_PASSWORD"].ToString();
		}

		private void defaultToAddressTextBox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				try {
					m_systemSettingsData["EMAIL.DEFAULT_TOADDRESS"].Value = defaultToAddressTextBox.Text;
					errorProvider1.SetError((Control)sender, "");
				}
				catch {
					// The address fields show a fixed message instead of the exception text.
					errorProvider1.SetError((Control)sender, "Please enter a valid email address.");
				}
			}
		}

		private void defaultToAddressTextBox_Leave(object sender, EventArgs e) {
			defaultToAddressTextBox.Text = m_systemSettingsData["EMAIL.DEFAULT_TOADDRESS"].ToString();
		}

		private void defaultFromAddressTextBox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				try {
					m_systemSettingsData["EMAIL.DEFAULT_FROMADDRESS"].Value = defaultFromAddressTextBox.Text;
					errorProvider1.SetError((Control)sender, "");
				}
				catch {
					// Any exception from the From address setter shows the same fixed message as
					// the To address.
					errorProvider1.SetError((Control)sender, "Please enter a valid email address.");
				}
			}
		}

		private void defaultFromAddressTextBox_Leave(object sender, EventArgs e) {
			defaultFromAddressTextBox.Text = m_systemSettingsData["EMAIL.DEFAULT_FROMADDRESS"].ToString();
		}

		private void defaultSubjectTextBox_TextChanged(object sender, EventArgs e) {
			if (!m_isLoading && m_systemSettingsData != null) {
				try {
					// Each keystroke writes the subject straight into the data, and a thrown
					// message appears on the error icon.
					m_systemSettingsData["EMAIL.DEFAULT_SUBJECT"].Value = defaultSubjectTextBox.Text;
					errorProvider1.SetError((Control)sender, "");
				}
				catch (Exception ex) {
					errorProvider1.SetError((Control)sender, ex.Message);
				}
			}
		}

		private void defaultSubjectTextBox_Leave(object sender, EventArgs e) {
			// Redisplays the stored subject on leaving, which drops any rejected edit.
			defaultSubjectTextBox.Text = m_systemSettingsData["EMAIL.DEFAULT_SUBJECT"].ToString();
		}
	}
}
