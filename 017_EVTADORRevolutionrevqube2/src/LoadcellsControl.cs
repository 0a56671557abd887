// From 073_EVTADORRevolutionrev1280v307cyle/src/LoadcellsControl.cs, namespace renamed; the clipboard asked with ContainsText, which Mono answers when it is empty.
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube2
{
	#region Loadcells Control Class

	/// <summary>
	/// Summary description for LoadcellsControl.
	/// </summary>
	public class LoadcellsControl :  UserControl, IChildView, IReloadDefaults, IChildPrint, IChildSync, IClipboard
	{
		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.Panel tabPanel;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox uxSensitivity;
		internal System.Windows.Forms.TextBox uxSerialNumber;
		internal System.Windows.Forms.TextBox uxName;
		private System.Windows.Forms.TextBox uxCapacity;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TextBox uxTrim;
		private System.Windows.Forms.TextBox uxZero;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListView lvwItemsList;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the collection passed to the constructor; the list view, the text view and the
		/// indicator sync all work on this one collection.
		/// </summary>
		private LoadcellCollection m_loadcellList;
		/// <summary>
		/// Holds the loadcell shown in the text boxes. It is set only by the list selection
		/// handler, so it stays null until something is selected, for example when the collection
		/// is empty.
		/// </summary>
		private Loadcell m_currentLoadcell;
		private bool m_isLoading;
		/// <summary>
		/// This exists only while the text view is shown; in the graphics view it is null.
		/// </summary>
		private RichTextBox m_rtfTextView;
		private AppSettings m_Settings;

		/// <summary>
		/// Creates an instance of the collection control.
		/// </summary>
		/// <param name="loadcellCollection">Loadcell collection object to use to create range control.</param>
		[ SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="m_Settings") ]
		public LoadcellsControl( LoadcellCollection loadcellCollection )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set up Title Bar
			m_Settings = AppSettings.Create();
			// Unsubscribed in Dispose, so the settings object does not keep this control alive
			// after it is closed.
			m_Settings.SettingsChanged += SettingsChanged;

			// These settings are applied once here and again in SettingsChanged whenever the
			// shared settings raise that event.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			// Get column width in control
			SizeListColumnHeader();

			// Save a reference to the loadcell collection.
			m_loadcellList = loadcellCollection;

			// Load the list view pane
			LoadList();

			// To make sure we get the intial textbox values
			if ( lvwItemsList.Items.Count > 0 ) lvwItemsList.Items[0].Selected = true;
		}

		// ------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Only when disposing is true are the settings handler removed and the components
			// container disposed.
			if( disposing )
			{
				m_Settings.SettingsChanged -= SettingsChanged;
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		// ------------------------------------------------------------
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoadcellsControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.uxZero = new System.Windows.Forms.TextBox();
			this.uxTrim = new System.Windows.Forms.TextBox();
			this.uxCapacity = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.uxSensitivity = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.uxSerialNumber = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.uxName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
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
			this.lblTitle.Text = "Load Cells";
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
			this.Panel2.TabIndex = 0;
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
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.uxZero);
			this.TabPage1.Controls.Add(this.uxTrim);
			this.TabPage1.Controls.Add(this.uxCapacity);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.uxSensitivity);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.uxSerialNumber);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.uxName);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// uxZero
			// 
			this.uxZero.Location = new System.Drawing.Point(24, 208);
			this.uxZero.Name = "uxZero";
			this.uxZero.Size = new System.Drawing.Size(184, 21);
			this.uxZero.TabIndex = 7;
			this.uxZero.Text = "0";
			this.uxZero.TextChanged += new System.EventHandler(this.uxZero_TextChanged);
			this.uxZero.Leave += new System.EventHandler(this.uxZero_Leave);
			// 
			// uxTrim
			// 
			this.uxTrim.Location = new System.Drawing.Point(240, 208);
			this.uxTrim.Name = "uxTrim";
			this.uxTrim.Size = new System.Drawing.Size(184, 21);
			this.uxTrim.TabIndex = 11;
			this.uxTrim.Text = "0";
			this.uxTrim.TextChanged += new System.EventHandler(this.uxTrim_TextChanged);
			this.uxTrim.Leave += new System.EventHandler(this.uxTrim_Leave);
			// 
			// uxCapacity
			// 
			this.uxCapacity.Location = new System.Drawing.Point(24, 152);
			this.uxCapacity.Name = "uxCapacity";
			this.uxCapacity.Size = new System.Drawing.Size(184, 21);
			this.uxCapacity.TabIndex = 5;
			this.uxCapacity.Text = "0";
			this.uxCapacity.TextChanged += new System.EventHandler(this.uxCapacity_TextChanged);
			this.uxCapacity.Leave += new System.EventHandler(this.uxCapacity_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(24, 192);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 6;
			this.label7.Text = "Zero Value";
			// 
			// uxSensitivity
			// 
			this.uxSensitivity.Location = new System.Drawing.Point(240, 152);
			this.uxSensitivity.Name = "uxSensitivity";
			this.uxSensitivity.Size = new System.Drawing.Size(184, 21);
			this.uxSensitivity.TabIndex = 9;
			this.uxSensitivity.Text = "0";
			this.uxSensitivity.TextChanged += new System.EventHandler(this.uxSensitivity_TextChanged);
			this.uxSensitivity.Leave += new System.EventHandler(this.uxSensitivity_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(240, 136);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 8;
			this.label6.Text = "Factory Sensitivity (mV)";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(240, 192);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "Normalization Value";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(24, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "Capacity (weight)";
			// 
			// uxSerialNumber
			// 
			this.uxSerialNumber.Location = new System.Drawing.Point(24, 88);
			this.uxSerialNumber.Name = "uxSerialNumber";
			this.uxSerialNumber.Size = new System.Drawing.Size(400, 21);
			this.uxSerialNumber.TabIndex = 3;
			this.uxSerialNumber.Text = "";
			this.uxSerialNumber.TextChanged += new System.EventHandler(this.uxSerialNumber_TextChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(24, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Serial Number";
			// 
			// uxName
			// 
			this.uxName.Location = new System.Drawing.Point(24, 40);
			this.uxName.Name = "uxName";
			this.uxName.Size = new System.Drawing.Size(400, 21);
			this.uxName.TabIndex = 1;
			this.uxName.Text = "";
			this.uxName.TextChanged += new System.EventHandler(this.uxName_TextChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(24, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 0;
			this.label4.Text = "Name";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 480);
			this.splitter1.TabIndex = 1;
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
			// LoadcellsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "LoadcellsControl";
			this.Size = new System.Drawing.Size(672, 528);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Error handler callback for Download functionality
		/// </summary>
		private bool DownloadScreenErrHandler( string Command )
		{
			// This returns false for every command. SendToIndicator receives it as the download
			// error callback and decides what that result means.
			return false;
		}

		// ------------------------------------------------------------
		/// <summary>
		/// Shows the data for the current loadcell.
		/// </summary>
		private void LoadData()
		{
			// This returns early when no loadcell is selected, leaving the text boxes at their
			// designer defaults, "" or "0".
			if ( m_currentLoadcell == null )
				return;

			// Set while filling the text boxes so their TextChanged handlers do not write the
			// displayed values back into the loadcell and mark it dirty.
			m_isLoading = true;
			uxName.Text = m_currentLoadcell.Id;
			uxSerialNumber.Text = m_currentLoadcell.SerialNumber;
			// ToString with no arguments formats with the current culture, the same culture the
			// TextChanged handlers pass to Parse, so the text shown can be parsed back.
			uxCapacity.Text = m_currentLoadcell.Capacity.ToString();
			uxSensitivity.Text = m_currentLoadcell.Sensitivity.ToString();
			uxZero.Text = m_currentLoadcell.Zero.ToString();
			uxTrim.Text = m_currentLoadcell.Trim.ToString();
			m_isLoading = false;
		}

		// ------------------------------------------------------------
		/// <summary>
		/// Loads the list of loadcells.
		/// </summary>
		private void LoadList()
		{
			// BeginUpdate stops the list from repainting for each item while it is rebuilt, and
			// EndUpdate repaints it once.
			lvwItemsList.BeginUpdate();
			// The list is cleared first, so calling this again rebuilds the list instead of adding
			// a second copy of each entry.
			lvwItemsList.Items.Clear();
			if ( m_loadcellList != null )
			{
				foreach ( Loadcell lc in m_loadcellList )
				{
					ListViewItem item = new ListViewItem();
					// LoadcellNumber is zero-based, so loadcell 0 is listed as "Load Cell #1".
					item.Text = "Load Cell #" + (lc.LoadcellNumber + 1);
					// The Tag carries the Loadcell object itself;
					// lvwItemsList_SelectedIndexChanged reads it back to find the selected
					// loadcell.
					item.Tag = lc;
					// Every entry uses the first image in imageList1.
					item.ImageIndex = 0;
					lvwItemsList.Items.Add( item );
				}
			}
			lvwItemsList.EndUpdate();
		}

		// ------------------------------------------------------------
		/// <summary>
		/// Size Column Header of Item List
		/// </summary>
		private void SizeListColumnHeader()
		{
			// Catch for no lvwItemsList.Width
			try
			{
				// The column is kept 20 pixels narrower than the list, leaving room for the
				// vertical scroll bar; a 140-pixel list gives a 120-pixel column.
				itemNameColumn.Width = lvwItemsList.Width - 20;
			}
			catch{}
		}

		#region IChildPrint Members

		// ------------------------------------------------------------
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			// Prints only the selected loadcell; this throws if no loadcell has been selected.
			return m_currentLoadcell.GetPrintData( pc );
		}

		#region IChildView Members

		// ------------------------------------------------------------
		public void SetView( ChildViewType newView )
		{
			// Layout is suspended while controls are added, removed and hidden, and ResumeLayout
			// performs it once at the end.
			this.SuspendLayout();

			// Only ControllerGraphics shows the tabs. Any other view type shows the text view, and
			// when a text view already exists the call changes nothing.
			if ( newView == ChildViewType.ControllerGraphics )
			{
				// Going back to the default view disposes the text view, so each switch to the
				// text view builds it again from current data.
				if ( m_rtfTextView != null )
				{
					m_rtfTextView.Visible = false;
					tabPanel.Controls.Remove( m_rtfTextView );
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else if ( m_rtfTextView == null )
			{
				// Hide
				tabSections.Visible = false;

				// Create new
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
				tabPanel.Controls.Add( m_rtfTextView );
				// The text covers the whole collection, not only the selected loadcell. It is a
				// snapshot taken here, so edits made afterwards appear only after switching back
				// to graphics and then to text again.
				m_rtfTextView.Text = m_loadcellList.GetTextViewData();
				m_rtfTextView.BackColor = SystemColors.Window;

				// Show
				m_rtfTextView.Visible = true;
			}
			this.ResumeLayout( true );
		}

		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults()
		{
			// With nothing selected, for example an empty list, defaults are not reloaded for any
			// loadcell.
			if ( m_currentLoadcell == null )
				return;

			// Defaults are reloaded for the whole collection, and LoadData then refreshes the
			// boxes for the selected loadcell.
			m_loadcellList.ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildSync Members

		// ------------------------------------------------------------
		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			DownloadErrorHandlerCallback downloadErrorHandler = this.DownloadScreenErrHandler;
			// The collection's result is returned to the caller as it is.
			return m_loadcellList.SendToIndicator( indicatorComm, downloadErrorHandler );
		}

		// ------------------------------------------------------------
		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			// LoadData runs whether or not the read succeeded, and only then is the status
			// returned.
			bool status = m_loadcellList.GetFromIndicator( indicatorComm );
			// Refreshes the text boxes so they show the values just read from the indicator rather
			// than the older ones.
			LoadData();
			return status;
		}

		#region IClipboard Members

		// ------------------------------------------------------------
		void IClipboard.Cut()
		{
			// If the text box has highlighted text, cut it
			if ( this.ActiveControl is TextBoxBase )
			{
				// Cut runs only when text is highlighted, the same condition that CanCut reports.
				TextBoxBase active = (TextBoxBase) this.ActiveControl;
				if ( active.SelectionLength > 0 )
					active.Cut();
			}
		}

		// ------------------------------------------------------------
		void IClipboard.Copy()
		{
			// If the text box has highlighted text, copy it
			if ( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase active = (TextBoxBase) this.ActiveControl;
				if ( active.SelectionLength > 0 )
					active.Copy();
			}
		}

		// ------------------------------------------------------------
		void IClipboard.Paste()
		{
			//Code to perform Paste
			if ( this.ActiveControl is TextBoxBase && Clipboard.ContainsText() )
				((TextBoxBase)this.ActiveControl).Paste();
		}

		// ------------------------------------------------------------
		void IClipboard.Undo()
		{
			//Code to perform Undo
			if ( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase active = (TextBoxBase) this.ActiveControl;
				// Undo runs only when the focused text box reports something to undo.
				if ( active.CanUndo )
					active.Undo();
			}
		}

		// ------------------------------------------------------------
		bool IClipboard.CanCut
		{
			get
			{
				// Cut is enabled only when a text box has focus and has a non-empty selection.
				return ( this.ActiveControl is TextBoxBase && (((TextBoxBase) this.ActiveControl).SelectionLength > 0) );
			}
		}

		// ------------------------------------------------------------
		bool IClipboard.CanCopy
		{
			get
			{
				return ( this.ActiveControl is TextBoxBase && (((TextBoxBase) this.ActiveControl).SelectionLength > 0) );
			}
		}

		// ------------------------------------------------------------
		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike Paste, this checks only the clipboard and not which control has focus.
				return Clipboard.ContainsText();
			}
		}

		// ------------------------------------------------------------
		bool IClipboard.CanUndo
		{
			get
			{
				// Undo is enabled only when the focused control is a text box that can undo.
				return ( this.ActiveControl is TextBoxBase && ((TextBoxBase) this.ActiveControl).CanUndo );
			}
		}
		#endregion
		#endregion

		#endregion

		/// <summary>
		/// New Settings handler. Sets background for titlebar when settings are changed.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// After the splitter moves, the list width changes, so the column is resized to match
			// it.
			SizeListColumnHeader();
		}

		private void lvwItemsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clearing or changing a selection first raises this event with nothing selected; that
			// pass is ignored so the previous loadcell stays current.
			if ( lvwItemsList.SelectedItems.Count > 0 )
			{
				// The "as" cast yields null when the Tag is not a Loadcell. The TextChanged and
				// Leave handlers then return early, and LoadData shows nothing.
				m_currentLoadcell = (lvwItemsList.SelectedItems[0]).Tag as Loadcell;
				// The tab caption follows the selection; selecting the first entry gives "Load
				// Cell #1 Properties".
				TabPage1.Text = lvwItemsList.SelectedItems[0].Text + " Properties";
				LoadData();
			}
		}

		// ------------------------------------------------------------
		private void uxName_TextChanged(object sender, EventArgs e)
		{
			// This returns while LoadData is filling the boxes or when nothing is selected, so the
			// loadcell is written only by user edits.
			if ( m_isLoading == true || m_currentLoadcell == null)
				return;

			try
			{
				m_currentLoadcell.Id = uxName.Text;
				// Setting the error text to an empty string removes the error icon next to the
				// box.
				ErrorProvider1.SetError(uxName, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxName, "Value out of range.");
			}
		}

		// ------------------------------------------------------------
		private void uxSerialNumber_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading == true || m_currentLoadcell == null)
				return;

			try
			{
				// Any exception from the SerialNumber setter is caught and shown as the error
				// icon, and no exception reaches the caller.
				m_currentLoadcell.SerialNumber = uxSerialNumber.Text;
				ErrorProvider1.SetError(uxSerialNumber, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxSerialNumber, "Value out of range.");
			}
		}

		// ------------------------------------------------------------
		private void uxSensitivity_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading == true || m_currentLoadcell == null)
				return;

			try
			{
				// Parsing uses the current culture, so the decimal separator typed must match the
				// Windows regional settings; a failed parse leaves the stored value unchanged and
				// shows the error icon.
				m_currentLoadcell.Sensitivity = Double.Parse(uxSensitivity.Text, CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxSensitivity, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxSensitivity, "Value out of range.");
			}
		}

		private void uxSensitivity_Leave(object sender, EventArgs e)
		{
			// Leave skips the reset when no loadcell is selected, because there is no stored value
			// to show.
			if ( m_currentLoadcell == null)
				return;

			// On leaving, the box is reset to the stored value, so text that failed to parse is
			// replaced by the last accepted value.
			uxSensitivity.Text = m_currentLoadcell.Sensitivity.ToString();
		}
		// ------------------------------------------------------------
		private void uxCapacity_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading == true || m_currentLoadcell == null)
				return;

			try
			{
				// Capacity follows the same pattern as Sensitivity: each keystroke is parsed in
				// the current culture, and only text that parses is stored.
				m_currentLoadcell.Capacity = Double.Parse(uxCapacity.Text, CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxCapacity, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxCapacity, "Value out of range.");
			}
		}

		private void uxCapacity_Leave(object sender, EventArgs e)
		{
			if ( m_currentLoadcell == null)
				return;

			// m_isLoading is not set here, so this assignment runs uxCapacity_TextChanged again,
			// which parses the text and clears any error icon.
			uxCapacity.Text = m_currentLoadcell.Capacity.ToString();
		}
		// ------------------------------------------------------------
		private void uxZero_TextChanged(object sender, EventArgs e)
		{
			// The same guard as the other text boxes keeps LoadData's own assignments from being
			// written back.
			if ( m_isLoading == true || m_currentLoadcell == null)
				return;

			try
			{
				// Zero takes whole numbers only; a decimal or a value outside the Int32 range is
				// rejected and flagged.
				m_currentLoadcell.Zero = Int32.Parse(uxZero.Text, CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(uxZero, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxZero, "Value out of range.");
			}
		}

		private void uxZero_Leave(object sender, EventArgs e)
		{
			if ( m_currentLoadcell == null)
				return;

			// Example: typing "12.5" fails Int32.Parse and shows the error icon, and leaving the
			// box puts back the last whole number that was stored, such as 0.
			uxZero.Text = m_currentLoadcell.Zero.ToString();
		}
		// ------------------------------------------------------------
		private void uxTrim_TextChanged(object sender, EventArgs e)
		{
			if ( m_isLoading == true || m_currentLoadcell == null)
				return;

			try
			{
				// The catch also covers exceptions thrown by the Trim setter, so a rejected value
				// shows the same "Value out of range." message as a parse failure.
				m_currentLoadcell.Trim = Double.Parse(uxTrim.Text, CultureInfo.CurrentCulture);
				// The error is cleared only after both the parse and the Trim setter succeed.
				ErrorProvider1.SetError(uxTrim, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxTrim, "Value out of range.");
			}
		}

		private void uxTrim_Leave(object sender, EventArgs e)
		{
			if ( m_currentLoadcell == null)
				return;

			// This resets the box to the stored Trim value, replacing any text that was not
			// accepted.
			uxTrim.Text = m_currentLoadcell.Trim.ToString();
		}
	}
	#endregion

}
