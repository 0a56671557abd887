/*
 * A Windows Forms editor for a collection of DigitalIo items. The left list view shows one row per
 * item, and selecting a row makes that item current and fills the two combo boxes from its
 * function and scale source lists. Combo changes are written back through the item's property
 * setters, and any exception they throw shows "Invalid Selection" on the error provider. The
 * m_isLoading flag stops those writes while the combos are being refilled. SetView swaps the tab
 * pages for a rich text view of the collection, and the sync, print and reload members pass their
 * work to the collection or the current item before refreshing the combos.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	/// <summary>
	/// Editor for the indicator's digital I/O settings.
	/// </summary>
	public class DigIOControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults,
		IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The collection given to the constructor. It is the source of the list rows and the
		/// target of sync, reload and the text view. LoadList skips it when null.
		/// </summary>
		private DigioCollection m_digitalIoList;
		/// <summary>
		/// The item behind the selected row. It is null until a row is selected, and the combo
		/// handlers, LoadData, printing and ReloadDefaults do nothing while it is null.
		/// </summary>
		private DigitalIo m_currentDigitalIo = null;
		/// <summary>
		/// Exists only while the text view is shown. Switching back to the graphics view disposes
		/// it and sets it back to null.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView = null;
		private AppSettings m_Settings;
		/// <summary>
		/// True while LoadData refills the combos, so their SelectedIndexChanged handlers do not
		/// write the half-loaded values back into the item.
		/// </summary>
		private bool m_isLoading = false;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.ListView lvwItemsList;
		private System.Windows.Forms.Panel tabPanel;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Label label7;
		internal System.Windows.Forms.Label label4;
		private System.Windows.Forms.ImageList imageList1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.ComboBox uxSource;
		private System.Windows.Forms.ComboBox uxFunction;
		private System.ComponentModel.IContainer components;

		public DigIOControl(DigioCollection digioCollection)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// get the app settings
			m_Settings = AppSettings.Create();

			// register to know about changes
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			// force the size of our column headers
			SizeListColumnHeader();

			// add the source object
			m_digitalIoList = digioCollection;

			// LoadList must run after m_digitalIoList is assigned. Selecting row 0 next raises
			// lvwItemsList_SelectedIndexChanged, which loads the first item's values into the
			// combos at startup.
			LoadList();

			// init
			if(lvwItemsList.Items.Count > 0)
				lvwItemsList.Items[0].Selected = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// remove our event handler
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DigIOControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.uxSource = new System.Windows.Forms.ComboBox();
			this.uxFunction = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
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
			this.Panel1.TabIndex = 0;
			//
			// lblTitle
			//
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", ((System.Single)(12)), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(672, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Digital I/O";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Panel2
			//
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.lvwItemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", ((System.Single)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(672, 492);
			this.Panel2.TabIndex = 1;
			//
			// tabPanel
			//
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(152, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(512, 480);
			this.tabPanel.TabIndex = 2;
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
			this.TabPage1.Controls.Add(this.uxSource);
			this.TabPage1.Controls.Add(this.uxFunction);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Inputs";
			//
			// uxSource
			//
			this.uxSource.Location = new System.Drawing.Point(32, 112);
			this.uxSource.Name = "uxSource";
			this.uxSource.TabIndex = 3;
			this.uxSource.SelectedIndexChanged += new System.EventHandler(this.uxSource_SelectedIndexChanged);
			//
			// uxFunction
			//
			this.uxFunction.Location = new System.Drawing.Point(32, 40);
			this.uxFunction.Name = "uxFunction";
			this.uxFunction.TabIndex = 1;
			this.uxFunction.SelectedIndexChanged += new System.EventHandler(this.uxFunction_SelectedIndexChanged);
			//
			// label7
			//
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(32, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Function";
			//
			// label4
			//
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(32, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 2;
			this.label4.Text = "Scale Source";
			//
			// splitter1
			//
			this.splitter1.Font = new System.Drawing.Font("Tahoma", ((System.Single)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 480);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			//
			// lvwItemsList
			//
			this.lvwItemsList.AllowColumnReorder = true;
			this.lvwItemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.itemNameColumn});
			this.lvwItemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwItemsList.Font = new System.Drawing.Font("Tahoma", ((System.Single)(8.25F)), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			//
			// DigIOControl
			//
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "DigIOControl";
			this.Size = new System.Drawing.Size(672, 528);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		// local methods to our form
		private bool DownloadScreenErrHandler(string Command)
		{
			// Always returns false, whatever the command. It is the callback handed to the
			// collection's SendToIndicator.
			return false;
		}


		private void LoadData()
		{
			if(m_currentDigitalIo == null)
				return;

			// Clearing the items and setting SelectedIndex both raise SelectedIndexChanged, and
			// this flag makes those handlers return early.
			m_isLoading = true;

			// load our value into the combo
			uxFunction.Items.Clear();
			uxFunction.Items.AddRange(m_currentDigitalIo.FunctionList.HumanReadableArray);
			// FindStringExact returns -1 when the stored value is not in the list, which leaves
			// the combo with no selection.
			uxFunction.SelectedIndex = uxFunction.FindStringExact(m_currentDigitalIo.Function);

			// load our value into the combo
			uxSource.Items.Clear();
			uxSource.Items.AddRange(m_currentDigitalIo.ScaleSourceList.HumanReadableArray);
			uxSource.SelectedIndex = uxSource.FindStringExact(m_currentDigitalIo.Source);

			m_isLoading = false;
		}


		private void LoadList()
		{
			// BeginUpdate and EndUpdate hold off repainting while all the rows are rebuilt.
			lvwItemsList.BeginUpdate();
			lvwItemsList.Items.Clear();

			// load up the digital I/Os
			if(m_digitalIoList != null)
			{
				foreach(DigitalIo digio in m_digitalIoList)
				{
					ListViewItem item = new ListViewItem();
					// Numbers shown to the user are one-based, so DigitalIoNumber 0 appears as
					// "Digital I/O #1". The Tag keeps the DigitalIo for the selection handler.
					item.Text = "Digital I/O #" + (digio.DigitalIoNumber+1).ToString();
					item.Tag = digio;
					
					item.ImageIndex = 0;

					// add it
					lvwItemsList.Items.Add(item);
				}
			}

			lvwItemsList.EndUpdate();
		}

		private void SizeListColumnHeader()
		{
			try
			{
				// Leaves 20 pixels of the list width free, so a 140-pixel list gets a 120-pixel
				// column. Any exception while sizing is ignored.
				itemNameColumn.Width = lvwItemsList.Width - 20;
			}
			catch {}
		}

		// be notified when we should refetch our settings
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			SizeListColumnHeader();
		}

		#region List Handlers
		private void lvwItemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection is cleared, with zero rows selected. In that
			// case the current item and the combos stay as they were.
			if(lvwItemsList.SelectedItems.Count > 0)
			{
				m_currentDigitalIo = lvwItemsList.SelectedItems[0].Tag as DigitalIo;

				// For example, the tab title becomes "Digital I/O #2 Properties".
				TabPage1.Text = lvwItemsList.SelectedItems[0].Text + " Properties";

				LoadData();
			}
		}
		#endregion

		#region Combo Handlers
		private void uxFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || m_currentDigitalIo == null) return;

			try
			{
				// The setter maps the displayed text to its machine value and throws
				// ArgumentOutOfRangeException when the text is not in the list. A successful write
				// clears the error icon.
				m_currentDigitalIo.Function = uxFunction.Text;
				ErrorProvider1.SetError(uxFunction, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxFunction, "Invalid Selection");
			}
		}

		private void uxSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || m_currentDigitalIo == null) return;

			try
			{
				// Works the same way as the function combo, but goes through the item's Source
				// setter and the scale source list.
				m_currentDigitalIo.Source = uxSource.Text;
				ErrorProvider1.SetError(uxSource, "");
			}
			catch
			{
				ErrorProvider1.SetError(uxSource, "Invalid Selection");
			}
		}
		#endregion

		#region IChildView
		// IChildView Members
		public void SetView(ChildViewType newView)
		{
			// change views
			this.SuspendLayout();
			// In the graphics view the text box is removed and disposed and the tabs are shown
			// again. In any other view the text box is built only once.
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					tabPanel.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				if(m_rtfTextView == null)
				{
					tabSections.Visible = false;

					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
					tabPanel.Controls.Add(m_rtfTextView);

					// The text is read once, when the view is created, and is not refreshed while
					// the view stays open.
					m_rtfTextView.Text = m_digitalIoList.GetTextViewData();
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;

					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout();
		}
		#endregion

		#region IReloadDefaults
		void IReloadDefaults.ReloadDefaults()
		{
			// Nothing is reset when no row is selected. Otherwise defaults are reloaded for every
			// item in the collection, but only the current item's combos are refreshed.
			if(m_currentDigitalIo == null)
				return;

			// ok, reload all 
			m_digitalIoList.ReloadDefaults();
			LoadData();
		}
		#endregion

		#region IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Prints only the selected digital I/O, not the whole collection; nothing when none is selected.
			if (m_currentDigitalIo == null)
				return String.Empty;
			return m_currentDigitalIo.GetPrintData(pc);
		}
		#endregion

		#region IChildSync

		// IChildSync Members
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback dlgt = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			// The collection's return value is passed straight back to the caller.
			return m_digitalIoList.SendToIndicator(indicatorComm, dlgt);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// get the data
			bool ret = m_digitalIoList.GetFromIndicator(indicatorComm);
			// Refreshes the combos for the current item after the fetch and returns the
			// collection's result whatever it was.
			LoadData();

			// return our result
			return ret;
		}

		#endregion

		#region IClipboard
		// IClipboard Members
		bool IClipboard.CanCut
		{
			get
			{
				// Cut is allowed only when the focused control is a text box that has selected
				// text. Copy and Undo use the same text box test.
				return (ActiveControl is System.Windows.Forms.TextBoxBase && 
					((System.Windows.Forms.TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return (ActiveControl is System.Windows.Forms.TextBoxBase && 
					((System.Windows.Forms.TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Checks only whether the clipboard holds text. Paste additionally requires the
				// focused control to be a text box.
				return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return (ActiveControl is System.Windows.Forms.TextBoxBase && 
					((System.Windows.Forms.TextBoxBase)ActiveControl).CanUndo);
			}
		}

		void IClipboard.Cut()
		{
			if(ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase tbBoxBase = (System.Windows.Forms.TextBoxBase)ActiveControl;
				if(tbBoxBase.SelectionLength > 0)
				{
					tbBoxBase.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if(ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase tbBoxBase = (System.Windows.Forms.TextBoxBase)ActiveControl;
				if(tbBoxBase.SelectionLength > 0)
				{
					tbBoxBase.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			if(ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				// Pastes only plain text, so the clipboard is checked again at the moment of
				// pasting.
				if(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
				{
					((System.Windows.Forms.TextBoxBase)ActiveControl).Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if(ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase tbBoxBase = (System.Windows.Forms.TextBoxBase)ActiveControl;
				if(tbBoxBase.CanUndo)
				{
					tbBoxBase.Undo();
				}
			}
		}
		#endregion
	}
} // end of namespace
