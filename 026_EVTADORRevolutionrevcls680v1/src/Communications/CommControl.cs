/*
 * Lets the user view and edit serial-port settings for the ports in a CommPortCollection, with one
 * port edited at a time. The constructor fills a list view with the ports whose CommandSuffix is
 * #1 to #4. Choosing a port looks up its CommPort, and LoadData copies that port's named commands
 * into the list boxes, check boxes and text boxes. Each editor's change handler writes its value
 * back into the selected port, and skips the write while _isLoading is set so that LoadData's own
 * updates are not written back. Port #4 uses USB.* command names and clears and disables the
 * editors it has no commands for. The other ports use EDP.* names, and only #3 fills handshaking
 * and address. The control also switches to a plain text view, runs clipboard actions on the
 * focused text box, reloads defaults, prints, and syncs the selected port with an indicator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcls680.v1.Base;

namespace EVTADOR.Revolution.revcls680.v1.Communications
{
	public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Private Member Variables

		/// <summary>
		/// Caller-supplied collection. It feeds the port list, the text view, printing and the
		/// defaults reload, and it is assigned before LoadPortsList enumerates it.
		/// </summary>
		private readonly CommPortCollection _commPorts;

		/// <summary>
		/// True only while LoadData fills the editors. Every handler that writes to the port
		/// returns early while it is set, because setting SelectedIndex, Checked or Text raises
		/// those handlers.
		/// </summary>
		private bool _isLoading;

		/// <summary>
		/// Stays null until a port is picked in lvwPorts. While it is null the handlers do nothing
		/// and the sync methods return false.
		/// </summary>
		private CommPort _selectedPort;

		/// <summary>
		/// Subscribed in the constructor and unsubscribed in Dispose, so the title tile follows
		/// later settings changes.
		/// </summary>
		private readonly AppSettings _settings;

		#endregion

		#region Windows Forms Designer Members

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private RichTextBox m_rtfTextView;
		internal Panel Panel1;
		private ErrorProvider ErrorProvider1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal TabControl tabSections;
		internal TabPage TabPage1;
		internal Splitter splVSplitter;
		private Panel panel3;
		internal ListView lvwPorts;
		private ImageList imageList1;
		private Label label1;
		private ListBox baudRateList;
		private Label label2;
		private ListBox dataBitsList;
		private Label label3;
		private ListBox stopBitsList;
		private Label label4;
		private ListBox terminationList;
		private CheckBox commandEcho;
		private Label label9;
		private TextBox eolDelay;
		private TextBox addressTextBox;
		private Label addressLabel;
		private CheckBox responseCheckBox;
		private Label label6;
		private ListBox handshakingList;
		private ListBox inputTypeList;
		private Label label8;

		#endregion

		#region Constructors

		/// <summary>
		/// The settings are read before the ports are listed, so the title image is set even if no
		/// port is ever selected.
		/// </summary>
		public CommControl(CommPortCollection commPortCollection)
		{
			InitializeComponent();

			_settings = AppSettings.Create();
			_settings.SettingsChanged += SettingsChanged;

			lblTitle.TileImage = _settings.TileBackgrounds;
			lblTitle.TileImageIndex = _settings.TileImageIndex;

			_commPorts = commPortCollection;
			LoadPortsList();
		}

		#endregion

		#region Window Forms Designer Methods

		/// <summary>
		/// Removing the SettingsChanged handler stops the settings object from keeping a reference
		/// to this disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_settings.SettingsChanged -= SettingsChanged;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a docked title panel at the top. Below it, a fill panel holds the port list
		/// docked left, a splitter, and a tab page of editors, and each editor's change event is
		/// wired to its handler below.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			Panel1 = new Panel();
			lblTitle = new TileLabel();
			ErrorProvider1 = new ErrorProvider(components);
			Panel2 = new Panel();
			panel3 = new Panel();
			tabSections = new TabControl();
			TabPage1 = new TabPage();
			inputTypeList = new ListBox();
			label8 = new Label();
			handshakingList = new ListBox();
			label6 = new Label();
			responseCheckBox = new CheckBox();
			addressTextBox = new TextBox();
			addressLabel = new Label();
			eolDelay = new TextBox();
			label9 = new Label();
			commandEcho = new CheckBox();
			terminationList = new ListBox();
			label4 = new Label();
			stopBitsList = new ListBox();
			label3 = new Label();
			dataBitsList = new ListBox();
			label2 = new Label();
			label1 = new Label();
			baudRateList = new ListBox();
			splVSplitter = new Splitter();
			lvwPorts = new ListView();
			imageList1 = new ImageList(components);
			Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)ErrorProvider1).BeginInit();
			Panel2.SuspendLayout();
			panel3.SuspendLayout();
			tabSections.SuspendLayout();
			TabPage1.SuspendLayout();
			SuspendLayout();
			// 
			// Panel1
			// 
			Panel1.BackColor = System.Drawing.SystemColors.Control;
			Panel1.Controls.Add(lblTitle);
			Panel1.Dock = DockStyle.Top;
			Panel1.Location = new Point(0, 0);
			Panel1.Name = "Panel1";
			Panel1.Size = new Size(712, 36);
			Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point,
			                         ((Byte) (0)));
			lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			lblTitle.Image = ((Image) (resources.GetObject("lblTitle.Image")));
			lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblTitle.Location = new Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(712, 32);
			lblTitle.TabIndex = 0;
			lblTitle.Text = " Communications";
			lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorProvider1
			// 
			ErrorProvider1.ContainerControl = this;
			// 
			// Panel2
			// 
			Panel2.AutoScroll = true;
			Panel2.BorderStyle = BorderStyle.Fixed3D;
			Panel2.Controls.Add(panel3);
			Panel2.Controls.Add(splVSplitter);
			Panel2.Controls.Add(lvwPorts);
			Panel2.Dock = DockStyle.Fill;
			Panel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
			Panel2.Location = new Point(0, 36);
			Panel2.Name = "Panel2";
			Panel2.Padding = new Padding(4);
			Panel2.Size = new Size(712, 508);
			Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			panel3.Controls.Add(tabSections);
			panel3.Dock = DockStyle.Fill;
			panel3.Location = new Point(173, 4);
			panel3.Name = "panel3";
			panel3.Size = new Size(531, 496);
			panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			tabSections.Controls.Add(TabPage1);
			tabSections.ItemSize = new Size(49, 18);
			tabSections.Location = new Point(3, 3);
			tabSections.Name = "tabSections";
			tabSections.SelectedIndex = 0;
			tabSections.Size = new Size(498, 437);
			tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			TabPage1.BackColor = Color.Transparent;
			TabPage1.Controls.Add(inputTypeList);
			TabPage1.Controls.Add(label8);
			TabPage1.Controls.Add(handshakingList);
			TabPage1.Controls.Add(label6);
			TabPage1.Controls.Add(responseCheckBox);
			TabPage1.Controls.Add(addressTextBox);
			TabPage1.Controls.Add(addressLabel);
			TabPage1.Controls.Add(eolDelay);
			TabPage1.Controls.Add(label9);
			TabPage1.Controls.Add(commandEcho);
			TabPage1.Controls.Add(terminationList);
			TabPage1.Controls.Add(label4);
			TabPage1.Controls.Add(stopBitsList);
			TabPage1.Controls.Add(label3);
			TabPage1.Controls.Add(dataBitsList);
			TabPage1.Controls.Add(label2);
			TabPage1.Controls.Add(label1);
			TabPage1.Controls.Add(baudRateList);
			TabPage1.Location = new Point(4, 22);
			TabPage1.Name = "TabPage1";
			TabPage1.Size = new Size(490, 411);
			TabPage1.TabIndex = 2;
			TabPage1.Text = "General";
			TabPage1.UseVisualStyleBackColor = true;
			// 
			// inputTypeList
			// 
			inputTypeList.Location = new Point(19, 27);
			inputTypeList.Name = "inputTypeList";
			inputTypeList.Size = new Size(176, 43);
			inputTypeList.TabIndex = 22;
			inputTypeList.SelectedIndexChanged += new EventHandler(inputTypeList_SelectedIndexChanged);
			// 
			// label8
			// 
			label8.BackColor = Color.Transparent;
			label8.Location = new Point(16, 10);
			label8.Name = "label8";
			label8.Size = new Size(176, 16);
			label8.TabIndex = 23;
			label8.Text = "Trigger";
			// 
			// handshakingList
			// 
			handshakingList.Location = new Point(262, 145);
			handshakingList.Name = "handshakingList";
			handshakingList.Size = new Size(176, 56);
			handshakingList.TabIndex = 19;
			handshakingList.SelectedIndexChanged += new EventHandler(handshakingList_SelectedIndexChanged);
			// 
			// label6
			// 
			label6.BackColor = Color.Transparent;
			label6.Location = new Point(260, 128);
			label6.Name = "label6";
			label6.Size = new Size(176, 20);
			label6.TabIndex = 18;
			label6.Text = "Handshaking";
			// 
			// responseCheckBox
			// 
			responseCheckBox.BackColor = Color.Transparent;
			responseCheckBox.Location = new Point(262, 98);
			responseCheckBox.Name = "responseCheckBox";
			responseCheckBox.Size = new Size(176, 19);
			responseCheckBox.TabIndex = 11;
			responseCheckBox.Text = "Command Response";
			responseCheckBox.UseVisualStyleBackColor = false;
			responseCheckBox.CheckedChanged += new EventHandler(responseCheckBox_CheckedChanged);
			// 
			// addressTextBox
			// 
			addressTextBox.Location = new Point(262, 228);
			addressTextBox.Name = "addressTextBox";
			addressTextBox.Size = new Size(176, 21);
			addressTextBox.TabIndex = 17;
			addressTextBox.TextChanged += new EventHandler(addressTextBox_TextChanged);
			addressTextBox.Leave += new EventHandler(addressTextBox_Leave);
			// 
			// addressLabel
			// 
			addressLabel.BackColor = Color.Transparent;
			addressLabel.Location = new Point(259, 212);
			addressLabel.Name = "addressLabel";
			addressLabel.Size = new Size(176, 16);
			addressLabel.TabIndex = 16;
			addressLabel.Text = "RS-485 Address";
			// 
			// eolDelay
			// 
			eolDelay.Location = new Point(19, 97);
			eolDelay.Name = "eolDelay";
			eolDelay.Size = new Size(176, 21);
			eolDelay.TabIndex = 9;
			eolDelay.TextChanged += new EventHandler(eolDelay_TextChanged);
			eolDelay.Leave += new EventHandler(eolDelay_Leave);
			// 
			// label9
			// 
			label9.BackColor = Color.Transparent;
			label9.Location = new Point(16, 80);
			label9.Name = "label9";
			label9.Size = new Size(228, 16);
			label9.TabIndex = 8;
			label9.Text = "End of Line Delay (0-255 in 0.1 sec intervals)";
			// 
			// commandEcho
			// 
			commandEcho.BackColor = Color.Transparent;
			commandEcho.Location = new Point(262, 80);
			commandEcho.Name = "commandEcho";
			commandEcho.Size = new Size(176, 16);
			commandEcho.TabIndex = 10;
			commandEcho.Text = "Command Echo";
			commandEcho.UseVisualStyleBackColor = false;
			commandEcho.CheckedChanged += new EventHandler(commandEcho_CheckedChanged);
			// 
			// terminationList
			// 
			terminationList.Location = new Point(263, 27);
			terminationList.Name = "terminationList";
			terminationList.Size = new Size(176, 43);
			terminationList.TabIndex = 7;
			terminationList.SelectedIndexChanged += new EventHandler(terminationList_SelectedIndexChanged);
			// 
			// label4
			// 
			label4.BackColor = Color.Transparent;
			label4.Location = new Point(260, 10);
			label4.Name = "label4";
			label4.Size = new Size(176, 16);
			label4.TabIndex = 6;
			label4.Text = "Line Termination";
			// 
			// stopBitsList
			// 
			stopBitsList.Location = new Point(19, 229);
			stopBitsList.Name = "stopBitsList";
			stopBitsList.Size = new Size(176, 43);
			stopBitsList.TabIndex = 5;
			stopBitsList.SelectedIndexChanged += new EventHandler(stopBitsList_SelectedIndexChanged);
			// 
			// label3
			// 
			label3.BackColor = Color.Transparent;
			label3.Location = new Point(16, 212);
			label3.Name = "label3";
			label3.Size = new Size(176, 16);
			label3.TabIndex = 4;
			label3.Text = "Stop Bits";
			// 
			// dataBitsList
			// 
			dataBitsList.Location = new Point(19, 298);
			dataBitsList.Name = "dataBitsList";
			dataBitsList.Size = new Size(176, 43);
			dataBitsList.TabIndex = 3;
			dataBitsList.SelectedIndexChanged += new EventHandler(dataBitsList_SelectedIndexChanged);
			// 
			// label2
			// 
			label2.BackColor = Color.Transparent;
			label2.Location = new Point(16, 282);
			label2.Name = "label2";
			label2.Size = new Size(176, 16);
			label2.TabIndex = 2;
			label2.Text = "Data Bits / Parity";
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.Location = new Point(16, 128);
			label1.Name = "label1";
			label1.Size = new Size(176, 16);
			label1.TabIndex = 0;
			label1.Text = "Baud Rate";
			// 
			// baudRateList
			// 
			baudRateList.Location = new Point(19, 145);
			baudRateList.Name = "baudRateList";
			baudRateList.Size = new Size(176, 56);
			baudRateList.TabIndex = 1;
			baudRateList.SelectedIndexChanged += new EventHandler(baudRateList_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			splVSplitter.Location = new Point(167, 4);
			splVSplitter.Name = "splVSplitter";
			splVSplitter.Size = new Size(6, 496);
			splVSplitter.TabIndex = 2;
			splVSplitter.TabStop = false;
			// 
			// lvwPorts
			// 
			lvwPorts.Dock = DockStyle.Left;
			lvwPorts.HeaderStyle = ColumnHeaderStyle.None;
			lvwPorts.HideSelection = false;
			lvwPorts.Location = new Point(4, 4);
			lvwPorts.Name = "lvwPorts";
			lvwPorts.Size = new Size(163, 496);
			lvwPorts.SmallImageList = imageList1;
			lvwPorts.Sorting = SortOrder.Ascending;
			lvwPorts.TabIndex = 1;
			lvwPorts.UseCompatibleStateImageBehavior = false;
			lvwPorts.View = View.List;
			lvwPorts.SelectedIndexChanged += new EventHandler(lvwPorts_SelectedIndexChanged);
			// 
			// imageList1
			// 
			imageList1.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = Color.Magenta;
			imageList1.Images.SetKeyName(0, "");
			// 
			// CommControl
			// 
			Controls.Add(Panel2);
			Controls.Add(Panel1);
			Name = "CommControl";
			Size = new Size(712, 544);
			Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)ErrorProvider1).EndInit();
			Panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			tabSections.ResumeLayout(false);
			TabPage1.ResumeLayout(false);
			TabPage1.PerformLayout();
			ResumeLayout(false);
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Tag holds the CommandSuffix stored by LoadPortsList. When the selection is cleared
		/// (count 0), the previous port and the editor values stay as they were.
		/// </summary>
		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwPorts.SelectedItems.Count > 0)
			{
				var suffix = lvwPorts.SelectedItems[0].Tag as string;
				if (suffix != null)
				{
					_selectedPort = _commPorts.GetCommPort(suffix);
					LoadData();
				}
			}
		}

		/// <summary>
		/// Stores the list's displayed, human-readable text as the command value.
		/// </summary>
		private void baudRateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;
			_selectedPort["EDP.BAUD"].Value = baudRateList.Text;
		}

		private void dataBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;
			_selectedPort["EDP.BITS"].Value = dataBitsList.Text;
		}

		private void stopBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;
			_selectedPort["EDP.STOPBITS"].Value = stopBitsList.Text;
		}

		/// <summary>
		/// Port #4 keeps line termination in USB.LINETERM, and every other port keeps it in
		/// EDP.TERMIN.
		/// </summary>
		private void terminationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;

			if (_selectedPort.CommandSuffix == "#4")
			{
				_selectedPort["USB.LINETERM"].Value = terminationList.Text;
			}
			else
			{
				_selectedPort["EDP.TERMIN"].Value = terminationList.Text;
			}
		}

		/// <summary>
		/// Runs on every keystroke and parses with the current culture. For example, "12" stores
		/// 12, while "1a" or empty text throws, shows "Invalid Entry" and leaves the stored value
		/// unchanged.
		/// </summary>
		public void eolDelay_TextChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;

			try
			{
				if (_selectedPort.CommandSuffix == "#4")
				{
                    _selectedPort["USB.EOLDLY"].Value = Int32.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
				}
				else
				{
                    _selectedPort["EDP.EOLDLY"].Value = Int32.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
				}
				// A successful parse clears any earlier error icon.
				ErrorProvider1.SetError(eolDelay, string.Empty);

			}
			catch
			{
				ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(eolDelay, "Invalid Entry");
			}
		}

		/// <summary>
		/// Replaces the text with the stored value when focus leaves, so invalid text reverts to
		/// the last good number. That text change raises TextChanged, which parses the good value
		/// and clears the error.
		/// </summary>
		private void eolDelay_Leave(object sender, EventArgs e)
		{
			if (_selectedPort == null) return;

			if (_selectedPort.CommandSuffix == "#4")
			{
			    eolDelay.Text = _selectedPort["USB.EOLDLY"].ToString(CultureInfo.CurrentCulture);
			}
			else
			{
				eolDelay.Text = _selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Maps the check state to "ON"/"OFF" and converts it through the parameter list to its
		/// human-readable form, the same form the list editors store.
		/// </summary>
		private void commandEcho_CheckedChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;
			var checkedString = commandEcho.Checked ? "ON" : "OFF";

			SerialCommandList command;
			if (_selectedPort.CommandSuffix == "#4")
			{
				command = _selectedPort["USB.ECHO"] as SerialCommandList;
			}
			else
			{
				command = _selectedPort["EDP.ECHO"] as SerialCommandList;
			}
			command.Value = command.ParameterList.GetHumanReadable(checkedString);
		}

		/// <summary>
		/// Works the same way as command echo, using the RESPONSE command of the matching family.
		/// </summary>
		private void responseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;
			var checkedString = responseCheckBox.Checked ? "ON" : "OFF";

			SerialCommandList command;
			if (_selectedPort.CommandSuffix == "#4")
			{
				command = _selectedPort["USB.RESPONSE"] as SerialCommandList;
			}
			else
			{
				command = _selectedPort["EDP.RESPONSE"] as SerialCommandList;
			}
			command.Value = command.ParameterList.GetHumanReadable(checkedString);
		}

		/// <summary>
		/// Always writes EDP.HANDSHK. The list only has items after LoadData filled it for port #3.
		/// </summary>
		private void handshakingList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;
			_selectedPort["EDP.HANDSHK"].Value = handshakingList.Text;
		}

		/// <summary>
		/// Uses the same parse, error and revert pattern as the end-of-line delay, against
		/// EDP.ADDRESS. The box is enabled only for port #3.
		/// </summary>
		private void addressTextBox_TextChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;
			try
			{
                _selectedPort["EDP.ADDRESS"].Value = Int32.Parse(addressTextBox.Text, CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(addressTextBox, string.Empty);

			}
			catch
			{
				ErrorProvider1.SetIconAlignment(addressTextBox, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(addressTextBox, "Invalid Entry");
			}
		}

		private void addressTextBox_Leave(object sender, EventArgs e)
		{
			if (_selectedPort == null) return;
            addressTextBox.Text = _selectedPort["EDP.ADDRESS"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Copies the current tile settings into the title label.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = _settings.TileBackgrounds;
			lblTitle.TileImageIndex = _settings.TileImageIndex;
		}

		/// <summary>
		/// The trigger list targets USB.INPUT for port #4 and EDP.INPUT otherwise.
		/// </summary>
		private void inputTypeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isLoading || _selectedPort == null) return;

			if (_selectedPort.CommandSuffix == "#4")
			{
				_selectedPort["USB.INPUT"].Value = inputTypeList.Text;
			}
			else
			{
				_selectedPort["EDP.INPUT"].Value = inputTypeList.Text;
			}
		}

		#endregion

		#region IChildView Implementation

		/// <summary>
		/// GridView disposes any text view and shows the editors again. Any other view builds the
		/// RichTextBox once from a snapshot of GetTextViewData. If the text view already exists,
		/// nothing happens, so its text does not refresh until a switch back to the grid.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();
			if (newView == ChildViewType.GridView)
			{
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
            else if (m_rtfTextView == null)
            {
                tabSections.Visible = false;
                splVSplitter.Visible = false;
                lvwPorts.Visible = false;
                panel3.Visible = false;

                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;
                Panel2.Controls.Add(m_rtfTextView);

                var sb = new StringBuilder();
                sb.Append(_commPorts.GetTextViewData());
                m_rtfTextView.Text = sb.ToString();
                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }

		    ResumeLayout(true);
		}

		#endregion
		#region IClipboard implementation

		/// <summary>
		/// Uses whichever focused control derives from TextBoxBase. That includes the two text
		/// boxes and the RichTextBox text view.
		/// </summary>
		bool IClipboard.CanCopy
		{
			get { return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0); }
		}

		bool IClipboard.CanCut
		{
			get { return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0); }
		}

		bool IClipboard.CanPaste
		{
			// Checks only the clipboard contents, whatever control has focus. Paste also requires
			// a focused text box.
			get { return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text); }
		}

		bool IClipboard.CanUndo
		{
			get { return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo); }
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				var tb = (TextBoxBase)ActiveControl;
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
				var tb = (TextBoxBase)ActiveControl;
				if (tb.SelectionLength > 0)
				{
					tb.Cut();
				}
			}
		}

		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				((TextBoxBase)ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				var tb = (TextBoxBase)ActiveControl;
				if (tb.CanUndo)
				{
					tb.Undo();
				}
			}
		}

		#endregion

		#region IReloadDefaults Implementation

		/// <summary>
		/// Resets the whole collection, then reloads the editors for the selected port. The port
		/// list itself is not rebuilt.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			_commPorts.ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Implementation

		/// <summary>
		/// Hands off to the collection's own IChildPrint implementation, so the printout comes from
		/// the collection rather than only the selected port.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)_commPorts).GetPrintData(pc);
		}

		#endregion

		#region IChildSync implementation

		/// <summary>
		/// Sends only the selected port. DownloadScreenErrHandler is passed as the error callback
		/// and returns false for every command.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return _selectedPort != null &&
			       _selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}


		/// <summary>
		/// After reading from the indicator, LoadData runs so the editors show the received values
		/// whatever the result. The port's result is then returned.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (_selectedPort == null)
				return false;

			bool retVal = _selectedPort.GetFromIndicator(indicatorComm, true);
			LoadData();

			return retVal;
		}

		#endregion

		#region Private Member

		/// <summary>
		/// Each editor is selected with FindStringExact on the command's ToString. A value not in
		/// the list gives -1, which leaves that list box with no selection.
		/// </summary>
		private void LoadData()
		{
			_isLoading = true;
			if (_selectedPort != null)
			{
				// Port #4 only has USB input, termination, delay, echo and response commands.
				// Baud, handshaking, data bits, stop bits and address are cleared and disabled.
				if (_selectedPort.CommandSuffix == "#4")
				{
					baudRateList.Items.Clear();
					baudRateList.Enabled = false;
					handshakingList.Items.Clear();
					handshakingList.Enabled = false;
					dataBitsList.Items.Clear();
					dataBitsList.Enabled = false;
					LoadListControl(inputTypeList, _selectedPort["USB.INPUT"] as SerialCommandList);
					inputTypeList.SelectedIndex = inputTypeList.FindStringExact(_selectedPort["USB.INPUT"].ToString());
					stopBitsList.Items.Clear();
					stopBitsList.Enabled = false;
					LoadListControl(terminationList, _selectedPort["USB.LINETERM"] as SerialCommandList); ;
					terminationList.SelectedIndex = terminationList.FindStringExact(_selectedPort["USB.LINETERM"].ToString());
                    eolDelay.Text = _selectedPort["USB.EOLDLY"].ToString(CultureInfo.CurrentCulture);
					// The box is checked when MachineValue equals "ON" ignoring case, so "on"
					// checks it and any other value unchecks it.
					commandEcho.Checked = string.Compare(((SerialCommandList)_selectedPort["USB.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
					responseCheckBox.Checked = string.Compare(((SerialCommandList)_selectedPort["USB.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
					addressTextBox.Clear();
					addressTextBox.Enabled = false;
				}
				else
				{
					LoadListControl(baudRateList, _selectedPort["EDP.BAUD"] as SerialCommandList);
					baudRateList.SelectedIndex = baudRateList.FindStringExact(_selectedPort["EDP.BAUD"].ToString());
					baudRateList.Enabled = true;
					LoadListControl(dataBitsList, _selectedPort["EDP.BITS"] as SerialCommandList);
					dataBitsList.SelectedIndex = dataBitsList.FindStringExact(_selectedPort["EDP.BITS"].ToString());
					dataBitsList.Enabled = true;
					LoadListControl(inputTypeList, _selectedPort["EDP.INPUT"] as SerialCommandList);
					inputTypeList.SelectedIndex = inputTypeList.FindStringExact(_selectedPort["EDP.INPUT"].ToString());

                    LoadListControl(stopBitsList, _selectedPort["EDP.STOPBITS"] as SerialCommandList);
					stopBitsList.SelectedIndex = stopBitsList.FindStringExact(_selectedPort["EDP.STOPBITS"].ToString());
					stopBitsList.Enabled = true;
					LoadListControl(terminationList, _selectedPort["EDP.TERMIN"] as SerialCommandList); ;
					terminationList.SelectedIndex = terminationList.FindStringExact(_selectedPort["EDP.TERMIN"].ToString());
                    eolDelay.Text = _selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
					commandEcho.Checked = string.Compare(((SerialCommandList)_selectedPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
					responseCheckBox.Checked = string.Compare(((SerialCommandList)_selectedPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

					// Only port #3 gets handshaking and an address. For #1 and #2 the handshaking
					// list is emptied and the address box is cleared and disabled.
					if (_selectedPort.CommandSuffix == "#3")
					{
						LoadListControl(handshakingList, _selectedPort["EDP.HANDSHK"] as SerialCommandList);
						handshakingList.SelectedIndex = handshakingList.FindStringExact(_selectedPort["EDP.HANDSHK"].ToString());
						handshakingList.Enabled = true;
                        addressTextBox.Text = ((SerialCommandInt)_selectedPort["EDP.ADDRESS"]).ToString(CultureInfo.CurrentCulture);
						addressTextBox.Enabled = true;
					}
					else
					{
						handshakingList.Items.Clear();
						handshakingList.Enabled = true;
						addressTextBox.Clear();
						addressTextBox.Enabled = false;
					}
				}
			}
			_isLoading = false;
		}

		/// <summary>
		/// Replaces all items with the parameter list's human-readable names, which drops any
		/// selection, so callers set SelectedIndex afterwards. BeginUpdate and EndUpdate hold off
		/// repainting while the items change. Any control other than a ListBox or ComboBox throws
		/// ApplicationException.
		/// </summary>
		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			var listBox = listControl as ListBox;
			if (listBox != null)
			{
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
		/// Lists only suffixes #1 to #4, labelled by kind, for example "#3" becomes "RS-485
		/// (Port#3)". Each item's Tag holds the suffix for the selection handler. The list view
		/// sorts by label text, so display order follows the labels rather than the collection.
		/// Port #1 is preselected, and finally always calls EndUpdate.
		/// </summary>
		private void LoadPortsList()
		{
			lvwPorts.BeginUpdate();
			try
			{
				lvwPorts.Items.Clear();
				foreach (CommPort port in _commPorts)
				{
					if (port.CommandSuffix == "#1" ||
						port.CommandSuffix == "#2" ||
						port.CommandSuffix == "#3" ||
						port.CommandSuffix == "#4")
					{
						var text = string.Format("Serial Port {0}", port.CommandSuffix);
						if (port.CommandSuffix == "#1" ||
							port.CommandSuffix == "#2")
						{
							text = string.Format("RS-232 (Port{0})", port.CommandSuffix);
						}
						else if (port.CommandSuffix == "#3")
						{
							text = string.Format("RS-485 (Port{0})", port.CommandSuffix);
						}
						else if (port.CommandSuffix == "#4")
						{
							text = string.Format("USB Device (Port{0})", port.CommandSuffix);
						}
						var item = new ListViewItem(text, 0);
						item.Tag = port.CommandSuffix;
						lvwPorts.Items.Add(item);
						if (port.CommandSuffix == "#1")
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

		#endregion
	}
}
