/*
 * Edits the source and the zero/span calibration values of each analog output in a collection. The
 * left list holds one item per AnalogData, and each item is tagged with that object. Selecting an
 * item makes it current, and LoadData copies its values into the General tab. Edits flow back
 * through the text and list change handlers directly into the current object. m_isLoading is set
 * while LoadData fills the controls, so those programmatic writes are not sent back. The host
 * drives everything else through the implemented interfaces: switching to a plain text view,
 * reloading defaults, printing, syncing with the indicator, and clipboard commands on the focused
 * text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{
	public class AnalogControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		private AnalogDataCollection m_analogCollection = null;
		private AnalogData m_currentAnalog = null;
		private RichTextBox m_rtfTextView = null;
		/// <summary>
		/// True only while LoadData fills the controls. The change handlers check it so that
		/// programmatic text and selection changes do not write into the model or mark it dirty.
		/// </summary>
		private bool m_isLoading = false;
		private AppSettings m_Settings;
		/// <summary>
		/// Maximum text length for the zero and span boxes. Once this length is reached, the
		/// key-press handlers swallow every further key except backspace.
		/// </summary>
		private const int TWEAK_LIMIT = 7;

		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListBox lstSource;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox txtTWZero;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.TextBox txtTWSpan;
		private System.Windows.Forms.ListView itemsList;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel tabPanel;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.ComponentModel.IContainer components;

		#region Constructor, Dispose
		/// <summary>
		/// The collection must be assigned before LoadList runs. Selecting the first item raises
		/// itemsList_SelectedIndexChanged, which sets the current analog and fills the tab. With an
		/// empty collection nothing is selected and the tab stays blank.
		/// </summary>
		public AnalogControl( AnalogDataCollection analogCollection )
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			SizeListColumnHeader();
			m_analogCollection = analogCollection;
			LoadList();
			if( itemsList.Items.Count > 0 )
			{
				itemsList.Items[ 0 ].Selected = true;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate for the same method and target compares equal, so this removes
				// the handler added in the constructor, and the settings object stops holding a
				// reference to this control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if ( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		
		#endregion Constructor

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnalogControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.txtTWSpan = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTWZero = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lstSource = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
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
			this.Panel1.Size = new System.Drawing.Size(680, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(680, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Analog Output";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.itemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(680, 452);
			this.Panel2.TabIndex = 1;
			// 
			// tabPanel
			// 
			this.tabPanel.AutoScroll = true;
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(152, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(520, 440);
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
			this.TabPage1.Controls.Add(this.txtTWSpan);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.txtTWZero);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.lstSource);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// txtTWSpan
			// 
			this.txtTWSpan.Location = new System.Drawing.Point(256, 88);
			this.txtTWSpan.Name = "txtTWSpan";
			this.txtTWSpan.Size = new System.Drawing.Size(184, 21);
			this.txtTWSpan.TabIndex = 13;
			this.txtTWSpan.Text = "";
			this.txtTWSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWSpan_KeyPress);
			this.txtTWSpan.TextChanged += new System.EventHandler(this.txtTWSpan_TextChanged);
			this.txtTWSpan.Leave += new System.EventHandler(this.txtTWSpan_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(256, 72);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 18);
			this.label7.TabIndex = 12;
			this.label7.Text = "Span Calibration";
			// 
			// txtTWZero
			// 
			this.txtTWZero.Location = new System.Drawing.Point(256, 40);
			this.txtTWZero.Name = "txtTWZero";
			this.txtTWZero.Size = new System.Drawing.Size(184, 21);
			this.txtTWZero.TabIndex = 11;
			this.txtTWZero.Text = "";
			this.txtTWZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWZero_KeyPress);
			this.txtTWZero.TextChanged += new System.EventHandler(this.txtTWZero_TextChanged);
			this.txtTWZero.Leave += new System.EventHandler(this.txtTWZero_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(256, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 18);
			this.label6.TabIndex = 10;
			this.label6.Text = "Zero Calibration";
			// 
			// lstSource
			// 
			this.lstSource.Location = new System.Drawing.Point(32, 40);
			this.lstSource.Name = "lstSource";
			this.lstSource.Size = new System.Drawing.Size(184, 134);
			this.lstSource.TabIndex = 1;
			this.lstSource.SelectedIndexChanged += new System.EventHandler(this.lstSource_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Source";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 440);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// itemsList
			// 
			this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																							this.itemNameColumn});
			this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemsList.HideSelection = false;
			this.itemsList.Location = new System.Drawing.Point(4, 4);
			this.itemsList.Name = "itemsList";
			this.itemsList.Size = new System.Drawing.Size(140, 440);
			this.itemsList.SmallImageList = this.imageList1;
			this.itemsList.TabIndex = 1;
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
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
			// AnalogControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.Panel2,
																																	this.Panel1});
			this.Name = "AnalogControl";
			this.Size = new System.Drawing.Size(680, 488);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Helper Methods

		/// <summary>
		/// When no analog is selected, the fields are left untouched. The source list is refilled
		/// with human-readable names, and the entry matching the current Source is selected.
		/// FindStringExact returns -1 when nothing matches, which leaves the list with no
		/// selection.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;
			if( m_currentAnalog != null )
			{
				lstSource.Items.Clear();
				lstSource.Items.AddRange( m_currentAnalog.Sources.HumanReadableArray );
				lstSource.SelectedIndex = lstSource.FindStringExact( m_currentAnalog.Source.ToString() );
				txtTWZero.Text = m_currentAnalog.TweakZero.ToString();
				txtTWSpan.Text = m_currentAnalog.TweakSpan.ToString();
			}
			m_isLoading = false;
		}
		
		/// <summary>
		/// Items are labelled one-based, so AnalogNumber 0 shows as "Analog #1". Each item's Tag
		/// keeps its AnalogData so a selection maps back to it. BeginUpdate/EndUpdate suppress
		/// repainting while the list is rebuilt.
		/// </summary>
		private void LoadList()
		{
			itemsList.BeginUpdate();
			itemsList.Items.Clear();
			foreach ( AnalogData iObject in m_analogCollection )
			{
			  ListViewItem i = new ListViewItem();
			  i.Text = "Analog #" + (iObject.AnalogNumber + 1);
			  i.ImageIndex = 0;
			  i.Tag = iObject;
			  itemsList.Items.Add( i );
			}
			itemsList.EndUpdate();
		}

		private void SizeListColumnHeader()
		{
			try
			{
				// Keeps the single column 20 pixels narrower than the list; for example, a
				// 140-pixel list gives a 120-pixel column. Any exception here is ignored.
				itemNameColumn.Width = ( itemsList.Width - 20 );
			}
			catch {}
		}

		private bool DownloadScreenErrHandler( string Command )
		{
			// Passed as the download error callback in SendToIndicator; it returns false for every
			// command.
			return false;
		}

		/// <summary>
		/// Reapplies the tile settings to the title whenever the shared settings change, matching
		/// what the constructor set.
		/// </summary>
		private void SettingsChanged( object sender, EventArgs e )
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
		
		#endregion Private Helper Methods

		#region Event Handlers For Child Controls

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// The list's width changes when the splitter moves, so the column is resized to follow
			// it.
			SizeListColumnHeader();
		}

		private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores the moment when the selection is empty during a change, so the current
			// analog stays as it was.
			if( itemsList.SelectedItems.Count > 0 )
			{
				m_currentAnalog = itemsList.SelectedItems[ 0 ].Tag as AnalogData;
				TabPage1.Text = itemsList.SelectedItems[ 0 ].Text + " Properties";
				LoadData();
			}
		}

		private void lstSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected human-readable name goes through the Source setter, which converts it
			// to its machine-readable form.
			if( !m_isLoading )
				m_currentAnalog.Source = lstSource.SelectedItem.ToString();
		}

		private void txtTWZero_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if( !m_isLoading )
				{
					m_currentAnalog.TweakZero = Convert.ToDouble( txtTWZero.Text );
					ErrorProvider1.SetError( txtTWZero, "" );
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment( txtTWZero, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtTWZero, "Value out of range" );
			}
		}

		private void txtTWZero_Leave(object sender, System.EventArgs e)
		{
			// Replaces whatever was typed with the model's value, so text left invalid reverts to
			// the last accepted number when focus leaves the box.
			if( m_currentAnalog != null )
				txtTWZero.Text = m_currentAnalog.TweakZero.ToString() ;			
		}

		private void txtTWZero_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyChar 8 is backspace, which is always allowed so a full box can be shortened. Any
			// other key is dropped once the text has TWEAK_LIMIT characters.
			if( e.KeyChar != 8 && txtTWZero.Text.Length >= TWEAK_LIMIT )
				e.Handled = true;		    
		}

		private void txtTWSpan_TextChanged(object sender, System.EventArgs e)
		{
			// Same handling as the zero box: parse failures and out-of-range values show an error
			// and leave TweakSpan unchanged.
			try
			{
				if( !m_isLoading )
				{
					m_currentAnalog.TweakSpan = Convert.ToDouble( txtTWSpan.Text );
					ErrorProvider1.SetError( txtTWSpan, "" );
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment( txtTWSpan, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtTWSpan, "Value out of range" );
			}		
		}

		private void txtTWSpan_Leave(object sender, System.EventArgs e)
		{
			if( m_currentAnalog != null )
				txtTWSpan.Text = m_currentAnalog.TweakSpan.ToString() ;			
		}

		private void txtTWSpan_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( e.KeyChar != 8 && txtTWSpan.Text.Length >= TWEAK_LIMIT )
				e.Handled = true;					
		}

		#endregion Event Handlers For Child Controls

		#region IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync Methods

		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			// The graphics view shows the tabs and disposes any text view. Any other view hides
			// the tabs and builds a rich text box filled once from the collection's text data. An
			// existing text view is kept as it is, so its text is only rebuilt after switching to
			// graphics and back.
			if( newView == ChildViewType.ControllerGraphics )
			{
				if ( m_rtfTextView != null )
				{
					m_rtfTextView.Visible = false;
					tabPanel.Controls.Remove( m_rtfTextView );
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				if( m_rtfTextView == null )
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
					tabPanel.Controls.Add( m_rtfTextView );
					string strTextData = m_analogCollection.GetTextViewData();
					m_rtfTextView.Text = strTextData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		
		void IReloadDefaults.ReloadDefaults()
		{
			// With no selected analog, which means an empty collection, nothing is reset.
			// Otherwise the collection reloads its defaults and the tab is refilled for the
			// current analog.
			if( m_currentAnalog == null )
				return;
			m_analogCollection.ReloadDefaults();
			LoadData();			
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_analogCollection).GetPrintData(pc);
		}

		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			DownloadErrorHandlerCallback downloadErrorHandlerCallback = new DownloadErrorHandlerCallback( DownloadScreenErrHandler );
			return m_analogCollection.SendToIndicator( indicatorComm, downloadErrorHandlerCallback );
		}

		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			bool downloadSucceeded = m_analogCollection.GetFromIndicator( indicatorComm );
			// Refreshes the tab so values just read from the indicator show for the selected
			// analog.
			LoadData();
			return downloadSucceeded;
		}

		void IClipboard.Cut()
		{
			// Clipboard actions apply only when the focused control is a text box or the rich text
			// view. Cut and Copy also need a non-empty selection.
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase activeControl = (TextBoxBase) this.ActiveControl;
				if( activeControl.SelectionLength > 0 )
					activeControl.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase activeControl = (TextBoxBase) this.ActiveControl;
				if( activeControl.SelectionLength > 0 )
					activeControl.Copy();
			}
		}

		void IClipboard.Paste()
		{
			if( this.ActiveControl is TextBoxBase && Clipboard.ContainsText() )
				((TextBoxBase) this.ActiveControl).Paste();
		}

		void IClipboard.Undo()
		{
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase activeControl = (TextBoxBase) this.ActiveControl;
				if( activeControl.CanUndo )
					activeControl.Undo();
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return this.ActiveControl is TextBoxBase && ((TextBoxBase) this.ActiveControl).SelectionLength > 0 ;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return this.ActiveControl is TextBoxBase && ((TextBoxBase) this.ActiveControl).SelectionLength > 0 ;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Depends only on whether the clipboard holds text. Paste itself also requires a
				// focused text box.
				return Clipboard.ContainsText() ;
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return this.ActiveControl is TextBoxBase && ((TextBoxBase) this.ActiveControl).CanUndo ;
			}
		}

		#endregion IChildView Members
	}
}
