// From 047_EVTADORRevolutionrev320isplus/src/DigitalIO/DigIOControl.cs, namespace renamed: the Digital Inputs screen of the v2.04 navigation; no rev320 part holds it.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev320.v204.DigitalIO
{
    /// <summary>
    /// DigIOControl
    /// Implements the viewer for Digital I/O.
    /// </summary>
    public class DigIOControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Shared data model for the screen. The combos read their selections from it through the
        /// indexer and write edits back the same way.
        /// </summary>
        private DigitalIOData m_digitalIO;
        /// <summary>
        /// Exists only while the text view is shown and is null in the graphics view. SetView uses
        /// that null check to decide whether anything has to be built or torn down.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// Subscribed to in the constructor and unsubscribed in Dispose, so the settings object
        /// stops calling into this control once it is disposed.
        /// </summary>
        private AppSettings m_settings;

        /// <summary>
        /// Starts true so that selection changes made by InitControls and the first LoadData do not
        /// write back to the data; the constructor clears it. Later LoadData calls (ReloadDefaults,
        /// GetFromIndicator) run with it false, so each changed selection passes through the
        /// handler and writes the same text back through the indexer.
        /// </summary>
        private bool m_isLoading = true;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        /// <summary>
        /// Hidden while the text view is shown.
        /// </summary>
        internal System.Windows.Forms.TabControl tabSections;
        /// <summary>
        /// Holds the generated label and combo pairs; LoadData looks up combos by name among its
        /// controls.
        /// </summary>
        internal System.Windows.Forms.TabPage TabPage1;

        /// <summary>
        /// Owns ErrorProvider1, which is created with it; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The order matters: InitializeComponent must create TabPage1 before InitControls adds to
        /// it, and the data must be stored before InitControls reads MaxDigitalInputs and
        /// Functions.
        /// </summary>
        public DigIOControl(DigitalIOData digitalIOData)
        {
            InitializeComponent();

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_digitalIO = digitalIOData;

            // Set up the strings and limit choices in View/Print.
            InitControls();

            // Load data into controls.
            LoadData();

            // Disable changed flag while loading data.
            m_isLoading = false;
        }

        /// <summary>
        /// Builds the layout: a 36-pixel title strip docked at the top over a scrolling, filling
        /// panel that holds the tab control.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Inputs";
            this.TabPage1.UseVisualStyleBackColor = true;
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
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// For each input index, finds the combo named "combo" plus the index among TabPage1's
        /// controls, labels included, and selects the item whose text exactly matches the data's
        /// human-readable value. FindStringExact returns -1 when there is no match, which leaves no
        /// item selected.
        /// </summary>
        private void LoadData()
        {
            for (int nIndex = 0; nIndex < m_digitalIO.MaxDigitalInputs; nIndex++)
            {
                // Uses the invariant culture so the name matches the one InitControls gave the
                // combo, for example "combo2" for index 2.
                string sIndex = "combo" + nIndex.ToString(CultureInfo.InvariantCulture);
                for (int nControl = 0; nControl < TabPage1.Controls.Count; nControl++)
                {
                    Control control = TabPage1.Controls[nControl];
                    if (control.Name == sIndex)
                    {
                        ((ComboBox)control).SelectedIndex = ((ComboBox)control).FindStringExact(m_digitalIO[nIndex]);
                        // Names are unique, so the search stops at the first match.
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Error handler custom callback.
        /// </summary>
        /// <param name="command">Not used.</param>
        /// <returns>Always true, so the download continues.</returns>
        private bool DownloadScreenErrHandler(string command)
        {
            // True lets SendToIndicator go on with the remaining commands after one is refused.
            bool bShouldContinue = true;

            return bShouldContinue;
        }

        /// <summary>
        /// Lays out one label and combo per input in a grid three columns wide. For i = 4 the grid
        /// position is column 1, row 1, so the label sits at (176, 88) and the combo at (176, 104).
        /// </summary>
        private void InitControls()
        {
            // Digital I/O ComboBox assignments
            int maxDigIn = m_digitalIO.MaxDigitalInputs;
            int nDigYLoc = 0;
            int nDigXLoc = 0;
            for (int i = 0; i < maxDigIn; i++)
            {
                Label label = new Label();
                // The caption is numbered from 1 for display; the control names below use the
                // zero-based index.
                label.Text = "Digital Input #" + (i + 1).ToString(CultureInfo.CurrentCulture);
                label.Size = new System.Drawing.Size(128, 16);
                label.Location = new Point(32 + (nDigXLoc * 144), 24 + (nDigYLoc * 64));
                label.BackColor = Color.Transparent;
                label.Name = "label" + i.ToString(CultureInfo.InvariantCulture);
                this.TabPage1.Controls.Add(label);

                ComboBox cmbBox = new ComboBox();
                // Items are filled once here; LoadData only changes the selection.
                cmbBox.Items.AddRange((m_digitalIO.Functions.HumanReadableArray));
                cmbBox.Size = new System.Drawing.Size(128, 21);
                cmbBox.Location = new Point(32 + (nDigXLoc * 144), 40 + (nDigYLoc * 64));
                cmbBox.Name = "combo" + i.ToString(CultureInfo.InvariantCulture);
                cmbBox.MaxDropDownItems = 16;
                this.TabPage1.Controls.Add(cmbBox);
                cmbBox.SelectedIndexChanged += new System.EventHandler(cboDigIn_SelectedIndexChanged);
                // Holds the input index; the handler parses it back to address the data.
                cmbBox.Tag = i;

                nDigXLoc++;
                // After the third column, wraps to column 0 of the next row.
                if (nDigXLoc > 2)
                {
                    nDigXLoc = 0;
                    nDigYLoc++;
                }
            }

        }
        #region IChildView Members

        /// <summary>
        /// The graphics view removes and disposes the text box and shows the tabs again. Any other
        /// view builds the text box once. A second call while the text box exists keeps the text
        /// that was built the first time.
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
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
                    m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // The text is taken from the data's current values at the moment of switching.
                    string sTextView = m_digitalIO.GetTextViewData();
                    m_rtfTextView.Text = sTextView;
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;

                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            // Copies the data's defaults into its user values, then refreshes the combos to show
            // them.
            m_digitalIO.ReloadDefaults();
            LoadData();
        }

        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return (m_digitalIO as IChildPrint).GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_digitalIO.SendToIndicator(indicatorComm, errHandler);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The combos are refreshed whatever the result.
            bool bSuccess = m_digitalIO.GetFromIndicator(indicatorComm);
            LoadData();
            return bSuccess;
        }

        #endregion

        #region IClipboard Members

        void IClipboard.Cut()
        {
            // The screen's own fields are labels and combo boxes, so this acts only when the text
            // view's RichTextBox has focus.
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                if (tb.SelectionLength > 0)
                {
                    tb.Cut();
                }
            }
        }

        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                if (tb.SelectionLength > 0)
                {
                    tb.Copy();
                }
            }
        }

        void IClipboard.Paste()
        {
            if (ActiveControl is TextBoxBase)
            {
                if (Clipboard.ContainsText())
                {
                    ((TextBoxBase)ActiveControl).Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)ActiveControl;
                if (tb.CanUndo)
                {
                    tb.Undo();
                }
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Reports true whenever the clipboard holds text, whatever control is active;
                // Paste itself still needs an active text box.
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo;
            }
        }
        #endregion

        /// <summary>
        /// Reapplies the tile image whenever the application settings change.
        /// </summary>
        void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        #region Event Handlers

        //#########################################################
        // Digital I/O
        //#########################################################
        private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                ComboBox cbo = sender as ComboBox;
                if (cbo != null && cbo.SelectedIndex >= 0)
                {
                    // SelectedIndex >= 0 means Text is one of the list's human-readable items. The
                    // setter converts it to its machine-readable form and marks the data dirty.
                    m_digitalIO[int.Parse(cbo.Tag.ToString())] = cbo.Text;
                }
            }

        }

        #endregion

    }
}
