/*
 * Edits a collection of setpoints in a WinForms user control. The left list view shows one item
 * per setpoint, and selecting an item loads that setpoint's properties into the list boxes and
 * text boxes on the General tab. Each change handler writes its edit straight back into the
 * selected setpoint and marks bad input with the ErrorProvider; the m_isLoading flag mutes those
 * handlers while LoadData fills the controls. The host interfaces print the selected setpoint,
 * swap in a text view of the whole collection, reload defaults, sync the collection with an
 * indicator and run clipboard actions on the focused text box.
 */
using EVTADOR.Revolution.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public class SetpointsControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IChildSync, IClipboard
	{

		#region Members
		/// <summary>
		/// Collection given to the constructor; LoadList makes one list item per entry, and reload,
		/// sync and the text view act on the whole collection.
		/// </summary>
		SetpointCollection m_setpointList;
		/// <summary>
		/// Setpoint shown in the editor; stays null until a list item is selected, and every edit
		/// handler returns early while it is null.
		/// </summary>
		Setpoint m_currentSetpoint;
		/// <summary>
		/// True while LoadData writes into the controls, so their TextChanged and
		/// SelectedIndexChanged handlers do not push the loaded values back into the setpoint.
		/// </summary>
		bool m_isLoading = false;

		private EVTADOR.Revolution.Library.AppSettings m_Settings;

		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.Panel tabPanel;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.Label label1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtHysteresis;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox lstEnabled;
		internal System.Windows.Forms.ListBox lstSptKind;
		internal System.Windows.Forms.TextBox txtTargetValue;
		internal System.Windows.Forms.TextBox txtBandValue;
		internal System.Windows.Forms.ListBox lstTripModes;
		private System.Windows.Forms.ListView lvwItemsList;
		private System.Windows.Forms.ListBox lstDigout;
		private System.ComponentModel.IContainer components;

		#endregion
		// Methods
		public SetpointsControl(SetpointCollection setpointCollection)
		{
			InitializeComponent();
			m_Settings = Library.AppSettings.Create();
			// Dispose removes this handler again; delegate equality compares target and method, so
			// the new delegate instance created there matches this one.
			m_Settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

			this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;

			// Runs before LoadList; with the designer width of 140 the column becomes 120 wide.
			SizeListColumnHeader();
			m_setpointList = setpointCollection;
			LoadList();
			// Selecting the first item raises lvwItemsList_SelectedIndexChanged, which sets
			// m_currentSetpoint and calls LoadData; with an empty collection the editor stays
			// blank.
			if (lvwItemsList.Items.Count > 0) lvwItemsList.Items[0].Selected = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetpointsControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lstEnabled = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtHysteresis = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lstDigout = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lstTripModes = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtBandValue = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTargetValue = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstSptKind = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lvwItemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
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
			this.Panel1.Size = new System.Drawing.Size(672, 36);
			this.Panel1.TabIndex = 1;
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
			this.lblTitle.Size = new System.Drawing.Size(672, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Setpoints";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.lvwItemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(672, 492);
			this.Panel2.TabIndex = 2;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(152, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(512, 480);
			this.tabPanel.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 1;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.lstEnabled);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.txtHysteresis);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.lstDigout);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.lstTripModes);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.txtBandValue);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.txtTargetValue);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.lstSptKind);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// lstEnabled
			// 
			this.lstEnabled.Location = new System.Drawing.Point(32, 40);
			this.lstEnabled.Name = "lstEnabled";
			this.lstEnabled.Size = new System.Drawing.Size(184, 56);
			this.lstEnabled.TabIndex = 1;
			this.lstEnabled.SelectedIndexChanged += new System.EventHandler(this.lstEnabled_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(32, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Enable";
			// 
			// txtHysteresis
			// 
			this.txtHysteresis.Location = new System.Drawing.Point(264, 168);
			this.txtHysteresis.Name = "txtHysteresis";
			this.txtHysteresis.Size = new System.Drawing.Size(184, 21);
			this.txtHysteresis.TabIndex = 11;
			this.txtHysteresis.Text = "0";
			this.txtHysteresis.TextChanged += new System.EventHandler(this.txtHysteresis_TextChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(264, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Hysteresis";
			// 
			// lstDigout
			// 
			this.lstDigout.Location = new System.Drawing.Point(264, 232);
			this.lstDigout.Name = "lstDigout";
			this.lstDigout.Size = new System.Drawing.Size(184, 69);
			this.lstDigout.TabIndex = 13;
			this.lstDigout.SelectedIndexChanged += new System.EventHandler(this.lstDigout_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(264, 216);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Digout";
			// 
			// lstTripModes
			// 
			this.lstTripModes.Location = new System.Drawing.Point(32, 232);
			this.lstTripModes.Name = "lstTripModes";
			this.lstTripModes.Size = new System.Drawing.Size(184, 69);
			this.lstTripModes.TabIndex = 5;
			this.lstTripModes.SelectedIndexChanged += new System.EventHandler(this.lstTripModes_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 216);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "Trip";
			// 
			// txtBandValue
			// 
			this.txtBandValue.Location = new System.Drawing.Point(264, 104);
			this.txtBandValue.Name = "txtBandValue";
			this.txtBandValue.Size = new System.Drawing.Size(184, 21);
			this.txtBandValue.TabIndex = 9;
			this.txtBandValue.Text = "";
			this.txtBandValue.TextChanged += new System.EventHandler(this.txtBandValue_TextChanged);
			this.txtBandValue.Leave += new System.EventHandler(this.txtBandValue_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(264, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 8;
			this.label2.Text = "Band Value";
			// 
			// txtTargetValue
			// 
			this.txtTargetValue.Location = new System.Drawing.Point(264, 40);
			this.txtTargetValue.Name = "txtTargetValue";
			this.txtTargetValue.Size = new System.Drawing.Size(184, 21);
			this.txtTargetValue.TabIndex = 7;
			this.txtTargetValue.Text = "";
			this.txtTargetValue.TextChanged += new System.EventHandler(this.txtTargetValue_TextChanged);
			this.txtTargetValue.Leave += new System.EventHandler(this.txtTargetValue_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(264, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "Target Value";
			// 
			// lstSptKind
			// 
			this.lstSptKind.Location = new System.Drawing.Point(32, 128);
			this.lstSptKind.Name = "lstSptKind";
			this.lstSptKind.Size = new System.Drawing.Size(184, 69);
			this.lstSptKind.TabIndex = 3;
			this.lstSptKind.SelectedIndexChanged += new System.EventHandler(this.lstSptKind_SelectedIndexChanged_1);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "Kind";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 480);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// lvwItemsList
			// 
			this.lvwItemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.itemNameColumn});
			this.lvwItemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwItemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwItemsList.HideSelection = false;
			this.lvwItemsList.Location = new System.Drawing.Point(4, 4);
			this.lvwItemsList.MultiSelect = false;
			this.lvwItemsList.Name = "lvwItemsList";
			this.lvwItemsList.Size = new System.Drawing.Size(140, 480);
			this.lvwItemsList.SmallImageList = this.imageList1;
			this.lvwItemsList.TabIndex = 0;
			this.lvwItemsList.View = System.Windows.Forms.View.Details;
			this.lvwItemsList.SelectedIndexChanged += new System.EventHandler(this.lvwItemsList_SelectedIndexChanged);
			// 
			// itemNameColumn
			// 
			this.itemNameColumn.Width = 116;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// SetpointsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "SetpointsControl";
			this.Size = new System.Drawing.Size(672, 528);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Created by SetView only for views other than ControllerGraphics, and disposed and reset
		/// to null when that view returns.
		/// </summary>
		System.Windows.Forms.RichTextBox m_rtfTextView;
		private bool DownloadScreenErrHandler(string Command)
		{
			return false; // Do not report errors
		}

		private void LoadData()
		{
			if (m_currentSetpoint == null)
				return;

			// Every assignment below would otherwise fire an edit handler and write back into the
			// setpoint.
			m_isLoading = true;

			lstSptKind.Items.Clear();
			lstSptKind.Items.AddRange(this.m_currentSetpoint.KindList.HumanReadableArray);
			// FindStringExact gives -1 when the setpoint's current text is not among the listed
			// entries, which leaves the list with no selection.
			lstSptKind.SelectedIndex = lstSptKind.FindStringExact(m_currentSetpoint.Kind);

			lstTripModes.Items.Clear();
			lstTripModes.Items.AddRange(this.m_currentSetpoint.TripList.HumanReadableArray);
			lstTripModes.SelectedIndex = lstTripModes.FindStringExact(m_currentSetpoint.Trip);

			lstDigout.Items.Clear();
			lstDigout.Items.AddRange(this.m_currentSetpoint.DigoutList.HumanReadableArray);
			lstDigout.SelectedIndex = lstDigout.FindStringExact(m_currentSetpoint.Digout);

			// ToString uses the current culture, as the TextChanged handlers' CurrentCulture parse
			// does, so a loaded value parses back to itself.
			txtTargetValue.Text = m_currentSetpoint.TargetValue.ToString();
			txtBandValue.Text = m_currentSetpoint.BandValue.ToString();
			txtHysteresis.Text = m_currentSetpoint.Hysteresis.ToString();

			lstEnabled.Items.Clear();
			lstEnabled.Items.AddRange(this.m_currentSetpoint.EnableList.HumanReadableArray);
			lstEnabled.SelectedIndex = lstEnabled.FindStringExact(m_currentSetpoint.Enable);

			// Runs after the trip list is filled, so the band and hysteresis boxes match the
			// loaded trip mode.
			ToggleTripState();

			m_isLoading = false;
		}

		private void LoadList()
		{
			// BeginUpdate and EndUpdate hold off repainting while the list is cleared and
			// refilled.
			this.lvwItemsList.BeginUpdate();
			this.lvwItemsList.Items.Clear();
			if (m_setpointList != null)
				foreach (Setpoint spt in m_setpointList)
				{
					System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem();
					li.Text = "Setpoint #" + (spt.SetpointNumber + 1); //Number setpoints from zero, not display that
					// Tag keeps the setpoint object itself; lvwItemsList_SelectedIndexChanged
					// reads it back to choose the setpoint to edit.
					li.Tag = spt;
					li.ImageIndex = 0;
					this.lvwItemsList.Items.Add(li);
				}
			this.lvwItemsList.EndUpdate();
		}

		private void SizeListColumnHeader()
		{
			try
			{
				// Any exception from setting the width is swallowed by the empty catch.
				itemNameColumn.Width = this.lvwItemsList.Width - 20;
			}
			catch { }
		}

		private void ToggleTripState()
		{
			if (m_currentSetpoint == null)
				return;

			// The match ignores case: a trip text ending in "band" or "Band" enables the band box
			// and disables hysteresis, and any other trip does the reverse.
			bool isBandSetpoint = m_currentSetpoint.Trip.ToUpper().EndsWith("BAND");
			txtBandValue.Enabled = isBandSetpoint;
			txtHysteresis.Enabled = !isBandSetpoint;
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Prints only the selected setpoint, not the whole collection; with no selection the
			// result is empty.
			if (this.m_currentSetpoint == null) return string.Empty;
			return this.m_currentSetpoint.GetPrintData(pc);
		}


		#region IChildView Members
		/// <summary>
		/// ControllerGraphics shows the tab editor and drops any text view; any other view builds
		/// the rich text box once and fills the tab panel with it. A second non-graphics call keeps
		/// the existing box and its text unchanged.
		/// </summary>
		public void SetView(ChildViewType newView)
		{
			this.SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{	//Show Normal view
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;

					tabPanel.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else
			{	//Show the RTF text
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
					tabPanel.Controls.Add(m_rtfTextView);

					//Text function formats the full Data Structure (like the data is displayed on the screen)
					m_rtfTextView.Text = m_setpointList.GetTextViewData();
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			// Layout was suspended at the start so adding, removing and hiding controls is laid
			// out once here.
			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults()
		{
			// Does nothing until a setpoint is selected; after that, defaults are reloaded for the
			// whole collection, and LoadData refreshes the editor from the selected setpoint.
			if (this.m_currentSetpoint == null) return;
			this.m_setpointList.ReloadDefaults();
			this.LoadData();
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(Revolution.Interfaces.IIndicatorComm indicatorComm)
		{
			// The handler always returns false, so download errors are not reported to the user.
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_setpointList.SendToIndicator(indicatorComm, callback);
		}

		bool IChildSync.GetFromIndicator(Revolution.Interfaces.IIndicatorComm indicatorComm)
		{
			bool blnResult;
			blnResult = m_setpointList.GetFromIndicator(indicatorComm);
			// Refreshes the editor whether or not the read succeeded; the list item labels are not
			// rebuilt.
			this.LoadData();
			return blnResult;
		}

		#endregion

		#region IClipboard Members
		void IClipboard.Cut()
		{
			// ActiveControl is the focused control in this container, so clipboard actions apply
			// only when a text box has focus and has a selection.
			if (this.ActiveControl is TextBoxBase)
				if (((TextBoxBase)this.ActiveControl).SelectionLength > 0)
					((TextBoxBase)this.ActiveControl).Cut();
		}
		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
				if ((((TextBoxBase)this.ActiveControl).SelectionLength > 0))
					((TextBoxBase)this.ActiveControl).Copy();
		}
		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
				if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
					((TextBoxBase)this.ActiveControl).Paste();
		}
		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
				if (((TextBoxBase)this.ActiveControl).CanUndo == true)
					((TextBoxBase)this.ActiveControl).Undo();
		}

		bool IClipboard.CanCut
		{
			get
			{
				if (this.ActiveControl is TextBoxBase)
					return (((TextBoxBase)this.ActiveControl).SelectionLength > 0);
				else
					return false;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				if (this.ActiveControl is TextBoxBase)
					return (((TextBoxBase)this.ActiveControl).SelectionLength > 0);
				else
					return false;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike the other Can properties, this does not check the focused control; it is
				// true whenever the clipboard holds text.
				return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				if (this.ActiveControl is TextBoxBase)
					return ((TextBoxBase)this.ActiveControl).CanUndo;
				else
					return false;
			}
		}

		#endregion

		private void SettingsChanged(object sender, System.EventArgs e)
		{
			this.lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the column header fitted to the list width after the user drags the splitter.
			SizeListColumnHeader();
		}

		private void lvwItemsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndexChanged also fires when a selection is cleared; this check skips that
			// case, so the last setpoint stays loaded.
			if (lvwItemsList.SelectedItems.Count > 0)
			{
				m_currentSetpoint = lvwItemsList.SelectedItems[0].Tag as Setpoint;
				// For the first item this gives "Setpoint #1 Properties".
				TabPage1.Text = lvwItemsList.SelectedItems[0].Text + " Properties";
				LoadData();
			}
		}

		private void lstSptKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				// If the setter throws, the catch marks the list with "Invalid Selection" and the
				// setpoint keeps its old value.
				m_currentSetpoint.Kind = lstSptKind.Text;
				this.ErrorProvider1.SetError(lstSptKind, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(lstSptKind, "Invalid Selection");
			}
		}

		private void lstTripModes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				m_currentSetpoint.Trip = lstTripModes.Text;
				this.ErrorProvider1.SetError(lstTripModes, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(lstTripModes, "Invalid Selection");
			}
			// Runs even when the setter threw, so the enabled boxes follow whatever Trip holds
			// afterward.
			ToggleTripState();
		}

		private void txtTargetValue_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				// Parses on every keystroke: partial text such as "-" fails and shows the error,
				// while the setpoint keeps the last value that parsed.
				m_currentSetpoint.TargetValue = double.Parse(txtTargetValue.Text, CultureInfo.CurrentCulture);
				this.ErrorProvider1.SetError(txtTargetValue, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(txtTargetValue, "Value out of range.");
			}
		}

		private void txtTargetValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null) return;
			// Replaces unparsed text with the stored value: if "12a" was typed, the model still
			// holds 12, and the reset text "12" parses again, which clears the error.
			txtTargetValue.Text = m_currentSetpoint.TargetValue.ToString();
		}

		private void txtBandValue_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				// A parse failure leaves BandValue at its last good value until the text parses or
				// txtBandValue_Leave restores it.
				m_currentSetpoint.BandValue = double.Parse(txtBandValue.Text, CultureInfo.CurrentCulture);
				this.ErrorProvider1.SetError(txtBandValue, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(txtBandValue, "Value out of range.");
			}
		}

		private void txtBandValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentSetpoint == null) return;
			txtBandValue.Text = m_currentSetpoint.BandValue.ToString();
		}

		private void txtHysteresis_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				// Same keystroke parsing as the target value.
				m_currentSetpoint.Hysteresis = double.Parse(txtHysteresis.Text, CultureInfo.CurrentCulture);
				this.ErrorProvider1.SetError(txtHysteresis, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(txtHysteresis, "Value out of range.");
			}
		}

		private void lstDigout_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				// The selected text must be accepted by the Digout setter; otherwise "Invalid
				// Selection" is shown.
				m_currentSetpoint.Digout = lstDigout.Text;
				this.ErrorProvider1.SetError(lstDigout, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(lstDigout, "Invalid Selection");
			}
		}

		private void lstEnabled_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				// Setter exceptions are caught and shown as "Invalid Selection" on the list.
				m_currentSetpoint.Enable = lstEnabled.Text;
				this.ErrorProvider1.SetError(lstEnabled, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(lstEnabled, "Invalid Selection");
			}
		}

		private void lstSptKind_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			if (m_isLoading || m_currentSetpoint == null) return;

			try
			{
				// This is the handler the designer wires to lstSptKind.
				m_currentSetpoint.Kind = lstSptKind.Text;
				this.ErrorProvider1.SetError(lstSptKind, "");
			}
			catch
			{
				this.ErrorProvider1.SetError(lstSptKind, "Invalid Selection");
			}
		}
	}
}
