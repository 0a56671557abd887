/*
 * Editor panel that lists an indicator's setpoints on the left and shows the selected setpoint's
 * enable state, kind, trip mode, access, target, band and hysteresis on the right. Selecting a
 * list item stores its Setpoint in m_currentSetpoint, and LoadData copies its values into the
 * controls while m_isLoading is set, so the change handlers raised by that filling return without
 * writing back. After that, each handler writes one edited value into the current setpoint and
 * shows an ErrorProvider icon when parsing or the setter throws. The host reaches printing,
 * default reload, indicator send and receive, clipboard commands and a plain-text view of the
 * whole list through the implemented interfaces.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Windows.Forms;

namespace EVTADOR.Revolution.rev420.v313
{
	public class SetpointsControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IChildSync, IClipboard
	{
		/// <summary>
		/// Collection taken from the indicator in the constructor; the list items, the text view,
		/// default reload and indicator transfers all go through it.
		/// </summary>
		private SetpointCollection m_setpointList;
		/// <summary>
		/// Setpoint shown in the form; null until a list item is selected, and every edit handler
		/// returns early while it is null.
		/// </summary>
		private Setpoint m_currentSetpoint;
        /// <summary>
        /// True only while LoadData fills the controls, so the SelectedIndexChanged and TextChanged
        /// events it raises are not written back to the setpoint.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while a view other than ControllerGraphics is shown; SetView creates and
        /// disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private EVTADOR.Revolution.Library.AppSettings m_Settings;

        internal Panel Panel1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal Panel Panel2;
        private Panel tabPanel;
        internal TabControl tabSections;
        internal ThemedTabPage TabPage1;
        internal ThemedLabel label4;
        internal ThemedLabel label1;
        private Splitter splitter1;
        private ColumnHeader itemNameColumn;
        private ImageList imageList1;
        private ErrorProvider ErrorProvider1;
        internal ThemedLabel label2;
        internal ThemedLabel label3;
        private ThemedLabel label5;
        private ListBox lstAccess;
        private ThemedLabel label6;
        private TextBox txtHysteresis;
        private ThemedLabel label7;
        private ListBox lstEnabled;
        internal ListBox lstSptKind;
        internal TextBox txtTargetValue;
        internal TextBox txtBandValue;
        internal ListBox lstTripModes;
        private ListView lvwItemsList;
        private System.ComponentModel.IContainer components;
		
		
        /// <summary>
        /// Order matters: the column is sized first, the list is filled from indicator.Setpoints,
        /// and selecting item 0 then raises lvwItemsList_SelectedIndexChanged, which sets
        /// m_currentSetpoint and loads the form. With an empty collection nothing is selected and
        /// the fields keep their designer values.
        /// </summary>
        public SetpointsControl(Indicator indicator)
        {
            InitializeComponent();

            m_Settings = EVTADOR.Revolution.Library.AppSettings.Create();
            m_Settings.SettingsChanged += new Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            SizeListColumnHeader();
            m_setpointList = indicator.Setpoints;
            LoadList();

            if (lvwItemsList.Items.Count > 0)
            {
                lvwItemsList.Items[0].Selected = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate over the same target and method compares equal, so this removes
                // the handler added in the constructor and stops SettingsChanged calls to a
                // disposed control.
                m_Settings.SettingsChanged -= new Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
                
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetpointsControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.lstEnabled = new System.Windows.Forms.ListBox();
            this.label7 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtHysteresis = new System.Windows.Forms.TextBox();
            this.label6 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstAccess = new System.Windows.Forms.ListBox();
            this.label5 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstTripModes = new System.Windows.Forms.ListBox();
            this.label3 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtBandValue = new System.Windows.Forms.TextBox();
            this.label2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtTargetValue = new System.Windows.Forms.TextBox();
            this.label4 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstSptKind = new System.Windows.Forms.ListBox();
            this.label1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvwItemsList = new System.Windows.Forms.ListView();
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
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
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
            this.TabPage1.Controls.Add(this.lstAccess);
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
            this.TabPage1.UseVisualStyleBackColor = true;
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
            // lstAccess
            // 
            this.lstAccess.Location = new System.Drawing.Point(264, 232);
            this.lstAccess.Name = "lstAccess";
            this.lstAccess.Size = new System.Drawing.Size(184, 69);
            this.lstAccess.TabIndex = 13;
            this.lstAccess.SelectedIndexChanged += new System.EventHandler(this.lstAccess_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(264, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Access";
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
            this.lvwItemsList.Name = "lvwItemsList";
            this.lvwItemsList.Size = new System.Drawing.Size(140, 480);
            this.lvwItemsList.SmallImageList = this.imageList1;
            this.lvwItemsList.TabIndex = 0;
            this.lvwItemsList.UseCompatibleStateImageBehavior = false;
            this.lvwItemsList.View = System.Windows.Forms.View.Details;
            this.lvwItemsList.SelectedIndexChanged += new System.EventHandler(this.lvwItemsList_SelectedIndexChanged);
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
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Error callback handed to the collection's SendToIndicator; it ignores the command text
        /// and returns false every time.
        /// </summary>
        private bool DownloadScreenErrHandler(String Command)
        {
            return (false);
        }

		private void LoadData()
		{
			if (m_currentSetpoint == null)
				return;

            // Set before the lists are rebuilt, because clearing items and setting SelectedIndex
            // raise the handlers below.
            m_isLoading = true;

			// Each list is refilled from the setpoint's own choice list. When the current value
			// matches no entry, FindStringExact returns -1, which leaves the list with no
			// selection.
			lstSptKind.Items.Clear();
			lstSptKind.Items.AddRange(m_currentSetpoint.KindList.HumanReadableArray);
			lstSptKind.SelectedIndex = lstSptKind.FindStringExact(m_currentSetpoint.Kind);

			lstTripModes.Items.Clear();
			lstTripModes.Items.AddRange(m_currentSetpoint.TripList.HumanReadableArray);
			lstTripModes.SelectedIndex = lstTripModes.FindStringExact(m_currentSetpoint.Trip);

			lstAccess.Items.Clear();
			lstAccess.Items.AddRange(m_currentSetpoint.AccessList.HumanReadableArray);
			lstAccess.SelectedIndex = lstAccess.FindStringExact(m_currentSetpoint.Access);

			// Formatted with the current culture, which matches the CurrentCulture parsing in the
			// TextChanged handlers, so a loaded value parses back unchanged.
			txtTargetValue.Text = m_currentSetpoint.TargetValue.ToString();
			txtBandValue.Text = m_currentSetpoint.BandValue.ToString();
			txtHysteresis.Text = m_currentSetpoint.Hysteresis.ToString();

			lstEnabled.Items.Clear();
			lstEnabled.Items.AddRange(m_currentSetpoint.EnableList.HumanReadableArray);
			lstEnabled.SelectedIndex = lstEnabled.FindStringExact(m_currentSetpoint.Enable);

			// Sets whether band or hysteresis is editable for the trip mode just loaded.
			ToggleTripState();

            m_isLoading = false;
		}

		private void LoadList()
		{
			lvwItemsList.BeginUpdate();
			lvwItemsList.Items.Clear();

			if (m_setpointList != null)
			{
				foreach(Setpoint setpoint in m_setpointList)
				{
					ListViewItem newItem = new ListViewItem();
					// Display numbers are one-based, so SetpointNumber 0 shows as "Setpoint #1".
					newItem.Text = "Setpoint #" + (setpoint.SetpointNumber + 1).ToString();
					// The selection handler reads the Setpoint back from Tag.
					newItem.Tag = setpoint;
					newItem.ImageIndex = 0;
					lvwItemsList.Items.Add(newItem);
				}
			}

			lvwItemsList.EndUpdate();
		}

		private void SizeListColumnHeader()
		{
			try
			{
				// Leaves 20 pixels of the list width unused, so a 140-pixel list gets a 120-pixel
				// column. Any exception from the assignment is ignored.
				this.itemNameColumn.Width = this.lvwItemsList.Width - 20;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Band and hysteresis are exclusive. For example, a Trip of "inband" upper-cases to
		/// "INBAND", which ends with "BAND", so the band box is enabled and hysteresis is disabled.
		/// Any other trip reverses both.
		/// </summary>
		private void ToggleTripState()
		{
			if (m_currentSetpoint == null)
				return;

			bool enable = false;

			if (m_currentSetpoint.Trip.ToUpper().EndsWith("BAND"))
				enable = true;

			txtBandValue.Enabled = enable;
			txtHysteresis.Enabled = !enable;
		}

		#region IChildPrint Members

		/// <summary>
		/// Prints only the selected setpoint, and returns an empty string when none is selected.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if (m_currentSetpoint == null)
				return string.Empty;

			return m_currentSetpoint.GetPrintData(pc);
		}

		#endregion

        #region IChildView Members

        /// <summary>
        /// ControllerGraphics shows the tab form and removes and disposes any text view. Every
        /// other view hides the tabs and builds one RichTextBox, and repeated calls reuse it.
        /// </summary>
        public void SetView(ChildViewType newView)
        {
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    this.tabPanel.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                tabSections.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    this.tabSections.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.Fixed3D;
                    this.tabPanel.Controls.Add(m_rtfTextView);
                    // The text is read once when the box is created, so later edits show only
                    // after switching back to graphics and out again.
                    m_rtfTextView.Text = m_setpointList.GetTextViewData();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            this.ResumeLayout(true);
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Does nothing while no setpoint is selected. Otherwise it resets the whole collection and
        /// then refreshes the fields of the selected setpoint only.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            if (m_currentSetpoint == null)
                return;

            m_setpointList.ReloadDefaults();
            LoadData();
        }

        #endregion


        #region IChildSync Members

        /// <summary>
        /// Sends the whole collection, with DownloadScreenErrHandler as its error callback, and
        /// returns the collection's result.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback logFunc1 = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_setpointList.SendToIndicator(indicatorComm, logFunc1);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            bool retVal = m_setpointList.GetFromIndicator(indicatorComm);

            // Reloads the form whatever the transfer returned, so the fields show what the
            // collection now holds.
            LoadData();

            return retVal;
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Clipboard commands act only when the focused control is a TextBoxBase; list boxes are
        /// ignored.
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textBoxBase = (TextBoxBase)this.ActiveControl;

                if (textBoxBase.SelectionLength > 0)
                {
                    textBoxBase.Cut();
                }
            }

        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textBoxBase = (TextBoxBase)this.ActiveControl;

                if (textBoxBase.SelectionLength > 0)
                {
                    textBoxBase.Copy();
                }
            }
        }

        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                // Pastes only when the clipboard holds text.
                if (Clipboard.ContainsText())
                {
                    ((TextBoxBase)this.ActiveControl).Paste();
                }   
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase textBoxBase = (TextBoxBase)this.ActiveControl;

                if (textBoxBase.CanUndo)
                {
                    textBoxBase.Undo();
                }
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0;
            }
        }

        /// <summary>
        /// Unlike the other queries, this checks only the clipboard and not which control has
        /// focus.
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
                return this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo;
            }
        }

        #endregion

        /// <summary>
        /// Keeps the title's tile background in step with application settings changed elsewhere.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SizeListColumnHeader();
        }

        private void lvwItemsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection becomes empty, m_currentSetpoint and the form keep the last
            // setpoint.
            if (lvwItemsList.SelectedItems.Count > 0)
            {
                m_currentSetpoint = lvwItemsList.SelectedItems[0].Tag as Setpoint;
                // Tab caption follows the item, for example "Setpoint #1 Properties".
                this.TabPage1.Text = lvwItemsList.SelectedItems[0].Text + " Properties";
                LoadData();
            }
        }

        private void lstSptKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.Kind = lstSptKind.Text;
                ErrorProvider1.SetError(lstSptKind, "");
            }
            catch
            {
                ErrorProvider1.SetError(lstSptKind, "Invalid Selection");
            }
        }

        /// <summary>
        /// Writes the trip mode and then re-evaluates band and hysteresis. If the setter throws,
        /// ToggleTripState reads the unchanged Trip, so the enable state stays with the old mode.
        /// </summary>
        private void lstTripModes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.Trip = lstTripModes.Text;
                ErrorProvider1.SetError(lstTripModes, "");
            }
            catch
            {
                ErrorProvider1.SetError(lstTripModes, "Invalid Selection");
            }

            ToggleTripState();
        }

        /// <summary>
        /// Parses on every keystroke. Partial text such as "-" fails and shows the error while the
        /// setpoint keeps its previous value. An exception from the setter is reported the same
        /// way.
        /// </summary>
        private void txtTargetValue_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.TargetValue = double.Parse(txtTargetValue.Text, System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtTargetValue, "");
            }
            catch
            {
                ErrorProvider1.SetError(txtTargetValue, "Value out of range.");
            }
        }

        /// <summary>
        /// On leaving the box, the text is rewritten from the stored value, so invalid input
        /// reverts to the last accepted number. The rewrite raises TextChanged, which parses that
        /// value and clears the error icon.
        /// </summary>
        private void txtTargetValue_Leave(object sender, EventArgs e)
        {
            if (m_currentSetpoint == null)
                return;

            txtTargetValue.Text = m_currentSetpoint.TargetValue.ToString();
        }

        /// <summary>
        /// Same parse-and-flag pattern as the target value; ToggleTripState disables this box
        /// unless the trip mode ends in BAND.
        /// </summary>
        private void txtBandValue_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.BandValue = double.Parse(txtBandValue.Text, System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtBandValue, "");
            }
            catch
            {
                ErrorProvider1.SetError(txtBandValue, "Value out of range.");
            }
        }

        /// <summary>
        /// Reverts invalid band text to the stored value in the same way as the target value.
        /// </summary>
        private void txtBandValue_Leave(object sender, EventArgs e)
        {
            if (m_currentSetpoint == null)
                return;

            txtBandValue.Text = m_currentSetpoint.BandValue.ToString();
        }

        /// <summary>
        /// Same parse-and-flag pattern; the box is editable only when the trip mode does not end in
        /// BAND. No Leave handler reverts it.
        /// </summary>
        private void txtHysteresis_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.Hysteresis = double.Parse(txtHysteresis.Text, System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtHysteresis, "");
            }
            catch
            {
                ErrorProvider1.SetError(txtHysteresis, "Value out of range.");
            }
        }

        private void lstAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.Access = lstAccess.Text;
                ErrorProvider1.SetError(lstAccess, "");
            }
            catch
            {
                ErrorProvider1.SetError(lstAccess, "Invalid Selection");
            }
        }

        private void lstEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.Enable = lstEnabled.Text;
                ErrorProvider1.SetError(lstEnabled, "");
            }
            catch
            {
                ErrorProvider1.SetError(lstEnabled, "Invalid Selection");
            }
        }

        /// <summary>
        /// Handler that InitializeComponent wires to the kind list; it stores the selected text as
        /// the setpoint's Kind.
        /// </summary>
        private void lstSptKind_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentSetpoint == null)
                return;

            try
            {
                m_currentSetpoint.Kind = lstSptKind.Text;
                ErrorProvider1.SetError(lstSptKind, "");
            }
            catch
            {
                ErrorProvider1.SetError(lstSptKind, "Invalid Selection");
            }
        }
	}
}
