/*
 * A user control that shows the serial ports in a CommPortCollection and lets the user edit the
 * selected port's settings. The constructor fills the port list. Choosing a port stores it in
 * _selectedPort and calls LoadData, which refills each list from the port's command parameter
 * lists and selects the stored values while _isLoading is set. Each control's change handler
 * writes the new value back into the matching command on the selected port. The interface members
 * pass printing, default reloading and indicator sync to the collection or the selected port, swap
 * in a plain-text view, and route clipboard actions to the focused text box.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Base;

#endregion Application Using Statements

namespace EVTADOR.Revolution.rev882d.v1.Communications
{
	public partial class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Members
		/// <summary>
		/// Holds every port, but only the ones with suffix "#1" or "#2" are listed in lvwPorts.
		/// </summary>
		private readonly CommPortCollection _commPorts;
		/// <summary>
		/// True while LoadData sets control values, so the change handlers that fire then do not
		/// write those same values back into the port.
		/// </summary>
		private bool _isLoading;
		/// <summary>
		/// Null until a port is chosen in lvwPorts; every handler checks this before touching port
		/// commands.
		/// </summary>
		private CommPort _selectedPort;
		private readonly AppSettings _settings;
		#endregion Members

		#region Constructor
		public CommControl(CommPortCollection commPortCollection)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Application Settings
			_settings = AppSettings.Create();
			// Dispose removes this handler again.
			_settings.SettingsChanged += SettingsChanged;
			lblTitle.TileImage = _settings.TileBackgrounds;
			lblTitle.TileImageIndex = _settings.TileImageIndex;

			this._commPorts = commPortCollection;
			// Fills lvwPorts and marks the "#1" item as selected.
			LoadPortsList();
		}
		#endregion Constructor

		private void addressTextBox_Leave(object sender, EventArgs e)
		{
			// Set the text to the formatted value or it can get a bad number in it.
			if (_selectedPort == null)
			{
				return;
			}

			// Rewrites the box with the stored command value, so text that TextChanged rejected is
			// replaced by the last value that parsed.
			var addr = _selectedPort["EDP.ADDRESS"].ToString(CultureInfo.CurrentCulture);
			addressTextBox.Text = addr;
		}

		private void addressTextBox_TextChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			try
			{
				// int.Parse throws on empty, non-numeric or out-of-range text. The catch then
				// leaves the stored address unchanged; for example, "12a" keeps the previous
				// value, and Leave puts it back in the box.
				_selectedPort["EDP.ADDRESS"].Value = int.Parse(addressTextBox.Text, CultureInfo.CurrentCulture);

				ErrorProvider1.SetError(addressTextBox, string.Empty);
			}
			catch
			{
				// The empty string in the try block clears this error once the text parses again.
				ErrorProvider1.SetIconAlignment(addressTextBox, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(addressTextBox, "Invalid Entry");
			}
		}

		private void baudRateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			// Stores the display text of the chosen item, because LoadData fills these lists from
			// the command's HumanReadableArray.
			_selectedPort["EDP.BAUD"].Value = baudRateList.Text;
		}

		private void commandEcho_CheckedChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			// The check box maps to the machine values "ON" and "OFF", which are turned into the
			// human-readable form before being assigned. LoadData reads MachineValue back and
			// compares it to "ON" without regard to case.
			var machineValue = commandEcho.Checked ? "ON" : "OFF";
			var cmd = (SerialCommandList)_selectedPort["EDP.ECHO"];
			cmd.Value = cmd.ParameterList.GetHumanReadable(machineValue);
		}

		private void dataBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			_selectedPort["EDP.BITS"].Value = dataBitsList.Text;
		}

		private bool DownloadScreenErrHandler(string command)
		{
			// Passed to SendToIndicator as its error handler and returns false for every command.
			return false;
		}

		private void eolDelay_Leave(object sender, EventArgs e)
		{
			// Set the text to the formatted value or it can get a bad number in it.
			if (_selectedPort == null)
			{
				return;
			}

			// Same revert step as addressTextBox_Leave, here for the EOL delay value.
			var edly = _selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
			eolDelay.Text = edly;
		}
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Print data comes from the whole collection, not just the selected port.
			return ((IChildPrint) _commPorts).GetPrintData(pc);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (_selectedPort != null)
			{
				// The screen is reloaded after the read whether or not it succeeded.
				var success = _selectedPort.GetFromIndicator(indicatorComm, true);

				// Update the screen
				LoadData();

				return success;
			}

			return false;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// With no port selected this returns false and never calls the indicator.
			return _selectedPort != null && _selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		void IChildView.SetView(ChildViewType newView)
		{
			// The graphics view disposes any text view and shows the edit controls again. Any
			// other view builds the text view only if it does not exist yet, so repeated calls
			// keep the old text.
			SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				// Make our visible controls visible and TextView controls invisible.
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
				splVSplitter.Visible = true;
				lvwPorts.Visible = true;
				panel3.Visible = true;
			}
			else
			{
				if (m_rtfTextView == null)
				{
					// Make our current controls invisible
					tabSections.Visible = false;
					splVSplitter.Visible = false;
					lvwPorts.Visible = false;
					panel3.Visible = false;

					m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
					Panel2.Controls.Add(m_rtfTextView);

					// The text is taken from the whole collection at the moment the view is
					// created.
					var sb = new StringBuilder();
					sb.Append(_commPorts.GetTextViewData());
					m_rtfTextView.Text = sb.ToString();
					m_rtfTextView.BackColor = SystemColors.Window;

					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}

		void IClipboard.Copy()
		{
			// Clipboard actions work only when the focused control is a TextBoxBase, such as the
			// address box, the EOL box or the text view. Otherwise they do nothing.
			var txtBox = ActiveControl as TextBoxBase;
			if (txtBox != null)
			{
				if (txtBox.SelectionLength > 0)
				{
					txtBox.Copy();
				}
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				var txtBox = ActiveControl as TextBoxBase;
				return (txtBox != null) && (txtBox.SelectionLength > 0);
			}
		}

		void IClipboard.Cut()
		{
			var txtBox = ActiveControl as TextBoxBase;
			if (txtBox != null)
			{
				if (txtBox.SelectionLength > 0)
				{
					txtBox.Cut();
				}
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				var txtBox = ActiveControl as TextBoxBase;
				return (txtBox != null) && (txtBox.SelectionLength > 0);
			}
		}

		void IClipboard.Paste()
		{
			var txtBox = ActiveControl as TextBoxBase;
			if ((txtBox != null) && Clipboard.ContainsText())
			{
				txtBox.Paste();
			}
		}

		bool IClipboard.CanPaste
		{
			// This checks only the clipboard, so it can be true while Paste does nothing because
			// no text box has focus.
			get { return Clipboard.ContainsText(); }
		}

		void IClipboard.Undo()
		{
			var txtBox = ActiveControl as TextBoxBase;
			if (txtBox != null)
			{
				if (txtBox.CanUndo)
				{
					txtBox.Undo();
				}
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				var txtBox = ActiveControl as TextBoxBase;
				return (txtBox != null) && (txtBox.CanUndo);
			}
		}

		void IReloadDefaults.ReloadDefaults()
		{
			// Defaults are reloaded for every port in the collection, but only the selected port's
			// screen is refreshed.
			_commPorts.ReloadDefaults();
			LoadData();
		}

		private void LoadData()
		{
			_isLoading = true;

			if (_selectedPort != null)
			{
				LoadListControl(baudRateList, (SerialCommandList)_selectedPort["EDP.BAUD"]);
				// FindStringExact returns -1 when the stored text is not in the list, and that
				// clears the selection.
				baudRateList.SelectedIndex = baudRateList.FindStringExact(_selectedPort["EDP.BAUD"].ToString());
				// Baud, data bits, stop bits, type and address can be edited only on port "#1".
				// Other ports show these values with the controls disabled.
				baudRateList.Enabled = _selectedPort.CommandSuffix == "#1" ? true : false;

				LoadListControl(dataBitsList, (SerialCommandList)_selectedPort["EDP.BITS"]);
				dataBitsList.SelectedIndex = dataBitsList.FindStringExact(_selectedPort["EDP.BITS"].ToString());
				dataBitsList.Enabled = _selectedPort.CommandSuffix == "#1" ? true : false;

				LoadListControl(stopBitsList, (SerialCommandList)_selectedPort["EDP.STOPBITS"]);
				stopBitsList.SelectedIndex = stopBitsList.FindStringExact(_selectedPort["EDP.STOPBITS"].ToString());
				stopBitsList.Enabled = _selectedPort.CommandSuffix == "#1" ? true : false;

				LoadListControl(terminationList, (SerialCommandList)_selectedPort["EDP.TERMIN"]);
				terminationList.SelectedIndex = terminationList.FindStringExact(_selectedPort["EDP.TERMIN"].ToString());

				commandEcho.Checked = string.Compare(((SerialCommandList) _selectedPort["EDP.ECHO"]).MachineValue,
					"ON", true, CultureInfo.InvariantCulture) == 0;

				responseCheckBox.Checked = string.Compare(((SerialCommandList) _selectedPort["EDP.RESPONSE"]).MachineValue,
					"ON", true, CultureInfo.InvariantCulture) == 0;

				eolDelay.Text = _selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

				LoadListControl(triggerList, (SerialCommandList)_selectedPort["EDP.TRIGGER"]);
				triggerList.SelectedIndex = triggerList.FindStringExact(_selectedPort["EDP.TRIGGER"].ToString());

				LoadListControl(typeList, (SerialCommandList)_selectedPort["EDP.TYPE"]);
				typeList.SelectedIndex = typeList.FindStringExact(_selectedPort["EDP.TYPE"].ToString());
				typeList.Enabled = _selectedPort.CommandSuffix == "#1" ? true : false;

				addressTextBox.Text = ((SerialCommandInt) _selectedPort["EDP.ADDRESS"]).ToString(CultureInfo.CurrentCulture);
				// The address box is enabled only for port "#1" with type "RS-485".
				// typeList_SelectedIndexChanged recomputes this when the type changes, which can
				// only happen on port "#1" because typeList is disabled otherwise.
				addressTextBox.Enabled = (_selectedPort.CommandSuffix == "#1") && (typeList.Text.ToString() == "RS-485").ToString() == "True" ? true : false;
				
				LoadListControl(printMessageList, (SerialCommandList)_selectedPort["EDP.PRNMSG"]);
				printMessageList.SelectedIndex = printMessageList.FindStringExact(_selectedPort["EDP.PRNMSG"].ToString());
			}

			_isLoading = false;
		}

		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			// Accepts a ListBox or a ComboBox and throws ApplicationException for any other
			// ListControl. BeginUpdate and EndUpdate hold off redrawing while the items are
			// replaced.
			var lb = listControl as ListBox;
			if (lb != null)
			{
				lb.BeginUpdate();
				lb.Items.Clear();
				lb.Items.AddRange(command.ParameterList.HumanReadableArray);
				lb.EndUpdate();
			}
			else
			{
				var comboBox = listControl as ComboBox;
				if (comboBox != null)
				{
					comboBox.BeginUpdate();
					comboBox.Items.Clear();
					comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
					comboBox.EndUpdate();
				}
				else
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		private void LoadPortsList()
		{
			lvwPorts.BeginUpdate();
			try
			{
				lvwPorts.Items.Clear();
				foreach (CommPort commPort in _commPorts)
				{
				  // Suffix "#1" is labelled "COM (Port#1)" and "#2" is labelled "USBCOM (Port#2)".
				  // Ports with other suffixes are skipped.
				  if (commPort.CommandSuffix == "#1" || commPort.CommandSuffix == "#2")
					{

						var commPortName = string.Format("Serial Port {0}", commPort.CommandSuffix);
						if (commPort.CommandSuffix == "#1")
						{
							commPortName = string.Format("COM (Port{0})", commPort.CommandSuffix);
						}
						else if (commPort.CommandSuffix == "#2")
						{
							commPortName = string.Format("USBCOM (Port{0})", commPort.CommandSuffix);
						}
					   
						// The suffix in Tag is what lvwPorts_SelectedIndexChanged passes to
						// GetCommPort.
						var item = new ListViewItem(commPortName, 0)
						{
							Tag = commPort.CommandSuffix
						};
						lvwPorts.Items.Add(item);
						// The first port is selected by default
						if (commPort.CommandSuffix == "#1")
						{
							item.Selected = true;
						}						
					}
				}
			}
			finally
			{
				lvwPorts.EndUpdate();
			}
		}

		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When nothing is selected, the previous port and its screen are kept.
			if (lvwPorts.SelectedItems.Count > 0)
			{
				var port = lvwPorts.SelectedItems[0].Tag as string;
				if (port != null)
				{
					_selectedPort = _commPorts.GetCommPort(port);
					LoadData();
				}
			}
		}

		private void printMessageList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			_selectedPort["EDP.PRNMSG"].Value = printMessageList.Text;
		}

		private void responseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			var machineValue = responseCheckBox.Checked ? "ON" : "OFF";
			var cmd = (SerialCommandList)_selectedPort["EDP.RESPONSE"];
			cmd.Value = cmd.ParameterList.GetHumanReadable(machineValue);
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = _settings.TileBackgrounds;
			lblTitle.TileImageIndex = _settings.TileImageIndex;
		}

		private void stopBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			_selectedPort["EDP.STOPBITS"].Value = stopBitsList.Text;
		}

		private void terminationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			_selectedPort["EDP.TERMIN"].Value = terminationList.Text;
		}

		private void triggerList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			_selectedPort["EDP.TRIGGER"].Value = triggerList.Text;
		}

		private void typeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			_selectedPort["EDP.TYPE"].Value = typeList.Text;
			// The address box follows the type: it is enabled only when the stored type text is
			// "RS-485".
			addressTextBox.Enabled = _selectedPort["EDP.TYPE"].Value.ToString() == "RS-485";
		}

		public void eolDelay_TextChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null)
			{
				return;
			}

			try
			{
				// Same parse-or-flag pattern as the address box. Invalid text leaves the stored
				// delay unchanged until the text parses.
				_selectedPort["EDP.EOLDLY"].Value = int.Parse(eolDelay.Text, CultureInfo.CurrentCulture);

				ErrorProvider1.SetError(eolDelay, string.Empty);
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(eolDelay, "Invalid Entry");
			}
		}
	}
}
