// From 097_EVTADORRevolutionrev680v116/src/Communications/CommControl.cs, namespace renamed: the tracer's InterfaceHandler opens it (Comm Ports) and no tracer part holds it; it edits the EDP.TRIGGER and USB.TRIGGER settings the tracer's ports hold.
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Globalization;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revtracerav2.v1.Communications
{
	/// <summary>
	/// Edits the settings of one port at a time in a shared collection. Choosing a port in lvwPorts
	/// sets m_selectedPort, and LoadData copies that port's settings into the controls. Each
	/// control's change handler then writes back through the setting's Value property. Ports whose
	/// CommandSuffix is "#4" use the USB.* setting names and all others the EDP.* names. Only "#3"
	/// shows the address and duplex controls.
	/// </summary>
	public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The collection passed to the constructor; this control reads and writes its ports in
		/// place.
		/// </summary>
		private readonly CommPortCollection     m_commPorts;
		private readonly AppSettings            m_settings;

		/// <summary>
		/// True while LoadData fills the controls. The change handlers check it so that the
		/// selections and texts set during loading are not written back into the settings.
		/// </summary>
		private bool                            m_isLoading;
		/// <summary>
		/// Null until a port is picked in lvwPorts. While it is null, every change handler does
		/// nothing and the sync and send calls return false.
		/// </summary>
		private CommPort                        m_selectedPort;

		// Control variables

		private System.ComponentModel.IContainer        components;
		private System.Windows.Forms.RichTextBox        m_rtfTextView;
		internal System.Windows.Forms.Panel             Panel1;
		private System.Windows.Forms.ErrorProvider      ErrorProvider1;
		internal System.Windows.Forms.Panel             Panel2;
		internal TileLabel                              lblTitle;
		internal System.Windows.Forms.TabControl        tabSections;
		internal System.Windows.Forms.TabPage           TabPage1;
		internal System.Windows.Forms.Splitter          splVSplitter;
	    private System.Windows.Forms.Panel              panel3;
		internal System.Windows.Forms.ListView          lvwPorts;
	    private ImageList               imageList1;
	    private Label                   baudRateLabel;
	    private ListBox                 baudRateList;
	    private Label                   dataBitsLabel;
	    private ListBox                 dataBitsList;
	    private Label                   stopBitsLabel;
	    private ListBox                 stopBitsList;
	    private Label                   label4;
	    private ListBox                 terminationList;
	    private CheckBox                commandEcho;
	    private Label                   label9;
	    private TextBox                 eolDelay;
	    private TextBox                 addressTextBox;
	    private Label                   addressLabel;
	    private CheckBox                responseCheckBox;
	    private ListBox                 inputTypeList;
	    private Label                   label8;
	    private ListBox                 duplexListBox;
	    private Label                   duplexLabel;

	    public CommControl(CommPortCollection commPortCollection)
		{
			// Runs first because the lines below set properties on lblTitle and fill lvwPorts,
			// which this call creates.
			InitializeComponent();

			// The settings object that supplies the title label's tile images, here and whenever
			// its SettingsChanged event fires.
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;

			// setup tile images
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_commPorts = commPortCollection;
			// Fills the port list; which port the controls show is decided only when one is
			// selected there.
			LoadPortsList();
		}
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Printing covers the whole collection, not only the selected port.
			return (m_commPorts as IChildPrint).GetPrintData(pc);
		}
		/// <summary>
		/// Reads only the selected port from the indicator, asking for trimmed replies. It then
		/// calls LoadData so the controls show what was read. With no port selected it reads
		/// nothing and returns false.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_selectedPort != null)
			{
				bool result = m_selectedPort.GetFromIndicator(indicatorComm, true);
				LoadData();
				return result;
			}
			else
				return false;
		}
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Sends only the selected port, and returns false when none is selected.
			return m_selectedPort != null ? m_selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler) : false;
		}
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended while controls are shown, hidden, added or removed, and done
			// once at the end.
			SuspendLayout();

			// The ControllerGraphics view shows the editing controls and drops the text box. Any
			// other view hides those controls and shows the collection's text in a RichTextBox
			// filling Panel2.
			if (newView == ChildViewType.ControllerGraphics)
			{
				// remove rich text box
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				// show otherwise hidden controls
				tabSections.Visible = true;
				splVSplitter.Visible = true;
				lvwPorts.Visible = true;
				panel3.Visible = true;
			}
			else
			{
				// The text box is built only when none exists, so its text is taken from the
				// collection once, when it is created. Switching from one non-graphic view to
				// another keeps the same box and text.
				if (m_rtfTextView == null)
				{
					// hide other controls
					tabSections.Visible = false;
					splVSplitter.Visible = false;
					lvwPorts.Visible = false;
					panel3.Visible = false;

					// initialize control
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					// add text to rtf control
					StringBuilder sb = new StringBuilder();
					sb.Append(m_commPorts.GetTextViewData());

					m_rtfTextView.Text = sb.ToString();
                    
                    // setup background color
				    m_rtfTextView.BackColor = SystemColors.Window;
                    
                    // done
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}

		// IClipboard

		void IClipboard.Copy()
		{
            // The clipboard commands act only when the focused control is a TextBoxBase (a TextBox
            // or RichTextBox); the list boxes and check boxes are left alone.
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = ActiveControl as TextBoxBase;
                if (tb.SelectionLength > 0)
                {
                    tb.Copy();
                }
            }
        }
		void IClipboard.Cut()
		{
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = ActiveControl as TextBoxBase;
                if (tb.SelectionLength > 0)
                {
                    tb.Cut();
                }
            }
		}
		void IClipboard.Paste()
		{
            // Pasting also needs text on the clipboard.
            if (ActiveControl is TextBoxBase && Clipboard.ContainsText())
            {
                TextBoxBase tb = ActiveControl as TextBoxBase;
                tb.Paste();
            }
        }
		void IClipboard.Undo()
		{
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = ActiveControl as TextBoxBase;
                if (tb.CanUndo)
                {
                    tb.Undo();
                }
            }
        }
		bool IClipboard.CanCopy
		{
			get
			{
			    return ActiveControl is TextBoxBase && (((TextBoxBase) ActiveControl).SelectionLength > 0);
			}
		}
		bool IClipboard.CanCut
		{
			get
			{
                return ActiveControl is TextBoxBase && (((TextBoxBase)ActiveControl).SelectionLength > 0);
            }
		}
		bool IClipboard.CanPaste
		{
			get
			{
                // Unlike the other Can properties, this one checks only the clipboard and not the
                // focused control.
                return Clipboard.ContainsText();
            }
		}
		bool IClipboard.CanUndo
		{
			get
			{
                return ActiveControl is TextBoxBase && (((TextBoxBase)ActiveControl).CanUndo);
            }
		}

		void IReloadDefaults.ReloadDefaults()
		{
			// Resets every port's settings in the collection to their defaults, then redraws the
			// selected port.
			m_commPorts.ReloadDefaults();
			LoadData();
		}

		/// <summary>
		/// Handed to the selected port's SendToIndicator; it answers false for whatever command it
		/// is given.
		/// </summary>
		private bool DownloadScreenErrHandler(string command)
		{
			return false;
		}
		/// <summary>
		/// Keeps the title tile in step with the application settings.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Fills a ListBox or ComboBox with a list setting's human readable entries, in list order.
		/// Each item's text is therefore what the setting's Value setter accepts back. Any other
		/// control type throws ApplicationException.
		/// </summary>
		private void LoadListControl(ListControl listControl, Base.SerialCommandList command)
		{
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                // BeginUpdate and EndUpdate keep the box from redrawing once per added item.
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
                return;
            }

            var comboBox = listControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                comboBox.EndUpdate();
                return;
            }

		    throw new ApplicationException("Control type must be a listbox or combobox");
		}

		/// <summary>
		/// Copies the selected port's settings into the controls. Each list is refilled from its
		/// setting's entries, and the selection is found by exact text: a list setting's ToString
		/// gives its human readable value. When that text is not among the items, FindStringExact
		/// gives -1 and no item is selected.
		/// </summary>
		private void LoadData()
		{
			// Setting SelectedIndex, Text or Checked and clearing Items raise the controls' change
			// events, and the flag makes those handlers return at once. Without it, clearing a
			// list would hand its empty text to the setting's Value setter, which throws for text
			// that is no entry of the list.
			m_isLoading = true;

			if (m_selectedPort != null)
			{
                // For the USB port, the baud, data bits and stop bits lists and the address and
                // duplex controls are emptied and hidden. Trigger, line termination, delay, echo
                // and response come from the USB.* settings.
                if (m_selectedPort.CommandSuffix == "#4")
                {
                    // USB

                    // baud rate
                    baudRateList.Items.Clear();
                    baudRateList.Enabled = false;
                    baudRateLabel.Visible = false;
                    baudRateList.Visible = false;

                    // data bits
                    dataBitsList.Items.Clear();
                    dataBitsList.Enabled = false;
                    dataBitsLabel.Visible = false;
                    dataBitsList.Visible = false;

                    // input type
                    LoadListControl(inputTypeList, (Base.SerialCommandList)m_selectedPort["USB.TRIGGER"]);
                    inputTypeList.SelectedIndex = inputTypeList.FindStringExact(m_selectedPort["USB.TRIGGER"].ToString());

                    // stop bits
                    stopBitsList.Items.Clear();
                    stopBitsList.Enabled = false;
                    stopBitsLabel.Visible = false;
                    stopBitsList.Visible = false;

                    // line termination
                    LoadListControl(terminationList, (Base.SerialCommandList)m_selectedPort["USB.LINETERM"]);
                    terminationList.SelectedIndex = terminationList.FindStringExact(m_selectedPort["USB.LINETERM"].ToString());

                    // end of line delay
                    eolDelay.Text = m_selectedPort["USB.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                    // command echo
                    commandEcho.Checked = string.Compare(((Base.SerialCommandList)m_selectedPort["USB.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    // response check
                    responseCheckBox.Checked = string.Compare(((Base.SerialCommandList)m_selectedPort["USB.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    // address
                    addressTextBox.Clear();
                    addressTextBox.Enabled = false;
                    addressLabel.Visible = false;
                    addressTextBox.Visible = false;

                    // duplex
                    duplexListBox.Items.Clear();
                    duplexListBox.Enabled = true;
                    duplexLabel.Visible = false;
                    duplexListBox.Visible = false;
                }
                else
                {
                    // Not usb

                    // baud rate
                    LoadListControl(baudRateList, (Base.SerialCommandList)m_selectedPort["EDP.BAUD"]);
                    baudRateList.SelectedIndex = baudRateList.FindStringExact(m_selectedPort["EDP.BAUD"].ToString());
                    baudRateList.Enabled = true;
                    baudRateLabel.Visible = true;
                    baudRateList.Visible = true;

                    // data bits
                    LoadListControl(dataBitsList, (Base.SerialCommandList)m_selectedPort["EDP.BITS"]);
                    dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_selectedPort["EDP.BITS"].ToString());
                    dataBitsList.Enabled = true;
                    dataBitsLabel.Visible = true;
                    dataBitsList.Visible = true;

                    // input type
                    LoadListControl(inputTypeList, (Base.SerialCommandList)m_selectedPort["EDP.TRIGGER"]);
                    inputTypeList.SelectedIndex = inputTypeList.FindStringExact(m_selectedPort["EDP.TRIGGER"].ToString());

                    // stop bits
                    LoadListControl(stopBitsList, (Base.SerialCommandList)m_selectedPort["EDP.STOPBITS"]);
                    stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_selectedPort["EDP.STOPBITS"].ToString());
                    stopBitsList.Enabled = true;
                    stopBitsLabel.Visible = true;
                    stopBitsList.Visible = true;

                    // line termination
                    LoadListControl(terminationList, (Base.SerialCommandList)m_selectedPort["EDP.TERMIN"]);
                    terminationList.SelectedIndex = terminationList.FindStringExact(m_selectedPort["EDP.TERMIN"].ToString());

                    // end of line delay
                    eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

                    // command echo
                    commandEcho.Checked = string.Compare(((Base.SerialCommandList)m_selectedPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    // response check
                    responseCheckBox.Checked = string.Compare(((Base.SerialCommandList)m_selectedPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

                    // rs485
                    if (m_selectedPort.CommandSuffix == "#3")
                    {
                        // address
                        addressTextBox.Text = ((Base.SerialCommandInt)m_selectedPort["EDP.ADDRESS"]).ToString(CultureInfo.CurrentCulture);
                        // Only port #3 has an address and duplex. The address comes from the
                        // EDP.ADDRESS integer setting, formatted in the current culture, the same
                        // culture its text box handler parses with.
                        addressTextBox.Enabled = true;
                        addressLabel.Visible = true;
                        addressTextBox.Visible = true;

                        // duplex
                        LoadListControl(duplexListBox, (Base.SerialCommandList)m_selectedPort["EDP.DUPLEX"]);
                        duplexListBox.SelectedIndex = duplexListBox.FindStringExact(m_selectedPort["EDP.DUPLEX"].ToString());
                        duplexListBox.Enabled = true;
                        duplexListBox.Visible = true;
                        duplexLabel.Visible = true;
                    }
                    else
                    {
                        // address
                        addressTextBox.Clear();
                        // Every other serial port hides and empties the address and duplex
                        // controls.
                        addressTextBox.Enabled = false;
                        addressTextBox.Visible = false;
                        addressLabel.Visible = false;

                        // duplex
                        duplexListBox.Items.Clear();
                        duplexListBox.Enabled = false;
                        duplexListBox.Visible = false;
                        duplexLabel.Visible = false;
                    }
                }
			}

			// Cleared only after every control is filled, so that changes the user makes from now
			// on reach the settings.
			m_isLoading = false;
		}
		private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
		{
			// Nothing is written while loading, with no port selected, or when the sender is not a
			// CheckBox.
			if (!m_isLoading && m_selectedPort != null && box != null)
			{
				Base.SerialCommandList cmd = (Base.SerialCommandList)m_selectedPort[parameter];
				// The check state becomes the machine entry "ON" or "OFF", turned into its human
				// readable text. The Value setter maps that text back to the machine entry and
				// validates it. It marks the setting dirty only when the value changed.
				cmd.Value = cmd.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
			}
		}
		private void HandleListControlIndexChange(ListControl control, string command)
		{
			if (!m_isLoading && m_selectedPort != null && control != null)
			{
                // control.Text is the selected item's human readable text. The setting's Value
                // setter turns it into the machine entry and throws for text that is no entry,
                // such as the empty text of a list with nothing selected.
                m_selectedPort[command].Value = control.Text;
			}
		}
		private void HandleIntegerTextChanged(TextBox box, string command)
		{
			if (!m_isLoading && m_selectedPort != null && box != null)
			{
				// Text that int.Parse rejects, such as "12a", throws here. So does a number
				// outside the setting's Min..Max or one its validation refuses, from the Value
				// setter. In every failing case the setting keeps its old value and the box gets
				// the "Invalid Value" mark; a good value clears the mark.
				try
				{
					m_selectedPort[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}
		private void HandleValueLeave(TextBox box, string command)
		{
			// On leaving the box, its text is replaced by the stored value, so a rejected entry
			// reverts. For example, with 5 stored and 300 typed above the setting's Max, the box
			// is marked while focused and shows "5" again once left.
			if (!m_isLoading && m_selectedPort != null && box != null)
			{
				box.Text = m_selectedPort[command].ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(box, string.Empty);
			}
		}
		private void eolDelay_Leave(object sender, System.EventArgs e)
		{
		    // The same box edits USB.EOLDLY for port #4 and EDP.EOLDLY for every other port. When
		    // no port is selected, HandleValueLeave does nothing either way.
		    if (m_selectedPort != null && m_selectedPort.CommandSuffix == "#4")
		    {
		        HandleValueLeave(sender as TextBox, "USB.EOLDLY");
		    }
		    else
		    {
		        HandleValueLeave(sender as TextBox, "EDP.EOLDLY");
		    }
		}
		public void eolDelay_TextChanged(object sender, System.EventArgs e)
		{
		    // The setting name is chosen by the same suffix rule as on leaving the box.
		    if (m_selectedPort != null && m_selectedPort.CommandSuffix == "#4")
		    {
		        HandleIntegerTextChanged(sender as TextBox, "USB.EOLDLY");
		    }
		    else
		    {
		        HandleIntegerTextChanged(sender as TextBox, "EDP.EOLDLY");
		    }
		}
		private void addressTextBox_Leave(object sender, System.EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "EDP.ADDRESS");
		}
		private void addressTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, "EDP.ADDRESS");
		}
		
		private void baudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "EDP.BAUD");
		}
		private void commandEcho_CheckedChanged(object sender, EventArgs e)
		{
            // The check boxes and the trigger and termination lists serve both USB and serial
            // ports. Each handler therefore picks the USB.* or EDP.* name by the selected port's
            // suffix, as LoadData does.
            if (m_selectedPort != null && m_selectedPort.CommandSuffix == "#4")
            {
                HandleCheckBoxChange_ON_OFF(sender as CheckBox, "USB.ECHO");
            }
            else
            {
                HandleCheckBoxChange_ON_OFF(sender as CheckBox, "EDP.ECHO");
			}
		}
		private void dataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "EDP.BITS");
		}
		private void duplexListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "EDP.DUPLEX");
		}
		private void inputTypeList_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (m_selectedPort != null && m_selectedPort.CommandSuffix == "#4")
            {
                HandleListControlIndexChange(sender as ListControl, "USB.TRIGGER");
            }
            else
            {
                HandleListControlIndexChange(sender as ListControl, "EDP.TRIGGER");
			}
		}
		private void responseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            if (m_selectedPort != null && m_selectedPort.CommandSuffix == "#4")
            {
                HandleCheckBoxChange_ON_OFF(sender as CheckBox, "USB.RESPONSE");
            }
            else
            {
                HandleCheckBoxChange_ON_OFF(sender as CheckBox, "EDP.RESPONSE");
			}
		}
		private void stopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, "EDP.STOPBITS");
		}
		private void terminationList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_selectedPort != null && m_selectedPort.CommandSuffix == "#4")
            {
                HandleListControlIndexChange(sender as ListControl, "USB.LINETERM");
            }
            else
            {
                HandleListControlIndexChange(sender as ListControl, "EDP.TERMIN");
			}
		}
		
		
		/// <summary>
		/// Each item's Tag holds its port's CommandSuffix, which GetCommPort takes as the key. When
		/// the selection is emptied, the count is 0 and the previously loaded port stays in the
		/// controls.
		/// </summary>
		private void lvwPorts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvwPorts.SelectedItems.Count > 0)
			{
				// attempt to convert tag to string
				string key = lvwPorts.SelectedItems[0].Tag as string;
				if (key != null)
				{
                    // set selected port and load ui
                    m_selectedPort = m_commPorts.GetCommPort(key);
					LoadData();
				}
			}
		}

		/// <summary>
		/// Lists only the ports whose suffix is "#1" to "#4", each named by its suffix; other ports
		/// in the collection get no item and cannot be chosen here. With the list's ascending sort
		/// by text, the order is "RS-232 (Port#1)", "RS-232 (Port#2)", "RS-485 (Port#3)", "USB
		/// Device (Port#4)".
		/// </summary>
		private void LoadPortsList()
		{
			lvwPorts.BeginUpdate();
			try
			{
				lvwPorts.Items.Clear();
				foreach (CommPort port in m_commPorts)
				{
					if (port.CommandSuffix == "#1" || port.CommandSuffix == "#2" || port.CommandSuffix == "#3" || port.CommandSuffix == "#4")
					{
						// Overwritten below, since every suffix this branch admits has its own
						// name.
						string canonicalName = "Serial Port " + port.CommandSuffix.ToString();

                        if (port.CommandSuffix == "#1" || port.CommandSuffix == "#2")
                        {
                            canonicalName = "RS-232 (Port" + port.CommandSuffix.ToString() + ")";
                        }
                        else if (port.CommandSuffix == "#3")
                        {
                            canonicalName = "RS-485 (Port" + port.CommandSuffix.ToString() + ")";
                        }
                        else if (port.CommandSuffix == "#4")
                        {
                            canonicalName = "USB Device (Port" + port.CommandSuffix.ToString() + ")";
                        }
                        

						ListViewItem lvi = new ListViewItem(canonicalName, 0);
						lvi.Tag = port.CommandSuffix;
						lvwPorts.Items.Add(lvi);

						// Port #1 starts out selected.
						if (port.CommandSuffix == "#1")
						{
							lvi.Selected = true;
						}
					}
				}

			}
			finally
			{
				// EndUpdate runs in finally so the list redraws even if filling it throws.
				lvwPorts.EndUpdate();
			}
		}



		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.duplexListBox = new System.Windows.Forms.ListBox();
			this.duplexLabel = new System.Windows.Forms.Label();
			this.inputTypeList = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.responseCheckBox = new System.Windows.Forms.CheckBox();
			this.addressTextBox = new System.Windows.Forms.TextBox();
			this.addressLabel = new System.Windows.Forms.Label();
			this.eolDelay = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.commandEcho = new System.Windows.Forms.CheckBox();
			this.terminationList = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.stopBitsList = new System.Windows.Forms.ListBox();
			this.stopBitsLabel = new System.Windows.Forms.Label();
			this.dataBitsList = new System.Windows.Forms.ListBox();
			this.dataBitsLabel = new System.Windows.Forms.Label();
			this.baudRateLabel = new System.Windows.Forms.Label();
			this.baudRateList = new System.Windows.Forms.ListBox();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwPorts = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(712, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(712, 32);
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
			this.Panel2.Size = new System.Drawing.Size(712, 508);
			this.Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(173, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(531, 496);
			this.panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(3, 3);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(498, 437);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.duplexListBox);
			this.TabPage1.Controls.Add(this.duplexLabel);
			this.TabPage1.Controls.Add(this.inputTypeList);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.responseCheckBox);
			this.TabPage1.Controls.Add(this.addressTextBox);
			this.TabPage1.Controls.Add(this.addressLabel);
			this.TabPage1.Controls.Add(this.eolDelay);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.commandEcho);
			this.TabPage1.Controls.Add(this.terminationList);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.stopBitsList);
			this.TabPage1.Controls.Add(this.stopBitsLabel);
			this.TabPage1.Controls.Add(this.dataBitsList);
			this.TabPage1.Controls.Add(this.dataBitsLabel);
			this.TabPage1.Controls.Add(this.baudRateLabel);
			this.TabPage1.Controls.Add(this.baudRateList);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(490, 411);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// duplexListBox
			// 
			this.duplexListBox.Location = new System.Drawing.Point(263, 210);
			this.duplexListBox.Name = "duplexListBox";
			this.duplexListBox.Size = new System.Drawing.Size(176, 30);
			this.duplexListBox.TabIndex = 25;
			this.duplexListBox.SelectedIndexChanged += new System.EventHandler(this.duplexListBox_SelectedIndexChanged);
			// 
			// duplexLabel
			// 
			this.duplexLabel.BackColor = System.Drawing.Color.Transparent;
			this.duplexLabel.Location = new System.Drawing.Point(260, 191);
			this.duplexLabel.Name = "duplexLabel";
			this.duplexLabel.Size = new System.Drawing.Size(176, 16);
			this.duplexLabel.TabIndex = 24;
			this.duplexLabel.Text = "RS-485 Duplex";
			// 
			// inputTypeList
			// 
			this.inputTypeList.Location = new System.Drawing.Point(19, 27);
			this.inputTypeList.Name = "inputTypeList";
			this.inputTypeList.Size = new System.Drawing.Size(176, 56);
			this.inputTypeList.TabIndex = 22;
			this.inputTypeList.SelectedIndexChanged += new System.EventHandler(this.inputTypeList_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(16, 10);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 23;
			this.label8.Text = "Trigger";
			// 
			// responseCheckBox
			// 
			this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.responseCheckBox.Location = new System.Drawing.Point(262, 103);
			this.responseCheckBox.Name = "responseCheckBox";
			this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
			this.responseCheckBox.TabIndex = 11;
			this.responseCheckBox.Text = "Command Response";
			this.responseCheckBox.UseVisualStyleBackColor = false;
			this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
			// 
			// addressTextBox
			// 
			this.addressTextBox.Location = new System.Drawing.Point(263, 157);
			this.addressTextBox.Name = "addressTextBox";
			this.addressTextBox.Size = new System.Drawing.Size(176, 21);
			this.addressTextBox.TabIndex = 17;
			this.addressTextBox.TextChanged += new System.EventHandler(this.addressTextBox_TextChanged);
			this.addressTextBox.Leave += new System.EventHandler(this.addressTextBox_Leave);
			// 
			// addressLabel
			// 
			this.addressLabel.BackColor = System.Drawing.Color.Transparent;
			this.addressLabel.Location = new System.Drawing.Point(260, 141);
			this.addressLabel.Name = "addressLabel";
			this.addressLabel.Size = new System.Drawing.Size(176, 16);
			this.addressLabel.TabIndex = 16;
			this.addressLabel.Text = "RS-485 Address";
			// 
			// eolDelay
			// 
			this.eolDelay.Location = new System.Drawing.Point(19, 109);
			this.eolDelay.Name = "eolDelay";
			this.eolDelay.Size = new System.Drawing.Size(176, 21);
			this.eolDelay.TabIndex = 9;
			this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
			this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(16, 92);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(228, 16);
			this.label9.TabIndex = 8;
			this.label9.Text = "End of Line Delay (0-255 in 0.1 sec intervals)";
			// 
			// commandEcho
			// 
			this.commandEcho.BackColor = System.Drawing.Color.Transparent;
			this.commandEcho.Location = new System.Drawing.Point(262, 75);
			this.commandEcho.Name = "commandEcho";
			this.commandEcho.Size = new System.Drawing.Size(176, 16);
			this.commandEcho.TabIndex = 10;
			this.commandEcho.Text = "Command Echo";
			this.commandEcho.UseVisualStyleBackColor = false;
			this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
			// 
			// terminationList
			// 
			this.terminationList.Location = new System.Drawing.Point(263, 27);
			this.terminationList.Name = "terminationList";
			this.terminationList.Size = new System.Drawing.Size(176, 30);
			this.terminationList.TabIndex = 7;
			this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(260, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Line Termination";
			// 
			// stopBitsList
			// 
			this.stopBitsList.Location = new System.Drawing.Point(19, 334);
			this.stopBitsList.Name = "stopBitsList";
			this.stopBitsList.Size = new System.Drawing.Size(176, 30);
			this.stopBitsList.TabIndex = 5;
			this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
			// 
			// stopBitsLabel
			// 
			this.stopBitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.stopBitsLabel.Location = new System.Drawing.Point(16, 317);
			this.stopBitsLabel.Name = "stopBitsLabel";
			this.stopBitsLabel.Size = new System.Drawing.Size(176, 16);
			this.stopBitsLabel.TabIndex = 4;
			this.stopBitsLabel.Text = "Stop Bits";
			// 
			// dataBitsList
			// 
			this.dataBitsList.Location = new System.Drawing.Point(19, 238);
			this.dataBitsList.Name = "dataBitsList";
			this.dataBitsList.Size = new System.Drawing.Size(176, 69);
			this.dataBitsList.TabIndex = 3;
			this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
			// 
			// dataBitsLabel
			// 
			this.dataBitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.dataBitsLabel.Location = new System.Drawing.Point(16, 222);
			this.dataBitsLabel.Name = "dataBitsLabel";
			this.dataBitsLabel.Size = new System.Drawing.Size(176, 16);
			this.dataBitsLabel.TabIndex = 2;
			this.dataBitsLabel.Text = "Data Bits / Parity";
			// 
			// baudRateLabel
			// 
			this.baudRateLabel.BackColor = System.Drawing.Color.Transparent;
			this.baudRateLabel.Location = new System.Drawing.Point(16, 140);
			this.baudRateLabel.Name = "baudRateLabel";
			this.baudRateLabel.Size = new System.Drawing.Size(176, 16);
			this.baudRateLabel.TabIndex = 0;
			this.baudRateLabel.Text = "Baud Rate";
			// 
			// baudRateList
			// 
			this.baudRateList.Location = new System.Drawing.Point(19, 157);
			this.baudRateList.Name = "baudRateList";
			this.baudRateList.Size = new System.Drawing.Size(176, 56);
			this.baudRateList.TabIndex = 1;
			this.baudRateList.SelectedIndexChanged += new System.EventHandler(this.baudRateList_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(167, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 496);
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
			this.lvwPorts.Size = new System.Drawing.Size(163, 496);
			this.lvwPorts.SmallImageList = this.imageList1;
			this.lvwPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwPorts.TabIndex = 1;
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
			this.Size = new System.Drawing.Size(712, 544);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the handler added in the constructor, so the settings object keeps no
				// reference to this control once it is disposed.
				m_settings.SettingsChanged -= SettingsChanged;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
