/*
 * Shows and edits the serial settings of each port in a supplied port collection. Ports are listed
 * on the left, and picking one looks up that port and loads its "EDP.*" entries into the lists,
 * checkboxes and delay box. Each control's change handler writes the control's text back to the
 * same entry. The m_isLoading flag stops those handlers from writing back while LoadData fills the
 * controls. The interface members switch to a read-only text view, reload defaults, print, sync
 * the current port with an indicator, and run clipboard actions on the focused text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.v204.Base;
using Clipboard = System.Windows.Forms.Clipboard;

namespace EVTADOR.Revolution.revcounterpart.v204.Communications
{
	public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Collection supplied by the caller. It feeds the port list, the text view, printing and
		/// the defaults reload.
		/// </summary>
		private readonly CommPortCollection m_commPorts;
		/// <summary>
		/// Port whose settings the form shows. It stays null until a port item is selected, and
		/// every handler checks it before reading or writing.
		/// </summary>
		private CommPort m_currentCommPort;
		/// <summary>
		/// Exists only while the text view is active; SetView creates and disposes it.
		/// </summary>
		private RichTextBox m_rtfTextView;
		/// <summary>
		/// Subscribed in the constructor and unsubscribed in Dispose, so the settings object holds
		/// no handler into a disposed control.
		/// </summary>
		private readonly AppSettings m_Settings;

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
		private CheckBox printMessage;
		private ListBox inputListBox;
		private Label label5;
		private CheckBox headersCheckBox;
		private CheckBox responseCheckBox;
		private ListBox streamListBox;
		private Label label7;
		private ListBox sourceScaleNumberListBox;
		private Label label6;
		private IContainer components;


		/// <summary>
		/// InitializeComponent must run first because the title label is set right after.
		/// m_commPorts must be assigned before LoadPortsList, which enumerates it.
		/// </summary>
		public CommControl(CommPortCollection commPortCollection) : base()
		{
			this.InitializeComponent();
			this.m_Settings = AppSettings.Create();
			this.m_Settings.SettingsChanged += this.SettingsChanged;
			this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;

			this.m_commPorts = commPortCollection;
			this.LoadPortsList();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.m_Settings.SettingsChanged -= this.SettingsChanged;
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the port list docked left, a splitter, and panel3 filling the rest
		/// with the General tab. Each editing control's change event is wired to a handler below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new Panel();
			this.lblTitle = new TileLabel();
			this.ErrorProvider1 = new ErrorProvider(this.components);
			this.Panel2 = new Panel();
			this.panel3 = new Panel();
			this.tabSections = new TabControl();
			this.TabPage1 = new TabPage();
			this.streamListBox = new ListBox();
			this.label7 = new Label();
			this.sourceScaleNumberListBox = new ListBox();
			this.label6 = new Label();
			this.responseCheckBox = new CheckBox();
			this.headersCheckBox = new CheckBox();
			this.inputListBox = new ListBox();
			this.label5 = new Label();
			this.printMessage = new CheckBox();
			this.eolDelay = new TextBox();
			this.label9 = new Label();
			this.commandEcho = new CheckBox();
			this.terminationList = new ListBox();
			this.label4 = new Label();
			this.stopBitsList = new ListBox();
			this.label3 = new Label();
			this.dataBitsList = new ListBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.baudRateList = new ListBox();
			this.splVSplitter = new Splitter();
			this.lvwPorts = new ListView();
			this.imageList1 = new ImageList(this.components);
			this.Panel1.SuspendLayout();
			((ISupportInitialize) this.ErrorProvider1).BeginInit();
			this.Panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = DockStyle.Top;
			this.Panel1.Location = new Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new Size(840, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = SystemColors.ControlDark;
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
			this.lblTitle.ForeColor = SystemColors.ControlLightLight;
			this.lblTitle.Image = ((Image) (resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(840, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Communications";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.panel3);
			this.Panel2.Controls.Add(this.splVSplitter);
			this.Panel2.Controls.Add(this.lvwPorts);
			this.Panel2.Dock = DockStyle.Fill;
			this.Panel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			this.Panel2.Location = new Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new Padding(4);
			this.Panel2.Size = new Size(840, 540);
			this.Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = DockStyle.Fill;
			this.panel3.Location = new Point(134, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(698, 528);
			this.panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new Size(49, 18);
			this.tabSections.Location = new Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new Size(437, 395);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = Color.Transparent;
			this.TabPage1.Controls.Add(this.streamListBox);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.sourceScaleNumberListBox);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.responseCheckBox);
			this.TabPage1.Controls.Add(this.headersCheckBox);
			this.TabPage1.Controls.Add(this.inputListBox);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.printMessage);
			this.TabPage1.Controls.Add(this.eolDelay);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.commandEcho);
			this.TabPage1.Controls.Add(this.terminationList);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.stopBitsList);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.dataBitsList);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.baudRateList);
			this.TabPage1.Location = new Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new Size(429, 369);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// streamListBox
			// 
			this.streamListBox.FormattingEnabled = true;
			this.streamListBox.Location = new Point(232, 193);
			this.streamListBox.Name = "streamListBox";
			this.streamListBox.Size = new Size(176, 43);
			this.streamListBox.TabIndex = 19;
			this.streamListBox.SelectedIndexChanged += new EventHandler(this.streamListBox_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new Point(232, 178);
			this.label7.Name = "label7";
			this.label7.Size = new Size(55, 13);
			this.label7.TabIndex = 18;
			this.label7.Text = "Streaming";
			// 
			// sourceScaleNumberListBox
			// 
			this.sourceScaleNumberListBox.FormattingEnabled = true;
			this.sourceScaleNumberListBox.Location = new Point(232, 261);
			this.sourceScaleNumberListBox.Name = "sourceScaleNumberListBox";
			this.sourceScaleNumberListBox.Size = new Size(176, 43);
			this.sourceScaleNumberListBox.TabIndex = 17;
			this.sourceScaleNumberListBox.SelectedIndexChanged += new EventHandler(this.sourceScaleNumberListBox_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(232, 246);
			this.label6.Name = "label6";
			this.label6.Size = new Size(145, 13);
			this.label6.TabIndex = 16;
			this.label6.Text = "Stream Source Scale Number";
			// 
			// responseCheckBox
			// 
			this.responseCheckBox.AutoSize = true;
			this.responseCheckBox.Location = new Point(16, 278);
			this.responseCheckBox.Name = "responseCheckBox";
			this.responseCheckBox.Size = new Size(123, 17);
			this.responseCheckBox.TabIndex = 9;
			this.responseCheckBox.Text = "Command Response";
			this.responseCheckBox.UseVisualStyleBackColor = true;
			this.responseCheckBox.CheckedChanged += new EventHandler(this.responseCheckBox_CheckedChanged);
			// 
			// headersCheckBox
			// 
			this.headersCheckBox.AutoSize = true;
			this.headersCheckBox.Location = new Point(16, 326);
			this.headersCheckBox.Name = "headersCheckBox";
			this.headersCheckBox.Size = new Size(133, 17);
			this.headersCheckBox.TabIndex = 15;
			this.headersCheckBox.Text = "Scanner uses Headers";
			this.headersCheckBox.UseVisualStyleBackColor = true;
			this.headersCheckBox.CheckedChanged += new EventHandler(this.headersCheckBox_CheckedChanged);
			// 
			// inputListBox
			// 
			this.inputListBox.Location = new Point(16, 32);
			this.inputListBox.Name = "inputListBox";
			this.inputListBox.Size = new Size(176, 56);
			this.inputListBox.TabIndex = 14;
			this.inputListBox.SelectedIndexChanged += new EventHandler(this.inputListBox_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = Color.Transparent;
			this.label5.Location = new Point(16, 15);
			this.label5.Name = "label5";
			this.label5.Size = new Size(176, 16);
			this.label5.TabIndex = 13;
			this.label5.Text = "Input";
			// 
			// printMessage
			// 
			this.printMessage.BackColor = Color.Transparent;
			this.printMessage.Location = new Point(16, 301);
			this.printMessage.Name = "printMessage";
			this.printMessage.Size = new Size(176, 19);
			this.printMessage.TabIndex = 10;
			this.printMessage.Text = "Print Message";
			this.printMessage.UseVisualStyleBackColor = false;
			this.printMessage.CheckedChanged += new EventHandler(this.printMessage_CheckedChanged);
			// 
			// eolDelay
			// 
			this.eolDelay.Location = new Point(232, 148);
			this.eolDelay.Name = "eolDelay";
			this.eolDelay.Size = new Size(176, 21);
			this.eolDelay.TabIndex = 12;
			this.eolDelay.TextChanged += new EventHandler(this.eolDelay_TextChanged);
			this.eolDelay.Leave += new EventHandler(this.eolDelay_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = Color.Transparent;
			this.label9.Location = new Point(232, 131);
			this.label9.Name = "label9";
			this.label9.Size = new Size(176, 16);
			this.label9.TabIndex = 11;
			this.label9.Text = "End of Line Delay (EOL)";
			// 
			// commandEcho
			// 
			this.commandEcho.BackColor = Color.Transparent;
			this.commandEcho.Location = new Point(16, 254);
			this.commandEcho.Name = "commandEcho";
			this.commandEcho.Size = new Size(176, 16);
			this.commandEcho.TabIndex = 8;
			this.commandEcho.Text = "Command Echo";
			this.commandEcho.UseVisualStyleBackColor = false;
			this.commandEcho.CheckedChanged += new EventHandler(this.commandEcho_CheckedChanged);
			// 
			// terminationList
			// 
			this.terminationList.Location = new Point(232, 89);
			this.terminationList.Name = "terminationList";
			this.terminationList.Size = new Size(176, 30);
			this.terminationList.TabIndex = 7;
			this.terminationList.SelectedIndexChanged += new EventHandler(this.terminationList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = Color.Transparent;
			this.label4.Location = new Point(232, 72);
			this.label4.Name = "label4";
			this.label4.Size = new Size(176, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Line Termination";
			// 
			// stopBitsList
			// 
			this.stopBitsList.Location = new Point(232, 32);
			this.stopBitsList.Name = "stopBitsList";
			this.stopBitsList.Size = new Size(176, 30);
			this.stopBitsList.TabIndex = 5;
			this.stopBitsList.SelectedIndexChanged += new EventHandler(this.stopBitsList_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = Color.Transparent;
			this.label3.Location = new Point(232, 15);
			this.label3.Name = "label3";
			this.label3.Size = new Size(176, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Stop Bits";
			// 
			// dataBitsList
			// 
			this.dataBitsList.Location = new Point(16, 193);
			this.dataBitsList.Name = "dataBitsList";
			this.dataBitsList.Size = new Size(176, 43);
			this.dataBitsList.TabIndex = 3;
			this.dataBitsList.SelectedIndexChanged += new EventHandler(this.dataBitsList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = Color.Transparent;
			this.label2.Location = new Point(16, 176);
			this.label2.Name = "label2";
			this.label2.Size = new Size(176, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data Bits / Parity";
			// 
			// label1
			// 
			this.label1.BackColor = Color.Transparent;
			this.label1.Location = new Point(16, 96);
			this.label1.Name = "label1";
			this.label1.Size = new Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// baudRateList
			// 
			this.baudRateList.Location = new Point(16, 113);
			this.baudRateList.Name = "baudRateList";
			this.baudRateList.Size = new Size(176, 56);
			this.baudRateList.TabIndex = 1;
			this.baudRateList.SelectedIndexChanged += new EventHandler(this.baudRateList_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new Point(128, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new Size(6, 528);
			this.splVSplitter.TabIndex = 2;
			this.splVSplitter.TabStop = false;
			// 
			// lvwPorts
			// 
			this.lvwPorts.Dock = DockStyle.Left;
			this.lvwPorts.HeaderStyle = ColumnHeaderStyle.None;
			this.lvwPorts.HideSelection = false;
			this.lvwPorts.Location = new Point(4, 4);
			this.lvwPorts.Name = "lvwPorts";
			this.lvwPorts.Size = new Size(124, 528);
			this.lvwPorts.SmallImageList = this.imageList1;
			this.lvwPorts.Sorting = SortOrder.Ascending;
			this.lvwPorts.TabIndex = 1;
			this.lvwPorts.UseCompatibleStateImageBehavior = false;
			this.lvwPorts.View = View.List;
			this.lvwPorts.SelectedIndexChanged += new EventHandler(this.lvwPorts_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new Size(840, 576);
			this.Panel1.ResumeLayout(false);
			((ISupportInitialize) this.ErrorProvider1).EndInit();
			this.Panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.ResumeLayout(false);
		}


		/// <summary>
		/// Rebuilds the port list. Each item's Tag holds the port's CommandSuffix, which
		/// lvwPorts_SelectedIndexChanged uses to look the port up again. The finally block resumes
		/// drawing even if enumeration throws.
		/// </summary>
		private void LoadPortsList()
		{
			this.lvwPorts.BeginUpdate();
			try
			{
				this.lvwPorts.Items.Clear();
				foreach (CommPort commPort in this.m_commPorts)
				{
					// A suffix of "#2" gives the text "Serial Port #2" with image 0. The list
					// sorts items ascending by this text.
					var item = new ListViewItem(string.Format("Serial Port {0}", commPort.CommandSuffix), 0) {Tag = commPort.CommandSuffix};
					this.lvwPorts.Items.Add(item);
					// Marks port "#1" as the selected item.
					if (commPort.CommandSuffix == "#1")
					{
						item.Selected = true;
					}
				}
			}
			finally
			{
				this.lvwPorts.EndUpdate();
			}
		}

		/// <summary>
		/// Replaces the items of a ListBox or ComboBox with the command's human-readable choices.
		/// Clearing first keeps repeated loads from duplicating entries. Any other ListControl type
		/// throws.
		/// </summary>
		private static void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			var listBox = listControl as ListBox;
			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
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

		/// <summary>
		/// True only while LoadData sets controls, so the change handlers don't echo those values
		/// back into the port.
		/// </summary>
		private bool m_isLoading;


		/// <summary>
		/// For each list, it loads the choices and then selects the one whose text exactly matches
		/// the port's current value. Checkboxes are checked when MachineValue equals "ON", ignoring
		/// case. With no current port, it only toggles the flag.
		/// </summary>
		private void LoadData()
		{
			this.m_isLoading = true;
			if (this.m_currentCommPort != null)
			{
				// set the lists to the current value

				CommControl.LoadListControl(this.baudRateList, (SerialCommandList) this.m_currentCommPort["EDP.BAUD"]);
				// FindStringExact returns -1 when no item matches, and -1 as SelectedIndex leaves
				// the list with no selection.
				this.baudRateList.SelectedIndex = this.baudRateList.FindStringExact(this.m_currentCommPort["EDP.BAUD"].ToString());

				CommControl.LoadListControl(this.dataBitsList, (SerialCommandList) this.m_currentCommPort["EDP.BITS"]);
				this.dataBitsList.SelectedIndex = this.dataBitsList.FindStringExact(this.m_currentCommPort["EDP.BITS"].ToString());

				CommControl.LoadListControl(this.stopBitsList, (SerialCommandList) this.m_currentCommPort["EDP.STOPBITS"]);
				this.stopBitsList.SelectedIndex = this.stopBitsList.FindStringExact(this.m_currentCommPort["EDP.STOPBITS"].ToString());

				CommControl.LoadListControl(this.terminationList, (SerialCommandList) this.m_currentCommPort["EDP.TERMIN"]);
				this.terminationList.SelectedIndex = this.terminationList.FindStringExact(this.m_currentCommPort["EDP.TERMIN"].ToString());

				// The comparison ignores case, so the "On" written by the checkbox handlers reads
				// back as checked.
				this.commandEcho.Checked = string.Compare(((SerialCommandList) this.m_currentCommPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				this.printMessage.Checked = string.Compare(((SerialCommandList) this.m_currentCommPort["EDP.PRNMSG"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

				// Set while m_isLoading is true, so eolDelay_TextChanged does not reparse this
				// value.
				this.eolDelay.Text = this.m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

				CommControl.LoadListControl(this.inputListBox, (SerialCommandList) this.m_currentCommPort["EDP.INPUT"]);
				// Ports other than "#1" lose these two choices before the selection is made. If
				// such a port holds one of them, FindStringExact finds no match and nothing is
				// selected.
				if (this.m_currentCommPort.CommandSuffix != "#1")
				{
					// remove the Comm1 only choices from the remaining ports
					this.inputListBox.Items.Remove("LFT Serial Scale");
					this.inputListBox.Items.Remove("Industrial Serial Scale");
				}
				this.inputListBox.SelectedIndex = this.inputListBox.FindStringExact(this.m_currentCommPort["EDP.INPUT"].ToString());

				this.headersCheckBox.Checked = string.Compare(((SerialCommandList) this.m_currentCommPort["EDP.HEADERS"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;
				this.responseCheckBox.Checked = string.Compare(((SerialCommandList) this.m_currentCommPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

				CommControl.LoadListControl(this.streamListBox, (SerialCommandList) this.m_currentCommPort["EDP.STREAM"]);
				this.streamListBox.SelectedIndex = this.streamListBox.FindStringExact(this.m_currentCommPort["EDP.STREAM"].ToString());
				CommControl.LoadListControl(this.sourceScaleNumberListBox, (SerialCommandList) this.m_currentCommPort["EDP.SOURCE"]);
				this.sourceScaleNumberListBox.SelectedIndex = this.sourceScaleNumberListBox.FindStringExact(this.m_currentCommPort["EDP.SOURCE"].ToString());
			}
			this.m_isLoading = false;
		}

		/// <summary>
		/// Always returns false. It is passed as the error callback to the current port's
		/// SendToIndicator.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Repeats the constructor's title setup whenever the settings change.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Events arriving with no selected item are ignored, as is an item whose Tag is not a
		/// string. Only a real selection reloads the form.
		/// </summary>
		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lvwPorts.SelectedItems.Count > 0)
			{
				if (this.lvwPorts.SelectedItems[0].Tag is string commSuffix)
				{
					this.m_currentCommPort = this.m_commPorts.GetCommPort(commSuffix);
					this.LoadData();
				}
			}
		}

		/// <summary>
		/// Stores the chosen item's text as the port's baud value. The other list handlers below
		/// follow the same pattern for their own entries.
		/// </summary>
		private void baudRateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.BAUD"].Value = this.baudRateList.Text;
			}
		}

		private void dataBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.BITS"].Value = this.dataBitsList.Text;
			}
		}

		private void stopBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.STOPBITS"].Value = this.stopBitsList.Text;
			}
		}

		private void terminationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.TERMIN"].Value = this.terminationList.Text;
			}
		}

		/// <summary>
		/// Parses the box on every change with the current culture. On success it stores the int
		/// and clears the error. Any exception, such as empty text, letters or overflow, shows
		/// "Invalid Entry" and keeps the last stored value; typing "12" then "12a" leaves 12
		/// stored.
		/// </summary>
		public void eolDelay_TextChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				try
				{
					this.m_currentCommPort["EDP.EOLDLY"].Value = int.Parse(this.eolDelay.Text, CultureInfo.CurrentCulture);
					this.ErrorProvider1.SetError(this.eolDelay, "");
				}
				catch
				{
					this.ErrorProvider1.SetIconAlignment(this.eolDelay, ErrorIconAlignment.MiddleLeft);
					this.ErrorProvider1.SetError(this.eolDelay, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Resets the text to the stored value when focus leaves, so invalid input reverts. This
		/// assignment is not guarded by m_isLoading, so if the text changes, TextChanged parses it
		/// again.
		/// </summary>
		private void eolDelay_Leave(object sender, EventArgs e)
		{
			if (this.m_currentCommPort != null)
			{
				this.eolDelay.Text = this.m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
			}
		}

		private void commandEcho_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				// Writes "On" or "Off"; LoadData reads these back through its case-insensitive
				// "ON" check.
				this.m_currentCommPort["EDP.ECHO"].Value = (this.commandEcho.Checked ? "On" : "Off");
			}
		}

		private void printMessage_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.PRNMSG"].Value = (this.printMessage.Checked ? "On" : "Off");
			}
		}

		private void inputListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.INPUT"].Value = this.inputListBox.Text;
			}
		}

		private void headersCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.HEADERS"].Value = (this.headersCheckBox.Checked ? "On" : "Off");
			}
		}

		private void responseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.RESPONSE"].Value = (this.responseCheckBox.Checked ? "On" : "Off");
			}
		}

		private void streamListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.STREAM"].Value = this.streamListBox.Text;
			}
		}

		private void sourceScaleNumberListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading == false && this.m_currentCommPort != null)
			{
				this.m_currentCommPort["EDP.SOURCE"].Value = this.sourceScaleNumberListBox.Text;
			}
		}

		/// <summary>
		/// Form view disposes any text view and reshows the editing controls. Any other view hides
		/// them and builds a RichTextBox from the collection's text, but only if no text view
		/// exists yet. Layout is suspended so the swap happens in one pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if (newView == ChildViewType.FormView)
			{
				if (this.m_rtfTextView != null)
				{
					this.m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(this.m_rtfTextView);
					this.m_rtfTextView.Dispose();
					this.m_rtfTextView = null;
				}
				this.tabSections.Visible = true;
				this.splVSplitter.Visible = true;
				this.lvwPorts.Visible = true;
				this.panel3.Visible = true;
			}
			else
			{
				if (this.m_rtfTextView == null)
				{
					this.tabSections.Visible = false;
					this.splVSplitter.Visible = false;
					this.lvwPorts.Visible = false;
					this.panel3.Visible = false;

					this.m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.None};
					this.Panel2.Controls.Add(this.m_rtfTextView);

					var dataString = new System.Text.StringBuilder();
					dataString.Append(this.m_commPorts.GetTextViewData());

					this.m_rtfTextView.Text = dataString.ToString();
					this.m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					this.m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Resets the whole collection, then refreshes the form for the current port.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			this.m_commPorts.ReloadDefaults();
			this.LoadData();
		}

		/// <summary>
		/// Printing covers the whole collection, not just the selected port.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint) this.m_commPorts).GetPrintData(pc);
		}

		/// <summary>
		/// Returns false with no current port. Otherwise it sends only the selected port and
		/// returns that call's result.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return (
				this.m_currentCommPort != null &&
				this.m_currentCommPort.SendToIndicator(indicatorComm, this.DownloadScreenErrHandler));
		}

		/// <summary>
		/// Reloads the form after reading, whatever the result, so the controls show the values
		/// just received.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (this.m_currentCommPort != null)
			{
				bool result = this.m_currentCommPort.GetFromIndicator(indicatorComm, true);
				this.LoadData();
				return result;
			}
			return false;
		}

		/// <summary>
		/// Each clipboard action acts only when the focused child is a TextBoxBase. Cut and Copy
		/// also need a non-empty selection.
		/// </summary>
		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase textBox)
			{
				if (textBox.SelectionLength > 0)
				{
					textBox.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase textBox)
			{
				if (textBox.SelectionLength > 0)
				{
					textBox.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				// Pastes only when the clipboard holds text.
				if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
				{
					((TextBoxBase) this.ActiveControl).Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase textBox)
			{
				if (textBox.CanUndo)
				{
					textBox.Undo();
				}
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				bool value = false;
				if (this.ActiveControl is TextBoxBase textBox)
				{
					value = textBox.SelectionLength > 0;
				}
				return value;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				bool value = false;
				if (this.ActiveControl is TextBoxBase textBox)
				{
					value = textBox.SelectionLength > 0;
				}
				return value;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Depends only on the clipboard holding text, not on which control has focus.
				return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
			}
		}
		bool IClipboard.CanUndo
		{
			get
			{
				bool value = false;
				if (this.ActiveControl is TextBoxBase textBox)
				{
					value = textBox.CanUndo;
				}
				return value;
			}
		}
	}
}
