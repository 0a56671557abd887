/*
 * A Windows Forms user control for viewing and editing the settings of serial ports in a shared
 * port collection, and for syncing the selected port with an indicator. The constructor fills the
 * port list. Choosing a port sets m_currentCommPort, and LoadData then copies that port's keyed
 * entries (baud, bits, stop bits, termination, echo, trigger, EOL delay, print message) into the
 * widgets while m_isLoading blocks the change handlers. After loading, each handler writes the
 * edited widget value back into the matching entry of the current port. SetView swaps the editing
 * widgets for a read-only text dump of the collection and back again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev480.v311.Communications
{
	/// <summary>
	/// Each interface is implemented explicitly, so its members are reached only through an
	/// interface reference, such as one held by the host window's menu commands.
	/// </summary>
	public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		System.ComponentModel.Container components = null;
		#region data members
		/// <summary>
		/// Supplied by the caller and shared with it, so edits made here change the caller's port
		/// objects directly.
		/// </summary>
		CommPortCollection m_commPorts;
		/// <summary>
		/// Stays null until a port is selected in lvwPorts; every handler and sync method returns
		/// early while it is null.
		/// </summary>
		CommPort m_currentCommPort;
		/// <summary>
		/// True only inside LoadData, so that change events raised while widgets are refilled do
		/// not write values back into the port.
		/// </summary>
		bool m_isLoading;
		AppSettings m_Settings;
		rev480.v311.General.GeneralData _generalData;
		#endregion

		#region Windows Form Designer generated code
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Splitter splVSplitter;
		private System.Windows.Forms.Panel panel3;
		internal System.Windows.Forms.ListView lvwPorts;
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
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
        private ListBox printTriggerList;
        private Label label5;
        private ListBox printMessageList;
        private Label label8;
		#endregion

		public CommControl(CommPortCollection commPortCollection, General.GeneralData generalData)
		{
			InitializeComponent();

			// The handler added here is removed in Dispose, so the settings object stops calling
			// into this control once it is disposed.
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged +=new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(Settings_Changed);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_commPorts = commPortCollection;
			_generalData = generalData;

			//edp port
			this.LoadPortsList(); 
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(Settings_Changed);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region IClipboard
		bool IClipboard.CanCopy
		{
			get
			{
				// Only text-box controls count, which here means eolDelay or the rich text view; a
				// focused list box gives false.
				return (this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return (this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// This is true whenever the clipboard holds text, whatever has focus; Paste checks
				// the active control itself.
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return (this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).CanUndo);
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBoxBase=(TextBoxBase)this.ActiveControl;
				if (textBoxBase.SelectionLength>0)
				{
					textBoxBase.Copy();
				}
			}
		}

		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBoxBase=(TextBoxBase)this.ActiveControl;
				if (textBoxBase.SelectionLength>0)
				{
					textBoxBase.Cut();
				}
			}
		}

		void IClipboard.Paste()
		{
			if ((this.ActiveControl is TextBoxBase )&& (Clipboard.ContainsText()))
			{
				((TextBoxBase)this.ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBoxBase=(TextBoxBase)this.ActiveControl;
				if (textBoxBase.CanUndo)
				{
					textBoxBase.Undo();
				}
			}
		}
		#endregion

		#region IReloadDefaults
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_commPorts).ReloadDefaults();
			// The collection restores its defaults first, then LoadData refreshes the widgets so
			// they show the restored values.
			LoadData();
		}
		#endregion

		#region IChildView
		/// <summary>
		/// In the graphics view, the text view is removed and disposed. In any other view, it is
		/// built once from GetTextViewData. Asking for the text view again while it already exists
		/// does not rebuild it, so its text is not refreshed.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();

			if (newView==ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView!=null)
				{
					m_rtfTextView.Visible=false;
					Panel2.Controls.Remove(this.m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView=null;
				}
				tabSections.Visible=true;
				splVSplitter.Visible=true;
				lvwPorts.Visible=true;
				panel3.Visible=true;
			}
			else
			{
				if (m_rtfTextView==null)
				{
					tabSections.Visible=false;
					splVSplitter.Visible=false;
					lvwPorts.Visible=false;
					panel3.Visible=false;
					m_rtfTextView=new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle=System.Windows.Forms.BorderStyle.None;
					Panel2.Controls.Add(this.m_rtfTextView);
					StringBuilder sb=new StringBuilder();
					sb.Append(m_commPorts.GetTextViewData());
					this.m_rtfTextView.Text =sb.ToString();
					m_rtfTextView.BackColor=SystemColors.Window;
					m_rtfTextView.Visible=true;
				}
			}
			// Passing true forces a layout pass now that controls have been shown, hidden, added
			// or removed.
			this.ResumeLayout(true);
		}
		#endregion

		#region IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_commPorts).GetPrintData(pc);
		}
		#endregion

		#region IChildSync
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentCommPort!=null)
			{
				// The true argument is passed through to the port. LoadData then shows the values
				// the port now holds.
				bool ret=m_currentCommPort.GetFromIndicator(indicatorComm,true);
				LoadData();
				return ret;
			}
			return false;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentCommPort!=null)
			{
				// The callback is DownloadScreenErrHandler, which gives false for every command.
				DownloadErrorHandlerCallback errCallBack=new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
				return m_currentCommPort.SendToIndicator(indicatorComm,errCallBack);
			}
			return false;
		}
		#endregion

		//COMM
		#region data handling methods
		//load the Port Listview
		private void LoadPortsList()
		{
			this.lvwPorts.BeginUpdate();
			try
			{
				this.lvwPorts.Items.Clear();
				foreach(CommPort port in m_commPorts)
				{
					// For a suffix of "#1", the item text is "Serial Port #1"; the Tag keeps the
					// bare suffix for the GetCommPort lookup on selection.
					ListViewItem lvi=new ListViewItem(string.Format("Serial Port {0}",port.CommandSuffix),0);
					lvi.Tag=port.CommandSuffix;
					lvwPorts.Items.Add(lvi);
					// Only the port with suffix "#1" starts out selected; if no port has that
					// suffix, nothing is selected and the fields stay empty.
					if (port.CommandSuffix=="#1")
					{
						lvi.Selected=true;
					}
				}
			}				
			finally
			{
				this.lvwPorts.EndUpdate();
			}
		}

		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
	
		private void lvwPorts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.lvwPorts.SelectedItems.Count > 0)
			{
				// Items without a string Tag are skipped, leaving the current port unchanged.
				string cmdSuffix=lvwPorts.SelectedItems[0].Tag as string;
				if (cmdSuffix!=null)
				{
					m_currentCommPort=m_commPorts.GetCommPort(cmdSuffix);
					this.LoadData();
				}
			}
		}
		#endregion

		#region load drop downs/set the drop down default text and load Rich Text
		private void LoadData()
		{
			// Setting the widgets' lists and selections below raises their change events, and this
			// flag makes those handlers return without writing.
			m_isLoading=true;
			
			if (m_currentCommPort!=null)
			{
				this.LoadListControl(this.baudRateList,(Base.SerialCommandList)m_currentCommPort["EDP.BAUD"]);
				// FindStringExact returns -1 when the port's text value is not among the loaded
				// items, which leaves the list with no selection.
				baudRateList.SelectedIndex=baudRateList.FindStringExact(m_currentCommPort["EDP.BAUD"].ToString());

				this.LoadListControl(this.dataBitsList,(Base.SerialCommandList)m_currentCommPort["EDP.BITS"]);
				dataBitsList.SelectedIndex=dataBitsList.FindStringExact(m_currentCommPort["EDP.BITS"].ToString());

				this.LoadListControl(this.stopBitsList,(Base.SerialCommandList)m_currentCommPort["EDP.SBITS"]);
				stopBitsList.SelectedIndex=stopBitsList.FindStringExact(m_currentCommPort["EDP.SBITS"].ToString());

				this.LoadListControl(this.terminationList,(Base.SerialCommandList)m_currentCommPort["EDP.TERMIN"]);
				terminationList.SelectedIndex=terminationList.FindStringExact(m_currentCommPort["EDP.TERMIN"].ToString());
				
				// The box is checked when the machine value equals "ON" ignoring case, so "on"
				// also checks it.
				this.commandEcho.Checked=(string.Compare(((Base.SerialCommandList)m_currentCommPort["EDP.ECHO"]).MachineValue,"ON",true,CultureInfo.InvariantCulture) == 0);
				
				this.LoadListControl(this.printTriggerList,(Base.SerialCommandList)m_currentCommPort["EDP.TRIGER"]);
				printTriggerList.SelectedIndex=printTriggerList.FindStringExact(m_currentCommPort["EDP.TRIGER"].ToString());

				// Formatted with the current culture, the same culture eolDelay_TextChanged parses
				// with, so the shown text parses back.
				this.eolDelay.Text=m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

				this.LoadListControl(this.printMessageList,(Base.SerialCommandList)m_currentCommPort["EDP.PRNMSG"]);
				printMessageList.SelectedIndex=printMessageList.FindStringExact(m_currentCommPort["EDP.PRNMSG"].ToString());

			}
			m_isLoading=false;
		}
		#endregion

		#region load list control
		/// <summary>
		/// The items come from the command's human-readable array. A ListBox or ComboBox is
		/// accepted, and any other control type throws; every caller here passes a ListBox.
		/// </summary>
		private void LoadListControl(System.Windows.Forms.ListControl listControl,Base.SerialCommandList command)
		{
			ListBox listbox=listControl as ListBox;
			if (listbox!=null)
			{
				listbox.BeginUpdate();
				listbox.Items.Clear();
				listbox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listbox.EndUpdate();
			}
			else
			{
				ComboBox combobox=listControl as ComboBox;
				if (combobox!=null)
				{
					combobox.BeginUpdate();
					combobox.Items.Clear();
					combobox.Items.AddRange(command.ParameterList.HumanReadableArray);
					combobox.EndUpdate();
				}
				else
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}
		#endregion

		#region event handlers
		private void baudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			// The list's visible text, one of the human-readable items, is stored as the entry's
			// new value.
			m_currentCommPort["EDP.BAUD"].Value=this.baudRateList.Text;
		}

		private void dataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			m_currentCommPort["EDP.BITS"].Value=this.dataBitsList.Text;
		}

		private void stopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			m_currentCommPort["EDP.SBITS"].Value=this.stopBitsList.Text;
		}

		private void terminationList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			m_currentCommPort["EDP.TERMIN"].Value=this.terminationList.Text;
		}

		private void commandEcho_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			// ON and OFF are turned into their human-readable forms first, matching the list
			// handlers, which also assign human-readable text.
			Base.SerialCommandList cmd=(Base.SerialCommandList)m_currentCommPort["EDP.ECHO"];
			if (this.commandEcho.Checked==true)
			{
				cmd.Value=cmd.ParameterList.GetHumanReadable("ON");
			}
			else
			{
				cmd.Value=cmd.ParameterList.GetHumanReadable("OFF");
			}
		}

		private void eolDelay_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			try
			{
				// Empty, non-numeric or out-of-range text makes int.Parse throw, and the catch
				// then shows "Invalid Entry" while the port keeps its last value. For example,
				// "25" stores 25 and clears the icon, and "12a" leaves the value unchanged.
				m_currentCommPort["EDP.EOLDLY"].Value=int.Parse(this.eolDelay.Text,CultureInfo.CurrentCulture);
				this.ErrorProvider1.SetError(this.eolDelay,"");
			}
			catch
			{
				// The icon goes on the left side of the box.
				ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(eolDelay,"Invalid Entry");
			}
		}

		private void eolDelay_Leave(object sender, System.EventArgs e)
		{
			if (m_currentCommPort==null) {return;}
			// Invalid text is replaced by the last accepted value when focus leaves. Because
			// m_isLoading is false here, the resulting TextChanged parses this text again and, if
			// it parses, clears the error icon.
			this.eolDelay.Text=m_currentCommPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
		}

		private void printTriggerList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			m_currentCommPort["EDP.TRIGER"].Value=this.printTriggerList.Text ;
		}

		private void printMessageList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) {return;}
			if (m_currentCommPort==null) {return;}
			m_currentCommPort["EDP.PRNMSG"].Value=this.printMessageList.Text ;
		}
		#endregion


		#region SETTINGS
		private void Settings_Changed(object sender, EventArgs e)
		{
			// Applies the current tile background and index again after the shared settings
			// change, as the constructor does on creation.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
            this.printMessageList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.printTriggerList = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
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
            this.Panel1.Size = new System.Drawing.Size(840, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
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
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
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
            this.TabPage1.Controls.Add(this.printMessageList);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.printTriggerList);
            this.TabPage1.Controls.Add(this.label5);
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
            this.TabPage1.Text = "Port Specific";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // printMessageList
            // 
            this.printMessageList.Location = new System.Drawing.Point(264, 211);
            this.printMessageList.Name = "printMessageList";
            this.printMessageList.Size = new System.Drawing.Size(176, 43);
            this.printMessageList.TabIndex = 14;
            this.printMessageList.SelectedIndexChanged += new System.EventHandler(this.printMessageList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(264, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 13;
            this.label8.Text = "Print Message";
            // 
            // printTriggerList
            // 
            this.printTriggerList.Location = new System.Drawing.Point(270, 32);
            this.printTriggerList.Name = "printTriggerList";
            this.printTriggerList.Size = new System.Drawing.Size(176, 95);
            this.printTriggerList.TabIndex = 10;
            this.printTriggerList.SelectedIndexChanged += new System.EventHandler(this.printTriggerList_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(270, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "Print Trigger";
            // 
            // eolDelay
            // 
            this.eolDelay.Location = new System.Drawing.Point(267, 155);
            this.eolDelay.Name = "eolDelay";
            this.eolDelay.Size = new System.Drawing.Size(176, 21);
            this.eolDelay.TabIndex = 12;
            this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
            this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(267, 139);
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
            this.ResumeLayout(false);

		}
		#endregion
	}
}
