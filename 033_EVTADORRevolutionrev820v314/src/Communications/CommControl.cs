// From 021_EVTADORRevolutionrevcounterpart/src/Communications/CommControl.cs, namespace renamed; it takes the junction boxes as the 820 hands them in, and edits the ports.
namespace EVTADOR.Revolution.rev820.v314.Communications
{
	#region Using Directives

	using System;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Globalization;
	using System.ComponentModel;
	using System.Windows.Forms;

	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;
	using EVTADOR.Revolution.rev820.v314.Base;

	#endregion

	/// <summary>
	/// Edits the serial settings of a CommPortCollection. A list of ports sits on the left, and
	/// tabbed editors on the right read from and write to the selected port's commands, which are
	/// looked up by names such as "EDP.BAUD". Loading fills the editors with m_isLoading set, so
	/// the change handlers write back only what the user changes afterwards. The control also swaps
	/// to a read-only text view, prints, reloads defaults, copies the selected port to and from an
	/// indicator, and passes clipboard commands to a focused text box.
	/// </summary>
	public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Private Fields

		/// <summary>
		/// Ports are looked up in this collection by command suffix, such as "#1".
		/// </summary>
		private CommPortCollection m_commPorts;
		/// <summary>
		/// The port whose commands the editors show and change. It is null until a list item is
		/// selected, and every handler and sync method checks for null before using it.
		/// </summary>
		private CommPort m_currentCommPort;
		/// <summary>
		/// Exists only while the text view is shown and is null in the form view. SetView alone
		/// creates it and disposes it.
		/// </summary>
		private RichTextBox m_rtfTextView;
		private AppSettings m_Settings;
		/// <summary>
		/// True only while LoadData runs. Every change handler except eolDelay_Leave checks it and
		/// returns without writing.
		/// </summary>
		private bool m_isLoading;

		#endregion

		#region Controls

		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Splitter splVSplitter;
		private System.Windows.Forms.Panel panel3;
		internal System.Windows.Forms.ListView lvwPorts;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox baudRateList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox dataBitsList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox stopBitsList;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox terminationList;
		private System.Windows.Forms.CheckBox commandEcho;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox eolDelay;
		private System.Windows.Forms.CheckBox printMessage;
		private System.Windows.Forms.ListBox inputListBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox headersCheckBox;
		private System.Windows.Forms.CheckBox responseCheckBox;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListBox sourceScaleNumberListBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox streamListBox;
		private System.Windows.Forms.Label label7;
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// The order of steps matters. The controls must exist before the title is styled, and
		/// m_commPorts must be set before LoadPortsList, which enumerates it and selects "#1" for
		/// the lookup in the selection handler.
		/// </summary>
		public CommControl(CommPortCollection commPortCollection, JunctionBoxCollection junctionBoxes)
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_commPorts = commPortCollection;

			LoadPortsList();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The settings object outlives this control, so the handler is detached here.
				// Otherwise the settings would keep calling into a disposed control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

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
			this.responseCheckBox = new System.Windows.Forms.CheckBox();
			this.headersCheckBox = new System.Windows.Forms.CheckBox();
			this.inputListBox = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.printMessage = new System.Windows.Forms.CheckBox();
			this.eolDelay = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.commandEcho = new System.Windows.Forms.CheckBox();
			this.terminationList = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.stopBitsList = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dataBitsList = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.baudRateList = new System.Windows.Forms.ListBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.sourceScaleNumberListBox = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwPorts = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.streamListBox = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(840, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(840, 32);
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
			this.Panel2.Size = new System.Drawing.Size(840, 540);
			this.Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(134, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(698, 528);
			this.panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.tabPage2);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(552, 464);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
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
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(544, 438);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// responseCheckBox
			// 
			this.responseCheckBox.AutoSize = true;
			this.responseCheckBox.Location = new System.Drawing.Point(16, 344);
			this.responseCheckBox.Name = "responseCheckBox";
			this.responseCheckBox.Size = new System.Drawing.Size(123, 17);
			this.responseCheckBox.TabIndex = 9;
			this.responseCheckBox.Text = "Command Response";
			this.responseCheckBox.UseVisualStyleBackColor = true;
			this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
			// 
			// headersCheckBox
			// 
			this.headersCheckBox.AutoSize = true;
			this.headersCheckBox.Location = new System.Drawing.Point(232, 153);
			this.headersCheckBox.Name = "headersCheckBox";
			this.headersCheckBox.Size = new System.Drawing.Size(133, 17);
			this.headersCheckBox.TabIndex = 15;
			this.headersCheckBox.Text = "Scanner uses Headers";
			this.headersCheckBox.UseVisualStyleBackColor = true;
			this.headersCheckBox.CheckedChanged += new System.EventHandler(this.headersCheckBox_CheckedChanged);
			// 
			// inputListBox
			// 
			this.inputListBox.Location = new System.Drawing.Point(232, 91);
			this.inputListBox.Name = "inputListBox";
			this.inputListBox.Size = new System.Drawing.Size(176, 56);
			this.inputListBox.TabIndex = 14;
			this.inputListBox.SelectedIndexChanged += new System.EventHandler(this.inputListBox_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(232, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 13;
			this.label5.Text = "Input";
			// 
			// printMessage
			// 
			this.printMessage.BackColor = System.Drawing.Color.Transparent;
			this.printMessage.Location = new System.Drawing.Point(16, 376);
			this.printMessage.Name = "printMessage";
			this.printMessage.Size = new System.Drawing.Size(176, 19);
			this.printMessage.TabIndex = 10;
			this.printMessage.Text = "Print Message";
			this.printMessage.UseVisualStyleBackColor = false;
			this.printMessage.CheckedChanged += new System.EventHandler(this.printMessage_CheckedChanged);
			// 
			// eolDelay
			// 
			this.eolDelay.Location = new System.Drawing.Point(232, 32);
			this.eolDelay.Name = "eolDelay";
			this.eolDelay.Size = new System.Drawing.Size(176, 21);
			this.eolDelay.TabIndex = 12;
			this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
			this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(232, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 11;
			this.label9.Text = "End of Line Delay (EOL)";
			// 
			// commandEcho
			// 
			this.commandEcho.BackColor = System.Drawing.Color.Transparent;
			this.commandEcho.Location = new System.Drawing.Point(16, 312);
			this.commandEcho.Name = "commandEcho";
			this.commandEcho.Size = new System.Drawing.Size(176, 16);
			this.commandEcho.TabIndex = 8;
			this.commandEcho.Text = "Command Echo";
			this.commandEcho.UseVisualStyleBackColor = false;
			this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
			// 
			// terminationList
			// 
			this.terminationList.Location = new System.Drawing.Point(16, 256);
			this.terminationList.Name = "terminationList";
			this.terminationList.Size = new System.Drawing.Size(176, 43);
			this.terminationList.TabIndex = 7;
			this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(16, 240);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Line Termination";
			// 
			// stopBitsList
			// 
			this.stopBitsList.Location = new System.Drawing.Point(16, 184);
			this.stopBitsList.Name = "stopBitsList";
			this.stopBitsList.Size = new System.Drawing.Size(176, 43);
			this.stopBitsList.TabIndex = 5;
			this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(16, 168);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Stop Bits";
			// 
			// dataBitsList
			// 
			this.dataBitsList.Location = new System.Drawing.Point(16, 112);
			this.dataBitsList.Name = "dataBitsList";
			this.dataBitsList.Size = new System.Drawing.Size(176, 43);
			this.dataBitsList.TabIndex = 3;
			this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data Bits / Parity";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// baudRateList
			// 
			this.baudRateList.Location = new System.Drawing.Point(16, 32);
			this.baudRateList.Name = "baudRateList";
			this.baudRateList.Size = new System.Drawing.Size(176, 56);
			this.baudRateList.TabIndex = 1;
			this.baudRateList.SelectedIndexChanged += new System.EventHandler(this.baudRateList_SelectedIndexChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.streamListBox);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.sourceScaleNumberListBox);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(544, 438);
			this.tabPage2.TabIndex = 3;
			this.tabPage2.Text = "Streaming";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// sourceScaleNumberListBox
			// 
			this.sourceScaleNumberListBox.FormattingEnabled = true;
			this.sourceScaleNumberListBox.Location = new System.Drawing.Point(16, 138);
			this.sourceScaleNumberListBox.Name = "sourceScaleNumberListBox";
			this.sourceScaleNumberListBox.Size = new System.Drawing.Size(120, 69);
			this.sourceScaleNumberListBox.TabIndex = 2;
			this.sourceScaleNumberListBox.SelectedIndexChanged += new System.EventHandler(this.sourceScaleNumberListBox_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 121);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 13);
			this.label6.TabIndex = 1;
			this.label6.Text = "Source Scale Number";
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(128, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 528);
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
			this.lvwPorts.Size = new System.Drawing.Size(124, 528);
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
			// streamListBox
			// 
			this.streamListBox.FormattingEnabled = true;
			this.streamListBox.Location = new System.Drawing.Point(16, 38);
			this.streamListBox.Name = "streamListBox";
			this.streamListBox.Size = new System.Drawing.Size(120, 69);
			this.streamListBox.TabIndex = 4;
			this.streamListBox.SelectedIndexChanged += new System.EventHandler(this.streamListBox_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 22);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Stream";
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new System.Drawing.Size(840, 576);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Port Info Loading

		/// <summary>
		/// Rebuilds the port list with one item per port, using image 0 and the text "Serial Port "
		/// plus the suffix. For example, "#2" gives "Serial Port #2".
		/// </summary>
		private void LoadPortsList()
		{
			lvwPorts.BeginUpdate();
			try
			{
				// Clearing first means a repeat call replaces the items instead of adding a second
				// copy of each port.
				lvwPorts.Items.Clear();
				foreach (CommPort cp in m_commPorts)
				{
					// Sorting is Ascending, so items are ordered by this text as strings. "Serial
					// Port #10" would therefore sort before "Serial Port #2".
					ListViewItem lvi = new ListViewItem(string.Format("Serial Port {0}", cp.CommandSuffix), 0);
					// The tag holds the command suffix, which the selection handler uses to look
					// the port up again.
					lvi.Tag = cp.CommandSuffix;
					lvwPorts.Items.Add(lvi);

					// Selecting the item raises lvwPorts_SelectedIndexChanged, which makes "#1"
					// the current port and loads its data. With no "#1" in the collection, nothing
					// is selected and the editors stay empty until the user picks a port.
					if (cp.CommandSuffix == "#1")
					{
						lvi.Selected = true;
					}
				}
			}
			finally
			{
				// EndUpdate sits in finally, so the list redraws even if enumerating the
				// collection throws.
				lvwPorts.EndUpdate();
			}
		}

		/// <summary>
		/// Fills a ListBox or ComboBox with the command's readable parameter values. Any other
		/// control type throws.
		/// </summary>
		private void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			// The command's HumanReadableArray replaces the previous items. Loading another port
			// therefore shows only that port's choices and does not stack them.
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
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		/// <summary>
		/// Copies every value of the current port into the editors. With no current port it only
		/// sets and clears the flag, and the controls keep what they showed before.
		/// </summary>
		private void LoadData()
		{
			// While this flag is set, every change handler returns early. The selections made
			// below then fill the controls without writing their text back into the port's
			// commands.
			m_isLoading = true;
			if (m_currentCommPort != null)
			{
				// Each list is filled first and then selected by an exact text match against the
				// command's ToString text. A stored "9600" selects an entry only if the list holds
				// exactly "9600".
				LoadListControl(baudRateList, (SerialCommandList)m_currentCommPort["EDP.BAUD"]);
				// FindStringExact returns -1 when the stored value is not among the readable
				// entries, and setting SelectedIndex to -1 clears the selection.
				baudRateList.SelectedIndex = baudRateList.FindStringExact(m_currentCommPort["EDP.BAUD"].ToString());

				LoadListControl(dataBitsList, (SerialCommandList)m_currentCommPort["EDP.BITS"]);
				dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_currentCommPort["EDP.BITS"].ToString());

				LoadListControl(stopBitsList, (SerialCommandList)m_currentCommPort["EDP.STOPBITS"]);
				stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_currentCommPort["EDP.STOPBITS"].ToString());

				LoadListControl(terminationList, (SerialCommandList)m_currentCommPort["EDP.TERMIN"]);
				terminationList.SelectedIndex = terminationList.FindStringExact(m_currentCommPort["EDP.TERMIN"].ToString());

				// The check boxes follow the machine value, compared without case, so "on", "On"
				// and "ON" all tick the box.
				commandEcho.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

				printMessage.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.PRNMSG"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

				// The delay is formatted with the current culture, the same culture
				// eolDelay_TextChanged parses with, so the shown number parses back to the same
				// value.
				eolDelay.Text = m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

				LoadListControl(inputListBox, (SerialCommandList)m_currentCommPort["EDP.INPUT"]);
				// Ports other than "#1" drop these two entries, so a scale can only be chosen as
				// the input on port "#1". The removal must come after loading the list and before
				// the selection below, or a stored value naming one of them could still be
				// selected on another port.
				if (m_currentCommPort.CommandSuffix != "#1")
				{
					inputListBox.Items.Remove("LFT Serial Scale");
					inputListBox.Items.Remove("Industrial Serial Scale");
				}
				inputListBox.SelectedIndex = inputListBox.FindStringExact(m_currentCommPort["EDP.INPUT"].ToString());

				headersCheckBox.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.HEADERS"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

				responseCheckBox.Checked = string.Compare(((SerialCommandList)m_currentCommPort["EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0;

				LoadListControl(streamListBox, (SerialCommandList)m_currentCommPort["EDP.STREAM"]);
				streamListBox.SelectedIndex = streamListBox.FindStringExact(m_currentCommPort["EDP.STREAM"].ToString());

				LoadListControl(sourceScaleNumberListBox, (SerialCommandList)m_currentCommPort["EDP.SOURCE"]);
				sourceScaleNumberListBox.SelectedIndex = sourceScaleNumberListBox.FindStringExact(m_currentCommPort["EDP.SOURCE"].ToString());
			}
			m_isLoading = false;
		}

		#endregion

		#region Main Menu Methods

		/// <summary>
		/// Passed as the DownloadErrorHandlerCallback when the current port is sent in
		/// SendToIndicator.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			// The download callback always reports false.
			return false; // needs to be false to get an error
		}



		#endregion

		#region Event Handlers

		/// <summary>
		/// Raised by the settings object. It repeats the two title styling steps from the
		/// constructor, so a change of tile background or index shows at once.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Switching ports replaces m_currentCommPort and reloads all editors. When the selection
		/// is emptied, Count is zero and the previous port stays current.
		/// </summary>
		private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwPorts.SelectedItems.Count > 0)
			{
				// An item whose tag is not a string is ignored, and the current port stays as it
				// was.
				string portNum = lvwPorts.SelectedItems[0].Tag as string;
				if (portNum != null)
				{
					m_currentCommPort = m_commPorts.GetCommPort(portNum);
					LoadData();
				}
			}
		}

		/// <summary>
		/// Each list handler stores the selected entry's text as the command value. The value
		/// written is therefore one of the command's own readable entries loaded by
		/// LoadListControl.
		/// </summary>
		private void baudRateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			m_currentCommPort["EDP.BAUD"].Value = baudRateList.Text;
		}

		private void dataBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			m_currentCommPort["EDP.BITS"].Value = dataBitsList.Text;
		}

		private void stopBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			m_currentCommPort["EDP.STOPBITS"].Value = stopBitsList.Text;
		}

		private void terminationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			m_currentCommPort["EDP.TERMIN"].Value = terminationList.Text;
		}

		/// <summary>
		/// Runs on every keystroke, so typing "25" first stores 2 and then 25, with each successful
		/// parse replacing the stored delay.
		/// </summary>
		public void eolDelay_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			try
			{
				// A value that fails to parse leaves the stored delay unchanged and only shows the
				// error icon. An empty box fails the same way.
				m_currentCommPort["EDP.EOLDLY"].Value = int.Parse(eolDelay.Text, CultureInfo.CurrentCulture); // .Parse throws an exception if non numeral characters are entered
				// An empty error string removes the error icon from the box.
				ErrorProvider1.SetError(eolDelay, "");
			}
			catch
			{
				// Any integer text above is accepted, including a leading sign as in "-5". Only
				// text that is not an integer, or a number beyond the range of int, ends up here.
				ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(eolDelay, "Invalid Entry");
			}
		}

		/// <summary>
		/// This handler has no loading check. It only reads the stored value back into the box.
		/// </summary>
		private void eolDelay_Leave(object sender, EventArgs e)
		{
			// Setting Text below raises eolDelay_TextChanged, which parses the restored number,
			// stores it again and clears the error icon.
			if (m_currentCommPort == null)
				return;
			// Leaving the box puts back the last value that parsed, which also clears any rejected
			// text that is still showing.
			eolDelay.Text = m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
		}

		private void commandEcho_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			// LoadData reads this command back through MachineValue and compares it with "ON"
			// without regard to case. That comparison decides whether the box is ticked when the
			// port is shown again.
			SerialCommandList echoCommand = (SerialCommandList)m_currentCommPort["EDP.ECHO"];
			// The readable text for ON or OFF comes from the command's own parameter list, so the
			// stored value matches one of its entries.
			if (commandEcho.Checked)
				echoCommand.Value = echoCommand.ParameterList.GetHumanReadable("ON");
			else
				echoCommand.Value = echoCommand.ParameterList.GetHumanReadable("OFF");
		}

		private void printMessage_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			// This follows the same ON and OFF lookup as command echo, applied to the EDP.PRNMSG
			// command.
			SerialCommandList printMessageCommand = (SerialCommandList)m_currentCommPort["EDP.PRNMSG"];
			if (printMessage.Checked)
				printMessageCommand.Value = printMessageCommand.ParameterList.GetHumanReadable("ON");
			else
				printMessageCommand.Value = printMessageCommand.ParameterList.GetHumanReadable("OFF");
		}

		private void inputListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			// On ports other than "#1" the two scale entries were removed during loading, so they
			// can't be picked and written here.
			m_currentCommPort["EDP.INPUT"].Value = inputListBox.Text;
		}

		/// <summary>
		/// LoadData ticks this box when the command's MachineValue equals "ON" without regard to
		/// case. The same rule applies to the response box below.
		/// </summary>
		private void headersCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			// Unlike echo and print message, these two write the literal text "On" or "Off" rather
			// than a readable value looked up in the parameter list.
			m_currentCommPort["EDP.HEADERS"].Value = (headersCheckBox.Checked) ? "On" : "Off";
		}

		private void responseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			m_currentCommPort["EDP.RESPONSE"].Value = (responseCheckBox.Checked) ? "On" : "Off";
		}

		/// <summary>
		/// The stream and source scale number lists sit on the Streaming tab. They follow the same
		/// fill, select and write pattern as the lists on the General tab.
		/// </summary>
		private void streamListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			m_currentCommPort["EDP.STREAM"].Value = streamListBox.Text;
		}

		private void sourceScaleNumberListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentCommPort == null)
				return;
			m_currentCommPort["EDP.SOURCE"].Value = sourceScaleNumberListBox.Text;
		}

		#endregion

		#region IChildView Implementation

		/// <summary>
		/// The text view is built once when it is opened. Switching back to the form view disposes
		/// it, so the next text view reads the data again.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended across the swap and resumed with performLayout true, so the
			// docked controls are arranged once after all visibility changes.
			SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				// The text box is removed from Panel2 before it is disposed, so the list, splitter
				// and tab panel fill the space again once shown.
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
					// The form panels are hidden only when a text view is created. A second call
					// for the text view leaves the layout unchanged.
					tabSections.Visible = false;
					splVSplitter.Visible = false;
					lvwPorts.Visible = false;
					panel3.Visible = false;

					// Docked Fill in Panel2, it takes the space that the hidden list, splitter and
					// tab panel leave.
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					StringBuilder sb = new StringBuilder();
					// The text comes from the whole collection, so every port is listed, not only
					// the selected one.
					sb.Append(m_commPorts.GetTextViewData());

					m_rtfTextView.Text = sb.ToString();
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Implementation

		/// <summary>
		/// Defaults are reset for every port, but only the current port is shown again.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// LoadData sets the loading flag, so refilling the editors with the reset values does
			// not write them back a second time through the handlers.
			m_commPorts.ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Implementation

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Printing covers every port in the collection, not just the selected one.
			return ((IChildPrint)m_commPorts).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Implementation

		/// <summary>
		/// With no selected port this returns false without contacting the indicator. Otherwise it
		/// returns the port's own result.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentCommPort != null)
			{
				// Only the port selected in the list is sent, not the whole collection.
				DownloadErrorHandlerCallback deh = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
				return m_currentCommPort.SendToIndicator(indicatorComm, deh);
			}
			return false;
		}

		/// <summary>
		/// Without a selected port nothing is read, the editors are left as they are, and false is
		/// returned.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentCommPort != null)
			{
				// The fresh values are reloaded into the editors even when the read fails, so the
				// form shows whatever the port now holds.
				bool result = m_currentCommPort.GetFromIndicator(indicatorComm, true);
				LoadData();
				return result;
			}
			return false;
		}

		#endregion

		#region IClipboard Implementation

		/// <summary>
		/// Each clipboard command acts only when ActiveControl is a TextBoxBase, such as eolDelay
		/// or the text view. With a list box or check box focused, the command does nothing.
		/// </summary>
		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)ActiveControl;
				if (t.SelectionLength > 0)
					t.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)ActiveControl;
				if (t.SelectionLength > 0)
					t.Copy();
			}
		}

		/// <summary>
		/// Paste checks both conditions here, while CanPaste checks only the clipboard.
		/// </summary>
		void IClipboard.Paste()
		{
			// Only text on the clipboard is pasted.
			if ((ActiveControl is TextBoxBase) && Clipboard.ContainsText())
			{
				((TextBoxBase)ActiveControl).Paste();
			}
		}

		/// <summary>
		/// CanUndo guards the call, so Undo on a box with nothing to undo does nothing.
		/// </summary>
		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase)ActiveControl;
				if (t.CanUndo)
					t.Undo();
			}
		}

		/// <summary>
		/// CanCut and CanCopy apply the same test that Cut and Copy check, so a command they report
		/// as available will act.
		/// </summary>
		bool IClipboard.CanCut
		{
			get { return ((ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0)); }
		}

		bool IClipboard.CanCopy
		{
			get { return ((ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0)); }
		}

		bool IClipboard.CanPaste
		{
			// This checks only the clipboard and ignores which control has focus. Paste itself
			// also needs a text box to be active.
			get { return Clipboard.ContainsText(); }
		}

		/// <summary>
		/// This mirrors Undo and reports true only for a focused text box that has something to
		/// undo.
		/// </summary>
		bool IClipboard.CanUndo
		{
			get { return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).CanUndo); }
		}

		#endregion
	}
}
