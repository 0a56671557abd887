/*
 * A WinForms user control that edits the per-register settings held in the indicator's Id
 * collection. The left list gets one item per collection key, and selecting an item makes that Id
 * current and copies its units, under, target, over, tare, descriptions and product id into the
 * editors through LoadData. Each editor's change handler writes parsed input back into the current
 * Id, and m_isLoading stops those handlers from writing while LoadData fills the boxes. Leave
 * handlers redisplay the stored value. The explicit interface members switch to a plain-text view,
 * sync with the indicator, reload defaults, print, and run clipboard commands on the focused text
 * box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution.revcw90.v313.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90.v313
{
	public class IdControl : System.Windows.Forms.UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
	{
		private Indicator m_indicator;
		private IdCollection m_idCollection;
		private Library.AppSettings m_settings;
		/// <summary>
		/// The Id the editors show and write to. It is null until a list item is selected, and
		/// every change handler returns early while it is null.
		/// </summary>
		private Id m_currentId;
		/// <summary>
		/// True only while LoadData fills the editors, so the change handlers ignore text they did
		/// not get from the user.
		/// </summary>
		private bool m_isLoading;

		/// <summary>
		/// Exists only while a non-graphics view is shown; SetView uses null here to tell which
		/// view is active.
		/// </summary>
		private RichTextBox m_rtfTextView;

		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.Panel panel3;
		internal TabControl tabSections;
		internal TabPage TabPage1;
		internal Splitter splVSplitter;
		internal ListView itemsList;
		private Label label1;
		private ListBox unitsList;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private TextBox underTextBox;
		private TextBox targetTextBox;
		private TextBox overTextBox;
		private TextBox tareTextBox;
		private TextBox desc1TextBox;
		private TextBox desc2TextBox;
		private ColumnHeader columnHeader1;
		internal Library.TileLabel lblTitle;
		private TextBox numberTextBox;
		private Label label7;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent runs first because the later steps use its controls. SettingsChanged
		/// is called directly once so the current tile settings apply without waiting for an event.
		/// LoadData returns without change while no Id is current, so this call has an effect only
		/// if selecting the first item has already set one.
		/// </summary>
		public IdControl(Indicator indicator)
		{
      InitializeComponent();

			m_indicator = indicator;
			m_idCollection = m_indicator.Ids;
			m_settings = EVTADOR.Revolution.Library.AppSettings.Create();
			m_settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
			this.SettingsChanged(null, System.EventArgs.Empty);

			LoadIds();
			LoadData();
		}

		#region Private Methods
		/// <summary>
		/// Each item shows "REG " plus the key and keeps the key in Tag, which
		/// itemsList_SelectedIndexChanged uses to look up the Id. For example, key 3 appears as
		/// "REG 3". Ids that are not default are drawn in red.
		/// </summary>
		private void LoadIds()
		{
			this.itemsList.BeginUpdate();
			try
			{
				this.itemsList.Items.Clear();

				string[] Keys = m_idCollection.Keys;
				for (int i = 0; i < Keys.Length; ++i)
				{
					ListViewItem lvItem = new ListViewItem(string.Format("REG {0}", Keys[i]), 0);
					lvItem.Tag = Keys[i];

					if (!m_idCollection.GetId(Keys[i]).IsDefault)
					{
						lvItem.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						lvItem.ForeColor = System.Drawing.Color.Black;
					}

					this.itemsList.Items.Add(lvItem);
				}
				
				// With an empty collection, Items[0] throws ArgumentOutOfRangeException; EndUpdate
				// still runs through the finally block.
				this.itemsList.Items[0].Selected = true;
			}
			finally
			{
				this.itemsList.EndUpdate();
			}
		}

    private void LoadData()
		{
			if (this.m_currentId == null)
			{
				return;
			}
      
			m_isLoading = true;

      lblTitle.Text = string.Format("Register {0}", m_currentId.CommandSuffix); 

      // The units list is refilled from the parameter's readable choices, then the matching entry
      // is selected by exact text. If nothing matches, FindStringExact gives -1, which clears the
      // selection.
      LoadList(unitsList, (SerialCommandList)m_currentId["ID.UNITS"]);
      unitsList.SelectedIndex = unitsList.FindStringExact(m_currentId["ID.UNITS"].ToString());
      // Numbers are formatted in the current culture, the same culture the change handlers parse
      // with, so a shown value parses back unchanged.
      underTextBox.Text = m_currentId["ID.UNDER"].ToString(CultureInfo.CurrentCulture);
      targetTextBox.Text = m_currentId["ID.TARGET"].ToString(CultureInfo.CurrentCulture);
      overTextBox.Text = m_currentId["ID.OVER"].ToString(CultureInfo.CurrentCulture);
      tareTextBox.Text = m_currentId["ID.TARE"].ToString(CultureInfo.CurrentCulture);
      desc1TextBox.Text = m_currentId["ID.DESC1"].ToString();
      desc2TextBox.Text = m_currentId["ID.DESC2"].ToString();
			numberTextBox.Text = m_currentId["ID.PRODID"].ToString();

			m_isLoading = false;
		}

		/// <summary>
		/// The components container owns the image list and error provider, so disposing it
		/// releases them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.numberTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.desc2TextBox = new System.Windows.Forms.TextBox();
			this.desc1TextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tareTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.overTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.targetTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.underTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.unitsList = new System.Windows.Forms.ListBox();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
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
			this.Panel1.Size = new System.Drawing.Size(688, 36);
			this.Panel1.TabIndex = 2;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(688, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Ids";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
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
			this.Panel2.Controls.Add(this.itemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(688, 428);
			this.Panel2.TabIndex = 3;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(134, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(546, 416);
			this.panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(8, 8);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(456, 384);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.numberTextBox);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.desc2TextBox);
			this.TabPage1.Controls.Add(this.desc1TextBox);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.tareTextBox);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.overTextBox);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.targetTextBox);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.underTextBox);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.unitsList);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(448, 358);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// numberTextBox
			// 
			this.numberTextBox.Location = new System.Drawing.Point(24, 39);
			this.numberTextBox.Name = "numberTextBox";
			this.numberTextBox.Size = new System.Drawing.Size(176, 21);
			this.numberTextBox.TabIndex = 1;
			this.numberTextBox.TextChanged += new System.EventHandler(this.numberTextBox_TextChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(24, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(176, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Product ID";
			// 
			// desc2TextBox
			// 
			this.desc2TextBox.Location = new System.Drawing.Point(245, 208);
			this.desc2TextBox.MaxLength = 32;
			this.desc2TextBox.Name = "desc2TextBox";
			this.desc2TextBox.Size = new System.Drawing.Size(176, 21);
			this.desc2TextBox.TabIndex = 14;
			this.desc2TextBox.TextChanged += new System.EventHandler(this.desc2TextBox_TextChanged);
			this.desc2TextBox.Leave += new System.EventHandler(this.desc2TextBox_Leave);
			// 
			// desc1TextBox
			// 
			this.desc1TextBox.Location = new System.Drawing.Point(245, 184);
			this.desc1TextBox.MaxLength = 32;
			this.desc1TextBox.Name = "desc1TextBox";
			this.desc1TextBox.Size = new System.Drawing.Size(176, 21);
			this.desc1TextBox.TabIndex = 13;
			this.desc1TextBox.TextChanged += new System.EventHandler(this.desc1TextBox_TextChanged);
			this.desc1TextBox.Leave += new System.EventHandler(this.desc1TextBox_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(245, 168);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "Description";
			// 
			// tareTextBox
			// 
			this.tareTextBox.Location = new System.Drawing.Point(245, 128);
			this.tareTextBox.Name = "tareTextBox";
			this.tareTextBox.Size = new System.Drawing.Size(176, 21);
			this.tareTextBox.TabIndex = 11;
			this.tareTextBox.TextChanged += new System.EventHandler(this.tareTextBox_TextChanged);
			this.tareTextBox.Leave += new System.EventHandler(this.tareTextBox_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(245, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "Tare";
			// 
			// overTextBox
			// 
			this.overTextBox.Location = new System.Drawing.Point(24, 200);
			this.overTextBox.Name = "overTextBox";
			this.overTextBox.Size = new System.Drawing.Size(176, 21);
			this.overTextBox.TabIndex = 7;
			this.overTextBox.TextChanged += new System.EventHandler(this.overTextBox_TextChanged);
			this.overTextBox.Leave += new System.EventHandler(this.overTextBox_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(24, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Over";
			// 
			// targetTextBox
			// 
			this.targetTextBox.Location = new System.Drawing.Point(24, 145);
			this.targetTextBox.Name = "targetTextBox";
			this.targetTextBox.Size = new System.Drawing.Size(176, 21);
			this.targetTextBox.TabIndex = 5;
			this.targetTextBox.TextChanged += new System.EventHandler(this.targetTextBox_TextChanged);
			this.targetTextBox.Leave += new System.EventHandler(this.targetTextBox_Leave);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(24, 129);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Target";
			// 
			// underTextBox
			// 
			this.underTextBox.Location = new System.Drawing.Point(24, 91);
			this.underTextBox.Name = "underTextBox";
			this.underTextBox.Size = new System.Drawing.Size(176, 21);
			this.underTextBox.TabIndex = 3;
			this.underTextBox.TextChanged += new System.EventHandler(this.underTextBox_TextChanged);
			this.underTextBox.Leave += new System.EventHandler(this.underTextBox_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(24, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Under";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(245, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "Units";
			// 
			// unitsList
			// 
			this.unitsList.Location = new System.Drawing.Point(245, 39);
			this.unitsList.Name = "unitsList";
			this.unitsList.Size = new System.Drawing.Size(176, 56);
			this.unitsList.TabIndex = 9;
			this.unitsList.SelectedIndexChanged += new System.EventHandler(this.unitsList_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(128, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 416);
			this.splVSplitter.TabIndex = 2;
			this.splVSplitter.TabStop = false;
			// 
			// itemsList
			// 
			this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemsList.HideSelection = false;
			this.itemsList.Location = new System.Drawing.Point(4, 4);
			this.itemsList.Name = "itemsList";
			this.itemsList.Size = new System.Drawing.Size(124, 416);
			this.itemsList.SmallImageList = this.imageList1;
			this.itemsList.TabIndex = 1;
			this.itemsList.UseCompatibleStateImageBehavior = false;
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 100;
			// 
			// IdControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "IdControl";
			this.Size = new System.Drawing.Size(688, 464);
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

		/// <summary>
		/// Copies the tile background set and image index from the settings to the title label; it
		/// runs at construction and again on each SettingsChanged event.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			this.lblTitle.TileImage = this.m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = this.m_settings.TileImageIndex;
		}

		/// <summary>
		/// Accepts only a ListBox or a ComboBox and throws ApplicationException for anything else.
		/// BeginUpdate and EndUpdate keep the control from repainting while its items are replaced.
		/// </summary>
		private void LoadList(System.Windows.Forms.ListControl listControl, SerialCommandList command)
		{
			if (listControl is System.Windows.Forms.ListBox)
			{
				System.Windows.Forms.ListBox lstControl = (System.Windows.Forms.ListBox)listControl;
				lstControl.BeginUpdate();
				lstControl.Items.Clear();
				lstControl.Items.AddRange(command.ParameterList.HumanReadableArray);
				lstControl.EndUpdate();
				return;
			}

			if (listControl is System.Windows.Forms.ComboBox)
			{
				System.Windows.Forms.ComboBox cmbControl = (System.Windows.Forms.ComboBox)listControl;
				cmbControl.BeginUpdate();
				cmbControl.Items.Clear();
				cmbControl.Items.AddRange(command.ParameterList.HumanReadableArray);
				cmbControl.EndUpdate();
				return;
			}

			throw new ApplicationException("Control type must be a listbox or combobox");
		}

		/// <summary>
		/// Passed as the download error callback in SendToIndicator; it returns false for every
		/// command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
		#endregion

		#region IChildView members
		/// <summary>
		/// ControllerGraphics disposes any text view and shows the editors again. Any other view
		/// hides the editors and fills a new RichTextBox from the collection's GetTextViewData.
		/// That box is built only when none exists, so moving between two non-graphics views keeps
		/// the first text.
		/// </summary>
		void IChildView.SetView(EVTADOR.Revolution.Interfaces.ChildViewType newView)
		{
			this.SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					this.m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(this.m_rtfTextView);
					this.m_rtfTextView.Dispose();
					this.m_rtfTextView = null;
				}

				this.tabSections.Visible = true;
				this.splVSplitter.Visible = true;
				this.itemsList.Visible = true;
				this.panel3.Visible = true;
			}
			else
			{
				if (m_rtfTextView == null)
				{
					this.tabSections.Visible = false;
					this.splVSplitter.Visible = false;
					this.itemsList.Visible = false;
					this.panel3.Visible = false;

					this.m_rtfTextView = new RichTextBox();
					this.m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					this.m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					this.Panel2.Controls.Add(this.m_rtfTextView);
            
					StringBuilder sb = new StringBuilder();
					sb.Append(m_idCollection.GetTextViewData());

					m_rtfTextView.Text = sb.ToString();
					this.m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					this.m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		#endregion
		#region IChildSync members
		/// <summary>
		/// Wraps DownloadScreenErrHandler in a delegate and returns the collection's own success
		/// result.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			bool success;

			DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			success = this.m_idCollection.SendToIndicator(indicatorComm, errHandler);
			return success;
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Only the editors are refilled here, while list colours stay as LoadIds set them.
			bool result = m_idCollection.GetFromIndicator(indicatorComm, true); 
			LoadData();
			return result;
		}
		#endregion
		#region IReloadDefaults members
		/// <summary>
		/// As in GetFromIndicator, LoadIds is not run again, so item colours keep their earlier
		/// default or non-default state.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_idCollection.ReloadDefaults();
			LoadData();
		}
		#endregion
		#region IChildPrint Implementation
		/// <summary>
		/// The interface lookup ignores case. If the collection does not implement IChildPrint, an
		/// empty string is returned.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string retString = "";

			if (m_idCollection.GetType().GetInterface("IChildPrint", true) != null)
			{
				retString = ((IChildPrint)m_idCollection).GetPrintData(pc);
			}

			return retString;
		}
		#endregion

		#region IClipboard Implementation
		/// <summary>
		/// Cut and copy are offered only when the focused child is a text box with a non-empty
		/// selection.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		/// <summary>
		/// This checks only the clipboard; Paste itself also needs a focused text box.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo);
			}
		}

		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txt = (TextBoxBase)ActiveControl;
				if (txt.SelectionLength > 0) txt.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txt = (TextBoxBase)ActiveControl;
				if (txt.SelectionLength > 0) txt.Copy();
			}
		}

		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase && Clipboard.ContainsText())
			{
				((TextBoxBase)ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txt = (TextBoxBase)ActiveControl;
				if (txt.CanUndo) txt.Undo();
			}
		}

		#endregion

		#region Control Events
		/// <summary>
		/// A ListBox's Text is the selected item's text, so the readable unit name is stored as the
		/// value.
		/// </summary>
		private void unitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (this.m_currentId == null)
			{
				return;
			}

      m_currentId["ID.UNITS"].Value = this.unitsList.Text;
		}

		/// <summary>
		/// Text that does not parse is ignored: the stored value stays, and no error is shown. The
		/// error mark appears only when the Value assignment throws. For example, in an en-US
		/// culture "12.5" stores 12.5, but "12,5" fails because NumberStyles.Float does not allow
		/// thousands separators.
		/// </summary>
		private void underTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (this.m_currentId == null)
			{
				return;
			}

			try
			{
				double value;
				if (double.TryParse(this.underTextBox.Text,NumberStyles.Float,CultureInfo.CurrentCulture, out value))
				{
          m_currentId["ID.UNDER"].Value = value;
					ErrorProvider1.SetError(underTextBox, "");

				}

			}
			catch
			{
				ErrorProvider1.SetError(underTextBox, "Enter a valid value.");
			}
		}

		/// <summary>
		/// Replaces whatever was typed with the stored value, so unparsed input such as "abc"
		/// reverts to the last good number when focus leaves.
		/// </summary>
		private void underTextBox_Leave(object sender, System.EventArgs e)
		{
			this.underTextBox.Text = m_currentId["ID.UNDER"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Same parse-then-store pattern as the under box, for the target value.
		/// </summary>
		private void targetTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (this.m_currentId == null)
			{
				return;
			}

			try
			{
				double value;
				if (double.TryParse(this.targetTextBox.Text,NumberStyles.Float,CultureInfo.CurrentCulture, out value))
				{
					m_currentId["ID.TARGET"].Value = value;
					ErrorProvider1.SetError(targetTextBox, "");

				}

			}
			catch
			{
				ErrorProvider1.SetError(targetTextBox, "Enter a valid value.");
			}
		}

		private void targetTextBox_Leave(object sender, System.EventArgs e)
		{
			this.targetTextBox.Text = m_currentId["ID.TARGET"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Same parse-then-store pattern as the under box, for the over value.
		/// </summary>
		private void overTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (this.m_currentId == null)
			{
				return;
			}

			try
			{
				double value;
				if (double.TryParse(this.overTextBox.Text,NumberStyles.Float,CultureInfo.CurrentCulture, out value))
				{
          m_currentId["ID.OVER"].Value = value;
					ErrorProvider1.SetError(overTextBox, "");

				}

			}
			catch
			{
				ErrorProvider1.SetError(overTextBox, "Enter a valid value.");
			}
		}

		private void overTextBox_Leave(object sender, System.EventArgs e)
		{
			this.overTextBox.Text = m_currentId["ID.OVER"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Same parse-then-store pattern as the under box, for the tare value.
		/// </summary>
		private void tareTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (this.m_currentId == null)
			{
				return;
			}

			try
			{
				double value;
				if (double.TryParse(this.tareTextBox.Text,NumberStyles.Float,CultureInfo.CurrentCulture, out value))
				{
					m_currentId["ID.TARE"].Value = value;
					ErrorProvider1.SetError(tareTextBox, "");

				}

			}
			catch
			{
				ErrorProvider1.SetError(tareTextBox, "Enter a valid value.");
			}
		}
		private void tareTextBox_Leave(object sender, System.EventArgs e)
		{
			this.tareTextBox.Text = m_currentId["ID.TARE"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The raw text is stored unparsed; the box limits input to 32 characters. An exception
		/// from the Value setter shows the error mark.
		/// </summary>
		private void desc1TextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (this.m_currentId == null)
			{
				return;
			}

			try
			{
				this.m_currentId["ID.DESC1"].Value = this.desc1TextBox.Text;
				ErrorProvider1.SetError(desc1TextBox, "");
			}
			catch
			{
				ErrorProvider1.SetError(this.desc1TextBox, "Enter a valid value.");
			}
		}

		/// <summary>
		/// Redisplays what the Id holds once focus leaves.
		/// </summary>
		private void desc1TextBox_Leave(object sender, System.EventArgs e)
		{
			this.desc1TextBox.Text = this.m_currentId["ID.DESC1"].ToString();
		}

		private void desc2TextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			if (this.m_currentId == null)
			{
				return;
			}

			try
			{
				this.m_currentId["ID.DESC2"].Value = this.desc2TextBox.Text;
				ErrorProvider1.SetError(desc2TextBox, "");
			}
			catch
			{
				ErrorProvider1.SetError(this.desc2TextBox, "Enter a valid value.");
			}
		}

		private void desc2TextBox_Leave(object sender, System.EventArgs e)
		{
			this.desc2TextBox.Text = this.m_currentId["ID.DESC2"].ToString();
		}


		/// <summary>
		/// Clearing the selection, or an item with no string Tag, leaves the current Id and the
		/// editors unchanged.
		/// </summary>
		private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.itemsList.SelectedItems.Count > 0)
			{
        string key = this.itemsList.SelectedItems[0].Tag as string;
        if (key != null)
        {
          m_currentId = m_idCollection.GetId(key);
          this.LoadData();
        }
			}
		}

    /// <summary>
    /// NumberStyles.Integer allows only a sign and surrounding whitespace, so "12.0" or "1,000"
    /// does not parse and is ignored. This box has no Leave handler, so unparsed text stays on
    /// screen.
    /// </summary>
    private void numberTextBox_TextChanged(object sender, EventArgs e)
    {
      if (m_isLoading)
      {
        return;
      }
      if (this.m_currentId == null)
      {
        return;
      }

      try
      {
        int value;
        if (int.TryParse(this.numberTextBox.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
        {
          m_currentId["ID.PRODID"].Value = value;
          ErrorProvider1.SetError(numberTextBox, "");

        }

      }
      catch
      {
        ErrorProvider1.SetError(numberTextBox, "Enter a valid value.");
      }

    }
		#endregion
	}
}
