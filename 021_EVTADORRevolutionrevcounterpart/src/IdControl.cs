/*
 * A WinForms user control for editing the register entries in an indicator's Ids collection, one
 * register at a time. The constructor takes the collection from the indicator and fills the left
 * list with one item per key. Selecting an item sets m_currentId, and LoadData then copies that
 * entry's "ID.*" values into the edit boxes. Each box's TextChanged handler checks the text and
 * writes it into the same key of m_currentId, and its Leave handler redisplays the stored value,
 * so text that was rejected is replaced by the stored value. m_isLoading suppresses write-back
 * while LoadData fills the boxes, and the interface members pass syncing, default reload, printing
 * and the text view to the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcounterpart.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart
{
	/// <summary>
	/// Serves as an editable child view that can also sync with the indicator, reload defaults,
	/// print, and carry out clipboard commands on its focused text box.
	/// </summary>
	public class IdControl : System.Windows.Forms.UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
	{
		private Indicator m_indicator;
        private IdCollection m_idCollection;
        private AppSettings m_settings;
        /// <summary>
        /// Stays null until a list selection sets it, and each TextChanged handler returns early
        /// while it is null.
        /// </summary>
        private Id m_currentId;
        /// <summary>
        /// True only while LoadData is assigning box texts, so the TextChanged handlers it triggers
        /// don't write the values straight back.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while a non-graphics view is shown; SetView creates it and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;

		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		private Panel panel3;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Splitter splVSplitter;
		internal System.Windows.Forms.ListView itemsList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox unitsList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox underTextBox;
		private System.Windows.Forms.TextBox targetTextBox;
		private System.Windows.Forms.TextBox overTextBox;
		private System.Windows.Forms.TextBox tareTextBox;
		private System.Windows.Forms.TextBox desc1TextBox;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        private TextBox codeTextBox;
        private Label label7;
        private TextBox quantityTextBox;
        private Label label8;
        private TextBox unitWeightTextBox;
        private Label label9;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Order matters: the collection must be set before LoadIds reads its keys. LoadData
		/// returns without filling anything if no selection has set m_currentId yet.
		/// </summary>
		public IdControl(Indicator indicator)
		{
			InitializeComponent();
			m_indicator = indicator;
			m_idCollection = m_indicator.Ids;
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			// Applies the current tile settings once now, because the handler otherwise runs only
			// when settings change later.
			SettingsChanged(null, EventArgs.Empty);
			LoadIds();
			LoadData();
		}

		/// <summary>
		/// Builds one list item per collection key, labelled "REG &lt;key&gt;", with the raw key in
		/// Tag for the lookup in itemsList_SelectedIndexChanged.
		/// </summary>
		private void LoadIds()
		{
			itemsList.BeginUpdate();
			try
			{
				itemsList.Items.Clear();
				string[] keys = m_idCollection.Keys;
				for (int i =0; i < keys.Length;i++)
				{
					ListViewItem item = new ListViewItem(String.Format("REG {0}",keys[i]),0);
					item.Tag = keys[i];
                    // Entries that differ from their defaults are shown in red, and default ones
                    // in black.
                    if (!m_idCollection.GetId(keys[i]).IsDefault)
                    {
                        item.ForeColor = Color.Red;
                    }
                    else
                    {
                        item.ForeColor = Color.Black;
                    }
					itemsList.Items.Add(item);
				}
				// If the collection has no keys, indexing item 0 throws, and the finally block
				// still ends the update.
				itemsList.Items[0].Selected = true;
			}
			finally
			{
				itemsList.EndUpdate();
			}
		}

		private void LoadData()
		{
			if (m_currentId == null)
				return;
			
			m_isLoading = true;

			lblTitle.Text = String.Format("Register {0}",m_currentId.CommandSuffix);
            codeTextBox.Text = m_currentId["ID.CODE"].ToString();
            desc1TextBox.Text = m_currentId["ID.DESC"].ToString();
            underTextBox.Text = m_currentId["ID.LOCATION"].ToString(CultureInfo.CurrentCulture);
            targetTextBox.Text = m_currentId["ID.LOT"].ToString(CultureInfo.CurrentCulture);
            overTextBox.Text = m_currentId["ID.PARTNUMBER"].ToString(CultureInfo.CurrentCulture);
            quantityTextBox.Text = m_currentId["ID.QUANTITY"].ToString(CultureInfo.CurrentCulture);
            // Fills the units list with the command's readable parameter names first, so the
            // stored unit text can be found among them.
            LoadList(unitsList, (SerialCommandList)m_currentId["ID.UNITS"]);
            // FindStringExact returns -1 when the stored text matches no entry, and that clears
            // the selection.
            unitsList.SelectedIndex = unitsList.FindStringExact(m_currentId["ID.UNITS"].ToString());
            tareTextBox.Text = m_currentId["ID.TARE"].ToString(CultureInfo.CurrentCulture);
            unitWeightTextBox.Text = m_currentId["ID.UNITWEIGHT"].ToString(CultureInfo.CurrentCulture);

			m_isLoading = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(IdControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.codeTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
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
			this.quantityTextBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.unitWeightTextBox = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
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
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.TabPage1.Controls.Add(this.unitWeightTextBox);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.quantityTextBox);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.codeTextBox);
			this.TabPage1.Controls.Add(this.label7);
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
			// codeTextBox
			// 
			this.codeTextBox.Location = new System.Drawing.Point(24, 39);
			this.codeTextBox.MaxLength = 32;
			this.codeTextBox.Name = "codeTextBox";
			this.codeTextBox.Size = new System.Drawing.Size(176, 21);
			this.codeTextBox.TabIndex = 1;
			this.codeTextBox.TextChanged += new System.EventHandler(this.numberTextBox_TextChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(24, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(176, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Code";
			// 
			// desc1TextBox
			// 
			this.desc1TextBox.Location = new System.Drawing.Point(24, 98);
			this.desc1TextBox.MaxLength = 32;
			this.desc1TextBox.Name = "desc1TextBox";
			this.desc1TextBox.Size = new System.Drawing.Size(176, 21);
			this.desc1TextBox.TabIndex = 3;
			this.desc1TextBox.TextChanged += new System.EventHandler(this.desc1TextBox_TextChanged);
			this.desc1TextBox.Leave += new System.EventHandler(this.desc1TextBox_Leave);
			
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(24, 79);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Description";
			// 
			// tareTextBox
			// 
			this.tareTextBox.Location = new System.Drawing.Point(242, 149);
			this.tareTextBox.Name = "tareTextBox";
			this.tareTextBox.Size = new System.Drawing.Size(176, 21);
			this.tareTextBox.TabIndex = 15;
			this.tareTextBox.TextChanged += new System.EventHandler(this.tareTextBox_TextChanged);
			this.tareTextBox.Leave += new System.EventHandler(this.tareTextBox_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(242, 133);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "Tare";
			// 
			// overTextBox
			// 
			this.overTextBox.Location = new System.Drawing.Point(24, 258);
			this.overTextBox.MaxLength = 32;
			this.overTextBox.Name = "overTextBox";
			this.overTextBox.Size = new System.Drawing.Size(176, 21);
			this.overTextBox.TabIndex = 9;
			this.overTextBox.TextChanged += new System.EventHandler(this.overTextBox_TextChanged);
			this.overTextBox.Leave += new System.EventHandler(this.overTextBox_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(24, 242);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 8;
			this.label4.Text = "Part Number";
			// 
			// targetTextBox
			// 
			this.targetTextBox.Location = new System.Drawing.Point(24, 203);
			this.targetTextBox.MaxLength = 32;
			this.targetTextBox.Name = "targetTextBox";
			this.targetTextBox.Size = new System.Drawing.Size(176, 21);
			this.targetTextBox.TabIndex = 7;
			this.targetTextBox.TextChanged += new System.EventHandler(this.targetTextBox_TextChanged);
			this.targetTextBox.Leave += new System.EventHandler(this.targetTextBox_Leave);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(24, 187);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Lot";
			// 
			// underTextBox
			// 
			this.underTextBox.Location = new System.Drawing.Point(24, 149);
			this.underTextBox.MaxLength = 12;
			this.underTextBox.Name = "underTextBox";
			this.underTextBox.Size = new System.Drawing.Size(176, 21);
			this.underTextBox.TabIndex = 5;
			this.underTextBox.TextChanged += new System.EventHandler(this.underTextBox_TextChanged);
			this.underTextBox.Leave += new System.EventHandler(this.underTextBox_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(24, 133);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Location";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(245, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Units";
			// 
			// unitsList
			// 
			this.unitsList.Location = new System.Drawing.Point(245, 39);
			this.unitsList.Name = "unitsList";
			this.unitsList.Size = new System.Drawing.Size(176, 56);
			this.unitsList.TabIndex = 13;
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
			// quantityTextBox
			// 
			this.quantityTextBox.Location = new System.Drawing.Point(24, 312);
			this.quantityTextBox.Name = "quantityTextBox";
			this.quantityTextBox.Size = new System.Drawing.Size(176, 21);
			this.quantityTextBox.TabIndex = 11;
			this.quantityTextBox.TextChanged += new System.EventHandler(this.quantityTextBox_TextChanged);
			this.quantityTextBox.Leave += new System.EventHandler(this.quantityTextBox_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(24, 296);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 10;
			this.label8.Text = "Quantity";
			// 
			// unitWeightTextBox
			// 
			this.unitWeightTextBox.Location = new System.Drawing.Point(242, 203);
			this.unitWeightTextBox.Name = "unitWeightTextBox";
			this.unitWeightTextBox.Size = new System.Drawing.Size(176, 21);
			this.unitWeightTextBox.TabIndex = 17;
			this.unitWeightTextBox.TextChanged += new System.EventHandler(this.unitWeightTextBox_TextChanged);
			this.unitWeightTextBox.Leave += new System.EventHandler(this.unitWeightTextBox_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(242, 187);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "Unit Weight";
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

		private void SettingsChanged(object sender,EventArgs e)
		{
			lblTitle.TileImage	= m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Replaces the items of a ListBox or ComboBox with the readable parameter names of the
		/// command; any other ListControl throws.
		/// </summary>
		private void LoadList(ListControl listControl,SerialCommandList command)
		{
			ListBox lb = listControl as ListBox;
			if (lb != null)
			{
				lb.BeginUpdate();
				lb.Items.Clear();
				lb.Items.AddRange(command.ParameterList.HumanReadableArray);
				lb.EndUpdate();
				return;
			}
			ComboBox cb = listControl as ComboBox;
			if (cb != null)
			{
				cb.BeginUpdate();
				cb.Items.Clear();
				cb.Items.AddRange(command.ParameterList.HumanReadableArray);
				cb.EndUpdate();
				return;
			}
			throw new ApplicationException("Control type must be a listbox or combobox");
		}

		#region IChildView Members
		/// <summary>
		/// Passed as the download error callback and always returns false for any command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// ControllerGraphics shows the edit controls and disposes any text view; every other view
		/// hides them and shows the collection's text data in a RichTextBox.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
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
				itemsList.Visible = true;
				panel3.Visible = true;
			}
			else
			{
				// The text view is built only once, so repeated calls with a text view keep the
				// existing box and its text.
				if (m_rtfTextView == null)
				{
					// hide controls
					tabSections.Visible = false;
					splVSplitter.Visible = false;
					itemsList.Visible = false;
					panel3.Visible = false;
                    m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					// calculate and load the text
					System.Text.StringBuilder rtf = new System.Text.StringBuilder();
					rtf.Append(m_idCollection.GetTextViewData());
					// The data is assigned to Text, not Rtf, so it is shown as plain text.
					m_rtfTextView.Text = rtf.ToString();
					// make visible
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}

		/// <summary>
		/// Download failures are reported through DownloadScreenErrHandler; the result of the
		/// collection's send is returned as is.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback DownloadErrHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_idCollection.SendToIndicator(indicatorComm, DownloadErrHandler);
		}

		/// <summary>
		/// Returns true in every case after the upload, then refreshes the boxes for the selected
		/// register.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			m_idCollection.GetFromIndicator(indicatorComm, true);
			LoadData();
			return true;
		}

		/// <summary>
		/// Refreshes only the boxes of the selected register, not the red or black colouring in the
		/// list.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_idCollection.ReloadDefaults();
			LoadData();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string data = "";
			// Detects by interface name (ignoring case) whether the collection can print; if not,
			// an empty string is returned.
			if (m_idCollection.GetType().GetInterface("IChildPrint",true) != null)
			{
				data = ((IChildPrint)m_idCollection).GetPrintData(pc);
			}
			return data;
		}

		bool IClipboard.CanCut
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		/// <summary>
		/// Checks only the clipboard; Paste also requires the focused control to be a text box.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return (Clipboard.ContainsText());
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).CanUndo);
			}
		}

		/// <summary>
		/// Cut and Copy act only when the focused control is a text box with a non-empty selection,
		/// matching CanCut and CanCopy.
		/// </summary>
		void IClipboard.Cut()
		{
			if  (ActiveControl is TextBoxBase)
			{
				TextBoxBase theControl = (TextBoxBase) ActiveControl;
				if (theControl.SelectionLength > 0) theControl.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if  (ActiveControl is TextBoxBase)
			{
				TextBoxBase theControl = (TextBoxBase) ActiveControl;
				if (theControl.SelectionLength > 0) theControl.Copy();
			}
		}

		void IClipboard.Paste()
		{
			if  (ActiveControl is TextBoxBase && Clipboard.ContainsText())
			{
				((TextBoxBase) ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if  (ActiveControl is TextBoxBase)
			{
				TextBoxBase theControl = (TextBoxBase) ActiveControl;
				if (theControl.CanUndo) theControl.Undo();
			}
		}
		#endregion

		private void unitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentId == null) 
				return;

            // Stores the selected unit's readable text, the same form LoadData matches with
            // FindStringExact.
            m_currentId["ID.UNITS"].Value = unitsList.Text;
		}

		private void underTextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading)
                return;
            if (m_currentId == null)
                return;
            try
            {
				// Text that fails the character check leaves the stored location unchanged and
				// shows an error; a setter that throws shows the same message.
				if (IsIdStringValid(underTextBox.Text))
				{
                    m_currentId["ID.LOCATION"].Value = underTextBox.Text;
					ErrorProvider1.SetError(underTextBox, "");
				}
				else
				{
					ErrorProvider1.SetError(underTextBox, "Enter a valid value.");
				}
			}
			catch
			{
				ErrorProvider1.SetError(underTextBox,"Enter a valid value.");
			}
		}

		private void underTextBox_Leave(object sender, System.EventArgs e)
		{
            // Replaces whatever the user left in the box with the stored value, which undoes
            // rejected input.
            underTextBox.Text = m_currentId["ID.LOCATION"].ToString(CultureInfo.CurrentCulture);
		}

		private void targetTextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading)
                return;
            if (m_currentId == null)
                return;
            try
            {
				if (IsIdStringValid(targetTextBox.Text))
				{
                    m_currentId["ID.LOT"].Value = targetTextBox.Text;
					ErrorProvider1.SetError(targetTextBox, "");
				}
				else
				{
					ErrorProvider1.SetError(targetTextBox, "Enter a valid value.");
				}
			}
			catch
			{
				ErrorProvider1.SetError(targetTextBox,"Enter a valid value.");
			}
		}

		private void targetTextBox_Leave(object sender, System.EventArgs e)
		{
            targetTextBox.Text = m_currentId["ID.LOT"].ToString(CultureInfo.CurrentCulture);
		}

		private void overTextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading)
                return;
            if (m_currentId == null)
                return;
            try
            {
				if (IsIdStringValid(overTextBox.Text))
				{
                    m_currentId["ID.PARTNUMBER"].Value = overTextBox.Text;
					ErrorProvider1.SetError(overTextBox, "");
				}
				else
				{
					ErrorProvider1.SetError(overTextBox, "Enter a valid value.");
				}
			}
			catch
			{
				ErrorProvider1.SetError(overTextBox,"Enter a valid value.");
			}
		}

		private void overTextBox_Leave(object sender, System.EventArgs e)
		{
            overTextBox.Text = m_currentId["ID.PARTNUMBER"].ToString(CultureInfo.CurrentCulture);
		}

		private void tareTextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading)
                return;
            if (m_currentId == null)
                return;
            try
            {
                double result;
                // Parses with the current culture, so "1,5" gives 1.5 where the comma is the
                // decimal separator. A failed parse sets no error and stores nothing.
                if (Double.TryParse(tareTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture,out result))
                {
                    m_currentId["ID.TARE"].Value = result;
					ErrorProvider1.SetError(tareTextBox, "");
				}
			}
			catch
			{
				ErrorProvider1.SetError(tareTextBox,"Enter a valid value.");
			}
		}

		private void tareTextBox_Leave(object sender, System.EventArgs e)
		{
            // Shows the stored tare, so text that did not parse is replaced by the last accepted
            // value.
            tareTextBox.Text = m_currentId["ID.TARE"].ToString(CultureInfo.CurrentCulture);
		}

		private void desc1TextBox_TextChanged(object sender, System.EventArgs e)
		{
            if (m_isLoading)
                return;
            if (m_currentId == null)
                return;
            try
            {
                // The description gets no character check; only a setter exception flags the box.
                m_currentId["ID.DESC"].Value = desc1TextBox.Text;
				ErrorProvider1.SetError(desc1TextBox, "");
			}
			catch
			{
				ErrorProvider1.SetError(desc1TextBox,"Enter a valid value.");
			}
		}

		private void desc1TextBox_Leave(object sender, System.EventArgs e)
		{
			desc1TextBox.Text = m_currentId["ID.DESC"].ToString();
		}


		/// <summary>
		/// Reads the key back from the Tag set in LoadIds, then reloads every box for that
		/// register.
		/// </summary>
		private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (itemsList.SelectedItems.Count > 0)
			{
				string index = itemsList.SelectedItems[0].Tag as string;
				if (index != null)
				{	
					m_currentId = m_idCollection.GetId(index);
					LoadData();
				}
			}
		}




		/// <summary>
		/// Wired to codeTextBox and writes ID.CODE, using the same character rule as location, lot
		/// and part number.
		/// </summary>
		private void numberTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentId == null) 
				return;
			try
			{
				if (IsIdStringValid(codeTextBox.Text))
				{
					m_currentId["ID.CODE"].Value = codeTextBox.Text;
					ErrorProvider1.SetError(codeTextBox, "");
				}
				else
				{
					ErrorProvider1.SetError(codeTextBox, "Enter a valid value.");
				}
			}
			catch (Exception  )
			{
				ErrorProvider1.SetError(codeTextBox,"Enter a valid value.");
			}

		}

		/// <summary>
		/// Accepts letters, digits, whitespace and the characters - * $ / + %; for example "A-12"
		/// passes and "A_12" fails. An empty string passes because the loop never runs.
		/// </summary>
		private bool IsIdStringValid(string text)
		{					
			foreach(char c in text)
			{
				if (Char.IsLetterOrDigit(c) || Char.IsWhiteSpace(c) || (c == '-') || (c == '*') || (c == '$') || (c == '/') || (c == '+') || (c == '%') )
					continue;
				return false;
			}
			return true;
		}

		private void quantityTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentId == null) 
				return;
			try
			{
				int result;
				// NumberStyles.Number allows group separators, so "1,500" becomes 1500 under a
				// culture that uses commas for grouping.
				if (int.TryParse(quantityTextBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture,out result))
				{
					// Values outside ±2,000,000,000 are refused; for example 2100000000 parses as
					// an int but is rejected and not stored.
					if ((result < -2000000000) || (result > 2000000000))
					{
						ErrorProvider1.SetError(quantityTextBox,"Enter a valid value.");
						return;
					}

					m_currentId["ID.QUANTITY"].Value = result;
					ErrorProvider1.SetError(quantityTextBox, "");
				}
				else
				{
					ErrorProvider1.SetError(quantityTextBox, "Enter a valid value.");
				}
			}
			catch
			{
				ErrorProvider1.SetError(quantityTextBox,"Enter a valid value.");
			}
		}

		private void quantityTextBox_Leave(object sender, System.EventArgs e)
		{
            // Redisplays the stored quantity with the default ToString, not the current culture
            // used when parsing.
            quantityTextBox.Text = m_currentId["ID.QUANTITY"].ToString();
		}

		private void unitWeightTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;
			if (m_currentId == null) 
				return;
			try
			{
				double result;
				// Uses the same culture-aware float parse as tare, but a failed parse here also
				// shows the error.
				if (Double.TryParse(unitWeightTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture,out result))
				{
					m_currentId["ID.UNITWEIGHT"].Value = result;
					ErrorProvider1.SetError(unitWeightTextBox, "");
				}
				else
				{
					ErrorProvider1.SetError(unitWeightTextBox, "Enter a valid value.");
				}
			}
			catch
			{
				ErrorProvider1.SetError(unitWeightTextBox,"Enter a valid value.");
			}
		}

		private void unitWeightTextBox_Leave(object sender, System.EventArgs e)
		{
			// Restores the stored unit weight when focus leaves, discarding any text that did not
			// parse.
			unitWeightTextBox.Text = m_currentId["ID.UNITWEIGHT"].ToString();
		}
	}
}
