// From 047_EVTADORRevolutionrev320isplus/src/Analog/AnalogControl.cs, namespace renamed: the Analog Outputs screen of the v2.04 navigation; no rev320 part holds it.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204.Analog {
    ///<summary>
    /// Summary description for AnalogControl.
    /// </summary>
    public class AnalogControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync {
        /// <summary>
        /// The channels listed on the left. LoadList, printing, syncing, the text view and default
        /// reloading all work on this whole collection.
        /// </summary>
        private AnalogDataCollection			m_analogCollection;
        /// <summary>
        /// The channel bound to the editor fields. It is null until an item is selected, and it
        /// stays on the last selected channel when the list selection is cleared.
        /// </summary>
        private AnalogData						m_currentAnalog;
        /// <summary>
        /// Exists only while a non-graphical view is shown. SetView creates and disposes it.
        /// </summary>
        private RichTextBox						m_rtfTextView;
        /// <summary>
        /// True only inside LoadData. The change handlers read it to tell a programmatic fill from
        /// a user edit.
        /// </summary>
        private bool							m_isLoading;
		/// <summary>
		/// Supplies the title's tile image. The subscription made in the constructor is removed in
		/// Dispose.
		/// </summary>
		private Library.AppSettings				m_settings;

		/// <summary>
		/// Maximum number of characters that can be typed into the minimum and maximum boxes.
		/// </summary>
		private const int						MAX_MIN_LIMIT	= 8;
		/// <summary>
		/// Maximum number of characters that can be typed into the zero and span calibration boxes.
		/// </summary>
		private const int						TWEAK_LIMIT		= 7;

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        /// <summary>
        /// Shows the parse-error icon beside the four numeric boxes.
        /// </summary>
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox lstSource;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstErrorAction;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListBox lstOffset;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox txtMin;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox txtMax;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox txtTWZero;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox txtTWSpan;
        /// <summary>
        /// Left-hand channel list. Each row's Tag holds its AnalogData, which the selection handler
        /// reads back.
        /// </summary>
        private System.Windows.Forms.ListView itemsList;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
        /// <summary>
        /// Shows a default calibration value set by lstOffset_SelectedIndexChanged from the
        /// channel's offset.
        /// </summary>
        private System.Windows.Forms.Label lblZeroCalDefault;
        private System.Windows.Forms.Label lblSpanCalDefault;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order matters. InitializeComponent creates the controls and wires their handlers,
        /// and m_analogCollection must be set before LoadList reads it.
        /// </summary>
        public AnalogControl(AnalogDataCollection dataCollection) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			// The handler is attached before the first tile values are copied. SettingsChanged
			// repeats the same two assignments whenever the settings change later.
			m_settings = Library.AppSettings.Create();
			m_settings.SettingsChanged += new Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			// Run once here for the initial width. Splitter moves call it again.
			SizeListColumnHeader();

            m_analogCollection = dataCollection;
            // Selecting the first item below raises itemsList_SelectedIndexChanged, which loads
            // that channel into the fields. With an empty collection nothing is selected and
            // m_currentAnalog stays null.
            LoadList();
            if(itemsList.Items.Count > 0) {
                (itemsList.Items[0] as ListViewItem).Selected = true;
            }
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
				// The settings object may outlive this control, so the handler is removed here. A
				// new delegate for the same method and target compares equal, so the removal
				// matches the earlier subscription.
				m_settings.SettingsChanged -= new Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }
        

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lblSpanCalDefault = new System.Windows.Forms.Label();
			this.lblZeroCalDefault = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtTWSpan = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTWZero = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtMax = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMin = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstOffset = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstErrorAction = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstSource = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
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
			this.Panel1.Size = new System.Drawing.Size(680, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(680, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Analog Output";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.itemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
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
			this.TabPage1.Controls.Add(this.lblSpanCalDefault);
			this.TabPage1.Controls.Add(this.lblZeroCalDefault);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.label8);
			this.TabPage1.Controls.Add(this.txtTWSpan);
			this.TabPage1.Controls.Add(this.label7);
			this.TabPage1.Controls.Add(this.txtTWZero);
			this.TabPage1.Controls.Add(this.label6);
			this.TabPage1.Controls.Add(this.txtMax);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.txtMin);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.lstOffset);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.lstErrorAction);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.lstSource);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// lblSpanCalDefault
			// 
			this.lblSpanCalDefault.BackColor = System.Drawing.Color.Transparent;
			this.lblSpanCalDefault.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblSpanCalDefault.Location = new System.Drawing.Point(312, 232);
			this.lblSpanCalDefault.Name = "lblSpanCalDefault";
			this.lblSpanCalDefault.Size = new System.Drawing.Size(128, 16);
			this.lblSpanCalDefault.TabIndex = 17;
			// 
			// lblZeroCalDefault
			// 
			this.lblZeroCalDefault.BackColor = System.Drawing.Color.Transparent;
			this.lblZeroCalDefault.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblZeroCalDefault.Location = new System.Drawing.Point(312, 168);
			this.lblZeroCalDefault.Name = "lblZeroCalDefault";
			this.lblZeroCalDefault.Size = new System.Drawing.Size(128, 16);
			this.lblZeroCalDefault.TabIndex = 16;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label9.Location = new System.Drawing.Point(264, 232);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 16);
			this.label9.TabIndex = 15;
			this.label9.Text = "Default:";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label8.Location = new System.Drawing.Point(264, 168);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "Default:";
			// 
			// txtTWSpan
			// 
			this.txtTWSpan.Location = new System.Drawing.Point(264, 208);
			this.txtTWSpan.Name = "txtTWSpan";
			this.txtTWSpan.Size = new System.Drawing.Size(184, 21);
			this.txtTWSpan.TabIndex = 13;
			this.txtTWSpan.TextChanged += new System.EventHandler(this.txtTWSpan_TextChanged);
			this.txtTWSpan.Leave += new System.EventHandler(this.txtTWSpan_Leave);
			this.txtTWSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWSpan_KeyPress);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(264, 192);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 18);
			this.label7.TabIndex = 12;
			this.label7.Text = "Span Calibration";
			// 
			// txtTWZero
			// 
			this.txtTWZero.Location = new System.Drawing.Point(264, 144);
			this.txtTWZero.Name = "txtTWZero";
			this.txtTWZero.Size = new System.Drawing.Size(184, 21);
			this.txtTWZero.TabIndex = 11;
			this.txtTWZero.TextChanged += new System.EventHandler(this.txtTWZero_TextChanged);
			this.txtTWZero.Leave += new System.EventHandler(this.txtTWZero_Leave);
			this.txtTWZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWZero_KeyPress);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(264, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 18);
			this.label6.TabIndex = 10;
			this.label6.Text = "Zero Calibration";
			// 
			// txtMax
			// 
			this.txtMax.Location = new System.Drawing.Point(264, 88);
			this.txtMax.Name = "txtMax";
			this.txtMax.Size = new System.Drawing.Size(184, 21);
			this.txtMax.TabIndex = 9;
			this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
			this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
			this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMax_KeyPress);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(264, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 18);
			this.label5.TabIndex = 8;
			this.label5.Text = "Maximum Value Tracked";
			// 
			// txtMin
			// 
			this.txtMin.Location = new System.Drawing.Point(264, 40);
			this.txtMin.Name = "txtMin";
			this.txtMin.Size = new System.Drawing.Size(184, 21);
			this.txtMin.TabIndex = 7;
			this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
			this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
			this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMin_KeyPress);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(264, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "Minimum Value Tracked";
			// 
			// lstOffset
			// 
			this.lstOffset.Location = new System.Drawing.Point(32, 256);
			this.lstOffset.Name = "lstOffset";
			this.lstOffset.Size = new System.Drawing.Size(184, 69);
			this.lstOffset.TabIndex = 5;
			this.lstOffset.SelectedIndexChanged += new System.EventHandler(this.lstOffset_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 238);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "Offset";
			// 
			// lstErrorAction
			// 
			this.lstErrorAction.Location = new System.Drawing.Point(32, 144);
			this.lstErrorAction.Name = "lstErrorAction";
			this.lstErrorAction.Size = new System.Drawing.Size(184, 69);
			this.lstErrorAction.TabIndex = 3;
			this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(32, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Error Action";
			// 
			// lstSource
			// 
			this.lstSource.Location = new System.Drawing.Point(32, 40);
			this.lstSource.Name = "lstSource";
			this.lstSource.Size = new System.Drawing.Size(184, 69);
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
			this.itemsList.UseCompatibleStateImageBehavior = false;
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
			// 
			// itemNameColumn
			// 
			this.itemNameColumn.Width = 116;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// AnalogControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "AnalogControl";
			this.Size = new System.Drawing.Size(680, 488);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Refreshes every editor from m_currentAnalog, and is called on selection, after reloading
        /// defaults and after reading from the indicator. Each list is refilled from the current
        /// channel's own choice arrays before the stored text is looked up, so the options come
        /// from that channel.
        /// </summary>
        private void LoadData() {
            // While this flag is set, the change handlers do not write back to m_currentAnalog.
            // Filling the lists and text boxes here raises SelectedIndexChanged and TextChanged,
            // and without the flag those events would copy half-loaded values into the model.
            m_isLoading = true;
            if(m_currentAnalog != null) {
                this.lstSource.Items.Clear();
                this.lstSource.Items.AddRange(m_currentAnalog.Sources.HumanReadableArray);
                // FindStringExact returns -1 when the stored text is not in the list, which leaves
                // the list with no selection.
                lstSource.SelectedIndex = lstSource.FindStringExact(m_currentAnalog.Source);
                this.lstErrorAction.Items.Clear();
                this.lstErrorAction.Items.AddRange(m_currentAnalog.ErrActions.HumanReadableArray);
                lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(m_currentAnalog.ErrAction);
                this.lstOffset.Items.Clear();
                this.lstOffset.Items.AddRange(m_currentAnalog.Offsets.HumanReadableArray);
                lstOffset.SelectedIndex = lstOffset.FindStringExact(m_currentAnalog.Offset);
                // Numbers are written with the current culture, so 1.5 shows as "1,5" under a
                // culture with a comma decimal separator. The TextChanged handlers parse them back
                // with the same culture.
                txtMin.Text = m_currentAnalog.Minimum.ToString(CultureInfo.CurrentCulture);
                txtMax.Text = m_currentAnalog.Maximum.ToString(CultureInfo.CurrentCulture);
                txtTWZero.Text = m_currentAnalog.TweakZero.ToString(CultureInfo.CurrentCulture);
                txtTWSpan.Text = m_currentAnalog.TweakSpan.ToString(CultureInfo.CurrentCulture);
            }
            // Cleared in both branches, so the change handlers write back again after every call.
            m_isLoading = false;
        }

        /// <summary>
        /// Rebuilds the left list in collection order. BeginUpdate and EndUpdate let the ListView
        /// repaint once instead of once per item.
        /// </summary>
        private void LoadList() {
            itemsList.BeginUpdate();
            itemsList.Items.Clear();
            foreach(AnalogData analogData in m_analogCollection) {
                ListViewItem item = new ListViewItem();
                // The label counts from one, so AnalogNumber 0 is shown as "Analog #1". Tag holds
                // the data object that the selection handler reads back.
                item.Text = "Analog #" + (analogData.AnalogNumber + 1).ToString(CultureInfo.CurrentCulture);
                // Every row uses the first image of imageList1.
                item.ImageIndex = 0;
                item.Tag = analogData;
                itemsList.Items.Add(item);
            }
            itemsList.EndUpdate();
        }

        private void SizeListColumnHeader() {
            try {
                // Keeps the single column 20 pixels narrower than the list. Any exception, such as
                // from a list narrower than 20 pixels, is ignored.
                itemNameColumn.Width = itemsList.Width - 20;
            } catch {
            }
        }

        #endregion

        #region IChildView Implementation
        /// <summary>
        /// Graphical view disposes the text box; any other view builds it once. Its text is a
        /// snapshot taken when it is created, so edits made later show only after switching views
        /// again.
        /// </summary>
        void IChildView.SetView(ChildViewType newView) {
            // Layout is suspended during the swap and then resumed with an immediate layout, so
            // the tab control and text box are arranged once.
            this.SuspendLayout();
            if(newView == ChildViewType.ControllerGraphics) {
                if(m_rtfTextView != null) {
                    m_rtfTextView.Visible = false;
                    // The box is removed from tabPanel before it is disposed, and the field is
                    // reset to null, so the next text-view request builds a fresh box.
                    tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            } else {
                if(m_rtfTextView == null) {
                    // The tab control is hidden so that the docked text box alone fills tabPanel.
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    tabPanel.Controls.Add(m_rtfTextView);
                    // The text covers the whole collection, not only the selected channel. It is
                    // assigned to Text rather than Rtf, so it is shown as plain text and not
                    // parsed as RTF.
                    string rtfData = m_analogCollection.GetTextViewData();
                    m_rtfTextView.Text = rtfData;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }
        #endregion

        #region IReloadDefaults Implementation
        void IReloadDefaults.ReloadDefaults() {
            // Does nothing while no channel is selected. Otherwise defaults are reloaded for the
            // whole collection, not only the current channel, and the current channel's fields are
            // then refreshed.
            if(m_currentAnalog == null) return;
            m_analogCollection.ReloadDefaults();
            LoadData();
        }
        #endregion

        #region IChildPrint Implementation
        /// <summary>
        /// Print data comes from the whole collection, whichever channel is selected.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) {
            return m_analogCollection.GetPrintData(pc);
        }
        #endregion

        #region IChildSync Implementation

        private bool DownloadScreenErrHandler(string command) {
            // Reports every command as handled during download.
            return true;
        }
        /// <summary>
        /// Sends the whole collection and passes DownloadScreenErrHandler to it as the download
        /// callback.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) {
            DownloadErrorHandlerCallback callbackHandler = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
            return m_analogCollection.SendToIndicator(indicatorComm, callbackHandler);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm) {
            // The fields are reloaded whatever the result, so they show whatever the collection
            // holds after the read.
            bool retVal = m_analogCollection.GetFromIndicator(indicatorComm);
            LoadData();
            return retVal;
        }

        #endregion

        #region IClipboard Implementation
        /// <summary>
        /// Cut and Copy act only on a text box with a non-empty selection. On a list box, or with
        /// nothing selected, they do nothing, which matches CanCut and CanCopy.
        /// </summary>
        void IClipboard.Cut() {
            if(this.ActiveControl is TextBoxBase) {
                TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                if(ctrl.SelectionLength > 0)	ctrl.Cut();
            }
        }

        void IClipboard.Copy() {
            if(this.ActiveControl is TextBoxBase) {
                TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                if(ctrl.SelectionLength > 0)	ctrl.Copy();
            }
        }

        void IClipboard.Paste() {
            // Pastes only when the clipboard holds text.
            if(this.ActiveControl is TextBoxBase && Clipboard.ContainsText()) ((TextBoxBase)this.ActiveControl).Paste();
        }

        /// <summary>
        /// Undo is forwarded only when the text box reports something to undo.
        /// </summary>
        void IClipboard.Undo() {
            if(this.ActiveControl is TextBoxBase) {
                TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                if(ctrl.CanUndo)	ctrl.Undo();	
            }
        }

        bool IClipboard.CanCut {
            get { return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0; }
        }

        bool IClipboard.CanCopy {
            get { return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0; }
        }

        /// <summary>
        /// Depends only on the clipboard, not on which control has focus.
        /// </summary>
        bool IClipboard.CanPaste {
            get { return Clipboard.ContainsText(); }
        }

        bool IClipboard.CanUndo {
            get { return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo; }
        }

        #endregion

		/// <summary>
		/// Raised by the settings object. It copies the same two tile values the constructor set,
		/// so the title follows later setting changes.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e) {
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
        #region Event Methods

        /// <summary>
        /// Refits the name column after the user drags the splitter and the list width changes.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
            SizeListColumnHeader();
        }

        private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e) {
            // When the selection is cleared the count is 0, and the previous channel stays current
            // and shown.
            if(itemsList.SelectedItems.Count > 0) {
                m_currentAnalog = itemsList.SelectedItems[0].Tag as AnalogData;
                // For AnalogNumber 1 the caption becomes "Analog #2 Properties", taken from the
                // row text built in LoadList.
                TabPage1.Text = itemsList.SelectedItems[0].Text + " Properties";
                LoadData();
            }
        }

        /// <summary>
        /// A ListBox's Text is the selected item's text. The chosen human-readable string is stored
        /// as it is, in the same form LoadData later finds with FindStringExact.
        /// </summary>
        private void lstSource_SelectedIndexChanged(object sender, System.EventArgs e) {
            if(!m_isLoading) m_currentAnalog.Source = lstSource.Text;
        }

        private void lstErrorAction_SelectedIndexChanged(object sender, System.EventArgs e) {
            if(!m_isLoading) m_currentAnalog.ErrAction = lstErrorAction.Text;
        }

        /// <summary>
        /// Stores the offset choice, then sets the two default labels beside the calibration boxes
        /// from the channel's offset value.
        /// </summary>
        private void lstOffset_SelectedIndexChanged(object sender, System.EventArgs e) {
            if(!m_isLoading) m_currentAnalog.Offset = lstOffset.Text;
            // This runs even while loading, so the default labels follow each channel switch and
            // not only user edits. For any other offset text the labels keep whatever they showed
            // before.
            if (m_currentAnalog.getOffsetValue() == "0%"){
				lblZeroCalDefault.Text = "0";
				lblSpanCalDefault.Text = "65300";
            }
            else if (m_currentAnalog.getOffsetValue() == "20%"){
				lblZeroCalDefault.Text = "11000";
				lblSpanCalDefault.Text = "54900 ";
			}            
        }

        /// <summary>
        /// Runs on every keystroke. Typing "-5" first gives "-", which fails to parse and shows the
        /// icon. The next key makes "-5", which parses, is stored and clears the icon. An empty box
        /// also fails to parse.
        /// </summary>
        private void txtMin_TextChanged(object sender, System.EventArgs e) {
            try {
                if(!m_isLoading) {
                    // Parsed with the current culture, matching the text written by LoadData and
                    // Leave. If parsing throws, the model keeps its last good value and only the
                    // error icon is shown.
                    m_currentAnalog.Minimum = Convert.ToSingle(txtMin.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtMin, "");
                }
            } catch {
                ErrorProvider1.SetIconAlignment(txtMin, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                // The same message is shown whether the text is not a number or is too large for
                // the type.
                ErrorProvider1.SetError(txtMin, "Value out of range");
            }
        }

        private void txtMin_Leave(object sender, System.EventArgs e) {
            // Puts back the model's value, so text that failed to parse is dropped on leaving the
            // box. The resulting TextChanged parses cleanly and clears the error icon.
            if(m_currentAnalog != null) txtMin.Text = m_currentAnalog.Minimum.ToString(CultureInfo.CurrentCulture);
        }

		private void txtMin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Character 8 is backspace and is always let through. Any other key is refused once
			// the text is MAX_MIN_LIMIT long; for example, after "12345678" a ninth digit is
			// ignored.
			if(e.KeyChar != 8 && txtMin.Text.Length >= MAX_MIN_LIMIT) e.Handled = true;
		}

		/// <summary>
		/// Same pattern as txtMin_TextChanged, writing Maximum with the same culture and error
		/// icon.
		/// </summary>
		private void txtMax_TextChanged(object sender, System.EventArgs e) {
            try {
                if(!m_isLoading) {
                    m_currentAnalog.Maximum = Convert.ToSingle(txtMax.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtMax, "");
                }
            } catch {
                ErrorProvider1.SetIconAlignment(txtMax, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMax, "Value out of range");
            }
        }

        /// <summary>
        /// Same restore-on-leave as txtMin_Leave. The model's Maximum replaces any text that did
        /// not parse.
        /// </summary>
        private void txtMax_Leave(object sender, System.EventArgs e) {
            if(m_currentAnalog != null) txtMax.Text = m_currentAnalog.Maximum.ToString(CultureInfo.CurrentCulture);
        }

		/// <summary>
		/// Same eight-character cap as txtMin, with backspace always allowed.
		/// </summary>
		private void txtMax_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(e.KeyChar != 8 && txtMax.Text.Length >= MAX_MIN_LIMIT) e.Handled = true;
		}
        /// <summary>
        /// With at most TWEAK_LIMIT characters, the largest typed value is 9999999, which fits
        /// Int32, so typing alone cannot overflow. Text such as "1.5" still fails to parse and
        /// shows the icon.
        /// </summary>
        private void txtTWZero_TextChanged(object sender, System.EventArgs e) {
            try {
                if(!m_isLoading) {
                    // The calibration values are whole numbers, so Int32 is used here, unlike the
                    // Single used for minimum and maximum.
                    m_currentAnalog.TweakZero = Convert.ToInt32(txtTWZero.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtTWZero, "");
                }
            } catch {
                ErrorProvider1.SetIconAlignment(txtTWZero, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtTWZero, "Value out of range");
            }
        }

        /// <summary>
        /// Restores the model's TweakZero, so only values that parsed survive leaving the box.
        /// </summary>
        private void txtTWZero_Leave(object sender, System.EventArgs e) {
            if(m_currentAnalog != null) txtTWZero.Text = m_currentAnalog.TweakZero.ToString(CultureInfo.CurrentCulture);
        }

		private void txtTWZero_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Same length cap as for minimum and maximum, but at TWEAK_LIMIT, so at most 7
			// characters can be typed.
			if(e.KeyChar != 8 && txtTWZero.Text.Length >= TWEAK_LIMIT) e.Handled = true;
		}

        /// <summary>
        /// Same as the zero handler, for TweakSpan, parsing whole numbers with the current culture.
        /// </summary>
        private void txtTWSpan_TextChanged(object sender, System.EventArgs e) {
			try {
				if(!m_isLoading) {
					m_currentAnalog.TweakSpan = Convert.ToInt32(txtTWSpan.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtTWSpan, "");
				}
			} catch {
				ErrorProvider1.SetIconAlignment(txtTWSpan, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtTWSpan, "Value out of range");
			}
        }

        /// <summary>
        /// Mirrors txtTWZero_Leave for the span value.
        /// </summary>
        private void txtTWSpan_Leave(object sender, System.EventArgs e) {
            if(m_currentAnalog != null) txtTWSpan.Text = m_currentAnalog.TweakSpan.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Same seven-character cap as the zero box, with backspace always allowed.
        /// </summary>
        private void txtTWSpan_KeyPress(object sender, KeyPressEventArgs e) {
			if(e.KeyChar != 8 && txtTWSpan.Text.Length >= TWEAK_LIMIT) e.Handled = true;
        }
        #endregion
    }
}
