/*
 * Shows and edits the digital I/O settings held by a DigitalIO object in a Windows Forms user
 * control. The constructor builds one row for each of the MAX_ONBOARD_IO points: a label, a list
 * combo, a timer text box and a trip combo. Each editor's Tag holds the key of the parameter it
 * edits, and LoadData then fills the editors from those same keys. Edits flow back through event
 * handlers that write the control's text into the parameter's Value, except while m_isLoading is
 * set. The control also passes reload, print and indicator sync requests to DigitalIO, can swap
 * the tabs for a text view built from GetTextViewData, and sends clipboard commands to the focused
 * text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcw90.v313.Base;

namespace EVTADOR.Revolution.revcw90.v313.DigitalIO {	
	public class DigIOControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync {
		/// <summary>
		/// Parameter set indexed by formatted command keys such as "DIO#1"; every handler reads or
		/// writes through it, so it must be set before InitControls runs.
		/// </summary>
		private DigitalIO m_digitalIO = null;
		/// <summary>
		/// Null while the tab view is shown; it is created on the first switch to text view and
		/// disposed when switching back.
		/// </summary>
		private RichTextBox m_rtfTextView = null;
		private AppSettings m_settings;
		/// <summary>
		/// True while the controls are being filled from m_digitalIO, so the change handlers don't
		/// write those values straight back.
		/// </summary>
		private bool m_isLoading;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.ComponentModel.IContainer components;

		public DigIOControl(DigitalIO digitalIO) : base() {
			// Set before InitializeComponent so that any change events raised while the controls
			// are created and filled are ignored.
			m_isLoading = true;
			
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged+=new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_digitalIO = digitalIO;
			// InitControls must run before LoadData, because LoadData finds the editors by the
			// names InitControls gives them.
			InitControls();
			LoadData();
			m_isLoading = false;
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// Removing a new delegate instance works because delegates compare equal by target
				// and method; this stops m_settings from calling into a disposed control.
				m_settings.SettingsChanged-=new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the content of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigIOControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(504, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Digital I/O";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.AutoScroll = true;
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "I/O Points";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// DigIOControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "DigIOControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#region Methods
		/// <summary>
		/// This function will load the data.
		/// </summary>
		private void LoadData() {
			// The names built here must match InitControls, while the parameter key is 1-based:
			// for i=0 it looks for "onboardCombo0", "timerEntry0" and "tripCombo0" and reads keys
			// "DIO#1", "DIO.TIMER#1" and "DIO.TRIP#1".
			for(int i=0; i<DigitalIO.MAX_ONBOARD_IO; i++) {
				string digCtl = "onboardCombo"+i;
				string timer = "timerEntry"+i;
				string trip = "tripCombo"+i;

				// Scans every control on the tab, labels included, for each point; a name that is
				// not found leaves nothing changed.
				for(int j=0; j<TabPage1.Controls.Count; j++) {
					Control ctl = TabPage1.Controls[j];
					// FindStringExact returns -1 when the stored value's text is not among the
					// items, which leaves the combo with no selection.
					if(ctl.Name == digCtl) {
						((ComboBox)ctl).SelectedIndex = ((ComboBox)ctl).FindStringExact(m_digitalIO[string.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, (i+1))].ToString());
					}
					if(ctl.Name == timer) {
						((TextBox)ctl).Text = m_digitalIO[string.Format(DigitalIO.DIO_TIMER_COMMAND, (i+1))].ToString();
					}
					if(ctl.Name == trip) {
						((ComboBox)ctl).SelectedIndex = ((ComboBox)ctl).FindStringExact(m_digitalIO[string.Format(DigitalIO.DIO_TRIP_COMMAND, (i+1))].ToString());
					}
				}
			}

		}

		/// <summary>
		/// Used as the download error callback in SendToIndicator; it returns false for every
		/// command it is given.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command) {
			return false;
		}			

		/// <summary>
		/// This function will set up the controls for the tab.
		/// </summary>
		private void InitControls() {
			//Create the equipment stuff
			for(int i=0; i<DigitalIO.MAX_ONBOARD_IO; i++) {
				// Rows sit 32 pixels apart starting at y=32, so the fourth point (i=3) is placed
				// at y=128.
				Label lab = new Label();
				lab.BackColor = Color.Transparent;
				lab.Location = new Point(24, 32+i*32);
				lab.Name = "DIO (onboard) #"+(i+1);
				lab.Size = new Size(100, 21);
				lab.TabIndex = 0;
				lab.Text = "DIO (onboard) #"+(i+1);
				lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				TabPage1.Controls.Add(lab);

				ComboBox cbo = new ComboBox();
				string digEDP = string.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, (i+1));
				// The items come from the parameter's HumanReadableArray; the cast relies on this
				// key holding a SerialCommandList, as DigitalIO.LoadXMLParameters creates.
				LoadList(cbo, (SerialCommandList)m_digitalIO[digEDP]);
				// The shared change handler reads the Tag to learn which parameter this combo
				// edits.
				cbo.Tag = digEDP;
				cbo.DropDownStyle = ComboBoxStyle.DropDownList;
				cbo.DropDownWidth = 150;
				cbo.Location = new Point(130, 32+i*32);
				cbo.Name = "onboardCombo"+i;
				cbo.Size = new Size(75, 21);
				cbo.TabIndex = i;
				cbo.MaxDropDownItems = 20;
				cbo.SelectedIndexChanged+=new System.EventHandler(cboDigIn_SelectedIndexChanged);
				TabPage1.Controls.Add(cbo);
				
				lab = new Label();
				lab.BackColor = Color.Transparent;
				lab.Location = new Point(220, 32+i*32);
				lab.Name = "timer"+(i+1);
				lab.Size = new Size(35, 21);
				lab.TabIndex = 0;
				lab.Text = "Timer";
				lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				TabPage1.Controls.Add(lab);

				digEDP = string.Format(DigitalIO.DIO_TIMER_COMMAND, (i+1));
				TextBox txt = new TextBox();
				txt.Location = new Point(260, 32+i*32);
				txt.Name = "timerEntry"+i;
				txt.Size = new Size(45, 21);
				txt.TabIndex = i;
				// The text is set before the handlers are attached below, so this first fill
				// raises nothing that reaches them.
				txt.Text = m_digitalIO[digEDP].ToString();
				TabPage1.Controls.Add(txt);
				txt.TextChanged+=new EventHandler(timerEntry_TextChanged);
				txt.Leave+=new EventHandler(timerEntry_Leave);
				txt.Tag = digEDP;
				
				lab = new Label();
				lab.BackColor = Color.Transparent;
				lab.Location = new Point(320, 35+i*32);
				lab.Name = "trip"+(i+1);
				lab.Size = new Size(35, 21);
				lab.TabIndex = 0;
				lab.Text = "Trip Value";
				lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				TabPage1.Controls.Add(lab);

				cbo = new ComboBox();
				digEDP = string.Format(DigitalIO.DIO_TRIP_COMMAND, (i+1));
				LoadList(cbo, (SerialCommandList)m_digitalIO[digEDP]);
				cbo.Tag = digEDP;
				cbo.DropDownStyle = ComboBoxStyle.DropDownList;
				cbo.DropDownWidth = 150;
				cbo.Location = new Point(360, 32+i*32);
				cbo.Name = "tripCombo"+i;
				cbo.Size = new Size(75, 21);
				cbo.TabIndex = i;
				cbo.MaxDropDownItems = 20;
				cbo.SelectedIndexChanged+=new System.EventHandler(tripCombo_SelectedIndexChanged);
				TabPage1.Controls.Add(cbo);
			}
		}

		/// <summary>
		/// Writes each change straight into the parameter; if assigning Value throws, the exception
		/// message is shown beside the box and the typed text stays.
		/// </summary>
		private void timerEntry_TextChanged(object sender, EventArgs e) {
			TextBox txtBox = (TextBox)sender;

			try {
				if(!m_isLoading) {
					m_digitalIO[txtBox.Tag.ToString()].Value = txtBox.Text;
					// An empty string removes any error icon left by an earlier failed entry.
					ErrorProvider1.SetError(txtBox, "");
				}
			}
			catch (Exception ex) {
				ErrorProvider1.SetError(txtBox, ex.Message);
			}
		}

		/// <summary>
		/// On leaving, the box shows the parameter's current string again, so any text the
		/// parameter did not take is replaced.
		/// </summary>
		private void timerEntry_Leave(object sender, EventArgs e) {
			TextBox txtBox = (TextBox)sender;
			txtBox.Text = m_digitalIO[txtBox.Tag.ToString()].ToString();
		}

		/// <summary>
		/// Fills either a ListBox or a ComboBox with the command's readable values; any other
		/// ListControl throws. BeginUpdate and EndUpdate hold off repainting while the items are
		/// replaced.
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command) {
			ListBox box = listControl as ListBox;
			if(box != null) {
				box.BeginUpdate();
				box.Items.Clear();
				box.Items.AddRange(command.ParameterList.HumanReadableArray);
				box.EndUpdate();
			}
			else {
				ComboBox combo = listControl as ComboBox;
				if(combo != null) {
					combo.BeginUpdate();
					combo.Items.Clear();
					combo.Items.AddRange(command.ParameterList.HumanReadableArray);
					combo.EndUpdate();
				}
				else {
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		/// <summary>
		/// Keeps the title's tiling in step whenever the application settings change.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e) {
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
		#endregion
		#region Events
		/// <summary>
		/// Shared by all onboard combos; the selected item's text is written to the parameter named
		/// by the Tag.
		/// </summary>
		private void cboDigIn_SelectedIndexChanged(object sender, System.EventArgs e) {
			// This stops selections made during construction from writing back, but LoadData
			// called later by reload does trigger a write-back of the same value.
			if(!m_isLoading) {
				ComboBox cbo = sender as ComboBox;
				if(cbo != null) {
					string digEDP = cbo.Tag.ToString();
					m_digitalIO[digEDP].Value = cbo.Text;
				}
			}
		}

		/// <summary>
		/// Same write-back as the onboard combos, for the trip combos.
		/// </summary>
		private void tripCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(!m_isLoading) {
				ComboBox cbo = sender as ComboBox;
				if(cbo != null) {
					string digEDP = cbo.Tag.ToString();
					m_digitalIO[digEDP].Value = cbo.Text;
				}
			}
		}

		#endregion
		#region IChildView Members

		/// <summary>
		/// ControllerGraphics shows the tabs and discards any text view; any other value builds the
		/// text view only if none exists. Its text is a snapshot, so it is refreshed only after
		/// switching back to graphics and then to text again.
		/// </summary>
		void IChildView.SetView(ChildViewType newView) {
			this.SuspendLayout();
			if(newView == ChildViewType.ControllerGraphics) {
				//Clean up the text view, if its instantiated.
				if(m_rtfTextView != null) {
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else {
				//Text view is selected.
				if(m_rtfTextView == null) {
					//Since its the first time here, we have to instantiate the text edit control.
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					string s = m_digitalIO.GetTextViewData();
					m_rtfTextView.Text = s;

					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults() {
			((IReloadDefaults)m_digitalIO).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc) {
			return ((IChildPrint)m_digitalIO).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		/// <summary>
		/// Sends through DigitalIO, with DownloadScreenErrHandler as the error callback.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) {
			DownloadErrorHandlerCallback callbackFunc = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_digitalIO.SendToIndicator(indicatorComm, callbackFunc);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm) {
			// Fetches first, then refreshes the editors with m_isLoading set; the finally block
			// clears the flag even if LoadData throws, and the fetch result is returned either
			// way.
			bool toReturn = m_digitalIO.GetFromIndicator(indicatorComm, true);
			m_isLoading = true;
			try {
				LoadData();
			}
			finally {
				m_isLoading = false;
			}
			return toReturn;
		}

		#endregion

		#region IClipboard Members

		/// <summary>
		/// Each clipboard command acts only when ActiveControl is a TextBoxBase, such as a timer
		/// box or the text view; otherwise it does nothing.
		/// </summary>
		void IClipboard.Cut() {
			if(ActiveControl is TextBoxBase) {
				TextBoxBase tb = (TextBoxBase)ActiveControl;
				if (tb.SelectionLength>0) {
					tb.Cut();
				}
			}
		}

		void IClipboard.Copy() {
			if(ActiveControl is TextBoxBase) {
				TextBoxBase tb = (TextBoxBase)ActiveControl;
				if (tb.SelectionLength>0) {
					tb.Copy();
				}
			}
		}

		/// <summary>
		/// Only checks that the clipboard holds text before pasting into the focused text box.
		/// </summary>
		void IClipboard.Paste() {
			if(ActiveControl is TextBoxBase) {
				IDataObject data = Clipboard.GetDataObject();
				if(Clipboard.ContainsText()) {
					((TextBoxBase)ActiveControl).Paste();
				}
			}
		}

		void IClipboard.Undo() {
			if(ActiveControl is TextBoxBase) {
				TextBoxBase tb = (TextBoxBase)ActiveControl;
				if (tb.CanUndo) {
					tb.Undo();
				}
			}
		}

		bool IClipboard.CanCut {
			get {
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength>0;
			}
		}

		bool IClipboard.CanCopy {
			get {
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength>0;
			}
		}

		/// <summary>
		/// Unlike the other Can properties, this does not check the active control, so it can be
		/// true while Paste would do nothing.
		/// </summary>
		bool IClipboard.CanPaste {
			get {
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo {
			get {
				return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;
			}
		}

		#endregion
	}
}
